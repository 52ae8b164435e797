namespace CYDETOR.TelroNex.GL.BankBook
{
    partial class UCBankBookManager
    {
        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// Clean up any resources being used.
        ///True if managed resources should be disposed; otherwise, false.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCBankBookManager));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvPDChequeIssued = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFloatDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvPDChequeReceived = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFloatDay1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvSummary = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLedgerBal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colODLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableBal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPDChequeIssued = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPDChequeReceived = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFutureBal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuReport = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDChequeIssued)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDChequeReceived)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
            this.SuspendLayout();
            // 
            // gvPDChequeIssued
            // 
            this.gvPDChequeIssued.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocDate,
            this.colDocType,
            this.colDocNo,
            this.colChequeNo,
            this.colFloatDay,
            this.colDescription1,
            this.colPaymentAmt});
            this.gvPDChequeIssued.GridControl = this.gctrReport;
            this.gvPDChequeIssued.Name = "gvPDChequeIssued";
            this.gvPDChequeIssued.OptionsBehavior.Editable = false;
            this.gvPDChequeIssued.OptionsView.ShowGroupPanel = false;
            this.gvPDChequeIssued.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPDChequeIssued_FocusedRowChanged);
            this.gvPDChequeIssued.DoubleClick += new System.EventHandler(this.gvPDChequeIssued_DoubleClick);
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
            this.colDocType.FieldName = "SourceType";
            this.colDocType.Name = "colDocType";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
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
            // colDescription1
            // 
            resources.ApplyResources(this.colDescription1, "colDescription1");
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvPDChequeIssued;
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.LevelTemplate = this.gvPDChequeReceived;
            gridLevelNode2.RelationName = "Level2";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.gctrReport.MainView = this.gvSummary;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPDChequeReceived,
            this.gvSummary,
            this.gvPDChequeIssued});
            // 
            // gvPDChequeReceived
            // 
            this.gvPDChequeReceived.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocDate1,
            this.colDocType1,
            this.colDocNo1,
            this.colChequeNo1,
            this.colFloatDay1,
            this.colDescription2,
            this.colPaymentAmt1});
            this.gvPDChequeReceived.GridControl = this.gctrReport;
            this.gvPDChequeReceived.Name = "gvPDChequeReceived";
            this.gvPDChequeReceived.OptionsBehavior.Editable = false;
            this.gvPDChequeReceived.OptionsView.ShowGroupPanel = false;
            this.gvPDChequeReceived.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPDChequeReceived_FocusedRowChanged);
            this.gvPDChequeReceived.DoubleClick += new System.EventHandler(this.gvPDChequeReceived_DoubleClick);
            // 
            // colDocDate1
            // 
            resources.ApplyResources(this.colDocDate1, "colDocDate1");
            this.colDocDate1.FieldName = "DocDate";
            this.colDocDate1.Name = "colDocDate1";
            // 
            // colDocType1
            // 
            resources.ApplyResources(this.colDocType1, "colDocType1");
            this.colDocType1.FieldName = "SourceType";
            this.colDocType1.Name = "colDocType1";
            // 
            // colDocNo1
            // 
            resources.ApplyResources(this.colDocNo1, "colDocNo1");
            this.colDocNo1.FieldName = "DocNo";
            this.colDocNo1.Name = "colDocNo1";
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
            // colDescription2
            // 
            resources.ApplyResources(this.colDescription2, "colDescription2");
            this.colDescription2.FieldName = "Description";
            this.colDescription2.Name = "colDescription2";
            // 
            // colPaymentAmt1
            // 
            resources.ApplyResources(this.colPaymentAmt1, "colPaymentAmt1");
            this.colPaymentAmt1.FieldName = "PaymentAmt";
            this.colPaymentAmt1.Name = "colPaymentAmt1";
            // 
            // gvSummary
            // 
            this.gvSummary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPaymentMethod,
            this.colBankAccount,
            this.colDescription,
            this.colCurrencyCode,
            this.colLedgerBal,
            this.colODLimit,
            this.colAvailableBal,
            this.colPDChequeIssued,
            this.colPDChequeReceived,
            this.colFutureBal});
            this.gvSummary.GridControl = this.gctrReport;
            this.gvSummary.Name = "gvSummary";
            this.gvSummary.OptionsBehavior.Editable = false;
            this.gvSummary.OptionsView.ShowFooter = true;
            this.gvSummary.OptionsView.ShowGroupPanel = false;
            this.gvSummary.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvSummary_FocusedRowChanged);
            this.gvSummary.DoubleClick += new System.EventHandler(this.gvSummary_DoubleClick);
            // 
            // colPaymentMethod
            // 
            resources.ApplyResources(this.colPaymentMethod, "colPaymentMethod");
            this.colPaymentMethod.FieldName = "PaymentMethod";
            this.colPaymentMethod.Name = "colPaymentMethod";
            // 
            // colBankAccount
            // 
            resources.ApplyResources(this.colBankAccount, "colBankAccount");
            this.colBankAccount.FieldName = "BankAccount";
            this.colBankAccount.Name = "colBankAccount";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colLedgerBal
            // 
            resources.ApplyResources(this.colLedgerBal, "colLedgerBal");
            this.colLedgerBal.FieldName = "LedgerBal";
            this.colLedgerBal.Name = "colLedgerBal";
            this.colLedgerBal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colLedgerBal.Summary")))});
            // 
            // colODLimit
            // 
            resources.ApplyResources(this.colODLimit, "colODLimit");
            this.colODLimit.FieldName = "ODLimit";
            this.colODLimit.Name = "colODLimit";
            this.colODLimit.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colODLimit.Summary")))});
            // 
            // colAvailableBal
            // 
            resources.ApplyResources(this.colAvailableBal, "colAvailableBal");
            this.colAvailableBal.FieldName = "AvailableBal";
            this.colAvailableBal.Name = "colAvailableBal";
            this.colAvailableBal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colAvailableBal.Summary")))});
            // 
            // colPDChequeIssued
            // 
            resources.ApplyResources(this.colPDChequeIssued, "colPDChequeIssued");
            this.colPDChequeIssued.FieldName = "PDChequeIssued";
            this.colPDChequeIssued.Name = "colPDChequeIssued";
            this.colPDChequeIssued.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colPDChequeIssued.Summary")))});
            // 
            // colPDChequeReceived
            // 
            resources.ApplyResources(this.colPDChequeReceived, "colPDChequeReceived");
            this.colPDChequeReceived.FieldName = "PDChequeReceived";
            this.colPDChequeReceived.Name = "colPDChequeReceived";
            this.colPDChequeReceived.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colPDChequeReceived.Summary")))});
            // 
            // colFutureBal
            // 
            resources.ApplyResources(this.colFutureBal, "colFutureBal");
            this.colFutureBal.FieldName = "FutureBal";
            this.colFutureBal.Name = "colFutureBal";
            this.colFutureBal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colFutureBal.Summary")))});
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnViewSourceDocument});
            this.barManager1.MaxItemId = 5;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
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
            // barBtnViewSourceDocument
            // 
            resources.ApplyResources(this.barBtnViewSourceDocument, "barBtnViewSourceDocument");
            this.barBtnViewSourceDocument.Id = 4;
            this.barBtnViewSourceDocument.Name = "barBtnViewSourceDocument";
            this.barBtnViewSourceDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnViewSourceDocument_ItemClick);
            // 
            // popupMenuReport
            // 
            this.popupMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewSourceDocument)});
            this.popupMenuReport.Manager = this.barManager1;
            this.popupMenuReport.Name = "popupMenuReport";
            // 
            // UCBankBookManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gctrReport);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "UCBankBookManager";
            ((System.ComponentModel.ISupportInitialize)(this.gvPDChequeIssued)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDChequeReceived)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colBankAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLedgerBal;
        private DevExpress.XtraGrid.Columns.GridColumn colODLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableBal;
        private DevExpress.XtraGrid.Columns.GridColumn colPDChequeIssued;
        private DevExpress.XtraGrid.Columns.GridColumn colPDChequeReceived;
        private DevExpress.XtraGrid.Columns.GridColumn colFutureBal;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPDChequeReceived;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colFloatDay;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPDChequeIssued;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colFloatDay1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barBtnViewSourceDocument;
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
    }
}
