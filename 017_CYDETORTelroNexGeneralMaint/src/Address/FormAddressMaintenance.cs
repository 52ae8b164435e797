/*
 * Shows address records in a read-only grid, with Add, Edit, Delete and Print buttons and matching
 * keyboard shortcuts, and gates each action on the user's access rights. The grid is filled once
 * on Load from LoadDataTableAddress. Afterwards, rows are added, changed or removed only by
 * UpdateDataSet. The constructor registers UpdateDataSet with AddressCommand.DataSetUpdate for
 * this DBSetting, and FormClosed unregisters it. The address Name is the key used to fetch, delete
 * and find rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

namespace CYDETOR.TelroNex.GeneralMaint.Address
{
    [SingleInstanceThreadForm]
    public class FormAddressMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        private AddressCommand myAddressMaint;
        /// <summary>
        /// Kept in a field so that FormClosed can remove the very delegate instance that was
        /// registered.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate = null;
        protected UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components = null;
        private PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private GridControl myGridControl;
        private GridView gridView1;
        private GridColumn colName;
        private GridColumn colPostCode;
        private GridColumn colContact;
        private GridColumn colPhone;
        private GridColumn colFax;

        public FormAddressMaintenance(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myAddressMaint = AddressCommand.Create(dbSetting);
            // DataSetUpdate is reached through the type, so it outlives this form; the matching
            // Remove in FormClosed must run with the same delegate and DBSetting.
            AddressCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Address_Maintenance.htm");

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedAddressMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Merges the first row of the incoming DataSet into the grid's table by Name. For a
        /// changed row it looks up the original Name, so a rename still finds the old row. Example:
        /// renaming "Head" to "Main" finds "Head", and the copy below then overwrites it with
        /// "Main".
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable table = myGridControl.DataSource as DataTable;
            // Rows.Find works only on a table with a primary key, so without one the update is
            // ignored.
            if (table.PrimaryKey.Length == 0) return;
            DataTable sourceTable = ds.Tables[0];
            // An Added row has no Original version, so its current Name is the lookup key.
            string oriName = (sourceTable.Rows[0].RowState == DataRowState.Added) ?
                sourceTable.Rows[0]["Name"].ToString() :
                sourceTable.Rows[0]["Name", DataRowVersion.Original].ToString();
            DataRow row = table.Rows.Find(oriName);
            if (action == AsyncDataSetUpdateAction.Update)
            {
                // An unknown key gets a new detached row, which is filled first and then added
                // below.
                if (row == null) row = table.NewRow();
                foreach (DataColumn column in row.Table.Columns)
                {
                    // Only columns present in both tables are copied; the other columns keep their
                    // existing or default values.
                    int index = sourceTable.Columns.IndexOf(column.ColumnName);
                    if (index >= 0) row[column] = sourceTable.Rows[0][index];
                }
                row.EndEdit();
                if (row.RowState == DataRowState.Detached) table.Rows.Add(row);
                // Scans the visible rows, in the view's sort order, to focus the row whose Name
                // equals the lookup key.
                for (int i = 0; i < gridView1.RowCount; ++i)
                {
                    DataRow r = gridView1.GetDataRow(i);
                    if (r != null && r["Name"].ToString() == oriName)
                    {
                        gridView1.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                // AcceptChanges drops the deleted row from the table instead of leaving it in the
                // Deleted state. It also commits any other pending changes in the table.
                if (row != null) row.Delete();
                table.AcceptChanges();
            }
        }

        /// <summary>
        /// If loading fails, the form shows the error and closes. UDF columns and the saved layout
        /// are applied only after the data source is set.
        /// </summary>
        private void FormAddressMaintenance_Load(object sender, EventArgs e)
        {
            try
            {
                myGridControl.DataSource = myAddressMaint.LoadDataTableAddress();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                this.Close();
                return;
            }

            new UDFUtil(myDBSetting).SetupGrid(gridView1, "Address", false);
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
        }

        private void FormAddressMaintenance_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so the form sees these keys before the grid does.
            // Disabled buttons block their shortcut.
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled) btnAdd.PerformClick();
            else if (e.KeyCode == Keys.Delete && btnDelete.Enabled) btnDelete.PerformClick();
            else if (e.KeyCode == Keys.F2 && btnEdit.Enabled) btnEdit.PerformClick();
            else if (e.KeyCode == Keys.Escape) this.Close();
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.ItemMaintenance_Address_Add.ToString(), true)) return;
            AddressEntity addr;
            try
            {
                addr = myAddressMaint.NewAddress();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            // The dialog is modal, and nothing here changes the grid.
            using (DialogAddressMaintenance dlg = new DialogAddressMaintenance(addr)) dlg.ShowDialog();
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.ItemMaintenance_Address_Edit.ToString(), true)) return;
            // GetDataRow gives null when no data row is focused, for example in an empty grid. In
            // that case nothing happens.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                AddressEntity addr;
                try
                {
                    addr = myAddressMaint.GetAddress(row["Name"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                using (DialogAddressMaintenance dlg = new DialogAddressMaintenance(addr)) dlg.ShowDialog();
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.ItemMaintenance_Address_Delete.ToString(), true)) return;
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                string name = row["Name"].ToString();
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(GeneralMaintStringId.ConfirmMsg_DeleteAddress, name))) return;
                try
                {
                    // The grid row is not removed here; this form removes rows only in
                    // UpdateDataSet.
                    myAddressMaint.DeleteAddress(name);
                }
                catch (DBConcurrencyException)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorRowUpdatedOrDeleted));
                }
                catch (MissingMasterDataException ex)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorMsg_DeletionAddressFails,
                        name, DataHelper.GetDisplayName(ex.DepentByTableName)));
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            CommandCenter.PrintArea();
        }

        private void FormAddressMaintenance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unregistering stops the static list from holding this form and calling into its
            // disposed grid. Setting the field to null makes a second close a no-op.
            if (myUpdateDataSetDelegate != null)
            {
                AddressCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }

        private void myGridControl_DoubleClick(object sender, EventArgs e)
        {
            // Goes through btnEdit so that the same access-right check and dialog are used.
            if (btnEdit.Enabled == true) btnEdit.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns bind by FieldName; the Phone and Fax columns read the Phone1 and Fax1 fields.
        /// The grid is not editable, and the navigator's edit buttons are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddressMaintenance));
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            // 
            // myGridControl.EmbeddedNavigator
            // 
            this.myGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleDescription");
            this.myGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleName");
            this.myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.myGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myGridControl.EmbeddedNavigator.Anchor")));
            this.myGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImage")));
            this.myGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Append.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Edit.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myGridControl.EmbeddedNavigator.ImeMode")));
            this.myGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myGridControl.EmbeddedNavigator.MaximumSize")));
            this.myGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myGridControl.EmbeddedNavigator.TextLocation")));
            this.myGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myGridControl.EmbeddedNavigator.ToolTip");
            this.myGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.myGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myGridControl.EmbeddedNavigator.ToolTipTitle");
            this.myGridControl.MainView = this.gridView1;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.myGridControl.DoubleClick += new System.EventHandler(this.myGridControl_DoubleClick);
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colAddress1,
            this.colAddress2,
            this.colPostCode,
            this.colContact,
            this.colPhone,
            this.colFax});
            this.gridView1.GridControl = this.myGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colAddress1
            // 
            resources.ApplyResources(this.colAddress1, "colAddress1");
            this.colAddress1.FieldName = "Address1";
            this.colAddress1.Name = "colAddress1";
            this.colAddress1.OptionsColumn.AllowEdit = false;
            this.colAddress1.OptionsColumn.ReadOnly = true;
            this.colAddress1.OptionsFilter.AllowFilter = false;
            // 
            // colAddress2
            // 
            resources.ApplyResources(this.colAddress2, "colAddress2");
            this.colAddress2.FieldName = "Address2";
            this.colAddress2.Name = "colAddress2";
            this.colAddress2.OptionsColumn.AllowEdit = false;
            this.colAddress2.OptionsColumn.ReadOnly = true;
            // 
            // colPostCode
            // 
            resources.ApplyResources(this.colPostCode, "colPostCode");
            this.colPostCode.FieldName = "PostCode";
            this.colPostCode.Name = "colPostCode";
            // 
            // colContact
            // 
            resources.ApplyResources(this.colContact, "colContact");
            this.colContact.FieldName = "Contact";
            this.colContact.Name = "colContact";
            // 
            // colPhone
            // 
            resources.ApplyResources(this.colPhone, "colPhone");
            this.colPhone.FieldName = "Phone1";
            this.colPhone.Name = "colPhone";
            // 
            // colFax
            // 
            resources.ApplyResources(this.colFax, "colFax");
            this.colFax.FieldName = "Fax1";
            this.colFax.Name = "colFax";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sbtnPrint);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Name = "panel1";
            // 
            // sbtnPrint
            // 
            resources.ApplyResources(this.sbtnPrint, "sbtnPrint");
            this.sbtnPrint.Name = "sbtnPrint";
            this.sbtnPrint.Click += new System.EventHandler(this.sbtnPrint_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
            this.btnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnDelete.Appearance.GradientMode")));
            this.btnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Appearance.Image")));
            this.btnDelete.Appearance.Options.UseForeColor = true;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Address_Maintenance.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAddressMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myGridControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormAddressMaintenance";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAddressMaintenance_FormClosed);
            this.Load += new System.EventHandler(this.FormAddressMaintenance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAddressMaintenance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
