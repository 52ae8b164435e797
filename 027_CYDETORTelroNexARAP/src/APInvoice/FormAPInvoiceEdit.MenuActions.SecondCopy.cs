/*
 * Menu, button and keyboard handlers for the AP invoice edit form, all acting on the form's shared
 * invoice (myInvoice), database setting (myDBSetting) and form action (myFormAction). Most
 * handlers copy a value from a dialog or control into the invoice and then refresh the related
 * labels or grid columns. Rounding-method menu items act as a single-choice group: each change is
 * confirmed, pushed to the invoice and reflected back onto the other items, and the submenu popup
 * re-syncs them from the invoice. Drill-down handlers open related journal and credit-note
 * documents through DocumentDispatcher. Dispose detaches the form from the module controller
 * before releasing components.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public partial class FormAPInvoiceEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Opens a new invoice form prefilled with this invoice's data, including edits the user
        /// has not yet committed.
        /// </summary>
        private void barButtonItemCopyToNewInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The user needs the right to create AP invoices; without it the handler returns and
            // nothing is copied.
            if (!myInvoice.UserAuthentication.AccessRight.IsAccessible("AP_IV_NEW", true))
            {
                return;
            }
            
            // Pending edits must be committed first: EndCurrentEdit pushes the value being typed
            // in the bound header control into its data source, and UpdateData does the same for
            // the detail grid. Without these two calls, a value still in an editor would be
            // missing from the copied data.
            textEditDocNo.BindingManager.EndCurrentEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            try
            {
                // A fresh entity from the data access layer receives this invoice's data through
                // ImportData. The copy then opens in its own FormAPInvoiceEdit in New mode via
                // ThreadForm, so the current form and its invoice stay as they are.
                APInvoiceEntity newInvoice = APInvoiceDataAccess.Create(myDBSetting).NewAPInvoice();
                newInvoice.ImportData(myInvoice.Data, true);
                new CYDETOR.Application.ThreadForm(typeof(FormAPInvoiceEdit).AssemblyQualifiedName, new object[] { APInvoiceFormAction.New, newInvoice, myDBSetting }).Show();
            }
            catch (Exception ex)
            {
                // Any failure while creating, importing or opening is shown as an error message
                // with no owner window, and the current form is left unchanged.
                CYDETOR.Application.AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Runs each time the submenu opens, so the enabled state always follows the form's current
        /// mode.
        /// </summary>
        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            // Copying from another invoice would overwrite this document's data, so it is turned
            // off while the form is in View mode.
            this.barButtonItemCopyFromOtherInvoice.Enabled = !(this.myFormAction == APInvoiceFormAction.View);
        }

        /// <summary>
        /// Lets the user override the local-currency net total through a modal dialog seeded with
        /// the current value.
        /// </summary>
        private void simpleButtonChangeLocalNetTotal_Click(object sender, EventArgs e)
        {
            using (FormSetLocalNetTotal frm = new FormSetLocalNetTotal(this.myDBSetting))
            {
                frm.LocalNetTotal = this.myInvoice.LocalNetTotal;
                // The invoice is written only when the dialog is confirmed and the value actually
                // differs; cancelling, or confirming the same amount, leaves the invoice
                // untouched.
                if (frm.ShowDialog() == DialogResult.OK && frm.LocalNetTotal != this.myInvoice.LocalNetTotal)
                {
                    this.myInvoice.LocalNetTotal = frm.LocalNetTotal;
                }
            }
        }

        /// <summary>
        /// A different document-number format changes the text the caption is built from, so the
        /// caption is rebuilt.
        /// </summary>
        private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// Gives the document-number box a keyboard route into the number-format dropdown.
        /// </summary>
        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Either Ctrl+Down or F4 opens the dropdown, the usual keys for opening a combo-style
            // editor.
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                // When the format lookup is hidden the key is left alone, so the text box handles
                // it in its normal way.
                if (lookUpEditDocNoFormat.Visible)
                {
                    lookUpEditDocNoFormat.ShowPopup();
                    lookUpEditDocNoFormat.Focus();
                    // Marking the key handled stops the document-number box from also processing
                    // it after focus has moved to the lookup.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The check box drives the invoice's tax-inclusive flag directly, with no confirmation
        /// step.
        /// </summary>
        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            this.myInvoice.InclusiveTax = ckEdtInclusiveTax.Checked;
        }

        /// <summary>
        /// Shows a tax summary built from the invoice header and detail tables, with the caller
        /// identified as an AP invoice.
        /// </summary>
        private void barBtnShowTaxSummary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Tax.FormTaxSummary.ShowTaxSummary(
                this,
                this.myDBSetting,
                this.myInvoice.APInvoiceTable,
                this.myInvoice.APInvoiceDTLTable,
                null,
                CYDETOR.TelroNex.Common.TaxSummaryCallerType.APInvoice);
        }

        /// <summary>
        /// Makes the six rounding-method check items behave as one exclusive choice. A newly
        /// checked method needs the user's confirmation before it is stored on the invoice.
        /// </summary>
        private void barChkItmCalcFormat_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The clicked item arrives through the event args, and the same handler is attached to
            // all six items.
            DevExpress.XtraBars.BarCheckItem barItem = (DevExpress.XtraBars.BarCheckItem)e.Item;

            // The handler is detached from every item before it changes any Checked value below.
            // Otherwise those changes could re-enter this handler part-way through. It is attached
            // again at the end of the method.
            this.barChkItmOldARAPDocumentRounding.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver1.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver2.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver3.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver1.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver2.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);

            // Items may be re-enabled only when the database registry allows changing the rounding
            // method and the form is not in View mode. For example, if the registry allows it but
            // the form is in View mode, allowChange is false and every item cleared below stays
            // disabled.
            bool allowChange = CYDETOR.Data.DBRegistry.Create(this.myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod()) && this.myFormAction != APInvoiceFormAction.View;

            // Unchecking an item changes nothing here; only the Enabled refresh at the end applies
            // to it.
            if (barItem.Checked)
            {
                if (barItem == this.barChkItmOldARAPDocumentRounding)
                {
                    // Each branch follows the same pattern. If the item already matches the
                    // invoice's method, nothing happens. Otherwise, after the user confirms, the
                    // other five items are cleared and their enabled state set from allowChange,
                    // and then the invoice method is set.
                    if (this.myInvoice.RoundingMethod != CYDETOR.TelroNex.Document.DocumentRoundingMethod.OldARAPRoundingMethod)
                    {
                        // The old-ARAP and whole-document version 1 choices use their own
                        // confirmation texts; the other four share a generic message that takes
                        // the method's localized name.
                        if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToOldARAPRoundingMethod, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.Document.DocumentRoundingMethod.OldARAPRoundingMethod))))
                        {
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = allowChange;
                            this.myInvoice.RoundingMethod = CYDETOR.TelroNex.Document.DocumentRoundingMethod.OldARAPRoundingMethod;
                        }
                        else
                        {
                            // A declined confirmation rolls the check back, so the menu keeps
                            // matching the invoice's unchanged method.
                            barItem.Checked = false;
                        }
                    }
                }
                else if (barItem == this.barChkItmWholeDocument_Ver1)
                {
                    if (this.myInvoice.RoundingMethod != CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer1)
                    {
                        if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer1))))
                        {
                            this.barChkItmOldARAPDocumentRounding.Checked = false;
                            this.barChkItmOldARAPDocumentRounding.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = allowChange;
                            this.myInvoice.RoundingMethod = CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer1;
                        }
                        else
                        {
                            barItem.Checked = false;
                        }
                    }
                }
                else if (barItem == this.barChkItmWholeDocument_Ver2)
                {
                    if (this.myInvoice.RoundingMethod != CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer2)
                    {
                        if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer2))))
                        {
                            this.barChkItmOldARAPDocumentRounding.Checked = false;
                            this.barChkItmOldARAPDocumentRounding.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = allowChange;
                            this.myInvoice.RoundingMethod = CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer2;
                        }
                        else
                        {
                            barItem.Checked = false;
                        }
                    }
                }
                else if (barItem == this.barChkItmWholeDocument_Ver3)
                {
                    if (this.myInvoice.RoundingMethod != CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer3)
                    {
                        if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer3))))
                        {
                            this.barChkItmOldARAPDocumentRounding.Checked = false;
                            this.barChkItmOldARAPDocumentRounding.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = allowChange;
                            this.myInvoice.RoundingMethod = CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer3;
                        }
                        else
                        {
                            barItem.Checked = false;
                        }
                    }
                }
                else if (barItem == this.barChkItmLineByLine_Ver1)
                {
                    if (this.myInvoice.RoundingMethod != CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineVer1)
                    {
                        if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineVer1))))
                        {
                            this.barChkItmOldARAPDocumentRounding.Checked = false;
                            this.barChkItmOldARAPDocumentRounding.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = allowChange;
                            this.myInvoice.RoundingMethod = CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineVer1;
                        }
                        else
                        {
                            barItem.Checked = false;
                        }
                    }
                }
                else if (barItem == this.barChkItmLineByLine_Ver2)
                {
                    if (this.myInvoice.RoundingMethod != CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineVer2)
                    {
                        if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineVer2))))
                        {
                            this.barChkItmOldARAPDocumentRounding.Checked = false;
                            this.barChkItmOldARAPDocumentRounding.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = allowChange;
                            this.myInvoice.RoundingMethod = CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineVer2;
                        }
                        else
                        {
                            barItem.Checked = false;
                        }
                    }
                }
            }

            // A checked item is disabled, so the user cannot uncheck the active method and leave
            // none selected. An unchecked item is enabled only when allowChange is true. For
            // example, a declined change leaves barItem unchecked, so it becomes enabled again
            // when allowChange is true.
            barItem.Enabled = !barItem.Checked && allowChange;

            // The handler is attached again to all six items, matching the six detach calls above.
            this.barChkItmOldARAPDocumentRounding.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
        }

        /// <summary>
        /// The menu item ignores whether the dialog was confirmed; the bool result is for other
        /// callers.
        /// </summary>
        private void iSetTaxDate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetTaxDateForm();
        }

        /// <summary>
        /// Edits the invoice tax date in a dialog seeded with the document date and the current tax
        /// date. Returns true only when the dialog is confirmed, and false when it is cancelled.
        /// </summary>
        private bool SetTaxDateForm()
        {
            using (CYDETOR.TelroNex.CommonForms.FormSetTaxDate frm = new CYDETOR.TelroNex.CommonForms.FormSetTaxDate(myDBSetting, myInvoice.DocDate))
            {
                frm.TaxDate = this.myInvoice.TaxDate;
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    this.myInvoice.TaxDate = frm.TaxDate;
                    // The new tax date can change whether the invoice may run tax types, so the
                    // tax-type column's editability is worked out again. The column is editable
                    // only when the invoice allows it and the user holds the below-lines tax-type
                    // right.
                    bool isAccessible = this.myInvoice.UserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.BelowLinesRightTaxType.ToString());
                    this.gridColumnTaxType.OptionsColumn.AllowEdit = this.myInvoice.IsAllowRunTaxType && isAccessible;

                    // The label text combines the registry's tax-type display name with the date.
                    string taxDisplayName = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                    // A cleared (null) tax date hides the label instead of showing stale text.
                    lblTaxDateDisplay.Visible = myInvoice.TaxDate.HasValue;
                    // The date is formatted as two-digit day, two-digit month and four-digit year
                    // separated by slashes, using the invariant culture so the separator does not
                    // depend on the user's regional settings.
                    if (myInvoice.TaxDate.HasValue) { lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxDisplayName, myInvoice.TaxDate.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)); }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Re-syncs the rounding check items from the invoice each time the submenu opens, so the
        /// checked item always shows the stored method.
        /// </summary>
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
        {
            // Each item is checked exactly when it matches the invoice's method, so at most one
            // item ends up checked. The values match what is already stored, so the change handler
            // finds no method to confirm for them.
            this.barChkItmOldARAPDocumentRounding.Checked = (this.myInvoice.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.OldARAPRoundingMethod);
            this.barChkItmWholeDocument_Ver1.Checked = (this.myInvoice.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer1);
            this.barChkItmWholeDocument_Ver2.Checked = (this.myInvoice.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer2);
            this.barChkItmWholeDocument_Ver3.Checked = (this.myInvoice.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentVer3);
            this.barChkItmLineByLine_Ver1.Checked = (this.myInvoice.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineVer1);
            this.barChkItmLineByLine_Ver2.Checked = (this.myInvoice.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineVer2);
        }

        /// <summary>
        /// Opens the journal entry linked to this invoice's bad-debt record.
        /// </summary>
        private void sbtnViewBadDebtJESource_Click(object sender, EventArgs e)
        {
            // With no invoice loaded there is no bad-debt record to read, so the click does
            // nothing.
            if (this.myInvoice == null) { return; }

            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(this.myDBSetting, "JE", this.myInvoice.APBadDebtEntity.JEDocKey);
        }

        /// <summary>
        /// Opens the credit note behind the bad-debt record; which key is used depends on the
        /// bad-debt type.
        /// </summary>
        private void sbtnViewBadDebtAPCNSource_Click(object sender, EventArgs e)
        {
            if (this.myInvoice == null) { return; }

            // A plain BD record opens the credit note stored in BDCNDocKey, and a BDWithBDR record
            // opens the one in BDWithBDRCNDocKey. Any other type opens nothing.
            if (this.myInvoice.APBadDebtEntity.BadDebtType == APBadDebt.APBadDebtType.BD)
            {
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(this.myDBSetting, "PC", this.myInvoice.APBadDebtEntity.BDCNDocKey);
            }
            else if (this.myInvoice.APBadDebtEntity.BadDebtType == APBadDebt.APBadDebtType.BDWithBDR)
            {
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(this.myDBSetting, "PC", this.myInvoice.APBadDebtEntity.BDWithBDRCNDocKey);
            }
        }

        /// <summary>
        /// Drills down from a row of the bad-debt recovery grid to its source document.
        /// </summary>
        private void gvBadDebtRecovery_DoubleClick(object sender, EventArgs e)
        {
            // Only a double-click made with the left mouse button, as tracked by the form's
            // mouse-down helper, leads to a drill-down.
            if (!this.myMouseDownHelper.IsLeftMouseDown) { return; }

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender);
            // Clicks on headers, empty space or other non-row areas are ignored.
            if (gridHitInfo.InRow)
            {
                // Drill-down requires the system drill-down right; without it the double-click
                // does nothing.
                if (this.myInvoice.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    // The row is read from the focused handle, which the click has just moved to
                    // the clicked row.
                    DataRow dr = this.gvBadDebtRecovery.GetDataRow(this.gvBadDebtRecovery.FocusedRowHandle);
                    if (dr != null)
                    {
                        // The column decides the target. A double-click on the recovery-number
                        // column opens that recovery's journal entry. Any other column opens the
                        // document whose type and key are stored in the row's Type and DocKey
                        // fields.
                        if (this.gvBadDebtRecovery.FocusedColumn == this.gridColumnBadDebtRecoveryNo)
                        {
                            this.GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(dr["BadDebtRecoveryDocKey"]));
                        }
                        else
                        {
                            this.GoToDocument(dr["Type"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// All drill-downs from the recovery grid pass through this single point to
        /// DocumentDispatcher.
        /// </summary>
        private void GoToDocument(string sourceType, long sourceKey)
        {
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(this.myDBSetting, sourceType, sourceKey);
        }

        /// <summary>
        /// Scales a design-time X coordinate by the ratio of AutoScaleDimensions.Width to 96,
        /// rounding to the nearest integer. For example, with a width of 120 and x = 100, 120 * 100
        /// / 96 = 125.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x / 96));
        }

        /// <summary>
        /// Same scaling as CalcNewX, using the height. For example, with a height of 144 and y =
        /// 40, 144 * 40 / 96 = 60.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96));
        }

        /// <summary>
        /// As with the tax date, the menu item ignores the dialog's result.
        /// </summary>
        private void iSetDocDate2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetDocDate2Form();
        }

        /// <summary>
        /// Edits the invoice's second document date in a dialog seeded with the document date.
        /// Returns true on confirmation and false on cancel.
        /// </summary>
        private bool SetDocDate2Form()
        {
            using (CYDETOR.TelroNex.CommonForms.FormSetDocDate2 frm = new CYDETOR.TelroNex.CommonForms.FormSetDocDate2(myDBSetting, myInvoice.DocDate))
            {
                frm.DocDate2 = this.myInvoice.DocDate2;
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    this.myInvoice.DocDate2 = frm.DocDate2;
                    // A null second date hides its label. A set date is shown in the same
                    // invariant day/month/year format as the tax date.
                    lblDocDate2Display.Visible = myInvoice.DocDate2.HasValue;
                    if (myInvoice.DocDate2.HasValue) { lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, myInvoice.DocDate2.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)); }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes the module listener before disposing the components, so the module controller no
        /// longer calls back into this form once it is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The listener exists only if one was registered, so a null delegate skips the
                // removal.
                if (this.myModuleDelegate != null)
                {
                    CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
