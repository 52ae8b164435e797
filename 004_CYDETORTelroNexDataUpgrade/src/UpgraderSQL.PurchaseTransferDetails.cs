/*
 * Fills purchase-side transfer detail objects from source DataRows during data upgrade. Each
 * transfer method first calls SetCommonPremierPurchaseTransferDetailFields for the shared columns.
 * It then copies the fields its own document type adds: delivery date for purchase orders; PO
 * number, PO date, delivery date and charges for goods received notes, purchase invoices and cash
 * purchases; PO and DO references for purchase returns. The request-quotation method maps every
 * field itself and ends by copying UDF columns into the detail's DataRow. Dates that go through
 * ConvertToValidDBDateTime are passed the caller's checkDateMsg along with a localized field
 * label.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.GL;
using CYDETOR.Data;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade {
    public partial class UpgraderSQL : Upgrader {
        /// <summary>
        /// Purchase orders add only the delivery date on top of the shared purchase fields.
        /// </summary>
        private void SetCommonPremierPurchaseOrderTransferDetailFields(PurchaseOrderPartialTransferDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns) {
            SetCommonPremierPurchaseTransferDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
            // The conversion runs only for a non-null DeliveryDate; a DBNull column leaves the
            // detail's current delivery date as it was.
            if (detailRow["DeliveryDate"] != DBNull.Value) {
                docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
            }
        }

        private void SetCommonPremierGoodsReceivedNoteTransferDetailFields(GoodsReceivedNotePartialTransferDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg) {
            SetCommonPremierPurchaseTransferDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
            docDetail.OurPONo = Convert.ToDBString(detailRow["OurPONo"]);
            // The PO date is read from the OrderDate column, not a column named after the
            // property. It goes into ConvertToValidDBDateTime together with checkDateMsg and the
            // localized OurPODate label.
            docDetail.OurPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.OurPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));
            if (detailRow["DeliveryDate"] != DBNull.Value) {
                docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
            }
            // Unlike the delivery date, charges and duty have no null check, so they always pass
            // through the aliased CYDETOR.Data.Convert.
            docDetail.ForeignCharges = Convert.ToDecimal(detailRow["ForeignCharges"]);
            docDetail.LocalCharges = Convert.ToDecimal(detailRow["LocalCharges"]);
            docDetail.Duty = Convert.ToDecimal(detailRow["Duty"]);
        }

        /// <summary>
        /// Purchase invoices use the same column mapping as goods received notes, applied after the
        /// shared purchase fields.
        /// </summary>
        private void SetCommonPremierPurchaseInvoiceTransferDetailFields(PurchaseInvoicePartialTransferDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg) {
            SetCommonPremierPurchaseTransferDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
            docDetail.OurPONo = Convert.ToDBString(detailRow["OurPONo"]);
            docDetail.OurPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.OurPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));
            if (detailRow["DeliveryDate"] != DBNull.Value) {
                docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
            }
            docDetail.ForeignCharges = Convert.ToDecimal(detailRow["ForeignCharges"]);
            docDetail.LocalCharges = Convert.ToDecimal(detailRow["LocalCharges"]);
            docDetail.Duty = Convert.ToDecimal(detailRow["Duty"]);
        }

        /// <summary>
        /// Cash purchases use the same column mapping as goods received notes and purchase
        /// invoices.
        /// </summary>
        private void SetCommonPremierCashPurchaseTransferDetailFields(CashPurchasePartialTransferDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg) {
            SetCommonPremierPurchaseTransferDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
            docDetail.OurPONo = Convert.ToDBString(detailRow["OurPONo"]);
            docDetail.OurPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.OurPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));
            if (detailRow["DeliveryDate"] != DBNull.Value) {
                docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
            }
            docDetail.ForeignCharges = Convert.ToDecimal(detailRow["ForeignCharges"]);
            docDetail.LocalCharges = Convert.ToDecimal(detailRow["LocalCharges"]);
            docDetail.Duty = Convert.ToDecimal(detailRow["Duty"]);
        }

        /// <summary>
        /// Purchase returns carry a delivery-order reference instead of a delivery date and
        /// charges.
        /// </summary>
        private void SetCommonPremierPurchaseReturnTransferDetailFields(PurchaseReturnPartialTransferDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg) {
            SetCommonPremierPurchaseTransferDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
            docDetail.OurPONo = Convert.ToDBString(detailRow["OurPONo"]);
            docDetail.OurPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.OurPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));
            docDetail.YourDONo = Convert.ToDBString(detailRow["YourDONo"]);
            // YourDODate is read from the DODate column and goes through the same date check as
            // the PO date, with its own localized label.
            docDetail.YourDODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.YourDODate), Convert.ToDBDateTime(detailRow["DODate"]));
        }

        /// <summary>
        /// Unlike the transfer variants, this method does not call the shared purchase helper, so
        /// every column it needs is mapped here.
        /// </summary>
        private void SetCommonPremierRQDetailFields(RequestQuotationDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns) {
            docDetail.Numbering = Convert.ToDBString(detailRow["Numbering"]);
            docDetail.ItemCode = Convert.ToDBString(detailRow["ItemCode"]);
            docDetail.Location = ConvertToLocation(detailRow["Location"]);
            docDetail.Description = Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
            // Both the detail row's and the master row's ProjNo and Job values are handed to
            // ConvertToProject.
            docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
            // When PreprocessDiscount returns an empty string, Discount is not assigned and keeps
            // its current value.
            string discStr = PreprocessDiscount(detailRow["Discount"].ToString());
            if (discStr.Length > 0) {
                docDetail.Discount = discStr;
            }
            // A tax type derived from the row's GSTOption and the master's GSTRate takes priority.
            // The row's own TaxType column is used only when that derivation yields an empty
            // string.
            string taxType = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), false);
            if (taxType.Length > 0) {
                docDetail.TaxType = taxType;
            }
            else {
                docDetail.TaxType = Convert.ToDBString(detailRow["TaxType"]);
            }
            docDetail.Transferable = Convert.ToBoolean(detailRow["Transferable"]);
            docDetail.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);
            // As in the transfer methods, a null DeliveryDate skips the assignment instead of
            // converting DBNull.
            if (detailRow["DeliveryDate"] != DBNull.Value) {
                docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
            }
            // UDF values are copied last, directly into the detail's underlying DataRow rather
            // than through properties.
            CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
        }
    }
}
