/*
 * Holds the working state and the designer-created controls of the creditor statement form, and
 * declares no methods. Because the class is partial, every field here can be read and assigned by
 * the other declarations of FormCreditorStatement. The first region keeps the form's data objects:
 * the database setting, statement, report, criteria, module listener, mouse helper, search flag,
 * script object, authentication and report option. The second region holds the controls: buttons,
 * selectors, bar items, input editors, panels, one grid control with its views and columns, a tab
 * control and labels. Many inputs come in two copies, a plain name and one ending in 2, so each
 * copy has to be read or set on its own.
 */
#region Using Directives
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.XtraTab;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Scripting;
#endregion

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
    [SingleInstanceThreadForm]
    public partial class FormCreditorStatement : XtraForm
    {
        #region Private Members

        /// <summary>
        /// Reference fields in this region that have no initializer start as null, so any code that
        /// runs before they are assigned has to allow for null.
        /// </summary>
        private DBSetting myDBSetting;
        private CreditorStatement myCreditorStatement;
        private CreditorStatementReport myReport;
        private InternalCreditorStatementCriteria myCriteria;
        /// <summary>
        /// Starts as null. Invoking a null delegate throws NullReferenceException, so any call
        /// through this field needs a null check or has to come after assignment.
        /// </summary>
        private Controller.ModuleControllerListenerDelegate myModuleDelegate = null;
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Starts false. It is shared by all the partial declarations, and no declaration here
        /// resets it.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// Starts as null, like the authentication field below. Both initializers run before any
        /// constructor body.
        /// </summary>
        private ScriptObject myScriptObject = null;
        private UserAuthentication myUserAuthentication = null;
        private BasicReportOption myReportOption;
        #endregion

        #region Designer Fields

        /// <summary>
        /// Windows Forms designer container. When it holds a System.ComponentModel.Container,
        /// disposing it also disposes every component added to it.
        /// </summary>
        private IContainer components;
        private PanelHeader panelHeader1;
        /// <summary>
        /// Preview and print buttons use the TelroNex control types, not plain SimpleButton.
        /// </summary>
        private PreviewButton sbtnPreview;
        private PrintButton sbtnPrint;
        /// <summary>
        /// The selector user controls come from the TelroNex controls namespace. There are two
        /// creditor selectors, so reading creditor filters means reading both fields.
        /// </summary>
        private UCAreaSelector ucAreaSelector1;
        private UCCreditorSelector ucCreditorSelector1;
        private UCCreditorSelector ucCreditorSelector2;
        private UCCreditorTypeSelector ucCreditorTypeSelector1;
        private UCCurrencySelector ucCurrencySelector1;
        private UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        /// <summary>
        /// TelroNex local-currency user control. It is separate from the show-local-currency check
        /// box declared further down.
        /// </summary>
        private UCLocalCurrency ucLocalCurrency1;
        /// <summary>
        /// Check box editor from DevExpress.XtraEditors, set apart from the other check boxes
        /// below.
        /// </summary>
        private CheckEdit chkedtIncludeZeroAmount;
        /// <summary>
        /// Toolbar and menu fields. The four BarDockControl fields are the top, bottom, left and
        /// right docking surfaces that a DevExpress BarManager uses to place its bars on the form.
        /// </summary>
        private Bar bar1;
        private BarButtonItem barbtnSwitchOptions;
        private BarButtonItem barbtnViewSourceDoc;
        private BarButtonItem barBtnDesignReport;
        /// <summary>
        /// Button item with a designer-default name. The name does not show what it does.
        /// </summary>
        private BarButtonItem barButtonItem2;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private BarSubItem barSubItem1;
        /// <summary>
        /// DevExpress context menu. Its items come from the bar manager declared above.
        /// </summary>
        private PopupMenu popupMenuReport;
        /// <summary>
        /// The show-criteria check box, the normal/knock-off combo, the sort combo, the
        /// statement-type combo and both date editors each have a second field ending in 2. Code
        /// that reads or sets these options has to choose which copy it means.
        /// </summary>
        private CheckEdit chkedtShowCriteria;
        private CheckEdit chkedtShowCriteria2;
        private CheckEdit chkedtShowGroupCompany;
        private CheckEdit chkedtShowLocalCurrency;
        private CheckEdit chkedtShowSubCompany;
        private ComboBoxEdit cbNormalKnockOff;
        private ComboBoxEdit cbNormalKnockOff2;
        private ComboBoxEdit cbSortBy;
        private ComboBoxEdit cbSortBy2;
        private ComboBoxEdit cbStatementType;
        private ComboBoxEdit cbStatementType2;
        /// <summary>
        /// The zero-balance combo has a single instance, with no copy ending in 2.
        /// </summary>
        private ComboBoxEdit cbZeroBalance;
        private DateEdit dateEditFrom;
        private DateEdit dateEditFrom2;
        private DateEdit dateEditTo;
        private DateEdit dateEditTo2;
        /// <summary>
        /// Group and panel containers for the criteria layout. The basic and advanced criteria
        /// panels are separate fields.
        /// </summary>
        private GroupControl gbFilter;
        private GroupControl gbOther;
        private GroupControl gbReport;
        private GroupControl groupControl1;
        private GroupControl groupControl2;
        private GroupControl groupControl3;
        /// <summary>
        /// Multi-line text editor from DevExpress.XtraEditors.
        /// </summary>
        private MemoEdit memoEditCriteria;
        private PanelControl panelBottom;
        private PanelControl panelMiddle;
        private PanelControl pnAdvancedCriteria;
        private PanelControl pnBasicCriteria;
        private PanelControl pnOtherBottom;
        /// <summary>
        /// In-place check-box editor that can be assigned to grid columns as their cell editor.
        /// </summary>
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Plain DevExpress buttons. The preview and print buttons above use their own TelroNex
        /// types instead.
        /// </summary>
        private SimpleButton sbtnBatchMail;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnInquiry;
        private SimpleButton sbtnMoreOptions;
        private SimpleButton sbtnToggleOptions;
        /// <summary>
        /// Grid columns are listed alphabetically. A numeric suffix such as 1, 2, 3, 4, 5 or 6
        /// marks a separate column object, even when the base name matches.
        /// </summary>
        private GridColumn colAccNo;
        private GridColumn colAddress1;
        private GridColumn colAddress2;
        private GridColumn colAddress3;
        private GridColumn colAddress4;
        /// <summary>
        /// Numbered aging columns run from 0 to 23. Each number from 1 upward has a matching
        /// AndOver column, and colAging24AndOver has no plain 24 counterpart.
        /// </summary>
        private GridColumn colAging0;
        private GridColumn colAging1;
        private GridColumn colAging10;
        private GridColumn colAging10AndOver;
        private GridColumn colAging11;
        private GridColumn colAging11AndOver;
        private GridColumn colAging12;
        private GridColumn colAging12AndOver;
        private GridColumn colAging13;
        private GridColumn colAging13AndOver;
        private GridColumn colAging14;
        private GridColumn colAging14AndOver;
        private GridColumn colAging15;
        private GridColumn colAging15AndOver;
        private GridColumn colAging16;
        private GridColumn colAging16AndOver;
        private GridColumn colAging17;
        private GridColumn colAging17AndOver;
        private GridColumn colAging18;
        private GridColumn colAging18AndOver;
        private GridColumn colAging19;
        private GridColumn colAging19AndOver;
        private GridColumn colAging1AndOver;
        private GridColumn colAging2;
        private GridColumn colAging20;
        private GridColumn colAging20AndOver;
        private GridColumn colAging21;
        private GridColumn colAging21AndOver;
        private GridColumn colAging22;
        private GridColumn colAging22AndOver;
        private GridColumn colAging23;
        private GridColumn colAging23AndOver;
        private GridColumn colAging24AndOver;
        private GridColumn colAging2AndOver;
        private GridColumn colAging3;
        private GridColumn colAging3AndOver;
        private GridColumn colAging4;
        private GridColumn colAging4AndOver;
        private GridColumn colAging5;
        private GridColumn colAging5AndOver;
        private GridColumn colAging6;
        private GridColumn colAging6AndOver;
        private GridColumn colAging7;
        private GridColumn colAging7AndOver;
        private GridColumn colAging8;
        private GridColumn colAging8AndOver;
        private GridColumn colAging9;
        private GridColumn colAging9AndOver;
        /// <summary>
        /// Aging columns named after the twelve months, plus columns for the aging date and one
        /// named AgingOn3.
        /// </summary>
        private GridColumn colAgingApr;
        private GridColumn colAgingAug;
        private GridColumn colAgingDate;
        private GridColumn colAgingDec;
        private GridColumn colAgingFeb;
        private GridColumn colAgingJan;
        private GridColumn colAgingJul;
        private GridColumn colAgingJun;
        private GridColumn colAgingMar;
        private GridColumn colAgingMay;
        private GridColumn colAgingNov;
        private GridColumn colAgingOct;
        private GridColumn colAgingOn3;
        private GridColumn colAgingSep;
        /// <summary>
        /// Amount, balance, credit and debit columns with numeric suffixes. They are separate
        /// objects from the unsuffixed colBalance.
        /// </summary>
        private GridColumn colAmount1;
        private GridColumn colAmount2;
        private GridColumn colAreaCode;
        private GridColumn colAreaCode3;
        private GridColumn colAttention;
        private GridColumn colBalance;
        private GridColumn colBalance1;
        private GridColumn colBalance2;
        private GridColumn colBalance3;
        /// <summary>
        /// Balance and currency columns named for language variants: Bahasa, simplified Chinese,
        /// traditional Chinese and English. Matching local-currency variants are declared further
        /// down.
        /// </summary>
        private GridColumn colBalanceInBahasa;
        private GridColumn colBalanceInChineseSimp;
        private GridColumn colBalanceInChineseTrad;
        private GridColumn colBalanceInEnglish;
        private GridColumn colChequeNo1;
        private GridColumn colChequeNo2;
        private GridColumn colChequeNo5;
        private GridColumn colChequeNo6;
        private GridColumn colCompanyName;
        private GridColumn colCompanyName3;
        private GridColumn colCredit1;
        private GridColumn colCredit2;
        private GridColumn colCreditLimit;
        private GridColumn colCreditLimit3;
        private GridColumn colCreditorCode1;
        private GridColumn colCreditorCode2;
        private GridColumn colCreditorCode3;
        private GridColumn colCreditorCode4;
        private GridColumn colCreditorCode5;
        private GridColumn colCreditorCode6;
        private GridColumn colCreditorType;
        private GridColumn colCreditorType3;
        private GridColumn colCurrCode3;
        private GridColumn colCurrencyCode;
        private GridColumn colCurrencyCode1;
        private GridColumn colCurrencyCode2;
        private GridColumn colCurrencyCode4;
        private GridColumn colCurrencyCode5;
        private GridColumn colCurrencyCode6;
        private GridColumn colCurrencyInBahasa;
        private GridColumn colCurrencyInChineseSimp;
        private GridColumn colCurrencyInChineseTrad;
        private GridColumn colCurrencyInEnglish;
        private GridColumn colCurrencySymbol;
        private GridColumn colCurrencySymbol3;
        private GridColumn colCurrencyWord;
        private GridColumn colCurrencyWord2;
        private GridColumn colCurrSymbol5;
        private GridColumn colCurrSymbol6;
        private GridColumn colDebit1;
        private GridColumn colDebit2;
        private GridColumn colDeliverAddr1;
        private GridColumn colDeliverAddr2;
        private GridColumn colDeliverAddr3;
        private GridColumn colDeliverAddr4;
        private GridColumn colDesc2;
        private GridColumn colDesc23;
        private GridColumn colDescription1;
        private GridColumn colDescription2;
        /// <summary>
        /// The detail aging columns mirror the master aging set from 0 to 23 with AndOver partners.
        /// This family has no 24AndOver column.
        /// </summary>
        private GridColumn colDetailAging0;
        private GridColumn colDetailAging1;
        private GridColumn colDetailAging10;
        private GridColumn colDetailAging10AndOver;
        private GridColumn colDetailAging11;
        private GridColumn colDetailAging11AndOver;
        private GridColumn colDetailAging12;
        private GridColumn colDetailAging12AndOver;
        private GridColumn colDetailAging13;
        private GridColumn colDetailAging13AndOver;
        private GridColumn colDetailAging14;
        private GridColumn colDetailAging14AndOver;
        private GridColumn colDetailAging15;
        private GridColumn colDetailAging15AndOver;
        private GridColumn colDetailAging16;
        private GridColumn colDetailAging16AndOver;
        private GridColumn colDetailAging17;
        private GridColumn colDetailAging17AndOver;
        private GridColumn colDetailAging18;
        private GridColumn colDetailAging18AndOver;
        private GridColumn colDetailAging19;
        private GridColumn colDetailAging19AndOver;
        private GridColumn colDetailAging1AndOver;
        private GridColumn colDetailAging2;
        private GridColumn colDetailAging20;
        private GridColumn colDetailAging20AndOver;
        private GridColumn colDetailAging21;
        private GridColumn colDetailAging21AndOver;
        private GridColumn colDetailAging22;
        private GridColumn colDetailAging22AndOver;
        private GridColumn colDetailAging23;
        private GridColumn colDetailAging23AndOver;
        private GridColumn colDetailAging2AndOver;
        private GridColumn colDetailAging3;
        private GridColumn colDetailAging3AndOver;
        private GridColumn colDetailAging4;
        private GridColumn colDetailAging4AndOver;
        private GridColumn colDetailAging5;
        private GridColumn colDetailAging5AndOver;
        private GridColumn colDetailAging6;
        private GridColumn colDetailAging6AndOver;
        private GridColumn colDetailAging7;
        private GridColumn colDetailAging7AndOver;
        private GridColumn colDetailAging8;
        private GridColumn colDetailAging8AndOver;
        private GridColumn colDetailAging9;
        private GridColumn colDetailAging9AndOver;
        private GridColumn colDisplayTerm;
        private GridColumn colDisplayTerm3;
        private GridColumn colDisplayTerm4;
        private GridColumn colDocDate1;
        private GridColumn colDocDate2;
        private GridColumn colDocDate4;
        private GridColumn colDocDate5;
        private GridColumn colDocDate6;
        /// <summary>
        /// Document key, number, type and date columns exist under several numeric suffixes. The
        /// suffixes separate the objects; they are not values.
        /// </summary>
        private GridColumn colDocKey1;
        private GridColumn colDocKey2;
        private GridColumn colDocNo1;
        private GridColumn colDocNo2;
        private GridColumn colDocNo4;
        private GridColumn colDocNo5;
        private GridColumn colDocNo6;
        private GridColumn colDocType1;
        private GridColumn colDocType2;
        private GridColumn colDocType4;
        private GridColumn colDocTypeString1;
        private GridColumn colDocTypeString2;
        private GridColumn colDueDate4;
        private GridColumn colEmail3;
        private GridColumn colEmailAddress;
        private GridColumn colFax1;
        private GridColumn colFax2;
        private GridColumn colGroupCreditorCode1;
        private GridColumn colGroupCreditorCode2;
        private GridColumn colGroupCreditorCode4;
        private GridColumn colIsActive;
        private GridColumn colIsBalanceBF1;
        private GridColumn colIsGroupCompany;
        private GridColumn colIsGroupCompany3;
        private GridColumn colIsOverDue;
        /// <summary>
        /// Knock-off columns use suffixes 2, 5 and 6, so they do not line up one-to-one with the
        /// other document columns.
        /// </summary>
        private GridColumn colKnockOffDocKey2;
        private GridColumn colKnockOffDocNo5;
        private GridColumn colKnockOffDocNo6;
        private GridColumn colLastPayAmount3;
        private GridColumn colLastPayDate3;
        private GridColumn colLastPayLocalAmount3;
        /// <summary>
        /// Local-currency columns sit next to the document-currency columns of the same base name,
        /// such as balance, credit and debit.
        /// </summary>
        private GridColumn colLocalBalance;
        private GridColumn colLocalBalance1;
        private GridColumn colLocalBalance2;
        private GridColumn colLocalBalanceInBahasa;
        private GridColumn colLocalBalanceInChineseSimp;
        private GridColumn colLocalBalanceInChineseTrad;
        private GridColumn colLocalBalanceInEnglish;
        private GridColumn colLocalCredit1;
        private GridColumn colLocalCredit2;
        private GridColumn colLocalCurrCode3;
        private GridColumn colLocalCurrencyCode;
        private GridColumn colLocalCurrencyInBahasa;
        private GridColumn colLocalCurrencyInChineseSimp;
        private GridColumn colLocalCurrencyInChineseTrad;
        private GridColumn colLocalCurrencyInEnglish;
        private GridColumn colLocalCurrencyRate3;
        private GridColumn colLocalCurrencySymbol;
        private GridColumn colLocalCurrencySymbol3;
        private GridColumn colLocalDebit1;
        private GridColumn colLocalDebit2;
        private GridColumn colMTDPay3;
        private GridColumn colMTDSPA3;
        private GridColumn colNatureOfBusiness;
        private GridColumn colNatureOfBusiness3;
        private GridColumn colNPStatus;
        private GridColumn colOutstanding4;
        private GridColumn colOverdueLimit;
        private GridColumn colOverdueLimit3;
        private GridColumn colPaymentAmt5;
        private GridColumn colPaymentAmt6;
        /// <summary>
        /// Post-dated cheque column. Its suffix 3 matches the other columns that end in 3.
        /// </summary>
        private GridColumn colPDCheque3;
        private GridColumn colPhone1;
        private GridColumn colPhone13;
        private GridColumn colPhone2;
        private GridColumn colCreditorAgent;
        private GridColumn colPurchaseAgent1;
        private GridColumn colPurchaseAgent3;
        private GridColumn colPurchaseAgent4;
        private GridColumn colPurchaseAgent5;
        private GridColumn colPurchaseAgent6;
        private GridColumn colRefNo21;
        private GridColumn colRefNo22;
        private GridColumn colRegisterNo;
        private GridColumn colRegisterNo3;
        private GridColumn colStatementType;
        private GridColumn colStatementType3;
        private GridColumn colSupplierDocNo1;
        private GridColumn colSupplierDocNo2;
        private GridColumn colSupplierDocNo4;
        private GridColumn colTotalOverDue;
        private GridColumn colWebURL;
        private GridColumn colWebURL3;
        private GridColumn colYTDSPA3;
        /// <summary>
        /// The only GridControl on the form. The eight GridView fields below are separate view
        /// objects, and a DevExpress GridControl can own several views, either as the main view or
        /// as level views.
        /// </summary>
        private GridControl gctrReport;
        private GridView gridView1;
        private GridView gvAgingDetail;
        private GridView gvAgingMaster;
        private GridView gvCreditor;
        private GridView gvKnockOff;
        private GridView gvPDCPayment;
        private GridView gvPDCRefund;
        private GridView gvStatement;
        /// <summary>
        /// Tab control with two declared pages, one for criteria and one for results.
        /// </summary>
        private XtraTabControl tabControl1;
        private XtraTabPage tabCriteria;
        private XtraTabPage tabResult;
        /// <summary>
        /// Labels use the fully qualified Windows Forms Label type, not a DevExpress label control.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblCurrencyCode;
        /// <summary>
        /// Second use-document-date check box. It is declared with the original-document-date
        /// columns below, outside the alphabetical order used above.
        /// </summary>
        private CheckEdit chkedtUseDocDate2;
        /// <summary>
        /// Original document date columns with suffixes 1, 2 and 4.
        /// </summary>
        private GridColumn colOrgDocDate1;
        private GridColumn colOrgDocDate2;
        private GridColumn colOrgDocDate4;
        #endregion
    }
}
