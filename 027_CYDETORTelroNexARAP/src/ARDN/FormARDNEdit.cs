/*
 * Builds and drives the editing window for an accounts-receivable debit note. It can open a new
 * note, edit one, or view one read-only, all on a DevExpress form. The constructor checks its
 * arguments and loads the fiscal year, registry and script object before the designer controls
 * exist. After the controls exist, it hands the database setting to the note, preview and print
 * controls, sets button access from the user's rights and logs the visit. SetWindowCaption
 * rebuilds the title from the form action and the document number. It first calls
 * ShowTaxDocumentFormatHandle, which reads the tax-document-number flag that SetTaxDocNoToolTip
 * later relies on.
 */
namespace CYDETOR.TelroNex.ARAP.ARDN
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.ARAP.ARDN;
    using System;
    using System.Windows.Forms;

    public partial class FormARDNEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The debit note shown by the form; the constructor rejects null, and its user
        /// authentication, dates, cancelled state and company profile feed the caption, activity
        /// log and button states.
        /// </summary>
        private ARDNEntity myDN;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// New, Edit or View. It picks the caption prefix and decides whether an activity entry is
        /// written. It also decides whether the tax document number controls can be edited.
        /// </summary>
        private ARDNFormAction myFormAction;
        private bool myFormLoading;
        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
        private int myToAccountRateVisibleIndex;
        private int myProjNoVisibleIndex;
        private int myDeptNoVisibleIndex;
        private CYDETOR.Application.UndoManager myMasterRecordUndo;
        private CYDETOR.Application.UndoManager myDetailRecordUndo;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperDescription;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperReason;
        private bool myFormDeactivated;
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
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTariffCode;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DNTypeLookupEditBuilder myDNTypeLookupEdit;
        private bool mySaveKIV;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.TaxDocNoFormatLookupEditBuilder myTaxDocNoFormatLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.SalesCurrencyLookupEditBuilder mySalesCurrencyLookupEdit;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEdit;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Script object created for the "ARDN" module from the same database setting as the form.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        /// <summary>
        /// Fiscal year obtained (or created) for the database setting once, when the form is
        /// constructed.
        /// </summary>
        private CYDETOR.TelroNex.Common.FiscalYear myFiscalYear;
        /// <summary>
        /// Registry handle created once in the constructor; ShowTaxDocumentFormatHandle reads its
        /// flag through a registry it creates on each call instead.
        /// </summary>
        private CYDETOR.Data.DBRegistry myReg;
        /// <summary>
        /// Starts as true and stays true until ShowTaxDocumentFormatHandle reads the registry
        /// setting, so a tooltip set before the first caption update sees the default.
        /// </summary>
        private bool myEnableTaxDocumentNumber = true;
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTariffCode;
        /// <summary>
        /// Extra editing options; never null, because the three-argument constructor supplies a new
        /// default instance and the four-argument one rejects null.
        /// </summary>
        private FormARDNEditOption myEditOption;
        private string myLastSupplyPurchase = "";

        /// <summary>
        /// Convenience overload that forwards to the full constructor with a freshly constructed
        /// default FormARDNEditOption.
        /// </summary>
        public FormARDNEdit(ARDNFormAction action, ARDNEntity dn, CYDETOR.Data.DBSetting dbSetting) : this(action, dn, dbSetting, new FormARDNEditOption())
        {
        }

        /// <summary>
        /// Stores the action, note, setting and options, builds the per-database helpers, then
        /// creates the controls and configures them; throws ArgumentNullException for a null note,
        /// setting or options.
        /// </summary>
        public FormARDNEdit(ARDNFormAction action, ARDNEntity dn, CYDETOR.Data.DBSetting dbSetting, FormARDNEditOption editOption)
        {
            // Casting to object makes this a reference null check that bypasses any == operator
            // ARDNEntity might overload.
            if ((object)dn == null)
            {
                throw new ArgumentNullException("dn");
            }
            if ((object)dbSetting == null)
            {
                throw new ArgumentNullException("dbSetting");
            }
            if (editOption == null)
            {
                throw new ArgumentNullException("editOption");
            }
            this.myFormAction = action;
            this.myDN = dn;
            this.myDBSetting = dbSetting;
            this.myEditOption = editOption;
            // These helpers depend only on the database setting, so they are built before
            // InitializeComponent and any control exists.
            this.myFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
            this.myReg = CYDETOR.Data.DBRegistry.Create(dbSetting);
            this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "ARDN");
            // The designer-created controls used in the following lines are assigned here, so the
            // SetDBSetting, help and Enabled calls must come after it.
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.memoEditNote.SetDBSetting(this.myDBSetting);
            this.btnPreview.SetDBSetting(this.myDBSetting);
            this.btnPrint.SetDBSetting(this.myDBSetting);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "A_R_Debit_Note_Entry.htm#ar016");
            // Both save-and-output buttons are enabled or disabled by separate access-right codes,
            // so a user may be allowed preview but not print or the reverse.
            this.sbtnSavePreview.Enabled = this.myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PREVIEW");
            this.sbtnSavePrint.Enabled = this.myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_DOC_REPORT_PRINT");
            // Called last, after the action and note fields are set, because LogActivity reads
            // myFormAction and the note's user authentication.
            this.LogActivity(dbSetting, dn);
        }

        /// <summary>
        /// Writes one activity-stream entry under the "RD" type, keyed by the note's DocKey with a
        /// zero second key and an empty trailing argument. The message is localized and filled with
        /// the login user ID and the document number. Edit uses the "view in edit mode" text and
        /// View uses the plain view text. A New form writes nothing.
        /// </summary>
        private void LogActivity(CYDETOR.Data.DBSetting dbSetting, ARDNEntity dn)
        {
            if (this.myFormAction == ARDNFormAction.Edit)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "RD", dn.DocKey, 0L, CYDETOR.Localization.Localizer.GetString(ARDNString.ViewARDNInEditMode, new object[] { this.myDN.UserAuthentication.LoginUserID, dn.DocNo.ToString() }), "");
            }
            else if (this.myFormAction == ARDNFormAction.View)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "RD", dn.DocKey, 0L, CYDETOR.Localization.Localizer.GetString(ARDNString.ViewARDN, new object[] { this.myDN.UserAuthentication.LoginUserID, dn.DocNo.ToString() }), "");
            }
        }

        private void SetWindowCaption()
        {
            string text = "";
            // Refreshes the tax document number controls every time the caption is rebuilt, so
            // callers get both updates from one call.
            this.ShowTaxDocumentFormatHandle();
            switch (this.myFormAction)
            {
                case ARDNFormAction.New:
                    text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NewARDebitNoteEntry, new object[0]);
                    break;

                case ARDNFormAction.Edit:
                    text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_EditARDebitNoteEntry, new object[0]);
                    break;

                case ARDNFormAction.View:
                    text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_ViewARDebitNoteEntry, new object[0]);
                    break;
            }
            // The "<<New>>" placeholder, compared case-insensitively, marks a note not yet
            // numbered. In that case the caption shows the next number the numbering service would
            // produce instead of the placeholder.
            if (string.Compare(this.textEditDocNo.Text, "<<New>>", true) == 0)
            {
                CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(this.myDBSetting);
                string docType = null;
                // A note flagged as a journal is numbered in the "JE" sequence; otherwise the "DN"
                // sequence is used, so toggling the check box changes which number is previewed.
                if (this.checkEditIsJournal.Checked)
                {
                    docType = "JE";
                }
                else
                {
                    docType = "DN";
                }
                // The preview depends on the format chosen in the look-up, its displayed text, and
                // on the note's document date, not on the date editor's current value.
                string docNo = document.GetDocumentNo(docType, this.lookUpEditDocNoFormat.Text, this.myDN.DocDate);
                text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NextPossibleNo, new object[] { text, docNo });
            }
            else if (this.textEditDocNo.Text.Length != 0)
            {
                text = text + " - [" + this.textEditDocNo.Text + "]";
            }
            // Appends the company name with its remark, the current OEM product name and the
            // major.minor product version in a fixed " - " separated layout.
            text = string.Format("{0} - {1} - {2} (Ver: {3})", new object[] { text, this.myDN.GeneralSetting.CompanyProfile.CompanyNameWithRemark, CYDETOR.Application.OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion() });
            // The composed text is passed with this form to FormHelper, and whatever string it
            // returns becomes the window title.
            this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(text, this);
        }

        /// <summary>
        /// Reads the tax-document-number management flag from the registry on every call and
        /// applies it to the tax document number look-up, text box and label. It does nothing when
        /// no note is set. An AppException is shown to the user as an error message, and any other
        /// exception propagates. If the registry read fails, the flag and the controls keep their
        /// previous state.
        /// </summary>
        private void ShowTaxDocumentFormatHandle()
        {
            if (this.myDN != null)
            {
                try
                {
                    CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);
                    this.myEnableTaxDocumentNumber = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement());
                    // Editability and visibility are set independently. Editing is allowed only
                    // outside View mode on a note that is not cancelled, while visibility follows
                    // the registry flag alone. The controls can therefore be enabled yet hidden.
                    this.lookUpEdit_TaxDocNoFormat.Enabled = (this.myFormAction != ARDNFormAction.View) && !this.myDN.Cancelled;
                    this.textEditTaxDocNo.Enabled = (this.myFormAction != ARDNFormAction.View) && !this.myDN.Cancelled;
                    this.lookUpEdit_TaxDocNoFormat.Visible = this.myEnableTaxDocumentNumber;
                    this.textEditTaxDocNo.Visible = this.myEnableTaxDocumentNumber;
                    this.lblTaxDocNo.Visible = this.myEnableTaxDocumentNumber;
                }
                catch (CYDETOR.Application.AppException exception)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(exception.Message);
                }
            }
        }

        /// <summary>
        /// Shows the default tax document number as a tooltip while the tax number is still the
        /// "&lt;&lt;New&gt;&gt;" placeholder and the feature is on. In every other case the tooltip
        /// is cleared. The check is an exact, case-sensitive match, unlike the document number
        /// check in SetWindowCaption.
        /// </summary>
        private void SetTaxDocNoToolTip()
        {
            if (this.myEnableTaxDocumentNumber && (this.textEditTaxDocNo.Text == "<<New>>"))
            {
                // A data access object is created on each call just to fetch the default number,
                // so the tooltip reflects the database at the moment of the call.
                this.textEditTaxDocNo.ToolTip = ARDNDataAccess.Create(this.myDBSetting).GetDefaultTaxDocNo(this.myDBSetting);
            }
            else
            {
                this.textEditTaxDocNo.ToolTip = "";
            }
        }
    }
}
