/*
 * Connects a purchase credit note's data to this edit form and keeps the form in step with it.
 * BindDataControls binds header controls to APCNTable and the detail grid to APCNDTLTable, builds
 * one undo manager per table, restores knock-off selections into the second grid, and subscribes
 * to the document's column-change, tax-confirmation and undo pause/resume events. The unapplied
 * amount is recomputed by UpdateUnappliedAmt unless a counter raised by DisableUpdateUnappliedAmt
 * and lowered by EnableUpdateUnappliedAmt is above zero. The remaining methods set column and
 * panel visibility from module and registry settings, refresh lookups on reactivation, map
 * keyboard shortcuts, handle closing, and fill the knock-off document list.
 */
namespace CYDETOR.TelroNex.ARAP.APCN {
    using System;
    using System.IO;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Data;
    using CYDETOR.TelroNex;
    using CYDETOR.Localization;
    using CYDETOR.Data;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.PlugIn;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.TelroNex.LicenseControl;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraGrid.Views.Grid;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.Application;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.TelroNex.FormUtils;
    using Utils = CYDETOR.Controls.Utils;
    using Convert = CYDETOR.Data.Convert;

    public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Binds everything in a fixed order: header controls, UDF tabs and detail grid, then both
        /// undo managers, then knock-off restore, then event subscriptions. The unapplied amount is
        /// computed once after that, and the script hook runs last so it sees a fully bound form.
        /// </summary>
        private void BindDataControls() {
            DataTable data = myCN.APCNTable;

            // Header
            CYDETOR.Controls.Utils.Bind(lookUpEditCreditorCode, data, "CreditorCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditJournalType, data, "JournalType");
            CYDETOR.Controls.Utils.Bind(lookUpEditCNType, data, "CNType");
            CYDETOR.Controls.Utils.Bind(textEditRef, data, "Ref");
            CYDETOR.Controls.Utils.Bind(labelCurrencyCode, data, "CurrencyCode");
            CYDETOR.Controls.Utils.Bind(textEditCurrencyRate, data, "CurrencyRate");
            CYDETOR.Controls.Utils.Bind(textEditToTaxCurrencyRate, data, "ToTaxCurrencyRate");
            CYDETOR.Controls.Utils.Bind(checkEditIsJournal, data, "IsJournal");
            CYDETOR.Controls.Utils.Bind(textEditDescription, data, "Description");
            CYDETOR.Controls.Utils.Bind(textEditDocNo, data, "DocNo");
            CYDETOR.Controls.Utils.Bind(dateEditDocDate, data, "DocDate");
            // The total boxes are bound to Total2 and LocalTotal2, not to the Total and LocalTotal
            // columns. Both pairs are excluded from master undo below.
            CYDETOR.Controls.Utils.Bind(textTotal, data, "Total2");
            CYDETOR.Controls.Utils.Bind(textTax, data, "Tax");
            CYDETOR.Controls.Utils.Bind(textNetTotal, data, "NetTotal");
            CYDETOR.Controls.Utils.Bind(textLocalTotal, data, "LocalTotal2");
            CYDETOR.Controls.Utils.Bind(textLocalTax, data, "LocalTax");
            CYDETOR.Controls.Utils.Bind(textLocalNetTotal, data, "LocalNetTotal");
            CYDETOR.Controls.Utils.Bind(textRefundAmt, data, "RefundAmt");
            CYDETOR.Controls.Utils.Bind(externalLinkBox1, data, "ExternalLink");
            CYDETOR.Controls.Utils.Bind(memoEditNote, data, "Note");
            
            CYDETOR.Controls.Utils.Bind(textEditRefNo2, data, "RefNo2");
            CYDETOR.Controls.Utils.Bind(textEditSupplierCNNo, data, "SupplierCNNo");
            CYDETOR.Controls.Utils.Bind(textEditSupplierInvoiceNo, data, "SupplierInvoiceNo");
            CYDETOR.Controls.Utils.Bind(textEditReason, data, "Reason");
            CYDETOR.Controls.Utils.Bind(ckEdtInclusiveTax, data, "InclusiveTax");
            CYDETOR.Controls.Utils.Bind(textTaxableAmt, data, "TaxableAmt");
            
            // Header UDFs registered under "APCN" are placed on tabControl1, while detail UDFs
            // registered under "APCNDTL" become columns of gridView1.
            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetupTabControl(tabControl1, "APCN", data);
            
            udfUtil.SetupGrid(gridView1, "APCNDTL");
            
            gridControl1.DataSource = myCN.APCNDTLTable;
            
            // Amount and tax totals are excluded from master undo capture. Only fields outside
            // this list are tracked for iUndoMaster.
            myMasterRecordUndo = new CYDETOR.Application.UndoManager(data, true);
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
            // This sets only the starting state of the menu item. Later changes arrive through the
            // CanUndoChanged handler subscribed just above.
            this.iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            // The detail manager excludes the per-line local, tax-currency and subtotal/net amount
            // columns. The second constructor argument is false here and true for the master
            // manager.
            myDetailRecordUndo = new CYDETOR.Application.UndoManager(myCN.APCNDTLTable, false);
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
            // SaveState followed by KeepCurrentChanges is called once for the detail manager after
            // setup. ResumeUndo uses the same two calls when asked to capture and keep changes.
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();

            // Knock Off
            DataTable documents = (DataTable)gridControl2.DataSource;
            if (documents != null) {
                // Suppresses UpdateUnappliedAmt while PaidAmt is rewritten row by row. The
                // matching Enable call comes after the loop, so the counter returns to its
                // previous value.
                DisableUpdateUnappliedAmt();
                foreach (DataRow row in documents.Rows) {
                    // Finds the saved knock-off for this document by numeric key. Only the first
                    // match is used. Example: a document with DocKey 15 and a knock-off row of
                    // Amount 200 gets PaidAmt 200, Select true and that row's GainLossDate.
                    DataRow[] foundRows = myCN.APCNKnockOffTable.Select("KnockOffDocKey=" + row["DocKey"]);
                    if (foundRows.Length > 0) {
                        row["PaidAmt"] = foundRows[0]["Amount"];
                        row["Select"] = true;
                        row["GainLossDate"] = foundRows[0]["GainLossDate"];
                    }
                }
                // AcceptChanges marks the restored values as unchanged, so they don't appear as
                // pending edits on the knock-off table.
                documents.AcceptChanges();
                EnableUpdateUnappliedAmt();
            }

            myCN.APCNTable.ColumnChanged += new DataColumnChangeEventHandler(this.APCNTable_ColumnChanged);
            myCN.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(this.ConfirmApplyDefaultTaxCode);
            myCN.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(this.ConfirmApplyCapitalGoodsTaxCode);
            myCN.PauseUndoEvent += new CYDETOR.Application.PauseUndoDelegate(this.PauseUndo);
            myCN.ResumeUndoEvent += new CYDETOR.Application.ResumeUndo2Delegate(this.ResumeUndo);
            // Counts the knock-off amounts just restored. Later recalculations come from NetTotal
            // changes through APCNTable_ColumnChanged.
            UpdateUnappliedAmt();

            // Script OnDataBinding
            FormEventArgs e = new FormEventArgs(myCN, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
            // The script method is looked up by the name OnDataBinding with an (object,
            // FormEventArgs) signature, and is given this form and the event args.
            myCN.ScriptObject.RunMethod("OnDataBinding", new Type[] {typeof(object), e.GetType()}, new object[] {this, e});
        }
        
        /// <summary>
        /// Raised by the document through ConfirmApplyDefaultTaxCodeEvent. The user's yes or no
        /// from the confirm dialog is returned as the answer.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode() {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
        }

        /// <summary>
        /// The message is chosen by the kind of mismatch: a capital goods tax code on a normal
        /// account, or a normal tax code on a capital goods account. The initial true is
        /// overwritten in both branches, so the dialog's answer is always what is returned.
        /// </summary>
        private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode) {
            bool b = true;

            if (isCapitalGoodsTaxCode) {
                b = AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount, taxCode, accNo));
            } else {
                b = AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount, taxCode, accNo));
            }

            return b;

        }
        
        /// <summary>
        /// Pauses capture on both managers, checking each for null, so document-driven bulk changes
        /// are not recorded one by one.
        /// </summary>
        private void PauseUndo() {
            if (myMasterRecordUndo != null) myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null) myDetailRecordUndo.PauseCapture();
        }

        /// <summary>
        /// IsPauseCapture is checked after ResumeCapture, so a state is saved only when capture is
        /// actually active again. Keeping current changes is independent of that check. The master
        /// and detail managers are handled the same way.
        /// </summary>
        private void ResumeUndo(bool captureChanges, bool keepCurrentChanges) {
            if (myMasterRecordUndo != null) {
                myMasterRecordUndo.ResumeCapture();
                if (captureChanges && !myMasterRecordUndo.IsPauseCapture())
                    myMasterRecordUndo.SaveState();
                if (keepCurrentChanges) myMasterRecordUndo.KeepCurrentChanges();
            }

            if (myDetailRecordUndo != null) {
                myDetailRecordUndo.ResumeCapture();
                if (captureChanges && !myDetailRecordUndo.IsPauseCapture())
                    myDetailRecordUndo.SaveState();
                if (keepCurrentChanges) myDetailRecordUndo.KeepCurrentChanges();
            }
        }
        
        /// <summary>
        /// For the rate, project and department columns, a disabled module stores the column's
        /// current VisibleIndex in a field, then hides the column with -1 and removes it from the
        /// customization form. An enabled module restores the stored index.
        /// </summary>
        private void SetModuleFeature(ModuleController controller) {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            
            if (!controller.MultiCurrency.Enable) {
                myToAccountRateVisibleIndex = this.gridColumnToAccountRate.VisibleIndex;
                this.gridColumnToAccountRate.VisibleIndex = -1;
                this.gridColumnToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
            } else {
                this.gridColumnToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;
                this.gridColumnToAccountRate.OptionsColumn.ShowInCustomizationForm = true;
            }
            
            if (!controller.Project.Enable) {
                myProjNoVisibleIndex = this.gridColumnProjNo.VisibleIndex;
                this.gridColumnProjNo.VisibleIndex = -1;
                this.gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = false;
            } else {
                this.gridColumnProjNo.VisibleIndex = myProjNoVisibleIndex;
                this.gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = true;
            }

            if (!controller.Department.Enable) {
                myDeptNoVisibleIndex = this.gridColumnDeptNo.VisibleIndex;
                this.gridColumnDeptNo.VisibleIndex = -1;
                this.gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            } else {
                this.gridColumnDeptNo.VisibleIndex = myDeptNoVisibleIndex;
                this.gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = true;
            }

            // The local tax adjustment column is hidden unless both multi-currency and tax type
            // are on. Its customization-form availability follows the same condition, but this
            // method never sets the column visible.
            if (!controller.MultiCurrency.Enable || !useTaxType) {
                this.gridColumnLocalTaxAdjustment.Visible = false;                
            } 
            this.gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable && useTaxType;
            
            
            // An empty registry value falls back to the local currency code. SetPanelToTaxCurrency
            // repeats the same fallback.
            String taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            
            if (taxBaseCurrencyCode.Length == 0) {
                taxBaseCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
            }
            
            // Bad debt type is offered only with tax type on and a tax base currency of "MYR". For
            // example, an empty registry value with local currency "MYR" resolves to "MYR", so the
            // column stays available.
            if (!useTaxType ||
                taxBaseCurrencyCode != "MYR") {
                this.gridColumnBadDebtType.Visible = false;
            }
            this.gridColumnBadDebtType.OptionsColumn.ShowInCustomizationForm = useTaxType && taxBaseCurrencyCode == "MYR";

            // Run last because panel visibility also depends on the creditor currently selected.
            SetPanelToTaxCurrency();
        }

        /// <summary>
        /// With no creditor code, the panel is hidden and the method returns early, leaving the
        /// rate box and currency label unchanged. Otherwise the creditor's currency is read as of
        /// the document date.
        /// </summary>
        private void SetPanelToTaxCurrency() {
            String creditorCode = lookUpEditCreditorCode.EditValue.ToString();
            if (creditorCode.Length == 0) {
                panelToTaxCurrencyRate.Visible = false;
                return;
            }
            
            APCNCreditorData creditorData = APCNDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, myCN.DocDate);

            DBRegistry registry = DBRegistry.Create(myDBSetting);
            String taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            
            if (taxBaseCurrencyCode.Length == 0) {
                taxBaseCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
            }
            
            // The panel shows in either of two cases: different GST rates are allowed and tax type
            // and multi-currency are enabled, or advanced currency is enabled and the tax base
            // currency differs from the local one.
            panelToTaxCurrencyRate.Visible = (registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()) &&
                registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) && ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) ||
                 (ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable  &&
                  taxBaseCurrencyCode != myCN.GeneralSetting.LocalCurrencyCode);
            
            // The rate is editable only when a conversion is needed. Example: if the creditor's
            // currency equals the tax base currency, the box is disabled.
            textEditToTaxCurrencyRate.Enabled = taxBaseCurrencyCode != creditorData.CurrencyCode;
            labelTaxCurrency.Text = taxBaseCurrencyCode;
        }

        /// <summary>
        /// Unapplied amount is NetTotal minus RefundAmt minus each document's PaidAmt. Example:
        /// 1000 − 100 − 300 − 700 = −100, shown in red. A zero or positive result uses the normal
        /// text colour.
        /// </summary>
        private void UpdateUnappliedAmt() {
            if (IsUpdateUnappliedAmtDisable()) return;
            
            decimal unappliedAmt = myCN.NetTotal - myCN.RefundAmt;
            
            DataTable documents = (DataTable)gridControl2.DataSource;
            if (documents != null) {
                foreach (DataRow row in documents.Rows) {
                    // Convert here is the CYDETOR.Data alias declared at the top, not
                    // System.Convert.
                    unappliedAmt -= Convert.ToDecimal(row["PaidAmt"]);
                }
            }
            
            this.textUnappliedAmt.ForeColor = (unappliedAmt < 0 ? System.Drawing.Color.Red : System.Drawing.SystemColors.WindowText);
            this.textUnappliedAmt.Text = myCN.DecimalSetting.FormatCurrency(unappliedAmt);
        }
        
        /// <summary>
        /// Only NetTotal changes on the header table trigger a recompute. Other columns, including
        /// RefundAmt, do not reach UpdateUnappliedAmt through this handler.
        /// </summary>
        private void APCNTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            if (e.Column.ColumnName == "NetTotal") {
                UpdateUnappliedAmt();
            }
        }
        
        /// <summary>
        /// Disables nest: each Disable must be paired with one Enable. Two Disables followed by one
        /// Enable still leave updates off.
        /// </summary>
        public void DisableUpdateUnappliedAmt() {
            myDisableUpdateUnappliedAmtCounter++;
        }
        
        /// <summary>
        /// Never lowers the counter below zero, so an extra Enable has no effect.
        /// </summary>
        public void EnableUpdateUnappliedAmt() {
            if (myDisableUpdateUnappliedAmtCounter > 0) {
                myDisableUpdateUnappliedAmtCounter--;
            }
        }

        public bool IsUpdateUnappliedAmtDisable() {
            return myDisableUpdateUnappliedAmtCounter > 0;
        }

        #region Event

        /// <summary>
        /// myFormLoading is true only while InitForm runs.
        /// </summary>
        private void FormAPCNEdit_Load(object sender, EventArgs e) {
            myFormLoading = true;
            InitForm();
            myFormLoading = false;
        }

        /// <summary>
        /// Work is done only when myFormDeactivated is set. The flag is cleared at the end of the
        /// try block, so after a DataAccessException it stays set and the refresh is retried on the
        /// next activation.
        /// </summary>
        private void FormAPCNEdit_Activated(object sender, EventArgs e) {
            if (!myFormDeactivated) return;

            try {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                myUseTodayDate = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());
                
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.Refresh(lookUpEditCreditorCode.Properties);
                // A journal-entry document uses the journal-entry journal types and doc number
                // formats. Otherwise the credit note types and purchase return formats are loaded.
                if (checkEditIsJournal.Checked) {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
                } else {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForAPCNLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseReturnDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
                }
                myCNTypeLookupEdit.Refresh(lookUpEditCNType.Properties);
                myCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(repositoryItemLookUpEditCreditAccNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repositoryItemLookUpEditProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repositoryItemLookUpEditDeptNo);
                // "S" selects supply tax types. Any other value of myLastSupplyPurchase selects
                // purchase tax types.
                if (myLastSupplyPurchase == "S") {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(repositoryItemLookUpEditTaxType);
                } else {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditTaxType);
                }
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditSupplyPurchase);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder.Refresh(repositoryItemLookUpEditTariffCode);
                
                // The knock-off list is reloaded by clicking the refresh button, and only when the
                // registry flag is on and the button is enabled.
                if (registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AutomaticRefreshKnockOffList()) && barButtonItemRefreshKnockOffDetails.Enabled) {
                    barButtonItemRefreshKnockOffDetails.PerformClick();
                }
                
                myFormDeactivated = false;
                
            } catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);

            }
        }

        /// <summary>
        /// Ctrl+Shift+key selects the first tab whose caption starts with the key's name; for
        /// example, Ctrl+Shift+N picks a tab whose text begins with "N". Focus then moves to that
        /// page's first tab-stop control.
        /// </summary>
        private void FormAPCNEdit_KeyDown(object sender, KeyEventArgs e) {
            
            if (e.Control && e.Shift) {
                foreach (DevExpress.XtraTab.XtraTabPage tabPage in tabControl1.TabPages) {
                    if (tabPage.Text.StartsWith(e.KeyCode.ToString())) {
                        if (tabControl1.SelectedTabPage != tabPage) {
                            tabControl1.SelectedTabPage = tabPage;
                        }
                        Control control = tabPage.GetNextControl(tabPage, true);
                // Go to the next tabstop control if not tabstop
                        while (!control.TabStop) {
                            control = tabPage.GetNextControl(control, true);
                        }
                        control.Focus();
                        e.Handled = true;
                        return;
                    }
                }
            }
            
            // Edit and new modes get editing shortcuts, while view mode gets the edit, delete,
            // print and preview keys further down.
            if (myFormAction != APCNFormAction.View) {
                if (!e.Shift && !e.Control && !e.Alt) {
                    if (e.KeyCode == Keys.Insert) {
                        simpleButtonAdd.PerformClick();
                        e.Handled = true;
                        return;
		            } else if (e.KeyCode == Keys.F3) {
                        sbtnSave.PerformClick();
                        e.Handled = true;
                        return;
		            } else if (e.KeyCode == Keys.F8) {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                        return;
		            } else if (e.KeyCode == Keys.F7) {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                        return;
		            } else if (e.KeyCode == Keys.F12) {
                        simpleButtonRangeSet.PerformClick();
                        e.Handled = true;
                        return;
                    } else if (e.KeyCode == Keys.F6) {
                        // Walks up from the focused control to see whether it sits inside a tab
                        // control. Outside the tabs, F6 moves focus to a field on the selected
                        // page; inside them, it moves focus to the creditor code, switching
                        // between the two areas.
                        Control control = this.ActiveControl;
                        while (control != this && !(control is DevExpress.XtraTab.XtraTabControl))
                            control = control.Parent;
                        if (!(control is DevExpress.XtraTab.XtraTabControl)) {
                            if (tabControl1.SelectedTabPage == this.tabPageMain)
                                textEditDocNo.Focus();
                            else if (this.tabControl1.SelectedTabPage == this.tabPageExternalLink)
                                externalLinkBox1.Focus();
                            else
                                memoEditNote.Focus();
                        } else {
                            lookUpEditCreditorCode.Focus();
                        }
                        e.Handled = true;
                        return;
                    }
                } else {
                    // These combinations need modifiers, so they are reached only when Shift, Ctrl
                    // or Alt is held.
                    if (e.Control && e.Alt && e.KeyCode == Keys.A) {
                        this.gridView1.SelectAll();
                        this.gridControl1.Focus();
                        e.Handled = true;
                        return;
                    } else if (e.Alt && e.Shift && e.KeyCode == Keys.Up) {
                        this.simpleButtonUp.PerformClick();
                        e.Handled = true;
                        return;
                    } else if (e.Alt && e.Shift && e.KeyCode == Keys.Down) {
                        this.simpleButtonDown.PerformClick();
                        e.Handled = true;
                        return;
                    } else if (e.Control && e.KeyCode == Keys.Delete) {
                        this.simpleButtonDelete.PerformClick();
                        e.Handled = true;
                        return;
                    } else if (e.Control && e.KeyCode == Keys.Insert) {
                        this.simpleButtonInsertBefore.PerformClick();
                        e.Handled = true;
                        return;
                    } else if (e.Control && e.KeyCode == Keys.Z) {
                        this.simpleButtonUndo.PerformClick();
                        e.Handled = true;
                        return;
                    } else if (e.Control && e.KeyCode == Keys.F9) {
                        this.searchButton.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
            } else {
                // Print and preview keys fire only when their buttons are enabled. F2 and Delete
                // click their buttons without that check.
                if (e.KeyCode == Keys.F2) {
                    this.sbtnEdit.PerformClick();
                    e.Handled = true;
                    return;
                } else if (e.KeyCode == Keys.Delete) {
                    this.sbtnDelete.PerformClick();
                    e.Handled = true;
                    return;
                } else if (e.KeyCode == Keys.F7 && btnPrint.Enabled) {
                    this.btnPrint.PerformClick();
                    e.Handled = true;
                    return;
                } else if (e.KeyCode == Keys.F8 && btnPreview.Enabled) {
                    this.btnPreview.PerformClick();
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Skipped entirely when the form is hidden. New documents save the after-save checkbox
        /// state to "FormAPCNEdit.setting" before any close decision is made.
        /// </summary>
        private void FormAPCNEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            if (!Visible) return;

            if (myFormAction == APCNFormAction.New) {
                FormSettings settings = new FormSettings(this);
                settings.Add(checkEditAfterSave, "Checked");
                settings.Save("FormAPCNEdit.setting");
            }
            
            // A close without a dialog result, such as from the window's close box, is routed
            // through the cancel button when it is visible. The close is cancelled here, and the
            // cancel logic decides what follows.
            if (this.DialogResult == System.Windows.Forms.DialogResult.None) {
                if (sbtnCancel.Visible) {
                    sbtnCancel.PerformClick();
                    e.Cancel = true;
                    // DialogResult is set back to None after the click so that this close attempt
                    // leaves no result behind.
                    this.DialogResult = DialogResult.None;
                    return;
                }
            } else {
                timer1.Enabled = false; 
                
                // In new or edit mode a closing form deletes its temporary document. A
                // DataAccessException is shown to the user without stopping the close.
                if (myFormAction != APCNFormAction.View) {
                    try {
                        DeleteTempDocument();

                    } catch (DataAccessException ex) {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }

            if (!e.Cancel) {
                FormClosedEventArgs formEventArgs = new FormClosedEventArgs(myCN, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                // OnFormClosed runs only when the close was not cancelled, with the same panel,
                // grids and tab control passed to OnDataBinding.
                myCN.ScriptObject.RunMethod("OnFormClosed", new Type[] {typeof(object), formEventArgs.GetType()}, new object[] {this, formEventArgs});
            }
        }

        /// <summary>
        /// The window caption is refreshed whenever the document number changes.
        /// </summary>
        private void textEditDocNo_EditValueChanged(object sender, EventArgs e) {
            SetWindowCaption();
        }
        
        /// <summary>
        /// Builds a fresh knock-off table from the creditor's documents. A cancelled document
        /// clears the grid to null, which the restore loop in BindDataControls and
        /// UpdateUnappliedAmt treat as no documents.
        /// </summary>
        private void ShowKnockOffDocuments(APCNCreditorData creditorData) {
            if (!myCN.Cancelled) {
                DataTable dt = new DataTable("KnockOff");
                dt.Columns.Add("Type", typeof(String));
                dt.Columns.Add("DocKey", typeof(Int64));
                dt.Columns.Add("DocDate", typeof(DateTime));
                dt.Columns.Add("DocNo", typeof(String));
                dt.Columns.Add("OrgAmt", typeof(decimal));
                dt.Columns.Add("Outstanding", typeof(decimal));
                dt.Columns.Add("PaidAmt", typeof(decimal));
                dt.Columns.Add("OrgOutstanding", typeof(decimal));
                dt.Columns.Add("DueDate", typeof(DateTime));
                dt.Columns.Add("Select", typeof(bool));
                dt.Columns.Add("SupplierNo", typeof(string));
                dt.Columns.Add("GainLossDate", typeof(DateTime));
                dt.Columns.Add("BadDebtType", typeof(string));

                // Maps each knock-off document key to its first non-deleted knock-off row, used
                // below to decide which documents to list.
                Hashtable htKnockOff = new Hashtable();
                foreach (DataRow row in myCN.APCNKnockOffTable.Rows) {
                    // Fields of a deleted DataRow can't be read through its current version, so
                    // deleted rows are skipped before reading the key.
                    if (row.RowState == DataRowState.Deleted) continue;
                    Int64 docKey = Convert.ToInt64(row["KnockOffDocKey"]);
                    if (!htKnockOff.Contains(docKey)) {
                        htKnockOff[docKey] = row;
                    }
                }

                foreach (DataRow row in creditorData.Documents.Rows) {
                    Int64 docKey = Convert.ToInt64(row["DocKey"]);
                    // A document is listed if it still has an outstanding balance or is already
                    // knocked off by this note. This keeps a fully settled document visible when
                    // this note settled it.
                    if (Convert.ToDecimal(row["Outstanding"]) > 0 || htKnockOff.Contains(docKey)) {
                        DataRow newRow = dt.NewRow();
                        // The indices follow the column order added above. OrgAmt takes the
                        // document's NetTotal, OrgOutstanding copies Outstanding, and PaidAmt,
                        // Select and GainLossDate start empty for the BindDataControls restore
                        // loop to fill.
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
                        dt.Rows.Add(newRow);
                    }
                }
                // AcceptChanges leaves every listed row unchanged before the table is handed to
                // the grid.
                dt.AcceptChanges();
                gridControl2.DataSource = dt;
            } else {
                gridControl2.DataSource = null;
            }
        }

        #endregion
        
    }
}
