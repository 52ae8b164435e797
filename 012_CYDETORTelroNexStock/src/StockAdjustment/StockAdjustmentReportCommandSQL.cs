using System.Data;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    /// <summary>
    /// SQL Server data of the stock adjustment detail listing: one row per listed line (ADJDTL) with its
    /// document's number, date, description and cancelled flag; the designer gets the first hundred lines.
    /// The detail keys go to the server as one parameter (LIST(?)), never into the SQL text.
    /// </summary>
    public class StockAdjustmentReportCommandSQL : StockAdjustmentReportCommand
    {
        internal const string DetailListingSQL = "SELECT B.DocNo, B.DocDate, B.Description AS DocDescription, B.Cancelled, A.* " +
            "FROM ADJDTL A INNER JOIN ADJ B ON A.DocKey=B.DocKey WHERE A.DtlKey IN (SELECT * FROM LIST(?)) ORDER BY B.DocDate, B.DocNo, A.Seq";

        internal const string DetailListingDesignerSQL = "SELECT TOP 100 B.DocNo, B.DocDate, B.Description AS DocDescription, B.Cancelled, A.* " +
            "FROM ADJDTL A INNER JOIN ADJ B ON A.DocKey=B.DocKey ORDER BY B.DocDate, B.DocNo, A.Seq";

        protected override DataSet LoadDetailListingReportData(string dtlKeys, StockAdjustmentDetailReportingCriteria criteria)
        {
            return Load(myDBSetting.GetDataTable(DetailListingSQL, false, dtlKeys ?? ""));
        }

        protected override DataSet LoadDetailListingReportDesignerData()
        {
            return Load(myDBSetting.GetDataTable(DetailListingDesignerSQL, false));
        }

        private static DataSet Load(DataTable table)
        {
            DataSet ds = new DataSet();
            table.TableName = MasterTableName;
            ds.Tables.Add(table);
            return ds;
        }
    }
}
