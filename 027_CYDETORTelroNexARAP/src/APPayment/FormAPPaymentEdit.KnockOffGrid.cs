/*
 * Handles the knock-off grid of an AP payment form and checks the form before saving.
 * Left-clicking the PaidAmt column header either spreads the payment (minus refund) over the open
 * documents in grid order, or clears every allocation if any row is already paid. Clicking the
 * Select header pays every document in full. Focus events let the gain/loss date be edited only on
 * selected rows, and overdue documents are drawn in red. ValidateData checks the header, each
 * payment line and the knock-off dates, and rejects or offers to raise a payment smaller than
 * knock-off plus refund.
 */
using System;
using System.Collections;
using System.Data;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.XtraUtils;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;

using CYDETOR.TelroNex.GL;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.APPayment {
    public partial class FormAPPaymentEdit : DevExpress.XtraEditors.XtraForm {
        #region FormAPPaymentEdit Members

        private void gridView2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Bulk allocation is blocked in View mode and for anything but a left click on a
            // column header.
            if (myFormAction == APPaymentFormAction.View) return;
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;

            GridHitInfo Info = GridViewUtils.GetGridHitInfo(gridView2);
            if (!Info.InColumn) return;

            // Only Edit mode checks the knock-off access right; other modes skip it.
            if (myFormAction == APPaymentFormAction.Edit && !myPayment.UserAuthentication.AccessRight.IsAccessible("AP_PMT_KNOCK_OFF", false))
                return;

            if (Info.Column.FieldName == "PaidAmt") {
                myDataModified = true;
                // The DataRows are collected first so the loops below work on a fixed list of rows
                // rather than on row indexes while values change.
                ArrayList rows = new ArrayList();
                for (int i = 0; i < gridView2.RowCount; i++)
                    rows.Add(gridView2.GetDataRow(i));

                // If any row already has a pay amount, this click clears every allocation instead
                // of allocating.
                bool selectly = false;
                for (int i = 0; i < gridView2.RowCount; i++)
                    if ((decimal)gridView2.GetRowCellValue(i, gridColumnKOPay) > 0) {
                        selectly = true;
                        break;
                    }

                // Amt is the money still left to hand out, reduced row by row as documents are
                // paid.
                decimal Amt = myPayment.PaymentAmt - myPayment.RefundAmt;

                Cursor OriginalCursor = Cursor.Current;
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try {
                    gridView2.BeginDataUpdate();
                    for (int i = 0; i < rows.Count; i++) {
                        DataRow row = (DataRow)rows[i];
                        // Rebuilds the outstanding amount from before this payment by adding back
                        // this payment's stored amount and discount for the document; e.g.
                        // OrgOutstanding 300 with a stored 200 knock-off gives 500.
                        decimal Outstanding = CYDETOR.Data.Convert.ToDecimal(row["OrgOutstanding"]);
                        // Only the first matching knock-off row is added back.
                        DataRow[] foundRows = myPayment.APPaymentKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                        if (foundRows.Length > 0)
                            Outstanding += CYDETOR.Data.Convert.ToDecimal(foundRows[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(foundRows[0]["DiscountAmt"]);

                        if (selectly) {
                            // Each field is written only when it differs, so unchanged cells raise
                            // no column change events.
                            if (!Outstanding.Equals(row["Outstanding"])) row["Outstanding"] = Outstanding;
                            if (!decimal.Zero.Equals(row["DiscountAmt"])) row["DiscountAmt"] = decimal.Zero;
                            if (!decimal.Zero.Equals(row["PaidAmt"])) row["PaidAmt"] = decimal.Zero;
                            if (!false.Equals(row["Select"])) row["Select"] = false;
                        } else {
                            decimal PaidAmt = 0;
                            decimal DiscountAmt = 0;

                            // Rows are paid in grid order until Amt runs out; e.g. Amt 1000 over
                            // outstandings 600 and 700 pays 600, then 400, leaving 300 on the
                            // second row.
                            if (Amt > 0) {
                                PaidAmt = Amt < Outstanding ? Amt : Outstanding;

                                if (PaidAmt > 0) {
                                    // Discount is a rounded percent of the full outstanding; e.g.
                                    // 500 at 2% gives 10, so a 500 payment is cut to 490 and only
                                    // 490 is taken from Amt.
                                    if ((bool)row["WithDiscount"])
                                        DiscountAmt = myPayment.DecimalSetting.RoundCurrency(Outstanding * (decimal)row["DiscountPercent"] / 100);

                                    // A discount larger than the outstanding is dropped rather
                                    // than leaving a negative balance.
                                    if (DiscountAmt > Outstanding) DiscountAmt = 0;
                                    if (PaidAmt + DiscountAmt > Outstanding) PaidAmt = Outstanding - DiscountAmt;
                                }

                                Amt = Amt - PaidAmt;
                            }

                            decimal ToOutstanding = Outstanding - PaidAmt - DiscountAmt;
                            if (!ToOutstanding.Equals(row["Outstanding"])) row["Outstanding"] = ToOutstanding;
                            if (!DiscountAmt.Equals(row["DiscountAmt"])) row["DiscountAmt"] = DiscountAmt;
                            if (!PaidAmt.Equals(row["PaidAmt"])) row["PaidAmt"] = PaidAmt;

                            // A row counts as selected only if it received part of the payment;
                            // rows past the end of Amt end up unselected with zero pay.
                            bool ToSelect = PaidAmt > 0;
                            if (!ToSelect.Equals(row["Select"])) row["Select"] = ToSelect;
                        }
                    }
                } finally {
                    // Runs even if the loop throws, so the grid leaves update mode and the cursor
                    // comes back.
                    gridView2.EndDataUpdate();
                    Cursor.Current = OriginalCursor;
                }

                // Called once after all rows are set, not per row.
                UpdateUnappliedAmt();
            } else
                if (Info.Column.FieldName == "Select") {
                    myDataModified = true;
                    ArrayList rows = new ArrayList();
                    for (int i = 0; i < gridView2.RowCount; i++)
                        rows.Add(gridView2.GetDataRow(i));

                    Cursor OriginalCursor = Cursor.Current;
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    try {
                        gridView2.BeginDataUpdate();
                        for (int i = 0; i < rows.Count; i++) {
                            DataRow row = (DataRow)rows[i];
                            decimal Outstanding = CYDETOR.Data.Convert.ToDecimal(row["OrgOutstanding"]);
                            DataRow[] foundRows = myPayment.APPaymentKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                            if (foundRows.Length > 0)
                                Outstanding += CYDETOR.Data.Convert.ToDecimal(foundRows[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(foundRows[0]["DiscountAmt"]);

                            decimal DiscountAmt = 0;
                            if ((bool)row["WithDiscount"])
                                DiscountAmt = myPayment.DecimalSetting.RoundCurrency(Outstanding * (decimal)row["DiscountPercent"] / 100);

                            if (DiscountAmt > Outstanding) DiscountAmt = 0;

                            // E.g. outstanding 500 with 2% discount gives discount 10, PaidAmt 490
                            // and Outstanding 0.
                            Outstanding = Outstanding - DiscountAmt;
                            if (!decimal.Zero.Equals(row["Outstanding"])) row["Outstanding"] = decimal.Zero;
                            if (!DiscountAmt.Equals(row["DiscountAmt"])) row["DiscountAmt"] = DiscountAmt;
                            if (!Outstanding.Equals(row["PaidAmt"])) row["PaidAmt"] = Outstanding;
                            if (!true.Equals(row["Select"])) row["Select"] = true;

                        }
                    } finally {
                        gridView2.EndDataUpdate();
                        Cursor.Current = OriginalCursor;
                    }
                    UpdateUnappliedAmt();
                }
        }

        private void gridView2_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e) {
            // Selected rows keep the grid's selection look instead of the overdue colour.
            if (((GridView)gridView2).IsRowSelected(e.RowHandle))
                return;

            DataRow row = ((GridView)gridView2).GetDataRow(e.RowHandle);
            if (row == null) return;

            DateTime DueDate = System.Convert.ToDateTime(row["DueDate"]);
            // A row turns red when it still had an outstanding balance and its due date is already
            // past.
            if (CYDETOR.Data.Convert.ToDecimal(row["OrgOutstanding"]) > 0 && DueDate.CompareTo(DateTime.Now) < 0) {
                e.Appearance.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void gridView2_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
            KnockOffDateColumnEditable();
        }

        private void gridView2_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            KnockOffDateColumnEditable();
        }

        private void gridView2_GotFocus(object sender, EventArgs e) {
            KnockOffDateColumnEditable();
        }

        /// <summary>
        /// Called on column focus, row focus and grid focus, so the editable state of the gain/loss
        /// date always follows the focused row's Select value.
        /// </summary>
        private void KnockOffDateColumnEditable() {
            if (gridView2 == null) return;
            if (gridView2.FocusedRowHandle < 0) return;

            DataRow row = gridView2.GetDataRow(gridView2.FocusedRowHandle);
            if (row == null) return;

            gridColumnGainLossDate.OptionsColumn.AllowEdit = (bool)row["Select"];
        }

        private bool ValidateData() {
            // A trailing payment line with no payment method is removed, but only when it is not
            // the sole line.
            if (gridView1.RowCount > 1 && gridView1.GetDataRow(gridView1.RowCount - 1)["PaymentMethod"].ToString().Length == 0)
                gridView1.DeleteRow(gridView1.RowCount - 1);

            if (lookUpEditCreditorCode.Text.Length == 0) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return false;
            }

            if (textEditDocNo.Text.Length == 0) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterPaymentVoucherNo));
                textEditDocNo.Focus();
                return false;
            }

            if (gridView1.RowCount == 0) {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_AddPayment));
                gridControl1.Focus();
                return false;
            }

            // Returning false here stops the save on the reconciliation status of the payment
            // lines.
            if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, myPayment.Cancelled, myPayment.APPaymentDTLTable)) {
                return false;
            }

            DataTable dtKnockOffDate = (DataTable)gridControl2.DataSource;
            decimal dTotalKOAmt = 0;
            if (dtKnockOffDate != null) {
                bool flag = true;
                DateTime dtPaymentDate = myPayment.DocDate;

                // Sums the knock-off amounts and flags any gain/loss date before the payment date
                // or before the document's own date.
                foreach (DataRow row in dtKnockOffDate.Rows) {
                    dTotalKOAmt += CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]);

                    if (row["GainLossDate"] != DBNull.Value) {
                        DateTime dtInvoiceDate = System.Convert.ToDateTime(row["DocDate"]);
                        DateTime dtKnockOffDate2 = System.Convert.ToDateTime(row["GainLossDate"]);

                        if (dtKnockOffDate2.CompareTo(dtPaymentDate) < 0 || dtKnockOffDate2.CompareTo(dtInvoiceDate) < 0) {
                            flag = false;
                        }
                    }
                }
                // Early dates stop the save only when the registry setting is false and the user
                // declines the confirmation.
                if (!flag
                    && !DBRegistry.Create(myDBSetting).GetBoolean(new KnockOffDateMustGreaterThanOrEqualToDocumentDate())
                    && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate)))
                    return false;
            }

            // The first payment line failing a check gets focused at the failing column and the
            // save stops.
            for (int i = 0; i < gridView1.RowCount; i++) {
                GridColumn col = null;
                if (gridView1.GetRowCellValue(i, gridColumnPaymentMethod).ToString().Length == 0) {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectPaymentMethod));
                    col = gridColumnPaymentMethod;
                } else
                    if (CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(i, gridColumnIsRCHQ)) &&
                        gridView1.GetRowCellValue(i, gridColumnRCHQDate) == System.DBNull.Value) {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterReturnedChequeDate));
                        col = gridColumnRCHQDate;
                    } else {
                        // A zero payment amount is allowed only when there is a single line and
                        // some amount is knocked off.
                        if (gridView1.RowCount > 1 || dTotalKOAmt == 0) {
                            if (CYDETOR.Data.Convert.ToDecimal(gridView1.GetRowCellValue(i, gridColumnPaymentAmt)) == 0) {
                                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterPaymentAmount));
                                col = gridColumnPaymentAmt;
                            }
                        }
                        if (col == null && gridView1.GetRowCellValue(i, gridColumnChequeNo).ToString().Length == 0) {
                            // The cheque number is asked for only when the payment method's
                            // AcceptChequeNo is "T"; if the user declines the prompt, the line
                            // passes.
                            object oAcceptChequeNo = myDBSetting.ExecuteScalar("SELECT AcceptChequeNo FROM PaymentMethod WHERE PaymentMethod=?", gridView1.GetRowCellValue(i, gridColumnPaymentMethod).ToString());
                            bool bAcceptChequeNo = false;
                            if (oAcceptChequeNo != null && oAcceptChequeNo != System.DBNull.Value) {
                                bAcceptChequeNo = oAcceptChequeNo.ToString() == "T";
                            }
                            if (bAcceptChequeNo && AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterChequeNo)))
                                col = gridColumnChequeNo;
                        }
                    }

                if (col != null) {
                    gridView1.ClearSelection();
                    gridView1.FocusedRowHandle = i;
                    gridView1.SelectRow(i);
                    gridView1.FocusedColumn = col;
                    gridControl1.Focus();
                    return false;
                }
            }

            // Knock-off plus refund must not exceed the payment amount.
            if (dtKnockOffDate != null && myPayment.PaymentAmt < dTotalKOAmt + myPayment.RefundAmt) {
                if (gridView1.RowCount != 1)
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSaveKnockoffAmountMoreThanPaymentAmount));
                else {
                    // The shortfall is converted into the payment's currency and rounded; e.g.
                    // knock-off 900 plus refund 100 at rate 2 gives 500.
                    decimal AmtToSave = myPayment.DecimalSetting.RoundCurrency((dTotalKOAmt + myPayment.RefundAmt) / myPayment.ToCreditorRate);
                    if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockoffAmountMoreThanPaymentAmount_PayConfirmation, myPayment.CurrencyCode, myPayment.DecimalSetting.FormatCurrency(AmtToSave)))) {
                        // On confirmation the single line is raised to that amount and its
                        // returned-cheque flag and date are cleared before saving.
                        DataRow row = gridView1.GetDataRow(0);
                        row["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(false);
                        row["RCHQDate"] = System.DBNull.Value;
                        row["PaymentAmt"] = AmtToSave;
                        return true;
                    } else {
                        return false;
                    }
                }
                // With several payment lines the excess cannot be fixed automatically, so the save
                // stops after the message.
                return false;
            }

            return true;
        }
        #endregion
    }
}
