/*
 * Supplies the creditor balance report's designer data source and prepares the report for
 * printing. Before printing, it gives named columns amount, rate or date display formats, then may
 * change the sort of the detail rows based on a binding check. The criteria come from the given
 * database settings, and the printing path relies on the report being a BaseReport backed by a
 * DataSet.
 */
namespace CYDETOR.TelroNex.ARAP.CreditorBalance
{
    using System.Drawing.Printing;
    using CYDETOR.Data;
    using DevExpress.XtraReports.UI;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.ARAP.Report;

    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Gets the designer's data by creating a helper with fresh criteria, running
        /// InquireReportBuilder, and only then asking for the data source.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            CreditorBalanceHelper helper = CreditorBalanceHelper.Create(dbSetting);
            helper.Criteria = new CreditorBalanceCriteria(dbSetting);
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The report must derive from BaseReport for this cast to succeed, because its
            // DBSetting configures the formatter.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

            formatter.AddColumnFormat("CreditLimit", FormatStringType.Amount);
            formatter.AddColumnFormat("OverdueLimit", FormatStringType.Amount);
            formatter.AddColumnFormat("ExpiryDate", FormatStringType.Date);

            formatter.AddColumnFormat("LocalCurrencyRate", FormatStringType.Rate);

            formatter.AddColumnFormat("BalanceBF", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalBalanceBF", FormatStringType.Amount);

            formatter.AddColumnFormat("CurrentBalance", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalCurrentBalance", FormatStringType.Amount);

            formatter.AddColumnFormat("BalanceCF", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalBalanceCF", FormatStringType.Amount);

            formatter.AddColumnFormat("Amount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("GainLossAmount", FormatStringType.Amount);

            formatter.AddColumnFormat("LocalAmountBeforeGL", FormatStringType.Amount);
            formatter.AddColumnFormat("TotalCurrentBalanceGainLoss", FormatStringType.Amount);
            formatter.AddColumnFormat("TotalBFGainLoss", FormatStringType.Amount);

            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("DocDate2", FormatStringType.Date);
            formatter.AddColumnFormat("DueDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);

            // Formats take effect here, so a new column format must be added before this call.
            formatter.InitReport(report);

            // When the check on the DocNo and SupplierDocNo binding paths passes, the Detail table
            // of the report's DataSet is given to ChangeSortIDToSupplierDocNo with the
            // DetailSortID, DocNo and SupplierDocNo column names.
            if (ARAP.Report.Helper.CheckSupplierDocNoBinding(report,
                "Master.SummaryBalanceRelation.DocNo", "Master.SummaryBalanceRelation.SupplierDocNo"))
            {
                ARAP.Report.Helper.ChangeSortIDToSupplierDocNo(((System.Data.DataSet)report.DataSource).Tables["Detail"],
                    "DetailSortID", "DocNo", "SupplierDocNo");
            }
        }
    }
}
