/*
 * Prepares the credit note edit form held in myCN for one of its actions (new, view, edit or
 * knock-off), reading settings through myDBSetting. InitForm runs the setup in order: it builds
 * the lookup editors, binds the data, applies field formats, and then enables, hides or relabels
 * controls based on myFormAction, the document's state, registry settings and the user's access
 * rights. SwitchFormMode sets the button set and read-only state for view mode (1) or knock-off
 * mode (3), and ends by calling AdjustBottomButtons to line up whichever bottom buttons are
 * visible. Any exception during InitForm shows its message and closes the form with an Abort
 * result.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.APCN
{
	public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm
	{
		#region Private Methods

        /// <summary>
        /// Runs the whole form setup in a fixed order, so later steps can rely on lookups, bindings
        /// and the form mode already being in place. Any failure is caught at the end and aborts
        /// the form.
        /// </summary>
        private void InitForm()
        {
            try
            {
                // A layout object is created for the second grid, keyed by this form's name. The
                // instance itself is not kept.
                new CustomizeGridLayout(myDBSetting, this.Name, this.gridView2);
                myCN.IsARAPForm = true;

                DBRegistry registry = DBRegistry.Create(myDBSetting);
                // Cached for later use. The flag comes from the database registry, not from the
                // form.
                myUseTodayDate = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());

                this.Tag = new MyFilterOption();

                lookUpEditDocNoFormat.EditValue = null;

                // Column positions are captured before the rest of setup runs. The account-rate
                // index is read again once the first grid's layout object has been created.
                myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
                myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
                myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
                this.textEditDocNo.EditValueChanged += new EventHandler(textEditDocNo_EditValueChanged);

                // The numeric ids passed here are kept as they are. Each helper is attached to the
                // properties of its own text editor.
                myMRUHelperDescription = MRUHelper.Create(myDBSetting, 112, textEditDescription.Properties);
                myMRUHelperReason = MRUHelper.Create(myDBSetting, 119, textEditReason.Properties);

                // Lookup data sources are built ahead of BindDataControls, so bound lookup editors
                // already have their lists when values are assigned.
                InitLookupEdits();

                this.BindDataControls();


                // Maps each bound field name to a format category such as currency, rate, date or
                // percent. InitControls then applies these formats across the form's controls.
                var formControlUtil = new FormControlUtil(myDBSetting);
                formControlUtil.AddField("CurrencyRate", "CurrencyRate");
                formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
                formControlUtil.AddField("ToAccountRate", "CurrencyRate");

                formControlUtil.AddField("DocDate", "Date2");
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
                formControlUtil.AddField("RefundAmt", "Currency");
                formControlUtil.AddField("OrgAmt", "Currency");
                formControlUtil.AddField("Outstanding", "Currency");
                formControlUtil.AddField("PaidAmt", "Currency");
                formControlUtil.AddField("TaxAdjustment", "Currency");
                formControlUtil.AddField("LocalTaxAdjustment", "Currency");
                formControlUtil.AddField("GainLossDate", "Date2");
                formControlUtil.AddField("TaxableAmt", "Currency");
                formControlUtil.AddField("LocalTaxableAmt", "Currency");
                formControlUtil.AddField("TaxCurrencyTaxableAmt", "Currency");
                formControlUtil.AddField("TaxRate", "Percent");
                formControlUtil.AddField("DueDate", "Date");

                formControlUtil.InitControls(this);

                // New loads the saved form settings and shows the proceed-to-new-document checkbox
                // if the edit options allow it. View and KnockOff switch to modes 1 and 3. Edit
                // does not call SwitchFormMode here.
                if (this.myFormAction == APCNFormAction.New)
                {
                    checkEditAfterSave.Visible = myEditOption.ShowProceedNewCN;
                    FormSettings.Load("FormAPCNEdit.setting", this, false);
                }
                else if (myFormAction == APCNFormAction.View)
                {
                    SwitchFormMode(1);
                    // In view mode, pressing Esc triggers the Close button.
                    this.CancelButton = sbtnClose;
                }
                else if (myFormAction == APCNFormAction.KnockOff)
                {
                    SwitchFormMode(3);
                }
                // Outside view mode, the document number can be edited only with the
                // AP_CN_EDIT_DOCNO right. View mode sets this in SwitchFormMode instead.
                if (this.myFormAction != APCNFormAction.View)
                {
                    this.textEditDocNo.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT_DOCNO", false);
                }
                if (myFormAction == APCNFormAction.Edit || myFormAction == APCNFormAction.KnockOff)
                {
                    SetupControls();
                }
                else if (myFormAction == APCNFormAction.New)
                {
                    SetupControlsForNewAction();
                }

                // Once any amount is knocked off, the creditor can no longer be changed.
                if (myCN.KnockOffAmt > 0)
                {
                    lookUpEditCreditorCode.Enabled = false;
                }

                // A refund also freezes the currency rate editors, besides the creditor.
                if (myCN.RefundAmt > 0)
                {
                    lookUpEditCreditorCode.Enabled = false;
                    textEditCurrencyRate.Enabled = false;
                    lookUpEditCurrencyRate.Enabled = false;
                }

                if (myCN.Cancelled)
                {
                    sbtnCancelDoc.Text = Localizer.GetString(ARAPStringId.Code_UncancelDocument);
                }

                // The past flag is checked first, so if both flags are set the label reads as
                // past, not YTD.
                if (myCN.IsPastCN)
                {
                    labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_PastCN);
                    labelPastCN.Visible = true;
                }
                else if (myCN.IsYTDCN)
                {
                    labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_YTDCN);
                    labelPastCN.Visible = true;
                }
                else
                {
                    labelPastCN.Visible = false;
                }

                labelCancelled.Visible = myCN.Cancelled;
                // The refund label and box appear only for a positive refund. A zero or negative
                // amount hides both.
                labelOfRefundAmt.Visible = myCN.RefundAmt > 0;
                textRefundAmt.Visible = myCN.RefundAmt > 0;

                // The source button appears only for a saved document that has a non-empty source
                // type.
                viewSourceButton.Visible = this.myFormAction != APCNFormAction.New && myCN.SourceType.Length > 0;

                // The doc-number format picker appears only when creating a document, and only for
                // users with the doc-number edit right.
                this.lookUpEditDocNoFormat.Visible = this.myFormAction == APCNFormAction.New && myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT_DOCNO", false);

                this.SetWindowCaption();

                // Applies the current module features right away, then registers the same
                // delegate, so later module changes update the form too. The delegate is kept in
                // myModuleDelegate.
                SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                myModuleDelegate = SetModuleFeature;
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

                //Doc Date 2
                lblDocDate2Display.Visible = myCN.DocDate2.HasValue;
                if (myCN.DocDate2.HasValue)
                {
                    // The date is always written day/month/year with the invariant culture,
                    // whatever the user's locale. For example, the third day of the eleventh month
                    // is shown as 03/11 followed by the four-digit year.
                    lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, ((DateTime)myCN.DocDate2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                }

                //Tax Date
                registry = DBRegistry.Create(myDBSetting);
                // The tax name shown to the user comes from the registry. It is used below in
                // every tax caption and label.
                string localName = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                lblTaxDateDisplay.Visible = myCN.TaxDate.HasValue;
                if (myCN.TaxDate.HasValue)
                {
                    lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, localName, ((DateTime)myCN.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                }

                this.gridColumnTax.Caption = localName;
                this.gridColumnTaxType.Caption = Localizer.GetString(ARAPStringId.Code_Type, localName);
                this.gridColumnTaxRate.Caption = Localizer.GetString(ARAPStringId.Code_Rate, localName);
                this.gridColumnTaxAdjustment.Caption = localName + " Adjustment";
                this.gridColumnLocalTaxAdjustment.Caption = string.Format("Local {0} Adjustment", localName);
                this.gridColumnTaxPermitNo.Caption = localName + " Permit No.";
                this.gridColumnTariffCode.Caption = localName + " Tariff Code";
                this.labelOfTax.Text = localName + " :";
                this.labelOfLocalTax.Text = Localizer.GetString(ARAPStringId.Code_Local, (this.labelOfTax.Text));
                this.labelToTaxCurrency.Text = Localizer.GetString(ARAPStringId.TaxCurrency, localName) + " :";
                this.labelToTaxCurrencyRate.Text = Localizer.GetString(ARAPStringId.TaxCurrencyRate, localName) + " :"; ;

                // A chained assignment, evaluated right to left. Every listed Visible and
                // ShowInCustomizationForm property receives the single UseTaxType registry value,
                // so tax columns and labels are shown or hidden together.
                this.gridColumnTaxAdjustment.Visible = this.gridColumnTax.Visible = this.gridColumnTax.OptionsColumn.ShowInCustomizationForm = this.gridColumnTariffCode.OptionsColumn.ShowInCustomizationForm = this.gridColumnTaxPermitNo.OptionsColumn.ShowInCustomizationForm = this.gridColumnSupplyPurchase.OptionsColumn.ShowInCustomizationForm = this.gridColumnTaxType.OptionsColumn.ShowInCustomizationForm = this.gridColumnTaxRate.OptionsColumn.ShowInCustomizationForm = this.gridColumnTaxAdjustment.OptionsColumn.ShowInCustomizationForm = this.gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = this.gridColumnTaxableAmt.Visible = this.gridColumnTaxableAmt.OptionsColumn.ShowInCustomizationForm = this.gridColumnTaxRate.Visible = this.gridColumnTaxType.Visible = this.gridColumnSupplyPurchase.Visible = this.gridColumnTariffCode.Visible = this.gridColumnTaxPermitNo.Visible = this.labelOfTax.Visible = this.labelOfLocalTax.Visible = this.textTax.Visible = this.textLocalTax.Visible = this.ckEdtInclusiveTax.Visible = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

                // Each tax-related edit right is checked separately. Each one controls its own
                // column or checkbox below.
                bool accessTaxClassificationEdit = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CP_RUNTAXCLASSIFICATION_EDIT.ToString());
                bool accessInclusiveTaxEdit = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CP_INCLUSIVETAX_EDIT.ToString());
                bool accessTaxRateEdit = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CP_TAXRATE_EDIT.ToString());
                bool accessTaxAdjustmentEdit = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CP_TAXADJUSTMENT_EDIT.ToString());

                this.gridColumnTaxAdjustment.OptionsColumn.AllowEdit = accessTaxAdjustmentEdit;
                this.gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = accessTaxAdjustmentEdit;
                this.gridColumnTaxRate.OptionsColumn.AllowEdit = accessTaxRateEdit;
                this.ckEdtInclusiveTax.Enabled = accessInclusiveTaxEdit;
                // Tax type is editable only when the document allows running tax type and the user
                // also holds the tax classification right.
                this.gridColumnTaxType.OptionsColumn.AllowEdit = myCN.IsAllowRunTaxType && accessTaxClassificationEdit;

                string localCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
                // An empty registry value falls back to the general local currency code.
                if (localCurrencyCode.Length == 0) localCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;

                // The set-tax-date menu item and editing of the supply/purchase column depend on
                // whether the tax base currency equals exactly "MYR".
                if (localCurrencyCode == "MYR")
                {
                    this.iSetTaxDate.Visibility = BarItemVisibility.Always;
                    this.gridColumnSupplyPurchase.OptionsColumn.AllowEdit = true;

                }
                else
                {
                    this.iSetTaxDate.Visibility = BarItemVisibility.Never;
                    this.gridColumnSupplyPurchase.OptionsColumn.AllowEdit = false;
                }
                bool allowChangeDocumentRounding = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
                // Each rounding option is enabled only when it is not already checked, the
                // registry allows changing the rounding method, and the form is not in view mode.
                // So the currently checked method always stays disabled.
                this.barChkItmOldARAPDocumentRounding.Enabled = !this.barChkItmOldARAPDocumentRounding.Checked && allowChangeDocumentRounding && myFormAction != APCNFormAction.View;
                this.barChkItmWholeDocument_Ver1.Enabled = !this.barChkItmWholeDocument_Ver1.Checked && allowChangeDocumentRounding && myFormAction != APCNFormAction.View;
                this.barChkItmWholeDocument_Ver2.Enabled = !this.barChkItmWholeDocument_Ver2.Checked && allowChangeDocumentRounding && myFormAction != APCNFormAction.View;
                this.barChkItmWholeDocument_Ver3.Enabled = !this.barChkItmWholeDocument_Ver3.Checked && allowChangeDocumentRounding && myFormAction != APCNFormAction.View;
                this.barChkItmLineByLine_Ver1.Enabled = !this.barChkItmLineByLine_Ver1.Checked && allowChangeDocumentRounding && myFormAction != APCNFormAction.View;
                this.barChkItmLineByLine_Ver2.Enabled = !this.barChkItmLineByLine_Ver2.Checked && allowChangeDocumentRounding && myFormAction != APCNFormAction.View;

                // The first grid's layout object is created here, after the tax columns are set
                // up. The account-rate index is recaptured right after it.
                new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
                myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;

                // Only new documents that are not KIV get the default journal type.
                if (myFormAction == APCNFormAction.New && !myCN.IsKIV)
                {
                    // The last saved journal type is applied only if it matches the first column
                    // of a row in the journal type lookup. Otherwise the document's current value
                    // stays.
                    string apccnJournalTypeID = registry.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedID.APCreditNoteJournalTypeID());
                    bool isValid = false;
                    System.Data.DataTable temp = (System.Data.DataTable)lookUpEditJournalType.Properties.DataSource;
                    foreach (System.Data.DataRow row in temp.Rows)
                    {
                        // object.Equals compares the row value with the stored string, so only an
                        // exact match of the same type counts.
                        if (row[0].Equals(apccnJournalTypeID))
                        {
                            isValid = true;
                            break;
                        }
                    }
                    if (isValid)
                    {
                        myCN.JournalType = apccnJournalTypeID;
                    }

                    // Called after the journal type default is applied, so the undo helper sees
                    // the updated value.
                    myMasterRecordUndo.KeepCurrentChanges();
                }

                // The setting is in seconds and the timer expects milliseconds. For example, 30
                // seconds becomes an Interval of 30000.
                timer1.Interval = global::CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;
                if (myCN != null)
                {
                    FormInitializeEventArgs arg = new FormInitializeEventArgs(this, myCN, panelControl1, gridControl1, gridControl2, tabControl1, this.myFormAction);
                    // Last step of setup. The document's script gets OnFormInitialize with the
                    // form and an argument bundle of its panels, grids, tab control and action, so
                    // a script sees the fully prepared form.
                    myCN.ScriptObject.RunMethod("OnFormInitialize", new System.Type[] { typeof(object), arg.GetType() }, new object[] { this, arg });
                }
            }
            catch (Exception ex)
            {
                // Any exception in setup is shown to the user. The form then closes with an Abort
                // result, so the caller can tell that initialization failed.
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        /// <summary>
        /// Fills the data sources of the header lookups and the grid's repository lookups. Most
        /// builders come from the shared per-database DefaultLookupEditBuilder. The CN type and
        /// currency builders are stored in fields instead.
        /// </summary>
        private void InitLookupEdits()
        {
            myCNTypeLookupEdit = new CNTypeLookupEditBuilder();

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(this.lookUpEditCreditorCode.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForAPCNLookupEditBuilder.BuildLookupEdit(this.lookUpEditJournalType.Properties, myDBSetting);
            myCNTypeLookupEdit.BuildLookupEdit(this.lookUpEditCNType.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEditDocNoFormat.Properties, myDBSetting);

            // The currency builder is created with the local currency code from the general
            // settings.
            myCurrencyLookupEdit = new PurchaseCurrencyLookupEditBuilder(myCN.GeneralSetting.LocalCurrencyCode);
            myCurrencyLookupEdit.BuildLookupEdit(this.lookUpEditCurrencyRate.Properties, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCreditAccNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTariffCode, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditSupplyPurchase, myDBSetting);
        }

        /// <summary>
        /// Places the visible bottom buttons right to left from the panel's right edge, in array
        /// order, with a 4-pixel gap before each one. Hidden buttons take no space.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] bottomButtons = new Control[] { this.sbtnCancel, this.sbtnSavePrint, this.sbtnSavePreview, this.sbtnSave, this.sbtnClose, this.sbtnDelete, this.sbtnCancelDoc, this.sbtnEdit, this.btnPrint, this.btnPreview };

            // For example, with a panel 500 wide and visible buttons 75 wide: the first visible
            // button lands at Left 421 and the next at 342.
            int right = this.panelControl1.Width;
            foreach (Control button in bottomButtons)
            {
                if (button.Visible)
                {
                    right -= button.Width;
                    right -= 4;
                    button.Left = right;
                }
            }
        }

        /// <summary>
        /// Mode 1 is view, mode 3 is knock-off, and any other value gets the editable layout. Only
        /// mode 1 counts as view for button visibility. Modes 1 and 3 both make the form read-only.
        /// </summary>
        private void SwitchFormMode(int mode)
        {
            bool viewDocMode = (mode == 1);

            this.sbtnSave.Visible = !viewDocMode;
            this.sbtnSavePreview.Visible = !viewDocMode;
            this.sbtnSavePrint.Visible = !viewDocMode;
            this.sbtnCancel.Visible = !viewDocMode;
            this.panelGridButtons.Visible = !viewDocMode;
            this.sbtnEdit.Visible = viewDocMode;
            this.sbtnDelete.Visible = viewDocMode;
            this.sbtnClose.Visible = viewDocMode;
            this.sbtnCancelDoc.Visible = viewDocMode;
            this.btnPrint.Visible = viewDocMode;
            this.btnPreview.Visible = viewDocMode;
            this.navigator1.Visible = viewDocMode;
            this.searchButton.Enabled = !viewDocMode;
            // Uses myFormAction rather than the mode argument. In mode 3 the button is hidden
            // again further down.
            this.simpleButtonChangeLocalNetTotal.Visible = myFormAction != APCNFormAction.View;

            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool allowChangeDocumentRounding = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            // Uses the same rule as InitForm: an option is enabled only if unchecked, allowed by
            // the registry and not in view mode.
            this.barChkItmOldARAPDocumentRounding.Enabled = !this.barChkItmOldARAPDocumentRounding.Checked && allowChangeDocumentRounding && !viewDocMode;
            this.barChkItmWholeDocument_Ver1.Enabled = !this.barChkItmWholeDocument_Ver1.Checked && allowChangeDocumentRounding && !viewDocMode;
            this.barChkItmWholeDocument_Ver2.Enabled = !this.barChkItmWholeDocument_Ver2.Checked && allowChangeDocumentRounding && !viewDocMode;
            this.barChkItmWholeDocument_Ver3.Enabled = !this.barChkItmWholeDocument_Ver3.Checked && allowChangeDocumentRounding && !viewDocMode;
            this.barChkItmLineByLine_Ver1.Enabled = !this.barChkItmLineByLine_Ver1.Checked && allowChangeDocumentRounding && !viewDocMode;
            this.barChkItmLineByLine_Ver2.Enabled = !this.barChkItmLineByLine_Ver2.Checked && allowChangeDocumentRounding && !viewDocMode;

            // Runs after the visibility changes above, so the layout uses the final set of visible
            // buttons.
            AdjustBottomButtons();
            // Makes every control on the form read-only in view and knock-off modes.
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, mode == 1 || mode == 3);
            // In view mode this enables the doc-number box whatever the user's rights. Otherwise
            // the AP_CN_EDIT_DOCNO right decides.
            textEditDocNo.Enabled = viewDocMode || myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT_DOCNO", false);

            // Knock-off mode keeps the form read-only but hides the grid buttons, search and the
            // local-net-total button.
            if (mode == 3)
            {
                this.simpleButtonChangeLocalNetTotal.Visible = false;
                this.searchButton.Enabled = false;
                this.panelGridButtons.Visible = false;
                // Runs after the form-wide read-only call, so this is the last setting the second
                // grid's columns receive and they stay editable.
                foreach (GridColumn column in this.gridView2.Columns)
                {
                    column.OptionsColumn.ReadOnly = false;
                }
            }
        }

		#endregion

    }
}
