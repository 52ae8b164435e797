/*
 * Creates, edits and views an accounts-receivable refund document bound to an ARRefundEntity,
 * using a DBSetting for registry, lookups, access rights and document numbering. The constructors
 * check their arguments, keep the entity, settings and edit option, build the designer controls,
 * gate the save-and-report buttons by access right and log the viewing. InitForm then reads
 * registry flags to set up grid columns, builds the lookups, binds data, registers field formats
 * and picks view or edit mode through SwitchFormMode. It also sets the RCHQ column and
 * document-number-format visibility, adds a first detail row for new documents, starts the draft
 * timer and raises the script's OnFormInitialize hook. SetWindowCaption builds the title,
 * previewing the next number for new documents, and AdjustBottomButtons repacks the visible bottom
 * buttons after any mode change.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Text;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid; 
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;


namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    public partial class FormARRefundEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Entity being shown; set once by the constructor, which rejects null, and read by every
        /// setup step below.
        /// </summary>
        private ARRefundEntity myRefund;
        private DBSetting myDBSetting;
        /// <summary>
        /// Chosen at construction; decides the caption prefix, which activity is logged, whether
        /// the form starts in view mode and whether a default detail row is added.
        /// </summary>
        private ARRefundFormAction myFormAction;
        private bool myDataModified = false;
        private bool myFormLoading;
        /// <summary>
        /// Kept in a field so the same delegate instance that InitForm registers with the module
        /// controller stays referenced by the form.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Column position of the to-bank-rate column as it stood after the grid layout was
        /// customized; captured in InitForm, before anything hides the column.
        /// </summary>
        private int myToBankRateVisibleIndex;
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        /// <summary>
        /// Starts as the local currency code from the entity's general settings.
        /// </summary>
        private string myDebtorCurrencyCode;
        private bool myCancelSave = false;
        private MRUHelper myMRUHelper;
        private bool myFormDeactivated = false;
        private bool mySaveKIV = false;
        /// <summary>
        /// Script object created for the "ARRefund" script name in the constructor, before the
        /// designer controls exist.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// These four positions are captured in InitForm together with the to-bank-rate position,
        /// from the bank charge project, department, tax type, tax and tax reference columns.
        /// </summary>
        private int myBankChargeProjNoVisibleIndex;
        private int myBankChargeDeptNoVisibleIndex;
        private int myBankChargeTaxTypeVisibleIndex;
        private int myBankChargeTaxVisibleIndex;
        private int myBankChargeTaxRefNoVisibleIndex;
        private bool bCustomForm;
        private Thread myShowBankBalanceThread;
        /// <summary>
        /// Options passed to the constructor; its ShowProceedNewRefund flag decides, together with
        /// the New action, whether checkEditAfterSave is shown.
        /// </summary>
        private FormARRefundEditOption myEditOption;
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Registry flag for using today's date as the default knock-off date, read in InitForm.
        /// </summary>
        private bool myUseTodayDate;
        private bool bGainLoss = false;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private CYDETOR.Controls.MemoEdit memoEditNote;
        private CYDETOR.Controls.Navigator navigator1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyFromOtherRefund;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopySelectedDetails;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyToNewRefund;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPasteItemDetail;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPasteWholeDocument;
        private DevExpress.XtraBars.BarButtonItem btnCopyCompanyName;
        private DevExpress.XtraBars.BarButtonItem iEditMRUItems;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private DevExpress.XtraBars.BarCheckItem barItemRCHQ;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem editMenu;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        /// <summary>
        /// Shown only when the form was opened to create a new refund and the edit option asks for
        /// it.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditAfterSave;
        private DevExpress.XtraEditors.DateEdit dateEditDocDate;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDebtorCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDeptNo;
        /// <summary>
        /// Document number format picker; when visible, SetWindowCaption uses its text to preview
        /// the next number of a new document.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDocNoFormat;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditProjNo;
        private DevExpress.XtraEditors.MRUEdit textEditDescription;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditBoolean;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPaymentMethod;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditChequeNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditPaymentBy;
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
        private DevExpress.XtraEditors.SimpleButton simpleButtonChangeLocalPayment;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDown;
        private DevExpress.XtraEditors.SimpleButton simpleButtonInsertBefore;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUndo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUp;
        private DevExpress.XtraEditors.TextEdit textEditDocNo;
        private DevExpress.XtraEditors.TextEdit textEditDocNo2;
        private DevExpress.XtraEditors.TextEdit textEditToDebtorRate;
        private DevExpress.XtraEditors.TextEdit textEditToHomeRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFloatDay;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIsRCHQ;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKODate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKONo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKORefund;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOSelect;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOUnappliedAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentBy;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRCHQDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSeq;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnToBankRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnWithholdingTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnWithholdingTaxDetail;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeProjNo;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.LabelControl labelBankBalance;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelCancelled;
        private DevExpress.XtraEditors.LabelControl labelCompanyName;
        private System.Windows.Forms.Label labelDebtorCurrency;
        private System.Windows.Forms.Label labelOfDebtorCurrency;
        private System.Windows.Forms.Label labelOfLocalPaymentAmt;
        private System.Windows.Forms.Label labelOfToDebtorRate;
        private System.Windows.Forms.Label labelOfToHomeRate;
        private System.Windows.Forms.Label labelPastRefund;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelCurrency;
        private System.Windows.Forms.Panel panelGridButtons;
        /// <summary>
        /// Draft autosave timer; its interval is set from TempDocumentSetting in InitForm.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGainLossDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxRefNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeTaxType;
        private DevExpress.XtraEditors.TextEdit textPaymentAmt;
        private DevExpress.XtraEditors.TextEdit textUnappliedAmt;
        private DevExpress.XtraEditors.TextEdit textLocalPaymentAmt;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditWithholdingTaxDetail;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRefreshKnockOffDetails;

        /// <summary>
        /// Shortcut constructor that supplies a default FormARRefundEditOption, so callers that
        /// need no options get the same checks and setup.
        /// </summary>
        public FormARRefundEdit(ARRefundFormAction action, ARRefundEntity refund, DBSetting dbSetting)
            : this(action, refund, dbSetting, new FormARRefundEditOption())
        {            
        }

        /// <summary>
        /// Throws ArgumentNullException for a null refund, dbSetting or editOption; the action
        /// value itself is not checked.
        /// </summary>
        public FormARRefundEdit(ARRefundFormAction action, ARRefundEntity refund, DBSetting dbSetting, FormARRefundEditOption editOption)
        {
            if (refund == null) throw new ArgumentNullException("refund");
            if (dbSetting == null) throw new ArgumentNullException("dbSetting");
            if (editOption == null) throw new ArgumentNullException("editOption");

            myFormAction = action;
            myRefund = refund;
            myDBSetting = dbSetting;
            myEditOption = editOption;
            // The debtor currency starts as the local currency until other code changes it.
            myDebtorCurrencyCode = myRefund.GeneralSetting.LocalCurrencyCode;

            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARRefund"); 

            // Designer controls are created here; the calls below that touch memoEditNote, the
            // print buttons and the save buttons depend on this having run first.
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The note editor and both report buttons each receive the same DBSetting the form was
            // given.
            memoEditNote.SetDBSetting(myDBSetting);
            this.btnPreview.SetDBSetting(myDBSetting);
            this.btnPrint.SetDBSetting(myDBSetting);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "A_R_Refund_Entry.htm#ar022"); 
            // Save-and-preview and save-and-print are only disabled, not hidden, when the user
            // lacks the matching report right; SwitchFormMode later controls their visibility.
            sbtnSavePreview.Enabled = myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_DOC_REPORT_PRINT");

            // Logged once per form instance, at construction.
            LogActivity(dbSetting, refund);
        }

        /// <summary>
        /// Writes an "RF" activity entry keyed by the refund's DocKey, with the login user ID and
        /// document number in the localized text; only Edit and View log, so opening a New form
        /// records nothing here.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, ARRefundEntity refund)
        {
            if (myFormAction == ARRefundFormAction.Edit)
            {
                Activity.Log(dbSetting, "RF", refund.DocKey, 0L, Localizer.GetString(ARRefundString.ViewARRefundInEditMode, myRefund.UserAuthentication.LoginUserID, refund.DocNo.ToString()), "");
            }
            else if (myFormAction == ARRefundFormAction.View)
            {
                Activity.Log(dbSetting, "RF", refund.DocKey, 0L, Localizer.GetString(ARRefundString.ViewARRefund, myRefund.UserAuthentication.LoginUserID, refund.DocNo.ToString()), "");
            }
        }

        /// <summary>
        /// Builds the title from the action prefix, an optional document number part, the company
        /// name, the product name and the major.minor version, then passes it through
        /// FormHelper.SetUniqueWindowCaption.
        /// </summary>
        private void SetWindowCaption()
        {
            // set the edit mode string
            string aWindowHeaderString = "";
            
            // An action other than New, Edit or View leaves the prefix empty.
            switch (myFormAction)
            {
                case ARRefundFormAction.New:
                    aWindowHeaderString = Localizer.GetString(ARAPStringId.Code_NewARRefund);
                    break;
                case ARRefundFormAction.Edit:
                    aWindowHeaderString = Localizer.GetString(ARAPStringId.Code_EditARRefund);
                    break;
                case ARRefundFormAction.View:
                    aWindowHeaderString = Localizer.GetString(ARAPStringId.Code_ViewARRefund);
                    break;                    
            }

            // append doc no
            if (String.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
            {
                // if doc no edit is avaliable (used by format)
                if (lookUpEditDocNoFormat.Visible)
                {
                    // When the format picker is visible, the next number is computed for document
                    // type "PV" from the selected format text and the refund's document date, and
                    // wrapped into the NextPossibleNo text together with the prefix.
                    string docNo = Document.Document.CreateDocument(myDBSetting).GetDocumentNo("PV", lookUpEditDocNoFormat.Text, myRefund.DocDate);
                    aWindowHeaderString = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, aWindowHeaderString, docNo);
                    
                }
                else if (gridView1.RowCount > 0)
                {
                    // Without a visible format picker, the first grid row's payment method decides
                    // the numbering; with no rows, the caption shows no number.
                    string aPaymentMethodCode = gridView1.GetRowCellValue(0, gridColumnPaymentMethod).ToString();
                    // An empty payment method code adds no number to the caption.
                    if (aPaymentMethodCode.Length > 0)
                    {
                        string nextDocNo = Document.Document.CreateDocument(myDBSetting).GetDocumentNo(aPaymentMethodCode, true, myRefund.DocDate);
                        aWindowHeaderString = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, aWindowHeaderString, nextDocNo);
                    }
                }
            }
            else if (textEditDocNo.Text.Length != 0)
            {
                // An existing document number is appended in brackets, for example a number ABC123
                // gives the prefix followed by " - [ABC123]".
                aWindowHeaderString = aWindowHeaderString + " - [" + textEditDocNo.Text + "]";
            }
            
            // For example, prefix P, company C and product N at version 1.2 give "P - C - N (Ver:
            // 1.2)".
            aWindowHeaderString = String.Format("{0} - {1} - {2} (Ver: {3})", aWindowHeaderString, myRefund.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion ());
            // The formatted caption goes through FormHelper.SetUniqueWindowCaption, with this form
            // passed in, before it becomes the form's text.
            this.Text = WinForms.FormHelper.SetUniqueWindowCaption(aWindowHeaderString, this);
        }

        /// <summary>
        /// One-time setup after construction; any exception in any step is shown to the user, sets
        /// DialogResult to Abort and closes the form, so a partly built form is not left open.
        /// </summary>
        private void InitForm()
        {
            try
            {
                // customize grid                
                new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
                // Both grids get their saved layout before the visible indexes are captured below,
                // so those indexes reflect the customized layout.
                new CustomizeGridLayout(myDBSetting, this.Name, gridView2);                               

                DBRegistry aRegistry = DBRegistry.Create(myDBSetting);
                // The registry is created once here for the misc and withholding tax flags; later
                // checks create it again for each lookup.
                myUseTodayDate = aRegistry.GetBoolean(new RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());

                // Payment-by and float-day columns are shown only when their registry flags are
                // on.
                gridColumnPaymentBy.Visible = aRegistry.GetBoolean(new RegistryID.Misc.ShowPaymentBy());

                gridColumnFloatDay.Visible = aRegistry.GetBoolean(new RegistryID.Misc.ShowFloatDay());
                // One registry flag drives three settings through a chained assignment:
                // withholding tax column visibility and whether both withholding tax columns
                // appear in the column customization form.
                gridColumnWithholdingTax.Visible = gridColumnWithholdingTax.OptionsColumn.ShowInCustomizationForm = gridColumnWithholdingTaxDetail.OptionsColumn.ShowInCustomizationForm = aRegistry.GetBoolean(new RegistryID.WithholdingTax.EnableWithholdingTax());
             
                base.Tag = new MyFilterOption();

                // A hidden DevExpress grid column reports a VisibleIndex of -1, so these positions
                // are captured here, before later steps hide columns, letting them be restored at
                // their original places.
                myToBankRateVisibleIndex = gridColumnToBankRate.VisibleIndex;
                myBankChargeProjNoVisibleIndex = gridColumnBankChargeProjNo.VisibleIndex;
                myBankChargeDeptNoVisibleIndex = gridColumnBankChargeDeptNo.VisibleIndex;
                myBankChargeTaxTypeVisibleIndex = gridColumnBankChargeTaxType.VisibleIndex;
                myBankChargeTaxVisibleIndex = gridColumnBankChargeTax.VisibleIndex;
                myBankChargeTaxRefNoVisibleIndex = gridColumnBankChargeTaxRefNo.VisibleIndex; 

                // Re-fresh DocumentNo LookupEdit when Document No Changed
                textEditDocNo.EditValueChanged += new EventHandler(textEditDocNo_EditValueChanged);

                // build MRU Helper
                myMRUHelper = MRUHelper.Create(myDBSetting, 105, textEditDescription.Properties);

                // build lookup edit
                InitLookupEdits();
                // bind data
                BindDataControls();

                // register field formats
                FormControlUtil aFormControlUtil = new FormControlUtil(myDBSetting);
                // Maps data field names to format categories; InitControls applies them to
                // matching controls on this form, so a field missing here keeps its default
                // formatting.
                aFormControlUtil.AddField("ToDebtorRate", "CurrencyRate");
                aFormControlUtil.AddField("ToHomeRate", "CurrencyRate");
                aFormControlUtil.AddField("DocDate", "Date2");
                aFormControlUtil.AddField("PaymentAmt", "Currency");
                aFormControlUtil.AddField("LocalPaymentAmt", "Currency");

                aFormControlUtil.AddField("PaymentAmt", "Currency");
                aFormControlUtil.AddField("ToBankRate", "CurrencyRate");
                aFormControlUtil.AddField("FloatDay", "Integer");
                aFormControlUtil.AddField("BankCharge", "Currency");
                aFormControlUtil.AddField("BankChargeTaxRate", "Percent");
                aFormControlUtil.AddField("BankChargeTax", "Currency");                               
                            
                // RCHQDate is registered as "Date" while DocDate and GainLossDate use "Date2".
                aFormControlUtil.AddField("RCHQDate", "Date");
                aFormControlUtil.AddField("UnappliedAmt", "Currency");

                aFormControlUtil.AddField("Outstanding", "Currency");
                aFormControlUtil.AddField("RefundAmt", "Currency");
                aFormControlUtil.AddField("WithholdingTax", "Currency");
                aFormControlUtil.AddField("GainLossDate", "Date2"); 

                // apply edit format
                aFormControlUtil.InitControls(this);

                // Load Last Form Setting
                FormSettings.Load("FormARRefundEdit.setting", this, false);

                // The proceed-to-new-refund checkbox exists only for new documents and only when
                // the edit option requests it.
                bool showProceedBtn = (myFormAction == ARRefundFormAction.New) && myEditOption.ShowProceedNewRefund;
                checkEditAfterSave.Visible = showProceedBtn;

                // if form in view mode, disable all editable controls
                if (myFormAction == ARRefundFormAction.View)
                {
                    // switch to view mode
                    SwitchFormMode(1);

                    // setup form action
                    this.CancelButton = sbtnClose;
                }
                else
                {
                    // enable only if user has access right
                    textEditDocNo.Enabled = myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_EDIT_DOCNO", false);
                }

                // SetupControls runs only for Edit; New and View skip it.
                if (myFormAction == ARRefundFormAction.Edit)
                {
                    SetupControls();
                }

                // A refund that already has a knock-off amount above zero locks the debtor; zero
                // leaves the lookup as it was.
                if (myRefund.KnockOffAmt > decimal.Zero)
                {
                    lookUpEditDebtorCode.Enabled = false;
                }

                // For a cancelled document, the cancel button is relabelled so the same button
                // uncancels.
                if (myRefund.Cancelled)
                {
                    sbtnCancelDoc.Text = Localizer.GetString(ARAPStringId.Code_UncancelDocument);
                }
                
                // past refund
                if (myRefund.IsPastRefund)
                {
                    // If both flags are set, the past-refund text wins over the YTD text because
                    // it is checked first.
                    labelPastRefund.Text = Localizer.GetString(ARAPStringId.Code_PastRefund);
                    labelPastRefund.Visible = true;
                }
                else if (myRefund.IsYTDRefund)
                {
                    labelPastRefund.Text = Localizer.GetString(ARAPStringId.Code_YTDRefund);
                    labelPastRefund.Visible = true;
                }
                else
                {
                    labelPastRefund.Visible= false;
                }

                // doc cancel
                labelCancelled.Visible = myRefund.Cancelled;

                // if any row has rchq, show rchq col
                bool showRCHQCols = false;
                // Deleted rows are skipped because reading a field of a deleted DataRow throws
                // DeletedRowInaccessibleException; the scan stops at the first row marked RCHQ.
                foreach (DataRow aRow in myRefund.ARRefundDTLTable.Rows)
                {
                    if (aRow.RowState != DataRowState.Deleted &&
                        CYDETOR.Data.Convert.TextToBoolean(aRow["IsRCHQ"]))
                    {
                        showRCHQCols = true;
                        break;
                    }
                }

                // if there is no rchq, check show rchq cols setting
                if (!showRCHQCols)
                {
                    // The registry setting is consulted only when no live row is RCHQ, so a
                    // document with an RCHQ row always shows the columns whatever the setting
                    // says.
                    showRCHQCols = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.ShowRCHQCols());
                }

                // The RCHQ flag and RCHQ date columns always share the same visibility.
                gridColumnIsRCHQ.Visible = gridColumnRCHQDate.Visible = showRCHQCols;

                if (myFormAction == ARRefundFormAction.New)
                {
                    // When voucher numbers follow the first payment method, the format picker is
                    // hidden, which makes SetWindowCaption take the first grid row's payment
                    // method instead.
                    if (DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.PaymentVoucherNoFollowFirstPaymentMethod()))
                    {
                        lookUpEditDocNoFormat.Visible = false;
                    }
                    else
                    {
                        // Otherwise the picker appears only for users allowed to edit document
                        // numbers.
                        lookUpEditDocNoFormat.Visible = myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_EDIT_DOCNO", false);
                    }
                }
                else
                {
                    // Edit and View forms never offer a number format, so their caption shows the
                    // existing number instead of a preview.
                    lookUpEditDocNoFormat.Visible = false;
                }

                // set title
                SetWindowCaption();

                // set module feature
                SetModuleFeature(LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);

                // Feature settings were just applied once with the current controller; registering
                // the listener makes later module changes call SetModuleFeature again.
                myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
                LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

                // access right
                bool allowSetRunTaxType = myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.PAYMENT_VOUCHER_ALLOW_NON_NULL_RUNTAXTYPE.ToString());
                // Two separate rights: one for setting the bank charge tax rate, and one that,
                // together with the entity's IsAllowRunTaxType, allows choosing the tax type.
                bool allowSetBankChargeTaxRate = myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.PAYMENT_VOUCHER_ALLOW_SET_TAX_RATE.ToString());

                // The tax rate column is editable only with its right; the tax type column needs
                // both its right and the entity flag.
                gridColumnBankChargeTaxRate.OptionsColumn.AllowEdit = allowSetBankChargeTaxRate;
                gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myRefund.IsAllowRunTaxType && allowSetRunTaxType;

                // mouse handler
                myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
                // The mouse-down helper is attached to the detail grid only.
                myMouseDownHelper.Init(gridView1);

                // add default detail
                if (myFormAction == ARRefundFormAction.New && !myRefund.IsKIV)
                {
                    // A new, non-KIV refund with no detail rows gets one row by clicking Add
                    // programmatically, which runs the same handler as a user click.
                    if (myRefund.ARRefundDTLTable.Rows.Count == 0)
                    {
                        // PerformClick goes through the button's normal Click path, so whatever
                        // the Add handler does to the grid and undo state happens here too.
                        simpleButtonAdd.PerformClick();

                        // don't remove prompt changes on auto add detail row
                        myDetailRecordUndo.KeepCurrentChanges();
                    }

                    // don't remove prompt changes on auto goto detail grid
                    myMasterRecordUndo.KeepCurrentChanges();
                }

                // setup draft timer
                timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                // AutoSaveSeconds is converted to milliseconds, for example 30 seconds gives
                // 30000; a value of zero would make the Interval setter throw
                // ArgumentOutOfRangeException, which the catch below turns into an aborted form.
                timer1.Enabled = true;

                // Gives the script the form, the refund, the bottom panel, both grids, the tab
                // control and the action; the Type array selects the (object,
                // FormInitializeEventArgs) overload of OnFormInitialize on the entity's script
                // object.
                if (myRefund != null)
                {
                    FormInitializeEventArgs e = new FormInitializeEventArgs(myRefund, this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, this.myFormAction);
                    myRefund.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
                }
            }
            catch (Exception ex)
            {
                // Only the message is shown; the form then closes with DialogResult.Abort, so the
                // caller can tell that setup failed.
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        /// <summary>
        /// Each builder comes from the per-DBSetting default lookup builder and is cast to
        /// LookupEditBuilderEx, so a builder of another type throws InvalidCastException, which
        /// InitForm's catch handles.
        /// </summary>
        private void InitLookupEdits()
        {
            LookupEditBuilderEx aDebtorLookupEditBuilder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder;
            aDebtorLookupEditBuilder.BuildLookupEdit(lookUpEditDebtorCode.Properties, myDBSetting);

            LookupEditBuilderEx aProjectLookupEditBuilder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder;
            aProjectLookupEditBuilder.BuildLookupEdit(lookUpEditProjNo.Properties, myDBSetting);

            LookupEditBuilderEx aDepartmentLookupEditBuilder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder;
            aDepartmentLookupEditBuilder.BuildLookupEdit(lookUpEditDeptNo.Properties, myDBSetting);

            LookupEditBuilderEx aCurrencyCodeLookupEditBuilder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder;
            aCurrencyCodeLookupEditBuilder.BuildLookupEdit(lookUpEditCurrencyCode.Properties, myDBSetting);

            // The payment method builder fills the grid's repository item, so every detail row
            // shares the same lookup list.
            LookupEditBuilderEx aCollectionMethodLookupEditBuilder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder;
            aCollectionMethodLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditPaymentMethod, myDBSetting);

            LookupEditBuilderEx aDocNoFormatLookupEditBuilder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashPaymentDocNoFormatLookupEditBuilder;
            aDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);

            // The project and department builders are reused for the bank charge repository items,
            // so header and bank charge lookups list the same projects and departments.
            LookupEditBuilderEx repositoryItemLookUpEditBankChargeProjNoLookupEditBuilder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder;
            repositoryItemLookUpEditBankChargeProjNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeProjNo, myDBSetting);

            LookupEditBuilderEx repositoryItemLookUpEditBankChargeDeptNoLookupEditBuilder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder;
            repositoryItemLookUpEditBankChargeDeptNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeDeptNo, myDBSetting);

            // The bank charge tax type lookup uses the purchase tax type builder.
            LookupEditBuilderEx taxTypeLookupEditBuilder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder;
            taxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditBankChargeTaxType, myDBSetting);
        }

        /// <summary>
        /// Packs visible buttons from the panel's right edge leftwards in array order with a
        /// 4-pixel gap; hidden buttons take no space.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] btns = { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnClose, sbtnDelete, sbtnCancelDoc, sbtnEdit, this.btnPrint, this.btnPreview };
            // For example, with a panel 800 wide and two visible 75-wide buttons, the first lands
            // at 721 and the next at 642.
            int space = this.panelControl1.Width;

            foreach (Control b in btns)
            {
                if (b.Visible)
                {
                    space -= b.Width;
                    space -= 4;   // control spacing
                    b.Left = space;
                }
            }
        }

        /// <summary>
        /// Mode 1 means view; any other value means edit.
        /// </summary>
        private void SwitchFormMode(int mode)
        {
            bool view = (mode == 1);

            // Save, save-preview, save-print, cancel and the grid buttons show only in edit mode;
            // edit, delete, close, cancel-document, print, preview and the navigator show only in
            // view mode.
            sbtnSave.Visible = !view;
            sbtnSavePreview.Visible = !view;
            sbtnSavePrint.Visible = !view;
            sbtnCancel.Visible = !view;

            this.panelGridButtons.Visible = !view;

            this.sbtnEdit.Visible = view;
            this.sbtnDelete.Visible = view;
            this.sbtnClose.Visible = view;
            this.sbtnCancelDoc.Visible = view;
            this.btnPrint.Visible = view;
            this.btnPreview.Visible = view;
            this.navigator1.Visible = view;
            this.searchButton.Enabled = !view;
            // Visibility here depends on the local payment field being visible and on the form
            // action, not on the mode argument.
            this.simpleButtonChangeLocalPayment.Visible = textLocalPaymentAmt.Visible && !(myFormAction == ARRefundFormAction.View);

            // Runs after all visibility changes because it places only the buttons that are
            // currently visible.
            AdjustBottomButtons();

            // Applies read-only state to every child control for view mode, or clears it for edit
            // mode.
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, view);

            // Runs after SetReadOnly: in view mode the document number box stays enabled; in edit
            // mode it is enabled only with the edit-doc-no right.
            textEditDocNo.Enabled = view || myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_EDIT_DOCNO", false);
        }
    }
}
