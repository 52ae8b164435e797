/*
 * Defines part of a Windows Forms editor for one journal entry: it wires the entry's master row to
 * header and total controls and its detail table to an editable grid. Both constructors go through
 * `SetJournalEntry`, which binds the data, applies access rights and settings to controls, starts
 * the auto-save timer and runs script hooks. `StartForm` rebinds an existing form to another entry
 * through the same path. Script objects get an `OnFormInitialize` call before binding and an
 * `OnDataBinding` call once binding and control setup are done. `LogActivity` records an activity
 * entry whenever the form opens an existing entry for viewing or editing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Common;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Controls;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.GL.JournalEntry {
	public partial class FormJournalEntry : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// The entry currently shown; `SetJournalEntry` compares against this reference to decide
		/// whether any rebinding work is needed.
		/// </summary>
		private JournalEntry myJournalEntry;
		/// <summary>
		/// Connection settings taken from the entry's command; every settings object, the script
		/// object, the registry reader and activity logging are created from it.
		/// </summary>
		private DBSetting myDBSetting;

		protected DecimalSetting myDecimalSetting;
		protected GeneralSetting myGeneralSetting;
		protected UserAuthentication myUserAuthentication;
		/// <summary>
		/// Options passed by the caller; `SetJournalEntry` reads `ShowProceedNewJournalEntry` from
		/// it to decide whether the keep-next-record check box appears.
		/// </summary>
		private FormJournalEntryEditOption myEditOption;
		private int myColProjNoVisibleIndex;
		private int myColDeptNoVisibleIndex;
		private int myColToAccountRateVisibleIndex;
		private string myLastSupplyPurchase = "";
		private DataSet myLastDragDataSet;
		private UndoManager myMasterRecordUndo;
		private MRUHelper myMRUHelper;
		private MRUHelper myGridDescriptionMRUHelper;
		private MRUHelper myGridBusinessNameMRUHelper;
		private bool myAccNoFromPopup;


		/// <summary>
		/// Key of the linked point-of-sale posting document, or -1 before any entry is bound; a
		/// value above zero makes the view-source button visible.
		/// </summary>
		private long myPosPostingDocKey = -1;
		private DocumentCarrier myDropDocCarrier;
		private bool myCanDrag;
		private bool myHasDeactivated;
		private CustomizeGridLayout myGridLayout;

		private int myInProcessTempDocument;
		/// <summary>
		/// Reset to false each time a new entry is bound, so the flag never carries over from the
		/// previous entry.
		/// </summary>
		private bool mySaveInKIV;

		private SalesCurrencyLookupEditBuilder mySalesCurrencyLookupEditBuilder;
		/// <summary>
		/// Rebuilt per bound entry and stored in the form's `Tag`, holding a reference to the
		/// current entry.
		/// </summary>
		private MyFilterOption myFilterOption;
		/// <summary>
		/// Starts at `DateTime.MinValue` and is overwritten with the entry's document date each
		/// time an entry is bound.
		/// </summary>
		private DateTime myLastDocDate = DateTime.MinValue;
		/// <summary>
		/// Form-level script object named "JournalEntryEditForm", separate from the entry's own
		/// `ScriptObject`; both receive the same hook calls.
		/// </summary>
		private ScriptObject myScriptObject;

		private System.ComponentModel.IContainer components;
		private bool myHasUnlinkLookupEditEventHandlers;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barItemCopyWholeDocument;
		private DevExpress.XtraBars.BarButtonItem barItemPasteWholeDocument;
		private DevExpress.XtraBars.BarButtonItem barItemPasteItemDetailOnly;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraBars.BarButtonItem barItemCopyFrom;
		private DevExpress.XtraBars.BarButtonItem barItemCopyTo;
		private DevExpress.XtraBars.BarButtonItem barItemCopySelectedDetails;
		private DevExpress.XtraGrid.Columns.GridColumn colSeq;
		private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn colToAccountRate;
		private DevExpress.XtraGrid.Columns.GridColumn colAccountDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
		private DevExpress.XtraGrid.Columns.GridColumn colDR;
		private DevExpress.XtraGrid.Columns.GridColumn colCR;
		private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxDR;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxCR;
		private DevExpress.XtraGrid.Columns.GridColumn colTotalDR;
		private DevExpress.XtraGrid.Columns.GridColumn colTotalCR;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewJournalEntryDetail;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDept;
		private DevExpress.XtraGrid.Columns.GridColumn colSupplyPurchase;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditFurtherDescription;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSupplyPurchase;
		private DevExpress.XtraBars.BarButtonItem iUndoMaster;
		private UndoManager myDetailRecordUndo;
		private DevExpress.XtraBars.BarButtonItem iEditMRU;
		private DevExpress.XtraBars.BarButtonItem barItemCopyAsTabDelimitedText;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSalesAgent;
		private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIV;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxableDR;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxableCR;
		private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
		private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEditDescription;
		private DevExpress.XtraBars.BarButtonItem iEditGridDescriptionMRU;
		private DevExpress.XtraBars.BarSubItem barSubItem3;
		private DevExpress.XtraBars.BarButtonItem barBtnViewPostingDetails;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxExportCountry;
		private DevExpress.XtraEditors.DateEdit dateEdtDate;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblDescription;
		private DevExpress.XtraEditors.SimpleButton sbtnDown;
		private DevExpress.XtraEditors.SimpleButton sbtnUp;
		private DevExpress.XtraEditors.PanelControl panel2;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPageMain;
		private DevExpress.XtraTab.XtraTabPage tabPageNote;
		private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
		private DevExpress.XtraEditors.CheckEdit chkedtNextRecord;
		private DevExpress.XtraEditors.PanelControl panel5;
		private CYDETOR.Controls.MemoEdit memoEdtNote;
		private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
		private DevExpress.XtraEditors.SimpleButton sbtnInsertBefore;
		private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
		private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
		private System.Windows.Forms.Label lblCancelled;
		private DevExpress.XtraEditors.PanelControl panelFooter;
		private DevExpress.XtraEditors.PanelControl panelHeader;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraEditors.PanelControl panelCurrency;
		private System.Windows.Forms.Label lblCurrencyCode;
		private DevExpress.XtraEditors.LookUpEdit lookUpEdtCurrencyCode;
		private DevExpress.XtraEditors.TextEdit textEdtCurrencyRate;
		private System.Windows.Forms.Label lblCurrencyRate;
		private System.Windows.Forms.Label lblTotal;
		private DevExpress.XtraEditors.TextEdit textEdtTotalDR;
		private DevExpress.XtraEditors.TextEdit textEdtTotalCR;
		private System.Windows.Forms.Label lblDocNo;
		private DevExpress.XtraEditors.TextEdit txtEdtDocNo;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditJournalType;
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraEditors.SimpleButton sbtnUndo;
		private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
		private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
		private DevExpress.XtraEditors.MRUEdit mruEdtDescription;
		private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
		private DevExpress.XtraEditors.SimpleButton sbtnDelete;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
		private DevExpress.XtraEditors.SimpleButton sbtnSave;
		private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
		private DevExpress.XtraEditors.CheckEdit ckEdtPostDetailDesc;
		private System.Windows.Forms.Timer timer1;
		private CYDETOR.Controls.Navigator navigator;
		private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
		private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
		private DevExpress.XtraEditors.LookUpEdit luEdtCurrencyRate;
		private DevExpress.XtraEditors.TextEdit textEdtLocalTotalDR;
		private DevExpress.XtraEditors.TextEdit textEdtLocalTotalCR;
		private DevExpress.XtraEditors.TextEdit txtEdtDocNo2;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.TextEdit textEdtNetTotalCR;
		private System.Windows.Forms.Label lblNetTotal;
		private DevExpress.XtraEditors.TextEdit textEdtNetTotalDR;
		private System.Windows.Forms.Label label11;
		private DevExpress.XtraEditors.TextEdit textEdtLocalNetTotalCR;
		private DevExpress.XtraEditors.TextEdit textEdtLocalNetTotalDR;
		private System.Windows.Forms.Label lblLocalNetTotal;
		private System.Windows.Forms.Label lblLocalTotal;
		private System.Windows.Forms.Label lblLocalDebit;
		private System.Windows.Forms.Label lblLocalCredit;
		private System.Windows.Forms.Label label12;
		private DevExpress.XtraEditors.PanelControl panelTotalTax;
		private DevExpress.XtraEditors.TextEdit textEdtTaxDR;
		private DevExpress.XtraEditors.TextEdit textEdtTaxCR;
		private System.Windows.Forms.Label lblTax;
		private System.Windows.Forms.Label lblLocal;
		private DevExpress.XtraEditors.TextEdit textEdtLocalTaxDR;
		private DevExpress.XtraEditors.TextEdit textEdtLocalTaxCR;
		private System.Windows.Forms.Label lblLocalTax;
		private DevExpress.XtraEditors.TextEdit textEdtLocalTaxableDR;
		private DevExpress.XtraEditors.TextEdit textEdtLocalTaxableCR;
		private System.Windows.Forms.Label lblLocalTaxable;
		private DevExpress.XtraEditors.TextEdit textEdtTaxableDR;
		private DevExpress.XtraEditors.TextEdit textEdtTaxableCR;
		private System.Windows.Forms.Label lblTaxable;
		private DevExpress.XtraEditors.PanelControl panelToTaxCurrency;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.TextEdit textEdtToTaxCurrencyRate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelTaxCurrency;
		private DevExpress.XtraEditors.CheckEdit ckEdtInclusiveTax;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxBName;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxBRNo;
		private DevExpress.XtraBars.BarButtonItem barBtnShowTaxSummary;
		private DevExpress.XtraEditors.SimpleButton viewSourceButton;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxRefNo;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
		private DevExpress.XtraBars.BarButtonItem iSetTaxDate;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxAdjustment;
		private DevExpress.XtraBars.BarSubItem barSubItemRoundingMethod;
		private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver1;
		private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver2;
		private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver1;
		private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEditBusinessName;
		private DevExpress.XtraBars.BarButtonItem iEditGridBusinessNameMRU;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxRegisterNo;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxBillDate;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxDetail;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditTaxDetail;
		private System.Windows.Forms.Label lblTaxDateDisplay;
		private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver3;
		private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver2;
		private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
		private DevExpress.XtraGrid.Columns.GridColumn colTariffCode;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTariffCode;

		/// <summary>
		/// Opens the form with default edit options by delegating to the two-argument constructor.
		/// </summary>
		public FormJournalEntry(JournalEntry journalEntry)
			: this(journalEntry, new FormJournalEntryEditOption()) {
		}

		/// <summary>
		/// Both arguments are checked for null before anything else runs, so a bad call fails
		/// before any controls are built.
		/// </summary>
		public FormJournalEntry(JournalEntry journalEntry, FormJournalEntryEditOption editOption) {
			if (journalEntry == null)
				throw new ArgumentNullException("journalEntry");
			if (editOption == null)
				throw new ArgumentNullException("editOption");

			// Stored before component setup so that every later step in this constructor,
			// including `SetJournalEntry`, sees the caller's options.
			this.myEditOption = editOption;
			InitializeComponent();
			this.AfterInitializeComponent();

			// A header row height of 40 combined with word wrap lets long column captions wrap
			// onto two lines instead of being cut off.
			this.gridViewJournalEntryDetail.ColumnPanelRowHeight = 40;
			foreach (GridColumn col in this.gridViewJournalEntryDetail.Columns) {
				col.AppearanceHeader.Options.UseTextOptions = true;
				col.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			}
			// The settings, authentication and script objects must exist before `SetJournalEntry`
			// and `LogActivity` run, because both read `myUserAuthentication` and the script
			// object.
			myDBSetting = journalEntry.Command.DBSetting;
			myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
			myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
			myScriptObject = ScriptManager.CreateObject(myDBSetting, "JournalEntryEditForm");
			// Lookup editors are set up here, before any entry is bound; `SetJournalEntry` later
			// only refreshes them.
			this.SetupLookupEdit();
			this.btnPreview.ReportType = "Journal Entry Document";
			this.btnPreview.SetDBSetting(myDBSetting);
			this.btnPrint.ReportType = "Journal Entry Document";
			this.btnPrint.SetDBSetting(myDBSetting);
			this.memoEdtNote.SetDBSetting(myDBSetting);
			// Loads the per-user keep-after-save choice; when no saved setting exists the result
			// is null and the check box keeps its designer default.
			JournalEntryKeepAfterSave jeRememberSetting = (JournalEntryKeepAfterSave)PersistenceUtil.LoadUserSetting("JournalEntryCondition.setting");
			if (jeRememberSetting != null)
				this.chkedtNextRecord.Checked = jeRememberSetting.CheckKeepAfterSave;

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Journal_Entry.htm#gl020");
			// The script hooks run before any data is bound, first on the form-level script and
			// then on the entry's own script object, so a handler sees the form with no entry
			// attached yet.
			FormJournalEntry.FormInitializeEventArgs e = new FormJournalEntry.FormInitializeEventArgs(this, journalEntry);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
			journalEntry.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });

			// This first call always binds, because `myJournalEntry` is still null and so differs
			// from the passed entry.
			this.SetJournalEntry(journalEntry);
			LogActivity(myDBSetting, journalEntry);
		}

		/// <summary>
		/// Reuses an already-built form for another entry with default edit options.
		/// </summary>
		[StartThreadForm]
		public void StartForm(JournalEntry journalEntry) {
			this.StartForm(journalEntry, new FormJournalEntryEditOption());


		}

		/// <summary>
		/// Only the edit options and connection settings are replaced; the decimal, general and
		/// authentication settings and the form-level script object stay those created by the
		/// constructor.
		/// </summary>
		[StartThreadForm]
		public void StartForm(JournalEntry journalEntry, FormJournalEntryEditOption editOption) {
			this.myEditOption = editOption;
			this.myDBSetting = journalEntry.Command.DBSetting;
			// If the same entry object is passed again, `SetJournalEntry` does nothing, but the
			// activity below is still logged.
			this.SetJournalEntry(journalEntry);
			LogActivity(myDBSetting, journalEntry);


		}

		/// <summary>
		/// Writes an activity record under the "JE" code and the entry's key, with a localized text
		/// holding the login user ID and the document number. Only the Edit and View actions are
		/// logged; any other action, such as New, writes nothing.
		/// </summary>
		private void LogActivity(DBSetting dbSetting, JournalEntry journalEntry) {
			if (journalEntry.Action == JournalEntryAction.Edit)
				Activity.Log(dbSetting,
					"JE",
					journalEntry.DocKey, 0,
					Localizer.GetString((JournalEntryString.ViewJournalEntryInEditMode), myUserAuthentication.LoginUserID, journalEntry.DocNo.ToString()),
					string.Empty);
			else if (journalEntry.Action == JournalEntryAction.View)
				Activity.Log(dbSetting,
					"JE",
					journalEntry.DocKey, 0,
					Localizer.GetString((JournalEntryString.ViewJournalEntry), myUserAuthentication.LoginUserID, journalEntry.DocNo.ToString()),
					string.Empty);
		}

		/// <summary>
		/// Binds a new entry and reconfigures the whole form for it. The work runs only when the
		/// passed object is a different reference from the current one; passing the same entry
		/// again is a no-op. The steps run in order: data binding and grid source first, then
		/// control state, lookups, undo, delegates and rates, then per-user rights and tax
		/// settings, and finally the data-binding script hooks.
		/// </summary>
		private void SetJournalEntry(JournalEntry newJournalEntry) {
			if (!object.ReferenceEquals(this.myJournalEntry, newJournalEntry)) {
				// Looked up before `myJournalEntry` is replaced; the result later decides whether
				// the view-source button is visible.
				this.myPosPostingDocKey = POSHelper.GetPosPostingDocumentKey(this.myDBSetting, "JE", newJournalEntry.DocKey);
				DBRegistry reg = DBRegistry.Create(this.myDBSetting);
				// The document-number format picker is cleared so a choice made for the previous
				// entry does not carry over.
				this.luEdtDocNoFormat.EditValue = null;
				this.myJournalEntry = newJournalEntry;
				// Subscribes to column changes on the new entry's detail table so grid edits reach
				// this form's handler.
				this.myJournalEntry.DataTableDetail.ColumnChanged += new DataColumnChangeEventHandler(this.DataTableDetail_ColumnChanged);
				// Master bindings are rebuilt before the grid source is set, so the header, totals
				// and grid all point at the same entry.
				this.BindingMasterData();
				this.myGridControl.DataSource = this.myJournalEntry.DataTableDetail;
				// Detail rows are sorted by `Seq` ascending, so the grid shows lines in sequence
				// order whatever their order in the table.
				this.gridViewJournalEntryDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				// The keep-next-record box only makes sense for a new document, and it appears
				// only when the caller's options allow it too.
				this.chkedtNextRecord.Visible = myJournalEntry.Action == JournalEntryAction.New && myEditOption.ShowProceedNewJournalEntry;
				this.SetControlState();
				this.RefreshLookupEdit();
				this.InitUndoManager();
				this.InitDelegate();
				this.ControlCurrencyRateLookupEdit();

				// User-defined fields are added to the detail grid under "JEDTL" and to the tab
				// control under "JE", bound to the master table.
				UDFUtil udfUtil = new UDFUtil(myDBSetting);
				udfUtil.SetupGrid(this.gridViewJournalEntryDetail, "JEDTL");
				udfUtil.SetupTabControl(this.tabControl1, "JE", this.myJournalEntry.DataTableMaster);
				mySaveInKIV = false;
				// Auto-save seconds are turned into milliseconds; for example, 30 seconds gives an
				// interval of 30000 before the timer is enabled.
				timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
				timer1.Enabled = true;
				// A fresh filter option referencing the new entry is stored in `Tag` on each bind,
				// replacing the one for the previous entry.
				this.myFilterOption = new MyFilterOption();
				this.myFilterOption.Document = this.myJournalEntry;
				this.Tag = this.myFilterOption;
				// Save-and-preview and save-and-print are enabled separately, each by its own
				// report access right.
				sbtnSavePreview.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PREVIEW");
				sbtnSavePrint.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PRINT");
				// The source document can be opened when a point-of-sale posting key above zero
				// was found, or when the entry's source type is "GI".
				viewSourceButton.Visible = (myPosPostingDocKey > 0) || ((string)myJournalEntry.SourceType == "GI");

				// The registry holds the display name for the tax type, which is used in the
				// tax-date label text.
				string taxDisplay = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
				// The tax-date label is shown only when the entry has a tax date; the date is
				// formatted as dd/MM/yyyy with the invariant culture, so the format does not
				// follow the user's locale.
				lblTaxDateDisplay.Visible = myJournalEntry.TaxDate.HasValue;
				if (myJournalEntry.TaxDate.HasValue) {
					lblTaxDateDisplay.Text = Localizer.GetString(JournalEntryStringId.Code_TaxDateDisplay, taxDisplay, ((DateTime)myJournalEntry.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
				}
				// Four separate access rights decide which tax fields are editable. The tax-type
				// column needs both the edit-tax right and the entry's `IsAllowRunTaxType`; if
				// either is false, the column is read-only.
				bool editTax = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AllowEditTax.ToString());
				bool editInclTax = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AllowEditInclusiveTaxRate.ToString());
				bool editTaxRate = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AllowEditTaxRate.ToString());
				bool editTaxAdj = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AllowEditTaxAdjustment.ToString());

				colTaxAdjustment.OptionsColumn.AllowEdit = editTaxAdj;
				colLocalTaxAdjustment.OptionsColumn.AllowEdit = editTaxAdj;
				colTaxRate.OptionsColumn.AllowEdit = editTaxRate;
				ckEdtInclusiveTax.Enabled = editInclTax;
				colInclusiveTax.OptionsColumn.AllowEdit = editInclTax;
				colTaxType.OptionsColumn.AllowEdit = editTax && myJournalEntry.IsAllowRunTaxType;

				// The set-tax-date menu item is shown only when the command's tax base currency
				// code is exactly "MYR"; for any other code it is hidden.
				if (myJournalEntry.Command.myTaxBaseCurrencyCode == "MYR") {
					this.iSetTaxDate.Visibility = BarItemVisibility.Always;
				} else {
					this.iSetTaxDate.Visibility = BarItemVisibility.Never;
				}
				// Runs the second `OnFormInitialize` hook, after rights and visibility have been
				// applied.
				this.FormInitialize();
				// The cast assumes the entry has a document date; the value is kept as the last
				// known date for this entry.
				myLastDocDate = (DateTime)myJournalEntry.DocDate;
				labelTaxCurrency.Text = myJournalEntry.Command.myTaxBaseCurrencyCode;
				bool allowDifferentGSTCurrency = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());
				bool usingTax = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
				// The to-tax-currency-rate panel shows in either of two cases. The first needs the
				// registry options for different tax currency rates and for tax types, plus the
				// multi-currency module. The second needs only the advanced-currency module and a
				// tax base currency that differs from local. For example, with advanced currency
				// enabled, tax base "MYR" and local "SGD", the panel shows even when tax types are
				// off.
				panelToTaxCurrency.Visible = (allowDifferentGSTCurrency && usingTax && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) ||
					(LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable &&
					(myJournalEntry.Command.myTaxBaseCurrencyCode != myJournalEntry.Command.LocalCurrencyCode));
				this.SetCurrencyRateReadControl();
				// `OnDataBinding` runs last, after binding and all control setup, on the form
				// script first and then on the entry's script.
				FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, myJournalEntry);
				myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
				myJournalEntry.ScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
			}
		}

		/// <summary>
		/// Calls the entry script's `OnFormInitialize` overload that takes a sender and an argument
		/// object exposing the header panel, grid and tab control. This differs from the
		/// constructor's one-argument call, so both hooks fire. Nothing runs when no entry is
		/// bound.
		/// </summary>
		private void FormInitialize() {
			if (myJournalEntry != null) {
				CYDETOR.TelroNex.GL.JournalEntry.FormInitializeEventArgs e = new CYDETOR.TelroNex.GL.JournalEntry.FormInitializeEventArgs(myJournalEntry, this.panelHeader, this.myGridControl, this.tabControl1);
				myJournalEntry.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
			}
		}

		/// <summary>
		/// Binds every header and total control to columns of the entry's master table, in both
		/// document and local currency: ex-tax totals, net totals, taxable amounts and tax.
		/// </summary>
		private void BindingMasterData() {
			// Existing bindings are cleared first; adding a second binding to the same control
			// property would throw, and rebinding to another entry would otherwise clash with the
			// old bindings.
			ControlsHelper.ClearDataBinding(base.Controls);
			this.lookUpEditJournalType.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "JournalType"));
			this.lookUpEdtCurrencyCode.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "CurrencyCode"));
			this.textEdtCurrencyRate.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "CurrencyRate"));
			this.textEdtToTaxCurrencyRate.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "ToTaxCurrencyRate"));
			this.txtEdtDocNo.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "DocNo"));
			this.txtEdtDocNo2.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "DocNo2"));
			this.mruEdtDescription.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "Description"));

			// The note editor binds its `rtf` property rather than `EditValue`, so the master
			// "Note" column holds rich text.
			this.memoEdtNote.DataBindings.Add(new Binding("rtf", this.myJournalEntry.DataTableMaster, "Note"));

			this.textEdtTotalDR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "TotalDRExTax"));
			this.textEdtTotalCR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "TotalCRExTax"));
			this.textEdtNetTotalDR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "NetTotalDR"));
			this.textEdtNetTotalCR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "NetTotalCR"));
			this.textEdtTaxableDR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "TaxableDR"));
			this.textEdtTaxableCR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "TaxableCR"));
			this.textEdtTaxDR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "TaxDR"));
			this.textEdtTaxCR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "TaxCR"));

			this.textEdtLocalTotalDR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "LocalTotalDRExTax"));
			this.textEdtLocalTotalCR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "LocalTotalCRExTax"));
			this.textEdtLocalNetTotalDR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "LocalNetTotalDR"));
			this.textEdtLocalNetTotalCR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "LocalNetTotalCR"));
			this.textEdtLocalTaxableDR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "LocalTaxableDR"));
			this.textEdtLocalTaxableCR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "LocalTaxableCR"));
			this.textEdtLocalTaxDR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "LocalTaxDR"));
			this.textEdtLocalTaxCR.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "LocalTaxCR"));

			this.dateEdtDate.DataBindings.Add(new Binding("EditValue", this.myJournalEntry.DataTableMaster, "DocDate"));
			// The external link box binds its `Links` property to the "ExternalLink" column.
			this.externalLinkBox1.DataBindings.Add(new Binding("Links", this.myJournalEntry.DataTableMaster, "ExternalLink"));
			// Both check boxes bind `EditValue`, so their checked state follows the
			// "PostDetailDesc" and "InclusiveTax" columns of the master row.
			this.ckEdtPostDetailDesc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myJournalEntry.DataTableMaster, "PostDetailDesc"));
			this.ckEdtInclusiveTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myJournalEntry.DataTableMaster, "InclusiveTax"));
		}
	}
}
