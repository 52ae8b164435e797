/*
 * Copies one legacy sales order line, held in a DataRow, onto a SalesOrderDetail, reading header
 * values such as the GST rate and project from the master row. Most columns map straight across.
 * Discount, tax type and delivery date are assigned only when the source yields a usable value,
 * and user-defined field values are copied last into the detail's own row.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.Utils;
using CYDETOR.TelroNex.UDF;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        //=========================================SO==========================================
        private void SetCommonPremierSODetailFields(SalesOrderDetail docDetail, DataRow detailRow, 
                                            DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg)
        {
            docDetail.Numbering = Convert.ToDBString(detailRow["Numbering"]);
            docDetail.ItemCode = Convert.ToDBString(detailRow["ItemCode"]);
            docDetail.Location = ConvertToLocation(detailRow["Location"]);
            docDetail.Description = Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
            // The master row's ProjNo and Job are passed alongside the line's own values, so the
            // project is resolved from both the line and its header.
            docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
            // Discount is assigned only when the preprocessed text is non-empty; otherwise the
            // detail keeps whatever discount it already had.
            string discount = PreprocessDiscount(detailRow["Discount"].ToString());
            if (discount.Length > 0)
                docDetail.Discount = discount;

            // The tax type is derived from the line's GSTOption and the header's GSTRate; when
            // that gives an empty string, the line's stored TaxType column is used instead.
            string taxType = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), true);
            if (taxType.Length > 0)
                docDetail.TaxType = taxType;
            else
                docDetail.TaxType = Convert.ToDBString(detailRow["TaxType"]);

            docDetail.Transferable = Convert.ToBoolean(detailRow["Transferable"]);
            docDetail.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);
            docDetail.YourPONo = Convert.ToDBString(detailRow["YourPONo"]);
            // YourPODate comes from the line's OrderDate column and is checked against the
            // localized field label and checkDateMsg.
            docDetail.YourPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));
            // A DBNull delivery date is skipped, so the property is left as it was rather than
            // converted.
            if (detailRow["DeliveryDate"] != DBNull.Value)
                docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);

            CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
        }
    }
}
