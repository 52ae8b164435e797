/*
 * Shows a fixed, read-only reference table of GST tax codes for purchases and supplies, built in
 * memory each time the form is constructed. The constructor fills a DataTable with the codes and
 * binds it to a grid. InitializeComponent has already set that grid to group and sort by the
 * SupplyPurchase column. Pressing Escape anywhere on the form closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.Iras
{
    /// <summary>
    /// A lookup window with no inputs or outputs: callers only construct and show it, and nothing
    /// is saved back.
    /// </summary>
    public class FormIRASTaxCodeTable : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridIRASTaxCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gvIRASTaxCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplyPurchase;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;

        public FormIRASTaxCodeTable()
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = Application.Icon;

            // These column names must match the FieldName values set on the grid columns in
            // InitializeComponent. If one is renamed on only one side, that grid column shows
            // empty cells.
            DataTable dt = new DataTable();
            dt.Columns.Add("SupplyPurchase", typeof(string));
            dt.Columns.Add("TaxCode", typeof(string));
            // Rate is stored as text so "N/A" can sit beside "7%". Sorting on it therefore
            // compares strings, so a value like "10%" would come before "7%".
            dt.Columns.Add("Rate", typeof(string));
            dt.Columns.Add("Type", typeof(string));
            dt.Columns.Add("Description", typeof(string));

            // The order in which rows are added does not matter for display. The view sorts
            // ascending on SupplyPurchase and groups by it, so the "Purchase" group appears above
            // the "Supply" group.
            dt.Rows.Add(new object[] { "Purchase", "TX", "7%", "Standard-Rated", "Purchases from GST-registered suppliers that are subject to GST at 7%." });
            dt.Rows.Add(new object[] { "Purchase", "TXCA", "7%", "Standard-Rated", "Local purchases of prescribed goods subject to customer accounting." });
            dt.Rows.Add(new object[] { "Purchase", "ZP", "0%", "Zero-Rated", "Purchases from GST-registered suppliers that are subject to GST at 0%." });
            dt.Rows.Add(new object[] { "Purchase", "IM", "7%", "Imports", "7% GST paid to Singapore Customs on the import of goods into Singapore." });
            dt.Rows.Add(new object[] { "Purchase", "ME", "0%", "Imports under a Special Scheme", "Imports where the GST payable is suspended." });
            dt.Rows.Add(new object[] { "Purchase", "IGDS", "7%", "Imports under the Import GST Deferment Scheme", "Imports where the GST is suspended until the filing of the GST return." });
            dt.Rows.Add(new object[] { "Purchase", "BL", "7%", "Disallowed Expenses", "Purchases where 7% GST is incurred but is specifically not claimable." });
            dt.Rows.Add(new object[] { "Purchase", "NR", "N/A", "Purchases from Non-GST Registered Suppliers", "Purchases from non-GST registered suppliers." });
            dt.Rows.Add(new object[] { "Purchase", "EP", "N/A", "Exempt", "Purchases specifically exempted from GST." });
            dt.Rows.Add(new object[] { "Purchase", "OP", "N/A", "Out-of-Scope", "Supplies outside the scope of the GST Act." });
            dt.Rows.Add(new object[] { "Purchase", "TX-ESS", "7%", "Standard-rated purchases directly attributable to Regulation 33 exempt supplies", "Purchases from GST-registered suppliers that are subject to GST at 7% and are directly attributable to the making of Regulation 33 exempt supplies." });
            dt.Rows.Add(new object[] { "Purchase", "TX-N33", "7%", "Standard-rated purchases directly attributable to Non-Regulation 33 exempt supplies", "Purchases from GST-registered suppliers that are subject to GST at 7% and are directly attributable to the making of Non-regulation 33 exempt supplies." });
            dt.Rows.Add(new object[] { "Purchase", "TX-RE", "7%", "Residual input tax", "Purchases from GST-registered suppliers that are subject to GST at 7% and are attributable to the making of both taxable and exempt supplies." });

            // Supply rows use the same five-column order as the purchase rows. Each object array
            // must list its values as SupplyPurchase, TaxCode, Rate, Type, Description.
            dt.Rows.Add(new object[] { "Supply", "SR", "7%", "Standard-Rated", "Local supply of goods and services." });
            dt.Rows.Add(new object[] { "Supply", "SRCA-S", "N/A", "Customer Accounting supply made by supplier", "Local supply of prescribed goods subject to customer accounting." });
            dt.Rows.Add(new object[] { "Supply", "SRCA-C", "7%", "Customer Accounting supply made by the customer on supplier’s behalf", "Local supply of prescribed goods where under Customer Accounting, the GST-registered customer is required to account for the supply on behalf of the supplier." });
            dt.Rows.Add(new object[] { "Supply", "ZR", "0%", "Zero-Rated", "Supplies involving goods for export or provision of international services." });
            dt.Rows.Add(new object[] { "Supply", "ES33", "N/A", "Regulation 33 Exempt Supplies", "Specific categories of exempt supplies listed in Regulation 33 of the GST (General) Regulations." });
            dt.Rows.Add(new object[] { "Supply", "ESN33", "N/A", "Non-Regulation 33 Exempt Supplies", "Exempt supplies other than those listed in Regulation 33 of the GST (General) Regulations." });
            dt.Rows.Add(new object[] { "Supply", "DS", "7%", "Deemed", "Supplies required to be reported under the GST legislation." });
            dt.Rows.Add(new object[] { "Supply", "OS", "N/A", "Out–of-Scope", "Supplies outside the scope of the GST Act." });

            this.gridIRASTaxCode.DataSource = dt;
            // Groups only exist once the data is bound, so this call must come after the
            // DataSource assignment. Without it, the grouped view would open with every group
            // collapsed.
            this.gvIRASTaxCode.ExpandAllGroups();
        }

        private void FormIRASTaxCodeTable_KeyDown(object sender, KeyEventArgs e)
        {
            // This handler is wired to the form's own KeyDown and only fires because KeyPreview is
            // set to true. That lets the form see Escape before the focused grid does.
            if (e.KeyCode == Keys.Escape) this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The null check avoids disposing a container that was never created. The base call
            // still runs in either case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The navigator's append, edit and remove buttons are hidden and the view is non-editable,
        /// so the bound table can only be browsed and searched incrementally, never changed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIRASTaxCodeTable));
            this.gridIRASTaxCode = new DevExpress.XtraGrid.GridControl();
            this.gvIRASTaxCode = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSupplyPurchase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridIRASTaxCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvIRASTaxCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridIRASTaxCode
            // 
            resources.ApplyResources(this.gridIRASTaxCode, "gridIRASTaxCode");
            this.gridIRASTaxCode.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridIRASTaxCode.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridIRASTaxCode.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridIRASTaxCode.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridIRASTaxCode.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridIRASTaxCode.MainView = this.gvIRASTaxCode;
            this.gridIRASTaxCode.Name = "gridIRASTaxCode";
            this.gridIRASTaxCode.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            this.gridIRASTaxCode.UseEmbeddedNavigator = true;
            this.gridIRASTaxCode.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvIRASTaxCode});
            // 
            // gvIRASTaxCode
            // 
            this.gvIRASTaxCode.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSupplyPurchase,
            this.colTaxCode,
            this.colType,
            this.colRate,
            this.colDescription});
            this.gvIRASTaxCode.GridControl = this.gridIRASTaxCode;
            this.gvIRASTaxCode.GroupCount = 1;
            this.gvIRASTaxCode.Name = "gvIRASTaxCode";
            this.gvIRASTaxCode.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvIRASTaxCode.OptionsBehavior.Editable = false;
            this.gvIRASTaxCode.OptionsView.ShowFooter = true;
            this.gvIRASTaxCode.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSupplyPurchase, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colSupplyPurchase
            // 
            resources.ApplyResources(this.colSupplyPurchase, "colSupplyPurchase");
            this.colSupplyPurchase.FieldName = "SupplyPurchase";
            this.colSupplyPurchase.Name = "colSupplyPurchase";
            // 
            // colTaxCode
            // 
            resources.ApplyResources(this.colTaxCode, "colTaxCode");
            this.colTaxCode.FieldName = "TaxCode";
            this.colTaxCode.Name = "colTaxCode";
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns"), ((int)(resources.GetObject("repositoryItemLookUpEdit1.Columns1"))), resources.GetString("repositoryItemLookUpEdit1.Columns2")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns3"), ((int)(resources.GetObject("repositoryItemLookUpEdit1.Columns4"))), resources.GetString("repositoryItemLookUpEdit1.Columns5")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEdit1.Columns6"), ((int)(resources.GetObject("repositoryItemLookUpEdit1.Columns7"))), resources.GetString("repositoryItemLookUpEdit1.Columns8"))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.PopupWidth = 500;
            // 
            // FormIRASTaxCodeTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridIRASTaxCode);
            this.KeyPreview = true;
            this.Name = "FormIRASTaxCodeTable";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIRASTaxCodeTable_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridIRASTaxCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvIRASTaxCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
