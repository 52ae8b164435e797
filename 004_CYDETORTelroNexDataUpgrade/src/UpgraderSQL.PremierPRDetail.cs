/*
 * Copies one purchase return detail from a source detail row into a PurchaseReturnDetail, using
 * the master row for project values and the GST rate.
 */
namespace CYDETOR.TelroNex.DataUpgrade {
    
    public partial class UpgraderSQL:Upgrader {

        #region PurchaseReturn

        private void SetCommonPremierPRDetailFields(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.PurchaseReturnDetail docDetail, System.Data.DataRow detailRow, System.Data.DataRow masterRow,
            CYDETOR.TelroNex.UDF.UDFColumn[] detailUDFColumns, string checkDateMsg) {
            docDetail.Numbering = CYDETOR.Data.Convert.ToDBString(detailRow["Numbering"]);
            docDetail.ItemCode = CYDETOR.Data.Convert.ToDBString(detailRow["ItemCode"]);
            docDetail.Location = this.ConvertToLocation(detailRow["Location"]);
            docDetail.Description = CYDETOR.Data.Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = CYDETOR.Data.Convert.ToDBString(detailRow["LongDescription"]);
            // The master row's ProjNo and Job are passed along with the detail's own, so the
            // project can take the document header into account.
            docDetail.ProjNo = this.ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);

            // Discount is assigned only when preprocessing returns a non-empty string; otherwise
            // the detail keeps whatever discount it already had.
            string temp = this.PreprocessDiscount(detailRow["Discount"].ToString());
            if (temp.Length > 0) {
                docDetail.Discount = temp;
            }

            // A tax type derived from GSTOption and the master GSTRate wins; when none results,
            // the row's own TaxType column is used.
            temp = this.GetGSTTaxType(detailRow["GSTOption"].ToString(), CYDETOR.Data.Convert.ToDecimal(masterRow["GSTRate"]), false);
            if (temp.Length > 0) {
                docDetail.TaxType = temp;
            } else {
                docDetail.TaxType = CYDETOR.Data.Convert.ToDBString(detailRow["TaxType"]);
            }

            docDetail.PrintOut = CYDETOR.Data.Convert.ToBoolean(detailRow["PrintOut"]);
            // The order date is checked through ConvertToValidDBDateTime, labelled with the
            // localized field name for checkDateMsg.
            docDetail.OurPODate = this.ConvertToValidDBDateTime(checkDateMsg, CYDETOR.Localization.Localizer.GetString(UpgraderString.OurPODate), CYDETOR.Data.Convert.ToDBDateTime(detailRow["OrderDate"]));
            docDetail.OurPONo = CYDETOR.Data.Convert.ToDBString(detailRow["OurPONo"]);
            // User-defined field values are copied last, into the detail's underlying DetailRow.
            this.CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
        }
        #endregion
    }
}
