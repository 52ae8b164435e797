/*
 * A window that lists members in a read-only grid, with buttons and shortcut keys to create, edit,
 * delete, print and refresh them. The constructor sets up user authentication, a script object and
 * a MemberCommand for the given DB setting. It registers UpdateDataSet with
 * MemberCommand.DataSetUpdate so that member changes reported there are merged into the grid's
 * table, then runs the script hook OnFormInitialize. Load fills the grid from LoadBrowseTable,
 * keyed on MemberNo, and runs OnFormLoadData. Edit and new open DialogMemberMaintenance, and
 * FormClosed unregisters the update callback.
 */
namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.ContextException;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Member browse window whose public nested argument classes give script hooks access to its
    /// private grid, button panel and DB setting.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormMemberMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Command object used to load the browse table and to get, create and delete members.
        /// </summary>
        private MemberCommand myMember;
        /// <summary>
        /// Kept so FormClosed can pass the same delegate instance to Remove; set to null once
        /// removed.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Script object created for "MemberCommand"; it receives the OnFormInitialize and
        /// OnFormLoadData calls.
        /// </summary>
        private ScriptObject myScriptObject;
        protected UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTime;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDepartment;
        private DevExpress.XtraGrid.Columns.GridColumn colDirectFax;
        private DevExpress.XtraGrid.Columns.GridColumn colDirectPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colDOB;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colGender;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colIMAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colIndividual;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colMemberNo;
        private DevExpress.XtraGrid.Columns.GridColumn colMemberType;
        private DevExpress.XtraGrid.Columns.GridColumn colMobilePhone;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colOpeningPoints;
        private DevExpress.XtraGrid.Columns.GridColumn colPostCode;
        private DevExpress.XtraGrid.Columns.GridColumn colRace;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterDate;
        private DevExpress.XtraGrid.Columns.GridColumn colTitle;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.PanelControl panButton;
        private DevExpress.XtraEditors.SimpleButton sBtnDelete;
        private DevExpress.XtraEditors.SimpleButton sBtnEdit;
        private DevExpress.XtraEditors.SimpleButton sBtnNew;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraEditors.SimpleButton sBtnRefresh;

        /// <summary>
        /// Controls exist after InitializeComponent, so InitFormControls and the script hooks run
        /// after it; FormInitialize comes last so scripts see a fully built form.
        /// </summary>
        public FormMemberMaintenance(CYDETOR.Data.DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myScriptObject = ScriptManager.CreateObject(this.myDBSetting, "MemberCommand");
            this.myMember = MemberCommand.Create(this.myDBSetting);
            base.Icon = CYDETOR.TelroNex.Application.Icon;
            this.InitFormControls();
            // From here on, member saves and deletions reported through DataSetUpdate for this DB
            // setting reach UpdateDataSet until FormClosed removes the delegate.
            MemberCommand.DataSetUpdate.Add(this.myDBSetting, this.myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(this.UpdateDataSet));
            // Records in the activity log that the current login user opened this window.
            Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.OpenedMemberMaintenanceWindow, new object[] {
                this.myUserAuthentication.LoginUserID
            }), "");
            this.FormInitialize();
        }

        /// <summary>
        /// Merges the first row of the reported data set into the grid table, matching rows by
        /// MemberNo; an Update action inserts or overwrites the row and focuses it, and any other
        /// action deletes it.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable table = (DataTable) this.myGridControl.DataSource;
            // Rows.Find needs a primary key; until Load or Refresh sets one on MemberNo, updates
            // are ignored.
            if (table.PrimaryKey.Length != 0)
            {
                DataTable table2 = ds.Tables[0];
                // Rows that are not newly added are looked up by their original MemberNo. For
                // example, when M001 is renamed to M002, Find("M001") still locates the existing
                // grid row, and the copy below then writes M002 into it.
                string str = (table2.Rows[0].RowState == DataRowState.Added) ? table2.Rows[0]["MemberNo"].ToString() : table2.Rows[0]["MemberNo", DataRowVersion.Original].ToString();
                DataRow row = table.Rows.Find(str);
                if (action == AsyncDataSetUpdateAction.Update)
                {
                    // Unknown member: a detached new row is built and added after its values are
                    // filled.
                    if (row == null)
                    {
                        row = table.NewRow();
                    }
                    // Only columns present in both tables are copied; grid-only columns keep their
                    // current or default values.
                    foreach (DataColumn column in row.Table.Columns)
                    {
                        int index = table2.Columns.IndexOf(column.ColumnName);
                        if (index >= 0)
                        {
                            row[column] = table2.Rows[0][index];
                        }
                    }
                    row.EndEdit();
                    // Detached means the row came from NewRow above, so it still has to be added
                    // to the table.
                    if (row.RowState == DataRowState.Detached)
                    {
                        table.Rows.Add(row);
                    }
                    // Walks the view's rows, which follow its current sorting and filtering, and
                    // focuses the first row with the matched MemberNo.
                    for (int i = 0; i < this.gridView1.RowCount; i++)
                    {
                        DataRow dataRow = this.gridView1.GetDataRow(i);
                        if ((dataRow != null) && (dataRow["MemberNo"].ToString() == str))
                        {
                            this.gridView1.FocusedRowHandle = i;
                            return;
                        }
                    }
                }
                else
                {
                    if (row != null)
                    {
                        row.Delete();
                    }
                    // AcceptChanges drops the deleted row from the table instead of leaving it in
                    // Deleted state, and it also accepts any other pending changes in the table.
                    table.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Pairs member columns with the field kinds "Date" and "MemberPoint", then hands the list
        /// to InitControls for this form.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(this.myDBSetting);
            util.AddField("RegisterDate", "Date");
            util.AddField("ExpiryDate", "Date");
            util.AddField("DOB", "Date");
            util.AddField("OpeningPoints", "MemberPoint");
            util.AddField("CreatedTime", "Date");
            util.AddField("LastModified", "Date");
            util.InitControls(this);
        }

        /// <summary>
        /// Loads the browse table, keys it on MemberNo for UpdateDataSet, binds it, and passes it
        /// to the script's OnFormLoadData.
        /// </summary>
        private void FormMemberMaintenance_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable table = this.myMember.LoadBrowseTable();
                table.PrimaryKey = new DataColumn[] { table.Columns["MemberNo"] };
                this.myGridControl.DataSource = table;
                FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, table);
                this.myScriptObject.RunMethod("OnFormLoadData", new Type[] {
                    args.GetType()
                }, new object[] {
                    args
                });
            }
            catch (AppException exception)
            {
                // When loading fails, the error is shown and the window closes, so the UDF and
                // layout setup below is skipped.
                AppMessage.ShowErrorMessage(exception.Message);
                base.Close();
                return;
            }
            // Adds user-defined field columns for "Member" to the grid, then applies the saved
            // layout stored under this form's name.
            new UDFUtil(this.myDBSetting).SetupGrid(this.gridView1, "Member", false);
            new CustomizeGridLayout(this.myDBSetting, base.Name, this.gridView1);
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            CYDETOR.TelroNex.Controller.CommandCenter.PrintMember();
        }

        /// <summary>
        /// Requires the GM_MEMBER_DELETE right and a focused row. The user must confirm before the
        /// command deletes the member by number; this handler does not change the grid itself.
        /// </summary>
        private void sBtnDelete_Click(object sender, EventArgs e)
        {
            if (this.myUserAuthentication.AccessRight.IsAccessible("GM_MEMBER_DELETE", this))
            {
                DataRow dataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
                if (dataRow != null)
                {
                    string str = dataRow["MemberNo"].ToString();
                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.ConfirmMsg_DeleteMasterDataConfirmation, new object[] {
                        this.myMember.DisplayName,
                        str
                    })))
                    {
                        try
                        {
                            this.myMember.DeleteMember(str);
                        }
                        catch (DBConcurrencyException)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorRowUpdatedOrDeleted, new object[0]));
                        }
                        catch (MissingMasterDataException exception)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorMsg_DeletionMemberFails, new object[] {
                                str,
                                DataHelper.GetDisplayName(exception.DepentByTableName)
                            }));
                        }
                        catch (DataAccessException exception2)
                        {
                            AppMessage.ShowErrorMessage(exception2.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requires GM_MEMBER_EDIT and reloads the full member through GetMember, using the grid
        /// row only for its MemberNo.
        /// </summary>
        private void sBtnEdit_Click(object sender, EventArgs e)
        {
            if (this.myUserAuthentication.AccessRight.IsAccessible("GM_MEMBER_EDIT", this))
            {
                DataRow dataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
                if (dataRow != null)
                {
                    CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberEntity myMember;
                    try
                    {
                        myMember = this.myMember.GetMember(dataRow["MemberNo"].ToString());
                    }
                    catch (DataAccessException exception)
                    {
                        AppMessage.ShowErrorMessage(exception.Message);
                        return;
                    }
                    // The dialog is modal and is disposed when it closes; the grid is not
                    // refreshed here.
                    using (DialogMemberMaintenance maintenance = new DialogMemberMaintenance(myMember))
                    {
                        maintenance.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Requires GM_MEMBER_NEW, creates a blank member and opens it in the maintenance dialog.
        /// </summary>
        private void sBtnNew_Click(object sender, EventArgs e)
        {
            if (this.myUserAuthentication.AccessRight.IsAccessible("GM_MEMBER_NEW", this))
            {
                CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberEntity myMember;
                try
                {
                    myMember = this.myMember.NewMember(false);
                    // The member type is set to "Default" only when that type exists in the
                    // MemberType table; otherwise it keeps whatever NewMember gave it.
                    if (this.myDBSetting.ExecuteScalar("Select MemberType From MemberType Where MemberType=?", new object[] { "Default" }) != null)
                    {
                        myMember.MemberType = "Default";
                    }
                }
                catch (AppException exception)
                {
                    AppMessage.ShowErrorMessage(exception.Message);
                    return;
                }
                using (DialogMemberMaintenance maintenance = new DialogMemberMaintenance(myMember))
                {
                    maintenance.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Replaces the grid table with a fresh one. The new table has no key, so MemberNo is set
        /// again or UpdateDataSet would skip every change; OnFormLoadData is not run again here.
        /// </summary>
        private void sBtnRefresh_Click(object sender, EventArgs e)
        {
            this.myGridControl.DataSource = this.myMember.LoadBrowseTable();
            DataTable browseTable = (DataTable)this.myGridControl.DataSource;
            browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["MemberNo"] };
        }

        #region FormEventArgs
        /// <summary>
        /// Base argument for script hooks; exposes the form, its grid view, its button panel and
        /// its DB setting.
        /// </summary>
        public class FormEventArgs
        {
            private FormMemberMaintenance myForm;

            public FormEventArgs(FormMemberMaintenance form)
            {
                this.myForm = form;
            }

            public FormMemberMaintenance Form
            {
                get
                {
                    return this.myForm;
                }
            }

            public DevExpress.XtraGrid.Views.Grid.GridView GridView
            {
                get
                {
                    return this.myForm.gridView1;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get
                {
                    return this.myForm.panButton;
                }
            }

            public CYDETOR.Data.DBSetting DBSetting
            {
                get
                {
                    return this.myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Passed to OnFormInitialize from the constructor, before Load has bound any data.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormMemberMaintenance form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormLoadData after Load binds the table; GridDataTable is that same table.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private System.Data.DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormMemberMaintenance form, System.Data.DataTable gridDataTable)
                : base(form)
            {
                this.myGridDataTable = gridDataTable;
            }

            public System.Data.DataTable GridDataTable
            {
                get
                {
                    return this.myGridDataTable;
                }
            }
        }
        #endregion

        private void gridView1_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click edits only while the Edit button is enabled, so disabling that button
            // also disables this shortcut.
            if (sBtnEdit.Enabled)
            {
                sBtnEdit.PerformClick();
            }

        }

        /// <summary>
        /// KeyPreview is set, so the form sees keys before the grid. Insert, Delete and F2 act only
        /// when their buttons are enabled; F5 refreshes and Escape closes in every case.
        /// </summary>
        private void FormMemberMaintenance_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && sBtnNew.Enabled)
            {
                sBtnNew.PerformClick();
            }
            else if (e.KeyCode == Keys.Delete && sBtnDelete.Enabled)
            {
                sBtnDelete.PerformClick();

            }
            else if (e.KeyCode == Keys.F2 && sBtnEdit.Enabled)
            {
                sBtnEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.F5)
            {
                sBtnRefresh.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }


        }

        private void FormMemberMaintenance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unregisters so DataSetUpdate no longer calls into a closed form; clearing the field
            // makes a second run do nothing.
            if (myUpdateDataSetDelegate != null)
            {
                MemberCommand.DataSetUpdate.Remove(this.myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }


        #region FormInitialize
        /// <summary>
        /// Gives the script a chance to adjust the grid or button panel before data is loaded.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid is read-only with its navigator edit buttons hidden, IsActive
        /// shows "T"/"F" as a check box, and key handling, Load and FormClosed are wired to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMemberMaintenance));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panButton = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnNew = new DevExpress.XtraEditors.SimpleButton();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMemberNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMemberType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIndividual = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRace = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGender = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDOB = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMobilePhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDirectPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDirectFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIMAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOpeningPoints = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).BeginInit();
            this.panButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panButton
            // 
            this.panButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panButton.Controls.Add(this.sbtnPrint);
            this.panButton.Controls.Add(this.sBtnRefresh);
            this.panButton.Controls.Add(this.sBtnDelete);
            this.panButton.Controls.Add(this.sBtnEdit);
            this.panButton.Controls.Add(this.sBtnNew);
            resources.ApplyResources(this.panButton, "panButton");
            this.panButton.Name = "panButton";
            // 
            // sbtnPrint
            // 
            resources.ApplyResources(this.sbtnPrint, "sbtnPrint");
            this.sbtnPrint.Name = "sbtnPrint";
            this.sbtnPrint.Click += new System.EventHandler(this.sbtnPrint_Click);
            // 
            // sBtnRefresh
            // 
            resources.ApplyResources(this.sBtnRefresh, "sBtnRefresh");
            this.sBtnRefresh.Name = "sBtnRefresh";
            this.sBtnRefresh.Click += new System.EventHandler(this.sBtnRefresh_Click);
            // 
            // sBtnDelete
            // 
            this.sBtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sBtnDelete.Appearance.ForeColor")));
            this.sBtnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sBtnDelete, "sBtnDelete");
            this.sBtnDelete.Name = "sBtnDelete";
            this.sBtnDelete.Click += new System.EventHandler(this.sBtnDelete_Click);
            // 
            // sBtnEdit
            // 
            resources.ApplyResources(this.sBtnEdit, "sBtnEdit");
            this.sBtnEdit.Name = "sBtnEdit";
            this.sBtnEdit.Click += new System.EventHandler(this.sBtnEdit_Click);
            // 
            // sBtnNew
            // 
            resources.ApplyResources(this.sBtnNew, "sBtnNew");
            this.sBtnNew.Name = "sBtnNew";
            this.sBtnNew.Click += new System.EventHandler(this.sBtnNew_Click);
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");

            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.gridView1;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMemberNo,
            this.colName,
            this.colMemberType,
            this.colIsActive,
            this.colID,
            this.colIndividual,
            this.colRace,
            this.colGender,
            this.colDOB,
            this.colDebtorCode,
            this.colCompanyName,
            this.colDepartment,
            this.colTitle,
            this.colAddress1,
            this.colAddress2,
            this.colAddress3,
            this.colAddress4,
            this.colPostCode,
            this.colAreaCode,
            this.colMobilePhone,
            this.colDirectPhone,
            this.colDirectFax,
            this.colEmailAddress,
            this.colIMAddress,
            this.colNote,
            this.colOpeningPoints,
            this.colRegisterDate,
            this.colExpiryDate,
            this.colCreatedTime,
            this.colCreatedUserID,
            this.colLastModified,
            this.colLastModifiedUserID});
            this.gridView1.GridControl = this.myGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colMemberNo
            // 
            resources.ApplyResources(this.colMemberNo, "colMemberNo");
            this.colMemberNo.FieldName = "MemberNo";
            this.colMemberNo.Name = "colMemberNo";
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colMemberType
            // 
            resources.ApplyResources(this.colMemberType, "colMemberType");
            this.colMemberType.FieldName = "MemberType";
            this.colMemberType.Name = "colMemberType";
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colID
            // 
            resources.ApplyResources(this.colID, "colID");
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            // 
            // colIndividual
            // 
            resources.ApplyResources(this.colIndividual, "colIndividual");
            this.colIndividual.FieldName = "Individual";
            this.colIndividual.Name = "colIndividual";
            // 
            // colRace
            // 
            resources.ApplyResources(this.colRace, "colRace");
            this.colRace.FieldName = "Race";
            this.colRace.Name = "colRace";
            // 
            // colGender
            // 
            resources.ApplyResources(this.colGender, "colGender");
            this.colGender.FieldName = "Gender";
            this.colGender.Name = "colGender";
            // 
            // colDOB
            // 
            resources.ApplyResources(this.colDOB, "colDOB");
            this.colDOB.FieldName = "DOB";
            this.colDOB.Name = "colDOB";
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colDepartment
            // 
            resources.ApplyResources(this.colDepartment, "colDepartment");
            this.colDepartment.FieldName = "Department";
            this.colDepartment.Name = "colDepartment";
            // 
            // colTitle
            // 
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
            // 
            // colAddress1
            // 
            resources.ApplyResources(this.colAddress1, "colAddress1");
            this.colAddress1.FieldName = "Address1";
            this.colAddress1.Name = "colAddress1";
            // 
            // colAddress2
            // 
            resources.ApplyResources(this.colAddress2, "colAddress2");
            this.colAddress2.FieldName = "Address2";
            this.colAddress2.Name = "colAddress2";
            // 
            // colAddress3
            // 
            resources.ApplyResources(this.colAddress3, "colAddress3");
            this.colAddress3.FieldName = "Address3";
            this.colAddress3.Name = "colAddress3";
            // 
            // colAddress4
            // 
            resources.ApplyResources(this.colAddress4, "colAddress4");
            this.colAddress4.FieldName = "Address4";
            this.colAddress4.Name = "colAddress4";
            // 
            // colPostCode
            // 
            resources.ApplyResources(this.colPostCode, "colPostCode");
            this.colPostCode.FieldName = "PostCode";
            this.colPostCode.Name = "colPostCode";
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            // 
            // colMobilePhone
            // 
            resources.ApplyResources(this.colMobilePhone, "colMobilePhone");
            this.colMobilePhone.FieldName = "MobilePhone";
            this.colMobilePhone.Name = "colMobilePhone";
            // 
            // colDirectPhone
            // 
            resources.ApplyResources(this.colDirectPhone, "colDirectPhone");
            this.colDirectPhone.FieldName = "DirectPhone";
            this.colDirectPhone.Name = "colDirectPhone";
            // 
            // colDirectFax
            // 
            resources.ApplyResources(this.colDirectFax, "colDirectFax");
            this.colDirectFax.FieldName = "DirectFax";
            this.colDirectFax.Name = "colDirectFax";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colIMAddress
            // 
            resources.ApplyResources(this.colIMAddress, "colIMAddress");
            this.colIMAddress.FieldName = "IMAddress";
            this.colIMAddress.Name = "colIMAddress";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // colOpeningPoints
            // 
            resources.ApplyResources(this.colOpeningPoints, "colOpeningPoints");
            this.colOpeningPoints.FieldName = "OpeningPoints";
            this.colOpeningPoints.Name = "colOpeningPoints";
            // 
            // colRegisterDate
            // 
            resources.ApplyResources(this.colRegisterDate, "colRegisterDate");
            this.colRegisterDate.FieldName = "RegisterDate";
            this.colRegisterDate.Name = "colRegisterDate";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colCreatedTime
            // 
            resources.ApplyResources(this.colCreatedTime, "colCreatedTime");
            this.colCreatedTime.FieldName = "CreatedTime";
            this.colCreatedTime.Name = "colCreatedTime";
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            // 
            // FormMemberMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myGridControl);
            this.Controls.Add(this.panButton);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormMemberMaintenance";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMemberMaintenance_FormClosed);
            this.Load += new System.EventHandler(this.FormMemberMaintenance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMemberMaintenance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).EndInit();
            this.panButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
