/*
 * Fills a GoodsReceivedNoteDetail from a source detail row and its master row, using shared
 * upgrader helpers for location, project, discount, tax type and dates, then copies the row's
 * user-defined fields.
 */
#region Migration SQL
#region Imports
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
#endregion

namespace CYDETOR.TelroNex.DataUpgrade {
    public partial class UpgraderSQL : Upgrader {
        private void SetCommonPremierGRDetailFields(GoodsReceivedNoteDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg) {
            docDetail.Numbering = Convert.ToDBString(detailRow["Numbering"]);
            docDetail.ItemCode = Convert.ToDBString(detailRow["ItemCode"]);
            docDetail.Location = ConvertToLocation(detailRow["Location"]);
            docDetail.Description = Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
            // Both the detail's and the master's project and job values are passed, so the result
            // can depend on the header as well as the line.
            docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
            string discountSQL = PreprocessDiscount(detailRow["Discount"].ToString());
            // An empty preprocessed discount leaves Discount unchanged.
            if (discountSQL.Length > 0) {
                docDetail.Discount = discountSQL;
            }
            string gstTaxTypeSQL = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), false);
            // A tax type derived from the GST option and the master's GST rate takes precedence;
            // only an empty result falls back to the row's own TaxType column.
            if (gstTaxTypeSQL.Length > 0) {
                docDetail.TaxType = gstTaxTypeSQL;
            } else {
                docDetail.TaxType = Convert.ToDBString(detailRow["TaxType"]);
            }
            docDetail.Transferable = Convert.ToBoolean(detailRow["Transferable"]);
            docDetail.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);
            docDetail.OurPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.OurPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));
            // A null delivery date leaves DeliveryDate unchanged.
            if (detailRow["DeliveryDate"] != System.DBNull.Value) {
                docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
            }
            docDetail.OurPONo = Convert.ToDBString(detailRow["OurPONo"]);
            docDetail.ForeignCharges = Convert.ToDecimal(detailRow["ForeignCharges"]);
            docDetail.LocalCharges = Convert.ToDecimal(detailRow["LocalCharges"]);
            docDetail.Duty = Convert.ToDecimal(detailRow["Duty"]);

            // User-defined fields go straight into the detail's underlying data row.
            CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
        }
    }
}
#endregion Migration SQL
