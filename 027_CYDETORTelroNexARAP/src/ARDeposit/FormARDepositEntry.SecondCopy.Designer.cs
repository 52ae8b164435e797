namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    using CYDETOR.Localization;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.TelroNex;
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using CYDETOR.Controls;

    public partial class FormARDepositEntry : XtraForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARDepositEntry));
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.checkEditIsSecurityDeposit = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnFindDebtor = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lePaymentMethod = new DevExpress.XtraEditors.LookUpEdit();
            this.leCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.txtedtToDepositRate = new DevExpress.XtraEditors.TextEdit();
            this.lblToDepositRate = new System.Windows.Forms.Label();
            this.txtedtToHomeRate = new DevExpress.XtraEditors.TextEdit();
            this.lblToHomeRate = new System.Windows.Forms.Label();
            this.lblCurrencyCode = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.leDeptNo = new DevExpress.XtraEditors.LookUpEdit();
            this.leProjNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lblDeptNo = new System.Windows.Forms.Label();
            this.lblProjNo = new System.Windows.Forms.Label();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.dateEdtDate = new DevExpress.XtraEditors.DateEdit();
            this.txtEdtARDepositNo = new DevExpress.XtraEditors.TextEdit();
            this.lblStockAdjNo = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.leDebtorCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panelAmount = new System.Windows.Forms.Panel();
            this.txtOutstandingAmt = new DevExpress.XtraEditors.TextEdit();
            this.txtForfeitedAmt = new DevExpress.XtraEditors.TextEdit();
            this.txtRefundAmt = new DevExpress.XtraEditors.TextEdit();
            this.txtTransferAmt = new DevExpress.XtraEditors.TextEdit();
            this.txtDepositAmt = new DevExpress.XtraEditors.TextEdit();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.mruEdtDescription = new DevExpress.XtraEditors.MRUEdit();
            this.lblDescription = new System.Windows.Forms.Label();
            this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemBankCashLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToBankRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFloatDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsRCHQ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditIsRChq = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colRCHQDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBankChargeDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBankChargeTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBankChargeTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelInsertButton = new DevExpress.XtraEditors.PanelControl();
            this.txtedtDebtorName = new DevExpress.XtraEditors.TextEdit();
            this.txtedtAttention = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.sbtnUndo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInsertBefore = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelBankBalance = new System.Windows.Forms.Label();
            this.txtedtPaymentAmt = new DevExpress.XtraEditors.TextEdit();
            this.lblTotal = new System.Windows.Forms.Label();
            this.tabPageDebtor = new DevExpress.XtraTab.XtraTabPage();
            this.txtedtAdd4 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtAdd3 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtAdd2 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtAdd1 = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtedtFax = new DevExpress.XtraEditors.TextEdit();
            this.txtedtPhone = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPageExternalLink = new DevExpress.XtraTab.XtraTabPage();
            this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdtNote = new CYDETOR.Controls.MemoEdit();
            this.tabPageRefundForfeited = new DevExpress.XtraTab.XtraTabPage();
            this.chkboxRefund = new System.Windows.Forms.CheckBox();
            this.chkboxForfeited = new System.Windows.Forms.CheckBox();
            this.panelForfeited = new DevExpress.XtraEditors.PanelControl();
            this.leForfeitAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.dtedtForfeitedDate = new DevExpress.XtraEditors.DateEdit();
            this.txtedtForfeitedAmt = new DevExpress.XtraEditors.TextEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.panelRefund = new DevExpress.XtraEditors.PanelControl();
            this.labelRefundBankBalance = new System.Windows.Forms.Label();
            this.sbtnUndoRefund = new DevExpress.XtraEditors.SimpleButton();
            this.txtedtRefundAmt = new DevExpress.XtraEditors.TextEdit();
            this.lblRefundAmount = new System.Windows.Forms.Label();
            this.gridControlRefund = new DevExpress.XtraGrid.GridControl();
            this.gridViewRefund = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSeq1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentMethod1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemBankCashLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPaymentBy1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToBankRate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFloatDay1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankCharge1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsRCHQ1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditIsRetChq = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colRCHQDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeProjNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeProjNo1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBankChargeDeptNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeDeptNo1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBankChargeTaxType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeTaxType1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBankChargeTaxRate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTaxRefNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.lblRefundtxt = new System.Windows.Forms.Label();
            this.sbtnAddRefund = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteRefund = new DevExpress.XtraEditors.SimpleButton();
            this.txtedtRefundName = new DevExpress.XtraEditors.TextEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.dtedtRefundDate = new DevExpress.XtraEditors.DateEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.txtedtRefundDocNo = new DevExpress.XtraEditors.TextEdit();
            this.tabPageGSTPayment = new DevExpress.XtraTab.XtraTabPage();
            this.panelReverseGSTPayment = new System.Windows.Forms.Panel();
            this.labelReverseGSTPayment = new System.Windows.Forms.Label();
            this.gctrReverseGSTPayment = new DevExpress.XtraGrid.GridControl();
            this.gvReverseGSTPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAppliedDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAppliedDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAppliedDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReverseGSTPaymentDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sbtnViewGSTPaymentJESource = new DevExpress.XtraEditors.SimpleButton();
            this.lblGSTPayment = new System.Windows.Forms.Label();
            this.panelFooter = new DevExpress.XtraEditors.PanelControl();
            this.btnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.btnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePreview = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancelDoc = new DevExpress.XtraEditors.SimpleButton();
            this.navigator = new CYDETOR.Controls.Navigator();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePrint = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtNextRecord = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnForfeitedRefund = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barItemCopyWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopySelectedDetails = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteItemDetailOnly = new DevExpress.XtraBars.BarButtonItem();
            this.iUndoMaster = new DevExpress.XtraBars.BarButtonItem();
            this.iEditMRU = new DevExpress.XtraBars.BarButtonItem();
            this.barShowRCHQCols = new DevExpress.XtraBars.BarCheckItem();
            this.barBtnSaveInKIV = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barItemCopyFrom = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyTo = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnViewPostingDetails = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lookUpEditDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsSecurityDeposit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lePaymentMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtToDepositRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtToHomeRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtARDepositNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leDebtorCode.Properties)).BeginInit();
            this.panelAmount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutstandingAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtForfeitedAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRefundAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTransferAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepositAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBankCashLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsRChq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelInsertButton)).BeginInit();
            this.panelInsertButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDebtorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPaymentAmt.Properties)).BeginInit();
            this.tabPageDebtor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAdd4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAdd3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAdd2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAdd1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPhone.Properties)).BeginInit();
            this.tabPageExternalLink.SuspendLayout();
            this.tabPageNote.SuspendLayout();
            this.tabPageRefundForfeited.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelForfeited)).BeginInit();
            this.panelForfeited.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leForfeitAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtForfeitedDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtForfeitedDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtForfeitedAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRefund)).BeginInit();
            this.panelRefund.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtRefundAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRefund)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRefund)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBankCashLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsRetChq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtRefundName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtRefundDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtRefundDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtRefundDocNo.Properties)).BeginInit();
            this.tabPageGSTPayment.SuspendLayout();
            this.panelReverseGSTPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReverseGSTPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReverseGSTPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter)).BeginInit();
            this.panelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNextRecord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("panelHeader.Appearance.ForeColor")));
            this.panelHeader.Appearance.Options.UseForeColor = true;
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.txtEdtARDepositNo);
            this.panelHeader.Controls.Add(this.lookUpEditDocNoFormat);
            this.panelHeader.Controls.Add(this.checkEditIsSecurityDeposit);
            this.panelHeader.Controls.Add(this.sbtnFindDebtor);
            this.panelHeader.Controls.Add(this.lePaymentMethod);
            this.panelHeader.Controls.Add(this.leCurrencyCode);
            this.panelHeader.Controls.Add(this.txtedtToDepositRate);
            this.panelHeader.Controls.Add(this.lblToDepositRate);
            this.panelHeader.Controls.Add(this.txtedtToHomeRate);
            this.panelHeader.Controls.Add(this.lblToHomeRate);
            this.panelHeader.Controls.Add(this.lblCurrencyCode);
            this.panelHeader.Controls.Add(this.label9);
            this.panelHeader.Controls.Add(this.leDeptNo);
            this.panelHeader.Controls.Add(this.leProjNo);
            this.panelHeader.Controls.Add(this.lblDeptNo);
            this.panelHeader.Controls.Add(this.lblProjNo);
            this.panelHeader.Controls.Add(this.lblCancelled);
            this.panelHeader.Controls.Add(this.dateEdtDate);
            this.panelHeader.Controls.Add(this.lblStockAdjNo);
            this.panelHeader.Controls.Add(this.lblDate);
            this.panelHeader.Controls.Add(this.leDebtorCode);
            this.panelHeader.Controls.Add(this.label1);
            this.panelHeader.Controls.Add(this.panelAmount);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
            // 
            // checkEditIsSecurityDeposit
            // 
            resources.ApplyResources(this.checkEditIsSecurityDeposit, "checkEditIsSecurityDeposit");
            this.checkEditIsSecurityDeposit.Name = "checkEditIsSecurityDeposit";
            this.checkEditIsSecurityDeposit.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditIsSecurityDeposit.Properties.Appearance.BackColor")));
            this.checkEditIsSecurityDeposit.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditIsSecurityDeposit.Properties.Caption = resources.GetString("checkEditIsSecurityDeposit.Properties.Caption");
            this.checkEditIsSecurityDeposit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.checkEditIsSecurityDeposit.Properties.ValueChecked = "T";
            this.checkEditIsSecurityDeposit.Properties.ValueUnchecked = "F";
            // 
            // sbtnFindDebtor
            // 
            this.sbtnFindDebtor.ImageIndex = 4;
            this.sbtnFindDebtor.ImageList = this.imageList1;
            this.sbtnFindDebtor.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnFindDebtor, "sbtnFindDebtor");
            this.sbtnFindDebtor.Name = "sbtnFindDebtor";
            this.sbtnFindDebtor.TabStop = false;
            this.sbtnFindDebtor.Click += new System.EventHandler(this.sbtnFindDebtor_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            // 
            // lePaymentMethod
            // 
            resources.ApplyResources(this.lePaymentMethod, "lePaymentMethod");
            this.lePaymentMethod.Name = "lePaymentMethod";
            this.lePaymentMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lePaymentMethod.Properties.Buttons"))))});
            this.lePaymentMethod.Properties.MaxLength = 20;
            // 
            // leCurrencyCode
            // 
            resources.ApplyResources(this.leCurrencyCode, "leCurrencyCode");
            this.leCurrencyCode.Name = "leCurrencyCode";
            this.leCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("leCurrencyCode.Properties.Buttons"))))});
            this.leCurrencyCode.Properties.MaxLength = 5;
            // 
            // txtedtToDepositRate
            // 
            resources.ApplyResources(this.txtedtToDepositRate, "txtedtToDepositRate");
            this.txtedtToDepositRate.Name = "txtedtToDepositRate";
            // 
            // lblToDepositRate
            // 
            resources.ApplyResources(this.lblToDepositRate, "lblToDepositRate");
            this.lblToDepositRate.BackColor = System.Drawing.Color.Transparent;
            this.lblToDepositRate.Name = "lblToDepositRate";
            // 
            // txtedtToHomeRate
            // 
            resources.ApplyResources(this.txtedtToHomeRate, "txtedtToHomeRate");
            this.txtedtToHomeRate.Name = "txtedtToHomeRate";
            // 
            // lblToHomeRate
            // 
            resources.ApplyResources(this.lblToHomeRate, "lblToHomeRate");
            this.lblToHomeRate.BackColor = System.Drawing.Color.Transparent;
            this.lblToHomeRate.Name = "lblToHomeRate";
            // 
            // lblCurrencyCode
            // 
            resources.ApplyResources(this.lblCurrencyCode, "lblCurrencyCode");
            this.lblCurrencyCode.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrencyCode.Name = "lblCurrencyCode";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Name = "label9";
            // 
            // leDeptNo
            // 
            resources.ApplyResources(this.leDeptNo, "leDeptNo");
            this.leDeptNo.Name = "leDeptNo";
            this.leDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("leDeptNo.Properties.Buttons"))))});
            this.leDeptNo.Properties.MaxLength = 10;
            // 
            // leProjNo
            // 
            resources.ApplyResources(this.leProjNo, "leProjNo");
            this.leProjNo.Name = "leProjNo";
            this.leProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("leProjNo.Properties.Buttons"))))});
            this.leProjNo.Properties.MaxLength = 10;
            // 
            // lblDeptNo
            // 
            resources.ApplyResources(this.lblDeptNo, "lblDeptNo");
            this.lblDeptNo.BackColor = System.Drawing.Color.Transparent;
            this.lblDeptNo.Name = "lblDeptNo";
            // 
            // lblProjNo
            // 
            resources.ApplyResources(this.lblProjNo, "lblProjNo");
            this.lblProjNo.BackColor = System.Drawing.Color.Transparent;
            this.lblProjNo.Name = "lblProjNo";
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.BackColor = System.Drawing.Color.Transparent;
            this.lblCancelled.ForeColor = System.Drawing.Color.Red;
            this.lblCancelled.Name = "lblCancelled";
            // 
            // dateEdtDate
            // 
            resources.ApplyResources(this.dateEdtDate, "dateEdtDate");
            this.dateEdtDate.Name = "dateEdtDate";
            this.dateEdtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDate.Properties.Buttons"))))});
            this.dateEdtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtDate.Properties.NullDate = "";
            this.dateEdtDate.Validated += new System.EventHandler(this.dateEdtDate_Validated);
            // 
            // txtEdtARDepositNo
            // 
            resources.ApplyResources(this.txtEdtARDepositNo, "txtEdtARDepositNo");
            this.txtEdtARDepositNo.Name = "txtEdtARDepositNo";
            this.txtEdtARDepositNo.Properties.MaxLength = 20;
            this.txtEdtARDepositNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEdtARDepositNo_KeyDown);
            // 
            // lblStockAdjNo
            // 
            resources.ApplyResources(this.lblStockAdjNo, "lblStockAdjNo");
            this.lblStockAdjNo.BackColor = System.Drawing.Color.Transparent;
            this.lblStockAdjNo.Name = "lblStockAdjNo";
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Name = "lblDate";
            // 
            // leDebtorCode
            // 
            resources.ApplyResources(this.leDebtorCode, "leDebtorCode");
            this.leDebtorCode.Name = "leDebtorCode";
            this.leDebtorCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("leDebtorCode.Properties.Buttons"))))});
            this.leDebtorCode.Properties.MaxLength = 12;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // panelAmount
            // 
            this.panelAmount.BackColor = System.Drawing.Color.LightBlue;
            this.panelAmount.Controls.Add(this.txtOutstandingAmt);
            this.panelAmount.Controls.Add(this.txtForfeitedAmt);
            this.panelAmount.Controls.Add(this.txtRefundAmt);
            this.panelAmount.Controls.Add(this.txtTransferAmt);
            this.panelAmount.Controls.Add(this.txtDepositAmt);
            this.panelAmount.Controls.Add(this.label24);
            this.panelAmount.Controls.Add(this.label23);
            this.panelAmount.Controls.Add(this.label22);
            this.panelAmount.Controls.Add(this.label21);
            this.panelAmount.Controls.Add(this.label16);
            this.panelAmount.Controls.Add(this.label25);
            resources.ApplyResources(this.panelAmount, "panelAmount");
            this.panelAmount.Name = "panelAmount";
            // 
            // txtOutstandingAmt
            // 
            resources.ApplyResources(this.txtOutstandingAmt, "txtOutstandingAmt");
            this.txtOutstandingAmt.Name = "txtOutstandingAmt";
            this.txtOutstandingAmt.Properties.AllowFocused = false;
            this.txtOutstandingAmt.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtOutstandingAmt.Properties.Appearance.BackColor")));
            this.txtOutstandingAmt.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txtOutstandingAmt.Properties.Appearance.Font")));
            this.txtOutstandingAmt.Properties.Appearance.Options.UseBackColor = true;
            this.txtOutstandingAmt.Properties.Appearance.Options.UseFont = true;
            this.txtOutstandingAmt.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("txtOutstandingAmt.Properties.AppearanceDisabled.BorderColor")));
            this.txtOutstandingAmt.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtOutstandingAmt.Properties.AppearanceDisabled.ForeColor")));
            this.txtOutstandingAmt.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.txtOutstandingAmt.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOutstandingAmt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtOutstandingAmt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtOutstandingAmt.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtOutstandingAmt.TabStop = false;
            // 
            // txtForfeitedAmt
            // 
            resources.ApplyResources(this.txtForfeitedAmt, "txtForfeitedAmt");
            this.txtForfeitedAmt.Name = "txtForfeitedAmt";
            this.txtForfeitedAmt.Properties.AllowFocused = false;
            this.txtForfeitedAmt.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtForfeitedAmt.Properties.Appearance.BackColor")));
            this.txtForfeitedAmt.Properties.Appearance.Options.UseBackColor = true;
            this.txtForfeitedAmt.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("txtForfeitedAmt.Properties.AppearanceDisabled.BorderColor")));
            this.txtForfeitedAmt.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtForfeitedAmt.Properties.AppearanceDisabled.ForeColor")));
            this.txtForfeitedAmt.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.txtForfeitedAmt.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtForfeitedAmt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtForfeitedAmt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtForfeitedAmt.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtForfeitedAmt.TabStop = false;
            // 
            // txtRefundAmt
            // 
            resources.ApplyResources(this.txtRefundAmt, "txtRefundAmt");
            this.txtRefundAmt.Name = "txtRefundAmt";
            this.txtRefundAmt.Properties.AllowFocused = false;
            this.txtRefundAmt.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtRefundAmt.Properties.Appearance.BackColor")));
            this.txtRefundAmt.Properties.Appearance.Options.UseBackColor = true;
            this.txtRefundAmt.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("txtRefundAmt.Properties.AppearanceDisabled.BorderColor")));
            this.txtRefundAmt.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtRefundAmt.Properties.AppearanceDisabled.ForeColor")));
            this.txtRefundAmt.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.txtRefundAmt.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRefundAmt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtRefundAmt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtRefundAmt.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtRefundAmt.TabStop = false;
            // 
            // txtTransferAmt
            // 
            resources.ApplyResources(this.txtTransferAmt, "txtTransferAmt");
            this.txtTransferAmt.Name = "txtTransferAmt";
            this.txtTransferAmt.Properties.AllowFocused = false;
            this.txtTransferAmt.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtTransferAmt.Properties.Appearance.BackColor")));
            this.txtTransferAmt.Properties.Appearance.Options.UseBackColor = true;
            this.txtTransferAmt.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("txtTransferAmt.Properties.AppearanceDisabled.BorderColor")));
            this.txtTransferAmt.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtTransferAmt.Properties.AppearanceDisabled.ForeColor")));
            this.txtTransferAmt.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.txtTransferAmt.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTransferAmt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtTransferAmt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTransferAmt.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtTransferAmt.TabStop = false;
            // 
            // txtDepositAmt
            // 
            resources.ApplyResources(this.txtDepositAmt, "txtDepositAmt");
            this.txtDepositAmt.Name = "txtDepositAmt";
            this.txtDepositAmt.Properties.AllowFocused = false;
            this.txtDepositAmt.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtDepositAmt.Properties.Appearance.BackColor")));
            this.txtDepositAmt.Properties.Appearance.Options.UseBackColor = true;
            this.txtDepositAmt.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("txtDepositAmt.Properties.AppearanceDisabled.BorderColor")));
            this.txtDepositAmt.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtDepositAmt.Properties.AppearanceDisabled.ForeColor")));
            this.txtDepositAmt.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.txtDepositAmt.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDepositAmt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDepositAmt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDepositAmt.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtDepositAmt.TabStop = false;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label22.Name = "label22";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label21.Name = "label21";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label16.Name = "label16";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // mruEdtDescription
            // 
            resources.ApplyResources(this.mruEdtDescription, "mruEdtDescription");
            this.mruEdtDescription.Name = "mruEdtDescription";
            this.mruEdtDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdtDescription.Properties.Buttons"))))});
            this.mruEdtDescription.Properties.Items.AddRange(new object[] {
            resources.GetString("mruEdtDescription.Properties.Items")});
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Name = "lblDescription";
            // 
            // sbtnAddDTL
            // 
            this.sbtnAddDTL.ImageIndex = 0;
            this.sbtnAddDTL.ImageList = this.imageList1;
            this.sbtnAddDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
            this.sbtnAddDTL.Name = "sbtnAddDTL";
            this.sbtnAddDTL.TabStop = false;
            this.sbtnAddDTL.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // sbtnDeleteDTL
            // 
            this.sbtnDeleteDTL.ImageIndex = 1;
            this.sbtnDeleteDTL.ImageList = this.imageList1;
            this.sbtnDeleteDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
            this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
            this.sbtnDeleteDTL.TabStop = false;
            this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
            // 
            // sbtnDown
            // 
            resources.ApplyResources(this.sbtnDown, "sbtnDown");
            this.sbtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDown.Image")));
            this.sbtnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.sbtnDown.Name = "sbtnDown";
            this.sbtnDown.TabStop = false;
            this.sbtnDown.Click += new System.EventHandler(this.sbtnDown_Click);
            // 
            // sbtnUp
            // 
            resources.ApplyResources(this.sbtnUp, "sbtnUp");
            this.sbtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sbtnUp.Image")));
            this.sbtnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.sbtnUp.Name = "sbtnUp";
            this.sbtnUp.TabStop = false;
            this.sbtnUp.Click += new System.EventHandler(this.sbtnUp_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageMain;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMain,
            this.tabPageDebtor,
            this.tabPageExternalLink,
            this.tabPageNote,
            this.tabPageRefundForfeited,
            this.tabPageGSTPayment});
            // 
            // tabPageMain
            // 
            this.tabPageMain.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMain.Appearance.PageClient.BackColor")));
            this.tabPageMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageMain.Controls.Add(this.myGridControl);
            this.tabPageMain.Controls.Add(this.panelInsertButton);
            this.tabPageMain.Controls.Add(this.panelControl2);
            this.tabPageMain.Name = "tabPageMain";
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.gridViewPayment;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBankCashLookUpEdit2,
            this.repositoryItemCheckEditIsRChq,
            this.repositoryItemLookUpEditBankChargeProjNo,
            this.repositoryItemLookUpEditBankChargeDeptNo,
            this.repositoryItemLookUpEditBankChargeTaxType});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPayment});
            // 
            // gridViewPayment
            // 
            this.gridViewPayment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSeq,
            this.colPaymentMethod,
            this.colPaymentBy,
            this.colToBankRate,
            this.colChequeNo,
            this.colFloatDay,
            this.colBankCharge,
            this.colPaymentAmt,
            this.colIsRCHQ,
            this.colRCHQDate,
            this.colBankChargeProjNo,
            this.colBankChargeDeptNo,
            this.colBankChargeTaxType,
            this.colBankChargeTaxRate,
            this.colBankChargeTax,
            this.colBankChargeTaxRefNo});
            this.gridViewPayment.GridControl = this.myGridControl;
            this.gridViewPayment.Name = "gridViewPayment";
            this.gridViewPayment.OptionsCustomization.AllowFilter = false;
            this.gridViewPayment.OptionsCustomization.AllowSort = false;
            this.gridViewPayment.OptionsSelection.InvertSelection = true;
            this.gridViewPayment.OptionsSelection.MultiSelect = true;
            this.gridViewPayment.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewPayment.OptionsView.ShowGroupPanel = false;
            this.gridViewPayment.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewPayment_CustomDrawEmptyForeground);
            this.gridViewPayment.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewPayment_ShowingEditor);
            this.gridViewPayment.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewPayment_FocusedRowChanged);
            this.gridViewPayment.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewPayment_CellValueChanged);
            this.gridViewPayment.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewPayment_MouseDown);
            this.gridViewPayment.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewPayment_MouseUp);
            this.gridViewPayment.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewPayment_MouseMove);
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            // 
            // colPaymentMethod
            // 
            resources.ApplyResources(this.colPaymentMethod, "colPaymentMethod");
            this.colPaymentMethod.ColumnEdit = this.repositoryItemBankCashLookUpEdit2;
            this.colPaymentMethod.FieldName = "PaymentMethod";
            this.colPaymentMethod.Name = "colPaymentMethod";
            // 
            // repositoryItemBankCashLookUpEdit2
            // 
            resources.ApplyResources(this.repositoryItemBankCashLookUpEdit2, "repositoryItemBankCashLookUpEdit2");
            this.repositoryItemBankCashLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemBankCashLookUpEdit2.Buttons"))))});
            this.repositoryItemBankCashLookUpEdit2.Name = "repositoryItemBankCashLookUpEdit2";
            this.repositoryItemBankCashLookUpEdit2.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemBankCashLookUpEdit2_CloseUp);
            this.repositoryItemBankCashLookUpEdit2.EditValueChanged += new System.EventHandler(this.repositoryItemBankCashLookUpEdit2_EditValueChanged);
            // 
            // colPaymentBy
            // 
            resources.ApplyResources(this.colPaymentBy, "colPaymentBy");
            this.colPaymentBy.FieldName = "PaymentBy";
            this.colPaymentBy.Name = "colPaymentBy";
            // 
            // colToBankRate
            // 
            resources.ApplyResources(this.colToBankRate, "colToBankRate");
            this.colToBankRate.FieldName = "ToBankRate";
            this.colToBankRate.Name = "colToBankRate";
            // 
            // colChequeNo
            // 
            resources.ApplyResources(this.colChequeNo, "colChequeNo");
            this.colChequeNo.FieldName = "ChequeNo";
            this.colChequeNo.Name = "colChequeNo";
            // 
            // colFloatDay
            // 
            resources.ApplyResources(this.colFloatDay, "colFloatDay");
            this.colFloatDay.FieldName = "FloatDay";
            this.colFloatDay.Name = "colFloatDay";
            // 
            // colBankCharge
            // 
            resources.ApplyResources(this.colBankCharge, "colBankCharge");
            this.colBankCharge.FieldName = "BankCharge";
            this.colBankCharge.Name = "colBankCharge";
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            // 
            // colIsRCHQ
            // 
            this.colIsRCHQ.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIsRCHQ.AppearanceCell.BackColor")));
            this.colIsRCHQ.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIsRCHQ, "colIsRCHQ");
            this.colIsRCHQ.ColumnEdit = this.repositoryItemCheckEditIsRChq;
            this.colIsRCHQ.FieldName = "IsRCHQ";
            this.colIsRCHQ.Name = "colIsRCHQ";
            // 
            // repositoryItemCheckEditIsRChq
            // 
            resources.ApplyResources(this.repositoryItemCheckEditIsRChq, "repositoryItemCheckEditIsRChq");
            this.repositoryItemCheckEditIsRChq.Name = "repositoryItemCheckEditIsRChq";
            this.repositoryItemCheckEditIsRChq.ValueChecked = "T";
            this.repositoryItemCheckEditIsRChq.ValueUnchecked = "F";
            // 
            // colRCHQDate
            // 
            this.colRCHQDate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colRCHQDate.AppearanceCell.BackColor")));
            this.colRCHQDate.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colRCHQDate, "colRCHQDate");
            this.colRCHQDate.FieldName = "RCHQDate";
            this.colRCHQDate.Name = "colRCHQDate";
            // 
            // colBankChargeProjNo
            // 
            resources.ApplyResources(this.colBankChargeProjNo, "colBankChargeProjNo");
            this.colBankChargeProjNo.ColumnEdit = this.repositoryItemLookUpEditBankChargeProjNo;
            this.colBankChargeProjNo.FieldName = "BankChargeProjNo";
            this.colBankChargeProjNo.Name = "colBankChargeProjNo";
            // 
            // repositoryItemLookUpEditBankChargeProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeProjNo, "repositoryItemLookUpEditBankChargeProjNo");
            this.repositoryItemLookUpEditBankChargeProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeProjNo.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeProjNo.Name = "repositoryItemLookUpEditBankChargeProjNo";
            // 
            // colBankChargeDeptNo
            // 
            resources.ApplyResources(this.colBankChargeDeptNo, "colBankChargeDeptNo");
            this.colBankChargeDeptNo.ColumnEdit = this.repositoryItemLookUpEditBankChargeDeptNo;
            this.colBankChargeDeptNo.FieldName = "BankChargeDeptNo";
            this.colBankChargeDeptNo.Name = "colBankChargeDeptNo";
            // 
            // repositoryItemLookUpEditBankChargeDeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeDeptNo, "repositoryItemLookUpEditBankChargeDeptNo");
            this.repositoryItemLookUpEditBankChargeDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeDeptNo.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeDeptNo.Name = "repositoryItemLookUpEditBankChargeDeptNo";
            // 
            // colBankChargeTaxType
            // 
            resources.ApplyResources(this.colBankChargeTaxType, "colBankChargeTaxType");
            this.colBankChargeTaxType.ColumnEdit = this.repositoryItemLookUpEditBankChargeTaxType;
            this.colBankChargeTaxType.FieldName = "BankChargeTaxType";
            this.colBankChargeTaxType.Name = "colBankChargeTaxType";
            // 
            // repositoryItemLookUpEditBankChargeTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeTaxType, "repositoryItemLookUpEditBankChargeTaxType");
            this.repositoryItemLookUpEditBankChargeTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeTaxType.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeTaxType.Name = "repositoryItemLookUpEditBankChargeTaxType";
            // 
            // colBankChargeTaxRate
            // 
            resources.ApplyResources(this.colBankChargeTaxRate, "colBankChargeTaxRate");
            this.colBankChargeTaxRate.FieldName = "BankChargeTaxRate";
            this.colBankChargeTaxRate.Name = "colBankChargeTaxRate";
            // 
            // colBankChargeTax
            // 
            resources.ApplyResources(this.colBankChargeTax, "colBankChargeTax");
            this.colBankChargeTax.FieldName = "BankChargeTax";
            this.colBankChargeTax.Name = "colBankChargeTax";
            // 
            // colBankChargeTaxRefNo
            // 
            resources.ApplyResources(this.colBankChargeTaxRefNo, "colBankChargeTaxRefNo");
            this.colBankChargeTaxRefNo.FieldName = "BankChargeTaxRefNo";
            this.colBankChargeTaxRefNo.Name = "colBankChargeTaxRefNo";
            // 
            // panelInsertButton
            // 
            this.panelInsertButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelInsertButton.Controls.Add(this.txtedtDebtorName);
            this.panelInsertButton.Controls.Add(this.txtedtAttention);
            this.panelInsertButton.Controls.Add(this.label6);
            this.panelInsertButton.Controls.Add(this.label2);
            this.panelInsertButton.Controls.Add(this.sbtnUndo);
            this.panelInsertButton.Controls.Add(this.sbtnInsertBefore);
            this.panelInsertButton.Controls.Add(this.sbtnAddDTL);
            this.panelInsertButton.Controls.Add(this.sbtnDeleteDTL);
            this.panelInsertButton.Controls.Add(this.sbtnDown);
            this.panelInsertButton.Controls.Add(this.sbtnUp);
            this.panelInsertButton.Controls.Add(this.mruEdtDescription);
            this.panelInsertButton.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.panelInsertButton, "panelInsertButton");
            this.panelInsertButton.Name = "panelInsertButton";
            // 
            // txtedtDebtorName
            // 
            resources.ApplyResources(this.txtedtDebtorName, "txtedtDebtorName");
            this.txtedtDebtorName.Name = "txtedtDebtorName";
            this.txtedtDebtorName.Properties.MaxLength = 80;
            // 
            // txtedtAttention
            // 
            resources.ApplyResources(this.txtedtAttention, "txtedtAttention");
            this.txtedtAttention.Name = "txtedtAttention";
            this.txtedtAttention.Properties.MaxLength = 40;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // sbtnUndo
            // 
            this.sbtnUndo.ImageIndex = 3;
            this.sbtnUndo.ImageList = this.imageList1;
            this.sbtnUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnUndo, "sbtnUndo");
            this.sbtnUndo.Name = "sbtnUndo";
            this.sbtnUndo.TabStop = false;
            this.sbtnUndo.Click += new System.EventHandler(this.sbtnUndo_Click);
            // 
            // sbtnInsertBefore
            // 
            this.sbtnInsertBefore.ImageIndex = 2;
            this.sbtnInsertBefore.ImageList = this.imageList1;
            this.sbtnInsertBefore.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnInsertBefore, "sbtnInsertBefore");
            this.sbtnInsertBefore.Name = "sbtnInsertBefore";
            this.sbtnInsertBefore.TabStop = false;
            this.sbtnInsertBefore.Click += new System.EventHandler(this.btnInsertBefore_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.labelBankBalance);
            this.panelControl2.Controls.Add(this.txtedtPaymentAmt);
            this.panelControl2.Controls.Add(this.lblTotal);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // labelBankBalance
            // 
            resources.ApplyResources(this.labelBankBalance, "labelBankBalance");
            this.labelBankBalance.BackColor = System.Drawing.Color.Transparent;
            this.labelBankBalance.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelBankBalance.Name = "labelBankBalance";
            // 
            // txtedtPaymentAmt
            // 
            resources.ApplyResources(this.txtedtPaymentAmt, "txtedtPaymentAmt");
            this.txtedtPaymentAmt.Name = "txtedtPaymentAmt";
            this.txtedtPaymentAmt.TabStop = false;
            // 
            // lblTotal
            // 
            resources.ApplyResources(this.lblTotal, "lblTotal");
            this.lblTotal.Name = "lblTotal";
            // 
            // tabPageDebtor
            // 
            this.tabPageDebtor.Controls.Add(this.txtedtAdd4);
            this.tabPageDebtor.Controls.Add(this.txtedtAdd3);
            this.tabPageDebtor.Controls.Add(this.txtedtAdd2);
            this.tabPageDebtor.Controls.Add(this.txtedtAdd1);
            this.tabPageDebtor.Controls.Add(this.label3);
            this.tabPageDebtor.Controls.Add(this.txtedtFax);
            this.tabPageDebtor.Controls.Add(this.txtedtPhone);
            this.tabPageDebtor.Controls.Add(this.label5);
            this.tabPageDebtor.Controls.Add(this.label4);
            this.tabPageDebtor.Name = "tabPageDebtor";
            resources.ApplyResources(this.tabPageDebtor, "tabPageDebtor");
            // 
            // txtedtAdd4
            // 
            resources.ApplyResources(this.txtedtAdd4, "txtedtAdd4");
            this.txtedtAdd4.Name = "txtedtAdd4";
            this.txtedtAdd4.Properties.MaxLength = 40;
            // 
            // txtedtAdd3
            // 
            resources.ApplyResources(this.txtedtAdd3, "txtedtAdd3");
            this.txtedtAdd3.Name = "txtedtAdd3";
            this.txtedtAdd3.Properties.MaxLength = 40;
            // 
            // txtedtAdd2
            // 
            resources.ApplyResources(this.txtedtAdd2, "txtedtAdd2");
            this.txtedtAdd2.Name = "txtedtAdd2";
            this.txtedtAdd2.Properties.MaxLength = 40;
            // 
            // txtedtAdd1
            // 
            resources.ApplyResources(this.txtedtAdd1, "txtedtAdd1");
            this.txtedtAdd1.Name = "txtedtAdd1";
            this.txtedtAdd1.Properties.MaxLength = 40;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtedtFax
            // 
            resources.ApplyResources(this.txtedtFax, "txtedtFax");
            this.txtedtFax.Name = "txtedtFax";
            this.txtedtFax.Properties.MaxLength = 25;
            // 
            // txtedtPhone
            // 
            resources.ApplyResources(this.txtedtPhone, "txtedtPhone");
            this.txtedtPhone.Name = "txtedtPhone";
            this.txtedtPhone.Properties.MaxLength = 25;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tabPageExternalLink
            // 
            this.tabPageExternalLink.Controls.Add(this.externalLinkBox1);
            this.tabPageExternalLink.Name = "tabPageExternalLink";
            resources.ApplyResources(this.tabPageExternalLink, "tabPageExternalLink");
            // 
            // externalLinkBox1
            // 
            resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
            this.externalLinkBox1.Name = "externalLinkBox1";
            // 
            // tabPageNote
            // 
            this.tabPageNote.Controls.Add(this.memoEdtNote);
            this.tabPageNote.Name = "tabPageNote";
            resources.ApplyResources(this.tabPageNote, "tabPageNote");
            // 
            // memoEdtNote
            // 
            resources.ApplyResources(this.memoEdtNote, "memoEdtNote");
            this.memoEdtNote.Name = "memoEdtNote";
            // 
            // tabPageRefundForfeited
            // 
            this.tabPageRefundForfeited.Controls.Add(this.chkboxRefund);
            this.tabPageRefundForfeited.Controls.Add(this.chkboxForfeited);
            this.tabPageRefundForfeited.Controls.Add(this.panelForfeited);
            this.tabPageRefundForfeited.Controls.Add(this.panelRefund);
            this.tabPageRefundForfeited.Name = "tabPageRefundForfeited";
            resources.ApplyResources(this.tabPageRefundForfeited, "tabPageRefundForfeited");
            // 
            // chkboxRefund
            // 
            resources.ApplyResources(this.chkboxRefund, "chkboxRefund");
            this.chkboxRefund.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.chkboxRefund.Name = "chkboxRefund";
            this.chkboxRefund.CheckStateChanged += new System.EventHandler(this.chkboxRefund_CheckStateChanged);
            // 
            // chkboxForfeited
            // 
            this.chkboxForfeited.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkboxForfeited, "chkboxForfeited");
            this.chkboxForfeited.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.chkboxForfeited.Name = "chkboxForfeited";
            this.chkboxForfeited.UseVisualStyleBackColor = false;
            this.chkboxForfeited.CheckStateChanged += new System.EventHandler(this.chkboxForfeited_CheckStateChanged);
            // 
            // panelForfeited
            // 
            resources.ApplyResources(this.panelForfeited, "panelForfeited");
            this.panelForfeited.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelForfeited.Appearance.BackColor")));
            this.panelForfeited.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("panelForfeited.Appearance.ForeColor")));
            this.panelForfeited.Appearance.Options.UseBackColor = true;
            this.panelForfeited.Appearance.Options.UseForeColor = true;
            this.panelForfeited.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelForfeited.Controls.Add(this.leForfeitAcc);
            this.panelForfeited.Controls.Add(this.label13);
            this.panelForfeited.Controls.Add(this.dtedtForfeitedDate);
            this.panelForfeited.Controls.Add(this.txtedtForfeitedAmt);
            this.panelForfeited.Controls.Add(this.label15);
            this.panelForfeited.Controls.Add(this.label14);
            this.panelForfeited.Name = "panelForfeited";
            // 
            // leForfeitAcc
            // 
            resources.ApplyResources(this.leForfeitAcc, "leForfeitAcc");
            this.leForfeitAcc.Name = "leForfeitAcc";
            this.leForfeitAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("leForfeitAcc.Properties.Buttons"))))});
            this.leForfeitAcc.Properties.MaxLength = 10;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Name = "label13";
            // 
            // dtedtForfeitedDate
            // 
            resources.ApplyResources(this.dtedtForfeitedDate, "dtedtForfeitedDate");
            this.dtedtForfeitedDate.Name = "dtedtForfeitedDate";
            this.dtedtForfeitedDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtedtForfeitedDate.Properties.Buttons"))))});
            this.dtedtForfeitedDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtedtForfeitedDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtedtForfeitedDate.Properties.NullDate = "";
            // 
            // txtedtForfeitedAmt
            // 
            resources.ApplyResources(this.txtedtForfeitedAmt, "txtedtForfeitedAmt");
            this.txtedtForfeitedAmt.Name = "txtedtForfeitedAmt";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Name = "label14";
            // 
            // panelRefund
            // 
            resources.ApplyResources(this.panelRefund, "panelRefund");
            this.panelRefund.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelRefund.Appearance.BackColor")));
            this.panelRefund.Appearance.Options.UseBackColor = true;
            this.panelRefund.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRefund.Controls.Add(this.labelRefundBankBalance);
            this.panelRefund.Controls.Add(this.sbtnUndoRefund);
            this.panelRefund.Controls.Add(this.txtedtRefundAmt);
            this.panelRefund.Controls.Add(this.lblRefundAmount);
            this.panelRefund.Controls.Add(this.gridControlRefund);
            this.panelRefund.Controls.Add(this.lblRefundtxt);
            this.panelRefund.Controls.Add(this.sbtnAddRefund);
            this.panelRefund.Controls.Add(this.sbtnDeleteRefund);
            this.panelRefund.Controls.Add(this.txtedtRefundName);
            this.panelRefund.Controls.Add(this.label19);
            this.panelRefund.Controls.Add(this.label17);
            this.panelRefund.Controls.Add(this.dtedtRefundDate);
            this.panelRefund.Controls.Add(this.label18);
            this.panelRefund.Controls.Add(this.txtedtRefundDocNo);
            this.panelRefund.Name = "panelRefund";
            // 
            // labelRefundBankBalance
            // 
            resources.ApplyResources(this.labelRefundBankBalance, "labelRefundBankBalance");
            this.labelRefundBankBalance.BackColor = System.Drawing.Color.Transparent;
            this.labelRefundBankBalance.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelRefundBankBalance.Name = "labelRefundBankBalance";
            // 
            // sbtnUndoRefund
            // 
            this.sbtnUndoRefund.ImageIndex = 3;
            this.sbtnUndoRefund.ImageList = this.imageList1;
            this.sbtnUndoRefund.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnUndoRefund, "sbtnUndoRefund");
            this.sbtnUndoRefund.Name = "sbtnUndoRefund";
            this.sbtnUndoRefund.TabStop = false;
            this.sbtnUndoRefund.Click += new System.EventHandler(this.sbtnUndoRefund_Click);
            // 
            // txtedtRefundAmt
            // 
            resources.ApplyResources(this.txtedtRefundAmt, "txtedtRefundAmt");
            this.txtedtRefundAmt.Name = "txtedtRefundAmt";
            // 
            // lblRefundAmount
            // 
            resources.ApplyResources(this.lblRefundAmount, "lblRefundAmount");
            this.lblRefundAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblRefundAmount.Name = "lblRefundAmount";
            // 
            // gridControlRefund
            // 
            resources.ApplyResources(this.gridControlRefund, "gridControlRefund");
            this.gridControlRefund.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlRefund.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlRefund.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlRefund.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlRefund.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlRefund.MainView = this.gridViewRefund;
            this.gridControlRefund.Name = "gridControlRefund";
            this.gridControlRefund.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemBankCashLookUpEdit,
            this.repositoryItemCheckEditIsRetChq,
            this.repositoryItemLookUpEditBankChargeProjNo1,
            this.repositoryItemLookUpEditBankChargeDeptNo1,
            this.repositoryItemLookUpEditBankChargeTaxType1});
            this.gridControlRefund.UseEmbeddedNavigator = true;
            this.gridControlRefund.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRefund});
            // 
            // gridViewRefund
            // 
            this.gridViewRefund.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSeq1,
            this.colPaymentMethod1,
            this.colPaymentBy1,
            this.colToBankRate1,
            this.colChequeNo1,
            this.colFloatDay1,
            this.colBankCharge1,
            this.colPaymentAmt1,
            this.colIsRCHQ1,
            this.colRCHQDate1,
            this.colBankChargeProjNo1,
            this.colBankChargeDeptNo1,
            this.colBankChargeTaxType1,
            this.colBankChargeTaxRate1,
            this.colBankChargeTax1,
            this.colBankChargeTaxRefNo1});
            this.gridViewRefund.GridControl = this.gridControlRefund;
            this.gridViewRefund.Name = "gridViewRefund";
            this.gridViewRefund.OptionsCustomization.AllowFilter = false;
            this.gridViewRefund.OptionsCustomization.AllowSort = false;
            this.gridViewRefund.OptionsSelection.InvertSelection = true;
            this.gridViewRefund.OptionsSelection.MultiSelect = true;
            this.gridViewRefund.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewRefund.OptionsView.ShowGroupPanel = false;
            this.gridViewRefund.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewRefund_FocusedRowChanged);
            this.gridViewRefund.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewRefund_CellValueChanged);
            // 
            // colSeq1
            // 
            resources.ApplyResources(this.colSeq1, "colSeq1");
            this.colSeq1.FieldName = "Seq";
            this.colSeq1.Name = "colSeq1";
            // 
            // colPaymentMethod1
            // 
            resources.ApplyResources(this.colPaymentMethod1, "colPaymentMethod1");
            this.colPaymentMethod1.ColumnEdit = this.repositoryItemBankCashLookUpEdit;
            this.colPaymentMethod1.FieldName = "PaymentMethod";
            this.colPaymentMethod1.Name = "colPaymentMethod1";
            // 
            // repositoryItemBankCashLookUpEdit
            // 
            resources.ApplyResources(this.repositoryItemBankCashLookUpEdit, "repositoryItemBankCashLookUpEdit");
            this.repositoryItemBankCashLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemBankCashLookUpEdit.Buttons"))))});
            this.repositoryItemBankCashLookUpEdit.Name = "repositoryItemBankCashLookUpEdit";
            this.repositoryItemBankCashLookUpEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemBankCashLookUpEdit_CloseUp);
            this.repositoryItemBankCashLookUpEdit.EditValueChanged += new System.EventHandler(this.repositoryItemBankCashLookUpEdit_EditValueChanged);
            // 
            // colPaymentBy1
            // 
            resources.ApplyResources(this.colPaymentBy1, "colPaymentBy1");
            this.colPaymentBy1.FieldName = "PaymentBy";
            this.colPaymentBy1.Name = "colPaymentBy1";
            // 
            // colToBankRate1
            // 
            resources.ApplyResources(this.colToBankRate1, "colToBankRate1");
            this.colToBankRate1.FieldName = "ToBankRate";
            this.colToBankRate1.Name = "colToBankRate1";
            // 
            // colChequeNo1
            // 
            resources.ApplyResources(this.colChequeNo1, "colChequeNo1");
            this.colChequeNo1.FieldName = "ChequeNo";
            this.colChequeNo1.Name = "colChequeNo1";
            // 
            // colFloatDay1
            // 
            resources.ApplyResources(this.colFloatDay1, "colFloatDay1");
            this.colFloatDay1.FieldName = "FloatDay";
            this.colFloatDay1.Name = "colFloatDay1";
            // 
            // colBankCharge1
            // 
            resources.ApplyResources(this.colBankCharge1, "colBankCharge1");
            this.colBankCharge1.FieldName = "BankCharge";
            this.colBankCharge1.Name = "colBankCharge1";
            // 
            // colPaymentAmt1
            // 
            resources.ApplyResources(this.colPaymentAmt1, "colPaymentAmt1");
            this.colPaymentAmt1.FieldName = "PaymentAmt";
            this.colPaymentAmt1.Name = "colPaymentAmt1";
            // 
            // colIsRCHQ1
            // 
            this.colIsRCHQ1.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIsRCHQ1.AppearanceCell.BackColor")));
            this.colIsRCHQ1.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIsRCHQ1, "colIsRCHQ1");
            this.colIsRCHQ1.ColumnEdit = this.repositoryItemCheckEditIsRetChq;
            this.colIsRCHQ1.FieldName = "IsRCHQ";
            this.colIsRCHQ1.Name = "colIsRCHQ1";
            // 
            // repositoryItemCheckEditIsRetChq
            // 
            resources.ApplyResources(this.repositoryItemCheckEditIsRetChq, "repositoryItemCheckEditIsRetChq");
            this.repositoryItemCheckEditIsRetChq.Name = "repositoryItemCheckEditIsRetChq";
            this.repositoryItemCheckEditIsRetChq.ValueChecked = "T";
            this.repositoryItemCheckEditIsRetChq.ValueUnchecked = "F";
            // 
            // colRCHQDate1
            // 
            this.colRCHQDate1.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colRCHQDate1.AppearanceCell.BackColor")));
            this.colRCHQDate1.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colRCHQDate1, "colRCHQDate1");
            this.colRCHQDate1.FieldName = "RCHQDate";
            this.colRCHQDate1.Name = "colRCHQDate1";
            // 
            // colBankChargeProjNo1
            // 
            resources.ApplyResources(this.colBankChargeProjNo1, "colBankChargeProjNo1");
            this.colBankChargeProjNo1.ColumnEdit = this.repositoryItemLookUpEditBankChargeProjNo1;
            this.colBankChargeProjNo1.FieldName = "BankChargeProjNo";
            this.colBankChargeProjNo1.Name = "colBankChargeProjNo1";
            // 
            // repositoryItemLookUpEditBankChargeProjNo1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeProjNo1, "repositoryItemLookUpEditBankChargeProjNo1");
            this.repositoryItemLookUpEditBankChargeProjNo1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeProjNo1.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeProjNo1.Name = "repositoryItemLookUpEditBankChargeProjNo1";
            // 
            // colBankChargeDeptNo1
            // 
            resources.ApplyResources(this.colBankChargeDeptNo1, "colBankChargeDeptNo1");
            this.colBankChargeDeptNo1.ColumnEdit = this.repositoryItemLookUpEditBankChargeDeptNo1;
            this.colBankChargeDeptNo1.FieldName = "BankChargeDeptNo";
            this.colBankChargeDeptNo1.Name = "colBankChargeDeptNo1";
            // 
            // repositoryItemLookUpEditBankChargeDeptNo1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeDeptNo1, "repositoryItemLookUpEditBankChargeDeptNo1");
            this.repositoryItemLookUpEditBankChargeDeptNo1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeDeptNo1.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeDeptNo1.Name = "repositoryItemLookUpEditBankChargeDeptNo1";
            // 
            // colBankChargeTaxType1
            // 
            resources.ApplyResources(this.colBankChargeTaxType1, "colBankChargeTaxType1");
            this.colBankChargeTaxType1.ColumnEdit = this.repositoryItemLookUpEditBankChargeTaxType1;
            this.colBankChargeTaxType1.FieldName = "BankChargeTaxType";
            this.colBankChargeTaxType1.Name = "colBankChargeTaxType1";
            // 
            // repositoryItemLookUpEditBankChargeTaxType1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeTaxType1, "repositoryItemLookUpEditBankChargeTaxType1");
            this.repositoryItemLookUpEditBankChargeTaxType1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeTaxType1.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeTaxType1.Name = "repositoryItemLookUpEditBankChargeTaxType1";
            // 
            // colBankChargeTaxRate1
            // 
            resources.ApplyResources(this.colBankChargeTaxRate1, "colBankChargeTaxRate1");
            this.colBankChargeTaxRate1.FieldName = "BankChargeTaxRate";
            this.colBankChargeTaxRate1.Name = "colBankChargeTaxRate1";
            // 
            // colBankChargeTax1
            // 
            resources.ApplyResources(this.colBankChargeTax1, "colBankChargeTax1");
            this.colBankChargeTax1.FieldName = "BankChargeTax";
            this.colBankChargeTax1.Name = "colBankChargeTax1";
            // 
            // colBankChargeTaxRefNo1
            // 
            resources.ApplyResources(this.colBankChargeTaxRefNo1, "colBankChargeTaxRefNo1");
            this.colBankChargeTaxRefNo1.FieldName = "BankChargeTaxRefNo";
            this.colBankChargeTaxRefNo1.Name = "colBankChargeTaxRefNo1";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // lblRefundtxt
            // 
            this.lblRefundtxt.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblRefundtxt, "lblRefundtxt");
            this.lblRefundtxt.Name = "lblRefundtxt";
            // 
            // sbtnAddRefund
            // 
            this.sbtnAddRefund.ImageIndex = 0;
            this.sbtnAddRefund.ImageList = this.imageList1;
            this.sbtnAddRefund.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnAddRefund, "sbtnAddRefund");
            this.sbtnAddRefund.Name = "sbtnAddRefund";
            this.sbtnAddRefund.TabStop = false;
            this.sbtnAddRefund.Click += new System.EventHandler(this.sbtnAddRefund_Click);
            // 
            // sbtnDeleteRefund
            // 
            this.sbtnDeleteRefund.ImageIndex = 1;
            this.sbtnDeleteRefund.ImageList = this.imageList1;
            this.sbtnDeleteRefund.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnDeleteRefund, "sbtnDeleteRefund");
            this.sbtnDeleteRefund.Name = "sbtnDeleteRefund";
            this.sbtnDeleteRefund.TabStop = false;
            this.sbtnDeleteRefund.Click += new System.EventHandler(this.sbtnDeleteRefund_Click);
            // 
            // txtedtRefundName
            // 
            resources.ApplyResources(this.txtedtRefundName, "txtedtRefundName");
            this.txtedtRefundName.Name = "txtedtRefundName";
            this.txtedtRefundName.Properties.MaxLength = 80;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Name = "label19";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Name = "label17";
            // 
            // dtedtRefundDate
            // 
            resources.ApplyResources(this.dtedtRefundDate, "dtedtRefundDate");
            this.dtedtRefundDate.Name = "dtedtRefundDate";
            this.dtedtRefundDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtedtRefundDate.Properties.Buttons"))))});
            this.dtedtRefundDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtedtRefundDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtedtRefundDate.Properties.NullDate = "";
            this.dtedtRefundDate.Validated += new System.EventHandler(this.dtedtRefundDate_Validated);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Name = "label18";
            // 
            // txtedtRefundDocNo
            // 
            resources.ApplyResources(this.txtedtRefundDocNo, "txtedtRefundDocNo");
            this.txtedtRefundDocNo.Name = "txtedtRefundDocNo";
            this.txtedtRefundDocNo.Properties.MaxLength = 20;
            // 
            // tabPageGSTPayment
            // 
            this.tabPageGSTPayment.Controls.Add(this.panelReverseGSTPayment);
            this.tabPageGSTPayment.Controls.Add(this.sbtnViewGSTPaymentJESource);
            this.tabPageGSTPayment.Controls.Add(this.lblGSTPayment);
            this.tabPageGSTPayment.Name = "tabPageGSTPayment";
            resources.ApplyResources(this.tabPageGSTPayment, "tabPageGSTPayment");
            // 
            // panelReverseGSTPayment
            // 
            this.panelReverseGSTPayment.Controls.Add(this.labelReverseGSTPayment);
            this.panelReverseGSTPayment.Controls.Add(this.gctrReverseGSTPayment);
            resources.ApplyResources(this.panelReverseGSTPayment, "panelReverseGSTPayment");
            this.panelReverseGSTPayment.Name = "panelReverseGSTPayment";
            // 
            // labelReverseGSTPayment
            // 
            resources.ApplyResources(this.labelReverseGSTPayment, "labelReverseGSTPayment");
            this.labelReverseGSTPayment.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelReverseGSTPayment.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelReverseGSTPayment.Name = "labelReverseGSTPayment";
            // 
            // gctrReverseGSTPayment
            // 
            resources.ApplyResources(this.gctrReverseGSTPayment, "gctrReverseGSTPayment");
            this.gctrReverseGSTPayment.MainView = this.gvReverseGSTPayment;
            this.gctrReverseGSTPayment.Name = "gctrReverseGSTPayment";
            this.gctrReverseGSTPayment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReverseGSTPayment,
            this.gridView3});
            // 
            // gvReverseGSTPayment
            // 
            this.gvReverseGSTPayment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAppliedDocType,
            this.colAppliedDocNo,
            this.colAppliedDocDate,
            this.gridColumn1,
            this.colStatus,
            this.colReverseGSTPaymentDocNo});
            this.gvReverseGSTPayment.GridControl = this.gctrReverseGSTPayment;
            this.gvReverseGSTPayment.Name = "gvReverseGSTPayment";
            this.gvReverseGSTPayment.OptionsBehavior.Editable = false;
            this.gvReverseGSTPayment.OptionsView.ShowGroupPanel = false;
            this.gvReverseGSTPayment.DoubleClick += new System.EventHandler(this.gvReverseGSTPayment_DoubleClick);
            // 
            // colAppliedDocType
            // 
            resources.ApplyResources(this.colAppliedDocType, "colAppliedDocType");
            this.colAppliedDocType.FieldName = "AppliedDocType";
            this.colAppliedDocType.Name = "colAppliedDocType";
            // 
            // colAppliedDocNo
            // 
            resources.ApplyResources(this.colAppliedDocNo, "colAppliedDocNo");
            this.colAppliedDocNo.FieldName = "AppliedDocNo";
            this.colAppliedDocNo.Name = "colAppliedDocNo";
            // 
            // colAppliedDocDate
            // 
            resources.ApplyResources(this.colAppliedDocDate, "colAppliedDocDate");
            this.colAppliedDocDate.FieldName = "AppliedDocDate";
            this.colAppliedDocDate.Name = "colAppliedDocDate";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "PaymentAmt";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            // 
            // colReverseGSTPaymentDocNo
            // 
            resources.ApplyResources(this.colReverseGSTPaymentDocNo, "colReverseGSTPaymentDocNo");
            this.colReverseGSTPaymentDocNo.FieldName = "ReverseGSTPaymentDocNo";
            this.colReverseGSTPaymentDocNo.Name = "colReverseGSTPaymentDocNo";
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gctrReverseGSTPayment;
            this.gridView3.Name = "gridView3";
            // 
            // sbtnViewGSTPaymentJESource
            // 
            resources.ApplyResources(this.sbtnViewGSTPaymentJESource, "sbtnViewGSTPaymentJESource");
            this.sbtnViewGSTPaymentJESource.Name = "sbtnViewGSTPaymentJESource";
            this.sbtnViewGSTPaymentJESource.Click += new System.EventHandler(this.sbtnViewGSTPaymentJESource_Click);
            // 
            // lblGSTPayment
            // 
            resources.ApplyResources(this.lblGSTPayment, "lblGSTPayment");
            this.lblGSTPayment.Name = "lblGSTPayment";
            // 
            // panelFooter
            // 
            this.panelFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter.Controls.Add(this.btnPrint);
            this.panelFooter.Controls.Add(this.btnPreview);
            this.panelFooter.Controls.Add(this.sbtnCancel);
            this.panelFooter.Controls.Add(this.sbtnSavePreview);
            this.panelFooter.Controls.Add(this.sbtnCancelDoc);
            this.panelFooter.Controls.Add(this.navigator);
            this.panelFooter.Controls.Add(this.sbtnSave);
            this.panelFooter.Controls.Add(this.sbtnDelete);
            this.panelFooter.Controls.Add(this.sbtnSavePrint);
            this.panelFooter.Controls.Add(this.chkedtNextRecord);
            this.panelFooter.Controls.Add(this.sbtnEdit);
            this.panelFooter.Controls.Add(this.btnForfeitedRefund);
            resources.ApplyResources(this.panelFooter, "panelFooter");
            this.panelFooter.Name = "panelFooter";
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ReportType = "";
            this.btnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.btnPrint_Print);
            // 
            // btnPreview
            // 
            resources.ApplyResources(this.btnPreview, "btnPreview");
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.ReportType = "";
            this.btnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.btnPreview_Preview);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // sbtnSavePreview
            // 
            resources.ApplyResources(this.sbtnSavePreview, "sbtnSavePreview");
            this.sbtnSavePreview.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSavePreview.Name = "sbtnSavePreview";
            this.sbtnSavePreview.Click += new System.EventHandler(this.sbtnSavePreview_Click);
            // 
            // sbtnCancelDoc
            // 
            resources.ApplyResources(this.sbtnCancelDoc, "sbtnCancelDoc");
            this.sbtnCancelDoc.Name = "sbtnCancelDoc";
            this.sbtnCancelDoc.Click += new System.EventHandler(this.btnCancelDoc_Click);
            // 
            // navigator
            // 
            resources.ApplyResources(this.navigator, "navigator");
            this.navigator.Name = "navigator";
            this.navigator.ButtonClick += new CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator_ButtonClick);
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // sbtnSavePrint
            // 
            resources.ApplyResources(this.sbtnSavePrint, "sbtnSavePrint");
            this.sbtnSavePrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSavePrint.Name = "sbtnSavePrint";
            this.sbtnSavePrint.Click += new System.EventHandler(this.sbtnSavePrint_Click);
            // 
            // chkedtNextRecord
            // 
            resources.ApplyResources(this.chkedtNextRecord, "chkedtNextRecord");
            this.chkedtNextRecord.Name = "chkedtNextRecord";
            this.chkedtNextRecord.Properties.Caption = resources.GetString("chkedtNextRecord.Properties.Caption");
            this.chkedtNextRecord.CheckedChanged += new System.EventHandler(this.chkedtNextRecord_CheckedChanged);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnForfeitedRefund
            // 
            resources.ApplyResources(this.btnForfeitedRefund, "btnForfeitedRefund");
            this.btnForfeitedRefund.Name = "btnForfeitedRefund";
            this.btnForfeitedRefund.Click += new System.EventHandler(this.btnForfeitedRefund_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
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
            this.barItemCopyWholeDocument,
            this.barItemPasteWholeDocument,
            this.barItemPasteItemDetailOnly,
            this.barSubItem2,
            this.barItemCopyFrom,
            this.barItemCopyTo,
            this.barItemCopySelectedDetails,
            this.iUndoMaster,
            this.iEditMRU,
            this.barShowRCHQCols,
            this.barBtnSaveInKIV,
            this.barSubItem3,
            this.barBtnViewPostingDetails});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 17;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.FloatLocation = new System.Drawing.Point(785, 248);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyWholeDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopySelectedDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPasteWholeDocument, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPasteItemDetailOnly),
            new DevExpress.XtraBars.LinkPersistInfo(this.iUndoMaster, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditMRU, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barShowRCHQCols, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSaveInKIV, true)});
            this.barSubItem1.Name = "barSubItem1";
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Popup += new System.EventHandler(this.barSubItem1_Popup);
            // 
            // barItemCopyWholeDocument
            // 
            this.barItemCopyWholeDocument.Id = 1;
            this.barItemCopyWholeDocument.Name = "barItemCopyWholeDocument";
            resources.ApplyResources(this.barItemCopyWholeDocument, "barItemCopyWholeDocument");
            this.barItemCopyWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyWholeDocument_ItemClick);
            // 
            // barItemCopySelectedDetails
            // 
            this.barItemCopySelectedDetails.Id = 7;
            this.barItemCopySelectedDetails.Name = "barItemCopySelectedDetails";
            resources.ApplyResources(this.barItemCopySelectedDetails, "barItemCopySelectedDetails");
            this.barItemCopySelectedDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedDetails_ItemClick);
            // 
            // barItemPasteWholeDocument
            // 
            this.barItemPasteWholeDocument.Id = 2;
            this.barItemPasteWholeDocument.Name = "barItemPasteWholeDocument";
            resources.ApplyResources(this.barItemPasteWholeDocument, "barItemPasteWholeDocument");
            this.barItemPasteWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteWholeDocument_ItemClick);
            // 
            // barItemPasteItemDetailOnly
            // 
            this.barItemPasteItemDetailOnly.Id = 3;
            this.barItemPasteItemDetailOnly.Name = "barItemPasteItemDetailOnly";
            resources.ApplyResources(this.barItemPasteItemDetailOnly, "barItemPasteItemDetailOnly");
            this.barItemPasteItemDetailOnly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteItemDetailOnly_ItemClick);
            // 
            // iUndoMaster
            // 
            this.iUndoMaster.Id = 8;
            this.iUndoMaster.Name = "iUndoMaster";
            resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
            this.iUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
            // 
            // iEditMRU
            // 
            this.iEditMRU.Id = 11;
            this.iEditMRU.Name = "iEditMRU";
            resources.ApplyResources(this.iEditMRU, "iEditMRU");
            this.iEditMRU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditMRU_ItemClick);
            // 
            // barShowRCHQCols
            // 
            this.barShowRCHQCols.Id = 12;
            this.barShowRCHQCols.Name = "barShowRCHQCols";
            resources.ApplyResources(this.barShowRCHQCols, "barShowRCHQCols");
            this.barShowRCHQCols.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barShowRCHQCols_CheckedChanged);
            // 
            // barBtnSaveInKIV
            // 
            this.barBtnSaveInKIV.Id = 13;
            this.barBtnSaveInKIV.Name = "barBtnSaveInKIV";
            resources.ApplyResources(this.barBtnSaveInKIV, "barBtnSaveInKIV");
            this.barBtnSaveInKIV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSaveInKIV_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Id = 4;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyFrom),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyTo)});
            this.barSubItem2.Name = "barSubItem2";
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Popup += new System.EventHandler(this.barSubItem2_Popup);
            // 
            // barItemCopyFrom
            // 
            this.barItemCopyFrom.Id = 5;
            this.barItemCopyFrom.Name = "barItemCopyFrom";
            resources.ApplyResources(this.barItemCopyFrom, "barItemCopyFrom");
            this.barItemCopyFrom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyFrom_ItemClick);
            // 
            // barItemCopyTo
            // 
            this.barItemCopyTo.Id = 6;
            this.barItemCopyTo.Name = "barItemCopyTo";
            resources.ApplyResources(this.barItemCopyTo, "barItemCopyTo");
            this.barItemCopyTo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyTo_ItemClick);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Id = 14;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewPostingDetails)});
            this.barSubItem3.Name = "barSubItem3";
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            // 
            // barBtnViewPostingDetails
            // 
            this.barBtnViewPostingDetails.Id = 15;
            this.barBtnViewPostingDetails.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F11 | System.Windows.Forms.Keys.Control)))));
            this.barBtnViewPostingDetails.Name = "barBtnViewPostingDetails";
            resources.ApplyResources(this.barBtnViewPostingDetails, "barBtnViewPostingDetails");
            this.barBtnViewPostingDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnViewPostingDetails_ItemClick);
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
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lookUpEditDocNoFormat
            // 
            resources.ApplyResources(this.lookUpEditDocNoFormat, "lookUpEditDocNoFormat");
            this.lookUpEditDocNoFormat.Name = "lookUpEditDocNoFormat";
            this.lookUpEditDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDocNoFormat.Properties.Buttons"))))});
            this.lookUpEditDocNoFormat.Properties.NullText = resources.GetString("lookUpEditDocNoFormat.Properties.NullText");
            this.lookUpEditDocNoFormat.TabStop = false;
            this.lookUpEditDocNoFormat.EditValueChanged += new System.EventHandler(this.lookUpEditDocNoFormat_EditValueChanged);
            // 
            // FormARDepositEntry
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormARDepositEntry";
            this.Activated += new System.EventHandler(this.FormARDepositEntry_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormARDepositEntry_Closing);
            this.Deactivate += new System.EventHandler(this.FormARDepositEntry_Deactivate);
            this.Load += new System.EventHandler(this.FormARDepositEntry_Load);
            this.VisibleChanged += new System.EventHandler(this.FormARDepositEntry_VisibleChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormARDepositEntry_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.FormARDepositEntry_DragOver);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.myGridControl_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsSecurityDeposit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lePaymentMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtToDepositRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtToHomeRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtARDepositNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leDebtorCode.Properties)).EndInit();
            this.panelAmount.ResumeLayout(false);
            this.panelAmount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutstandingAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtForfeitedAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRefundAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTransferAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepositAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBankCashLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsRChq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelInsertButton)).EndInit();
            this.panelInsertButton.ResumeLayout(false);
            this.panelInsertButton.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDebtorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPaymentAmt.Properties)).EndInit();
            this.tabPageDebtor.ResumeLayout(false);
            this.tabPageDebtor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAdd4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAdd3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAdd2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAdd1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPhone.Properties)).EndInit();
            this.tabPageExternalLink.ResumeLayout(false);
            this.tabPageNote.ResumeLayout(false);
            this.tabPageRefundForfeited.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelForfeited)).EndInit();
            this.panelForfeited.ResumeLayout(false);
            this.panelForfeited.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leForfeitAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtForfeitedDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtForfeitedDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtForfeitedAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRefund)).EndInit();
            this.panelRefund.ResumeLayout(false);
            this.panelRefund.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtRefundAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBankCashLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsRetChq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtRefundName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtRefundDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtRefundDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtRefundDocNo.Properties)).EndInit();
            this.tabPageGSTPayment.ResumeLayout(false);
            this.tabPageGSTPayment.PerformLayout();
            this.panelReverseGSTPayment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReverseGSTPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReverseGSTPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter)).EndInit();
            this.panelFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNextRecord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
