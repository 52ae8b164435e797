/*
 * Runs an inquiry over item lines from sales, purchase and stock documents and shows the result in
 * a grid, with a plain-text summary of the criteria in a memo, plus preview, print and report
 * design. DocumentItemTransactionFormHelper owns the shared Criteria object. The constructor and
 * InitUserControls copy Criteria into the controls, SaveCriteria copies the controls back, and
 * each inquiry, preview or print calls SaveCriteria before using Criteria. Two criteria panels
 * exist, advanced and basic, and Criteria.AdvancedOptions decides which panel's date, group-by and
 * sort controls are read. Module settings hide project, department, location, sales and purchase
 * filters at startup and again whenever the module controller reports a change. The script hooks
 * OnFormInitialize and OnFormInquiry receive the nested event-argument classes, which expose the
 * form's panels, grid and DBSetting.
 */
namespace CYDETOR.TelroNex.Stock.DocumentItemTransaction
{
    using CYDETOR.TelroNex;
    using CYDETOR.Application;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.XtraUtils;
    using CYDETOR.Localization;
    using CYDETOR.TelroNex.Stock;
    using CYDETOR.TelroNex.GL;
    using CYDETOR.TelroNex.CommonAccounting;
    using CYDETOR.TelroNex.CommonForms;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
	using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using CYDETOR.TelroNex.Invoicing;
	
    /// <summary>
    /// Listing form for document item transactions. IsInquiry records whether an inquiry has run,
    /// so that preview and print can trigger one first when none has.
    /// </summary>
    [SingleInstanceThreadForm]
	public class FormDocumentItemTransactionListing : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Source of the access checks for preview, print and the design-report menu item. A
        /// listener on its AccessRight calls RefreshDesignReport again whenever rights change.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
		
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Script object created under the name "DocumentItemTransactionListing". FormInitialize
		/// and sbtnInquiry_Click call hooks on it by method name, passing a parameter-type array
		/// and an argument array.
		/// </summary>
		private ScriptObject myScriptObject;
		private DBSetting myDBSetting;
        /// <summary>
        /// Holds Criteria, the result table, ReportOption and the report data source. FormClosed
        /// sets it to null after saving its settings.
        /// </summary>
        private DocumentItemTransactionFormHelper myFormHelper;
        /// <summary>
        /// Starts false and is set to true only in sbtnInquiry_Click. It is never reset, so once an
        /// inquiry has run, later previews and prints skip the automatic inquiry.
        /// </summary>
        private bool IsInquiry;
		private BarManager barManager1;
		private Bar bar2;
		private BarSubItem barSubItem1;
		private BarButtonItem barBtnDesignReport;
		private BarButtonItem barButtonItem3;
		private BarButtonItem barButtonSwitch;
		private GridView gvItem;
		private GridColumn colDocDate;
		private GridColumn colDocType;
		private GridColumn colDocNo;
		private GridColumn colAccNo;
		private GridColumn colCompanyName;
		private GridColumn colProjNo;
		private GridColumn colDeptNo;
		private GridColumn colBatchNo;
		private GridColumn colItemCode;
		private GridColumn colDescription;
        private GridColumn colUOM;
        private GridColumn colItemGroup;
        private GridColumn colItemType;
        private GridColumn colLocation;
        private GridColumn colSerialNoList;
		private GridColumn colQty;
		private GridColumn colSmallestQty;
		private GridColumn colUnitPrice;
		private GridColumn colUnitCost;
		private GridColumn colDiscount;
		private GridColumn colSubTotal;
        private GridColumn colCancelled;
        /// <summary>
        /// Shows the string column Cancelled as a check box: "T" is checked, "F" is unchecked, and
        /// null is drawn as unchecked.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditCancelled;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;		
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupByLevel1;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label16;
        private UCAllDepartmentsSelector ucDepartmentSelector1;
        private System.Windows.Forms.Label label15;
        private UCAllProjectsSelector ucProjectSelector1;
        private System.Windows.Forms.Label label14;
        private UCLocationSelector ucLocationSelector1;
        private System.Windows.Forms.Label label13;
        private UCItemTypeSelector ucItemTypeSelector1;
        private System.Windows.Forms.Label label12;
        private UCItemGroupSelector ucItemGroupSelector1;
        private System.Windows.Forms.Label label9;
        private UCItemSelector ucItemSelector1;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.CheckEdit chkDO;
        private DevExpress.XtraEditors.CheckEdit chkPI;
        private DevExpress.XtraEditors.CheckEdit chkGR;
        private DevExpress.XtraEditors.CheckEdit chkDN;
        private DevExpress.XtraEditors.CheckEdit chkCN;
        private DevExpress.XtraEditors.CheckEdit chkCS;
        private DevExpress.XtraEditors.CheckEdit chkIV;
        private DevExpress.XtraEditors.CheckEdit chkCP;
        private DevExpress.XtraEditors.CheckEdit chkPR;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.CheckEdit chkIssue;
        private DevExpress.XtraEditors.CheckEdit chkReceive;
        private DevExpress.XtraEditors.CheckEdit chkTransfer;
        private DevExpress.XtraEditors.CheckEdit chkUOMConversion;
        private DevExpress.XtraEditors.CheckEdit chkAdjustment;
        private DevExpress.XtraEditors.CheckEdit chkWriteOff;
        private DevExpress.XtraEditors.PanelControl panelCriteriaBasic;
        private DevExpress.XtraEditors.SimpleButton sbtnAdvOptions;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteriaBasic;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupByLevel2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.DateEdit dateEditToBasic;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.DateEdit dateEditFromBasic;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupByLevel2Basic;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label20;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupByLevel1Basic;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortByBasic;
        private System.Windows.Forms.Label label7;
        private UCAllDepartmentsSelector ucDepartmentSelector2;
        private System.Windows.Forms.Label label8;
        private UCAllProjectsSelector ucProjectSelector2;
        private UCInvoiceSelector ucInvoiceSelector1;
        private UCDebitNoteSelector ucDebitNoteSelector1;
        private UCCreditNoteSelector ucCreditNoteSelector1;
        private UCDeliveryOrderSelector ucDeliveryOrderSelector1;
        private UCCashSaleSelector ucCashSaleSelector1;
        private UCPurchaseReturnSelector ucPurchaseReturnSelector1;
        private UCGoodsReceiveSelector ucGoodsReceiveSelector1;
        private UCCashPurchaseSelector ucCashPurchaseSelector1;
        private UCPurchaseInvoiceSelector ucPurchaseInvoiceSelector1;
        private UCStockAdjustmentSelector ucStockAdjustmentSelector1;
        private UCStockWriteOffSelector ucStockWriteOffSelector1;
        private UCStockUOMConversionSelector ucStockUOMConversionSelector1;
        private UCStockTransferSelector ucStockTransferSelector1;
        private UCStockReceiveSelector ucStockReceiveSelector1;
        private UCStockIssueSelector ucStockIssueSelector1;
        /// <summary>
        /// Grid right-click menu with the single item MenuItem1. Clicking that item opens the
        /// document of the focused row through ViewDocument.
        /// </summary>
        internal System.Windows.Forms.ContextMenu ContextMenu1;
        internal System.Windows.Forms.MenuItem MenuItem1;
        /// <summary>
        /// Each of these panels wraps one label and its selector, so SetModuleFeature can hide or
        /// move the pair as one unit when a module is off.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelProject2;
        private DevExpress.XtraEditors.PanelControl panelDept2;
        private DevExpress.XtraEditors.PanelControl panelLocation1;
        private DevExpress.XtraEditors.PanelControl panelDept1;
        private DevExpress.XtraEditors.PanelControl panelProject1;
        private UCDeliveryReturnSelector ucDeliveryReturnSelector1;
        private DevExpress.XtraEditors.CheckEdit chkDR;
        private UCGoodsReturnSelector ucGoodsReturnSelector1;
        private DevExpress.XtraEditors.CheckEdit chkGT;
        private System.Windows.Forms.Label lblCancelled;
        /// <summary>
        /// Lists the CancelledDocumentOption strings. Its SelectedIndex is cast straight to that
        /// enum, so the item order must match the enum's numeric values.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
         
