/*
 * Serializable criteria for the stock-balance-by-location report. They hold the item, group and
 * type filters, the active and inactive flags, the UOM, batch, grouping and zero-balance options,
 * and the chosen locations, and they turn these into readable lines for the report header. The
 * constructor sets the defaults. IsVersionMatch resets any enum field whose value is not defined
 * back to its default before deferring to the base check. The database setting is not serialized,
 * so a deserialized instance has no setting until DBSetting is assigned, and the text methods need
 * it for module and fiscal-year lookups.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Stock.StockBalanceByLocation {
	[Serializable]
    public class StockBalanceByLocationCriteria : ReportCriteria
    {
		/// <summary>
		/// Null means no start date; the header then shows the fiscal year's actual data start date
		/// instead.
		/// </summary>
		private object myFromDate;//from date is optional
		private Filter myStockItemFilter;
        private Filter myStockGroupFilter;
        private Filter myStockItemTypeFilter;
        private bool myActiveItem;
        private bool myInactiveItem;
        private ShowUOMOption myUOMOption;
        private StockBalancePrintBatchOption myBatchOption;
        private GroupByItemGroupTypeLocationOption myGroupBy;
        private ZeroBalanceOptions myZeroBalanceOption;

        private bool myAdvancedOptions;

        /// <summary>
        /// Not serialized, so it must be set again after deserialization before
        /// GetFilterOptionsText or GetOtherOptionsText runs.
        /// </summary>
        [NonSerialized] private DBSetting myDBSetting;

        /// <summary>
        /// Display names, used only for the header text.
        /// </summary>
        private List<string> myStockLocationDisplayList = new List<string>();
        /// <summary>
        /// Location codes used by the query filter. Their order fixes the Loc{n} column numbers
        /// built by StockBalanceByLocation.
        /// </summary>
        private List<string> myStockLocationList = new List<string>();
        private bool myUseDescForHeader;

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

		//-----------------------------------------------
		public object FromDate{
			get{
				return myFromDate;
			}
			set{
				myFromDate = value;
			}
		}

		/// <summary>
		/// These filters have no setters; they are created once in the constructor, and callers
		/// change their contents.
		/// </summary>
		public Filter StockItemFilter {get {
                    return myStockItemFilter; }}
        public Filter StockGroupFilter {get {
                    return myStockGroupFilter; }}
        public Filter StockItemTypeFilter {get {
                    return myStockItemTypeFilter; }}

		public bool ActiveItem{
			get{
				return myActiveItem;
			}
			set{
				myActiveItem = value;
			}
		}

		/// <summary>
		/// Read together with ActiveItem in Inquire: only one flag set filters to that kind of
		/// item; both set adds no filter; both clear gives inactive items only.
		/// </summary>
		public bool InactiveItem{
			get{
				return myInactiveItem;
			}
			set{
				myInactiveItem = value;
			}
		}

        public ShowUOMOption UOMOption
        {
            get{
                return myUOMOption;
            }
            set{
                myUOMOption = value;
            }
        }

        public StockBalancePrintBatchOption BatchOption
        {
            get
            {
                return myBatchOption;
            }
            set{
                myBatchOption = value;
            }
        }

        public GroupByItemGroupTypeLocationOption GroupBy
        {
            get{
                return myGroupBy;
            }
            set{
                myGroupBy = value;
            }
        }

        /// <summary>
        /// Inquire acts only on IncludeNonTransactionItem, by running the extra non-transaction
        /// query.
        /// </summary>
        public ZeroBalanceOptions ZeroBalanceOption
        {
            get
            {
                return myZeroBalanceOption;
            }
            set
            {
                myZeroBalanceOption = value;
            }
        }

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        // Stock Location
        public List<string> StockLocationDisplayList
        {
            get { return myStockLocationDisplayList; }
            set { myStockLocationDisplayList = value; }
        }
        public List<string> StockLocationList
        {
            get { return myStockLocationList; }
            set { myStockLocationList = value; }
        }

        /// <summary>
        /// In the code shown here, it is only reported as a yes/no line in GetOtherOptionsText.
        /// </summary>
        public bool UseDescForHeader
        {
            get { return myUseDescForHeader; }
            set { myUseDescForHeader = value; }
        }

        //-------------------------------------------------

		public StockBalanceByLocationCriteria(DBSetting dbSetting) {
            myDBSetting = dbSetting;

            // Each filter uses table alias "i", the same alias Inquire's item conditions use.
            myStockItemFilter = new Filter("i", "ItemCode", Localizer.GetString(StockStringId.StockItem), FilterControlType.StockItem);
            myStockGroupFilter = new Filter("i", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
            myStockItemTypeFilter = new Filter("i", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);

            // Defaults: active items only, multi-UOM, all batches, no grouping and all records
            // shown.
            myActiveItem = true;
            myInactiveItem = false;
            myUOMOption = ShowUOMOption.ShowMultiUOM;
            myBatchOption = StockBalancePrintBatchOption.PrintALLBatch;
            myGroupBy = GroupByItemGroupTypeLocationOption.None;
            myZeroBalanceOption = ZeroBalanceOptions.ShowAllRecords;

            myAdvancedOptions = false;
            myUseDescForHeader = false;
		}

		/// <summary>
		/// Enum.IsDefined catches integer values that are not declared members, for example from a
		/// stored criteria object, and resets them. The result still comes from the base check.
		/// </summary>
		protected override bool IsVersionMatch() {
			if(!Enum.IsDefined(myUOMOption.GetType(), myUOMOption))
				myUOMOption = ShowUOMOption.ShowMultiUOM;

            if (!Enum.IsDefined(myBatchOption.GetType(), myBatchOption))
                myBatchOption = StockBalancePrintBatchOption.PrintALLBatch;

            if (!Enum.IsDefined(myGroupBy.GetType(), myGroupBy))
                myGroupBy = GroupByItemGroupTypeLocationOption.None;

            if (!Enum.IsDefined(myZeroBalanceOption.GetType(), myZeroBalanceOption))
                myZeroBalanceOption = ZeroBalanceOptions.ShowAllRecords;

			return base.IsVersionMatch();
		}

        //---------------------------------------
        protected override ArrayList GetFilterOptionsText() {
            // Needed to find out whether the batch module is enabled before printing the batch
            // line.
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            ArrayList lines = base.GetFilterOptionsText();

            string dateStr = string.Empty;
            // A non-null FromDate must hold a DateTime, or this cast throws InvalidCastException.
            if (myFromDate != null)
                dateStr = ((DateTime)myFromDate).ToLongDateString();
            else
                dateStr = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.ToLongDateString();
            lines.Add(Localizer.GetString(StockStringId.FromDate, dateStr));

            string filterText;
            // A filter adds a line only when its readable text is not empty.
            filterText = myStockItemFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                lines.Add(filterText);

            filterText = myStockGroupFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                lines.Add(filterText);

            filterText = myStockItemTypeFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                lines.Add(filterText);


            // The batch line appears only with the batch module enabled, and only for the
            // all-batch or empty-batch option.
            if (moduleController.BatchNo.Enable)
            {
                if (myBatchOption == StockBalancePrintBatchOption.PrintALLBatch)
                    lines.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintAllBatch)));
                else if (myBatchOption == StockBalancePrintBatchOption.PrintEmptyBatch)
                    lines.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintEmptyBatch)));
            }       

            lines.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintActiveItem), myActiveItem));
            lines.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintInactiveItem), myInactiveItem));
            // Shows the display names joined with commas, not the location codes.
            lines.Add(Localizer.GetString(StockStringId.StockLocation, StringHelper.IListToCommaString(myStockLocationDisplayList)));

            if (lines.Count == 0)
                lines.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

            return lines;
        }
        
        protected override ArrayList GetOtherOptionsText()
        {
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            ArrayList others = base.GetOtherOptionsText();
            // Each branch adds the zero-balance line plus an include-non-transaction flag. Only
            // the final branch, reached by IncludeNonTransactionItem or any other value, reports
            // ShowAllRecords with the flag set to true.
            if (myZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQty)
            {
                others.Add(Localizer.GetString(ZeroBalanceOptions.DoNotShowZeroTotalQty));
                others.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ZeroBalanceOptions.IncludeNonTransactionItem), false));
            }
            else if (myZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQtyCost)
            {
                others.Add(Localizer.GetString(ZeroBalanceOptions.DoNotShowZeroTotalQtyCost));
                others.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ZeroBalanceOptions.IncludeNonTransactionItem), false));
            }
            else if (myZeroBalanceOption == ZeroBalanceOptions.ShowAllRecords)
            {
                others.Add(Localizer.GetString(ZeroBalanceOptions.ShowAllRecords));
                others.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ZeroBalanceOptions.IncludeNonTransactionItem), false));
            }
            else
            {
                others.Add(Localizer.GetString(ZeroBalanceOptions.ShowAllRecords));
                others.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ZeroBalanceOptions.IncludeNonTransactionItem), true));
            }
            others.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.UseDescForHeader), myUseDescForHeader));
            // The UOM line appears only when multi-UOM is enabled. Any option other than multi-UOM
            // or default report UOM is shown as smallest UOM.
            if (moduleController.MultiUOM.Enable)
            {
                if (myUOMOption == ShowUOMOption.ShowMultiUOM)
                    others.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString((ShowUOMOption.ShowMultiUOM))));
                else if (myUOMOption == ShowUOMOption.ShowDefaultReportUOM)
                    others.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString((ShowUOMOption.ShowDefaultReportUOM))));
                else
                    others.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString((ShowUOMOption.ShowSmallestUOM))));
            }

            return others;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList others = base.GetReportOptionsText();

            // A grouping line is added for any defined value, None included. An undefined value
            // set through the property adds no line.
            if (Enum.IsDefined(myGroupBy.GetType(), myGroupBy))
            {
                others.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            }
            return others;

        }
    }
}
