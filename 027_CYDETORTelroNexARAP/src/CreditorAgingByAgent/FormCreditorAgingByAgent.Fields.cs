/*
 * Declares the instance state and the DevExpress and WinForms controls of the partial XtraForm
 * FormCreditorAgingByAgent, and contains no methods. The first private fields hold non-control
 * state: a DBSetting, a helper object, a mouse-down helper, two boolean flags, two grid-layout
 * objects, a user-authentication object and a script object. The remaining fields are controls: a
 * tab control with result and criteria pages, one grid control and three grid views with their
 * columns, criteria editors and filter selectors, bar and popup-menu items, and panels. These are
 * private instance fields of a partial class, so every part of the class shares them, and renaming
 * or retyping one here means changing every part that uses it.
 */
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
	public partial class FormCreditorAgingByAgent : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Reference fields declared without an initializer start as null under C# rules, so any
		/// part of the class that reads myDBSetting, myFormHelper or myMouseDownHelper before
		/// assigning them gets null.
		/// </summary>
		private DBSetting myDBSetting;
		private CreditorAgingByAgentHelper myFormHelper;
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// Plain instance flags that default to false; diffCurrencyCode and isModified keep their
		/// values between calls, so whatever one part of the form sets here, every other part sees.
		/// </summary>
		private bool diffCurrencyCode;
		private bool isModified;
		/// <summary>
		/// There are two separate CustomizeGridLayout fields, so a master-side and a detail-side
		/// layout object can be held at the same time. The views declared below whose names match
		/// are gvMaster and gvDetail.
		/// </summary>
		private CustomizeGridLayout myMasterGridLayout;
		private CustomizeGridLayout myDetailGridLayout;
        /// <summary>
        /// The type is written with its full namespace because CYDETOR.TelroNex.Authentication is
        /// not among the using directives above.
        /// </summary>
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// ScriptObject resolves through the CYDETOR.TelroNex.Scripting using directive. Removing
        /// that directive would break this declaration even though no other line here names the
        /// namespace.
        /// </summary>
        private ScriptObject myScriptObject;

        /// <summary>
        /// The only XtraTabPage fields declared here are tabResult and tabCriteria, so a third page
        /// would need its own field.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage tabResult;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		/// <summary>
		/// gctrReport is the only GridControl declared here, while three GridView fields follow
		/// (gvMaster, gvDetail and gvPDCPayment). In DevExpress a single GridControl can host a
		/// main view plus level views, which is how one control can own several views.
		/// </summary>
		private DevExpress.XtraGrid.GridControl gctrReport;
		private DevExpress.XtraTab.XtraTabPage tabCriteria;
		private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
		private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
		/// <summary>
		/// A DevExpress BarManager docks its bars through one BarDockControl per edge, which is why
		/// there are four of them (top, bottom, left, right) alongside barManager1 further down.
		/// </summary>
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.PanelControl panelMiddle;
		private DevExpress.XtraEditors.PanelControl panelBottom;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;

        #region Basic Criteria
		/// <summary>
		/// Despite its title, this region holds both pnAdvancedCriteria and pnBasicCriteria
		/// together with sbtnMoreOptions, so it is not limited to basic-criteria controls.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl pnAdvancedCriteria;
		private DevExpress.XtraEditors.SimpleButton sbtnMoreOptions;
		private DevExpress.XtraEditors.PanelControl pnBasicCriteria;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		/// <summary>
		/// ucCreditorSelector2 has a counterpart named ucCreditorSelector1 declared further down
		/// next to the other filter selectors. The two are distinct controls, and a value entered
		/// in one does not appear in the other unless some part of the class copies it across.
		/// </summary>
		private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector2;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		/// <summary>
		/// The controls in this region that end in 2 (dateEditAging2, chkedtShowCriteria2,
		/// cbedtDetailSorting2, cbedtSortBy2, cbedtGroupBy2, chkedtWithPurchaseAnalysis2,
		/// chkedtWithPDCheques2, chkedtWithDetails2, cbedtAlignment2) each share a name with an
		/// unsuffixed control declared later. If the type or items of one member of a pair change,
		/// check its twin as well.
		/// </summary>
		private DevExpress.XtraEditors.DateEdit dateEditAging2;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
		private DevExpress.XtraEditors.ComboBoxEdit cbedtDetailSorting2;
		private DevExpress.XtraEditors.ComboBoxEdit cbedtSortBy2;
		private DevExpress.XtraEditors.ComboBoxEdit cbedtGroupBy2;
		private DevExpress.XtraEditors.CheckEdit chkedtWithPurchaseAnalysis2;
		private DevExpress.XtraEditors.CheckEdit chkedtWithPDCheques2;
		private DevExpress.XtraEditors.CheckEdit chkedtWithDetails2;
		private DevExpress.XtraEditors.ComboBoxEdit cbedtAlignment2;
		#endregion

		/// <summary>
		/// These are custom button types from CYDETOR.TelroNex.Controls, not plain SimpleButtons,
		/// so their properties and events come from that library rather than from XtraEditors.
		/// </summary>
		private CYDETOR.TelroNex.Controls.PrintButton sbtnPrint;
		private CYDETOR.TelroNex.Controls.PreviewButton sbtnPreview;
		/// <summary>
		/// A GridColumn belongs to the Columns collection of one view only, so any field shown in
		/// more than one view needs its own column object. That is why names such as
		/// colCurrencyCode and colCurrencyCode2, or colAccNo and colAccNo3, exist side by side.
		/// </summary>
		private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocType;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailBalance;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
		private DevExpress.XtraGrid.Columns.GridColumn colGroupCreditorCode;
		/// <summary>
		/// Repository items are in-place editors that columns point to through their ColumnEdit
		/// property. Five RepositoryItemCheckEdit fields are declared (1 to 4 here and below, 5
		/// near the overdue columns), and their numbers do not indicate which column uses which.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
		private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
		private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorAgent;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorType;
		private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
		private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
		private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm1;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingOn;
		private DevExpress.XtraGrid.Columns.GridColumn colStatementType;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
		private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
		/// <summary>
		/// A DevExpress PopupMenu takes its items through a BarManager, so popupMenuReport is
		/// paired with barManager1. The bar items declared later (bar1, barSubItem1 and the
		/// BarButtonItem fields) belong to that same manager.
		/// </summary>
		private DevExpress.XtraBars.PopupMenu popupMenuReport;
		private DevExpress.XtraBars.BarManager barManager1;
		/// <summary>
		/// The plain aging buckets run from colAging0 to colAging22 inclusive, which is 23 columns.
		/// Twenty-three cumulative AndOver columns follow, numbered 1 to 23, so colAging1AndOver
		/// matches colAging1 by number while colAging23AndOver has no colAging23. The same 23 plus
		/// 23 layout repeats for the Detail, Local and LocalDetail prefixes, giving 184 bucket
		/// columns in total.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colAging0;
		private DevExpress.XtraGrid.Columns.GridColumn colAging1;
		private DevExpress.XtraGrid.Columns.GridColumn colAging2;
		private DevExpress.XtraGrid.Columns.GridColumn colAging3;
		private DevExpress.XtraGrid.Columns.GridColumn colAging4;
		private DevExpress.XtraGrid.Columns.GridColumn colAging5;
		private DevExpress.XtraGrid.Columns.GridColumn colAging6;
		private DevExpress.XtraGrid.Columns.GridColumn colAging7;
		private DevExpress.XtraGrid.Columns.GridColumn colAging8;
		private DevExpress.XtraGrid.Columns.GridColumn colAging9;
		private DevExpress.XtraGrid.Columns.GridColumn colAging10;
		private DevExpress.XtraGrid.Columns.GridColumn colAging11;
		private DevExpress.XtraGrid.Columns.GridColumn colAging12;
		private DevExpress.XtraGrid.Columns.GridColumn colAging13;
		private DevExpress.XtraGrid.Columns.GridColumn colAging14;
		private DevExpress.XtraGrid.Columns.GridColumn colAging15;
		private DevExpress.XtraGrid.Columns.GridColumn colAging16;
		private DevExpress.XtraGrid.Columns.GridColumn colAging17;
		private DevExpress.XtraGrid.Columns.GridColumn colAging18;
		private DevExpress.XtraGrid.Columns.GridColumn colAging19;
		private DevExpress.XtraGrid.Columns.GridColumn colAging20;
		private DevExpress.XtraGrid.Columns.GridColumn colAging21;
		private DevExpress.XtraGrid.Columns.GridColumn colAging22;
		private DevExpress.XtraGrid.Columns.GridColumn colAging1AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging2AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging3AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging4AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging5AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging6AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging7AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging8AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging9AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging10AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging11AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging12AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging13AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging14AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging15AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging16AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging17AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging18AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging19AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging20AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging21AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging22AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colAging23AndOver;
		/// <summary>
		/// Same bucket layout as the master set, with Detail in the name: colDetailAging0 to
		/// colDetailAging22, then colDetailAging1AndOver to colDetailAging23AndOver.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging0;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging1;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging2;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging3;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging4;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging5;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging6;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging7;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging8;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging9;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging10;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging11;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging12;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging13;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging14;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging15;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging16;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging17;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging18;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging19;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging20;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging21;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging22;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging1AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging2AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging3AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging4AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging5AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging6AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging7AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging8AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging9AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging10AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging11AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging12AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging13AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging14AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging15AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging16AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging17AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging18AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging19AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging20AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging21AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging22AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailAging23AndOver;
		/// <summary>
		/// Local-prefixed copies of the master buckets, 0 to 22 and 1AndOver to 23AndOver. Adding a
		/// bucket means adding it to all four prefixed families to keep them the same length.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging0;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging2;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging3;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging4;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging5;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging6;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging7;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging8;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging9;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging10;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging11;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging12;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging13;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging14;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging15;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging16;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging17;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging18;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging19;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging20;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging21;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging22;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging1AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging2AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging3AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging4AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging5AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging6AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging7AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging8AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging9AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging10AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging11AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging12AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging13AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging14AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging15AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging16AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging17AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging18AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging19AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging20AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging21AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging22AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAging23AndOver;
		/// <summary>
		/// Local detail buckets, the fourth family of 46 columns, following the same numbering as
		/// the other three.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging0;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging2;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging3;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging4;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging5;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging6;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging7;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging8;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging9;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging10;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging11;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging12;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging13;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging14;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging15;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging16;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging17;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging18;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging19;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging20;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging21;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging22;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging1AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging2AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging3AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging4AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging5AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging6AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging7AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging8AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging9AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging10AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging11AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging12AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging13AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging14AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging15AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging16AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging17AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging18AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging19AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging20AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging21AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging22AndOver;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalDetailAging23AndOver;
		/// <summary>
		/// colBalance and colLocalBalance form the same plain/Local pair that the bucket and month
		/// columns follow, while colCurrencyCode2 is a second column object for a currency code,
		/// separate from colCurrencyCode.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colBalance;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalBalance;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
		private DevExpress.XtraGrid.Columns.GridColumn colLastPayLocalAmount;
		private DevExpress.XtraGrid.Columns.GridColumn colLastPayAmount;
		private DevExpress.XtraGrid.Columns.GridColumn colLastPayDate;
		private DevExpress.XtraGrid.Columns.GridColumn colYTDSPA;
		private DevExpress.XtraGrid.Columns.GridColumn colMTDSPA;
		private DevExpress.XtraGrid.Columns.GridColumn colPDCheque;
		private DevExpress.XtraGrid.Columns.GridColumn colMTDPay;
		/// <summary>
		/// Twelve month columns, January to December, exist in both a plain and a Local set. No
		/// Detail month columns are declared, so the month columns have nothing to pair with on the
		/// detail side.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colAgingJan;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingFeb;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingMar;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingApr;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingMay;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingJun;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingJul;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingAug;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingSep;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingOct;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingNov;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingDec;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingJan;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingFeb;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingMar;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingApr;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingMay;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingJun;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingJul;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingAug;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingSep;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingOct;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingNov;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAgingDec;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        /// <summary>
        /// The local currency code, symbol and rate are separate columns from the plain
        /// colCurrencyCode and colCurrencySymbol, so a row can carry both currencies at once.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent2;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
		private DevExpress.XtraBars.BarButtonItem barbtnReportOption;
		private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDoc;
		private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
		/// <summary>
		/// Twelve columns with the suffix 3 are declared near gvPDCPayment: eight right after it
		/// and four more (colKnockOffDocNo3, colLocalCurrCode3, colLocalCurrSymbol3,
		/// colLocalPaymentAmt3) further down. The suffix keeps them apart from the same-named
		/// columns of the other views.
		/// </summary>
		private DevExpress.XtraGrid.Views.Grid.GridView gvPDCPayment;
		private DevExpress.XtraGrid.Columns.GridColumn colAccNo3;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo3;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate3;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrCode3;
		private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent3;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrSymbol3;
		private DevExpress.XtraGrid.Columns.GridColumn colChequeNo3;
		private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt3;
		private DevExpress.XtraGrid.Columns.GridColumn colAttention;
		private DevExpress.XtraBars.BarButtonItem barbtnSwitchOptions;
		private DevExpress.XtraGrid.Columns.GridColumn colContactInfo;
		/// <summary>
		/// A RepositoryItemButtonEdit shows editor buttons that raise ButtonClick. Its name pairs
		/// it with colContactInfo, declared just before it.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit_ContactInfo;
		private DevExpress.XtraGrid.Columns.GridColumn colTotalGainLoss;
		/// <summary>
		/// Agent-related columns: colAgent, colAgentDesc and colAgentDesc2 sit next to
		/// colPurchaseAgent2 and colPurchaseAgent3 declared earlier, again as separate column
		/// objects.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colAgentDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colAgentDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colAgent;
		private DevExpress.XtraGrid.Columns.GridColumn colAgingDate;
		/// <summary>
		/// Overdue totals follow the plain/Local pairing, and colIsOverDue is declared just before
		/// repositoryItemCheckEdit5.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colTotalOverDue;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalTotalOverDue;
		private DevExpress.XtraGrid.Columns.GridColumn colIsOverDue;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
		private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocNo3;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrCode3;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrSymbol3;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt3;
		/// <summary>
		/// Detail outstanding and balance amounts come in four fields spread across the list:
		/// colDetailBalance, colDetailOutstanding, colDetailLocalOutstanding and
		/// colDetailLocalBalance. The Local pair is declared near the end.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOutstanding;

		/// <summary>
		/// The name gbGripOption is used as it stands. The only editor declared next to it is
		/// cbedtAgingMonths, labelled by label7.
		/// </summary>
		private DevExpress.XtraEditors.GroupControl gbGripOption;
		private DevExpress.XtraEditors.ComboBoxEdit cbedtAgingMonths;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// gbReport groups the unsuffixed report options (show criteria, detail sorting, sort by,
		/// group by, the three with-checks, alignment), which are the counterparts of the suffix-2
		/// controls in the region above.
		/// </summary>
		private DevExpress.XtraEditors.GroupControl gbReport;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
		private DevExpress.XtraEditors.ComboBoxEdit cbedtDetailSorting;
		private DevExpress.XtraEditors.ComboBoxEdit cbedtSortBy;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private DevExpress.XtraEditors.ComboBoxEdit cbedtGroupBy;
		private DevExpress.XtraEditors.CheckEdit chkedtWithPurchaseAnalysis;
		private DevExpress.XtraEditors.CheckEdit chkedtWithPDCheques;
		private DevExpress.XtraEditors.CheckEdit chkedtWithDetails;
		private DevExpress.XtraEditors.ComboBoxEdit cbedtAlignment;
		/// <summary>
		/// The check edits declared under gbOther are independent CheckEdit fields. Nothing here
		/// groups them into one choice, so any rule linking them has to be kept by code that
		/// handles their values.
		/// </summary>
		private DevExpress.XtraEditors.GroupControl gbOther;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
		private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
		private DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;

		/// <summary>
		/// This block holds the currency choices: two user-define check edits,
		/// chkedtCreditorCurrency, chkedtLocalCurrencyByDoc and the UCLocalCurrency control in
		/// groupControl3. All are separate controls with no grouping declared between them.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl pnOtherBottom;
		private DevExpress.XtraEditors.CheckEdit chkedtMultiCurrencyByUserDefine;
		private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByUserDefineOnly;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
		private DevExpress.XtraEditors.CheckEdit chkedtCreditorCurrency;
		private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByDoc;
		/// <summary>
		/// gbFilter is followed by the filter selectors for creditor type, creditor, purchase
		/// agent, area and currency, plus dateEditAging. Each selector is a custom control from
		/// CYDETOR.TelroNex.FilterUI.
		/// </summary>
		private DevExpress.XtraEditors.GroupControl gbFilter;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        /// <summary>
        /// The label keeps the name lblSaleAgent, while the selector declared just before it is a
        /// UCPurchaseAgentSelector.
        /// </summary>
        private System.Windows.Forms.Label lblSaleAgent;
        private DevExpress.XtraEditors.DateEdit dateEditAging;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private System.Windows.Forms.Label lblCurrency;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailLocalOutstanding;
        /// <summary>
        /// A custom PanelHeader from CYDETOR.TelroNex.Controls, declared between two grid columns;
        /// declaration order does not decide where a control appears on the form.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailLocalBalance;
        /// <summary>
        /// These check edits are declared at the end of the list, apart from the option groups
        /// above them. chkedtUseDocDate2 carries the suffix 2, but no control named
        /// chkedtUseDocDate appears among these fields.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCreditorCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtUseDocDate2;
        /// <summary>
        /// colOrgDocDate is separate from colDocDate, colDocDate3 and colAgingDate, so each date
        /// column can be shown, hidden or laid out on its own.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colOrgDocDate;
	}
}
