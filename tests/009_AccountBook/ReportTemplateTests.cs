/*
 * Builds a small report in code, saves it through ReportTemplateUtil to a temp .art file and reads
 * it back. It checks that page settings, script source and handler, band nesting, a label's
 * position and its binding all survive. It also checks that encoding the loaded template again
 * gives identical bytes. Other tests pass FromBytes input it must refuse, and check that
 * CheckScript reports errors for a missing using or bad syntax.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Scripting.UI;
using DevExpress.XtraReports.UI;
using Xunit;

namespace Tests.AccountBook
{
	/// <summary>
	/// The upgrade's user-report step (FormUpgradeScript resaves each report, FormScriptResult
	/// writes a failing one to an ".art" file) rests on the report template's stored form; the
	/// script result window's editor checks a script as the script manager compiles it.
	/// </summary>
	public class ReportTemplateTests
	{
		/// <summary>
		/// The label sits inside a panel inside the detail band of a detail report band, so the
		/// round trip must keep controls nested two containers deep.
		/// </summary>
		private static BaseReport SampleReport()
		{
			BaseReport report = new BaseReport();
			report.DataMember = "Master";
			report.Landscape = true;
			report.ScriptsSource = "private void Report_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) { }";
			report.Scripts.OnBeforePrint = "Report_BeforePrint";
			report.Bands.Add(new ReportHeaderBand());
			DetailReportBand lines = new DetailReportBand();
			lines.DataMember = "Master.MasterDetailRelation";
			DetailBand detail = new DetailBand();
			XRPanel panel = new XRPanel();
			XRLabel amount = new XRLabel();
			amount.Name = "lblAmount";
			amount.LocationF = new System.Drawing.PointF(10.5f, 2f);
			amount.DataBindings.Add(new XRBinding("Text", null, "Master.MasterDetailRelation.SubTotal", "{0:#,0.00}"));
			panel.Controls.Add(amount);
			detail.Controls.Add(panel);
			lines.Bands.Add(detail);
			report.Bands.Add(lines);
			return report;
		}

		[Fact]
		public void ResavedReportKeepsItsBandsBindingsAndScriptsInItsArtFile()
		{
			// A fresh GUID in the name keeps runs from sharing or reusing a file.
			string file = Path.Combine(Path.GetTempPath(), "r14rpt-" + Guid.NewGuid().ToString("N") + ".art");
			try
			{
				ReportTemplateUtil.SaveReportFile(file, new ReportTemplate("My Invoice", "Invoice Document", SampleReport()));
				ReportTemplate loaded = ReportTemplateUtil.FromBytes("My Invoice", "Invoice Document", File.ReadAllBytes(file));

				XtraReport report = loaded.Report;
				Assert.Equal("Invoice Document", loaded.ReportType);
				Assert.True(report.Landscape);
				Assert.Equal("Master", report.DataMember);
				Assert.Equal("Report_BeforePrint", report.Scripts.OnBeforePrint);
				Assert.Contains("Report_BeforePrint(object sender", report.ScriptsSource);
				Assert.Equal(2, report.Bands.Count);
				DetailReportBand lines = Assert.IsType<DetailReportBand>(report.Bands[1]);
				Assert.Equal("Master.MasterDetailRelation", lines.DataMember);
				// Bands[0] is the detail band, its Controls[0] is the panel, and the panel's
				// Controls[0] is the label.
				XRLabel amount = Assert.IsType<XRLabel>(lines.Bands[0].Controls[0].Controls[0]);
				Assert.Equal("lblAmount", amount.Name);
				// LeftF is the X given in LocationF, and 10.5 checks that a fractional position
				// comes back exactly.
				Assert.Equal(10.5f, amount.LeftF);
				Assert.Equal("Master.MasterDetailRelation.SubTotal", amount.DataBindings["Text"].DataMember);
				Assert.Equal("{0:#,0.00}", amount.DataBindings["Text"].FormatString);
				// Saving what was loaded gives the same stored form.
				Assert.Equal(File.ReadAllBytes(file), ReportTemplateUtil.ToBytes(loaded));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void LayoutThisBuildDidNotSaveIsRefused()
		{
			// The upgrade marks such a report as failed and offers the converter download.
			Assert.Throws<NotSupportedException>(() => ReportTemplateUtil.FromBytes("R", "T", new byte[] { 0x1f, 0x8b, 8, 0 }));
			// Null input gets the same NotSupportedException as unreadable bytes.
			Assert.Throws<NotSupportedException>(() => ReportTemplateUtil.FromBytes("R", "T", null));
			Assert.Throws<NotSupportedException>(() => ReportTemplateUtil.FromBytes("R", "T", Encoding.UTF8.GetBytes("<XtraReportsLayoutSerializer />")));
			// A ReportTemplate root is still refused when it holds an XRChart control.
			Assert.Throws<NotSupportedException>(() => ReportTemplateUtil.FromBytes("R", "T", Encoding.UTF8.GetBytes("<ReportTemplate><Control Type=\"XRChart\" /></ReportTemplate>")));
		}

		[Fact]
		public void EditedScriptIsCheckedWithItsUsingsAsClassMembers()
		{
			Assert.Empty(FormEditScript.CheckScript(ScriptLanguage.CS, "using System.Text;\r\n\r\npublic string Name() { return new StringBuilder(\"a\").ToString(); }"));
			// This is the same method without the using line, and it fails, so the leading using
			// is what let StringBuilder resolve in the first script.
			CompilerErrorCollection errors = FormEditScript.CheckScript(ScriptLanguage.CS, "public string Name() { return new StringBuilder(\"a\").ToString(); }");
			Assert.NotEmpty(errors);
			Assert.NotEmpty(FormEditScript.CheckScript(ScriptLanguage.CS, "public int Twice(int v) { return v * ; }"));
		}
	}
}
