/*
 * Wires the refund edit form to its refund object and keeps the screen in step with it.
 * BindDataControls binds the header editors to the refund master table and the detail grid to the
 * detail table. It also sets up undo for both tables and copies saved knock-off amounts into the
 * knock-off grid. Choosing a debtor fills that grid from the debtor's open documents through
 * ShowKnockOffDocuments, and the currency handler shows only the exchange-rate fields the debtor,
 * refund and local currencies need. Several handlers read the shared fields myFormLoading,
 * myDebtorCurrencyCode and myUseTodayDate, and several treat gridControl2.DataSource as the
 * knock-off table, which may be null. Script hooks run at data binding, on knock-off cell changes
 * and when the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Controls;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.ARRefund {
    public partial class FormARRefundEdit : DevExpress.XtraEditors.XtraForm {
        #region Databinding
        /// <summary>
        /// Bind the header first, then the UDF tabs and the detail grid, then undo, then restore
        /// the knock-off selections, and only then attach the change handlers, so none of the setup
        /// above fires them.
        /// </summary>
        private void BindDataControls() {
            DataTable dtbl;

            dtbl = myRefund.ARRefundTable;

            // Each header editor is tied to one column of the master table, so editing a control
            // writes straight into the refund's row.
            lookUpEditDebtorCode.Bind(dtbl, "DebtorCode");
            lookUpEditProjNo.Bind(dtbl, "ProjNo");
            lookUpEditDeptNo.Bind(dtbl, "DeptNo");
            lookUpEditCurrencyCode.Bind(dtbl, "CurrencyCode");
            textEditToDebtorRate.Bind(dtbl, "ToDebtorRate");
            textEditToHomeRate.Bind(dtbl, "ToHomeRate");
            textEditDescription.Bind(dtbl, "Description");
            textEditDocNo.Bind(dtbl, "DocNo");
            dateEditDocDate.Bind(dtbl, "DocDate");
            textLocalPaymentAmt.Bind(dtbl, "LocalPaymentAmt");
            textPaymentAmt.Bind(dtbl, "PaymentAmt");
            memoEditNote.Bind(dtbl, "Note");
            externalLinkBox1.Bind(dtbl, "ExternalLink");
            textEditDocNo2.Bind(dtbl, "DocNo2");
            //******************UDF handling**********************************
            UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
            udfUtil.SetupTabControl(tabControl1, "ARRefund", dtbl);
            udfUtil.SetupGrid(gridView1, "ARRefundDTL");
            //***************************************************************
            gridControl1.DataSource = myRefund.ARRefundDTLTable;

            /* undo */
            myMasterRecordUndo = new UndoManager(dtbl, true);
            myMasterRecordUndo.ExcludeFields.Add("PaymentAmt");
            myMasterRecordUndo.ExcludeFields.Add("LocalPaymentAmt");
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            // The undo menu item starts in step with CanUndo; after this, the CanUndoChanged
            // handler attached above keeps it updated.
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new UndoManager(myRefund.ARRefundDTLTable, false);
            myDetailRecordUndo.ExcludeFields.Add("DebtorPaymentAmt");
            myDetailRecordUndo.ExcludeFields.Add("LocalPaymentAmt");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;

            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();


            DataTable dtblKnockOff;

            // The knock-off table is only present if ShowKnockOffDocuments has already run for a
            // debtor; otherwise this restore step is skipped.
            dtblKnockOff = (DataTable)gridControl2.DataSource;
            if (dtblKnockOff != null) {
                foreach (DataRow row in dtblKnockOff.Rows) {
                    // Finds this refund's stored knock-off line for the document by building a
                    // filter such as "KnockOffDocKey=42" from the row's DocKey; only the first
                    // match is used.
                    DataRow[] knockOffRows = myRefund.ARRefundKnockOffTable.Select("KnockOffDocKey=" + row["DocKey"]);
                    if (knockOffRows.Length > 0) {
                        // A matched document gets the stored amount and gain/loss date back and is
                        // ticked as selected; documents with no match keep RefundAmt 0 and Select
                        // false.
                        row["RefundAmt"] = knockOffRows[0]["Amount"];
                        row["Select"] = true;
                        row["GainLossDate"] = knockOffRows[0]["GainLossDate"];
                    }
                }
                // Accepting changes makes the restored values the rows' unchanged baseline, so
                // they do not show as fresh edits.
                dtblKnockOff.AcceptChanges();
            }

            myRefund.ARRefundTable.ColumnChanged += new DataColumnChangeEventHandler(ARRefundTable_ColumnChanged);
            myRefund.ARRefundDTLTable.ColumnChanged += new DataColumnChangeEventHandler(ARRefundDTLTable_ColumnChanged);
            // Computes the unapplied figure once at bind time; afterwards it is recomputed when
            // PaymentAmt changes or when the debtor changes.
            UpdateUnappliedAmt();

            // The refund object raises this event to ask the user before applying the default tax
            // code; ConfirmApplyDefaultTaxCode below answers it.
            this.myRefund.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);

            //run form script
            FormEventArgs e = new FormEventArgs(myRefund, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
            // Gives the form script a chance to adjust the bound controls; the method is looked up
            // by the name OnDataBinding and a signature of (object, FormEventArgs).
            myRefund.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
        }

        private bool ConfirmApplyDefaultTaxCode() {
            // Returns true only when the user confirms the localized prompt, and that answer goes
            // back to the refund object.
            return AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
        }

        // To show or hide some module controls
        private void SetModuleFeature(ModuleController controller) {
            // Header controls are simply shown or hidden according to the multi-currency, project
            // and department module switches.
            panelCurrency.Visible = controller.MultiCurrency.Enable;
            lookUpEditProjNo.Visible = controller.Project.Enable;
            lookUpEditDeptNo.Visible = controller.Department.Enable;

            // Setting VisibleIndex to -1 hides a grid column. Its index is saved first so that
            // turning the module back on can put it back in place: a column at index 5 is saved as
            // 5 and hidden, then later restored to 5.
            if (!controller.MultiCurrency.Enable) {
                myToBankRateVisibleIndex = gridColumnToBankRate.VisibleIndex;
                // Leaving it out of the customization form stops the user from bringing a disabled
                // module's column back by hand.
                gridColumnToBankRate.VisibleIndex = -1;
                gridColumnToBankRate.OptionsColumn.ShowInCustomizationForm = false;
            } else {
                gridColumnToBankRate.VisibleIndex = myToBankRateVisibleIndex;
                gridColumnToBankRate.OptionsColumn.ShowInCustomizationForm = true;
            }
            
            if (!controller.Project.Enable) {
                myBankChargeProjNoVisibleIndex = gridColumnBankChargeProjNo.VisibleIndex;
                gridColumnBankChargeProjNo.VisibleIndex = -1;
                gridColumnBankChargeProjNo.OptionsColumn.ShowInCustomizationForm = false;
            } else {
                gridColumnBankChargeProjNo.VisibleIndex = myBankChargeProjNoVisibleIndex;
                gridColumnBankChargeProjNo.OptionsColumn.ShowInCustomizationForm = true;
            }

            if (!controller.Department.Enable) {
                myBankChargeDeptNoVisibleIndex = gridColumnBankChargeDeptNo.VisibleIndex;
                gridColumnBankChargeDeptNo.VisibleIndex = -1;
                gridColumnBankChargeDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            } else {
                gridColumnBankChargeDeptNo.VisibleIndex = myBankChargeDeptNoVisibleIndex;
                gridColumnBankChargeDeptNo.OptionsColumn.ShowInCustomizationForm = true;
            }

            // The tax-type switch is read from the database registry each time this runs, not
            // cached on the form.
            bool useTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.UseTaxType());
            if (!useTaxType) {
                myBankChargeTaxTypeVisibleIndex = gridColumnBankChargeTaxType.VisibleIndex;
                myBankChargeTaxVisibleIndex = gridColumnBankChargeTax.VisibleIndex;
                myBankChargeTaxRefNoVisibleIndex = gridColumnBankChargeTaxRefNo.VisibleIndex;
                gridColumnBankChargeTaxType.VisibleIndex = -1;
                gridColumnBankChargeTaxRate.VisibleIndex = -1;
                gridColumnBankChargeTax.VisibleIndex = -1;
                gridColumnBankChargeTaxRefNo.VisibleIndex = -1;
                gridColumnBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = false;
                gridColumnBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = false;
                gridColumnBankChargeTax.OptionsColumn.ShowInCustomizationForm = false;
                gridColumnBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = false;
            } else {
                gridColumnBankChargeTaxType.VisibleIndex = myBankChargeTaxTypeVisibleIndex;
                gridColumnBankChargeTax.VisibleIndex = myBankChargeTaxVisibleIndex;
                gridColumnBankChargeTaxRefNo.VisibleIndex = myBankChargeTaxRefNoVisibleIndex;
                gridColumnBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnBankChargeTax.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = true;
            }
        }

        private void UpdateUnappliedAmt() {
            // Unapplied amount is the payment amount minus the RefundAmt of every knock-off row,
            // ticked or not. For example, a payment of 1000 with refunds of 600 and 500 gives
            // -100, which is shown in red.
            decimal unappliedAmt = myRefund.PaymentAmt;
            DataTable dtbl = (DataTable)gridControl2.DataSource;
            // With no knock-off table, such as when no debtor is chosen or the refund is
            // cancelled, the whole payment amount counts as unapplied.
            if (dtbl != null) {
                foreach (DataRow row in dtbl.Rows) {
                    unappliedAmt -= CYDETOR.Data.Convert.ToDecimal(row["RefundAmt"]);
                }
            }
            textUnappliedAmt.ForeColor = unappliedAmt < 0 ? Color.Red : SystemColors.WindowText;
            textUnappliedAmt.Text = myRefund.DecimalSetting.FormatCurrency(unappliedAmt);
        }

        private void ARRefundTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e) {
            // Only PaymentAmt on the master row triggers a recompute here; RefundAmt edits live in
            // the separate knock-off table and are not seen by this handler.
            switch (e.Column.ColumnName) {
                case "PaymentAmt":
                    UpdateUnappliedAmt();
                    break;
            }
        }

        private void ARRefundDTLTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            // The window caption depends on these detail columns, so it is rebuilt whenever either
            // changes.
            switch (e.Column.ColumnName) {
                case "PaymentMethod":
                case "Seq":
                    SetWindowCaption();
                    break;
            }
        }
        #endregion

        #region Events
        private void FormARRefundEdit_Load(object sender, EventArgs e) {
            // While this flag is set, the debtor and currency handlers only refresh the display
            // and do not write back to the refund, and ReadjustGainLossDate does nothing.
            myFormLoading = true;

            InitForm();

            myFormLoading = false;
        }

        private void FormARRefundEdit_Activated(object sender, EventArgs e) {
            // Lookups are reloaded only after the form has been deactivated, not on every
            // activation.
            if (!myFormDeactivated) {
                return;
            }

            try {
                DBRegistry reg = DBRegistry.Create(myDBSetting);
                // Re-read on each reactivation because ReadjustGainLossDate depends on it.
                myUseTodayDate = reg.GetBoolean(new RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(lookUpEditDebtorCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(lookUpEditProjNo.Properties, repositoryItemLookUpEditBankChargeProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(lookUpEditDeptNo.Properties, repositoryItemLookUpEditBankChargeDeptNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.Refresh(repositoryItemLookUpEditPaymentMethod);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditBankChargeTaxType);
                // The flag is cleared only after every refresh succeeds; if one throws a
                // DataAccessException, it stays set and the next activation tries again.
                myFormDeactivated = false;
            } catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void FormARRefundEdit_KeyDown(object sender, KeyEventArgs e) {
            // Ctrl+Shift+letter jumps to the first tab page whose caption starts with that key's
            // name; for example, Ctrl+Shift+N picks a page captioned starting with N. If no
            // caption matches, the key falls through to the checks below.
            if (e.Control && e.Shift) {
                foreach (DevExpress.XtraTab.XtraTabPage page in tabControl1.TabPages) {
                    if (page.Text.StartsWith(e.KeyCode.ToString())) {
                        if (tabControl1.SelectedTabPage != page) {
                            tabControl1.SelectedTabPage = page;
                        }

                        // Walks the page's tab order from the page itself, skipping controls that
                        // are not tab stops, and focuses the first one that is.
                        Control nextControl = page.GetNextControl(page, true);
                        while (nextControl.TabStop == false) {
                            nextControl = page.GetNextControl(nextControl, true);
                        }

                        nextControl.Focus();

                        e.Handled = true;
                        return;
                    }
                }
            }

            // Edit and new modes get the editing shortcuts; view mode, in the else branch, gets
            // edit, delete, print and preview.
            if (myFormAction != ARRefundFormAction.View) {
                // Unmodified keys drive the header buttons; any key pressed with a modifier goes
                // to the grid shortcuts in the else branch.
                if (!e.Shift && !e.Control && !e.Alt) {
                    if (e.KeyCode == Keys.Insert) {
                        simpleButtonAdd.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F3) {
                        sbtnSave.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F8) {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F7) {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    if (e.KeyCode == Keys.F6) {
                        // Go to specific field of Debtor A/c, Description, Note
                        Control parent = this.ActiveControl;
                        // Climbs from the focused control until it reaches the form or any
                        // XtraTabControl, to tell whether focus is currently inside a tab control.
                        while (parent != this && (!(parent is DevExpress.XtraTab.XtraTabControl))) {
                            parent = parent.Parent;
                        }

                        // From outside a tab control, F6 moves into the current tab's main field;
                        // from inside one, it goes back to the debtor code. Pressing it again
                        // therefore toggles between the two.
                        if (!(parent is DevExpress.XtraTab.XtraTabControl)) {
                            if (tabControl1.SelectedTabPage == tabPageMain) {
                                textEditDescription.Focus();
                            } else if (tabControl1.SelectedTabPage == tabPageExternalLink) {
                                externalLinkBox1.Focus();
                            } else {
                                memoEditNote.Focus();
                            }
                        } else {
                            lookUpEditDebtorCode.Focus();
                        }

                        e.Handled = true;
                        return;
                    }
                } else {
                    // Ctrl+Alt+A selects every detail row and moves focus to the detail grid.
                    if (e.Control && e.Alt && e.KeyCode == Keys.A) {
                        gridView1.SelectAll();
                        gridControl1.Focus();

                        e.Handled = true;
                        return;
                    }
                    if (e.Alt && e.Shift && e.KeyCode == Keys.Up) {
                        simpleButtonUp.PerformClick();

                        e.Handled = true;
                        return;
                    }
                    if (e.Alt && e.Shift && e.KeyCode == Keys.Down) {
                        simpleButtonDown.PerformClick();

                        e.Handled = true;
                        return;
                    }
                    // Only Control is tested here, so Ctrl+Shift+Delete also deletes, unless a tab
                    // page matched that key above. The same holds for Ctrl+Shift+Z reaching undo.
                    if (e.Control && e.KeyCode == Keys.Delete) {
                        simpleButtonDelete.PerformClick();

                        e.Handled = true;
                        return;
                    }
                    if (e.Control && e.KeyCode == Keys.Insert) {
                        simpleButtonInsertBefore.PerformClick();

                        e.Handled = true;
                        return;
                    }
                    if (e.Control && e.KeyCode == Keys.Z) {
                        simpleButtonUndo.PerformClick();

                        e.Handled = true;
                        return;
                    }
                    if (e.Control && e.KeyCode == Keys.F9) {
                        searchButton.PerformClick();

                        e.Handled = true;
                        return;
                    }
                }
            } else {
                // In view mode F2 and Delete act without any modifier check.
                if (e.KeyCode == Keys.F2) {
                    sbtnEdit.PerformClick();

                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Delete) {
                    sbtnDelete.PerformClick();

                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.F7) {
                    // F7 and F8 are marked handled only when the button is enabled; otherwise the
                    // key is left for other handlers.
                    if (btnPrint.Enabled) {
                        btnPrint.PerformClick();

                        e.Handled = true;
                        return;
                    }
                }
                if (e.KeyCode == Keys.F8) {
                    if (btnPreview.Enabled) {
                        btnPreview.PerformClick();

                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        private void FormARRefundEdit_Closing(object sender, CancelEventArgs e) {
            // When the form is already hidden, closing saves no settings and runs no cleanup or
            // script.
            if (!Visible)
                return;

            FormUtils.FormSettings settings = new FormUtils.FormSettings(this);
            settings.Add(checkEditAfterSave, "Checked");
            // Saves the form's settings, including the state of the check box checkEditAfterSave,
            // under a file named after the class.
            settings.Save(typeof(FormARRefundEdit).Name + ".setting");

            // No dialog result means the user closed the window directly. If the cancel button is
            // showing, the close is sent through its click and this close is cancelled.
            if (DialogResult == DialogResult.None) {
                if (sbtnCancel.Visible) {
                    sbtnCancel.PerformClick();
                    e.Cancel = true;
                    // The cancel click may have set a result, so it is put back to None while this
                    // close is being cancelled.
                    DialogResult = DialogResult.None;
                }
            } else {
                // A real close stops the timer. Outside view mode it removes the temporary
                // document, and a database error is reported without stopping the close.
                timer1.Enabled = false;
                if (myFormAction != ARRefundFormAction.View) {
                    try {
                        DeleteTempDocument();
                    } catch (DataAccessException ex) {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }

            // The closing script runs only when the close actually goes ahead.
            if (!e.Cancel) {
                //run form script
                FormClosedEventArgs args = new FormClosedEventArgs(myRefund, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                myRefund.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
            }
        }

        private void textEditDocNo_EditValueChanged(object sender, EventArgs e) {
            SetWindowCaption();
        }

        private void ShowKnockOffDocuments(ARRefundDebtorData data) {
            // A cancelled refund shows no knock-off documents, so UpdateUnappliedAmt then treats
            // the whole payment as unapplied.
            if (!myRefund.Cancelled) {
                // A fresh in-memory table is built each time the debtor is loaded, so selections
                // made for the previous debtor are discarded.
                DataTable dtbl = new DataTable("KnockOff");
                dtbl.Columns.Add("Type", typeof(string));
                dtbl.Columns.Add("DocKey", typeof(long));
                dtbl.Columns.Add("DocDate", typeof(DateTime));
                dtbl.Columns.Add("DocNo", typeof(string));
                dtbl.Columns.Add("UnappliedAmt", typeof(decimal));
                dtbl.Columns.Add("Outstanding", typeof(decimal));
                dtbl.Columns.Add("RefundAmt", typeof(decimal));
                dtbl.Columns.Add("OrgOutstanding", typeof(decimal));
                dtbl.Columns.Add("Select", typeof(bool));
                dtbl.Columns.Add("GainLossDate", typeof(DateTime));

                // Every cell change in the knock-off table is passed to the form script through
                // knockOff_ColumnChanged.
                dtbl.ColumnChanged += new DataColumnChangeEventHandler(knockOff_ColumnChanged);

                foreach (DataRow row in data.Documents.Rows) {
                    long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                    // Lists documents that still have an outstanding balance, plus any this refund
                    // already knocks off. For example, a document with Outstanding 0 stays listed
                    // if it appears in ARRefundKnockOffTable, so its saved amount can still be
                    // shown.
                    if (CYDETOR.Data.Convert.ToDecimal(row["Outstanding"]) > 0 || myRefund.ARRefundKnockOffTable.Select("KnockOffDocKey=" + docKey).Length > 0) {
                        DataRow newRow = dtbl.NewRow();
                        newRow["Type"] = row["Type"];
                        newRow["DocKey"] = row["DocKey"];
                        newRow["DocDate"] = row["DocDate"];
                        newRow["DocNo"] = row["DocNo"];
                        newRow["UnappliedAmt"] = row["UnappliedAmt"];
                        newRow["Outstanding"] = row["Outstanding"];
                        // New rows start unselected with no refund amount, and OrgOutstanding
                        // keeps the outstanding value as first loaded.
                        newRow["RefundAmt"] = 0;
                        newRow["OrgOutstanding"] = row["Outstanding"];
                        newRow["Select"] = false;
                        newRow["GainLossDate"] = DBNull.Value;
                        dtbl.Rows.Add(newRow);
                    }
                }
                // Rows become Unchanged, so later edits are the only pending changes in this
                // table.
                dtbl.AcceptChanges();

                gridControl2.DataSource = dtbl;
            } else {
                gridControl2.DataSource = null;
            }
        }

        private void knockOff_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            //run script
            ARRefundKnockOffColumnChangedEventArgs args = new ARRefundKnockOffColumnChangedEventArgs(e.Column.ColumnName, myRefund, e.Row, myDBSetting);
            // Script hook named OnKnockOffColumnChanged, given the column name, the refund, the
            // changed row and the database setting.
            myRefund.ScriptObject.RunMethod("OnKnockOffColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        private void lookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e) {
            string debtorCode = lookUpEditDebtorCode.EditValue.ToString();
            // An empty debtor falls back to the local currency, hides the debtor-currency and
            // local-amount controls and clears the knock-off grid.
            if (debtorCode.Length == 0) {
                labelCompanyName.Text = "";
                myDebtorCurrencyCode = myRefund.GeneralSetting.LocalCurrencyCode;
                labelDebtorCurrency.Text = myDebtorCurrencyCode;
                labelOfDebtorCurrency.Visible = false;
                labelDebtorCurrency.Visible = false;
                labelOfLocalPaymentAmt.Visible = false;
                textLocalPaymentAmt.Visible = false;
                simpleButtonChangeLocalPayment.Visible = false;
                gridControl2.DataSource = null;
                UpdateUnappliedAmt();
                return;
            }

            try {
                // Database errors from this load, or from any step below, are caught and shown as
                // a message.
                ARRefundDebtorData data = ARRefundDataAccess.Create(myDBSetting).GetDebtorData(debtorCode);

                labelCompanyName.Text = data.CompanyName;

                myDebtorCurrencyCode = data.CurrencyCode;
                labelDebtorCurrency.Text = myDebtorCurrencyCode;
                labelOfDebtorCurrency.Visible = true;
                labelDebtorCurrency.Visible = true;

                // The local payment amount fields only make sense when the debtor trades in a
                // foreign currency. Their change button also needs the form to be out of view
                // mode.
                bool isLocalCurrency = myDebtorCurrencyCode == myRefund.GeneralSetting.LocalCurrencyCode;
                labelOfLocalPaymentAmt.Visible = !isLocalCurrency;
                textLocalPaymentAmt.Visible = !isLocalCurrency;
                simpleButtonChangeLocalPayment.Visible = textLocalPaymentAmt.Visible & (myFormAction != ARRefundFormAction.View);

                ShowKnockOffDocuments(data);
                UpdateUnappliedAmt();

                // During loading, only the display is refreshed; the debtor is written to the
                // refund only for a user change.
                if (!myFormLoading) {
                    myRefund.DebtorCode = debtorCode;

                    // The rate labels depend on myDebtorCurrencyCode, which was just updated. When
                    // the refund's currency equals the debtor's, the currency handler is called
                    // directly so those labels are rebuilt.
                    if (myRefund.CurrencyCode == data.CurrencyCode)
                        lookUpEditCurrencyCode_EditValueChanged(null, null);
                }
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void lookUpEditCurrencyCode_EditValueChanged(object sender, EventArgs e) {
            string currencyCode = lookUpEditCurrencyCode.EditValue.ToString();
            // An empty currency is ignored, so the existing rate fields and the refund's currency
            // stay as they are.
            if (currencyCode.Length == 0) {
                //Don't allow to clear the value
                return;
            }

            bool isLocalCurrency = currencyCode == myRefund.GeneralSetting.LocalCurrencyCode;
            bool isDebtorLocalCurrency = myDebtorCurrencyCode == myRefund.GeneralSetting.LocalCurrencyCode;
            bool isDebtorCurrency = myDebtorCurrencyCode == currencyCode;
            
            labelOfToHomeRate.Text = Localizer.GetString(ARAPStringId.Code_To, currencyCode, myRefund.GeneralSetting.LocalCurrencyCode);
            // The home rate is shown only when neither the refund currency nor the debtor's
            // currency is local. For example, with a foreign debtor currency D and refund currency
            // D, the home rate shows and the debtor rate hides. With refund currency equal to the
            // local currency and debtor currency D, only the debtor rate shows.
            labelOfToHomeRate.Visible = !isLocalCurrency && !isDebtorLocalCurrency;
            textEditToHomeRate.Visible = !isLocalCurrency && !isDebtorLocalCurrency;

            labelOfToDebtorRate.Text = Localizer.GetString(ARAPStringId.Code_To, currencyCode, myDebtorCurrencyCode);
            // The debtor rate is needed whenever the refund currency differs from the debtor's
            // currency.
            labelOfToDebtorRate.Visible = !isDebtorCurrency;
            textEditToDebtorRate.Visible = !isDebtorCurrency;

            if (!myFormLoading) {
                try {
                    // The change reaches the refund only outside form loading, and a rejected
                    // value is reported instead of thrown.
                    myRefund.CurrencyCode = currencyCode;
                } catch (Exception ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        private void dateEditDocDate_Validated(object sender, EventArgs e) {
            // A past refund takes priority over a year-to-date refund; only one label is shown.
            if (myRefund.IsPastRefund) {
                labelPastRefund.Text = Localizer.GetString(ARAPStringId.Code_PastRefund);
                labelPastRefund.Visible = true;
            } else if (myRefund.IsYTDRefund) {
                labelPastRefund.Text = Localizer.GetString(ARAPStringId.Code_YTDRefund);
                labelPastRefund.Visible = true;
            } else {
                labelPastRefund.Visible = false;
            }
            if (myRefund != null) {
                bool allowSet = myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AccessRight_RunDefaultTaxLogic.ToString());
                // Bank charge tax type is editable only when the refund allows running tax type
                // and the user has the RunDefaultTaxLogic access right.
                gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myRefund.IsAllowRunTaxType && allowSet;
            }
            SetWindowCaption();
            ReadjustGainLossDate();
        }

        private void ReadjustGainLossDate() {
            // Does nothing while loading, when there is no knock-off table, or when today's date
            // is the default knock-off date; in that last case every row is skipped.
            if (myFormLoading) {
                return;
            }

            DataTable dt = (DataTable)gridControl2.DataSource;
            if (dt == null) {
                return;
            }

            DateTime refundDate = myRefund.DocDate;

            DateTime minLockDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;

            DateTime fystartPeriod = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;

            foreach (DataRow row in dt.Rows) {
                // Only ticked documents are adjusted; unticked rows keep whatever gain/loss date
                // they had.
                if (myUseTodayDate || !(bool)row["Select"])
                    continue;
                DateTime gainLossDate;
                DateTime rowDate = System.Convert.ToDateTime(row["DocDate"]);
                // Takes the later of the document date and the refund date.
                gainLossDate = (rowDate.CompareTo(refundDate) > 0) ? rowDate : refundDate;
                // A date before the actual data start but still within the fiscal year is moved up
                // to the data start. For example, with data starting 20 days into the year, a
                // refund on day 12 and a document on day 8, the later date is day 12. That is
                // before day 20 and not before the year start, so day 20 is used.
                if (gainLossDate.CompareTo(minLockDate.Date) < 0
                    && gainLossDate.CompareTo(fystartPeriod.Date) >= 0) {
                    gainLossDate = minLockDate.Date;
                }
                row["GainLossDate"] = gainLossDate;
            }
        }

        private void iEditMRUItems_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Opens the editor for the most-recently-used list held by myMRUHelper.
            myMRUHelper.EditMRUItems();
        }
        #endregion
    }
}
