using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.APCN {
	public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Any exception during setup shows its message, sets the result to Abort and closes the
		/// form, so the caller never receives a half-initialised editor.
		/// </summary>
		private void InitForm() {
			try {
				new CustomizeGridLayout(myDBSetting, this.Name, gridView2);
				DBRegistry dbRegistry = DBRegistry.Create(this.myDBSetting);
				myUseTodayDate = dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());
				base.Tag = new MyFilterOption();
				lookUpEditDocNoFormat.EditValue = null;
				// These visible indexes are read before lookups, bindings and layout customisation
				// run, so they hold the designer positions of the columns.
				myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
				myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
				myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
				this.textEditDocNo.EditValueChanged += new EventHandler(this.textEditDocNo_EditValueChanged);
				myMRUHelperDescription = MRUHelper.Create(myDBSetting, 112, this.textEditDescription.Properties);
				myMRUHelperReason = MRUHelper.Create(myDBSetting, 119, this.textEditReason.Properties);

				// Lookups are built before binding so each bound picker already has its data
				// source when the record's value reaches it.
				InitLookupEdits();
				// Binding also creates myMasterRecordUndo, which the new-document branch further
				// down relies on, so it must run first.
				BindDataControls();

				FormControlUtil fieldSetup = new FormControlUtil(this.myDBSetting);
				fieldSetup.AddField("CurrencyRate", "CurrencyRate");
				fieldSetup.AddField("ToTaxCurrencyRate", "CurrencyRate");
				fieldSetup.AddField("ToAccountRate", "CurrencyRate");
				fieldSetup.AddField("DocDate", "Date2");
				fieldSetup.AddField("Amount", "Currency");
				fieldSetup.AddField("TaxableAmt", "Currency");
				fieldSetup.AddField("Tax", "Currency");
				fieldSetup.AddField("Total2", "Currency");
				fieldSetup.AddField("Tax", "Currency");
				fieldSetup.AddField("NetTotal", "Currency");
				fieldSetup.AddField("LocalTotal2", "Currency");
				fieldSetup.AddField("LocalTax", "Currency");
				fieldSetup.AddField("TaxCurrencyTax", "Currency");
				fieldSetup.AddField("LocalNetTotal", "Currency");
				fieldSetup.AddField("RefundAmt", "Currency");
				fieldSetup.AddField("OrgAmt", "Currency");
				fieldSetup.AddField("Outstanding", "Currency");
				fieldSetup.AddField("PaidAmt", "Currency");
				fieldSetup.AddField("TaxAdjustment", "Currency");
				fieldSetup.AddField("LocalTaxAdjustment", "Currency");
				fieldSetup.AddField("GainLossDate", "Date2");
				fieldSetup.AddField("TaxableAmt", "Currency");
				fieldSetup.AddField("LocalTaxableAmt", "Currency");
				fieldSetup.AddField("TaxCurrencyTaxableAmt", "Currency");
				fieldSetup.AddField("TaxRate", "Percent");
				fieldSetup.AddField("DueDate", "Date");
				fieldSetup.InitControls(this);

				// New keeps the editable layout. View switches to mode 1 (read-only). KnockOff
				// switches to mode 3, where the form is read-only except for the knock-off grid.
				if (myFormAction == APCNFormAction.New) {
					checkEditAfterSave.Visible = myEditOption.ShowProceedNewCN;
					FormSettings.Load("FormAPCNEdit.setting", this, false);
				} else if (myFormAction == APCNFormAction.View) {
					SwitchFormMode(1);
					this.CancelButton = this.sbtnClose;
				} else if (myFormAction == APCNFormAction.KnockOff) {
					SwitchFormMode(3);
				}

				// In View mode the document-number access check is skipped because SwitchFormMode
				// has already set this control.
				if (myFormAction != APCNFormAction.View) {
					textEditDocNo.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT_DOCNO", false);
				}

				if (myFormAction == APCNFormAction.Edit || myFormAction == APCNFormAction.KnockOff) {
					SetupControls();
				}

				// Once any amount is knocked off, the creditor is locked so the applied documents
				// keep belonging to the same creditor.
				if (myCN.KnockOffAmt > 0m) {
					this.lookUpEditCreditorCode.Enabled = false;
				}

				// A refund also locks the currency rate, because the refunded amount was settled
				// at the current rate.
				if (myCN.RefundAmt > 0m) {
					this.lookUpEditCreditorCode.Enabled = false;
					this.textEditCurrencyRate.Enabled = false;
					this.lookUpEditCurrencyRate.Enabled = false;
				}

				if (myCN.Cancelled) {
					sbtnCancelDoc.Text = Localizer.GetString(ARAPStringId.Code_UncancelDocument);
				}

				if (myCN.IsPastCN) {
					this.labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_PastCN);
					this.labelPastCN.Visible = true;
				}
				else if (myCN.IsYTDCN) {
					this.labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_YTDCN);
					this.labelPastCN.Visible = true;
				}
				else
					this.labelPastCN.Visible = false;

				labelCancelled.Visible = myCN.Cancelled;
				labelOfRefundAmt.Visible = myCN.RefundAmt > 0;
				textRefundAmt.Visible = myCN.RefundAmt > 0;
				// View source is offered only for saved notes whose SourceType is non-empty.
				viewSourceButton.Visible = myFormAction != APCNFormAction.New && myCN.SourceType.Length > 0;

				lookUpEditDocNoFormat.Visible = myFormAction == APCNFormAction.New && myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT_DOCNO", false);
				SetWindowCaption();
				SetModuleFeature(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
				myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
				CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(myModuleDelegate);

				if (myCN.DocDate2 == null)
					lblDocDate2Display.Visible = false;
				else {
					lblDocDate2Display.Visible = true;
					// The invariant culture keeps the displayed date as day/month/year whatever
					// the user's regional settings are.
					lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, ((DateTime)myCN.DocDate2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
				}
				DBRegistry dbRegistry2 = DBRegistry.Create(this.myDBSetting);
				string taxType = dbRegistry2.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
				if (myCN.TaxDate == null)
					lblTaxDateDisplay.Visible = false;
				else {
					lblTaxDateDisplay.Visible = true;
					lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxType, ((DateTime)myCN.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
				}

				gridColumnTax.Caption = taxType;
				gridColumnTaxType.Caption = Localizer.GetString(ARAPStringId.Code_Type, taxType); ;
				gridColumnTaxRate.Caption = Localizer.GetString(ARAPStringId.Code_Rate, taxType); ;
				this.gridColumnTaxAdjustment.Caption = taxType + " Adjustment";
				this.gridColumnLocalTaxAdjustment.Caption = String.Format("Local {0} Adjustment", taxType);
				this.gridColumnTaxPermitNo.Caption = taxType + " Permit No.";

				this.labelOfTax.Text = taxType + " :";
				this.labelOfLocalTax.Text = Localizer.GetString(ARAPStringId.Code_Local, this.labelOfTax.Text);
				this.labelToTaxCurrency.Text = Localizer.GetString(ARAPStringId.TaxCurrency, taxType) + " :";
				this.labelToTaxCurrencyRate.Text = Localizer.GetString(ARAPStringId.TaxCurrencyRate, taxType) + " :";

				// This chained assignment sets the local tax box and the inclusive-tax checkbox,
				// then reuses the same registry flag for every tax control and column below.
				bool taxVisible = this.textLocalTax.Visible = this.ckEdtInclusiveTax.Visible = dbRegistry2.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

				this.textTax.Visible = taxVisible;
				this.labelOfLocalTax.Visible = taxVisible;
				this.labelOfTax.Visible = taxVisible;
				// Hiding a tax column from the customization form stops users from re-adding it
				// through the column chooser while tax is switched off.
				this.gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = taxVisible;
				this.gridColumnTaxAdjustment.OptionsColumn.ShowInCustomizationForm = taxVisible;
				this.gridColumnTaxRate.OptionsColumn.ShowInCustomizationForm = taxVisible;
				this.gridColumnTaxType.OptionsColumn.ShowInCustomizationForm = taxVisible;
				this.gridColumnSupplyPurchase.OptionsColumn.ShowInCustomizationForm = taxVisible;
				this.gridColumnTaxPermitNo.OptionsColumn.ShowInCustomizationForm = taxVisible;
				this.gridColumnTax.OptionsColumn.ShowInCustomizationForm = taxVisible;
				this.gridColumnTaxableAmt.OptionsColumn.ShowInCustomizationForm = taxVisible;
				this.gridColumnTaxableAmt.Visible = taxVisible;
				this.gridColumnTaxRate.Visible = taxVisible;
				this.gridColumnTaxType.Visible = taxVisible;
				this.gridColumnSupplyPurchase.Visible = taxVisible;
				this.gridColumnTaxPermitNo.Visible = taxVisible;
				this.gridColumnTax.Visible = taxVisible;
				this.gridColumnTaxAdjustment.Visible = taxVisible;

				bool isAccessTaxTypeisAdjust = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CA_TAXTYPE_ISADJUST.ToString());
				bool isAccessTaxTypeRate = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CA_TAXTYPE_RATE.ToString());
				bool isAccessTaxType = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AP_CN_Tax_Type.ToString());
				bool isAccessTaxEdit = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AP_CN_Tax_Edit.ToString());
				this.gridColumnTaxAdjustment.OptionsColumn.AllowEdit = isAccessTaxEdit;
				this.gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = isAccessTaxEdit;
				this.gridColumnTaxRate.OptionsColumn.AllowEdit = isAccessTaxTypeRate;
				this.ckEdtInclusiveTax.Enabled = isAccessTaxTypeisAdjust;
				// The tax type column is editable only when the document allows running tax types
				// and the user also holds the AP_CN_Tax_Type right.
				this.gridColumnTaxType.OptionsColumn.AllowEdit = myCN.IsAllowRunTaxType && isAccessTaxType;

				string taxCurrencyCode = dbRegistry2.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
				// An empty registry value means the tax base currency falls back to the local
				// currency.
				if(taxCurrencyCode.Length == 0)
					taxCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;

				// The set-tax-date bar item is shown only when the tax base currency code is
				// exactly "MYR".
				if(taxCurrencyCode == "MYR")
					iSetTaxDate.Visibility = BarItemVisibility.Always;
				else
					iSetTaxDate.Visibility = BarItemVisibility.Never;

				bool allowChangeDocRound = dbRegistry2.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
				// A rounding option that is already checked stays disabled, so the current method
				// cannot be unticked, only replaced by another. The other options are enabled only
				// when the registry allows it and the form is not in View mode.
				barChkItmOldARAPDocumentRounding.Enabled = !barChkItmOldARAPDocumentRounding.Checked && allowChangeDocRound && !(myFormAction == APCNFormAction.View);
				barChkItmWholeDocument_Ver1.Enabled = !barChkItmWholeDocument_Ver1.Checked && allowChangeDocRound && !(myFormAction == APCNFormAction.View);
				barChkItmWholeDocument_Ver2.Enabled = !barChkItmWholeDocument_Ver2.Checked && allowChangeDocRound && !(myFormAction == APCNFormAction.View);
				barChkItmWholeDocument_Ver3.Enabled = !barChkItmWholeDocument_Ver3.Checked && allowChangeDocRound && !(myFormAction == APCNFormAction.View);
				barChkItmLineByLine_Ver1.Enabled = !barChkItmLineByLine_Ver1.Checked && allowChangeDocRound && !(myFormAction == APCNFormAction.View);
				barChkItmLineByLine_Ver2.Enabled = !barChkItmLineByLine_Ver2.Checked && allowChangeDocRound && !(myFormAction == APCNFormAction.View);

				// gridView1 layout is customised here, and the account-rate index is read again
				// afterwards to reflect that layout.
				new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
				myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;

				// For new notes that are not KIV, the last saved journal type becomes the default
				// only if it still appears in the first column of the lookup's data.
				if (myFormAction == APCNFormAction.New && !myCN.IsKIV) {
					string lastUsedJournalType = dbRegistry2.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedID.APCreditNoteJournalTypeID());
					DataTable dt = (DataTable)this.lookUpEditJournalType.Properties.DataSource;
					bool isValidDefault = false;
					foreach (DataRow dr in dt.Rows) {
						if (dr[0].Equals(lastUsedJournalType)) {
							isValidDefault = true;
							break;
						}
					}
					if (isValidDefault) {
						myCN.JournalType = lastUsedJournalType;
					}
					// Accepting the current state makes the defaulted journal type part of the
					// baseline, so undo does not revert it.
					myMasterRecordUndo.KeepCurrentChanges();
				}

				// The setting is in seconds and the interval is in milliseconds; for example, 60
				// seconds gives 60000.
				timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
				timer1.Enabled = true;

				if (myCN != null)
				{
					// The script hook runs last so that scripts see the fully configured controls
					// and can override any of the settings above.
					var e = new FormInitializeEventArgs(myCN, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
					myCN.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, this, e);
				}
			}
			catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
				this.DialogResult = DialogResult.Abort;
				this.Close();
			}
		}

		private void InitLookupEdits() {
			myCNTypeLookupEdit = new CNTypeLookupEditBuilder();
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(this.lookUpEditCreditorCode.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalTypeForAPCNLookupEditBuilder.BuildLookupEdit(this.lookUpEditJournalType.Properties, this.myDBSetting);
			this.myCNTypeLookupEdit.BuildLookupEdit(this.lookUpEditCNType.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEditDocNoFormat.Properties, this.myDBSetting);

			string localCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
			myCurrencyLookupEdit = new PurchaseCurrencyLookupEditBuilder(localCurrencyCode);
			myCurrencyLookupEdit.BuildLookupEdit(this.lookUpEditCurrencyRate.Properties, this.myDBSetting);

			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCreditAccNo, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).SupplyPurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditSupplyPurchase, this.myDBSetting);
		}

		/// <summary>
		/// Visible buttons are laid out right to left from the panel's right edge with a 4-pixel
		/// gap, in array order. With a width of 800 and 75-pixel buttons, the first visible button
		/// sits at 721 and the next at 642. Hidden buttons take no space.
		/// </summary>
		private void AdjustBottomButtons() {
			Control[] ctrs = new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnClose, sbtnDelete, sbtnCancelDoc, sbtnEdit, btnPrint, btnPreview };
			int l = panelControl1.Width;
			foreach (Control control in ctrs) {
				if (control.Visible) {
					l = l - control.Width - 4;
					control.Left = l;
				}
			}
		}

		/// <summary>
		/// Mode 1 is read-only viewing, mode 3 is knock-off, and any other value is normal editing.
		/// </summary>
		private void SwitchFormMode(int mode) {
			bool readOnly = mode == 1;
			this.sbtnSave.Visible = !readOnly;
			this.sbtnSavePreview.Visible = !readOnly;
			this.sbtnSavePrint.Visible = !readOnly;
			this.sbtnCancel.Visible = !readOnly;
			this.panelGridButtons.Visible = !readOnly;
			this.sbtnEdit.Visible = readOnly;
			this.sbtnDelete.Visible = readOnly;
			this.sbtnClose.Visible = readOnly;
			this.sbtnCancelDoc.Visible = readOnly;
			this.btnPrint.Visible = readOnly;
			this.btnPreview.Visible = readOnly;
			this.navigator1.Visible = readOnly;
			this.searchButton.Enabled = !readOnly;
			// This follows myFormAction rather than mode, so it reflects how the form was opened.
			simpleButtonChangeLocalNetTotal.Visible = !(myFormAction == APCNFormAction.View);

			DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
			bool allowChangeDocRound = dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());

			// The same rounding rule as in InitForm applies, but here it is keyed on the mode so
			// it stays correct when the mode changes later.
			barChkItmOldARAPDocumentRounding.Enabled = !barChkItmOldARAPDocumentRounding.Checked && allowChangeDocRound && !readOnly;
			barChkItmWholeDocument_Ver1.Enabled = !barChkItmWholeDocument_Ver1.Checked && allowChangeDocRound && !readOnly;
			barChkItmWholeDocument_Ver2.Enabled = !barChkItmWholeDocument_Ver2.Checked && allowChangeDocRound && !readOnly;
			barChkItmWholeDocument_Ver3.Enabled = !barChkItmWholeDocument_Ver3.Checked && allowChangeDocRound && !readOnly;
			barChkItmLineByLine_Ver1.Enabled = !barChkItmLineByLine_Ver1.Checked && allowChangeDocRound && !readOnly;
			barChkItmLineByLine_Ver2.Enabled = !barChkItmLineByLine_Ver2.Checked && allowChangeDocRound && !readOnly;

			// Buttons are repositioned after their visibility changes, because AdjustBottomButtons
			// skips hidden ones.
			AdjustBottomButtons();

			CYDETOR.Controls.Utils.SetReadOnly(this.Controls, mode == 1 || mode == 3);

			// In read-only mode the document number stays enabled; otherwise it depends on the
			// AP_CN_EDIT_DOCNO right.
			textEditDocNo.Enabled = readOnly || myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT_DOCNO", false);
			// Knock-off mode hides editing aids but clears ReadOnly on every gridView2 column, so
			// the applied amounts stay editable while the rest of the form is locked.
			if (mode == 3) {
				this.simpleButtonChangeLocalNetTotal.Visible = false;
				this.searchButton.Enabled = false;
				this.panelGridButtons.Visible = false;
				foreach (DevExpress.XtraGrid.Columns.GridColumn gridColumn in this.gridView2.Columns) {
					gridColumn.OptionsColumn.ReadOnly = false;
				}
			}
		}

