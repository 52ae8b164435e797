using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    /// <summary>
    /// SQL Server data of the stock assembly detail listing: one row per listed line (ASMDTL) with
    /// its assembly's number, date and item; the designer gets the first hundred lines.
    /// </summary>
    public class StockAssemblyReportCommandSQL : StockAssemblyReportCommand
    {
        internal const string DetailListingSQL = "SELECT B.DocNo, B.DocDate, B.ItemCode AS AssemblyItemCode, B.Description AS AssemblyDescription, A.* " +
            "FROM ASMDTL A INNER JOIN ASM B ON A.DocKey=B.DocKey WHERE A.DtlKey IN ({0}) ORDER BY B.DocDate, B.DocNo, A.Seq";

        internal const string DetailListingDesignerSQL = "SELECT TOP 100 B.DocNo, B.DocDate, B.ItemCode AS AssemblyItemCode, B.Description AS AssemblyDescription, A.* " +
            "FROM ASMDTL A INNER JOIN ASM B ON A.DocKey=B.DocKey ORDER BY B.DocDate, B.DocNo, A.Seq";

        protected override DataSet LoadDetailListingReportData(string dtlKeys, StockAssemblyDetailReportingCriteria criteria)
        {
            return Load(string.Format(DetailListingSQL, StockAssemblyCommandSQL.KeyList(dtlKeys)));
        }

        protected override DataSet LoadDetailListingReportDesignerData()
        {
            return Load(DetailListingDesignerSQL);
        }

        /// <summary>
        /// The detail listing's inquiry: the lines (ASMDTL, with their assembly and item) the
        /// criteria select, into newDS's first table (made when newDS has none), ticks cleared.
        /// </summary>
        public override void DetailListingBasicSearch(StockAssemblyDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
            SqlCommand cmd = new SqlCommand();
            string where = GetWhereSQL(criteria, cmd);
            cmd.CommandText = string.Format(DetailListingSearchSQL, columnName, where.Length > 0 ? " WHERE " + where : "");
            if (newDS.Tables.Count == 0)
                newDS.Tables.Add(MasterTableName);
            Fill(myDBSetting, newDS.Tables[0], cmd, chkEditColumnName);
        }

        internal const string DetailListingSearchSQL = "SELECT {0} FROM ASMDTL INNER JOIN ASM ON ASM.DocKey=ASMDTL.DocKey " +
            "LEFT OUTER JOIN Item D ON D.ItemCode=ASMDTL.ItemCode{1}";

        /// <summary>
        /// Fills table from cmd's text with cmd's parameters (as the filters built them); adds the
        /// tick column, cleared, when it is named and missing.
        /// </summary>
        internal static void Fill(CYDETOR.Data.DBSetting dbSetting, DataTable table, SqlCommand cmd, string chkEditColumnName)
        {
            string[] names = new string[cmd.Parameters.Count];
            object[] values = new object[cmd.Parameters.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = cmd.Parameters[i].ParameterName;
                values[i] = cmd.Parameters[i].Value;
            }
            table.Clear();
            SqlDataAccess.LoadDataTable(table, dbSetting, cmd.CommandText, names, values);
            if (chkEditColumnName != null && chkEditColumnName.Length > 0 && !table.Columns.Contains(chkEditColumnName))
                table.Columns.Add(chkEditColumnName, typeof(bool)).DefaultValue = false;
        }

        private DataSet Load(string sql)
        {
            DataSet ds = new DataSet();
            DataTable table = SqlDataAccess.GetDataTable(myDBSetting, sql);
            table.TableName = MasterTableName;
            ds.Tables.Add(table);
            return ds;
        }
    }
}
