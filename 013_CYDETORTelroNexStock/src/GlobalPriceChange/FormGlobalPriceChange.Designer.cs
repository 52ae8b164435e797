namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    public partial class FormGlobalPriceChange
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGlobalPriceChange));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.ucPurchaseTaxTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseTaxTypeSelector();
            this.ucSalesTaxTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesTaxTypeSelector();
            this.panelPriceRange = new System.Windows.Forms.Panel();
            this.txtToPrice = new DevExpress.XtraEditors.CalcEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.txtFromPrice = new DevExpress.XtraEditors.CalcEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.chkedtUnitPrice = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditCents = new DevExpress.XtraEditors.SpinEdit();
            this.cbRound = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCents = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cbCalculateMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.chkedtUpToDateCost = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStandardSellingPrice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtRealCost = new DevExpress.XtraEditors.CheckEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.chkedtStandardCost = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtBySamePercentagePriceBook = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtByPriceBook = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowPriceBook = new DevExpress.XtraEditors.CheckEdit();
            this.lblSameMarkupRatioPriceBook = new System.Windows.Forms.Label();
            this.txtBySamePercentagePriceBook = new DevExpress.XtraEditors.TextEdit();
            this.chkedtNewPriceBook = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
            this.gctrPriceBook = new DevExpress.XtraGrid.GridControl();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colToBeUpdate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMarkupRatio3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl11 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAllPriceBook = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllPriceBook = new DevExpress.XtraEditors.SimpleButton();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelControl16 = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtUpdateStandardPrice2 = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUpdateMaxPurchasePrice = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUpdateMinPurchasePrice = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUpdateMaxSalePrice = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUpdateMinSalePrice = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUpdateStandardPrice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowStandardItemPrice = new DevExpress.XtraEditors.CheckEdit();
            this.lblSameMarkupRatioStandardPrice = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.chkedtBySamePercentageStandardPrice = new DevExpress.XtraEditors.CheckEdit();
            this.txtBySamePercentageStandardPrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtByItemCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtByItemGroup = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtByItemType = new DevExpress.XtraEditors.CheckEdit();
            this.panelItemCode = new DevExpress.XtraEditors.PanelControl();
            this.gctrItem = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colToBeUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMarkupRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAllItem = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllItem = new DevExpress.XtraEditors.SimpleButton();
            this.panelItemType = new DevExpress.XtraEditors.PanelControl();
            this.gctrItemType = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colToBeUpdate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMarkupRatio2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAllItemType = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllItemType = new DevExpress.XtraEditors.SimpleButton();
            this.panelItemGroup = new DevExpress.XtraEditors.PanelControl();
            this.gctrItemGroup = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colToBeUpdate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMarkupRatio1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAllItemGroup = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllItemGroup = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl18 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowSupplierPrice = new DevExpress.XtraEditors.CheckEdit();
            this.lblSameMarkupRatioSupplierPrice = new System.Windows.Forms.Label();
            this.chkedtBySamePercentageSupplierPrice = new DevExpress.XtraEditors.CheckEdit();
            this.txtBySamePercentageSupplierPrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtNewSupplierPrice = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.gctrSupplierPrice = new DevExpress.XtraGrid.GridControl();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl17 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAllSupplierPrice = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllSupplierPrice = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtBySupplierPrice = new DevExpress.XtraEditors.CheckEdit();
            this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowCustomerPrice = new DevExpress.XtraEditors.CheckEdit();
            this.lblSameMarkupRatioCustomerPrice = new System.Windows.Forms.Label();
            this.chkedtBySamePercentageCustomerPrice = new DevExpress.XtraEditors.CheckEdit();
            this.txtBySamePercentageCustomerPrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtByCustomerPrice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtNewCustomerPrice = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl12 = new DevExpress.XtraEditors.PanelControl();
            this.gctrCustomerPrice = new DevExpress.XtraGrid.GridControl();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colToBeUpdate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMarkupRatio4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl13 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAllCustomerPrice = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllCustomerPrice = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl23 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowLocationPrice = new DevExpress.XtraEditors.CheckEdit();
            this.lblSameMarkupRatioLocationPrice = new System.Windows.Forms.Label();
            this.chkedtBySamePercentageLocationPrice = new DevExpress.XtraEditors.CheckEdit();
            this.txtBySamePercentageLocationPrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtNewLocationPrice = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl24 = new DevExpress.XtraEditors.PanelControl();
            this.gctrLocationPrice = new DevExpress.XtraGrid.GridControl();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit10 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl25 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAllLocationPrice = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllLocationPrice = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtByLocationPrice = new DevExpress.XtraEditors.CheckEdit();
            this.splitterControl3 = new DevExpress.XtraEditors.SplitterControl();
            this.panelControl20 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowCurrencyPrice = new DevExpress.XtraEditors.CheckEdit();
            this.lblSameMarkupRatioCurrencyPrice = new System.Windows.Forms.Label();
            this.chkedtBySamePercentageCurrencyPrice = new DevExpress.XtraEditors.CheckEdit();
            this.txtBySamePercentageCurrencyPrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtByCurrencyPrice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtNewCurrencyPrice = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl21 = new DevExpress.XtraEditors.PanelControl();
            this.gctrCurrencyPrice = new DevExpress.XtraGrid.GridControl();
            this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl22 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAllCurrencyPrice = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllCurrencyPrice = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl14 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtBySamePercentageMemberPrice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtByMemberPrice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowMemberPrice = new DevExpress.XtraEditors.CheckEdit();
            this.lblSameMarkupRatioMemberPrice = new System.Windows.Forms.Label();
            this.txtBySamePercentageMemberPrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtNewMemberPrice = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl15 = new DevExpress.XtraEditors.PanelControl();
            this.gctrMemberPrice = new DevExpress.XtraGrid.GridControl();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl19 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAllMemberPrice = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllMemberPrice = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNext = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnBack = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.colMarkupRatio5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToBeUpdate5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.spinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.panelPriceRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtToPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFromPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditCents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCalculateMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUpToDateCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStandardSellingPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtRealCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStandardCost.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentagePriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByPriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentagePriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewPriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
            this.panelControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrPriceBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl11)).BeginInit();
            this.panelControl11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl16)).BeginInit();
            this.panelControl16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateStandardPrice2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateMaxPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateMinPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateMaxSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateMinSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateStandardPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStandardItemPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageStandardPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageStandardPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelItemCode)).BeginInit();
            this.panelItemCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelItemType)).BeginInit();
            this.panelItemType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrItemType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
            this.panelControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelItemGroup)).BeginInit();
            this.panelItemGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl18)).BeginInit();
            this.panelControl18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSupplierPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageSupplierPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageSupplierPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewSupplierPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrSupplierPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl17)).BeginInit();
            this.panelControl17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySupplierPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCustomerPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageCustomerPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageCustomerPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByCustomerPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewCustomerPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).BeginInit();
            this.panelControl12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrCustomerPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl13)).BeginInit();
            this.panelControl13.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl23)).BeginInit();
            this.panelControl23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageLocationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageLocationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewLocationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl24)).BeginInit();
            this.panelControl24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrLocationPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl25)).BeginInit();
            this.panelControl25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByLocationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl20)).BeginInit();
            this.panelControl20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCurrencyPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageCurrencyPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageCurrencyPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByCurrencyPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewCurrencyPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl21)).BeginInit();
            this.panelControl21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrCurrencyPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl22)).BeginInit();
            this.panelControl22.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl14)).BeginInit();
            this.panelControl14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageMemberPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByMemberPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowMemberPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageMemberPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewMemberPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl15)).BeginInit();
            this.panelControl15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrMemberPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl19)).BeginInit();
            this.panelControl19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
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
            this.xtraTabPage4,
            this.xtraTabPage5});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.panelControl3);
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.label14);
            this.panelControl3.Controls.Add(this.label12);
            this.panelControl3.Controls.Add(this.ucPurchaseTaxTypeSelector1);
            this.panelControl3.Controls.Add(this.ucSalesTaxTypeSelector1);
            this.panelControl3.Controls.Add(this.panelPriceRange);
            this.panelControl3.Controls.Add(this.chkedtUnitPrice);
            this.panelControl3.Controls.Add(this.spinEditCents);
            this.panelControl3.Controls.Add(this.cbRound);
            this.panelControl3.Controls.Add(this.lblCents);
            this.panelControl3.Controls.Add(this.label11);
            this.panelControl3.Controls.Add(this.cbCalculateMethod);
            this.panelControl3.Controls.Add(this.label9);
            this.panelControl3.Controls.Add(this.label1);
            this.panelControl3.Controls.Add(this.label7);
            this.panelControl3.Controls.Add(this.chkedtUpToDateCost);
            this.panelControl3.Controls.Add(this.chkedtStandardSellingPrice);
            this.panelControl3.Controls.Add(this.chkedtRealCost);
            this.panelControl3.Controls.Add(this.label6);
            this.panelControl3.Controls.Add(this.chkedtStandardCost);
            this.panelControl3.Controls.Add(this.label5);
            this.panelControl3.Controls.Add(this.ucItemTypeSelector1);
            this.panelControl3.Controls.Add(this.ucItemGroupSelector1);
            this.panelControl3.Controls.Add(this.ucItemSelector1);
            this.panelControl3.Controls.Add(this.label3);
            this.panelControl3.Controls.Add(this.label4);
            this.panelControl3.Controls.Add(this.label2);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // ucPurchaseTaxTypeSelector1
            // 
            resources.ApplyResources(this.ucPurchaseTaxTypeSelector1, "ucPurchaseTaxTypeSelector1");
            this.ucPurchaseTaxTypeSelector1.Name = "ucPurchaseTaxTypeSelector1";
            // 
            // ucSalesTaxTypeSelector1
            // 
            resources.ApplyResources(this.ucSalesTaxTypeSelector1, "ucSalesTaxTypeSelector1");
            this.ucSalesTaxTypeSelector1.Name = "ucSalesTaxTypeSelector1";
            // 
            // panelPriceRange
            // 
            this.panelPriceRange.Controls.Add(this.txtToPrice);
            this.panelPriceRange.Controls.Add(this.label10);
            this.panelPriceRange.Controls.Add(this.txtFromPrice);
            this.panelPriceRange.Controls.Add(this.label8);
            resources.ApplyResources(this.panelPriceRange, "panelPriceRange");
            this.panelPriceRange.Name = "panelPriceRange";
            // 
            // txtToPrice
            // 
            resources.ApplyResources(this.txtToPrice, "txtToPrice");
            this.txtToPrice.Name = "txtToPrice";
            this.txtToPrice.Properties.DisplayFormat.FormatString = "0.##";
            this.txtToPrice.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtFromPrice
            // 
            resources.ApplyResources(this.txtFromPrice, "txtFromPrice");
            this.txtFromPrice.Name = "txtFromPrice";
            this.txtFromPrice.Properties.DisplayFormat.FormatString = "0.##";
            this.txtFromPrice.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // chkedtUnitPrice
            // 
            resources.ApplyResources(this.chkedtUnitPrice, "chkedtUnitPrice");
            this.chkedtUnitPrice.Name = "chkedtUnitPrice";
            this.chkedtUnitPrice.Properties.Caption = resources.GetString("chkedtUnitPrice.Properties.Caption");
            this.chkedtUnitPrice.CheckedChanged += new System.EventHandler(this.chkedtUnitPrice_CheckedChanged);
            // 
            // spinEditCents
            // 
            resources.ApplyResources(this.spinEditCents, "spinEditCents");
            this.spinEditCents.Name = "spinEditCents";
            this.spinEditCents.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // cbRound
            // 
            resources.ApplyResources(this.cbRound, "cbRound");
            this.cbRound.Name = "cbRound";
            this.cbRound.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbRound.Properties.Buttons"))))});
            this.cbRound.Properties.Items.AddRange(new object[] {
            resources.GetString("cbRound.Properties.Items"),
            resources.GetString("cbRound.Properties.Items1"),
            resources.GetString("cbRound.Properties.Items2")});
            this.cbRound.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbRound.SelectedIndexChanged += new System.EventHandler(this.cbRound_SelectedIndexChanged);
            // 
            // lblCents
            // 
            resources.ApplyResources(this.lblCents, "lblCents");
            this.lblCents.Name = "lblCents";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // cbCalculateMethod
            // 
            resources.ApplyResources(this.cbCalculateMethod, "cbCalculateMethod");
            this.cbCalculateMethod.Name = "cbCalculateMethod";
            this.cbCalculateMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCalculateMethod.Properties.Buttons"))))});
            this.cbCalculateMethod.Properties.Items.AddRange(new object[] {
            resources.GetString("cbCalculateMethod.Properties.Items"),
            resources.GetString("cbCalculateMethod.Properties.Items1"),
            resources.GetString("cbCalculateMethod.Properties.Items2"),
            resources.GetString("cbCalculateMethod.Properties.Items3")});
            this.cbCalculateMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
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
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // chkedtUpToDateCost
            // 
            resources.ApplyResources(this.chkedtUpToDateCost, "chkedtUpToDateCost");
            this.chkedtUpToDateCost.Name = "chkedtUpToDateCost";
            this.chkedtUpToDateCost.Properties.Caption = resources.GetString("chkedtUpToDateCost.Properties.Caption");
            this.chkedtUpToDateCost.Properties.RadioGroupIndex = 1;
            this.chkedtUpToDateCost.TabStop = false;
            // 
            // chkedtStandardSellingPrice
            // 
            resources.ApplyResources(this.chkedtStandardSellingPrice, "chkedtStandardSellingPrice");
            this.chkedtStandardSellingPrice.Name = "chkedtStandardSellingPrice";
            this.chkedtStandardSellingPrice.Properties.Caption = resources.GetString("chkedtStandardSellingPrice.Properties.Caption");
            this.chkedtStandardSellingPrice.Properties.RadioGroupIndex = 1;
            this.chkedtStandardSellingPrice.TabStop = false;
            // 
            // chkedtRealCost
            // 
            resources.ApplyResources(this.chkedtRealCost, "chkedtRealCost");
            this.chkedtRealCost.Name = "chkedtRealCost";
            this.chkedtRealCost.Properties.Caption = resources.GetString("chkedtRealCost.Properties.Caption");
            this.chkedtRealCost.Properties.RadioGroupIndex = 1;
            this.chkedtRealCost.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // chkedtStandardCost
            // 
            resources.ApplyResources(this.chkedtStandardCost, "chkedtStandardCost");
            this.chkedtStandardCost.Name = "chkedtStandardCost";
            this.chkedtStandardCost.Properties.Caption = resources.GetString("chkedtStandardCost.Properties.Caption");
            this.chkedtStandardCost.Properties.RadioGroupIndex = 1;
            this.chkedtStandardCost.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.panelControl4);
            this.xtraTabPage2.Controls.Add(this.splitterControl1);
            this.xtraTabPage2.Controls.Add(this.panelControl16);
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.chkedtBySamePercentagePriceBook);
            this.panelControl4.Controls.Add(this.chkedtByPriceBook);
            this.panelControl4.Controls.Add(this.chkedtShowPriceBook);
            this.panelControl4.Controls.Add(this.lblSameMarkupRatioPriceBook);
            this.panelControl4.Controls.Add(this.txtBySamePercentagePriceBook);
            this.panelControl4.Controls.Add(this.chkedtNewPriceBook);
            this.panelControl4.Controls.Add(this.panelControl10);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // chkedtBySamePercentagePriceBook
            // 
            resources.ApplyResources(this.chkedtBySamePercentagePriceBook, "chkedtBySamePercentagePriceBook");
            this.chkedtBySamePercentagePriceBook.Name = "chkedtBySamePercentagePriceBook";
            this.chkedtBySamePercentagePriceBook.Properties.Caption = resources.GetString("chkedtBySamePercentagePriceBook.Properties.Caption");
            this.chkedtBySamePercentagePriceBook.Properties.RadioGroupIndex = 3;
            this.chkedtBySamePercentagePriceBook.CheckedChanged += new System.EventHandler(this.chkedtBySamePercentagePriceBook_CheckedChanged);
            // 
            // chkedtByPriceBook
            // 
            resources.ApplyResources(this.chkedtByPriceBook, "chkedtByPriceBook");
            this.chkedtByPriceBook.Name = "chkedtByPriceBook";
            this.chkedtByPriceBook.Properties.Caption = resources.GetString("chkedtByPriceBook.Properties.Caption");
            this.chkedtByPriceBook.Properties.RadioGroupIndex = 3;
            this.chkedtByPriceBook.TabStop = false;
            this.chkedtByPriceBook.CheckedChanged += new System.EventHandler(this.chkedtByPriceBook_CheckedChanged);
            // 
            // chkedtShowPriceBook
            // 
            resources.ApplyResources(this.chkedtShowPriceBook, "chkedtShowPriceBook");
            this.chkedtShowPriceBook.Name = "chkedtShowPriceBook";
            this.chkedtShowPriceBook.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowPriceBook.Properties.Appearance.Font")));
            this.chkedtShowPriceBook.Properties.Appearance.Options.UseFont = true;
            this.chkedtShowPriceBook.Properties.Caption = resources.GetString("chkedtShowPriceBook.Properties.Caption");
            this.chkedtShowPriceBook.CheckedChanged += new System.EventHandler(this.chkedtShowPriceBook_CheckedChanged);
            // 
            // lblSameMarkupRatioPriceBook
            // 
            resources.ApplyResources(this.lblSameMarkupRatioPriceBook, "lblSameMarkupRatioPriceBook");
            this.lblSameMarkupRatioPriceBook.Name = "lblSameMarkupRatioPriceBook";
            // 
            // txtBySamePercentagePriceBook
            // 
            resources.ApplyResources(this.txtBySamePercentagePriceBook, "txtBySamePercentagePriceBook");
            this.txtBySamePercentagePriceBook.Name = "txtBySamePercentagePriceBook";
            this.txtBySamePercentagePriceBook.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBySamePercentagePriceBook.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBySamePercentagePriceBook.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBySamePercentagePriceBook_KeyPress);
            // 
            // chkedtNewPriceBook
            // 
            resources.ApplyResources(this.chkedtNewPriceBook, "chkedtNewPriceBook");
            this.chkedtNewPriceBook.Name = "chkedtNewPriceBook";
            this.chkedtNewPriceBook.Properties.Caption = resources.GetString("chkedtNewPriceBook.Properties.Caption");
            // 
            // panelControl10
            // 
            resources.ApplyResources(this.panelControl10, "panelControl10");
            this.panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl10.Controls.Add(this.gctrPriceBook);
            this.panelControl10.Controls.Add(this.panelControl11);
            this.panelControl10.Name = "panelControl10";
            // 
            // gctrPriceBook
            // 
            resources.ApplyResources(this.gctrPriceBook, "gctrPriceBook");
            this.gctrPriceBook.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrPriceBook.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrPriceBook.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrPriceBook.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrPriceBook.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrPriceBook.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrPriceBook.EmbeddedNavigator.Margin")));
            this.gctrPriceBook.MainView = this.gridView4;
            this.gctrPriceBook.Name = "gctrPriceBook";
            this.gctrPriceBook.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit4});
            this.gctrPriceBook.UseEmbeddedNavigator = true;
            this.gctrPriceBook.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView4});
            // 
            // gridView4
            // 
            this.gridView4.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colToBeUpdate3,
            this.colPriceCategory,
            this.colDescription3,
            this.colMarkupRatio3});
            this.gridView4.GridControl = this.gctrPriceBook;
            this.gridView4.Name = "gridView4";
            this.gridView4.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView4.OptionsView.ShowGroupPanel = false;
            this.gridView4.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView4_BeforeLeaveRow);
            // 
            // colToBeUpdate3
            // 
            this.colToBeUpdate3.ColumnEdit = this.repositoryItemCheckEdit4;
            this.colToBeUpdate3.FieldName = "ToBeUpdate";
            this.colToBeUpdate3.Name = "colToBeUpdate3";
            resources.ApplyResources(this.colToBeUpdate3, "colToBeUpdate3");
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            this.repositoryItemCheckEdit4.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            this.colPriceCategory.OptionsColumn.AllowEdit = false;
            // 
            // colDescription3
            // 
            resources.ApplyResources(this.colDescription3, "colDescription3");
            this.colDescription3.FieldName = "Description";
            this.colDescription3.Name = "colDescription3";
            this.colDescription3.OptionsColumn.AllowEdit = false;
            // 
            // colMarkupRatio3
            // 
            resources.ApplyResources(this.colMarkupRatio3, "colMarkupRatio3");
            this.colMarkupRatio3.FieldName = "MarkupRatio";
            this.colMarkupRatio3.Name = "colMarkupRatio3";
            // 
            // panelControl11
            // 
            this.panelControl11.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl11.Controls.Add(this.sbtnUncheckAllPriceBook);
            this.panelControl11.Controls.Add(this.sbtnCheckAllPriceBook);
            resources.ApplyResources(this.panelControl11, "panelControl11");
            this.panelControl11.Name = "panelControl11";
            // 
            // sbtnUncheckAllPriceBook
            // 
            resources.ApplyResources(this.sbtnUncheckAllPriceBook, "sbtnUncheckAllPriceBook");
            this.sbtnUncheckAllPriceBook.Name = "sbtnUncheckAllPriceBook";
            this.sbtnUncheckAllPriceBook.Click += new System.EventHandler(this.sbtnUncheckAllPriceBook_Click);
            // 
            // sbtnCheckAllPriceBook
            // 
            resources.ApplyResources(this.sbtnCheckAllPriceBook, "sbtnCheckAllPriceBook");
            this.sbtnCheckAllPriceBook.Name = "sbtnCheckAllPriceBook";
            this.sbtnCheckAllPriceBook.Click += new System.EventHandler(this.sbtnCheckAllPriceBook_Click);
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // panelControl16
            // 
            this.panelControl16.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl16.Controls.Add(this.ckEdtUpdateStandardPrice2);
            this.panelControl16.Controls.Add(this.ckEdtUpdateMaxPurchasePrice);
            this.panelControl16.Controls.Add(this.ckEdtUpdateMinPurchasePrice);
            this.panelControl16.Controls.Add(this.ckEdtUpdateMaxSalePrice);
            this.panelControl16.Controls.Add(this.ckEdtUpdateMinSalePrice);
            this.panelControl16.Controls.Add(this.ckEdtUpdateStandardPrice);
            this.panelControl16.Controls.Add(this.chkedtShowStandardItemPrice);
            this.panelControl16.Controls.Add(this.lblSameMarkupRatioStandardPrice);
            this.panelControl16.Controls.Add(this.label13);
            this.panelControl16.Controls.Add(this.chkedtBySamePercentageStandardPrice);
            this.panelControl16.Controls.Add(this.txtBySamePercentageStandardPrice);
            this.panelControl16.Controls.Add(this.chkedtByItemCode);
            this.panelControl16.Controls.Add(this.chkedtByItemGroup);
            this.panelControl16.Controls.Add(this.chkedtByItemType);
            this.panelControl16.Controls.Add(this.panelItemCode);
            this.panelControl16.Controls.Add(this.panelItemType);
            this.panelControl16.Controls.Add(this.panelItemGroup);
            resources.ApplyResources(this.panelControl16, "panelControl16");
            this.panelControl16.Name = "panelControl16";
            // 
            // ckEdtUpdateStandardPrice2
            // 
            resources.ApplyResources(this.ckEdtUpdateStandardPrice2, "ckEdtUpdateStandardPrice2");
            this.ckEdtUpdateStandardPrice2.Name = "ckEdtUpdateStandardPrice2";
            this.ckEdtUpdateStandardPrice2.Properties.Caption = resources.GetString("ckEdtUpdateStandardPrice2.Properties.Caption");
            this.ckEdtUpdateStandardPrice2.Properties.RadioGroupIndex = 3;
            this.ckEdtUpdateStandardPrice2.TabStop = false;
            // 
            // ckEdtUpdateMaxPurchasePrice
            // 
            resources.ApplyResources(this.ckEdtUpdateMaxPurchasePrice, "ckEdtUpdateMaxPurchasePrice");
            this.ckEdtUpdateMaxPurchasePrice.Name = "ckEdtUpdateMaxPurchasePrice";
            this.ckEdtUpdateMaxPurchasePrice.Properties.Caption = resources.GetString("ckEdtUpdateMaxPurchasePrice.Properties.Caption");
            this.ckEdtUpdateMaxPurchasePrice.Properties.RadioGroupIndex = 3;
            this.ckEdtUpdateMaxPurchasePrice.TabStop = false;
            // 
            // ckEdtUpdateMinPurchasePrice
            // 
            resources.ApplyResources(this.ckEdtUpdateMinPurchasePrice, "ckEdtUpdateMinPurchasePrice");
            this.ckEdtUpdateMinPurchasePrice.Name = "ckEdtUpdateMinPurchasePrice";
            this.ckEdtUpdateMinPurchasePrice.Properties.Caption = resources.GetString("ckEdtUpdateMinPurchasePrice.Properties.Caption");
            this.ckEdtUpdateMinPurchasePrice.Properties.RadioGroupIndex = 3;
            this.ckEdtUpdateMinPurchasePrice.TabStop = false;
            // 
            // ckEdtUpdateMaxSalePrice
            // 
            resources.ApplyResources(this.ckEdtUpdateMaxSalePrice, "ckEdtUpdateMaxSalePrice");
            this.ckEdtUpdateMaxSalePrice.Name = "ckEdtUpdateMaxSalePrice";
            this.ckEdtUpdateMaxSalePrice.Properties.Caption = resources.GetString("ckEdtUpdateMaxSalePrice.Properties.Caption");
            this.ckEdtUpdateMaxSalePrice.Properties.RadioGroupIndex = 3;
            this.ckEdtUpdateMaxSalePrice.TabStop = false;
            // 
            // ckEdtUpdateMinSalePrice
            // 
            resources.ApplyResources(this.ckEdtUpdateMinSalePrice, "ckEdtUpdateMinSalePrice");
            this.ckEdtUpdateMinSalePrice.Name = "ckEdtUpdateMinSalePrice";
            this.ckEdtUpdateMinSalePrice.Properties.Caption = resources.GetString("ckEdtUpdateMinSalePrice.Properties.Caption");
            this.ckEdtUpdateMinSalePrice.Properties.RadioGroupIndex = 3;
            this.ckEdtUpdateMinSalePrice.TabStop = false;
            // 
            // ckEdtUpdateStandardPrice
            // 
            resources.ApplyResources(this.ckEdtUpdateStandardPrice, "ckEdtUpdateStandardPrice");
            this.ckEdtUpdateStandardPrice.Name = "ckEdtUpdateStandardPrice";
            this.ckEdtUpdateStandardPrice.Properties.Caption = resources.GetString("ckEdtUpdateStandardPrice.Properties.Caption");
            this.ckEdtUpdateStandardPrice.Properties.RadioGroupIndex = 3;
            this.ckEdtUpdateStandardPrice.TabStop = false;
            // 
            // chkedtShowStandardItemPrice
            // 
            resources.ApplyResources(this.chkedtShowStandardItemPrice, "chkedtShowStandardItemPrice");
            this.chkedtShowStandardItemPrice.Name = "chkedtShowStandardItemPrice";
            this.chkedtShowStandardItemPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowStandardItemPrice.Properties.Appearance.Font")));
            this.chkedtShowStandardItemPrice.Properties.Appearance.Options.UseFont = true;
            this.chkedtShowStandardItemPrice.Properties.Caption = resources.GetString("chkedtShowStandardItemPrice.Properties.Caption");
            this.chkedtShowStandardItemPrice.CheckedChanged += new System.EventHandler(this.chkedtShowStandardItemPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioStandardPrice
            // 
            resources.ApplyResources(this.lblSameMarkupRatioStandardPrice, "lblSameMarkupRatioStandardPrice");
            this.lblSameMarkupRatioStandardPrice.Name = "lblSameMarkupRatioStandardPrice";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // chkedtBySamePercentageStandardPrice
            // 
            resources.ApplyResources(this.chkedtBySamePercentageStandardPrice, "chkedtBySamePercentageStandardPrice");
            this.chkedtBySamePercentageStandardPrice.Name = "chkedtBySamePercentageStandardPrice";
            this.chkedtBySamePercentageStandardPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageStandardPrice.Properties.Caption");
            this.chkedtBySamePercentageStandardPrice.Properties.RadioGroupIndex = 2;
            this.chkedtBySamePercentageStandardPrice.CheckedChanged += new System.EventHandler(this.chkedtBySamePercentageStandardPrice_CheckedChanged);
            // 
            // txtBySamePercentageStandardPrice
            // 
            resources.ApplyResources(this.txtBySamePercentageStandardPrice, "txtBySamePercentageStandardPrice");
            this.txtBySamePercentageStandardPrice.Name = "txtBySamePercentageStandardPrice";
            this.txtBySamePercentageStandardPrice.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBySamePercentageStandardPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBySamePercentageStandardPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBySamePercentage_KeyPress);
            // 
            // chkedtByItemCode
            // 
            resources.ApplyResources(this.chkedtByItemCode, "chkedtByItemCode");
            this.chkedtByItemCode.Name = "chkedtByItemCode";
            this.chkedtByItemCode.Properties.Caption = resources.GetString("chkedtByItemCode.Properties.Caption");
            this.chkedtByItemCode.Properties.RadioGroupIndex = 2;
            this.chkedtByItemCode.TabStop = false;
            this.chkedtByItemCode.CheckedChanged += new System.EventHandler(this.chkedtByItemCode_CheckedChanged);
            // 
            // chkedtByItemGroup
            // 
            resources.ApplyResources(this.chkedtByItemGroup, "chkedtByItemGroup");
            this.chkedtByItemGroup.Name = "chkedtByItemGroup";
            this.chkedtByItemGroup.Properties.Caption = resources.GetString("chkedtByItemGroup.Properties.Caption");
            this.chkedtByItemGroup.Properties.RadioGroupIndex = 2;
            this.chkedtByItemGroup.TabStop = false;
            this.chkedtByItemGroup.CheckedChanged += new System.EventHandler(this.chkedtByItemGroup_CheckedChanged);
            // 
            // chkedtByItemType
            // 
            resources.ApplyResources(this.chkedtByItemType, "chkedtByItemType");
            this.chkedtByItemType.Name = "chkedtByItemType";
            this.chkedtByItemType.Properties.Caption = resources.GetString("chkedtByItemType.Properties.Caption");
            this.chkedtByItemType.Properties.RadioGroupIndex = 2;
            this.chkedtByItemType.TabStop = false;
            this.chkedtByItemType.CheckedChanged += new System.EventHandler(this.chkedtByItemType_CheckedChanged);
            // 
            // panelItemCode
            // 
            resources.ApplyResources(this.panelItemCode, "panelItemCode");
            this.panelItemCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelItemCode.Controls.Add(this.gctrItem);
            this.panelItemCode.Controls.Add(this.panelControl7);
            this.panelItemCode.Name = "panelItemCode";
            // 
            // gctrItem
            // 
            resources.ApplyResources(this.gctrItem, "gctrItem");
            this.gctrItem.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrItem.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrItem.EmbeddedNavigator.Margin")));
            this.gctrItem.MainView = this.gridView1;
            this.gctrItem.Name = "gctrItem";
            this.gctrItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gctrItem.UseEmbeddedNavigator = true;
            this.gctrItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colToBeUpdate,
            this.colItemCode,
            this.colDescription,
            this.colMarkupRatio});
            this.gridView1.GridControl = this.gctrItem;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView1_BeforeLeaveRow);
            // 
            // colToBeUpdate
            // 
            this.colToBeUpdate.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colToBeUpdate.FieldName = "ToBeUpdate";
            this.colToBeUpdate.Name = "colToBeUpdate";
            resources.ApplyResources(this.colToBeUpdate, "colToBeUpdate");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colMarkupRatio
            // 
            resources.ApplyResources(this.colMarkupRatio, "colMarkupRatio");
            this.colMarkupRatio.FieldName = "MarkupRatio";
            this.colMarkupRatio.Name = "colMarkupRatio";
            // 
            // panelControl7
            // 
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.sbtnUncheckAllItem);
            this.panelControl7.Controls.Add(this.sbtnCheckAllItem);
            resources.ApplyResources(this.panelControl7, "panelControl7");
            this.panelControl7.Name = "panelControl7";
            // 
            // sbtnUncheckAllItem
            // 
            resources.ApplyResources(this.sbtnUncheckAllItem, "sbtnUncheckAllItem");
            this.sbtnUncheckAllItem.Name = "sbtnUncheckAllItem";
            this.sbtnUncheckAllItem.Click += new System.EventHandler(this.sbtnUncheckAllItem_Click);
            // 
            // sbtnCheckAllItem
            // 
            resources.ApplyResources(this.sbtnCheckAllItem, "sbtnCheckAllItem");
            this.sbtnCheckAllItem.Name = "sbtnCheckAllItem";
            this.sbtnCheckAllItem.Click += new System.EventHandler(this.sbtnCheckAllItem_Click);
            // 
            // panelItemType
            // 
            resources.ApplyResources(this.panelItemType, "panelItemType");
            this.panelItemType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelItemType.Controls.Add(this.gctrItemType);
            this.panelItemType.Controls.Add(this.panelControl9);
            this.panelItemType.Name = "panelItemType";
            // 
            // gctrItemType
            // 
            resources.ApplyResources(this.gctrItemType, "gctrItemType");
            this.gctrItemType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrItemType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrItemType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrItemType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrItemType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrItemType.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrItemType.EmbeddedNavigator.Margin")));
            this.gctrItemType.MainView = this.gridView3;
            this.gctrItemType.Name = "gctrItemType";
            this.gctrItemType.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3});
            this.gctrItemType.UseEmbeddedNavigator = true;
            this.gctrItemType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView3});
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colToBeUpdate2,
            this.colItemType,
            this.colDescription2,
            this.colMarkupRatio2});
            this.gridView3.GridControl = this.gctrItemType;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView3_BeforeLeaveRow);
            // 
            // colToBeUpdate2
            // 
            this.colToBeUpdate2.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colToBeUpdate2.FieldName = "ToBeUpdate";
            this.colToBeUpdate2.Name = "colToBeUpdate2";
            resources.ApplyResources(this.colToBeUpdate2, "colToBeUpdate2");
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            this.colItemType.OptionsColumn.AllowEdit = false;
            // 
            // colDescription2
            // 
            resources.ApplyResources(this.colDescription2, "colDescription2");
            this.colDescription2.FieldName = "Description";
            this.colDescription2.Name = "colDescription2";
            this.colDescription2.OptionsColumn.AllowEdit = false;
            // 
            // colMarkupRatio2
            // 
            resources.ApplyResources(this.colMarkupRatio2, "colMarkupRatio2");
            this.colMarkupRatio2.FieldName = "MarkupRatio";
            this.colMarkupRatio2.Name = "colMarkupRatio2";
            // 
            // panelControl9
            // 
            this.panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl9.Controls.Add(this.sbtnUncheckAllItemType);
            this.panelControl9.Controls.Add(this.sbtnCheckAllItemType);
            resources.ApplyResources(this.panelControl9, "panelControl9");
            this.panelControl9.Name = "panelControl9";
            // 
            // sbtnUncheckAllItemType
            // 
            resources.ApplyResources(this.sbtnUncheckAllItemType, "sbtnUncheckAllItemType");
            this.sbtnUncheckAllItemType.Name = "sbtnUncheckAllItemType";
            this.sbtnUncheckAllItemType.Click += new System.EventHandler(this.sbtnUncheckAllItemType_Click);
            // 
            // sbtnCheckAllItemType
            // 
            resources.ApplyResources(this.sbtnCheckAllItemType, "sbtnCheckAllItemType");
            this.sbtnCheckAllItemType.Name = "sbtnCheckAllItemType";
            this.sbtnCheckAllItemType.Click += new System.EventHandler(this.sbtnCheckAllItemType_Click);
            // 
            // panelItemGroup
            // 
            resources.ApplyResources(this.panelItemGroup, "panelItemGroup");
            this.panelItemGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelItemGroup.Controls.Add(this.gctrItemGroup);
            this.panelItemGroup.Controls.Add(this.panelControl6);
            this.panelItemGroup.Name = "panelItemGroup";
            // 
            // gctrItemGroup
            // 
            resources.ApplyResources(this.gctrItemGroup, "gctrItemGroup");
            this.gctrItemGroup.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrItemGroup.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrItemGroup.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrItemGroup.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrItemGroup.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrItemGroup.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrItemGroup.EmbeddedNavigator.Margin")));
            this.gctrItemGroup.MainView = this.gridView2;
            this.gctrItemGroup.Name = "gctrItemGroup";
            this.gctrItemGroup.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
            this.gctrItemGroup.UseEmbeddedNavigator = true;
            this.gctrItemGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colToBeUpdate1,
            this.colItemGroup,
            this.colDescription1,
            this.colMarkupRatio1});
            this.gridView2.GridControl = this.gctrItemGroup;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView2_BeforeLeaveRow);
            // 
            // colToBeUpdate1
            // 
            this.colToBeUpdate1.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colToBeUpdate1.FieldName = "ToBeUpdate";
            this.colToBeUpdate1.Name = "colToBeUpdate1";
            resources.ApplyResources(this.colToBeUpdate1, "colToBeUpdate1");
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            this.colItemGroup.OptionsColumn.AllowEdit = false;
            // 
            // colDescription1
            // 
            resources.ApplyResources(this.colDescription1, "colDescription1");
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            this.colDescription1.OptionsColumn.AllowEdit = false;
            // 
            // colMarkupRatio1
            // 
            resources.ApplyResources(this.colMarkupRatio1, "colMarkupRatio1");
            this.colMarkupRatio1.FieldName = "MarkupRatio";
            this.colMarkupRatio1.Name = "colMarkupRatio1";
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.sbtnUncheckAllItemGroup);
            this.panelControl6.Controls.Add(this.sbtnCheckAllItemGroup);
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Name = "panelControl6";
            // 
            // sbtnUncheckAllItemGroup
            // 
            resources.ApplyResources(this.sbtnUncheckAllItemGroup, "sbtnUncheckAllItemGroup");
            this.sbtnUncheckAllItemGroup.Name = "sbtnUncheckAllItemGroup";
            this.sbtnUncheckAllItemGroup.Click += new System.EventHandler(this.sbtnUncheckAllItemGroup_Click);
            // 
            // sbtnCheckAllItemGroup
            // 
            resources.ApplyResources(this.sbtnCheckAllItemGroup, "sbtnCheckAllItemGroup");
            this.sbtnCheckAllItemGroup.Name = "sbtnCheckAllItemGroup";
            this.sbtnCheckAllItemGroup.Click += new System.EventHandler(this.sbtnCheckAllItemGroup_Click);
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.panelControl18);
            this.xtraTabPage3.Controls.Add(this.splitterControl2);
            this.xtraTabPage3.Controls.Add(this.panelControl5);
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            this.xtraTabPage3.Name = "xtraTabPage3";
            // 
            // panelControl18
            // 
            this.panelControl18.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl18.Controls.Add(this.chkedtShowSupplierPrice);
            this.panelControl18.Controls.Add(this.lblSameMarkupRatioSupplierPrice);
            this.panelControl18.Controls.Add(this.chkedtBySamePercentageSupplierPrice);
            this.panelControl18.Controls.Add(this.txtBySamePercentageSupplierPrice);
            this.panelControl18.Controls.Add(this.chkedtNewSupplierPrice);
            this.panelControl18.Controls.Add(this.panelControl8);
            this.panelControl18.Controls.Add(this.chkedtBySupplierPrice);
            resources.ApplyResources(this.panelControl18, "panelControl18");
            this.panelControl18.Name = "panelControl18";
            // 
            // chkedtShowSupplierPrice
            // 
            resources.ApplyResources(this.chkedtShowSupplierPrice, "chkedtShowSupplierPrice");
            this.chkedtShowSupplierPrice.Name = "chkedtShowSupplierPrice";
            this.chkedtShowSupplierPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowSupplierPrice.Properties.Appearance.Font")));
            this.chkedtShowSupplierPrice.Properties.Appearance.Options.UseFont = true;
            this.chkedtShowSupplierPrice.Properties.Caption = resources.GetString("chkedtShowSupplierPrice.Properties.Caption");
            this.chkedtShowSupplierPrice.CheckedChanged += new System.EventHandler(this.chkedtShowSupplierPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioSupplierPrice
            // 
            resources.ApplyResources(this.lblSameMarkupRatioSupplierPrice, "lblSameMarkupRatioSupplierPrice");
            this.lblSameMarkupRatioSupplierPrice.Name = "lblSameMarkupRatioSupplierPrice";
            // 
            // chkedtBySamePercentageSupplierPrice
            // 
            resources.ApplyResources(this.chkedtBySamePercentageSupplierPrice, "chkedtBySamePercentageSupplierPrice");
            this.chkedtBySamePercentageSupplierPrice.Name = "chkedtBySamePercentageSupplierPrice";
            this.chkedtBySamePercentageSupplierPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageSupplierPrice.Properties.Caption");
            this.chkedtBySamePercentageSupplierPrice.Properties.RadioGroupIndex = 5;
            this.chkedtBySamePercentageSupplierPrice.CheckedChanged += new System.EventHandler(this.chkedtBySamePercentageSupplierPrice_CheckedChanged);
            // 
            // txtBySamePercentageSupplierPrice
            // 
            resources.ApplyResources(this.txtBySamePercentageSupplierPrice, "txtBySamePercentageSupplierPrice");
            this.txtBySamePercentageSupplierPrice.Name = "txtBySamePercentageSupplierPrice";
            this.txtBySamePercentageSupplierPrice.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBySamePercentageSupplierPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBySamePercentageSupplierPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBySamePercentageSupplierPrice_KeyPress);
            // 
            // chkedtNewSupplierPrice
            // 
            resources.ApplyResources(this.chkedtNewSupplierPrice, "chkedtNewSupplierPrice");
            this.chkedtNewSupplierPrice.Name = "chkedtNewSupplierPrice";
            this.chkedtNewSupplierPrice.Properties.Caption = resources.GetString("chkedtNewSupplierPrice.Properties.Caption");
            // 
            // panelControl8
            // 
            resources.ApplyResources(this.panelControl8, "panelControl8");
            this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.gctrSupplierPrice);
            this.panelControl8.Controls.Add(this.panelControl17);
            this.panelControl8.Name = "panelControl8";
            // 
            // gctrSupplierPrice
            // 
            resources.ApplyResources(this.gctrSupplierPrice, "gctrSupplierPrice");
            this.gctrSupplierPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrSupplierPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrSupplierPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrSupplierPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrSupplierPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrSupplierPrice.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrSupplierPrice.EmbeddedNavigator.Margin")));
            this.gctrSupplierPrice.MainView = this.gridView7;
            this.gctrSupplierPrice.Name = "gctrSupplierPrice";
            this.gctrSupplierPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit7});
            this.gctrSupplierPrice.UseEmbeddedNavigator = true;
            this.gctrSupplierPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView7});
            // 
            // gridView7
            // 
            this.gridView7.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4});
            this.gridView7.GridControl = this.gctrSupplierPrice;
            this.gridView7.Name = "gridView7";
            this.gridView7.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView7.OptionsView.ShowGroupPanel = false;
            this.gridView7.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView7_BeforeLeaveRow);
            // 
            // gridColumn1
            // 
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit7;
            this.gridColumn1.FieldName = "ToBeUpdate";
            this.gridColumn1.Name = "gridColumn1";
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            // 
            // repositoryItemCheckEdit7
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit7, "repositoryItemCheckEdit7");
            this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            this.repositoryItemCheckEdit7.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "AccNo";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "CompanyName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "MarkupRatio";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // panelControl17
            // 
            this.panelControl17.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl17.Controls.Add(this.sbtnUncheckAllSupplierPrice);
            this.panelControl17.Controls.Add(this.sbtnCheckAllSupplierPrice);
            resources.ApplyResources(this.panelControl17, "panelControl17");
            this.panelControl17.Name = "panelControl17";
            // 
            // sbtnUncheckAllSupplierPrice
            // 
            resources.ApplyResources(this.sbtnUncheckAllSupplierPrice, "sbtnUncheckAllSupplierPrice");
            this.sbtnUncheckAllSupplierPrice.Name = "sbtnUncheckAllSupplierPrice";
            this.sbtnUncheckAllSupplierPrice.Click += new System.EventHandler(this.sbtnUncheckAllSupplierPrice_Click);
            // 
            // sbtnCheckAllSupplierPrice
            // 
            resources.ApplyResources(this.sbtnCheckAllSupplierPrice, "sbtnCheckAllSupplierPrice");
            this.sbtnCheckAllSupplierPrice.Name = "sbtnCheckAllSupplierPrice";
            this.sbtnCheckAllSupplierPrice.Click += new System.EventHandler(this.sbtnCheckAllSupplierPrice_Click);
            // 
            // chkedtBySupplierPrice
            // 
            resources.ApplyResources(this.chkedtBySupplierPrice, "chkedtBySupplierPrice");
            this.chkedtBySupplierPrice.Name = "chkedtBySupplierPrice";
            this.chkedtBySupplierPrice.Properties.Caption = resources.GetString("chkedtBySupplierPrice.Properties.Caption");
            this.chkedtBySupplierPrice.Properties.RadioGroupIndex = 5;
            this.chkedtBySupplierPrice.CheckedChanged += new System.EventHandler(this.chkedtBySupplierPrice_CheckedChanged);
            // 
            // splitterControl2
            // 
            resources.ApplyResources(this.splitterControl2, "splitterControl2");
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.TabStop = false;
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.chkedtShowCustomerPrice);
            this.panelControl5.Controls.Add(this.lblSameMarkupRatioCustomerPrice);
            this.panelControl5.Controls.Add(this.chkedtBySamePercentageCustomerPrice);
            this.panelControl5.Controls.Add(this.txtBySamePercentageCustomerPrice);
            this.panelControl5.Controls.Add(this.chkedtByCustomerPrice);
            this.panelControl5.Controls.Add(this.chkedtNewCustomerPrice);
            this.panelControl5.Controls.Add(this.panelControl12);
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.Name = "panelControl5";
            // 
            // chkedtShowCustomerPrice
            // 
            resources.ApplyResources(this.chkedtShowCustomerPrice, "chkedtShowCustomerPrice");
            this.chkedtShowCustomerPrice.Name = "chkedtShowCustomerPrice";
            this.chkedtShowCustomerPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowCustomerPrice.Properties.Appearance.Font")));
            this.chkedtShowCustomerPrice.Properties.Appearance.Options.UseFont = true;
            this.chkedtShowCustomerPrice.Properties.Caption = resources.GetString("chkedtShowCustomerPrice.Properties.Caption");
            this.chkedtShowCustomerPrice.CheckedChanged += new System.EventHandler(this.chkedtShowCustomerPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioCustomerPrice
            // 
            resources.ApplyResources(this.lblSameMarkupRatioCustomerPrice, "lblSameMarkupRatioCustomerPrice");
            this.lblSameMarkupRatioCustomerPrice.Name = "lblSameMarkupRatioCustomerPrice";
            // 
            // chkedtBySamePercentageCustomerPrice
            // 
            resources.ApplyResources(this.chkedtBySamePercentageCustomerPrice, "chkedtBySamePercentageCustomerPrice");
            this.chkedtBySamePercentageCustomerPrice.Name = "chkedtBySamePercentageCustomerPrice";
            this.chkedtBySamePercentageCustomerPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageCustomerPrice.Properties.Caption");
            this.chkedtBySamePercentageCustomerPrice.Properties.RadioGroupIndex = 4;
            this.chkedtBySamePercentageCustomerPrice.CheckedChanged += new System.EventHandler(this.chkedtBySamePercentageCustomerPrice_CheckedChanged);
            // 
            // txtBySamePercentageCustomerPrice
            // 
            resources.ApplyResources(this.txtBySamePercentageCustomerPrice, "txtBySamePercentageCustomerPrice");
            this.txtBySamePercentageCustomerPrice.Name = "txtBySamePercentageCustomerPrice";
            this.txtBySamePercentageCustomerPrice.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBySamePercentageCustomerPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBySamePercentageCustomerPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBySamePercentageCustomerPrice_KeyPress);
            // 
            // chkedtByCustomerPrice
            // 
            resources.ApplyResources(this.chkedtByCustomerPrice, "chkedtByCustomerPrice");
            this.chkedtByCustomerPrice.Name = "chkedtByCustomerPrice";
            this.chkedtByCustomerPrice.Properties.Caption = resources.GetString("chkedtByCustomerPrice.Properties.Caption");
            this.chkedtByCustomerPrice.Properties.RadioGroupIndex = 4;
            this.chkedtByCustomerPrice.CheckedChanged += new System.EventHandler(this.chkedtByCustomerPrice_CheckedChanged);
            // 
            // chkedtNewCustomerPrice
            // 
            resources.ApplyResources(this.chkedtNewCustomerPrice, "chkedtNewCustomerPrice");
            this.chkedtNewCustomerPrice.Name = "chkedtNewCustomerPrice";
            this.chkedtNewCustomerPrice.Properties.Caption = resources.GetString("chkedtNewCustomerPrice.Properties.Caption");
            // 
            // panelControl12
            // 
            resources.ApplyResources(this.panelControl12, "panelControl12");
            this.panelControl12.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl12.Controls.Add(this.gctrCustomerPrice);
            this.panelControl12.Controls.Add(this.panelControl13);
            this.panelControl12.Name = "panelControl12";
            // 
            // gctrCustomerPrice
            // 
            resources.ApplyResources(this.gctrCustomerPrice, "gctrCustomerPrice");
            this.gctrCustomerPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrCustomerPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrCustomerPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrCustomerPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrCustomerPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrCustomerPrice.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrCustomerPrice.EmbeddedNavigator.Margin")));
            this.gctrCustomerPrice.MainView = this.gridView5;
            this.gctrCustomerPrice.Name = "gctrCustomerPrice";
            this.gctrCustomerPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit5});
            this.gctrCustomerPrice.UseEmbeddedNavigator = true;
            this.gctrCustomerPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView5});
            // 
            // gridView5
            // 
            this.gridView5.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colToBeUpdate4,
            this.colDebtorCode,
            this.colCompanyName,
            this.colMarkupRatio4});
            this.gridView5.GridControl = this.gctrCustomerPrice;
            this.gridView5.Name = "gridView5";
            this.gridView5.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView5.OptionsView.ShowGroupPanel = false;
            this.gridView5.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView5_BeforeLeaveRow);
            // 
            // colToBeUpdate4
            // 
            this.colToBeUpdate4.ColumnEdit = this.repositoryItemCheckEdit5;
            this.colToBeUpdate4.FieldName = "ToBeUpdate";
            this.colToBeUpdate4.Name = "colToBeUpdate4";
            resources.ApplyResources(this.colToBeUpdate4, "colToBeUpdate4");
            // 
            // repositoryItemCheckEdit5
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            this.repositoryItemCheckEdit5.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "AccNo";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colMarkupRatio4
            // 
            resources.ApplyResources(this.colMarkupRatio4, "colMarkupRatio4");
            this.colMarkupRatio4.FieldName = "MarkupRatio";
            this.colMarkupRatio4.Name = "colMarkupRatio4";
            // 
            // panelControl13
            // 
            this.panelControl13.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl13.Controls.Add(this.sbtnUncheckAllCustomerPrice);
            this.panelControl13.Controls.Add(this.sbtnCheckAllCustomerPrice);
            resources.ApplyResources(this.panelControl13, "panelControl13");
            this.panelControl13.Name = "panelControl13";
            // 
            // sbtnUncheckAllCustomerPrice
            // 
            resources.ApplyResources(this.sbtnUncheckAllCustomerPrice, "sbtnUncheckAllCustomerPrice");
            this.sbtnUncheckAllCustomerPrice.Name = "sbtnUncheckAllCustomerPrice";
            this.sbtnUncheckAllCustomerPrice.Click += new System.EventHandler(this.sbtnUncheckAllCustomerPrice_Click);
            // 
            // sbtnCheckAllCustomerPrice
            // 
            resources.ApplyResources(this.sbtnCheckAllCustomerPrice, "sbtnCheckAllCustomerPrice");
            this.sbtnCheckAllCustomerPrice.Name = "sbtnCheckAllCustomerPrice";
            this.sbtnCheckAllCustomerPrice.Click += new System.EventHandler(this.sbtnCheckAllCustomerPrice_Click);
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.panelControl23);
            this.xtraTabPage4.Controls.Add(this.splitterControl3);
            this.xtraTabPage4.Controls.Add(this.panelControl20);
            resources.ApplyResources(this.xtraTabPage4, "xtraTabPage4");
            this.xtraTabPage4.Name = "xtraTabPage4";
            // 
            // panelControl23
            // 
            this.panelControl23.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl23.Controls.Add(this.chkedtShowLocationPrice);
            this.panelControl23.Controls.Add(this.lblSameMarkupRatioLocationPrice);
            this.panelControl23.Controls.Add(this.chkedtBySamePercentageLocationPrice);
            this.panelControl23.Controls.Add(this.txtBySamePercentageLocationPrice);
            this.panelControl23.Controls.Add(this.chkedtNewLocationPrice);
            this.panelControl23.Controls.Add(this.panelControl24);
            this.panelControl23.Controls.Add(this.chkedtByLocationPrice);
            resources.ApplyResources(this.panelControl23, "panelControl23");
            this.panelControl23.Name = "panelControl23";
            // 
            // chkedtShowLocationPrice
            // 
            resources.ApplyResources(this.chkedtShowLocationPrice, "chkedtShowLocationPrice");
            this.chkedtShowLocationPrice.Name = "chkedtShowLocationPrice";
            this.chkedtShowLocationPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowLocationPrice.Properties.Appearance.Font")));
            this.chkedtShowLocationPrice.Properties.Appearance.Options.UseFont = true;
            this.chkedtShowLocationPrice.Properties.Caption = resources.GetString("chkedtShowLocationPrice.Properties.Caption");
            this.chkedtShowLocationPrice.CheckedChanged += new System.EventHandler(this.chkedtShowLocationPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioLocationPrice
            // 
            resources.ApplyResources(this.lblSameMarkupRatioLocationPrice, "lblSameMarkupRatioLocationPrice");
            this.lblSameMarkupRatioLocationPrice.Name = "lblSameMarkupRatioLocationPrice";
            // 
            // chkedtBySamePercentageLocationPrice
            // 
            resources.ApplyResources(this.chkedtBySamePercentageLocationPrice, "chkedtBySamePercentageLocationPrice");
            this.chkedtBySamePercentageLocationPrice.Name = "chkedtBySamePercentageLocationPrice";
            this.chkedtBySamePercentageLocationPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageLocationPrice.Properties.Caption");
            this.chkedtBySamePercentageLocationPrice.Properties.RadioGroupIndex = 5;
            this.chkedtBySamePercentageLocationPrice.CheckedChanged += new System.EventHandler(this.chkedtBySamePercentageLocationPrice_CheckedChanged);
            // 
            // txtBySamePercentageLocationPrice
            // 
            resources.ApplyResources(this.txtBySamePercentageLocationPrice, "txtBySamePercentageLocationPrice");
            this.txtBySamePercentageLocationPrice.Name = "txtBySamePercentageLocationPrice";
            this.txtBySamePercentageLocationPrice.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBySamePercentageLocationPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBySamePercentageLocationPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBySamePercentageLocationPrice_KeyPress);
            // 
            // chkedtNewLocationPrice
            // 
            resources.ApplyResources(this.chkedtNewLocationPrice, "chkedtNewLocationPrice");
            this.chkedtNewLocationPrice.Name = "chkedtNewLocationPrice";
            this.chkedtNewLocationPrice.Properties.Caption = resources.GetString("chkedtNewLocationPrice.Properties.Caption");
            // 
            // panelControl24
            // 
            resources.ApplyResources(this.panelControl24, "panelControl24");
            this.panelControl24.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl24.Controls.Add(this.gctrLocationPrice);
            this.panelControl24.Controls.Add(this.panelControl25);
            this.panelControl24.Name = "panelControl24";
            // 
            // gctrLocationPrice
            // 
            resources.ApplyResources(this.gctrLocationPrice, "gctrLocationPrice");
            this.gctrLocationPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrLocationPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrLocationPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrLocationPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrLocationPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrLocationPrice.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrLocationPrice.EmbeddedNavigator.Margin")));
            this.gctrLocationPrice.MainView = this.gridView9;
            this.gctrLocationPrice.Name = "gctrLocationPrice";
            this.gctrLocationPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit10});
            this.gctrLocationPrice.UseEmbeddedNavigator = true;
            this.gctrLocationPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView9});
            // 
            // gridView9
            // 
            this.gridView9.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn13,
            this.gridColumn14,
            this.gridColumn15,
            this.gridColumn16});
            this.gridView9.GridControl = this.gctrLocationPrice;
            this.gridView9.Name = "gridView9";
            this.gridView9.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView9.OptionsView.ShowGroupPanel = false;
            this.gridView9.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView9_BeforeLeaveRow);
            // 
            // gridColumn13
            // 
            this.gridColumn13.ColumnEdit = this.repositoryItemCheckEdit10;
            this.gridColumn13.FieldName = "ToBeUpdate";
            this.gridColumn13.Name = "gridColumn13";
            resources.ApplyResources(this.gridColumn13, "gridColumn13");
            // 
            // repositoryItemCheckEdit10
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit10, "repositoryItemCheckEdit10");
            this.repositoryItemCheckEdit10.Name = "repositoryItemCheckEdit10";
            this.repositoryItemCheckEdit10.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // gridColumn14
            // 
            resources.ApplyResources(this.gridColumn14, "gridColumn14");
            this.gridColumn14.FieldName = "Location";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn15
            // 
            resources.ApplyResources(this.gridColumn15, "gridColumn15");
            this.gridColumn15.FieldName = "Description";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn16
            // 
            resources.ApplyResources(this.gridColumn16, "gridColumn16");
            this.gridColumn16.FieldName = "MarkupRatio";
            this.gridColumn16.Name = "gridColumn16";
            // 
            // panelControl25
            // 
            this.panelControl25.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl25.Controls.Add(this.sbtnUncheckAllLocationPrice);
            this.panelControl25.Controls.Add(this.sbtnCheckAllLocationPrice);
            resources.ApplyResources(this.panelControl25, "panelControl25");
            this.panelControl25.Name = "panelControl25";
            // 
            // sbtnUncheckAllLocationPrice
            // 
            resources.ApplyResources(this.sbtnUncheckAllLocationPrice, "sbtnUncheckAllLocationPrice");
            this.sbtnUncheckAllLocationPrice.Name = "sbtnUncheckAllLocationPrice";
            this.sbtnUncheckAllLocationPrice.Click += new System.EventHandler(this.sbtnUncheckAllLocationPrice_Click);
            // 
            // sbtnCheckAllLocationPrice
            // 
            resources.ApplyResources(this.sbtnCheckAllLocationPrice, "sbtnCheckAllLocationPrice");
            this.sbtnCheckAllLocationPrice.Name = "sbtnCheckAllLocationPrice";
            this.sbtnCheckAllLocationPrice.Click += new System.EventHandler(this.sbtnCheckAllLocationPrice_Click);
            // 
            // chkedtByLocationPrice
            // 
            resources.ApplyResources(this.chkedtByLocationPrice, "chkedtByLocationPrice");
            this.chkedtByLocationPrice.Name = "chkedtByLocationPrice";
            this.chkedtByLocationPrice.Properties.Caption = resources.GetString("chkedtByLocationPrice.Properties.Caption");
            this.chkedtByLocationPrice.Properties.RadioGroupIndex = 5;
            this.chkedtByLocationPrice.CheckedChanged += new System.EventHandler(this.chkedtByLocationPrice_CheckedChanged);
            // 
            // splitterControl3
            // 
            resources.ApplyResources(this.splitterControl3, "splitterControl3");
            this.splitterControl3.Name = "splitterControl3";
            this.splitterControl3.TabStop = false;
            // 
            // panelControl20
            // 
            this.panelControl20.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl20.Controls.Add(this.chkedtShowCurrencyPrice);
            this.panelControl20.Controls.Add(this.lblSameMarkupRatioCurrencyPrice);
            this.panelControl20.Controls.Add(this.chkedtBySamePercentageCurrencyPrice);
            this.panelControl20.Controls.Add(this.txtBySamePercentageCurrencyPrice);
            this.panelControl20.Controls.Add(this.chkedtByCurrencyPrice);
            this.panelControl20.Controls.Add(this.chkedtNewCurrencyPrice);
            this.panelControl20.Controls.Add(this.panelControl21);
            resources.ApplyResources(this.panelControl20, "panelControl20");
            this.panelControl20.Name = "panelControl20";
            // 
            // chkedtShowCurrencyPrice
            // 
            resources.ApplyResources(this.chkedtShowCurrencyPrice, "chkedtShowCurrencyPrice");
            this.chkedtShowCurrencyPrice.Name = "chkedtShowCurrencyPrice";
            this.chkedtShowCurrencyPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowCurrencyPrice.Properties.Appearance.Font")));
            this.chkedtShowCurrencyPrice.Properties.Appearance.Options.UseFont = true;
            this.chkedtShowCurrencyPrice.Properties.Caption = resources.GetString("chkedtShowCurrencyPrice.Properties.Caption");
            this.chkedtShowCurrencyPrice.CheckedChanged += new System.EventHandler(this.chkedtShowCurrencyPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioCurrencyPrice
            // 
            resources.ApplyResources(this.lblSameMarkupRatioCurrencyPrice, "lblSameMarkupRatioCurrencyPrice");
            this.lblSameMarkupRatioCurrencyPrice.Name = "lblSameMarkupRatioCurrencyPrice";
            // 
            // chkedtBySamePercentageCurrencyPrice
            // 
            resources.ApplyResources(this.chkedtBySamePercentageCurrencyPrice, "chkedtBySamePercentageCurrencyPrice");
            this.chkedtBySamePercentageCurrencyPrice.Name = "chkedtBySamePercentageCurrencyPrice";
            this.chkedtBySamePercentageCurrencyPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageCurrencyPrice.Properties.Caption");
            this.chkedtBySamePercentageCurrencyPrice.Properties.RadioGroupIndex = 4;
            this.chkedtBySamePercentageCurrencyPrice.CheckedChanged += new System.EventHandler(this.chkedtBySamePercentageCurrencyPrice_CheckedChanged);
            // 
            // txtBySamePercentageCurrencyPrice
            // 
            resources.ApplyResources(this.txtBySamePercentageCurrencyPrice, "txtBySamePercentageCurrencyPrice");
            this.txtBySamePercentageCurrencyPrice.Name = "txtBySamePercentageCurrencyPrice";
            this.txtBySamePercentageCurrencyPrice.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBySamePercentageCurrencyPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBySamePercentageCurrencyPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBySamePercentageCurrencyPrice_KeyPress);
            // 
            // chkedtByCurrencyPrice
            // 
            resources.ApplyResources(this.chkedtByCurrencyPrice, "chkedtByCurrencyPrice");
            this.chkedtByCurrencyPrice.Name = "chkedtByCurrencyPrice";
            this.chkedtByCurrencyPrice.Properties.Caption = resources.GetString("chkedtByCurrencyPrice.Properties.Caption");
            this.chkedtByCurrencyPrice.Properties.RadioGroupIndex = 4;
            this.chkedtByCurrencyPrice.CheckedChanged += new System.EventHandler(this.chkedtByCurrencyPrice_CheckedChanged);
            // 
            // chkedtNewCurrencyPrice
            // 
            resources.ApplyResources(this.chkedtNewCurrencyPrice, "chkedtNewCurrencyPrice");
            this.chkedtNewCurrencyPrice.Name = "chkedtNewCurrencyPrice";
            this.chkedtNewCurrencyPrice.Properties.Caption = resources.GetString("chkedtNewCurrencyPrice.Properties.Caption");
            // 
            // panelControl21
            // 
            resources.ApplyResources(this.panelControl21, "panelControl21");
            this.panelControl21.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl21.Controls.Add(this.gctrCurrencyPrice);
            this.panelControl21.Controls.Add(this.panelControl22);
            this.panelControl21.Name = "panelControl21";
            // 
            // gctrCurrencyPrice
            // 
            resources.ApplyResources(this.gctrCurrencyPrice, "gctrCurrencyPrice");
            this.gctrCurrencyPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrCurrencyPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrCurrencyPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrCurrencyPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrCurrencyPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrCurrencyPrice.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrCurrencyPrice.EmbeddedNavigator.Margin")));
            this.gctrCurrencyPrice.MainView = this.gridView8;
            this.gctrCurrencyPrice.Name = "gctrCurrencyPrice";
            this.gctrCurrencyPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit9});
            this.gctrCurrencyPrice.UseEmbeddedNavigator = true;
            this.gctrCurrencyPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView8});
            // 
            // gridView8
            // 
            this.gridView8.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12});
            this.gridView8.GridControl = this.gctrCurrencyPrice;
            this.gridView8.Name = "gridView8";
            this.gridView8.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView8.OptionsView.ShowGroupPanel = false;
            this.gridView8.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView8_BeforeLeaveRow);
            // 
            // gridColumn9
            // 
            this.gridColumn9.ColumnEdit = this.repositoryItemCheckEdit9;
            this.gridColumn9.FieldName = "ToBeUpdate";
            this.gridColumn9.Name = "gridColumn9";
            resources.ApplyResources(this.gridColumn9, "gridColumn9");
            // 
            // repositoryItemCheckEdit9
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit9, "repositoryItemCheckEdit9");
            this.repositoryItemCheckEdit9.Name = "repositoryItemCheckEdit9";
            this.repositoryItemCheckEdit9.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // gridColumn10
            // 
            resources.ApplyResources(this.gridColumn10, "gridColumn10");
            this.gridColumn10.FieldName = "CurrencyCode";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn11
            // 
            resources.ApplyResources(this.gridColumn11, "gridColumn11");
            this.gridColumn11.FieldName = "CurrencyWord";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn12
            // 
            resources.ApplyResources(this.gridColumn12, "gridColumn12");
            this.gridColumn12.FieldName = "MarkupRatio";
            this.gridColumn12.Name = "gridColumn12";
            // 
            // panelControl22
            // 
            this.panelControl22.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl22.Controls.Add(this.sbtnUncheckAllCurrencyPrice);
            this.panelControl22.Controls.Add(this.sbtnCheckAllCurrencyPrice);
            resources.ApplyResources(this.panelControl22, "panelControl22");
            this.panelControl22.Name = "panelControl22";
            // 
            // sbtnUncheckAllCurrencyPrice
            // 
            resources.ApplyResources(this.sbtnUncheckAllCurrencyPrice, "sbtnUncheckAllCurrencyPrice");
            this.sbtnUncheckAllCurrencyPrice.Name = "sbtnUncheckAllCurrencyPrice";
            this.sbtnUncheckAllCurrencyPrice.Click += new System.EventHandler(this.sbtnUncheckAllCurrencyPrice_Click);
            // 
            // sbtnCheckAllCurrencyPrice
            // 
            resources.ApplyResources(this.sbtnCheckAllCurrencyPrice, "sbtnCheckAllCurrencyPrice");
            this.sbtnCheckAllCurrencyPrice.Name = "sbtnCheckAllCurrencyPrice";
            this.sbtnCheckAllCurrencyPrice.Click += new System.EventHandler(this.sbtnCheckAllCurrencyPrice_Click);
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.panelControl14);
            resources.ApplyResources(this.xtraTabPage5, "xtraTabPage5");
            this.xtraTabPage5.Name = "xtraTabPage5";
            // 
            // panelControl14
            // 
            this.panelControl14.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl14.Controls.Add(this.chkedtBySamePercentageMemberPrice);
            this.panelControl14.Controls.Add(this.chkedtByMemberPrice);
            this.panelControl14.Controls.Add(this.chkedtShowMemberPrice);
            this.panelControl14.Controls.Add(this.lblSameMarkupRatioMemberPrice);
            this.panelControl14.Controls.Add(this.txtBySamePercentageMemberPrice);
            this.panelControl14.Controls.Add(this.chkedtNewMemberPrice);
            this.panelControl14.Controls.Add(this.panelControl15);
            resources.ApplyResources(this.panelControl14, "panelControl14");
            this.panelControl14.Name = "panelControl14";
            // 
            // chkedtBySamePercentageMemberPrice
            // 
            resources.ApplyResources(this.chkedtBySamePercentageMemberPrice, "chkedtBySamePercentageMemberPrice");
            this.chkedtBySamePercentageMemberPrice.Name = "chkedtBySamePercentageMemberPrice";
            this.chkedtBySamePercentageMemberPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageMemberPrice.Properties.Caption");
            this.chkedtBySamePercentageMemberPrice.Properties.RadioGroupIndex = 6;
            this.chkedtBySamePercentageMemberPrice.Click += new System.EventHandler(this.chkedtBySamePercentageMemberPrice_CheckedChanged);
            this.chkedtBySamePercentageMemberPrice.CheckedChanged += new System.EventHandler(this.chkedtBySamePercentageMemberPrice_CheckedChanged);
            // 
            // chkedtByMemberPrice
            // 
            resources.ApplyResources(this.chkedtByMemberPrice, "chkedtByMemberPrice");
            this.chkedtByMemberPrice.Name = "chkedtByMemberPrice";
            this.chkedtByMemberPrice.Properties.Caption = resources.GetString("chkedtByMemberPrice.Properties.Caption");
            this.chkedtByMemberPrice.Properties.RadioGroupIndex = 6;
            this.chkedtByMemberPrice.TabStop = false;
            this.chkedtByMemberPrice.CheckedChanged += new System.EventHandler(this.chkedtByMemberPrice_CheckedChanged);
            // 
            // chkedtShowMemberPrice
            // 
            resources.ApplyResources(this.chkedtShowMemberPrice, "chkedtShowMemberPrice");
            this.chkedtShowMemberPrice.Name = "chkedtShowMemberPrice";
            this.chkedtShowMemberPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowMemberPrice.Properties.Appearance.Font")));
            this.chkedtShowMemberPrice.Properties.Appearance.Options.UseFont = true;
            this.chkedtShowMemberPrice.Properties.Caption = resources.GetString("chkedtShowMemberPrice.Properties.Caption");
            this.chkedtShowMemberPrice.CheckedChanged += new System.EventHandler(this.chkedtShowMemberPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioMemberPrice
            // 
            resources.ApplyResources(this.lblSameMarkupRatioMemberPrice, "lblSameMarkupRatioMemberPrice");
            this.lblSameMarkupRatioMemberPrice.Name = "lblSameMarkupRatioMemberPrice";
            // 
            // txtBySamePercentageMemberPrice
            // 
            resources.ApplyResources(this.txtBySamePercentageMemberPrice, "txtBySamePercentageMemberPrice");
            this.txtBySamePercentageMemberPrice.Name = "txtBySamePercentageMemberPrice";
            this.txtBySamePercentageMemberPrice.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBySamePercentageMemberPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBySamePercentageMemberPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBySamePercentageMemberPrice_KeyPress);
            // 
            // chkedtNewMemberPrice
            // 
            resources.ApplyResources(this.chkedtNewMemberPrice, "chkedtNewMemberPrice");
            this.chkedtNewMemberPrice.Name = "chkedtNewMemberPrice";
            this.chkedtNewMemberPrice.Properties.Caption = resources.GetString("chkedtNewMemberPrice.Properties.Caption");
            // 
            // panelControl15
            // 
            resources.ApplyResources(this.panelControl15, "panelControl15");
            this.panelControl15.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl15.Controls.Add(this.gctrMemberPrice);
            this.panelControl15.Controls.Add(this.panelControl19);
            this.panelControl15.Name = "panelControl15";
            // 
            // gctrMemberPrice
            // 
            resources.ApplyResources(this.gctrMemberPrice, "gctrMemberPrice");
            this.gctrMemberPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrMemberPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrMemberPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrMemberPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrMemberPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrMemberPrice.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrMemberPrice.EmbeddedNavigator.Margin")));
            this.gctrMemberPrice.MainView = this.gridView6;
            this.gctrMemberPrice.Name = "gctrMemberPrice";
            this.gctrMemberPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit8});
            this.gctrMemberPrice.UseEmbeddedNavigator = true;
            this.gctrMemberPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView6});
            // 
            // gridView6
            // 
            this.gridView6.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8});
            this.gridView6.GridControl = this.gctrMemberPrice;
            this.gridView6.Name = "gridView6";
            this.gridView6.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView6.OptionsView.ShowGroupPanel = false;
            this.gridView6.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView6_BeforeLeaveRow);
            // 
            // gridColumn5
            // 
            this.gridColumn5.ColumnEdit = this.repositoryItemCheckEdit8;
            this.gridColumn5.FieldName = "ToBeUpdate";
            this.gridColumn5.Name = "gridColumn5";
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            // 
            // repositoryItemCheckEdit8
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit8, "repositoryItemCheckEdit8");
            this.repositoryItemCheckEdit8.Name = "repositoryItemCheckEdit8";
            this.repositoryItemCheckEdit8.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // gridColumn6
            // 
            resources.ApplyResources(this.gridColumn6, "gridColumn6");
            this.gridColumn6.FieldName = "MemberNo";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn7
            // 
            resources.ApplyResources(this.gridColumn7, "gridColumn7");
            this.gridColumn7.FieldName = "Description";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn8
            // 
            resources.ApplyResources(this.gridColumn8, "gridColumn8");
            this.gridColumn8.FieldName = "MarkupRatio";
            this.gridColumn8.Name = "gridColumn8";
            // 
            // panelControl19
            // 
            this.panelControl19.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl19.Controls.Add(this.sbtnUncheckAllMemberPrice);
            this.panelControl19.Controls.Add(this.sbtnCheckAllMemberPrice);
            resources.ApplyResources(this.panelControl19, "panelControl19");
            this.panelControl19.Name = "panelControl19";
            // 
            // sbtnUncheckAllMemberPrice
            // 
            resources.ApplyResources(this.sbtnUncheckAllMemberPrice, "sbtnUncheckAllMemberPrice");
            this.sbtnUncheckAllMemberPrice.Name = "sbtnUncheckAllMemberPrice";
            this.sbtnUncheckAllMemberPrice.Click += new System.EventHandler(this.sbtnUncheckAllMemberPrice_Click);
            // 
            // sbtnCheckAllMemberPrice
            // 
            resources.ApplyResources(this.sbtnCheckAllMemberPrice, "sbtnCheckAllMemberPrice");
            this.sbtnCheckAllMemberPrice.Name = "sbtnCheckAllMemberPrice";
            this.sbtnCheckAllMemberPrice.Click += new System.EventHandler(this.sbtnCheckAllMemberPrice_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnNext
            // 
            resources.ApplyResources(this.sbtnNext, "sbtnNext");
            this.sbtnNext.Name = "sbtnNext";
            this.sbtnNext.Click += new System.EventHandler(this.sbtnNext_Click);
            // 
            // sbtnBack
            // 
            resources.ApplyResources(this.sbtnBack, "sbtnBack");
            this.sbtnBack.Name = "sbtnBack";
            this.sbtnBack.Click += new System.EventHandler(this.sbtnBack_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnNext);
            this.panelControl2.Controls.Add(this.sbtnBack);
            this.panelControl2.Controls.Add(this.sbtnClose);
            this.panelControl2.Controls.Add(this.sbtnUpdate);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnUpdate
            // 
            resources.ApplyResources(this.sbtnUpdate, "sbtnUpdate");
            this.sbtnUpdate.Name = "sbtnUpdate";
            this.sbtnUpdate.Click += new System.EventHandler(this.sbtnUpdate_Click);
            // 
            // colMarkupRatio5
            // 
            resources.ApplyResources(this.colMarkupRatio5, "colMarkupRatio5");
            this.colMarkupRatio5.FieldName = "MarkupRatio";
            this.colMarkupRatio5.Name = "colMarkupRatio5";
            // 
            // colCompanyName1
            // 
            resources.ApplyResources(this.colCompanyName1, "colCompanyName1");
            this.colCompanyName1.FieldName = "CompanyName";
            this.colCompanyName1.Name = "colCompanyName1";
            this.colCompanyName1.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "AccNo";
            this.colCreditorCode.Name = "colCreditorCode";
            this.colCreditorCode.OptionsColumn.AllowEdit = false;
            // 
            // colToBeUpdate5
            // 
            this.colToBeUpdate5.FieldName = "ToBeUpdate";
            this.colToBeUpdate5.Name = "colToBeUpdate5";
            resources.ApplyResources(this.colToBeUpdate5, "colToBeUpdate5");
            // 
            // repositoryItemCheckEdit6
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit6, "repositoryItemCheckEdit6");
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            this.repositoryItemCheckEdit6.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // spinEdit
            // 
            resources.ApplyResources(this.spinEdit, "spinEdit");
            this.spinEdit.Name = "spinEdit";
            this.spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Global_Price_Change.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormGlobalPriceChange
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelHeader1);
            this.Name = "FormGlobalPriceChange";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            this.panelPriceRange.ResumeLayout(false);
            this.panelPriceRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtToPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFromPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditCents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCalculateMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUpToDateCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStandardSellingPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtRealCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStandardCost.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentagePriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByPriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentagePriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewPriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
            this.panelControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrPriceBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl11)).EndInit();
            this.panelControl11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl16)).EndInit();
            this.panelControl16.ResumeLayout(false);
            this.panelControl16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateStandardPrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateMaxPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateMinPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateMaxSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateMinSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateStandardPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStandardItemPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageStandardPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageStandardPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelItemCode)).EndInit();
            this.panelItemCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelItemType)).EndInit();
            this.panelItemType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrItemType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelItemGroup)).EndInit();
            this.panelItemGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl18)).EndInit();
            this.panelControl18.ResumeLayout(false);
            this.panelControl18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSupplierPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageSupplierPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageSupplierPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewSupplierPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrSupplierPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl17)).EndInit();
            this.panelControl17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySupplierPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCustomerPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageCustomerPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageCustomerPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByCustomerPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewCustomerPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).EndInit();
            this.panelControl12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrCustomerPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl13)).EndInit();
            this.panelControl13.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl23)).EndInit();
            this.panelControl23.ResumeLayout(false);
            this.panelControl23.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageLocationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageLocationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewLocationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl24)).EndInit();
            this.panelControl24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrLocationPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl25)).EndInit();
            this.panelControl25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByLocationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl20)).EndInit();
            this.panelControl20.ResumeLayout(false);
            this.panelControl20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCurrencyPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageCurrencyPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageCurrencyPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByCurrencyPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewCurrencyPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl21)).EndInit();
            this.panelControl21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrCurrencyPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl22)).EndInit();
            this.panelControl22.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl14)).EndInit();
            this.panelControl14.ResumeLayout(false);
            this.panelControl14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBySamePercentageMemberPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByMemberPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowMemberPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBySamePercentageMemberPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNewMemberPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl15)).EndInit();
            this.panelControl15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrMemberPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl19)).EndInit();
            this.panelControl19.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnNext;
        private DevExpress.XtraEditors.SimpleButton sbtnBack;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.SimpleButton sbtnUpdate;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.CheckEdit chkedtUnitPrice;
        private DevExpress.XtraEditors.SpinEdit spinEditCents;
        private DevExpress.XtraEditors.SpinEdit spinEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbRound;
        private System.Windows.Forms.Label lblCents;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.ComboBoxEdit cbCalculateMethod;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.CheckEdit chkedtUpToDateCost;
        private DevExpress.XtraEditors.CheckEdit chkedtStandardSellingPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtRealCost;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.CheckEdit chkedtStandardCost;
        private System.Windows.Forms.Label label5;
        private FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private FilterUI.UCItemSelector ucItemSelector1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.CheckEdit chkedtBySamePercentagePriceBook;
        private DevExpress.XtraEditors.CheckEdit chkedtByPriceBook;
        private DevExpress.XtraEditors.CheckEdit chkedtShowPriceBook;
        private System.Windows.Forms.Label lblSameMarkupRatioPriceBook;
        private DevExpress.XtraEditors.TextEdit txtBySamePercentagePriceBook;
        private DevExpress.XtraEditors.CheckEdit chkedtNewPriceBook;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        private DevExpress.XtraEditors.PanelControl panelControl16;
        private DevExpress.XtraEditors.PanelControl panelControl11;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllPriceBook;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAllPriceBook;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.GridControl gctrPriceBook;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Columns.GridColumn colToBeUpdate3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription3;
        private DevExpress.XtraGrid.Columns.GridColumn colMarkupRatio3;
        private DevExpress.XtraEditors.CheckEdit chkedtShowStandardItemPrice;
        private System.Windows.Forms.Label lblSameMarkupRatioStandardPrice;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.CheckEdit chkedtBySamePercentageStandardPrice;
        private DevExpress.XtraEditors.TextEdit txtBySamePercentageStandardPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtByItemCode;
        private DevExpress.XtraEditors.CheckEdit chkedtByItemGroup;
        private DevExpress.XtraEditors.CheckEdit chkedtByItemType;
        private DevExpress.XtraEditors.PanelControl panelItemCode;
        private DevExpress.XtraGrid.GridControl gctrItem;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colToBeUpdate;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colMarkupRatio;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllItem;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAllItem;
        private DevExpress.XtraEditors.PanelControl panelItemType;
        private DevExpress.XtraGrid.GridControl gctrItemType;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn colToBeUpdate2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colMarkupRatio2;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllItemType;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAllItemType;
        private DevExpress.XtraEditors.PanelControl panelItemGroup;
        private DevExpress.XtraGrid.GridControl gctrItemGroup;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn colToBeUpdate1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colMarkupRatio1;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllItemGroup;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAllItemGroup;
        private DevExpress.XtraEditors.PanelControl panelControl18;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSupplierPrice;
        private System.Windows.Forms.Label lblSameMarkupRatioSupplierPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtBySamePercentageSupplierPrice;
        private DevExpress.XtraEditors.TextEdit txtBySamePercentageSupplierPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtNewSupplierPrice;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraGrid.GridControl gctrSupplierPrice;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Columns.GridColumn colMarkupRatio5;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName1;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToBeUpdate5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.PanelControl panelControl17;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllSupplierPrice;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAllSupplierPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtBySupplierPrice;
        private DevExpress.XtraEditors.SplitterControl splitterControl2;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCustomerPrice;
        private System.Windows.Forms.Label lblSameMarkupRatioCustomerPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtBySamePercentageCustomerPrice;
        private DevExpress.XtraEditors.TextEdit txtBySamePercentageCustomerPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtByCustomerPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtNewCustomerPrice;
        private DevExpress.XtraEditors.PanelControl panelControl12;
        private DevExpress.XtraGrid.GridControl gctrCustomerPrice;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraGrid.Columns.GridColumn colToBeUpdate4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colMarkupRatio4;
        private DevExpress.XtraEditors.PanelControl panelControl13;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllCustomerPrice;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAllCustomerPrice;
        private DevExpress.XtraEditors.PanelControl panelControl14;
        private DevExpress.XtraEditors.CheckEdit chkedtBySamePercentageMemberPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtByMemberPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtShowMemberPrice;
        private System.Windows.Forms.Label lblSameMarkupRatioMemberPrice;
        private DevExpress.XtraEditors.TextEdit txtBySamePercentageMemberPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtNewMemberPrice;
        private DevExpress.XtraEditors.PanelControl panelControl15;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.GridControl gctrMemberPrice;
        private DevExpress.XtraEditors.PanelControl panelControl19;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllMemberPrice;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAllMemberPrice;
        private FilterUI.UCSalesTaxTypeSelector ucSalesTaxTypeSelector1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label12;
        private FilterUI.UCPurchaseTaxTypeSelector ucPurchaseTaxTypeSelector1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.PanelControl panelControl20;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCurrencyPrice;
        private System.Windows.Forms.Label lblSameMarkupRatioCurrencyPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtBySamePercentageCurrencyPrice;
        private DevExpress.XtraEditors.TextEdit txtBySamePercentageCurrencyPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtByCurrencyPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtNewCurrencyPrice;
        private DevExpress.XtraEditors.PanelControl panelControl21;
        private DevExpress.XtraGrid.GridControl gctrCurrencyPrice;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraEditors.PanelControl panelControl22;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllCurrencyPrice;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAllCurrencyPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtBySamePercentageLocationPrice;
        private DevExpress.XtraEditors.TextEdit txtBySamePercentageLocationPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtNewLocationPrice;
        private DevExpress.XtraEditors.PanelControl panelControl23;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocationPrice;
        private System.Windows.Forms.Label lblSameMarkupRatioLocationPrice;
        private DevExpress.XtraEditors.PanelControl panelControl24;
        private DevExpress.XtraGrid.GridControl gctrLocationPrice;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraEditors.PanelControl panelControl25;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllLocationPrice;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAllLocationPrice;
        private DevExpress.XtraEditors.CheckEdit chkedtByLocationPrice;
        private DevExpress.XtraEditors.SplitterControl splitterControl3;
        private DevExpress.XtraEditors.CheckEdit ckEdtUpdateStandardPrice;
        private DevExpress.XtraEditors.CheckEdit ckEdtUpdateStandardPrice2;
        private DevExpress.XtraEditors.CheckEdit ckEdtUpdateMaxPurchasePrice;
        private DevExpress.XtraEditors.CheckEdit ckEdtUpdateMinPurchasePrice;
        private DevExpress.XtraEditors.CheckEdit ckEdtUpdateMaxSalePrice;
        private DevExpress.XtraEditors.CheckEdit ckEdtUpdateMinSalePrice;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.CalcEdit txtToPrice;
        private DevExpress.XtraEditors.CalcEdit txtFromPrice;
        private System.Windows.Forms.Panel panelPriceRange;
    }
}
