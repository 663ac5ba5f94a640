/*
 * Checks the second page window: Form1 opens it once its own grid is full, and Form2 adds one
 * image column per frame.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TutorialTool.Tests
{
	public class Form2Tests
	{
		[Fact]
		public void FullFirstPage_OpensPage2_ThenRefusesMoreFrames()
		{
			using( Form1 form = new Form1() ){
				form.Show();
				DataGridView grid = Ui.Grid(form);
				// With the grid filled to 20000 rows directly, the next Add opens the Page_2
				// window instead of adding a row, and shows no modal dialog.
				grid.Rows.Add(20000);
				Ui.Click(form, "AddButton");
				Form page2 = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Page_2");
				Assert.True(page2.Visible);
				Assert.Equal("KeyPanel", Ui.Grid(page2).Columns[0].Name);

				// Once Page_2 exists, a further Add shows an Error dialog and the row count stays
				// at 20000.
				Assert.Equal("Error", Ui.Answer(DialogResult.OK, Ui.Button(form, "AddButton").PerformClick));
				Assert.Equal(20000, grid.Rows.Count);
				// Page_2 is not covered by the using block, so it is disposed here.
				page2.Dispose();
			}
		}

		[Fact]
		public void Add_AppendsFrameColumnWithNoneImage()
		{
			using( Form2 page2 = new Form2() ){
				page2.Show();
				Ui.Click(page2, "AddButton");
				Ui.Click(page2, "AddButton");
				DataGridViewColumnCollection columns = Ui.Grid(page2).Columns;
				Assert.Equal(new[] { "KeyPanel", "F0", "F1" }, columns.Cast<DataGridViewColumn>().Select(c => c.Name));
				Assert.Equal(Ui.BmpPixel("None.bmp"), Ui.Pixel(((DataGridViewImageColumn)columns[2]).Image));
			}
		}
	}
}
