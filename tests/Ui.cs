/*
 * Helpers that reach private form fields by reflection, imitate clicks, answer modal dialogs and
 * fingerprint images by their top-left pixel.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TutorialTool.Tests
{
	// フォームの部品を名前で取り出し、ユーザーの操作を真似る
	static class Ui
	{
		public static T Get<T>(Form form, string name)
		{
			// Only private instance fields are found. If the name is missing, GetField returns
			// null and the call throws.
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		public static DataGridView Grid(Form form)
		{
			return Get<DataGridView>(form, "dataGridView1");
		}

		public static Button Button(Form form, string name)
		{
			return Get<Button>(form, name);
		}

		// ダイアログを開かないはずのボタン：開いたらキャンセルして失敗にする
		public static void Click(Form form, string button)
		{
			Assert.Null(Answer(DialogResult.Cancel, Button(form, button).PerformClick));
		}

		// セルを選んでグリッドの CellClick を起こす（row が -1 なら列見出しのクリック）
		public static void ClickCell(Form form, int column, int row)
		{
			DataGridView grid = Grid(form);
			DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(column, row);
			if( row < 0 ){
				// Mono の OnCellClick は見出しのセルを引けないので、.NET が見出しで起こすのと同じ引数をハンドラに渡す
				form.GetType().GetMethod("dataGridView1_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(form, new object[] { grid, args });
				return;
			}
			grid.CurrentCell = grid[column, row];
			typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(grid, new object[] { args });
		}

		// action の中で開いたモーダルのダイアログに result で答え、その見出しを返す（開かなければ null）
		public static string Answer(DialogResult result, Action action)
		{
			string caption = null;
			// A Windows Forms timer ticks on the UI thread, which keeps pumping messages while a
			// modal dialog is shown. The tick can therefore find the dialog, and setting its
			// DialogResult closes it.
			using( Timer timer = new Timer() ){
				timer.Interval = 50;
				timer.Tick += (sender, e) => {
					foreach( Form dialog in Application.OpenForms.Cast<Form>().ToList() ){
						if( dialog.Modal ){
							// Once the timer stops, a later dialog opened by the same action is
							// not answered.
							timer.Stop();
							caption = dialog.Text;
							dialog.DialogResult = result;
						}
					}
				};
				timer.Start();
				action();
			}
			return caption;
		}

		public static int Pixel(object image)
		{
			// Bitmaps are compared only by the ARGB value of pixel (0, 0).
			return ((Bitmap)image).GetPixel(0, 0).ToArgb();
		}

		public static int BmpPixel(string name)
		{
			// Loads the image from the BMP folder beside the test assembly and disposes it once
			// the pixel is read.
			using( Image image = Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BMP", name)) ){
				return Pixel(image);
			}
		}
	}
}
