/*
 * A WinForms control that shows purchase rows for one item code in a grid, newest document date
 * first, with values loaded by a LastThreePurchase object. Callers construct it and then call
 * Initialize, which creates the loader, loads the rows, applies the saved grid layout and sets
 * field formats. Later Reload calls reuse the loader and skip the query when the item code is
 * unchanged. SetFilterToBlank makes the next Reload query again. A button in the
 * further-description column opens a rich-text dialog on the focused row.
 */
using System ;
using System.Collections.Generic ;
using System.ComponentModel ;
using System.Drawing ;
using System.Text ;
using System.Windows.Forms ;
using DevExpress.XtraEditors ;
using CYDETOR.TelroNex ;
using CYDETOR.TelroNex.Invoicing ;
using CYDETOR.Data ;
using CYDETOR.Localization ;
using CYDETOR.Application ;
using CYDETOR.TelroNex.XtraUtils ;
using CYDETOR.TelroNex.CommonForms ;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    public class UCLastThreePurchase : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Gives the item-code message once a code is loaded, otherwise the no-item message; the
        /// code is empty before any load and after a failed one.
        /// </summary>
        public string ToolTipInfo
        {
            get
            {
                string message = Localizer.GetString(UCLastThreePurchaseLocalizedId.ShowMessage_NoItemCode);
                if (myItemCode.Length > 0)
                    message = Localizer.GetString(UCLastThreePurchaseLocalizedId.ShowMessage_ItemCode, myItemCode);
                return message;
            }
            
        }
        /// <summary>
        /// Stays null until Initialize, so IsInitialize and Reload treat a null value as "not
        /// ready".
        /// </summary>
        private LastThreePurchase myLast3Purchase;
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds the code whose rows were last loaded; Reload compares against it to skip repeat
        /// queries.
        /// </summary>
        private string myItemCode;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colFOCQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.GridControl gridctrLastThreePurchase;
        private DevExpress.XtraGrid.Views.Grid.GridView gvLastThreePurchase;


        public UCLastThreePurchase()
        {
            InitializeComponent();

            // Starts empty so ToolTipInfo and the Reload comparison have a value before Initialize
            // runs.
            this.myItemCode = string.Empty;
        }

        public void Initialize(DBSetting dbSetting, string itemCode)
        {
            this.myDBSetting = dbSetting;
            // The loader must exist before Reload, which returns at once while it is null.
            this.myLast3Purchase = LastThreePurchase.Create(dbSetting);
            this.Reload(itemCode);
            // Applies the layout stored for this control's Name to the grid view; the instance is
            // not kept.
            new CustomizeGridLayout(dbSetting, this.Name, this.gvLastThreePurchase);
            this.InitializeFormControls();
        }
        private void InitializeFormControls()
        {
            // Maps grid field names to format categories; InitControls then applies them to this
            // control's editors.
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("SmallestQty", "Quantity");
            formControlUtil.AddField("UnitPrice", "Price");            
            formControlUtil.AddField("SubTotal", "Currency");

            formControlUtil.InitControls(this);
        }


        public Boolean IsInitialize
        {
            get
            {
                return (this.myLast3Purchase != null);
            }
        }

        /// <summary>
        /// Clears only the remembered code, not the grid: after loading "A100", calling this makes
        /// Reload("A100") query again instead of returning early.
        /// </summary>
        public void SetFilterToBlank()
        {
            this.myItemCode = string.Empty;
        }

        public void Reload(string itemCode)
        {
            if (!this.IsInitialize)
            {
                return;
            }

            // For example, with "A100" loaded, Reload("A100") returns here without a query, while
            // Reload("B200") loads new rows.
            if (itemCode == this.myItemCode)
            {
                return;
            }

            this.myItemCode = itemCode;
            try
            {
                this.myLast3Purchase.Load(this.myItemCode);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                // Resetting the code lets a retry with the same code query again; the grid keeps
                // its previous DataSource.
                this.myItemCode = string.Empty;
                return;
            }

            this.gridctrLastThreePurchase.DataSource = this.myLast3Purchase.LastThreePurchaseTable;
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The view exposes the bound table through a DataView, and the dialog edits the table
            // directly.
            System.Data.DataTable dataTable = ((System.Data.DataView)(this.gvLastThreePurchase.DataSource)).Table;
            // The focused row handle is converted to a data-source index because the view sorts by
            // date, so its visible order can differ from the table's row order.
            FormRichTextEditor formRichTextEditor = new FormRichTextEditor(this.myDBSetting, dataTable, this.gvLastThreePurchase.GetDataSourceRowIndex(this.gvLastThreePurchase.FocusedRowHandle), "FurtherDescription", Localizer.GetString(UCLastThreePurchaseLocalizedId.FurtherDescription), false);
            formRichTextEditor.ShowDialog(this);
            // Disposed once the modal dialog returns.
            formRichTextEditor.Dispose();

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
        /// Every column is read-only except FurtherDescription, which hosts the text-disabled
        /// button editor wired to the click handler above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLastThreePurchase));
            this.gridctrLastThreePurchase = new DevExpress.XtraGrid.GridControl();
            this.gvLastThreePurchase = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrLastThreePurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLastThreePurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridctrLastThreePurchase
            // 
            resources.ApplyResources(this.gridctrLastThreePurchase, "gridctrLastThreePurchase");
            this.gridctrLastThreePurchase.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrLastThreePurchase.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrLastThreePurchase.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrLastThreePurchase.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrLastThreePurchase.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrLastThreePurchase.MainView = this.gvLastThreePurchase;
            this.gridctrLastThreePurchase.Name = "gridctrLastThreePurchase";
            this.gridctrLastThreePurchase.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.gridctrLastThreePurchase.UseEmbeddedNavigator = true;
            this.gridctrLastThreePurchase.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLastThreePurchase});
            // 
            // gvLastThreePurchase
            // 
            this.gvLastThreePurchase.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.ColumnFilterButton.BackColor")));
            this.gvLastThreePurchase.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.ColumnFilterButton.BorderColor")));
            this.gvLastThreePurchase.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.ColumnFilterButton.ForeColor")));
            this.gvLastThreePurchase.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvLastThreePurchase.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvLastThreePurchase.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvLastThreePurchase.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.Empty.BackColor")));
            this.gvLastThreePurchase.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.Empty.BackColor2")));
            this.gvLastThreePurchase.Appearance.Empty.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.EvenRow.BackColor")));
            this.gvLastThreePurchase.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.EvenRow.BorderColor")));
            this.gvLastThreePurchase.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.EvenRow.ForeColor")));
            this.gvLastThreePurchase.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FilterCloseButton.BackColor")));
            this.gvLastThreePurchase.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FilterCloseButton.BorderColor")));
            this.gvLastThreePurchase.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FilterCloseButton.ForeColor")));
            this.gvLastThreePurchase.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FilterPanel.BackColor")));
            this.gvLastThreePurchase.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FilterPanel.BackColor2")));
            this.gvLastThreePurchase.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FilterPanel.ForeColor")));
            this.gvLastThreePurchase.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FixedLine.BackColor")));
            this.gvLastThreePurchase.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FocusedCell.BackColor")));
            this.gvLastThreePurchase.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FocusedCell.ForeColor")));
            this.gvLastThreePurchase.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FocusedRow.BackColor")));
            this.gvLastThreePurchase.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FocusedRow.ForeColor")));
            this.gvLastThreePurchase.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FooterPanel.BackColor")));
            this.gvLastThreePurchase.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FooterPanel.BorderColor")));
            this.gvLastThreePurchase.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.FooterPanel.ForeColor")));
            this.gvLastThreePurchase.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.GroupButton.BackColor")));
            this.gvLastThreePurchase.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.GroupButton.BorderColor")));
            this.gvLastThreePurchase.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.GroupFooter.BackColor")));
            this.gvLastThreePurchase.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.GroupFooter.BorderColor")));
            this.gvLastThreePurchase.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.GroupFooter.ForeColor")));
            this.gvLastThreePurchase.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.GroupPanel.BackColor")));
            this.gvLastThreePurchase.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.GroupPanel.BackColor2")));
            this.gvLastThreePurchase.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.GroupPanel.ForeColor")));
            this.gvLastThreePurchase.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.GroupRow.BackColor")));
            this.gvLastThreePurchase.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.GroupRow.BorderColor")));
            this.gvLastThreePurchase.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.GroupRow.ForeColor")));
            this.gvLastThreePurchase.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.HeaderPanel.BackColor")));
            this.gvLastThreePurchase.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.HeaderPanel.BorderColor")));
            this.gvLastThreePurchase.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.HeaderPanel.ForeColor")));
            this.gvLastThreePurchase.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.HideSelectionRow.BackColor")));
            this.gvLastThreePurchase.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.HideSelectionRow.ForeColor")));
            this.gvLastThreePurchase.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.HorzLine.BackColor")));
            this.gvLastThreePurchase.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.HorzLine.BorderColor")));
            this.gvLastThreePurchase.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.OddRow.BackColor")));
            this.gvLastThreePurchase.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.OddRow.BorderColor")));
            this.gvLastThreePurchase.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.OddRow.ForeColor")));
            this.gvLastThreePurchase.Appearance.OddRow.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Appearance.OddRow.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.Preview.BackColor")));
            this.gvLastThreePurchase.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvLastThreePurchase.Appearance.Preview.Font")));
            this.gvLastThreePurchase.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.Preview.ForeColor")));
            this.gvLastThreePurchase.Appearance.Preview.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.Preview.Options.UseFont = true;
            this.gvLastThreePurchase.Appearance.Preview.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.Row.BackColor")));
            this.gvLastThreePurchase.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.Row.ForeColor")));
            this.gvLastThreePurchase.Appearance.Row.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.Row.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.RowSeparator.BackColor")));
            this.gvLastThreePurchase.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.RowSeparator.BackColor2")));
            this.gvLastThreePurchase.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.SelectedRow.BackColor")));
            this.gvLastThreePurchase.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.SelectedRow.ForeColor")));
            this.gvLastThreePurchase.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvLastThreePurchase.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.TopNewRow.BackColor")));
            this.gvLastThreePurchase.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.VertLine.BackColor")));
            this.gvLastThreePurchase.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvLastThreePurchase.Appearance.VertLine.BorderColor")));
            this.gvLastThreePurchase.Appearance.VertLine.Options.UseBackColor = true;
            this.gvLastThreePurchase.Appearance.VertLine.Options.UseBorderColor = true;
            this.gvLastThreePurchase.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colCompanyName,
            this.colBranchCode,
            this.colItemCode,
            this.colUOM,
            this.colDocType,
            this.colDocDate,
            this.colDocNo,
            this.colDescription,
            this.colLocation,
            this.colQty,
            this.colUnitPrice,
            this.colDiscount,
            this.colSubTotal,
            this.colDocKey,
            this.colProjNo,
            this.colDeptNo,
            this.colRate,
            this.colSmallestQty,
            this.colTaxType,
            this.colFOCQty,
            this.colFurtherDesc});
            this.gvLastThreePurchase.GridControl = this.gridctrLastThreePurchase;
            this.gvLastThreePurchase.Name = "gvLastThreePurchase";
            this.gvLastThreePurchase.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvLastThreePurchase.OptionsCustomization.AllowFilter = false;
            this.gvLastThreePurchase.OptionsView.EnableAppearanceEvenRow = true;
            this.gvLastThreePurchase.OptionsView.EnableAppearanceOddRow = true;
            this.gvLastThreePurchase.OptionsView.ShowGroupPanel = false;
            this.gvLastThreePurchase.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocDate, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            this.colAccNo.OptionsColumn.AllowEdit = false;
            this.colAccNo.OptionsColumn.ReadOnly = true;
            this.colAccNo.OptionsFilter.AllowFilter = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            this.colCompanyName.OptionsColumn.ReadOnly = true;
            // 
            // colBranchCode
            // 
            resources.ApplyResources(this.colBranchCode, "colBranchCode");
            this.colBranchCode.FieldName = "BranchCode";
            this.colBranchCode.Name = "colBranchCode";
            this.colBranchCode.OptionsColumn.AllowEdit = false;
            this.colBranchCode.OptionsColumn.ReadOnly = true;
            this.colBranchCode.OptionsFilter.AllowFilter = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            this.colItemCode.OptionsColumn.ReadOnly = true;
            this.colItemCode.OptionsFilter.AllowFilter = false;
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowEdit = false;
            this.colUOM.OptionsColumn.ReadOnly = true;
            this.colUOM.OptionsFilter.AllowFilter = false;
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            this.colDocType.OptionsColumn.AllowEdit = false;
            this.colDocType.OptionsColumn.ReadOnly = true;
            this.colDocType.OptionsFilter.AllowFilter = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            this.colDocDate.OptionsColumn.ReadOnly = true;
            this.colDocDate.OptionsFilter.AllowFilter = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            this.colDocNo.OptionsColumn.ReadOnly = true;
            this.colDocNo.OptionsFilter.AllowFilter = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.OptionsFilter.AllowFilter = false;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            this.colLocation.OptionsColumn.ReadOnly = true;
            this.colLocation.OptionsFilter.AllowFilter = false;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowEdit = false;
            this.colQty.OptionsColumn.ReadOnly = true;
            this.colQty.OptionsFilter.AllowFilter = false;
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            this.colUnitPrice.OptionsColumn.AllowEdit = false;
            this.colUnitPrice.OptionsColumn.ReadOnly = true;
            this.colUnitPrice.OptionsFilter.AllowFilter = false;
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            this.colDiscount.OptionsColumn.AllowEdit = false;
            this.colDiscount.OptionsColumn.ReadOnly = true;
            this.colDiscount.OptionsFilter.AllowFilter = false;
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            this.colSubTotal.OptionsColumn.AllowEdit = false;
            this.colSubTotal.OptionsColumn.ReadOnly = true;
            this.colSubTotal.OptionsFilter.AllowFilter = false;
            // 
            // colDocKey
            // 
            resources.ApplyResources(this.colDocKey, "colDocKey");
            this.colDocKey.FieldName = "DocKey";
            this.colDocKey.Name = "colDocKey";
            this.colDocKey.OptionsColumn.AllowEdit = false;
            this.colDocKey.OptionsColumn.ReadOnly = true;
            this.colDocKey.OptionsFilter.AllowFilter = false;
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            this.colProjNo.OptionsColumn.ReadOnly = true;
            this.colProjNo.OptionsFilter.AllowFilter = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            this.colDeptNo.OptionsColumn.ReadOnly = true;
            this.colDeptNo.OptionsFilter.AllowFilter = false;
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.OptionsColumn.AllowEdit = false;
            this.colRate.OptionsColumn.ReadOnly = true;
            this.colRate.OptionsFilter.AllowFilter = false;
            // 
            // colSmallestQty
            // 
            resources.ApplyResources(this.colSmallestQty, "colSmallestQty");
            this.colSmallestQty.FieldName = "SmallestQty";
            this.colSmallestQty.Name = "colSmallestQty";
            this.colSmallestQty.OptionsColumn.AllowEdit = false;
            this.colSmallestQty.OptionsColumn.ReadOnly = true;
            this.colSmallestQty.OptionsFilter.AllowFilter = false;
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowEdit = false;
            this.colTaxType.OptionsColumn.ReadOnly = true;
            this.colTaxType.OptionsFilter.AllowFilter = false;
            // 
            // colFOCQty
            // 
            resources.ApplyResources(this.colFOCQty, "colFOCQty");
            this.colFOCQty.FieldName = "FOCQty";
            this.colFOCQty.Name = "colFOCQty";
            this.colFOCQty.OptionsColumn.AllowEdit = false;
            this.colFOCQty.OptionsColumn.ReadOnly = true;
            this.colFOCQty.OptionsFilter.AllowFilter = false;
            // 
            // colFurtherDesc
            // 
            resources.ApplyResources(this.colFurtherDesc, "colFurtherDesc");
            this.colFurtherDesc.ColumnEdit = this.repositoryItemButtonEdit1;
            this.colFurtherDesc.FieldName = "FurtherDescription";
            this.colFurtherDesc.Name = "colFurtherDesc";
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // UCLastThreePurchase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridctrLastThreePurchase);
            this.Name = "UCLastThreePurchase";
            ((System.ComponentModel.ISupportInitialize)(this.gridctrLastThreePurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLastThreePurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
