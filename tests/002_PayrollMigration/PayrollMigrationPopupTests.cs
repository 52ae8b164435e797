using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using TelroNex.Payroll.Migration;
using TelroNex.Payroll.Migration.Models;
using Xunit;

namespace Tests.PayrollMigration
{
    /// <summary>
    /// The payroll migration window's Server and Company boxes used as a user does: the window messages of a
    /// click on the box's button or on a list entry, and of the keys typed into it, go to the controls.
    /// </summary>
    public partial class PayrollMigrationTests
    {
        private const int WM_KEYDOWN = 0x0100, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202;
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        private static void Send(Control control, int msg, int wParam, int lParam) =>
            WndProc.Invoke(control, new object[] { Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam) });

        /// <summary>A left click at a point of the control (its centre when none is given).</summary>
        private static void LeftClick(Control control, Point? at = null)
        {
            Point p = at ?? new Point(control.Width / 2, control.Height / 2);
            Send(control, WM_LBUTTONDOWN, 1, p.Y << 16 | p.X);
            Send(control, WM_LBUTTONUP, 0, p.Y << 16 | p.X);
        }

        /// <summary>A key typed into the editor's text box, where its focus is.</summary>
        private static void Key(PopupBaseEdit edit, Keys key) => Send(edit.Controls.OfType<TextBox>().Single(), WM_KEYDOWN, (int)key, 1);

        /// <summary>The editor's open drop-down window (the code reads it by this name), or null.</summary>
        private static Form DropDown(PopupBaseEdit edit) => (Form)typeof(PopupBaseEdit).GetField("_popupForm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);

        [Fact]
        public void TheServerListOpensFromItsButtonAndTheClickedEntrySticks()
        {
            var server = Get<ComboBoxEdit>("cbbServer");
            LeftClick(server.Controls.OfType<Button>().Single());
            var list = Assert.IsType<ListBox>(DropDown(server).Controls[0]);
            Assert.Equal(new[] { "TelroNex Cloud Payroll", "Local Server" }, list.Items.Cast<string>());
            var entry = list.GetItemRectangle(1);
            LeftClick(list, new Point(entry.X + entry.Width / 2, entry.Y + entry.Height / 2));
            Assert.Null(DropDown(server));
            Assert.Equal(("Local Server", 1, "Local Server"), (server.EditValue, server.SelectedIndex, server.Text));
            HttpClientHelper.ServerUrl = Prefix;
        }

        [Fact]
        public void TheCompanyListOpensWithF4AndTheChosenCompanyIsTheTarget()
        {
            myApi.Companies.Add(new JObject { ["CompanyId"] = "C2", ["CompanyName"] = "OTHER SDN BHD", ["RegistrationNo"] = "654321-B" });
            Click("sbtnLogin");
            var company = Get<LookUpEdit>("lkpCompanyList");
            Assert.Null(company.EditValue);
            Key(company, Keys.F4);
            Assert.NotNull(DropDown(company));
            Key(company, Keys.Down);
            Key(company, Keys.Down);
            Key(company, Keys.Enter);
            Assert.Null(DropDown(company));
            Assert.Equal(("C2", "OTHER SDN BHD"), (company.EditValue, company.Text));
            Assert.Equal(("C2", "OTHER SDN BHD", "654321-B"), (Get<AspNetUserModel>("myAspNetLoginUser").CompanyId, Get<Control>("txtToCompanyName").Text, Get<Control>("txtToRegNo").Text));
        }
    }
}
