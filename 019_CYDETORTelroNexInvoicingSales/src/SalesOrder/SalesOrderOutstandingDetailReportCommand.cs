using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    /// <summary>
    /// The detail outstanding Sales Order report ("Detail Outstanding Sales Order"): one row a line of the chosen
    /// documents, with the document's header fields and the quantity still open
    /// (RemainingSmallestQty in the smallest unit, RemainingQty in the line's unit, FOCRemainingQty). A document
    /// already transferred whole (ToDocType set) has nothing open. The "Report Option" table carries
    /// the criteria as the outstanding listing's does. Written on the delivery order's detail
    /// outstanding command; the keys reach the server as one parameter (LIST(?)).
    /// </summary>
    public class SalesOrderOutstandingDetailReportCommand
    {
        public const string OutStandingReportStyle = "Detail Outstanding Sales Order";
        public const string DataName = "Outstanding Sales Order Detail Listing";

        private BasicReportOption myReportOption;
        protected DBSetting myDBSetting;

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        internal SalesOrderOutstandingDetailReportCommand()
        {
            try
            {
                // Reading the saved option may fail or return nothing; both fall back to defaults.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OutstandingSalesOrderDetailReportOption.setting");
            }
            catch
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public static SalesOrderOutstandingDetailReportCommand Create(DBSetting dbSetting)
        {
            SalesOrderOutstandingDetailReportCommand command = new SalesOrderOutstandingDetailReportCommand();
            command.myDBSetting = dbSetting;
            return command;
        }

        private const string LineColumns = "SELECT A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.SalesAgent, A.CurrencyCode, A.ToDocType, B.*, " +
            "(COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) AS RemainingSmallestQty, " +
            "((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.Rate, 1)) AS RemainingQty, " +
            "(COALESCE(B.FOCQty, 0) - COALESCE(B.FOCTransferedQty, 0)) AS FOCRemainingQty " +
            "FROM vSalesOrder A INNER JOIN vSalesOrderDetail B ON A.DocKey = B.DocKey ";

        /// <summary>The lines of the documents whose keys are given (joined by commas).</summary>
        public const string LoadDataSQL = LineColumns + "WHERE A.DocKey IN (SELECT * FROM LIST(?)) ORDER BY A.DocNo, B.Seq";

        /// <summary>The designer's sample: the lines of the first eight documents.</summary>
        public const string LoadDesignerDataSQL = LineColumns + "WHERE A.DocKey IN (SELECT TOP 8 DocKey FROM vSalesOrder ORDER BY DocKey) ORDER BY A.DocNo, B.Seq";

        /// <summary>
        /// Shapes the loaded lines for the report: the lines as the master table, a document wholly
        /// transferred on having nothing open, and the one-row "Report Option" table. A null
        /// criteria (the designer) gives the default options.
        /// </summary>
        public DocumentReportDataSet PreparingReportDataSet(DataTable lines, SalesOrderOutStandingReportingCriteria criteria)
        {
            DocumentReportDataSet reportDS = new DocumentReportDataSet(myDBSetting, DataName, "Sales Order Master");
            if (lines.DataSet != null)
                lines.DataSet.Tables.Remove(lines);
            lines.TableName = "Master";
            reportDS.Tables.Add(lines);
            foreach (DataRow row in lines.Rows)
            {
                if (row.RowState != DataRowState.Deleted && lines.Columns.Contains("ToDocType") && row["ToDocType"].ToString().Length > 0)
                {
                    row["RemainingSmallestQty"] = 0;
                    row["RemainingQty"] = 0;
                    row["FOCRemainingQty"] = 0;
                }
            }

            if (criteria == null)
                criteria = new SalesOrderOutStandingReportingCriteria();
            DataTable option = new DataTable("Report Option");
            option.Columns.Add("Criteria", typeof(string));
            option.Columns.Add("ShowCriteria", typeof(string));
            option.Columns.Add("PrintOption", typeof(string));
            option.Columns.Add("FromDate", typeof(DateTime));
            option.Columns.Add("ToDate", typeof(DateTime));
            DataRow optionRow = option.NewRow();
            optionRow["Criteria"] = criteria.ReadableText;
            optionRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            optionRow["PrintOption"] = criteria.OutStandingSalesOrderPrintOption == SalesOrderOutStandingReportingCriteria.PrintOption.Outstanding ? "Outstanding Sales Order" : "Completed Sales Order";
            optionRow["FromDate"] = criteria.FromDate;
            optionRow["ToDate"] = criteria.ToDate;
            option.Rows.Add(optionRow);
            reportDS.Tables.Add(option);
            reportDS.AddDefaultTables();
            return reportDS;
        }

        public object GetOutStandingDocumentListingReportDataSource(string docKeys, SalesOrderOutStandingReportingCriteria criteria)
        {
            return PreparingReportDataSet(myDBSetting.GetDataTable(LoadDataSQL, false, docKeys), criteria);
        }

        public object GetOutStandingDocumentListingReportDesignerDataSource(SalesOrderOutStandingReportingCriteria criteria)
        {
            return PreparingReportDataSet(myDBSetting.GetDataTable(LoadDesignerDataSQL, false), criteria);
        }

        public void PreviewOutstandingListing(string docKeys, SalesOrderOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            ReportInfo reportInfo = new ReportInfo(DataName, "INV_SALES_SO_OUTDTL_REPORT_PRINT", "INV_SALES_SO_OUTDTL_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(OutStandingReportStyle, GetOutStandingDocumentListingReportDataSource(docKeys, criteria), myDBSetting, isDefaultReport, false, myReportOption, reportInfo);
        }

        public void PrintOutstandingListing(string docKeys, SalesOrderOutStandingReportingCriteria criteria, bool isDefaultReport)
        {
            ReportInfo reportInfo = new ReportInfo(DataName, "INV_SALES_SO_OUTDTL_REPORT_PRINT", "INV_SALES_SO_OUTDTL_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(OutStandingReportStyle, GetOutStandingDocumentListingReportDataSource(docKeys, criteria), myDBSetting, isDefaultReport, myReportOption, reportInfo);
        }
    }
}
