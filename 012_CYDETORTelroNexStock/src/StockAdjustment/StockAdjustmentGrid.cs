/*
 * Fills in StockDocumentGrid's three abstract properties for stock adjustments: one extra column,
 * the ADJ user defined fields table and the localized listing caption.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    /// <summary>The StockAdjustment master list of its command and search forms (see StockDocumentGrid).</summary>
    public class StockAdjustmentGrid : StockDocumentGrid
    {
        protected override string[][] DocumentColumns
        {
            get
            {
                // Each pair is field name then caption; the base grid places RefDocNo after
                // Description and before Print Count.
                return new string[][] {
                    new string[] { "RefDocNo", "Ref. Doc. No." },
                };
            }
        }

        protected override string UDFTableName
        {
            get { return "ADJ"; }
        }

        protected override string ListingCaption
        {
            get { return Localizer.GetString(StockAdjustmentStringId.Code_StockAdjustmentListing); }
        }
    }
}
