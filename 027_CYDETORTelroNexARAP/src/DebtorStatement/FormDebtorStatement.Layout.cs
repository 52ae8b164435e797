/*
 * Builds the debtor statement form: a grid listing debtors with six nested detail views, plus
 * criteria panels, buttons and a menu bar.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.ARAP.DebtorStatement;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
    public partial class FormDebtorStatement : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Paired BeginInit/EndInit calls hold back property application until all of the setup has
        /// run.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDebtorStatement));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode4 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode5 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode6 = new DevExpress.XtraGrid.GridLevelNode();
            gvStatement = new DevExpress.XtraGrid.Views.Grid.GridView();
            colGroupDebtorCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebtorCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocKey1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colRefNo21 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocTypeString1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colSalesAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colChequeNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebit1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDebit1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCredit1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCredit1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAmount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalance1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalBalance1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsBalanceBF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colNPStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            gctrReport = new DevExpress.XtraGrid.GridControl();
            gvKnockOff = new DevExpress.XtraGrid.Views.Grid.GridView();
            colGroupDebtorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebtorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colRefNo22 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocTypeString2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colChequeNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebit2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDebit2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCredit2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCredit2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalance2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalBalance2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colKnockOffDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gvPDCPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            colAccNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colSalesAgent3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrSymbol3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colChequeNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colKnockOffDocNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentAmt3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gvAgingMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            colAccNo4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCompanyName4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDesc24 = new DevExpress.XtraGrid.Columns.GridColumn();
            colRegisterNo4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencySymbol4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencySymbol4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            colPhone14 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAreaCode4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colSalesAgent4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebtorType4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colNatureOfBusiness4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colWebURL4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colEmailAdd4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDisplayTerm4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreditLimit4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingOn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colStatementType4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colOverdueLimit4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsGroupCompany4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colMTDPay4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colPDCheque4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colMTDSPA4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colYTDSPA4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLastPayDate4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLastPayAmount4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLastPayLocalAmount4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging0 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging7 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging8 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging9 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging10 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging11 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging12 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging13 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging14 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging15 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging16 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging17 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging18 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging19 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging20 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging21 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging22 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging23 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging1AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging2AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging3AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging4AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging5AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging6AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging7AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging8AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging9AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging10AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging11AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging12AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging13AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging14AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging15AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging16AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging17AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging18AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging19AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging20AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging21AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging22AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colAging23AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalance4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colTotalOverDue = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingJan = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingFeb = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingMar = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingApr = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingMay = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingJun = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingJul = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingAug = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingSep = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingOct = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingNov = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingDec = new DevExpress.XtraGrid.Columns.GridColumn();
            gvAgingDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            colGroupDebtorCode5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebtorCode5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocDate5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDueDate5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocNo5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colSalesAgent5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrCode5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocType5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDisplayTerm5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colOutstanding5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging0 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging7 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging8 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging9 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging10 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging11 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging12 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging13 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging14 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging15 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging16 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging17 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging18 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging19 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging20 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging21 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging22 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging23 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging1AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging2AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging3AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging4AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging5AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging6AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging7AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging8AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging9AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging10AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging11AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging12AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging13AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging14AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging15AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging16AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging17AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging18AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging19AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging20AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging21AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging22AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailAging23AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsOverDue = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gvPDCRefund = new DevExpress.XtraGrid.Views.Grid.GridView();
            colDebtorCode6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocNo6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocDate6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyCode6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colSalesAgent6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrSymbol6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colChequeNo6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colKnockOffDocNo6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentAmt6 = new DevExpress.XtraGrid.Columns.GridColumn();
            gvDebtor = new DevExpress.XtraGrid.Views.Grid.GridView();
            colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebtorAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            colStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyWord = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyWord2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalanceInEnglish = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalanceInBahasa = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalanceInChineseSimp = new DevExpress.XtraGrid.Columns.GridColumn();
            colBalanceInChineseTrad = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalBalanceInEnglish = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalBalanceInBahasa = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalBalanceInChineseSimp = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalBalanceInChineseTrad = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyInEnglish = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyInBahasa = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyInChineseSimp = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyInChineseTrad = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyInEnglish = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyInBahasa = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyInChineseSimp = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyInChineseTrad = new DevExpress.XtraGrid.Columns.GridColumn();
            pnAdvancedCriteria = new DevExpress.XtraEditors.PanelControl();
            gbOther = new DevExpress.XtraEditors.GroupControl();
            chkedtShowPaidTransaction = new DevExpress.XtraEditors.CheckEdit();
            chkedtIncludeZeroAmount = new DevExpress.XtraEditors.CheckEdit();
            label16 = new System.Windows.Forms.Label();
            cbZeroBalance = new DevExpress.XtraEditors.ComboBoxEdit();
            pnOtherBottom = new DevExpress.XtraEditors.PanelControl();
            chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            label10 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            cbNormalKnockOff = new DevExpress.XtraEditors.ComboBoxEdit();
            cbStatementType = new DevExpress.XtraEditors.ComboBoxEdit();
            chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            gbReport = new DevExpress.XtraEditors.GroupControl();
            chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            label7 = new System.Windows.Forms.Label();
            cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            gbFilter = new DevExpress.XtraEditors.GroupControl();
            dateEditTo = new DevExpress.XtraEditors.DateEdit();
            label8 = new System.Windows.Forms.Label();
            ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            label1 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            label6 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            label3 = new System.Windows.Forms.Label();
            dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            lblCurrencyCode = new System.Windows.Forms.Label();
            ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            tabResult = new DevExpress.XtraTab.XtraTabPage();
            tabCriteria = new DevExpress.XtraTab.XtraTabPage();
            memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            popupMenuReport = new DevExpress.XtraBars.PopupMenu(components);
            barbtnViewSourceDoc = new DevExpress.XtraBars.BarButtonItem();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            barbtnSwitchOptions = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            panelMiddle = new DevExpress.XtraEditors.PanelControl();
            panelBottom = new DevExpress.XtraEditors.PanelControl();
            sbtnBatchMail = new DevExpress.XtraEditors.SimpleButton();
            sbtnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            sbtnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            pnBasicCriteria = new DevExpress.XtraEditors.PanelControl();
            sbtnMoreOptions = new DevExpress.XtraEditors.SimpleButton();
            groupControl3 = new DevExpress.XtraEditors.GroupControl();
            label12 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            cbNormalKnockOff2 = new DevExpress.XtraEditors.ComboBoxEdit();
            cbStatementType2 = new DevExpress.XtraEditors.ComboBoxEdit();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            chkedtShowCriteria2 = new DevExpress.XtraEditors.CheckEdit();
            label11 = new System.Windows.Forms.Label();
            cbSortBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            dateEditTo2 = new DevExpress.XtraEditors.DateEdit();
            label5 = new System.Windows.Forms.Label();
            ucDebtorSelector2 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            dateEditFrom2 = new DevExpress.XtraEditors.DateEdit();
            panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(gvStatement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvKnockOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvPDCPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvAgingMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvAgingDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvPDCRefund)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvDebtor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnAdvancedCriteria)).BeginInit();
            pnAdvancedCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gbOther)).BeginInit();
            gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowPaidTransaction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtIncludeZeroAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnOtherBottom)).BeginInit();
            pnOtherBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbNormalKnockOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbStatementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gbReport)).BeginInit();
            gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gbFilter)).BeginInit();
            gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabControl1)).BeginInit();
            tabControl1.SuspendLayout();
            tabResult.SuspendLayout();
            tabCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenuReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelMiddle)).BeginInit();
            panelMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelBottom)).BeginInit();
            panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnBasicCriteria)).BeginInit();
            pnBasicCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl3)).BeginInit();
            groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cbNormalKnockOff2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbStatementType2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCriteria2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbSortBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dateEditTo2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditTo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditFrom2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditFrom2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvStatement
            // 
            gvStatement.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colGroupDebtorCode1, colDebtorCode1, colDocKey1, colDocDate1, colDocNo1, colRefNo21, colDocTypeString1,
                colSalesAgent1, colDescription1, colChequeNo1, colCurrencyCode1, colDebit1, colLocalDebit1, colCredit1,
                colLocalCredit1, colAmount1, colBalance1, colLocalBalance1, colDocType1, colIsBalanceBF1, colNPStatus });
            gvStatement.GridControl = gctrReport;
            gvStatement.Name = "gvStatement";
            gvStatement.OptionsBehavior.Editable = false;
            gvStatement.OptionsCustomization.AllowSort = false;
            gvStatement.OptionsDetail.AllowZoomDetail = false;
            gvStatement.OptionsDetail.ShowDetailTabs = false;
            gvStatement.OptionsPrint.ExpandAllDetails = true;
            gvStatement.OptionsPrint.PrintDetails = true;
            gvStatement.OptionsView.EnableAppearanceEvenRow = true;
            gvStatement.OptionsView.EnableAppearanceOddRow = true;
            gvStatement.OptionsView.ShowGroupPanel = false;
            gvStatement.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gvStatement_FocusedRowChanged);
            gvStatement.DoubleClick += new System.EventHandler(gvStatement_DoubleClick);
            // 
            // statement columns
            // 
            resources.ApplyResources(colGroupDebtorCode1, "colGroupDebtorCode1");
            colGroupDebtorCode1.FieldName = "GroupDebtorCode";
            colGroupDebtorCode1.Name = "colGroupDebtorCode1";
            resources.ApplyResources(colDebtorCode1, "colDebtorCode1");
            colDebtorCode1.FieldName = "DebtorCode";
            colDebtorCode1.Name = "colDebtorCode1";
            resources.ApplyResources(colDocKey1, "colDocKey1");
            colDocKey1.FieldName = "DocKey";
            colDocKey1.Name = "colDocKey1";
            resources.ApplyResources(colDocDate1, "colDocDate1");
            colDocDate1.FieldName = "DocDate";
            colDocDate1.Name = "colDocDate1";
            resources.ApplyResources(colDocNo1, "colDocNo1");
            colDocNo1.FieldName = "DocNo";
            colDocNo1.Name = "colDocNo1";
            resources.ApplyResources(colRefNo21, "colRefNo21");
            colRefNo21.FieldName = "RefNo2";
            colRefNo21.Name = "colRefNo21";
            resources.ApplyResources(colDocTypeString1, "colDocTypeString1");
            colDocTypeString1.FieldName = "DocTypeString";
            colDocTypeString1.Name = "colDocTypeString1";
            resources.ApplyResources(colSalesAgent1, "colSalesAgent1");
            colSalesAgent1.FieldName = "SalesAgent";
            colSalesAgent1.Name = "colSalesAgent1";
            resources.ApplyResources(colDescription1, "colDescription1");
            colDescription1.FieldName = "Description";
            colDescription1.Name = "colDescription1";
            resources.ApplyResources(colChequeNo1, "colChequeNo1");
            colChequeNo1.FieldName = "ChequeNo";
            colChequeNo1.Name = "colChequeNo1";
            resources.ApplyResources(colCurrencyCode1, "colCurrencyCode1");
            colCurrencyCode1.FieldName = "CurrencyCode";
            colCurrencyCode1.Name = "colCurrencyCode1";
            resources.ApplyResources(colDebit1, "colDebit1");
            colDebit1.FieldName = "Debit";
            colDebit1.Name = "colDebit1";
            resources.ApplyResources(colLocalDebit1, "colLocalDebit1");
            colLocalDebit1.FieldName = "LocalDebit";
            colLocalDebit1.Name = "colLocalDebit1";
            resources.ApplyResources(colCredit1, "colCredit1");
            colCredit1.FieldName = "Credit";
            colCredit1.Name = "colCredit1";
            resources.ApplyResources(colLocalCredit1, "colLocalCredit1");
            colLocalCredit1.FieldName = "LocalCredit";
            colLocalCredit1.Name = "colLocalCredit1";
            resources.ApplyResources(colAmount1, "colAmount1");
            colAmount1.FieldName = "Amount";
            colAmount1.Name = "colAmount1";
            resources.ApplyResources(colBalance1, "colBalance1");
            colBalance1.FieldName = "Balance";
            colBalance1.Name = "colBalance1";
            resources.ApplyResources(colLocalBalance1, "colLocalBalance1");
            colLocalBalance1.FieldName = "LocalBalance";
            colLocalBalance1.Name = "colLocalBalance1";
            resources.ApplyResources(colDocType1, "colDocType1");
            colDocType1.FieldName = "DocType";
            colDocType1.Name = "colDocType1";
            resources.ApplyResources(colIsBalanceBF1, "colIsBalanceBF1");
            colIsBalanceBF1.FieldName = "IsBalanceBF";
            colIsBalanceBF1.Name = "colIsBalanceBF1";
            resources.ApplyResources(colNPStatus, "colNPStatus");
            colNPStatus.FieldName = "NPStatus";
            colNPStatus.Name = "colNPStatus";
            colNPStatus.OptionsColumn.AllowEdit = false;
            // 
            // gctrReport
            // 
            resources.ApplyResources(gctrReport, "gctrReport");
            gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = gvStatement;
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.LevelTemplate = gvKnockOff;
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode3.LevelTemplate = gvPDCPayment;
            gridLevelNode3.RelationName = "Level3";
            gridLevelNode4.LevelTemplate = gvAgingMaster;
            gridLevelNode4.RelationName = "Level4";
            gridLevelNode5.LevelTemplate = gvAgingDetail;
            gridLevelNode5.RelationName = "Level5";
            gridLevelNode6.LevelTemplate = gvPDCRefund;
            gridLevelNode6.RelationName = "Level6";
            gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
                gridLevelNode1, gridLevelNode2, gridLevelNode3, gridLevelNode4, gridLevelNode5, gridLevelNode6 });
            gctrReport.MainView = gvDebtor;
            gctrReport.Name = "gctrReport";
            gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1 });
            gctrReport.UseEmbeddedNavigator = true;
            gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gvKnockOff, gvPDCPayment, gvAgingMaster, gvAgingDetail, gvPDCRefund, gvDebtor, gvStatement });
            gctrReport.Load += new System.EventHandler(gctrReport_Load);
            // 
            // gvKnockOff
            // 
            gvKnockOff.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colGroupDebtorCode2, colDebtorCode2, colDocKey2, colDocDate2, colDocNo2, colRefNo22, colDocTypeString2,
                colDescription2, colChequeNo2, colCurrencyCode2, colDebit2, colLocalDebit2, colCredit2, colLocalCredit2,
                colAmount2, colBalance2, colLocalBalance2, colDocType2, colKnockOffDocKey2 });
            gvKnockOff.GridControl = gctrReport;
            gvKnockOff.Name = "gvKnockOff";
            gvKnockOff.OptionsBehavior.Editable = false;
            gvKnockOff.OptionsCustomization.AllowSort = false;
            gvKnockOff.OptionsDetail.AllowZoomDetail = false;
            gvKnockOff.OptionsPrint.ExpandAllDetails = true;
            gvKnockOff.OptionsPrint.PrintDetails = true;
            gvKnockOff.OptionsView.ShowGroupPanel = false;
            gvKnockOff.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gvKnockOff_FocusedRowChanged);
            gvKnockOff.DoubleClick += new System.EventHandler(gvKnockOff_DoubleClick);
            // 
            // knock-off columns
            // 
            resources.ApplyResources(colGroupDebtorCode2, "colGroupDebtorCode2");
            colGroupDebtorCode2.FieldName = "GroupDebtorCode";
            colGroupDebtorCode2.Name = "colGroupDebtorCode2";
            resources.ApplyResources(colDebtorCode2, "colDebtorCode2");
            colDebtorCode2.FieldName = "DebtorCode";
            colDebtorCode2.Name = "colDebtorCode2";
            resources.ApplyResources(colDocKey2, "colDocKey2");
            colDocKey2.FieldName = "DocKey";
            colDocKey2.Name = "colDocKey2";
            resources.ApplyResources(colDocDate2, "colDocDate2");
            colDocDate2.FieldName = "DocDate";
            colDocDate2.Name = "colDocDate2";
            resources.ApplyResources(colDocNo2, "colDocNo2");
            colDocNo2.FieldName = "DocNo";
            colDocNo2.Name = "colDocNo2";
            resources.ApplyResources(colRefNo22, "colRefNo22");
            colRefNo22.FieldName = "RefNo2";
            colRefNo22.Name = "colRefNo22";
            resources.ApplyResources(colDocTypeString2, "colDocTypeString2");
            colDocTypeString2.FieldName = "DocTypeString";
            colDocTypeString2.Name = "colDocTypeString2";
            resources.ApplyResources(colDescription2, "colDescription2");
            colDescription2.FieldName = "Description";
            colDescription2.Name = "colDescription2";
            resources.ApplyResources(colChequeNo2, "colChequeNo2");
            colChequeNo2.FieldName = "ChequeNo";
            colChequeNo2.Name = "colChequeNo2";
            resources.ApplyResources(colCurrencyCode2, "colCurrencyCode2");
            colCurrencyCode2.FieldName = "CurrencyCode";
            colCurrencyCode2.Name = "colCurrencyCode2";
            resources.ApplyResources(colDebit2, "colDebit2");
            colDebit2.FieldName = "Debit";
            colDebit2.Name = "colDebit2";
            resources.ApplyResources(colLocalDebit2, "colLocalDebit2");
            colLocalDebit2.FieldName = "LocalDebit";
            colLocalDebit2.Name = "colLocalDebit2";
            resources.ApplyResources(colCredit2, "colCredit2");
            colCredit2.FieldName = "Credit";
            colCredit2.Name = "colCredit2";
            resources.ApplyResources(colLocalCredit2, "colLocalCredit2");
            colLocalCredit2.FieldName = "LocalCredit";
            colLocalCredit2.Name = "colLocalCredit2";
            resources.ApplyResources(colAmount2, "colAmount2");
            colAmount2.FieldName = "Amount";
            colAmount2.Name = "colAmount2";
            resources.ApplyResources(colBalance2, "colBalance2");
            colBalance2.FieldName = "Balance";
            colBalance2.Name = "colBalance2";
            resources.ApplyResources(colLocalBalance2, "colLocalBalance2");
            colLocalBalance2.FieldName = "LocalBalance";
            colLocalBalance2.Name = "colLocalBalance2";
            resources.ApplyResources(colDocType2, "colDocType2");
            colDocType2.FieldName = "DocType";
            colDocType2.Name = "colDocType2";
            resources.ApplyResources(colKnockOffDocKey2, "colKnockOffDocKey2");
            colKnockOffDocKey2.FieldName = "KnockOffDocKey";
            colKnockOffDocKey2.Name = "colKnockOffDocKey2";
            // 
            // gvPDCPayment
            // 
            gvPDCPayment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colAccNo3, colDocNo3, colDocDate3, colCurrCode3, colSalesAgent3, colCurrSymbol3, colChequeNo3,
                colKnockOffDocNo3, colPaymentAmt3 });
            gvPDCPayment.GridControl = gctrReport;
            gvPDCPayment.Name = "gvPDCPayment";
            gvPDCPayment.OptionsBehavior.Editable = false;
            gvPDCPayment.OptionsDetail.AllowZoomDetail = false;
            gvPDCPayment.OptionsPrint.ExpandAllDetails = true;
            gvPDCPayment.OptionsPrint.PrintDetails = true;
            gvPDCPayment.OptionsView.EnableAppearanceEvenRow = true;
            gvPDCPayment.OptionsView.EnableAppearanceOddRow = true;
            gvPDCPayment.OptionsView.ShowGroupPanel = false;
            gvPDCPayment.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gvPDCPayment_FocusedRowChanged);
            gvPDCPayment.DoubleClick += new System.EventHandler(gvPDCPayment_DoubleClick);
            // 
            // post-dated payment columns
            // 
            resources.ApplyResources(colAccNo3, "colAccNo3");
            colAccNo3.FieldName = "DebtorCode";
            colAccNo3.Name = "colAccNo3";
            resources.ApplyResources(colDocNo3, "colDocNo3");
            colDocNo3.FieldName = "DocNo";
            colDocNo3.Name = "colDocNo3";
            resources.ApplyResources(colDocDate3, "colDocDate3");
            colDocDate3.FieldName = "DocDate";
            colDocDate3.Name = "colDocDate3";
            resources.ApplyResources(colCurrCode3, "colCurrCode3");
            colCurrCode3.FieldName = "CurrencyCode";
            colCurrCode3.Name = "colCurrCode3";
            resources.ApplyResources(colSalesAgent3, "colSalesAgent3");
            colSalesAgent3.FieldName = "SalesAgent";
            colSalesAgent3.Name = "colSalesAgent3";
            resources.ApplyResources(colCurrSymbol3, "colCurrSymbol3");
            colCurrSymbol3.FieldName = "CurrencySymbol";
            colCurrSymbol3.Name = "colCurrSymbol3";
            resources.ApplyResources(colChequeNo3, "colChequeNo3");
            colChequeNo3.FieldName = "ChequeNo";
            colChequeNo3.Name = "colChequeNo3";
            resources.ApplyResources(colKnockOffDocNo3, "colKnockOffDocNo3");
            colKnockOffDocNo3.FieldName = "KnockOffDocNo";
            colKnockOffDocNo3.Name = "colKnockOffDocNo3";
            resources.ApplyResources(colPaymentAmt3, "colPaymentAmt3");
            colPaymentAmt3.FieldName = "PaymentAmt";
            colPaymentAmt3.Name = "colPaymentAmt3";
            // 
            // gvAgingMaster
            // 
            gvAgingMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colAccNo4, colCompanyName4, colDesc24, colRegisterNo4, colCurrCode4, colLocalCurrencyCode4, colCurrencySymbol4,
                colLocalCurrencySymbol4, colLocalCurrencyRate, colPhone14, colAreaCode4, colSalesAgent4, colDebtorType4,
                colNatureOfBusiness4, colWebURL4, colEmailAdd4, colDisplayTerm4, colCreditLimit4, colAgingOn4, colStatementType4,
                colOverdueLimit4, colIsGroupCompany4, colMTDPay4, colPDCheque4, colMTDSPA4, colYTDSPA4, colLastPayDate4,
                colLastPayAmount4, colLastPayLocalAmount4, colAging0, colAging1, colAging2, colAging3, colAging4, colAging5,
                colAging6, colAging7, colAging8, colAging9, colAging10, colAging11, colAging12, colAging13, colAging14, colAging15,
                colAging16, colAging17, colAging18, colAging19, colAging20, colAging21, colAging22, colAging23, colAging1AndOver,
                colAging2AndOver, colAging3AndOver, colAging4AndOver, colAging5AndOver, colAging6AndOver, colAging7AndOver,
                colAging8AndOver, colAging9AndOver, colAging10AndOver, colAging11AndOver, colAging12AndOver, colAging13AndOver,
                colAging14AndOver, colAging15AndOver, colAging16AndOver, colAging17AndOver, colAging18AndOver, colAging19AndOver,
                colAging20AndOver, colAging21AndOver, colAging22AndOver, colAging23AndOver, colBalance4, colTotalOverDue,
                colAgingJan, colAgingFeb, colAgingMar, colAgingApr, colAgingMay, colAgingJun, colAgingJul, colAgingAug,
                colAgingSep, colAgingOct, colAgingNov, colAgingDec });
            gvAgingMaster.GridControl = gctrReport;
            gvAgingMaster.Name = "gvAgingMaster";
            gvAgingMaster.OptionsBehavior.AllowIncrementalSearch = true;
            gvAgingMaster.OptionsBehavior.Editable = false;
            gvAgingMaster.OptionsDetail.AllowZoomDetail = false;
            gvAgingMaster.OptionsPrint.ExpandAllDetails = true;
            gvAgingMaster.OptionsPrint.PrintDetails = true;
            gvAgingMaster.OptionsView.EnableAppearanceEvenRow = true;
            gvAgingMaster.OptionsView.EnableAppearanceOddRow = true;
            gvAgingMaster.OptionsView.ShowGroupPanel = false;
            // 
            // aging master columns
            // 
            resources.ApplyResources(colAccNo4, "colAccNo4");
            colAccNo4.FieldName = "AccNo";
            colAccNo4.Name = "colAccNo4";
            resources.ApplyResources(colCompanyName4, "colCompanyName4");
            colCompanyName4.FieldName = "CompanyName";
            colCompanyName4.Name = "colCompanyName4";
            resources.ApplyResources(colDesc24, "colDesc24");
            colDesc24.FieldName = "Desc2";
            colDesc24.Name = "colDesc24";
            resources.ApplyResources(colRegisterNo4, "colRegisterNo4");
            colRegisterNo4.FieldName = "RegisterNo";
            colRegisterNo4.Name = "colRegisterNo4";
            resources.ApplyResources(colCurrCode4, "colCurrCode4");
            colCurrCode4.FieldName = "CurrencyCode";
            colCurrCode4.Name = "colCurrCode4";
            resources.ApplyResources(colLocalCurrencyCode4, "colLocalCurrencyCode4");
            colLocalCurrencyCode4.FieldName = "LocalCurrencyCode";
            colLocalCurrencyCode4.Name = "colLocalCurrencyCode4";
            resources.ApplyResources(colCurrencySymbol4, "colCurrencySymbol4");
            colCurrencySymbol4.FieldName = "CurrencySymbol";
            colCurrencySymbol4.Name = "colCurrencySymbol4";
            resources.ApplyResources(colLocalCurrencySymbol4, "colLocalCurrencySymbol4");
            colLocalCurrencySymbol4.FieldName = "LocalCurrencySymbol";
            colLocalCurrencySymbol4.Name = "colLocalCurrencySymbol4";
            resources.ApplyResources(colLocalCurrencyRate, "colLocalCurrencyRate");
            colLocalCurrencyRate.FieldName = "LocalCurrencyRate";
            colLocalCurrencyRate.Name = "colLocalCurrencyRate";
            resources.ApplyResources(colPhone14, "colPhone14");
            colPhone14.FieldName = "Phone1";
            colPhone14.Name = "colPhone14";
            resources.ApplyResources(colAreaCode4, "colAreaCode4");
            colAreaCode4.FieldName = "AreaCode";
            colAreaCode4.Name = "colAreaCode4";
            resources.ApplyResources(colSalesAgent4, "colSalesAgent4");
            colSalesAgent4.FieldName = "SalesAgent";
            colSalesAgent4.Name = "colSalesAgent4";
            resources.ApplyResources(colDebtorType4, "colDebtorType4");
            colDebtorType4.FieldName = "DebtorType";
            colDebtorType4.Name = "colDebtorType4";
            resources.ApplyResources(colNatureOfBusiness4, "colNatureOfBusiness4");
            colNatureOfBusiness4.FieldName = "NatureOfBusiness";
            colNatureOfBusiness4.Name = "colNatureOfBusiness4";
            resources.ApplyResources(colWebURL4, "colWebURL4");
            colWebURL4.FieldName = "WebURL";
            colWebURL4.Name = "colWebURL4";
            resources.ApplyResources(colEmailAdd4, "colEmailAdd4");
            colEmailAdd4.FieldName = "EmailAddress";
            colEmailAdd4.Name = "colEmailAdd4";
            resources.ApplyResources(colDisplayTerm4, "colDisplayTerm4");
            colDisplayTerm4.FieldName = "DisplayTerm";
            colDisplayTerm4.Name = "colDisplayTerm4";
            resources.ApplyResources(colCreditLimit4, "colCreditLimit4");
            colCreditLimit4.FieldName = "CreditLimit";
            colCreditLimit4.Name = "colCreditLimit4";
            resources.ApplyResources(colAgingOn4, "colAgingOn4");
            colAgingOn4.FieldName = "AgingOn";
            colAgingOn4.Name = "colAgingOn4";
            resources.ApplyResources(colStatementType4, "colStatementType4");
            colStatementType4.FieldName = "StatementType";
            colStatementType4.Name = "colStatementType4";
            resources.ApplyResources(colOverdueLimit4, "colOverdueLimit4");
            colOverdueLimit4.FieldName = "OverdueLimit";
            colOverdueLimit4.Name = "colOverdueLimit4";
            resources.ApplyResources(colIsGroupCompany4, "colIsGroupCompany4");
            colIsGroupCompany4.FieldName = "IsGroupCompany";
            colIsGroupCompany4.Name = "colIsGroupCompany4";
            resources.ApplyResources(colMTDPay4, "colMTDPay4");
            colMTDPay4.FieldName = "MTDPay";
            colMTDPay4.Name = "colMTDPay4";
            resources.ApplyResources(colPDCheque4, "colPDCheque4");
            colPDCheque4.FieldName = "PDCheque";
            colPDCheque4.Name = "colPDCheque4";
            resources.ApplyResources(colMTDSPA4, "colMTDSPA4");
            colMTDSPA4.FieldName = "MTDSPA";
            colMTDSPA4.Name = "colMTDSPA4";
            resources.ApplyResources(colYTDSPA4, "colYTDSPA4");
            colYTDSPA4.FieldName = "YTDSPA";
            colYTDSPA4.Name = "colYTDSPA4";
            resources.ApplyResources(colLastPayDate4, "colLastPayDate4");
            colLastPayDate4.FieldName = "LastPayDate";
            colLastPayDate4.Name = "colLastPayDate4";
            resources.ApplyResources(colLastPayAmount4, "colLastPayAmount4");
            colLastPayAmount4.FieldName = "LastPayAmount";
            colLastPayAmount4.Name = "colLastPayAmount4";
            resources.ApplyResources(colLastPayLocalAmount4, "colLastPayLocalAmount4");
            colLastPayLocalAmount4.FieldName = "LastPayLocalAmount";
            colLastPayLocalAmount4.Name = "colLastPayLocalAmount4";
            resources.ApplyResources(colAging0, "colAging0");
            colAging0.FieldName = "Aging0";
            colAging0.Name = "colAging0";
            resources.ApplyResources(colAging1, "colAging1");
            colAging1.DisplayFormat.FormatString = "#.##";
            colAging1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging1.FieldName = "Aging1";
            colAging1.Name = "colAging1";
            resources.ApplyResources(colAging2, "colAging2");
            colAging2.FieldName = "Aging2";
            colAging2.Name = "colAging2";
            resources.ApplyResources(colAging3, "colAging3");
            colAging3.FieldName = "Aging3";
            colAging3.Name = "colAging3";
            resources.ApplyResources(colAging4, "colAging4");
            colAging4.FieldName = "Aging4";
            colAging4.Name = "colAging4";
            resources.ApplyResources(colAging5, "colAging5");
            colAging5.FieldName = "Aging5";
            colAging5.Name = "colAging5";
            resources.ApplyResources(colAging6, "colAging6");
            colAging6.FieldName = "Aging6";
            colAging6.Name = "colAging6";
            resources.ApplyResources(colAging7, "colAging7");
            colAging7.FieldName = "Aging7";
            colAging7.Name = "colAging7";
            resources.ApplyResources(colAging8, "colAging8");
            colAging8.FieldName = "Aging8";
            colAging8.Name = "colAging8";
            resources.ApplyResources(colAging9, "colAging9");
            colAging9.FieldName = "Aging9";
            colAging9.Name = "colAging9";
            resources.ApplyResources(colAging10, "colAging10");
            colAging10.FieldName = "Aging10";
            colAging10.Name = "colAging10";
            resources.ApplyResources(colAging11, "colAging11");
            colAging11.FieldName = "Aging11";
            colAging11.Name = "colAging11";
            resources.ApplyResources(colAging12, "colAging12");
            colAging12.FieldName = "Aging12";
            colAging12.Name = "colAging12";
            resources.ApplyResources(colAging13, "colAging13");
            colAging13.FieldName = "Aging13";
            colAging13.Name = "colAging13";
            resources.ApplyResources(colAging14, "colAging14");
            colAging14.FieldName = "Aging14";
            colAging14.Name = "colAging14";
            resources.ApplyResources(colAging15, "colAging15");
            colAging15.FieldName = "Aging15";
            colAging15.Name = "colAging15";
            resources.ApplyResources(colAging16, "colAging16");
            colAging16.FieldName = "Aging16";
            colAging16.Name = "colAging16";
            resources.ApplyResources(colAging17, "colAging17");
            colAging17.FieldName = "Aging17";
            colAging17.Name = "colAging17";
            resources.ApplyResources(colAging18, "colAging18");
            colAging18.FieldName = "Aging18";
            colAging18.Name = "colAging18";
            resources.ApplyResources(colAging19, "colAging19");
            colAging19.FieldName = "Aging19";
            colAging19.Name = "colAging19";
            resources.ApplyResources(colAging20, "colAging20");
            colAging20.FieldName = "Aging20";
            colAging20.Name = "colAging20";
            resources.ApplyResources(colAging21, "colAging21");
            colAging21.FieldName = "Aging21";
            colAging21.Name = "colAging21";
            resources.ApplyResources(colAging22, "colAging22");
            colAging22.FieldName = "Aging22";
            colAging22.Name = "colAging22";
            resources.ApplyResources(colAging23, "colAging23");
            colAging23.FieldName = "Aging23";
            colAging23.Name = "colAging23";
            resources.ApplyResources(colAging1AndOver, "colAging1AndOver");
            colAging1AndOver.FieldName = "Aging1AndOver";
            colAging1AndOver.Name = "colAging1AndOver";
            resources.ApplyResources(colAging2AndOver, "colAging2AndOver");
            colAging2AndOver.FieldName = "Aging2AndOver";
            colAging2AndOver.Name = "colAging2AndOver";
            resources.ApplyResources(colAging3AndOver, "colAging3AndOver");
            colAging3AndOver.FieldName = "Aging3AndOver";
            colAging3AndOver.Name = "colAging3AndOver";
            resources.ApplyResources(colAging4AndOver, "colAging4AndOver");
            colAging4AndOver.FieldName = "Aging4AndOver";
            colAging4AndOver.Name = "colAging4AndOver";
            resources.ApplyResources(colAging5AndOver, "colAging5AndOver");
            colAging5AndOver.FieldName = "Aging5AndOver";
            colAging5AndOver.Name = "colAging5AndOver";
            resources.ApplyResources(colAging6AndOver, "colAging6AndOver");
            colAging6AndOver.FieldName = "Aging6AndOver";
            colAging6AndOver.Name = "colAging6AndOver";
            resources.ApplyResources(colAging7AndOver, "colAging7AndOver");
            colAging7AndOver.FieldName = "Aging7AndOver";
            colAging7AndOver.Name = "colAging7AndOver";
            resources.ApplyResources(colAging8AndOver, "colAging8AndOver");
            colAging8AndOver.FieldName = "Aging8AndOver";
            colAging8AndOver.Name = "colAging8AndOver";
            resources.ApplyResources(colAging9AndOver, "colAging9AndOver");
            colAging9AndOver.FieldName = "Aging9AndOver";
            colAging9AndOver.Name = "colAging9AndOver";
            resources.ApplyResources(colAging10AndOver, "colAging10AndOver");
            colAging10AndOver.FieldName = "Aging10AndOver";
            colAging10AndOver.Name = "colAging10AndOver";
            resources.ApplyResources(colAging11AndOver, "colAging11AndOver");
            colAging11AndOver.FieldName = "Aging11AndOver";
            colAging11AndOver.Name = "colAging11AndOver";
            resources.ApplyResources(colAging12AndOver, "colAging12AndOver");
            colAging12AndOver.FieldName = "Aging12AndOver";
            colAging12AndOver.Name = "colAging12AndOver";
            resources.ApplyResources(colAging13AndOver, "colAging13AndOver");
            colAging13AndOver.FieldName = "Aging13AndOver";
            colAging13AndOver.Name = "colAging13AndOver";
            resources.ApplyResources(colAging14AndOver, "colAging14AndOver");
            colAging14AndOver.FieldName = "Aging14AndOver";
            colAging14AndOver.Name = "colAging14AndOver";
            resources.ApplyResources(colAging15AndOver, "colAging15AndOver");
            colAging15AndOver.FieldName = "Aging15AndOver";
            colAging15AndOver.Name = "colAging15AndOver";
            resources.ApplyResources(colAging16AndOver, "colAging16AndOver");
            colAging16AndOver.FieldName = "Aging16AndOver";
            colAging16AndOver.Name = "colAging16AndOver";
            resources.ApplyResources(colAging17AndOver, "colAging17AndOver");
            colAging17AndOver.FieldName = "Aging17AndOver";
            colAging17AndOver.Name = "colAging17AndOver";
            resources.ApplyResources(colAging18AndOver, "colAging18AndOver");
            colAging18AndOver.FieldName = "Aging18AndOver";
            colAging18AndOver.Name = "colAging18AndOver";
            resources.ApplyResources(colAging19AndOver, "colAging19AndOver");
            colAging19AndOver.FieldName = "Aging19AndOver";
            colAging19AndOver.Name = "colAging19AndOver";
            resources.ApplyResources(colAging20AndOver, "colAging20AndOver");
            colAging20AndOver.FieldName = "Aging20AndOver";
            colAging20AndOver.Name = "colAging20AndOver";
            resources.ApplyResources(colAging21AndOver, "colAging21AndOver");
            colAging21AndOver.FieldName = "Aging21AndOver";
            colAging21AndOver.Name = "colAging21AndOver";
            resources.ApplyResources(colAging22AndOver, "colAging22AndOver");
            colAging22AndOver.FieldName = "Aging22AndOver";
            colAging22AndOver.Name = "colAging22AndOver";
            resources.ApplyResources(colAging23AndOver, "colAging23AndOver");
            colAging23AndOver.FieldName = "Aging23AndOver";
            colAging23AndOver.Name = "colAging23AndOver";
            resources.ApplyResources(colBalance4, "colBalance4");
            colBalance4.FieldName = "Balance";
            colBalance4.Name = "colBalance4";
            resources.ApplyResources(colTotalOverDue, "colTotalOverDue");
            colTotalOverDue.FieldName = "TotalOverDue";
            colTotalOverDue.Name = "colTotalOverDue";
            resources.ApplyResources(colAgingJan, "colAgingJan");
            colAgingJan.FieldName = "AgingJan";
            colAgingJan.Name = "colAgingJan";
            resources.ApplyResources(colAgingFeb, "colAgingFeb");
            colAgingFeb.FieldName = "AgingFeb";
            colAgingFeb.Name = "colAgingFeb";
            resources.ApplyResources(colAgingMar, "colAgingMar");
            colAgingMar.FieldName = "AgingMar";
            colAgingMar.Name = "colAgingMar";
            resources.ApplyResources(colAgingApr, "colAgingApr");
            colAgingApr.FieldName = "AgingApr";
            colAgingApr.Name = "colAgingApr";
            resources.ApplyResources(colAgingMay, "colAgingMay");
            colAgingMay.FieldName = "AgingMay";
            colAgingMay.Name = "colAgingMay";
            resources.ApplyResources(colAgingJun, "colAgingJun");
            colAgingJun.FieldName = "AgingJun";
            colAgingJun.Name = "colAgingJun";
            resources.ApplyResources(colAgingJul, "colAgingJul");
            colAgingJul.FieldName = "AgingJul";
            colAgingJul.Name = "colAgingJul";
            resources.ApplyResources(colAgingAug, "colAgingAug");
            colAgingAug.FieldName = "AgingAug";
            colAgingAug.Name = "colAgingAug";
            resources.ApplyResources(colAgingSep, "colAgingSep");
            colAgingSep.FieldName = "AgingSep";
            colAgingSep.Name = "colAgingSep";
            resources.ApplyResources(colAgingOct, "colAgingOct");
            colAgingOct.FieldName = "AgingOct";
            colAgingOct.Name = "colAgingOct";
            resources.ApplyResources(colAgingNov, "colAgingNov");
            colAgingNov.FieldName = "AgingNov";
            colAgingNov.Name = "colAgingNov";
            resources.ApplyResources(colAgingDec, "colAgingDec");
            colAgingDec.FieldName = "AgingDec";
            colAgingDec.Name = "colAgingDec";
            // 
            // gvAgingDetail
            // 
            gvAgingDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colGroupDebtorCode5, colDebtorCode5, colDocDate5, colDueDate5, colAgingDate, colDocNo5, colSalesAgent5,
                colCurrCode5, colDocType5, colDisplayTerm5, colOutstanding5, colDetailAging0, colDetailAging1, colDetailAging2,
                colDetailAging3, colDetailAging4, colDetailAging5, colDetailAging6, colDetailAging7, colDetailAging8,
                colDetailAging9, colDetailAging10, colDetailAging11, colDetailAging12, colDetailAging13, colDetailAging14,
                colDetailAging15, colDetailAging16, colDetailAging17, colDetailAging18, colDetailAging19, colDetailAging20,
                colDetailAging21, colDetailAging22, colDetailAging23, colDetailAging1AndOver, colDetailAging2AndOver,
                colDetailAging3AndOver, colDetailAging4AndOver, colDetailAging5AndOver, colDetailAging6AndOver,
                colDetailAging7AndOver, colDetailAging8AndOver, colDetailAging9AndOver, colDetailAging10AndOver,
                colDetailAging11AndOver, colDetailAging12AndOver, colDetailAging13AndOver, colDetailAging14AndOver,
                colDetailAging15AndOver, colDetailAging16AndOver, colDetailAging17AndOver, colDetailAging18AndOver,
                colDetailAging19AndOver, colDetailAging20AndOver, colDetailAging21AndOver, colDetailAging22AndOver,
                colDetailAging23AndOver, colIsOverDue });
            gvAgingDetail.GridControl = gctrReport;
            gvAgingDetail.Name = "gvAgingDetail";
            gvAgingDetail.OptionsBehavior.Editable = false;
            gvAgingDetail.OptionsDetail.AllowZoomDetail = false;
            gvAgingDetail.OptionsPrint.ExpandAllDetails = true;
            gvAgingDetail.OptionsPrint.PrintDetails = true;
            gvAgingDetail.OptionsView.EnableAppearanceEvenRow = true;
            gvAgingDetail.OptionsView.EnableAppearanceOddRow = true;
            gvAgingDetail.OptionsView.ShowGroupPanel = false;
            gvAgingDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gvAgingDetail_FocusedRowChanged);
            gvAgingDetail.DoubleClick += new System.EventHandler(gvAgingDetail_DoubleClick);
            // 
            // aging detail columns
            // 
            resources.ApplyResources(colGroupDebtorCode5, "colGroupDebtorCode5");
            colGroupDebtorCode5.FieldName = "GroupDebtorCode";
            colGroupDebtorCode5.Name = "colGroupDebtorCode5";
            resources.ApplyResources(colDebtorCode5, "colDebtorCode5");
            colDebtorCode5.FieldName = "DebtorCode";
            colDebtorCode5.Name = "colDebtorCode5";
            resources.ApplyResources(colDocDate5, "colDocDate5");
            colDocDate5.FieldName = "DocDate";
            colDocDate5.Name = "colDocDate5";
            resources.ApplyResources(colDueDate5, "colDueDate5");
            colDueDate5.FieldName = "DueDate";
            colDueDate5.Name = "colDueDate5";
            resources.ApplyResources(colAgingDate, "colAgingDate");
            colAgingDate.FieldName = "AgingDate";
            colAgingDate.Name = "colAgingDate";
            resources.ApplyResources(colDocNo5, "colDocNo5");
            colDocNo5.FieldName = "DocNo";
            colDocNo5.Name = "colDocNo5";
            resources.ApplyResources(colSalesAgent5, "colSalesAgent5");
            colSalesAgent5.FieldName = "SalesAgent";
            colSalesAgent5.Name = "colSalesAgent5";
            resources.ApplyResources(colCurrCode5, "colCurrCode5");
            colCurrCode5.FieldName = "CurrencyCode";
            colCurrCode5.Name = "colCurrCode5";
            resources.ApplyResources(colDocType5, "colDocType5");
            colDocType5.FieldName = "DocType";
            colDocType5.Name = "colDocType5";
            resources.ApplyResources(colDisplayTerm5, "colDisplayTerm5");
            colDisplayTerm5.FieldName = "DisplayTerm";
            colDisplayTerm5.Name = "colDisplayTerm5";
            resources.ApplyResources(colOutstanding5, "colOutstanding5");
            colOutstanding5.FieldName = "Outstanding";
            colOutstanding5.Name = "colOutstanding5";
            resources.ApplyResources(colDetailAging0, "colDetailAging0");
            colDetailAging0.FieldName = "Aging0";
            colDetailAging0.Name = "colDetailAging0";
            resources.ApplyResources(colDetailAging1, "colDetailAging1");
            colDetailAging1.FieldName = "Aging1";
            colDetailAging1.Name = "colDetailAging1";
            resources.ApplyResources(colDetailAging2, "colDetailAging2");
            colDetailAging2.FieldName = "Aging2";
            colDetailAging2.Name = "colDetailAging2";
            resources.ApplyResources(colDetailAging3, "colDetailAging3");
            colDetailAging3.FieldName = "Aging3";
            colDetailAging3.Name = "colDetailAging3";
            resources.ApplyResources(colDetailAging4, "colDetailAging4");
            colDetailAging4.FieldName = "Aging4";
            colDetailAging4.Name = "colDetailAging4";
            resources.ApplyResources(colDetailAging5, "colDetailAging5");
            colDetailAging5.FieldName = "Aging5";
            colDetailAging5.Name = "colDetailAging5";
            resources.ApplyResources(colDetailAging6, "colDetailAging6");
            colDetailAging6.FieldName = "Aging6";
            colDetailAging6.Name = "colDetailAging6";
            resources.ApplyResources(colDetailAging7, "colDetailAging7");
            colDetailAging7.FieldName = "Aging7";
            colDetailAging7.Name = "colDetailAging7";
            resources.ApplyResources(colDetailAging8, "colDetailAging8");
            colDetailAging8.FieldName = "Aging8";
            colDetailAging8.Name = "colDetailAging8";
            resources.ApplyResources(colDetailAging9, "colDetailAging9");
            colDetailAging9.FieldName = "Aging9";
            colDetailAging9.Name = "colDetailAging9";
            resources.ApplyResources(colDetailAging10, "colDetailAging10");
            colDetailAging10.FieldName = "Aging10";
            colDetailAging10.Name = "colDetailAging10";
            resources.ApplyResources(colDetailAging11, "colDetailAging11");
            colDetailAging11.FieldName = "Aging11";
            colDetailAging11.Name = "colDetailAging11";
            resources.ApplyResources(colDetailAging12, "colDetailAging12");
            colDetailAging12.FieldName = "Aging12";
            colDetailAging12.Name = "colDetailAging12";
            resources.ApplyResources(colDetailAging13, "colDetailAging13");
            colDetailAging13.FieldName = "Aging13";
            colDetailAging13.Name = "colDetailAging13";
            resources.ApplyResources(colDetailAging14, "colDetailAging14");
            colDetailAging14.FieldName = "Aging14";
            colDetailAging14.Name = "colDetailAging14";
            resources.ApplyResources(colDetailAging15, "colDetailAging15");
            colDetailAging15.FieldName = "Aging15";
            colDetailAging15.Name = "colDetailAging15";
            resources.ApplyResources(colDetailAging16, "colDetailAging16");
            colDetailAging16.FieldName = "Aging16";
            colDetailAging16.Name = "colDetailAging16";
            resources.ApplyResources(colDetailAging17, "colDetailAging17");
            colDetailAging17.FieldName = "Aging17";
            colDetailAging17.Name = "colDetailAging17";
            resources.ApplyResources(colDetailAging18, "colDetailAging18");
            colDetailAging18.FieldName = "Aging18";
            colDetailAging18.Name = "colDetailAging18";
            resources.ApplyResources(colDetailAging19, "colDetailAging19");
            colDetailAging19.FieldName = "Aging19";
            colDetailAging19.Name = "colDetailAging19";
            resources.ApplyResources(colDetailAging20, "colDetailAging20");
            colDetailAging20.FieldName = "Aging20";
            colDetailAging20.Name = "colDetailAging20";
            resources.ApplyResources(colDetailAging21, "colDetailAging21");
            colDetailAging21.FieldName = "Aging21";
            colDetailAging21.Name = "colDetailAging21";
            resources.ApplyResources(colDetailAging22, "colDetailAging22");
            colDetailAging22.FieldName = "Aging22";
            colDetailAging22.Name = "colDetailAging22";
            resources.ApplyResources(colDetailAging23, "colDetailAging23");
            colDetailAging23.FieldName = "Aging23";
            colDetailAging23.Name = "colDetailAging23";
            resources.ApplyResources(colDetailAging1AndOver, "colDetailAging1AndOver");
            colDetailAging1AndOver.FieldName = "Aging1AndOver";
            colDetailAging1AndOver.Name = "colDetailAging1AndOver";
            resources.ApplyResources(colDetailAging2AndOver, "colDetailAging2AndOver");
            colDetailAging2AndOver.FieldName = "Aging2AndOver";
            colDetailAging2AndOver.Name = "colDetailAging2AndOver";
            resources.ApplyResources(colDetailAging3AndOver, "colDetailAging3AndOver");
            colDetailAging3AndOver.FieldName = "Aging3AndOver";
            colDetailAging3AndOver.Name = "colDetailAging3AndOver";
            resources.ApplyResources(colDetailAging4AndOver, "colDetailAging4AndOver");
            colDetailAging4AndOver.FieldName = "Aging4AndOver";
            colDetailAging4AndOver.Name = "colDetailAging4AndOver";
            resources.ApplyResources(colDetailAging5AndOver, "colDetailAging5AndOver");
            colDetailAging5AndOver.FieldName = "Aging5AndOver";
            colDetailAging5AndOver.Name = "colDetailAging5AndOver";
            resources.ApplyResources(colDetailAging6AndOver, "colDetailAging6AndOver");
            colDetailAging6AndOver.FieldName = "Aging6AndOver";
            colDetailAging6AndOver.Name = "colDetailAging6AndOver";
            resources.ApplyResources(colDetailAging7AndOver, "colDetailAging7AndOver");
            colDetailAging7AndOver.FieldName = "Aging7AndOver";
            colDetailAging7AndOver.Name = "colDetailAging7AndOver";
            resources.ApplyResources(colDetailAging8AndOver, "colDetailAging8AndOver");
            colDetailAging8AndOver.FieldName = "Aging8AndOver";
            colDetailAging8AndOver.Name = "colDetailAging8AndOver";
            resources.ApplyResources(colDetailAging9AndOver, "colDetailAging9AndOver");
            colDetailAging9AndOver.FieldName = "Aging9AndOver";
            colDetailAging9AndOver.Name = "colDetailAging9AndOver";
            resources.ApplyResources(colDetailAging10AndOver, "colDetailAging10AndOver");
            colDetailAging10AndOver.FieldName = "Aging10AndOver";
            colDetailAging10AndOver.Name = "colDetailAging10AndOver";
            resources.ApplyResources(colDetailAging11AndOver, "colDetailAging11AndOver");
            colDetailAging11AndOver.FieldName = "Aging11AndOver";
            colDetailAging11AndOver.Name = "colDetailAging11AndOver";
            resources.ApplyResources(colDetailAging12AndOver, "colDetailAging12AndOver");
            colDetailAging12AndOver.FieldName = "Aging12AndOver";
            colDetailAging12AndOver.Name = "colDetailAging12AndOver";
            resources.ApplyResources(colDetailAging13AndOver, "colDetailAging13AndOver");
            colDetailAging13AndOver.FieldName = "Aging13AndOver";
            colDetailAging13AndOver.Name = "colDetailAging13AndOver";
            resources.ApplyResources(colDetailAging14AndOver, "colDetailAging14AndOver");
            colDetailAging14AndOver.FieldName = "Aging14AndOver";
            colDetailAging14AndOver.Name = "colDetailAging14AndOver";
            resources.ApplyResources(colDetailAging15AndOver, "colDetailAging15AndOver");
            colDetailAging15AndOver.FieldName = "Aging15AndOver";
            colDetailAging15AndOver.Name = "colDetailAging15AndOver";
            resources.ApplyResources(colDetailAging16AndOver, "colDetailAging16AndOver");
            colDetailAging16AndOver.FieldName = "Aging16AndOver";
            colDetailAging16AndOver.Name = "colDetailAging16AndOver";
            resources.ApplyResources(colDetailAging17AndOver, "colDetailAging17AndOver");
            colDetailAging17AndOver.FieldName = "Aging17AndOver";
            colDetailAging17AndOver.Name = "colDetailAging17AndOver";
            resources.ApplyResources(colDetailAging18AndOver, "colDetailAging18AndOver");
            colDetailAging18AndOver.FieldName = "Aging18AndOver";
            colDetailAging18AndOver.Name = "colDetailAging18AndOver";
            resources.ApplyResources(colDetailAging19AndOver, "colDetailAging19AndOver");
            colDetailAging19AndOver.FieldName = "Aging19AndOver";
            colDetailAging19AndOver.Name = "colDetailAging19AndOver";
            resources.ApplyResources(colDetailAging20AndOver, "colDetailAging20AndOver");
            colDetailAging20AndOver.FieldName = "Aging20AndOver";
            colDetailAging20AndOver.Name = "colDetailAging20AndOver";
            resources.ApplyResources(colDetailAging21AndOver, "colDetailAging21AndOver");
            colDetailAging21AndOver.FieldName = "Aging21AndOver";
            colDetailAging21AndOver.Name = "colDetailAging21AndOver";
            resources.ApplyResources(colDetailAging22AndOver, "colDetailAging22AndOver");
            colDetailAging22AndOver.FieldName = "Aging22AndOver";
            colDetailAging22AndOver.Name = "colDetailAging22AndOver";
            resources.ApplyResources(colDetailAging23AndOver, "colDetailAging23AndOver");
            colDetailAging23AndOver.FieldName = "Aging23AndOver";
            colDetailAging23AndOver.Name = "colDetailAging23AndOver";
            resources.ApplyResources(colIsOverDue, "colIsOverDue");
            colIsOverDue.ColumnEdit = repositoryItemCheckEdit1;
            colIsOverDue.FieldName = "IsOverDue";
            colIsOverDue.Name = "colIsOverDue";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            repositoryItemCheckEdit1.ValueChecked = "T";
            repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // gvPDCRefund
            // 
            gvPDCRefund.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colDebtorCode6, colDocNo6, colDocDate6, colCurrencyCode6, colSalesAgent6, colCurrSymbol6, colChequeNo6,
                colKnockOffDocNo6, colPaymentAmt6 });
            gvPDCRefund.GridControl = gctrReport;
            gvPDCRefund.Name = "gvPDCRefund";
            gvPDCRefund.OptionsBehavior.Editable = false;
            gvPDCRefund.OptionsDetail.AllowZoomDetail = false;
            gvPDCRefund.OptionsPrint.ExpandAllDetails = true;
            gvPDCRefund.OptionsPrint.PrintDetails = true;
            gvPDCRefund.OptionsView.EnableAppearanceEvenRow = true;
            gvPDCRefund.OptionsView.EnableAppearanceOddRow = true;
            gvPDCRefund.OptionsView.ShowGroupPanel = false;
            gvPDCRefund.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gvPDCRefund_FocusedRowChanged);
            gvPDCRefund.DoubleClick += new System.EventHandler(gvPDCRefund_DoubleClick);
            // 
            // post-dated refund columns
            // 
            resources.ApplyResources(colDebtorCode6, "colDebtorCode6");
            colDebtorCode6.FieldName = "DebtorCode";
            colDebtorCode6.Name = "colDebtorCode6";
            resources.ApplyResources(colDocNo6, "colDocNo6");
            colDocNo6.FieldName = "DocNo";
            colDocNo6.Name = "colDocNo6";
            resources.ApplyResources(colDocDate6, "colDocDate6");
            colDocDate6.FieldName = "DocDate";
            colDocDate6.Name = "colDocDate6";
            resources.ApplyResources(colCurrencyCode6, "colCurrencyCode6");
            colCurrencyCode6.FieldName = "CurrencyCode";
            colCurrencyCode6.Name = "colCurrencyCode6";
            resources.ApplyResources(colSalesAgent6, "colSalesAgent6");
            colSalesAgent6.FieldName = "SalesAgent";
            colSalesAgent6.Name = "colSalesAgent6";
            resources.ApplyResources(colCurrSymbol6, "colCurrSymbol6");
            colCurrSymbol6.FieldName = "CurrencySymbol";
            colCurrSymbol6.Name = "colCurrSymbol6";
            resources.ApplyResources(colChequeNo6, "colChequeNo6");
            colChequeNo6.FieldName = "ChequeNo";
            colChequeNo6.Name = "colChequeNo6";
            resources.ApplyResources(colKnockOffDocNo6, "colKnockOffDocNo6");
            colKnockOffDocNo6.FieldName = "KnockOffDocNo";
            colKnockOffDocNo6.Name = "colKnockOffDocNo6";
            resources.ApplyResources(colPaymentAmt6, "colPaymentAmt6");
            colPaymentAmt6.FieldName = "PaymentAmt";
            colPaymentAmt6.Name = "colPaymentAmt6";
            // 
            // gvDebtor
            // 
            gvDebtor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colAccNo, colCompanyName, colDesc2, colRegisterNo, colAddress1, colAddress2, colAddress3, colAddress4,
                colDeliverAddr1, colDeliverAddr2, colDeliverAddr3, colDeliverAddr4, colAttention, colPhone1, colPhone2,
                colFax1, colFax2, colAreaCode, colDebtorAgent, colDebtorType, colNatureOfBusiness, colWebURL,
                colEmailAddress, colDisplayTerm, colCreditLimit, colStatementType, colCurrencyCode, colLocalCurrencyCode,
                colCurrencySymbol, colLocalCurrencySymbol, colCurrencyWord, colCurrencyWord2, colOverdueLimit,
                colIsGroupCompany, colIsActive, colBalance, colBalanceInEnglish, colBalanceInBahasa, colBalanceInChineseSimp,
                colBalanceInChineseTrad, colLocalBalance, colLocalBalanceInEnglish, colLocalBalanceInBahasa,
                colLocalBalanceInChineseSimp, colLocalBalanceInChineseTrad, colCurrencyInEnglish, colCurrencyInBahasa,
                colCurrencyInChineseSimp, colCurrencyInChineseTrad, colLocalCurrencyInEnglish, colLocalCurrencyInBahasa,
                colLocalCurrencyInChineseSimp, colLocalCurrencyInChineseTrad });
            gvDebtor.GridControl = gctrReport;
            gvDebtor.Name = "gvDebtor";
            gvDebtor.OptionsBehavior.AllowIncrementalSearch = true;
            gvDebtor.OptionsBehavior.Editable = false;
            gvDebtor.OptionsDetail.AllowZoomDetail = false;
            gvDebtor.OptionsPrint.ExpandAllDetails = true;
            gvDebtor.OptionsPrint.PrintDetails = true;
            gvDebtor.OptionsView.EnableAppearanceEvenRow = true;
            gvDebtor.OptionsView.EnableAppearanceOddRow = true;
            gvDebtor.Layout += new System.EventHandler(gvReport_Layout);
            // 
            // debtor columns
            // 
            resources.ApplyResources(colAccNo, "colAccNo");
            colAccNo.FieldName = "AccNo";
            colAccNo.Name = "colAccNo";
            resources.ApplyResources(colCompanyName, "colCompanyName");
            colCompanyName.FieldName = "CompanyName";
            colCompanyName.Name = "colCompanyName";
            resources.ApplyResources(colDesc2, "colDesc2");
            colDesc2.FieldName = "Desc2";
            colDesc2.Name = "colDesc2";
            resources.ApplyResources(colRegisterNo, "colRegisterNo");
            colRegisterNo.FieldName = "RegisterNo";
            colRegisterNo.Name = "colRegisterNo";
            resources.ApplyResources(colAddress1, "colAddress1");
            colAddress1.FieldName = "Address1";
            colAddress1.Name = "colAddress1";
            resources.ApplyResources(colAddress2, "colAddress2");
            colAddress2.FieldName = "Address2";
            colAddress2.Name = "colAddress2";
            resources.ApplyResources(colAddress3, "colAddress3");
            colAddress3.FieldName = "Address3";
            colAddress3.Name = "colAddress3";
            resources.ApplyResources(colAddress4, "colAddress4");
            colAddress4.FieldName = "Address4";
            colAddress4.Name = "colAddress4";
            resources.ApplyResources(colDeliverAddr1, "colDeliverAddr1");
            colDeliverAddr1.FieldName = "DeliverAddr1";
            colDeliverAddr1.Name = "colDeliverAddr1";
            resources.ApplyResources(colDeliverAddr2, "colDeliverAddr2");
            colDeliverAddr2.FieldName = "DeliverAddr2";
            colDeliverAddr2.Name = "colDeliverAddr2";
            resources.ApplyResources(colDeliverAddr3, "colDeliverAddr3");
            colDeliverAddr3.FieldName = "DeliverAddr3";
            colDeliverAddr3.Name = "colDeliverAddr3";
            resources.ApplyResources(colDeliverAddr4, "colDeliverAddr4");
            colDeliverAddr4.FieldName = "DeliverAddr4";
            colDeliverAddr4.Name = "colDeliverAddr4";
            resources.ApplyResources(colAttention, "colAttention");
            colAttention.FieldName = "Attention";
            colAttention.Name = "colAttention";
            resources.ApplyResources(colPhone1, "colPhone1");
            colPhone1.FieldName = "Phone1";
            colPhone1.Name = "colPhone1";
            resources.ApplyResources(colPhone2, "colPhone2");
            colPhone2.FieldName = "Phone2";
            colPhone2.Name = "colPhone2";
            resources.ApplyResources(colFax1, "colFax1");
            colFax1.FieldName = "Fax1";
            colFax1.Name = "colFax1";
            resources.ApplyResources(colFax2, "colFax2");
            colFax2.FieldName = "Fax2";
            colFax2.Name = "colFax2";
            resources.ApplyResources(colAreaCode, "colAreaCode");
            colAreaCode.FieldName = "AreaCode";
            colAreaCode.Name = "colAreaCode";
            resources.ApplyResources(colDebtorAgent, "colDebtorAgent");
            colDebtorAgent.FieldName = "SalesAgent";
            colDebtorAgent.Name = "colDebtorAgent";
            resources.ApplyResources(colDebtorType, "colDebtorType");
            colDebtorType.FieldName = "DebtorType";
            colDebtorType.Name = "colDebtorType";
            resources.ApplyResources(colNatureOfBusiness, "colNatureOfBusiness");
            colNatureOfBusiness.FieldName = "NatureOfBusiness";
            colNatureOfBusiness.Name = "colNatureOfBusiness";
            resources.ApplyResources(colWebURL, "colWebURL");
            colWebURL.FieldName = "WebURL";
            colWebURL.Name = "colWebURL";
            resources.ApplyResources(colEmailAddress, "colEmailAddress");
            colEmailAddress.FieldName = "EmailAddress";
            colEmailAddress.Name = "colEmailAddress";
            resources.ApplyResources(colDisplayTerm, "colDisplayTerm");
            colDisplayTerm.FieldName = "DisplayTerm";
            colDisplayTerm.Name = "colDisplayTerm";
            resources.ApplyResources(colCreditLimit, "colCreditLimit");
            colCreditLimit.FieldName = "CreditLimit";
            colCreditLimit.Name = "colCreditLimit";
            resources.ApplyResources(colStatementType, "colStatementType");
            colStatementType.FieldName = "StatementType";
            colStatementType.Name = "colStatementType";
            resources.ApplyResources(colCurrencyCode, "colCurrencyCode");
            colCurrencyCode.FieldName = "CurrencyCode";
            colCurrencyCode.Name = "colCurrencyCode";
            resources.ApplyResources(colLocalCurrencyCode, "colLocalCurrencyCode");
            colLocalCurrencyCode.FieldName = "LocalCurrencyCode";
            colLocalCurrencyCode.Name = "colLocalCurrencyCode";
            resources.ApplyResources(colCurrencySymbol, "colCurrencySymbol");
            colCurrencySymbol.FieldName = "CurrencySymbol";
            colCurrencySymbol.Name = "colCurrencySymbol";
            resources.ApplyResources(colLocalCurrencySymbol, "colLocalCurrencySymbol");
            colLocalCurrencySymbol.FieldName = "LocalCurrencySymbol";
            colLocalCurrencySymbol.Name = "colLocalCurrencySymbol";
            resources.ApplyResources(colCurrencyWord, "colCurrencyWord");
            colCurrencyWord.FieldName = "CurrencyWord";
            colCurrencyWord.Name = "colCurrencyWord";
            resources.ApplyResources(colCurrencyWord2, "colCurrencyWord2");
            colCurrencyWord2.FieldName = "CurrencyWord2";
            colCurrencyWord2.Name = "colCurrencyWord2";
            resources.ApplyResources(colOverdueLimit, "colOverdueLimit");
            colOverdueLimit.FieldName = "OverdueLimit";
            colOverdueLimit.Name = "colOverdueLimit";
            resources.ApplyResources(colIsGroupCompany, "colIsGroupCompany");
            colIsGroupCompany.FieldName = "IsGroupCompany";
            colIsGroupCompany.Name = "colIsGroupCompany";
            resources.ApplyResources(colIsActive, "colIsActive");
            colIsActive.FieldName = "IsActive";
            colIsActive.Name = "colIsActive";
            resources.ApplyResources(colBalance, "colBalance");
            colBalance.FieldName = "Balance";
            colBalance.Name = "colBalance";
            resources.ApplyResources(colBalanceInEnglish, "colBalanceInEnglish");
            colBalanceInEnglish.FieldName = "BalanceInEnglish";
            colBalanceInEnglish.Name = "colBalanceInEnglish";
            resources.ApplyResources(colBalanceInBahasa, "colBalanceInBahasa");
            colBalanceInBahasa.FieldName = "BalanceInBahasa";
            colBalanceInBahasa.Name = "colBalanceInBahasa";
            resources.ApplyResources(colBalanceInChineseSimp, "colBalanceInChineseSimp");
            colBalanceInChineseSimp.FieldName = "BalanceInChineseSimp";
            colBalanceInChineseSimp.Name = "colBalanceInChineseSimp";
            resources.ApplyResources(colBalanceInChineseTrad, "colBalanceInChineseTrad");
            colBalanceInChineseTrad.FieldName = "BalanceInChineseTrad";
            colBalanceInChineseTrad.Name = "colBalanceInChineseTrad";
            resources.ApplyResources(colLocalBalance, "colLocalBalance");
            colLocalBalance.FieldName = "LocalBalance";
            colLocalBalance.Name = "colLocalBalance";
            resources.ApplyResources(colLocalBalanceInEnglish, "colLocalBalanceInEnglish");
            colLocalBalanceInEnglish.FieldName = "LocalBalanceInEnglish";
            colLocalBalanceInEnglish.Name = "colLocalBalanceInEnglish";
            resources.ApplyResources(colLocalBalanceInBahasa, "colLocalBalanceInBahasa");
            colLocalBalanceInBahasa.FieldName = "LocalBalanceInBahasa";
            colLocalBalanceInBahasa.Name = "colLocalBalanceInBahasa";
            resources.ApplyResources(colLocalBalanceInChineseSimp, "colLocalBalanceInChineseSimp");
            colLocalBalanceInChineseSimp.FieldName = "LocalBalanceInChineseSimp";
            colLocalBalanceInChineseSimp.Name = "colLocalBalanceInChineseSimp";
            resources.ApplyResources(colLocalBalanceInChineseTrad, "colLocalBalanceInChineseTrad");
            colLocalBalanceInChineseTrad.FieldName = "LocalBalanceInChineseTrad";
            colLocalBalanceInChineseTrad.Name = "colLocalBalanceInChineseTrad";
            resources.ApplyResources(colCurrencyInEnglish, "colCurrencyInEnglish");
            colCurrencyInEnglish.FieldName = "CurrencyInEnglish";
            colCurrencyInEnglish.Name = "colCurrencyInEnglish";
            resources.ApplyResources(colCurrencyInBahasa, "colCurrencyInBahasa");
            colCurrencyInBahasa.FieldName = "CurrencyInBahasa";
            colCurrencyInBahasa.Name = "colCurrencyInBahasa";
            resources.ApplyResources(colCurrencyInChineseSimp, "colCurrencyInChineseSimp");
            colCurrencyInChineseSimp.FieldName = "CurrencyInChineseSimp";
            colCurrencyInChineseSimp.Name = "colCurrencyInChineseSimp";
            resources.ApplyResources(colCurrencyInChineseTrad, "colCurrencyInChineseTrad");
            colCurrencyInChineseTrad.FieldName = "CurrencyInChineseTrad";
            colCurrencyInChineseTrad.Name = "colCurrencyInChineseTrad";
            resources.ApplyResources(colLocalCurrencyInEnglish, "colLocalCurrencyInEnglish");
            colLocalCurrencyInEnglish.FieldName = "LocalCurrencyInEnglish";
            colLocalCurrencyInEnglish.Name = "colLocalCurrencyInEnglish";
            resources.ApplyResources(colLocalCurrencyInBahasa, "colLocalCurrencyInBahasa");
            colLocalCurrencyInBahasa.FieldName = "LocalCurrencyInBahasa";
            colLocalCurrencyInBahasa.Name = "colLocalCurrencyInBahasa";
            resources.ApplyResources(colLocalCurrencyInChineseSimp, "colLocalCurrencyInChineseSimp");
            colLocalCurrencyInChineseSimp.FieldName = "LocalCurrencyInChineseSimp";
            colLocalCurrencyInChineseSimp.Name = "colLocalCurrencyInChineseSimp";
            resources.ApplyResources(colLocalCurrencyInChineseTrad, "colLocalCurrencyInChineseTrad");
            colLocalCurrencyInChineseTrad.FieldName = "LocalCurrencyInChineseTrad";
            colLocalCurrencyInChineseTrad.Name = "colLocalCurrencyInChineseTrad";
            // 
            // pnAdvancedCriteria
            // 
            pnAdvancedCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnAdvancedCriteria.Controls.Add(gbOther);
            pnAdvancedCriteria.Controls.Add(gbReport);
            pnAdvancedCriteria.Controls.Add(gbFilter);
            resources.ApplyResources(pnAdvancedCriteria, "pnAdvancedCriteria");
            pnAdvancedCriteria.Name = "pnAdvancedCriteria";
            // 
            // gbOther
            // 
            gbOther.Controls.Add(chkedtShowPaidTransaction);
            gbOther.Controls.Add(chkedtIncludeZeroAmount);
            gbOther.Controls.Add(label16);
            gbOther.Controls.Add(cbZeroBalance);
            gbOther.Controls.Add(pnOtherBottom);
            gbOther.Controls.Add(label10);
            gbOther.Controls.Add(label9);
            gbOther.Controls.Add(cbNormalKnockOff);
            gbOther.Controls.Add(cbStatementType);
            gbOther.Controls.Add(chkedtShowGroupCompany);
            gbOther.Controls.Add(chkedtShowSubCompany);
            resources.ApplyResources(gbOther, "gbOther");
            gbOther.Name = "gbOther";
            // 
            // chkedtShowPaidTransaction
            // 
            resources.ApplyResources(chkedtShowPaidTransaction, "chkedtShowPaidTransaction");
            chkedtShowPaidTransaction.Name = "chkedtShowPaidTransaction";
            chkedtShowPaidTransaction.Properties.Caption = resources.GetString("chkedtShowPaidTransaction.Properties.Caption");
            // 
            // chkedtIncludeZeroAmount
            // 
            resources.ApplyResources(chkedtIncludeZeroAmount, "chkedtIncludeZeroAmount");
            chkedtIncludeZeroAmount.Name = "chkedtIncludeZeroAmount";
            chkedtIncludeZeroAmount.Properties.Caption = resources.GetString("chkedtIncludeZeroAmount.Properties.Caption");
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // cbZeroBalance
            // 
            resources.ApplyResources(cbZeroBalance, "cbZeroBalance");
            cbZeroBalance.Name = "cbZeroBalance";
            cbZeroBalance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbZeroBalance.Properties.Buttons")))) });
            cbZeroBalance.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // pnOtherBottom
            // 
            pnOtherBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnOtherBottom.Controls.Add(chkedtShowLocalCurrency);
            pnOtherBottom.Controls.Add(ucLocalCurrency1);
            resources.ApplyResources(pnOtherBottom, "pnOtherBottom");
            pnOtherBottom.Name = "pnOtherBottom";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            chkedtShowLocalCurrency.CheckedChanged += new System.EventHandler(chkedtShowLocalCurrency_CheckedChanged);
            // 
            // ucLocalCurrency1
            // 
            ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(ucLocalCurrency1, "ucLocalCurrency1");
            ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // cbNormalKnockOff
            // 
            resources.ApplyResources(cbNormalKnockOff, "cbNormalKnockOff");
            cbNormalKnockOff.Name = "cbNormalKnockOff";
            cbNormalKnockOff.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbNormalKnockOff.Properties.Buttons")))) });
            cbNormalKnockOff.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbNormalKnockOff.SelectedIndexChanged += new System.EventHandler(cbNormalKnockOff_SelectedIndexChanged);
            // 
            // cbStatementType
            // 
            resources.ApplyResources(cbStatementType, "cbStatementType");
            cbStatementType.Name = "cbStatementType";
            cbStatementType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStatementType.Properties.Buttons")))) });
            cbStatementType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbStatementType.SelectedIndexChanged += new System.EventHandler(cbStatementType_SelectedIndexChanged);
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(chkedtShowGroupCompany, "chkedtShowGroupCompany");
            chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(chkedtShowSubCompany, "chkedtShowSubCompany");
            chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // gbReport
            // 
            gbReport.Controls.Add(chkedtShowCriteria);
            gbReport.Controls.Add(label7);
            gbReport.Controls.Add(cbSortBy);
            resources.ApplyResources(gbReport, "gbReport");
            gbReport.Name = "gbReport";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(chkedtShowCriteria, "chkedtShowCriteria");
            chkedtShowCriteria.Name = "chkedtShowCriteria";
            chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // cbSortBy
            // 
            resources.ApplyResources(cbSortBy, "cbSortBy");
            cbSortBy.Name = "cbSortBy";
            cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons")))) });
            cbSortBy.Properties.NullText = resources.GetString("cbSortBy.Properties.NullText");
            cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbSortBy.SelectedIndexChanged += new System.EventHandler(cbSortBy_SelectedIndexChanged);
            // 
            // gbFilter
            // 
            gbFilter.Controls.Add(dateEditTo);
            gbFilter.Controls.Add(label8);
            gbFilter.Controls.Add(ucDebtorTypeSelector1);
            gbFilter.Controls.Add(label1);
            gbFilter.Controls.Add(label4);
            gbFilter.Controls.Add(ucDebtorSelector1);
            gbFilter.Controls.Add(label6);
            gbFilter.Controls.Add(label2);
            gbFilter.Controls.Add(ucSalesAgentSelector1);
            gbFilter.Controls.Add(label3);
            gbFilter.Controls.Add(dateEditFrom);
            gbFilter.Controls.Add(ucAreaSelector1);
            gbFilter.Controls.Add(lblCurrencyCode);
            gbFilter.Controls.Add(ucCurrencySelector1);
            resources.ApplyResources(gbFilter, "gbFilter");
            gbFilter.Name = "gbFilter";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(dateEditTo, "dateEditTo");
            dateEditTo.Name = "dateEditTo";
            dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons")))) });
            dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons")))) });
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(ucDebtorSelector1, "ucDebtorSelector1");
            ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(ucSalesAgentSelector1, "ucSalesAgentSelector1");
            ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(dateEditFrom, "dateEditFrom");
            dateEditFrom.Name = "dateEditFrom";
            dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons")))) });
            dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons")))) });
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(ucAreaSelector1, "ucAreaSelector1");
            ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrencyCode
            // 
            resources.ApplyResources(lblCurrencyCode, "lblCurrencyCode");
            lblCurrencyCode.Name = "lblCurrencyCode";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(ucCurrencySelector1, "ucCurrencySelector1");
            ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(sbtnInquiry, "sbtnInquiry");
            sbtnInquiry.Name = "sbtnInquiry";
            sbtnInquiry.Click += new System.EventHandler(sbtnInquiry_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedTabPage = tabResult;
            tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabResult, tabCriteria });
            // 
            // tabResult
            // 
            tabResult.Controls.Add(gctrReport);
            tabResult.Name = "tabResult";
            resources.ApplyResources(tabResult, "tabResult");
            // 
            // tabCriteria
            // 
            tabCriteria.Controls.Add(memoEditCriteria);
            tabCriteria.Name = "tabCriteria";
            resources.ApplyResources(tabCriteria, "tabCriteria");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(memoEditCriteria, "memoEditCriteria");
            memoEditCriteria.Name = "memoEditCriteria";
            memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            memoEditCriteria.Properties.ReadOnly = true;
            memoEditCriteria.UseOptimizedRendering = true;
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(sbtnToggleOptions, "sbtnToggleOptions");
            sbtnToggleOptions.Name = "sbtnToggleOptions";
            sbtnToggleOptions.Click += new System.EventHandler(sbtnToggleOption_Click);
            // 
            // popupMenuReport
            // 
            popupMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(barbtnViewSourceDoc) });
            popupMenuReport.Manager = barManager1;
            popupMenuReport.Name = "popupMenuReport";
            // 
            // barbtnViewSourceDoc
            // 
            resources.ApplyResources(barbtnViewSourceDoc, "barbtnViewSourceDoc");
            barbtnViewSourceDoc.Id = 8;
            barbtnViewSourceDoc.Name = "barbtnViewSourceDoc";
            barbtnViewSourceDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barbtnViewSourceDoc_ItemClick);
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                barSubItem1, barBtnDesignReport, barButtonItem2, barbtnViewSourceDoc, barbtnSwitchOptions });
            barManager1.MainMenu = bar1;
            barManager1.MaxItemId = 10;
            barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            bar1.BarName = "Custom 1";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(barSubItem1, true) });
            bar1.OptionsBar.MultiLine = true;
            bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(barSubItem1, "barSubItem1");
            barSubItem1.Id = 5;
            barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(barBtnDesignReport),
                new DevExpress.XtraBars.LinkPersistInfo(barButtonItem2, true),
                new DevExpress.XtraBars.LinkPersistInfo(barbtnSwitchOptions, true) });
            barSubItem1.MergeOrder = 1;
            barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(barBtnDesignReport, "barBtnDesignReport");
            barBtnDesignReport.Id = 6;
            barBtnDesignReport.Name = "barBtnDesignReport";
            barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barBtnDesignReport_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(barButtonItem2, "barButtonItem2");
            barButtonItem2.Id = 7;
            barButtonItem2.Name = "barButtonItem2";
            barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem2_ItemClick);
            // 
            // barbtnSwitchOptions
            // 
            resources.ApplyResources(barbtnSwitchOptions, "barbtnSwitchOptions");
            barbtnSwitchOptions.Id = 9;
            barbtnSwitchOptions.Name = "barbtnSwitchOptions";
            barbtnSwitchOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barbtnSwitchOptions_ItemClick);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            // 
            // panelMiddle
            // 
            panelMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelMiddle.Controls.Add(tabControl1);
            panelMiddle.Controls.Add(panelBottom);
            panelMiddle.Controls.Add(pnBasicCriteria);
            resources.ApplyResources(panelMiddle, "panelMiddle");
            panelMiddle.Name = "panelMiddle";
            // 
            // panelBottom
            // 
            panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelBottom.Controls.Add(sbtnBatchMail);
            panelBottom.Controls.Add(sbtnPrint);
            panelBottom.Controls.Add(sbtnPreview);
            panelBottom.Controls.Add(sbtnClose);
            panelBottom.Controls.Add(sbtnInquiry);
            panelBottom.Controls.Add(sbtnToggleOptions);
            resources.ApplyResources(panelBottom, "panelBottom");
            panelBottom.Name = "panelBottom";
            // 
            // sbtnBatchMail
            // 
            resources.ApplyResources(sbtnBatchMail, "sbtnBatchMail");
            sbtnBatchMail.Name = "sbtnBatchMail";
            sbtnBatchMail.Click += new System.EventHandler(sbtnBatchMail_Click);
            // 
            // sbtnPrint
            // 
            resources.ApplyResources(sbtnPrint, "sbtnPrint");
            sbtnPrint.Name = "sbtnPrint";
            sbtnPrint.ReportType = "";
            sbtnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(sbtnPrint_Print);
            // 
            // sbtnPreview
            // 
            resources.ApplyResources(sbtnPreview, "sbtnPreview");
            sbtnPreview.Name = "sbtnPreview";
            sbtnPreview.ReportType = "";
            sbtnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(sbtnPreview_Preview);
            // 
            // sbtnClose
            // 
            sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(sbtnClose, "sbtnClose");
            sbtnClose.Name = "sbtnClose";
            sbtnClose.Click += new System.EventHandler(sbtnClose_Click);
            // 
            // pnBasicCriteria
            // 
            pnBasicCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnBasicCriteria.Controls.Add(sbtnMoreOptions);
            pnBasicCriteria.Controls.Add(groupControl3);
            pnBasicCriteria.Controls.Add(groupControl2);
            pnBasicCriteria.Controls.Add(groupControl1);
            resources.ApplyResources(pnBasicCriteria, "pnBasicCriteria");
            pnBasicCriteria.Name = "pnBasicCriteria";
            // 
            // sbtnMoreOptions
            // 
            resources.ApplyResources(sbtnMoreOptions, "sbtnMoreOptions");
            sbtnMoreOptions.Name = "sbtnMoreOptions";
            sbtnMoreOptions.Click += new System.EventHandler(sbtnMoreOptions_Click);
            // 
            // groupControl3
            // 
            groupControl3.Controls.Add(label12);
            groupControl3.Controls.Add(label15);
            groupControl3.Controls.Add(cbNormalKnockOff2);
            groupControl3.Controls.Add(cbStatementType2);
            resources.ApplyResources(groupControl3, "groupControl3");
            groupControl3.Name = "groupControl3";
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // cbNormalKnockOff2
            // 
            resources.ApplyResources(cbNormalKnockOff2, "cbNormalKnockOff2");
            cbNormalKnockOff2.Name = "cbNormalKnockOff2";
            cbNormalKnockOff2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbNormalKnockOff2.Properties.Buttons")))) });
            cbNormalKnockOff2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbNormalKnockOff2.SelectedIndexChanged += new System.EventHandler(cbNormalKnockOff_SelectedIndexChanged);
            // 
            // cbStatementType2
            // 
            resources.ApplyResources(cbStatementType2, "cbStatementType2");
            cbStatementType2.Name = "cbStatementType2";
            cbStatementType2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStatementType2.Properties.Buttons")))) });
            cbStatementType2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbStatementType2.SelectedIndexChanged += new System.EventHandler(cbStatementType_SelectedIndexChanged);
            // 
            // groupControl2
            // 
            groupControl2.Controls.Add(chkedtShowCriteria2);
            groupControl2.Controls.Add(label11);
            groupControl2.Controls.Add(cbSortBy2);
            resources.ApplyResources(groupControl2, "groupControl2");
            groupControl2.Name = "groupControl2";
            // 
            // chkedtShowCriteria2
            // 
            resources.ApplyResources(chkedtShowCriteria2, "chkedtShowCriteria2");
            chkedtShowCriteria2.Name = "chkedtShowCriteria2";
            chkedtShowCriteria2.Properties.Caption = resources.GetString("chkedtShowCriteria2.Properties.Caption");
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // cbSortBy2
            // 
            resources.ApplyResources(cbSortBy2, "cbSortBy2");
            cbSortBy2.Name = "cbSortBy2";
            cbSortBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy2.Properties.Buttons")))) });
            cbSortBy2.Properties.NullText = resources.GetString("cbSortBy2.Properties.NullText");
            cbSortBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbSortBy2.SelectedIndexChanged += new System.EventHandler(cbSortBy_SelectedIndexChanged);
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(dateEditTo2);
            groupControl1.Controls.Add(label5);
            groupControl1.Controls.Add(ucDebtorSelector2);
            groupControl1.Controls.Add(label13);
            groupControl1.Controls.Add(label14);
            groupControl1.Controls.Add(dateEditFrom2);
            resources.ApplyResources(groupControl1, "groupControl1");
            groupControl1.Name = "groupControl1";
            // 
            // dateEditTo2
            // 
            resources.ApplyResources(dateEditTo2, "dateEditTo2");
            dateEditTo2.Name = "dateEditTo2";
            dateEditTo2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.Buttons")))) });
            dateEditTo2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Buttons")))) });
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // ucDebtorSelector2
            // 
            resources.ApplyResources(ucDebtorSelector2, "ucDebtorSelector2");
            ucDebtorSelector2.Name = "ucDebtorSelector2";
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // dateEditFrom2
            // 
            resources.ApplyResources(dateEditFrom2, "dateEditFrom2");
            dateEditFrom2.Name = "dateEditFrom2";
            dateEditFrom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.Buttons")))) });
            dateEditFrom2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Buttons")))) });
            // 
            // panelHeader1
            // 
            resources.ApplyResources(panelHeader1, "panelHeader1");
            panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            panelHeader1.HelpTopicId = "Debtor_Statement_Report.htm";
            panelHeader1.Name = "panelHeader1";
            // 
            // FormDebtorStatement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = sbtnClose;
            this.Controls.Add(panelMiddle);
            this.Controls.Add(pnAdvancedCriteria);
            this.Controls.Add(panelHeader1);
            this.Controls.Add(barDockControlLeft);
            this.Controls.Add(barDockControlRight);
            this.Controls.Add(barDockControlBottom);
            this.Controls.Add(barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormDebtorStatement";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(FormDebtorStatement_Activated);
            this.Load += new System.EventHandler(FormDebtorStatement_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(FormDebtorStatement_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(gvStatement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvKnockOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvPDCPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvAgingMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvAgingDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvPDCRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvDebtor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnAdvancedCriteria)).EndInit();
            pnAdvancedCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gbOther)).EndInit();
            gbOther.ResumeLayout(false);
            gbOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowPaidTransaction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtIncludeZeroAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnOtherBottom)).EndInit();
            pnOtherBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbNormalKnockOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbStatementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gbReport)).EndInit();
            gbReport.ResumeLayout(false);
            gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gbFilter)).EndInit();
            gbFilter.ResumeLayout(false);
            gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tabControl1)).EndInit();
            tabControl1.ResumeLayout(false);
            tabResult.ResumeLayout(false);
            tabCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenuReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelMiddle)).EndInit();
            panelMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelBottom)).EndInit();
            panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnBasicCriteria)).EndInit();
            pnBasicCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl3)).EndInit();
            groupControl3.ResumeLayout(false);
            groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cbNormalKnockOff2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbStatementType2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
            groupControl2.ResumeLayout(false);
            groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCriteria2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbSortBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dateEditTo2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditTo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditFrom2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditFrom2.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
