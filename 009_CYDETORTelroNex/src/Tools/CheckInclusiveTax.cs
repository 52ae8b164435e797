/*
 * Finds documents whose detail lines mix inclusive and exclusive tax types and writes them to a
 * log for the user. Check stops at once when no inclusive tax type exists. Otherwise it runs
 * CheckInclusiveTaxDocument for each listed document type and adds up the counts. Each of those
 * calls marks documents whose lines are all inclusive, and it logs the documents that mix both
 * kinds. The log file is created on the first WriteLog, so no file appears when nothing is found.
 * Check closes the log, then reports the total and opens the file in Notepad.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools
{
    public class CheckInclusiveTax
    {
        /// <summary>
        /// myLogWriter stays null until the first WriteLog and is set back to null by CloseLog.
        /// myLogFilename keeps the last path tried, which Check later opens.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        protected TextWriterTraceListener myLogWriter;
        private string myLogFilename;

        public CheckInclusiveTax(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Creates the log writer on first use, then writes and flushes one line. Later calls reuse
        /// the same writer until CloseLog.
        /// </summary>
        private void WriteLog(string msg)
        {
            if (myLogWriter == null)
            {
                // The company name and remark go into the log file name, so runs for different
                // companies produce different files.
                System.Data.DataRow dr = myDBSetting.GetFirstDataRow("SELECT CompanyName, Remark FROM vCompanyProfile");
                string CompanyName = dr["CompanyName"].ToString();
                string Remark = dr["Remark"].ToString();

                string compName = CYDETOR.Misc.Utils.ConvertCompanyNameRemarkToFilename(CompanyName, Remark);

                // An open-file dialog lets the user pick another path after the default one fails.
                // It is disposed in the finally block, whether or not a writer is made.
                System.Windows.Forms.OpenFileDialog dlgSaveFile = new System.Windows.Forms.OpenFileDialog();
                try
                {
                    bool useDefaultLogFilename = true;
                    // Keeps retrying until a writer is created. Cancelling the dialog retries the
                    // default name, so the user is asked again rather than the check going on
                    // without a log.
                    while (myLogWriter == null)
                    {
                        try
                        {
                            // The timestamp in the name gives each run its own file. The default
                            // name is built only until a file name is chosen in the dialog, which
                            // is then used for the next attempt.
                            if (useDefaultLogFilename)
                                myLogFilename = Path.Combine(CYDETOR.TelroNex.Application.MyTelroNexFolder, string.Format("Check Inclusive Tax of {0} at {1}.log", compName, DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss")));
                            myLogWriter = new TextWriterTraceListener(myLogFilename);
                        }
                        catch
                        {
                            // The error names the path that failed. The dialog starts at that same
                            // path.
                            AppMessage.ShowErrorMessage(Localizer.GetString(CheckInclusiveTaxStringId.WindowSecurityDoesNotAllowToCreateLogFile, myLogFilename));
                            dlgSaveFile.FileName = myLogFilename;
                            dlgSaveFile.CheckPathExists = true;
                            if (dlgSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                myLogFilename = dlgSaveFile.FileName;
                                // Later attempts use the chosen path and no longer build a default
                                // name.
                                useDefaultLogFilename = false;
                            }
                            else
                            {
                                // Cancelling goes back to a default name, which gets a new
                                // timestamp on the next pass.
                                useDefaultLogFilename = true;
                            }
                        }
                    }
                }
                finally
                {
                    dlgSaveFile.Dispose();
                }
            }

            myLogWriter.WriteLine(msg);
            // Flushing after each line keeps the file current when Notepad opens it later.
            myLogWriter.Flush();
        }

        private void CloseLog()
        {
            if (myLogWriter != null)
            {
                // Clearing the field lets a later WriteLog open a new file with a new timestamp.
                myLogWriter.Close();
                myLogWriter.Dispose();
                myLogWriter = null;
            }
        }

        public void Check()
        {
            int cnt = (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM TaxType WHERE Inclusive='T'");
            if (cnt == 0)
            {
                return;
            }

            // From here cnt is the total number of mixed documents across all types.
            cnt = 0;
            // Each prefix names a header table and its {prefix}DTL detail table. The third
            // argument is the detail column printed for each logged line: AccNo for accounting
            // documents, ItemCode for stock documents.
            cnt += this.CheckInclusiveTaxDocument("CB", "Cash Book Entry", "AccNo");
            cnt += this.CheckInclusiveTaxDocument("JE", "Journal Entry", "AccNo");
            cnt += this.CheckInclusiveTaxDocument("ARInvoice", "A/R Invoice", "AccNo");
            cnt += this.CheckInclusiveTaxDocument("ARCN", "A/R Credit Note", "AccNo");
            cnt += this.CheckInclusiveTaxDocument("ARDN", "A/R Debit Note", "AccNo");
            cnt += this.CheckInclusiveTaxDocument("APInvoice", "A/P Invoice", "AccNo");
            cnt += this.CheckInclusiveTaxDocument("APCN", "A/P Credit Note", "AccNo");
            cnt += this.CheckInclusiveTaxDocument("APDN", "A/P Debit Note", "AccNo");

            cnt += this.CheckInclusiveTaxDocument("QT", "Quotation", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("SO", "Sales Order", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("DO", "Delivery Order", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("IV", "Sales Invoice", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("CS", "Cash Sale", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("CN", "Credit Note", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("DN", "Debit Note", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("XS", "Cancel S/O", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("DR", "Delivery Return", "ItemCode");

            cnt += this.CheckInclusiveTaxDocument("RQ", "Request Quotation", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("PO", "Purchase Order", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("GR", "Goods Received Note", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("PI", "Purchase Invoice", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("CP", "Cash Purchase", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("PR", "Purchase Return", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("XP", "Cancel P/O", "ItemCode");
            cnt += this.CheckInclusiveTaxDocument("GT", "Goods Return", "ItemCode");

            if (CYDETOR.TelroNex.POSHelper.IsPOSTableInstalled(myDBSetting))
            {
                // The Pos table gets an InclusiveTax column, defaulting to 'F', when it lacks one.
                // CheckInclusiveTaxDocument updates that column.
                myDBSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Pos]') and name = N'InclusiveTax') ALTER TABLE [dbo].[Pos] ADD [InclusiveTax] [d_Boolean] NOT NULL DEFAULT 'F'");
                cnt += this.CheckInclusiveTaxDocument("Pos", "Pos", "ItemCode");
            }

            // The log is closed before Notepad opens it. The file name stays in myLogFilename.
            this.CloseLog();

            if (cnt > 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CheckInclusiveTaxStringId.TotalDocumentsHaveBothInclusiveAndExclusive, cnt));
                // When cnt > 0, at least one WriteLog has run, so myLogFilename points to the file
                // that was written.
                Process.Start("Notepad.exe", myLogFilename);
            }
        }

        private int CheckInclusiveTaxDocument(string docPrefix, string docName, string detailKeyColumnName)
        {
            // Sets InclusiveTax='T' on documents that have an inclusive line and no exclusive
            // line. For example, lines of types T,T are set; T,F are left alone; F only is left
            // alone. A detail TaxType missing from TaxType counts as neither kind. This statement
            // never sets any document back to 'F'.
            myDBSetting.ExecuteNonQuery(string.Format("UPDATE {0} SET InclusiveTax='T' WHERE DocKey IN (SELECT A.DocKey FROM (SELECT DISTINCT DocKey FROM {0}DTL WHERE TaxType IN (SELECT TaxType FROM TaxType WHERE Inclusive='T')) A WHERE A.DocKey NOT IN (SELECT DISTINCT DocKey FROM {0}DTL WHERE TaxType IN (SELECT TaxType FROM TaxType WHERE Inclusive='F')))", docPrefix), false);
            // Joining the two sets on DocKey keeps only documents that have at least one inclusive
            // line and at least one exclusive line.
            System.Data.DataTable dt = myDBSetting.GetDataTable(string.Format("SELECT DocKey, DocNo FROM {0} WHERE DocKey IN (SELECT A.DocKey FROM (SELECT DISTINCT DocKey FROM {0}DTL WHERE TaxType IN (SELECT TaxType FROM TaxType WHERE Inclusive='T')) A, (SELECT DISTINCT DocKey FROM {0}DTL WHERE TaxType IN (SELECT TaxType FROM TaxType WHERE Inclusive='F')) B WHERE A.DocKey=B.DocKey)", docPrefix), false);
            if (dt.Rows.Count > 0)
            {
                WriteLog("");
                WriteLog(Localizer.GetString(CheckInclusiveTaxStringId.DocumentsHaveBothInclusiveAndExclusive, dt.Rows.Count, docName));
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    WriteLog(dr["DocNo"].ToString());
                    // The left join keeps lines whose TaxType has no match in TaxType. Ordering by
                    // Seq numbers the lines in document order as i + 1, so the first line is
                    // logged as 1.
                    System.Data.DataTable dt2 = myDBSetting.GetDataTable(string.Format("SELECT A.{1}, B.Inclusive FROM {0}DTL A LEFT OUTER JOIN TaxType B ON (A.TaxType=B.TaxType) WHERE A.DocKey=? ORDER BY A.Seq", docPrefix, detailKeyColumnName), false
                                , CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(dt2.Rows[i]["Inclusive"]);
                        WriteLog(Localizer.GetString(CheckInclusiveTaxStringId.Line012, i + 1, inclusiveTax ? "Inclusive" : "Exclusive", dt2.Rows[i][0].ToString()));
                    }
                    WriteLog("");
                }
            }
            // Returns the number of mixed documents, which is zero when nothing was logged.
            return dt.Rows.Count;
        }
    }
}
