/*
 * Sets up the cash book entry form. On load it records where the designer placed each optional
 * grid column, then hides or restores columns and panels according to the licensed project,
 * department and multi-currency modules and the tax-type flag. It then creates a saved-layout
 * object for each grid, registers for module and access-right change notices, and applies field
 * formats and tooltips. Lookup editors are built, refreshed and unlinked through builders from
 * DefaultLookupEditBuilder.GetOrCreate(myDBSetting), and myIsCashPayment picks the tax-type and
 * document-number builders. The rest are handlers for events raised by myCashBook: choosing a
 * document number format, confirming tax-code changes and pausing undo capture.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Misc;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;

namespace CYDETOR.TelroNex.GL.CashBook
{
	public partial class FormCashBookEntry : XtraForm
	{
		/// <summary>
		/// Each optional column follows the same pattern: when its feature is off, its current
		/// VisibleIndex is saved in a field and the column is set to -1 (hidden); when the feature
		/// is on, the saved index is written back. For example, if colProjNo sits at index 3 and
		/// Project is disabled, 3 is saved and the column hides; re-enabling puts it back at 3.
		/// ShowInCustomizationForm follows the same flag, so a hidden column cannot be re-added
		/// from the column chooser.
		/// </summary>
		private void SetModuleFeature() {
			ModuleController moduleController = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			//√Project
			if (moduleController.Project.Enable == false) {
				// The position is saved before hiding because -1 carries no position, and the else
				// branch needs this value to put the column back.
				myColProjNoVisibleIndex = this.colProjNo.VisibleIndex;
				this.colProjNo.VisibleIndex = -1;
				myGridColumnBankChargeProjNoVisibleIndex = this.gridColumnBankChargeProjNo.VisibleIndex;
				this.gridColumnBankChargeProjNo.VisibleIndex = -1;
			} else {
				this.colProjNo.VisibleIndex = myColProjNoVisibleIndex;
				this.gridColumnBankChargeProjNo.VisibleIndex = myGridColumnBankChargeProjNoVisibleIndex;
			}
			this.colProjNo.OptionsColumn.ShowInCustomizationForm = moduleController.Project.Enable;
			this.gridColumnBankChargeProjNo.OptionsColumn.ShowInCustomizationForm = moduleController.Project.Enable;
			//√Department
			if (moduleController.Department.Enable == false) {
				myColDeptNoVisibleIndex = this.colDeptNo.VisibleIndex;
				this.colDeptNo.VisibleIndex = -1;
				myGridColumnBankChargeDeptNoVisibleIndex = this.gridColumnBankChargeDeptNo.VisibleIndex;
				this.gridColumnBankChargeDeptNo.VisibleIndex = -1;
			} else {
				this.colDeptNo.VisibleIndex = myColDeptNoVisibleIndex;
				this.gridColumnBankChargeDeptNo.VisibleIndex = myGridColumnBankChargeDeptNoVisibleIndex;
			}
			this.colDeptNo.OptionsColumn.ShowInCustomizationForm = moduleController.Department.Enable;
			this.gridColumnBankChargeDeptNo.OptionsColumn.ShowInCustomizationForm = moduleController.Department.Enable;
			//√AdvTax
			if (this.useTaxType == false) {
				myGridColumnBankChargeTaxTypeVisibleIndex = this.gridColumnBankChargeTaxType.VisibleIndex;
				myGridColumnBankChargeTaxVisibleIndex = this.gridColumnBankChargeTax.VisibleIndex;
				myGridColumnBankChargeTaxRefNoVisibleIndex = this.gridColumnBankChargeTaxRefNo.VisibleIndex;

				this.gridColumnBankChargeTaxType.VisibleIndex = -1;
				this.gridColumnBankChargeTaxRate.VisibleIndex = -1;
				this.gridColumnBankChargeTax.VisibleIndex = -1;
				this.gridColumnBankChargeTaxRefNo.VisibleIndex = -1;

				this.gridColumnBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = false;
				this.gridColumnBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = false;
				this.gridColumnBankChargeTax.OptionsColumn.ShowInCustomizationForm = false;
				this.gridColumnBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = false;
			} else {
				this.gridColumnBankChargeTaxType.VisibleIndex = myGridColumnBankChargeTaxTypeVisibleIndex;
				this.gridColumnBankChargeTax.VisibleIndex = myGridColumnBankChargeTaxVisibleIndex;
				this.gridColumnBankChargeTaxRefNo.VisibleIndex = myGridColumnBankChargeTaxRefNoVisibleIndex;

				// All four tax columns become available in the column chooser again, whatever
				// their visibility.
				this.gridColumnBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = true;
				this.gridColumnBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = true;
				this.gridColumnBankChargeTax.OptionsColumn.ShowInCustomizationForm = true;
				this.gridColumnBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = true;
			}
			//√MC
			if (moduleController.MultiCurrency.Enable == false) {
				myColLocalAmountVisibleIndex = this.colLocalAmount.VisibleIndex;
				myColToAccountRateVisibleIndex = this.colToAccountRate.VisibleIndex;
				myPaymentGridColToBankRateVisibleIndex = this.gridColumnToBankRate.VisibleIndex;
				this.colLocalAmount.VisibleIndex = -1;
				this.colToAccountRate.VisibleIndex = -1;
				this.gridColumnToBankRate.VisibleIndex = -1;
			} else {
				this.colLocalAmount.VisibleIndex = myColLocalAmountVisibleIndex;
				this.colToAccountRate.VisibleIndex = myColToAccountRateVisibleIndex;
				this.gridColumnToBankRate.VisibleIndex = myPaymentGridColToBankRateVisibleIndex;
			}
			// The local tax columns need both multi-currency and tax type. For example, with
			// multi-currency on but useTaxType false, the expression is false and every one of
			// them is hidden and kept out of the chooser. These use Visible rather than
			// VisibleIndex, so no position is saved.
			this.colLocalTax.Visible = moduleController.MultiCurrency.Enable && useTaxType;
			this.colLocalTax.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;
			this.colIGLocalTax.Visible = moduleController.MultiCurrency.Enable && useTaxType;
			this.colIGLocalTax.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;
			this.colLocalTaxAdjustment.Visible = moduleController.MultiCurrency.Enable && useTaxType;
			this.colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;
			this.colIGLocalTaxAdjustment.Visible = moduleController.MultiCurrency.Enable && useTaxType;
			this.colIGLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;
			this.colLocalTaxableAmt.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;
			this.colIGLocalTaxableAmt.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable && useTaxType;
			// The local taxable amount columns above only change chooser availability, not
			// visibility; these three lines do the same for the columns handled in the
			// multi-currency branch.
			this.colLocalAmount.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;
			this.colToAccountRate.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;
			this.gridColumnToBankRate.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;

			// The currency panel and the local-amount footer panel only make sense with
			// multi-currency, so they follow that flag.
			this.panelCurrency.Visible = moduleController.MultiCurrency.Enable;
			this.panelLocalFooter.Visible = moduleController.MultiCurrency.Enable;

			// When called from FormCashBookEntry_Load these layout objects are still null, because
			// they are created after SetModuleFeature returns, so nothing is saved then. On any
			// later call they exist, and the current column arrangement is stored as each grid's
			// default layout.
			if (myPaymentGridLayout != null)
				myPaymentGridLayout.SaveDefaultLayout();

			if (myCashBookDetailGridLayout != null)
				myCashBookDetailGridLayout.SaveDefaultLayout();

			if (myCashBookImportedGoodsDetailGridLayout != null)
				myCashBookImportedGoodsDetailGridLayout.SaveDefaultLayout();
		}

		private void FormCashBookEntry_Load(object sender, EventArgs e) {
			// InitTaxType runs first because SetModuleFeature reads useTaxType.
			InitTaxType();
			// The designer positions are captured here, before SetModuleFeature can set any of
			// them to -1. Otherwise the restore branches would have no real positions to write
			// back.
			myColProjNoVisibleIndex = this.colProjNo.VisibleIndex;
			myColDeptNoVisibleIndex = this.colDeptNo.VisibleIndex;
			myColLocalAmountVisibleIndex = this.colLocalAmount.VisibleIndex;
			myColToAccountRateVisibleIndex = this.colToAccountRate.VisibleIndex;
			myPaymentGridColToBankRateVisibleIndex = this.gridColumnToBankRate.VisibleIndex;
			myGridColumnBankChargeProjNoVisibleIndex = this.gridColumnBankChargeProjNo.VisibleIndex;
			myGridColumnBankChargeDeptNoVisibleIndex = this.gridColumnBankChargeDeptNo.VisibleIndex;
			myGridColumnBankChargeTaxTypeVisibleIndex = this.gridColumnBankChargeTaxType.VisibleIndex;
			myGridColumnBankChargeTaxVisibleIndex = this.gridColumnBankChargeTax.VisibleIndex;
			myGridColumnBankChargeTaxRefNoVisibleIndex = this.gridColumnBankChargeTaxRefNo.VisibleIndex;
			// The layout objects do not exist yet at this point, so SetModuleFeature skips saving
			// default layouts on this first pass.
			SetModuleFeature();

			this.gridColumnPaymentBy.Visible = myShowPaymentBy;
			this.gridColumnFloatDay.Visible = myShowFloatDay;
			// One flag drives three settings in a chained assignment: the withholding tax column's
			// visibility, its chooser availability, and the chooser availability of the
			// withholding tax detail column.
			this.gridColumnWithholdingTax.Visible = this.gridColumnWithholdingTax.OptionsColumn.ShowInCustomizationForm = this.gridColumnWithholdingTaxDetail.OptionsColumn.ShowInCustomizationForm = myShowWithholdingTax;

			// Each layout is keyed by the form's Name and its own grid view, so the payment,
			// detail and imported-goods detail grids keep separate layouts.
			myPaymentGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gridViewPayment);
			myCashBookDetailGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gridViewCashBookDetail);
			myCashBookImportedGoodsDetailGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gridViewCashBookIGDetail);

			// The form registers for later module and access-right changes only after the initial
			// state has been applied. It passes itself as the second argument together with each
			// delegate.
			LicenseControl.ModuleControl.GetOrCreate(myDBSetting).
				ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeature), this);

			myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(InvokeAccessRightChanged), this);

			// Field formats and tooltips are applied last, after column visibility is settled,
			// followed by control state and the currency-rate controls.
			InitFormControls();
			SetControlState();
			SetCurrencyRateReadControl();
		}
		/// <summary>
		/// Each lookup editor is bound to a builder taken from the per-DB-setting default set. The
		/// project and department builders each serve two editors: one for the detail grid and one
		/// for the bank charge grid.
		/// </summary>
		private void SetupLookupEdit() {
			CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx builder;
			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder;
			builder.BuildLookupEdit(this.lookUpEdtCurrencyCode.Properties, myDBSetting);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder;
			builder.BuildLookupEdit(this.repositoryItemLookUpEditPaymentMethod, myDBSetting);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashBookEntryAccountLookupEditBuilder;
			builder.BuildLookupEdit(this.repositoryItemLookUpEditAccNo, myDBSetting);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder;
			builder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, myDBSetting);
			builder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeProjNo, myDBSetting);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder;
			builder.BuildLookupEdit(this.repositoryItemLookUpEditDept, myDBSetting);
			builder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeDeptNo, myDBSetting);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder;
			builder.BuildLookupEdit(this.repositoryItemLookUpEditSalesAgent, myDBSetting);
			
			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder;
			builder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeTaxType, myDBSetting);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder;
			builder.BuildLookupEdit(this.repositoryItemLookUpEditTariffCode, myDBSetting);

			// Both currency-rate builders are created with the text the currency lookup holds when
			// this method runs. RefreshLookupEdit later uses one or the other depending on
			// myIsCashPayment.
			this.mySalesCurrencyRateLookupEditBuilder = new XtraUtils.LookupEditBuilder.SalesCurrencyLookupEditBuilder(this.lookUpEdtCurrencyCode.Text);
			this.myPurchaseCurrencyRateLookupEditBuilder = new XtraUtils.LookupEditBuilder.PurchaseCurrencyLookupEditBuilder(this.lookUpEdtCurrencyCode.Text);
		}

		/// <summary>
		/// Detaches the handlers attached by the builders, using the same builders that built and
		/// refresh each editor. The currency lookup and the document-number format lookup are
		/// null-checked; the repository items are not.
		/// </summary>
		private void UnlinkLookupEditEventHandlers() {
			CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx builder;
			if (this.lookUpEdtCurrencyCode != null) {
				builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder;
				builder.UnlinkEventHandlers(this.lookUpEdtCurrencyCode.Properties);
			}

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder;
			builder.UnlinkEventHandlers(this.repositoryItemLookUpEditPaymentMethod);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashBookEntryAccountLookupEditBuilder;
			builder.UnlinkEventHandlers(this.repositoryItemLookUpEditAccNo);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder;
			builder.UnlinkEventHandlers(this.repositoryItemLookUpEditProjNo);
			builder.UnlinkEventHandlers(this.repositoryItemLookUpEditBankChargeProjNo);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder;
			builder.UnlinkEventHandlers(this.repositoryItemLookUpEditDept);
			builder.UnlinkEventHandlers(this.repositoryItemLookUpEditBankChargeDeptNo);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder;
			builder.UnlinkEventHandlers(this.repositoryItemLookUpEditSalesAgent);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder;
			builder.UnlinkEventHandlers(this.repositoryItemLookUpEditBankChargeTaxType);

			builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder;
			builder.UnlinkEventHandlers(this.repositoryItemLookUpEditTariffCode);

			// A cash payment uses the purchase tax-type builder and the payment document-number
			// builder. Otherwise the supply tax-type and receipt builders are used, the same
			// choice RefreshLookupEdit makes.
			if (this.myIsCashPayment) {
				builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder;
				builder.UnlinkEventHandlers(this.repositoryItemLookUpEditTaxType);

				if (luEdtDocNoFormat != null) {
					builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashPaymentDocNoFormatLookupEditBuilder;
					builder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
				}

			} else {
				builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder;
				builder.UnlinkEventHandlers(this.repositoryItemLookUpEditTaxType);

				if (luEdtDocNoFormat != null) {
					builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashReceiptDocNoFormatLookupEditBuilder;
					builder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
				}
			}
		}
		/// <summary>
		/// Reloads each lookup's data through its builder. The project and department builders
		/// refresh both of their editors in one call.
		/// </summary>
		private void RefreshLookupEdit() {
			try {
				CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx builder;
				builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder;
				builder.Refresh(this.lookUpEdtCurrencyCode.Properties);

				builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder;
				builder.Refresh(this.repositoryItemLookUpEditPaymentMethod);

				builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashBookEntryAccountLookupEditBuilder;
				builder.Refresh(this.repositoryItemLookUpEditAccNo);

				builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder;
				builder.Refresh(this.repositoryItemLookUpEditProjNo, this.repositoryItemLookUpEditBankChargeProjNo);

				builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder;
				builder.Refresh(this.repositoryItemLookUpEditDept, this.repositoryItemLookUpEditBankChargeDeptNo);

				builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder;
				builder.Refresh(this.repositoryItemLookUpEditSalesAgent);

				builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder;
				builder.Refresh(this.repositoryItemLookUpEditBankChargeTaxType);

				builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder;
				builder.Refresh(this.repositoryItemLookUpEditTariffCode);

				// The currency-rate builders are null-checked because they exist only after
				// SetupLookupEdit has run.
				if (this.myIsCashPayment) {
					builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder;
					builder.Refresh(this.repositoryItemLookUpEditTaxType);

					builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashPaymentDocNoFormatLookupEditBuilder;
					builder.Refresh(this.luEdtDocNoFormat.Properties);

					if (this.myPurchaseCurrencyRateLookupEditBuilder != null) {
						this.myPurchaseCurrencyRateLookupEditBuilder.Refresh(this.luEdtCurrencyRate.Properties);
					}
				} else {
					builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder;
					builder.Refresh(this.repositoryItemLookUpEditTaxType);

					builder = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashReceiptDocNoFormatLookupEditBuilder;
					builder.Refresh(this.luEdtDocNoFormat.Properties);

					if (this.mySalesCurrencyRateLookupEditBuilder != null) {
						this.mySalesCurrencyRateLookupEditBuilder.Refresh(this.luEdtCurrencyRate.Properties);
					}
				}

			} catch (CYDETOR.Data.DataAccessException ex) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Registers each field name with a format kind such as Date, Currency, CurrencyRate,
		/// Percent or Integer. InitControls(this) then applies these to the form's controls, so a
		/// new amount or rate field needs an entry here to get the matching format.
		/// </summary>
		private void InitFormControls() {
			var util = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);

			util.AddField("DocDate", "Date");
			util.AddField("RCHQDate", "Date2");
			util.AddField("CurrencyRate", "CurrencyRate");
			util.AddField("ToTaxCurrencyRate", "CurrencyRate");
			util.AddField("ToBankRate", "CurrencyRate");
			util.AddField("FloatDay", "Integer");
			util.AddField("BankCharge", "Currency");
			util.AddField("BankChargeTaxRate", "Percent");
			util.AddField("BankChargeTax", "Currency");
			util.AddField("PaymentAmt", "Currency");
			util.AddField("ToAccountRate", "CurrencyRate");
			util.AddField("Amount", "Currency");
			util.AddField("AmountExTax", "Currency");
			util.AddField("AmountWithTax", "Currency");
			util.AddField("LocalAmount", "Currency");
			util.AddField("RCHQAmount", "Currency");
			util.AddField("TotalExTax", "Currency");
			util.AddField("Tax", "Currency");
			util.AddField("TaxAdjustment", "Currency");
			util.AddField("LocalTaxAdjustment", "Currency");
			util.AddField("ExTax", "Currency");
			util.AddField("TaxableAmt", "Currency");
			util.AddField("NetTotal", "Currency");
			util.AddField("LocalTotalExTax", "Currency");
			util.AddField("LocalTax", "Currency");
			util.AddField("LocalExTax", "Currency");
			util.AddField("LocalNetTotal", "Currency");
			util.AddField("LocalTaxableAmt", "Currency");
			util.AddField("TaxCurrencyTax", "Currency");
			util.AddField("TaxCurrencyTaxableAmt", "Currency");
			util.AddField("TotalPayment", "Currency");
			util.AddField("TaxableAmt", "Currency");
			//Paid Invoice
			util.AddField("PBDocDate", "Date");
			util.AddField("PBCurrencyRate", "CurrencyRate");
			util.AddField("PBDtlSubTotal", "Currency");
			util.AddField("PBDtlLocalSubTotal", "Currency");
			util.AddField("TaxRate", "Percent");
			util.AddField("TaxBillDate", "Date");

			//Withholding Tax
			util.AddField("WithholdingTax", "Currency");

			util.InitControls(this);

			// Button tooltips come from Localizer so they follow the current UI language.
			sbtnPaymentUndo.ToolTip = Localizer.GetString(BaseStringId.Undo_Text);
			sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Add_Text);
			sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.InsertBefore_Text);
			sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Delete_Text);
			sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Up_Text);
			sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Down_Text);
			sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Undo_Text);
			sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.SelectAll_Text);
			sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.RangeSet_Text);

			sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Save_Text);
			sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.SavePreview_Text);
			sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.SavePrint_Text);
			sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Cancel_Text);
		}
		/// <summary>
		/// Connects myCashBook's events to this form's handlers: document number format, two
		/// tax-code confirmations, and pausing and resuming undo.
		/// </summary>
		private void InitDelegate() {
			this.myCashBook.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
			this.myCashBook.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
			this.myCashBook.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);
			this.myCashBook.PauseUndoEvent += new CYDETOR.Application.PauseUndoDelegate(this.PauseUndo);
			this.myCashBook.ResumeUndoEvent += new CYDETOR.Application.ResumeUndo2Delegate(this.ResumeUndo);

			// The Command-level confirmation handler is added only when the Command reports none
			// already attached, which avoids a second subscription of the same handler.
			if (!this.myCashBook.Command.IsConfirmChangeTaxTransFormEventExist())
				this.myCashBook.Command.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
		}

		/// <summary>
		/// Selects the given format name in the document-number lookup, but only if that name
		/// exists in the lookup's DataTable and differs from the current text. A null data source
		/// leaves the lookup unchanged.
		/// </summary>
		private void SetDocNoFormatName(string docNoFormatName) {
			DataTable dtSource = (DataTable)this.luEdtDocNoFormat.Properties.DataSource;

			if (dtSource == null)
				return;

			// With a primary key, Rows.Find locates the name by key. Without one, the code falls
			// back to a Select filter on the Name column, with the value passed through
			// StringHelper.ToSingleQuoteString before it is placed inside the quotes.
			if (dtSource.PrimaryKey.Length > 0) {
				if (dtSource.Rows.Find(docNoFormatName) != null && this.luEdtDocNoFormat.Text != docNoFormatName)
					this.luEdtDocNoFormat.EditValue = docNoFormatName;
			} else {
				DataRow[] rows = dtSource.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'");
				if (rows.Length > 0 && this.luEdtDocNoFormat.Text != docNoFormatName)
					this.luEdtDocNoFormat.EditValue = docNoFormatName;
			}
		}
		/// <summary>
		/// Shows a localized yes/no prompt and returns the user's answer, which myCashBook uses to
		/// decide whether to apply the default tax logic.
		/// </summary>
		private bool ConfirmApplyDefaultTaxCode() {
			return CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(CashBookStringId.ConfirmMessage_ApplyDefaultTaxLogic));
		}
		/// <summary>
		/// The message depends on isCapitalGoodsTaxCode. When true, it asks about applying a
		/// capital-goods tax code to a normal account; when false, a normal tax code to a
		/// capital-goods account. Both messages take taxCode and accNo, and the initial true is
		/// always overwritten by the user's answer.
		/// </summary>
		private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode) {
			bool Yes = true;
			if (isCapitalGoodsTaxCode) {
				Yes = CYDETOR.Application.AppMessage.ShowConfirmMessage(
					Localizer.GetString(CashBookStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount, taxCode, accNo));
			} else {
				Yes = CYDETOR.Application.AppMessage.ShowConfirmMessage(
					Localizer.GetString(CashBookStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount, taxCode, accNo));
			}
			return Yes;
		}
		/// <summary>
		/// Pauses capture on the master, detail and payment-detail undo recorders, skipping any
		/// that is null. This lets myCashBook make changes without each one being recorded as a
		/// separate undo step.
		/// </summary>
		private void PauseUndo() {
			if (this.myMasterRecordUndo != null)
				this.myMasterRecordUndo.PauseCapture();
			if (this.myDetailRecordUndo != null)
				this.myDetailRecordUndo.PauseCapture();
			if (this.myPaymentDetailRecordUndo != null)
				this.myPaymentDetailRecordUndo.PauseCapture();
		}
	}
}
