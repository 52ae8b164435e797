/*
 * A purchase-invoice find window. The user types a keyword and ticks the fields it should match,
 * then runs a keyword or advanced search. Either search refills one shared DataTable that is bound
 * to the grid. Rows ticked in its boolean "ToBeUpdate" column are gathered by CheckSelection into
 * document keys and a quoted DocNo list, which the view, edit, delete and edit-data buttons act on
 * after access-right checks. A script object named "PurchaseInvoiceFind" is called once at
 * initialization and after every data load. Tick-box states are saved to a settings file on
 * closing and reloaded at construction and on Clear.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;


namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    public partial class FormPurchaseInvoiceFind : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Event-argument base passed to script hooks. It gives them the wrapped form's filter,
        /// grid and button panels, its grid control and its DBSetting.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// Set once in the constructor; every property below reads through it on each access.
            /// </summary>
            private FormPurchaseInvoiceFind myForm;

            public FormEventArgs(FormPurchaseInvoiceFind form)
            {
                this.myForm = form;
            }

            /// <summary>
            /// panel1 holds the keyword box, the search buttons and the group of field tick boxes.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelFilter
            {
                get
                {
                    return this.myForm.panel1;
                }
            }

            /// <summary>
            /// panelControl2 holds the invoice grid and the search-result bar.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get
                {
                    return this.myForm.panelControl2;
                }
            }

            /// <summary>
            /// panelControl1 holds the view, edit, delete, edit-data and close buttons.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get
                {
                    return this.myForm.panelControl1;
                }
            }

            /// <summary>
            /// Returns the inner grid control, not the invoice grid wrapper around it.
            /// </summary>
            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return this.myForm.purchaseInvoiceGrid1.GridControl;
                }
            }

            public FormPurchaseInvoiceFind Form
            {
                get
                {
                    return this.myForm;
                }
            }

            /// <summary>
            /// Reads the form's myDBSetting, which the constructor copies from the command.
            /// </summary>
            public DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Passed to the "OnFormInitialize" script method once, at the end of the constructor; it
        /// adds nothing to the base.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormPurchaseInvoiceFind form) : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to the "OnFormLoadData" script method after each keyword or advanced search.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormPurchaseInvoiceFind form, DataTable gridDataTable)
                : base(form)
            {
                // Holds a reference to the form's own myDataTable, and the grid is rebound to that
                // same table afterwards, so a script's changes to it show in the grid.
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get
                {
                    return myGridDataTable;
                }
            }
        }

        #region Private Members
        /// <summary>
        /// Copied from the command in the constructor; used for access rights, system options,
        /// scripting and print counts.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// One table, reused by every search and bound to the grid; its "ToBeUpdate" column carries
        /// the row tick marks.
        /// </summary>
        DataTable myDataTable;
        PurchaseInvoiceCommand myPurchaseInvoiceCommand;
        /// <summary>
        /// BasicSearch checks this flag to avoid re-entry; the advanced search sets and clears it
        /// but does not check it first.
        /// </summary>
        bool myInSearch = false;
        /// <summary>
        /// Filled by CheckSelection with the DocKey of each ticked row, then read by the button
        /// handler that called it.
        /// </summary>
        long[] mySelectedDocKeys;
        /// <summary>
        /// ReloadAllColumns turns this on and nothing here turns it off, so later keyword searches
        /// keep asking for all columns.
        /// </summary>
        bool myLoadAllColumns = false;
        /// <summary>
        /// Created on the first advanced search and then kept, so the dialog reopens with the last
        /// criteria.
        /// </summary>
        PurchaseInvoiceAdvanceCriteria myCriteria;
        /// <summary>
        /// Ticked document numbers, each in single quotes and separated by ", ", used only in
        /// confirmation messages.
        /// </summary>
        string mySelectedDocNos;
        /// <summary>
        /// Same file name for loading (constructor, Clear) and saving (SaveCriteria) the tick-box
        /// states.
        /// </summary>
        private const string CriteriaFilename = "PurchaseInvoiceFind.setting";
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        #endregion
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        #region constructor

        /// <summary>
        /// Builds the controls, then wires the grid, command, authentication and script object from
        /// cmd.DBSetting. The tick column is added after the empty table is bound, and the
        /// initialize script hook runs last, once every field and control is set.
        /// </summary>
        public FormPurchaseInvoiceFind(PurchaseInvoiceCommand cmd)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            purchaseInvoiceGrid1.Initialize(cmd.DBSetting);
            myPurchaseInvoiceCommand = cmd;
            this.myDBSetting = myPurchaseInvoiceCommand.DBSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myPurchaseInvoiceCommand.DBSetting);
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(this.myDBSetting, "PurchaseInvoiceFind");
            myDataTable = new DataTable();
            // The result bar works on the grid view and on the same "ToBeUpdate" column that
            // CheckSelection filters on.
            ucSearchResult1.Initialize(purchaseInvoiceGrid1.GridView, "ToBeUpdate");
            purchaseInvoiceGrid1.DataSource = myDataTable;
            ucSearchResult1.ShowButtons = true;
            // Restores the tick-box states that SaveCriteria stored under the same file name.
            CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            // Gives the still-empty table its tick column before any search has run.
            AddNewColumn();
            FormInitialize();
        }
        #endregion

        #region Form Event
        /// <summary>
        /// Wraps the form in event args and calls the script's OnFormInitialize with a type list
        /// matching those args.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new System.Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Puts the caret in the keyword box so the user can type and press Enter at once.
        /// </summary>
        private void FormPIList_Load(object sender, EventArgs e)
        {
            textEditKeyWord.Focus();
        }


        /// <summary>
        /// Stores the Checked state of the tick boxes listed here under CriteriaFilename. It runs
        /// from the Closing handler and again from Dispose.
        /// </summary>
        private void SaveCriteria()
        {
            CYDETOR.TelroNex.FormUtils.FormSettings fs = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
            fs.Add(checkEditAddress, "Checked");
            fs.Add(checkEditAgent, "Checked");
            fs.Add(checkEditAttention, "Checked");
            fs.Add(checkEditCreditorCode, "Checked");
            fs.Add(checkEditCreditorName, "Checked");
            fs.Add(checkEditDescription, "Checked");
            fs.Add(checkEditDocDate, "Checked");
            fs.Add(checkEditDocNo, "Checked");
            fs.Add(checkEditNote, "Checked");
            fs.Add(checkEditPhone_Fax, "Checked");
            fs.Add(checkEditRemark, "Checked");
            fs.Add(checkEditUDF, "Checked");
            fs.Add(checkEditDetailUDF, "Checked");
            fs.Save(CriteriaFilename);
        }

        /// <summary>
        /// The tick column allows DBNull but defaults to false, so new rows start unticked.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn dcSelected = new DataColumn();
            dcSelected.DataType = typeof(bool);
            dcSelected.AllowDBNull = true;
            dcSelected.Caption = "Check";
            dcSelected.ColumnName = "ToBeUpdate";
            dcSelected.DefaultValue = false;
            myDataTable.Columns.Add(dcSelected);
        }
        #endregion


        #region Search
        /// <summary>
        /// Passes myLoadAllColumns so a keyword search keeps the full column list once
        /// ReloadAllColumns has asked for it.
        /// </summary>
        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            BasicSearch(myLoadAllColumns);
        }

        /// <summary>
        /// Copies the keyword into every criteria field whose tick box is checked, then has the
        /// command fill myDataTable and runs the OnFormLoadData hook. Example: keyword "ABC" with
        /// Address and Remark ticked sets InvAddr1 to 4 and Remark1 to 4 all to "ABC" and leaves
        /// the other fields unset. Exceptions are not caught here, but finally still rebinds the
        /// grid and clears the flag.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            // A request that arrives while a search is running returns at once instead of starting
            // a second search.
            if (myInSearch)
                return;

            myInSearch = true;
            // Commits any pending grid edit, such as a tick just clicked, before the table is
            // refreshed.
            purchaseInvoiceGrid1.EndEdit();
            try
            {
                PurchaseInvoiceCriteria searchCriteria = new PurchaseInvoiceCriteria();
                purchaseInvoiceGrid1.GridControl.MainView.UpdateCurrentRow();
                // Hands the result bar's keep-result choice to the command.
                searchCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

                if (checkEditAgent.Checked)
                    searchCriteria.Agent = textEditKeyWord.Text;
                if (checkEditAttention.Checked)
                    searchCriteria.Attention = textEditKeyWord.Text;
                if (checkEditCreditorCode.Checked)
                    searchCriteria.CreditorCode = textEditKeyWord.Text;
                if (checkEditCreditorName.Checked)
                    searchCriteria.CreditorName = textEditKeyWord.Text;
                if (checkEditAddress.Checked)
                {
                    searchCriteria.InvAddr1 = textEditKeyWord.Text;
                    searchCriteria.InvAddr2 = textEditKeyWord.Text;
                    searchCriteria.InvAddr3 = textEditKeyWord.Text;
                    searchCriteria.InvAddr4 = textEditKeyWord.Text;
                }
                if (checkEditPhone_Fax.Checked)
                {
                    searchCriteria.Fax1 = textEditKeyWord.Text;
                    searchCriteria.Phone1 = textEditKeyWord.Text;
                }
                if (checkEditDescription.Checked)
                    searchCriteria.Description = textEditKeyWord.Text;
                if (checkEditDocDate.Checked)
                    searchCriteria.DocDate = textEditKeyWord.Text;
                if (checkEditDocNo.Checked)
                    searchCriteria.DocNo = textEditKeyWord.Text;
                if (checkEditNote.Checked)
                    searchCriteria.Note = textEditKeyWord.Text;
                if (checkEditRemark.Checked)
                {
                    searchCriteria.Remark1 = textEditKeyWord.Text;
                    searchCriteria.Remark2 = textEditKeyWord.Text;
                    searchCriteria.Remark3 = textEditKeyWord.Text;
                    searchCriteria.Remark4 = textEditKeyWord.Text;
                }
                if (checkEditUDF.Checked)
                    searchCriteria.UDF = textEditKeyWord.Text;
                if (checkEditDetailUDF.Checked)
                    searchCriteria.DetailUDF = textEditKeyWord.Text;
                if (checkEdit_BatchNo.Checked)
                    searchCriteria.BatchNo = textEditKeyWord.Text;

                // Unbinds the grid while the shared table is refilled; the finally block rebinds
                // it.
                purchaseInvoiceGrid1.DataSource = null;
                // true asks the grid for all of its columns, false for its usual list.
                string selectFields = purchaseInvoiceGrid1.BuildSQLColumnList(isSearchAll);

                myPurchaseInvoiceCommand.BasicSearch(searchCriteria, selectFields, myDataTable, "ToBeUpdate");


                // Re-adds the tick column if the table came back without it, so CheckSelection's
                // "ToBeUpdate = True" filter still has a column to read.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();

                // Runs on the DocDate column after every load, in both search paths, before the
                // script hook sees the table.
                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, myDataTable);
                myScriptObject.RunMethod("OnFormLoadData", new System.Type[] { e.GetType() }, new object[] { e });
            }
            finally
            {
                purchaseInvoiceGrid1.DataSource = myDataTable;
                myInSearch = false;

            }
        }

        /// <summary>
        /// Collects every row whose "ToBeUpdate" is true into mySelectedDocKeys and
        /// mySelectedDocNos and returns true. Example: ticked rows with DocKey 10 and 12 and DocNo
        /// PI-1 and PI-2 give keys {10, 12} and "'PI-1', 'PI-2'". With nothing ticked it shows a
        /// message and returns false.
        /// </summary>
        private bool CheckSelection()
        {
            purchaseInvoiceGrid1.EndEdit();
            DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");
            if (selectedRows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_PurchaseInvoiceDoesNotSelected));
                // Keeps the form open when the call came from a button that carries a
                // DialogResult.
                this.DialogResult = DialogResult.None;
                return false;
            }

            int i = 0;
            mySelectedDocKeys = new long[selectedRows.Length];
            mySelectedDocNos = "";
            foreach (DataRow row in selectedRows)
            {
                mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                // Puts ", " before every number except the first.
                if (mySelectedDocNos.Length != 0)
                    mySelectedDocNos += ", ";
                mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
            }

            return true;
        }

        /// <summary>
        /// Opens the advanced dialog on the kept criteria and refills the table through AdvSearch2
        /// only when the user presses OK. That search always uses the grid's usual column list.
        /// AppException messages are shown rather than thrown. The keep-result choice travels both
        /// ways: into the criteria before the dialog and back to the result bar after it.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
                myCriteria = new PurchaseInvoiceAdvanceCriteria(this.myDBSetting);
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch frmAdvSearch = new FormAdvancedSearch(myCriteria, this.myDBSetting))
            {
                if (frmAdvSearch.ShowDialog(this) == DialogResult.OK)
                {
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        AddNewColumn();

                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    // Saves the current cursor so the finally block can restore it after the wait
                    // cursor.
                    Cursor tempCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    myInSearch = true;
                    try
                    {
                        purchaseInvoiceGrid1.DataSource = null;
                        string selectFields = purchaseInvoiceGrid1.BuildSQLColumnList(false);
                        myPurchaseInvoiceCommand.AdvSearch2(myCriteria, selectFields, myDataTable, "ToBeUpdate");

                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                        FormLoadDataEventArgs e1 = new FormLoadDataEventArgs(this, myDataTable);
                        myScriptObject.RunMethod("OnFormLoadData", new System.Type[] { e1.GetType() }, new object[] { e1 });
                    }
                    catch (AppException ex)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        purchaseInvoiceGrid1.DataSource = myDataTable;
                        myInSearch = false;
                        Cursor.Current = tempCursor;
                    }
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Saves the tick-box states when the window closes.
        /// </summary>
        private void FormPIList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Raised by the grid. It turns on full-column loading for later searches and reruns the
        /// keyword search with all columns.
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

        /// <summary>
        /// Clears the keyword and reloads the saved tick-box states, discarding tick changes made
        /// since the last save.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            textEditKeyWord.Text = string.Empty;
            CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);
        }

        /// <summary>
        /// Enter in the keyword box runs the search. Focus moves to the button before the click.
        /// </summary>
        private void textEditKeyWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                simpleButtonSearch.Focus();
                simpleButtonSearch.PerformClick();
            }
        }


        /// <summary>
        /// Needs the edit right and at least one ticked row. When the printed-document option is
        /// on, each ticked invoice with a print count above zero also needs the printed-edit right.
        /// More than one invoice needs a confirmation; the form closes only when Edit returns true.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT", this))
                return;
            if (!CheckSelection())
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                // The printed-edit right is checked again for each printed invoice, and the first
                // refusal stops the whole edit.
                foreach(long docKey in mySelectedDocKeys)
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", docKey) > 0)
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Edit)))
                            return;
            }


            if (mySelectedDocKeys.Length > 1)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_EditfollowingPurchaseInvoice, mySelectedDocNos)))
                    return;
            }
            if (Edit(mySelectedDocKeys))
                this.Close();
        }


        /// <summary>
        /// Follows the edit pattern without the printed-document check. It needs the view right and
        /// ticked rows, asks for confirmation when more than one row is ticked, and closes only
        /// when View returns true.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_VIEW", this))
                return;
            if (!CheckSelection())
                return;
            if (mySelectedDocKeys.Length > 1)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_ViewfollowingPurchaseInvoice, mySelectedDocNos)))
                    return;
            }
            if (View(mySelectedDocKeys))
                this.Close();
        }

        /// <summary>
        /// Needs the delete right and, with the printed-document option on, the printed-delete
        /// right for each printed invoice. Unlike view and edit, it asks for confirmation even for
        /// a single invoice.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DELETE", this))
                return;
            if (!CheckSelection())
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach(long docKey in mySelectedDocKeys)
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", docKey) > 0)
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Delete)))
                            return;
            }

            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_DeletefollowingPurchaseInvoice, mySelectedDocNos)))
                return;
            if (Delete(mySelectedDocKeys))
                this.Close();
        }


        /// <summary>
        /// Leaves the drawing of the grid's group panel text to the shared helper.
        /// </summary>
        private void purchaseInvoiceGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, false, myDBSetting);
        }


        #endregion

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes each key through the command and removes its row when Rows.Find locates it. A
        /// caught exception ends the loop and returns false, and earlier iterations are not undone
        /// here. The success message counts every key passed in, not the rows found. Example: for
        /// keys {5, 7} where 7 throws AppException, 5 is processed, the error is shown and the form
        /// stays open.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool result = false;
            try
            {

                foreach (long docKey in docKeyList)
                {
                    myPurchaseInvoiceCommand.Delete(docKey);
                    DataRow row = myDataTable.Rows.Find(docKey);
                    if (row != null)
                        row.Delete();
                }
                result = true;
                AppMessage.ShowMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ShowMessage_TotalRecordHasDeleted, docKeyList.Length.ToString()));
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_OperationAborted));
            }
            catch (CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.DeleteAPInvoiceException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            return result;
        }

        private bool Edit(long[] docKeyList)
        {
            bool result = true;
            foreach (long docKey in docKeyList)
            {
                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.PurchaseInvoice editPurchaseInvoice = null;
                try
                {
                    editPurchaseInvoice = myPurchaseInvoiceCommand.Edit(docKey);
                    if (editPurchaseInvoice == null)
                        AppMessage.ShowMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_RecordDoesNotExist));
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
                
                if (editPurchaseInvoice != null)
                {
                    bool isEdit = true;
                    if (editPurchaseInvoice.ToDocType.ToString().Length > 0)
                    {
                        if (SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
                        {
                            if (!SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy.CanEditTransferredDocuments)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.TransferredDocumentCannotBeEdited));
                                isEdit = false;
                            }
                        }
                        else
                        {
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.TransferredDocumentCannotBeEdited)))
                                isEdit = false;
                        }
                    }
                    if (isEdit)
                    {
                        FormPurchaseInvoiceCmd.StartEntryForm(editPurchaseInvoice);
                    }
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// Same as Edit without the transferred check: each loaded invoice opens an entry form, and
        /// any key that fails to load makes the result false.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool result = true;
            foreach (long docKey in docKeyList)
            {
                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.PurchaseInvoice viewPurchaseInvoice = null;
                try
                {
                    viewPurchaseInvoice = myPurchaseInvoiceCommand.View(docKey);
                    if (viewPurchaseInvoice == null)
                        AppMessage.ShowMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_RecordDoesNotExist));
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
                if (viewPurchaseInvoice != null)
                {
                    FormPurchaseInvoiceCmd.StartEntryForm(viewPurchaseInvoice);
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Form-level shortcuts: F2 edit, F12 view, F3 select the keyword, Delete to delete. The
        /// buttons are clicked only when enabled, but the key is marked handled either way.
        /// </summary>
        private void FormPurchaseInvoiceFind_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (sbtnEdit.Enabled)
                    sbtnEdit.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F12)
            {
                if (sbtnView.Enabled)
                    sbtnView.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Walks up the parent chain from the focused control. If the keyword box is on
                // that chain, the Delete key is left to the text editor.
                Control c = this.ActiveControl;

                while (c != null && c != textEditKeyWord)
                    c = c.Parent;

                if (c == null)
                {
                    if (sbtnDelete.Enabled)
                        sbtnDelete.PerformClick();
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

        /// <summary>
        /// After the right check and row selection, it reads an info table for the ticked keys and
        /// opens FormEditPurchaseInvoiceData through ThreadForm, passing the command and the table
        /// with a matching type list. Only AppException is caught and shown.
        /// </summary>
        private void sbtnEditPurchaseInvoiceData_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this))
                return;
            if (!CheckSelection())
                return;

            try
            {
                DataTable infoTable = myPurchaseInvoiceCommand.GetDocumentInfoTable(mySelectedDocKeys);
                new ThreadForm(typeof(FormEditPurchaseInvoiceData).AssemblyQualifiedName,
                    new System.Type[] { this.myPurchaseInvoiceCommand.GetType(), infoTable.GetType() },
                    new object[] { this.myPurchaseInvoiceCommand, infoTable }).Show();
            }
            catch (CYDETOR.Application.AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }


    }
}
