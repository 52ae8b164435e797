/*
 * Drives the cash sale entry form's handlers: barcode scans add or update detail rows, unit price
 * changes go through an approval dialog and an audit record, and four payment routines set the
 * payment mode and rebuild the AR payment details of the shared myCashSale object. A custom grid
 * summary sums detail columns in fields that DevExpress resets, fills and formats across its
 * Start, Calculate and Finalize phases. Most handlers read and write the form's shared state
 * (myCashSale, myCashSaleCommand, myDBSetting, myDecimalSetting) and re-run the focused-row
 * handlers so dependent controls refresh after a change.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid.Views.Base;
using System.Globalization;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.XtraUtils;
using CYDETOR.Controls;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Settings;
using DevExpress.Data;
using CYDETOR.TelroNex.LicenseControl;
using Convert = CYDETOR.Data.Convert;
using GridViewUtils = CYDETOR.TelroNex.XtraUtils.GridViewUtils;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Control Event Handlers

        /// <summary>
        /// Applies a scanned barcode to the detail grid in one of three ways: a package code adds a
        /// whole package, an enabled automatic merge may fold the scan into an existing row, and
        /// otherwise a new row is added and filled from whichever scan fields are present.
        /// </summary>
        private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
        {
            // Scans that arrive before a cash sale is loaded are ignored.
            if (myCashSale == null)
                return;

            if (e.ItemPackageCode.HasValue)
            {
                // AddPackage returns the new detail entity, or null when nothing was added, in
                // which case the scan has no further effect.
                CashSaleDetail resultArguments = myCashSale.AddPackage(e.ItemPackageCode.ToString());
                if (resultArguments != null)
                {
                    // Focusing the row by its Seq is what lets the next line read the new package
                    // row through FocusedRowHandle; without it the quantity would land on whatever
                    // row was focused before.
                    GridViewUtils.SelectRowBySeq(gvDetail, resultArguments.Seq);
                    DataRow row = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
                    // The package row keeps its own quantity unless the scan carried one, and
                    // nothing is written when no row is focused.
                    if (row != null && e.Qty.HasValue)
                        row["Qty"] = (decimal)e.Qty;
                }
            }
            else
            {
                bool isBarCodeInputEventHandled = false;
                // Merging is tried only when the command's automatic-merge option is on; a true
                // result means the scan was applied to DataTableDetail and no new row is added.
                if (myCashSale.CashSaleCommand.IsAutomaticMergeSameItemCode)
                {
                    isBarCodeInputEventHandled = InvoicingHelper.PerformScanBarcodeItemMerge(e, myCashSale.DataTableDetail);
                }

                if (!isBarCodeInputEventHandled)
                {
                    // PerformClick runs the add button's handler as if it were clicked, and the
                    // row read next is whatever row is focused once that handler returns.
                    sbtnAddDTL.PerformClick();
                    DataRow row = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
                    if (row != null)
                    {
                        // Each column is written only when the scan supplied it, so missing values
                        // keep what the new row already holds; text columns take ToString of the
                        // value and the amount columns take a decimal cast.
                        if (e.ItemCode.HasValue)
                            row["ItemCode"] = e.ItemCode.ToString();
                        if (e.UOM.HasValue)
                            row["UOM"] = e.UOM.ToString();
                        if (e.BatchNo.HasValue)
                            row["BatchNo"] = e.BatchNo.ToString();
                        if (e.UnitPrice.HasValue)
                            row["UnitPrice"] = (decimal)e.UnitPrice;
                        if (e.Qty.HasValue)
                            row["Qty"] = (decimal)e.Qty;
                        if (e.Discount.HasValue)
                            row["Discount"] = e.Discount.ToString();
                        if (e.SubTotal.HasValue)
                            row["SubTotal"] = (decimal)e.SubTotal;
                    }
                }
            }
        }

        /// <summary>
        /// Lets an approved user replace the unit price of the focused line, either in the main
        /// detail grid or in a package's detail view, and records an audit entry of old and new
        /// price before the row is changed.
        /// </summary>
        private void bbiChangeUnitPrice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridControlDetail.FocusedView == gvDetail)
            {
                GridView gridView = (GridView)gvDetail;
                // A negative handle means no data row is focused, so there is nothing to change.
                if (gridView.FocusedRowHandle < 0)
                    return;
                DataRow dataRow = gridView.GetDataRow(gridView.FocusedRowHandle);

                // Lines that belong to a package (PackageDocKey set) are skipped here without a
                // message; the popup handler also disables the menu item for them.
                if (dataRow["PackageDocKey"] == DBNull.Value)
                {

                    using (FormChangeUnitPrice formChangeUnitPrice = new FormChangeUnitPrice(myDBSetting,
                                Convert.ToDecimal(dataRow["UnitPrice"]),
                                "INV_SALES_CS_CHANGE_UNITPRICE"))
                    {
                        if (formChangeUnitPrice.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // The audit reads UnitPrice from the row before the assignment below
                            // overwrites it, so this call must stay first or the old and new
                            // prices in the audit would match.
                            myCashSale.AddChangeUnitPriceAudit(Convert.ToInt64(dataRow["DtlKey"]),
                                            dataRow["ItemCode"].ToString(),
                                            Convert.ToDecimal(dataRow["UnitPrice"]),
                                            formChangeUnitPrice.NewUnitPrice,
                                            formChangeUnitPrice.ApprovedUserID);
                            dataRow["UnitPrice"] = formChangeUnitPrice.NewUnitPrice;
                        }
                    }
                }
            }
            else
            {
                // When a package detail view has focus, GetDetailView with relation index 0 gets
                // the first detail view under the focused master row, and its focused row is the
                // package item to change.
                DevExpress.XtraGrid.Views.Grid.GridView gridView =
                    (DevExpress.XtraGrid.Views.Grid.GridView)gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0);
                DataRow dataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (dataRow != null)
                {
                    // This path passes the same access code as the main grid, so approval for
                    // package item prices is checked under the cash sale right.
                    using (FormChangeUnitPrice formChangeUnitPrice = new FormChangeUnitPrice(myDBSetting,
                        Convert.ToDecimal(dataRow["UnitPrice"]),
                        "INV_SALES_CS_CHANGE_UNITPRICE"))
                    {
                        if (formChangeUnitPrice.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            myCashSale.AddChangeUnitPriceAudit(Convert.ToInt64(dataRow["DtlKey"]),
                                        dataRow["ItemCode"].ToString(),
                                        Convert.ToDecimal(dataRow["UnitPrice"]),
                                        formChangeUnitPrice.NewUnitPrice,
                                        formChangeUnitPrice.ApprovedUserID);
                            // As in the main grid, the audit is written first so it still sees the
                            // old price.
                            dataRow["UnitPrice"] = formChangeUnitPrice.NewUnitPrice;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the item code of a package detail row changes, refreshes the serial number button
        /// for that item and fills SubQty with the command's default sales quantity, but only if
        /// SubQty is still empty, so a quantity the user already typed is kept.
        /// </summary>
        private void gvPackageDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "ItemCode")
            {
                DataRow dataRow =
                    ((DevExpress.XtraGrid.Views.Grid.GridView)sender).GetDataRow(e.RowHandle);
                if (dataRow != null)
                {
                    ToggleSerialNumberButtonVisibility(dataRow["ItemCode"].ToString());

                    if (dataRow["SubQty"] == DBNull.Value)
                    {
                        DBDecimal defaultSubQty = myCashSaleCommand.GetDefaultSalesItemQty();

                        // GetDefaultSalesItemQty may return null, in which case SubQty stays
                        // empty.
                        if (defaultSubQty != DBNull.Value)
                        {
                            dataRow["SubQty"] = Convert.ToDBObject(defaultSubQty);
                        }
                    }
                }
            }
        }

        #endregion Control Event Handlers

        #region Bar Event Handlers

        /// <summary>
        /// Puts the cash sale, exported as tab-delimited text, on the clipboard in plain text
        /// format and then tells the user it was copied.
        /// </summary>
        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataObject dataObj = new DataObject(DataFormats.Text, myCashSale.ExportAsTabDelimiterText());
            ClipboardHelper.SetDataObject(dataObj);
            AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.SavedAsTabDelimited));
        }

        #endregion Bar Event Handlers

        #region Menu Pop Up Event Handler

        /// <summary>
        /// Sets up the popup menu each time it opens: the profit calculator shows only when the
        /// stock module is enabled and the user holds its access right, and unit price change is
        /// enabled except in view mode or on package lines of the main grid.
        /// </summary>
        private void barSubItem4_Popup(object sender, EventArgs e)
        {
            // With no cash sale loaded, the menu is treated as editable.
            bool isReadOnly = false;
            if (myCashSale != null)
                isReadOnly = myCashSale.Action == Action.View;

            bbiProfitCalculator.Visibility = (ModuleControl.GetOrCreate(myDBSetting).ModuleController.Stock.Enable
                && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_PROFIT_CALCULATOR")).ToBarItemVisibility();

            if (gridControlDetail.FocusedView == gvDetail)
            {
                GridView gridView = (GridView)gvDetail;
                // With no data row focused, the method returns before touching bbiChangeUnitPrice,
                // so it keeps the state set by the previous popup.
                if (gridView.FocusedRowHandle < 0)
                    return;
                DataRow dataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (dataRow != null)
                {
                    if (dataRow["PackageDocKey"] != DBNull.Value)
                    {
                        bbiChangeUnitPrice.Enabled = false;
                    }
                    else
                    {
                        bbiChangeUnitPrice.Enabled = !isReadOnly;
                    }
                }
            }
            else
            {
                // Any other focused view is a package detail view, where price changes are allowed
                // unless the document is read-only.
                bbiChangeUnitPrice.Enabled = !isReadOnly;
            }
        }

        #endregion Menu Pop Up Event Handler

        #region Payment Form

        /// <summary>
        /// Takes a cash payment through FormCashPayment; on OK it makes the sale cash-mode,
        /// replaces all AR payment details with one line on the first cash account, and returns
        /// true with the dialog's print choice and change. On cancel it returns false and the out
        /// values stay at true and zero.
        /// </summary>
        private bool DoCashPayment(out bool doNoPrintReceipt, out decimal change)
        {
            doNoPrintReceipt = true;
            change = decimal.Zero;

            // The first cash account is looked up before the dialog opens and becomes the payment
            // method of the single detail line.
            string cashAccKey = Invoicing.CommonFunction.GetFirstCashAccount(myDBSetting);

            // When the sale already has a payment mode other than 1, the user must confirm the
            // switch, and declining ends the method without opening the dialog.
            if (myCashSale.PaymentMode.HasValue && (Int16)myCashSale.PaymentMode != 1)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CashSaleStringId.ConfirmMessage_CashPaymentModeDescription, myCashSale.PaymentModeDescription)))
                    return false;
            }
            using (FormCashPayment formCashPayment = new FormCashPayment(
                (decimal)myCashSale.NetTotal,
                (decimal)myCashSale.RoundAdj,
                (decimal)myCashSale.CashPayment,
                (string)myCashSale.CurrencyCode,
                false,
                true,
                myCashSale.IsRoundAdj,
                myCashSaleOption.PrintOption, myDBSetting))
            {
                if (formCashPayment.ShowDialog(this) == DialogResult.OK)
                {
                    myCashSale.PaymentMode = (DBInt16)(short)PaymentMode.Cash;

                    myCashSale.CashPayment = formCashPayment.CashAmount;
                    myCashSale.CCApprovalCode = DBNull.Value;
                    myCashSale.CashSalePayment.ARPayment.ToHomeRate = (decimal)myCashSale.CurrencyRate;
                    // Clearing the details first means repeated payments never stack; only the
                    // line created next remains.
                    myCashSale.CashSalePayment.ARPayment.ClearDetails();
                    CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDTLEntity detail = myCashSale.CashSalePayment.ARPayment.NewDetail();
                    detail.PaymentMethod = cashAccKey;

                    // A missing FinalTotal is filled as NetTotal plus RoundAdj, and a missing
                    // RoundAdj becomes 0, directly in master row 0 so the comparison below has
                    // values to read.
                    if (myCashSale.FinalTotal == DBNull.Value)
                        myCashSale.DataTableMaster.Rows[0]["FinalTotal"] = (decimal)myCashSale.NetTotal + (decimal)myCashSale.RoundAdj;
                    if (myCashSale.RoundAdj == DBNull.Value)
                        myCashSale.DataTableMaster.Rows[0]["RoundAdj"] = 0;

                    // The recorded amount is capped at the final total and the excess is returned
                    // as change; for example, a final total of 47.50 paid with 50.00 records
                    // 47.50, while a cash amount of 40.00 records 40.00.
                    if ((decimal)myCashSale.FinalTotal < formCashPayment.CashAmount)
                        detail.PaymentAmt = (decimal)myCashSale.FinalTotal;
                    else
                        detail.PaymentAmt = formCashPayment.CashAmount;

                    doNoPrintReceipt = formCashPayment.DoNoPrintReceipt;
                    change = formCashPayment.Change;

                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Takes a credit card payment: the dialog is prefilled from the first existing AR detail
        /// line, and on OK the sale becomes credit-card mode with zero cash, the approval code is
        /// stored, and the details are replaced by one card line with its bank charge.
        /// </summary>
        private bool DoCreditCardPayment(out bool doNoPrintReceipt)
        {
            doNoPrintReceipt = true;

            if (myCashSale.PaymentMode.HasValue && (Int16)myCashSale.PaymentMode != 2)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CashSaleStringId.ConfirmMessage_CreditCardPaymentModeDescription, myCashSale.PaymentModeDescription)))
                {
                    return false;
                }
            }
            string creditCardNo = "";
            string accountNo = "";
            if (myCashSale.CashSalePayment != null && myCashSale.CashSalePayment.ARPayment != null
                && myCashSale.CashSalePayment.ARPayment.ARPaymentDTLTable != null)
            {
                // An empty filter with sort "Seq" returns every detail row ordered by Seq, so the
                // lowest-Seq line provides the prefilled card number (kept in ChequeNo) and
                // account.
                DataRow[] detailRows = myCashSale.CashSalePayment.ARPayment.ARPaymentDTLTable.Select("", "Seq");
                if (detailRows.Length > 0)
                {
                    creditCardNo = detailRows[0]["ChequeNo"].ToString();
                    accountNo = detailRows[0]["PaymentMethod"].ToString();
                }
            }
            using (FormCreditCardPayment formCreditCardPayment =
                            new FormCreditCardPayment(
                            (decimal)myCashSale.NetTotal,
                            (decimal)myCashSale.RoundAdj,
                            myCashSale.CashSalePayment.ARPayment.PaymentAmt,
                            creditCardNo,
                            (string)myCashSale.CCApprovalCode,
                            accountNo, (string)myCashSale.CurrencyCode, myDBSetting,
                            false, true, myCashSale.IsRoundAdj))
            {
                if (formCreditCardPayment.ShowDialog(this) == DialogResult.OK)
                {
                    myCashSale.PaymentMode = (DBInt16)(short)PaymentMode.CreditCard;
                    myCashSale.CashPayment = decimal.Zero;

                    myCashSale.CCApprovalCode = formCreditCardPayment.ApprovalCode;
                    myCashSale.CashSalePayment.ARPayment.ToHomeRate = (decimal)myCashSale.CurrencyRate;
                    myCashSale.CashSalePayment.ARPayment.ClearDetails();
                    CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDTLEntity detail = myCashSale.CashSalePayment.ARPayment.NewDetail();
                    detail.PaymentMethod = formCreditCardPayment.AccountNo;
                    detail.ChequeNo = formCreditCardPayment.CreditCardNo;
                    detail.PaymentAmt = formCreditCardPayment.PaymentAmt;
                    // The bank charge is PaymentAmt times the payment method's BankChargePercent
                    // divided by 100, rounded to currency, so 200.00 at 1.5 percent gives 3.00;
                    // when the payment method is not found, BankCharge is left unset.
                    CYDETOR.TelroNex.GL.PaymentMethodEntity paymentMethodEntity = CYDETOR.TelroNex.GL.GLHelper.Create(myDBSetting).GetPaymentMethodEntity(detail.PaymentMethod);
                    if (paymentMethodEntity != null)
                    {
                        decimal bankCharge = myDecimalSetting.RoundCurrency((formCreditCardPayment.PaymentAmt * paymentMethodEntity.BankChargePercent) / 100);
                        detail.BankCharge = bankCharge;
                    }
                    doNoPrintReceipt = formCreditCardPayment.DoNoPrintReceipt;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the AR payment editor on the sale's own ARPayment object with the final total, so
        /// any lines the user builds are edited in place; on OK the sale becomes multi-payment mode
        /// with zero cash and no approval code.
        /// </summary>
        private bool DoMutliPayment()
        {
            // As with the other modes, switching from an existing mode other than 3 needs the
            // user's confirmation.
            if (myCashSale.PaymentMode.HasValue && (Int16)myCashSale.PaymentMode != 3)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CashSaleStringId.ConfirmMessage_MultiPaymentModeDescription, myCashSale.PaymentModeDescription)))
                {
                    return false;
                }
            }

            using (CYDETOR.TelroNex.ARAP.ARPayment.FormSimpleARPaymentEdit formARPaymentEdit =
                new CYDETOR.TelroNex.ARAP.ARPayment.FormSimpleARPaymentEdit(
                false, myCashSale.CashSalePayment.ARPayment, myCashSale.CashSalePayment.DBSetting, "CS", (decimal)myCashSale.FinalTotal))
            {
                formARPaymentEdit.ShowDialog(this);

                // The result is read from the form's DialogResult property after ShowDialog
                // returns.
                if (formARPaymentEdit.DialogResult == DialogResult.OK)
                {
                    myCashSale.PaymentMode = (DBInt16)(short)PaymentMode.Multi;
                    myCashSale.CashPayment = decimal.Zero;
                    myCashSale.CCApprovalCode = DBNull.Value;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Marks the sale as a credit sale without a dialog and without touching the AR payment
        /// details; unlike the other modes, an existing mode other than 4 is refused with an error
        /// rather than offered as a confirmation.
        /// </summary>
        private bool DoCreditSales()
        {
            if (myCashSale.PaymentMode.HasValue && (Int16)myCashSale.PaymentMode != 4)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CashSaleStringId.ErrorMessage_CannotSaveInCreditSales, myCashSale.PaymentModeDescription));
                return false;
            }
            myCashSale.PaymentMode = (DBInt16)(short)PaymentMode.CreditSales;
            myCashSale.CashPayment = decimal.Zero;
            myCashSale.CCApprovalCode = DBNull.Value;

            return true;
        }

        #endregion Payment Form

        #region Footer Control

        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Footer height is adjusted only when the main tab becomes the selected page.
            if (e.Page.Name == "tabPageMain")
            {
                FooterHeightAdjustment();
            }
        }

        #endregion Footer Control

        #region Grid Control Event handler

        /// <summary>
        /// When focus moves between the main detail grid and a package detail view, focuses that
        /// view and replays its focused-row handler with the same handle as old and new, so
        /// controls that depend on the current row refresh for the view now in use.
        /// </summary>
        private void gridControlDetail_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            if (e.View == null)
                return;

            if (e.View == gvDetail)
            {
                gvDetail.Focus();
                gvDetail_FocusedRowChanged(gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            else
            {
                gvPackageDetail.Focus();
                gridViewPackage_FocusedRowChanged(gvPackageDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvPackageDetail.FocusedRowHandle, gvPackageDetail.FocusedRowHandle));
            }
        }

        #endregion

        #region Edit Event Handler

        private void dateEditDocDate_EditValueChanged(object sender, EventArgs e)
        {
            // Records whether the document date falls before the fiscal year start; it is skipped
            // until the command object exists.
            if (myCashSaleCommand != null)
                myIsBeforeStartDate = Convert.ToDateTime(dateEditDocDate.EditValue) < myCashSaleCommand.FiscalYear.FiscalYearStartDate;
        }

        #endregion Edit Event Handler

        #region Timer

        /// <summary>
        /// Acts as a one-shot timer: it stops itself first so the tick is not repeated, then
        /// disposes the cached item search form and clears the field so nothing refers to the
        /// disposed form.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        #endregion

        #region Total Calculation Event

        /// <summary>
        /// Computes the detail grid's custom footer totals: DevExpress calls this once with Start
        /// for each summary item, once per row with Calculate, and once with Finalize, and each
        /// column keeps its running sum in its own myTotalOf field between these calls. Rows whose
        /// DtlType is "S" are left out; for example, Qty values of 2 and 3 plus an "S" row with 5
        /// give a Qty total of 5. Summary items on other columns are not handled here.
        /// </summary>
        private void gvDetail_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            DevExpress.XtraGrid.GridSummaryItem item = (DevExpress.XtraGrid.GridSummaryItem)e.Item;
            if (item == null) return;
            GridView view = (GridView)sender;

            // Start resets only the accumulator of the item being started, so each column's total
            // begins at zero on every recalculation.
            if (e.SummaryProcess == CustomSummaryProcess.Start)
            {
                if (item.FieldName == "Tax")
                {
                    myTotalOfTax = 0;
                    return;
                }
                else if (item.FieldName == "LocalTax")
                {
                    myTotalOfLocalTax = 0;
                    return;
                }
                else if (item.FieldName == "SubTotalExTax")
                {
                    myTotalOfSubTotalExTax = 0;
                    return;
                }
                else if (item.FieldName == "SubTotalWithTax")
                {
                    myTotalOfSubTotalWithTax = 0;
                    return;
                }
                else if (item.FieldName == "Qty")
                {
                    myTotalOfQty = 0;
                    return;
                }
                else if (item.FieldName == "FOCQty")
                {
                    myTotalOfFOCQty = 0;
                    return;
                }
                else if (item.FieldName == "SmallestQty")
                {
                    myTotalOfSmallestQty = 0;
                    return;
                }
                else if (item.FieldName == "TaxableAmt")
                {
                    myTotalOfTaxableAmt = 0;
                    return;
                }
                else if (item.FieldName == "SubTotal")
                {
                    myTotalOfSubTotal = 0;
                    return;
                }
                else if (item.FieldName == "LocalSubTotal")
                {
                    myTotalOfLocalSubTotal = 0;
                    return;
                }
                else if (item.FieldName == "LocalTotalCost")
                {
                    myTotalOfLocalTotalCost = 0;
                    return;
                }
                else if (item.FieldName == "DiscountAmt")
                {
                    myTotalOfDiscountAmt = 0;
                    return;
                }
            }
            else if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                DataRow row = view.GetDataRow(e.RowHandle);
                // The DtlType filter applies to every column, so "S" rows count toward none of the
                // totals.
                if (row != null && row["DtlType"].ToString() != "S")
                {
                    if (item.FieldName == "Tax")
                    {
                        myTotalOfTax += Convert.ToDecimal(row["Tax"]);
                        return;
                    }
                    else if (item.FieldName == "LocalTax")
                    {
                        myTotalOfLocalTax += Convert.ToDecimal(row["LocalTax"]);
                        return;
                    }
                    else if (item.FieldName == "SubTotalExTax")
                    {
                        myTotalOfSubTotalExTax += Convert.ToDecimal(row["SubTotalExTax"]);
                        return;
                    }
                    else if (item.FieldName == "SubTotalWithTax")
                    {
                        myTotalOfSubTotalWithTax += Convert.ToDecimal(row["SubTotalWithTax"]);
                        return;
                    }
                    else if (item.FieldName == "Qty")
                    {
                        myTotalOfQty += Convert.ToDecimal(row["Qty"]);
                        return;
                    }
                    else if (item.FieldName == "FOCQty")
                    {
                        myTotalOfFOCQty += Convert.ToDecimal(row["FOCQty"]);
                        return;
                    }
                    else if (item.FieldName == "SmallestQty")
                    {
                        myTotalOfSmallestQty += Convert.ToDecimal(row["SmallestQty"]);
                        return;
                    }
                    else if (item.FieldName == "TaxableAmt")
                    {
                        myTotalOfTaxableAmt += Convert.ToDecimal(row["TaxableAmt"]);
                        return;
                    }
                    else if (item.FieldName == "SubTotal")
                    {
                        myTotalOfSubTotal += Convert.ToDecimal(row["SubTotal"]);
                        return;
                    }
                    else if (item.FieldName == "LocalSubTotal")
                    {
                        myTotalOfLocalSubTotal += Convert.ToDecimal(row["LocalSubTotal"]);
                        return;
                    }
                    else if (item.FieldName == "LocalTotalCost")
                    {
                        myTotalOfLocalTotalCost += Convert.ToDecimal(row["LocalTotalCost"]);
                        return;
                    }
                    else if (item.FieldName == "DiscountAmt")
                    {
                        myTotalOfDiscountAmt += Convert.ToDecimal(row["DiscountAmt"]);
                        return;
                    }
                }
            }
            else if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                // Finalize sets TotalValue to a formatted string rather than a number: currency
                // format for the money columns, quantity format for Qty, FOCQty and SmallestQty,
                // and cost format for LocalTotalCost.
                if (item.FieldName == "Tax")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfTax);
                    return;
                }
                else if (item.FieldName == "LocalTax")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfLocalTax);
                    return;
                }
                else if (item.FieldName == "SubTotalExTax")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotalExTax);
                    return;
                }
                else if (item.FieldName == "SubTotalWithTax")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotalWithTax);
                    return;
                }
                else if (item.FieldName == "Qty")
                {
                    e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfQty);
                    return;
                }
                else if (item.FieldName == "FOCQty")
                {
                    e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfFOCQty);
                    return;
                }
                else if (item.FieldName == "SmallestQty")
                {
                    e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfSmallestQty);
                    return;
                }
                else if (item.FieldName == "TaxableAmt")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfTaxableAmt);
                    return;
                }
                else if (item.FieldName == "SubTotal")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotal);
                    return;
                }
                else if (item.FieldName == "LocalSubTotal")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfLocalSubTotal);
                    return;
                }
                else if (item.FieldName == "LocalTotalCost")
                {
                    e.TotalValue = myDecimalSetting.FormatCost(myTotalOfLocalTotalCost);
                    return;
                }
                else if (item.FieldName == "DiscountAmt")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfDiscountAmt);
                    return;
                }
            }
        }

        #endregion

        #region Show Tax Summary Button

        /// <summary>
        /// Shows the tax summary built from the sale's master, detail and package detail tables,
        /// marked as called from cash sales.
        /// </summary>
        private void barButtonItem_ShowTaxSummary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Tax.FormTaxSummary.ShowTaxSummary(
                this,
                myDBSetting,
                myCashSale.DataTableMaster,
                myCashSale.DataTableDetail,
                myCashSale.DataTablePackageDetail,
                CYDETOR.TelroNex.Common.TaxSummaryCallerType.CashSales);
        }

        #endregion Show Tax Summary Button

        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            EndDocumentEdit();
        }

        #region ISetTaxDate

        private void iSetTaxDate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetTaxDateForm();
        }

        /// <summary>
        /// Lets the user set or clear the tax date starting from the document date and current tax
        /// date; on OK it stores the date, refreshes whether the tax type may run, shows the label
        /// only when a date is set, and replays the focused-row handler so row-level controls
        /// reflect the new date. It returns whether the dialog was accepted.
        /// </summary>
        private bool SetTaxDateForm()
        {
            using (CYDETOR.TelroNex.CommonForms.FormSetTaxDate formSetTaxDate = new CYDETOR.TelroNex.CommonForms.FormSetTaxDate(myDBSetting, (DateTime)myCashSale.DocDate))
            {
                formSetTaxDate.TaxDate = myCashSale.TaxDate;
                if (formSetTaxDate.ShowDialog(this) == DialogResult.OK)
                {
                    myCashSale.TaxDate = formSetTaxDate.TaxDate;
                    myIsAllowRunTaxType = myCashSale.IsAllowRunTaxType;
                    lblTaxDateDisplay.Visible = myCashSale.TaxDate.HasValue;
                    if (myCashSale.TaxDate.HasValue)
                        lblTaxDateDisplay.Text = Localizer.GetString(CashSaleStringId.Code_TaxDateDisplay, myCashSaleCommand.TaxTypeDisplayName, ((DateTime)myCashSale.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    gvDetail_FocusedRowChanged(gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                    return true;
                }
            }
            return false;
        }
        #endregion ISetTaxDate

        private void bChkItmCalcDiscountOnUnitPrice_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The check box is written back only after the form has finished loading, so setting
            // its initial state during load does not change the sale.
            if (myIsFinishLoadForm)
                myCashSale.CalcDiscountOnUnitPrice = bChkItmCalcDiscountOnUnitPrice.Checked;
        }

        #region TaxDocNo

        private void lookUpEdit_TaxDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            // Copies the chosen format text into the tax document number editor, and
            // EndCurrentEdit pushes that value to the bound data at once instead of waiting for
            // the editor to lose focus.
            textEditTaxDocNo.Text = lookUpEdit_TaxDocNoFormat.Text;
            textEditTaxDocNo.BindingManager.EndCurrentEdit();
        }

        private void textEditTaxDocNo_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the tax document number tooltip in step with every change of its value.
            SetTaxDocNoToolTip();
        }

        #endregion TaxDocNo
    }
}
