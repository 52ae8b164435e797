using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// The GST option page's "edit GST setting from another account book" window (it exists
    /// nowhere in the tree; its texts are FormUpdateGSTMaintenanceStringId; plain layout): the
    /// other book's server, database and SA password, a connection test, and Copy behind the
    /// ADMIN password and a confirmation. The copy steps (GST reports, tax codes, account, item,
    /// debtor, creditor and company tax info, currencies, MSIC codes) have no SQL in the tree, so
    /// Copy stops there and changes nothing.
    /// </summary>
    public class FormUpdateGSTMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly TextBox myServer = new TextBox();
        private readonly TextBox myDatabase = new TextBox();
        private readonly TextBox mySAPassword = new TextBox();
        private readonly TextBox myAdminPassword = new TextBox();

        public FormUpdateGSTMaintenance(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Text = "Copy GST Data from Other Account Book";
            Icon = TelroNex.Application.Icon;
            StartPosition = FormStartPosition.CenterParent;
            Width = 440;
            Height = 250;
            mySAPassword.UseSystemPasswordChar = true;
            myAdminPassword.UseSystemPasswordChar = true;

            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            AddRow(table, "Server Name", myServer);
            AddRow(table, "Database Name", myDatabase);
            AddRow(table, "SA Password", mySAPassword);
            AddRow(table, "ADMIN Password", myAdminPassword);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            Button close = new Button();
            close.Text = "Close";
            close.DialogResult = DialogResult.Cancel;
            CancelButton = close;
            Button copy = new Button();
            copy.Text = "Copy";
            copy.Click += (s, e) => Copy();
            Button test = new Button();
            test.Text = "Test Connection";
            test.Width = 110;
            test.Click += (s, e) => { if (TestConnection()) AppMessage.ShowMessage(Localizer.GetString(FormUpdateGSTMaintenanceStringId.ShowMessage_TestConnectionSuccess)); };
            buttons.Controls.Add(close);
            buttons.Controls.Add(copy);
            buttons.Controls.Add(test);
            Controls.Add(table);
            Controls.Add(buttons);
        }

        private static void AddRow(TableLayoutPanel table, string caption, Control editor)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            editor.Width = 240;
            table.Controls.Add(label);
            table.Controls.Add(editor);
        }

        /// <summary>Checks the inputs, then opens the other book with the SA login.</summary>
        private bool TestConnection()
        {
            if (myServer.Text.Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FormUpdateGSTMaintenanceStringId.ErrorMessage_SpecifyServerName));
                return false;
            }
            if (myDatabase.Text.Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FormUpdateGSTMaintenanceStringId.ErrorMessage_SpecifyDatabaseName));
                return false;
            }
            try
            {
                DBSetting other = new DBSetting(myDBSetting.ServerType, myServer.Text.Trim(), "sa", mySAPassword.Text, myDatabase.Text.Trim());
                other.ExecuteScalar("SELECT 1");
                return true;
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FormUpdateGSTMaintenanceStringId.ErrorMessage_TestConnectionFailed) + ex.Message);
                return false;
            }
        }

        private void Copy()
        {
            if (myAdminPassword.Text.Length == 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FormUpdateGSTMaintenanceStringId.ShowMessage_EnterADMINPassword));
                return;
            }
            if (TelroNex.Authentication.UserAuthentication.Authenticate(myDBSetting, "ADMIN", myAdminPassword.Text) == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FormUpdateGSTMaintenanceStringId.ErrorMessage_LoginFailedIncorrectPassword));
                return;
            }
            if (!TestConnection())
                return;
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(FormUpdateGSTMaintenanceStringId.ConfirmMessage_CopyGSTData)))
                return;
            // The copy's SQL is not in the tree: nothing is copied.
            AppMessage.ShowErrorMessage("Copying GST data between account books is not available: its copy steps are not part of this build.");
        }
    }
}
