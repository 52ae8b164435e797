/*
 * Edits one payment method record in a dialog whose editors are bound to the PaymentMethodTable of
 * the PaymentMethodEntity given to the constructor. The constructor builds the lookup lists, binds
 * the table columns, runs the script hook "OnFormInitialize", and then reads a registry flag that
 * decides whether two of the tax fields are shown. Picking an account type in the radio group
 * refilters the bank/cash account list and enables, clears or resets the bank charge and cheque
 * fields. On OK the handler checks the required fields, then parses and rounds three numeric
 * fields into private fields. Only if every check passes does it run the script hook "OnFormSave"
 * and save the entity.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.GeneralMaint.PaymentMethod
{
    public partial class DialogPaymentMethodMaintenance : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Set by edits to the payment method code or the account type, and cleared at the end of
		/// Load so values set while binding do not count. Cancel asks for confirmation only when it
		/// is true.
		/// </summary>
		private bool myIsModified;
		/// <summary>
		/// Its PaymentMethodTable is the binding source for every editor, and its Save call
		/// persists the record.
		/// </summary>
		private PaymentMethodEntity myPaymentMethodEntity;
		/// <summary>
		/// Created for "PaymentMethodEditForm"; FormInitialize and Save call its script methods by
		/// name.
		/// </summary>
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		/// <summary>
		/// The three decimals below are written only by btnOK_Click, after a successful parse and
		/// rounding. The matching public getters return them, so they read zero until OK validation
		/// passes.
		/// </summary>
		private decimal myODLimit;
		private decimal myBankChargePercent;
		private decimal myMinBankCharge;
		/// <summary>
		/// Kept so radgrpAccType_EditValueChanged can refilter the bank/cash account list when the
		/// account type changes.
		/// </summary>
		private XtraUtils.LookupEditBuilder.PaymentMethodAccountLookupEditBuilder myBankCashAccLookUpEdit;
		private DBSetting myDBSetting;
		/// <summary>
		/// Both format builders are kept so Load can take the first row of each list as a default.
		/// </summary>
		private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myPaymentFormatLookupEditBuilder;
		private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myReceiptFormatLookupEditBuilder;
		protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Stays true if reading the registry throws, so the tax fields then remain visible.
        /// </summary>
        private bool myUseTaxType = true;
		
		/// <summary>
		/// Gives script hooks the form, its header panel, the tab control, the entity, its table
		/// and the DBSetting. It is the base of the init and save argument classes.
		/// </summary>
		public class FormEventArgs
		{
			protected DialogPaymentMethodMaintenance myForm;
			protected PaymentMethodEntity myPaymentMethod;

			public FormEventArgs(DialogPaymentMethodMaintenance form, PaymentMethodEntity paymentMethod)
			{
				myForm = form;
				myPaymentMethod = paymentMethod;
			}

			public DialogPaymentMethodMaintenance Form
			{
				get { return myForm; }
			}

			public DevExpress.XtraEditors.PanelControl HeaderPanel
			{
				get { return myForm.panelControl1; }
			}

			public DevExpress.XtraTab.XtraTabControl TabControl
			{
				get { return myForm.xtraTabControl1; }
			}

			public PaymentMethodEntity PaymentMethod
			{
				get { return myPaymentMethod; }
			}

			public DataTable PaymentMethodTable
			{
				get { return myPaymentMethod.PaymentMethodTable; }
			}

			public DBSetting DBSetting
			{
				get { return myForm.myDBSetting; }
			}
		}

		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(DialogPaymentMethodMaintenance form, PaymentMethodEntity doc)
				: base(form, doc)
			{
			}
		}

		public class FormOnSaveEventArgs : FormEventArgs
		{
			/// <summary>
			/// Read by Save right after the "OnFormSave" hook returns, and set through AbortSave.
			/// </summary>
			internal bool abortSave;

			public FormOnSaveEventArgs(DialogPaymentMethodMaintenance form, PaymentMethodEntity doc)
				: base(form, doc)
			{
			}

			/// <summary>
			/// A script's OnFormSave handler calls this to stop the save. Save then throws instead
			/// of calling the entity's Save.
			/// </summary>
			public void AbortSave()
			{
				abortSave = true;
			}
		}

		/// <summary>
		/// The order matters here. Numeric editors are formatted before InitControls, lookups are
		/// built before the editors are bound, and the init script hook runs only after binding so
		/// it sees the bound table.
		/// </summary>
		public DialogPaymentMethodMaintenance(PaymentMethodEntity paymentMethodEntity)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			this.myPaymentMethodEntity = paymentMethodEntity;
			this.myDBSetting = paymentMethodEntity.Command.DBSetting;
			this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(paymentMethodEntity.Command.DBSetting);
			myScriptObject = ScriptManager.CreateObject(myDBSetting, "PaymentMethodEditForm");
			XtraUtils.FormControlUtil formControlUtil = new XtraUtils.FormControlUtil(myDBSetting);

            // Formats the overdraft and minimum charge editors by the "Currency" setup and the
            // percentage editor by the "Percent" setup.
            formControlUtil.SetupRepositoryItem(txtedtODLimit.Properties, "Currency");
            formControlUtil.SetupRepositoryItem(txtedtBankChargePerc.Properties, "Percent");
            formControlUtil.SetupRepositoryItem(txtedtMinBankCharge.Properties, "Currency");

            formControlUtil.InitControls(this);

            SetupLookupEdit();                    
            BindingData();
            FormInitialize();
            // Any failure while reading the registry is swallowed, which leaves the default of
            // true.
            try
            {
                DBRegistry registry = DBRegistry.Create(this.myDBSetting);
                myUseTaxType = registry.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());
            }
            catch { }

            // Only the tax type and register number controls depend on the flag; the tax name and
            // BR number fields stay visible either way.
            lblBankChargeTaxType.Visible = myUseTaxType;
            luBankChargeTaxType.Visible = myUseTaxType;

            lblBankChargeTaxRegisterNo.Visible = myUseTaxType;
            txtBankChargeTaxRegisterNo.Visible = myUseTaxType;

            System.Windows.Forms.HelpProvider helpProvider = new System.Windows.Forms.HelpProvider();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(helpProvider, this, "Payment_Method_Maintenance.htm#gm040");
		}
		
		/// <summary>
		/// Binds each editor's EditValue to one column of the entity's table. Each old binding is
		/// cleared first, because a control property can carry only one binding.
		/// </summary>
		private void BindingData()
		{
			// A record that already has a code is an existing one, so its code editor is locked. A
			// new record with an empty code stays editable.
			if(this.myPaymentMethodEntity.PaymentMethod.ToString().Length > 0)
			{
				this.txtedtPaymentMethod.Enabled = false;
			}
			DataTable form = this.myPaymentMethodEntity.PaymentMethodTable;

			this.txtedtPaymentMethod.DataBindings.Clear();
			this.txtedtPaymentMethod.DataBindings.Add(new Binding("EditValue", form, "PaymentMethod"));

			this.luBankAcc.DataBindings.Clear(); 
			this.luBankAcc.DataBindings.Add(new Binding("EditValue", form, "BankAccount"));

			this.luBankChargeAcc.DataBindings.Clear();
			luBankChargeAcc.DataBindings.Add(new Binding("EditValue", form, "BankChargeAccount"));

			this.txtedtBankChargePerc.DataBindings.Clear();
			this.txtedtBankChargePerc.DataBindings.Add(new Binding("EditValue", form, "BankChargePercent"));

			this.chkedtMergeBankCharge.DataBindings.Clear();
			this.chkedtMergeBankCharge.DataBindings.Add(new Binding("EditValue", form, "MergeBankChargeTrans"));

			this.radgrpAccType.DataBindings.Clear();
			this.radgrpAccType.DataBindings.Add(new Binding("EditValue", form, "SpecialAccType"));

			this.luJournal.DataBindings.Clear();
			this.luJournal.DataBindings.Add(new Binding("EditValue", form, "JournalType"));

			this.chkedtAccChqNo.DataBindings.Clear();
			this.chkedtAccChqNo.DataBindings.Add(new Binding("EditValue", form, "AcceptChequeNo"));

			this.txtedtPaymentBy.DataBindings.Clear();
			this.txtedtPaymentBy.DataBindings.Add(new Binding("EditValue", form, "PaymentBy"));

			this.txtedtODLimit.DataBindings.Clear();
			this.txtedtODLimit.DataBindings.Add(new Binding("EditValue", form, "ODLimit"));

			this.luPaymentFormName.DataBindings.Clear();
			this.luPaymentFormName.DataBindings.Add(new Binding("EditValue", form, "PaymentFormatName"));

			this.luReceiptFormName.DataBindings.Clear();
			this.luReceiptFormName.DataBindings.Add(new Binding("EditValue", form, "ReceiptFormatName"));

			this.chkEdtIsActive.DataBindings.Clear();
			this.chkEdtIsActive.DataBindings.Add(new Binding("EditValue", form, "IsActive"));

			this.cbPaymentType.DataBindings.Clear();
			this.cbPaymentType.DataBindings.Add(new Binding("EditValue", form, "PaymentType"));
			
			this.txtedtMinBankCharge.DataBindings.Clear();
			this.txtedtMinBankCharge.DataBindings.Add(new Binding("EditValue", form, "MinBankCharge"));

            this.luBankChargeTaxType.DataBindings.Clear();
            this.luBankChargeTaxType.DataBindings.Add(new Binding("EditValue", form, "BankChargeTaxType"));

            this.txtBankChargeTaxBRNo.DataBindings.Clear();
            this.txtBankChargeTaxBRNo.DataBindings.Add(new Binding("EditValue", form, "BankChargeTaxBRNo"));

            this.txtBankChargeTaxRegisterNo.DataBindings.Clear();
            this.txtBankChargeTaxRegisterNo.DataBindings.Add(new Binding("EditValue", form, "BankChargeTaxRegisterNo"));

            this.txtBankChargeTaxBName.DataBindings.Clear();
            this.txtBankChargeTaxBName.DataBindings.Add(new Binding("EditValue", form, "BankChargeTaxBName"));

            // Adds user-defined field tab pages for "PaymentMethod", bound to the same table.
            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(this.myPaymentMethodEntity.Command.DBSetting);
            udfUtil.SetupTabControl(this.xtraTabControl1, "PaymentMethod", form);
            // if there is no udf, hide the tab control
            if (this.xtraTabControl1.TabPages.Count == 0)
            {
                // Shrinks the form by the tab control's height, so hiding it leaves no empty band.
                this.xtraTabControl1.Visible = false;
                this.Height -= this.xtraTabControl1.Height;
            }
		}

		public string PaymentMethod
		{
			// Trailing spaces are trimmed, so "CASH  " reads as "CASH". btnOK_Click compares this
			// result with string.Empty.
			get {return this.txtedtPaymentMethod.EditValue.ToString().TrimEnd(); }
			set {this.txtedtPaymentMethod.EditValue = value; }
		}


		public string JournalType
		{
			// Convert.ToString turns a null value into an empty string, so the empty check in
			// btnOK_Click also catches a journal that was never selected.
			get {return System.Convert.ToString(this.luJournal.EditValue); }
			set{this.luJournal.EditValue = value;}
		}


		public string BankCashAcc
		{
			// Returns the displayed text rather than the value, so btnOK_Click's empty check tests
			// whether any account is shown.
			get {return this.luBankAcc.Text; }
			set {this.luBankAcc.EditValue = value; }
		}


		public object BankChargeAcc
		{
            // Returns the raw EditValue; btnOK_Click tests it only against null.
            get { return this.luBankChargeAcc.EditValue; }
			set {this.luBankChargeAcc.EditValue = value; }
		}

        public object BankChargeTaxType
        {
            get { return this.luBankChargeTaxType.EditValue; }
            set { this.luBankChargeTaxType.EditValue = value; }
        }

        public object BankChargeTaxBRNo
        {
            get { return this.txtBankChargeTaxBRNo.EditValue; }
            set { this.txtBankChargeTaxBRNo.EditValue = value; }
        }

        public object BankChargeTaxRegisterNo
        {
            get { return this.txtBankChargeTaxRegisterNo.EditValue; }
            set { this.txtBankChargeTaxRegisterNo.EditValue = value; }
        }

        public object BankChargeTaxBName
        {
            get { return this.txtBankChargeTaxBName.EditValue; }
            set { this.txtBankChargeTaxBName.EditValue = value; }
        }

		public string PaymentBy
		{
			get 
            {
                // A null editor value is returned as null, not as an empty string.
                if (this.txtedtPaymentBy.EditValue == null)
                {
                    return null;
                }
                return this.txtedtPaymentBy.EditValue.ToString(); 
            }
			set {this.txtedtPaymentBy.EditValue = value; }
		}

		
		public string PaymentType
		{
			// Uses the combo's text, one of four items loaded from resources.
			get {return this.cbPaymentType.Text; }
			set{this.cbPaymentType.Text = value;}
		}

		public string PaymentFormatName
		{
			get {return System.Convert.ToString(this.luPaymentFormName.EditValue); }
			set {this.luPaymentFormName.EditValue = value; }
		}


		public string ReceiptFormatName
		{
			get {return System.Convert.ToString(this.luReceiptFormName.EditValue); }
			set {this.luReceiptFormName.EditValue = value; }
		}

		
		public string AccType
		{
			get {return this.radgrpAccType.EditValue.ToString(); }
			set {this.radgrpAccType.EditValue = value; }
		}


		/// <summary>
		/// The getter and setter differ: the setter writes to the editor, while the getter returns
		/// myODLimit from the last successful OK validation.
		/// </summary>
		public decimal ODLimit
		{
			get {return this.myODLimit; }
			set {this.txtedtODLimit.EditValue = value; }
		}


		/// <summary>
		/// Same split as ODLimit: the getter returns the value rounded by RoundPercent in
		/// btnOK_Click.
		/// </summary>
		public decimal BankChargePercent
		{
			get {return this.myBankChargePercent; }
			set {this.txtedtBankChargePerc.EditValue = value; }
		}


		/// <summary>
		/// Same split as ODLimit: the getter returns the value rounded by RoundCurrency in
		/// btnOK_Click.
		/// </summary>
		public decimal MinBankCharge
		{
			get {return this.myMinBankCharge; }
			set {this.txtedtMinBankCharge.EditValue = value; }
		}

		/// <summary>
		/// Works on Checked; the bound column itself holds "T" or "F", as the designer maps them.
		/// </summary>
		public bool IsActive
		{
			get{return this.chkEdtIsActive.Checked;}
			set{this.chkEdtIsActive.Checked = value;}
		}
		public bool IsAccChqNo
		{
			get{return this.chkedtAccChqNo.Checked;}
			set{this.chkedtAccChqNo.Checked = value;}
		}
		public bool MergeBankCharge
		{
			get{return this.chkedtMergeBankCharge.Checked;}
			set{this.chkedtMergeBankCharge.Checked = value;}
		}

		/// <summary>
		/// The OK button already carries DialogResult.OK, and each failed check sets it to None to
		/// keep the dialog open. The required-field checks stop at the first failure. The three
		/// numeric checks all run, so each bad field shows its own message and the last bad one
		/// ends with focus.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Pushes pending editor edits into the bound row before any value is read.
			this.EndCurrentEdit();

			if (this.radgrpAccType.SelectedIndex < 0)
			{
				string errorEmptyPaymentMethodType = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyPaymentMethodType);
				CYDETOR.Application.AppMessage.ShowMessage(this, errorEmptyPaymentMethodType);
				DialogResult = DialogResult.None;
				this.radgrpAccType.Focus();
				return;
			}
			if (this.PaymentMethod == string.Empty)
			{
				string errorEmptyPaymentMethod = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyPaymentMethod);
				CYDETOR.Application.AppMessage.ShowMessage(this, errorEmptyPaymentMethod);
				DialogResult = DialogResult.None;
				this.txtedtPaymentMethod.Focus();
				return;
			}
			if (JournalType == string.Empty)
			{
				string errorEmptyJournalType = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyJournalType);
				CYDETOR.Application.AppMessage.ShowMessage(this, errorEmptyJournalType);
				DialogResult = DialogResult.None;
				this.luJournal.Focus();
				return;
			}
			if (BankCashAcc == string.Empty)
			{
				string errorEmptyBankCashAcc = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyBankCashAcct);
				CYDETOR.Application.AppMessage.ShowMessage(this, errorEmptyBankCashAcc);
				DialogResult = DialogResult.None;
				this.luBankAcc.Focus();
				return;
			}
			// A bank charge account is required for every type except "SDP", for which
			// radgrpAccType_EditValueChanged clears the field.
			if (this.AccType != "SDP" && BankChargeAcc == null)
			{
				string errorEmptyBankChargeAcc = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyBankChargeAcct);
				CYDETOR.Application.AppMessage.ShowMessage(this, errorEmptyBankChargeAcc);
				DialogResult = DialogResult.None;
				this.luBankChargeAcc.Focus();
				return;
			}
			if (this.PaymentFormatName.Length == 0)
			{
				string errorEmptyPaymentFomatName = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyPaymentDocNumFormat);
				CYDETOR.Application.AppMessage.ShowMessage(this, errorEmptyPaymentFomatName);
				DialogResult = DialogResult.None;
				this.luPaymentFormName.Focus();
				return;
			}
			if (this.ReceiptFormatName.Length == 0)
			{
				string errorEmptyReceiptFomatName = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyReceiptDocNumFormat);
				CYDETOR.Application.AppMessage.ShowMessage(this, errorEmptyReceiptFomatName);
				DialogResult = DialogResult.None;
				this.luReceiptFormName.Focus();
				return;
			}
			try
			{
				// Decimal.Parse uses the current culture, and empty or non-numeric text throws
				// into the catch below. For example, "-5" parses but is rejected as negative,
				// while "250" is rounded by RoundCurrency and kept.
				decimal odLimit = Decimal.Parse(this.txtedtODLimit.Text);
				if (odLimit < 0)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.PaymentMethodMaint_InvalidOverdraftLimit));
					this.txtedtODLimit.SelectAll();
					this.txtedtODLimit.Focus();
					DialogResult = DialogResult.None;
				}
				else
				{
					myODLimit = myDecimalSetting.RoundCurrency(odLimit);
				}
			}
			catch
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.PaymentMethodMaint_InvalidOLimitValueType));
				this.txtedtODLimit.SelectAll();
				this.txtedtODLimit.Focus();
				DialogResult = DialogResult.None;
			}
			try
			{
				decimal bankChargePerc = Decimal.Parse(this.txtedtBankChargePerc.Text);
				// The range is 0 to 100 inclusive, so 100 is accepted and 100.5 is rejected.
				if (bankChargePerc < 0 || bankChargePerc > 100)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.PaymentMethodMaint_InvalidBChargePercent));
					this.txtedtBankChargePerc.SelectAll();
					this.txtedtBankChargePerc.Focus();
					DialogResult = DialogResult.None;
				}
				else
				{
					myBankChargePercent = myDecimalSetting.RoundPercent(bankChargePerc);
				}
			}
			catch
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.PaymentMethodMaint_InvalidBChPercentValueType)); 
				
				this.txtedtBankChargePerc.SelectAll();
				this.txtedtBankChargePerc.Focus();
				DialogResult = DialogResult.None;
			}
			try
			{
				decimal minBankCharge = Decimal.Parse(this.txtedtMinBankCharge.Text);
				if (minBankCharge < 0)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.PaymentMethodMaint_InvalidMinBankCharge)); 
					
					this.txtedtMinBankCharge.SelectAll();
					this.txtedtMinBankCharge.Focus();
					DialogResult = DialogResult.None;
				}
				else
				{
					myMinBankCharge = myDecimalSetting.RoundCurrency(minBankCharge);
				}
			}
			catch
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.PaymentMethodMaint_InvalidMinBankChargeValueType)); 
				
				this.txtedtMinBankCharge.SelectAll();
				this.txtedtMinBankCharge.Focus();
				DialogResult = DialogResult.None;
			}

			// This single gate catches a failure from any of the three numeric blocks above.
			if (DialogResult == DialogResult.None)
				return;

			// A failed save shows its message inside Save, then resetting to None keeps the dialog
			// open for correction.
			if (Save())
				Close();
			else
				DialogResult = DialogResult.None;
		}

		private void DialogPaymentMethodMaintenance_Activated(object sender, EventArgs e)
		{
			// Runs on every activation, not only the first, so returning to the dialog always
			// focuses the account type.
			this.radgrpAccType.Focus();
		}

		/// <summary>
		/// The button's own DialogResult is Cancel; declining the confirmation resets it to None so
		/// the form stays open.
		/// </summary>
		private void myCancelButton_Click(object sender, EventArgs e)
		{
			if(myIsModified == true)
			{
				if (!CYDETOR.Application.AppMessage.ShowConfirmCancelChangesMessage())
					this.DialogResult = DialogResult.None;
			}
		}
		
		/// <summary>
		/// Fills an empty payment or receipt format with the first row of its filtered list, if the
		/// list has any rows. It then sets the cheque checkbox from the entity's stored text and
		/// finally clears the modified flag.
		/// </summary>
		private void DialogPaymentMethodMaintenance_Load(object sender, EventArgs e)
		{
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			if (this.luPaymentFormName.Text.Length == 0)
			{
				DataTable table = this.myPaymentFormatLookupEditBuilder.GetDataTable();
				if ((table != null) && (table.Rows.Count > 0))
				{
					this.luPaymentFormName.EditValue = table.Rows[0]["Name"];
				}
			}
			if (this.luReceiptFormName.Text.Length == 0)
			{
				DataTable table2 = this.myReceiptFormatLookupEditBuilder.GetDataTable();
				if ((table2 != null) && (table2.Rows.Count > 0))
				{
					this.luReceiptFormName.EditValue = table2.Rows[0]["Name"];
				}
			}
			if (this.myPaymentMethodEntity.AcceptChequeNo != null)
			{
				// The stored text is turned into a boolean by TextToBoolean, not by the checkbox's
				// "T"/"F" mapping.
				this.chkedtAccChqNo.Checked = CYDETOR.Data.Convert.TextToBoolean(this.myPaymentMethodEntity.AcceptChequeNo.ToString());
			}

			myIsModified = false;
		}


		/// <summary>
		/// Builds the data sources for each lookup editor. The two format lists are filtered to
		/// document types "PV" and "OR", and those builders are kept for Load.
		/// </summary>
		private void SetupLookupEdit()
		{
			XtraUtils.LookupEditBuilder.JournalTypeLookupEditBuilder lookupEdit = new XtraUtils.LookupEditBuilder.JournalTypeLookupEditBuilder();
			lookupEdit.BuildLookupEdit(this.luJournal.Properties, myDBSetting);

			myBankCashAccLookUpEdit = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PaymentMethodAccountLookupEditBuilder();
			myBankCashAccLookUpEdit.BuildLookupEdit(this.luBankAcc.Properties, myDBSetting);			

            XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder bankChargeAccLookupEdit = new global::CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
            bankChargeAccLookupEdit.BuildLookupEdit(this.luBankChargeAcc.Properties, myDBSetting);

            // Lists tax types of the Purchase kind for the bank charge tax.
            XtraUtils.LookupEditBuilder.TaxTypeLookupEditBuilder bankTaxTypeLookupEdit = new TelroNex.XtraUtils.LookupEditBuilder.TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase);
            bankTaxTypeLookupEdit.BuildLookupEdit(this.luBankChargeTaxType.Properties, myDBSetting);

			myPaymentFormatLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder();
			myPaymentFormatLookupEditBuilder.BuildLookupEdit(this.luPaymentFormName.Properties, myDBSetting);
			myPaymentFormatLookupEditBuilder.FilterDocType("PV");

			myReceiptFormatLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder();
			myReceiptFormatLookupEditBuilder.BuildLookupEdit(this.luReceiptFormName.Properties, myDBSetting);
			myReceiptFormatLookupEditBuilder.FilterDocType("OR");
		}

		private void txtedtPaymentMethod_EditValueChanged(object sender, EventArgs e)
		{
			myIsModified = true;
		}

		/// <summary>
		/// Refilters the bank/cash accounts by the new type, then sets field states for four known
		/// values. "SDP" disables the bank charge group, nulls its account and tax fields, zeroes
		/// the percent, minimum and overdraft, and clears and disables the cheque and payment-by
		/// fields. "SBK" checks cheque numbers by default, while "SCH" and "SOP" uncheck it; any
		/// other value only refilters.
		/// </summary>
		private void radgrpAccType_EditValueChanged(object sender, EventArgs e)
		{
			myBankCashAccLookUpEdit.FilterSpecialAccType(this.radgrpAccType.EditValue.ToString());
			if (this.radgrpAccType.EditValue.ToString() == "SBK")
			{
				this.chkedtAccChqNo.Checked = true;
				this.chkedtAccChqNo.Enabled = true;
				this.groupBoxBankCharge.Enabled = true;
				this.txtedtPaymentBy.Enabled = true;
				this.txtedtODLimit.Enabled = true;
			}
			else if (this.radgrpAccType.EditValue.ToString() == "SCH")
			{
				this.groupBoxBankCharge.Enabled = true;
				this.chkedtAccChqNo.Checked = false;
				this.chkedtAccChqNo.Enabled = true;
				this.txtedtPaymentBy.Enabled = true;
				this.txtedtODLimit.Enabled = true;
			}
			else if (this.radgrpAccType.EditValue.ToString() == "SDP")
			{
				this.groupBoxBankCharge.Enabled = false;
				this.luBankChargeAcc.EditValue = null;
                this.luBankChargeTaxType.EditValue = null;
                this.txtBankChargeTaxBRNo.EditValue = null;
                this.txtBankChargeTaxRegisterNo.EditValue = null;
                this.txtBankChargeTaxBName.EditValue = null;
				this.txtedtBankChargePerc.EditValue = 0;
				this.txtedtMinBankCharge.EditValue = 0;

				this.chkedtMergeBankCharge.Checked = false;
				this.chkedtAccChqNo.Checked = false;
				this.chkedtAccChqNo.Enabled = false;
				this.txtedtPaymentBy.Enabled = false;
				this.txtedtPaymentBy.EditValue = null;
				this.txtedtODLimit.Enabled = false;
				this.txtedtODLimit.EditValue = 0;
			}
			else if (this.radgrpAccType.EditValue.ToString() == "SOP")
			{
				this.groupBoxBankCharge.Enabled = true;
				this.chkedtAccChqNo.Checked = false;
				this.chkedtAccChqNo.Enabled = true;
				this.txtedtPaymentBy.Enabled = true;
				this.txtedtODLimit.Enabled = true;
			}

			myIsModified = true;
		}

		/// <summary>
		/// Runs the script hook only when an entity exists. The explicit Type array selects the
		/// method overload that takes (object, FormInitializeEventArgs).
		/// </summary>
		private void FormInitialize()
		{
			if (myPaymentMethodEntity != null)
			{
				DialogPaymentMethodMaintenance.FormInitializeEventArgs e = new DialogPaymentMethodMaintenance.FormInitializeEventArgs(this, myPaymentMethodEntity);
				myScriptObject.RunMethod("OnFormInitialize", new Type[2] { typeof(object), e.GetType() }, new object[2] { this, e });
			}
		}

		/// <summary>
		/// Commits pending edits through the binding manager of the payment method editor.
		/// </summary>
		private void EndCurrentEdit()
		{
			this.txtedtPaymentMethod.BindingManager.EndCurrentEdit();
		}

		/// <summary>
		/// Runs the "OnFormSave" hook, honours an abort request, then saves the entity. An
		/// AppException is shown to the user and turned into false; other exception types pass up
		/// to the caller.
		/// </summary>
		private bool Save()
		{
			try
			{
				DialogPaymentMethodMaintenance.FormOnSaveEventArgs e = new DialogPaymentMethodMaintenance.FormOnSaveEventArgs(this, myPaymentMethodEntity);
				myScriptObject.RunMethod("OnFormSave", new Type[2] { typeof(object), e.GetType() }, new object[2] { this, e });
				if (e.abortSave)
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
				myPaymentMethodEntity.Save();
				return true;

			}
			catch (CYDETOR.Application.AppException oe)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(oe.Message);
				return false;				
			}
		}	
	}
}
