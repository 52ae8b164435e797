/*
 * Prepares and drives the AP invoice edit form. It fills the lookup editors, binds the header
 * controls and the detail grid to the invoice's tables, and sets up undo tracking for both tables.
 * It shows or hides columns, panels, buttons and the bad debt tab based on the mode, registry
 * settings and licensed modules, and maps keyboard shortcuts onto the form's buttons. Load sets
 * myFormLoading around InitForm, Activated refreshes the lookup data after a deactivation, and
 * Closing saves settings, removes the temporary document and runs the closing script hook. The
 * currency lookup builder made in InitLookupEdits is kept in a field because the Activated handler
 * refreshes it later.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Controls;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public partial class FormAPInvoiceEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Each editor is configured by a builder from the shared DefaultLookupEditBuilder for this
        /// database setting; the grid's repository items are built the same way, so every grid
        /// column using one of them shares its data.
        /// </summary>
        private void InitLookupEdits()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(lookUpEditCreditorCode.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForAPBillDNLookupEditBuilder.BuildLookupEdit(lookUpEditJournalType.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.BuildLookupEdit(lookUpEditAgent.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);
            // Unlike the others, the currency builder is a new instance made from the local
            // currency code and kept in myCurrencyLookupEdit; FormAPInvoiceEdit_Activated
            // refreshes it through that field, so it must be built before the form is activated.
            myCurrencyLookupEdit = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PurchaseCurrencyLookupEditBuilder(myInvoice.GeneralSetting.LocalCurrencyCode);
            myCurrencyLookupEdit.BuildLookupEdit(lookUpEditCurrencyRate.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditPurchaseAccNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseInvoiceDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
        }

        /// <summary>
        /// Lays out the visible bottom buttons right to left in array order, with a 4 px gap before
        /// each one, and skips hidden buttons so no gaps are left. Example: panel width 600 with
        /// Cancel (80) and Save (80) visible gives Cancel.Left = 600-80-4 = 516 and Save.Left =
        /// 516-80-4 = 432.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] buttons = new Control[] { sbtnCancel, sbtnSave, sbtnClose, sbtnDelete, sbtnCancelDoc, sbtnEdit };
            int right = panelControl1.Width;
            foreach (Control aButton in buttons)
            {
                if (aButton.Visible)
                {
                    right -= aButton.Width;
                    right -= 4;
                    aButton.Left = right;
                }
            }
        }

        /// <summary>
        /// Mode 1 is view mode and any other value is edit mode. View mode shows Edit, Delete,
        /// Close, Cancel Document and the navigator. Edit mode shows Save, Cancel and the grid
        /// buttons instead, and enables the search button.
        /// </summary>
        private void SwitchFormMode(int mode)
        {
            bool viewMode = (mode == 1);
            sbtnSave.Visible = !viewMode;
            sbtnCancel.Visible = !viewMode;
            panelGridButtons.Visible = !viewMode;
            sbtnEdit.Visible = viewMode;
            sbtnDelete.Visible = viewMode;
            sbtnClose.Visible = viewMode;
            sbtnCancelDoc.Visible = viewMode;
            navigator1.Visible = viewMode;
            searchButton.Enabled = !viewMode;
            // This button's visibility follows myFormAction, not the mode argument, so it can
            // differ from the other buttons.
            this.simpleButtonChangeLocalNetTotal.Visible = !(myFormAction == APInvoiceFormAction.View);
            bool allowChangeDocumentRoundingMethod = DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            // A rounding menu item is enabled only when it is not the checked method, the registry
            // allows changing the rounding method, and the form is not in view mode; the checked
            // method can therefore never be clicked again. The non-short-circuit & on two bools
            // gives the same result as &&.
            this.barChkItmOldARAPDocumentRounding.Enabled = ((!this.barChkItmOldARAPDocumentRounding.Checked) & allowChangeDocumentRoundingMethod) && (!viewMode);
            this.barChkItmWholeDocument_Ver1.Enabled = ((!this.barChkItmWholeDocument_Ver1.Checked) & allowChangeDocumentRoundingMethod) && (!viewMode);
            this.barChkItmWholeDocument_Ver2.Enabled = ((!this.barChkItmWholeDocument_Ver2.Checked) & allowChangeDocumentRoundingMethod) && (!viewMode);
            this.barChkItmWholeDocument_Ver3.Enabled = ((!this.barChkItmWholeDocument_Ver3.Checked) & allowChangeDocumentRoundingMethod) && (!viewMode);
            this.barChkItmLineByLine_Ver1.Enabled = ((!this.barChkItmLineByLine_Ver1.Checked) & allowChangeDocumentRoundingMethod) && (!viewMode);
            this.barChkItmLineByLine_Ver2.Enabled = ((!this.barChkItmLineByLine_Ver2.Checked) & allowChangeDocumentRoundingMethod) && (!viewMode);

            // Runs after the visibility changes above because the layout skips buttons that are
            // hidden.
            AdjustBottomButtons();
            CYDETOR.Controls.Utils.SetReadOnly(base.Controls, viewMode);
            // Set after SetReadOnly has gone over the form's controls. In view mode the document
            // number box stays enabled; in edit mode it is enabled only when the user's access
            // right "AP_IV_EDIT_DOCNO" is accessible.
            this.textEditDocNo.Enabled = viewMode || myInvoice.UserAuthentication.AccessRight.IsAccessible("AP_IV_EDIT_DOCNO", false); 
        }

        /// <summary>
        /// Binds the header controls to columns of the invoice master table, sets up the
        /// user-defined fields, and points the grid at the detail table. It then creates one undo
        /// manager per table, configures the bad debt tab, subscribes the tax code confirmation
        /// handlers, and runs the script's OnDataBinding hook last, once all bindings exist.
        /// </summary>
        private void BindDataControls()
        {
            DataTable dataTable = myInvoice.APInvoiceTable;

            CYDETOR.Controls.Utils.Bind(lookUpEditCreditorCode, dataTable, "CreditorCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditJournalType, dataTable, "JournalType");
            CYDETOR.Controls.Utils.Bind(lookUpEditAgent, dataTable, "PurchaseAgent");
            CYDETOR.Controls.Utils.Bind(labelCurrencyCode, dataTable, "CurrencyCode");
            CYDETOR.Controls.Utils.Bind(textEditCurrencyRate, dataTable, "CurrencyRate");
            CYDETOR.Controls.Utils.Bind(textEditToTaxCurrencyRate, dataTable, "ToTaxCurrencyRate");
            CYDETOR.Controls.Utils.Bind(textEditDocNo, dataTable, "DocNo");
            CYDETOR.Controls.Utils.Bind(dateEditDocDate, dataTable, "DocDate");
            CYDETOR.Controls.Utils.Bind(lookUpEditDisplayTerm, dataTable, "DisplayTerm");
            CYDETOR.Controls.Utils.Bind(textEditDueDate, dataTable, "DueDate");
            // The total boxes bind to Total2 and LocalTotal2, while the undo manager below
            // excludes Total, Total2, LocalTotal and LocalTotal2.
            CYDETOR.Controls.Utils.Bind(textEditTotal, dataTable, "Total2");
            CYDETOR.Controls.Utils.Bind(textEditTax, dataTable, "Tax");
            CYDETOR.Controls.Utils.Bind(textEditNetTotal, dataTable, "NetTotal");
            CYDETOR.Controls.Utils.Bind(textEditLocalTotal, dataTable, "LocalTotal2");
            CYDETOR.Controls.Utils.Bind(textEditLocalTax, dataTable, "LocalTax");
            CYDETOR.Controls.Utils.Bind(textEditLocalNetTotal, dataTable, "LocalNetTotal");
            CYDETOR.Controls.Utils.Bind(textEditDescription, dataTable, "Description");
            CYDETOR.Controls.Utils.Bind(textEditOutstanding, dataTable, "Outstanding");
            CYDETOR.Controls.Utils.Bind(externalLinkBox1, dataTable, "ExternalLink");
            CYDETOR.Controls.Utils.Bind(memoEditNote, dataTable, "Note");
            CYDETOR.Controls.Utils.Bind(textEditRefNo2, dataTable, "RefNo2");
            CYDETOR.Controls.Utils.Bind(textEditSupplierInvoiceNo, dataTable, "SupplierInvoiceNo");
            CYDETOR.Controls.Utils.Bind(ckEdtInclusiveTax, dataTable, "InclusiveTax");
            CYDETOR.Controls.Utils.Bind(textEditTaxableAmt, dataTable, "TaxableAmt");

            UDF.UDFUtil udfUtil = new UDFUtil(myDBSetting);

            udfUtil.SetupTabControl(tabControl1, "APInvoice", dataTable);
            udfUtil.SetupGrid(gridView1, "APInvoiceDTL");

            gridControl1.DataSource = myInvoice.APInvoiceDTLTable;

            // Changes to the due date and to the total, tax, ex-tax, taxable, net and outstanding
            // amounts are left out of master undo. The Undo menu item starts from the current
            // CanUndo and then follows the CanUndoChanged handler subscribed here.
            myMasterRecordUndo = new CYDETOR.Application.UndoManager(dataTable, true);
            myMasterRecordUndo.ExcludeFields.Add("DueDate");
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
            myMasterRecordUndo.ExcludeFields.Add("Outstanding");
            myMasterRecordUndo.ExcludeFields.Add("TaxableAmt");
            myMasterRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            this.iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            // The detail manager excludes the local and tax-currency tax and taxable amounts, the
            // subtotals and the net amounts. simpleButtonUndo tracks its CanUndo the same way the
            // master menu item does.
            myDetailRecordUndo = new CYDETOR.Application.UndoManager(myInvoice.APInvoiceDTLTable, false);
            myDetailRecordUndo.ExcludeFields.Add("LocalTax");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            myDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            myDetailRecordUndo.ExcludeFields.Add("SubTotal");
            myDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
            myDetailRecordUndo.ExcludeFields.Add("NetAmount");
            myDetailRecordUndo.ExcludeFields.Add("LocalNetAmount");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            this.simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;

            // Called in this order on the detail manager only, right after setup and before the
            // user can edit any row.
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();

            // The tax base currency comes from the registry and falls back to the local currency
            // when empty. Example: registry empty, local currency "MYR" and UseTaxType on means
            // the bad debt block below runs; any other tax currency hides the tab.
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool useTaxType = registry.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());
            string taxCurrencyCode = registry.GetString(new TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxCurrencyCode.Length == 0)
            {
                taxCurrencyCode = myInvoice.GeneralSetting.LocalCurrencyCode;
            }
            if (useTaxType && taxCurrencyCode == "MYR")
            {
                // The tab appears when the invoice has any bad debt type other than None, or when
                // it has at least one recovery row.
                this.tabPageBadDebt.PageVisible = ((myInvoice.APBadDebtEntity.BadDebtType != APBadDebt.APBadDebtType.None) || myInvoice.APBadDebtRecoveryTable.Rows.Count > 0);
                if (myInvoice.APBadDebtEntity.BadDebtType == APBadDebt.APBadDebtType.BDR)
                {
                    this.lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebtRelief);
                }
                else if (myInvoice.APBadDebtEntity.BadDebtType == APBadDebt.APBadDebtType.BDWithBDR)
                {
                    this.lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebtWithBadDebtRelief);
                }
                else if (myInvoice.APBadDebtEntity.BadDebtType == APBadDebt.APBadDebtType.BD)
                {
                    this.lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebt);
                }
                else
                {
                    this.lblBadDebt.Text = String.Empty;
                }
                // The journal entry source button appears only for BDR or BD with a non-null
                // JEDocKey. The AP credit note source button appears for BDWithBDR or BD, so BD
                // can show both.
                this.sbtnViewBadDebtJESource.Visible = ((myInvoice.APBadDebtEntity.BadDebtType == APBadDebt.APBadDebtType.BDR) || (myInvoice.APBadDebtEntity.BadDebtType == APBadDebt.APBadDebtType.BD)) && (myInvoice.APBadDebtEntity.JEDocKey != DBNull.Value);
                this.sbtnViewBadDebtAPCNSource.Visible = ((myInvoice.APBadDebtEntity.BadDebtType == APBadDebt.APBadDebtType.BDWithBDR) || (myInvoice.APBadDebtEntity.BadDebtType == APBadDebt.APBadDebtType.BD));
                // For BDWithBDR the journal entry button is hidden, so the credit note button is
                // passed to CalcNewX with 17 instead of 170 for its X position; Y is kept.
                if (myInvoice.APBadDebtEntity.BadDebtType == APBadDebt.APBadDebtType.BDWithBDR)
                {
                    this.sbtnViewBadDebtAPCNSource.Location = new Point(this.CalcNewX(17), this.sbtnViewBadDebtAPCNSource.Location.Y);
                }
                else
                {
                    this.sbtnViewBadDebtAPCNSource.Location = new Point(this.CalcNewX(170), this.sbtnViewBadDebtAPCNSource.Location.Y);
                }
                // The recovery grid always gets its data source, but its panel is shown only when
                // recovery rows exist.
                this.panelBadDebtRecovery.Visible = (myInvoice.APBadDebtRecoveryTable.Rows.Count > 0);
                this.gctrBadDebtRecovery.DataSource = myInvoice.APBadDebtRecoveryTable;
            }
            else
            {
                this.tabPageBadDebt.PageVisible = false;
            }
            // The invoice raises these events to ask whether to apply a tax code; each handler
            // returns the user's answer as a bool.
            myInvoice.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            myInvoice.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);
            //for Script
            FormEventArgs e = new FormEventArgs(myInvoice, panelControl1, gridControl1, tabControl1, myFormAction); //class/data/variable that wish to access
            myInvoice.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(object), e.GetType() }, new object[] { this, e }); //call the function 
            //end Script
        }

        /// <summary>
        /// Returns true only when the user confirms applying the default tax logic.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode()
        {
            return CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
        }

        /// <summary>
        /// When isCapitalGoodsTaxCode is true, the message asks about putting a capital goods tax
        /// code on a normal account; otherwise it asks about putting a normal tax code on a capital
        /// goods account. Both messages are formatted with taxCode, then accNo, and the user's
        /// answer is returned.
        /// </summary>
        private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode)
        {
            bool resutl = true;
            if (isCapitalGoodsTaxCode)
            {
                resutl = CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount, taxCode, accNo));
            }
            else
            {
                resutl = CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount, taxCode, accNo));
            }
            return resutl;
        }

        /// <summary>
        /// For each disabled module, the column's current VisibleIndex is saved in a field, the
        /// column is hidden with -1 and removed from the customization form. When the module is
        /// enabled, the saved index is restored, so the value used is whatever the latest disabled
        /// call captured.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool useTaxType = registry.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());

            if (!controller.MultiCurrency.Enable)
            {
                myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
                gridColumnToAccountRate.VisibleIndex = -1;
                gridColumnToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumnToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;
                gridColumnToAccountRate.OptionsColumn.ShowInCustomizationForm = true;
            }
    
            if (!controller.Project.Enable)
            {
                myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
                gridColumnProjNo.VisibleIndex = -1;
                gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumnProjNo.VisibleIndex = myProjNoVisibleIndex;
                gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = true;
            }
          
            if (!controller.Department.Enable)
            {
                myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
                gridColumnDeptNo.VisibleIndex = -1;
                gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumnDeptNo.VisibleIndex = myDeptNoVisibleIndex;
                gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = true;
            }

            // The local tax adjustment column is hidden when multi-currency or tax type is off. It
            // is never made visible here, and it appears in the customization form only when both
            // are on.
            if ((!controller.MultiCurrency.Enable) || (!useTaxType))
            {
                gridColumnLocalTaxAdjustment.Visible = false;
            }
            gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable && useTaxType;

            // Ends by working out the tax currency rate panel for the current creditor.
            SetPanelToTaxCurrency();
        }

        /// <summary>
        /// With no creditor selected, the panel is hidden and nothing else is read. Otherwise the
        /// creditor's data is fetched for the invoice's document date, and the tax currency falls
        /// back to the local currency when the registry value is empty.
        /// </summary>
        private void SetPanelToTaxCurrency()
        {
            string debtorCode = lookUpEditCreditorCode.EditValue.ToString();
            if (debtorCode.Length == 0)
            {
                panelToTaxCurrencyRate.Visible = false;
                return;
            }
            APInvoiceCreditorData creditorData = APInvoiceDataAccess.Create(myDBSetting).GetCreditorData(debtorCode, myInvoice.DocDate);
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            string taxCurrencyCode = registry.GetString(new TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxCurrencyCode.Length == 0)
            {
                taxCurrencyCode = myInvoice.GeneralSetting.LocalCurrencyCode;
            }

            // && binds tighter than ||, so the panel shows when (different tax rates allowed and
            // tax type used and multi-currency licensed) or (advanced currency licensed and the
            // tax currency differs from the local currency).
            panelToTaxCurrencyRate.Visible = registry.GetBoolean(new TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate())
                && registry.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType())
                && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable
                || (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable && (taxCurrencyCode != myInvoice.GeneralSetting.LocalCurrencyCode));
            // The rate can be typed only when the tax currency differs from the creditor's
            // currency. Example: tax currency MYR with a USD creditor enables it; with an MYR
            // creditor it stays disabled.
            this.textEditToTaxCurrencyRate.Enabled = (taxCurrencyCode != creditorData.CurrencyCode);
            this.labelTaxCurrency.Text = taxCurrencyCode;
        }

        /// <summary>
        /// myFormLoading is true only while InitForm runs, so handlers fired during initialisation
        /// can tell they are part of loading.
        /// </summary>
        private void FormAPInvoiceEdit_Load(object sender, System.EventArgs e)
        {
            myFormLoading = true;

            InitForm();

            myFormLoading = false;
        }

        /// <summary>
        /// Runs only after myFormDeactivated has been set. myFormDeactivated is cleared only after
        /// every lookup refreshes, so a DataAccessException shows the message, leaves the flag set,
        /// and makes the next activation retry the full refresh.
        /// </summary>
        private void FormAPInvoiceEdit_Activated(object sender, EventArgs e)
        {
            if (myFormDeactivated)
            {
                try
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.Refresh(lookUpEditCreditorCode.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForAPBillDNLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                    myCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(repositoryItemLookUpEditPurchaseAccNo);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repositoryItemLookUpEditProjNo);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repositoryItemLookUpEditDeptNo);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditTaxType);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseInvoiceDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
                    myFormDeactivated = false;
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        private void FormAPInvoiceEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+key selects the first tab whose caption starts with the key's name
            // (Keys.M gives "M"), then focuses that page's first control with TabStop. If no tab
            // matches, the key falls through to the checks below.
            if (e.Control && e.Shift)
            {
                foreach (DevExpress.XtraTab.XtraTabPage page in tabControl1.TabPages)
                {
                    if (page.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (tabControl1.SelectedTabPage != page) tabControl1.SelectedTabPage = page;
                        Control next = page.GetNextControl(page, true);
                        // GetNextControl walks the page's tab order, skipping controls that cannot
                        // take focus by Tab.
                        while (!next.TabStop)
                        {
                            next = page.GetNextControl(next, true);
                        }
                        next.Focus();
                        e.Handled = true;
                        return;
                    }
                }
            }
            // Shortcuts for new and edit modes; view mode only handles F2 and Delete in the else
            // branch at the end.
            if (myFormAction != APInvoiceFormAction.View)
            {
                if ((!e.Shift) && (!e.Control) && (!e.Alt)) //no modifiers
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        simpleButtonAdd.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        sbtnSave.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F12)
                    {
                        simpleButtonRangeSet.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // Walks up from the focused control until it reaches the form or a tab
                        // control. Focus outside the tabs jumps into the selected page's main
                        // field (document number, external link or note), and focus inside a tab
                        // jumps back to the creditor lookup, so F6 toggles between the two areas.
                        Control activeControl = this.ActiveControl;
                        while (activeControl != this && !(activeControl is DevExpress.XtraTab.XtraTabControl)) activeControl = activeControl.Parent;
                        if (!(activeControl is DevExpress.XtraTab.XtraTabControl))
                        {
                            if (tabControl1.SelectedTabPage == tabPageMain)
                            {
                                textEditDocNo.Focus();
                            }
                            else if (tabControl1.SelectedTabPage == tabPageExternalLink)
                            {
                                externalLinkBox1.Focus();
                            }
                            else
                            {
                                memoEditNote.Focus();
                            }
                        }
                        else
                        {
                            lookUpEditCreditorCode.Focus();
                        }
                        e.Handled = true;
                    }
                }
                else
                {
                    // These combinations are checked only when at least one modifier is held;
                    // Ctrl+Z undoes through the detail grid's Undo button.
                    if ((e.Control && e.Alt) && (e.KeyCode == Keys.A)) //CTRL + ALT + A
                    {
                        gridView1.SelectAll();
                        gridControl1.Focus();
                        e.Handled = true;
                    }
                    else if ((e.Alt && e.Shift) && (e.KeyCode == Keys.Up)) ////ALT + SHIFT + UP
                    {
                        simpleButtonUp.PerformClick();
                        e.Handled = true;
                    }
                    else if ((e.Alt && e.Shift) && (e.KeyCode == Keys.Down)) //ALT + SHIFT + DOWN
                    {
                        simpleButtonDown.PerformClick();
                        e.Handled = true;
                    }
                    else if ((e.Control) && (e.KeyCode == Keys.Delete)) //CTRL+DELETE
                    {
                        simpleButtonDelete.PerformClick();
                        e.Handled = true;
                    }
                    else if ((e.Control) && (e.KeyCode == Keys.Insert)) //CTRL+INSERT
                    {
                        simpleButtonInsertBefore.PerformClick();
                        e.Handled = true;
                    }
                    else if ((e.Control) && (e.KeyCode == Keys.Z)) //CTRL+Z
                    {
                        simpleButtonUndo.PerformClick();
                        e.Handled = true;
                    }
                    else if ((e.Control) && (e.KeyCode == Keys.F9)) //CTRL+F9
                    {
                        searchButton.PerformClick();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                // In view mode F2 and Delete act whatever modifiers are held, because no modifier
                // check is made here.
                if (e.KeyCode == Keys.F2)
                {
                    sbtnEdit.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Does nothing when the form is hidden. The after-save checkbox state is saved to the form
        /// settings only for new documents.
        /// </summary>
        private void FormAPInvoiceEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!Visible)
                return;
            if (myFormAction == APInvoiceFormAction.New)
            {
                CYDETOR.TelroNex.FormUtils.FormSettings s = new TelroNex.FormUtils.FormSettings(this);
                s.Add(checkEditAfterSave, "Checked");
                s.Save("FormAPInvoiceEdit.setting");
            }
            // A DialogResult of None while Cancel is visible sends the close through the Cancel
            // button and cancels this close. Any other DialogResult stops the timer and, unless in
            // view mode, deletes the temporary document; a data error there is shown but does not
            // stop the close.
            if (DialogResult == DialogResult.None)
            {
                if (sbtnCancel.Visible)
                {
                    sbtnCancel.PerformClick();
                    e.Cancel = true;
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                timer1.Enabled = false;

                if (myFormAction != APInvoiceFormAction.View)
                {
                    try
                    {
                        DeleteTempDocument();
                    }
                    catch (DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }
            // The script's OnFormClosed hook runs only when the close was not cancelled above.
            if (!e.Cancel)
            {
                FormClosedEventArgs ex = new FormClosedEventArgs(myInvoice, panelControl1, gridControl1, tabControl1, myFormAction);
                myInvoice.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), ex.GetType() }, new object[] { this, ex });
            }
        }

        /// <summary>
        /// The window caption is rebuilt whenever the document number changes.
        /// </summary>
        private void textEditDocNo_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }
    }
}
