/*
 * Shows the results of checking application scripts and report scripts in two grids, lets the user
 * edit a failing item and re-check it, and can email a report with attached log files. The
 * constructor adds a ResultDisplay column to both caller-supplied tables, fills it from each row's
 * Result, and binds the tables to the grids. The grid button handlers open the script editor or
 * report designer, then compile or validate again and write the new result back into the row. The
 * send handler collects contact fields, company profile data and a product ID, asks
 * GenerateAttachmentFile and GenerateReportFile for log files, and sends everything over SMTP.
 * GenerateAttachmentFile and the first button handler share one compile path built on ParseScript
 * and CodeDom.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Scripting.UI;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Misc;
using System.Net.Mail;
using CYDETOR.Application;
using System.IO;
using CYDETOR.TelroNex.Report;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Tools
{
    public partial class FormScriptResult : XtraForm
    {
        /// <summary>
        /// These are the caller's tables, held by reference, so the ResultDisplay column and result
        /// edits made here change the caller's DataTable objects. App rows are read for ScriptName,
        /// ScriptDesc and Result, and report rows for ReportName and Result.
        /// </summary>
        DataTable myAppScriptTable = null;
        DataTable myReportScriptTable = null;

        /// <summary>
        /// Used for database reads, for script and report lookup by name, and for the server and
        /// database names in the mail body.
        /// </summary>
        DBSetting myDBSetting = null;

        public FormScriptResult(DBSetting dbSetting, DataTable appScriptTable, DataTable reportScriptTable)
        {
            // This has to run first, because the lines below touch controls it creates.
            InitializeComponent();
            this.AfterInitializeComponent();

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myDBSetting = dbSetting;

            this.myAppScriptTable = appScriptTable;
            this.myReportScriptTable = reportScriptTable;

            // Fills the recipient box with a fixed default. The hyperlink handlers at the end
            // overwrite it.
            txtToEmail.EditValue = "developer@vendor.example";

            // The grids bind columns to a ResultDisplay field, so the column is added when the
            // table lacks it. An existing column is kept, and its values are overwritten below.
            if (!myAppScriptTable.Columns.Contains("ResultDisplay"))
            {
                myAppScriptTable.Columns.Add("ResultDisplay", typeof(string));
            }
            if (!myReportScriptTable.Columns.Contains("ResultDisplay"))
            {
                myReportScriptTable.Columns.Add("ResultDisplay", typeof(string));
            }

            // Each row's Result is mapped to Success or Fail. Anything Convert.TextToBoolean does
            // not read as true shows as Fail.
            foreach (DataRow vRow in myAppScriptTable.Rows)
            {
                if (Convert.TextToBoolean(vRow["Result"]))
                    vRow["ResultDisplay"] = "Success";
                else
                    vRow["ResultDisplay"] = "Fail";
            }
            foreach (DataRow vRow in myReportScriptTable.Rows)
            {
                if (Convert.TextToBoolean(vRow["Result"]))
                    vRow["ResultDisplay"] = "Success";
                else
                    vRow["ResultDisplay"] = "Fail";
            }

            // Binding happens after the column and its values exist, so the grids show
            // ResultDisplay filled from the start.
            gridControl1.DataSource = this.myAppScriptTable;
            gridControl2.DataSource = this.myReportScriptTable;
        }

        /// <summary>
        /// The button carries DialogResult.OK, so returning without changing DialogResult closes
        /// the dialog with OK.
        /// </summary>
        private void myOKButton_Click(object sender, EventArgs e)
        {
            // Only rows whose Result is exactly 'F' count as failures. If neither table has one,
            // the dialog closes with OK without any prompt.
            if (myAppScriptTable.Select("Result='F'").Length == 0
                && myReportScriptTable.Select("Result='F'").Length == 0)
                return;

            if (AppMessage.ShowConfirmMessage("There are some application scripts or user reports which will not run in this version of TelroNex Accounting. Do you still want to upgrade?"))
            {

                // After the user confirms, a password dialog decides: its OK leaves the form's OK
                // result in place, and any other result sets None so this form stays open.
                using (FormGetScriptPassword vForm = new FormGetScriptPassword())
                {
                    if (vForm.ShowDialog(this) == DialogResult.OK)
                    {

                    }
                    else
                    {
                        this.DialogResult = DialogResult.None;
                    }
                }
            }
            else
            {
                // Declining the confirmation closes the dialog with Cancel instead of OK.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Builds a plain-text report with attachments and sends it. Any exception, from address
        /// parsing through file writing to SMTP, ends in the outer catch and is shown as an error
        /// message, and nothing is sent in that case.
        /// </summary>
        private void sbtnSend_Click(object sender, EventArgs e)
        {
            try
            {
                string vToEmail = txtToEmail.Text.Trim();
                string vContactPerson = txtContactPerson.Text.Trim();
                string vContactNo = txtContactNo.Text.Trim();

                // The checks run in order and stop at the first empty field, moving focus to it.
                if (vToEmail.Length == 0)
                {
                    AppMessage.ShowErrorMessage("Please fill in email address.");
                    txtToEmail.Focus();
                    return;
                }

                if (vContactPerson.Length == 0)
                {
                    AppMessage.ShowErrorMessage("Please fill in contact person.");
                    txtContactPerson.Focus();
                    return;
                }

                if (vContactNo.Length == 0)
                {
                    AppMessage.ShowErrorMessage("Please fill in contact number.");
                    txtContactNo.Focus();
                    return;
                }

                string vBody = "";
                // Recipients are separated by ';' and each part becomes a MailAddress. An empty
                // part, such as one left by a trailing ';', makes MailAddress throw, and the send
                // stops in the outer catch.
                string[] toEmails = vToEmail.Split(';');

                MailMessage message = new MailMessage();
                message.From = new MailAddress("builder@vendor.example");
                foreach (string toEmail in toEmails)
                {
                    message.To.Add(new MailAddress(toEmail));
                }

                DBRegistry vRegistry = DBRegistry.Create(myDBSetting);
                LicenseControl.ModuleControl vModuleControl = LicenseControl.ModuleControl.GetOrCreate(myDBSetting);
                string vProductID = vRegistry.GetString(new RegistryID.AccountBookControl.ProductID()); ;
                string vCompanyName = "";
                string vRemark = "";

                // The registry product ID is cut to its first eight characters.
                if (vProductID.Length > 8)
                {
                    vProductID = vProductID.Substring(0, 8);
                }
                // When the licence exposes a key serial, it replaces the registry ID: "DG"
                // followed by each byte as two upper-case hex digits. For example, bytes 0x1A and
                // 0x02 give "DG1A02".
                if (vModuleControl.USBKeySerialNumber != null)
                {
                    StringBuilder vStringBuilder = new StringBuilder(8);
                    vStringBuilder.Append("DG");
                    foreach (byte vByte in vModuleControl.USBKeySerialNumber)
                    {
                        vStringBuilder.Append(vByte.ToString("X2"));
                    }
                    vProductID = vStringBuilder.ToString();
                }
                // Reading the profile is best effort. Any failure leaves the company name and
                // remark empty, and the mail is still built and sent.
                try
                {
                    DataRow vDataRow = myDBSetting.GetFirstDataRow("SELECT CompanyName, Remark FROM Profile");
                    if (vDataRow != null)
                    {
                        if (vDataRow["CompanyName"] != null)
                        {
                            vCompanyName = vDataRow["CompanyName"].ToString();
                        }
                        if (vDataRow["Remark"] != null)
                        {
                            vRemark = vDataRow["Remark"].ToString();
                        }
                    }
                }
                catch { }
                message.Subject = string.Format("Application Script Error Report in ver 1.8.8 for {0}", vCompanyName);

                vBody = string.Format("Company Name : {0}\r\nRemark : {1}\r\nProduct ID : {2}\r\nServer Name : {3}\r\nDatabase Name : {4}\r\nContact Person : {5}\r\nContact Number : {6}\r\n\r\n",
                    vCompanyName, vRemark, vProductID, myDBSetting.ServerName, myDBSetting.DBName, vContactPerson, vContactNo);

                // App script files go into a timestamped subfolder under a per-database folder in
                // the application's user folder. The report folder below takes its own
                // DateTime.Now, so the two timestamps can differ.
                string logFolder = System.IO.Path.Combine(Application.MyTelroNexFolder, string.Format("Upgrade App Script Log for {0}\\{1}", myDBSetting.DBName, DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss")));

                // Every app script row gets a line in the body. A file is attached only when
                // GenerateAttachmentFile returned a path that exists on disk.
                foreach (DataRow vRow in myAppScriptTable.Rows)
                {
                    string vOutput = GenerateAttachmentFile(vRow["ScriptName"].ToString(), logFolder);
                    if (vOutput != string.Empty)
                    {
                        if (File.Exists(vOutput))
                        {
                            message.Attachments.Add(new Attachment(vOutput));
                        }
                    }
                    vBody += string.Format("Script Name : {0} ({1}) (Result : {2})\r\n", vRow["ScriptDesc"].ToString(), vRow["ScriptName"].ToString(), vRow["ResultDisplay"].ToString());
                }

                logFolder = System.IO.Path.Combine(Application.MyTelroNexFolder, string.Format("Upgrade Report Script Log for {0}\\{1}", myDBSetting.DBName, DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss")));
                // A report with a written .art file is attached and listed. A report without one
                // is listed only when its Result is not read as true, so passing reports are left
                // out of the body.
                foreach (DataRow vRow in myReportScriptTable.Rows)
                {
                    string vOutput = GenerateReportFile(vRow["ReportName"].ToString(), logFolder);

                    if (vOutput != string.Empty)
                    {
                        if (File.Exists(vOutput))
                        {
                            message.Attachments.Add(new Attachment(vOutput));
                            vBody += string.Format("Report Name : {0} (Result : {1})\r\n", vRow["ReportName"].ToString(), vRow["ResultDisplay"].ToString());
                        }
                    }
                    else
                    {
                        if (!Convert.TextToBoolean(vRow["Result"]))
                        {
                            vBody += string.Format("Report Name : {0} (Result : {1})\r\n", vRow["ReportName"].ToString(), vRow["ResultDisplay"].ToString());
                        }
                    }
                }
                vBody += "\r\nPlease refer to the attachment files.\r\n";
                message.Body = vBody;
                message.IsBodyHtml = false;

                SmtpClient client = new SmtpClient("mail.vendor.example", 587);
                var basicAuthenticationInfo = new System.Net.NetworkCredential("builder@vendor.example", "<SMTP_PASSWORD>");
                client.Credentials = basicAuthenticationInfo;
                // Timeout is in milliseconds, so 1000000 is about 16.7 minutes.
                client.Timeout = 1000000;
                // Send is synchronous and blocks the UI thread until it finishes, fails or times
                // out.
                client.Send(message);

                AppMessage.ShowMessage("You have successful send mail.\r\nYour vendor will solve your problem within 2 working days. If not, please contact your vendor.");

            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Loads the report by name and runs its script validation, saving a .art copy only when
        /// validation reports at least one problem. It returns that path or an empty string. Any
        /// exception while loading, validating or saving also returns empty, so a report that
        /// cannot be loaded gets no attachment.
        /// </summary>
        private string GenerateReportFile(string reportName, string errorLogDir)
        {
            string result = string.Empty;

            try
            {
                ReportTemplate vReport = TelroNexReport.GetInstance().GetReport(reportName, null, myDBSetting, false);
                if (vReport.Report.ValidateScripts().Count > 0)
                {
                    if (!Directory.Exists(errorLogDir))
                    {
                        Directory.CreateDirectory(errorLogDir);
                    }

                    // The file name is the report name plus .art, placed inside errorLogDir.
                    result = System.IO.Path.Combine(errorLogDir, string.Format("{0}.art", reportName));

                    ReportTemplateUtil.SaveReportFile(result, vReport);
                }
            }
            catch
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Compiles a stored script the same way as repositoryItemButtonEdit1_ButtonPressed and
        /// writes a log file with its source and, on errors, the generated code and compiler
        /// errors. It returns the file path, or empty when the script is not found or no file was
        /// written.
        /// </summary>
        private string GenerateAttachmentFile(string scriptName, string errorLogDir)
        {
            string result = string.Empty;
            Scripting.ScriptList vScriptList = new ScriptList(myDBSetting);
            Scripting.Script vScript = vScriptList.GetScript(scriptName);

            if (vScript == null)
            {
                return string.Empty;
            }

            string vScriptCodes = vScript.Codes;
            System.Collections.ArrayList usings = new System.Collections.ArrayList();
            string codes = "";

            // ParseScript moves the leading using directives into the list so they become
            // namespace imports. The rest becomes the body of class Temp.
            ParseScript(vScriptCodes, usings, out codes);

            System.CodeDom.CodeCompileUnit unit = new System.CodeDom.CodeCompileUnit();
            System.CodeDom.CodeNamespace ns = new System.CodeDom.CodeNamespace("CYDETOR.TelroNex.UserScripts");
            unit.Namespaces.Add(ns);
            // These three imports are always added ahead of the script's own, so a script that
            // repeats one of them adds a duplicate import.
            ns.Imports.Add(new System.CodeDom.CodeNamespaceImport("System"));
            ns.Imports.Add(new System.CodeDom.CodeNamespaceImport("System.Data"));
            ns.Imports.Add(new System.CodeDom.CodeNamespaceImport("System.Collections"));

            foreach (string str in usings)
            {
                ns.Imports.Add(new System.CodeDom.CodeNamespaceImport(str));
            }

            System.CodeDom.CodeTypeDeclaration type = new System.CodeDom.CodeTypeDeclaration("Temp");
            ns.Types.Add(type);
            // The script body is inserted verbatim as a snippet member, so what gets compiled is
            // that text placed inside class Temp in the namespace above.
            type.Members.Add(new System.CodeDom.CodeSnippetTypeMember(codes));

            System.CodeDom.Compiler.CodeDomProvider codeProvider = null;

            // Any language value other than CS uses the VB provider.
            if (vScript.Language == ScriptLanguage.CS)
            {
                codeProvider = new Microsoft.CSharp.CSharpCodeProvider();
            }
            else
            {
                codeProvider = new Microsoft.VisualBasic.VBCodeProvider();
            }

            System.CodeDom.Compiler.CompilerResults vResults = CodeDomHelper.CompileCode(unit, codeProvider);
            string vContent = string.Empty;

            // The content starts with the stored source between marker lines written in the script
            // language's comment syntax.
            if (vScript.Language == ScriptLanguage.CS)
            {
                vContent = string.Format("// --------------- Original Script starts here -------------------------\r\n\r\n{0}\r\n\r\n// --------------- Original Script ends here -------------------------\r\n\r\n", vScript.Codes);
            }
            else
            {
                vContent = string.Format("' --------------- Original Script starts here -------------------------\r\n\r\n{0}\r\n\r\n' --------------- Original Script ends here -------------------------\r\n\r\n", vScript.Codes);
            }

            // On failure, the generated full source is appended, followed by each compiler error
            // on its own line.
            if (vResults.Errors.Count > 0)
            {
                StringWriter output = new StringWriter(new System.Text.StringBuilder());
                CodeDomHelper.GenerateCode(unit, codeProvider, output);
                foreach (object item in vResults.Errors)
                {
                    output.WriteLine(item);
                }
                if (vScript.Language == ScriptLanguage.CS)
                {
                    vContent += string.Format("// --------------- Error message starts here -------------------------\r\n\r\n/*\r\n{0}\r\n*/\r\n\r\n// --------------- Error message ends here -------------------------\r\n\r\n", output.ToString());
                }
                else
                {
                    // VB has no block comment, so an apostrophe after every newline turns each
                    // line into a comment. For example, "a\nb" becomes "a\n'b", and the format
                    // string adds the apostrophe before the first line.
                    string errorMessage = output.ToString().Replace("\n", "\n'");
                    vContent += string.Format("' --------------- Error message starts here -------------------------\r\n\r\n'{0}\r\n\r\n' --------------- Error message ends here -------------------------\r\n\r\n", errorMessage);
                }
            }

            // With the box checked, every script that was found gets a file; unchecked, only
            // scripts that failed do. C# files end in .cs and VB files in .vb.log.
            if (chkIncludeSuccessScript.Checked)
            {
                if (!Directory.Exists(errorLogDir))
                {
                    Directory.CreateDirectory(errorLogDir);
                }

                string vFileName = "";

                if (vScript.Language == ScriptLanguage.CS)
                {
                    vFileName = string.Format("{0}.cs", vScript.ScriptName);
                }
                else
                {
                    vFileName = string.Format("{0}.vb.log", vScript.ScriptName);
                }

                result = System.IO.Path.Combine(errorLogDir, vFileName);

                // FileMode.Create truncates an existing file, so writing again to the same path
                // replaces its content. The Seek to the end then lands at position 0.
                using (FileStream file = new FileStream(result, FileMode.Create, System.IO.FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(file))
                    {
                        sw.BaseStream.Seek(0, SeekOrigin.End);
                        sw.Write(vContent);
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
            else
            {
                if (vResults.Errors.Count > 0)//failed script
                {
                    if (!Directory.Exists(errorLogDir))
                    {
                        Directory.CreateDirectory(errorLogDir);
                    }

                    string vFileName = "";
                    if (vScript.Language == ScriptLanguage.CS)
                    {
                        vFileName = string.Format("{0}.cs", vScript.ScriptName);
                    }
                    else
                    {
                        vFileName = string.Format("{0}.vb.log", vScript.ScriptName);
                    }

                    result = System.IO.Path.Combine(errorLogDir, vFileName);

                    using (FileStream file = new FileStream(result, FileMode.Create, System.IO.FileAccess.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(file))
                        {
                            sw.BaseStream.Seek(0, SeekOrigin.End);
                            sw.Write(vContent);
                            sw.Flush();
                            sw.Close();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Strips leading using directives. It walks lines from the top and skips blank ones. For
        /// each line starting with "using", it takes the trimmed text between the keyword and the
        /// last ';' and blanks the line. It stops at the first other non-empty line, or at a using
        /// line with no ';' after the keyword. For example, "using System.Text;" gives start 5 and
        /// ';' at 17, so len is 12 and the result is "System.Text".
        /// </summary>
        private void ParseScript(string script, System.Collections.ArrayList usings, out string codes)
        {
            string[] vLines = script.Split('\n');

            for (int index = 0; index < vLines.Length; index++)
            {
                string vLine = vLines[index].Trim();
                if (vLine.Length > 0)
                {
                    if (vLine.StartsWith("using"))
                    {
                        int start = vLine.IndexOf("using") + "using".Length;
                        int len = vLine.LastIndexOf(';') - start;

                        if (len <= 0)
                        {                            
                            break;
                        }
                        else
                        {
                            usings.Add(vLine.Substring(start, len).Trim());
                            vLines[index] = "";
                        }
                    }
                    else
                        break;
                }
            }
            // Joining puts the lines back, with the blanked ones empty, and TrimStart drops that
            // leading blank run. Any '\r' left on kept lines by the '\n' split stays in place.
            codes = string.Join("\n", vLines).TrimStart();
        }

        /// <summary>
        /// Opens the script editor for the focused row modally, then reloads the script by name and
        /// compiles it with the same steps as GenerateAttachmentFile. It writes Result,
        /// ResultDisplay and Language back into the row, which the grid shows. The two copies of
        /// these steps must change together.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DataRow vDataRow;

            vDataRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (vDataRow == null)
                return;

            FormEditScript vForm = new FormEditScript(myDBSetting, vDataRow["ScriptName"].ToString(), vDataRow["ScriptDesc"].ToString());
            vForm.ShowDialog();

            ScriptList vScriptList = new ScriptList(myDBSetting);
            Scripting.Script vScript = vScriptList.GetScript(vDataRow["ScriptName"].ToString());

            // A script that can no longer be found by name is marked Success, and its Language is
            // left unchanged.
            if (vScript == null)
            {
                vDataRow["Result"] = Convert.BooleanToText(true);
                vDataRow["ResultDisplay"] = "Success";
                return;
            }

            string vScriptCodes = vScript.Codes;
            System.Collections.ArrayList usings = new System.Collections.ArrayList();
            string codes = "";

            ParseScript(vScriptCodes, usings, out codes);

            System.CodeDom.CodeCompileUnit unit = new System.CodeDom.CodeCompileUnit();
            System.CodeDom.CodeNamespace ns = new System.CodeDom.CodeNamespace("CYDETOR.TelroNex.UserScripts");
            unit.Namespaces.Add(ns);

            ns.Imports.Add(new System.CodeDom.CodeNamespaceImport("System"));
            ns.Imports.Add(new System.CodeDom.CodeNamespaceImport("System.Data"));
            ns.Imports.Add(new System.CodeDom.CodeNamespaceImport("System.Collections"));
            foreach (string vStr in usings)
            {
                ns.Imports.Add(new System.CodeDom.CodeNamespaceImport(vStr));
            }

            System.CodeDom.CodeTypeDeclaration vCodeTypeDeclaration = new System.CodeDom.CodeTypeDeclaration("Temp");
            ns.Types.Add(vCodeTypeDeclaration);
            vCodeTypeDeclaration.Members.Add(new System.CodeDom.CodeSnippetTypeMember(codes));

            System.CodeDom.Compiler.CodeDomProvider codeProvider = null;

            if (vScript.Language == ScriptLanguage.CS)
            {
                codeProvider = new Microsoft.CSharp.CSharpCodeProvider();
            }
            else
            {
                codeProvider = new Microsoft.VisualBasic.VBCodeProvider();
            }

            System.CodeDom.Compiler.CompilerResults vResults = CodeDomHelper.CompileCode(unit, codeProvider);
            if (vResults.Errors.Count > 0)
            {
                vDataRow["Result"] = Convert.BooleanToText(false);
                vDataRow["ResultDisplay"] = "Fail";
            }
            else
            {
                vDataRow["Result"] = Convert.BooleanToText(true);
                vDataRow["ResultDisplay"] = "Success";
            }

            vDataRow["Language"] = vScript.Language.ToString();
        }

        /// <summary>
        /// Opens the report designer for the focused row, then reloads and validates the report;
        /// zero validation problems means Success. Any exception marks the row Fail and shows the
        /// message.
        /// </summary>
        private void repositoryItemButtonEdit2_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DataRow vDataRow;

            vDataRow = gridView2.GetDataRow(gridView2.FocusedRowHandle);
            if (vDataRow == null)
                return;

            try
            {
                ReportTool.DesignUserReportByName(this, vDataRow["ReportName"].ToString(), myDBSetting);
                ReportTemplate vReport = TelroNexReport.GetInstance().GetReport(vDataRow["ReportName"].ToString(), null, myDBSetting, false);

                if (vReport.Report.ValidateScripts().Count == 0)
                {
                    vDataRow["Result"] = Convert.BooleanToText(true);
                    vDataRow["ResultDisplay"] = "Success";
                }
                else
                {
                    vDataRow["Result"] = Convert.BooleanToText(false);
                    vDataRow["ResultDisplay"] = "Fail";
                }
            }
            catch (Exception vOutputException)
            {
                vDataRow["Result"] = Convert.BooleanToText(false);
                vDataRow["ResultDisplay"] = "Fail";
                AppMessage.ShowErrorMessage(vOutputException.Message);
            }
        }

        /// <summary>
        /// Each of these hyperlink handlers only replaces the recipient box text with a fixed
        /// address.
        /// </summary>
        private void lblTelroNexEmail_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            txtToEmail.EditValue = "developer@vendor.example";
        }

        private void lblELSANOEmail_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            txtToEmail.EditValue = "support@reseller-one.example";
        }

        private void lblIngeniousEmail_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            txtToEmail.EditValue = "support@reseller-two.example";
        }

        private void lblPELLEVOEmail_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            txtToEmail.EditValue = "support@reseller-three.example";
        }
    }
}
