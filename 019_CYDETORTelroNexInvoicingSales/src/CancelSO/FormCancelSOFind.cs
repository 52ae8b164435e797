/*
 * Lets the user find cancel-SO documents, either by one keyword matched against the fields ticked
 * in the check boxes or through an advanced-search dialog, and then view, edit, delete or edit the
 * data of the ticked rows. Every search fills one DataTable that is bound to the grid, and its
 * bool "ToBeUpdate" column serves as the grid's tick column. CheckSelection turns the ticked rows
 * into the key array and the quoted doc-number list that the action handlers share. A script
 * object receives OnFormInitialize once at construction and OnFormLoadData after each search that
 * finishes filling. The check-box states are saved to a settings file on closing and on dispose,
 * and are reloaded at construction and on Clear.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO {
	public partial class FormCancelSOFind : XtraForm {
		/// <summary>
		/// Passed to script handlers; each property reads the form's field at call time, so a
		/// script gets the live panels, grid control and DB setting of this form instance.
		/// </summary>
		public class FormEventArgs {
			private FormCancelSOFind myForm;

			public FormEventArgs(FormCancelSOFind form) {
				myForm = form;
			}

			public PanelControl PanelFilter {
				get { return myForm.panel1; }
			}

			public PanelControl PanelGrid {
				get { return myForm.panelControl2; }
			}

			public PanelControl PanelButton {
				get { return myForm.panelControl1; }
			}

			public DevExpress.XtraGrid.GridControl GridControl {
				get { return myForm.cancelSOGrid1.GridControl; }
			}

			public FormCancelSOFind Form {
				get { return myForm; }
			}

			public DBSetting DBSetting {
				get { return myForm.myDBSetting; }
			}
		}

		/// <summary>
		/// Sent to the script's OnFormInitialize; it adds nothing to the base arguments.
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs {
			public FormInitializeEventArgs(FormCancelSOFind form)
				: base(form) {
			}
		}

		/// <summary>
		/// Sent to OnFormLoadData; the table it carries is the same instance that the grid is
		/// rebound to once the search ends, so a script's changes to it show in the grid.
		/// </summary>
		public class FormLoadDataEventArgs : FormEventArgs {
			private DataTable myGridDataTable;

			public FormLoadDataEventArgs(FormCancelSOFind form, DataTable gridDataTable)
				: base(form) {
				myGridDataTable = gridDataTable;
			}

			public DataTable GridDataTable {
				get { return myGridDataTable; }
			}
		}

		private DBSetting myDBSetting;
		private DataTable myDataTable;
		private CancelSOCommand myCancelSOCommand;
		/// <summary>
		/// Created on the first advanced search and kept, so the dialog reopens with the criteria
		/// from the previous run.
		/// </summary>
		private CancelSOAdvanceCriteria myCriteria = null;
		/// <summary>
		/// Set while a search fills the table; BasicSearch returns at once when it is true.
		/// </summary>
		private bool myInSearch;
		/// <summary>
		/// Filled by CheckSelection; when that call returns false, the values from the previous
		/// successful call stay in place.
		/// </summary>
		private long[] mySelectedDocKeys;
		/// <summary>
		/// Set to true by ReloadAllColumns and never cleared here, so every later Search click asks
		/// for all columns.
		/// </summary>
		private bool myLoadAllColumns = false;
		private string mySelectedDocNos;
		private const string CriteriaFilename = "CancelSOFind.setting";

		private ScriptObject myScriptObject;
        protected UserAuthentication myUserAuthentication;

		/// <summary>
		/// The grid is initialized with the DB setting before it is bound, and the saved check
		/// states are loaded before FormInitialize, so the script sees the restored choices.
		/// </summary>
		public FormCancelSOFind(CancelSOCommand cmd) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = Application.Icon;
			cancelSOGrid1.Initialize(cmd.DBSetting);
			myCancelSOCommand = cmd;
			myDBSetting = myCancelSOCommand.DBSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

			myScriptObject = ScriptManager.CreateObject(myDBSetting, "CancelSOFind");

			myDataTable = new DataTable();
			ucSearchResult1.Initialize(cancelSOGrid1.GridView, "ToBeUpdate");
			cancelSOGrid1.DataSource = myDataTable;
			ucSearchResult1.ShowButtons = true;
			
			CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);
			Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
			// The new table gets the tick column here, before any search, so the empty grid
			// already has it.
			AddNewColumn();
            
			FormInitialize();
		}

		private void FormInitialize() {
			FormInitializeEventArgs args = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
		}

		/// <summary>
		/// Saves only the Checked state of the thirteen check boxes; the keyword text is not kept.
		/// It runs from both Closing and Dispose, so it can be written twice for one form.
		/// </summary>
		private void SaveCriteria() {
			CYDETOR.TelroNex.FormUtils.FormSettings settings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
			settings.Add(checkEditAddress, "Checked");
			settings.Add(checkEditAgent, "Checked");
			settings.Add(checkEditAttention, "Checked");
			settings.Add(checkEditDebtorCode, "Checked");
			settings.Add(checkEditDebtorName, "Checked");
			settings.Add(checkEditDescription, "Checked");
			settings.Add(checkEditDocDate, "Checked");
			settings.Add(checkEditDocNo, "Checked");
			settings.Add(checkEditNote, "Checked");
			settings.Add(checkEditPhone_Fax, "Checked");
			settings.Add(checkEditRemark, "Checked");
			settings.Add(checkEditUDF, "Checked");
			settings.Add(checkEditDetailUDF, "Checked");
			settings.Save(CriteriaFilename);
		}

		/// <summary>
		/// Adding a column whose name already exists throws, so later callers check IndexOf first.
		/// The default of false leaves newly added rows unticked.
		/// </summary>
		private void AddNewColumn() {
			// Internal Column to store the check mark if this document to be updated
			DataColumn NewColumn = new DataColumn();
			NewColumn.DataType = typeof(bool);
			NewColumn.AllowDBNull = true;
			NewColumn.Caption = "Check";
			NewColumn.ColumnName = "ToBeUpdate";
			NewColumn.DefaultValue = false;
			myDataTable.Columns.Add(NewColumn);

		}

		/// <summary>
		/// Raised by the grid; it switches the form to all-columns mode and reruns the keyword
		/// search.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e) {
			myLoadAllColumns = true;
			BasicSearch(true);
		}

		/// <summary>
		/// Each ticked box copies the same keyword into one or more criteria fields, and unticked
		/// fields stay unset. For example, with Address and Remark ticked and the keyword "ABC",
		/// eight address fields and four remark fields get "ABC". An empty keyword is copied as
		/// well. There is no catch here: the finally block rebinds the grid, and any exception then
		/// passes on to the caller.
		/// </summary>
		private void BasicSearch(bool isSearchAll) {
			if (myInSearch) return;
			myInSearch = true;
			// Commits a pending edit, such as a tick just clicked, before the table is refilled.
			cancelSOGrid1.EndEdit();
			try {
				CancelSOCriteria criteria = new CancelSOCriteria();
				cancelSOGrid1.GridControl.MainView.UpdateCurrentRow();
				criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
				if (checkEditAgent.Checked) criteria.Agent = textEditKeyWord.Text;
				if (checkEditAttention.Checked) criteria.Attention = textEditKeyWord.Text;
				if (checkEditDebtorCode.Checked) criteria.DebtorCode = textEditKeyWord.Text;
				if (checkEditDebtorName.Checked) criteria.DebtorName = textEditKeyWord.Text;
				if (checkEditAddress.Checked) {
					criteria.DeliverAddr1 = textEditKeyWord.Text;
					criteria.DeliverAddr2 = textEditKeyWord.Text;
					criteria.DeliverAddr3 = textEditKeyWord.Text;
					criteria.DeliverAddr4 = textEditKeyWord.Text;
					criteria.InvAddr1 = textEditKeyWord.Text;
					criteria.InvAddr2 = textEditKeyWord.Text;
					criteria.InvAddr3 = textEditKeyWord.Text;
					criteria.InvAddr4 = textEditKeyWord.Text;
				}
				if (checkEditPhone_Fax.Checked) {
					criteria.Fax1 = textEditKeyWord.Text;
					criteria.DeliverFax1 = textEditKeyWord.Text;
					criteria.DeliverPhone1 = textEditKeyWord.Text;
					criteria.Phone1 = textEditKeyWord.Text;
				}
				if (checkEditDescription.Checked) criteria.Description = textEditKeyWord.Text;
				// The DocDate box also fills the sales-exemption expiry date with the keyword.
				if (checkEditDocDate.Checked) {
					criteria.DocDate = textEditKeyWord.Text;
					criteria.SalesExemptionExpiryDate = textEditKeyWord.Text;
				}
				if (checkEditDocNo.Checked) criteria.DocNo = textEditKeyWord.Text;
				if (checkEditNote.Checked) criteria.Note = textEditKeyWord.Text;
				if (checkEditRemark.Checked) {
					criteria.Remark1 = textEditKeyWord.Text;
					criteria.Remark2 = textEditKeyWord.Text;
					criteria.Remark3 = textEditKeyWord.Text;
					criteria.Remark4 = textEditKeyWord.Text;
				}
				if (checkEditUDF.Checked) criteria.UDF = textEditKeyWord.Text;
				if (checkEditDetailUDF.Checked) criteria.DetailUDF = textEditKeyWord.Text;
				// The grid is unbound while the command fills the table, and the finally block
				// always binds it again.
				cancelSOGrid1.DataSource = null;

				String SQLColumnList = cancelSOGrid1.BuildSQLColumnList(isSearchAll);
				myCancelSOCommand.BasicSearch(criteria, SQLColumnList, myDataTable, "ToBeUpdate");
				// If the fill left the table without the tick column, it is added again so
				// selecting rows still works.
				if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0) AddNewColumn();
				// This runs on the filled table before the script hook, so OnFormLoadData sees its
				// result.
				CommonFunction.GenerateMonthYear(myDataTable, "DocDate");

				FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myDataTable);
				myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });

			} finally {
				cancelSOGrid1.DataSource = myDataTable;
				myInSearch = false;
			}
		}

		/// <summary>
		/// Builds the selection from rows whose tick is true. With no rows ticked, it shows a
		/// message and sets DialogResult to None so the form does not close. For ticked rows A1 and
		/// A2 the list becomes "'A1', 'A2'", and the key array holds their DocKey values in table
		/// order.
		/// </summary>
		private bool CheckSelection() {
			cancelSOGrid1.EndEdit();
			DataRow[] rowList = myDataTable.Select("ToBeUpdate = True");
			if (rowList.Length == 0) {
				AppMessage.ShowMessage(this, Localizer.GetString(CancelSOStringId.ErrorMessage_CancelSODoesNotSelected));
				DialogResult = DialogResult.None;
				return false;
			}

			int i = 0;
			mySelectedDocKeys = new long[rowList.Length];
			mySelectedDocNos = "";
			foreach (DataRow r in rowList) {
				mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(r["DocKey"]);
				if (mySelectedDocNos.Length != 0) mySelectedDocNos += ", ";
				mySelectedDocNos += "'" + r["DocNo"].ToString() + "'";
			}
			return true;
		}

		private void simpleButtonSearch_Click(object sender, EventArgs e) {
			BasicSearch(myLoadAllColumns);
		}

		private void FormSOList_Load(object sender, EventArgs e) {
			textEditKeyWord.Focus();
		}

		/// <summary>
		/// The keep-results option flows both ways: into the criteria before the dialog opens, and
		/// back to the result control after OK. Cancel leaves the table untouched. This path always
		/// builds the default column list whatever myLoadAllColumns holds, and it reports an
		/// AppException in a message instead of passing it on.
		/// </summary>
		private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e) {
			if (myCriteria == null) myCriteria = new CancelSOAdvanceCriteria(myDBSetting);
			myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			using (FormAdvancedSearch dlg = new FormAdvancedSearch(myCriteria, myDBSetting)) {
				if (dlg.ShowDialog(this) == DialogResult.OK) {
					if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0) AddNewColumn();
					ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
					Cursor oldCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					myInSearch = true;
					try {
						String SQLColumnList = cancelSOGrid1.BuildSQLColumnList(false);
						cancelSOGrid1.DataSource = null;
						myCancelSOCommand.AdvanceSearch(myCriteria, SQLColumnList, myDataTable, "ToBeUpdate");
						CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
						FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myDataTable);
						myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
					} catch (AppException error) {
						AppMessage.ShowErrorMessage(error.Message);
					} finally {
						cancelSOGrid1.DataSource = myDataTable;
						myInSearch = false;
						Cursor.Current = oldCursor;
					}
				}
			}
		}

		private void FormSOList_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			SaveCriteria();
		}

		private void simpleButtonCancel_Click(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Empties the keyword and reloads the last saved check states, dropping any check changes
		/// made since then; the grid contents stay as they are.
		/// </summary>
		private void simpleButtonClear_Click(object sender, EventArgs e) {
			textEditKeyWord.Text = string.Empty;
			CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);
		}

		/// <summary>
		/// Enter moves focus to the Search button before clicking it, so the keyword editor has
		/// lost focus by the time BasicSearch reads its text.
		/// </summary>
		private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				simpleButtonSearch.Focus();
				simpleButtonSearch.PerformClick();
			}
		}

		/// <summary>
		/// The steps run in this order: edit right, selection, then the extra printed-document
		/// right for each selected document with a print count above zero, stopping at the first
		/// refusal. A confirmation is asked only when more than one document is selected. The
		/// finder closes only if every document opened.
		/// </summary>
		private void sbtnEdit_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_EDIT", this)) return;

			if (!CheckSelection()) return;
			
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
				foreach(long l in mySelectedDocKeys) {
					if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "XS", l) > 0) {
						if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Editing))) return;
					}	
				}
			}
			
			if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(CancelSOStringId.ConfirmMessage_EditCancelSO, mySelectedDocNos))) {
				return;
			}

			if (Edit(mySelectedDocKeys)) {
				Close();
			}
		}

		/// <summary>
		/// Same flow as edit, without the printed-document check.
		/// </summary>
		private void sbtnView_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_VIEW", this)) return;

			if (!CheckSelection()) return;
			if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(CancelSOStringId.ConfirmMessage_ViewCancelSO, mySelectedDocNos))) {
				return;
			}
			if (View(mySelectedDocKeys)) {
				Close();
			}
		}

		/// <summary>
		/// Unlike edit and view, the confirmation is asked even for a single document. The finder
		/// closes only if every deletion succeeded.
		/// </summary>
		private void sbtnDelete_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DELETE", this)) return;
			
			if (!CheckSelection()) return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
				foreach (long l in mySelectedDocKeys) {
					if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "XS", l) > 0) {
						if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Deleting))) return;
					}
				}
			}
			
			if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CancelSOStringId.ConfirmMessage_DeletefollowingCancelSO, mySelectedDocNos))) return;

			if (Delete(mySelectedDocKeys)) {
				Close();
			}
		}

		private void sbtnClose_Click(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Opens the data-edit form with the command and an info table for the selected keys; the
		/// finder stays open.
		/// </summary>
		private void sbtnEditCancelSOData_Click(object sender, EventArgs e) {
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this)) return;
			if (!CheckSelection()) return;
			
			try {
				DataTable infoTable = myCancelSOCommand.GetDocumentInfoTable(mySelectedDocKeys);
				ThreadForm formEditSalesData = new ThreadForm(
					typeof(FormEditCancelSOData).AssemblyQualifiedName,
					new Type[] { myCancelSOCommand.GetType(), infoTable.GetType() },
					new object[] { myCancelSOCommand, infoTable});
				formEditSalesData.Show();
			}
			catch (AppException error) {
				AppMessage.ShowErrorMessage(error.Message);
			}			
		}

		private void cancelSOGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
			GridViewHelper.DrawGroupPanelString(sender, e, true, myDBSetting);
		}

		/// <summary>
		/// Tries every key and opens an entry form for each document found, showing a message for
		/// any that is missing or fails. For three keys where the second is missing, two forms open
		/// and the method returns false, so the caller keeps the finder open.
		/// </summary>
		private bool View(long[] docKeyList) {
			bool result = true;
			foreach (long l in docKeyList) {
				CancelSO CancelSO = null;
				try {
					CancelSO = myCancelSOCommand.View(l);
					if (CancelSO == null) {
						AppMessage.ShowMessage(this, Localizer.GetString(CancelSOStringId.ErrorMessage_RecordDoesNotExist));
					}
				} catch (AppException error) {
					AppMessage.ShowErrorMessage(error.Message);
				}
				if (CancelSO != null) {
					FormCancelSOCmd.StartEntryForm(CancelSO);
				} else {
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Works like View, but loads each document through the command's Edit.
		/// </summary>
		private bool Edit(long[] docKeyList) {
			bool result = true;
			foreach (long l in docKeyList) {
				CancelSO CancelSO = null;
				try {
					CancelSO = myCancelSOCommand.Edit(l);
					if (CancelSO == null) {
						AppMessage.ShowMessage(this, Localizer.GetString(CancelSOStringId.ErrorMessage_RecordDoesNotExist));
					}
				} catch (AppException error) {
					AppMessage.ShowErrorMessage(error.Message);
				}
				if (CancelSO != null) {
					FormCancelSOCmd.StartEntryForm(CancelSO);
				} else {
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Deletes in key order and removes the matching grid row by primary-key lookup, so DocKey
		/// must be the table's key for the row to disappear. If an exception stops the loop
		/// partway, the earlier deletions remain and the method returns false. On success the
		/// message reports the number of keys.
		/// </summary>
		private bool Delete(long[] docKeyList) {
			bool result = false;
			try {
				foreach (long l in docKeyList) {
					myCancelSOCommand.Delete(l);
					DataRow r = myDataTable.Rows.Find(l);
					if (r != null) r.Delete();
				}
				result = true;
				AppMessage.ShowMessage(this, Localizer.GetString(CancelSOStringId.Code_DeletedCancelSO,
					docKeyList.Length.ToString()));
			} catch (DBConcurrencyException) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(CancelSOStringId.ErrorMessage_OperationAborted));
			} catch (AppException error) {
				AppMessage.ShowErrorMessage(this, error.Message);
			}
			return result;
		}

		/// <summary>
		/// Saves the criteria here too, so the check states are written even when the form is
		/// disposed without going through Closing.
		/// </summary>
		protected override void Dispose(bool disposing) {
			SaveCriteria();
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
