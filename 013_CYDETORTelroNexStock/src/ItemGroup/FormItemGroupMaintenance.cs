/*
 * Shows item groups in a grid and lets the user add, edit, delete and print them, keeping the grid
 * in step with item group saves reported through ItemGroupCommand.DataSetUpdate. The constructor
 * registers UpdateDataSet with that notifier for its DBSetting, and the closed handler removes it
 * again. The add and edit handlers open a FormItemGroupEdit dialog, and the delete handler calls
 * the command directly. None of them write to the grid table; after the initial load, that table
 * changes only through UpdateDataSet. Script hooks get event-args objects that expose the form's
 * button panel, grid view and DBSetting.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Stock.ItemGroup
{
    [SingleInstanceThreadForm]
    public class FormItemGroupMaintenance : XtraForm
    {
        /// <summary>
        /// Base for the script hook arguments. It keeps a reference to the form, so each property
        /// returns the form's live control or setting, which a script can change in place.
        /// </summary>
        public class FormEventArgs
        {
            private FormItemGroupMaintenance myForm;

            public FormEventArgs(FormItemGroupMaintenance form)
            {
                myForm = form;
            }

            public PanelControl PanelAction { get { return myForm.panel1; } }

            public DevExpress.XtraGrid.Views.Grid.GridView GridView { get { return myForm.gridView1; } }

            public FormItemGroupMaintenance Form { get { return myForm; } }

            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        /// <summary>
        /// Passed to the script's OnFormInitialize method by FormInitialize.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormItemGroupMaintenance form) : base(form) { }
        }

        /// <summary>
        /// Passed to the script's OnFormLoadData method right after the browse table is bound. A
        /// script can therefore adjust the table or grid before the UDF grid setup and the saved
        /// layout are applied.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormItemGroupMaintenance form, DataTable gridDataTable) : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable { get { return myGridDataTable; } }
        }

        private DBSetting myDBSetting = null;
        private ItemGroupCommand myItemGroupCommand = null;
        /// <summary>
        /// Holds the exact delegate instance added to DataSetUpdate, so the closed handler can pass
        /// that same instance to Remove.
        /// </summary>
        AsyncDataSetUpdateDelegate myUpdateDataSetDelegate = null;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private PanelControl panel1;
        private SimpleButton btnAdd;
        private SimpleButton btnDelete;
        private SimpleButton btnEdit;
        private SimpleButton sbtnPrint;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceStockCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCashSalesCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDiscountCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseReturnCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesDiscountCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesReturnCode;
        private DevExpress.XtraGrid.Columns.GridColumn colShortCode;
        private DevExpress.XtraGrid.GridControl myItemGroupGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        /// <summary>
        /// The DBSetting field is assigned after InitializeComponent and AfterInitializeComponent,
        /// so anything those two calls run cannot yet see it.
        /// </summary>
        public FormItemGroupMaintenance(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            myDBSetting = dbSetting;
            myItemGroupCommand = ItemGroupCommand.Create(dbSetting);
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "ItemGroupCommand");
            // From here on, saves for this DBSetting call UpdateDataSet until FormClosed
            // unregisters it.
            ItemGroupCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            Help.HelpProvider.SetHelpTopic(panelHeader1, "Stock_Group_Maintenance.htm");
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(ItemGroupString.OpenedItemGroupMaintenanceWindow, myItemGroupCommand.UserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Applies a saved item group to the grid table. For AddOrEdit it inserts or overwrites the
        /// row with the matching key and focuses it; for any other action it deletes that row. Only
        /// the first row of the first table in the dataset is read.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable table = (DataTable)myItemGroupGridControl.DataSource;
            // Rows.Find needs a primary key on the table, so without one the notification is
            // ignored.
            if (table.PrimaryKey.Length == 0)
            {
                return;
            }

            DataTable srcTable = ds.Tables[0];
            // An added row has no original version, so its current key is used. Other rows use
            // their original key, so an edited row is still found under the code it had before the
            // edit.
            String itemCode = (srcTable.Rows[0].RowState == DataRowState.Added) ? srcTable.Rows[0]["ItemGroup"].ToString() :
                srcTable.Rows[0]["ItemGroup", DataRowVersion.Original].ToString();
            DataRow destRow = table.Rows.Find(itemCode);

            if (action == AsyncDataSetUpdateAction.AddOrEdit)
            {
                if (destRow == null)
                {
                    destRow = table.NewRow();
                }
                // Copies only columns whose names exist in both tables. Grid-only columns keep
                // their old values, or their defaults on a new row.
                foreach (DataColumn destColumn in destRow.Table.Columns)
                {
                    int srcIndex = srcTable.Columns.IndexOf(destColumn.ColumnName);
                    if (srcIndex >= 0)
                    {
                        destRow[destColumn] = srcTable.Rows[0][srcIndex];
                    }
                }
                destRow.EndEdit();
                // A row made by NewRow stays detached until it is added, so this check separates
                // an insert from an update.
                if (destRow.RowState == DataRowState.Detached)
                {
                    table.Rows.Add(destRow);
                }
                // Searches view positions instead of table rows because the view is sorted by
                // ItemGroup, so a row's position in the view can differ from its place in the
                // table.
                for (int i = 0; i < gridView1.RowCount; i++)
                {
                    DataRow gridRow = gridView1.GetDataRow(i);
                    if (gridRow != null)
                    {
                        if (gridRow["ItemGroup"].ToString() == itemCode)
                        {
                            gridView1.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (destRow != null)
                {
                    destRow.Delete();
                }
                // Commits the table so the deleted row leaves the collection instead of staying in
                // the Deleted state. This also commits any other pending changes in the table.
                table.AcceptChanges();
            }
        }

        /// <summary>
        /// If loading fails, the error is shown and the form closes before the UDF grid setup and
        /// layout restore run.
        /// </summary>
        private void FormItemGroupMaintenance_Load(object sender, EventArgs e)
        {
            DataTable table;

            try
            {
                table = myItemGroupCommand.LoadBrowseTable();
                myItemGroupGridControl.DataSource = table;

                FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, table);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                Close();
                return;
            }

            new UDF.UDFUtil(myDBSetting).SetupGrid(gridView1, "ItemGroup", false);
            new CustomizeGridLayout(myDBSetting, Name, gridView1);
        }

        private void myAddButton_Click(object sender, EventArgs e)
        {
            // Each button first checks its own access right code. The same check runs when the
            // button is triggered by a key or a double-click, since those go through PerformClick.
            if (!myItemGroupCommand.UserAuthentication.AccessRight.IsAccessible("STK_GROUP_NEW", true))
                return;

            ItemGroupEntity newItem;
            try
            {
                newItem = myItemGroupCommand.NewItemGroup();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            // The grid is not refreshed here; a save made in the dialog reaches it through the
            // DataSetUpdate callback.
            using (FormItemGroupEdit f = new FormItemGroupEdit(newItem))
            {
                f.ShowDialog();
            }
        }

        private void myEditButton_Click(object sender, EventArgs e)
        {
            if (!myItemGroupCommand.UserAuthentication.AccessRight.IsAccessible("STK_GROUP_EDIT", true))
                return;

            // With no rows, the focused handle yields no data row, and the edit does nothing.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                ItemGroupEntity item;
                try
                {
                    item = myItemGroupCommand.GetItemGroup(row["ItemGroup"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }

                using (FormItemGroupEdit f = new FormItemGroupEdit(item))
                {
                    f.ShowDialog();
                }
            }
        }

        private void myDeleteButton_Click(object sender, EventArgs e)
        {
            if (!myItemGroupCommand.UserAuthentication.AccessRight.IsAccessible("STK_GROUP_DELETE", true))
                return;

            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                String itemCode = row["ItemGroup"].ToString();
                // Delete runs only after the user confirms the prompt, which names the selected
                // item group code.
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ItemGroupStringId.ConfirmMessage_DeleteStockGroup, itemCode)))
                    return;

                try
                {
                    // As with edit, the row disappears from the grid only when the delete
                    // notification reaches UpdateDataSet.
                    myItemGroupCommand.DeleteItemGroup(itemCode);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
            }
        }

        private void FormItemGroupMaintenance_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so the form gets these keys before the grid. Insert, Delete and
            // F2 act only when the matching button is enabled, and Escape closes the form.
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
                btnAdd.PerformClick();
            else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
                btnDelete.PerformClick();
            else if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
                btnEdit.PerformClick();
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// A double-click on the grid acts like the Edit button, including its enabled check.
        /// </summary>
        private void myItemGroupGridControl_DoubleClick(object sender, EventArgs e)
        {
            if (btnEdit.Enabled)
                btnEdit.PerformClick();
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            CYDETOR.TelroNex.Controller.CommandCenter.PrintItemGroup();
        }

        private void FormItemGroupMaintenance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field after removal means a second closed event does not remove the
            // delegate again.
            if (myUpdateDataSetDelegate != null)
            {
                ItemGroupCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }

        /// <summary>
        /// Runs the script's OnFormInitialize method with arguments that expose this form.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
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
        /// Builds the grid and the button panel. The view is sorted ascending by ItemGroup, has
        /// incremental search on and hides the group panel. Add, Edit, Delete and Print are wired
        /// to their click handlers, and Load, KeyDown and FormClosed are wired on the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemGroupMaintenance));
            this.myItemGroupGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCashSalesCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesReturnCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesDiscountCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseReturnCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseDiscountCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShortCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceStockCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new PanelControl();
            this.sbtnPrint = new SimpleButton();
            this.btnDelete = new SimpleButton();
            this.btnEdit = new SimpleButton();
            this.btnAdd = new SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.myItemGroupGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myItemGroupGridControl
            // 
            resources.ApplyResources(this.myItemGroupGridControl, "myItemGroupGridControl");
            this.myItemGroupGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myItemGroupGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myItemGroupGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myItemGroupGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myItemGroupGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myItemGroupGridControl.MainView = this.gridView1;
            this.myItemGroupGridControl.Name = "myItemGroupGridControl";
            this.myItemGroupGridControl.UseEmbeddedNavigator = true;
            this.myItemGroupGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.myItemGroupGridControl.DoubleClick += new System.EventHandler(this.myItemGroupGridControl_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemGroup,
            this.colDescription,
            this.colDesc2,
            this.colSalesCode,
            this.colCashSalesCode,
            this.colSalesReturnCode,
            this.colSalesDiscountCode,
            this.colPurchaseCode,
            this.colPurchaseReturnCode,
            this.colPurchaseDiscountCode,
            this.colShortCode,
            this.colBalanceStockCode});
            this.gridView1.GridControl = this.myItemGroupGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemGroup, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            this.colItemGroup.OptionsColumn.AllowEdit = false;
            this.colItemGroup.OptionsColumn.ReadOnly = true;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.OptionsColumn.AllowEdit = false;
            this.colDesc2.OptionsColumn.ReadOnly = true;
            // 
            // colSalesCode
            // 
            resources.ApplyResources(this.colSalesCode, "colSalesCode");
            this.colSalesCode.FieldName = "SalesCode";
            this.colSalesCode.Name = "colSalesCode";
            this.colSalesCode.OptionsColumn.AllowEdit = false;
            this.colSalesCode.OptionsColumn.ReadOnly = true;
            // 
            // colCashSalesCode
            // 
            resources.ApplyResources(this.colCashSalesCode, "colCashSalesCode");
            this.colCashSalesCode.FieldName = "CashSalesCode";
            this.colCashSalesCode.Name = "colCashSalesCode";
            this.colCashSalesCode.OptionsColumn.AllowEdit = false;
            this.colCashSalesCode.OptionsColumn.ReadOnly = true;
            // 
            // colSalesReturnCode
            // 
            resources.ApplyResources(this.colSalesReturnCode, "colSalesReturnCode");
            this.colSalesReturnCode.FieldName = "SalesReturnCode";
            this.colSalesReturnCode.Name = "colSalesReturnCode";
            this.colSalesReturnCode.OptionsColumn.AllowEdit = false;
            this.colSalesReturnCode.OptionsColumn.ReadOnly = true;
            // 
            // colSalesDiscountCode
            // 
            resources.ApplyResources(this.colSalesDiscountCode, "colSalesDiscountCode");
            this.colSalesDiscountCode.FieldName = "SalesDiscountCode";
            this.colSalesDiscountCode.Name = "colSalesDiscountCode";
            this.colSalesDiscountCode.OptionsColumn.AllowEdit = false;
            this.colSalesDiscountCode.OptionsColumn.ReadOnly = true;
            // 
            // colPurchaseCode
            // 
            resources.ApplyResources(this.colPurchaseCode, "colPurchaseCode");
            this.colPurchaseCode.FieldName = "PurchaseCode";
            this.colPurchaseCode.Name = "colPurchaseCode";
            this.colPurchaseCode.OptionsColumn.AllowEdit = false;
            this.colPurchaseCode.OptionsColumn.ReadOnly = true;
            // 
            // colPurchaseReturnCode
            // 
            resources.ApplyResources(this.colPurchaseReturnCode, "colPurchaseReturnCode");
            this.colPurchaseReturnCode.FieldName = "PurchaseReturnCode";
            this.colPurchaseReturnCode.Name = "colPurchaseReturnCode";
            this.colPurchaseReturnCode.OptionsColumn.AllowEdit = false;
            this.colPurchaseReturnCode.OptionsColumn.ReadOnly = true;
            // 
            // colPurchaseDiscountCode
            // 
            resources.ApplyResources(this.colPurchaseDiscountCode, "colPurchaseDiscountCode");
            this.colPurchaseDiscountCode.FieldName = "PurchaseDiscountCode";
            this.colPurchaseDiscountCode.Name = "colPurchaseDiscountCode";
            // 
            // colShortCode
            // 
            resources.ApplyResources(this.colShortCode, "colShortCode");
            this.colShortCode.FieldName = "ShortCode";
            this.colShortCode.Name = "colShortCode";
            this.colShortCode.OptionsColumn.AllowEdit = false;
            this.colShortCode.OptionsColumn.ReadOnly = true;
            // 
            // colBalanceStockCode
            // 
            resources.ApplyResources(this.colBalanceStockCode, "colBalanceStockCode");
            this.colBalanceStockCode.FieldName = "BalanceStockCode";
            this.colBalanceStockCode.Name = "colBalanceStockCode";
            this.colBalanceStockCode.OptionsColumn.AllowEdit = false;
            this.colBalanceStockCode.OptionsColumn.ReadOnly = true;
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
            this.sbtnPrint.Click += new System.EventHandler(this.sbtnPrint_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Appearance.ForeColor = ((Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
            this.btnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.myDeleteButton_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.myEditButton_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.myAddButton_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Stock_Group_Maintenance.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormItemGroupMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.myItemGroupGridControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormItemGroupMaintenance";
            this.FormClosed += new FormClosedEventHandler(this.FormItemGroupMaintenance_FormClosed);
            this.Load += new System.EventHandler(this.FormItemGroupMaintenance_Load);
            this.KeyDown += new KeyEventHandler(this.FormItemGroupMaintenance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.myItemGroupGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
