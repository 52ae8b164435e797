/*
 * Searches AP deposit documents and lets the user edit, view or delete the ones they pick. Keyword
 * or advanced criteria go to the command object's SearchMaster, which refills one DataTable that
 * stays bound to the grid. A local boolean Tick column is added to that table so rows can be
 * checked. CheckSelection turns the ticked rows into DocKeys and DocNos, which the Edit, View and
 * Delete paths use after their access-right checks. The keyword checkbox states are loaded from a
 * per-user setting in the constructor and saved again in Dispose.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
	public class FormAPDepositFind : DevExpress.XtraEditors.XtraForm
	{
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private DevExpress.XtraEditors.SimpleButton sbtnView;  
		private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        /// <summary>
        /// Supplies the DBSetting, the decimal settings and the user's access rights, and runs
        /// every search, edit, view and delete on the form's behalf.
        /// </summary>
        private APDepositCommand myAPDepositCmd;
        private DevExpress.XtraGrid.GridControl gridControlMain;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMain;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorName;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDepositPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colForfeitedAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colForfeitedAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colForfeitedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundName;
        private DevExpress.XtraGrid.Columns.GridColumn colTick;
        private DevExpress.XtraGrid.Columns.GridColumn colToDepositRate;
        private DevExpress.XtraGrid.Columns.GridColumn colToHomeRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferedAmt;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// One instance is created in the constructor and reused for every search. SearchMaster
        /// refills it in place, and the grid is rebound to this same object each time.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Filled by CheckSelection in the order the ticked rows come back; stays null until the
        /// first CheckSelection that finds a ticked row.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// A comma-separated list of quoted DocNos, such as 'A1', 'A2', that is inserted into the
        /// confirmation messages.
        /// </summary>
        private string mySelectedDocNos;
        /// <summary>
        /// Re-entrancy guard: Search and SearchMaster return at once while a search is already
        /// running.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and kept, so the advanced dialog reopens with the
        /// criteria used last time.
        /// </summary>
        private AdvancedAPDepositCriteria myCriteria;
        private DBSetting myDBSetting;
		private Label labelKeyWord;

        /// <summary>
        /// Exposes the same table the grid shows, including the local Tick column once a search has
        /// added it.
        /// </summary>
        public DataTable SearchDataTable
        {
            get 
            {
                return mySearchDataTable;
            }
        }

        /// <summary>
        /// The order matters: controls are built first, then the command's DBSetting is taken,
        /// because InitFormControls and the layout customizer both need it.
        /// </summary>
        public FormAPDepositFind(APDepositCommand APDepositCmd)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
			this.Icon = CYDETOR.TelroNex.Application.Icon;

            myInSearch = false;
            mySearchDataTable = new DataTable();
            myAPDepositCmd = APDepositCmd;
            myDBSetting = myAPDepositCmd.DBSetting;
   
            // When no saved setting exists the load returns null, and the designer's checkbox
            // defaults are kept.
            APDepositFindCriteria lastFindCriteria = (APDepositFindCriteria)PersistenceUtil.LoadUserSetting("APDepositFind.setting");
            if (lastFindCriteria != null)
            {
                checkEditDescription.Checked = lastFindCriteria.Description;
                checkEditDocNo.Checked = lastFindCriteria.DocNo;
                checkEditDocDate.Checked = lastFindCriteria.DocDate;                
            }
            // prevent Enter key close/select default button
            this.Tag = EnterKeyMessageFilter.NoFilter;
            //selection
            ucSearchResult1.Initialize(this.gridViewMain, "Tick");

            // Binds the still-empty table so the grid has a data source before any search is run.
            gridControlMain.DataSource = mySearchDataTable;
            ucSearchResult1.ShowButtons = true;
            InitFormControls();
            // The customizer is not kept in a field. It is handed ReloadAllColumns, which reruns
            // the keyword search with hidden but customizable columns included.
            new CustomizeGridLayout(myDBSetting, Name, gridViewMain, new EventHandler(ReloadAllColumns));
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
        /// Registers the display type of each date, rate and amount field, then lets
        /// FormControlUtil apply them to the form. It then adds grid group summaries: a record
        /// count on DocNo and sums on the five amount columns.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formUtil = new FormControlUtil(myDBSetting);			
			formUtil.AddField("DocDate", "Date");			
			formUtil.AddField("ForfeitedDate", "Date");			
			formUtil.AddField("RefundDate", "Date");			
			formUtil.AddField("ToDepositRate", "CurrencyRate");			
			formUtil.AddField("ToHomeRate", "CurrencyRate");			
			formUtil.AddField("PaymentAmt", "Currency");			
			formUtil.AddField("TransferedAmt", "Currency");			
			formUtil.AddField("ForfeitedAmt", "Currency");			
			formUtil.AddField("RefundAmt", "Currency");			
			formUtil.AddField("Outstanding", "Currency");			
			formUtil.AddField("LastModified", "Date");			
			formUtil.AddField("CreatedTimeStamp", "Date");			
            formUtil.InitControls(this);
            // The group sums share this one currency format string, taken from the command's
            // decimal setting with argument 0.
            string strFormatString = myAPDepositCmd.DecimalSetting.GetCurrencyFormatString(0);
            this.gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localization.Localizer.GetString(GridGroupSummaryItemStringId.TotalRecord, "{0}"));
            this.gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum , "PaymentAmt", null, Localization.Localizer.GetString(GridGroupSummaryItemStringId.Sum, strFormatString)); 
            this.gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "TransferedAmt", null, Localization.Localizer.GetString(GridGroupSummaryItemStringId.Sum_, strFormatString)); 
            this.gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum , "ForfeitedAmt", null, Localization.Localizer.GetString(GridGroupSummaryItemStringId.Sum__, strFormatString)); 
            this.gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum , "RefundAmt", null, Localization.Localizer.GetString(GridGroupSummaryItemStringId.Sum___, strFormatString)); 
            this.gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum , "Outstanding", null, Localization.Localizer.GetString(GridGroupSummaryItemStringId.Sum____, strFormatString)); 
		}

		/// <summary>
		/// Unbinds the grid while the command refills mySearchDataTable, then rebinds it in
		/// finally, so the grid shows the table even when the search throws. On an AppException the
		/// error is shown and the method returns once finally has run, leaving the Tick step and
		/// the button states as they were.
		/// </summary>
		private void SearchMaster(SearchCriteria criteria, string columnSQL)
		{
            if (myInSearch) return;
            myInSearch = true;
            Cursor prevCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
                // GridViewUtils.UpdateData is called on the view before the grid is unbound and
                // the table is refilled.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewMain);
                gridControlMain.DataSource = null;
				myAPDepositCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick");
            }
            catch (AppException error)
			{
				AppMessage.ShowErrorMessage(this, error.Message);
				return;
			}
			finally
			{
				gridControlMain.DataSource = mySearchDataTable;
				Cursor.Current = prevCursor;
                myInSearch = false;
			}

            // The Tick column is added only when the refilled table lacks it. Each row is set to
            // false, and AcceptChanges then marks every row unchanged, so the ticks do not show up
            // as pending changes.
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
            {
                System.Data.DataColumn apDepositField = new DataColumn();
                apDepositField.DataType = typeof(System.Boolean);
                apDepositField.DefaultValue = false;
                apDepositField.AllowDBNull = true;
                apDepositField.Caption = "Tick";
                apDepositField.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(apDepositField);
                mySearchDataTable.BeginLoadData();
                try
                {
                    foreach (DataRow row in mySearchDataTable.Rows)
                    {
                        row["Tick"] = false;
                    }
                    mySearchDataTable.AcceptChanges();
                }
                finally
                {
                    mySearchDataTable.EndLoadData();
                }
            }

            // These buttons are enabled after any search that does not throw, even one that
            // returns no rows. CheckSelection deals with the empty case.
            sbtnEdit.Enabled = true;
            sbtnView.Enabled = true;
            sbtnDelete.Enabled = true;
		}

        /// <summary>
        /// Builds a keyword criteria object, copying the same keyword text into each field whose
        /// checkbox is ticked. allColumns decides whether hidden but customizable columns are also
        /// fetched.
        /// </summary>
        private void Search(bool allColumns)
        {
            if (myInSearch) return;
            APDepositCriteria apDepositCriteria = new APDepositCriteria();
            // The keyword search always sets MatchAll to false.
            apDepositCriteria.MatchAll = false;
            apDepositCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;

                    
                    if (checkEditDescription.Checked)
                    {
                        apDepositCriteria.Description = textEditKeyWord.Text;
                    }
            
                    if (checkEditDocNo.Checked)
                    {
                        apDepositCriteria.DocNo = textEditKeyWord.Text;
                    }
            
                    if (checkEditDocDate.Checked)
                    {
                        apDepositCriteria.DocDate = textEditKeyWord.Text;
                    }
                   
            SearchMaster(apDepositCriteria, BuildSQLColumns(allColumns));
        }

		private void sbtnSearch_Click(object sender, System.EventArgs e)
		{
            // The normal search fetches only the visible grid columns, then moves focus to the
            // grid for keyboard selection.
            Search(false);
			gridControlMain.Focus();
		}

		private void btnAdvSearch_Click(object sender, System.EventArgs e)
		{
			if (myCriteria == null)
			{
                myCriteria = new AdvancedAPDepositCriteria(myDBSetting);
			}

			// KeepSearchResult is copied into the criteria before the dialog opens and copied back
			// to the search-result control only when the user confirms with OK.
			myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

			using (FilterUI.FormAdvancedSearch frmSearch = new FilterUI.FormAdvancedSearch(myCriteria, myDBSetting))
			{
				if (frmSearch.ShowDialog(this) == DialogResult.OK)
				{
					ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
					// Advanced results are also limited to the visible columns.
					SearchMaster(myCriteria, BuildSQLColumns(false));
				}
			}
		}

		/// <summary>
		/// Puts the keyword box and checkboxes back to their defaults: Description and DocNo on,
		/// DocDate off. It does not rerun the search or clear the current results.
		/// </summary>
		private void sbtnClear_Click(object sender, System.EventArgs e)
		{
            textEditKeyWord.Text = string.Empty;
            checkEditDescription.Checked = true;
            checkEditDocNo.Checked = true;
            checkEditDocDate.Checked = false;
        }

        /// <summary>
        /// Builds the SELECT column list. A.DocKey always comes first because CheckSelection and
        /// Delete read DocKey from every row. For example, with DocNo and CreditorCode visible the
        /// result is "A.DocKey, A.DocNo, A.CreditorCode". Tick is skipped because it exists only in
        /// the local table.
        /// </summary>
        private string BuildSQLColumns(bool allColumns)
        {
            string result = "A.DocKey";
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gridViewMain.Columns.View.Columns)
            {
                // A hidden column is included only for an all-columns reload, and then only if it
                // is offered in the customization form.
                if (column.VisibleIndex > -1 || 
                    (allColumns && column.OptionsColumn.ShowInCustomizationForm == true))
                {
                    if (column.FieldName != null && column.FieldName.Length > 0 && column.FieldName != "Tick")
                    {
                        result = result + ", A." + column.FieldName;
                    }
                }
            }
            result = result.Trim();
            return result;
        }

        /// <summary>
        /// Callback from CustomizeGridLayout: fetches every customizable column so newly shown
        /// columns have data.
        /// </summary>
        private void ReloadAllColumns(Object sender, EventArgs e)
        {
            this.Search(true);
        }

        private void FormAPDepositSearch_Activated(object sender, System.EventArgs e)
        {
        }        
		
        /// <summary>
        /// Turns the stored Cancelled flag into display text: "T" becomes "Cancelled", any other
        /// value becomes blank, and null is left untouched.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;
            if (e.Value.ToString() == "T")
                e.Value = "Cancelled";
            else e.Value = "";
        }

        /// <summary>
        /// Collects every row with Tick set to true. If none is ticked, it shows a message, sets
        /// DialogResult to None so the form stays open, and returns false. For example, ticked rows
        /// (DocKey 5, DocNo A1) and (DocKey 9, DocNo A2) give keys [5, 9] and the names 'A1', 'A2'.
        /// </summary>
        private bool CheckSelection()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewMain);
            DataRow[] selectedRows = mySearchDataTable.Select("Tick = True");
            if (selectedRows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localization.Localizer.GetString(ARAPStringId.ShowMsg_NoAPDepositRecordSelected));
                DialogResult = DialogResult.None;
                return false;
            }

            int i = 0;
            // Both fields are rebuilt from scratch on each call, so keys left over from an earlier
            // selection do not carry into a new action.
            mySelectedDocKeys = new long[selectedRows.Length];
            mySelectedDocNos = "";

            foreach (DataRow rowToBeDeleted in selectedRows)
            {
                mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(rowToBeDeleted["DocKey"]);
                if (mySelectedDocNos.Length != 0)
                    mySelectedDocNos += ", ";
                mySelectedDocNos += "'" + rowToBeDeleted["DocNo"].ToString() + "'";
            }
            return true;
        }

        /// <summary>
        /// Deletes each key through the command, then removes the matching local row through the
        /// table's primary-key lookup. An exception stops the loop part-way: keys handled before it
        /// stay deleted, no success message appears, and false keeps the form open.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool result = false;
            try
            {
                foreach (long docKey in docKeyList)
                {
                    myAPDepositCmd.Delete(docKey);

                    DataRow rowToDelete = mySearchDataTable.Rows.Find(docKey);
                    if (rowToDelete != null)
                    {
                        rowToDelete.Delete();
                    }
                }
				result = true;
                // The reported count is the length of the key list, which is reached only after
                // every key in it was deleted.
                AppMessage.ShowMessage(this, Localization.Localizer.GetString(ARAPStringId.ShowMsg_TotalRecordSuccessfullyDeleted, docKeyList.Length.ToString()));
            }
            catch (System.Data.DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ARAPStringId.ErrorMsg_OperationAbortedCauseRecordDeleted));
            }
            catch (AppException error)
            {
                AppMessage.ShowErrorMessage(this, error.Message);
            }
			return result;
        }

        /// <summary>
        /// Opens one entry form for each key. A missing record only shows a message and is skipped.
        /// An AppException on one key is reported and the loop goes on, but the method then returns
        /// false so the form stays open.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool result = true;
            foreach (long docKey in docKeyList)
            {
                try
                {
                    APDeposit entity = myAPDepositCmd.Edit(docKey);
                    if (entity == null)
                    {
                        AppMessage.ShowMessage(this, Localization.Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                        continue;
                    }

                    FormAPDepositCmd.StartEntryForm(entity, myDBSetting);
                }
                catch (AppException error)
                {
                    AppMessage.ShowErrorMessage(this, error.Message);
                    result = false;
                }
            }
			return result;
        }

        /// <summary>
        /// Same loop as Edit, but loads each document through the command's View call before
        /// opening its entry form.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool result = true;
            foreach (long docKey in docKeyList)
            {
                try
                {
                    APDeposit entity = myAPDepositCmd.View(docKey);
                    if (entity == null)
                    {
                        AppMessage.ShowMessage(this, Localization.Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                        continue;
                    }

                    FormAPDepositCmd.StartEntryForm(entity, myDBSetting);
                }
                catch (AppException error)
                {
                    AppMessage.ShowErrorMessage(this, error.Message);
                    result = false;
                }
            }
			return result;
        }

        /// <summary>
        /// The steps run in this order: edit access right, selection, the printed-document check, a
        /// confirmation when more than one document is picked, and finally Edit, which closes the
        /// form only if every document opened without error.
        /// </summary>
        private void sbtnEdit_Click(object sender, System.EventArgs e)
        {
            if (!myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_EDIT", this))
            {
                return;
            }
            if (!CheckSelection()) return;

            // When this option is on, each selected document that has been printed at least once
            // needs the printed-edit right. The && means documents never printed skip that right
            // check, and any single denial cancels the whole edit.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    if ((CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", docKey) > 0) && (!myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_EDIT", this, Localization.Localizer.GetString(BaseStringId.BaseMsg_EditPrintedDocAccessDenied))))
                    {
                        return;
                    }
                }
            }

            // Selecting a single document skips the confirmation.
            if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_EditFollowingAPDeposit, mySelectedDocNos)))
            {
                return;
            }

            if (Edit(mySelectedDocKeys))
                this.Close();
        }

        private void sbtnView_Click(object sender, System.EventArgs e)
        {
            if (!myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_VIEW", this))
            {
                return;
            }

            if (!CheckSelection()) return;

            if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ViewFollowingAPDeposit, mySelectedDocNos)))
            {
                return;
            }
            if (View(mySelectedDocKeys))
                this.Close();
        }

		/// <summary>
		/// Follows the same steps as Edit, with the delete rights. Unlike Edit and View, it asks
		/// for confirmation even when only one document is selected.
		/// </summary>
		private void sbtnDelete_Click(object sender, System.EventArgs e)
		{
            if (!myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_DELETE", this))
            {
                return;
            }
            if (!CheckSelection()) return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    if ((CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", docKey) > 0) && (!myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_DELETE", this, Localization.Localizer.GetString(BaseStringId.BaseMsg_DeletePrintedDocAccessDenied))))
                    {
                        return;
                    }
                }
            }

            if (!AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteFollowingAPDeposit, mySelectedDocNos)))
            {
                return;
            }
            if (Delete(mySelectedDocKeys))
                this.Close();
		}

		private void sbtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// When several grid rows are selected, every one of them gets ticked. A single selection
        /// leaves the ticks as they are, and this handler never clears a tick.
        /// </summary>
        private void gridViewAPDeposit_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            int[] selectedRows = view.GetSelectedRows();
            if ((selectedRows == null) || (selectedRows.Length == 1)) return;
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow dataRow = view.GetDataRow(selectedRows[i]);
                if (dataRow != null)
                    dataRow["Tick"] = true;
            }
        }

        /// <summary>
        /// Keyboard shortcuts: F2 edits, F12 views, Delete deletes and F3 jumps to the keyword box.
        /// Each shortcut acts only when its button is enabled, so the same guards apply as for a
        /// click.
        /// </summary>
        private void FormAPDepositFind_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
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
                // if textbox, do default textbox delete operation
                Control ctrl = this.ActiveControl;
                // Walks up the parent chain from the active control, because focus can sit on an
                // inner control of the keyword editor rather than the editor itself.
                while (ctrl != null)
                {
                    if (ctrl == textEditKeyWord)
                        break;
                    ctrl = ctrl.Parent;
                }
                // ctrl is null only when focus is outside the keyword box. In that case Delete
                // means deleting records, and inside the box it is left to the text editing.
                if (ctrl == null)
                {
                    if (sbtnDelete.Enabled)
                        sbtnDelete.PerformClick();
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                textEditKeyWord.SelectAll();  
                textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        private void gridViewMain_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // The group panel is drawn by a shared helper using this form's DBSetting.
            CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }
        
        /// <summary>
        /// The checkbox states are read and saved before base.Dispose runs, while the controls can
        /// still be read. This happens on every call, whatever the value of disposing.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            APDepositFindCriteria lastFindCriteria;
            lastFindCriteria = new APDepositFindCriteria();
            lastFindCriteria.Description = this.checkEditDescription.Checked;
            lastFindCriteria.DocNo = this.checkEditDocNo.Checked;
            lastFindCriteria.DocDate = this.checkEditDocDate.Checked;           
            
            PersistenceUtil.SaveUserSetting(lastFindCriteria, "APDepositFind.setting");
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

    	/// <summary>
    	/// Designer layout. Search is the AcceptButton and Close is the CancelButton, and
    	/// KeyPreview lets the form's KeyUp handler see keys before the focused control. Tick is
    	/// the one data column left editable, so rows can be checked in the grid.
    	/// </summary>
    	private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPDepositFind));
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
			this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
			this.labelKeyWord = new System.Windows.Forms.Label();
			this.panel3 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
			this.gridControlMain = new DevExpress.XtraGrid.GridControl();
			this.gridViewMain = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreditorName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDepositPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToDepositRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToHomeRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransferedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colForfeitedDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colForfeitedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colForfeitedAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefundDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefundDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefundName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefundAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEditDelete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.btnAdvSearch);
			this.panel1.Controls.Add(this.sbtnClear);
			this.panel1.Controls.Add(this.sbtnSearch);
			this.panel1.Controls.Add(this.textEditKeyWord);
			this.panel1.Controls.Add(this.labelKeyWord);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkEditDocNo);
			this.groupBox1.Controls.Add(this.checkEditDescription);
			this.groupBox1.Controls.Add(this.checkEditDocDate);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditDocNo
			// 
			resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
			this.checkEditDocNo.Name = "checkEditDocNo";
			this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
			// 
			// checkEditDescription
			// 
			resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
			this.checkEditDescription.Name = "checkEditDescription";
			this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
			// 
			// checkEditDocDate
			// 
			resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
			this.checkEditDocDate.Name = "checkEditDocDate";
			this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
			// 
			// btnAdvSearch
			// 
			resources.ApplyResources(this.btnAdvSearch, "btnAdvSearch");
			this.btnAdvSearch.Name = "btnAdvSearch";
			this.btnAdvSearch.Click += new System.EventHandler(this.btnAdvSearch_Click);
			// 
			// sbtnClear
			// 
			resources.ApplyResources(this.sbtnClear, "sbtnClear");
			this.sbtnClear.Name = "sbtnClear";
			this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
			// 
			// sbtnSearch
			// 
			resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
			this.sbtnSearch.Name = "sbtnSearch";
			this.sbtnSearch.Click += new System.EventHandler(this.sbtnSearch_Click);
			// 
			// textEditKeyWord
			// 
			resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
			this.textEditKeyWord.Name = "textEditKeyWord";
			// 
			// labelKeyWord
			// 
			resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
			this.labelKeyWord.Name = "labelKeyWord";
			// 
			// panel3
			// 
			this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel3.Controls.Add(this.sbtnView);
			this.panel3.Controls.Add(this.sbtnEdit);
			this.panel3.Controls.Add(this.sbtnClose);
			this.panel3.Controls.Add(this.sbtnDelete);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// sbtnView
			// 
			resources.ApplyResources(this.sbtnView, "sbtnView");
			this.sbtnView.Name = "sbtnView";
			this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
			// 
			// sbtnEdit
			// 
			resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
			this.sbtnEdit.Name = "sbtnEdit";
			this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
			// 
			// sbtnClose
			// 
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
			// 
			// sbtnDelete
			// 
			resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
			this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
			this.sbtnDelete.Appearance.Options.UseForeColor = true;
			this.sbtnDelete.Name = "sbtnDelete";
			this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
			// 
			// ucSearchResult1
			// 
			this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
			this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
			this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
			this.ucSearchResult1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
			this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.ucSearchResult1.Name = "ucSearchResult1";
			// 
			// gridControlMain
			// 
			resources.ApplyResources(this.gridControlMain, "gridControlMain");
			this.gridControlMain.EmbeddedNavigator.Buttons.Append.Enabled = false;
			this.gridControlMain.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControlMain.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this.gridControlMain.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControlMain.EmbeddedNavigator.Buttons.Edit.Enabled = false;
			this.gridControlMain.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControlMain.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
			this.gridControlMain.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControlMain.EmbeddedNavigator.Buttons.Remove.Enabled = false;
			this.gridControlMain.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControlMain.MainView = this.gridViewMain;
			this.gridControlMain.Name = "gridControlMain";
			this.gridControlMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditDelete,
            this.repositoryItemTextEdit1});
			this.gridControlMain.UseEmbeddedNavigator = true;
			this.gridControlMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMain});
			// 
			// gridViewMain
			// 
			this.gridViewMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colDocNo,
            this.colCreditorCode,
            this.colCreditorName,
            this.colInvAddr1,
            this.colInvAddr2,
            this.colInvAddr3,
            this.colInvAddr4,
            this.colPhone1,
            this.colFax1,
            this.colAttention,
            this.colDocDate,
            this.colDescription,
            this.colProjNo,
            this.colDeptNo,
            this.colDepositPaymentMethod,
            this.colCurrencyCode,
            this.colToDepositRate,
            this.colToHomeRate,
            this.colPaymentAmt,
            this.colTransferedAmt,
            this.colForfeitedDate,
            this.colForfeitedAmt,
            this.colForfeitedAccNo,
            this.colRefundDate,
            this.colRefundDocNo,
            this.colRefundName,
            this.colRefundAmt,
            this.colCancelled,
            this.colOutstanding,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID});
			this.gridViewMain.GridControl = this.gridControlMain;
			resources.ApplyResources(this.gridViewMain, "gridViewMain");
			this.gridViewMain.Name = "gridViewMain";
			this.gridViewMain.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridViewMain.OptionsView.ShowFooter = true;
			this.gridViewMain.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewMain_CustomDrawGroupPanel);
			// 
			// colTick
			// 
			resources.ApplyResources(this.colTick, "colTick");
			this.colTick.FieldName = "Tick";
			this.colTick.Name = "colTick";
			// 
			// colDocNo
			// 
			resources.ApplyResources(this.colDocNo, "colDocNo");
			this.colDocNo.FieldName = "DocNo";
			this.colDocNo.Name = "colDocNo";
			this.colDocNo.OptionsColumn.AllowEdit = false;
			// 
			// colCreditorCode
			// 
			resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
			this.colCreditorCode.FieldName = "CreditorCode";
			this.colCreditorCode.Name = "colCreditorCode";
			this.colCreditorCode.OptionsColumn.AllowEdit = false;
			// 
			// colCreditorName
			// 
			resources.ApplyResources(this.colCreditorName, "colCreditorName");
			this.colCreditorName.FieldName = "CreditorName";
			this.colCreditorName.Name = "colCreditorName";
			this.colCreditorName.OptionsColumn.AllowEdit = false;
			// 
			// colInvAddr1
			// 
			resources.ApplyResources(this.colInvAddr1, "colInvAddr1");
			this.colInvAddr1.FieldName = "InvAddr1";
			this.colInvAddr1.Name = "colInvAddr1";
			this.colInvAddr1.OptionsColumn.AllowEdit = false;
			// 
			// colInvAddr2
			// 
			resources.ApplyResources(this.colInvAddr2, "colInvAddr2");
			this.colInvAddr2.FieldName = "InvAddr2";
			this.colInvAddr2.Name = "colInvAddr2";
			this.colInvAddr2.OptionsColumn.AllowEdit = false;
			// 
			// colInvAddr3
			// 
			resources.ApplyResources(this.colInvAddr3, "colInvAddr3");
			this.colInvAddr3.FieldName = "InvAddr3";
			this.colInvAddr3.Name = "colInvAddr3";
			this.colInvAddr3.OptionsColumn.AllowEdit = false;
			// 
			// colInvAddr4
			// 
			resources.ApplyResources(this.colInvAddr4, "colInvAddr4");
			this.colInvAddr4.FieldName = "InvAddr4";
			this.colInvAddr4.Name = "colInvAddr4";
			this.colInvAddr4.OptionsColumn.AllowEdit = false;
			// 
			// colPhone1
			// 
			resources.ApplyResources(this.colPhone1, "colPhone1");
			this.colPhone1.FieldName = "Phone1";
			this.colPhone1.Name = "colPhone1";
			this.colPhone1.OptionsColumn.AllowEdit = false;
			// 
			// colFax1
			// 
			resources.ApplyResources(this.colFax1, "colFax1");
			this.colFax1.FieldName = "Fax1";
			this.colFax1.Name = "colFax1";
			this.colFax1.OptionsColumn.AllowEdit = false;
			// 
			// colAttention
			// 
			resources.ApplyResources(this.colAttention, "colAttention");
			this.colAttention.FieldName = "Attention";
			this.colAttention.Name = "colAttention";
			this.colAttention.OptionsColumn.AllowEdit = false;
			// 
			// colDocDate
			// 
			resources.ApplyResources(this.colDocDate, "colDocDate");
			this.colDocDate.FieldName = "DocDate";
			this.colDocDate.Name = "colDocDate";
			this.colDocDate.OptionsColumn.AllowEdit = false;
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowEdit = false;
			// 
			// colProjNo
			// 
			resources.ApplyResources(this.colProjNo, "colProjNo");
			this.colProjNo.FieldName = "ProjNo";
			this.colProjNo.Name = "colProjNo";
			this.colProjNo.OptionsColumn.AllowEdit = false;
			// 
			// colDeptNo
			// 
			resources.ApplyResources(this.colDeptNo, "colDeptNo");
			this.colDeptNo.FieldName = "DeptNo";
			this.colDeptNo.Name = "colDeptNo";
			this.colDeptNo.OptionsColumn.AllowEdit = false;
			// 
			// colDepositPaymentMethod
			// 
			resources.ApplyResources(this.colDepositPaymentMethod, "colDepositPaymentMethod");
			this.colDepositPaymentMethod.FieldName = "DepositPaymentMethod";
			this.colDepositPaymentMethod.Name = "colDepositPaymentMethod";
			this.colDepositPaymentMethod.OptionsColumn.AllowEdit = false;
			// 
			// colCurrencyCode
			// 
			resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
			this.colCurrencyCode.FieldName = "CurrencyCode";
			this.colCurrencyCode.Name = "colCurrencyCode";
			this.colCurrencyCode.OptionsColumn.AllowEdit = false;
			// 
			// colToDepositRate
			// 
			resources.ApplyResources(this.colToDepositRate, "colToDepositRate");
			this.colToDepositRate.FieldName = "ToDepositRate";
			this.colToDepositRate.Name = "colToDepositRate";
			this.colToDepositRate.OptionsColumn.AllowEdit = false;
			// 
			// colToHomeRate
			// 
			resources.ApplyResources(this.colToHomeRate, "colToHomeRate");
			this.colToHomeRate.FieldName = "ToHomeRate";
			this.colToHomeRate.Name = "colToHomeRate";
			this.colToHomeRate.OptionsColumn.AllowEdit = false;
			// 
			// colPaymentAmt
			// 
			resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
			this.colPaymentAmt.FieldName = "PaymentAmt";
			this.colPaymentAmt.Name = "colPaymentAmt";
			this.colPaymentAmt.OptionsColumn.AllowEdit = false;
			this.colPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPaymentAmt.Summary"))))});
			// 
			// colTransferedAmt
			// 
			resources.ApplyResources(this.colTransferedAmt, "colTransferedAmt");
			this.colTransferedAmt.FieldName = "TransferedAmt";
			this.colTransferedAmt.Name = "colTransferedAmt";
			this.colTransferedAmt.OptionsColumn.AllowEdit = false;
			// 
			// colForfeitedDate
			// 
			resources.ApplyResources(this.colForfeitedDate, "colForfeitedDate");
			this.colForfeitedDate.FieldName = "ForfeitedDate";
			this.colForfeitedDate.Name = "colForfeitedDate";
			this.colForfeitedDate.OptionsColumn.AllowEdit = false;
			// 
			// colForfeitedAmt
			// 
			resources.ApplyResources(this.colForfeitedAmt, "colForfeitedAmt");
			this.colForfeitedAmt.FieldName = "ForfeitedAmt";
			this.colForfeitedAmt.Name = "colForfeitedAmt";
			this.colForfeitedAmt.OptionsColumn.AllowEdit = false;
			// 
			// colForfeitedAccNo
			// 
			resources.ApplyResources(this.colForfeitedAccNo, "colForfeitedAccNo");
			this.colForfeitedAccNo.FieldName = "ForfeitedAccNo";
			this.colForfeitedAccNo.Name = "colForfeitedAccNo";
			this.colForfeitedAccNo.OptionsColumn.AllowEdit = false;
			// 
			// colRefundDate
			// 
			resources.ApplyResources(this.colRefundDate, "colRefundDate");
			this.colRefundDate.FieldName = "RefundDate";
			this.colRefundDate.Name = "colRefundDate";
			this.colRefundDate.OptionsColumn.AllowEdit = false;
			// 
			// colRefundDocNo
			// 
			resources.ApplyResources(this.colRefundDocNo, "colRefundDocNo");
			this.colRefundDocNo.FieldName = "RefundDocNo";
			this.colRefundDocNo.Name = "colRefundDocNo";
			this.colRefundDocNo.OptionsColumn.AllowEdit = false;
			// 
			// colRefundName
			// 
			resources.ApplyResources(this.colRefundName, "colRefundName");
			this.colRefundName.FieldName = "RefundName";
			this.colRefundName.Name = "colRefundName";
			this.colRefundName.OptionsColumn.AllowEdit = false;
			// 
			// colRefundAmt
			// 
			resources.ApplyResources(this.colRefundAmt, "colRefundAmt");
			this.colRefundAmt.FieldName = "RefundAmt";
			this.colRefundAmt.Name = "colRefundAmt";
			this.colRefundAmt.OptionsColumn.AllowEdit = false;
			// 
			// colCancelled
			// 
			resources.ApplyResources(this.colCancelled, "colCancelled");
			this.colCancelled.ColumnEdit = this.repositoryItemTextEdit1;
			this.colCancelled.FieldName = "Cancelled";
			this.colCancelled.Name = "colCancelled";
			this.colCancelled.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemTextEdit1
			// 
			resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// colOutstanding
			// 
			resources.ApplyResources(this.colOutstanding, "colOutstanding");
			this.colOutstanding.FieldName = "Outstanding";
			this.colOutstanding.Name = "colOutstanding";
			// 
			// colLastModified
			// 
			resources.ApplyResources(this.colLastModified, "colLastModified");
			this.colLastModified.FieldName = "LastModified";
			this.colLastModified.Name = "colLastModified";
			// 
			// colLastModifiedUserID
			// 
			resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
			this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
			this.colLastModifiedUserID.Name = "colLastModifiedUserID";
			// 
			// colCreatedTimeStamp
			// 
			resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
			this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
			this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
			// 
			// colCreatedUserID
			// 
			resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
			this.colCreatedUserID.FieldName = "CreatedUserID";
			this.colCreatedUserID.Name = "colCreatedUserID";
			// 
			// repositoryItemCheckEditDelete
			// 
			resources.ApplyResources(this.repositoryItemCheckEditDelete, "repositoryItemCheckEditDelete");
			this.repositoryItemCheckEditDelete.Name = "repositoryItemCheckEditDelete";
			// 
			// FormAPDepositFind
			// 
			this.AcceptButton = this.sbtnSearch;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.gridControlMain);
			this.Controls.Add(this.ucSearchResult1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.KeyPreview = true;
			this.Name = "FormAPDepositFind";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.FormAPDepositSearch_Activated);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormAPDepositFind_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
			this.ResumeLayout(false);
		}
    }
}
