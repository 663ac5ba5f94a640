/*
 * A Windows Forms window that shows a grid of image columns, three image buttons beside read-only
 * check boxes, and a row of edit and lock buttons. Only the add button has a handler: each click
 * calls AddColumn, which appends a 40-pixel image column showing None.bmp. Dispose frees the
 * components container before the base form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TutorialTool
{
  public class Form2 : Form
  {
    /// <summary>
    /// Once this is set, AddColumn returns without adding a column when the grid already has 600 or
    /// more columns.
    /// </summary>
    private Form2 m_Form;
    private Button AllUnlockButton;
    private Button AllLockButton;
    private Button AllDeleteButton;
    private Button DeleteButton;
    private Button InsertButton;
    private Button AddButton;
    private Button ReleaseButton;
    private Button PressButton;
    private Button TriggerButton;
    /// <summary>
    /// These check boxes have AutoCheck off, so a click does not toggle them and only code can
    /// change their state.
    /// </summary>
    private CheckBox ReleaseCheckBox;
    private CheckBox PressCheckBox;
    private CheckBox TriggerCheckBox;
    private DataGridView dataGridView1;
    /// <summary>
    /// Frozen first column of the grid, so it stays in view while the added columns scroll.
    /// </summary>
    private DataGridViewImageColumn KeyPanel; 
    private Container components;

    public Form2()
    {
      this.InitializeComponent();
    }

    private void DisposeComponents()
    {
      if (this.components == null) return;
      this.components.Dispose();
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (Form2));
      this.AllUnlockButton = new System.Windows.Forms.Button();
      this.AllLockButton = new System.Windows.Forms.Button();
      this.AllDeleteButton = new System.Windows.Forms.Button();
      this.DeleteButton = new System.Windows.Forms.Button();
      this.InsertButton = new System.Windows.Forms.Button();
      this.AddButton = new System.Windows.Forms.Button();
      this.ReleaseButton = new System.Windows.Forms.Button();
      this.PressButton = new System.Windows.Forms.Button();
      this.TriggerButton = new System.Windows.Forms.Button();
      this.ReleaseCheckBox = new System.Windows.Forms.CheckBox();
      this.PressCheckBox = new System.Windows.Forms.CheckBox();
      this.TriggerCheckBox = new System.Windows.Forms.CheckBox();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.KeyPanel = new System.Windows.Forms.DataGridViewImageColumn();
      ((System.ComponentModel.ISupportInitialize) this.dataGridView1).BeginInit();
      this.SuspendLayout();
      this.AllUnlockButton.Location = new System.Drawing.Point(573, 12);
      this.AllUnlockButton.Name = "AllUnlockButton";
      this.AllUnlockButton.Size = new System.Drawing.Size(87, 22);
      this.AllUnlockButton.TabIndex = 18;
      this.AllUnlockButton.Text = "全ロック解除";
      this.AllUnlockButton.UseVisualStyleBackColor = true;
      this.AllLockButton.Location = new System.Drawing.Point(480, 12);
      this.AllLockButton.Name = "AllLockButton";
      this.AllLockButton.Size = new System.Drawing.Size(87, 22);
      this.AllLockButton.TabIndex = 17;
      this.AllLockButton.Text = "全ロック";
      this.AllLockButton.UseVisualStyleBackColor = true;
      this.AllDeleteButton.Font = new System.Drawing.Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.AllDeleteButton.Location = new System.Drawing.Point(357, 502);
      this.AllDeleteButton.Name = "AllDeleteButton";
      this.AllDeleteButton.Size = new System.Drawing.Size(85, 36);
      this.AllDeleteButton.TabIndex = 22;
      this.AllDeleteButton.Text = "全削除";
      this.AllDeleteButton.UseVisualStyleBackColor = true;
      this.DeleteButton.Font = new System.Drawing.Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.DeleteButton.Location = new System.Drawing.Point(266, 502);
      this.DeleteButton.Name = "DeleteButton";
      this.DeleteButton.Size = new System.Drawing.Size(85, 36);
      this.DeleteButton.TabIndex = 21;
      this.DeleteButton.Text = "削除";
      this.DeleteButton.UseVisualStyleBackColor = true;
      this.InsertButton.Font = new System.Drawing.Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.InsertButton.Location = new System.Drawing.Point(175, 502);
      this.InsertButton.Name = "InsertButton";
      this.InsertButton.Size = new System.Drawing.Size(85, 36);
      this.InsertButton.TabIndex = 20;
      this.InsertButton.Text = "挿入";
      this.InsertButton.UseVisualStyleBackColor = true;
      this.AddButton.Font = new System.Drawing.Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.AddButton.Location = new System.Drawing.Point(84, 502);
      this.AddButton.Name = "AddButton";
      this.AddButton.Size = new System.Drawing.Size(85, 36);
      this.AddButton.TabIndex = 19;
      this.AddButton.Text = "追加";
      this.AddButton.UseVisualStyleBackColor = true;
      this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
      this.ReleaseButton.BackgroundImage = ((System.Drawing.Image) resources.GetObject("ReleaseButton.BackgroundImage"));
      this.ReleaseButton.BackgroundImageLayout = ImageLayout.Stretch;
      this.ReleaseButton.Location = new System.Drawing.Point(30, 116);
      this.ReleaseButton.Name = "ReleaseButton";
      this.ReleaseButton.Size = new System.Drawing.Size(48, 32);
      this.ReleaseButton.TabIndex = 28;
      this.ReleaseButton.UseVisualStyleBackColor = true;
      this.PressButton.BackgroundImage = ((System.Drawing.Image) resources.GetObject("PressButton.BackgroundImage"));
      this.PressButton.BackgroundImageLayout = ImageLayout.Stretch;
      this.PressButton.Location = new System.Drawing.Point(30, 78);
      this.PressButton.Name = "PressButton";
      this.PressButton.Size = new System.Drawing.Size(48, 32);
      this.PressButton.TabIndex = 27;
      this.PressButton.UseVisualStyleBackColor = true;
      this.TriggerButton.BackgroundImage = ((System.Drawing.Image) resources.GetObject("TriggerButton.BackgroundImage"));
      this.TriggerButton.BackgroundImageLayout = ImageLayout.Stretch;
      this.TriggerButton.Location = new System.Drawing.Point(30, 40);
      this.TriggerButton.Name = "TriggerButton";
      this.TriggerButton.Size = new System.Drawing.Size(48, 32);
      this.TriggerButton.TabIndex = 26;
      this.TriggerButton.UseVisualStyleBackColor = true;
      this.ReleaseCheckBox.AutoCheck = false;
      this.ReleaseCheckBox.AutoSize = true;
      this.ReleaseCheckBox.CausesValidation = false;
      this.ReleaseCheckBox.Location = new System.Drawing.Point(12, 126);
      this.ReleaseCheckBox.Name = "ReleaseCheckBox";
      this.ReleaseCheckBox.Size = new System.Drawing.Size(15, 14);
      this.ReleaseCheckBox.TabIndex = 25;
      this.ReleaseCheckBox.UseVisualStyleBackColor = true;
      this.PressCheckBox.AutoCheck = false;
      this.PressCheckBox.AutoSize = true;
      this.PressCheckBox.CausesValidation = false;
      this.PressCheckBox.Location = new System.Drawing.Point(12, 88);
      this.PressCheckBox.Name = "PressCheckBox";
      this.PressCheckBox.Size = new System.Drawing.Size(15, 14);
      this.PressCheckBox.TabIndex = 24;
      this.PressCheckBox.UseVisualStyleBackColor = true;
      this.TriggerCheckBox.AutoCheck = false;
      this.TriggerCheckBox.AutoSize = true;
      this.TriggerCheckBox.CausesValidation = false;
      this.TriggerCheckBox.Location = new System.Drawing.Point(12, 50);
      this.TriggerCheckBox.Name = "TriggerCheckBox";
      this.TriggerCheckBox.Size = new System.Drawing.Size(15, 14);
      this.TriggerCheckBox.TabIndex = 23;
      this.TriggerCheckBox.UseVisualStyleBackColor = true;
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.KeyPanel });
      this.dataGridView1.Location = new System.Drawing.Point(84, 40);
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.RowHeadersWidth = 15;
      this.dataGridView1.RowTemplate.Height = 21;
      this.dataGridView1.Size = new System.Drawing.Size(576, 456);
      this.dataGridView1.TabIndex = 29;
      this.KeyPanel.FillWeight = 40f;
      this.KeyPanel.Frozen = true;
      this.KeyPanel.HeaderText = "";
      this.KeyPanel.ImageLayout = DataGridViewImageCellLayout.Stretch;
      this.KeyPanel.MinimumWidth = 40;
      this.KeyPanel.Name = "KeyPanel";
      this.KeyPanel.Resizable = DataGridViewTriState.True;
      this.KeyPanel.Width = 40;
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(672, 546);
      this.Controls.Add(this.dataGridView1);
      this.Controls.Add(this.ReleaseButton);
      this.Controls.Add(this.PressButton);
      this.Controls.Add(this.TriggerButton);
      this.Controls.Add(this.ReleaseCheckBox);
      this.Controls.Add(this.PressCheckBox);
      this.Controls.Add(this.TriggerCheckBox);
      this.Controls.Add(this.AllDeleteButton);
      this.Controls.Add(this.DeleteButton);
      this.Controls.Add(this.InsertButton);
      this.Controls.Add(this.AddButton);
      this.Controls.Add(this.AllUnlockButton);
      this.Controls.Add(this.AllLockButton);
      this.Name = "Form2";
      this.Text = "Form2";
      ((System.ComponentModel.ISupportInitialize) this.dataGridView1).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public unsafe void AddColumn(DataGridViewImageColumn[] ColumnArray, tgTutorialToolData* pLoadData, int succeedNum, int pageNum)
    {
      if (this.dataGridView1.Columns.Count < 600)
      {
        DataGridViewImageColumn column = new DataGridViewImageColumn();
        // KeyPanel takes index 0, so the first added column is "F0" when Count is 1, and the next
        // is "F1".
        string columnName = "F" + (this.dataGridView1.Columns.Count - 1);
        column.HeaderText = columnName;
        column.Name = columnName;
        // Image.FromFile throws if the bitmap in the BMP folder beside the program is missing,
        // before the column is added.
        column.Image = Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BMP", "None.bmp"));
        column.Width = 40;
        this.dataGridView1.Columns.Add(column);
      }
      else
      {
        if (this.m_Form != null)
          return;
        Debug.Write("あれ？600超えてんだけどな～\n");
        DataGridViewImageColumn extraColumn = new DataGridViewImageColumn();
        string extraName = "F" + (this.dataGridView1.Columns.Count - 1);
        extraColumn.HeaderText = extraName;
        extraColumn.Name = extraName;
        extraColumn.Image = Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BMP", "None.bmp"));
        extraColumn.Width = 40;
        this.dataGridView1.Columns.Add(extraColumn);
      }
    }

    private void AddButton_Click(object sender, EventArgs e)
    {
      unsafe
      {
        // The unsafe block is required because AddColumn takes a pointer parameter; this call
        // passes null for it.
        this.AddColumn(null, null, 0, 0);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // On the finalizer path only base cleanup runs, and the components container is left alone.
      if (!disposing)
      {
        base.Dispose(false);
        return;
      }

      try
      {
        this.DisposeComponents();
      }
      finally
      {
        // Runs in finally so the form itself is still disposed if disposing the components throws.
        base.Dispose(disposing);
      }
    }
  }
}
