/*
 * Prepares the credit note edit form for its current action (new, edit, view or knock-off) once
 * myCN, myFormAction and myDBSetting are set. InitForm restores grid layouts, builds the lookup
 * editors through InitLookupEdits, binds the data, applies field formats and saved settings, and
 * then calls SwitchFormMode for view or knock-off. SwitchFormMode toggles buttons and read-only
 * state, then calls AdjustBottomButtons to pack the visible buttons from the right. After that,
 * InitForm shows, locks or renames controls from the document's state, the user's access rights
 * and registry tax settings, and finally runs the document script's OnFormInitialize hook.
 */
using System;
using System.Data;
using System.IO;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Localization;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.XtraUtils;
using DevExpress.XtraBars;

using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.LicenseControl;
using MRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper;

namespace CYDETOR.TelroNex.ARAP.ARCN {
	/// <summary>
	/// Credit Note edit form.
	/// </summary>
	public partial class FormARCNEdit : DevExpress.XtraEditors.XtraForm {
		#region InitForm...
		private void InitForm() {
			try {
                // The instance is not stored; only the effect of constructing it for this form
                // name and gridView2 is used.
                new CustomizeGridLayout(myDBSetting, this.Name, this.gridView2);

                DBRegistry registry = DBRegistry.Create(myDBSetting);

                myUseTodayDate= registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());
				this.Tag = new MyFilterOption();
				lookUpEditDocNoFormat.EditValue = null;
				// These visible indexes are captured after gridView2's layout is applied and kept
				// in fields for later use; myToAccountRateVisibleIndex is captured again after
				// gridView1's layout.
				myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
				myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
				myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
				textEditDocNo.EditValueChanged += new EventHandler(textEditDocNo_EditValueChanged);
				
                // Description and reason editors each get a most-recently-used list from the
                // database setting, keyed by the numeric ids passed here.
                myMRUHelperDescription = MRUHelper.Create(myDBSetting, 102, this.textEditDescription.Properties);
                myMRUHelperReason = MRUHelper.Create(myDBSetting, 117, this.textEditReason.Properties);

				// Lookups are built before binding, and the journal type default further down
				// casts this lookup's DataSource to a DataTable, so InitLookupEdits must run
				// first.
				InitLookupEdits();
				BindDataControls();
				#region Init Form Control Utilitty...
				// Each AddField maps a bound field name to a display category (currency, rate,
				// date, percent); InitControls then applies those formats to the matching controls
				// on this form.
				FormControlUtil utility = new FormControlUtil(myDBSetting);
				utility.AddField("CurrencyRate", "CurrencyRate");
				utility.AddField("ToTaxCurrencyRate", "CurrencyRate");
				utility.AddField("ToAccountRate", "CurrencyRate");
				utility.AddField("DocDate", "Date2");
				utility.AddField("Amount", "Currency");
				utility.AddField("TaxableAmt", "Currency");
				utility.AddField("Tax", "Currency");
				utility.AddField("Total2", "Currency");
				utility.AddField("Tax", "Currency");
				utility.AddField("NetTotal", "Currency");
				utility.AddField("LocalTotal2", "Currency");
				utility.AddField("LocalTax", "Currency");
				utility.AddField("TaxCurrencyTax", "Currency");
				utility.AddField("LocalNetTotal", "Currency");
				utility.AddField("RefundAmt", "Currency");
				utility.AddField("OrgAmt", "Currency");
				utility.AddField("Outstanding", "Currency");
				utility.AddField("PaidAmt", "Currency");
				utility.AddField("TaxAdjustment", "Currency");
				utility.AddField("LocalTaxAdjustment", "Currency");
				utility.AddField("GainLossDate", "Date2");
                utility.AddField("TaxableAmt", "Currency");
                utility.AddField("LocalTaxableAmt", "Currency");
                utility.AddField("TaxCurrencyTaxableAmt", "Currency");
				utility.AddField("TaxRate", "Percent");
				utility.AddField("DueDate", "Date");
                utility.AddField("PaymentAmt", "Currency");
                utility.AddField("AppliedDocDate", "Date");
               
				utility.InitControls(this);
				#endregion
				FormSettings.Load("FormARCNEdit.setting", this, false);
				// The proceed-to-new checkbox is offered only when creating a document and the
				// edit option enables it.
				bool showAfterSave = (myFormAction == ARCNFormAction.New) && myEditOption.ShowProceedNewCN;
				checkEditAfterSave.Visible = showAfterSave;
				// Mode 1 is view and mode 3 is knock-off; New and Edit keep the designer's default
				// editable state. In view mode Esc triggers the Close button.
				if (myFormAction == ARCNFormAction.View) {
					this.SwitchFormMode(1);
					this.CancelButton = this.sbtnClose;
				} else if (myFormAction == ARCNFormAction.KnockOff) {
					this.SwitchFormMode(3);
				}
				// In view mode SwitchFormMode has already set this, so the access check only
				// governs editable actions.
				if (myFormAction != ARCNFormAction.View)
					textEditDocNo.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.AR_CN_EDIT_DOCNO.ToString(), false);
				// SetupControls runs only for an existing document being edited or knocked off.
				if (myFormAction == ARCNFormAction.Edit || myFormAction == ARCNFormAction.KnockOff)
					SetupControls();
				// Once any amount is knocked off, the debtor can no longer be changed.
				if (myCN.KnockOffAmt > 0) {
					lookUpEditDebtorCode.Enabled = false;
				}
				// A refunded note also locks the currency and rate, besides the debtor.
				if (myCN.RefundAmt > 0) {
					lookUpEditDebtorCode.Enabled = false;
					textEditCurrencyRate.Enabled = false;
					lookUpEditCurrencyRate.Enabled = false;
				}
				if (myCN.Cancelled)
					this.sbtnCancelDoc.Text = Localizer.GetString(ARAPStringId.Code_UncancelDocument);
				// A past credit note takes precedence over a year-to-date one; only one label text
				// is shown.
				if (myCN.IsPastCN) {
                    labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_PastCN);
					labelPastCN.Visible = true;
				}
                else if (myCN.IsYTDCN)
                {
                    labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_YTDCN);
                    labelPastCN.Visible = true;
                }
				else {
					labelPastCN.Visible = false;
				}
				labelCancelled.Visible = myCN.Cancelled;
				labelOfRefundAmt.Visible = myCN.RefundAmt > 0;
				textRefundAmt.Visible = myCN.RefundAmt > 0;
				// The source button appears only for a saved document whose SourceType is
				// non-empty.
				viewSourceButton.Visible = (myFormAction != ARCNFormAction.New) && myCN.SourceType.Length > 0;
				lookUpEditDocNoFormat.Visible = (myFormAction == ARCNFormAction.New && myCN.UserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.AR_CN_EDIT_DOCNO.ToString(), false));
				SetWindowCaption();
				// Module features are applied now and the same method is registered as a listener,
				// so later module changes re-apply them to this form.
				SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
				myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
				ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

				DBRegistry reg = DBRegistry.Create(myDBSetting);
                // TaxDate is nullable; when present it is shown as day/month/four-digit-year using
                // the invariant culture.
                lblTaxDateDisplay.Visible = myCN.TaxDate != null;
				string taxText = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
				if (myCN.TaxDate != null) {
					lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay,taxText, ((DateTime)myCN.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
				}
				// Captions are built from the registry's tax display name; for a name T the
				// columns read "T Adjustment", "Local T Adjustment", "T Export Country" and "T
				// Permit No.".
				gridColumnTax.Caption = taxText;
				gridColumnTaxType.Caption = Localizer.GetString(ARAPStringId.Code_Type, taxText);
				gridColumnTaxRate.Caption = Localizer.GetString(ARAPStringId.Code_Rate, taxText);
				gridColumnTaxAdjustment.Caption = taxText + " Adjustment";
				gridColumnLocalTaxAdjustment.Caption = string.Format("Local {0} Adjustment", taxText);
				gridColumnTaxExportCountry.Caption = taxText + " Export Country";
                gridColumnTaxPermitNo.Caption = taxText + " Permit No.";
				labelOfTax.Text = taxText + " :";
				labelOfLocalTax.Text = Localizer.GetString(ARAPStringId.Code_Local, labelOfTax.Text);
				labelToTaxCurrency.Text = Localizer.GetString(ARAPStringId.TaxCurrency, taxText) + " :";
				labelToTaxCurrencyRate.Text = Localizer.GetString(ARAPStringId.TaxCurrencyRate, taxText) + " :";

				bool useTaxType = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
				// This raw registry value has no local-currency fallback, unlike taxCurrencyCode
				// below, so the export country column at the SGD check needs the registry to hold
				// SGD explicitly.
				string taxBaseCurrencyCode = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());

                // The chained assignment gives every listed property the value of useTaxType: with
                // tax types off, tax inputs, labels and columns are hidden and left out of the
                // column customization form. Export country and local tax adjustment columns only
                // have their customization entry set here.
                textLocalTax.Visible = ckEdtInclusiveTax.Visible
                    = labelOfLocalTax.Visible
                    = labelOfTax.Visible
                    = textTax.Visible  
					= gridColumnTax.Visible
					= gridColumnTaxType.Visible
					= gridColumnTaxRate.Visible
					= gridColumnTaxableAmt.Visible
                    = gridColumnTaxPermitNo.Visible
					= gridColumnSupplyPurchase.Visible
					= gridColumnTaxAdjustment.Visible
					= gridColumnTaxType.OptionsColumn.ShowInCustomizationForm
					= gridColumnTaxRate.OptionsColumn.ShowInCustomizationForm
					= gridColumnTaxAdjustment.OptionsColumn.ShowInCustomizationForm
					= gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm
                    = gridColumnTax.OptionsColumn.ShowInCustomizationForm
                    = gridColumnTaxExportCountry.OptionsColumn.ShowInCustomizationForm
                    = gridColumnTaxPermitNo.OptionsColumn.ShowInCustomizationForm
					= gridColumnSupplyPurchase.OptionsColumn.ShowInCustomizationForm
                    = gridColumnTaxableAmt.OptionsColumn.ShowInCustomizationForm
                    = useTaxType;

				// Editing the tax type column needs both the document's IsAllowRunTaxType and the
				// user's right; the other tax edits depend only on their access rights.
				bool allowRunTaxType = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_CN_EDIT_TAXTYPE.ToString());
				bool allowGSTInclusiveEdit = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_CN_EDIT_GST_INCLUSIVE.ToString());
				bool allowEditTaxRate = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_CN_EDIT_GST_RATE.ToString());
				bool allowEditTaxAdjustment = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AR_CN_EDIT_TAXADJUSTMENT.ToString());

				this.gridColumnTaxAdjustment.OptionsColumn.AllowEdit = allowEditTaxAdjustment;
				this.gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = allowEditTaxAdjustment;
				this.gridColumnTaxRate.OptionsColumn.AllowEdit = allowEditTaxRate;
				this.ckEdtInclusiveTax.Enabled = allowGSTInclusiveEdit;
				this.gridColumnTaxType.OptionsColumn.AllowEdit = myCN.IsAllowRunTaxType && allowRunTaxType;

                // An empty tax base currency falls back to the local currency; the set-tax-date
                // bar item is shown only when the result is MYR.
                string taxCurrencyCode = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
                if (taxCurrencyCode.Length == 0)
                {
                    taxCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
                }
                if (taxCurrencyCode == "MYR")
                {
                    this.iSetTaxDate.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    this.iSetTaxDate.Visibility = BarItemVisibility.Never;
                }

				gridColumnTaxExportCountry.Visible = taxBaseCurrencyCode == "SGD" && useTaxType;

                // A rounding menu item is enabled only if it is not the checked one, the registry
                // allows changing the rounding method and the form is not in view mode, so the
                // current method cannot be re-selected. SwitchFormMode repeats this check using
                // its mode.
                bool allowChangeDocumentRoundingMethod = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
                barChkItmOldARAPDocumentRounding.Enabled = (barChkItmOldARAPDocumentRounding.Checked == false && allowChangeDocumentRoundingMethod && (myFormAction != ARCNFormAction.View));
                barChkItmWholeDocument_Ver1.Enabled = (barChkItmWholeDocument_Ver1.Checked == false && allowChangeDocumentRoundingMethod && (myFormAction != ARCNFormAction.View));
                barChkItmWholeDocument_Ver2.Enabled = (barChkItmWholeDocument_Ver2.Checked == false && allowChangeDocumentRoundingMethod && (myFormAction != ARCNFormAction.View));
                barChkItmWholeDocument_Ver3.Enabled = (barChkItmWholeDocument_Ver3.Checked == false && allowChangeDocumentRoundingMethod && (myFormAction != ARCNFormAction.View));
                barChkItmLineByLine_Ver1.Enabled = (barChkItmLineByLine_Ver1.Checked == false && allowChangeDocumentRoundingMethod && (myFormAction != ARCNFormAction.View));
                barChkItmLineByLine_Ver2.Enabled = (barChkItmLineByLine_Ver2.Checked == false && allowChangeDocumentRoundingMethod && (myFormAction != ARCNFormAction.View));

                // gridView1 gets its saved layout here, and the ToAccountRate index is read again
                // afterwards, replacing the value stored earlier.
                new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
                this.myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;

                myMouseDownHelper = new MouseDownHelper();
                myMouseDownHelper.Init(this.gvReverseGSTPayment);

                // New documents that are not KIV default to the last saved journal type, but only
                // if that id still appears in the first column of the lookup's rows. Otherwise the
                // document keeps its current journal type.
                if (myFormAction == ARCNFormAction.New && !myCN.IsKIV)
                {
                    string journalTypeID = reg.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedID.ARCreditNoteJournalTypeID());
                    DataTable dt = (DataTable)lookUpEditJournalType.Properties.DataSource;
                    bool isExist = false;
                    foreach (DataRow item in dt.Rows)
                    {
                        if (item[0].Equals(journalTypeID))
                        {
                            isExist = true;
                            break;
                        }
                    }
                    if (isExist)
                    {
                        myCN.JournalType = journalTypeID;
                    }
                    
                    // Keeping current changes makes this defaulted state the undo baseline instead
                    // of a pending user edit.
                    myMasterRecordUndo.KeepCurrentChanges();
                }

                // AutoSaveSeconds is converted to milliseconds; for example, 30 seconds gives an
                // interval of 30000.
                timer1.Interval = Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                if (myCN != null)
				{
					// The event args expose the document, bottom panel, both grids, tab control
					// and form action to the script; it runs last so the script sees the fully
					// initialized form.
					FormInitializeEventArgs e = new FormInitializeEventArgs(myCN,
						this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, this.myFormAction);

                    myCN.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });				
				}
			} catch (Exception ex) {
				// Any failure during initialization reports the message and closes the form with
				// DialogResult.Abort.
				AppMessage.ShowErrorMessage(this, ex.Message);
				this.DialogResult = DialogResult.Abort;
				this.Close();
			}
		}

		/// <summary>
		/// Builds the data sources and display settings for the header lookups and the grid's
		/// repository editors, mostly through the shared DefaultLookupEditBuilder for this database
		/// setting.
		/// </summary>
		private void InitLookupEdits() {
			myCNTypeLookupEdit = new CNTypeLookupEditBuilder();

			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.
				BuildLookupEdit(this.lookUpEditDebtorCode.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForARCNLookupEditBuilder.
				BuildLookupEdit(this.lookUpEditJournalType.Properties, myDBSetting);
			myCNTypeLookupEdit.
				BuildLookupEdit(this.lookUpEditCNType.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditNoteDocNoFormatLookupEditBuilder.
				BuildLookupEdit(this.lookUpEditDocNoFormat.Properties, myDBSetting);

            // The currency lookup builder depends on the tax base currency, falling back to local
            // currency. MYR uses the purchase builder; any other value uses the sales builder, so
            // only one of the two fields is assigned.
            string taxBaseCurrencyCode = myReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
            }

            if (taxBaseCurrencyCode == "MYR")
            {
                myPurchaseCurrencyLookupEdit = new PurchaseCurrencyLookupEditBuilder(myCN.GeneralSetting.LocalCurrencyCode);
                this.myPurchaseCurrencyLookupEdit.
                    BuildLookupEdit(this.lookUpEditCurrencyRate.Properties, myDBSetting);
            }
            else
            {
                mySalesCurrencyLookupEdit = new SalesCurrencyLookupEditBuilder(myCN.GeneralSetting.LocalCurrencyCode);
                this.mySalesCurrencyLookupEdit.
                    BuildLookupEdit(this.lookUpEditCurrencyRate.Properties, myDBSetting);
            }
            
			myTaxDocNoFormatLookupEditBuilder = new TaxDocNoFormatLookupEditBuilder();
			myTaxDocNoFormatLookupEditBuilder.
				BuildLookupEdit(lookUpEdit_TaxDocNoFormat.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.
				BuildLookupEdit(this.repositoryItemLookUpEditDebitAccNo, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.
				BuildLookupEdit(this.repositoryItemLookUpEditProjNo, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.
				BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.
				BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditSupplyPurchase, myDBSetting);
		}

		/// <summary>
		/// Lays out the visible buttons from the right edge in array order, with a 4-pixel gap
		/// after each; hidden buttons are skipped, so no gaps appear. For example, on an 800-wide
		/// panel with 75-wide buttons, the first visible one lands at 721 and the next at 642.
		/// </summary>
		private void AdjustBottomButtons() {
			Control[] btns = new Control[] { this.sbtnCancel, this.sbtnSavePrint, this.sbtnSavePreview, this.sbtnSave, this.sbtnClose, this.sbtnDelete, this.sbtnCancelDoc, this.sbtnEdit, this.btnPrint, this.btnPreview };
			int panelWidth = this.panelControl1.Width;
			foreach (Control btn in btns) {
				if (btn.Visible) {
					panelWidth -= btn.Width;
					panelWidth -= 4;
					btn.Left = panelWidth;
				}
			}
		}

        /// <summary>
        /// Mode 1 is view, mode 3 is knock-off and any other value is editable. View shows the
        /// Edit, Delete, Close, Cancel Document and Print buttons and the navigator; the other
        /// modes show the Save and Cancel buttons.
        /// </summary>
        private void SwitchFormMode(int mode)
        {
			bool viewMode = (mode == 1);
			this.sbtnSave.Visible = !viewMode;
			this.sbtnSavePreview.Visible = !viewMode;
			this.sbtnSavePrint.Visible = !viewMode;
			this.sbtnCancel.Visible = !viewMode;
			this.panelGridButtons.Visible = !viewMode;
			this.sbtnEdit.Visible = viewMode;
			this.sbtnDelete.Visible = viewMode;
			this.sbtnClose.Visible = viewMode;
			this.sbtnCancelDoc.Visible = viewMode;
			this.btnPrint.Visible = viewMode;
			this.btnPreview.Visible = viewMode;
			this.navigator1.Visible = viewMode;
			this.searchButton.Enabled = !viewMode;
            // This uses myFormAction rather than mode, so in knock-off mode the button is hidden
            // separately below.
            this.simpleButtonChangeLocalNetTotal.Visible = !(myFormAction == ARCNFormAction.View);
            
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            bool allowChangeDocumentRoundingMethod = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            this.barChkItmOldARAPDocumentRounding.Enabled = (barChkItmOldARAPDocumentRounding.Checked == false && allowChangeDocumentRoundingMethod && (viewMode == false));
            this.barChkItmWholeDocument_Ver1.Enabled = (barChkItmWholeDocument_Ver1.Checked == false && allowChangeDocumentRoundingMethod && (viewMode == false));
            this.barChkItmWholeDocument_Ver2.Enabled = (barChkItmWholeDocument_Ver2.Checked == false && allowChangeDocumentRoundingMethod && (viewMode == false));
            this.barChkItmWholeDocument_Ver3.Enabled = (barChkItmWholeDocument_Ver3.Checked == false && allowChangeDocumentRoundingMethod && (viewMode == false));
            this.barChkItmLineByLine_Ver1.Enabled = (barChkItmLineByLine_Ver1.Checked == false && allowChangeDocumentRoundingMethod && (viewMode == false));
            this.barChkItmLineByLine_Ver2.Enabled = (barChkItmLineByLine_Ver2.Checked == false && allowChangeDocumentRoundingMethod && (viewMode == false));
            
			// Buttons are repositioned only after their visibility is final, since
			// AdjustBottomButtons skips hidden ones.
			this.AdjustBottomButtons();
			// View and knock-off both make the form's controls read-only.
			CYDETOR.Controls.Utils.SetReadOnly(this.Controls, mode == 1 || mode == 3);
			// In view mode the doc number control stays enabled regardless of the edit right;
			// otherwise the access right decides.
			textEditDocNo.Enabled = viewMode || myCN.UserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.AR_CN_EDIT_DOCNO.ToString(), false);
			// Knock-off hides editing aids, then clears ReadOnly on every gridView2 column so that
			// grid's cells can still be entered while the rest of the form is read-only.
			if (mode == 3) {
                simpleButtonChangeLocalNetTotal.Visible = false;
				searchButton.Enabled = false;
				panelGridButtons.Visible = false;
				foreach (GridColumn col in this.gridView2.Columns) {
					col.OptionsColumn.ReadOnly = false;
				}
			}
		}
		#endregion

	}
}
