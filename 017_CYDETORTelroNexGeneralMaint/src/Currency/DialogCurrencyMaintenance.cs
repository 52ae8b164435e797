/*
 * A modal WinForms/DevExpress dialog that edits one currency record held in a CurrencyEntity. The
 * constructor binds the editors to the entity's CurrencyTable, locks fields that may not change,
 * and fills the gain/loss account and journal lookups. OK checks the code, both bank rates and,
 * for a foreign currency, the three posting lookups. It then calls the entity's Save. Any failed
 * check or save resets DialogResult to None so the form stays open. Cancel asks for confirmation
 * only when an editor has changed since Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
	public class DialogCurrencyMaintenance : DevExpress.XtraEditors.XtraForm
	{
		#region constructor

		/// <summary>
		/// Calls must stay in this order: BindingData runs before the enable checks below, because
		/// they read the state it sets. The rate editors are set up after the designer has built
		/// the controls.
		/// </summary>
		public DialogCurrencyMaintenance(CurrencyEntity entity)
		{
			InitializeComponent();

			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			this.Icon = Application.Icon;
			myCurrencyEntity = entity;
			DBSetting dbSetting = myCurrencyEntity.Command.DBSetting;
			myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myCurrencyEntity.Command.DBSetting);
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myCurrencyEntity.Command.DBSetting);
			BindingData();

			string currencyCode = myCurrencyEntity.CurrencyCode.ToString();
			// This runs after BindingData, so the code box keeps the disabled state set there for an
			// existing record. For the local currency, the code, symbol, words and bank
			// rates cannot be edited.
			txtedtCurrencyCode.Enabled = txtedtCurrencyCode.Enabled && (currencyCode != myGeneralSetting.LocalCurrencyCode);
			txtedtSymbol.Enabled = (currencyCode != myGeneralSetting.LocalCurrencyCode);
			txtedtCurrencyWord.Enabled = (currencyCode != myGeneralSetting.LocalCurrencyCode);
			txtedtBankBuyRate.Enabled = (currencyCode != myGeneralSetting.LocalCurrencyCode);
			txtedtBankSellRate.Enabled = (currencyCode != myGeneralSetting.LocalCurrencyCode);
			// The local currency gets the title variant that
			// names it.
			if (currencyCode == myGeneralSetting.LocalCurrencyCode)
				this.Text = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.CurrencyMaintenance, Localizer.GetString(GeneralMaintStringId.LocalCurrencyCode));
			else
				this.Text = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.CurrencyMaintenance);
			// Default rates until btnOk_Click replaces them with the parsed and rounded editor
			// values.
			myBankBuyRate = 1;
			myBankSellRate = 1;

			// The builders are kept in fields because the Activated handler refreshes their lists
			// with them.
			myGainAccLookupEdit = new CurrencyGainLossAccountLookupEditBuilder();
            myGainAccLookupEdit.BuildLookupEdit(luedtGainAcc.Properties, dbSetting);
            
			myLossAccLookupEdit = new CurrencyGainLossAccountLookupEditBuilder();
			myLossAccLookupEdit.BuildLookupEdit(luedtLossAcc.Properties, dbSetting);

			myJournalTypeLookupEdit = new JournalTypeLookupEditBuilder();
			myJournalTypeLookupEdit.BuildLookupEdit(luedtGainLossJournal.Properties, dbSetting);

			// Both rate editors get the "CurrencyRate" setup before InitControls runs over the
			// whole form.
			FormControlUtil formControlUtil = new FormControlUtil(dbSetting);
			formControlUtil.SetupRepositoryItem(txtedtBankBuyRate.Properties, "CurrencyRate");
			formControlUtil.SetupRepositoryItem(txtedtBankSellRate.Properties, "CurrencyRate");
			formControlUtil.InitControls(this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Currency_Maintenance.htm#gm026");
		}
		#endregion

		#region private fields

        /// <summary>
        /// The entity that owns CurrencyTable and performs the save. Every editor binds to that
        /// table.
        /// </summary>
        private CurrencyEntity myCurrencyEntity;
        private decimal myBankBuyRate;
        private decimal myBankSellRate;
        /// <summary>
        /// Set by the shared EditValueChanged handler that InitializeComponent wires to several
        /// editors. Load clears it, so only edits made after the form loads count.
        /// </summary>
        private bool myIsModified;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CurrencyGainLossAccountLookupEditBuilder myGainAccLookupEdit;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CurrencyGainLossAccountLookupEditBuilder myLossAccLookupEdit;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.JournalTypeLookupEditBuilder myJournalTypeLookupEdit;

		#endregion

		#region protected fields
        
        /// <summary>
        /// Used for rate rounding and for the local currency code that drives the lock and
        /// validation rules.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        private IContainer components;
        private GroupControl groupBox1;
        private LookUpEdit luedtGainAcc;
        private LookUpEdit luedtGainLossJournal;
        private LookUpEdit luedtLossAcc;
        private PanelControl panel1;
        private PanelControl panelControl1;
        private SimpleButton myCancelButton;
        private SimpleButton myOKButton;
        private TextEdit txtedtBankBuyRate;
        private TextEdit txtedtBankSellRate;
        private TextEdit txtedtCurrencyCode;
        private TextEdit txtedtCurrencyWord;
        private TextEdit txtedtCurrencyWord2;
        private TextEdit txtedtSymbol;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private Label label1;
        private Label label2;
        private Label lblCurrencyCode;
        private Label lblFullDesc;
        private Label lblSymbol;
        private Label lblXChangeGainAcc;
        private Label lblXChangeGainLossJournal;
        private Label lblXChangeLossAcc;
        private Label lblXChangeRate;
        #endregion




		#region private properties
		private string CurrencyCode
		{
			// TrimEnd with an empty array strips trailing white space, so "USD  " compares equal
			// to "USD".
			get { return txtedtCurrencyCode.EditValue.ToString().TrimEnd(new char[0]); }
		}

		private string GainAccount
		{
			get
			{
				// An unselected lookup yields "", which the OK checks treat as missing.
				return luedtGainAcc.EditValue == null ? "" : luedtGainAcc.EditValue.ToString();
			}
		}

		private string LossAccount
		{
			get
			{
				return luedtLossAcc.EditValue == null ? "" : luedtLossAcc.EditValue.ToString();
			}
		}

		private string GainLossJournal
		{
			get
			{
				return luedtGainLossJournal.EditValue == null ? "" : luedtGainLossJournal.EditValue.ToString();
			}
		}

		#endregion

		#region events

        /// <summary>
        /// The OK button's designer DialogResult is OK, so the form closes unless a branch here
        /// sets None. Checks run in order and stop at the first failure, focusing the offending
        /// editor.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {          
            // Pushes the value still being typed into the DataTable row before it is validated and
            // saved.
            this.EndCurrentEdit();
			if (this.CurrencyCode.Trim() == String.Empty)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorEmptyCurrencyCode));
				DialogResult = DialogResult.None;
				txtedtCurrencyCode.Focus();
				return;
			}

			decimal value;
			// TryParse uses the current culture. For example, "0" parses but fails the positive
			// check, and "abc" gets the type error message.
			if (Decimal.TryParse(txtedtBankBuyRate.Text, out value))
			{
				if (value <= 0)
				{
					AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CurrencyMaint_InvalidBuyValue));
					txtedtBankBuyRate.SelectAll();
					txtedtBankBuyRate.Focus();
					DialogResult = DialogResult.None;
					return;
				}
				// Only a strictly positive value is rounded and kept. Zero or a negative rate
				// never reaches Save.
				myBankBuyRate = myDecimalSetting.RoundCurrencyRate(value);
			}
			else
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CurrencyMaint_InvalidBuyValueType));
				txtedtBankBuyRate.SelectAll();
				txtedtBankBuyRate.Focus();
				DialogResult = DialogResult.None;
				return;
			}
			
			if (Decimal.TryParse(txtedtBankSellRate.Text, out value))
			{
				if (value <= 0)
				{
					AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CurrencyMaint_InvalidSellValue));
					txtedtBankSellRate.SelectAll();
					txtedtBankSellRate.Focus();
					DialogResult = DialogResult.None;
					return;
				}
				myBankSellRate = myDecimalSetting.RoundCurrencyRate(value);
			}
			else
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CurrencyMaint_InvalidSellValueType));
				txtedtBankSellRate.SelectAll();
				txtedtBankSellRate.Focus();
				DialogResult = DialogResult.None;
				return;
			}

			// The local currency needs no gain/loss accounts or journal. Any other code must have
			// all three, checked gain, then loss, then journal.
			if (CurrencyCode != myGeneralSetting.LocalCurrencyCode)
			{
				if (GainAccount.Length == 0)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.CurrencyMaint_UnspecifiedExGainAcct));
					luedtGainAcc.SelectAll();
					luedtGainAcc.Focus();
					DialogResult = DialogResult.None;
					return;
				}
				else if (LossAccount.Length == 0)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.CurrencyMaint_UnspecifiedExLossAcct));
					luedtLossAcc.SelectAll();
					luedtLossAcc.Focus();
					DialogResult = DialogResult.None;
					return;
				}
				else if (GainLossJournal.Length == 0)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.CurrencyMaint_UnspecifiedGnLJournal));
					luedtGainLossJournal.SelectAll();
					luedtGainLossJournal.Focus();
					DialogResult = DialogResult.None;
					return;
				}
			}

			// If Save reports failure, its error has already been shown. None keeps the dialog
			// open so the user can correct the data.
			if (!Save())
            {
                DialogResult = DialogResult.None;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes directly when nothing has changed. Otherwise it closes only if the
            // confirmation returns true.
            if (myIsModified && !CYDETOR.Application.AppMessage.ShowConfirmCancelChangesMessage())
            {
                DialogResult = DialogResult.None;
            }
        }

        private void txtedtCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            myIsModified = true;
        }

        private void DialogCurrencyMaintenance_Load(object sender, EventArgs e)
        {
            myIsModified = false;
        }

        private void DialogCurrencyMaintenance_Activated(object sender, EventArgs e)
        {
			// The code editor cannot take focus when it is disabled for an existing or local
			// currency, so focus falls to the symbol.
			if (txtedtCurrencyCode.CanFocus)
				txtedtCurrencyCode.Focus();
			else
				txtedtSymbol.Focus();

			// The lookup lists reload on every activation, not only the first.
			myGainAccLookupEdit.Refresh(luedtGainAcc.Properties);
			myLossAccLookupEdit.Refresh(luedtLossAcc.Properties);
			myJournalTypeLookupEdit.Refresh(luedtGainLossJournal.Properties);
        }

		#endregion

		#region Save record

		/// <summary>
		/// Returns false after showing a message for a duplicate key or an AppException. Any other
		/// exception propagates to the caller.
		/// </summary>
		private bool Save()
		{
			try
			{
				myCurrencyEntity.Save();
			}
			catch (PrimaryKeyException)
			{
                // The duplicate message names the entity's display name and the trimmed code the
                // user entered.
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myCurrencyEntity.Command.DisplayName, CurrencyCode));
                return false;
			}
			catch (CYDETOR.Application.AppException ex)
			{
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                return false;
			}

            return true;
		}

		private void EndCurrentEdit()
		{
			// All editors bind to the same DataTable, so they share this binding manager. Ending
			// its edit commits every field of the current row.
			txtedtCurrencyCode.BindingManager.EndCurrentEdit();
		}

		/// <summary>
		/// Bindings are cleared before being added so that a second call does not add a duplicate
		/// EditValue binding.
		/// </summary>
		private void BindingData()
		{
			// A non-empty code means the record already exists, and its key must not be edited.
			if (myCurrencyEntity.CurrencyCode.ToString().Length > 0)
			{
				txtedtCurrencyCode.Enabled = false;
			}

			DataTable dataTable = myCurrencyEntity.CurrencyTable;

			txtedtCurrencyCode.DataBindings.Clear();
			txtedtCurrencyCode.DataBindings.Add("EditValue", dataTable, "CurrencyCode");

			txtedtCurrencyWord.DataBindings.Clear();
			txtedtCurrencyWord.DataBindings.Add("EditValue", dataTable, "CurrencyWord");

			txtedtCurrencyWord2.DataBindings.Clear();
			txtedtCurrencyWord2.DataBindings.Add("EditValue", dataTable, "CurrencyWord2");

			txtedtSymbol.DataBindings.Clear();
			txtedtSymbol.DataBindings.Add("EditValue", dataTable, "CurrencySymbol");

			txtedtBankBuyRate.DataBindings.Clear();
			txtedtBankBuyRate.DataBindings.Add("EditValue", dataTable, "BankBuyRate");

			txtedtBankSellRate.DataBindings.Clear();
			txtedtBankSellRate.DataBindings.Add("EditValue", dataTable, "BankSellRate");

			luedtGainAcc.DataBindings.Clear();
			luedtGainAcc.DataBindings.Add("EditValue", dataTable, "FCGainAccount");

			luedtLossAcc.DataBindings.Clear();
			luedtLossAcc.DataBindings.Add("EditValue", dataTable, "FCLossAccount");

			luedtGainLossJournal.DataBindings.Clear();
			luedtGainLossJournal.DataBindings.Add("EditValue", dataTable, "GainLossJournalType");

			UDFUtil udfUtil = new UDFUtil(myCurrencyEntity.Command.DBSetting);
			// Adds user-defined field tabs for "Currency" bound to the same table.
			udfUtil.SetupTabControl(this.xtraTabControl1, "Currency", dataTable);

			// With no UDF tabs, the tab control is hidden and the form shrinks by its height so no
			// blank area remains.
			if (xtraTabControl1.TabPages.Count == 0)
			{
				this.xtraTabControl1.Visible = false;
				this.Height -= this.xtraTabControl1.Height;
			}
		}

        #endregion

        /// <summary>
        /// Releases designer components only on explicit disposal, then defers to the base form.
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
        /// Designer layout. It sets the editor length limits (code 5, words 25, symbol 6) and the
        /// OK/Cancel dialog results with their Accept/Cancel keys. It also wires the Load,
        /// Activated and change-tracking handlers the logic above relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogCurrencyMaintenance));
            this.txtedtCurrencyCode = new DevExpress.XtraEditors.TextEdit();
            this.lblCurrencyCode = new System.Windows.Forms.Label();
            this.lblFullDesc = new System.Windows.Forms.Label();
            this.txtedtCurrencyWord = new DevExpress.XtraEditors.TextEdit();
            this.txtedtSymbol = new DevExpress.XtraEditors.TextEdit();
            this.txtedtBankBuyRate = new DevExpress.XtraEditors.TextEdit();
            this.lblXChangeRate = new System.Windows.Forms.Label();
            this.lblSymbol = new System.Windows.Forms.Label();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.luedtGainLossJournal = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtLossAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtGainAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.lblXChangeGainLossJournal = new System.Windows.Forms.Label();
            this.lblXChangeGainAcc = new System.Windows.Forms.Label();
            this.lblXChangeLossAcc = new System.Windows.Forms.Label();
            this.txtedtBankSellRate = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtedtCurrencyWord2 = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCurrencyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtSymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtBankBuyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtGainLossJournal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtLossAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtGainAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtBankSellRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCurrencyWord2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtedtCurrencyCode
            // 
            resources.ApplyResources(this.txtedtCurrencyCode, "txtedtCurrencyCode");
            this.txtedtCurrencyCode.Name = "txtedtCurrencyCode";
            this.txtedtCurrencyCode.Properties.AccessibleDescription = resources.GetString("txtedtCurrencyCode.Properties.AccessibleDescription");
            this.txtedtCurrencyCode.Properties.AccessibleName = resources.GetString("txtedtCurrencyCode.Properties.AccessibleName");
            this.txtedtCurrencyCode.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtCurrencyCode.Properties.AutoHeight")));
            this.txtedtCurrencyCode.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtCurrencyCode.Properties.Mask.AutoComplete")));
            this.txtedtCurrencyCode.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtCurrencyCode.Properties.Mask.BeepOnError")));
            this.txtedtCurrencyCode.Properties.Mask.EditMask = resources.GetString("txtedtCurrencyCode.Properties.Mask.EditMask");
            this.txtedtCurrencyCode.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtCurrencyCode.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtCurrencyCode.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtCurrencyCode.Properties.Mask.MaskType")));
            this.txtedtCurrencyCode.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtCurrencyCode.Properties.Mask.PlaceHolder")));
            this.txtedtCurrencyCode.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtCurrencyCode.Properties.Mask.SaveLiteral")));
            this.txtedtCurrencyCode.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtCurrencyCode.Properties.Mask.ShowPlaceHolders")));
            this.txtedtCurrencyCode.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtCurrencyCode.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtCurrencyCode.Properties.MaxLength = 5;
            this.txtedtCurrencyCode.Properties.NullValuePrompt = resources.GetString("txtedtCurrencyCode.Properties.NullValuePrompt");
            this.txtedtCurrencyCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtCurrencyCode.Properties.NullValuePromptShowForEmptyValue")));
            this.txtedtCurrencyCode.EditValueChanged += new System.EventHandler(this.txtedtCurrencyCode_EditValueChanged);
            // 
            // lblCurrencyCode
            // 
            resources.ApplyResources(this.lblCurrencyCode, "lblCurrencyCode");
            this.lblCurrencyCode.Name = "lblCurrencyCode";
            // 
            // lblFullDesc
            // 
            resources.ApplyResources(this.lblFullDesc, "lblFullDesc");
            this.lblFullDesc.Name = "lblFullDesc";
            // 
            // txtedtCurrencyWord
            // 
            resources.ApplyResources(this.txtedtCurrencyWord, "txtedtCurrencyWord");
            this.txtedtCurrencyWord.Name = "txtedtCurrencyWord";
            this.txtedtCurrencyWord.Properties.AccessibleDescription = resources.GetString("txtedtCurrencyWord.Properties.AccessibleDescription");
            this.txtedtCurrencyWord.Properties.AccessibleName = resources.GetString("txtedtCurrencyWord.Properties.AccessibleName");
            this.txtedtCurrencyWord.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtCurrencyWord.Properties.AutoHeight")));
            this.txtedtCurrencyWord.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtCurrencyWord.Properties.Mask.AutoComplete")));
            this.txtedtCurrencyWord.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtCurrencyWord.Properties.Mask.BeepOnError")));
            this.txtedtCurrencyWord.Properties.Mask.EditMask = resources.GetString("txtedtCurrencyWord.Properties.Mask.EditMask");
            this.txtedtCurrencyWord.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtCurrencyWord.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtCurrencyWord.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtCurrencyWord.Properties.Mask.MaskType")));
            this.txtedtCurrencyWord.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtCurrencyWord.Properties.Mask.PlaceHolder")));
            this.txtedtCurrencyWord.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtCurrencyWord.Properties.Mask.SaveLiteral")));
            this.txtedtCurrencyWord.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtCurrencyWord.Properties.Mask.ShowPlaceHolders")));
            this.txtedtCurrencyWord.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtCurrencyWord.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtCurrencyWord.Properties.MaxLength = 25;
            this.txtedtCurrencyWord.Properties.NullValuePrompt = resources.GetString("txtedtCurrencyWord.Properties.NullValuePrompt");
            this.txtedtCurrencyWord.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtCurrencyWord.Properties.NullValuePromptShowForEmptyValue")));
            this.txtedtCurrencyWord.EditValueChanged += new System.EventHandler(this.txtedtCurrencyCode_EditValueChanged);
            // 
            // txtedtSymbol
            // 
            resources.ApplyResources(this.txtedtSymbol, "txtedtSymbol");
            this.txtedtSymbol.Name = "txtedtSymbol";
            this.txtedtSymbol.Properties.AccessibleDescription = resources.GetString("txtedtSymbol.Properties.AccessibleDescription");
            this.txtedtSymbol.Properties.AccessibleName = resources.GetString("txtedtSymbol.Properties.AccessibleName");
            this.txtedtSymbol.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtSymbol.Properties.AutoHeight")));
            this.txtedtSymbol.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtSymbol.Properties.Mask.AutoComplete")));
            this.txtedtSymbol.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtSymbol.Properties.Mask.BeepOnError")));
            this.txtedtSymbol.Properties.Mask.EditMask = resources.GetString("txtedtSymbol.Properties.Mask.EditMask");
            this.txtedtSymbol.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtSymbol.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtSymbol.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtSymbol.Properties.Mask.MaskType")));
            this.txtedtSymbol.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtSymbol.Properties.Mask.PlaceHolder")));
            this.txtedtSymbol.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtSymbol.Properties.Mask.SaveLiteral")));
            this.txtedtSymbol.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtSymbol.Properties.Mask.ShowPlaceHolders")));
            this.txtedtSymbol.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtSymbol.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtSymbol.Properties.MaxLength = 6;
            this.txtedtSymbol.Properties.NullValuePrompt = resources.GetString("txtedtSymbol.Properties.NullValuePrompt");
            this.txtedtSymbol.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtSymbol.Properties.NullValuePromptShowForEmptyValue")));
            this.txtedtSymbol.EditValueChanged += new System.EventHandler(this.txtedtCurrencyCode_EditValueChanged);
            // 
            // txtedtBankBuyRate
            // 
            resources.ApplyResources(this.txtedtBankBuyRate, "txtedtBankBuyRate");
            this.txtedtBankBuyRate.Name = "txtedtBankBuyRate";
            this.txtedtBankBuyRate.Properties.AccessibleDescription = resources.GetString("txtedtBankBuyRate.Properties.AccessibleDescription");
            this.txtedtBankBuyRate.Properties.AccessibleName = resources.GetString("txtedtBankBuyRate.Properties.AccessibleName");
            this.txtedtBankBuyRate.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtBankBuyRate.Properties.AutoHeight")));
            this.txtedtBankBuyRate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtBankBuyRate.Properties.Mask.AutoComplete")));
            this.txtedtBankBuyRate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtBankBuyRate.Properties.Mask.BeepOnError")));
            this.txtedtBankBuyRate.Properties.Mask.EditMask = resources.GetString("txtedtBankBuyRate.Properties.Mask.EditMask");
            this.txtedtBankBuyRate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtBankBuyRate.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtBankBuyRate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtBankBuyRate.Properties.Mask.MaskType")));
            this.txtedtBankBuyRate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtBankBuyRate.Properties.Mask.PlaceHolder")));
            this.txtedtBankBuyRate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtBankBuyRate.Properties.Mask.SaveLiteral")));
            this.txtedtBankBuyRate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtBankBuyRate.Properties.Mask.ShowPlaceHolders")));
            this.txtedtBankBuyRate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtBankBuyRate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtBankBuyRate.Properties.NullValuePrompt = resources.GetString("txtedtBankBuyRate.Properties.NullValuePrompt");
            this.txtedtBankBuyRate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtBankBuyRate.Properties.NullValuePromptShowForEmptyValue")));
            this.txtedtBankBuyRate.EditValueChanged += new System.EventHandler(this.txtedtCurrencyCode_EditValueChanged);
            // 
            // lblXChangeRate
            // 
            resources.ApplyResources(this.lblXChangeRate, "lblXChangeRate");
            this.lblXChangeRate.Name = "lblXChangeRate";
            // 
            // lblSymbol
            // 
            resources.ApplyResources(this.lblSymbol, "lblSymbol");
            this.lblSymbol.Name = "lblSymbol";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.myOKButton);
            this.panel1.Controls.Add(this.myCancelButton);
            this.panel1.Name = "panel1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.luedtGainLossJournal);
            this.groupBox1.Controls.Add(this.luedtLossAcc);
            this.groupBox1.Controls.Add(this.luedtGainAcc);
            this.groupBox1.Controls.Add(this.lblXChangeGainLossJournal);
            this.groupBox1.Controls.Add(this.lblXChangeGainAcc);
            this.groupBox1.Controls.Add(this.lblXChangeLossAcc);
            this.groupBox1.Name = "groupBox1";
            // 
            // luedtGainLossJournal
            // 
            resources.ApplyResources(this.luedtGainLossJournal, "luedtGainLossJournal");
            this.luedtGainLossJournal.Name = "luedtGainLossJournal";
            this.luedtGainLossJournal.Properties.AccessibleDescription = resources.GetString("luedtGainLossJournal.Properties.AccessibleDescription");
            this.luedtGainLossJournal.Properties.AccessibleName = resources.GetString("luedtGainLossJournal.Properties.AccessibleName");
            this.luedtGainLossJournal.Properties.AutoHeight = ((bool)(resources.GetObject("luedtGainLossJournal.Properties.AutoHeight")));
            this.luedtGainLossJournal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtGainLossJournal.Properties.Buttons"))))});
            this.luedtGainLossJournal.Properties.NullValuePrompt = resources.GetString("luedtGainLossJournal.Properties.NullValuePrompt");
            this.luedtGainLossJournal.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtGainLossJournal.Properties.NullValuePromptShowForEmptyValue")));
            this.luedtGainLossJournal.EditValueChanged += new System.EventHandler(this.txtedtCurrencyCode_EditValueChanged);
            // 
            // luedtLossAcc
            // 
            resources.ApplyResources(this.luedtLossAcc, "luedtLossAcc");
            this.luedtLossAcc.Name = "luedtLossAcc";
            this.luedtLossAcc.Properties.AccessibleDescription = resources.GetString("luedtLossAcc.Properties.AccessibleDescription");
            this.luedtLossAcc.Properties.AccessibleName = resources.GetString("luedtLossAcc.Properties.AccessibleName");
            this.luedtLossAcc.Properties.AutoHeight = ((bool)(resources.GetObject("luedtLossAcc.Properties.AutoHeight")));
            this.luedtLossAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtLossAcc.Properties.Buttons"))))});
            this.luedtLossAcc.Properties.NullValuePrompt = resources.GetString("luedtLossAcc.Properties.NullValuePrompt");
            this.luedtLossAcc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtLossAcc.Properties.NullValuePromptShowForEmptyValue")));
            this.luedtLossAcc.EditValueChanged += new System.EventHandler(this.txtedtCurrencyCode_EditValueChanged);
            // 
            // luedtGainAcc
            // 
            resources.ApplyResources(this.luedtGainAcc, "luedtGainAcc");
            this.luedtGainAcc.Name = "luedtGainAcc";
            this.luedtGainAcc.Properties.AccessibleDescription = resources.GetString("luedtGainAcc.Properties.AccessibleDescription");
            this.luedtGainAcc.Properties.AccessibleName = resources.GetString("luedtGainAcc.Properties.AccessibleName");
            this.luedtGainAcc.Properties.AutoHeight = ((bool)(resources.GetObject("luedtGainAcc.Properties.AutoHeight")));
            this.luedtGainAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtGainAcc.Properties.Buttons"))))});
            this.luedtGainAcc.Properties.DisplayMember = "(None)";
            this.luedtGainAcc.Properties.NullValuePrompt = resources.GetString("luedtGainAcc.Properties.NullValuePrompt");
            this.luedtGainAcc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtGainAcc.Properties.NullValuePromptShowForEmptyValue")));
            this.luedtGainAcc.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.luedtGainAcc.EditValueChanged += new System.EventHandler(this.txtedtCurrencyCode_EditValueChanged);
            // 
            // lblXChangeGainLossJournal
            // 
            resources.ApplyResources(this.lblXChangeGainLossJournal, "lblXChangeGainLossJournal");
            this.lblXChangeGainLossJournal.Name = "lblXChangeGainLossJournal";
            // 
            // lblXChangeGainAcc
            // 
            resources.ApplyResources(this.lblXChangeGainAcc, "lblXChangeGainAcc");
            this.lblXChangeGainAcc.Name = "lblXChangeGainAcc";
            // 
            // lblXChangeLossAcc
            // 
            resources.ApplyResources(this.lblXChangeLossAcc, "lblXChangeLossAcc");
            this.lblXChangeLossAcc.Name = "lblXChangeLossAcc";
            // 
            // txtedtBankSellRate
            // 
            resources.ApplyResources(this.txtedtBankSellRate, "txtedtBankSellRate");
            this.txtedtBankSellRate.Name = "txtedtBankSellRate";
            this.txtedtBankSellRate.Properties.AccessibleDescription = resources.GetString("txtedtBankSellRate.Properties.AccessibleDescription");
            this.txtedtBankSellRate.Properties.AccessibleName = resources.GetString("txtedtBankSellRate.Properties.AccessibleName");
            this.txtedtBankSellRate.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtBankSellRate.Properties.AutoHeight")));
            this.txtedtBankSellRate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtBankSellRate.Properties.Mask.AutoComplete")));
            this.txtedtBankSellRate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtBankSellRate.Properties.Mask.BeepOnError")));
            this.txtedtBankSellRate.Properties.Mask.EditMask = resources.GetString("txtedtBankSellRate.Properties.Mask.EditMask");
            this.txtedtBankSellRate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtBankSellRate.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtBankSellRate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtBankSellRate.Properties.Mask.MaskType")));
            this.txtedtBankSellRate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtBankSellRate.Properties.Mask.PlaceHolder")));
            this.txtedtBankSellRate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtBankSellRate.Properties.Mask.SaveLiteral")));
            this.txtedtBankSellRate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtBankSellRate.Properties.Mask.ShowPlaceHolders")));
            this.txtedtBankSellRate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtBankSellRate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtBankSellRate.Properties.NullValuePrompt = resources.GetString("txtedtBankSellRate.Properties.NullValuePrompt");
            this.txtedtBankSellRate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtBankSellRate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtedtCurrencyWord2
            // 
            resources.ApplyResources(this.txtedtCurrencyWord2, "txtedtCurrencyWord2");
            this.txtedtCurrencyWord2.Name = "txtedtCurrencyWord2";
            this.txtedtCurrencyWord2.Properties.AccessibleDescription = resources.GetString("txtedtCurrencyWord2.Properties.AccessibleDescription");
            this.txtedtCurrencyWord2.Properties.AccessibleName = resources.GetString("txtedtCurrencyWord2.Properties.AccessibleName");
            this.txtedtCurrencyWord2.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtCurrencyWord2.Properties.AutoHeight")));
            this.txtedtCurrencyWord2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtCurrencyWord2.Properties.Mask.AutoComplete")));
            this.txtedtCurrencyWord2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtCurrencyWord2.Properties.Mask.BeepOnError")));
            this.txtedtCurrencyWord2.Properties.Mask.EditMask = resources.GetString("txtedtCurrencyWord2.Properties.Mask.EditMask");
            this.txtedtCurrencyWord2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtCurrencyWord2.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtCurrencyWord2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtCurrencyWord2.Properties.Mask.MaskType")));
            this.txtedtCurrencyWord2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtCurrencyWord2.Properties.Mask.PlaceHolder")));
            this.txtedtCurrencyWord2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtCurrencyWord2.Properties.Mask.SaveLiteral")));
            this.txtedtCurrencyWord2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtCurrencyWord2.Properties.Mask.ShowPlaceHolders")));
            this.txtedtCurrencyWord2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtCurrencyWord2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtCurrencyWord2.Properties.MaxLength = 25;
            this.txtedtCurrencyWord2.Properties.NullValuePrompt = resources.GetString("txtedtCurrencyWord2.Properties.NullValuePrompt");
            this.txtedtCurrencyWord2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtCurrencyWord2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.lblFullDesc);
            this.panelControl1.Controls.Add(this.lblCurrencyCode);
            this.panelControl1.Controls.Add(this.txtedtCurrencyCode);
            this.panelControl1.Controls.Add(this.txtedtBankSellRate);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.txtedtCurrencyWord2);
            this.panelControl1.Controls.Add(this.lblSymbol);
            this.panelControl1.Controls.Add(this.txtedtBankBuyRate);
            this.panelControl1.Controls.Add(this.lblXChangeRate);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.txtedtSymbol);
            this.panelControl1.Controls.Add(this.txtedtCurrencyWord);
            this.panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // DialogCurrencyMaintenance
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogCurrencyMaintenance";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.DialogCurrencyMaintenance_Activated);
            this.Load += new System.EventHandler(this.DialogCurrencyMaintenance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCurrencyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtSymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtBankBuyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtGainLossJournal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtLossAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtGainAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtBankSellRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCurrencyWord2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
