/*
 * Checks that ReportFormatter gives bound report labels the account book's formats. Labels bound
 * to data members are put in a detail band. Columns are registered by name on a formatter built
 * over an offline book, and InitReport is then run over the report. The assertions read each
 * binding's resulting FormatString.
 */
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using Xunit;

namespace Tests.Core
{
	public class ReportFormatterTests
	{
		private static XRLabel Label(XtraReport report, string dataMember, string format)
		{
			XRLabel label = new XRLabel();
			label.DataBindings.Add(new XRBinding("Text", null, dataMember, format));
			report.Bands[BandKind.Detail].Controls.Add(label);
			return label;
		}

		[Fact]
		public void RegisteredColumnsGetTheBooksFormatsAndDesignedFormatsStay()
		{
			XtraReport report = new XtraReport();
			report.Bands.Add(new DetailBand());
			// "Master.Detail.Amount" and "Master.DocDate" are registered only by their last part,
			// "Amount" and "DocDate".
			XRLabel amount = Label(report, "Master.Detail.Amount", "");
			XRLabel date = Label(report, "Master.DocDate", "");
			XRLabel qty = Label(report, "Detail.Qty", "{0:0.000}");
			XRLabel other = Label(report, "Detail.Description", "");

			ReportFormatter formatter = new ReportFormatter(OfflineBook.Create("Report"));
			formatter.AddColumnFormat("Amount", FormatStringType.Currency);
			formatter.AddColumnFormat("Amount", FormatStringType.Quantity);
			formatter.AddColumnFormat(new[] { "DocDate" }, FormatStringType.Date);
			formatter.AddColumnFormat("Qty", FormatStringType.Quantity);
			formatter.InitReport(report);

			Assert.Equal("{0:#,0.00;(#,0.00);0.00}", amount.DataBindings["Text"].FormatString);
			// The date pattern matches the dd/MM/yyyy short date format that OfflineBook sets.
			Assert.Equal("{0:dd/MM/yyyy}", date.DataBindings["Text"].FormatString);
			// Qty already had a format from the design, so registering Qty does not replace it.
			// Description was never registered and keeps its empty format.
			Assert.Equal("{0:0.000}", qty.DataBindings["Text"].FormatString);
			Assert.Equal("", other.DataBindings["Text"].FormatString);
		}
	}
}
