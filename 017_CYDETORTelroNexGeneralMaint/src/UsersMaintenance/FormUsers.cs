/*
 * Loads the Users table into dtUsers, fills the Preview column with each user's group IDs, and
 * lets the operator add, edit, delete users and set passwords through dialogs. Each action checks
 * an access right first, and the list is reloaded after the dialogs close or a deletion finishes.
 * StartForm must run before LoadDataUsers or any handler, because it creates myData and
 * myUserAuthentication. The user IDs ADMIN and AOTG are matched case-insensitively and refused for
 * some actions.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Data.OleDb;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    public partial class FormUsers : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created in StartForm; also supplies myDBSetting for the audit trail and activity logs.
        /// </summary>
        private UsersMaintenance myData;
        protected UserAuthentication myUserAuthentication;

        public FormUsers()
        {
            //
            // Required for Win Form Designer support
            //
            InitializeComponent();
            this.AfterInitializeComponent();
        }

        /// <summary>
        /// Sets both fields that every other method dereferences, so calling anything else first
        /// fails on a null field.
        /// </summary>
        internal void StartForm(DBSetting dbSetting)
        {
            myData = UsersMaintenance.Create(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
        }

        internal void LoadDataUsers()
        {
            myData.LoadDatabase(dtUsers, "SELECT UserID, UserName, Department, FilterBySalesAgent, FilterByPurchaseAgent, IsActive, UserType, FilterByAccNo FROM Users", "");
            // Runs after the load because it writes into the rows just loaded; the grid's groups
            // column is bound to the Preview field.
            GenerateGroupsPreview();
        }

        private void btnNewUser_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_USER_NEW", true))
                return;
            using (FormUserEditor frm = new FormUserEditor())
            {
                // An empty user ID starts the editor without an existing user; the reload below
                // picks up any row it added.
                frm.StartForm(myData, "");
                frm.ShowDialog();
            }
            LoadDataUsers();
        }

        private void btnEditUser_Click(object sender, EventArgs e)
        {
            // A login of exactly ADMIN skips the right check; this test is case-sensitive, unlike
            // the user ID tests below.
            if (myUserAuthentication.LoginUserID != "ADMIN")
                if (!myUserAuthentication.AccessRight.IsAccessible("GM_USER_EDIT", true))
                    return;
            string userID = GetSelectedUserID();
            if (userID != null)
            {
                // Only the ADMIN login may edit the ADMIN user, and nobody may edit AOTG from
                // here.
                if (string.Compare(userID, "ADMIN", true) == 0 && myUserAuthentication.LoginUserID != "ADMIN")
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorEditAdmin));
                    return;
                }
                else if (string.Compare(userID, "AOTG", true) == 0)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorEditAOTG));
                    return;
                }
                else
                {
                    using (FormUserEditor frm = new FormUserEditor())
                    {
                        frm.StartForm(myData, userID);
                        frm.ShowDialog();
                    }
                    LoadDataUsers();
                }
            }
        }

        private void gridUsers_DoubleClick(object sender, EventArgs e)
        {
            // Reuses the edit path, so double-clicking gets the same rights and ADMIN/AOTG checks.
            btnEditUser_Click(sender, e);
        }

        private void btnRemoveUser_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_USER_DELETE", true))
                return;
            string userID = GetSelectedUserID();
            if (userID == null)
                return;

            if (string.Compare(userID, "ADMIN", true) == 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.UsersMaint_NotAllowToDeleteADMIN));
                return;
            }
            if (string.Compare(userID, "AOTG", true) == 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.UsersMaint_NotAllowToDeleteAOTG));
                return;
            }
            if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.UsersMaint_AreYouSureToDelete, myData.UserDisplayName, userID)))
            {
                // The user row goes first, then its rows in the groups, access rights, agent and
                // account-number tables, then the list reloads and the deletion is written to the
                // audit trail and activity stream.
                myData.DeleteUser(userID);
                myData.DeleteUsersGroup("DELETE FROM UsersGroup WHERE UserID=@UserID OR UserGroupID=@UserGroupID", userID, "");
                myData.DeleteAccessRightByUserID(userID);
                myData.DeleteUsersAgentByUserID(userID);
                myData.DeleteUsersAccNoByUserID(userID);
                LoadDataUsers();
                AuditTrail.Log(myData.myDBSetting, "S1", 0, AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteUser, userID), "");
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myData.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedUser, myUserAuthentication.LoginUserID, userID), "");
            }
        }

        /// <summary>
        /// Runs one group query per user row and joins the group IDs with " ,  "; for example,
        /// groups SALES and STOCK give "SALES ,  STOCK". A row is written only when its query
        /// returns at least one group.
        /// </summary>
        private void GenerateGroupsPreview()
        {
            DataTable dtGroup = new DataTable();

            foreach (DataRow dr in dtUsers.Rows)
            {
                myData.LoadDatabase(dtGroup, "SELECT UserGroupID FROM UsersGroup WHERE UserID=@IDKey", dr["UserID"].ToString());
                if (dtGroup.Rows.Count > 0)
                {
                    // Clearing Preview first makes the first group go in without a leading
                    // separator.
                    dr["Preview"] = "";
                    foreach (DataRow dr2 in dtGroup.Rows)
                    {
                        if (dr["Preview"].ToString() == "")
                            dr["Preview"] = dr2["UserGroupID"].ToString();
                        else
                            dr["Preview"] = dr["Preview"].ToString() + " ,  " + dr2["UserGroupID"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no row is focused, such as in an empty grid, and the callers then do
        /// nothing.
        /// </summary>
        private string GetSelectedUserID()
        {
            DataRow selDr = gridViewDisplay.GetDataRow(gridViewDisplay.FocusedRowHandle);
            if (selDr == null)
                return null;
            return selDr["UserID"].ToString();
        }

        /// <summary>
        /// Shared by the button and the grid's context menu item. It uses the same right as
        /// editing, but here the ADMIN login is not exempt from the check.
        /// </summary>
        private void btnSetThisUserPasswd_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_USER_EDIT", true))
                return;
            string userID = GetSelectedUserID();
            if (userID == null)
                return;

            // Setting the ADMIN password needs the ADMIN login and no accountant license; AOTG is
            // always refused.
            if (string.Compare(userID, "ADMIN", true) == 0)
            {
                if (myUserAuthentication.LoginUserID != "ADMIN")
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorSetAdminPwrd));
                    return;
                }
                if (ModuleControl.GetOrCreate(myData.myDBSetting).IsAccountantLicense)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorSetAdminPasswordFromAccountantLicense));
                    return;
                }
            }
            else if (string.Compare(userID, "AOTG", true) == 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorSetAOTGPwrd));
                return;
            }


            using (FormSetPassword frm = new FormSetPassword(myData, userID, false))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Shows UserType codes as text: A gives "Account Only", S gives "Stock Only" and F gives
        /// "Full System". Any other value keeps its raw code because Handled stays false.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value != null)
            {
                if (e.Value.Equals("A"))
                {
                    e.Value = "Account Only";
                    e.Handled = true;
                }
                else if (e.Value.Equals("S"))
                {
                    e.Value = "Stock Only";
                    e.Handled = true;
                }
                else if (e.Value.Equals("F"))
                {
                    e.Value = "Full System";
                    e.Handled = true;
                }
            }
        }
    }
}
