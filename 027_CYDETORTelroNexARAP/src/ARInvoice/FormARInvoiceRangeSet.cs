/*
 * A dialog that writes one set of values into every selected row of an AR invoice detail grid. The
 * constructor fills the editors from the focused row. Load binds the lookups and shows or enables
 * fields according to module settings, registry and access rights. The OK handler checks the
 * input, works out one account rate for all rows, then edits each selected DataRow in place and
 * recomputes Tax when Amount or TaxType changed. A flag shared by Deactivate and Activated
 * refreshes the lookups only when the user comes back to the form, and Dispose removes the module
 * listener that Load added.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using AppLib = CYDETOR.Application;
using AuthenticationLib = CYDETOR.TelroNex.Authentication;
using CommonLib = CYDETOR.TelroNex.Common;
using DataLib = CYDETOR.Data;
using DecimalSettingLib = CYDETOR.TelroNex.Settings;
using FormLib = System.Windows.Forms;
using LicenseControlLib = CYDETOR.TelroNex.LicenseControl;
using LocalizationLib = CYDETOR.Localization;
using ModuleControllerLib = CYDETOR.TelroNex.Controller;
using RegistryIDLib = CYDETOR.TelroNex.RegistryID;
using TaxTypeLib = CYDETOR.TelroNex.Tax;
using XtraUtils = CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.ARInvoice {
	public class FormARInvoiceRangeSet : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// The invoice supplies currency, rate, date, decimal rounding, inclusive-tax mode and the
		/// user's access rights for the bulk update.
		/// </summary>
		private ARInvoiceEntity myInvoice;
        private DataLib.DBSetting myDBSetting;
        /// <summary>
        /// Kept so that Dispose can remove the same delegate instance that Load registered.
        /// </summary>
        private ModuleControllerLib.ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Set by Deactivate and cleared by Activated, so the lookups refresh only after the form
        /// has lost focus, not on its first activation.
        /// </summary>
        private bool myFormDeactivated = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit checkEditAccNo;
        private DevExpress.XtraEditors.CheckEdit checkEditAmount;
        private DevExpress.XtraEditors.CheckEdit checkEditDeptNo;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditProjNo;
        private DevExpress.XtraEditors.CheckEdit checkEditTaxType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAccNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDeptNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditProjNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTaxType;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.TextEdit textEditAmount;
        private DevExpress.XtraEditors.TextEdit textEditDescription;
        /// <summary>
        /// Not created by this form; the OK handler writes straight into the DataRows behind this
        /// view.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView myGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelAffectedRows;

		public FormARInvoiceRangeSet(ARInvoiceEntity invoice, DevExpress.XtraGrid.Views.Grid.GridView grid, DataLib.DBSetting dbSetting) {
			this.myInvoice = invoice;
			this.myGrid = grid;
			this.myDBSetting = dbSetting;

			InitializeComponent();
            FormLib.FormUtils.AfterInitializeComponent(this);

			// When no data row is focused, dataRow is null and every editor keeps its empty
			// default.
			DataRow dataRow = this.myGrid.GetDataRow(this.myGrid.FocusedRowHandle);
			if (dataRow != null) {
				this.lookUpEditAccNo.EditValue = dataRow["AccNo"];
				this.lookUpEditProjNo.EditValue = dataRow["ProjNo"];
				this.lookUpEditDeptNo.EditValue = dataRow["DeptNo"];
				this.lookUpEditTaxType.EditValue = dataRow["TaxType"];
				this.textEditAmount.EditValue = dataRow["Amount"];
				this.textEditDescription.EditValue = dataRow["Description"];
			}
            // The label's resource text is used as the format string, so its placeholder receives
            // the selected-row count taken at construction time.
            this.labelAffectedRows.Text = string.Format(this.labelAffectedRows.Text, this.myGrid.SelectedRowsCount);
		}

        private void FormARInvoiceRangeSet_Load(object sender, EventArgs e) {
            // Every lookup comes from the shared builder for this DBSetting, and the OK handler
            // reads this same account table later to find the account's currency.
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(this.lookUpEditAccNo.Properties, this.myDBSetting);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.lookUpEditProjNo.Properties, this.myDBSetting);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.lookUpEditDeptNo.Properties, this.myDBSetting);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.lookUpEditTaxType.Properties, this.myDBSetting);

            new XtraUtils.FormControlUtil(this.myDBSetting).SetupRepositoryItem(this.textEditAmount.Properties, "Currency");

            // Applied once now, then registered so that later module changes re-run
            // SetModuleFeature while the dialog is open.
            this.SetModuleFeature(LicenseControlLib.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController);
			this.myModuleDelegate = new ModuleControllerLib.ModuleControllerListenerDelegate(this.SetModuleFeature);
            LicenseControlLib.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(this.myModuleDelegate);

            // Tax type can be edited only when all three hold: the registry enables tax types, the
            // invoice allows them, and the user has the AR_INV_UPDATE_TAX right.
            bool isUseTax = DataLib.DBRegistry.Create(this.myDBSetting).GetBoolean(new RegistryIDLib.Misc.UseTaxType());
            bool isAllowRunTaxType = this.myInvoice.IsAllowRunTaxType;
            bool isAccess = this.myInvoice.UserAuthentication.AccessRight.IsAccessible(AuthenticationLib.AccessRightStringId.AR_INV_UPDATE_TAX.ToString());
            this.checkEditTaxType.Enabled = isUseTax && isAllowRunTaxType && isAccess;                
            this.lookUpEditTaxType.Enabled = isUseTax && isAllowRunTaxType && isAccess;
        }

        private void FormARInvoiceRangeSet_Activated(object sender, EventArgs e) {
			// Activated also fires on first show, just after Load built the lookups, and the flag
			// is still false then.
			if (!this.myFormDeactivated) {
				return;
			}
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).NormalAccountLookupEditBuilder.Refresh(this.lookUpEditAccNo.Properties);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.Refresh(this.lookUpEditProjNo.Properties);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.Refresh(this.lookUpEditDeptNo.Properties);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(this.lookUpEditTaxType.Properties);
			this.myFormDeactivated = false;
		}

		/// <summary>
		/// Project and department controls are shown only when those modules are enabled.
		/// </summary>
		private void SetModuleFeature(ModuleControllerLib.ModuleController controller) {
			bool isProjectEnable = controller.Project.Enable;
			this.checkEditProjNo.Visible = isProjectEnable;
			this.lookUpEditProjNo.Visible = isProjectEnable;
			bool isDepartmentEnable = controller.Department.Enable;
			this.checkEditDeptNo.Visible = isDepartmentEnable;
			this.lookUpEditDeptNo.Visible = isDepartmentEnable;
		}
		
		/// <summary>
		/// At least one column must be ticked. Account is the only column that cannot be applied
		/// blank, so other lookups may be left empty to clear a column.
		/// </summary>
		private bool ValidateData() {
			if ( !this.checkEditAccNo.Checked && !this.checkEditProjNo.Checked && !this.checkEditDeptNo.Checked && 
				!this.checkEditTaxType.Checked && !this.checkEditAmount.Checked &&
				!this.checkEditDescription.Checked) {
				AppLib.AppMessage.ShowMessage(this, LocalizationLib.Localizer.GetString(ARAPStringId.ShowMsg_CheckBoxToUpdateColumn));
				this.checkEditAccNo.Focus();
				return false;				
			}

			if (this.checkEditAccNo.Checked && this.lookUpEditAccNo.Text.Length == 0) {
				AppLib.AppMessage.ShowMessage(this, LocalizationLib.Localizer.GetString(ARAPStringId.ShowMsg_SelectSalesAccount));
				this.lookUpEditAccNo.Focus();
				return false;
			}

			return true;
		}

		private void okButton_Click(object sender, EventArgs e) {
			if (!this.ValidateData()) {
				// okButton carries DialogResult.OK, so resetting it to None keeps the dialog open
				// after a failed check.
				this.DialogResult = DialogResult.None;
				return;
			}
			int[] selectedRows = this.myGrid.GetSelectedRows();
			TaxTypeLib.TaxType taxType = null;
            // lookup from table 
            decimal toAccountRate = 1.0M;
            // The rate depends only on the chosen account and the invoice, so it is worked out
            // once before the row loop.
            if (checkEditAccNo.Checked)
            {

                object accountCurrency = this.lookUpEditAccNo.EditValue;
                // Account Currency
                String accCur = "";
                // The account's currency is found by scanning the lookup table. If the account is
                // not there, accCur stays empty and falls through to the cross-rate branch.
                foreach(DataRow dr in XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
                {
                    if (dr["AccNo"].Equals(accountCurrency))
                    {
                        accCur = dr["CurrencyCode"].ToString();
                        break;
                    }
                }
                // Invoice Currency
                String invoiceCur = this.myInvoice.CurrencyCode;

                // For example, a USD invoice with rate 4.2 posting to a local-currency account
                // gets toAccountRate 4.2. The same currency gives 1, and any other pair uses a
                // dated cross rate.
                if(accCur == invoiceCur)
                {
                    toAccountRate = 1.0M;
                } else if(accCur == this.myInvoice.GeneralSetting.LocalCurrencyCode){
                    toAccountRate = this.myInvoice.CurrencyRate;
                } else {
                    // If the rate lookup throws, toAccountRate stays at 1.0.
                    try
                    {
                        // The registry base currency falls back to the local currency when empty.
                        // A MYR base uses the bank sell rate; any other uses the bank buy rate.
                        String localBase = DataLib.DBRegistry.Create(myDBSetting).GetString(new RegistryIDLib.Misc.TaxBaseCurrencyCode());
                        if (localBase.Length == 0)
                        {
                            localBase = myInvoice.GeneralSetting.LocalCurrencyCode;
                        }
                        toAccountRate = (localBase == "MYR") ?
                            CommonLib.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(invoiceCur, accCur, myInvoice.DocDate):
                            CommonLib.Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(invoiceCur, accCur, myInvoice.DocDate);
                    }catch(Exception){}
                }
            }


            bool isInclusiveTax = this.myInvoice.InclusiveTax;
			foreach (int item in selectedRows) {
				DataRow dataRow = this.myGrid.GetDataRow(item);
				if (dataRow != null) {

					// Rows with a positive KnockOffAmount keep their project and department, but
					// still take account, amount, tax type and description.
					bool isKnockOff = DataLib.Convert.ToDecimal(dataRow["KnockOffAmount"]) > 0;
					
					if (this.checkEditAccNo.Checked) {						
                        dataRow["AccNo"] = this.lookUpEditAccNo.EditValue;

                        // Written only when it differs from the computed rate, so rows that
                        // already match are not assigned again.
                        if (DataLib.Convert.ToDecimal(dataRow["ToAccountRate"]) != toAccountRate)
                        {
                            dataRow["ToAccountRate"] = toAccountRate;
                        }
					}

					if (this.checkEditProjNo.Checked && !isKnockOff) {
						dataRow["ProjNo"] = this.lookUpEditProjNo.EditValue;
                    }
					
					if (this.checkEditDeptNo.Checked && !isKnockOff) {
						dataRow["DeptNo"] = this.lookUpEditDeptNo.EditValue;
                    }

                    // Read after the account update above, so ticking Account in the same run lets
                    // amount and tax type apply to rows that had no account.
                    bool haveAccount = dataRow["AccNo"].ToString().Length > 0;
					bool fieldUpdated = false;

                    if (this.checkEditAmount.Checked)
                    {
                        decimal amount = DataLib.Convert.ToDecimal(this.textEditAmount.EditValue);
                        // Parsed as (amount > 0 && haveAccount) || amount == 0. For example, 50 on
                        // a row without an account is skipped, 0 applies to every row, and
                        // negative amounts never apply.
                        if (amount > 0 && haveAccount || amount == 0)
                        {
                            if (DataLib.Convert.ToDecimal(dataRow["Amount"]) != amount)
                            {
                                dataRow["Amount"] = amount;
                                fieldUpdated = true;
                            }
                        }
                    }
                    

                    if (this.checkEditTaxType.Checked)
                    {	
						// A null selection becomes DBNull. An empty code clears the tax type on
						// any row, while a code is set only on rows with an account. The flag is
						// raised even when the value is unchanged.
						object taxCode = this.lookUpEditTaxType.EditValue ?? DBNull.Value;
						if (taxCode.ToString().Length > 0 && haveAccount || taxCode.ToString().Length == 0) {
							dataRow["TaxType"] = taxCode;
							fieldUpdated = true;
						}
                    }

					// Tax is recomputed from the row's Amount and its existing TaxRate. Exclusive:
					// 100 at 6% gives 6.00. Inclusive: 106 at 6% gives 106*0.06/1.06 = 6.00. No
					// tax type gives 0.
					if (fieldUpdated) {

                        decimal tax;
                        tax = 0m;

						if (dataRow["TaxType"].ToString().Length > 0)
                        {
							decimal amount = DataLib.Convert.ToDecimal(dataRow["Amount"]);
							if (taxType == null) {
                                taxType = TaxTypeLib.TaxType.Create(this.myDBSetting);
							}
							decimal taxRate = DataLib.Convert.ToDecimal(dataRow["TaxRate"]);
							if (!isInclusiveTax) {
                                tax = myInvoice.DecimalSetting.RoundCurrency(amount * taxRate / 100M);
							} else {
                                tax = myInvoice.DecimalSetting.RoundCurrency(amount * taxRate / 100M / (1M + taxRate / 100M));
							}
                        }
                        if (DataLib.Convert.ToDecimal(dataRow["Tax"]) != tax)
                        {
                            dataRow["Tax"] = tax;
                        }//end if (DataLib.Convert.ToDecimal(dataRow["Tax"]) != tax)
					}
                        
					if (this.checkEditDescription.Checked) {
						dataRow["Description"] = this.textEditDescription.EditValue;
					}

					// Ends the row's current edit so the changes are committed row by row.
					dataRow.EndEdit();
				}
			}
        }

		private void FormARInvoiceRangeSet_Deactivate(object sender, EventArgs e) {
			this.myFormDeactivated = true;
        }

        /// <summary>
        /// Removing the listener stops the shared module controller from keeping this form and
        /// calling SetModuleFeature on disposed controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.myModuleDelegate != null) {
                    LicenseControlLib.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
                }
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires Load, Activated, Deactivate and the OK click. It sets OK and Cancel as the form's
        /// accept and cancel buttons and limits Description to 40 characters.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARInvoiceRangeSet));
            this.label1 = new System.Windows.Forms.Label();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditAccNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditProjNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDeptNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAmount = new DevExpress.XtraEditors.CheckEdit();
            this.textEditDescription = new DevExpress.XtraEditors.TextEdit();
            this.textEditAmount = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditProjNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditDeptNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelAffectedRows = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // checkEditAccNo
            // 
            resources.ApplyResources(this.checkEditAccNo, "checkEditAccNo");
            this.checkEditAccNo.Name = "checkEditAccNo";
            this.checkEditAccNo.Properties.Caption = resources.GetString("checkEditAccNo.Properties.Caption");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            // 
            // checkEditProjNo
            // 
            resources.ApplyResources(this.checkEditProjNo, "checkEditProjNo");
            this.checkEditProjNo.Name = "checkEditProjNo";
            this.checkEditProjNo.Properties.Caption = resources.GetString("checkEditProjNo.Properties.Caption");
            // 
            // checkEditDeptNo
            // 
            resources.ApplyResources(this.checkEditDeptNo, "checkEditDeptNo");
            this.checkEditDeptNo.Name = "checkEditDeptNo";
            this.checkEditDeptNo.Properties.Caption = resources.GetString("checkEditDeptNo.Properties.Caption");
            // 
            // checkEditTaxType
            // 
            resources.ApplyResources(this.checkEditTaxType, "checkEditTaxType");
            this.checkEditTaxType.Name = "checkEditTaxType";
            this.checkEditTaxType.Properties.Caption = resources.GetString("checkEditTaxType.Properties.Caption");
            // 
            // checkEditAmount
            // 
            resources.ApplyResources(this.checkEditAmount, "checkEditAmount");
            this.checkEditAmount.Name = "checkEditAmount";
            this.checkEditAmount.Properties.Caption = resources.GetString("checkEditAmount.Properties.Caption");
            // 
            // textEditDescription
            // 
            resources.ApplyResources(this.textEditDescription, "textEditDescription");
            this.textEditDescription.Name = "textEditDescription";
            this.textEditDescription.Properties.MaxLength = 40;
            // 
            // textEditAmount
            // 
            resources.ApplyResources(this.textEditAmount, "textEditAmount");
            this.textEditAmount.Name = "textEditAmount";
            // 
            // lookUpEditAccNo
            // 
            resources.ApplyResources(this.lookUpEditAccNo, "lookUpEditAccNo");
            this.lookUpEditAccNo.Name = "lookUpEditAccNo";
            this.lookUpEditAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAccNo.Properties.Buttons"))))});
            this.lookUpEditAccNo.Properties.NullText = resources.GetString("lookUpEditAccNo.Properties.NullText");
            // 
            // lookUpEditProjNo
            // 
            resources.ApplyResources(this.lookUpEditProjNo, "lookUpEditProjNo");
            this.lookUpEditProjNo.Name = "lookUpEditProjNo";
            this.lookUpEditProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditProjNo.Properties.Buttons"))))});
            this.lookUpEditProjNo.Properties.NullText = resources.GetString("lookUpEditProjNo.Properties.NullText");
            // 
            // lookUpEditDeptNo
            // 
            resources.ApplyResources(this.lookUpEditDeptNo, "lookUpEditDeptNo");
            this.lookUpEditDeptNo.Name = "lookUpEditDeptNo";
            this.lookUpEditDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDeptNo.Properties.Buttons"))))});
            this.lookUpEditDeptNo.Properties.NullText = resources.GetString("lookUpEditDeptNo.Properties.NullText");
            // 
            // lookUpEditTaxType
            // 
            resources.ApplyResources(this.lookUpEditTaxType, "lookUpEditTaxType");
            this.lookUpEditTaxType.Name = "lookUpEditTaxType";
            this.lookUpEditTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTaxType.Properties.Buttons"))))});
            this.lookUpEditTaxType.Properties.NullText = resources.GetString("lookUpEditTaxType.Properties.NullText");
            // 
            // labelAffectedRows
            // 
            resources.ApplyResources(this.labelAffectedRows, "labelAffectedRows");
            this.labelAffectedRows.Name = "labelAffectedRows";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelAffectedRows);
            this.panelControl1.Controls.Add(this.lookUpEditTaxType);
            this.panelControl1.Controls.Add(this.lookUpEditDeptNo);
            this.panelControl1.Controls.Add(this.lookUpEditProjNo);
            this.panelControl1.Controls.Add(this.lookUpEditAccNo);
            this.panelControl1.Controls.Add(this.textEditAmount);
            this.panelControl1.Controls.Add(this.textEditDescription);
            this.panelControl1.Controls.Add(this.checkEditAmount);
            this.panelControl1.Controls.Add(this.checkEditTaxType);
            this.panelControl1.Controls.Add(this.checkEditDeptNo);
            this.panelControl1.Controls.Add(this.checkEditProjNo);
            this.panelControl1.Controls.Add(this.checkEditDescription);
            this.panelControl1.Controls.Add(this.checkEditAccNo);
            this.panelControl1.Controls.Add(this.cancelButton);
            this.panelControl1.Controls.Add(this.okButton);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // FormARInvoiceRangeSet
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormARInvoiceRangeSet";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormARInvoiceRangeSet_Activated);
            this.Deactivate += new System.EventHandler(this.FormARInvoiceRangeSet_Deactivate);
            this.Load += new System.EventHandler(this.FormARInvoiceRangeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
