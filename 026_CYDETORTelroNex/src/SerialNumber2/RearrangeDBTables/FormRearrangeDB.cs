/*
 * Rebuilds the serial-number stock tables ItemSerialNo and ItemSerialNoDtl from the SerialNoTrans
 * transaction log. RearrangeTable first refreshes each transaction's DocDate from its source
 * document, then truncates both tables and replays the transactions through
 * SerialNumberRearrangeDB in two passes: detail rows first, then item rows. Transactions dated
 * before the fiscal-year start are handled apart from the rest. The helper shares myDtblItemSN
 * with this form and reports problems through WriteErrorLog, which appends to a log file and
 * counts the entries for the prompt shown at the end. Progress updates call DoEvents on the UI
 * thread, so myInFixing and the disabled button guard against re-entry and closing mid-run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;
using AppMessage = CYDETOR.Application.AppMessage;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables
{
    public class FormRearrangeDB : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Batch threshold: buffered rows are saved and cleared once their count exceeds 1000, but
        /// only when ItemCode changes, so one batch can overrun by the rows of a single item.
        /// </summary>
        public const int MAX_RECORD = 1000;	

        private DBSetting myDBSetting;
        /// <summary>
        /// Row count of the main transaction query, used as the progress maximum for both passes
        /// over it.
        /// </summary>
        private int myMaxRc;
        /// <summary>
        /// Schema-only ItemSerialNo buffer handed to the helper as DataTableItemSN; the form saves
        /// and clears whatever rows it holds in batches.
        /// </summary>
        private DataTable myDtblItemSN;
        /// <summary>
        /// True while RearrangeTable runs; checked by the click handler and by FormClosing, since
        /// DoEvents lets both fire mid-run.
        /// </summary>
        private bool myInFixing = false;		
        private string myErrorLogFileDir;
        /// <summary>
        /// Deleted at the start of each run, so the log only covers the latest run.
        /// </summary>
        private string myErrorLogFileName = "SerialNoError.log";
        /// <summary>
        /// Number of WriteErrorLog calls in the current run, reset in RearrangeTable.
        /// </summary>
        private int myErrorCount = 0;
        private SerialNumberRearrangeDB mySNRearrangeDB;
        /// <summary>
        /// Set only by RunFix; a run started by the button uses whatever value is already stored,
        /// initially false.
        /// </summary>
        private bool myIsRemoveUnlinkedSNTrans = false;
        /// <summary>
        /// When true, RearrangeTable stops right after the DocDate refresh and leaves the serial
        /// tables untouched.
        /// </summary>
        private bool myIsOnlyResetDocDateInTrans;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton sBtnStart;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private System.Windows.Forms.Label lblTablePercentage;
        private System.Windows.Forms.Label lblTableStatus;

        /// <summary>
        /// Full rebuild mode: passes false, so the run does not stop after the DocDate refresh.
        /// </summary>
        public FormRearrangeDB(DBSetting dbSetting) : this(dbSetting, false)
        {
        }

        /// <summary>
        /// Creates the log folder and wires WriteErrorLog into the helper as its error callback
        /// before any run.
        /// </summary>
        public FormRearrangeDB(DBSetting dbSetting, bool isOnlyResetDocDateInTrans)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myDBSetting = dbSetting;
            this.myIsOnlyResetDocDateInTrans = isOnlyResetDocDateInTrans;
            InitializeComponent();
            this.AfterInitializeComponent();
            this.myErrorLogFileDir = Path.Combine(CYDETOR.TelroNex.Application.MyTelroNexFolder, "Serial Number");
            // The folder must exist before RearrangeTable deletes the log file, because
            // File.Delete throws when the directory is missing.
            if (!System.IO.Directory.Exists(this.myErrorLogFileDir)) System.IO.Directory.CreateDirectory(this.myErrorLogFileDir);
            this.mySNRearrangeDB = new SerialNumberRearrangeDB(this.myDBSetting, new SerialNumberRearrangeDB.WriteErrorLogDelegate(WriteErrorLog));
        }

        /// <summary>
        /// Programmatic entry point; unlike the button it does not check for the ItemSerialNoDtl
        /// table or for myInFixing.
        /// </summary>
        public void RunFix(bool isRemoveUnlinkedSNTrans)
        {
            this.myIsRemoveUnlinkedSNTrans = isRemoveUnlinkedSNTrans;
            // Disabled because DoEvents during the run would otherwise let a click start a nested
            // run.
            this.sBtnStart.Enabled = false;
            try
            {
                RearrangeTable();
            }
            finally
            {
                this.sBtnStart.Enabled = true;
            }
        }

        private void sBtnStart_Click(object sender, System.EventArgs e)
        {
            if (myInFixing) return;
            // A count of zero means ItemSerialNoDtl does not exist as a user table, so the rebuild
            // cannot run.
            int count = (int)myDBSetting.ExecuteScalar("select count(*) from dbo.sysobjects where id = object_id(N'[dbo].[ItemSerialNoDtl]') and OBJECTPROPERTY(id, N'IsUserTable') = 1");
            if (count == 0)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(SerialNumber2StringId.ShowMessage_CreateItemSerialNoDtlTable));
                return;
            }

            RearrangeTable();
        }

        private void RearrangeTable()
        {
            // File.Delete does nothing when the file is absent, so the first run needs no check.
            System.IO.File.Delete(Path.Combine(this.myErrorLogFileDir, myErrorLogFileName));
            myErrorCount = 0;
            // Saved so the finally block can restore it after the long statements below.
            int oldTimeout = myDBSetting.CommandTimeOut;
            myInFixing = true;			
			try
			{
				myDBSetting.CommandTimeOut = 2000;

				// TOP 0 returns no rows, only the column schema, for the item buffer.
				myDtblItemSN = myDBSetting.GetDataTable("SELECT top 0 * FROM ItemSerialNo", true);
                // Setting a primary key marks its columns as not allowing nulls, which is why the
                // BatchNo line comes after it.
                myDtblItemSN.PrimaryKey = new DataColumn[] { myDtblItemSN.Columns["ItemCode"], myDtblItemSN.Columns["SerialNumber"], myDtblItemSN.Columns["BatchNo"] };
                myDtblItemSN.Columns["BatchNo"].AllowDBNull = true;

                // Runs before the queries below so their DocDate filters see refreshed dates.
                this.AllocateDocDate();

                // The return still passes through the finally block, which restores the timeout
                // and clears myInFixing.
                if (this.myIsOnlyResetDocDateInTrans)
                {
                    return;
                }

                DateTime startDate = FiscalYear.GetOrCreate(this.myDBSetting).FiscalYearStartDate;

                // Non-cancelled rows, minus IV/CS/PI/CP rows that carry a FromDocDtlKey, dated on
                // or after the year start, plus CG/SG/OB rows before it. The extra columns give
                // the helper its working fields. Ordering by ItemCode keeps each item's rows
                // together for batch saving.
                DataTable dtblSNTrans = myDBSetting.GetDataTable("SELECT *, 'F' AS isRemove, '' AS BatchNo, 0 AS AddValue FROM SerialNoTrans WHERE Cancelled='F' AND (FromDocDtlKey IS NULL OR DocType NOT IN('IV','CS','PI','CP')) AND (DocDate>=@StartDate OR (DocType IN('CG','SG','OB') AND DocDate<@StartDate)) ORDER BY ItemCode, TransKey", false, new SqlParameter("@StartDate", startDate));
                myMaxRc = dtblSNTrans.Rows.Count;

				#region 更新SNTable

				try
				{
                    // Two steps, one for each TRUNCATE.
                    progressBar.Properties.Maximum = 2;
					progressBar.Position = 0;
                    //delete
                    UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.Status_DeleteItemSN), 1);
                    // Both tables are emptied here, so everything after this point rebuilds them
                    // only from SerialNoTrans.
                    myDBSetting.ExecuteNonQuery("TRUNCATE TABLE ItemSerialNo");
                    UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.Status_DeleteItemSNDtl), 1);
                    myDBSetting.ExecuteNonQuery("TRUNCATE TABLE ItemSerialNoDtl");
                    // Loads the now-empty table to get a schema that SimpleSaveDataTable can save
                    // against.
                    DataTable dtblSerialNoDtl = myDBSetting.GetDataTable("SELECT * FROM ItemSerialNoDtl", true);

                    progressBar.Properties.Maximum = myMaxRc;
                    progressBar.Position = 0;

                    // With no transactions, both tables stay empty; the log entry makes
                    // myErrorCount 1, so the finally block offers to show it.
                    if (dtblSNTrans.Rows.Count == 0)
                    {
                        WriteErrorLog(Localizer.GetString(SerialNumber2StringId.ErrorMessage_NoRecordInSerialNoTrans) + "\r\n");
                        return;
                    }

                    // The detail key is SerialNumber plus ItemCode plus Location.
                    dtblSerialNoDtl.PrimaryKey = new DataColumn[] { dtblSerialNoDtl.Columns["SerialNumber"], dtblSerialNoDtl.Columns["ItemCode"], dtblSerialNoDtl.Columns["Location"] };

                    // Must be set before the helper's build calls below.
                    this.mySNRearrangeDB.DataTableItemSN = this.myDtblItemSN;

                    #region -- Build Serial no detail --
                    string lastItemCode = "";
                    foreach (DataRow row in dtblSNTrans.Rows)
                    {
                        UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.Status_RebuildData, new string[2] { row["ItemCode"].ToString(), row["FromSerialNo"].ToString() }), 1);

                        string curItemCode = row["ItemCode"].ToString().TrimEnd();
                        // Flushing only on an item change keeps an item's detail rows in one
                        // batch; for example, 1001 pending rows are saved when the next item's
                        // first row arrives.
                        if (curItemCode != lastItemCode)
                        {
                            if (dtblSerialNoDtl.Rows.Count > MAX_RECORD)
                            {
                                myDBSetting.SimpleSaveDataTable(dtblSerialNoDtl, "SELECT * FROM ItemSerialNoDtl");
                                dtblSerialNoDtl.Clear();
                                // Collects the cleared rows between batches to bound memory over
                                // large logs.
                                GC.Collect();
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                            }
                            lastItemCode = curItemCode;
                        }

                        this.mySNRearrangeDB.ArrangeSerialNoDtl(row, dtblSerialNoDtl);
                    }

                    // Saves the last partial batch, which the item-change check never reaches.
                    if (dtblSerialNoDtl.Rows.Count > 0)
                    {
                        myDBSetting.SimpleSaveDataTable(dtblSerialNoDtl, "SELECT * FROM ItemSerialNoDtl");
                        dtblSerialNoDtl.Clear();
                    }
                    dtblSerialNoDtl.Dispose();
                    #endregion

                    // The complement of the main query's pre-year-start part: rows dated before
                    // the year start that are not OB, CG or SG.
                    DataTable dtblBeforeYearEndSNTrans = myDBSetting.GetDataTable("SELECT *, 'F' AS isRemove, '' AS BatchNo FROM SerialNoTrans WHERE Cancelled='F' AND (FromDocDtlKey IS NULL OR DocType NOT IN('IV','CS','PI','CP')) AND (DocDate<@StartDate AND DocType NOT IN('OB','CG','SG')) ORDER BY ItemCode, TransKey", false, new SqlParameter("@StartDate", startDate));
                    if (dtblBeforeYearEndSNTrans.Rows.Count > 0)
                    {
                        progressBar.Properties.Maximum = dtblBeforeYearEndSNTrans.Rows.Count;
                        progressBar.Position = 0;
                        foreach (DataRow dr in dtblBeforeYearEndSNTrans.Rows)
                        {
                            UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.Status_RebuildData, new string[2] { dr["ItemCode"].ToString(), dr["FromSerialNo"].ToString() }), 1);
                            // Applied row by row after the current detail rows are saved.
                            this.mySNRearrangeDB.AddSerialNoToSNDtlTableBeforeYearEndTransaction(dr);
                        }
                    }

                    #region -- Build Item serial number table --
                    progressBar.Properties.Maximum = myMaxRc;
                    progressBar.Position = 0;

                    lastItemCode = "";
                    // Second pass over the same rows builds item rows, with the same per-item
                    // batching.
                    foreach (DataRow row in dtblSNTrans.Rows)
                    {
                        UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.Status_RebuildData, new string[2] { row["ItemCode"].ToString(), row["FromSerialNo"].ToString() }), 1);

                        string curItemCode = row["ItemCode"].ToString().TrimEnd();
                        if (curItemCode != lastItemCode)
                        {
                            if (myDtblItemSN.Rows.Count > MAX_RECORD)
                            {
                                myDBSetting.SimpleSaveDataTable(myDtblItemSN, "SELECT * FROM ItemSerialNo");
                                myDtblItemSN.Clear();
                                GC.Collect();
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                            }
                            lastItemCode = curItemCode;
                        }

                        // The false flag marks rows from the main set; the pre-year rows below
                        // pass true.
                        this.mySNRearrangeDB.BuildItemSerialNoTable(row, false);
                    }

                    if (myDtblItemSN.Rows.Count > 0)
                    {
                        myDBSetting.SimpleSaveDataTable(myDtblItemSN, "SELECT * FROM ItemSerialNo");
                        myDtblItemSN.Clear();
                    }

                    if (dtblBeforeYearEndSNTrans.Rows.Count > 0)
                    {
                        progressBar.Properties.Maximum = dtblBeforeYearEndSNTrans.Rows.Count;
                        progressBar.Position = 0;
                        foreach (DataRow dr in dtblBeforeYearEndSNTrans.Rows)
                        {
                            UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.Status_RebuildData, new string[2] { dr["ItemCode"].ToString(), dr["FromSerialNo"].ToString() }), 1);
                            this.mySNRearrangeDB.BuildItemSerialNoTable(dr, true);
                        }
                    }						
                    #endregion


					//update ItemSerialNo
					CreateItemSerialNoRecord();

                    // Optional cleanup of SerialNoTrans rows whose source document no longer has
                    // the referenced detail.
                    if (this.myIsRemoveUnlinkedSNTrans)
                    {
                        // Unlike the earlier queries, this one includes cancelled rows.
                        DataTable tbl = myDBSetting.GetDataTable("SELECT *, 'F' AS isRemove FROM SerialNoTrans ORDER BY TransKey", false);
                        if (tbl.Rows.Count > 0)
                        {
                            progressBar.Properties.Maximum = tbl.Rows.Count;
                            progressBar.Position = 0;
                        }

                        DataRow[] matchRows;
                        List<string> list;

                        foreach (DataRow row in tbl.Rows)
                        {
                            UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.Status_RemoveSNTransRecord, row["TransKey"].ToString()), 1);

                            string itemCode;
                            int itemQty = 0;
                            object docKey = DBNull.Value, docNo = DBNull.Value;
                            DBDecimal itemQtyDec;
                            bool hasDtl;
                            string customerCode = "";

                            // A missing DtlKey is passed as -1.
                            if (row["DtlKey"] == DBNull.Value)
                            {
                                this.mySNRearrangeDB.GetDocSourceInformation(row["DocType"].ToString(), -1, CYDETOR.Data.Convert.ToInt64(row["DocKey"]),
                                                            out itemCode, out itemQty, out docKey, out itemQtyDec, out hasDtl, out docNo, out customerCode);
                            }
                            else
                            {
                                this.mySNRearrangeDB.GetDocSourceInformation(row["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["DtlKey"]), CYDETOR.Data.Convert.ToInt64(row["DocKey"]),
                                                            out itemCode, out itemQty, out docKey, out itemQtyDec, out hasDtl, out docNo, out customerCode);
                            }

                            // Only hasDtl decides removal; the other outputs are not used here.
                            if (!hasDtl)
                            {
                                row["isRemove"] = 'T';
                            }
                        }

                        matchRows = tbl.Select("isRemove='T'");
                        list = new List<string>();
                        foreach (DataRow item in matchRows)
                        {
                            list.Add(item["TransKey"].ToString());
                        }

                        if (list.Count > 0)
                        {
                            // All keys are joined into one comma-separated string bound to the
                            // single placeholder and expanded by the List function in the query.
                            string transKey = StringHelper.IListToCommaString(list);
                            myDBSetting.ExecuteNonQuery("Delete FROM SerialNoTrans WHERE Transkey IN (SELECT * FROM List(?))", transKey);
                        }
                    }

					// Reached only if no SqlException was raised during the rebuild.
					AppMessage.ShowMessage(Localizer.GetString(SerialNumber2StringId.ShowMessage_RebuildSerialNumber));
				}
				catch (SqlException ex)
				{
					// Handles SQL errors from the rebuild; the outer catch covers setup and
					// AllocateDocDate.
					DataError.HandleSqlException(ex);
				}
				#endregion
			}
			catch (SqlException exSql)
			{
				DataError.HandleSqlException(exSql);
			}
			finally
			{
				// Runs on every exit, including the early returns and both catches.
				myDBSetting.CommandTimeOut = oldTimeout;
				myInFixing = false;				
				if (myErrorCount > 0)
				{
					// The summary line is written only after the user agrees; writing it also
					// increments the count, which has already been shown.
					if (AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.ShowMessage_ShowErrorDetail, myErrorCount.ToString())))
					{
						WriteErrorLog("\r\n" + Localizer.GetString(SerialNumber2StringId.Errors, myErrorCount));
						Process.Start("Notepad.exe", Path.Combine(this.myErrorLogFileDir, myErrorLogFileName));
					}
				}
			}
		}


		/// <summary>
		/// Appends text to the log, creating the file when absent, and counts the call. Both this
		/// form and the helper use it through the delegate.
		/// </summary>
		private void WriteErrorLog(string errorMsg)
		{
			using (FileStream fileStream = new FileStream(Path.Combine(this.myErrorLogFileDir, myErrorLogFileName), FileMode.Append, FileAccess.Write))
			{
				using (StreamWriter streamWriter = new StreamWriter(fileStream))
				{
					streamWriter.BaseStream.Seek(0, SeekOrigin.End);
					streamWriter.Write(errorMsg);
					streamWriter.Flush();
					streamWriter.Close();
				}
			}

			// Counts calls, not lines; a single call can hold several lines.
			myErrorCount++;
		}

		/// <summary>
		/// Loads every SerialNoTrans row, looks up its DocDate in the source table chosen by
		/// DocType, and saves the whole table once at the end.
		/// </summary>
		private void AllocateDocDate()
		{
			DataTable tbl = myDBSetting.GetDataTable("SELECT * FROM SerialNoTrans", false);
            progressBar.Properties.Maximum = tbl.Rows.Count;
			progressBar.Position = 0;

			foreach (DataRow row in tbl.Rows)
			{				
				#region Sytem Document

				UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.Status_ReallocateDocDate, new string[2] { row["ItemCode"].ToString(), row["FromSerialNo"].ToString() }), 1);
				// {0} is replaced with the source table name for the row's DocType.
				string strSQL = "SELECT DocDate FROM {0} WHERE DocKey=?";
				switch (row["DocType"].ToString())
				{
					case "CG":
						strSQL = string.Format(strSQL, "CSGN");
						break;

					case "CN":
						strSQL = string.Format(strSQL, "CN");
						break;

					case "CP":
						strSQL = string.Format(strSQL, "CP");
						break;

					case "CS":
						strSQL = string.Format(strSQL, "CS");
						break;

					case "DN":
						strSQL = string.Format(strSQL, "DN");
						break;

					case "DO":
						strSQL = string.Format(strSQL, "DO");
						break;

					case "DR":
						strSQL = string.Format(strSQL, "DR");
						break;

					case "GR":
						strSQL = string.Format(strSQL, "GR");
						break;

					case "GT":
						strSQL = string.Format(strSQL, "GT");
						break;

					case "IV":
						strSQL = string.Format(strSQL, "IV");
						break;

					// Opening balances use ItemOpening keyed by ItemOpeningKey, and the key value
					// is taken from DtlKey below.
					case "OB":
						strSQL = string.Format(strSQL, "ItemOpening");
						strSQL = strSQL.Replace("DocKey", "ItemOpeningKey");
						break;

					case "PI":
						strSQL = string.Format(strSQL, "PI");
						break;

					case "PR":
						strSQL = string.Format(strSQL, "PR");
						break;

					case "SA":
						strSQL = string.Format(strSQL, "ADJ");
						break;

					case "SG":
						strSQL = string.Format(strSQL, "SupplierCSGN");
						break;

					case "SI":
						strSQL = string.Format(strSQL, "ISS");
						break;

					case "SR":
						strSQL = string.Format(strSQL, "RCV");
						break;

					case "WO":
						strSQL = string.Format(strSQL, "WOFF");
						break;
                    // POS rows take their date from CreatedTime.
                    case "OS":
						strSQL = string.Format(strSQL, "POS");
						strSQL = strSQL.Replace("DocDate", "CreatedTime");
						break;

					case "AS":
						strSQL = string.Format(strSQL, "ASM");
						break;

					case "ST":
						strSQL = string.Format(strSQL, "XFER");
						break;
					// Unmapped types get no query and keep their existing DocDate.
					default:
						strSQL = "";
						break;
				}

				if (strSQL != "")
				{
					object valueDateTime = null;
				    if (row["DocType"].ToString() == "OB")
				    {
                        valueDateTime = myDBSetting.ExecuteScalar(strSQL, row["DtlKey"]);
                    }
				    else
				    {
                        valueDateTime = myDBSetting.ExecuteScalar(strSQL, row["DocKey"]);
				    }

					// A null result, such as when no source row matches, leaves the stored date
					// unchanged.
					if (valueDateTime != null)
					{
						row["DocDate"] = valueDateTime;
					}
				}
				#endregion
			}

			// One save writes back every row whose DocDate changed.
			myDBSetting.SimpleSaveDataTable(tbl, "SELECT * FROM SerialNoTrans");
			tbl.Dispose();
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
		
		/// <summary>
		/// Sets Qty and CsgnQty on each item row to the sums of its detail rows for the same
		/// ItemCode and SerialNumber; an item row with no detail rows gets NULL, because SUM over
		/// no rows is NULL.
		/// </summary>
		private void CreateItemSerialNoRecord()
		{
            progressBar.Properties.Maximum = 2;
			progressBar.Position = 0;

            UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.Status_UpdateItemSerialNo), 1);
			myDBSetting.ExecuteNonQuery("UPDATE ItemSerialNo SET Qty=(SELECT SUM(d.Qty) FROM ItemSerialNoDtl AS d WHERE d.ItemCode=i.ItemCode AND d.SerialNumber=i.SerialNumber), CsgnQty = (SELECT SUM(d.CsgnQty) FROM ItemSerialNoDtl AS d WHERE d.ItemCode=i.ItemCode AND d.SerialNumber=i.SerialNumber) FROM ItemSerialNo AS i");
            UpdateSaveTableProgressBar(Localizer.GetString(SerialNumber2StringId.Status_UpdateItemSerialNo), 1);
		}

		/// <summary>
		/// Advances the bar and shows the percentage with two decimals; for example, position 3 of
		/// maximum 8 shows "37.50 %".
		/// </summary>
		private void UpdateSaveTableProgressBar(string action, int count)
		{
			this.lblTableStatus.Text = action;
			this.progressBar.Position += count;
            decimal percent = ((decimal)this.progressBar.Position * (decimal)100) / this.progressBar.Properties.Maximum;
			lblTablePercentage.Text = string.Format("{0} %", percent.ToString("n2"));
			// Lets the form repaint and handle input during the synchronous run, which is why the
			// button is disabled and closing is blocked.
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Refuses to close while a run is in progress.
		/// </summary>
		private void XtraFormRearrangeDB_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (myInFixing)
			{
				e.Cancel = true;
			}
		}

        /// <summary>
        /// Disposes designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their localized resource values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRearrangeDB));
            this.sBtnStart = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblTablePercentage = new System.Windows.Forms.Label();
            this.lblTableStatus = new System.Windows.Forms.Label();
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
            // FormRearrangeDB
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblTableStatus);
            this.Controls.Add(this.lblTablePercentage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.sBtnStart);
            this.Name = "FormRearrangeDB";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XtraFormRearrangeDB_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
