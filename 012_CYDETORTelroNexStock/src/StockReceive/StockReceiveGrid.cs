/*
 * Supplies the Stock Receive details of the shared stock document grid: two extra columns (each
 * given as field name then caption), RCV as the table for user-defined fields, and a localized
 * listing caption.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    /// <summary>The StockReceive master list of its command and search forms (see StockDocumentGrid).</summary>
    public class StockReceiveGrid : StockDocumentGrid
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
            get { return "RCV"; }
        }

        protected override string ListingCaption
        {
            get { return Localizer.GetString(StockReceiveStringId.Code_StockReceiveListing); }
        }
    }
}
