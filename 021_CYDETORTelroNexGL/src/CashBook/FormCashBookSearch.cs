/*
 * Searches cash book documents for one keyword across the fields whose check boxes are ticked and
 * lists the results in a grid, from which the caller picks one document or ticks several. The
 * quick search and the advanced search both fill the same DataTable that the grid is bound to.
 * They share the myInSearch flag, and both rely on a boolean "Delete" column in that table, which
 * serves as the tick column. After the dialog returns OK, the caller reads SelectedDocKeys, and in
 * multi-select mode also SelectedDocNos. Which fields are ticked is restored from a per-user
 * setting in the constructor and saved back in Dispose.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.GL.CashBook
{
    /// <summary>
    /// Holds one flag per keyword check box; the constructor copies these into the check boxes and
    /// Dispose copies them back before saving under "CashBookCmd.setting".
    /// </summary>
    [Serializable]
    public class CashBookUICriteria
    {
        public bool Description = false;
        public bool DocNo = false;
        public bool DocDate = false;
        public bool PaymentMethod = false;
        public bool PaymentBy = false;
        public bool ChequeNo = false;
        public bool UserID = false;
        public bool UDF = false;
        public bool DetailUDF = false;

        public CashBookUICriteria() { }
    }

    public partial class FormCashBookSearch : DevExpress.XtraEditors.XtraForm
    {
        private CashBookCommand myCashBookCmd;
        private DataTable mySearchDataTable;
        private long[] mySelectedDocKeys;
        private string mySelectedDocNos;
        /// <summary>
        /// Set while a search is running so that a second Search call returns at once instead of
        /// refilling the table mid-search.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and then reused, so later advanced searches start
        /// from the previous criteria.
        /// </summary>
        private AdvancedCashBookCriteria myCriteria;
        private bool myMultiSelect;
        private DBSetting myDBSetting;

        /// <summary>
        /// Exposes the live table bound to the grid, so callers see the last search result along
        /// with any rows removed by DeleteDocKeys.
        /// </summary>
        public DataTable SearchDataTable
        {
            get { return this.mySearchDataTable; }
        }

        public FormCashBookSearch(CashBookCommand cashBookCmd, DBSetting dbSetting, string caption, bool multiSelect)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myInSearch = false;
            this.mySearchDataTable = new DataTable();
            this.myCashBookCmd = cashBookCmd;
            this.myDBSetting = dbSetting;
            this.myMultiSelect = multiSelect;

            // If no setting is stored or it is not a CashBookUICriteria, the cast yields null and
            // the check boxes keep their designer states.
            CashBookUICriteria searchCriteria = PersistenceUtil.LoadUserSetting("CashBookCmd.setting") as CashBookUICriteria;
            if (searchCriteria != null)
            {
                this.checkEditDescription.Checked = searchCriteria.Description;
                this.checkEditCBNo.Checked = searchCriteria.DocNo;
                this.checkEditDocDate.Checked = searchCriteria.DocDate;
                this.chkedtPaymentMethod.Checked = searchCriteria.PaymentMethod;
                this.chkedtPaymentBy.Checked = searchCriteria.PaymentBy;
                this.chkedyChequeNo.Checked = searchCriteria.ChequeNo;
                this.checkEditUDF.Checked = searchCriteria.UDF;
                this.checkEditDetailUDF.Checked = searchCriteria.DetailUDF;
            }

            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            // The tick column name "Delete" must match the column that both search paths add to
            // the table.
            this.ucSearchResult1.Initialize(this.cashBookGrid1.GridView, "Delete");
            this.cashBookGrid1.Initialize(dbSetting);
            this.cashBookGrid1.GridView.DoubleClick += new EventHandler(this.gridViewCashBook_DoubleClick);
            this.cashBookGrid1.DataSource = this.mySearchDataTable;
            this.ucSearchResult1.ShowButtons = this.myMultiSelect;
            // In single-select mode VisibleIndex -1 hides the tick column, and the next line also
            // removes it from the column chooser; in multi-select mode it is shown first.
            this.cashBookGrid1.GridView.Columns.ColumnByName("colTick").VisibleIndex = (this.myMultiSelect ? 0 : -1);
            if (!this.myMultiSelect)
                this.cashBookGrid1.GridView.Columns.ColumnByName("colTick").OptionsColumn.ShowInCustomizationForm = false;
            this.Text = caption;
        }

        public long[] SelectedDocKeys
        {
            get { return this.mySelectedDocKeys; }
        }

        public string SelectedDocNos
        {
            get { return this.mySelectedDocNos; }
        }

        /// <summary>
        /// btnOK carries DialogResult.OK, so the dialog closes as OK unless this handler resets
        /// DialogResult to None. In single-select mode only SelectedDocKeys is filled, with exactly
        /// one key; a negative focused row handle shows a message and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!this.myMultiSelect)
            {
                if (this.cashBookGrid1.GridView.FocusedRowHandle >= 0)
                {
                    DataRow rowHeader = this.cashBookGrid1.GridView.GetDataRow(this.cashBookGrid1.GridView.FocusedRowHandle);
                    this.mySelectedDocKeys = new long[1];
                    this.mySelectedDocKeys[0] = CYDETOR.Data.Convert.ToInt64(rowHeader["DocKey"]);
                }
                else
                {
                    CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_CashBookNotSelected));
                    this.DialogResult = DialogResult.None;
                    this.textEditKeyWord.Focus();
                }
                return;
            }
            // Commits a pending cell edit so that a tick the user just clicked is in the table
            // before Select reads it.
            GridViewUtils.UpdateData(this.cashBookGrid1.GridView);

            // Rows whose Delete value is null do not match this filter, so only rows explicitly
            // ticked are returned.
            DataRow[] rowHeaders = this.mySearchDataTable.Select("Delete = True");
            if (rowHeaders.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_CashBookNotSelected));
                this.DialogResult = DialogResult.None;
                return;
            }
            // For ticked rows with DocNo CB-001 and CB-002, the keys come back in table order and
            // SelectedDocNos becomes "'CB-001', 'CB-002'": a comma-separated list of quoted
            // numbers.
            int i = 0;
            this.mySelectedDocKeys = new long[rowHeaders.Length];
            this.mySelectedDocNos = "";
            foreach (DataRow row in rowHeaders)
            {
                this.mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (this.mySelectedDocNos.Length != 0)
                    this.mySelectedDocNos += ", ";
                this.mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
            }
        }

        /// <summary>
        /// Rows.Find needs a primary key on the table and throws without one; keys that are not
        /// found are skipped. A deleted row stays in the table with Deleted state unless it was
        /// newly added.
        /// </summary>
        public void DeleteDocKeys(long[] docKeys)
        {
            foreach (long docKey in docKeys)
            {
                DataRow row = this.mySearchDataTable.Rows.Find(docKey);
                if (row != null)
                    row.Delete();
            }
        }

        /// <summary>
        /// The button also has DialogResult.Cancel and is the form's CancelButton, so closing here
        /// ends the dialog as Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// allColumns is true when the grid raises ReloadAllColumnsEvent and false for the Search
        /// button, which is also the form's AcceptButton, so Enter runs it.
        /// </summary>
        private void Search(bool allColumns)
        {
            if (this.myInSearch)
                return;
            this.myInSearch = true;
            GridViewUtils.UpdateData(this.cashBookGrid1.GridView);
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The same keyword text goes into every ticked field; with nothing ticked, the
                // criteria carries only MatchAll and KeepSearchResult.
                CashBookCriteria criteria = new CashBookCriteria();
                criteria.MatchAll = false;
                criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                if (this.checkEditDescription.Checked)
                {
                    // The description box searches two fields at once, DealWith and Description.
                    criteria.DealWith = this.textEditKeyWord.Text;
                    criteria.Description = this.textEditKeyWord.Text;
                }
                if (this.checkEditCBNo.Checked)
                {
                    criteria.DocNo = this.textEditKeyWord.Text;
                }
                if (this.checkEditDocDate.Checked)
                {
                    criteria.DocDate = this.textEditKeyWord.Text;
                }
                if (this.chkedtPaymentMethod.Checked)
                {
                    criteria.PaymentMethod = this.textEditKeyWord.Text;
                }
                if (this.chkedtPaymentBy.Checked)
                {
                    criteria.PaymentBy = this.textEditKeyWord.Text;
                }
                if (this.chkedyChequeNo.Checked)
                {
                    criteria.ChequeNo = this.textEditKeyWord.Text;
                }
                if (this.checkEditUDF.Checked)
                {
                    criteria.UDF = this.textEditKeyWord.Text;
                }
                if (this.checkEditDetailUDF.Checked)
                {
                    criteria.DetailUDF = this.textEditKeyWord.Text;
                }
                
                try
                {
                    // On a data access error, the message is shown and the method returns; the
                    // finally block still restores the cursor and clears myInSearch.
                    this.myCashBookCmd.SearchMaster(criteria, this.cashBookGrid1.BuildSQLColumns(allColumns), this.mySearchDataTable, "Delete", true);
                }
                catch (DataAccessException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                // Adds the tick column only if the search left the table without one; its default
                // of false makes new rows start unticked.
                if (this.mySearchDataTable.Columns.IndexOf("Delete") < 0)
                {
                    DataColumn col = new DataColumn();
                    col.DataType = typeof(bool);
                    col.AllowDBNull = true;
                    col.Caption = "Delete";
                    col.ColumnName = "Delete";
                    col.DefaultValue = false;
                    this.mySearchDataTable.Columns.Add(col);
                }
            }
            finally
            {
                Cursor.Current = cursor;
                this.myInSearch = false;
            }
        }

        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            this.Search(false);
        }

        /// <summary>
        /// KeepSearchResult is copied into the criteria before the dialog opens and copied back to
        /// the result control only after OK; cancelling the advanced dialog changes nothing.
        /// </summary>
        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            if (this.myCriteria == null)
                this.myCriteria = new AdvancedCashBookCriteria(this.myDBSetting);
            this.myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch form = new FormAdvancedSearch(this.myCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.ucSearchResult1.KeepSearchResult = this.myCriteria.KeepSearchResult;
                    // Unlike Search, this path adds the tick column before the query rather than
                    // after it.
                    if (this.mySearchDataTable.Columns.IndexOf("Delete") < 0)
                    {
                        DataColumn col = new DataColumn();
                        col.DataType = typeof(bool);
                        col.AllowDBNull = true;
                        col.Caption = "Delete";
                        col.ColumnName = "Delete";
                        col.DefaultValue = false;
                        this.mySearchDataTable.Columns.Add(col);
                    }
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // This path does not check the flag itself; it only sets it, so a quick search
                    // started meanwhile returns without running.
                    this.myInSearch = true;
                    try
                    {
                        this.myCashBookCmd.AdvancedSearch(this.myCriteria, this.cashBookGrid1.BuildSQLColumns(false), this.mySearchDataTable, "Delete");
                    }
                    catch (DataAccessException ex)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                    finally
                    {
                        this.myInSearch = false;
                        Cursor.Current = cursor;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the keyword and ticks the six standard field boxes; the two UDF boxes are left
        /// as they are.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs e)
        {
            this.textEditKeyWord.Text = String.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditCBNo.Checked = true;
            this.checkEditDocDate.Checked = true;
            this.chkedtPaymentMethod.Checked = true;
            this.chkedtPaymentBy.Checked = true;
            this.chkedyChequeNo.Checked = true;
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            this.Search(true);
        }

        /// <summary>
        /// The empty BeginUpdate/EndUpdate pair makes the grid refresh each time the form is
        /// activated.
        /// </summary>
        private void FormCashBookSearch_Activated(object sender, EventArgs e)
        {
            this.cashBookGrid1.GridControl.BeginUpdate();
            this.cashBookGrid1.GridControl.EndUpdate();
        }

        /// <summary>
        /// Routes a double-click through the OK handler, so single-select checks apply and the
        /// button's DialogResult closes the dialog.
        /// </summary>
        private void gridViewCashBook_DoubleClick(object sender, EventArgs e)
        {
            this.btnOK.PerformClick();
        }

        /// <summary>
        /// Delegates group panel drawing to the shared helper, passing the form's DB setting.
        /// </summary>
        private void cashBookGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, true);
        }
        /// <summary>
        /// The check box states are read and saved before the components are disposed, while the
        /// controls still exist; this happens on every Dispose call, whatever the value of
        /// disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CashBookUICriteria searchCriteria = new CashBookUICriteria();
            searchCriteria.Description = this.checkEditDescription.Checked;
            searchCriteria.DocNo = this.checkEditCBNo.Checked;
            searchCriteria.DocDate = this.checkEditDocDate.Checked;
            searchCriteria.PaymentMethod = this.chkedtPaymentMethod.Checked;
            searchCriteria.PaymentBy = this.chkedtPaymentBy.Checked;
            searchCriteria.ChequeNo = this.chkedyChequeNo.Checked;
            searchCriteria.UDF = this.checkEditUDF.Checked;
            searchCriteria.DetailUDF = this.checkEditDetailUDF.Checked;
            PersistenceUtil.SaveUserSetting(searchCriteria, "CashBookCmd.setting");
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
