/*
 * A find window for goods received notes. Ticked checkboxes copy one keyword into a criteria
 * object, or an advanced-search dialog fills a separate criteria object, and the command fills one
 * shared DataTable that the grid shows. Rows ticked in its "ToBeUpdate" column are gathered by
 * CheckSelection into document keys and numbers. The Edit, View, Delete and edit-data actions use
 * these after access-right checks. A script object gets OnFormInitialize once the form is built
 * and OnFormLoadData after each search. Checkbox states are saved to a settings file on closing
 * and dispose, and reloaded at construction and by Clear.
 */
using System;
using System.Data;
using CYDETOR.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote {
	public class FormGoodsReceivedNoteFind : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Base argument passed to script hooks; it exposes the form's private panels, grid control
		/// and DBSetting through a reference to the form, so scripts can reach them without those
		/// fields being public.
		/// </summary>
		public class FormEventArgs {
			FormGoodsReceivedNoteFind myForm;

			public FormEventArgs(FormGoodsReceivedNoteFind form) {
				this.myForm = form;
			}
			public DevExpress.XtraEditors.PanelControl PanelFilter { get { return myForm.panel1; } }
			public DevExpress.XtraEditors.PanelControl PanelGrid { get { return myForm.panelControl2; } }
			public DevExpress.XtraEditors.PanelControl PanelButton { get { return myForm.panelControl1; } }
			public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.goodsReceivedNoteGrid1.GridControl; } }
			public FormGoodsReceivedNoteFind Form { get { return myForm; } }        
			public DBSetting DBSetting { get { return myForm.myDBSetting; } }      
		}

		/// <summary>
		/// Adds no members; its own type is what is handed to RunMethod for OnFormInitialize.
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs {
			public FormInitializeEventArgs(FormGoodsReceivedNoteFind form) : base(form) { }
		}

		/// <summary>
		/// Carries the table just filled by a search. In BasicSearch the hook runs while the grid
		/// is unbound, so scripts can change rows or columns before the grid rebinds.
		/// </summary>
		public class FormLoadDataEventArgs : FormEventArgs {
			DataTable myGridDataTable;

			public FormLoadDataEventArgs(FormGoodsReceivedNoteFind form, DataTable gridDataTable) : base(form) { 
				this.myGridDataTable = gridDataTable;
			}
			public DataTable GridDataTable { get { return myGridDataTable; } }
		}

		/// <summary>
		/// The same file name is used by SaveCriteria and by both FormSettings.Load calls, so they
		/// must stay in step.
		/// </summary>
		const string CriteriaFilename = "GoodsReceivedFind.setting";
		DBSetting myDBSetting;
		private DataTable myDataTable;
		private GoodsReceivedNoteCommand myGoodsReceivedNoteCommand;
		private GoodsReceivedNoteAdvanceCriteria myCriteria;
		/// <summary>
		/// Set while a search fills myDataTable so a second BasicSearch call returns at once
		/// instead of refilling the table mid-fill.
		/// </summary>
		private bool myInSearch;
		/// <summary>
		/// Filled by CheckSelection together with mySelectedDocNos. Edit, View, Delete and the
		/// edit-data button read it right after a successful CheckSelection.
		/// </summary>
		private long[] mySelectedDocKeys;
		/// <summary>
		/// Becomes true after the grid's reload-all-columns event and is never reset, so every
		/// later Search click also asks the grid for all columns.
		/// </summary>
		private bool myLoadAllColumns;
		private string mySelectedDocNos;
		private ScriptObject myScriptObject;
		protected UserAuthentication myUserAuthentication;

		private System.ComponentModel.IContainer components = null;
		private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
		private GoodsReceivedNoteGrid goodsReceivedNoteGrid1;
		private DevExpress.XtraEditors.CheckEdit checkEdit_BatchNo;
		private DevExpress.XtraEditors.CheckEdit checkEditAddress;
		private DevExpress.XtraEditors.CheckEdit checkEditAgent;
		private DevExpress.XtraEditors.CheckEdit checkEditAttention;
		private DevExpress.XtraEditors.CheckEdit checkEditCreditorCode;
		private DevExpress.XtraEditors.CheckEdit checkEditCreditorName;
		private DevExpress.XtraEditors.CheckEdit checkEditDescription;
		private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
		private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
		private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
		private DevExpress.XtraEditors.CheckEdit checkEditNote;
		private DevExpress.XtraEditors.CheckEdit checkEditOutstanding;
		private DevExpress.XtraEditors.CheckEdit checkEditPhone_Fax;
		private DevExpress.XtraEditors.CheckEdit checkEditRemark;
		private DevExpress.XtraEditors.CheckEdit checkEditUDF;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnDelete;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnEditGoodsReceivedNoteData;
		private DevExpress.XtraEditors.SimpleButton sbtnView;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
		private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
		private DevExpress.XtraEditors.TextEdit textEditKeyWord;
		private System.Windows.Forms.Label labelKeyWord;

		public FormGoodsReceivedNoteFind(GoodsReceivedNoteCommand cmd) {
			InitializeComponent();
			this.AfterInitializeComponent();
			this.Icon = Application.Icon;

			// The grid is initialized with the DBSetting before any data source is bound to it.
			goodsReceivedNoteGrid1.Initialize(cmd.DBSetting);
			myGoodsReceivedNoteCommand = cmd;
			myDataTable = new DataTable();
			myDBSetting = myGoodsReceivedNoteCommand.DBSetting;
			myUserAuthentication =
				UserAuthentication.GetOrCreate(myGoodsReceivedNoteCommand.DBSetting);

			myScriptObject = ScriptManager.CreateObject(this.myDBSetting, "GoodsReceivedNoteFind");

			// The search-result control is tied to the same "ToBeUpdate" field the grid uses as
			// its tick column.
			ucSearchResult1.Initialize(goodsReceivedNoteGrid1.GridView, "ToBeUpdate");
			goodsReceivedNoteGrid1.DataSource = myDataTable;
			ucSearchResult1.ShowButtons = true;

			FormSettings.Load(CriteriaFilename, this, false);

			Tag = EnterKeyMessageFilter.NoFilter;

			// Adds the tick column to the still-empty table. FormInitialize comes last so scripts
			// see the fully set-up form and table.
			AddNewColumn();
			FormInitialize();
		}
		void FormInitialize() {
			FormInitializeEventArgs args = new FormInitializeEventArgs(this);
			// The argument's runtime type is passed next to the instance, so the script method is
			// looked up with that parameter list.
			this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
		}
		private void FormGRList_Load(object sender, EventArgs e) {
			this.textEditKeyWord.Focus();
		}

		/// <summary>
		/// Runs from both the Closing handler and Dispose, so a normal close writes the file twice
		/// with the same values.
		/// </summary>
		private void SaveCriteria() {
			FormSettings settings = new FormSettings(this);
			settings.Add(this.checkEditAddress, "Checked");
			settings.Add(this.checkEditAgent, "Checked");
			settings.Add(this.checkEditAttention, "Checked");
			settings.Add(this.checkEditCreditorCode, "Checked");
			settings.Add(this.checkEditCreditorName, "Checked");
			settings.Add(this.checkEditDescription, "Checked");
			settings.Add(this.checkEditDocDate, "Checked");
			settings.Add(this.checkEditDocNo, "Checked");
			settings.Add(this.checkEditNote, "Checked");
			settings.Add(this.checkEditPhone_Fax, "Checked");
			settings.Add(this.checkEditRemark, "Checked");
			settings.Add(this.checkEditUDF, "Checked");
			settings.Add(this.checkEditDetailUDF, "Checked");
			settings.Add(this.checkEditOutstanding, "Checked");
			settings.Save(CriteriaFilename);
		}

		/// <summary>
		/// Its name must match the grid's TickColumnFieldName and the "ToBeUpdate = True" filter in
		/// CheckSelection. The false default leaves new rows unticked.
		/// </summary>
		private void AddNewColumn() {
			DataColumn col = new DataColumn();
			col.DataType = typeof(bool);
			col.AllowDBNull = true;
			col.Caption = "Check";
			col.ColumnName = "ToBeUpdate";
			col.DefaultValue = false;
			this.myDataTable.Columns.Add(col);
		}

		private void simpleButtonSearch_Click(object sender, EventArgs e) {
			BasicSearch(myLoadAllColumns);
		}

		/// <summary>
		/// Every ticked checkbox copies the same keyword into its criteria fields, and unticked
		/// ones leave their fields unset. For example, ticking Address and Remark with keyword
		/// "ABC" sets InvAddr1 to InvAddr4 and Remark1 to Remark4 all to "ABC". ShowOnlyOutstanding
		/// is set every time, ticked or not.
		/// </summary>
		private void BasicSearch(bool isSearchAll) {
			// To prevent double call of simpleButtonSearch_Click() after enter key is pressed
			if (myInSearch) {
				return;
			}
			myInSearch = true;
			// Commits pending grid edits, such as a freshly clicked tick, into the table before
			// the search runs.
			goodsReceivedNoteGrid1.EndEdit();

			try {
				GoodsReceivedNoteCriteria criteria = new GoodsReceivedNoteCriteria();
				goodsReceivedNoteGrid1.GridControl.MainView.UpdateCurrentRow();
				criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

				if (checkEditAgent.Checked) {
					criteria.Agent = this.textEditKeyWord.Text;
				}

				if (checkEditAttention.Checked) {
					criteria.Attention = this.textEditKeyWord.Text;
				}

				if (this.checkEditCreditorCode.Checked) {
					criteria.CreditorCode = this.textEditKeyWord.Text;
				}

				if (checkEditCreditorName.Checked) {
					criteria.CreditorName = this.textEditKeyWord.Text;
				}

				if (checkEditAddress.Checked) {
					criteria.InvAddr1 = this.textEditKeyWord.Text;
					criteria.InvAddr2 = this.textEditKeyWord.Text;
					criteria.InvAddr3 = this.textEditKeyWord.Text;
					criteria.InvAddr4 = this.textEditKeyWord.Text;
				}

				if (checkEditPhone_Fax.Checked)
				{
					criteria.Fax1 = this.textEditKeyWord.Text;
					criteria.Phone1 = this.textEditKeyWord.Text;
				}

				if (checkEditDescription.Checked) {
					criteria.Description = this.textEditKeyWord.Text;
				}

				if (this.checkEditDocDate.Checked) {
					criteria.DocDate = this.textEditKeyWord.Text;
				}

				if (this.checkEditDocNo.Checked) {
					criteria.DocNo = this.textEditKeyWord.Text;
				}

				if (this.checkEditNote.Checked) {
					criteria.Note = this.textEditKeyWord.Text;
				}

				if (this.checkEditRemark.Checked) {
					criteria.Remark1 = this.textEditKeyWord.Text;
					criteria.Remark2 = this.textEditKeyWord.Text;
					criteria.Remark3 = this.textEditKeyWord.Text;
					criteria.Remark4 = this.textEditKeyWord.Text;
				}

				if (this.checkEdit_BatchNo.Checked) {
					criteria.BatchNo = this.textEditKeyWord.Text;
				}

				if (checkEditUDF.Checked) {
					criteria.UDF = this.textEditKeyWord.Text;
				}

				if (checkEditDetailUDF.Checked) {
					criteria.DetailUDF = this.textEditKeyWord.Text;
				}

				criteria.ShowOnlyOutstanding = this.checkEditOutstanding.Checked;
	
				// The grid is unbound while the command fills the table and the script runs. The
				// finally block rebinds it even if the search throws.
				goodsReceivedNoteGrid1.DataSource = null;
				string sqlSelectColumnList = goodsReceivedNoteGrid1.BuildSQLColumnList(isSearchAll);
				myGoodsReceivedNoteCommand.BasicSearch(criteria, sqlSelectColumnList, this.myDataTable, "ToBeUpdate");
				// The command may rebuild the table's columns, so the tick column is added back if
				// it is missing.
				if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0) {
					AddNewColumn();
				}
				CommonFunction.GenerateMonthYear(myDataTable, "DocDate");

				FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myDataTable);
				this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
			} finally {
				goodsReceivedNoteGrid1.DataSource = myDataTable;
				myInSearch = false;
			}
		}

		/// <summary>
		/// Returns false when no row is ticked. Setting DialogResult to None keeps a button's
		/// dialog result from closing the form. Otherwise it builds the key array and a quoted
		/// list: ticked rows with DocNo GR-1 and GR-2 give "'GR-1', 'GR-2'".
		/// </summary>
		private bool CheckSelection() {
			goodsReceivedNoteGrid1.EndEdit();
			DataRow[] selectedRows = this.myDataTable.Select("ToBeUpdate = True");
			if (selectedRows.Length == 0) {
				AppMessage.ShowMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_GoodsReceivedNoteDoesNotSelected));
				this.DialogResult = DialogResult.None;
				return false;
			}
			int i = 0;
			mySelectedDocKeys = new long[selectedRows.Length];
			mySelectedDocNos = "";
			foreach(DataRow row in selectedRows) {
				mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				if (mySelectedDocNos.Length != 0) {
					mySelectedDocNos += ", ";
				}
				mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
			}
			return true;
		}

		private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e) {
			// Created once and reused, so the advanced dialog reopens with the previous criteria.
			if (myCriteria == null) {
				this.myCriteria = new GoodsReceivedNoteAdvanceCriteria(this.myDBSetting);
			}
			myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			using (FormAdvancedSearch frmSearch = new FormAdvancedSearch(this.myCriteria, myDBSetting)) {
				if (frmSearch.ShowDialog(this) == DialogResult.OK) {
					if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0) {
						AddNewColumn();
					}
									
					// KeepSearchResult flows both ways: into the criteria before the dialog and
					// back to the result control after it.
					ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
					Cursor oldCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					myInSearch = true;
					try {
						// Always passes false, so advanced search never asks for all columns,
						// unlike BasicSearch after a reload.
						string sqlSelectColumnList = goodsReceivedNoteGrid1.BuildSQLColumnList(false);
						myGoodsReceivedNoteCommand.AdvSearch2(this.myCriteria, sqlSelectColumnList, myDataTable, "ToBeUpdate");
						CommonFunction.GenerateMonthYear(myDataTable, "DocDate");

						FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myDataTable);
						this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
					} catch (AppException ex) {
						AppMessage.ShowErrorMessage(ex.Message);
					} finally {
						myInSearch = false;
						Cursor.Current = oldCursor;
					}
				}
			}
		}

		private void FormGRList_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			SaveCriteria();
		}

		/// <summary>
		/// Raised by the grid. It switches the form into all-columns mode for the rest of its life
		/// and searches again.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e) {
			myLoadAllColumns = true;
			BasicSearch(true);
		}

		private void simpleButtonCancel_Click(object sender, EventArgs e) {
			Close();
		}

		private void simpleButtonClear_Click(object sender, EventArgs e) {
			this.textEditKeyWord.Text = string.Empty;
			// Reloads the saved checkbox states, so the boxes go back to what was last saved, not
			// to designer defaults.
			FormSettings.Load(CriteriaFilename, this, false);
		}

		// To search when enter is pressed
		private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) {
				this.simpleButtonSearch.Focus();
				simpleButtonSearch.PerformClick();
			}
		}

		// Edit
		private void sbtnEdit_Click(object sender, EventArgs e) {
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT", this)) {
				return;
			}
			if (!CheckSelection()) {
				return;
			}

			// With the printed-document policy on, each selected document printed at least once
			// needs the extra right. The first refusal cancels the whole edit.
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
				foreach (long docKey in this.mySelectedDocKeys) {
					if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0) {
						if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.DocumentPrintedItem))) {
							return;
						}
					}
				}
			}

			// Confirmation is asked only for more than one document. A single document opens
			// directly.
			if (this.mySelectedDocKeys.Length > 1)
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_EditfollowingGoodsReceivedNote, this.mySelectedDocNos))) {
					return;
				}
			}
			// The find window closes only when Edit reports that every selected document loaded.
			if (this.Edit(this.mySelectedDocKeys)) {
				Close();
			}
		}

		// View
		private void sbtnView_Click(object sender, EventArgs e) {
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_VIEW", this)) {
				return;
			}

			if (!CheckSelection()) {
				return;
			}

			if (this.mySelectedDocKeys.Length > 1)
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_ViewfollowingGoodsReceivedNote, this.mySelectedDocNos))) {
					return;
				}
			}
			if (this.View(this.mySelectedDocKeys)) {
				Close();
			}
		}

		// Delete
		private void sbtnDelete_Click(object sender, EventArgs e) {
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DELETE", this)) {
				return;
			}

			if (!CheckSelection()) {
				return;
			}

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
				foreach (long docKey in this.mySelectedDocKeys) {
					if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0) {
						if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.PrintedDocumentCannotBeDeleted))) {
							return;
						}
					}
				}
			}

			// Unlike Edit and View, Delete always asks for confirmation, even for one document.
			if (!AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_DeletefollowingGoodsReceivedNote, this.mySelectedDocNos))) {
				return;
			}

			if (this.Delete(this.mySelectedDocKeys)) {
				Close();
			}
		}

		private void goodsReceivedNoteGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
			GridViewHelper.DrawGroupPanelString(sender, e, false, this.myDBSetting);
		}

		private void sbtnClose_Click(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Deletes one document at a time, then drops its row from the table by key. Rows.Find
		/// searches on the table's primary key. An exception stops the loop, so documents earlier
		/// in the list stay deleted and false is returned. The success message counts
		/// docKeyList.Length.
		/// </summary>
		private bool Delete(long[] docKeyList) {
			bool result = false;
			try {
				foreach (long docKey in docKeyList) {
					this.myGoodsReceivedNoteCommand.Delete(docKey);
					DataRow row = this.myDataTable.Rows.Find(docKey);
					if (row != null) {
						row.Delete();
					}
				}
				result = true;
				AppMessage.ShowMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ShowMessage_TotalRecordHasDeleted, docKeyList.Length.ToString()));
			} catch(System.Data.DBConcurrencyException) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_OperationAborted));
			} catch (AppException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Returns false if any document could not be loaded (null or AppException) but still goes
		/// on with the rest. A document refused for being transferred does not make the result
		/// false.
		/// </summary>
		private bool Edit(long[] docKeyList) {
			bool result = true;
			foreach (long docKey in docKeyList) {
				GoodsReceivedNote goodsReceivedNote = null;
				try {
					goodsReceivedNote = myGoodsReceivedNoteCommand.Edit(docKey);
					if (goodsReceivedNote == null) {
						AppMessage.ShowMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_RecordDoesNotExist));
					}
				} catch (AppException ex) {
					AppMessage.ShowErrorMessage(ex.Message);
				}

				if (goodsReceivedNote != null) {
					bool canEdit = true;
					if (goodsReceivedNote.ToDocType.ToString().Length > 0)
					{
						if (SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy.UseCanEditTransferredDocumentsInOption) {
							if (!SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy.CanEditTransferredDocuments) {
								AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.TransferredDocumentCannotBeUpdated));
								canEdit = false;
							}
						} else if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.TransferredDocumentCannotBeUpdated))) {
							canEdit = false;
						}
					}

					if (canEdit) {
						FormGoodsReceivedNoteCmd.StartEntryForm(goodsReceivedNote);
					}
				} else {
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Same loading and result rules as Edit, without the transferred-document check.
		/// </summary>
		private bool View(long[] docKeyList) {
			bool result = true;
			foreach (long docKey in docKeyList) {
				GoodsReceivedNote goodsReceivedNote = null;
				try {
					goodsReceivedNote = myGoodsReceivedNoteCommand.View(docKey);
					if (goodsReceivedNote == null) {
						AppMessage.ShowMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_RecordDoesNotExist));
					}
				} catch (AppException ex) {
					AppMessage.ShowErrorMessage(ex.Message);
				}
				if (goodsReceivedNote != null) {
					FormGoodsReceivedNoteCmd.StartEntryForm(goodsReceivedNote);
				} else {
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Shortcuts: F2 edits, F12 views, F3 selects and focuses the keyword box. Delete deletes
		/// selected documents only when focus is outside the keyword box. Edit, View and Delete
		/// fire only if their button is enabled.
		/// </summary>
		private void FormGoodsReceivedNoteFind_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.F2) {
				if (this.sbtnEdit.Enabled) {
					sbtnEdit.PerformClick();
				}
				e.Handled = true;
			}else if (e.KeyCode == Keys.F12) {
				if (this.sbtnView.Enabled) {
					sbtnView.PerformClick();
				}
				e.Handled = true;
			} else if (e.KeyCode == Keys.Delete) {
				Control ctrl = ActiveControl;
				// Walks up the parents from the focused control. For example, focus in an inner
				// editor of textEditKeyWord reaches the box, so the key stays with the text and no
				// delete happens.
				while (ctrl != null && ctrl != this.textEditKeyWord) {
					ctrl = ctrl.Parent;
				}
				if (ctrl == null) {
					if (this.sbtnDelete.Enabled) {
						sbtnDelete.PerformClick();
					}
					e.Handled = true;
				}
			} else if (e.KeyCode == Keys.F3) {
				this.textEditKeyWord.SelectAll();
				this.textEditKeyWord.Focus();
				e.Handled = true;
			}
		}

		// Edit GoodsReceivedNote Data
		private void sbtnEditGoodsReceivedNoteData_Click(object sender, EventArgs e) {
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this)) {
				return;
			}
			
			if (!CheckSelection()) {
				return;
			}

			try {
				DataTable dataTable = myGoodsReceivedNoteCommand.GetDocumentInfoTable(this.mySelectedDocKeys);
				// Opens the data-edit form by its assembly-qualified type name, with constructor
				// parameter types for the command and the document info table. This form stays
				// open afterwards.
				new ThreadForm(typeof(FormEditGoodsReceivedNoteData).AssemblyQualifiedName, new Type[] {myGoodsReceivedNoteCommand.GetType(), dataTable.GetType() }, new object[] {myGoodsReceivedNoteCommand , dataTable}).Show();
			} catch (AppException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		protected override void Dispose(bool disposing) {
			// Saves criteria before disposing components, so the checkbox states are still
			// readable.
			SaveCriteria();
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. It wires the event handlers and sets Search as AcceptButton and Close
		/// as CancelButton. It also sets the grid's tick column to "ToBeUpdate", the column that
		/// AddNewColumn creates.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGoodsReceivedNoteFind));
			this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditPhone_Fax = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditRemark = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditAgent = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditAddress = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditAttention = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditCreditorCode = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
			this.labelKeyWord = new System.Windows.Forms.Label();
			this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
			this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
			this.checkEditCreditorName = new DevExpress.XtraEditors.CheckEdit();
			this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_BatchNo = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditOutstanding = new DevExpress.XtraEditors.CheckEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnEditGoodsReceivedNoteData = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.goodsReceivedNoteGrid1 = new GoodsReceivedNoteGrid();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_BatchNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditOutstanding.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkEditDocNo
			// 
			resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
			this.checkEditDocNo.Name = "checkEditDocNo";
			this.checkEditDocNo.Properties.AccessibleDescription = resources.GetString("checkEditDocNo.Properties.AccessibleDescription");
			this.checkEditDocNo.Properties.AccessibleName = resources.GetString("checkEditDocNo.Properties.AccessibleName");
			this.checkEditDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocNo.Properties.AutoHeight")));
			this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
			this.checkEditDocNo.Properties.DisplayValueChecked = resources.GetString("checkEditDocNo.Properties.DisplayValueChecked");
			this.checkEditDocNo.Properties.DisplayValueGrayed = resources.GetString("checkEditDocNo.Properties.DisplayValueGrayed");
			this.checkEditDocNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocNo.Properties.DisplayValueUnchecked");
			// 
			// checkEditPhone_Fax
			// 
			resources.ApplyResources(this.checkEditPhone_Fax, "checkEditPhone_Fax");
			this.checkEditPhone_Fax.Name = "checkEditPhone_Fax";
			this.checkEditPhone_Fax.Properties.AccessibleDescription = resources.GetString("checkEditPhone_Fax.Properties.AccessibleDescription");
			this.checkEditPhone_Fax.Properties.AccessibleName = resources.GetString("checkEditPhone_Fax.Properties.AccessibleName");
			this.checkEditPhone_Fax.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditPhone_Fax.Properties.AutoHeight")));
			this.checkEditPhone_Fax.Properties.Caption = resources.GetString("checkEditPhone_Fax.Properties.Caption");
			this.checkEditPhone_Fax.Properties.DisplayValueChecked = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueChecked");
			this.checkEditPhone_Fax.Properties.DisplayValueGrayed = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueGrayed");
			this.checkEditPhone_Fax.Properties.DisplayValueUnchecked = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueUnchecked");
			// 
			// checkEditRemark
			// 
			resources.ApplyResources(this.checkEditRemark, "checkEditRemark");
			this.checkEditRemark.Name = "checkEditRemark";
			this.checkEditRemark.Properties.AccessibleDescription = resources.GetString("checkEditRemark.Properties.AccessibleDescription");
			this.checkEditRemark.Properties.AccessibleName = resources.GetString("checkEditRemark.Properties.AccessibleName");
			this.checkEditRemark.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditRemark.Properties.AutoHeight")));
			this.checkEditRemark.Properties.Caption = resources.GetString("checkEditRemark.Properties.Caption");
			this.checkEditRemark.Properties.DisplayValueChecked = resources.GetString("checkEditRemark.Properties.DisplayValueChecked");
			this.checkEditRemark.Properties.DisplayValueGrayed = resources.GetString("checkEditRemark.Properties.DisplayValueGrayed");
			this.checkEditRemark.Properties.DisplayValueUnchecked = resources.GetString("checkEditRemark.Properties.DisplayValueUnchecked");
			// 
			// checkEditAgent
			// 
			resources.ApplyResources(this.checkEditAgent, "checkEditAgent");
			this.checkEditAgent.Name = "checkEditAgent";
			this.checkEditAgent.Properties.AccessibleDescription = resources.GetString("checkEditAgent.Properties.AccessibleDescription");
			this.checkEditAgent.Properties.AccessibleName = resources.GetString("checkEditAgent.Properties.AccessibleName");
			this.checkEditAgent.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAgent.Properties.AutoHeight")));
			this.checkEditAgent.Properties.Caption = resources.GetString("checkEditAgent.Properties.Caption");
			this.checkEditAgent.Properties.DisplayValueChecked = resources.GetString("checkEditAgent.Properties.DisplayValueChecked");
			this.checkEditAgent.Properties.DisplayValueGrayed = resources.GetString("checkEditAgent.Properties.DisplayValueGrayed");
			this.checkEditAgent.Properties.DisplayValueUnchecked = resources.GetString("checkEditAgent.Properties.DisplayValueUnchecked");
			// 
			// checkEditAddress
			// 
			resources.ApplyResources(this.checkEditAddress, "checkEditAddress");
			this.checkEditAddress.Name = "checkEditAddress";
			this.checkEditAddress.Properties.AccessibleDescription = resources.GetString("checkEditAddress.Properties.AccessibleDescription");
			this.checkEditAddress.Properties.AccessibleName = resources.GetString("checkEditAddress.Properties.AccessibleName");
			this.checkEditAddress.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAddress.Properties.AutoHeight")));
			this.checkEditAddress.Properties.Caption = resources.GetString("checkEditAddress.Properties.Caption");
			this.checkEditAddress.Properties.DisplayValueChecked = resources.GetString("checkEditAddress.Properties.DisplayValueChecked");
			this.checkEditAddress.Properties.DisplayValueGrayed = resources.GetString("checkEditAddress.Properties.DisplayValueGrayed");
			this.checkEditAddress.Properties.DisplayValueUnchecked = resources.GetString("checkEditAddress.Properties.DisplayValueUnchecked");
			// 
			// checkEditDescription
			// 
			resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
			this.checkEditDescription.Name = "checkEditDescription";
			this.checkEditDescription.Properties.AccessibleDescription = resources.GetString("checkEditDescription.Properties.AccessibleDescription");
			this.checkEditDescription.Properties.AccessibleName = resources.GetString("checkEditDescription.Properties.AccessibleName");
			this.checkEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDescription.Properties.AutoHeight")));
			this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
			this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString("checkEditDescription.Properties.DisplayValueChecked");
			this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString("checkEditDescription.Properties.DisplayValueGrayed");
			this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
			// 
			// checkEditAttention
			// 
			resources.ApplyResources(this.checkEditAttention, "checkEditAttention");
			this.checkEditAttention.Name = "checkEditAttention";
			this.checkEditAttention.Properties.AccessibleDescription = resources.GetString("checkEditAttention.Properties.AccessibleDescription");
			this.checkEditAttention.Properties.AccessibleName = resources.GetString("checkEditAttention.Properties.AccessibleName");
			this.checkEditAttention.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAttention.Properties.AutoHeight")));
			this.checkEditAttention.Properties.Caption = resources.GetString("checkEditAttention.Properties.Caption");
			this.checkEditAttention.Properties.DisplayValueChecked = resources.GetString("checkEditAttention.Properties.DisplayValueChecked");
			this.checkEditAttention.Properties.DisplayValueGrayed = resources.GetString("checkEditAttention.Properties.DisplayValueGrayed");
			this.checkEditAttention.Properties.DisplayValueUnchecked = resources.GetString("checkEditAttention.Properties.DisplayValueUnchecked");
			// 
			// checkEditCreditorCode
			// 
			resources.ApplyResources(this.checkEditCreditorCode, "checkEditCreditorCode");
			this.checkEditCreditorCode.Name = "checkEditCreditorCode";
			this.checkEditCreditorCode.Properties.AccessibleDescription = resources.GetString("checkEditCreditorCode.Properties.AccessibleDescription");
			this.checkEditCreditorCode.Properties.AccessibleName = resources.GetString("checkEditCreditorCode.Properties.AccessibleName");
			this.checkEditCreditorCode.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCreditorCode.Properties.AutoHeight")));
			this.checkEditCreditorCode.Properties.Caption = resources.GetString("checkEditCreditorCode.Properties.Caption");
			this.checkEditCreditorCode.Properties.DisplayValueChecked = resources.GetString("checkEditCreditorCode.Properties.DisplayValueChecked");
			this.checkEditCreditorCode.Properties.DisplayValueGrayed = resources.GetString("checkEditCreditorCode.Properties.DisplayValueGrayed");
			this.checkEditCreditorCode.Properties.DisplayValueUnchecked = resources.GetString("checkEditCreditorCode.Properties.DisplayValueUnchecked");
			// 
			// checkEditDocDate
			// 
			resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
			this.checkEditDocDate.Name = "checkEditDocDate";
			this.checkEditDocDate.Properties.AccessibleDescription = resources.GetString("checkEditDocDate.Properties.AccessibleDescription");
			this.checkEditDocDate.Properties.AccessibleName = resources.GetString("checkEditDocDate.Properties.AccessibleName");
			this.checkEditDocDate.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocDate.Properties.AutoHeight")));
			this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
			this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString("checkEditDocDate.Properties.DisplayValueChecked");
			this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
			this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
			// 
			// labelKeyWord
			// 
			resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
			this.labelKeyWord.BackColor = System.Drawing.Color.Transparent;
			this.labelKeyWord.Name = "labelKeyWord";
			// 
			// textEditKeyWord
			// 
			resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
			this.textEditKeyWord.Name = "textEditKeyWord";
			this.textEditKeyWord.Properties.AccessibleDescription = resources.GetString("textEditKeyWord.Properties.AccessibleDescription");
			this.textEditKeyWord.Properties.AccessibleName = resources.GetString("textEditKeyWord.Properties.AccessibleName");
			this.textEditKeyWord.Properties.AutoHeight = ((bool)(resources.GetObject("textEditKeyWord.Properties.AutoHeight")));
			this.textEditKeyWord.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditKeyWord.Properties.Mask.AutoComplete")));
			this.textEditKeyWord.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.BeepOnError")));
			this.textEditKeyWord.Properties.Mask.EditMask = resources.GetString("textEditKeyWord.Properties.Mask.EditMask");
			this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.IgnoreMaskBlank")));
			this.textEditKeyWord.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditKeyWord.Properties.Mask.MaskType")));
			this.textEditKeyWord.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditKeyWord.Properties.Mask.PlaceHolder")));
			this.textEditKeyWord.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.SaveLiteral")));
			this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.ShowPlaceHolders")));
			this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat")));
			this.textEditKeyWord.Properties.NullValuePrompt = resources.GetString("textEditKeyWord.Properties.NullValuePrompt");
			this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditKeyWord.Properties.NullValuePromptShowForEmptyValue")));
			this.textEditKeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditKeyWord_KeyDown);
			// 
			// simpleButtonSearch
			// 
			resources.ApplyResources(this.simpleButtonSearch, "simpleButtonSearch");
			this.simpleButtonSearch.Name = "simpleButtonSearch";
			this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
			// 
			// simpleButtonClear
			// 
			resources.ApplyResources(this.simpleButtonClear, "simpleButtonClear");
			this.simpleButtonClear.Name = "simpleButtonClear";
			this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
			// 
			// checkEditCreditorName
			// 
			resources.ApplyResources(this.checkEditCreditorName, "checkEditCreditorName");
			this.checkEditCreditorName.Name = "checkEditCreditorName";
			this.checkEditCreditorName.Properties.AccessibleDescription = resources.GetString("checkEditCreditorName.Properties.AccessibleDescription");
			this.checkEditCreditorName.Properties.AccessibleName = resources.GetString("checkEditCreditorName.Properties.AccessibleName");
			this.checkEditCreditorName.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCreditorName.Properties.AutoHeight")));
			this.checkEditCreditorName.Properties.Caption = resources.GetString("checkEditCreditorName.Properties.Caption");
			this.checkEditCreditorName.Properties.DisplayValueChecked = resources.GetString("checkEditCreditorName.Properties.DisplayValueChecked");
			this.checkEditCreditorName.Properties.DisplayValueGrayed = resources.GetString("checkEditCreditorName.Properties.DisplayValueGrayed");
			this.checkEditCreditorName.Properties.DisplayValueUnchecked = resources.GetString("checkEditCreditorName.Properties.DisplayValueUnchecked");
			// 
			// ucSearchResult1
			// 
			resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
			this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
			this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
			this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
			this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
			this.ucSearchResult1.Appearance.Options.UseBackColor = true;
			this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.ucSearchResult1.Name = "ucSearchResult1";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.simpleButtonAdvanceSearch);
			this.panel1.Controls.Add(this.textEditKeyWord);
			this.panel1.Controls.Add(this.simpleButtonSearch);
			this.panel1.Controls.Add(this.simpleButtonClear);
			this.panel1.Controls.Add(this.labelKeyWord);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Name = "panel1";
			// 
			// simpleButtonAdvanceSearch
			// 
			resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
			this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
			this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.checkEditDetailUDF);
			this.groupBox1.Controls.Add(this.checkEdit_BatchNo);
			this.groupBox1.Controls.Add(this.checkEditNote);
			this.groupBox1.Controls.Add(this.checkEditDocDate);
			this.groupBox1.Controls.Add(this.checkEditDescription);
			this.groupBox1.Controls.Add(this.checkEditPhone_Fax);
			this.groupBox1.Controls.Add(this.checkEditRemark);
			this.groupBox1.Controls.Add(this.checkEditCreditorName);
			this.groupBox1.Controls.Add(this.checkEditAddress);
			this.groupBox1.Controls.Add(this.checkEditDocNo);
			this.groupBox1.Controls.Add(this.checkEditAttention);
			this.groupBox1.Controls.Add(this.checkEditCreditorCode);
			this.groupBox1.Controls.Add(this.checkEditAgent);
			this.groupBox1.Controls.Add(this.checkEditUDF);
			this.groupBox1.Controls.Add(this.checkEditOutstanding);
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditDetailUDF
			// 
			resources.ApplyResources(this.checkEditDetailUDF, "checkEditDetailUDF");
			this.checkEditDetailUDF.Name = "checkEditDetailUDF";
			this.checkEditDetailUDF.Properties.AccessibleDescription = resources.GetString("checkEditDetailUDF.Properties.AccessibleDescription");
			this.checkEditDetailUDF.Properties.AccessibleName = resources.GetString("checkEditDetailUDF.Properties.AccessibleName");
			this.checkEditDetailUDF.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDetailUDF.Properties.AutoHeight")));
			this.checkEditDetailUDF.Properties.Caption = resources.GetString("checkEditDetailUDF.Properties.Caption");
			this.checkEditDetailUDF.Properties.DisplayValueChecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueChecked");
			this.checkEditDetailUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditDetailUDF.Properties.DisplayValueGrayed");
			this.checkEditDetailUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueUnchecked");
			// 
			// checkEdit_BatchNo
			// 
			resources.ApplyResources(this.checkEdit_BatchNo, "checkEdit_BatchNo");
			this.checkEdit_BatchNo.Name = "checkEdit_BatchNo";
			this.checkEdit_BatchNo.Properties.AccessibleDescription = resources.GetString("checkEdit_BatchNo.Properties.AccessibleDescription");
			this.checkEdit_BatchNo.Properties.AccessibleName = resources.GetString("checkEdit_BatchNo.Properties.AccessibleName");
			this.checkEdit_BatchNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_BatchNo.Properties.AutoHeight")));
			this.checkEdit_BatchNo.Properties.Caption = resources.GetString("checkEdit_BatchNo.Properties.Caption");
			this.checkEdit_BatchNo.Properties.DisplayValueChecked = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueChecked");
			this.checkEdit_BatchNo.Properties.DisplayValueGrayed = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueGrayed");
			this.checkEdit_BatchNo.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueUnchecked");
			// 
			// checkEditNote
			// 
			resources.ApplyResources(this.checkEditNote, "checkEditNote");
			this.checkEditNote.Name = "checkEditNote";
			this.checkEditNote.Properties.AccessibleDescription = resources.GetString("checkEditNote.Properties.AccessibleDescription");
			this.checkEditNote.Properties.AccessibleName = resources.GetString("checkEditNote.Properties.AccessibleName");
			this.checkEditNote.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditNote.Properties.AutoHeight")));
			this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
			this.checkEditNote.Properties.DisplayValueChecked = resources.GetString("checkEditNote.Properties.DisplayValueChecked");
			this.checkEditNote.Properties.DisplayValueGrayed = resources.GetString("checkEditNote.Properties.DisplayValueGrayed");
			this.checkEditNote.Properties.DisplayValueUnchecked = resources.GetString("checkEditNote.Properties.DisplayValueUnchecked");
			// 
			// checkEditUDF
			// 
			resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
			this.checkEditUDF.Name = "checkEditUDF";
			this.checkEditUDF.Properties.AccessibleDescription = resources.GetString("checkEditUDF.Properties.AccessibleDescription");
			this.checkEditUDF.Properties.AccessibleName = resources.GetString("checkEditUDF.Properties.AccessibleName");
			this.checkEditUDF.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditUDF.Properties.AutoHeight")));
			this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
			this.checkEditUDF.Properties.DisplayValueChecked = resources.GetString("checkEditUDF.Properties.DisplayValueChecked");
			this.checkEditUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditUDF.Properties.DisplayValueGrayed");
			this.checkEditUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditUDF.Properties.DisplayValueUnchecked");
			// 
			// checkEditOutstanding
			// 
			resources.ApplyResources(this.checkEditOutstanding, "checkEditOutstanding");
			this.checkEditOutstanding.Name = "checkEditOutstanding";
			this.checkEditOutstanding.Properties.AccessibleDescription = resources.GetString("checkEditOutstanding.Properties.AccessibleDescription");
			this.checkEditOutstanding.Properties.AccessibleName = resources.GetString("checkEditOutstanding.Properties.AccessibleName");
			this.checkEditOutstanding.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditOutstanding.Properties.AutoHeight")));
			this.checkEditOutstanding.Properties.Caption = resources.GetString("checkEditOutstanding.Properties.Caption");
			this.checkEditOutstanding.Properties.DisplayValueChecked = resources.GetString("checkEditOutstanding.Properties.DisplayValueChecked");
			this.checkEditOutstanding.Properties.DisplayValueGrayed = resources.GetString("checkEditOutstanding.Properties.DisplayValueGrayed");
			this.checkEditOutstanding.Properties.DisplayValueUnchecked = resources.GetString("checkEditOutstanding.Properties.DisplayValueUnchecked");
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnEditGoodsReceivedNoteData);
			this.panelControl1.Controls.Add(this.sbtnView);
			this.panelControl1.Controls.Add(this.sbtnEdit);
			this.panelControl1.Controls.Add(this.sbtnDelete);
			this.panelControl1.Controls.Add(this.sbtnClose);
			this.panelControl1.Name = "panelControl1";
			// 
			// sbtnEditGoodsReceivedNoteData
			// 
			resources.ApplyResources(this.sbtnEditGoodsReceivedNoteData, "sbtnEditGoodsReceivedNoteData");
			this.sbtnEditGoodsReceivedNoteData.Name = "sbtnEditGoodsReceivedNoteData";
			this.sbtnEditGoodsReceivedNoteData.Click += new System.EventHandler(this.sbtnEditGoodsReceivedNoteData_Click);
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
			// sbtnDelete
			// 
			resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
			this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
			this.sbtnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDelete.Appearance.GradientMode")));
			this.sbtnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDelete.Appearance.Image")));
			this.sbtnDelete.Appearance.Options.UseForeColor = true;
			this.sbtnDelete.Name = "sbtnDelete";
			this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
			// 
			// sbtnClose
			// 
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
			// 
			// panelControl2
			// 
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.goodsReceivedNoteGrid1);
			this.panelControl2.Controls.Add(this.ucSearchResult1);
			this.panelControl2.Name = "panelControl2";
			// 
			// goodsReceivedNoteGrid1
			// 
			resources.ApplyResources(this.goodsReceivedNoteGrid1, "goodsReceivedNoteGrid1");
			this.goodsReceivedNoteGrid1.Name = "goodsReceivedNoteGrid1";
			this.goodsReceivedNoteGrid1.ShowTickColumn = true;
			this.goodsReceivedNoteGrid1.TickColumnFieldName = "ToBeUpdate";
			this.goodsReceivedNoteGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
			this.goodsReceivedNoteGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.goodsReceivedNoteGrid1_DrawGroupPanelEvent);
			// 
			// FormGoodsReceivedNoteFind
			// 
			this.AcceptButton = this.simpleButtonSearch;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panel1);
			this.Name = "FormGoodsReceivedNoteFind";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormGRList_Closing);
			this.Load += new System.EventHandler(this.FormGRList_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormGoodsReceivedNoteFind_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_BatchNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditOutstanding.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
