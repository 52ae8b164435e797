/*
 * Copies one legacy cash sale detail row, together with fields from its master row, onto a
 * CashSaleDetail, and fills a SalesPayment from payment values held in the upgrader's instance
 * fields. Those myPayment fields are shared state, so they must be set before MakePayment is
 * called.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.APRefund;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.ARAP.ARRefund;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using System.Windows.Forms;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.Application;
using CYDETOR.TelroNex.GL;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// Fills one detail line. The master row supplies the project and job values, the GST rate
        /// and the DO number, and checkDateMsg is passed on to the date validation.
        /// </summary>
        private void SetCommonPremierCashSaleDetailFields(CashSaleDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg)
        {
            docDetail.Numbering = CYDETOR.Data.Convert.ToDBString(detailRow["Numbering"]);
            docDetail.ItemCode = CYDETOR.Data.Convert.ToDBString(detailRow["ItemCode"]);
            docDetail.Location = ConvertToLocation(detailRow["Location"]);
            docDetail.Description = CYDETOR.Data.Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = CYDETOR.Data.Convert.ToDBString(detailRow["LongDescription"]);
            // Both the detail and the master project and job values go to the converter, so the
            // project can be resolved from either level.
            docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
            string discountStr = PreprocessDiscount(detailRow["Discount"].ToString());
            // An empty preprocessed discount leaves the detail's existing Discount unchanged
            // instead of overwriting it with an empty string.
            if (discountStr.Length > 0)
            {
                docDetail.Discount = discountStr;
            }
            // The GST option and the master's GST rate are mapped to a tax type first. If that
            // mapping gives an empty string, the row's own TaxType column is used instead.
            string taxType = this.GetGSTTaxType(detailRow["GSTOption"].ToString(), CYDETOR.Data.Convert.ToDecimal(masterRow["GSTRate"]), true);
            if (taxType.Length > 0)
                docDetail.TaxType = taxType;
            else
                docDetail.TaxType = CYDETOR.Data.Convert.ToDBString(detailRow["TaxType"]);
            docDetail.Transferable = CYDETOR.Data.Convert.ToBoolean(detailRow["Transferable"]);
            docDetail.PrintOut = CYDETOR.Data.Convert.ToBoolean(detailRow["PrintOut"]);
            // This comes from the master row, so every line of a document gets the same DO number.
            docDetail.OurDONo = CYDETOR.Data.Convert.ToDBString(masterRow["OurDONo"]);
            docDetail.YourPONo = CYDETOR.Data.Convert.ToDBString(detailRow["YourPONo"]);
            // The source OrderDate becomes YourPODate only after the validity check, which uses
            // checkDateMsg and the localized field name.
            docDetail.YourPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.YourPODate), CYDETOR.Data.Convert.ToDBDateTime(detailRow["OrderDate"]));
            docDetail.DeliveryDate = CYDETOR.Data.Convert.ToDBDateTime(detailRow["DeliveryDate"]);
            // User-defined fields are written straight into the underlying DetailRow.
            CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
        }

        /// <summary>
        /// Both out values are always false and 0 here. The method returns true only when a payment
        /// detail was added.
        /// </summary>
        private bool MakePayment(SalesPayment payment, int mode, out bool printReport, out decimal changeAmount)
        {
            printReport = false;
            changeAmount = 0;

            // A zero amount still creates a payment. Only a negative amount skips it.
            if (myPaymentAmount >= 0)
            {
                payment.DocDate = myPaymentDate;
                payment.DocNo = myPaymentDocNo;

                // Each successful call adds exactly one payment detail line.
                SalesPaymentDetail paymentDetail = payment.NewDetail();
                paymentDetail.PaymentMethod = myPaymentMethod;
                paymentDetail.ChequeNo = myPaymentChequeNo;
                paymentDetail.PaymentAmount = myPaymentAmount;
                paymentDetail.PaymentBy = myPaymentBy;
                paymentDetail.BankCharge = myPaymentBankChargeAmount;

                return true;
            }

            return false;
        }
    }
}
