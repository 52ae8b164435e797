/*
 * Holds the options for the stock group listing: an item group filter, whether to print the
 * criteria, and the sort order. It extends SearchCriteria and is marked Serializable.
 * ReadableTextArray turns these options into the text lines that the report command joins into the
 * Report Option table.
 */
using System;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;


namespace CYDETOR.TelroNex.Stock.ItemGroup
{
    [Serializable()]
    public class StockGroupReportingCriteria : SearchCriteria
    {
        protected Filter myItemGroupFilter;
        protected bool myShowCriteria;
        
        protected String mySortBy;
        protected Int32 myReportTypeOption;
        /// <summary>
        /// By default the criteria are shown, rows are sorted by item group, and earlier search
        /// results are not kept.
        /// </summary>
        public StockGroupReportingCriteria()
        {
            myItemGroupFilter = new Filter("ItemGroup", "ItemGroup", Localizer.GetString(StockGroupReportingCriteriaStringId.ItemGroup), FilterControlType.ItemGroup);
            
            myShowCriteria = true;

            mySortBy = "Item Group";
            KeepSearchResult = false;
        }
        public Filter ItemGroupFilter
        {
            get {
                return myItemGroupFilter;
            }
        }

        public String SortBy
        {
            get
            {
                return mySortBy;
            }
            set
            {
                mySortBy = value;
            }
        }

        public Int32 ReportTypeOption
        {
            get
            {
                return myReportTypeOption;
            }
            set
            {
                myReportTypeOption = value;
            }
        }

        public bool IsShowCriteria
        {
            get {
                return myShowCriteria;
            }
            set {
                myShowCriteria = value;
            }
        }

        /// <summary>
        /// Returns the filter line, or a localized no-filter line when the filter yields no text,
        /// followed by one sort line. The sort line is SortByItemGroup when SortBy is exactly "Item
        /// Group" and SortByDescription otherwise. With filter text T and the default sort, the
        /// result is [FilterOpt(T), SortByItemGroup].
        /// </summary>
        public String[] ReadableTextArray
        {
            get {
                ArrayList aReadableTextList = new ArrayList();
                string aReadableText = myItemGroupFilter.BuildReadableText(false);
                if (aReadableText.Length > 0)
                    aReadableTextList.Add(aReadableText);
                

                ArrayList aList = new ArrayList();

                if (aReadableTextList.Count == 0)
                {
                    aList.Add(Localizer.GetString(StockGroupReportingCriteriaStringId.NoFilter));
                }
                else {
                    for (int i = 0; i < aReadableTextList.Count; i++) {
                        String text = aReadableTextList[i].ToString();
                        if (i == 0) {
                            aList.Add(Localizer.GetString(StockGroupReportingCriteriaStringId.FilterOpt, text));
                        }
                        else {
                            aList.Add(" " + text);
                        }
                    }
                }

                if( mySortBy=="Item Group")aList.Add(Localizer.GetString(StockGroupReportingCriteriaStringId.SortByItemGroup));
                else aList.Add(Localizer.GetString(StockGroupReportingCriteriaStringId.SortByDescription));

                return (String[])aList.ToArray(Type.GetType("System.String"));
            }
        }

    }
   


}
