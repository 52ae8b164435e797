/*
 * Finds documents in the ARInvoice, ARDN, ARCN, APInvoice and APCN tables whose CurrencyRate
 * differs from the rate on a linked source row, and copies the source row's rate onto them. The
 * source rows come from the IV, CS, DN, CN, PI, CP and PR tables. A source row is linked when its
 * ReferDocKey equals the target's DocKey and its debtor or creditor code matches. Rows in the
 * local currency are left out. A run starts from the button (ADMIN login only) or from RunFix.
 * Both turn off fiscal-year date checking and call FixARAPCurrencyRate, which opens a log file,
 * runs seven passes in a fixed order, closes the log and reports. The passes share the log writer,
 * the error counter, the progress controls and the myInFixing flag, which blocks closing the form.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;

using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using System.Windows.Forms;
using CYDETOR.TelroNex.Tools;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Fixes
{
    /// <summary>
    /// IsFixNeeded can be called without showing the form. A run, though, updates this form's
    /// label, progress bar and button, so those controls must exist.
    /// </summary>
    public class FormARAPCurrencyRateProblem : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnStartFix;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.Label lblRecordCount;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;

        /// <summary>
        /// Supplies every query, data-access object and setting lookup in this form.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Null whenever no log is open. OpenErrorLog loops until this is set, and CloseErrorLog
        /// sets it back to null.
        /// </summary>
        private TextWriterTraceListener myLogWriter;
        /// <summary>
        /// Counts documents that failed in the current run. It is reset only after the log opens,
        /// so a cancelled run leaves the old count.
        /// </summary>
        private int myErrorCount;
        /// <summary>
        /// Holds the last path tried or chosen. After the run, Notepad opens this path.
        /// </summary>
        private string myLogFilename;
        private Settings.GeneralSetting myGeneralSetting;
        /// <summary>
        /// True only while the seven passes run. FormClosing reads it to refuse closing the form.
        /// </summary>
        private bool myInFixing;

        public FormARAPCurrencyRateProblem(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            // Supplies LocalCurrencyCode, which every query uses to leave out rows, and the
            // company profile used in the log file name.
            myGeneralSetting = TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARAPCurrencyRateProblem));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblAction = new System.Windows.Forms.Label();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.sbtnStartFix = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblAction);
            this.panelControl1.Controls.Add(this.lblRecordCount);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.progressBarControl1);
            this.panelControl1.Controls.Add(this.sbtnStartFix);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // lblAction
            // 
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
            this.lblRecordCount.Name = "lblRecordCount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            // 
            // sbtnStartFix
            // 
            resources.ApplyResources(this.sbtnStartFix, "sbtnStartFix");
            this.sbtnStartFix.Name = "sbtnStartFix";
            this.sbtnStartFix.Click += new System.EventHandler(this.sbtnStartFix_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormARAPCurrencyRateProblem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormARAPCurrencyRateProblem";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormARAPCurrencyRateProblem_FormClosing);
            this.Load += new System.EventHandler(this.FormFixBankTrans_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #region Error Log

        /// <summary>
        /// Counts the error even when no writer is open. Each line is flushed at once, so the file
        /// holds all entries written so far even if a later step throws.
        /// </summary>
        public void WriteErrorLog(string error)
        {
            myErrorCount++;
            if (myLogWriter != null)
            {
                myLogWriter.WriteLine(error);
                myLogWriter.Flush();
            }
        }

        /// <summary>
        /// Can be called any number of times. The null check skips an already closed writer, and
        /// resetting to null lets OpenErrorLog's loop start again.
        /// </summary>
        public void CloseErrorLog()
        {
            if (myLogWriter != null)
            {
                myLogWriter.Close();
                myLogWriter.Dispose();
                myLogWriter = null;
            }
        }

        public int ErrorCount
        {
            get
            {
                return myErrorCount;
            }
        }

        /// <summary>
        /// Returns true only when a writer is open. The callers then write every per-document
        /// failure to that file.
        /// </summary>
        private bool OpenErrorLog()
        {
            // Any writer left open must be closed first. Otherwise the while loop below would be
            // skipped and the old file reused with a stale name.
            CloseErrorLog();

            string companyName = (string)myGeneralSetting.CompanyProfile.CompanyName;
            string companyRemark = (string)myGeneralSetting.CompanyProfile.Remark;
            // The company name and remark become part of the log file name, so logs from different
            // companies in the same folder can be told apart.
            string companyFilename = CYDETOR.Misc.Utils.ConvertCompanyNameRemarkToFilename(companyName, companyRemark);

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Keeps trying until a writer opens. Each failure shows an error and a file
                // dialog; the next pass tries the file chosen there. Cancelling the dialog returns
                // false, and then no document is touched.
                bool useDefaultLogFilename = true;
                while (myLogWriter == null)
                {
                    try
                    {
                        if (useDefaultLogFilename)
                        {
                            string dir = Path.Combine(CYDETOR.TelroNex.Application.MyTelroNexFolder, "RunFix");
                            // The time part uses hyphens because Windows file names cannot contain
                            // colons. A new name is built on every pass that still uses the
                            // default name.
                            myLogFilename = Path.Combine(dir, string.Format("Fix AR and AP Currency Rate Problem of {0} at {1}.log", companyFilename, DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss")));
                            if (!Directory.Exists(dir))
                                Directory.CreateDirectory(dir);
                        }
                        // Creating the listener with a path opens or creates the file. A bad path
                        // or a denied write throws here and lands in the catch below.
                        myLogWriter = new TextWriterTraceListener(myLogFilename);
                    }
                    catch
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(FixesStringId.ErrorMessage_NotAllowCreateLogFile, myLogFilename));
                        // The dialog is pre-filled with the path that just failed. The user can
                        // then see it and change only the folder or the name.
                        dlg.FileName = myLogFilename;
                        dlg.CheckPathExists = true;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            myLogFilename = dlg.FileName;
                            useDefaultLogFilename = false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        private void FormFixBankTrans_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the same seven joins as the passes, in the same order, counting matching rows. It
        /// returns true as soon as one count is above zero, so later queries are skipped. Nothing
        /// is changed.
        /// </summary>
        public bool IsFixNeeded()
        {
            // Matches IV rows whose ReferDocKey is an ARInvoice DocKey under the same DebtorCode,
            // where the rates differ. For example, rates 4.20 and 4.10 in a foreign currency count
            // as a match. A row in the local currency code does not count, whatever its rates.
            if ((int)myDBSetting.ExecuteScalar("select count(*) from IV A, ARInvoice B WHERE A.DebtorCode=B.DebtorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", myGeneralSetting.LocalCurrencyCode) > 0)
            {
                return true;
            }

            if ((int)myDBSetting.ExecuteScalar("select count(*) from CS A, ARInvoice B WHERE A.DebtorCode=B.DebtorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", myGeneralSetting.LocalCurrencyCode) > 0)
            {
                return true;
            }

            if ((int)myDBSetting.ExecuteScalar("select count(*) from DN A, ARDN B WHERE A.DebtorCode=B.DebtorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", myGeneralSetting.LocalCurrencyCode) > 0)
            {
                return true;
            }

            if ((int)myDBSetting.ExecuteScalar("select count(*) from CN A, ARCN B WHERE A.DebtorCode=B.DebtorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", myGeneralSetting.LocalCurrencyCode) > 0)
            {
                return true;
            }

            if ((int)myDBSetting.ExecuteScalar("select count(*) from PI A, APInvoice B WHERE A.CreditorCode=B.CreditorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", myGeneralSetting.LocalCurrencyCode) > 0)
            {
                return true;
            }

            if ((int)myDBSetting.ExecuteScalar("select count(*) from CP A, APInvoice B WHERE A.CreditorCode=B.CreditorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", myGeneralSetting.LocalCurrencyCode) > 0)
            {
                return true;
            }

            if ((int)myDBSetting.ExecuteScalar("select count(*) from PR A, APCN B WHERE A.CreditorCode=B.CreditorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", myGeneralSetting.LocalCurrencyCode) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does the same work as the button, without the ADMIN check. It also writes an activity
        /// entry when done.
        /// </summary>
        public void RunFix()
        {
            // allow transaction before or after normal YearEnd closing date
            TelroNex.Common.FiscalYear fiscalYear = TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting);
            // Date checking is turned back on in the finally block, even if a pass throws.
            fiscalYear.DisableTransactionDateChecking();
            // The button is disabled because the progress updates call DoEvents. Without this, a
            // second click could start a nested run while one is in progress.
            sbtnStartFix.Enabled = false;

            try
            {
                FixARAPCurrencyRate();
            }
            finally
            {
                sbtnStartFix.Enabled = true;
                fiscalYear.EnableTransactionDateChecking();
                // Written in finally, so the activity entry is made even when the log dialog was
                // cancelled or a pass threw. The user ID comes from the current login.
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0L, 0L, Localizer.GetString(ToolsStringId.RunningFixARAPCurrencyRateProblem,
                    TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
            }

        }

        private void sbtnStartFix_Click(object sender, EventArgs e)
        {
            // The comparison ignores case, so "admin" is also accepted. Any other login gets an
            // error, and date checking is never touched.
            if (string.Compare(TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, "ADMIN", true) != 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FixesStringId.ErrorMessage_MustBeAdminUser));
                return;
            }

            TelroNex.Common.FiscalYear fiscalYear = TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting);
            fiscalYear.DisableTransactionDateChecking();
            sbtnStartFix.Enabled = false;
            try
            {
                FixARAPCurrencyRate();
            }
            finally
            {
                sbtnStartFix.Enabled = true;
                fiscalYear.EnableTransactionDateChecking();
            }
        }

        /// <summary>
        /// Reads each mismatched ARInvoice key together with the IV row's rate. It then loads that
        /// ARInvoice, sets its CurrencyRate to the IV rate and saves it through ARInvoiceDB. For
        /// example, IV rate 4.20 against ARInvoice rate 4.10 makes the saved ARInvoice carry 4.20.
        /// </summary>
        private void FixInvoiceCurrencyRate()
        {
            DataTable dt = myDBSetting.GetDataTable("select B.DocKey, B.DocNo, A.CurrencyRate, A.DocNo from IV A, ARInvoice B WHERE A.DebtorCode=B.DebtorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", false, myGeneralSetting.LocalCurrencyCode);
            // With no rows, the method returns before SetRecordCount. The progress bar and record
            // count then still show the previous pass.
            if (dt.Rows.Count == 0)
                return;

            CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess access = CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess.Create(myDBSetting);
            CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDB loader = new CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDB(myDBSetting);

            SetRecordCount(dt.Rows.Count);
            // The counter starts at 1 and is raised before each load. The bar therefore reaches
            // the Maximum set just above on the last row, e.g. position 3 of 3.
            int counter = 1;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    UpdateProgress(Localizer.GetString(FixesStringId.Status_FixInvoice) + dr["DocNo"].ToString(), counter++);
                    CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceEntity entity = access.GetARInvoice(Convert.ToInt64(dr["DocKey"]));
                    // A key with no loadable entity is skipped silently. It is neither saved nor
                    // counted as an error.
                    if (entity != null)
                    {
                        entity.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"]);
                        loader.Save(entity);
                    }
                }
                catch (Exception ex)
                {
                    // Catching per row lets one failed document be logged and counted while the
                    // loop goes on with the rest.
                    this.WriteErrorLog(Localizer.GetString(FixesStringId.ErrorMessage_UnableToRepostARInvoice, dr["DocNo"].ToString(), ex.Message));                    
                }
            }

        }

        /// <summary>
        /// Works like the IV pass, but takes its rates from CS rows. The targets are again
        /// ARInvoice documents, so the same data access, saver and error text are used.
        /// </summary>
        private void FixCashSaleCurrencyRate()
        {
            DataTable dt = myDBSetting.GetDataTable("select B.DocKey, B.DocNo, A.CurrencyRate, A.DocNo from CS A, ARInvoice B WHERE A.DebtorCode=B.DebtorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", false, myGeneralSetting.LocalCurrencyCode);
            if (dt.Rows.Count == 0)
                return;

            CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess access = CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess.Create(myDBSetting);
            CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDB loader = new CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDB(myDBSetting);

            SetRecordCount(dt.Rows.Count);
            int counter = 1;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    UpdateProgress(Localizer.GetString(FixesStringId.Status_FixCashSale) + dr["DocNo"].ToString(), counter++);
                    CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceEntity entity = access.GetARInvoice(Convert.ToInt64(dr["DocKey"]));
                    if (entity != null)
                    {
                        entity.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"]);
                        loader.Save(entity);
                    }
                }
                catch (Exception ex)
                {
                    this.WriteErrorLog(Localizer.GetString(FixesStringId.ErrorMessage_UnableToRepostARInvoice, dr["DocNo"].ToString(), ex.Message));                    
                }
            }

        }

        /// <summary>
        /// Repeats the same steps for ARDN documents, using DN rows as the rate source and
        /// ARDNDataAccess to load and ARDNDB to save.
        /// </summary>
        private void FixDebitNoteCurrencyRate()
        {
            DataTable dt = myDBSetting.GetDataTable("select B.DocKey, B.DocNo, A.CurrencyRate, A.DocNo from DN A, ARDN B WHERE A.DebtorCode=B.DebtorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", false, myGeneralSetting.LocalCurrencyCode);
            if (dt.Rows.Count == 0)
                return;

            CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess access = CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess.Create(myDBSetting);
            CYDETOR.TelroNex.ARAP.ARDN.ARDNDB loader = new CYDETOR.TelroNex.ARAP.ARDN.ARDNDB(myDBSetting);

            SetRecordCount(dt.Rows.Count);
            int counter = 1;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    UpdateProgress(Localizer.GetString(FixesStringId.Status_FixDebitNote) + dr["DocNo"].ToString(), counter++);
                    CYDETOR.TelroNex.ARAP.ARDN.ARDNEntity entity = access.GetARDN(Convert.ToInt64(dr["DocKey"]));
                    if (entity != null)
                    {
                        entity.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"]);
                        loader.Save(entity);
                    }
                }
                catch (Exception ex)
                {
                    this.WriteErrorLog(Localizer.GetString(FixesStringId.ErrorMessage_UnableToRepostARDebitNote, dr["DocNo"].ToString(), ex.Message));                    
                }
            }
        }

        /// <summary>
        /// Unlike the invoice passes, the query also reads B.LastModifiedUserID. Saving goes
        /// through ARCNDataAccess.SaveARCN itself rather than a separate DB object.
        /// </summary>
        private void FixCreditNoteCurrencyRate()
        {
            DataTable dt = myDBSetting.GetDataTable("select B.DocKey, B.DocNo, B.LastModifiedUserID, A.CurrencyRate, A.DocNo from CN A, ARCN B WHERE A.DebtorCode=B.DebtorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", false, myGeneralSetting.LocalCurrencyCode);
            if (dt.Rows.Count == 0)
                return;

            CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess access = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(myDBSetting);

            SetRecordCount(dt.Rows.Count);
            int counter = 1;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    UpdateProgress(Localizer.GetString(FixesStringId.Status_FixCreditNote) + dr["DocNo"].ToString(), counter++);
                    CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity entity = access.GetARCN(Convert.ToInt64(dr["DocKey"]));
                    if (entity != null)
                    {
                        entity.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"]);
                        // Passes the document's stored LastModifiedUserID to the save, not the
                        // current login ID.
                        access.SaveARCN(entity, dr["LastModifiedUserID"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    this.WriteErrorLog(Localizer.GetString(FixesStringId.ErrorMessage_UnableToRepostARCreditNote, dr["DocNo"].ToString(), ex.Message));                    
                }
            }
        }

        /// <summary>
        /// Mirrors the IV pass on the creditor side. PI rows are joined on CreditorCode, and
        /// APInvoice documents are updated through APInvoiceDB.
        /// </summary>
        private void FixPurchaseInvoiceCurrencyRate()
        {
            DataTable dt = myDBSetting.GetDataTable("select B.DocKey, B.DocNo, A.CurrencyRate, A.DocNo from PI A, APInvoice B WHERE A.CreditorCode=B.CreditorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", false, myGeneralSetting.LocalCurrencyCode);
            if (dt.Rows.Count == 0)
                return;

            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess access = CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess.Create(myDBSetting);
            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDB loader = new CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDB(myDBSetting);

            SetRecordCount(dt.Rows.Count);
            int counter = 1;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    UpdateProgress(Localizer.GetString(FixesStringId.Status_FixPurchaseInvoice) + dr["DocNo"].ToString(), counter++);
                    CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceEntity entity = access.GetAPInvoice(Convert.ToInt64(dr["DocKey"]));
                    if (entity != null)
                    {
                        entity.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"]);
                        loader.Save(entity);
                    }
                }
                catch (Exception ex)
                {
                    this.WriteErrorLog(Localizer.GetString(FixesStringId.ErrorMessage_UnableToRepostAPInvoice, dr["DocNo"].ToString(), ex.Message));                    
                }
            }

        }

        /// <summary>
        /// Also updates APInvoice documents, but takes its rates from CP rows. It reuses the same
        /// data access, saver and error text as the PI pass.
        /// </summary>
        private void FixCashPurchaseCurrencyRate()
        {
            DataTable dt = myDBSetting.GetDataTable("select B.DocKey, B.DocNo, A.CurrencyRate, A.DocNo from CP A, APInvoice B WHERE A.CreditorCode=B.CreditorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", false, myGeneralSetting.LocalCurrencyCode);
            if (dt.Rows.Count == 0)
                return;

            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess access = CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess.Create(myDBSetting);
            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDB loader = new CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDB(myDBSetting);

            SetRecordCount(dt.Rows.Count);
            int counter = 1;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    UpdateProgress(Localizer.GetString(FixesStringId.Status_FixCashPurchase) + dr["DocNo"].ToString(), counter++);
                    CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceEntity entity = access.GetAPInvoice(Convert.ToInt64(dr["DocKey"]));
                    if (entity != null)
                    {
                        entity.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"]);
                        loader.Save(entity);
                    }
                }
                catch (Exception ex)
                {
                    this.WriteErrorLog(Localizer.GetString(FixesStringId.ErrorMessage_UnableToRepostAPInvoice, dr["DocNo"].ToString(), ex.Message));                    
                }
            }
        }

        /// <summary>
        /// Follows the credit-note pattern for APCN, using PR rows as the rate source. It passes
        /// the stored LastModifiedUserID to APCNDataAccess.SaveAPCN.
        /// </summary>
        private void FixPurchaseReturnCurrencyRate()
        {
            DataTable dt = myDBSetting.GetDataTable("select B.DocKey, B.DocNo, B.LastModifiedUserID, A.CurrencyRate, A.DocNo from PR A, APCN B WHERE A.CreditorCode=B.CreditorCode AND A.ReferDocKey=B.DocKey AND A.CurrencyRate<>B.CurrencyRate AND A.CurrencyCode<>?", false, myGeneralSetting.LocalCurrencyCode);
            if (dt.Rows.Count == 0)
                return;

            CYDETOR.TelroNex.ARAP.APCN.APCNDataAccess access = CYDETOR.TelroNex.ARAP.APCN.APCNDataAccess.Create(myDBSetting);

            SetRecordCount(dt.Rows.Count);
            int counter = 1;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    UpdateProgress(Localizer.GetString(FixesStringId.Status_FixPurchaseReturn) + dr["DocNo"].ToString(), counter++);
                    CYDETOR.TelroNex.ARAP.APCN.APCNEntity entity = access.GetAPCN(Convert.ToInt64(dr["DocKey"]));
                    if (entity != null)
                    {
                        entity.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"]);
                        access.SaveAPCN(entity, dr["LastModifiedUserID"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    this.WriteErrorLog(Localizer.GetString(FixesStringId.ErrorMessage_UnableToRepostAPCreditNote, dr["DocNo"].ToString(), ex.Message));                    
                }
            }
        }
        
        private void FixARAPCurrencyRate()
        {
            // If the log cannot be opened and the dialog is cancelled, nothing is queried or saved
            // and no message is shown.
            if (!OpenErrorLog())
                return;

            // Reset only after the log is open, so the count covers just this run's failures.
            myErrorCount = 0;
            myInFixing = true;
            try
            {
                // The passes run in a fixed order: the three ARInvoice, ARDN and ARCN-related
                // passes, then the ARCN pass, then the creditor side. Each pass replaces the
                // progress bar's maximum with its own row count.
                FixInvoiceCurrencyRate();
                FixCashSaleCurrencyRate();
                FixDebitNoteCurrencyRate();
                FixCreditNoteCurrencyRate();

                FixPurchaseInvoiceCurrencyRate();
                FixCashPurchaseCurrencyRate();
                FixPurchaseReturnCurrencyRate();
            }
            finally
            {
                // Runs even if a pass throws. The form can then close again, and the file is
                // released before Notepad opens it.
                myInFixing = false;
                CloseErrorLog();
            }

            // Reached only when no exception escapes the passes. With 2 failed documents, the user
            // is asked whether to open the log. With none, a completion message is shown instead.
            if (myErrorCount > 0)
            {
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(FixesStringId.ConfirmMessage_OpenErrorLog, myErrorCount)))
                {
                    Process.Start("Notepad.exe", myLogFilename);
                }
            }
            else
            {
                AppMessage.ShowMessage(Localizer.GetString(FixesStringId.ShowMessage_FixARAPCurrencyRateCompleted));                
            }
        }

        /// <summary>
        /// Sets the bar's range for one pass. Passes with no rows never call this method.
        /// </summary>
        private void SetRecordCount(int count)
        {
            progressBarControl1.Properties.Maximum = count;
            progressBarControl1.Position = 0;
            lblRecordCount.Text = count.ToString();
            // DoEvents repaints the form in the middle of a run, but it also processes clicks and
            // close requests. That is why the button is disabled and FormClosing checks
            // myInFixing.
            System.Windows.Forms.Application.DoEvents();
        }

        private void UpdateProgress(string action, int pos)
        {
            lblAction.Text = action;
            // The position never exceeds the Maximum set by SetRecordCount, because the counter
            // runs from 1 up to the row count of the same pass.
            progressBarControl1.Position = pos;
            System.Windows.Forms.Application.DoEvents();
        }               

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Because DoEvents processes a close request during a run, closing is refused while the
        /// passes are running. This keeps the form and its controls alive until the run ends.
        /// </summary>
        private void FormARAPCurrencyRateProblem_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.myInFixing)
                e.Cancel = true;
        }
   
    }
}
