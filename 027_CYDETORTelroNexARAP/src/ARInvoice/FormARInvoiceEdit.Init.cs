/*
 * Prepares the AR invoice edit form when it opens. InitForm builds the lookup editors through
 * InitLookupEdits, binds and formats the controls, then sets visibility, captions and edit rights.
 * These depend on the form action, the invoice's state, registry settings and the user's access
 * rights. SwitchFormMode toggles between view mode (mode 1) and edit mode, then re-aligns the
 * bottom buttons through AdjustBottomButtons. InitForm uses myInvoice, myDBSetting and
 * myFormAction throughout, so they must be set before it runs. Any exception during setup shows
 * the message, sets the dialog result to Abort and closes the form.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Controls;
using MRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper;

namespace CYDETOR.TelroNex.ARAP.ARInvoice {
	public partial class FormARInvoiceEdit : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Order matters here: InitLookupEdits fills the journal type lookup before the new-invoice
		/// step further down reads that lookup's DataSource as a DataTable.
		/// </summary>
		private void InitForm() {
			try {
				this.Tag = new FormARInvoiceEdit.MyFilterOption();
				lookUpEditDocNoFormat.EditValue = null;
				// Stores the columns' visible positions as they stand before the grid layout and
				// settings below are applied.
				myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
				myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
				myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
				textEditDocNo.EditValueChanged += new EventHandler(textEditDocNo_EditValueChanged);
				myMRUHelper = MRUHelper.Create(myDBSetting, 100, this.textEditDescription.Properties);
				InitLookupEdits();
				BindDataControls();
				// Maps each bound field name to a display format name; InitControls then applies
				// those formats to the matching controls on this form.
				FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
				formControlUtil.AddField("CurrencyRate", "CurrencyRate");
				formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
				formControlUtil.AddField("ToAccountRate", "CurrencyRate");
				formControlUtil.AddField("DocDate", "Date2");
				formControlUtil.AddField("DueDate", "Date2");
				formControlUtil.AddField("Amount", "Currency");
				formControlUtil.AddField("TaxableAmt", "Currency");
				formControlUtil.AddField("Tax", "Currency");
				formControlUtil.AddField("Total2", "Currency");
				formControlUtil.AddField("Tax", "Currency");
				formControlUtil.AddField("NetTotal", "Currency");
				formControlUtil.AddField("LocalTotal2", "Currency");
				formControlUtil.AddField("LocalTax", "Currency");
				formControlUtil.AddField("TaxCurrencyTax", "Currency");
				formControlUtil.AddField("LocalNetTotal", "Currency");
				formControlUtil.AddField("Outstanding", "Currency");
				formControlUtil.AddField("TaxAdjustment", "Currency");
				formControlUtil.AddField("LocalTaxAdjustment", "Currency");
				formControlUtil.AddField("TaxableAmt", "Currency");
				formControlUtil.AddField("LocalTaxableAmt", "Currency");
				formControlUtil.AddField("TaxCurrencyTaxableAmt", "Currency");
				formControlUtil.AddField("TaxRate", "Percent");
				formControlUtil.InitControls(this);
				// A new invoice loads its saved form settings, while View goes straight into view
				// mode with Close as the Escape-key button.
				if (myFormAction == ARInvoiceFormAction.New) {
					checkEditAfterSave.Visible = myEditOption.ShowProceedNewInvoice;
					FormSettings.Load("FormARInvoiceEdit.setting", this, false);
				}
				else if (myFormAction == ARInvoiceFormAction.View) {
					SwitchFormMode(1);
					this.CancelButton = sbtnClose;
				}
				// Outside view mode, the document number is editable only with the
				// AR_IV_EDIT_DOCNO right.
				if (myFormAction != ARInvoiceFormAction.View) {
					textEditDocNo.Enabled = myInvoice.UserAuthentication.AccessRight.IsAccessible("AR_IV_EDIT_DOCNO", false);
				}
				// Once any payment is recorded against the invoice, the debtor and currency rate
				// are locked.
				if (myInvoice.PaymentAmt > decimal.Zero) {
					lookUpEditDebtorCode.Enabled = false;
					textEditCurrencyRate.Enabled = false;
					lookUpEditCurrencyRate.Enabled = false;
				}
				// A cancelled invoice reuses the cancel button as an uncancel action.
				if (myInvoice.Cancelled) {
					sbtnCancelDoc.Text = Localizer.GetString(ARAPStringId.Code_UncancelDocument);
				}
				// A past invoice takes precedence over a YTD invoice; the label is hidden when
				// neither applies.
				if (myInvoice.IsPastInvoice) {
					labelPastInvoice.Text = Localizer.GetString(ARAPStringId.Code_PastInvoice);
					labelPastInvoice.Visible = true;
				}
				else if (myInvoice.IsYTDInvoice) {
					labelPastInvoice.Text = Localizer.GetString(ARAPStringId.Code_YTDInvoice);
					labelPastInvoice.Visible = true;
				}
				else {
					labelPastInvoice.Visible = false;
				}
				labelCancelled.Visible = myInvoice.Cancelled;
				myPosPostingKey = POSHelper.GetPosPostingDocumentKey(myDBSetting, "RI", myInvoice.DocKey);
				// Because && binds tighter than ||, the button shows for a non-new invoice with a
				// source type, or for any invoice with a positive POS posting key, including a new
				// one.
				viewSourceButton.Visible = myFormAction != ARInvoiceFormAction.New && myInvoice.SourceType.Length > 0 || myPosPostingKey > 0L;
				lookUpEditDocNoFormat.Visible = (myFormAction == ARInvoiceFormAction.New && myInvoice.UserAuthentication.AccessRight.IsAccessible("AR_IV_EDIT_DOCNO", false));
				SetWindowCaption();
				// Applies the current module features now and registers SetModuleFeature as a
				// listener so later module changes re-run it; the delegate is kept in a field.
				SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
				myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
				ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
				DBRegistry dBRegistry = DBRegistry.Create(myDBSetting);
				// The registry's tax display name feeds the captions below; for example a name of
				// "VAT" gives "VAT Adjustment" and "Local VAT Adjustment".
				string theDisText = dBRegistry.GetString(new TaxTypeDisplayName());
				lblTaxDateDisplay.Visible = myInvoice.TaxDate.HasValue;
				if (myInvoice.TaxDate.HasValue) {
					lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, theDisText, myInvoice.TaxDate.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
				}
				gridColumnTax.Caption = theDisText;
				gridColumnTaxType.Caption = Localizer.GetString(ARAPStringId.Code_Type, theDisText);
				gridColumnTaxRate.Caption = Localizer.GetString(ARAPStringId.Code_Rate, theDisText);
				gridColumnTaxAdjustment.Caption = theDisText + " Adjustment";
				gridColumnLocalTaxAdjustment.Caption = string.Format("Local {0} Adjustment", theDisText);
				gridColumnTaxExportCountry.Caption = theDisText + " Export Country";
				gridColumnTaxPermitNo.Caption = theDisText + " Permit No.";
				labelOfTax.Text = theDisText + " :";
				labelOfLocalTax.Text = Localizer.GetString(ARAPStringId.Code_Local, labelOfTax.Text);
				labelToTaxCurrency.Text = Localizer.GetString(ARAPStringId.TaxCurrency, theDisText) + " :";
				labelToTaxCurrencyRate.Text = Localizer.GetString(ARAPStringId.TaxCurrencyRate, theDisText) + " :";
				bool useTaxType = dBRegistry.GetBoolean(new UseTaxType());
				string registryTaxBaseCurrency = dBRegistry.GetString(new TaxBaseCurrencyCode());
				// Chained assignment gives every listed property the value of useTaxType, so
				// turning tax types off hides these columns and controls and removes them from the
				// customization form. Export country visibility is set separately below.
				gridColumnTaxAdjustment.Visible = (gridColumnTax.Visible = (gridColumnTaxPermitNo.Visible = (gridColumnTaxType.Visible = (gridColumnTaxRate.Visible = (gridColumnTaxableAmt.Visible = (gridColumnTaxableAmt.OptionsColumn.ShowInCustomizationForm = (gridColumnTax.OptionsColumn.ShowInCustomizationForm = (gridColumnTaxExportCountry.OptionsColumn.ShowInCustomizationForm = (gridColumnTaxPermitNo.OptionsColumn.ShowInCustomizationForm = (gridColumnTaxType.OptionsColumn.ShowInCustomizationForm = (gridColumnTaxRate.OptionsColumn.ShowInCustomizationForm = (gridColumnTaxAdjustment.OptionsColumn.ShowInCustomizationForm = (gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = (labelOfTax.Visible = (labelOfLocalTax.Visible = (txtTax.Visible = (txtLocalTax.Visible = (ckEdtInclusiveTax.Visible = useTaxType))))))))))))))))));
				bool canRunTaxType = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_IV_RUN_TAXTYPE.ToString());
				bool canEditInclusiveTax = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_IV_EDIT_INCLUSIVETAX.ToString());
				bool canEditTaxRate = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_IV_EDIT_TAX_RATE.ToString());
				bool allowEdit = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_IV_EDIT_TAX_ADJUSTMENT.ToString());
				gridColumnTaxAdjustment.OptionsColumn.AllowEdit = allowEdit;
				gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = allowEdit;
				gridColumnTaxRate.OptionsColumn.AllowEdit = canEditTaxRate;
				ckEdtInclusiveTax.Enabled = canEditInclusiveTax;
				// The tax type column is editable only when the invoice allows running tax types
				// and the user has AR_IV_RUN_TAXTYPE.
				gridColumnTaxType.OptionsColumn.AllowEdit = ((myInvoice.IsAllowRunTaxType ? true : false) & canRunTaxType);
				string taxBaseCurrencyCode = registryTaxBaseCurrency;
				// An empty registry tax base currency falls back to the local currency; only MYR
				// shows the Set Tax Date item.
				if (taxBaseCurrencyCode.Length == 0) {
					taxBaseCurrencyCode = myInvoice.GeneralSetting.LocalCurrencyCode;
				}
				if (taxBaseCurrencyCode == "MYR") {
					iSetTaxDate.Visibility = BarItemVisibility.Always;
				}
				else {
					iSetTaxDate.Visibility = BarItemVisibility.Never;
				}
				// Unlike the check above, this uses the raw registry value, so the export country
				// column appears only when the registry itself holds SGD and tax types are on.
				gridColumnTaxExportCountry.Visible = (registryTaxBaseCurrency == "SGD" & useTaxType);
				bool theBoolean = dBRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
				// A rounding method item is enabled only when it is unchecked, the registry allows
				// changing the method and the form is not in view mode, so the current method
				// cannot be re-picked.
				barChkItmOldARAPDocumentRounding.Enabled = (barChkItmOldARAPDocumentRounding.Checked == false & theBoolean & myFormAction != ARInvoiceFormAction.View);
				barChkItmWholeDocument_Ver1.Enabled = (barChkItmWholeDocument_Ver1.Checked == false & theBoolean & myFormAction != ARInvoiceFormAction.View);
				barChkItmWholeDocument_Ver2.Enabled = (barChkItmWholeDocument_Ver2.Checked == false & theBoolean & myFormAction != ARInvoiceFormAction.View);
				barChkItmWholeDocument_Ver3.Enabled = (barChkItmWholeDocument_Ver3.Checked == false & theBoolean & myFormAction != ARInvoiceFormAction.View);
				barChkItmLineByLine_Ver1.Enabled = (barChkItmLineByLine_Ver1.Checked == false & theBoolean & myFormAction != ARInvoiceFormAction.View);
				barChkItmLineByLine_Ver2.Enabled = (barChkItmLineByLine_Ver2.Checked == false & theBoolean & myFormAction != ARInvoiceFormAction.View);
				CustomizeGridLayout customizeGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
				// Read again after the layout helper is constructed, so the stored index reflects
				// the grid at this point.
				myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
				myMouseDownHelper = new MouseDownHelper();
				myMouseDownHelper.Init(this.gvBadDebtRecovery);
				// For a new invoice that is not KIV, the last saved journal type is preselected
				// only if it still appears in the first column of the lookup's rows. The undo
				// helper then records that state.
				if (myFormAction == ARInvoiceFormAction.New && !myInvoice.IsKIV) {
					string theLastSaveID = dBRegistry.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedID.ARInvoiceJournalTypeID());
					DataTable dataTable = (DataTable)lookUpEditJournalType.Properties.DataSource;
					bool isLastJournalTypeListed = false;
					foreach (DataRow dataRow in dataTable.Rows) {
						if (dataRow[0].Equals(theLastSaveID)) {
							isLastJournalTypeListed = true;
							break;
						}
					}
					if (isLastJournalTypeListed) {
						myInvoice.JournalType = theLastSaveID;
					}
					myMasterRecordUndo.KeepCurrentChanges();
				}
				// AutoSaveSeconds is converted to milliseconds; for example 60 gives an interval
				// of 60000.
				timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
				timer1.Enabled = true;
				if (myInvoice != null) {
					FormInitializeEventArgs formInitializeEventArgs = new FormInitializeEventArgs(myInvoice, panelControl1, gridControl1, tabControl1, myFormAction);
					// Calls the invoice script's OnFormInitialize with the signature (object,
					// FormInitializeEventArgs), passing the form and its main panel, grid and tab
					// control.
					myInvoice.ScriptObject.RunMethod("OnFormInitialize", new Type[]
					{
						typeof(object),
						formInitializeEventArgs.GetType()
					}, new object[]
					{
						this,
						formInitializeEventArgs
					});
				}
			}
			catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
				this.DialogResult = DialogResult.Abort;
				this.Close();
			}
		}
		/// <summary>
		/// Builds the data sources for the header lookups and for the detail grid's repository
		/// editors from shared builders tied to myDBSetting.
		/// </summary>
		private void InitLookupEdits() {
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(this.lookUpEditDebtorCode.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeLookupEditBuilder.BuildLookupEdit(this.lookUpEditJournalType.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.BuildLookupEdit(this.lookUpEditAgent.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(this.lookUpEditDisplayTerm.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).InvoiceDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEditDocNoFormat.Properties, this.myDBSetting);
			// Uses the same tax base currency fallback as InitForm: MYR selects the purchase
			// currency builder and any other code the sales builder. Both are given the local
			// currency code and kept in fields.
			string localCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
			if (localCode.Length == 0) {
				localCode = myInvoice.GeneralSetting.LocalCurrencyCode;
			}
			if (localCode == "MYR") {
				myPurchaseCurrencyLookupEdit = new PurchaseCurrencyLookupEditBuilder(this.myInvoice.GeneralSetting.LocalCurrencyCode);
				myPurchaseCurrencyLookupEdit.BuildLookupEdit(this.lookUpEditCurrencyRate.Properties, this.myDBSetting);
			}
			else {
				mySalesCurrencyLookupEdit = new SalesCurrencyLookupEditBuilder(this.myInvoice.GeneralSetting.LocalCurrencyCode);
				mySalesCurrencyLookupEdit.BuildLookupEdit(this.lookUpEditCurrencyRate.Properties, this.myDBSetting);
			}
			myTaxDocNoFormatLookupEditBuilder = new TaxDocNoFormatLookupEditBuilder();
			myTaxDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxDocNoFormat.Properties, this.myDBSetting);
			// These repository items are the in-grid editors for detail line account, project,
			// department and tax type.
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSalesAccNo, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, this.myDBSetting);
		}
		/// <summary>
		/// Lays out the visible buttons right to left in array order, 4 pixels apart, and skips
		/// hidden ones without leaving a gap. With a 600-wide panel and 75-wide Cancel and Save
		/// buttons, Cancel goes at 521 and Save at 442.
		/// </summary>
		private void AdjustBottomButtons() {
			SimpleButton[] bottomButtons = new SimpleButton[]
			{
				sbtnCancel,
				sbtnSave,
				sbtnClose,
				sbtnDelete,
				sbtnCancelDoc,
				sbtnEdit
			};
			int buttonLeft = panelControl1.Width;
			foreach (SimpleButton simpleButton in bottomButtons) {
				if (simpleButton.Visible) {
					buttonLeft -= simpleButton.Width;
					buttonLeft -= 4;
					simpleButton.Left = buttonLeft;
				}
			}
		}
		/// <summary>
		/// Mode 1 is view mode and any other value is edit mode. Save, Cancel and the grid buttons
		/// show in edit mode; Edit, Delete, Close, Cancel Document and the navigator show in view
		/// mode.
		/// </summary>
		private void SwitchFormMode(int mode) {
			bool isViewMode = mode == 1;
			sbtnSave.Visible = (!isViewMode);
			sbtnCancel.Visible = (!isViewMode);
			panelGridButtons.Visible = (!isViewMode);
			sbtnEdit.Visible = isViewMode;
			sbtnDelete.Visible = isViewMode;
			sbtnClose.Visible = isViewMode;
			sbtnCancelDoc.Visible = isViewMode;
			navigator1.Visible = isViewMode;
			searchButton.Enabled = (!isViewMode);
			// Depends on the form action rather than the mode, so the button stays hidden for a
			// form opened for viewing even after switching to edit.
			simpleButtonChangeLocalNetTotal.Visible = (myFormAction != ARInvoiceFormAction.View);
			bool theBoolean = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
			barChkItmOldARAPDocumentRounding.Enabled = (barChkItmOldARAPDocumentRounding.Checked == false && theBoolean && !isViewMode);
			barChkItmWholeDocument_Ver1.Enabled = (barChkItmWholeDocument_Ver1.Checked == false && theBoolean && !isViewMode);
			barChkItmWholeDocument_Ver2.Enabled = (barChkItmWholeDocument_Ver2.Checked == false && theBoolean && !isViewMode);
			barChkItmWholeDocument_Ver3.Enabled = (barChkItmWholeDocument_Ver3.Checked == false && theBoolean && !isViewMode);
			barChkItmLineByLine_Ver1.Enabled = (barChkItmLineByLine_Ver1.Checked == false && theBoolean && !isViewMode);
			barChkItmLineByLine_Ver2.Enabled = (barChkItmLineByLine_Ver2.Checked == false && theBoolean && !isViewMode);
			// Runs after the visibility changes above so that the layout only counts the buttons
			// now shown.
			this.AdjustBottomButtons();
			CYDETOR.Controls.Utils.SetReadOnly(base.Controls, isViewMode);
			// In view mode the document number is left enabled regardless of rights; in edit mode
			// it needs AR_IV_EDIT_DOCNO.
			this.textEditDocNo.Enabled = (isViewMode || this.myInvoice.UserAuthentication.AccessRight.IsAccessible("AR_IV_EDIT_DOCNO", false));
		}
	}
}
