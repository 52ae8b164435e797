/*
 * Lets the user find Member rows, tick some of them in a grid and return the ticked rows as
 * MemberListElement objects. A keyword search or an advanced search fills one shared DataTable,
 * myMemberTable, which is then bound to the grid. A KeepSearchResult flag decides whether each
 * search merges into that table or replaces its rows. A Boolean Tick column is added after the
 * first fill, and the OK button copies the ticked rows into ResultList. The search options are
 * saved to a settings file when the form closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance
{
    public partial class FormMemberSearch : DevExpress.XtraEditors.XtraForm
    {
        CYDETOR.Data.DBSetting myDBSetting;
        DataTable myMemberTable;
        List<string> myMemberTicked;
        /// <summary>
        /// Stays null until the OK handler gets a true result from GeneralSearch; callers read it
        /// through ResultList.
        /// </summary>
        MemberListElement[] myResultList;
        protected GeneralSetting myGeneralSetting;
        public MemberListElement[] ResultList
        {
            get
            {
                return this.myResultList;
            }
        }

        public FormMemberSearch(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);

            // UDF setup runs before the Tick column is unlocked, so only Tick stays editable in
            // the grid after SetupReadOnlyGrid makes the grid read-only.
            ucSearchResult1.Initialize(gridView1, "Tick");
            FormSettings.Load("FormMemberSearch.setting", this, false);
            myGridControl.ForceInitialize();
            UDFUtil udf = new UDFUtil(dbSetting);
            udf.SetupReadOnlyGrid(gridView1, "Member");
            colTick.OptionsColumn.ReadOnly = false;
            colTick.OptionsColumn.AllowEdit = true;

            // Adds a per-group row count keyed on MemberNo, shown as "Count = n".
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "MemberNo", null, "Count = {0}");
        }

        /// <summary>
        /// Returns false with a message when no search has filled the table. Otherwise it returns
        /// true, even when nothing is ticked, in which case myResultList is an empty array.
        /// </summary>
        private bool GeneralSearch()
        {
            if (myMemberTable == null || myMemberTable.Rows.Count == 0)
            {
                AppMessage.ShowMessage(Localizer.GetString(GeneralMaintStringId.ShowMessage_RecordNotSelected));
                return false;
            }
            // Tick only holds true for rows the user checked. Rows with false or DBNull are left
            // out.
            DataRow[] dr = myMemberTable.Select("Tick = true");
            myResultList = new MemberListElement[dr.Length];
            for (int i = 0; i < dr.Length; i++)
                myResultList[i] = new MemberListElement(dr[i]);
            return true;
        }
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if (GeneralSearch())
                this.DialogResult = DialogResult.OK;
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            try
            {
                SearchItem(txtKeyword.Text, ucSearchResult1.KeepSearchResult);
                // SearchItem creates myMemberTable on the first call, so the grid is rebound
                // after every search.
                myGridControl.DataSource = myMemberTable;
                myGridControl.Focus();
                gridView1.FocusedColumn = colMemberNo;
            }
            catch (AppException exc)
            {
                AppMessage.ShowErrorMessage(exc.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = oldCursor;
            }
        }


        /// <summary>
        /// Builds a keyword query over the ticked fields and fills the table with the matching
        /// Member rows. It runs no query text other than the column names and the bound keyword.
        /// </summary>
        public void SearchItem(string keywords, bool keepResult)
        {
            // The table is created once and reused by every later search and by the clear button.
            if (myMemberTable == null)
                myMemberTable = new DataTable();
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            String sql = "SELECT * FROM Member";
            String filter = "";
            // Each ticked field adds one LIKE clause that uses the same @Keyword parameter. The
            // first clause opens a parenthesis and later clauses join with OR. For example, with
            // member number and email ticked, the active filter at index 1 and keyword "ab", the
            // query becomes WHERE (MemberNo LIKE @Keyword OR EmailAddress LIKE @Keyword ) AND
            // IsActive = 'T' with @Keyword = "%ab%".
            if (this.chkMemberNo.Checked )
            {
                if (filter.Length > 0)
                    filter +=  " OR MemberNo LIKE @Keyword ";
                else
                    filter += " (MemberNo LIKE @Keyword ";
            }
            if (this.chkMemberName.Checked )
            {
                if (filter.Length > 0)
                    filter += " OR Name LIKE @Keyword ";
                else
                    filter += " (Name LIKE @Keyword ";
            }
            if (this.chkMemberType.Checked )
            {
                if (filter.Length > 0)
                    filter +=  " OR MemberType LIKE @Keyword ";
                else
                    filter += " (MemberType LIKE @Keyword ";
            }
            if (this.chkEmail.Checked)
            {
                if (filter.Length > 0)
                    filter += " OR EmailAddress LIKE @Keyword ";
                else
                    filter += " (EmailAddress LIKE @Keyword ";
            }
            if (this.chkNote.Checked )
            {
                if (filter.Length > 0)
                    filter +=  " OR Note LIKE @Keyword ";
                else
                    filter += " (Note LIKE @Keyword ";
            }

            // User-defined Member columns are searched by putting each field name from GetUDF into
            // the query. When no UDF columns exist, nothing is added.
            if (this.chkUDF.Checked)
            {
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                UDFColumn[] udfMemberList = udfUtil.GetUDF("Member");
                foreach (UDFColumn udf in udfMemberList)
                {
                    if (filter.Length > 0)
                        filter += " OR " + udf.FieldName + " LIKE @Keyword";
                    else
                        filter += "(" + udf.FieldName + " LIKE @Keyword";
                }
            }


            // The parenthesis is closed only if a clause opened one. This keeps the OR group apart
            // from the IsActive condition that follows.
            if (filter.Length > 0)
            {
                filter += ")";
            }

            // Index 1 limits results to 'T' and index 2 to 'F'. Any other index adds no IsActive
            // condition.
            if (this.cbIsActive.SelectedIndex == 1)
            {
                if (filter.Length > 0)
                    filter += " AND IsActive = 'T'";
                else
                    filter += " IsActive = 'T' ";
            }
            else if (this.cbIsActive.SelectedIndex == 2)
            {
                 if (filter.Length > 0)
                    filter +=  " AND IsActive = 'F'";
                else
                    filter += " IsActive = 'F' ";
            }


            if (filter.Length > 0)
            {
                sql = sql + " WHERE " + filter;
            }
            // The keyword is wrapped in % on both sides, so an empty keyword becomes "%%" and
            // matches every non-null value in the ticked fields.
            cmd.Parameters.AddWithValue("@Keyword", "%" + keywords + "%");
            cmd.CommandText = sql;
            cmd.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            // When results are kept, MemberNo becomes the primary key. Fill then updates rows that
            // share a MemberNo instead of adding a second copy, and other rows are added on top.
            if (keepResult)
            {
                if (myMemberTable.PrimaryKey.Length == 0)
                {
                    myMemberTable.PrimaryKey = new DataColumn[] { myMemberTable.Columns["MemberNo"] };
                    myMemberTable.AcceptChanges();
                }
            }
            else
            {
                // Without keepResult, the old rows are dropped so the grid shows only this search.
                myMemberTable.Clear();
                if (myMemberTable.Constraints.Count > 1)
                    myMemberTable.Constraints.RemoveAt(0);
            }

            try
            {
                conn.Open();
                adapter.Fill(myMemberTable);
            }
            catch (SqlException e)
            {
                // SQL errors are passed to DataError.HandleSqlException instead of being thrown
                // from here. The table keeps whatever rows it had before the fill.
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            //Add the most important column
            if (!myMemberTable.Columns.Contains("Tick"))
            {
                DataColumn col = new DataColumn();
                col.DataType = typeof(Boolean);
                col.AllowDBNull = true;
                col.Caption = "Tick";
                col.ColumnName = "Tick";
                col.DefaultValue = false;
                myMemberTable.Columns.Add(col);
            }
        }

        /// <summary>
        /// Works like SearchItem, except the WHERE text and its parameters come from
        /// advancedCriteria.BuildSQL. That call adds the parameters to cmd before the command text
        /// is set. An empty string from BuildSQL means every Member row is selected.
        /// </summary>
        public void AdvancedSearchItem(MemberAdvancedSearchCriteria advancedCriteria, bool keepResult)
        {
            if (myMemberTable == null)
                myMemberTable = new DataTable();
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            String sql = "SELECT * FROM Member";
            String filter = "";

            filter = advancedCriteria.BuildSQL(cmd);

            if (filter.Length > 0)
            {
                sql = sql + " WHERE " + filter;
            }
            cmd.CommandText = sql;
            cmd.CommandTimeout = myGeneralSetting.CommandTimeout;
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            if (keepResult)
            {
                if (myMemberTable.PrimaryKey.Length == 0)
                {
                    myMemberTable.PrimaryKey = new DataColumn[] { myMemberTable.Columns["MemberNo"] };
                    myMemberTable.AcceptChanges();
                }
            }
            else
            {
                myMemberTable.Clear();
                if (myMemberTable.Constraints.Count > 1)
                    myMemberTable.Constraints.RemoveAt(0);
            }

            try
            {
                conn.Open();
                adapter.Fill(myMemberTable);
            }
            catch (SqlException e)
            {
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            //Add the most important column
            if (!myMemberTable.Columns.Contains("Tick"))
            {
                DataColumn col = new DataColumn();
                col.DataType = typeof(Boolean);
                col.AllowDBNull = true;
                col.Caption = "Tick";
                col.ColumnName = "Tick";
                col.DefaultValue = false;
                myMemberTable.Columns.Add(col);
            }
        }

        /// <summary>
        /// Runs only if the advanced dialog closes with OK. The criteria object is filled by the
        /// dialog and then passed to AdvancedSearchItem.
        /// </summary>
        private void sbtnAdvSearch_Click(object sender, EventArgs e)
        {
            MemberAdvancedSearchCriteria criteria = new MemberAdvancedSearchCriteria();
            using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch dialog = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(criteria, myDBSetting))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    AdvancedSearchItem(criteria, ucSearchResult1.KeepSearchResult);
                    myGridControl.DataSource = myMemberTable;
                    myGridControl.Focus();
                    gridView1.FocusedColumn = colMemberNo;
                }
            }
        }

        private void FormMemberSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            // StartPosition is set to Manual before the settings are saved.
            this.StartPosition = FormStartPosition.Manual;
            FormSettings settings = new FormSettings(this);
            settings.Add(chkMemberNo, "Checked");
            settings.Add(chkMemberName, "Checked");
            settings.Add(chkMemberType, "Checked");
            settings.Add(chkEmail, "Checked");
            settings.Add(chkNote, "Checked");

            settings.Add(chkUDF, "Checked");
            settings.Add(cbIsActive, "SelectedIndex");
            settings.Add(txtKeyword, "EditValue");

            // Saves under the same file name that the constructor passes to FormSettings.Load. The
            // ticked fields, active filter and keyword are stored along with the form.
            settings.Save("FormMemberSearch.setting");
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            // Only the rows are cleared. The columns, including Tick, and any MemberNo primary key
            // stay on the table for the next search.
            txtKeyword.Text = "";
            if (myMemberTable != null)
                myMemberTable.Clear();
        }
    }
}
