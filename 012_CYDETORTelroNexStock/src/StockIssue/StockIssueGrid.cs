/*
 * Configures the shared stock document grid for stock issues. It adds reference document number
 * and total columns, takes user-defined fields from ISS, and gives a localized listing caption.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    /// <summary>The StockIssue master list of its command and search forms (see StockDocumentGrid).</summary>
    public class StockIssueGrid : StockDocumentGrid
    {
        protected override string[][] DocumentColumns
        {
            get
            {
                return new string[][] {
                    new string[] { "RefDocNo", "Ref. Doc. No." },
                    new string[] { "Total", "Total" },
                };
            }
        }

        protected override string UDFTableName
        {
            get { return "ISS"; }
        }

        protected override string ListingCaption
        {
            get { return Localizer.GetString(StockIssueStringId.Code_StockIssueListing); }
        }
    }
}
