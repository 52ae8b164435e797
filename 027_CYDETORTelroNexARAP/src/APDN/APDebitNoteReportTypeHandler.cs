/*
 * Supplies designer data and print formatting for AP debit note reports. Before printing, the base
 * handler registers date, rate and amount formats for named columns and applies them to the
 * report. When the report binds the supplier note number, it calls ChangeSortIDToSupplierDocNo,
 * which does nothing in the base handler. The listing handler overrides both the designer data
 * source, using default listing criteria, and that hook, rewriting SortID in the first table.
 */
#region Using Directives

using System.Data;
using System.Drawing.Printing;

using CYDETOR.TelroNex.Report;

using DevExpress.XtraReports.UI;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UserDesigner;



#endregion

namespace CYDETOR.TelroNex.ARAP.APDN
{
	public class APDebitNoteReportTypeHandler : CYDETOR.TelroNex.Report.BaseReportTypeHandler
	{
		public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
		{
			return APDebitNoteReportCommand.Create(dbSetting).GetReportDesignerDataSource();
		}

		public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
		{
			// The cast requires the report to be a BaseReport, because the formatter needs its
			// DBSetting.
			ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

			formatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);
			formatter.AddColumnFormat("DueDate", FormatStringType.ShortDate);
			formatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);
			formatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);
			formatter.AddColumnFormat("TransDate", FormatStringType.ShortDate);

			formatter.AddColumnFormat("CurrencyRate", FormatStringType.Rate);
			formatter.AddColumnFormat("ToTaxCurrencyRate", FormatStringType.Rate);

			formatter.AddColumnFormat("Total", FormatStringType.Amount);
			formatter.AddColumnFormat("LocalTotal", FormatStringType.Amount);
			formatter.AddColumnFormat("NetTotal", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalNetTotal", FormatStringType.Amount);
			formatter.AddColumnFormat("Tax", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTax", FormatStringType.Amount);
			formatter.AddColumnFormat("TaxCurrencyTax", FormatStringType.Amount);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Amount);
			formatter.AddColumnFormat("Outstanding", FormatStringType.Amount);
			formatter.AddColumnFormat("CR", FormatStringType.Amount);
			formatter.AddColumnFormat("DR", FormatStringType.Amount);
			formatter.AddColumnFormat("HomeCR", FormatStringType.Amount);
			formatter.AddColumnFormat("HomeDR", FormatStringType.Amount);
			formatter.AddColumnFormat("OrgCR", FormatStringType.Amount);
			formatter.AddColumnFormat("OrgDR", FormatStringType.Amount);
			formatter.AddColumnFormat("Amount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalAmount", FormatStringType.Amount);
			formatter.AddColumnFormat("NetAmount", FormatStringType.Amount);
			formatter.AddColumnFormat("LocalNetAmount", FormatStringType.Amount);
			formatter.AddColumnFormat("KnockOffAmount", FormatStringType.Amount);
			formatter.AddColumnFormat("ToAccountRate", FormatStringType.Rate);
			formatter.AddColumnFormat("ToHomeRate", FormatStringType.Rate);
			formatter.AddColumnFormat("Total2", FormatStringType.Amount);
			formatter.AddColumnFormat("LocalTotal2", FormatStringType.Amount);

			// Covers the ten numbered tax breakdown columns, for example TaxableAmt0 through
			// TaxableAmt9 and their Local variants.
			for (int i = 0; i < 10; i++)
			{
                formatter.AddColumnFormat("TaxableAmt" + i, FormatStringType.Amount);
				formatter.AddColumnFormat("Tax" + i, FormatStringType.Amount);
                formatter.AddColumnFormat("LocalTaxableAmt" + i, FormatStringType.Amount);
				formatter.AddColumnFormat("LocalTax" + i, FormatStringType.Amount);
			}

			// Applied once, after every column format has been registered.
			formatter.InitReport(report);
            
            // The helper checks the report's bindings to Master.DocNo and Master.SupplierDNNo;
            // when it returns true, the report's DataSet is handed to the SortID hook.
            if (CYDETOR.TelroNex.ARAP.Report.Helper.CheckSupplierDocNoBinding(report, "Master.DocNo", "Master.SupplierDNNo"))
            {
                ChangeSortIDToSupplierDocNo((DataSet)report.DataSource);
            }
		}

        /// <summary>
        /// Hook left empty for the single-document report; the listing subclass overrides it.
        /// </summary>
        protected virtual void ChangeSortIDToSupplierDocNo(DataSet ds)
        {
            return;
        }

        public override void InitReportDesigner(CYDETOR.Data.DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel)
        {
            // Adds GST controls to the designer, tied to the APDebitNoteTaxSummaryRelation
            // relation.
            new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "APDebitNoteTaxSummaryRelation");
        }
		
	}

    public class APDebitNoteListingReportTypeHandler : APDebitNoteReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            return APDebitNoteReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new APDebitNoteReportingCriteria());
        }

        /// <summary>
        /// The first table is used as the listing master, and its SortID is rebuilt from DocNo and
        /// SupplierDNNo by the shared helper.
        /// </summary>
        protected override void ChangeSortIDToSupplierDocNo(DataSet ds)
        {
            CYDETOR.TelroNex.ARAP.Report.Helper.ChangeSortIDToSupplierDocNo(ds.Tables[0], "SortID", "DocNo", "SupplierDNNo");
        }
    }
}
