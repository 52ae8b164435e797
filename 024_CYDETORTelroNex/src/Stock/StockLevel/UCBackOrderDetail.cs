/*
 * A WinForms user control that shows, for one item code and UOM, a read-only grid of document rows
 * and opens the document behind a row on double-click. A caller constructs it and then calls
 * Initialize, which creates the BackOrder data object, loads rows through Reload, and applies
 * layout, number formats and license-dependent column settings. Reload keys on the remembered code
 * and UOM: it skips repeat requests and binds the grid to BackOrder's dtblSOPO table. The control
 * owns the BackOrder instance and disposes it with itself.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using System.Drawing;

namespace CYDETOR.TelroNex.Stock.StockLevel
{
    public class UCBackOrderDetail : DevExpress.XtraEditors.XtraUserControl
    {
        DBSetting myDBSetting;
        /// <summary>
        /// Code and UOM of the last successful load; Reload compares against them to skip repeats,
        /// and ToolTipInfo reads them.
        /// </summary>
        string myItemCode;
        string myUOM;
        /// <summary>
        /// Null until Initialize runs and again after Dispose; IsInitialize reports exactly this.
        /// </summary>
        BackOrder myBackOrder;
        /// <summary>
        /// Records which mouse button went down, so the double-click handler can ignore clicks that
        /// are not left-button clicks.
        /// </summary>
        MouseDownHelper myMouseDownHelper;

        public string ToolTipInfo
        {
            get
            {
                string s = Localizer.GetString(UCBackOrderDetailLocalizedId.ShowMessage_NoItemCodeAndUOM);
                // An empty code selects the no-item message; UOM alone is not checked.
                if (myItemCode.Length > 0)
                {
                    s = Localizer.GetString(UCBackOrderDetailLocalizedId.ShowMessage_ItemCodeAndUOM,
                        myItemCode, myUOM);
                }
                return s;
            }
        }

        public UCBackOrderDetail()
        {
            InitializeComponent();

            myItemCode = string.Empty;
            myUOM = string.Empty;

            myMouseDownHelper = new MouseDownHelper();
            // The helper has to be attached to the view before double-clicks arrive, or
            // IsLeftMouseDown has nothing to report.
            myMouseDownHelper.Init(gvBackOrder);

            GridViewUtils.EnableRightMouseDownAsRowSelect(gvBackOrder);
        }

        public UCBackOrderDetail(System.ComponentModel.IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// BackOrder must exist before Reload, because Reload returns at once while it is null. If
        /// itemCode and UOM are both empty, Reload treats them as unchanged and never sets a data
        /// source.
        /// </summary>
        public void Initialize(DBSetting dbSetting, string itemCode, string UOM)
        {
            myDBSetting = dbSetting;
            myBackOrder = BackOrder.Create(myDBSetting);

            Reload(itemCode, UOM);

            new CustomizeGridLayout(myDBSetting, this.Name, gvBackOrder);

            InitializeFormControls();

            // With multi-UOM enabled, the seven quantity columns get two extra decimal places.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                ColumnViewUtils.SetExtraDecimal(
                    2,
                    colPOQty,
                    colSOQty,
                    colAOQty,
                    colPosQty,
                    colBalQty,
                    colCSGNBalQty,
                    colAfterCSGNBalQty
                    );
            }
            // The AO quantity column is shown only when the BOM module is enabled.
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable)
            {
                colAOQty.Visible = false;
            }
        }

        /// <summary>
        /// Gives each quantity field the "Quantity" format and DocDate the "Date" format, then
        /// applies them to the controls inside this control.
        /// </summary>
        private void InitializeFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting, false);
            formControlUtil.AddField("SOQty", "Quantity");
            formControlUtil.AddField("POQty", "Quantity");
            formControlUtil.AddField("AOQty", "Quantity");
            formControlUtil.AddField("PosQty", "Quantity");
            formControlUtil.AddField("BalQty", "Quantity");
            formControlUtil.AddField("CSGNBalQty", "Quantity");
            formControlUtil.AddField("AfterCSGNBalQty", "Quantity");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.InitControls(this);
        }

        public bool IsInitialize
        {
            get
            {
                return myBackOrder != null;
            }
        }

        /// <summary>
        /// Clears only the remembered key and leaves the grid as it is. The next Reload with the
        /// previous values then fetches again instead of being skipped.
        /// </summary>
        public void SetFilterToBlank()
        {
            myItemCode = string.Empty;
            myUOM = string.Empty;
        }

        /// <summary>
        /// For example, Reload("A", "PCS") followed by the same call again fetches data only the
        /// first time.
        /// </summary>
        public void Reload(string itemCode, string UOM)
        {
            if (!IsInitialize)
                return;

            if (itemCode == myItemCode && UOM == myUOM)
                return;
            myItemCode = itemCode;
            myUOM = UOM;

            try
            {
                myBackOrder.DetailStockBalance(myItemCode, myUOM);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                // Clearing the key lets a retry with the same values reach the database. The grid
                // keeps whatever it was bound to before.
                myItemCode = string.Empty;
                myUOM = string.Empty;
                return;
            }

            // Binding happens only after a successful fetch, so a failed fetch never replaces the
            // grid's rows.
            grdctrBackOder.DataSource = myBackOrder.dtblSOPO.DefaultView;
        }

        private void gvBackOrder_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            // Opening a document needs all three conditions: a left-button click, a hit inside a
            // data row, and the SYS_BHV_DRILLDOWN access right.
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
                if (Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)grdctrBackOder.FocusedView;
            DataRow dr = view.GetDataRow(view.FocusedRowHandle);
            if (view.FocusedRowHandle == 0)
                return;

            if (dr != null)
            {
                // Only the values SO, PO and AO are passed on; any other type shows the
                // invalid-type error and opens nothing.
                string type = dr["Type"].ToString();

                if (type == "SO")
                {
                    type = "SO";
                }
                else if (type == "PO")
                {
                    type = "PO";
                }
                else if (type == "AO")
                {
                    type = "AO";
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(UCBackOrderDetailLocalizedId.ErrorMessage_InvalidFileType));
                    return;
                }
                // The row's DocKey, read as a long, and its type together select the document to
                // open.
                long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                DocumentDispatcher.Open(myDBSetting, type, docKey);
            }
            else
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(UCBackOrderDetailLocalizedId.ErrorMessage_InvalidFileType));
            }
        }

        /// <summary>
        /// Setting myBackOrder to null after disposing it makes IsInitialize false, so later Reload
        /// calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                if (myBackOrder != null)
                {
                    myBackOrder.Dispose();
                    myBackOrder = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl grdctrBackOder;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBackOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colAfterCSGNBalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colAOQty;
        private DevExpress.XtraGrid.Columns.GridColumn colBalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCSGNBalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPOQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPosQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colSOQty;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colYourPONo;

        /// <summary>
        /// Builds a read-only grid with view-level sort and filter turned off and a footer that
        /// shows each quantity column's summary; the summary types come from resources. Columns
        /// bind by FieldName to the fetched table, so colCode reads AccNo and colDueDate reads
        /// DeliveryDate.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCBackOrderDetail));
            this.grdctrBackOder = new DevExpress.XtraGrid.GridControl();
            this.gvBackOrder = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourPONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstimatedDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSOQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPOQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAOQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPosQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCSGNBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAfterCSGNBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdctrBackOder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBackOrder)).BeginInit();
            this.SuspendLayout();
            // grdctrBackOder
            resources.ApplyResources(this.grdctrBackOder, "grdctrBackOder");
            this.grdctrBackOder.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grdctrBackOder.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grdctrBackOder.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdctrBackOder.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grdctrBackOder.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grdctrBackOder.MainView = this.gvBackOrder;
            this.grdctrBackOder.Name = "grdctrBackOder";
            this.grdctrBackOder.UseEmbeddedNavigator = true;
            this.grdctrBackOder.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBackOrder});
            // gvBackOrder
            this.gvBackOrder.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.ColumnFilterButton.BackColor")));
            this.gvBackOrder.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.ColumnFilterButton.BorderColor")));
            this.gvBackOrder.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.ColumnFilterButton.ForeColor")));
            this.gvBackOrder.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvBackOrder.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvBackOrder.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvBackOrder.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvBackOrder.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvBackOrder.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.Empty.BackColor")));
            this.gvBackOrder.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.Empty.BackColor2")));
            this.gvBackOrder.Appearance.Empty.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.EvenRow.BackColor")));
            this.gvBackOrder.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.EvenRow.BorderColor")));
            this.gvBackOrder.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.EvenRow.ForeColor")));
            this.gvBackOrder.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvBackOrder.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FilterCloseButton.BackColor")));
            this.gvBackOrder.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FilterCloseButton.BorderColor")));
            this.gvBackOrder.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FilterCloseButton.ForeColor")));
            this.gvBackOrder.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvBackOrder.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FilterPanel.BackColor")));
            this.gvBackOrder.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FilterPanel.BackColor2")));
            this.gvBackOrder.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FilterPanel.ForeColor")));
            this.gvBackOrder.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FixedLine.BackColor")));
            this.gvBackOrder.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FocusedCell.BackColor")));
            this.gvBackOrder.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FocusedCell.ForeColor")));
            this.gvBackOrder.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FocusedRow.BackColor")));
            this.gvBackOrder.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FocusedRow.ForeColor")));
            this.gvBackOrder.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FooterPanel.BackColor")));
            this.gvBackOrder.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FooterPanel.BorderColor")));
            this.gvBackOrder.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.FooterPanel.ForeColor")));
            this.gvBackOrder.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvBackOrder.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.GroupButton.BackColor")));
            this.gvBackOrder.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.GroupButton.BorderColor")));
            this.gvBackOrder.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvBackOrder.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.GroupFooter.BackColor")));
            this.gvBackOrder.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.GroupFooter.BorderColor")));
            this.gvBackOrder.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.GroupFooter.ForeColor")));
            this.gvBackOrder.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvBackOrder.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.GroupPanel.BackColor")));
            this.gvBackOrder.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.GroupPanel.BackColor2")));
            this.gvBackOrder.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.GroupPanel.ForeColor")));
            this.gvBackOrder.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.GroupRow.BackColor")));
            this.gvBackOrder.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.GroupRow.BorderColor")));
            this.gvBackOrder.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.GroupRow.ForeColor")));
            this.gvBackOrder.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvBackOrder.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.HeaderPanel.BackColor")));
            this.gvBackOrder.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.HeaderPanel.BorderColor")));
            this.gvBackOrder.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.HeaderPanel.ForeColor")));
            this.gvBackOrder.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvBackOrder.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.HideSelectionRow.BackColor")));
            this.gvBackOrder.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.HideSelectionRow.ForeColor")));
            this.gvBackOrder.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.HorzLine.BackColor")));
            this.gvBackOrder.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.HorzLine.BorderColor")));
            this.gvBackOrder.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvBackOrder.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.OddRow.BackColor")));
            this.gvBackOrder.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.OddRow.BorderColor")));
            this.gvBackOrder.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.OddRow.ForeColor")));
            this.gvBackOrder.Appearance.OddRow.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvBackOrder.Appearance.OddRow.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.Preview.BackColor")));
            this.gvBackOrder.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvBackOrder.Appearance.Preview.Font")));
            this.gvBackOrder.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.Preview.ForeColor")));
            this.gvBackOrder.Appearance.Preview.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.Preview.Options.UseFont = true;
            this.gvBackOrder.Appearance.Preview.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.Row.BackColor")));
            this.gvBackOrder.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.Row.ForeColor")));
            this.gvBackOrder.Appearance.Row.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.Row.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.RowSeparator.BackColor")));
            this.gvBackOrder.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.RowSeparator.BackColor2")));
            this.gvBackOrder.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.SelectedRow.BackColor")));
            this.gvBackOrder.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.SelectedRow.ForeColor")));
            this.gvBackOrder.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvBackOrder.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.TopNewRow.BackColor")));
            this.gvBackOrder.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.VertLine.BackColor")));
            this.gvBackOrder.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBackOrder.Appearance.VertLine.BorderColor")));
            this.gvBackOrder.Appearance.VertLine.Options.UseBackColor = true;
            this.gvBackOrder.Appearance.VertLine.Options.UseBorderColor = true;
            this.gvBackOrder.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocKey,
            this.colType,
            this.colDocNo,
            this.colYourPONo,
            this.colDocDate,
            this.colCode,
            this.colCompanyName,
            this.colDueDate,
            this.colEstimatedDueDate,
            this.colRate,
            this.colSOQty,
            this.colPOQty,
            this.colAOQty,
            this.colPosQty,
            this.colBalQty,
            this.colCSGNBalQty,
            this.colAfterCSGNBalQty});
            this.gvBackOrder.GridControl = this.grdctrBackOder;
            this.gvBackOrder.Name = "gvBackOrder";
            this.gvBackOrder.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvBackOrder.OptionsBehavior.Editable = false;
            this.gvBackOrder.OptionsCustomization.AllowFilter = false;
            this.gvBackOrder.OptionsCustomization.AllowSort = false;
            this.gvBackOrder.OptionsView.EnableAppearanceEvenRow = true;
            this.gvBackOrder.OptionsView.EnableAppearanceOddRow = true;
            this.gvBackOrder.OptionsView.ShowFooter = true;
            this.gvBackOrder.OptionsView.ShowGroupPanel = false;
            this.gvBackOrder.DoubleClick += new System.EventHandler(this.gvBackOrder_DoubleClick);
            // colDocKey
            resources.ApplyResources(this.colDocKey, "colDocKey");
            this.colDocKey.FieldName = "DocKey";
            this.colDocKey.Name = "colDocKey";
            this.colDocKey.OptionsColumn.AllowEdit = false;
            this.colDocKey.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // colType
            resources.ApplyResources(this.colType, "colType");
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.OptionsColumn.AllowEdit = false;
            this.colType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colType.OptionsFilter.AllowFilter = false;
            // colDocNo
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            this.colDocNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colDocNo.OptionsFilter.AllowFilter = false;
            // colYourPONo
            resources.ApplyResources(this.colYourPONo, "colYourPONo");
            this.colYourPONo.FieldName = "YourPONo";
            this.colYourPONo.Name = "colYourPONo";
            // colDocDate
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            this.colDocDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colDocDate.OptionsFilter.AllowFilter = false;
            // colCode
            resources.ApplyResources(this.colCode, "colCode");
            this.colCode.FieldName = "AccNo";
            this.colCode.Name = "colCode";
            this.colCode.OptionsColumn.AllowEdit = false;
            this.colCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colCode.OptionsFilter.AllowFilter = false;
            // colCompanyName
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            this.colCompanyName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colCompanyName.OptionsFilter.AllowFilter = false;
            // colDueDate
            resources.ApplyResources(this.colDueDate, "colDueDate");
            this.colDueDate.FieldName = "DeliveryDate";
            this.colDueDate.Name = "colDueDate";
            this.colDueDate.OptionsColumn.AllowEdit = false;
            this.colDueDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colDueDate.OptionsFilter.AllowFilter = false;
            // colEstimatedDueDate
            resources.ApplyResources(this.colEstimatedDueDate, "colEstimatedDueDate");
            this.colEstimatedDueDate.FieldName = "EstimatedDeliveryDate";
            this.colEstimatedDueDate.Name = "colEstimatedDueDate";
            // colRate
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            // colSOQty
            resources.ApplyResources(this.colSOQty, "colSOQty");
            this.colSOQty.FieldName = "SOQty";
            this.colSOQty.Name = "colSOQty";
            this.colSOQty.OptionsColumn.AllowEdit = false;
            this.colSOQty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colSOQty.OptionsFilter.AllowFilter = false;
            this.colSOQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSOQty.Summary"))))});
            // colPOQty
            resources.ApplyResources(this.colPOQty, "colPOQty");
            this.colPOQty.FieldName = "POQty";
            this.colPOQty.Name = "colPOQty";
            this.colPOQty.OptionsColumn.AllowEdit = false;
            this.colPOQty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPOQty.OptionsFilter.AllowFilter = false;
            this.colPOQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPOQty.Summary"))))});
            // colAOQty
            resources.ApplyResources(this.colAOQty, "colAOQty");
            this.colAOQty.FieldName = "AOQty";
            this.colAOQty.Name = "colAOQty";
            this.colAOQty.OptionsColumn.AllowEdit = false;
            this.colAOQty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colAOQty.OptionsColumn.ReadOnly = true;
            this.colAOQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colAOQty.Summary"))))});
            // colPosQty
            resources.ApplyResources(this.colPosQty, "colPosQty");
            this.colPosQty.FieldName = "PosQty";
            this.colPosQty.Name = "colPosQty";
            this.colPosQty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPosQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPosQty.Summary"))))});
            // colBalQty
            resources.ApplyResources(this.colBalQty, "colBalQty");
            this.colBalQty.FieldName = "BalQty";
            this.colBalQty.Name = "colBalQty";
            this.colBalQty.OptionsColumn.AllowEdit = false;
            this.colBalQty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colBalQty.OptionsFilter.AllowFilter = false;
            // colCSGNBalQty
            resources.ApplyResources(this.colCSGNBalQty, "colCSGNBalQty");
            this.colCSGNBalQty.FieldName = "CSGNBalQty";
            this.colCSGNBalQty.Name = "colCSGNBalQty";
            this.colCSGNBalQty.OptionsColumn.AllowEdit = false;
            this.colCSGNBalQty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colCSGNBalQty.OptionsFilter.AllowFilter = false;
            // colAfterCSGNBalQty
            resources.ApplyResources(this.colAfterCSGNBalQty, "colAfterCSGNBalQty");
            this.colAfterCSGNBalQty.FieldName = "AfterCSGNBalQty";
            this.colAfterCSGNBalQty.Name = "colAfterCSGNBalQty";
            this.colAfterCSGNBalQty.OptionsColumn.AllowEdit = false;
            this.colAfterCSGNBalQty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colAfterCSGNBalQty.OptionsFilter.AllowFilter = false;
            // UCBackOrderDetail
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.grdctrBackOder);
            this.Name = "UCBackOrderDetail";
            ((System.ComponentModel.ISupportInitialize)(this.grdctrBackOder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBackOrder)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
