/*
 * Sets up the credit note edit form when it opens and switches its buttons between view, knock-off
 * and edit layouts. InitForm runs everything in a fixed order: grid layouts and registry flags,
 * lookup sources from InitLookupEdits, data binding and field formats, then visibility and access
 * rights by form action. After that it sets tax captions, rounding menu items, the restored
 * journal type and the autosave timer, and last it calls the document's script hook.
 * SwitchFormMode toggles the bottom buttons and read-only state by mode number, then calls
 * AdjustBottomButtons to pack the visible buttons against the right edge. Any exception during
 * InitForm shows its message, sets DialogResult to Abort and closes the form.
 */
namespace CYDETOR.TelroNex.ARAP.ARCN
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using System.IO;
	using System.Globalization;

	using DevExpress.XtraTab;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraPrinting.Preview;
	using DevExpress.XtraReports.Native;
	using DevExpress.XtraReports.UI;
	using DevExpress.XtraReports.UserDesigner;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraBars;
	using DevExpress.Utils;
	using DevExpress.XtraPrintingLinks;

    using CYDETOR.Data;
	using CYDETOR.TelroNex;
	using CYDETOR.TelroNex.XtraUtils;
	using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
	using CYDETOR.TelroNex.Authentication;
	using CYDETOR.TelroNex.SearchFilter;
	using CYDETOR.Application;
	using CYDETOR.TelroNex.Common;
	using CYDETOR.TelroNex.Controller;
	using CYDETOR.TelroNex.Invoicing;
	using CYDETOR.Localization;
	using CYDETOR.XtraUtils;



	public partial class FormARCNEdit : DevExpress.XtraEditors.XtraForm
	{
		#region InitForm
		private void InitForm()
		{
            try
            {
				// Constructed only for its effect on gridView2, keyed by this form's Name; the
				// instance is not stored.
				new CustomizeGridLayout(myDBSetting, this.Name, gridView2);
				myCN.IsARAPForm = true;
				DBRegistry registry = DBRegistry.Create(myDBSetting);
				// Read once here; later code uses the field rather than querying the registry
				// again.
				myUseTodayDate = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());

				this.Tag = new MyFilterOption();
				lookUpEditDocNoFormat.EditValue = null;

				// These indexes are captured after gridView2's layout is applied; the
				// ToAccountRate value is captured again after gridView1's layout further down.
				this.myToAccountRateVisibleIndex = this.gridColumnToAccountRate.VisibleIndex;
				this.myProjNoVisibleIndex = this.gridColumnProjNo.VisibleIndex;
				this.myDeptNoVisibleIndex = this.gridColumnDeptNo.VisibleIndex;
				textEditDocNo.EditValueChanged += new EventHandler(textEditDocNo_EditValueChanged);

				// Description and reason each get their own MRU helper, bound to their text edit's
				// Properties.
				this.myMRUHelperDescription = MRUHelper.Create(myDBSetting, 102, textEditDescription.Properties);
				this.myMRUHelperReason = MRUHelper.Create(myDBSetting, 117, textEditReason.Properties);

				// Must run before the journal type restore below, which casts
				// lookUpEditJournalType's DataSource to a DataTable and walks its rows.
				InitLookupEdits();
				BindDataControls();

				// Each AddField maps a bound field name to a format category; nothing is applied
				// until InitControls(this) runs after the whole list.
				FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
				formControlUtil.AddField("CurrencyRate","CurrencyRate");
				formControlUtil.AddField("ToTaxCurrencyRate","CurrencyRate");
				formControlUtil.AddField("ToAccountRate","CurrencyRate");
				formControlUtil.AddField("DocDate","Date2");
				formControlUtil.AddField("Amount","Currency");
				formControlUtil.AddField("TaxableAmt","Currency");
				formControlUtil.AddField("Tax","Currency");
				formControlUtil.AddField("Total2","Currency");
				formControlUtil.AddField("Tax","Currency");
				formControlUtil.AddField("NetTotal","Currency");
				formControlUtil.AddField("LocalTotal2","Currency");
				formControlUtil.AddField("LocalTax","Currency");
				formControlUtil.AddField("TaxCurrencyTax","Currency");
				formControlUtil.AddField("LocalNetTotal","Currency");
				formControlUtil.AddField("RefundAmt","Currency");
				formControlUtil.AddField("OrgAmt","Currency");
				formControlUtil.AddField("Outstanding","Currency");
				formControlUtil.AddField("PaidAmt","Currency");
				formControlUtil.AddField("TaxAdjustment","Currency");
				formControlUtil.AddField("LocalTaxAdjustment","Currency");
				formControlUtil.AddField("GainLossDate","Date2");
				formControlUtil.AddField("TaxableAmt","Currency");
				formControlUtil.AddField("LocalTaxableAmt","Currency");
				formControlUtil.AddField("TaxCurrencyTaxableAmt","Currency");
				formControlUtil.AddField("TaxRate","Percent");
				formControlUtil.AddField("DueDate","Date");
				formControlUtil.AddField("PaymentAmt","Currency");
			formControlUtil.AddField("AppliedDocDate","Date");

				formControlUtil.InitControls(this);

				// Saved form settings are loaded after formatting, so they are applied on top of
				// the formatted controls.
				FormUtils.FormSettings.Load("FormARCNEdit.setting", this, false);
				
				// The proceed-to-new-note checkbox appears only for a new document when the edit
				// option asks for it.
				bool showProceedNewCN = (this.myFormAction == ARCNFormAction.New && myEditOption.ShowProceedNewCN);
				this.checkEditAfterSave.Visible = showProceedNewCN;

				// View uses mode 1 and lets Esc close through sbtnClose; KnockOff uses mode 3;
				// Edit and New keep the default editable layout without calling SwitchFormMode.
				if (myFormAction == ARCNFormAction.View)
				{
					SwitchFormMode(1);
					this.CancelButton = this.sbtnClose;
				}
				else if (myFormAction == ARCNFormAction.KnockOff)
				{
					SwitchFormMode(3);
				}
				
				// In view mode, SwitchFormMode has already enabled the doc number box; for other
				// actions, editing it needs the AR_CN_EDIT_DOCNO right.
				if (myFormAction != ARCNFormAction.View)
				{
					this.textEditDocNo.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT_DOCNO", false);
				}

				// KnockOff shares SetupControls with Edit, while New has its own setup path.
				if ((myFormAction == ARCNFormAction.Edit) || (myFormAction == ARCNFormAction.KnockOff))
				{
					SetupControls();
				}
				else if (myFormAction == ARCNFormAction.New)
				{
					SetupControlsForNewAction();
				}

				// Any knock-off locks the debtor; a refund also locks both currency rate controls.
				// For example, RefundAmt 50 disables those three controls and shows the refund
				// label and amount.
				if (myCN.KnockOffAmt > 0)
				{
					lookUpEditDebtorCode.Enabled = false;
				}

				if (myCN.RefundAmt > 0)
				{
					lookUpEditDebtorCode.Enabled = false;
					textEditCurrencyRate.Enabled = false;
					lookUpEditCurrencyRate.Enabled = false;
				}

				if (myCN.Cancelled == true)
				{
					sbtnCancelDoc.Text = Localizer.GetString(ARAPStringId.Code_UncancelDocument);
				}
				
				// A past credit note takes precedence over a YTD one; only one caption is shown.
				if(myCN.IsPastCN)
				{
					this.labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_PastCN);
					this.labelPastCN.Visible = true;
				}
				else if(myCN.IsYTDCN)
				{
					this.labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_YTDCN);
					this.labelPastCN.Visible = true;
				}
				else
				{
					this.labelPastCN.Visible = false;
				}


				this.labelCancelled.Visible = myCN.Cancelled;
				this.labelOfRefundAmt.Visible = (myCN.RefundAmt > 0);
				this.textRefundAmt.Visible = (myCN.RefundAmt > 0);

				// Viewing the source needs an existing document whose SourceType is non-empty; a
				// null SourceType would throw here and land in the catch below.
				this.viewSourceButton.Visible = (myFormAction != ARCNFormAction.New && myCN.SourceType.Length > 0);
				this.lookUpEditDocNoFormat.Visible = (this.myFormAction == ARCNFormAction.New && myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT_DOCNO", false));

				SetWindowCaption();
				// Module features are applied once now, and the same method is registered as a
				// listener. The delegate is kept in myModuleDelegate.
				SetModuleFeature(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);

				myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

				DBRegistry r = DBRegistry.Create(myDBSetting);

				string taxDisplayName = r.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());

				// The tax date label shows only when TaxDate has a value, formatted as
				// day/month/four-digit year with invariant culture.
				lblTaxDateDisplay.Visible = (myCN.TaxDate != null);

				if (myCN.TaxDate != null)
					lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay,
						taxDisplayName,
						((DateTime)myCN.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

				// Captions come from the registry's tax display name; some go through Localizer
				// and others are concatenated with fixed English text.
				gridColumnTax.Caption = taxDisplayName;
				gridColumnTaxType.Caption = Localizer.GetString(ARAPStringId.Code_Type, taxDisplayName);
				gridColumnTaxRate.Caption = Localizer.GetString(ARAPStringId.Code_Rate, taxDisplayName);
				gridColumnTaxAdjustment.Caption = taxDisplayName + " Adjustment";
				gridColumnLocalTaxAdjustment.Caption = string.Format("Local {0} Adjustment", taxDisplayName);
				gridColumnTaxExportCountry.Caption = taxDisplayName + " Export Country";
				gridColumnTaxPermitNo.Caption = taxDisplayName + " Permit No.";
				gridColumnTariffCode.Caption = taxDisplayName + " Tariff Code";
				labelOfTax.Text = taxDisplayName + " :";
				labelOfLocalTax.Text = Localizer.GetString(ARAPStringId.Code_Local, labelOfTax.Text);
				labelToTaxCurrency.Text = Localizer.GetString(ARAPStringId.TaxCurrency, taxDisplayName) + " :";
				labelToTaxCurrencyRate.Text = Localizer.GetString(ARAPStringId.TaxCurrencyRate, taxDisplayName) + " :";
				
				Boolean bUseTaxType = r.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
				String taxBaseCurrencyCode = r.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());

				// One chained assignment gives every listed Visible and ShowInCustomizationForm
				// flag the value of bUseTaxType. TaxExportCountry visibility is set separately
				// below.
				gridColumnTaxAdjustment.Visible = gridColumnTax.Visible = gridColumnTariffCode.Visible = gridColumnTaxPermitNo.Visible = gridColumnSupplyPurchase.Visible = gridColumnTaxType.Visible = gridColumnTaxRate.Visible = gridColumnTaxableAmt.Visible = gridColumnTaxableAmt.OptionsColumn.ShowInCustomizationForm = gridColumnTax.OptionsColumn.ShowInCustomizationForm =
					gridColumnTaxExportCountry.OptionsColumn.ShowInCustomizationForm = gridColumnTaxPermitNo.OptionsColumn.ShowInCustomizationForm = gridColumnTariffCode.OptionsColumn.ShowInCustomizationForm = gridColumnSupplyPurchase.OptionsColumn.ShowInCustomizationForm = gridColumnTaxType.OptionsColumn.ShowInCustomizationForm =
					gridColumnTaxRate.OptionsColumn.ShowInCustomizationForm = gridColumnTaxAdjustment.OptionsColumn.ShowInCustomizationForm = gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = labelOfTax.Visible = labelOfLocalTax.Visible = this.textTax.Visible = this.textLocalTax.Visible =ckEdtInclusiveTax.Visible= bUseTaxType;

				// The tax type column is editable only when the document allows running tax types
				// and the user holds CCN_RUNTAXTYPE.
				bool isTaxAdjustmentAccessible = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CCN_RUNTAXTYPE.ToString());
				bool isTaxInclusiveAccessible = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CCN_INC.ToString());
				bool isTaxRateModificationAccessible = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CCN_ALLOWTAXRATEMODIFY.ToString());
				bool isTaxAdjustmentEditable = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CCN_ADJUSTTAXAMT.ToString());

				gridColumnTaxAdjustment.OptionsColumn.AllowEdit = gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit =  isTaxAdjustmentEditable;
				gridColumnTaxRate.OptionsColumn.AllowEdit = isTaxRateModificationAccessible;
				ckEdtInclusiveTax.Enabled = isTaxInclusiveAccessible;
				gridColumnTaxType.OptionsColumn.AllowEdit = myCN.IsAllowRunTaxType && isTaxAdjustmentAccessible;

				// This reads the same key as taxBaseCurrencyCode but falls back to the local
				// currency when empty. If the key is empty and local currency is MYR, the
				// set-tax-date item shows, yet the export country column stays hidden because the
				// raw value is not "SGD".
				string taxCurrencyCode = r.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
				if (taxCurrencyCode.Length == 0)
				{
					taxCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
				}
				if (taxCurrencyCode == "MYR")
				{
					this.iSetTaxDate.Visibility = BarItemVisibility.Always;

					gridColumnSupplyPurchase.OptionsColumn.AllowEdit = true;
				}
				else
				{
					this.iSetTaxDate.Visibility = BarItemVisibility.Never;

					gridColumnSupplyPurchase.OptionsColumn.AllowEdit = false;
				}

				gridColumnTaxExportCountry.Visible = ((taxBaseCurrencyCode == "SGD") && bUseTaxType);

				bool allowChangeDocumentRoundingMethod = r.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());

				// A rounding item is enabled only when it is unchecked, changes are allowed and
				// the form is not in view mode, so the checked method cannot be re-picked. This
				// repeats SwitchFormMode's rule, and since it runs later its result is the one
				// that stands.
				this.barChkItmOldARAPDocumentRounding.Enabled = !barChkItmOldARAPDocumentRounding.Checked && allowChangeDocumentRoundingMethod
					&& !(myFormAction == ARCNFormAction.View);
				this.barChkItmWholeDocument_Ver1.Enabled = !barChkItmWholeDocument_Ver1.Checked && allowChangeDocumentRoundingMethod
					&& !(myFormAction == ARCNFormAction.View);
				this.barChkItmWholeDocument_Ver2.Enabled = !barChkItmWholeDocument_Ver2.Checked && allowChangeDocumentRoundingMethod
					&& !(myFormAction == ARCNFormAction.View);
				this.barChkItmWholeDocument_Ver3.Enabled = !barChkItmWholeDocument_Ver3.Checked && allowChangeDocumentRoundingMethod
					&& !(myFormAction == ARCNFormAction.View);
				this.barChkItmLineByLine_Ver1.Enabled = !barChkItmLineByLine_Ver1.Checked && allowChangeDocumentRoundingMethod
					&& !(myFormAction == ARCNFormAction.View);
				this.barChkItmLineByLine_Ver2.Enabled = !barChkItmLineByLine_Ver2.Checked && allowChangeDocumentRoundingMethod
					&& !(myFormAction == ARCNFormAction.View);

				// Restores gridView1's layout, then recaptures the ToAccountRate index so the
				// stored value matches the restored column order.
				new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
				this.myToAccountRateVisibleIndex = this.gridColumnToAccountRate.VisibleIndex;

				// One helper instance serves both reverse payment grid views.
				this.myMouseDownHelper = new MouseDownHelper();
				this.myMouseDownHelper.Init(this.gvReverseGSTPayment);
				this.myMouseDownHelper.Init(this.gvReverseSSTPayment);

				#region RestoreDefaultJournalType

				// Restores the last saved journal type only for a new note that is not KIV, and
				// only if that value matches the first column of some lookup row. A DBNull or
				// missing row simply leaves the current journal type.
				if (myFormAction == ARCNFormAction.New && !myCN.IsKIV)
				{
					string lastSavedValue = r.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedID.ARCreditNoteJournalTypeID());
					System.Data.DataTable journalTypeDt = (System.Data.DataTable)lookUpEditJournalType.Properties.DataSource;
			
					bool exist = false;
					foreach (DataRow row in journalTypeDt.Rows)
					{
						if (row[0].Equals(lastSavedValue))
						{
							exist = true;
							break;
						}
					}
					if (exist)
					{
						this.myCN.JournalType = lastSavedValue;
					}
					// Called whether or not a match was found, right after the possible journal
					// type change.
					this.myMasterRecordUndo.KeepCurrentChanges();
				}
			
				#endregion
				// AutoSaveSeconds is converted to milliseconds; for example, 30 seconds gives an
				// interval of 30000.
				this.timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
				this.timer1.Enabled = true;

				if (myCN != null)
				{
					// The script hook runs last, after all setup, and receives the form, the
					// credit note, the bottom panel, both grids, the tab control and the form
					// action.
					FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(
						this,
						myCN,
						this.panelControl1,
						this.gridControl1,
						this.gridControl2,
						this.tabControl1,
						this.myFormAction);

					// The method is looked up by name and by the parameter types object and the
					// event args' runtime type.
					myCN.ScriptObject.RunMethod(
						"OnFormInitialize",
						new Type[] { typeof(object), eventArgs.GetType() },
						new object[] { this, eventArgs });
				}
           }
            catch (Exception exp)
            {
                // Any failure during setup aborts the dialog rather than leaving a
                // half-initialised form open.
                AppMessage.ShowErrorMessage(this, exp.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
		}
		#endregion

		#region InitLookupEdits
		/// <summary>
		/// Fills every header lookup and grid in-cell editor with its data source for this database
		/// setting.
		/// </summary>
		private void InitLookupEdits()
		{
			myCNTypeLookupEdit = new CNTypeLookupEditBuilder();
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(lookUpEditDebtorCode.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForARCNLookupEditBuilder.BuildLookupEdit(lookUpEditJournalType.Properties, myDBSetting);
			myCNTypeLookupEdit.BuildLookupEdit(lookUpEditCNType.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditNoteDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);

				// Uses the myReg field, not a fresh registry. An empty tax base currency falls
				// back to local currency; MYR picks the purchase currency builder, and anything
				// else picks the sales builder. Both target the same currency rate lookup, and
				// only the chosen builder's field is assigned.
				string taxBaseCurrencyCode = myReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
				if (taxBaseCurrencyCode.Length == 0)
				{
					taxBaseCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
				}
				if (taxBaseCurrencyCode == "MYR")
				{
					this.myPurchaseCurrencyLookupEdit = new PurchaseCurrencyLookupEditBuilder(myCN.GeneralSetting.LocalCurrencyCode);
					myPurchaseCurrencyLookupEdit.BuildLookupEdit(lookUpEditCurrencyRate.Properties, myDBSetting);
				}
				else
				{
					this.mySalesCurrencyLookupEdit = new SalesCurrencyLookupEditBuilder(myCN.GeneralSetting.LocalCurrencyCode);
					mySalesCurrencyLookupEdit.BuildLookupEdit(lookUpEditCurrencyRate.Properties, myDBSetting);
				}

			this.myTaxDocNoFormatLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.TaxDocNoFormatLookupEditBuilder();
			this.myTaxDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxDocNoFormat.Properties, myDBSetting);

			// Repository items are the grid's in-cell editors for account, project and department
			// columns.
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDebitAccNo, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, this.myDBSetting);

			// Tax type, supply/purchase and tariff editors back the tax columns that InitForm
			// shows or hides by the UseTaxType setting.
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSupplyPurchase, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTariffCode, this.myDBSetting);
		}
		#endregion

		#region SwitchFormMode
		/// <summary>
		/// Lays out the visible buttons from the panel's right edge leftwards, in array order, with
		/// a 4-pixel gap; hidden buttons keep their position. For example, with a panel width of
		/// 600 and a visible 75-wide sbtnCancel, x becomes 521; a next visible 75-wide button lands
		/// at 442.
		/// </summary>
		private void AdjustBottomButtons()
		{
			System.Windows.Forms.Control[] buttons = new System.Windows.Forms.Control[]
				{
					sbtnCancel,
					sbtnSavePrint,
					sbtnSavePreview,
					sbtnSave,
					sbtnClose,
					sbtnDelete,
					sbtnCancelDoc,
					sbtnEdit,
					btnPrint,
					btnPreview,
				};

			int x = this.panelControl1.Width;

			foreach (System.Windows.Forms.Control control in buttons)
			{
				if (control.Visible)
				{
					x -= control.Width;
					x -= 4;
					control.Left = x;
				}
			}
		}

		/// <summary>
		/// Mode 1 is view and mode 3 is knock-off; any other value gives the editable layout.
		/// </summary>
		private void SwitchFormMode(int mode)
		{
			bool isViewMode = (mode == 1);
			
			sbtnSave.Visible = !isViewMode;
			sbtnSavePreview.Visible = !isViewMode;
			sbtnSavePrint.Visible = !isViewMode;
			sbtnCancel.Visible = !isViewMode;
			panelGridButtons.Visible = !isViewMode;
			sbtnEdit.Visible = isViewMode;
			sbtnDelete.Visible = isViewMode;
			sbtnClose.Visible = isViewMode;
			sbtnCancelDoc.Visible = isViewMode;
			btnPrint.Visible = isViewMode;
			btnPreview.Visible = isViewMode;
			navigator1.Visible = isViewMode;
			this.searchButton.Enabled = !isViewMode;
			// This depends on myFormAction, not on the mode argument.
			this.simpleButtonChangeLocalNetTotal.Visible = (!(this.myFormAction == ARCNFormAction.View));

			bool allowChangeDocumentRoundingMethod = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());

			this.barChkItmOldARAPDocumentRounding.Enabled = !barChkItmOldARAPDocumentRounding.Checked && allowChangeDocumentRoundingMethod
				&& !isViewMode;
			this.barChkItmWholeDocument_Ver1.Enabled = !barChkItmWholeDocument_Ver1.Checked && allowChangeDocumentRoundingMethod
				&& !isViewMode;
			this.barChkItmWholeDocument_Ver2.Enabled = !barChkItmWholeDocument_Ver2.Checked && allowChangeDocumentRoundingMethod
				&& !isViewMode;
			this.barChkItmWholeDocument_Ver3.Enabled = !barChkItmWholeDocument_Ver3.Checked && allowChangeDocumentRoundingMethod
				&& !isViewMode;
			this.barChkItmLineByLine_Ver1.Enabled = !barChkItmLineByLine_Ver1.Checked && allowChangeDocumentRoundingMethod
				&& !isViewMode;
			this.barChkItmLineByLine_Ver2.Enabled = !barChkItmLineByLine_Ver2.Checked && allowChangeDocumentRoundingMethod
				&& !isViewMode;

			AdjustBottomButtons();

			// Modes 1 and 3 make the form's controls read-only.
			CYDETOR.Controls.Utils.SetReadOnly(this.Controls, mode == 1 || mode == 3);
			
			// In view mode the doc number box is always enabled; otherwise it needs the
			// AR_CN_EDIT_DOCNO right.
			this.textEditDocNo.Enabled = ( isViewMode || myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT_DOCNO", false)); 
			// Knock-off mode hides editing buttons and, after the form-wide read-only call, clears
			// ReadOnly on every gridView2 column so that grid stays editable.
			if (mode == 3)
			{
				this.simpleButtonChangeLocalNetTotal.Visible = false;
				this.searchButton.Enabled = false;
				this.panelGridButtons.Visible = false;
				foreach (GridColumn column in this.gridView2.Columns)
				{
					column.OptionsColumn.ReadOnly = false;
				}
			}
		}
        #endregion
    }
}
