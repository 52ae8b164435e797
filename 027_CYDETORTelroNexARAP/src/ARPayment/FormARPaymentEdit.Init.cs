/*
 * Sets up and drives the payment edit form. It builds its lookup editors, binds header and detail
 * controls to the payment's tables, and shows or hides features according to module settings and
 * tax registry values. It also handles keyboard shortcuts, activation refreshes and closing. A
 * running unapplied amount is kept in step with the payment and knock-off rows. Paired counters
 * let callers suspend the column-changed and unapplied-amount logic during bulk updates.
 */
namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    using CYDETOR.TelroNex;
    using CYDETOR.Application;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.FormUtils;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Controls;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormARPaymentEdit : XtraForm
    {
        /// <summary>
        /// Attaches data sources to each lookup editor through the per-database builder set
        /// returned by GetOrCreate. The project and department builders each fill two editors: the
        /// header lookup and the bank-charge grid repository item. FormARPaymentEdit_Activated
        /// refreshes the same editors except the doc-no-format lookup, so an editor added here
        /// likely also needs a matching Refresh call there.
        /// </summary>
        private void InitLookupEdits()
        {
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(this.lookUpEditDebtorCode.Properties, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.lookUpEditProjNo.Properties, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.lookUpEditDeptNo.Properties, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrencyCode.Properties, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).PaymentMethodLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPaymentMethod, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CashReceiptDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEditDocNoFormat.Properties, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeProjNo, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeDeptNo, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeTaxType, this.myDBSetting);
        }

        /// <summary>
        /// Lays the buttons out right to left, starting from the panel's right edge and in the
        /// array order. Hidden buttons are skipped, so the visible ones pack together with a
        /// 4-pixel gap and leave no holes. For example, with a panel width of 800 and only two
        /// visible buttons of width 75, the first gets Left 721 and the second 642. This must run
        /// after any Visible change, which is why SwitchFormMode calls it last.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] controlArray = new Control[] { this.sbtnCancel, this.sbtnSavePrint, this.sbtnSavePreview, this.sbtnSave, this.sbtnClose, this.sbtnDelete, this.sbtnCancelDoc, this.sbtnEdit, this.btnPrint, this.btnPreview };
            int num = this.panelControl1.Width;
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
        /// A mode of 1 shows the edit, delete, close, cancel-doc, print, preview and navigator
        /// controls and hides the save and cancel buttons. Any other mode does the reverse. It then
        /// makes every control read-only or editable to match.
        /// </summary>
        private void SwitchFormMode(int mode)
        {
            bool flag = mode == 1;
            this.sbtnSave.Visible = !flag;
            this.sbtnSavePreview.Visible = !flag;
            this.sbtnSavePrint.Visible = !flag;
            this.sbtnCancel.Visible = !flag;
            this.panelGridButtons.Visible = !flag;
            this.sbtnEdit.Visible = flag;
            this.sbtnDelete.Visible = flag;
            this.sbtnClose.Visible = flag;
            this.sbtnCancelDoc.Visible = flag;
            this.btnPrint.Visible = flag;
            this.btnPreview.Visible = flag;
            this.navigator1.Visible = flag;
            this.searchButton.Enabled = !flag;
            // The local-payment change button depends on the amount box being visible and the form
            // action not being View, not on the mode flag.
            this.simpleButtonChangeLocalPayment.Visible = this.textEditLocalPaymentAmt.Visible && (this.myFormAction != ARPaymentFormAction.View);
            this.AdjustBottomButtons();
            // This runs before the doc-no rule below, so the doc-no Enabled value set next
            // overrides whatever this call left on that control.
            CYDETOR.Controls.Utils.SetReadOnly(base.Controls, flag);
            // In the editing state the document number stays disabled unless the user holds the
            // AR_PMT_EDIT_DOCNO access right.
            this.textEditDocNo.Enabled = flag || this.myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_EDIT_DOCNO", false);
        }

        /// <summary>
        /// Binds header controls to the single-row payment table and the detail grid to the detail
        /// table. It creates undo managers for both and restores saved knock-off selections into
        /// gridControl2's table. It then hooks change handlers, decides GST tab visibility and
        /// finally lets the script object run OnDataBinding.
        /// </summary>
        private void BindDataControls()
        {
            DataTable aRPaymentTable = this.myPayment.ARPaymentTable;
            CYDETOR.Controls.Utils.Bind(this.lookUpEditDebtorCode, aRPaymentTable, "DebtorCode");
            CYDETOR.Controls.Utils.Bind(this.lookUpEditProjNo, aRPaymentTable, "ProjNo");
            CYDETOR.Controls.Utils.Bind(this.lookUpEditDeptNo, aRPaymentTable, "DeptNo");
            CYDETOR.Controls.Utils.Bind(this.lookUpEditCurrencyCode, aRPaymentTable, "CurrencyCode");
            CYDETOR.Controls.Utils.Bind(this.textEditToDebtorRate, aRPaymentTable, "ToDebtorRate");
            CYDETOR.Controls.Utils.Bind(this.textEditToHomeRate, aRPaymentTable, "ToHomeRate");
            CYDETOR.Controls.Utils.Bind(this.textEditDescription, aRPaymentTable, "Description");
            CYDETOR.Controls.Utils.Bind(this.textEditDocNo, aRPaymentTable, "DocNo");
            CYDETOR.Controls.Utils.Bind(this.dateEditDocDate, aRPaymentTable, "DocDate");
            CYDETOR.Controls.Utils.Bind(this.textEditLocalPaymentAmt, aRPaymentTable, "LocalPaymentAmt");
            CYDETOR.Controls.Utils.Bind(this.textEditRefundAmt, aRPaymentTable, "RefundAmt");
            CYDETOR.Controls.Utils.Bind(this.textEditPaymentAmt, aRPaymentTable, "PaymentAmt");
            CYDETOR.Controls.Utils.Bind(this.memoEditNote, aRPaymentTable, "Note");
            CYDETOR.Controls.Utils.Bind(this.externalLinkBox1, aRPaymentTable, "ExternalLink");
            CYDETOR.Controls.Utils.Bind(this.textEditDocNo2, aRPaymentTable, "DocNo2");
            // Adds user-defined field tabs for the header table and user-defined columns to the
            // detail grid before the grid gets its data source.
            UDFUtil df = new UDFUtil(this.myDBSetting);
            df.SetupTabControl(this.tabControl1, "ARPayment", aRPaymentTable);
            df.SetupGrid(this.gridView1, "ARPaymentDTL");
            this.gridControl1.DataSource = this.myPayment.ARPaymentDTLTable;
            // The header undo manager skips PaymentAmt and LocalPaymentAmt, and the detail one
            // skips DebtorPaymentAmt and LocalPaymentAmt. Undo therefore never restores these
            // amount fields. Each CanUndoChanged handler keeps its undo control's Enabled state in
            // sync.
            this.myMasterRecordUndo = new UndoManager(aRPaymentTable, true);
            this.myMasterRecordUndo.ExcludeFields.Add("PaymentAmt");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalPaymentAmt");
            this.myMasterRecordUndo.CanUndoChanged += new EventHandler(this.myMasterRecordUndo_CanUndoChanged);
            this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;
            this.myDetailRecordUndo = new UndoManager(this.myPayment.ARPaymentDTLTable, false);
            this.myDetailRecordUndo.ExcludeFields.Add("DebtorPaymentAmt");
            this.myDetailRecordUndo.ExcludeFields.Add("LocalPaymentAmt");
            this.myDetailRecordUndo.CanUndoChanged += new EventHandler(this.myDetailRecordUndo_CanUndoChanged);
            this.simpleButtonUndo.Enabled = this.myDetailRecordUndo.CanUndo;
            // These calls run on the freshly loaded detail rows before any ColumnChanged handler
            // is attached, so the loaded data is what the manager starts from.
            this.myDetailRecordUndo.SaveState();
            this.myDetailRecordUndo.KeepCurrentChanges();
            // gridControl2 may have no table yet, in which case the knock-off restore is skipped.
            DataTable objB = (DataTable) this.gridControl2.DataSource;
            if (objB != null)
            {
                DataRow[] rowArray;
                // Unapplied-amount recalculation is suspended so that writing PaidAmt on each row
                // does not recompute the total row by row. The single UpdateUnappliedAmt call
                // below does it once.
                this.DisableUpdateUnappliedAmt();
                foreach (DataRow row in objB.Rows)
                {
                    // Each outstanding document is matched to a saved knock-off row by its DocKey.
                    // A match marks the document selected and copies back the paid, discount and
                    // gain/loss values. Only the first match is used.
                    rowArray = this.myPayment.ARPaymentKnockOffTable.Select("KnockOffDocKey=" + row["DocKey"]);
                    if (rowArray.Length > 0)
                    {
                        row["PaidAmt"] = rowArray[0]["Amount"];
                        row["Select"] = true;
                        row["DiscountAmt"] = rowArray[0]["DiscountAmt"];
                        row["GainLossDate"] = rowArray[0]["GainLossDate"];
                    }
                }
                // Accepting changes makes the restored values count as the table's original state
                // rather than as user edits.
                objB.AcceptChanges();
                this.EnableUpdateUnappliedAmt();
            }
            // The change handlers are attached only after the restore, so the restore above
            // triggers neither of them.
            this.myPayment.ARPaymentTable.ColumnChanged += new DataColumnChangeEventHandler(this.ARPaymentTable_ColumnChanged);
            this.myPayment.ARPaymentDTLTable.ColumnChanged += new DataColumnChangeEventHandler(this.ARPaymentDTLTable_ColumnChanged);
            this.UpdateUnappliedAmt();
            DBRegistry registry = DBRegistry.Create(this.myDBSetting);
            bool boolean = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
            // When the registry holds no tax base currency, the general setting's local currency
            // is used instead. SetModuleFeature applies the same fallback.
            string objA = registry.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            if (objA.Length == 0)
            {
                objA = this.myPayment.GeneralSetting.LocalCurrencyCode;
            }
            // The GST payment tab is considered only when tax types are used and the tax base
            // currency is "MYR". Within that case the tab shows if a GST payment with a journal
            // doc key exists or if reverse GST payment rows exist.
            if (boolean && (objA == "MYR"))
            {
                this.tabPageGSTPayment.PageVisible = (this.myPayment.HasGSTPayment && (this.myPayment.GSTJEDocKey != DBNull.Value)) || (this.myPayment.ReverseGSTPaymentTable.Rows.Count > 0);
                if (this.myPayment.HasGSTPayment && (this.myPayment.GSTJEDocKey != DBNull.Value))
                {
                    this.lblGSTPayment.Visible = true;
                    this.sbtnViewGSTPaymentJESource.Visible = true;
                }
                else
                {
                    this.lblGSTPayment.Visible = false;
                    this.sbtnViewGSTPaymentJESource.Visible = false;
                }
                this.panelReverseGSTPayment.Visible = this.myPayment.ReverseGSTPaymentTable.Rows.Count > 0;
                this.gctrReverseGSTPayment.DataSource = this.myPayment.ReverseGSTPaymentTable;
            }
            else
            {
                this.tabPageGSTPayment.PageVisible = false;
            }
            this.myPayment.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(this.ConfirmApplyDefaultTaxCode);
            // The script hook runs last so that it sees fully bound controls and tables. The
            // method is looked up by the (object, FormEventArgs) signature.
            FormEventArgs args = new FormEventArgs(this.myPayment, this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, this.myFormAction);
            this.myPayment.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
        }

        /// <summary>
        /// Returns the user's yes/no answer. BindDataControls wires it to the payment's
        /// ConfirmApplyDefaultTaxCodeEvent so that the payment object can ask before applying
        /// default tax codes.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic, new object[0]));
        }

        /// <summary>
        /// Shows or hides header panels and grid columns according to the enabled modules. Before a
        /// column is hidden, its VisibleIndex is kept in a field so that a later call with the
        /// module enabled can put it back at that position. Hidden columns are also removed from
        /// the column customization form, so users cannot re-show them.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            this.panelCurrency.Visible = controller.MultiCurrency.Enable;
            this.lookUpEditProjNo.Visible = controller.Project.Enable;
            this.lookUpEditDeptNo.Visible = controller.Department.Enable;
            if (!controller.MultiCurrency.Enable)
            {
                // Save the current position before setting -1, because -1 hides the column and
                // loses its index.
                this.myToBankRateVisibleIndex = this.gridColumnToBankRate.VisibleIndex;
                this.gridColumnToBankRate.VisibleIndex = -1;
                this.gridColumnToBankRate.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                this.gridColumnToBankRate.VisibleIndex = this.myToBankRateVisibleIndex;
                this.gridColumnToBankRate.OptionsColumn.ShowInCustomizationForm = true;
            }
            if (!controller.Project.Enable)
            {
                this.myBankChargeProjNoVisibleIndex = this.gridColumnBankChargeProjNo.VisibleIndex;
                this.gridColumnBankChargeProjNo.VisibleIndex = -1;
                this.gridColumnBankChargeProjNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                this.gridColumnBankChargeProjNo.VisibleIndex = this.myBankChargeProjNoVisibleIndex;
                this.gridColumnBankChargeProjNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            if (!controller.Department.Enable)
            {
                this.myBankChargeDeptNoVisibleIndex = this.gridColumnBankChargeDeptNo.VisibleIndex;
                this.gridColumnBankChargeDeptNo.VisibleIndex = -1;
                this.gridColumnBankChargeDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                this.gridColumnBankChargeDeptNo.VisibleIndex = this.myBankChargeDeptNoVisibleIndex;
                this.gridColumnBankChargeDeptNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            DBRegistry registry = DBRegistry.Create(this.myDBSetting);
            bool boolean = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
            // With tax types off, the tax type, tax, tax ref no and tax rate columns are all
            // hidden. Only the first three have their positions saved and restored by the else
            // branch.
            if (!boolean)
            {
                this.myBankChargeTaxTypeVisibleIndex = this.gridColumnBankChargeTaxType.VisibleIndex;
                this.myBankChargeTaxVisibleIndex = this.gridColumnBankChargeTax.VisibleIndex;
                this.myBankChargeTaxRefNoVisibleIndex = this.gridColumnBankChargeTaxRefNo.VisibleIndex;
                this.gridColumnBankChargeTaxType.VisibleIndex = -1;
                this.gridColumnBankChargeTaxRate.VisibleIndex = -1;
                this.gridColumnBankChargeTax.VisibleIndex = -1;
                this.gridColumnBankChargeTaxRefNo.VisibleIndex = -1;
                this.gridColumnBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = false;
                this.gridColumnBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = false;
                this.gridColumnBankChargeTax.OptionsColumn.ShowInCustomizationForm = false;
                this.gridColumnBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                this.gridColumnBankChargeTaxType.VisibleIndex = this.myBankChargeTaxTypeVisibleIndex;
                this.gridColumnBankChargeTax.VisibleIndex = this.myBankChargeTaxVisibleIndex;
                this.gridColumnBankChargeTaxRefNo.VisibleIndex = this.myBankChargeTaxRefNoVisibleIndex;
                this.gridColumnBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = true;
                this.gridColumnBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = true;
                this.gridColumnBankChargeTax.OptionsColumn.ShowInCustomizationForm = true;
                this.gridColumnBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            string str = registry.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            if (str.Length == 0)
            {
                str = this.myPayment.GeneralSetting.LocalCurrencyCode;
            }
            // The bad-debt type column is hidden unless tax types are on and the tax base currency
            // is "MYR". It is never made visible here. The same condition decides whether it
            // appears in the customization form.
            if (!boolean || (str != "MYR"))
            {
                this.gridColumnBadDebtType.Visible = false;
            }
            this.gridColumnBadDebtType.OptionsColumn.ShowInCustomizationForm = boolean && (str == "MYR");
        }

        /// <summary>
        /// Computes PaymentAmt minus RefundAmt minus the sum of PaidAmt across every row of
        /// gridControl2's table, and shows the result formatted as currency. For example, a payment
        /// of 1000 with a refund of 100 and rows paying 500 and 600 gives -200, shown in red. A
        /// zero or positive result uses the normal window text color. The method does nothing while
        /// a DisableUpdateUnappliedAmt call is outstanding.
        /// </summary>
        private void UpdateUnappliedAmt()
        {
            if (!this.IsUpdateUnappliedAmtDisable())
            {
                decimal d = this.myPayment.PaymentAmt - this.myPayment.RefundAmt;
                DataTable dataSource = (DataTable) this.gridControl2.DataSource;
                if (dataSource != null)
                {
                    foreach (DataRow row in dataSource.Rows)
                    {
                        // The library conversion is used for each PaidAmt so that the sum is
                        // computed even when a row's cell is not already a decimal.
                        d -= CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]);
                    }
                }
                this.textEditUnappliedAmt.ForeColor = (d < 0M) ? Color.Red : SystemColors.WindowText;
                this.textEditUnappliedAmt.Text = this.myPayment.DecimalSetting.FormatCurrency(d);
            }
        }

        /// <summary>
        /// Only PaymentAmt changes on the header trigger a recalculation. Other header columns are
        /// ignored here.
        /// </summary>
        private void ARPaymentTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "PaymentAmt")
            {
                this.UpdateUnappliedAmt();
            }
        }

        /// <summary>
        /// The window caption depends on detail payment method and sequence, so it is rebuilt when
        /// either changes.
        /// </summary>
        private void ARPaymentDTLTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if ((e.Column.ColumnName == "PaymentMethod") || (e.Column.ColumnName == "Seq"))
            {
                this.SetWindowCaption();
            }
        }

        private void FormARPaymentEdit_Load(object sender, EventArgs e)
        {
            // myFormLoading is true only while InitForm runs, so other code can tell a load from a
            // user action.
            this.myFormLoading = true;
            this.InitForm();
            this.myFormLoading = false;
        }

        private void FormARPaymentEdit_Activated(object sender, EventArgs e)
        {
            // The lookup refresh runs only when myFormDeactivated is set. The flag is cleared only
            // after every refresh succeeds, so a DataAccessException leaves it set and the refresh
            // is retried on the next activation.
            if (this.myFormDeactivated)
            {
                try
                {
                    DBRegistry registry = DBRegistry.Create(this.myDBSetting);
                    // The today-date knock-off registry option is re-read on each refresh so that
                    // changes made while the form was inactive take effect.
                    this.myUseTodayDate = registry.GetBoolean(new RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());
                    DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DebtorLookupEditBuilder.Refresh(this.lookUpEditDebtorCode.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { this.lookUpEditProjNo.Properties, this.repositoryItemLookUpEditBankChargeProjNo });
                    DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { this.lookUpEditDeptNo.Properties, this.repositoryItemLookUpEditBankChargeDeptNo });
                    DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CurrencyLookupEditBuilder.Refresh(this.lookUpEditCurrencyCode.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).PaymentMethodLookupEditBuilder.Refresh(this.repositoryItemLookUpEditPaymentMethod);
                    DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(this.repositoryItemLookUpEditBankChargeTaxType);
                    this.myFormDeactivated = false;
                }
                catch (DataAccessException exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                }
            }
        }

        private void FormARPaymentEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift plus a key selects the first tab page whose text starts with that key's
            // name, for example Ctrl+Shift+N for a page titled "Note". Focus then moves to the
            // first control on that page with TabStop set.
            if (e.Control && e.Shift)
            {
                foreach (DevExpress.XtraTab.XtraTabPage page in this.tabControl1.TabPages)
                {
                    if (page.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (!object.ReferenceEquals(this.tabControl1.SelectedTabPage, page))
                        {
                            this.tabControl1.SelectedTabPage = page;
                        }
                        Control nextControl = page.GetNextControl(page, true);
                        while (!nextControl.TabStop)
                        {
                            nextControl = page.GetNextControl(nextControl, true);
                        }
                        nextControl.Focus();
                        e.Handled = true;
                        return;
                    }
                }
            }
            // In View action only Delete, F8, F7 and F2 are handled. Every other key returns here,
            // so none of the edit shortcuts below apply. Preview and print run only when their
            // button is enabled.
            if (this.myFormAction == ARPaymentFormAction.View)
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        this.sbtnDelete.PerformClick();
                        e.Handled = true;
                        return;

                    case Keys.F8:
                        if (this.btnPreview.Enabled)
                        {
                            this.btnPreview.PerformClick();
                            e.Handled = true;
                        }
                        return;

                    case Keys.F7:
                        if (this.btnPrint.Enabled)
                        {
                            this.btnPrint.PerformClick();
                            e.Handled = true;
                        }
                        return;

                    case Keys.F2:
                        this.sbtnEdit.PerformClick();
                        e.Handled = true;
                        return;
                }
                return;
            }
            // Unmodified function keys are handled in this branch: F3 saves, F8 saves and
            // previews, F7 saves and prints, and Insert adds a detail row.
            if (!e.Shift && (!e.Control && !e.Alt))
            {
                switch (e.KeyCode)
                {
                    case Keys.F3:
                        this.sbtnSave.PerformClick();
                        e.Handled = true;
                        return;

                    case Keys.F6:
                    {
                        // Walks up from the active control until it reaches the form or a tab
                        // control, to find out which half of the form has focus.
                        Control parent;
                        for (parent = this.ActiveControl; !object.ReferenceEquals(parent, this) && !(parent is DevExpress.XtraTab.XtraTabControl); parent = parent.Parent)
                        {
                        }
                        // F6 toggles focus. Outside the tab control it goes into the selected tab
                        // page: Description on the main page, the link box on the external-link
                        // page, and the note editor on any other page. Inside the tab control it
                        // goes back to the debtor lookup.
                        if (!(parent is DevExpress.XtraTab.XtraTabControl))
                        {
                            if (object.ReferenceEquals(this.tabControl1.SelectedTabPage, this.tabPageMain))
                            {
                                this.textEditDescription.Focus();
                            }
                            else if (object.ReferenceEquals(this.tabControl1.SelectedTabPage, this.tabPageExternalLink))
                            {
                                this.externalLinkBox1.Focus();
                            }
                            else
                            {
                                this.memoEditNote.Focus();
                            }
                        }
                        else
                        {
                            this.lookUpEditDebtorCode.Focus();
                        }
                        e.Handled = true;
                        return;
                    }
                    case Keys.F8:
                        this.sbtnSavePreview.PerformClick();
                        e.Handled = true;
                        return;

                    case Keys.F7:
                        this.sbtnSavePrint.PerformClick();
                        e.Handled = true;
                        return;

                    case Keys.Insert:
                        this.simpleButtonAdd.PerformClick();
                        e.Handled = true;
                        return;
                }
            }
            else
            {
                // Key combinations with any modifier land here. Each combination runs one
                // detail-grid action button, and the first match wins.
                if (e.Control && (e.Alt && (e.KeyCode == Keys.A)))
                {
                    this.gridView1.SelectAll();
                    this.gridControl1.Focus();
                    e.Handled = true;
                    return;
                }
                if ((e.Alt && e.Shift) && (e.KeyCode == Keys.Down))
                {
                    this.simpleButtonDown.PerformClick();
                    e.Handled = true;
                    return;
                }
                if ((e.Alt && e.Shift) && (e.KeyCode == Keys.Up))
                {
                    this.simpleButtonUp.PerformClick();
                    e.Handled = true;
                    return;
                }
                if (e.Control && (e.KeyCode == Keys.Delete))
                {
                    this.simpleButtonDelete.PerformClick();
                    e.Handled = true;
                    return;
                }
                if (e.Control && (e.KeyCode == Keys.Insert))
                {
                    this.simpleButtonInsertBefore.PerformClick();
                    e.Handled = true;
                    return;
                }
                if (e.Control && (e.KeyCode == Keys.F9))
                {
                    this.searchButton.PerformClick();
                    e.Handled = true;
                    return;
                }
                if (e.Control && (e.KeyCode == Keys.Z))
                {
                    this.simpleButtonUndo.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Runs only while the form is visible. The after-save checkbox state is persisted first,
        /// so it is saved even if the close is then cancelled.
        /// </summary>
        private void FormARPaymentEdit_Closing(object sender, CancelEventArgs e)
        {
            if (base.Visible)
            {
                FormSettings settings = new FormSettings(this);
                settings.Add(this.checkEditAfterSave, "Checked");
                settings.Save("FormARPaymentEdit.setting");
                // A close without a dialog result, such as the window's close box, is turned into
                // a Cancel click while that button is shown. The close itself is cancelled so that
                // the Cancel handler decides what happens.
                if (base.DialogResult == DialogResult.None)
                {
                    if (this.sbtnCancel.Visible)
                    {
                        this.sbtnCancel.PerformClick();
                        e.Cancel = true;
                        base.DialogResult = DialogResult.None;
                    }
                }
                else
                {
                    // A close with a dialog result stops the timer. For any action other than View
                    // it also deletes the temporary document, reporting but not rethrowing data
                    // access errors so that the close still proceeds.
                    this.timer1.Enabled = false;
                    if (this.myFormAction != ARPaymentFormAction.View)
                    {
                        try
                        {
                            this.DeleteTempDocument();
                        }
                        catch (DataAccessException exception)
                        {
                            AppMessage.ShowErrorMessage(this, exception.Message);
                        }
                    }
                }
                // The OnFormClosed script hook runs only when the close was not cancelled above.
                if (!e.Cancel)
                {
                    FormClosedEventArgs args = new FormClosedEventArgs(this.myPayment, this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, this.myFormAction);
                    this.myPayment.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
                }
            }
        }

        private void textEditDocNo_EditValueChanged(object sender, EventArgs e)
        {
            this.SetWindowCaption();
        }

        /// <summary>
        /// The disable/enable pairs are counters, so calls can nest. For example, two Disable calls
        /// followed by one Enable leave the counter at 1, and IsColumnChangedDisable still returns
        /// true.
        /// </summary>
        public void DisableColumnChanged()
        {
            this.myDisableColumnChangedCounter++;
        }

        /// <summary>
        /// Enable never drives the counter below zero, so an extra Enable call is ignored.
        /// </summary>
        public void EnableColumnChanged()
        {
            if (this.myDisableColumnChangedCounter > 0)
            {
                this.myDisableColumnChangedCounter--;
            }
        }

        public bool IsColumnChangedDisable()
        {
            return (this.myDisableColumnChangedCounter > 0);
        }

        /// <summary>
        /// Same counting scheme as DisableColumnChanged. UpdateUnappliedAmt stays inert while the
        /// count is above zero.
        /// </summary>
        public void DisableUpdateUnappliedAmt()
        {
            this.myDisableUpdateUnappliedAmtCounter++;
        }

        public void EnableUpdateUnappliedAmt()
        {
            if (this.myDisableUpdateUnappliedAmtCounter > 0)
            {
                this.myDisableUpdateUnappliedAmtCounter--;
            }
        }

        public bool IsUpdateUnappliedAmtDisable()
        {
            return (this.myDisableUpdateUnappliedAmtCounter > 0);
        }

        /// <summary>
        /// Builds the in-memory knock-off table: one row per document that can be matched, with
        /// typed columns for outstanding, paid, discount and gain/loss values. The decimal and
        /// DateTime column types let row values be summed and compared without parsing. Every
        /// column change is routed to mydtKnockOff_ColumnChanged.
        /// </summary>
        private void CreateKnockOffTable()
        {
            this.myKnockOffTable = new DataTable("KnockOff");
            this.myKnockOffTable.Columns.Add("Type", typeof(string));
            this.myKnockOffTable.Columns.Add("DocKey", typeof(long));
            this.myKnockOffTable.Columns.Add("DocDate", typeof(DateTime));
            this.myKnockOffTable.Columns.Add("DocNo", typeof(string));
            this.myKnockOffTable.Columns.Add("OrgAmt", typeof(decimal));
            this.myKnockOffTable.Columns.Add("Outstanding", typeof(decimal));
            this.myKnockOffTable.Columns.Add("PaidAmt", typeof(decimal));
            this.myKnockOffTable.Columns.Add("OrgOutstanding", typeof(decimal));
            this.myKnockOffTable.Columns.Add("DueDate", typeof(DateTime));
            this.myKnockOffTable.Columns.Add("Select", typeof(bool));
            this.myKnockOffTable.Columns.Add("WithDiscount", typeof(bool));
            this.myKnockOffTable.Columns.Add("DiscountAmt", typeof(decimal));
            this.myKnockOffTable.Columns.Add("DiscountDueDate", typeof(DateTime));
            this.myKnockOffTable.Columns.Add("DiscountPercent", typeof(decimal));
            this.myKnockOffTable.Columns.Add("GainLossDate", typeof(DateTime));
            this.myKnockOffTable.Columns.Add("BadDebtType", typeof(string));
            this.myKnockOffTable.ColumnChanged += new DataColumnChangeEventHandler(this.mydtKnockOff_ColumnChanged);
        }
    }
}
