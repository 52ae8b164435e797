/*
 * Runs a search dialog for stock write-off documents. A keyword search or an advanced search
 * builds criteria, and both go through SearchMaster, which refills one DataTable that stays bound
 * to the grid and then calls the script hook OnFormLoadData. On OK the chosen document keys, and
 * in multi-select mode the quoted document numbers, are stored for the caller to read through
 * SelectedDocKeys and SelectedDocNos. The four keyword checkbox states are loaded from a user
 * setting in the constructor and written back in Dispose.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.TelroNex.FilterUI;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.CommonAccounting;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    public partial class FormStockWriteOffSearch : DevExpress.XtraEditors.XtraForm
    {
        #region FormEventArgs
        /// <summary>
        /// Handed to the form's script methods. Each property reads the form's field on every call,
        /// so scripts get the live panels, grid and DB setting rather than copies taken at
        /// construction.
        /// </summary>
        public class FormEventArgs
        {
            FormStockWriteOffSearch myForm;

            public FormEventArgs(FormStockWriteOffSearch  form)
            {
                myForm = form;
            }

            public PanelControl PanelFilter
            {
                get { return myForm.panel1; }
            }

            public PanelControl PanelButton
            {
                get { return myForm.panel3; }
            }

            public GridControl GridControl
            {
                get { return myForm.stockWriteOffGrid1.GridControl; }
            }

            public FormStockWriteOffSearch Form
            {
                get { return myForm; }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }
        #endregion

        #region FormInitializeEventArgs
        /// <summary>
        /// Adds no members. Its runtime type is what goes into the Type array passed to RunMethod
        /// for OnFormInitialize.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockWriteOffSearch form)
                : base(form)
            {
            }
        }
        #endregion

        #region FormLoadDataEventArgs
        /// <summary>
        /// Gives scripts the search table after each successful load, so they can read or change
        /// the rows that were just fetched.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormStockWriteOffSearch form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }
        #endregion

        private IContainer components;
        private StockWriteOffCommand myStockWriteOffCmd;
        /// <summary>
        /// Created once in the constructor and reused by every search. SearchMaster fills this same
        /// instance, so the grid and SearchDataTable always refer to it.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Set only by btnOK_Click and null until a selection succeeds. SelectedDocNos is filled
        /// only in multi-select mode.
        /// </summary>
        private long[] mySelectedDocKeys;
        private string mySelectedDocNos;
        /// <summary>
        /// Guards against a second search starting while one is running, for example a click that
        /// arrives during the fill.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and then kept, so later advanced searches reopen
        /// with the previous conditions.
        /// </summary>
        private AdvancedStockWriteOffCriteria myCriteria;
        private bool myMultiSelect;
        private global::CYDETOR.Data.DBSetting myDBSetting;
        private ScriptObject myScriptObject;

        public DataTable SearchDataTable
        {
            get { return mySearchDataTable; }
        }

        /// <summary>
        /// Order matters here: the grid is initialized before its DataSource is set and before its
        /// columns are looked up by name, and the script's OnFormInitialize runs last so it sees
        /// the fully set-up form.
        /// </summary>
        public FormStockWriteOffSearch(StockWriteOffCommand stockWriteOffCmd, global::CYDETOR.Data.DBSetting dbSetting, string caption, bool multiSelect)

        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myInSearch = false;
            mySearchDataTable = new DataTable();
            myStockWriteOffCmd = stockWriteOffCmd;
            myDBSetting = dbSetting;
            myMultiSelect = multiSelect;

            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockWriteOffSearch");

            stockWriteOffGrid1.Initialize(myDBSetting);
            stockWriteOffGrid1.GridView.DoubleClick += new EventHandler(gridViewStockWriteOff_DoubleClick);

            // The result is null when no setting was saved; the checkboxes then keep their
            // designer values.
            StockWriteOffUICriteria uiCriteria = (StockWriteOffUICriteria)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("StockWriteOffCmd.setting");

            if (uiCriteria != null)
            {
                this.checkEditDescription.Checked = uiCriteria.Description;
                this.checkEditSWONo.Checked = uiCriteria.DocNo;
                this.checkEditDocDate.Checked = uiCriteria.DocDate;
                this.checkEditRefDocNo.Checked = uiCriteria.RefDocNo;
            }

            this.Tag = EnterKeyMessageFilter.NoFilter;

            // The search result control gets the tick column's field name, which is the same
            // "Delete" column that btnOK_Click and SearchMaster use.
            ucSearchResult1.Initialize(stockWriteOffGrid1.GridView, "Delete");
            stockWriteOffGrid1.DataSource = mySearchDataTable;

            ucSearchResult1.ShowButtons = myMultiSelect;
            // A VisibleIndex of -1 hides the tick column. In single-select mode it is also kept
            // out of the customization form, so the user cannot bring it back.
            stockWriteOffGrid1.GridView.Columns.ColumnByName("colTick").VisibleIndex = myMultiSelect ? 0 : -1;
            if (!myMultiSelect)
            {
                stockWriteOffGrid1.GridView.Columns.ColumnByName("colTick").OptionsColumn.ShowInCustomizationForm = false;
            }

            this.Text = caption;

            // Only the ReloadAllColumns callback is passed; the object itself is not kept.
            new CustomizeGridLayout(myDBSetting, this.Name, stockWriteOffGrid1.GridView, ReloadAllColumns);

            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }

        public string SelectedDocNos
        {
            get { return mySelectedDocNos; }
        }

        /// <summary>
        /// Setting DialogResult to None keeps the modal dialog open after a failed pick, so the
        /// user can choose again.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!myMultiSelect)
            {
                // Negative handles mean no data row is focused, for example when nothing is
                // focused or a group row is focused.
                if (stockWriteOffGrid1.GridView.FocusedRowHandle >= 0)
                {
                    DataRow row = stockWriteOffGrid1.GridView.GetDataRow(stockWriteOffGrid1.GridView.FocusedRowHandle);

                    mySelectedDocKeys = new long[1]; ;
                    mySelectedDocKeys[0] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                }
                else
                {
                    AppMessage.ShowMessage(this, Localizer.GetString((Enum) StockWriteOffStringId.ShowMessage_StockWriteOffNotSelected));
                    DialogResult = DialogResult.None;
                    this.textEditKeyWord.Focus();
                }
            }
            else
            {
                // Commits a tick that is still in the cell editor to the table, so the Select
                // below sees it.
                GridViewUtils.UpdateData(stockWriteOffGrid1.GridView);

                // Only rows whose Delete value is true count. Rows with a null Delete value are
                // not picked. Before the first search the column does not exist yet and no row is
                // picked.
                DataRow[] rows = (mySearchDataTable.Columns.IndexOf("Delete") < 0) ? new DataRow[0] : mySearchDataTable.Select("Delete = True");

                if (rows.Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString((Enum)StockWriteOffStringId.ShowMessage_StockWriteOffNotSelected));
                    DialogResult = DialogResult.None;
                }
                else
                {
                    int i = 0;
                    mySelectedDocKeys = new long[rows.Length];
                    // Builds a comma-separated quoted list. For example, rows with DocNo A1 and A2
                    // give 'A1', 'A2'.
                    mySelectedDocNos = "";

                    foreach (DataRow row in rows)
                    {
                        mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                        if (mySelectedDocNos.Length != 0)
                        {
                            mySelectedDocNos += ", ";
                        }
                        mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
                    }
                }

            }
        }

        /// <summary>
        /// Looks up each key through the table's primary key. Keys with no matching row are
        /// skipped, and found rows are marked deleted so the grid stops showing them.
        /// </summary>
        public void DeleteDocKeys(long[] docKeys)
        {
            foreach (long docKey in docKeys)
            {
                DataRow row = mySearchDataTable.Rows.Find(docKey);
                if (row != null)
                    row.Delete();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The grid is unbound while the command fills the table and is bound again in finally,
        /// even on error. A DataAccessException shows a message and returns after finally runs, so
        /// no Delete column is added and the script hook is not called.
        /// </summary>
        private void SearchMaster(SearchCriteria criteria, string columnSQL)
        {
            if (myInSearch)
                return;

            myInSearch = true;
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                GridViewUtils.UpdateData(stockWriteOffGrid1.GridView);
                // Unbinding stops the grid from reacting to each change while the table is being
                // refilled.
                stockWriteOffGrid1.DataSource = null;

                myStockWriteOffCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Delete");
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            finally
            {
                stockWriteOffGrid1.DataSource = mySearchDataTable;
                Cursor.Current = previousCursor;
                myInSearch = false;
            }

            // The tick column is added only in multi-select mode, and only when the fill did not
            // already create it. New rows default to false.
            if (myMultiSelect && mySearchDataTable.Columns.IndexOf("Delete") < 0)
            {
                DataColumn dc = new DataColumn();
                dc.DataType = typeof(Boolean);
                dc.AllowDBNull = true;
                dc.Caption = "Delete";
                dc.ColumnName = "Delete";
                dc.DefaultValue = false;
                mySearchDataTable.Columns.Add(dc);
            }

            FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, mySearchDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// allColumns is true only when called from ReloadAllColumns; the Search button asks for
        /// the grid's normal column set.
        /// </summary>
        private void Search(bool allColumns)
        {
            if (myInSearch)
                return;

            StockWriteOffCriteria criteria = new StockWriteOffCriteria();

            // With MatchAll false, each checked field gets the same keyword. For example, keyword
            // WO-1 with Description and document number checked sets both of those criteria and
            // leaves the date and reference fields unset.
            criteria.MatchAll = false;
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            if (this.checkEditDescription.Checked)
            {
                criteria.Description = this.textEditKeyWord.Text;
            }
            if (this.checkEditSWONo.Checked)
            {
                criteria.DocNo = this.textEditKeyWord.Text;
            }
            if (this.checkEditDocDate.Checked)
            {
                criteria.DocDate = this.textEditKeyWord.Text;
            }
            if (this.checkEditRefDocNo.Checked)
            {
                criteria.RefDocNo = this.textEditKeyWord.Text;
            }

            SearchMaster(criteria, stockWriteOffGrid1.BuildSQLColumns(allColumns));
        }

        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            Search(false);
        }

        /// <summary>
        /// KeepSearchResult is copied into the criteria before the dialog opens and copied back
        /// after OK, so both search paths share one setting. Cancelling the dialog runs no search.
        /// </summary>
        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
                myCriteria = new AdvancedStockWriteOffCriteria(myDBSetting);

            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch formFilter = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (formFilter.ShowDialog(this) == DialogResult.OK)
                {
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    SearchMaster(myCriteria, stockWriteOffGrid1.BuildSQLColumns(false));
                }
            }
        }

        /// <summary>
        /// Restores the default checkbox set: every field except the reference document number.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs e)
        {
            this.textEditKeyWord.Text = string.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditSWONo.Checked = true;
            this.checkEditDocDate.Checked = true;
            this.checkEditRefDocNo.Checked = false;
        }

        /// <summary>
        /// Acts like OK. In single-select mode this returns the row that was double-clicked and
        /// focused.
        /// </summary>
        private void gridViewStockWriteOff_DoubleClick(object sender, EventArgs e)
        {
            this.btnOK.PerformClick();
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            Search(true);
        }

        /// <summary>
        /// An empty BeginUpdate/EndUpdate pair makes the grid redraw each time the form is
        /// activated.
        /// </summary>
        private void FormStockWriteOffSearch_Activated(object sender, EventArgs e)
        {
            stockWriteOffGrid1.GridControl.BeginUpdate();
            stockWriteOffGrid1.GridControl.EndUpdate();
        }

        private void stockWriteOffGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        #region Dispose
        /// <summary>
        /// The checkbox states are saved under the same setting name the constructor loads, before
        /// the components are disposed and whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            
                PersistenceUtil.SaveUserSetting(
                    new StockWriteOffUICriteria()
                    {
                        Description= this.checkEditDescription.Checked,
                        DocNo = this.checkEditSWONo.Checked,
                        DocDate = this.checkEditDocDate.Checked,
                        RefDocNo = this.checkEditRefDocNo.Checked,
                    },
                    "StockWriteOffCmd.setting");

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>
    /// Serializable so it can be stored as a user setting. Each field holds the checked state of
    /// one keyword checkbox.
    /// </summary>
    [Serializable]
    public class StockWriteOffUICriteria
    {
        public bool Description;
        public bool DocNo;
        public bool DocDate;
        public bool RefDocNo;
    }
}
