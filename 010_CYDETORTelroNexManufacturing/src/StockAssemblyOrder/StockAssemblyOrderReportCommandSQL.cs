using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// SQL Server data of the stock assembly order detail listing: one row per listed line
    /// (ASMORDERDTL) with its order's number, date and item; the designer gets the first hundred
    /// lines. Written beside StockAssembly's StockAssemblyReportCommandSQL, which
    /// StockAssemblyOrderReportCommand.Create names.
    /// </summary>
    public class StockAssemblyOrderReportCommandSQL : StockAssemblyOrderReportCommand
    {
        internal const string DetailListingSQL = "SELECT B.DocNo, B.DocDate, B.ItemCode AS AssemblyItemCode, B.Description AS AssemblyDescription, A.* " +
            "FROM ASMORDERDTL A INNER JOIN ASMORDER B ON A.DocKey=B.DocKey WHERE A.DtlKey IN ({0}) ORDER BY B.DocDate, B.DocNo, A.Seq";

        internal const string DetailListingDesignerSQL = "SELECT TOP 100 B.DocNo, B.DocDate, B.ItemCode AS AssemblyItemCode, B.Description AS AssemblyDescription, A.* " +
            "FROM ASMORDERDTL A INNER JOIN ASMORDER B ON A.DocKey=B.DocKey ORDER BY B.DocDate, B.DocNo, A.Seq";

        /// <summary>The aliases the detail criteria's filters name: ASMORDER, ASMORDERDTL and the item as D.</summary>
        internal const string DetailListingSearchSQL = "SELECT {0} FROM ASMORDERDTL INNER JOIN ASMORDER ON ASMORDER.DocKey=ASMORDERDTL.DocKey " +
            "LEFT OUTER JOIN Item D ON D.ItemCode=ASMORDERDTL.ItemCode{1}";

        protected override DataSet LoadDetailListingReportData(string dtlKeys, StockAssemblyOrderDetailReportingCriteria criteria)
        {
            return Load(string.Format(DetailListingSQL, StockAssemblyCommandSQL.KeyList(dtlKeys)));
        }

        protected override DataSet LoadDetailListingReportDesignerData()
        {
            return Load(DetailListingDesignerSQL);
        }

        /// <summary>The lines the criteria select into newDS's first table (made when it has none), ticks cleared.</summary>
        public override void DetailListingBasicSearch(StockAssemblyOrderDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
            SqlCommand cmd = new SqlCommand();
            string where = GetWhereSQL(criteria, cmd);
            cmd.CommandText = string.Format(DetailListingSearchSQL, columnName, where.Length > 0 ? " WHERE " + where : "");
            if (newDS.Tables.Count == 0)
                newDS.Tables.Add(MasterTableName);
            StockAssemblyReportCommandSQL.Fill(myDBSetting, newDS.Tables[0], cmd, chkEditColumnName);
        }

        private DataSet Load(string sql)
        {
            DataSet ds = new DataSet();
            DataTable table = CYDETOR.TelroNex.Data.SqlDataAccess.GetDataTable(myDBSetting, sql);
            table.TableName = MasterTableName;
            ds.Tables.Add(table);
            return ds;
        }
    }
}
