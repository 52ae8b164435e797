/*
 * A report is built in memory, and each band is passed to the fix's private band walk through
 * reflection. One label bound to CurrencyCode sits in the page header, another sits in a panel
 * inside a detail band under a detail report band, and a sibling label is bound to another field.
 * The fixed report is then saved to bytes and read back to check that the new binding survives.
 */
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.Fixes;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using Xunit;

namespace Tests.ManagementStudio
{
	public class FixUserReportsTests
	{
		/// <summary>
		/// The returned bool says whether the walk changed anything: true on the first run, false
		/// once nothing is left to change.
		/// </summary>
		private static bool Fix(Band band)
		{
			// The fix's band walk uses no state of the window (which needs a logged-in book).
			object form = FormatterServices.GetUninitializedObject(typeof(FormFixUserReports));
			MethodInfo traverse = typeof(FormFixUserReports).GetMethod("TraverseBand", BindingFlags.NonPublic | BindingFlags.Instance);
			return (bool)traverse.Invoke(form, new object[] { band });
		}

		private static XRLabel Bound(string dataMember)
		{
			XRLabel label = new XRLabel();
			// One Text binding with no data source and the format "{0}". The test later checks
			// that this format survives the rebind.
			label.DataBindings.Add(new XRBinding("Text", null, dataMember, "{0}"));
			return label;
		}

		[Fact]
		public void CurrencyCodeLabelsAreReboundToCurrencySymbolAndTheReportSavesThem()
		{
			BaseReport report = new BaseReport();
			DetailReportBand lines = new DetailReportBand();
			DetailBand detail = new DetailBand();
			XRPanel panel = new XRPanel();
			// Lower-case "currencycode" is still rebound and the path before it is kept, so the
			// match ignores case on the last segment only.
			XRLabel inPanel = Bound("Master.MasterDetailRelation.currencycode");
			XRLabel other = Bound("Master.CurrencyRate");
			panel.Controls.Add(inPanel);
			detail.Controls.Add(panel);
			detail.Controls.Add(other);
			lines.Bands.Add(detail);
			PageHeaderBand header = new PageHeaderBand();
			XRLabel bare = Bound("CurrencyCode");
			header.Controls.Add(bare);
			report.Bands.Add(header);
			report.Bands.Add(lines);

			Assert.True(Fix(header));
			// Passing the detail report band is enough to reach the label two containers down,
			// inside the panel in the detail band.
			Assert.True(Fix(lines));
			Assert.Equal("CurrencySymbol", bare.DataBindings["Text"].DataMember);
			Assert.Equal("Master.MasterDetailRelation.CurrencySymbol", inPanel.DataBindings["Text"].DataMember);
			Assert.Equal("{0}", inPanel.DataBindings["Text"].FormatString);
			// Still one binding with the same format, so the binding is rewritten in place, not
			// added alongside the old one.
			Assert.Single(inPanel.DataBindings);
			Assert.Equal("Master.CurrencyRate", other.DataBindings["Text"].DataMember);
			// A second run finds nothing left to change.
			Assert.False(Fix(lines));

			// The report is round-tripped through ToBytes and FromBytes. Bands[0] is the page
			// header, added first.
			ReportTemplate saved = ReportTemplateUtil.FromBytes("R", "T", ReportTemplateUtil.ToBytes(new ReportTemplate("R", "T", report)));
			Assert.Equal("CurrencySymbol", saved.Report.Bands[0].Controls[0].DataBindings["Text"].DataMember);
		}
	}
}
