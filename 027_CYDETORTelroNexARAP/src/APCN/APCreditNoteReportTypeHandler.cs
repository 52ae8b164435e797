/*
 * Handles single credit note reports. It supplies designer data from the command object. Before
 * printing, it registers number and date formats for known column names, applies them to the
 * report, and calls a SortID hook when the report binds the supplier credit note number. The hook
 * is empty here; the listing handler overrides it.
 */
using System.Data;
using System.Drawing.Printing;
using System.IO;

using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraBars;

using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public class APCreditNoteReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Designer data comes from the command created for this DBSetting.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return APCreditNoteReportCommand.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The report must be a BaseReport, because its DBSetting supplies the format settings.
            ReportFormatter rf = new ReportFormatter(((BaseReport)report).DBSetting);

            // Formats are keyed by column name: dates use the short date format, rates the
            // currency-rate format, and amounts the currency format.
            rf.AddColumnFormat("DocDate", FormatStringType.ShortDateFormat);
            rf.AddColumnFormat("FromDate", FormatStringType.ShortDateFormat);
            rf.AddColumnFormat("ToDate", FormatStringType.ShortDateFormat);
            rf.AddColumnFormat("TransDate", FormatStringType.ShortDateFormat);
            rf.AddColumnFormat("KnockOffDate", FormatStringType.ShortDateFormat);
            
            rf.AddColumnFormat("CurrencyRate", FormatStringType.CurrencyRateFormat);
            rf.AddColumnFormat("ToTaxCurrencyRate", FormatStringType.CurrencyRateFormat);

            rf.AddColumnFormat("Total", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("LocalTotal", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("NetTotal", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("LocalNetTotal", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("Tax", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("LocalTax", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("TaxCurrencyTax", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("KnockOffAmt", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("RefundAmt", FormatStringType.CurrencyFormat);

            rf.AddColumnFormat("CR", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("DR", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("HomeCR", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("HomeDR", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("OrgCR", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("OrgDR", FormatStringType.CurrencyFormat);

            rf.AddColumnFormat("Amount", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("LocalAmount", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("NetAmount", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("LocalNetAmount", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("KnockOffAmount", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("UnappliedAmount", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("LocalUnappliedAmount", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("OrgAmount", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("Outstanding", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("PaidAmount", FormatStringType.CurrencyFormat);

            rf.AddColumnFormat("ToAccountRate", FormatStringType.CurrencyRateFormat);
            rf.AddColumnFormat("ToHomeRate", FormatStringType.CurrencyRateFormat);

            rf.AddColumnFormat("Total2", FormatStringType.CurrencyFormat);
            rf.AddColumnFormat("LocalTotal2", FormatStringType.CurrencyFormat);

            // Adds the numbered tax columns 0 through 9, four names each, so names such as
            // TaxableAmt3 and LocalTax9 are formatted too.
            for (int i = 0; i < 10; i++)
            {
                rf.AddColumnFormat("TaxableAmt" + i, FormatStringType.CurrencyFormat);
                rf.AddColumnFormat("Tax" + i, FormatStringType.CurrencyFormat);
                rf.AddColumnFormat("LocalTaxableAmt" + i, FormatStringType.CurrencyFormat);
                rf.AddColumnFormat("LocalTax" + i, FormatStringType.CurrencyFormat);
            }

            // Every format is registered before InitReport applies the formatter to the report.
            rf.InitReport(report);

            // When the report binds the supplier credit note number, the hook receives the
            // report's data source, which must be a DataSet.
            if (CYDETOR.TelroNex.ARAP.Report.Helper.CheckSupplierDocNoBinding(report, "Master.DocNo", "Master.SupplierCNNo"))
            {
                this.ChangeSortIDToSupplierDocNo((DataSet)report.DataSource);
            }
        }

        /// <summary>
        /// Does nothing here. A subclass overrides it to rewrite SortID in the report data.
        /// </summary>
        protected virtual void ChangeSortIDToSupplierDocNo(DataSet ds)
        {        
        }

        public override void InitReportDesigner(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel)
        {
            // The new instance is not kept, so its effect on the designer comes from constructing
            // it with the APCreditNoteTaxSummaryRelation relation name.
            AddInsertGSTControlsIntoReportDesigner addInsertGSTControlsIntoReportDesigner = new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "APCreditNoteTaxSummaryRelation");
        }

        #region Constructors
        #endregion
    }
}
