/*
 * Holds the user's stock balance choices: four filters, a start date, active and inactive item
 * flags, and the zero-balance, UOM, batch and group-by options. It also turns those choices into
 * readable lines for the printed criteria. StockBalanceHelper saves the class by serialization and
 * loads it again; the DBSetting field is not serialized, so it must be set again after loading.
 * Each of the three overridden text methods adds to the list its base returns. Some lines appear
 * only when ModuleControl reports that the matching module is enabled.
 */
using System;
using System.Collections;
using System.Text;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Stock.StockBalance
{
    [Serializable()]
    public class StockBalanceCriteria : ReportCriteria
    {
        /// <summary>
        /// The first constructor argument is "A" for the location and item code filters and "Item"
        /// for the group and type filters. StockBalanceHelper.InquireReportBuilder builds the same
        /// four filters with the same arguments.
        /// </summary>
        private Filter myLocationFilter = new Filter("A", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.Location);
        private Filter myStockItemFilter = new Filter("A", "ItemCode", Localizer.GetString(StockStringId.StockItem), FilterControlType.Item); 
        private Filter myStockGroupFilter = new Filter("Item", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
        private Filter myStockItemTypeFilter = new Filter("Item", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);

        /// <summary>
        /// Typed as object so it can be null. When it is null, the readable text falls back to the
        /// fiscal year's actual data start date. Any other value must be a DateTime, or the cast in
        /// GetFilterOptionsText throws.
        /// </summary>
        private object myFromDate;
        
        /// <summary>
        /// By default active items are printed and inactive items are not.
        /// </summary>
        private bool myActiveItem = true;
        private bool myInactiveItem = false;
        /// <summary>
        /// Has no initializer, so it starts at the enum's default value, as myZeroBalanceOption
        /// does.
        /// </summary>
        private ShowUOMOption myUOMOption; 
        private BatchOptions myBatchOption = BatchOptions.PrintAllBatch;
        private GroupByItemGroupTypeLocationOption myGroupBy = GroupByItemGroupTypeLocationOption.None;
        private ZeroBalanceOptions myZeroBalanceOption;
        private bool myAdvancedOptions = false;

        /// <summary>
        /// Not serialized, so a loaded instance has a null DBSetting until the setter runs. The
        /// text methods pass this field to FiscalYear and ModuleControl.
        /// </summary>
        [NonSerialized()]
        private DBSetting myDBSetting;

        public StockBalanceCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public object FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value; }
        }

        public Filter LocationFilter
        {
            get { return myLocationFilter; }
        }

        public Filter StockItemFilter
        {
            get { return myStockItemFilter; }
        }

        public Filter StockGroupFilter
        {
            get { return myStockGroupFilter; }
        }

        public Filter StockItemTypeFilter
        {
            get { return myStockItemTypeFilter; }
        }

        public bool ActiveItem
        {
            get { return myActiveItem; }
            set { myActiveItem = value; }
        }

        public bool InactiveItem
        {
            get { return myInactiveItem; }
            set { myInactiveItem = value; }
        }

        public ShowUOMOption UOMOption
        {
            get { return myUOMOption; }
            set { myUOMOption = value; }
        }

        public BatchOptions BatchOption
        {
            get { return myBatchOption; }
            set { myBatchOption = value; }
        }

        public GroupByItemGroupTypeLocationOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public ZeroBalanceOptions ZeroBalanceOption
        {
            get { return myZeroBalanceOption; }
            set { myZeroBalanceOption = value; }
        }

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        /// <summary>
        /// Always adds the from-date line and the two active and inactive item lines. A filter line
        /// is added only when its readable text is not empty. The location line needs the
        /// multi-location module, and the batch line needs the batch number module.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();

            // From date
            string fromDateText = String.Empty;
            if (myFromDate != null)
            {
                fromDateText = ((DateTime)myFromDate).ToLongDateString();
            }
            else
            {
                // With no date chosen, the text shows the start of actual data in the fiscal year.
                fromDateText = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.ToLongDateString();
            }
            list.Add(Localizer.GetString(StockStringId.FromDate, fromDateText));

            // Location
            string filterText = string.Empty;

            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
            {
                filterText = myLocationFilter.BuildReadableText(false);
                if (filterText.Length > 0)
                {
                    list.Add(filterText);
                }
            }
            filterText = myStockItemFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                list.Add(filterText);
            }

            filterText = myStockGroupFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                list.Add(filterText);
            }

            filterText = myStockItemTypeFilter.BuildReadableText(false);
            if (filterText.Length > 0)
            {
                list.Add(filterText);
            }
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
            {
                // Any batch option other than PrintAllBatch is reported as the empty-batch choice.
                if (myBatchOption == BatchOptions.PrintAllBatch)
                {
                    list.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintAllBatch)));
                }
                else
                {
                    list.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintEmptyBatch)));
                }
            }

            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintActiveItem), myActiveItem));
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintInactiveItem), myInactiveItem));
            if (list.Count == 0)
            {
                list.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return list;
        }

        /// <summary>
        /// Handles the three named zero-balance options the same way: each shows its own label and
        /// reports non-transaction items as not included. Any other value shows the all-records
        /// label and reports non-transaction items as included.
        /// StockBalanceHelper.GenerateReportOptions follows the same mapping. The UOM line is added
        /// only when the multi-UOM module is enabled.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList list = base.GetOtherOptionsText();

            if (myZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroBalanceQuantity)
            {
                list.Add(Localizer.GetString(StockStringId.DoNotShowZeroBalanceQuantity));
                list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeNonTransactionItem), false));
            }
            else if (myZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroBalanceQuantityAndZeroBalanceCost)
            {
                list.Add(Localizer.GetString(StockStringId.DoNotShowZeroBalanceQuantityAndZeroBalanceCost));
                list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeNonTransactionItem), false));
            }
           else if (myZeroBalanceOption == ZeroBalanceOptions.ShowAllRecords)
            {
                list.Add(Localizer.GetString(StockStringId.ShowAllRecords));
                list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeNonTransactionItem), false));
            }
            else
            {
                list.Add(Localizer.GetString(StockStringId.ShowAllRecords));
                list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeNonTransactionItem), true));
            }

            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                 list.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(this.myUOMOption)));
            }
            

            return list;
        }

        /// <summary>
        /// Adds a single group-by line, built by the base GetGroupByText from the localized group
        /// option.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();
            list.Add(GetGroupByText(Localizer.GetString(this.myGroupBy)));
            return list;
        }
    }
}
