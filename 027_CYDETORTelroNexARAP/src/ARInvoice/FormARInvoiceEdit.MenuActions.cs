/*
 * Handles the AR invoice edit form's menu items, buttons and grid events, reading and writing the
 * shared myInvoice entity with myDBSetting and gating actions on myFormAction and the user's
 * access rights. Copying builds a new invoice entity from the current data and opens it in a
 * separate form in New mode. The six rounding-method check items act as one exclusive group: a
 * shared handler confirms each switch, unchecks the others and sets the invoice's RoundingMethod,
 * and the submenu popup re-syncs the items from the invoice. Other handlers set tax date, tax
 * document number and local net total through dialogs, open bad-debt source documents, and remove
 * the module listener when the form is disposed.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public partial class FormARInvoiceEdit : DevExpress.XtraEditors.XtraForm
    {
        // Event handler(s)
        private void barButtonItemCopyToNewInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Copying needs the right to create a new AR invoice; without it the handler returns
            // before any edit is committed or anything is copied.
            if (!this.myInvoice.UserAuthentication.AccessRight.IsAccessible("AR_IV_NEW", true)) return;

            // Ending all current edit
            this.textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(this.gridView1);

            // Doing copy process
            try
            {
                // Despite its name, this variable holds a fresh AR invoice entity, which then
                // takes a copy of the current invoice's data.
                ARInvoiceEntity warehouseTransfer = ARInvoiceDataAccess.Create(this.myDBSetting).NewARInvoice();
                warehouseTransfer.ImportData(this.myInvoice.Data, true);

                // The copy opens in a separate form of this same type in New mode and gets the
                // same database setting, while this form stays open with its own invoice
                // unchanged.
                new ThreadForm(typeof(FormARInvoiceEdit).AssemblyQualifiedName, new object[] { ARInvoiceFormAction.New, warehouseTransfer, this.myDBSetting }).Show();
            }
            catch (Exception exc)
            {
                // Any failure while creating, importing or opening the copy ends here and is shown
                // as an error message with no owner window.
                AppMessage.ShowErrorMessage(null, exc.Message);
            }
            
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            // Enabled is worked out again each time the submenu opens, so copying from another
            // invoice is offered only while this form is not in View mode.
            this.barButtonItemCopyFromOtherInvoice.Enabled = (this.myFormAction != ARInvoiceFormAction.View);
        }

        private void simpleButtonChangeLocalNetTotal_Click(object sender, EventArgs e)
        {
            // The dialog starts with the invoice's current local net total and is disposed when
            // the block ends, whether the user confirms or cancels.
            using (FormSetLocalNetTotal form = new FormSetLocalNetTotal(this.myDBSetting))
            {
                form.LocalNetTotal = this.myInvoice.LocalNetTotal;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The total is written back only on OK and only when it differs, so the
                    // invoice setter is not called when the user confirms an unchanged value.
                    if (form.LocalNetTotal != this.myInvoice.LocalNetTotal) this.myInvoice.LocalNetTotal = form.LocalNetTotal;
                }
            }
        }

        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 in the document-number box opens the number-format lookup, but only
            // while that lookup is visible; otherwise the key goes through as normal.
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (this.lookUpEditDocNoFormat.Visible)
                {
                    this.lookUpEditDocNoFormat.ShowPopup();
                    this.lookUpEditDocNoFormat.Focus();
                    // Marking the key handled stops the document-number editor from also acting on
                    // the same keystroke.
                    e.Handled = true;
                }
            }
        }

        private void lookUpEdit_TaxDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            // The chosen format's display text replaces the tax document number, and that change
            // in turn raises textEditTaxDocNo_EditValueChanged, which refreshes its tooltip.
            this.textEditTaxDocNo.Text = this.lookUpEdit_TaxDocNoFormat.Text;
        }

        private void textEditTaxDocNo_EditValueChanged(object sender, EventArgs e)
        {
            SetTaxDocNoToolTip();
        }

        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox writes straight to the invoice on every toggle, without a confirmation.
            this.myInvoice.InclusiveTax = ckEdtInclusiveTax.Checked;
        }

        private void barBtnShowTaxSummary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The summary is built from the invoice's header and detail tables, with null passed
            // for the fourth argument.
            FormTaxSummary.ShowTaxSummary(this, myDBSetting, myInvoice.ARInvoiceTable, myInvoice.ARInvoiceDTLTable, null, TaxSummaryCallerType.ARAP);
        }

        private void barChkItmCalcFormat_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // One handler serves all six rounding check items, and e.Item tells which of them
            // changed.
            BarCheckItem item = (BarCheckItem)e.Item;

            // Detach the handler from every item first, because the branches below set Checked on
            // the other items, and that must not re-enter this method; it is attached again at the
            // end.
            barChkItmOldARAPDocumentRounding.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
            barChkItmWholeDocument_Ver1.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
            barChkItmWholeDocument_Ver2.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
            barChkItmWholeDocument_Ver3.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
            barChkItmLineByLine_Ver1.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
            barChkItmLineByLine_Ver2.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;

            // Items stay enabled only when the registry allows changing the rounding method and
            // the form is not in View mode.
            bool allowChange = DBRegistry.Create(this.myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod()) &&
                this.myFormAction != ARInvoiceFormAction.View;            

            // Only checking an item acts on the invoice; unchecking one leaves RoundingMethod as
            // it is and only updates that item's Enabled state below.
            if (item.Checked)
            {
                if (item == this.barChkItmOldARAPDocumentRounding) // Old ARAP Document Rounding
                {
                    // If the invoice already uses this method, nothing is asked or changed, and
                    // the item is simply disabled at the end.
                    if (this.myInvoice.RoundingMethod != DocumentRoundingMethod.OldARAPDocumentRounding)
                    {
                        // Old ARAP rounding and Whole Document Version 1 each have their own
                        // confirmation text, while the other four methods share
                        // ConfirmMsg_ChangeRoundingMethod with the method's localized name filled
                        // in.
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToOldARAPRoundingMethod, Localizer.GetString(DocumentRoundingMethod.OldARAPDocumentRounding))))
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
                                                                                   
                            // The invoice's method is set only after the other items are cleared,
                            // so on confirm exactly one item stays checked.
                            this.myInvoice.RoundingMethod = DocumentRoundingMethod.OldARAPDocumentRounding;
                        }
                        else
                        {
                            // On decline the click is undone; because the handler is detached,
                            // this does not raise a second confirmation.
                            item.Checked = false;
                        }
                    }
                }
                else if (item == this.barChkItmWholeDocument_Ver1) // Whole Document - Version 1
                {
                    if (this.myInvoice.RoundingMethod != DocumentRoundingMethod.WholeDocumentVersion1)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1, Localizer.GetString(DocumentRoundingMethod.WholeDocumentVersion1))))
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
                                                       
                            this.myInvoice.RoundingMethod = DocumentRoundingMethod.WholeDocumentVersion1;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == this.barChkItmWholeDocument_Ver2)// Whole Document - Version 2
                {
                    if (this.myInvoice.RoundingMethod != DocumentRoundingMethod.WholeDocumentVersion2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.WholeDocumentVersion2))))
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

                            this.myInvoice.RoundingMethod = DocumentRoundingMethod.WholeDocumentVersion2;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == this.barChkItmWholeDocument_Ver3)// Whole Document - Version 3
                {
                    if (this.myInvoice.RoundingMethod != DocumentRoundingMethod.WholeDocumentVersion3)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.WholeDocumentVersion3))))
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

                            this.myInvoice.RoundingMethod = DocumentRoundingMethod.WholeDocumentVersion3;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == this.barChkItmLineByLine_Ver1) // Line By Line - Version 1
                {
                    if (this.myInvoice.RoundingMethod != DocumentRoundingMethod.LineByLineVersion1)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.LineByLineVersion1))))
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

                            this.myInvoice.RoundingMethod = DocumentRoundingMethod.LineByLineVersion1;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == this.barChkItmLineByLine_Ver2) // Line By Line - Version 2
                {
                    if (this.myInvoice.RoundingMethod != DocumentRoundingMethod.LineByLineVersion2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.LineByLineVersion2))))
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

                            this.myInvoice.RoundingMethod = DocumentRoundingMethod.LineByLineVersion2;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
            }
            // A checked item ends disabled, so the current method cannot be unchecked directly,
            // while an unchecked or declined item is enabled only if allowChange holds. For
            // example, confirming Line By Line Version 2 leaves it checked and disabled, and every
            // other item unchecked with Enabled equal to allowChange.
            item.Enabled = !item.Checked & allowChange;
            // Attach the shared handler to all six items again so the next user click is handled.
            this.barChkItmOldARAPDocumentRounding.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
            this.barChkItmWholeDocument_Ver1.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
            this.barChkItmWholeDocument_Ver2.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
            this.barChkItmWholeDocument_Ver3.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
            this.barChkItmLineByLine_Ver1.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
            this.barChkItmLineByLine_Ver2.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
        }

        private void iSetTaxDate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The true or false result of the dialog is not used by this menu item.
            this.SetTaxDateForm();
        }

        /// <summary>
        /// Returns true only when the user confirms the tax-date dialog; cancelling returns false
        /// and leaves the invoice, the tax-type column and the label as they were.
        /// </summary>
        private bool SetTaxDateForm()
        {
            // The dialog gets the document date and starts with the current tax date.
            using (FormSetTaxDate form = new FormSetTaxDate(this.myDBSetting, this.myInvoice.DocDate))
            {
                form.TaxDate = this.myInvoice.TaxDate;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.myInvoice.TaxDate = form.TaxDate;
                    //TaxType Control
                    bool allowRuteaskPermit = this.myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.ARInv_AllowSetTaxType.ToString());
                    this.gridColumnTaxType.OptionsColumn.AllowEdit = this.myInvoice.IsAllowRunTaxType && allowRuteaskPermit;

                    // The tax-type display name from the registry is used as a label prefix in the
                    // tax-date text below.
                    string taxTypeName = DBRegistry.Create(this.myDBSetting).GetString(new TaxTypeDisplayName());
                    // A null tax date hides the label. Otherwise the label shows the date as
                    // day/month/year, formatted with the invariant culture so it does not depend
                    // on the user's regional settings.
                    this.lblTaxDateDisplay.Visible = (this.myInvoice.TaxDate != null);
                    if (this.myInvoice.TaxDate != null)
                    {
                        this.lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeName, ((DateTime)this.myInvoice.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    }
                    return true;
                }
            }
            return false;
        }

        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
        {
            // The check states are refreshed from the invoice each time the submenu opens, so the
            // item that is checked always matches the current RoundingMethod. If the method is
            // none of these six, no item is checked.
            this.barChkItmOldARAPDocumentRounding.Checked = (this.myInvoice.RoundingMethod == DocumentRoundingMethod.OldARAPDocumentRounding);
            this.barChkItmWholeDocument_Ver1.Checked = (this.myInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocumentVersion1);
            this.barChkItmWholeDocument_Ver2.Checked = (this.myInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocumentVersion2);
            this.barChkItmWholeDocument_Ver3.Checked = (this.myInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocumentVersion3);
            this.barChkItmLineByLine_Ver1.Checked = (this.myInvoice.RoundingMethod == DocumentRoundingMethod.LineByLineVersion1);
            this.barChkItmLineByLine_Ver2.Checked = (this.myInvoice.RoundingMethod == DocumentRoundingMethod.LineByLineVersion2);
        }

        private void sbtnViewBadDebtJESource_Click(object sender, EventArgs e)
        {
            // Only the invoice is tested for null here; ARBadDebtEntity is used as it is.
            if (this.myInvoice == null) return;
            // The bad-debt journal entry key is converted to a long and opened as a journal entry.
            DocumentDispatcher.Open(this.myDBSetting, DocumentType.JournalEntry, CYDETOR.Data.Convert.ToInt64(this.myInvoice.ARBadDebtEntity.JEDocKey));
        }

        private void sbtnViewBadDebtARCNSource_Click(object sender, EventArgs e)
        {
            if (this.myInvoice == null) return;
            // Which credit note to open depends on the bad-debt type, and each type uses its own
            // key field. Any type other than these two opens nothing.
            if (this.myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebtType.BD)
            {
                DocumentDispatcher.Open(this.myDBSetting, DocumentType.ARCN, CYDETOR.Data.Convert.ToInt64(this.myInvoice.ARBadDebtEntity.BDCNDocKey));
            }
            else if (this.myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebtType.BDWithBDR)
            {
                DocumentDispatcher.Open(this.myDBSetting, DocumentType.ARCN, CYDETOR.Data.Convert.ToInt64(this.myInvoice.ARBadDebtEntity.BDWithBDRCNDocKey));
            }
        }

        private void gvBadDebtRecovery_DoubleClick(object sender, EventArgs e)
        {
            // Double clicks that did not start with a left mouse press are ignored.
            if (!this.myMouseDownHelper.IsLeftMouseDown) return;
            GridView view = (GridView)sender;
            // Only double clicks on a data row count, not those on headers or on empty grid space.
            if (GridViewUtils.GetGridHitInfo(view).InRow)
            {
                // Opening linked documents needs the drill-down right; without it the click is
                // dropped with no message.
                if (!this.myInvoice.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {                    
                    return; 
                }

                // The focused row is used, not the row under the cursor, so the target is the row
                // the double click has just focused.
                System.Data.DataRow dr = this.gvBadDebtRecovery.GetDataRow(this.gvBadDebtRecovery.FocusedRowHandle);
                if (dr != null)
                {
                    // A double click in the recovery-number column opens that recovery's journal
                    // entry, and a double click in any other column opens the row's source
                    // document from its Type and DocKey.
                    if (this.gvBadDebtRecovery.FocusedColumn == this.gridColumnBadDebtRecoveryNo)
                    {
                        this.GoToDocument(DocumentType.JournalEntry, (long)CYDETOR.Data.Convert.ToInt64(dr["BadDebtRecoveryDocKey"]));
                    }
                    else
                    {
                        this.GoToDocument(dr["Type"].ToString(), (long)CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    }
                }
            }
        }

        /// <summary>
        /// Passes a document type given as a string straight to the dispatcher, so a row's Type
        /// text decides which kind of document opens.
        /// </summary>
        private void GoToDocument(string sourceType, long sourceKey)
        {
            DocumentDispatcher.Open(this.myDBSetting, sourceType, sourceKey);
        }

        private int CalcNewX(int x)
        {
            // Scales a 96-DPI design value by the form's AutoScaleDimensions width and rounds it.
            // For example, with a width of 120, x = 80 gives 80 × 120 / 96 = 100.
            return CYDETOR.Data.Convert.ToInt32(Math.Round((x * this.AutoScaleDimensions.Width / 96f)));
        }

        private int CalcNewY(int y)
        {
            // Same scaling for vertical values using AutoScaleDimensions height. For example, with
            // a height of 120, y = 40 gives 40 × 120 / 96 = 50.
            return CYDETOR.Data.Convert.ToInt32(Math.Round((y * this.AutoScaleDimensions.Height / 96f)));
        }

        // (END)Event Handler(s)

        // Protected method(s)
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The module-change listener is removed from the shared module controller, so that
                // controller no longer calls back into this form after it has been disposed.
                if (this.myModuleDelegate != null) ModuleControl.GetOrCreate(this.myDBSetting)
                    .ModuleController.RemoveListener(this.myModuleDelegate);

                // Frees the designer's components container, which holds the form's non-control
                // components.
                if (components != null) components.Dispose();               
            }
            // The base form disposes its controls, and it is called in both the disposing and the
            // non-disposing case.
            base.Dispose(disposing);
        }
    }
}
