/*
 * Checks the login window's layout and its list of account books. A temp database management file
 * listing two books is written and loaded. The form is then shown, and its private controls are
 * read by field name through reflection. Each control must lie inside the client area with a
 * nonzero size, and no two may overlap. The buttons must carry their texts, and the account book
 * grid must list both books by company name in file order.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYDETOR.Configuration;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.MainEntry;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Tests.Main
{
	/// <summary>
	/// The login window is built over the designer resources the build generates (Directory.Build.targets):
	/// they lay its controls out and give its buttons and columns their texts.
	/// </summary>
	public class LoginWindowTests
	{
		[Fact]
		public void LoginWindowShowsItsBoxesButtonsAndBothBooksByCompanyName()
		{
			// A unique temp file name keeps runs apart. The finally block deletes it even when an
			// assertion fails.
			string dmf = Path.Combine(Path.GetTempPath(), "i28login_" + System.Guid.NewGuid().ToString("N") + ".dmf");
			DatabaseManager books = new DatabaseManager(DatabaseManagement.ApplicationName, DatabaseManagement.ApplicationVersion);
			books.AddDatabaseInfo("localhost", "sa", "", "BOOK_A", "", "", "Alpha Trading", "", 0, "1.0.9.78", true);
			books.AddDatabaseInfo("localhost", "sa", "", "BOOK_B", "", "", "Beta Services", "", 0, "1.0.9.78", true);
			books.Save(dmf);
			try
			{
				// Loading must report success before the form is built.
				Assert.True(DatabaseManagement.Default.LoadDatabaseManagementFile(dmf, false));
				using (FormLoginAccountBook form = new FormLoginAccountBook(false, false))
				{
					// Showing the form creates its handle and lays its controls out, so the bounds
					// read below are real rather than unset.
					form.Show();
					Control[] parts = new[] { "teUserID", "tePassword", "dateEditSystemDate", "sbtnLogin", "sbtnExit" }
						.Select(name => (Control)typeof(FormLoginAccountBook).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).ToArray();
					// Each control's client rectangle is taken to screen coordinates and back into
					// the form's client coordinates, so controls nested in panels are compared in
					// one frame.
					Rectangle[] bounds = parts.Select(c => form.RectangleToClient(c.RectangleToScreen(c.ClientRectangle))).ToArray();
					foreach (Rectangle r in bounds)
						Assert.True(form.ClientRectangle.Contains(r) && r.Width > 0 && r.Height > 0, r.ToString());
					// Starting j above i tests each pair once and never tests a control against
					// itself.
					for (int i = 0; i < bounds.Length; i++)
						for (int j = i + 1; j < bounds.Length; j++)
							Assert.False(bounds[i].IntersectsWith(bounds[j]), parts[i].Name + " overlaps " + parts[j].Name);
					Assert.Equal("Login", parts[3].Text);
					Assert.Equal("Exit", parts[4].Text);

					GridView view = (GridView)((GridControl)form.Controls.Find("gcAccountBook", true)[0]).MainView;
					Assert.Contains(view.VisibleColumns.Cast<DevExpress.XtraGrid.Columns.GridColumn>(), c => c.FieldName == "CompanyName" && c.Caption == "Company Name");
					// The rows must give both company names in the order the books were added.
					Assert.Equal(new object[] { "Alpha Trading", "Beta Services" },
						Enumerable.Range(0, view.RowCount).Select(i => view.GetRowCellValue(i, "CompanyName")).ToArray());
				}
			}
			finally
			{
				File.Delete(dmf);
			}
		}
	}
}
