/*
 * Builds the A/P deposit entry form: it binds one APDeposit's master row to header, creditor,
 * refund, forfeit and note editors, and shows its detail and refund tables in two grids.
 * SetAPDeposit is the central step and runs from the constructor and from StartForm, so one form
 * instance can be pointed at another deposit. It subscribes the form to the deposit's rate-toggle
 * and tax-confirmation events and sets which columns and buttons the login user may edit or use.
 * It also starts the auto-save timer, then hands the header panel, grid and tab control to the
 * deposit's script. Viewing or editing an existing deposit is written to the activity log.
 */
namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.DragDrop;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class FormAPDepositEntry : XtraForm
    {
        /// <summary>
        /// The deposit being edited; it is assigned only in SetAPDeposit, and LogActivity reads the
        /// login user ID through it, so it must be set before any logging.
        /// </summary>
        private APDeposit myAPDeposit;
        /// <summary>
        /// Database connection settings; SetAPDeposit uses them for the registry read and UDF
        /// setup, so they must be assigned before it runs.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Loaded once in the constructor with GetOrCreate for the connection it was given;
        /// StartForm does not reload it.
        /// </summary>
        protected GeneralSetting myGeneralSetting;
        private ModuleControllerListenerDelegate myModuleDelegate;
        private DataSet myLastDragDataSet;
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        /// <summary>
        /// Created by InitMRUHelper against the description editor's properties, so it needs
        /// InitializeComponent to have run first.
        /// </summary>
        private MRUHelper myMRUHelper;
        private UndoManager myRefundRecordUndo;
        private DocumentCarrier myDropDocCarrier;
        private bool myFromPaymentMethodPopup;
        private bool myFromPaymentMethod2Popup;
        private bool myCanDrag;
        private bool myHasDeactivated;
        private int myColToBankRateVisibleIndex;
        private int myColToBankRate1VisibleIndex;
        private CustomizeGridLayout myGridLayout;
        private int myInProcessTempDocument;
        /// <summary>
        /// Cleared to false each time a different deposit is loaded.
        /// </summary>
        private bool mySaveInKIV;
        /// <summary>
        /// Cleared to false each time a different deposit is loaded, so a click recorded for one
        /// document never carries over to the next.
        /// </summary>
        private bool IsForfeitedRefundClick;
        private int myColBankChargeProjNoVisibleIndex;
        private int myColBankChargeDeptNoVisibleIndex;
        private int myColBankChargeProjNo1VisibleIndex;
        private int myColBankChargeDeptNo1VisibleIndex;
        private int myColBankChargeTaxTypeVisibleIndex;
        private int myColBankChargeTaxVisibleIndex;
        private int myColBankChargeTaxRefNoVisibleIndex;
        private int myColBankChargeTaxType1VisibleIndex;
        private int myColBankChargeTax1VisibleIndex;
        private int myColBankChargeTaxRefNo1VisibleIndex;
        /// <summary>
        /// Supplies ShowProceedNewDeposit, which SetAPDeposit reads; the constructor stores it
        /// before anything else uses it.
        /// </summary>
        private FormAPDepositEditOption myEditOption;
        private IContainer components;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private CYDETOR.Controls.Navigator navigator;
        private Bar bar1;
        private BarButtonItem barBtnSaveInKIV;
        private BarButtonItem barBtnViewPostingDetails;
        private BarButtonItem barItemCopyFrom;
        private BarButtonItem barItemCopySelectedDetails;
        private BarButtonItem barItemCopyTo;
        private BarButtonItem barItemCopyWholeDocument;
        private BarButtonItem barItemPasteItemDetailOnly;
        private BarButtonItem barItemPasteWholeDocument;
        private BarButtonItem iEditMRU;
        private BarButtonItem iUndoMaster;
        /// <summary>
        /// Toggle for the returned-cheque columns in both grids; SetAPDeposit forces it on when any
        /// row already uses a returned cheque.
        /// </summary>
        private BarCheckItem barShowRCHQCols;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private BarSubItem barSubItem1;
        private BarSubItem barSubItem2;
        private BarSubItem barSubItem3;
        /// <summary>
        /// Offered only for new deposits; its starting state comes from the saved user setting
        /// loaded in the constructor.
        /// </summary>
        private CheckEdit chkedtNextRecord;
        private DateEdit dateEdtDate;
        private DateEdit dtedtForfeitedDate;
        private DateEdit dtedtRefundDate;
        private LookUpEdit leCreditorCode;
        private LookUpEdit leCurrencyCode;
        private LookUpEdit leDeptNo;
        private LookUpEdit leForfeitAcc;
        private LookUpEdit lePaymentMethod;
        private LookUpEdit leProjNo;
        private MRUEdit mruEdtDescription;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private PanelControl panelFooter;
        private PanelControl panelForfeited;
        private PanelControl panelHeader;
        private PanelControl panelInsertButton;
        private PanelControl panelRefund;
        private RepositoryItemCheckEdit repositoryItemCheckEditIsRChq;
        private RepositoryItemCheckEdit repositoryItemCheckEditIsRetChq;
        private RepositoryItemLookUpEdit repositoryItemBankCashLookUpEdit;
        private RepositoryItemLookUpEdit repositoryItemBankCashLookUpEdit2;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeDeptNo;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeDeptNo1;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeProjNo;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeProjNo1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnCancelDoc;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnEdit;
        private SimpleButton btnForfeitedRefund;
        private SimpleButton sbtnAddDTL;
        private SimpleButton sbtnAddRefund;
        private SimpleButton sbtnDeleteDTL;
        private SimpleButton sbtnDeleteRefund;
        private SimpleButton sbtnDown;
        private SimpleButton sbtnFindCreditor;
        private SimpleButton sbtnInsertBefore;
        private SimpleButton sbtnSave;
        private SimpleButton sbtnSavePreview;
        private SimpleButton sbtnSavePrint;
        private SimpleButton sbtnUndo;
        private SimpleButton sbtnUndoRefund;
        private SimpleButton sbtnUp;
        private TextEdit txtedtAdd1;
        private TextEdit txtedtAdd2;
        private TextEdit txtedtAdd3;
        private TextEdit txtedtAdd4;
        private TextEdit txtEdtAPDepositNo;
        private TextEdit txtedtAttention;
        private TextEdit txtedtCreditorName;
        private TextEdit txtedtFax;
        private TextEdit txtedtForfeitedAmt;
        private TextEdit txtedtPaymentAmt;
        private TextEdit txtedtPhone;
        private TextEdit txtedtRefundAmt;
        private TextEdit txtedtRefundDocNo;
        private TextEdit txtedtRefundName;
        private TextEdit txtedtToDepositRate;
        private TextEdit txtedtToHomeRate;
        private GridColumn colBankCharge;
        private GridColumn colBankCharge1;
        private GridColumn colBankChargeDeptNo;
        private GridColumn colBankChargeDeptNo1;
        private GridColumn colBankChargeProjNo;
        private GridColumn colBankChargeProjNo1;
        private GridColumn colChequeNo;
        private GridColumn colChequeNo1;
        private GridColumn colFloatDay;
        private GridColumn colFloatDay1;
        private GridColumn colIsRCHQ;
        private GridColumn colIsRCHQ1;
        private GridColumn colPaymentAmt;
        private GridColumn colPaymentAmt1;
        private GridColumn colPaymentBy;
        private GridColumn colPaymentBy1;
        private GridColumn colPaymentMethod;
        private GridColumn colPaymentMethod1;
        private GridColumn colRCHQDate;
        private GridColumn colRCHQDate1;
        private GridColumn colSeq;
        private GridColumn colSeq1;
        private GridColumn colToBankRate;
        private GridColumn colToBankRate1;
        /// <summary>
        /// Shows the deposit's refund table; gridViewRefund displays its rows.
        /// </summary>
        private GridControl gridControlFund;
        /// <summary>
        /// Shows the deposit's detail table; gridViewPayment displays its rows, sorted by Seq.
        /// </summary>
        private GridControl myGridControl;
        private GridView gridViewPayment;
        private GridView gridViewRefund;
        private XtraTabControl tabControl1;
        private XtraTabPage tabPageCreditor;
        private XtraTabPage tabPageExternalLink;
        private XtraTabPage tabPageMain;
        private XtraTabPage tabPageNote;
        private XtraTabPage tabPageRefundForfeited;
        private Label label2;
        private Label label6;
        private Label labelBankBalance;
        private Label labelRefundBankBalance;
        private CheckBox chkboxForfeited;
        private CheckBox chkboxRefund;
        private ImageList imageList1;
        private Label label1;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label21;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label9;
        private Label lblCancelled;
        private Label lblCurrencyCode;
        private Label lblDate;
        private Label lblDepositAmt;
        private Label lblDeptNo;
        private Label lblDescription;
        private Label lblForfeitedAmt;
        private Label lblOutstandingAmt;
        private Label lblProjNo;
        private Label lblRefundAmount;
        private Label lblRefundAmt;
        private Label lblRefundtxt;
        private Label lblStockAdjNo;
        private Label lblToDepositRate;
        private Label lblToHomeRate;
        private Label lblTotal;
        private Label lblTransferAmt;
        private Panel panelAmount;
        /// <summary>
        /// Its interval is set from the auto-save seconds setting and it is enabled whenever a new
        /// deposit is loaded.
        /// </summary>
        private Timer timer1;
        private PreviewButton btnPreview;
        private PrintButton btnPrint;
        private GridColumn colBankChargeTaxType;
        /// <summary>
        /// Editable only for users holding the deposit tax-rate access right; the refund grid's
        /// twin follows the refund right.
        /// </summary>
        private GridColumn colBankChargeTaxRate;
        private GridColumn colBankChargeTax;
        private GridColumn colBankChargeTaxRefNo;
        private GridColumn colBankChargeTaxType1;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeTaxType1;
        private GridColumn colBankChargeTaxRate1;
        private GridColumn colBankChargeTax1;
        private GridColumn colBankChargeTaxRefNo1;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeTaxType;
        private LookUpEdit lookUpEditDocNoFormat;

        /// <summary>
        /// Uses a default FormAPDepositEditOption, so ShowProceedNewDeposit and any other options
        /// take their defaults.
        /// </summary>
        public FormAPDepositEntry(APDeposit apDeposit, DBSetting dbSetting) : this(apDeposit, dbSetting, new FormAPDepositEditOption())
        {
        }

        /// <summary>
        /// Each argument is null-checked before any control is built. The order matters: the edit
        /// option is stored first; InitializeComponent creates the editors that InitMRUHelper and
        /// SetupLookupEdit use; the connection settings must exist before SetAPDeposit reads the
        /// registry; and LogActivity comes last because it reads the login user through
        /// myAPDeposit.
        /// </summary>
        public FormAPDepositEntry(APDeposit apDeposit, DBSetting dbSetting, FormAPDepositEditOption editOption)
        {
            if (apDeposit == null)
            {
                throw new ArgumentNullException("apDeposit");
            }
            if (dbSetting == null)
            {
                throw new ArgumentNullException("dbSetting");
            }
            if (editOption == null)
            {
                throw new ArgumentNullException("editOption");
            }
            this.myEditOption = editOption;
            // Creates every control field; none of the binding or grid setup below works before
            // this call.
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            this.myGeneralSetting = GeneralSetting.GetOrCreate(this.myDBSetting);
            this.InitMRUHelper();
            this.SetupLookupEdit();
            // Binds all editors and grids to the deposit and applies the access rights; the report
            // buttons are set up after it.
            this.SetAPDeposit(apDeposit);
            this.btnPreview.ReportType = "A/P Deposit Document";
            this.btnPreview.SetDBSetting(this.myDBSetting);
            this.btnPrint.ReportType = "A/P Deposit Document";
            this.btnPrint.SetDBSetting(this.myDBSetting);
            this.memoEdtNote.SetDBSetting(this.myDBSetting);
            // Restores the user's last keep-after-save choice; when no setting file exists the
            // cast result is null and the checkbox keeps its designer state.
            APDepositKeepAfterSave save = (APDepositKeepAfterSave) PersistenceUtil.LoadUserSetting("APDepositCondition.setting");
            if (save != null)
            {
                this.chkedtNextRecord.Checked = save.CheckKeepAfterSave;
            }
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "A_P_Deposit_Entry.htm#ap025");
            this.LogActivity(dbSetting, apDeposit);
        }

        /// <summary>
        /// Refreshes the caption only when a detail row's PaymentMethod or Seq changes; edits to
        /// any other column, such as an amount, leave the caption as it is.
        /// </summary>
        private void APDepositDTLTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if ((e.Column.ColumnName == "PaymentMethod") || (e.Column.ColumnName == "Seq"))
            {
                this.SetWindowCaption();
            }
        }

        /// <summary>
        /// Handler for the deposit's ConfirmApplyDefaultTaxCodeEvent: the business object raises
        /// it, and the user's yes or no on the localized prompt becomes the return value that
        /// decides whether the default tax logic is applied.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode() => 
            AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic, new object[0]));

        [StartThreadForm]
        public void StartForm(APDeposit apDeposit, DBSetting dbSetting)
        {
            this.StartForm(apDeposit, dbSetting, new FormAPDepositEditOption());
        }

        /// <summary>
        /// Reuses an open form for another deposit. Options and settings are stored first because
        /// SetAPDeposit reads both. Arguments are not null-checked here. If the same deposit
        /// instance is passed again, SetAPDeposit changes nothing, but the view is still logged.
        /// </summary>
        [StartThreadForm]
        public void StartForm(APDeposit apDeposit, DBSetting dbSetting, FormAPDepositEditOption editOption)
        {
            this.myEditOption = editOption;
            this.myDBSetting = dbSetting;
            this.SetAPDeposit(apDeposit);
            this.LogActivity(dbSetting, apDeposit);
        }

        /// <summary>
        /// Lets the deposit's script adjust the layout by calling its OnFormInitialize(object,
        /// FormInitializeEventArgs) with this form plus the header panel, detail grid and tab
        /// control. It is called last in SetAPDeposit, so the script sees bindings, column rights
        /// and button states already in place. It does nothing when no deposit is set.
        /// </summary>
        private void FormInitialize()
        {
            if (this.myAPDeposit != null)
            {
                FormInitializeEventArgs args = new FormInitializeEventArgs(this.myAPDeposit, this.panelHeader, this.myGridControl, this.tabControl1);
                this.myAPDeposit.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
            }
        }

        private void InitMRUHelper()
        {
            this.myMRUHelper = MRUHelper.Create(this.myDBSetting, 0x74, this.mruEdtDescription.Properties);
        }

        /// <summary>
        /// Writes a log entry only for Edit and View actions; a New deposit or any other action
        /// writes nothing. The localized message is filled with the login user ID and the document
        /// number.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, APDeposit apDeposit)
        {
            if (apDeposit.Action == APDepositAction.Edit)
            {
                Activity.Log(dbSetting, "PS", apDeposit.DocKey, 0L, Localizer.GetString(APDepositString.ViewAPDepositInEditMode, new object[] { this.myAPDeposit.Command.UserAuthentication.LoginUserID, apDeposit.DocNo.ToString() }), string.Empty);
            }
            else if (apDeposit.Action == APDepositAction.View)
            {
                Activity.Log(dbSetting, "PS", apDeposit.DocKey, 0L, Localizer.GetString(APDepositString.ViewAPDeposit, new object[] { this.myAPDeposit.Command.UserAuthentication.LoginUserID, apDeposit.DocNo.ToString() }), string.Empty);
            }
        }

        /// <summary>
        /// Whole setup is skipped when the same instance is passed again, which keeps the event
        /// handlers below from being attached twice to one deposit.
        /// </summary>
        private void SetAPDeposit(APDeposit newAPDeposit)
        {
            if (this.myAPDeposit != newAPDeposit)
            {
                this.myAPDeposit = newAPDeposit;
                // The deposit enables or disables the two exchange-rate editors by raising these
                // events, and ToggleEnableToHomeRate and ToggleEnableToDepositRate apply them.
                this.myAPDeposit.ToggleToHomeRate += new ToggleEnableEventHandler(this.ToggleEnableToHomeRate);
                this.myAPDeposit.ToggleToDepositRate += new ToggleEnableEventHandler(this.ToggleEnableToDepositRate);
                this.myAPDeposit.Action = this.myAPDeposit.Action;
                // Master bindings come before the grid data sources, and the detail column-change
                // handler is attached inside that call.
                this.BindingMasterData();
                this.myGridControl.DataSource = this.myAPDeposit.DataTableDetail;
                this.gridControlFund.DataSource = this.myAPDeposit.DataTableRefund;
                // Keeps payment rows shown in Seq order, so a renumbered row moves to its new
                // place.
                this.gridViewPayment.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                // The proceed-to-next-record option appears only when creating a deposit and the
                // edit option allows it; for Edit or View it stays hidden.
                this.chkedtNextRecord.Visible = (this.myAPDeposit.Action == APDepositAction.New) && this.myEditOption.ShowProceedNewDeposit;
                this.IsForfeitedRefundClick = false;
                // State, lookups and undo managers are reset after the data sources are set, so
                // they work on the new deposit's tables.
                this.SetControlState();
                this.RefreshLookupEdit();
                this.InitUndoManager();
                this.myAPDeposit.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(this.ConfirmApplyDefaultTaxCode);
                // The tax-transaction confirmation handler is attached to the command only when
                // none exists yet, so a command shared by several forms gets just one prompt.
                if (!this.myAPDeposit.Command.IsConfirmChangeTaxTransFormEventExist())
                {
                    this.myAPDeposit.Command.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                }
                // Detail rows are checked first, then refund rows. Example: no detail row has
                // IsRCHQ 'T' but one refund row does; the refund match forces the columns on. Only
                // when neither table has such a row does the registry default decide.
                DataRow[] rowArray = this.myAPDeposit.DataTableDetail.Select("IsRCHQ = 'T'");
                if ((rowArray == null) || (rowArray.Length == 0))
                {
                    rowArray = this.myAPDeposit.DataTableRefund.Select("IsRCHQ = 'T'");
                }
                if ((rowArray == null) || (rowArray.Length == 0))
                {
                    DBRegistry registry = DBRegistry.Create(this.myDBSetting);
                    CYDETOR.TelroNex.RegistryID.Misc.ShowRCHQCols regID = new CYDETOR.TelroNex.RegistryID.Misc.ShowRCHQCols();
                    this.barShowRCHQCols.Checked = registry.GetBoolean(regID);
                }
                else
                {
                    this.barShowRCHQCols.Checked = true;
                }
                // Applies the chosen visibility to the returned-cheque columns.
                this.ShowRCHQCols(this.barShowRCHQCols.Checked);
                UDFUtil udfUtil = new UDFUtil(this.myDBSetting);
                // User-defined fields are added to the payment grid and to the tab control for the
                // master table.
                udfUtil.SetupGrid(this.gridViewPayment, "APDepositDTL");
                udfUtil.SetupTabControl(this.tabControl1, "APDeposit", this.myAPDeposit.DataTableMaster);
                // Looks up the two access rights once and reuses them for the rate and type
                // columns below.
                bool canModifyDepositTaxRate = this.myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.TaxModule_AP_Deposit_AllowModifyTaxRate.ToString());
                bool canModifyRefundTaxRate = this.myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.TaxModule_APDepositRefund_AllowModifyTaxRate.ToString());
                this.colBankChargeTaxRate.OptionsColumn.AllowEdit = canModifyDepositTaxRate;
                this.colBankChargeTaxRate1.OptionsColumn.AllowEdit = canModifyRefundTaxRate;
                // A deposit tax type is editable only when the deposit allows running the tax type
                // and the user also holds the rate right.
                this.colBankChargeTaxType.OptionsColumn.AllowEdit = this.myAPDeposit.IsAllowRunTaxType && canModifyDepositTaxRate;
                this.colBankChargeTaxType1.OptionsColumn.AllowEdit = this.myAPDeposit.IsAllowRunRefundTaxType && canModifyDepositTaxRate;
                this.mySaveInKIV = false;
                // AutoSaveSeconds is given in seconds and Timer.Interval in milliseconds; for
                // example 30 seconds becomes 30 * 1000 = 30000.
                this.timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 0x3e8;
                this.timer1.Enabled = true;
                // Save-and-preview and save-and-print are enabled separately, each from its own
                // report access right.
                this.sbtnSavePreview.Enabled = this.myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PREVIEW");
                this.sbtnSavePrint.Enabled = this.myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PRINT");
                this.FormInitialize();
            }
        }

        private void ToggleEnableToDepositRate(bool enable)
        {
            this.txtedtToDepositRate.Enabled = enable;
        }

        private void ToggleEnableToHomeRate(bool enable)
        {
            this.txtedtToHomeRate.Enabled = enable;
        }

        /// <summary>
        /// Binds each master-row column to its editor's EditValue; the note binds to the memo's rtf
        /// property, the external links to Links, and the summary labels to Text.
        /// </summary>
        private void BindingMasterData()
        {
            // Runs before the Add calls because this method repeats for every new deposit, and
            // WinForms throws when a control property gets a second binding.
            ControlsHelper.ClearDataBinding(base.Controls);
            this.txtEdtAPDepositNo.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "DocNo"));
            this.mruEdtDescription.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "Description"));
            this.leCreditorCode.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "CreditorCode"));
            this.txtedtCreditorName.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "CreditorName"));
            this.txtedtAdd1.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "InvAddr1"));
            this.txtedtAdd2.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "InvAddr2"));
            this.txtedtAdd3.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "InvAddr3"));
            this.txtedtAdd4.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "InvAddr4"));
            this.txtedtPhone.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "Phone1"));
            this.txtedtFax.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "Fax1"));
            this.txtedtAttention.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "Attention"));
            this.leProjNo.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "ProjNo"));
            this.leDeptNo.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "DeptNo"));
            this.leCurrencyCode.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "CurrencyCode"));
            this.lePaymentMethod.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "DepositPaymentMethod"));
            this.txtedtToHomeRate.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "ToHomeRate"));
            this.txtedtToDepositRate.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "ToDepositRate"));
            this.txtedtForfeitedAmt.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "ForfeitedAmt"));
            this.dtedtForfeitedDate.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "ForfeitedDate"));
            this.txtedtRefundDocNo.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "RefundDocNo"));
            this.txtedtRefundName.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "RefundName"));
            this.txtedtRefundAmt.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "RefundAmt"));
            this.dtedtRefundDate.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "RefundDate"));
            this.txtedtPaymentAmt.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "PaymentAmt"));
            this.memoEdtNote.DataBindings.Add(new Binding("rtf", this.myAPDeposit.DataTableMaster, "Note"));
            this.leForfeitAcc.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "ForfeitedAccNo"));
            this.dateEdtDate.DataBindings.Add(new Binding("EditValue", this.myAPDeposit.DataTableMaster, "DocDate"));
            this.externalLinkBox1.DataBindings.Add(new Binding("Links", this.myAPDeposit.DataTableMaster, "ExternalLink"));
            // PaymentAmt is bound both to the amount editor and to this label, so the summary
            // figure follows the edited amount.
            this.lblDepositAmt.DataBindings.Add(new Binding("Text", this.myAPDeposit.DataTableMaster, "PaymentAmt"));
            this.lblTransferAmt.DataBindings.Add(new Binding("Text", this.myAPDeposit.DataTableMaster, "TransferedAmt"));
            this.lblRefundAmt.DataBindings.Add(new Binding("Text", this.myAPDeposit.DataTableMaster, "RefundAmt"));
            this.lblForfeitedAmt.DataBindings.Add(new Binding("Text", this.myAPDeposit.DataTableMaster, "ForfeitedAmt"));
            this.lblOutstandingAmt.DataBindings.Add(new Binding("Text", this.myAPDeposit.DataTableMaster, "Outstanding"));
            // Links detail edits to the caption refresh in APDepositDTLTable_ColumnChanged.
            this.myAPDeposit.DataTableDetail.ColumnChanged += new DataColumnChangeEventHandler(this.APDepositDTLTable_ColumnChanged);
        }
    }
}
