/*
 * Runs the UI side of the creditor credit note edit form. Grid columns and panels are shown or
 * hidden from module licence flags and registry settings, and the unapplied amount is kept in step
 * with the knock-off grid. Loading, activation, key presses and closing are handled: activation
 * refreshes the lookup lists, and closing saves form settings and calls a script hook. Changing
 * the creditor reloads its open documents into the knock-off grid. The document object myCN,
 * myDBSetting, the myFormLoading flag set around InitForm and a disable counter are shared state
 * that many of the handlers below check before they write back.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Views.Base;


namespace CYDETOR.TelroNex.ARAP.APCN
{
    partial class FormAPCNEdit
    {
        #region Form Validation

        /// <summary>
        /// Returns the user's yes/no answer to a localized confirmation about applying the default
        /// tax logic.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
        }

        /// <summary>
        /// Confirm to apply capital goods tax code
        /// </summary>
        /// <param name="accNo">the account</param>
        /// <param name="taxCode">the tax code</param>
        /// <param name="isCapitalGoodsTaxCode">is the tax code that is capital goods</param>
        private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode)
        {
            // Both branches overwrite this value, so the result is always the user's answer to the
            // dialog that was shown.
            bool ret = true;
            // The flag only chooses which mismatch message is shown. Both messages get the tax
            // code first and the account number second as format arguments.
            if (isCapitalGoodsTaxCode)
            {
                //normal account, capital goods taxcode
                ret = AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount, taxCode, accNo));
            }
            else
            {
                //capital goods account, normal taxcode
                ret = AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount, taxCode, accNo));
            }
            return ret;
        }

        #region MultiCurrency Features

        /// <summary>
        /// Reads the UseTaxType setting once and reuses it for both the local tax adjustment column
        /// and the bad debt column. The panel refresh at the end re-reads the registry on its own.
        /// </summary>
        private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            CYDETOR.Data.DBRegistry dbReg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            bool useTaxType = dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

            // Each optional column follows the same pattern: when its module is off, the current
            // position is saved and the column is hidden and removed from the customization form
            // so the user cannot add it back; when the module is on, the saved position is
            // restored.
            if (!controller.MultiCurrency.Enable)
            {
                // The index must be saved before it is set to -1, otherwise a later enable would
                // restore the hidden value -1 instead of the real position.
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

            // This only ever hides the column. When multi-currency and tax type are both on,
            // visibility is left as it was, and only the customization form entry is enabled.
            if (!controller.MultiCurrency.Enable || !useTaxType)
            {
                gridColumnLocalTaxAdjustment.Visible = false;
            }
            gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm
                = controller.MultiCurrency.Enable && useTaxType;

            // An empty registry value falls back to the local currency. For example, a blank
            // setting with local currency MYR counts as a MYR tax base, so the bad debt column
            // stays available.
            string taxBaseCurrencyCode = dbReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;

            // The bad debt type column is offered only when tax types are in use and the tax base
            // currency is exactly the code MYR. In every other case it is hidden.
            if (!useTaxType || taxBaseCurrencyCode != "MYR")
            {
                gridColumnBadDebtType.Visible = false;
            }
            gridColumnBadDebtType.OptionsColumn.ShowInCustomizationForm = 
                useTaxType && taxBaseCurrencyCode == "MYR";

            SetPanelToTaxCurrency();
        }

        /// <summary>
        /// Shows the tax currency rate panel only for a selected creditor. An empty creditor code
        /// hides the panel and returns before any database read.
        /// </summary>
        private void SetPanelToTaxCurrency()
        {
            string creditorCode = lookUpEditCreditorCode.EditValue.ToString();
            if (creditorCode.Length == 0)
            {
                panelToTaxCurrencyRate.Visible = false;
                return;
            }

            // The creditor's currency is looked up as of the document date. It is used below to
            // decide whether the rate box can be edited.
            APCNCreditorData creditorData = APCNDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, myCN.DocDate);
            CYDETOR.Data.DBRegistry dbReg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            string taxBaseCurrencyCode = dbReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;

            // Because && binds tighter than ||, the panel shows when either condition holds. The
            // first is that differing GST rates are allowed, tax types are used and multi-currency
            // is licensed. The second is that advanced currency is licensed and the tax base
            // currency differs from the local currency.
            panelToTaxCurrencyRate.Visible =
                dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()) && dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType())
                        && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable
                || CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable && taxBaseCurrencyCode != myCN.GeneralSetting.LocalCurrencyCode;

            // The rate can be typed only when the creditor's currency is not the tax base
            // currency. For example, a USD creditor with a MYR tax base enables it, and a MYR
            // creditor with a MYR tax base disables it.
            textEditToTaxCurrencyRate.Enabled = taxBaseCurrencyCode != creditorData.CurrencyCode;
            labelTaxCurrency.Text = taxBaseCurrencyCode;
        }
        #endregion

        #endregion

        #region UnappliedAmt
        /// <summary>
        /// Computes NetTotal minus RefundAmt minus every PaidAmt in the knock-off grid, and shows a
        /// negative result in red. For example, NetTotal 1000, refund 100 and paid 500 and 450 give
        /// -50 in red. The method does nothing while the disable counter is above zero.
        /// </summary>
        private void UpdateUnappliedAmt()
        {
            if (IsUpdateUnappliedAmtDisable())
                return;

            decimal unappliedAmt = myCN.NetTotal - myCN.RefundAmt;
            // The grid source is null when no creditor is chosen or the note is cancelled (see
            // ShowKnockOffDocuments). Then only NetTotal minus RefundAmt is shown.
            System.Data.DataTable KnockOffTable = (System.Data.DataTable)gridControl2.DataSource;
            if (KnockOffTable != null)
            {
                foreach (System.Data.DataRow row in KnockOffTable.Rows)
                {
                    unappliedAmt -= CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]);
                }
            }

            textUnappliedAmt.ForeColor = 
                unappliedAmt < 0 ? Color.Red : SystemColors.WindowText;

            textUnappliedAmt.Text = myCN.DecimalSetting.FormatCurrency(unappliedAmt);
        }

        /// <summary>
        /// Only a change to the NetTotal column triggers a recalculation from this table event.
        /// </summary>
        private void APCNTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "NetTotal")
                UpdateUnappliedAmt();
        }
        #endregion

        #region DisableUpdateUnappliedAmt
        /// <summary>
        /// A counter is used instead of a bool so that nested disable/enable pairs work: two
        /// disables need two enables before updates resume. Enable stops at zero, so extra enables
        /// cannot push the counter negative and block later disables.
        /// </summary>
        public void DisableUpdateUnappliedAmt()
        {
            this.myDisableUpdateUnappliedAmtCounter++;
        }
        public void EnableUpdateUnappliedAmt()
        {
            if (this.myDisableUpdateUnappliedAmtCounter > 0)
                this.myDisableUpdateUnappliedAmtCounter--;
        }
        public bool IsUpdateUnappliedAmtDisable()
        {
            return (this.myDisableUpdateUnappliedAmtCounter > 0);
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// While myFormLoading is true, the journal, creditor and gain/loss handlers skip writing
        /// into myCN, so filling the controls during InitForm does not count as a user edit.
        /// </summary>
        private void FormAPCNEdit_Load(object sender, EventArgs e)
        {
            this.myFormLoading = true;

            this.InitForm();

            this.myFormLoading = false;
        }

        /// <summary>
        /// Lookup lists are reloaded only when the form comes back after being deactivated, so data
        /// changed in other windows becomes visible. The flag is cleared only on success, so a
        /// DataAccessException leaves it set and the next activation tries again.
        /// </summary>
        private void FormAPCNEdit_Activated(object sender, EventArgs e)
        {
            if (!myFormDeactivated)
                return;

            try
            {
                CYDETOR.Data.DBRegistry dbReg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                this.myUseTodayDate = dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.Refresh(lookUpEditCreditorCode.Properties);

                // The journal checkbox picks the same pair of builders as
                // checkEditIsJournal_EditValueChanged, but here the existing lookups are refreshed
                // instead of rebuilt.
                if (checkEditIsJournal.Checked)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
                }
                else
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForAPCNLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseReturnDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
                }

                myCNTypeLookupEdit.Refresh(lookUpEditCNType.Properties);
                myCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(repositoryItemLookUpEditCreditAccNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repositoryItemLookUpEditProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repositoryItemLookUpEditDeptNo);
                // Only the exact value "S" selects the supply tax type list. Any other value,
                // including null, falls through to the purchase list.
                if ("S" == this.myLastSupplyPurchase)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(repositoryItemLookUpEditTaxType);
                }
                else
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditTaxType);
                }

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditSupplyPurchase);

                this.myFormDeactivated = false;
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Ctrl+Shift plus a key jumps to the first tab whose caption starts with the key's name.
        /// For example, Ctrl+Shift+M gives KeyCode.ToString() "M" and matches a tab captioned with
        /// a leading M. Focus then goes to that tab's first control that is a tab stop.
        /// </summary>
        private void FormAPCNEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift)
            {
                foreach (XtraTabPage tabPage in this.tabControl1.TabPages)
                {
                    if (tabPage.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (this.tabControl1.SelectedTabPage != tabPage)
                            this.tabControl1.SelectedTabPage = tabPage;
                        // GetNextControl walks the tab order from the page itself, and the loop
                        // skips controls whose TabStop is false, so focus lands on a control the
                        // user could reach with Tab.
                        Control ctrl = tabPage.GetNextControl(tabPage, true);
                        while (!ctrl.TabStop)
                            ctrl = tabPage.GetNextControl(ctrl, true);
                        ctrl.Focus();
                        e.Handled = true;
                        return;
                    }
                }
            }

            // In add or edit mode, keys without modifiers and modifier combinations map to edit
            // buttons. In view mode, F2, Delete, F7 and F8 map to edit, delete, print and preview
            // instead.
            if (this.myFormAction != APCNFormAction.View)
            {
                if (!(e.Shift || e.Control || e.Alt))
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        this.simpleButtonAdd.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        this.sbtnSave.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F8)
                    {
                        this.sbtnSavePreview.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F7)
                    {
                        this.sbtnSavePrint.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F12)
                    {
                        this.simpleButtonRangeSet.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // F6 toggles focus. Walking up the parent chain from the active control
                        // tells whether focus is inside a tab control; if it is, focus goes to the
                        // creditor lookup, otherwise to the main field of the selected tab page.
                        Control c = this.ActiveControl;
                        while ((c != this) && (!(c is DevExpress.XtraTab.XtraTabControl)))
                            c = c.Parent;
                        if (c is DevExpress.XtraTab.XtraTabControl)
                        {
                            this.lookUpEditCreditorCode.Focus();
                        }
                        else
                        {
                            if (this.tabControl1.SelectedTabPage == this.tabPageMain)
                                this.textEditDocNo.Focus();
                            else if (this.tabControl1.SelectedTabPage == this.tabPageExternalLink)
                                this.externalLinkBox1.Focus();
                            else
                                this.memoEditNote.Focus();
                        }
                        e.Handled = true;
                    }
                }
                else
                {
                    // The combinations are checked in order, so Ctrl+Alt+A is tested before the
                    // Alt+Shift arrow keys and the Ctrl-only shortcuts.
                    if (e.Control && e.Alt && e.KeyCode == Keys.A)
                    {
                        this.gridView1.SelectAll();
                        this.gridControl1.Focus();
                        e.Handled = true;
                    }
                    else if (e.Alt && e.Shift && e.KeyCode == Keys.Up)
                    {
                        this.simpleButtonUp.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.Alt && e.Shift && e.KeyCode == Keys.Down)
                    {
                        this.simpleButtonDown.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.Control && e.KeyCode == Keys.Delete)
                    {
                        this.simpleButtonDelete.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.Control && e.KeyCode == Keys.Insert)
                    {
                        this.simpleButtonInsertBefore.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.Control && e.KeyCode == Keys.Z)
                    {
                        this.simpleButtonUndo.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.Control && e.KeyCode == Keys.F9)
                    {
                        this.searchButton.PerformClick();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                // In view mode F7 and F8 only print or preview when those buttons are enabled. In
                // edit mode the same keys mean save-and-print and save-and-preview.
                if (e.KeyCode == Keys.F2)
                {
                    this.sbtnEdit.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    this.sbtnDelete.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F7 && btnPrint.Enabled == true)
                {
                    btnPrint.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F8 && btnPreview.Enabled == true)
                {
                    btnPreview.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// A form that is no longer visible skips all closing work. In add mode the after-save
        /// checkbox state is written to the form's settings file on every close attempt, even one
        /// that is later cancelled.
        /// </summary>
        private void FormAPCNEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.Visible)
                return;

            if (this.myFormAction == APCNFormAction.Add)
            {
                CYDETOR.TelroNex.FormUtils.FormSettings defaultSetting = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
                defaultSetting.Add(checkEditAfterSave, "Checked");
                defaultSetting.Save("FormAPCNEdit.setting");
            }

            // DialogResult None means the window was closed directly, not through a button. If a
            // cancel button is shown, its click handler takes over and this close is cancelled.
            if (this.DialogResult == DialogResult.None)
            {
                if (this.sbtnCancel.Visible == true)
                {
                    sbtnCancel.PerformClick();
                    e.Cancel = true;
                    // The result is forced back to None after the cancel click, so the cancelled
                    // close leaves the form open without a result, whatever the button set.
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                // Clear
                this.timer1.Enabled = false;
                // When the form closes with a result in add or edit mode, the temporary document
                // is deleted. A data access failure there is shown but does not stop the close.
                if (this.myFormAction != APCNFormAction.View)
                {
                    try
                    {
                        this.DeleteTempDocument();
                    }
                    catch (CYDETOR.Data.DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }
            // The OnFormClosed script method runs only when the close goes ahead. It is looked up
            // by the signature (object, FormClosedEventArgs) and receives the document and the
            // main controls.
            if (!e.Cancel)
            {
                FormClosedEventArgs userE = new FormClosedEventArgs(myCN, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                myCN.ScriptObject.RunMethod("OnFormClosed",
                    new System.Type[] { typeof(object), userE.GetType() },
                    new object[] { this, userE });
            }
        }

        private void textEditDocNo_EditValueChanged(object sender, EventArgs e)
        {
            this.SetWindowCaption();
        }

        /// <summary>
        /// Builds a new KnockOff table for the creditor's documents. A cancelled note gets a null
        /// grid source instead, which UpdateUnappliedAmt treats as no knock-offs.
        /// </summary>
        private void ShowKnockOffDocuments(APCNCreditorData creditorData)
        {
            if (!myCN.Cancelled)
            {
                DataTable newTable = new DataTable("KnockOff");
                newTable.Columns.Add("Type", typeof(string));
                newTable.Columns.Add("DocKey", typeof(long));
                newTable.Columns.Add("DocDate", typeof(DateTime));
                newTable.Columns.Add("DocNo", typeof(string));
                newTable.Columns.Add("OrgAmt", typeof(decimal));
                newTable.Columns.Add("Outstanding", typeof(decimal));
                newTable.Columns.Add("PaidAmt", typeof(decimal));
                newTable.Columns.Add("OrgOutstanding", typeof(decimal));
                newTable.Columns.Add("DueDate", typeof(DateTime));
                newTable.Columns.Add("Select", typeof(bool));
                newTable.Columns.Add("SupplierNo", typeof(string));
                newTable.Columns.Add("GainLossDate", typeof(DateTime));
                newTable.Columns.Add("BadDebtType", typeof(string));

                // Select records that have been knocked off.
                System.Collections.Hashtable htKnockOffKeys = new System.Collections.Hashtable();
                // Collects the document keys this note already knocks off. For a repeated key, the
                // first row is the one kept.
                foreach (DataRow rowKO in myCN.APCNKnockOffTable.Rows)
                {
                    long knockOffDocKey = CYDETOR.Data.Convert.ToInt64(rowKO["KnockOffDocKey"]);
                    if (!htKnockOffKeys.Contains(knockOffDocKey))
                        htKnockOffKeys[knockOffDocKey] = rowKO;
                }

                foreach (DataRow row in creditorData.Documents.Rows)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                    // A document is listed when it still has an outstanding amount, or when this
                    // note already knocks it off. That keeps a fully settled document in view if
                    // this note was part of settling it.
                    if (CYDETOR.Data.Convert.ToDecimal(row["Outstanding"]) > 0 
                        || htKnockOffKeys.Contains(docKey))
                    {
                        DataRow newRow = newTable.NewRow();
						// Indexes follow the column order above: OrgAmt takes NetTotal,
						// OrgOutstanding copies Outstanding, PaidAmt starts at 0, Select at false
						// and GainLossDate at null.
						newRow[0] = row["Type"];
						newRow[1] = row["DocKey"];
						newRow[2] = row["DocDate"];
						newRow[3] = row["DocNo"];
						newRow[4] = row["NetTotal"];
						newRow[5] = row["Outstanding"];
						newRow[6] = 0;
						newRow[7] = row["Outstanding"];
						newRow[8] = row["DueDate"];
						newRow[9] = false;
						newRow[10] = row["SupplierNo"];
                        newRow[11] = DBNull.Value;
                        newRow[12] = row["BadDebtType"];
                        newTable.Rows.Add(newRow);                                             
                    }
                }

                // AcceptChanges marks the freshly built rows as unchanged, so later grid edits
                // show up as modifications against this starting point.
                newTable.AcceptChanges();
                gridControl2.DataSource = newTable;

                return;
            }

            gridControl2.DataSource = null;
        }

        /// <summary>
        /// Rebuilds the journal type and doc number format lookups to match the checkbox. In add
        /// mode it also stores IsJournal on the document, except while loading, and updates the
        /// caption.
        /// </summary>
        private void checkEditIsJournal_EditValueChanged(object sender, EventArgs e)
        {
            if (checkEditIsJournal.Checked)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.BuildLookupEdit(
                    lookUpEditJournalType.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(
                    lookUpEditDocNoFormat.Properties, myDBSetting);
            }
            else
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForAPCNLookupEditBuilder.BuildLookupEdit(
                    lookUpEditJournalType.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseReturnDocNoFormatLookupEditBuilder.BuildLookupEdit(
                    lookUpEditDocNoFormat.Properties, myDBSetting);
            }
            if (this.myFormAction == APCNFormAction.Add)
            {
                if (!myFormLoading)
                    this.myCN.IsJournal = checkEditIsJournal.Checked;
                this.SetWindowCaption();
            }
        }

        /// <summary>
        /// The tax currency panel is refreshed first, from the same EditValue. An empty creditor
        /// clears the name, hides the currency panels, empties the knock-off grid and limits the
        /// currency lookup to the local currency.
        /// </summary>
        private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e)
        {
            SetPanelToTaxCurrency();

            string creditorCode = lookUpEditCreditorCode.EditValue.ToString();
            if (creditorCode.Length == 0)
            {
                labelCompanyName.Text = "";
                panelCurrency.Visible = false;
                panelLocalFigures.Visible = false;

                gridControl2.DataSource = null;

                myCurrencyLookupEdit.FilterCurrency(myCN.GeneralSetting.LocalCurrencyCode);
            }
            else
            {
                try
                {
                    APCNCreditorData creditorData = APCNDataAccess.Create(
                        myDBSetting).GetCreditorData(creditorCode, myCN.DocDate);

                    labelCompanyName.Text = creditorData.CompanyName;
                    // Both currency panels appear only for a creditor whose currency differs from
                    // the local currency.
                    panelCurrency.Visible = creditorData.CurrencyCode != myCN.GeneralSetting.LocalCurrencyCode;
                    panelLocalFigures.Visible = creditorData.CurrencyCode != myCN.GeneralSetting.LocalCurrencyCode;
                    ShowKnockOffDocuments(creditorData);

                    myCurrencyLookupEdit.FilterCurrency(creditorData.CurrencyCode);

                    if (!this.myFormLoading)
                    {
                        // The creditor code is assigned between a disable and an enable of the
                        // document's capital goods tax code application. This assignment is
                        // skipped during form load.
                        this.myCN.DisableApplyCapitalGoodsTaxCode();
                        this.myCN.CreditorCode = creditorCode;
                        this.myCN.EnableApplyCapitalGoodsTaxCode();

                        // Check to open payment
                        if (this.myCN.APCNTable.Rows[0].RowState == DataRowState.Added && this.HasUnappliedCreditNote(creditorCode))
                        {
                            using (FormOpenPayment fo = new FormOpenPayment(this.myDBSetting, creditorCode))
                            {
                                if (fo.ShowDialog(this) == DialogResult.OK)
                                {
                                    // Accepting opens the chosen note for editing. If the dialog
                                    // asks for it, this form closes with Abort.
                                    FormAPCNCmd.EditDocument(this.myDBSetting, fo.DocKey);
                                    if (fo.ClosePaymentEdit)
                                    {
                                        this.DialogResult = DialogResult.Abort;
                                        this.Close();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Counts the creditor's non-cancelled notes where NetTotal minus KnockOffAmt minus
        /// RefundAmt is above zero. The creditor code is sent as a parameter, and the COUNT(*)
        /// scalar comes back as an int.
        /// </summary>
        private bool HasUnappliedCreditNote(string creditor)
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SELECT COUNT(*) FROM APCN WHERE CreditorCode=@Creditor AND Cancelled='F' AND NetTotal-KnockOffAmt-RefundAmt>0", conn);
            cmd.Parameters.AddWithValue("@Creditor", creditor);
            conn.Open();
            bool ret = ((int)cmd.ExecuteScalar()) > 0;
            conn.Close();
            return ret;
        }

        private void dateEditDocDate_Validated(object sender, EventArgs e)
        {
            // The past-note label takes priority over the year-to-date label. When neither
            // applies, the label is hidden.
            if (myCN.IsPastCN)
            {
                labelPastCN.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_PastCN);
                labelPastCN.Visible = true;
            }
            else if (myCN.IsYTDCN)
            {
                labelPastCN.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_YTDCN);
                labelPastCN.Visible = true;
            }
            else
            {
                labelPastCN.Visible = false;
            }

            if (myCN != null)
            {
                // DocDate2 and TaxDate are each shown only when set, formatted as dd/MM/yyyy with
                // the invariant culture so the output does not depend on the user's locale.
                lblDocDate2Display.Visible = myCN.DocDate2 != null;
                if (myCN.DocDate2 != null)
                {
                    lblDocDate2Display.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_DocDate2Display, myCN.DocDate2.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }

                bool runTax = myCN.UserAuthentication.AccessRight.IsAccessible(Authentication.AccessRightStringId.CN_RUNTAX.ToString());
                // The tax type column can be edited only when the document allows running tax
                // types and the user has the CN_RUNTAX access right.
                gridColumnTaxType.OptionsColumn.AllowEdit = myCN.IsAllowRunTaxType && runTax;

                var taxTypeDisplayName = myReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                lblTaxDateDisplay.Visible = myCN.TaxDate != null;
                if (myCN.TaxDate != null)
                {
                    lblTaxDateDisplay.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, myCN.TaxDate.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            SetWindowCaption();
            ReadjustGainLossDate();
        }

        /// <summary>
        /// For each selected knock-off row, the gain/loss date becomes the later of the row's date
        /// and the note's date. If that date falls on or after the fiscal year start period but
        /// before the actual data start date, it is moved forward to the actual data start date.
        /// </summary>
        private void ReadjustGainLossDate()
        {
            if (myFormLoading)
                return;

            DataTable dt = (DataTable)gridControl2.DataSource;
            if (dt == null)
                return;

            DateTime docDate = myCN.DocDate;
            DateTime yearEnd = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
            DateTime fiscalYearStartPeriod = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;
            
            foreach (DataRow row in dt.Rows)
            {
                // Rows that are not selected keep their date, and nothing changes when today's
                // date is used for knock-offs. The bool cast relies on Select never being null,
                // which ShowKnockOffDocuments ensures by setting it to false.
                if (!myUseTodayDate && (bool)row["Select"])
                {
                    DateTime gainlossDate = Convert.ToDateTime(row["DocDate"]);
                    DateTime baseDate = gainlossDate.CompareTo(docDate) > 0 ? gainlossDate : docDate;

                    // For example, a row dated after the note and between the fiscal start and the
                    // actual data start gets the actual data start date. A row dated on or after
                    // the actual data start keeps its own date.
                    if (baseDate.CompareTo(yearEnd) < 0 && baseDate.CompareTo(fiscalYearStartPeriod) >= 0)
                        baseDate = yearEnd;
                    row["GainLossDate"] = baseDate;
                }
            }
        }

        /// <summary>
        /// Sets each live detail line's rate into its account's currency. The account's currency is
        /// found by a linear scan of the account lookup table, and lines whose account has no
        /// currency there are left alone.
        /// </summary>
        private void SetToAccountRate()
        {
            DataTable table = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
            foreach (DataRow dtlRow in myCN.APCNDTLTable.Rows)
            {
                // Deleted rows are skipped because reading their fields throws
                // DeletedRowInaccessibleException.
                if (dtlRow.RowState == DataRowState.Deleted)
                    continue;

                string accNo = dtlRow["AccNo"].ToString();
                string accountCurrencyCode = "";
                foreach (DataRow dr in table.Rows)
                {
                    if (dr["AccNo"].Equals(accNo))
                    {
                        accountCurrencyCode = dr["CurrencyCode"].ToString();
                        break;
                    }
                }
                if (accountCurrencyCode.Length > 0)
                {
                    decimal toAccountRate;
                    string fromCurrency = myCN.CurrencyCode;
                    string toCurrency = accountCurrencyCode;

                    toAccountRate = 1M;
                    // The rate is 1 for the same currency, and the note's own rate when the
                    // account is in local currency. For example, a USD note at 4.2 posted to a
                    // local currency account gets 4.2. Any other pair uses the bank selling cross
                    // rate on the document date.
                    if (toCurrency == fromCurrency)
                        toAccountRate = 1M;
                    else if (toCurrency == myCN.GeneralSetting.LocalCurrencyCode)
                        toAccountRate = myCN.CurrencyRate;
                    else
                    {
                        try
                        {
                            CYDETOR.TelroNex.Common.Currency currencyINFO = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting);
                            toAccountRate = currencyINFO.GetBankSellCurrencyToCurrency(fromCurrency, toCurrency, myCN.DocDate);
                        }
                        catch (Exception) { }
                    }

                    dtlRow["ToAccountRate"] = toAccountRate;
                    // EndEdit commits the row's pending edit so the new rate is applied to the
                    // table right away.
                    dtlRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Touches only lines whose account is in the local currency, setting their rate to the
        /// note's current rate. The value is written only when it differs, which avoids needless
        /// change events.
        /// </summary>
        private void SetLocalToAccountRate()
        {
            DataTable table = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
            foreach (DataRow dtlRow in myCN.APCNDTLTable.Rows)
            {
                if (dtlRow.RowState == DataRowState.Deleted)
                    continue;

                string accNo = dtlRow["AccNo"].ToString();
                string accountCurrencyCode = "";
                foreach (DataRow dr in table.Rows)
                {
                    if (dr["AccNo"].Equals(accNo))
                    {
                        accountCurrencyCode = dr["CurrencyCode"].ToString();
                        break;
                    }
                }
                if (accountCurrencyCode == myCN.GeneralSetting.LocalCurrencyCode)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(dtlRow["ToAccountRate"]) != myCN.CurrencyRate)
                    {
                        dtlRow["ToAccountRate"] = myCN.CurrencyRate;
                        dtlRow.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the editor for the most-recently-used description entries.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperDescription.EditMRUItems();
        }

        #endregion
    }
}
