using System.Data;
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
