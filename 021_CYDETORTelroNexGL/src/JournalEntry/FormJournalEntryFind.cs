/*
 * A journal-entry finder: the user searches by keyword or through an advanced-criteria dialog,
 * ticks result rows, then edits, views or deletes the ticked entries. Both search paths fill one
 * shared DataTable that stays bound to the grid and gains a boolean "Tick" column after its first
 * successful fill. Every action handler runs the same chain: access-right check, then
 * CheckSelection to collect the ticked keys and document numbers into fields, then the per-key
 * Edit, View or Delete loop. The form closes only when that loop reports success. The three
 * keyword check boxes are saved on Dispose and restored in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    public partial class FormJournalEntryFind : XtraForm
    {
        /// <summary>
        /// Command object that runs the searches and loads, edits and deletes entries; its
        /// DBSetting feeds every other database-bound helper on the form.
        /// </summary>
        private JournalEntryCommand myJournalEntryCmd;
        /// <summary>
        /// Created once in the constructor and never replaced; each search refills this same
        /// instance, so the grid binding and SearchDataTable always refer to it.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Null until CheckSelection first succeeds; the delete handler may narrow it to the
        /// entries not posted from point of sale.
        /// </summary>
        private Int64[] mySelectedDocKeys;
        /// <summary>
        /// Quoted, comma-separated numbers from CheckSelection, such as "'A1', 'A2'", used in the
        /// confirm prompts.
        /// </summary>
        private String mySelectedDocNos;

        /// <summary>
        /// Re-entrancy guard shared by Search, SearchMaster and AdvancedSearch; while it is set,
        /// another search call returns at once.
        /// </summary>
        private bool myInSearch;

        /// <summary>
        /// Created on the first advanced search and then reused, so the dialog reopens with the
        /// previous criteria.
        /// </summary>
        private AdvancedJournalEntryCriteria myCriteria;
        private DBSetting myDBSetting;

        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Returns the live bound table, including the "Tick" column and any rows already removed
        /// by a delete.
        /// </summary>
        public DataTable SearchDataTable
        {
            get { return mySearchDataTable; }
        }

        public FormJournalEntryFind(JournalEntryCommand JournalEntryCmd)
        {
            // The check editors must exist before the saved settings below are applied to them, so
            // component setup comes first.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            Icon = CYDETOR.TelroNex.Application.Icon;
            myInSearch = false;

            mySearchDataTable = new DataTable();
            myJournalEntryCmd = JournalEntryCmd;
            myDBSetting = myJournalEntryCmd.DBSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            // Reads the file that Dispose writes; on the first run nothing has been saved and the
            // designer's check states stay.
            JournalEntryFindCriteria searchCriteria = (JournalEntryFindCriteria)PersistenceUtil.LoadUserSetting("JournalEntryFind.setting");
            if (searchCriteria != null)
            {
                checkEditDescription.Checked = searchCriteria.Description;
                checkEditDocNo.Checked = searchCriteria.DocNo;                
                checkEditDocDate.Checked = searchCriteria.DocDate;
            }          

            // The grid is initialized before it is bound to the table and before the result panel
            // attaches to its view.
            journalEntryGrid1.Initialize(myDBSetting);

            Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            // "Tick" is the same column name passed to every search and added to the table when
            // missing, so the result panel and the selection logic agree on it.
            ucSearchResult1.Initialize(journalEntryGrid1.GridView, "Tick");
            journalEntryGrid1.DataSource = mySearchDataTable;
            ucSearchResult1.ShowButtons = true;
        }

        public Int64[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }
        public String SelectedDocNos
        {
            get { return mySelectedDocNos; }
        }

        /// <summary>
        /// Runs a keyword search into the shared table; columnSQL comes from the grid and lists the
        /// columns to fetch.
        /// </summary>
        private void SearchMaster(JournalEntryCriteria criteria, string columnSQL)
        {
            if (myInSearch) return;

            myInSearch = true;
            System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // Pending grid edits are committed and the grid is unbound before the table is
                // refilled, so the grid does not redraw rows that are changing.
                GridViewUtils.UpdateData(journalEntryGrid1.GridView);
                journalEntryGrid1.DataSource = null;
                myJournalEntryCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick");
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                // The return still runs the finally block, so the grid is rebound and the guard
                // cleared, but the Tick setup and button enabling below are skipped.
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            finally
            {
                journalEntryGrid1.DataSource = mySearchDataTable;
                System.Windows.Forms.Cursor.Current = current;
                myInSearch = false;
            }

            // The Tick column is added only when missing, so a table that already has it from an
            // earlier search is not changed here.
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
            {
                DataColumn dc = new DataColumn();
                dc.DataType = Type.GetType("System.Boolean");
                dc.DefaultValue = false;
                dc.AllowDBNull = true;
                dc.Caption = "Tick";
                dc.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(dc);
                mySearchDataTable.BeginLoadData();
                try
                {
                    foreach (DataRow dr in mySearchDataTable.Rows)
                    {
                        // Every existing row is set to false explicitly, and AcceptChanges then
                        // marks these writes as unchanged, so ticking starts from a clean state.
                        dr["Tick"] = false;
                    }
                    mySearchDataTable.AcceptChanges();
                }
                finally
                {
                    mySearchDataTable.EndLoadData();
                }
            }

            // These buttons are enabled only after a search that did not throw.
            this.sbtnEdit.Enabled = true;
            this.sbtnView.Enabled = true;
            this.sbtnDelete.Enabled = true;
        }
        /// <summary>
        /// Same flow as SearchMaster, using the advanced criteria and the command's AdvancedSearch,
        /// and catching AppException instead of DataAccessException.
        /// </summary>
        private void AdvancedSearch(AdvancedJournalEntryCriteria criteria, string columnSQL)
        {
            if (myInSearch) return;

            myInSearch = true;
            System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                GridViewUtils.UpdateData(journalEntryGrid1.GridView);
                journalEntryGrid1.DataSource = null;
                myJournalEntryCmd.AdvancedSearch(criteria, columnSQL, mySearchDataTable, "Tick");
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            finally
            {
                journalEntryGrid1.DataSource = mySearchDataTable;
                System.Windows.Forms.Cursor.Current = current;
                myInSearch = false;
            }

            if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
            {
                DataColumn dc = new DataColumn();
                dc.DataType = Type.GetType("System.Boolean");
                dc.DefaultValue = false;
                dc.AllowDBNull = true;
                dc.Caption = "Tick";
                dc.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(dc);
                mySearchDataTable.BeginLoadData();
                try
                {
                    foreach (DataRow dr in mySearchDataTable.Rows)
                    {
                        dr["Tick"] = false;
                    }
                    mySearchDataTable.AcceptChanges();
                }
                finally
                {
                    mySearchDataTable.EndLoadData();
                }
            }

            this.sbtnEdit.Enabled = true;
            this.sbtnView.Enabled = true;
            this.sbtnDelete.Enabled = true;
        }
        /// <summary>
        /// Builds a keyword criteria from the check boxes. For example, with keyword "100" and only
        /// Description and DocNo checked, both fields get "100" and DocDate stays unset. MatchAll
        /// is false, so the command receives the search as an any-field match.
        /// </summary>
        private void Search(bool allColumns)
        {
            // Checked here as well so no criteria is built while a search is running; SearchMaster
            // checks the flag again.
            if (myInSearch) return;

            JournalEntryCriteria criteria = new JournalEntryCriteria();
            criteria.MatchAll = false;
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            if (this.checkEditDescription.Checked)
                criteria.Description = this.textEditKeyWord.Text;
            if (this.checkEditDocNo.Checked)
                criteria.DocNo = this.textEditKeyWord.Text;
            if (this.checkEditDocDate.Checked)
                criteria.DocDate = this.textEditKeyWord.Text;
            SearchMaster(criteria, journalEntryGrid1.BuildSQLColumns(allColumns));
        }

        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            // Only the grid's default columns are fetched; ReloadAllColumns asks for all of them.
            Search(false);
            // Moving focus to the grid lets the Delete key act on rows, because the key handler
            // ignores Delete only inside the keyword box.
            journalEntryGrid1.GridControl.Focus();
        }

        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            // KeepSearchResult is copied into the criteria before the dialog opens and copied back
            // after OK, so the result panel and the dialog share one setting.
            if (myCriteria == null) myCriteria = new AdvancedJournalEntryCriteria(myDBSetting);
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch frm = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                // Only OK starts a search; cancelling leaves the table and criteria as they were.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    AdvancedSearch(myCriteria, journalEntryGrid1.BuildSQLColumns(false));
                }
            }
        }

        /// <summary>
        /// Restores the default check states and empties the keyword; it does not clear the result
        /// grid.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs e)
        {
            textEditKeyWord.Text = string.Empty;
            checkEditDescription.Checked = true;
            checkEditDocNo.Checked = true;            
            checkEditDocDate.Checked = false;
        }

        /// <summary>
        /// Raised by the grid to fetch every column. It reruns the keyword search from the current
        /// text box values, even when the last search was an advanced one.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            Search(true);
        }

        private void FormJournalEntrySearch_Activated(object sender, EventArgs e)
        {
        }

        #region Selection logic

        /// <summary>
        /// Collects the ticked rows into mySelectedDocKeys and mySelectedDocNos and returns false
        /// when none are ticked. For example, ticked rows DocNo A1 and A2 give two keys and "'A1',
        /// 'A2'".
        /// </summary>
        private bool CheckSelection()
        {
            // Commits a tick still being edited in the grid cell so that Select sees it.
            GridViewUtils.UpdateData(journalEntryGrid1.GridView);

            DataRow[] rowSelectedList = mySearchDataTable.Select("Tick = True");
            if (rowSelectedList.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(JournalEntryStringId.ErrorMessage_JournalEntryRecordsNotSelected));
                // Clears any DialogResult so that a button with its own DialogResult does not
                // close the form when nothing is ticked.
                DialogResult = DialogResult.None;
                return false;
            }

            int i = 0;
            mySelectedDocKeys = new Int64[rowSelectedList.Length];

            mySelectedDocNos = "";

            foreach (DataRow dr in rowSelectedList)
            {
                mySelectedDocKeys[i++] = Convert.ToInt64(dr["DocKey"]);
                if (mySelectedDocNos.Length != 0)
                    mySelectedDocNos += ", ";
                mySelectedDocNos = mySelectedDocNos + "'" + dr["DocNo"].ToString() + "'";
            }
            return true;
        }

        /// <summary>
        /// Deletes each key in order and stops at the first exception; rows deleted before it stay
        /// deleted, and the method returns false so the form stays open.
        /// </summary>
        private bool Delete(Int64[] docKeyList)
        {
            bool rt = false;
            try
            {
                foreach (long docKey in docKeyList)
                {
                    // A key that no longer loads is skipped with no message.
                    JournalEntry aJournalEntry = myJournalEntryCmd.View(docKey);
                    if (aJournalEntry != null)
                    {
                        // CheckForDelete runs before the command deletes, so an AppException it
                        // raises stops the loop before that entry is deleted.
                        aJournalEntry.CheckForDelete();
                        myJournalEntryCmd.Delete(docKey);
                        // Rows.Find works only when the table has a primary key, which here must
                        // be DocKey; the grid row is removed to match the deleted entry.
                        DataRow dataRow = mySearchDataTable.Rows.Find(docKey);
                        if (dataRow != null) dataRow.Delete();
                    }
                }
                rt = true;
                CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(JournalEntryStringId.ShowMessage_TotalDeleteSuccessfully, docKeyList.Length.ToString()));
            }
            catch (DBConcurrencyException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(JournalEntryStringId.ErrorMessage_OperationAborted));
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
            return rt;
        }

        /// <summary>
        /// Each key has its own try, so one failure does not stop the remaining entries from
        /// opening; it returns false if any key threw, but an entry that no longer exists only
        /// shows a message and still counts as success.
        /// </summary>
        private bool Edit(Int64[] docKeyList)
        {
            bool rt = true;

            foreach (Int64 docKey in docKeyList)
            {
                try
                {
                    JournalEntry aJournalEntry = myJournalEntryCmd.Edit(docKey);
                    if (aJournalEntry == null)
                        CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(JournalEntryStringId.ErrorMessage_RecordsNotExist));
                    else
                    {
                        // CheckForEdit can throw an AppException, which is shown and stops this
                        // entry from opening.
                        aJournalEntry.CheckForEdit();
                        FormJournalEntryCmd.StartEntryForm(aJournalEntry);
                    }
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    rt = false;
                }
            }
            return rt;
        }

        /// <summary>
        /// Opens each entry read-only with the same per-key error handling and return rule as Edit,
        /// without the edit check.
        /// </summary>
        private bool View(Int64[] docKeyList)
        {

            bool rt = true;

            foreach (Int64 docKey in docKeyList)
            {
                try
                {
                    JournalEntry aJournalEntry = myJournalEntryCmd.View(docKey);
                    if (aJournalEntry == null)
                        CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(JournalEntryStringId.ErrorMessage_RecordsNotExist));
                    else
                        FormJournalEntryCmd.StartEntryForm(aJournalEntry);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    rt = false;
                }
            }
            return rt;
        }

        #endregion

        /// <summary>
        /// Order matters: access right, then selection (which fills the key fields), then the
        /// printed check over those keys, then confirmation.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_EDIT", this))
                return;

            if (!CheckSelection())
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    // One printed entry that the user may not edit stops the whole edit, including
                    // entries that were not printed.
                    if ((CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", docKey) > 0) && (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_EDIT", this,
                        Localizer.GetString(CYDETOR.TelroNex.BaseStringId.Common_AccessDenied_DocumentPrintedEdit))))
                        return;
                }
            }

            // The confirm prompt appears only for two or more entries; a single entry opens
            // directly.
            if (mySelectedDocKeys.Length > 1 && (!CYDETOR.Application.AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(JournalEntryStringId.ConfirmMessage_EditFollowingJournalEntry, mySelectedDocNos))))
                return;

            if (Edit(mySelectedDocKeys))
                Close();
        }

        /// <summary>
        /// Same chain as edit without the printed-document check; it closes the form only when
        /// every entry opened without error.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_VIEW", this))
                return;

            if (!CheckSelection())
                return;

			if (mySelectedDocKeys.Length > 1 && (!CYDETOR.Application.AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(JournalEntryStringId.ConfirmMessage_ViewFollowingJournalEntry, mySelectedDocNos))))
                return;

            if (View(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Unlike edit and view, delete always asks for confirmation, even for one entry.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DELETE", this))
                return;

            if (!CheckSelection())
                return;

            bool checkPrinted = CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight;
            {
                List<string> posPostingDocNos = new List<string>();
                List<long> posPostingDocKeys = new List<long>();

                // The printed check runs only while the printed-document access-right option is
                // on; the point-of-sale split below always runs.
                foreach (long docKey in mySelectedDocKeys)
                {
                    if (checkPrinted && (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "JE", docKey) > 0) && (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_DELETE", this,
                        Localizer.GetString(CYDETOR.TelroNex.BaseStringId.Common_AccessDenied_DocumentPrintedDelete))))
                        return;

                    // When the point-of-sale plug-in is absent, both lists stay empty, so the
                    // selection is not changed below.
                    if (POSHelper.IsPOSPlugInsInstalled())
                    {
                        // A non-null result means the entry appears in PosPostingDTL; such entries
                        // are reported and left out of the deletion.
                        Object result = myDBSetting.ExecuteScalar(@"SELECT B.DocNo FROM PosPostingDTL A
LEFT OUTER JOIN JE B ON A.SourceKey = B.DocKey 
WHERE A.SourceKey = ?", docKey);
                        if (result != null)
                            posPostingDocNos.Add(result.ToString());
                        else
                            posPostingDocKeys.Add(docKey);
                    }
                }

                // For example, with keys 5, 7 and 9 where only 7 is in PosPostingDTL, 7's number
                // is reported, the keys become 5 and 9, and their numbers are rebuilt.
                if (posPostingDocNos.Count > 0)
                {
                    CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting2, string.Join(",", posPostingDocNos.ToArray())));
                    // If every selected entry was posted from point of sale, nothing is left to
                    // delete.
                    if (posPostingDocKeys.Count == 0)
                        return;
                    mySelectedDocKeys = posPostingDocKeys.ToArray();
                    // The filter is built from the remaining long keys, so it contains only digits
                    // and commas; the rebuilt numbers are joined without quotes, unlike the
                    // CheckSelection format.
                    DataRow[] drs = mySearchDataTable.Select("DocKey IN (" + String.Join(",", posPostingDocKeys) + ")");
                    string newMySelectedDocNos = "";
                    foreach (DataRow dr in drs)
                    {
                        if (newMySelectedDocNos.Length > 0)
                            newMySelectedDocNos += ",";
                        newMySelectedDocNos += dr["DocNo"].ToString();
                    }
                    mySelectedDocNos = newMySelectedDocNos;
                }
            }

            if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(JournalEntryStringId.ConfirmMessage_DeleteFollowingJournalEntry, mySelectedDocNos)))
                return;

            // On failure the form stays open with the rows deleted so far already gone from the
            // grid.
            if (Delete(mySelectedDocKeys))
                Close();
        }

        /// <summary>
        /// The button also has DialogResult Cancel and is the form's CancelButton, so Escape closes
        /// the form too.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void gridViewJournalEntry_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView1 = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            int[] selectedHandles = gridView1.GetSelectedRows();
            if (selectedHandles == null || (selectedHandles.Length == 1))
                return;
            for (int i = 0; i < selectedHandles.Length; i++)
            {
                DataRow dataRow = gridView1.GetDataRow(selectedHandles[i]);
                if (dataRow != null)
                    dataRow["Tick"] = true;
            }
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts reach the form whichever control has focus; each
        /// runs only when its button is enabled.
        /// </summary>
        private void FormJournalEntryFind_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (sbtnEdit.Enabled)
                    sbtnEdit.PerformClick();
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.F12)
            {
                if (sbtnView.Enabled)
                    sbtnView.PerformClick();
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                // Walks up from the focused control so that Delete typed anywhere inside the
                // keyword editor edits text instead of deleting entries.
                Control aControl = ActiveControl;
                while (aControl != null && aControl != textEditKeyWord) aControl = aControl.Parent;
                if (aControl == null)
                {
                    if (sbtnDelete.Enabled)
                        sbtnDelete.PerformClick();
                    e.Handled = true;
                }
                return;
            }
            if (e.KeyCode == Keys.F3)
            {
                // F3 selects the keyword text and focuses the box, ready for a new search.
                textEditKeyWord.SelectAll();
                textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Group-panel drawing is delegated to the shared GL grid helper with this database
        /// setting.
        /// </summary>
        private void journalEntryGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, true);
        }

        protected override void Dispose(bool disposing)
        {
            // The check states are saved before the components are disposed, while the editors
            // still hold their values; the constructor reads this file back.
            JournalEntryFindCriteria searchCriteria = new JournalEntryFindCriteria();
            searchCriteria.Description = this.checkEditDescription.Checked;
            searchCriteria.DocNo = this.checkEditDocNo.Checked;
            searchCriteria.DocDate = this.checkEditDocDate.Checked;            
            PersistenceUtil.SaveUserSetting(searchCriteria, "JournalEntryFind.setting");


            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
