using CYDETOR.TelroNex.FilterUI;

using System.Windows.Forms;
using System;
using System.Collections.Generic;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    public partial class FormOutstandingAPInvoice
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOutstandingAPInvoice));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode4 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupCreditorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencySymbol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyRate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmountAfterGL2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalOutstanding2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorPurchaseAgent2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColOverdueLimit2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrMasterDetail = new DevExpress.XtraGrid.GridControl();
            this.gvMasterAgent = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPurchaseAgent3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalOutstanding3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPDCPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCreditorCode7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrSymbol7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvPDCRefund = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCreditorCode6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrSymbol6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvMasterCreditor = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.pnAdvancedCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.lblDetailSorting = new System.Windows.Forms.Label();
            this.cbDetailSorting = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtLocalCurrencyByDoc = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocalCurrencyByUser = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludePDC = new DevExpress.XtraEditors.CheckEdit();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.pnFilterBottom = new DevExpress.XtraEditors.PanelControl();
            this.cbDueType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.pnFilterMiddle = new DevExpress.XtraEditors.PanelControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.pnFilterTop = new DevExpress.XtraEditors.PanelControl();
            this.label11 = new System.Windows.Forms.Label();
            this.ucPurchaseAgentSelector2 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.label2 = new System.Windows.Forms.Label();
            this.dateEditReportDate = new DevExpress.XtraEditors.DateEdit();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabResult = new DevExpress.XtraTab.XtraTabPage();
            this.gctrMaster = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupCreditorCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierDocNo4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyRate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTerm4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAge4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmountAfterGL4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalOutstanding4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorType4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorPurchaseAgent4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCurrencyCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverDueLimit4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabCriteria = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.popupMenuReport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barbtnViewSourceDoc = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnAdvancedOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.sbtnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.pnBasicCriteria = new DevExpress.XtraEditors.PanelControl();
            this.sbtnMoreOptions = new DevExpress.XtraEditors.SimpleButton();
            this.gbOtherOption2 = new DevExpress.XtraEditors.GroupControl();
            this.label14 = new System.Windows.Forms.Label();
            this.cbGroupBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbReportOptions2 = new DevExpress.XtraEditors.GroupControl();
            this.lblDetailSorting2 = new System.Windows.Forms.Label();
            this.cbDetailSorting2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtShowCriteria2 = new DevExpress.XtraEditors.CheckEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.cbSortBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbBasicOptions = new DevExpress.XtraEditors.GroupControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cbDueType2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.ucCreditorSelector2 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.dateEditReportDate2 = new DevExpress.XtraEditors.DateEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrMasterDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDCPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDCRefund)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterCreditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAdvancedCriteria)).BeginInit();
            this.pnAdvancedCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePDC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterBottom)).BeginInit();
            this.pnFilterBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDueType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterMiddle)).BeginInit();
            this.pnFilterMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterTop)).BeginInit();
            this.pnFilterTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            this.tabCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBasicCriteria)).BeginInit();
            this.pnBasicCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOption2)).BeginInit();
            this.gbOtherOption2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions2)).BeginInit();
            this.gbReportOptions2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicOptions)).BeginInit();
            this.gbBasicOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDueType2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupCreditorCode2,
            this.colCreditorCode2,
            this.colDocKey2,
            this.colDocNo2,
            this.colSupplierDocNo2,
            this.colDocDate2,
            this.colDueDate2,
            this.colPurchaseAgent2,
            this.colCurrencyCode2,
            this.colCurrencySymbol2,
            this.colLocalCurrencyCode2,
            this.colLocalCurrencySymbol2,
            this.colLocalCurrencyRate2,
            this.colDocType2,
            this.colDisplayTerm2,
            this.colAge,
            this.colTerm,
            this.colAmount2,
            this.colLocalAmount2,
            this.colLocalAmountAfterGL2,
            this.colOutstanding2,
            this.colLocalOutstanding2,
            this.colCompanyName2,
            this.colRegisterNo2,
            this.colCreditorType2,
            this.colNatureOfBusiness2,
            this.colWebURL2,
            this.colEmailAddress2,
            this.colAreaCode2,
            this.colCreditorPurchaseAgent2,
            this.colCreditorCurrencyCode2,
            this.colCreditLimit2,
            this.ColOverdueLimit2,
            this.colLastModifiedUserID2,
            this.colLastModified2,
            this.colCreatedUserID2,
            this.colCreatedTimeStamp2,
            this.colDescription});
            this.gvDetail.GridControl = this.gctrMasterDetail;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsDetail.AllowZoomDetail = false;
            this.gvDetail.OptionsPrint.ExpandAllDetails = true;
            this.gvDetail.OptionsPrint.PrintDetails = true;
            this.gvDetail.OptionsView.EnableAppearanceEvenRow = true;
            this.gvDetail.OptionsView.EnableAppearanceOddRow = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvDetail_FocusedRowChanged);
            this.gvDetail.DoubleClick += new System.EventHandler(this.gvDetail_DoubleClick);
            // 
            // colGroupCreditorCode2
            // 
            resources.ApplyResources(this.colGroupCreditorCode2, "colGroupCreditorCode2");
            this.colGroupCreditorCode2.FieldName = "GroupCreditorCode";
            this.colGroupCreditorCode2.Name = "colGroupCreditorCode2";
            // 
            // colCreditorCode2
            // 
            resources.ApplyResources(this.colCreditorCode2, "colCreditorCode2");
            this.colCreditorCode2.FieldName = "CreditorCode";
            this.colCreditorCode2.Name = "colCreditorCode2";
            // 
            // colDocKey2
            // 
            resources.ApplyResources(this.colDocKey2, "colDocKey2");
            this.colDocKey2.FieldName = "DocKey";
            this.colDocKey2.Name = "colDocKey2";
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // colSupplierDocNo2
            // 
            resources.ApplyResources(this.colSupplierDocNo2, "colSupplierDocNo2");
            this.colSupplierDocNo2.FieldName = "SupplierDocNo";
            this.colSupplierDocNo2.Name = "colSupplierDocNo2";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate";
            this.colDocDate2.Name = "colDocDate2";
            // 
            // colDueDate2
            // 
            resources.ApplyResources(this.colDueDate2, "colDueDate2");
            this.colDueDate2.FieldName = "DueDate";
            this.colDueDate2.Name = "colDueDate2";
            // 
            // colPurchaseAgent2
            // 
            resources.ApplyResources(this.colPurchaseAgent2, "colPurchaseAgent2");
            this.colPurchaseAgent2.FieldName = "PurchaseAgent";
            this.colPurchaseAgent2.Name = "colPurchaseAgent2";
            // 
            // colCurrencyCode2
            // 
            resources.ApplyResources(this.colCurrencyCode2, "colCurrencyCode2");
            this.colCurrencyCode2.FieldName = "CurrencyCode";
            this.colCurrencyCode2.Name = "colCurrencyCode2";
            // 
            // colCurrencySymbol2
            // 
            resources.ApplyResources(this.colCurrencySymbol2, "colCurrencySymbol2");
            this.colCurrencySymbol2.FieldName = "CurrencySymbol";
            this.colCurrencySymbol2.Name = "colCurrencySymbol2";
            // 
            // colLocalCurrencyCode2
            // 
            resources.ApplyResources(this.colLocalCurrencyCode2, "colLocalCurrencyCode2");
            this.colLocalCurrencyCode2.FieldName = "LocalCurrencyCode";
            this.colLocalCurrencyCode2.Name = "colLocalCurrencyCode2";
            // 
            // colLocalCurrencySymbol2
            // 
            resources.ApplyResources(this.colLocalCurrencySymbol2, "colLocalCurrencySymbol2");
            this.colLocalCurrencySymbol2.FieldName = "LocalCurrencySymbol";
            this.colLocalCurrencySymbol2.Name = "colLocalCurrencySymbol2";
            // 
            // colLocalCurrencyRate2
            // 
            resources.ApplyResources(this.colLocalCurrencyRate2, "colLocalCurrencyRate2");
            this.colLocalCurrencyRate2.FieldName = "LocalCurrencyRate";
            this.colLocalCurrencyRate2.Name = "colLocalCurrencyRate2";
            // 
            // colDocType2
            // 
            resources.ApplyResources(this.colDocType2, "colDocType2");
            this.colDocType2.FieldName = "DocType";
            this.colDocType2.Name = "colDocType2";
            // 
            // colDisplayTerm2
            // 
            resources.ApplyResources(this.colDisplayTerm2, "colDisplayTerm2");
            this.colDisplayTerm2.FieldName = "DisplayTerm";
            this.colDisplayTerm2.Name = "colDisplayTerm2";
            // 
            // colAge
            // 
            resources.ApplyResources(this.colAge, "colAge");
            this.colAge.FieldName = "Age";
            this.colAge.Name = "colAge";
            // 
            // colTerm
            // 
            resources.ApplyResources(this.colTerm, "colTerm");
            this.colTerm.FieldName = "Term";
            this.colTerm.Name = "colTerm";
            // 
            // colAmount2
            // 
            resources.ApplyResources(this.colAmount2, "colAmount2");
            this.colAmount2.FieldName = "Amount";
            this.colAmount2.Name = "colAmount2";
            // 
            // colLocalAmount2
            // 
            resources.ApplyResources(this.colLocalAmount2, "colLocalAmount2");
            this.colLocalAmount2.FieldName = "LocalAmount";
            this.colLocalAmount2.Name = "colLocalAmount2";
            // 
            // colLocalAmountAfterGL2
            // 
            resources.ApplyResources(this.colLocalAmountAfterGL2, "colLocalAmountAfterGL2");
            this.colLocalAmountAfterGL2.FieldName = "LocalAmountAfterGL";
            this.colLocalAmountAfterGL2.Name = "colLocalAmountAfterGL2";
            // 
            // colOutstanding2
            // 
            resources.ApplyResources(this.colOutstanding2, "colOutstanding2");
            this.colOutstanding2.FieldName = "Outstanding";
            this.colOutstanding2.Name = "colOutstanding2";
            // 
            // colLocalOutstanding2
            // 
            resources.ApplyResources(this.colLocalOutstanding2, "colLocalOutstanding2");
            this.colLocalOutstanding2.FieldName = "LocalOutstanding";
            this.colLocalOutstanding2.Name = "colLocalOutstanding2";
            // 
            // colCompanyName2
            // 
            resources.ApplyResources(this.colCompanyName2, "colCompanyName2");
            this.colCompanyName2.FieldName = "CompanyName";
            this.colCompanyName2.Name = "colCompanyName2";
            // 
            // colRegisterNo2
            // 
            resources.ApplyResources(this.colRegisterNo2, "colRegisterNo2");
            this.colRegisterNo2.FieldName = "RegisterNo";
            this.colRegisterNo2.Name = "colRegisterNo2";
            // 
            // colCreditorType2
            // 
            resources.ApplyResources(this.colCreditorType2, "colCreditorType2");
            this.colCreditorType2.FieldName = "CreditorType2";
            this.colCreditorType2.Name = "colCreditorType2";
            // 
            // colNatureOfBusiness2
            // 
            resources.ApplyResources(this.colNatureOfBusiness2, "colNatureOfBusiness2");
            this.colNatureOfBusiness2.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness2.Name = "colNatureOfBusiness2";
            // 
            // colWebURL2
            // 
            resources.ApplyResources(this.colWebURL2, "colWebURL2");
            this.colWebURL2.FieldName = "WebURL";
            this.colWebURL2.Name = "colWebURL2";
            // 
            // colEmailAddress2
            // 
            resources.ApplyResources(this.colEmailAddress2, "colEmailAddress2");
            this.colEmailAddress2.FieldName = "EmailAddress";
            this.colEmailAddress2.Name = "colEmailAddress2";
            // 
            // colAreaCode2
            // 
            resources.ApplyResources(this.colAreaCode2, "colAreaCode2");
            this.colAreaCode2.FieldName = "AreaCode";
            this.colAreaCode2.Name = "colAreaCode2";
            // 
            // colCreditorPurchaseAgent2
            // 
            resources.ApplyResources(this.colCreditorPurchaseAgent2, "colCreditorPurchaseAgent2");
            this.colCreditorPurchaseAgent2.FieldName = "CreditorPurchaseAgent";
            this.colCreditorPurchaseAgent2.Name = "colCreditorPurchaseAgent2";
            // 
            // colCreditorCurrencyCode2
            // 
            resources.ApplyResources(this.colCreditorCurrencyCode2, "colCreditorCurrencyCode2");
            this.colCreditorCurrencyCode2.FieldName = "CreditorCurrencyCode";
            this.colCreditorCurrencyCode2.Name = "colCreditorCurrencyCode2";
            // 
            // colCreditLimit2
            // 
            resources.ApplyResources(this.colCreditLimit2, "colCreditLimit2");
            this.colCreditLimit2.FieldName = "CreditLimit";
            this.colCreditLimit2.Name = "colCreditLimit2";
            // 
            // ColOverdueLimit2
            // 
            resources.ApplyResources(this.ColOverdueLimit2, "ColOverdueLimit2");
            this.ColOverdueLimit2.FieldName = "OverdueLimit";
            this.ColOverdueLimit2.Name = "ColOverdueLimit2";
            // 
            // colLastModifiedUserID2
            // 
            resources.ApplyResources(this.colLastModifiedUserID2, "colLastModifiedUserID2");
            this.colLastModifiedUserID2.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID2.Name = "colLastModifiedUserID2";
            // 
            // colLastModified2
            // 
            resources.ApplyResources(this.colLastModified2, "colLastModified2");
            this.colLastModified2.FieldName = "LastModified";
            this.colLastModified2.Name = "colLastModified2";
            // 
            // colCreatedUserID2
            // 
            resources.ApplyResources(this.colCreatedUserID2, "colCreatedUserID2");
            this.colCreatedUserID2.FieldName = "CreatedUserID";
            this.colCreatedUserID2.Name = "colCreatedUserID2";
            // 
            // colCreatedTimeStamp2
            // 
            resources.ApplyResources(this.colCreatedTimeStamp2, "colCreatedTimeStamp2");
            this.colCreatedTimeStamp2.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp2.Name = "colCreatedTimeStamp2";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // gctrMasterDetail
            // 
            resources.ApplyResources(this.gctrMasterDetail, "gctrMasterDetail");
            this.gctrMasterDetail.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrMasterDetail.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrMasterDetail.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrMasterDetail.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrMasterDetail.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.LevelTemplate = this.gvMasterAgent;
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode3.LevelTemplate = this.gvPDCPayment;
            gridLevelNode3.RelationName = "Level3";
            gridLevelNode4.LevelTemplate = this.gvPDCRefund;
            gridLevelNode4.RelationName = "Level4";
            this.gctrMasterDetail.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2,
            gridLevelNode3,
            gridLevelNode4});
            this.gctrMasterDetail.MainView = this.gvMasterCreditor;
            this.gctrMasterDetail.Name = "gctrMasterDetail";
            this.gctrMasterDetail.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1});
            this.gctrMasterDetail.UseEmbeddedNavigator = true;
            this.gctrMasterDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterAgent,
            this.gvPDCPayment,
            this.gvPDCRefund,
            this.gvMasterCreditor,
            this.gvDetail});
            // 
            // gvMasterAgent
            // 
            this.gvMasterAgent.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPurchaseAgent3,
            this.colDescription3,
            this.colDesc3,
            this.colLocalAmount3,
            this.colLocalOutstanding3});
            this.gvMasterAgent.GridControl = this.gctrMasterDetail;
            this.gvMasterAgent.Name = "gvMasterAgent";
            this.gvMasterAgent.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAgent.OptionsBehavior.Editable = false;
            this.gvMasterAgent.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterAgent.OptionsPrint.ExpandAllDetails = true;
            this.gvMasterAgent.OptionsPrint.PrintDetails = true;
            this.gvMasterAgent.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMasterAgent.OptionsView.EnableAppearanceOddRow = true;
            this.gvMasterAgent.OptionsView.ShowFooter = true;
            this.gvMasterAgent.Layout += new System.EventHandler(this.gvMasterAgent_Layout);
            // 
            // colPurchaseAgent3
            // 
            resources.ApplyResources(this.colPurchaseAgent3, "colPurchaseAgent3");
            this.colPurchaseAgent3.FieldName = "PurchaseAgent";
            this.colPurchaseAgent3.Name = "colPurchaseAgent3";
            // 
            // colDescription3
            // 
            resources.ApplyResources(this.colDescription3, "colDescription3");
            this.colDescription3.FieldName = "Description";
            this.colDescription3.Name = "colDescription3";
            // 
            // colDesc3
            // 
            resources.ApplyResources(this.colDesc3, "colDesc3");
            this.colDesc3.FieldName = "Desc2";
            this.colDesc3.Name = "colDesc3";
            // 
            // colLocalAmount3
            // 
            resources.ApplyResources(this.colLocalAmount3, "colLocalAmount3");
            this.colLocalAmount3.FieldName = "LocalAmount";
            this.colLocalAmount3.Name = "colLocalAmount3";
            this.colLocalAmount3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalAmount3.Summary"))))});
            // 
            // colLocalOutstanding3
            // 
            resources.ApplyResources(this.colLocalOutstanding3, "colLocalOutstanding3");
            this.colLocalOutstanding3.FieldName = "LocalOutstanding";
            this.colLocalOutstanding3.Name = "colLocalOutstanding3";
            this.colLocalOutstanding3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalOutstanding3.Summary"))))});
            // 
            // gvPDCPayment
            // 
            this.gvPDCPayment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCreditorCode7,
            this.colDocNo7,
            this.colDocDate7,
            this.colCurrencyCode7,
            this.colPurchaseAgent7,
            this.colCurrSymbol7,
            this.colChequeNo7,
            this.colPaymentAmt7});
            this.gvPDCPayment.GridControl = this.gctrMasterDetail;
            this.gvPDCPayment.Name = "gvPDCPayment";
            this.gvPDCPayment.OptionsBehavior.Editable = false;
            this.gvPDCPayment.OptionsDetail.AllowZoomDetail = false;
            this.gvPDCPayment.OptionsPrint.ExpandAllDetails = true;
            this.gvPDCPayment.OptionsPrint.PrintDetails = true;
            this.gvPDCPayment.OptionsView.EnableAppearanceEvenRow = true;
            this.gvPDCPayment.OptionsView.EnableAppearanceOddRow = true;
            this.gvPDCPayment.OptionsView.ShowGroupPanel = false;
            this.gvPDCPayment.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPDCPayment_FocusedRowChanged);
            this.gvPDCPayment.DoubleClick += new System.EventHandler(this.gvPDCPayment_DoubleClick);
            // 
            // colCreditorCode7
            // 
            resources.ApplyResources(this.colCreditorCode7, "colCreditorCode7");
            this.colCreditorCode7.FieldName = "CreditorCode";
            this.colCreditorCode7.Name = "colCreditorCode7";
            // 
            // colDocNo7
            // 
            resources.ApplyResources(this.colDocNo7, "colDocNo7");
            this.colDocNo7.FieldName = "DocNo";
            this.colDocNo7.Name = "colDocNo7";
            // 
            // colDocDate7
            // 
            resources.ApplyResources(this.colDocDate7, "colDocDate7");
            this.colDocDate7.FieldName = "DocDate";
            this.colDocDate7.Name = "colDocDate7";
            // 
            // colCurrencyCode7
            // 
            resources.ApplyResources(this.colCurrencyCode7, "colCurrencyCode7");
            this.colCurrencyCode7.FieldName = "CurrencyCode";
            this.colCurrencyCode7.Name = "colCurrencyCode7";
            // 
            // colPurchaseAgent7
            // 
            resources.ApplyResources(this.colPurchaseAgent7, "colPurchaseAgent7");
            this.colPurchaseAgent7.FieldName = "PurchaseAgent";
            this.colPurchaseAgent7.Name = "colPurchaseAgent7";
            // 
            // colCurrSymbol7
            // 
            resources.ApplyResources(this.colCurrSymbol7, "colCurrSymbol7");
            this.colCurrSymbol7.FieldName = "Currency Symbol";
            this.colCurrSymbol7.Name = "colCurrSymbol7";
            // 
            // colChequeNo7
            // 
            resources.ApplyResources(this.colChequeNo7, "colChequeNo7");
            this.colChequeNo7.FieldName = "ChequeNo";
            this.colChequeNo7.Name = "colChequeNo7";
            // 
            // colPaymentAmt7
            // 
            resources.ApplyResources(this.colPaymentAmt7, "colPaymentAmt7");
            this.colPaymentAmt7.FieldName = "PaymentAmt";
            this.colPaymentAmt7.Name = "colPaymentAmt7";
            // 
            // gvPDCRefund
            // 
            this.gvPDCRefund.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCreditorCode6,
            this.colDocNo6,
            this.colDocDate6,
            this.colCurrencyCode6,
            this.colPurchaseAgent6,
            this.colCurrSymbol6,
            this.colChequeNo6,
            this.colPaymentAmt6});
            this.gvPDCRefund.GridControl = this.gctrMasterDetail;
            this.gvPDCRefund.Name = "gvPDCRefund";
            this.gvPDCRefund.OptionsBehavior.Editable = false;
            this.gvPDCRefund.OptionsDetail.AllowZoomDetail = false;
            this.gvPDCRefund.OptionsPrint.ExpandAllDetails = true;
            this.gvPDCRefund.OptionsPrint.PrintDetails = true;
            this.gvPDCRefund.OptionsView.EnableAppearanceEvenRow = true;
            this.gvPDCRefund.OptionsView.EnableAppearanceOddRow = true;
            this.gvPDCRefund.OptionsView.ShowGroupPanel = false;
            this.gvPDCRefund.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPDCRefund_FocusedRowChanged);
            this.gvPDCRefund.DoubleClick += new System.EventHandler(this.gvPDCRefund_DoubleClick);
            // 
            // colCreditorCode6
            // 
            resources.ApplyResources(this.colCreditorCode6, "colCreditorCode6");
            this.colCreditorCode6.FieldName = "CreditorCode";
            this.colCreditorCode6.Name = "colCreditorCode6";
            // 
            // colDocNo6
            // 
            resources.ApplyResources(this.colDocNo6, "colDocNo6");
            this.colDocNo6.FieldName = "DocNo";
            this.colDocNo6.Name = "colDocNo6";
            // 
            // colDocDate6
            // 
            resources.ApplyResources(this.colDocDate6, "colDocDate6");
            this.colDocDate6.FieldName = "DocDate";
            this.colDocDate6.Name = "colDocDate6";
            // 
            // colCurrencyCode6
            // 
            resources.ApplyResources(this.colCurrencyCode6, "colCurrencyCode6");
            this.colCurrencyCode6.FieldName = "CurrencyCode";
            this.colCurrencyCode6.Name = "colCurrencyCode6";
            // 
            // colPurchaseAgent6
            // 
            resources.ApplyResources(this.colPurchaseAgent6, "colPurchaseAgent6");
            this.colPurchaseAgent6.FieldName = "PurchaseAgent";
            this.colPurchaseAgent6.Name = "colPurchaseAgent6";
            // 
            // colCurrSymbol6
            // 
            resources.ApplyResources(this.colCurrSymbol6, "colCurrSymbol6");
            this.colCurrSymbol6.FieldName = "Currency Symbol";
            this.colCurrSymbol6.Name = "colCurrSymbol6";
            // 
            // colChequeNo6
            // 
            resources.ApplyResources(this.colChequeNo6, "colChequeNo6");
            this.colChequeNo6.FieldName = "ChequeNo";
            this.colChequeNo6.Name = "colChequeNo6";
            // 
            // colPaymentAmt6
            // 
            resources.ApplyResources(this.colPaymentAmt6, "colPaymentAmt6");
            this.colPaymentAmt6.FieldName = "PaymentAmt";
            this.colPaymentAmt6.Name = "colPaymentAmt6";
            // 
            // gvMasterCreditor
            // 
            this.gvMasterCreditor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colCompanyName,
            this.colDesc,
            this.colDisplayTerm,
            this.colCreditorAgent,
            this.colCreditorType,
            this.colPhone1,
            this.colCurrencyCode,
            this.colCurrencySymbol,
            this.colRegisterNo,
            this.colNatureOfBusiness,
            this.colWebURL,
            this.colEmailAddress,
            this.colAreaCode,
            this.colCreditLimit,
            this.colOverdueLimit,
            this.colAmount,
            this.colLocalAmount,
            this.colOutstanding,
            this.colLocalOutstanding,
            this.colAttention,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID});
            this.gvMasterCreditor.GridControl = this.gctrMasterDetail;
            this.gvMasterCreditor.Name = "gvMasterCreditor";
            this.gvMasterCreditor.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterCreditor.OptionsBehavior.Editable = false;
            this.gvMasterCreditor.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterCreditor.OptionsPrint.ExpandAllDetails = true;
            this.gvMasterCreditor.OptionsPrint.PrintDetails = true;
            this.gvMasterCreditor.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMasterCreditor.OptionsView.EnableAppearanceOddRow = true;
            this.gvMasterCreditor.OptionsView.ShowFooter = true;
            this.gvMasterCreditor.Layout += new System.EventHandler(this.gvMasterCreditor_Layout);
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
            // colDesc
            // 
            resources.ApplyResources(this.colDesc, "colDesc");
            this.colDesc.FieldName = "Desc2";
            this.colDesc.Name = "colDesc";
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            // 
            // colCreditorAgent
            // 
            resources.ApplyResources(this.colCreditorAgent, "colCreditorAgent");
            this.colCreditorAgent.FieldName = "PurchaseAgent";
            this.colCreditorAgent.Name = "colCreditorAgent";
            // 
            // colCreditorType
            // 
            resources.ApplyResources(this.colCreditorType, "colCreditorType");
            this.colCreditorType.FieldName = "CreditorType";
            this.colCreditorType.Name = "colCreditorType";
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colCurrencySymbol
            // 
            resources.ApplyResources(this.colCurrencySymbol, "colCurrencySymbol");
            this.colCurrencySymbol.FieldName = "CurrencySymbol";
            this.colCurrencySymbol.Name = "colCurrencySymbol";
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "RegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
            // 
            // colNatureOfBusiness
            // 
            resources.ApplyResources(this.colNatureOfBusiness, "colNatureOfBusiness");
            this.colNatureOfBusiness.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness.Name = "colNatureOfBusiness";
            // 
            // colWebURL
            // 
            resources.ApplyResources(this.colWebURL, "colWebURL");
            this.colWebURL.FieldName = "WebURL";
            this.colWebURL.Name = "colWebURL";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            // 
            // colCreditLimit
            // 
            resources.ApplyResources(this.colCreditLimit, "colCreditLimit");
            this.colCreditLimit.FieldName = "CreditLimit";
            this.colCreditLimit.Name = "colCreditLimit";
            // 
            // colOverdueLimit
            // 
            resources.ApplyResources(this.colOverdueLimit, "colOverdueLimit");
            this.colOverdueLimit.FieldName = "OverdueLimit";
            this.colOverdueLimit.Name = "colOverdueLimit";
            // 
            // colAmount
            // 
            resources.ApplyResources(this.colAmount, "colAmount");
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            // 
            // colLocalAmount
            // 
            resources.ApplyResources(this.colLocalAmount, "colLocalAmount");
            this.colLocalAmount.FieldName = "LocalAmount";
            this.colLocalAmount.Name = "colLocalAmount";
            this.colLocalAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalAmount.Summary"))))});
            // 
            // colOutstanding
            // 
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            // 
            // colLocalOutstanding
            // 
            resources.ApplyResources(this.colLocalOutstanding, "colLocalOutstanding");
            this.colLocalOutstanding.FieldName = "LocalOutstanding";
            this.colLocalOutstanding.Name = "colLocalOutstanding";
            this.colLocalOutstanding.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalOutstanding.Summary"))))});
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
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
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            // 
            // repositoryItemDateEdit1.CalendarTimeProperties
            // 
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // pnAdvancedCriteria
            // 
            this.pnAdvancedCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnAdvancedCriteria.Controls.Add(this.gbReport);
            this.pnAdvancedCriteria.Controls.Add(this.gbOther);
            this.pnAdvancedCriteria.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.pnAdvancedCriteria, "pnAdvancedCriteria");
            this.pnAdvancedCriteria.Name = "pnAdvancedCriteria";
            // 
            // gbReport
            // 
            this.gbReport.Controls.Add(this.lblDetailSorting);
            this.gbReport.Controls.Add(this.cbDetailSorting);
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.label8);
            this.gbReport.Controls.Add(this.cbSortBy);
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Name = "gbReport";
            // 
            // lblDetailSorting
            // 
            resources.ApplyResources(this.lblDetailSorting, "lblDetailSorting");
            this.lblDetailSorting.Name = "lblDetailSorting";
            // 
            // cbDetailSorting
            // 
            resources.ApplyResources(this.cbDetailSorting, "cbDetailSorting");
            this.cbDetailSorting.Name = "cbDetailSorting";
            this.cbDetailSorting.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDetailSorting.Properties.Buttons"))))});
            this.cbDetailSorting.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDetailSorting.SelectedIndexChanged += new System.EventHandler(this.cbDetailSorting_SelectedIndexChanged);
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cbSortBy
            // 
            resources.ApplyResources(this.cbSortBy, "cbSortBy");
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons"))))});
            this.cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortBy.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtLocalCurrencyByDoc);
            this.gbOther.Controls.Add(this.chkedtLocalCurrencyByUser);
            this.gbOther.Controls.Add(this.chkedtIncludePDC);
            this.gbOther.Controls.Add(this.ucLocalCurrency1);
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            this.gbOther.Controls.Add(this.label9);
            this.gbOther.Controls.Add(this.cbGroupBy);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtLocalCurrencyByDoc
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByDoc, "chkedtLocalCurrencyByDoc");
            this.chkedtLocalCurrencyByDoc.Name = "chkedtLocalCurrencyByDoc";
            this.chkedtLocalCurrencyByDoc.Properties.Caption = resources.GetString("chkedtLocalCurrencyByDoc.Properties.Caption");
            this.chkedtLocalCurrencyByDoc.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByDoc.TabStop = false;
            // 
            // chkedtLocalCurrencyByUser
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByUser, "chkedtLocalCurrencyByUser");
            this.chkedtLocalCurrencyByUser.Name = "chkedtLocalCurrencyByUser";
            this.chkedtLocalCurrencyByUser.Properties.Caption = resources.GetString("chkedtLocalCurrencyByUser.Properties.Caption");
            this.chkedtLocalCurrencyByUser.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByUser.TabStop = false;
            this.chkedtLocalCurrencyByUser.CheckedChanged += new System.EventHandler(this.chkedtLocalCurrencyByUser_CheckedChanged);
            // 
            // chkedtIncludePDC
            // 
            resources.ApplyResources(this.chkedtIncludePDC, "chkedtIncludePDC");
            this.chkedtIncludePDC.Name = "chkedtIncludePDC";
            this.chkedtIncludePDC.Properties.Caption = resources.GetString("chkedtIncludePDC.Properties.Caption");
            // 
            // ucLocalCurrency1
            // 
            this.ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cbGroupBy
            // 
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbGroupBy_SelectedIndexChanged);
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.pnFilterBottom);
            this.gbFilter.Controls.Add(this.pnFilterMiddle);
            this.gbFilter.Controls.Add(this.pnFilterTop);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // pnFilterBottom
            // 
            this.pnFilterBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterBottom.Controls.Add(this.cbDueType);
            this.pnFilterBottom.Controls.Add(this.label7);
            resources.ApplyResources(this.pnFilterBottom, "pnFilterBottom");
            this.pnFilterBottom.Name = "pnFilterBottom";
            // 
            // cbDueType
            // 
            resources.ApplyResources(this.cbDueType, "cbDueType");
            this.cbDueType.Name = "cbDueType";
            this.cbDueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDueType.Properties.Buttons"))))});
            this.cbDueType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // pnFilterMiddle
            // 
            this.pnFilterMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterMiddle.Controls.Add(this.label5);
            this.pnFilterMiddle.Controls.Add(this.ucCurrencySelector1);
            resources.ApplyResources(this.pnFilterMiddle, "pnFilterMiddle");
            this.pnFilterMiddle.Name = "pnFilterMiddle";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // pnFilterTop
            // 
            this.pnFilterTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterTop.Controls.Add(this.label11);
            this.pnFilterTop.Controls.Add(this.ucPurchaseAgentSelector2);
            this.pnFilterTop.Controls.Add(this.ucPurchaseAgentSelector1);
            this.pnFilterTop.Controls.Add(this.ucCreditorTypeSelector1);
            this.pnFilterTop.Controls.Add(this.ucCreditorSelector1);
            this.pnFilterTop.Controls.Add(this.label3);
            this.pnFilterTop.Controls.Add(this.label4);
            this.pnFilterTop.Controls.Add(this.label1);
            this.pnFilterTop.Controls.Add(this.label6);
            this.pnFilterTop.Controls.Add(this.ucAreaSelector1);
            this.pnFilterTop.Controls.Add(this.label2);
            this.pnFilterTop.Controls.Add(this.dateEditReportDate);
            resources.ApplyResources(this.pnFilterTop, "pnFilterTop");
            this.pnFilterTop.Name = "pnFilterTop";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // ucPurchaseAgentSelector2
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector2, "ucPurchaseAgentSelector2");
            this.ucPurchaseAgentSelector2.Name = "ucPurchaseAgentSelector2";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dateEditReportDate
            // 
            resources.ApplyResources(this.dateEditReportDate, "dateEditReportDate");
            this.dateEditReportDate.Name = "dateEditReportDate";
            this.dateEditReportDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditReportDate.Properties.Buttons"))))});
            this.dateEditReportDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditReportDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabResult;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabResult,
            this.tabCriteria});
            // 
            // tabResult
            // 
            this.tabResult.Controls.Add(this.gctrMasterDetail);
            this.tabResult.Controls.Add(this.gctrMaster);
            this.tabResult.Name = "tabResult";
            resources.ApplyResources(this.tabResult, "tabResult");
            // 
            // gctrMaster
            // 
            resources.ApplyResources(this.gctrMaster, "gctrMaster");
            this.gctrMaster.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrMaster.MainView = this.gvMaster;
            this.gctrMaster.Name = "gctrMaster";
            this.gctrMaster.UseEmbeddedNavigator = true;
            this.gctrMaster.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster});
            // 
            // gvMaster
            // 
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupCreditorCode4,
            this.colCreditorCode4,
            this.colCompanyName4,
            this.colDocKey4,
            this.colDocNo4,
            this.colSupplierDocNo4,
            this.colDocDate4,
            this.colDueDate4,
            this.colDocType4,
            this.colPurchaseAgent4,
            this.colCurrencyCode4,
            this.colCurrencySymbol4,
            this.colLocalCurrencyCode4,
            this.colLocalCurrencySymbol,
            this.colLocalCurrencyRate4,
            this.colDisplayTerm4,
            this.colTerm4,
            this.colAge4,
            this.colAmount4,
            this.colLocalAmount4,
            this.colLocalAmountAfterGL4,
            this.colOutstanding4,
            this.colLocalOutstanding4,
            this.colCreditorType4,
            this.colAreaCode4,
            this.colCreditorPurchaseAgent4,
            this.colCreditorCurrencyCode4,
            this.colPhone14,
            this.colRegisterNo4,
            this.colNatureOfBusiness4,
            this.colWebURL4,
            this.colEmailAddress4,
            this.colCreditLimit4,
            this.colOverDueLimit4,
            this.colAttention4,
            this.colLastModified4,
            this.colLastModifiedUserID4,
            this.colCreatedTimeStamp4,
            this.colCreatedUserID4});
            this.gvMaster.GridControl = this.gctrMaster;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMaster.OptionsView.EnableAppearanceOddRow = true;
            this.gvMaster.OptionsView.ShowFooter = true;
            this.gvMaster.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvMaster_FocusedRowChanged);
            this.gvMaster.DoubleClick += new System.EventHandler(this.gvMaster_DoubleClick);
            this.gvMaster.Layout += new System.EventHandler(this.gvMaster_Layout);
            // 
            // colGroupCreditorCode4
            // 
            resources.ApplyResources(this.colGroupCreditorCode4, "colGroupCreditorCode4");
            this.colGroupCreditorCode4.FieldName = "GroupCreditorCode";
            this.colGroupCreditorCode4.Name = "colGroupCreditorCode4";
            // 
            // colCreditorCode4
            // 
            resources.ApplyResources(this.colCreditorCode4, "colCreditorCode4");
            this.colCreditorCode4.FieldName = "CreditorCode";
            this.colCreditorCode4.Name = "colCreditorCode4";
            // 
            // colCompanyName4
            // 
            resources.ApplyResources(this.colCompanyName4, "colCompanyName4");
            this.colCompanyName4.FieldName = "CompanyName";
            this.colCompanyName4.Name = "colCompanyName4";
            // 
            // colDocKey4
            // 
            resources.ApplyResources(this.colDocKey4, "colDocKey4");
            this.colDocKey4.FieldName = "DocKey";
            this.colDocKey4.Name = "colDocKey4";
            // 
            // colDocNo4
            // 
            resources.ApplyResources(this.colDocNo4, "colDocNo4");
            this.colDocNo4.FieldName = "DocNo";
            this.colDocNo4.Name = "colDocNo4";
            // 
            // colSupplierDocNo4
            // 
            resources.ApplyResources(this.colSupplierDocNo4, "colSupplierDocNo4");
            this.colSupplierDocNo4.FieldName = "SupplierDocNo";
            this.colSupplierDocNo4.Name = "colSupplierDocNo4";
            // 
            // colDocDate4
            // 
            resources.ApplyResources(this.colDocDate4, "colDocDate4");
            this.colDocDate4.FieldName = "DocDate";
            this.colDocDate4.Name = "colDocDate4";
            // 
            // colDueDate4
            // 
            resources.ApplyResources(this.colDueDate4, "colDueDate4");
            this.colDueDate4.FieldName = "DueDate";
            this.colDueDate4.Name = "colDueDate4";
            // 
            // colDocType4
            // 
            resources.ApplyResources(this.colDocType4, "colDocType4");
            this.colDocType4.FieldName = "DocType";
            this.colDocType4.Name = "colDocType4";
            // 
            // colPurchaseAgent4
            // 
            resources.ApplyResources(this.colPurchaseAgent4, "colPurchaseAgent4");
            this.colPurchaseAgent4.FieldName = "PurchaseAgent";
            this.colPurchaseAgent4.Name = "colPurchaseAgent4";
            // 
            // colCurrencyCode4
            // 
            resources.ApplyResources(this.colCurrencyCode4, "colCurrencyCode4");
            this.colCurrencyCode4.FieldName = "CurrencyCode";
            this.colCurrencyCode4.Name = "colCurrencyCode4";
            // 
            // colCurrencySymbol4
            // 
            resources.ApplyResources(this.colCurrencySymbol4, "colCurrencySymbol4");
            this.colCurrencySymbol4.FieldName = "CurrencySymbol";
            this.colCurrencySymbol4.Name = "colCurrencySymbol4";
            // 
            // colLocalCurrencyCode4
            // 
            resources.ApplyResources(this.colLocalCurrencyCode4, "colLocalCurrencyCode4");
            this.colLocalCurrencyCode4.FieldName = "LocalCurrencyCode";
            this.colLocalCurrencyCode4.Name = "colLocalCurrencyCode4";
            // 
            // colLocalCurrencySymbol
            // 
            resources.ApplyResources(this.colLocalCurrencySymbol, "colLocalCurrencySymbol");
            this.colLocalCurrencySymbol.FieldName = "LocalCurrencySymbol";
            this.colLocalCurrencySymbol.Name = "colLocalCurrencySymbol";
            // 
            // colLocalCurrencyRate4
            // 
            resources.ApplyResources(this.colLocalCurrencyRate4, "colLocalCurrencyRate4");
            this.colLocalCurrencyRate4.FieldName = "LocalCurrencyRate";
            this.colLocalCurrencyRate4.Name = "colLocalCurrencyRate4";
            // 
            // colDisplayTerm4
            // 
            resources.ApplyResources(this.colDisplayTerm4, "colDisplayTerm4");
            this.colDisplayTerm4.FieldName = "DisplayTerm";
            this.colDisplayTerm4.Name = "colDisplayTerm4";
            // 
            // colTerm4
            // 
            resources.ApplyResources(this.colTerm4, "colTerm4");
            this.colTerm4.FieldName = "Term";
            this.colTerm4.Name = "colTerm4";
            // 
            // colAge4
            // 
            resources.ApplyResources(this.colAge4, "colAge4");
            this.colAge4.FieldName = "Age";
            this.colAge4.Name = "colAge4";
            // 
            // colAmount4
            // 
            resources.ApplyResources(this.colAmount4, "colAmount4");
            this.colAmount4.FieldName = "Amount";
            this.colAmount4.Name = "colAmount4";
            // 
            // colLocalAmount4
            // 
            resources.ApplyResources(this.colLocalAmount4, "colLocalAmount4");
            this.colLocalAmount4.FieldName = "LocalAmount";
            this.colLocalAmount4.Name = "colLocalAmount4";
            this.colLocalAmount4.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalAmount4.Summary"))))});
            // 
            // colLocalAmountAfterGL4
            // 
            resources.ApplyResources(this.colLocalAmountAfterGL4, "colLocalAmountAfterGL4");
            this.colLocalAmountAfterGL4.FieldName = "LocalAmountAfterGL";
            this.colLocalAmountAfterGL4.Name = "colLocalAmountAfterGL4";
            // 
            // colOutstanding4
            // 
            resources.ApplyResources(this.colOutstanding4, "colOutstanding4");
            this.colOutstanding4.FieldName = "Outstanding";
            this.colOutstanding4.Name = "colOutstanding4";
            // 
            // colLocalOutstanding4
            // 
            resources.ApplyResources(this.colLocalOutstanding4, "colLocalOutstanding4");
            this.colLocalOutstanding4.FieldName = "LocalOutstanding";
            this.colLocalOutstanding4.Name = "colLocalOutstanding4";
            this.colLocalOutstanding4.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalOutstanding4.Summary"))))});
            // 
            // colCreditorType4
            // 
            resources.ApplyResources(this.colCreditorType4, "colCreditorType4");
            this.colCreditorType4.FieldName = "CreditorType";
            this.colCreditorType4.Name = "colCreditorType4";
            // 
            // colAreaCode4
            // 
            resources.ApplyResources(this.colAreaCode4, "colAreaCode4");
            this.colAreaCode4.FieldName = "AreaCode";
            this.colAreaCode4.Name = "colAreaCode4";
            // 
            // colCreditorPurchaseAgent4
            // 
            resources.ApplyResources(this.colCreditorPurchaseAgent4, "colCreditorPurchaseAgent4");
            this.colCreditorPurchaseAgent4.FieldName = "CreditorPurchaseAgent";
            this.colCreditorPurchaseAgent4.Name = "colCreditorPurchaseAgent4";
            // 
            // colCreditorCurrencyCode4
            // 
            resources.ApplyResources(this.colCreditorCurrencyCode4, "colCreditorCurrencyCode4");
            this.colCreditorCurrencyCode4.FieldName = "CreditorCurrencyCode";
            this.colCreditorCurrencyCode4.Name = "colCreditorCurrencyCode4";
            // 
            // colPhone14
            // 
            resources.ApplyResources(this.colPhone14, "colPhone14");
            this.colPhone14.FieldName = "Phone1";
            this.colPhone14.Name = "colPhone14";
            // 
            // colRegisterNo4
            // 
            resources.ApplyResources(this.colRegisterNo4, "colRegisterNo4");
            this.colRegisterNo4.FieldName = "RegisterNo";
            this.colRegisterNo4.Name = "colRegisterNo4";
            // 
            // colNatureOfBusiness4
            // 
            resources.ApplyResources(this.colNatureOfBusiness4, "colNatureOfBusiness4");
            this.colNatureOfBusiness4.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness4.Name = "colNatureOfBusiness4";
            // 
            // colWebURL4
            // 
            resources.ApplyResources(this.colWebURL4, "colWebURL4");
            this.colWebURL4.FieldName = "WebURL";
            this.colWebURL4.Name = "colWebURL4";
            // 
            // colEmailAddress4
            // 
            resources.ApplyResources(this.colEmailAddress4, "colEmailAddress4");
            this.colEmailAddress4.FieldName = "EmailAddress";
            this.colEmailAddress4.Name = "colEmailAddress4";
            // 
            // colCreditLimit4
            // 
            resources.ApplyResources(this.colCreditLimit4, "colCreditLimit4");
            this.colCreditLimit4.FieldName = "CreditLimit";
            this.colCreditLimit4.Name = "colCreditLimit4";
            // 
            // colOverDueLimit4
            // 
            resources.ApplyResources(this.colOverDueLimit4, "colOverDueLimit4");
            this.colOverDueLimit4.FieldName = "OverDueLimit";
            this.colOverDueLimit4.Name = "colOverDueLimit4";
            // 
            // colAttention4
            // 
            resources.ApplyResources(this.colAttention4, "colAttention4");
            this.colAttention4.FieldName = "Attention";
            this.colAttention4.Name = "colAttention4";
            // 
            // colLastModified4
            // 
            resources.ApplyResources(this.colLastModified4, "colLastModified4");
            this.colLastModified4.FieldName = "LastModified";
            this.colLastModified4.Name = "colLastModified4";
            // 
            // colLastModifiedUserID4
            // 
            resources.ApplyResources(this.colLastModifiedUserID4, "colLastModifiedUserID4");
            this.colLastModifiedUserID4.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID4.Name = "colLastModifiedUserID4";
            // 
            // colCreatedTimeStamp4
            // 
            resources.ApplyResources(this.colCreatedTimeStamp4, "colCreatedTimeStamp4");
            this.colCreatedTimeStamp4.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp4.Name = "colCreatedTimeStamp4";
            // 
            // colCreatedUserID4
            // 
            resources.ApplyResources(this.colCreatedUserID4, "colCreatedUserID4");
            this.colCreatedUserID4.FieldName = "CreatedUserID";
            this.colCreatedUserID4.Name = "colCreatedUserID4";
            // 
            // tabCriteria
            // 
            this.tabCriteria.Controls.Add(this.memoEditCriteria);
            this.tabCriteria.Name = "tabCriteria";
            resources.ApplyResources(this.tabCriteria, "tabCriteria");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOption_Click);
            // 
            // popupMenuReport
            // 
            this.popupMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnViewSourceDoc)});
            this.popupMenuReport.Manager = this.barManager1;
            this.popupMenuReport.Name = "popupMenuReport";
            // 
            // barbtnViewSourceDoc
            // 
            resources.ApplyResources(this.barbtnViewSourceDoc, "barbtnViewSourceDoc");
            this.barbtnViewSourceDoc.Id = 8;
            this.barbtnViewSourceDoc.Name = "barbtnViewSourceDoc";
            this.barbtnViewSourceDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnViewSourceDoc_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barButtonItem2,
            this.barbtnViewSourceDoc,
            this.barbtnAdvancedOptions});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 5;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnAdvancedOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 6;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 7;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barbtnAdvancedOptions
            // 
            resources.ApplyResources(this.barbtnAdvancedOptions, "barbtnAdvancedOptions");
            this.barbtnAdvancedOptions.Id = 9;
            this.barbtnAdvancedOptions.Name = "barbtnAdvancedOptions";
            this.barbtnAdvancedOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAdvancedOptions_ItemClick);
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
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.tabControl1);
            this.pnMiddle.Controls.Add(this.pnBottom);
            this.pnMiddle.Controls.Add(this.pnBasicCriteria);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnPrint);
            this.pnBottom.Controls.Add(this.sbtnPreview);
            this.pnBottom.Controls.Add(this.sbtnClose);
            this.pnBottom.Controls.Add(this.sbtnInquiry);
            this.pnBottom.Controls.Add(this.sbtnToggleOptions);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnPrint
            // 
            resources.ApplyResources(this.sbtnPrint, "sbtnPrint");
            this.sbtnPrint.Name = "sbtnPrint";
            this.sbtnPrint.ReportType = "";
            this.sbtnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.sbtnPrint_Print);
            // 
            // sbtnPreview
            // 
            resources.ApplyResources(this.sbtnPreview, "sbtnPreview");
            this.sbtnPreview.Name = "sbtnPreview";
            this.sbtnPreview.ReportType = "";
            this.sbtnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.sbtnPreview_Preview);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // pnBasicCriteria
            // 
            this.pnBasicCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBasicCriteria.Controls.Add(this.sbtnMoreOptions);
            this.pnBasicCriteria.Controls.Add(this.gbOtherOption2);
            this.pnBasicCriteria.Controls.Add(this.gbReportOptions2);
            this.pnBasicCriteria.Controls.Add(this.gbBasicOptions);
            resources.ApplyResources(this.pnBasicCriteria, "pnBasicCriteria");
            this.pnBasicCriteria.Name = "pnBasicCriteria";
            // 
            // sbtnMoreOptions
            // 
            resources.ApplyResources(this.sbtnMoreOptions, "sbtnMoreOptions");
            this.sbtnMoreOptions.Name = "sbtnMoreOptions";
            this.sbtnMoreOptions.Click += new System.EventHandler(this.sbtnMoreOptions_Click);
            // 
            // gbOtherOption2
            // 
            this.gbOtherOption2.Controls.Add(this.label14);
            this.gbOtherOption2.Controls.Add(this.cbGroupBy2);
            resources.ApplyResources(this.gbOtherOption2, "gbOtherOption2");
            this.gbOtherOption2.Name = "gbOtherOption2";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // cbGroupBy2
            // 
            resources.ApplyResources(this.cbGroupBy2, "cbGroupBy2");
            this.cbGroupBy2.Name = "cbGroupBy2";
            this.cbGroupBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy2.Properties.Buttons"))))});
            this.cbGroupBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbGroupBy2.SelectedIndexChanged += new System.EventHandler(this.cbGroupBy2_SelectedIndexChanged);
            // 
            // gbReportOptions2
            // 
            this.gbReportOptions2.Controls.Add(this.lblDetailSorting2);
            this.gbReportOptions2.Controls.Add(this.cbDetailSorting2);
            this.gbReportOptions2.Controls.Add(this.chkedtShowCriteria2);
            this.gbReportOptions2.Controls.Add(this.label12);
            this.gbReportOptions2.Controls.Add(this.cbSortBy2);
            resources.ApplyResources(this.gbReportOptions2, "gbReportOptions2");
            this.gbReportOptions2.Name = "gbReportOptions2";
            // 
            // lblDetailSorting2
            // 
            resources.ApplyResources(this.lblDetailSorting2, "lblDetailSorting2");
            this.lblDetailSorting2.Name = "lblDetailSorting2";
            // 
            // cbDetailSorting2
            // 
            resources.ApplyResources(this.cbDetailSorting2, "cbDetailSorting2");
            this.cbDetailSorting2.Name = "cbDetailSorting2";
            this.cbDetailSorting2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDetailSorting2.Properties.Buttons"))))});
            this.cbDetailSorting2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDetailSorting2.SelectedIndexChanged += new System.EventHandler(this.cbDetailSorting2_SelectedIndexChanged);
            // 
            // chkedtShowCriteria2
            // 
            resources.ApplyResources(this.chkedtShowCriteria2, "chkedtShowCriteria2");
            this.chkedtShowCriteria2.Name = "chkedtShowCriteria2";
            this.chkedtShowCriteria2.Properties.Caption = resources.GetString("chkedtShowCriteria2.Properties.Caption");
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // cbSortBy2
            // 
            resources.ApplyResources(this.cbSortBy2, "cbSortBy2");
            this.cbSortBy2.Name = "cbSortBy2";
            this.cbSortBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy2.Properties.Buttons"))))});
            this.cbSortBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortBy2.SelectedIndexChanged += new System.EventHandler(this.cbSortBy2_SelectedIndexChanged);
            // 
            // gbBasicOptions
            // 
            this.gbBasicOptions.Controls.Add(this.panelControl1);
            this.gbBasicOptions.Controls.Add(this.panelControl3);
            resources.ApplyResources(this.gbBasicOptions, "gbBasicOptions");
            this.gbBasicOptions.Name = "gbBasicOptions";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cbDueType2);
            this.panelControl1.Controls.Add(this.label10);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // cbDueType2
            // 
            resources.ApplyResources(this.cbDueType2, "cbDueType2");
            this.cbDueType2.Name = "cbDueType2";
            this.cbDueType2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDueType2.Properties.Buttons"))))});
            this.cbDueType2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.ucCreditorSelector2);
            this.panelControl3.Controls.Add(this.label15);
            this.panelControl3.Controls.Add(this.label16);
            this.panelControl3.Controls.Add(this.dateEditReportDate2);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // ucCreditorSelector2
            // 
            resources.ApplyResources(this.ucCreditorSelector2, "ucCreditorSelector2");
            this.ucCreditorSelector2.Name = "ucCreditorSelector2";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // dateEditReportDate2
            // 
            resources.ApplyResources(this.dateEditReportDate2, "dateEditReportDate2");
            this.dateEditReportDate2.Name = "dateEditReportDate2";
            this.dateEditReportDate2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditReportDate2.Properties.Buttons"))))});
            this.dateEditReportDate2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditReportDate2.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Outstanding_A_P_Invoice_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pnMiddle);
            this.Controls.Add(this.pnAdvancedCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormOutstandingAPInvoice";
            this.barManager1.SetPopupContextMenu(this, this.popupMenuReport);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormOutstandingARInvoice_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormOutstandingAPInvoice_FormClosed);
            this.Load += new System.EventHandler(this.FormOutstandingARInvoice_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOutstandingARInvoice_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrMasterDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDCPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDCRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterCreditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAdvancedCriteria)).EndInit();
            this.pnAdvancedCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePDC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterBottom)).EndInit();
            this.pnFilterBottom.ResumeLayout(false);
            this.pnFilterBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDueType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterMiddle)).EndInit();
            this.pnFilterMiddle.ResumeLayout(false);
            this.pnFilterMiddle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterTop)).EndInit();
            this.pnFilterTop.ResumeLayout(false);
            this.pnFilterTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            this.tabCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBasicCriteria)).EndInit();
            this.pnBasicCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOption2)).EndInit();
            this.gbOtherOption2.ResumeLayout(false);
            this.gbOtherOption2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions2)).EndInit();
            this.gbReportOptions2.ResumeLayout(false);
            this.gbReportOptions2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicOptions)).EndInit();
            this.gbBasicOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDueType2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReportDate2.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
