/*
 * Keeps the goods received note's detail grid footer totals, reacts to the inclusive-tax check
 * box, lets the user pick the document rounding method from five bar check items, and releases the
 * form's resources. The summary handler stores running totals in form fields through the grid's
 * Start, Calculate and Finalize phases, leaves out rows whose DtlType is "S", and formats the
 * result with myDecimalSetting. The rounding handler makes the five check items act as one choice
 * and writes that choice to myGoodsReceivedNote.RoundingMethod. While it works it detaches itself
 * from all five items, then attaches itself again. The submenu popup sets the checks again from
 * the document each time it opens, and Dispose unlinks the lookup edits only once.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.RegistryID.Misc;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    public partial class FormGoodsReceivedNoteEntry : DevExpress.XtraEditors.XtraForm
    {
        #region " Overrided BaseEntryForm Method "
        /// <summary>
        /// The grid calls this for each custom summary: once with Start, once with Calculate for
        /// each row, and once with Finalize. Each running total lives in a myTotalOf field of the
        /// form, so it stays between those calls. In every phase the handler matches on FieldName
        /// and returns after the first match. A summary whose FieldName is none of the twelve
        /// listed falls through every test and gets no TotalValue here.
        /// </summary>
        private void gvDetail_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            GridSummaryItem totalSummary = (GridSummaryItem)e.Item;
            // An explicit cast of null gives null, so a summary event without an item ends here
            // before any total is touched.
            if (totalSummary == null) return;
            GridView view = (GridView)sender;
            if (e.SummaryProcess == CustomSummaryProcess.Start)
            {
                // Start resets only the total of the summary being started. Without this, a second
                // pass of the grid, for example after a row is edited, would add onto the last
                // pass's sum.
                if (totalSummary.FieldName == "Tax") { myTotalOfTax = 0; return; }
                if (totalSummary.FieldName == "LocalTax") { myTotalOfLocalTax = 0; return; }
                if (totalSummary.FieldName == "SubTotalExTax") { myTotalOfSubTotalExTax = 0; return; }
                if (totalSummary.FieldName == "SubTotalWithTax") { myTotalOfSubTotalWithTax = 0; return; }
                if (totalSummary.FieldName == "Qty") { myTotalOfQty = 0; return; }
                if (totalSummary.FieldName == "FOCQty") { myTotalOfFOCQty = 0; return; }
                if (totalSummary.FieldName == "SmallestQty") { myTotalOfSmallestQty = 0; return; }
                if (totalSummary.FieldName == "TaxableAmt") { myTotalOfTaxableAmt = 0; return; }
                if (totalSummary.FieldName == "SubTotal") { myTotalOfSubTotal = 0; return; }
                if (totalSummary.FieldName == "LocalSubTotal") { myTotalOfLocalSubTotal = 0; return; }
                if (totalSummary.FieldName == "LocalTotalCost") { myTotalOfLocalTotalCost = 0; return; }
                if (totalSummary.FieldName == "DiscountAmt") { myTotalOfDiscountAmt = 0; return; }
            }
            else if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                // The null check skips row handles that have no backing DataRow, so they add
                // nothing to any total.
                DataRow row = view.GetDataRow(e.RowHandle);
                // Rows whose DtlType is "S" still show in the grid but count toward no footer
                // total. For example, Qty rows of 2 and 3 plus an "S" row with Qty 5 give a Qty
                // total of 5. A DBNull DtlType turns into an empty string, so such a row is
                // counted.
                if (row != null && row["DtlType"].ToString() != "S")
                {
                    // Each value is read from the column of the same name as the summary's
                    // FieldName and goes through CYDETOR.Data.Convert.ToDecimal before it is
                    // added. The totals therefore depend on how that method handles empty or
                    // non-numeric cells.
                    if (totalSummary.FieldName == "Tax") { myTotalOfTax += CYDETOR.Data.Convert.ToDecimal(row["Tax"]); return; }
                    if (totalSummary.FieldName == "LocalTax") { myTotalOfLocalTax += CYDETOR.Data.Convert.ToDecimal(row["LocalTax"]); return; }
                    if (totalSummary.FieldName == "SubTotalExTax") { myTotalOfSubTotalExTax += CYDETOR.Data.Convert.ToDecimal(row["SubTotalExTax"]); return; }
                    if (totalSummary.FieldName == "SubTotalWithTax") { myTotalOfSubTotalWithTax += CYDETOR.Data.Convert.ToDecimal(row["SubTotalWithTax"]); return; }
                    if (totalSummary.FieldName == "Qty") { myTotalOfQty += CYDETOR.Data.Convert.ToDecimal(row["Qty"]); return; }
                    if (totalSummary.FieldName == "FOCQty") { myTotalOfFOCQty += CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]); return; }
                    if (totalSummary.FieldName == "SmallestQty") { myTotalOfSmallestQty += CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]); return; }
                    if (totalSummary.FieldName == "TaxableAmt") { myTotalOfTaxableAmt += CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]); return; }
                    if (totalSummary.FieldName == "SubTotal") { myTotalOfSubTotal += CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]); return; }
                    if (totalSummary.FieldName == "LocalSubTotal") { myTotalOfLocalSubTotal += CYDETOR.Data.Convert.ToDecimal(row["LocalSubTotal"]); return; }
                    if (totalSummary.FieldName == "LocalTotalCost") { myTotalOfLocalTotalCost += CYDETOR.Data.Convert.ToDecimal(row["LocalTotalCost"]); return; }
                    if (totalSummary.FieldName == "DiscountAmt") { myTotalOfDiscountAmt += CYDETOR.Data.Convert.ToDecimal(row["DiscountAmt"]); return; }
                }
            }
            else if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                // Finalize stores the formatted total rather than the raw decimal. Money fields
                // use FormatCurrency, Qty, FOCQty and SmallestQty use FormatQuantity, and
                // LocalTotalCost alone uses FormatCost. Whatever those formatters return is what
                // the footer shows.
                if (totalSummary.FieldName == "Tax") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfTax); return; }
                if (totalSummary.FieldName == "LocalTax") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfLocalTax); return; }
                if (totalSummary.FieldName == "SubTotalExTax") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotalExTax); return; }
                if (totalSummary.FieldName == "SubTotalWithTax") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotalWithTax); return; }
                if (totalSummary.FieldName == "Qty") { e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfQty); return; }
                if (totalSummary.FieldName == "FOCQty") { e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfFOCQty); return; }
                if (totalSummary.FieldName == "SmallestQty") { e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfSmallestQty); return; }
                if (totalSummary.FieldName == "TaxableAmt") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfTaxableAmt); return; }
                if (totalSummary.FieldName == "SubTotal") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotal); return; }
                if (totalSummary.FieldName == "LocalSubTotal") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfLocalSubTotal); return; }
                if (totalSummary.FieldName == "LocalTotalCost") { e.TotalValue = myDecimalSetting.FormatCost(myTotalOfLocalTotalCost); return; }
                if (totalSummary.FieldName == "DiscountAmt") { e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfDiscountAmt); return; }
            }
            return;
        }
        #endregion
        #region " Event Handling Method "
        /// <summary>
        /// Any change to the inclusive-tax check box calls EndDocumentEdit. The handler reads
        /// neither sender nor the new checked state.
        /// </summary>
        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            EndDocumentEdit();
        }
        #endregion
        #region " Calc Format "
        /// <summary>
        /// This one handler is shared by the five rounding-method check items, and it makes them
        /// act like radio buttons. When an item is checked and differs from the document's current
        /// method, the user is asked to confirm. On yes, the other four are unchecked, their
        /// Enabled is set to the permission flag, and RoundingMethod is written. On no, the clicked
        /// item is unchecked again. When an item is unchecked, only its Enabled state is updated at
        /// the end.
        /// </summary>
        private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarCheckItem barCheckItem = (BarCheckItem)e.Item;
            // Detaching comes first because setting Checked on the other items below raises their
            // CheckedChanged. Without it this handler would run again inside itself and could show
            // more confirmations.
            barChkItmWholeDocument_Ver1.CheckedChanged -= new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged -= new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged -= new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver1.CheckedChanged -= new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged -= new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // Changing the method is allowed only when the database registry flag
            // AllowChangeDocumentRoundingMethod is true and the document is not being deleted.
            // This flag decides which items stay clickable afterward.
            bool allowChangeDocumentRoundingMethod = DBRegistry.Create(myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod()) && (myGoodsReceivedNote.Action != Action.Delete);
            if (barCheckItem.Checked)
            {
                if (barCheckItem == barChkItmWholeDocument_Ver1)
                {
                    // Choosing the method the document already has changes nothing and shows no
                    // prompt.
                    if (myGoodsReceivedNote.RoundingMethod != DocumentRoundingMethod.WholeDocument_Net_Ver1)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConfirmChangeRoundingMethod
                            , Localizer.GetString(DocumentRoundingMethod.WholeDocument_Net_Ver1))))
                        {
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            myGoodsReceivedNote.RoundingMethod = DocumentRoundingMethod.WholeDocument_Net_Ver1;
                        }
                        else
                        {
                            // After a decline the clicked item is unchecked again, and the
                            // document's RoundingMethod is left as it was. Because the handler is
                            // detached, this change does not come back into it.
                            barCheckItem.Checked = false;
                        }
                    }
                }
                else if (barCheckItem == barChkItmWholeDocument_Ver2)
                {
                    if (myGoodsReceivedNote.RoundingMethod != DocumentRoundingMethod.WholeDocument_Net_Ver2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConfirmChangeRoundingMethodForConsignment
                            , Localizer.GetString(DocumentRoundingMethod.WholeDocument_Net_Ver2))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            myGoodsReceivedNote.RoundingMethod = DocumentRoundingMethod.WholeDocument_Net_Ver2;
                        }
                        else
                        {
                            barCheckItem.Checked = false;
                        }
                    }
                }
                else if (barCheckItem == barChkItmWholeDocument_Ver3)
                {
                    // The item names differ from the enum values: WholeDocument_Ver3 sets
                    // WholeDocument_Gross, LineByLine_Ver1 sets LineByLine_Net, and
                    // LineByLine_Ver2 sets LineByLine_Gross.
                    if (myGoodsReceivedNote.RoundingMethod != DocumentRoundingMethod.WholeDocument_Gross)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConfirmChangeRoundingMethodForConsignment
                            , Localizer.GetString(DocumentRoundingMethod.WholeDocument_Gross))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            myGoodsReceivedNote.RoundingMethod = DocumentRoundingMethod.WholeDocument_Gross;
                        }
                        else
                        {
                            barCheckItem.Checked = false;
                        }
                    }
                }
                else if (barCheckItem == barChkItmLineByLine_Ver1)
                {
                    if (myGoodsReceivedNote.RoundingMethod != DocumentRoundingMethod.LineByLine_Net)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConfirmChangeRoundingMethodForConsignment
                            , Localizer.GetString(DocumentRoundingMethod.LineByLine_Net))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            myGoodsReceivedNote.RoundingMethod = DocumentRoundingMethod.LineByLine_Net;
                        }
                        else
                        {
                            barCheckItem.Checked = false;
                        }
                    }
                }
                else if (barCheckItem == barChkItmLineByLine_Ver2)
                {
                    if (myGoodsReceivedNote.RoundingMethod != DocumentRoundingMethod.LineByLine_Gross)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConfirmChangeRoundingMethodForConsignment
                            , Localizer.GetString(DocumentRoundingMethod.LineByLine_Gross))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocumentRoundingMethod;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocumentRoundingMethod;
                            myGoodsReceivedNote.RoundingMethod = DocumentRoundingMethod.LineByLine_Gross;
                        }
                        else
                        {
                            barCheckItem.Checked = false;
                        }
                    }
                }
            }
            // The item that ends checked is disabled, so the active method cannot be unchecked
            // directly. For example, if LineByLine_Ver1 is confirmed, it ends checked and
            // disabled, and the other four are enabled only if the permission flag is true. After
            // a decline the item ends unchecked and its Enabled equals the flag.
            barCheckItem.Enabled = !barCheckItem.Checked && allowChangeDocumentRoundingMethod;
            // All five items are attached again, so later clicks reach this handler once more.
            barChkItmWholeDocument_Ver1.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver1.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
        }
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
        {
            // Each check is set only from the document's RoundingMethod. The five enum values
            // differ, so at most one item ends checked, and none if the method is some other
            // value. Enabled states are not changed here.
            barChkItmWholeDocument_Ver1.Checked = myGoodsReceivedNote.RoundingMethod == DocumentRoundingMethod.WholeDocument_Net_Ver1;
            barChkItmWholeDocument_Ver2.Checked = myGoodsReceivedNote.RoundingMethod == DocumentRoundingMethod.WholeDocument_Net_Ver2;
            barChkItmWholeDocument_Ver3.Checked = myGoodsReceivedNote.RoundingMethod == DocumentRoundingMethod.WholeDocument_Gross;
            barChkItmLineByLine_Ver1.Checked = myGoodsReceivedNote.RoundingMethod == DocumentRoundingMethod.LineByLine_Net;
            barChkItmLineByLine_Ver2.Checked = myGoodsReceivedNote.RoundingMethod == DocumentRoundingMethod.LineByLine_Gross;
        }
        #endregion
        #region " Overrided XtraForm Method "
        protected override void Dispose(bool disposing)
        {
            // The flag makes UnlinkLookupEdit run at most once, even if Dispose is called more
            // than once. It runs whatever the value of disposing.
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEdit();
                myHasUnlinkLookupEditEventHandlers = true;
            }
            // The designer's components are disposed only on the disposing path. base.Dispose is
            // then always called last.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
