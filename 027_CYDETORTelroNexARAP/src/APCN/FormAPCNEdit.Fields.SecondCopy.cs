/*
 * Holds the state and controls of a DevExpress form for entering, editing and viewing an AP credit
 * note, along with its constructors, activity logging and window caption. The four-argument
 * constructor checks its arguments and stores them. It then derives the fiscal year and registry
 * from the DB setting and builds the designer controls. After that it gives the DB setting to the
 * note, preview and print controls, sets the help topic, enables the save-and-preview and
 * save-and-print buttons by access right, and logs the open. SetWindowCaption builds the title
 * from the form action and the document number. For a new document it shows the next possible
 * number instead, taken from the JE series when the journal box is ticked and the PR series
 * otherwise. It then adds the company name, product name and version and makes the result unique
 * among windows.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.WinForms;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// myCN, myDBSetting, myFormAction and myEditOption are assigned once by the four-argument
        /// constructor. myFiscalYear and myReg are derived there from the same DB setting before
        /// any control exists.
        /// </summary>
        private APCNEntity myCN;
        private DBSetting myDBSetting;
        private APCNFormAction myFormAction;
        private CNTypeLookupEditBuilder myCNTypeLookupEdit;
        /// <summary>
        /// Of the flags in this group, only myDataModified, myFormLoading, myCancelSave,
        /// myFormDeactivated, myUseTodayDate, bCustomForm and bGainLoss are explicitly initialised
        /// to false, and myDisableUpdateUnappliedAmtCounter starts at zero.
        /// </summary>
        private bool myDataModified = false;
        private bool myFormLoading = false;
        private ModuleControllerListenerDelegate myModuleDelegate;
        private int myToAccountRateVisibleIndex;
        private int myProjNoVisibleIndex;
        private int myDeptNoVisibleIndex;
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        private bool myCancelSave = false;
        private MRUHelper myMRUHelperDescription;
        private MRUHelper myMRUHelperReason;
        private bool myFormDeactivated = false;
        private bool mySaveKIV;
        private int myDisableUpdateUnappliedAmtCounter = 0;
        private PurchaseCurrencyLookupEditBuilder myCurrencyLookupEdit;
        private FiscalYear myFiscalYear;
        private bool bCustomForm = false;
        private DBRegistry myReg;
        private FormAPCNEditOption myEditOption;
        private bool myUseTodayDate = false;
        private bool bGainLoss = false;

        /// <summary>
        /// The control fields from here down are created by InitializeComponent, so they stay null
        /// until the constructor has made that call, and nothing in the constructor touches them
        /// earlier.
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
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCreditorCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyRate;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDocNoFormat;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditJournalType;
        private DevExpress.XtraEditors.MRUEdit textEditDescription;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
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
        private DevExpress.XtraEditors.TextEdit textEditSupplierCNNo;
        private DevExpress.XtraEditors.TextEdit textEditToTaxCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditAcc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKODate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKONo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOOrgAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOPay;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOSelect;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOSupplierNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSeq;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxPermitNo;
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
        private System.Windows.Forms.Label label17;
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
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGainLossDate;
        private DevExpress.XtraEditors.TextEdit textEditSupplierInvoiceNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.CheckEdit ckEdtInclusiveTax;
        private System.Windows.Forms.Label label21;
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
        private System.Windows.Forms.Label lblDocDate2Display;
        private DevExpress.XtraBars.BarButtonItem iSetDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBadDebtType;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRefreshKnockOffDetails;

        /// <summary>
        /// Opens the form with a default FormAPCNEditOption by chaining to the four-argument
        /// constructor, so the same null checks, setup and activity logging apply.
        /// </summary>
        public FormAPCNEdit(APCNFormAction action, APCNEntity cn, DBSetting dbSetting)
            : this(action, cn, dbSetting, new FormAPCNEditOption())
        {
        }

        private string myLastSupplyPurchase = "";
        
        /// <summary>
        /// Everything that reads the credit note, the access rights or the controls depends on the
        /// order here: fields first, then the derived objects, then the controls, then the settings
        /// and logging that use both.
        /// </summary>
        public FormAPCNEdit(APCNFormAction action, APCNEntity cn, DBSetting dbSetting, FormAPCNEditOption editOption)
        {
            // Later lines dereference cn (UserAuthentication, DocKey, DocNo) and pass dbSetting to
            // several helpers. These checks fail early with an ArgumentNullException that names
            // the parameter, instead of a NullReferenceException further down.
            if (cn == null) { throw new ArgumentNullException("cn"); }
            if (dbSetting == null) { throw new ArgumentNullException("dbSetting"); }
            // editOption is only stored here, but rejecting null keeps myEditOption usable by any
            // member that reads it later.
            if (editOption == null) { throw new ArgumentNullException("editOption"); }
            
            // These four assignments must come before LogActivity, which branches on myFormAction
            // and reads myCN.
            this.myFormAction = action;
            this.myCN = cn;
            this.myDBSetting = dbSetting;
            this.myEditOption = editOption;

            // The fiscal year and registry come only from dbSetting, so they are ready before any
            // control is built.
            myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            myReg = DBRegistry.Create(dbSetting);

            // Builds every designer control; the control calls below would hit null fields if they
            // ran before this line.
            InitializeComponent();

            // Runs the shared post-initialisation step on this form once all designer controls
            // exist.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The note memo and the preview and print buttons each get the same DB setting. This
            // is only possible now that InitializeComponent has created them.
            memoEditNote.SetDBSetting(this.myDBSetting);
            btnPreview.SetDBSetting(this.myDBSetting);
            btnPrint.SetDBSetting(this.myDBSetting);

            // Attaches a new HelpProvider to this form with a fixed topic anchor for AP credit
            // note entry.
            Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "A_P_Credit_Note_Entry.htm#ap019");

            // Each save-with-report button is enabled only when the user's access rights allow the
            // matching report key. The two rights are checked independently, so a user may have
            // one button without the other.
            sbtnSavePreview.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT");

            // Runs last so that the stored action and credit note are already in place.
            LogActivity(dbSetting, cn);
        }

        /// <summary>
        /// Writes one activity entry under the "PC" code with the note's DocKey. The localized
        /// message is built from the login user ID and the document number. Only Edit and View are
        /// logged; New, KnockOff and any other action write nothing.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, APCNEntity cn)
        {
            if (myFormAction == APCNFormAction.Edit)
            {
                // Edit mode uses the ViewAPCNInEditMode message, so an edit session is recorded as
                // a view with edit access.
                Activity.Log(dbSetting, "PC", cn.DocKey, 0, Localizer.GetString(APCNString.ViewAPCNInEditMode, myCN.UserAuthentication.LoginUserID, cn.DocNo.ToString()), "");
            }
            else if (myFormAction == APCNFormAction.View)
            {
                Activity.Log(dbSetting, "PC", cn.DocKey, 0, Localizer.GetString(APCNString.ViewAPCN, myCN.UserAuthentication.LoginUserID, cn.DocNo.ToString()), "");
            }
        }

        /// <summary>
        /// Sets this.Text from the current action, the document number box and the journal
        /// checkbox. It reads controls, so it can only run after InitializeComponent.
        /// </summary>
        private void SetWindowCaption()
        {
            string caption = "";

            // KnockOff shares the Edit caption. Any action not listed leaves the caption empty, so
            // the title then starts with the document number part.
            switch (myFormAction)
            {
                case APCNFormAction.New:
                    caption = Localizer.GetString(ARAPStringId.Code_NewAPCreditNoteEntry);
                    break;
                case APCNFormAction.Edit:
                case APCNFormAction.KnockOff:
                    caption = Localizer.GetString(ARAPStringId.Code_EditAPCreditNoteEntry);
                    break;
                case APCNFormAction.View:
                    caption = Localizer.GetString(ARAPStringId.Code_ViewAPCreditNoteEntry);
                    break;
                default:
                    break;
            }

            // The comparison ignores case, so "<<new>>" also counts as a new document. The
            // next-number branch is chosen only for this exact placeholder text, not for an empty
            // box.
            if (string.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
            {
                // A document helper is created for the current DB setting each time the caption is
                // built, and it is used only to read the next number.
                Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                string nextDocNo = null;
                
                // A journal credit note draws its number from the JE series, any other from the PR
                // series. Both use the format currently chosen in lookUpEditDocNoFormat and
                // myCN.DocDate rather than the text in the date editor.
                if (checkEditIsJournal.Checked)
                {
                    nextDocNo = doc.GetDocumentNo("JE", lookUpEditDocNoFormat.Text, myCN.DocDate);
                }
                else
                {
                    nextDocNo = doc.GetDocumentNo("PR", lookUpEditDocNoFormat.Text, myCN.DocDate);
                }

                // The action caption and the next number are passed into the localized
                // NextPossibleNo template, which replaces the plain caption.
                caption = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, caption, nextDocNo);
            }
            else if (this.textEditDocNo.Text.Length != 0)
            {
                caption += " - [" + textEditDocNo.Text + "]";
            }

            // Appends the company name with remark, the current OEM product name and the
            // major.minor version. For example, a caption C becomes "C - Company - Product (Ver:
            // 1.2)".
            caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myCN.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, ProductVersion.GetMajorMinorProductVersion());

            // Passes the finished caption and this form to FormHelper.SetUniqueWindowCaption and
            // uses the string it returns as the window title.
            this.Text = FormHelper.SetUniqueWindowCaption(caption, this);
        }
    }
}