        public FormDocumentItemTransactionListing(DBSetting dbSetting)
		{
            // InitializeComponent must run first, because every later line reads or writes
            // controls it creates.
            InitializeComponent();
            FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myScriptObject = ScriptManager.CreateObject(dbSetting, "DocumentItemTransactionListing");
            myFormHelper = new DocumentItemTransactionFormHelper(myDBSetting);
            // SaveCriteria and SortByOption cast SelectedIndex straight to these enums, so each
            // combo's item order must follow the enum's numeric order. For example, the third item
            // must be the value 2.
            cbEditGroupByLevel1.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DocumentItemTransactionListingGroupByOption)));
            cbEditGroupByLevel2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DocumentItemTransactionListingGroupByOption)));
            cbEditGroupByLevel1Basic.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DocumentItemTransactionListingGroupByOption)));
            cbEditGroupByLevel2Basic.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DocumentItemTransactionListingGroupByOption)));
            cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DocumentItemTransactionListingSortByOption)));
            cbEditSortByBasic.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DocumentItemTransactionListingSortByOption)));
            cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            // Design Report stays disabled until an inquiry has run, because sbtnInquiry_Click is
            // the only place that enables it. Its visibility is set separately by
            // RefreshDesignReport from the user's access right.
            barBtnDesignReport.Enabled = false;
            // Uses the same report-type name that previewButton1_Preview and printButton1_Print
            // pass to ReportTool, so the buttons and the report calls refer to the same report.
            previewButton1.ReportType = "Document Item Transaction Listing";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "Document Item Transaction Listing";
            printButton1.SetDBSetting(myDBSetting);
            // Both date pairs default to the first day of the current month through today. For
            // example, on the 17th the range covers the 1st through the 17th of that month.
            DateTime systemDate = DateTime.Today;
            DateTime firstDayDate = new DateTime(systemDate.Year, systemDate.Month, 1);
            this.dateEditFrom.DateTime = firstDayDate;
            this.dateEditTo.DateTime = systemDate;
            this.dateEditFromBasic.DateTime = firstDayDate;
            this.dateEditToBasic.DateTime = systemDate;

            // The OnFormInitialize script hook runs before any criteria are copied into the
            // controls. Anything the script sets on those controls may be overwritten by the
            // InitUserControls call that follows.
            FormInitialize();
            // InitUserControls must run before SetModuleFeature. SetModuleFeature unchecks sales
            // and purchase document types and resets their selectors when those modules are off,
            // and that has to override the values loaded from Criteria, not be overwritten by
            // them.
            this.InitUserControls();
            this.InitializeFormControl();
            this.SetModuleFeature();
            // Module changes arrive through InvokeModuleFeature, which queues SetModuleFeature on
            // the UI thread rather than running it inside the listener call.
            ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(this.InvokeModuleFeature),this);
            // Built with the form's Name and the grid view. The instance is not kept in a field.
            new CustomizeGridLayout(myDBSetting, this.Name, gvItem);
			// Sets the initial visibility of the design-report item. The listener on the next line
			// repeats this whenever access rights change.
			RefreshDesignReport();
			myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(DocumentItemTransactionString.OpenedDocumentItemTransactionListingWindow, myUserAuthentication.LoginUserID), "");
            
		}
		
        /// <summary>
        /// Copies Criteria into whichever panel is active and shows only that panel. It also loads
        /// the document-type check boxes and their number selectors, which both modes share.
        /// </summary>
        private void InitUserControls()
        {
            // In advanced mode the item, item group, item type and location selectors are
            // initialized as well. In basic mode only the second project and department selectors
            // are initialized, because the basic panel has no other filter selectors.
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                this.barButtonSwitch.Caption = Localizer.GetString(DocumentItemTransactionString.BasicOptions);
                this.panelCriteria.Visible = true;
                this.panelCriteriaBasic.Visible = false;
                // This cast is the inverse of the cast in SaveCriteria. An enum value of 2 selects
                // the third item in the combo.
                cbEditGroupByLevel1.SelectedIndex = (int)myFormHelper.Criteria.GroupByLevel1;
                cbEditGroupByLevel2.SelectedIndex = (int)myFormHelper.Criteria.GroupByLevel2;
                cbEditSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                chkEditShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;

                this.ucProjectSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ProjectFilter);
                this.ucDepartmentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DepartmentFilter);
                this.ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemFilter);
                this.ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
                this.ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
                this.ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);
            }
            else
            {
                this.barButtonSwitch.Caption = Localizer.GetString(DocumentItemTransactionString.AdvancedOptions);
                this.panelCriteria.Visible = false;
                this.panelCriteriaBasic.Visible = true;
                cbEditGroupByLevel1Basic.SelectedIndex = (int)myFormHelper.Criteria.GroupByLevel1;
                cbEditGroupByLevel2Basic.SelectedIndex = (int)myFormHelper.Criteria.GroupByLevel2;
                cbEditSortByBasic.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                chkEditShowCriteriaBasic.Checked = myFormHelper.Criteria.IsShowCriteria;

                this.ucProjectSelector2.Initialize(myDBSetting, myFormHelper.Criteria.ProjectFilter);
                this.ucDepartmentSelector2.Initialize(myDBSetting, myFormHelper.Criteria.DepartmentFilter);
            }

            // These check boxes sit on the advanced panel's tab pages, yet both modes use them. In
            // basic mode they are changed only through sbtnAdvOptions_Click.
            chkDO.Checked = myFormHelper.Criteria.DeliveryOrder;
            chkIV.Checked = myFormHelper.Criteria.Invoice;
            chkCS.Checked = myFormHelper.Criteria.CashSale;
            chkCN.Checked = myFormHelper.Criteria.CreditNote;
            chkDN.Checked = myFormHelper.Criteria.DebitNote;
            chkDR.Checked = myFormHelper.Criteria.DeliveryReturn;

            chkGR.Checked = myFormHelper.Criteria.GoodsReceivedNote;
            chkPI.Checked = myFormHelper.Criteria.PurchaseInvoice;
            chkCP.Checked = myFormHelper.Criteria.CashPurchase;
            chkPR.Checked = myFormHelper.Criteria.PurchaseReturn;
            chkGT.Checked = myFormHelper.Criteria.GoodsReturn;

            chkAdjustment.Checked = myFormHelper.Criteria.StockAdjustment;
            chkIssue.Checked = myFormHelper.Criteria.StockIssue;
            chkReceive.Checked = myFormHelper.Criteria.StockReceive;
            chkTransfer.Checked = myFormHelper.Criteria.StockTransfer;
            chkUOMConversion.Checked = myFormHelper.Criteria.StockUOMConversion;
            chkWriteOff.Checked = myFormHelper.Criteria.StockWriteOff;

            // Each document-number selector gets its filter object from Criteria, whatever the
            // mode.
            this.ucDeliveryOrderSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DeliveryOrderNoFilter);
            this.ucInvoiceSelector1.Initialize(myDBSetting, myFormHelper.Criteria.InvoiceNoFilter);
            this.ucCashSaleSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CashSaleNoFilter);
            this.ucCreditNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditNoteNoFilter);
            this.ucDebitNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebitNoteNoFilter);
            this.ucDeliveryReturnSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DeliveryReturnNoFilter);

            this.ucGoodsReceiveSelector1.Initialize(myDBSetting, myFormHelper.Criteria.GoodsReceivedNoteNoFilter);
            this.ucPurchaseInvoiceSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseInvoiceNoFilter);
            this.ucCashPurchaseSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CashPurchaseNoFilter);
            this.ucPurchaseReturnSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseReturnNoFilter);
            this.ucGoodsReturnSelector1.Initialize(myDBSetting, myFormHelper.Criteria.GoodsReturnNoFilter);

            this.ucStockAdjustmentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AdjustmentNoFilter);
            this.ucStockIssueSelector1.Initialize(myDBSetting, myFormHelper.Criteria.IssueNoFilter);
            this.ucStockReceiveSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ReceiveNoFilter);
            this.ucStockTransferSelector1.Initialize(myDBSetting, myFormHelper.Criteria.TransferNoFilter);
            this.ucStockUOMConversionSelector1.Initialize(myDBSetting, myFormHelper.Criteria.UOMConversionNoFilter);
            this.ucStockWriteOffSelector1.Initialize(myDBSetting, myFormHelper.Criteria.WriteOffNoFilter);

            // Setting Checked above raises CheckedChanged only when the value actually changes.
            // These lines make the enabled state match the check box even when the loaded value
            // equals the current one.
            this.ucDeliveryOrderSelector1.Enabled = chkDO.Checked;
            this.ucInvoiceSelector1.Enabled = chkIV.Checked;
            this.ucCashSaleSelector1.Enabled = chkCS.Checked;
            this.ucCreditNoteSelector1.Enabled = chkCN.Checked;
            this.ucDebitNoteSelector1.Enabled = chkDN.Checked;
            this.ucDeliveryReturnSelector1.Enabled = chkDR.Checked;

            this.ucGoodsReceiveSelector1.Enabled = chkGR.Checked;
            this.ucPurchaseInvoiceSelector1.Enabled = chkPI.Checked;
            this.ucCashPurchaseSelector1.Enabled = chkCP.Checked;
            this.ucPurchaseReturnSelector1.Enabled = chkPR.Checked;
            this.ucGoodsReturnSelector1.Enabled = chkGT.Checked;

            this.ucStockAdjustmentSelector1.Enabled = chkAdjustment.Checked;
            this.ucStockIssueSelector1.Enabled = chkIssue.Checked;
            this.ucStockReceiveSelector1.Enabled = chkReceive.Checked;
            this.ucStockTransferSelector1.Enabled = chkTransfer.Checked;
            this.ucStockUOMConversionSelector1.Enabled = chkUOMConversion.Checked;
            this.ucStockWriteOffSelector1.Enabled = chkWriteOff.Checked;
            // Casts the enum to an index in the same way as the group-by combos. This depends on
            // the item order set in the constructor.
            this.cbCancelledOption.SelectedIndex = ((int)myFormHelper.Criteria.IsPrintCancelled);
        }

        /// <summary>
        /// Pairs each grid field name with a format category name (Date, Quantity, Price, Cost,
        /// Currency), then calls InitControls on this form.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("SmallestQty", "Quantity");
            formControlUtil.AddField("UnitPrice", "Price");
            formControlUtil.AddField("UnitCost", "Cost");
            formControlUtil.AddField("SubTotal", "Currency");
            formControlUtil.InitControls(this);
        }
		
        /// <summary>
        /// Builds the event arguments and runs the OnFormInitialize script hook. The Type array
        /// names FormInitializeEventArgs as the parameter type to match.
        /// </summary>
        private void FormInitialize()
		{
			FormInitializeEventArgs e = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }
		
        /// <summary>
        /// Copies the active panel's display options and the shared document-type flags into
        /// Criteria. Dates are not stored here; sbtnInquiry_Click passes them to Inquire directly.
        /// </summary>
        private void SaveCriteria()
        {
            // Reads only the combos of the current mode, so values left in the hidden panel's
            // combos are ignored.
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                myFormHelper.Criteria.IsShowCriteria = chkEditShowCriteria.Checked;
                myFormHelper.Criteria.GroupByLevel1 = (DocumentItemTransactionListingGroupByOption)cbEditGroupByLevel1.SelectedIndex;
                myFormHelper.Criteria.GroupByLevel2 = (DocumentItemTransactionListingGroupByOption)cbEditGroupByLevel2.SelectedIndex;
                myFormHelper.Criteria.SortBy = (DocumentItemTransactionListingSortByOption)cbEditSortBy.SelectedIndex;
            }
            else
            {
                myFormHelper.Criteria.IsShowCriteria = chkEditShowCriteriaBasic.Checked;
                myFormHelper.Criteria.GroupByLevel1 = (DocumentItemTransactionListingGroupByOption)cbEditGroupByLevel1Basic.SelectedIndex;
                myFormHelper.Criteria.GroupByLevel2 = (DocumentItemTransactionListingGroupByOption)cbEditGroupByLevel2Basic.SelectedIndex;
                myFormHelper.Criteria.SortBy = (DocumentItemTransactionListingSortByOption)cbEditSortByBasic.SelectedIndex;
            }

            myFormHelper.Criteria.DeliveryOrder = chkDO.Checked;
            myFormHelper.Criteria.Invoice = chkIV.Checked;
            myFormHelper.Criteria.CashSale = chkCS.Checked;
            myFormHelper.Criteria.CreditNote = chkCN.Checked;
            myFormHelper.Criteria.DebitNote = chkDN.Checked;
            myFormHelper.Criteria.DeliveryReturn = chkDR.Checked;

            myFormHelper.Criteria.GoodsReceivedNote = chkGR.Checked;
            myFormHelper.Criteria.PurchaseInvoice = chkPI.Checked;
            myFormHelper.Criteria.CashPurchase = chkCP.Checked;
            myFormHelper.Criteria.PurchaseReturn = chkPR.Checked;
            myFormHelper.Criteria.GoodsReturn = chkGT.Checked;

            myFormHelper.Criteria.StockAdjustment = chkAdjustment.Checked;
            myFormHelper.Criteria.StockIssue = chkIssue.Checked;
            myFormHelper.Criteria.StockReceive = chkReceive.Checked;
            myFormHelper.Criteria.StockTransfer = chkTransfer.Checked;
            myFormHelper.Criteria.StockUOMConversion = chkUOMConversion.Checked;
            myFormHelper.Criteria.StockWriteOff = chkWriteOff.Checked;
            // When nothing is selected, SelectedIndex is -1, and that number is cast to the enum
            // unchanged.
            myFormHelper.Criteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;
        }

        /// <summary>
        /// Sorts the grid ascending on exactly one column, chosen by position. The enum value is
        /// used as an index into colName: value 3 sorts ItemCode ascending and clears the sort on
        /// the other five columns. A value outside 0 to 5 clears all six sorts. The array order
        /// must therefore match the sort enum's order.
        /// </summary>
        private void SortByOption()
        {
            // Reads the sort combo of the active mode, matching the panel that SaveCriteria reads.
            DocumentItemTransactionListingSortByOption sortBy = (DocumentItemTransactionListingSortByOption)(myFormHelper.Criteria.AdvancedOptions ? cbEditSortBy.SelectedIndex : cbEditSortByBasic.SelectedIndex);

            string[] colName = new string[] { "DocDate", "DocType", "AccNo", "ItemCode", "ProjNo", "DeptNo" };
            for (int i = 0; i < colName.Length; i++)
            {
                string col = colName[i];
                gvItem.Columns[col].SortOrder = (i == (int)sortBy) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }
        }
		
		/// <summary>
		/// Shows the design-report menu item only when the user has the TOOLS_RPT_SHOW right.
		/// </summary>
		private void RefreshDesignReport()
		{
			bool enable = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			this.barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(enable);
		}
		
		/// <summary>
		/// BeginInvoke queues SetModuleFeature on the form's UI thread and returns without waiting.
		/// The listener callback itself never touches the controls.
		/// </summary>
		private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the project, department and location filters according to the modules
        /// that are enabled, and moves the remaining panels up to close gaps. It also hides the
        /// sales or purchase tab and clears its document-type choices when that module is off.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            // Hold pixel positions converted from 96-DPI design coordinates by the ratio
            // AutoScaleDimensions/96.
            int x = 0;
            int y = 0;
            int pLoc1 = 0;
            int pLoc2 = 0;
            // The advanced panel stacks project, department and location. The vertical slots used
            // here are 94 and 117, both at x = 3.
            if (myFormHelper.Criteria.AdvancedOptions == true)
            {
                if (!moduleController.Project.Enable)
                {
                    panelProject1.Visible = false;
                }
                else
                {
                    panelProject1.Visible = true;
                }

                if (!moduleController.Department.Enable)
                {
                    panelDept1.Visible = false;                    
                }
                else
                {
                    panelDept1.Visible = true;
                }
                if (!moduleController.MultiLocationStock.Enable)
                {
                    panelLocation1.Visible = false;
                }
                else
                {
                    panelLocation1.Visible = true;
                }

                // Project off, department and location on: department moves up to project's slot
                // and location moves to department's slot. With a height of 120, 120/96*94 =
                // 117.5, and Math.Round takes that to 118, its default rounding going to the even
                // number. The width gives 120/96*3 = 3.75, which rounds to 4.
                if (!moduleController.Project.Enable && moduleController.Department.Enable && moduleController.MultiLocationStock.Enable)
                {
                    x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 3));
                    y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 94));
                    panelDept1.Location = new System.Drawing.Point(x, y);

                    pLoc1 = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 3));
                    pLoc2 = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 117));
                    panelLocation1.Location = new System.Drawing.Point(pLoc1, pLoc2);
                }
                else if (!moduleController.Project.Enable && !moduleController.Department.Enable && moduleController.MultiLocationStock.Enable)
                {
                    pLoc1 = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 3));
                    pLoc2 = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 94));
                    panelLocation1.Location = new System.Drawing.Point(pLoc1, pLoc2);
                }
                else if (!moduleController.Project.Enable && moduleController.Department.Enable && !moduleController.MultiLocationStock.Enable)
                {
                    x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 3));
                    y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 94));
                    panelDept1.Location = new System.Drawing.Point(x, y);                    
                }
                else if (moduleController.Project.Enable && !moduleController.Department.Enable && moduleController.MultiLocationStock.Enable)
                {
                    pLoc1 = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 3));
                    pLoc2 = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 117));
                    panelLocation1.Location = new System.Drawing.Point(pLoc1, pLoc2);
                }
            }
            else if (myFormHelper.Criteria.AdvancedOptions == false)
            {
                if (!moduleController.Project.Enable)
                    panelProject2.Visible = false;
                else
                    panelProject2.Visible = true;

                if (!moduleController.Department.Enable)
                    panelDept2.Visible = false;
                else
                    panelDept2.Visible = true;

                // Project off, department on: the department panel moves up to the design position
                // (6, 50), scaled the same way as above.
                if (!moduleController.Project.Enable && moduleController.Department.Enable)
                {
                    x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 6));
                    y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 50));
                    panelDept2.Location = new System.Drawing.Point(x, y);                        
                }
            }            
            
            // Tab page 1 is xtraTabPage2, which holds the sales document types. Unchecking them
            // raises CheckedChanged and disables their selectors, and Reset clears their number
            // filters, so hidden types cannot reach the inquiry.
            if (!moduleController.Sales.Enable)
            {
                ((DevExpress.XtraTab.XtraTabPage)this.xtraTabControl1.TabPages[1]).PageVisible = false;
                this.chkDO.Checked = false;
                this.chkIV.Checked = false;
                this.chkCS.Checked = false;
                this.chkCN.Checked = false;
                this.chkDN.Checked = false;
                this.chkDR.Checked = false;

                ucDeliveryOrderSelector1.Reset();
                ucInvoiceSelector1.Reset();
                ucCashSaleSelector1.Reset();
                ucCreditNoteSelector1.Reset();
                ucDebitNoteSelector1.Reset();
                ucDeliveryReturnSelector1.Reset();
            }
            else
            {
                ((DevExpress.XtraTab.XtraTabPage)this.xtraTabControl1.TabPages[1]).PageVisible = true;
            }            
            // Tab page 2 is xtraTabPage3, which holds the purchase document types. They are
            // cleared the same way when the purchase module is off.
            if (!moduleController.Purchase.Enable)
            {
                ((DevExpress.XtraTab.XtraTabPage)this.xtraTabControl1.TabPages[2]).PageVisible = false;
                this.chkGR.Checked = false;
                this.chkPI.Checked = false;
                this.chkCP.Checked = false;
                this.chkPR.Checked = false;
                this.chkGT.Checked = false;

                ucGoodsReceiveSelector1.Reset();
                ucPurchaseInvoiceSelector1.Reset();
                ucCashPurchaseSelector1.Reset();
                ucPurchaseReturnSelector1.Reset();
                ucGoodsReturnSelector1.Reset();
            }
            else
            {
                ((DevExpress.XtraTab.XtraTabPage)this.xtraTabControl1.TabPages[2]).PageVisible = true;
            }
            
        }
		
		private void sbtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Validates the date range of the active mode, saves the criteria, runs the inquiry, binds
        /// the result, then logs the inquiry and runs the OnFormInquiry script hook.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            // The original cursor is saved here and restored on the last line of a completed
            // inquiry.
            Cursor oriCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The grid is unbound before validation, so a rejected date range leaves the grid
            // empty rather than showing old rows.
            this.gctrReport.DataSource = null;            
            DateTime fromDate;
            DateTime toDate;
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                // Date drops the time part, so only calendar days are compared. A from-date equal
                // to the to-date passes the check.
                fromDate = this.dateEditFrom.DateTime.Date;
                toDate = this.dateEditTo.DateTime.Date;                
                if (fromDate > toDate)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString( DocumentItemTransactionString.ErrorMessage_FromDateLargerThanToDate) );
                    this.dateEditFrom.Focus();
                    return;
                }
            }
            else
            {
                fromDate = this.dateEditFromBasic.DateTime.Date;
                toDate = this.dateEditToBasic.DateTime.Date;                
                if (fromDate > toDate)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentItemTransactionString.ErrorMessage_FromDateLargerThanToDate));
                    this.dateEditFromBasic.Focus();
                    return;
                }
            }
            // Criteria must match the controls before Inquire runs and before ReadableText and
            // ReadableTextArray are read below.
            SaveCriteria();

            // The seventeen flags are passed by position in this order: the sales types DO, IV,
            // CS, CN, DN, DR, then the purchase types GR, PI, CP, PR, GT, then the six stock
            // types. The order must match Inquire's parameter list.
            myFormHelper.Inquire(fromDate, toDate,
                chkDO.Checked,
                chkIV.Checked,
                chkCS.Checked,
                chkCN.Checked,
                chkDN.Checked,
                chkDR.Checked,
                chkGR.Checked,
                chkPI.Checked,
                chkCP.Checked,
                chkPR.Checked,
                chkGT.Checked,
                chkAdjustment.Checked,
                chkIssue.Checked,
                chkReceive.Checked,
                chkTransfer.Checked,
                chkUOMConversion.Checked,
                chkWriteOff.Checked);

            // The sort is applied after rebinding so the chosen column's sort order is set on the
            // newly bound data.
            this.gctrReport.DataSource = myFormHelper.DocumentItemTransactionTable;
            this.SortByOption();
            // The second result tab shows the criteria as lines of text, matching what was just
            // inquired.
            this.memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
            this.sbtnToggleOptions.Enabled = true;
            this.barBtnDesignReport.Enabled = true;
            // From here on, preview and print no longer trigger an inquiry themselves.
            IsInquiry = true;
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(DocumentItemTransactionString.InquiredDocumentItemTransactionListing, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
			// The script receives the same DataTable instance that is bound to the grid.
			FormInquiryEventArgs inquiryArgs = new FormInquiryEventArgs(this, myFormHelper.DocumentItemTransactionTable);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { inquiryArgs.GetType() }, new object[] { inquiryArgs });
            Cursor.Current = oriCursor;
        }
		
        /// <summary>
        /// Requires the preview right, runs an inquiry first if none has run, then previews the
        /// helper's report data source with the current criteria text.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_DOCITEMLISTING_PREVIEW", this))
                return;

            // PerformClick runs sbtnInquiry_Click synchronously, so the data exists before the
            // report is built.
            if (!IsInquiry)
            {
                sbtnInquiry.PerformClick();
            }
            // Saves again so the criteria text on the report reflects any control changes made
            // since the last inquiry.
            SaveCriteria();

            // Carries the report title, the names of the print and export rights, and the criteria
            // text to the report tool.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DocumentItemTransactionString.DocumentItemTransactionListingReport), "STK_REPORT_DOCITEMLISTING_PRINT", "STK_REPORT_DOCITEMLISTING_EXPORT", myFormHelper.Criteria.ReadableText);
            ReportTool.PreviewReport("Document Item Transaction Listing", this.myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
        }

        /// <summary>
        /// Same sequence as previewButton1_Preview, but gated on the print right and sent to
        /// PrintReport.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_DOCITEMLISTING_PRINT", this))
                return;

            if (!IsInquiry)
            {
                sbtnInquiry.PerformClick();
            }
            SaveCriteria();

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DocumentItemTransactionString.DocumentItemTransactionListingReport), "STK_REPORT_DOCITEMLISTING_PRINT", "STK_REPORT_DOCITEMLISTING_EXPORT", myFormHelper.Criteria.ReadableText);
            ReportTool.PrintReport("Document Item Transaction Listing", this.myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);
        }

        /// <summary>
        /// The new mode is the inverse of panelCriteria.Visible: a visible advanced panel switches
        /// to basic, and anything else switches to advanced. InitUserControls then reloads the
        /// controls from Criteria, and SetModuleFeature reapplies module visibility and layout to
        /// the newly shown panel.
        /// </summary>
        private void barButtonSwitch_ItemClick(object sender, ItemClickEventArgs e)
        {            
            myFormHelper.Criteria.AdvancedOptions = !this.panelCriteria.Visible;
            this.InitUserControls();            
            this.SetModuleFeature();            
        }

        /// <summary>
        /// Hides or shows only the active mode's criteria panel to give the grid more room, and
        /// sets the button caption to match. sbtnInquiry_Click enables this button.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, System.EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                this.panelCriteria.Visible = !this.panelCriteria.Visible;
                if (this.panelCriteria.Visible)
                    this.sbtnToggleOptions.Text = Localizer.GetString(DocumentItemTransactionString.HideOptions);
                else
                    this.sbtnToggleOptions.Text = Localizer.GetString(DocumentItemTransactionString.ShowOptions);
            }
            else
            {
                this.panelCriteriaBasic.Visible = !this.panelCriteriaBasic.Visible;
                if (this.panelCriteriaBasic.Visible)
                    this.sbtnToggleOptions.Text = Localizer.GetString(DocumentItemTransactionString.HideOptions);
                else
                    this.sbtnToggleOptions.Text = Localizer.GetString(DocumentItemTransactionString.ShowOptions);
            }
        }

        /// <summary>
        /// Each CheckedChanged handler keeps a document-number selector enabled only while its
        /// document type is checked. The handlers also run when code sets Checked, as
        /// SetModuleFeature and sbtnAdvOptions_Click do.
        /// </summary>
        private void chkDO_CheckedChanged(object sender, EventArgs e)
        {
            ucDeliveryOrderSelector1.Enabled = chkDO.Checked;
        }

        private void chkIV_CheckedChanged(object sender, EventArgs e)
        {
            ucInvoiceSelector1.Enabled = chkIV.Checked;
        }

        private void chkCS_CheckedChanged(object sender, EventArgs e)
        {
            ucCashSaleSelector1.Enabled = chkCS.Checked;
        }

        private void chkCN_CheckedChanged(object sender, EventArgs e)
        {
            ucCreditNoteSelector1.Enabled = chkCN.Checked;
        }

        private void chkDN_CheckedChanged(object sender, EventArgs e)
        {
            ucDebitNoteSelector1.Enabled = chkDN.Checked;
        }

        private void chkDR_CheckedChanged(object sender, EventArgs e)
        {
            ucDeliveryReturnSelector1.Enabled = chkDR.Checked;
        }

        /// <summary>
        /// Purchase document types. The handlers follow the same pattern as the sales ones above.
        /// </summary>
        private void chkGR_CheckedChanged(object sender, EventArgs e)
        {
            ucGoodsReceiveSelector1.Enabled = chkGR.Checked;
        }

        private void chkPI_CheckedChanged(object sender, EventArgs e)
        {
            ucPurchaseInvoiceSelector1.Enabled = chkPI.Checked;
        }

        private void chkCP_CheckedChanged(object sender, EventArgs e)
        {
            ucCashPurchaseSelector1.Enabled = chkCP.Checked;
        }

        private void chkPR_CheckedChanged(object sender, EventArgs e)
        {
            ucPurchaseReturnSelector1.Enabled = chkPR.Checked;
        }
        private void chkGT_CheckedChanged(object sender, EventArgs e)
        {
            ucGoodsReturnSelector1.Enabled = chkGT.Checked;
        }        

        /// <summary>
        /// Stock document types. The handlers follow the same pattern.
        /// </summary>
        private void chkAdjustment_CheckedChanged(object sender, EventArgs e)
        {
            ucStockAdjustmentSelector1.Enabled = chkAdjustment.Checked;
        }

        private void chkIssue_CheckedChanged(object sender, EventArgs e)
        {
            ucStockIssueSelector1.Enabled = chkIssue.Checked;
        }

        private void chkReceive_CheckedChanged(object sender, EventArgs e)
        {
            ucStockReceiveSelector1.Enabled = chkReceive.Checked;
        }

        private void chkTransfer_CheckedChanged(object sender, EventArgs e)
        {
            ucStockTransferSelector1.Enabled = chkTransfer.Checked;
        }

        private void chkUOMConversion_CheckedChanged(object sender, EventArgs e)
        {
            ucStockUOMConversionSelector1.Enabled = chkUOMConversion.Checked;
        }

        private void chkWriteOff_CheckedChanged(object sender, EventArgs e)
        {
            ucStockWriteOffSelector1.Enabled = chkWriteOff.Checked;
        }

        /// <summary>
        /// Re-sorts the data already bound to the grid without running a new inquiry.
        /// </summary>
        private void cbEditSortBy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SortByOption();
        }

        private void cbEditSortByBasic_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SortByOption();
        }

        /// <summary>
        /// KeyPreview is true, so the form sees these keys before the focused control: F9 runs the
        /// inquiry, F8 previews, F7 prints and F6 toggles the options panel. Each key acts only
        /// when its button is enabled.
        /// </summary>
        private void FormDocumentItemTransactionListing_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                    this.sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton1.Enabled)
                    this.previewButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton1.Enabled)
                    this.printButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                    this.sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Opens the report option dialog on the helper's ReportOption, then saves the options. The
        /// save runs whatever the dialog returns.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            this.myFormHelper.SaveReportOption();
        }

        private void barBtnDesignReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            myFormHelper.DesignReport();
        }


        /// <summary>
        /// Basic-mode dialog for document types and the cancelled-document option. Only OK copies
        /// its choices into the shared check boxes and saves them to Criteria; cancelling changes
        /// nothing. The using block disposes the dialog.
        /// </summary>
        private void sbtnAdvOptions_Click(object sender, EventArgs e)
        {
            using (FormAdvOptions frm = new FormAdvOptions(myDBSetting, myFormHelper))
            {
                frm.InitializeSettings(myFormHelper);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    chkDO.Checked = frm.DeliveryOrder;
                    chkIV.Checked = frm.Invoice;
                    chkCS.Checked = frm.CashSale;
                    chkCN.Checked = frm.CreditNote;
                    chkDN.Checked = frm.DebitNote;
                    chkDR.Checked = frm.DeliveryReturn;

                    chkGR.Checked = frm.GoodsReceived;
                    chkPI.Checked = frm.PurchaseInvoice;
                    chkCP.Checked = frm.CashPurchase;
                    chkPR.Checked = frm.PurchaseReturn;
                    chkGT.Checked = frm.GoodsReturn;

                    chkAdjustment.Checked = frm.StockAdjustment;
                    chkIssue.Checked = frm.StockIssue;
                    chkReceive.Checked = frm.StockReceive;
                    chkTransfer.Checked = frm.StockTransfer;
                    chkUOMConversion.Checked = frm.StockUOMConversion;
                    chkWriteOff.Checked = frm.StockWriteOff;
                    cbCancelledOption.SelectedItem = frm.IsPrintCancelled;
                    SaveCriteria();
                }
            }
        }

        /// <summary>
        /// The two group-by levels may not be equal unless both are at index 0. On a clash, level 2
        /// is always reset to 0, whichever combo changed. For example, level 2 at 3 and level 1
        /// changed to 3 shows the error and sets level 2 to 0. That reset raises level 2's handler,
        /// which passes because the index is now 0.
        /// </summary>
        private void cbEditGroupByLevel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbEditGroupByLevel1.SelectedIndex != 0 && cbEditGroupByLevel2.SelectedIndex == cbEditGroupByLevel1.SelectedIndex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentItemTransactionString.ErrorMessage_Level1CannotSameWithLevel2));
                this.cbEditGroupByLevel2.SelectedIndex = 0;
                return;
            }
        }

        private void cbEditGroupByLevel2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbEditGroupByLevel2.SelectedIndex != 0 && cbEditGroupByLevel2.SelectedIndex == cbEditGroupByLevel1.SelectedIndex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentItemTransactionString.ErrorMessage_Level1CannotSameWithLevel2));
                this.cbEditGroupByLevel2.SelectedIndex = 0;
                return;
            }
        }


        /// <summary>
        /// The basic panel's combos follow the same rule as the advanced ones.
        /// </summary>
        private void cbEditGroupByLevel1Basic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbEditGroupByLevel1Basic.SelectedIndex != 0 && cbEditGroupByLevel2Basic.SelectedIndex == cbEditGroupByLevel1Basic.SelectedIndex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentItemTransactionString.ErrorMessage_Level1CannotSameWithLevel2));
                this.cbEditGroupByLevel2Basic.SelectedIndex = 0;
                return;
            }
        }

        private void cbEditGroupByLevel2Basic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbEditGroupByLevel2Basic.SelectedIndex != 0 && cbEditGroupByLevel2Basic.SelectedIndex == cbEditGroupByLevel1Basic.SelectedIndex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentItemTransactionString.ErrorMessage_Level1CannotSameWithLevel2));
                this.cbEditGroupByLevel2Basic.SelectedIndex = 0;
                return;
            }
        }

        private void gvItem_DoubleClick(object sender, EventArgs e)
        {
            this.ViewDocument();
        }

        /// <summary>
        /// Opens the source document of the focused row, using its DocType and DocKey values. The
        /// result table must contain both columns even if the grid does not show DocKey.
        /// </summary>
        private void ViewDocument()
        {
            // Negative handles are not data rows; DevExpress uses them for group rows. Such a row
            // opens nothing.
            if (gvItem.FocusedRowHandle >= 0)
            {
                DataRow row = gvItem.GetDataRow(gvItem.FocusedRowHandle);
                if (row != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                    string docType = row["DocType"].ToString();
                    CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
                }
            }
        }

        private void MenuItem1_Click(object sender, EventArgs e)
        {
            this.ViewDocument();
        }

        /// <summary>
        /// Moves focus to the right-clicked row before showing the menu, so MenuItem1 opens that
        /// row rather than the one focused earlier. Clicks outside rows show no menu.
        /// </summary>
        private void gvItem_ShowGridMenu(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = (GridView)sender;
            GridHitInfo hitInfo = view.CalcHitInfo(e.Point);
            if (hitInfo.InRow)
            {
                view.FocusedRowHandle = hitInfo.RowHandle;
                this.ContextMenu1.Show(view.GridControl, e.Point);
            }
        }

        /// <summary>
        /// Writes the choice to Criteria at once, not only when SaveCriteria runs. The null check
        /// skips the write when the helper has no Criteria.
        /// </summary>
        private void cbCancelledOption_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.myFormHelper.Criteria != null)
                this.myFormHelper.Criteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;
        }
        
        /// <summary>
        /// Saves the helper's settings on close. Any exception from SaveSetting is discarded so
        /// closing still completes, and the helper reference is then cleared.
        /// </summary>
        private void FormDocumentItemTransactionListing_FormClosed(object sender, FormClosedEventArgs e)
        {
            if ( this.myFormHelper != null  )
            {
                try
                {
                    this.myFormHelper.SaveSetting();
                }
                catch {}
                this.myFormHelper = null;
            }
        }

        /// <summary>
        /// Scales a 96-DPI design x coordinate by AutoScaleDimensions.Width. With a width of 120, x
        /// = 94 gives 117.5, which rounds to 118.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x / 96));
        }

        /// <summary>
        /// The same scaling for a y coordinate, using AutoScaleDimensions.Height.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96));
        }

        /// <summary>
        /// Disposes the designer container's components before the base class disposes the form's
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated setup. Texts, sizes and positions come from the form's resources,
		/// event handlers are wired here, and KeyPreview is set so that the F-key shortcuts work.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDocumentItemTransactionListing));
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSwitch = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.label4 = new System.Windows.Forms.Label();
            this.cbEditGroupByLevel2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cbEditGroupByLevel1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelLocation1 = new DevExpress.XtraEditors.PanelControl();
            this.label14 = new System.Windows.Forms.Label();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.panelDept1 = new DevExpress.XtraEditors.PanelControl();
            this.label16 = new System.Windows.Forms.Label();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.panelProject1 = new DevExpress.XtraEditors.PanelControl();
            this.label15 = new System.Windows.Forms.Label();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.label13 = new System.Windows.Forms.Label();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.label12 = new System.Windows.Forms.Label();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.ucDeliveryReturnSelector1 = new CYDETOR.TelroNex.FilterUI.UCDeliveryReturnSelector();
            this.chkDR = new DevExpress.XtraEditors.CheckEdit();
            this.ucCashSaleSelector1 = new CYDETOR.TelroNex.FilterUI.UCCashSaleSelector();
            this.ucDebitNoteSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebitNoteSelector();
            this.ucCreditNoteSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditNoteSelector();
            this.ucDeliveryOrderSelector1 = new CYDETOR.TelroNex.FilterUI.UCDeliveryOrderSelector();
            this.ucInvoiceSelector1 = new CYDETOR.TelroNex.FilterUI.UCInvoiceSelector();
            this.chkDN = new DevExpress.XtraEditors.CheckEdit();
            this.chkCN = new DevExpress.XtraEditors.CheckEdit();
            this.chkCS = new DevExpress.XtraEditors.CheckEdit();
            this.chkIV = new DevExpress.XtraEditors.CheckEdit();
            this.chkDO = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.ucGoodsReturnSelector1 = new CYDETOR.TelroNex.FilterUI.UCGoodsReturnSelector();
            this.chkGT = new DevExpress.XtraEditors.CheckEdit();
            this.ucPurchaseReturnSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseReturnSelector();
            this.ucGoodsReceiveSelector1 = new CYDETOR.TelroNex.FilterUI.UCGoodsReceiveSelector();
            this.ucCashPurchaseSelector1 = new CYDETOR.TelroNex.FilterUI.UCCashPurchaseSelector();
            this.ucPurchaseInvoiceSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseInvoiceSelector();
            this.chkPR = new DevExpress.XtraEditors.CheckEdit();
            this.chkGR = new DevExpress.XtraEditors.CheckEdit();
            this.chkPI = new DevExpress.XtraEditors.CheckEdit();
            this.chkCP = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.ucStockWriteOffSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockWriteOffSelector();
            this.ucStockUOMConversionSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockUOMConversionSelector();
            this.ucStockTransferSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockTransferSelector();
            this.ucStockReceiveSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockReceiveSelector();
            this.ucStockIssueSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockIssueSelector();
            this.ucStockAdjustmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockAdjustmentSelector();
            this.chkWriteOff = new DevExpress.XtraEditors.CheckEdit();
            this.chkAdjustment = new DevExpress.XtraEditors.CheckEdit();
            this.chkUOMConversion = new DevExpress.XtraEditors.CheckEdit();
            this.chkIssue = new DevExpress.XtraEditors.CheckEdit();
            this.chkTransfer = new DevExpress.XtraEditors.CheckEdit();
            this.chkReceive = new DevExpress.XtraEditors.CheckEdit();
            this.panelCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
            this.sbtnAdvOptions = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.label11 = new System.Windows.Forms.Label();
            this.chkEditShowCriteriaBasic = new DevExpress.XtraEditors.CheckEdit();
            this.cbEditGroupByLevel2Basic = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cbEditGroupByLevel1Basic = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditSortByBasic = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.panelDept2 = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.ucDepartmentSelector2 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.panelProject2 = new DevExpress.XtraEditors.PanelControl();
            this.label8 = new System.Windows.Forms.Label();
            this.ucProjectSelector2 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.dateEditToBasic = new DevExpress.XtraEditors.DateEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.dateEditFromBasic = new DevExpress.XtraEditors.DateEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialNoList = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditCancelled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.ContextMenu1 = new System.Windows.Forms.ContextMenu();
            this.MenuItem1 = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupByLevel2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupByLevel1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocation1)).BeginInit();
            this.panelLocation1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDept1)).BeginInit();
            this.panelDept1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelProject1)).BeginInit();
            this.panelProject1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDO.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkGT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCP.Properties)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkWriteOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdjustment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUOMConversion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIssue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTransfer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReceive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteriaBasic)).BeginInit();
            this.panelCriteriaBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteriaBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupByLevel2Basic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupByLevel1Basic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortByBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDept2)).BeginInit();
            this.panelDept2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelProject2)).BeginInit();
            this.panelProject2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditToBasic.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditToBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFromBasic.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFromBasic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCancelled)).BeginInit();
            this.xtraTabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barButtonItem3,
            this.barButtonSwitch});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 6;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 2;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSwitch, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 3;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReport_ItemClick);
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 4;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonSwitch
            // 
            resources.ApplyResources(this.barButtonSwitch, "barButtonSwitch");
            this.barButtonSwitch.Id = 5;
            this.barButtonSwitch.Name = "barButtonSwitch";
            this.barButtonSwitch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSwitch_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Inventory_Physical_Worksheet.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReportOption);
            this.panelCriteria.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReportOption
            // 
            this.gbReportOption.Controls.Add(this.label4);
            this.gbReportOption.Controls.Add(this.cbEditGroupByLevel2);
            this.gbReportOption.Controls.Add(this.label18);
            this.gbReportOption.Controls.Add(this.label19);
            this.gbReportOption.Controls.Add(this.cbEditGroupByLevel1);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Name = "gbReportOption";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // cbEditGroupByLevel2
            // 
            resources.ApplyResources(this.cbEditGroupByLevel2, "cbEditGroupByLevel2");
            this.cbEditGroupByLevel2.Name = "cbEditGroupByLevel2";
            this.cbEditGroupByLevel2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupByLevel2.Properties.Buttons"))))});
            this.cbEditGroupByLevel2.Properties.NullValuePrompt = resources.GetString("cbEditGroupByLevel2.Properties.NullValuePrompt");
            this.cbEditGroupByLevel2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupByLevel2.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupByLevel2_SelectedIndexChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Name = "label19";
            // 
            // cbEditGroupByLevel1
            // 
            resources.ApplyResources(this.cbEditGroupByLevel1, "cbEditGroupByLevel1");
            this.cbEditGroupByLevel1.Name = "cbEditGroupByLevel1";
            this.cbEditGroupByLevel1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupByLevel1.Properties.Buttons"))))});
            this.cbEditGroupByLevel1.Properties.NullValuePrompt = resources.GetString("cbEditGroupByLevel1.Properties.NullValuePrompt");
            this.cbEditGroupByLevel1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupByLevel1.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupByLevel1_SelectedIndexChanged);
            // 
            // cbEditSortBy
            // 
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))});
            this.cbEditSortBy.Properties.NullValuePrompt = resources.GetString("cbEditSortBy.Properties.NullValuePrompt");
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
            // 
            // chkEditShowCriteria
            // 
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkEditShowCriteria.Properties.AutoHeight")));
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.lblCancelled);
            this.xtraTabPage1.Controls.Add(this.cbCancelledOption);
            this.xtraTabPage1.Controls.Add(this.panelLocation1);
            this.xtraTabPage1.Controls.Add(this.panelDept1);
            this.xtraTabPage1.Controls.Add(this.panelProject1);
            this.xtraTabPage1.Controls.Add(this.dateEditTo);
            this.xtraTabPage1.Controls.Add(this.label2);
            this.xtraTabPage1.Controls.Add(this.dateEditFrom);
            this.xtraTabPage1.Controls.Add(this.label9);
            this.xtraTabPage1.Controls.Add(this.label1);
            this.xtraTabPage1.Controls.Add(this.ucItemSelector1);
            this.xtraTabPage1.Controls.Add(this.label13);
            this.xtraTabPage1.Controls.Add(this.ucItemGroupSelector1);
            this.xtraTabPage1.Controls.Add(this.ucItemTypeSelector1);
            this.xtraTabPage1.Controls.Add(this.label12);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.BackColor = System.Drawing.Color.Transparent;
            this.lblCancelled.Name = "lblCancelled";
            // 
            // cbCancelledOption
            // 
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
            this.cbCancelledOption.Properties.NullValuePrompt = resources.GetString("cbCancelledOption.Properties.NullValuePrompt");
            this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCancelledOption.SelectedIndexChanged += new System.EventHandler(this.cbCancelledOption_SelectedIndexChanged);
            // 
            // panelLocation1
            // 
            this.panelLocation1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelLocation1.Appearance.BackColor")));
            this.panelLocation1.Appearance.Options.UseBackColor = true;
            this.panelLocation1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLocation1.Controls.Add(this.label14);
            this.panelLocation1.Controls.Add(this.ucLocationSelector1);
            resources.ApplyResources(this.panelLocation1, "panelLocation1");
            this.panelLocation1.Name = "panelLocation1";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // ucLocationSelector1
            // 
            this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
            this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.Normal;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // panelDept1
            // 
            this.panelDept1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelDept1.Appearance.BackColor")));
            this.panelDept1.Appearance.Options.UseBackColor = true;
            this.panelDept1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDept1.Controls.Add(this.label16);
            this.panelDept1.Controls.Add(this.ucDepartmentSelector1);
            resources.ApplyResources(this.panelDept1, "panelDept1");
            this.panelDept1.Name = "panelDept1";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // ucDepartmentSelector1
            // 
            this.ucDepartmentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDepartmentSelector1.Appearance.BackColor")));
            this.ucDepartmentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            // 
            // panelProject1
            // 
            this.panelProject1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelProject1.Appearance.BackColor")));
            this.panelProject1.Appearance.Options.UseBackColor = true;
            this.panelProject1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelProject1.Controls.Add(this.label15);
            this.panelProject1.Controls.Add(this.ucProjectSelector1);
            resources.ApplyResources(this.panelProject1, "panelProject1");
            this.panelProject1.Name = "panelProject1";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // ucProjectSelector1
            // 
            this.ucProjectSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucProjectSelector1.Appearance.BackColor")));
            this.ucProjectSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditTo.Properties.Mask.EditMask = resources.GetString("dateEditTo.Properties.Mask.EditMask");
            this.dateEditTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.Mask.MaskType")));
            this.dateEditTo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.NullValuePrompt = resources.GetString("dateEditTo.Properties.NullValuePrompt");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditFrom.Properties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.Mask.EditMask");
            this.dateEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.Mask.MaskType")));
            this.dateEditFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.NullValuePrompt");
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucItemSelector1
            // 
            this.ucItemSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1.Appearance.BackColor")));
            this.ucItemSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // ucItemGroupSelector1
            // 
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemTypeSelector1
            // 
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.ucDeliveryReturnSelector1);
            this.xtraTabPage2.Controls.Add(this.chkDR);
            this.xtraTabPage2.Controls.Add(this.ucCashSaleSelector1);
            this.xtraTabPage2.Controls.Add(this.ucDebitNoteSelector1);
            this.xtraTabPage2.Controls.Add(this.ucCreditNoteSelector1);
            this.xtraTabPage2.Controls.Add(this.ucDeliveryOrderSelector1);
            this.xtraTabPage2.Controls.Add(this.ucInvoiceSelector1);
            this.xtraTabPage2.Controls.Add(this.chkDN);
            this.xtraTabPage2.Controls.Add(this.chkCN);
            this.xtraTabPage2.Controls.Add(this.chkCS);
            this.xtraTabPage2.Controls.Add(this.chkIV);
            this.xtraTabPage2.Controls.Add(this.chkDO);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // ucDeliveryReturnSelector1
            // 
            resources.ApplyResources(this.ucDeliveryReturnSelector1, "ucDeliveryReturnSelector1");
            this.ucDeliveryReturnSelector1.Name = "ucDeliveryReturnSelector1";
            // 
            // chkDR
            // 
            resources.ApplyResources(this.chkDR, "chkDR");
            this.chkDR.Name = "chkDR";
            this.chkDR.Properties.AutoHeight = ((bool)(resources.GetObject("chkDR.Properties.AutoHeight")));
            this.chkDR.Properties.Caption = resources.GetString("chkDR.Properties.Caption");
            this.chkDR.CheckedChanged += new System.EventHandler(this.chkDR_CheckedChanged);
            // 
            // ucCashSaleSelector1
            // 
            resources.ApplyResources(this.ucCashSaleSelector1, "ucCashSaleSelector1");
            this.ucCashSaleSelector1.Name = "ucCashSaleSelector1";
            // 
            // ucDebitNoteSelector1
            // 
            resources.ApplyResources(this.ucDebitNoteSelector1, "ucDebitNoteSelector1");
            this.ucDebitNoteSelector1.Name = "ucDebitNoteSelector1";
            // 
            // ucCreditNoteSelector1
            // 
            resources.ApplyResources(this.ucCreditNoteSelector1, "ucCreditNoteSelector1");
            this.ucCreditNoteSelector1.Name = "ucCreditNoteSelector1";
            // 
            // ucDeliveryOrderSelector1
            // 
            resources.ApplyResources(this.ucDeliveryOrderSelector1, "ucDeliveryOrderSelector1");
            this.ucDeliveryOrderSelector1.Name = "ucDeliveryOrderSelector1";
            // 
            // ucInvoiceSelector1
            // 
            this.ucInvoiceSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucInvoiceSelector1.Appearance.BackColor")));
            this.ucInvoiceSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucInvoiceSelector1, "ucInvoiceSelector1");
            this.ucInvoiceSelector1.Name = "ucInvoiceSelector1";
            // 
            // chkDN
            // 
            resources.ApplyResources(this.chkDN, "chkDN");
            this.chkDN.Name = "chkDN";
            this.chkDN.Properties.AutoHeight = ((bool)(resources.GetObject("chkDN.Properties.AutoHeight")));
            this.chkDN.Properties.Caption = resources.GetString("chkDN.Properties.Caption");
            this.chkDN.CheckedChanged += new System.EventHandler(this.chkDN_CheckedChanged);
            // 
            // chkCN
            // 
            resources.ApplyResources(this.chkCN, "chkCN");
            this.chkCN.Name = "chkCN";
            this.chkCN.Properties.AutoHeight = ((bool)(resources.GetObject("chkCN.Properties.AutoHeight")));
            this.chkCN.Properties.Caption = resources.GetString("chkCN.Properties.Caption");
            this.chkCN.CheckedChanged += new System.EventHandler(this.chkCN_CheckedChanged);
            // 
            // chkCS
            // 
            resources.ApplyResources(this.chkCS, "chkCS");
            this.chkCS.Name = "chkCS";
            this.chkCS.Properties.AutoHeight = ((bool)(resources.GetObject("chkCS.Properties.AutoHeight")));
            this.chkCS.Properties.Caption = resources.GetString("chkCS.Properties.Caption");
            this.chkCS.CheckedChanged += new System.EventHandler(this.chkCS_CheckedChanged);
            // 
            // chkIV
            // 
            resources.ApplyResources(this.chkIV, "chkIV");
            this.chkIV.Name = "chkIV";
            this.chkIV.Properties.AutoHeight = ((bool)(resources.GetObject("chkIV.Properties.AutoHeight")));
            this.chkIV.Properties.Caption = resources.GetString("chkIV.Properties.Caption");
            this.chkIV.CheckedChanged += new System.EventHandler(this.chkIV_CheckedChanged);
            // 
            // chkDO
            // 
            resources.ApplyResources(this.chkDO, "chkDO");
            this.chkDO.Name = "chkDO";
            this.chkDO.Properties.AutoHeight = ((bool)(resources.GetObject("chkDO.Properties.AutoHeight")));
            this.chkDO.Properties.Caption = resources.GetString("chkDO.Properties.Caption");
            this.chkDO.CheckedChanged += new System.EventHandler(this.chkDO_CheckedChanged);
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.ucGoodsReturnSelector1);
            this.xtraTabPage3.Controls.Add(this.chkGT);
            this.xtraTabPage3.Controls.Add(this.ucPurchaseReturnSelector1);
            this.xtraTabPage3.Controls.Add(this.ucGoodsReceiveSelector1);
            this.xtraTabPage3.Controls.Add(this.ucCashPurchaseSelector1);
            this.xtraTabPage3.Controls.Add(this.ucPurchaseInvoiceSelector1);
            this.xtraTabPage3.Controls.Add(this.chkPR);
            this.xtraTabPage3.Controls.Add(this.chkGR);
            this.xtraTabPage3.Controls.Add(this.chkPI);
            this.xtraTabPage3.Controls.Add(this.chkCP);
            this.xtraTabPage3.Name = "xtraTabPage3";
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            // 
            // ucGoodsReturnSelector1
            // 
            resources.ApplyResources(this.ucGoodsReturnSelector1, "ucGoodsReturnSelector1");
            this.ucGoodsReturnSelector1.Name = "ucGoodsReturnSelector1";
            // 
            // chkGT
            // 
            resources.ApplyResources(this.chkGT, "chkGT");
            this.chkGT.Name = "chkGT";
            this.chkGT.Properties.AutoHeight = ((bool)(resources.GetObject("chkGT.Properties.AutoHeight")));
            this.chkGT.Properties.Caption = resources.GetString("chkGT.Properties.Caption");
            this.chkGT.CheckedChanged += new System.EventHandler(this.chkGT_CheckedChanged);
            // 
            // ucPurchaseReturnSelector1
            // 
            resources.ApplyResources(this.ucPurchaseReturnSelector1, "ucPurchaseReturnSelector1");
            this.ucPurchaseReturnSelector1.Name = "ucPurchaseReturnSelector1";
            // 
            // ucGoodsReceiveSelector1
            // 
            resources.ApplyResources(this.ucGoodsReceiveSelector1, "ucGoodsReceiveSelector1");
            this.ucGoodsReceiveSelector1.Name = "ucGoodsReceiveSelector1";
            // 
            // ucCashPurchaseSelector1
            // 
            resources.ApplyResources(this.ucCashPurchaseSelector1, "ucCashPurchaseSelector1");
            this.ucCashPurchaseSelector1.Name = "ucCashPurchaseSelector1";
            // 
            // ucPurchaseInvoiceSelector1
            // 
            resources.ApplyResources(this.ucPurchaseInvoiceSelector1, "ucPurchaseInvoiceSelector1");
            this.ucPurchaseInvoiceSelector1.Name = "ucPurchaseInvoiceSelector1";
            // 
            // chkPR
            // 
            resources.ApplyResources(this.chkPR, "chkPR");
            this.chkPR.Name = "chkPR";
            this.chkPR.Properties.AutoHeight = ((bool)(resources.GetObject("chkPR.Properties.AutoHeight")));
            this.chkPR.Properties.Caption = resources.GetString("chkPR.Properties.Caption");
            this.chkPR.CheckedChanged += new System.EventHandler(this.chkPR_CheckedChanged);
            // 
            // chkGR
            // 
            resources.ApplyResources(this.chkGR, "chkGR");
            this.chkGR.Name = "chkGR";
            this.chkGR.Properties.AutoHeight = ((bool)(resources.GetObject("chkGR.Properties.AutoHeight")));
            this.chkGR.Properties.Caption = resources.GetString("chkGR.Properties.Caption");
            this.chkGR.CheckedChanged += new System.EventHandler(this.chkGR_CheckedChanged);
            // 
            // chkPI
            // 
            resources.ApplyResources(this.chkPI, "chkPI");
            this.chkPI.Name = "chkPI";
            this.chkPI.Properties.AutoHeight = ((bool)(resources.GetObject("chkPI.Properties.AutoHeight")));
            this.chkPI.Properties.Caption = resources.GetString("chkPI.Properties.Caption");
            this.chkPI.CheckedChanged += new System.EventHandler(this.chkPI_CheckedChanged);
            // 
            // chkCP
            // 
            resources.ApplyResources(this.chkCP, "chkCP");
            this.chkCP.Name = "chkCP";
            this.chkCP.Properties.AutoHeight = ((bool)(resources.GetObject("chkCP.Properties.AutoHeight")));
            this.chkCP.Properties.Caption = resources.GetString("chkCP.Properties.Caption");
            this.chkCP.CheckedChanged += new System.EventHandler(this.chkCP_CheckedChanged);
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.ucStockWriteOffSelector1);
            this.xtraTabPage4.Controls.Add(this.ucStockUOMConversionSelector1);
            this.xtraTabPage4.Controls.Add(this.ucStockTransferSelector1);
            this.xtraTabPage4.Controls.Add(this.ucStockReceiveSelector1);
            this.xtraTabPage4.Controls.Add(this.ucStockIssueSelector1);
            this.xtraTabPage4.Controls.Add(this.ucStockAdjustmentSelector1);
            this.xtraTabPage4.Controls.Add(this.chkWriteOff);
            this.xtraTabPage4.Controls.Add(this.chkAdjustment);
            this.xtraTabPage4.Controls.Add(this.chkUOMConversion);
            this.xtraTabPage4.Controls.Add(this.chkIssue);
            this.xtraTabPage4.Controls.Add(this.chkTransfer);
            this.xtraTabPage4.Controls.Add(this.chkReceive);
            this.xtraTabPage4.Name = "xtraTabPage4";
            resources.ApplyResources(this.xtraTabPage4, "xtraTabPage4");
            // 
            // ucStockWriteOffSelector1
            // 
            resources.ApplyResources(this.ucStockWriteOffSelector1, "ucStockWriteOffSelector1");
            this.ucStockWriteOffSelector1.Name = "ucStockWriteOffSelector1";
            // 
            // ucStockUOMConversionSelector1
            // 
            resources.ApplyResources(this.ucStockUOMConversionSelector1, "ucStockUOMConversionSelector1");
            this.ucStockUOMConversionSelector1.Name = "ucStockUOMConversionSelector1";
            // 
            // ucStockTransferSelector1
            // 
            resources.ApplyResources(this.ucStockTransferSelector1, "ucStockTransferSelector1");
            this.ucStockTransferSelector1.Name = "ucStockTransferSelector1";
            // 
            // ucStockReceiveSelector1
            // 
            resources.ApplyResources(this.ucStockReceiveSelector1, "ucStockReceiveSelector1");
            this.ucStockReceiveSelector1.Name = "ucStockReceiveSelector1";
            // 
            // ucStockIssueSelector1
            // 
            resources.ApplyResources(this.ucStockIssueSelector1, "ucStockIssueSelector1");
            this.ucStockIssueSelector1.Name = "ucStockIssueSelector1";
            // 
            // ucStockAdjustmentSelector1
            // 
            resources.ApplyResources(this.ucStockAdjustmentSelector1, "ucStockAdjustmentSelector1");
            this.ucStockAdjustmentSelector1.Name = "ucStockAdjustmentSelector1";
            // 
            // chkWriteOff
            // 
            resources.ApplyResources(this.chkWriteOff, "chkWriteOff");
            this.chkWriteOff.Name = "chkWriteOff";
            this.chkWriteOff.Properties.AutoHeight = ((bool)(resources.GetObject("chkWriteOff.Properties.AutoHeight")));
            this.chkWriteOff.Properties.Caption = resources.GetString("chkWriteOff.Properties.Caption");
            this.chkWriteOff.CheckedChanged += new System.EventHandler(this.chkWriteOff_CheckedChanged);
            // 
            // chkAdjustment
            // 
            resources.ApplyResources(this.chkAdjustment, "chkAdjustment");
            this.chkAdjustment.Name = "chkAdjustment";
            this.chkAdjustment.Properties.AutoHeight = ((bool)(resources.GetObject("chkAdjustment.Properties.AutoHeight")));
            this.chkAdjustment.Properties.Caption = resources.GetString("chkAdjustment.Properties.Caption");
            this.chkAdjustment.CheckedChanged += new System.EventHandler(this.chkAdjustment_CheckedChanged);
            // 
            // chkUOMConversion
            // 
            resources.ApplyResources(this.chkUOMConversion, "chkUOMConversion");
            this.chkUOMConversion.Name = "chkUOMConversion";
            this.chkUOMConversion.Properties.AutoHeight = ((bool)(resources.GetObject("chkUOMConversion.Properties.AutoHeight")));
            this.chkUOMConversion.Properties.Caption = resources.GetString("chkUOMConversion.Properties.Caption");
            this.chkUOMConversion.CheckedChanged += new System.EventHandler(this.chkUOMConversion_CheckedChanged);
            // 
            // chkIssue
            // 
            resources.ApplyResources(this.chkIssue, "chkIssue");
            this.chkIssue.Name = "chkIssue";
            this.chkIssue.Properties.AutoHeight = ((bool)(resources.GetObject("chkIssue.Properties.AutoHeight")));
            this.chkIssue.Properties.Caption = resources.GetString("chkIssue.Properties.Caption");
            this.chkIssue.CheckedChanged += new System.EventHandler(this.chkIssue_CheckedChanged);
            // 
            // chkTransfer
            // 
            resources.ApplyResources(this.chkTransfer, "chkTransfer");
            this.chkTransfer.Name = "chkTransfer";
            this.chkTransfer.Properties.AutoHeight = ((bool)(resources.GetObject("chkTransfer.Properties.AutoHeight")));
            this.chkTransfer.Properties.Caption = resources.GetString("chkTransfer.Properties.Caption");
            this.chkTransfer.CheckedChanged += new System.EventHandler(this.chkTransfer_CheckedChanged);
            // 
            // chkReceive
            // 
            resources.ApplyResources(this.chkReceive, "chkReceive");
            this.chkReceive.Name = "chkReceive";
            this.chkReceive.Properties.AutoHeight = ((bool)(resources.GetObject("chkReceive.Properties.AutoHeight")));
            this.chkReceive.Properties.Caption = resources.GetString("chkReceive.Properties.Caption");
            this.chkReceive.CheckedChanged += new System.EventHandler(this.chkReceive_CheckedChanged);
            // 
            // panelCriteriaBasic
            // 
            this.panelCriteriaBasic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteriaBasic.Controls.Add(this.sbtnAdvOptions);
            this.panelCriteriaBasic.Controls.Add(this.groupControl2);
            this.panelCriteriaBasic.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelCriteriaBasic, "panelCriteriaBasic");
            this.panelCriteriaBasic.Name = "panelCriteriaBasic";
            // 
            // sbtnAdvOptions
            // 
            resources.ApplyResources(this.sbtnAdvOptions, "sbtnAdvOptions");
            this.sbtnAdvOptions.Name = "sbtnAdvOptions";
            this.sbtnAdvOptions.Click += new System.EventHandler(this.sbtnAdvOptions_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.label11);
            this.groupControl2.Controls.Add(this.chkEditShowCriteriaBasic);
            this.groupControl2.Controls.Add(this.cbEditGroupByLevel2Basic);
            this.groupControl2.Controls.Add(this.label17);
            this.groupControl2.Controls.Add(this.label20);
            this.groupControl2.Controls.Add(this.cbEditGroupByLevel1Basic);
            this.groupControl2.Controls.Add(this.cbEditSortByBasic);
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Name = "groupControl2";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Name = "label11";
            // 
            // chkEditShowCriteriaBasic
            // 
            resources.ApplyResources(this.chkEditShowCriteriaBasic, "chkEditShowCriteriaBasic");
            this.chkEditShowCriteriaBasic.Name = "chkEditShowCriteriaBasic";
            this.chkEditShowCriteriaBasic.Properties.AutoHeight = ((bool)(resources.GetObject("chkEditShowCriteriaBasic.Properties.AutoHeight")));
            this.chkEditShowCriteriaBasic.Properties.Caption = resources.GetString("chkEditShowCriteriaBasic.Properties.Caption");
            // 
            // cbEditGroupByLevel2Basic
            // 
            resources.ApplyResources(this.cbEditGroupByLevel2Basic, "cbEditGroupByLevel2Basic");
            this.cbEditGroupByLevel2Basic.Name = "cbEditGroupByLevel2Basic";
            this.cbEditGroupByLevel2Basic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupByLevel2Basic.Properties.Buttons"))))});
            this.cbEditGroupByLevel2Basic.Properties.NullValuePrompt = resources.GetString("cbEditGroupByLevel2Basic.Properties.NullValuePrompt");
            this.cbEditGroupByLevel2Basic.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupByLevel2Basic.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupByLevel2Basic_SelectedIndexChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Name = "label17";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Name = "label20";
            // 
            // cbEditGroupByLevel1Basic
            // 
            resources.ApplyResources(this.cbEditGroupByLevel1Basic, "cbEditGroupByLevel1Basic");
            this.cbEditGroupByLevel1Basic.Name = "cbEditGroupByLevel1Basic";
            this.cbEditGroupByLevel1Basic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupByLevel1Basic.Properties.Buttons"))))});
            this.cbEditGroupByLevel1Basic.Properties.NullValuePrompt = resources.GetString("cbEditGroupByLevel1Basic.Properties.NullValuePrompt");
            this.cbEditGroupByLevel1Basic.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupByLevel1Basic.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupByLevel1Basic_SelectedIndexChanged);
            // 
            // cbEditSortByBasic
            // 
            resources.ApplyResources(this.cbEditSortByBasic, "cbEditSortByBasic");
            this.cbEditSortByBasic.Name = "cbEditSortByBasic";
            this.cbEditSortByBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortByBasic.Properties.Buttons"))))});
            this.cbEditSortByBasic.Properties.NullValuePrompt = resources.GetString("cbEditSortByBasic.Properties.NullValuePrompt");
            this.cbEditSortByBasic.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortByBasic.SelectedIndexChanged += new System.EventHandler(this.cbEditSortByBasic_SelectedIndexChanged);
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.panelDept2);
            this.gbFilter.Controls.Add(this.panelProject2);
            this.gbFilter.Controls.Add(this.dateEditToBasic);
            this.gbFilter.Controls.Add(this.label5);
            this.gbFilter.Controls.Add(this.dateEditFromBasic);
            this.gbFilter.Controls.Add(this.label6);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // panelDept2
            // 
            this.panelDept2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelDept2.Appearance.BackColor")));
            this.panelDept2.Appearance.Options.UseBackColor = true;
            this.panelDept2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDept2.Controls.Add(this.label7);
            this.panelDept2.Controls.Add(this.ucDepartmentSelector2);
            resources.ApplyResources(this.panelDept2, "panelDept2");
            this.panelDept2.Name = "panelDept2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // ucDepartmentSelector2
            // 
            this.ucDepartmentSelector2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDepartmentSelector2.Appearance.BackColor")));
            this.ucDepartmentSelector2.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDepartmentSelector2, "ucDepartmentSelector2");
            this.ucDepartmentSelector2.Name = "ucDepartmentSelector2";
            // 
            // panelProject2
            // 
            this.panelProject2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelProject2.Appearance.BackColor")));
            this.panelProject2.Appearance.Options.UseBackColor = true;
            this.panelProject2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelProject2.Controls.Add(this.label8);
            this.panelProject2.Controls.Add(this.ucProjectSelector2);
            resources.ApplyResources(this.panelProject2, "panelProject2");
            this.panelProject2.Name = "panelProject2";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // ucProjectSelector2
            // 
            this.ucProjectSelector2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucProjectSelector2.Appearance.BackColor")));
            this.ucProjectSelector2.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucProjectSelector2, "ucProjectSelector2");
            this.ucProjectSelector2.Name = "ucProjectSelector2";
            // 
            // dateEditToBasic
            // 
            resources.ApplyResources(this.dateEditToBasic, "dateEditToBasic");
            this.dateEditToBasic.Name = "dateEditToBasic";
            this.dateEditToBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditToBasic.Properties.Buttons"))))});
            this.dateEditToBasic.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditToBasic.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditToBasic.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditToBasic.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditToBasic.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditToBasic.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditToBasic.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditToBasic.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditToBasic.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditToBasic.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditToBasic.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditToBasic.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditToBasic.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditToBasic.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditToBasic.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditToBasic.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditToBasic.Properties.Mask.EditMask = resources.GetString("dateEditToBasic.Properties.Mask.EditMask");
            this.dateEditToBasic.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditToBasic.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditToBasic.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditToBasic.Properties.Mask.MaskType")));
            this.dateEditToBasic.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditToBasic.Properties.Mask.SaveLiteral")));
            this.dateEditToBasic.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditToBasic.Properties.Mask.ShowPlaceHolders")));
            this.dateEditToBasic.Properties.NullValuePrompt = resources.GetString("dateEditToBasic.Properties.NullValuePrompt");
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dateEditFromBasic
            // 
            resources.ApplyResources(this.dateEditFromBasic, "dateEditFromBasic");
            this.dateEditFromBasic.Name = "dateEditFromBasic";
            this.dateEditFromBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFromBasic.Properties.Buttons"))))});
            this.dateEditFromBasic.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditFromBasic.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditFromBasic.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFromBasic.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditFromBasic.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFromBasic.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditFromBasic.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFromBasic.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditFromBasic.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFromBasic.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditFromBasic.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFromBasic.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditFromBasic.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFromBasic.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditFromBasic.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFromBasic.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditFromBasic.Properties.Mask.EditMask = resources.GetString("dateEditFromBasic.Properties.Mask.EditMask");
            this.dateEditFromBasic.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFromBasic.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditFromBasic.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFromBasic.Properties.Mask.MaskType")));
            this.dateEditFromBasic.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFromBasic.Properties.Mask.SaveLiteral")));
            this.dateEditFromBasic.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFromBasic.Properties.Mask.ShowPlaceHolders")));
            this.dateEditFromBasic.Properties.NullValuePrompt = resources.GetString("dateEditFromBasic.Properties.NullValuePrompt");
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.printButton1);
            this.panelButtons.Controls.Add(this.previewButton1);
            this.panelButtons.Controls.Add(this.sbtnInquiry);
            this.panelButtons.Controls.Add(this.sbtnToggleOptions);
            this.panelButtons.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabControl1.Appearance.BackColor")));
            this.tabControl1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage5;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage5,
            this.xtraTabPage6});
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.gctrReport);
            this.xtraTabPage5.Name = "xtraTabPage5";
            resources.ApplyResources(this.xtraTabPage5, "xtraTabPage5");
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
            this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Append.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
            this.gctrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
            this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gctrReport.MainView = this.gvItem;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditCancelled});
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItem});
            // 
            // gvItem
            // 
            this.gvItem.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvItem.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvItem.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvItem.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvItem.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvItem.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.DetailTip.BackColor")));
            this.gvItem.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.DetailTip.ForeColor")));
            this.gvItem.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvItem.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvItem.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Empty.BackColor")));
            this.gvItem.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Empty.ForeColor")));
            this.gvItem.Appearance.Empty.Options.UseBackColor = true;
            this.gvItem.Appearance.Empty.Options.UseForeColor = true;
            this.gvItem.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.EvenRow.BackColor")));
            this.gvItem.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.EvenRow.GradientMode")));
            this.gvItem.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvItem.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterCloseButton.BackColor")));
            this.gvItem.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterCloseButton.BackColor2")));
            this.gvItem.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterCloseButton.BorderColor")));
            this.gvItem.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterCloseButton.ForeColor")));
            this.gvItem.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.FilterCloseButton.GradientMode")));
            this.gvItem.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvItem.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvItem.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvItem.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterPanel.BackColor")));
            this.gvItem.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterPanel.BackColor2")));
            this.gvItem.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterPanel.ForeColor")));
            this.gvItem.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvItem.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvItem.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FixedLine.BackColor")));
            this.gvItem.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FixedLine.ForeColor")));
            this.gvItem.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvItem.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvItem.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedCell.BackColor")));
            this.gvItem.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedCell.ForeColor")));
            this.gvItem.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvItem.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvItem.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedRow.BackColor")));
            this.gvItem.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedRow.BackColor2")));
            this.gvItem.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedRow.ForeColor")));
            this.gvItem.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvItem.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvItem.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FooterPanel.BackColor")));
            this.gvItem.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FooterPanel.BackColor2")));
            this.gvItem.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FooterPanel.BorderColor")));
            this.gvItem.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FooterPanel.ForeColor")));
            this.gvItem.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.FooterPanel.GradientMode")));
            this.gvItem.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvItem.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvItem.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvItem.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupButton.BackColor")));
            this.gvItem.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupButton.BorderColor")));
            this.gvItem.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupButton.ForeColor")));
            this.gvItem.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvItem.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvItem.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvItem.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupFooter.BackColor")));
            this.gvItem.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupFooter.BackColor2")));
            this.gvItem.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupFooter.BorderColor")));
            this.gvItem.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupFooter.ForeColor")));
            this.gvItem.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.GroupFooter.GradientMode")));
            this.gvItem.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvItem.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvItem.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvItem.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupPanel.BackColor")));
            this.gvItem.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupPanel.BackColor2")));
            this.gvItem.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvItem.Appearance.GroupPanel.Font")));
            this.gvItem.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupPanel.ForeColor")));
            this.gvItem.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.GroupPanel.GradientMode")));
            this.gvItem.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvItem.Appearance.GroupPanel.Options.UseFont = true;
            this.gvItem.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvItem.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupRow.BackColor")));
            this.gvItem.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupRow.BackColor2")));
            this.gvItem.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupRow.ForeColor")));
            this.gvItem.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvItem.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvItem.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HeaderPanel.BackColor")));
            this.gvItem.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HeaderPanel.BackColor2")));
            this.gvItem.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HeaderPanel.BorderColor")));
            this.gvItem.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvItem.Appearance.HeaderPanel.Font")));
            this.gvItem.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HeaderPanel.ForeColor")));
            this.gvItem.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.HeaderPanel.GradientMode")));
            this.gvItem.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvItem.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvItem.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvItem.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvItem.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HideSelectionRow.BackColor")));
            this.gvItem.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HideSelectionRow.ForeColor")));
            this.gvItem.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvItem.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvItem.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HorzLine.BackColor")));
            this.gvItem.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HorzLine.ForeColor")));
            this.gvItem.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvItem.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvItem.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.OddRow.BackColor")));
            this.gvItem.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.OddRow.ForeColor")));
            this.gvItem.Appearance.OddRow.Options.UseBackColor = true;
            this.gvItem.Appearance.OddRow.Options.UseForeColor = true;
            this.gvItem.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Preview.BackColor")));
            this.gvItem.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Preview.BackColor2")));
            this.gvItem.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvItem.Appearance.Preview.Font")));
            this.gvItem.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Preview.ForeColor")));
            this.gvItem.Appearance.Preview.Options.UseBackColor = true;
            this.gvItem.Appearance.Preview.Options.UseFont = true;
            this.gvItem.Appearance.Preview.Options.UseForeColor = true;
            this.gvItem.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Row.BackColor")));
            this.gvItem.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Row.ForeColor")));
            this.gvItem.Appearance.Row.Options.UseBackColor = true;
            this.gvItem.Appearance.Row.Options.UseForeColor = true;
            this.gvItem.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.RowSeparator.BackColor")));
            this.gvItem.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.RowSeparator.ForeColor")));
            this.gvItem.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvItem.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvItem.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.SelectedRow.BackColor")));
            this.gvItem.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.SelectedRow.ForeColor")));
            this.gvItem.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvItem.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvItem.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.VertLine.BackColor")));
            this.gvItem.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.VertLine.ForeColor")));
            this.gvItem.Appearance.VertLine.Options.UseBackColor = true;
            this.gvItem.Appearance.VertLine.Options.UseForeColor = true;
            this.gvItem.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocDate,
            this.colDocType,
            this.colDocNo,
            this.colAccNo,
            this.colCompanyName,
            this.colProjNo,
            this.colDeptNo,
            this.colItemCode,
            this.colDescription,
            this.colQty,
            this.colUOM,
            this.colUnitPrice,
            this.colUnitCost,
            this.colSubTotal,
            this.colItemGroup,
            this.colItemType,
            this.colLocation,
            this.colBatchNo,
            this.colDiscount,
            this.colSmallestQty,
            this.colSerialNoList,
            this.colCancelled});
            this.gvItem.GridControl = this.gctrReport;
            this.gvItem.Name = "gvItem";
            this.gvItem.OptionsBehavior.Editable = false;
            this.gvItem.OptionsView.EnableAppearanceEvenRow = true;
            this.gvItem.OptionsView.EnableAppearanceOddRow = true;
            this.gvItem.OptionsView.ShowFooter = true;
            this.gvItem.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvItem_ShowGridMenu);
            this.gvItem.DoubleClick += new System.EventHandler(this.gvItem_DoubleClick);
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            // 
            // colUnitCost
            // 
            resources.ApplyResources(this.colUnitCost, "colUnitCost");
            this.colUnitCost.FieldName = "UnitCost";
            this.colUnitCost.Name = "colUnitCost";
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            this.colSubTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSubTotal.Summary"))))});
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            // 
            // colSmallestQty
            // 
            resources.ApplyResources(this.colSmallestQty, "colSmallestQty");
            this.colSmallestQty.FieldName = "SmallestQty";
            this.colSmallestQty.Name = "colSmallestQty";
            // 
            // colSerialNoList
            // 
            resources.ApplyResources(this.colSerialNoList, "colSerialNoList");
            this.colSerialNoList.FieldName = "SerialNoList";
            this.colSerialNoList.Name = "colSerialNoList";
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemCheckEditCancelled;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            // 
            // repositoryItemCheckEditCancelled
            // 
            resources.ApplyResources(this.repositoryItemCheckEditCancelled, "repositoryItemCheckEditCancelled");
            this.repositoryItemCheckEditCancelled.Name = "repositoryItemCheckEditCancelled";
            this.repositoryItemCheckEditCancelled.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEditCancelled.ValueChecked = "T";
            this.repositoryItemCheckEditCancelled.ValueUnchecked = "F";
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage6.Name = "xtraTabPage6";
            resources.ApplyResources(this.xtraTabPage6, "xtraTabPage6");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.NullValuePrompt = resources.GetString("memoEditCriteria.Properties.NullValuePrompt");
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // ContextMenu1
            // 
            this.ContextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuItem1});
            // 
            // MenuItem1
            // 
            this.MenuItem1.Index = 0;
            resources.ApplyResources(this.MenuItem1, "MenuItem1");
            this.MenuItem1.Click += new System.EventHandler(this.MenuItem1_Click);
            // 
            // FormDocumentItemTransactionListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelCriteriaBasic);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormDocumentItemTransactionListing";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDocumentItemTransactionListing_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDocumentItemTransactionListing_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupByLevel2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupByLevel1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocation1)).EndInit();
            this.panelLocation1.ResumeLayout(false);
            this.panelLocation1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDept1)).EndInit();
            this.panelDept1.ResumeLayout(false);
            this.panelDept1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelProject1)).EndInit();
            this.panelProject1.ResumeLayout(false);
            this.panelProject1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDO.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkGT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCP.Properties)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkWriteOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdjustment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUOMConversion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIssue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTransfer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReceive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteriaBasic)).EndInit();
            this.panelCriteriaBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteriaBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupByLevel2Basic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupByLevel1Basic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortByBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDept2)).EndInit();
            this.panelDept2.ResumeLayout(false);
            this.panelDept2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelProject2)).EndInit();
            this.panelProject2.ResumeLayout(false);
            this.panelProject2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditToBasic.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditToBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFromBasic.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFromBasic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCancelled)).EndInit();
            this.xtraTabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Base class of the arguments handed to the script hooks. It keeps a reference to the
        /// form, so each property returns the form's live control rather than a snapshot.
        /// </summary>
        public class FormEventArgs
        {
            private FormDocumentItemTransactionListing myForm;

            public FormEventArgs(FormDocumentItemTransactionListing form)
            {
                myForm = form;
            }

            /// <summary>
            /// The advanced criteria panel, whether or not it is currently visible.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get { return myForm.panelCriteria; }
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteriaBasic
            {
                get { return myForm.panelCriteriaBasic; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get { return myForm.panelButtons; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.gctrReport; }
            }

            public FormDocumentItemTransactionListing Form
            {
                get { return myForm; }
            }

            /// <summary>
            /// The database setting the form was constructed with, for scripts that need their own
            /// data access.
            /// </summary>
            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to OnFormInitialize, which runs in the constructor before criteria are loaded
        /// into the controls.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormDocumentItemTransactionListing form) : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormInquiry after each inquiry. Its ResultTable is the same table that is
        /// bound to the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            public FormInquiryEventArgs(FormDocumentItemTransactionListing form, DataTable resultTable) : base(form)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }
    }
}
