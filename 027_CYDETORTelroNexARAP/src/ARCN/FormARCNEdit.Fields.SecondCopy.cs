/*
 * Holds the state and designer control fields of the credit note edit form, its two constructors,
 * activity logging, the tax document number controls and the window caption. The constructor
 * checks its arguments, stores the action, entity, database setting and options, and loads the
 * fiscal year and registry. It then builds the controls, gives the database setting to the note,
 * preview and print controls, and enables save-and-preview and save-and-print from the user's
 * access rights. SetWindowCaption calls ShowTaxDocumentFormatHandle first, so each caption refresh
 * also re-reads the tax document numbering flag. SetTaxDocNoToolTip depends on that flag, so its
 * tooltip reflects the registry only after ShowTaxDocumentFormatHandle has run at least once.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Utils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.WinForms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;



namespace CYDETOR.TelroNex.ARAP.ARCN
{
    /// <summary>
    /// Form for view, edit and new Credit Note
    /// </summary>
    public partial class FormARCNEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The credit note shown by the form. The constructor rejects null, and
        /// ShowTaxDocumentFormatHandle still checks for null before touching any control.
        /// </summary>
        private ARCNEntity myCN;
        private DBSetting myDBSetting;
        /// <summary>
        /// Chooses the caption text, decides whether the tax document number editors are enabled,
        /// and decides whether opening the form writes an activity log entry.
        /// </summary>
        private ARCNFormAction myFormAction;
        private CNTypeLookupEditBuilder myCNTypeLookupEdit;
        private bool myDataModified;
        private bool myFormLoading;
        private ModuleControllerListenerDelegate myModuleDelegate;
        private int myToAccountRateVisibleIndex;
        private int myProjNoVisibleIndex;
        private int myDeptNoVisibleIndex;
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        private bool myCancelSave;
        private TaxDocNoFormatLookupEditBuilder myTaxDocNoFormatLookupEditBuilder;
        private MRUHelper myMRUHelperDescription;
        private MRUHelper myMRUHelperReason;
        private bool myFormDeactivated;
        private bool mySaveKIV;
        private int myDisableUpdateUnappliedAmtCounter;
        private SalesCurrencyLookupEditBuilder mySalesCurrencyLookupEdit;
        private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEdit;
        /// <summary>
        /// Taken from FiscalYear.GetOrCreate in the constructor, before any control is built.
        /// </summary>
        private FiscalYear myFiscalYear;
        private bool bCustomForm;
        /// <summary>
        /// Registry handle created once in the constructor; ShowTaxDocumentFormatHandle creates its
        /// own registry object on each call rather than using this one.
        /// </summary>
        private DBRegistry myReg;
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Options the form was opened with; the shorter constructor supplies a new default
        /// FormARCNEditOption, so this is never null after construction.
        /// </summary>
        private FormARCNEditOption myEditOption;
        private bool myUseTodayDate;
        private bool bGainLoss;
        /// <summary>
        /// Designer container for components, followed by the controls created by
        /// InitializeComponent; every control field below is null until InitializeComponent has run
        /// in the constructor.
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

        /// <summary>
        /// Re-reads the tax document numbering flag from a new registry object on every call and
        /// stores it in myEnableTaxDocumentNumber. The tax document number format lookup and text
        /// box are editable only when the form is not in View mode and the note is not cancelled.
        /// Their visibility follows the flag alone, so an Edit form on a cancelled note with
        /// numbering on shows both editors, disabled. An AppException is shown as an error message
        /// and the form carries on, keeping the previous flag value; other exception types are not
        /// caught here.
        /// </summary>
        private void ShowTaxDocumentFormatHandle()
        {
            // With no entity there is no mode or cancelled state to judge by, so the controls are
            // left exactly as they are.
            if (myCN == null)
                return;

            try
            {
                var registry = DBRegistry.Create(myDBSetting);
                // Stored in a field rather than a local because SetTaxDocNoToolTip reads it later
                // to decide whether to show the default number.
                myEnableTaxDocumentNumber = registry.GetBoolean(new TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement());
               
                // Enable state is set before visibility and does not depend on the flag, so
                // turning the flag back on later shows controls that already have the right enable
                // state.
                this.lookUpEdit_TaxDocNoFormat.Enabled = myFormAction != ARCNFormAction.View && !myCN.Cancelled;
                this.textEditTaxDocNo.Enabled = myFormAction != ARCNFormAction.View && !myCN.Cancelled;
                
                // The label is hidden or shown together with both editors so a label is never left
                // standing without its fields.
                if (myEnableTaxDocumentNumber == false)
                {
                    this.lookUpEdit_TaxDocNoFormat.Visible = false;
                    this.textEditTaxDocNo.Visible = false;
                    this.lblTaxDocNo.Visible = false;
                }
                else
                {
                    this.lookUpEdit_TaxDocNoFormat.Visible = true;
                    this.textEditTaxDocNo.Visible = true;
                    this.lblTaxDocNo.Visible = true;
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Shows the default tax document number from the data access layer as a tooltip while the
        /// field still holds the exact "&lt;&lt;New&gt;&gt;" placeholder and numbering is enabled;
        /// in every other case the tooltip is cleared. The comparison is case sensitive, unlike the
        /// case-insensitive check on the document number in SetWindowCaption. For example, text of
        /// "&lt;&lt;new&gt;&gt;" clears the tooltip here, while the caption would still treat that
        /// document number as new.
        /// </summary>
        void SetTaxDocNoToolTip()
        {
            if (myEnableTaxDocumentNumber == true && this.textEditTaxDocNo.Text == "<<New>>")
                this.textEditTaxDocNo.ToolTip =ARCNDataAccess.Create(myDBSetting).GetDefaultTaxDocNo(myDBSetting);               
            else
                this.textEditTaxDocNo.ToolTip ="";
        }

        /// <summary>
        /// Convenience constructor that passes a default FormARCNEditOption to the full
        /// constructor, so it applies the same argument checks and setup.
        /// </summary>
        public FormARCNEdit(ARCNFormAction action, ARCNEntity cn, DBSetting dbSetting)
            : this(action, cn, dbSetting, new FormARCNEditOption())
        {
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this is true until
        /// ShowTaxDocumentFormatHandle first reads the registry; a tooltip set before that read
        /// behaves as if numbering were enabled.
        /// </summary>
        bool myEnableTaxDocumentNumber = true;
        string myLastSupplyPurchase = "";

        /// <summary>
        /// Arguments are checked before any field is set, so a null argument throws
        /// ArgumentNullException and no state is stored. The fields are filled before
        /// InitializeComponent. The database setting can only be passed to the note, preview and
        /// print controls afterwards, because those control fields are null until the designer code
        /// has created them.
        /// </summary>
        public FormARCNEdit(ARCNFormAction action, ARCNEntity cn, DBSetting dbSetting, FormARCNEditOption editOption)
        {
            if (cn == null) throw new ArgumentNullException("cn");
            if (dbSetting == null) throw new ArgumentNullException("dbSetting");
            if (editOption == null) throw new ArgumentNullException("editOption");

            this.myFormAction = action;
            this.myCN = cn;
            this.myDBSetting = dbSetting;
            this.myEditOption = editOption;
            // Fiscal year and registry are loaded from the same database setting that is later
            // passed to the controls, so all of them read the same database.
            this.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            this.myReg = DBRegistry.Create(dbSetting);            
            this.InitializeComponent();
            // System.Windows.Forms.FormUtils.AfterInitializeComponent runs straight after the designer code and before
            // the controls get their DB settings.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Each of these three controls gets the form's database setting explicitly; other
            // controls on the form are not given it here.
            this.memoEditNote.SetDBSetting(myDBSetting);
            this.btnPreview.SetDBSetting(myDBSetting);
            this.btnPrint.SetDBSetting(myDBSetting);

            // Binds a new HelpProvider to this form with the credit note entry help topic.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "A_R_Credit_Note_Entry.htm#ar019");
            // Only the combined save-and-preview and save-and-print buttons are gated here, each
            // by its own access right string checked against the note's user authentication; the
            // plain save button is left as the designer set it.
            sbtnSavePreview.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PRINT");

            // Called last, after myFormAction is set, because LogActivity reads the field rather
            // than an argument. Because logging happens during construction, each Edit or View
            // form that is constructed writes one entry whether or not it is later shown.
            this.LogActivity(dbSetting, cn);
        }

        /// <summary>
        /// Writes one entry under the "RC" type with the note's DocKey, a zero in the fourth
        /// argument and a localized message containing the login user ID and the document number.
        /// Edit and View mode use different message IDs; New and KnockOff mode write nothing.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, ARCNEntity cn)
        {
            if (myFormAction == ARCNFormAction.Edit)
                Activity.Log(dbSetting, "RC", cn.DocKey, 0, Localizer.GetString(ARCNString.ViewARCNInEditMode, myCN.UserAuthentication.LoginUserID, cn.DocNo.ToString()), "");
            else if (myFormAction == ARCNFormAction.View)
                Activity.Log(dbSetting, "RC", cn.DocKey, 0, Localizer.GetString(ARCNString.ViewARCN, myCN.UserAuthentication.LoginUserID, cn.DocNo.ToString()), "");
        }

        /// <summary>
        /// Builds the form title in three stages: a base text chosen by the form mode, then either
        /// a preview of the next document number or the existing number, and finally the company
        /// name, product name and version. ShowTaxDocumentFormatHandle is called first, so every
        /// caption refresh also refreshes the tax document number controls.
        /// </summary>
        private void SetWindowCaption()
        {
            string windowCaption = "";

            ShowTaxDocumentFormatHandle();

            // Edit and KnockOff share the edit caption. Any mode not listed leaves the base
            // caption as an empty string, and later stages still add to it.
            switch (myFormAction)
            {
                case ARCNFormAction.New:
                    windowCaption = Localizer.GetString(ARAPStringId.Code_NewARCreditNoteEntry);
                    break;
                case ARCNFormAction.Edit:
                case ARCNFormAction.KnockOff:
                    windowCaption = Localizer.GetString(ARAPStringId.Code_EditARCreditNoteEntry);
                    break;
                case ARCNFormAction.View:
                    windowCaption = Localizer.GetString(ARAPStringId.Code_ViewARCreditNoteEntry);
                    break;
            }

            // A document number equal to "<<New>>", ignoring case, means the note has no number
            // yet, so the caption previews the next possible number instead.
            if (string.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
            {
                Document.Document document = Document.Document.CreateDocument(myDBSetting);
                string docNo;
                
                // The journal check box selects the document type used for numbering, "JE" when
                // checked and "CN" otherwise. The number is drawn from the format selected in
                // lookUpEditDocNoFormat and the note's document date. For example, an unchecked
                // box asks for the next "CN" number in the chosen format for that date.
                if (checkEditIsJournal.Checked)
                    docNo = document.GetDocumentNo("JE", lookUpEditDocNoFormat.Text, myCN.DocDate);
                else
                    docNo = document.GetDocumentNo("CN", lookUpEditDocNoFormat.Text, myCN.DocDate);

                // The localized next-possible-number text wraps the base caption together with the
                // previewed number, replacing the plain base caption.
                windowCaption = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, windowCaption, docNo);
            }
            else if (textEditDocNo.Text.Length > 0)
            {
                windowCaption += " - [" + textEditDocNo.Text + "]";
            }

            // Produces "caption - company name with remark - product name (Ver: x)", where x is
            // the major and minor product version, so every caption ends with the company and
            // version details.
            windowCaption = string.Format("{0} - {1} - {2} (Ver: {3})",
                            windowCaption,
                            myCN.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
                            OEM.GetCurrentOEM().ProductName,
                            ProductVersion.GetMajorMinorProductVersion());
            // The form's text is set to the value returned by FormHelper.SetUniqueWindowCaption,
            // not to the string built above.
            this.Text = FormHelper.SetUniqueWindowCaption(windowCaption, this);
        }

        
    }
}
