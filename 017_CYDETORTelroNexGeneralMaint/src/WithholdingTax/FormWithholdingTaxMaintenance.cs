/*
 * Shows withholding tax codes in a read-only DevExpress grid, grouped by receipt or payment type,
 * and lets the user add, edit or delete them through buttons, keyboard shortcuts or a
 * double-click. Load fills the grid's DataTable and makes WithholdingTaxCode its primary key. The
 * constructor registers UpdateDataSet with WithholdingTaxCommand.DataSetUpdate, and the grid table
 * changes only through that callback: the Add, Edit and Delete handlers never touch it. Each
 * button handler checks its access right first. The callback is unregistered in FormClosed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.Menu;
using DevExpress.Utils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Data;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.GeneralMaint.WithholdingTax
{
    [SingleInstanceThreadForm()]
    public class FormWithholdingTaxMaintenance : XtraForm
    {
        /// <summary>
        /// Used to load the browse table, to create, fetch and delete records, and to supply the
        /// display name in the delete prompt.
        /// </summary>
        private WithholdingTaxCommand myWithholdingTaxCommand;
        private DBSetting myDBSetting;
        /// <summary>
        /// Kept so the identical delegate instance can be removed from DataSetUpdate in FormClosed.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Always upper-case; filled from the registry, or from the local currency code when the
        /// registry gives nothing.
        /// </summary>
        private string myTaxBaseCurrencyCode = "";

        public FormWithholdingTaxMaintenance(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myWithholdingTaxCommand = WithholdingTaxCommand.Create(dbSetting);
            this.myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // AddField comes before InitControls so the WithholdingTaxRate field is already
            // registered when the form's controls are set up.
            CYDETOR.TelroNex.XtraUtils.FormControlUtil controlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            controlUtil.AddField("WithholdingTaxRate", "Percent");
            controlUtil.InitControls(this);

            WithholdingTaxCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(this.UpdateDataSet));

            // Any exception here is swallowed and leaves the code empty. A null from GetString
            // throws on ToUpperInvariant and ends up the same way.
            try
            {
                CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                myTaxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode()).ToUpperInvariant();
            }
            catch { }

            // Empty means the registry read failed or returned an empty string, so the local
            // currency code is used instead.
            if (myTaxBaseCurrencyCode.Length == 0)
            {
                myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode.ToUpperInvariant();
            }

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, HelpTopic.WithholdingTaxMaintenance);

            // Records in the activity log that this user opened the window, with a localized
            // message that includes the login user ID.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.OpenedWithholdingTaxMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Merges one changed record, the first row of the first table in ds, into the grid's
        /// table. On an update it adds or overwrites the row; on a delete it removes the row.
        /// </summary>
        private void UpdateDataSet(System.Data.DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable srcTable = (DataTable)gridControlWithholdingTax.DataSource;
            // Rows.Find needs a primary key, and Load sets it. Until then, incoming updates are
            // ignored.
            if (srcTable.PrimaryKey.Length == 0)
            {
                return;
            }
            DataTable table = ds.Tables[0];
            // A modified or deleted row is looked up by its Original code. A deleted row has no
            // current version, and a renamed row still sits in the grid under its old key. For
            // example, a rename from A to B finds the grid row A, and the copy loop below writes B
            // into it.
            string code = table.Rows[0].RowState == DataRowState.Added ? table.Rows[0]["WithholdingTaxCode"].ToString() : table.Rows[0]["WithholdingTaxCode", DataRowVersion.Original].ToString();
            DataRow row = srcTable.Rows.Find(code);
            if (action == AsyncDataSetUpdateAction.Update)
            {
                // A code not yet in the grid gets a new detached row, which is added only after it
                // has been filled.
                if (row == null)
                {
                    row = srcTable.NewRow();
                }
                // Copies only the columns that exist in both tables, matched by name. Grid columns
                // missing from the incoming table keep their values.
                foreach (DataColumn c in row.Table.Columns)
                {
                    int index = table.Columns.IndexOf(c.ColumnName);
                    if (index >= 0)
                    {
                        row[c] = table.Rows[0][index];
                    }
                }

                row.EndEdit();

                if (row.RowState == DataRowState.Detached)
                {
                    srcTable.Rows.Add(row);
                }

                // Keeps at most one default per receipt/payment group. Saving a P code as default
                // clears IsDefault on every other P row and leaves the R rows untouched.
                if (CYDETOR.Data.Convert.TextToBoolean(row["IsDefault"]))
                {
                    foreach (DataRow r in srcTable.Rows)
                    {
                        if ((r["ReceiptPayment"].ToString() != row["ReceiptPayment"].ToString())
                            || (r["WithholdingTaxCode"].ToString() == row["WithholdingTaxCode"].ToString()))
                        {
                            continue;
                        }
                        r["IsDefault"] = CYDETOR.Data.Convert.BooleanToText(false);
                    }
                }

                // Focuses the saved record by scanning the view's rows. GetDataRow returns null
                // for group rows, hence the null check.
                for (int i = 0; i < gridView1.RowCount; i++)
                {
                    DataRow r = gridView1.GetDataRow(i);
                    if (r != null && (r["WithholdingTaxCode"].ToString() == code))
                    {
                        gridView1.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else //delete
            {
                if (row != null)
                {
                    row.Delete();
                }
                // Removes the deleted row from the table and commits every pending row state, so
                // no row stays marked as Deleted.
                srcTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Needs the New access right. When NewWithholdingTax throws an AppException, its message
        /// is shown and no dialog opens. The dialog is modal and is disposed on return; any grid
        /// change arrives later through UpdateDataSet.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.WithholdingTaxMaintenanceNew.ToString(), this))
            {
                return;
            }
            WithholdingTaxEntity tax;
            try
            {
                tax = myWithholdingTaxCommand.NewWithholdingTax();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            using (DialogWithholdingTaxMaintenance dialog = new DialogWithholdingTaxMaintenance(tax))
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Needs the Edit access right. Does nothing when no data row is focused, such as when a
        /// group row has focus. It fetches a fresh entity by code rather than using the grid row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.WithholdingTaxMaintenanceEdit.ToString(), this))
            {
                return;
            }
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                WithholdingTaxEntity tax;
                try
                {
                    tax = myWithholdingTaxCommand.GetWithholdingTax(row["WithholdingTaxCode"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                using (DialogWithholdingTaxMaintenance dialog = new DialogWithholdingTaxMaintenance(tax))
                {
                    dialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Needs the Delete access right and a confirmation naming the code. The grid row is not
        /// removed here; only UpdateDataSet's delete branch changes the table. An AppException is
        /// shown as a message.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.WithholdingTaxMaintenanceDelete.ToString(), this))
            {
                return;
            }
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                string code = row["WithholdingTaxCode"].ToString();
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.DeleteConfirmationMessageFormat2, myWithholdingTaxCommand.DisplayName, code)))
                {
                    try
                    {
                        myWithholdingTaxCommand.DeleteWithholdingTaxCode(code);
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Goes through btnEdit, so a disabled Edit button also blocks editing by double-click.
        /// </summary>
        private void gridControlWithholdingTax_DoubleClick(object sender, EventArgs e)
        {
            if (btnEdit.Enabled)
            {
                btnEdit.PerformClick();
            }
        }

        /// <summary>
        /// When the load fails, the form shows the error and closes, and the grid setup below is
        /// skipped.
        /// </summary>
        private void FormWithholdingTaxMaintenance_Load(object sender, EventArgs e)
        {
            try
            {
                gridControlWithholdingTax.DataSource = myWithholdingTaxCommand.LoadBrowseTable();
                DataTable browseTable = (DataTable)gridControlWithholdingTax.DataSource;
                // This primary key is what lets UpdateDataSet use Rows.Find by code.
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["WithholdingTaxCode"] };
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                Close();
                return;
            }

            // UDF setup and layout customization run only after the data source is in place.
            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupGrid(gridView1, "WithholdingTax", false);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridView1);
        }

        /// <summary>
        /// KeyPreview is set, so the form sees these keys before the grid does. Insert, Delete and
        /// F2 act only when their button is enabled; Escape always closes the form.
        /// </summary>
        private void FormWithholdingTaxMaintenance_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
            {
                btnAdd.PerformClick();
            }
            else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
            {
                btnDelete.PerformClick();
            }
            else if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
            {
                btnEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void FormWithholdingMaintenance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Nulling the field after removal means a second FormClosed call does not try to
            // remove the delegate again.
            if (myUpdateDataSetDelegate != null)
            {
                WithholdingTaxCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }

        /// <summary>
        /// Shows the stored ReceiptPayment value R as the localized Receipt and P as Payment. Any
        /// other value shows blank, and a null value is left unchanged.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }

            string value = e.Value.ToString();
            if (value == "R")
                e.Value = Localizer.GetString(GeneralMaintStringId.Receipt);
            else if (value == "P")
                e.Value = Localizer.GetString(GeneralMaintStringId.Payment);
            else
                e.Value = "";
            e.Handled = true;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 清理任何使用中的資源。
        /// </summary>
        /// <param name="disposing">true 如果「受控」資源應該被處置; 否則，false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWithholdingTaxMaintenance));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.gridControlWithholdingTax = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colWithholdingTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWithholdingTaxAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWithholdingTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiptPayment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsDefault = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWithholdingTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnDelete
            // 
            this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
            this.btnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.btnDelete, "btnDelete");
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
            this.panelHeader1.Name = "panelHeader1";
            // 
            // gridControlWithholdingTax
            // 
            resources.ApplyResources(this.gridControlWithholdingTax, "gridControlWithholdingTax");
            this.gridControlWithholdingTax.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlWithholdingTax.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlWithholdingTax.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlWithholdingTax.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlWithholdingTax.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlWithholdingTax.MainView = this.gridView1;
            this.gridControlWithholdingTax.Name = "gridControlWithholdingTax";
            this.gridControlWithholdingTax.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit2});
            this.gridControlWithholdingTax.UseEmbeddedNavigator = true;
            this.gridControlWithholdingTax.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControlWithholdingTax.DoubleClick += new System.EventHandler(this.gridControlWithholdingTax_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colWithholdingTaxCode,
            this.colDescription,
            this.colWithholdingTaxAccNo,
            this.colWithholdingTaxRate,
            this.colReceiptPayment,
            this.colIsActive,
            this.colIsDefault});
            this.gridView1.GridControl = this.gridControlWithholdingTax;
            this.gridView1.GroupCount = 1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colReceiptPayment, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colWithholdingTaxCode
            // 
            resources.ApplyResources(this.colWithholdingTaxCode, "colWithholdingTaxCode");
            this.colWithholdingTaxCode.FieldName = "WithholdingTaxCode";
            this.colWithholdingTaxCode.Name = "colWithholdingTaxCode";
            this.colWithholdingTaxCode.OptionsColumn.AllowEdit = false;
            this.colWithholdingTaxCode.OptionsColumn.ReadOnly = true;
            this.colWithholdingTaxCode.OptionsFilter.AllowFilter = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            // 
            // colWithholdingTaxAccNo
            // 
            resources.ApplyResources(this.colWithholdingTaxAccNo, "colWithholdingTaxAccNo");
            this.colWithholdingTaxAccNo.FieldName = "WithholdingTaxAccNo";
            this.colWithholdingTaxAccNo.Name = "colWithholdingTaxAccNo";
            this.colWithholdingTaxAccNo.OptionsColumn.AllowEdit = false;
            this.colWithholdingTaxAccNo.OptionsColumn.ReadOnly = true;
            // 
            // colWithholdingTaxRate
            // 
            resources.ApplyResources(this.colWithholdingTaxRate, "colWithholdingTaxRate");
            this.colWithholdingTaxRate.FieldName = "WithholdingTaxRate";
            this.colWithholdingTaxRate.Name = "colWithholdingTaxRate";
            this.colWithholdingTaxRate.OptionsColumn.AllowEdit = false;
            this.colWithholdingTaxRate.OptionsColumn.ReadOnly = true;
            // 
            // colReceiptPayment
            // 
            resources.ApplyResources(this.colReceiptPayment, "colReceiptPayment");
            this.colReceiptPayment.ColumnEdit = this.repositoryItemTextEdit1;
            this.colReceiptPayment.FieldName = "ReceiptPayment";
            this.colReceiptPayment.Name = "colReceiptPayment";
            this.colReceiptPayment.OptionsColumn.AllowEdit = false;
            this.colReceiptPayment.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_FormatEditValue);
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.OptionsColumn.AllowEdit = false;
            this.colIsActive.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ReadOnly = true;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colIsDefault
            // 
            resources.ApplyResources(this.colIsDefault, "colIsDefault");
            this.colIsDefault.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colIsDefault.FieldName = "IsDefault";
            this.colIsDefault.Name = "colIsDefault";
            this.colIsDefault.OptionsColumn.AllowEdit = false;
            this.colIsDefault.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueGrayed = "F";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // FormWithholdingTaxMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControlWithholdingTax);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormWithholdingTaxMaintenance";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormWithholdingMaintenance_FormClosed);
            this.Load += new System.EventHandler(this.FormWithholdingTaxMaintenance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormWithholdingTaxMaintenance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWithholdingTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraGrid.GridControl gridControlWithholdingTax;
        /// <summary>
        /// GroupCount 1 with the sort on colReceiptPayment groups the view by receipt/payment type,
        /// so group rows sit between the data rows.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colWithholdingTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colWithholdingTaxAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colWithholdingTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        /// <summary>
        /// Both check edits map the stored text T to checked and F to unchecked, for the IsActive
        /// and IsDefault columns.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiptPayment;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsDefault;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
    }
}
