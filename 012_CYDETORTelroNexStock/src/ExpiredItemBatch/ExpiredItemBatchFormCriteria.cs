/*
 * Holds the serializable criteria for the expired item batch report: date range, item, item group
 * and item type filters, location, UOM, sort, group and expiry options. It also turns these
 * criteria into the readable lines that the ReportCriteria base class shows. Each of the three
 * text methods starts from the base class list and appends to it. The DB setting is not
 * serialized. After deserialization it must be set again through the DBSetting property before
 * GetOtherOptionsText runs, because that method looks up module settings through it.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using System.Collections;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Stock.ExpiredItemBatch
{
    [Serializable]
    public class ExpiredItemBatchFormCriteria : ReportCriteria
    {
        private DateTime                    myFromDate;
        private DateTime                    myToDate;
        /// <summary>
        /// Each filter is bound to a table and column on Item, with a caption localized when the
        /// criteria object is built. These are read-only references, so callers change the filter
        /// contents, not the filter object.
        /// </summary>
        private Filter                      myItemFilter                = new Filter("Item", "ItemCode", Localizer.GetString(StockStringId.StockItem), FilterControlType.ItemCode);
        private Filter                      myItemGroupFilter           = new Filter("Item", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
        private Filter                      myItemTypeFilter            = new Filter("Item", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);
        private bool                        myShowLocation;
        protected BatchSortOption           mySortBy;
        protected BatchGroupOption          myGroupBy;
        protected ShowUOMOption             myUOMOption;
        protected ExpiryItemBy              myExpiryItemBy;
        protected ModuleControl             myModuleControl;

        /// <summary>
        /// Excluded from serialization, so a deserialized criteria object has a null DB setting
        /// until one is assigned.
        /// </summary>
        [NonSerialized]
        protected DBSetting myDBSetting;


        public ExpiredItemBatchFormCriteria(DBSetting dbSetting)
        {
            myDBSetting     = dbSetting;
            // Fetches the shared module control for this database once, at construction time.
            myModuleControl = ModuleControl.GetOrCreate(dbSetting);
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public DateTime FromDate
        {
            get { return myFromDate; }
            // Only the date part is kept, so a value at 14:30 is stored as 00:00 of the same day.
            // ToDate behaves the same way.
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }

        public Filter ItemFilter
        {
            get { return myItemFilter; }
        }

        public Filter ItemGroupFilter
        {
            get { return myItemGroupFilter; }
        }

        public Filter ItemTypeFilter
        {
            get { return myItemTypeFilter; }
        }

        public bool ShowLocation
        {
            get { return myShowLocation; }
            set { myShowLocation = value; }
        }

        public BatchSortOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public BatchGroupOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public ShowUOMOption UOMOption
        {
            get { return myUOMOption; }
            set { myUOMOption = value; }
        }

        public ExpiryItemBy ExpiryItemBy
        {
            get { return myExpiryItemBy; }
            set { myExpiryItemBy = value; }
        }

        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptions = base.GetFilterOptionsText();

            // The two date lines are always added, in long date format, after whatever the base
            // class returned.
            filterOptions.Add(Localizer.GetString(StockStringId.FromDate, myFromDate.ToLongDateString()));
            filterOptions.Add(Localizer.GetString(StockStringId.ToDate, myToDate.ToLongDateString()));

            #region Item
            // A filter's text is appended only when it is non-empty, so unused filters add no
            // line. The order is item, then group, then type.
            string itemText = myItemFilter.BuildReadableText(false);
            if (itemText.Length > 0)
            {
                filterOptions.Add(itemText);
            }
            #endregion
            #region Item Group
            itemText = this.myItemGroupFilter.BuildReadableText(false);
            if (itemText.Length > 0)
            {
                filterOptions.Add(itemText);
            }

            #endregion
            #region Item Type
            itemText = this.myItemTypeFilter.BuildReadableText(false);
            if (itemText.Length > 0)
            {
                filterOptions.Add(itemText);
            }

            #endregion
            #region If nothing
            if (filterOptions.Count == 0)
            {
                filterOptions.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }
            #endregion

            return filterOptions;
        }

        protected override ArrayList GetOtherOptionsText()
        {
            // The module controller is looked up again from the current DB setting, which
            // therefore must not be null at this point.
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            ArrayList otherOptions = base.GetOtherOptionsText();

            // The location flag is always listed, as a yes/no style text under the "show by
            // location" caption.
            otherOptions.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(StockStringId.ShowByLocation), myShowLocation));

            // The UOM line appears only when multi-UOM is enabled for the database. Otherwise the
            // chosen option is not shown at all.
            if (moduleController.MultiUOM.Enable)
            {
                if (myUOMOption == ShowUOMOption.ShowMultiUOM)
                {
                    otherOptions.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowMultiUOM)));
                }
                else if (myUOMOption == ShowUOMOption.ShowDefaultReportUOM)
                {
                    otherOptions.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowDefaultReportUOM)));
                }
                else
                {
                    // Any option other than the two checked above is reported as the smallest UOM.
                    otherOptions.Add(Localizer.GetString(StockStringId.UOMOption, Localizer.GetString(ShowUOMOption.ShowSmallestUOM)));
                }
            }

            return otherOptions;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptions = base.GetReportOptionsText();
            // The localized names of the sort and group enum values are passed to the base class
            // formatters, which produce the sort line and then the group line.
            reportOptions.Add(this.GetSortByText(Localizer.GetString(this.mySortBy)));
            reportOptions.Add(this.GetGroupByText(Localizer.GetString(this.myGroupBy)));
            return reportOptions;
        }
    }
}
