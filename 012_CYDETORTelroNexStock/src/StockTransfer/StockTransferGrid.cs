/*
 * Adds the reference document and the from and to location columns to the shared stock document
 * grid, names XFER as its UDFTableName and takes its listing caption from the localizer.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    /// <summary>The StockTransfer master list of its command and search forms (see StockDocumentGrid).</summary>
    public class StockTransferGrid : StockDocumentGrid
    {
        protected override string[][] DocumentColumns
        {
            get
            {
                // Each inner pair is a column name followed by its caption. A new array is built
                // on every get.
                return new string[][] {
                    new string[] { "RefDocNo", "Ref. Doc. No." },
                    new string[] { "FromLocation", "From Location" },
                    new string[] { "ToLocation", "To Location" },
                };
            }
        }

        protected override string UDFTableName
        {
            get { return "XFER"; }
        }

        protected override string ListingCaption
        {
            get { return Localizer.GetString(StockStringId.PrintStockTransferListing); }
        }
    }
}
