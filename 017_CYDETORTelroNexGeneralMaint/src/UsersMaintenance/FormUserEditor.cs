/*
 * Edits one user in a dialog whose rows are laid out by AddRow, each row moving the next one 26
 * pixels down. StartForm must run before the dialog is shown. It fills the group list with every
 * UserGroupID and then either sets up a new, active user or loads the existing one and locks its
 * ID. OK checks a new ID against the Users table, then copies the fields onto the loaded user or
 * one from AddNewUser. It then syncs the group rows with ApplyGroups and calls Save. Only a save
 * that succeeds sets DialogResult to OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    /// <summary>
    /// Adds a user (StartForm with an empty ID) or edits one: ID (typed only for a new user, and
    /// refused when empty or already in the list), name, department, e-mail, active flag, the
    /// sales agent, purchase agent and account filters, and the user groups the user belongs to.
    /// OK saves through Users.Save; FormUsers reloads its list after the dialog closes.
    /// </summary>
    public class FormUserEditor : XtraForm
    {
        private UsersMaintenance myData;
        /// <summary>
        /// Null while adding a user. btnOK_Click uses this to decide whether to validate the ID and
        /// call AddNewUser, and it stores the user here once Save succeeds.
        /// </summary>
        private Users myUser;
        private TextEdit txtUserID, txtUserName, txtDepartment, txtEmail;
        private CheckEdit chkIsActive, chkSalesAgent, chkPurchaseAgent, chkAccNo;
        private CheckedListBox lstGroups;

        public FormUserEditor()
        {
            // Eight rows of 26 bring top from 12 to 220 for the group list. Adding 118 gives 338
            // for the buttons, so the client height is 338 + 36 = 374.
            int top = 12;
            txtUserID = AddRow(new TextEdit(), GridColumnStringId.UserID, ref top);
            txtUserName = AddRow(new TextEdit(), GeneralMaintStringId.UserName, ref top);
            txtDepartment = AddRow(new TextEdit(), GeneralMaintStringId.Department, ref top);
            txtEmail = AddRow(new TextEdit(), GeneralMaintStringId.EmailAddress, ref top);
            chkIsActive = AddRow(new CheckEdit(), GeneralMaintStringId.IsActive, ref top);
            chkSalesAgent = AddRow(new CheckEdit(), GeneralMaintStringId.FilterBySalesAgent, ref top);
            chkPurchaseAgent = AddRow(new CheckEdit(), GeneralMaintStringId.FilterByPurchaseAgent, ref top);
            chkAccNo = AddRow(new CheckEdit(), GeneralMaintStringId.FilterByAccNo, ref top);
            Label groupLabel = new Label();
            groupLabel.Text = Localizer.GetString(GeneralMaintStringId.UserGroupID);
            groupLabel.SetBounds(12, top + 3, 150, 18);
            lstGroups = new CheckedListBox();
            lstGroups.CheckOnClick = true;
            lstGroups.SetBounds(166, top, 240, 110);
            Controls.Add(groupLabel);
            Controls.Add(lstGroups);
            top += 118;
            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.SetBounds(246, top, 76, 24);
            btnOK.Click += new EventHandler(btnOK_Click);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(330, top, 76, 24);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(418, top + 36);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Returns the editor it was given, with its own type, so each field can be assigned in one
        /// line. The label sits 3 pixels lower so its text lines up with the editor's.
        /// </summary>
        private T AddRow<T>(T editor, Enum caption, ref int top) where T : Control
        {
            Label label = new Label();
            label.Text = Localizer.GetString(caption);
            label.SetBounds(12, top + 3, 150, 18);
            editor.SetBounds(166, top, 240, 20);
            Controls.Add(label);
            Controls.Add(editor);
            top += 26;
            return editor;
        }

        /// <summary>Loads the user to edit, or prepares a new one when userID is empty.</summary>
        internal void StartForm(UsersMaintenance dataAccess, string userID)
        {
            myData = dataAccess;
            Text = myData.UserDisplayName;
            DataTable groups = new DataTable("UserGroup");
            // Group IDs are listed in order as plain strings. Later checks and group rows match
            // them by string value.
            myData.LoadDatabase(groups, "SELECT UserGroupID FROM UserGroup ORDER BY UserGroupID", "");
            foreach (DataRow row in groups.Rows)
                lstGroups.Items.Add(row["UserGroupID"].ToString());
            // userID must not be null, because its Length is read here; an empty string selects
            // new-user mode.
            if (userID.Length == 0)
            {
                chkIsActive.Checked = true;
                return;
            }
            myUser = myData.EditUser(userID);
            txtUserID.Text = myUser.UserID;
            // The ID of an existing user cannot change, which is why btnOK_Click skips the empty
            // and duplicate checks when myUser is set.
            txtUserID.Properties.ReadOnly = true;
            txtUserName.Text = myUser.UserName;
            txtDepartment.Text = myUser.Department;
            txtEmail.Text = myUser.EmailAddress;
            chkIsActive.Checked = myUser.IsActive;
            chkSalesAgent.Checked = myUser.FilterBySalesAgent;
            chkPurchaseAgent.Checked = myUser.FilterByPurchaseAgent;
            chkAccNo.Checked = myUser.FilterByAccNo;
            foreach (DataRow row in myUser.UsersGroupTable.Rows)
            {
                // A group in the user's table that is not in the list is left unchecked and
                // untouched. ApplyGroups only visits list items, so that row is never added or
                // deleted.
                int index = lstGroups.Items.IndexOf(row["UserGroupID"].ToString());
                if (index >= 0) lstGroups.SetItemChecked(index, true);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The trimmed ID is used both for AddNewUser and for the UserID of new group rows.
            string userID = txtUserID.Text.Trim();
            if (myUser == null)
            {
                if (userID.Length == 0)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorEmptyUserID));
                    txtUserID.Focus();
                    return;
                }
                // The ID is passed as a query parameter, and any count above zero in the Users
                // table refuses it.
                if (CYDETOR.Data.Convert.ToInt32(myData.myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM Users WHERE UserID=?", userID)) > 0)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorDuplicateUserID, userID));
                    txtUserID.Focus();
                    return;
                }
            }
            try
            {
                // If an earlier Save failed for a new user, myUser is still null, so the next OK
                // calls AddNewUser again.
                Users user = myUser ?? myData.AddNewUser(userID);
                user.UserName = txtUserName.Text;
                user.Department = txtDepartment.Text;
                user.EmailAddress = txtEmail.Text;
                user.IsActive = chkIsActive.Checked;
                user.FilterBySalesAgent = chkSalesAgent.Checked;
                user.FilterByPurchaseAgent = chkPurchaseAgent.Checked;
                user.FilterByAccNo = chkAccNo.Checked;
                // The user's UsersGroupTable is edited in place before Save is called.
                ApplyGroups(user.UsersGroupTable, userID);
                user.Save();
                myUser = user;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            // Reached only after a successful save; every failure path above returns first and
            // keeps the dialog open.
            DialogResult = DialogResult.OK;
        }

        /// <summary>Adds a UsersGroup row for each newly checked group and deletes the rows of unchecked ones.</summary>
        private void ApplyGroups(DataTable usersGroup, string userID)
        {
            for (int i = 0; i < lstGroups.Items.Count; i++)
            {
                string group = lstGroups.Items[i].ToString();
                DataRow found = null;
                // Deleted rows are skipped because reading a column of a deleted DataRow throws.
                // If several rows match, the last one is kept.
                foreach (DataRow row in usersGroup.Rows)
                    if (row.RowState != DataRowState.Deleted && row["UserGroupID"].ToString() == group) found = row;
                // Example: the list is {ADMIN, SALES}, the user has SALES, ADMIN is checked and
                // SALES is unchecked. An ADMIN row is added and the SALES row is deleted. A group
                // that is checked and present, or unchecked and absent, is left as is.
                if (lstGroups.GetItemChecked(i) && found == null)
                {
                    DataRow row = usersGroup.NewRow();
                    row["UserID"] = userID;
                    row["UserGroupID"] = group;
                    usersGroup.Rows.Add(row);
                }
                else if (!lstGroups.GetItemChecked(i) && found != null)
                {
                    found.Delete();
                }
            }
        }
    }
}
