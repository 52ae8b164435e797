/*
 * Declares the instance state of FormDebtorStatement, a partial DevExpress XtraForm marked with
 * the SingleInstanceThreadForm attribute; no constructors or methods appear here. The first group
 * holds working objects: database setting, statement, report, criteria, report option, script
 * object, user authentication, a listener delegate, a mouse-down helper and a search flag. The
 * rest holds references to controls: filter selectors, check boxes, combo boxes, date editors,
 * containers, buttons, a bar manager with its dock controls, a tab control, one GridControl with
 * seven GridView fields and 260 column fields, and labels. Because the class is partial, these
 * private fields belong to the one compiled class, so any of its methods can read or replace them.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.DebtorStatement {
    [SingleInstanceThreadForm]
    public partial class FormDebtorStatement : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Has no initializer, so like every reference field here without one it is null until
        /// assigned, and reading a member through it before then throws NullReferenceException.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds a DebtorStatement object and starts as null; nothing in these declarations creates
        /// it.
        /// </summary>
        private DebtorStatement myDebtorStatement;
        /// <summary>
        /// Report object of type DebtorStatementReport, null until some code of the class stores an
        /// instance.
        /// </summary>
        private DebtorStatementReport myReport;
        /// <summary>
        /// The null initializer only restates the default for a reference field, so removing it
        /// changes nothing; a null test on this field is true until a delegate is stored.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate = null;
        /// <summary>
        /// Written with the full CYDETOR.XtraUtils prefix because that namespace is not among the
        /// file's using directives; the null initializer again equals the default.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper = null;
        /// <summary>
        /// Criteria object of type InternalDebtorStatementCriteria; starts as null like the other
        /// working objects.
        /// </summary>
        private InternalDebtorStatementCriteria myCriteria;
        /// <summary>
        /// Report option of type BasicReportOption, named here with its full CYDETOR.TelroNex
        /// prefix; starts as null.
        /// </summary>
        private CYDETOR.TelroNex.BasicReportOption myReportOption;
        /// <summary>
        /// System.Boolean is the same type as bool and resolves through the using System directive;
        /// the false initializer equals the default, so the flag reads false until code sets it.
        /// </summary>
        private Boolean myInSearch = false;
        /// <summary>
        /// Script object field; it has no initializer and stays null until assigned.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// User authentication reference with an explicit null initializer, which matches the
        /// default value for a reference field.
        /// </summary>
        private UserAuthentication myUserAuthentication = null;

        /// <summary>
        /// An IContainer keeps the IComponent instances added to it, and disposing the container
        /// disposes each of them, so anything registered here shares the container's lifetime.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Header panel control from CYDETOR.TelroNex.Controls; like all control fields it is null
        /// until assigned.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        /// <summary>
        /// The preview and print buttons use types from CYDETOR.TelroNex.Controls, unlike the five
        /// DevExpress SimpleButton fields sbtnBatchMail, sbtnClose, sbtnInquiry, sbtnMoreOptions
        /// and sbtnToggleOptions declared further down.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PreviewButton sbtnPreview;
        private CYDETOR.TelroNex.Controls.PrintButton sbtnPrint;
        /// <summary>
        /// Six selector fields of five types come from CYDETOR.TelroNex.FilterUI; the debtor
        /// selector type is declared twice, as ucDebtorSelector1 and ucDebtorSelector2, and the two
        /// fields are separate objects whose selections are independent.
        /// </summary>
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector2;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        /// <summary>
        /// This user control type lives in CYDETOR.TelroNex.Inquiry.UserControls, a different
        /// namespace from the FilterUI selectors above it.
        /// </summary>
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        /// <summary>
        /// A DevExpress Bar is a toolbar-style strip whose items are links to bar items such as the
        /// four BarButtonItem fields that follow.
        /// </summary>
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// Four BarButtonItem fields; in the DevExpress bar model an item can be linked into more
        /// than one bar or menu, so one item object may appear in several places.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barbtnSwitchOptions;
        private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDoc;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        /// <summary>
        /// A DevExpress BarManager docks its bars into BarDockControl instances at the form's
        /// edges; the four fields here are named for the Bottom, Left, Right and Top edges.
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        /// <summary>
        /// The BarManager owns the bar items; in DevExpress an item such as a BarButtonItem is
        /// registered with one manager before a bar or popup menu can show it.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        /// <summary>
        /// A DevExpress BarSubItem opens a submenu of the item links added to it, rather than
        /// raising a click action of its own.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        /// <summary>
        /// A DevExpress PopupMenu shows item links from a BarManager as a context menu.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
        /// <summary>
        /// Seven CheckEdit fields; chkedtShowCriteria and chkedtShowCriteria2 are two distinct
        /// editors, and each keeps its own checked state.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeZeroAmount;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowPaidTransaction;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        /// <summary>
        /// Seven ComboBoxEdit fields: cbNormalKnockOff, cbSortBy and cbStatementType each have a
        /// twin with a 2 suffix, while cbZeroBalance has none; twins are separate objects, so a
        /// value set on one does not reach the other unless code copies it.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbNormalKnockOff;
        private DevExpress.XtraEditors.ComboBoxEdit cbNormalKnockOff2;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy2;
        private DevExpress.XtraEditors.ComboBoxEdit cbStatementType;
        private DevExpress.XtraEditors.ComboBoxEdit cbStatementType2;
        private DevExpress.XtraEditors.ComboBoxEdit cbZeroBalance;
        /// <summary>
        /// Four DateEdit fields in two pairs, dateEditFrom with dateEditTo and dateEditFrom2 with
        /// dateEditTo2; as separate editors they hold separate values.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditFrom2;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.DateEdit dateEditTo2;
        /// <summary>
        /// Six GroupControl containers: gbFilter, gbOther and gbReport by name, plus groupControl1
        /// to groupControl3 by number.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        /// <summary>
        /// A MemoEdit is the DevExpress multi-line text editor, so its text can span several lines.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        /// <summary>
        /// Five PanelControl containers; a control placed on one panel moves and hides with that
        /// panel.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelMiddle;
        private DevExpress.XtraEditors.PanelControl pnAdvancedCriteria;
        private DevExpress.XtraEditors.PanelControl pnBasicCriteria;
        private DevExpress.XtraEditors.PanelControl pnOtherBottom;
        /// <summary>
        /// A repository item describes an in-place editor that grid cells or bar items can use,
        /// rather than a control placed on the form by itself.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Five DevExpress SimpleButton fields; a SimpleButton is a plain push button that raises
        /// Click.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbtnBatchMail;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnMoreOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        /// <summary>
        /// Lines from here to colYTDSPA4 declare 260 GridColumn fields; a C# class needs a distinct
        /// name for each field, so repeated data names carry digit suffixes such as colAccNo,
        /// colAccNo3 and colAccNo4.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo4;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress4;
        /// <summary>
        /// The aging columns run from colAging0 to colAging23 and from colAging1AndOver to
        /// colAging23AndOver, 24 plus 23 fields; the names sort as strings, so colAging10 comes
        /// before colAging2 and colAging1AndOver after colAging19AndOver.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colAging0;
        private DevExpress.XtraGrid.Columns.GridColumn colAging1;
        private DevExpress.XtraGrid.Columns.GridColumn colAging10;
        private DevExpress.XtraGrid.Columns.GridColumn colAging10AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging11;
        private DevExpress.XtraGrid.Columns.GridColumn colAging11AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging12;
        private DevExpress.XtraGrid.Columns.GridColumn colAging12AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging13;
        private DevExpress.XtraGrid.Columns.GridColumn colAging13AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging14;
        private DevExpress.XtraGrid.Columns.GridColumn colAging14AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging15;
        private DevExpress.XtraGrid.Columns.GridColumn colAging15AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging16;
        private DevExpress.XtraGrid.Columns.GridColumn colAging16AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging17;
        private DevExpress.XtraGrid.Columns.GridColumn colAging17AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging18;
        private DevExpress.XtraGrid.Columns.GridColumn colAging18AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging19;
        private DevExpress.XtraGrid.Columns.GridColumn colAging19AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging1AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging2;
        private DevExpress.XtraGrid.Columns.GridColumn colAging20;
        private DevExpress.XtraGrid.Columns.GridColumn colAging20AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging21;
        private DevExpress.XtraGrid.Columns.GridColumn colAging21AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging22;
        private DevExpress.XtraGrid.Columns.GridColumn colAging22AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging23;
        private DevExpress.XtraGrid.Columns.GridColumn colAging23AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging2AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging3;
        private DevExpress.XtraGrid.Columns.GridColumn colAging3AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging4;
        private DevExpress.XtraGrid.Columns.GridColumn colAging4AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging5;
        private DevExpress.XtraGrid.Columns.GridColumn colAging5AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging6;
        private DevExpress.XtraGrid.Columns.GridColumn colAging6AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging7;
        private DevExpress.XtraGrid.Columns.GridColumn colAging7AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging8;
        private DevExpress.XtraGrid.Columns.GridColumn colAging8AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging9;
        private DevExpress.XtraGrid.Columns.GridColumn colAging9AndOver;
        /// <summary>
        /// Twelve month-named aging columns, colAgingJan to colAgingDec, appear in string order
        /// with colAgingDate and colAgingOn4 among them rather than in calendar order.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colAgingApr;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingAug;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingDate;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingDec;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingFeb;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingJan;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingJul;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingJun;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingMar;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingMay;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingNov;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingOct;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingOn4;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingSep;
        /// <summary>
        /// Amount, balance, cheque, debit and credit columns come in suffixed sets, e.g. colDebit1
        /// and colDebit2 with colLocalDebit1 and colLocalDebit2; each is a separate column object.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colAmount1;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance1;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance2;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance4;
        /// <summary>
        /// Sixteen language-variant columns follow one pattern: Balance, Currency, LocalBalance and
        /// LocalCurrency, each with InBahasa, InChineseSimp, InChineseTrad and InEnglish forms; a
        /// change to one set usually needs the same change to the other three.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceInBahasa;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceInChineseSimp;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceInChineseTrad;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceInEnglish;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo6;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName4;
        private DevExpress.XtraGrid.Columns.GridColumn colCredit1;
        private DevExpress.XtraGrid.Columns.GridColumn colCredit2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrCode3;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrCode4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrCode5;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode6;
        /// <summary>
        /// Second of the four language-variant sets, with the same four suffixes as the balance set
        /// above.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyInBahasa;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyInChineseSimp;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyInChineseTrad;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyInEnglish;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol4;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyWord;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyWord2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrSymbol3;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrSymbol6;
        private DevExpress.XtraGrid.Columns.GridColumn colDebit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDebit2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode5;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode6;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType4;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc24;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        /// <summary>
        /// The detail aging columns mirror the colAging block exactly: colDetailAging0 to
        /// colDetailAging23 and colDetailAging1AndOver to colDetailAging23AndOver, 47 fields, so a
        /// change to one block's range needs the same change to the other.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging0;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging1;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging10;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging10AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging11;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging11AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging12;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging12AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging13;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging13AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging14;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging14AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging15;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging15AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging16;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging16AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging17;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging17AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging18;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging18AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging19;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging19AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging1AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging2;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging20;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging20AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging21;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging21AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging22;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging22AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging23;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging23AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging2AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging3;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging3AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging4;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging4AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging5;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging5AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging6;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging6AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging7;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging7AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging8;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging8AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging9;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging9AndOver;
        /// <summary>
        /// Three display term columns, unsuffixed and with suffixes 4 and 5.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm4;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm5;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate5;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate6;
        /// <summary>
        /// Document key columns: colDocKey1 and colDocKey2 here, with colKnockOffDocKey2 further
        /// down as the only knock-off key column.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo5;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo6;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType5;
        private DevExpress.XtraGrid.Columns.GridColumn colDocTypeString1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocTypeString2;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate5;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAdd4;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colFax2;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDebtorCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDebtorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDebtorCode5;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        /// <summary>
        /// Columns whose names start with Is, such as colIsBalanceBF1, colIsGroupCompany and
        /// colIsOverDue, are ordinary GridColumn fields; nothing in these declarations ties them to
        /// the check-edit repository item.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colIsBalanceBF1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany4;
        private DevExpress.XtraGrid.Columns.GridColumn colIsOverDue;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocNo6;
        private DevExpress.XtraGrid.Columns.GridColumn colLastPayAmount4;
        private DevExpress.XtraGrid.Columns.GridColumn colLastPayDate4;
        private DevExpress.XtraGrid.Columns.GridColumn colLastPayLocalAmount4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalance1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalance2;
        /// <summary>
        /// Third language-variant set, local balance, with the same four suffixes.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceInBahasa;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceInChineseSimp;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceInChineseTrad;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceInEnglish;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCredit1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCredit2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode4;
        /// <summary>
        /// Fourth language-variant set, local currency, with the same four suffixes.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyInBahasa;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyInChineseSimp;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyInChineseTrad;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyInEnglish;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDebit1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDebit2;
        private DevExpress.XtraGrid.Columns.GridColumn colMTDPay4;
        private DevExpress.XtraGrid.Columns.GridColumn colMTDSPA4;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness4;
        private DevExpress.XtraGrid.Columns.GridColumn colNPStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding5;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit4;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt3;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt6;
        private DevExpress.XtraGrid.Columns.GridColumn colPDCheque4;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone14;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone2;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo21;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo22;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo4;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent1;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent3;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent4;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent5;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent6;
        private DevExpress.XtraGrid.Columns.GridColumn colStatementType;
        private DevExpress.XtraGrid.Columns.GridColumn colStatementType4;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalOverDue;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL4;
        private DevExpress.XtraGrid.Columns.GridColumn colYTDSPA4;
        /// <summary>
        /// The only GridControl field; the seven GridView fields below are views, and a DevExpress
        /// GridControl displays its data through views.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrReport;
        /// <summary>
        /// Seven GridView fields: gvAgingDetail, gvAgingMaster, gvDebtor, gvKnockOff, gvPDCPayment,
        /// gvPDCRefund and gvStatement; each GridColumn belongs to at most one view at a time.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvAgingDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAgingMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDebtor;
        private DevExpress.XtraGrid.Views.Grid.GridView gvKnockOff;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPDCPayment;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPDCRefund;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStatement;
        /// <summary>
        /// An XtraTabControl shows one page at a time; tabCriteria and tabResult are its two page
        /// fields here.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabCriteria;
        private DevExpress.XtraTab.XtraTabPage tabResult;
        /// <summary>
        /// Seventeen WinForms Label fields, label1 to label16 in string order and then
        /// lblCurrencyCode; they are plain System.Windows.Forms labels, not DevExpress controls.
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
        /// <summary>
        /// The only label with a descriptive name; the others are numbered.
        /// </summary>
        private System.Windows.Forms.Label lblCurrencyCode;
    }
}
