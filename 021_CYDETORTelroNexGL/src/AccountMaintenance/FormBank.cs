/*
 * Edits one cash, bank, deposit or other-payments ledger account together with the payment methods
 * tied to it, as a modal dialog. The constructor normalises the incoming special and account types
 * and picks create or edit mode from whether an account number was given. Load builds the lookups
 * and loads the GLMast and PaymentMethod tables into dsGLMastPaymentMethod. In edit mode it then
 * copies the stored account into the controls; in create mode it seeds one default payment-method
 * row. Payment methods are edited in dtNewPaymentMethod, a scratch table bound to the grid and the
 * detail editors, and the four special-type radios rewrite every scratch row's defaults. On Save
 * the tables are reloaded, inputs are checked, the scratch rows are copied into the loaded tables,
 * and the account command persists them before the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Misc;
using CYDETOR.XtraUtils;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    /// <summary>
    /// mySpecialAccType and mySelectedAccType are shared between the constructor, the radio
    /// CheckedChanged handlers and the save path. Whichever code ran last decides what is written
    /// into the new GLMast and PaymentMethod rows.
    /// </summary>
    public class FormBank : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Every database setting, lookup, license query and persistence call goes through this
        /// command's myDBSetting.
        /// </summary>
        private AccountCommand myAccountCommand;
        /// <summary>
        /// Holds "CA" or "CL". It is set in the constructor and by the radioCA/radioCL handlers,
        /// filters the parent-account list and becomes AccType of a new GLMast row.
        /// </summary>
        private string mySelectedAccType;
        /// <summary>
        /// Holds "SBK", "SCH", "SDP" or "SOP". Any other constructor argument is coerced to "SBK",
        /// and the radio handlers and LoadAccountDataForEdit overwrite it. It is written to
        /// SpecialAccType of new GLMast and PaymentMethod rows.
        /// </summary>
        private string mySpecialAccType;
        /// <summary>
        /// The parent is kept only for a "CA" request on a non-special account with no
        /// transactions; otherwise it is "".
        /// </summary>
        private string myParentAccNo;
        /// <summary>
        /// A null or empty value means create mode. In edit mode it is the key used to find the
        /// GLMast row and its PaymentMethod rows (BankAccount column).
        /// </summary>
        private string myAccNo;
        /// <summary>
        /// Preferred currency and cash-flow category from the caller. In create mode AddNewAccount
        /// passes both, with the chosen parent row, to the command's GetAcceptable* methods.
        /// </summary>
        private string myCurrencyCode;
        private string myCashFlowCategory;
        /// <summary>
        /// In edit mode, ValidateAccNo is skipped on save and on leaving txtAccNo, and
        /// RepeatedPaymentMethod always reports no duplicate.
        /// </summary>
        private bool myIsEditMode;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CurrencyLookupEditBuilder myCurrencyCodeLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CurrencyLookupEditBuilder();
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.JournalTypeLookupEditBuilder();
        /// <summary>
        /// Payment and receipt formats use separate builders so each can keep its own doc-type
        /// filter ("PV" and "OR"). AddNewPaymentMethod takes the first row of each builder's table
        /// as the default format names.
        /// </summary>
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myPaymentFormatLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder();
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myReceiptFormatLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder();
        /// <summary>
        /// Stays true if the registry read in the constructor throws. It controls the visibility of
        /// the four bank-charge tax columns and, together with the tax base currency, the MSIC
        /// field.
        /// </summary>
        private bool useTaxType = true;
        /// <summary>
        /// An empty value, including the result of a failed registry read, is replaced by the local
        /// currency code.
        /// </summary>
        private string taxBaseCurrencyCode = "";
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected TelroNex.Authentication.UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        /// <summary>
        /// Container for the three form-local tables: parent accounts, cash-flow categories and the
        /// scratch payment methods.
        /// </summary>
        private System.Data.DataSet dsView;
        private System.Data.DataTable dtParentAccount;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataColumn dataColumn9;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn gridColJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColBankChargeAccount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColBankChargePercent;
        private System.Data.DataTable dtCashFlowCategory;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn8;
        private System.Data.DataColumn dataColumn10;
        private System.Data.DataColumn dataColumn11;
        private System.Data.DataColumn dataColumn12;
        private System.Data.DataColumn dataColumn13;
        private System.Data.DataColumn dataColumn14;
        private System.Data.DataColumn dataColumn15;
        private System.Data.DataColumn dataColumn16;
        private System.Data.DataColumn dataColumn17;
        private System.Data.DataColumn dataColumn18;
        private System.Data.DataColumn dataColumn19;
        /// <summary>
        /// Scratch payment methods shown in gridAccounts. The detail editors (payment type, payment
        /// by, ODLimit, cheque and merge checkboxes, format lookups) are data-bound to its columns.
        /// BankChargePercent, ODLimit and MinBankCharge are decimal columns; MergeBankChargeTrans,
        /// AcceptChequeNo and IsActive are bool. The flags become text only when copied into
        /// dtPaymentMethod.
        /// </summary>
        private System.Data.DataTable dtNewPaymentMethod;
        /// <summary>
        /// The designer gives dtGLMast and dtPaymentMethod no columns; their schema and rows come
        /// from LoadGLMastPaymentMethodData.
        /// </summary>
        private System.Data.DataSet dsGLMastPaymentMethod;
        private System.Data.DataTable dtGLMast;
        private System.Data.DataTable dtPaymentMethod;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupJournal;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupBankCharge;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit calcBankCharge;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.Data.DataColumn dataColumn20;
        private System.Data.DataColumn dataColumn21;
        private System.Data.DataColumn dataColumn22;
        private System.Data.DataColumn dataColumn23;
        private DevExpress.XtraEditors.LookUpEdit luPaymentFormName;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.LookUpEdit luReceiptFormName;
        private DevExpress.XtraEditors.CheckEdit chkMergeBankCharge;
        private DevExpress.XtraEditors.GroupControl grpAccType;
        private System.Windows.Forms.RadioButton radioCL;
        private System.Windows.Forms.RadioButton radioCA;
        protected internal DevExpress.XtraEditors.GroupControl grpGeneralAcc;
        internal DevExpress.XtraEditors.TextEdit txtDesc2;
        internal DevExpress.XtraEditors.TextEdit txtDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioDeposit;
        private System.Windows.Forms.RadioButton radioCash;
        private System.Windows.Forms.RadioButton radioBank;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraGrid.GridControl gridAccounts;
        private DevExpress.XtraEditors.CheckEdit chkAcceptChequeNo;
        private DevExpress.XtraEditors.TextEdit txtPaymentBy;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.CalcEdit calcEditODLimit;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.GroupControl groupBoxPaymentMethod;
        internal DevExpress.XtraEditors.TextEdit txtAccNo;
        private DevExpress.XtraEditors.SimpleButton btnAddPaymentMethod;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Label lblCurrCode;
        private DevExpress.XtraEditors.SimpleButton btnDeletePaymentMethod;
        private DevExpress.XtraEditors.LookUpEdit luEdtCashFlowCategory;
        private DevExpress.XtraEditors.LookUpEdit luEdtCurrCode;
        private DevExpress.XtraEditors.LookUpEdit luEdtParentAcc;
        private System.Windows.Forms.Label lblCashFlowCategory;
        /// <summary>
        /// Bound to the PaymentType column. Text entry is disabled, so only its four
        /// resource-defined items can be picked.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbPaymentType;
        private System.Windows.Forms.Label label10;
        internal DevExpress.XtraEditors.TextEdit txtMSICCode;
        private System.Windows.Forms.Label lblMSICCode;
        private System.Windows.Forms.RadioButton radioOthers;
        private DevExpress.XtraGrid.Columns.GridColumn gridColBankChargeTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupBankChargeTaxType;
        private System.Data.DataColumn dataColumn24;
        private DevExpress.XtraGrid.Columns.GridColumn gridColBankChargeTaxBRNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColBankChargeTaxBName;
        private System.Data.DataColumn dataColumn25;
        private System.Data.DataColumn dataColumn26;
        private DevExpress.XtraGrid.Columns.GridColumn gridColBankChargeTaxRegisterNo;
        private System.Data.DataColumn dataColumn27;

        /// <summary>
        /// aAccNo selects edit mode when non-empty. The two type arguments and the parent account
        /// are validated here and may be replaced by defaults before Load uses them.
        /// </summary>
        public FormBank(AccountCommand accCommand, 
            string aAccNo, 
            string aSelectedParentAccNo, 
            string aSelectedAccType, 
            string aSpecialAccType,
            string aCurrencyCode,
            string aCashFlowCategory)
        {
            // Must run first, since every following step reads or checks controls it creates.
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;            
            //
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(accCommand.myDBSetting);
            // The authentication object supplies LoginUserID for the activity-log entry written
            // when a new account is saved.
            myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(accCommand.myDBSetting);
            //
            
            myAccountCommand = accCommand;
            myAccNo = aAccNo;
            myCurrencyCode = aCurrencyCode;
            myCashFlowCategory = aCashFlowCategory;

            // Any other value, including null or "", falls back to "SBK". For example, "SXX"
            // becomes "SBK" and radioBank stays checked.
            if (aSpecialAccType == "SBK" || aSpecialAccType == "SCH" || aSpecialAccType == "SDP" || aSpecialAccType=="SOP")
            {
                mySpecialAccType = aSpecialAccType;
            }
            else
            {
                mySpecialAccType = "SBK";
            }
            // Checking Cash, Deposit or Others raises that radio's CheckedChanged handler. The
            // handler also sets mySpecialAccType and checks radioCA or radioCL, and that in turn
            // sets mySelectedAccType, which is reassigned just below from aSelectedAccType unless
            // that handler checked radioCL.
            // dtNewPaymentMethod is still empty, so no rows are touched. radioBank starts checked
            // in InitializeComponent, so setting it again raises nothing.
            if(mySpecialAccType == "SBK")
            {
                radioBank.Checked = true;
            }
            else if(mySpecialAccType == "SCH")
            {
                radioCash.Checked = true;
            }
            else if (mySpecialAccType == "SDP")
            {
                radioDeposit.Checked = true;
            }
            else if (mySpecialAccType == "SOP")
            {
                radioOthers.Checked = true;
            }

            // For example, "CA" with parent "1000" keeps both values for now, while "" becomes
            // "CA" with no parent.
            if (aSelectedAccType == "CA" || aSelectedAccType == "CL")
            {
                mySelectedAccType = aSelectedAccType;
                myParentAccNo = aSelectedParentAccNo;
            }
            else
            {
                mySelectedAccType = "CA";
                myParentAccNo = "";
            }
            // Deposit and Others check radioCL above; the type follows that radio.
            if (radioCL.Checked)
            {
                mySelectedAccType = "CL";
            }

            // Both null and "" mean create mode.
            if (myAccNo == "" || myAccNo == null)
            {
                myIsEditMode = false;
            }
            else{
                myIsEditMode = true;
            }

            // Overrides the parent chosen above. It tests the raw argument, so a type coerced to
            // "CA" above still ends up with no parent. The parent is also cleared for any special
            // type or for an account with transactions.
            if (aSelectedAccType == "CA" && !myAccountCommand.IsSpecialAccType(aSpecialAccType) &&  ! myAccountCommand.IsAccountHasTransactions(aAccNo))
            {
                myParentAccNo = aSelectedParentAccNo;
            }
            else
            { 
                myParentAccNo = "";
            }

            // Worked cases: express edition hides Deposit; a non-express edition with the
            // POS-account module off shows it; POS on with GL on shows it; POS on with GL off
            // hides it.
            radioDeposit.Visible = !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myAccountCommand.myDBSetting).ModuleController.ExpressEdition.Has
                                    && (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myAccountCommand.myDBSetting).ModuleController.POSAccount.Enable
                                    || CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myAccountCommand.myDBSetting).ModuleController.GL.Enable);

            // Field lengths from the command replace the designer defaults (12 for the account
            // number, 80 for descriptions, 5 for MSIC).
            int mAccLen, mDescLen, mMSICCodeLen;
            myAccountCommand.GetCodeSize(out mAccLen, out mDescLen, out mMSICCodeLen);
            txtAccNo.Properties.MaxLength = mAccLen;
            txtDescription.Properties.MaxLength = mDescLen;
            txtDesc2.Properties.MaxLength = mDescLen;
            txtMSICCode.Properties.MaxLength = mMSICCodeLen;
            // Any failure reading the two registry entries is swallowed, leaving useTaxType true
            // and the base currency "" for the fallback below.
            try
            {
                DBRegistry mReg = DBRegistry.Create(myAccountCommand.myDBSetting);
                useTaxType = mReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = mReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch {
                
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            // MSIC shows only when tax types are in use and the tax base currency is "MYR". The
            // tax columns depend on useTaxType alone.
            lblMSICCode.Visible = useTaxType && taxBaseCurrencyCode == "MYR";
            txtMSICCode.Visible = useTaxType && taxBaseCurrencyCode == "MYR";
            gridColBankChargeTaxType.Visible = useTaxType;
            gridColBankChargeTaxBRNo.Visible = useTaxType;
            gridColBankChargeTaxRegisterNo.Visible = useTaxType;
            gridColBankChargeTaxBName.Visible = useTaxType;

            // Attaches the help topic for this dialog so the help key opens it.
            System.Windows.Forms.HelpProvider mHelp = new System.Windows.Forms.HelpProvider();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(mHelp, this, "Account_Maintenance.htm#gl005");
        }

        /// <summary>
        /// Order matters. Lookups must exist before the account command loads data, and
        /// LoadAccountDataForEdit reads dtGLMast and dtPaymentMethod, which
        /// LoadGLMastPaymentMethodData fills.
        /// </summary>
        private void FormBank_Load_1(object sender, EventArgs e)
        {            
            SetupControls();
            LoadGLMastPaymentMethodData();
            InitFormControls();

            if (myIsEditMode)
            {                
                LoadAccountDataForEdit();
                PresetControlEditMode();
            }
            else
            {
                // The create title depends on whether the Deposit option is available under the
                // license checks in the constructor.
                if (radioDeposit.Visible)
                {
                    this.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.Code_CreateNewCash_Bank_DepositAccount);
                }
                else
                {
                    this.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.Code_CreateNewCash_BankAccount);
                }
                // At load the description is still empty, so the seeded row gets an empty
                // PaymentMethod. txtDescription_Validated later renames it from the description.
                AddNewAccount();
                AddNewPaymentMethod();
            }
        }

        /// <summary>
        /// Runs after the lookups are built so the common control initialisation sees the final
        /// editors.
        /// </summary>
        private void InitFormControls()
        {
            TelroNex.XtraUtils.FormControlUtil mFormBuilder = new TelroNex.XtraUtils.FormControlUtil(myAccountCommand.myDBSetting);
            mFormBuilder.InitControls(this);
        }

        /// <summary>
        /// Returns false only when loading the account-code mask raises a SQL exception, after
        /// showing its message. In that case the display members, grid binding and default
        /// payment-by text below are not set.
        /// </summary>
        private bool SetupControls()
        {
            // Build Expenses account lookupEdit repository Item
            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myAccountCommand.myDBSetting).ExpensesAccountLookupEditBuilder.BuildLookupEdit(this.lookupBankCharge, this.myAccountCommand.myDBSetting);
            // Build Tax type lookupEdit repository Item
            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myAccountCommand.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.lookupBankChargeTaxType, this.myAccountCommand.myDBSetting);

            // Build Currency lookupEdit 
            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myAccountCommand.myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(this.luEdtCurrCode.Properties, this.myAccountCommand.myDBSetting);

            // Build Journal Type
            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myAccountCommand.myDBSetting).JournalTypeForPaymentMethodLookupEditBuilder.BuildLookupEdit(this.lookupJournal, this.myAccountCommand.myDBSetting);
            // Build Cash Flow Category
            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myAccountCommand.myDBSetting).CashFlowCategoryLookupEditBuilder.BuildLookupEdit(this.luEdtCashFlowCategory.Properties , this.myAccountCommand.myDBSetting, false);


            // The filter is applied after each build, so the payment lookup offers only "PV"
            // formats and the receipt lookup only "OR" formats.
            myPaymentFormatLookupEditBuilder.BuildLookupEdit(this.luPaymentFormName.Properties, this.myAccountCommand.myDBSetting);
            myPaymentFormatLookupEditBuilder.FilterDocType("PV");
            myReceiptFormatLookupEditBuilder.BuildLookupEdit(this.luReceiptFormName.Properties, this.myAccountCommand.myDBSetting);
            myReceiptFormatLookupEditBuilder.FilterDocType("OR");

            // Build parent account lookupEdit
            AccountCommand.BuildSelectedParentAccountLookupEdit(this.myAccountCommand.myDBSetting, this.luEdtParentAcc.Properties);
            // The list is filtered by the current account type, then the remembered parent is
            // selected if it is among the entries.
            myAccountCommand.BuildSelectedParentAccountData(mySelectedAccType, this.luEdtParentAcc.Properties);
            myAccountCommand.TrySetParentAccountLookupEditValue(myParentAccNo, this.luEdtParentAcc.Properties);

            //set default currencyCode to localCurrencyCode
            this.luEdtCurrCode.EditValue = myGeneralSetting.LocalCurrencyCode;
            this.luEdtCashFlowCategory.EditValue = "O"; // CASH_FLOW_OPERATION_CODE

            //hide multicurrcncy
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myAccountCommand.myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.lblCurrCode.Visible = false;
                this.luEdtCurrCode.Visible = false;
                // Scales the 150-pixel width by the form's DPI. At 96 it stays 150; at 120 it is
                // 187.5, rounded to 188; at 144 it is 225.
                this.txtAccNo.Width = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96f * 150f));
            }

            // Without the advanced financial report module the cash-flow editor is hidden but
            // still keeps the value written to the account.
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myAccountCommand.myDBSetting).ModuleController.AdvancedFinancialReport.Enable)
            {
                this.lblCashFlowCategory.Visible = false;
                this.luEdtCashFlowCategory.Visible = false;
            }

            try
            {
                CYDETOR.TelroNex.Common.AccountCodeHelper accContHpr = CYDETOR.TelroNex.Common.AccountCodeHelper.Create(this.myAccountCommand.myDBSetting);
                this.txtAccNo.Properties.Mask.Assign(accContHpr.GetAccountCodeMaskData());
            }
            catch (CriticalSqlException mcriticalsqlex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, mcriticalsqlex.Message);
                return false;
            }
            catch (System.Data.SqlClient.SqlException mex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, mex.Message);
                return false;
            }

            luPaymentFormName.Properties.DisplayMember = "Name";
            luPaymentFormName.Properties.ValueMember = "Name";
            luReceiptFormName.Properties.DisplayMember = "Name";
            luReceiptFormName.Properties.ValueMember = "Name";

            // From here the grid and the bound detail editors follow the current scratch row.
            gridAccounts.DataSource = dtNewPaymentMethod;
            // Shows the localized cheque text; the seeded bank row itself stores the literal
            // "CHEQUE".
            txtPaymentBy.EditValue = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.CHEQUE);

            return true;
        }

        /// <summary>
        /// In edit mode the account number, special type, account type and parent cannot change.
        /// Existing names in the grid are read-only. The currency is locked only once the account
        /// has transactions.
        /// </summary>
        private void PresetControlEditMode()
        {
            gridColPaymentMethod.OptionsColumn.ReadOnly = true;
            this.radioBank.Enabled = false;
            this.radioCash.Enabled = false;
            this.radioDeposit.Enabled = false;                       
            this.radioOthers.Enabled = false;
            this.grpAccType.Enabled = false;
            this.luEdtParentAcc.Enabled = false;
            this.txtAccNo.Enabled = false;

            if (myAccountCommand.IsAccountHasTransactions(myAccNo))
            {
                this.luEdtCurrCode.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds dtParentAccount for one account type. It starts with a root entry, e.g. "
        /// (Root) CA" with AccNo "" and cash flow "root", and then adds only accounts of that type
        /// that have no transactions and are not special.
        /// </summary>
        private void LoadParentAccData(string aSelectedAccType)
        {
            System.Data.DataTable mdtAcc = new System.Data.DataTable("dtGL");
            this.dtParentAccount.Clear();
            //add root
            myAccountCommand.NewParentAccountRow(dtParentAccount, " (Root) "+aSelectedAccType, "", "" ,"root");
            myAccountCommand.LoadGLMastData(mdtAcc, aSelectedAccType);
            foreach (System.Data.DataRow dr in mdtAcc.Rows)
            {
                if ( ! myAccountCommand.IsAccountHasTransactions(dr["AccNo"].ToString())
                    && ! myAccountCommand.IsSpecialAccType(dr))
                {
                    myAccountCommand.NewParentAccountRow(dtParentAccount, dr["Description"].ToString(), dr["AccNo"].ToString(), dr["CurrencyCode"].ToString(), dr["CashFlowCategory"].ToString() );
                }
            }
            // Marks the rebuilt rows Unchanged so the list carries no pending edits.
            this.dtParentAccount.AcceptChanges();

            // A null parent, or one not in the rebuilt list, is cleared to "" both in the field
            // and in the lookup.
            if ( this.myParentAccNo != null && this.dtParentAccount.Select(string.Format("AccNo = '{0}'", StringHelper.ToSingleQuoteString(this.myParentAccNo))).Length > 0)
            {
                this.luEdtParentAcc.EditValue = this.myParentAccNo;
            }
            else
            {
                this.myParentAccNo = "";
                this.luEdtParentAcc.EditValue = "";
            }
        }

        /// <summary>
        /// Fills both tables of dsGLMastPaymentMethod. Save calls the command again before
        /// validating, because the duplicate check and the copy steps read dtPaymentMethod.
        /// </summary>
        private void LoadGLMastPaymentMethodData()
        {
            myAccountCommand.LoadGLMastPaymentMethodData(this.dsGLMastPaymentMethod);
        }

        /// <summary>
        /// Copies one stored account and its payment methods into the form. It relies on dtGLMast
        /// and dtPaymentMethod already being loaded.
        /// </summary>
        private void LoadAccountDataForEdit()
        {
            DataRow[] mfoundGLMast = this.dtGLMast.Select(string.Format("AccNo='{0}'",StringHelper.ToSingleQuoteString(myAccNo)) );
            DataRow[] mfoundPayMethod = this.dtPaymentMethod.Select(string.Format("BankAccount='{0}'", StringHelper.ToSingleQuoteString(myAccNo)));
            // When no GLMast row matches, the controls keep their create-time defaults and only
            // payment methods are copied.
            if(mfoundGLMast.Length > 0)
            {
                txtAccNo.Text = mfoundGLMast[0]["AccNo"].ToString();
                txtDescription.Text = mfoundGLMast[0]["Description"].ToString();
                txtDesc2.Text = mfoundGLMast[0]["Desc2"].ToString();
                txtMSICCode.Text = mfoundGLMast[0]["MSICCode"].ToString();
                this.luEdtCurrCode.EditValue = mfoundGLMast[0]["CurrencyCode"].ToString();
                this.luEdtCashFlowCategory.EditValue = mfoundGLMast[0]["CashFlowCategory"].ToString();

                String mspecialAccType = mfoundGLMast[0]["SpecialAccType"].ToString();
                this.mySpecialAccType = mspecialAccType;

                // Checking a radio raises its handler, which overwrites defaults on every scratch
                // row. The table is still empty here, so the stored values copied below are not
                // altered.
                if (mspecialAccType == "SBK")
                {
                    radioBank.Checked = true;
                    this.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.EditBankAccount);
                }
                else if (mspecialAccType == "SCH")
                {
                    radioCash.Checked = true;
                    this.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.EditCashAccount);
                }
                else if (mspecialAccType == "SDP")
                {
                    radioDeposit.Checked = true;
                    this.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.EditDepositAccount);
                }
                else if (mspecialAccType == "SOP")
                {
                    radioOthers.Checked = true;
                    this.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.EditOtherPaymentsAccount);
                }

                // Checking radioCA or radioCL also rebuilds the parent list for that type through
                // its handler.
                String maccType = mfoundGLMast[0]["AccType"].ToString();
                if (maccType == "CA")
                {
                    radioCA.Checked = true;
                }
                else if (maccType == "CL")
                {
                    radioCL.Checked = true;
                }                
            }

            
            // Select returns an empty array, not null, when nothing matches, so then no rows are
            // added.
            if (mfoundPayMethod != null)
            {
                foreach (DataRow drPaymentMethod in mfoundPayMethod)
                {
                    DataRow dr = this.dtNewPaymentMethod.NewRow();
                    dr["PaymentMethod"] =  drPaymentMethod["PaymentMethod"];
                    dr["BankChargeAccount"] = drPaymentMethod["BankChargeAccount"];
                    dr["BankChargePercent"] = drPaymentMethod["BankChargePercent"];
                    dr["BankChargeTaxType"] = drPaymentMethod["BankChargeTaxType"];                    
                    dr["BankChargeTaxBRNo"] = drPaymentMethod["BankChargeTaxBRNo"];
                    dr["BankChargeTaxRegisterNo"] = drPaymentMethod["BankChargeTaxRegisterNo"];
                    dr["BankChargeTaxBName"] = drPaymentMethod["BankChargeTaxBName"];
                    // The stored text flags are turned into bool for the bool columns; they go
                    // back to text on save.
                    dr["MergeBankChargeTrans"] = CYDETOR.Data.Convert.TextToBoolean(drPaymentMethod["MergeBankChargeTrans"]);
                    dr["JournalType"] = drPaymentMethod["JournalType"];
                    dr["AcceptChequeNo"] = CYDETOR.Data.Convert.TextToBoolean(drPaymentMethod["AcceptChequeNo"]);
                    dr["PaymentBy"] = drPaymentMethod["PaymentBy"];
                    dr["ODLimit"] = drPaymentMethod["ODLimit"];
                    dr["PaymentType"] = drPaymentMethod["PaymentType"];
                    dr["PaymentFormatName"] = drPaymentMethod["PaymentFormatName"];
                    dr["ReceiptFormatName"] = drPaymentMethod["ReceiptFormatName"];
                    dtNewPaymentMethod.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// The generic error box is shown on a failed check, while the specific reason has already
        /// been written to lblErrMsg. Only AppException is caught here; other exceptions propagate.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                myAccountCommand.LoadGLMastPaymentMethodData(this.dsGLMastPaymentMethod);
                // The account number is checked only in create mode, since it cannot be edited
                // afterwards.
                if ( ( ! myIsEditMode) && ( ! this.ValidateAccNo() ) )
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_InvalidInput));
                    return;
                }
                if ( ! ValidatePaymentMethod())
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_InvalidInput));
                    return;
                }

                if (myIsEditMode)
                {
                    this.EditGLMastPaymentMethod();
                }
                else
                {
                    this.AddNewGLMastPaymentMethod();
                }
       
                // Only a successful save closes the dialog with OK. On failure the form stays open
                // with the copied rows in the tables.
                if ( ! this.myAccountCommand.SaveGLMastPaymentMethodData(this.dsGLMastPaymentMethod))
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_ErrorSavingData));
                    return;
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// btnCancel carries DialogResult.Cancel, so closing here reports Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Create-mode save. It appends one GLMast row and one PaymentMethod row per live scratch
        /// row, all keyed by the trimmed account number.
        /// </summary>
        private void AddNewGLMastPaymentMethod()
        {
            DataRowView mdrViewOfParent = (DataRowView)luEdtParentAcc.Properties.GetDataSourceRowByKeyValue((luEdtParentAcc.EditValue ?? "").ToString() );
            
            DataRow dr = dtGLMast.NewRow();
            dr["AccNo"] = txtAccNo.Text.Trim();
            // ParentAccNo comes from the ViewAccNo column of the lookup's data row. It stays unset
            // when no parent is chosen or the key is not found.
            if (this.luEdtParentAcc.EditValue != null && this.luEdtParentAcc.EditValue.ToString().Length > 0)
            {
                DataRowView drV = (DataRowView)luEdtParentAcc.Properties.GetDataSourceRowByKeyValue(this.luEdtParentAcc.EditValue.ToString());
                if (drV != null)
                {
                    dr["ParentAccNo"] = drV["ViewAccNo"];
                }
            }

            dr["Description"] = txtDescription.Text.Trim();
            dr["Desc2"] = txtDesc2.Text.Trim();
            dr["MSICCode"] = txtMSICCode.Text.Trim();
            dr["AccType"] = mySelectedAccType.Trim();
            dr["SpecialAccType"] = mySpecialAccType;
            dr["CurrencyCode"] = this.luEdtCurrCode.EditValue;
            dr["CashFlowCategory"] = this.luEdtCashFlowCategory.EditValue;
            dtGLMast.Rows.Add(dr);

            foreach(DataRow drNewPaymentMethod in dtNewPaymentMethod.Rows)
            {
                // Rows deleted in the grid are skipped; reading a deleted DataRow's fields would
                // throw.
                if(drNewPaymentMethod.RowState != DataRowState.Deleted)
                {
                    DataRow drPaymentMethod = dtPaymentMethod.NewRow();
                    drPaymentMethod["PaymentMethod"] = drNewPaymentMethod["PaymentMethod"];
                    drPaymentMethod["BankAccount"] = txtAccNo.Text.Trim();
                    drPaymentMethod["BankChargeAccount"] = drNewPaymentMethod["BankChargeAccount"];
                    drPaymentMethod["BankChargePercent"] = drNewPaymentMethod["BankChargePercent"];
                    drPaymentMethod["BankChargeTaxType"] = drNewPaymentMethod["BankChargeTaxType"];
                    drPaymentMethod["BankChargeTaxBRNo"] = drNewPaymentMethod["BankChargeTaxBRNo"];
                    drPaymentMethod["BankChargeTaxRegisterNo"] = drNewPaymentMethod["BankChargeTaxRegisterNo"];
                    drPaymentMethod["BankChargeTaxBName"] = drNewPaymentMethod["BankChargeTaxBName"];
                    // The bool flag is stored in its text form via BooleanToText.
                    drPaymentMethod["MergeBankChargeTrans"] =  CYDETOR.Data.Convert.BooleanToText(System.Convert.ToBoolean(drNewPaymentMethod["MergeBankChargeTrans"]));
                    // SpecialAccType comes from the form's current radio choice, not from the
                    // scratch row.
                    drPaymentMethod["SpecialAccType"] = mySpecialAccType;
                    drPaymentMethod["JournalType"] = drNewPaymentMethod["JournalType"];
                    drPaymentMethod["AcceptChequeNo"] = CYDETOR.Data.Convert.BooleanToText(System.Convert.ToBoolean(drNewPaymentMethod["AcceptChequeNo"]));
                    drPaymentMethod["PaymentBy"] = drNewPaymentMethod["PaymentBy"];
                    drPaymentMethod["ODLimit"] = drNewPaymentMethod["ODLimit"];
                    drPaymentMethod["PaymentType"] = drNewPaymentMethod["PaymentType"];
                    drPaymentMethod["PaymentFormatName"] = drNewPaymentMethod["PaymentFormatName"];
                    drPaymentMethod["ReceiptFormatName"] = drNewPaymentMethod["ReceiptFormatName"];
                    drPaymentMethod["IsActive"] = CYDETOR.Data.Convert.BooleanToText(true);
                    // Every new PaymentMethod row is written with IsActive true and LastUpdate -1.
                    drPaymentMethod["LastUpdate"] = -1;
                    dtPaymentMethod.Rows.Add(drPaymentMethod);
                }
            }

            // Logs the creation with the login user and the new account number.
            ActivityStream.Activity.Log(myAccountCommand.myDBSetting, "", 0, 0,
            CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.CreatedBankCashDepositAccount, myUserAuthentication.LoginUserID, dr["AccNo"].ToString()), "");
             
        }

        /// <summary>
        /// Create-mode defaults. A null parent value is looked up as "", and the command picks the
        /// currency and cash-flow category acceptable for that parent row and the caller's
        /// preferences.
        /// </summary>
        private void AddNewAccount()
        {
            string mViewAccNo = "";
            if (luEdtParentAcc.EditValue != null)
            {
                 mViewAccNo = luEdtParentAcc.EditValue.ToString();
            }

            DataRowView mdrViewOfParent = (DataRowView)luEdtParentAcc.Properties.GetDataSourceRowByKeyValue(mViewAccNo);
            this.luEdtCurrCode.EditValue = myAccountCommand.GetAcceptableCurrency(mdrViewOfParent, myCurrencyCode);
            this.luEdtCashFlowCategory.EditValue = myAccountCommand.GetAcceptableCashFlow(mdrViewOfParent, myCashFlowCategory);
        }

        /// <summary>
        /// Adds a row only while every live scratch row passes validation. A row with an empty name
        /// or journal type blocks adding and leaves the reason in lblErrMsg.
        /// </summary>
        private void AddNewPaymentMethod()
        {
            if (ValidatePaymentMethod())
            {
                // Each format table must have at least one row, since row 0 supplies the default
                // names below.
                DataTable dtDocFormatPaymentMethod = myPaymentFormatLookupEditBuilder.GetDataTable();
                DataTable dtDocFormatReceiptMethod = myReceiptFormatLookupEditBuilder.GetDataTable();

                // AcceptChanges drops rows already marked Deleted and makes the rest Unchanged, so
                // a removal here can no longer be undone.
                dtNewPaymentMethod.AcceptChanges();
                DataRow dr = dtNewPaymentMethod.NewRow();
                // The name is limited to 20 characters, matching the grid editor's MaxLength; a
                // 25-character description keeps its first 20.
                if (txtDescription.Text.Length > 20)
                {
                    dr["PaymentMethod"] = txtDescription.Text.Substring(0, 20);
                }
                else
                {
                    dr["PaymentMethod"] = txtDescription.Text;
                }
                dr["BankChargeAccount"] = null;
                dr["BankChargePercent"] = 0;
                dr["BankChargeTaxType"] = null;
                dr["BankChargeTaxBRNo"] = null;
                dr["BankChargeTaxRegisterNo"] = null;
                dr["BankChargeTaxBName"] = null;
                dr["MinBankCharge"] = 0;
                dr["ODLimit"] = 0;
                dr["PaymentFormatName"] = dtDocFormatPaymentMethod.Rows[0]["Name"];
                dr["ReceiptFormatName"] = dtDocFormatReceiptMethod.Rows[0]["Name"];
                dr["LastUpdate"] = -1;
                // Defaults follow the checked radio. Deposit leaves PaymentBy and JournalType
                // unset, so validation rejects the row until a journal type is picked in the grid.
                if (radioBank.Checked)
                {
                    dr["PaymentBy"] = "CHEQUE";
                    dr["MergeBankChargeTrans"] = chkMergeBankCharge.Checked;
                    dr["SpecialAccType"] = "SBK";
                    dr["JournalType"] = "BANK";
                    dr["AcceptChequeNo"] = true;
                }
                else if (radioCash.Checked)
                {
                    dr["PaymentBy"] = "CASH";
                    dr["MergeBankChargeTrans"] = chkMergeBankCharge.Checked;
                    dr["SpecialAccType"] = "SCH";
                    dr["JournalType"] = "CASH";
                    dr["AcceptChequeNo"] = false;
                }
                else if (radioDeposit.Checked)
                {
                    dr["MergeBankChargeTrans"] = false;
                    dr["SpecialAccType"] = "SDP";
                    dr["AcceptChequeNo"] = true;
                }
                else if (radioOthers.Checked)
                {
                    dr["PaymentBy"] = "OTHERS";
                    dr["MergeBankChargeTrans"] = false;
                    dr["SpecialAccType"] = "SOP";
                    dr["JournalType"] = "CASH";
                    dr["AcceptChequeNo"] = false;
                }
                dtNewPaymentMethod.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Stops at the first live row that fails, writing its reason to lblErrMsg. DBNull converts
        /// to "", so unset names and journal types fail the length checks.
        /// </summary>
        private bool ValidatePaymentMethod()
        {
            foreach(DataRow dr in dtNewPaymentMethod.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (dr["PaymentMethod"].ToString().Length <= 0)
                    {
                        this.lblErrMsg.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyPaymentMethod);
                        return false;
                    }

                    if (dr["JournalType"].ToString().Length <= 0)
                    {
                        this.lblErrMsg.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyJournalType);
                        return false;
                    }

                    if (RepeatedPaymentMethod(dr["PaymentMethod"].ToString()))
                    {
                        this.lblErrMsg.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_DuplicatePaymentMethod);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// In create mode a name counts as repeated if any loaded PaymentMethod row already has it,
        /// for any bank account, or if it appears more than once among live scratch rows. For
        /// example, two "VISA" rows give 2 matches and return true. In edit mode it always returns
        /// false.
        /// </summary>
        private bool RepeatedPaymentMethod(string aPaymentMethod)
        {
            DataRow[] drPaymentMethod = dtPaymentMethod.Select(string.Format("PaymentMethod='{0}'",StringHelper.ToSingleQuoteString(aPaymentMethod)));
            DataRow[] dr = dtNewPaymentMethod.Select(string.Format("PaymentMethod='{0}'",StringHelper.ToSingleQuoteString(aPaymentMethod)));
            if (drPaymentMethod.Length > 0 || dr.Length > 1)
            {
                if (!myIsEditMode)
                {
                    return true;
                }
            }
                return false;
        }

        /// <summary>
        /// Rejects an empty number, one still containing the mask's "_" placeholder, or one that
        /// already exists. lblErrMsg is cleared only when all three pass.
        /// </summary>
        private bool ValidateAccNo()
        {
            if (txtAccNo.Text == "")
            {
                this.lblErrMsg.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyAccountNo);
                return false;
            }
            if (txtAccNo.Text.IndexOf("_") > -1)
            {
                this.lblErrMsg.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_IncompletedAccountNo);
                return false;
            }
            if (myAccountCommand.IsAccountExists(txtAccNo.Text))
            {
                this.lblErrMsg.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_AccountNoExist, txtAccNo.Text);
                return false;
            }
            this.lblErrMsg.Text = "";
            return true;
        }

        /// <summary>
        /// Edit-mode save. It updates the GLMast fields in place, then reconciles this account's
        /// stored payment methods with the live scratch rows by name.
        /// </summary>
        private void EditGLMastPaymentMethod()
        {
            DataRow[] foundGLMast = dtGLMast.Select(string.Format("AccNo='{0}'",StringHelper.ToSingleQuoteString(myAccNo)));
            DataRow[] foundPayMethod = dtPaymentMethod.Select(string.Format("BankAccount='{0}'",StringHelper.ToSingleQuoteString(myAccNo)));
            if (foundGLMast.Length > 0)
            {
                foundGLMast[0]["Description"] = this.txtDescription.Text;
                foundGLMast[0]["Desc2"] = this.txtDesc2.Text;
                foundGLMast[0]["MSICCode"] = this.txtMSICCode.Text;
                foundGLMast[0]["CurrencyCode"] = this.luEdtCurrCode.EditValue;
                foundGLMast[0]["CashFlowCategory"] = this.luEdtCashFlowCategory.EditValue;
            }

            if (foundPayMethod != null)
            {
                // A stored method with a live scratch row of the same name takes that row's
                // values; one without a match is marked Deleted so the save removes it.
                for (int i=foundPayMethod.Length-1;i>=0;i--)
                {
                    DataRow drPaymentMethod = foundPayMethod[i];
                    DataRow[] foundNewPayMethod = dtNewPaymentMethod.Select(string.Format("PaymentMethod='{0}'",StringHelper.ToSingleQuoteString(drPaymentMethod["PaymentMethod"].ToString())), "PaymentMethod", DataViewRowState.CurrentRows);
                    if (foundNewPayMethod.Length > 0)
                    {
                        foreach (DataRow drNewPaymentMethod in foundNewPayMethod)
                        {
                            drPaymentMethod["PaymentMethod"] = drNewPaymentMethod["PaymentMethod"];
                            drPaymentMethod["BankChargeAccount"] = drNewPaymentMethod["BankChargeAccount"];
                            drPaymentMethod["BankChargePercent"] = drNewPaymentMethod["BankChargePercent"];
                            drPaymentMethod["BankChargeTaxType"] = drNewPaymentMethod["BankChargeTaxType"];
                            drPaymentMethod["BankChargeTaxBRNo"] = drNewPaymentMethod["BankChargeTaxBRNo"];
                            drPaymentMethod["BankChargeTaxRegisterNo"] = drNewPaymentMethod["BankChargeTaxRegisterNo"];
                            drPaymentMethod["BankChargeTaxBName"] = drNewPaymentMethod["BankChargeTaxBName"];
                            drPaymentMethod["MergeBankChargeTrans"] = CYDETOR.Data.Convert.BooleanToText(System.Convert.ToBoolean(drNewPaymentMethod["MergeBankChargeTrans"]));
                            drPaymentMethod["JournalType"] = drNewPaymentMethod["JournalType"];
                            drPaymentMethod["AcceptChequeNo"] =  CYDETOR.Data.Convert.BooleanToText( System.Convert.ToBoolean(drNewPaymentMethod["AcceptChequeNo"]));
                            drPaymentMethod["PaymentBy"] = drNewPaymentMethod["PaymentBy"];
                            drPaymentMethod["ODLimit"] = drNewPaymentMethod["ODLimit"];
                            drPaymentMethod["PaymentType"] = drNewPaymentMethod["PaymentType"];
                            drPaymentMethod["PaymentFormatName"] = drNewPaymentMethod["PaymentFormatName"];
                            drPaymentMethod["ReceiptFormatName"] = drNewPaymentMethod["ReceiptFormatName"];
                        }
                    }
                    else
                    {
                        drPaymentMethod.Delete();
                    }
                }
                // A live scratch row is inserted only if no current PaymentMethod row, for any
                // bank account, already has its name. It gets the same defaults as in create mode.
                foreach (DataRow drNewPaymentMethod in dtNewPaymentMethod.Rows)
                {
                    if ((drNewPaymentMethod.RowState != DataRowState.Deleted) &&
                        (dtPaymentMethod.Select(string.Format("PaymentMethod='{0}'",StringHelper.ToSingleQuoteString( drNewPaymentMethod["PaymentMethod"].ToString())), "PaymentMethod", DataViewRowState.CurrentRows).Length == 0) )
                    {
                        DataRow drPaymentMethod = dtPaymentMethod.NewRow();
                        drPaymentMethod["PaymentMethod"] = drNewPaymentMethod["PaymentMethod"];
                        drPaymentMethod["BankAccount"] = txtAccNo.Text.Trim();
                        drPaymentMethod["BankChargeAccount"] = drNewPaymentMethod["BankChargeAccount"];
                        drPaymentMethod["BankChargePercent"] = drNewPaymentMethod["BankChargePercent"];
                        drPaymentMethod["BankChargeTaxType"] = drNewPaymentMethod["BankChargeTaxType"];
                        drPaymentMethod["BankChargeTaxBRNo"] = drNewPaymentMethod["BankChargeTaxBRNo"];
                        drPaymentMethod["BankChargeTaxRegisterNo"] = drNewPaymentMethod["BankChargeTaxRegisterNo"];
                        drPaymentMethod["BankChargeTaxBName"] = drNewPaymentMethod["BankChargeTaxBName"];
                        drPaymentMethod["MergeBankChargeTrans"] = CYDETOR.Data.Convert.BooleanToText(System.Convert.ToBoolean(drNewPaymentMethod["MergeBankChargeTrans"]));
                        drPaymentMethod["SpecialAccType"] = mySpecialAccType;
                        drPaymentMethod["JournalType"] = drNewPaymentMethod["JournalType"];
                        drPaymentMethod["AcceptChequeNo"] = CYDETOR.Data.Convert.BooleanToText(System.Convert.ToBoolean(drNewPaymentMethod["AcceptChequeNo"]));
                        drPaymentMethod["PaymentBy"] = drNewPaymentMethod["PaymentBy"];
                        drPaymentMethod["ODLimit"] = drNewPaymentMethod["ODLimit"];
                        drPaymentMethod["PaymentType"] = drNewPaymentMethod["PaymentType"];
                        drPaymentMethod["PaymentFormatName"] = drNewPaymentMethod["PaymentFormatName"];
                        drPaymentMethod["ReceiptFormatName"] = drNewPaymentMethod["ReceiptFormatName"];
                        drPaymentMethod["IsActive"] = CYDETOR.Data.Convert.BooleanToText(true);
                        drPaymentMethod["LastUpdate"] = -1;
                        dtPaymentMethod.Rows.Add(drPaymentMethod);
                    }
                }   
            }
        }

        /// <summary>
        /// Adds the row through the same validation gate as the seeded one.
        /// </summary>
        private void btnAddPaymentMethod_Click(object sender, EventArgs e)
        {
            AddNewPaymentMethod();
        }

        /// <summary>
        /// Runs only on becoming checked. It forces account type "CA" (whose handler rebuilds the
        /// parent list) and re-enables "CL". It resets every scratch row to bank defaults,
        /// including MergeBankChargeTrans true whatever the checkbox shows.
        /// </summary>
        private void radioBank_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBank.Checked)
            {
                mySpecialAccType = "SBK";
                this.lookupBankCharge.Enabled = true;
                this.lookupBankChargeTaxType.Enabled = true;

                this.radioCL.Enabled = true;                
                this.radioCA.Checked = true;
                this.chkAcceptChequeNo.Enabled = true;
                this.calcBankCharge.Enabled = true;
                this.calcEditODLimit.Enabled = true;
                this.txtPaymentBy.Enabled = true;
                this.txtPaymentBy.EditValue = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.CHEQUE);

                this.gridColBankChargeAccount.Visible = true;
                this.gridColBankChargePercent.Visible = true;
                this.gridColBankChargeTaxType.Visible = useTaxType;
                this.gridColBankChargeTaxBRNo.Visible = useTaxType;
                this.gridColBankChargeTaxRegisterNo.Visible = useTaxType;
                this.gridColBankChargeTaxBName.Visible = useTaxType;

                foreach (DataRow dr in dtNewPaymentMethod.Rows)
                {
                    dr["PaymentBy"] = "CHEQUE";
                    dr["JournalType"] = "BANK";
                    dr["ODLimit"] = 0;
                    dr["PaymentType"] = "Cheque";
                    dr["AcceptChequeNo"] = true;
                    dr["MergeBankChargeTrans"] = true;
                }
                this.txtAccNo.Focus();
            }
        }

        /// <summary>
        /// Cash accounts may only be "CA", so "CL" is disabled and "CA" is forced. Every scratch
        /// row loses its bank-charge account and tax fields and gets the cash journal and
        /// payment-by defaults.
        /// </summary>
        private void radioCash_CheckedChanged(object sender, EventArgs e)
        {
            if (radioCash.Checked)
            {
                mySpecialAccType = "SCH";
                this.lookupBankCharge.Enabled = true;
                this.lookupBankChargeTaxType.Enabled = true;

                this.radioCL.Enabled = false;
                this.radioCA.Checked = true;
                this.chkAcceptChequeNo.Checked = false;
                this.chkAcceptChequeNo.Enabled = true;
                this.calcBankCharge.Enabled = false;
                this.calcEditODLimit.Enabled = true;
                this.txtPaymentBy.Enabled = true;
                this.txtPaymentBy.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.CASH);
                this.gridColBankChargeAccount.Visible = true;
                this.gridColBankChargePercent.Visible = true;
                this.gridColBankChargeTaxType.Visible = useTaxType;
                this.gridColBankChargeTaxBRNo.Visible = useTaxType;
                this.gridColBankChargeTaxRegisterNo.Visible = useTaxType;
                this.gridColBankChargeTaxBName.Visible = useTaxType;

                foreach (DataRow dr in dtNewPaymentMethod.Rows)
                {
                    dr["PaymentBy"] = "CASH";
                    dr["BankChargeAccount"] = null;
                    dr["BankChargeTaxType"] = null;
                    dr["BankChargeTaxBRNo"] = null;
                    dr["BankChargeTaxRegisterNo"] = null;
                    dr["BankChargeTaxBName"] = null;
                    dr["JournalType"] = "CASH";
                    dr["ODLimit"] = 0;
                    dr["PaymentType"] = "Cash";
                    dr["AcceptChequeNo"] = false;
                    dr["MergeBankChargeTrans"] = false;
                }
                this.txtAccNo.Focus();
            }
        }

        /// <summary>
        /// Deposit forces "CL", disables and hides every bank-charge editor and column, and clears
        /// their values on each scratch row. PaymentBy and JournalType on the rows are left as they
        /// were.
        /// </summary>
        private void radioDeposit_CheckedChanged(object sender, EventArgs e)
        {
            if (radioDeposit.Checked)
            {
                mySpecialAccType = "SDP";
                this.lookupBankCharge.Enabled = false;
                this.lookupBankChargeTaxType.Enabled = false;

                this.radioCL.Enabled = true;
                this.radioCL.Checked = true;
                this.chkAcceptChequeNo.Checked = false;
                this.chkAcceptChequeNo.Enabled = false;
                this.calcBankCharge.Enabled = false;
                this.calcEditODLimit.Enabled = false;
                this.txtPaymentBy.Enabled = false;
                this.txtPaymentBy.Reset();
                this.gridColBankChargeAccount.Visible = false;
                this.gridColBankChargePercent.Visible = false;
                this.gridColBankChargeTaxType.Visible = false;
                this.gridColBankChargeTaxBRNo.Visible = false;
                this.gridColBankChargeTaxRegisterNo.Visible = false;
                this.gridColBankChargeTaxBName.Visible = false;

                foreach (DataRow dr in dtNewPaymentMethod.Rows)
                {
                    dr["BankChargeAccount"] = null;
                    dr["BankChargeTaxType"] = null;
                    dr["BankChargeTaxBRNo"] = null;
                    dr["BankChargeTaxRegisterNo"] = null;
                    dr["BankChargeTaxBName"] = null;
                    dr["ODLimit"] = 0;
                    dr["PaymentType"] = "";
                    dr["AcceptChequeNo"] = false;
                    dr["MergeBankChargeTrans"] = false;
                }
                this.txtAccNo.Focus();
            }
        }

        /// <summary>
        /// Selecting the type rebuilds the parent list for it and tries to keep the remembered
        /// parent.
        /// </summary>
        private void radioCA_CheckedChanged(object sender, EventArgs e)
        {
            if (radioCA.Checked)
            {
                mySelectedAccType = "CA";
                myAccountCommand.BuildSelectedParentAccountData(this.mySelectedAccType, this.luEdtParentAcc.Properties);
                myAccountCommand.TrySetParentAccountLookupEditValue(myParentAccNo, this.luEdtParentAcc.Properties);
            }
        }

        /// <summary>
        /// Same as for "CA", but lists "CL" parents.
        /// </summary>
        private void radioCL_CheckedChanged(object sender, EventArgs e)
        {
            if (radioCL.Checked)
            {
                mySelectedAccType = "CL";
                myAccountCommand.BuildSelectedParentAccountData(this.mySelectedAccType, this.luEdtParentAcc.Properties);
                myAccountCommand.TrySetParentAccountLookupEditValue(myParentAccNo, this.luEdtParentAcc.Properties);
            }
        }

        /// <summary>
        /// Copies the parent's currency and cash-flow category, falling back to the local currency
        /// and "O" when blank. A null value or an unknown key changes nothing.
        /// </summary>
        private void luEdtParentAcc_EditValueChanged(object sender, EventArgs e)
        {
            if (this.luEdtParentAcc.EditValue == null) return;
            DataRowView drV = (DataRowView)luEdtParentAcc.Properties.GetDataSourceRowByKeyValue(this.luEdtParentAcc.EditValue.ToString());
            if (drV == null)
            {
                return;
            }
            if (drV["CurrencyCode"].ToString().Length > 0)
            {
                this.luEdtCurrCode.EditValue = drV["CurrencyCode"].ToString();
            }
            else
            {
                this.luEdtCurrCode.EditValue = myGeneralSetting.LocalCurrencyCode;
            }
            if (drV["CashFlowCategory"].ToString().Length > 0)
            {
                // Only the first character is used, as a char, e.g. "O" from "OX".
                this.luEdtCashFlowCategory.EditValue = drV["CashFlowCategory"].ToString()[0];
            }
            else
            {
                this.luEdtCashFlowCategory.EditValue = "O"; // CASH_FLOW_OPERATION_CODE
            }

            // A parent row with a ViewAccNo locks both editors to the inherited values; a row
            // without one unlocks them.
            if ( ! (drV["ViewAccNo"] == DBNull.Value) )
            {
                this.luEdtCurrCode.Enabled = false;
                this.luEdtCashFlowCategory.Enabled = false;
            }
            else
            {
                this.luEdtCurrCode.Enabled = true;
                this.luEdtCashFlowCategory.Enabled = true;
            }
        }

        /// <summary>
        /// In create mode it keeps the first scratch row's name in step with the description, cut
        /// to 20 characters, e.g. a 30-character description gives its first 20.
        /// </summary>
        private void txtDescription_Validated(object sender, EventArgs e)
        {
            if (!myIsEditMode)
            {
                DataRow[] dr = dtNewPaymentMethod.Select();
                if (dr.Length > 0)
                {
                    if (txtDescription.Text.Length > 20)
                    {
                        dr[0]["PaymentMethod"] = txtDescription.Text.Substring(0, 20);
                    }
                    else
                    {
                        dr[0]["PaymentMethod"] = txtDescription.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Pending grid edits are committed first. The focused row is only marked Deleted, so
        /// validation and copying skip it until AcceptChanges drops it; no focused data row means
        /// nothing happens.
        /// </summary>
        private void btnDeletePaymentMethod_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            DataRow dr = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (dr != null)
            {
                dr.Delete();
            }
        }

        /// <summary>
        /// Runs on every activation, putting focus on the first editable identity field for the
        /// mode.
        /// </summary>
        private void FormBank_Activated(object sender, EventArgs e)
        {
            if (myIsEditMode)
            {
                txtDescription.Focus();
            }
            else
            {
                txtAccNo.Focus();
            }
        }

        /// <summary>
        /// Shows the reason in lblErrMsg as soon as the field is left. Save repeats the check, so
        /// the result is not needed here.
        /// </summary>
        private void txtAccNo_Leave(object sender, EventArgs e)
        {
            if (!myIsEditMode)
            {
                this.ValidateAccNo();
            }
        }

        /// <summary>
        /// Others forces "CL", keeps the bank-charge columns subject to useTaxType, and resets each
        /// scratch row to the cash journal with "OTHERS" as payment-by and no bank-charge values.
        /// </summary>
        private void radioOthers_CheckedChanged(object sender, EventArgs e)
        {
            if (radioOthers.Checked)
            {
                mySpecialAccType = "SOP";
                this.lookupBankCharge.Enabled = true;
                this.lookupBankChargeTaxType.Enabled = true;

                this.radioCL.Enabled = true;
                this.radioCL.Checked = true;
                this.chkAcceptChequeNo.Checked = false;
                this.chkAcceptChequeNo.Enabled = true;
                this.calcBankCharge.Enabled = false;
                this.calcEditODLimit.Enabled = true;
                this.txtPaymentBy.Enabled = true;
                this.txtPaymentBy.Text = CYDETOR.Localization.Localizer.GetString(AccountMaintenanceStringId.OTHERS);
                this.gridColBankChargeAccount.Visible = true;
                this.gridColBankChargePercent.Visible = true;
                this.gridColBankChargeTaxType.Visible = useTaxType;
                this.gridColBankChargeTaxBRNo.Visible = useTaxType;
                this.gridColBankChargeTaxRegisterNo.Visible = useTaxType;
                this.gridColBankChargeTaxBName.Visible = useTaxType;

                foreach (DataRow dr in dtNewPaymentMethod.Rows)
                {
                    dr["PaymentBy"] = "OTHERS";
                    dr["BankChargeAccount"] = null;
                    dr["BankChargeTaxType"] = null;
                    dr["BankChargeTaxBRNo"] = null;
                    dr["BankChargeTaxRegisterNo"] = null;
                    dr["BankChargeTaxBName"] = null;
                    dr["JournalType"] = "CASH";
                    dr["ODLimit"] = 0;
                    dr["PaymentType"] = "";
                    dr["AcceptChequeNo"] = false;
                    dr["MergeBankChargeTrans"] = false;
                }
                this.txtAccNo.Focus();
            }
        }

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. radioBank and radioCA start checked, the event handlers are wired,
        /// and the detail editors and the grid are bound to dtNewPaymentMethod. The payment-type,
        /// format and check editors each follow the grid's current row through these bindings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBank));
            this.groupBoxPaymentMethod = new DevExpress.XtraEditors.GroupControl();
            this.cbPaymentType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dtNewPaymentMethod = new System.Data.DataTable();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn10 = new System.Data.DataColumn();
            this.dataColumn11 = new System.Data.DataColumn();
            this.dataColumn12 = new System.Data.DataColumn();
            this.dataColumn13 = new System.Data.DataColumn();
            this.dataColumn14 = new System.Data.DataColumn();
            this.dataColumn15 = new System.Data.DataColumn();
            this.dataColumn16 = new System.Data.DataColumn();
            this.dataColumn17 = new System.Data.DataColumn();
            this.dataColumn18 = new System.Data.DataColumn();
            this.dataColumn19 = new System.Data.DataColumn();
            this.dataColumn22 = new System.Data.DataColumn();
            this.dataColumn23 = new System.Data.DataColumn();
            this.dataColumn24 = new System.Data.DataColumn();
            this.dataColumn25 = new System.Data.DataColumn();
            this.dataColumn26 = new System.Data.DataColumn();
            this.label10 = new System.Windows.Forms.Label();
            this.btnDeletePaymentMethod = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddPaymentMethod = new DevExpress.XtraEditors.SimpleButton();
            this.txtPaymentBy = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.calcEditODLimit = new DevExpress.XtraEditors.CalcEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.chkAcceptChequeNo = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.luPaymentFormName = new DevExpress.XtraEditors.LookUpEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.luReceiptFormName = new DevExpress.XtraEditors.LookUpEdit();
            this.chkMergeBankCharge = new DevExpress.XtraEditors.CheckEdit();
            this.gridAccounts = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lookupJournal = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColBankChargeAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lookupBankCharge = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColBankChargePercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.calcBankCharge = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.gridColBankChargeTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lookupBankChargeTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColBankChargeTaxBRNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColBankChargeTaxBName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.grpAccType = new DevExpress.XtraEditors.GroupControl();
            this.radioCL = new System.Windows.Forms.RadioButton();
            this.radioCA = new System.Windows.Forms.RadioButton();
            this.grpGeneralAcc = new DevExpress.XtraEditors.GroupControl();
            this.radioOthers = new System.Windows.Forms.RadioButton();
            this.txtMSICCode = new DevExpress.XtraEditors.TextEdit();
            this.lblMSICCode = new System.Windows.Forms.Label();
            this.luEdtCashFlowCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.dtCashFlowCategory = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.lblCashFlowCategory = new System.Windows.Forms.Label();
            this.radioDeposit = new System.Windows.Forms.RadioButton();
            this.radioCash = new System.Windows.Forms.RadioButton();
            this.radioBank = new System.Windows.Forms.RadioButton();
            this.txtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.txtAccNo = new DevExpress.XtraEditors.TextEdit();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.luEdtCurrCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCurrCode = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.luEdtParentAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.dtParentAccount = new System.Data.DataTable();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn20 = new System.Data.DataColumn();
            this.dataColumn21 = new System.Data.DataColumn();
            this.label14 = new System.Windows.Forms.Label();
            this.dsView = new System.Data.DataSet();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.dsGLMastPaymentMethod = new System.Data.DataSet();
            this.dtGLMast = new System.Data.DataTable();
            this.dtPaymentMethod = new System.Data.DataTable();
            this.gridColBankChargeTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dataColumn27 = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPaymentMethod)).BeginInit();
            this.groupBoxPaymentMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPaymentType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewPaymentMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditODLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAcceptChequeNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luPaymentFormName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luReceiptFormName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMergeBankCharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupJournal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupBankCharge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcBankCharge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupBankChargeTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAccType)).BeginInit();
            this.grpAccType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGeneralAcc)).BeginInit();
            this.grpGeneralAcc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMSICCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCashFlowCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCashFlowCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCurrCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtParentAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtParentAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsGLMastPaymentMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGLMast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPaymentMethod)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxPaymentMethod
            // 
            this.groupBoxPaymentMethod.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupBoxPaymentMethod.Appearance.BackColor")));
            this.groupBoxPaymentMethod.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("groupBoxPaymentMethod.Appearance.ForeColor")));
            this.groupBoxPaymentMethod.Appearance.Options.UseBackColor = true;
            this.groupBoxPaymentMethod.Appearance.Options.UseForeColor = true;
            this.groupBoxPaymentMethod.Controls.Add(this.cbPaymentType);
            this.groupBoxPaymentMethod.Controls.Add(this.label10);
            this.groupBoxPaymentMethod.Controls.Add(this.btnDeletePaymentMethod);
            this.groupBoxPaymentMethod.Controls.Add(this.btnAddPaymentMethod);
            this.groupBoxPaymentMethod.Controls.Add(this.txtPaymentBy);
            this.groupBoxPaymentMethod.Controls.Add(this.label8);
            this.groupBoxPaymentMethod.Controls.Add(this.calcEditODLimit);
            this.groupBoxPaymentMethod.Controls.Add(this.label9);
            this.groupBoxPaymentMethod.Controls.Add(this.chkAcceptChequeNo);
            this.groupBoxPaymentMethod.Controls.Add(this.groupBox2);
            this.groupBoxPaymentMethod.Controls.Add(this.chkMergeBankCharge);
            this.groupBoxPaymentMethod.Controls.Add(this.gridAccounts);
            resources.ApplyResources(this.groupBoxPaymentMethod, "groupBoxPaymentMethod");
            this.groupBoxPaymentMethod.Name = "groupBoxPaymentMethod";
            // 
            // cbPaymentType
            // 
            this.cbPaymentType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dtNewPaymentMethod, "PaymentType", true));
            resources.ApplyResources(this.cbPaymentType, "cbPaymentType");
            this.cbPaymentType.Name = "cbPaymentType";
            this.cbPaymentType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbPaymentType.Properties.Buttons"))))});
            this.cbPaymentType.Properties.Items.AddRange(new object[] {
            resources.GetString("cbPaymentType.Properties.Items"),
            resources.GetString("cbPaymentType.Properties.Items1"),
            resources.GetString("cbPaymentType.Properties.Items2"),
            resources.GetString("cbPaymentType.Properties.Items3")});
            this.cbPaymentType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // dtNewPaymentMethod
            // 
            this.dtNewPaymentMethod.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn8,
            this.dataColumn10,
            this.dataColumn11,
            this.dataColumn12,
            this.dataColumn13,
            this.dataColumn14,
            this.dataColumn15,
            this.dataColumn16,
            this.dataColumn17,
            this.dataColumn18,
            this.dataColumn19,
            this.dataColumn22,
            this.dataColumn23,
            this.dataColumn24,
            this.dataColumn25,
            this.dataColumn26,
            this.dataColumn27});
            this.dtNewPaymentMethod.TableName = "NewPaymentMethod";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "PaymentMethod";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "BankAccount";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "BankChargeAccount";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "BankChargePercent";
            this.dataColumn6.DataType = typeof(decimal);
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "MergeBankChargeTrans";
            this.dataColumn8.DataType = typeof(bool);
            // 
            // dataColumn10
            // 
            this.dataColumn10.ColumnName = "SpecialAccType";
            // 
            // dataColumn11
            // 
            this.dataColumn11.ColumnName = "JournalType";
            // 
            // dataColumn12
            // 
            this.dataColumn12.ColumnName = "AcceptChequeNo";
            this.dataColumn12.DataType = typeof(bool);
            // 
            // dataColumn13
            // 
            this.dataColumn13.ColumnName = "PaymentBy";
            // 
            // dataColumn14
            // 
            this.dataColumn14.ColumnName = "ODLimit";
            this.dataColumn14.DataType = typeof(decimal);
            // 
            // dataColumn15
            // 
            this.dataColumn15.ColumnName = "PaymentFormatName";
            // 
            // dataColumn16
            // 
            this.dataColumn16.ColumnName = "ReceiptFormatName";
            // 
            // dataColumn17
            // 
            this.dataColumn17.ColumnName = "IsActive";
            this.dataColumn17.DataType = typeof(bool);
            // 
            // dataColumn18
            // 
            this.dataColumn18.ColumnName = "LastUpdate";
            // 
            // dataColumn19
            // 
            this.dataColumn19.ColumnName = "NextChequeNo";
            // 
            // dataColumn22
            // 
            this.dataColumn22.ColumnName = "MinBankCharge";
            this.dataColumn22.DataType = typeof(decimal);
            // 
            // dataColumn23
            // 
            this.dataColumn23.ColumnName = "PaymentType";
            // 
            // dataColumn24
            // 
            this.dataColumn24.Caption = "BankChargeTaxType";
            this.dataColumn24.ColumnName = "BankChargeTaxType";
            // 
            // dataColumn25
            // 
            this.dataColumn25.ColumnName = "BankChargeTaxBRNo";
            // 
            // dataColumn26
            // 
            this.dataColumn26.ColumnName = "BankChargeTaxBName";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // btnDeletePaymentMethod
            // 
            resources.ApplyResources(this.btnDeletePaymentMethod, "btnDeletePaymentMethod");
            this.btnDeletePaymentMethod.Name = "btnDeletePaymentMethod";
            this.btnDeletePaymentMethod.Click += new System.EventHandler(this.btnDeletePaymentMethod_Click);
            // 
            // btnAddPaymentMethod
            // 
            resources.ApplyResources(this.btnAddPaymentMethod, "btnAddPaymentMethod");
            this.btnAddPaymentMethod.Name = "btnAddPaymentMethod";
            this.btnAddPaymentMethod.Click += new System.EventHandler(this.btnAddPaymentMethod_Click);
            // 
            // txtPaymentBy
            // 
            this.txtPaymentBy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dtNewPaymentMethod, "PaymentBy", true));
            resources.ApplyResources(this.txtPaymentBy, "txtPaymentBy");
            this.txtPaymentBy.Name = "txtPaymentBy";
            this.txtPaymentBy.Properties.MaxLength = 20;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // calcEditODLimit
            // 
            this.calcEditODLimit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dtNewPaymentMethod, "ODLimit", true));
            resources.ApplyResources(this.calcEditODLimit, "calcEditODLimit");
            this.calcEditODLimit.Name = "calcEditODLimit";
            this.calcEditODLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("calcEditODLimit.Properties.Buttons"))))});
            this.calcEditODLimit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.calcEditODLimit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.calcEditODLimit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("calcEditODLimit.Properties.Mask.MaskType")));
            this.calcEditODLimit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("calcEditODLimit.Properties.Mask.ShowPlaceHolders")));
            this.calcEditODLimit.Properties.NullText = resources.GetString("calcEditODLimit.Properties.NullText");
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Name = "label9";
            // 
            // chkAcceptChequeNo
            // 
            this.chkAcceptChequeNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dtNewPaymentMethod, "AcceptChequeNo", true));
            resources.ApplyResources(this.chkAcceptChequeNo, "chkAcceptChequeNo");
            this.chkAcceptChequeNo.Name = "chkAcceptChequeNo";
            this.chkAcceptChequeNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkAcceptChequeNo.Properties.Appearance.BackColor")));
            this.chkAcceptChequeNo.Properties.Appearance.Options.UseBackColor = true;
            this.chkAcceptChequeNo.Properties.Caption = resources.GetString("chkAcceptChequeNo.Properties.Caption");
            this.chkAcceptChequeNo.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkAcceptChequeNo.Properties.NullText = resources.GetString("chkAcceptChequeNo.Properties.NullText");
            this.chkAcceptChequeNo.Properties.ValueGrayed = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupBox2.Appearance.BackColor")));
            this.groupBox2.Appearance.Options.UseBackColor = true;
            this.groupBox2.Controls.Add(this.luPaymentFormName);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.luReceiptFormName);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            // 
            // luPaymentFormName
            // 
            this.luPaymentFormName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dtNewPaymentMethod, "PaymentFormatName", true));
            resources.ApplyResources(this.luPaymentFormName, "luPaymentFormName");
            this.luPaymentFormName.Name = "luPaymentFormName";
            this.luPaymentFormName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luPaymentFormName.Properties.Buttons"))))});
            this.luPaymentFormName.Properties.DisplayMember = "Name";
            this.luPaymentFormName.Properties.ValueMember = "Name";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // luReceiptFormName
            // 
            this.luReceiptFormName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dtNewPaymentMethod, "ReceiptFormatName", true));
            resources.ApplyResources(this.luReceiptFormName, "luReceiptFormName");
            this.luReceiptFormName.Name = "luReceiptFormName";
            this.luReceiptFormName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luReceiptFormName.Properties.Buttons"))))});
            this.luReceiptFormName.Properties.DisplayMember = "Name";
            this.luReceiptFormName.Properties.ValueMember = "Name";
            // 
            // chkMergeBankCharge
            // 
            this.chkMergeBankCharge.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dtNewPaymentMethod, "MergeBankChargeTrans", true));
            resources.ApplyResources(this.chkMergeBankCharge, "chkMergeBankCharge");
            this.chkMergeBankCharge.Name = "chkMergeBankCharge";
            this.chkMergeBankCharge.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkMergeBankCharge.Properties.Appearance.BackColor")));
            this.chkMergeBankCharge.Properties.Appearance.Options.UseBackColor = true;
            this.chkMergeBankCharge.Properties.Caption = resources.GetString("chkMergeBankCharge.Properties.Caption");
            this.chkMergeBankCharge.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkMergeBankCharge.Properties.NullText = resources.GetString("chkMergeBankCharge.Properties.NullText");
            this.chkMergeBankCharge.Properties.ValueGrayed = false;
            // 
            // gridAccounts
            // 
            this.gridAccounts.DataSource = this.dtNewPaymentMethod;
            resources.ApplyResources(this.gridAccounts, "gridAccounts");
            this.gridAccounts.MainView = this.gridView1;
            this.gridAccounts.Name = "gridAccounts";
            this.gridAccounts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lookupJournal,
            this.lookupBankCharge,
            this.calcBankCharge,
            this.repositoryItemTextEdit1,
            this.lookupBankChargeTaxType});
            this.gridAccounts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridView1.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridView1.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridView1.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.DetailTip.BackColor")));
            this.gridView1.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.DetailTip.ForeColor")));
            this.gridView1.Appearance.DetailTip.Options.UseBackColor = true;
            this.gridView1.Appearance.DetailTip.Options.UseForeColor = true;
            this.gridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor")));
            this.gridView1.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.ForeColor")));
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.Empty.Options.UseForeColor = true;
            this.gridView1.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.EvenRow.BackColor")));
            this.gridView1.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.EvenRow.GradientMode")));
            this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BackColor")));
            this.gridView1.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BackColor2")));
            this.gridView1.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BorderColor")));
            this.gridView1.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.ForeColor")));
            this.gridView1.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FilterCloseButton.GradientMode")));
            this.gridView1.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridView1.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridView1.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridView1.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.BackColor")));
            this.gridView1.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.BackColor2")));
            this.gridView1.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.ForeColor")));
            this.gridView1.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FixedLine.BackColor")));
            this.gridView1.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FixedLine.ForeColor")));
            this.gridView1.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridView1.Appearance.FixedLine.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.BackColor")));
            this.gridView1.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.ForeColor")));
            this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor")));
            this.gridView1.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor2")));
            this.gridView1.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.ForeColor")));
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BackColor")));
            this.gridView1.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BackColor2")));
            this.gridView1.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BorderColor")));
            this.gridView1.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.ForeColor")));
            this.gridView1.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FooterPanel.GradientMode")));
            this.gridView1.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.BackColor")));
            this.gridView1.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.BorderColor")));
            this.gridView1.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.ForeColor")));
            this.gridView1.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridView1.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BackColor")));
            this.gridView1.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BackColor2")));
            this.gridView1.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BorderColor")));
            this.gridView1.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.ForeColor")));
            this.gridView1.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.GroupFooter.GradientMode")));
            this.gridView1.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridView1.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.BackColor")));
            this.gridView1.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.BackColor2")));
            this.gridView1.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.GroupPanel.Font")));
            this.gridView1.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.ForeColor")));
            this.gridView1.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.GroupPanel.GradientMode")));
            this.gridView1.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupPanel.Options.UseFont = true;
            this.gridView1.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.BackColor")));
            this.gridView1.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.BackColor2")));
            this.gridView1.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.ForeColor")));
            this.gridView1.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridView1.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BackColor")));
            this.gridView1.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BackColor2")));
            this.gridView1.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BorderColor")));
            this.gridView1.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.HeaderPanel.Font")));
            this.gridView1.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.ForeColor")));
            this.gridView1.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.HeaderPanel.GradientMode")));
            this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.BackColor")));
            this.gridView1.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.ForeColor")));
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridView1.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HorzLine.BackColor")));
            this.gridView1.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HorzLine.ForeColor")));
            this.gridView1.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridView1.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridView1.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.BackColor")));
            this.gridView1.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.ForeColor")));
            this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView1.Appearance.OddRow.Options.UseForeColor = true;
            this.gridView1.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.BackColor")));
            this.gridView1.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.BackColor2")));
            this.gridView1.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.Preview.Font")));
            this.gridView1.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.ForeColor")));
            this.gridView1.Appearance.Preview.Options.UseBackColor = true;
            this.gridView1.Appearance.Preview.Options.UseFont = true;
            this.gridView1.Appearance.Preview.Options.UseForeColor = true;
            this.gridView1.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Row.BackColor")));
            this.gridView1.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Row.ForeColor")));
            this.gridView1.Appearance.Row.Options.UseBackColor = true;
            this.gridView1.Appearance.Row.Options.UseForeColor = true;
            this.gridView1.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.RowSeparator.BackColor")));
            this.gridView1.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.RowSeparator.ForeColor")));
            this.gridView1.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView1.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.BackColor")));
            this.gridView1.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.ForeColor")));
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.VertLine.BackColor")));
            this.gridView1.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.VertLine.ForeColor")));
            this.gridView1.Appearance.VertLine.Options.UseBackColor = true;
            this.gridView1.Appearance.VertLine.Options.UseForeColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColPaymentMethod,
            this.gridColJournalType,
            this.gridColBankChargeAccount,
            this.gridColBankChargePercent,
            this.gridColBankChargeTaxType,
            this.gridColBankChargeTaxBRNo,
            this.gridColBankChargeTaxRegisterNo,
            this.gridColBankChargeTaxBName});
            this.gridView1.GridControl = this.gridAccounts;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColPaymentMethod
            // 
            resources.ApplyResources(this.gridColPaymentMethod, "gridColPaymentMethod");
            this.gridColPaymentMethod.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridColPaymentMethod.FieldName = "PaymentMethod";
            this.gridColPaymentMethod.Name = "gridColPaymentMethod";
            this.gridColPaymentMethod.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColPaymentMethod.OptionsColumn.AllowMove = false;
            this.gridColPaymentMethod.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColPaymentMethod.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColPaymentMethod.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.MaxLength = 20;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // gridColJournalType
            // 
            resources.ApplyResources(this.gridColJournalType, "gridColJournalType");
            this.gridColJournalType.ColumnEdit = this.lookupJournal;
            this.gridColJournalType.FieldName = "JournalType";
            this.gridColJournalType.Name = "gridColJournalType";
            this.gridColJournalType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColJournalType.OptionsColumn.AllowMove = false;
            this.gridColJournalType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColJournalType.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColJournalType.OptionsFilter.AllowFilter = false;
            // 
            // lookupJournal
            // 
            resources.ApplyResources(this.lookupJournal, "lookupJournal");
            this.lookupJournal.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookupJournal.Buttons"))))});
            this.lookupJournal.DisplayMember = "Description";
            this.lookupJournal.Name = "lookupJournal";
            this.lookupJournal.ValueMember = "JournalType";
            // 
            // gridColBankChargeAccount
            // 
            resources.ApplyResources(this.gridColBankChargeAccount, "gridColBankChargeAccount");
            this.gridColBankChargeAccount.ColumnEdit = this.lookupBankCharge;
            this.gridColBankChargeAccount.FieldName = "BankChargeAccount";
            this.gridColBankChargeAccount.Name = "gridColBankChargeAccount";
            this.gridColBankChargeAccount.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeAccount.OptionsColumn.AllowMove = false;
            this.gridColBankChargeAccount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeAccount.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColBankChargeAccount.OptionsFilter.AllowFilter = false;
            // 
            // lookupBankCharge
            // 
            resources.ApplyResources(this.lookupBankCharge, "lookupBankCharge");
            this.lookupBankCharge.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookupBankCharge.Buttons"))))});
            this.lookupBankCharge.Name = "lookupBankCharge";
            this.lookupBankCharge.PopupWidth = 300;
            // 
            // gridColBankChargePercent
            // 
            resources.ApplyResources(this.gridColBankChargePercent, "gridColBankChargePercent");
            this.gridColBankChargePercent.ColumnEdit = this.calcBankCharge;
            this.gridColBankChargePercent.FieldName = "BankChargePercent";
            this.gridColBankChargePercent.Name = "gridColBankChargePercent";
            this.gridColBankChargePercent.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargePercent.OptionsColumn.AllowMove = false;
            this.gridColBankChargePercent.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargePercent.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColBankChargePercent.OptionsFilter.AllowFilter = false;
            // 
            // calcBankCharge
            // 
            resources.ApplyResources(this.calcBankCharge, "calcBankCharge");
            this.calcBankCharge.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("calcBankCharge.Buttons"))))});
            this.calcBankCharge.Name = "calcBankCharge";
            // 
            // gridColBankChargeTaxType
            // 
            resources.ApplyResources(this.gridColBankChargeTaxType, "gridColBankChargeTaxType");
            this.gridColBankChargeTaxType.ColumnEdit = this.lookupBankChargeTaxType;
            this.gridColBankChargeTaxType.FieldName = "BankChargeTaxType";
            this.gridColBankChargeTaxType.Name = "gridColBankChargeTaxType";
            this.gridColBankChargeTaxType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxType.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColBankChargeTaxType.OptionsFilter.AllowFilter = false;
            // 
            // lookupBankChargeTaxType
            // 
            resources.ApplyResources(this.lookupBankChargeTaxType, "lookupBankChargeTaxType");
            this.lookupBankChargeTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookupBankChargeTaxType.Buttons"))))});
            this.lookupBankChargeTaxType.Name = "lookupBankChargeTaxType";
            this.lookupBankChargeTaxType.PopupWidth = 300;
            // 
            // gridColBankChargeTaxBRNo
            // 
            resources.ApplyResources(this.gridColBankChargeTaxBRNo, "gridColBankChargeTaxBRNo");
            this.gridColBankChargeTaxBRNo.FieldName = "BankChargeTaxBRNo";
            this.gridColBankChargeTaxBRNo.Name = "gridColBankChargeTaxBRNo";
            this.gridColBankChargeTaxBRNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxBRNo.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxBRNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxBRNo.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColBankChargeTaxBRNo.OptionsFilter.AllowFilter = false;
            // 
            // gridColBankChargeTaxBName
            // 
            resources.ApplyResources(this.gridColBankChargeTaxBName, "gridColBankChargeTaxBName");
            this.gridColBankChargeTaxBName.FieldName = "BankChargeTaxBName";
            this.gridColBankChargeTaxBName.Name = "gridColBankChargeTaxBName";
            this.gridColBankChargeTaxBName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxBName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxBName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxBName.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColBankChargeTaxBName.OptionsFilter.AllowFilter = false;
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Crimson;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // grpAccType
            // 
            this.grpAccType.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("grpAccType.Appearance.BackColor")));
            this.grpAccType.Appearance.Options.UseBackColor = true;
            this.grpAccType.Controls.Add(this.radioCL);
            this.grpAccType.Controls.Add(this.radioCA);
            resources.ApplyResources(this.grpAccType, "grpAccType");
            this.grpAccType.Name = "grpAccType";
            // 
            // radioCL
            // 
            resources.ApplyResources(this.radioCL, "radioCL");
            this.radioCL.Name = "radioCL";
            this.radioCL.CheckedChanged += new System.EventHandler(this.radioCL_CheckedChanged);
            // 
            // radioCA
            // 
            resources.ApplyResources(this.radioCA, "radioCA");
            this.radioCA.Checked = true;
            this.radioCA.Name = "radioCA";
            this.radioCA.TabStop = true;
            this.radioCA.CheckedChanged += new System.EventHandler(this.radioCA_CheckedChanged);
            // 
            // grpGeneralAcc
            // 
            this.grpGeneralAcc.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("grpGeneralAcc.Appearance.BackColor")));
            this.grpGeneralAcc.Appearance.Options.UseBackColor = true;
            this.grpGeneralAcc.Controls.Add(this.radioOthers);
            this.grpGeneralAcc.Controls.Add(this.txtMSICCode);
            this.grpGeneralAcc.Controls.Add(this.lblMSICCode);
            this.grpGeneralAcc.Controls.Add(this.luEdtCashFlowCategory);
            this.grpGeneralAcc.Controls.Add(this.lblCashFlowCategory);
            this.grpGeneralAcc.Controls.Add(this.radioDeposit);
            this.grpGeneralAcc.Controls.Add(this.radioCash);
            this.grpGeneralAcc.Controls.Add(this.radioBank);
            this.grpGeneralAcc.Controls.Add(this.txtDesc2);
            this.grpGeneralAcc.Controls.Add(this.txtAccNo);
            this.grpGeneralAcc.Controls.Add(this.txtDescription);
            this.grpGeneralAcc.Controls.Add(this.label2);
            this.grpGeneralAcc.Controls.Add(this.luEdtCurrCode);
            this.grpGeneralAcc.Controls.Add(this.lblCurrCode);
            this.grpGeneralAcc.Controls.Add(this.label3);
            this.grpGeneralAcc.Controls.Add(this.label1);
            this.grpGeneralAcc.Controls.Add(this.grpAccType);
            resources.ApplyResources(this.grpGeneralAcc, "grpGeneralAcc");
            this.grpGeneralAcc.Name = "grpGeneralAcc";
            // 
            // radioOthers
            // 
            resources.ApplyResources(this.radioOthers, "radioOthers");
            this.radioOthers.BackColor = System.Drawing.Color.Transparent;
            this.radioOthers.Name = "radioOthers";
            this.radioOthers.UseVisualStyleBackColor = false;
            this.radioOthers.CheckedChanged += new System.EventHandler(this.radioOthers_CheckedChanged);
            // 
            // txtMSICCode
            // 
            resources.ApplyResources(this.txtMSICCode, "txtMSICCode");
            this.txtMSICCode.Name = "txtMSICCode";
            this.txtMSICCode.Properties.MaxLength = 5;
            // 
            // lblMSICCode
            // 
            resources.ApplyResources(this.lblMSICCode, "lblMSICCode");
            this.lblMSICCode.Name = "lblMSICCode";
            // 
            // luEdtCashFlowCategory
            // 
            resources.ApplyResources(this.luEdtCashFlowCategory, "luEdtCashFlowCategory");
            this.luEdtCashFlowCategory.Name = "luEdtCashFlowCategory";
            this.luEdtCashFlowCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtCashFlowCategory.Properties.Buttons"))))});
            this.luEdtCashFlowCategory.Properties.DataSource = this.dtCashFlowCategory;
            this.luEdtCashFlowCategory.Properties.DisplayMember = "Description";
            this.luEdtCashFlowCategory.Properties.DropDownRows = 5;
            this.luEdtCashFlowCategory.Properties.ImmediatePopup = true;
            this.luEdtCashFlowCategory.Properties.NullText = resources.GetString("luEdtCashFlowCategory.Properties.NullText");
            this.luEdtCashFlowCategory.Properties.PopupWidth = 250;
            this.luEdtCashFlowCategory.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.luEdtCashFlowCategory.Properties.ShowFooter = false;
            this.luEdtCashFlowCategory.Properties.ValueMember = "CashFlowCategory";
            // 
            // dtCashFlowCategory
            // 
            this.dtCashFlowCategory.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2});
            this.dtCashFlowCategory.TableName = "CashFlowCategory";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "CashFlowCategory";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "Description";
            // 
            // lblCashFlowCategory
            // 
            resources.ApplyResources(this.lblCashFlowCategory, "lblCashFlowCategory");
            this.lblCashFlowCategory.Name = "lblCashFlowCategory";
            // 
            // radioDeposit
            // 
            resources.ApplyResources(this.radioDeposit, "radioDeposit");
            this.radioDeposit.BackColor = System.Drawing.Color.Transparent;
            this.radioDeposit.Name = "radioDeposit";
            this.radioDeposit.UseVisualStyleBackColor = false;
            this.radioDeposit.CheckedChanged += new System.EventHandler(this.radioDeposit_CheckedChanged);
            // 
            // radioCash
            // 
            resources.ApplyResources(this.radioCash, "radioCash");
            this.radioCash.BackColor = System.Drawing.Color.Transparent;
            this.radioCash.Name = "radioCash";
            this.radioCash.UseVisualStyleBackColor = false;
            this.radioCash.CheckedChanged += new System.EventHandler(this.radioCash_CheckedChanged);
            // 
            // radioBank
            // 
            resources.ApplyResources(this.radioBank, "radioBank");
            this.radioBank.BackColor = System.Drawing.Color.Transparent;
            this.radioBank.Checked = true;
            this.radioBank.Name = "radioBank";
            this.radioBank.TabStop = true;
            this.radioBank.UseVisualStyleBackColor = false;
            this.radioBank.CheckedChanged += new System.EventHandler(this.radioBank_CheckedChanged);
            // 
            // txtDesc2
            // 
            resources.ApplyResources(this.txtDesc2, "txtDesc2");
            this.txtDesc2.Name = "txtDesc2";
            this.txtDesc2.Properties.MaxLength = 80;
            // 
            // txtAccNo
            // 
            resources.ApplyResources(this.txtAccNo, "txtAccNo");
            this.txtAccNo.Name = "txtAccNo";
            this.txtAccNo.Properties.MaxLength = 12;
            this.txtAccNo.Leave += new System.EventHandler(this.txtAccNo_Leave);
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.MaxLength = 80;
            this.txtDescription.Validated += new System.EventHandler(this.txtDescription_Validated);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // luEdtCurrCode
            // 
            resources.ApplyResources(this.luEdtCurrCode, "luEdtCurrCode");
            this.luEdtCurrCode.Name = "luEdtCurrCode";
            this.luEdtCurrCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtCurrCode.Properties.Buttons"))))});
            this.luEdtCurrCode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("luEdtCurrCode.Properties.Columns"), resources.GetString("luEdtCurrCode.Properties.Columns1"), ((int)(resources.GetObject("luEdtCurrCode.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("luEdtCurrCode.Properties.Columns3"))), resources.GetString("luEdtCurrCode.Properties.Columns4"), ((bool)(resources.GetObject("luEdtCurrCode.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("luEdtCurrCode.Properties.Columns6")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("luEdtCurrCode.Properties.Columns7"), ((int)(resources.GetObject("luEdtCurrCode.Properties.Columns8"))), resources.GetString("luEdtCurrCode.Properties.Columns9"))});
            this.luEdtCurrCode.Properties.DisplayMember = "CurrencyCode";
            this.luEdtCurrCode.Properties.DropDownRows = 5;
            this.luEdtCurrCode.Properties.ImmediatePopup = true;
            this.luEdtCurrCode.Properties.NullText = resources.GetString("luEdtCurrCode.Properties.NullText");
            this.luEdtCurrCode.Properties.PopupWidth = 250;
            this.luEdtCurrCode.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.luEdtCurrCode.Properties.ShowFooter = false;
            this.luEdtCurrCode.Properties.ValueMember = "CurrencyCode";
            // 
            // lblCurrCode
            // 
            resources.ApplyResources(this.lblCurrCode, "lblCurrCode");
            this.lblCurrCode.Name = "lblCurrCode";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // luEdtParentAcc
            // 
            resources.ApplyResources(this.luEdtParentAcc, "luEdtParentAcc");
            this.luEdtParentAcc.Name = "luEdtParentAcc";
            this.luEdtParentAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtParentAcc.Properties.Buttons"))))});
            this.luEdtParentAcc.Properties.DataSource = this.dtParentAccount;
            this.luEdtParentAcc.Properties.ImmediatePopup = true;
            this.luEdtParentAcc.Properties.NullText = resources.GetString("luEdtParentAcc.Properties.NullText");
            this.luEdtParentAcc.Properties.PopupWidth = 300;
            this.luEdtParentAcc.Properties.ShowPopupShadow = false;
            this.luEdtParentAcc.TabStop = false;
            this.luEdtParentAcc.EditValueChanged += new System.EventHandler(this.luEdtParentAcc_EditValueChanged);
            // 
            // dtParentAccount
            // 
            this.dtParentAccount.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn7,
            this.dataColumn9,
            this.dataColumn20,
            this.dataColumn21});
            this.dtParentAccount.TableName = "ParentAccount";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "Description";
            // 
            // dataColumn9
            // 
            this.dataColumn9.Caption = "Acc No";
            this.dataColumn9.ColumnName = "AccNo";
            // 
            // dataColumn20
            // 
            this.dataColumn20.Caption = "Currency";
            this.dataColumn20.ColumnName = "CurrencyCode";
            // 
            // dataColumn21
            // 
            this.dataColumn21.ColumnName = "CashFlowCategory";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // dsView
            // 
            this.dsView.DataSetName = "NewDataSet";
            this.dsView.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsView.Tables.AddRange(new System.Data.DataTable[] {
            this.dtParentAccount,
            this.dtCashFlowCategory,
            this.dtNewPaymentMethod});
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dsGLMastPaymentMethod
            // 
            this.dsGLMastPaymentMethod.DataSetName = "NewDataSet";
            this.dsGLMastPaymentMethod.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsGLMastPaymentMethod.Tables.AddRange(new System.Data.DataTable[] {
            this.dtGLMast,
            this.dtPaymentMethod});
            // 
            // dtGLMast
            // 
            this.dtGLMast.TableName = "GLMast";
            // 
            // dtPaymentMethod
            // 
            this.dtPaymentMethod.TableName = "PaymentMethod";
            // 
            // gridColBankChargeTaxRegisterNo
            // 
            resources.ApplyResources(this.gridColBankChargeTaxRegisterNo, "gridColBankChargeTaxRegisterNo");
            this.gridColBankChargeTaxRegisterNo.FieldName = "BankChargeTaxRegisterNo";
            this.gridColBankChargeTaxRegisterNo.Name = "gridColBankChargeTaxRegisterNo";
            this.gridColBankChargeTaxRegisterNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxRegisterNo.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxRegisterNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBankChargeTaxRegisterNo.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColBankChargeTaxRegisterNo.OptionsFilter.AllowFilter = false;
            // 
            // dataColumn27
            // 
            this.dataColumn27.ColumnName = "BankChargeTaxRegisterNo";
            // 
            // FormBank
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.luEdtParentAcc);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.grpGeneralAcc);
            this.Controls.Add(this.groupBoxPaymentMethod);
            this.Controls.Add(this.lblErrMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBank";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Activated += new System.EventHandler(this.FormBank_Activated);
            this.Load += new System.EventHandler(this.FormBank_Load_1);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPaymentMethod)).EndInit();
            this.groupBoxPaymentMethod.ResumeLayout(false);
            this.groupBoxPaymentMethod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPaymentType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewPaymentMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditODLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAcceptChequeNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luPaymentFormName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luReceiptFormName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMergeBankCharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupJournal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupBankCharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcBankCharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupBankChargeTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAccType)).EndInit();
            this.grpAccType.ResumeLayout(false);
            this.grpAccType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpGeneralAcc)).EndInit();
            this.grpGeneralAcc.ResumeLayout(false);
            this.grpGeneralAcc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMSICCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCashFlowCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCashFlowCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCurrCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtParentAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtParentAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsGLMastPaymentMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGLMast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPaymentMethod)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
