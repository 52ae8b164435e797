/*
 * Fills one CreditNoteDetail from a source credit note line and its header row, copying text
 * fields, location, project, discount, tax type, print flag, unit cost and user-defined fields.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.DataUpgrade;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        private void SetCommonPremierCreditNoteDetailFields(CreditNoteDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns)
        {

            docDetail.Numbering = Convert.ToDBString(detailRow["Numbering"]);
            docDetail.ItemCode = Convert.ToDBString(detailRow["ItemCode"]);
            docDetail.Location = ConvertToLocation(detailRow["Location"]);
            docDetail.Description = Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
            // The header's project and job are passed alongside the line's own.
            docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);



            string tempDiscountstr = PreprocessDiscount(detailRow["Discount"].ToString());
            // An empty preprocessed discount leaves the detail's current discount untouched.
            if (tempDiscountstr.Length > 0)
                docDetail.Discount = tempDiscountstr;

            // The line's GST option and the header's GST rate are mapped to a tax type first. If
            // that mapping yields an empty string, the row's own TaxType column is used instead.
            string tempTaxType = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), true);
            if (tempTaxType.Length > 0)
                docDetail.TaxType = tempTaxType;
            else
                docDetail.TaxType = Convert.ToDBString(detailRow["TaxType"]);


            docDetail.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);

            docDetail.UnitCost = Convert.ToDBDecimal(detailRow["UnitCost"]);
            // The UDF values for the listed columns are written into the detail's underlying row.
            CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
        }


    }
}
