 /*
  * A WinForms editor that creates, edits or views one accounts-receivable payment held in an
  * ARPaymentEntity, built on DevExpress grids and editors. The constructor checks its arguments,
  * stores the payment, database setting, form action and edit options, builds the designer
  * controls and applies access rights to the save-and-report buttons. InitForm then configures the
  * form in a fixed order: grid layouts and registry-driven column visibility, lookups and data
  * binding, value formats, enabling by mode and payment state, the window caption, license
  * listening, the undo baselines, the autosave timer and the script hook. SetWindowCaption reads
  * the visibility of the document-number-format lookup, so InitForm sets that visibility before
  * calling it. Any exception during InitForm aborts and closes the form.
  */
 using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.WithholdingTax;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.TelroNex.XtraUtils;

using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraGrid;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using MRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper;




namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    public partial class FormARPaymentEdit : DevExpress.XtraEditors.XtraForm
    {        
        /// <summary>
        /// The payment being edited; the constructor rejects null, and every later step reads its
        /// settings, access rights, detail table and amounts.
        /// </summary>
        private ARPaymentEntity myPayment;
        /// <summary>
        /// Database setting passed to registry lookups, document numbering, grid layout storage,
        /// licensing and the note, preview and print controls.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Chosen once in the constructor; decides the caption, which activity is logged, whether
        /// SetupControls runs and whether an empty new payment gets a first detail row.
        /// </summary>
        private ARPaymentFormAction myFormAction;

        private bool myDataModified = false;
        private bool myFormLoading = false;

        /// <summary>
        /// DBNull.Value rather than null stands for no selected deposit document.
        /// </summary>
        object mySelectedDepositDocKey = DBNull.Value;
        bool bCustomForm = false;
        private ModuleControllerListenerDelegate myModuleDelegate;

        private int myToBankRateVisibleIndex;
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        /// <summary>
        /// The constructor overwrites this empty default with the local currency code from the
        /// payment's general setting.
        /// </summary>
        private string myDebtorCurrencyCode = "";

        private bool myCancelSave = false;

        private MRUHelper myMRUHelper;

        private bool myFormDeactivated;
        private bool mySaveKIV = false;

        /// <summary>
        /// Created in the constructor for the "ARPayment" script context, before any control
        /// exists; the form-initialize hook below runs through the payment's own ScriptObject
        /// instead.
        /// </summary>
        ScriptObject myScriptObject;

        /// <summary>
        /// This field and the four after it, like myToBankRateVisibleIndex, record a column's
        /// VisibleIndex in InitForm after the grid layouts are customized; a column hidden at that
        /// moment records -1.
        /// </summary>
        private int myBankChargeProjNoVisibleIndex;
        private int myBankChargeDeptNoVisibleIndex;
        private int myBankChargeTaxTypeVisibleIndex;
        private int myBankChargeTaxVisibleIndex;
        private int myBankChargeTaxRefNoVisibleIndex;
        private DataTable myKnockOffTable;
        /// <summary>
        /// These two counters start at zero and are not changed anywhere in this file.
        /// </summary>
        private int myDisableColumnChangedCounter = 0;
        private int myDisableUpdateUnappliedAmtCounter = 0;
        private Thread myShowBankBalanceThread;
        private MouseDownHelper myMouseDownHelper;
        private FormARPaymentEditOption myEditOption;
        /// <summary>
        /// -1 means no point-of-sale posting document has been found; InitForm replaces it with the
        /// looked-up key, and only a value above zero counts as found.
        /// </summary>
        private long myPosPostingDocKey = -1;
        /// <summary>
        /// Loaded from the registry in InitForm; false until then.
        /// </summary>
        private bool myUseTodayDate = false;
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
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyFromOtherPayment;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopySelectedDetails;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyToNewPayment;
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
        private DevExpress.XtraEditors.CheckEdit checkEditAfterSave;
        private DevExpress.XtraEditors.DateEdit dateEditDocDate;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDebtorCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDeptNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDocNoFormat;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditProjNo;
        private DevExpress.XtraEditors.MRUEdit textEditDescription;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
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
        private DevExpress.XtraEditors.SimpleButton viewSourceButton;
        private DevExpress.XtraEditors.TextEdit textEditDocNo;
        private DevExpress.XtraEditors.TextEdit textEditDocNo2;
        private DevExpress.XtraEditors.TextEdit textEditToDebtorRate;
        private DevExpress.XtraEditors.TextEdit textEditToHomeRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDiscountDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFloatDay;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIsRCHQ;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKODate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKODiscountAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKONo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOOrgAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOPay;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOSelect;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOWithDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentBy;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRCHQDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSeq;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnToBankRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnWithholdingTax;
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
        private System.Windows.Forms.Label labelBankBalance;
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
        private System.Windows.Forms.Label labelOfRefundAmt;
        private System.Windows.Forms.Label labelOfToDebtorRate;
        private System.Windows.Forms.Label labelOfToHomeRate;
        private System.Windows.Forms.Label labelPastPayment;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelCurrency;
        private System.Windows.Forms.Panel panelGridButtons;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGainLossDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxRefNo;
        private DevExpress.XtraEditors.TextEdit textEditPaymentAmt;
        private DevExpress.XtraEditors.TextEdit textEditRefundAmt;
        private DevExpress.XtraEditors.TextEdit textEditUnappliedAmt;
        private DevExpress.XtraEditors.TextEdit textEditLocalPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBadDebtType;
        private DevExpress.XtraTab.XtraTabPage tabPageGSTPayment;
        private System.Windows.Forms.Panel panelReverseGSTPayment;
        private System.Windows.Forms.Label labelReverseGSTPayment;
        private DevExpress.XtraGrid.GridControl gctrReverseGSTPayment;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReverseGSTPayment;
        private DevExpress.XtraEditors.SimpleButton sbtnViewGSTPaymentJESource;
        private System.Windows.Forms.Label lblGSTPayment;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colReverseGSTPaymentDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnWithholdingTaxDetail;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditWithholdingTaxDetail;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRefreshKnockOffDetails;

        /// <summary>
        /// Convenience overload that passes a default FormARPaymentEditOption, so callers without
        /// options get the same checks and setup as the full constructor.
        /// </summary>
        public FormARPaymentEdit(ARPaymentFormAction action, ARPaymentEntity payment, DBSetting dbSetting)
            : this(action, payment, dbSetting, new FormARPaymentEditOption())
        {
        }
        public FormARPaymentEdit(ARPaymentFormAction action, ARPaymentEntity payment, DBSetting dbSetting,
            FormARPaymentEditOption editOption)
        {
            // All three arguments are checked before anything is stored or any control is built. A
            // null payment or setting would fail further on anyway, and editOption is read later
            // when InitForm decides whether to show the proceed-to-new checkbox.
            if (payment == null) { throw new ArgumentNullException("payment"); }
            if (dbSetting == null) { throw new ArgumentNullException("dbSetting"); }
            if (editOption == null) { throw new ArgumentNullException("editOption"); }

            myFormAction = action;
            myPayment = payment;
            myDBSetting = dbSetting;
            myEditOption = editOption;
            // The debtor currency starts as the local currency; for a foreign-currency debtor it
            // has to be changed after the debtor is known.
            this.myDebtorCurrencyCode = this.myPayment.GeneralSetting.LocalCurrencyCode;

            // The script object is made before InitializeComponent, so it already exists while the
            // designer controls are being built.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARPayment");

            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The note editor and the preview and print buttons each receive the database setting;
            // they need it before they are used, and the designer code cannot supply it.
            this.memoEditNote.SetDBSetting(myDBSetting);
            btnPreview.SetDBSetting(myDBSetting);
            btnPrint.SetDBSetting(myDBSetting);

            // Attaches a context-help topic to the whole form through a new HelpProvider.
            System.Windows.Forms.HelpProvider hp = new System.Windows.Forms.HelpProvider();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(hp, this, "A_R_Receive_Payment.htm#ar013");

            // Only the save-and-preview and save-and-print buttons are enabled by access right
            // here; each depends on its own report right, so a user may have one without the
            // other.
            sbtnSavePreview.Enabled = myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_DOC_REPORT_PRINT");

            // Logged last, after the form is fully constructed.
            this.LogActivity(dbSetting, payment);
        }
        /// <summary>
        /// Writes an activity-stream entry of type "RP" for the payment's DocKey, with a localized
        /// message built from the login user ID and document number. Only Edit and View are logged,
        /// each with its own message; New logs nothing.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, ARPaymentEntity payment)
        {
            if (this.myFormAction == ARPaymentFormAction.Edit)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "RP", payment.DocKey, 0, CYDETOR.Localization.Localizer.GetString(ARPaymentString.ViewARPaymentInEditMode, myPayment.UserAuthentication.LoginUserID, payment.DocNo.ToString()), "");
            else if (this.myFormAction == ARPaymentFormAction.View)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "RP", payment.DocKey, 0, CYDETOR.Localization.Localizer.GetString(ARPaymentString.ViewARPayment, myPayment.UserAuthentication.LoginUserID, payment.DocNo.ToString()), "");
        }

        /// <summary>
        /// Builds the title bar text from the form action, the document number or next possible
        /// number, the company name, the product name and the major.minor version. If the action is
        /// none of the three cases, the caption starts empty.
        /// </summary>
        private void SetWindowCaption()
        {
            string caption = "";
            switch (this.myFormAction)
            {
                case ARPaymentFormAction.New:
                    caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NewARReceivePayment);
                    break;
                case ARPaymentFormAction.Edit:
                    caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_EditARReceivePayment);
                    break;
                case ARPaymentFormAction.View:
                    caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_ViewARReceivePayment);
                    break;
            }

            // A case-insensitive match on the "<<New>>" placeholder means the payment has no
            // number yet, so the caption shows a preview of the next number.
            if (string.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
            {
                // When the user can pick a number format, the preview uses the "OR" numbering with
                // the format text currently chosen and the payment's document date.
                if (lookUpEditDocNoFormat.Visible == true)
                {
                    string no = TelroNex.Document.Document.CreateDocument(this.myDBSetting).GetDocumentNo("OR", lookUpEditDocNoFormat.Text, myPayment.DocDate);
                    caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NextPossibleNo, caption, no);
                }
                else if (gridView1.RowCount > 0)
                {
                    string paymentMethod = gridView1.GetRowCellValue(0, this.gridColumnPaymentMethod).ToString();
                    // The payment method's own numbering is used only when the method is non-empty
                    // and the registry says receipt numbers follow the first payment method.
                    if (paymentMethod.Length > 0 && DBRegistry.Create(myDBSetting).GetBoolean(new ReceiptVoucherNoFollowFirstPaymentMethod()))
                    {
                        string no = TelroNex.Document.Document.CreateDocument(this.myDBSetting).GetDocumentNo(paymentMethod, false, myPayment.DocDate);
                        caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NextPossibleNo, caption, no);
                    }

                    else
                    {
                        // Falls back to "OR" numbering with the lookup's text even though the
                        // lookup is hidden, for example when the first row has no payment method
                        // yet.
                        string no = TelroNex.Document.Document.CreateDocument(this.myDBSetting).GetDocumentNo("OR", lookUpEditDocNoFormat.Text, myPayment.DocDate);
                        caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NextPossibleNo, caption, no);
                    }
                }
            }
            else
            {
                // A saved payment shows its number instead, e.g. a number "R-1" gives the caption
                // "Edit ... - [R-1]"; an empty number adds nothing.
                if (this.textEditDocNo.Text.Length > 0)
                {
                    caption += " - [" + textEditDocNo.Text + "]";
                }
            }


            // Produces "<action text> - <company name with remark> - <product name> (Ver:
            // <major.minor>)", which is then handed to FormHelper.SetUniqueWindowCaption together
            // with this form.
            caption = string.Format("{0} - {1} - {2} (Ver: {3})"
                , caption
                , myPayment.GeneralSetting.CompanyProfile.CompanyNameWithRemark
                , OEM.GetCurrentOEM().ProductName
                , CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            this.Text = FormHelper.SetUniqueWindowCaption(caption, this);
        }

        /// <summary>
        /// Runs the whole setup inside one try block. Any exception in any step shows its message,
        /// sets DialogResult to Abort and closes the form, so a partly initialized form is never
        /// left open.
        /// </summary>
        private void InitForm()
        {
            try
            {
                // Each grid view is registered under this form's Name for saved layout
                // customization, before any column index is recorded below.
                new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
                new CustomizeGridLayout(myDBSetting, this.Name, gridView2);

                DBRegistry registry = DBRegistry.Create(myDBSetting);

                // These registry switches are read once, so a registry change only takes effect
                // the next time the form is opened.
                myUseTodayDate = registry.GetBoolean(new UseTodayDateForDefaultKnockOffDate());
                this.gridColumnPaymentBy.Visible = registry.GetBoolean(new ShowPaymentBy());

                this.gridColumnFloatDay.Visible = registry.GetBoolean(new ShowFloatDay());
                // A chained assignment: the single EnableWithholdingTax value sets the withholding
                // tax column's visibility and whether it and the withholding tax detail column
                // appear in the customization form. The detail column's own visibility is not set
                // here.
                this.gridColumnWithholdingTax.OptionsColumn.ShowInCustomizationForm = this.gridColumnWithholdingTax.Visible =
                    this.gridColumnWithholdingTaxDetail.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new EnableWithholdingTax());

                this.Tag = new MyFilterOption();

                // Positions are taken after layout customization and the withholding tax change,
                // and before FormSettings.Load, so they reflect the layout at that moment.
                this.myToBankRateVisibleIndex = gridColumnToBankRate.VisibleIndex;
                this.myBankChargeProjNoVisibleIndex = this.gridColumnBankChargeProjNo.VisibleIndex;
                this.myBankChargeDeptNoVisibleIndex = this.gridColumnBankChargeDeptNo.VisibleIndex;
                this.myBankChargeTaxTypeVisibleIndex = this.gridColumnBankChargeTaxType.VisibleIndex;
                this.myBankChargeTaxVisibleIndex = this.gridColumnBankChargeTax.VisibleIndex;
                this.myBankChargeTaxRefNoVisibleIndex = this.gridColumnBankChargeTaxRefNo.VisibleIndex;

                // The DocNo change handler is attached here in code, before BindDataControls,
                // rather than in the designer.
                this.textEditDocNo.EditValueChanged += new EventHandler(textEditDocNo_EditValueChanged);
                this.myMRUHelper = MRUHelper.Create(myDBSetting, CYDETOR.TelroNex.Const.MRUConst.ARPaymentDescription, this.textEditDescription.Properties);
                // Lookups are initialized before BindDataControls binds the controls to the
                // payment.
                InitLookupEdits();
                BindDataControls();

                // Maps each data field name to a format category (currency, currency rate, date,
                // percent, integer); InitControls then applies these across the controls of this
                // form. PaymentAmt is registered with the same category both times.
                FormControlUtil fUtil = new FormControlUtil(myDBSetting);
                fUtil.AddField("ToDebtorRate", "CurrencyRate");
                fUtil.AddField("ToHomeRate", "CurrencyRate");
                fUtil.AddField("DocDate", "Date2");
                fUtil.AddField("PaymentAmt", "Currency");
                fUtil.AddField("LocalPaymentAmt", "Currency");
                fUtil.AddField("RefundAmt", "Currency");
                fUtil.AddField("PaymentAmt", "Currency");
                fUtil.AddField("ToBankRate", "CurrencyRate");
                fUtil.AddField("FloatDay", "Integer");
                fUtil.AddField("BankCharge", "Currency");
                fUtil.AddField("BankChargeTaxRate", "Percent");
                fUtil.AddField("BankChargeTax", "Currency");
                fUtil.AddField("RCHQDate", "Date");
                fUtil.AddField("OrgAmt", "Currency");
                fUtil.AddField("Outstanding", "Currency");
                fUtil.AddField("PaidAmt", "Currency");
                fUtil.AddField("DiscountAmt", "Currency");
                fUtil.AddField("DiscountDueDate", "Date");
                fUtil.AddField("DueDate", "Date");
                fUtil.AddField("WithholdingTax", "Currency");
                fUtil.AddField("GainLossDate", "Date2");
                fUtil.AddField("AppliedDocDate", "Date");
                fUtil.InitControls(this);

                // Saved form settings are loaded after the formats are applied; the third argument
                // is passed as false.
                FormUtils.FormSettings.Load("FormARPaymentEdit.setting", this, false);

                // The proceed-to-new checkbox appears only for a new payment, and only when the
                // edit option asks for it.
                bool showProceedNewARReceivePayment = myFormAction == ARPaymentFormAction.New
                    && myEditOption.ShowProceedNewPayment;
                this.checkEditAfterSave.Visible = showProceedNewARReceivePayment;

                // View mode makes the Close button the form's CancelButton, so Esc closes it; in
                // New and Edit the document number is editable only with the edit-document-number
                // right.
                if (this.myFormAction == ARPaymentFormAction.View)
                {
                    SwitchFormMode(FormMode.View);
                    this.CancelButton = this.sbtnClose;
                }
                else
                {
                    textEditDocNo.Enabled = myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_EDIT_DOCNO", false);
                }

                // SetupControls is called only for Edit.
                if (this.myFormAction == ARPaymentFormAction.Edit)
                    SetupControls();

                // The disabling below runs after SwitchFormMode and SetupControls, so these
                // Enabled values are the final ones set in this method. A payment that is already
                // knocked off keeps its debtor, and a refunded payment also keeps its currency,
                // both rates, project and department.
                if (myPayment.KnockOffAmt > 0M)
                    lookUpEditDebtorCode.Enabled = false;

                if (myPayment.RefundAmt > 0M)
                {
                    lookUpEditDebtorCode.Enabled = false;
                    lookUpEditCurrencyCode.Enabled = false;
                    textEditToDebtorRate.Enabled = false;
                    textEditToHomeRate.Enabled = false;
                    lookUpEditProjNo.Enabled = false;
                    lookUpEditDeptNo.Enabled = false;
                }

                // A cancelled payment relabels the cancel button to uncancel and, further down,
                // shows the cancelled label.
                if (myPayment.Cancelled)
                {
                    sbtnCancelDoc.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_UncancelDocument);
                }

                // Past payment takes precedence: a payment flagged as both past and year-to-date
                // shows only the past-payment text.
                if (myPayment.IsPastPayment == true)
                {
                    this.labelPastPayment.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_PastPayment);
                    this.labelPastPayment.Visible = true;
                }
                else if (myPayment.IsYTDPayment == true)
                {
                    this.labelPastPayment.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_YTDPayment);
                    this.labelPastPayment.Visible = true;
                }
                else
                    this.labelPastPayment.Visible = false;

                labelCancelled.Visible = myPayment.Cancelled;

                // The refund label and amount are shown only when the refund is above zero, the
                // same test that locked the header fields above.
                this.labelOfRefundAmt.Visible = myPayment.RefundAmt > 0M;
                this.textEditRefundAmt.Visible = myPayment.RefundAmt > 0M;

                // Because && binds tighter than ||, the source button shows for a non-new payment
                // that has a source type, or whenever a POS posting key above zero is found, even
                // for a new payment.
                myPosPostingDocKey = POSHelper.GetPosPostingDocumentKey(myDBSetting, "RP", myPayment.DocKey);
                this.viewSourceButton.Visible = myFormAction != ARPaymentFormAction.New && myPayment.SourceType.Length > 0
                    || myPosPostingDocKey > 0;

                // The RCHQ columns are shown if any live detail row has IsRCHQ set, otherwise by
                // the registry switch. Deleted rows are skipped because reading a column value
                // from a deleted DataRow throws.
                bool ShowRCHQ = false;
                foreach (DataRow row in myPayment.ARPaymentDTLTable.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        if (CYDETOR.Data.Convert.TextToBoolean(row["IsRCHQ"]))
                        {
                            ShowRCHQ = true;
                            break;
                        }
                    }
                }
                if (!ShowRCHQ)
                    ShowRCHQ = registry.GetBoolean(new ShowRCHQCols());

                this.gridColumnRCHQDate.Visible = this.gridColumnIsRCHQ.Visible = ShowRCHQ;

                // The number-format lookup appears only for a new payment that is not numbered by
                // its first payment method, and only with the edit-document-number right. It must
                // be set before SetWindowCaption, which branches on its Visible value.
                if (this.myFormAction == ARPaymentFormAction.New)
                {
                    if (DBRegistry.Create(myDBSetting).GetBoolean(new ReceiptVoucherNoFollowFirstPaymentMethod()))
                    {
                        this.lookUpEditDocNoFormat.Visible = false;
                    }
                    else
                        lookUpEditDocNoFormat.Visible = myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_EDIT_DOCNO", false);
                }
                else
                {
                    this.lookUpEditDocNoFormat.Visible = false;
                }

                SetWindowCaption();

                // License features are applied once now, and the same handler is registered as a
                // listener so it runs again when module control changes; the delegate is kept in a
                // field.
                SetModuleFeature(LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
                LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

                // Editing the bank charge tax rate needs the change-bank-tax right. Editing the
                // tax type needs the edit-tax right and also the payment's IsAllowRunTaxType flag.
                bool bBankChargeTaxEdit = myPayment.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.ARReceivePaymentEditTax.ToString());
                bool bBankChargeTaxRateEdit = myPayment.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.ARReceivePaymentChangeBankTax.ToString());

                this.gridColumnBankChargeTaxRate.OptionsColumn.AllowEdit = bBankChargeTaxRateEdit;
                this.gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myPayment.IsAllowRunTaxType && bBankChargeTaxEdit;

                // One helper instance is initialized on both the detail grid view and the reverse
                // GST payment view.
                myMouseDownHelper = new MouseDownHelper();
                myMouseDownHelper.Init(this.gridView1);
                myMouseDownHelper.Init(this.gvReverseGSTPayment);

                // A new, non-KIV payment with no detail rows gets one row by simulating the Add
                // button. KeepCurrentChanges is called on the detail undo right after it, and on
                // the master undo in either case, so the form's starting state, including that
                // added row, is kept as current in both undo managers.
                if (myFormAction == ARPaymentFormAction.New && !myPayment.IsKIV)
                {
                    if (myPayment.ARPaymentDTLTable.Rows.Count == 0)
                    {
                        simpleButtonAdd.PerformClick();
                        myDetailRecordUndo.KeepCurrentChanges();
                    }
                    myMasterRecordUndo.KeepCurrentChanges();
                }

                // AutoSaveSeconds is converted to milliseconds, e.g. 60 becomes 60000. A setting
                // of zero or less is an invalid Interval for the WinForms timer and throws, which
                // reaches the catch below.
                timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                // Gives scripts the form, the payment, the header panel, both grids, the tab
                // control and the form action. The method is looked up by the signature (object,
                // FormInitializeEventArgs) and runs after all other setup, so a script sees the
                // configured form.
                if (myPayment != null)
                {
                    FormInitializeEventArgs e = new FormInitializeEventArgs(
                       myPayment,
                        this.panelControl1,
                        this.gridControl1,
                        this.gridControl2,
                        tabControl1,
                        this.myFormAction);
                    myPayment.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
                }
            }
            catch (Exception error)
            {
                // Any failure ends the form; callers can tell from DialogResult.Abort that it did
                // not initialize.
                AppMessage.ShowErrorMessage(this, error.Message);
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                this.Close();
            }
        }
    }
}
