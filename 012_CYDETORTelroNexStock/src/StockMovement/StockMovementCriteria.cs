/*
 * Holds the serializable options of the stock movement report. These are the item, group, type and
 * location filters, the date range as strings, and the UOM, batch, sort and grouping choices. They
 * also include flags for active and inactive items, zero balances, non-transaction items and
 * column visibility. The three text methods each extend the base class list with readable lines,
 * which describe the chosen filters, other options and report options. The visibility flags hide
 * the UOM and batch lines when those modules are hidden.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Stock.StockMovement
{
    [Serializable]
    public class StockMovementCriteria : SearchFilter.ReportCriteria
    {
        protected InventorySortByOption mySortBy;
        protected ShowUOMOption myShowUOM;
        protected GroupByItemGroupTypeLocationOption myGroupBy;

        /// <summary>
        /// A filter's readable text is only listed when it is not empty.
        /// </summary>
        private Filter myLocationFilter = new Filter("s", "Location", Localizer.GetString(StockStringId.LocationCode), FilterControlType.Location);
        private string myFromDate;
        private string myToDate;
        private Filter myStockItemFilter = new Filter("s", "ItemCode", Localizer.GetString(StockStringId.ItemCode), FilterControlType.ItemCode);
        private Filter myStockGroupFilter = new Filter("i", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
        private Filter myStockItemTypeFilter = new Filter("i", "ItemType", Localizer.GetString(StockStringId.StockItemType), FilterControlType.ItemType);
        /// <summary>
        /// By default active batches are printed and both active and inactive items are included,
        /// so the filter text lists both item states.
        /// </summary>
        protected PrintBatchOption myPrintBatch = PrintBatchOption.PrintActiveBatch;
        private bool myPrintActiveItem = true;
        private bool myPrintInactiveItem = true;
        private bool myIncludeZeroBalance;
        private bool myIncludeNonTransactionItem;
        System.Collections.ArrayList arrReadableTextList = new System.Collections.ArrayList();

        /// <summary>
        /// UOMVisible and BatchVisible also suppress the UOM and batch lines in the option text;
        /// LocationVisible does not change the text.
        /// </summary>
        private bool myUOMVisible = true;
        private bool myLocationVisible = true;
        private bool myBatchVisible = true;

        /// <summary>
        /// Stores version 3 with the criteria, the same value InitCurrentVersion gives as current.
        /// </summary>
        public StockMovementCriteria() 
        {
            myVersion = 3;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        public SearchFilter.Filter LocationFilter { get { return myLocationFilter; } }
        
        public SearchFilter.Filter StockItemFilter { get { return myStockItemFilter; } }

        public SearchFilter.Filter StockGroupFilter { get { return myStockGroupFilter; } }

        public SearchFilter.Filter StockItemTypeFilter { get { return myStockItemTypeFilter; } }

        public InventorySortByOption SortBy { get { return mySortBy; } set { mySortBy = value; } }

        public ShowUOMOption ShowUOMOption { get { return myShowUOM; } set { myShowUOM = value; } }

        public PrintBatchOption PrintBatchOptions { get { return myPrintBatch; } set { myPrintBatch = value; } }

        public GroupByItemGroupTypeLocationOption GroupBy { get { return myGroupBy; } set { myGroupBy = value; } }

        public bool PrintActiveItem { get { return myPrintActiveItem; } set { myPrintActiveItem = value; } }

        public bool PrintInactiveItem { get { return myPrintInactiveItem; } set { myPrintInactiveItem = value; } }

        public bool UOMVisible { get { return myUOMVisible; } set { myUOMVisible = value; } }

        public bool LocationVisible { get { return myLocationVisible; } set { myLocationVisible = value; } }

        public bool BatchVisible { get { return myBatchVisible; } set { myBatchVisible = value; } }

        /// <summary>
        /// The dates are kept as strings and printed exactly as given.
        /// </summary>
        public string FromDate { get { return myFromDate; } set { myFromDate = value; } }

        public string ToDate { get { return myToDate; } set { myToDate = value; } }

        public bool IncludeZeroBalance { get { return myIncludeZeroBalance; } set { myIncludeZeroBalance = value; } }
        public bool IncludeNonTransactionItem { get { return myIncludeNonTransactionItem; } set { myIncludeNonTransactionItem = value; } }

        /// <summary>
        /// Lines are added in a fixed order: dates, item, group, type and location filters, then
        /// the item state and the batch option.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            System.Collections.ArrayList filterOptionList = base.GetFilterOptionsText();
            string filterText = string.Empty;
            filterOptionList.Add(Localizer.GetString(StockStringId.FromDate, myFromDate));
            filterOptionList.Add(Localizer.GetString(StockStringId.ToDate, myToDate));
            filterText = myStockItemFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                filterOptionList.Add(filterText);
            filterText = myStockGroupFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                filterOptionList.Add(filterText);
            filterText = myStockItemTypeFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                filterOptionList.Add(filterText);
            filterText = myLocationFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                filterOptionList.Add(filterText);
            
            // Both flags give "active & inactive"; when neither flag is set, the last branch still
            // prints the inactive text.
            if (myPrintActiveItem && myPrintInactiveItem)
            {
                filterOptionList.Add(Localizer.GetString(StockStringId.ItemActiveOption, Localizer.GetString(StockStringId.PrintActiveItem) + " & " + Localizer.GetString(StockStringId.PrintInactiveItem)));
            }
            else if (myPrintActiveItem)
            {
                filterOptionList.Add(Localizer.GetString(StockStringId.ItemActiveOption, Localizer.GetString(StockStringId.PrintActiveItem)));
            }
            else
            {
                filterOptionList.Add(Localizer.GetString(StockStringId.ItemActiveOption, Localizer.GetString(StockStringId.PrintInactiveItem)));
            }

            // The batch choice is only described when batches are visible.
            if (myBatchVisible)
            {
                switch (myPrintBatch)
                {
                    case PrintBatchOption.PrintEmptyBatch:
                        filterOptionList.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintEmptyBatch)));
                        break;
                    case PrintBatchOption.PrintAllBatch:
                        filterOptionList.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintAllBatch)));
                        break;
                    case PrintBatchOption.PrintExpiredBatch:
                        filterOptionList.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintExpiredBatch)));
                        break;
                    case PrintBatchOption.PrintActiveBatch:
                        filterOptionList.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintActiveBatch)));
                        break;
                }
            }
            if (filterOptionList.Count == 0)
                filterOptionList.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            return filterOptionList;
        }

        /// <summary>
        /// The two include flags are always listed as yes/no text; the UOM choice is listed only
        /// when UOMs are visible.
        /// </summary>
        protected override System.Collections.ArrayList GetOtherOptionsText()
        {
            System.Collections.ArrayList otherOptionsList = base.GetOtherOptionsText();

            otherOptionsList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeZeroBalance), myIncludeZeroBalance));
            otherOptionsList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeNonTransactionItem), myIncludeNonTransactionItem));

            if (myUOMVisible)
            {
                switch (myShowUOM)
                {
                    case ShowUOMOption.ShowMultiUOM:
                        otherOptionsList.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowMultiUOM)));
                        break;
                    case ShowUOMOption.ShowDefaultReportUOM:
                        otherOptionsList.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowDefaultReportUOM)));
                        break;
                    case ShowUOMOption.ShowSmallestUOM:
                        otherOptionsList.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowSmallestUOM)));
                        break;
                }
            }
            return otherOptionsList;
        }

        /// <summary>
        /// The grouping and sort choices are localized from their enum values.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList reportOptionsList = base.GetReportOptionsText();
            reportOptionsList.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            reportOptionsList.Add(GetSortByText(Localizer.GetString(mySortBy)));
            return reportOptionsList;
        }

    }

    /// <summary>
    /// These 30 names are the quantity columns ReportTypeHandler formats. SummaryTables fills the
    /// ones that match a document type or I/O column, and it always writes PurchaseQty, SalesQty,
    /// SalesQtyExcludedPOS, TotalInQty, TotalOutQty and CFQty. AddNewColumns with the bool argument
    /// leaves out the first name, BFQty.
    /// </summary>
    public static class StockMovementCols
    {
        public static string[] ArrCol = new string[] 
            { "BFQty", "GRQty", "PIQty", "CPQty", "SRQty", "ASIQty", "SAIQty", "STIQty","UCIQty", "CNQty", 
              "DRQty", "TotalInQty", "DOQty", "IVQty", "CSQty", "DNQty", "SIQty", "ASOQty", "SAOQty", "STOQty",
              "UCOQty", "WOQty", "PRQty", "GTQty", "OSQty", "PurchaseQty", "SalesQty", "TotalOutQty", "CFQty", 
              "SalesQtyExcludedPOS" };
    }

}
