/*
 * Builds the extra tables a stock report dataset needs once its main rows are loaded.
 * AddFinalizeTables does this in three steps: it appends a one-row "Report Option" table, adds
 * group and sort key columns to the first table and fills them from each row's DocDate or DocNo,
 * then queries item, date, month and year summaries for the given documents. Tables[0] must
 * already hold the report rows before this runs. The new tables are added after it, so that index
 * keeps pointing at the report rows.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using System.Data.SqlClient;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    public class StockReportHelper
    {
        /// <summary>
        /// Localizable captions for the group columns. GroupBy takes one format argument, which
        /// receives the group's date or year text.
        /// </summary>
        [LocalizableString]
        public enum StockAdjustmentReportStringId
        {
            [DefaultString("Date :")]
            Date,
            [DefaultString("Month :")]
            Month,
            [DefaultString("Year :")]
            Year,
            [DefaultString("Group By {0}")]
            GroupBy
        }

        public static void AddFinalizeTables(DBSetting dbSetting, StockReportingCriteria criteria, DataSet dsReport, string docKeys, string masterTableName)
        {
            CreateReportOptionTable(criteria, dsReport);
            CreateGroupIDAndSortIDColumn(criteria, dsReport);
            AddSummaryTable(dbSetting, dsReport, docKeys, masterTableName);
        }

        /// <summary>
        /// The detail table name is the master name plus "DTL", so a master "ADJ" is read as
        /// "ADJDTL". The four tables carry fixed names, so adding them twice to one DataSet throws
        /// a duplicate name error.
        /// </summary>
        public static void AddSummaryTable(DBSetting dbSetting, DataSet ds, string docKeys, string masterTableName)
        {
            ds.Tables.Add(GetItemAnalysisSummaryTable(dbSetting, docKeys, masterTableName + "DTL"));
            ds.Tables.Add(GetDateAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
            ds.Tables.Add(GetMonthAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
            ds.Tables.Add(GetYearAnalysisSummaryTable(dbSetting, docKeys, masterTableName, masterTableName + "DTL"));
        }

        public static void CreateReportOptionTable(StockReportingCriteria criteria, DataSet dsReport)
        {
            DataTable table = new DataTable("Report Option");
            table.Columns.Add("Criteria", typeof(string));
            table.Columns.Add("ShowCriteria", typeof(string));
            table.Columns.Add("GroupBy", typeof(string));
            table.Columns.Add("SortBy", typeof(string));

            if (criteria != null)
            {
                DataRow row = table.NewRow();
                string criteriaText = "";
                // Each criteria line is followed by a newline, the last one included, so lines "A"
                // and "B" give "A\nB\n".
                foreach (string text in criteria.ReadableTextArray)
                {
                    criteriaText = criteriaText + text + "\n";
                }
                row["Criteria"] = criteriaText;
                row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                row["GroupBy"] = criteria.GroupBy;
                row["SortBy"] = criteria.SortBy;

                table.Rows.Add(row);
            }
            else
            {
                // Without criteria the table still gets one row of fixed defaults, so the report
                // always finds an option row.
                DataRow row = table.NewRow();
                row["Criteria"] = "Default criteria";
                row["ShowCriteria"] = "Yes";
                row["GroupBy"] = "Date";
                row["SortBy"] = "Date";
                table.Rows.Add(row);
            }

            dsReport.Tables.Add(table);
        }


        public static void CreateGroupIDAndSortIDColumn(StockReportingCriteria criteria, DataSet dsReport)
        {
            // All five columns are strings. They stay DBNull when criteria is null, and the group
            // columns also stay DBNull when GroupBy matches none of the three names below.
            dsReport.Tables[0].Columns.Add("GroupID", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDDisplay", typeof(string));

            dsReport.Tables[0].Columns.Add("GroupIDName", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDDescription", typeof(string));
            dsReport.Tables[0].Columns.Add("SortID", typeof(string));

            foreach (DataRow row in dsReport.Tables[0].Rows)
            {
                    if (criteria != null)
                    {

                        // The comparisons are exact and case-sensitive, so any SortBy other than
                        // "Date" sorts by the document number text. The yyyyMMdd form makes string
                        // order match date order.
                        if (criteria.SortBy == "Date")
                        {
                            DateTime date = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                            string dateKey = date.ToString("yyyyMMdd");
                            row["SortID"] = dateKey;
                        }
                        else
                        {
                            row["SortID"] = row["DocNo"].ToString();
                        }

                        // GroupID is year-first so it sorts in date order, while GroupIDDisplay is
                        // day-first for reading. In these custom formats "/" becomes the current
                        // culture's date separator.
                        if (criteria.GroupBy == "Date")
                        {
                            DateTime date = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                            row["GroupID"] = date.ToString("yyyy/MM/dd");
                            row["GroupIDDisplay"] = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]).ToString("dd/MM/yyyy");
                            row["GroupIDName"] = Localizer.GetString(StockAdjustmentReportStringId.Date);
                            row["GroupIDDescription"] = Localizer.GetString(StockAdjustmentReportStringId.GroupBy, date.ToString("dd/MM/yyyy"));
                            row.EndEdit();
                        }
                        else if (criteria.GroupBy == "Month")
                        {
                            DateTime date = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                            // The yyyyMM key puts every day of one month into the same group. The
                            // display text joins NumberToMonth's month text with the year, while
                            // the description carries only the year.
                            string monthKey = date.ToString("yyyyMM");
                            row["GroupID"] = monthKey;
                            row["GroupIDDisplay"] = CYDETOR.Misc.Utils.NumberToMonth(date.Month) + " " + date.Year.ToString();
                            row["GroupIDName"] = Localizer.GetString(StockAdjustmentReportStringId.Month);
                            row["GroupIDDescription"] = Localizer.GetString(StockAdjustmentReportStringId.GroupBy, date.Year.ToString());
                            row.EndEdit();
                        }
                        else if (criteria.GroupBy == "Year")
                        {
                            DateTime date = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                            // The year number serves as both the group key and the display text.
                            row["GroupID"] = date.Year.ToString();
                            row["GroupIDDisplay"] = row["GroupID"];
                            row["GroupIDName"] = Localizer.GetString(StockAdjustmentReportStringId.Year);
                            row["GroupIDDescription"] = Localizer.GetString(StockAdjustmentReportStringId.GroupBy, date.Year.ToString());
                            row.EndEdit();
                        }


                }
            }            
        }

        public static DataTable GetItemAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string tableName)
        {
            // Sums quantity and subtotal per item code and unit of measure over the detail rows of
            // the listed documents. The joins to Item and ItemUOM are inner joins, so a detail row
            // with no matching item or unit drops out. The table name is formatted into the text,
            // while the document keys go in as a single parameter to LIST.
            string sqlCommandText = string.Format("SELECT A.ItemCode, A.UOM, B.Description AS ItemDescription, C.Rate, SUM(A.Qty) AS Qty, SUM(A.Subtotal) AS Amount FROM {0} A, Item B, ItemUOM C WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.ItemCode=B.ItemCode AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM Group By A.ItemCode, A.UOM, B.Description, C.Rate ORDER BY A.ItemCode, A.UOM", tableName);
            DataTable table = dbSetting.GetDataTable(sqlCommandText, false, new SqlParameter("@DocKeyList", docKeys));
            table.TableName = "Item Code Analysis";
            return table;
        }

        public static DataTable GetDateAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
        {
            // Quantities are first summed per document in the derived table D, so each document's
            // Total is counted once rather than once per detail line. The left join keeps
            // documents with no item lines; their Qty is null. Detail rows with a null ItemCode
            // are left out of Qty. Style 112 makes Date a yyyymmdd string, and with no ORDER BY
            // the row order is not fixed.
            string sqlCommandText = string.Format("SELECT convert(nvarchar(10),A.DocDate,112) AS Date, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount FROM {0} A LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By A.DocDate ", masterTableName, detailTableName);
            DataTable table = dbSetting.GetDataTable(sqlCommandText, false, new SqlParameter("@DocKeyList", docKeys));
            table.TableName = "Analysis by Date";
            return table;
        }
        public static DataTable GetMonthAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
        {
            // Uses the same per-document quantity subquery as the date summary. Rows group by the
            // month name, a space and the four-digit year, giving one row per month of each year.
            string sqlCommandText = string.Format("SELECT DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS Month, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount FROM {0} A LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4))", masterTableName, detailTableName);
            DataTable table = dbSetting.GetDataTable(sqlCommandText, false, new SqlParameter("@DocKeyList", docKeys));
            table.TableName = "Analysis by Month";
            return table;
        }
        public static DataTable GetYearAnalysisSummaryTable(DBSetting dbSetting, string docKeys, string masterTableName, string detailTableName)
        {
            // Uses the same per-document quantity subquery. Rows group by the numeric year of
            // DocDate.
            string sqlCommandText = string.Format("SELECT Year(A.DocDate) AS Year, SUM(D.Qty) AS Qty, SUM(A.Total) AS Amount FROM {0} A LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM {1} B WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By Year(A.DocDate) ", masterTableName, detailTableName);
            DataTable table = dbSetting.GetDataTable(sqlCommandText, false, new SqlParameter("@DocKeyList", docKeys));
            table.TableName = "Analysis by Year";
            return table;
        }

    }


}
