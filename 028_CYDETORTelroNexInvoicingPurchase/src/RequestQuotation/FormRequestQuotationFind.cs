/*
 * Lets the user find request quotation documents, either by one keyword matched against the fields
 * whose checkboxes are ticked or through an advanced criteria dialog, and then view, edit, delete
 * or bulk-edit the rows ticked in the grid. Every search fills the one myDataTable bound to the
 * grid, whose boolean "ToBeUpdate" column records the ticks. CheckSelection turns the ticked rows
 * into mySelectedDocKeys and mySelectedDocNos, and each action handler reads those right after
 * calling it. The checkbox states are written to a settings file when the form closes or is
 * disposed, and read back at construction and on Clear. Script hooks receive event args that
 * expose the form's panels, its grid and the loaded table.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    public partial class FormRequestQuotationFind : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Taken from the command in the constructor; also handed to scripts through
        /// FormEventArgs.DBSetting.
        /// </summary>
        DBSetting myDBSetting; // Hold DBSetting
        /// <summary>
        /// The only table the grid is bound to; each search gets this same instance and the grid is
        /// rebound to it afterwards, so scripts and the grid see one object.
        /// </summary>
        DataTable myDataTable;
        RequestQuotationCommand myRequestQuotationCommand;
        /// <summary>
        /// Created on the first advanced search and then kept, so the dialog reopens with the
        /// criteria last entered.
        /// </summary>
        RequestQuotationAdvanceCriteria myCriteria;
        /// <summary>
        /// Re-entrancy flag: set for the length of a load so that a basic search started meanwhile,
        /// for example by a grid event, returns at once.
        /// </summary>
        bool myInSearch = false;
        /// <summary>
        /// Filled only by CheckSelection; the action handlers read it straight after a successful
        /// CheckSelection call.
        /// </summary>
        long[] mySelectedDocKeys;
        /// <summary>
        /// Becomes true once the grid asks to reload all columns; nothing shown resets it, so every
        /// later Search click also asks for all columns.
        /// </summary>
        bool myLoadAllColumns = false;
        /// <summary>
        /// Quoted, comma-separated document numbers for confirmation messages, e.g. 'A', 'B'.
        /// </summary>
        string mySelectedDocNos;

        /// <summary>
        /// The same file name is used for saving the checkbox states and for loading them back.
        /// </summary>
        const string CriteriaFilename = "RequestQTFind.setting";
        ScriptObject myScriptObject;

        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// InitializeComponent must come first because every later step uses the controls it
        /// creates.
        /// </summary>
        public FormRequestQuotationFind(RequestQuotationCommand cmd)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = Application.Icon;

            // The grid is initialised with the database setting before any table is bound to it.
            requestQuotationGrid1.Initialize(cmd.DBSetting);
            
            myRequestQuotationCommand = cmd;
            myDataTable = new DataTable();
            myDBSetting = myRequestQuotationCommand.DBSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myRequestQuotationCommand.DBSetting);
            // Script hooks are looked up under the name "RequestQuotationFind"; FormInitialize and
            // both searches call methods on this object.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "RequestQuotationFind");

            // Ties the search-result control to the grid view and to the tick column, so its
            // buttons work on the same column CheckSelection reads.
            ucSearchResult1.Initialize(this.requestQuotationGrid1.GridView, "ToBeUpdate");
            requestQuotationGrid1.DataSource = myDataTable;
            ucSearchResult1.ShowButtons = true;

            // Restores the checkbox states that SaveCriteria wrote last time.
            FormUtils.FormSettings.Load(CriteriaFilename, this, false);

            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            // The tick column is added before the initialize script runs, so the script already
            // sees it in the table.
            this.AddNewColumn();
            this.FormInitialize();
        }

        /// <summary>
        /// Runs the script's OnFormInitialize method with args that let it reach the panels and the
        /// grid.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Records the Checked state of the fourteen search-option checkboxes and writes them to
        /// CriteriaFilename. It runs from both the Closing handler and Dispose, so one form can
        /// save twice; the second save writes the same states.
        /// </summary>
        private void SaveCriteria()
        {
            FormUtils.FormSettings settings = new FormUtils.FormSettings(this);
            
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
            settings.Add(checkEditOutstanding, "Checked");

            settings.Save(CriteriaFilename);
        }

        /// <summary>
        /// Puts the cursor in the keyword box so the user can type at once.
        /// </summary>
        private void FormSOList_Load(object sender, EventArgs e)
        {
            textEditKeyWord.Focus();
        }

        /// <summary>
        /// Adds the nullable boolean tick column, defaulting to false. Callers check IndexOf first,
        /// because adding a second column with the same name to a DataTable throws.
        /// </summary>
        private void AddNewColumn()
        {
            System.Data.DataColumn myColumn = new DataColumn();
            myColumn.DataType = typeof(bool);
            myColumn.AllowDBNull = true;
            myColumn.Caption = "Check";
            myColumn.ColumnName = "ToBeUpdate";
            myColumn.DefaultValue = false;
            myDataTable.Columns.Add(myColumn);
        }

        /// <summary>
        /// Passes the sticky all-columns flag, so after one reload of all columns basic searches
        /// keep fetching every column.
        /// </summary>
        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            BasicSearch(myLoadAllColumns);
        }

        /// <summary>
        /// Builds criteria from the keyword and the ticked checkboxes, then reloads myDataTable.
        /// Fields whose checkbox is unticked are left unset. One checkbox can fill several fields:
        /// with Address ticked and keyword "Main", all eight delivery and invoice address lines get
        /// "Main". The Outstanding option is always copied, ticked or not. The grid is unbound
        /// during the load and rebound in finally, even when the search throws.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch == true) return;
            myInSearch = true;
            this.requestQuotationGrid1.EndEdit();
            try
            {
                // Search Criteria
                RequestQuotationCriteria criteria = new RequestQuotationCriteria();

                // Commits a pending edit in the grid, such as a tick just clicked, before the
                // table is reloaded.
                requestQuotationGrid1.GridControl.MainView.UpdateCurrentRow();

                // Passes on whether the previous results should be kept.
                criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;


                if (checkEditAgent.Checked)
                {
                    criteria.Agent = textEditKeyWord.Text;
                }
                if (checkEditAttention.Checked)
                {
                    criteria.Attention = textEditKeyWord.Text;
                }
                if (checkEditCreditorCode.Checked)
                {
                    criteria.CreditorCode = textEditKeyWord.Text;
                }
                if (checkEditCreditorName.Checked)
                {
                    criteria.CreditorName = textEditKeyWord.Text;
                }
                if (checkEditAddress.Checked)
                {
                    criteria.DeliverAddr1 = textEditKeyWord.Text;
                    criteria.DeliverAddr2 = textEditKeyWord.Text;
                    criteria.DeliverAddr3 = textEditKeyWord.Text;
                    criteria.DeliverAddr4 = textEditKeyWord.Text;
                    criteria.InvAddr1 = textEditKeyWord.Text;
                    criteria.InvAddr2 = textEditKeyWord.Text;
                    criteria.InvAddr3 = textEditKeyWord.Text;
                    criteria.InvAddr4 = textEditKeyWord.Text;
                }
                if (checkEditPhone_Fax.Checked)
                {
                    criteria.Fax1 = textEditKeyWord.Text;
                    criteria.DeliverFax1 = textEditKeyWord.Text;
                    criteria.DeliverPhone1 = textEditKeyWord.Text;
                    criteria.Phone1 = textEditKeyWord.Text;
                }
                if (checkEditDescription.Checked)
                {
                    criteria.Description = textEditKeyWord.Text;
                }
                if (checkEditDocDate.Checked)
                {
                    criteria.DocDate = textEditKeyWord.Text;
                }
                if (checkEditDocNo.Checked)
                {
                    criteria.DocNo = textEditKeyWord.Text;
                }
                if (checkEditNote.Checked)
                {
                    criteria.Note = textEditKeyWord.Text;
                }
                if (checkEditRemark.Checked)
                {
                    criteria.Remark1 = textEditKeyWord.Text;
                    criteria.Remark2 = textEditKeyWord.Text;
                    criteria.Remark3 = textEditKeyWord.Text;
                    criteria.Remark4 = textEditKeyWord.Text;
                }
                if (checkEditUDF.Checked)
                {
                    criteria.UDF = textEditKeyWord.Text;
                }
                if (checkEditDetailUDF.Checked)
                {
                    criteria.DetailUDF = textEditKeyWord.Text;
                }

                criteria.ShowOnlyOutstanding = checkEditOutstanding.Checked;

                // Unbinding keeps the grid from reacting to each change while the command refills
                // the table.
                requestQuotationGrid1.DataSource = null;
                // isSearchAll decides whether the column list holds every grid column or only the
                // shown ones.
                string fields = requestQuotationGrid1.BuildSQLColumnList(isSearchAll);
                myRequestQuotationCommand.BasicSearch(criteria, fields, myDataTable, "ToBeUpdate");
                // The fill can leave the table without the tick column, so it is added again when
                // missing.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();
                // Adds month/year values derived from DocDate to the table.
                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");

                // Lets scripts change the loaded rows before the grid is rebound in finally.
                FormLoadDataEventArgs loadDataEventArgs = new FormLoadDataEventArgs(this, myDataTable);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { loadDataEventArgs.GetType() }, new object[] { loadDataEventArgs });
            }
            finally
            {
                requestQuotationGrid1.DataSource = myDataTable;
                myInSearch = false;
            }
        }

        /// <summary>
        /// Turns the ticked rows into the selection fields. With none ticked it shows a message,
        /// sets DialogResult to None so a dialog-result button cannot close the form, and returns
        /// false. With two rows ticked, DocNo A and B, it gives two keys and the text "'A', 'B'".
        /// </summary>
        private bool CheckSelection()
        {
            this.requestQuotationGrid1.EndEdit();
            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localization.Localizer.GetString(RequestQuotationStringId.ErrorMessage_RequestQuotationDoesNotSelected));
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return false;
            }

            int i = 0;
            mySelectedDocKeys = new long[rows.Length];
            mySelectedDocNos = "";
            foreach (System.Data.DataRow myRow in rows)
            {
                // DocKey is converted with the library's Convert class, not System.Convert.
                mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]);
                if (mySelectedDocNos.Length > 0)
                    mySelectedDocNos += ", ";
                mySelectedDocNos += "\'" + myRow["DocNo"].ToString() + "\'";
            }

            return true;
        }

        /// <summary>
        /// Opens the advanced dialog with the kept criteria. After OK it copies KeepSearchResult
        /// back to the result control and reloads the table with the default column list. Here the
        /// tick column is checked before the search, not after it.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
                myCriteria = new RequestQuotationAdvanceCriteria(myDBSetting);

            myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        AddNewColumn();

                    this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    // The cursor in use is saved so finally can restore it whether the search
                    // succeeds or fails.
                    System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursor.Current;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    myInSearch = true;
                    try
                    {
                        requestQuotationGrid1.DataSource = null;
                        string fields = requestQuotationGrid1.BuildSQLColumnList(false);
                        myRequestQuotationCommand.AdvSearch2(myCriteria, fields, myDataTable, "ToBeUpdate");
                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                        // Invoke Script event (Form Load Data)
                        FormLoadDataEventArgs loadDataEventArgs = new FormLoadDataEventArgs(this, myDataTable);
                        myScriptObject.RunMethod("OnFormLoadData", new Type[] { loadDataEventArgs.GetType() }, new object[] { loadDataEventArgs });
                        
                    }
                    catch (AppException ex)
                    {
                        // Only AppException is caught here; the return still runs finally, which
                        // rebinds the grid and restores the cursor.
                        AppMessage.ShowErrorMessage(ex.Message);
                        return;
                    }
                    finally
                    {
                        requestQuotationGrid1.DataSource = myDataTable;
                        myInSearch = false;
                        System.Windows.Forms.Cursor.Current = cursor;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the checkbox states when the form closes.
        /// </summary>
        private void FormSOList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Raised by the grid; sets the sticky flag and searches again at once with all columns.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            this.BasicSearch(true);
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Empties the keyword and reloads the saved file. The file is written only on close or
        /// dispose, so the checkboxes go back to their state at the last close, not to defaults.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            textEditKeyWord.Text = string.Empty;
            FormUtils.FormSettings.Load(CriteriaFilename, this, false);
        }

        /// <summary>
        /// Enter in the keyword box moves focus to Search and clicks it, the same as clicking it
        /// with the mouse.
        /// </summary>
        private void textEditKeyWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.simpleButtonSearch.Focus();
                this.simpleButtonSearch.PerformClick();
            }
        }

        /// <summary>
        /// Checks the edit right, then the selection. When printed-document rights are on, each
        /// selected document printed at least once asks for the printed-edit right, so the check
        /// can run once per printed document. Confirmation is asked only when more than one
        /// document is selected. The form closes only if Edit returns true.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            // Access Right Checking
            if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_EDIT", this) == false) return;

            if (!CheckSelection())
                return;

            // Check Printed Document
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "RQ", docKey) > 0)
                    {
                        if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_PRINTED_EDIT", this,
                                    Localization.Localizer.GetString(BaseStringId.PrintedEdit)) == false) return;
                    }
                }
            }

            if (mySelectedDocKeys.Length > 1 && (!AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(RequestQuotationStringId.ConfirmMessage_EditfollowingRequestQuotation, mySelectedDocNos))))
                return;

            if (this.Edit(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Same order as edit but with no printed-document check; a single selected document opens
        /// without confirmation.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
            // Access Right Checking
            if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_VIEW", this) == false) return;

            if (!CheckSelection())
                return;

            if (mySelectedDocKeys.Length > 1 && (!AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(RequestQuotationStringId.ConfirmMessage_ViewfollowingRequestQuotation, mySelectedDocNos))))
                return;

            if (this.View(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Unlike edit and view, delete always asks for confirmation, even for one document.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            // Access Right Checking
            if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_DELETE", this) == false) return;

            if (!CheckSelection())
                return;

            // Check Printed Document
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in mySelectedDocKeys)
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "RQ", docKey) > 0)
                    {
                        if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_PRINTED_DELETE", this,
                                    Localization.Localizer.GetString(BaseStringId.PrintedDelete)) == false) return;
                    }
                }
            }

            if (!AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(RequestQuotationStringId.ConfirmMessage_DeletefollowingRequestQuotation, mySelectedDocNos)))
                return;

            if (this.Delete(mySelectedDocKeys))
                this.Close();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Draws the grid's group panel text through the shared helper.
        /// </summary>
        private void requestQuotationGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, false, myDBSetting);
        }

        /// <summary>
        /// Deletes each document through the command and removes its row with Rows.Find, which
        /// needs a primary key on the table. If an exception stops the loop, documents already
        /// deleted stay deleted, no count message appears and false is returned. The count shown is
        /// the number of keys passed in.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool result = false;
            try
            {
                foreach (long key in docKeyList)
                {
                    this.myRequestQuotationCommand.Delete(key);
                    System.Data.DataRow row = myDataTable.Rows.Find(key);
                    if (row != null)
                        row.Delete();
                }
                result = true;
                AppMessage.ShowMessage(this, Localization.Localizer.GetString(RequestQuotationStringId.ShowMessage_TotalRecordHasDeleted, docKeyList.Length.ToString()));
            }
            catch (System.Data.DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(RequestQuotationStringId.ErrorMessage_OperationAborted));
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Loads each document for editing and opens an entry form for it. The result is false if
        /// any key gives no document or throws AppException. A document kept from editing because
        /// it was transferred still leaves the result true, so the find form still closes.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool result = true;
            foreach (long key in docKeyList)
            {
                RequestQuotation doc = null;
                try
                {
                    doc = this.myRequestQuotationCommand.Edit(key);
                    if (doc == null)
                        AppMessage.ShowMessage(this, Localization.Localizer.GetString(RequestQuotationStringId.ErrorMessage_RecordDoesNotExist));
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }

                if (doc != null)
                {
                    bool editDoc = true;
                    //  Check if the Request Quotation has been transferred to other document.
                    if (doc.ToDocType.ToString().Length > 0)
                    {
                        if (SystemOptionPolicy.GetOrCreate(myDBSetting).RequestQuotationSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
                        {
                            if (!SystemOptionPolicy.GetOrCreate(myDBSetting).RequestQuotationSystemOptionPolicy.CanEditTransferredDocuments)
                            {
                                AppMessage.ShowErrorMessage(Localization.Localizer.GetString(BaseStringId.EditTransferredItems));
                                editDoc = false;
                            }
                        }
                        else
                        {
                            if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_EDIT_TRANSFERRED_ITEMS", Localization.Localizer.GetString(BaseStringId.EditTransferredItems)) == false)
                            {
                                editDoc = false;
                            }
                        }
                    }

                    if (editDoc == true) FormRequestQuotationCmd.StartEntryForm(doc);
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Like Edit but with no transfer check; any missing or failing document makes the result
        /// false, and the other documents still open.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool result = true;
            foreach (long key in docKeyList)
            {
                RequestQuotation doc = null;
                try
                {
                    doc = this.myRequestQuotationCommand.View(key);
                    if (doc == null)
                        AppMessage.ShowMessage(this, Localization.Localizer.GetString(RequestQuotationStringId.ErrorMessage_RecordDoesNotExist));
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }

                if (doc != null)
                {
                    FormRequestQuotationCmd.StartEntryForm(doc);
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Keyboard shortcuts: F2 edits, F12 views, Delete deletes and F3 selects the keyword text.
        /// Each button action is taken only while that button is enabled, and the key is marked
        /// handled either way.
        /// </summary>
        private void FormRequestQuotationFind_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                if (this.sbtnEdit.Enabled)
                    this.sbtnEdit.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F12)
            {
                if (this.sbtnView.Enabled)
                    this.sbtnView.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                // Walks up the parent chain from the focused control; reaching null means the
                // focus is outside the keyword box, so Delete there removes the text and not
                // documents.
                System.Windows.Forms.Control ctrl = this.ActiveControl;
                // Check if is not in the keyword textbox.
                while (ctrl != null && ctrl != this.textEditKeyWord)
                    ctrl = ctrl.Parent;
                if (ctrl == null)
                {
                    // Delete the Request Quotation.
                    if (this.sbtnDelete.Enabled)
                        this.sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F3)
            {
                textEditKeyWord.SelectAll();
                textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// After the access check and selection, it gets document info for the selected keys and
        /// opens FormEditRequestQuotationData in a ThreadForm. This form stays open.
        /// </summary>
        private void sbtnEditRequestQuotationData_Click(object sender, EventArgs e)
        {
            // Access Right Checking
            if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this) == false) return;

            if (!this.CheckSelection())
                return;
            try
            {
                System.Data.DataTable documentTable = myRequestQuotationCommand.GetDocumentInfoTable(mySelectedDocKeys);
                // Passes the editor's type name with the argument types and values, the command
                // and the info table, that it is to be given.
                ThreadForm form = new ThreadForm(typeof(FormEditRequestQuotationData).AssemblyQualifiedName, new System.Type[] { myRequestQuotationCommand.GetType(), documentTable.GetType() }, new object[] { myRequestQuotationCommand, documentTable });
                form.Show();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
        }

        /// <summary>
        /// FormEventArgs
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// The form whose private panels, grid and database setting these args expose to
            /// scripts.
            /// </summary>
            FormRequestQuotationFind myForm;

            public FormEventArgs(FormRequestQuotationFind form)
            {
                myForm = form;
            }
            /// <summary>
            /// Hold the filter Panel
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelFilter
            {
                get
                {
                    return myForm.panel1;
                }
            }
            /// <summary>
            /// Hold the grid Panel
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get
                {
                    return myForm.panelControl2;
                }
            }
            /// <summary>
            /// Hold the buttons Panel.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get
                {
                    return myForm.panelControl1;
                }
            }
            /// <summary>
            /// Hold the GridControl
            /// </summary>
            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return myForm.requestQuotationGrid1.GridControl;
                }
            }
            public FormRequestQuotationFind Form
            {
                get
                {
                    return myForm;
                }
            }
            public DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// FormInitializeEventArgs
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            /// <summary>
            /// Passed to the script's OnFormInitialize from the constructor; it adds nothing to the
            /// base args.
            /// </summary>
            public FormInitializeEventArgs(FormRequestQuotationFind form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// FormLoadDataEventArgs
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            /// <summary>
            /// The same instance as myDataTable, so rows a script changes in OnFormLoadData show in
            /// the grid once it is rebound.
            /// </summary>
            System.Data.DataTable myGridDataTable;
            public FormLoadDataEventArgs(FormRequestQuotationFind form, System.Data.DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }
            /// <summary>
            /// Hold the datatable bind to the Gridcontrol datasource.
            /// </summary>
            public System.Data.DataTable GridDataTable
            {
                get
                {
                    return myGridDataTable;
                }
            }
        }
    }
}
