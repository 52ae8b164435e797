/*
 * Lets the user find cash book records, either by one keyword matched against the fields ticked in
 * the check boxes or through an advanced criteria dialog, and then edit, view or delete the rows
 * ticked in the grid. Every search refills the same DataTable in place, and that table stays bound
 * to the grid. CheckSelection turns the ticked rows into mySelectedDocKeys and mySelectedDocNos,
 * which the edit, view and delete handlers then use after their access-right checks. The check box
 * choices are read from a user setting file in the constructor and written back to it in Dispose.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Controller;

#endregion

namespace CYDETOR.TelroNex.GL.CashBook
{
	/// <summary>
	/// Summary description for FormCashBookFind.
	/// </summary>
	public class FormCashBookFind : DevExpress.XtraEditors.XtraForm
	{
		#region Private Members...
		/// <summary>
		/// Command object passed to the constructor; it supplies the DBSetting and does the
		/// searching, loading, editing and deleting of cash book records.
		/// </summary>
		CashBookCommand myCashBookCmd;
		/// <summary>
		/// Created once in the constructor and filled in place by each search, so the grid binding
		/// and SearchDataTable always point at the same object.
		/// </summary>
		DataTable mySearchDataTable;
		/// <summary>
		/// Set by CheckSelection from the ticked rows; the delete handler may replace it with a
		/// shorter list.
		/// </summary>
		long[] mySelectedDocKeys;
		/// <summary>
		/// Doc numbers of the selection joined for confirmation messages, e.g. "'A1', 'A2'" as
		/// built by CheckSelection.
		/// </summary>
		string mySelectedDocNos;
		/// <summary>
		/// Re-entry guard shared by Search, SearchMaster and AdvancedSearch; a search started while
		/// one is running returns at once.
		/// </summary>
		bool myInSearch;
		/// <summary>
		/// Created on the first advanced search and then kept, so the dialog reopens with the
		/// values last used.
		/// </summary>
		AdvancedCashBookCriteria myCriteria;
        DBSetting myDBSetting;

        private int myColCurrencyCodeVisibleIndex;
        private int myColCurrencyRateVisibleIndex;
        private int myColLocalNetTotalVisibleIndex;

        private string myTaxTypeDisplayName;

        /// <summary>
        /// Used for the GL_CB_* access right checks that the edit, view and delete handlers run
        /// before they act.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
		#endregion
		#region Constructor...
		/// <summary>
		/// The grid must be initialised with the DBSetting before the empty table is bound to it.
		/// Saved check box states are applied after InitializeComponent has set the designer
		/// defaults.
		/// </summary>
		public FormCashBookFind(CashBookCommand CashBookCmd)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

			myInSearch = false;
			mySearchDataTable = new DataTable();
            myCashBookCmd = CashBookCmd;
            myDBSetting = myCashBookCmd.DBSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            cashBookGrid1.Initialize(myDBSetting);
            
            // When the load returns null the check boxes keep the values set by
            // InitializeComponent.
            CashBookFindCriteria criteria = (CashBookFindCriteria)PersistenceUtil.LoadUserSetting("CashBookFind.setting");
            if (criteria != null)
            {
                checkEditDescription.Checked = criteria.Description;
                checkEditCBNo.Checked = criteria.DocNo;
                checkEditDocDate.Checked = criteria.DocDate;
                chkedtPaymentMethod.Checked = criteria.PaymentMethod;
                chkedtPaymentBy.Checked = criteria.PaymentBy;
                chkedtChequeNo.Checked = criteria.ChequeNo;
                checkEditUDF.Checked = criteria.UDF;
                checkEditDetailUDF.Checked = criteria.DetailUDF;
            }

			this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            // The result control works on the grid view and uses "Tick" as the name of the
            // selection column.
            ucSearchResult1.Initialize(this.cashBookGrid1.GridView, "Tick");

			cashBookGrid1.DataSource = mySearchDataTable;

			ucSearchResult1.ShowButtons = true;
		}
		#endregion
		#region Public Properties...
		/// <summary>
		/// SelectedDocKeys stays null until CheckSelection succeeds at least once.
		/// </summary>
		public DataTable SearchDataTable { get {return mySearchDataTable;} }
		public long[] SelectedDocKeys { get {return mySelectedDocKeys;} }
		public string SelectedDocNos { get { return mySelectedDocNos; } }
		#endregion
		#region Private Methods...
		/// <summary>
		/// The grid is unbound during the fill and rebound in finally, so the grid is bound to the
		/// table again even when the fill throws. An AppException shows its message and returns
		/// after the finally block, which skips the Tick column setup and button enabling. Any
		/// other exception propagates once the finally block has run.
		/// </summary>
		private void SearchMaster(CashBookCriteria criteria, string columnSQL)
		{
			if (myInSearch)
				return;
			myInSearch = true;
			Cursor prevCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Called while the grid is still bound, so it runs before the data source is
				// cleared and the rows are replaced.
				GridViewUtils.UpdateData(cashBookGrid1.GridView);
            
				cashBookGrid1.DataSource = null;
				myCashBookCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Tick", false);
			}
			catch (CYDETOR.Application.AppException exc)
			{
				AppMessage.ShowErrorMessage(this, exc.Message);
				return;
			}
			finally
			{
				cashBookGrid1.DataSource = mySearchDataTable;
				Cursor.Current = prevCursor;
				myInSearch = false;
			}
            // The Tick column is added only when the fill did not create it. Each row is set to
            // false and AcceptChanges is called, so these values do not leave the rows marked as
            // modified. BeginLoadData suspends notifications and constraint checks while the loop
            // runs.
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
            {
                DataColumn tickColumn = new DataColumn();
                tickColumn.DataType = typeof(System.Boolean);
                tickColumn.DefaultValue = false;
                tickColumn.AllowDBNull = true;
                tickColumn.Caption = "Tick";
                tickColumn.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(tickColumn);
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
            // The edit, view and delete buttons are enabled only after a search completes without
            // an AppException.
            sbtnEdit.Enabled = true;
            sbtnView.Enabled = true;
            sbtnDelete.Enabled = true;
        }
        /// <summary>
        /// Same sequence as SearchMaster, but it fills the table through the command's
        /// AdvancedSearch call, using the criteria built in the advanced search dialog.
        /// </summary>
        private void AdvancedSearch(AdvancedCashBookCriteria criteria, string columnSQL)
        {
            if (myInSearch)
                return;
            myInSearch = true;
            Cursor prevCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                GridViewUtils.UpdateData(cashBookGrid1.GridView);

                cashBookGrid1.DataSource = null;
                myCashBookCmd.AdvancedSearch(criteria, columnSQL, mySearchDataTable, "Tick");
            }
            catch (CYDETOR.Application.AppException exc)
            {
                AppMessage.ShowErrorMessage(this, exc.Message);
                return;
            }
            finally
            {
                cashBookGrid1.DataSource = mySearchDataTable;
                Cursor.Current = prevCursor;
                myInSearch = false;
            }
            if (mySearchDataTable.Columns.IndexOf("Tick") < 0)
            {
                DataColumn tickColumn = new DataColumn();
                tickColumn.DataType = typeof(System.Boolean);
                tickColumn.DefaultValue = false;
                tickColumn.AllowDBNull = true;
                tickColumn.Caption = "Tick";
                tickColumn.ColumnName = "Tick";
                mySearchDataTable.Columns.Add(tickColumn);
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
            sbtnEdit.Enabled = true;
            sbtnView.Enabled = true;
            sbtnDelete.Enabled = true;
        }
		/// <summary>
		/// Copies the same keyword text into every field whose check box is ticked. MatchAll is
		/// false, so the criteria does not require every field to match. The guard is checked here
		/// too, so no criteria is built while a search is running.
		/// </summary>
		private void Search(bool allColumns)
		{
			if (myInSearch)
				return;

			CashBookCriteria criteria = new CashBookCriteria();
			criteria.MatchAll = false;
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            if (checkEditDescription.Checked)
            {
                // The Description box fills both DealWith and Description with the keyword.
                criteria.DealWith = textEditKeyWord.Text;
                criteria.Description = textEditKeyWord.Text;
            }

            if (checkEditCBNo.Checked)
            {
                // DocNo and DocNo2 both receive the keyword.
                criteria.DocNo = textEditKeyWord.Text;
                criteria.DocNo2 = textEditKeyWord.Text;
            }
            
			if (checkEditDocDate.Checked)
            {
                criteria.DocDate = textEditKeyWord.Text;
            }

			if (chkedtPaymentMethod.Checked)
            {
                criteria.PaymentMethod = textEditKeyWord.Text;
            }

			if (chkedtPaymentBy.Checked)
            {
                criteria.PaymentBy = textEditKeyWord.Text;
            }

			if (chkedtChequeNo.Checked)
            {
                criteria.ChequeNo = textEditKeyWord.Text;
            }

            if (checkEditUDF.Checked)
            {
                criteria.UDF = textEditKeyWord.Text;
            }

            if (checkEditDetailUDF.Checked)
            {
                criteria.DetailUDF = textEditKeyWord.Text;
            }

            // allColumns is false from the Search button and true when the grid raises
            // ReloadAllColumnsEvent.
            SearchMaster(criteria, this.cashBookGrid1.BuildSQLColumns(allColumns));
		}
		#endregion

		#region Event Handlers...
		private void sbtnSearch_Click(object sender, System.EventArgs e)
        {
            // Focus moves to the grid afterwards, so the keyboard lands on the results.
            Search(false);
            cashBookGrid1.GridControl.Focus();
        }

        /// <summary>
        /// KeepSearchResult is copied into the criteria before the dialog opens and copied back
        /// after OK, which keeps the two in step. A cancelled dialog runs no search.
        /// </summary>
        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
            {
                myCriteria = new AdvancedCashBookCriteria(myDBSetting);
            }
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch f = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    AdvancedSearch(myCriteria, this.cashBookGrid1.BuildSQLColumns(false));
                }
            }
        }

        /// <summary>
        /// Restores the default keyword fields: the document date box is off and the other four
        /// shown here are on. The UDF and detail UDF boxes keep their current state.
        /// </summary>
        private void sbtnClear_Click(object sender, System.EventArgs e)
		{
			this.textEditKeyWord.Text = string.Empty;

			this.checkEditDescription.Checked = true;
			this.checkEditCBNo.Checked = true;
			this.checkEditDocDate.Checked = false;
			this.chkedtPaymentMethod.Checked = true;
			this.chkedtPaymentBy.Checked = true;
			this.chkedtChequeNo.Checked = true;
		}

		/// <summary>
		/// Handler for the grid's ReloadAllColumnsEvent; it reruns the keyword search with every
		/// column.
		/// </summary>
		private void ReloadAllColumns(object sender, System.EventArgs e)
		{
			this.Search(true);
		}

		private void FormCashBookSearch_Activated(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Collects the rows whose Tick is true. When none are ticked it shows a message, sets
		/// DialogResult to None so the form stays open, and returns false. For ticked rows with
		/// DocNo A1 and A2 it builds DocNos "'A1', 'A2'" and fills the keys array in the same order
		/// as those rows.
		/// </summary>
		private bool CheckSelection()
		{
			GridViewUtils.UpdateData(cashBookGrid1.GridView);
			DataRow[] selectedRows = mySearchDataTable.Select("Tick = True");
			if (selectedRows.Length == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_CashTransactionNotSelected));
				this.DialogResult = DialogResult.None;
				return false;
			}
			int i = 0;
			mySelectedDocKeys = new long[selectedRows.Length];
			mySelectedDocNos = "";
			foreach (DataRow row in selectedRows)
			{
				// This Convert comes from the CYDETOR.Data namespace, not from System.
				mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				if (mySelectedDocNos.Length != 0)
				{
					mySelectedDocNos += ", ";
				}
				mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
			}
			return true;
		}

		/// <summary>
		/// Each record is loaded with View. CheckForDelete can throw an AppException, which ends
		/// the loop, and records already deleted stay deleted. A record whose payment table fails
		/// the reconciliation check is skipped without a message. When a delete goes ahead, the
		/// matching grid row is found by primary key value and marked deleted. The success message
		/// counts the length of the list passed in.
		/// </summary>
		private bool Delete(long[] docKeyList)
		{
			bool success = false;
			try
			{
				foreach (long docKey in docKeyList)
				{
					CashBook CashBook = myCashBookCmd.View(docKey);
                    if (CashBook != null)
                    {
                        CashBook.CheckForDelete();
                        if (BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, CashBook.DataTablePayment))
                        {
                            myCashBookCmd.Delete(docKey);
                            DataRow rowToDelete = mySearchDataTable.Rows.Find(docKey);
                            if (rowToDelete != null)
                                rowToDelete.Delete();
                        }
                    }
				}
				success = true;
				AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ShowMessage_TotalDeleteSuccessfully, docKeyList.Length.ToString()));
			}
			catch (DBConcurrencyException)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_OperationAborted));
			}
			catch (CYDETOR.Application.AppException exc)
			{
				AppMessage.ShowErrorMessage(this, exc.Message);
			}
			return success;
		}

		/// <summary>
		/// Each key has its own try block, so one failure does not stop the rest; it only makes the
		/// result false. A missing record shows a message but still counts as success.
		/// </summary>
		private bool Edit(long[] docKeyList)
		{
			bool success = true;
			foreach (long docKey in docKeyList)
			{
				try
				{
					CashBook CashBook = myCashBookCmd.Edit(docKey);
					if (CashBook == null)
					{
						AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
                    }
                    else if (CashBook.SourceType == "RP" || CashBook.SourceType == "RF" || CashBook.SourceType == "RS" || CashBook.SourceType == "RU" || CashBook.SourceType == "RT" || CashBook.SourceType == "PP" || CashBook.SourceType == "PF" || CashBook.SourceType == "PS" || CashBook.SourceType == "PU" || CashBook.SourceType == "PT")
                    {
                        // "RU" and "RT" open as "RS", and "PU" and "PT" open as "PS". The other
                        // six codes listed pass through unchanged. Example: a record with
                        // SourceType "PT" is edited through DocumentDispatcher as "PS" with its
                        // SourceKey.
                        String defaultDocType = CashBook.SourceType.ToString();
                        if (defaultDocType == "RU" || defaultDocType == "RT")
                            defaultDocType = "RS";
                        else if (defaultDocType == "PU" || defaultDocType == "PT")
                            defaultDocType = "PS";
                        DocumentDispatcher.Edit(myDBSetting, defaultDocType, CashBook.SourceKey);
                    }
                    else
					{
						// Records whose SourceType is not in the list open in the cash book entry
						// form.
						FormCashBookCmd.StartEntryForm(CashBook);
					}
				}
				catch (CYDETOR.Application.AppException exc)
				{
					AppMessage.ShowErrorMessage(this, exc.Message);
					success = false;
				}
			}
			return success;
		}

		/// <summary>
		/// Same flow as Edit, except the record is loaded with the command's View and source
		/// documents are opened with DocumentDispatcher.Open.
		/// </summary>
		private bool View(long[] docKeyList)
		{
			bool success = true;
			foreach (long docKey in docKeyList)
			{
				try
				{
					CashBook CashBook = myCashBookCmd.View(docKey);
					if (CashBook == null)
					{
						AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
                    }
                    else if (CashBook.SourceType == "RP" || CashBook.SourceType == "RF" || CashBook.SourceType == "RS" || CashBook.SourceType == "RU" || CashBook.SourceType == "RT" || CashBook.SourceType == "PP" || CashBook.SourceType == "PF" || CashBook.SourceType == "PS" || CashBook.SourceType == "PU" || CashBook.SourceType == "PT")
					{
						String defaultDocType = CashBook.SourceType.ToString();
                        if (defaultDocType == "RU" || defaultDocType == "RT")
                            defaultDocType = "RS";
                        else if (defaultDocType == "PU" || defaultDocType == "PT")
                            defaultDocType = "PS";
                        DocumentDispatcher.Open(myDBSetting, defaultDocType, CashBook.SourceKey);
                    }
                    else
					{
						FormCashBookCmd.StartEntryForm(CashBook);
					}
				}
				catch (CYDETOR.Application.AppException exc)
				{
					AppMessage.ShowErrorMessage(this, exc.Message);
					success = false;
				}
			}
			return success;
		}

		/// <summary>
		/// The checks run in this order: edit right, selection, printed-document right,
		/// confirmation, then Edit. The form closes only when Edit returns true.
		/// </summary>
		private void sbtnEdit_Click(object sender, System.EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_EDIT", this))
                return;

            if (!CheckSelection())
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    // One printed document without the GL_CB_PRINTED_EDIT right cancels the whole
                    // edit, not just that record.
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Message_PrintedDocumentWarnMsg)))
                    {
                        return;
                    }
                }
            }

			// A single selected record is edited without a confirmation prompt.
			if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(CashBookStringId.ConfirmMessage_EditFollowingCashTransaction, mySelectedDocNos)))
                return;
            
            if (Edit(mySelectedDocKeys))
			{
				this.Close();
			}
		}

		/// <summary>
		/// Same order as the edit handler, but without the printed-document check.
		/// </summary>
		private void sbtnView_Click(object sender, System.EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_VIEW", this))
                return;

			if (!CheckSelection())
				return;
			if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(CashBookStringId.ConfirmMessage_ViewFollowingCashTransaction, mySelectedDocNos)))
				return;
			if (View(mySelectedDocKeys))
            {
                this.Close();
            }
		}

		
		/// <summary>
		/// After the access and selection checks, each selected key goes through the printed check.
		/// When the point-of-sale plug-in is installed, each key is also checked for a
		/// PosPostingDTL entry. Keys that have one are reported and removed from the selection
		/// before the delete confirmation.
		/// </summary>
		private void sbtnDelete_Click(object sender, System.EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DELETE", this))
			    return;

			if (!CheckSelection())
				return;
            
            // The printed check runs only while the printed-document option is on; the
            // point-of-sale check below always runs.
            bool checkPrinted = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight;
            {
                // postedFromPOSPosting collects doc numbers to report; selectedDocKeys collects
                // the keys that may still be deleted.
                List<string> postedFromPOSPosting = new List<string>();
                List<long> selectedDocKeys = new List<long>();
                foreach (long docKey in mySelectedDocKeys)
                {
                    if (checkPrinted && DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Message_PrintedDocumentWarnMsg2)))
                    {
                        return;
                    }

                    // Without the plug-in both lists stay empty, so mySelectedDocKeys and
                    // mySelectedDocNos are left as CheckSelection set them.
                    if (POSHelper.IsPOSPlugInsInstalled())
                    {
                        // A null result means no PosPostingDTL row references this document.
                        Object value = myDBSetting.ExecuteScalar("SELECT B.DocNo FROM PosPostingDTL A LEFT OUTER JOIN CB B ON A.SourceKey = B.DocKey WHERE A.SourceKey = ?", docKey);
                        if (value != null)
                        {
                            postedFromPOSPosting.Add(value.ToString());
                        }
                        else
                        {
                            selectedDocKeys.Add(docKey);
                        }
                    }
                }
                // Example: keys 10, 11 and 12 with 11 posted gives a message naming 11's DocNo,
                // leaves keys [10, 12], and rebuilds the doc number list from the table. If every
                // key was posted, nothing is deleted.
                if (postedFromPOSPosting.Count > 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting2, string.Join(",", postedFromPOSPosting.ToArray())));
                    if (selectedDocKeys.Count == 0)
                        return;
                    mySelectedDocKeys = selectedDocKeys.ToArray();

                    // Joining a List<long> gives "10,12", so the filter becomes "DocKey IN
                    // (10,12)". The rebuilt list has no quotes, and its order follows the table
                    // rows.
                    System.Data.DataRow[] rows = mySearchDataTable.Select("DocKey IN (" + string.Join(",", selectedDocKeys) + ")");
                    string docNos = "";
                    foreach (System.Data.DataRow row in rows)
                    {
                        if (docNos.Length > 0)
                            docNos += ",";
                        docNos += row["DocNo"].ToString();
                    }
                    mySelectedDocNos = docNos;
                }
            }

			// Unlike edit and view, delete always asks for confirmation, even for one record.
			if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CashBookStringId.ConfirmMessage_DeleteFollowingCashTransaction, mySelectedDocNos)))
				return;
			if (Delete(mySelectedDocKeys))
			{
				this.Close();
			}
		}

		private void sbtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
		/// <summary>
		/// KeyPreview is on, so these keys reach the form from any child control. F2 and F12 act
		/// only when their buttons are enabled, which needs a completed search.
		/// </summary>
		private void FormCashBookFind_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				if (sbtnEdit.Enabled) sbtnEdit.PerformClick();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F12)
			{
				if (sbtnView.Enabled) sbtnView.PerformClick();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete)
			{
				// Walks up from the focused control; Delete triggers a record delete only when
				// focus is not inside the keyword box, so pressing Delete there still edits the
				// text.
				Control ctl = ActiveControl;
				while (ctl != null && ctl != textEditKeyWord)
					ctl = ctl.Parent;
				if (ctl == null)
				{
					if (sbtnDelete.Enabled) sbtnDelete.PerformClick();
					e.Handled = true;
				}
			}
			else if (e.KeyCode == Keys.F3)
			{
				textEditKeyWord.SelectAll();
				textEditKeyWord.Focus();
				e.Handled = true;
			}
		}

        private void cashBookGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // Drawing of the grid's group panel is handed to the shared GL helper.
            CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, true);
        }

        /// <summary>
        /// The check box states are saved on every Dispose call, whatever the value of disposing,
        /// under the same setting name the constructor loads.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            PersistenceUtil.SaveUserSetting(new CashBookFindCriteria()
            {
                Description = this.checkEditDescription.Checked,
                DocNo = this.checkEditCBNo.Checked,
                DocDate = this.checkEditDocDate.Checked,
                PaymentMethod = this.chkedtPaymentMethod.Checked,
                PaymentBy = this.chkedtPaymentBy.Checked,
                ChequeNo = this.chkedtChequeNo.Checked,
                UDF = this.checkEditUDF.Checked,
                DetailUDF = this.checkEditDetailUDF.Checked
            }, "CashBookFind.setting");

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code...
        private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panel1;
		private System.Windows.Forms.Label labelKeyWord;
		private DevExpress.XtraEditors.SimpleButton sbtnClear;
		private DevExpress.XtraEditors.SimpleButton sbtnSearch;
		private DevExpress.XtraEditors.TextEdit textEditKeyWord;
		private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
		private DevExpress.XtraEditors.SimpleButton sbtnView;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.CheckEdit chkedtPaymentBy;
        private DevExpress.XtraEditors.CheckEdit chkedtPaymentMethod;
        private DevExpress.XtraEditors.CheckEdit checkEditCBNo;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit chkedtChequeNo;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
        private CYDETOR.TelroNex.GL.CashBook.CashBookGrid cashBookGrid1;

        /// <summary>
        /// Besides layout, this wires the events the form relies on: the grid's
        /// ReloadAllColumnsEvent, KeyUp with KeyPreview, and the button Click handlers. Enter is
        /// bound to sbtnSearch through AcceptButton, and Esc to sbtnClose through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashBookFind));
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtChequeNo = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtPaymentBy = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtPaymentMethod = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditCBNo = new DevExpress.XtraEditors.CheckEdit();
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
			this.cashBookGrid1 = new CYDETOR.TelroNex.GL.CashBook.CashBookGrid();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtChequeNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPaymentBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPaymentMethod.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCBNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			this.panel3.SuspendLayout();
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
			this.groupBox1.Controls.Add(this.checkEditUDF);
			this.groupBox1.Controls.Add(this.checkEditDetailUDF);
			this.groupBox1.Controls.Add(this.chkedtChequeNo);
			this.groupBox1.Controls.Add(this.chkedtPaymentBy);
			this.groupBox1.Controls.Add(this.chkedtPaymentMethod);
			this.groupBox1.Controls.Add(this.checkEditCBNo);
			this.groupBox1.Controls.Add(this.checkEditDescription);
			this.groupBox1.Controls.Add(this.checkEditDocDate);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditUDF
			// 
			resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
			this.checkEditUDF.Name = "checkEditUDF";
			this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
			// 
			// checkEditDetailUDF
			// 
			resources.ApplyResources(this.checkEditDetailUDF, "checkEditDetailUDF");
			this.checkEditDetailUDF.Name = "checkEditDetailUDF";
			this.checkEditDetailUDF.Properties.Caption = resources.GetString("checkEditDetailUDF.Properties.Caption");
			// 
			// chkedtChequeNo
			// 
			resources.ApplyResources(this.chkedtChequeNo, "chkedtChequeNo");
			this.chkedtChequeNo.Name = "chkedtChequeNo";
			this.chkedtChequeNo.Properties.Caption = resources.GetString("chkedtChequeNo.Properties.Caption");
			// 
			// chkedtPaymentBy
			// 
			resources.ApplyResources(this.chkedtPaymentBy, "chkedtPaymentBy");
			this.chkedtPaymentBy.Name = "chkedtPaymentBy";
			this.chkedtPaymentBy.Properties.Caption = resources.GetString("chkedtPaymentBy.Properties.Caption");
			// 
			// chkedtPaymentMethod
			// 
			resources.ApplyResources(this.chkedtPaymentMethod, "chkedtPaymentMethod");
			this.chkedtPaymentMethod.Name = "chkedtPaymentMethod";
			this.chkedtPaymentMethod.Properties.Caption = resources.GetString("chkedtPaymentMethod.Properties.Caption");
			// 
			// checkEditCBNo
			// 
			resources.ApplyResources(this.checkEditCBNo, "checkEditCBNo");
			this.checkEditCBNo.Name = "checkEditCBNo";
			this.checkEditCBNo.Properties.Caption = resources.GetString("checkEditCBNo.Properties.Caption");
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
			// cashBookGrid1
			// 
			resources.ApplyResources(this.cashBookGrid1, "cashBookGrid1");
			this.cashBookGrid1.Name = "cashBookGrid1";
			this.cashBookGrid1.ShowTickColumn = true;
			this.cashBookGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
			this.cashBookGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.cashBookGrid1_DrawGroupPanelEvent);
			// 
			// FormCashBookFind
			// 
			this.AcceptButton = this.sbtnSearch;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.cashBookGrid1);
			this.Controls.Add(this.ucSearchResult1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.KeyPreview = true;
			this.Name = "FormCashBookFind";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.FormCashBookSearch_Activated);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormCashBookFind_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtChequeNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPaymentBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPaymentMethod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCBNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
	}
}
