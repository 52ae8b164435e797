/*
 * Provides a form for SQL Server maintenance. On Load it shows the database name, size and
 * unallocated space from sp_spaceused. Start runs the checked operations in order, rebuilding
 * indexes first and then shrinking. Each operation runs on a worker thread while the UI thread
 * polls it, animates a text spinner and pumps messages. After a run the Start button becomes a
 * Close button, and the button's disabled state is what FormClosing uses to refuse closing while
 * an operation is running.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools
{
    public partial class FormSQLDatabaseMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting = null;
        /// <summary>
        /// These are the spinner frames, indexed by myWaitingState, which cycles 0, 1, 2, 3, 0.
        /// </summary>
        private string[] myWaitingString = { "--", @"\", "|", "/" };
        /// <summary>
        /// This is the delay in milliseconds between spinner frames, which gives about ten frames a
        /// second.
        /// </summary>
        private readonly int myWaitingCursorInterval = 100;
        /// <summary>
        /// The index is shared by both operations, so the shrink spinner resumes from whatever
        /// frame the rebuild spinner last showed.
        /// </summary>
        private int myWaitingState = 0;

        public FormSQLDatabaseMaintenance(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;

            myDBSetting = dbSetting;
        }

        private void FormSQLDatabaseMaintenance_Load(object sender, EventArgs e)
        {
            // The query runs on a copy of the setting, not on myDBSetting itself.
            DBSetting db = myDBSetting.Copy();

            // sp_spaceused is the batch's first statement, so it runs as the procedure.
            DataTable spaceUsedTable = db.GetDataTable("sp_spaceused", false);

            // Only the first row is read, because the first result set of sp_spaceused is a single
            // row. The column name "unallocated space" contains a space exactly as the procedure
            // returns it.
            lblDBName.Text = spaceUsedTable.Rows[0]["database_name"].ToString();
            lblDBSize.Text = spaceUsedTable.Rows[0]["database_size"].ToString();
            lblUnallocatedSpace.Text = spaceUsedTable.Rows[0]["unallocated space"].ToString();
        }

        private void sbtnStart_Click(object sender, EventArgs e)
        {
            // The caption doubles as state: after any run the finally block sets it to "&Close",
            // so the next click closes the form instead of running again.
            if (sbtnStart.Text == "&Close")
            {
                this.Close();
                return;
            }

            // At least one operation must be checked before anything runs.
            if (!ckEdtRebuildIndex.Checked && !ckEdtShrinkDatabase.Checked)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(SQLDatabaseMaintFormStringId.ErrorMessage_ChooseOperationToPerform));
                return;
            }

            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(SQLDatabaseMaintFormStringId.ConfirmMessage_EnsureNoUsersUse, OEM.GetCurrentOEM().ProductName)))
            {
                return;
            }

            // While the button is disabled, FormClosing cancels any attempt to close, which keeps
            // the form open during the polling loops.
            sbtnStart.Enabled = false;
            Cursor curCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // When both boxes are checked, the rebuild finishes completely before the shrink
                // starts.
                if (ckEdtRebuildIndex.Checked)
                {
                    this.RebuildIndex();
                }

                if (ckEdtShrinkDatabase.Checked)
                {
                    this.ShrinkDatabase();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = curCursor;
                sbtnStart.Text = "&Close";
                sbtnStart.Enabled = true;
            }
        }

        private void ThreadStartRebuildIndex()
        {
            // The script lists the index partitions whose fragmentation is above 10%, using a
            // LIMITED scan; index_id > 0 skips heaps. Each partition below 30% is reorganized and
            // each at or above 30% is rebuilt. For example, 8% is skipped, 25% gives REORGANIZE
            // and 45% gives REBUILD. The PARTITION= clause is added only when the index has more
            // than one partition.
            string cmd = @"
SET NOCOUNT ON;
DECLARE @db_id SMALLINT;
SET @db_id = DB_ID();
DECLARE @objectid int;
DECLARE @indexid int;
DECLARE @partitioncount bigint;
DECLARE @schemaname nvarchar(130); 
DECLARE @objectname nvarchar(130); 
DECLARE @indexname nvarchar(130); 
DECLARE @partitionnum bigint;
DECLARE @partitions bigint;
DECLARE @frag float;
DECLARE @command nvarchar(4000);
SELECT
	object_id AS objectid,
	index_id AS indexid,
	partition_number AS partitionnum,
	avg_fragmentation_in_percent AS frag
INTO #work_to_do
FROM sys.dm_db_index_physical_stats (@db_id, NULL, NULL , NULL, 'LIMITED')
WHERE avg_fragmentation_in_percent > 10.0 AND index_id > 0;

DECLARE partitions CURSOR FOR SELECT * FROM #work_to_do;
OPEN partitions;
WHILE (1=1)
	BEGIN;
		FETCH NEXT 
		FROM partitions 
		INTO @objectid, @indexid, @partitionnum, @frag;
		IF @@FETCH_STATUS < 0 BREAK;
		
			SELECT @objectname = QUOTENAME(o.name), @schemaname = QUOTENAME(s.name) 
			FROM sys.objects AS o 
			JOIN sys.schemas as s ON s.schema_id = o.schema_id 
			WHERE o.object_id = @objectid;
		
			SELECT @indexname = QUOTENAME(name) 
			FROM sys.indexes 
			WHERE  object_id = @objectid AND index_id = @indexid;
		
			SELECT @partitioncount = count (*) 
			FROM sys.partitions 
			WHERE object_id = @objectid AND index_id = @indexid;

            IF @frag < 30.0 
				SET @command = N'ALTER INDEX ' + @indexname + N' ON ' + @schemaname + N'.' + @objectname + N' REORGANIZE';
		
			IF @frag >= 30.0 
				SET @command = N'ALTER INDEX ' + @indexname + N' ON ' + @schemaname + N'.' + @objectname + N' REBUILD';

			IF @partitioncount > 1 
				SET @command = @command + N' PARTITION=' + CAST(@partitionnum AS nvarchar(10));
		
			EXEC (@command);
    END;
CLOSE partitions;
DEALLOCATE partitions;
DROP TABLE #work_to_do;
";

            SqlConnection Conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                Conn.Open();

                SqlCommand sqlcmd = new SqlCommand(cmd, Conn);
                // A CommandTimeout of 0 removes the ADO.NET time limit, so a long rebuild or
                // shrink is not cut off.
                sqlcmd.CommandTimeout = 0;
                sqlcmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // The connection is closed and disposed whether or not the command succeeded.
                Conn.Close();
                Conn.Dispose();
            }

        }

        private void RebuildIndex()
        {
            lblRebuildIndexProgress.Visible = true;
            lblRebuildIndexInfo.Visible = false;

            DateTime startTime = DateTime.Now;
            // The work runs on its own thread while the UI thread stays in the loop below until
            // that thread ends.
            Thread dbThread = new Thread(new ThreadStart(ThreadStartRebuildIndex));
            dbThread.Start();

            // The loop exits once the worker thread has ended.
            while (dbThread.IsAlive)
            {
                lblRebuildIndexProgress.Text = myWaitingString[myWaitingState];
                lblRebuildIndexProgress.Update();
                myWaitingState++;
                if (myWaitingState > 3)
                {
                    myWaitingState = 0;
                }

                // DoEvents keeps the window painting and handling input while it waits, and Sleep
                // sets the frame rate.
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(myWaitingCursorInterval);
            }
            lblRebuildIndexProgress.Visible = false;

            DateTime endTime = DateTime.Now;
            TimeSpan interval = endTime.Subtract(startTime);
            string completedInfo;
            // The message uses the TimeSpan components, not totals. A run of 1h 5m 3s uses the
            // hours message with 1, 5, 3; a run of 0h 2m 7s uses the minutes message with 2, 7;
            // anything shorter reports seconds only.
            if (interval.Hours > 0)
            {
                completedInfo = Localizer.GetString(SQLDatabaseMaintFormStringId.RebuildIndexCompletedInHours, interval.Hours, interval.Minutes, interval.Seconds);
            }
            else if (interval.Minutes > 0)
            {
                completedInfo = Localizer.GetString(SQLDatabaseMaintFormStringId.RebuildIndexCompletedInMinutes, interval.Minutes, interval.Seconds);
            }
            else
            {
                completedInfo = Localizer.GetString(SQLDatabaseMaintFormStringId.RebuildIndexCompletedInSeconds, interval.Seconds);
            }
            lblRebuildIndexInfo.Visible = true;
            lblRebuildIndexInfo.Text = completedInfo;

            System.Windows.Forms.Application.DoEvents();
        }

        private void ThreadStartShrinkDatabase()
        {
            // The name comes from the label filled on Load. It is bracketed with any ']' doubled,
            // so a]b becomes [a]]b], a valid quoted identifier.
            string cmd = string.Format(@"DBCC SHRINKDATABASE ({0});", "[" + lblDBName.Text.Replace("]", "]]") + "]");

            SqlConnection Conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                Conn.Open();
                SqlCommand sqlcmd = new SqlCommand(cmd, Conn);
                sqlcmd.CommandTimeout = 0;
                sqlcmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                Conn.Close();
                Conn.Dispose();
            }
        }

        private void ShrinkDatabase()
        {
            lblShrinkDatabaseProgress.Visible = true;
            lblShrinkDatabaseInfo.Visible = false;
            lblNewDatabaseInfo.Visible = false;

            DateTime startTime = DateTime.Now;
            Thread dbThread = new Thread(new ThreadStart(ThreadStartShrinkDatabase));
            dbThread.Start();

            // This is the same polling loop as in RebuildIndex, driving the shrink progress label.
            while (dbThread.IsAlive)
            {
                lblShrinkDatabaseProgress.Text = myWaitingString[myWaitingState];
                lblShrinkDatabaseProgress.Update();
                myWaitingState++;
                if (myWaitingState > 3)
                {
                    myWaitingState = 0;
                }

                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(myWaitingCursorInterval);
            }
            lblShrinkDatabaseProgress.Visible = false;

            DateTime endTime = DateTime.Now;
            TimeSpan interval = endTime.Subtract(startTime);

            DBSetting db = myDBSetting.Copy();
            // sp_spaceused is the batch's first statement, so it runs as the procedure.
            // The size and free space are re-read after the shrink so the report shows the new
            // figures rather than those from Load.
            DataTable spaceUsedTable = db.GetDataTable("sp_spaceused", false);

            string completedInfo;

            if (interval.Hours > 0)
            {
                completedInfo = Localizer.GetString(SQLDatabaseMaintFormStringId.ShrinkDatabaseCompletedInHours, interval.Hours, interval.Minutes, interval.Seconds);
            }
            else if (interval.Minutes > 0)
            {
                completedInfo = Localizer.GetString(SQLDatabaseMaintFormStringId.ShrinkDatabaseCompletedInMinutes, interval.Minutes, interval.Seconds);
            }
            else
            {
                completedInfo = Localizer.GetString(SQLDatabaseMaintFormStringId.ShrinkDatabaseCompletedInSeconds, interval.Seconds);
            }
            lblShrinkDatabaseInfo.Visible = true;
            lblShrinkDatabaseInfo.Text = completedInfo;

            string newDBInfo = Localizer.GetString(SQLDatabaseMaintFormStringId.InfoMessage_DatabaseSizeAndUnallocatedSpace, spaceUsedTable.Rows[0]["database_size"].ToString(), spaceUsedTable.Rows[0]["unallocated space"].ToString());
            lblNewDatabaseInfo.Visible = true;
            lblNewDatabaseInfo.Text = newDBInfo;

            // The timing line and the new size line are joined with a blank line for the message
            // box.
            completedInfo = completedInfo + "\n\n" + newDBInfo;

            AppMessage.ShowInformationMessage(completedInfo);
        }

        private void FormSQLDatabaseMaintenance_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The button is disabled only between the start of a run and its finally block, so
            // closing is blocked only while an operation is in progress.
            if (!sbtnStart.Enabled)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(SQLDatabaseMaintFormStringId.ErrorMessage_UnableToCloseWindow));
                e.Cancel = true;
            }
        }
    }
}
