/*
 * Holds the settings for an item listing report, turns them into printable criteria lines, and
 * supplies the report designer with data and column number formats. ItemPrintingCriteria keeps
 * three filters (item code, item group, item type), group and sort choices, a show-criteria flag
 * and an optional list of advanced conditions. ReadableTextArray builds localized lines from these
 * settings, and ToReadableText joins those lines. ReportTypeHandler builds an ItemPrinting with
 * default criteria and returns its designer data source. Its BeforePrint registers number formats
 * for numeric columns, then calls InitReport.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;

using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;

using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Marked [Serializable], so every field below, including the filters and the ArrayList,
    /// belongs to the serialized form of this setting.
    /// </summary>
    [Serializable]
    public class ItemPrintingCriteria : CustomSetting
    {
        /// <summary>
        /// These filters are created in the constructor and exposed through getters only, so
        /// callers change their conditions in place rather than replacing them.
        /// </summary>
        private Filter myItemCodeFilter;
        private Filter myItemGroupFilter;
        private Filter myItemTypeFilter;

        /// <summary>
        /// ReadableTextArray reads GroupBy as 0 for none, 1 for item group and any other value for
        /// item type, and SortBy as 0 for code, 1 for group and 2 for type.
        /// </summary>
        private int myGroupBy;
        private int mySortBy;
        /// <summary>
        /// Stored and exposed only; no code in this file reads it.
        /// </summary>
        private bool myShowCriteria;

        /// <summary>
        /// When this is non-null it replaces the three filters in the readable text, even if it is
        /// empty. An empty list yields no filter line at all, not even the no-filter text.
        /// </summary>
        private ArrayList myAdvCriteria;

        //to implement custom setting criteria setting
        public Filter ItemCodeFilter { get { return myItemCodeFilter; } }
        public Filter ItemGroupFilter { get { return myItemGroupFilter; } }
        public Filter ItemTypeFilter { get { return myItemTypeFilter; } }

        public int GroupBy { get { return myGroupBy; } set { myGroupBy = value; } }
        public int SortBy { get { return mySortBy; } set { mySortBy = value; } }
        public bool ShowCriteria { get { return myShowCriteria; } set { myShowCriteria = value; } }

        public ArrayList AdvCriteria { get { return myAdvCriteria; } set { myAdvCriteria = value; } }

        //end of custom setting criteria setting

        public ItemPrintingCriteria()
        {
            // Each filter gets a localized caption and the control type matching the field it
            // filters.
            myItemCodeFilter = new Filter("Item", "ItemCode", Localizer.GetString(ItemPrintingCriteriaStringId.ItemCode),FilterControlType.Item);
            myItemGroupFilter = new Filter("Item", "ItemGroup", Localizer.GetString(ItemPrintingCriteriaStringId.ItemGroup) , FilterControlType.ItemGroup);
            myItemTypeFilter = new Filter("Item", "ItemType", Localizer.GetString(ItemPrintingCriteriaStringId.ItemType), FilterControlType.ItemType);

            // Defaults are sort by item code, no grouping and criteria hidden. myAdvCriteria stays
            // null, so the three basic filters drive the readable text.
            myGroupBy = 0;
            mySortBy = 0;
            myShowCriteria = false;
        }


        /// <summary>
        /// Each line is followed by a newline, the last one included, so ["A","B"] becomes "A",
        /// newline, "B", newline.
        /// </summary>
        public string ToReadableText
        {
            get
            {
                string cCondition = "";
                foreach (string cString in this.ReadableTextArray)
                {
                    cCondition = cCondition + cString + Environment.NewLine;
                }
                return cCondition;
            }
        }

        public string[] ReadableTextArray
        {
            get
            {

                ArrayList aCriteriaList = new ArrayList();

                if (myAdvCriteria == null)
                {
                    ArrayList aFilteringList = new ArrayList();

                    // A filter with nothing set yields empty text and is skipped. Non-empty text
                    // is indented with 15 spaces.
                    string cBuildReadableText = myItemCodeFilter.BuildReadableText(false);
                    if (cBuildReadableText.Length > 0)
                        aFilteringList.Add("               " + cBuildReadableText);

                    cBuildReadableText = myItemGroupFilter.BuildReadableText(false);
                    if (cBuildReadableText.Length > 0)
                        aFilteringList.Add("               " + cBuildReadableText);

                    cBuildReadableText = myItemTypeFilter.BuildReadableText(false);
                    if (cBuildReadableText.Length > 0)
                        aFilteringList.Add("               " + cBuildReadableText);

                    // With no active filter, a single localized no-filter line stands in for the
                    // filter section.
                    if (aFilteringList.Count == 0)
                    {
                        aCriteriaList.Add(Localizer.GetString(ItemPrintingCriteriaStringId.NoFilter));
                    }
                    else
                    {
                        for (int nCnt = 0; nCnt < aFilteringList.Count; nCnt++)
                        {
                            string cFilter = aFilteringList[nCnt].ToString();
                            // The first filter text is passed as the argument of the FilterOpt
                            // format string, and later ones get one extra leading space. For
                            // example, code and type filters give FilterOpt(code text) and then "
                            // " plus the type text.
                            if (nCnt == 0)
                                aCriteriaList.Add(Localizer.GetString(ItemPrintingCriteriaStringId.FilterOpt, cFilter));
                            else
                                aCriteriaList.Add(" " + cFilter);
                        }
                    }
                }
                else
                {
                    for (int nCount = 0; nCount < myAdvCriteria.Count; nCount++)
                    {
                        string cCondition = myAdvCriteria[nCount].ToString();
                        // An empty char array makes TrimStart remove leading whitespace, and only
                        // the first condition is trimmed this way. Later conditions keep their own
                        // padding plus one added space.
                        if (nCount == 0)
                            aCriteriaList.Add(Localizer.GetString(ItemPrintingCriteriaStringId.FilterOpt, cCondition.TrimStart(new char[0])));
                        else
                            aCriteriaList.Add(" " + cCondition);
                    }
                }


                // A sort value outside 0 to 2 adds no sort line, so the array is one line shorter.
                if (mySortBy == 0)
                    aCriteriaList.Add((String)Localizer.GetString(ItemPrintingCriteriaStringId.SortByItemCode));
                else if (mySortBy == 1)
                    aCriteriaList.Add((String)Localizer.GetString(ItemPrintingCriteriaStringId.SortByItemGroup));
                else if (mySortBy == 2)
                    aCriteriaList.Add((String)Localizer.GetString(ItemPrintingCriteriaStringId.SortByItemType));


                // The group line is indented with 16 spaces and is always added. Any value other
                // than 0 or 1 prints as group by item type.
                if (myGroupBy == 0)
                    aCriteriaList.Add("                " + (String)Localizer.GetString(ItemPrintingCriteriaStringId.GroupByNone));
                else if (myGroupBy == 1)
                    aCriteriaList.Add("                " + (String)Localizer.GetString(ItemPrintingCriteriaStringId.GroupByItemGroup));
                else
                    aCriteriaList.Add("                " + (String)Localizer.GetString(ItemPrintingCriteriaStringId.GroupByItemType));



                // Type.GetType("System.String") is typeof(string), so ToArray builds a real
                // string[] and the cast succeeds.
                return (string[])aCriteriaList.ToArray(Type.GetType("System.String"));
            }
        }
    }


    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Uses a fresh default criteria, so the designer data comes from an unfiltered inquiry
            // sorted by item code.
            ItemPrinting itemPrinting = ItemPrinting.Create(dbSetting);
            itemPrinting.Criteria = new ItemPrintingCriteria();

            itemPrinting.Inquire(new ArrayList(), true);
            return itemPrinting.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The cast requires the report to derive from BaseReport; any other XtraReport throws
            // InvalidCastException here.
            ReportFormatter objReportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            // Each call pairs a column name with a format type: quantities use NumberQty, prices
            // use NumberUnitCost and costs use Cost.
            objReportFormatter.AddColumnFormat("BalQty", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("Rate", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("Price", FormatStringType.NumberUnitCost);
            objReportFormatter.AddColumnFormat("MinSalePrice", FormatStringType.NumberUnitCost);
            objReportFormatter.AddColumnFormat("MaxSalePrice", FormatStringType.NumberUnitCost);
            objReportFormatter.AddColumnFormat("Cost", FormatStringType.Cost);
            objReportFormatter.AddColumnFormat("TotalCost", FormatStringType.Cost);
            objReportFormatter.AddColumnFormat("RealCost", FormatStringType.Cost);
            objReportFormatter.AddColumnFormat("MinPurchasePrice", FormatStringType.Cost);
            objReportFormatter.AddColumnFormat("MaxPurchasePrice", FormatStringType.Cost);
            objReportFormatter.AddColumnFormat("MinQty", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("MaxQty", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("NormalLevel", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("ReOLevel", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("ReOQty", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("Weight", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("Volume", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("FOCLevel", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("Qty", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("Qty1", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("Qty2", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("Qty3", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("Qty4", FormatStringType.NumberQty);
            objReportFormatter.AddColumnFormat("FixedPrice", FormatStringType.NumberUnitCost);
            objReportFormatter.AddColumnFormat("Price1", FormatStringType.NumberUnitCost);
            objReportFormatter.AddColumnFormat("Price2", FormatStringType.NumberUnitCost);
            objReportFormatter.AddColumnFormat("Price3", FormatStringType.NumberUnitCost);
            objReportFormatter.AddColumnFormat("Price4", FormatStringType.NumberUnitCost);
            // The formats are applied here, so any new AddColumnFormat call must come before this
            // line.
            objReportFormatter.InitReport(report);
        }
    }
}
