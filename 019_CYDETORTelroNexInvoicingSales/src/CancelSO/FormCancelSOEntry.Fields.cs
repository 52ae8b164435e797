// The cancel sales order entry's code half that is not part of the project: its fields, its
// constructors and the set-up steps its other halves call (set the document, local settings,
// remarks, tax captions, number formats), written on the pattern of the cash sale and cancel
// purchase order entries.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Application;
using DevExpress.XtraReports.UI;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.DragDrop;
using Navigator = CYDETOR.Controls.Navigator;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public partial class FormCancelSOEntry
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The document on screen; null until SetCancelSO first runs, and replaced only through it.
        /// </summary>
        private CancelSO myCancelSO;
        /// <summary>
        /// Taken from the document in SetCancelSO, so it is null before the first document and
        /// InitTaxType returns early then.
        /// </summary>
        private CancelSOCommand myCancelSOCommand;
        /// <summary>
        /// Made from the database setting in the constructor, independent of which document is
        /// shown.
        /// </summary>
        private CancelSOListingReport myCancelSOListingReport;
        // The document handed to the constructor, set on the form when it loads.
        private CancelSO myPassInCancelSO;
        /// <summary>
        /// Either the one given or a default; only its ShowProceedNewCancelSO is read here, and it
        /// decides whether the keep-new box appears.
        /// </summary>
        private FormCancelSOEditOption myEditOption;
        private BarCheckItem bChkItmCalcDiscountOnUnitPrice;
        private BarButtonItem barBtnItem_ApplyAddress;
        private BarButtonItem barBtnSaveInKIV;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem5;
        private BarCheckItem barChkItmLineByLine_Ver1;
        private BarCheckItem barChkItmLineByLine_Ver2;
        private BarCheckItem barChkItmWholeDocument_Ver1;
        private BarCheckItem barChkItmWholeDocument_Ver2;
        private BarCheckItem barChkItmWholeDocument_Ver3;
        /// <summary>
        /// This and btnPrint get the "Cancel S/O Document" report type and the database setting in
        /// the constructor, after InitializeComponent has created them.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private DevExpress.XtraEditors.CalcEdit calcEditCurrencyRate;
        private DevExpress.XtraEditors.CalcEdit calcEditLocalNetTotal;
        private DevExpress.XtraEditors.CalcEdit calcEditNetTotal;
        private DevExpress.XtraEditors.CalcEdit calcEditTax;
        private CalcEdit calcEditTaxableAmt;
        private CalcEdit calcEditToTaxCurrencyRate;
        private DevExpress.XtraEditors.CalcEdit calcEditTotal;
        /// <summary>
        /// Shown only for new documents when the edit option allows it; its ticked state is kept
        /// per user by SaveLocalSetting and LoadLocalSetting.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtSaveNew;
        private GridColumn colAddToSubTotal;
        private GridColumn colDeptNo;
        private GridColumn colDetailDeptNo;
        private GridColumn colDetailFurtherDescription;
        private GridColumn colDetailPrintOut;
        private GridColumn colDetailProjNo;
        private GridColumn colDetailTaxType;
        private GridColumn colDetailUOM;
        private GridColumn colFurtherDescription;
        private GridColumn colItemCode;
        private GridColumn colLocation;
        private GridColumn colMainItem;
        private GridColumn colPrintOut;
        private GridColumn colProjNo;
        private GridColumn colQty;
        private GridColumn colTaxType;
        private GridColumn colUOM;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private GridControl gridControlDetail;
        /// <summary>
        /// Bound through gridControlDetail to the document's detail view, and sorted by Seq when
        /// that column exists.
        /// </summary>
        private GridView gvDetail;
        private GridView gvPackageDetail;
        private BarButtonItem iUndoMaster;
        private System.Windows.Forms.Label labelCaptionFooter1;
        private System.Windows.Forms.Label labelCaptionFooter2;
        private System.Windows.Forms.Label labelCaptionFooter3;
        private System.Windows.Forms.Label labelParamCaption1;
        private System.Windows.Forms.Label labelParamCaption2;
        private System.Windows.Forms.Label labelParamCaption3;
        private Label labelTaxRateFooter1;
        private Label labelTaxRateFooter2;
        private Label labelTaxRateFooter3;
        private System.Windows.Forms.Label labelTaxTypeFooter1;
        private System.Windows.Forms.Label labelTaxTypeFooter2;
        private System.Windows.Forms.Label labelTaxTypeFooter3;
        private System.Windows.Forms.Label lblCancelled;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAgent;
        private LookUpEdit lookUpEditCurrency;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDebtorCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDisplayTerm;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_Branch;
        private LookUpEdit lookUpEdit_SalesLocation;
        /// <summary>
        /// Each of the three footer tax type lookups, with its labels and rate box, is shown only
        /// when the command uses tax types.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxTypeFooter1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxTypeFooter2;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxTypeFooter3;
        /// <summary>
        /// Cleared on every document switch before SetDocNoFormatName sets it from the new
        /// document.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
        private CYDETOR.Controls.MemoEdit memoEditNote;
        private DevExpress.XtraEditors.MRUEdit mruEditDescription;
        private bool myAllowDifferentGSTCurrencyRate;
        private BranchAddressLookupEditBuilder myBranchAddressLookupEdit;
        private bool myCanDrag;
        private int myColDeptNoVisibleIndex;
        private int myColLocationVisibleIndex;
        private int myColProjNoVisibleIndex;
        /// <summary>
        /// This, myDecimalSetting and myUserAuthentication are all made from myDBSetting in the
        /// constructor.
        /// </summary>
        private DBRegistry myDBReg;
        /// <summary>
        /// Read from the document's command in the constructor; the other per-database objects are
        /// built from it.
        /// </summary>
        private DBSetting myDBSetting;
        private DecimalSetting myDecimalSetting;
        private UndoManager myDetailRecordUndo;
        private int myDisableAutoSaveCounter;
        private System.Collections.Hashtable myDisplayColumnsHashTable;
        private DocumentCarrier myDocCarrier;
        private bool myFilterByLocation;
        /// <summary>
        /// Rebuilt for each document with that document and gvDetail, and also stored in the form's
        /// Tag.
        /// </summary>
        private MyFilterOption myFilterOption;
        private FormFontStylePreview myFontStylePreviewForm;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;
        private bool myHasClosed;
        private bool myHasDeactivated;
        private bool myHasUnlinkLookupEditEventHandlers;
        private bool myInFormLoading;
        private int myInProcessTempDocument;
        /// <summary>
        /// Copied from the document each time SetCancelSO runs.
        /// </summary>
        private bool myIsAllowRunTaxType;
        private bool myIsFinishLoadForm;
        private bool myIsGetItemData;
        /// <summary>
        /// Set only by SetModuleFeature from the item package module.
        /// </summary>
        private bool myIsItemPackageEnable;
        private DataSet myLastDragDataSet;
        private bool myLastValidationSuccess;
        /// <summary>
        /// This and myMRUHelperRef are saved by SaveMRUHelper only when they are not null.
        /// </summary>
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperDescription;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperRef;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperRemark1;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperRemark2;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperRemark3;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperRemark4;
        private UndoManager myMasterRecordUndo;
        private System.Collections.Hashtable myNoCustomDrawCellColumnsHashTable;
        private UndoManager myPackageDetailRecordUndo;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myPackageGridLayout;
        private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEditBuilder;
        private SalesCurrencyLookupEditBuilder mySalesCurrencyLookupEditBuilder;
        /// <summary>
        /// Reset to false whenever a document is set.
        /// </summary>
        private bool mySaveInKIV;
        /// <summary>
        /// The form-level script object named "CancelSOEditForm"; at the end of SetCancelSO its
        /// OnDataBinding runs before the document's own script.
        /// </summary>
        private ScriptObject myScriptObject;
        private bool mySkipExecuteFormActivated;
        private decimal myTotalOfDiscountAmt;
        private decimal myTotalOfFOCQty;
        private decimal myTotalOfLocalSubTotal;
        private decimal myTotalOfLocalTax;
        private decimal myTotalOfLocalTotalCost;
        private decimal myTotalOfQty;
        private decimal myTotalOfSmallestQty;
        private decimal myTotalOfSubTotal;
        private decimal myTotalOfSubTotalExTax;
        private decimal myTotalOfSubTotalWithTax;
        private decimal myTotalOfTax;
        private decimal myTotalOfTaxableAmt;
        private UserAuthentication myUserAuthentication;
        private Navigator navigator1;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelFooter1;
        private DevExpress.XtraEditors.PanelControl panelFooter2;
        private DevExpress.XtraEditors.PanelControl panelFooter3;
        private DevExpress.XtraEditors.PanelControl panelFooter4_Tax;
        private DevExpress.XtraEditors.PanelControl panelFooter_Parent;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.PanelControl panelNetTotal;
        private PanelControl panelToTaxCurrencyRate;
        private DevExpress.XtraEditors.PanelControl panelTotal;
        private RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
        private RepositoryItemCheckEdit repItemCkEdt_General;
        private RepositoryItemLookUpEdit repItemLkEdt_DeptNo;
        private RepositoryItemLookUpEdit repItemLkEdt_Location;
        private RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private RepositoryItemLookUpEdit repItemLkEdt_TaxType;
        private RepositoryItemLookUpEdit repItemLkEdt_UOM;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private SimpleButton sbtnCancelDoc;
        private SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnFindDebtor;
        private SimpleButton sbtnFontStyle;
        /// <summary>
        /// This, sbtnRightIndent and sbtnFontStyle are shown only when the command uses font styles
        /// in invoicing.
        /// </summary>
        private SimpleButton sbtnLeftIndent;
        private SimpleButton sbtnRightIndent;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo;
        private XtraTabControl tabControl1;
        private XtraTabPage tabPageExtLink;
        private XtraTabPage tabPageMain;
        private XtraTabPage tabPageMoreHeader;
        private XtraTabPage tabPageNote;
        private DevExpress.XtraEditors.TextEdit textEditDebtorName;
        private DevExpress.XtraEditors.TextEdit textEditDocNo;
        private DevExpress.XtraEditors.TextEdit textEditFooter1Param;
        private TextEdit textEditFooter1TaxRate;
        private DevExpress.XtraEditors.TextEdit textEditFooter2Param;
        private TextEdit textEditFooter2TaxRate;
        private DevExpress.XtraEditors.TextEdit textEditFooter3Param;
        private TextEdit textEditFooter3TaxRate;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Uses a default edit option, so the keep-new box follows that option's default
        /// ShowProceedNewCancelSO.
        /// </summary>
        public FormCancelSOEntry(CancelSO cancelSO)
            : this(cancelSO, new FormCancelSOEditOption())
        {
        }

        /// <summary>
        /// Both arguments are required and checked before any control is made.
        /// </summary>
        public FormCancelSOEntry(CancelSO cancelSO, FormCancelSOEditOption editOption)
        {
            if (cancelSO == null)
                throw new ArgumentNullException("cancelSO");
            if (editOption == null)
                throw new ArgumentNullException("editOption");
            myEditOption = editOption;
            // Controls are created here, before btnPreview and btnPrint are configured below; the
            // document is only stored, not yet shown.
            InitializeComponent();
            myPassInCancelSO = cancelSO;
            // The document's Command is cast to InvoicingCommonCommand; a command of any other
            // type throws InvalidCastException here.
            myDBSetting = ((InvoicingCommonCommand)cancelSO.Command).DBSetting;
            myDBReg = DBRegistry.Create(myDBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "CancelSOEditForm");
            myCancelSOListingReport = CancelSOListingReport.Create(myDBSetting);
            btnPreview.ReportType = "Cancel S/O Document";
            btnPreview.SetDBSetting(myDBSetting);
            btnPrint.ReportType = "Cancel S/O Document";
            btnPrint.SetDBSetting(myDBSetting);
            // The handlers are attached once per form, so each fires once per event however many
            // documents are shown.
            Load += new EventHandler(FormCancelSO_Load);
            Activated += new EventHandler(FormCancelSO_Activated);
            Deactivate += new EventHandler(FormCancelSO_Deactivate);
            Closing += new CancelEventHandler(FormCancelSO_Closing);
            KeyDown += new KeyEventHandler(FormCancelSO_KeyDown);
            VisibleChanged += new EventHandler(FormCancelSO_VisibleChanged);
            DragOver += new DragEventHandler(FormCancelSO_DragOver);
            DragDrop += new DragEventHandler(FormCancelSO_DragDrop);
            // Lets the form's KeyDown see keys before the focused control does.
            KeyPreview = true;
        }

        /// <summary>Shows the document: binds its header and lines, sets captions and the state of the controls.</summary>
        private void SetCancelSO(CancelSO cancelSO)
        {
            // Passing the document already shown does nothing, so its bindings and event handler
            // are not added a second time.
            if (myCancelSO == cancelSO)
                return;
            // The old document's handler is removed first, so that document no longer raises this
            // form's over-transfer dialog.
            if (myCancelSO != null)
                UnlinkDelegate();
            luEdtDocNoFormat.EditValue = null;
            myCancelSO = cancelSO;
            // The command comes from the new document, so the tax type and font style settings
            // read below belong to it.
            myCancelSOCommand = myCancelSO.CancelSOCommand;
            // All bindings in the form are dropped, recursively, before new ones are added,
            // because WinForms rejects a second binding to the same EditValue property with an
            // ArgumentException.
            ClearDataBinding(Controls);
            BindMaster(textEditDocNo, "DocNo");
            BindMaster(lookUpEditDebtorCode, "DebtorCode");
            BindMaster(textEditDebtorName, "DebtorName");
            BindMaster(lookUpEditCurrency, "CurrencyCode");
            BindMaster(calcEditCurrencyRate, "CurrencyRate");
            BindMaster(lookUpEditAgent, "SalesAgent");
            BindMaster(mruEditDescription, "Description");
            BindMaster(memoEditNote, "Note");
            gridControlDetail.DataSource = myCancelSO.DataViewDetail;
            if (gvDetail.Columns["Seq"] != null)
                gvDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            // Example: a new document with ShowProceedNewCancelSO true shows the box; an edited
            // document, or a new one with the option false, hides it.
            chkedtSaveNew.Visible = myCancelSO.Action == Action.New && myEditOption.ShowProceedNewCancelSO;
            // These run after the command is set, since InitTaxType reads it.
            InitTaxType();
            SetupFormInterface();
            InitUndoManager();
            // Added once per document; a delegate for the same method and target compares equal,
            // so the removal in UnlinkDelegate matches it.
            myCancelSO.ConfirmOverTransferedQtyEvent += new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            SetDebtorCodeEditable();
            mySaveInKIV = false;
            myFilterOption = new MyFilterOption();
            myFilterOption.Document = myCancelSO;
            myFilterOption.GridView = gvDetail;
            Tag = myFilterOption;
            sbtnLeftIndent.Visible = myCancelSOCommand.UseFontStyleInInvoicing;
            sbtnRightIndent.Visible = myCancelSOCommand.UseFontStyleInInvoicing;
            sbtnFontStyle.Visible = myCancelSOCommand.UseFontStyleInInvoicing;
            SetDocNoFormatName(myCancelSO.DocNoFormatName);
            myIsAllowRunTaxType = myCancelSO.IsAllowRunTaxType;
            // The same event arguments go first to the form's script and then to the document's
            // script, after all binding is done.
            FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, myCancelSO);
            myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
            myCancelSO.ScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Binds the control's EditValue to the master column and silently skips a column the
        /// master table lacks, leaving that control unbound. For example, with no "SalesAgent"
        /// column, lookUpEditAgent shows nothing from the document.
        /// </summary>
        private void BindMaster(Control control, string column)
        {
            if (myCancelSO.DataTableMaster.Columns.Contains(column))
                control.DataBindings.Add("EditValue", myCancelSO.DataTableMaster, column);
        }

        /// <summary>
        /// Needs myCancelSO to be set; SetCancelSO calls it only when it is.
        /// </summary>
        private void UnlinkDelegate()
        {
            myCancelSO.ConfirmOverTransferedQtyEvent -= new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
        }

        /// <summary>Drops the data bindings of the given controls and of the controls inside them.</summary>
        private void ClearDataBinding(System.Collections.IEnumerable controls)
        {
            // Depth first: a control's bindings are cleared, then those of each control inside it,
            // down to the deepest nested one. It takes IEnumerable so that both the form's
            // Controls and each child's collection fit.
            foreach (Control control in controls)
            {
                control.DataBindings.Clear();
                ClearDataBinding(control.Controls);
            }
        }

        /// <summary>Number formats of the amount, quantity, price, rate and date fields.</summary>
        private void InitFormControls()
        {
            // Each AddField pairs a data field name with a format kind such as Quantity,
            // SalesPrice, Currency, CurrencyRate, Date or Percent. InitControls(this) then applies
            // the whole list to this form, so a new amount field needs its own line here.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("SmallestQty", "Quantity");
            formControlUtil.AddField("FOCQty", "Quantity");
            formControlUtil.AddField("UnitPrice", "SalesPrice");
            formControlUtil.AddField("SubTotal", "Currency");
            formControlUtil.AddField("LocalSubTotal", "Currency");
            formControlUtil.AddField("SubTotalExTax", "Currency");
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("Footer1Amt", "Currency");
            formControlUtil.AddField("Footer2Amt", "Currency");
            formControlUtil.AddField("Footer3Amt", "Currency");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("TaxRate", "Percent");
            formControlUtil.AddField("Footer1TaxRate", "Percent");
            formControlUtil.AddField("Footer2TaxRate", "Percent");
            formControlUtil.AddField("Footer3TaxRate", "Percent");
            formControlUtil.InitControls(this);
        }

        /// <summary>Shows the footer tax controls only when tax types are used; nothing before a document is set.</summary>
        private void InitTaxType()
        {
            if (myCancelSOCommand == null)
                return;
            // One flag drives all twelve controls: the type label, type lookup, rate label and
            // rate box of each of the three footers.
            bool useTaxType = myCancelSOCommand.UseTaxType;
            labelTaxTypeFooter1.Visible = useTaxType;
            lookUpEdit_TaxTypeFooter1.Visible = useTaxType;
            labelTaxTypeFooter2.Visible = useTaxType;
            lookUpEdit_TaxTypeFooter2.Visible = useTaxType;
            labelTaxTypeFooter3.Visible = useTaxType;
            lookUpEdit_TaxTypeFooter3.Visible = useTaxType;
            labelTaxRateFooter1.Visible = useTaxType;
            textEditFooter1TaxRate.Visible = useTaxType;
            labelTaxRateFooter2.Visible = useTaxType;
            textEditFooter2TaxRate.Visible = useTaxType;
            labelTaxRateFooter3.Visible = useTaxType;
            textEditFooter3TaxRate.Visible = useTaxType;
        }

        /// <summary>The window state and the keep-after-save choice, per user ("FormCancelSOEntry.setting").</summary>
        private void SaveLocalSetting()
        {
            CancelSOSetting setting = new CancelSOSetting();
            setting.CheckKeepAfterSave = chkedtSaveNew.Checked;
            // Only a maximized window is recorded; a normal or minimized one saves false.
            setting.MaximizeWindow = WindowState == FormWindowState.Maximized;
            PersistenceUtil.SaveUserSetting(setting, "FormCancelSOEntry.setting");
        }

        private void LoadLocalSetting()
        {
            CancelSOSetting setting;
            // Any failure to read, including a stored object of another type that fails the cast,
            // is treated as no setting and leaves the defaults.
            try
            {
                setting = (CancelSOSetting)PersistenceUtil.LoadUserSetting("FormCancelSOEntry.setting");
            }
            catch
            {
                setting = null;
            }
            if (setting != null)
            {
                chkedtSaveNew.Checked = setting.CheckKeepAfterSave;
                // The window is only ever maximized here; a false value leaves the state as it is.
                if (setting.MaximizeWindow)
                    WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>Saves the recent entries of the description box, when its helper was made.</summary>
        private void SaveMRUHelper()
        {
            if (myMRUHelperDescription != null)
                myMRUHelperDescription.SaveMRUItems();
            // myMRUHelperRef is saved in the same way, also only when it was made.
            if (myMRUHelperRef != null)
                myMRUHelperRef.SaveMRUItems();
        }

        /// <summary>
        /// The window has no remark boxes, and no recent-entries list number of its own is in the
        /// tree, so nothing is set up (SaveMRUHelper then has nothing to save).
        /// </summary>
        private void SetupRemark()
        {
        }

        /// <summary>Modules of the account book the window depends on: item packages.</summary>
        private void SetModuleFeature(ModuleController controller)
        {
            // Copied once from the controller; a later change to the module is not seen until this
            // runs again.
            myIsItemPackageEnable = controller.ItemPackage.Enable;
        }
    }
}
