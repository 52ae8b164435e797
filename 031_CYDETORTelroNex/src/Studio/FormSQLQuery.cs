/*
 * Runs SQL typed into the editor against the database in the given DBSetting and shows the outcome
 * on a result grid or a messages tab. A click on Execute takes the selected text, or the whole
 * text if nothing is selected, and refuses it if it names EVENTLOG as a word. It then runs the
 * text on a new SqlConnection and either binds a grid to a SELECT result or reports a count or
 * success message, then writes an audit entry. Server info messages and exception text are
 * appended to the read-only memo through ShowSimpleMessage. The grid handlers format date columns,
 * mark database NULLs and copy a cell's text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.Studio
{
    public partial class FormSQLQuery : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Serializes the read-then-append of the messages memo so two callers cannot drop each
        /// other's lines.
        /// </summary>
        private object myLocker = new object();
        private CYDETOR.Data.DBSetting myDBSetting;
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        private delegate void UpdateMessageDelegate(string message);

        /// <summary>
        /// The GeneralSetting fetched here supplies the command timeout for every execution.
        /// </summary>
        public FormSQLQuery(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
        }

        private void ShowMessages(string[] messages)
        {
            lock (myLocker)
            {
                // The existing lines are copied first, so messages accumulate until
                // sbtnExecute_Click clears the memo.
                List<string> lines = new List<string>();
                lines.AddRange(mmEdtMessages.Lines);
                lines.AddRange(messages);
                this.mmEdtMessages.Lines = lines.ToArray();
            }
        }

        private void ShowSimpleMessage(string message)
        {
            // Empty server messages are dropped, so they never add blank lines.
            if (message.Length == 0)
                return;
            ShowMessages(new string[] { message });
        }

        private bool HasEventLogKeyword(string s)
        {
            s = s.ToUpper();
            int index;
            // The text is upper-cased, so the match ignores case. Each hit counts only when it is
            // a whole word. For "FROM EVENTLOG" the hit ends the string and counts. For
            // "MYEVENTLOG" the preceding 'Y' rejects it.
            while ((index = s.IndexOf("EVENTLOG")) >= 0)
            {
                if (index == 0 || (index > 0 && !char.IsLetterOrDigit(s[index - 1])))
                {
                    if (index == s.Length - 8 || (index < s.Length - 8 && !char.IsLetterOrDigit(s[index + 8])))
                    {
                        return true;
                    }
                }
                // After a rejected hit the search continues in the text after it. The new string
                // starts at the character that followed the hit.
                s = s.Substring(index + 8);
            }
            return false;
        }

        private void sbtnExecute_Click(object sender, EventArgs e)
        {
            if (mmEdtSQL.Lines.Length == 0)
            {
                AppMessage.ShowMessage(Localizer.GetString(SQLQueryFormStringId.ShowMessage_NothingToExecute));
                return;
            }

            string s = this.mmEdtSQL.SelectedText;
            if (s.Length == 0)
                s = this.mmEdtSQL.Text;
            if (this.HasEventLogKeyword(s))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(SQLQueryFormStringId.ErrorMessage_NotAllowEventLog));
                return;
            }

            // Old grid columns and messages are cleared before the run, so output from the
            // previous query does not mix with this one.
            gridView1.Columns.Clear();
            this.mmEdtMessages.Text = "";
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            // The handler is attached before Open, so PRINT output and server notices from this
            // run reach the messages tab.
            conn.InfoMessage += new SqlInfoMessageEventHandler(conn_InfoMessage);
            try
            {
                conn.Open();
                System.Data.SqlClient.SqlCommand comm = new System.Data.SqlClient.SqlCommand(s, conn);
                comm.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                // The statement runs once. Its first result set, if any, is kept for the branch
                // below, and a SELECT leaves the affected count at -1.
                System.Data.DataTable dt = new DataTable();
                int rowsAffected;
                using (SqlDataReader reader = comm.ExecuteReader())
                {
                    // Statements without a result set have FieldCount 0 and leave the table empty.
                    if (reader.FieldCount > 0)
                        dt.Load(reader);
                    reader.Close();
                    // RecordsAffected is read after Close, when ADO.NET guarantees it is final.
                    rowsAffected = reader.RecordsAffected;
                }
                if (rowsAffected >= 0)
                {
                    string message = Localizer.GetString(SQLQueryFormStringId.RowsAffected, rowsAffected.ToString());
                    ShowSimpleMessage(message);
                    tcResult.SelectedTabPage = tpMessages;
                }
                else
                {
                    // Only the first "SELECT " is checked. It must start the text or follow
                    // whitespace. For "  select * from t" the index is 2 after a space, so the
                    // grid is filled. For "EXEC p" there is no match, so only the success message
                    // appears.
                    int index = s.ToUpperInvariant().IndexOf("SELECT ");
                    if (index == 0 || (index > 0 && char.IsWhiteSpace(s[index - 1])))
                    {
                        rowsAffected = dt.Rows.Count;
                        this.gridView1.PopulateColumns(dt);
                        this.gridControl1.DataSource = dt;
                        this.FormatDateTimeColumn();
                        string message = Localizer.GetString(SQLQueryFormStringId.RowsAffected, rowsAffected.ToString());
                        ShowSimpleMessage(message);
                        tcResult.SelectedTabPage = tpResult;
                    }
                    else
                    {
                        string message = Localizer.GetString(SQLQueryFormStringId.CommandExecSuccessful);
                        ShowSimpleMessage(message);
                        tcResult.SelectedTabPage = tpMessages;
                    }
                }

                // Logging failures are swallowed, so they never reach the outer catch and turn a
                // successful run into an error message.
                try
                {
                    AuditTrail.Log(myDBSetting, "SS", 0, AuditTrail.EventType.ExecuteSQL,
                        Localizer.GetString(SQLQueryFormStringId.ExecuteSQLStatement), s);
                }
                catch { }
                try
                {
                    ErrorLog.WriteMessage("Execute SQL Statement: " + s);
                }
                catch
                { }
            }
            catch (Exception err)
            {
                // Failures to open, or SQL errors, are reported as text on the messages tab, not
                // as a dialog.
                ShowSimpleMessage(err.Message);
                tcResult.SelectedTabPage = tpMessages;
            }
            finally
            {
                // The connection belongs to this one click and is released whether or not the
                // statement succeeded.
                conn.Close();
                conn.Dispose();
            }

            tcResult.Visible = true;
        }

        void conn_InfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            // BeginInvoke moves the append to the UI thread whenever the event arrives on another
            // thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateMessageDelegate(ShowSimpleMessage), new object[] { e.Message });
            }
            else
            {
                ShowSimpleMessage(e.Message);
            }
        }
        
        private void FormatDateTimeColumn()
        {
            foreach (GridColumn col in gridView1.Columns)
            {
                if (col.ColumnType == typeof(System.DateTime))
                {
                    DevExpress.XtraGrid.Columns.GridColumn gridColumn = (DevExpress.XtraGrid.Columns.GridColumn)col;
                    // hh is a 12-hour clock, so tt adds the AM/PM marker. The day comes before the
                    // month.
                    gridColumn.DisplayFormat.FormatString = "dd/MM/yyyy hh:mm:ss tt";
                }
            }
        }

        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // DBNull cells show "NULL" on a coloured background, so they can be told apart from
            // empty strings.
            if (e.CellValue == DBNull.Value)
            {
                e.DisplayText = "NULL";
                e.Appearance.BackColor = Color.LemonChiffon;
                e.Appearance.ForeColor = Color.Black;
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double-click copies the focused cell's display text. Clipboard failures are
                // shown as an error dialog, not thrown.
                Clipboard.SetDataObject(gridView1.GetFocusedDisplayText());
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

    }
}
