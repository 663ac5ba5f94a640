/*
 * Drives Form1 through its buttons, grid cells, menus and file methods, then checks the grid
 * contents, mode check boxes, dialogs and written files. Each test gets a new shown form and its
 * own temporary file path, and Dispose releases both. Private controls are reached by field name
 * through Ui. The grid has 21 columns: the frame label, 13 key image columns and 7 value columns
 * (X, Y, Mic, Pause, Event, Script, Cnt). Key cells are compared by tooltip text and by the
 * top-left pixel of their image against the bitmaps in the BMP folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace TutorialTool.Tests
{
	public class Form1Tests : IDisposable
	{
		readonly Form1 form = new Form1();
		readonly DataGridView grid;
		/// <summary>
		/// Path.GetTempFileName creates an empty file, so the path already exists before any save
		/// or export writes to it.
		/// </summary>
		readonly string path = Path.GetTempFileName();

		public Form1Tests()
		{
			form.Show();
			grid = Ui.Grid(form);
		}

		public void Dispose()
		{
			form.Dispose();
			File.Delete(path);
		}

		void Add(int count)
		{
			for( int i = 0; i < count; i++ ){
				Ui.Click(form, "AddButton");
			}
		}

		IEnumerable<object> Labels(DataGridView g)
		{
			return g.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value);
		}

		bool[] Modes()
		{
			// The order matches the mode buttons Trigger, Press, Release and None, so tests
			// compare a four-entry array in that order.
			return new[] { "TriggerCheckBox", "PressCheckBox", "ReleaseCheckBox", "NoneKeyCheckBox" }
				.Select(name => Ui.Get<CheckBox>(form, name).Checked).ToArray();
		}

		ToolStripMenuItem Menu(string name)
		{
			return Ui.Get<ToolStripMenuItem>(form, name);
		}

		// 2 フレーム: F0 は A と X がトリガー、Touch がプレス、X座標 12、Mic、Event 3
		//             F1 は B がリリース、Y座標 34、Pause、Script 9、Cnt 5
		void StampTwoFrames()
		{
			Add(2);
			Ui.Click(form, "TriggerButton");
			Ui.ClickCell(form, 1, 0);
			Ui.ClickCell(form, 3, 0);
			Ui.Click(form, "PressButton");
			Ui.ClickCell(form, 13, 0);
			Ui.Click(form, "ReleaseButton");
			Ui.ClickCell(form, 2, 1);
			grid[14, 0].Value = "12";
			grid[16, 0].Value = true;
			grid[18, 0].Value = "3";
			grid[15, 1].Value = "34";
			grid[17, 1].Value = true;
			grid[19, 1].Value = "9";
			grid[20, 1].Value = "5";
		}

		// 各行のラベル、キーのツールチップと色、残りの値
		static string Dump(DataGridView g)
		{
			// Key columns 1 to 13 are compared as tooltip and image pixel because their value is a
			// bitmap. Column 0 and value columns 14 to 20 are compared as text, so two grids with
			// equal dumps hold the same frames.
			return string.Join("\n", g.Rows.Cast<DataGridViewRow>().Select(row => string.Join("|",
				row.Cells.Cast<DataGridViewCell>().Select(cell => cell.ColumnIndex >= 1 && cell.ColumnIndex <= 13
					? cell.ToolTipText + ":" + Ui.Pixel(cell.Value) : cell.Value + ""))));
		}

		[Fact]
		public void Start_ShowsMenuButtonsAndGrid()
		{
			Assert.True(form.Visible);
			// 1 label column + 13 key columns + 7 value columns = 21.
			Assert.Equal(21, grid.Columns.Count);
			Assert.Equal(new[] { "開く(&O)", "上書き保存(&S)", "名前を付けて保存(&A)", "閉じる(&C)" },
				Menu("ファイルFToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
			Assert.Equal(Ui.BmpPixel("trigger.bmp"), Ui.Pixel(Ui.Button(form, "TriggerButton").BackgroundImage));
			Assert.Equal(Ui.BmpPixel("None.bmp"), Ui.Pixel(Ui.Button(form, "NoneKeyButton").BackgroundImage));
		}

		[Fact]
		public void Add_AppendsBlankFrame()
		{
			Add(2);
			Assert.Equal(new object[] { "F0", "F1" }, Labels(grid));
			DataGridViewCellCollection cells = grid.Rows[1].Cells;
			for( int key = 1; key <= 13; key++ ){
				Assert.Equal(Ui.BmpPixel("None.bmp"), Ui.Pixel(cells[key].Value));
			}
			// In a new frame, columns 14 to 20 hold X "0", Y "0", Mic false, Pause false, empty
			// Event and Script, and Cnt "0".
			Assert.Equal(new object[] { "0", "0", false, false, "", "", "0" }, Enumerable.Range(14, 7).Select(i => cells[i].Value));
		}

		[Fact]
		public void Insert_PutsBlankFrameAtCurrentRowAndRenumbers()
		{
			Add(3);
			grid[20, 1].Value = "7";
			// With row 1 current, inserting pushes the old F1 and F2 down. The 7 set on row 1 then
			// sits on row 2, and row 1 is the new blank frame.
			grid.CurrentCell = grid[0, 1];
			Ui.Click(form, "InsertButton");
			Assert.Equal(new object[] { "F0", "F1", "F2", "F3" }, Labels(grid));
			Assert.Equal("0", grid[20, 1].Value);
			Assert.Equal("7", grid[20, 2].Value);
		}

		[Fact]
		public void Delete_RemovesCurrentRowAndRenumbers()
		{
			Add(3);
			grid[20, 2].Value = "7";
			grid.CurrentCell = grid[0, 1];
			Ui.Click(form, "DeleteButton");
			Assert.Equal(new object[] { "F0", "F1" }, Labels(grid));
			Assert.Equal("7", grid[20, 1].Value);
		}

		[Fact]
		public void InsertAndDelete_WithNoRowLeft_DoNothing()
		{
			Add(1);
			Ui.Click(form, "DeleteButton");
			// The second delete runs on an empty grid, and the insert after it has no current row.
			// Both must leave zero rows and open no dialog, which Ui.Click checks.
			Ui.Click(form, "DeleteButton");
			Ui.Click(form, "InsertButton");
			Assert.Equal(0, grid.Rows.Count);
		}

		[Fact]
		public void AllDelete_AsksAndEmptiesOnlyOnOk()
		{
			Add(2);
			// Answer returns the confirmation caption, and cancelling keeps both rows.
			Assert.Equal("全削除", Ui.Answer(DialogResult.Cancel, Ui.Button(form, "AllDeleteButton").PerformClick));
			Assert.Equal(2, grid.Rows.Count);
			Ui.Answer(DialogResult.OK, Ui.Button(form, "AllDeleteButton").PerformClick);
			Assert.Equal(0, grid.Rows.Count);
			Assert.Equal(21, grid.Columns.Count);
			// Numbering restarts after emptying, so the next added frame is F0 again.
			Add(1);
			Assert.Equal(new object[] { "F0" }, Labels(grid));
		}

		[Fact]
		public void ModeButtonsAndBoxes_KeepOneModeOn()
		{
			Ui.Click(form, "TriggerButton");
			Assert.Equal(new[] { true, false, false, false }, Modes());
			Ui.Click(form, "ReleaseButton");
			Assert.Equal(new[] { false, false, true, false }, Modes());
			// Clicking the button of the mode that is already on turns it off, which leaves no
			// mode on.
			Ui.Click(form, "ReleaseButton");
			Assert.Equal(new[] { false, false, false, false }, Modes());
			Ui.Click(form, "PressButton");
			// Checking a box directly also clears the other modes, here the Press mode set by the
			// button just before.
			Ui.Get<CheckBox>(form, "NoneKeyCheckBox").Checked = true;
			Assert.Equal(new[] { false, false, false, true }, Modes());
		}

		[Fact]
		public void CellClick_StampsKeyCellsInTheModeOn()
		{
			// A header click on an empty grid with no mode on must not throw.
			Ui.ClickCell(form, 1, -1);
			Add(1);
			object none = grid[1, 0].Value;
			Ui.ClickCell(form, 1, 0);
			// With no mode on, clicking a key cell leaves the same image object in place.
			Assert.Same(none, grid[1, 0].Value);

			Ui.Click(form, "TriggerButton");
			Ui.ClickCell(form, 1, 0);
			// Column 14 is a value column, not a key column, so clicking it leaves its "0"
			// unchanged.
			Ui.ClickCell(form, 14, 0);
			Assert.Equal("trigger", grid[1, 0].ToolTipText);
			Assert.Equal(Ui.BmpPixel("trigger.bmp"), Ui.Pixel(grid[1, 0].Value));
			Assert.Equal("0", grid[14, 0].Value);
			Ui.Click(form, "PressButton");
			Ui.ClickCell(form, 13, 0);
			Assert.Equal("press", grid[13, 0].ToolTipText);
			Assert.Equal(Ui.BmpPixel("press.bmp"), Ui.Pixel(grid[13, 0].Value));
			Ui.Click(form, "ReleaseButton");
			// A header click in Release mode does not restamp row 0, so the Press in column 13
			// stays.
			Ui.ClickCell(form, 2, -1);
			Assert.Equal("press", grid[13, 0].ToolTipText);
			Ui.ClickCell(form, 2, 0);
			Assert.Equal("release", grid[2, 0].ToolTipText);
			Assert.Equal(Ui.BmpPixel("release.bmp"), Ui.Pixel(grid[2, 0].Value));
			Ui.Click(form, "NoneKeyButton");
			Ui.ClickCell(form, 1, 0);
			// The None mode clears the tooltip to an empty string and puts back the None image.
			Assert.Equal("", grid[1, 0].ToolTipText);
			Assert.Equal(Ui.BmpPixel("None.bmp"), Ui.Pixel(grid[1, 0].Value));
		}

		[Fact]
		public void Close_AsksAndClosesOnlyOnOk()
		{
			Assert.Equal("終了", Ui.Answer(DialogResult.Cancel, Menu("閉じるCToolStripMenuItem").PerformClick));
			Assert.True(form.Visible);
			Ui.Answer(DialogResult.OK, Menu("閉じるCToolStripMenuItem").PerformClick);
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void SaveAsThenSaveThenOpen_GivesBackEveryFrame()
		{
			StampTwoFrames();
			// SaveFile keeps the path, so the overwrite menu below writes there without a dialog
			// and Answer returns null. The 56 typed in between must come back in the reloaded
			// grid.
			form.SaveFile(path);
			grid[14, 1].Value = "56";
			Assert.Null(Ui.Answer(DialogResult.Cancel, Menu("上書き保存SToolStripMenuItem").PerformClick));
			using( Form1 other = new Form1() ){
				other.Show();
				other.LoadFile(path);
				Assert.Equal(Dump(grid), Dump(Ui.Grid(other)));
			}
		}

		[Fact]
		public void Open_ThenSave_WritesBackToTheOpenedFile()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(tgTutorialToolData[]));
			using( FileStream stream = File.Create(path) ){
				// Press 2 is bit 1, so it shows up in key column 2. Cnt 1 appears as the text "1".
				serializer.Serialize(stream, new[] { new tgTutorialToolData { Press = 2, Cnt = 1 } });
			}
			form.LoadFile(path);
			Assert.Equal("press", grid[2, 0].ToolTipText);
			Assert.Equal("1", grid[20, 0].Value);
			grid[20, 0].Value = "8";
			// After LoadFile the opened path is kept, so SaveButton writes without a dialog, and
			// the edited Cnt 8 replaces 1.
			Ui.Click(form, "SaveButton");
			using( FileStream stream = File.OpenRead(path) ){
				tgTutorialToolData saved = ((tgTutorialToolData[])serializer.Deserialize(stream)).Single();
				Assert.Equal(2, saved.Press);
				Assert.Equal(8, saved.Cnt);
			}
		}

		[Fact]
		public void Export_WritesFramesAsLittleEndianRecords()
		{
			StampTwoFrames();
			form.ExportFile(path);
			// Splits an int into four bytes, lowest byte first.
			Func<int, byte[]> i = v => new[] { (byte)v, (byte)(v >> 8), (byte)(v >> 16), (byte)(v >> 24) };
			// Each frame takes 34 bytes: Trigger, Press, Release, X and Y, then one byte each for
			// Mic and Pause, then Event, Script and Cnt. In F0, Trigger is A (column 1, bit 0 = 1)
			// plus X (column 3, bit 2 = 4), giving 5, and Press is Touch (column 13, bit 12),
			// giving 4096. In F1, Release is B (column 2, bit 1), giving 2.
			byte[] expected = new[] {
				i(5), i(4096), i(0), i(12), i(0), new byte[] { 1, 0 }, i(3), i(0), i(0),
				i(0), i(0), i(2), i(0), i(34), new byte[] { 0, 1 }, i(0), i(9), i(5) }.SelectMany(b => b).ToArray();
			Assert.Equal(expected, File.ReadAllBytes(path));
		}

		[Fact]
		public void FileDialogs_Cancelled_ChangeNothing()
		{
			Add(1);
			// With no file name yet, Open, Save and Export each show a file dialog. Cancelling
			// must leave the grid unchanged and the private fileName field null.
			Assert.NotNull(Ui.Answer(DialogResult.Cancel, Ui.Button(form, "FileOpenButton").PerformClick));
			Assert.NotNull(Ui.Answer(DialogResult.Cancel, Ui.Button(form, "SaveButton").PerformClick));
			Assert.NotNull(Ui.Answer(DialogResult.Cancel, Ui.Button(form, "ExportButton1").PerformClick));
			Assert.Equal(1, grid.Rows.Count);
			Assert.Null(Ui.Get<string>(form, "fileName"));
		}
	}
}
