/*
 * Applies chosen field values to every selected row of a credit-note detail grid at once, editing
 * the grid's DataRows in place. The constructor fills the editors from the focused row. Load binds
 * the lookup sources, applies module visibility and enables tax controls. Activated refreshes the
 * lookups only after the form has been deactivated. On OK, validation runs first; then each
 * selected row gets the checked fields, a currency rate for a new account, and a recomputed tax
 * when its amount or tax type changed. The module listener added in Load is removed in Dispose.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.LicenseControl;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using System.Collections.Generic;
using Convert = CYDETOR.Data.Convert;

#endregion

namespace CYDETOR.TelroNex.ARAP.APCN
{
	public class FormAPCNRangeSet : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Header entity that supplies the document currency, rate, date, inclusive-tax flag,
		/// rounding settings and the user's access rights.
		/// </summary>
		private APCNEntity myCN;
		/// <summary>
		/// Grid whose selected rows are overwritten; its focused row only seeds the editors'
		/// starting values.
		/// </summary>
		private DevExpress.XtraGrid.Views.Grid.GridView myGrid;
		private DBSetting myDBSetting;
		private ModuleControllerListenerDelegate myModuleDelegate;
		/// <summary>
		/// Set by Deactivate and cleared by Activated, so the lookup refresh runs only when the
		/// user comes back from another window, not on the first activation after Load.
		/// </summary>
		bool myFormDeactivated = false;
		/// <summary>
		/// Used here only to classify a tax type as supply or purchase.
		/// </summary>
		private APCNDataAccess myCNDA;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;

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
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelAffectedRows;

		public FormAPCNRangeSet(APCNEntity cn, DevExpress.XtraGrid.Views.Grid.GridView grid, DBSetting dbSetting)
		{
			myCN = cn;
			myGrid = grid;
			myDBSetting = dbSetting;
            myCNDA = APCNDataAccess.Create(myDBSetting);
            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder();

            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			// When the focused handle has no data row, the editors stay empty.
			DataRow row = myGrid.GetDataRow(myGrid.FocusedRowHandle);

			if (row != null)
			{
 				lookUpEditAccNo.EditValue = row["AccNo"];
				lookUpEditProjNo.EditValue = row["ProjNo"];
				lookUpEditDeptNo.EditValue = row["DeptNo"];
                lookUpEditTaxType.EditValue = row["TaxType"];
				textEditAmount.EditValue = row["Amount"];
				textEditDescription.EditValue = row["Description"];
			}

			// The label's resource text holds a format placeholder that receives the selection
			// count, e.g. 5 selected rows.
			this.labelAffectedRows.Text = string.Format(this.labelAffectedRows.Text, this.myGrid.SelectedRowsCount);
        }

        private void FormAPCNRangeSet_Load(object sender, EventArgs e)
        {
            // Builders bind each lookup's data source; the account builder's table is also scanned
            // on OK to find the account currency.
            DefaultLookupEditBuilder lookupEditBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            lookupEditBuilder.NormalAccountLookupEditBuilder.BuildLookupEdit(lookUpEditAccNo.Properties, myDBSetting);
            lookupEditBuilder.ProjectLookupEditBuilder.BuildLookupEdit(lookUpEditProjNo.Properties, myDBSetting);
            lookupEditBuilder.DepartmentLookupEditBuilder.BuildLookupEdit(lookUpEditDeptNo.Properties, myDBSetting);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(lookUpEditTaxType.Properties, myDBSetting);

            new FormControlUtil(myDBSetting).SetupRepositoryItem(textEditAmount.Properties, "Currency");

            // Applies the current module state once, then listens for changes; the delegate is
            // kept in a field so Dispose can remove that same instance.
            SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
            myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            bool registryUseTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new UseTaxType());
            bool allowUserUseTaxType = myCN.IsAllowRunTaxType; 
            bool isUserAccessible = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Tax_TaxProcessing.ToString());

            // Tax controls are enabled only when the registry setting, the entity flag and the
            // tax-processing access right are all true.
            checkEditTaxType.Enabled = registryUseTaxType && allowUserUseTaxType && isUserAccessible;
            lookUpEditTaxType.Enabled = registryUseTaxType && allowUserUseTaxType && isUserAccessible;
        }

        private void FormAPCNRangeSet_Activated(object sender, EventArgs e)
        {
            // The first activation follows Load, whose lookups are already fresh.
            if (this.myFormDeactivated == false) return;

            DefaultLookupEditBuilder lookupEditBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            lookupEditBuilder.NormalAccountLookupEditBuilder.Refresh(lookUpEditAccNo.Properties);
            lookupEditBuilder.ProjectLookupEditBuilder.Refresh(lookUpEditProjNo.Properties);
            lookupEditBuilder.DepartmentLookupEditBuilder.Refresh(lookUpEditDeptNo.Properties);
            myTaxTypeLookupEditBuilder.Refresh(lookUpEditTaxType.Properties);

            this.myFormDeactivated = false;
        }

        /// <summary>
        /// Hides the project and department controls when their module is disabled, and shows them
        /// when it is enabled.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            var projectEnabled = controller.Project.Enable;
            checkEditProjNo.Visible = projectEnabled;
            lookUpEditProjNo.Visible = projectEnabled;

            var departmentEnabled = controller.Department.Enable;
            checkEditDeptNo.Visible = departmentEnabled;
            lookUpEditDeptNo.Visible = departmentEnabled;
        }

        /// <summary>
        /// At least one field must be checked, and a checked account needs a non-empty choice;
        /// other checked fields may be empty and then clear the column.
        /// </summary>
        private bool ValidateData()
        {
            if (checkEditAccNo.Checked == false && checkEditProjNo.Checked == false && checkEditDeptNo.Checked == false && checkEditTaxType.Checked == false && checkEditAmount.Checked == false && checkEditDescription.Checked == false)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CheckBoxToUpdateColumn));
                this.checkEditAccNo.Focus(); 
                return false;
            }
            
            if (checkEditAccNo.Checked && this.lookUpEditAccNo.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditAccount));
                this.lookUpEditAccNo.Focus(); 
                return false; 
            }

            return true;
        }
       
        private void okButton_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
            {
                // okButton's DialogResult is OK, so resetting it to None keeps the dialog open
                // after a failed check.
                this.DialogResult = DialogResult.None;
                return;

            }

            // The rate is worked out once before the loop because one account value is applied to
            // all rows.
            int[] selectedRows = this.myGrid.GetSelectedRows();

            TaxType theTaxType = null;
            decimal rate = 1; 
            
            if (this.checkEditAccNo.Checked)
            {
                object accNo = this.lookUpEditAccNo.EditValue;
                string accCurrency = "";
                // Finds the chosen account's currency by scanning the lookup table; if no row
                // matches, accCurrency stays empty.
                foreach (System.Data.DataRow r in DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
                {
                    if (r["AccNo"].Equals(accNo))
                    {
                        accCurrency = r["CurrencyCode"].ToString();
                        break; 
                    }

                }

                string cnCurrency = this.myCN.CurrencyCode; 

                // Three cases: same currency as the document gives 1; an account in local currency
                // takes the document's own rate, e.g. 4.2; any other currency asks for the bank
                // sell rate on the document date.
                if (accCurrency == cnCurrency)
                {
                    rate = 1;
                }
                else if (accCurrency == this.myCN.GeneralSetting.LocalCurrencyCode)
                {
                    rate = this.myCN.CurrencyRate;
                }
                else
                {
                    try
                    {
                        // When this lookup throws, the exception is swallowed and rate keeps its
                        // value of 1.
                        rate = Currency.Create(this.myDBSetting).GetBankSellCurrencyToCurrency(cnCurrency, accCurrency, this.myCN.DocDate);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            bool inclusiveTax = this.myCN.InclusiveTax; 

            foreach (int rowHandle in selectedRows)
            {
                DataRow row = this.myGrid.GetDataRow(rowHandle);

                if (row != null)
                {
                    // Rows with a positive knock-off amount keep their project and department;
                    // account, amount, tax type and description are still applied.
                    bool isKO = Convert.ToDecimal(row["KnockOffAmount"]) > 0;


                    if (this.checkEditAccNo.Checked)
                    {
                        row["AccNo"] = this.lookUpEditAccNo.EditValue;
                        // ToAccountRate is written only when it differs from the computed rate.
                        if (Convert.ToDecimal(row["ToAccountRate"]) != rate)
                        {
                            row["ToAccountRate"] = rate;


                        }

                    }

                    if (this.checkEditProjNo.Checked && !isKO)
                    {
                        row["ProjNo"] = this.lookUpEditProjNo.EditValue;
                    }

                    if (this.checkEditDeptNo.Checked && !isKO)
                    {
                        row["DeptNo"] = this.lookUpEditDeptNo.EditValue;
                    }
                    // Update based on accNo 
                    bool useAccNo = row["AccNo"].ToString().Length > 0;

                    // Becomes true when Amount or TaxType is applied, which triggers the tax
                    // recomputation below.
                    bool isAmtAffected = false;

                    if (this.checkEditAmount.Checked)
                    {
                        decimal amt = Convert.ToDecimal(this.textEditAmount.EditValue);

                        // Reads as (amt > 0 and row has an account) or amt is 0: zero always
                        // applies, a positive amount needs an account, a negative one never
                        // applies. E.g. 50 on a row with empty AccNo is skipped.
                        if (amt > 0 && useAccNo || amt == 0)
                        {
                            if (Convert.ToDecimal(row["Amount"]) != amt)
                            {
                                row["Amount"] = amt;
                                isAmtAffected = true;
                            }
                        }
                    }


                    if (this.checkEditTaxType.Checked)
                    {
                        // A null edit value becomes DBNull, whose text is empty, so clearing the
                        // tax type is allowed on every row.
                        object sValue = this.lookUpEditTaxType.EditValue ?? DBNull.Value;

                        // Same rule as Amount: a non-empty tax type needs an account on the row,
                        // while an empty one always applies.
                        if (sValue.ToString().Length > 0 && useAccNo || sValue.ToString().Length == 0)
                        {
                            string supplierPurchase = "P";

                            // The empty tax type also goes through this call; any result other
                            // than Supply stores "P".
                            if (myCNDA.GetTaxTypeSupplyPurchase(sValue.ToString()) == TaxSupplyPurchase.Supply)
                            {
                                supplierPurchase = "S";
                            }
                            else
                            {
                                supplierPurchase = "P";
                            }

                            row["SupplyPurchase"] = supplierPurchase;
                            row["TaxType"] = sValue;
                            
                            // Setting a tax type always forces recomputation, even if the value
                            // did not change.
                            isAmtAffected = true; 
                        }    
                    }

                    // Tax comes from the row's Amount and its existing TaxRate column, which this
                    // method never writes; a row with no tax type gets 0.
                    if (isAmtAffected)
                    {
                        decimal taxAmt = 0;

                        if (row["TaxType"].ToString().Length > 0)
                        {
                            decimal amt = Convert.ToDecimal(row["Amount"]);


                            if (theTaxType == null)
                            {
                                theTaxType = TaxType.Create(this.myDBSetting);
                            }

                            decimal taxRate = Convert.ToDecimal(row["TaxRate"]);



                            if (!inclusiveTax)
                            {
                                // Exclusive tax is added on top: 100 at 6% gives 6.00.
                                taxAmt = this.myCN.DecimalSetting.RoundCurrency(
                                    amt * taxRate / 100);
                            }
                            else
                            {
                                // Inclusive tax is extracted from the amount: 106 at 6% gives 106
                                // × 0.06 / 1.06 = 6.00.
                                taxAmt = this.myCN.DecimalSetting.RoundCurrency(amt * taxRate / 100 / (1 + (taxRate / 100))
                                   );

                            }
                        }

                        // Tax is written only when the value differs.
                        if (Convert.ToDecimal(row["Tax"]) != taxAmt)
                        {
                            row["Tax"] = taxAmt;
                        }
                    }



                    if (this.checkEditDescription.Checked)
                    {
                        row["Description"] = this.textEditDescription.EditValue;
                    }

                    // Commits this row's edits before moving to the next selected row.
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Tells the next Activated to refresh the lookups.
        /// </summary>
        private void FormAPCNRangeSet_Deactivate(object sender, EventArgs e)
        {
            this.myFormDeactivated = true; 
        }
		
		/// <summary>
		/// The listener exists only once Load has run, so a null delegate means there is nothing to
		/// remove from the controller.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.myModuleDelegate != null)
				{
					ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);           
				}
                if (components != null)
                {
                    components.Dispose();

                }
			}

			base.Dispose(disposing);
		}

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: resources supply captions, positions and masks; the dialog has fixed
        /// borders, the description is capped at 40 characters, and Load, Activated, Deactivate and
        /// the OK click handler are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPCNRangeSet));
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
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // checkEditAccNo
            // 
            resources.ApplyResources(this.checkEditAccNo, "checkEditAccNo");
            this.checkEditAccNo.Name = "checkEditAccNo";
            this.checkEditAccNo.Properties.AccessibleDescription = resources.GetString("checkEditAccNo.Properties.AccessibleDescription");
            this.checkEditAccNo.Properties.AccessibleName = resources.GetString("checkEditAccNo.Properties.AccessibleName");
            this.checkEditAccNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAccNo.Properties.AutoHeight")));
            this.checkEditAccNo.Properties.Caption = resources.GetString("checkEditAccNo.Properties.Caption");
            this.checkEditAccNo.Properties.DisplayValueChecked = resources.GetString("checkEditAccNo.Properties.DisplayValueChecked");
            this.checkEditAccNo.Properties.DisplayValueGrayed = resources.GetString("checkEditAccNo.Properties.DisplayValueGrayed");
            this.checkEditAccNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditAccNo.Properties.DisplayValueUnchecked");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.AccessibleDescription = resources.GetString("checkEditDescription.Properties.AccessibleDescription");
            this.checkEditDescription.Properties.AccessibleName = resources.GetString("checkEditDescription.Properties.AccessibleName");
            this.checkEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDescription.Properties.AutoHeight")));
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString("checkEditDescription.Properties.DisplayValueChecked");
            this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString("checkEditDescription.Properties.DisplayValueGrayed");
            this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
            // 
            // checkEditProjNo
            // 
            resources.ApplyResources(this.checkEditProjNo, "checkEditProjNo");
            this.checkEditProjNo.Name = "checkEditProjNo";
            this.checkEditProjNo.Properties.AccessibleDescription = resources.GetString("checkEditProjNo.Properties.AccessibleDescription");
            this.checkEditProjNo.Properties.AccessibleName = resources.GetString("checkEditProjNo.Properties.AccessibleName");
            this.checkEditProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditProjNo.Properties.AutoHeight")));
            this.checkEditProjNo.Properties.Caption = resources.GetString("checkEditProjNo.Properties.Caption");
            this.checkEditProjNo.Properties.DisplayValueChecked = resources.GetString("checkEditProjNo.Properties.DisplayValueChecked");
            this.checkEditProjNo.Properties.DisplayValueGrayed = resources.GetString("checkEditProjNo.Properties.DisplayValueGrayed");
            this.checkEditProjNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditProjNo.Properties.DisplayValueUnchecked");
            // 
            // checkEditDeptNo
            // 
            resources.ApplyResources(this.checkEditDeptNo, "checkEditDeptNo");
            this.checkEditDeptNo.Name = "checkEditDeptNo";
            this.checkEditDeptNo.Properties.AccessibleDescription = resources.GetString("checkEditDeptNo.Properties.AccessibleDescription");
            this.checkEditDeptNo.Properties.AccessibleName = resources.GetString("checkEditDeptNo.Properties.AccessibleName");
            this.checkEditDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDeptNo.Properties.AutoHeight")));
            this.checkEditDeptNo.Properties.Caption = resources.GetString("checkEditDeptNo.Properties.Caption");
            this.checkEditDeptNo.Properties.DisplayValueChecked = resources.GetString("checkEditDeptNo.Properties.DisplayValueChecked");
            this.checkEditDeptNo.Properties.DisplayValueGrayed = resources.GetString("checkEditDeptNo.Properties.DisplayValueGrayed");
            this.checkEditDeptNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditDeptNo.Properties.DisplayValueUnchecked");
            // 
            // checkEditTaxType
            // 
            resources.ApplyResources(this.checkEditTaxType, "checkEditTaxType");
            this.checkEditTaxType.Name = "checkEditTaxType";
            this.checkEditTaxType.Properties.AccessibleDescription = resources.GetString("checkEditTaxType.Properties.AccessibleDescription");
            this.checkEditTaxType.Properties.AccessibleName = resources.GetString("checkEditTaxType.Properties.AccessibleName");
            this.checkEditTaxType.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditTaxType.Properties.AutoHeight")));
            this.checkEditTaxType.Properties.Caption = resources.GetString("checkEditTaxType.Properties.Caption");
            this.checkEditTaxType.Properties.DisplayValueChecked = resources.GetString("checkEditTaxType.Properties.DisplayValueChecked");
            this.checkEditTaxType.Properties.DisplayValueGrayed = resources.GetString("checkEditTaxType.Properties.DisplayValueGrayed");
            this.checkEditTaxType.Properties.DisplayValueUnchecked = resources.GetString("checkEditTaxType.Properties.DisplayValueUnchecked");
            // 
            // checkEditAmount
            // 
            resources.ApplyResources(this.checkEditAmount, "checkEditAmount");
            this.checkEditAmount.Name = "checkEditAmount";
            this.checkEditAmount.Properties.AccessibleDescription = resources.GetString("checkEditAmount.Properties.AccessibleDescription");
            this.checkEditAmount.Properties.AccessibleName = resources.GetString("checkEditAmount.Properties.AccessibleName");
            this.checkEditAmount.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAmount.Properties.AutoHeight")));
            this.checkEditAmount.Properties.Caption = resources.GetString("checkEditAmount.Properties.Caption");
            this.checkEditAmount.Properties.DisplayValueChecked = resources.GetString("checkEditAmount.Properties.DisplayValueChecked");
            this.checkEditAmount.Properties.DisplayValueGrayed = resources.GetString("checkEditAmount.Properties.DisplayValueGrayed");
            this.checkEditAmount.Properties.DisplayValueUnchecked = resources.GetString("checkEditAmount.Properties.DisplayValueUnchecked");
            // 
            // textEditDescription
            // 
            resources.ApplyResources(this.textEditDescription, "textEditDescription");
            this.textEditDescription.Name = "textEditDescription";
            this.textEditDescription.Properties.AccessibleDescription = resources.GetString("textEditDescription.Properties.AccessibleDescription");
            this.textEditDescription.Properties.AccessibleName = resources.GetString("textEditDescription.Properties.AccessibleName");
            this.textEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("textEditDescription.Properties.AutoHeight")));
            this.textEditDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditDescription.Properties.Mask.AutoComplete")));
            this.textEditDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditDescription.Properties.Mask.BeepOnError")));
            this.textEditDescription.Properties.Mask.EditMask = resources.GetString("textEditDescription.Properties.Mask.EditMask");
            this.textEditDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditDescription.Properties.Mask.IgnoreMaskBlank")));
            this.textEditDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditDescription.Properties.Mask.MaskType")));
            this.textEditDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditDescription.Properties.Mask.PlaceHolder")));
            this.textEditDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditDescription.Properties.Mask.SaveLiteral")));
            this.textEditDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditDescription.Properties.Mask.ShowPlaceHolders")));
            this.textEditDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditDescription.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditDescription.Properties.MaxLength = 40;
            this.textEditDescription.Properties.NullValuePrompt = resources.GetString("textEditDescription.Properties.NullValuePrompt");
            this.textEditDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditDescription.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // textEditAmount
            // 
            resources.ApplyResources(this.textEditAmount, "textEditAmount");
            this.textEditAmount.Name = "textEditAmount";
            this.textEditAmount.Properties.AccessibleDescription = resources.GetString("textEditAmount.Properties.AccessibleDescription");
            this.textEditAmount.Properties.AccessibleName = resources.GetString("textEditAmount.Properties.AccessibleName");
            this.textEditAmount.Properties.AutoHeight = ((bool)(resources.GetObject("textEditAmount.Properties.AutoHeight")));
            this.textEditAmount.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditAmount.Properties.Mask.AutoComplete")));
            this.textEditAmount.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditAmount.Properties.Mask.BeepOnError")));
            this.textEditAmount.Properties.Mask.EditMask = resources.GetString("textEditAmount.Properties.Mask.EditMask");
            this.textEditAmount.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditAmount.Properties.Mask.IgnoreMaskBlank")));
            this.textEditAmount.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAmount.Properties.Mask.MaskType")));
            this.textEditAmount.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditAmount.Properties.Mask.PlaceHolder")));
            this.textEditAmount.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditAmount.Properties.Mask.SaveLiteral")));
            this.textEditAmount.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditAmount.Properties.Mask.ShowPlaceHolders")));
            this.textEditAmount.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditAmount.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditAmount.Properties.NullValuePrompt = resources.GetString("textEditAmount.Properties.NullValuePrompt");
            this.textEditAmount.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditAmount.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lookUpEditAccNo
            // 
            resources.ApplyResources(this.lookUpEditAccNo, "lookUpEditAccNo");
            this.lookUpEditAccNo.Name = "lookUpEditAccNo";
            this.lookUpEditAccNo.Properties.AccessibleDescription = resources.GetString("lookUpEditAccNo.Properties.AccessibleDescription");
            this.lookUpEditAccNo.Properties.AccessibleName = resources.GetString("lookUpEditAccNo.Properties.AccessibleName");
            this.lookUpEditAccNo.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditAccNo.Properties.AutoHeight")));
            this.lookUpEditAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAccNo.Properties.Buttons"))))});
            this.lookUpEditAccNo.Properties.NullText = resources.GetString("lookUpEditAccNo.Properties.NullText");
            this.lookUpEditAccNo.Properties.NullValuePrompt = resources.GetString("lookUpEditAccNo.Properties.NullValuePrompt");
            this.lookUpEditAccNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEditAccNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lookUpEditProjNo
            // 
            resources.ApplyResources(this.lookUpEditProjNo, "lookUpEditProjNo");
            this.lookUpEditProjNo.Name = "lookUpEditProjNo";
            this.lookUpEditProjNo.Properties.AccessibleDescription = resources.GetString("lookUpEditProjNo.Properties.AccessibleDescription");
            this.lookUpEditProjNo.Properties.AccessibleName = resources.GetString("lookUpEditProjNo.Properties.AccessibleName");
            this.lookUpEditProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditProjNo.Properties.AutoHeight")));
            this.lookUpEditProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditProjNo.Properties.Buttons"))))});
            this.lookUpEditProjNo.Properties.NullText = resources.GetString("lookUpEditProjNo.Properties.NullText");
            this.lookUpEditProjNo.Properties.NullValuePrompt = resources.GetString("lookUpEditProjNo.Properties.NullValuePrompt");
            this.lookUpEditProjNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEditProjNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lookUpEditDeptNo
            // 
            resources.ApplyResources(this.lookUpEditDeptNo, "lookUpEditDeptNo");
            this.lookUpEditDeptNo.Name = "lookUpEditDeptNo";
            this.lookUpEditDeptNo.Properties.AccessibleDescription = resources.GetString("lookUpEditDeptNo.Properties.AccessibleDescription");
            this.lookUpEditDeptNo.Properties.AccessibleName = resources.GetString("lookUpEditDeptNo.Properties.AccessibleName");
            this.lookUpEditDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditDeptNo.Properties.AutoHeight")));
            this.lookUpEditDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDeptNo.Properties.Buttons"))))});
            this.lookUpEditDeptNo.Properties.NullText = resources.GetString("lookUpEditDeptNo.Properties.NullText");
            this.lookUpEditDeptNo.Properties.NullValuePrompt = resources.GetString("lookUpEditDeptNo.Properties.NullValuePrompt");
            this.lookUpEditDeptNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEditDeptNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lookUpEditTaxType
            // 
            resources.ApplyResources(this.lookUpEditTaxType, "lookUpEditTaxType");
            this.lookUpEditTaxType.Name = "lookUpEditTaxType";
            this.lookUpEditTaxType.Properties.AccessibleDescription = resources.GetString("lookUpEditTaxType.Properties.AccessibleDescription");
            this.lookUpEditTaxType.Properties.AccessibleName = resources.GetString("lookUpEditTaxType.Properties.AccessibleName");
            this.lookUpEditTaxType.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditTaxType.Properties.AutoHeight")));
            this.lookUpEditTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTaxType.Properties.Buttons"))))});
            this.lookUpEditTaxType.Properties.NullText = resources.GetString("lookUpEditTaxType.Properties.NullText");
            this.lookUpEditTaxType.Properties.NullValuePrompt = resources.GetString("lookUpEditTaxType.Properties.NullValuePrompt");
            this.lookUpEditTaxType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEditTaxType.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelAffectedRows
            // 
            resources.ApplyResources(this.labelAffectedRows, "labelAffectedRows");
            this.labelAffectedRows.Name = "labelAffectedRows";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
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
            this.panelControl1.Name = "panelControl1";
            // 
            // FormAPCNRangeSet
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAPCNRangeSet";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormAPCNRangeSet_Activated);
            this.Deactivate += new System.EventHandler(this.FormAPCNRangeSet_Deactivate);
            this.Load += new System.EventHandler(this.FormAPCNRangeSet_Load);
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

        #endregion

	}
}
