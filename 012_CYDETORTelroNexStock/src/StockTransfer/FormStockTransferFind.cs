/*
 * Lets the user search stock transfer documents and act on the ones ticked in the result grid. A
 * keyword is matched against the fields whose check boxes are on, or an advanced criteria dialog
 * is used instead. Either way, SearchMaster fills the shared mySearchDataTable through the command
 * object and makes sure it has a boolean Tick column. Edit, view, delete and master-data editing
 * must call CheckSelection first, because it fills mySelectedDocKeys and mySelectedDocNos from the
 * ticked rows. A script object is called with OnFormInitialize once at construction and with
 * OnFormLoadData after each successful search.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    public partial class FormStockTransferFind : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Argument passed to script hooks; it exposes the filter panel, the button panel, the grid
        /// control, the form itself and its DBSetting, so a script can change the layout or read
        /// data without private access.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// Every property reads through this form reference, so values reflect the form's
            /// current controls rather than a snapshot taken at construction.
            /// </summary>
            private FormStockTransferFind myForm;

            public FormEventArgs( FormStockTransferFind form )
            {
                myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter
            {
                get
                {
                    return myForm.panel1;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get
                {
                    return myForm.panel3;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return myForm.stockTransferGrid.GridControl;
                }
            }

            public FormStockTransferFind Form
            {
                get
                {
                    return myForm;
                }
            }

            public CYDETOR.Data.DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Passed to the OnFormInitialize script hook; it adds nothing to the base, so the script
        /// can tell the two hooks apart by type.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs( FormStockTransferFind form )
                : base( form )
            {
            }
        }

        /// <summary>
        /// Passed to the OnFormLoadData script hook together with the table the search just filled;
        /// that is the same table bound to the grid, not a separate one.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            System.Data.DataTable myGridDataTable;

            public FormLoadDataEventArgs( FormStockTransferFind form, System.Data.DataTable gridDataTable )
                : base( form )
            {
                myGridDataTable = gridDataTable;
            }

            public System.Data.DataTable GridDataTable
            {
                get
                {
                    return myGridDataTable;
                }
            }
        }

        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private StockTransferCommand myStockTransferCmd;
        /// <summary>
        /// One table object, created in the constructor, that every search refills in place; the
        /// grid, the SearchDataTable property and the selection logic all read this same instance.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Filled only by CheckSelection, and read by the edit, view, delete and master-data
        /// handlers right after it succeeds.
        /// </summary>
        private long[] mySelectedDocKeys;
        private string mySelectedDocNos;
        /// <summary>
        /// Re-entry guard: set for the length of a SearchMaster call, so a second search triggered
        /// while one is running (for example by the Enter key or the reload event) returns at once.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and then reused, so the conditions entered in the
        /// dialog are still there the next time it opens.
        /// </summary>
        private AdvancedStockTransferCriteria myCriteria;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        private CYDETOR.Data.DBSetting myDBSetting;

        public DataTable SearchDataTable
        {
            get { return mySearchDataTable; }
        }

        public FormStockTransferFind( StockTransferCommand stockTransferCmd )
        {
            // The controls must exist before anything below touches check boxes or the grid.
            InitializeComponent();
            this.AfterInitializeComponent();

            this.Icon = Application.Icon;
            myInSearch = false;
            mySearchDataTable = new DataTable();
            myStockTransferCmd = stockTransferCmd;

            // The DBSetting comes from the command, so authentication, scripting and the grid all
            // work against the same database as the command.
            myDBSetting = myStockTransferCmd.DBSetting;
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate( myDBSetting );
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject( myDBSetting, "StockTransferFind" );

            // Restores the check box choices that Dispose saves under the same setting name; when
            // nothing was saved, the designer defaults stay.
            StockTransferFindCriteria criteria = (StockTransferFindCriteria)TelroNex.PersistenceUtil.LoadUserSetting( "StockTransferFind.setting" );
            if( criteria != null )
            {
                checkEditDescription.Checked = criteria.Description;
                checkEditSANo.Checked = criteria.DocNo;
                checkEditDocDate.Checked = criteria.DocDate;
                checkEditRefDocNo.Checked = criteria.RefDocNo;
                checkEditUDF.Checked = criteria.UDF;
                checkEditDetailUDF.Checked = criteria.DetailUDF;
            }

            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            // The grid is initialised before it is bound, and the search-result control is pointed
            // at the Tick column that SearchMaster guarantees exists.
            stockTransferGrid.Initialize( myDBSetting );
            stockTransferGrid.DataSource = mySearchDataTable;
            ucSearchResult1.Initialize( stockTransferGrid.GridView, "Tick" );
            ucSearchResult1.ShowButtons = true;
            // Runs last, so the script hook sees a fully built and bound form.
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs( this );
            // Calls the script method by name with the exact argument type, so a script's handler
            // must take a FormInitializeEventArgs parameter to match.
            myScriptObject.RunMethod( "OnFormInitialize", new Type[] { e.GetType() }, new object[] { e } );
        }

        public long[] SelectedDocKeys
        {
            get
            {
                return mySelectedDocKeys;
            }
        }

        public string SelectedDocNos
        {
            get
            {
                return mySelectedDocNos;
            }
        }

        /// <summary>
        /// Runs the actual query. It detaches the grid, lets the command refill the table,
        /// reattaches the grid, adds a Tick column if needed, calls the load-data script hook and
        /// enables the action buttons.
        /// </summary>
        private void SearchMaster( CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL )
        {
            if( myInSearch )
            {
                return;
            }
            myInSearch = true;
            System.Windows.Forms.Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // If a Year or YearMonth column is visible in the grid, the command is told so; those
            // two fields are also left out of the column list by BuildSQLColumns.
            bool inMonthRange = false;

            foreach( DevExpress.XtraGrid.Columns.GridColumn column in stockTransferGrid.GridView.Columns )
            {
                if ( column.FieldName == "Year" || column.FieldName == "YearMonth")
                {
                    if ( column.VisibleIndex > -1 )
                    {
                        inMonthRange = true;
                        break;
                    }
                }
            }

            try
            {
                // Pending cell edits in the grid are committed first, and the grid is unbound so
                // it does not react to each row while the table is refilled.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(stockTransferGrid.GridView);
                stockTransferGrid.DataSource = null;

                myStockTransferCmd.SearchMaster( criteria, columnSQL, mySearchDataTable, "Tick", inMonthRange );
            }
            catch( AppException err )
            {
                AppMessage.ShowErrorMessage( this, err.Message );
                return;
            }
            finally
            {
                // Runs on success and on error alike, so the grid is rebound, the cursor restored
                // and the guard cleared. On an AppException the catch returns after this, so the
                // Tick step, the script hook and the button enabling are skipped.
                stockTransferGrid.DataSource = mySearchDataTable;
                Cursor.Current = currentCursor;
                myInSearch = false;
            }

            // The command may already have supplied Tick; only when it did not is the column added
            // here, with every row set to false.
            if( mySearchDataTable.Columns.IndexOf( "Tick" ) < 0 )
            {
                DataColumn column = new DataColumn();
                column.DataType = typeof( System.Boolean );
                column.DefaultValue = false;
                column.AllowDBNull = true;
                column.Caption = "Tick";
                column.ColumnName = "Tick";
                mySearchDataTable.Columns.Add( column );

                mySearchDataTable.BeginLoadData();
                try
                {
                    foreach( DataRow dataRow in mySearchDataTable.Rows )
                    {
                        dataRow[ "Tick" ] = false;
                    }
                    // After the loop every row would be marked Modified; AcceptChanges returns
                    // them to Unchanged, so only the user's own ticks count as changes.
                    mySearchDataTable.AcceptChanges();
                }
                finally
                {
                    mySearchDataTable.EndLoadData();
                }
            }

            FormLoadDataEventArgs e = new FormLoadDataEventArgs( this, mySearchDataTable );
            myScriptObject.RunMethod( "OnFormLoadData", new Type[] { e.GetType() }, new object[] { e } );

            sbtnEdit.Enabled = true;
            sbtnView.Enabled = true;
            sbtnDelete.Enabled = true;
        }

        /// <summary>
        /// Builds a simple criteria from the single keyword. Each checked field receives the same
        /// text. MatchAll false means the fields are not required to match all at once. With every
        /// box unchecked, no field is set.
        /// </summary>
        private void Search( bool allColumns )
        {
            if( myInSearch )
            {
                return;
            }

            StockTransferCriteria criteria = new StockTransferCriteria();
            criteria.MatchAll = false;
            // Whether earlier results are kept is taken from the search-result control, for both
            // simple and advanced search.
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            if( checkEditDescription.Checked )
            {
                criteria.Description = textEditKeyWord.Text;
            }
            if( checkEditSANo.Checked )
            {
                criteria.DocNo = textEditKeyWord.Text;
            }
            if( checkEditDocDate.Checked )
            {
                criteria.DocDate = textEditKeyWord.Text;
            }
            if( checkEditRefDocNo.Checked )
            {
                criteria.RefDocNo = textEditKeyWord.Text;
            }
            if( checkEditUDF.Checked )
            {
                criteria.UDF = this.textEditKeyWord.Text;
            }
            if ( checkEditDetailUDF.Checked )
            {
                criteria.DetailUDF = this.textEditKeyWord.Text;
            }

            // With allColumns false only visible grid columns are fetched; ReloadAllColumns passes
            // true.
            SearchMaster( criteria, BuildSQLColumns( allColumns ) );

        }

        private void sbtnSearch_Click( object sender, EventArgs e )
        {
            Search( false );
            stockTransferGrid.Focus();
        }

        private void btnAdvSearch_Click( object sender, EventArgs e )
        {
            if( myCriteria == null )
            {
                myCriteria = new AdvancedStockTransferCriteria( myDBSetting );
            }
            // The flag is copied into the criteria before the dialog and back afterwards, so a
            // change made in either place reaches the other.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using( FilterUI.FormAdvancedSearch form = new FilterUI.FormAdvancedSearch( myCriteria, myDBSetting ) )
            {
                if( form.ShowDialog( this ) == DialogResult.OK )
                {
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    // Runs only when the dialog returns OK; cancelling leaves the current results
                    // as they are.
                    SearchMaster( myCriteria, BuildSQLColumns( false ) );
                }
            }
        }

        /// <summary>
        /// Resets the keyword and the first four field choices. The UDF and DetailUDF boxes keep
        /// their current state.
        /// </summary>
        private void sbtnClear_Click( object sender, EventArgs e )
        {
            textEditKeyWord.Text = string.Empty;
            checkEditDescription.Checked = true;
            checkEditSANo.Checked = true;
            checkEditDocDate.Checked = true;
            checkEditRefDocNo.Checked = false;
        }

        /// <summary>
        /// Returns the select list for the master query. It always starts with A.DocKey, then adds
        /// each visible column, or each customization-form column when allColumns is true. Tick,
        /// Year, YearMonth and blank names are skipped. Example: visible DocNo, Tick, DocDate gives
        /// "A.DocKey, A.DocNo, A.DocDate".
        /// </summary>
        private string BuildSQLColumns( bool allColumns )
		{
			string sql = "A.DocKey";
			foreach( DevExpress.XtraGrid.Columns.GridColumn column in stockTransferGrid.GridView.Columns.View.Columns )
			{
				if ( column.VisibleIndex > -1 || (allColumns && column.OptionsColumn.ShowInCustomizationForm) )
				{
					if ( column.FieldName != null && column.FieldName.Length != 0 && column.FieldName != "Tick" && column.FieldName != "Year" && column.FieldName != "YearMonth" )
					{
						sql = sql + ", A." + column.FieldName;
					}
				}
			}
			sql = sql.Trim();
			return sql;
        }

        /// <summary>
        /// Handler for the grid's ReloadAllColumnsEvent: it re-runs the keyword search with every
        /// customizable column, so columns the user reveals later already have data.
        /// </summary>
        private void ReloadAllColumns( object sender, EventArgs e )
        {
            Search( true );
        }

        private void FormStockTransferSearch_Activated( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Commits grid edits, then collects the rows whose Tick is true. If none are ticked, it
        /// shows a message, clears DialogResult so the form stays open, and returns false.
        /// </summary>
        private bool CheckSelection()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(stockTransferGrid.GridView);
            DataRow[] rows = mySearchDataTable.Select( "Tick = True" );
            if( rows.Length == 0 )
            {
                AppMessage.ShowMessage( this, Localizer.GetString( StockTransferStringId.ShowMessage_StockTransferNotSelected ) );
                DialogResult = DialogResult.None;
                return false;
            }
            int i = 0;
            mySelectedDocKeys = new long[ rows.Length ];
            // Doc numbers are quoted and joined for the confirmation messages; two rows with DocNo
            // T1 and T2 give "'T1', 'T2'".
            mySelectedDocNos = "";
            foreach( DataRow dataRow in rows )
            {
                mySelectedDocKeys[ i++ ] = CYDETOR.Data.Convert.ToInt64( dataRow[ "DocKey" ] );
                if( mySelectedDocNos.Length != 0 )
                {
                    mySelectedDocNos += ", ";
                }
                mySelectedDocNos += "'" + dataRow[ "DocNo" ].ToString() + "'";
            }
            return true;
        }

        /// <summary>
        /// Deletes documents one by one, removing each one's row from the result table after it is
        /// deleted. The success message and a true result come only when every key went through. An
        /// error stops the loop, and documents already deleted stay deleted.
        /// </summary>
        private bool Delete( long[] docKeyList )
        {
            bool result = false;
            try
            {
                foreach( long docKey in docKeyList )
                {
                    myStockTransferCmd.Delete( docKey );

                    DataRow row = mySearchDataTable.Rows.Find( docKey );
                    if( row != null )
                        row.Delete();
                }
                result = true;
                AppMessage.ShowMessage( this, Localizer.GetString( StockTransferStringId.ShowMessage_TotalDeleteSuccessfully, docKeyList.Length.ToString() ) );
            }
            catch( System.Data.DBConcurrencyException )
            {
                AppMessage.ShowErrorMessage( this, Localizer.GetString( StockTransferStringId.ErrorMessage_OperationAborted ) );
            }
            catch( AppException err )
            {
                AppMessage.ShowErrorMessage( this, err.Message );
            }
            return result;
        }

        /// <summary>
        /// Opens an entry form for each document. A missing record only shows a message. An
        /// AppException is reported, the loop continues with the next key, and the result becomes
        /// false, so the finder stays open.
        /// </summary>
        private bool Edit( long[] docKeyList )
        {
            bool result = true;
            foreach( long docKey in docKeyList )
            {
                try
                {
                    StockTransfer entity = myStockTransferCmd.Edit( docKey );
                    if( entity == null )
                    {
                        AppMessage.ShowMessage( this, Localizer.GetString( StockTransferStringId.ErrorMessage_RecordDoesNotExist ) );
                    }
                    else
                    {
                        FormStockTransferCmd.StartEntryForm( entity );
                    }
                }
                catch( AppException err )
                {
                    AppMessage.ShowErrorMessage( this, err.Message );
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Same flow as Edit but through the command's View call; the result is true unless at
        /// least one key threw an AppException.
        /// </summary>
        private bool View( long[] docKeyList )
        {
            bool result = true;
            foreach( long docKey in docKeyList )
            {
                StockTransfer entity = null;
                try
                {
                    entity = myStockTransferCmd.View( docKey );
                    if( entity == null )
                    {
                        AppMessage.ShowMessage( this, Localizer.GetString( StockTransferStringId.ErrorMessage_RecordDoesNotExist ) );
                    }
                    else
                    {
                        FormStockTransferCmd.StartEntryForm( entity );
                    }
                }
                catch( AppException err )
                {
                    AppMessage.ShowErrorMessage( this, err.Message );
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// The order is: general edit right, ticked selection, printed-document right, then
        /// confirmation. Any refusal returns without opening anything.
        /// </summary>
        private void sbtnEdit_Click( object sender, EventArgs e )
        {
            if ( !myUserAuthentication.AccessRight.IsAccessible( "STK_XFER_EDIT", this ) )
            {
                return;
            }

            if( !CheckSelection() ) return;

            // For Printed Document Access Right
            if ( TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight )
            {
                // When printed-document rights are on, every selected document printed at least
                // once needs the extra right; a single refusal cancels the whole batch.
                foreach ( long key in mySelectedDocKeys )
                {
                    if ( CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", key) > 0 )
                    {
                        if ( !myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_EDIT", this, Localizer.GetString( BaseStringId.ShowMessage_EditPrintedDocument ) ) )
                        {
                            return;
                        }
                    }
                }
            }                
            // End of Printed Document Access Right

            if( mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage( Localizer.GetString( StockTransferStringId.ConfirmMessage_EditStockTransfer, mySelectedDocNos ) ) )
            {
                return;
            }
            // The finder closes only when no edit raised an error.
            if( Edit( mySelectedDocKeys ) )
            {
                Close();
            }
        }

        private void sbtnView_Click( object sender, EventArgs e )
        {
            if ( !myUserAuthentication.AccessRight.IsAccessible( "STK_XFER_VIEW", this ) )
            {
                return;
            }

            if( !CheckSelection() ) return;

            // As with edit, only a multi-document view asks for confirmation.
            if( mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage( Localizer.GetString( StockTransferStringId.ConfirmMessage_ViewStockTransfer, mySelectedDocNos ) ) )
            {
                return;
            }
            if( View( mySelectedDocKeys ) )
            {
                Close();
            }
        }

        private void sbtnDelete_Click( object sender, EventArgs e )
        {
            if ( !myUserAuthentication.AccessRight.IsAccessible( "STK_XFER_DELETE", this ) )
            {
                return;
            }

            if( !CheckSelection() ) return;

            // For Printed Document Access Right
            if ( TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight )
            {
                foreach ( long key in mySelectedDocKeys )
                {
                    if ( CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", key) > 0 )
                    {
                        if ( !this.myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_DELETE", this, Localizer.GetString( BaseStringId.ShowMessage_DeletePrintedDocument ) ) )
                        {
                            return;
                        }
                    }
                }
            }
            // End of Printed Document Access Right

            if( !AppMessage.ShowConfirmMessage( Localizer.GetString( StockTransferStringId.ConfirmMessage_DeleteFollowingStockTransfer, mySelectedDocNos ) ) )
            {
                return;
            }
            if( Delete( mySelectedDocKeys ) )
            {
                Close();
            }
        }

        private void sbtnClose_Click( object sender, EventArgs e )
        {
            Close();
        }

        /// <summary>
        /// When two or more grid rows are selected, each of them is ticked. A single selected row
        /// is left as it is, and nothing is ever unticked here.
        /// </summary>
        private void gridViewStockTransfer_SelectionChanged( object sender, DevExpress.Data.SelectionChangedEventArgs e )
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            
            int[] rows = gridView.GetSelectedRows();
            if( rows == null || rows.Length == 0 || rows.Length == 1 ) return;
            for( int i = 0; i < rows.Length; i++ )
            {
                gridView.GetDataRow( rows[ i ] )[ "Tick" ] = true;
            }
        }

        /// <summary>
        /// The form sees these keys before its controls because KeyPreview is on. F2 edits, F12
        /// views and F3 jumps to the keyword box. The buttons are pressed only when they are
        /// enabled.
        /// </summary>
        private void FormStockTransferFind_KeyUp( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.F2 )
            {
                if( sbtnEdit.Enabled ) sbtnEdit.PerformClick();
                e.Handled = true;
            }
            else if( e.KeyCode == Keys.F12 )
            {
                if( sbtnView.Enabled ) sbtnView.PerformClick();
                e.Handled = true;
            }
            else if( e.KeyCode == Keys.Delete )
            {
                // Walks up from the focused control; if it sits inside the keyword box, Delete is
                // left for text editing instead of deleting documents.
                Control control = ActiveControl;
                while( control != null && control != textEditKeyWord )
                {
                    control = control.Parent;
                }
                if( control == null )
                {
                    if( sbtnDelete.Enabled ) sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
            else if ( e.KeyCode == Keys.F3 )
            {
                textEditKeyWord.SelectAll();
                textEditKeyWord.Focus();
                e.Handled = true;
            }


        }

        /// <summary>
        /// Checks the access right, takes the ticked documents and loads their info table, then
        /// opens FormEditStockTransferData in a ThreadForm by type name, passing the command and
        /// the table.
        /// </summary>
        private void sbtnEditStockTransferData_Click( object sender, EventArgs e )
        {
            if ( !myUserAuthentication.AccessRight.IsAccessible( "INV_SALES_IV_EDIT_MASTER_DATA", this ) ) return;

            if( !CheckSelection() ) return;
            try
            {
                DataTable dataTable = myStockTransferCmd.GetDocumentInfoTable( mySelectedDocKeys );
                // The constructor is found by the listed argument types, so they must match a
                // FormEditStockTransferData constructor that takes the command type and a
                // DataTable.
                CYDETOR.Application.ThreadForm thread = new CYDETOR.Application.ThreadForm( typeof( FormEditStockTransferData ).AssemblyQualifiedName, new Type[] { myStockTransferCmd.GetType(), dataTable.GetType() }, new object[] { myStockTransferCmd, dataTable } );
                thread.Show();
            }
            catch( AppException err )
            {
                AppMessage.ShowErrorMessage( err.Message);
                return;
            }
        }

        /// <summary>
        /// Group panel text is drawn by a shared helper that receives this form's DBSetting.
        /// </summary>
        private void stockTransferGrid_DrawGroupPanelEvent( object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e )
        {
            TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString( sender, e, myDBSetting );
        }
    }
}
