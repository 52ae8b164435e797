using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    /// <summary>
    /// The detail outstanding delivery order report on SQL Server ("Detail Outstanding Delivery
    /// Order"): one row a line of the chosen documents, with the document's header fields and the
    /// quantity still open (RemainingSmallestQty in the smallest unit, RemainingQty in the line's
    /// unit, FOCRemainingQty), the columns the base's PreparingDocumentListingReportDataSet reads.
    /// The keys come as one parameter (LIST(?)). The searches that choose the documents are the
    /// outstanding listing's own (DeliveryOrderOutstandingReportCommand), so both windows find the
    /// same documents.
    /// </summary>
    public class DeliveryOrderOutstandingDetailReportCommandSQL : DeliveryOrderOutstandingDetailReportCommand
    {
        private const string LineColumns =
            "SELECT A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.SalesAgent, A.CurrencyCode, A.ToDocType, B.*, " +
            "(COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) AS RemainingSmallestQty, " +
            "((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.Rate, 1)) AS RemainingQty, " +
            "(COALESCE(B.FOCQty, 0) - COALESCE(B.FOCTransferedQty, 0)) AS FOCRemainingQty " +
            "FROM vDeliveryOrder A INNER JOIN vDeliveryOrderDetail B ON A.DocKey = B.DocKey ";

        /// <summary>The lines of the documents whose keys are given (joined by commas).</summary>
        public const string LoadDataSQL = LineColumns +
            "WHERE A.DocKey IN (SELECT * FROM LIST(?)) ORDER BY A.DocNo, B.Seq";

        /// <summary>The designer's sample: the lines of the first eight documents.</summary>
        public const string LoadDesignerDataSQL = LineColumns +
            "WHERE A.DocKey IN (SELECT TOP 8 DocKey FROM vDeliveryOrder ORDER BY DocKey) ORDER BY A.DocNo, B.Seq";

        internal DeliveryOrderOutstandingDetailReportCommandSQL()
        {
        }

        protected override DataSet LoadOutStandingDocumentListingReportData(string docKeys, DeliveryOrderOutStandingReportingCriteria criteria)
        {
            return Lines(myDBSetting.GetDataTable(LoadDataSQL, false, docKeys));
        }

        protected override DataSet LoadOutStandingDocumentListingReportDesignerData()
        {
            return Lines(myDBSetting.GetDataTable(LoadDesignerDataSQL, false));
        }

        private static DataSet Lines(DataTable table)
        {
            DataSet ds = new DataSet();
            if (table.DataSet != null)
                table.DataSet.Tables.Remove(table);
            table.TableName = "Master";
            ds.Tables.Add(table);
            return ds;
        }

        public override void BasicSearch(DeliveryOrderOutStandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
            DeliveryOrderOutstandingReportCommand.Create(myDBSetting).BasicSearch(criteria, columnName, newDS, chkEditColumnName);
        }

        public override void OutStandingBasicSearch(DeliveryOrderOutStandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
            DeliveryOrderOutstandingReportCommand.Create(myDBSetting).OutStandingBasicSearch(criteria, columnName, newDS, chkEditColumnName);
        }

        public override void CompletedBasicSearch(DeliveryOrderOutStandingReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
            DeliveryOrderOutstandingReportCommand.Create(myDBSetting).CompletedBasicSearch(criteria, columnName, newDS, chkEditColumnName);
        }
    }
}
