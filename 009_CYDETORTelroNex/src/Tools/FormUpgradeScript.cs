/*
 * Upgrades the user scripts and report scripts stored in the database, showing progress on this
 * form, and records which ones no longer compile or validate. RunUpgrade does the work for one
 * source database version only. It rewrites, test-compiles and saves each application script, then
 * loads, validates and re-saves each report. Results go into two tables with a T/F Result column.
 * If any row failed, a result dialog is shown, and closing it without OK clears CanUpgrade.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Misc;
using System.CodeDom;
using System.CodeDom.Compiler;
using CYDETOR.TelroNex;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.Tools
{
    public class PinUpgradeVersion
    {
        public const string UpgradeTo1_9 = "1.9.0.0";
    }


    public partial class FormUpgradeScript : XtraForm
    {
        private DBSetting myDBSetting;
        private string myDBVersion;
        /// <summary>
        /// The Result column starts as 'T' from the query and is overwritten through BooleanToText
        /// on failure; RunUpgrade selects rows whose Result is 'F'.
        /// </summary>
        DataTable myAppScriptTable;
        DataTable myReportScriptTable;
        /// <summary>
        /// Starts true and is cleared only when failures exist and the result dialog is not closed
        /// with OK.
        /// </summary>
        private bool myCanUpgrade = true;

        public bool CanUpgrade
        {
            get { return myCanUpgrade; }
        }
        public FormUpgradeScript(DBSetting dbSetting, string dbVersion, string newVersion)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = TelroNex.Application.Icon;
            myDBSetting = dbSetting;
            myDBVersion = dbVersion;

            panelHeader1.Header = "Upgrade Script from  " + dbVersion + " to " + newVersion;
        }

        public void RunUpgrade()
        {
            // Any other version leaves both tables null and CanUpgrade true.
            if (myDBVersion == "1.0.9.45")
            {
                // Application scripts run before reports. Both tables must be filled before the
                // failure selects below.
                UpdateApplicationScript();
                UpdateReportScript();

                DataRow[] failAppScriptRows = myAppScriptTable.Select("Result='F'");
                DataRow[] failReportScriptRows = myReportScriptTable.Select("Result='F'");

                if (failAppScriptRows.Length > 0 || failReportScriptRows.Length > 0)
                {
                    using (FormScriptResult form = new FormScriptResult(myDBSetting, myAppScriptTable, myReportScriptTable))
                    {
                        if (form.ShowDialog() != DialogResult.OK)
                        {
                            myCanUpgrade = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each UserScript row, this fetches the script and fills its description and language.
        /// It rewrites the code with FixApplicationScript, test-compiles it as class members under
        /// fixed imports, marks the row, and saves.
        /// </summary>
        private void UpdateApplicationScript()
        {
            UpgradeApplicationScript upgrade = new UpgradeApplicationScript();
            Scripting.Script script;
            Scripting.ScriptList scriptList = new Scripting.ScriptList(myDBSetting);
            myAppScriptTable = myDBSetting.GetDataTable("Select ScriptName, '' AS ScriptDesc, 'T' AS Result, '' AS Language From UserScript", false);
            
            SetRecordCount(myAppScriptTable.Rows.Count);
            int i = 1;

            foreach (DataRow row in myAppScriptTable.Rows)
            {
                UpdateProgress("Upgrade Application Script", i++);

                script = scriptList.GetScript(row["ScriptName"].ToString());
                row["ScriptDesc"] = Scripting.SupportedScript.GetScriptDescription(script.ScriptName);
                row["Language"] = script.Language.ToString();

                // The stored code is replaced by the rewritten version before compiling, so the
                // save below keeps the rewrite even when compilation fails.
                script.Codes = upgrade.FixApplicationScript(script.Language == Scripting.ScriptLanguage.CS ? UpgradeScript.ScriptLanguage.CSharp : UpgradeScript.ScriptLanguage.VBNet, script.Codes);
                string scriptCodes = script.Codes;
                ArrayList usings = new ArrayList();
                string codes = "";
                ParseScript(scriptCodes, usings, ref codes);

                CodeCompileUnit compileUnit = new CodeCompileUnit();
                CodeNamespace ns = new CodeNamespace("CYDETOR.TelroNex.UserScripts");
                compileUnit.Namespaces.Add(ns);

                ns.Imports.Add(new CodeNamespaceImport("System"));
                ns.Imports.Add(new CodeNamespaceImport("System.Data"));
                ns.Imports.Add(new CodeNamespaceImport("System.Collections"));
                foreach (string n in usings)
                {
                    ns.Imports.Add(new CodeNamespaceImport(n));
                }
                // The remaining code is placed verbatim inside a class named Temp, so a script
                // compiles here only if its body is valid as class members.
                CodeTypeDeclaration td = new CodeTypeDeclaration("Temp");
                ns.Types.Add(td);
                td.Members.Add(new CodeSnippetTypeMember(codes));

                CodeDomProvider provider = null;
                // Any language other than C# is compiled as VB.NET.
                if (script.Language == Scripting.ScriptLanguage.CS)
                {
                    provider = new Microsoft.CSharp.CSharpCodeProvider();
                }
                else
                {
                    provider = new Microsoft.VisualBasic.VBCodeProvider();
                }
                CompilerResults results = CodeDomHelper.CompileCode(compileUnit, provider, null);
                // Any compiler error marks the row failed. The loop still continues to the next
                // script.
                if (results.Errors.Count > 0)
                {
                    row["Result"] = CYDETOR.Data.Convert.BooleanToText(false);
                }
                else
                {
                    row["Result"] = CYDETOR.Data.Convert.BooleanToText(true);
                }

                script.Save();
            }

        }

        /// <summary>
        /// Strips leading using directives. Blank lines are skipped, and the first non-using line
        /// stops the scan. For each using line, the text between the keyword and the last semicolon
        /// goes into usings and the line is blanked, so using System.Text; adds System.Text. The
        /// split is on LF only, and Trim removes any trailing CR.
        /// </summary>
        private static void ParseScript(string script, ArrayList usings, ref string codes)
        {
            string[] lines = script.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                if (!line.StartsWith("using"))
                {
                    break;
                }
                int pos = line.IndexOf("using") + 5;
                // This is the name length: the last semicolon's index minus the start after the
                // keyword. With no semicolon it is negative, and the scan stops with the line left
                // in the code.
                int last = line.LastIndexOf(';') - pos;
                if (last <= 0)
                {
                    break;
                }
                usings.Add(line.Substring(pos, last).Trim());
                lines[i] = "";
            }

            // Blanked lines are joined back and leading whitespace is trimmed, so the kept code
            // retains its line breaks.
            codes = string.Join("\n", lines).TrimStart();
        }

        /// <summary>
        /// Loads each report, marks it failed if its scripts have validation errors, and saves it
        /// back. A load or save exception also marks it failed and clears allLoad. That shows the
        /// converter download dialog once after the loop; validation failures alone do not.
        /// </summary>
        private void UpdateReportScript()
        {
            UpgradeReportScript upgrade = new UpgradeReportScript();
            Report.ReportDBUtil util = Report.ReportDBUtil.Create(myDBSetting);
            Report.TelroNexReport rptObj = Report.TelroNexReport.GetInstance();
            myReportScriptTable = myDBSetting.GetDataTable("Select ReportName, ReportType, 'T' AS Result From Report", false);

            SetRecordCount(myReportScriptTable.Rows.Count);
            int i = 1;
            bool allLoad = true;
            foreach (DataRow row in myReportScriptTable.Rows)
            {
                UpdateProgress("Upgrade User Report Script", i++);
                try
                {
                    Report.ReportTemplate template = rptObj.GetReport(row["ReportName"].ToString(), null, myDBSetting, false);
                    // The report is saved even when validation finds errors.
                    if (template.Report.ValidateScripts().Count > 0)
                    {
                        row["Result"] = CYDETOR.Data.Convert.BooleanToText(false);
                    }
                    util.SaveReport(row["ReportName"].ToString(), template);
                }
                catch
                {
                    row["Result"] = CYDETOR.Data.Convert.BooleanToText(false);
                    allLoad = false;
                }
            }
            if (!allLoad)
            {
                using (FormUserReportConverterLink form = new FormUserReportConverterLink())
                {
                    form.ShowDialog(this);
                }
            }
        }

        private void SetRecordCount(int count)
        {
            // Replaces the designer's initial maximum of 17 with the current table's row count.
            progressBarControl1.Properties.Maximum = count;
            progressBarControl1.Position = 0;
            lblRecordCount.Text = count.ToString();
            // DoEvents lets the labels and bar repaint while the upgrade runs on the UI thread.
            System.Windows.Forms.Application.DoEvents();
        }

        private void UpdateProgress(string action, int pos)
        {
            lblAction.Text = action;
            // Positions start at 1 for the first row, so the bar reaches Maximum on the last row;
            // 3 rows show 1/3, 2/3, 3/3.
            progressBarControl1.Position = pos;
            lblRecordCount.Text = string.Format("{0}/{1}", pos, progressBarControl1.Properties.Maximum.ToString());
            System.Windows.Forms.Application.DoEvents();
        }

    }
}
