/*
 * Copies one source cash purchase detail row onto a CashPurchaseDetail in place, taking the
 * project/job fallback values and the GST rate from the document's master row, then copying
 * user-defined field values last.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using Convert = CYDETOR.Data.Convert;
namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        private void SetCommonPremierCPDetailFields(CashPurchaseDetail docDetail, DataRow detailRow, DataRow masterRow
            , UDFColumn[] detailUDFColumns, string checkDateMsg)
        {
            docDetail.Numbering = Convert.ToDBString(detailRow["Numbering"]);
            docDetail.ItemCode = Convert.ToDBString(detailRow["ItemCode"]);
            docDetail.Location = ConvertToLocation(detailRow["Location"]);
            docDetail.Description = Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
            // Detail and master project/job values are passed together, and ConvertToProject
            // decides which to use.
            docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"]
                    , masterRow["ProjNo"], masterRow["Job"]);

            // Discount is assigned only when the preprocessed text is non-empty, so an empty
            // result keeps the detail's existing discount.
            string discount = PreprocessDiscount(detailRow["Discount"].ToString());
            if (discount.Length > 0)
                docDetail.Discount = discount;

            // A tax type derived from the GST option and the master's GST rate wins; when it comes
            // back empty, the row's own TaxType column is used.
            string taxType = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), false);
            if (taxType.Length > 0)
                docDetail.TaxType = taxType;
            else
                docDetail.TaxType = Convert.ToDBString(detailRow["TaxType"]);

            docDetail.Transferable = Convert.ToBoolean(detailRow["Transferable"]);
            docDetail.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);
            // The order date is checked under its localized field name, with checkDateMsg passed
            // along to the check.
            docDetail.OurPODate = ConvertToValidDBDateTime(checkDateMsg
                    , Localizer.GetString(UpgraderString.OurPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));

            // A null delivery date leaves DeliveryDate untouched instead of converting it.
            if (detailRow["DeliveryDate"] != DBNull.Value)
                docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
            docDetail.OurPONo = Convert.ToDBString(detailRow["OurPONo"]);

            //Forex
            docDetail.ForeignCharges = Convert.ToDecimal(detailRow["ForeignCharges"]);
            docDetail.LocalCharges = Convert.ToDecimal(detailRow["LocalCharges"]);
            docDetail.Duty = Convert.ToDecimal(detailRow["Duty"]);

            // User-defined columns are copied straight into the detail's underlying row after the
            // typed fields are set.
            CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
        }
    }
}
