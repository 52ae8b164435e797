/*
 * Holds the user's choices for the stock card report and turns them into readable option lines.
 * The choices are a date range, location, item, group and type filters, item and balance switches,
 * and UOM, batch and grouping options. The object is serializable and carries version 2, but its
 * database setting is not serialized. That setting must be assigned again before the text builders
 * run, since they pass it to fiscal year and module lookups. IsVersionMatch resets undefined enum
 * values, and the three text builders extend the base class lists with this report's entries.
 */
using System;
using System.Text;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Stock.StockCard
{
    [Serializable]
    public class StockCardFormCriteria : ReportCriteria
    {
        /// <summary>
        /// Null means no bound; a non-null value must be a DateTime, because GetFilterOptionsText
        /// casts it directly.
        /// </summary>
        private object myFromDate;
        private object myToDate;
        protected ShowUOMOption myUOMOption;

        protected GroupByItemGroupTypeLocationOption myGroupBy;

        private bool myAdvancedOptions;

        protected PrintBatchOption myBatchOption = PrintBatchOption.NotPrintBatch;

        /// <summary>
        /// Not serialized, so a restored instance needs DBSetting set before GetFilterOptionsText
        /// or GetOtherOptionsText pass it to FiscalYear and ModuleControl.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;

        /// <summary>
        /// The filter captions are localized when the criteria object is constructed.
        /// </summary>
        private Filter myLocationFilter = 
            new Filter("A", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.Location);
        private Filter myStockItemFilter = 
            new Filter("A", "ItemCode", Localizer.GetString(StockStringId.StockItem), FilterControlType.StockItem);
        private Filter myStockGroupFilter = 
            new Filter("Item", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
        private Filter myStockItemTypeFilter =
            new Filter("Item", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);

        /// <summary>
        /// By default, active items and zero balances are included and same-cost entries are
        /// merged, while inactive and non-transaction items are left out.
        /// </summary>
        private bool myActiveItem = true;
        private bool myInactiveItem;

        private bool myMergeSameCost = true;
        private bool myIncludeZeroBalance = true;
        private bool myIncludeNonTransactionItem;

        public StockCardFormCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myVersion = 2;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 2;
        }

        protected override bool IsVersionMatch()
        {
            // Each enum field holding a value outside its defined members is reset to a named
            // default before the base check runs. This way the text builders below only ever see
            // defined values.
            if (!Enum.IsDefined(myUOMOption.GetType(), myUOMOption))
                myUOMOption = ShowUOMOption.NotMultiUOM;
            if (!Enum.IsDefined(myBatchOption.GetType(), myBatchOption))
                myBatchOption = PrintBatchOption.NotPrintBatch;
            if (!Enum.IsDefined(myGroupBy.GetType(), myGroupBy))
                myGroupBy = GroupByItemGroupTypeLocationOption.None;

            return base.IsVersionMatch();
        }

        public DBSetting DBSetting { get { return myDBSetting; } set { myDBSetting = value; } }
        public object FromDate { get { return myFromDate; } set { myFromDate = value; } }
        public object ToDate { get { return myToDate; } set { myToDate = value; } }

        public Filter LocationFilter { get { return myLocationFilter; } }
        public Filter StockItemFilter { get { return myStockItemFilter; } }
        public Filter StockGroupFilter { get { return myStockGroupFilter; } }
        public Filter StockItemTypeFilter { get { return myStockItemTypeFilter; } }

        public bool ActiveItem { get { return myActiveItem; } set { myActiveItem = value; } }
        public bool InactiveItem { get { return myInactiveItem; } set { myInactiveItem = value; } }

        public bool MergeSameCost { get { return myMergeSameCost; } set { myMergeSameCost = value; } }
        public bool IncludeZeroBalance { get { return myIncludeZeroBalance; } set { myIncludeZeroBalance = value; } }

        public bool IncludeNonTransactionItem { get { return myIncludeNonTransactionItem; } set { myIncludeNonTransactionItem = value; } }
        public ShowUOMOption UOMOption { get { return myUOMOption; } set { myUOMOption = value; } }

        public PrintBatchOption BatchOption { get { return myBatchOption; } set { myBatchOption = value; } }

        public GroupByItemGroupTypeLocationOption GroupBy { get { return myGroupBy; } set { myGroupBy = value; } }

        public bool AdvancedOptions { get { return myAdvancedOptions; } set { myAdvancedOptions = value; } }

        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList txtFilterOptions = base.GetFilterOptionsText();

            string txt = string.Empty;

            // With no start date, the range is shown as beginning at the fiscal year's actual data
            // start date; with no end date, no ToDate line is written at all.
            if (myFromDate != null)
                txt = ((DateTime)myFromDate).ToLongDateString();
            else
                txt = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.ToLongDateString();

            txtFilterOptions.Add(Localizer.GetString(StockStringId.FromDate, txt));
                        
            if (myToDate != null)
                txtFilterOptions.Add(Localizer.GetString(StockStringId.ToDate, ((DateTime)myToDate).ToLongDateString()));
            
            txt = string.Empty;

            // The location filter line appears only when multi-location stock is enabled; the
            // item, group and type filters do not depend on a module, and each is added only when
            // its text is non-empty.
            ModuleControl moduleController = ModuleControl.GetOrCreate(myDBSetting);
            if (moduleController.ModuleController.MultiLocationStock.Enable)
            {
                txt = myLocationFilter.BuildReadableText(false);
                if (txt.Length > 0) txtFilterOptions.Add(txt);
            }

            txt = myStockItemFilter.BuildReadableText(false);
            if (txt.Length > 0) txtFilterOptions.Add(txt);

            txt = myStockGroupFilter.BuildReadableText(false);
            if (txt.Length > 0) txtFilterOptions.Add(txt);

            txt = myStockItemTypeFilter.BuildReadableText(false);
            if (txt.Length > 0) txtFilterOptions.Add(txt);

            // The batch line depends on the BatchNo module, while the active and inactive item
            // lines that follow are always added.
            if (moduleController.ModuleController.BatchNo.Enable)
                txtFilterOptions.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(myBatchOption)));

            txtFilterOptions.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintActiveItem), myActiveItem));
            txtFilterOptions.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintInactiveItem), myInactiveItem));

            if (txtFilterOptions.Count == 0)
                txtFilterOptions.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

            return txtFilterOptions;
        }

        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList txtOtherOptions = base.GetOtherOptionsText();

            // These three switches are always listed, whichever modules are enabled.
            txtOtherOptions.Add(
                CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.MergeSameCostFIFOAndLIFO), myMergeSameCost));
            txtOtherOptions.Add(
                CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeZeroBalance), myIncludeZeroBalance));
            txtOtherOptions.Add(
                CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeNonTransactionItem), myIncludeNonTransactionItem));

            ModuleControl moduleController = ModuleControl.GetOrCreate(myDBSetting);

            // The UOM line is written only when the MultiUOM module is enabled; any value other
            // than NotMultiUOM or SeparateUOM is reported as ConvertToBase.
            if (moduleController.ModuleController.MultiUOM.Enable)
            {
                if (myUOMOption == ShowUOMOption.NotMultiUOM)
                    txtOtherOptions.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.NotMultiUOM)));
                else if (myUOMOption == ShowUOMOption.SeparateUOM)
                    txtOtherOptions.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.SeparateUOM)));
                else
                    txtOtherOptions.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ConvertToBase)));
            }

            return txtOtherOptions;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList txtReportOptions = base.GetReportOptionsText();

            // A negative value is written back as None before the label is looked up, so building
            // this text also changes the stored GroupBy.
            if (myGroupBy < 0)
                myGroupBy = GroupByItemGroupTypeLocationOption.None;
            txtReportOptions.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            return txtReportOptions;
        }
    }
}
