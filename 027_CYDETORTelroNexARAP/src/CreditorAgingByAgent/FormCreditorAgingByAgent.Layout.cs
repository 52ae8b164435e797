/*
 * Builds the creditor aging report form: gvMaster is the grid's main view, with gvDetail and
 * gvPDCPayment as child levels, plus duplicated basic and advanced criteria panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress;
using DevExpress.Data;
using DevExpress.XtraGrid; 
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns; 
using DevExpress.XtraReports;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Inquiry.UserControls;


namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
    public partial class FormCreditorAgingByAgent : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Controls are wrapped in BeginInit/SuspendLayout before their properties are set and
        /// released afterwards. The grid's child views attach through relation names "Level1" and
        /// "Level2".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreditorAgingByAgent));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            colGroupCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colOrgDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colSupplierDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colPurchaseAgent2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailBalance = new DevExpress.XtraGrid.Columns.GridColumn();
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
            colDetailLocalOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            colDetailLocalBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging0 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging7 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging8 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging9 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging10 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging11 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging12 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging13 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging14 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging15 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging16 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging17 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging18 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging19 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging20 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging21 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging22 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging1AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging2AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging3AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging4AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging5AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging6AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging7AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging8AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging9AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging10AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging11AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging12AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging13AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging14AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging15AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging16AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging17AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging18AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging19AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging20AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging21AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging22AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalDetailAging23AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsOverDue = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gctrReport = new DevExpress.XtraGrid.GridControl();
            gvPDCPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            colAccNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colPurchaseAgent3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrSymbol3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrSymbol3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colChequeNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colKnockOffDocNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colPaymentAmt3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalPaymentAmt3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgentDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgentDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreditorAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreditorType = new DevExpress.XtraGrid.Columns.GridColumn();
            colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            colDisplayTerm1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            colAgingOn = new DevExpress.XtraGrid.Columns.GridColumn();
            colStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            colContactInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemButtonEdit_ContactInfo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            colMTDPay = new DevExpress.XtraGrid.Columns.GridColumn();
            colPDCheque = new DevExpress.XtraGrid.Columns.GridColumn();
            colMTDSPA = new DevExpress.XtraGrid.Columns.GridColumn();
            colYTDSPA = new DevExpress.XtraGrid.Columns.GridColumn();
            colLastPayDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colLastPayAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            colLastPayLocalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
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
            colBalance = new DevExpress.XtraGrid.Columns.GridColumn();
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
            colLocalAging0 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging5 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging6 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging7 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging8 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging9 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging10 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging11 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging12 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging13 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging14 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging15 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging16 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging17 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging18 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging19 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging20 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging21 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging22 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging1AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging2AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging3AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging4AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging5AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging6AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging7AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging8AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging9AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging10AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging11AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging12AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging13AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging14AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging15AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging16AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging17AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging18AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging19AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging20AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging21AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging22AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAging23AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalTotalOverDue = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingJan = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingFeb = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingMar = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingApr = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingMay = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingJun = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingJul = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingAug = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingSep = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingOct = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingNov = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocalAgingDec = new DevExpress.XtraGrid.Columns.GridColumn();
            colTotalGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            pnAdvancedCriteria = new DevExpress.XtraEditors.PanelControl();
            gbGripOption = new DevExpress.XtraEditors.GroupControl();
            chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            chkedtShowCreditorCurrency = new DevExpress.XtraEditors.CheckEdit();
            cbedtAgingMonths = new DevExpress.XtraEditors.ComboBoxEdit();
            label7 = new System.Windows.Forms.Label();
            gbReport = new DevExpress.XtraEditors.GroupControl();
            chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            cbedtDetailSorting = new DevExpress.XtraEditors.ComboBoxEdit();
            cbedtSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            cbedtGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            chkedtWithPurchaseAnalysis = new DevExpress.XtraEditors.CheckEdit();
            chkedtWithPDCheques = new DevExpress.XtraEditors.CheckEdit();
            chkedtWithDetails = new DevExpress.XtraEditors.CheckEdit();
            cbedtAlignment = new DevExpress.XtraEditors.ComboBoxEdit();
            gbOther = new DevExpress.XtraEditors.GroupControl();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            chkedtUseDocDate2 = new DevExpress.XtraEditors.CheckEdit();
            chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            chkedtZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            pnOtherBottom = new DevExpress.XtraEditors.PanelControl();
            chkedtMultiCurrencyByUserDefine = new DevExpress.XtraEditors.CheckEdit();
            chkedtLocalCurrencyByUserDefineOnly = new DevExpress.XtraEditors.CheckEdit();
            groupControl3 = new DevExpress.XtraEditors.GroupControl();
            ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            chkedtCreditorCurrency = new DevExpress.XtraEditors.CheckEdit();
            chkedtLocalCurrencyByDoc = new DevExpress.XtraEditors.CheckEdit();
            gbFilter = new DevExpress.XtraEditors.GroupControl();
            ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            label1 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            label6 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            lblSaleAgent = new System.Windows.Forms.Label();
            dateEditAging = new DevExpress.XtraEditors.DateEdit();
            ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            lblCurrency = new System.Windows.Forms.Label();
            ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            tabResult = new DevExpress.XtraTab.XtraTabPage();
            tabCriteria = new DevExpress.XtraTab.XtraTabPage();
            memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            popupMenuReport = new DevExpress.XtraBars.PopupMenu();
            barbtnViewSourceDoc = new DevExpress.XtraBars.BarButtonItem();
            barManager1 = new DevExpress.XtraBars.BarManager();
            bar1 = new DevExpress.XtraBars.Bar();
            barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            barbtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            barbtnSwitchOptions = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            panelMiddle = new DevExpress.XtraEditors.PanelControl();
            panelBottom = new DevExpress.XtraEditors.PanelControl();
            sbtnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            sbtnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            pnBasicCriteria = new DevExpress.XtraEditors.PanelControl();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            chkedtShowCriteria2 = new DevExpress.XtraEditors.CheckEdit();
            cbedtDetailSorting2 = new DevExpress.XtraEditors.ComboBoxEdit();
            cbedtSortBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            label3 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            cbedtGroupBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            chkedtWithPurchaseAnalysis2 = new DevExpress.XtraEditors.CheckEdit();
            chkedtWithPDCheques2 = new DevExpress.XtraEditors.CheckEdit();
            chkedtWithDetails2 = new DevExpress.XtraEditors.CheckEdit();
            cbedtAlignment2 = new DevExpress.XtraEditors.ComboBoxEdit();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ucCreditorSelector2 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            dateEditAging2 = new DevExpress.XtraEditors.DateEdit();
            sbtnMoreOptions = new DevExpress.XtraEditors.SimpleButton();
            panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvPDCPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit_ContactInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnAdvancedCriteria)).BeginInit();
            pnAdvancedCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gbGripOption)).BeginInit();
            gbGripOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCreditorCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtAgingMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gbReport)).BeginInit();
            gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtDetailSorting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithPurchaseAnalysis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithPDCheques.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtAlignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gbOther)).BeginInit();
            gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtUseDocDate2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnOtherBottom)).BeginInit();
            pnOtherBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtMultiCurrencyByUserDefine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtLocalCurrencyByUserDefineOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl3)).BeginInit();
            groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtCreditorCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtLocalCurrencyByDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gbFilter)).BeginInit();
            gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dateEditAging.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditAging.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCriteria2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtDetailSorting2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtSortBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtGroupBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithPurchaseAnalysis2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithPDCheques2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithDetails2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtAlignment2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dateEditAging2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditAging2.Properties)).BeginInit();
            SuspendLayout();
            // 
            // gvDetail
            // 
            gvDetail.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BackColor")));
            gvDetail.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BorderColor")));
            gvDetail.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.ForeColor")));
            gvDetail.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gvDetail.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            gvDetail.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            gvDetail.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BackColor")));
            gvDetail.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BorderColor")));
            gvDetail.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.ForeColor")));
            gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            gvDetail.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            gvDetail.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Empty.BackColor")));
            gvDetail.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Empty.BackColor2")));
            gvDetail.Appearance.Empty.Options.UseBackColor = true;
            gvDetail.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.BackColor")));
            gvDetail.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.BorderColor")));
            gvDetail.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.ForeColor")));
            gvDetail.Appearance.EvenRow.Options.UseBackColor = true;
            gvDetail.Appearance.EvenRow.Options.UseBorderColor = true;
            gvDetail.Appearance.EvenRow.Options.UseForeColor = true;
            gvDetail.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.BackColor")));
            gvDetail.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.BorderColor")));
            gvDetail.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.ForeColor")));
            gvDetail.Appearance.FilterCloseButton.Options.UseBackColor = true;
            gvDetail.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            gvDetail.Appearance.FilterCloseButton.Options.UseForeColor = true;
            gvDetail.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor")));
            gvDetail.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor2")));
            gvDetail.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.ForeColor")));
            gvDetail.Appearance.FilterPanel.Options.UseBackColor = true;
            gvDetail.Appearance.FilterPanel.Options.UseForeColor = true;
            gvDetail.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FixedLine.BackColor")));
            gvDetail.Appearance.FixedLine.Options.UseBackColor = true;
            gvDetail.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedCell.BackColor")));
            gvDetail.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedCell.ForeColor")));
            gvDetail.Appearance.FocusedCell.Options.UseBackColor = true;
            gvDetail.Appearance.FocusedCell.Options.UseForeColor = true;
            gvDetail.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.BackColor")));
            gvDetail.Appearance.FocusedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.BorderColor")));
            gvDetail.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.ForeColor")));
            gvDetail.Appearance.FocusedRow.Options.UseBackColor = true;
            gvDetail.Appearance.FocusedRow.Options.UseBorderColor = true;
            gvDetail.Appearance.FocusedRow.Options.UseForeColor = true;
            gvDetail.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.BackColor")));
            gvDetail.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.BorderColor")));
            gvDetail.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.ForeColor")));
            gvDetail.Appearance.FooterPanel.Options.UseBackColor = true;
            gvDetail.Appearance.FooterPanel.Options.UseBorderColor = true;
            gvDetail.Appearance.FooterPanel.Options.UseForeColor = true;
            gvDetail.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupButton.BackColor")));
            gvDetail.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupButton.BorderColor")));
            gvDetail.Appearance.GroupButton.Options.UseBackColor = true;
            gvDetail.Appearance.GroupButton.Options.UseBorderColor = true;
            gvDetail.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.BackColor")));
            gvDetail.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.BorderColor")));
            gvDetail.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.ForeColor")));
            gvDetail.Appearance.GroupFooter.Options.UseBackColor = true;
            gvDetail.Appearance.GroupFooter.Options.UseBorderColor = true;
            gvDetail.Appearance.GroupFooter.Options.UseForeColor = true;
            gvDetail.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor")));
            gvDetail.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor2")));
            gvDetail.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.ForeColor")));
            gvDetail.Appearance.GroupPanel.Options.UseBackColor = true;
            gvDetail.Appearance.GroupPanel.Options.UseForeColor = true;
            gvDetail.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.BackColor")));
            gvDetail.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.BorderColor")));
            gvDetail.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.ForeColor")));
            gvDetail.Appearance.GroupRow.Options.UseBackColor = true;
            gvDetail.Appearance.GroupRow.Options.UseBorderColor = true;
            gvDetail.Appearance.GroupRow.Options.UseForeColor = true;
            gvDetail.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.BackColor")));
            gvDetail.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.BorderColor")));
            gvDetail.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.ForeColor")));
            gvDetail.Appearance.HeaderPanel.Options.UseBackColor = true;
            gvDetail.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gvDetail.Appearance.HeaderPanel.Options.UseForeColor = true;
            gvDetail.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.BackColor")));
            gvDetail.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.BorderColor")));
            gvDetail.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.ForeColor")));
            gvDetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gvDetail.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            gvDetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gvDetail.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HorzLine.BackColor")));
            gvDetail.Appearance.HorzLine.Options.UseBackColor = true;
            gvDetail.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.BackColor")));
            gvDetail.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.BorderColor")));
            gvDetail.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.ForeColor")));
            gvDetail.Appearance.OddRow.Options.UseBackColor = true;
            gvDetail.Appearance.OddRow.Options.UseBorderColor = true;
            gvDetail.Appearance.OddRow.Options.UseForeColor = true;
            gvDetail.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Preview.BackColor")));
            gvDetail.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.Preview.Font")));
            gvDetail.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Preview.ForeColor")));
            gvDetail.Appearance.Preview.Options.UseBackColor = true;
            gvDetail.Appearance.Preview.Options.UseFont = true;
            gvDetail.Appearance.Preview.Options.UseForeColor = true;
            gvDetail.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Row.BackColor")));
            gvDetail.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Row.ForeColor")));
            gvDetail.Appearance.Row.Options.UseBackColor = true;
            gvDetail.Appearance.Row.Options.UseForeColor = true;
            gvDetail.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor")));
            gvDetail.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor2")));
            gvDetail.Appearance.RowSeparator.Options.UseBackColor = true;
            gvDetail.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.BackColor")));
            gvDetail.Appearance.SelectedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.BorderColor")));
            gvDetail.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.ForeColor")));
            gvDetail.Appearance.SelectedRow.Options.UseBackColor = true;
            gvDetail.Appearance.SelectedRow.Options.UseBorderColor = true;
            gvDetail.Appearance.SelectedRow.Options.UseForeColor = true;
            gvDetail.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.TopNewRow.BackColor")));
            gvDetail.Appearance.TopNewRow.Options.UseBackColor = true;
            gvDetail.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.VertLine.BackColor")));
            gvDetail.Appearance.VertLine.Options.UseBackColor = true;
            gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colGroupCreditorCode,
            colCreditorCode,
            colDocDate,
            colOrgDocDate,
            colDueDate,
            colAgingDate,
            colDocNo,
            colSupplierDocNo,
            colPurchaseAgent2,
            colCurrencyCode2,
            colDocType,
            colDisplayTerm,
            colDetailOutstanding,
            colDetailBalance,
            colDetailAging0,
            colDetailAging1,
            colDetailAging2,
            colDetailAging3,
            colDetailAging4,
            colDetailAging5,
            colDetailAging6,
            colDetailAging7,
            colDetailAging8,
            colDetailAging9,
            colDetailAging10,
            colDetailAging11,
            colDetailAging12,
            colDetailAging13,
            colDetailAging14,
            colDetailAging15,
            colDetailAging16,
            colDetailAging17,
            colDetailAging18,
            colDetailAging19,
            colDetailAging20,
            colDetailAging21,
            colDetailAging22,
            colDetailAging1AndOver,
            colDetailAging2AndOver,
            colDetailAging3AndOver,
            colDetailAging4AndOver,
            colDetailAging5AndOver,
            colDetailAging6AndOver,
            colDetailAging7AndOver,
            colDetailAging8AndOver,
            colDetailAging9AndOver,
            colDetailAging10AndOver,
            colDetailAging11AndOver,
            colDetailAging12AndOver,
            colDetailAging13AndOver,
            colDetailAging14AndOver,
            colDetailAging15AndOver,
            colDetailAging16AndOver,
            colDetailAging17AndOver,
            colDetailAging18AndOver,
            colDetailAging19AndOver,
            colDetailAging20AndOver,
            colDetailAging21AndOver,
            colDetailAging22AndOver,
            colDetailAging23AndOver,
            colDetailLocalOutstanding,
            colDetailLocalBalance,
            colLocalDetailAging0,
            colLocalDetailAging1,
            colLocalDetailAging2,
            colLocalDetailAging3,
            colLocalDetailAging4,
            colLocalDetailAging5,
            colLocalDetailAging6,
            colLocalDetailAging7,
            colLocalDetailAging8,
            colLocalDetailAging9,
            colLocalDetailAging10,
            colLocalDetailAging11,
            colLocalDetailAging12,
            colLocalDetailAging13,
            colLocalDetailAging14,
            colLocalDetailAging15,
            colLocalDetailAging16,
            colLocalDetailAging17,
            colLocalDetailAging18,
            colLocalDetailAging19,
            colLocalDetailAging20,
            colLocalDetailAging21,
            colLocalDetailAging22,
            colLocalDetailAging1AndOver,
            colLocalDetailAging2AndOver,
            colLocalDetailAging3AndOver,
            colLocalDetailAging4AndOver,
            colLocalDetailAging5AndOver,
            colLocalDetailAging6AndOver,
            colLocalDetailAging7AndOver,
            colLocalDetailAging8AndOver,
            colLocalDetailAging9AndOver,
            colLocalDetailAging10AndOver,
            colLocalDetailAging11AndOver,
            colLocalDetailAging12AndOver,
            colLocalDetailAging13AndOver,
            colLocalDetailAging14AndOver,
            colLocalDetailAging15AndOver,
            colLocalDetailAging16AndOver,
            colLocalDetailAging17AndOver,
            colLocalDetailAging18AndOver,
            colLocalDetailAging19AndOver,
            colLocalDetailAging20AndOver,
            colLocalDetailAging21AndOver,
            colLocalDetailAging22AndOver,
            colLocalDetailAging23AndOver,
            colIsOverDue});
            gvDetail.GridControl = gctrReport;
            gvDetail.Name = "gvDetail";
            gvDetail.OptionsBehavior.Editable = false;
            gvDetail.OptionsDetail.AllowZoomDetail = false;
            gvDetail.OptionsPrint.ExpandAllDetails = true;
            gvDetail.OptionsPrint.PrintDetails = true;
            gvDetail.OptionsView.EnableAppearanceEvenRow = true;
            gvDetail.OptionsView.EnableAppearanceOddRow = true;
            gvDetail.OptionsView.ShowGroupPanel = false;
            gvDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(gvDetail_RowCellStyle);
            gvDetail.EndSorting += new System.EventHandler(gvDetail_EndSorting);
            gvDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gvDetail_FocusedRowChanged);
            gvDetail.DoubleClick += new System.EventHandler(gvDetail_DoubleClick);
            // 
            // colGroupCreditorCode
            // 
            resources.ApplyResources(colGroupCreditorCode, "colGroupCreditorCode");
            colGroupCreditorCode.FieldName = "GroupCreditorCode";
            colGroupCreditorCode.Name = "colGroupCreditorCode";
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(colCreditorCode, "colCreditorCode");
            colCreditorCode.FieldName = "CreditorCode";
            colCreditorCode.Name = "colCreditorCode";
            // 
            // colDocDate
            // 
            resources.ApplyResources(colDocDate, "colDocDate");
            colDocDate.FieldName = "DocDate";
            colDocDate.Name = "colDocDate";
            // 
            // colOrgDocDate
            // 
            resources.ApplyResources(colOrgDocDate, "colOrgDocDate");
            colOrgDocDate.FieldName = "DocDate2";
            colOrgDocDate.Name = "colOrgDocDate";
            // 
            // colDueDate
            // 
            resources.ApplyResources(colDueDate, "colDueDate");
            colDueDate.FieldName = "DueDate";
            colDueDate.Name = "colDueDate";
            // 
            // colAgingDate
            // 
            resources.ApplyResources(colAgingDate, "colAgingDate");
            colAgingDate.FieldName = "AgingDate";
            colAgingDate.Name = "colAgingDate";
            // 
            // colDocNo
            // 
            resources.ApplyResources(colDocNo, "colDocNo");
            colDocNo.FieldName = "DocNo";
            colDocNo.Name = "colDocNo";
            // 
            // colSupplierDocNo
            // 
            resources.ApplyResources(colSupplierDocNo, "colSupplierDocNo");
            colSupplierDocNo.FieldName = "SupplierDocNo";
            colSupplierDocNo.Name = "colSupplierDocNo";
            // 
            // colPurchaseAgent2
            // 
            resources.ApplyResources(colPurchaseAgent2, "colPurchaseAgent2");
            colPurchaseAgent2.FieldName = "PurchaseAgent";
            colPurchaseAgent2.Name = "colPurchaseAgent2";
            // 
            // colCurrencyCode2
            // 
            resources.ApplyResources(colCurrencyCode2, "colCurrencyCode2");
            colCurrencyCode2.FieldName = "CurrencyCode";
            colCurrencyCode2.Name = "colCurrencyCode2";
            // 
            // colDocType
            // 
            resources.ApplyResources(colDocType, "colDocType");
            colDocType.FieldName = "DocType";
            colDocType.Name = "colDocType";
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(colDisplayTerm, "colDisplayTerm");
            colDisplayTerm.FieldName = "DisplayTerm";
            colDisplayTerm.Name = "colDisplayTerm";
            // 
            // colDetailOutstanding
            // 
            resources.ApplyResources(colDetailOutstanding, "colDetailOutstanding");
            colDetailOutstanding.FieldName = "Outstanding";
            colDetailOutstanding.Name = "colDetailOutstanding";
            // 
            // colDetailBalance
            // 
            resources.ApplyResources(colDetailBalance, "colDetailBalance");
            colDetailBalance.FieldName = "Balance";
            colDetailBalance.Name = "colDetailBalance";
            // 
            // colDetailAging0 .. colDetailAging22
            // 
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
            // 
            // colDetailAging1AndOver .. colDetailAging23AndOver
            // 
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
            // 
            // colDetailLocalOutstanding
            // 
            resources.ApplyResources(colDetailLocalOutstanding, "colDetailLocalOutstanding");
            colDetailLocalOutstanding.FieldName = "LocalOutstanding";
            colDetailLocalOutstanding.Name = "colDetailLocalOutstanding";
            // 
            // colDetailLocalBalance
            // 
            resources.ApplyResources(colDetailLocalBalance, "colDetailLocalBalance");
            colDetailLocalBalance.FieldName = "LocalBalance";
            colDetailLocalBalance.Name = "colDetailLocalBalance";
            // 
            // colLocalDetailAging0 .. colLocalDetailAging22
            // 
            resources.ApplyResources(colLocalDetailAging0, "colLocalDetailAging0");
            colLocalDetailAging0.FieldName = "LocalAging0";
            colLocalDetailAging0.Name = "colLocalDetailAging0";
            resources.ApplyResources(colLocalDetailAging1, "colLocalDetailAging1");
            colLocalDetailAging1.FieldName = "LocalAging1";
            colLocalDetailAging1.Name = "colLocalDetailAging1";
            resources.ApplyResources(colLocalDetailAging2, "colLocalDetailAging2");
            colLocalDetailAging2.FieldName = "LocalAging2";
            colLocalDetailAging2.Name = "colLocalDetailAging2";
            resources.ApplyResources(colLocalDetailAging3, "colLocalDetailAging3");
            colLocalDetailAging3.FieldName = "LocalAging3";
            colLocalDetailAging3.Name = "colLocalDetailAging3";
            resources.ApplyResources(colLocalDetailAging4, "colLocalDetailAging4");
            colLocalDetailAging4.FieldName = "LocalAging4";
            colLocalDetailAging4.Name = "colLocalDetailAging4";
            resources.ApplyResources(colLocalDetailAging5, "colLocalDetailAging5");
            colLocalDetailAging5.FieldName = "LocalAging5";
            colLocalDetailAging5.Name = "colLocalDetailAging5";
            resources.ApplyResources(colLocalDetailAging6, "colLocalDetailAging6");
            colLocalDetailAging6.FieldName = "LocalAging6";
            colLocalDetailAging6.Name = "colLocalDetailAging6";
            resources.ApplyResources(colLocalDetailAging7, "colLocalDetailAging7");
            colLocalDetailAging7.FieldName = "LocalAging7";
            colLocalDetailAging7.Name = "colLocalDetailAging7";
            resources.ApplyResources(colLocalDetailAging8, "colLocalDetailAging8");
            colLocalDetailAging8.FieldName = "LocalAging8";
            colLocalDetailAging8.Name = "colLocalDetailAging8";
            resources.ApplyResources(colLocalDetailAging9, "colLocalDetailAging9");
            colLocalDetailAging9.FieldName = "LocalAging9";
            colLocalDetailAging9.Name = "colLocalDetailAging9";
            resources.ApplyResources(colLocalDetailAging10, "colLocalDetailAging10");
            colLocalDetailAging10.FieldName = "LocalAging10";
            colLocalDetailAging10.Name = "colLocalDetailAging10";
            resources.ApplyResources(colLocalDetailAging11, "colLocalDetailAging11");
            colLocalDetailAging11.FieldName = "LocalAging11";
            colLocalDetailAging11.Name = "colLocalDetailAging11";
            resources.ApplyResources(colLocalDetailAging12, "colLocalDetailAging12");
            colLocalDetailAging12.FieldName = "LocalAging12";
            colLocalDetailAging12.Name = "colLocalDetailAging12";
            resources.ApplyResources(colLocalDetailAging13, "colLocalDetailAging13");
            colLocalDetailAging13.FieldName = "LocalAging13";
            colLocalDetailAging13.Name = "colLocalDetailAging13";
            resources.ApplyResources(colLocalDetailAging14, "colLocalDetailAging14");
            colLocalDetailAging14.FieldName = "LocalAging14";
            colLocalDetailAging14.Name = "colLocalDetailAging14";
            resources.ApplyResources(colLocalDetailAging15, "colLocalDetailAging15");
            colLocalDetailAging15.FieldName = "LocalAging15";
            colLocalDetailAging15.Name = "colLocalDetailAging15";
            resources.ApplyResources(colLocalDetailAging16, "colLocalDetailAging16");
            colLocalDetailAging16.FieldName = "LocalAging16";
            colLocalDetailAging16.Name = "colLocalDetailAging16";
            resources.ApplyResources(colLocalDetailAging17, "colLocalDetailAging17");
            colLocalDetailAging17.FieldName = "LocalAging17";
            colLocalDetailAging17.Name = "colLocalDetailAging17";
            resources.ApplyResources(colLocalDetailAging18, "colLocalDetailAging18");
            colLocalDetailAging18.FieldName = "LocalAging18";
            colLocalDetailAging18.Name = "colLocalDetailAging18";
            resources.ApplyResources(colLocalDetailAging19, "colLocalDetailAging19");
            colLocalDetailAging19.FieldName = "LocalAging19";
            colLocalDetailAging19.Name = "colLocalDetailAging19";
            resources.ApplyResources(colLocalDetailAging20, "colLocalDetailAging20");
            colLocalDetailAging20.FieldName = "LocalAging20";
            colLocalDetailAging20.Name = "colLocalDetailAging20";
            resources.ApplyResources(colLocalDetailAging21, "colLocalDetailAging21");
            colLocalDetailAging21.FieldName = "LocalAging21";
            colLocalDetailAging21.Name = "colLocalDetailAging21";
            resources.ApplyResources(colLocalDetailAging22, "colLocalDetailAging22");
            colLocalDetailAging22.FieldName = "LocalAging22";
            colLocalDetailAging22.Name = "colLocalDetailAging22";
            // 
            // colLocalDetailAging1AndOver .. colLocalDetailAging23AndOver
            // 
            resources.ApplyResources(colLocalDetailAging1AndOver, "colLocalDetailAging1AndOver");
            colLocalDetailAging1AndOver.FieldName = "LocalAging1AndOver";
            colLocalDetailAging1AndOver.Name = "colLocalDetailAging1AndOver";
            resources.ApplyResources(colLocalDetailAging2AndOver, "colLocalDetailAging2AndOver");
            colLocalDetailAging2AndOver.FieldName = "LocalAging2AndOver";
            colLocalDetailAging2AndOver.Name = "colLocalDetailAging2AndOver";
            resources.ApplyResources(colLocalDetailAging3AndOver, "colLocalDetailAging3AndOver");
            colLocalDetailAging3AndOver.FieldName = "LocalAging3AndOver";
            colLocalDetailAging3AndOver.Name = "colLocalDetailAging3AndOver";
            resources.ApplyResources(colLocalDetailAging4AndOver, "colLocalDetailAging4AndOver");
            colLocalDetailAging4AndOver.FieldName = "LocalAging4AndOver";
            colLocalDetailAging4AndOver.Name = "colLocalDetailAging4AndOver";
            resources.ApplyResources(colLocalDetailAging5AndOver, "colLocalDetailAging5AndOver");
            colLocalDetailAging5AndOver.FieldName = "LocalAging5AndOver";
            colLocalDetailAging5AndOver.Name = "colLocalDetailAging5AndOver";
            resources.ApplyResources(colLocalDetailAging6AndOver, "colLocalDetailAging6AndOver");
            colLocalDetailAging6AndOver.FieldName = "LocalAging6AndOver";
            colLocalDetailAging6AndOver.Name = "colLocalDetailAging6AndOver";
            resources.ApplyResources(colLocalDetailAging7AndOver, "colLocalDetailAging7AndOver");
            colLocalDetailAging7AndOver.FieldName = "LocalAging7AndOver";
            colLocalDetailAging7AndOver.Name = "colLocalDetailAging7AndOver";
            resources.ApplyResources(colLocalDetailAging8AndOver, "colLocalDetailAging8AndOver");
            colLocalDetailAging8AndOver.FieldName = "LocalAging8AndOver";
            colLocalDetailAging8AndOver.Name = "colLocalDetailAging8AndOver";
            resources.ApplyResources(colLocalDetailAging9AndOver, "colLocalDetailAging9AndOver");
            colLocalDetailAging9AndOver.FieldName = "LocalAging9AndOver";
            colLocalDetailAging9AndOver.Name = "colLocalDetailAging9AndOver";
            resources.ApplyResources(colLocalDetailAging10AndOver, "colLocalDetailAging10AndOver");
            colLocalDetailAging10AndOver.FieldName = "LocalAging10AndOver";
            colLocalDetailAging10AndOver.Name = "colLocalDetailAging10AndOver";
            resources.ApplyResources(colLocalDetailAging11AndOver, "colLocalDetailAging11AndOver");
            colLocalDetailAging11AndOver.FieldName = "LocalAging11AndOver";
            colLocalDetailAging11AndOver.Name = "colLocalDetailAging11AndOver";
            resources.ApplyResources(colLocalDetailAging12AndOver, "colLocalDetailAging12AndOver");
            colLocalDetailAging12AndOver.FieldName = "LocalAging12AndOver";
            colLocalDetailAging12AndOver.Name = "colLocalDetailAging12AndOver";
            resources.ApplyResources(colLocalDetailAging13AndOver, "colLocalDetailAging13AndOver");
            colLocalDetailAging13AndOver.FieldName = "LocalAging13AndOver";
            colLocalDetailAging13AndOver.Name = "colLocalDetailAging13AndOver";
            resources.ApplyResources(colLocalDetailAging14AndOver, "colLocalDetailAging14AndOver");
            colLocalDetailAging14AndOver.FieldName = "LocalAging14AndOver";
            colLocalDetailAging14AndOver.Name = "colLocalDetailAging14AndOver";
            resources.ApplyResources(colLocalDetailAging15AndOver, "colLocalDetailAging15AndOver");
            colLocalDetailAging15AndOver.FieldName = "LocalAging15AndOver";
            colLocalDetailAging15AndOver.Name = "colLocalDetailAging15AndOver";
            resources.ApplyResources(colLocalDetailAging16AndOver, "colLocalDetailAging16AndOver");
            colLocalDetailAging16AndOver.FieldName = "LocalAging16AndOver";
            colLocalDetailAging16AndOver.Name = "colLocalDetailAging16AndOver";
            resources.ApplyResources(colLocalDetailAging17AndOver, "colLocalDetailAging17AndOver");
            colLocalDetailAging17AndOver.FieldName = "LocalAging17AndOver";
            colLocalDetailAging17AndOver.Name = "colLocalDetailAging17AndOver";
            resources.ApplyResources(colLocalDetailAging18AndOver, "colLocalDetailAging18AndOver");
            colLocalDetailAging18AndOver.FieldName = "LocalAging18AndOver";
            colLocalDetailAging18AndOver.Name = "colLocalDetailAging18AndOver";
            resources.ApplyResources(colLocalDetailAging19AndOver, "colLocalDetailAging19AndOver");
            colLocalDetailAging19AndOver.FieldName = "LocalAging19AndOver";
            colLocalDetailAging19AndOver.Name = "colLocalDetailAging19AndOver";
            resources.ApplyResources(colLocalDetailAging20AndOver, "colLocalDetailAging20AndOver");
            colLocalDetailAging20AndOver.FieldName = "LocalAging20AndOver";
            colLocalDetailAging20AndOver.Name = "colLocalDetailAging20AndOver";
            resources.ApplyResources(colLocalDetailAging21AndOver, "colLocalDetailAging21AndOver");
            colLocalDetailAging21AndOver.FieldName = "LocalAging21AndOver";
            colLocalDetailAging21AndOver.Name = "colLocalDetailAging21AndOver";
            resources.ApplyResources(colLocalDetailAging22AndOver, "colLocalDetailAging22AndOver");
            colLocalDetailAging22AndOver.FieldName = "LocalAging22AndOver";
            colLocalDetailAging22AndOver.Name = "colLocalDetailAging22AndOver";
            resources.ApplyResources(colLocalDetailAging23AndOver, "colLocalDetailAging23AndOver");
            colLocalDetailAging23AndOver.FieldName = "LocalAging23AndOver";
            colLocalDetailAging23AndOver.Name = "colLocalDetailAging23AndOver";
            // 
            // colIsOverDue
            // 
            resources.ApplyResources(colIsOverDue, "colIsOverDue");
            colIsOverDue.ColumnEdit = repositoryItemCheckEdit5;
            colIsOverDue.FieldName = "IsOverDue";
            colIsOverDue.Name = "colIsOverDue";
            // 
            // repositoryItemCheckEdit5
            // 
            resources.ApplyResources(repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            repositoryItemCheckEdit5.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            repositoryItemCheckEdit5.ValueChecked = "T";
            repositoryItemCheckEdit5.ValueUnchecked = "F";
            // 
            // gctrReport
            // 
            resources.ApplyResources(gctrReport, "gctrReport");
            gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = gvDetail;
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.LevelTemplate = gvPDCPayment;
            gridLevelNode2.RelationName = "Level2";
            gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            gctrReport.MainView = gvMaster;
            gctrReport.Name = "gctrReport";
            gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemCheckEdit1,
            repositoryItemCheckEdit2,
            repositoryItemCheckEdit3,
            repositoryItemCheckEdit4,
            repositoryItemTextEdit1,
            repositoryItemButtonEdit_ContactInfo,
            repositoryItemCheckEdit5});
            gctrReport.UseEmbeddedNavigator = true;
            gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gvPDCPayment,
            gvMaster,
            gvDetail});
            // 
            // gvPDCPayment
            // 
            gvPDCPayment.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButton.BackColor")));
            gvPDCPayment.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButton.BorderColor")));
            gvPDCPayment.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButton.ForeColor")));
            gvPDCPayment.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gvPDCPayment.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            gvPDCPayment.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButtonActive.BackColor")));
            gvPDCPayment.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButtonActive.BorderColor")));
            gvPDCPayment.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButtonActive.ForeColor")));
            gvPDCPayment.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            gvPDCPayment.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            gvPDCPayment.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Empty.BackColor")));
            gvPDCPayment.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Empty.BackColor2")));
            gvPDCPayment.Appearance.Empty.Options.UseBackColor = true;
            gvPDCPayment.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.EvenRow.BackColor")));
            gvPDCPayment.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.EvenRow.BorderColor")));
            gvPDCPayment.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.EvenRow.ForeColor")));
            gvPDCPayment.Appearance.EvenRow.Options.UseBackColor = true;
            gvPDCPayment.Appearance.EvenRow.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.EvenRow.Options.UseForeColor = true;
            gvPDCPayment.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterCloseButton.BackColor")));
            gvPDCPayment.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterCloseButton.BorderColor")));
            gvPDCPayment.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterCloseButton.ForeColor")));
            gvPDCPayment.Appearance.FilterCloseButton.Options.UseBackColor = true;
            gvPDCPayment.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.FilterCloseButton.Options.UseForeColor = true;
            gvPDCPayment.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterPanel.BackColor")));
            gvPDCPayment.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterPanel.BackColor2")));
            gvPDCPayment.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterPanel.ForeColor")));
            gvPDCPayment.Appearance.FilterPanel.Options.UseBackColor = true;
            gvPDCPayment.Appearance.FilterPanel.Options.UseForeColor = true;
            gvPDCPayment.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FixedLine.BackColor")));
            gvPDCPayment.Appearance.FixedLine.Options.UseBackColor = true;
            gvPDCPayment.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FocusedCell.BackColor")));
            gvPDCPayment.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FocusedCell.ForeColor")));
            gvPDCPayment.Appearance.FocusedCell.Options.UseBackColor = true;
            gvPDCPayment.Appearance.FocusedCell.Options.UseForeColor = true;
            gvPDCPayment.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FocusedRow.BackColor")));
            gvPDCPayment.Appearance.FocusedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FocusedRow.BorderColor")));
            gvPDCPayment.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FocusedRow.ForeColor")));
            gvPDCPayment.Appearance.FocusedRow.Options.UseBackColor = true;
            gvPDCPayment.Appearance.FocusedRow.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.FocusedRow.Options.UseForeColor = true;
            gvPDCPayment.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FooterPanel.BackColor")));
            gvPDCPayment.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FooterPanel.BorderColor")));
            gvPDCPayment.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FooterPanel.ForeColor")));
            gvPDCPayment.Appearance.FooterPanel.Options.UseBackColor = true;
            gvPDCPayment.Appearance.FooterPanel.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.FooterPanel.Options.UseForeColor = true;
            gvPDCPayment.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupButton.BackColor")));
            gvPDCPayment.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupButton.BorderColor")));
            gvPDCPayment.Appearance.GroupButton.Options.UseBackColor = true;
            gvPDCPayment.Appearance.GroupButton.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupFooter.BackColor")));
            gvPDCPayment.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupFooter.BorderColor")));
            gvPDCPayment.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupFooter.ForeColor")));
            gvPDCPayment.Appearance.GroupFooter.Options.UseBackColor = true;
            gvPDCPayment.Appearance.GroupFooter.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.GroupFooter.Options.UseForeColor = true;
            gvPDCPayment.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupPanel.BackColor")));
            gvPDCPayment.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupPanel.BackColor2")));
            gvPDCPayment.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupPanel.ForeColor")));
            gvPDCPayment.Appearance.GroupPanel.Options.UseBackColor = true;
            gvPDCPayment.Appearance.GroupPanel.Options.UseForeColor = true;
            gvPDCPayment.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupRow.BackColor")));
            gvPDCPayment.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupRow.BorderColor")));
            gvPDCPayment.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupRow.ForeColor")));
            gvPDCPayment.Appearance.GroupRow.Options.UseBackColor = true;
            gvPDCPayment.Appearance.GroupRow.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.GroupRow.Options.UseForeColor = true;
            gvPDCPayment.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HeaderPanel.BackColor")));
            gvPDCPayment.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HeaderPanel.BorderColor")));
            gvPDCPayment.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HeaderPanel.ForeColor")));
            gvPDCPayment.Appearance.HeaderPanel.Options.UseBackColor = true;
            gvPDCPayment.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.HeaderPanel.Options.UseForeColor = true;
            gvPDCPayment.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HideSelectionRow.BackColor")));
            gvPDCPayment.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HideSelectionRow.BorderColor")));
            gvPDCPayment.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HideSelectionRow.ForeColor")));
            gvPDCPayment.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gvPDCPayment.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gvPDCPayment.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HorzLine.BackColor")));
            gvPDCPayment.Appearance.HorzLine.Options.UseBackColor = true;
            gvPDCPayment.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.OddRow.BackColor")));
            gvPDCPayment.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.OddRow.BorderColor")));
            gvPDCPayment.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.OddRow.ForeColor")));
            gvPDCPayment.Appearance.OddRow.Options.UseBackColor = true;
            gvPDCPayment.Appearance.OddRow.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.OddRow.Options.UseForeColor = true;
            gvPDCPayment.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Preview.BackColor")));
            gvPDCPayment.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvPDCPayment.Appearance.Preview.Font")));
            gvPDCPayment.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Preview.ForeColor")));
            gvPDCPayment.Appearance.Preview.Options.UseBackColor = true;
            gvPDCPayment.Appearance.Preview.Options.UseFont = true;
            gvPDCPayment.Appearance.Preview.Options.UseForeColor = true;
            gvPDCPayment.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Row.BackColor")));
            gvPDCPayment.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Row.ForeColor")));
            gvPDCPayment.Appearance.Row.Options.UseBackColor = true;
            gvPDCPayment.Appearance.Row.Options.UseForeColor = true;
            gvPDCPayment.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.RowSeparator.BackColor")));
            gvPDCPayment.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.RowSeparator.BackColor2")));
            gvPDCPayment.Appearance.RowSeparator.Options.UseBackColor = true;
            gvPDCPayment.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.SelectedRow.BackColor")));
            gvPDCPayment.Appearance.SelectedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.SelectedRow.BorderColor")));
            gvPDCPayment.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.SelectedRow.ForeColor")));
            gvPDCPayment.Appearance.SelectedRow.Options.UseBackColor = true;
            gvPDCPayment.Appearance.SelectedRow.Options.UseBorderColor = true;
            gvPDCPayment.Appearance.SelectedRow.Options.UseForeColor = true;
            gvPDCPayment.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.TopNewRow.BackColor")));
            gvPDCPayment.Appearance.TopNewRow.Options.UseBackColor = true;
            gvPDCPayment.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.VertLine.BackColor")));
            gvPDCPayment.Appearance.VertLine.Options.UseBackColor = true;
            gvPDCPayment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colAccNo3,
            colDocNo3,
            colDocDate3,
            colCurrCode3,
            colLocalCurrCode3,
            colPurchaseAgent3,
            colCurrSymbol3,
            colLocalCurrSymbol3,
            colChequeNo3,
            colKnockOffDocNo3,
            colPaymentAmt3,
            colLocalPaymentAmt3});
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
            // colAccNo3
            // 
            resources.ApplyResources(colAccNo3, "colAccNo3");
            colAccNo3.FieldName = "CreditorCode";
            colAccNo3.Name = "colAccNo3";
            // 
            // colDocNo3
            // 
            resources.ApplyResources(colDocNo3, "colDocNo3");
            colDocNo3.FieldName = "DocNo";
            colDocNo3.Name = "colDocNo3";
            // 
            // colDocDate3
            // 
            resources.ApplyResources(colDocDate3, "colDocDate3");
            colDocDate3.FieldName = "DocDate";
            colDocDate3.Name = "colDocDate3";
            // 
            // colCurrCode3
            // 
            resources.ApplyResources(colCurrCode3, "colCurrCode3");
            colCurrCode3.FieldName = "CurrencyCode";
            colCurrCode3.Name = "colCurrCode3";
            // 
            // colLocalCurrCode3
            // 
            resources.ApplyResources(colLocalCurrCode3, "colLocalCurrCode3");
            colLocalCurrCode3.FieldName = "LocalCurrencyCode";
            colLocalCurrCode3.Name = "colLocalCurrCode3";
            // 
            // colPurchaseAgent3
            // 
            resources.ApplyResources(colPurchaseAgent3, "colPurchaseAgent3");
            colPurchaseAgent3.FieldName = "PurchaseAgent";
            colPurchaseAgent3.Name = "colPurchaseAgent3";
            // 
            // colCurrSymbol3
            // 
            resources.ApplyResources(colCurrSymbol3, "colCurrSymbol3");
            colCurrSymbol3.FieldName = "CurrencySymbol";
            colCurrSymbol3.Name = "colCurrSymbol3";
            // 
            // colLocalCurrSymbol3
            // 
            resources.ApplyResources(colLocalCurrSymbol3, "colLocalCurrSymbol3");
            colLocalCurrSymbol3.FieldName = "LocalCurrencySymbol";
            colLocalCurrSymbol3.Name = "colLocalCurrSymbol3";
            // 
            // colChequeNo3
            // 
            resources.ApplyResources(colChequeNo3, "colChequeNo3");
            colChequeNo3.FieldName = "ChequeNo";
            colChequeNo3.Name = "colChequeNo3";
            // 
            // colKnockOffDocNo3
            // 
            resources.ApplyResources(colKnockOffDocNo3, "colKnockOffDocNo3");
            colKnockOffDocNo3.FieldName = "KnockOffDocNo";
            colKnockOffDocNo3.Name = "colKnockOffDocNo3";
            // 
            // colPaymentAmt3
            // 
            resources.ApplyResources(colPaymentAmt3, "colPaymentAmt3");
            colPaymentAmt3.FieldName = "PaymentAmt";
            colPaymentAmt3.Name = "colPaymentAmt3";
            // 
            // colLocalPaymentAmt3
            // 
            resources.ApplyResources(colLocalPaymentAmt3, "colLocalPaymentAmt3");
            colLocalPaymentAmt3.FieldName = "LocalPaymentAmt";
            colLocalPaymentAmt3.Name = "colLocalPaymentAmt3";
            // 
            // gvMaster
            // 
            gvMaster.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButton.BackColor")));
            gvMaster.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButton.BorderColor")));
            gvMaster.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButton.ForeColor")));
            gvMaster.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gvMaster.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            gvMaster.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            gvMaster.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.BackColor")));
            gvMaster.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.BorderColor")));
            gvMaster.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.ForeColor")));
            gvMaster.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            gvMaster.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            gvMaster.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            gvMaster.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Empty.BackColor")));
            gvMaster.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Empty.BackColor2")));
            gvMaster.Appearance.Empty.Options.UseBackColor = true;
            gvMaster.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.EvenRow.BackColor")));
            gvMaster.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.EvenRow.BorderColor")));
            gvMaster.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.EvenRow.ForeColor")));
            gvMaster.Appearance.EvenRow.Options.UseBackColor = true;
            gvMaster.Appearance.EvenRow.Options.UseBorderColor = true;
            gvMaster.Appearance.EvenRow.Options.UseForeColor = true;
            gvMaster.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.BackColor")));
            gvMaster.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.BorderColor")));
            gvMaster.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.ForeColor")));
            gvMaster.Appearance.FilterCloseButton.Options.UseBackColor = true;
            gvMaster.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            gvMaster.Appearance.FilterCloseButton.Options.UseForeColor = true;
            gvMaster.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterPanel.BackColor")));
            gvMaster.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterPanel.BackColor2")));
            gvMaster.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterPanel.ForeColor")));
            gvMaster.Appearance.FilterPanel.Options.UseBackColor = true;
            gvMaster.Appearance.FilterPanel.Options.UseForeColor = true;
            gvMaster.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FixedLine.BackColor")));
            gvMaster.Appearance.FixedLine.Options.UseBackColor = true;
            gvMaster.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedCell.BackColor")));
            gvMaster.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedCell.ForeColor")));
            gvMaster.Appearance.FocusedCell.Options.UseBackColor = true;
            gvMaster.Appearance.FocusedCell.Options.UseForeColor = true;
            gvMaster.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedRow.BackColor")));
            gvMaster.Appearance.FocusedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedRow.BorderColor")));
            gvMaster.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedRow.ForeColor")));
            gvMaster.Appearance.FocusedRow.Options.UseBackColor = true;
            gvMaster.Appearance.FocusedRow.Options.UseBorderColor = true;
            gvMaster.Appearance.FocusedRow.Options.UseForeColor = true;
            gvMaster.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FooterPanel.BackColor")));
            gvMaster.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FooterPanel.BorderColor")));
            gvMaster.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FooterPanel.ForeColor")));
            gvMaster.Appearance.FooterPanel.Options.UseBackColor = true;
            gvMaster.Appearance.FooterPanel.Options.UseBorderColor = true;
            gvMaster.Appearance.FooterPanel.Options.UseForeColor = true;
            gvMaster.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupButton.BackColor")));
            gvMaster.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupButton.BorderColor")));
            gvMaster.Appearance.GroupButton.Options.UseBackColor = true;
            gvMaster.Appearance.GroupButton.Options.UseBorderColor = true;
            gvMaster.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupFooter.BackColor")));
            gvMaster.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupFooter.BorderColor")));
            gvMaster.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupFooter.ForeColor")));
            gvMaster.Appearance.GroupFooter.Options.UseBackColor = true;
            gvMaster.Appearance.GroupFooter.Options.UseBorderColor = true;
            gvMaster.Appearance.GroupFooter.Options.UseForeColor = true;
            gvMaster.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupPanel.BackColor")));
            gvMaster.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupPanel.BackColor2")));
            gvMaster.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupPanel.ForeColor")));
            gvMaster.Appearance.GroupPanel.Options.UseBackColor = true;
            gvMaster.Appearance.GroupPanel.Options.UseForeColor = true;
            gvMaster.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupRow.BackColor")));
            gvMaster.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupRow.BorderColor")));
            gvMaster.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupRow.ForeColor")));
            gvMaster.Appearance.GroupRow.Options.UseBackColor = true;
            gvMaster.Appearance.GroupRow.Options.UseBorderColor = true;
            gvMaster.Appearance.GroupRow.Options.UseForeColor = true;
            gvMaster.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HeaderPanel.BackColor")));
            gvMaster.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HeaderPanel.BorderColor")));
            gvMaster.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HeaderPanel.ForeColor")));
            gvMaster.Appearance.HeaderPanel.Options.UseBackColor = true;
            gvMaster.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gvMaster.Appearance.HeaderPanel.Options.UseForeColor = true;
            gvMaster.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HideSelectionRow.BackColor")));
            gvMaster.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HideSelectionRow.BorderColor")));
            gvMaster.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HideSelectionRow.ForeColor")));
            gvMaster.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gvMaster.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            gvMaster.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gvMaster.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HorzLine.BackColor")));
            gvMaster.Appearance.HorzLine.Options.UseBackColor = true;
            gvMaster.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.OddRow.BackColor")));
            gvMaster.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.OddRow.BorderColor")));
            gvMaster.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.OddRow.ForeColor")));
            gvMaster.Appearance.OddRow.Options.UseBackColor = true;
            gvMaster.Appearance.OddRow.Options.UseBorderColor = true;
            gvMaster.Appearance.OddRow.Options.UseForeColor = true;
            gvMaster.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvMaster.Appearance.Preview.Font")));
            gvMaster.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Preview.ForeColor")));
            gvMaster.Appearance.Preview.Options.UseFont = true;
            gvMaster.Appearance.Preview.Options.UseForeColor = true;
            gvMaster.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Row.BackColor")));
            gvMaster.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Row.ForeColor")));
            gvMaster.Appearance.Row.Options.UseBackColor = true;
            gvMaster.Appearance.Row.Options.UseForeColor = true;
            gvMaster.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.RowSeparator.BackColor")));
            gvMaster.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.RowSeparator.BackColor2")));
            gvMaster.Appearance.RowSeparator.Options.UseBackColor = true;
            gvMaster.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.SelectedRow.BackColor")));
            gvMaster.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.SelectedRow.ForeColor")));
            gvMaster.Appearance.SelectedRow.Options.UseBackColor = true;
            gvMaster.Appearance.SelectedRow.Options.UseForeColor = true;
            gvMaster.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.TopNewRow.BackColor")));
            gvMaster.Appearance.TopNewRow.Options.UseBackColor = true;
            gvMaster.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.VertLine.BackColor")));
            gvMaster.Appearance.VertLine.Options.UseBackColor = true;
            gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colAccNo,
            colAgent,
            colAgentDesc,
            colAgentDesc2,
            colCompanyName,
            colDesc2,
            colRegisterNo,
            colCurrencyCode,
            colLocalCurrencyCode,
            colCurrencySymbol,
            colLocalCurrencySymbol,
            colLocalCurrencyRate,
            colPhone1,
            colAreaCode,
            colCreditorAgent,
            colCreditorType,
            colNatureOfBusiness,
            colWebURL,
            colEmailAddress,
            colDisplayTerm1,
            colCreditLimit,
            colAgingOn,
            colStatementType,
            colOverdueLimit,
            colIsGroupCompany,
            colAttention,
            colContactInfo,
            colMTDPay,
            colPDCheque,
            colMTDSPA,
            colYTDSPA,
            colLastPayDate,
            colLastPayAmount,
            colLastPayLocalAmount,
            colAging0,
            colAging1,
            colAging2,
            colAging3,
            colAging4,
            colAging5,
            colAging6,
            colAging7,
            colAging8,
            colAging9,
            colAging10,
            colAging11,
            colAging12,
            colAging13,
            colAging14,
            colAging15,
            colAging16,
            colAging17,
            colAging18,
            colAging19,
            colAging20,
            colAging21,
            colAging22,
            colAging1AndOver,
            colAging2AndOver,
            colAging3AndOver,
            colAging4AndOver,
            colAging5AndOver,
            colAging6AndOver,
            colAging7AndOver,
            colAging8AndOver,
            colAging9AndOver,
            colAging10AndOver,
            colAging11AndOver,
            colAging12AndOver,
            colAging13AndOver,
            colAging14AndOver,
            colAging15AndOver,
            colAging16AndOver,
            colAging17AndOver,
            colAging18AndOver,
            colAging19AndOver,
            colAging20AndOver,
            colAging21AndOver,
            colAging22AndOver,
            colAging23AndOver,
            colBalance,
            colTotalOverDue,
            colAgingJan,
            colAgingFeb,
            colAgingMar,
            colAgingApr,
            colAgingMay,
            colAgingJun,
            colAgingJul,
            colAgingAug,
            colAgingSep,
            colAgingOct,
            colAgingNov,
            colAgingDec,
            colLocalAging0,
            colLocalAging1,
            colLocalAging2,
            colLocalAging3,
            colLocalAging4,
            colLocalAging5,
            colLocalAging6,
            colLocalAging7,
            colLocalAging8,
            colLocalAging9,
            colLocalAging10,
            colLocalAging11,
            colLocalAging12,
            colLocalAging13,
            colLocalAging14,
            colLocalAging15,
            colLocalAging16,
            colLocalAging17,
            colLocalAging18,
            colLocalAging19,
            colLocalAging20,
            colLocalAging21,
            colLocalAging22,
            colLocalAging1AndOver,
            colLocalAging2AndOver,
            colLocalAging3AndOver,
            colLocalAging4AndOver,
            colLocalAging5AndOver,
            colLocalAging6AndOver,
            colLocalAging7AndOver,
            colLocalAging8AndOver,
            colLocalAging9AndOver,
            colLocalAging10AndOver,
            colLocalAging11AndOver,
            colLocalAging12AndOver,
            colLocalAging13AndOver,
            colLocalAging14AndOver,
            colLocalAging15AndOver,
            colLocalAging16AndOver,
            colLocalAging17AndOver,
            colLocalAging18AndOver,
            colLocalAging19AndOver,
            colLocalAging20AndOver,
            colLocalAging21AndOver,
            colLocalAging22AndOver,
            colLocalAging23AndOver,
            colLocalBalance,
            colLocalTotalOverDue,
            colLocalAgingJan,
            colLocalAgingFeb,
            colLocalAgingMar,
            colLocalAgingApr,
            colLocalAgingMay,
            colLocalAgingJun,
            colLocalAgingJul,
            colLocalAgingAug,
            colLocalAgingSep,
            colLocalAgingOct,
            colLocalAgingNov,
            colLocalAgingDec,
            colTotalGainLoss});
            gvMaster.GridControl = gctrReport;
            gvMaster.GroupCount = 1;
            gvMaster.Name = "gvMaster";
            gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            gvMaster.OptionsBehavior.Editable = false;
            gvMaster.OptionsDetail.AllowZoomDetail = false;
            gvMaster.OptionsPrint.ExpandAllDetails = true;
            gvMaster.OptionsPrint.PrintDetails = true;
            gvMaster.OptionsView.EnableAppearanceEvenRow = true;
            gvMaster.OptionsView.EnableAppearanceOddRow = true;
            gvMaster.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colAgent, DevExpress.Data.ColumnSortOrder.Ascending)});
            gvMaster.EndSorting += new System.EventHandler(gvDetail_EndSorting);
            gvMaster.Layout += new System.EventHandler(gvReport_Layout);
            // 
            // colAccNo
            // 
            resources.ApplyResources(colAccNo, "colAccNo");
            colAccNo.FieldName = "AccNo";
            colAccNo.Name = "colAccNo";
            colAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colAgent
            // 
            resources.ApplyResources(colAgent, "colAgent");
            colAgent.FieldName = "Agent";
            colAgent.Name = "colAgent";
            // 
            // colAgentDesc
            // 
            resources.ApplyResources(colAgentDesc, "colAgentDesc");
            colAgentDesc.FieldName = "AgentDesc";
            colAgentDesc.Name = "colAgentDesc";
            // 
            // colAgentDesc2
            // 
            resources.ApplyResources(colAgentDesc2, "colAgentDesc2");
            colAgentDesc2.FieldName = "AgentDesc2";
            colAgentDesc2.Name = "colAgentDesc2";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(colCompanyName, "colCompanyName");
            colCompanyName.FieldName = "CompanyName";
            colCompanyName.Name = "colCompanyName";
            colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colDesc2
            // 
            resources.ApplyResources(colDesc2, "colDesc2");
            colDesc2.FieldName = "Desc2";
            colDesc2.Name = "colDesc2";
            colDesc2.OptionsColumn.AllowEdit = false;
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(colRegisterNo, "colRegisterNo");
            colRegisterNo.FieldName = "RegisterNo";
            colRegisterNo.Name = "colRegisterNo";
            colRegisterNo.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(colCurrencyCode, "colCurrencyCode");
            colCurrencyCode.FieldName = "CurrencyCode";
            colCurrencyCode.Name = "colCurrencyCode";
            colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colLocalCurrencyCode
            // 
            resources.ApplyResources(colLocalCurrencyCode, "colLocalCurrencyCode");
            colLocalCurrencyCode.FieldName = "LocalCurrencyCode";
            colLocalCurrencyCode.Name = "colLocalCurrencyCode";
            colLocalCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencySymbol
            // 
            resources.ApplyResources(colCurrencySymbol, "colCurrencySymbol");
            colCurrencySymbol.FieldName = "CurrencySymbol";
            colCurrencySymbol.Name = "colCurrencySymbol";
            colCurrencySymbol.OptionsColumn.AllowEdit = false;
            // 
            // colLocalCurrencySymbol
            // 
            resources.ApplyResources(colLocalCurrencySymbol, "colLocalCurrencySymbol");
            colLocalCurrencySymbol.FieldName = "LocalCurrencySymbol";
            colLocalCurrencySymbol.Name = "colLocalCurrencySymbol";
            colLocalCurrencySymbol.OptionsColumn.AllowEdit = false;
            // 
            // colLocalCurrencyRate
            // 
            resources.ApplyResources(colLocalCurrencyRate, "colLocalCurrencyRate");
            colLocalCurrencyRate.FieldName = "LocalCurrencyRate";
            colLocalCurrencyRate.Name = "colLocalCurrencyRate";
            colLocalCurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colPhone1
            // 
            resources.ApplyResources(colPhone1, "colPhone1");
            colPhone1.FieldName = "Phone1";
            colPhone1.Name = "colPhone1";
            colPhone1.OptionsColumn.AllowEdit = false;
            // 
            // colAreaCode
            // 
            resources.ApplyResources(colAreaCode, "colAreaCode");
            colAreaCode.FieldName = "AreaCode";
            colAreaCode.Name = "colAreaCode";
            colAreaCode.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorAgent
            // 
            resources.ApplyResources(colCreditorAgent, "colCreditorAgent");
            colCreditorAgent.FieldName = "PurchaseAgent";
            colCreditorAgent.Name = "colCreditorAgent";
            colCreditorAgent.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorType
            // 
            resources.ApplyResources(colCreditorType, "colCreditorType");
            colCreditorType.FieldName = "CreditorType";
            colCreditorType.Name = "colCreditorType";
            colCreditorType.OptionsColumn.AllowEdit = false;
            // 
            // colNatureOfBusiness
            // 
            resources.ApplyResources(colNatureOfBusiness, "colNatureOfBusiness");
            colNatureOfBusiness.FieldName = "NatureOfBusiness";
            colNatureOfBusiness.Name = "colNatureOfBusiness";
            colNatureOfBusiness.OptionsColumn.AllowEdit = false;
            // 
            // colWebURL
            // 
            resources.ApplyResources(colWebURL, "colWebURL");
            colWebURL.FieldName = "WebURL";
            colWebURL.Name = "colWebURL";
            colWebURL.OptionsColumn.AllowEdit = false;
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(colEmailAddress, "colEmailAddress");
            colEmailAddress.FieldName = "EmailAddress";
            colEmailAddress.Name = "colEmailAddress";
            colEmailAddress.OptionsColumn.AllowEdit = false;
            // 
            // colDisplayTerm1
            // 
            resources.ApplyResources(colDisplayTerm1, "colDisplayTerm1");
            colDisplayTerm1.FieldName = "DisplayTerm";
            colDisplayTerm1.Name = "colDisplayTerm1";
            colDisplayTerm1.OptionsColumn.AllowEdit = false;
            // 
            // colCreditLimit
            // 
            resources.ApplyResources(colCreditLimit, "colCreditLimit");
            colCreditLimit.FieldName = "CreditLimit";
            colCreditLimit.Name = "colCreditLimit";
            colCreditLimit.OptionsColumn.AllowEdit = false;
            // 
            // colAgingOn
            // 
            resources.ApplyResources(colAgingOn, "colAgingOn");
            colAgingOn.FieldName = "AgingOn";
            colAgingOn.Name = "colAgingOn";
            colAgingOn.OptionsColumn.AllowEdit = false;
            // 
            // colStatementType
            // 
            resources.ApplyResources(colStatementType, "colStatementType");
            colStatementType.FieldName = "StatementType";
            colStatementType.Name = "colStatementType";
            colStatementType.OptionsColumn.AllowEdit = false;
            // 
            // colOverdueLimit
            // 
            resources.ApplyResources(colOverdueLimit, "colOverdueLimit");
            colOverdueLimit.FieldName = "OverdueLimit";
            colOverdueLimit.Name = "colOverdueLimit";
            colOverdueLimit.OptionsColumn.AllowEdit = false;
            // 
            // colIsGroupCompany
            // 
            resources.ApplyResources(colIsGroupCompany, "colIsGroupCompany");
            colIsGroupCompany.ColumnEdit = repositoryItemCheckEdit1;
            colIsGroupCompany.FieldName = "IsGroupCompany";
            colIsGroupCompany.Name = "colIsGroupCompany";
            colIsGroupCompany.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.ValueChecked = "T";
            repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colAttention
            // 
            resources.ApplyResources(colAttention, "colAttention");
            colAttention.FieldName = "Attention";
            colAttention.Name = "colAttention";
            colAttention.OptionsColumn.AllowEdit = false;
            // 
            // colContactInfo
            // 
            resources.ApplyResources(colContactInfo, "colContactInfo");
            colContactInfo.ColumnEdit = repositoryItemButtonEdit_ContactInfo;
            colContactInfo.FieldName = "ContactInfo";
            colContactInfo.Name = "colContactInfo";
            colContactInfo.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemButtonEdit_ContactInfo
            // 
            resources.ApplyResources(repositoryItemButtonEdit_ContactInfo, "repositoryItemButtonEdit_ContactInfo");
            repositoryItemButtonEdit_ContactInfo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            repositoryItemButtonEdit_ContactInfo.Name = "repositoryItemButtonEdit_ContactInfo";
            repositoryItemButtonEdit_ContactInfo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            repositoryItemButtonEdit_ContactInfo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(repositoryItemButtonEdit_ContactInfo_ButtonClick);
            // 
            // colMTDPay
            // 
            resources.ApplyResources(colMTDPay, "colMTDPay");
            colMTDPay.FieldName = "MTDPay";
            colMTDPay.Name = "colMTDPay";
            colMTDPay.OptionsColumn.AllowEdit = false;
            // 
            // colPDCheque
            // 
            resources.ApplyResources(colPDCheque, "colPDCheque");
            colPDCheque.FieldName = "PDCheque";
            colPDCheque.Name = "colPDCheque";
            colPDCheque.OptionsColumn.AllowEdit = false;
            // 
            // colMTDSPA
            // 
            resources.ApplyResources(colMTDSPA, "colMTDSPA");
            colMTDSPA.FieldName = "MTDSPA";
            colMTDSPA.Name = "colMTDSPA";
            colMTDSPA.OptionsColumn.AllowEdit = false;
            // 
            // colYTDSPA
            // 
            resources.ApplyResources(colYTDSPA, "colYTDSPA");
            colYTDSPA.FieldName = "YTDSPA";
            colYTDSPA.Name = "colYTDSPA";
            colYTDSPA.OptionsColumn.AllowEdit = false;
            // 
            // colLastPayDate
            // 
            resources.ApplyResources(colLastPayDate, "colLastPayDate");
            colLastPayDate.FieldName = "LastPayDate";
            colLastPayDate.Name = "colLastPayDate";
            colLastPayDate.OptionsColumn.AllowEdit = false;
            // 
            // colLastPayAmount
            // 
            resources.ApplyResources(colLastPayAmount, "colLastPayAmount");
            colLastPayAmount.FieldName = "LastPayAmount";
            colLastPayAmount.Name = "colLastPayAmount";
            colLastPayAmount.OptionsColumn.AllowEdit = false;
            // 
            // colLastPayLocalAmount
            // 
            resources.ApplyResources(colLastPayLocalAmount, "colLastPayLocalAmount");
            colLastPayLocalAmount.FieldName = "LastPayLocalAmount";
            colLastPayLocalAmount.Name = "colLastPayLocalAmount";
            colLastPayLocalAmount.OptionsColumn.AllowEdit = false;
            // 
            // colAging0 .. colAging22
            // 
            resources.ApplyResources(colAging0, "colAging0");
            colAging0.FieldName = "Aging0";
            colAging0.Name = "colAging0";
            colAging0.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging1, "colAging1");
            colAging1.DisplayFormat.FormatString = "#.##";
            colAging1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging1.FieldName = "Aging1";
            colAging1.Name = "colAging1";
            colAging1.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging2, "colAging2");
            colAging2.FieldName = "Aging2";
            colAging2.Name = "colAging2";
            colAging2.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging3, "colAging3");
            colAging3.FieldName = "Aging3";
            colAging3.Name = "colAging3";
            colAging3.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging4, "colAging4");
            colAging4.FieldName = "Aging4";
            colAging4.Name = "colAging4";
            colAging4.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging5, "colAging5");
            colAging5.FieldName = "Aging5";
            colAging5.Name = "colAging5";
            colAging5.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging6, "colAging6");
            colAging6.FieldName = "Aging6";
            colAging6.Name = "colAging6";
            colAging6.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging7, "colAging7");
            colAging7.FieldName = "Aging7";
            colAging7.Name = "colAging7";
            colAging7.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging8, "colAging8");
            colAging8.FieldName = "Aging8";
            colAging8.Name = "colAging8";
            colAging8.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging9, "colAging9");
            colAging9.FieldName = "Aging9";
            colAging9.Name = "colAging9";
            colAging9.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging10, "colAging10");
            colAging10.FieldName = "Aging10";
            colAging10.Name = "colAging10";
            colAging10.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging11, "colAging11");
            colAging11.FieldName = "Aging11";
            colAging11.Name = "colAging11";
            colAging11.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging12, "colAging12");
            colAging12.FieldName = "Aging12";
            colAging12.Name = "colAging12";
            colAging12.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging13, "colAging13");
            colAging13.FieldName = "Aging13";
            colAging13.Name = "colAging13";
            colAging13.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging14, "colAging14");
            colAging14.FieldName = "Aging14";
            colAging14.Name = "colAging14";
            colAging14.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging15, "colAging15");
            colAging15.FieldName = "Aging15";
            colAging15.Name = "colAging15";
            colAging15.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging16, "colAging16");
            colAging16.FieldName = "Aging16";
            colAging16.Name = "colAging16";
            colAging16.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging17, "colAging17");
            colAging17.FieldName = "Aging17";
            colAging17.Name = "colAging17";
            colAging17.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging18, "colAging18");
            colAging18.FieldName = "Aging18";
            colAging18.Name = "colAging18";
            colAging18.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging19, "colAging19");
            colAging19.FieldName = "Aging19";
            colAging19.Name = "colAging19";
            colAging19.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging20, "colAging20");
            colAging20.FieldName = "Aging20";
            colAging20.Name = "colAging20";
            colAging20.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging21, "colAging21");
            colAging21.FieldName = "Aging21";
            colAging21.Name = "colAging21";
            colAging21.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging22, "colAging22");
            colAging22.FieldName = "Aging22";
            colAging22.Name = "colAging22";
            colAging22.OptionsColumn.AllowEdit = false;
            // 
            // colAging1AndOver .. colAging23AndOver
            // 
            resources.ApplyResources(colAging1AndOver, "colAging1AndOver");
            colAging1AndOver.FieldName = "Aging1AndOver";
            colAging1AndOver.Name = "colAging1AndOver";
            colAging1AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging2AndOver, "colAging2AndOver");
            colAging2AndOver.FieldName = "Aging2AndOver";
            colAging2AndOver.Name = "colAging2AndOver";
            colAging2AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging3AndOver, "colAging3AndOver");
            colAging3AndOver.FieldName = "Aging3AndOver";
            colAging3AndOver.Name = "colAging3AndOver";
            colAging3AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging4AndOver, "colAging4AndOver");
            colAging4AndOver.FieldName = "Aging4AndOver";
            colAging4AndOver.Name = "colAging4AndOver";
            colAging4AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging5AndOver, "colAging5AndOver");
            colAging5AndOver.FieldName = "Aging5AndOver";
            colAging5AndOver.Name = "colAging5AndOver";
            colAging5AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging6AndOver, "colAging6AndOver");
            colAging6AndOver.FieldName = "Aging6AndOver";
            colAging6AndOver.Name = "colAging6AndOver";
            colAging6AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging7AndOver, "colAging7AndOver");
            colAging7AndOver.FieldName = "Aging7AndOver";
            colAging7AndOver.Name = "colAging7AndOver";
            colAging7AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging8AndOver, "colAging8AndOver");
            colAging8AndOver.FieldName = "Aging8AndOver";
            colAging8AndOver.Name = "colAging8AndOver";
            colAging8AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging9AndOver, "colAging9AndOver");
            colAging9AndOver.FieldName = "Aging9AndOver";
            colAging9AndOver.Name = "colAging9AndOver";
            colAging9AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging10AndOver, "colAging10AndOver");
            colAging10AndOver.FieldName = "Aging10AndOver";
            colAging10AndOver.Name = "colAging10AndOver";
            colAging10AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging11AndOver, "colAging11AndOver");
            colAging11AndOver.FieldName = "Aging11AndOver";
            colAging11AndOver.Name = "colAging11AndOver";
            colAging11AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging12AndOver, "colAging12AndOver");
            colAging12AndOver.FieldName = "Aging12AndOver";
            colAging12AndOver.Name = "colAging12AndOver";
            colAging12AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging13AndOver, "colAging13AndOver");
            colAging13AndOver.FieldName = "Aging13AndOver";
            colAging13AndOver.Name = "colAging13AndOver";
            colAging13AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging14AndOver, "colAging14AndOver");
            colAging14AndOver.FieldName = "Aging14AndOver";
            colAging14AndOver.Name = "colAging14AndOver";
            colAging14AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging15AndOver, "colAging15AndOver");
            colAging15AndOver.FieldName = "Aging15AndOver";
            colAging15AndOver.Name = "colAging15AndOver";
            colAging15AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging16AndOver, "colAging16AndOver");
            colAging16AndOver.FieldName = "Aging16AndOver";
            colAging16AndOver.Name = "colAging16AndOver";
            colAging16AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging17AndOver, "colAging17AndOver");
            colAging17AndOver.FieldName = "Aging17AndOver";
            colAging17AndOver.Name = "colAging17AndOver";
            colAging17AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging18AndOver, "colAging18AndOver");
            colAging18AndOver.FieldName = "Aging18AndOver";
            colAging18AndOver.Name = "colAging18AndOver";
            colAging18AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging19AndOver, "colAging19AndOver");
            colAging19AndOver.FieldName = "Aging19AndOver";
            colAging19AndOver.Name = "colAging19AndOver";
            colAging19AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging20AndOver, "colAging20AndOver");
            colAging20AndOver.FieldName = "Aging20AndOver";
            colAging20AndOver.Name = "colAging20AndOver";
            colAging20AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging21AndOver, "colAging21AndOver");
            colAging21AndOver.FieldName = "Aging21AndOver";
            colAging21AndOver.Name = "colAging21AndOver";
            colAging21AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging22AndOver, "colAging22AndOver");
            colAging22AndOver.FieldName = "Aging22AndOver";
            colAging22AndOver.Name = "colAging22AndOver";
            colAging22AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAging23AndOver, "colAging23AndOver");
            colAging23AndOver.FieldName = "Aging23AndOver";
            colAging23AndOver.Name = "colAging23AndOver";
            colAging23AndOver.OptionsColumn.AllowEdit = false;
            // 
            // colBalance
            // 
            resources.ApplyResources(colBalance, "colBalance");
            colBalance.FieldName = "Balance";
            colBalance.Name = "colBalance";
            colBalance.OptionsColumn.AllowEdit = false;
            // 
            // colTotalOverDue
            // 
            resources.ApplyResources(colTotalOverDue, "colTotalOverDue");
            colTotalOverDue.FieldName = "TotalOverDue";
            colTotalOverDue.Name = "colTotalOverDue";
            // 
            // colAgingJan .. colAgingDec
            // 
            resources.ApplyResources(colAgingJan, "colAgingJan");
            colAgingJan.FieldName = "AgingJan";
            colAgingJan.Name = "colAgingJan";
            colAgingJan.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAgingFeb, "colAgingFeb");
            colAgingFeb.FieldName = "AgingFeb";
            colAgingFeb.Name = "colAgingFeb";
            colAgingFeb.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAgingMar, "colAgingMar");
            colAgingMar.FieldName = "AgingMar";
            colAgingMar.Name = "colAgingMar";
            colAgingMar.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAgingApr, "colAgingApr");
            colAgingApr.FieldName = "AgingApr";
            colAgingApr.Name = "colAgingApr";
            colAgingApr.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAgingMay, "colAgingMay");
            colAgingMay.FieldName = "AgingMay";
            colAgingMay.Name = "colAgingMay";
            colAgingMay.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAgingJun, "colAgingJun");
            colAgingJun.FieldName = "AgingJun";
            colAgingJun.Name = "colAgingJun";
            colAgingJun.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAgingJul, "colAgingJul");
            colAgingJul.FieldName = "AgingJul";
            colAgingJul.Name = "colAgingJul";
            colAgingJul.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAgingAug, "colAgingAug");
            colAgingAug.FieldName = "AgingAug";
            colAgingAug.Name = "colAgingAug";
            colAgingAug.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAgingSep, "colAgingSep");
            colAgingSep.FieldName = "AgingSep";
            colAgingSep.Name = "colAgingSep";
            colAgingSep.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAgingOct, "colAgingOct");
            colAgingOct.FieldName = "AgingOct";
            colAgingOct.Name = "colAgingOct";
            colAgingOct.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAgingNov, "colAgingNov");
            colAgingNov.FieldName = "AgingNov";
            colAgingNov.Name = "colAgingNov";
            colAgingNov.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colAgingDec, "colAgingDec");
            colAgingDec.FieldName = "AgingDec";
            colAgingDec.Name = "colAgingDec";
            colAgingDec.OptionsColumn.AllowEdit = false;
            // 
            // colLocalAging0 .. colLocalAging22
            // 
            resources.ApplyResources(colLocalAging0, "colLocalAging0");
            colLocalAging0.FieldName = "LocalAging0";
            colLocalAging0.Name = "colLocalAging0";
            colLocalAging0.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging1, "colLocalAging1");
            colLocalAging1.DisplayFormat.FormatString = "#.##";
            colLocalAging1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging1.FieldName = "LocalAging1";
            colLocalAging1.Name = "colLocalAging1";
            colLocalAging1.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging2, "colLocalAging2");
            colLocalAging2.FieldName = "LocalAging2";
            colLocalAging2.Name = "colLocalAging2";
            colLocalAging2.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging3, "colLocalAging3");
            colLocalAging3.FieldName = "LocalAging3";
            colLocalAging3.Name = "colLocalAging3";
            colLocalAging3.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging4, "colLocalAging4");
            colLocalAging4.FieldName = "LocalAging4";
            colLocalAging4.Name = "colLocalAging4";
            colLocalAging4.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging5, "colLocalAging5");
            colLocalAging5.FieldName = "LocalAging5";
            colLocalAging5.Name = "colLocalAging5";
            colLocalAging5.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging6, "colLocalAging6");
            colLocalAging6.FieldName = "LocalAging6";
            colLocalAging6.Name = "colLocalAging6";
            colLocalAging6.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging7, "colLocalAging7");
            colLocalAging7.FieldName = "LocalAging7";
            colLocalAging7.Name = "colLocalAging7";
            colLocalAging7.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging8, "colLocalAging8");
            colLocalAging8.FieldName = "LocalAging8";
            colLocalAging8.Name = "colLocalAging8";
            colLocalAging8.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging9, "colLocalAging9");
            colLocalAging9.FieldName = "LocalAging9";
            colLocalAging9.Name = "colLocalAging9";
            colLocalAging9.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging10, "colLocalAging10");
            colLocalAging10.FieldName = "LocalAging10";
            colLocalAging10.Name = "colLocalAging10";
            colLocalAging10.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging11, "colLocalAging11");
            colLocalAging11.FieldName = "LocalAging11";
            colLocalAging11.Name = "colLocalAging11";
            colLocalAging11.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging12, "colLocalAging12");
            colLocalAging12.FieldName = "LocalAging12";
            colLocalAging12.Name = "colLocalAging12";
            colLocalAging12.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging13, "colLocalAging13");
            colLocalAging13.FieldName = "LocalAging13";
            colLocalAging13.Name = "colLocalAging13";
            colLocalAging13.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging14, "colLocalAging14");
            colLocalAging14.FieldName = "LocalAging14";
            colLocalAging14.Name = "colLocalAging14";
            colLocalAging14.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging15, "colLocalAging15");
            colLocalAging15.FieldName = "LocalAging15";
            colLocalAging15.Name = "colLocalAging15";
            colLocalAging15.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging16, "colLocalAging16");
            colLocalAging16.FieldName = "LocalAging16";
            colLocalAging16.Name = "colLocalAging16";
            colLocalAging16.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging17, "colLocalAging17");
            colLocalAging17.FieldName = "LocalAging17";
            colLocalAging17.Name = "colLocalAging17";
            colLocalAging17.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging18, "colLocalAging18");
            colLocalAging18.FieldName = "LocalAging18";
            colLocalAging18.Name = "colLocalAging18";
            colLocalAging18.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging19, "colLocalAging19");
            colLocalAging19.FieldName = "LocalAging19";
            colLocalAging19.Name = "colLocalAging19";
            colLocalAging19.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging20, "colLocalAging20");
            colLocalAging20.FieldName = "LocalAging20";
            colLocalAging20.Name = "colLocalAging20";
            colLocalAging20.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging21, "colLocalAging21");
            colLocalAging21.FieldName = "LocalAging21";
            colLocalAging21.Name = "colLocalAging21";
            colLocalAging21.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging22, "colLocalAging22");
            colLocalAging22.FieldName = "LocalAging22";
            colLocalAging22.Name = "colLocalAging22";
            colLocalAging22.OptionsColumn.AllowEdit = false;
            // 
            // colLocalAging1AndOver .. colLocalAging23AndOver
            // 
            resources.ApplyResources(colLocalAging1AndOver, "colLocalAging1AndOver");
            colLocalAging1AndOver.FieldName = "LocalAging1AndOver";
            colLocalAging1AndOver.Name = "colLocalAging1AndOver";
            colLocalAging1AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging2AndOver, "colLocalAging2AndOver");
            colLocalAging2AndOver.FieldName = "LocalAging2AndOver";
            colLocalAging2AndOver.Name = "colLocalAging2AndOver";
            colLocalAging2AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging3AndOver, "colLocalAging3AndOver");
            colLocalAging3AndOver.FieldName = "LocalAging3AndOver";
            colLocalAging3AndOver.Name = "colLocalAging3AndOver";
            colLocalAging3AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging4AndOver, "colLocalAging4AndOver");
            colLocalAging4AndOver.FieldName = "LocalAging4AndOver";
            colLocalAging4AndOver.Name = "colLocalAging4AndOver";
            colLocalAging4AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging5AndOver, "colLocalAging5AndOver");
            colLocalAging5AndOver.FieldName = "LocalAging5AndOver";
            colLocalAging5AndOver.Name = "colLocalAging5AndOver";
            colLocalAging5AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging6AndOver, "colLocalAging6AndOver");
            colLocalAging6AndOver.FieldName = "LocalAging6AndOver";
            colLocalAging6AndOver.Name = "colLocalAging6AndOver";
            colLocalAging6AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging7AndOver, "colLocalAging7AndOver");
            colLocalAging7AndOver.FieldName = "LocalAging7AndOver";
            colLocalAging7AndOver.Name = "colLocalAging7AndOver";
            colLocalAging7AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging8AndOver, "colLocalAging8AndOver");
            colLocalAging8AndOver.FieldName = "LocalAging8AndOver";
            colLocalAging8AndOver.Name = "colLocalAging8AndOver";
            colLocalAging8AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging9AndOver, "colLocalAging9AndOver");
            colLocalAging9AndOver.FieldName = "LocalAging9AndOver";
            colLocalAging9AndOver.Name = "colLocalAging9AndOver";
            colLocalAging9AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging10AndOver, "colLocalAging10AndOver");
            colLocalAging10AndOver.FieldName = "LocalAging10AndOver";
            colLocalAging10AndOver.Name = "colLocalAging10AndOver";
            colLocalAging10AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging11AndOver, "colLocalAging11AndOver");
            colLocalAging11AndOver.FieldName = "LocalAging11AndOver";
            colLocalAging11AndOver.Name = "colLocalAging11AndOver";
            colLocalAging11AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging12AndOver, "colLocalAging12AndOver");
            colLocalAging12AndOver.FieldName = "LocalAging12AndOver";
            colLocalAging12AndOver.Name = "colLocalAging12AndOver";
            colLocalAging12AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging13AndOver, "colLocalAging13AndOver");
            colLocalAging13AndOver.FieldName = "LocalAging13AndOver";
            colLocalAging13AndOver.Name = "colLocalAging13AndOver";
            colLocalAging13AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging14AndOver, "colLocalAging14AndOver");
            colLocalAging14AndOver.FieldName = "LocalAging14AndOver";
            colLocalAging14AndOver.Name = "colLocalAging14AndOver";
            colLocalAging14AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging15AndOver, "colLocalAging15AndOver");
            colLocalAging15AndOver.FieldName = "LocalAging15AndOver";
            colLocalAging15AndOver.Name = "colLocalAging15AndOver";
            colLocalAging15AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging16AndOver, "colLocalAging16AndOver");
            colLocalAging16AndOver.FieldName = "LocalAging16AndOver";
            colLocalAging16AndOver.Name = "colLocalAging16AndOver";
            colLocalAging16AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging17AndOver, "colLocalAging17AndOver");
            colLocalAging17AndOver.FieldName = "LocalAging17AndOver";
            colLocalAging17AndOver.Name = "colLocalAging17AndOver";
            colLocalAging17AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging18AndOver, "colLocalAging18AndOver");
            colLocalAging18AndOver.FieldName = "LocalAging18AndOver";
            colLocalAging18AndOver.Name = "colLocalAging18AndOver";
            colLocalAging18AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging19AndOver, "colLocalAging19AndOver");
            colLocalAging19AndOver.FieldName = "LocalAging19AndOver";
            colLocalAging19AndOver.Name = "colLocalAging19AndOver";
            colLocalAging19AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging20AndOver, "colLocalAging20AndOver");
            colLocalAging20AndOver.FieldName = "LocalAging20AndOver";
            colLocalAging20AndOver.Name = "colLocalAging20AndOver";
            colLocalAging20AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging21AndOver, "colLocalAging21AndOver");
            colLocalAging21AndOver.FieldName = "LocalAging21AndOver";
            colLocalAging21AndOver.Name = "colLocalAging21AndOver";
            colLocalAging21AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging22AndOver, "colLocalAging22AndOver");
            colLocalAging22AndOver.FieldName = "LocalAging22AndOver";
            colLocalAging22AndOver.Name = "colLocalAging22AndOver";
            colLocalAging22AndOver.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAging23AndOver, "colLocalAging23AndOver");
            colLocalAging23AndOver.FieldName = "LocalAging23AndOver";
            colLocalAging23AndOver.Name = "colLocalAging23AndOver";
            colLocalAging23AndOver.OptionsColumn.AllowEdit = false;
            // 
            // colLocalBalance
            // 
            resources.ApplyResources(colLocalBalance, "colLocalBalance");
            colLocalBalance.FieldName = "LocalBalance";
            colLocalBalance.Name = "colLocalBalance";
            colLocalBalance.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotalOverDue
            // 
            resources.ApplyResources(colLocalTotalOverDue, "colLocalTotalOverDue");
            colLocalTotalOverDue.FieldName = "LocalTotalOverDue";
            colLocalTotalOverDue.Name = "colLocalTotalOverDue";
            // 
            // colLocalAgingJan .. colLocalAgingDec
            // 
            resources.ApplyResources(colLocalAgingJan, "colLocalAgingJan");
            colLocalAgingJan.FieldName = "LocalAgingJan";
            colLocalAgingJan.Name = "colLocalAgingJan";
            colLocalAgingJan.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAgingFeb, "colLocalAgingFeb");
            colLocalAgingFeb.FieldName = "LocalAgingFeb";
            colLocalAgingFeb.Name = "colLocalAgingFeb";
            colLocalAgingFeb.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAgingMar, "colLocalAgingMar");
            colLocalAgingMar.FieldName = "LocalAgingMar";
            colLocalAgingMar.Name = "colLocalAgingMar";
            colLocalAgingMar.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAgingApr, "colLocalAgingApr");
            colLocalAgingApr.FieldName = "LocalAgingApr";
            colLocalAgingApr.Name = "colLocalAgingApr";
            colLocalAgingApr.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAgingMay, "colLocalAgingMay");
            colLocalAgingMay.FieldName = "LocalAgingMay";
            colLocalAgingMay.Name = "colLocalAgingMay";
            colLocalAgingMay.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAgingJun, "colLocalAgingJun");
            colLocalAgingJun.FieldName = "LocalAgingJun";
            colLocalAgingJun.Name = "colLocalAgingJun";
            colLocalAgingJun.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAgingJul, "colLocalAgingJul");
            colLocalAgingJul.FieldName = "LocalAgingJul";
            colLocalAgingJul.Name = "colLocalAgingJul";
            colLocalAgingJul.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAgingAug, "colLocalAgingAug");
            colLocalAgingAug.FieldName = "LocalAgingAug";
            colLocalAgingAug.Name = "colLocalAgingAug";
            colLocalAgingAug.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAgingSep, "colLocalAgingSep");
            colLocalAgingSep.FieldName = "LocalAgingSep";
            colLocalAgingSep.Name = "colLocalAgingSep";
            colLocalAgingSep.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAgingOct, "colLocalAgingOct");
            colLocalAgingOct.FieldName = "LocalAgingOct";
            colLocalAgingOct.Name = "colLocalAgingOct";
            colLocalAgingOct.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAgingNov, "colLocalAgingNov");
            colLocalAgingNov.FieldName = "LocalAgingNov";
            colLocalAgingNov.Name = "colLocalAgingNov";
            colLocalAgingNov.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(colLocalAgingDec, "colLocalAgingDec");
            colLocalAgingDec.FieldName = "LocalAgingDec";
            colLocalAgingDec.Name = "colLocalAgingDec";
            colLocalAgingDec.OptionsColumn.AllowEdit = false;
            // 
            // colTotalGainLoss
            // 
            resources.ApplyResources(colTotalGainLoss, "colTotalGainLoss");
            colTotalGainLoss.FieldName = "TotalGainLoss";
            colTotalGainLoss.Name = "colTotalGainLoss";
            colTotalGainLoss.OptionsColumn.AllowEdit = false;
            colTotalGainLoss.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            repositoryItemCheckEdit2.ValueChecked = "T";
            repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            repositoryItemCheckEdit3.ValueChecked = "T";
            repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            repositoryItemCheckEdit4.ValueChecked = "T";
            repositoryItemCheckEdit4.ValueUnchecked = "F";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(repositoryItemTextEdit1, "repositoryItemTextEdit1");
            repositoryItemTextEdit1.DisplayFormat.FormatString = "#.0000;[#.0];Zero";
            repositoryItemTextEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // pnAdvancedCriteria
            // 
            pnAdvancedCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnAdvancedCriteria.Controls.Add(gbGripOption);
            pnAdvancedCriteria.Controls.Add(gbReport);
            pnAdvancedCriteria.Controls.Add(gbOther);
            pnAdvancedCriteria.Controls.Add(gbFilter);
            resources.ApplyResources(pnAdvancedCriteria, "pnAdvancedCriteria");
            pnAdvancedCriteria.Name = "pnAdvancedCriteria";
            // 
            // gbGripOption
            // 
            gbGripOption.Controls.Add(chkedtShowLocalCurrency);
            gbGripOption.Controls.Add(chkedtShowCreditorCurrency);
            gbGripOption.Controls.Add(cbedtAgingMonths);
            gbGripOption.Controls.Add(label7);
            resources.ApplyResources(gbGripOption, "gbGripOption");
            gbGripOption.Name = "gbGripOption";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            chkedtShowLocalCurrency.CheckedChanged += new System.EventHandler(chkedtShowLocalCurrency_CheckedChanged_1);
            // 
            // chkedtShowCreditorCurrency
            // 
            resources.ApplyResources(chkedtShowCreditorCurrency, "chkedtShowCreditorCurrency");
            chkedtShowCreditorCurrency.Name = "chkedtShowCreditorCurrency";
            chkedtShowCreditorCurrency.Properties.Caption = resources.GetString("chkedtShowCreditorCurrency.Properties.Caption");
            chkedtShowCreditorCurrency.CheckedChanged += new System.EventHandler(chkedtShowCreditorCurrency_CheckedChanged);
            // 
            // cbedtAgingMonths
            // 
            resources.ApplyResources(cbedtAgingMonths, "cbedtAgingMonths");
            cbedtAgingMonths.Name = "cbedtAgingMonths";
            cbedtAgingMonths.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtAgingMonths.Properties.Buttons"))))});
            cbedtAgingMonths.Properties.Items.AddRange(new object[] {
            resources.GetString("cbedtAgingMonths.Properties.Items"),
            resources.GetString("cbedtAgingMonths.Properties.Items1")});
            cbedtAgingMonths.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbedtAgingMonths.SelectedIndexChanged += new System.EventHandler(cbedtAgingMonths_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // gbReport
            // 
            gbReport.Controls.Add(chkedtShowCriteria);
            gbReport.Controls.Add(cbedtDetailSorting);
            gbReport.Controls.Add(cbedtSortBy);
            gbReport.Controls.Add(label9);
            gbReport.Controls.Add(label8);
            gbReport.Controls.Add(label11);
            gbReport.Controls.Add(label10);
            gbReport.Controls.Add(cbedtGroupBy);
            gbReport.Controls.Add(chkedtWithPurchaseAnalysis);
            gbReport.Controls.Add(chkedtWithPDCheques);
            gbReport.Controls.Add(chkedtWithDetails);
            gbReport.Controls.Add(cbedtAlignment);
            resources.ApplyResources(gbReport, "gbReport");
            gbReport.Name = "gbReport";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(chkedtShowCriteria, "chkedtShowCriteria");
            chkedtShowCriteria.Name = "chkedtShowCriteria";
            chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // cbedtDetailSorting
            // 
            resources.ApplyResources(cbedtDetailSorting, "cbedtDetailSorting");
            cbedtDetailSorting.Name = "cbedtDetailSorting";
            cbedtDetailSorting.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtDetailSorting.Properties.Buttons"))))});
            cbedtDetailSorting.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbedtDetailSorting.SelectedIndexChanged += new System.EventHandler(cbedtDetailSorting_SelectedIndexChanged);
            // 
            // cbedtSortBy
            // 
            resources.ApplyResources(cbedtSortBy, "cbedtSortBy");
            cbedtSortBy.Name = "cbedtSortBy";
            cbedtSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtSortBy.Properties.Buttons"))))});
            cbedtSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbedtSortBy.SelectedIndexChanged += new System.EventHandler(cbedtSortBy_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // cbedtGroupBy
            // 
            resources.ApplyResources(cbedtGroupBy, "cbedtGroupBy");
            cbedtGroupBy.Name = "cbedtGroupBy";
            cbedtGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtGroupBy.Properties.Buttons"))))});
            cbedtGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // chkedtWithPurchaseAnalysis
            // 
            resources.ApplyResources(chkedtWithPurchaseAnalysis, "chkedtWithPurchaseAnalysis");
            chkedtWithPurchaseAnalysis.Name = "chkedtWithPurchaseAnalysis";
            chkedtWithPurchaseAnalysis.Properties.Caption = resources.GetString("chkedtWithPurchaseAnalysis.Properties.Caption");
            // 
            // chkedtWithPDCheques
            // 
            resources.ApplyResources(chkedtWithPDCheques, "chkedtWithPDCheques");
            chkedtWithPDCheques.Name = "chkedtWithPDCheques";
            chkedtWithPDCheques.Properties.Caption = resources.GetString("chkedtWithPDCheques.Properties.Caption");
            // 
            // chkedtWithDetails
            // 
            resources.ApplyResources(chkedtWithDetails, "chkedtWithDetails");
            chkedtWithDetails.Name = "chkedtWithDetails";
            chkedtWithDetails.Properties.Caption = resources.GetString("chkedtWithDetails.Properties.Caption");
            chkedtWithDetails.CheckedChanged += new System.EventHandler(chkedtWithDetails_CheckedChanged);
            // 
            // cbedtAlignment
            // 
            resources.ApplyResources(cbedtAlignment, "cbedtAlignment");
            cbedtAlignment.Name = "cbedtAlignment";
            cbedtAlignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtAlignment.Properties.Buttons"))))});
            cbedtAlignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gbOther
            // 
            gbOther.Controls.Add(panelControl1);
            gbOther.Controls.Add(pnOtherBottom);
            resources.ApplyResources(gbOther, "gbOther");
            gbOther.Name = "gbOther";
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(chkedtUseDocDate2);
            panelControl1.Controls.Add(chkedtShowGroupCompany);
            panelControl1.Controls.Add(chkedtShowSubCompany);
            panelControl1.Controls.Add(chkedtZeroBalance);
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.Name = "panelControl1";
            // 
            // chkedtUseDocDate2
            // 
            resources.ApplyResources(chkedtUseDocDate2, "chkedtUseDocDate2");
            chkedtUseDocDate2.Name = "chkedtUseDocDate2";
            chkedtUseDocDate2.Properties.Caption = resources.GetString("chkedtUseDocDate2.Properties.Caption");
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
            // chkedtZeroBalance
            // 
            resources.ApplyResources(chkedtZeroBalance, "chkedtZeroBalance");
            chkedtZeroBalance.Name = "chkedtZeroBalance";
            chkedtZeroBalance.Properties.Caption = resources.GetString("chkedtZeroBalance.Properties.Caption");
            // 
            // pnOtherBottom
            // 
            pnOtherBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnOtherBottom.Controls.Add(chkedtMultiCurrencyByUserDefine);
            pnOtherBottom.Controls.Add(chkedtLocalCurrencyByUserDefineOnly);
            pnOtherBottom.Controls.Add(groupControl3);
            pnOtherBottom.Controls.Add(chkedtCreditorCurrency);
            pnOtherBottom.Controls.Add(chkedtLocalCurrencyByDoc);
            resources.ApplyResources(pnOtherBottom, "pnOtherBottom");
            pnOtherBottom.Name = "pnOtherBottom";
            // 
            // chkedtMultiCurrencyByUserDefine
            // 
            resources.ApplyResources(chkedtMultiCurrencyByUserDefine, "chkedtMultiCurrencyByUserDefine");
            chkedtMultiCurrencyByUserDefine.Name = "chkedtMultiCurrencyByUserDefine";
            chkedtMultiCurrencyByUserDefine.Properties.Caption = resources.GetString("chkedtMultiCurrencyByUserDefine.Properties.Caption");
            chkedtMultiCurrencyByUserDefine.Properties.RadioGroupIndex = 0;
            chkedtMultiCurrencyByUserDefine.TabStop = false;
            chkedtMultiCurrencyByUserDefine.CheckedChanged += new System.EventHandler(chkedtShowLocalCurrency_CheckedChanged);
            // 
            // chkedtLocalCurrencyByUserDefineOnly
            // 
            resources.ApplyResources(chkedtLocalCurrencyByUserDefineOnly, "chkedtLocalCurrencyByUserDefineOnly");
            chkedtLocalCurrencyByUserDefineOnly.Name = "chkedtLocalCurrencyByUserDefineOnly";
            chkedtLocalCurrencyByUserDefineOnly.Properties.Caption = resources.GetString("chkedtLocalCurrencyByUserDefineOnly.Properties.Caption");
            chkedtLocalCurrencyByUserDefineOnly.Properties.RadioGroupIndex = 0;
            chkedtLocalCurrencyByUserDefineOnly.TabStop = false;
            chkedtLocalCurrencyByUserDefineOnly.CheckedChanged += new System.EventHandler(chkedtShowLocalCurrency_CheckedChanged);
            // 
            // groupControl3
            // 
            groupControl3.Controls.Add(ucLocalCurrency1);
            resources.ApplyResources(groupControl3, "groupControl3");
            groupControl3.Name = "groupControl3";
            // 
            // ucLocalCurrency1
            // 
            ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(ucLocalCurrency1, "ucLocalCurrency1");
            ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtCreditorCurrency
            // 
            resources.ApplyResources(chkedtCreditorCurrency, "chkedtCreditorCurrency");
            chkedtCreditorCurrency.Name = "chkedtCreditorCurrency";
            chkedtCreditorCurrency.Properties.Caption = resources.GetString("chkedtCreditorCurrency.Properties.Caption");
            chkedtCreditorCurrency.Properties.RadioGroupIndex = 0;
            chkedtCreditorCurrency.TabStop = false;
            // 
            // chkedtLocalCurrencyByDoc
            // 
            resources.ApplyResources(chkedtLocalCurrencyByDoc, "chkedtLocalCurrencyByDoc");
            chkedtLocalCurrencyByDoc.Name = "chkedtLocalCurrencyByDoc";
            chkedtLocalCurrencyByDoc.Properties.Caption = resources.GetString("chkedtLocalCurrencyByDoc.Properties.Caption");
            chkedtLocalCurrencyByDoc.Properties.RadioGroupIndex = 0;
            chkedtLocalCurrencyByDoc.TabStop = false;
            // 
            // gbFilter
            // 
            gbFilter.Controls.Add(ucCreditorTypeSelector1);
            gbFilter.Controls.Add(label1);
            gbFilter.Controls.Add(label4);
            gbFilter.Controls.Add(ucCreditorSelector1);
            gbFilter.Controls.Add(label6);
            gbFilter.Controls.Add(label2);
            gbFilter.Controls.Add(ucPurchaseAgentSelector1);
            gbFilter.Controls.Add(lblSaleAgent);
            gbFilter.Controls.Add(dateEditAging);
            gbFilter.Controls.Add(ucAreaSelector1);
            gbFilter.Controls.Add(lblCurrency);
            gbFilter.Controls.Add(ucCurrencySelector1);
            resources.ApplyResources(gbFilter, "gbFilter");
            gbFilter.Name = "gbFilter";
            // 
            // ucCreditorTypeSelector1
            // 
            ucCreditorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCreditorTypeSelector1.Appearance.BackColor")));
            ucCreditorTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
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
            // ucCreditorSelector1
            // 
            ucCreditorSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCreditorSelector1.Appearance.BackColor")));
            ucCreditorSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(ucCreditorSelector1, "ucCreditorSelector1");
            ucCreditorSelector1.Name = "ucCreditorSelector1";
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
            // ucPurchaseAgentSelector1
            // 
            ucPurchaseAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucPurchaseAgentSelector1.Appearance.BackColor")));
            ucPurchaseAgentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // lblSaleAgent
            // 
            resources.ApplyResources(lblSaleAgent, "lblSaleAgent");
            lblSaleAgent.Name = "lblSaleAgent";
            // 
            // dateEditAging
            // 
            resources.ApplyResources(dateEditAging, "dateEditAging");
            dateEditAging.Name = "dateEditAging";
            dateEditAging.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditAging.Properties.Buttons"))))});
            dateEditAging.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditAging.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // ucAreaSelector1
            // 
            ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(ucAreaSelector1, "ucAreaSelector1");
            ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(lblCurrency, "lblCurrency");
            lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            ucCurrencySelector1.Appearance.Options.UseBackColor = true;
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
            tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            tabResult,
            tabCriteria});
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
            new DevExpress.XtraBars.LinkPersistInfo(barbtnViewSourceDoc)});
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
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            bar1});
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            barSubItem1,
            barBtnDesignReport,
            barbtnReportOption,
            barbtnViewSourceDoc,
            barbtnSwitchOptions});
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
            new DevExpress.XtraBars.LinkPersistInfo(barSubItem1, true)});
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
            new DevExpress.XtraBars.LinkPersistInfo(barbtnReportOption, true),
            new DevExpress.XtraBars.LinkPersistInfo(barbtnSwitchOptions, true)});
            barSubItem1.MergeOrder = 1;
            barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(barBtnDesignReport, "barBtnDesignReport");
            barBtnDesignReport.Id = 6;
            barBtnDesignReport.Name = "barBtnDesignReport";
            barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem1_ItemClick);
            // 
            // barbtnReportOption
            // 
            resources.ApplyResources(barbtnReportOption, "barbtnReportOption");
            barbtnReportOption.Id = 7;
            barbtnReportOption.Name = "barbtnReportOption";
            barbtnReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem2_ItemClick);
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
            panelBottom.Controls.Add(sbtnPrint);
            panelBottom.Controls.Add(sbtnPreview);
            panelBottom.Controls.Add(sbtnClose);
            panelBottom.Controls.Add(sbtnInquiry);
            panelBottom.Controls.Add(sbtnToggleOptions);
            resources.ApplyResources(panelBottom, "panelBottom");
            panelBottom.Name = "panelBottom";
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
            pnBasicCriteria.Controls.Add(groupControl2);
            pnBasicCriteria.Controls.Add(groupControl1);
            pnBasicCriteria.Controls.Add(sbtnMoreOptions);
            resources.ApplyResources(pnBasicCriteria, "pnBasicCriteria");
            pnBasicCriteria.Name = "pnBasicCriteria";
            // 
            // groupControl2
            // 
            groupControl2.Controls.Add(chkedtShowCriteria2);
            groupControl2.Controls.Add(cbedtDetailSorting2);
            groupControl2.Controls.Add(cbedtSortBy2);
            groupControl2.Controls.Add(label3);
            groupControl2.Controls.Add(label5);
            groupControl2.Controls.Add(label14);
            groupControl2.Controls.Add(label15);
            groupControl2.Controls.Add(cbedtGroupBy2);
            groupControl2.Controls.Add(chkedtWithPurchaseAnalysis2);
            groupControl2.Controls.Add(chkedtWithPDCheques2);
            groupControl2.Controls.Add(chkedtWithDetails2);
            groupControl2.Controls.Add(cbedtAlignment2);
            resources.ApplyResources(groupControl2, "groupControl2");
            groupControl2.Name = "groupControl2";
            // 
            // chkedtShowCriteria2
            // 
            resources.ApplyResources(chkedtShowCriteria2, "chkedtShowCriteria2");
            chkedtShowCriteria2.Name = "chkedtShowCriteria2";
            chkedtShowCriteria2.Properties.Caption = resources.GetString("chkedtShowCriteria2.Properties.Caption");
            // 
            // cbedtDetailSorting2
            // 
            resources.ApplyResources(cbedtDetailSorting2, "cbedtDetailSorting2");
            cbedtDetailSorting2.Name = "cbedtDetailSorting2";
            cbedtDetailSorting2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtDetailSorting2.Properties.Buttons"))))});
            cbedtDetailSorting2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbedtDetailSorting2.SelectedIndexChanged += new System.EventHandler(cbedtDetailSorting2_SelectedIndexChanged);
            // 
            // cbedtSortBy2
            // 
            resources.ApplyResources(cbedtSortBy2, "cbedtSortBy2");
            cbedtSortBy2.Name = "cbedtSortBy2";
            cbedtSortBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtSortBy2.Properties.Buttons"))))});
            cbedtSortBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbedtSortBy2.SelectedIndexChanged += new System.EventHandler(cbedtSortBy2_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // cbedtGroupBy2
            // 
            resources.ApplyResources(cbedtGroupBy2, "cbedtGroupBy2");
            cbedtGroupBy2.Name = "cbedtGroupBy2";
            cbedtGroupBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtGroupBy2.Properties.Buttons"))))});
            cbedtGroupBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // chkedtWithPurchaseAnalysis2
            // 
            resources.ApplyResources(chkedtWithPurchaseAnalysis2, "chkedtWithPurchaseAnalysis2");
            chkedtWithPurchaseAnalysis2.Name = "chkedtWithPurchaseAnalysis2";
            chkedtWithPurchaseAnalysis2.Properties.Caption = resources.GetString("chkedtWithPurchaseAnalysis2.Properties.Caption");
            // 
            // chkedtWithPDCheques2
            // 
            resources.ApplyResources(chkedtWithPDCheques2, "chkedtWithPDCheques2");
            chkedtWithPDCheques2.Name = "chkedtWithPDCheques2";
            chkedtWithPDCheques2.Properties.Caption = resources.GetString("chkedtWithPDCheques2.Properties.Caption");
            // 
            // chkedtWithDetails2
            // 
            resources.ApplyResources(chkedtWithDetails2, "chkedtWithDetails2");
            chkedtWithDetails2.Name = "chkedtWithDetails2";
            chkedtWithDetails2.Properties.Caption = resources.GetString("chkedtWithDetails2.Properties.Caption");
            chkedtWithDetails2.CheckedChanged += new System.EventHandler(chkedtWithDetails_CheckedChanged);
            // 
            // cbedtAlignment2
            // 
            resources.ApplyResources(cbedtAlignment2, "cbedtAlignment2");
            cbedtAlignment2.Name = "cbedtAlignment2";
            cbedtAlignment2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtAlignment2.Properties.Buttons"))))});
            cbedtAlignment2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(ucCreditorSelector2);
            groupControl1.Controls.Add(label12);
            groupControl1.Controls.Add(label13);
            groupControl1.Controls.Add(dateEditAging2);
            resources.ApplyResources(groupControl1, "groupControl1");
            groupControl1.Name = "groupControl1";
            // 
            // ucCreditorSelector2
            // 
            ucCreditorSelector2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCreditorSelector2.Appearance.BackColor")));
            ucCreditorSelector2.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(ucCreditorSelector2, "ucCreditorSelector2");
            ucCreditorSelector2.Name = "ucCreditorSelector2";
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // dateEditAging2
            // 
            resources.ApplyResources(dateEditAging2, "dateEditAging2");
            dateEditAging2.Name = "dateEditAging2";
            dateEditAging2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditAging2.Properties.Buttons"))))});
            dateEditAging2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditAging2.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // sbtnMoreOptions
            // 
            resources.ApplyResources(sbtnMoreOptions, "sbtnMoreOptions");
            sbtnMoreOptions.Name = "sbtnMoreOptions";
            sbtnMoreOptions.Click += new System.EventHandler(sbtnMoreOptions_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(panelHeader1, "panelHeader1");
            panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            panelHeader1.HelpTopicId = "Creditor_Aging_By_Agent_Report.htm";
            panelHeader1.Name = "panelHeader1";
            // 
            // FormCreditorAgingByAgent
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            CancelButton = sbtnClose;
            Controls.Add(panelMiddle);
            Controls.Add(pnAdvancedCriteria);
            Controls.Add(panelHeader1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            KeyPreview = true;
            Name = "FormCreditorAgingByAgent";
            barManager1.SetPopupContextMenu(this, popupMenuReport);
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Activated += new System.EventHandler(FormCreditorAging_Activated);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(FormCreditorAgingByAgent_FormClosed);
            Load += new System.EventHandler(FormCreditorAging_Load);
            KeyDown += new System.Windows.Forms.KeyEventHandler(FormCreditorAging_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvPDCPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit_ContactInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnAdvancedCriteria)).EndInit();
            pnAdvancedCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gbGripOption)).EndInit();
            gbGripOption.ResumeLayout(false);
            gbGripOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCreditorCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtAgingMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gbReport)).EndInit();
            gbReport.ResumeLayout(false);
            gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtDetailSorting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithPurchaseAnalysis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithPDCheques.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtAlignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gbOther)).EndInit();
            gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkedtUseDocDate2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnOtherBottom)).EndInit();
            pnOtherBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkedtMultiCurrencyByUserDefine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtLocalCurrencyByUserDefineOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl3)).EndInit();
            groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkedtCreditorCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtLocalCurrencyByDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gbFilter)).EndInit();
            gbFilter.ResumeLayout(false);
            gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dateEditAging.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditAging.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
            groupControl2.ResumeLayout(false);
            groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkedtShowCriteria2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtDetailSorting2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtSortBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtGroupBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithPurchaseAnalysis2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithPDCheques2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtWithDetails2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbedtAlignment2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dateEditAging2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditAging2.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
