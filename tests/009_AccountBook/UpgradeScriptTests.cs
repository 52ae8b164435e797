/*
 * Runs the upgrade rewriters on sample scripts. FixApplicationScript turns Application setting
 * access into GetOrCreate calls on the logged-in book's DBSetting, and running it twice changes
 * nothing. FixReportScript adds a BaseReport field, assigns it in the BeforePrint handler and
 * points setting access at it. It adds a handler when none is named, does not repeat itself on a
 * second run, and throws for JScript.
 */
using System;
using System.Text.RegularExpressions;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Tools;
using Xunit;

namespace Tests.AccountBook
{
	public class UpgradeScriptTests
	{
		[Fact]
		public void ApplicationScriptReadsTheLoggedInBooksSettings()
		{
			// Covers a bare Application prefix, the fully qualified one, UserAuthentication with
			// no member after it, and MyApplication, which must be left as it is.
			string old = "using System.Windows.Forms;\n\npublic void OnLoad()\n{\n    decimal d = Application.DecimalSetting.RoundCurrency(1m);\n    string s = CYDETOR.TelroNex.Application.GeneralSetting.LocalCurrencyCode;\n    object u = Application.UserAuthentication;\n    object mine = MyApplication.DBSetting;\n}\n";
			string fixedCodes = new UpgradeApplicationScript().FixApplicationScript(UpgradeScript.ScriptLanguage.CSharp, old);

			Assert.Contains("CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(CYDETOR.TelroNex.Application.DBSetting).RoundCurrency(1m)", fixedCodes);
			Assert.Contains("CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(CYDETOR.TelroNex.Application.DBSetting).LocalCurrencyCode", fixedCodes);
			Assert.Contains("CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(CYDETOR.TelroNex.Application.DBSetting);", fixedCodes);
			Assert.Contains("MyApplication.DBSetting", fixedCodes);
			Assert.StartsWith("using System.Windows.Forms;", fixedCodes);
			// Upgrading again changes nothing.
			Assert.Equal(fixedCodes, new UpgradeApplicationScript().FixApplicationScript(UpgradeScript.ScriptLanguage.CSharp, fixedCodes));
		}

		[Fact]
		public void VBApplicationScriptIsMatchedWithoutCase()
		{
			string fixedCodes = new UpgradeApplicationScript().FixApplicationScript(UpgradeScript.ScriptLanguage.VBNet, "Dim db = application.dbsetting");
			// Lowercase input still becomes the properly cased qualified name.
			Assert.Equal("Dim db = CYDETOR.TelroNex.Application.DBSetting", fixedCodes);
		}

		[Fact]
		public void ReportScriptSetsReportInItsBeforePrintHandlerOnce()
		{
			BaseReport report = new BaseReport();
			report.Scripts.OnBeforePrint = "MyReport_BeforePrint";
			report.ScriptsSource = "using System.Data;\n\nprivate void MyReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {\n    label1.Text = Application.GeneralSetting.CompanyName;\n}\n";

			string script = new UpgradeReportScript().FixReportScript(report);
			// The field follows the existing using lines, and the blank line between them is
			// dropped. The expected text is built with CRLF and then switched to
			// Environment.NewLine.
			Assert.StartsWith("using System.Data;\r\nprivate CYDETOR.TelroNex.Report.BaseReport __report;".Replace("\r\n", Environment.NewLine), script);
			Assert.Contains("__report = Report as CYDETOR.TelroNex.Report.BaseReport;", script);
			Assert.Contains("label1.Text = __report.GeneralSetting.CompanyName;", script);
			// The named handler is kept, and the assignment goes into it.
			Assert.Equal("MyReport_BeforePrint", report.Scripts.OnBeforePrint);

			report.ScriptsSource = script;
			string again = new UpgradeReportScript().FixReportScript(report);
			// Upgrading the upgraded script must not add a second field or a second assignment.
			Assert.Single(Regex.Matches(again, @"private CYDETOR\.TelroNex\.Report\.BaseReport __report;"));
			Assert.Single(Regex.Matches(again, @"__report = Report as"));
		}

		[Fact]
		public void ReportScriptWithoutHandlerGetsOneAndJScriptIsRefused()
		{
			BaseReport report = new BaseReport();
			report.ScriptsSource = "";
			string script = new UpgradeReportScript().FixReportScript(report);
			// With no handler named, Report_BeforePrint is set and its method is written.
			Assert.Equal("Report_BeforePrint", report.Scripts.OnBeforePrint);
			Assert.Contains("private void Report_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)", script);
			// With no using lines, the field is the very first text.
			Assert.StartsWith("private CYDETOR.TelroNex.Report.BaseReport __report;", script);

			report.ScriptLanguage = DevExpress.XtraReports.ScriptLanguage.JScript;
			Assert.Throws<InvalidOperationException>(() => new UpgradeReportScript().FixReportScript(report));
		}
	}
}
