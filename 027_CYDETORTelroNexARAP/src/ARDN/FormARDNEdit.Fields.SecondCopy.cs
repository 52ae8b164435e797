/*
 * Sets up and labels an accounts-receivable debit note editing form. The constructor checks and
 * stores the entity, database setting and options, and creates per-database helpers. It then runs
 * designer initialization, passes the database setting to the note, preview and print controls,
 * gates the save-and-preview and save-and-print buttons by access right, and logs the view.
 * SetWindowCaption builds the title from the form action, either the saved document number or the
 * number a new document would receive, the company name, the product name and the version. Before
 * that, it calls ShowTaxDocumentFormatHandle, which reads a registry flag into
 * myEnableTaxDocumentNumber; SetTaxDocNoToolTip reads that flag, which stays at its initial true
 * until the handler has run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock;
using CYDETOR.XtraUtils;
using CYDETOR.Utils;
using MRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	public partial class FormARDNEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// The debit note shown by the form; the constructor rejects null, so later code
		/// dereferences it freely, although ShowTaxDocumentFormatHandle still guards against null.
		/// </summary>
		private ARDNEntity myDN;
		private DBSetting myDBSetting;
		private ARDNFormAction myFormAction;
		/// <summary>
		/// Starts as true and is overwritten from the registry each time
		/// ShowTaxDocumentFormatHandle succeeds; it controls whether the tax document number
		/// controls are shown and whether SetTaxDocNoToolTip fills a tooltip.
		/// </summary>
		private bool myEnableTaxDocumentNumber = true;
		private bool myFormLoading;
		private ModuleControllerListenerDelegate myModuleDelegate;
		private int myToAccountRateVisibleIndex;
		private int myProjNoVisibleIndex;
		private int myDeptNoVisibleIndex;
		private UndoManager myMasterRecordUndo;
		private UndoManager myDetailRecordUndo;
		private MRUHelper myMRUHelperDescription;
		private MRUHelper myMRUHelperReason;
		private bool myFormDeactivated;
		private DNTypeLookupEditBuilder myDNTypeLookupEdit;
		private bool mySaveKIV;

		private TaxDocNoFormatLookupEditBuilder myTaxDocNoFormatLookupEditBuilder;

		private SalesCurrencyLookupEditBuilder mySalesCurrencyLookupEdit;
		private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEdit;
		private string myLastSupplyPurchase = "";
		/// <summary>
		/// Script object created in the constructor for the "ARDN" script name against the same
		/// database setting.
		/// </summary>
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		/// <summary>
		/// Fiscal year and registry helpers are created once per form instance in the constructor
		/// from the database setting passed in.
		/// </summary>
		private FiscalYear myFiscalYear;
		private DBRegistry myReg;
		private MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// Never null once constructed, because the three-argument constructor passes a freshly
		/// created default option object.
		/// </summary>
		private FormARDNEditOption myEditOption;

		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
		private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
		private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
		private CYDETOR.Controls.MemoEdit memoEditNote;
		private CYDETOR.Controls.Navigator navigator1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarButtonItem barButtonItem3;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCopyFromOtherDebitNote;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCopySelectedDetails;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCopyToNewDebitNote;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCopyWholeDocument;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPasteItemDetail;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPasteWholeDocument;
		private DevExpress.XtraBars.BarButtonItem btnCopyCompanyName;
		private DevExpress.XtraBars.BarButtonItem iUndoMaster;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraBars.BarSubItem editMenu;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraEditors.CheckEdit checkEditAfterSave;
		private DevExpress.XtraEditors.CheckEdit checkEditIsJournal;
		private DevExpress.XtraEditors.DateEdit dateEditDocDate;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditAgent;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyRate;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditDebtorCode;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditDisplayTerm;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditDNType;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditDocNoFormat;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditJournalType;
		private DevExpress.XtraEditors.MRUEdit textEditDescription;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCreditAccNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditDescription;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnDelete;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnSave;
		private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
		private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
		private DevExpress.XtraEditors.SimpleButton searchButton;
		private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
		private DevExpress.XtraEditors.SimpleButton simpleButtonChangeLocalNetTotal;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDown;
		private DevExpress.XtraEditors.SimpleButton simpleButtonInsertBefore;
		private DevExpress.XtraEditors.SimpleButton simpleButtonRangeSet;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSelectAll;
		private DevExpress.XtraEditors.SimpleButton simpleButtonUndo;
		private DevExpress.XtraEditors.SimpleButton simpleButtonUp;
		private DevExpress.XtraEditors.SimpleButton viewSourceButton;
		private DevExpress.XtraEditors.TextEdit textEditCurrencyRate;
		private DevExpress.XtraEditors.TextEdit textEditDocNo;
		private DevExpress.XtraEditors.TextEdit textEditRef;
		private DevExpress.XtraEditors.TextEdit textEditRefNo2;
		private DevExpress.XtraEditors.TextEdit textEditToTaxCurrencyRate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmount;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditAcc;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSeq;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTax;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxableAmt;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxAdjustment;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxExportCountry;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnToAccountRate;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
		private DevExpress.XtraTab.XtraTabPage tabPageMain;
		private DevExpress.XtraTab.XtraTabPage tabPageNote;
		private System.Windows.Forms.Label labelToTaxCurrency;
		private System.Windows.Forms.Label labelTaxCurrency;
		private System.Windows.Forms.Label labelToTaxCurrencyRate;
		private System.Windows.Forms.Panel panelToTaxCurrencyRate;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private DevExpress.XtraEditors.LabelControl label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private DevExpress.XtraEditors.LabelControl label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label labelAddress1;
		private System.Windows.Forms.Label labelAddress2;
		private System.Windows.Forms.Label labelAddress3;
		private System.Windows.Forms.Label labelAddress4;
		private System.Windows.Forms.Label labelCancelled;
		private System.Windows.Forms.Label labelCompanyName;
		private System.Windows.Forms.Label labelCurrencyCode;
		private System.Windows.Forms.Label labelOfLocalTax;
		private DevExpress.XtraEditors.LabelControl labelOfTax;
		private System.Windows.Forms.Label labelPastDN;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelCurrency;
		private System.Windows.Forms.Panel panelGridButtons;
		private System.Windows.Forms.Panel panelLocalFigures;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraEditors.TextEdit textEditTaxDocNo;
		private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxDocNoFormat;
		private System.Windows.Forms.Label lblTaxDocNo;
		private System.Windows.Forms.Label label17;
		private DevExpress.XtraEditors.TextEdit textEditOurInvoiceNo;
		private System.Windows.Forms.Label label21;
		private DevExpress.XtraEditors.CheckEdit ckEdtInclusiveTax;
		private System.Windows.Forms.Label label23;
		private DevExpress.XtraBars.BarButtonItem barBtnShowTaxSummary;
		private DevExpress.XtraBars.BarSubItem barSubItem3;
		private DevExpress.XtraBars.BarButtonItem barButtonItem4;
		private DevExpress.XtraBars.BarButtonItem barButtonItem5;
		private DevExpress.XtraEditors.MRUEdit textEditReason;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxRate;
		private DevExpress.XtraBars.BarSubItem barSubItemRoundingMethod;
		private DevExpress.XtraBars.BarCheckItem barChkItmOldARAPDocumentRounding;
		private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver1;
		private DevExpress.XtraBars.BarButtonItem iSetTaxDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalTaxAdjustment;
		private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver2;
		private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver1;
		private System.Windows.Forms.Label lblTaxDateDisplay;
		private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver3;
		private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver2;
		private DevExpress.XtraEditors.TextEdit txtTaxableAmt;
		private DevExpress.XtraEditors.TextEdit txtTotal;
		private DevExpress.XtraEditors.TextEdit txtTax;
		private DevExpress.XtraEditors.TextEdit txtNetTotal;
		private DevExpress.XtraEditors.TextEdit txtOutstanding;
		private DevExpress.XtraEditors.TextEdit txtDueDate;
		private DevExpress.XtraEditors.TextEdit txtLocalTotal;
		private DevExpress.XtraEditors.TextEdit txtLocalNetTotal;
		private DevExpress.XtraEditors.TextEdit txtLocalTax;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSupplyPurchase;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSupplyPurchase;
		private DevExpress.XtraTab.XtraTabPage tabPageBadDebt;
		private System.Windows.Forms.Panel panelBadDebtRecovery;
		private System.Windows.Forms.Label labelBadDebtRecovery;
		private DevExpress.XtraGrid.GridControl gctrBadDebtRecovery;
		private DevExpress.XtraGrid.Views.Grid.GridView gvBadDebtRecovery;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmount2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBadDebtRecoveryNo;
		private DevExpress.XtraEditors.SimpleButton sbtnViewBadDebtARCNSource;
		private DevExpress.XtraEditors.SimpleButton sbtnViewBadDebtJESource;
		private System.Windows.Forms.Label lblBadDebt;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxPermitNo;

		/// <summary>
		/// Convenience overload that delegates with a new default FormARDNEditOption, so both
		/// constructors share the same checks and setup.
		/// </summary>
		public FormARDNEdit(ARDNFormAction action, ARDNEntity dn, DBSetting dbSetting)
			: this(action, dn, dbSetting, new FormARDNEditOption())
		{
		}

		public FormARDNEdit(ARDNFormAction action, ARDNEntity dn, DBSetting dbSetting, FormARDNEditOption editOption)
		{
			// All three null checks run before any field is assigned or any control is created, so
			// a bad argument throws ArgumentNullException naming the parameter and leaves nothing
			// half-initialized.
			if (dn == null) throw new ArgumentNullException("dn");
			if (dbSetting == null) throw new ArgumentNullException("dbSetting");
			if (editOption == null) throw new ArgumentNullException("editOption");
			this.myFormAction = action;
			this.myDN = dn;
			this.myDBSetting = dbSetting;
			this.myEditOption = editOption;
			this.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
			this.myReg = DBRegistry.Create(dbSetting);
			this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "ARDN");

			// InitializeComponent creates the controls used in the following lines; the
			// SetDBSetting calls and the Enabled assignments would hit null controls if they were
			// moved above it.
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			memoEditNote.SetDBSetting(myDBSetting);
			btnPreview.SetDBSetting(myDBSetting);
			btnPrint.SetDBSetting(myDBSetting);

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "A_R_Debit_Note_Entry.htm#ar016");
			// The two save-with-report buttons are enabled only when the login user's access
			// rights include the preview and print report rights respectively; other buttons are
			// not touched here.
			sbtnSavePreview.Enabled = myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PREVIEW");
			sbtnSavePrint.Enabled =	myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PRINT");

			// Must stay after myFormAction and myDN are assigned, because LogActivity branches on
			// the stored action and reads the user from myDN.
			LogActivity(dbSetting, dn);
		}

		/// <summary>
		/// Writes one activity entry, of type "RD", for the document key, only when the form opens
		/// in Edit or View mode; New produces no entry. The message is localized with the login
		/// user ID and the document number, and the other two arguments are fixed at 0 and an empty
		/// string.
		/// </summary>
		private void LogActivity(DBSetting dbSetting, ARDNEntity dn)
		{
			// The Edit and View branches differ only in the localized message id, so the log shows
			// whether the note was opened for editing or only viewed.
			if (myFormAction == ARDNFormAction.Edit)
			{
				ActivityStream.Activity.Log(
					dbSetting, 
					"RD", 
					dn.DocKey,
					0,
					Localizer.GetString(ARDNString.ViewARDNInEditMode, myDN.UserAuthentication.LoginUserID, dn.DocNo.ToString()), 
					""	);
			}
			else if (myFormAction == ARDNFormAction.View)
			{
				ActivityStream.Activity.Log(
					dbSetting, 
					"RD", 
					dn.DocKey,
					0,
					Localizer.GetString(ARDNString.ViewARDN, myDN.UserAuthentication.LoginUserID, dn.DocNo.ToString()), 
					""	);
			}
		}

		/// <summary>
		/// Rebuilds the title bar text; it also refreshes the tax document number controls as a
		/// side effect, so calling it after a change of action or cancel state updates both.
		/// </summary>
		private void SetWindowCaption()
		{
			string theCaption = "";
			// Runs first so the tax number controls and myEnableTaxDocumentNumber match the
			// current registry setting and form state before anything else reads them.
			ShowTaxDocumentFormatHandle();
			// An action value other than the three handled cases leaves the caption empty, so the
			// title then begins with the document number part.
			switch (this.myFormAction)
			{
				case ARDNFormAction.New :
					theCaption = Localizer.GetString(ARAPStringId.Code_NewARDebitNoteEntry);
					break;
				case ARDNFormAction.Edit :
					theCaption = Localizer.GetString(ARAPStringId.Code_EditARDebitNoteEntry);
					break;
				case ARDNFormAction.View :
					theCaption = Localizer.GetString(ARAPStringId.Code_ViewARDebitNoteEntry);
					break;
			}		

			#region Show "Next Doc No:" in the format window caption

			// The "<<New>>" placeholder is compared without regard to case; when it matches, the
			// caption shows the next number the chosen format would give for the document date. A
			// real number is appended in brackets, and an empty text box adds nothing.
			if (string.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
			{
				Document.Document theDocument = Document.Document.CreateDocument(myDBSetting);

                // The journal check box picks the numbering sequence: "JE" when checked, "DN"
                // otherwise, so a new note marked as a journal previews a journal entry number
                // instead of a debit note number.
                string aDocType = null; 
                if (checkEditIsJournal.Checked)
                    aDocType = "JE";
                else
                    aDocType = "DN";

                // The format name is taken from the lookup's displayed text and the date from the
                // entity's DocDate, not from the date editor, so the preview follows the entity's
                // value.
                string aDocNo = theDocument.GetDocumentNo(aDocType, lookUpEditDocNoFormat.Text, myDN.DocDate);
				// The localized next-number string takes the action caption and the number as
				// arguments and replaces theCaption as a whole rather than appending to it.
				theCaption = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, theCaption, aDocNo);
			}
			else if (textEditDocNo.Text.Length > 0)
				theCaption += " - [" + textEditDocNo.Text + "]";
			#endregion

			theCaption = string.Format("{0} - {1} - {2} (Ver: {3})",
				theCaption,
				myDN.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
				OEM.GetCurrentOEM().ProductName,
                CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
			// The composed caption is passed with this form through
			// FormHelper.SetUniqueWindowCaption, and the returned string becomes the window title.
			this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(theCaption, this);
		}

		/// <summary>
		/// Shows or hides the tax document number format lookup, text box and label according to
		/// the registry flag, and enables the first two only when the form can edit an uncancelled
		/// note.
		/// </summary>
		private void ShowTaxDocumentFormatHandle()
		{
			// Guard for a null entity; with the constructor's check this path is only reached if
			// myDN is later cleared.
			if (myDN == null)
				return;

			try
			{
				// Creates a new registry object and reads the flag on every call, so a setting
				// changed after the form opened is seen at the next caption refresh.
				DBRegistry myRegistry = DBRegistry.Create(myDBSetting);
				bool myIsActiveEInvoice = myRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement());
				this.myEnableTaxDocumentNumber = myIsActiveEInvoice;

				// Visibility and enablement are set independently: with the flag on, an Edit form
				// for a cancelled note shows both controls disabled, and a View form shows them
				// disabled whether or not the note is cancelled.
				lookUpEdit_TaxDocNoFormat.Enabled = myFormAction != ARDNFormAction.View && myDN.Cancelled == false;
				textEditTaxDocNo.Enabled = myFormAction != ARDNFormAction.View && myDN.Cancelled == false;

				// The label follows the flag only for visibility, since a label has no input to
				// enable or disable.
				lookUpEdit_TaxDocNoFormat.Visible = myEnableTaxDocumentNumber;
				textEditTaxDocNo.Visible = myEnableTaxDocumentNumber;
				lblTaxDocNo.Visible = myEnableTaxDocumentNumber;
			}
			catch (Application.AppException err)
			{
				// Only AppException is caught and shown as an error message; other exceptions
				// propagate to the caller. If the registry read fails, the flag keeps its previous
				// value.
				Application.AppMessage.ShowErrorMessage(err.Message);
			}
		}

		/// <summary>
		/// Uses the cached flag rather than re-reading the registry, so it depends on
		/// ShowTaxDocumentFormatHandle having run to reflect the current setting.
		/// </summary>
		private void SetTaxDocNoToolTip()
		{
			// The tooltip shows the default tax document number from the data access layer only
			// when tax number management is on and the box still holds the exact "<<New>>"
			// placeholder, compared with case. This comparison is case-sensitive, unlike the
			// document number check in SetWindowCaption.
			if (myEnableTaxDocumentNumber && textEditTaxDocNo.Text == "<<New>>")
			{
				textEditTaxDocNo.ToolTip = ARDNDataAccess.Create(myDBSetting).GetDefaultTaxDocNo(myDBSetting);
				return;
			}

			// Any other case, such as an assigned tax number or management turned off, clears the
			// tooltip so an earlier default number does not remain visible.
			textEditTaxDocNo.ToolTip = "";
		}		
	}
}
