/*
 * Holds the serializable options for the reorder-advice report: filters on item code, group, type
 * and location; flags for per-location, PO/SO inclusion, all-UOM calculation and active/inactive
 * items; and group-by and sort-by choices. GetFilterOptionsText and GetReportOptionsText turn
 * these options into readable lines appended to the base class lists. DBSetting is not serialized,
 * so after deserialization it must be assigned again before GetFilterOptionsText, which uses it to
 * reach the module controller.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Stock.ReorderAdvice
{
    [Serializable]
    public class ReorderAdviceCriteria : ReportCriteria
    {
        /// <summary>
        /// Uses table alias "b", matching the balance alias that the reorder SQL uses for
        /// b.Location; the item filters use alias "i".
        /// </summary>
        private Filter myItemLocationFilter = new Filter("b", "Location", Localizer.GetString(StockStringId.LocationCode), FilterControlType.Location);
        public Filter ItemLocationFilter
        {
            get { return myItemLocationFilter; }
            set { myItemLocationFilter = value; }
        }
        private Filter myItemCodeFilter = new Filter("i", "ItemCode", Localizer.GetString(StockStringId.ItemCode), FilterControlType.Item);
        public Filter ItemCodeFilter
        {
            get { return myItemCodeFilter; }
            set { myItemCodeFilter = value; }
        }
        private Filter myItemGroupFilter = new Filter("i", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
        public Filter ItemGroupFilter
        {
            get { return myItemGroupFilter; }
            set { myItemGroupFilter = value; }
        }
        private Filter myItemTypeFilter = new Filter("i", "ItemType", Localizer.GetString(StockStringId.StockItemType), FilterControlType.ItemType);
        public Filter ItemTypeFilter
        {
            get { return myItemTypeFilter; }
            set { myItemTypeFilter = value; }
        }

        private bool myByLocation;
        public bool ByLocation
        {
            get { return myByLocation; }
            set { myByLocation = value; }
        }

        /// <summary>
        /// IncludePOSO, CalculateAllUOM and PrintActiveItem default to true; the other flags
        /// default to false.
        /// </summary>
        private bool myIncludePOSO = true;
        public bool IncludePOSO
        {
            get { return myIncludePOSO; }
            set { myIncludePOSO = value; }
        }
        private bool myLocationVisible;
        public bool LocationVisible
        {
            get { return myLocationVisible; }
            set { myLocationVisible = value; }
        }

        private bool myUOMVisible;
        public bool UOMVisible
        {
            get { return myUOMVisible; }
            set { myUOMVisible = value; }
        }

        private bool myCalculateAllUOM = true;
        public bool CalculateAllUOM
        {
            get { return myCalculateAllUOM; }
            set { myCalculateAllUOM = value; }
        }

        private bool myPrintActiveItem = true;
        public bool PrintActiveItem
        {
            get { return myPrintActiveItem; }
            set { myPrintActiveItem = value; }
        }

        private bool myPrintInactiveItem;
        public bool PrintInactiveItem
        {
            get { return myPrintInactiveItem; }
            set { myPrintInactiveItem = value; }
        }

        protected GroupByItemGroupTypeOption myGroupBy;
        public GroupByItemGroupTypeOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        protected InventorySortByOption mySortBy;
        public InventorySortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        /// <summary>
        /// Excluded from serialization, so a deserialized instance has a null DBSetting until the
        /// property is set.
        /// </summary>
        [NonSerialized]
        protected CYDETOR.Data.DBSetting myDBSetting;
        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        private System.Collections.ArrayList arrReadableTextList = new System.Collections.ArrayList();

        public ReorderAdviceCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            // The module controller is needed only to check whether multi-location stock is
            // enabled.
            ModuleController myModel = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            System.Collections.ArrayList arrReadableTextList = base.GetFilterOptionsText();

            string strTemp;

            // A filter adds a line only when its readable text is non-empty, so filters left unset
            // produce no line.
            strTemp = myItemCodeFilter.BuildReadableText(false);
            if (strTemp.Length > 0)
                arrReadableTextList.Add(strTemp);

            strTemp = myItemGroupFilter.BuildReadableText(false);
            if (strTemp.Length > 0)
                arrReadableTextList.Add(strTemp);

            strTemp = myItemTypeFilter.BuildReadableText(false);
            if (strTemp.Length > 0)
                arrReadableTextList.Add(strTemp);

            strTemp = myItemLocationFilter.BuildReadableText(false);
            if (strTemp.Length > 0)
                arrReadableTextList.Add(strTemp);

            // The ByLocation line appears only when multi-location stock is enabled, because the
            // option has no effect without it.
            if (myModel.MultiLocationStock.Enable)
            {
                arrReadableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ByLocation), myByLocation));
            }

            // These four flags are listed on every call, whether true or false, each rendered as a
            // label with its value.
            arrReadableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeOutstandingPOOutstandingSO), myIncludePOSO));
            arrReadableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.CalculateAllUOMs), myCalculateAllUOM));
            arrReadableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintActiveItem), myPrintActiveItem));
            arrReadableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintInactiveItem), myPrintInactiveItem));

            if (arrReadableTextList.Count == 0)
            {
                arrReadableTextList.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return arrReadableTextList;
        }

        /// <summary>
        /// Appends the localized group-by and sort-by choices after whatever report options the
        /// base class supplies.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList arrReadableTextList = base.GetReportOptionsText();
            arrReadableTextList.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            arrReadableTextList.Add(GetSortByText(Localizer.GetString(mySortBy)));
            return arrReadableTextList;
        }
    }
}
