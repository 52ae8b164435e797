/*
 * This partial form edits an accounts-receivable invoice whose master row and detail lines live in
 * tables on myInvoice. BindDataControls connects the editors, the detail grid, user-defined fields
 * and two undo managers to those tables, shows bad-debt details when the tax settings call for
 * them, and subscribes to invoice events that ask the user to confirm tax-code changes or pause
 * and resume undo capture. Registry values and module switches decide which grid columns and
 * currency panels appear. Load, Activated, KeyDown and Closing handle the form's life cycle and
 * keyboard shortcuts. The myFormLoading flag, set around InitForm, stops the debtor-change handler
 * from writing the debtor code back into the invoice while the form is still being set up.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using CYDETOR.Data;
using CYDETOR.Controls;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.FormUtils;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public partial class FormARInvoiceEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Binds editors to columns of the master table and the grid to the detail table, then adds
        /// UDF tabs, undo managers, bad-debt display and invoice event handlers. The script hook
        /// "OnDataBinding" runs last, so a script sees the form with all of this already in place.
        /// </summary>
        private void BindDataControls()
        {
            // The same table object feeds both the control bindings and the master undo manager
            // created below.
            DataTable dt = myInvoice.ARInvoiceTable;

            // Bind controls
            CYDETOR.Controls.Utils.Bind(lookUpEditDebtorCode, dt, "DebtorCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditJournalType, dt, "JournalType");
            CYDETOR.Controls.Utils.Bind(lookUpEditAgent, dt, "SalesAgent");
            CYDETOR.Controls.Utils.Bind(labelCurrencyCode, dt, "CurrencyCode");
            CYDETOR.Controls.Utils.Bind(textEditCurrencyRate, dt, "CurrencyRate");
            CYDETOR.Controls.Utils.Bind(textEditToTaxCurrencyRate, dt, "ToTaxCurrencyRate");
            CYDETOR.Controls.Utils.Bind(textEditDocNo, dt, "DocNo");
            CYDETOR.Controls.Utils.Bind(dateEditDocDate, dt, "DocDate");
            CYDETOR.Controls.Utils.Bind(lookUpEditDisplayTerm, dt, "DisplayTerm");
            CYDETOR.Controls.Utils.Bind(txtDueDate, dt, "DueDate");
            CYDETOR.Controls.Utils.Bind(txtTotal, dt, "Total2");
            CYDETOR.Controls.Utils.Bind(txtTax, dt, "Tax");
            CYDETOR.Controls.Utils.Bind(txtNetTotal, dt, "NetTotal");
            CYDETOR.Controls.Utils.Bind(txtLocalTotal, dt, "LocalTotal2");
            CYDETOR.Controls.Utils.Bind(txtLocalTax, dt, "LocalTax");
            CYDETOR.Controls.Utils.Bind(txtLocalNetTotal, dt, "LocalNetTotal");
            CYDETOR.Controls.Utils.Bind(textEditDescription, dt, "Description");
            CYDETOR.Controls.Utils.Bind(txtOutstanding, dt, "Outstanding");
            CYDETOR.Controls.Utils.Bind(externalLinkBox1, dt, "ExternalLink");
            CYDETOR.Controls.Utils.Bind(memoEditNote, dt, "Note");
            CYDETOR.Controls.Utils.Bind(textEditRefNo2, dt, "RefNo2");
            CYDETOR.Controls.Utils.Bind(textEditTaxDocNo, dt, "TaxDocNo");
            CYDETOR.Controls.Utils.Bind(ckEdtInclusiveTax, dt, "InclusiveTax");
            CYDETOR.Controls.Utils.Bind(txtTaxableAmt, dt, "TaxableAmt");

            // User-defined fields are added after the built-in bindings: "ARInvoice" fields go on
            // the tab control and "ARInvoiceDTL" fields go on the detail grid.
            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetupTabControl(tabControl1, "ARInvoice", dt);
            udfUtil.SetupGrid(gridView1, "ARInvoiceDTL");
            // Bind grid
            gridControl1.DataSource = myInvoice.ARInvoiceDTLTable;

            // Additional setup
            myMasterRecordUndo = new UndoManager(dt, true);
            // The excluded master fields are the due date and the total, tax, taxable-amount, net
            // and outstanding columns in document, local and tax currency.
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
            // The undo menu item follows CanUndo through this event from now on; its starting
            // state is copied from CanUndo right here.
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            // The detail manager is built with false where the master manager gets true. Its
            // exclusion list holds the local and tax-currency amounts and the subtotal and net
            // columns of each line.
            myDetailRecordUndo = new UndoManager(myInvoice.ARInvoiceDTLTable, false);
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
            // Records the lines as they stand just after binding, then calls KeepCurrentChanges.
            // ResumeUndo runs the same pair of calls when both of its flags are true.
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
            SetTaxDocNoToolTip();
            // The tax base currency comes from the registry and falls back to the local currency
            // when the registry value is empty. The bad-debt tab can only appear when UseTaxType
            // is on and that currency is "MYR".
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool useTaxType = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
            string taxBaseCurrencyCode = registry.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = myInvoice.GeneralSetting.LocalCurrencyCode;
            if (useTaxType && taxBaseCurrencyCode == "MYR") 
            {
                // The tab shows when the bad-debt type is anything but None, or when at least one
                // recovery row exists. For example, type None with two recovery rows still shows
                // the tab.
                tabPageBadDebt.PageVisible = myInvoice.ARBadDebtEntity.BadDebtType != ARBadDebt.ARBadDebtType.None ||
                    myInvoice.ARBadDebtRecoveryTable.Rows.Count > 0;
                // The label text depends on the bad-debt type. The BDR, BDWithBDR and BD types
                // each have their own message; None or any other value leaves the label empty.
                if (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDR)
                {
                    lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebtRelief);
                }
                else if (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDWithBDR)
                {
                    lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebtWithBadDebtRelief);
                }
                else if (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BD)
                {
                    lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebt);
                }
                else
                {
                    lblBadDebt.Text = string.Empty;
                }
                // The journal-entry source button shows for BDR or BD, and only when JEDocKey
                // holds a value. The credit-note source button shows for BDWithBDR or BD, so type
                // BD shows both buttons.
                sbtnViewBadDebtJESource.Visible = (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDR ||  
                    myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BD) && myInvoice.ARBadDebtEntity.JEDocKey != DBNull.Value;
                sbtnViewBadDebtARCNSource.Visible = myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDWithBDR ||
                   myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BD;
                // With BDWithBDR the journal-entry button is hidden, so the credit-note button
                // gets the smaller offset, CalcNewX(17). In every other case it gets
                // CalcNewX(170).
                if (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDWithBDR)
                {
                    sbtnViewBadDebtARCNSource.Location = new Point(CalcNewX(17), sbtnViewBadDebtARCNSource.Location.Y);
                }
                else
                {
                    sbtnViewBadDebtARCNSource.Location = new Point(CalcNewX(170), sbtnViewBadDebtARCNSource.Location.Y);
                }
                // The recovery panel shows only when recovery rows exist. The grid is bound to the
                // recovery table either way.
                panelBadDebtRecovery.Visible = myInvoice.ARBadDebtRecoveryTable.Rows.Count > 0;
                gctrBadDebtRecovery.DataSource = myInvoice.ARBadDebtRecoveryTable;
            }
            else
            {
                // When UseTaxType is off, or the tax base currency is not "MYR", the tab stays
                // hidden even if bad-debt data exists.
                tabPageBadDebt.PageVisible = false;
            }
            // These handlers let the invoice object ask the user for confirmation and switch off
            // undo capture while it changes rows itself.
            myInvoice.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            myInvoice.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);
            myInvoice.PauseUndoEvent += new PauseUndoDelegate(PauseUndo);
            myInvoice.ResumeUndoEvent += new ResumeUndo2Delegate(ResumeUndo);
            // Script
            FormEventArgs e = new FormEventArgs(this, myInvoice, panelControl1,
                gridControl1, tabControl1, myFormAction);
            // The script method is looked up by name with the signature (object, FormEventArgs).
            myInvoice.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(object), e.GetType() },
                new object[] { this, e });
        }

        /// <summary>
        /// Returns the user's answer to the confirmation message; the invoice uses that answer to
        /// decide whether the default tax logic is applied.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
        }

        /// <summary>
        /// Picks one of two confirmation messages by the direction of the mismatch, each formatted
        /// with the tax code and account number. Both branches assign result, so the starting true
        /// is never returned unchanged.
        /// </summary>
        private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode)
        {
            bool result = true;
           
                if (isCapitalGoodsTaxCode)
                {
                    result = AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount, taxCode, accNo));
                }
                else
                {
                    result = AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount, taxCode, accNo));
                }
           

            return result;
        }

        /// <summary>
        /// Each manager is checked for null, so this handler can run before BindDataControls has
        /// created the managers.
        /// </summary>
        private void PauseUndo()
        {
            if (myMasterRecordUndo != null)
                myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null)
                myDetailRecordUndo.PauseCapture();
        }

        /// <summary>
        /// For each manager that exists: resume capture first, then save a state only if
        /// captureChanges is set and the manager is no longer paused, then apply
        /// keepCurrentChanges. Pausing and resuming work the same way on the master and the detail
        /// manager.
        /// </summary>
        private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.ResumeCapture();
                if (captureChanges && !myMasterRecordUndo.IsPauseCapture())
                    myMasterRecordUndo.SaveState();
                if (keepCurrentChanges)
                    myMasterRecordUndo.KeepCurrentChanges();
            }
            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.ResumeCapture();
                if (captureChanges && !myDetailRecordUndo.IsPauseCapture())
                    myDetailRecordUndo.SaveState();
                if (keepCurrentChanges)
                    myDetailRecordUndo.KeepCurrentChanges();
            }
        }

        /// <summary>
        /// Hides the columns of modules that are switched off and brings them back when the module
        /// is on. The visible index is saved before it is set to -1, so the column returns to its
        /// old place. For example, ProjNo at index 4 is stored as 4, hidden, and later set back to
        /// 4.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {           
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool useTaxType = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
            // Currency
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
            // Project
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
            // Department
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
            //Local Tax Adjustment
            if (!controller.MultiCurrency.Enable || !useTaxType)
            {
                gridColumnLocalTaxAdjustment.Visible = false;
            }
            gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable & useTaxType;
            // The tax-currency panel is refreshed last because its visibility also depends on the
            // multi-currency module.
            SetPanelToTaxCurrency();
             
        }

        /// <summary>
        /// With no debtor selected, the panel is hidden and the method returns before any database
        /// or registry access.
        /// </summary>
        private void SetPanelToTaxCurrency()
        {
            string debtorCode = lookUpEditDebtorCode.EditValue.ToString();
            if (debtorCode.Length == 0)
            {
                panelToTaxCurrencyRate.Visible = false;
                
                return;
            }
            // Debtor data is read for the invoice's document date, so the currency it returns is
            // the one that applies on that date.
            ARInvoiceDebtorData debtorData = ARInvoiceDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myInvoice.DocDate);
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            string taxBaseCurrencyCode = registry.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = myInvoice.GeneralSetting.LocalCurrencyCode;

            // The panel shows when the different-GST-rate option, UseTaxType and multi-currency
            // are all on, or when advanced currency is on and the tax base currency differs from
            // the local one. For example, advanced currency on with a tax base of "MYR" and local
            // "USD" shows the panel even if the other options are off.
            panelToTaxCurrencyRate.Visible = (registry.GetBoolean(new RegistryID.Misc.AllowDifferentGSTCurrencyRate())
                && registry.GetBoolean(new RegistryID.Misc.UseTaxType()) 
                && ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) || 
                (ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable && taxBaseCurrencyCode != myInvoice.GeneralSetting.LocalCurrencyCode);
            // The rate is editable only when the debtor's currency differs from the tax base
            // currency. A debtor billed in the tax base currency leaves the editor disabled.
            textEditToTaxCurrencyRate.Enabled = taxBaseCurrencyCode != debtorData.CurrencyCode;
            labelTaxCurrency.Text = taxBaseCurrencyCode;
        }

        /// <summary>
        /// myFormLoading stays true while InitForm runs, so the debtor-change handler fills labels
        /// and filters but returns before assigning DebtorCode to the invoice.
        /// </summary>
        private void FormARInvoiceEdit_Load(object sender, EventArgs e)
        {
            myFormLoading = true;
            InitForm();
            myFormLoading = false;
        }

        /// <summary>
        /// Runs only after the form has been deactivated. It reloads every lookup data source and
        /// the tax document number tooltip.
        /// </summary>
        private void FormARInvoiceEdit_Activated(object sender, EventArgs e)
        {
            if (!myFormDeactivated)
                return;
            SetTaxDocNoToolTip();
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(
                    lookUpEditDebtorCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeLookupEditBuilder.Refresh(
                    lookUpEditJournalType.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.Refresh(
                    lookUpEditAgent.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(
                    lookUpEditDisplayTerm.Properties);
                // Either currency builder may be absent; when present, both refresh the same
                // currency-rate lookup.
                if (myPurchaseCurrencyLookupEdit != null)
                    myPurchaseCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
                if (mySalesCurrencyLookupEdit != null)
                    mySalesCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(
                    repositoryItemLookUpEditSalesAccNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(
                    repositoryItemLookUpEditProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(
                    repositoryItemLookUpEditDeptNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(
                    repositoryItemLookUpEditTaxType);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).InvoiceDocNoFormatLookupEditBuilder
                    .Refresh(lookUpEditDocNoFormat.Properties);
                myTaxDocNoFormatLookupEditBuilder.Refresh(lookUpEdit_TaxDocNoFormat.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder.Refresh(
                    repositoryItemLookUpEditTariffCode);
                // The flag is cleared only after every refresh succeeds. On a DataAccessException
                // it stays set, so the next activation tries again.
                myFormDeactivated = false;
            }
            catch (DataAccessException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }            
        }

        /// <summary>
        /// Ctrl+Shift plus a key selects the tab whose caption starts with that key's name and
        /// focuses the first control with TabStop on it. For example, Ctrl+Shift+M would match a
        /// tab captioned "More". When no tab matches, the key falls through to the checks below, so
        /// Ctrl+Shift+Z still reaches the Ctrl+Z undo branch.
        /// </summary>
        private void FormARInvoiceEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift)
            {
                foreach (XtraTabPage tabPage  in tabControl1.TabPages)
                {
                    if (tabPage.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (tabControl1.SelectedTabPage != tabPage)
                        {
                            tabControl1.SelectedTabPage = tabPage;
                        }

                        Control firstControl = tabPage.GetNextControl(tabPage, true);
                        while (!firstControl.TabStop)
                        {
                            firstControl = tabPage.GetNextControl(firstControl,true);
                        }
                        firstControl.Focus();
                        e.Handled = true;
                        return;
                    }
                }
            }
            // Editing shortcuts apply in every mode except View. In View mode only F2 (edit) and
            // Delete are handled.
            if (myFormAction != ARInvoiceFormAction.View)
            {
                // True only when no Shift, Control or Alt is held, so Insert, F3, F12 and F6 act
                // only when pressed on their own.
                bool isNoKeyDown = !(e.Shift || e.Control | e.Alt);

                if (isNoKeyDown && e.KeyCode == Keys.Insert)
                {
                    simpleButtonAdd.PerformClick();
                    e.Handled = true;
                }
                else if (isNoKeyDown && e.KeyCode == Keys.F3)
                {
                    sbtnSave.PerformClick();
                    e.Handled = true;
                }
                else if (isNoKeyDown && e.KeyCode == Keys.F12)
                {
                    simpleButtonRangeSet.PerformClick();
                    e.Handled = true;
                }
                else if (isNoKeyDown && e.KeyCode == Keys.F6)
                {
                    // Walks up from the focused control until it reaches the form or an
                    // XtraTabControl. Focus inside a tab control jumps to the debtor lookup.
                    // Otherwise focus goes to the selected tab's first editor: DocNo on the main
                    // tab, the link box on the external-link tab, or the note memo on any other
                    // tab.
                    Control parent = this.ActiveControl;
                    while (parent != this && !(parent is XtraTabControl))
                    {
                        parent = parent.Parent;
                    }
                    if (parent is XtraTabControl)
                    {
                        lookUpEditDebtorCode.Focus();
                    }
                    else
                    {
                        if (tabControl1.SelectedTabPage == tabPageMain)
                            textEditDocNo.Focus();
                        else if (tabControl1.SelectedTabPage == tabPageExternalLink)
                            externalLinkBox1.Focus();
                        else
                            memoEditNote.Focus();
                    }
                    e.Handled = true;
                }
                else if (e.Control && e.Alt && e.KeyCode == Keys.A)
                {
                    // Selects every detail row and moves focus to the grid so the selection can be
                    // acted on at once.
                    gridView1.SelectAll();
                    gridControl1.Focus();
                    e.Handled = true;
                }
                else if (e.Alt && e.Shift && e.KeyCode == Keys.Up)
                {
                    simpleButtonUp.PerformClick();
                    e.Handled = true;
                }
                else if (e.Alt && e.Shift && e.KeyCode == Keys.Down)
                {
                    simpleButtonDown.PerformClick();
                    e.Handled = true;
                }
                else if (e.Control && e.KeyCode == Keys.Delete)
                {
                    simpleButtonDelete.PerformClick();
                    e.Handled = true;
                }
                else if (e.Control && e.KeyCode == Keys.Insert)
                {
                    simpleButtonInsertBefore.PerformClick();
                    e.Handled = true;
                }
                else if (e.Control && e.KeyCode == Keys.Z)
                {
                    simpleButtonUndo.PerformClick();
                    e.Handled = true;
                }
                else if (e.Control && e.KeyCode == Keys.F9)
                {
                    searchButton.PerformClick();
                    e.Handled = true;
                }
            }
            else
            {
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
        /// Does nothing while the form is hidden. A new invoice stores the after-save checkbox
        /// state in "FormARInvoiceEdit.setting" before any decision to close.
        /// </summary>
        private void FormARInvoiceEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.Visible)
                return;

            if (myFormAction == ARInvoiceFormAction.New)
            {
                FormSettings settings = new FormSettings(this);
                settings.Add(checkEditAfterSave, "Checked");
                settings.Save("FormARInvoiceEdit.setting");
            }
            
            // A close with no dialog result, such as the window's close box, is routed through the
            // cancel button when it is visible. The close itself is cancelled, and DialogResult is
            // set back to None after the click in case the cancel handler changed it.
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
                // Once a result is set, the timer stops and, outside View mode, the temporary
                // document is deleted. A data-access error is shown but does not stop the close.
                timer1.Enabled = false;
                if (myFormAction != ARInvoiceFormAction.View)
                {
                    try
                    {
                        DeleteTempDocument();
                    }
                    catch (DataAccessException exp)
                    {
                        AppMessage.ShowErrorMessage(this, exp.Message);
                    }
                }
            }

            // The "OnFormClosed" script hook runs only when the close has not been cancelled
            // above.
            if (!e.Cancel)
            {
                FormClosedEventArgs args = new FormClosedEventArgs(this, myInvoice, panelControl1,
                    gridControl1, tabControl1, myFormAction);
                myInvoice.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), args.GetType() },
                    new object[] { this, args });
            }
        }

        /// <summary>
        /// Keeps the window caption in step with the document number as it is typed.
        /// </summary>
        private void textEditDocNo_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        private void textEditTaxDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+T opens a tax-document search for the current document date. The text is
            // replaced only when the dialog returns OK.
            if (e.Shift && e.Control && e.KeyCode == Keys.T)
            {
                using (FormFindTaxDocument frm = new FormFindTaxDocument(myDBSetting,
                        CYDETOR.Data.Convert.ToDateTime(dateEditDocDate.EditValue)))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        textEditTaxDocNo.Text = frm.FindResult;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the tax-currency panel first, then shows the debtor's name, the first four
        /// delivery address lines and the currency panels. It also filters the currency lookups to
        /// the debtor's currency. Any exception from this work is shown as an error message.
        /// </summary>
        private void lookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e)
        {
            SetPanelToTaxCurrency();
            String debtorCode = lookUpEditDebtorCode.EditValue.ToString();
            if (debtorCode.Length > 0)
            {
                try
                {
                    ARInvoiceDebtorData debtorData =
                        ARInvoiceDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myInvoice.DocDate);
                    labelCompanyName.Text = debtorData.CompanyName;
                    labelAddress1.Text = debtorData.DeliveryAddress[0];
                    labelAddress2.Text = debtorData.DeliveryAddress[1];
                    labelAddress3.Text = debtorData.DeliveryAddress[2];
                    labelAddress4.Text = debtorData.DeliveryAddress[3];

                    // Foreign-currency and local-figure panels show only when the debtor's
                    // currency differs from the local currency.
                    panelCurrency.Visible = debtorData.CurrencyCode != myInvoice.GeneralSetting.LocalCurrencyCode;
                    panelLocalFigures.Visible = debtorData.CurrencyCode != myInvoice.GeneralSetting.LocalCurrencyCode;

                    if (myPurchaseCurrencyLookupEdit != null)
                        myPurchaseCurrencyLookupEdit.FilterCurrency(debtorData.CurrencyCode);
                    if (mySalesCurrencyLookupEdit != null)
                        mySalesCurrencyLookupEdit.FilterCurrency(debtorData.CurrencyCode);

                    // During form load the invoice already holds this debtor, so the handler stops
                    // before writing it back.
                    if (myFormLoading)
                    {
                        return;
                    }
                    // The capital-goods tax-code step on the invoice is switched off while
                    // DebtorCode is assigned and switched back on afterwards.
                    myInvoice.DisableApplyCapitalGoodsTaxCode();
                    myInvoice.DebtorCode = debtorCode;
                    myInvoice.EnableApplyCapitalGoodsTaxCode();
                    
                }
                catch (Exception exp)
                {
                    AppMessage.ShowErrorMessage(this, exp.Message);
                }
            }
            else
            {
                // Clearing the debtor blanks the name and address labels, hides both currency
                // panels and filters the currency lookups to the local currency.
                labelCompanyName.Text = "";
                labelAddress1.Text = "";
                labelAddress2.Text = "";
                labelAddress3.Text = "";
                labelAddress4.Text = "";

                panelCurrency.Visible = false;
                panelLocalFigures.Visible = false;

                if (myPurchaseCurrencyLookupEdit != null)
                    myPurchaseCurrencyLookupEdit.FilterCurrency(myInvoice.GeneralSetting.LocalCurrencyCode);
                if (mySalesCurrencyLookupEdit != null)
                    mySalesCurrencyLookupEdit.FilterCurrency(myInvoice.GeneralSetting.LocalCurrencyCode);                
            }
        }
    }
}
