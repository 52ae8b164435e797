/*
 * Edits the detail rows selected in a grid in one pass, copying the values of whichever columns
 * the user ticks into every selected row. The constructor fills the editors from the grid's
 * focused row. Load builds the lookups, applies the module settings and enables the tax type
 * controls. The OK handler validates the input, works out one account rate for the whole batch,
 * then writes each row and recalculates its Tax. The Deactivate and Activated handlers share
 * myFormDeactivated so that the lookups are reloaded only when the form regains focus, and the
 * module listener added in Load is removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    public class FormARDNRangeSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Document that supplies the currency, currency rate, document date, inclusive-tax flag,
        /// rounding and access rights used by the edits.
        /// </summary>
        private ARDNEntity myDN;

        private DBSetting myDBSetting;
        /// <summary>
        /// Kept so that Dispose can remove the same listener that Load added; it stays null if Load
        /// never ran.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;

        /// <summary>
        /// Set by Deactivate and cleared by Activated, so the lookups reload once after each return
        /// to the form and not on every activation.
        /// </summary>
        private bool myFormDeactivated;

        private ARDNDataAccess myDNDA;

        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;

        /// <summary>
        /// The caller's grid, whose selected rows are changed in place through GetDataRow.
        /// </summary>
        private GridView myGrid;

        private System.ComponentModel.IContainer components;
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

        public FormARDNRangeSet(ARDNEntity dn, GridView grid, DBSetting dbSetting)
        {
            this.myDN = dn;
            this.myGrid = grid;
            this.myDBSetting = dbSetting;
            this.myDNDA = ARDNDataAccess.Create(myDBSetting);

            this.myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder();

            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The focused row serves as a template for the editors; with no focused row they start
            // empty.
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

            // The label's resource text holds a format placeholder that receives the selected
            // count, so three selected rows give a label that shows 3.
            labelAffectedRows.Text = string.Format(labelAffectedRows.Text, myGrid.SelectedRowsCount);
        }

        private void FormARDNRangeSet_Load(object sender, EventArgs e)
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(lookUpEditAccNo.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(lookUpEditProjNo.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(lookUpEditDeptNo.Properties, myDBSetting);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(lookUpEditTaxType.Properties, myDBSetting);

            FormControlUtil fmcUtil = new FormControlUtil(myDBSetting);
            fmcUtil.SetupRepositoryItem(textEditAmount.Properties, "Currency");

            // Applies the current module state at once, then subscribes so that later module
            // changes show or hide the project and department controls while the dialog is open.
            SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
            myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            bool useTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new UseTaxType());

            bool enableTaxType_DN = myDN.IsAllowRunTaxType;
            bool userCanAccessTaxType = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CanAccessTaxType.ToString());
            
            // The tax type controls are enabled only when the registry setting, the document flag
            // and the user's access right are all true; otherwise the user cannot tick the tax
            // type column.
            this.checkEditTaxType.Enabled = useTaxType && enableTaxType_DN && userCanAccessTaxType;
            this.lookUpEditTaxType.Enabled = useTaxType && enableTaxType_DN && userCanAccessTaxType;
        }

        private void FormARDNRangeSet_Activated(object sender, EventArgs e)
        {
            if (myFormDeactivated)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(lookUpEditAccNo.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(lookUpEditProjNo.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(lookUpEditDeptNo.Properties);
                myTaxTypeLookupEditBuilder.Refresh(lookUpEditTaxType.Properties);
                myFormDeactivated = false;
            }
        }

        /// <summary>
        /// Shows the project and department controls only while their modules are enabled.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            bool enableProject = controller.Project.Enable;
            this.checkEditProjNo.Visible = enableProject;
            this.lookUpEditProjNo.Visible = enableProject;

            bool enableDept = controller.Department.Enable;
            this.checkEditDeptNo.Visible = enableDept;
            this.lookUpEditDeptNo.Visible = enableDept;
        }

        /// <summary>
        /// Requires at least one ticked column, and a non-empty account when the account column is
        /// ticked; on failure it shows a message and moves focus to the control at fault.
        /// </summary>
        private bool ValidateData()
        {
            if (!checkEditAccNo.Checked && !checkEditProjNo.Checked && !checkEditDeptNo.Checked && !checkEditTaxType.Checked && !checkEditAmount.Checked && !checkEditDescription.Checked)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CheckBoxToUpdateColumn));

                checkEditAccNo.Focus();
                return false;
            }

            if (checkEditAccNo.Checked && lookUpEditAccNo.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditAccount));

                lookUpEditAccNo.Focus();
                return false;
            }

            return true;

        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (!ValidateData())
            {
                // okButton carries DialogResult.OK, which would close the dialog after this
                // handler; resetting it to None keeps the dialog open so the user can correct the
                // input.
                DialogResult = DialogResult.None;
                return;
            }

            int[] selectedRows = myGrid.GetSelectedRows();            

            TaxType taxType = null;
            // Stays one when the account is not changed, and also when the cross-rate lookup below
            // throws.
            decimal toAccountRate = decimal.One;

            //Update AccNo to a ToAccountRate
            if (checkEditAccNo.Checked)
            {
                object accNo = lookUpEditAccNo.EditValue;
                string toAccCurrencyCode = "";
                // Finds the chosen account's currency by scanning the account lookup table; if no
                // row matches, the code stays empty.
                foreach (DataRow row in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
                {
                  if (row["AccNo"].Equals(accNo))
                  {
                    toAccCurrencyCode = row["CurrencyCode"].ToString();
                    break;
                  }
                }

                string dnCurrencyCode = myDN.CurrencyCode;

                // One rate covers every row: the same currency gives 1, an account in local
                // currency takes the document's own CurrencyRate (a USD document posted to a local
                // account uses its USD rate), and any other currency gets a dated cross rate.
                if (toAccCurrencyCode == dnCurrencyCode)
                {
                  toAccountRate = decimal.One;
                }
                else if (toAccCurrencyCode == myDN.GeneralSetting.LocalCurrencyCode)
                {
                  toAccountRate = myDN.CurrencyRate; 
                }
                else
                {
                  try
                  {
                    // The base currency comes from the registry and falls back to local currency;
                    // when it equals the code compared below, bank sell rates are used, otherwise
                    // bank buy rates, both for DocDate.
                    string currencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
                    if (currencyCode.Length == 0)
                      currencyCode = myDN.GeneralSetting.LocalCurrencyCode;

                    if (currencyCode == "MYR")
                      toAccountRate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(dnCurrencyCode, toAccCurrencyCode, myDN.DocDate);
                    else
                      toAccountRate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(dnCurrencyCode, toAccCurrencyCode, myDN.DocDate);

                  }
                  catch (Exception)
                  {
                  }
                }
            }

            bool inclusiveTax = myDN.InclusiveTax;

            foreach (int i in selectedRows)
            {
                DataRow row = myGrid.GetDataRow(i);
                if (row != null)
                {
                    // Rows with a positive KnockOffAmount keep their project and department, while
                    // account, amount, tax type and description still apply to them.
                    bool isKnockOff = Convert.ToDecimal(row["KnockOffAmount"]) > 0;
                    
                    if (checkEditAccNo.Checked)
                    {
                        row["AccNo"] = lookUpEditAccNo.EditValue;

                        // The rate is written only when it differs, so rows that already hold it
                        // are left untouched.
                        if (Convert.ToDecimal(row["ToAccountRate"]) != toAccountRate)
                            row["ToAccountRate"] = toAccountRate;
                    }

                    if (checkEditProjNo.Checked && !isKnockOff)
                    {
                        row["ProjNo"] = lookUpEditProjNo.EditValue;
                    }

                    if (checkEditDeptNo.Checked && !isKnockOff)
                    {
                        row["DeptNo"] = lookUpEditDeptNo.EditValue;
                    }

                    // Read after any account update above, so a newly set account counts toward
                    // the amount and tax type rules.
                    bool isAccNoValue = row["AccNo"].ToString().Length > 0;
                    bool hasChange = false;
                    if (checkEditAmount.Checked)
                    {
                        decimal amount = Convert.ToDecimal(textEditAmount.EditValue);

                        // A positive amount is written only to rows that have an account, and zero
                        // is written to any row; negative amounts are never written, and a row
                        // with no account keeps its amount.
                        if ((amount > 0 && isAccNoValue) || (amount == 0))
                        {
                            if (Convert.ToDecimal(row["Amount"]) != amount)
                            {
                                row["Amount"] = amount;

                                hasChange = true;
                            }
                        }
                    }

                    if (checkEditTaxType.Checked)
                    {
                        // A null editor value becomes DBNull so that the tax type can be cleared;
                        // clearing is allowed on any row, while a non-empty tax type needs an
                        // account.
                        object taxType_DN = lookUpEditTaxType.EditValue ?? DBNull.Value;
                        if ((taxType_DN.ToString().Length > 0 && isAccNoValue) || (taxType_DN.ToString().Length == 0))
                        {
                          // The tax type's classification sets the row's flag: "S" for Supply and
                          // "P" for anything else.
                          var supplyPurchase = "S";
                          if (myDNDA.GetTaxTypeSupplyPurchase(taxType_DN.ToString()) == TaxSupplyPurchase.Supply)
                            supplyPurchase = "S";
                          else
                            supplyPurchase = "P";
                          row["SupplyPurchase"] = supplyPurchase;

                          row["TaxType"] = taxType_DN;
                          hasChange = true;
                        }
                    }

                    // Tax is recalculated only when the amount or the tax type actually changed; a
                    // row with no tax type gets 0.
                    if (hasChange)
                    {
                        decimal taxAmt;
                        taxAmt = 0;
                        if (row["TaxType"].ToString().Length > 0)
                        {
                            decimal amt = Convert.ToDecimal(row["Amount"]);

                            if (taxType == null)
                            {
                                taxType = TaxType.Create(myDBSetting);
                            }

                            // The rate comes from the row's own TaxRate column, which the detail
                            // table's column-changed handler set to the new TaxType's rate.
                            decimal taxRate = Convert.ToDecimal(row["TaxRate"]);
                            // Exclusive tax is amt × rate / 100, and inclusive tax takes the tax
                            // out of the gross amount. For amt 106 at rate 6, exclusive gives 6.36
                            // and inclusive gives 6.36 / 1.06 = 6.00, each rounded by
                            // RoundCurrency.
                            if (!inclusiveTax)
                            {
                                taxAmt = myDN.DecimalSetting.RoundCurrency(amt * taxRate / 100);
                            }
                            else
                            {
                                taxAmt = myDN.DecimalSetting.RoundCurrency(((amt * taxRate) / 100) / (1 + (taxRate / 100)));
                            }
                        }

                        // The row is written only when the recalculated tax differs from its
                        // current value.
                        if (Convert.ToDecimal(row["Tax"]) != taxAmt)
                            row["Tax"] = taxAmt;
                    }

                    if (checkEditDescription.Checked)
                    {
                        // The description is copied to every selected row, including rows that are
                        // knocked off.
                        row["Description"] = textEditDescription.EditValue;
                    }

                    // Commits the row's pending edits before moving to the next selected row.
                    row.EndEdit();
                }
            }            
        }

        private void FormARDNRangeSet_Deactivate(object sender, EventArgs e)
        {
          this.myFormDeactivated = true;
        }

        /// <summary>
        /// Removes the module listener before the form goes away, so the controller no longer calls
        /// SetModuleFeature on a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (myModuleDelegate != null)
                {
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the dialog: OK and Cancel also serve as the Accept and Cancel buttons, the
        /// description editor takes at most 40 characters, and the Load, Activated and Deactivate
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARDNRangeSet));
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
            // FormARDNRangeSet
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormARDNRangeSet";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormARDNRangeSet_Activated);
            this.Deactivate += new System.EventHandler(this.FormARDNRangeSet_Deactivate);
            this.Load += new System.EventHandler(this.FormARDNRangeSet_Load);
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
