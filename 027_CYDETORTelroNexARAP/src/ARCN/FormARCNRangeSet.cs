/*
 * Applies the same account, project, department, tax type, amount or description to every selected
 * row of a detail grid in one step. The constructor pre-fills the editors from the focused row,
 * Load builds the lookup lists and sets which features are available, and Activated refreshes
 * those lists after the form has lost focus. On OK, ValidateData runs first. okButton_Click then
 * works out one account rate for the chosen account and writes each ticked field into each
 * selected DataRow, recomputing tax where the amount or tax type changed. The edited rows are the
 * grid's own, so the caller's data changes directly.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
	public class FormARCNRangeSet : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Source of currency code, rate, document date, tax mode, rounding and user access rights
		/// for the edits.
		/// </summary>
		private ARCNEntity myCN;
		private DBSetting myDBSetting;
        /// <summary>
        /// Kept so Dispose can unregister the same delegate instance that Load registered.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;

		/// <summary>
		/// Set by Deactivate and cleared by Activated, so the lookup lists are refreshed only when
		/// the user returns from another window.
		/// </summary>
		private bool myFormDeactivated = false;
		private ARCNDataAccess myCNDA;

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
		private DevExpress.XtraGrid.Views.Grid.GridView myGrid;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelAffectedRows;

		/// <summary>
		/// The grid must be the one whose selected rows are to be changed, because okButton_Click
		/// writes into its data rows.
		/// </summary>
		public FormARCNRangeSet(ARCNEntity cn , DevExpress.XtraGrid.Views.Grid.GridView grid, DBSetting dbSetting)
		{
			myCN = cn;
			myGrid = grid;
			myDBSetting = dbSetting;
			myCNDA = ARCNDataAccess.Create(myDBSetting);
			myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder();

			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // GetDataRow returns null when no data row is focused, and the editors then stay
            // empty.
            DataRow rowData = myGrid.GetDataRow(myGrid.FocusedRowHandle);
            if (rowData != null)
            {
				lookUpEditAccNo.EditValue = rowData["AccNo"];
                lookUpEditProjNo.EditValue = rowData["ProjNo"];
                lookUpEditDeptNo.EditValue = rowData["DeptNo"];
                lookUpEditTaxType.EditValue = rowData["TaxType"];
                textEditAmount.EditValue = rowData["Amount"];
                textEditDescription.EditValue = rowData["Description"];
            }

			// Fills the label's resource placeholder with the number of selected rows, which is
			// the number of rows OK will touch.
			labelAffectedRows.Text = string.Format(labelAffectedRows.Text, myGrid.SelectedRowsCount);
		}

		/// <summary>
		/// Lookup lists are built here rather than in the constructor, so they are filled when the
		/// form loads.
		/// </summary>
		private void FormARCNRangeSet_Load(object sender, EventArgs e)
		{
			DefaultLookupEditBuilder defaultLookupEditBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            defaultLookupEditBuilder.NormalAccountLookupEditBuilder.BuildLookupEdit(lookUpEditAccNo.Properties, myDBSetting);
            defaultLookupEditBuilder.ProjectLookupEditBuilder.BuildLookupEdit(lookUpEditProjNo.Properties, myDBSetting);
            defaultLookupEditBuilder.DepartmentLookupEditBuilder.BuildLookupEdit(lookUpEditDeptNo.Properties, myDBSetting);
			myTaxTypeLookupEditBuilder.BuildLookupEdit(lookUpEditTaxType.Properties, myDBSetting);

			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.SetupRepositoryItem(textEditAmount.Properties, "Currency");

            // check for project, department
            SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController); // set default value

            // set module delegate
            myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            // check for tax type and document tax type is not allowed
			bool isUseTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new UseTaxType());
			bool isAllowRunTaxType = myCN.IsAllowRunTaxType;
            bool isSuperUserOrIsAccessible = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.UtilARCNRangeSettingEditTax.ToString());
			// The tax type controls need all three conditions: tax type is in use in the registry,
			// the document allows it, and the user has the range-edit tax right.
			checkEditTaxType.Enabled = isUseTaxType && isAllowRunTaxType && isSuperUserOrIsAccessible;
			lookUpEditTaxType.Enabled = isUseTaxType && isAllowRunTaxType && isSuperUserOrIsAccessible;
		}

		private void FormARCNRangeSet_Activated(object sender, EventArgs e)
		{
            // The first Activated after Load finds the flag false and skips the refresh, because
            // Load has just built the lists.
            if (!myFormDeactivated) return;

            DefaultLookupEditBuilder defaultLookupEditBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            defaultLookupEditBuilder.NormalAccountLookupEditBuilder.Refresh(lookUpEditAccNo.Properties);
            defaultLookupEditBuilder.ProjectLookupEditBuilder.Refresh(lookUpEditProjNo.Properties);
            defaultLookupEditBuilder.DepartmentLookupEditBuilder.Refresh(lookUpEditDeptNo.Properties);
			myTaxTypeLookupEditBuilder.Refresh(lookUpEditTaxType.Properties);

			myFormDeactivated = false;
		}

        /// <summary>
        /// Hides the project and department controls when those modules are off, so they cannot be
        /// ticked from the screen.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            bool isProjectEnabled = controller.Project.Enable;
            checkEditProjNo.Visible = isProjectEnabled;
            lookUpEditProjNo.Visible = isProjectEnabled;

            bool isDepartmentEnabled = controller.Department.Enable;
            checkEditDeptNo.Visible = isDepartmentEnabled;
            lookUpEditDeptNo.Visible = isDepartmentEnabled;
        }

		/// <summary>
		/// Requires at least one ticked field. Only the account is checked for a value, so project,
		/// department, tax type, amount or description can be ticked with an empty editor to clear
		/// them.
		/// </summary>
		private bool ValidateData()
		{
			if (!checkEditAccNo.Checked && !checkEditProjNo.Checked && !checkEditDeptNo.Checked
				&& !checkEditTaxType.Checked && !checkEditAmount.Checked && !checkEditDescription.Checked)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CheckBoxToUpdateColumn));
				checkEditAccNo.Focus();
				return false;
			}

            if (checkEditAccNo.Checked)
            {
                if (lookUpEditAccNo.Text.Length == 0)
                {
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebitAccount));
					lookUpEditAccNo.Focus();
					return false;
                }
            }

			return true;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// okButton has DialogResult.OK, so resetting to None keeps the dialog open after a
			// failed check.
			if (!ValidateData())
			{
				DialogResult = DialogResult.None;
				return;
			}

			int[] rowHandles = myGrid.GetSelectedRows();
			CYDETOR.TelroNex.Tax.TaxType taxType = null;
			// One rate is worked out for the whole batch, because every row gets the same account.
			decimal toAccountRate = 1;

			if (checkEditAccNo.Checked)
			{
				object objAccNo = lookUpEditAccNo.EditValue;
				string cnDebitAccountCurrencyCode = "";
				// The account's currency code comes from the cached lookup table. If the account
				// is not found, the code stays empty.
				foreach (DataRow row in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
				{
					if (row["AccNo"].Equals(objAccNo))
					{
						cnDebitAccountCurrencyCode = row["CurrencyCode"].ToString();
						break;
					}
				}

				string cnCurrencyCode = myCN.CurrencyCode;
				// If the account currency matches the document currency, the rate is 1. If it
				// matches the local currency, the document's own rate is used. Otherwise a cross
				// rate is looked up for the document date.
				if (cnDebitAccountCurrencyCode == cnCurrencyCode)
				{
					toAccountRate = 1;
				}
				else if (cnDebitAccountCurrencyCode == myCN.GeneralSetting.LocalCurrencyCode)
				{
					toAccountRate = myCN.CurrencyRate;
				}
				else
				{
					try
					{
						string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
						if (taxBaseCurrencyCode.Length == 0)
						{
							taxBaseCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
						}
						// When the tax base currency code is "MYR", the bank sell rate is used;
						// otherwise the bank buy rate is used.
						toAccountRate = (taxBaseCurrencyCode == "MYR") ? Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(cnCurrencyCode, cnDebitAccountCurrencyCode, myCN.DocDate) : Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(cnCurrencyCode, cnDebitAccountCurrencyCode, myCN.DocDate);
					}
					catch (Exception)
					{
					}
				}
			}

			bool inclusiveTax = myCN.InclusiveTax;
			foreach (int rowHandle in rowHandles)
			{
                DataRow rowData = myGrid.GetDataRow(rowHandle);
                if (rowData == null) continue;

				// Rows with a positive KnockOffAmount keep their project and department; the other
				// fields are still applied.
				bool isKnockOffARCN = (CYDETOR.Data.Convert.ToDecimal(rowData["KnockOffAmount"]) > 0);

                if (checkEditAccNo.Checked)
                {
					rowData["AccNo"] = lookUpEditAccNo.EditValue;

					// The rate is written only when it differs, so rows whose rate already matches
					// get no change from this step.
					if (CYDETOR.Data.Convert.ToDecimal(rowData["ToAccountRate"]) != toAccountRate)
					{
						rowData["ToAccountRate"] = toAccountRate;
					}
                }

				if (checkEditProjNo.Checked && !isKnockOffARCN)
				{
                    rowData["ProjNo"] = lookUpEditProjNo.EditValue;
				}

				if (checkEditDeptNo.Checked && !isKnockOffARCN)
				{
                    rowData["DeptNo"] = lookUpEditDeptNo.EditValue;
				}

				// Read after the account update, so a row that just received an account counts as
				// filled.
				bool isDebitAccNoFilled = (rowData["AccNo"].ToString().Length > 0);

				bool isUpdateTax = false;
                if (checkEditAmount.Checked)
                {
                    decimal newAmount = CYDETOR.Data.Convert.ToDecimal(textEditAmount.EditValue);
					// A positive amount is written only to rows that have an account, and zero is
					// always written. A negative amount matches neither case and is skipped. For
					// example, 50 on a row with no AccNo leaves that row unchanged.
					if (((newAmount > 0) && isDebitAccNoFilled) || (newAmount == 0))
					{
						// Tax is recomputed only when the amount actually changes.
						if (CYDETOR.Data.Convert.ToDecimal(rowData["Amount"]) != newAmount)
						{
							rowData["Amount"] = newAmount;
							isUpdateTax = true;
						}
					}
                }

                if (checkEditTaxType.Checked)
                {
                    // An empty editor becomes DBNull, whose text is empty, so clearing the tax
                    // type is allowed on any row. A non-empty tax type needs an account.
                    object taxType2 = lookUpEditTaxType.EditValue ?? DBNull.Value;
					if (((taxType2.ToString().Length > 0) && isDebitAccNoFilled) || (taxType2.ToString().Length == 0))
					{
                        string szSupplyPurchase = "S";
                        if (myCNDA.GetTaxTypeSupplyPurchase(taxType2.ToString()) == TaxSupplyPurchase.Supply)
                        {
                            szSupplyPurchase = "S";
                        }
                        else
                        {
                            szSupplyPurchase = "P";
                        }

                        rowData["SupplyPurchase"] = szSupplyPurchase;
                        rowData["TaxType"] = taxType2;
						isUpdateTax = true;
					}
                }

				// Tax is recalculated from the row's current Amount and TaxType, so a change made
				// by either block above is included.
				if (isUpdateTax)
				{
					decimal newTax = 0;
                    if (rowData["TaxType"].ToString().Length > 0) // must updated from data row because the value might be updated from above
					{
						decimal newAmount = CYDETOR.Data.Convert.ToDecimal(rowData["Amount"]); // always update tax
						if (taxType == null)
						{
							taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
						}

						// The rate comes from the row's TaxRate column, which the detail table's
						// column-changed handler set to the chosen tax type's rate.
						decimal taxRate = CYDETOR.Data.Convert.ToDecimal(rowData["TaxRate"]);
						// Exclusive tax: amount 100 at rate 6 gives 6.00. Inclusive tax: amount
						// 106 at rate 6 gives 106 × 0.06 / 1.06 = 6.00, the tax already inside the
						// amount.
						if (!inclusiveTax)
						{
							newTax = myCN.DecimalSetting.RoundCurrency(newAmount * taxRate / 100);
						}
						else
						{
							newTax = myCN.DecimalSetting.RoundCurrency(newAmount * taxRate / 100 / (1 + taxRate / 100));
						}
					}

					// A row that ends with no tax type gets Tax 0.
					if (CYDETOR.Data.Convert.ToDecimal(rowData["Tax"]) != newTax)
					{
						rowData["Tax"] = newTax;
					}
				}

                if (checkEditDescription.Checked)
                {
                    rowData["Description"] = textEditDescription.EditValue;
                }

				// Ends the row edit so the changes are committed to the DataRow before the next
				// row is processed.
				rowData.EndEdit();
			}
		}

		private void FormARCNRangeSet_Deactivate(object sender, EventArgs e)
		{
			myFormDeactivated = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                // Without this removal, the shared module controller would keep the listener and
                // call SetModuleFeature on controls that are already disposed.
                if (myModuleDelegate != null)
                {
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }

				if(components != null) components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The description editor is limited to 40 characters. The form's Load, Activated and
		/// Deactivate handlers and the OK click are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARCNRangeSet));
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
			// FormARCNRangeSet
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormARCNRangeSet";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.FormARCNRangeSet_Activated);
			this.Deactivate += new System.EventHandler(this.FormARCNRangeSet_Deactivate);
			this.Load += new System.EventHandler(this.FormARCNRangeSet_Load);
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
