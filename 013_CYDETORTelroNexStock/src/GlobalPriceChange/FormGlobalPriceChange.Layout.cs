/*
 * Builds the layout of a five-tab price-change form. The first tab holds filters, cost-source
 * choices and rounding settings. The other tabs hold checkable grids bound to ToBeUpdate and
 * MarkupRatio fields, with Back, Next, Update and Close buttons.
 */
using System;
using System.Data;
using CYDETOR.Application;
using System.Collections.Generic;
using CYDETOR.TelroNex.Data;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using System.Windows.Forms;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using DevExpress.XtraBars;
using CYDETOR.Utils;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    public partial class FormGlobalPriceChange : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Sizes, captions and positions come from the form's resource file through ApplyResources.
        /// Check editors that share a RadioGroupIndex act as one exclusive choice. Layout stays
        /// suspended until every control has been initialized.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGlobalPriceChange));
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            panelControl3 = new DevExpress.XtraEditors.PanelControl();
            panel1 = new System.Windows.Forms.Panel();
            lblResult3 = new System.Windows.Forms.Label();
            lblResult2 = new System.Windows.Forms.Label();
            lblResult1 = new System.Windows.Forms.Label();
            lblExample3 = new System.Windows.Forms.Label();
            lblExample2 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            lblExample1 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            ucPurchaseTaxTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseTaxTypeSelector();
            ucSalesTaxTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesTaxTypeSelector();
            panelPriceRange = new System.Windows.Forms.Panel();
            txtToPrice = new DevExpress.XtraEditors.CalcEdit();
            label10 = new System.Windows.Forms.Label();
            txtFromPrice = new DevExpress.XtraEditors.CalcEdit();
            label8 = new System.Windows.Forms.Label();
            chkedtUnitPrice = new DevExpress.XtraEditors.CheckEdit();
            spinEditCents = new DevExpress.XtraEditors.SpinEdit();
            cbRound = new DevExpress.XtraEditors.ComboBoxEdit();
            lblCents = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            cbCalculateMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            label9 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            chkedtUpToDateCost = new DevExpress.XtraEditors.CheckEdit();
            chkedtStandardSellingPrice = new DevExpress.XtraEditors.CheckEdit();
            chkedtRealCost = new DevExpress.XtraEditors.CheckEdit();
            label6 = new System.Windows.Forms.Label();
            chkedtStandardCost = new DevExpress.XtraEditors.CheckEdit();
            label5 = new System.Windows.Forms.Label();
            ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            panelControl4 = new DevExpress.XtraEditors.PanelControl();
            chkedtBySamePercentagePriceBook = new DevExpress.XtraEditors.CheckEdit();
            chkedtByPriceBook = new DevExpress.XtraEditors.CheckEdit();
            chkedtShowPriceBook = new DevExpress.XtraEditors.CheckEdit();
            lblSameMarkupRatioPriceBook = new System.Windows.Forms.Label();
            txtBySamePercentagePriceBook = new DevExpress.XtraEditors.TextEdit();
            chkedtNewPriceBook = new DevExpress.XtraEditors.CheckEdit();
            panelControl10 = new DevExpress.XtraEditors.PanelControl();
            gctrPriceBook = new DevExpress.XtraGrid.GridControl();
            gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colToBeUpdate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            colDescription3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colMarkupRatio3 = new DevExpress.XtraGrid.Columns.GridColumn();
            panelControl11 = new DevExpress.XtraEditors.PanelControl();
            sbtnUncheckAllPriceBook = new DevExpress.XtraEditors.SimpleButton();
            sbtnCheckAllPriceBook = new DevExpress.XtraEditors.SimpleButton();
            splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            panelControl16 = new DevExpress.XtraEditors.PanelControl();
            ckEdtUpdateStandardPrice2 = new DevExpress.XtraEditors.CheckEdit();
            ckEdtUpdateMaxPurchasePrice = new DevExpress.XtraEditors.CheckEdit();
            ckEdtUpdateMinPurchasePrice = new DevExpress.XtraEditors.CheckEdit();
            ckEdtUpdateMaxSalePrice = new DevExpress.XtraEditors.CheckEdit();
            ckEdtUpdateMinSalePrice = new DevExpress.XtraEditors.CheckEdit();
            ckEdtUpdateStandardPrice = new DevExpress.XtraEditors.CheckEdit();
            chkedtShowStandardItemPrice = new DevExpress.XtraEditors.CheckEdit();
            lblSameMarkupRatioStandardPrice = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            chkedtBySamePercentageStandardPrice = new DevExpress.XtraEditors.CheckEdit();
            txtBySamePercentageStandardPrice = new DevExpress.XtraEditors.TextEdit();
            chkedtByItemCode = new DevExpress.XtraEditors.CheckEdit();
            chkedtByItemGroup = new DevExpress.XtraEditors.CheckEdit();
            chkedtByItemType = new DevExpress.XtraEditors.CheckEdit();
            panelItemCode = new DevExpress.XtraEditors.PanelControl();
            gctrItem = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colToBeUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            colMarkupRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            panelControl7 = new DevExpress.XtraEditors.PanelControl();
            sbtnUncheckAllItem = new DevExpress.XtraEditors.SimpleButton();
            sbtnCheckAllItem = new DevExpress.XtraEditors.SimpleButton();
            panelItemType = new DevExpress.XtraEditors.PanelControl();
            gctrItemType = new DevExpress.XtraGrid.GridControl();
            gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colToBeUpdate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colMarkupRatio2 = new DevExpress.XtraGrid.Columns.GridColumn();
            panelControl9 = new DevExpress.XtraEditors.PanelControl();
            sbtnUncheckAllItemType = new DevExpress.XtraEditors.SimpleButton();
            sbtnCheckAllItemType = new DevExpress.XtraEditors.SimpleButton();
            panelItemGroup = new DevExpress.XtraEditors.PanelControl();
            gctrItemGroup = new DevExpress.XtraGrid.GridControl();
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colToBeUpdate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colMarkupRatio1 = new DevExpress.XtraGrid.Columns.GridColumn();
            panelControl6 = new DevExpress.XtraEditors.PanelControl();
            sbtnUncheckAllItemGroup = new DevExpress.XtraEditors.SimpleButton();
            sbtnCheckAllItemGroup = new DevExpress.XtraEditors.SimpleButton();
            xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            panelControl18 = new DevExpress.XtraEditors.PanelControl();
            chkedtShowSupplierPrice = new DevExpress.XtraEditors.CheckEdit();
            lblSameMarkupRatioSupplierPrice = new System.Windows.Forms.Label();
            chkedtBySamePercentageSupplierPrice = new DevExpress.XtraEditors.CheckEdit();
            txtBySamePercentageSupplierPrice = new DevExpress.XtraEditors.TextEdit();
            chkedtNewSupplierPrice = new DevExpress.XtraEditors.CheckEdit();
            panelControl8 = new DevExpress.XtraEditors.PanelControl();
            gctrSupplierPrice = new DevExpress.XtraGrid.GridControl();
            gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            panelControl17 = new DevExpress.XtraEditors.PanelControl();
            sbtnUncheckAllSupplierPrice = new DevExpress.XtraEditors.SimpleButton();
            sbtnCheckAllSupplierPrice = new DevExpress.XtraEditors.SimpleButton();
            chkedtBySupplierPrice = new DevExpress.XtraEditors.CheckEdit();
            splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
            panelControl5 = new DevExpress.XtraEditors.PanelControl();
            chkedtShowCustomerPrice = new DevExpress.XtraEditors.CheckEdit();
            lblSameMarkupRatioCustomerPrice = new System.Windows.Forms.Label();
            chkedtBySamePercentageCustomerPrice = new DevExpress.XtraEditors.CheckEdit();
            txtBySamePercentageCustomerPrice = new DevExpress.XtraEditors.TextEdit();
            chkedtByCustomerPrice = new DevExpress.XtraEditors.CheckEdit();
            chkedtNewCustomerPrice = new DevExpress.XtraEditors.CheckEdit();
            panelControl12 = new DevExpress.XtraEditors.PanelControl();
            gctrCustomerPrice = new DevExpress.XtraGrid.GridControl();
            gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colToBeUpdate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            colMarkupRatio4 = new DevExpress.XtraGrid.Columns.GridColumn();
            panelControl13 = new DevExpress.XtraEditors.PanelControl();
            sbtnUncheckAllCustomerPrice = new DevExpress.XtraEditors.SimpleButton();
            sbtnCheckAllCustomerPrice = new DevExpress.XtraEditors.SimpleButton();
            xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            panelControl23 = new DevExpress.XtraEditors.PanelControl();
            chkedtShowLocationPrice = new DevExpress.XtraEditors.CheckEdit();
            lblSameMarkupRatioLocationPrice = new System.Windows.Forms.Label();
            chkedtBySamePercentageLocationPrice = new DevExpress.XtraEditors.CheckEdit();
            txtBySamePercentageLocationPrice = new DevExpress.XtraEditors.TextEdit();
            chkedtNewLocationPrice = new DevExpress.XtraEditors.CheckEdit();
            panelControl24 = new DevExpress.XtraEditors.PanelControl();
            gctrLocationPrice = new DevExpress.XtraGrid.GridControl();
            gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit10 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            panelControl25 = new DevExpress.XtraEditors.PanelControl();
            sbtnUncheckAllLocationPrice = new DevExpress.XtraEditors.SimpleButton();
            sbtnCheckAllLocationPrice = new DevExpress.XtraEditors.SimpleButton();
            chkedtByLocationPrice = new DevExpress.XtraEditors.CheckEdit();
            splitterControl3 = new DevExpress.XtraEditors.SplitterControl();
            panelControl20 = new DevExpress.XtraEditors.PanelControl();
            chkedtShowCurrencyPrice = new DevExpress.XtraEditors.CheckEdit();
            lblSameMarkupRatioCurrencyPrice = new System.Windows.Forms.Label();
            chkedtBySamePercentageCurrencyPrice = new DevExpress.XtraEditors.CheckEdit();
            txtBySamePercentageCurrencyPrice = new DevExpress.XtraEditors.TextEdit();
            chkedtByCurrencyPrice = new DevExpress.XtraEditors.CheckEdit();
            chkedtNewCurrencyPrice = new DevExpress.XtraEditors.CheckEdit();
            panelControl21 = new DevExpress.XtraEditors.PanelControl();
            gctrCurrencyPrice = new DevExpress.XtraGrid.GridControl();
            gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            panelControl22 = new DevExpress.XtraEditors.PanelControl();
            sbtnUncheckAllCurrencyPrice = new DevExpress.XtraEditors.SimpleButton();
            sbtnCheckAllCurrencyPrice = new DevExpress.XtraEditors.SimpleButton();
            xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            panelControl14 = new DevExpress.XtraEditors.PanelControl();
            chkedtBySamePercentageMemberPrice = new DevExpress.XtraEditors.CheckEdit();
            chkedtByMemberPrice = new DevExpress.XtraEditors.CheckEdit();
            chkedtShowMemberPrice = new DevExpress.XtraEditors.CheckEdit();
            lblSameMarkupRatioMemberPrice = new System.Windows.Forms.Label();
            txtBySamePercentageMemberPrice = new DevExpress.XtraEditors.TextEdit();
            chkedtNewMemberPrice = new DevExpress.XtraEditors.CheckEdit();
            panelControl15 = new DevExpress.XtraEditors.PanelControl();
            gctrMemberPrice = new DevExpress.XtraGrid.GridControl();
            gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            panelControl19 = new DevExpress.XtraEditors.PanelControl();
            sbtnUncheckAllMemberPrice = new DevExpress.XtraEditors.SimpleButton();
            sbtnCheckAllMemberPrice = new DevExpress.XtraEditors.SimpleButton();
            sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            sbtnNext = new DevExpress.XtraEditors.SimpleButton();
            sbtnBack = new DevExpress.XtraEditors.SimpleButton();
            panelControl2 = new DevExpress.XtraEditors.PanelControl();
            sbtnUpdate = new DevExpress.XtraEditors.SimpleButton();
            spinEdit = new DevExpress.XtraEditors.SpinEdit();
            colMarkupRatio5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCompanyName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colToBeUpdate5 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl3)).BeginInit();
            panelControl3.SuspendLayout();
            panel1.SuspendLayout();
            panelPriceRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtToPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtFromPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtUnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditCents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbRound.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbCalculateMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtUpToDateCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtStandardSellingPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtRealCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtStandardCost.Properties)).BeginInit();
            xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl4)).BeginInit();
            panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentagePriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByPriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowPriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentagePriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewPriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl10)).BeginInit();
            panelControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gctrPriceBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl11)).BeginInit();
            panelControl11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl16)).BeginInit();
            panelControl16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateStandardPrice2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateMaxPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateMinPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateMaxSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateMinSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateStandardPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowStandardItemPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageStandardPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageStandardPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelItemCode)).BeginInit();
            panelItemCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gctrItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl7)).BeginInit();
            panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelItemType)).BeginInit();
            panelItemType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gctrItemType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl9)).BeginInit();
            panelControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelItemGroup)).BeginInit();
            panelItemGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gctrItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl6)).BeginInit();
            panelControl6.SuspendLayout();
            xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl18)).BeginInit();
            panelControl18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowSupplierPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageSupplierPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageSupplierPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewSupplierPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl8)).BeginInit();
            panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gctrSupplierPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl17)).BeginInit();
            panelControl17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySupplierPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl5)).BeginInit();
            panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCustomerPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageCustomerPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageCustomerPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByCustomerPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewCustomerPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl12)).BeginInit();
            panelControl12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gctrCustomerPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl13)).BeginInit();
            panelControl13.SuspendLayout();
            xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl23)).BeginInit();
            panelControl23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowLocationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageLocationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageLocationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewLocationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl24)).BeginInit();
            panelControl24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gctrLocationPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl25)).BeginInit();
            panelControl25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtByLocationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl20)).BeginInit();
            panelControl20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCurrencyPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageCurrencyPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageCurrencyPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByCurrencyPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewCurrencyPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl21)).BeginInit();
            panelControl21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gctrCurrencyPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl22)).BeginInit();
            panelControl22.SuspendLayout();
            xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl14)).BeginInit();
            panelControl14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageMemberPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByMemberPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowMemberPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageMemberPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewMemberPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl15)).BeginInit();
            panelControl15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gctrMemberPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl19)).BeginInit();
            panelControl19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit6)).BeginInit();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(xtraTabControl1);
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(xtraTabControl1, "xtraTabControl1");
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1, xtraTabPage2, xtraTabPage3, xtraTabPage4, xtraTabPage5 });
            xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Controls.Add(panelControl3);
            resources.ApplyResources(xtraTabPage1, "xtraTabPage1");
            xtraTabPage1.Name = "xtraTabPage1";
            // 
            // panelControl3
            // 
            panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl3.Controls.Add(panel1);
            panelControl3.Controls.Add(label14);
            panelControl3.Controls.Add(label12);
            panelControl3.Controls.Add(ucPurchaseTaxTypeSelector1);
            panelControl3.Controls.Add(ucSalesTaxTypeSelector1);
            panelControl3.Controls.Add(panelPriceRange);
            panelControl3.Controls.Add(chkedtUnitPrice);
            panelControl3.Controls.Add(spinEditCents);
            panelControl3.Controls.Add(cbRound);
            panelControl3.Controls.Add(lblCents);
            panelControl3.Controls.Add(label11);
            panelControl3.Controls.Add(cbCalculateMethod);
            panelControl3.Controls.Add(label9);
            panelControl3.Controls.Add(label1);
            panelControl3.Controls.Add(label7);
            panelControl3.Controls.Add(chkedtUpToDateCost);
            panelControl3.Controls.Add(chkedtStandardSellingPrice);
            panelControl3.Controls.Add(chkedtRealCost);
            panelControl3.Controls.Add(label6);
            panelControl3.Controls.Add(chkedtStandardCost);
            panelControl3.Controls.Add(label5);
            panelControl3.Controls.Add(ucItemTypeSelector1);
            panelControl3.Controls.Add(ucItemGroupSelector1);
            panelControl3.Controls.Add(ucItemSelector1);
            panelControl3.Controls.Add(label3);
            panelControl3.Controls.Add(label4);
            panelControl3.Controls.Add(label2);
            resources.ApplyResources(panelControl3, "panelControl3");
            panelControl3.Name = "panelControl3";
            // 
            // panel1
            // 
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(lblResult3);
            panel1.Controls.Add(lblResult2);
            panel1.Controls.Add(lblResult1);
            panel1.Controls.Add(lblExample3);
            panel1.Controls.Add(lblExample2);
            panel1.Controls.Add(label20);
            panel1.Controls.Add(label19);
            panel1.Controls.Add(label18);
            panel1.Controls.Add(label17);
            panel1.Controls.Add(label16);
            panel1.Controls.Add(lblExample1);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // lblResult3
            // 
            resources.ApplyResources(lblResult3, "lblResult3");
            lblResult3.Name = "lblResult3";
            // 
            // lblResult2
            // 
            resources.ApplyResources(lblResult2, "lblResult2");
            lblResult2.Name = "lblResult2";
            // 
            // lblResult1
            // 
            resources.ApplyResources(lblResult1, "lblResult1");
            lblResult1.Name = "lblResult1";
            // 
            // lblExample3
            // 
            resources.ApplyResources(lblExample3, "lblExample3");
            lblExample3.Name = "lblExample3";
            // 
            // lblExample2
            // 
            resources.ApplyResources(lblExample2, "lblExample2");
            lblExample2.Name = "lblExample2";
            // 
            // label20
            // 
            resources.ApplyResources(label20, "label20");
            label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // lblExample1
            // 
            resources.ApplyResources(lblExample1, "lblExample1");
            lblExample1.Name = "lblExample1";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // ucPurchaseTaxTypeSelector1
            // 
            resources.ApplyResources(ucPurchaseTaxTypeSelector1, "ucPurchaseTaxTypeSelector1");
            ucPurchaseTaxTypeSelector1.Name = "ucPurchaseTaxTypeSelector1";
            // 
            // ucSalesTaxTypeSelector1
            // 
            resources.ApplyResources(ucSalesTaxTypeSelector1, "ucSalesTaxTypeSelector1");
            ucSalesTaxTypeSelector1.Name = "ucSalesTaxTypeSelector1";
            // 
            // panelPriceRange
            // 
            panelPriceRange.Controls.Add(txtToPrice);
            panelPriceRange.Controls.Add(label10);
            panelPriceRange.Controls.Add(txtFromPrice);
            panelPriceRange.Controls.Add(label8);
            resources.ApplyResources(panelPriceRange, "panelPriceRange");
            panelPriceRange.Name = "panelPriceRange";
            // 
            // txtToPrice
            // 
            resources.ApplyResources(txtToPrice, "txtToPrice");
            txtToPrice.Name = "txtToPrice";
            txtToPrice.Properties.DisplayFormat.FormatString = "0.##";
            txtToPrice.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // txtFromPrice
            // 
            resources.ApplyResources(txtFromPrice, "txtFromPrice");
            txtFromPrice.Name = "txtFromPrice";
            txtFromPrice.Properties.DisplayFormat.FormatString = "0.##";
            txtFromPrice.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // chkedtUnitPrice
            // 
            resources.ApplyResources(chkedtUnitPrice, "chkedtUnitPrice");
            chkedtUnitPrice.Name = "chkedtUnitPrice";
            chkedtUnitPrice.Properties.Caption = resources.GetString("chkedtUnitPrice.Properties.Caption");
            chkedtUnitPrice.CheckedChanged += new System.EventHandler(chkedtUnitPrice_CheckedChanged);
            // 
            // spinEditCents
            // 
            resources.ApplyResources(spinEditCents, "spinEditCents");
            spinEditCents.Name = "spinEditCents";
            spinEditCents.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            spinEditCents.Properties.IsFloatValue = false;
            spinEditCents.Properties.Mask.EditMask = resources.GetString("spinEditCents.Properties.Mask.EditMask");
            spinEditCents.ValueChanged += new System.EventHandler(spinEditCents_ValueChanged);
            // 
            // cbRound
            // 
            resources.ApplyResources(cbRound, "cbRound");
            cbRound.Name = "cbRound";
            cbRound.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbRound.Properties.Buttons")))) });
            cbRound.Properties.Items.AddRange(new object[] { resources.GetString("cbRound.Properties.Items"), resources.GetString("cbRound.Properties.Items1"), resources.GetString("cbRound.Properties.Items2") });
            cbRound.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbRound.SelectedIndexChanged += new System.EventHandler(cbRound_SelectedIndexChanged);
            // 
            // lblCents
            // 
            resources.ApplyResources(lblCents, "lblCents");
            lblCents.Name = "lblCents";
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // cbCalculateMethod
            // 
            resources.ApplyResources(cbCalculateMethod, "cbCalculateMethod");
            cbCalculateMethod.Name = "cbCalculateMethod";
            cbCalculateMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCalculateMethod.Properties.Buttons")))) });
            cbCalculateMethod.Properties.Items.AddRange(new object[] { resources.GetString("cbCalculateMethod.Properties.Items"), resources.GetString("cbCalculateMethod.Properties.Items1"), resources.GetString("cbCalculateMethod.Properties.Items2"), resources.GetString("cbCalculateMethod.Properties.Items3") });
            cbCalculateMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // chkedtUpToDateCost
            // 
            resources.ApplyResources(chkedtUpToDateCost, "chkedtUpToDateCost");
            chkedtUpToDateCost.Name = "chkedtUpToDateCost";
            chkedtUpToDateCost.Properties.Caption = resources.GetString("chkedtUpToDateCost.Properties.Caption");
            chkedtUpToDateCost.Properties.RadioGroupIndex = 1;
            chkedtUpToDateCost.TabStop = false;
            // 
            // chkedtStandardSellingPrice
            // 
            resources.ApplyResources(chkedtStandardSellingPrice, "chkedtStandardSellingPrice");
            chkedtStandardSellingPrice.Name = "chkedtStandardSellingPrice";
            chkedtStandardSellingPrice.Properties.Caption = resources.GetString("chkedtStandardSellingPrice.Properties.Caption");
            chkedtStandardSellingPrice.Properties.RadioGroupIndex = 1;
            chkedtStandardSellingPrice.TabStop = false;
            // 
            // chkedtRealCost
            // 
            resources.ApplyResources(chkedtRealCost, "chkedtRealCost");
            chkedtRealCost.Name = "chkedtRealCost";
            chkedtRealCost.Properties.Caption = resources.GetString("chkedtRealCost.Properties.Caption");
            chkedtRealCost.Properties.RadioGroupIndex = 1;
            chkedtRealCost.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // chkedtStandardCost
            // 
            resources.ApplyResources(chkedtStandardCost, "chkedtStandardCost");
            chkedtStandardCost.Name = "chkedtStandardCost";
            chkedtStandardCost.Properties.Caption = resources.GetString("chkedtStandardCost.Properties.Caption");
            chkedtStandardCost.Properties.RadioGroupIndex = 1;
            chkedtStandardCost.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(ucItemTypeSelector1, "ucItemTypeSelector1");
            ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(ucItemGroupSelector1, "ucItemGroupSelector1");
            ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(ucItemSelector1, "ucItemSelector1");
            ucItemSelector1.Name = "ucItemSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // xtraTabPage2
            // 
            xtraTabPage2.Controls.Add(panelControl4);
            xtraTabPage2.Controls.Add(splitterControl1);
            xtraTabPage2.Controls.Add(panelControl16);
            resources.ApplyResources(xtraTabPage2, "xtraTabPage2");
            xtraTabPage2.Name = "xtraTabPage2";
            // 
            // panelControl4
            // 
            panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl4.Controls.Add(chkedtBySamePercentagePriceBook);
            panelControl4.Controls.Add(chkedtByPriceBook);
            panelControl4.Controls.Add(chkedtShowPriceBook);
            panelControl4.Controls.Add(lblSameMarkupRatioPriceBook);
            panelControl4.Controls.Add(txtBySamePercentagePriceBook);
            panelControl4.Controls.Add(chkedtNewPriceBook);
            panelControl4.Controls.Add(panelControl10);
            resources.ApplyResources(panelControl4, "panelControl4");
            panelControl4.Name = "panelControl4";
            // 
            // chkedtBySamePercentagePriceBook
            // 
            resources.ApplyResources(chkedtBySamePercentagePriceBook, "chkedtBySamePercentagePriceBook");
            chkedtBySamePercentagePriceBook.Name = "chkedtBySamePercentagePriceBook";
            chkedtBySamePercentagePriceBook.Properties.Caption = resources.GetString("chkedtBySamePercentagePriceBook.Properties.Caption");
            chkedtBySamePercentagePriceBook.Properties.RadioGroupIndex = 3;
            chkedtBySamePercentagePriceBook.CheckedChanged += new System.EventHandler(chkedtBySamePercentagePriceBook_CheckedChanged);
            // 
            // chkedtByPriceBook
            // 
            resources.ApplyResources(chkedtByPriceBook, "chkedtByPriceBook");
            chkedtByPriceBook.Name = "chkedtByPriceBook";
            chkedtByPriceBook.Properties.Caption = resources.GetString("chkedtByPriceBook.Properties.Caption");
            chkedtByPriceBook.Properties.RadioGroupIndex = 3;
            chkedtByPriceBook.TabStop = false;
            chkedtByPriceBook.CheckedChanged += new System.EventHandler(chkedtByPriceBook_CheckedChanged);
            // 
            // chkedtShowPriceBook
            // 
            resources.ApplyResources(chkedtShowPriceBook, "chkedtShowPriceBook");
            chkedtShowPriceBook.Name = "chkedtShowPriceBook";
            chkedtShowPriceBook.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowPriceBook.Properties.Appearance.Font")));
            chkedtShowPriceBook.Properties.Appearance.Options.UseFont = true;
            chkedtShowPriceBook.Properties.Caption = resources.GetString("chkedtShowPriceBook.Properties.Caption");
            chkedtShowPriceBook.CheckedChanged += new System.EventHandler(chkedtShowPriceBook_CheckedChanged);
            // 
            // lblSameMarkupRatioPriceBook
            // 
            resources.ApplyResources(lblSameMarkupRatioPriceBook, "lblSameMarkupRatioPriceBook");
            lblSameMarkupRatioPriceBook.Name = "lblSameMarkupRatioPriceBook";
            // 
            // txtBySamePercentagePriceBook
            // 
            resources.ApplyResources(txtBySamePercentagePriceBook, "txtBySamePercentagePriceBook");
            txtBySamePercentagePriceBook.Name = "txtBySamePercentagePriceBook";
            txtBySamePercentagePriceBook.Properties.Appearance.Options.UseTextOptions = true;
            txtBySamePercentagePriceBook.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtBySamePercentagePriceBook.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtBySamePercentagePriceBook_KeyPress);
            // 
            // chkedtNewPriceBook
            // 
            resources.ApplyResources(chkedtNewPriceBook, "chkedtNewPriceBook");
            chkedtNewPriceBook.Name = "chkedtNewPriceBook";
            chkedtNewPriceBook.Properties.Caption = resources.GetString("chkedtNewPriceBook.Properties.Caption");
            // 
            // panelControl10
            // 
            resources.ApplyResources(panelControl10, "panelControl10");
            panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl10.Controls.Add(gctrPriceBook);
            panelControl10.Controls.Add(panelControl11);
            panelControl10.Name = "panelControl10";
            // 
            // gctrPriceBook
            // 
            resources.ApplyResources(gctrPriceBook, "gctrPriceBook");
            gctrPriceBook.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrPriceBook.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrPriceBook.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrPriceBook.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrPriceBook.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gctrPriceBook.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrPriceBook.EmbeddedNavigator.Margin")));
            gctrPriceBook.MainView = gridView4;
            gctrPriceBook.Name = "gctrPriceBook";
            gctrPriceBook.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit4 });
            gctrPriceBook.UseEmbeddedNavigator = true;
            gctrPriceBook.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView4 });
            // 
            // gridView4
            // 
            gridView4.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colToBeUpdate3, colPriceCategory, colDescription3, colMarkupRatio3 });
            gridView4.GridControl = gctrPriceBook;
            gridView4.Name = "gridView4";
            gridView4.OptionsBehavior.AllowIncrementalSearch = true;
            gridView4.OptionsView.ShowGroupPanel = false;
            gridView4.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(gridView4_BeforeLeaveRow);
            // 
            // colToBeUpdate3
            // 
            colToBeUpdate3.ColumnEdit = repositoryItemCheckEdit4;
            colToBeUpdate3.FieldName = "ToBeUpdate";
            colToBeUpdate3.Name = "colToBeUpdate3";
            resources.ApplyResources(colToBeUpdate3, "colToBeUpdate3");
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            repositoryItemCheckEdit4.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(colPriceCategory, "colPriceCategory");
            colPriceCategory.FieldName = "PriceCategory";
            colPriceCategory.Name = "colPriceCategory";
            colPriceCategory.OptionsColumn.AllowEdit = false;
            // 
            // colDescription3
            // 
            resources.ApplyResources(colDescription3, "colDescription3");
            colDescription3.FieldName = "Description";
            colDescription3.Name = "colDescription3";
            colDescription3.OptionsColumn.AllowEdit = false;
            // 
            // colMarkupRatio3
            // 
            resources.ApplyResources(colMarkupRatio3, "colMarkupRatio3");
            colMarkupRatio3.FieldName = "MarkupRatio";
            colMarkupRatio3.Name = "colMarkupRatio3";
            // 
            // panelControl11
            // 
            panelControl11.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl11.Controls.Add(sbtnUncheckAllPriceBook);
            panelControl11.Controls.Add(sbtnCheckAllPriceBook);
            resources.ApplyResources(panelControl11, "panelControl11");
            panelControl11.Name = "panelControl11";
            // 
            // sbtnUncheckAllPriceBook
            // 
            resources.ApplyResources(sbtnUncheckAllPriceBook, "sbtnUncheckAllPriceBook");
            sbtnUncheckAllPriceBook.Name = "sbtnUncheckAllPriceBook";
            sbtnUncheckAllPriceBook.Click += new System.EventHandler(sbtnUncheckAllPriceBook_Click);
            // 
            // sbtnCheckAllPriceBook
            // 
            resources.ApplyResources(sbtnCheckAllPriceBook, "sbtnCheckAllPriceBook");
            sbtnCheckAllPriceBook.Name = "sbtnCheckAllPriceBook";
            sbtnCheckAllPriceBook.Click += new System.EventHandler(sbtnCheckAllPriceBook_Click);
            // 
            // splitterControl1
            // 
            resources.ApplyResources(splitterControl1, "splitterControl1");
            splitterControl1.Name = "splitterControl1";
            splitterControl1.TabStop = false;
            // 
            // panelControl16
            // 
            panelControl16.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl16.Controls.Add(ckEdtUpdateStandardPrice2);
            panelControl16.Controls.Add(ckEdtUpdateMaxPurchasePrice);
            panelControl16.Controls.Add(ckEdtUpdateMinPurchasePrice);
            panelControl16.Controls.Add(ckEdtUpdateMaxSalePrice);
            panelControl16.Controls.Add(ckEdtUpdateMinSalePrice);
            panelControl16.Controls.Add(ckEdtUpdateStandardPrice);
            panelControl16.Controls.Add(chkedtShowStandardItemPrice);
            panelControl16.Controls.Add(lblSameMarkupRatioStandardPrice);
            panelControl16.Controls.Add(label13);
            panelControl16.Controls.Add(chkedtBySamePercentageStandardPrice);
            panelControl16.Controls.Add(txtBySamePercentageStandardPrice);
            panelControl16.Controls.Add(chkedtByItemCode);
            panelControl16.Controls.Add(chkedtByItemGroup);
            panelControl16.Controls.Add(chkedtByItemType);
            panelControl16.Controls.Add(panelItemCode);
            panelControl16.Controls.Add(panelItemType);
            panelControl16.Controls.Add(panelItemGroup);
            resources.ApplyResources(panelControl16, "panelControl16");
            panelControl16.Name = "panelControl16";
            // 
            // ckEdtUpdateStandardPrice2
            // 
            resources.ApplyResources(ckEdtUpdateStandardPrice2, "ckEdtUpdateStandardPrice2");
            ckEdtUpdateStandardPrice2.Name = "ckEdtUpdateStandardPrice2";
            ckEdtUpdateStandardPrice2.Properties.Caption = resources.GetString("ckEdtUpdateStandardPrice2.Properties.Caption");
            ckEdtUpdateStandardPrice2.Properties.RadioGroupIndex = 3;
            ckEdtUpdateStandardPrice2.TabStop = false;
            // 
            // ckEdtUpdateMaxPurchasePrice
            // 
            resources.ApplyResources(ckEdtUpdateMaxPurchasePrice, "ckEdtUpdateMaxPurchasePrice");
            ckEdtUpdateMaxPurchasePrice.Name = "ckEdtUpdateMaxPurchasePrice";
            ckEdtUpdateMaxPurchasePrice.Properties.Caption = resources.GetString("ckEdtUpdateMaxPurchasePrice.Properties.Caption");
            ckEdtUpdateMaxPurchasePrice.Properties.RadioGroupIndex = 3;
            ckEdtUpdateMaxPurchasePrice.TabStop = false;
            // 
            // ckEdtUpdateMinPurchasePrice
            // 
            resources.ApplyResources(ckEdtUpdateMinPurchasePrice, "ckEdtUpdateMinPurchasePrice");
            ckEdtUpdateMinPurchasePrice.Name = "ckEdtUpdateMinPurchasePrice";
            ckEdtUpdateMinPurchasePrice.Properties.Caption = resources.GetString("ckEdtUpdateMinPurchasePrice.Properties.Caption");
            ckEdtUpdateMinPurchasePrice.Properties.RadioGroupIndex = 3;
            ckEdtUpdateMinPurchasePrice.TabStop = false;
            // 
            // ckEdtUpdateMaxSalePrice
            // 
            resources.ApplyResources(ckEdtUpdateMaxSalePrice, "ckEdtUpdateMaxSalePrice");
            ckEdtUpdateMaxSalePrice.Name = "ckEdtUpdateMaxSalePrice";
            ckEdtUpdateMaxSalePrice.Properties.Caption = resources.GetString("ckEdtUpdateMaxSalePrice.Properties.Caption");
            ckEdtUpdateMaxSalePrice.Properties.RadioGroupIndex = 3;
            ckEdtUpdateMaxSalePrice.TabStop = false;
            // 
            // ckEdtUpdateMinSalePrice
            // 
            resources.ApplyResources(ckEdtUpdateMinSalePrice, "ckEdtUpdateMinSalePrice");
            ckEdtUpdateMinSalePrice.Name = "ckEdtUpdateMinSalePrice";
            ckEdtUpdateMinSalePrice.Properties.Caption = resources.GetString("ckEdtUpdateMinSalePrice.Properties.Caption");
            ckEdtUpdateMinSalePrice.Properties.RadioGroupIndex = 3;
            ckEdtUpdateMinSalePrice.TabStop = false;
            // 
            // ckEdtUpdateStandardPrice
            // 
            resources.ApplyResources(ckEdtUpdateStandardPrice, "ckEdtUpdateStandardPrice");
            ckEdtUpdateStandardPrice.Name = "ckEdtUpdateStandardPrice";
            ckEdtUpdateStandardPrice.Properties.Caption = resources.GetString("ckEdtUpdateStandardPrice.Properties.Caption");
            ckEdtUpdateStandardPrice.Properties.RadioGroupIndex = 3;
            ckEdtUpdateStandardPrice.TabStop = false;
            // 
            // chkedtShowStandardItemPrice
            // 
            resources.ApplyResources(chkedtShowStandardItemPrice, "chkedtShowStandardItemPrice");
            chkedtShowStandardItemPrice.Name = "chkedtShowStandardItemPrice";
            chkedtShowStandardItemPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowStandardItemPrice.Properties.Appearance.Font")));
            chkedtShowStandardItemPrice.Properties.Appearance.Options.UseFont = true;
            chkedtShowStandardItemPrice.Properties.Caption = resources.GetString("chkedtShowStandardItemPrice.Properties.Caption");
            chkedtShowStandardItemPrice.CheckedChanged += new System.EventHandler(chkedtShowStandardItemPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioStandardPrice
            // 
            resources.ApplyResources(lblSameMarkupRatioStandardPrice, "lblSameMarkupRatioStandardPrice");
            lblSameMarkupRatioStandardPrice.Name = "lblSameMarkupRatioStandardPrice";
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // chkedtBySamePercentageStandardPrice
            // 
            resources.ApplyResources(chkedtBySamePercentageStandardPrice, "chkedtBySamePercentageStandardPrice");
            chkedtBySamePercentageStandardPrice.Name = "chkedtBySamePercentageStandardPrice";
            chkedtBySamePercentageStandardPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageStandardPrice.Properties.Caption");
            chkedtBySamePercentageStandardPrice.Properties.RadioGroupIndex = 2;
            chkedtBySamePercentageStandardPrice.CheckedChanged += new System.EventHandler(chkedtBySamePercentageStandardPrice_CheckedChanged);
            // 
            // txtBySamePercentageStandardPrice
            // 
            resources.ApplyResources(txtBySamePercentageStandardPrice, "txtBySamePercentageStandardPrice");
            txtBySamePercentageStandardPrice.Name = "txtBySamePercentageStandardPrice";
            txtBySamePercentageStandardPrice.Properties.Appearance.Options.UseTextOptions = true;
            txtBySamePercentageStandardPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtBySamePercentageStandardPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtBySamePercentage_KeyPress);
            // 
            // chkedtByItemCode
            // 
            resources.ApplyResources(chkedtByItemCode, "chkedtByItemCode");
            chkedtByItemCode.Name = "chkedtByItemCode";
            chkedtByItemCode.Properties.Caption = resources.GetString("chkedtByItemCode.Properties.Caption");
            chkedtByItemCode.Properties.RadioGroupIndex = 2;
            chkedtByItemCode.TabStop = false;
            chkedtByItemCode.CheckedChanged += new System.EventHandler(chkedtByItemCode_CheckedChanged);
            // 
            // chkedtByItemGroup
            // 
            resources.ApplyResources(chkedtByItemGroup, "chkedtByItemGroup");
            chkedtByItemGroup.Name = "chkedtByItemGroup";
            chkedtByItemGroup.Properties.Caption = resources.GetString("chkedtByItemGroup.Properties.Caption");
            chkedtByItemGroup.Properties.RadioGroupIndex = 2;
            chkedtByItemGroup.TabStop = false;
            chkedtByItemGroup.CheckedChanged += new System.EventHandler(chkedtByItemGroup_CheckedChanged);
            // 
            // chkedtByItemType
            // 
            resources.ApplyResources(chkedtByItemType, "chkedtByItemType");
            chkedtByItemType.Name = "chkedtByItemType";
            chkedtByItemType.Properties.Caption = resources.GetString("chkedtByItemType.Properties.Caption");
            chkedtByItemType.Properties.RadioGroupIndex = 2;
            chkedtByItemType.TabStop = false;
            chkedtByItemType.CheckedChanged += new System.EventHandler(chkedtByItemType_CheckedChanged);
            // 
            // panelItemCode
            // 
            resources.ApplyResources(panelItemCode, "panelItemCode");
            panelItemCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelItemCode.Controls.Add(gctrItem);
            panelItemCode.Controls.Add(panelControl7);
            panelItemCode.Name = "panelItemCode";
            // 
            // gctrItem
            // 
            resources.ApplyResources(gctrItem, "gctrItem");
            gctrItem.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrItem.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrItem.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrItem.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrItem.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gctrItem.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrItem.EmbeddedNavigator.Margin")));
            gctrItem.MainView = gridView1;
            gctrItem.Name = "gctrItem";
            gctrItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1 });
            gctrItem.UseEmbeddedNavigator = true;
            gctrItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colToBeUpdate, colItemCode, colDescription, colMarkupRatio });
            gridView1.GridControl = gctrItem;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(gridView1_BeforeLeaveRow);
            // 
            // colToBeUpdate
            // 
            colToBeUpdate.ColumnEdit = repositoryItemCheckEdit1;
            colToBeUpdate.FieldName = "ToBeUpdate";
            colToBeUpdate.Name = "colToBeUpdate";
            resources.ApplyResources(colToBeUpdate, "colToBeUpdate");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colItemCode
            // 
            resources.ApplyResources(colItemCode, "colItemCode");
            colItemCode.FieldName = "ItemCode";
            colItemCode.Name = "colItemCode";
            colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(colDescription, "colDescription");
            colDescription.FieldName = "Description";
            colDescription.Name = "colDescription";
            colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colMarkupRatio
            // 
            resources.ApplyResources(colMarkupRatio, "colMarkupRatio");
            colMarkupRatio.FieldName = "MarkupRatio";
            colMarkupRatio.Name = "colMarkupRatio";
            // 
            // panelControl7
            // 
            panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl7.Controls.Add(sbtnUncheckAllItem);
            panelControl7.Controls.Add(sbtnCheckAllItem);
            resources.ApplyResources(panelControl7, "panelControl7");
            panelControl7.Name = "panelControl7";
            // 
            // sbtnUncheckAllItem
            // 
            resources.ApplyResources(sbtnUncheckAllItem, "sbtnUncheckAllItem");
            sbtnUncheckAllItem.Name = "sbtnUncheckAllItem";
            sbtnUncheckAllItem.Click += new System.EventHandler(sbtnUncheckAllItem_Click);
            // 
            // sbtnCheckAllItem
            // 
            resources.ApplyResources(sbtnCheckAllItem, "sbtnCheckAllItem");
            sbtnCheckAllItem.Name = "sbtnCheckAllItem";
            sbtnCheckAllItem.Click += new System.EventHandler(sbtnCheckAllItem_Click);
            // 
            // panelItemType
            // 
            resources.ApplyResources(panelItemType, "panelItemType");
            panelItemType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelItemType.Controls.Add(gctrItemType);
            panelItemType.Controls.Add(panelControl9);
            panelItemType.Name = "panelItemType";
            // 
            // gctrItemType
            // 
            resources.ApplyResources(gctrItemType, "gctrItemType");
            gctrItemType.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrItemType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrItemType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrItemType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrItemType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gctrItemType.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrItemType.EmbeddedNavigator.Margin")));
            gctrItemType.MainView = gridView3;
            gctrItemType.Name = "gctrItemType";
            gctrItemType.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit3 });
            gctrItemType.UseEmbeddedNavigator = true;
            gctrItemType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView3 });
            // 
            // gridView3
            // 
            gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colToBeUpdate2, colItemType, colDescription2, colMarkupRatio2 });
            gridView3.GridControl = gctrItemType;
            gridView3.Name = "gridView3";
            gridView3.OptionsBehavior.AllowIncrementalSearch = true;
            gridView3.OptionsView.ShowGroupPanel = false;
            gridView3.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(gridView3_BeforeLeaveRow);
            // 
            // colToBeUpdate2
            // 
            colToBeUpdate2.ColumnEdit = repositoryItemCheckEdit3;
            colToBeUpdate2.FieldName = "ToBeUpdate";
            colToBeUpdate2.Name = "colToBeUpdate2";
            resources.ApplyResources(colToBeUpdate2, "colToBeUpdate2");
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            repositoryItemCheckEdit3.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colItemType
            // 
            resources.ApplyResources(colItemType, "colItemType");
            colItemType.FieldName = "ItemType";
            colItemType.Name = "colItemType";
            colItemType.OptionsColumn.AllowEdit = false;
            // 
            // colDescription2
            // 
            resources.ApplyResources(colDescription2, "colDescription2");
            colDescription2.FieldName = "Description";
            colDescription2.Name = "colDescription2";
            colDescription2.OptionsColumn.AllowEdit = false;
            // 
            // colMarkupRatio2
            // 
            resources.ApplyResources(colMarkupRatio2, "colMarkupRatio2");
            colMarkupRatio2.FieldName = "MarkupRatio";
            colMarkupRatio2.Name = "colMarkupRatio2";
            // 
            // panelControl9
            // 
            panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl9.Controls.Add(sbtnUncheckAllItemType);
            panelControl9.Controls.Add(sbtnCheckAllItemType);
            resources.ApplyResources(panelControl9, "panelControl9");
            panelControl9.Name = "panelControl9";
            // 
            // sbtnUncheckAllItemType
            // 
            resources.ApplyResources(sbtnUncheckAllItemType, "sbtnUncheckAllItemType");
            sbtnUncheckAllItemType.Name = "sbtnUncheckAllItemType";
            sbtnUncheckAllItemType.Click += new System.EventHandler(sbtnUncheckAllItemType_Click);
            // 
            // sbtnCheckAllItemType
            // 
            resources.ApplyResources(sbtnCheckAllItemType, "sbtnCheckAllItemType");
            sbtnCheckAllItemType.Name = "sbtnCheckAllItemType";
            sbtnCheckAllItemType.Click += new System.EventHandler(sbtnCheckAllItemType_Click);
            // 
            // panelItemGroup
            // 
            resources.ApplyResources(panelItemGroup, "panelItemGroup");
            panelItemGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelItemGroup.Controls.Add(gctrItemGroup);
            panelItemGroup.Controls.Add(panelControl6);
            panelItemGroup.Name = "panelItemGroup";
            // 
            // gctrItemGroup
            // 
            resources.ApplyResources(gctrItemGroup, "gctrItemGroup");
            gctrItemGroup.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrItemGroup.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrItemGroup.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrItemGroup.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrItemGroup.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gctrItemGroup.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrItemGroup.EmbeddedNavigator.Margin")));
            gctrItemGroup.MainView = gridView2;
            gctrItemGroup.Name = "gctrItemGroup";
            gctrItemGroup.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit2 });
            gctrItemGroup.UseEmbeddedNavigator = true;
            gctrItemGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView2 });
            // 
            // gridView2
            // 
            gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colToBeUpdate1, colItemGroup, colDescription1, colMarkupRatio1 });
            gridView2.GridControl = gctrItemGroup;
            gridView2.Name = "gridView2";
            gridView2.OptionsBehavior.AllowIncrementalSearch = true;
            gridView2.OptionsView.ShowGroupPanel = false;
            gridView2.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(gridView2_BeforeLeaveRow);
            // 
            // colToBeUpdate1
            // 
            colToBeUpdate1.ColumnEdit = repositoryItemCheckEdit2;
            colToBeUpdate1.FieldName = "ToBeUpdate";
            colToBeUpdate1.Name = "colToBeUpdate1";
            resources.ApplyResources(colToBeUpdate1, "colToBeUpdate1");
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colItemGroup
            // 
            resources.ApplyResources(colItemGroup, "colItemGroup");
            colItemGroup.FieldName = "ItemGroup";
            colItemGroup.Name = "colItemGroup";
            colItemGroup.OptionsColumn.AllowEdit = false;
            // 
            // colDescription1
            // 
            resources.ApplyResources(colDescription1, "colDescription1");
            colDescription1.FieldName = "Description";
            colDescription1.Name = "colDescription1";
            colDescription1.OptionsColumn.AllowEdit = false;
            // 
            // colMarkupRatio1
            // 
            resources.ApplyResources(colMarkupRatio1, "colMarkupRatio1");
            colMarkupRatio1.FieldName = "MarkupRatio";
            colMarkupRatio1.Name = "colMarkupRatio1";
            // 
            // panelControl6
            // 
            panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl6.Controls.Add(sbtnUncheckAllItemGroup);
            panelControl6.Controls.Add(sbtnCheckAllItemGroup);
            resources.ApplyResources(panelControl6, "panelControl6");
            panelControl6.Name = "panelControl6";
            // 
            // sbtnUncheckAllItemGroup
            // 
            resources.ApplyResources(sbtnUncheckAllItemGroup, "sbtnUncheckAllItemGroup");
            sbtnUncheckAllItemGroup.Name = "sbtnUncheckAllItemGroup";
            sbtnUncheckAllItemGroup.Click += new System.EventHandler(sbtnUncheckAllItemGroup_Click);
            // 
            // sbtnCheckAllItemGroup
            // 
            resources.ApplyResources(sbtnCheckAllItemGroup, "sbtnCheckAllItemGroup");
            sbtnCheckAllItemGroup.Name = "sbtnCheckAllItemGroup";
            sbtnCheckAllItemGroup.Click += new System.EventHandler(sbtnCheckAllItemGroup_Click);
            // 
            // xtraTabPage3
            // 
            xtraTabPage3.Controls.Add(panelControl18);
            xtraTabPage3.Controls.Add(splitterControl2);
            xtraTabPage3.Controls.Add(panelControl5);
            resources.ApplyResources(xtraTabPage3, "xtraTabPage3");
            xtraTabPage3.Name = "xtraTabPage3";
            // 
            // panelControl18
            // 
            panelControl18.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl18.Controls.Add(chkedtShowSupplierPrice);
            panelControl18.Controls.Add(lblSameMarkupRatioSupplierPrice);
            panelControl18.Controls.Add(chkedtBySamePercentageSupplierPrice);
            panelControl18.Controls.Add(txtBySamePercentageSupplierPrice);
            panelControl18.Controls.Add(chkedtNewSupplierPrice);
            panelControl18.Controls.Add(panelControl8);
            panelControl18.Controls.Add(chkedtBySupplierPrice);
            resources.ApplyResources(panelControl18, "panelControl18");
            panelControl18.Name = "panelControl18";
            // 
            // chkedtShowSupplierPrice
            // 
            resources.ApplyResources(chkedtShowSupplierPrice, "chkedtShowSupplierPrice");
            chkedtShowSupplierPrice.Name = "chkedtShowSupplierPrice";
            chkedtShowSupplierPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowSupplierPrice.Properties.Appearance.Font")));
            chkedtShowSupplierPrice.Properties.Appearance.Options.UseFont = true;
            chkedtShowSupplierPrice.Properties.Caption = resources.GetString("chkedtShowSupplierPrice.Properties.Caption");
            chkedtShowSupplierPrice.CheckedChanged += new System.EventHandler(chkedtShowSupplierPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioSupplierPrice
            // 
            resources.ApplyResources(lblSameMarkupRatioSupplierPrice, "lblSameMarkupRatioSupplierPrice");
            lblSameMarkupRatioSupplierPrice.Name = "lblSameMarkupRatioSupplierPrice";
            // 
            // chkedtBySamePercentageSupplierPrice
            // 
            resources.ApplyResources(chkedtBySamePercentageSupplierPrice, "chkedtBySamePercentageSupplierPrice");
            chkedtBySamePercentageSupplierPrice.Name = "chkedtBySamePercentageSupplierPrice";
            chkedtBySamePercentageSupplierPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageSupplierPrice.Properties.Caption");
            chkedtBySamePercentageSupplierPrice.Properties.RadioGroupIndex = 5;
            chkedtBySamePercentageSupplierPrice.CheckedChanged += new System.EventHandler(chkedtBySamePercentageSupplierPrice_CheckedChanged);
            // 
            // txtBySamePercentageSupplierPrice
            // 
            resources.ApplyResources(txtBySamePercentageSupplierPrice, "txtBySamePercentageSupplierPrice");
            txtBySamePercentageSupplierPrice.Name = "txtBySamePercentageSupplierPrice";
            txtBySamePercentageSupplierPrice.Properties.Appearance.Options.UseTextOptions = true;
            txtBySamePercentageSupplierPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtBySamePercentageSupplierPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtBySamePercentageSupplierPrice_KeyPress);
            // 
            // chkedtNewSupplierPrice
            // 
            resources.ApplyResources(chkedtNewSupplierPrice, "chkedtNewSupplierPrice");
            chkedtNewSupplierPrice.Name = "chkedtNewSupplierPrice";
            chkedtNewSupplierPrice.Properties.Caption = resources.GetString("chkedtNewSupplierPrice.Properties.Caption");
            // 
            // panelControl8
            // 
            resources.ApplyResources(panelControl8, "panelControl8");
            panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl8.Controls.Add(gctrSupplierPrice);
            panelControl8.Controls.Add(panelControl17);
            panelControl8.Name = "panelControl8";
            // 
            // gctrSupplierPrice
            // 
            resources.ApplyResources(gctrSupplierPrice, "gctrSupplierPrice");
            gctrSupplierPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrSupplierPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrSupplierPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrSupplierPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrSupplierPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gctrSupplierPrice.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrSupplierPrice.EmbeddedNavigator.Margin")));
            gctrSupplierPrice.MainView = gridView7;
            gctrSupplierPrice.Name = "gctrSupplierPrice";
            gctrSupplierPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit7 });
            gctrSupplierPrice.UseEmbeddedNavigator = true;
            gctrSupplierPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView7 });
            // 
            // gridView7
            // 
            gridView7.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1, gridColumn2, gridColumn3, gridColumn4 });
            gridView7.GridControl = gctrSupplierPrice;
            gridView7.Name = "gridView7";
            gridView7.OptionsBehavior.AllowIncrementalSearch = true;
            gridView7.OptionsView.ShowGroupPanel = false;
            gridView7.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(gridView7_BeforeLeaveRow);
            // 
            // gridColumn1
            // 
            gridColumn1.ColumnEdit = repositoryItemCheckEdit7;
            gridColumn1.FieldName = "ToBeUpdate";
            gridColumn1.Name = "gridColumn1";
            resources.ApplyResources(gridColumn1, "gridColumn1");
            // 
            // repositoryItemCheckEdit7
            // 
            resources.ApplyResources(repositoryItemCheckEdit7, "repositoryItemCheckEdit7");
            repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            repositoryItemCheckEdit7.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(gridColumn2, "gridColumn2");
            gridColumn2.FieldName = "AccNo";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(gridColumn3, "gridColumn3");
            gridColumn3.FieldName = "CompanyName";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn4
            // 
            resources.ApplyResources(gridColumn4, "gridColumn4");
            gridColumn4.FieldName = "MarkupRatio";
            gridColumn4.Name = "gridColumn4";
            // 
            // panelControl17
            // 
            panelControl17.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl17.Controls.Add(sbtnUncheckAllSupplierPrice);
            panelControl17.Controls.Add(sbtnCheckAllSupplierPrice);
            resources.ApplyResources(panelControl17, "panelControl17");
            panelControl17.Name = "panelControl17";
            // 
            // sbtnUncheckAllSupplierPrice
            // 
            resources.ApplyResources(sbtnUncheckAllSupplierPrice, "sbtnUncheckAllSupplierPrice");
            sbtnUncheckAllSupplierPrice.Name = "sbtnUncheckAllSupplierPrice";
            sbtnUncheckAllSupplierPrice.Click += new System.EventHandler(sbtnUncheckAllSupplierPrice_Click);
            // 
            // sbtnCheckAllSupplierPrice
            // 
            resources.ApplyResources(sbtnCheckAllSupplierPrice, "sbtnCheckAllSupplierPrice");
            sbtnCheckAllSupplierPrice.Name = "sbtnCheckAllSupplierPrice";
            sbtnCheckAllSupplierPrice.Click += new System.EventHandler(sbtnCheckAllSupplierPrice_Click);
            // 
            // chkedtBySupplierPrice
            // 
            resources.ApplyResources(chkedtBySupplierPrice, "chkedtBySupplierPrice");
            chkedtBySupplierPrice.Name = "chkedtBySupplierPrice";
            chkedtBySupplierPrice.Properties.Caption = resources.GetString("chkedtBySupplierPrice.Properties.Caption");
            chkedtBySupplierPrice.Properties.RadioGroupIndex = 5;
            chkedtBySupplierPrice.CheckedChanged += new System.EventHandler(chkedtBySupplierPrice_CheckedChanged);
            // 
            // splitterControl2
            // 
            resources.ApplyResources(splitterControl2, "splitterControl2");
            splitterControl2.Name = "splitterControl2";
            splitterControl2.TabStop = false;
            // 
            // panelControl5
            // 
            panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl5.Controls.Add(chkedtShowCustomerPrice);
            panelControl5.Controls.Add(lblSameMarkupRatioCustomerPrice);
            panelControl5.Controls.Add(chkedtBySamePercentageCustomerPrice);
            panelControl5.Controls.Add(txtBySamePercentageCustomerPrice);
            panelControl5.Controls.Add(chkedtByCustomerPrice);
            panelControl5.Controls.Add(chkedtNewCustomerPrice);
            panelControl5.Controls.Add(panelControl12);
            resources.ApplyResources(panelControl5, "panelControl5");
            panelControl5.Name = "panelControl5";
            // 
            // chkedtShowCustomerPrice
            // 
            resources.ApplyResources(chkedtShowCustomerPrice, "chkedtShowCustomerPrice");
            chkedtShowCustomerPrice.Name = "chkedtShowCustomerPrice";
            chkedtShowCustomerPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowCustomerPrice.Properties.Appearance.Font")));
            chkedtShowCustomerPrice.Properties.Appearance.Options.UseFont = true;
            chkedtShowCustomerPrice.Properties.Caption = resources.GetString("chkedtShowCustomerPrice.Properties.Caption");
            chkedtShowCustomerPrice.CheckedChanged += new System.EventHandler(chkedtShowCustomerPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioCustomerPrice
            // 
            resources.ApplyResources(lblSameMarkupRatioCustomerPrice, "lblSameMarkupRatioCustomerPrice");
            lblSameMarkupRatioCustomerPrice.Name = "lblSameMarkupRatioCustomerPrice";
            // 
            // chkedtBySamePercentageCustomerPrice
            // 
            resources.ApplyResources(chkedtBySamePercentageCustomerPrice, "chkedtBySamePercentageCustomerPrice");
            chkedtBySamePercentageCustomerPrice.Name = "chkedtBySamePercentageCustomerPrice";
            chkedtBySamePercentageCustomerPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageCustomerPrice.Properties.Caption");
            chkedtBySamePercentageCustomerPrice.Properties.RadioGroupIndex = 4;
            chkedtBySamePercentageCustomerPrice.CheckedChanged += new System.EventHandler(chkedtBySamePercentageCustomerPrice_CheckedChanged);
            // 
            // txtBySamePercentageCustomerPrice
            // 
            resources.ApplyResources(txtBySamePercentageCustomerPrice, "txtBySamePercentageCustomerPrice");
            txtBySamePercentageCustomerPrice.Name = "txtBySamePercentageCustomerPrice";
            txtBySamePercentageCustomerPrice.Properties.Appearance.Options.UseTextOptions = true;
            txtBySamePercentageCustomerPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtBySamePercentageCustomerPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtBySamePercentageCustomerPrice_KeyPress);
            // 
            // chkedtByCustomerPrice
            // 
            resources.ApplyResources(chkedtByCustomerPrice, "chkedtByCustomerPrice");
            chkedtByCustomerPrice.Name = "chkedtByCustomerPrice";
            chkedtByCustomerPrice.Properties.Caption = resources.GetString("chkedtByCustomerPrice.Properties.Caption");
            chkedtByCustomerPrice.Properties.RadioGroupIndex = 4;
            chkedtByCustomerPrice.CheckedChanged += new System.EventHandler(chkedtByCustomerPrice_CheckedChanged);
            // 
            // chkedtNewCustomerPrice
            // 
            resources.ApplyResources(chkedtNewCustomerPrice, "chkedtNewCustomerPrice");
            chkedtNewCustomerPrice.Name = "chkedtNewCustomerPrice";
            chkedtNewCustomerPrice.Properties.Caption = resources.GetString("chkedtNewCustomerPrice.Properties.Caption");
            // 
            // panelControl12
            // 
            resources.ApplyResources(panelControl12, "panelControl12");
            panelControl12.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl12.Controls.Add(gctrCustomerPrice);
            panelControl12.Controls.Add(panelControl13);
            panelControl12.Name = "panelControl12";
            // 
            // gctrCustomerPrice
            // 
            resources.ApplyResources(gctrCustomerPrice, "gctrCustomerPrice");
            gctrCustomerPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrCustomerPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrCustomerPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrCustomerPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrCustomerPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gctrCustomerPrice.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrCustomerPrice.EmbeddedNavigator.Margin")));
            gctrCustomerPrice.MainView = gridView5;
            gctrCustomerPrice.Name = "gctrCustomerPrice";
            gctrCustomerPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit5 });
            gctrCustomerPrice.UseEmbeddedNavigator = true;
            gctrCustomerPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView5 });
            // 
            // gridView5
            // 
            gridView5.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colToBeUpdate4, colDebtorCode, colCompanyName, colMarkupRatio4 });
            gridView5.GridControl = gctrCustomerPrice;
            gridView5.Name = "gridView5";
            gridView5.OptionsBehavior.AllowIncrementalSearch = true;
            gridView5.OptionsView.ShowGroupPanel = false;
            gridView5.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(gridView5_BeforeLeaveRow);
            // 
            // colToBeUpdate4
            // 
            colToBeUpdate4.ColumnEdit = repositoryItemCheckEdit5;
            colToBeUpdate4.FieldName = "ToBeUpdate";
            colToBeUpdate4.Name = "colToBeUpdate4";
            resources.ApplyResources(colToBeUpdate4, "colToBeUpdate4");
            // 
            // repositoryItemCheckEdit5
            // 
            resources.ApplyResources(repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            repositoryItemCheckEdit5.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(colDebtorCode, "colDebtorCode");
            colDebtorCode.FieldName = "AccNo";
            colDebtorCode.Name = "colDebtorCode";
            colDebtorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(colCompanyName, "colCompanyName");
            colCompanyName.FieldName = "CompanyName";
            colCompanyName.Name = "colCompanyName";
            colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colMarkupRatio4
            // 
            resources.ApplyResources(colMarkupRatio4, "colMarkupRatio4");
            colMarkupRatio4.FieldName = "MarkupRatio";
            colMarkupRatio4.Name = "colMarkupRatio4";
            // 
            // panelControl13
            // 
            panelControl13.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl13.Controls.Add(sbtnUncheckAllCustomerPrice);
            panelControl13.Controls.Add(sbtnCheckAllCustomerPrice);
            resources.ApplyResources(panelControl13, "panelControl13");
            panelControl13.Name = "panelControl13";
            // 
            // sbtnUncheckAllCustomerPrice
            // 
            resources.ApplyResources(sbtnUncheckAllCustomerPrice, "sbtnUncheckAllCustomerPrice");
            sbtnUncheckAllCustomerPrice.Name = "sbtnUncheckAllCustomerPrice";
            sbtnUncheckAllCustomerPrice.Click += new System.EventHandler(sbtnUncheckAllCustomerPrice_Click);
            // 
            // sbtnCheckAllCustomerPrice
            // 
            resources.ApplyResources(sbtnCheckAllCustomerPrice, "sbtnCheckAllCustomerPrice");
            sbtnCheckAllCustomerPrice.Name = "sbtnCheckAllCustomerPrice";
            sbtnCheckAllCustomerPrice.Click += new System.EventHandler(sbtnCheckAllCustomerPrice_Click);
            // 
            // xtraTabPage4
            // 
            xtraTabPage4.Controls.Add(panelControl23);
            xtraTabPage4.Controls.Add(splitterControl3);
            xtraTabPage4.Controls.Add(panelControl20);
            resources.ApplyResources(xtraTabPage4, "xtraTabPage4");
            xtraTabPage4.Name = "xtraTabPage4";
            // 
            // panelControl23
            // 
            panelControl23.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl23.Controls.Add(chkedtShowLocationPrice);
            panelControl23.Controls.Add(lblSameMarkupRatioLocationPrice);
            panelControl23.Controls.Add(chkedtBySamePercentageLocationPrice);
            panelControl23.Controls.Add(txtBySamePercentageLocationPrice);
            panelControl23.Controls.Add(chkedtNewLocationPrice);
            panelControl23.Controls.Add(panelControl24);
            panelControl23.Controls.Add(chkedtByLocationPrice);
            resources.ApplyResources(panelControl23, "panelControl23");
            panelControl23.Name = "panelControl23";
            // 
            // chkedtShowLocationPrice
            // 
            resources.ApplyResources(chkedtShowLocationPrice, "chkedtShowLocationPrice");
            chkedtShowLocationPrice.Name = "chkedtShowLocationPrice";
            chkedtShowLocationPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowLocationPrice.Properties.Appearance.Font")));
            chkedtShowLocationPrice.Properties.Appearance.Options.UseFont = true;
            chkedtShowLocationPrice.Properties.Caption = resources.GetString("chkedtShowLocationPrice.Properties.Caption");
            chkedtShowLocationPrice.CheckedChanged += new System.EventHandler(chkedtShowLocationPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioLocationPrice
            // 
            resources.ApplyResources(lblSameMarkupRatioLocationPrice, "lblSameMarkupRatioLocationPrice");
            lblSameMarkupRatioLocationPrice.Name = "lblSameMarkupRatioLocationPrice";
            // 
            // chkedtBySamePercentageLocationPrice
            // 
            resources.ApplyResources(chkedtBySamePercentageLocationPrice, "chkedtBySamePercentageLocationPrice");
            chkedtBySamePercentageLocationPrice.Name = "chkedtBySamePercentageLocationPrice";
            chkedtBySamePercentageLocationPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageLocationPrice.Properties.Caption");
            chkedtBySamePercentageLocationPrice.Properties.RadioGroupIndex = 5;
            chkedtBySamePercentageLocationPrice.CheckedChanged += new System.EventHandler(chkedtBySamePercentageLocationPrice_CheckedChanged);
            // 
            // txtBySamePercentageLocationPrice
            // 
            resources.ApplyResources(txtBySamePercentageLocationPrice, "txtBySamePercentageLocationPrice");
            txtBySamePercentageLocationPrice.Name = "txtBySamePercentageLocationPrice";
            txtBySamePercentageLocationPrice.Properties.Appearance.Options.UseTextOptions = true;
            txtBySamePercentageLocationPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtBySamePercentageLocationPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtBySamePercentageLocationPrice_KeyPress);
            // 
            // chkedtNewLocationPrice
            // 
            resources.ApplyResources(chkedtNewLocationPrice, "chkedtNewLocationPrice");
            chkedtNewLocationPrice.Name = "chkedtNewLocationPrice";
            chkedtNewLocationPrice.Properties.Caption = resources.GetString("chkedtNewLocationPrice.Properties.Caption");
            // 
            // panelControl24
            // 
            resources.ApplyResources(panelControl24, "panelControl24");
            panelControl24.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl24.Controls.Add(gctrLocationPrice);
            panelControl24.Controls.Add(panelControl25);
            panelControl24.Name = "panelControl24";
            // 
            // gctrLocationPrice
            // 
            resources.ApplyResources(gctrLocationPrice, "gctrLocationPrice");
            gctrLocationPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrLocationPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrLocationPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrLocationPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrLocationPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gctrLocationPrice.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrLocationPrice.EmbeddedNavigator.Margin")));
            gctrLocationPrice.MainView = gridView9;
            gctrLocationPrice.Name = "gctrLocationPrice";
            gctrLocationPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit10 });
            gctrLocationPrice.UseEmbeddedNavigator = true;
            gctrLocationPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView9 });
            // 
            // gridView9
            // 
            gridView9.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn13, gridColumn14, gridColumn15, gridColumn16 });
            gridView9.GridControl = gctrLocationPrice;
            gridView9.Name = "gridView9";
            gridView9.OptionsBehavior.AllowIncrementalSearch = true;
            gridView9.OptionsView.ShowGroupPanel = false;
            gridView9.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(gridView9_BeforeLeaveRow);
            // 
            // gridColumn13
            // 
            gridColumn13.ColumnEdit = repositoryItemCheckEdit10;
            gridColumn13.FieldName = "ToBeUpdate";
            gridColumn13.Name = "gridColumn13";
            resources.ApplyResources(gridColumn13, "gridColumn13");
            // 
            // repositoryItemCheckEdit10
            // 
            resources.ApplyResources(repositoryItemCheckEdit10, "repositoryItemCheckEdit10");
            repositoryItemCheckEdit10.Name = "repositoryItemCheckEdit10";
            repositoryItemCheckEdit10.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // gridColumn14
            // 
            resources.ApplyResources(gridColumn14, "gridColumn14");
            gridColumn14.FieldName = "Location";
            gridColumn14.Name = "gridColumn14";
            gridColumn14.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn15
            // 
            resources.ApplyResources(gridColumn15, "gridColumn15");
            gridColumn15.FieldName = "Description";
            gridColumn15.Name = "gridColumn15";
            gridColumn15.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn16
            // 
            resources.ApplyResources(gridColumn16, "gridColumn16");
            gridColumn16.FieldName = "MarkupRatio";
            gridColumn16.Name = "gridColumn16";
            // 
            // panelControl25
            // 
            panelControl25.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl25.Controls.Add(sbtnUncheckAllLocationPrice);
            panelControl25.Controls.Add(sbtnCheckAllLocationPrice);
            resources.ApplyResources(panelControl25, "panelControl25");
            panelControl25.Name = "panelControl25";
            // 
            // sbtnUncheckAllLocationPrice
            // 
            resources.ApplyResources(sbtnUncheckAllLocationPrice, "sbtnUncheckAllLocationPrice");
            sbtnUncheckAllLocationPrice.Name = "sbtnUncheckAllLocationPrice";
            sbtnUncheckAllLocationPrice.Click += new System.EventHandler(sbtnUncheckAllLocationPrice_Click);
            // 
            // sbtnCheckAllLocationPrice
            // 
            resources.ApplyResources(sbtnCheckAllLocationPrice, "sbtnCheckAllLocationPrice");
            sbtnCheckAllLocationPrice.Name = "sbtnCheckAllLocationPrice";
            sbtnCheckAllLocationPrice.Click += new System.EventHandler(sbtnCheckAllLocationPrice_Click);
            // 
            // chkedtByLocationPrice
            // 
            resources.ApplyResources(chkedtByLocationPrice, "chkedtByLocationPrice");
            chkedtByLocationPrice.Name = "chkedtByLocationPrice";
            chkedtByLocationPrice.Properties.Caption = resources.GetString("chkedtByLocationPrice.Properties.Caption");
            chkedtByLocationPrice.Properties.RadioGroupIndex = 5;
            chkedtByLocationPrice.CheckedChanged += new System.EventHandler(chkedtByLocationPrice_CheckedChanged);
            // 
            // splitterControl3
            // 
            resources.ApplyResources(splitterControl3, "splitterControl3");
            splitterControl3.Name = "splitterControl3";
            splitterControl3.TabStop = false;
            // 
            // panelControl20
            // 
            panelControl20.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl20.Controls.Add(chkedtShowCurrencyPrice);
            panelControl20.Controls.Add(lblSameMarkupRatioCurrencyPrice);
            panelControl20.Controls.Add(chkedtBySamePercentageCurrencyPrice);
            panelControl20.Controls.Add(txtBySamePercentageCurrencyPrice);
            panelControl20.Controls.Add(chkedtByCurrencyPrice);
            panelControl20.Controls.Add(chkedtNewCurrencyPrice);
            panelControl20.Controls.Add(panelControl21);
            resources.ApplyResources(panelControl20, "panelControl20");
            panelControl20.Name = "panelControl20";
            // 
            // chkedtShowCurrencyPrice
            // 
            resources.ApplyResources(chkedtShowCurrencyPrice, "chkedtShowCurrencyPrice");
            chkedtShowCurrencyPrice.Name = "chkedtShowCurrencyPrice";
            chkedtShowCurrencyPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowCurrencyPrice.Properties.Appearance.Font")));
            chkedtShowCurrencyPrice.Properties.Appearance.Options.UseFont = true;
            chkedtShowCurrencyPrice.Properties.Caption = resources.GetString("chkedtShowCurrencyPrice.Properties.Caption");
            chkedtShowCurrencyPrice.CheckedChanged += new System.EventHandler(chkedtShowCurrencyPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioCurrencyPrice
            // 
            resources.ApplyResources(lblSameMarkupRatioCurrencyPrice, "lblSameMarkupRatioCurrencyPrice");
            lblSameMarkupRatioCurrencyPrice.Name = "lblSameMarkupRatioCurrencyPrice";
            // 
            // chkedtBySamePercentageCurrencyPrice
            // 
            resources.ApplyResources(chkedtBySamePercentageCurrencyPrice, "chkedtBySamePercentageCurrencyPrice");
            chkedtBySamePercentageCurrencyPrice.Name = "chkedtBySamePercentageCurrencyPrice";
            chkedtBySamePercentageCurrencyPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageCurrencyPrice.Properties.Caption");
            chkedtBySamePercentageCurrencyPrice.Properties.RadioGroupIndex = 4;
            chkedtBySamePercentageCurrencyPrice.CheckedChanged += new System.EventHandler(chkedtBySamePercentageCurrencyPrice_CheckedChanged);
            // 
            // txtBySamePercentageCurrencyPrice
            // 
            resources.ApplyResources(txtBySamePercentageCurrencyPrice, "txtBySamePercentageCurrencyPrice");
            txtBySamePercentageCurrencyPrice.Name = "txtBySamePercentageCurrencyPrice";
            txtBySamePercentageCurrencyPrice.Properties.Appearance.Options.UseTextOptions = true;
            txtBySamePercentageCurrencyPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtBySamePercentageCurrencyPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtBySamePercentageCurrencyPrice_KeyPress);
            // 
            // chkedtByCurrencyPrice
            // 
            resources.ApplyResources(chkedtByCurrencyPrice, "chkedtByCurrencyPrice");
            chkedtByCurrencyPrice.Name = "chkedtByCurrencyPrice";
            chkedtByCurrencyPrice.Properties.Caption = resources.GetString("chkedtByCurrencyPrice.Properties.Caption");
            chkedtByCurrencyPrice.Properties.RadioGroupIndex = 4;
            chkedtByCurrencyPrice.CheckedChanged += new System.EventHandler(chkedtByCurrencyPrice_CheckedChanged);
            // 
            // chkedtNewCurrencyPrice
            // 
            resources.ApplyResources(chkedtNewCurrencyPrice, "chkedtNewCurrencyPrice");
            chkedtNewCurrencyPrice.Name = "chkedtNewCurrencyPrice";
            chkedtNewCurrencyPrice.Properties.Caption = resources.GetString("chkedtNewCurrencyPrice.Properties.Caption");
            // 
            // panelControl21
            // 
            resources.ApplyResources(panelControl21, "panelControl21");
            panelControl21.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl21.Controls.Add(gctrCurrencyPrice);
            panelControl21.Controls.Add(panelControl22);
            panelControl21.Name = "panelControl21";
            // 
            // gctrCurrencyPrice
            // 
            resources.ApplyResources(gctrCurrencyPrice, "gctrCurrencyPrice");
            gctrCurrencyPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrCurrencyPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrCurrencyPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrCurrencyPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrCurrencyPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gctrCurrencyPrice.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrCurrencyPrice.EmbeddedNavigator.Margin")));
            gctrCurrencyPrice.MainView = gridView8;
            gctrCurrencyPrice.Name = "gctrCurrencyPrice";
            gctrCurrencyPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit9 });
            gctrCurrencyPrice.UseEmbeddedNavigator = true;
            gctrCurrencyPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView8 });
            // 
            // gridView8
            // 
            gridView8.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn9, gridColumn10, gridColumn11, gridColumn12 });
            gridView8.GridControl = gctrCurrencyPrice;
            gridView8.Name = "gridView8";
            gridView8.OptionsBehavior.AllowIncrementalSearch = true;
            gridView8.OptionsView.ShowGroupPanel = false;
            gridView8.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(gridView8_BeforeLeaveRow);
            // 
            // gridColumn9
            // 
            gridColumn9.ColumnEdit = repositoryItemCheckEdit9;
            gridColumn9.FieldName = "ToBeUpdate";
            gridColumn9.Name = "gridColumn9";
            resources.ApplyResources(gridColumn9, "gridColumn9");
            // 
            // repositoryItemCheckEdit9
            // 
            resources.ApplyResources(repositoryItemCheckEdit9, "repositoryItemCheckEdit9");
            repositoryItemCheckEdit9.Name = "repositoryItemCheckEdit9";
            repositoryItemCheckEdit9.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // gridColumn10
            // 
            resources.ApplyResources(gridColumn10, "gridColumn10");
            gridColumn10.FieldName = "CurrencyCode";
            gridColumn10.Name = "gridColumn10";
            gridColumn10.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn11
            // 
            resources.ApplyResources(gridColumn11, "gridColumn11");
            gridColumn11.FieldName = "CurrencyWord";
            gridColumn11.Name = "gridColumn11";
            gridColumn11.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn12
            // 
            resources.ApplyResources(gridColumn12, "gridColumn12");
            gridColumn12.FieldName = "MarkupRatio";
            gridColumn12.Name = "gridColumn12";
            // 
            // panelControl22
            // 
            panelControl22.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl22.Controls.Add(sbtnUncheckAllCurrencyPrice);
            panelControl22.Controls.Add(sbtnCheckAllCurrencyPrice);
            resources.ApplyResources(panelControl22, "panelControl22");
            panelControl22.Name = "panelControl22";
            // 
            // sbtnUncheckAllCurrencyPrice
            // 
            resources.ApplyResources(sbtnUncheckAllCurrencyPrice, "sbtnUncheckAllCurrencyPrice");
            sbtnUncheckAllCurrencyPrice.Name = "sbtnUncheckAllCurrencyPrice";
            sbtnUncheckAllCurrencyPrice.Click += new System.EventHandler(sbtnUncheckAllCurrencyPrice_Click);
            // 
            // sbtnCheckAllCurrencyPrice
            // 
            resources.ApplyResources(sbtnCheckAllCurrencyPrice, "sbtnCheckAllCurrencyPrice");
            sbtnCheckAllCurrencyPrice.Name = "sbtnCheckAllCurrencyPrice";
            sbtnCheckAllCurrencyPrice.Click += new System.EventHandler(sbtnCheckAllCurrencyPrice_Click);
            // 
            // xtraTabPage5
            // 
            xtraTabPage5.Controls.Add(panelControl14);
            resources.ApplyResources(xtraTabPage5, "xtraTabPage5");
            xtraTabPage5.Name = "xtraTabPage5";
            // 
            // panelControl14
            // 
            panelControl14.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl14.Controls.Add(chkedtBySamePercentageMemberPrice);
            panelControl14.Controls.Add(chkedtByMemberPrice);
            panelControl14.Controls.Add(chkedtShowMemberPrice);
            panelControl14.Controls.Add(lblSameMarkupRatioMemberPrice);
            panelControl14.Controls.Add(txtBySamePercentageMemberPrice);
            panelControl14.Controls.Add(chkedtNewMemberPrice);
            panelControl14.Controls.Add(panelControl15);
            resources.ApplyResources(panelControl14, "panelControl14");
            panelControl14.Name = "panelControl14";
            // 
            // chkedtBySamePercentageMemberPrice
            // 
            resources.ApplyResources(chkedtBySamePercentageMemberPrice, "chkedtBySamePercentageMemberPrice");
            chkedtBySamePercentageMemberPrice.Name = "chkedtBySamePercentageMemberPrice";
            chkedtBySamePercentageMemberPrice.Properties.Caption = resources.GetString("chkedtBySamePercentageMemberPrice.Properties.Caption");
            chkedtBySamePercentageMemberPrice.Properties.RadioGroupIndex = 6;
            chkedtBySamePercentageMemberPrice.CheckedChanged += new System.EventHandler(chkedtBySamePercentageMemberPrice_CheckedChanged);
            chkedtBySamePercentageMemberPrice.Click += new System.EventHandler(chkedtBySamePercentageMemberPrice_CheckedChanged);
            // 
            // chkedtByMemberPrice
            // 
            resources.ApplyResources(chkedtByMemberPrice, "chkedtByMemberPrice");
            chkedtByMemberPrice.Name = "chkedtByMemberPrice";
            chkedtByMemberPrice.Properties.Caption = resources.GetString("chkedtByMemberPrice.Properties.Caption");
            chkedtByMemberPrice.Properties.RadioGroupIndex = 6;
            chkedtByMemberPrice.TabStop = false;
            chkedtByMemberPrice.CheckedChanged += new System.EventHandler(chkedtByMemberPrice_CheckedChanged);
            // 
            // chkedtShowMemberPrice
            // 
            resources.ApplyResources(chkedtShowMemberPrice, "chkedtShowMemberPrice");
            chkedtShowMemberPrice.Name = "chkedtShowMemberPrice";
            chkedtShowMemberPrice.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtShowMemberPrice.Properties.Appearance.Font")));
            chkedtShowMemberPrice.Properties.Appearance.Options.UseFont = true;
            chkedtShowMemberPrice.Properties.Caption = resources.GetString("chkedtShowMemberPrice.Properties.Caption");
            chkedtShowMemberPrice.CheckedChanged += new System.EventHandler(chkedtShowMemberPrice_CheckedChanged);
            // 
            // lblSameMarkupRatioMemberPrice
            // 
            resources.ApplyResources(lblSameMarkupRatioMemberPrice, "lblSameMarkupRatioMemberPrice");
            lblSameMarkupRatioMemberPrice.Name = "lblSameMarkupRatioMemberPrice";
            // 
            // txtBySamePercentageMemberPrice
            // 
            resources.ApplyResources(txtBySamePercentageMemberPrice, "txtBySamePercentageMemberPrice");
            txtBySamePercentageMemberPrice.Name = "txtBySamePercentageMemberPrice";
            txtBySamePercentageMemberPrice.Properties.Appearance.Options.UseTextOptions = true;
            txtBySamePercentageMemberPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtBySamePercentageMemberPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtBySamePercentageMemberPrice_KeyPress);
            // 
            // chkedtNewMemberPrice
            // 
            resources.ApplyResources(chkedtNewMemberPrice, "chkedtNewMemberPrice");
            chkedtNewMemberPrice.Name = "chkedtNewMemberPrice";
            chkedtNewMemberPrice.Properties.Caption = resources.GetString("chkedtNewMemberPrice.Properties.Caption");
            // 
            // panelControl15
            // 
            resources.ApplyResources(panelControl15, "panelControl15");
            panelControl15.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl15.Controls.Add(gctrMemberPrice);
            panelControl15.Controls.Add(panelControl19);
            panelControl15.Name = "panelControl15";
            // 
            // gctrMemberPrice
            // 
            resources.ApplyResources(gctrMemberPrice, "gctrMemberPrice");
            gctrMemberPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrMemberPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrMemberPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrMemberPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrMemberPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gctrMemberPrice.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gctrMemberPrice.EmbeddedNavigator.Margin")));
            gctrMemberPrice.MainView = gridView6;
            gctrMemberPrice.Name = "gctrMemberPrice";
            gctrMemberPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit8 });
            gctrMemberPrice.UseEmbeddedNavigator = true;
            gctrMemberPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView6 });
            // 
            // gridView6
            // 
            gridView6.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn5, gridColumn6, gridColumn7, gridColumn8 });
            gridView6.GridControl = gctrMemberPrice;
            gridView6.Name = "gridView6";
            gridView6.OptionsBehavior.AllowIncrementalSearch = true;
            gridView6.OptionsView.ShowGroupPanel = false;
            gridView6.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(gridView6_BeforeLeaveRow);
            // 
            // gridColumn5
            // 
            gridColumn5.ColumnEdit = repositoryItemCheckEdit8;
            gridColumn5.FieldName = "ToBeUpdate";
            gridColumn5.Name = "gridColumn5";
            resources.ApplyResources(gridColumn5, "gridColumn5");
            // 
            // repositoryItemCheckEdit8
            // 
            resources.ApplyResources(repositoryItemCheckEdit8, "repositoryItemCheckEdit8");
            repositoryItemCheckEdit8.Name = "repositoryItemCheckEdit8";
            repositoryItemCheckEdit8.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // gridColumn6
            // 
            resources.ApplyResources(gridColumn6, "gridColumn6");
            gridColumn6.FieldName = "MemberNo";
            gridColumn6.Name = "gridColumn6";
            gridColumn6.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn7
            // 
            resources.ApplyResources(gridColumn7, "gridColumn7");
            gridColumn7.FieldName = "Description";
            gridColumn7.Name = "gridColumn7";
            gridColumn7.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn8
            // 
            resources.ApplyResources(gridColumn8, "gridColumn8");
            gridColumn8.FieldName = "MarkupRatio";
            gridColumn8.Name = "gridColumn8";
            // 
            // panelControl19
            // 
            panelControl19.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl19.Controls.Add(sbtnUncheckAllMemberPrice);
            panelControl19.Controls.Add(sbtnCheckAllMemberPrice);
            resources.ApplyResources(panelControl19, "panelControl19");
            panelControl19.Name = "panelControl19";
            // 
            // sbtnUncheckAllMemberPrice
            // 
            resources.ApplyResources(sbtnUncheckAllMemberPrice, "sbtnUncheckAllMemberPrice");
            sbtnUncheckAllMemberPrice.Name = "sbtnUncheckAllMemberPrice";
            sbtnUncheckAllMemberPrice.Click += new System.EventHandler(sbtnUncheckAllMemberPrice_Click);
            // 
            // sbtnCheckAllMemberPrice
            // 
            resources.ApplyResources(sbtnCheckAllMemberPrice, "sbtnCheckAllMemberPrice");
            sbtnCheckAllMemberPrice.Name = "sbtnCheckAllMemberPrice";
            sbtnCheckAllMemberPrice.Click += new System.EventHandler(sbtnCheckAllMemberPrice_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(sbtnClose, "sbtnClose");
            sbtnClose.Name = "sbtnClose";
            sbtnClose.Click += new System.EventHandler(sbtnClose_Click);
            // 
            // sbtnNext
            // 
            resources.ApplyResources(sbtnNext, "sbtnNext");
            sbtnNext.Name = "sbtnNext";
            sbtnNext.Click += new System.EventHandler(sbtnNext_Click);
            // 
            // sbtnBack
            // 
            resources.ApplyResources(sbtnBack, "sbtnBack");
            sbtnBack.Name = "sbtnBack";
            sbtnBack.Click += new System.EventHandler(sbtnBack_Click);
            // 
            // panelControl2
            // 
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(sbtnNext);
            panelControl2.Controls.Add(sbtnBack);
            panelControl2.Controls.Add(sbtnClose);
            panelControl2.Controls.Add(sbtnUpdate);
            resources.ApplyResources(panelControl2, "panelControl2");
            panelControl2.Name = "panelControl2";
            // 
            // sbtnUpdate
            // 
            resources.ApplyResources(sbtnUpdate, "sbtnUpdate");
            sbtnUpdate.Name = "sbtnUpdate";
            sbtnUpdate.Click += new System.EventHandler(sbtnUpdate_Click);
            // 
            // spinEdit
            // 
            resources.ApplyResources(spinEdit, "spinEdit");
            spinEdit.Name = "spinEdit";
            spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            // 
            // colMarkupRatio5
            // 
            resources.ApplyResources(colMarkupRatio5, "colMarkupRatio5");
            colMarkupRatio5.FieldName = "MarkupRatio";
            colMarkupRatio5.Name = "colMarkupRatio5";
            // 
            // colCompanyName1
            // 
            resources.ApplyResources(colCompanyName1, "colCompanyName1");
            colCompanyName1.FieldName = "CompanyName";
            colCompanyName1.Name = "colCompanyName1";
            colCompanyName1.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(colCreditorCode, "colCreditorCode");
            colCreditorCode.FieldName = "AccNo";
            colCreditorCode.Name = "colCreditorCode";
            colCreditorCode.OptionsColumn.AllowEdit = false;
            // 
            // colToBeUpdate5
            // 
            colToBeUpdate5.FieldName = "ToBeUpdate";
            colToBeUpdate5.Name = "colToBeUpdate5";
            resources.ApplyResources(colToBeUpdate5, "colToBeUpdate5");
            // 
            // repositoryItemCheckEdit6
            // 
            resources.ApplyResources(repositoryItemCheckEdit6, "repositoryItemCheckEdit6");
            repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            repositoryItemCheckEdit6.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(panelHeader1, "panelHeader1");
            panelHeader1.HelpTopicId = "Global_Price_Change.htm";
            panelHeader1.Name = "panelHeader1";
            // 
            // FormGlobalPriceChange
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(panelControl1);
            Controls.Add(panelControl2);
            Controls.Add(panelHeader1);
            Name = "FormGlobalPriceChange";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl3)).EndInit();
            panelControl3.ResumeLayout(false);
            panelControl3.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panelPriceRange.ResumeLayout(false);
            panelPriceRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtToPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtFromPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtUnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditCents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbRound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbCalculateMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtUpToDateCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtStandardSellingPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtRealCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtStandardCost.Properties)).EndInit();
            xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl4)).EndInit();
            panelControl4.ResumeLayout(false);
            panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentagePriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByPriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowPriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentagePriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewPriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl10)).EndInit();
            panelControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gctrPriceBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl11)).EndInit();
            panelControl11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl16)).EndInit();
            panelControl16.ResumeLayout(false);
            panelControl16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateStandardPrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateMaxPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateMinPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateMaxSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateMinSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ckEdtUpdateStandardPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowStandardItemPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageStandardPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageStandardPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelItemCode)).EndInit();
            panelItemCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gctrItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl7)).EndInit();
            panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelItemType)).EndInit();
            panelItemType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gctrItemType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl9)).EndInit();
            panelControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelItemGroup)).EndInit();
            panelItemGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gctrItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl6)).EndInit();
            panelControl6.ResumeLayout(false);
            xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl18)).EndInit();
            panelControl18.ResumeLayout(false);
            panelControl18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowSupplierPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageSupplierPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageSupplierPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewSupplierPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl8)).EndInit();
            panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gctrSupplierPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl17)).EndInit();
            panelControl17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkedtBySupplierPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl5)).EndInit();
            panelControl5.ResumeLayout(false);
            panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCustomerPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageCustomerPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageCustomerPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByCustomerPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewCustomerPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl12)).EndInit();
            panelControl12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gctrCustomerPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl13)).EndInit();
            panelControl13.ResumeLayout(false);
            xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl23)).EndInit();
            panelControl23.ResumeLayout(false);
            panelControl23.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowLocationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageLocationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageLocationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewLocationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl24)).EndInit();
            panelControl24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gctrLocationPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl25)).EndInit();
            panelControl25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkedtByLocationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl20)).EndInit();
            panelControl20.ResumeLayout(false);
            panelControl20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCurrencyPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageCurrencyPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageCurrencyPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByCurrencyPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewCurrencyPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl21)).EndInit();
            panelControl21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gctrCurrencyPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl22)).EndInit();
            panelControl22.ResumeLayout(false);
            xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl14)).EndInit();
            panelControl14.ResumeLayout(false);
            panelControl14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtBySamePercentageMemberPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtByMemberPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowMemberPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtBySamePercentageMemberPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtNewMemberPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl15)).EndInit();
            panelControl15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gctrMemberPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl19)).EndInit();
            panelControl19.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
            panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(spinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit6)).EndInit();
            ResumeLayout(false);
        }
    }
}