#if false // second copy of BindDataControls, built from FormAPCNEdit.Binding.cs (which also hooks the undo pause)
		private void BindDataControls() {
			DataTable dtAPCN = myCN.APCNTable;
			CYDETOR.Controls.Utils.Bind(this.lookUpEditCreditorCode, dtAPCN, "CreditorCode");
			CYDETOR.Controls.Utils.Bind(this.lookUpEditJournalType, dtAPCN, "JournalType");
			CYDETOR.Controls.Utils.Bind(this.lookUpEditCNType, dtAPCN, "CNType");
			CYDETOR.Controls.Utils.Bind(this.textEditRef, dtAPCN, "Ref");
			CYDETOR.Controls.Utils.Bind(this.labelCurrencyCode, dtAPCN, "CurrencyCode");
			CYDETOR.Controls.Utils.Bind(this.textEditCurrencyRate, dtAPCN, "CurrencyRate");
			CYDETOR.Controls.Utils.Bind(this.textEditToTaxCurrencyRate, dtAPCN, "ToTaxCurrencyRate");
			CYDETOR.Controls.Utils.Bind(this.checkEditIsJournal, dtAPCN, "IsJournal");
			CYDETOR.Controls.Utils.Bind(this.textEditDescription, dtAPCN, "Description");
			CYDETOR.Controls.Utils.Bind(this.textEditDocNo, dtAPCN, "DocNo");
			CYDETOR.Controls.Utils.Bind(this.dateEditDocDate, dtAPCN, "DocDate");
			CYDETOR.Controls.Utils.Bind(this.textTotal, dtAPCN, "Total2");
			CYDETOR.Controls.Utils.Bind(this.textTax, dtAPCN, "Tax");
			CYDETOR.Controls.Utils.Bind(this.textNetTotal, dtAPCN, "NetTotal");
			CYDETOR.Controls.Utils.Bind(this.textLocalTotal, dtAPCN, "LocalTotal2");
			CYDETOR.Controls.Utils.Bind(this.textLocalTax, dtAPCN, "LocalTax");
			CYDETOR.Controls.Utils.Bind(this.textLocalNetTotal, dtAPCN, "LocalNetTotal");
			CYDETOR.Controls.Utils.Bind(this.textRefundAmt, dtAPCN, "RefundAmt");
			CYDETOR.Controls.Utils.Bind(this.externalLinkBox1, dtAPCN, "ExternalLink");
			CYDETOR.Controls.Utils.Bind(this.memoEditNote, dtAPCN, "Note");
			CYDETOR.Controls.Utils.Bind(this.textEditRefNo2, dtAPCN, "RefNo2");
			CYDETOR.Controls.Utils.Bind(this.textEditSupplierCNNo, dtAPCN, "SupplierCNNo");
			CYDETOR.Controls.Utils.Bind(this.textEditSupplierInvoiceNo, dtAPCN, "SupplierInvoiceNo");
			CYDETOR.Controls.Utils.Bind(this.textEditReason, dtAPCN, "Reason");
			CYDETOR.Controls.Utils.Bind(this.ckEdtInclusiveTax, dtAPCN, "InclusiveTax");
			CYDETOR.Controls.Utils.Bind(this.textTaxableAmt, dtAPCN, "TaxableAmt");
            // User-defined fields are added for both the master table and the detail grid.
            new UDFUtil(myDBSetting).SetupTabControl(tabControl1, "APCN", dtAPCN);
            new UDFUtil(myDBSetting).SetupGrid(gridView1, "APCNDTL");

			gridControl1.DataSource = myCN.APCNDTLTable;

			// Calculated totals and tax fields are left out of undo, so undo restores only values
			// the user entered.
			myMasterRecordUndo = new UndoManager(dtAPCN, true);
			myMasterRecordUndo.ExcludeFields.Add("Total");
			myMasterRecordUndo.ExcludeFields.Add("LocalTotal");
			myMasterRecordUndo.ExcludeFields.Add("Total2");
			myMasterRecordUndo.ExcludeFields.Add("LocalTotal2");
			myMasterRecordUndo.ExcludeFields.Add("Tax");
			myMasterRecordUndo.ExcludeFields.Add("LocalTax");
			myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
			myMasterRecordUndo.ExcludeFields.Add("ExTax");
			myMasterRecordUndo.ExcludeFields.Add("LocalExTax");
			myMasterRecordUndo.ExcludeFields.Add("NetTotal");
			myMasterRecordUndo.ExcludeFields.Add("LocalNetTotal");
			myMasterRecordUndo.ExcludeFields.Add("TaxableAmt");
			myMasterRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
			myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
			myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

			myDetailRecordUndo = new UndoManager(myCN.APCNDTLTable, false);
			myDetailRecordUndo.ExcludeFields.Add("LocalTax");
			myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
			myDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
			myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
			myDetailRecordUndo.ExcludeFields.Add("SubTotal");
			myDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
			myDetailRecordUndo.ExcludeFields.Add("NetAmount");
			myDetailRecordUndo.ExcludeFields.Add("LocalNetAmount");
			myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
			simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
			
			// Saving the state and then keeping it makes the loaded detail lines the undo
			// baseline, so undo is off until the user edits something.
			myDetailRecordUndo.SaveState();
			myDetailRecordUndo.KeepCurrentChanges();

			DataTable dtUnappliedCNList = (DataTable)this.gridControl2.DataSource;
			if (dtUnappliedCNList != null) {
				// Amount recalculation is paused while saved knock-offs are copied in, then run
				// once by UpdateUnappliedAmt after the handlers are attached.
				DisableUpdateUnappliedAmt();
				foreach (DataRow drUnappliedCN in dtUnappliedCNList.Rows) {
					// Only the first knock-off row matching a document's DocKey is used. A
					// document with no match stays unselected.
					DataRow[] drs = myCN.APCNKnockOffTable.Select("KnockOffDocKey=" + drUnappliedCN["DocKey"].ToString());
					if (drs.Length > 0) {
						drUnappliedCN["PaidAmt"] = drs[0]["Amount"];
						drUnappliedCN["Select"] = true;
						drUnappliedCN["GainLossDate"] = drs[0]["GainLossDate"];
					}
				}
				// Accepting the changes makes the preloaded selections the starting state rather
				// than pending edits.
				dtUnappliedCNList.AcceptChanges();
				EnableUpdateUnappliedAmt();
			}

			// The column-change handler is attached only after loading, so filling the form does
			// not trigger it.
			myCN.APCNTable.ColumnChanged += new DataColumnChangeEventHandler(this.APCNTable_ColumnChanged);

			myCN.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
			myCN.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);

			UpdateUnappliedAmt();

			var e = new FormEventArgs(myCN, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
			myCN.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(object), e.GetType() }, this, e);
		}
#endif
	}
}
