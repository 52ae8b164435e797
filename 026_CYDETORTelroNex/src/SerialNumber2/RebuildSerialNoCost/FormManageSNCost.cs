/*
 * Rebuilds the cost of every serialised item by pricing each serial-number transaction from its
 * source document line and pushing that cost onto the matching serial-number detail rows.
 * RecalculateCost drives three passes: it prices SerialNoTrans rows through QueryCost, spreads
 * each priced row over its serial range in an in-memory ItemSerialNo table, then copies those
 * costs into ItemSerialNoDtl and saves them in one transaction. UpdateSaveTableProgressBar reports
 * each step, and WriteErrorLog appends per-row failures to a log file and counts them. The
 * myInFixing flag, set for the whole run, makes the FormClosing handler refuse to close the form,
 * since the progress updates pump window messages mid-run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.SerialNumber2.RebuildSerialNoCost
{
    [SingleInstanceThreadForm]
    public class FormManageSNCost : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Log file name inside myErrorLogFileDir; the file is deleted at the start of each run, so
        /// it only holds errors from the latest run.
        /// </summary>
        string myErrorLogFileName = "SerialNoCostError.log";
        DBSetting myDBSetting;
        /// <summary>
        /// Row count of the current pass, used as the progress bar maximum; reset before each of
        /// the three passes.
        /// </summary>
        int myMaxRc = 0;
        /// <summary>
        /// True only while RecalculateCost runs; the FormClosing handler cancels closing while it
        /// is set.
        /// </summary>
        bool myInFixing = false;
        string myErrorLogFileDir;
        /// <summary>
        /// Number of WriteErrorLog calls since the last reset in RecalculateCost.
        /// </summary>
        int myErrorCount = 0;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton sBtnStart;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private System.Windows.Forms.Label lblTablePercentage;
        private System.Windows.Forms.Label lblTableStatus;
        private DevExpress.XtraBars.Bar bar1;

        public FormManageSNCost(DBSetting dbSetting)
        {
            this.Icon = Application.Icon;
            myDBSetting = dbSetting;
            InitializeComponent();
            this.AfterInitializeComponent();

            // The log folder is created here, so RecalculateCost and WriteErrorLog can assume it
            // exists.
            myErrorLogFileDir = System.IO.Path.Combine(CYDETOR.TelroNex.Application.MyTelroNexFolder, "Serial Number");

            if (!System.IO.Directory.Exists(myErrorLogFileDir))
            {
                System.IO.Directory.CreateDirectory(myErrorLogFileDir);
            }
        }

        /// <summary>
        /// Runs the rebuild with the start button disabled, re-enabling it even if an exception
        /// escapes; unlike the click handler it does not check that ItemSerialNoDtl exists first.
        /// </summary>
        public void RunFix()
        {
            this.sBtnStart.Enabled = false;
            try
            {
                this.RecalculateCost();
            }
            finally
            {
                this.sBtnStart.Enabled = true;
            }
        }

        private void sBtnStart_Click(object sender, EventArgs e)
        {
            // Counts user tables named ItemSerialNoDtl in sysobjects; zero means the table the
            // rebuild writes to is absent, so the user is told and nothing runs.
            int table_exists = (int)myDBSetting.ExecuteScalar(@"select count(*) from dbo.sysobjects where id = object_id(N'[dbo].[ItemSerialNoDtl]') and OBJECTPROPERTY(id, N'IsUserTable') = 1");
            if (table_exists == 0)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(SerialNumber2StringId.ShowMessage_CreateItemSerialNoDtlTable));
                return;
            }

            this.lblTableStatus.Text = Localizer.GetString(SerialNumber2StringId.DataLoading);
            // Lets the status label repaint before the long synchronous run starts.
            System.Windows.Forms.Application.DoEvents();
            this.RecalculateCost();
        }

        private void RecalculateCost()
        {
            // File.Delete does not throw when the file is missing, so a first run with no log is
            // fine.
            System.IO.File.Delete(System.IO.Path.Combine(myErrorLogFileDir, myErrorLogFileName));

            myErrorCount = 0;
            myInFixing = true;

            try
            {
                // Loads non-cancelled transactions of six document types with a zero Cost column
                // to fill in; IV, CS, PI and CP rows are kept only when FromDocDtlKey is null,
                // while GR and OB rows are kept either way. OrderIndex ranks the types from CS (1)
                // to GR (6) for the later sort.
                DataTable dtSnTrans = myDBSetting.GetDataTable(@"SELECT *, CAST(0 AS money) as Cost, 
                    'OrderIndex' = CASE    WHEN DocType='CS' THEN 1 
                                        WHEN DocType='IV' THEN 2 
                                        WHEN DocType='OB' THEN 3 
                                        WHEN DocType='CP' THEN 4 
                                        WHEN DocType='PI' THEN 5 
                                        WHEN DocType='GR' THEN 6
                                        END
                    FROM SerialNoTrans 
                    WHERE Cancelled='F' 
                    AND (FromDocDtlKey IS NULL OR DocType NOT IN('IV','CS','PI','CP')) 
                    AND DocType IN('GR','PI','CP','OB','IV','CS')", false);

                DataTable dtSerialNoDtl = myDBSetting.GetDataTable(@"SELECT *, CAST(0 AS money) AS Cost FROM ItemSerialNo", true);
                // Key order (SerialNumber, ItemCode) must match the order of the values passed to
                // Rows.Find in the second pass.
                dtSerialNoDtl.PrimaryKey = new DataColumn[] { dtSerialNoDtl.Columns["SerialNumber"], dtSerialNoDtl.Columns["ItemCode"] };
                dtSerialNoDtl.Columns["Cost"].ReadOnly = false;

                DataTable dtItemSerialNoDtl = null;

                // order by ItemCode, FromSerialNo, OrderIndex
                dtSnTrans.DefaultView.Sort = "ItemCode, FromSerialNo, OrderIndex";

                myMaxRc = dtSnTrans.Rows.Count;
                progressBar.Properties.Maximum = myMaxRc;
                progressBar.Position = 0;

                
                foreach (DataRow row in dtSnTrans.Rows)
                {
                    UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.CalcItemCost, row["ItemCode"].ToString(), row["FromSerialNo"].ToString()), 1);

                    DBDecimal cost = (DBDecimal)DBNull.Value;

                    // Pricing failures are logged inside QueryCost, so a bad row leaves its Cost
                    // at 0 and the loop continues.
                    QueryCost(row["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["DtlKey"]), CYDETOR.Data.Convert.ToInt64(row["DocKey"]), out cost);

                    if (cost != DBNull.Value)
                    {
                        row["Cost"] = System.Convert.ToDecimal((decimal)cost);
                    }
                }

                dtSnTrans.AcceptChanges();

                // Replaces the table with a sorted copy, so the second pass meets rows by
                // ItemCode, FromSerialNo, then OrderIndex. Because later rows overwrite earlier
                // ones, for the same item and starting serial the highest OrderIndex wins: a
                // serial with both an OB row (3) and a PI row (5) ends with the PI cost.
                dtSnTrans = dtSnTrans.DefaultView.ToTable();

                // All writes below go through this transactional DBSetting; the earlier reads and
                // the QueryCost lookups use myDBSetting.
                DBSetting dbSetting = myDBSetting.StartTransaction();

                try
                {
                    // all cost fields in itemserialnoDtl
                    dbSetting.ExecuteNonQuery("Update ItemSerialNoDtl set Cost=Null");
                    
                    dtItemSerialNoDtl = dbSetting.GetDataTable(@"SELECT * FROM ItemSerialNoDtl", true);
                    dtItemSerialNoDtl.DefaultView.Sort = "ItemCode, SerialNumber";

                    myMaxRc = dtSnTrans.Rows.Count;
                    progressBar.Properties.Maximum = myMaxRc;
                    progressBar.Position = 0;

                    foreach (DataRow rowTran in dtSnTrans.Rows)
                    {
                        string itemCode = rowTran["ItemCode"].ToString();

                        UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.UpdateItemCost, itemCode, rowTran["FromSerialNo"].ToString()), 1);

                        long roundCount = 1;

                        // Get the distance between from SN and To SN
                        if (rowTran["ToSerialNo"].ToString().Trim().Length > 0)
                        {
                            roundCount = SerialNumberHelper.GetCount(rowTran["FromSerialNo"].ToString(), rowTran["ToSerialNo"].ToString(), true);
                        }

                        string prefix  = "";
                        string postfix = "";
                        long number = 0;
                        SerialNumberHelper.GetPrefixNumberPostfix(rowTran["FromSerialNo"].ToString(), out prefix, out postfix, out number);


                        // Rows priced as null or zero are skipped, so they never overwrite a cost
                        // set by an earlier row for the same serial.
                        if (rowTran["Cost"] != DBNull.Value && System.Convert.ToDecimal(rowTran["Cost"]) != decimal.Zero)
                        {
                            for(int rIndex = 0; rIndex < roundCount; rIndex++)
                            {
                                string sn;

                                // The first serial is used verbatim; later ones are rebuilt from
                                // prefix, number + rIndex and postfix, sized by the length of
                                // FromSerialNo.
                                if (rIndex == 0)
                                {
                                    sn = rowTran["FromSerialNo"].ToString();
                                }
                                else
                                {
                                    sn = SerialNumberHelper.GetSNNumberInString(rowTran["FromSerialNo"].ToString().Length, prefix, postfix, number + rIndex);
                                }

                                DataRow rowUpdate = dtSerialNoDtl.Rows.Find(new object[] { sn, itemCode });

                                // Serials absent from ItemSerialNo are ignored.
                                if (rowUpdate != null)
                                {
                                    rowUpdate["Cost"] = System.Convert.ToDecimal(rowTran["Cost"]);
                                }
                            }
                        }
                        
                    }

                    // dtSerialNoDtl is only a lookup table here; it is never saved, so accepting
                    // its changes just settles the row states.
                    dtSerialNoDtl.AcceptChanges();

                    myMaxRc = dtSerialNoDtl.Rows.Count;
                    progressBar.Properties.Maximum = myMaxRc;
                    progressBar.Position = 0;

                    foreach (DataRow row in dtSerialNoDtl.Rows)
                    {
                        UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.ResetItemCost, row["ItemCode"].ToString(), row["SerialNumber"].ToString()), 1);

                        if (row["Cost"] != DBNull.Value && System.Convert.ToDecimal(row["Cost"]) != decimal.Zero)
                        {
                            // Quotes in the item code and serial number are escaped for the Select
                            // filter; every ItemSerialNoDtl row matching the pair gets the same
                            // cost.
                            foreach (DataRow rowItemSerialNoDtl in dtItemSerialNoDtl.Select(@"ItemCode='" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + @"' and SerialNumber='" + StringHelper.ToSingleQuoteString(row["SerialNumber"].ToString()) + "'"))
                            {
                                rowItemSerialNoDtl.BeginEdit();
                                rowItemSerialNoDtl["Cost"] = System.Convert.ToDecimal(row["Cost"]);
                                rowItemSerialNoDtl.EndEdit();
                            }
                        }
                    }

                    // Saves only the rows edited in the third pass, then commits; a SqlException
                    // skips the commit and is handed to DataError.
                    dbSetting.SimpleSaveDataTable(dtItemSerialNoDtl, "SELECT * FROM ItemSerialNoDtl");
                    dbSetting.Commit();

                    AppMessage.ShowMessage(Localizer.GetString(SerialNumber2StringId.ShowMessage_RecalculateSNCost));
                }
                catch (SqlException ex)
                {
                    // Other exception types are not caught here and propagate after EndTransaction
                    // and the outer finally run.
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }

            }
            finally
            {
                myInFixing = false;

                // The summary line is written only if the user asks to see the log, and that write
                // itself increments myErrorCount after the count was shown.
                if (myErrorCount > 0 && AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.ShowMessage_ShowErrorDetail, myErrorCount.ToString())))
                {
                    WriteErrorLog("\r\n" + Localizer.GetString(SerialNumber2StringId.Errors, myErrorCount));
                    System.Diagnostics.Process.Start("Notepad.exe", System.IO.Path.Combine(myErrorLogFileDir, myErrorLogFileName));
                }
            }


        }

        /// <summary>
        /// Builds a detail-line query and, except for OB, a header currency-rate query for the
        /// document type, then lets SerialNumberHelper compute the cost from the two rows. For GR
        /// with dtlKey 42 the detail query becomes SELECT Qty, SubTotalExTax, unitPrice,
        /// foreignCharges, localCharges, duty, SmallestQty FROM GRDtl WHERE DtlKey=42. OB reads
        /// ItemOpening by ItemOpeningKey and passes a null rate row.
        /// </summary>
        private void QueryCost(string doctype, long dtlKey, long docKey, out DBDecimal cost)
        {
            cost = (DBDecimal)DBNull.Value;
            string queryCostDetails = @"SELECT Qty{0} FROM {1} WHERE {2}={3}";
            string queryCurrencyRate = "";
            switch (doctype)
            { 
                case "CP":
                    queryCostDetails = string.Format(queryCostDetails, ", SubTotalExTax, unitPrice, foreignCharges, localCharges, duty, SmallestQty", "CPDtl", "DtlKey", dtlKey);

                    queryCurrencyRate = string.Format("SELECT CurrencyRate FROM CP WHERE DocKey={0}", docKey);
                    break;
                case "GR":
                    queryCostDetails = string.Format(queryCostDetails, ", SubTotalExTax, unitPrice, foreignCharges, localCharges, duty, SmallestQty", "GRDtl", "DtlKey", dtlKey);

                    queryCurrencyRate = string.Format("SELECT CurrencyRate FROM GR WHERE DocKey={0}", docKey);
                    break;
                case "IV":
                    queryCostDetails = string.Format(queryCostDetails, ", UnitPrice, SmallestQty", "IVDtl", "DtlKey", dtlKey);

                    queryCurrencyRate = string.Format("SELECT CurrencyRate FROM IV WHERE DocKey={0}", docKey);
                    break;
                case "OB":
                    queryCostDetails = string.Format(queryCostDetails, ", Cost", "ItemOpening", "ItemOpeningKey", dtlKey);
                    break;
                case "PI":
                    queryCostDetails = string.Format(queryCostDetails, ", SubTotalExTax, unitPrice, foreignCharges, localCharges, duty, SmallestQty", "PIDtl", "DtlKey", dtlKey);

                    queryCurrencyRate = string.Format("SELECT CurrencyRate FROM PI WHERE DocKey={0}", docKey);
                    break;
                case "CS":
                    queryCostDetails = string.Format(queryCostDetails, ", UnitPrice, SmallestQty", "CSDtl", "DtlKey", dtlKey);

                    queryCurrencyRate = string.Format("SELECT CurrencyRate FROM CS WHERE DocKey={0}", docKey);

                    break;
            }

            try
            {
                DataRow drCurrencyRate = null;
                if (queryCurrencyRate != "")
                {
                    drCurrencyRate = myDBSetting.GetFirstDataRow(queryCurrencyRate);
                }
                DataRow drTrans = myDBSetting.GetFirstDataRow(queryCostDetails);

                // With no detail row, cost stays DBNull and the caller keeps the transaction's
                // Cost at 0.
                if (drTrans != null)
                {
                    SerialNumberHelper _SerialNumberHelper = new SerialNumberHelper(myDBSetting, doctype);

                    cost = _SerialNumberHelper.GetCostValue(drCurrencyRate, drTrans);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a query error, is logged and counted rather than stopping
                // the run.
                WriteErrorLog(ex.Message + "\r\n");
            }
        }

        private void UpdateSaveTableProgressBar(string action, int count)
        {
            this.lblTableStatus.Text = action;
            progressBar.Position += count;
            // Percentage from position and maximum: position 3 of 8 gives 37.50 %. Callers set the
            // maximum to the row count of the pass, so an empty pass never calls this.
            decimal progressValue = ((decimal)progressBar.Position) * 100 / progressBar.Properties.Maximum;
            this.lblTablePercentage.Text = string.Format("{0} %", progressValue.ToString("n2"));
            // Pumps window messages so the form repaints; this is also why closing must be blocked
            // while myInFixing is set.
            System.Windows.Forms.Application.DoEvents();
        }

        private void WriteErrorLog(string errorMsg)
        {
            // Append mode creates the log if it is missing and places writes after existing
            // content.
            using (System.IO.FileStream fs = new System.IO.FileStream(System.IO.Path.Combine(myErrorLogFileDir, myErrorLogFileName), System.IO.FileMode.Append, System.IO.FileAccess.Write))
            {
                using (System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs))
                {

                    m_streamWriter.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                    m_streamWriter.Write(errorMsg);
                    m_streamWriter.Flush();
                    m_streamWriter.Close();

                }
            }
            // Each call counts as one error, whatever the message.
            myErrorCount++;
        }

        private void XtraFormRearrangeDB_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (myInFixing)
            {
                // Keeps the form open until RecalculateCost clears myInFixing in its finally
                // block.
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from the form's resources; besides creating the controls it wires
        /// the start button's Click and the form's FormClosing handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManageSNCost));
            this.sBtnStart = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblTablePercentage = new System.Windows.Forms.Label();
            this.lblTableStatus = new System.Windows.Forms.Label();
            this.bar1 = new DevExpress.XtraBars.Bar();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sBtnStart
            // 
            resources.ApplyResources(this.sBtnStart, "sBtnStart");
            this.sBtnStart.Name = "sBtnStart";
            this.sBtnStart.Click += new System.EventHandler(this.sBtnStart_Click);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.AccessibleDescription = resources.GetString("progressBar.Properties.AccessibleDescription");
            this.progressBar.Properties.AccessibleName = resources.GetString("progressBar.Properties.AccessibleName");
            this.progressBar.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBar.Properties.Appearance.GradientMode")));
            this.progressBar.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressBar.Properties.Appearance.Image")));
            this.progressBar.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBar.Properties.AppearanceDisabled.GradientMode")));
            this.progressBar.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("progressBar.Properties.AppearanceDisabled.Image")));
            this.progressBar.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBar.Properties.AppearanceFocused.GradientMode")));
            this.progressBar.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("progressBar.Properties.AppearanceFocused.Image")));
            this.progressBar.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBar.Properties.AppearanceReadOnly.GradientMode")));
            this.progressBar.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("progressBar.Properties.AppearanceReadOnly.Image")));
            this.progressBar.Properties.AutoHeight = ((bool)(resources.GetObject("progressBar.Properties.AutoHeight")));
            // 
            // lblTablePercentage
            // 
            resources.ApplyResources(this.lblTablePercentage, "lblTablePercentage");
            this.lblTablePercentage.Name = "lblTablePercentage";
            // 
            // lblTableStatus
            // 
            resources.ApplyResources(this.lblTableStatus, "lblTableStatus");
            this.lblTableStatus.Name = "lblTableStatus";
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // FormManageSNCost
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblTableStatus);
            this.Controls.Add(this.lblTablePercentage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.sBtnStart);
            this.Name = "FormManageSNCost";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XtraFormRearrangeDB_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
