/*
 * Holds the user's Stock Status choices: four item and location filters, plus flags for item
 * status, stock control, location and batch breakdown, zero balances, UOM display and grouping.
 * The object is serializable so the helper can persist and reload it, but its DBSetting is
 * excluded and must be set again after loading. The protected overrides turn these choices into
 * localized lines for the printed criteria summary. Location and UOM lines appear only when the
 * matching modules are enabled.
 */
using System;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
 using CYDETOR.TelroNex.LicenseControl;
 using CYDETOR.TelroNex.Controller;
 using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.StockStatus
{
    [Serializable]
    public class StockStatusCriteria : ReportCriteria
    {
		/// <summary>
		/// Excluded from serialization, so it is null after deserializing until the DBSetting
		/// property is set; the text methods below need it to reach the module controller.
		/// </summary>
		[NonSerialized]
		protected DBSetting myDBSetting;

        /// <summary>
        /// Each filter pairs a table alias and column with a caption and a picker type;
        /// StockStatusHelper.Inquire passes these objects to the inquiry.
        /// </summary>
        private Filter myLocationFilter = new Filter("A", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.Location);
        private Filter myStockItemFilter = new Filter("Item", "ItemCode", Localizer.GetString(StockStringId.StockItem), FilterControlType.Item);
        private Filter myStockGroupFilter = new Filter("Item", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
        private Filter myStockItemTypeFilter = new Filter("Item", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);

		/// <summary>
		/// Defaults: only active, stock-controlled items, broken down by location, without batches,
		/// zero balances or items without transactions.
		/// </summary>
		private bool myActiveItem = true;
        private bool myInactiveItem = false;
		private bool myByLocation = true;
		private bool myShowBatch = false;
		private bool myIncludeZeroBalance = false;
        private bool myIncludeNonTransactionItem = false;
        /// <summary>
        /// GenerateReportOptions in the helper turns these two values into the fixed texts that
        /// ReportTypeHandler and the report read.
        /// </summary>
        protected UOMOptions myUOMOption = UOMOptions.ShowMultiUOM;
        protected GroupByItemGroupTypeOption myGroupBy = GroupByItemGroupTypeOption.None;
		private bool myAdvancedOptions = false;
        private bool myStockControl = true;
        private bool myNonStockControl = false;

		
		public StockStatusCriteria(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			// The same value that InitCurrentVersion assigns to the current version.
			myVersion = 3;
		}

		public override void InitCurrentVersion()
		{
			myCurrentVersion = 3;
		}

		#region Public Properties
		/// <summary>
		/// The setter lets StockStatusHelper reattach a connection setting after deserialization.
		/// </summary>
		public DBSetting DBSetting
		{
			get{return myDBSetting;}
			set{myDBSetting = value;}
		}

        public Filter LocationFilter
        {
            get{return myLocationFilter;}
        }

		public Filter StockItemFilter
		{
            get{return myStockItemFilter;}
		}

		public Filter StockGroupFilter
		{
			get{return myStockGroupFilter;}
		}

        public Filter StockItemTypeFilter
		{
			get{return myStockItemTypeFilter;}
		}

		public bool ActiveItem
		{
			get{return myActiveItem;}
			set{myActiveItem = value;}
		}

        public bool InactiveItem
        {
            get{return myInactiveItem;}
            set{myInactiveItem = value;}
        }

		public bool ByLocation
		{
			get{return myByLocation;}
			set{myByLocation = value;}
		}

		public bool ShowBatch
		{
			get{return myShowBatch;}
			set{myShowBatch = value;}
		}

        public bool IncludeZeroBalance
        {
            get { return myIncludeZeroBalance; }
            set { myIncludeZeroBalance = value; }
        }

        public bool IncludeNonTransactionItem
        {
            get { return myIncludeNonTransactionItem; }
            set { myIncludeNonTransactionItem = value; }
        }

        public UOMOptions UOMOption
        {
            get { return myUOMOption; }
            set { myUOMOption = value; }
        }

        public GroupByItemGroupTypeOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

		public bool AdvancedOptions
		{
			get{return myAdvancedOptions;}
			set{myAdvancedOptions = value;}
		}
        public bool StockControl
        {
            get { return myStockControl; }
            set { myStockControl = value; }
        }
        public bool NonStockControl
        {
            get { return myNonStockControl; }
            set { myNonStockControl = value; }
        }
		#endregion Public Properties

		#region Protected Methods
		/// <summary>
		/// Builds the filter section of the summary. Base lines come first, then four yes/no lines
		/// for item status and stock control, then each filter's readable text when it is not
		/// empty.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

			ArrayList optionTextList = base.GetFilterOptionsText();
            string readableText = string.Empty;

            optionTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintActiveItem), myActiveItem));
            optionTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintInactiveItem), myInactiveItem));
            optionTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintStockControl), myStockControl));
            optionTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintNonStockControl), myNonStockControl));

            // The location filter is reported only when multi-location stock is enabled, even if
            // it holds a value.
            if (moduleController.MultiLocationStock.Enable)
            {
                readableText = myLocationFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    optionTextList.Add(readableText);
                }
            }
            readableText = myStockItemFilter.BuildReadableText(false);
			if (readableText.Length > 0)
			{
				optionTextList.Add(readableText);
			}
            readableText = myStockGroupFilter.BuildReadableText(false);
			if (readableText.Length > 0)
			{
				optionTextList.Add(readableText);
			}
            readableText = myStockItemTypeFilter.BuildReadableText(false);
			if (readableText.Length > 0)
			{
				optionTextList.Add(readableText);
			}

			if (optionTextList.Count == 0)
			{
				optionTextList.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
			}
			return optionTextList;
		}

        /// <summary>
        /// Adds yes/no lines for the layout flags. The UOM line appears only when multi-UOM is
        /// enabled, and any option other than multi-UOM or default report UOM is reported as
        /// smallest UOM.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            ArrayList optionTextList = base.GetOtherOptionsText();
            optionTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ByLocation), myByLocation));
            optionTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ShowBatch), myShowBatch));
            optionTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeZeroBalance), myIncludeZeroBalance));
            optionTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeNonTransactionItem), myIncludeNonTransactionItem));
            if (moduleController.MultiUOM.Enable)
            {
                if (myUOMOption == UOMOptions.ShowMultiUOM)
                {
                    optionTextList.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowMultiUOM)));
                }
                else if (myUOMOption == UOMOptions.ShowDefaultReportUOM)
                {
                    optionTextList.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowDefaultReportUOM)));
                }
                else
                {
                    optionTextList.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowSmallestUOM)));
                }
            }

            return optionTextList;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionsTextList = base.GetReportOptionsText();
            // Localizes the grouping enum and passes it to the base GetGroupByText helper.
            reportOptionsTextList.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            return reportOptionsTextList;
        }
		#endregion Protected Methods
    }
}
