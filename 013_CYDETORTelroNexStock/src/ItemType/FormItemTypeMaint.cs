/*
 * Lists item types in a read-only grid and lets the user add, edit or delete them through buttons,
 * double-click and shortcut keys, each guarded by an access-right check. The constructor creates
 * the script object and command, registers UpdateDataSet with ItemTypeCommand.DataSetUpdate for
 * this DBSetting, logs the opening and runs the OnFormInitialize script hook. On load the grid is
 * bound to the browse table, the OnFormLoadData hook runs, and UDF columns and the saved layout
 * are applied. The button handlers never touch the grid themselves; grid changes arrive through
 * UpdateDataSet, and FormClosed unregisters that callback.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Stock.ItemType
{
    [SingleInstanceThreadForm]
    public class FormItemTypeMaint : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Gives script hooks access to the form's action panel, grid view, the form itself and its
        /// DBSetting.
        /// </summary>
        public class FormEventArgs
        {
            private FormItemTypeMaint myForm;
            public FormEventArgs(FormItemTypeMaint form)
            {
                myForm = form;
            }
            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get { return myForm.panel1; }
            }
            public DevExpress.XtraGrid.Views.Grid.GridView GridView
            {
                get { return myForm.gridView1; }
            }
            public FormItemTypeMaint Form
            {
                get { return myForm; }
            }
            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to the OnFormInitialize script method at the end of the constructor.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormItemTypeMaint form) : base(form) { }
        }

        /// <summary>
        /// Passed to OnFormLoadData and carries the table just bound to the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;
            public FormLoadDataEventArgs(FormItemTypeMaint form, DataTable gridDataTable) : base(form)
            {
                myGridDataTable = gridDataTable;
            }
            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }

        #region private variables
        private DBSetting myDBSetting;
        private ItemTypeCommand myItemTypeCommand;
        /// <summary>
        /// Holds the exact delegate instance registered in the constructor so that FormClosed can
        /// remove that same instance.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        private ScriptObject myScriptObject;
        #endregion

        private System.ComponentModel.IContainer components;
        private PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colLastUpdate;
        private DevExpress.XtraGrid.Columns.GridColumn colShortCode;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormItemTypeMaint(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            // Must be created before FormInitialize runs at the end of the constructor, because
            // that method calls into it.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ItemTypeCommand");

            myItemTypeCommand = ItemTypeCommand.Create(dbSetting);
            ItemTypeCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

            Help.HelpProvider.SetHelpTopic(panelHeader1, "Stock_Item_Type_Maintenance.htm");
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(ItemTypeString.OpenedItemTypeMaintenanceWindow, myItemTypeCommand.UserAuthentication.LoginUserID), "");
            // Runs last, so scripts see fully built controls and a ready command object.
            FormInitialize();
        }

        /// <summary>
        /// Applies a change notification to the grid table, using the first row of the first table
        /// in ds as the changed item type.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable gridTable = (DataTable)myGridControl.DataSource;
            // DataRowCollection.Find throws when the table has no primary key, so updates are
            // ignored until the table has one.
            if (gridTable.PrimaryKey.Length == 0) return;
            DataTable updateTable = ds.Tables[0];
            // A row that is not Added is looked up by its Original ItemType, so a row whose key
            // was changed is still matched to its old grid row.
            string key = (updateTable.Rows[0].RowState == DataRowState.Added ? updateTable.Rows[0]["ItemType"] : updateTable.Rows[0]["ItemType", DataRowVersion.Original]).ToString();
            DataRow row = gridTable.Rows.Find(key);

            switch(action)
            {
                case AsyncDataSetUpdateAction.Update:
                    // An unknown key yields a new row that stays detached until it is added below.
                    if (row == null)
                    {
                        row = gridTable.NewRow();
                    }
                    // Copies only the columns both tables share by name; grid columns missing from
                    // the update keep their current or default values.
                    foreach (DataColumn col in row.Table.Columns)
                    {
                        int index = updateTable.Columns.IndexOf(col.ColumnName);
                        if (index >= 0)
                        {
                            row[col] = updateTable.Rows[0][index];
                        }
                    }
                    row.EndEdit();
                    if (row.RowState == DataRowState.Detached)
                    {
                        gridTable.Rows.Add(row);
                    }

                    // Focuses the first grid row whose ItemType equals key; both exits return
                    // early, so the Update path never reaches AcceptChanges and touched rows keep
                    // their Added or Modified state.
                    for (int i = 0; i < gridView1.RowCount; i++)
                    {
                        DataRow dataRow = gridView1.GetDataRow(i);
                        if (dataRow != null && dataRow["ItemType"].ToString() == key)
                        {
                            gridView1.FocusedRowHandle = i;
                            return;
                        }
                    }
                    return;
                case AsyncDataSetUpdateAction.Delete:
                    // Marks the row Deleted; the AcceptChanges below then removes it from the
                    // table.
                    if (row != null) row.Delete();
                    break;
            }
            // Reached by Delete and by any action not listed above.
            gridTable.AcceptChanges();
        }

        private void FormItemMaint_Load(object sender, EventArgs e)
        {
            try
            {
                // On DataAccessException the error is shown and the form closes, so the UDF and
                // layout setup after the try block only runs when loading succeeds.
                DataTable gridDT = myItemTypeCommand.LoadBrowseTable();
                myGridControl.DataSource = gridDT;
                FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, gridDT);
                // Runs after the data source is bound, so the script receives the live grid table.
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                Close();
                return;
            }
            UDFUtil util = new UDFUtil(myDBSetting);
            util.SetupGrid(gridView1, "ItemType", false);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, Name, gridView1);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Returns without doing anything when the user lacks STK_ITEMTYPE_NEW. The grid is
            // refreshed later by the DataSetUpdate callback, not here.
            if (!myItemTypeCommand.UserAuthentication.AccessRight.IsAccessible("STK_ITEMTYPE_NEW", true)) return;
            ItemTypeEntity itemType;
            try
            {
                itemType = myItemTypeCommand.NewItemType();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            using (FormItemTypeEdit form = new FormItemTypeEdit(itemType))
            {
                form.ShowDialog();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myItemTypeCommand.UserAuthentication.AccessRight.IsAccessible("STK_ITEMTYPE_EDIT", true)) return;
            // With no focused row, for example an empty grid, dataRow is null and nothing happens.
            DataRow dataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (dataRow != null)
            {
                ItemTypeEntity itemType;
                try
                {
                    itemType = myItemTypeCommand.GetItemType(dataRow["ItemType"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                using (FormItemTypeEdit form = new FormItemTypeEdit(itemType))
                {
                    form.ShowDialog();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myItemTypeCommand.UserAuthentication.AccessRight.IsAccessible("STK_ITEMTYPE_DELETE", true)) return;
            DataRow dataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (dataRow != null)
            {
                string itemType = dataRow["ItemType"].ToString();
                // Deletion only proceeds after the user confirms a localized message naming the
                // item type.
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ItemTypeStringId.ConfirmMessage_DeleteItemType, itemType))) return;
                try
                {
                    // Failures are shown as messages; the grid row is removed later through
                    // UpdateDataSet, not by this handler.
                    myItemTypeCommand.DeleteItemType(itemType);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Reuses the edit path, so the same access check applies, and does nothing while the edit
        /// button is disabled.
        /// </summary>
        private void myGridControl_DoubleClick(object sender, EventArgs e)
        {
            if (btnEdit.Enabled) btnEdit.PerformClick();
        }

        /// <summary>
        /// KeyPreview is set on the form, so it sees these keys before the grid. Insert, Delete and
        /// F2 only act when their button is enabled; Escape always closes.
        /// </summary>
        private void FormItemMaint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
            {
                btnAdd.PerformClick();
                return;
            }
            if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
            {
                btnDelete.PerformClick();
                return;
            }
            if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
            {
                btnEdit.PerformClick();
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            CommandCenter.PrintItemType();
        }

        private void FormItemTypeMaint_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field makes a second close event skip the removal.
            if (myUpdateDataSetDelegate != null)
            {
                ItemTypeCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }

        /// <summary>
        /// Wraps the form in FormInitializeEventArgs and hands it to the script's OnFormInitialize
        /// method.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Disposes designer components when disposing is true, then lets the base form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid is not editable, is sorted ascending by ItemType and hides
        /// the embedded navigator's edit buttons. The form's Load, KeyDown and FormClosed handlers
        /// are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemTypeMaint));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShortCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sbtnPrint);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sbtnPrint
            // 
            resources.ApplyResources(this.sbtnPrint, "sbtnPrint");
            this.sbtnPrint.Name = "sbtnPrint";
            this.sbtnPrint.Click += new EventHandler(this.sbtnPrint_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("btnDelete.Appearance.ForeColor");
            this.btnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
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
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.myGridControl.DoubleClick += new EventHandler(this.myGridControl_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemType,
            this.colShortCode,
            this.colDescription,
            this.colDesc2,
            this.colLastUpdate});
            this.gridView1.GridControl = this.myGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemType, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            this.colItemType.OptionsColumn.AllowEdit = false;
            // 
            // colShortCode
            // 
            resources.ApplyResources(this.colShortCode, "colShortCode");
            this.colShortCode.FieldName = "ShortCode";
            this.colShortCode.Name = "colShortCode";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.OptionsColumn.AllowEdit = false;
            // 
            // colLastUpdate
            // 
            resources.ApplyResources(this.colLastUpdate, "colLastUpdate");
            this.colLastUpdate.FieldName = "LastUpdate";
            this.colLastUpdate.Name = "colLastUpdate";
            this.colLastUpdate.OptionsColumn.AllowEdit = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Stock_Item_Type_Maintenance.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormItemTypeMaint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.myGridControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormItemTypeMaint";
            this.FormClosed += new FormClosedEventHandler(this.FormItemTypeMaint_FormClosed);
            this.Load += new EventHandler(this.FormItemMaint_Load);
            this.KeyDown += new KeyEventHandler(this.FormItemMaint_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
