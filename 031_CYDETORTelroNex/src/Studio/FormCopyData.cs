/*
 * Copies user accounts, groups and memberships, access rights, and reports with their layouts from
 * another account book into the one held by this form. The lookup lists account books, and the
 * Copy button checks the choices. It then builds a SQL Server setting for the source and runs the
 * chosen copies in a fixed order: users, then access rights, then reports. Each copy adds only
 * source rows whose keys are missing from the target, so existing target rows are never changed.
 * Each copy saves its own tables.
 */
namespace CYDETOR.TelroNex.Studio
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using CYDETOR.TelroNex.Controls;
    using CYDETOR.Application;
    using CYDETOR.Configuration;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    public class FormCopyData : XtraForm
    {
        /// <summary>
        /// Target database that receives every copy. It is set once in the constructor.
        /// </summary>
        private DBSetting myDBSetting;
        private IContainer components;
        private PanelHeader panelHeader1;
        private CheckEdit ckEdtCopyAccessRight;
        private CheckEdit ckEdtCopyReports;
        private CheckEdit ckEdtCopyUsers;
        private GroupControl groupControl1;
        private LookUpEdit luEdtCopyFromAccountBook;
        private PanelControl panelControl1;
        private SimpleButton sbtnCopy;
        private Label label29;

        public FormCopyData(DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            base.Icon = CYDETOR.TelroNex.Application.Icon;
            // This runs after InitializeComponent because it configures the lookup control created
            // there.
            this.InitAccountBookList();
        }

        private void InitAccountBookList()
        {
            // The lookup displays CompanyName but stores InternalID as EditValue, which the Copy
            // handler later casts to int.
            RepositoryItemLookUpEdit properties = this.luEdtCopyFromAccountBook.Properties;
            properties.DisplayMember = "CompanyName";
            properties.ValueMember = "InternalID";
            properties.NullText = "";
            properties.DataSource = DatabaseManagement.Default.DatabaseManager.DatabaseInfoTable;
            properties.Columns.Clear();
            properties.Columns.Add(new LookUpColumnInfo("CompanyName", Localizer.GetString(CopyDataFormStringId.CompanyName, new object[0]), 0x104));
            properties.Columns.Add(new LookUpColumnInfo("Remark", Localizer.GetString(CopyDataFormStringId.Remark, new object[0]), 80));
            properties.Columns.Add(new LookUpColumnInfo("DatabaseVersion", Localizer.GetString(CopyDataFormStringId.Version, new object[0]), 60));
            properties.Columns.Add(new LookUpColumnInfo("ServerName", Localizer.GetString(CopyDataFormStringId.Server, new object[0]), 100));
            properties.Columns.Add(new LookUpColumnInfo("DatabaseName", Localizer.GetString(CopyDataFormStringId.DatabaseName, new object[0]), 100));
            properties.PopupWidth = 600;
        }

        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            // Checks run in order: at least one option, then a chosen book, then a book other than
            // the active one. Each failure shows an error and moves focus to the control
            // concerned.
            if (!(this.ckEdtCopyUsers.Checked | this.ckEdtCopyAccessRight.Checked | this.ckEdtCopyReports.Checked))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CopyDataFormStringId.ErrorMessage_ChooseCopyOptions, new object[0]));
                this.ckEdtCopyUsers.Focus();
            }
            else if (this.luEdtCopyFromAccountBook.EditValue == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CopyDataFormStringId.ErrorMessage_ChooseAccountBook, new object[0]));
                this.luEdtCopyFromAccountBook.Focus();
            }
            else
            {
                // The active book is compared by InternalID so that a book is never copied onto
                // itself.
                int fromBookID = (int)this.luEdtCopyFromAccountBook.EditValue;
                int activeBookID = CYDETOR.Data.Convert.ToInt32(DatabaseManagement.ActiveDatabaseInfo.Row["InternalID"]);
                if (fromBookID == activeBookID)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(CopyDataFormStringId.ErrorMessage_UnableCopySameAccountBook, new object[0]));
                    this.luEdtCopyFromAccountBook.Focus();
                }
                else
                {
                    // fromBookID is an int, so the filter expression is a plain number such as
                    // "InternalID = 7".
                    DataRow[] rowArray = DatabaseManagement.Default.DatabaseManager.DatabaseInfoTable.Select("InternalID = " + fromBookID);
                    // If no info row matches, the handler does nothing and shows no message.
                    if (rowArray.Length != 0)
                    {
                        DatabaseInfo databaseInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(rowArray[0]);
                        // The source is always opened as SQL Server, using the server, credentials
                        // and database name stored in the book's info row.
                        DBSetting fromDBSetting = new DBSetting(DBServerType.SQLSERVER, databaseInfo.ServerName, databaseInfo.SAName, databaseInfo.SAPassword, databaseInfo.DatabaseName);
                        // The copies save separately, so if a later copy throws, the earlier ones
                        // stay saved. Only AppException is caught, and in that case the form stays
                        // open.
                        try
                        {
                            if (this.ckEdtCopyUsers.Checked)
                            {
                                this.CopyUsers(fromDBSetting);
                            }
                            if (this.ckEdtCopyAccessRight.Checked)
                            {
                                this.CopyAccessRight(fromDBSetting);
                            }
                            if (this.ckEdtCopyReports.Checked)
                            {
                                this.CopyReports(fromDBSetting);
                            }
                            AppMessage.ShowMessage(Localizer.GetString(CopyDataFormStringId.ShowMessage_CopySuccessful, new object[0]));
                            base.Close();
                        }
                        catch (AppException exception)
                        {
                            AppMessage.ShowErrorMessage(exception.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the source tables and loads the target tables, including Location, Project and
        /// Dept for reference checks. Rows.Find on the target tables needs a primary key, which the
        /// code relies on being present.
        /// </summary>
        private void CopyUsers(DBSetting fromDBSetting)
        {
            DataTable users = fromDBSetting.GetDataTable("SELECT * FROM Users", false, new object[0]);
            DataTable userGroup = fromDBSetting.GetDataTable("SELECT * FROM UserGroup", false, new object[0]);
            DataTable usersGroup = fromDBSetting.GetDataTable("SELECT * FROM UsersGroup", false, new object[0]);
            DBSetting setting = this.myDBSetting;
            DataTable targetLocations = setting.GetDataTable("SELECT * FROM Location", true, new object[0]);
            DataTable targetProjects = setting.GetDataTable("SELECT * FROM Project", true, new object[0]);
            DataTable targetDepts = setting.GetDataTable("SELECT * FROM Dept", true, new object[0]);
            DataTable targetUsers = setting.GetDataTable("SELECT * FROM Users", true, new object[0]);
            DataTable targetUserGroups = setting.GetDataTable("SELECT * FROM UserGroup", true, new object[0]);
            DataTable targetUsersGroups = setting.GetDataTable("SELECT * FROM UsersGroup", true, new object[0]);
            foreach (DataRow row in users.Rows)
            {
                // Only users whose UserID is absent from the target are added; existing target
                // users are left as they are.
                if (targetUsers.Rows.Find(row["UserID"]) == null)
                {
                    DataRow newUser = targetUsers.NewRow();
                    foreach (DataColumn column in targetUsers.Columns)
                    {
                        // A Location, ProjNo or DeptNo that points to no row in the target is
                        // skipped, so the new row keeps its default there. For example, a source
                        // user with DeptNo "SALES" gets no DeptNo if the target Dept table lacks
                        // "SALES".
                        if (((string.Compare(column.ColumnName, "Location", true) == 0) && (row["Location"] != DBNull.Value)) && (targetLocations.Rows.Find(row["Location"]) == null))
                        {
                            continue;
                        }
                        if (((string.Compare(column.ColumnName, "ProjNo", true) == 0) && (row["ProjNo"] != DBNull.Value)) && (targetProjects.Rows.Find(row["ProjNo"]) == null))
                        {
                            continue;
                        }
                        if (((string.Compare(column.ColumnName, "DeptNo", true) == 0) && (row["DeptNo"] != DBNull.Value)) && (targetDepts.Rows.Find(row["DeptNo"]) == null))
                        {
                            continue;
                        }
                        // Only columns present in both Users tables are copied.
                        if (users.Columns.Contains(column.ColumnName))
                        {
                            newUser[column.ColumnName] = row[column.ColumnName];
                        }
                    }
                    targetUsers.Rows.Add(newUser);
                }
            }
            foreach (DataRow sourceGroup in userGroup.Rows)
            {
                if (targetUserGroups.Rows.Find(sourceGroup["UserGroupID"]) == null)
                {
                    DataRow newGroup = targetUserGroups.NewRow();
                    newGroup["UserGroupID"] = sourceGroup["UserGroupID"];
                    newGroup["Description"] = sourceGroup["Description"];
                    newGroup["LastUpdate"] = sourceGroup["LastUpdate"];
                    targetUserGroups.Rows.Add(newGroup);
                }
            }
            foreach (DataRow sourceMembership in usersGroup.Rows)
            {
                // Memberships are keyed on the pair (UserID, UserGroupID), and a pair already in
                // the target is skipped.
                if (targetUsersGroups.Rows.Find(new object[] { sourceMembership["UserID"], sourceMembership["UserGroupID"] }) == null)
                {
                    DataRow newMembership = targetUsersGroups.NewRow();
                    newMembership["UserID"] = sourceMembership["UserID"];
                    newMembership["UserGroupID"] = sourceMembership["UserGroupID"];
                    targetUsersGroups.Rows.Add(newMembership);
                }
            }
            // All three tables are saved on one transaction, and Commit is reached only when every
            // save succeeds.
            using (DBSetting transactionSetting = setting.StartTransaction())
            {
                transactionSetting.SimpleSaveDataTable(targetUsers, "SELECT * FROM Users");
                transactionSetting.SimpleSaveDataTable(targetUserGroups, "SELECT * FROM UserGroup");
                transactionSetting.SimpleSaveDataTable(targetUsersGroups, "SELECT * FROM UsersGroup");
                transactionSetting.Commit();
            }
        }

        /// <summary>
        /// A right's UserID may name either a user or a group. It is copied only when that ID
        /// exists in the target Users or UserGroup table and the pair (CmdID, UserID) is not
        /// already present. Because users are copied first, users and groups copied in the same run
        /// can receive rights. The save here uses no transaction.
        /// </summary>
        private void CopyAccessRight(DBSetting fromDBSetting)
        {
            DataTable sourceRights = fromDBSetting.GetDataTable("SELECT * FROM AccessRight", false, new object[0]);
            DBSetting setting = this.myDBSetting;
            DataTable targetUsers = setting.GetDataTable("SELECT * FROM Users", true, new object[0]);
            DataTable targetUserGroups = setting.GetDataTable("SELECT * FROM UserGroup", true, new object[0]);
            DataTable targetRights = setting.GetDataTable("SELECT * FROM AccessRight", true, new object[0]);
            foreach (DataRow row in sourceRights.Rows)
            {
                if ((targetRights.Rows.Find(new object[] { row["CmdID"], row["UserID"] }) == null) && ((targetUsers.Rows.Find(row["UserID"]) != null) || (targetUserGroups.Rows.Find(row["UserID"]) != null)))
                {
                    DataRow newRight = targetRights.NewRow();
                    newRight["CmdID"] = row["CmdID"];
                    newRight["UserID"] = row["UserID"];
                    targetRights.Rows.Add(newRight);
                }
            }
            setting.SimpleSaveDataTable(targetRights, "SELECT * FROM AccessRight");
        }

        /// <summary>
        /// Reports are keyed by ReportName and layouts by Title. Layout-user links follow the same
        /// user-or-group check as access rights.
        /// </summary>
        private void CopyReports(DBSetting fromDBSetting)
        {
            DataTable sourceReports = fromDBSetting.GetDataTable("SELECT * FROM Report", false, new object[0]);
            DataTable sourceLayouts = fromDBSetting.GetDataTable("SELECT * FROM Layout", false, new object[0]);
            DataTable sourceLayoutUsers = fromDBSetting.GetDataTable("SELECT * FROM LayoutUsers", false, new object[0]);
            DBSetting setting = this.myDBSetting;
            DataTable targetReports = setting.GetDataTable("SELECT * FROM Report", true, new object[0]);
            DataTable targetLayouts = setting.GetDataTable("SELECT * FROM Layout", true, new object[0]);
            DataTable targetLayoutUsers = setting.GetDataTable("SELECT * FROM LayoutUsers", true, new object[0]);
            DataTable targetUsers = setting.GetDataTable("SELECT * FROM Users", true, new object[0]);
            DataTable targetUserGroups = setting.GetDataTable("SELECT * FROM UserGroup", true, new object[0]);
            foreach (DataRow row in sourceReports.Rows)
            {
                if (targetReports.Rows.Find(row["ReportName"]) == null)
                {
                    DataRow newReport = targetReports.NewRow();
                    newReport["ReportName"] = row["ReportName"];
                    newReport["ReportType"] = row["ReportType"];
                    newReport["ReportTemplate"] = row["ReportTemplate"];
                    targetReports.Rows.Add(newReport);
                }
            }
            foreach (DataRow sourceLayout in sourceLayouts.Rows)
            {
                if (targetLayouts.Rows.Find(sourceLayout["Title"]) == null)
                {
                    DataRow newLayout = targetLayouts.NewRow();
                    newLayout["Title"] = sourceLayout["Title"];
                    newLayout["FormName"] = sourceLayout["FormName"];
                    newLayout["ComponentName"] = sourceLayout["ComponentName"];
                    newLayout["Template"] = sourceLayout["Template"];
                    // A copied default layout stays default only if the target has no default for
                    // the same FormName and ComponentName. Rows added earlier in this loop count
                    // too, so if the source has two defaults for one form, the first becomes "T"
                    // and the second "F".
                    if (CYDETOR.Data.Convert.TextToBoolean(sourceLayout["IsDefault"]))
                    {
                        // Both values go through StringHelper.ToSingleQuoteString before being
                        // placed inside the quoted filter.
                        DataRow[] rowArray = targetLayouts.Select(string.Format("FormName = '{0}' and ComponentName = '{1}' and IsDefault = 'T'", StringHelper.ToSingleQuoteString(sourceLayout["FormName"].ToString()), StringHelper.ToSingleQuoteString(sourceLayout["ComponentName"].ToString())));
                        newLayout["IsDefault"] = (rowArray.Length == 0) ? "T" : "F";
                    }
                    else
                    {
                        newLayout["IsDefault"] = "F";
                    }
                    targetLayouts.Rows.Add(newLayout);
                }
            }
            foreach (DataRow sourceLayoutUser in sourceLayoutUsers.Rows)
            {
                if ((targetLayoutUsers.Rows.Find(new object[] { sourceLayoutUser["Title"], sourceLayoutUser["UserID"] }) == null) && ((targetUsers.Rows.Find(sourceLayoutUser["UserID"]) != null) || (targetUserGroups.Rows.Find(sourceLayoutUser["UserID"]) != null)))
                {
                    DataRow newLayoutUser = targetLayoutUsers.NewRow();
                    newLayoutUser["Title"] = sourceLayoutUser["Title"];
                    newLayoutUser["UserID"] = sourceLayoutUser["UserID"];
                    targetLayoutUsers.Rows.Add(newLayoutUser);
                }
            }
            // Reports are saved on their own. Layouts and their user links are then saved together
            // on one transaction.
            setting.SimpleSaveDataTable(targetReports, "SELECT * FROM Report");
            using (DBSetting transactionSetting = setting.StartTransaction())
            {
                transactionSetting.SimpleSaveDataTable(targetLayouts, "SELECT * FROM Layout");
                transactionSetting.SimpleSaveDataTable(targetLayoutUsers, "SELECT * FROM LayoutUsers");
                transactionSetting.Commit();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies sizes, positions and captions from the form's resources, and wires the Copy
        /// button to sbtnCopy_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(CYDETOR.TelroNex.Studio.FormCopyData));
            this.ckEdtCopyUsers = new CheckEdit();
            this.luEdtCopyFromAccountBook = new LookUpEdit();
            this.label29 = new Label();
            this.ckEdtCopyAccessRight = new CheckEdit();
            this.sbtnCopy = new SimpleButton();
            this.panelControl1 = new PanelControl();
            this.groupControl1 = new GroupControl();
            this.ckEdtCopyReports = new CheckEdit();
            this.panelHeader1 = new PanelHeader();
            this.ckEdtCopyUsers.Properties.BeginInit();
            this.luEdtCopyFromAccountBook.Properties.BeginInit();
            this.ckEdtCopyAccessRight.Properties.BeginInit();
            this.panelControl1.BeginInit();
            this.panelControl1.SuspendLayout();
            this.groupControl1.BeginInit();
            this.groupControl1.SuspendLayout();
            this.ckEdtCopyReports.Properties.BeginInit();
            base.SuspendLayout();
            manager.ApplyResources(this.ckEdtCopyUsers, "ckEdtCopyUsers");
            this.ckEdtCopyUsers.Name = "ckEdtCopyUsers";
            this.ckEdtCopyUsers.Properties.AccessibleDescription = manager.GetString("ckEdtCopyUsers.Properties.AccessibleDescription");
            this.ckEdtCopyUsers.Properties.AccessibleName = manager.GetString("ckEdtCopyUsers.Properties.AccessibleName");
            this.ckEdtCopyUsers.Properties.AutoHeight = (bool) manager.GetObject("ckEdtCopyUsers.Properties.AutoHeight");
            this.ckEdtCopyUsers.Properties.Caption = manager.GetString("ckEdtCopyUsers.Properties.Caption");
            this.ckEdtCopyUsers.Properties.DisplayValueChecked = manager.GetString("ckEdtCopyUsers.Properties.DisplayValueChecked");
            this.ckEdtCopyUsers.Properties.DisplayValueGrayed = manager.GetString("ckEdtCopyUsers.Properties.DisplayValueGrayed");
            this.ckEdtCopyUsers.Properties.DisplayValueUnchecked = manager.GetString("ckEdtCopyUsers.Properties.DisplayValueUnchecked");
            manager.ApplyResources(this.luEdtCopyFromAccountBook, "luEdtCopyFromAccountBook");
            this.luEdtCopyFromAccountBook.Name = "luEdtCopyFromAccountBook";
            this.luEdtCopyFromAccountBook.Properties.AccessibleDescription = manager.GetString("luEdtCopyFromAccountBook.Properties.AccessibleDescription");
            this.luEdtCopyFromAccountBook.Properties.AccessibleName = manager.GetString("luEdtCopyFromAccountBook.Properties.AccessibleName");
            this.luEdtCopyFromAccountBook.Properties.AutoHeight = (bool) manager.GetObject("luEdtCopyFromAccountBook.Properties.AutoHeight");
            this.luEdtCopyFromAccountBook.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) manager.GetObject("luEdtCopyFromAccountBook.Properties.Buttons")) });
            this.luEdtCopyFromAccountBook.Properties.NullValuePrompt = manager.GetString("luEdtCopyFromAccountBook.Properties.NullValuePrompt");
            this.luEdtCopyFromAccountBook.Properties.NullValuePromptShowForEmptyValue = (bool) manager.GetObject("luEdtCopyFromAccountBook.Properties.NullValuePromptShowForEmptyValue");
            manager.ApplyResources(this.label29, "label29");
            this.label29.BackColor = Color.Transparent;
            this.label29.Name = "label29";
            manager.ApplyResources(this.ckEdtCopyAccessRight, "ckEdtCopyAccessRight");
            this.ckEdtCopyAccessRight.Name = "ckEdtCopyAccessRight";
            this.ckEdtCopyAccessRight.Properties.AccessibleDescription = manager.GetString("ckEdtCopyAccessRight.Properties.AccessibleDescription");
            this.ckEdtCopyAccessRight.Properties.AccessibleName = manager.GetString("ckEdtCopyAccessRight.Properties.AccessibleName");
            this.ckEdtCopyAccessRight.Properties.AutoHeight = (bool) manager.GetObject("ckEdtCopyAccessRight.Properties.AutoHeight");
            this.ckEdtCopyAccessRight.Properties.Caption = manager.GetString("ckEdtCopyAccessRight.Properties.Caption");
            this.ckEdtCopyAccessRight.Properties.DisplayValueChecked = manager.GetString("ckEdtCopyAccessRight.Properties.DisplayValueChecked");
            this.ckEdtCopyAccessRight.Properties.DisplayValueGrayed = manager.GetString("ckEdtCopyAccessRight.Properties.DisplayValueGrayed");
            this.ckEdtCopyAccessRight.Properties.DisplayValueUnchecked = manager.GetString("ckEdtCopyAccessRight.Properties.DisplayValueUnchecked");
            manager.ApplyResources(this.sbtnCopy, "sbtnCopy");
            this.sbtnCopy.Name = "sbtnCopy";
            this.sbtnCopy.Click += new EventHandler(this.sbtnCopy_Click);
            manager.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.groupControl1);
            this.panelControl1.Controls.Add(this.luEdtCopyFromAccountBook);
            this.panelControl1.Controls.Add(this.sbtnCopy);
            this.panelControl1.Controls.Add(this.label29);
            this.panelControl1.Name = "panelControl1";
            manager.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.ckEdtCopyReports);
            this.groupControl1.Controls.Add(this.ckEdtCopyAccessRight);
            this.groupControl1.Controls.Add(this.ckEdtCopyUsers);
            this.groupControl1.Name = "groupControl1";
            manager.ApplyResources(this.ckEdtCopyReports, "ckEdtCopyReports");
            this.ckEdtCopyReports.Name = "ckEdtCopyReports";
            this.ckEdtCopyReports.Properties.AccessibleDescription = manager.GetString("ckEdtCopyReports.Properties.AccessibleDescription");
            this.ckEdtCopyReports.Properties.AccessibleName = manager.GetString("ckEdtCopyReports.Properties.AccessibleName");
            this.ckEdtCopyReports.Properties.AutoHeight = (bool) manager.GetObject("ckEdtCopyReports.Properties.AutoHeight");
            this.ckEdtCopyReports.Properties.Caption = manager.GetString("ckEdtCopyReports.Properties.Caption");
            this.ckEdtCopyReports.Properties.DisplayValueChecked = manager.GetString("ckEdtCopyReports.Properties.DisplayValueChecked");
            this.ckEdtCopyReports.Properties.DisplayValueGrayed = manager.GetString("ckEdtCopyReports.Properties.DisplayValueGrayed");
            this.ckEdtCopyReports.Properties.DisplayValueUnchecked = manager.GetString("ckEdtCopyReports.Properties.DisplayValueUnchecked");
            manager.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.panelControl1);
            base.Controls.Add(this.panelHeader1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormCopyData";
            base.ShowInTaskbar = false;
            this.ckEdtCopyUsers.Properties.EndInit();
            this.luEdtCopyFromAccountBook.Properties.EndInit();
            this.ckEdtCopyAccessRight.Properties.EndInit();
            this.panelControl1.EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.groupControl1.EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ckEdtCopyReports.Properties.EndInit();
            base.ResumeLayout(false);
        }
    }
}
