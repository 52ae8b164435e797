// Field half of FormAPInvoiceEdit: the control fields its InitializeComponent
// (FormAPInvoiceEdit.Designer.cs) creates, the form's own fields, its constructors, and the
// InitForm, LogActivity and SetWindowCaption its code files call. The original half holding them
// is not part of the project; written from what the code files and the designer use, modelled on
// the A/P credit note window (FormAPCNEdit), the invoice's twin.
using System;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.XtraUtils;
using MRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper;
using MouseDownHelper = CYDETOR.XtraUtils.MouseDownHelper;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public partial class FormAPInvoiceEdit
    {
        /// <summary>The codes SwitchFormMode(int) takes: 1 is view (read only), anything else edit.</summary>
        private static class FormMode
        {
            public const int Edit = 0;
            public const int View = 1;
        }

        /// <summary>
        /// The control fields that InitializeComponent creates and lays out. The constructor calls
        /// it before any code here touches them, so they are null until then.
        /// </summary>
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnShowTaxSummary;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyFromOtherInvoice;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopySelectedDetails;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyToNewInvoice;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPasteItemDetail;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPasteWholeDocument;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver1;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver2;
        private DevExpress.XtraBars.BarCheckItem barChkItmOldARAPDocumentRounding;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver1;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver2;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver3;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItemRoundingMethod;
        private DevExpress.XtraBars.BarButtonItem btnCopyCompanyName;
        private DevExpress.XtraEditors.CheckEdit checkEditAfterSave;
        private DevExpress.XtraEditors.CheckEdit ckEdtInclusiveTax;
        private DevExpress.XtraEditors.DateEdit dateEditDocDate;
        private DevExpress.XtraBars.BarSubItem editMenu;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        /// <summary>
        /// gctrBadDebtRecovery with gvBadDebtRecovery is a second grid, separate from the detail
        /// grid gridControl1 and gridView1.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrBadDebtRecovery;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBadDebtRecoveryNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPurchaseAcc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSeq;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTariffCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnToAccountRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
        private DevExpress.XtraGrid.GridControl gridControl1;
        /// <summary>
        /// gridView1 is the detail grid's view. The constructor hands it to MouseDownHelper,
        /// InitForm hands it to CustomizeGridLayout, and three of its columns have their visible
        /// indexes saved.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBadDebtRecovery;
        private DevExpress.XtraBars.BarButtonItem iEditMRUItems;
        private DevExpress.XtraBars.BarButtonItem iSetDocDate2;
        private DevExpress.XtraBars.BarButtonItem iSetTaxDate;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.LabelControl labelAddress1;
        private DevExpress.XtraEditors.LabelControl labelAddress2;
        private DevExpress.XtraEditors.LabelControl labelAddress3;
        private DevExpress.XtraEditors.LabelControl labelAddress4;
        private System.Windows.Forms.Label labelBadDebtRecovery;
        private System.Windows.Forms.Label labelCancelled;
        private DevExpress.XtraEditors.LabelControl labelCompanyName;
        private System.Windows.Forms.Label labelCurrencyCode;
        private System.Windows.Forms.Label labelOfLocalTax;
        private System.Windows.Forms.Label labelOfTax;
        private System.Windows.Forms.Label labelPastInvoice;
        private System.Windows.Forms.Label labelTaxCurrency;
        private System.Windows.Forms.Label labelToTaxCurrency;
        private System.Windows.Forms.Label labelToTaxCurrencyRate;
        private System.Windows.Forms.Label lblBadDebt;
        private System.Windows.Forms.Label lblDocDate2Display;
        private System.Windows.Forms.Label lblTaxDateDisplay;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAgent;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCreditorCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyRate;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDisplayTerm;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDocNoFormat;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditJournalType;
        private CYDETOR.Controls.MemoEdit memoEditNote;
        private CYDETOR.Controls.Navigator navigator1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelBadDebtRecovery;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Panel panelCurrency;
        private System.Windows.Forms.Panel panelGridButtons;
        private System.Windows.Forms.Panel panelLocalFigures;
        private System.Windows.Forms.Panel panelToTaxCurrencyRate;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPurchaseAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTariffCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditDescription;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnViewBadDebtAPCNSource;
        private DevExpress.XtraEditors.SimpleButton sbtnViewBadDebtJESource;
        private DevExpress.XtraEditors.SimpleButton searchButton;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
        private DevExpress.XtraEditors.SimpleButton simpleButtonChangeLocalNetTotal;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDown;
        private DevExpress.XtraEditors.SimpleButton simpleButtonInsertBefore;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRangeSet;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectAll;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUndo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUp;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageBadDebt;
        private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraEditors.TextEdit textEditCurrencyRate;
        private DevExpress.XtraEditors.MRUEdit textEditDescription;
        /// <summary>
        /// SetWindowCaption reads textEditDocNo to decide between the next possible number and the
        /// saved number.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditDocNo;
        private DevExpress.XtraEditors.TextEdit textEditDueDate;
        private DevExpress.XtraEditors.TextEdit textEditLocalNetTotal;
        private DevExpress.XtraEditors.TextEdit textEditLocalTax;
        private DevExpress.XtraEditors.TextEdit textEditLocalTotal;
        private DevExpress.XtraEditors.TextEdit textEditNetTotal;
        private DevExpress.XtraEditors.TextEdit textEditOutstanding;
        private DevExpress.XtraEditors.TextEdit textEditRefNo2;
        private DevExpress.XtraEditors.TextEdit textEditSupplierInvoiceNo;
        private DevExpress.XtraEditors.TextEdit textEditTax;
        private DevExpress.XtraEditors.TextEdit textEditTaxableAmt;
        private DevExpress.XtraEditors.TextEdit textEditToTaxCurrencyRate;
        private DevExpress.XtraEditors.TextEdit textEditTotal;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.SimpleButton viewSourceButton;

        /// <summary>
        /// The invoice being shown. SetWindowCaption reads its DocDate for the number preview and
        /// its company profile for the title.
        /// </summary>
        private APInvoiceEntity myInvoice;
        /// <summary>
        /// Assigned first in the constructor, before InitializeComponent, so the memo editor,
        /// StartForm and InitForm can all use it.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// The window's current mode. LogActivity uses it to pick the log message and
        /// SetWindowCaption to pick the title.
        /// </summary>
        private APInvoiceFormAction myFormAction;
        private FormAPInvoiceEditOption myEditOption;
        /// <summary>
        /// Fetched once per window in the constructor through FiscalYear.GetOrCreate.
        /// </summary>
        private FiscalYear myFiscalYear;
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        /// <summary>
        /// Created in InitForm, tying the description editor's drop-down to the A/P invoice
        /// description MRU list.
        /// </summary>
        private MRUHelper myMRUHelper;
        /// <summary>
        /// Holds the very delegate instance InitForm registers with the module controller, with
        /// SetModuleFeature as its target.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Created in the constructor and set up on gridView1 once InitializeComponent has built
        /// the grid.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        private PurchaseCurrencyLookupEditBuilder myCurrencyLookupEdit;
        private bool myFormLoading;
        private bool myFormDeactivated;
        private bool mySaveKIV;
        /// <summary>
        /// These three are read in InitForm right after CustomizeGridLayout is built over
        /// gridView1, so they hold the indexes as that layout step leaves them, not the designer's.
        /// </summary>
        private int myToAccountRateVisibleIndex;
        private int myProjNoVisibleIndex;
        private int myDeptNoVisibleIndex;

        /// <summary>
        /// Opens with a default FormAPInvoiceEditOption, so callers that pass no option get the
        /// same path as the four-argument constructor.
        /// </summary>
        public FormAPInvoiceEdit(APInvoiceFormAction action, APInvoiceEntity invoice, DBSetting dbSetting)
            : this(action, invoice, dbSetting, new FormAPInvoiceEditOption())
        {
        }

        /// <summary>
        /// Throws ArgumentNullException for a null invoice, setting or option before any control
        /// exists. The setting and fiscal year come first, then the designer controls, then the
        /// memo's setting and the grid mouse helper, which both need the controls. StartForm runs
        /// last, with everything in place.
        /// </summary>
        public FormAPInvoiceEdit(APInvoiceFormAction action, APInvoiceEntity invoice, DBSetting dbSetting, FormAPInvoiceEditOption editOption)
        {
            if (invoice == null)
                throw new ArgumentNullException("invoice");
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            if (editOption == null)
                throw new ArgumentNullException("editOption");
            myDBSetting = dbSetting;
            myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            InitializeComponent();
            // Runs immediately after InitializeComponent, over the fully built control tree.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.memoEditNote.SetDBSetting(myDBSetting);
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gridView1);
            StartForm(action, invoice, dbSetting, editOption);
        }

        /// <summary>
        /// Runs once on Load: the grid layout, the description's MRU list, the lookups, the field
        /// formats and the licence-module listener. StartForm has bound the invoice already.
        /// </summary>
        private void InitForm()
        {
            // Any exception here shows its message, sets DialogResult to Abort and closes the
            // window, so a caller using ShowDialog sees Abort instead of a half set up form.
            try
            {
                this.Tag = new MyFilterOption();
                new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
                // Must follow the CustomizeGridLayout line, so that the saved indexes come from
                // the layout that call leaves.
                myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
                myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
                myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
                // The MRU list is keyed by the A/P invoice description constant and attached to
                // the description editor's properties, so earlier entries come back in its list.
                myMRUHelper = MRUHelper.Create(myDBSetting, CYDETOR.TelroNex.Const.MRUConst.APInvoiceDescription, textEditDescription.Properties);
                InitLookupEdits();

                // Each AddField pairs a column name with a format kind, and InitControls then
                // applies them across the form's controls. All three rates share the
                // "CurrencyRate" format, and DocDate uses "Date2" while DueDate uses "Date". A new
                // bound field gets no format unless it is added before InitControls.
                FormControlUtil fieldSetup = new FormControlUtil(myDBSetting);
                fieldSetup.AddField("CurrencyRate", "CurrencyRate");
                fieldSetup.AddField("ToTaxCurrencyRate", "CurrencyRate");
                fieldSetup.AddField("ToAccountRate", "CurrencyRate");
                fieldSetup.AddField("DocDate", "Date2");
                fieldSetup.AddField("DueDate", "Date");
                fieldSetup.AddField("Amount", "Currency");
                fieldSetup.AddField("TaxableAmt", "Currency");
                fieldSetup.AddField("Tax", "Currency");
                fieldSetup.AddField("NetTotal", "Currency");
                fieldSetup.AddField("LocalNetTotal", "Currency");
                fieldSetup.AddField("TaxRate", "Percent");
                fieldSetup.InitControls(this);

                // The listener is registered last, so if an earlier step throws, it is never
                // added.
                myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
                // Registered on the module controller from ModuleControl.GetOrCreate for this
                // window's database setting.
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                this.Close();
            }
        }

        /// <summary>Records opening a saved invoice: Edit and View are logged, New is not.</summary>
        private void LogActivity(DBSetting dbSetting, APInvoiceEntity invoice)
        {
            // Both entries use the "PB" document type, the invoice's DocKey, 0 and an empty last
            // argument. They differ only in the string id, which is formatted with the login user
            // ID and the document number.
            if (myFormAction == APInvoiceFormAction.Edit)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "PB", invoice.DocKey, 0, Localizer.GetString(APInvoiceString.ViewAPInvoiceInEditMode, invoice.UserAuthentication.LoginUserID, invoice.DocNo.ToString()), "");
            else if (myFormAction == APInvoiceFormAction.View)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "PB", invoice.DocKey, 0, Localizer.GetString(APInvoiceString.ViewAPInvoice, invoice.UserAuthentication.LoginUserID, invoice.DocNo.ToString()), "");
        }

        /// <summary>
        /// The title: the mode, then the next possible number (for "&lt;&lt;New&gt;&gt;") or the
        /// document number, then company, product and version, as the credit note window builds it.
        /// </summary>
        private void SetWindowCaption()
        {
            // An action other than New, Edit or View leaves the mode part empty, and the rest of
            // the title is still built.
            string caption = "";
            switch (myFormAction)
            {
                case APInvoiceFormAction.New:
                    caption = Localizer.GetString(ARAPStringId.Code_NewAPInvoiceEntry);
                    break;
                case APInvoiceFormAction.Edit:
                    caption = Localizer.GetString(ARAPStringId.Code_EditAPInvoiceEntry);
                    break;
                case APInvoiceFormAction.View:
                    caption = Localizer.GetString(ARAPStringId.Code_ViewAPInvoiceEntry);
                    break;
            }
            // The comparison ignores case. When the box shows "<<New>>", the numbering is asked
            // for the next "PB" number under the format chosen in lookUpEditDocNoFormat and the
            // invoice's DocDate, and that number only goes into the title.
            if (string.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
            {
                string result = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).GetDocumentNo("PB", lookUpEditDocNoFormat.Text, myInvoice.DocDate);
                caption = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, caption, result);
            }
            else if (textEditDocNo.Text.Length > 0)
                caption = caption + " - [" + textEditDocNo.Text + "]";
            // Gives "<mode part> - <company name with remark> - <product name> (Ver:
            // <major.minor>)", with the product name from the current OEM entry and the version
            // from ProductVersion.
            caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myInvoice.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            // The caption passes through FormHelper.SetUniqueWindowCaption together with this
            // form, and the window title is set to what it returns.
            this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(caption, this);
        }
    }
}
