/*
 * A modal dialog that writes chosen values into every selected row of a debit-note detail grid in
 * one step. The constructor fills the editors from the focused row and shows how many rows are
 * selected. Load builds the lookup lists, shows or hides the project and department editors
 * according to the module settings, and enables tax-type editing only when permitted. The OK
 * handler validates the input and works out one account exchange rate. It then walks the selected
 * rows, writing only the checked fields, recomputing tax when the amount or tax type changes, and
 * ending each row's edit. Activated reloads the lookup data only after a Deactivate has set the
 * shared flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using System.Collections.Generic;

namespace CYDETOR.TelroNex.ARAP.APDN {
	public class FormAPDNRangeSet : XtraForm {

		/// <summary>
		/// The document whose currency, rate, date, tax-inclusive mode and rounding settings govern
		/// every row update.
		/// </summary>
		private APDNEntity myDN;
        private DBSetting myDBSetting;
        /// <summary>
        /// Kept so Dispose can remove the same listener instance that Load registered.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Set by Deactivate and cleared by Activated, so lookups are reloaded only when the user
        /// comes back to this form.
        /// </summary>
        private bool myFormDeactivated = false;
        private APDNDataAccess myDNDA;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        
        #region CheckEdit Zone
        private CheckEdit checkEditAccNo;
        private CheckEdit checkEditAmount;
        private CheckEdit checkEditDeptNo;
        private CheckEdit checkEditDescription;
        private CheckEdit checkEditProjNo;
        private CheckEdit checkEditTaxType;
		#endregion

        #region LookUpEdit Zone
        private LookUpEdit lookUpEditAccNo;
        private LookUpEdit lookUpEditDeptNo;
        private LookUpEdit lookUpEditProjNo;
        private LookUpEdit lookUpEditTaxType;
		#endregion

		private PanelControl panelControl1;
		private SimpleButton cancelButton;
		private SimpleButton okButton;
		private TextEdit textEditAmount;
		private TextEdit textEditDescription;
		private GridView myGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelAffectedRows;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The grid's rows must be DataRows with AccNo, ProjNo, DeptNo, TaxType, Amount,
		/// Description, KnockOffAmount, ToAccountRate, TaxRate, Tax and SupplyPurchase columns.
		/// </summary>
		public FormAPDNRangeSet(APDNEntity dn, GridView grid, DBSetting dbSetting) {
			myDN = dn;
			myGrid = grid;
            myDBSetting = dbSetting;
            myDNDA = APDNDataAccess.Create(myDBSetting);
            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder();

            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // When no row is focused, currentRow is null and the editors stay empty.
            DataRow currentRow = myGrid.GetDataRow(myGrid.FocusedRowHandle);
            if (currentRow != null)
            {
                this.lookUpEditAccNo.EditValue = currentRow["AccNo"];
                this.lookUpEditProjNo.EditValue = currentRow["ProjNo"];
                this.lookUpEditDeptNo.EditValue = currentRow["DeptNo"];
                this.lookUpEditTaxType.EditValue = currentRow["TaxType"];
                this.textEditAmount.EditValue = currentRow["Amount"];
                this.textEditDescription.EditValue = currentRow["Description"];
            }
            // The label's resource text acts as a format string, so its placeholder receives the
            // selection count, e.g. 3.
            this.labelAffectedRows.Text = string.Format(this.labelAffectedRows.Text, this.myGrid.SelectedRowsCount);
		}

        private void FormAPDNRangeSet_Load(object sender, EventArgs e)
        {
            (DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder as LookupEditBuilderEx).BuildLookupEdit(this.lookUpEditAccNo.Properties, myDBSetting);
            (DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder as LookupEditBuilderEx).BuildLookupEdit(this.lookUpEditProjNo.Properties, myDBSetting);
            (DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder as LookupEditBuilderEx).BuildLookupEdit(this.lookUpEditDeptNo.Properties, myDBSetting);
            (myTaxTypeLookupEditBuilder as LookupEditBuilderEx).BuildLookupEdit(this.lookUpEditTaxType.Properties, myDBSetting);
            FormControlUtil util = new FormControlUtil(myDBSetting);
            util.SetupRepositoryItem(textEditAmount.Properties, "Currency");
            // Applies the current module state now, then listens so later changes also show or
            // hide the editors.
            SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
            myModuleDelegate = SetModuleFeature;
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            bool UseTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new UseTaxType());
            bool pUsedTaxType = myDN.IsAllowRunTaxType;
            bool pAccessiable = myDN.UserAuthentication.AccessRight.IsAccessible( AccessRightStringId.EditTaxType.ToString() );

            // Tax type can be edited only when the registry flag, the document's permission and
            // the user's access right all allow it.
            checkEditTaxType.Enabled = UseTaxType && pUsedTaxType && pAccessiable;
            lookUpEditTaxType.Enabled = UseTaxType && pUsedTaxType && pAccessiable;
        }

        private void FormAPDNRangeSet_Activated(object sender, EventArgs e)
        {
            // The first activation after Load does nothing, because Load has just built these
            // lookups.
            if (!myFormDeactivated) return;
            (DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder as LookupEditBuilderEx).Refresh(this.lookUpEditAccNo.Properties);
            (DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder as LookupEditBuilderEx).Refresh(this.lookUpEditProjNo.Properties);
            (DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder as LookupEditBuilderEx).Refresh(this.lookUpEditDeptNo.Properties);
            (myTaxTypeLookupEditBuilder as LookupEditBuilderEx).Refresh(this.lookUpEditTaxType.Properties);
            myFormDeactivated = false;
        }

        /// <summary>
        /// Runs once from Load and again whenever the module controller notifies its listeners.
        /// </summary>
        private void SetModuleFeature(ModuleController controller) {
            bool enableProject = controller.Project.Enable;
            this.checkEditProjNo.Visible = enableProject;
            this.lookUpEditProjNo.Visible = enableProject;
            bool enableDepartment = controller.Department.Enable;
            this.checkEditDeptNo.Visible = enableDepartment;
            this.lookUpEditDeptNo.Visible = enableDepartment;
        }

        /// <summary>
        /// At least one field must be checked. When the account is checked, its text must not be
        /// empty; the other fields may be set to empty.
        /// </summary>
        private bool ValidateData() {
            if (!checkEditAccNo.Checked && !checkEditProjNo.Checked && !checkEditDeptNo.Checked && !checkEditTaxType.Checked && !checkEditAmount.Checked && !checkEditDescription.Checked) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CheckBoxToUpdateColumn));
                this.checkEditAccNo.Focus();
                return false;
            }
            if (checkEditAccNo.Checked) {
                if (this.lookUpEditAccNo.Text.Length == 0) {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebitAccount));
                    this.lookUpEditAccNo.Focus();
                    return false;
                }
            }
            return true;
        }

		private void okButton_Click(object sender, EventArgs e) {
            if (!ValidateData()) {
                // okButton closes with DialogResult OK by default, so resetting it to None keeps
                // the dialog open after a failed check.
                this.DialogResult = DialogResult.None;
                return;
            }
			int[] rows = myGrid.GetSelectedRows();
            TaxType taxType = null;
			// Computed once before the row loop, because it depends only on the chosen account and
			// the document.
			decimal toAccountRate = decimal.One;
			if ( checkEditAccNo.Checked ) {
				object currAccNo = this.lookUpEditAccNo.EditValue;
				string accNoCurrCode = "";
                var itemList = (DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder as LookupEditBuilderEx).GetDataTable();
				// Finds the account's currency in the lookup's data table; if the account is not
				// listed, accNoCurrCode stays empty.
				foreach (DataRow row in itemList.Rows) {
					if (row["AccNo"].Equals(currAccNo)) {
						accNoCurrCode = row["CurrencyCode"].ToString();
						break;
					}
				}
				string dnCurrCode = myDN.CurrencyCode;
				// Same currency as the document gives 1. An account in local currency takes the
				// document's own rate. Any other currency asks for the bank sell rate on the
				// document date, and the rate stays 1 if that call throws.
				if ( accNoCurrCode == dnCurrCode ) {
					toAccountRate = decimal.One;
				} else if ( accNoCurrCode == myDN.GeneralSetting.LocalCurrencyCode) {
					toAccountRate = myDN.CurrencyRate;
				} else {
					try {
                        toAccountRate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(dnCurrCode, accNoCurrCode, myDN.DocDate);
					} catch (Exception) {}
				}
			}
			bool inclusiveTax = myDN.InclusiveTax;
			foreach (int row in rows) {
				DataRow r = myGrid.GetDataRow(row);
				if (r != null) {
                    // Rows with a positive KnockOffAmount keep their project and department even
                    // when those boxes are checked.
                    bool isBilling = (CYDETOR.Data.Convert.ToDecimal(r["KnockOffAmount"]) > 0);
					if (checkEditAccNo.Checked) {
						r["AccNo"] = this.lookUpEditAccNo.EditValue;
                        // ToAccountRate is written only when it differs from the computed rate.
                        if (CYDETOR.Data.Convert.ToDecimal(r["ToAccountRate"]) != toAccountRate) {
                            r["ToAccountRate"] = toAccountRate;
                        }
					}
					if (checkEditProjNo.Checked && !isBilling) {
						r["ProjNo"] = this.lookUpEditProjNo.EditValue;
					}
					if (checkEditDeptNo.Checked && !isBilling) {
						r["DeptNo"] = this.lookUpEditDeptNo.EditValue;
					}
					// Read after AccNo may have been overwritten above, so it reflects the new
					// account.
					bool hasAccount = r["AccNo"].ToString().Length > 0;
					bool needUpdateTax = false;
					if (checkEditAmount.Checked) {
						decimal amount = CYDETOR.Data.Convert.ToDecimal(this.textEditAmount.EditValue);
						// A zero amount is always written. A positive amount needs an account. A
						// negative amount is never written, e.g. -5 leaves the row as it was.
						if ( (amount > decimal.Zero && hasAccount) || amount == decimal.Zero) {
                            // needUpdateTax is set only when the stored amount actually changes.
                            if (CYDETOR.Data.Convert.ToDecimal(r["Amount"]) != amount) {
                                r["Amount"] = amount;
                                needUpdateTax = true;
                            }
						}
					}
					if (checkEditTaxType.Checked) {
						// A null tax type becomes DBNull, whose ToString is empty. That clears the
						// tax type on every row, even rows without an account.
						object oTaxType = this.lookUpEditTaxType.EditValue ?? DBNull.Value;
						if ((oTaxType.ToString().Length > 0 && hasAccount) || oTaxType.ToString().Length == 0) {
							string taxSupPur = "P";
                            // SupplyPurchase is "S" only when the tax type is a supply type; every
                            // other result, including an empty type, gives "P".
                            if (myDNDA.GetTaxTypeSupplyPurchase(oTaxType.ToString()) == TaxSupplyPurchase.Supply) {
								taxSupPur = "S";
							} else {
								taxSupPur = "P";
							}
							r["SupplyPurchase"] = taxSupPur;
							r["TaxType"] = oTaxType;
							needUpdateTax = true;
						}
					}
					if (needUpdateTax) {
						decimal tax = 0;
						// An empty tax type leaves tax at 0.
						if (r["TaxType"].ToString().Length > 0) {
							decimal amt = CYDETOR.Data.Convert.ToDecimal(r["Amount"]);
							if (taxType == null) {
                                taxType = TaxType.Create(myDBSetting);
							}
                            // The rate is read from the row's TaxRate column, which the detail
                            // table's column-changed handler set to the new TaxType's rate.
                            decimal taxRate = CYDETOR.Data.Convert.ToDecimal(r["TaxRate"]);
							// Example with amt 106 and rate 6: exclusive tax is 6.36; inclusive
							// tax is 6.36 / 1.06 = 6.00, the tax part already inside the amount.
							if (!inclusiveTax) {
								tax = myDN.DecimalSetting.RoundCurrency(amt * taxRate / 100);
							} else {
								tax = myDN.DecimalSetting.RoundCurrency((amt * taxRate / 100) / (1 + (taxRate / 100)));
							}
						}
                        // Tax is written only when it differs from the stored value.
                        if (CYDETOR.Data.Convert.ToDecimal(r["Tax"]) != tax) {
                            r["Tax"] = tax;
                        }
					}
					if (checkEditDescription.Checked) {
						r["Description"] = this.textEditDescription.EditValue;

					}
					// Ends the row's edit after all checked fields are written.
					r.EndEdit();
				}
			}
		}

        private void FormAPDNRangeSet_Deactivate(object sender, EventArgs e) {
            this.myFormDeactivated = true;
        }

		/// <summary> 
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose(bool disposing) {
            if (disposing) {
                if (myModuleDelegate != null) {
                    // Unregisters the listener so the module controller no longer calls into this
                    // form after disposal.
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPDNRangeSet));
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
            // FormAPDNRangeSet
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAPDNRangeSet";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormAPDNRangeSet_Activated);
            this.Deactivate += new System.EventHandler(this.FormAPDNRangeSet_Deactivate);
            this.Load += new System.EventHandler(this.FormAPDNRangeSet_Load);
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
