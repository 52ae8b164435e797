/*
 * Sets up the cash book entry form and keeps its grids, lookups and events in step with the
 * settings of the current database. On load it records each switchable grid column's design-time
 * position and hides or restores columns and panels according to the module switches and the
 * tax-type flag. It then creates a layout saver per grid, subscribes to module and access-right
 * changes, and applies field formats and tooltips. Lookup editors are bound, refreshed and unbound
 * through shared builders, and `myIsCashPayment` picks purchase or supply tax types and payment or
 * receipt number formats. Handlers on `myCashBook` are attached by `InitDelegate` and removed by
 * `UnlinkDelegate`.
 */
#region Using Directives

using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Invoicing;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

#endregion Using Directives

namespace CYDETOR.TelroNex.GL.CashBook {
    public partial class FormCashBookEntry : DevExpress.XtraEditors.XtraForm {

        #region ModuleControl Related

        /// <summary>
        /// Hides a column by setting `VisibleIndex` to -1 and shows it again by writing back the
        /// index kept in a matching `my...VisibleIndex` field. On the hide path it first saves the
        /// column's current index, so a later enable puts the column back where it was. For
        /// example, if `colProjNo` sits at index 3 and Project is turned off, 3 is stored and the
        /// column gets -1. When Project is turned back on, `colProjNo` returns to index 3.
        /// </summary>
        private void SetModuleFeature() {
            // The builder is fetched per database setting, so every module flag read below comes
            // from the settings of `myDBSetting`.
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            if (!moduleController.Project.Enable) {
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                colProjNo.VisibleIndex = -1;

                myGridColumnBankChargeProjNoVisibleIndex = gridColumnBankChargeProjNo.VisibleIndex;
                gridColumnBankChargeProjNo.VisibleIndex = -1;
            }
            else {
                colProjNo.VisibleIndex = myColProjNoVisibleIndex;

                gridColumnBankChargeProjNo.VisibleIndex = myGridColumnBankChargeProjNoVisibleIndex;
            }
            // The customization flag follows the module switch, so while the module is off the
            // user cannot bring the column back from the grid's column chooser.
            colProjNo.OptionsColumn.ShowInCustomizationForm = moduleController.Project.Enable;
            gridColumnBankChargeProjNo.OptionsColumn.ShowInCustomizationForm = moduleController.Project.Enable;

            if (!moduleController.Department.Enable) {
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                colDeptNo.VisibleIndex = -1;

                myGridColumnBankChargeDeptNoVisibleIndex = gridColumnBankChargeDeptNo.VisibleIndex;
                gridColumnBankChargeDeptNo.VisibleIndex = -1;
            }
            else {
                colDeptNo.VisibleIndex = myColDeptNoVisibleIndex;

                gridColumnBankChargeDeptNo.VisibleIndex = myGridColumnBankChargeDeptNoVisibleIndex;
            }
            colDeptNo.OptionsColumn.ShowInCustomizationForm = moduleController.Department.Enable;
            gridColumnBankChargeDeptNo.OptionsColumn.ShowInCustomizationForm = moduleController.Department.Enable;

            // Four bank charge tax columns are hidden when `useTaxType` is false, but only three
            // of their indexes are saved. In the else branch the tax rate column gets back only
            // its chooser flag and is given no position.
            if (!useTaxType) {
                myGridColumnBankChargeTaxTypeVisibleIndex = gridColumnBankChargeTaxType.VisibleIndex;
                myGridColumnBankChargeTaxVisibleIndex = gridColumnBankChargeTax.VisibleIndex;
                myGridColumnBankChargeTaxRefNoVisibleIndex = gridColumnBankChargeTaxRefNo.VisibleIndex;

                gridColumnBankChargeTaxType.VisibleIndex = -1;
                gridColumnBankChargeTaxRate.VisibleIndex = -1;
                gridColumnBankChargeTax.VisibleIndex = -1;
                gridColumnBankChargeTaxRefNo.VisibleIndex = -1;

                gridColumnBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = false;
                gridColumnBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = false;
                gridColumnBankChargeTax.OptionsColumn.ShowInCustomizationForm = false;
                gridColumnBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else {
                gridColumnBankChargeTaxType.VisibleIndex = myGridColumnBankChargeTaxTypeVisibleIndex;
                gridColumnBankChargeTax.VisibleIndex = myGridColumnBankChargeTaxVisibleIndex;
                gridColumnBankChargeTaxRefNo.VisibleIndex = myGridColumnBankChargeTaxRefNoVisibleIndex;

                gridColumnBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnBankChargeTax.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = true;
            }

            // The local amount, account rate and bank rate columns are shown only under
            // multi-currency, with the same save-then-hide pattern as above.
            if (!moduleController.MultiCurrency.Enable) {
                myColLocalAmountVisibleIndex = colLocalAmount.VisibleIndex;
                myColToAccountRateVisibleIndex = colToAccountRate.VisibleIndex;
                myPaymentGridColToBankRateVisibleIndex = gridColumnToBankRate.VisibleIndex;

                colLocalAmount.VisibleIndex = -1;
                colToAccountRate.VisibleIndex = -1;
                gridColumnToBankRate.VisibleIndex = -1;
            }
            else {
                colLocalAmount.VisibleIndex = myColLocalAmountVisibleIndex;
                colToAccountRate.VisibleIndex = myColToAccountRateVisibleIndex;
                gridColumnToBankRate.VisibleIndex = myPaymentGridColToBankRateVisibleIndex;
            }

            // The local tax columns use `Visible` rather than a saved index and need both
            // switches. For example, with multi-currency on and `useTaxType` false they stay
            // hidden. The two taxable-amount columns only have their chooser flag set here, so
            // their visibility is left as it is.
            colLocalTax.Visible = moduleController.MultiCurrency.Enable && useTaxType;
            colLocalTax.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;
            colIGLocalTax.Visible = moduleController.MultiCurrency.Enable && useTaxType;
            colIGLocalTax.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;
            colLocalTaxAdjustment.Visible = moduleController.MultiCurrency.Enable && useTaxType;
            colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;
            colIGLocalTaxAdjustment.Visible = moduleController.MultiCurrency.Enable && useTaxType;
            colIGLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;
            colLocalTaxableAmt.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;
            colIGLocalTaxableAmt.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;

            colLocalAmount.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;
            colToAccountRate.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;
            gridColumnToBankRate.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;

            // The currency panel and the local-currency footer panel are shown only when
            // multi-currency is enabled.
            panelCurrency.Visible = moduleController.MultiCurrency.Enable;
            panelLocalFooter.Visible = moduleController.MultiCurrency.Enable;

            // The default layouts are saved after the column changes, so a layout reset reflects
            // the current module state. During form load these savers are still null at this
            // point, because they are created after the first call, so this step is skipped then.
            if (myPaymentGridLayout != null) myPaymentGridLayout.SaveDefaultLayout();
            if (myCashBookDetailGridLayout != null) myCashBookDetailGridLayout.SaveDefaultLayout();
            if (myCashBookImportedGoodsDetailGridLayout != null) myCashBookImportedGoodsDetailGridLayout.SaveDefaultLayout();
        }

        #endregion ModuleControl Related

        /// <summary>
        /// `InitTaxType` runs before `SetModuleFeature`, which reads `useTaxType`. The column
        /// indexes are captured before any column is hidden, and `InitFormControls` comes after the
        /// grids are configured.
        /// </summary>
        private void FormCashBookEntry_Load(object sender, EventArgs e) {
            InitTaxType();
            // These reads take the designer's column positions. Without them, the restore branches
            // of `SetModuleFeature` would write back default field values instead of the real
            // positions.
            myColProjNoVisibleIndex = colProjNo.VisibleIndex;
            myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
            myColLocalAmountVisibleIndex = colLocalAmount.VisibleIndex;
            myColToAccountRateVisibleIndex = colToAccountRate.VisibleIndex;
            myPaymentGridColToBankRateVisibleIndex = gridColumnToBankRate.VisibleIndex;
            myGridColumnBankChargeProjNoVisibleIndex = gridColumnBankChargeProjNo.VisibleIndex;
            myGridColumnBankChargeDeptNoVisibleIndex = gridColumnBankChargeDeptNo.VisibleIndex;
            myGridColumnBankChargeTaxTypeVisibleIndex = gridColumnBankChargeTaxType.VisibleIndex;
            myGridColumnBankChargeTaxVisibleIndex = gridColumnBankChargeTax.VisibleIndex;
            myGridColumnBankChargeTaxRefNoVisibleIndex = gridColumnBankChargeTaxRefNo.VisibleIndex;
            SetModuleFeature();

            // These columns follow form-level options rather than module switches, and their
            // indexes are not saved.
            gridColumnPaymentBy.Visible = myShowPaymentBy;
            gridColumnFloatDay.Visible = myShowFloatDay;
            // The chained assignment writes `myShowWithholdingTax` to the column's `Visible` flag,
            // to its chooser flag, and to the detail column's chooser flag.
            gridColumnWithholdingTax.Visible = gridColumnWithholdingTax.OptionsColumn.ShowInCustomizationForm
                = gridColumnWithholdingTaxDetail.OptionsColumn.ShowInCustomizationForm = myShowWithholdingTax;

            // Each grid view gets its own layout saver, keyed by the form name and that view.
            // `SetModuleFeature` saves default layouts through these savers.
            myPaymentGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gridViewPayment);
            myCashBookDetailGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gridViewCashBookDetail);
            myCashBookImportedGoodsDetailGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gridViewCashBookIGDetail);

