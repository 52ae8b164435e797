/*
 * Shows a search dialog for stock UOM conversion documents and returns the document keys the user
 * picks. In multi-select mode it also returns their numbers as a quoted, comma-separated list. The
 * constructor restores the checkbox choices from a saved user setting, binds the grid to one
 * DataTable kept for the form's life, and calls a script hook. Each search hands that same table
 * to the command, rebinds it, and calls a second script hook. OK takes the focused row in
 * single-select mode, or the rows whose "Delete" column is true in multi-select mode. Dispose
 * saves the checkbox choices under the same setting name.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.CommonAccounting;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
	public partial class FormStockUOMConversionSearch : DevExpress.XtraEditors.XtraForm
    {        
        StockUOMConversionCommand myStockUOMConversionCmd;
		/// <summary>
		/// The one table bound to the grid; SearchMaster passes it to the command and rebinds it
		/// after every search, and scripts receive it through FormLoadDataEventArgs.
		/// </summary>
		DataTable mySearchDataTable;
        long[] mySelectedDocKeys;
        string mySelectedDocNos;
        /// <summary>
        /// Set while SearchMaster runs so a second search started in the meantime returns at once
        /// instead of running on the same table.
        /// </summary>
        bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and then reused, so later advanced dialogs start
        /// from the previous criteria.
        /// </summary>
        AdvancedStockUOMConversionCriteria myCriteria;
        bool myMultiSelect;
        DBSetting myDBSetting;
        ScriptObject myScriptObject;

        #region Properties
        public DataTable SearchDataTable 
        {
            get { return mySearchDataTable; }
        }
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public FormStockUOMConversionSearch(StockUOMConversionCommand stockUOMConversionCmd, DBSetting dbSetting, string caption, bool multiSelect)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            this.AfterInitializeComponent();

            this.Icon = TelroNex.Application.Icon;
            myInSearch = false;
			mySearchDataTable = new DataTable();
            myStockUOMConversionCmd = stockUOMConversionCmd;
            myDBSetting = dbSetting;
            myMultiSelect = multiSelect;
            // One script object per form; its OnFormInitialize and OnFormLoadData methods are
            // called with event args that expose this form's controls.
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockUOMConversionSearch");

			//restore UI setting
			StockUOMConversionUICriteria uiCriteria = (StockUOMConversionUICriteria)PersistenceUtil.LoadUserSetting("StockUOMConversionCmd.setting");
			// Null when no setting has been saved yet, in which case the checkboxes keep their
			// designer state.
			if (uiCriteria != null)
			{
				this.checkEditDescription.Checked = uiCriteria.Description;
				this.checkEditSUOMNo.Checked = uiCriteria.DocNo;
				this.checkEditDocDate.Checked = uiCriteria.DocDate;                
            }

			//initialize grid
			this.stockUOMConversionGrid1.Initialize(myDBSetting);
			// A double-click on a row acts exactly like pressing OK.
			this.stockUOMConversionGrid1.GridView.DoubleClick += new EventHandler(gridViewStockIssue_DoubleClick);			
			this.Tag = EnterKeyMessageFilter.NoFilter;
            // "Delete" is the tick column name, the same one SearchMaster passes to the command
            // and adds to the table.
            this.ucSearchResult1.Initialize(this.stockUOMConversionGrid1.GridView, "Delete");

			//bind grid
			this.stockUOMConversionGrid1.DataSource = mySearchDataTable;
            this.ucSearchResult1.ShowButtons = myMultiSelect;            
            // A VisibleIndex of -1 hides the tick column in single-select mode; it is also removed
            // from the customization form so the user cannot show it again.
            this.stockUOMConversionGrid1.GridView.Columns.ColumnByName("colTick").VisibleIndex = myMultiSelect ? 0 : -1;
            if (!myMultiSelect)
            {
                this.stockUOMConversionGrid1.GridView.Columns.ColumnByName("colTick").OptionsColumn.ShowInCustomizationForm = false;
            }

            //custom title
            this.Text = caption;

            // Runs last so the script sees the grid already bound and the caption set.
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
            
        	myScriptObject.RunMethod("OnFormInitialize", new Type[] {eventArgs.GetType()}, new object[] {eventArgs});
        }

        #region Properties
        /// <summary>
        /// Get the list of user selected DocumentKey
        /// </summary>
        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }

        public string SelectedDocNos
        {
            get { return mySelectedDocNos; }
        }
        #endregion

        private void FormStockIssueList_Load(object sender, EventArgs e)
        {
            
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!myMultiSelect)
            {
                // A negative handle means no data row is focused, for example an empty grid or a
                // group row.
                if (this.stockUOMConversionGrid1.GridView.FocusedRowHandle >= 0)
                {
                    DataRow row = this.stockUOMConversionGrid1.GridView.GetDataRow(this.stockUOMConversionGrid1.GridView.FocusedRowHandle);
                    // Only the key is set here; SelectedDocNos stays as it was in single-select
                    // mode.
                    mySelectedDocKeys = new long[] { CYDETOR.Data.Convert.ToInt64(row["DocKey"]) };
                }
                else
                {
                    AppMessage.ShowMessage(this, Localizer.GetString((StockUOMConversionStringId.ShowMessage_StockUOMConversionNotSelected)));
                    // btnOK has DialogResult.OK, so it is reset to None to keep the dialog open
                    // after the warning.
                    this.DialogResult = DialogResult.None;
                    textEditKeyWord.Focus();
                }
            }
            else
            {
                // Commits any pending edit in the tick cell so the Select below sees the latest
                // ticks.
                this.stockUOMConversionGrid1.GridView.UpdateData();

                // In multi-select mode the picked rows are the ones whose "Delete" column is true,
                // so the tick column doubles as the selection flag and not as a delete marker.
                // Before the first search the column does not exist yet and no row is picked.
                DataRow[] rows = (mySearchDataTable.Columns.IndexOf("Delete") < 0) ? new DataRow[0] : mySearchDataTable.Select("Delete = True");
                if (rows.Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString((StockUOMConversionStringId.ShowMessage_StockUOMConversionNotSelected)));
                    this.DialogResult = DialogResult.None;
                }
                else
                {
                    int i = 0;
                    mySelectedDocKeys = new long[rows.Length];
                    // With ticked rows whose DocNo values are A1 and B2, the loop builds "'A1',
                    // 'B2'", and the keys array holds their two DocKeys in table order.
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
        /// Rows.Find searches the table's primary key, so the table must have one on the key
        /// column; keys with no matching row are skipped.
        /// </summary>
        public void DeleteDocKeys(long[] docKeys)
        {
            foreach (long docKey in docKeys)
            {
                DataRow r2 = mySearchDataTable.Rows.Find(docKey);
                if (r2 != null)
                {
                    r2.Delete();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SearchMaster(SearchCriteria criteria, string columnSQL)
        {
            if (myInSearch)
            {
            	return;
            }
            // Cleared in the finally block, so an error does not leave later searches blocked.
            myInSearch = true;
            
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
            	stockUOMConversionGrid1.GridView.UpdateData();
                // The grid is detached while the command works on the table, and the finally block
                // always rebinds it, even after an error.
                stockUOMConversionGrid1.DataSource = null;
            	myStockUOMConversionCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Delete");
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                // On a data access error the Delete column step and the script hook are skipped,
                // though the finally block still runs first.
                return;
            }
            finally
            {
            	stockUOMConversionGrid1.DataSource = mySearchDataTable;
                Cursor.Current = current;
                myInSearch = false;
            }

            // add "Delete" column unless it's in the result already
            if (myMultiSelect && mySearchDataTable.Columns.IndexOf("Delete") < 0)
            {
                DataColumn colDelete = new DataColumn();
                colDelete.DataType = typeof(bool);
                colDelete.AllowDBNull = true;
                colDelete.Caption = "Delete";
                colDelete.ColumnName = "Delete";
                colDelete.DefaultValue = false;          
                mySearchDataTable.Columns.Add(colDelete);
            }

            // Called after the Delete column exists, so the script sees the same columns the grid
            // shows.
            FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(this, mySearchDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        private void Search(bool allColumns)
        {
            if (myInSearch)
            {
            	return;
            }
            
            // Each ticked checkbox copies the same keyword into its own field, and MatchAll is
            // false. For example, "KG" with Description and DocNo ticked sets both fields to "KG"
            // and leaves DocDate unset.
            StockUOMConversionCriteria criteria = new StockUOMConversionCriteria();
            
            criteria.MatchAll = false;     
            criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            
            if (this.checkEditDescription.Checked)
            {
                criteria.Description = this.textEditKeyWord.Text;
            }
            if (this.checkEditSUOMNo.Checked)
            {
                criteria.DocNo = this.textEditKeyWord.Text;
            }
            if (this.checkEditDocDate.Checked)
            {
                criteria.DocDate = this.textEditKeyWord.Text;
            }
            
            // allColumns is false for the Search button and true for ReloadAllColumns.
            SearchMaster(criteria, this.stockUOMConversionGrid1.BuildSQLColumns(allColumns));        
        }

        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            Search(false);
        }

        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
			if (myCriteria == null)
			{
				myCriteria = new AdvancedStockUOMConversionCriteria(myDBSetting);
			}

			// KeepSearchResult is copied into the criteria before the dialog opens and copied back
			// after OK, so the two stay in step.
			myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch advancedSearchForm = new FormAdvancedSearch(myCriteria, myDBSetting))
			{
                if (advancedSearchForm.ShowDialog(this) == DialogResult.OK)
				{
					this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
					// A search runs only when the advanced dialog returns OK.
					SearchMaster( myCriteria, this.stockUOMConversionGrid1.BuildSQLColumns(false));
				}
			}
        }

        private void sbtnClear_Click(object sender, EventArgs e)
        {
            textEditKeyWord.Text = string.Empty;
            // Clear ticks all three fields again rather than unticking them.
            checkEditDescription.Checked = true;
            checkEditSUOMNo.Checked = true;
            checkEditDocDate.Checked = true;
        }

        private void gridViewStockIssue_DoubleClick(object sender, EventArgs e)
        {
            btnOK.PerformClick();
        }
        
        private void ReloadAllColumns(object sender, System.EventArgs e)
        {
            Search(true);
        }

        private void FormStockIssueList_Activated(object sender, System.EventArgs e)
        {
            // An empty BeginUpdate and EndUpdate pair makes the grid refresh its display each time
            // the form is activated.
            this.stockUOMConversionGrid1.GridControl.BeginUpdate();
            this.stockUOMConversionGrid1.GridControl.EndUpdate();
        }

        //for Group Panel
        private void stockUOMConversionGrid_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        /// <summary>
        /// The checkbox state is saved before the controls are disposed, under the same name the
        /// constructor loads.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			//save UI 
			StockUOMConversionUICriteria uiCriteria = new StockUOMConversionUICriteria();
			uiCriteria.Description = this.checkEditDescription.Checked;
			uiCriteria.DocNo = this.checkEditSUOMNo.Checked;
			uiCriteria.DocDate = this.checkEditDocDate.Checked;
			PersistenceUtil.SaveUserSetting(uiCriteria, "StockUOMConversionCmd.setting");            
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region FormEvent
        /// <summary>
        /// Base class for the arguments passed to script hooks; it exposes the filter panel, the
        /// button panel, the grid control, the form and its database settings.
        /// </summary>
        public class FormEventArgs
        {
            FormStockUOMConversionSearch myForm;
            
            public FormEventArgs(FormStockUOMConversionSearch form)
            {
                myForm = form;
            }     
            
            public DevExpress.XtraEditors.PanelControl PanelFilter
            {
                get { return myForm.panel1; }
            }
            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get { return myForm.panel3; }
            }
            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.stockUOMConversionGrid1.GridControl; }
            }
            public FormStockUOMConversionSearch Form
            {
                get { return myForm; }
            }
            public DBSetting DBSetting
            {
            	get { return myForm.myDBSetting; }
            }            
        }
        
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockUOMConversionSearch form) : base(form)
            {
                
            }
        } 
    
        /// <summary>
        /// Adds the search result table to what the OnFormLoadData hook receives.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormStockUOMConversionSearch form, DataTable gridDataTable) : base (form)
            {
                myGridDataTable = gridDataTable;
            }

            #region Public Properties
            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
            #endregion
        }
        #endregion        
    }
    
	/// <summary>
	/// The three checkbox choices, stored and restored through PersistenceUtil under
	/// "StockUOMConversionCmd.setting".
	/// </summary>
	[Serializable]
	public class StockUOMConversionUICriteria
	{
		public bool Description;
		public bool DocNo;
		public bool DocDate;		
		
		public StockUOMConversionUICriteria()
		{
		}
	}
}
