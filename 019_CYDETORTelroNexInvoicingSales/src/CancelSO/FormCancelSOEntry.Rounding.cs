/*
 * Keeps the cancel-sales-order form's rounding-method menu and the document's RoundingMethod in
 * step, and releases the form's resources on disposal. Five check items act as one radio group: a
 * single shared handler asks for confirmation before switching the document's method, unchecks the
 * other four and disables the active choice. The submenu's popup handler re-derives every check
 * mark from myCancelSO.RoundingMethod, so the menu reflects the document even if the method was
 * set elsewhere. Dispose unlinks lookup edits at most once before the usual component cleanup.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO {
    public partial class FormCancelSOEntry : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Shared by all five rounding check items; e.Item is the item that changed. It only writes
        /// myCancelSO.RoundingMethod after the user confirms a method that differs from the current
        /// one; otherwise it undoes or keeps the check state.
        /// </summary>
        private void barChkItmCalcFormat_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            DevExpress.XtraBars.BarCheckItem item = (DevExpress.XtraBars.BarCheckItem)e.Item;

            // The handler detaches itself from every item first, because it sets Checked on the
            // other items below; without this those assignments could re-enter the handler while
            // this change is still being processed. It is reattached at the end, so nothing in
            // between may return early.
            barChkItmWholeDocument_Ver1.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
            barChkItmWholeDocument_Ver2.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
            barChkItmWholeDocument_Ver3.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
            barChkItmLineByLine_Ver1.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
            barChkItmLineByLine_Ver2.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;

            // Switching is allowed only if the AllowChangeDocumentRoundingMethod registry setting
            // is on and the document is not opened for viewing; this flag decides whether the
            // unchecked items stay clickable.
            bool allowChangeDocumentRoundingMethod = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            allowChangeDocumentRoundingMethod = (allowChangeDocumentRoundingMethod && myCancelSO.Action != CYDETOR.TelroNex.Invoicing.Action.View);

            // When the item was unchecked, nothing in this block runs and only its Enabled state
            // is recomputed below.
            if (item.Checked) {
                if (item == barChkItmWholeDocument_Ver1) {
                    // Rechecking the method the document already uses skips the prompt and changes
                    // nothing.
                    if (myCancelSO.RoundingMethod != CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver1) {
                        // Only this branch uses the
                        // ConfirmChangeDocumentRoundingMethodToWholeDocument message; the other
                        // four use ConfirmChangeDocumentRoundingMethod. Both are given the
                        // localized name of the target method.
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConfirmChangeDocumentRoundingMethodToWholeDocument, Localizer.GetString(CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver1)))) {
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocumentRoundingMethod;

                            // The document is updated only after the other four items are cleared,
                            // leaving exactly one check mark for the chosen method.
                            myCancelSO.RoundingMethod = CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver1;
                        }
                        else
                            item.Checked = false;
                    }
                }
                else if (item == barChkItmWholeDocument_Ver2) {
                    if (myCancelSO.RoundingMethod != CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver2) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConfirmChangeDocumentRoundingMethod, Localizer.GetString(CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver2)))) {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocumentRoundingMethod;

                            myCancelSO.RoundingMethod = CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver2;
                        }
                        else
                            item.Checked = false;
                    }
                }
                else if (item == barChkItmWholeDocument_Ver3) {
                    // The Ver3 menu item stands for
                    // DocumentRoundingMethod.WholeDocumentRounding_Ver4, here and in the popup
                    // handler, so the enum value and the item name differ.
                    if (myCancelSO.RoundingMethod != CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver4) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConfirmChangeDocumentRoundingMethod, Localizer.GetString(CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver4)))) {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocumentRoundingMethod;

                            myCancelSO.RoundingMethod = CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver4;
                        }
                        else
                            item.Checked = false;
                    }
                }
                else if (item == barChkItmLineByLine_Ver1) {
                    // For example, if the document uses WholeDocumentRounding_Ver1 and the user
                    // checks this item and confirms, the four other items are unchecked, the
                    // method becomes LineByLineRounding_Ver1, and this item ends up disabled
                    // below. If the user declines, the item is unchecked again and the method
                    // stays WholeDocumentRounding_Ver1.
                    if (myCancelSO.RoundingMethod != CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineRounding_Ver1) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConfirmChangeDocumentRoundingMethod, Localizer.GetString(CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineRounding_Ver1)))) {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocumentRoundingMethod;

                            myCancelSO.RoundingMethod = CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineRounding_Ver1;
                        }
                        else
                            item.Checked = false;
                    }
                }
                else if (item == barChkItmLineByLine_Ver2) {
                    if (myCancelSO.RoundingMethod != CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineRounding_Ver2) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConfirmChangeDocumentRoundingMethod, Localizer.GetString(CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineRounding_Ver2)))) {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocumentRoundingMethod;

                            myCancelSO.RoundingMethod = CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineRounding_Ver2;
                        }
                        else
                            item.Checked = false;
                    }
                }
            }

            // The checked item is disabled so the active method cannot be cleared by clicking it
            // again. An unchecked or declined item is enabled only when changes are allowed.
            item.Enabled = (!item.Checked && allowChangeDocumentRoundingMethod);

            // Reattach the handler to all five items, matching the five removals at the start.
            barChkItmWholeDocument_Ver1.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
            barChkItmWholeDocument_Ver2.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
            barChkItmWholeDocument_Ver3.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
            barChkItmLineByLine_Ver1.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
            barChkItmLineByLine_Ver2.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
        }

        /// <summary>
        /// Runs each time the rounding submenu opens and sets each item's check from the document's
        /// current method. At most one item can end up checked, and none if the method is not one
        /// of the five values listed.
        /// </summary>
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e) {
            barChkItmWholeDocument_Ver1.Checked = (myCancelSO.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver1);
            barChkItmWholeDocument_Ver2.Checked = (myCancelSO.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver2);
            barChkItmWholeDocument_Ver3.Checked = (myCancelSO.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.WholeDocumentRounding_Ver4);
            barChkItmLineByLine_Ver1.Checked = (myCancelSO.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineRounding_Ver1);
            barChkItmLineByLine_Ver2.Checked = (myCancelSO.RoundingMethod == CYDETOR.TelroNex.Document.DocumentRoundingMethod.LineByLineRounding_Ver2);
        }

        protected override void Dispose(bool disposing) {
            // The flag ensures UnlinkLookupEdit runs only once, even if Dispose is called more
            // than once.
            if (!myHasUnlinkLookupEditEventHandlers) {
                this.UnlinkLookupEdit();
                myHasUnlinkLookupEditEventHandlers = true;
            }

            // Designer components are disposed only on an explicit Dispose call (disposing is
            // true) and only when the container was created.
            if (disposing && (components != null))
                components.Dispose();

            // Base disposal comes last, after the lookup edits have been unlinked and the
            // components released.
            base.Dispose(disposing);
        }
    }
}
