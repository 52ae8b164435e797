/*
 * Binds an accounts-payable refund record to this edit form and keeps the screen in step with it.
 * BindDataControls connects the master fields, the detail grid and the knock-off grid, sets up
 * undo tracking, fills saved refund amounts into the knock-off rows, hooks change events and then
 * runs the "OnDataBinding" script. A creditor change reloads the creditor's documents through
 * ShowKnockOffDocuments and recomputes the unapplied amount. Currency and date changes update rate
 * fields and gain/loss dates. While myFormLoading is set, the edit-value handlers leave myRefund
 * unchanged, and closing the form saves settings and runs the "OnFormClosed" script.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using BU = CYDETOR.Utils;
using BC = CYDETOR.Controls;
using BD = CYDETOR.Data;
using BS = CYDETOR.TelroNex.Settings;
using BL = CYDETOR.TelroNex.Scripting;
using BA = CYDETOR.Application;
using BH = CYDETOR.TelroNex.FormUtils;

using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;

using System.Drawing;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    public partial class FormAPRefundEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The knock-off prefill below only runs if gridControl2 already has a DataSource;
        /// otherwise it is skipped. Column-change handlers for the master and detail tables are
        /// attached after that prefill, and UpdateUnappliedAmt is then called once directly, so the
        /// label starts correct before any PaymentAmt change arrives.
        /// </summary>
        private void BindDataControls()
        {
            DataTable dtb = myRefund.APRefundTable;

            // Each editor is bound by column name to the master refund table, so these names must
            // exist as columns of APRefundTable.
            BC.Utils.Bind(lookUpEditCreditorCode, dtb, "CreditorCode");
            BC.Utils.Bind(lookUpEditProjNo, dtb, "ProjNo");
            BC.Utils.Bind(lookUpEditDeptNo, dtb, "DeptNo");
            BC.Utils.Bind(lookUpEditCurrencyCode, dtb, "CurrencyCode");
            BC.Utils.Bind(textEditToCreditorRate, dtb, "ToCreditorRate");
            BC.Utils.Bind(textEditToHomeRate, dtb, "ToHomeRate");
            BC.Utils.Bind(textEditDescription, dtb, "Description");
            BC.Utils.Bind(textEditDocNo, dtb, "DocNo");
            BC.Utils.Bind(dateEditDocDate, dtb, "DocDate");
            BC.Utils.Bind(textLocalPaymentAmt, dtb, "LocalPaymentAmt");
            BC.Utils.Bind(textPaymentAmt, dtb, "PaymentAmt");
            BC.Utils.Bind(memoEditNote, dtb, "Note");
            BC.Utils.Bind(externalLinkBox1, dtb, "ExternalLink");
            BC.Utils.Bind(textEditDocNo2, dtb, "DocNo2");

            // User-defined fields for "APRefund" become controls in tabControl1, bound to the same
            // master table. The "APRefundDTL" fields are added as columns of the detail grid view.
            UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
            udfUtil.SetupTabControl(tabControl1, "APRefund", dtb);
            udfUtil.SetupGrid(gridView1, "APRefundDTL");

            // The detail grid edits myRefund's detail rows directly, with no copy in between.
            gridControl1.DataSource = myRefund.APRefundDTLTable;

            // The two payment totals are put in the master undo manager's ExcludeFields. The
            // iUndoMaster menu item follows CanUndo through CanUndoChanged, starting from its
            // value right now.
            myMasterRecordUndo = new BA.UndoManager(dtb, true);
            myMasterRecordUndo.ExcludeFields.Add("PaymentAmt");
            myMasterRecordUndo.ExcludeFields.Add("LocalPaymentAmt");
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            // The detail undo manager is built the same way over the detail table, excluding its
            // two payment-amount columns and driving simpleButtonUndo. SaveState and
            // KeepCurrentChanges are called straight after creation, before any user edit can
            // happen.
            myDetailRecordUndo = new BA.UndoManager(myRefund.APRefundDTLTable, false);
            myDetailRecordUndo.ExcludeFields.Add("CreditorPaymentAmt");
            myDetailRecordUndo.ExcludeFields.Add("LocalPaymentAmt");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();

            // For each document listed in the knock-off grid, the saved knock-off row with the
            // same DocKey supplies RefundAmt, the Select tick and GainLossDate. For example,
            // DocKey 105 with a saved Amount of 200 shows RefundAmt 200, ticked. If several saved
            // rows match, only the first is used.
            DataTable dtbKnockOff = (DataTable)gridControl2.DataSource;
            if (dtbKnockOff != null)
            {
                foreach (DataRow row in dtbKnockOff.Rows)
                {
                    // The filter compares KnockOffDocKey with the row's DocKey value, which is
                    // written into the expression as a number.
                    DataRow[] rows = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + row["DocKey"]);
                    if (rows.Length > 0)
                    {
                        row["RefundAmt"] = rows[0]["Amount"];
                        row["Select"] = true;
                        row["GainLossDate"] = rows[0]["GainLossDate"];
                    }
                }
                // AcceptChanges marks the prefilled values as the unchanged baseline, not as user
                // edits. Each assignment above has already raised knockOff_ColumnChanged and so
                // run the knock-off script.
                dtbKnockOff.AcceptChanges();
            }

            myRefund.APRefundTable.ColumnChanged += new DataColumnChangeEventHandler(APRefundTable_ColumnChanged);
            myRefund.APRefundDTLTable.ColumnChanged += new DataColumnChangeEventHandler(APRefundDTLTable_ColumnChanged);

            UpdateUnappliedAmt();

            // The refund object asks for confirmation through this event, and
            // ConfirmApplyDefaultTaxCode answers it with a dialog.
            myRefund.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(this.ConfirmApplyDefaultTaxCode);

            // The script method is looked up by name and by the (object, FormEventArgs) signature.
            // It gets the form and its main containers after all default wiring is done, so a
            // script can change any of it.
            FormEventArgs e = new FormEventArgs(myRefund, this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, myFormAction);
            myRefund.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(object), e.GetType() }, new Object[] { this, e });
        }

        /// <summary>
        /// Returns the result of the yes/no confirmation dialog unchanged to the refund object that
        /// raised the event.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode()
        {
            return BA.AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
        }

        /// <summary>
        /// Each optional module shows or hides its header editor and grid column. Hiding a column
        /// stores its current VisibleIndex in a field, sets it to -1 and removes it from the
        /// customization form; enabling puts the stored index back. For example, a ToBankRate
        /// column at index 4 is stored as 4, hidden, and later restored at 4.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            panelCurrency.Visible = controller.MultiCurrency.Enable;
            lookUpEditProjNo.Visible = controller.Project.Enable;
            lookUpEditDeptNo.Visible = controller.Department.Enable;

            if (!controller.MultiCurrency.Enable)
            {
                myToBankRateVisibleIndex = gridColumnToBankRate.VisibleIndex;
                gridColumnToBankRate.VisibleIndex = -1;
                gridColumnToBankRate.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumnToBankRate.VisibleIndex = myToBankRateVisibleIndex;
                gridColumnToBankRate.OptionsColumn.ShowInCustomizationForm = true;
            }
            if (!controller.Project.Enable)
            {
                myBankChargeProjNoVisibleIndex = gridColumnBankChargeProjNo.VisibleIndex;
                gridColumnBankChargeProjNo.VisibleIndex = -1;
                gridColumnBankChargeProjNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumnBankChargeProjNo.VisibleIndex = myBankChargeProjNoVisibleIndex;
                gridColumnBankChargeProjNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            if (!controller.Department.Enable)
            {
                myBankChargeDeptNoVisibleIndex = gridColumnBankChargeDeptNo.VisibleIndex;
                gridColumnBankChargeDeptNo.VisibleIndex = -1;
                gridColumnBankChargeDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumnBankChargeDeptNo.VisibleIndex = myBankChargeDeptNoVisibleIndex;
                gridColumnBankChargeDeptNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            // When the UseTaxType registry flag is off, the four bank-charge tax columns are
            // hidden and removed from customization. The saved indexes of the type, tax and
            // reference-number columns are restored when the flag is on.
            if (!BD.DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.UseTaxType()))
            {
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
            }
            else
            {
                gridColumnBankChargeTaxType.VisibleIndex = myBankChargeTaxTypeVisibleIndex;
                gridColumnBankChargeTax.VisibleIndex = myBankChargeTaxVisibleIndex;
                gridColumnBankChargeTaxRefNo.VisibleIndex = myBankChargeTaxRefNoVisibleIndex;
                gridColumnBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnBankChargeTax.OptionsColumn.ShowInCustomizationForm = true;
                gridColumnBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = true;
            }
        }

        /// <summary>
        /// Unapplied equals PaymentAmt minus RefundAmt summed over every knock-off row, whether or
        /// not the row is ticked. For example, payment 1000 with refunds 300 and 800 gives -100,
        /// shown in red. With no knock-off table the full payment is shown.
        /// </summary>
        private void UpdateUnappliedAmt()
        {
            decimal value = myRefund.PaymentAmt;
            DataTable dtbKnockOff = (DataTable)gridControl2.DataSource;
            if (dtbKnockOff != null)
            {
                foreach (DataRow row in dtbKnockOff.Rows)
                {
                    value = value - BD.Convert.ToDecimal(row["RefundAmt"]);
                }
            }
            textUnappliedAmt.ForeColor = value < 0 ? Color.Red : SystemColors.WindowText;
            textUnappliedAmt.Text = myRefund.DecimalSetting.FormatCurrency(value);
        }

        /// <summary>
        /// Only PaymentAmt changes on the master table recompute the unapplied amount here; edits
        /// to the knock-off table do not reach this handler.
        /// </summary>
        private void APRefundTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "PaymentAmt")
            {
                UpdateUnappliedAmt();
            }
        }

        /// <summary>
        /// The caption is rebuilt when a detail row's PaymentMethod or Seq changes.
        /// </summary>
        private void APRefundDTLTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "PaymentMethod" ||
                e.Column.ColumnName == "Seq") { SetWindowCaption(); }
        }

        /// <summary>
        /// myFormLoading stays true only for the duration of InitForm. Edit-value handlers fired by
        /// the initial binding therefore skip their writes to myRefund.
        /// </summary>
        private void FormAPRefundEdit_Load(object sender, EventArgs e)
        {
            myFormLoading = true;
            InitForm();
            myFormLoading = false;
        }

        /// <summary>
        /// Returns at once unless myFormDeactivated is set. Otherwise it rereads the today-date
        /// knock-off setting and refreshes the creditor, project, department, currency,
        /// payment-method and purchase tax-type lookups, including the grid repository items.
        /// </summary>
        private void FormAPRefundEdit_Activated(object sender, EventArgs e)
        {
            if (!myFormDeactivated)
            {
                return;
            }

            try
            {
                BD.DBRegistry reg = BD.DBRegistry.Create(myDBSetting);
                myUseTodayDate = reg.GetBoolean(new RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());

                XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.Refresh(lookUpEditCreditorCode.Properties);
                XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(lookUpEditProjNo.Properties, repositoryItemLookUpEditBankChargeProjNo);
                XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(lookUpEditDeptNo.Properties, repositoryItemLookUpEditBankChargeDeptNo);
                XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
                XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.Refresh(repositoryItemLookUpEditPaymentMethod);
                XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditBankChargeTaxType);

                // The flag is cleared only after every refresh has succeeded. A
                // DataAccessException leaves it set, so the next activation tries again.
                myFormDeactivated = false;
            }
            catch (BD.DataAccessException err)
            {
                BA.AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Ctrl+Shift plus a key selects the first tab page whose caption starts with the key's
        /// name and focuses that page's first tab-stop control. For example, Ctrl+Shift+N picks a
        /// page captioned "Note". Other shortcuts depend on whether the form is in View mode.
        /// </summary>
        private void FormAPRefundEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift)
            {
                foreach (DevExpress.XtraTab.XtraTabPage page in tabControl1.TabPages)
                {
                    if (page.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (tabControl1.SelectedTabPage != page) { tabControl1.SelectedTabPage = page; }

                        Control c = page.GetNextControl(page, true);
                        // GetNextControl is followed forward from the page until a control with
                        // TabStop set is reached.
                        while (!c.TabStop)
                        {
                            c = page.GetNextControl(c, true);
                        }
                        c.Focus();

                        e.Handled = true;
                        return;
                    }
                }
            }
            // View mode: F2 edits and Delete deletes. F7 and F8 print or preview only while those
            // buttons are enabled.
            if (myFormAction == APRefundFormAction.View)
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
            else
            {
                // Edit mode without modifiers: Insert adds a row, F3 saves, F8 saves and previews,
                // F7 saves and prints, and F6 moves focus between the header and the tab pages.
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
                    else if (e.KeyCode == Keys.F6)
                    {
                        // Walks up the parents of the active control until it reaches the form or
                        // a tab control. Focus outside any tab control jumps into the selected
                        // page (Description on the main page, the link box on the external-link
                        // page, otherwise the note memo). Focus inside a tab control jumps back to
                        // the creditor lookup.
                        Control ctrl = this.ActiveControl;
                        while (ctrl != this && !(ctrl is DevExpress.XtraTab.XtraTabControl))
                        {
                            ctrl = ctrl.Parent;
                        }
                        if (!(ctrl is DevExpress.XtraTab.XtraTabControl))
                        {
                            if (tabControl1.SelectedTabPage == tabPageMain)
                            {
                                textEditDescription.Focus();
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
                    // Modifier combinations act on the detail grid: select all, move a row up or
                    // down, delete, insert before, undo and search.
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
            }
        }

        /// <summary>
        /// Does nothing for a form that is not visible. Otherwise it first saves the after-save
        /// checkbox state to "FormAPRefundEdit.setting".
        /// </summary>
        private void FormAPRefundEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!Visible) { return; }

            BH.FormSettings formSettings = new BH.FormSettings(this);
            formSettings.Add(checkEditAfterSave, "Checked");
            formSettings.Save("FormAPRefundEdit.setting");

            // When no DialogResult is set and Cancel is visible, the close is sent through the
            // Cancel button and this close attempt is cancelled.
            if (DialogResult == DialogResult.None)
            {
                if (sbtnCancel.Visible)
                {
                    sbtnCancel.PerformClick();
                    e.Cancel = true;
                    // Whatever the Cancel click set DialogResult to is put back to None, so the
                    // form stays open for this attempt.
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                // With a result set, the timer stops and, outside View mode, the temporary
                // document is deleted. A data-access error there is shown but does not stop the
                // close.
                timer1.Enabled = false;
                if (myFormAction != APRefundFormAction.View)
                {
                    try
                    {
                        DeleteTempDocument();
                    }
                    catch (BD.DataAccessException err)
                    {
                        BA.AppMessage.ShowErrorMessage(this, err.Message);
                    }
                }
            }

            // The closing script runs only when the close is going ahead, not when it was turned
            // into a Cancel click.
            if (!e.Cancel)
            {
                FormClosedEventArgs ex = new FormClosedEventArgs(myRefund, this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, myFormAction);
                myRefund.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), ex.GetType() }, new Object[] { this, ex });
            }
        }

        /// <summary>
        /// The caption is rebuilt whenever the document number text changes.
        /// </summary>
        private void textEditDocNo_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// Builds a new knock-off table from the creditor's documents, or clears the grid for a
        /// cancelled refund. A document is listed if it still has an outstanding balance or is
        /// already knocked off by this refund, so a fully settled document stays visible. For
        /// example, Outstanding 0 with no matching knock-off row is left out.
        /// </summary>
        private void ShowKnockOffDocuments(APRefundCreditorData creditorData)
        {
            if (!myRefund.Cancelled)
            {
                DataTable dtb = new DataTable("KnockOff");
                dtb.Columns.Add("Type", typeof(string));
                dtb.Columns.Add("DocKey", typeof(Int64));
                dtb.Columns.Add("DocDate", typeof(DateTime));
                dtb.Columns.Add("DocNo", typeof(string));
                dtb.Columns.Add("UnappliedAmt", typeof(Decimal));
                dtb.Columns.Add("Outstanding", typeof(Decimal));
                dtb.Columns.Add("RefundAmt", typeof(Decimal));
                dtb.Columns.Add("OrgOutstanding", typeof(Decimal));
                dtb.Columns.Add("Select", typeof(bool));
                dtb.Columns.Add("SupplierNo", typeof(string));
                dtb.Columns.Add("GainLossDate", typeof(DateTime));
                // The handler is attached before rows are added, so every later change to these
                // rows, including the prefill in BindDataControls, goes through the script.
                dtb.ColumnChanged += new DataColumnChangeEventHandler(knockOff_ColumnChanged);
                foreach (DataRow dbtRow in creditorData.Documents.Rows)
                {
                    Int64 docKey = BD.Convert.ToInt64(dbtRow["DocKey"]);
                    if (BD.Convert.ToDecimal(dbtRow["Outstanding"]) > 0 ||
                        myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + docKey).Length > 0)
                    {
                        DataRow dtbRow = dtb.NewRow();
                        // Values are written by position, so the indexes 0 to 10 must follow the
                        // order in which the columns were added above.
                        dtbRow[0] = dbtRow["Type"];
                        dtbRow[1] = dbtRow["DocKey"];
                        dtbRow[2] = dbtRow["DocDate"];
                        dtbRow[3] = dbtRow["DocNo"];
                        dtbRow[4] = dbtRow["UnappliedAmt"];
                        dtbRow[5] = dbtRow["Outstanding"];
                        // New rows start with no refund, unticked, with OrgOutstanding copied from
                        // Outstanding and no gain/loss date. Saved values are filled in later by
                        // BindDataControls.
                        dtbRow[6] = 0;
                        dtbRow[7] = dbtRow["Outstanding"];
                        dtbRow[8] = false;
                        dtbRow[9] = dbtRow["SupplierNo"];
                        dtbRow[10] = DBNull.Value;
                        dtb.Rows.Add(dtbRow);
                    }
                }
                // AcceptChanges makes the loaded rows the unchanged starting state before the grid
                // shows them.
                dtb.AcceptChanges();
                gridControl2.DataSource = dtb;
            }
            else
            {
                gridControl2.DataSource = null;
            }
        }

        /// <summary>
        /// Every column change in the knock-off table is passed to the "OnKnockOffColumnChanged"
        /// script with the column name, refund, row and database setting.
        /// </summary>
        private void knockOff_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            APRefundKnockOffColumnChangedEventArgs ex = new APRefundKnockOffColumnChangedEventArgs(e.Column.ColumnName, myRefund, e.Row, myDBSetting);
            myRefund.ScriptObject.RunMethod("OnKnockOffColumnChanged", new Type[] { ex.GetType() }, new Object[] { ex });
        }

        /// <summary>
        /// An empty creditor code resets the creditor currency to local, hides the creditor
        /// currency and local-payment controls, clears the knock-off grid and recomputes, so
        /// unapplied becomes the full payment.
        /// </summary>
        private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e)
        {
            string value = lookUpEditCreditorCode.EditValue.ToString();
            if (value.Length == 0)
            {
                labelCompanyName.Text = "";
                myCreditorCurrencyCode = myRefund.GeneralSetting.LocalCurrencyCode;
                labelCreditorCurrency.Text = myCreditorCurrencyCode;
                labelOfCreditorCurrency.Visible = false;
                labelCreditorCurrency.Visible = false;
                labelOfLocalPaymentAmt.Visible = false;
                textLocalPaymentAmt.Visible = false;
                simpleButtonChangeLocalPayment.Visible = false;
                gridControl2.DataSource = null;
                UpdateUnappliedAmt();
            }
            else
            {
                try
                {
                    // Local-payment controls appear only for a foreign-currency creditor, and
                    // their change button is also hidden in View mode. Any exception is shown as a
                    // message, leaving the labels already updated in place.
                    APRefundCreditorData data = APRefundDataAccess.Create(myDBSetting).GetCreditorData(value);
                    labelCompanyName.Text = data.CompanyName;
                    myCreditorCurrencyCode = data.CurrencyCode;
                    labelCreditorCurrency.Text = myCreditorCurrencyCode;
                    labelOfCreditorCurrency.Visible = true;
                    labelCreditorCurrency.Visible = true;
                    bool isLocalCurr = myCreditorCurrencyCode == myRefund.GeneralSetting.LocalCurrencyCode;
                    labelOfLocalPaymentAmt.Visible = !isLocalCurr;
                    textLocalPaymentAmt.Visible = !isLocalCurr;
                    simpleButtonChangeLocalPayment.Visible = textLocalPaymentAmt.Visible && !(myFormAction == APRefundFormAction.View);
                    ShowKnockOffDocuments(data);
                    UpdateUnappliedAmt();
                    // Outside loading, the creditor is written to the refund. If the refund
                    // currency already equals the creditor's, the currency handler is called
                    // directly, because the rate fields depend on myCreditorCurrencyCode, which
                    // has just changed while the currency value has not.
                    if (!myFormLoading)
                    {
                        myRefund.CreditorCode = value;
                        if (myRefund.CurrencyCode == data.CurrencyCode) { lookUpEditCurrencyCode_EditValueChanged(null, null); }
                    }
                }
                catch (Exception err)
                {
                    BA.AppMessage.ShowErrorMessage(this, err.Message);
                }
            }
        }

        /// <summary>
        /// Empty values are ignored. The sender and event arguments are unused, which lets the
        /// creditor handler call this with nulls.
        /// </summary>
        private void lookUpEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
        {
            string value = lookUpEditCurrencyCode.EditValue.ToString();
            if (value.Length == 0) { return; }

            bool isLocalCurr = value == myRefund.GeneralSetting.LocalCurrencyCode;
            bool isCreditorLocalCurr = myCreditorCurrencyCode == myRefund.GeneralSetting.LocalCurrencyCode;
            bool isCreditorCurr = myCreditorCurrencyCode == value;

            labelOfToHomeRate.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_To, value, myRefund.GeneralSetting.LocalCurrencyCode);
            // The home rate shows only when neither the refund nor the creditor currency is local.
            // The creditor rate shows whenever the refund currency differs from the creditor's.
            // For example, with local AAA, creditor BBB and refund CCC both rates show; with
            // refund AAA only CCC-style creditor conversion AAA to BBB shows.
            labelOfToHomeRate.Visible = !isLocalCurr && !isCreditorLocalCurr;
            textEditToHomeRate.Visible = !isLocalCurr && !isCreditorLocalCurr;

            labelOfToCreditorRate.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_To, value, myCreditorCurrencyCode);
            labelOfToCreditorRate.Visible = !isCreditorCurr;
            textEditToCreditorRate.Visible = !isCreditorCurr;

            if (!myFormLoading)
            {
                try
                {
                    // Outside loading the currency is written to the refund. A failure is reported
                    // but does not roll back the label changes above.
                    myRefund.CurrencyCode = value;
                }
                catch (Exception err)
                {
                    BA.AppMessage.ShowErrorMessage(this, err.Message);
                }
            }
        }

        /// <summary>
        /// A past refund takes precedence over a year-to-date refund for the label text. Then the
        /// bank-charge tax-type column becomes editable only when the refund allows it and the user
        /// holds the matching access right.
        /// </summary>
        private void dateEditDocDate_Validated(object sender, EventArgs e)
        {
            if (myRefund.IsPastRefund)
            {
                labelPastRefund.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_PastRefund);
                labelPastRefund.Visible = true;
            }
            else if (myRefund.IsYTDRefund)
            {
                labelPastRefund.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_YTDRefund);
                labelPastRefund.Visible = true;
            }
            else
            {
                labelPastRefund.Visible = false;
            }

            if (myRefund != null)
            {
                bool isAccessible = myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.UserAccessRight_ShowAllowRunTaxTypeInAPRefund.ToString());
                gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myRefund.IsAllowRunTaxType && isAccessible;
            }
            SetWindowCaption();
            // Gain/loss dates are recalculated after each date validation, because they depend on
            // DocDate.
            ReadjustGainLossDate();
        }

        /// <summary>
        /// Skipped while loading, with no knock-off grid, or when the today-date setting is on.
        /// Unticked rows keep their GainLossDate.
        /// </summary>
        private void ReadjustGainLossDate()
        {
            if (myFormLoading) { return; }

            DataTable dtbKnockOff = (DataTable)gridControl2.DataSource;
            if (dtbKnockOff == null) { return; }

            DateTime docDate = myRefund.DocDate;
            DateTime yearEndDate = Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
            DateTime yearStartDate = Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;
            foreach (DataRow row in dtbKnockOff.Rows)
            {
                // Only readjust gainloss date when field "UseTodayDateForDefaultKnockOffDate" is false.
                if (!myUseTodayDate && (bool)row["Select"])
                {
                    DateTime gainLossDate = Convert.ToDateTime(row["DocDate"]);

                    // For each ticked row the later of the document date and the refund date is
                    // taken. If it lies from FiscalYearStartPeriod up to but not including
                    // yearEndDate (read from ActualDataStartDate), it moves to yearEndDate. For
                    // example, with a year start of day 0 and a data start of day 90, a document
                    // from day 40 refunded on day 10 gets day 90.
                    DateTime adjustedGainLossDate = (gainLossDate.CompareTo(docDate) > 0) ? gainLossDate : docDate;

                    if (adjustedGainLossDate.CompareTo(yearEndDate.Date) < 0 && adjustedGainLossDate.CompareTo(yearStartDate.Date) >= 0)
                    {
                        adjustedGainLossDate = yearEndDate.Date;
                    }
                    // Each write raises knockOff_ColumnChanged, so the knock-off script sees every
                    // readjusted date.
                    row["GainLossDate"] = adjustedGainLossDate;
                }
            }
        }

        /// <summary>
        /// Opens the editor for the most-recently-used items list held by myMRUHelper.
        /// </summary>
        private void iEditMRUItems_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }
    }
}
