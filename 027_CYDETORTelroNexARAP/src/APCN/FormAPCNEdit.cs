using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm
    {
        private APCNEntity myCN;
        private DBSetting myDBSetting;        
        private APCNFormAction myFormAction;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CNTypeLookupEditBuilder myCNTypeLookupEdit;        
        private bool myDataModified;
        private bool myFormLoading;      
        private ModuleControllerListenerDelegate myModuleDelegate;              
        private int myToAccountRateVisibleIndex;
        private int myProjNoVisibleIndex;
        private int myDeptNoVisibleIndex;
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        private bool myCancelSave = false;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperDescription;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperReason;
        private bool myFormDeactivated = false;
        private bool mySaveKIV;
        private int myDisableUpdateUnappliedAmtCounter = 0;        
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PurchaseCurrencyLookupEditBuilder myCurrencyLookupEdit;        
        private FiscalYear myFiscalYear;
        private bool bCustomForm = false;
        private DBRegistry myReg;        
        private string myLastSupplyPurchase = "";       
        private FormAPCNEditOption myEditOption;        
        private bool myUseTodayDate;
        private bool bGainLoss;        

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
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTariffCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTariffCode;

        /// <summary>
        /// Convenience overload that forwards to the main constructor with a default-constructed
        /// edit option, so callers without special options never pass null.
        /// </summary>
        public FormAPCNEdit(APCNFormAction action, APCNEntity cn, DBSetting dbSetting)
            : this(action, cn, dbSetting, new FormAPCNEditOption())
        {
        }

        /// <summary>
        /// Main constructor. All three reference arguments are checked before anything is stored,
        /// so a half-built form is never left with a null entity, setting or option. The action is
        /// an enum and is not validated here.
        /// </summary>
        public FormAPCNEdit(APCNFormAction action, APCNEntity cn, DBSetting dbSetting, FormAPCNEditOption editOption)
        {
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
            // The fiscal year and registry objects are built from the same DB setting before any
            // control exists, so they are already set when component initialisation runs.
            myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            myReg = DBRegistry.Create(dbSetting);
            
            // Designer controls are only created here. Every control access below (note memo,
            // preview/print buttons, save buttons) must come after this call, or it would hit a
            // null field.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // These controls need the database setting before they can read or print anything, so
            // it is handed to them immediately after creation.
            this.memoEditNote.SetDBSetting(myDBSetting);
            this.btnPreview.SetDBSetting(myDBSetting);
            this.btnPrint.SetDBSetting(myDBSetting);            
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "A_P_Credit_Note_Entry.htm#ap019");
            // Save-and-preview and save-and-print are enabled by separate rights. A user with only
            // the preview right gets Save & Preview but not Save & Print, and the reverse.
            this.sbtnSavePreview.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PREVIEW");
            this.sbtnSavePrint.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT");

            // Logged last, once argument checks and control setup have succeeded. The entry is
            // written when the form is constructed, not when it is shown.
            LogActivity(dbSetting, cn);
        }

        /// <summary>
        /// Records the opening of an existing credit note. Only Edit and View are logged; New and
        /// KnockOff write nothing. Edit and View use different localized messages, both built from
        /// the login user ID and the document number.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, APCNEntity cn)
        {
            if (myFormAction == APCNFormAction.Edit)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "PC", cn.DocKey, 0, Localizer.GetString(APCNString.ViewAPCNInEditMode, myCN.UserAuthentication.LoginUserID, cn.DocNo.ToString()), "");
            else if (myFormAction == APCNFormAction.View)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "PC", cn.DocKey, 0, Localizer.GetString(APCNString.ViewAPCN, myCN.UserAuthentication.LoginUserID, cn.DocNo.ToString()), "");
        }        

        /// <summary>
        /// Builds the title as mode, then either the next possible document number or the current
        /// one, then company, product and major/minor version. The title is recomputed from the
        /// current control values each time this runs.
        /// </summary>
        private void SetWindowCaption()
        {
            string caption = "";
            // KnockOff shares the Edit caption. An action not listed here leaves the mode part
            // empty, and the rest of the title is still appended.
            switch (myFormAction)
            {
                case APCNFormAction.New:
                    caption = Localizer.GetString(ARAPStringId.Code_NewAPCreditNoteEntry);
                    break;
                case APCNFormAction.KnockOff:
                case APCNFormAction.Edit:
                    caption = Localizer.GetString(ARAPStringId.Code_EditAPCreditNoteEntry);
                    break;
                case APCNFormAction.View:
                    caption = Localizer.GetString(ARAPStringId.Code_ViewAPCreditNoteEntry);
                    break;
            }

            // The comparison ignores case, so any casing of the new-document placeholder counts as
            // unsaved. In that case a number is previewed from the chosen format instead of
            // showing the placeholder itself.
            if (string.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
            {
                CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                string entityCode = null;
                
                // Journal-style notes are numbered under "JE" and others under "PR". Toggling the
                // journal check box therefore changes the number shown, once the title is rebuilt.
                if (checkEditIsJournal.Checked)
                    entityCode = "JE";
                else
                    entityCode = "PR";
                
                // The previewed number depends on the selected numbering format and on the note's
                // document date. A change to either only shows up after this method runs again.
                string result = doc.GetDocumentNo(entityCode, lookUpEditDocNoFormat.Text, myCN.DocDate);

                // The localized "next possible number" text wraps both the mode caption and the
                // previewed number, so their order comes from the string resource rather than from
                // this code.
                caption = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, caption, result);
            }
            else if (textEditDocNo.Text.Length > 0)
                caption = caption + " - [" + textEditDocNo.Text + "]";

            // Example: a mode part of "Edit - [PC-0001]" becomes "Edit - [PC-0001] - <company name
            // with remark> - <product name> (Ver: <major.minor>)".
            caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myCN.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, ProductVersion.GetMajorMinorProductVersion());

            // The caption goes through the form helper, and its return value, not the raw string,
            // becomes the window text.
            this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(caption, this);
        }


    }
}
