/*
 * Sets up the debit note edit form once its document (myDN), action (myFormAction) and database
 * setting are assigned. InitForm builds the lookup editors first, then binds data, formats fields
 * and loads saved layout. It then adapts the form to the action, the document's state, tax
 * registry settings and user access rights, and finally runs the document's script hook.
 * SwitchFormMode toggles between view and edit button sets and calls AdjustBottomButtons to repack
 * the visible buttons from the right. Any exception during InitForm aborts and closes the form.
 */
namespace CYDETOR.TelroNex.ARAP.ARDN
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.FormUtils;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.RegistryID.LastSavedID;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Controls;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Windows.Forms;

    public partial class FormARDNEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Runs every setup step inside one try block, so a failure at any step reports the message
        /// and closes the form instead of leaving it half configured.
        /// </summary>
        private void InitForm()
        {
            try
            {
                Tag = new MyFilterOption();
                lookUpEditDocNoFormat.EditValue = null;
                myDN.IsARAPForm = true;
                // These visible indexes are read before the saved settings and grid layout are
                // applied, so they hold the designer positions of those columns.
                myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
                myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
                myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
                textEditDocNo.EditValueChanged += new EventHandler(textEditDocNo_EditValueChanged);
                myMRUHelperDescription = MRUHelper.Create(myDBSetting, 0x65, this.textEditDescription.Properties);
                myMRUHelperReason = MRUHelper.Create(myDBSetting, 0x76, this.textEditReason.Properties);
                // Lookups are built before binding, so the journal type lookup already has the
                // DataTable source that the default journal type search further down casts and
                // scans.
                InitLookupEdits();
                BindDataControls();
                // Maps field names to format categories; InitControls then applies them to this
                // form's controls after binding has taken place.
                FormControlUtil util = new FormControlUtil(myDBSetting);
                util.AddField("CurrencyRate", "CurrencyRate");
                util.AddField("ToTaxCurrencyRate", "CurrencyRate");
                util.AddField("ToAccountRate", "CurrencyRate");
                util.AddField("DocDate", "Date2");
                util.AddField("DueDate", "Date2");
                util.AddField("Amount", "Currency");
                util.AddField("TaxableAmt", "Currency");
                util.AddField("Tax", "Currency");
                util.AddField("Total2", "Currency");
                util.AddField("Tax", "Currency");
                util.AddField("NetTotal", "Currency");
                util.AddField("LocalTotal2", "Currency");
                util.AddField("LocalTax", "Currency");
                util.AddField("TaxCurrencyTax", "Currency");
                util.AddField("LocalNetTotal", "Currency");
                util.AddField("Outstanding", "Currency");
                util.AddField("TaxAdjustment", "Currency");
                util.AddField("LocalTaxAdjustment", "Currency");
                util.AddField("TaxableAmt", "Currency");
                util.AddField("LocalTaxableAmt", "Currency");
                util.AddField("TaxCurrencyTaxableAmt", "Currency");
                util.AddField("TaxRate", "Percent");
                util.InitControls(this);
                FormSettings.Load("FormARDNEdit.setting", this, false);
                // The "proceed after save" checkbox appears only when adding a new note and the
                // edit option asks for it.
                bool visible = (myFormAction == ARDNFormAction.AddNew) && myEditOption.ShowProceedNewDN;
                checkEditAfterSave.Visible = visible;
                // View opens in read-only mode with Close as the form's CancelButton, so the Esc
                // key triggers it; other actions only gate editing of the document number on the
                // AR_DN_EDIT_DOCNO right.
                if (myFormAction == ARDNFormAction.View)
                {
                    SwitchFormMode(1);
                    base.CancelButton = sbtnClose;
                }
                else
                {
                    textEditDocNo.Enabled = myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_EDIT_DOCNO", false);
                }
                // Once any payment amount is recorded (greater than zero), the debtor and currency
                // rate can no longer be changed.
                if (myDN.PaymentAmt > 0M)
                {
                    lookUpEditDebtorCode.Enabled = false;
                    textEditCurrencyRate.Enabled = false;
                    lookUpEditCurrencyRate.Enabled = false;
                }
                // For an already cancelled note the same button is relabelled to offer
                // uncancelling.
                if (myDN.Cancelled)
                {
                    sbtnCancelDoc.Text = Localizer.GetString((Enum)ARAPStringId.Code_UncancelDocument, new object[0]);
                }
                // A past note takes priority over a year-to-date note when both flags are set;
                // with neither, the label is hidden.
                if (myDN.IsPastDN)
                {
                    labelPastDN.Text = Localizer.GetString((Enum)ARAPStringId.Code_PastDN, new object[0]);
                    labelPastDN.Visible = true;
                }
                else if (myDN.IsYTDDN)
                {
                    labelPastDN.Text = Localizer.GetString((Enum)ARAPStringId.Code_YTDDN, new object[0]);
                    labelPastDN.Visible = true;
                }
                else
                {
                    labelPastDN.Visible = false;
                }
                labelCancelled.Visible = myDN.Cancelled;
                // The view-source button is shown only for saved notes whose SourceType is
                // non-empty.
                viewSourceButton.Visible = (myFormAction != ARDNFormAction.AddNew) && (myDN.SourceType.Length > 0);
                lookUpEditDocNoFormat.Visible = (myFormAction == ARDNFormAction.AddNew) && myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_EDIT_DOCNO", false);
                SetWindowCaption();
                // Module features are applied now, and the same method is registered as a listener
                // so later module changes reapply them.
                SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
                DBRegistry reg = DBRegistry.Create(myDBSetting);
                // The tax display name from the registry drives every tax caption below, so
                // renaming the tax in settings renames columns and labels.
                string taxDisplayName = reg.GetString(new TaxTypeDisplayName());
                lblTaxDateDisplay.Visible = myDN.TaxDate.HasValue;
                if (myDN.TaxDate.HasValue)
                {
                    // The tax date is formatted as two-digit day, two-digit month and four-digit
                    // year with the invariant culture, so the text does not depend on the
                    // machine's regional settings.
                    lblTaxDateDisplay.Text = Localizer.GetString((Enum)ARAPStringId.Code_TaxDateDisplay, new object[] { taxDisplayName, myDN.TaxDate.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) });
                }
                gridColumnTax.Caption = taxDisplayName;
                gridColumnTaxType.Caption = Localizer.GetString((Enum)ARAPStringId.Code_Type, new object[] { taxDisplayName });
                gridColumnTaxRate.Caption = Localizer.GetString((Enum)ARAPStringId.Code_Rate, new object[] { taxDisplayName });
                gridColumnTaxAdjustment.Caption = taxDisplayName + " Adjustment";
                gridColumnLocalTaxAdjustment.Caption = string.Format("Local {0} Adjustment", taxDisplayName);
                gridColumnTaxExportCountry.Caption = taxDisplayName + " Export Country";
                gridColumnTaxPermitNo.Caption = taxDisplayName + " Permit No.";
                gridColumnTariffCode.Caption = taxDisplayName + " Tariff Code";
                labelOfTax.Text = taxDisplayName + " :";
                // Built from labelOfTax.Text, which already ends in " :", so it must follow the
                // line that sets that label.
                labelOfLocalTax.Text = Localizer.GetString((Enum)ARAPStringId.Code_Local, new object[] { this.labelOfTax.Text });
                labelToTaxCurrency.Text = Localizer.GetString((Enum)ARAPStringId.TaxCurrency, new object[] { taxDisplayName }) + " :";
                labelToTaxCurrencyRate.Text = Localizer.GetString((Enum)ARAPStringId.TaxCurrencyRate, new object[] { taxDisplayName }) + " :";
                bool useTaxType = reg.GetBoolean(new UseTaxType());
                string taxBaseCurrencyCode = reg.GetString(new TaxBaseCurrencyCode());
                // Chained assignment: both the local tax box and the inclusive-tax checkbox take
                // the useTaxType value.
                txtLocalTax.Visible = ckEdtInclusiveTax.Visible = useTaxType;
                txtTax.Visible = useTaxType;
                labelOfLocalTax.Visible = useTaxType;
                labelOfTax.Visible = useTaxType;
                // Hiding these columns from the customization form stops users from dragging tax
                // columns back in when tax types are off.
                gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = useTaxType;
                gridColumnTaxAdjustment.OptionsColumn.ShowInCustomizationForm = useTaxType;
                gridColumnTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                gridColumnTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
                gridColumnSupplyPurchase.OptionsColumn.ShowInCustomizationForm = useTaxType;
                gridColumnTariffCode.OptionsColumn.ShowInCustomizationForm = useTaxType;
                gridColumnTaxPermitNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
                gridColumnTaxExportCountry.OptionsColumn.ShowInCustomizationForm = useTaxType;
                gridColumnTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
                gridColumnTaxableAmt.OptionsColumn.ShowInCustomizationForm = useTaxType;
                gridColumnTaxableAmt.Visible = useTaxType;
                gridColumnTaxRate.Visible = useTaxType;
                gridColumnTaxType.Visible = useTaxType;
                gridColumnSupplyPurchase.Visible = useTaxType;
                gridColumnTaxPermitNo.Visible = useTaxType;
                gridColumnTariffCode.Visible = useTaxType;
                gridColumnTax.Visible = useTaxType;
                gridColumnTaxAdjustment.Visible = useTaxType;
                bool allowEditTaxSetting = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.TaxAllowEditTaxSetting.ToString());
                bool allowInclusiveToggle = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.TaxAllowInclusiveExclusiveToggle.ToString());
                bool allowEditTaxRate = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.TaxAllowEditTaxRate.ToString());
                bool allowEditAdjustment = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.TaxAllowEditAdjustment.ToString());
                gridColumnTaxAdjustment.OptionsColumn.AllowEdit = allowEditAdjustment;
                gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = allowEditAdjustment;
                gridColumnTaxRate.OptionsColumn.AllowEdit = allowEditTaxRate;
                ckEdtInclusiveTax.Enabled = allowInclusiveToggle;
                // Tax type is editable only when the document allows running tax types and the
                // user also holds the edit-tax-setting right.
                gridColumnTaxType.OptionsColumn.AllowEdit = myDN.IsAllowRunTaxType && allowEditTaxSetting;
                // An empty registry value falls back to the local currency code; InitLookupEdits
                // applies the same rule, so the currency lookup and this branch agree.
                string baseCurrency = reg.GetString(new TaxBaseCurrencyCode());
                if (baseCurrency.Length == 0)
                {
                    baseCurrency = myDN.GeneralSetting.LocalCurrencyCode;
                }
                // Only a base currency of "MYR" shows the set-tax-date bar item and makes the
                // supply/purchase column editable.
                if (baseCurrency == "MYR")
                {
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    gridColumnSupplyPurchase.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    gridColumnSupplyPurchase.OptionsColumn.AllowEdit = false;
                }
                // Uses the raw registry code without the local currency fallback, so the export
                // country column shows only when the registry itself holds "SGD" and tax types are
                // in use.
                gridColumnTaxExportCountry.Visible = (taxBaseCurrencyCode == "SGD") && useTaxType;
                bool allowChangeRounding = reg.GetBoolean(new AllowChangeDocumentRoundingMethod());
                // Each rounding option is enabled only while unchecked, the registry allows
                // changing rounding, and the form is not in View; the selected option therefore
                // cannot be clicked again.
                barChkItmOldARAPDocumentRounding.Enabled = ((barChkItmOldARAPDocumentRounding.Checked == false) && allowChangeRounding) && (myFormAction != ARDNFormAction.View);
                barChkItmWholeDocument_Ver1.Enabled = ((barChkItmWholeDocument_Ver1.Checked == false) && allowChangeRounding) && (myFormAction != ARDNFormAction.View);
                barChkItmWholeDocument_Ver2.Enabled = ((barChkItmWholeDocument_Ver2.Checked == false) && allowChangeRounding) && (myFormAction != ARDNFormAction.View);
                barChkItmWholeDocument_Ver3.Enabled = ((barChkItmWholeDocument_Ver3.Checked == false) && allowChangeRounding) && (myFormAction != ARDNFormAction.View);
                barChkItmLineByLine_Ver1.Enabled = ((barChkItmLineByLine_Ver1.Checked == false) && allowChangeRounding) && (myFormAction != ARDNFormAction.View);
                barChkItmLineByLine_Ver2.Enabled = ((barChkItmLineByLine_Ver2.Checked == false) && allowChangeRounding) && (myFormAction != ARDNFormAction.View);
                new CustomizeGridLayout(myDBSetting, base.Name, this.gridView1);
                // Read again after the saved settings and grid layout have been applied, so it
                // reflects any user rearrangement.
                myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
                myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
                myMouseDownHelper.Init(gvBadDebtRecovery);
                // New, non-KIV notes default to the registry's journal type, but only if that ID
                // appears in the first column of the journal type lookup's table; otherwise the
                // note keeps its current journal type.
                if ((myFormAction == ARDNFormAction.AddNew) && !myDN.IsKIV)
                {
                    string journalTypeID = reg.GetString(new ARDebitNoteJournalTypeID());
                    bool found = false;
                    foreach (DataRow row in ((DataTable)this.lookUpEditJournalType.Properties.DataSource).Rows)
                    {
                        if ((row[0].Equals(journalTypeID) == true))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        myDN.JournalType = journalTypeID;
                    }
                    // Called after the default is assigned, so the undo helper's kept state
                    // already includes the default journal type.
                    myMasterRecordUndo.KeepCurrentChanges();
                }
                // AutoSaveSeconds is multiplied by 1000 (0x3e8) because Timer.Interval is in
                // milliseconds; for example, 30 seconds gives 30000.
                timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 0x3e8;
                timer1.Enabled = true;
                if (myDN != null)
                {
                    // The script hook runs last, so OnFormInitialize sees the fully configured
                    // form and gets the form, document, main panel, grid, tab control and action.
                    FormInitializeEventArgs args = new FormInitializeEventArgs(this, myDN, panelControl1, gridControl1, tabControl1, myFormAction);
                    myDN.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
                }
            }
            catch (Exception ex)
            {
                // DialogResult is set to Abort before closing, so the caller can tell that
                // initialization failed.
                AppMessage.ShowErrorMessage(this, ex.Message);
                base.DialogResult = DialogResult.Abort;
                base.Close();
            }
        }

        /// <summary>
        /// Builds the data sources for the header lookups and the grid's repository editors. Most
        /// come from the shared per-database DefaultLookupEditBuilder; the DN type, currency and
        /// tax doc-no format builders are kept in fields. The currency builder is chosen by the tax
        /// base currency: "MYR" uses the purchase currency builder, anything else the sales one,
        /// and both receive the local currency code.
        /// </summary>
        private void InitLookupEdits()
        {
            myDNTypeLookupEdit = new DNTypeLookupEditBuilder();
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(this.lookUpEditDebtorCode.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForARInvoiceDNLookupEditBuilder.BuildLookupEdit(this.lookUpEditJournalType.Properties, myDBSetting);
            myDNTypeLookupEdit.BuildLookupEdit(this.lookUpEditDNType.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.BuildLookupEdit(this.lookUpEditAgent.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(this.lookUpEditDisplayTerm.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebitNoteDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEditDocNoFormat.Properties, myDBSetting);
            // Reads through myReg, whereas InitForm creates its own DBRegistry; both read the same
            // TaxBaseCurrencyCode key and apply the same empty-value fallback.
            string baseCurrency = myReg.GetString(new TaxBaseCurrencyCode());
            if (baseCurrency.Length == 0)
            {
                baseCurrency = myDN.GeneralSetting.LocalCurrencyCode;
            }
            if (baseCurrency == "MYR")
            {
                myPurchaseCurrencyLookupEdit = new PurchaseCurrencyLookupEditBuilder(myDN.GeneralSetting.LocalCurrencyCode);
                myPurchaseCurrencyLookupEdit.BuildLookupEdit(this.lookUpEditCurrencyRate.Properties, myDBSetting);
            }
            else
            {
                mySalesCurrencyLookupEdit = new SalesCurrencyLookupEditBuilder(myDN.GeneralSetting.LocalCurrencyCode);
                mySalesCurrencyLookupEdit.BuildLookupEdit(this.lookUpEditCurrencyRate.Properties, myDBSetting);
            }
            myTaxDocNoFormatLookupEditBuilder = new TaxDocNoFormatLookupEditBuilder();
            myTaxDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxDocNoFormat.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditCreditAccNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSupplyPurchase, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTariffCode, myDBSetting);
        }

        /// <summary>
        /// Packs visible buttons right to left along panelControl1 with a 4-pixel gap; the array
        /// order sets the placement, and hidden buttons are skipped, so no gaps appear. Example:
        /// with a panel 600 wide and visible buttons 75 wide, the first goes at 600-75-4=521 and
        /// the next at 521-79=442.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] controlArray = new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnClose, sbtnDelete, sbtnCancelDoc, sbtnEdit, btnPrint, btnPreview };
            int num = panelControl1.Width;
            foreach (Control control in controlArray)
            {
                if (control.Visible)
                {
                    num -= control.Width;
                    num -= 4;
                    control.Left = num;
                }
            }
        }

        /// <summary>
        /// Mode 1 is view mode; any other value gives edit mode. View shows Edit, Delete, Close,
        /// Cancel-document, print, preview and the navigator, while edit shows the save and cancel
        /// buttons and the grid button panel. After the buttons are toggled, they are repositioned
        /// and the form's controls are set read-only or editable.
        /// </summary>
        private void SwitchFormMode(int mode)
        {
            bool isViewMode = mode == 1;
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
            searchButton.Enabled = !isViewMode;
            // Depends on the form action, not the mode argument, so a form opened as View keeps
            // this button hidden even after switching to edit mode.
            simpleButtonChangeLocalNetTotal.Visible = !(myFormAction == ARDNFormAction.View);
            // The registry is reread on every switch, and each rounding option follows the same
            // rule as in InitForm, with view mode in place of the View action.
            bool allowChangeDocumentRoundingMethodRegistry = DBRegistry.Create(myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod());
            barChkItmOldARAPDocumentRounding.Enabled = ((barChkItmOldARAPDocumentRounding.Checked == false) && allowChangeDocumentRoundingMethodRegistry) && !isViewMode;
            barChkItmWholeDocument_Ver1.Enabled = ((barChkItmWholeDocument_Ver1.Checked == false) && allowChangeDocumentRoundingMethodRegistry) && !isViewMode;
            barChkItmWholeDocument_Ver2.Enabled = ((barChkItmWholeDocument_Ver2.Checked == false) && allowChangeDocumentRoundingMethodRegistry) && !isViewMode;
            barChkItmWholeDocument_Ver3.Enabled = ((barChkItmWholeDocument_Ver3.Checked == false) && allowChangeDocumentRoundingMethodRegistry) && !isViewMode;
            barChkItmLineByLine_Ver1.Enabled = ((barChkItmLineByLine_Ver1.Checked == false) && allowChangeDocumentRoundingMethodRegistry) && !isViewMode;
            barChkItmLineByLine_Ver2.Enabled = ((barChkItmLineByLine_Ver2.Checked == false) && allowChangeDocumentRoundingMethodRegistry) && !isViewMode;
            // Must follow the visibility changes above, because the layout only places buttons
            // that are currently visible.
            AdjustBottomButtons();
            CYDETOR.Controls.Utils.SetReadOnly(Controls, isViewMode);
            // In view mode the document number box is enabled regardless of rights; in edit mode
            // it is enabled only with the AR_DN_EDIT_DOCNO right.
            textEditDocNo.Enabled = isViewMode || myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_EDIT_DOCNO", false);
        }
    }
}
