/*
 * Gives the StockDocumentGrid base what is particular to write-offs: two extra columns, each a
 * field-name/caption pair (reference document number and total), the WOFF UDF table and a
 * localized listing caption.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    /// <summary>The StockWriteOff master list of its command and search forms (see StockDocumentGrid).</summary>
    public class StockWriteOffGrid : StockDocumentGrid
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
            get { return "WOFF"; }
        }

        protected override string ListingCaption
        {
            get { return Localizer.GetString(StockWriteOffStringId.Code_StockWriteOffListing); }
        }
    }
}
