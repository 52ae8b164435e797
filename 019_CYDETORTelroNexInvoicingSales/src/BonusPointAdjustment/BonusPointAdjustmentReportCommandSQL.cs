using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment {
    /// <summary>
    /// The bonus point adjustment detail listing on SQL Server. Each row of the "Master" table is
    /// one adjustment line: the document (BonusPointADJ, alias A, as the criteria's date and
    /// document filters name it), the line (BonusPointADJDTL, alias B, as the member filter names
    /// it) and the member's name, keyed by DtlKey; SortID and the four group columns
    /// (GroupID, GroupIDName, GroupIDDisplay, GroupIDDescription) follow the report's sort and
    /// group choices. Every value reaches the server as a parameter: the keys of the chosen lines
    /// as one list (LIST(@DtlKeyList)), the filters through their own BuildSQL.
    /// </summary>
    public class BonusPointAdjustmentReportCommandSQL : BonusPointAdjustmentReportCommand {
        internal const string DetailListingSelectSQL =
            "SELECT A.*, B.*, M.Name AS MemberName {0} {1} FROM BonusPointADJ A " +
            "INNER JOIN BonusPointADJDTL B ON (A.DocKey = B.DocKey) " +
            "LEFT OUTER JOIN Member M ON (B.MemberNo = M.MemberNo) ";

        internal BonusPointAdjustmentReportCommandSQL() {
        }

        /// <summary>The SortID column for a sort choice, with its leading comma.</summary>
        internal static string SortSQL(BonusPointAdjustmentDetailSortBy sortBy) {
            switch (sortBy) {
                case BonusPointAdjustmentDetailSortBy.Date:
                    return ", CONVERT(nvarchar(10), A.DocDate, 112) AS SortID";
                case BonusPointAdjustmentDetailSortBy.MemberNo:
                    return ", B.MemberNo AS SortID";
                default:
                    return ", A.DocNo AS SortID";
            }
        }

        /// <summary>The four group columns for a group choice, with a leading comma; empty texts
        /// when the listing is not grouped, so the layout binds the same way.</summary>
        internal static string GroupSQL(BonusPointAdjustmentDetailGroupBy groupBy) {
            switch (groupBy) {
                case BonusPointAdjustmentDetailGroupBy.Date:
                    return ", CONVERT(nvarchar(10), A.DocDate, 112) AS GroupID, 'Date' AS GroupIDName, CONVERT(nvarchar(10), A.DocDate, 103) AS GroupIDDisplay, 'Group By ' + CONVERT(nvarchar(10), A.DocDate, 103) AS GroupIDDescription";
                case BonusPointAdjustmentDetailGroupBy.Month:
                    return ", CONVERT(nvarchar(6), A.DocDate, 112) AS GroupID, 'Month' AS GroupIDName, DATENAME(mm, A.DocDate) + ' ' + CAST(YEAR(A.DocDate) AS varchar(4)) AS GroupIDDisplay, 'Group By ' + DATENAME(mm, A.DocDate) + ' ' + CAST(YEAR(A.DocDate) AS varchar(4)) AS GroupIDDescription";
                case BonusPointAdjustmentDetailGroupBy.Year:
                    return ", CONVERT(nvarchar(4), A.DocDate, 112) AS GroupID, 'Year' AS GroupIDName, CONVERT(nvarchar(4), A.DocDate, 112) AS GroupIDDisplay, 'Group By ' + CONVERT(nvarchar(4), A.DocDate, 112) AS GroupIDDescription";
                case BonusPointAdjustmentDetailGroupBy.MemberNo:
                    return ", B.MemberNo AS GroupID, 'Member No' AS GroupIDName, B.MemberNo AS GroupIDDisplay, M.Name AS GroupIDDescription";
                default:
                    return ", '' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription";
            }
        }

        protected override DataSet LoadDetailListingReportData(string dtlKeys, BonusPointAdjustmentDetailReportingCriteria criteria) {
            string sql = string.Format(DetailListingSelectSQL, SortSQL(criteria.SortBy), GroupSQL(criteria.GroupBy)) +
                "WHERE B.DtlKey IN (SELECT * FROM LIST(@DtlKeyList)) ORDER BY A.DocKey, B.Seq";
            DataSet ds = new DataSet();
            myDBSetting.LoadDataSet(ds, MasterTableName, sql, false, new SqlParameter("@DtlKeyList", dtlKeys));
            return ds;
        }

        /// <summary>The designer's sample: the first 100 lines, sorted by date, grouped by member.</summary>
        protected override DataSet LoadDetailListingReportDesignerData() {
            string sql = string.Format(DetailListingSelectSQL,
                SortSQL(BonusPointAdjustmentDetailSortBy.Date), GroupSQL(BonusPointAdjustmentDetailGroupBy.MemberNo));
            sql = "SELECT TOP 100" + sql.Substring("SELECT".Length) + "ORDER BY A.DocKey, B.Seq";
            DataSet ds = new DataSet();
            myDBSetting.LoadDataSet(ds, MasterTableName, sql, false);
            return ds;
        }

        public override void DetailListingBasicSearch(BonusPointAdjustmentDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName) {
            SqlCommand cmd = new SqlCommand();
            string where = GetWhereSQL(criteria, cmd);
            string sql = string.Format(DetailListingSelectSQL, "", "");
            if (where.Length > 0)
                sql += "WHERE " + where;
            cmd.CommandText = sql;
            FillSearchResult(cmd, newDS, chkEditColumnName, criteria.KeepSearchResult);
        }

        public override void DetailListingAdvanceSearch(AdvancedBonusPointAdjustmentCriteria criteria, DataSet newDS, string checkEditColumnName) {
            SqlCommand cmd = new SqlCommand();
            string where = criteria.BuildSQL(cmd);
            string sql = string.Format(DetailListingSelectSQL, "", "");
            if (where.Length > 0)
                sql += "WHERE " + where;
            cmd.CommandText = sql;
            FillSearchResult(cmd, newDS, checkEditColumnName, criteria.KeepSearchResult);
        }

        /// <summary>
        /// Fills the search result's "Master" table by DtlKey. Without KeepSearchResult the table
        /// is emptied first; with it, the ticked lines stay ticked when they come back.
        /// </summary>
        private void FillSearchResult(SqlCommand cmd, DataSet newDS, string checkColumn, bool keepResult) {
            DataTable table = newDS.Tables[MasterTableName];
            if (table == null)
                table = newDS.Tables.Add(MasterTableName);
            long[] ticked = null;
            if (!keepResult)
                table.Clear();
            else if (checkColumn != null && checkColumn.Length > 0 && table.Columns.Contains(checkColumn) && table.Rows.Count > 0) {
                DataRow[] rows = table.Select(string.Format("{0} = true", checkColumn));
                ticked = new long[rows.Length];
                for (int i = 0; i < rows.Length; i++)
                    ticked[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DtlKey"]);
            }

            using (SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString)) {
                cmd.Connection = conn;
                cmd.CommandTimeout = myDBSetting.CommandTimeOut;
                try {
                    new SqlDataAdapter(cmd).Fill(table);
                }
                catch (SqlException e) {
                    DataError.HandleSqlException(e);
                    throw;
                }
            }

            if (table.PrimaryKey.Length == 0 && table.Columns.Contains("DtlKey"))
                table.PrimaryKey = new DataColumn[] { table.Columns["DtlKey"] };
            if (ticked != null) {
                foreach (long key in ticked) {
                    DataRow row = table.Rows.Find(key);
                    if (row != null)
                        row[checkColumn] = true;
                }
            }
        }
    }
}
