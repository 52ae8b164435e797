/*
 * Lets a user find cancel-purchase-order documents by keyword or by advanced criteria, tick rows
 * in a grid, and then edit, view, delete or edit the master data of the ticked documents. Searches
 * go through a CancelPOCommand that fills one shared DataTable. That table stays bound to the grid
 * except while a search is refilling it, and its Boolean ToBeUpdate column carries the ticks.
 * After each load, a script object receives the form, its panels and the table through the nested
 * event-argument classes. Every action on rows first runs CheckSelection, which copies the ticked
 * keys and numbers into fields that the action then reads. Search-field check states are saved to
 * a settings file on closing and on dispose, and restored at construction.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Invoicing;

using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.Application;
using System.ComponentModel;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    public class FormCancelPOFind : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Base of the arguments handed to the script methods. It holds the form and exposes its
        /// filter, grid and button panels, the grid control and the database setting, so a script
        /// can alter the layout or the data.
        /// </summary>
        public class FormEventArgs
        {
            FormCancelPOFind myForm;

            public FormEventArgs(FormCancelPOFind form)
            {
                this.myForm = form;
            }

            public PanelControl PanelFilter
            {
                get { return myForm.panel1; }
            }

            public PanelControl PanelGrid
            {
                get { return myForm.panelControl2; }
            }

            public PanelControl PanelButton
            {
                get { return myForm.panelControl1; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.cancelPOGrid1.GridControl; }
            }

            public FormCancelPOFind Form
            {
                get { return myForm; }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to the script method OnFormInitialize once, at the end of the constructor.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormCancelPOFind form)
                : base(form)
            { }
        }

        /// <summary>
        /// Passed to OnFormLoadData after each basic or advanced search. It carries the table just
        /// filled, which is the same table that is bound to the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormCancelPOFind form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }

		/// <summary>
		/// Database setting taken from the command. It is shared with scripts through
		/// FormEventArgs.DBSetting and used for the access-right and print-count checks.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// The one table for the whole life of the form. Searches are given this table, and the
		/// grid is rebound to it after each search.
		/// </summary>
		private DataTable myDataTable;
		private CancelPOCommand myCancelPurchaseOrderCommand;
		private CancelPOAdvanceCriteria myCriteria;
		/// <summary>
		/// Set while a search is running. BasicSearch returns at once when it is already set, so a
		/// second trigger during a search does nothing.
		/// </summary>
		private bool myInSearch;
		/// <summary>
		/// Filled by CheckSelection with the DocKey of every ticked row, in table order. Edit,
		/// View, Delete and the master-data button read it straight after.
		/// </summary>
		private long[] mySelectedDocKeys;
		/// <summary>
		/// Becomes true once the grid asks to reload all columns and is never reset here, so from
		/// then on the Search button also requests every column.
		/// </summary>
		private bool myLoadAllColumns;
		/// <summary>
		/// Ticked document numbers, each in single quotes and joined by a comma and a space, used
		/// in the confirmation messages.
		/// </summary>
		private string mySelectedDocNos;

		/// <summary>
		/// Settings file that holds the check states of the search-field boxes. It is read in the
		/// constructor and by Clear, and written by SaveCriteria.
		/// </summary>
		private const string CriteriaFilename = "CancelPOFind.setting";
        private ScriptObject myScriptObject;

        protected UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private CancelPOGrid cancelPOGrid1;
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
        private DevExpress.XtraEditors.SimpleButton sbtnEditCancelPOData;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private System.Windows.Forms.Label labelKeyWord;
        
        /// <summary>
        /// Order matters here. The grid is initialized with the database setting before the table
        /// is bound, saved settings are applied after the controls exist, the tick column is added
        /// to the already bound table, and OnFormInitialize runs last so the script sees a fully
        /// built form.
        /// </summary>
        public FormCancelPOFind(CancelPOCommand cmd)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            this.cancelPOGrid1.Initialize(cmd.DBSetting);

			myCancelPurchaseOrderCommand = cmd;
			myDataTable = new DataTable();

            myDBSetting = myCancelPurchaseOrderCommand.DBSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myCancelPurchaseOrderCommand.DBSetting);
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "CancelPOFind");

            // Links the search-result control to the grid view and the tick column name, so its
            // buttons act on the ToBeUpdate field.
            this.ucSearchResult1.Initialize(cancelPOGrid1.GridView, "ToBeUpdate");
            this.cancelPOGrid1.DataSource = myDataTable;
            this.ucSearchResult1.ShowButtons = true;

			FormUtils.FormSettings.Load(CriteriaFilename, this, false);

            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            AddNewColumn();

            FormInitialize();
		}

        /// <summary>
        /// This method will run the script method "OnFormInitialize" 
        /// after form is initialized
        /// </summary>
        private void FormInitialize()
        {   
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }
        
		private void FormPRList_Load(object sender, EventArgs e)
		{
			this.textEditKeyWord.Focus();
		}

		/// <summary>
		/// Stores only the Checked state of each search-field box; the keyword text is not saved.
		/// Runs both on Closing and in Dispose.
		/// </summary>
		private void SaveCriteria()
		{
            FormSettings settings = new FormSettings(this);
            settings.Add(checkEditAddress, "Checked");
            settings.Add(checkEditAgent, "Checked");
            settings.Add(checkEditAttention, "Checked");
            settings.Add(checkEditCreditorCode, "Checked");
            settings.Add(checkEditCreditorName, "Checked");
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
        /// Adds the nullable Boolean tick column, defaulting to false, which the grid shows as its
        /// tick column and CheckSelection filters on. Callers check IndexOf first, because adding a
        /// second column with the same name throws.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn tempColumn = new DataColumn();
            tempColumn.DataType = typeof(Boolean);
            tempColumn.AllowDBNull = true;
            tempColumn.Caption = "Check";
            tempColumn.ColumnName = "ToBeUpdate";
            tempColumn.DefaultValue = false;

            myDataTable.Columns.Add(tempColumn);

        }

		private void simpleButtonSearch_Click(object sender, EventArgs e)
		{
			BasicSearch(myLoadAllColumns);
		}

		/// <summary>
		/// Builds a criteria object in which every checked field receives the same keyword text.
		/// For example, with Doc No and Remark checked and keyword X, DocNo and Remark1 to Remark4
		/// all become X while unchecked fields stay unset. isSearchAll decides whether the grid's
		/// column list covers all columns.
		/// </summary>
		private void BasicSearch(bool isSearchAll)
		{
			if (myInSearch)
				return;

			myInSearch = true;
            // Commits any pending grid edit, including tick changes, before the table is refilled.
            this.cancelPOGrid1.EndEdit();
			try
			{
				CancelPOCriteria criteria = new CancelPOCriteria();
                cancelPOGrid1.GridControl.MainView.UpdateCurrentRow();
                criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;

				if (checkEditAgent.Checked)
					criteria.Agent = this.textEditKeyWord.Text;
				if (checkEditAttention.Checked)
					criteria.Attention = this.textEditKeyWord.Text;
				if (checkEditCreditorCode.Checked)
					criteria.CreditorCode = this.textEditKeyWord.Text;
                if (checkEditCreditorName.Checked)
                    criteria.CreditorName = this.textEditKeyWord.Text;
				if (checkEditAddress.Checked)
				{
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
				if (checkEditDescription.Checked)
					criteria.Description = this.textEditKeyWord.Text;
                if (checkEditDocDate.Checked)
                    criteria.DocDate = this.textEditKeyWord.Text;
				if (checkEditDocNo.Checked)
					criteria.DocNo = this.textEditKeyWord.Text;
				if (checkEditNote.Checked)
					criteria.Note = this.textEditKeyWord.Text;
				if (checkEditRemark.Checked)
				{
					criteria.Remark1 = this.textEditKeyWord.Text;
					criteria.Remark2 = this.textEditKeyWord.Text;
					criteria.Remark3 = this.textEditKeyWord.Text;
					criteria.Remark4 = this.textEditKeyWord.Text;
				}
				if (checkEditUDF.Checked)
					criteria.UDF = this.textEditKeyWord.Text;
                if (checkEditDetailUDF.Checked)
                    criteria.DetailUDF = this.textEditKeyWord.Text;

                // Unbinding during the refill keeps the grid from reacting to each change in the
                // table. The finally block rebinds it even if the search throws.
                this.cancelPOGrid1.DataSource = null;
                string sqlColumnList = this.cancelPOGrid1.BuildSQLColumnList(isSearchAll);

				myCancelPurchaseOrderCommand.BasicSearch(criteria, sqlColumnList, myDataTable, "ToBeUpdate");

                // Re-adds the tick column if the fill left the table without it.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    this.AddNewColumn();
                // Runs before the script call, so OnFormLoadData sees the table after this step.
                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, myDataTable);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
			}
			finally
			{
                // There is no catch in this method, so an exception still reaches the caller, but
                // only after the grid is rebound and the search flag is cleared.
                this.cancelPOGrid1.DataSource = myDataTable;
				myInSearch = false;
			}
		}

		/// <summary>
		/// When nothing is ticked, shows a message, resets DialogResult to None so a modal form
		/// stays open, and returns false. Otherwise it fills mySelectedDocKeys and
		/// mySelectedDocNos; with ticked rows A1 and A2, the text becomes 'A1', 'A2'.
		/// </summary>
		private bool CheckSelection()
		{
            cancelPOGrid1.EndEdit();
			// This filter matches only rows whose tick is true; rows with a null or false tick are
			// left out.
			DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");
			if (selectedRows.Length == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(CancelPOStringId.ErrorMessage_CancelPODoesNotSelected));
				this.DialogResult = DialogResult.None;
				return false;
			}

			int index = 0;
			mySelectedDocKeys = new long[selectedRows.Length];
			mySelectedDocNos = "";

			foreach (DataRow row in selectedRows)
			{
				mySelectedDocKeys[index++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				if (mySelectedDocNos.Length != 0)
					mySelectedDocNos += ", ";
				mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
			}
			return true;
		}

		/// <summary>
		/// The advanced criteria object is created once and reused, so the dialog shows the
		/// criteria of the previous advanced search. Its KeepSearchResult is copied from the result
		/// control before the dialog and copied back after OK.
		/// </summary>
		private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
		{
			if (myCriteria == null)
			{
				myCriteria = new CancelPOAdvanceCriteria(myDBSetting);
			}
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

			using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					// Here the tick column is ensured before the search, whereas BasicSearch
					// checks after it.
					if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
					    AddNewColumn();

                    this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
					Cursor previousCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;

					// Sets the shared flag so that a basic search started meanwhile returns at
					// once.
					myInSearch = true;
					try
					{
						this.cancelPOGrid1.DataSource = null;
                        // Advanced search always asks for the default column list, whatever
                        // myLoadAllColumns holds.
                        string sqlColumnList = this.cancelPOGrid1.BuildSQLColumnList(false);
                        myCancelPurchaseOrderCommand.AdvSearch2(myCriteria, sqlColumnList, myDataTable, "ToBeUpdate");
                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                        FormLoadDataEventArgs be = new FormLoadDataEventArgs(this, myDataTable);
                        myScriptObject.RunMethod("OnFormLoadData", new Type[] { be.GetType() }, new object[] { be });
					}
					catch (AppException ex)
					{
						// Only AppException is shown to the user. The finally block rebinds the
						// grid, clears the flag and restores the cursor in every case.
						AppMessage.ShowErrorMessage(ex.Message);
					}
					finally
					{
                        this.cancelPOGrid1.DataSource = myDataTable;
						myInSearch = false;
						Cursor.Current = previousCursor;
					}
				}
			}
		}

		private void FormPRList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveCriteria();
		}

		/// <summary>
		/// Handler for the grid's ReloadAllColumnsEvent.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e)
		{
			myLoadAllColumns = true;
			BasicSearch(true);
		}

		private void simpleButtonCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void simpleButtonClear_Click(object sender, EventArgs e)
		{
			this.textEditKeyWord.Text = string.Empty;
			// Reloads the saved check states, so the boxes return to what the settings file holds
			// rather than to fixed defaults.
			FormUtils.FormSettings.Load(CriteriaFilename, this, false);
		}

        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				this.simpleButtonSearch.Focus();
				simpleButtonSearch.PerformClick();
			}
		}

		/// <summary>
		/// Checks run in this order: the edit right, a ticked selection, then, if the
		/// printed-document option is on, a printed-edit right for any selected document already
		/// printed. The first failure ends the click. More than one document needs a confirmation
		/// listing their numbers, and the form closes only when Edit reports that every document
		/// opened.
		/// </summary>
		private void sbtnEdit_Click(object sender, EventArgs e)
		{
			if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_EDIT", this))
				return;

			if (!CheckSelection())
				return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				foreach (long docKey in mySelectedDocKeys)
				{
					// A print count above zero needs the extra right; the loop stops at the first
					// document that fails it.
					if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "XP", docKey) > 0
						&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Message_ModifyPrintedDocument)))
						return;
				}
			}

			if (mySelectedDocKeys.Length > 1)
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(
					CancelPOStringId.ConfirmMessage_EditfollowingCancelPO, mySelectedDocNos)))
					return;

			if (Edit(mySelectedDocKeys))
				this.Close();
		}

		/// <summary>
		/// Same flow as editing, but without the printed-document check.
		/// </summary>
		private void sbtnView_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_VIEW", this))
				return;

			if (!CheckSelection())
				return;

			if (mySelectedDocKeys.Length > 1)
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(
					CancelPOStringId.ConfirmMessage_ViewfollowingCancelPO, mySelectedDocNos)))
					return;

			if (View(mySelectedDocKeys))
				this.Close();
		}

		private void sbtnDelete_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_DELETE", this))
				return;

			if (!CheckSelection())
				return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				foreach (long docKey in mySelectedDocKeys)
				{
					if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "XP", docKey) > 0
						&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Message_DeletePrintedDocument)))

						return;
				}
			}

			// Unlike edit and view, delete always asks for confirmation, even for a single
			// document.
			if (!AppMessage.ShowConfirmMessage(Localizer.GetString(
				CancelPOStringId.ConfirmMessage_DeletefollowingCancelPO, mySelectedDocNos)))
				return;

			if (Delete(mySelectedDocKeys))
				this.Close();
		}
        
        private void cancelPOGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, false, this.myDBSetting);
        }

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Deletes each document through the command and removes its row from the table. An
		/// exception aborts the loop, so documents deleted before it stay deleted and the result is
		/// false. The success message reports the number of keys passed in.
		/// </summary>
		private bool Delete(long[] docKeyList)
		{
			bool result = false;

			try
			{
				foreach (long docKey in docKeyList)
				{
					myCancelPurchaseOrderCommand.Delete(docKey);

					// Rows.Find looks up by the table's primary key; a key that is not found is
					// skipped.
					DataRow row = myDataTable.Rows.Find(docKey);
					if (row != null)
						row.Delete();
				}
				result = true;
				AppMessage.ShowMessage(this,
					Localizer.GetString(CancelPOStringId.ShowMessage_TotalRecordHasDeleted, docKeyList.Length.ToString()));
			}
			catch (DBConcurrencyException)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(CancelPOStringId.ErrorMessage_OperationAborted));
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}

			return result;
		}

		/// <summary>
		/// Opens an entry form for each key separately. A missing record, or a data or application
		/// error, is reported and makes the result false, but the loop goes on with the remaining
		/// keys, so the caller closes this form only when all of them opened.
		/// </summary>
		private bool Edit(long[] docKeyList)
		{
			bool result = true;

			foreach (long docKey in docKeyList)
			{
				CancelPO doc = null;
				try
				{
					doc = myCancelPurchaseOrderCommand.Edit(docKey);
					if (doc == null)
						AppMessage.ShowMessage(this, Localizer.GetString(CancelPOStringId.ErrorMessage_RecordDoesNotExist));
				}
				catch (DataAccessException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
                catch (CYDETOR.TelroNex.ContextException.StandardApplicationException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
				if (doc != null)
					FormCancelPOCmd.StartEntryForm(doc);
				else
					result = false;
			}
			return result;
		}

		/// <summary>
		/// Same as Edit, but loads each document through the command's View.
		/// </summary>
		private bool View(long[] docKeyList)
		{
			bool result = true;

			foreach (long docKey in docKeyList)
			{
				CancelPO doc = null;
				try
				{
					doc = myCancelPurchaseOrderCommand.View(docKey);
					if (doc == null)
						AppMessage.ShowMessage(this, Localizer.GetString(CancelPOStringId.ErrorMessage_RecordDoesNotExist));
				}
				catch (DataAccessException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
                catch (CYDETOR.TelroNex.ContextException.StandardApplicationException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }

				if (doc != null)
					FormCancelPOCmd.StartEntryForm(doc);
				else
					result = false;
			}
			return result;
		}

		/// <summary>
		/// Shortcuts are F2 for edit, F12 for view, F3 to select the keyword box and Delete for
		/// delete. Each action runs only through its button, and only while that button is enabled.
		/// </summary>
		private void FormCancelPurchaseOrderFind_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F2)
			{
				if (this.sbtnEdit.Enabled)
					this.sbtnEdit.PerformClick();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F12)
			{
				if (this.sbtnView.Enabled)
					this.sbtnView.PerformClick();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete)
			{
				// Walks up from the focused control. If the keyword box is on that path, the key
				// is left for text editing; otherwise it triggers delete.
				Control current = this.ActiveControl;
				while (current != null && current != this.textEditKeyWord)
				{
					current = current.Parent;
				}
				if (current == null)
				{
					if (this.sbtnDelete.Enabled)
						this.sbtnDelete.PerformClick();
					e.Handled = true;
				}
			}
			else if (e.KeyCode == Keys.F3)
			{
				this.textEditKeyWord.SelectAll();
				this.textEditKeyWord.Focus();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Checks the access right and the selection, fetches info for the ticked documents, then
		/// opens FormEditCancelPOData by type name in a ThreadForm, with the command and the table
		/// as constructor arguments.
		/// </summary>
		private void sbtnEditCancelPOData_Click(object sender, EventArgs e)
		{
			if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this))
				return;

			if (!CheckSelection())
				return;

			try
			{
				DataTable documentInfoTable = myCancelPurchaseOrderCommand.GetDocumentInfoTable(this.mySelectedDocKeys);
				new ThreadForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.FormEditCancelPOData).AssemblyQualifiedName, new Type[] { myCancelPurchaseOrderCommand.GetType(), documentInfoTable.GetType() }, new object[] { myCancelPurchaseOrderCommand, documentInfoTable }).Show();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

        /// <summary>
        /// Saves the search-field states before releasing components, so they are written even if
        /// the form is disposed without the Closing event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the shared resources for one check box, reading each property under the given
        /// name as the key prefix. The resource file must hold every one of these keys.
        /// </summary>
        private void ApplyCheckEditResources(System.ComponentModel.ComponentResourceManager resources, CheckEdit checkEdit, string name)
        {
            resources.ApplyResources(checkEdit, name);
            checkEdit.Name = name;
            checkEdit.Properties.AccessibleDescription = resources.GetString(name + ".Properties.AccessibleDescription");
            checkEdit.Properties.AccessibleName = resources.GetString(name + ".Properties.AccessibleName");
            checkEdit.Properties.AutoHeight = (bool)resources.GetObject(name + ".Properties.AutoHeight");
            checkEdit.Properties.Caption = resources.GetString(name + ".Properties.Caption");
            checkEdit.Properties.DisplayValueChecked = resources.GetString(name + ".Properties.DisplayValueChecked");
            checkEdit.Properties.DisplayValueGrayed = resources.GetString(name + ".Properties.DisplayValueGrayed");
            checkEdit.Properties.DisplayValueUnchecked = resources.GetString(name + ".Properties.DisplayValueUnchecked");
        }

        /// <summary>
        /// Builds the controls and applies localized resources. It places the filter, button and
        /// grid panels, makes the search button the accept button and the close button the cancel
        /// button, and wires the events that the handlers above depend on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCancelPOFind));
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
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnEditCancelPOData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cancelPOGrid1 = new CancelPOGrid();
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
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // search field check boxes
            // 
            ApplyCheckEditResources(resources, this.checkEditDocNo, "checkEditDocNo");
            ApplyCheckEditResources(resources, this.checkEditPhone_Fax, "checkEditPhone_Fax");
            ApplyCheckEditResources(resources, this.checkEditRemark, "checkEditRemark");
            ApplyCheckEditResources(resources, this.checkEditAgent, "checkEditAgent");
            ApplyCheckEditResources(resources, this.checkEditAddress, "checkEditAddress");
            ApplyCheckEditResources(resources, this.checkEditDescription, "checkEditDescription");
            ApplyCheckEditResources(resources, this.checkEditAttention, "checkEditAttention");
            ApplyCheckEditResources(resources, this.checkEditCreditorCode, "checkEditCreditorCode");
            ApplyCheckEditResources(resources, this.checkEditDocDate, "checkEditDocDate");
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
            ApplyCheckEditResources(resources, this.checkEditCreditorName, "checkEditCreditorName");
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
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditDetailUDF, checkEditNote, checkEditUDF
            // 
            ApplyCheckEditResources(resources, this.checkEditDetailUDF, "checkEditDetailUDF");
            ApplyCheckEditResources(resources, this.checkEditNote, "checkEditNote");
            ApplyCheckEditResources(resources, this.checkEditUDF, "checkEditUDF");
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnEditCancelPOData);
            this.panelControl1.Controls.Add(this.sbtnView);
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnEditCancelPOData
            // 
            resources.ApplyResources(this.sbtnEditCancelPOData, "sbtnEditCancelPOData");
            this.sbtnEditCancelPOData.Name = "sbtnEditCancelPOData";
            this.sbtnEditCancelPOData.Click += new System.EventHandler(this.sbtnEditCancelPOData_Click);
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
            this.panelControl2.Controls.Add(this.cancelPOGrid1);
            this.panelControl2.Controls.Add(this.ucSearchResult1);
            this.panelControl2.Name = "panelControl2";
            // 
            // cancelPOGrid1
            // 
            resources.ApplyResources(this.cancelPOGrid1, "cancelPOGrid1");
            this.cancelPOGrid1.Name = "cancelPOGrid1";
            this.cancelPOGrid1.ShowTickColumn = true;
            this.cancelPOGrid1.TickColumnFieldName = "ToBeUpdate";
            this.cancelPOGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.cancelPOGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.cancelPOGrid1_DrawGroupPanelEvent);
            // 
            // FormCancelPOFind
            // 
            this.AcceptButton = this.simpleButtonSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.Name = "FormCancelPOFind";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPRList_Closing);
            this.Load += new System.EventHandler(this.FormPRList_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormCancelPurchaseOrderFind_KeyUp);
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
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
