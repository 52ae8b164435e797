/*
 * Provides the window for creating, editing or viewing an AP payment held in an APPaymentEntity.
 * The constructor checks and stores the payment, database setting and edit options, creates a
 * script object, builds the designer controls and logs the open in the activity log. InitForm then
 * sets up the grids, lookups and data bindings, and turns controls on or off according to the form
 * action, registry flags, access rights and the payment's refund, knock-off and cancelled state.
 * It finishes by running the payment script's OnFormInitialize hook. SetWindowCaption builds the
 * title bar text, which for an unsaved document includes the next document number that would be
 * used; it reads the document number text box, the format lookup's visibility and the first detail
 * row, so it must run after those are set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using MRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper;
using MRUType = CYDETOR.TelroNex.Const.MRUConst;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	public partial class FormAPPaymentEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Starts as DBNull.Value rather than null, so it can be assigned straight to a data
        /// column.
        /// </summary>
        object mySelectedDepositDocKey = DBNull.Value;
		APPaymentEntity myPayment;
		CYDETOR.Data.DBSetting myDBSetting;
        APPaymentFormAction myFormAction;
        bool myDataModified = false;
		bool myFormLoading;
        ModuleControllerListenerDelegate myModuleDelegate = null;

        /// <summary>
        /// Holds gridColumnToBankRate's position as it was when InitForm ran, after the saved grid
        /// layout had been applied.
        /// </summary>
        int myToBankRateVisibleIndex;
        /// <summary>
        /// The master and detail undo managers each get a baseline from KeepCurrentChanges in
        /// InitForm when a new payment is opened.
        /// </summary>
        UndoManager myMasterRecordUndo;
        UndoManager myDetailRecordUndo;

        /// <summary>
        /// Set in the constructor to the local currency code from the payment's general setting.
        /// </summary>
        string myCreditorCurrencyCode = "";
        bool myCancelSave = false;
        MRUHelper myMRUHelper = null;
        bool myFormDeactivated = false;
        bool mySaveKIV = false;
        ScriptObject myScriptObject = null;
        /// <summary>
        /// Like myToBankRateVisibleIndex, these five keep the bank charge columns' positions as
        /// they were when InitForm ran.
        /// </summary>
        int myBankChargeProjNoVisibleIndex;
        int myBankChargeDeptNoVisibleIndex;
        int myBankChargeTaxTypeVisibleIndex;
        int myBankChargeTaxVisibleIndex;
        int myBankChargeTaxRefNoVisibleIndex;
        
        private DataTable myKnockOffTable = null;
        int myDisableColumnChangedCounter = 0;
        int myDisableUpdateUnappliedAmtCounter = 0;

        private bool bCustomForm = false;

        System.Threading.Thread myShowBankBalanceThread = null;

        FormAPPaymentEditOption myEditOption;

        /// <summary>
        /// Loaded in InitForm from the UseTodayDateForDefaultKnockOffDate registry flag.
        /// </summary>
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
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCreditorCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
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
        private DevExpress.XtraEditors.TextEdit textEditToCreditorRate;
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
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOSupplierNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOWithDiscount;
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
        private DevExpress.XtraEditors.LabelControl label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.LabelControl label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelCancelled;
        private DevExpress.XtraEditors.LabelControl labelCompanyName;
        private System.Windows.Forms.Label labelCreditorCurrency;
        private System.Windows.Forms.Label labelOfCreditorCurrency;
        private System.Windows.Forms.Label labelOfLocalPaymentAmt;
        private System.Windows.Forms.Label labelOfRefundAmt;
        private System.Windows.Forms.Label labelOfToCreditorRate;
        private System.Windows.Forms.Label labelOfToHomeRate;
        private System.Windows.Forms.Label labelPastPayment;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelCurrency;
        private System.Windows.Forms.Panel panelGridButtons;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGainLossDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxRefNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDueDate;
        private DevExpress.XtraEditors.TextEdit textPaymentAmt;
        private DevExpress.XtraEditors.TextEdit textUnappliedAmt;
        private DevExpress.XtraEditors.TextEdit textLocalPaymentAmt;
        private DevExpress.XtraEditors.TextEdit textRefundAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBadDebtType;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditWithholdingTaxDetail;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRefreshKnockOffDetails;

        /// <summary>
        /// Passes a default FormAPPaymentEditOption to the main constructor, so callers without
        /// options get its defaults, such as its ShowProceedNewPayment value.
        /// </summary>
        public FormAPPaymentEdit(APPaymentFormAction action, APPaymentEntity payment, CYDETOR.Data.DBSetting dbSetting)
            : this(action, payment, dbSetting, new FormAPPaymentEditOption())
        {

        }

        /// <summary>
        /// Attached to gridView1 near the end of InitForm.
        /// </summary>
        MouseDownHelper myMouseDownHelper;

        /// <summary>
        /// A null payment, database setting or edit option throws ArgumentNullException before any
        /// field is set or any control is created.
        /// </summary>
        public FormAPPaymentEdit(APPaymentFormAction action, APPaymentEntity payment, CYDETOR.Data.DBSetting dbSetting, FormAPPaymentEditOption editOption)
        {
            if (payment == null)
                throw new ArgumentNullException("payment");
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            if (editOption == null)
                throw new ArgumentNullException("editOption");

            myFormAction = action;
            myPayment = payment;
            myDBSetting = dbSetting;
            myEditOption = editOption;

            // This default has to be in place before InitializeComponent, because the designer
            // code may raise events that read it.
            myCreditorCurrencyCode = myPayment.GeneralSetting.LocalCurrencyCode;

            // Created before InitializeComponent and stored in its own field; InitForm runs its
            // hook through the payment's ScriptObject instead.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "APPayment");
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // These controls only exist once InitializeComponent has run, which is why the DB
            // setting is passed to them here.
            memoEditNote.SetDBSetting(myDBSetting);
            btnPreview.SetDBSetting(myDBSetting);
            btnPrint.SetDBSetting(myDBSetting);
            
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "A_P_Payment.htm#ap013");
            // Access rights decide whether the save-and-preview and save-and-print buttons start
            // enabled.
            sbtnSavePreview.Enabled = myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_DOC_REPORT_PRINT");

            // Called last, once the payment and form action are stored, since LogActivity reads
            // both.
            LogActivity(dbSetting, payment);
        }



        /// <summary>
        /// Writes an activity entry only for the Edit and View actions; opening a New payment is
        /// not logged. The entry uses the payment's DocKey with detail key 0 and a localized
        /// message built from the login user ID and document number.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, APPaymentEntity payment)
        {
            if (myFormAction == APPaymentFormAction.Edit)
                Activity.Log(dbSetting, "PP", payment.DocKey, 0, CYDETOR.Localization.Localizer.GetString(APPaymentString.ViewAPPaymentInEditMode, this.myPayment.UserAuthentication.LoginUserID, payment.DocNo.ToString()), "");
            else if (myFormAction == APPaymentFormAction.View)
                Activity.Log(dbSetting, "PP", payment.DocKey, 0, CYDETOR.Localization.Localizer.GetString(APPaymentString.ViewAPPayment, this.myPayment.UserAuthentication.LoginUserID, payment.DocNo.ToString()), "");
        }

        /// <summary>
        /// Builds the title bar from a sub caption chosen by the form action, plus either the next
        /// possible document number (for a new document) or the current number in brackets.
        /// </summary>
        private void SetWindowCaption()
        {
            string subCaption = "";

            switch (myFormAction)
            {
                case APPaymentFormAction.New:
                    subCaption = CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_NewAPPayment);
                    break;
                case APPaymentFormAction.Edit:
                    subCaption = CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_EditAPPayment);
                    break;
                case APPaymentFormAction.View:
                    subCaption = CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_ViewAPPayment);
                    break;
            }

            // The case-insensitive compare against "<<New>>" is what marks the document as
            // unsaved, so a next number is shown instead of the text box value.
            if (string.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
            {
                // When the format lookup is visible, the next number comes from the "PV" document
                // type using the chosen format and the payment's DocDate.
                if (lookUpEditDocNoFormat.Visible)
                {
                    string nextDocNo = Document.Document.CreateDocument(this.myDBSetting).GetDocumentNo("PV", this.lookUpEditDocNoFormat.Text, myPayment.DocDate);
                    subCaption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NextPossibleNo, subCaption, nextDocNo);
                }
                else
                {
                    // When the format lookup is hidden and the grid has no rows, no number is
                    // added and the caption is only the action text.
                    if (gridView1.RowCount > 0)
                    {
                        string firstPaymentMethod = gridView1.GetRowCellValue(0, gridColumnPaymentMethod).ToString();
                        // The number follows the first row's payment method only when that method
                        // is not empty and the PaymentVoucherNoFollowFirstPaymentMethod registry
                        // flag is set; otherwise it falls back to the "PV" format.
                        if (firstPaymentMethod.Length > 0 && DBRegistry.Create(this.myDBSetting).GetBoolean(new PaymentVoucherNoFollowFirstPaymentMethod()))
                        {
                            string nextDocNo = Document.Document.CreateDocument(this.myDBSetting).GetDocumentNo(firstPaymentMethod, true, myPayment.DocDate);
                            subCaption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NextPossibleNo, subCaption, nextDocNo);
                        }
                        else
                        {
                            string nextDocNo = Document.Document.CreateDocument(this.myDBSetting).GetDocumentNo("PV", this.lookUpEditDocNoFormat.Text, myPayment.DocDate);
                            subCaption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NextPossibleNo, subCaption, nextDocNo);
                        }
                    }
                }
            }
            else
            {
                if (textEditDocNo.Text.Length > 0)
                    subCaption += " - [" + textEditDocNo.Text + "]";
            }




            // Joins four parts; for example, sub caption S, company C, product P and version V
            // give "S - C - P (Ver: V)".
            string s = String.Format("{0} - {1} - {2} (Ver: {3})"
                , subCaption, myPayment.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            // SetUniqueWindowCaption returns the text that is assigned, so two open windows can
            // end up with different titles.
            this.Text = FormHelper.SetUniqueWindowCaption(s, this);
        }

        /// <summary>
        /// Any exception during setup is caught at the end, shown to the user, and closes the form
        /// with DialogResult.Abort.
        /// </summary>
        private void InitForm()
        {
            try
            {
                // Saved layouts for both grids are applied here, before the column visible indexes
                // below are recorded.
                new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
                new CustomizeGridLayout(myDBSetting, this.Name, gridView2);

                DBRegistry dbReg = DBRegistry.Create(myDBSetting);
                this.myUseTodayDate = dbReg.GetBoolean(new UseTodayDateForDefaultKnockOffDate());


                gridColumnPaymentBy.Visible = dbReg.GetBoolean(new ShowPaymentBy());
                gridColumnFloatDay.Visible = dbReg.GetBoolean(new ShowFloatDay());

                // In this chained assignment, the withholding tax column's visibility and both
                // columns' ShowInCustomizationForm all get the EnableWithholdingTax flag. The
                // detail column's Visible property is not changed here.
                gridColumnWithholdingTax.OptionsColumn.ShowInCustomizationForm = gridColumnWithholdingTaxDetail.OptionsColumn.ShowInCustomizationForm = gridColumnWithholdingTax.Visible = dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.WithholdingTax.EnableWithholdingTax());

                this.Tag = new MyFilterOption();

                // Recorded after the grid layouts load and before FormSettings.Load, so these are
                // the positions from the saved layout.
                myToBankRateVisibleIndex = gridColumnToBankRate.VisibleIndex;

                myBankChargeProjNoVisibleIndex = gridColumnBankChargeProjNo.VisibleIndex;
                myBankChargeDeptNoVisibleIndex = gridColumnBankChargeDeptNo.VisibleIndex;
                myBankChargeTaxTypeVisibleIndex = gridColumnBankChargeTaxType.VisibleIndex;
                myBankChargeTaxVisibleIndex = gridColumnBankChargeTax.VisibleIndex;
                myBankChargeTaxRefNoVisibleIndex = gridColumnBankChargeTaxRefNo.VisibleIndex;

                textEditDocNo.EditValueChanged += new EventHandler(textEditDocNo_EditValueChanged);

                myMRUHelper = MRUHelper.Create(this.myDBSetting, MRUType.APPaymentDescription, textEditDescription.Properties);

                // The lookup edits are built before the controls are bound to the payment.
                InitLookupEdits();

                BindDataControls();

                // Maps data field names to format categories, such as currency, rate, date,
                // integer or percent. InitControls then applies these formats to every matching
                // control on the form.
                FormControlUtil g = new FormControlUtil(myDBSetting);
                g.AddField("ToCreditorRate", "CurrencyRate");
                g.AddField("ToHomeRate", "CurrencyRate");

                g.AddField("DocDate", "Date2");

                
                g.AddField("PaymentAmt", "Currency");
                g.AddField("LocalPaymentAmt", "Currency");
                g.AddField("RefundAmt", "Currency");
                g.AddField("PaymentAmt", "Currency");
                g.AddField("ToBankRate", "CurrencyRate");
                g.AddField("FloatDay", "Integer");
                g.AddField("BankCharge", "Currency");
                g.AddField("BankChargeTaxRate", "Percent");
                g.AddField("BankChargeTax", "Currency");
                g.AddField("RCHQDate", "Date");

                g.AddField("OrgAmt", "Currency");
                g.AddField("Outstanding", "Currency");
                g.AddField("PaidAmt", "Currency");
                g.AddField("DiscountAmt", "Currency");

                g.AddField("DiscountDueDate", "Date");
                g.AddField("DueDate", "Date");

                g.AddField("WithholdingTax", "Currency");
                g.AddField("GainLossDate", "Date2");



                g.InitControls(this);

                // Restores the saved form settings after the field formats are in place.
                FormSettings.Load("FormAPPaymentEdit.setting", this, false);

                // The proceed-to-new-payment check box only appears for a new payment and only
                // when the edit option allows it.
                checkEditAfterSave.Visible = (myFormAction == APPaymentFormAction.New) && myEditOption.ShowProceedNewPayment;

                // In View mode Esc triggers sbtnClose; in any other mode the document number text
                // box is editable only with the AP_PMT_EDIT_DOCNO right.
                if (myFormAction == APPaymentFormAction.View)
                {
                    SwitchFormMode(FormMode.View);
                    this.CancelButton = sbtnClose;
                }
                else
                {
                    textEditDocNo.Enabled = myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT_DOCNO", false);
                }

                // SetupControls runs only for Edit, not for New or View.
                if (myFormAction == APPaymentFormAction.Edit)
                    SetupControls();


                // These checks are independent. Any knock-off locks the creditor, and any refund
                // also locks the currency, both rates, project and department; for example, refund
                // 10 and knock-off 0 still locks all six controls.
                if (myPayment.KnockOffAmt > 0)
                {
                    lookUpEditCreditorCode.Enabled = false;
                }
                if (myPayment.RefundAmt > 0)
                {
                    lookUpEditCreditorCode.Enabled = false;
                    lookUpEditCurrencyCode.Enabled = false;
                    textEditToCreditorRate.Enabled = false;
                    textEditToHomeRate.Enabled = false;
                    lookUpEditProjNo.Enabled = false;
                    lookUpEditDeptNo.Enabled = false;                    
                }
                // A cancelled payment changes the cancel button's caption to the uncancel text.
                if (myPayment.Cancelled)
                {
                    sbtnCancelDoc.Text = CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_UncancelDocument);
                }
                // A past payment takes priority over a YTD payment, so only one label text is
                // shown even if both flags are set.
                if (myPayment.IsPastPayment)
                {
                    labelPastPayment.Text = CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_PastPayment);
                    labelPastPayment.Visible = true;
                }
                else if (myPayment.IsYTDPayment)
                {
                    labelPastPayment.Text = CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.Code_YTDPayment);
                    labelPastPayment.Visible = true;
                }
                else
                {
                    labelPastPayment.Visible = false;
                }

                labelCancelled.Visible = myPayment.Cancelled;

                // The refund label and amount are shown only when the refund is positive; a refund
                // of 0 hides both.
                labelOfRefundAmt.Visible = myPayment.RefundAmt > 0;
                textRefundAmt.Visible = myPayment.RefundAmt > 0;


                // View Source is offered only for documents that already exist and have a
                // non-empty SourceType.
                viewSourceButton.Visible = myFormAction != APPaymentFormAction.New && myPayment.SourceType.Length > 0;


                // The RCHQ columns are shown if any detail row that is not deleted has IsRCHQ set.
                // Deleted rows are skipped because reading their current values throws. If no row
                // is flagged, the ShowRCHQCols registry flag decides.
                bool bRCHqVisible = false;
                foreach (DataRow row in this.myPayment.APPaymentDTLTable.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        if (CYDETOR.Data.Convert.TextToBoolean(row["IsRCHQ"]))
                        {
                            bRCHqVisible = true;
                            break;
                        }
                    }
                }
                if (!bRCHqVisible)
                {
                    bRCHqVisible = DBRegistry.Create(this.myDBSetting).GetBoolean(new ShowRCHQCols());
                }
                gridColumnIsRCHQ.Visible = gridColumnRCHQDate.Visible = bRCHqVisible;







                // The format lookup is only offered for new payments. Even then it is hidden when
                // numbering follows the first payment method, and otherwise needs the
                // AP_PMT_EDIT_DOCNO right.
                if (myFormAction == APPaymentFormAction.New)
                {
                    if (DBRegistry.Create(this.myDBSetting).GetBoolean(new PaymentVoucherNoFollowFirstPaymentMethod()))
                    {
                        this.lookUpEditDocNoFormat.Visible = false;
                    }
                    else
                    {
                        this.lookUpEditDocNoFormat.Visible = myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT_DOCNO", false);
                    }
                }
                else
                {
                    this.lookUpEditDocNoFormat.Visible = false;
                }

                // The caption is built after the format lookup's visibility is settled, because
                // SetWindowCaption chooses its number source from that visibility.
                SetWindowCaption();

                // Module features are applied once now, and the same delegate is registered so
                // later module changes are applied too. The delegate is stored in
                // myModuleDelegate.
                SetModuleFeature(ModuleControl.GetOrCreate(this.myDBSetting).ModuleController);
                myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

                bool bAllowModTaxTypeBankChargeTax = myPayment.UserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.AllowModifyTaxTypeBankChargeTax.ToString());
                bool bAllowRunTaxRate = myPayment.UserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.AllowModifyTaxRateBankChargeTax.ToString());

                this.gridColumnBankChargeTaxRate.OptionsColumn.AllowEdit = bAllowRunTaxRate;
                // The bank charge tax type can be edited only when the payment allows a tax type
                // and the user has the modify right. The tax rate column depends only on its own
                // right.
                this.gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = this.myPayment.IsAllowRunTaxType && bAllowModTaxTypeBankChargeTax;

                myMouseDownHelper = new MouseDownHelper();
                myMouseDownHelper.Init(gridView1);

                // For a new payment that is not KIV and has no detail lines, the Add button is
                // clicked to create one line. Setting the undo baselines straight after means undo
                // does not remove that line or the defaults just loaded.
                if (myFormAction == APPaymentFormAction.New && !myPayment.IsKIV)
                {
                    if (myPayment.APPaymentDTLTable.Rows.Count == 0)
                    {
                        simpleButtonAdd.PerformClick();
                        myDetailRecordUndo.KeepCurrentChanges();
                    }
                    myMasterRecordUndo.KeepCurrentChanges();
                }

                //auto save setting
                timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                // The interval comes from AutoSaveSeconds times 1000 milliseconds; for example, 30
                // seconds gives 30000.
                timer1.Enabled = true;




                if (this.myPayment != null)
                {
                    FormInitializeEventArgs args = new FormInitializeEventArgs(this.myPayment, this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, this.myFormAction);
                    // The script method is looked up by name and by the parameter types (object,
                    // FormInitializeEventArgs). It receives the form plus the payment, the header
                    // panel, both grids, the tab control and the form action, so a script can
                    // change the layout.
                    this.myPayment.ScriptObject.RunMethod("OnFormInitialize", new System.Type[] { typeof(object), args.GetType() }, new object[] { this, args });
                }
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        /// <summary>
        /// Each editor gets its list and columns from a builder taken from the shared default
        /// builder set for this database setting.
        /// </summary>
        private void InitLookupEdits()
        {
            LookupEditBuilderEx builder = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CreditorLookupEditBuilder;
            builder.BuildLookupEdit(this.lookUpEditCreditorCode.Properties, myDBSetting);

            builder = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder;
            builder.BuildLookupEdit(this.lookUpEditProjNo.Properties, myDBSetting);

            builder = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder;
            builder.BuildLookupEdit(this.lookUpEditDeptNo.Properties, myDBSetting);

            builder = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CurrencyLookupEditBuilder;
            builder.BuildLookupEdit(this.lookUpEditCurrencyCode.Properties, myDBSetting);

            builder = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).PaymentMethodLookupEditBuilder;
            builder.BuildLookupEdit(this.repositoryItemLookUpEditPaymentMethod, myDBSetting);

            builder = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CashPaymentDocNoFormatLookupEditBuilder;
            builder.BuildLookupEdit(this.lookUpEditDocNoFormat.Properties, myDBSetting);

            //Bank Charge
            builder = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder;
            // The project and department builders are used a second time here for the bank charge
            // grid columns, so these match the header lookups. The tax type column uses the
            // purchase tax type builder.
            builder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeProjNo, myDBSetting);

            builder = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder;
            builder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeDeptNo, myDBSetting);

            builder = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder;
            builder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeTaxType, myDBSetting);
        }
    }
}
