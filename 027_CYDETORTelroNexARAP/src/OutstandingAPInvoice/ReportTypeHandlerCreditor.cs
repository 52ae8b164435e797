/*
 * Prepares the outstanding AP invoice report grouped by creditor code, both for the designer and
 * before printing. It reuses ReportTypeHandler.AddColumnFormat for column formats. Its supplier
 * number check follows the master-detail relation, so sort IDs are rewritten in the detail table.
 */
using System.Data;
using System.Drawing.Printing;

using DevExpress.XtraReports.UI;

using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    public class ReportTypeHandlerCreditor : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            OutstandingAPInvoiceHelper helper = OutstandingAPInvoiceHelper.Create(dbSetting);
 
            helper.Criteria = new OutstandingAPInvoiceCriteria(dbSetting);
            // GroupBy on the criteria and the option passed to InquireReportBuilder are both
            // CreditorCode here, so keep the two in step.
            helper.Criteria.GroupBy = OutstandingAPInvoiceGroupOption.CreditorCode;   

            helper.InquireReportBuilder(OutstandingAPInvoiceGroupOption.CreditorCode);

            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            //Create Formatter
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

            //Add Column Format
            ReportTypeHandler.AddColumnFormat(formatter);

            //Execute Formatter
            formatter.InitReport(report);

            // The binding paths go through Master.MasterDetailRelation, so DetailSortID in
            // Tables[1] is rewritten instead of SortID in table 0. DataSource must be a DataSet
            // for this cast to succeed.
            if (ARAP.Report.Helper.CheckSupplierDocNoBinding(report, "Master.MasterDetailRelation.DocNo", "Master.MasterDetailRelation.SupplierDocNo"))
            {
                ARAP.Report.Helper.ChangeSortIDToSupplierDocNo(
                    ((DataSet)report.DataSource).Tables[1], "DetailSortID", "DocNo", "SupplierDocNo");
            }
        }
    }
}
