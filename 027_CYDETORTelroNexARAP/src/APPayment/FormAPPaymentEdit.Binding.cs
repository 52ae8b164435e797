/*
 * Binds the payable payment edit form to its payment object's master, detail and knock-off tables,
 * and keeps the screen in step with them. BindDataControls wires controls and grids, builds the
 * undo managers, copies saved knock-off amounts into the knock-off grid rows, then hooks table
 * change events that feed UpdateUnappliedAmt and SetWindowCaption. Two counters act as nestable
 * suspend switches: while either is above zero, knock-off column handling or the unapplied-amount
 * refresh is skipped, so every Disable call needs a matching Enable call. Knock-off edits are
 * checked against the outstanding balance in mydtKnockOff_ColumnChanged. The form handlers refresh
 * lookups on reactivation, map shortcut keys to buttons by mode, and on closing save a setting and
 * run a script hook.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.FormUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public partial class FormAPPaymentEdit : XtraForm
    {
        /// <summary>
        /// Places the visible bottom buttons from the right edge of panelControl1 leftwards, so the
        /// array order is the on-screen order from the right: sbtnCancel sits rightmost when shown,
        /// and hidden buttons take no space. Example: a panel 600 wide with two visible buttons 75
        /// wide puts the first at 521 and the second at 442.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] controls = 
            {
                sbtnCancel, 
                sbtnSavePrint, 
                sbtnSavePreview, 
                sbtnSave, 
                sbtnClose, 
                sbtnDelete, 
                sbtnCancelDoc, 
                sbtnEdit, 
                btnPrint, 
                btnPreview
            };
            int left = panelControl1.Width;
            foreach (Control ctrl in controls)
            {
                if (ctrl.Visible)
                {
                    left -= ctrl.Width;
                    // A 4-pixel gap is kept between buttons and also from the panel's right edge.
                    left -= 4;
                    ctrl.Left = left;
                }
            }
        }

        /// <summary>
        /// Mode 1 means view; any other value is treated as editing. The save, preview-save,
        /// print-save and cancel buttons and the grid buttons are shown only when editing, and the
        /// edit, delete, close, cancel-document, print and preview buttons only when viewing, so
        /// the two sets never show together.
        /// </summary>
        private void SwitchFormMode(int mode)
        {
            Boolean isView = (mode == 1);

            sbtnSave.Visible = !isView;
            sbtnSavePreview.Visible = !isView;
            sbtnSavePrint.Visible = !isView;
            sbtnCancel.Visible = !isView;
            panelGridButtons.Visible = !isView;

            sbtnEdit.Visible = isView;
            sbtnDelete.Visible = isView;
            sbtnClose.Visible = isView;
            sbtnCancelDoc.Visible = isView;
            btnPrint.Visible = isView;
            btnPreview.Visible = isView;

            navigator1.Visible = isView;
            searchButton.Enabled = !isView;

            // This button depends on myFormAction rather than on the mode argument, and it also
            // stays hidden whenever the local payment box is hidden.
            simpleButtonChangeLocalPayment.Visible = textLocalPaymentAmt.Visible && (myFormAction != APPaymentFormAction.View);

            // Must run after the visibility changes above, because AdjustBottomButtons lays out
            // only the buttons that are currently visible.
            AdjustBottomButtons();
            CYDETOR.Controls.Utils.SetReadOnly(base.Controls, isView);
            // Runs after SetReadOnly so it wins for the document number box: in view mode the box
            // stays enabled, and in edit mode it is enabled only for users holding the
            // AP_PMT_EDIT_DOCNO access right.
            textEditDocNo.Enabled = isView || myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT_DOCNO", false);
        }

        /// <summary>
        /// Every master control binds to the same APPaymentTable, and the detail grid binds to
        /// APPaymentDTLTable. The table change handlers are attached only near the end, after the
        /// knock-off rows have been loaded, and UpdateUnappliedAmt then runs once to show the
        /// starting figure.
        /// </summary>
        private void BindDataControls()
        {
            DataTable dtMaster = myPayment.APPaymentTable;

            CYDETOR.Controls.Utils.Bind(lookUpEditCreditorCode, dtMaster, "CreditorCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditProjNo, dtMaster, "ProjNo");
            CYDETOR.Controls.Utils.Bind(lookUpEditDeptNo, dtMaster, "DeptNo");
            CYDETOR.Controls.Utils.Bind(lookUpEditCurrencyCode, dtMaster, "CurrencyCode");
            CYDETOR.Controls.Utils.Bind(textEditToCreditorRate, dtMaster, "ToCreditorRate");
            CYDETOR.Controls.Utils.Bind(textEditToHomeRate, dtMaster, "ToHomeRate");
            CYDETOR.Controls.Utils.Bind(textEditDescription, dtMaster, "Description");
            CYDETOR.Controls.Utils.Bind(textEditDocNo, dtMaster, "DocNo");
            CYDETOR.Controls.Utils.Bind(dateEditDocDate, dtMaster, "DocDate");
            CYDETOR.Controls.Utils.Bind(textLocalPaymentAmt, dtMaster, "LocalPaymentAmt");
            CYDETOR.Controls.Utils.Bind(textRefundAmt, dtMaster, "RefundAmt");
            CYDETOR.Controls.Utils.Bind(textPaymentAmt, dtMaster, "PaymentAmt");
            CYDETOR.Controls.Utils.Bind(memoEditNote, dtMaster, "Note");
            CYDETOR.Controls.Utils.Bind(externalLinkBox1, dtMaster, "ExternalLink");
            CYDETOR.Controls.Utils.Bind(textEditDocNo2, dtMaster, "DocNo2");

            // Adds the user-defined field controls to the tab control for the master table and the
            // user-defined columns to the detail grid view.
            TelroNex.UDF.UDFUtil udfUtil = new TelroNex.UDF.UDFUtil(myDBSetting);
            udfUtil.SetupTabControl(tabControl1, "APPayment", dtMaster);
            udfUtil.SetupGrid(gridView1, "APPaymentDTL");

            gridControl1.DataSource = myPayment.APPaymentDTLTable;

            // The master undo manager drives the iUndoMaster command and the detail one drives
            // simpleButtonUndo. Each enabled state is set once here and afterwards follows the
            // matching CanUndoChanged event.
            myMasterRecordUndo = new CYDETOR.Application.UndoManager(dtMaster, true);
            myMasterRecordUndo.ExcludeFields.Add("PaymentAmt");
            myMasterRecordUndo.ExcludeFields.Add("LocalPaymentAmt");
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
            myDetailRecordUndo = new CYDETOR.Application.UndoManager(myPayment.APPaymentDTLTable, false);
            myDetailRecordUndo.ExcludeFields.Add("CreditorPaymentAmt");
            myDetailRecordUndo.ExcludeFields.Add("LocalPaymentAmt");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();

            // Every knock-off grid row whose DocKey matches a saved KnockOffDocKey takes its paid
            // amount, discount and gain/loss date from the first matching saved row and is ticked
            // as selected. The unapplied refresh is suspended for the loop so it runs once at the
            // end, and AcceptChanges makes the loaded values the row baseline.
            DataTable dtKnockOff = (DataTable)gridControl2.DataSource;
            if (dtKnockOff != null)
            {
                DisableUpdateUnappliedAmt();
                foreach (DataRow dr in dtKnockOff.Rows)
                {
                    DataRow[] rooKnockOff = myPayment.APPaymentKnockOffTable.Select("KnockOffDocKey=" + dr["DocKey"]);
                    if (rooKnockOff.Length > 0)
                    {
                        dr["PaidAmt"] = rooKnockOff[0]["Amount"];
                        dr["Select"] = true;
                        dr["DiscountAmt"] = rooKnockOff[0]["DiscountAmt"];
                        dr["GainLossDate"] = rooKnockOff[0]["GainLossDate"];
                    }
                }
                dtKnockOff.AcceptChanges();
                EnableUpdateUnappliedAmt();
            }

            myPayment.APPaymentTable.ColumnChanged += new DataColumnChangeEventHandler(APPaymentTable_ColumnChanged);
            myPayment.APPaymentDTLTable.ColumnChanged += new DataColumnChangeEventHandler(APPaymentDTLTable_ColumnChanged);
            UpdateUnappliedAmt();

            // The payment asks through this event before applying default tax codes; the handler
            // below answers it.
            myPayment.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            FormEventArgs args = new FormEventArgs(myPayment, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
            // Lets a user script adjust the form after binding; it receives the form and the
            // payment, panel, grids, tab control and form action.
            myPayment.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(Object), args.GetType() }, new object[] { this, args });
        }

        /// <summary>
        /// Shows a yes/no prompt and hands the answer back to the payment object that raised
        /// ConfirmApplyDefaultTaxCodeEvent.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
        }

        /// <summary>
        /// Shows or hides currency, project, department and tax fields from the module switches and
        /// registry settings. A grid column that is hidden has its VisibleIndex kept in a field
        /// first, so turning the feature back on puts it back where it was. If the show branch runs
        /// before any hide, the field's current value is used as it is.
        /// </summary>
        private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            panelCurrency.Visible = controller.MultiCurrency.Enable;

            lookUpEditProjNo.Visible = controller.Project.Enable;
            lookUpEditDeptNo.Visible = controller.Department.Enable;
            // VisibleIndex -1 hides a grid column, and turning off ShowInCustomizationForm keeps
            // the user from bringing it back through the column chooser.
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

            // The bank charge tax type, rate, tax and tax reference columns are hidden together
            // when the UseTaxType registry setting is off.
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            bool useTaxType = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            if (!useTaxType)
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

            // An empty tax base currency in the registry falls back to the local currency code.
            String taxBaseCurrencyCode = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myPayment.GeneralSetting.LocalCurrencyCode;
            }
            // The bad debt type column is offered only when tax types are on and the tax base
            // currency is "MYR". Otherwise it is hidden; when both hold, its visibility is left as
            // it already was and only its column chooser entry is allowed.
            if (!useTaxType || taxBaseCurrencyCode != "MYR")
            {
                gridColumnBadDebtType.Visible = false;
            }
            gridColumnBadDebtType.OptionsColumn.ShowInCustomizationForm = useTaxType && (taxBaseCurrencyCode == "MYR");
        }

        /// <summary>
        /// Unapplied amount = PaymentAmt − RefundAmt − the PaidAmt of every knock-off row, selected
        /// or not. Example: payment 1000, refund 100 and rows paying 500 and 450 give −50, which is
        /// shown in red. It returns at once while suspended, so a caller that suspends it must
        /// refresh again after resuming.
        /// </summary>
        private void UpdateUnappliedAmt()
        {
            if (IsUpdateUnappliedAmtDisable())
            {
                return;
            }
            Decimal unAppliedAmt = myPayment.PaymentAmt - myPayment.RefundAmt;
            DataTable dtKnockOff = (DataTable)gridControl2.DataSource;
            if (dtKnockOff != null)
            {
                foreach (DataRow dr in dtKnockOff.Rows)
                {
                    unAppliedAmt -= CYDETOR.Data.Convert.ToDecimal(dr["PaidAmt"]);
                }
            }
            textUnappliedAmt.ForeColor = (unAppliedAmt < 0) ? Color.Red : SystemColors.WindowText;
            textUnappliedAmt.Text = myPayment.DecimalSetting.FormatCurrency(unAppliedAmt);
        }

        /// <summary>
        /// Only a master PaymentAmt change triggers the refresh.
        /// </summary>
        void APPaymentTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "PaymentAmt")
            {
                UpdateUnappliedAmt();
            }
        }

        /// <summary>
        /// The window caption is rebuilt when a detail row's PaymentMethod or Seq changes.
        /// </summary>
        void APPaymentDTLTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if ((e.Column.ColumnName == "PaymentMethod") ||
                (e.Column.ColumnName == "Seq"))
            {
                SetWindowCaption();
            }
        }

        /// <summary>
        /// myFormLoading is true only while InitForm runs and is cleared afterwards.
        /// </summary>
        private void FormAPPaymentEdit_Load(object sender, EventArgs e)
        {
            myFormLoading = true;
            InitForm();
            myFormLoading = false;
        }

        /// <summary>
        /// Does work only after myFormDeactivated has been set. The flag is cleared only after
        /// every refresh succeeds, so a DataAccessException leaves it set and the next activation
        /// tries again.
        /// </summary>
        private void FormAPPaymentEdit_Activated(object sender, EventArgs e)
        {
            if (!myFormDeactivated)
            {
                return;
            }
            try
            {
                DBRegistry reg = DBRegistry.Create(myDBSetting);
                // Re-read on each reactivation so SetDefaultKnockOffDate follows a setting changed
                // while the form was in the background.
                myUseTodayDate = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());

                ((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder).Refresh(lookUpEditCreditorCode.Properties);
                ((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).Refresh(new RepositoryItemLookUpEdit[] { lookUpEditProjNo.Properties, repositoryItemLookUpEditBankChargeProjNo });
                ((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).Refresh(new RepositoryItemLookUpEdit[] { lookUpEditDeptNo.Properties, repositoryItemLookUpEditBankChargeDeptNo });
                ((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder).Refresh(lookUpEditCurrencyCode.Properties);
                ((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder).Refresh(repositoryItemLookUpEditPaymentMethod);
                ((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder).Refresh(repositoryItemLookUpEditBankChargeTaxType);

                // Stays set if a refresh above throws, so the next activation refreshes again.
                myFormDeactivated = false;
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Ctrl+Shift plus a key works in both modes: it selects the first tab page whose caption
        /// starts with the key's name, for example "N" for the N key, and focuses the first control
        /// on it that has TabStop set. Other shortcuts depend on whether the form is viewing or
        /// editing.
        /// </summary>
        private void FormAPPaymentEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift)
            {
                foreach (DevExpress.XtraTab.XtraTabPage page in tabControl1.TabPages)
                {
                    if (page.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (tabControl1.SelectedTabPage != page)
                        {
                            tabControl1.SelectedTabPage = page;
                        }
                        Control ctrl = page.GetNextControl(page, true);
                        while (!ctrl.TabStop)
                        {
                            ctrl = page.GetNextControl(ctrl, true);
                        }
                        ctrl.Focus();
                        e.Handled = true;
                        return;
                    }
                }
            }

            // While editing, unmodified keys map to add, save, save-and-preview, save-and-print
            // and the F6 focus jump. Modified keys drive the detail grid buttons and the search
            // button.
            if (myFormAction != APPaymentFormAction.View)
            {
                if ((e.Shift == false) && (e.Control == false) && (e.Alt == false))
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
                        // F6 toggles focus between the header and the tab area. It walks up the
                        // parents of the focused control; if one is a tab control, focus goes to
                        // the creditor lookup. Otherwise it goes to the main field of the selected
                        // tab page, with the note memo used for any page other than Main and
                        // External Link.
                        Control ctrl = base.ActiveControl;
                        while ((ctrl != this) && !(ctrl is DevExpress.XtraTab.XtraTabControl))
                        {
                            ctrl = ctrl.Parent;
                        }
                        if (ctrl is DevExpress.XtraTab.XtraTabControl)
                        {
                            lookUpEditCreditorCode.Focus();
                        }
                        else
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
                        e.Handled = true;
                    }
                }
                else
                {
                    if (e.Control && e.Alt && (e.KeyCode == Keys.A))
                    {
                        gridView1.SelectAll();
                        gridControl1.Focus();
                        e.Handled = true;
                    }
                    else if (e.Alt && e.Shift && (e.KeyCode == Keys.Up))
                    {
                        simpleButtonUp.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.Alt && e.Shift && (e.KeyCode == Keys.Down))
                    {
                        simpleButtonDown.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.Control && (e.KeyCode == Keys.Delete))
                    {
                        simpleButtonDelete.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.Control && (e.KeyCode == Keys.Insert))
                    {
                        simpleButtonInsertBefore.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.Control && (e.KeyCode == Keys.Z))
                    {
                        simpleButtonUndo.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.Control && (e.KeyCode == Keys.F9))
                    {
                        searchButton.PerformClick();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                // In view mode, print and preview fire only while their buttons are enabled, so a
                // disabled print does not run from the keyboard.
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
                else if ((e.KeyCode == Keys.F7) && btnPrint.Enabled)
                {
                    btnPrint.PerformClick();
                    e.Handled = true;
                }
                else if ((e.KeyCode == Keys.F8) && btnPreview.Enabled)
                {
                    btnPreview.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// A hidden form closes without saving settings or running the script hook. The after-save
        /// check box state is written to the form settings file on every visible close, even a
        /// close that is then cancelled.
        /// </summary>
        private void FormAPPaymentEdit_Closing(object sender, CancelEventArgs e)
        {
            if (!base.Visible)
            {
                return;
            }
            FormSettings formSettings = new FormSettings(this);
            formSettings.Add(checkEditAfterSave, "Checked");
            formSettings.Save("FormAPPaymentEdit.setting");

            // No dialog result means nothing set one before closing. If the cancel button is
            // showing, its click handles the close and this close is cancelled.
            if (this.DialogResult == DialogResult.None)
            {
                if (sbtnCancel.Visible)
                {
                    sbtnCancel.PerformClick();
                    e.Cancel = true;
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                // The form is really closing here, so the timer is stopped, and in any mode other
                // than View the temporary document is deleted. A data access error is shown but
                // does not stop the close.
                timer1.Enabled = false;
                if (myFormAction != APPaymentFormAction.View)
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

            // OnFormClosed runs only when the close goes ahead.
            if (!e.Cancel)
            {
                FormClosedEventArgs args = new FormClosedEventArgs(myPayment, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                myPayment.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(Object), args.GetType() }, new object[] { this, args });
            }
        }

        private void textEditDocNo_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// Nested calls stack: each DisableColumnChanged needs one EnableColumnChanged before
        /// knock-off column handling resumes. Enable never takes the counter below zero, so an
        /// extra Enable call has no effect.
        /// </summary>
        public void DisableColumnChanged()
        {
            myDisableColumnChangedCounter += 1;
        }

        public void EnableColumnChanged()
        {
            if (myDisableColumnChangedCounter > 0)
            {
                myDisableColumnChangedCounter -= 1;
            }
        }

        public bool IsColumnChangedDisable()
        {
            return (myDisableColumnChangedCounter > 0);
        }

        /// <summary>
        /// Works the same way as the column-changed counter but gates UpdateUnappliedAmt.
        /// </summary>
        public void DisableUpdateUnappliedAmt()
        {
            myDisableUpdateUnappliedAmtCounter += 1;
        }

        public void EnableUpdateUnappliedAmt()
        {
            if (myDisableUpdateUnappliedAmtCounter > 0)
            {
                myDisableUpdateUnappliedAmtCounter -= 1;
            }
        }

        public bool IsUpdateUnappliedAmtDisable()
        {
            return (myDisableUpdateUnappliedAmtCounter > 0);
        }

        /// <summary>
        /// Builds the in-memory knock-off table. OrgOutstanding keeps the starting balance and
        /// Outstanding the balance left after this row's paid and discount amounts, as worked out
        /// in mydtKnockOff_ColumnChanged, which is hooked here.
        /// </summary>
        private void CreateKnockOffTable()
        {
            myKnockOffTable = new DataTable("KnockOff");
            myKnockOffTable.Columns.Add("Type", typeof(string));
            myKnockOffTable.Columns.Add("DocKey", typeof(Int64));
            myKnockOffTable.Columns.Add("DocDate", typeof(DateTime));
            myKnockOffTable.Columns.Add("DocNo", typeof(string));
            myKnockOffTable.Columns.Add("OrgAmt", typeof(Decimal));
            myKnockOffTable.Columns.Add("Outstanding", typeof(Decimal));
            myKnockOffTable.Columns.Add("PaidAmt", typeof(Decimal));
            myKnockOffTable.Columns.Add("OrgOutstanding", typeof(Decimal));
            myKnockOffTable.Columns.Add("DueDate", typeof(DateTime));
            myKnockOffTable.Columns.Add("Select", typeof(Boolean));
            myKnockOffTable.Columns.Add("WithDiscount", typeof(Boolean));
            myKnockOffTable.Columns.Add("DiscountAmt", typeof(Decimal));
            myKnockOffTable.Columns.Add("DiscountDueDate", typeof(DateTime));
            myKnockOffTable.Columns.Add("DiscountPercent", typeof(Decimal));
            myKnockOffTable.Columns.Add("SupplierNo", typeof(string));
            myKnockOffTable.Columns.Add("GainLossDate", typeof(DateTime));
            myKnockOffTable.Columns.Add("BadDebtType", typeof(string));

            myKnockOffTable.ColumnChanged += new DataColumnChangeEventHandler(mydtKnockOff_ColumnChanged);
        }

        /// <summary>
        /// Skipped entirely while suspended; otherwise any column change marks the form modified.
        /// Writing a value back into the row fires this handler again for that column, so a reset
        /// to 0 goes through the normal branch and updates Outstanding, Select and GainLossDate as
        /// well.
        /// </summary>
        private void mydtKnockOff_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
            {
                return;
            }
            myDataModified = true;
            if (e.Column.ColumnName == "PaidAmt")
            {
                // Limit = OrgOutstanding − DiscountAmt, plus the amount and discount this payment
                // already applied to the same document. Example: OrgOutstanding 300, discount 20
                // and a saved amount of 100 give 380; paying 200 leaves Outstanding 180 and ticks
                // Select.
                Decimal outstanding = CYDETOR.Data.Convert.ToDecimal(e.Row["OrgOutstanding"]) - CYDETOR.Data.Convert.ToDecimal(e.Row["DiscountAmt"]);
                DataRow[] rooKnockOff = myPayment.APPaymentKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(e.Row["DocKey"]));
                if (rooKnockOff.Length > 0)
                {
                    outstanding += CYDETOR.Data.Convert.ToDecimal(rooKnockOff[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(rooKnockOff[0]["DiscountAmt"]);
                }
                Decimal amt = CYDETOR.Data.Convert.ToDecimal(e.Row["PaidAmt"]);
                // A negative amount resets to 0 without a message; an amount above the limit
                // resets to 0 with a message.
                if (amt < 0)
                {
                    e.Row["PaidAmt"] = 0;
                }
                else if (amt > outstanding)
                {
                    e.Row["PaidAmt"] = 0;
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_PaymentMoreThanOutstanding));
                }
                else
                {
                    outstanding -= amt;
                    e.Row["Outstanding"] = outstanding;
                    // Select is set before GainLossDate because the GainLossDate branch reads
                    // Select when this write fires the handler again. A zero amount unticks the
                    // row and clears its date.
                    e.Row["Select"] = (amt > 0);
                    if ((bool)e.Row["Select"])
                    {
                        e.Row["GainLossDate"] = SetDefaultKnockOffDate(e.Row["DocDate"]);
                    }
                    else
                    {
                        e.Row["GainLossDate"] = DBNull.Value;
                    }
                }

                UpdateUnappliedAmt();
            }
            else if (e.Column.ColumnName == "DiscountAmt")
            {
                // Mirror of the paid amount check: limit = OrgOutstanding − PaidAmt, plus what
                // this payment already applied to the document.
                Decimal outstanding = CYDETOR.Data.Convert.ToDecimal(e.Row["OrgOutstanding"]) - CYDETOR.Data.Convert.ToDecimal(e.Row["PaidAmt"]);
                DataRow[] rooKnockOff = myPayment.APPaymentKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(e.Row["DocKey"]));
                if (rooKnockOff.Length > 0)
                {
                    outstanding += CYDETOR.Data.Convert.ToDecimal(rooKnockOff[0]["DiscountAmt"]) + CYDETOR.Data.Convert.ToDecimal(rooKnockOff[0]["Amount"]);
                }
                Decimal discountAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["DiscountAmt"]);
                if (discountAmt < 0)
                {
                    e.Row["DiscountAmt"] = 0;
                }
                else if (discountAmt > outstanding)
                {
                    e.Row["DiscountAmt"] = 0;
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_DiscountMoreThanOutstanding));
                }
                else
                {
                    outstanding -= discountAmt;
                    e.Row["Outstanding"] = outstanding;
                }
            }
            else if (e.Column.ColumnName == "GainLossDate")
            {
                // Clearing the date on a selected row resets its paid amount to 0 and locks the
                // date column. Through the re-entry this also unticks the row and clears its date.
                if (((bool)e.Row["Select"]) && (e.Row["GainLossDate"] == DBNull.Value))
                {
                    e.Row["PaidAmt"] = 0;
                    gridColumnGainLossDate.OptionsColumn.AllowEdit = false;
                }
            }

            // Raised for every column change that gets past the suspend check, including
            // re-entrant ones caused by the writes above.
            APPaymentKnockOffColumnChangedEventArgs args = new APPaymentKnockOffColumnChangedEventArgs(e.Column.ColumnName, myPayment, e.Row, myDBSetting);
            myPayment.ScriptObject.RunMethod("OnKnockOffColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Returns today when the UseTodayDate setting is on. Otherwise it takes the later of the
        /// given document date and the payment's DocDate. If that falls on or after the fiscal year
        /// start but before the actual data start date, it is moved forward to the actual data
        /// start date; a date before the fiscal year start is kept.
        /// </summary>
        private DateTime SetDefaultKnockOffDate(object objDocumentDate)
        {
            DateTime defaultKnockOffDate = new DateTime();
            if (myUseTodayDate)
            {
                defaultKnockOffDate = DateTime.Today;
            }
            else
            {
                 DateTime docDate = myPayment.DocDate;
                 DateTime actualDate = TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
                 DateTime fiscalDate = TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;
                 DateTime dtoldefaultKnockOffDate = System.Convert.ToDateTime(objDocumentDate);
                 DateTime dtnewDefaultKnockOffDate = (dtoldefaultKnockOffDate.CompareTo(docDate) > 0) ? dtoldefaultKnockOffDate : docDate;
                 if (dtnewDefaultKnockOffDate.CompareTo(actualDate.Date) < 0 && dtnewDefaultKnockOffDate.CompareTo(fiscalDate.Date) >= 0)
                 {
                     dtnewDefaultKnockOffDate = actualDate.Date;
                 }
                 defaultKnockOffDate = dtnewDefaultKnockOffDate;
            }
            return defaultKnockOffDate;
        }
    }
}
