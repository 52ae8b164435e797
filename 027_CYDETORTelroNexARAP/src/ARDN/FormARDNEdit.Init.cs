/*
 * Sets up the debit note edit form once its document, database setting and form action are known.
 * InitForm is the entry point: it builds the lookup editors, binds data, applies field formats and
 * saved settings, and then shows, hides, enables or relabels controls from the form action, the
 * document's state, registry settings and the user's access rights. SwitchFormMode toggles between
 * view and edit layouts and calls AdjustBottomButtons to re-pack the visible bottom buttons from
 * the right. InitForm ends by running the document's script hook so a script sees a fully prepared
 * form; any exception along the way aborts and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Controls;
using CYDETOR.Data;
using DevExpress.XtraGrid;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    public partial class FormARDNEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Any exception thrown during setup is caught below: the message is shown, DialogResult
        /// becomes Abort and the form closes, so a half-initialized form is never left open for
        /// editing.
        /// </summary>
        private void InitForm()
        {
            try
            {
                // The filter option is stored in the form's Tag, and the doc-no format lookup
                // starts with no selection.
                Tag = new MyFilterOption();
                lookUpEditDocNoFormat.EditValue = null;

                // Grid column positions are read from the designer layout before saved settings
                // and CustomizeGridLayout run; only the ToAccountRate index is read again after
                // the layout is customized.
                myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
                myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
                myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;

                textEditDocNo.EditValueChanged += new EventHandler(textEditDocNo_EditValueChanged);
                // Description and reason editors each get a most-recently-used list keyed by their
                // own MRU constant, so the two histories are kept apart.
                myMRUHelperDescription = TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, CYDETOR.TelroNex.Const.MRUConst.ARDNDescription, textEditDescription.Properties);
                myMRUHelperReason = TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, CYDETOR.TelroNex.Const.MRUConst.ARDNReason, textEditReason.Properties);
                
                // Lookups are built before data binding. The journal type check near the end
                // relies on the data source that InitLookupEdits attaches to
                // lookUpEditJournalType.
                InitLookupEdits();
                BindDataControls();

                // Each AddField pairs a data field name with a format category (rate, date,
                // currency or percent), and InitControls(this) then applies those formats to this
                // form's controls.
                TelroNex.XtraUtils.FormControlUtil dg = new TelroNex.XtraUtils.FormControlUtil(myDBSetting);
                
                dg.AddField("CurrencyRate", "CurrencyRate");
                dg.AddField("ToTaxCurrencyRate", "CurrencyRate");
                dg.AddField("ToAccountRate", "CurrencyRate");
                
                dg.AddField("DocDate", "Date2");
                dg.AddField("DueDate", "Date2");

                dg.AddField("Amount", "Currency");
                dg.AddField("TaxableAmt", "Currency");
                dg.AddField("Tax", "Currency");
                dg.AddField("Total2", "Currency");

                dg.AddField("Tax", "Currency");
                dg.AddField("NetTotal", "Currency");
                dg.AddField("LocalTotal2", "Currency");
                dg.AddField("LocalTax", "Currency");
                dg.AddField("TaxCurrencyTax", "Currency");
                dg.AddField("LocalNetTotal", "Currency");
                dg.AddField("Outstanding", "Currency");
                dg.AddField("TaxAdjustment", "Currency");
                dg.AddField("LocalTaxAdjustment", "Currency");
                dg.AddField("TaxableAmt", "Currency");
                dg.AddField("LocalTaxableAmt", "Currency");
                dg.AddField("TaxCurrencyTaxableAmt", "Currency");
                dg.AddField("TaxRate", "Percent");

                dg.InitControls(this);

                // The "after save, proceed with new" check box is shown only when creating a note
                // and the edit option allows it.
                FormUtils.FormSettings.Load("FormARDNEdit.setting", this, false);
                bool showProceedNewDN = myFormAction == ARDNFormAction.New && myEditOption.ShowProceedNewDN;
                checkEditAfterSave.Visible = showProceedNewDN;
                // In view mode the form switches to its read-only layout and Esc triggers the
                // Close button. In any other mode the doc no can be edited only with the
                // AR_DN_EDIT_DOCNO right.
                if (myFormAction == ARDNFormAction.View)
                {
                    SwitchFormMode(1);
                    this.CancelButton = sbtnClose;
                }
                else
                    textEditDocNo.Enabled = myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_EDIT_DOCNO", false);

                // Once any payment amount is recorded against the note, the debtor and the
                // currency rate are locked, so the paid amount cannot be moved to another debtor
                // or revalued.
                if (myDN.PaymentAmt > 0)
                {
                    lookUpEditDebtorCode.Enabled = false;

                    textEditCurrencyRate.Enabled = false;
                    lookUpEditCurrencyRate.Enabled = false;
                }

                // For a cancelled note the cancel button is relabelled so that it un-cancels
                // instead.
                if (myDN.Cancelled) 
                    sbtnCancelDoc.Text = Localization.Localizer.GetString(ARAPStringId.Code_UncancelDocument);
                
                // Past takes precedence over YTD: a note flagged as both shows only the past
                // label, and the shared label is hidden when neither flag is set.
                if (myDN.IsPastDN)
                {
                    labelPastDN.Text = Localization.Localizer.GetString(ARAPStringId.Code_PastDN);
                    labelPastDN.Visible = true;
                }
                else if (myDN.IsYTDDN)
                {
                    labelPastDN.Text = Localization.Localizer.GetString(ARAPStringId.Code_YTDDN);
                    labelPastDN.Visible = true;
                }
                else
                    labelPastDN.Visible = false;
                labelCancelled.Visible = myDN.Cancelled;

                // View Source appears only for saved notes with a non-empty SourceType. The doc-no
                // format picker appears only for new notes and only to users who may edit the doc
                // no.
                viewSourceButton.Visible = (myFormAction != ARDNFormAction.New)&& (myDN.SourceType.Length > 0);
                lookUpEditDocNoFormat.Visible = (myFormAction == ARDNFormAction.New) && myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_EDIT_DOCNO", false);

                SetWindowCaption();

                // Module features are applied once now, and the same delegate is then registered
                // as a listener so that later module changes call SetModuleFeature again.
                SetModuleFeature(LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);

                myModuleDelegate = new Controller.ModuleControllerListenerDelegate(SetModuleFeature);
                LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

                //Tax
                DBRegistry reg = DBRegistry.Create(myDBSetting);
                // The registry's display name for the tax type is inserted into every tax caption
                // and label below, so all of them follow the configured name.
                string taxTypeDisplayName = reg.GetString(new RegistryID.Misc.TaxTypeDisplayName());
                
                // TaxDate is nullable. When it is set it is shown as a two-digit day, two-digit
                // month and four-digit year separated by slashes, using the invariant culture so
                // the format does not depend on the user's locale.
                if (myDN.TaxDate != null)
                {
                    lblTaxDateDisplay.Visible = true;
                    lblTaxDateDisplay.Text = Localization.Localizer.GetString(ARAPStringId.Code_TaxDateDisplay,
                                                                              taxTypeDisplayName, ((System.DateTime) myDN.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    lblTaxDateDisplay.Visible = false;
                }
                   

                gridColumnTax.Caption = taxTypeDisplayName;
                gridColumnTaxType.Caption = Localization.Localizer.GetString(ARAPStringId.Code_Type, taxTypeDisplayName);
                gridColumnTaxRate.Caption = Localization.Localizer.GetString(ARAPStringId.Code_Rate, taxTypeDisplayName);
                gridColumnTaxAdjustment.Caption = taxTypeDisplayName + " Adjustment";
                gridColumnLocalTaxAdjustment.Caption = string.Format("Local {0} Adjustment", taxTypeDisplayName);
                gridColumnTaxExportCountry.Caption = taxTypeDisplayName + " Export Country";
                gridColumnTaxPermitNo.Caption = taxTypeDisplayName + " Permit No.";

                labelOfTax.Text = taxTypeDisplayName + " :";
                labelOfLocalTax.Text = Localization.Localizer.GetString(ARAPStringId.Code_Local, labelOfTax.Text);
                labelToTaxCurrency.Text = Localization.Localizer.GetString(ARAPStringId.TaxCurrency, taxTypeDisplayName) + " :";
                labelToTaxCurrencyRate.Text = Localization.Localizer.GetString(ARAPStringId.TaxCurrencyRate, taxTypeDisplayName) + " :";

                // This single UseTaxType flag drives both visibility and presence in the column
                // customization form for the tax columns and labels in the chained assignment
                // below. The local tax adjustment column only has its customization flag set here,
                // and the export country column gets its visibility further down.
                Boolean showTax = reg.GetBoolean(new RegistryID.Misc.UseTaxType());

                string taxBaseCurrencyCode = reg.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());

                gridColumnTaxAdjustment.Visible = gridColumnTax.Visible = gridColumnTaxPermitNo.Visible = gridColumnSupplyPurchase.Visible = gridColumnTaxType.Visible = gridColumnTaxRate.Visible = gridColumnTaxableAmt.Visible = gridColumnTaxableAmt.OptionsColumn.ShowInCustomizationForm = gridColumnTax.OptionsColumn.ShowInCustomizationForm = gridColumnTaxExportCountry.OptionsColumn.ShowInCustomizationForm = gridColumnTaxPermitNo.OptionsColumn.ShowInCustomizationForm = gridColumnSupplyPurchase.OptionsColumn.ShowInCustomizationForm = gridColumnTaxType.OptionsColumn.ShowInCustomizationForm = gridColumnTaxRate.OptionsColumn.ShowInCustomizationForm = gridColumnTaxAdjustment.OptionsColumn.ShowInCustomizationForm = gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = labelOfTax.Visible = labelOfLocalTax.Visible = txtTax.Visible = txtLocalTax.Visible = ckEdtInclusiveTax.Visible = showTax;
                
                // Each tax-related edit permission is checked separately. The tax type column
                // additionally needs the document's IsAllowRunTaxType; the non-short-circuit &
                // evaluates both sides.
                bool accessAdjust = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Code_ARAP_Doc_Allow_Edit_Adjustment.ToString());
                bool accessTaxType = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Code_ARAP_Doc_Allow_Edit_Tax_Type.ToString());
                bool accessInclusive = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Code_ARAP_Doc_Allow_Edit_Inclusive_Tax.ToString());
                bool accessEdtTaxAdj = myDN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Code_ARAP_Doc_Allow_Edit_Tax_Adjustment.ToString());

                gridColumnTaxAdjustment.OptionsColumn.AllowEdit = accessEdtTaxAdj;
                gridColumnLocalTaxAdjustment.OptionsColumn.AllowEdit = accessEdtTaxAdj;
                gridColumnTaxRate.OptionsColumn.AllowEdit = accessAdjust;
                ckEdtInclusiveTax.Enabled = accessInclusive;
                gridColumnTaxType.OptionsColumn.AllowEdit = myDN.IsAllowRunTaxType & accessTaxType;
                
                // When the registry has no tax currency, the local currency is used instead. The
                // Set Tax Date menu item is shown only when the resulting code is exactly "MYR".
                string taxCurrencyCode = reg.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
                if (taxCurrencyCode.Length == 0)
                    taxCurrencyCode = myDN.GeneralSetting.LocalCurrencyCode;
                if (taxCurrencyCode == "MYR")
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                else
                    iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                
                // The export country column uses the raw registry value, without the
                // local-currency fallback, so an empty registry setting keeps it hidden even when
                // the local currency is "SGD".
                gridColumnTaxExportCountry.Visible = (taxBaseCurrencyCode == "SGD") & showTax;
                // Each rounding-method menu item is enabled only if it is not already checked, the
                // registry allows changing the method, and the form is not in view mode. The
                // current choice therefore cannot be clicked again, and nothing can be changed in
                // view mode.
                bool isAllowChangeDocumentRoundingMethod = reg.GetBoolean(new RegistryID.Misc.AllowChangeDocumentRoundingMethod());
                barChkItmOldARAPDocumentRounding.Enabled = (!barChkItmOldARAPDocumentRounding.Checked) && isAllowChangeDocumentRoundingMethod && (myFormAction != ARDNFormAction.View);
                barChkItmWholeDocument_Ver1.Enabled = (!barChkItmWholeDocument_Ver1.Checked) && isAllowChangeDocumentRoundingMethod && (myFormAction != ARDNFormAction.View);
                barChkItmWholeDocument_Ver2.Enabled = (!barChkItmWholeDocument_Ver2.Checked) && isAllowChangeDocumentRoundingMethod && (myFormAction != ARDNFormAction.View);
                barChkItmWholeDocument_Ver3.Enabled = (!barChkItmWholeDocument_Ver3.Checked) && isAllowChangeDocumentRoundingMethod && (myFormAction != ARDNFormAction.View);
                barChkItmLineByLine_Ver1.Enabled = (!barChkItmLineByLine_Ver1.Checked) && isAllowChangeDocumentRoundingMethod && (myFormAction != ARDNFormAction.View);
                barChkItmLineByLine_Ver2.Enabled = (!barChkItmLineByLine_Ver2.Checked) && isAllowChangeDocumentRoundingMethod && (myFormAction != ARDNFormAction.View);
                
                // The ToAccountRate column index is read again after CustomizeGridLayout is
                // constructed for gridView1, so any position change made there is picked up.
                new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridView1);
                myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
                myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
                myMouseDownHelper.Init(this.gvBadDebtRecovery);

                // For a new note that is not KIV, the last saved journal type is restored, but
                // only if it still appears in the first column of the journal type lookup's rows.
                // Otherwise the document keeps its own value. KeepCurrentChanges is called
                // afterwards so that this preset is part of the kept master state.
                if (myFormAction == ARDNFormAction.New)
                    if (!myDN.IsKIV)
                    {
                        string lastJournalType = reg.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedID.ARDebitNoteJournalTypeID());
                        DataTable lastJournalTypeTable = (DataTable)lookUpEditJournalType.Properties.DataSource;
                        bool journalTypeExisted = false;
                        foreach (DataRow dataRow in lastJournalTypeTable.Rows)
                        {
                            if (dataRow[0].Equals(lastJournalType))
                            {
                                journalTypeExisted = true;
                                break;
                            }
                        }
                        if (journalTypeExisted)
                            myDN.JournalType = lastJournalType;
                        myMasterRecordUndo.KeepCurrentChanges();
                    }

                // AutoSaveSeconds is converted to the timer's milliseconds; for example, 30
                // seconds gives an interval of 30000.
                timer1.Interval = Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                // The script hook runs last, with the signature (object, FormInitializeEventArgs).
                // It receives the form and an argument object wrapping the document, the bottom
                // panel, the detail grid, the tab control and the form action, so a script can
                // adjust a fully prepared form.
                if (myDN != null)
                {
                    FormInitializeEventArgs args = new FormInitializeEventArgs(myDN, panelControl1, 
                        gridControl1, tabControl1, myFormAction);
                    myDN.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
                }
            }
            catch (Exception error)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, error.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        /// <summary>
        /// Builds each header lookup and each grid repository lookup from the shared per-database
        /// builders. The currency lookup builder depends on the tax base currency: it falls back to
        /// the local currency when the registry value is empty, uses the purchase builder for "MYR"
        /// and the sales builder for any other code, and either builder receives the local currency
        /// code.
        /// </summary>
        private void InitLookupEdits()
        {
            myDNTypeLookupEdit = new DNTypeLookupEditBuilder();

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(lookUpEditDebtorCode.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForARInvoiceDNLookupEditBuilder.BuildLookupEdit(lookUpEditJournalType.Properties, myDBSetting);
            myDNTypeLookupEdit.BuildLookupEdit(lookUpEditDNType.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.BuildLookupEdit(lookUpEditAgent.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebitNoteDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
            
            string taxBaseCurrencyCode = myReg.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = myDN.GeneralSetting.LocalCurrencyCode;
            if (taxBaseCurrencyCode == "MYR")
            {
                myPurchaseCurrencyLookupEdit = new PurchaseCurrencyLookupEditBuilder(myDN.GeneralSetting.LocalCurrencyCode);
                myPurchaseCurrencyLookupEdit.BuildLookupEdit(lookUpEditCurrencyRate.Properties, myDBSetting);
            }
            else
            {
                mySalesCurrencyLookupEdit = new SalesCurrencyLookupEditBuilder(myDN.GeneralSetting.LocalCurrencyCode);
                mySalesCurrencyLookupEdit.BuildLookupEdit(lookUpEditCurrencyRate.Properties, myDBSetting);
            }
            
            myTaxDocNoFormatLookupEditBuilder = new TaxDocNoFormatLookupEditBuilder();
            myTaxDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxDocNoFormat.Properties, myDBSetting);

            // The grid's repository items are shared by every detail row, so building them once
            // here covers account, project, department, tax type and supply/purchase cells in all
            // rows.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCreditAccNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditSupplyPurchase, myDBSetting);
        }

        /// <summary>
        /// Packs the visible bottom buttons from the panel's right edge leftwards, in array order,
        /// with a 4-pixel gap; hidden buttons take no space. For a panel 800 wide with a visible
        /// 75-wide Cancel and a 90-wide Save &amp; Print, Cancel lands at 721 and Save &amp; Print
        /// at 627.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] button = new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnClose, sbtnDelete, sbtnCancelDoc ,sbtnEdit ,btnPrint ,btnPreview};
            int left = panelControl1.Width;
            foreach (Control b in button)
            {
                if (b.Visible)
                {
                    left -= b.Width;
                    left -= 4;
                    b.Left = left; ;
                }
            }
        }

        /// <summary>
        /// Mode 1 means view; any other value gives the edit layout. Save, cancel and grid buttons
        /// are shown only when editing, while Edit, Delete, Close, cancel-document, Print, Preview
        /// and the navigator are shown only in view mode.
        /// </summary>
        private void SwitchFormMode(int mode)
        {
            bool viewMode = (mode == 1);

            sbtnSave.Visible = !viewMode;
            sbtnSavePreview.Visible = !viewMode;
            sbtnSavePrint.Visible = !viewMode;
            sbtnCancel.Visible = !viewMode;
            panelGridButtons.Visible = !viewMode;

            //View Mode
            sbtnEdit.Visible = viewMode;
            sbtnDelete.Visible = viewMode;
            sbtnClose.Visible = viewMode;
            sbtnCancelDoc.Visible = viewMode;
            btnPrint.Visible = viewMode;
            btnPreview.Visible = viewMode;

            navigator1.Visible = viewMode;
            searchButton.Enabled = !viewMode;

            // This button depends on the form action rather than the mode argument, so after
            // switching from view to edit it stays hidden if the form was opened for viewing.
            simpleButtonChangeLocalNetTotal.Visible = !(myFormAction == ARDNFormAction.View);
            bool isAllowChangeDocumentRoundingMethod = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            barChkItmOldARAPDocumentRounding.Enabled = (!barChkItmOldARAPDocumentRounding.Checked) && isAllowChangeDocumentRoundingMethod && !viewMode;
            barChkItmWholeDocument_Ver1.Enabled = (!barChkItmWholeDocument_Ver1.Checked) && isAllowChangeDocumentRoundingMethod && !viewMode;
            barChkItmWholeDocument_Ver2.Enabled = (!barChkItmWholeDocument_Ver2.Checked) && isAllowChangeDocumentRoundingMethod && !viewMode;
            barChkItmWholeDocument_Ver3.Enabled = (!barChkItmWholeDocument_Ver3.Checked) && isAllowChangeDocumentRoundingMethod && !viewMode;
            barChkItmLineByLine_Ver1.Enabled = (!barChkItmLineByLine_Ver1.Checked) && isAllowChangeDocumentRoundingMethod && !viewMode;
            barChkItmLineByLine_Ver2.Enabled = (!barChkItmLineByLine_Ver2.Checked) && isAllowChangeDocumentRoundingMethod && !viewMode;
            // Buttons are re-packed after their visibility changes, because AdjustBottomButtons
            // skips hidden ones.
            AdjustBottomButtons();
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, viewMode);
            // This assignment comes after SetReadOnly, so it is the last value given to the doc no
            // field's Enabled. In view mode the field stays enabled; in edit mode it is enabled
            // only for users with the AR_DN_EDIT_DOCNO right.
            textEditDocNo.Enabled = viewMode || (myDN.UserAuthentication.AccessRight.IsAccessible("AR_DN_EDIT_DOCNO", false));
        }
    }
}
