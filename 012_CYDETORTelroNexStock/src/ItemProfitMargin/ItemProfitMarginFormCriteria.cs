/*
 * Holds the user's choices for the item profit margin report and turns them into readable text
 * lines for the printed report. The choices are the date range, the item, group, type, location
 * and sales-agent filters, batch, UOM, cancelled-document and item-status options, grouping and
 * detail sorting. Each of the three text overrides starts from the base class list and appends its
 * own entries, so base entries always come first. Module switches looked up through myDBSetting
 * decide whether the location, batch and UOM lines appear, so DBSetting must be set before any
 * text is built.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Xml.Serialization;
using System.Collections;


using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.ItemProfitMargin
{
	/// <summary>
	/// Serializable so the whole set of choices can be saved and loaded as one object; the database
	/// setting is left out of that and has to be supplied again after loading.
	/// </summary>
	[Serializable] public class ItemProfitMarginFormCriteria : ReportCriteria
	{
		#region Filters

		/// <summary>
		/// The filters are created once per instance and their properties have no setters. Callers
		/// edit the contents of these objects, and the same objects are then both passed to the
		/// inquiry and rendered as text.
		/// </summary>
		private Filter myLocationFilter = new Filter ("B", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.Location);
		private Filter myItemFilter = new Filter ("Item", "ItemCode" , Localizer.GetString(StockStringId.StockItem), FilterControlType.Item);
		private Filter myItemGroupFilter = new Filter ("Item", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
        private Filter myItemTypeFilter = new Filter("Item", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);
        private Filter mySalesAgentFilter = new Filter("SalesAgent", "SalesAgent", Localizer.GetString(StockStringId.SalesAgent), FilterControlType.SalesAgent);


		#endregion
		
		#region Criteria
		/// <summary>
		/// Both dates are held at midnight because their setters drop the time part. Until they are
		/// set they hold DateTime.MinValue.
		/// </summary>
		private DateTime myFromDate;
		private DateTime myEndDate;

		/// <summary>
		/// Defaults to all batches. Any value other than active, all or expired is shown as the
		/// empty-batch option in the text.
		/// </summary>
		protected PrintBatchOption myBatchOption = PrintBatchOption.PrintAllBatch;

		/// <summary>
		/// Besides their text lines, these two flags decide which key columns link summary and
		/// detail rows when the report data source is built.
		/// </summary>
		private bool myShowLocation = false;
        private bool myBatchNo = false;
		protected ListingSortByOption myDetailSorting = ListingSortByOption.DocumentNo;
		protected ItemProfitMarginGroupByOption myGroupBy= ItemProfitMarginGroupByOption.ItemGroup ;
		
		protected ShowUOMOption myUOMOption = ShowUOMOption.ShowMultiUOM;
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
        /// <summary>
        /// Each item-status and stock-control flag is passed to the inquiry on its own and printed
        /// as its own yes/no line. The defaults select active, stock-controlled items.
        /// </summary>
        private bool myActiveItem = true;
        private bool myInactiveItem = false;
        private bool myAdvancedOptions = false;
        private bool myStockControl = true;
        private bool myNonStockControl = false;
		#endregion

		/// <summary>
		/// Excluded from serialization, so a loaded instance has this set to null until the
		/// DBSetting property is assigned.
		/// </summary>
		[NonSerialized]protected DBSetting myDBSetting;

		/// <summary>
		/// Only stores the database setting. Every other choice starts at its field default.
		/// </summary>
		public ItemProfitMarginFormCriteria(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}
        public DBSetting DBSetting { get { return myDBSetting; } set { myDBSetting = value; } }
        public Filter ItemFilter { get { return myItemFilter; } }

        /// <summary>
        /// Only the day is kept. For example, a value of 14:30 on some day is stored as 00:00 of
        /// that same day, so the range always covers whole days.
        /// </summary>
        public DateTime FromDate{get{return myFromDate;}set{myFromDate=value.Date;}}
        public DateTime EndDate { get { return myEndDate; } set { myEndDate = value.Date; } }

		public Filter LocationFilter{get{return myLocationFilter;}}
		public Filter ItemGroupFilter{get{return myItemGroupFilter;}}
        public Filter ItemTypeFilter { get { return myItemTypeFilter; } }
		public Filter SalesAgentFilter{get{return mySalesAgentFilter;}}

		public bool ShowLocation { get { return myShowLocation; } set { myShowLocation = value; } }
        public bool BatchNo { get { return myBatchNo; } set { myBatchNo = value; } }
		public PrintBatchOption BatchOption { get { return myBatchOption; } set { myBatchOption = value; } }
		public ListingSortByOption DetailSorting { get { return myDetailSorting; } set { myDetailSorting = value; } }
		public ItemProfitMarginGroupByOption GroupBy { get { return myGroupBy; } set { myGroupBy = value; } }
		public ShowUOMOption UOMOption { get { return myUOMOption; } set { myUOMOption = value; } }
		public bool ShowCriteria { get {  return myShowCriteria; }  set { myShowCriteria = value; } }
        public CancelledDocumentOption IsPrintCancelled { get {  return myIsPrintCancelled; }  set { myIsPrintCancelled = value; } }
        public bool ActiveItem { get { return myActiveItem; } set { myActiveItem = value; } }
        public bool InactiveItem { get { return myInactiveItem; } set { myInactiveItem = value; } }
        public bool AdvancedOptions { get { return myAdvancedOptions; } set { myAdvancedOptions = value; } }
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
		
		/// <summary>
		/// Builds the filter section of the criteria text. Both dates are always listed, in long
		/// date form. Each filter contributes a line only when its readable text is non-empty.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ModuleController mc = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			
			ArrayList list = base.GetFilterOptionsText();
            list.Add(Localizer.GetString(StockStringId.FromDate, myFromDate.ToLongDateString()));
            list.Add(Localizer.GetString(StockStringId.ToDate, myEndDate.ToLongDateString()));
			string info = myItemFilter.BuildReadableText(false);
			if (info.Length > 0) list.Add(info);
			info =myItemGroupFilter.BuildReadableText(false);
			if (info.Length > 0) list.Add(info);
            info = myItemTypeFilter.BuildReadableText(false);
            if (info.Length > 0) list.Add(info);
			info = mySalesAgentFilter.BuildReadableText(false);
			if (info.Length > 0) list.Add(info);

			// The location filter is described only when the multi-location stock module is
			// enabled, even if the filter itself holds a value.
			if (mc.MultiLocationStock.Enable)
			{
				info = myLocationFilter.BuildReadableText(false);
				if (info.Length > 0) list.Add(info);
			}

			// The batch line is added only when the batch module is enabled. Its final else covers
			// every value not matched above and labels it as the empty-batch option.
			if (mc.BatchNo.Enable)
			{
				if (myBatchOption == PrintBatchOption.PrintActiveBatch)
					list.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintActiveBatch)));
				else if (myBatchOption == PrintBatchOption.PrintAllBatch)
					list.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintAllBatch)));
				else if (myBatchOption == PrintBatchOption.PrintExpiredBatch)
					list.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintExpiredBatch)));
				else
					list.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintEmptyBatch)));
			}

			// The cancelled-document choice and the four item flags are listed whatever the module
			// settings.
			list.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintActiveItem), myActiveItem));
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintInactiveItem), myInactiveItem));
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintStockControl), myStockControl));
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintNonStockControl), myNonStockControl));

			if (list.Count == 0) list.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
			return list;
		}

		/// <summary>
		/// Builds the display-option lines. Show-by-location and show-batch-number are always
		/// listed, while the UOM line depends on the multi-UOM module.
		/// </summary>
		protected override ArrayList GetOtherOptionsText()
		{
			ModuleController mc = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			ArrayList list = base.GetOtherOptionsText();

			list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ShowByLocation), myShowLocation));
            
            list.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ShowBatchNo), myBatchNo));

            // Any UOM value other than multi-UOM or default report UOM falls to the smallest-UOM
            // label.
            if (mc.MultiUOM.Enable)
            {
                if (myUOMOption == ShowUOMOption.ShowMultiUOM)
                    list.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowMultiUOM)));
                else if (myUOMOption == ShowUOMOption.ShowDefaultReportUOM)
                    list.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowDefaultReportUOM)));
                else
                    list.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowSmallestUOM)));
            }
			return list;
		}

		/// <summary>
		/// Appends the group-by line and then the detail sort line, which is prefixed with the
		/// localized word for detail.
		/// </summary>
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList list = base.GetReportOptionsText();
			list.Add(this.GetGroupByText(Localizer.GetString(myGroupBy)));
			list.Add(Localizer.GetString(StockStringId.Detail) + " " + GetSortByText(Localizer.GetString(myDetailSorting)));
			return list;
		}
    } // class ItemProfitMarginFormCriteria
} // namespace CYDETOR.TelroNex.Stock.ItemProfitMargin
