/*
 * Binds the debit-note edit form's header controls and detail grid to the document's master and
 * detail tables. It sets up separate undo tracking for each table and shows or hides tax, bad-debt
 * and module-dependent parts of the screen based on registry settings and enabled modules.
 * Form-level handlers refresh lookup lists when the form is activated again after a deactivation,
 * and map shortcut keys to buttons differently in view mode and in edit or new mode. On closing,
 * the form saves a setting, then either routes the close through the cancel button or calls
 * DeleteTempDocument, and finally runs the "OnFormClosed" script hook. Binding and closing both
 * hand the document, main panel, grid and tab control to script methods, so scripts see the same
 * objects the form uses.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.Data;
using XtraGrid = DevExpress.XtraGrid;

using CYDETOR.Application;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.UDF;
using ARDNDataAccess = CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    public partial class FormARDNEdit : DevExpress.XtraEditors.XtraForm
    {
        #region private void BindDataControls()
        /// <summary>
        /// Binds every header control to a column of the master table. It then wires user-defined
        /// fields and the detail grid, creates the undo managers, decides what the bad-debt tab
        /// shows and subscribes to the document's tax-code confirmation events. It runs the
        /// "OnDataBinding" script last, so the script sees controls that are already bound and
        /// configured.
        /// </summary>
        private void BindDataControls()
        {
            DataTable dt = myDN.ARDNTable;
            CYDETOR.Controls.Utils.Bind(lookUpEditDebtorCode, dt, "DebtorCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditJournalType, dt, "JournalType");
            CYDETOR.Controls.Utils.Bind(lookUpEditDNType, dt, "DNType");
            CYDETOR.Controls.Utils.Bind(textEditRef, dt, "Ref");
            CYDETOR.Controls.Utils.Bind(lookUpEditAgent, dt, "SalesAgent");
            CYDETOR.Controls.Utils.Bind(labelCurrencyCode, dt, "CurrencyCode");
            CYDETOR.Controls.Utils.Bind(textEditCurrencyRate, dt, "CurrencyRate");
            CYDETOR.Controls.Utils.Bind(textEditToTaxCurrencyRate, dt, "ToTaxCurrencyRate");
            CYDETOR.Controls.Utils.Bind(textEditDocNo, dt, "DocNo");
            CYDETOR.Controls.Utils.Bind(dateEditDocDate, dt, "DocDate");
            CYDETOR.Controls.Utils.Bind(lookUpEditDisplayTerm, dt, "DisplayTerm");
            CYDETOR.Controls.Utils.Bind(txtDueDate, dt, "DueDate");
            // The total boxes show the Total2 and LocalTotal2 columns. Both these and the plain
            // Total and LocalTotal columns are excluded from master undo below.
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

            CYDETOR.Controls.Utils.Bind(checkEditIsJournal, dt, "IsJournal");
            CYDETOR.Controls.Utils.Bind(textEditRefNo2, dt, "RefNo2");
            CYDETOR.Controls.Utils.Bind(textEditTaxDocNo, dt, "TaxDocNo");
            CYDETOR.Controls.Utils.Bind(textEditOurInvoiceNo, dt, "OurInvoiceNo");
            CYDETOR.Controls.Utils.Bind(textEditReason, dt, "Reason");
           
            CYDETOR.Controls.Utils.Bind(ckEdtInclusiveTax, dt, "InclusiveTax");
            CYDETOR.Controls.Utils.Bind(txtTaxableAmt, dt, "TaxableAmt");
          

            // User-defined fields for "ARDN" go onto the tab control against the master table, and
            // those for "ARDNDTL" become grid columns. The grid then takes the detail table as its
            // data source.
            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetupTabControl(tabControl1, "ARDN", dt);
            udfUtil.SetupGrid(gridView1, "ARDNDTL");
            gridControl1.DataSource = myDN.ARDNDTLTable;

            // Master undo tracks the header table. The listed columns are left out of undo
            // tracking, so changes to due date, totals, taxes, taxable amounts and outstanding are
            // not recorded as undoable edits.
            myMasterRecordUndo = new CYDETOR.Application.UndoManager(dt, true);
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

            // The button state is copied right after subscribing because the handler only runs
            // when the event is raised, not for the starting value.
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            // Detail undo tracks the grid rows and leaves out the tax, subtotal and net amount
            // columns.
            myDetailRecordUndo = new CYDETOR.Application.UndoManager(myDN.ARDNDTLTable, false);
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

            // These calls happen before the user can edit anything, so whatever they record
            // reflects the rows as loaded.
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();

            SetTaxDocNoToolTip();

            // The bad-debt section is used only when UseTaxType is on and the tax base currency is
            // "MYR". An empty registry value falls back to the local currency, so an empty setting
            // with local currency "MYR" and UseTaxType on still enters this branch.
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            string taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = myDN.GeneralSetting.LocalCurrencyCode;
            if (useTaxType && taxBaseCurrencyCode == "MYR")
            {
                // The tab appears when the document carries any bad-debt type or has at least one
                // recovery row.
                tabPageBadDebt.PageVisible = myDN.ARBadDebtEntity.BadDebtType != ARBadDebt.ARBadDebtType.None
                    || myDN.ARBadDebtRecoveryTable.Rows.Count > 0;

                if (myDN.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDR)
                    lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebtRelief);
                else if (myDN.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDWithBDR)
                    lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebtWithBadDebtRelief);
                else if (myDN.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BD)
                    lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebt);
                else
                    lblBadDebt.Text = string.Empty;

                // The journal-entry source button needs a BDR or BD type and a non-null JEDocKey.
                // The credit-note source button shows for BDWithBDR or BD.
                sbtnViewBadDebtJESource.Visible =
                    (myDN.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDR
                    || myDN.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BD)
                    && myDN.ARBadDebtEntity.JEDocKey != DBNull.Value;
                sbtnViewBadDebtARCNSource.Visible = myDN.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDWithBDR
                    || myDN.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BD;

                // For BDWithBDR the journal-entry button is always hidden, so the credit-note
                // button moves to the left-hand slot. For BD both buttons can show, so it stays in
                // the right-hand slot.
                if (myDN.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDWithBDR)
                    sbtnViewBadDebtARCNSource.Location = new System.Drawing.Point(CalcNewX(17), sbtnViewBadDebtARCNSource.Location.Y);
                else
                    sbtnViewBadDebtARCNSource.Location = new System.Drawing.Point(CalcNewX(170), sbtnViewBadDebtARCNSource.Location.Y);

                // The recovery panel shows only when recovery rows exist, but the grid is bound to
                // the table either way.
                panelBadDebtRecovery.Visible = myDN.ARBadDebtRecoveryTable.Rows.Count > 0;

                gctrBadDebtRecovery.DataSource = myDN.ARBadDebtRecoveryTable;
            }
            else
                tabPageBadDebt.PageVisible = false;

            // The document raises these events to ask the user before it applies a tax code. Each
            // handler returns the user's answer to the document.
            myDN.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            myDN.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);

            FormEventArgs e = new FormEventArgs(myDN, panelControl1, gridControl1, tabControl1, myFormAction);
            myDN.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(object), e.GetType() }
                , new object[] { this, e });
        }

        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
        }

        /// <summary>
        /// Picks the message by isCapitalGoodsTaxCode. When it is true, the warning is about
        /// putting a capital-goods tax code on a normal account; when it is false, about a normal
        /// tax code on a capital-goods account. taxCode and accNo are passed as message arguments,
        /// and the initial true is always replaced by the answer.
        /// </summary>
        private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode)
        {
            bool confirm = true;
            if (isCapitalGoodsTaxCode)
                confirm = AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount, taxCode, accNo));
            else
                confirm = AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount, taxCode, accNo));

            return confirm;
        }
        #endregion

        /// <summary>
        /// Each of three grid columns follows the same pattern. When the module is off, the
        /// column's current VisibleIndex is stored in a field, then the column is hidden with -1
        /// and removed from the customization form. When the module is on, the stored index is put
        /// back. For example, a column at index 5 with multi-currency off stores 5 and hides;
        /// turning multi-currency on later restores it to 5.
        /// </summary>
        private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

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

            // The local tax adjustment column is only ever hidden here. When multi-currency and
            // tax type are both on, its visibility is left unchanged and it becomes available in
            // the customization form.
            if (!controller.MultiCurrency.Enable || !useTaxType)
            {
                gridColumnLocalTaxAdjustment.Visible = false;

            }
            gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable && useTaxType;

            // The tax currency panel depends on the same module settings, so it is re-evaluated
            // here as well.
            SetPanelToTaxCurrency();

        }

        #region private void SetPanelToTaxCurrency()
        /// <summary>
        /// Shows or hides the tax currency rate panel for the current debtor. An empty debtor code
        /// hides the panel and returns without reading debtor data. Otherwise debtor data is read
        /// as at the document date.
        /// </summary>
        private void SetPanelToTaxCurrency()
        {
            string debtorCode = lookUpEditDebtorCode.EditValue.ToString();
            if (debtorCode.Length == 0)
            {
                panelToTaxCurrencyRate.Visible = false;
                return;
            }
            else
            {
                ARDNDebtorData debtorData = ARDNDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myDN.DocDate);
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                string taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
                if (taxBaseCurrencyCode.Length == 0)
                    taxBaseCurrencyCode = myDN.GeneralSetting.LocalCurrencyCode;

                // && binds tighter than ||. The panel is visible when
                // (AllowDifferentGSTCurrencyRate, UseTaxType and multi-currency are all on) or
                // (advanced currency is on and the tax base currency differs from local). For
                // example, with the first setting off, advanced currency on, tax base "SGD" and
                // local "MYR", the panel is shown.
                panelToTaxCurrencyRate.Visible = 
                    registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate())
                    && registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType())
                    && ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable
                    || ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable
                    && taxBaseCurrencyCode != myDN.GeneralSetting.LocalCurrencyCode;
                // The rate can be edited only when the debtor's currency differs from the tax base
                // currency. The label always shows the tax base code.
                textEditToTaxCurrencyRate.Enabled = taxBaseCurrencyCode != debtorData.CurrencyCode;
                labelTaxCurrency.Text = taxBaseCurrencyCode;
            }
        }
        #endregion

        #region private void FormARDNEdit_Load(object sender, EventArgs e)
        /// <summary>
        /// myFormLoading is true only while InitForm runs, so code that checks it can tell events
        /// fired during initialization apart from user edits.
        /// </summary>
        private void FormARDNEdit_Load(object sender, EventArgs e)
        {
            myFormLoading = true;
            InitForm();
            myFormLoading = false;
        }
        #endregion

        /// <summary>
        /// Does work only after the form has been flagged as deactivated. The flag is cleared only
        /// after every refresh succeeds, so a DataAccessException leaves it set and the refresh is
        /// tried again on the next activation.
        /// </summary>
        private void FormARDNEdit_Activated(object sender, EventArgs e)
        {
            if (myFormDeactivated)
            {
                SetTaxDocNoToolTip();
                try
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(lookUpEditDebtorCode.Properties);

                    // The journal checkbox decides which journal-type and document-number-format
                    // lists are used, matching the choice made in
                    // checkEditIsJournal_EditValueChanged.
                    if (checkEditIsJournal.Checked)
                    {
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
                    }
                    else
                    {
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForARInvoiceDNLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebitNoteDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
                    }

                    myDNTypeLookupEdit.Refresh(lookUpEditDNType.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);

                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                    // Either currency lookup may be null, and both refresh the same currency rate
                    // control when present.
                    if (myPurchaseCurrencyLookupEdit != null)
                        myPurchaseCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
                    if (mySalesCurrencyLookupEdit != null)
                        mySalesCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);

                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(repositoryItemLookUpEditCreditAccNo);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repositoryItemLookUpEditProjNo);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repositoryItemLookUpEditDeptNo);

                    // A last supply/purchase value of "S" selects the supply tax-type list; any
                    // other value selects the purchase list.
                    if (myLastSupplyPurchase == "S")
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(repositoryItemLookUpEditTaxType);
                    else
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditTaxType);

                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditSupplyPurchase);

                    myTaxDocNoFormatLookupEditBuilder.Refresh(lookUpEdit_TaxDocNoFormat.Properties);

                    myFormDeactivated = false;
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Ctrl+Shift plus a key selects the first tab whose caption starts with the key's name;
        /// for Ctrl+Shift+N, that is a caption starting with "N". It then walks forward through
        /// that page's tab order to the first control with TabStop set and focuses it.
        /// </summary>
        private void FormARDNEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift)
            {
                foreach (DevExpress.XtraTab.XtraTabPage page in tabControl1.TabPages)
                {
                    if (page.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (tabControl1.SelectedTabPage != page)
                            tabControl1.SelectedTabPage = page;
                        Control ctrl = page.GetNextControl(page, true);
                        while (!ctrl.TabStop)
                            ctrl = page.GetNextControl(ctrl, true);
                        ctrl.Focus();
                        e.Handled = true;
                        return;
                    }
                }
            }

            // Outside view mode, unmodified keys trigger toolbar buttons, so each shortcut behaves
            // exactly like clicking the button, including any checks the click handler makes.
            if (myFormAction != ARDNFormAction.View)
            {
                if (!e.Shift && !e.Control && !e.Alt)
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
                    else if (e.KeyCode == Keys.F8)
                    {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F7)
                    {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F12)
                    {
                        simpleButtonRangeSet.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // F6 climbs the parent chain from the focused control until it reaches the
                        // form or a tab control. If focus was outside the tab control, it jumps to
                        // the first field of the selected page: doc no, external link or note. If
                        // focus was inside, it jumps back to the debtor code.
                        Control ctl = this.ActiveControl;
                        while (!((ctl == this) || (ctl is DevExpress.XtraTab.XtraTabControl)))
                        {
                            ctl = ctl.Parent;
                        }
                        if (!(ctl is DevExpress.XtraTab.XtraTabControl))
                        {
                            if (tabControl1.SelectedTabPage == tabPageMain)
                                textEditDocNo.Focus();
                            else if (tabControl1.SelectedTabPage == tabPageExternalLink)
                                externalLinkBox1.Focus();
                            else
                                memoEditNote.Focus();
                        }
                        else lookUpEditDebtorCode.Focus();
                        e.Handled = true;
                    }
                }
                else
                {
                    // Modifier combinations act on grid rows. Each branch checks its own
                    // modifiers, so Ctrl+Insert reaches insert-before here while plain Insert was
                    // handled above as add.
                    if (e.Control && e.Alt && e.KeyCode == Keys.A)
                    {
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
                    else if ((e.Control) && (e.KeyCode == Keys.Insert))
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
            }
            else
            {
                // In view mode no modifiers are checked, so Ctrl+Delete also triggers delete.
                // Print and preview fire only while their buttons are enabled.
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
                else if (e.KeyCode == Keys.F7 && btnPrint.Enabled)
                {
                    btnPrint.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F8 && btnPreview.Enabled)
                {
                    btnPreview.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Nothing runs while the form is hidden. The after-save checkbox state is saved to
        /// "FormARDNEdit.setting" before the close is decided, so it is kept even when the close is
        /// cancelled.
        /// </summary>
        private void FormARDNEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.Visible)
                return;

            FormUtils.FormSettings settings = new FormUtils.FormSettings(this);
            settings.Add(checkEditAfterSave, "Checked");
            settings.Save("FormARDNEdit.setting");

            // DialogResult None means no button set a result, as when the window is closed
            // directly. If the cancel button is showing, the close is cancelled and routed through
            // its click, and DialogResult is reset to None afterwards in case the click changed
            // it.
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
                // A real close stops the timer. Outside view mode it calls DeleteTempDocument, and
                // a data error there is shown to the user without stopping the close.
                timer1.Enabled = false;
                if (myFormAction != ARDNFormAction.View)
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
            // The script hook runs only when the close goes ahead, so a close routed through
            // cancel does not fire it.
            if (!e.Cancel)
            {
                FormClosedEventArgs args = new FormClosedEventArgs(myDN, this.panelControl1, this.gridControl1, this.tabControl1, this.myFormAction);
                myDN.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), args.GetType() }
                    , new object[] { this, args });
            }
        }

        /// <summary>
        /// The window caption follows the document number as it is typed.
        /// </summary>
        private void textEditDocNo_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// Ctrl+Shift+T opens the tax document finder for the current document date. OK copies its
        /// result into the field, and the using block disposes the dialog either way.
        /// </summary>
        private void textEditTaxDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift && e.Control && e.KeyCode == Keys.T)
            {
                using (CYDETOR.TelroNex.GL.FormFindTaxDocument frm = new FormFindTaxDocument(myDBSetting, CYDETOR.Data.Convert.ToDateTime(dateEditDocDate.EditValue)))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                        textEditTaxDocNo.Text = frm.FindResult;
                }
            }
        }

        /// <summary>
        /// Rebuilds the document-number-format and journal-type lists to match the journal
        /// checkbox. The caption is refreshed only for new documents.
        /// </summary>
        private void checkEditIsJournal_EditValueChanged(object sender, EventArgs e)
        {
            if (checkEditIsJournal.Checked)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
            }
            else
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebitNoteDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
            }


            if (myFormAction == ARDNFormAction.New)
            {
                SetWindowCaption();
            }

            if (checkEditIsJournal.Checked)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.BuildLookupEdit(lookUpEditJournalType.Properties, myDBSetting);
            }
            else
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForARInvoiceDNLookupEditBuilder.BuildLookupEdit(lookUpEditJournalType.Properties, myDBSetting);
            }

        }

    }
}
