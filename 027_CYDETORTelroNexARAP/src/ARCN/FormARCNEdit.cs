/*
 * Builds and configures the window for entering, editing, knocking off or viewing an
 * accounts-receivable credit note held in an ARCNEntity. The constructor checks its arguments and
 * stores the entity, database setting, form action and edit options. It then builds the designer
 * controls, hands the database setting to the note, preview and print controls, and enables
 * save-and-preview or save-and-print from the user's access rights. Opening the form in Edit or
 * View mode writes an activity log entry. SetWindowCaption first refreshes the tax document number
 * controls from the database registry and then builds the title from the action, the document
 * number, the company name and the product version. SetTaxDocNoToolTip relies on the flag that
 * this refresh leaves behind.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.ActivityStream;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;


namespace CYDETOR.TelroNex.ARAP.ARCN
{
	public partial class FormARCNEdit : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Credit note bound to this form; the constructor rejects null, so code running after
        /// construction can read it without a null check.
        /// </summary>
        private ARCNEntity myCN;
        private DBSetting myDBSetting;
        /// <summary>
        /// Chosen once in the constructor; it picks the caption text and the activity log message,
        /// and View mode disables the tax document number editors.
        /// </summary>
        private ARCNFormAction myFormAction;
        private CNTypeLookupEditBuilder myCNTypeLookupEdit;
        /// <summary>
        /// Form-wide state flags, all starting false. None of them is read or written in the
        /// methods here.
        /// </summary>
        private bool myDataModified = false;
		private bool myFormLoading = false;
		private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
		private int myToAccountRateVisibleIndex;
		private int myProjNoVisibleIndex;
		private int myDeptNoVisibleIndex;
		/// <summary>
		/// Separate undo histories are kept for the header record and for the detail rows.
		/// </summary>
		private UndoManager myMasterRecordUndo;
		private UndoManager myDetailRecordUndo;
		private bool myCancelSave = false;
		private TaxDocNoFormatLookupEditBuilder myTaxDocNoFormatLookupEditBuilder = null;
		private MRUHelper myMRUHelperDescription = null;
		private MRUHelper myMRUHelperReason = null;
		private bool myFormDeactivated = false;
		private bool mySaveKIV = false;
		private int myDisableUpdateUnappliedAmtCounter;
		private SalesCurrencyLookupEditBuilder mySalesCurrencyLookupEdit;
		private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEdit;
		private FiscalYear myFiscalYear;
		/// <summary>
		/// Plain bool flag starting false. Nothing here reads or sets it.
		/// </summary>
		private bool bCustomForm = false;
		/// <summary>
		/// Registry reader created in the constructor from the same setting as the fiscal year.
		/// </summary>
		private CYDETOR.Data.DBRegistry myReg;
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper = null;
        private FormARCNEditOption myEditOption;
		private bool myUseTodayDate = false;
		private bool bGainLoss = false;

        /// <summary>
        /// Designer container for components that the form must dispose along with itself.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private CYDETOR.Controls.MemoEdit memoEditNote;
        private CYDETOR.Controls.Navigator navigator1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyFromOtherCreditNote;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopySelectedDetails;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyToNewCreditNote;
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
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCNType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyRate;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDebtorCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDocNoFormat;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditJournalType;
        private DevExpress.XtraEditors.MRUEdit textEditDescription;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDebitAccNo;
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
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDebitAcc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKODate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKONo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOOrgAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOPay;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOSelect;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSeq;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnToAccountRate;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxExportCountry;
        private System.Windows.Forms.Label labelToTaxCurrency;
        private System.Windows.Forms.Label labelTaxCurrency;
        private System.Windows.Forms.Label labelToTaxCurrencyRate;
        private System.Windows.Forms.Panel panelToTaxCurrencyRate;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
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
        private DevExpress.XtraEditors.LabelControl label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelCancelled;
        private DevExpress.XtraEditors.LabelControl labelCompanyName;
        private System.Windows.Forms.Label labelCurrencyCode;
        private System.Windows.Forms.Label labelOfLocalTax;
        private System.Windows.Forms.Label labelOfRefundAmt;
        private DevExpress.XtraEditors.LabelControl labelOfTax;
        private System.Windows.Forms.Label labelPastCN;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelCurrency;
        private System.Windows.Forms.Panel panelGridButtons;
        private System.Windows.Forms.Panel panelLocalFigures;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.TextEdit textEditTaxDocNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxDocNoFormat;
        private System.Windows.Forms.Label lblTaxDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGainLossDate;
        private DevExpress.XtraEditors.TextEdit textEditOurInvoiceNo;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label17;
        private DevExpress.XtraEditors.CheckEdit ckEdtInclusiveTax;
        private System.Windows.Forms.Label label23;
        private DevExpress.XtraBars.BarButtonItem barBtnShowTaxSummary;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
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
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDueDate;
        private DevExpress.XtraEditors.TextEdit textTaxableAmt;
        private DevExpress.XtraEditors.TextEdit textTotal;
        private DevExpress.XtraEditors.TextEdit textTax;
        private DevExpress.XtraEditors.TextEdit textNetTotal;
        private DevExpress.XtraEditors.TextEdit textUnappliedAmt;
        private DevExpress.XtraEditors.TextEdit textLocalTotal;
        private DevExpress.XtraEditors.TextEdit textLocalTax;
        private DevExpress.XtraEditors.TextEdit textLocalNetTotal;
        private DevExpress.XtraEditors.TextEdit textRefundAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSupplyPurchase;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSupplyPurchase;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBadDebtType;
        private DevExpress.XtraTab.XtraTabPage tabPageGSTPayment;
        private System.Windows.Forms.Panel panelReverseGSTPayment;
        private System.Windows.Forms.Label labelReverseGSTPayment;
        private DevExpress.XtraGrid.GridControl gctrReverseGSTPayment;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReverseGSTPayment;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colReverseGSTPaymentDocNo;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraEditors.SimpleButton sbtnViewGSTPaymentJESource;
        private System.Windows.Forms.Label lblGSTPayment;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxPermitNo;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRefreshKnockOffDetails;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTariffCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTariffCode;
        private DevExpress.XtraTab.XtraTabPage tabPageSSTPayment;
        private System.Windows.Forms.Panel panelReverseSSTPayment;
        private System.Windows.Forms.Label labelReverseSSTPayment;
        private DevExpress.XtraGrid.GridControl gctrReverseSSTPayment;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReverseSSTPayment;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus2;
        private DevExpress.XtraGrid.Columns.GridColumn colReverseSSTPaymentDocNo;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraEditors.SimpleButton sbtnViewSSTPaymentJESource;
        private System.Windows.Forms.Label lblSSTPayment;

        /// <summary>
        /// Starts true and is overwritten from the registry each time ShowTaxDocumentFormatHandle
        /// succeeds. If the registry read throws, the last value stays, and SetTaxDocNoToolTip goes
        /// on using it.
        /// </summary>
        private bool myEnableTaxDocumentNumber = true;

        private string myLastSupplyPurchase = "";

        /// <summary>
        /// Convenience overload that passes a newly created default FormARCNEditOption to the full
        /// constructor, so editOption is never null on this path.
        /// </summary>
        public FormARCNEdit(ARCNFormAction action, ARCNEntity cn, DBSetting dbSetting)
			: this(action, cn, dbSetting, new FormARCNEditOption())
		{
		}

        /// <summary>
        /// All three reference arguments must be non-null; the action is an enum and is stored
        /// unchecked. Fields are set before InitializeComponent, so any designer-triggered code
        /// that reads them sees real values.
        /// </summary>
        public FormARCNEdit(ARCNFormAction action, ARCNEntity cn, DBSetting dbSetting, FormARCNEditOption editOption)
		{
			// Each argument is checked before any field is assigned. A failure therefore throws
			// ArgumentNullException before the entity, the registry or the controls are touched.
			if (cn == null)
				throw new ArgumentNullException("cn");

			if (dbSetting == null)
				throw new ArgumentNullException("dbSetting");

            if (editOption == null)
                throw new ArgumentNullException("editOption");

            myFormAction = action;
			myCN = cn;
			myDBSetting = dbSetting;
			myEditOption = editOption;

			// Both the fiscal year and the registry come from the caller's database setting rather
			// than from the entity.
			myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
			myReg = CYDETOR.Data.DBRegistry.Create(dbSetting);

			// The designer controls exist only after this call. The SetDBSetting calls and the
			// Enabled assignments below would hit null fields if they ran earlier.
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			memoEditNote.SetDBSetting(myDBSetting);
			btnPreview.SetDBSetting(myDBSetting);
			btnPrint.SetDBSetting(myDBSetting);

            // Links the form to the credit note entry help page, so the help key opens that topic.
            System.Windows.Forms.HelpProvider hp = new System.Windows.Forms.HelpProvider();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(hp, this, "A_R_Credit_Note_Entry.htm#ar019");
            // Each button is enabled only if the logged-in user holds the matching access right,
            // checked through the entity's user authentication. Edit, View and the other actions
            // are treated the same here.
            sbtnSavePreview.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PRINT");

            // Runs last because LogActivity reads myFormAction and myCN, which are assigned above.
            LogActivity(dbSetting, cn);
		}

        /// <summary>
        /// Writes a log entry only for Edit and View; New and KnockOff log nothing. The entry
        /// carries the document key and a localized message built from the login user ID and the
        /// document number.
        /// </summary>
        void LogActivity(DBSetting dbSetting, ARCNEntity cn)
        {
            if (myFormAction == ARCNFormAction.Edit)
            {
                // Edit and View differ only in the localized message id; the other arguments are
                // identical.
                Activity.Log(dbSetting, "RC", cn.DocKey, 0, CYDETOR.Localization.Localizer.GetString(ARCNString.ViewARCNInEditMode, myCN.UserAuthentication.LoginUserID, cn.DocNo.ToString()), "");
            }
            else if (myFormAction == ARCNFormAction.View)
            {
                Activity.Log(dbSetting, "RC", cn.DocKey, 0, CYDETOR.Localization.Localizer.GetString(ARCNString.ViewARCN, myCN.UserAuthentication.LoginUserID, cn.DocNo.ToString()), "");
            }
        }

		/// <summary>
		/// Rebuilds the title bar text from the current control values, so calling it again after
		/// the document number or journal flag changes updates the title. It also refreshes the tax
		/// document number controls on each call.
		/// </summary>
		private void SetWindowCaption()
		{
			// Starts empty, so an action value that no case handles still yields a title made of
			// the number and company parts alone.
			string sCaption = "";

            // Runs before the caption is built. This refreshes myEnableTaxDocumentNumber and the
            // visibility and enabled state of the tax number editors each time the title is set.
            ShowTaxDocumentFormatHandle();
            
            // KnockOff falls through to the Edit caption, so a knock-off session shows the same
            // title as editing.
            switch (myFormAction)
			{
				case ARCNFormAction.New:
                    sCaption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NewARCreditNoteEntry);
					break;
				case ARCNFormAction.Edit:
				case ARCNFormAction.KnockOff:
                    sCaption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_EditARCreditNoteEntry);
					break;
				case ARCNFormAction.View:
                    sCaption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_ViewARCreditNoteEntry);
					break;
			}

			// Matches the "<<New>>" placeholder ignoring case. An unsaved note therefore shows the
			// next number the series would give, rather than the placeholder.
			if (string.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
			{				
				// A fresh Document helper is created on every call to compute the preview number;
				// nothing is cached between calls.
				Document.Document doc = Document.Document.CreateDocument(myDBSetting);

                string sType = null;
                // The journal check box picks the numbering series: "JE" when it is ticked,
                // otherwise "CN". Toggling it changes which number is previewed.
                if (checkEditIsJournal.Checked)
                    sType = "JE";
                else
                    sType = "CN";

                // Uses the format name shown in the lookup and the entity's document date, not the
                // date editor's text. Numbering that depends on the date follows myCN.DocDate.
                string sNextNo = doc.GetDocumentNo(sType, lookUpEditDocNoFormat.Text, myCN.DocDate);

                // The localized message wraps both the action caption and the previewed number,
                // replacing the plain caption instead of appending to it.
                sCaption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NextPossibleNo, sCaption, sNextNo);
			}
			else if (textEditDocNo.Text.Length > 0)
			{
				// For example, a document number of 123 turns the caption X into "X - [123]".
				sCaption += " - [" + textEditDocNo.Text + "]";
			}
            // Final layout is "caption - company - product (Ver: version)". For example, caption
            // A, company B, product C and version 1.2 give "A - B - C (Ver: 1.2)".
            sCaption = string.Format("{0} - {1} - {2} (Ver: {3})", sCaption, myCN.GeneralSetting.CompanyProfile.CompanyNameWithRemark, CYDETOR.Application.OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
			// The helper receives the form itself along with the text, and the result is what
			// becomes the window title.
			this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(sCaption, this);
		}

        #region Tax Document
        /// <summary>
        /// Reads the tax document number setting from the registry and applies it to the tax number
        /// lookup, text box and label. Editing is allowed unless the form is in View mode or the
        /// note is cancelled.
        /// </summary>
        private void ShowTaxDocumentFormatHandle()
        {
            // Without an entity there is no cancelled state to test, so the controls keep their
            // current state.
            if (myCN == null)
                return;

            try
            {
                // A new registry reader is created on each call, so a change to the setting is
                // picked up the next time the caption is set.
                CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                myEnableTaxDocumentNumber = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement());

                // Enabled depends on the action and the cancelled flag. Visibility depends only on
                // the registry flag, so a viewed or cancelled note can still show these controls,
                // disabled.
                lookUpEdit_TaxDocNoFormat.Enabled = this.myFormAction != ARCNFormAction.View && !myCN.Cancelled;
                textEditTaxDocNo.Enabled = this.myFormAction != ARCNFormAction.View && !myCN.Cancelled;
                // When the setting is off, all three controls are hidden together, including the
                // label.
                lookUpEdit_TaxDocNoFormat.Visible = myEnableTaxDocumentNumber;
                textEditTaxDocNo.Visible = myEnableTaxDocumentNumber;
                lblTaxDocNo.Visible = myEnableTaxDocumentNumber;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Gives the tax number box a hint naming the tax number a new note would get by default.
        /// It uses the flag last stored by ShowTaxDocumentFormatHandle, so results are current only
        /// after that has run.
        /// </summary>
        private void SetTaxDocNoToolTip()
        {
            // Both conditions must hold: the feature is on, and the box still holds the exact,
            // case-sensitive "<<New>>" placeholder. Otherwise the tooltip is cleared, so a stale
            // hint never stays on a saved number.
            if (myEnableTaxDocumentNumber && textEditTaxDocNo.Text == "<<New>>")
            {
                // The default is looked up through the data access layer on every call and is
                // shown only as a hint; the text box itself still shows the placeholder.
                textEditTaxDocNo.ToolTip = ARCNDataAccess.Create(myDBSetting).GetDefaultTaxDocNo(myDBSetting);
            }
            else
                textEditTaxDocNo.ToolTip = "";
        }
        #endregion
	}
}
