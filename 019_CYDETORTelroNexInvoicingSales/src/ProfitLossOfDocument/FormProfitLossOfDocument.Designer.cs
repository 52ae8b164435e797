using CYDETOR.TelroNex.FilterUI;
namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument {
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormProfitLossOfDocument : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private UCAreaSelector ucAreaSelector1;
        private UCCashSaleSelector ucCashSaleSelector1;
        private UCCreditNoteSelector ucCreditNoteSelector1;
        private UCCurrencySelector ucCurrencySelector1;
        private UCDebitNoteSelector ucDebitNoteSelector1;
        private UCDebtorSelector ucDebtorSelector1;
        private UCDebtorSelector ucDebtorSelector2;
        private UCDebtorTypeSelector ucDebtorTypeSelector1;
        private UCAllDepartmentsSelector ucDepartmentSelector1;
        private UCInvoiceSelector ucInvoiceSelector1;
        private UCLocationSelector ucLocationSelector1;
        private UCAllProjectsSelector ucProjectSelector1;
        private UCSalesAgentSelector ucSalesAgentSelector1;
        private CYDETOR.TelroNex.POSFilterUI.UCPosDocNoSelector ucPosDocNoSelector1;
        private System.Windows.Forms.CheckBox chkedtCN;
        private System.Windows.Forms.CheckBox chkedtCS;
        private System.Windows.Forms.CheckBox chkedtDN;
        private System.Windows.Forms.CheckBox chkedtIV;
        private System.Windows.Forms.CheckBox chkedtPOS;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barbtnAdvancedFilter;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDocument;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
        private DevExpress.XtraEditors.CheckEdit chkedtShowDetail;
        private DevExpress.XtraEditors.CheckEdit chkedtShowDetail2;
        private DevExpress.XtraEditors.CheckEdit chkedtShowOriginCurrency;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        private DevExpress.XtraEditors.ComboBoxEdit colEditGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit colEditGroupBy2;
        private DevExpress.XtraEditors.ComboBoxEdit colEditSortBy;
        private DevExpress.XtraEditors.ComboBoxEdit colEditSortBy2;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditFrom2;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.DateEdit dateEditTo2;
        private DevExpress.XtraEditors.DateEdit myFromDateEdit;
        private DevExpress.XtraEditors.DateEdit myToDateEdit;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panelbelow;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl pnCriteriaBasic;
        private DevExpress.XtraEditors.PanelControl pnOtherBottom;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
        private DevExpress.XtraEditors.SimpleButton sbtnAdvOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colArea;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyWord;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorTypeDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDepartmentNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalMargin;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalMargin1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalProfit;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalProfit1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalSubtotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalSubtotal1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotalCost;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotalCost1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colMargin;
        private DevExpress.XtraGrid.Columns.GridColumn colMargin1;
        private DevExpress.XtraGrid.Columns.GridColumn colProfit;
        private DevExpress.XtraGrid.Columns.GridColumn colProfit1;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectNo;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgentDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colSubtotal;
        private DevExpress.XtraGrid.Columns.GridColumn colSubtotal1;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalCost;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalCost1;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvbalance;
        private DevExpress.XtraGrid.Views.Grid.GridView gvsummary;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblDeptNo;
        private System.Windows.Forms.Label lblProjNo;
        private System.Windows.Forms.Label lblSalesLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colMarkup;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalMarkup;
        private DevExpress.XtraGrid.Columns.GridColumn colMarkup1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalMarkup1;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchName;
        private CYDETOR.Data.DBSetting myDBSetting;
        private ProfitLossOfDocumentFormHelper myFormHelper;
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        private bool myFilterByLocation;
        private bool myFailToInquiry;
        private bool myIsPOSTableInstalled;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
