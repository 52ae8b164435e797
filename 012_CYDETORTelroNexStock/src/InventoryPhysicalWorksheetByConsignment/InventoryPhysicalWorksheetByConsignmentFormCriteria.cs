/*
 * Holds the choices made on the consignment worksheet form and turns them into the localized lines
 * printed in the report header. The date, the inquire and report options, and four filters are
 * kept as fields behind properties. The filters are created once and exposed without setters, so
 * callers change their contents instead of replacing them. The three overridden text methods each
 * start from the base class list and append lines. They consult the license module controller, so
 * location, batch and UOM lines appear only when those modules are enabled. The database setting
 * is left out of serialization and has to be assigned again before those methods run.
 */
using System;
using System.Text;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment
{
    [Serializable]
    public class InventoryPhysicalWorksheetByConsignmentFormCriteria : ReportCriteria
    {
        /// <summary>
        /// Holds only a date part, because the ToDate setter strips the time.
        /// </summary>
        private DateTime myToDate;

        //Option page
        #region Inquire option

        private bool myShowByLocation, myShowByBranch;
        private bool myUseDesc2;
        protected ShowUOMOption myUOMOption;
        
        #endregion

        #region Report option
        private bool myPrintInactiveItem;
        protected InventorySortByOption mySortBy;
        protected GroupByItemGroupTypeOption myGroupBy;
        private bool myIncludeZeroBalance;
        private bool myUseCompanyName;
        private bool myPurchaseConsignment, myAdvancedOptions;
        #endregion
        #region Filter
        /// <summary>
        /// After deserialization this is null until the DBSetting property is set.
        /// GetFilterOptionsText and GetOtherOptionsText pass it to ModuleControl.GetOrCreate, so
        /// they need it assigned first.
        /// </summary>
        [NonSerialized]
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Each filter gets a table alias, a field name, a localized caption and the editor control
        /// type used to pick values. The three item filters share the "Item" alias.
        /// </summary>
        private Filter myLocationFilter = new Filter("L", "Location", Localizer.GetString(StockStringId.LocationCode), FilterControlType.Location);
        private Filter myItemCodeFilter = new Filter("Item", "ItemCode", Localizer.GetString(StockStringId.ItemCode), FilterControlType.ItemCodeEditor);
        private Filter myItemGroupFilter = new Filter("Item", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroupEditor);
        private Filter myItemTypeFilter = new Filter("Item", "ItemType", Localizer.GetString(StockStringId.StockItemType), FilterControlType.ItemTypeEditor);
        #endregion

        
        /// <summary>
        /// These defaults mean a new criteria prints all batches, includes active items and
        /// includes sales consignment. Every other boolean option starts false.
        /// </summary>
        protected PrintBatchOption myBatchOption = PrintBatchOption.PrintAllBatch;
        private bool myPrintActiveItem = true;
        private bool mySalesConsignment = true;
        public InventoryPhysicalWorksheetByConsignmentFormCriteria(CYDETOR.Data.DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            // The constructor and InitCurrentVersion both set version 2, so the stored and current
            // versions agree on a new object.
            this.myVersion = 2;
        }
        public override void InitCurrentVersion()
        {
            this.myCurrentVersion = 2;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }
        public DateTime ToDate
        {
            get { return myToDate; }
            // Truncates to midnight, so a value of 15:30 on some day is stored as 00:00 of that
            // day.
            set { myToDate = (DateTime)value.Date; }
        }
        #region Filter
        public Filter LocationFilter
        {
            // There is no setter, so the same Filter instance stays for the life of the criteria.
            get { return myLocationFilter; }
        }
        public Filter ItemCodeFilter
        {
            get { return myItemCodeFilter; }
        }
        public Filter ItemGroupFilter
        {
            get { return myItemGroupFilter; }
        }
        public Filter ItemTypeFilter
        {
            get { return myItemTypeFilter; }
        }
        #endregion
        #region Inquire options
        public bool ShowByLocation
        {
            get { return myShowByLocation; }
            set { myShowByLocation = value; }
        }
        public bool ShowByBranch
        {
            get { return myShowByBranch; }
            set { myShowByBranch = value; }
        }
        public bool UseDesc2
        {
            get { return myUseDesc2; }
            set { myUseDesc2 = value; }
        }
        public ShowUOMOption UOMOption
        {
            get { return myUOMOption; }
            set { myUOMOption = value; }
        }
        
        public PrintBatchOption BatchOption
        {
            get { return myBatchOption; }
            set { myBatchOption = value; }
        }
        public bool PrintActiveItem
        {
            get { return myPrintActiveItem; }
            set { myPrintActiveItem = value; }
        }
        public bool PrintInactiveItem
        {
            get { return myPrintInactiveItem; }
            set { myPrintInactiveItem = value; }
        }
        #endregion
      
        #region Reprot options

        public GroupByItemGroupTypeOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }
        public InventorySortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }
        public bool IncludeZeroBalance
        {
            get { return myIncludeZeroBalance; }
            set { myIncludeZeroBalance = value; }
        }
        public bool UseCompanyName
        {
            get { return myUseCompanyName; }
            set { myUseCompanyName = value; }
        }
        /// <summary>
        /// Defaults to true, while PurchaseConsignment defaults to false.
        /// </summary>
        public bool SalesConsignment
        {
            get { return mySalesConsignment; }
            set { mySalesConsignment = value; }
        }
        public bool PurchaseConsignment
        {
            get { return myPurchaseConsignment; }
            set { myPurchaseConsignment = value; }
        }
        
        /// <summary>
        /// This is only stored here, and no text method in this class prints it.
        /// </summary>
        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }
        #endregion
        /// <summary>
        /// Appends lines after the base list in a fixed order: report date, non-empty filters,
        /// batch option, then the four item and consignment switches.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            CYDETOR.TelroNex.Controller.ModuleController mc = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            ArrayList OptionTexts = base.GetFilterOptionsText();
            string OptionText=string.Empty;
            // The report date is always added, as a long date string.
            OptionTexts.Add(Localizer.GetString(StockStringId.ReportDate, myToDate.ToLongDateString()));
            OptionText = string.Empty;
            // The location filter line is shown only when the multi-location stock module is
            // enabled and the filter yields non-empty text.
            if (mc.MultiLocationStock.Enable)
            {
                OptionText = myLocationFilter.BuildReadableText(false);
                if (OptionText.Length > 0)
                    OptionTexts.Add(OptionText);
            }
            // A filter whose readable text is empty adds no line, so unused filters leave no blank
            // entries.
            OptionText = myItemCodeFilter.BuildReadableText(false);
            if (OptionText.Length > 0)
                OptionTexts.Add(OptionText);
            OptionText = myItemGroupFilter.BuildReadableText(false);
            if (OptionText.Length > 0)
                OptionTexts.Add(OptionText);
            OptionText = myItemTypeFilter.BuildReadableText(false);
            if (OptionText.Length > 0)
                OptionTexts.Add(OptionText);
            // The batch line appears only with the batch-number module enabled.
            if (mc.BatchNo.Enable)
            {
                if (myBatchOption == PrintBatchOption.PrintActiveBatch)
                {
                    OptionTexts.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintActiveBatch)));
                }
                else if (myBatchOption == PrintBatchOption.PrintAllBatch)
                {
                    OptionTexts.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintAllBatch)));
                }
                else if (myBatchOption == PrintBatchOption.PrintEmptyBatch)
                {
                    OptionTexts.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintEmptyBatch)));
                }
                else
                {
                    // Any value other than the three checked above is printed as the expired-batch
                    // option.
                    OptionTexts.Add(Localizer.GetString(StockStringId.BatchOption, Localizer.GetString(PrintBatchOption.PrintExpiredBatch)));
                }
            }
          
         
            // These four switches are always printed, whether true or false, through
            // BooleanToReadableText.
            OptionTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintActiveItem),
                myPrintActiveItem));
            OptionTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PrintInactiveItem),
                myPrintInactiveItem));
            OptionTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.SalesConsignment),
                mySalesConsignment));
            OptionTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.PurchaseConsignment),
                myPurchaseConsignment));
            if (OptionTexts.Count == 0)
                OptionTexts.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            return OptionTexts;
        }
        /// <summary>
        /// Adds five yes/no lines that are always present, then a UOM line when the multi-UOM
        /// module is enabled.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            CYDETOR.TelroNex.Controller.ModuleController mc = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            ArrayList OptionTexts = base.GetOtherOptionsText();
            OptionTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ShowByLocation), myShowByLocation));
            OptionTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ShowByBranch), myShowByBranch));
            OptionTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.UseDesc2ForHeader), myUseDesc2));
            OptionTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.IncludeZeroBalance), myIncludeZeroBalance));
            OptionTexts.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.UseCompanyName), myUseCompanyName));
            
            if (mc.MultiUOM.Enable)
            {
                if (myUOMOption == ShowUOMOption.ShowMultiUOM)
                {
                    OptionTexts.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowMultiUOM)));
                }
                else if (myUOMOption == ShowUOMOption.ShowDefaultReportUOM)
                {
                    OptionTexts.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowDefaultReportUOM)));
                }
                else
                {
                    // Any value other than multi-UOM or default report UOM is printed as smallest
                    // UOM.
                    OptionTexts.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowSmallestUOM)));
                }
            }
            return OptionTexts;
        }
      
        /// <summary>
        /// Appends the localized sort and group choices after the base report lines, sort first.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList ReportOptionTexts = base.GetReportOptionsText();
            ReportOptionTexts.Add(GetSortByText(Localizer.GetString(mySortBy)));
            ReportOptionTexts.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            return ReportOptionTexts;
        }
        
    }
}
