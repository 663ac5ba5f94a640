/*
 * Edits a frame-by-frame table of key input in a DataGridView, with one row per frame, and moves
 * it to and from files. LoadFile reads an XML array of tgTutorialToolData records and turns each
 * record's Trigger, Press and Release bit masks into one image per key cell, setting the cell
 * tooltip to "trigger", "press", "release" or empty. GetData reads those tooltips back into masks,
 * so the tooltip, not the image, carries the key state. SaveFile writes GetData's result as XML,
 * and ExportFile writes the same fields as a flat binary sequence. The four mode checkboxes are
 * kept mutually exclusive, and clicking a key cell stamps whichever mode is checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;                  
using System.Xml.Serialization;

namespace TutorialTool
{
	/// <summary>
	/// Form1 の概要の説明です。
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGridView dataGridView1;
		/// <summary>
		/// Path of the last file loaded or saved. It stays null until then, which makes
		/// overwrite-save fall back to save-as.
		/// </summary>
		private string fileName = null;
		private DataGridViewImageColumn[] ColumnArray;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 開くOToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 上書き保存SToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 名前を付けて保存AToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 閉じるCToolStripMenuItem;
		/// <summary>
		/// Created by the first Add made once the grid holds 20000 rows. While it is set, later
		/// Adds past that limit show an error instead.
		/// </summary>
		private Form2 m_Form2 = null;
		private System.Windows.Forms.Button ExportButton1;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button InsertButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button AllDeleteButton;
		private System.Windows.Forms.CheckBox TriggerCheckBox;
		private System.Windows.Forms.Button FileOpenButton;
		private System.Windows.Forms.CheckBox PressCheckBox;
		private System.Windows.Forms.CheckBox ReleaseCheckBox;
		private System.Windows.Forms.Button TriggerButton;
		private System.Windows.Forms.Button PressButton;
		private System.Windows.Forms.Button ReleaseButton;
		private System.Windows.Forms.Button AllLockButton;
		private System.Windows.Forms.Button AllUnlockButton;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Button NoneKeyButton;
		private System.Windows.Forms.CheckBox NoneKeyCheckBox;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFrame;
		private System.Windows.Forms.DataGridViewImageColumn Column_A;
		private System.Windows.Forms.DataGridViewImageColumn Column_B;
		private System.Windows.Forms.DataGridViewImageColumn Column_X;
		private System.Windows.Forms.DataGridViewImageColumn Column_Y;
		private System.Windows.Forms.DataGridViewImageColumn Column_L;
		private System.Windows.Forms.DataGridViewImageColumn Column_R;
		private System.Windows.Forms.DataGridViewImageColumn Column_START;
		private System.Windows.Forms.DataGridViewImageColumn Column_SELECT;
		private System.Windows.Forms.DataGridViewImageColumn Column_UP;
		private System.Windows.Forms.DataGridViewImageColumn Column_Down;
		private System.Windows.Forms.DataGridViewImageColumn Column_Left;
		private System.Windows.Forms.DataGridViewImageColumn Column_Right;
		private System.Windows.Forms.DataGridViewImageColumn Column_Touch;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_Xpos;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_Ypos;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column_Mic;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column_Pause;
		private System.Windows.Forms.DataGridViewComboBoxColumn Column_Event;
		private System.Windows.Forms.DataGridViewComboBoxColumn Column_Script;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_Cnt;
		/// <summary>
		/// Folder holding the state bitmaps, ending in a separator so file names can be appended
		/// directly.
		/// </summary>
		private string m_BmpPath;

		/// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();
			// ビットマップはプログラムと同じ場所の BMP フォルダから読み込みます。
			m_BmpPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BMP") + Path.DirectorySeparatorChar;
		}

		/// <summary> 使用されているリソースに後処理を実行します。</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナ で生成されたコード
		/// <summary> デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。</summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.開くOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.上書き保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.名前を付けて保存AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.閉じるCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportButton1 = new System.Windows.Forms.Button();
			this.AddButton = new System.Windows.Forms.Button();
			this.InsertButton = new System.Windows.Forms.Button();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.AllDeleteButton = new System.Windows.Forms.Button();
			this.TriggerCheckBox = new System.Windows.Forms.CheckBox();
			this.FileOpenButton = new System.Windows.Forms.Button();
			this.PressCheckBox = new System.Windows.Forms.CheckBox();
			this.ReleaseCheckBox = new System.Windows.Forms.CheckBox();
			this.TriggerButton = new System.Windows.Forms.Button();
			this.PressButton = new System.Windows.Forms.Button();
			this.ReleaseButton = new System.Windows.Forms.Button();
			this.AllLockButton = new System.Windows.Forms.Button();
			this.AllUnlockButton = new System.Windows.Forms.Button();
			this.SaveButton = new System.Windows.Forms.Button();
			this.NoneKeyButton = new System.Windows.Forms.Button();
			this.NoneKeyCheckBox = new System.Windows.Forms.CheckBox();
			this.ColumnFrame = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_A = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_B = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_X = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_Y = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_L = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_R = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_START = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_SELECT = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_UP = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_Down = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_Left = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_Right = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_Touch = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column_Xpos = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_Ypos = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_Mic = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Column_Pause = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Column_Event = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.Column_Script = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.Column_Cnt = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnFrame,
            this.Column_A,
            this.Column_B,
            this.Column_X,
            this.Column_Y,
            this.Column_L,
            this.Column_R,
            this.Column_START,
            this.Column_SELECT,
            this.Column_UP,
            this.Column_Down,
            this.Column_Left,
            this.Column_Right,
            this.Column_Touch,
            this.Column_Xpos,
            this.Column_Ypos,
            this.Column_Mic,
            this.Column_Pause,
            this.Column_Event,
            this.Column_Script,
            this.Column_Cnt});
			this.dataGridView1.Location = new System.Drawing.Point(88, 80);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersWidth = 15;
			this.dataGridView1.RowTemplate.Height = 21;
			this.dataGridView1.Size = new System.Drawing.Size(944, 456);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
			this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1055, 26);
			this.menuStrip1.TabIndex = 2;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// ファイルFToolStripMenuItem
			// 
			this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.開くOToolStripMenuItem,
            this.上書き保存SToolStripMenuItem,
            this.名前を付けて保存AToolStripMenuItem,
            this.閉じるCToolStripMenuItem});
			this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
			this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
			this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
			// 
			// 開くOToolStripMenuItem
			// 
			this.開くOToolStripMenuItem.Name = "開くOToolStripMenuItem";
			this.開くOToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
			this.開くOToolStripMenuItem.Text = "開く(&O)";
			this.開くOToolStripMenuItem.Click += new System.EventHandler(this.開くOToolStripMenuItem_Click);
			// 
			// 上書き保存SToolStripMenuItem
			// 
			this.上書き保存SToolStripMenuItem.Name = "上書き保存SToolStripMenuItem";
			this.上書き保存SToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
			this.上書き保存SToolStripMenuItem.Text = "上書き保存(&S)";
			this.上書き保存SToolStripMenuItem.Click += new System.EventHandler(this.上書き保存SToolStripMenuItem_Click);
			// 
			// 名前を付けて保存AToolStripMenuItem
			// 
			this.名前を付けて保存AToolStripMenuItem.Name = "名前を付けて保存AToolStripMenuItem";
			this.名前を付けて保存AToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
			this.名前を付けて保存AToolStripMenuItem.Text = "名前を付けて保存(&A)";
			this.名前を付けて保存AToolStripMenuItem.Click += new System.EventHandler(this.名前を付けて保存AToolStripMenuItem_Click);
			// 
			// 閉じるCToolStripMenuItem
			// 
			this.閉じるCToolStripMenuItem.Name = "閉じるCToolStripMenuItem";
			this.閉じるCToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
			this.閉じるCToolStripMenuItem.Text = "閉じる(&C)";
			this.閉じるCToolStripMenuItem.Click += new System.EventHandler(this.閉じるCToolStripMenuItem_Click);
			// 
			// ExportButton1
			// 
			this.ExportButton1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ExportButton1.Location = new System.Drawing.Point(880, 544);
			this.ExportButton1.Name = "ExportButton1";
			this.ExportButton1.Size = new System.Drawing.Size(114, 37);
			this.ExportButton1.TabIndex = 3;
			this.ExportButton1.Text = "出力";
			this.ExportButton1.UseVisualStyleBackColor = true;
			this.ExportButton1.Click += new System.EventHandler(this.ExportButton1_Click);
			// 
			// AddButton
			// 
			this.AddButton.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.AddButton.Location = new System.Drawing.Point(92, 542);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(85, 36);
			this.AddButton.TabIndex = 4;
			this.AddButton.Text = "追加";
			this.AddButton.UseVisualStyleBackColor = true;
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// InsertButton
			// 
			this.InsertButton.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.InsertButton.Location = new System.Drawing.Point(183, 542);
			this.InsertButton.Name = "InsertButton";
			this.InsertButton.Size = new System.Drawing.Size(85, 36);
			this.InsertButton.TabIndex = 5;
			this.InsertButton.Text = "挿入";
			this.InsertButton.UseVisualStyleBackColor = true;
			this.InsertButton.Click += new System.EventHandler(this.InsertButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.DeleteButton.Location = new System.Drawing.Point(274, 542);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(85, 36);
			this.DeleteButton.TabIndex = 6;
			this.DeleteButton.Text = "削除";
			this.DeleteButton.UseVisualStyleBackColor = true;
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// AllDeleteButton
			// 
			this.AllDeleteButton.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.AllDeleteButton.Location = new System.Drawing.Point(365, 542);
			this.AllDeleteButton.Name = "AllDeleteButton";
			this.AllDeleteButton.Size = new System.Drawing.Size(85, 36);
			this.AllDeleteButton.TabIndex = 7;
			this.AllDeleteButton.Text = "全削除";
			this.AllDeleteButton.UseVisualStyleBackColor = true;
			this.AllDeleteButton.Click += new System.EventHandler(this.AllDeleteButton_Click);
			// 
			// TriggerCheckBox
			// 
			this.TriggerCheckBox.AutoSize = true;
			this.TriggerCheckBox.Location = new System.Drawing.Point(6, 90);
			this.TriggerCheckBox.Name = "TriggerCheckBox";
			this.TriggerCheckBox.Size = new System.Drawing.Size(15, 14);
			this.TriggerCheckBox.TabIndex = 8;
			this.TriggerCheckBox.UseVisualStyleBackColor = true;
			this.TriggerCheckBox.CheckedChanged += new System.EventHandler(this.TriggerCheckBox_CheckedChanged);
			// 
			// FileOpenButton
			// 
			this.FileOpenButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FileOpenButton.BackgroundImage")));
			this.FileOpenButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.FileOpenButton.Location = new System.Drawing.Point(6, 27);
			this.FileOpenButton.Name = "FileOpenButton";
			this.FileOpenButton.Size = new System.Drawing.Size(32, 32);
			this.FileOpenButton.TabIndex = 9;
			this.FileOpenButton.UseVisualStyleBackColor = true;
			this.FileOpenButton.Click += new System.EventHandler(this.FileOpenButton_Click);
			// 
			// PressCheckBox
			// 
			this.PressCheckBox.AutoSize = true;
			this.PressCheckBox.Location = new System.Drawing.Point(6, 128);
			this.PressCheckBox.Name = "PressCheckBox";
			this.PressCheckBox.Size = new System.Drawing.Size(15, 14);
			this.PressCheckBox.TabIndex = 10;
			this.PressCheckBox.UseVisualStyleBackColor = true;
			this.PressCheckBox.CheckedChanged += new System.EventHandler(this.PressCheckBox_CheckedChanged);
			// 
			// ReleaseCheckBox
			// 
			this.ReleaseCheckBox.AutoSize = true;
			this.ReleaseCheckBox.Location = new System.Drawing.Point(6, 166);
			this.ReleaseCheckBox.Name = "ReleaseCheckBox";
			this.ReleaseCheckBox.Size = new System.Drawing.Size(15, 14);
			this.ReleaseCheckBox.TabIndex = 11;
			this.ReleaseCheckBox.UseVisualStyleBackColor = true;
			this.ReleaseCheckBox.CheckedChanged += new System.EventHandler(this.ReleaseCheckBox_CheckedChanged);
			// 
			// TriggerButton
			// 
			this.TriggerButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TriggerButton.BackgroundImage")));
			this.TriggerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.TriggerButton.Location = new System.Drawing.Point(27, 80);
			this.TriggerButton.Name = "TriggerButton";
			this.TriggerButton.Size = new System.Drawing.Size(48, 32);
			this.TriggerButton.TabIndex = 12;
			this.TriggerButton.UseVisualStyleBackColor = true;
			this.TriggerButton.Click += new System.EventHandler(this.TriggerButton_Click);
			// 
			// PressButton
			// 
			this.PressButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PressButton.BackgroundImage")));
			this.PressButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.PressButton.Location = new System.Drawing.Point(27, 118);
			this.PressButton.Name = "PressButton";
			this.PressButton.Size = new System.Drawing.Size(48, 32);
			this.PressButton.TabIndex = 13;
			this.PressButton.UseVisualStyleBackColor = true;
			this.PressButton.Click += new System.EventHandler(this.PressButton_Click);
			// 
			// ReleaseButton
			// 
			this.ReleaseButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ReleaseButton.BackgroundImage")));
			this.ReleaseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ReleaseButton.Location = new System.Drawing.Point(27, 156);
			this.ReleaseButton.Name = "ReleaseButton";
			this.ReleaseButton.Size = new System.Drawing.Size(48, 32);
			this.ReleaseButton.TabIndex = 14;
			this.ReleaseButton.UseVisualStyleBackColor = true;
			this.ReleaseButton.Click += new System.EventHandler(this.ReleaseButton_Click);
			// 
			// AllLockButton
			// 
			this.AllLockButton.Location = new System.Drawing.Point(792, 52);
			this.AllLockButton.Name = "AllLockButton";
			this.AllLockButton.Size = new System.Drawing.Size(87, 22);
			this.AllLockButton.TabIndex = 15;
			this.AllLockButton.Text = "全ロック";
			this.AllLockButton.UseVisualStyleBackColor = true;
			// 
			// AllUnlockButton
			// 
			this.AllUnlockButton.Location = new System.Drawing.Point(885, 52);
			this.AllUnlockButton.Name = "AllUnlockButton";
			this.AllUnlockButton.Size = new System.Drawing.Size(87, 22);
			this.AllUnlockButton.TabIndex = 16;
			this.AllUnlockButton.Text = "全ロック解除";
			this.AllUnlockButton.UseVisualStyleBackColor = true;
			// 
			// SaveButton
			// 
			this.SaveButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SaveButton.BackgroundImage")));
			this.SaveButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.SaveButton.Location = new System.Drawing.Point(51, 27);
			this.SaveButton.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(32, 32);
			this.SaveButton.TabIndex = 17;
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// NoneKeyButton
			// 
			this.NoneKeyButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NoneKeyButton.BackgroundImage")));
			this.NoneKeyButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.NoneKeyButton.Location = new System.Drawing.Point(27, 194);
			this.NoneKeyButton.Name = "NoneKeyButton";
			this.NoneKeyButton.Size = new System.Drawing.Size(48, 32);
			this.NoneKeyButton.TabIndex = 18;
			this.NoneKeyButton.UseVisualStyleBackColor = true;
			this.NoneKeyButton.Click += new System.EventHandler(this.NoneKeyButton_Click);
			// 
			// NoneKeyCheckBox
			// 
			this.NoneKeyCheckBox.AutoSize = true;
			this.NoneKeyCheckBox.Location = new System.Drawing.Point(6, 204);
			this.NoneKeyCheckBox.Name = "NoneKeyCheckBox";
			this.NoneKeyCheckBox.Size = new System.Drawing.Size(15, 14);
			this.NoneKeyCheckBox.TabIndex = 19;
			this.NoneKeyCheckBox.UseVisualStyleBackColor = true;
			this.NoneKeyCheckBox.CheckedChanged += new System.EventHandler(this.NoneKeyCheckBox_CheckedChanged);
			// 
			// ColumnFrame
			// 
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.ColumnFrame.DefaultCellStyle = dataGridViewCellStyle1;
			this.ColumnFrame.FillWeight = 50F;
			this.ColumnFrame.Frozen = true;
			this.ColumnFrame.HeaderText = "";
			this.ColumnFrame.MinimumWidth = 50;
			this.ColumnFrame.Name = "ColumnFrame";
			this.ColumnFrame.ReadOnly = true;
			this.ColumnFrame.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnFrame.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColumnFrame.Width = 50;
			// 
			// Column_A
			// 
			this.Column_A.FillWeight = 40F;
			this.Column_A.HeaderText = "   A";
			this.Column_A.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_A.MinimumWidth = 40;
			this.Column_A.Name = "Column_A";
			this.Column_A.ReadOnly = true;
			this.Column_A.Width = 40;
			// 
			// Column_B
			// 
			this.Column_B.FillWeight = 40F;
			this.Column_B.HeaderText = "   B";
			this.Column_B.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_B.MinimumWidth = 40;
			this.Column_B.Name = "Column_B";
			this.Column_B.ReadOnly = true;
			this.Column_B.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column_B.Width = 40;
			// 
			// Column_X
			// 
			this.Column_X.FillWeight = 40F;
			this.Column_X.HeaderText = "   X";
			this.Column_X.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_X.MinimumWidth = 40;
			this.Column_X.Name = "Column_X";
			this.Column_X.ReadOnly = true;
			this.Column_X.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column_X.Width = 40;
			// 
			// Column_Y
			// 
			this.Column_Y.FillWeight = 40F;
			this.Column_Y.HeaderText = "   Y";
			this.Column_Y.MinimumWidth = 40;
			this.Column_Y.Name = "Column_Y";
			this.Column_Y.ReadOnly = true;
			this.Column_Y.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column_Y.Width = 40;
			// 
			// Column_L
			// 
			this.Column_L.FillWeight = 40F;
			this.Column_L.HeaderText = "   L";
			this.Column_L.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_L.MinimumWidth = 40;
			this.Column_L.Name = "Column_L";
			this.Column_L.ReadOnly = true;
			this.Column_L.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column_L.Width = 40;
			// 
			// Column_R
			// 
			this.Column_R.FillWeight = 40F;
			this.Column_R.HeaderText = "   R";
			this.Column_R.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_R.MinimumWidth = 40;
			this.Column_R.Name = "Column_R";
			this.Column_R.ReadOnly = true;
			this.Column_R.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column_R.Width = 40;
			// 
			// Column_START
			// 
			this.Column_START.FillWeight = 50F;
			this.Column_START.HeaderText = "START";
			this.Column_START.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_START.MinimumWidth = 50;
			this.Column_START.Name = "Column_START";
			this.Column_START.ReadOnly = true;
			this.Column_START.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column_START.Width = 50;
			// 
			// Column_SELECT
			// 
			this.Column_SELECT.FillWeight = 55F;
			this.Column_SELECT.HeaderText = "SELECT";
			this.Column_SELECT.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_SELECT.MinimumWidth = 55;
			this.Column_SELECT.Name = "Column_SELECT";
			this.Column_SELECT.ReadOnly = true;
			this.Column_SELECT.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column_SELECT.Width = 55;
			// 
			// Column_UP
			// 
			this.Column_UP.FillWeight = 40F;
			this.Column_UP.HeaderText = "  ↑";
			this.Column_UP.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_UP.MinimumWidth = 40;
			this.Column_UP.Name = "Column_UP";
			this.Column_UP.Width = 40;
			// 
			// Column_Down
			// 
			this.Column_Down.FillWeight = 40F;
			this.Column_Down.HeaderText = "  ↓";
			this.Column_Down.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_Down.MinimumWidth = 40;
			this.Column_Down.Name = "Column_Down";
			this.Column_Down.Width = 40;
			// 
			// Column_Left
			// 
			this.Column_Left.FillWeight = 40F;
			this.Column_Left.HeaderText = "  ←";
			this.Column_Left.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_Left.MinimumWidth = 40;
			this.Column_Left.Name = "Column_Left";
			this.Column_Left.Width = 40;
			// 
			// Column_Right
			// 
			this.Column_Right.FillWeight = 40F;
			this.Column_Right.HeaderText = "  →";
			this.Column_Right.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_Right.MinimumWidth = 40;
			this.Column_Right.Name = "Column_Right";
			this.Column_Right.Width = 40;
			// 
			// Column_Touch
			// 
			this.Column_Touch.FillWeight = 40F;
			this.Column_Touch.HeaderText = "Touch";
			this.Column_Touch.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
			this.Column_Touch.MinimumWidth = 40;
			this.Column_Touch.Name = "Column_Touch";
			this.Column_Touch.Width = 40;
			// 
			// Column_Xpos
			// 
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Column_Xpos.DefaultCellStyle = dataGridViewCellStyle2;
			this.Column_Xpos.FillWeight = 50F;
			this.Column_Xpos.HeaderText = " X座標";
			this.Column_Xpos.MinimumWidth = 50;
			this.Column_Xpos.Name = "Column_Xpos";
			this.Column_Xpos.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column_Xpos.Width = 50;
			// 
			// Column_Ypos
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Column_Ypos.DefaultCellStyle = dataGridViewCellStyle3;
			this.Column_Ypos.FillWeight = 50F;
			this.Column_Ypos.HeaderText = " Ｙ座標";
			this.Column_Ypos.MinimumWidth = 50;
			this.Column_Ypos.Name = "Column_Ypos";
			this.Column_Ypos.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column_Ypos.Width = 50;
			// 
			// Column_Mic
			// 
			this.Column_Mic.FillWeight = 40F;
			this.Column_Mic.HeaderText = "Mic";
			this.Column_Mic.MinimumWidth = 40;
			this.Column_Mic.Name = "Column_Mic";
			this.Column_Mic.Width = 40;
			// 
			// Column_Pause
			// 
			this.Column_Pause.FillWeight = 40F;
			this.Column_Pause.HeaderText = "Pause";
			this.Column_Pause.MinimumWidth = 40;
			this.Column_Pause.Name = "Column_Pause";
			this.Column_Pause.Width = 40;
			// 
			// Column_Event
			// 
			this.Column_Event.FillWeight = 50F;
			this.Column_Event.HeaderText = "Event";
			this.Column_Event.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30"});
			this.Column_Event.MaxDropDownItems = 100;
			this.Column_Event.MinimumWidth = 50;
			this.Column_Event.Name = "Column_Event";
			this.Column_Event.Width = 50;
			// 
			// Column_Script
			// 
			this.Column_Script.FillWeight = 50F;
			this.Column_Script.HeaderText = "Script";
			this.Column_Script.Items.AddRange(new object[] {
            "",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
			this.Column_Script.MaxDropDownItems = 100;
			this.Column_Script.MinimumWidth = 50;
			this.Column_Script.Name = "Column_Script";
			this.Column_Script.Width = 50;
			// 
			// Column_Cnt
			// 
			this.Column_Cnt.FillWeight = 50F;
			this.Column_Cnt.HeaderText = "Cnt";
			this.Column_Cnt.Name = "Column_Cnt";
			this.Column_Cnt.Width = 50;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1055, 596);
			this.Controls.Add(this.NoneKeyCheckBox);
			this.Controls.Add(this.NoneKeyButton);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.AllUnlockButton);
			this.Controls.Add(this.AllLockButton);
			this.Controls.Add(this.ReleaseButton);
			this.Controls.Add(this.PressButton);
			this.Controls.Add(this.TriggerButton);
			this.Controls.Add(this.ReleaseCheckBox);
			this.Controls.Add(this.PressCheckBox);
			this.Controls.Add(this.FileOpenButton);
			this.Controls.Add(this.TriggerCheckBox);
			this.Controls.Add(this.AllDeleteButton);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.InsertButton);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.ExportButton1);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form1";
			this.Text = "Form1";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary> アプリケーションのメイン エントリ ポイントです。</summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		//開く
		private void 開くOToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			using( OpenFileDialog Dialog = new OpenFileDialog() ){
				if( Dialog.ShowDialog() == DialogResult.OK ){
					// Exceptions from LoadFile are not caught here.
					LoadFile(Dialog.FileName);
				}
			}
		}

		//保存
		private void 上書き保存SToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			//ファイル名が無い場合は名前を付けて保存
			if( fileName == null ){
				// Reuses the save-as handler, which sets fileName through SaveFile only when the
				// dialog is confirmed.
				名前を付けて保存AToolStripMenuItem_Click( sender, e);
			}else{
				SaveFile(fileName);
			}
		}

		//名前を付けて保存
		private void 名前を付けて保存AToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			using( SaveFileDialog Dialog = new SaveFileDialog() ){
				if( Dialog.ShowDialog() == DialogResult.OK ){
					SaveFile(Dialog.FileName);
				}
			}
		}

		//出力
		private void ExportButton1_Click(object sender, System.EventArgs e)
		{
			using( SaveFileDialog Dialog = new SaveFileDialog() ){
				if( Dialog.ShowDialog() == DialogResult.OK ){
					// Export does not touch fileName, so a later overwrite-save still targets the
					// XML file.
					ExportFile(Dialog.FileName);
				}
			}
		}

		//ファイルを読み込んでグリッドに表示
		internal void LoadFile(string path)
		{
			tgTutorialToolData[] Data = null;
			using( FileStream Stream = new FileStream(path, FileMode.Open) ){
				// Deserialization runs before any grid change, so a malformed file throws here and
				// leaves the current rows and fileName untouched.
				Data = (tgTutorialToolData[])new XmlSerializer(typeof(tgTutorialToolData[])).Deserialize(Stream);
			}
			// The four images are loaded once per call and shared by every cell that shows that
			// state.
			System.Drawing.Image NoneImage = System.Drawing.Image.FromFile(m_BmpPath+"None.bmp");
			System.Drawing.Image TriggerImage = System.Drawing.Image.FromFile(m_BmpPath+"trigger.bmp");
			System.Drawing.Image PressImage = System.Drawing.Image.FromFile(m_BmpPath+"press.bmp");
			System.Drawing.Image ReleaseImage = System.Drawing.Image.FromFile(m_BmpPath+"release.bmp");

			DataGridViewRow[] Rows = new DataGridViewRow[Data.Length];
			for(int Cnt = 0;Cnt < Data.Length;Cnt++){
				// The 21 slots follow the grid's column order: 0 frame label, 1 to 13 key images,
				// 14 and 15 coordinates, 16 Mic, 17 Pause, 18 Event, 19 Script, 20 Cnt. The key
				// slots stay null here and are filled below.
				object[] Row = new object[21];
				// Labels are rebuilt from position, so the fourth record is shown as F3.
				Row[0] = "F" + Cnt;
				Row[14] = Data[Cnt].Xpos.ToString();
				Row[15] = Data[Cnt].Ypos.ToString();
				Row[16] = Data[Cnt].Mic;
				Row[17] = Data[Cnt].Pause;
				// 0 はコンボの空の項目
				Row[18] = Data[Cnt].Event == 0 ? "" : Data[Cnt].Event.ToString();
				Row[19] = Data[Cnt].Script == 0 ? "" : Data[Cnt].Script.ToString();
				Row[20] = Data[Cnt].Cnt.ToString();
				Rows[Cnt] = new DataGridViewRow();
				Rows[Cnt].CreateCells(this.dataGridView1, Row);

				//キーの状態をイメージとツールチップに設定
				for(int Key = 1;Key <= 13;Key++){
					// Key column n uses bit n-1. Column 1 (A) is bit value 1, column 9 (↑) is 1 <<
					// 8 = 256, and column 13 (Touch) is 1 << 12 = 4096.
					int Bit = 1 << (Key - 1);
					DataGridViewCell Cell = Rows[Cnt].Cells[Key];
					// Trigger takes priority over Press, and Press over Release. A record with the
					// same bit in both Trigger and Press shows only trigger, and saving it again
					// drops the Press bit.
					if( (Data[Cnt].Trigger & Bit) != 0 ){
						Cell.Value = TriggerImage;
						Cell.ToolTipText = "trigger";
					}else if( (Data[Cnt].Press & Bit) != 0 ){
						Cell.Value = PressImage;
						Cell.ToolTipText = "press";
					}else if( (Data[Cnt].Release & Bit) != 0 ){
						Cell.Value = ReleaseImage;
						Cell.ToolTipText = "release";
					}else{
						Cell.Value = NoneImage;
						Cell.ToolTipText = "";
					}
				}
			}
			// Rows are cleared only after every new row and image is built, so a missing bitmap
			// throws before the old rows are lost.
			this.dataGridView1.Rows.Clear();
			this.dataGridView1.Rows.AddRange(Rows);
			fileName = path;
		}

		//グリッドの内容をファイルに保存
		internal void SaveFile(string path)
		{
			// FileMode.Create truncates an existing file. fileName changes only after
			// serialization succeeds.
			using( FileStream Stream = new FileStream(path, FileMode.Create) ){
				new XmlSerializer(typeof(tgTutorialToolData[])).Serialize(Stream, GetData());
			}
			fileName = path;
		}

		//グリッドの内容をバイナリで出力
		internal void ExportFile(string path)
		{
			// Fields are written per frame in this fixed order, with no header or frame count.
			using( BinaryWriter Writer = new BinaryWriter(new FileStream(path, FileMode.Create)) ){
				foreach( tgTutorialToolData Data in GetData() ){
					Writer.Write(Data.Trigger);
					Writer.Write(Data.Press);
					Writer.Write(Data.Release);
					Writer.Write(Data.Xpos);
					Writer.Write(Data.Ypos);
					Writer.Write(Data.Mic);
					Writer.Write(Data.Pause);
					Writer.Write(Data.Event);
					Writer.Write(Data.Script);
					Writer.Write(Data.Cnt);
				}
			}
		}

		//グリッドの各行からフレームデータを作成
		private tgTutorialToolData[] GetData()
		{
			// Builds one record per grid row in display order; an empty grid gives an empty array.
			tgTutorialToolData[] Data = new tgTutorialToolData[dataGridView1.Rows.Count];
			for(int Cnt = 0;Cnt < Data.Length;Cnt++){
				DataGridViewCellCollection Cells = dataGridView1.Rows[Cnt].Cells;
				//キーの状態はツールチップから取得
				for(int Key = 1;Key <= 13;Key++){
					int Bit = 1 << (Key - 1);
					// A tooltip other than these three leaves the key's bit clear in all masks,
					// which is how the none state is stored.
					if( Cells[Key].ToolTipText == "trigger" ){
						Data[Cnt].Trigger |= Bit;
					}else if( Cells[Key].ToolTipText == "press" ){
						Data[Cnt].Press |= Bit;
					}else if( Cells[Key].ToolTipText == "release" ){
						Data[Cnt].Release |= Bit;
					}
				}
				// Convert.ToInt32 parses the cell text. A null cell gives 0, while empty or
				// non-numeric text throws FormatException and aborts the save or export.
				Data[Cnt].Xpos = Convert.ToInt32(Cells[14].Value);
				Data[Cnt].Ypos = Convert.ToInt32(Cells[15].Value);
				Data[Cnt].Mic = Convert.ToBoolean(Cells[16].Value);
				Data[Cnt].Pause = Convert.ToBoolean(Cells[17].Value);
				// This is the inverse of LoadFile: an empty combo maps to 0, and "7" becomes 7.
				Data[Cnt].Event = Convert.ToString(Cells[18].Value) == "" ? 0 : Convert.ToInt32(Cells[18].Value);
				Data[Cnt].Script = Convert.ToString(Cells[19].Value) == "" ? 0 : Convert.ToInt32(Cells[19].Value);
				Data[Cnt].Cnt = Convert.ToInt32(Cells[20].Value);
			}
			return Data;
		}

		//終了
		private void 閉じるCToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			//ダイアログの表示
			if( MessageBox.Show("アプリケーションを終了しますか？", "終了",MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK )
			{
				//アプリケーションの終了
				this.Close();
			}
		}

		//開く
		private void FileOpenButton_Click(object sender, System.EventArgs e)
		{
			// The toolbar open button runs the same path as the menu item.
			開くOToolStripMenuItem_Click( sender, e);
		}

		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			// The toolbar save button behaves like overwrite-save, including the fallback to
			// save-as.
			上書き保存SToolStripMenuItem_Click( sender, e);
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			//最後尾に追加
			object[] Row = {};
			// At 20000 rows nothing is added. The first time, a Form2 titled Page_2 is opened;
			// after that an error message is shown.
			System.Drawing.Image NoneImage = null;
			string NewFrame = null;

			//１画面の総フレーム数が20000以上の場合はページを追加する。
			if( dataGridView1.Rows.Count >= 20000 ){
				//ページ確認
				if( m_Form2 == null ){
					//Form2の生成
					m_Form2 = new Form2();
					//テキスト書き換え
					m_Form2.Text = "Page_2";
					//表示
					m_Form2.Show();
				}else{
					//エラーメッセージ
					MessageBox.Show("フレーム数が１ページの表示限界数に達しています\n最終フレームが存在するページで追加を行ってください","Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}else{
				NoneImage = System.Drawing.Image.FromFile(m_BmpPath+"None.bmp");
				// The label is the row count before adding, so a grid with 5 rows gains F5.
				NewFrame = "F" + dataGridView1.Rows.Count;
				// Uses the same 21-column layout as LoadFile: the None image for all 13 keys, "0"
				// for the coordinates and Cnt, false for the checkboxes, and empty combos.
				Row = new object[]{NewFrame,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,"0","0",false,false,"","","0"};
				this.dataGridView1.Rows.Add(Row);
			}
		}

		private void InsertButton_Click(object sender, System.EventArgs e)
		{
			// カーソル位置に追加
			if( dataGridView1.CurrentRow == null ){
				// Nothing is inserted when no row is selected.
				return;
			}
			object[] Row = {};
			System.Drawing.Image NoneImage = null;
			string NewFrame = null;
			NoneImage = System.Drawing.Image.FromFile(m_BmpPath+"None.bmp");
			// Rows.Insert places the new row at the current index and pushes the selected row and
			// everything after it down one.
			NewFrame = "F" + dataGridView1.CurrentRow.Index;
			Row = new object[]{NewFrame,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,NoneImage,"0","0",false,false,"","","0"};
			this.dataGridView1.Rows.Insert(dataGridView1.CurrentRow.Index,Row);

			//カレントロウの変更
			for(int Cnt = dataGridView1.CurrentRow.Index;Cnt < dataGridView1.Rows.Count;Cnt++){
				// Every row from the current index on is relabelled so labels keep matching
				// indices. Inserting at 2 into F0..F4 yields F0..F5.
				NewFrame = "F" + Cnt;
				this.dataGridView1.Rows[Cnt].Cells[0].Value = NewFrame;
			}
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			//指定した位置から削除
			if( dataGridView1.CurrentRow == null ){
				return;
			}
			// After removal the grid chooses another current row, or none if the grid is now
			// empty.
			this.dataGridView1.Rows.RemoveAt(dataGridView1.CurrentRow.Index);

			//カレントロウの変更
			string NewFrame = null;
			// An emptied grid has no current row, so there is nothing to relabel.
			if( dataGridView1.CurrentRow == null ){
				return;
			}
			// Rows after the deleted one shift up and take the labels of their new indices.
			// Deleting F2 from F0..F4 yields F0..F3.
			for(int Cnt = dataGridView1.CurrentRow.Index;Cnt < dataGridView1.Rows.Count;Cnt++){
				NewFrame = "F" + Cnt;
				this.dataGridView1.Rows[Cnt].Cells[0].Value = NewFrame;
			}
		}

		private void AllDeleteButton_Click(object sender, System.EventArgs e)
		{
			//全削除する
			DataGridViewColumn[] ColumnArray = { };
			// Clearing the columns and rows, then re-adding the same column objects, restores the
			// column set with zero rows. fileName is not reset, so a later overwrite-save writes
			// the empty grid to the last file.
			if( MessageBox.Show("全て削除してよろしいですか？","全削除",MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK ){

				this.dataGridView1.Columns.Clear();
				this.dataGridView1.Rows.Clear();

				this.dataGridView1.AllowUserToAddRows = false;
				this.dataGridView1.AllowUserToDeleteRows = false;
				this.dataGridView1.ColumnHeadersHeightSizeMode =
					DataGridViewColumnHeadersHeightSizeMode.AutoSize;

				ColumnArray = new DataGridViewColumn []
				{
					this.ColumnFrame,
					this.Column_A,
					this.Column_B,
					this.Column_X,
					this.Column_Y,
					this.Column_L,
					this.Column_R,
					this.Column_START,
					this.Column_SELECT,
					this.Column_UP,
					this.Column_Down,
					this.Column_Left,
					this.Column_Right,
					this.Column_Touch,
					this.Column_Xpos,
					this.Column_Ypos,
					this.Column_Mic,
					this.Column_Pause,
					this.Column_Event,
					this.Column_Script,
					this.Column_Cnt
				};
				this.dataGridView1.Columns.AddRange( ColumnArray );
				this.dataGridView1.Location = new System.Drawing.Point(104, 80);
				this.dataGridView1.Name = "dataGridView1";
				this.dataGridView1.RowHeadersWidth = 15;
				this.dataGridView1.RowTemplate.Height = 21;
				this.dataGridView1.Size = new System.Drawing.Size(944, 456);
				this.dataGridView1.TabIndex = 0;
			}
		}

		private void TriggerButton_Click(object sender, System.EventArgs e)
		{
			// Each image button toggles its checkbox. An unchecked box becomes the only checked
			// mode; a checked box is cleared, leaving no mode, after which cell clicks change
			// nothing.
			if( TriggerCheckBox.Checked == false ){
				TriggerCheckBox.Checked = true;
				PressCheckBox.Checked = false;
				ReleaseCheckBox.Checked = false;
				NoneKeyCheckBox.Checked = false;
			}else{
				TriggerCheckBox.Checked = false;
			}
		}

		private void PressButton_Click(object sender, System.EventArgs e)
		{
			// Same toggle as TriggerButton_Click, for press.
			if( PressCheckBox.Checked == false ){
				TriggerCheckBox.Checked = false;
				PressCheckBox.Checked = true;
				ReleaseCheckBox.Checked = false;
				NoneKeyCheckBox.Checked = false;
			}else{
				PressCheckBox.Checked = false;
			}
		}

		private void ReleaseButton_Click(object sender, System.EventArgs e)
		{
			// Same toggle as TriggerButton_Click, for release.
			if( ReleaseCheckBox.Checked == false ){
				TriggerCheckBox.Checked = false;
				PressCheckBox.Checked = false;
				ReleaseCheckBox.Checked = true;
				NoneKeyCheckBox.Checked = false;
			}else{
				ReleaseCheckBox.Checked = false;
			}
		}

		private void NoneKeyButton_Click(object sender, System.EventArgs e)
		{
			// Same toggle as TriggerButton_Click, for the none state.
			if( NoneKeyCheckBox.Checked == false ){
				TriggerCheckBox.Checked = false;
				PressCheckBox.Checked = false;
				ReleaseCheckBox.Checked = false;
				NoneKeyCheckBox.Checked = true;
			}else{
				NoneKeyCheckBox.Checked = false;
			}
		}

		private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Columns 1 to 13 are the image columns A through Touch. Frame, coordinates,
			// checkboxes, combos and Cnt are never stamped. If no mode checkbox is checked, the
			// cell is left as it was. A header click (index -1) stamps nothing.
			if( e.RowIndex >= 0 && e.ColumnIndex >= 1 && e.ColumnIndex <= 13 ){
				// Each click loads a fresh bitmap from disk rather than sharing one as LoadFile
				// does. The tooltip written next to it is what GetData reads back.
				if( TriggerCheckBox.Checked == true ){
					dataGridView1.CurrentCell.Value = System.Drawing.Image.FromFile(m_BmpPath+"trigger.bmp");
					dataGridView1.CurrentCell.ToolTipText = "trigger";
				}else if( PressCheckBox.Checked == true ){
					dataGridView1.CurrentCell.Value = System.Drawing.Image.FromFile(m_BmpPath+"press.bmp");
					dataGridView1.CurrentCell.ToolTipText = "press";
				}else if( ReleaseCheckBox.Checked == true ){
					dataGridView1.CurrentCell.Value = System.Drawing.Image.FromFile(m_BmpPath+"release.bmp");
					dataGridView1.CurrentCell.ToolTipText = "release";
				}else if( NoneKeyCheckBox.Checked == true ){
					dataGridView1.CurrentCell.Value = System.Drawing.Image.FromFile(m_BmpPath+"None.bmp");
					dataGridView1.CurrentCell.ToolTipText = "";
				}
			}
		}

		private void TriggerCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Clearing the other boxes re-enters their CheckedChanged handlers. Those handlers act
			// only when a box becomes checked, so the calls do not cascade.
			if( TriggerCheckBox.Checked == true ){
				PressCheckBox.Checked = false;
				ReleaseCheckBox.Checked = false;
				NoneKeyCheckBox.Checked = false;
			}
		}

		private void PressCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same exclusivity rule as TriggerCheckBox_CheckedChanged.
			if( PressCheckBox.Checked == true ){
				TriggerCheckBox.Checked = false;
				ReleaseCheckBox.Checked = false;
				NoneKeyCheckBox.Checked = false;
			}
		}

		private void ReleaseCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same exclusivity rule as TriggerCheckBox_CheckedChanged.
			if( ReleaseCheckBox.Checked == true ){
				PressCheckBox.Checked = false;
				TriggerCheckBox.Checked = false;
				NoneKeyCheckBox.Checked = false;
			}
		}

		private void NoneKeyCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same exclusivity rule as TriggerCheckBox_CheckedChanged.
			if( NoneKeyCheckBox.Checked == true ){
				PressCheckBox.Checked = false;
				TriggerCheckBox.Checked = false;
				ReleaseCheckBox.Checked = false;
			}
		}

		private void dataGridView1_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{

		}
	}
}
