/*
 * Lets the user overwrite chosen columns (account, project, department, tax type, amount,
 * description) on every selected detail row of a grid in one step. The constructor seeds the
 * editors from the focused row. Load fills the lookups and applies module and tax-type rules. The
 * OK handler validates the inputs, works out the account currency rate, and writes each ticked
 * field into every selected row, recalculating tax when amount or tax type changed. A flag set on
 * Deactivate makes the next Activated event refresh the lookup lists.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;

using DevExpress.XtraGrid.Views.Grid;

#endregion Using Directives

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public class FormAPCNRangeSet : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        /// <summary>
        /// Source of currency, rate, date, tax mode, decimal rounding and user access rights used
        /// when applying the changes.
        /// </summary>
        private APCNEntity myCN;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Kept so Dispose can unregister the same delegate it added to the module controller in
        /// Load.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Starts false, so the Activated event raised on first show does not repeat the lookup
        /// building done in Load.
        /// </summary>
        private bool myFormDeactivated = false;
        /// <summary>
        /// Used only to ask whether a tax type is supply or purchase when setting the
        /// SupplyPurchase column.
        /// </summary>
        private APCNDataAccess myCNDA;
        private TelroNex.XtraUtils.LookupEditBuilder.TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// The grid must already hold the selection to edit; its focused row supplies the initial
        /// editor values and its selected-row count fills the label.
        /// </summary>
        public FormAPCNRangeSet(APCNEntity cn, GridView grid, CYDETOR.Data.DBSetting dbSetting)
        {
            myCN = cn;
            myGrid = grid;
            myDBSetting = dbSetting;
            myCNDA = APCNDataAccess.Create(myDBSetting);

            myTaxTypeLookupEditBuilder = new TelroNex.XtraUtils.LookupEditBuilder.TaxTypeLookupEditBuilder();

            InitializeComponent();
            this.AfterInitializeComponent();

            // If no row is focused, GetDataRow gives null and the editors keep their empty
            // defaults.
            DataRow row = myGrid.GetDataRow(myGrid.FocusedRowHandle);
            if (row != null)
            {
                this.lookUpEditAccNo.EditValue = row["AccNo"];
                this.lookUpEditProjNo.EditValue = row["ProjNo"];
                this.lookUpEditDeptNo.EditValue = row["DeptNo"];
                this.lookUpEditTaxType.EditValue = row["TaxType"];
                this.textEditAmount.EditValue = row["Amount"];
                this.textEditDescription.EditValue = row["Description"];
            }
            // The label's design-time text is used as a format string with the selected-row count
            // as its first placeholder.
            labelAffectedRows.Text = string.Format(labelAffectedRows.Text, myGrid.SelectedRowsCount);
        }

        #endregion Constructor

        #region Form Loader

        /// <summary>
        /// Listener registration here is paired with the removal in Dispose; SetModuleFeature is
        /// also called once directly so the current state applies before any change notification.
        /// </summary>
        private void FormAPCNRangeSet_Load(object sender, EventArgs e)
        {
            TelroNex.XtraUtils.DefaultLookupEditBuilder defaultBuilder = TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            defaultBuilder.NormalAccountLookupEditBuilder.BuildLookupEdit(this.lookUpEditAccNo.Properties, myDBSetting);
            defaultBuilder.ProjectLookupEditBuilder.BuildLookupEdit(this.lookUpEditProjNo.Properties, myDBSetting);
            defaultBuilder.DepartmentLookupEditBuilder.BuildLookupEdit(this.lookUpEditDeptNo.Properties, myDBSetting);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(this.lookUpEditTaxType.Properties, myDBSetting);

            XtraUtils.FormControlUtil formControlUtil = new XtraUtils.FormControlUtil(myDBSetting);
            formControlUtil.SetupRepositoryItem(this.textEditAmount.Properties, "Currency");

            // Setup feature
            this.SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
            myModuleDelegate = new ModuleControllerListenerDelegate(this.SetModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            bool useTaxTypeInAR = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            bool allowEditTaxType = myCN.IsAllowRunTaxType;
            bool accessTaxType = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.ModuleSetting_Module_AutoTax_ViewEditTaxType.ToString());

            // Tax type editing needs all three: the registry switch, the entity's permission and
            // the user's access right; if any is false both the check box and the lookup stay
            // disabled.
            this.checkEditTaxType.Enabled = (useTaxTypeInAR == true) && (allowEditTaxType == true) && (accessTaxType == true);
            this.lookUpEditTaxType.Enabled = (useTaxTypeInAR == true) && (allowEditTaxType == true) && (accessTaxType == true);
        }

        /// <summary>
        /// Runs only after the form has lost focus, so lists edited in another window are reloaded
        /// before the user picks from them again; the flag is then reset.
        /// </summary>
        private void FormAPCNRangeSet_Activated(object sender, EventArgs e)
        {
            if (myFormDeactivated == false)
            {
                return;
            }
            TelroNex.XtraUtils.DefaultLookupEditBuilder defaultBuilder = TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            defaultBuilder.NormalAccountLookupEditBuilder.Refresh(this.lookUpEditAccNo.Properties);
            defaultBuilder.ProjectLookupEditBuilder.Refresh(this.lookUpEditProjNo.Properties);
            defaultBuilder.DepartmentLookupEditBuilder.Refresh(this.lookUpEditDeptNo.Properties);
            myTaxTypeLookupEditBuilder.Refresh(this.lookUpEditTaxType.Properties);
            myFormDeactivated = false;
        }

        #endregion Form Loader

        #region Private Methods

        /// <summary>
        /// Hides the project and department inputs when those modules are disabled; called on load
        /// and again whenever the controller notifies a change.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            bool visibleProjNo = controller.Project.Enable;
            this.checkEditProjNo.Visible = visibleProjNo;
            this.lookUpEditProjNo.Visible = visibleProjNo;

            bool visibleDeptNo = controller.Department.Enable;
            this.checkEditDeptNo.Visible = visibleDeptNo;
            this.lookUpEditDeptNo.Visible = visibleDeptNo;
        }

        /// <summary>
        /// Returns false after showing a message and focusing the offending control, either when no
        /// column is ticked or when the account is ticked but left empty.
        /// </summary>
        private bool ValidateData()
        {
            if (!checkEditAccNo.Checked && !checkEditProjNo.Checked && !checkEditDeptNo.Checked
                && !checkEditTaxType.Checked && !checkEditAmount.Checked && !checkEditDescription.Checked)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CheckBoxToUpdateColumn));
                checkEditAccNo.Focus();
                return false;
            }

            if (checkEditAccNo.Checked && lookUpEditAccNo.Text.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditAccount));
                lookUpEditAccNo.Focus();
                return false;
            }

            return true;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Setting None cancels the OK result the button carries, so the dialog stays open for
            // correction.
            if (ValidateData() == false)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            int[] rowHandles = myGrid.GetSelectedRows();

            TaxType taxType = null;

            // Starts at one so rows keep a rate of one when the account is not being changed.
            decimal rate = decimal.One;

            // The rate converts from the note's currency to the new account's currency: same
            // currency gives 1, the local currency uses the note's own rate, and any other
            // currency asks for the bank sell rate on the document date.
            if (checkEditAccNo.Checked)
            {
                object newAccNo = this.lookUpEditAccNo.EditValue;
                string newAccCurrency = "";
                // Finds the new account's currency in the account lookup's table; if no row
                // matches, the currency stays an empty string.
                foreach (DataRow newAccRow in TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
                {
                    if (newAccRow["AccNo"].Equals(newAccNo))
                    {
                        newAccCurrency = newAccRow["CurrencyCode"].ToString();
                        break;
                    }
                }
                string currencyCode = myCN.CurrencyCode;
                if (newAccCurrency == currencyCode)
                {
                    rate = decimal.One;
                }
                else if (newAccCurrency == myCN.GeneralSetting.LocalCurrencyCode)
                {
                    rate = myCN.CurrencyRate;
                }
                else
                {
                    // If the rate lookup throws, rate keeps its value of one.
                    try
                    {
                        rate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(currencyCode, newAccCurrency, myCN.DocDate);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            bool inclusiveTax = myCN.InclusiveTax;
            for (int i = 0; i < rowHandles.Length; i++)
            {
                DataRow detailRow = myGrid.GetDataRow(rowHandles[i]);
                if (detailRow != null)
                {
                    // Rows with a knock-off amount above zero keep their project and department
                    // even when those columns are ticked.
                    bool knockOffItems = CYDETOR.Data.Convert.ToDecimal(detailRow["KnockOffAmount"]) > 0; // it is knock off items
                    if (checkEditAccNo.Checked)
                    {
                        detailRow["AccNo"] = this.lookUpEditAccNo.EditValue;
                        if (CYDETOR.Data.Convert.ToDecimal(detailRow["ToAccountRate"]) != rate)
                        {
                            detailRow["ToAccountRate"] = rate;
                        }
                    }
                    if (checkEditProjNo.Checked && (knockOffItems == false))
                    {
                        detailRow["ProjNo"] = this.lookUpEditProjNo.EditValue;
                    }
                    if (checkEditDeptNo.Checked && (knockOffItems == false))
                    {
                        detailRow["DeptNo"] = this.lookUpEditDeptNo.EditValue;
                    }
                    // Read after any account change above, so a newly assigned account already
                    // counts here.
                    bool IsExistAccNo = detailRow["AccNo"].ToString().Length > 0;
                    bool IsEditTaxRelatedField = false;
                    if (checkEditAmount.Checked)
                    {
                        decimal newAmount = CYDETOR.Data.Convert.ToDecimal(this.textEditAmount.EditValue);
                        // A positive amount is written only to rows that have an account; zero is
                        // written to every row; a negative amount is never written. A row whose
                        // amount already equals the new value is left alone and does not trigger a
                        // tax recalculation.
                        if ((newAmount > 0 & IsExistAccNo == true) | (newAmount == 0))
                        {
                            if (CYDETOR.Data.Convert.ToDecimal(detailRow["Amount"]) != newAmount)
                            {
                                detailRow["Amount"] = newAmount;
                                IsEditTaxRelatedField = true;
                            }
                        }
                    }
                    if (checkEditTaxType.Checked)
                    {
                        object newTaxType = this.lookUpEditTaxType.EditValue ?? DBNull.Value;
                        // Same rule as the amount: a non-empty tax type needs an account on the
                        // row, while clearing the tax type applies to every row.
                        if ((newTaxType.ToString().Length > 0 & IsExistAccNo == true) | (newTaxType.ToString().Length == 0))
                        {
                            string sp = "P";
                            // Any tax type that is not reported as supply, including an empty one,
                            // is stored as purchase.
                            if (myCNDA.GetTaxTypeSupplyPurchase(newTaxType.ToString()) == TaxSupplyPurchase.Supply)
                            {
                                sp = "S";
                            }
                            else
                            {
                                sp = "P";
                            }
                            detailRow["SupplyPurchase"] = sp;
                            detailRow["TaxType"] = newTaxType;
                            IsEditTaxRelatedField = true;
                        }
                    }
                    // Tax is recalculated from the row's stored TaxRate, not from the newly chosen
                    // tax type; with no tax type the tax becomes zero.
                    if (IsEditTaxRelatedField == true)
                    {
                        decimal taxAmt;
                        taxAmt = 0;
                        if (detailRow["TaxType"].ToString().Length > 0)
                        {
                            decimal amount = CYDETOR.Data.Convert.ToDecimal(detailRow["Amount"]);
                            if (taxType == null)
                            {
                                taxType = TaxType.Create(myDBSetting);
                            }
                            decimal taxRate = CYDETOR.Data.Convert.ToDecimal(detailRow["TaxRate"]);
                            // For example, amount 106 at rate 6: exclusive tax is 106 × 6 / 100 =
                            // 6.36, while inclusive tax is 106 × 0.06 / 1.06 = 6.00, the tax share
                            // already inside the amount.
                            if (inclusiveTax == false)
                            {
                                taxAmt = myCN.DecimalSetting.RoundCurrency(amount * taxRate / 100);
                            }
                            else
                            {
                                taxAmt = myCN.DecimalSetting.RoundCurrency(amount * taxRate / 100 / (1 + taxRate / 100));
                            }
                        }
                        if (CYDETOR.Data.Convert.ToDecimal(detailRow["Tax"]) != taxAmt)
                        {
                            detailRow["Tax"] = taxAmt;
                        }
                    }

                    if (checkEditDescription.Checked)
                    {
                        detailRow["Description"] = this.textEditDescription.EditValue;
                    }
                    // Commits the row's pending edits so the grid and its data source see all
                    // changes made to this row.
                    detailRow.EndEdit();
                }
            }
        }

        #endregion Private Methods

        /// <summary>
        /// Marks the form so the next Activated event reloads the lookup lists.
        /// </summary>
        private void FormAPCNRangeSet_Deactivate(object sender, System.EventArgs e)
        {
            myFormDeactivated = true;
        }

        /// <summary>
        /// Assigned in the constructor; its selected rows are the rows written to on OK.
        /// </summary>
        private GridView myGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelAffectedRows;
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
        /// Unregisters the module listener before the form goes away; without it the controller
        /// would keep calling SetModuleFeature on a disposed form.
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
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The OK and Cancel buttons carry DialogResult OK and Cancel and are also the form's
        /// accept and cancel buttons, so Enter and Escape close the dialog the same way; the
        /// Activated, Deactivate and Load handlers are wired here.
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
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.okButton;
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
