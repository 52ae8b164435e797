/*
 * Holds the settings for the monthly purchase analysis report: a date range, creditor, item and
 * currency filters, two grouping levels with their detail toggles, a unit-of-measure option and
 * display flags. The constructor builds every filter and sets the defaults. The three overridden
 * ReportCriteria methods each take the base class's list and append localized readable lines.
 * Which filter lines appear depends on GroupLevel2 and GroupType. Which option lines appear
 * depends on CurrencyVisible, BatchNoVisible, LocationVisible and UOMVisible, so those flags must
 * be set before the text is built.
 */
using System;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis
{
    /// <summary>
    /// Criteria for MonthlyPurchaseAnalysis Report.
    /// </summary>
    [Serializable]
    public class MonthlyPurchaseAnalysisCriteria : ReportCriteria
    {
        /// <summary>
        /// Read only by GetFilterOptionsText, and only when GroupLevel2 is 0. There, 1 selects the
        /// creditor filter lines and any other value selects the item filter lines. The constructor
        /// sets it to 1.
        /// </summary>
        int myGroupType;
        public int GroupType
        {
            get { return myGroupType; }
            set { myGroupType = value; }
        }

        #region "Creditor Filter"

        /// <summary>
        /// Creditor Account No Filter
        /// </summary>
        private Filter myCreditorCodeFilter;
        /// <summary>
        /// The filter properties are get-only. Each Filter instance is created in the constructor
        /// and this class never reassigns it, so callers always get the same object.
        /// </summary>
        public Filter CreditorCodeFilter { get { return myCreditorCodeFilter; } }
        /// <summary>
        /// Creditor Area Filter
        /// </summary>
        private Filter myAreaFilter;
        public Filter AreaFilter { get { return myAreaFilter; } }
        /// <summary> 
        /// Creditor Agent Filter
        /// </summary>
        private Filter myAgentFilter;
        public Filter AgentFilter { get { return myAgentFilter; } }
        /// <summary>
        /// Creditor Type Filter
        /// </summary>
        private Filter myCreditorTypeFilter;
        public Filter CreditorTypeFilter { get { return myCreditorTypeFilter; } }
        /// <summary>
        /// Purchase Location Filter
        /// </summary>
        private Filter myPurchaseLocationFilter;
        public Filter PurchaseLocationFilter { get { return myPurchaseLocationFilter; } }

        #endregion

        #region "Item Filter"

        /// <summary>
        /// Item Location Filter
        /// </summary>
        private Filter myItemLocationFilter;
        public Filter ItemLocationFilter { get { return myItemLocationFilter; } }
        /// <summary>
        /// Item Code Filter
        /// </summary>
        private Filter myItemCodeFilter;
        public Filter ItemCodeFilter { get { return myItemCodeFilter; } }
        /// <summary>
        /// Item Group Filter
        /// </summary>
        private Filter myItemGroupFilter;
        public Filter ItemGroupFilter { get { return myItemGroupFilter; } }
     

        /// <summary>
        /// Item Type Filter
        /// </summary>
        private Filter myItemTypeFilter;
        public Filter ItemTypeFilter { get { return myItemTypeFilter; } }

        #endregion

        #region "DocType Filter"

        /// <summary>
        /// Currency Code Filter
        /// </summary>
        private Filter myCurrencyCodeFilter;
        public Filter CurrencyCodeFilter { get { return myCurrencyCodeFilter; } }

        #endregion

        #region "Other Options"

   

        private bool myIncludePR;
        /// <summary>
        /// GroupLevel1 stores a MonthlyPurchaseAnalysisGroupByOption value as it is and passes it
        /// straight to GetGroupingName. GroupLevel2 is shifted by one instead: 0 means no second
        /// grouping, and any other value is reduced by one before lookup.
        /// </summary>
        private int myGroupLevel1;
        private int myGroupLevel2;
        private bool myShowLocalCurrency;
        /// <summary>
        /// The "1" flags belong to the first grouping level and the "2" flags to the second.
        /// GetOtherOptionsText prints them under branch or batch captions, depending on what that
        /// level groups by.
        /// </summary>
        private bool myShowDetail1;
        private bool myIncludeEmpty1;
        private bool myShowDetail2;
        private bool myIncludeEmpty2;

        /// <summary>
        /// Show Criteria In Report
        /// </summary>
        private bool myShowCriteriaInReport;

        /// <summary>
        /// Currency Visible
        /// </summary>
        private bool myCurrencyVisible;
        /// <summary>
        /// Location Visible
        /// </summary>
        private bool myLocationVisible;
        /// <summary>
        /// BatchNo Visible
        /// </summary>
        private bool myBatchNoVisible;

        /// <summary>
        /// Include UOM Details
        /// </summary>
        private bool myIncludeUOM;

        /// <summary>
        /// UOM Options
        /// </summary>
        private int myUOMOption;

        /// <summary>
        /// UOM Visible
        /// </summary>
        private bool myUOMVisible;

        #endregion

        #region "Property Get/Set"

        /// <summary>
        /// Holds a MonthlyPurchaseAnalysisGroupByOption value cast to int. It also decides whether
        /// branch or batch toggle lines are printed for level one.
        /// </summary>
        public int GroupLevel1
        {
            get { return myGroupLevel1; }
            set { myGroupLevel1 = value; }
        }

        /// <summary>
        /// Printed in the other-options text under the purchase return caption. Defaults to true.
        /// </summary>
        public bool IncludePR
        {
            get { return myIncludePR; }
            set { myIncludePR = value; }
        }

  

        /// <summary>
        /// 0 means no second grouping. Any other value also makes GetFilterOptionsText list both
        /// the creditor and the item filter lines, whatever GroupType is.
        /// </summary>
        public int GroupLevel2
        {
            get { return myGroupLevel2; }
            set { myGroupLevel2 = value; }
        }

        /// <summary>
        /// Printed as the branch toggle when level one groups by creditor code. Printed as the
        /// batch toggle when it groups by item code and BatchNoVisible is set.
        /// </summary>
        public bool ShowDetail1
        {
            get { return myShowDetail1; }
            set { myShowDetail1 = value; }
        }

        public bool IncludeEmpty1
        {
            get { return myIncludeEmpty1; }
            set { myIncludeEmpty1 = value; }
        }

        public bool ShowDetail2
        {
            get { return myShowDetail2; }
            set { myShowDetail2 = value; }
        }

        public bool IncludeEmpty2
        {
            get { return myIncludeEmpty2; }
            set { myIncludeEmpty2 = value; }
        }

   

        /// <summary>
        /// Show Local Currency
        /// </summary>
        public bool ShowLocalCurrency
        {
            get { return myShowLocalCurrency; }
            set { myShowLocalCurrency = value; }
        }
        /// <summary>
        /// Include UOM Details
        /// </summary>
        public bool IncludeUOM
        {
            get { return myIncludeUOM; }
            set { myIncludeUOM = value; }
        }

        /// <summary>
        /// When false, GetOtherOptionsText skips the UOM line entirely, whatever UOMOption holds.
        /// </summary>
        public bool UOMVisible
        {
            get { return myUOMVisible; }
            set { myUOMVisible = value; }
        }

     

        /// <summary>
        /// Is Currency Visible
        /// </summary>
        public bool CurrencyVisible
        {
            get { return myCurrencyVisible; }
            set { myCurrencyVisible = value; }
        }
        /// <summary>
        /// Is Location Visible
        /// </summary>
        public bool LocationVisible
        {
            get { return myLocationVisible; }
            set { myLocationVisible = value; }
        }
        /// <summary>
        /// Is BatchNo Visible
        /// </summary>
        public bool BatchNoVisible
        {
            get { return myBatchNoVisible; }
            set { myBatchNoVisible = value; }
        }

        /// <summary>
        /// Show Criteria in Report
        /// </summary>
        public bool showCriteriaInReport
        {
            get { return myShowCriteriaInReport; }
            set { myShowCriteriaInReport = value; }
        }

        #endregion

        #region Properties
        /// <summary>
        /// From Date
        /// </summary>
        private DateTime myFromDate;
        /// <summary>
        /// The setter keeps only the date part, so 15 March 14:30 is stored as 15 March 00:00. The
        /// criteria text shows it with ToShortDateString.
        /// </summary>
        public DateTime FromDate
        {
            get { return myFromDate; }
            // Truncation happens on every assignment, so the stored value never carries a time of
            // day.
            set { myFromDate = value.Date; }
        }

        /// <summary>
        /// To Date
        /// </summary>
        private DateTime myToDate;
        /// <summary>
        /// Truncated the same way as FromDate. An end time given by the caller is dropped and only
        /// the calendar day remains.
        /// </summary>
        public DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }

        #endregion

        /// <summary>
        /// Holds a MonthlyPurchaseAnalysisUOMOption value cast to int. Only ShowMultiUOM,
        /// ShowDefaultReportUOM and ShowSmallestUOM produce a line in GetOtherOptionsText.
        /// </summary>
        public int UOMOption
        {
            get { return myUOMOption; }
            set { myUOMOption = value; }
        }

        private bool myBasicView;
        public bool BasicView
        {
            get { return myBasicView; }
            set { myBasicView = value; }
        }

        /// <summary>
        /// Reported by GetReportOptionsText under the "show in alternatively" caption. Defaults to
        /// true.
        /// </summary>
        private bool myShowInAlter;
        public bool ShowInAlter
        {
            get { return myShowInAlter; }
            set { myShowInAlter = value; }
        }

        /// <summary>
        /// Reported by GetReportOptionsText under the show description caption. Defaults to true.
        /// </summary>
        private bool myShowDesc;
        public bool ShowDesc
        {
            get { return myShowDesc; }
            set { myShowDesc = value; }
        }

        /// <summary>
        /// Each filter gets a one-letter first argument, a field name, a localized caption and the
        /// FilterControlType used to pick its values. Creditor-side filters come first, then
        /// item-side filters, then currency.
        /// </summary>
        public MonthlyPurchaseAnalysisCriteria()
        {
            //Creditor Filter
            myCreditorCodeFilter = new Filter("d", "AccNo", Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_AccNo), FilterControlType.Creditor);
            myAgentFilter = new Filter("i", "PurchaseAgent", Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent);
            myAreaFilter = new Filter("d", "AreaCode", Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_AreaCode), FilterControlType.Area);
            myCreditorTypeFilter = new Filter("d", "CreditorType", Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_CreditorType), FilterControlType.CreditorType);
            // Purchase location and item location share FilterControlType.Location but use
            // different field names, so they stay separate criteria.
            myPurchaseLocationFilter = new Filter("i", "PurchaseLocation", Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_PurchaseLocation), FilterControlType.Location);

            //Item Filter
            myItemLocationFilter = new Filter("v", "Location", Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_LocationCode), FilterControlType.Location);
            myItemCodeFilter = new Filter("v", "ItemCode", Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_ItemCode), FilterControlType.Item);
            myItemGroupFilter = new Filter("m", "ItemGroup", Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_StockGroup), FilterControlType.ItemGroup);
            myItemTypeFilter = new Filter("m", "ItemType", Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_StockItemType), FilterControlType.ItemType);

            //Report Options
            myCurrencyCodeFilter = new Filter("d", "CurrencyCode", Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_CurrencyCode), FilterControlType.Currency);

            // Defaults: include purchase returns, group level one by creditor code with no second
            // level, report creditor filters, show local currency, all detail and empty toggles
            // off, multi-UOM display.
            myIncludePR = true;
            myGroupLevel1 = (int)MonthlyPurchaseAnalysisGroupByOption.CreditorCode;
            myGroupLevel2 = 0;
            myGroupType = 1;
            myShowDetail1 = false;
            // Set through the properties rather than the fields. The setters only store the value,
            // so the effect is the same.
            IncludeEmpty1 = false;
            IncludeEmpty2 = false;
            myShowDetail2 = false;
            myShowLocalCurrency = true;
            myBasicView = true;
            myShowInAlter = true;
            myShowCriteriaInReport = true;
            myUOMOption = (int)MonthlyPurchaseAnalysisUOMOption.ShowMultiUOM;
            myShowDesc = true;
        }

        /// <summary>
        /// Builds a new list of readable texts in a fixed order: account number, agent, area,
        /// creditor type, purchase location. A filter whose BuildReadableText returns an empty
        /// string adds no line.
        /// </summary>
        public ArrayList GetCreditorGroupingText()
        {
            ArrayList readableGroupBys = new ArrayList();
            string str;
            str = myCreditorCodeFilter.BuildReadableText(false);
            if (str.Length > 0) readableGroupBys.Add(str);
            str = myAgentFilter.BuildReadableText(false);
            if (str.Length > 0) readableGroupBys.Add(str);
            str = myAreaFilter.BuildReadableText(false);
            if (str.Length > 0) readableGroupBys.Add(str);
            str = myCreditorTypeFilter.BuildReadableText(false);
            if (str.Length > 0) readableGroupBys.Add(str);            
            str = myPurchaseLocationFilter.BuildReadableText(false);
            if (str.Length > 0) readableGroupBys.Add(str);
            return readableGroupBys;
        }

        /// <summary>
        /// Collects item-side readable texts in the order group, code, type. The item location text
        /// is added only when LocationVisible is set, so a hidden location filter never appears
        /// even if it holds a selection.
        /// </summary>
        public ArrayList GetItemGroupingText()
        {
            ArrayList readableGroupBys = new ArrayList();
            string str;
            str = myItemGroupFilter.BuildReadableText(false);
            if (str.Length > 0) readableGroupBys.Add(str);
            str = myItemCodeFilter.BuildReadableText(false);
            if (str.Length > 0) readableGroupBys.Add(str);
            str = myItemTypeFilter.BuildReadableText(false);
            if (str.Length > 0) readableGroupBys.Add(str);
            if (myLocationVisible)
            {
                str = myItemLocationFilter.BuildReadableText(false);
                if (str.Length > 0) readableGroupBys.Add(str);
            }
            return readableGroupBys;
        }

        /// <summary>
        /// Output order: the base lines, then the from and to dates, then the grouping filter
        /// lines, then the currency line. For example, GroupLevel2 0 with GroupType 2 lists only
        /// item filters, while GroupLevel2 3 lists creditor filters followed by item filters.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList readableTextList = base.GetFilterOptionsText();

            readableTextList.Add(Localizer.GetString(FilterString.FromDate, myFromDate.ToShortDateString()));
            readableTextList.Add(Localizer.GetString(FilterString.ToDate, myToDate.ToShortDateString()));

            ArrayList readableGroupBys = new ArrayList();
            // With no second grouping, only one side's filters are described, as chosen by
            // GroupType.
            if (myGroupLevel2 == 0)
            {
                if (myGroupType == 1)
                {
                    readableGroupBys = GetCreditorGroupingText();
                }
                else
                {
                    readableGroupBys = GetItemGroupingText();
                }
            }
            else
            {
                readableGroupBys = GetCreditorGroupingText();
                ArrayList itemGrpbys = GetItemGroupingText();
                // Inserting at Count appends, so the item lines always follow the creditor lines.
                readableGroupBys.InsertRange(readableGroupBys.Count, itemGrpbys);
            }

            // The currency filter is described only when the currency column is shown. It comes
            // after all grouping lines.
            if (myCurrencyVisible)
            {
                string str = myCurrencyCodeFilter.BuildReadableText(false);
                if (str.Length > 0) readableGroupBys.Add(str);
            }

            // Copies into the base list in order, so the filter lines follow the date lines.
            foreach (object obj in readableGroupBys)
            {
                readableTextList.Add(obj);
            }

            return readableTextList;
        }


        /// <summary>
        /// Appends three yes/no lines after the base report options: show criteria, show
        /// alternatively, and show description.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList readableTextList = base.GetReportOptionsText();

            readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.ShowCriteriaInReport), myShowCriteriaInReport));
            readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.ShowInAlternatively), myShowInAlter));
            readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.ShowDescription), myShowDesc));


            return readableTextList;
        }

        /// <summary>
        /// Appends, in order: purchase return, local currency (only when CurrencyVisible), level
        /// one name with its toggles, level two name with its toggles, then the UOM choice when
        /// UOMVisible.
        /// </summary>
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList readableTextList = base.GetOtherOptionsText();
                        
            readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.IncludePurchaseReturn), myIncludePR));
            
            if (CurrencyVisible == true)
            {
                readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.ShowInLocalCurrency), ShowLocalCurrency));
            }

            // GetGroupingName receives the unshifted level-one value. A value matching no case
            // prints an empty name.
            readableTextList.Add(Localizer.GetString(MonthlyPurchaseAnalysisStringId.GroupLevel1, GetGroupingName(this.myGroupLevel1)));
            // Detail toggles are printed only when level one groups by creditor code or item code.
            // Creditor code gets branch captions. Item code gets batch captions, and only when
            // BatchNoVisible is set; otherwise it gets nothing.
            if ((myGroupLevel1 == (int)MonthlyPurchaseAnalysisGroupByOption.CreditorCode) || (myGroupLevel1 == (int)MonthlyPurchaseAnalysisGroupByOption.ItemCode))
            {
                if (myGroupLevel1 == (int)MonthlyPurchaseAnalysisGroupByOption.CreditorCode)
                {
                    readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_ShowBranch), this.ShowDetail1));
                    readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_ShowEmptyBranch), this.IncludeEmpty1));
                }
                else if (BatchNoVisible)
                {
                    readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_ShowBatch), this.ShowDetail1));
                    readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_ShowEmptyBatch), this.IncludeEmpty1));
                }
            }

            // A stored 0 prints the localized "None" instead of going through GetGroupingName.
            if (myGroupLevel2 == 0)
            {
                readableTextList.Add(Localizer.GetString(MonthlyPurchaseAnalysisStringId.GroupLevel2, Localizer.GetString(MonthlyPurchaseAnalysisStringId.None)));
            }
            else
            {
                // The stored value is reduced by one before lookup. For example, a stored 3 prints
                // GetGroupingName(2).
                readableTextList.Add(Localizer.GetString(MonthlyPurchaseAnalysisStringId.GroupLevel2, GetGroupingName(this.myGroupLevel2-1)));
                 
                // Branch lines follow a stored value of 1. Batch lines follow a stored value equal
                // to ItemCode and need BatchNoVisible. Both compare the stored value, not the
                // reduced one.
                if ((myGroupLevel2 == 1) || (myGroupLevel2 == (int)MonthlyPurchaseAnalysisGroupByOption.ItemCode))
                {
                    if (myGroupLevel2 == 1)
                    {
                        readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_ShowBranch), this.ShowDetail2));
                        readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_ShowEmptyBranch), this.IncludeEmpty2));
                    }
                    else if (BatchNoVisible)
                    {
                        readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_ShowBatch), this.ShowDetail2));
                        readableTextList.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_ShowEmptyBatch), this.IncludeEmpty2));
                    }
                }
            }

            // Only the three listed UOMOption values add a line. Any other value adds nothing, and
            // there is no default case.
            if (myUOMVisible)
            {
                switch (myUOMOption)
                {
                    case (int)MonthlyPurchaseAnalysisUOMOption.ShowMultiUOM:
                        readableTextList.Add(Localizer.GetString(MonthlyPurchaseAnalysisStringId.UOMOptions, Localizer.GetString(MonthlyPurchaseAnalysisUOMOption.ShowMultiUOM)));
                        break;
                    case (int)MonthlyPurchaseAnalysisUOMOption.ShowDefaultReportUOM:
                        readableTextList.Add(Localizer.GetString(MonthlyPurchaseAnalysisStringId.UOMOptions, Localizer.GetString(MonthlyPurchaseAnalysisUOMOption.ShowDefaultReportUOM)));
                        break;
                    case (int)MonthlyPurchaseAnalysisUOMOption.ShowSmallestUOM:
                        readableTextList.Add(Localizer.GetString(MonthlyPurchaseAnalysisStringId.UOMOptions, Localizer.GetString(MonthlyPurchaseAnalysisUOMOption.ShowSmallestUOM)));
                        break;
                }
            }
            return readableTextList;
        }

        /// <summary>
        /// Maps an int back to its MonthlyPurchaseAnalysisGroupByOption member and returns that
        /// member's localized name. An index matching none of the nine cases returns an empty
        /// string.
        /// </summary>
        public string GetGroupingName(int index)
        {
            string groupingName = "";

            switch (index)
            {
                case (int)MonthlyPurchaseAnalysisGroupByOption.CreditorCode:
                    groupingName = Localizer.GetString(MonthlyPurchaseAnalysisGroupByOption.CreditorCode);
                    break;
                case (int)MonthlyPurchaseAnalysisGroupByOption.PurchaseAgent:
                    groupingName = Localizer.GetString(MonthlyPurchaseAnalysisGroupByOption.PurchaseAgent);
                    break;
                case (int)MonthlyPurchaseAnalysisGroupByOption.Area:
                    groupingName = Localizer.GetString(MonthlyPurchaseAnalysisGroupByOption.Area);
                    break;
                case (int)MonthlyPurchaseAnalysisGroupByOption.CreditorType:
                    groupingName = Localizer.GetString(MonthlyPurchaseAnalysisGroupByOption.CreditorType);
                    break;
                case (int)MonthlyPurchaseAnalysisGroupByOption.PurchaseLocation:
                    groupingName = Localizer.GetString(MonthlyPurchaseAnalysisGroupByOption.PurchaseLocation);
                    break;
                case (int)MonthlyPurchaseAnalysisGroupByOption.ItemGroup:
                    groupingName = Localizer.GetString(MonthlyPurchaseAnalysisGroupByOption.ItemGroup);
                    break;
                case (int)MonthlyPurchaseAnalysisGroupByOption.ItemCode:
                    groupingName = Localizer.GetString(MonthlyPurchaseAnalysisGroupByOption.ItemCode);
                    break;
                case (int)MonthlyPurchaseAnalysisGroupByOption.ItemType:
                    groupingName = Localizer.GetString(MonthlyPurchaseAnalysisGroupByOption.ItemType);
                    break;
                case (int)MonthlyPurchaseAnalysisGroupByOption.ItemLocation:
                    groupingName = Localizer.GetString(MonthlyPurchaseAnalysisGroupByOption.ItemLocation);
                    break;
            }

            return groupingName;
        }


    }
}
