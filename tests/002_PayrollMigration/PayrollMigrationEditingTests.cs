using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using TelroNex.Payroll.Migration.Models;
using Xunit;

namespace Tests.PayrollMigration
{
    /// <summary>
    /// The migration window's grids edited as the user does: mouse and keys go to the grid and to the cell's
    /// editor (the controls' own handlers), and what they post is what Start Migrate sends.
    /// </summary>
    public partial class PayrollMigrationTests
    {
        /// <summary>Raises a control's protected handler (OnMouseDown, OnKeyDown, ...) as its window messages do.</summary>
        private static void Send(Control control, string handler, EventArgs e) =>
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

        private static void Key(Control control, Keys key) => Send(control, "OnKeyDown", new KeyEventArgs(key));

        /// <summary>Shows the tab page of a master data kind and clicks a cell of its grid.</summary>
        private GridView ClickCell(string page, string grid, int row, string field)
        {
            Get<DevExpress.XtraTab.XtraTabControl>("tabControlMasterData").SelectedTabPage = Get<DevExpress.XtraTab.XtraTabPage>(page);
            Application.DoEvents();
            var control = Get<DevExpress.XtraGrid.GridControl>(grid);
            var view = (GridView)control.MainView;
            var point = Enumerable.Range(0, control.Height).SelectMany(y => Enumerable.Range(0, control.Width).Select(x => new Point(x, y)))
                .First(p => view.CalcHitInfo(p) is var hit && hit.InRowCell && hit.RowHandle == row && hit.Column.FieldName == field);
            var e = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
            Send(control, "OnMouseDown", e);
            Send(control, "OnMouseUp", e);
            Send(control, "OnClick", e);
            return view;
        }

        [Fact]
        public void TheBankIsMappedAndAnEmployeeUntickedInTheGrids()
        {
            var employee = ((string[])Source.Single(t => (string)t[0] == "EMPLOYEE")[1]).Select(c => c.Split(':')[0]).Skip(2);
            Open($"INSERT INTO EMPLOYEE (EMPNO, NAME, {string.Join(", ", employee)}) SELECT 'E002', 'Siti binti Omar', {string.Join(", ", employee)} FROM EMPLOYEE",
                "UPDATE BANK SET BANKCODE = 'PBB', BANKNAME = 'Public Bank Berhad', BANKACCNO = '3000-1'", "UPDATE EMPLOYEE SET BANKCODE = 'PBB'");
            var bank = Table(MappingModels.Bank).Rows[0];
            Assert.Equal("MAPPING REQUIRED", bank["ADDUPDATE"]);

            // The Existing Code cell opens its lookup; F4 lists the service's banks. Escape leaves the cell as it was.
            var banks = ClickCell("tabPageBank", "grdBank", 0, "EXISTINGCODE");
            var lookup = Assert.IsType<LookUpEdit>(banks.ActiveEditor);
            var box = lookup.Controls.OfType<TextBox>().Single();
            Key(box, Keys.F4);
            Assert.True(lookup.IsPopupOpen);
            Key(box, Keys.Down);
            Key(box, Keys.Escape);
            Key(box, Keys.Escape);
            Assert.Null(banks.ActiveEditor);
            Assert.Equal(("MAPPING REQUIRED", DBNull.Value), (bank["ADDUPDATE"], bank["EXISTINGCODE"]));

            // F2 opens it again; typed into the open list, "C" finds CIMB Bank Berhad, Enter picks it and Enter posts it.
            Key(Get<Control>("grdBank"), Keys.F2);
            lookup = Assert.IsType<LookUpEdit>(banks.ActiveEditor);
            box = lookup.Controls.OfType<TextBox>().Single();
            Key(box, Keys.F4);
            Send(box, "OnKeyPress", new KeyPressEventArgs('C'));
            Key(box, Keys.Enter);
            Assert.Equal("CIMB Bank Berhad", lookup.Text);
            Key(box, Keys.Enter);
            Assert.Null(banks.ActiveEditor);
            Assert.Equal(("UPDATE", "B2"), (bank["ADDUPDATE"], bank["EXISTINGCODE"]));

            // A click on the second employee's tick unticks it; going to Start Migrate posts it.
            var employees = ClickCell("tabPageEmployee", "grdEmployee", 1, "SELECT");
            Assert.False(Assert.IsType<CheckEdit>(employees.ActiveEditor).Checked);
            Get<Control>("sbtnMigrateAll").Focus();
            Assert.Equal((false, true), ((bool)Table(MappingModels.Employee).Rows[1]["SELECT"], (bool)Table(MappingModels.Employee).Rows[0]["SELECT"]));

            Click("sbtnMigrateAll");
            Assert.Equal("B2", (string)myApi.List("CompanyDetail").Single()["CompanyBankItem"][0]["BankId"]);
            var posted = Assert.Single(myApi.List("EmployeeList"));
            Assert.Equal(("E001", "B2"), ((string)posted["Code"], (string)posted["EmployeeBankItem"][0]["BankId"]));
        }
    }
}
