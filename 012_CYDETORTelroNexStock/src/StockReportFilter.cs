/*
 * Holds the filter and layout choices for a stock report and builds the extra tables a report
 * DataSet needs. StockReportingCriteria carries date and document-number filters, a
 * cancelled-status option and group-by and sort-by strings, and renders them as readable lines.
 * StockReportHelper.AddFinalizeTables adds, in order, a one-row "Report Option" table, grouping
 * and sort columns on the dataset's first table, and four summary tables queried for the given
 * document keys. Group and sort choices are matched as the literal strings "Date", "Month" and
 * "Year". A group-by value outside these leaves the group columns empty.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// The constructor defaults to showing criteria, no grouping ("None"), sorting by date and
    /// printing only uncancelled documents, with KeepSearchResult switched off.
    /// </summary>
    [Serializable]
    public class StockReportingCriteria : SearchCriteria
    {        
        protected Filter myDateFilter;
        protected Filter myDocumentNoFilter;
        protected bool myShowCriteria;
        protected CancelledDocumentOption myIsPrintCancelled;
        /// <summary>
        /// This is a free-form string. CreateGroupIDAndSortIDColumn acts only on "Date", "Month" or
        /// "Year", so the default "None" adds no grouping values.
        /// </summary>
        protected string myGroupBy;
        protected string mySortBy;
        protected int myReportTypeOption;

		public Filter DateFilter { get { return myDateFilter; } }
		public Filter DocumentFilter { get { return myDocumentNoFilter; } }

		public CancelledDocumentOption IsPrintCancelled { get { return myIsPrintCancelled; } set { myIsPrintCancelled = value; } }

        public String GroupBy { get { return myGroupBy; } set { myGroupBy = value; } }
        public String SortBy { get { return mySortBy; } set { mySortBy = value; } }
        public Int32 ReportTypeOption { get { return myReportTypeOption; } set { myReportTypeOption = value; } }
        public bool IsShowCriteria { get { return myShowCriteria; } set { myShowCriteria = value; } }
        
        /// <summary>
        /// The filter parts are gathered first, each one after the first being indented by 15
        /// spaces. The cancelled-status line is added in every case, including "Show All" for any
        /// option other than the two named ones.
        /// </summary>
        public virtual string[] ReadableTextArray
        {
            get
            {
                ArrayList arraylist1 = new ArrayList();
                String prefix = "";
                String text = myDateFilter.BuildReadableText(false);
                if (text.Length > 0) { arraylist1.Add(prefix + "Report Date: " + text); prefix = "               "; }
                text = myDocumentNoFilter.BuildReadableText(false);
                if (text.Length > 0) { arraylist1.Add(prefix + text); prefix = "               "; }
                
                if (myIsPrintCancelled == CancelledDocumentOption.OnlyUnCancelled) { arraylist1.Add(prefix + "Cancelled Status: Show Uncancelled"); prefix = "               "; }
                else if (myIsPrintCancelled == CancelledDocumentOption.OnlyCancelled) { arraylist1.Add(prefix + "Cancelled Status: Show Cancelled"); prefix = "               "; }
                else { arraylist1.Add(prefix + "Cancelled Status: Show All"); prefix = "               "; }

                ArrayList arraylist2 = new ArrayList();
                if (arraylist1.Count == 0) { arraylist2.Add("Filter Options: No Filter"); }
                else
                {
                    // The first entry gets the "Filter Options: " label and each later entry one
                    // extra space. For example, a date filter plus the default cancelled option
                    // gives "Filter Options: Report Date: ..." and then 16 spaces before
                    // "Cancelled Status: Show Uncancelled".
                    for (int i = 0; i < arraylist1.Count; ++i)
                    {
                        String s = arraylist1[i].ToString();
                        if (i == 0)
                            arraylist2.Add("Filter Options: " + s);
                        else
                            arraylist2.Add(" " + s);
                    }
                }

                // Any SortBy other than "Date" is reported as Document No, which matches
                // CreateGroupIDAndSortIDColumn sorting by DocNo for every other value.
                if (this.mySortBy == "Date")
                    arraylist2.Add("Report Options: Sort By: Document Date");
                else
                    arraylist2.Add("Report Options: Sort By: Document No");

                // GroupBy is printed exactly as stored, so the default shows "Group By: None".
                arraylist2.Add("                Group By: " + this.myGroupBy);

                // Type.GetType("System.String") resolves to typeof(string), so ToArray yields a
                // real string[] and the cast succeeds.
                return (string[])arraylist2.ToArray(System.Type.GetType("System.String"));
            }            
        }

        public StockReportingCriteria()
        {
            this.myShowCriteria = true;
            this.myGroupBy = "None";
            this.mySortBy = "Date";
            this.KeepSearchResult = false;
            this.myIsPrintCancelled = CancelledDocumentOption.OnlyUnCancelled;
        }
    }


    public class StockReportHelper
    {
        /// <summary>
        /// These are Localizer keys with their default text. GroupBy takes one format argument and
        /// GroupBy2 takes two, month name then year.
        /// </summary>
        [LocalizableStringAttribute]
        public enum StockReportHelperStringId
        {
            [DefaultStringAttribute("Date :")]
            Date,
            [DefaultStringAttribute("Month :")]
            Month,
            [DefaultStringAttribute("Year :")]
            Year,
            [DefaultStringAttribute("Group By {0}")]
            GroupBy,
            [DefaultStringAttribute("Group By {0} {1}")]
            GroupBy2
        }
        /// <summary>
        /// The order matters. CreateGroupIDAndSortIDColumn works on Tables[0], so the master table
        /// must already be first in dsReport before the option and summary tables are appended
        /// after it.
        /// </summary>
        public static void AddFinalizeTables(CYDETOR.Data.DBSetting dbSetting, StockReportingCriteria criteria, System.Data.DataSet dsReport, string docKeys, string masterTableName)
        {
            CreateReportOptionTable(criteria, dsReport);
            CreateGroupIDAndSortIDColumn(criteria, dsReport);
            AddSummaryTable(dbSetting, dsReport, docKeys, masterTableName);
        }

        public static void AddSummaryTable(CYDETOR.Data.DBSetting dbSetting, System.Data.DataSet ds, string docKeys, string masterTableName)
        {
            ds.Tables.Add(GetItemAnalysisSummaryTable(dbSetting, docKeys, masterTableName + "DTL"));
            ds.Tables.Add(GetDateAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
            ds.Tables.Add(GetMonthAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
            ds.Tables.Add(GetYearAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
        }

        /// <summary>
        /// With null criteria, a default row is written instead: "Default criteria", shown, grouped
        /// and sorted by Date. CreateGroupIDAndSortIDColumn sets no group or sort values in that
        /// case.
        /// </summary>
        public static void CreateReportOptionTable(StockReportingCriteria criteria, DataSet dsReport)
        {
            DataTable tabelReportOption = new DataTable("Report Option");
            tabelReportOption.Columns.Add("Criteria", typeof(string));
            tabelReportOption.Columns.Add("ShowCriteria", typeof(string));
            tabelReportOption.Columns.Add("GroupBy", typeof(string));
            tabelReportOption.Columns.Add("SortBy", typeof(string));

            if (criteria != null)
            {
                DataRow r = tabelReportOption.NewRow();

                string criteriaText = "";
                foreach (string s in criteria.ReadableTextArray)
                {
                    // Every line, the last included, ends in "\n".
                    criteriaText += s + "\n";
                }
                r["Criteria"] = criteriaText;
                r["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                r["GroupBy"] = criteria.GroupBy;
                r["SortBy"] = criteria.SortBy;
                tabelReportOption.Rows.Add(r);
            }
            else
            {
                DataRow r = tabelReportOption.NewRow();

                r["Criteria"] = "Default criteria";
                r["ShowCriteria"] = "Yes";
                r["GroupBy"] = "Date";
                r["SortBy"] = "Date";
                tabelReportOption.Rows.Add(r);
            }
            dsReport.Tables.Add(tabelReportOption);
        }

        /// <summary>
        /// The first table's rows must have DocDate and DocNo columns. Adding these five columns a
        /// second time throws DuplicateNameException, and with null criteria they stay DBNull on
        /// every row.
        /// </summary>
        public static void CreateGroupIDAndSortIDColumn(StockReportingCriteria criteria, DataSet dsReport)
        {
            dsReport.Tables[0].Columns.Add("GroupID", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDDisplay", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDName", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDDescription", typeof(string));
            dsReport.Tables[0].Columns.Add("SortID", typeof(string));

            foreach (DataRow r in dsReport.Tables[0].Rows)
            {
                if (criteria != null)
                {
                    if (criteria.SortBy == "Date")
                    {
                        DateTime docDate = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]);
                        // A zero-padded year-month-day string, so comparing SortID as text orders
                        // rows by date. Sorting by DocNo, by contrast, compares document numbers
                        // as plain strings.
                        String sortId = docDate.ToString("yyyyMMdd");
                        r["SortID"] = sortId;
                    }
                    else
                    {
                        r["SortID"] = r["DocNo"].ToString();
                    }

                    if (criteria.GroupBy == "Date")
                    {
                        DateTime groupBydate = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]);
                        // GroupID uses year-first order so groups sort by date as text, while
                        // GroupIDDisplay and the description show day-first.
                        r["GroupID"] = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]).ToString("yyyy/MM/dd");
                        r["GroupIDDisplay"] = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]).ToString("dd/MM/yyyy");
                        r["GroupIDName"] = Localizer.GetString((Enum)StockReportHelperStringId.Date);
                        r["GroupIDDescription"] = Localizer.GetString((Enum)StockReportHelperStringId.GroupBy, groupBydate.ToString("dd/MM/yyyy"));
                        r.EndEdit();
                    }
                    else if (criteria.GroupBy == "Month")
                    {
                        DateTime docDate = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]);
                        // The yyyyMM key keeps months in order across years. The display and the
                        // GroupBy2 description both use the month name from Utils.NumberToMonth
                        // followed by the year.
                        String groupId = docDate.ToString("yyyyMM");
                        r["GroupID"] = groupId;
                        r["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();
                        r["GroupIDName"] = Localizer.GetString((Enum)StockReportHelperStringId.Month);
                        r["GroupIDDescription"] = Localizer.GetString((Enum)StockReportHelperStringId.GroupBy2, CYDETOR.Misc.Utils.NumberToMonth(docDate.Month), docDate.Year.ToString());
                        r.EndEdit();
                    }
                    else if (criteria.GroupBy == "Year")
                    {
                        DateTime docDate = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]);
                        // For year grouping, the key and the display text are the same four-digit
                        // year.
                        r["GroupID"] = docDate.Year.ToString();
                        r["GroupIDDisplay"] = r["GroupID"];
                        r["GroupIDName"] = Localizer.GetString((Enum)StockReportHelperStringId.Year);
                        r["GroupIDDescription"] = Localizer.GetString((Enum)StockReportHelperStringId.GroupBy, docDate.Year.ToString());
                        r.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Inner joins to Item and ItemUOM on item code and UOM drop any detail line without a
        /// matching item and UOM row. The remaining lines are summed per item, UOM, description and
        /// rate, ordered by item code then UOM.
        /// </summary>
        public static DataTable GetItemAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string tableName)
        {
            string command = String.Format("SELECT A.ItemCode, A.UOM, B.Description AS ItemDescription, C.Rate, SUM(A.Qty) AS Qty,"
                + " SUM(A.Subtotal) AS Amount FROM {0} A, Item B, ItemUOM C WHERE "
                + " A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.ItemCode=B.ItemCode AND"
                + " A.ItemCode=C.ItemCode AND A.UOM=C.UOM"
                + " Group By A.ItemCode, A.UOM, B.Description, C.Rate ORDER BY A.ItemCode, A.UOM",
                tableName);

            DataTable dt = dbSetting.GetDataTable(command, false, new SqlParameter("@DocKeyList", docKeys));
            dt.TableName = "Item Code Analysis";
            return dt;
        }

        /// <summary>
        /// The subquery sums detail Qty per DocKey, counting only lines with an ItemCode, so each
        /// header joins to at most one row and SUM(A.Total) is not multiplied by its number of
        /// lines. The left join keeps documents with no such lines; their NULL Qty is ignored by
        /// SUM. Grouping is on the full DocDate value, shown as yyyymmdd text through style 112.
        /// </summary>
        public static DataTable GetDateAnalysisSummaryTable(DBSetting dbSetting, string docKeys, String masterTableName, String detailTableName)
        {
            string command = String.Format("SELECT convert(nvarchar(10),A.DocDate,112) AS Date, SUM(D.Qty) AS Qty,"
                + " SUM(A.Total) AS Amount FROM {0} A"
                + " LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL"
                + " Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE"
                + " A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By A.DocDate ",
                masterTableName, detailTableName);
            DataTable dt = dbSetting.GetDataTable(command, false, new SqlParameter("@DocKeyList", docKeys));
            dt.TableName = "Analysis by Date";
            return dt;
        }

        public static DataTable GetMonthAnalysisSummaryTable(DBSetting dbSetting, string docKeys, String masterTableName, String detailTableName)
        {
            // The grouping key is the month name (from DateName, which depends on the server's
            // language) plus the year. There is no ORDER BY, so row order is left to the server.
            string command = String.Format("SELECT DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS Month, SUM(D.Qty) AS Qty,"
                + " SUM(A.Total) AS Amount FROM {0} A"
                + " LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL"
                + " Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE"
                + " A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4))",
                masterTableName, detailTableName);
            DataTable dt = dbSetting.GetDataTable(command, false, new SqlParameter("@DocKeyList", docKeys));
            dt.TableName = "Analysis by Month";
            return dt;
        }

        public static DataTable GetYearAnalysisSummaryTable(DBSetting dbSetting, string docKeys, String masterTableName, String detailTableName)
        {
            // Year totals use the same per-document quantity subquery, so each document's Total is
            // counted once per year.
            string command = String.Format("SELECT Year(A.DocDate) AS Year, SUM(D.Qty) AS Qty,"
                + " SUM(A.Total) AS Amount FROM {0} A"
                + " LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL"
                + " Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE"
                + " A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By Year(A.DocDate) ",
                masterTableName, detailTableName);
            DataTable dt = dbSetting.GetDataTable(command, false, new SqlParameter("@DocKeyList", docKeys));
            dt.TableName = "Analysis by Year";
            return dt;
        }
    }
}