            // Registers `InvokeModuleFeature` on the shared module controller, with the form
            // passed as the second argument. Later module changes can then reach this form after
            // load.
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(
                new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);

            // Access-right changes for the current user are routed to `InvokeAccessRightChanged`
            // in the same way.
            myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(this.InvokeAccessRightChanged), this);

            InitFormControls();
            SetControlState();
            SetCurrencyRateReadControl();
        }

        /// <summary>
        /// Binds each lookup editor through the builder set shared for `myDBSetting`. The project
        /// and department builders each bind two repository items: one for the detail grid and one
        /// for the bank charge grid. `UnlinkLookupEditEventHandlers` must unbind the same items
        /// from the same builders.
        /// </summary>
        private void SetupLookupEdit() {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(lookUpEdtCurrencyCode.Properties, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.BuildLookupEdit(
                repositoryItemLookUpEditPaymentMethod, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashBookEntryAccountLookupEditBuilder.BuildLookupEdit(
                this.repositoryItemLookUpEditAccNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(
                this.repositoryItemLookUpEditProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(
                this.repositoryItemLookUpEditBankChargeProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(
                 this.repositoryItemLookUpEditDept, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(
                 this.repositoryItemLookUpEditBankChargeDeptNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.BuildLookupEdit(
                repositoryItemLookUpEditSalesAgent, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(
                this.repositoryItemLookUpEditBankChargeTaxType, myDBSetting);

            // Both currency-rate builders are made from the currency code text as it stands after
            // the currency lookup is bound. `RefreshLookupEdit` uses only one of them, chosen by
            // `myIsCashPayment`.
            mySalesCurrencyRateLookupEditBuilder = new SalesCurrencyLookupEditBuilder(lookUpEdtCurrencyCode.Text);
            myPurchaseCurrencyRateLookupEditBuilder = new PurchaseCurrencyLookupEditBuilder(lookUpEdtCurrencyCode.Text);
        }

        /// <summary>
        /// Mirrors the binding with `UnlinkEventHandlers` calls on the same shared builders. The
        /// currency and number-format editors are null-checked before use, while the repository
        /// items are used directly.
        /// </summary>
        private void UnlinkLookupEditEventHandlers() {
            if (lookUpEdtCurrencyCode != null) {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.UnlinkEventHandlers(lookUpEdtCurrencyCode.Properties);
            }

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.UnlinkEventHandlers(
                repositoryItemLookUpEditPaymentMethod);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashBookEntryAccountLookupEditBuilder.UnlinkEventHandlers(
                this.repositoryItemLookUpEditAccNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(
                this.repositoryItemLookUpEditProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(
                this.repositoryItemLookUpEditBankChargeProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(
                 this.repositoryItemLookUpEditDept);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(
                 this.repositoryItemLookUpEditBankChargeDeptNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.UnlinkEventHandlers(
                repositoryItemLookUpEditSalesAgent);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(
                this.repositoryItemLookUpEditBankChargeTaxType);

            // A cash payment uses the purchase tax-type builder and the cash payment number-format
            // builder; otherwise the supply and receipt builders are used. The unlink has to go
            // through the builder that matches the form's mode.
            if (myIsCashPayment) {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(
                    this.repositoryItemLookUpEditTaxType);

                if (luEdtDocNoFormat != null) {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashPaymentDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);
                }
            }
            else {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(
                    this.repositoryItemLookUpEditTaxType);

                if (luEdtDocNoFormat != null) {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashReceiptDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);
                }
            }
        }

        /// <summary>
        /// Reloads the data of every bound lookup. Project and department each refresh both of
        /// their repository items in one array call. Only `DataAccessException` is caught and shown
        /// as an error message; any other exception propagates to the caller.
        /// </summary>
        private void RefreshLookupEdit() {
            try {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEdtCurrencyCode.Properties);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.Refresh(
                    repositoryItemLookUpEditPaymentMethod);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashBookEntryAccountLookupEditBuilder.Refresh(this.repositoryItemLookUpEditAccNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] {
                    this.repositoryItemLookUpEditProjNo, this.repositoryItemLookUpEditBankChargeProjNo});
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] {
                    this.repositoryItemLookUpEditDept, this.repositoryItemLookUpEditBankChargeDeptNo});
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.Refresh(
                    repositoryItemLookUpEditSalesAgent);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(this.repositoryItemLookUpEditBankChargeTaxType);

                if (myIsCashPayment) {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTaxType);

                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashPaymentDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);

                    // The currency-rate builders are set only in `SetupLookupEdit`, so they are
                    // null-checked here in case that has not run.
                    if (myPurchaseCurrencyRateLookupEditBuilder != null) {
                        myPurchaseCurrencyRateLookupEditBuilder.Refresh(luEdtCurrencyRate.Properties);
                    }
                }
                else {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTaxType);

                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashReceiptDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);

                    if (mySalesCurrencyRateLookupEditBuilder != null) {
                        mySalesCurrencyRateLookupEditBuilder.Refresh(luEdtCurrencyRate.Properties);
                    }
                }
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Registers a display format kind for each named data field, then applies all of them to
        /// the form's controls in one pass.
        /// </summary>
        private void InitFormControls() {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);

            // Each pair maps a field name to a format kind such as "Date", "Currency",
            // "CurrencyRate", "Percent" or "Integer".
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("RCHQDate", "Date2");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToBankRate", "CurrencyRate");
            formControlUtil.AddField("FloatDay", "Integer");
            formControlUtil.AddField("BankCharge", "Currency");
            formControlUtil.AddField("BankChargeTaxRate", "Percent");
            formControlUtil.AddField("BankChargeTax", "Currency");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("ToAccountRate", "CurrencyRate");

            formControlUtil.AddField("Amount", "Currency");
            formControlUtil.AddField("AmountExTax", "Currency");
            formControlUtil.AddField("AmountWithTax", "Currency");
            formControlUtil.AddField("LocalAmount", "Currency");
            formControlUtil.AddField("RCHQAmount", "Currency");

            formControlUtil.AddField("TotalExTax", "Currency");
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("TaxAdjustment", "Currency");
            formControlUtil.AddField("LocalTaxAdjustment", "Currency");
            formControlUtil.AddField("ExTax", "Currency");
            formControlUtil.AddField("TaxableAmt", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");

            formControlUtil.AddField("LocalTotalExTax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("LocalExTax", "Currency");
            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("LocalTaxableAmt", "Currency");

            formControlUtil.AddField("TaxCurrencyTax", "Currency");
            formControlUtil.AddField("TaxCurrencyTaxableAmt", "Currency");

            formControlUtil.AddField("TotalPayment", "Currency");
            formControlUtil.AddField("TaxableAmt", "Currency");

            formControlUtil.AddField("PBDocDate", "Date");
            formControlUtil.AddField("PBCurrencyRate", "CurrencyRate");
            formControlUtil.AddField("PBDtlSubTotal", "Currency");
            formControlUtil.AddField("PBDtlLocalSubTotal", "Currency");
            formControlUtil.AddField("TaxRate", "Percent");
            formControlUtil.AddField("TaxBillDate", "Date");
            formControlUtil.AddField("WithholdingTax", "Currency");

            // Must follow every `AddField` call; a field added after this line would not be
            // applied by this call.
            formControlUtil.InitControls(this);

            #region Set Tooltip

            // Tooltip texts come from `Localizer`, so they follow the current language.
            sbtnPaymentUndo.ToolTip = Localizer.GetString(BaseStringId.Undo);
            sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Add);
            sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.InsertBefore);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Delete);
            sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Up);
            sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Down);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Undo);
            sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.SelectAll);
            sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.RangeSet);

            sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Save);
            sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.SavePreview);
            sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.SavePrint);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Cancel);

            #endregion Set Tooltip
        }

        /// <summary>
        /// Attaches this form's handlers to `myCashBook`'s events. The three handlers attached
        /// first are removed again by `UnlinkDelegate`.
        /// </summary>
        private void InitDelegate() {
            myCashBook.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myCashBook.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            myCashBook.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);

            // The tax-transaction confirm handler is a shared static method, so it is added only
            // when none is registered yet. This keeps repeated calls from stacking copies, and
            // `UnlinkDelegate` does not remove it.
            if (!myCashBook.Command.IsConfirmChangeTaxTransFormEventExist()) {
                myCashBook.Command.ConfirmChangeTaxTransFormEvent +=
                    new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
            }
        }

        /// <summary>
        /// Selects a document number format by name, but only when that name exists in the lookup's
        /// data table and differs from the text already shown. If the lookup has no data source,
        /// nothing happens.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName) {
            DataTable dt = (DataTable)luEdtDocNoFormat.Properties.DataSource;
            if (dt == null)
                return;

            // When the table has a primary key, `Rows.Find` looks the name up by key. Passing one
            // value there expects a single-column key.
            if (dt.PrimaryKey.Length > 0) {
                if (dt.Rows.Find(docNoFormatName) != null) // DocNoFormat Exists
                    if (luEdtDocNoFormat.Text != docNoFormatName)
                        luEdtDocNoFormat.EditValue = docNoFormatName;
            }
            else  {
			// Without a key, a `Select` filter on the `Name` column is used, with the name passed
			// through `StringHelper.ToSingleQuoteString` before it goes into the quoted filter
			// text.
			if (dt.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length > 0)  // DocNoFormat Exists
                    if (luEdtDocNoFormat.Text != docNoFormatName)
                        luEdtDocNoFormat.EditValue = docNoFormatName;
			}
        }

        /// <summary>
        /// Returns the user's answer to the localized confirmation, which `myCashBook` gets back
        /// through `ConfirmApplyDefaultTaxCodeEvent`.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode() {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(CashBookStringId.ConfirmMessage_ApplyDefaultTaxLogic));
        }

        /// <summary>
        /// Chooses one of two localized confirmation texts by `isCapitalGoodsTaxCode`, fills in the
        /// tax code and account number, and returns the user's yes/no answer. The starting value of
        /// true is always overwritten by one of the two branches.
        /// </summary>
        private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode) {
            bool confirmApply = true;

            if (isCapitalGoodsTaxCode) {
                confirmApply = AppMessage.ShowConfirmMessage(Localizer.GetString(CashBookStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount, taxCode, accNo));
            }
            else {
                confirmApply = AppMessage.ShowConfirmMessage(Localizer.GetString(CashBookStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount, taxCode, accNo));
            }

            return confirmApply;
        }

        /// <summary>
        /// Each `-=` builds a new delegate for the same target and method. Delegate equality lets
        /// it remove the handler that `InitDelegate` added.
        /// </summary>
        private void UnlinkDelegate() {
            myCashBook.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myCashBook.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            myCashBook.ConfirmApplyCapitalGoodsTaxCodeEvent -= new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);
        }

        /// <summary>
        /// Puts the input focus on `mruEditDealWith`.
        /// </summary>
        private void FocusFirstControl() {
            mruEditDealWith.Focus();
        }
    }
}
