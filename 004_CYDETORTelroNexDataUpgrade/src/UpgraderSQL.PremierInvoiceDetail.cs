/*
 * Copies one legacy invoice detail row, plus header values from its master row, into an
 * InvoiceDetail during the SQL data upgrade. Raw column values pass through Data.Convert and the
 * upgrader's conversion helpers; where a source value is empty or null, the code either falls back
 * to another column or skips the assignment.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.GL.JournalEntry;

namespace CYDETOR.TelroNex.DataUpgrade
{
    using Data = CYDETOR.Data;
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// The checkDateMsg argument is used only when validating the order date that becomes
        /// YourPODate.
        /// </summary>
        private void SetCommonPremierInvoiceDetailFields(InvoiceDetail docDetail, DataRow detailRow, DataRow masterRow, UDF.UDFColumn[] detailUDFColumns, String checkDateMsg)
        {
            docDetail.Numbering = Data.Convert.ToDBString(detailRow["Numbering"]);
            docDetail.ItemCode = Data.Convert.ToDBString(detailRow["ItemCode"]);
            docDetail.Location = this.ConvertToLocation(detailRow["Location"]);
            docDetail.Description = Data.Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = Data.Convert.ToDBString(detailRow["LongDescription"]);
            // Receives the project and job values from both the detail row and the master row, so
            // the helper can resolve them together.
            docDetail.ProjNo = this.ConvertToProject(detailRow["ProjNo"], detailRow["Job"], 
                masterRow["ProjNo"], masterRow["Job"]);
            // Discount is assigned only when the preprocessed text is non-empty, so a blank legacy
            // discount leaves the detail's existing value.
            String discount = this.PreprocessDiscount(detailRow["Discount"].ToString());
            if (discount.Length > 0)
                docDetail.Discount = discount;
            // A tax type derived from the GST option and the master's GST rate takes precedence;
            // the TaxType column is used only when that result is empty.
            String taxType = this.GetGSTTaxType(detailRow["GSTOption"].ToString(), Data.Convert.ToDecimal(masterRow["GSTRate"]), true);
            if (taxType.Length > 0)
                docDetail.TaxType = taxType;
            else
                docDetail.TaxType = Data.Convert.ToDBString(detailRow["TaxType"]);
            docDetail.Transferable = Data.Convert.ToBoolean(detailRow["Transferable"]);
            docDetail.PrintOut = Data.Convert.ToBoolean(detailRow["PrintOut"]);
            // OurDONo comes from the master row, so every detail of the same document gets the
            // same value.
            docDetail.OurDONo = Data.Convert.ToDBString(masterRow["OurDONo"]);
            docDetail.YourPONo = Data.Convert.ToDBString(detailRow["YourPONo"]);
            docDetail.YourPODate = this.ConvertToValidDBDateTime(checkDateMsg,
                Localizer.GetString(UpgraderString.YourPODate), Data.Convert.ToDBDateTime(detailRow["OrderDate"]));
            // A null delivery date is skipped rather than converted, leaving the detail's default.
            if (detailRow["DeliveryDate"] != DBNull.Value)
                docDetail.DeliveryDate = Data.Convert.ToDateTime(detailRow["DeliveryDate"]);
            // User-defined field values are copied last into the detail's underlying row, using
            // the supplied column list.
            this.CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
        }
    }
}
