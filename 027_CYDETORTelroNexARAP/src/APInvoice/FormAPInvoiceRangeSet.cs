/*
 * Shows a dialog that writes chosen values into every selected row of the grid passed in, which
 * holds purchase invoice detail rows. The constructor fills the editors from the focused row, Load
 * builds the lookups and sets which editors are visible or enabled, and Activated reloads the
 * lookups after the form has lost focus. On OK, the data is checked, a currency rate is worked out
 * once, and then each selected row is updated and its tax is computed again. The module listener
 * added in Load is removed in Dispose.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public partial class FormAPInvoiceRangeSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies the currency, currency rate, document date, inclusive tax flag, rounding
        /// settings and access rights used by Load and the OK handler.
        /// </summary>
        APInvoiceEntity myInvoice;
        DBSetting myDBSetting;
        /// <summary>
        /// Set only in Load; Dispose removes the listener only when this is not null.
        /// </summary>
        ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Set by Deactivate and cleared by Activated once the lookups have been reloaded, so the
        /// first activation after Load does not reload what Load has just built.
        /// </summary>
        bool myFormDeactivated;

        /// <summary>
        /// The editors exist only after InitializeComponent, so the focused row is copied into them
        /// after that call.
        /// </summary>
        public FormAPInvoiceRangeSet(APInvoiceEntity invoice, GridView grid, DBSetting dbSetting)
        {
            myInvoice = invoice;
            myGrid = grid;
            myDBSetting = dbSetting;

            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // When no data row sits at the focused handle, the editors stay empty.
            DataRow row = this.myGrid.GetDataRow(this.myGrid.FocusedRowHandle);
            if (row != null)
            {
                this.lookUpEditAccNo.EditValue = row["AccNo"];
                this.lookUpEditProjNo.EditValue = row["ProjNo"];
                this.lookUpEditDeptNo.EditValue = row["DeptNo"];
                this.lookUpEditTaxType.EditValue = row["TaxType"];
                this.textEditAmount.EditValue = row["Amount"];
                this.textEditDescription.EditValue = row["Description"];
            }

            // The label's resource text serves as a format string, and its placeholder receives
            // the count of selected rows.
            labelAffectedRows.Text = string.Format(labelAffectedRows.Text, this.myGrid.SelectedRowsCount);
        }

        private void FormAPInvoiceRangeSet_Load(object sender, EventArgs e)
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(lookUpEditAccNo.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(lookUpEditProjNo.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(lookUpEditDeptNo.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(lookUpEditTaxType.Properties, myDBSetting);

            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.SetupRepositoryItem(this.textEditAmount.Properties, "Currency");

            // Applied once now and again each time the module controller calls its listeners, so
            // Project and Department editors follow the module settings while the dialog is open.
            SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
            this.myModuleDelegate = new ModuleControllerListenerDelegate(this.SetModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.myModuleDelegate);

            // The tax type editors are enabled only when the registry option is on, the invoice
            // allows tax types and the user has the access right; the non-short-circuit &
            // evaluates all three.
            bool useTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            bool isAllowRunTaxType = myInvoice.IsAllowRunTaxType;
            bool canAccessTaxType = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.ARAP_APInvoice_Access_TaxType.ToString());

            this.checkEditTaxType.Enabled = useTaxType & isAllowRunTaxType & canAccessTaxType;
            this.lookUpEditTaxType.Enabled = useTaxType & isAllowRunTaxType & canAccessTaxType;
        }

        private void FormAPInvoiceRangeSet_Activated(object sender, EventArgs e)
        {
            // No deactivation has happened since the last refresh, so the lookup data is still
            // current.
            if (!myFormDeactivated)
            {
                return;
            }

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(this.lookUpEditAccNo.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(this.lookUpEditProjNo.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(this.lookUpEditDeptNo.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(this.lookUpEditTaxType.Properties);
            this.myFormDeactivated = false;
        }

        /// <summary>
        /// Shows or hides each check box with its lookup as a pair.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            bool enable = controller.Project.Enable;
            this.checkEditProjNo.Visible = enable;
            this.lookUpEditProjNo.Visible = enable;
            
            enable = controller.Department.Enable;
            this.checkEditDeptNo.Visible = enable;
            this.lookUpEditDeptNo.Visible = enable;
        }

        /// <summary>
        /// Returns false after showing a message and focusing the editor at fault: first when no
        /// check box is ticked, then when Account is ticked but has no text.
        /// </summary>
        private bool ValidateData()
        {
            if (!this.checkEditAccNo.Checked && !this.checkEditProjNo.Checked && !this.checkEditDeptNo.Checked && !this.checkEditTaxType.Checked && !this.checkEditAmount.Checked && !this.checkEditDescription.Checked)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CheckBoxToUpdateColumn));
                this.checkEditAccNo.Focus();
                return false;
            }
        
            if (this.checkEditAccNo.Checked && this.lookUpEditAccNo.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectPurchaseAccount));
                this.lookUpEditAccNo.Focus();
                return false;
            }
            return true;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
            {
                // The OK button's DialogResult would close the form, so it is reset to keep the
                // dialog open for correction.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            int[] selectedRows = this.myGrid.GetSelectedRows();

            TaxType taxType = null;
            // The rate converts from the invoice currency to the chosen account's currency: 1 if
            // they match, the invoice's own rate if the account uses the local currency, otherwise
            // the bank sell rate on the document date. For example, with an account in local
            // currency and an invoice rate of 4.2, rate is 4.2. If the bank rate lookup throws,
            // rate stays 1.
            decimal rate = 1;
            if (this.checkEditAccNo.Checked)                // Get Account Currency Rate
            {
                object accNo = lookUpEditAccNo.EditValue;
                string currencyCode = "";
                foreach (DataRow row in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
                {
                    if (row["AccNo"].Equals(accNo))
                    {
                        currencyCode = row["CurrencyCode"].ToString();
                        break;
                    }
                }

                string fromCurrencyCode = myInvoice.CurrencyCode;
                if (currencyCode == fromCurrencyCode)
                {
                    rate = 1;
                }
                else if (currencyCode == myInvoice.GeneralSetting.LocalCurrencyCode)
                {
                    rate = myInvoice.CurrencyRate;
                }
                else
                {
                    try
                    {
                        rate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(fromCurrencyCode, currencyCode, myInvoice.DocDate);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            bool inclusiveTax = myInvoice.InclusiveTax;
            foreach (int rowhandle in selectedRows)
            {
                DataRow row = this.myGrid.GetDataRow(rowhandle);
                if (row != null)
                {
                    // Rows with a positive knock-off amount keep their project and department.
                    bool knockOff = Convert.ToDecimal(row["KnockOffAmount"]) > 0;

                    if (checkEditAccNo.Checked)
                    {
                        row["AccNo"] = lookUpEditAccNo.EditValue;
                        // ToAccountRate is written only when it differs.
                        if (Convert.ToDecimal(row["ToAccountRate"]) != rate)
                        {
                            row["ToAccountRate"] = rate;
                        }
                    }

                    if (checkEditProjNo.Checked && !knockOff)
                    {
                        row["ProjNo"] = lookUpEditProjNo.EditValue;
                    }

                    if (checkEditDeptNo.Checked && !knockOff)
                    {
                        row["DeptNo"] = lookUpEditDeptNo.EditValue;
                    }

                    // Read after a possible AccNo update, so a newly assigned account counts.
                    bool haveAccount = row["AccNo"].ToString().Length > 0;

                    bool taxAmountChange = false;
                    // A positive amount is written only to rows with an account, zero to any row,
                    // and a negative amount to none. taxAmountChange is set only if the value
                    // really changed.
                    if (checkEditAmount.Checked)
                    {
                        decimal amount = Convert.ToDecimal(this.textEditAmount.EditValue);
                        if ((amount > 0 && haveAccount) || amount == 0)
                        {
                            if (Convert.ToDecimal(row["Amount"]) != amount)
                            {
                                row["Amount"] = amount;
                                taxAmountChange = true;
                            }
                        }
                    }

                    if (checkEditTaxType.Checked)
                    {
                        // A null editor value becomes DBNull. An empty code clears the tax type on
                        // any row, while a non-empty code needs an account; && binds tighter than
                        // ||. A tax type write always forces the tax to be computed again.
                        object taxTypeCode = lookUpEditTaxType.EditValue ?? DBNull.Value;
                        if (taxTypeCode.ToString().Length > 0 && haveAccount || taxTypeCode.ToString().Length == 0)
                        {
                            row["TaxType"] = taxTypeCode;
                            taxAmountChange = true;
                        }
                    }

                    // Tax comes from the row's own TaxRate. Exclusive: 100 at 6 gives 6.00.
                    // Inclusive: the amount already holds the tax, so 106 at 6 gives 106 × 0.06 /
                    // 1.06 = 6.00. A row with no tax type gets a tax of 0.
                    if (taxAmountChange)
                    {
                        decimal taxAmount = 0;
                        if (row["TaxType"].ToString().Length > 0)
                        {
                            var annualAmount = Convert.ToDecimal(row["Amount"]);
                            if (taxType == null)
                            {
                                taxType = TaxType.Create(myDBSetting);
                            }

                            decimal taxRate = Convert.ToDecimal(row["TaxRate"]);
                            if (!inclusiveTax)
                            {
                                taxAmount = myInvoice.DecimalSetting.RoundCurrency(annualAmount * taxRate / 100);
                            }
                            else
                            {
                                taxAmount = myInvoice.DecimalSetting.RoundCurrency(annualAmount * taxRate / 100 / (1 + taxRate / 100));
                            }
                        }

                        // Tax is written only when it changes.
                        if (Convert.ToDecimal(row["Tax"]) != taxAmount)
                        {
                            row["Tax"] = taxAmount;
                        }
                    }

                    if (checkEditDescription.Checked)
                    {
                        row["Description"] = textEditDescription.EditValue;
                    }

                    // Commits the row's edits so the grid takes in the changes.
                    row.EndEdit();
                }
            }
        }

        private void FormAPInvoiceRangeSet_Deactivate(object sender, EventArgs e)
        {
            // Tells the next Activated to reload the lookups, since their data may have changed
            // while another window had focus.
            myFormDeactivated = true;
        }
    }
}
