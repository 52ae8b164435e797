namespace CYDETOR.TelroNex.ARAP.ARBadDebt {
    partial class FormManageARBadDebtWizard {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal1;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding1;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colBadDebtRecovery1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBDWithBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBD;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBDWithBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBD;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal1;
        private DevExpress.XtraEditors.PanelControl pnTop;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax1;        
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.GridControl gctrNone;
        private DevExpress.XtraGrid.Views.Grid.GridView gvNone;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent1;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal1;
        private DevExpress.XtraGrid.Columns.GridColumn colTax1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.SimpleButton sbtnUnCheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAll;
        private DevExpress.XtraGrid.Columns.GridColumn colMoreThanSixMonths1;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeOutstandingDocument;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabNone;
        private DevExpress.XtraTab.XtraTabPage tabBDR;
        private DevExpress.XtraTab.XtraTabPage tabBD;
        private DevExpress.XtraTab.XtraTabPage tabBDWithBDR;
        private DevExpress.XtraGrid.GridControl gctrBDR;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBDR;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colTax2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax2;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding2;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colBadDebtRecovery2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn colMoreThanSixMonths2;
        private DevExpress.XtraGrid.GridControl gctrBD;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBD;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode3;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription3;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent3;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode3;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal3;
        private DevExpress.XtraGrid.Columns.GridColumn colTax3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax3;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal3;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt3;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding3;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus3;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn colBadDebtRecovery3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraGrid.Columns.GridColumn colMoreThanSixMonths3;
        private DevExpress.XtraGrid.GridControl gctrBDWithBDR;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBDWithBDR;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit8;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo4;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName4;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate4;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate4;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription4;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal4;
        private DevExpress.XtraGrid.Columns.GridColumn colTax4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax4;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal4;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt4;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding4;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus4;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn colBadDebtRecovery4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
        private DevExpress.XtraGrid.Columns.GridColumn colMoreThanSixMonths4;
        private DevExpress.XtraEditors.LabelControl labelCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType4;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManageARBadDebtWizard));
            this.colNetTotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBadDebtRecovery1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUndoBDWithBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreateBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreateBD = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndoBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCreateBDWithBDR = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndoBD = new DevExpress.XtraEditors.SimpleButton();
            this.colLocalNetTotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.labelCompanyName = new DevExpress.XtraEditors.LabelControl();
            this.chkedtIncludeOutstandingDocument = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnUnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.colLocalTax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabNone = new DevExpress.XtraTab.XtraTabPage();
            this.gctrNone = new DevExpress.XtraGrid.GridControl();
            this.gvNone = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSelect1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMoreThanSixMonths1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabBDR = new DevExpress.XtraTab.XtraTabPage();
            this.gctrBDR = new DevExpress.XtraGrid.GridControl();
            this.gvBDR = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSelect2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBadDebtRecovery2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colMoreThanSixMonths2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabBD = new DevExpress.XtraTab.XtraTabPage();
            this.gctrBD = new DevExpress.XtraGrid.GridControl();
            this.gvBD = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSelect3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocType3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBadDebtRecovery3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colMoreThanSixMonths3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabBDWithBDR = new DevExpress.XtraTab.XtraTabPage();
            this.gctrBDWithBDR = new DevExpress.XtraGrid.GridControl();
            this.gvBDWithBDR = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSelect4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocType4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPaymentAmt4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBadDebtRecovery4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colMoreThanSixMonths4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeOutstandingDocument.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabNone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            this.tabBDR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrBDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            this.tabBD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrBD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            this.tabBDWithBDR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrBDWithBDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBDWithBDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
            this.SuspendLayout();
            // 
            // colNetTotal1
            // 
            resources.ApplyResources(this.colNetTotal1, "colNetTotal1");
            this.colNetTotal1.FieldName = "NetTotal";
            this.colNetTotal1.Name = "colNetTotal1";
            this.colNetTotal1.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt1
            // 
            resources.ApplyResources(this.colPaymentAmt1, "colPaymentAmt1");
            this.colPaymentAmt1.FieldName = "PaymentAmt";
            this.colPaymentAmt1.Name = "colPaymentAmt1";
            this.colPaymentAmt1.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmt1
            // 
            resources.ApplyResources(this.colLocalPaymentAmt1, "colLocalPaymentAmt1");
            this.colLocalPaymentAmt1.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt1.Name = "colLocalPaymentAmt1";
            this.colLocalPaymentAmt1.OptionsColumn.AllowEdit = false;
            // 
            // colOutstanding1
            // 
            resources.ApplyResources(this.colOutstanding1, "colOutstanding1");
            this.colOutstanding1.FieldName = "Outstanding";
            this.colOutstanding1.Name = "colOutstanding1";
            this.colOutstanding1.OptionsColumn.AllowEdit = false;
            // 
            // colStatus1
            // 
            resources.ApplyResources(this.colStatus1, "colStatus1");
            this.colStatus1.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colStatus1.FieldName = "Status";
            this.colStatus1.Name = "colStatus1";
            this.colStatus1.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // colBadDebtRecovery1
            // 
            resources.ApplyResources(this.colBadDebtRecovery1, "colBadDebtRecovery1");
            this.colBadDebtRecovery1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colBadDebtRecovery1.FieldName = "BadDebtRecovery";
            this.colBadDebtRecovery1.Name = "colBadDebtRecovery1";
            this.colBadDebtRecovery1.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueGrayed = "F";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnUndoBDWithBDR);
            this.panelControl1.Controls.Add(this.sbtnCreateBDR);
            this.panelControl1.Controls.Add(this.sbtnCreateBD);
            this.panelControl1.Controls.Add(this.sbtnUndoBDR);
            this.panelControl1.Controls.Add(this.sbtnCreateBDWithBDR);
            this.panelControl1.Controls.Add(this.sbtnUndoBD);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnUndoBDWithBDR
            // 
            resources.ApplyResources(this.sbtnUndoBDWithBDR, "sbtnUndoBDWithBDR");
            this.sbtnUndoBDWithBDR.Name = "sbtnUndoBDWithBDR";
            this.sbtnUndoBDWithBDR.Click += new System.EventHandler(this.sbtnUndoBDWithBDR_Click);
            // 
            // sbtnCreateBDR
            // 
            resources.ApplyResources(this.sbtnCreateBDR, "sbtnCreateBDR");
            this.sbtnCreateBDR.Name = "sbtnCreateBDR";
            this.sbtnCreateBDR.Click += new System.EventHandler(this.sbtnCreateBDR_Click);
            // 
            // sbtnCreateBD
            // 
            resources.ApplyResources(this.sbtnCreateBD, "sbtnCreateBD");
            this.sbtnCreateBD.Name = "sbtnCreateBD";
            this.sbtnCreateBD.Click += new System.EventHandler(this.sbtnCreateBD_Click);
            // 
            // sbtnUndoBDR
            // 
            resources.ApplyResources(this.sbtnUndoBDR, "sbtnUndoBDR");
            this.sbtnUndoBDR.Name = "sbtnUndoBDR";
            this.sbtnUndoBDR.Click += new System.EventHandler(this.sbtnUndoBDR_Click);
            // 
            // sbtnCreateBDWithBDR
            // 
            resources.ApplyResources(this.sbtnCreateBDWithBDR, "sbtnCreateBDWithBDR");
            this.sbtnCreateBDWithBDR.Name = "sbtnCreateBDWithBDR";
            this.sbtnCreateBDWithBDR.Click += new System.EventHandler(this.sbtnCreateBDWithBDR_Click);
            // 
            // sbtnUndoBD
            // 
            resources.ApplyResources(this.sbtnUndoBD, "sbtnUndoBD");
            this.sbtnUndoBD.Name = "sbtnUndoBD";
            this.sbtnUndoBD.Click += new System.EventHandler(this.sbtnUndoBD_Click);
            // 
            // colLocalNetTotal1
            // 
            resources.ApplyResources(this.colLocalNetTotal1, "colLocalNetTotal1");
            this.colLocalNetTotal1.FieldName = "LocalNetTotal";
            this.colLocalNetTotal1.Name = "colLocalNetTotal1";
            this.colLocalNetTotal1.OptionsColumn.AllowEdit = false;
            // 
            // pnTop
            // 
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.labelCompanyName);
            this.pnTop.Controls.Add(this.chkedtIncludeOutstandingDocument);
            this.pnTop.Controls.Add(this.sbtnUnCheckAll);
            this.pnTop.Controls.Add(this.sbtnCheckAll);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // labelCompanyName
            // 
            resources.ApplyResources(this.labelCompanyName, "labelCompanyName");
            this.labelCompanyName.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelCompanyName.Appearance.ForeColor")));
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.UseMnemonic = false;
            // 
            // chkedtIncludeOutstandingDocument
            // 
            resources.ApplyResources(this.chkedtIncludeOutstandingDocument, "chkedtIncludeOutstandingDocument");
            this.chkedtIncludeOutstandingDocument.Name = "chkedtIncludeOutstandingDocument";
            this.chkedtIncludeOutstandingDocument.Properties.Caption = resources.GetString("chkedtIncludeOutstandingDocument.Properties.Caption");
            this.chkedtIncludeOutstandingDocument.CheckedChanged += new System.EventHandler(this.chkedtIncludeOutstandingDocument_CheckedChanged);
            // 
            // sbtnUnCheckAll
            // 
            resources.ApplyResources(this.sbtnUnCheckAll, "sbtnUnCheckAll");
            this.sbtnUnCheckAll.Name = "sbtnUnCheckAll";
            this.sbtnUnCheckAll.Click += new System.EventHandler(this.sbtnUnCheckAll_Click);
            // 
            // sbtnCheckAll
            // 
            resources.ApplyResources(this.sbtnCheckAll, "sbtnCheckAll");
            this.sbtnCheckAll.Name = "sbtnCheckAll";
            this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
            // 
            // colLocalTax1
            // 
            resources.ApplyResources(this.colLocalTax1, "colLocalTax1");
            this.colLocalTax1.FieldName = "LocalTax";
            this.colLocalTax1.Name = "colLocalTax1";
            this.colLocalTax1.OptionsColumn.AllowEdit = false;
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.panelControl2);
            this.pnMiddle.Controls.Add(this.panelControl1);
            this.pnMiddle.Controls.Add(this.pnTop);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabNone;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNone,
            this.tabBDR,
            this.tabBD,
            this.tabBDWithBDR});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // tabNone
            // 
            this.tabNone.Controls.Add(this.gctrNone);
            this.tabNone.Name = "tabNone";
            resources.ApplyResources(this.tabNone, "tabNone");
            // 
            // gctrNone
            // 
            resources.ApplyResources(this.gctrNone, "gctrNone");
            // 
            // 
            // 
            this.gctrNone.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrNone.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrNone.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrNone.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrNone.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrNone.MainView = this.gvNone;
            this.gctrNone.Name = "gctrNone";
            this.gctrNone.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemCheckEdit2});
            this.gctrNone.UseEmbeddedNavigator = true;
            this.gctrNone.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvNone});
            // 
            // gvNone
            // 
            this.gvNone.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelect1,
            this.colDocType1,
            this.colDocNo1,
            this.colDebtorCode1,
            this.colCompanyName1,
            this.colDocDate1,
            this.colDueDate1,
            this.colDescription1,
            this.colSalesAgent1,
            this.colCurrencyCode1,
            this.colTotal1,
            this.colLocalTotal1,
            this.colTax1,
            this.colLocalTax1,
            this.colNetTotal1,
            this.colLocalNetTotal1,
            this.colPaymentAmt1,
            this.colLocalPaymentAmt1,
            this.colOutstanding1,
            this.colStatus1,
            this.colBadDebtRecovery1,
            this.colMoreThanSixMonths1});
            this.gvNone.GridControl = this.gctrNone;
            this.gvNone.Name = "gvNone";
            this.gvNone.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvNone.OptionsSelection.MultiSelect = true;
            this.gvNone.OptionsView.ShowFooter = true;
            this.gvNone.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvBadDebt_SelectionChanged);
            this.gvNone.DoubleClick += new System.EventHandler(this.gvBadDebt_DoubleClick);
            this.gvNone.DataSourceChanged += new System.EventHandler(this.gvBadDebt_DataSourceChanged);
            // 
            // gridColumnSelect1
            // 
            this.gridColumnSelect1.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumnSelect1.FieldName = "Select";
            this.gridColumnSelect1.Name = "gridColumnSelect1";
            this.gridColumnSelect1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnSelect1.OptionsColumn.AllowMove = false;
            this.gridColumnSelect1.OptionsColumn.AllowSize = false;
            this.gridColumnSelect1.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect1.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect1.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect1, "gridColumnSelect1");
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
            // 
            // colDocType1
            // 
            resources.ApplyResources(this.colDocType1, "colDocType1");
            this.colDocType1.FieldName = "DocType";
            this.colDocType1.Name = "colDocType1";
            this.colDocType1.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo1
            // 
            resources.ApplyResources(this.colDocNo1, "colDocNo1");
            this.colDocNo1.FieldName = "DocNo";
            this.colDocNo1.Name = "colDocNo1";
            this.colDocNo1.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode1
            // 
            resources.ApplyResources(this.colDebtorCode1, "colDebtorCode1");
            this.colDebtorCode1.FieldName = "DebtorCode";
            this.colDebtorCode1.Name = "colDebtorCode1";
            this.colDebtorCode1.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName1
            // 
            resources.ApplyResources(this.colCompanyName1, "colCompanyName1");
            this.colCompanyName1.FieldName = "CompanyName";
            this.colCompanyName1.Name = "colCompanyName1";
            this.colCompanyName1.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate1
            // 
            resources.ApplyResources(this.colDocDate1, "colDocDate1");
            this.colDocDate1.FieldName = "DocDate";
            this.colDocDate1.Name = "colDocDate1";
            this.colDocDate1.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate1
            // 
            resources.ApplyResources(this.colDueDate1, "colDueDate1");
            this.colDueDate1.FieldName = "DueDate";
            this.colDueDate1.Name = "colDueDate1";
            this.colDueDate1.OptionsColumn.AllowEdit = false;
            // 
            // colDescription1
            // 
            resources.ApplyResources(this.colDescription1, "colDescription1");
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            this.colDescription1.OptionsColumn.AllowEdit = false;
            // 
            // colSalesAgent1
            // 
            resources.ApplyResources(this.colSalesAgent1, "colSalesAgent1");
            this.colSalesAgent1.FieldName = "SalesAgent";
            this.colSalesAgent1.Name = "colSalesAgent1";
            this.colSalesAgent1.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode1
            // 
            resources.ApplyResources(this.colCurrencyCode1, "colCurrencyCode1");
            this.colCurrencyCode1.FieldName = "CurrencyCode";
            this.colCurrencyCode1.Name = "colCurrencyCode1";
            this.colCurrencyCode1.OptionsColumn.AllowEdit = false;
            // 
            // colTotal1
            // 
            resources.ApplyResources(this.colTotal1, "colTotal1");
            this.colTotal1.FieldName = "Total";
            this.colTotal1.Name = "colTotal1";
            this.colTotal1.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal1
            // 
            resources.ApplyResources(this.colLocalTotal1, "colLocalTotal1");
            this.colLocalTotal1.FieldName = "LocalTotal";
            this.colLocalTotal1.Name = "colLocalTotal1";
            this.colLocalTotal1.OptionsColumn.AllowEdit = false;
            // 
            // colTax1
            // 
            resources.ApplyResources(this.colTax1, "colTax1");
            this.colTax1.FieldName = "Tax";
            this.colTax1.Name = "colTax1";
            this.colTax1.OptionsColumn.AllowEdit = false;
            // 
            // colMoreThanSixMonths1
            // 
            resources.ApplyResources(this.colMoreThanSixMonths1, "colMoreThanSixMonths1");
            this.colMoreThanSixMonths1.FieldName = "MoreThanSixMonths";
            this.colMoreThanSixMonths1.Name = "colMoreThanSixMonths1";
            this.colMoreThanSixMonths1.OptionsColumn.AllowEdit = false;
            // 
            // tabBDR
            // 
            this.tabBDR.Controls.Add(this.gctrBDR);
            this.tabBDR.Name = "tabBDR";
            resources.ApplyResources(this.tabBDR, "tabBDR");
            // 
            // gctrBDR
            // 
            resources.ApplyResources(this.gctrBDR, "gctrBDR");
            // 
            // 
            // 
            this.gctrBDR.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrBDR.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrBDR.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrBDR.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrBDR.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrBDR.MainView = this.gvBDR;
            this.gctrBDR.Name = "gctrBDR";
            this.gctrBDR.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemLookUpEdit2,
            this.repositoryItemCheckEdit4});
            this.gctrBDR.UseEmbeddedNavigator = true;
            this.gctrBDR.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBDR});
            // 
            // gvBDR
            // 
            this.gvBDR.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelect2,
            this.colDocType2,
            this.colDocNo2,
            this.colDebtorCode2,
            this.colCompanyName2,
            this.colDocDate2,
            this.colDueDate2,
            this.colDescription2,
            this.colSalesAgent2,
            this.colCurrencyCode2,
            this.colTotal2,
            this.colLocalTotal2,
            this.colTax2,
            this.colLocalTax2,
            this.colNetTotal2,
            this.colLocalNetTotal2,
            this.colPaymentAmt2,
            this.colLocalPaymentAmt2,
            this.colOutstanding2,
            this.colStatus2,
            this.colBadDebtRecovery2,
            this.colMoreThanSixMonths2});
            this.gvBDR.GridControl = this.gctrBDR;
            this.gvBDR.Name = "gvBDR";
            this.gvBDR.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvBDR.OptionsSelection.MultiSelect = true;
            this.gvBDR.OptionsView.ShowFooter = true;
            this.gvBDR.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvBadDebt_SelectionChanged);
            this.gvBDR.DoubleClick += new System.EventHandler(this.gvBadDebt_DoubleClick);
            this.gvBDR.DataSourceChanged += new System.EventHandler(this.gvBadDebt_DataSourceChanged);
            // 
            // gridColumnSelect2
            // 
            this.gridColumnSelect2.ColumnEdit = this.repositoryItemCheckEdit4;
            this.gridColumnSelect2.FieldName = "Select";
            this.gridColumnSelect2.Name = "gridColumnSelect2";
            this.gridColumnSelect2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnSelect2.OptionsColumn.AllowMove = false;
            this.gridColumnSelect2.OptionsColumn.AllowSize = false;
            this.gridColumnSelect2.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect2.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect2.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect2, "gridColumnSelect2");
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            this.repositoryItemCheckEdit4.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
            // 
            // colDocType2
            // 
            resources.ApplyResources(this.colDocType2, "colDocType2");
            this.colDocType2.FieldName = "DocType";
            this.colDocType2.Name = "colDocType2";
            this.colDocType2.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo";
            this.colDocNo2.Name = "colDocNo2";
            this.colDocNo2.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode2
            // 
            resources.ApplyResources(this.colDebtorCode2, "colDebtorCode2");
            this.colDebtorCode2.FieldName = "DebtorCode";
            this.colDebtorCode2.Name = "colDebtorCode2";
            this.colDebtorCode2.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName2
            // 
            resources.ApplyResources(this.colCompanyName2, "colCompanyName2");
            this.colCompanyName2.FieldName = "CompanyName";
            this.colCompanyName2.Name = "colCompanyName2";
            this.colCompanyName2.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate";
            this.colDocDate2.Name = "colDocDate2";
            this.colDocDate2.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate2
            // 
            resources.ApplyResources(this.colDueDate2, "colDueDate2");
            this.colDueDate2.FieldName = "DueDate";
            this.colDueDate2.Name = "colDueDate2";
            this.colDueDate2.OptionsColumn.AllowEdit = false;
            // 
            // colDescription2
            // 
            resources.ApplyResources(this.colDescription2, "colDescription2");
            this.colDescription2.FieldName = "Description";
            this.colDescription2.Name = "colDescription2";
            this.colDescription2.OptionsColumn.AllowEdit = false;
            // 
            // colSalesAgent2
            // 
            resources.ApplyResources(this.colSalesAgent2, "colSalesAgent2");
            this.colSalesAgent2.FieldName = "SalesAgent";
            this.colSalesAgent2.Name = "colSalesAgent2";
            this.colSalesAgent2.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode2
            // 
            resources.ApplyResources(this.colCurrencyCode2, "colCurrencyCode2");
            this.colCurrencyCode2.FieldName = "CurrencyCode";
            this.colCurrencyCode2.Name = "colCurrencyCode2";
            this.colCurrencyCode2.OptionsColumn.AllowEdit = false;
            // 
            // colTotal2
            // 
            resources.ApplyResources(this.colTotal2, "colTotal2");
            this.colTotal2.FieldName = "Total";
            this.colTotal2.Name = "colTotal2";
            this.colTotal2.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal2
            // 
            resources.ApplyResources(this.colLocalTotal2, "colLocalTotal2");
            this.colLocalTotal2.FieldName = "LocalTotal";
            this.colLocalTotal2.Name = "colLocalTotal2";
            this.colLocalTotal2.OptionsColumn.AllowEdit = false;
            // 
            // colTax2
            // 
            resources.ApplyResources(this.colTax2, "colTax2");
            this.colTax2.FieldName = "Tax";
            this.colTax2.Name = "colTax2";
            this.colTax2.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTax2
            // 
            resources.ApplyResources(this.colLocalTax2, "colLocalTax2");
            this.colLocalTax2.FieldName = "LocalTax";
            this.colLocalTax2.Name = "colLocalTax2";
            this.colLocalTax2.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal2
            // 
            resources.ApplyResources(this.colNetTotal2, "colNetTotal2");
            this.colNetTotal2.FieldName = "NetTotal";
            this.colNetTotal2.Name = "colNetTotal2";
            this.colNetTotal2.OptionsColumn.AllowEdit = false;
            // 
            // colLocalNetTotal2
            // 
            resources.ApplyResources(this.colLocalNetTotal2, "colLocalNetTotal2");
            this.colLocalNetTotal2.FieldName = "LocalNetTotal";
            this.colLocalNetTotal2.Name = "colLocalNetTotal2";
            this.colLocalNetTotal2.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt2
            // 
            resources.ApplyResources(this.colPaymentAmt2, "colPaymentAmt2");
            this.colPaymentAmt2.FieldName = "PaymentAmt";
            this.colPaymentAmt2.Name = "colPaymentAmt2";
            this.colPaymentAmt2.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmt2
            // 
            resources.ApplyResources(this.colLocalPaymentAmt2, "colLocalPaymentAmt2");
            this.colLocalPaymentAmt2.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt2.Name = "colLocalPaymentAmt2";
            this.colLocalPaymentAmt2.OptionsColumn.AllowEdit = false;
            // 
            // colOutstanding2
            // 
            resources.ApplyResources(this.colOutstanding2, "colOutstanding2");
            this.colOutstanding2.FieldName = "Outstanding";
            this.colOutstanding2.Name = "colOutstanding2";
            this.colOutstanding2.OptionsColumn.AllowEdit = false;
            // 
            // colStatus2
            // 
            resources.ApplyResources(this.colStatus2, "colStatus2");
            this.colStatus2.ColumnEdit = this.repositoryItemLookUpEdit2;
            this.colStatus2.FieldName = "Status";
            this.colStatus2.Name = "colStatus2";
            this.colStatus2.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit2
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit2, "repositoryItemLookUpEdit2");
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit2.Buttons"))))});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            // 
            // colBadDebtRecovery2
            // 
            resources.ApplyResources(this.colBadDebtRecovery2, "colBadDebtRecovery2");
            this.colBadDebtRecovery2.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colBadDebtRecovery2.FieldName = "BadDebtRecovery";
            this.colBadDebtRecovery2.Name = "colBadDebtRecovery2";
            this.colBadDebtRecovery2.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueGrayed = "F";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // colMoreThanSixMonths2
            // 
            resources.ApplyResources(this.colMoreThanSixMonths2, "colMoreThanSixMonths2");
            this.colMoreThanSixMonths2.FieldName = "MoreThanSixMonths";
            this.colMoreThanSixMonths2.Name = "colMoreThanSixMonths2";
            this.colMoreThanSixMonths2.OptionsColumn.AllowEdit = false;
            // 
            // tabBD
            // 
            this.tabBD.Controls.Add(this.gctrBD);
            this.tabBD.Name = "tabBD";
            resources.ApplyResources(this.tabBD, "tabBD");
            // 
            // gctrBD
            // 
            resources.ApplyResources(this.gctrBD, "gctrBD");
            // 
            // 
            // 
            this.gctrBD.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrBD.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrBD.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrBD.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrBD.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrBD.MainView = this.gvBD;
            this.gctrBD.Name = "gctrBD";
            this.gctrBD.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit5,
            this.repositoryItemLookUpEdit3,
            this.repositoryItemCheckEdit6});
            this.gctrBD.UseEmbeddedNavigator = true;
            this.gctrBD.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBD});
            // 
            // gvBD
            // 
            this.gvBD.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelect3,
            this.colDocType3,
            this.colDocNo3,
            this.colDebtorCode3,
            this.colCompanyName3,
            this.colDocDate3,
            this.colDueDate3,
            this.colDescription3,
            this.colSalesAgent3,
            this.colCurrencyCode3,
            this.colTotal3,
            this.colLocalTotal3,
            this.colTax3,
            this.colLocalTax3,
            this.colNetTotal3,
            this.colLocalNetTotal3,
            this.colPaymentAmt3,
            this.colLocalPaymentAmt3,
            this.colOutstanding3,
            this.colStatus3,
            this.colBadDebtRecovery3,
            this.colMoreThanSixMonths3});
            this.gvBD.GridControl = this.gctrBD;
            this.gvBD.Name = "gvBD";
            this.gvBD.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvBD.OptionsSelection.MultiSelect = true;
            this.gvBD.OptionsView.ShowFooter = true;
            this.gvBD.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvBadDebt_SelectionChanged);
            this.gvBD.DoubleClick += new System.EventHandler(this.gvBadDebt_DoubleClick);
            this.gvBD.DataSourceChanged += new System.EventHandler(this.gvBadDebt_DataSourceChanged);
            // 
            // gridColumnSelect3
            // 
            this.gridColumnSelect3.ColumnEdit = this.repositoryItemCheckEdit6;
            this.gridColumnSelect3.FieldName = "Select";
            this.gridColumnSelect3.Name = "gridColumnSelect3";
            this.gridColumnSelect3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnSelect3.OptionsColumn.AllowMove = false;
            this.gridColumnSelect3.OptionsColumn.AllowSize = false;
            this.gridColumnSelect3.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect3.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect3.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect3, "gridColumnSelect3");
            // 
            // repositoryItemCheckEdit6
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit6, "repositoryItemCheckEdit6");
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            this.repositoryItemCheckEdit6.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
            // 
            // colDocType3
            // 
            resources.ApplyResources(this.colDocType3, "colDocType3");
            this.colDocType3.FieldName = "DocType";
            this.colDocType3.Name = "colDocType3";
            this.colDocType3.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo3
            // 
            resources.ApplyResources(this.colDocNo3, "colDocNo3");
            this.colDocNo3.FieldName = "DocNo";
            this.colDocNo3.Name = "colDocNo3";
            this.colDocNo3.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode3
            // 
            resources.ApplyResources(this.colDebtorCode3, "colDebtorCode3");
            this.colDebtorCode3.FieldName = "DebtorCode";
            this.colDebtorCode3.Name = "colDebtorCode3";
            this.colDebtorCode3.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName3
            // 
            resources.ApplyResources(this.colCompanyName3, "colCompanyName3");
            this.colCompanyName3.FieldName = "CompanyName";
            this.colCompanyName3.Name = "colCompanyName3";
            this.colCompanyName3.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate3
            // 
            resources.ApplyResources(this.colDocDate3, "colDocDate3");
            this.colDocDate3.FieldName = "DocDate";
            this.colDocDate3.Name = "colDocDate3";
            this.colDocDate3.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate3
            // 
            resources.ApplyResources(this.colDueDate3, "colDueDate3");
            this.colDueDate3.FieldName = "DueDate";
            this.colDueDate3.Name = "colDueDate3";
            this.colDueDate3.OptionsColumn.AllowEdit = false;
            // 
            // colDescription3
            // 
            resources.ApplyResources(this.colDescription3, "colDescription3");
            this.colDescription3.FieldName = "Description";
            this.colDescription3.Name = "colDescription3";
            this.colDescription3.OptionsColumn.AllowEdit = false;
            // 
            // colSalesAgent3
            // 
            resources.ApplyResources(this.colSalesAgent3, "colSalesAgent3");
            this.colSalesAgent3.FieldName = "SalesAgent";
            this.colSalesAgent3.Name = "colSalesAgent3";
            this.colSalesAgent3.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode3
            // 
            resources.ApplyResources(this.colCurrencyCode3, "colCurrencyCode3");
            this.colCurrencyCode3.FieldName = "CurrencyCode";
            this.colCurrencyCode3.Name = "colCurrencyCode3";
            this.colCurrencyCode3.OptionsColumn.AllowEdit = false;
            // 
            // colTotal3
            // 
            resources.ApplyResources(this.colTotal3, "colTotal3");
            this.colTotal3.FieldName = "Total";
            this.colTotal3.Name = "colTotal3";
            this.colTotal3.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal3
            // 
            resources.ApplyResources(this.colLocalTotal3, "colLocalTotal3");
            this.colLocalTotal3.FieldName = "LocalTotal";
            this.colLocalTotal3.Name = "colLocalTotal3";
            this.colLocalTotal3.OptionsColumn.AllowEdit = false;
            // 
            // colTax3
            // 
            resources.ApplyResources(this.colTax3, "colTax3");
            this.colTax3.FieldName = "Tax";
            this.colTax3.Name = "colTax3";
            this.colTax3.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTax3
            // 
            resources.ApplyResources(this.colLocalTax3, "colLocalTax3");
            this.colLocalTax3.FieldName = "LocalTax";
            this.colLocalTax3.Name = "colLocalTax3";
            this.colLocalTax3.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal3
            // 
            resources.ApplyResources(this.colNetTotal3, "colNetTotal3");
            this.colNetTotal3.FieldName = "NetTotal";
            this.colNetTotal3.Name = "colNetTotal3";
            this.colNetTotal3.OptionsColumn.AllowEdit = false;
            // 
            // colLocalNetTotal3
            // 
            resources.ApplyResources(this.colLocalNetTotal3, "colLocalNetTotal3");
            this.colLocalNetTotal3.FieldName = "LocalNetTotal";
            this.colLocalNetTotal3.Name = "colLocalNetTotal3";
            this.colLocalNetTotal3.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt3
            // 
            resources.ApplyResources(this.colPaymentAmt3, "colPaymentAmt3");
            this.colPaymentAmt3.FieldName = "PaymentAmt";
            this.colPaymentAmt3.Name = "colPaymentAmt3";
            this.colPaymentAmt3.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmt3
            // 
            resources.ApplyResources(this.colLocalPaymentAmt3, "colLocalPaymentAmt3");
            this.colLocalPaymentAmt3.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt3.Name = "colLocalPaymentAmt3";
            this.colLocalPaymentAmt3.OptionsColumn.AllowEdit = false;
            // 
            // colOutstanding3
            // 
            resources.ApplyResources(this.colOutstanding3, "colOutstanding3");
            this.colOutstanding3.FieldName = "Outstanding";
            this.colOutstanding3.Name = "colOutstanding3";
            this.colOutstanding3.OptionsColumn.AllowEdit = false;
            // 
            // colStatus3
            // 
            resources.ApplyResources(this.colStatus3, "colStatus3");
            this.colStatus3.ColumnEdit = this.repositoryItemLookUpEdit3;
            this.colStatus3.FieldName = "Status";
            this.colStatus3.Name = "colStatus3";
            this.colStatus3.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit3
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit3, "repositoryItemLookUpEdit3");
            this.repositoryItemLookUpEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit3.Buttons"))))});
            this.repositoryItemLookUpEdit3.Name = "repositoryItemLookUpEdit3";
            // 
            // colBadDebtRecovery3
            // 
            resources.ApplyResources(this.colBadDebtRecovery3, "colBadDebtRecovery3");
            this.colBadDebtRecovery3.ColumnEdit = this.repositoryItemCheckEdit5;
            this.colBadDebtRecovery3.FieldName = "BadDebtRecovery";
            this.colBadDebtRecovery3.Name = "colBadDebtRecovery3";
            this.colBadDebtRecovery3.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit5
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            this.repositoryItemCheckEdit5.ValueChecked = "T";
            this.repositoryItemCheckEdit5.ValueGrayed = "F";
            this.repositoryItemCheckEdit5.ValueUnchecked = "F";
            // 
            // colMoreThanSixMonths3
            // 
            resources.ApplyResources(this.colMoreThanSixMonths3, "colMoreThanSixMonths3");
            this.colMoreThanSixMonths3.FieldName = "MoreThanSixMonths";
            this.colMoreThanSixMonths3.Name = "colMoreThanSixMonths3";
            this.colMoreThanSixMonths3.OptionsColumn.AllowEdit = false;
            // 
            // tabBDWithBDR
            // 
            this.tabBDWithBDR.Controls.Add(this.gctrBDWithBDR);
            this.tabBDWithBDR.Name = "tabBDWithBDR";
            resources.ApplyResources(this.tabBDWithBDR, "tabBDWithBDR");
            // 
            // gctrBDWithBDR
            // 
            resources.ApplyResources(this.gctrBDWithBDR, "gctrBDWithBDR");
            // 
            // 
            // 
            this.gctrBDWithBDR.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrBDWithBDR.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrBDWithBDR.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrBDWithBDR.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrBDWithBDR.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrBDWithBDR.MainView = this.gvBDWithBDR;
            this.gctrBDWithBDR.Name = "gctrBDWithBDR";
            this.gctrBDWithBDR.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit7,
            this.repositoryItemLookUpEdit4,
            this.repositoryItemCheckEdit8});
            this.gctrBDWithBDR.UseEmbeddedNavigator = true;
            this.gctrBDWithBDR.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBDWithBDR});
            // 
            // gvBDWithBDR
            // 
            this.gvBDWithBDR.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelect4,
            this.colDocType4,
            this.colDocNo4,
            this.colDebtorCode4,
            this.colCompanyName4,
            this.colDocDate4,
            this.colDueDate4,
            this.colDescription4,
            this.colSalesAgent4,
            this.colCurrencyCode4,
            this.colTotal4,
            this.colLocalTotal4,
            this.colTax4,
            this.colLocalTax4,
            this.colNetTotal4,
            this.colLocalNetTotal4,
            this.colPaymentAmt4,
            this.colLocalPaymentAmt4,
            this.colOutstanding4,
            this.colStatus4,
            this.colBadDebtRecovery4,
            this.colMoreThanSixMonths4});
            this.gvBDWithBDR.GridControl = this.gctrBDWithBDR;
            this.gvBDWithBDR.Name = "gvBDWithBDR";
            this.gvBDWithBDR.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvBDWithBDR.OptionsSelection.MultiSelect = true;
            this.gvBDWithBDR.OptionsView.ShowFooter = true;
            this.gvBDWithBDR.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvBadDebt_SelectionChanged);
            this.gvBDWithBDR.DoubleClick += new System.EventHandler(this.gvBadDebt_DoubleClick);
            this.gvBDWithBDR.DataSourceChanged += new System.EventHandler(this.gvBadDebt_DataSourceChanged);
            // 
            // gridColumnSelect4
            // 
            this.gridColumnSelect4.ColumnEdit = this.repositoryItemCheckEdit8;
            this.gridColumnSelect4.FieldName = "Select";
            this.gridColumnSelect4.Name = "gridColumnSelect4";
            this.gridColumnSelect4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnSelect4.OptionsColumn.AllowMove = false;
            this.gridColumnSelect4.OptionsColumn.AllowSize = false;
            this.gridColumnSelect4.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect4.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect4.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect4, "gridColumnSelect4");
            // 
            // repositoryItemCheckEdit8
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit8, "repositoryItemCheckEdit8");
            this.repositoryItemCheckEdit8.Name = "repositoryItemCheckEdit8";
            this.repositoryItemCheckEdit8.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
            // 
            // colDocType4
            // 
            resources.ApplyResources(this.colDocType4, "colDocType4");
            this.colDocType4.FieldName = "DocType";
            this.colDocType4.Name = "colDocType4";
            this.colDocType4.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo4
            // 
            resources.ApplyResources(this.colDocNo4, "colDocNo4");
            this.colDocNo4.FieldName = "DocNo";
            this.colDocNo4.Name = "colDocNo4";
            this.colDocNo4.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode4
            // 
            resources.ApplyResources(this.colDebtorCode4, "colDebtorCode4");
            this.colDebtorCode4.FieldName = "DebtorCode";
            this.colDebtorCode4.Name = "colDebtorCode4";
            this.colDebtorCode4.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName4
            // 
            resources.ApplyResources(this.colCompanyName4, "colCompanyName4");
            this.colCompanyName4.FieldName = "CompanyName";
            this.colCompanyName4.Name = "colCompanyName4";
            this.colCompanyName4.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate4
            // 
            resources.ApplyResources(this.colDocDate4, "colDocDate4");
            this.colDocDate4.FieldName = "DocDate";
            this.colDocDate4.Name = "colDocDate4";
            this.colDocDate4.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate4
            // 
            resources.ApplyResources(this.colDueDate4, "colDueDate4");
            this.colDueDate4.FieldName = "DueDate";
            this.colDueDate4.Name = "colDueDate4";
            this.colDueDate4.OptionsColumn.AllowEdit = false;
            // 
            // colDescription4
            // 
            resources.ApplyResources(this.colDescription4, "colDescription4");
            this.colDescription4.FieldName = "Description";
            this.colDescription4.Name = "colDescription4";
            this.colDescription4.OptionsColumn.AllowEdit = false;
            // 
            // colSalesAgent4
            // 
            resources.ApplyResources(this.colSalesAgent4, "colSalesAgent4");
            this.colSalesAgent4.FieldName = "SalesAgent";
            this.colSalesAgent4.Name = "colSalesAgent4";
            this.colSalesAgent4.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode4
            // 
            resources.ApplyResources(this.colCurrencyCode4, "colCurrencyCode4");
            this.colCurrencyCode4.FieldName = "CurrencyCode";
            this.colCurrencyCode4.Name = "colCurrencyCode4";
            this.colCurrencyCode4.OptionsColumn.AllowEdit = false;
            // 
            // colTotal4
            // 
            resources.ApplyResources(this.colTotal4, "colTotal4");
            this.colTotal4.FieldName = "Total";
            this.colTotal4.Name = "colTotal4";
            this.colTotal4.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal4
            // 
            resources.ApplyResources(this.colLocalTotal4, "colLocalTotal4");
            this.colLocalTotal4.FieldName = "LocalTotal";
            this.colLocalTotal4.Name = "colLocalTotal4";
            this.colLocalTotal4.OptionsColumn.AllowEdit = false;
            // 
            // colTax4
            // 
            resources.ApplyResources(this.colTax4, "colTax4");
            this.colTax4.FieldName = "Tax";
            this.colTax4.Name = "colTax4";
            this.colTax4.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTax4
            // 
            resources.ApplyResources(this.colLocalTax4, "colLocalTax4");
            this.colLocalTax4.FieldName = "LocalTax";
            this.colLocalTax4.Name = "colLocalTax4";
            this.colLocalTax4.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal4
            // 
            resources.ApplyResources(this.colNetTotal4, "colNetTotal4");
            this.colNetTotal4.FieldName = "NetTotal";
            this.colNetTotal4.Name = "colNetTotal4";
            this.colNetTotal4.OptionsColumn.AllowEdit = false;
            // 
            // colLocalNetTotal4
            // 
            resources.ApplyResources(this.colLocalNetTotal4, "colLocalNetTotal4");
            this.colLocalNetTotal4.FieldName = "LocalNetTotal";
            this.colLocalNetTotal4.Name = "colLocalNetTotal4";
            this.colLocalNetTotal4.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt4
            // 
            resources.ApplyResources(this.colPaymentAmt4, "colPaymentAmt4");
            this.colPaymentAmt4.FieldName = "PaymentAmt";
            this.colPaymentAmt4.Name = "colPaymentAmt4";
            this.colPaymentAmt4.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmt4
            // 
            resources.ApplyResources(this.colLocalPaymentAmt4, "colLocalPaymentAmt4");
            this.colLocalPaymentAmt4.FieldName = "LocalPaymentAmt";
            this.colLocalPaymentAmt4.Name = "colLocalPaymentAmt4";
            this.colLocalPaymentAmt4.OptionsColumn.AllowEdit = false;
            // 
            // colOutstanding4
            // 
            resources.ApplyResources(this.colOutstanding4, "colOutstanding4");
            this.colOutstanding4.FieldName = "Outstanding";
            this.colOutstanding4.Name = "colOutstanding4";
            this.colOutstanding4.OptionsColumn.AllowEdit = false;
            // 
            // colStatus4
            // 
            resources.ApplyResources(this.colStatus4, "colStatus4");
            this.colStatus4.ColumnEdit = this.repositoryItemLookUpEdit4;
            this.colStatus4.FieldName = "Status";
            this.colStatus4.Name = "colStatus4";
            this.colStatus4.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit4
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit4, "repositoryItemLookUpEdit4");
            this.repositoryItemLookUpEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit4.Buttons"))))});
            this.repositoryItemLookUpEdit4.Name = "repositoryItemLookUpEdit4";
            // 
            // colBadDebtRecovery4
            // 
            resources.ApplyResources(this.colBadDebtRecovery4, "colBadDebtRecovery4");
            this.colBadDebtRecovery4.ColumnEdit = this.repositoryItemCheckEdit7;
            this.colBadDebtRecovery4.FieldName = "BadDebtRecovery";
            this.colBadDebtRecovery4.Name = "colBadDebtRecovery4";
            this.colBadDebtRecovery4.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit7
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit7, "repositoryItemCheckEdit7");
            this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            this.repositoryItemCheckEdit7.ValueChecked = "T";
            this.repositoryItemCheckEdit7.ValueGrayed = "F";
            this.repositoryItemCheckEdit7.ValueUnchecked = "F";
            // 
            // colMoreThanSixMonths4
            // 
            resources.ApplyResources(this.colMoreThanSixMonths4, "colMoreThanSixMonths4");
            this.colMoreThanSixMonths4.FieldName = "MoreThanSixMonths";
            this.colMoreThanSixMonths4.Name = "colMoreThanSixMonths4";
            this.colMoreThanSixMonths4.OptionsColumn.AllowEdit = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormManageARBadDebtWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnMiddle);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormManageARBadDebtWizard";
            this.Load += new System.EventHandler(this.FormManageARBadDebt_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeOutstandingDocument.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabNone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            this.tabBDR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrBDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            this.tabBD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrBD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            this.tabBDWithBDR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrBDWithBDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBDWithBDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
