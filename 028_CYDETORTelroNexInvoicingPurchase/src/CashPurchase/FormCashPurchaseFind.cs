/*
 * Runs a search window for cash purchase documents. The user types one keyword, ticks which fields
 * it should match, and runs either a basic search or an advanced filter dialog; both refill one
 * shared DataTable that the grid is bound to. Every result table carries an extra boolean
 * "ToBeUpdate" tick column, and CheckSelection turns the ticked rows into the key array and the
 * quoted document-number list that the View, Edit, Delete and edit-data handlers act on. All data
 * work goes through the CashPurchaseCommand given to the constructor. A script object can hook in
 * through OnFormInitialize at construction and OnFormLoadData after each load. Tick-box choices
 * are saved to a settings file on closing and on dispose, and are loaded back at construction and
 * by Clear.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP.APInvoice.Exceptions;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    public class FormCashPurchaseFind : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Argument handed to the script methods. Each getter reads the form's field at the moment
        /// it is called, so a script reaches the form's live panels, grid control and DBSetting
        /// rather than copies.
        /// </summary>
        public class FormEventArgs
        {
            private FormCashPurchaseFind myForm;

            public FormEventArgs(FormCashPurchaseFind form)
            {
                this.myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter { get { return this.myForm.panel1; } }
            public DevExpress.XtraEditors.PanelControl PanelGrid { get { return this.myForm.panelControl2; } }
            public DevExpress.XtraEditors.PanelControl PanelButton { get { return this.myForm.panelControl1; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return this.myForm.cashPurchaseGrid1.GridControl; } }
            public FormCashPurchaseFind Form { get { return this.myForm; } }
            public DBSetting DBSetting { get { return this.myForm.myDBSetting; } }
        }

        /// <summary>
        /// Passed to the script's OnFormInitialize as the last step of the constructor, once the
        /// grid, table and settings are in place.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormCashPurchaseFind form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormLoadData after each search. GridDataTable is the same myDataTable the
        /// grid is bound to, so rows or columns a script changes there show up when the grid is
        /// rebound in the search's finally block.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormCashPurchaseFind form, DataTable gridDataTable)
                : base(form)
            {
                this.myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable { get { return this.myGridDataTable; } }
        }

        DBSetting myDBSetting;
        /// <summary>
        /// One table reused for every search. The grid stays bound to this instance, and searches
        /// refill it in place, so the "ToBeUpdate" column must be added again whenever a refill
        /// leaves it out.
        /// </summary>
        DataTable myDataTable;
        CashPurchaseCommand myCashPurchaseCommand;
        /// <summary>
        /// Created on the first Advanced Search and then kept, so the dialog reopens with the
        /// previous filter.
        /// </summary>
        CashPurchaseAdvanceCriteria myCriteria;
        /// <summary>
        /// True while a search is running. BasicSearch returns at once when it is set, so a second
        /// Search click or Enter press during a search is ignored.
        /// </summary>
        bool myInSearch;
        /// <summary>
        /// Filled by CheckSelection from the ticked rows and read right afterwards by the action
        /// handlers; it is stale until the next CheckSelection call.
        /// </summary>
        long[] mySelectedDocKeys;
        /// <summary>
        /// Becomes true when the grid raises ReloadAllColumnsEvent and is never reset, so every
        /// later Search click also asks for all columns.
        /// </summary>
        bool myLoadAllColumns;
        /// <summary>
        /// Quoted, comma-separated DocNo values of the ticked rows, shown in the confirmation
        /// messages.
        /// </summary>
        string mySelectedDocNos;
        /// <summary>
        /// The same file name is used by the constructor, Clear and SaveCriteria, so all three read
        /// or write the same stored tick-box state.
        /// </summary>
        private const string CriteriaFilename = "CashPurchaseFind.setting";
        private ScriptObject myScriptObject;
        protected UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private CashPurchaseGrid cashPurchaseGrid1;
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
        private DevExpress.XtraEditors.SimpleButton sbtnEditCashPurchaseData;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private System.Windows.Forms.Label labelKeyWord;

        /// <summary>
        /// Order matters here. The grid is initialized with the DB setting before the search-result
        /// control attaches to its GridView, and the table is bound before the tick column is
        /// added. The script's OnFormInitialize runs last so it sees a fully built form.
        /// </summary>
        public FormCashPurchaseFind(CashPurchaseCommand cmd)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.cashPurchaseGrid1.Initialize(cmd.DBSetting);

            this.myCashPurchaseCommand = cmd;
            this.myDataTable = new DataTable();
            this.myDBSetting = this.myCashPurchaseCommand.DBSetting;

            this.myUserAuthentication = UserAuthentication.GetOrCreate(this.myCashPurchaseCommand.DBSetting);

            this.myScriptObject = ScriptManager.CreateObject(myDBSetting, "CashPurchaseFind");

            // Tells the search-result control which view to work on and which boolean field marks
            // a row as selected.
            this.ucSearchResult1.Initialize(this.cashPurchaseGrid1.GridView, "ToBeUpdate");
            this.cashPurchaseGrid1.DataSource = this.myDataTable;
            this.ucSearchResult1.ShowButtons = true;

            // Restores the tick-box states written by SaveCriteria.
            FormSettings.Load(CriteriaFilename, this, false);
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            AddNewColumn();

            FormInitialize();
        }

        /// <summary>
        /// The argument-type array is built from e's runtime type, so the script method is looked
        /// up with a FormInitializeEventArgs parameter.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        private void FormCPList_Load(object sender, EventArgs e)
        {
            this.textEditKeyWord.Focus();
        }

        /// <summary>
        /// Stores the Checked state of the keyword-field tick boxes listed below. It runs from both
        /// the Closing handler and Dispose, so the file is written on either path.
        /// </summary>
        private void SaveCriteria()
        {
            FormSettings fs = new FormSettings(this);
            fs.Add(this.checkEditAddress, "Checked");
            fs.Add(this.checkEditAgent, "Checked");
            fs.Add(this.checkEditAttention, "Checked");
            fs.Add(this.checkEditCreditorCode, "Checked");
            fs.Add(this.checkEditCreditorName, "Checked");
            fs.Add(this.checkEditDescription, "Checked");
            fs.Add(this.checkEditDocDate, "Checked");
            fs.Add(this.checkEditDocNo, "Checked");
            fs.Add(this.checkEditNote, "Checked");
            fs.Add(this.checkEditPhone_Fax, "Checked");
            fs.Add(this.checkEditRemark, "Checked");
            fs.Add(this.checkEditUDF, "Checked");
            fs.Add(this.checkEditDetailUDF, "Checked");

            fs.Save(CriteriaFilename);
        }

        /// <summary>
        /// Nullable boolean column whose default is false, so every row the search adds starts
        /// unticked. CheckSelection later filters on "ToBeUpdate = True".
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn column = new DataColumn();
            column.DataType = typeof(System.Boolean);
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;

            myDataTable.Columns.Add(column);
        }

        /// <summary>
        /// Passes the sticky flag, so once all columns have been reloaded, manual searches keep
        /// loading all of them.
        /// </summary>
        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            BasicSearch(myLoadAllColumns);
        }

        /// <summary>
        /// Builds a CashPurchaseCriteria from the keyword and the ticked fields, then has the
        /// command refill myDataTable. Exceptions are not caught here; they propagate to the caller
        /// after the finally block has run.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch)
            {
                return;
            }

            myInSearch = true;
            // EndEdit and UpdateCurrentRow commit any pending grid edit, such as a tick just
            // clicked, before the table is refilled.
            cashPurchaseGrid1.EndEdit();
            try
            {
                CashPurchaseCriteria criteria = new CashPurchaseCriteria();
                cashPurchaseGrid1.GridControl.MainView.UpdateCurrentRow();

                criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;

                // Each ticked box copies the same keyword into one or more criteria fields, and
                // unticked fields stay unset. For example, keyword "ABC" with Address and Remark
                // ticked sets InvAddr1–4 and Remark1–4 all to "ABC".
                if (this.checkEditAgent.Checked)
                {
                    criteria.Agent = this.textEditKeyWord.Text;
                }
                if (this.checkEditAttention.Checked)
                {
                    criteria.Attention = this.textEditKeyWord.Text;
                }
                if (this.checkEditCreditorCode.Checked)
                {
                    criteria.CreditorCode = this.textEditKeyWord.Text;
                }
                if (this.checkEditCreditorName.Checked)
                {
                    criteria.CreditorName = this.textEditKeyWord.Text;
                }
                if (this.checkEditAddress.Checked)
                {
                    criteria.InvAddr1 = this.textEditKeyWord.Text;
                    criteria.InvAddr2 = this.textEditKeyWord.Text;
                    criteria.InvAddr3 = this.textEditKeyWord.Text;
                    criteria.InvAddr4 = this.textEditKeyWord.Text; 
                }
                if (this.checkEditPhone_Fax.Checked)
                {
                    criteria.Fax1 = this.textEditKeyWord.Text;
                    criteria.Phone1 = this.textEditKeyWord.Text;
                }
                if (this.checkEditDescription.Checked)
                {
                    criteria.Description = this.textEditKeyWord.Text;
                }
                if (this.checkEditDocDate.Checked)
                {
                    criteria.DocDate = this.textEditKeyWord.Text;
                }
                if (this.checkEditDocNo.Checked)
                {
                    criteria.DocNo = this.textEditKeyWord.Text;
                }
                if (this.checkEditNote.Checked)
                {
                    criteria.Note = this.textEditKeyWord.Text;
                }
                if (this.checkEditRemark.Checked)
                {
                    criteria.Remark1 = this.textEditKeyWord.Text;
                    criteria.Remark2 = this.textEditKeyWord.Text;
                    criteria.Remark3 = this.textEditKeyWord.Text;
                    criteria.Remark4 = this.textEditKeyWord.Text;
                }
                if (this.checkEditUDF.Checked)
                {
                    criteria.UDF = this.textEditKeyWord.Text;
                }
                if (this.checkEditDetailUDF.Checked)
                {
                    criteria.DetailUDF = this.textEditKeyWord.Text;
                }
                if (this.checkEdit_BatchNo.Checked)
                {
                    criteria.BatchNo = this.textEditKeyWord.Text;
                }
                // The grid is unbound while the command refills the table and the script runs. The
                // finally block rebinds it and clears myInSearch even if either step throws, so
                // the form is never left without a data source or stuck in search mode.
                this.cashPurchaseGrid1.DataSource = null;
                // The grid builds the SQL column list the query selects; isSearchAll comes from
                // ReloadAllColumns or from the sticky myLoadAllColumns flag.
                string gridColumnList = this.cashPurchaseGrid1.BuildSQLColumnList(isSearchAll);
                myCashPurchaseCommand.BasicSearch(criteria, gridColumnList, myDataTable, "ToBeUpdate");
                // The refill may rebuild the table's columns, so the tick column is added back if
                // it is gone; without it, CheckSelection's filter would fail.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                {
                    AddNewColumn();
                }
                // Fills the derived month and year values from DocDate. The advanced search leaves
                // "Month" and "Year" out of its SQL column list and calls the same helper
                // afterwards.
                CommonFunction.GenerateMonthYear(this.myDataTable, "DocDate");
                FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, myDataTable);
                this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
            }
            finally
            {
                this.cashPurchaseGrid1.DataSource = myDataTable;
                myInSearch = false;
            }
        }

        /// <summary>
        /// Returns false, with a message, when nothing is ticked. Setting DialogResult to None
        /// keeps the form from closing on a button's dialog result. Otherwise it rebuilds both
        /// selection fields; for example, ticked rows with DocKey 5 and 9 and DocNo A1 and A2 give
        /// keys {5, 9} and the list "'A1', 'A2'". The separator is added only before the second and
        /// later entries.
        /// </summary>
        bool CheckSelection()
        {
            cashPurchaseGrid1.EndEdit();
            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(CashPurchaseStringId.ErrorMessage_CashPurchaseDoesNotSelected));
                this.DialogResult = DialogResult.None;
                return false;
            }

            int index = 0;
            mySelectedDocKeys = new long[rows.Length];
            mySelectedDocNos = "";
            foreach (DataRow row in rows)
            {
                mySelectedDocKeys[index++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (mySelectedDocNos.Length != 0)
                    mySelectedDocNos += ", ";
                mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
            }
            return true;
        }

        /// <summary>
        /// The search runs only when the dialog returns OK. The keep-search-result flag is copied
        /// into the criteria before the dialog and back to the control after it, so the two stay in
        /// step. Only AppException is caught and shown; any other exception propagates after the
        /// finally block has rebound the grid, cleared myInSearch and restored the cursor.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
            {
                myCriteria = new CashPurchaseAdvanceCriteria(myDBSetting);
            }
            myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (FilterUI.FormAdvancedSearch form = new FilterUI.FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        AddNewColumn();
                    }
                    this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    try
                    {
                        cashPurchaseGrid1.DataSource = null;
                        // The column list is built from the grid's own columns with DocKey
                        // included. It leaves out the tick column and the derived "Tick", "Month"
                        // and "Year" names, which the query cannot supply.
                        string sqlExpr = CYDETOR.TelroNex.Common.CommonFunction.BuildSQLFromGridView("DocKey", false, cashPurchaseGrid1.GridView.Columns.View, new string[] { "ToBeUpdate", "Tick", "Month", "Year" });
                        // Strips a leading comma from the built list, so ",DocNo,DocDate" becomes
                        // "DocNo,DocDate" before it reaches AdvSearch2.
                        if (sqlExpr.StartsWith(",")) sqlExpr = sqlExpr.Remove(0, 1);
                        myCashPurchaseCommand.AdvSearch2(myCriteria, sqlExpr, this.myDataTable, "ToBeUpdate");
                        CommonFunction.GenerateMonthYear(this.myDataTable, "DocDate");
                        FormLoadDataEventArgs ee = new FormLoadDataEventArgs(this, myDataTable);
                        this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { ee.GetType() }, new object[] { ee });
                        return;
                    }
                    catch (CYDETOR.Application.AppException exc)
                    {
                        AppMessage.ShowErrorMessage(exc.Message);
                        return;
                    }
                    finally
                    {
                        cashPurchaseGrid1.DataSource = myDataTable;
                        myInSearch = false;
                        Cursor.Current = cursor;
                    }
                }
            }

        }

        private void FormCPList_Closing(object sender, CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Handler for the grid's ReloadAllColumnsEvent; it sets the sticky flag and searches again
        /// with all columns.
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
        /// Reloads the tick boxes from the settings file, so Clear restores the last saved choices
        /// rather than any fixed defaults.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            textEditKeyWord.Text = string.Empty;
            FormSettings.Load(CriteriaFilename, this, false);
        }

        /// <summary>
        /// Enter in the keyword box moves focus to Search and clicks it.
        /// </summary>
        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.simpleButtonSearch.Focus();
                this.simpleButtonSearch.PerformClick();
            }
        }

        /// <summary>
        /// Checks run in a fixed order: access right, selection, printed-document right, then
        /// confirmation. When the printed-document policy is on, each selected key's print count is
        /// read; any printed document requires the extra right, and a refusal aborts the edit for
        /// all selected documents. Confirmation is asked only when more than one document is
        /// selected. The find form closes only when Edit reports success for every key.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_EDIT", this))
                return;
            if (!CheckSelection())
                return;
            if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long selectedDocKey in mySelectedDocKeys)
                {
                    int printCount = DocumentHelper.GetDocumentPrintCount(myDBSetting, "CP", selectedDocKey);
                    if (printCount > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Prompt_Confirm_To_Edit_PrintedDocument)))
                        {
                            return;
                        }
                    }
                }
            }

            if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_EditfollowingCashPurchase, mySelectedDocNos)))
            {
                return;
            }

            if (Edit(mySelectedDocKeys))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Same flow as Edit but without the printed-document check; the find form closes only when
        /// View succeeds for every selected key.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_VIEW", this))
                return;
            if (!CheckSelection())
                return;
            if (mySelectedDocKeys.Length > 1 && !AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_ViewfollowingCashPurchase, mySelectedDocNos)))
            {
                return;
            }

            if (View(mySelectedDocKeys))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Unlike Edit and View, Delete always asks for confirmation, even for a single document.
        /// The printed-document check works as in Edit.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_DELETE", this))
                return;
            if (!CheckSelection())
                return;
            if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long selectedDocKey in mySelectedDocKeys)
                {
                    int printCount = DocumentHelper.GetDocumentPrintCount(myDBSetting, "CP", selectedDocKey);
                    if (printCount > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Prompt_Confirm_To_Delete_PrintedDocument)))
                        {
                            return;
                        }
                    }
                }
            }
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_DeletefollowingCashPurchase, mySelectedDocNos)))
            {
                return;
            }

            if (Delete(mySelectedDocKeys))
            {
                this.Close();
            }
        }

        private void cashPurchaseGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, false, myDBSetting);
        }


        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes the documents one by one in the given order and removes each matching row from
        /// the shown table; a key with no row in the table is simply skipped there. One of the
        /// three caught exceptions stops the loop, but documents already deleted stay deleted and
        /// their rows stay removed. The result is then false, so the form stays open. The count in
        /// the success message is the number requested, which matches the number deleted because
        /// that message is reached only when every key succeeded. Other exception types propagate.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool result = false;
            try
            {
                foreach (long key in docKeyList)
                {
                    this.myCashPurchaseCommand.Delete(key);
                    DataRow row = myDataTable.Rows.Find(key);
                    if (row != null)
                    {
                        row.Delete();
                    }
                }
                result = true;
                AppMessage.ShowMessage(this, Localizer.GetString(CashPurchaseStringId.ShowMessage_TotalRecordHasDeleted, docKeyList.Length.ToString()));
            }
            catch (System.Data.DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CashPurchaseStringId.ErrorMessage_OperationAborted));
            }
            catch (DeleteAPInvoiceException deleteException)
            {
                AppMessage.ShowErrorMessage(this, deleteException.Message);
            }
            catch (CYDETOR.Application.AppException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }
            return result;
        }

        /// <summary>
        /// Keeps going after a failure and opens an entry form for each document it finds. It
        /// returns false if any key came back null or threw one of the caught exceptions. For
        /// example, with keys {5, 9} where 9 is missing, a form opens for 5, a message appears for
        /// 9, and the result is false, so the find form stays open.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool result = true;
            foreach (long docKey in docKeyList)
            {
                CashPurchase cp = null;
                try
                {
                    cp = myCashPurchaseCommand.Edit(docKey);
                    if (cp == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(CashPurchaseStringId.ErrorMessage_RecordDoesNotExist));
                    }
                }
                catch (DataAccessException da)
                {
                    AppMessage.ShowErrorMessage(this, da.Message);
                }
                catch (CYDETOR.TelroNex.ContextException.StandardApplicationException exp)
                {
                    AppMessage.ShowErrorMessage(this, exp.Message);
                }
                if (cp != null)
                {
                    FormCashPurchaseCmd.StartEntryForm(cp);
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors Edit but loads each document through the command's View call; it returns false
        /// if any key failed, while forms for the keys that loaded are still opened.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool result = true;
            foreach (long docKey in docKeyList)
            {
                CashPurchase cp = null;
                try
                {
                    cp = myCashPurchaseCommand.View(docKey);
                    if (cp == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(CashPurchaseStringId.ErrorMessage_RecordDoesNotExist));
                    }
                }
                catch (DataAccessException da)
                {
                    AppMessage.ShowErrorMessage(this, da.Message);
                }
                catch (CYDETOR.TelroNex.ContextException.StandardApplicationException exp)
                {
                    AppMessage.ShowErrorMessage(this, exp.Message);
                }

                if (cp != null)
                {
                    FormCashPurchaseCmd.StartEntryForm(cp);
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// F2, F12 and Delete click the Edit, View and Delete buttons only when those buttons are
        /// enabled, but the key is marked handled either way. F3 selects the keyword text and
        /// focuses it.
        /// </summary>
        private void FormCashPurchaseFind_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (this.sbtnEdit.Enabled)
                {
                    this.sbtnEdit.PerformClick();
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F12)
            {
                if (this.sbtnView.Enabled)
                {
                    this.sbtnView.PerformClick();
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Walks up the parent chain from the focused control. If the keyword box is on
                // that chain, Delete is left alone for text editing; only otherwise does it
                // trigger document deletion.
                Control control = this.ActiveControl;
                while ((control != null) && (control != this.textEditKeyWord))
                {
                    control = control.Parent;
                }
                if (control == null)
                {
                    if (this.sbtnDelete.Enabled)
                    {
                        this.sbtnDelete.PerformClick();
                    }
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
        /// Loads an info table for the ticked documents and opens FormEditCashPurchaseData through
        /// ThreadForm. ThreadForm is given the editor form's assembly-qualified type name, the
        /// constructor argument types and the argument values. Only AppException is caught; the
        /// find form stays open.
        /// </summary>
        private void sbtnEditCashPurchaseData_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this))
                return;
            if (!CheckSelection())
                return;
            try
            {

                System.Data.DataTable dt = myCashPurchaseCommand.GetDocumentInfoTable(this.mySelectedDocKeys);
                new CYDETOR.Application.ThreadForm(typeof(FormEditCashPurchaseData).AssemblyQualifiedName, new Type[] { myCashPurchaseCommand.GetType(), dt.GetType() }, new object[] { myCashPurchaseCommand, dt }).Show();

            }
            catch (CYDETOR.Application.AppException exp)
            {
                AppMessage.ShowErrorMessage(exp.Message);
            }
        }

        /// <summary>
        /// SaveCriteria runs on every Dispose call, whatever the value of disposing, before the
        /// components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from resources and wires every handler in this form. panel1 holds
        /// the keyword and tick boxes and is exposed as PanelFilter; panelControl1 holds the action
        /// buttons and is exposed as PanelButton; panelControl2 holds the grid and the
        /// search-result control and is exposed as PanelGrid. Search is the AcceptButton and Close
        /// is the CancelButton, with DialogResult set to Cancel. The grid's tick column is bound to
        /// "ToBeUpdate".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashPurchaseFind));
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnEditCashPurchaseData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cashPurchaseGrid1 = new CashPurchaseGrid();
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
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnEditCashPurchaseData);
            this.panelControl1.Controls.Add(this.sbtnView);
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnEditCashPurchaseData
            // 
            resources.ApplyResources(this.sbtnEditCashPurchaseData, "sbtnEditCashPurchaseData");
            this.sbtnEditCashPurchaseData.Name = "sbtnEditCashPurchaseData";
            this.sbtnEditCashPurchaseData.Click += new System.EventHandler(this.sbtnEditCashPurchaseData_Click);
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
            this.panelControl2.Controls.Add(this.cashPurchaseGrid1);
            this.panelControl2.Controls.Add(this.ucSearchResult1);
            this.panelControl2.Name = "panelControl2";
            // 
            // cashPurchaseGrid1
            // 
            resources.ApplyResources(this.cashPurchaseGrid1, "cashPurchaseGrid1");
            this.cashPurchaseGrid1.Name = "cashPurchaseGrid1";
            this.cashPurchaseGrid1.ShowTickColumn = true;
            this.cashPurchaseGrid1.TickColumnFieldName = "ToBeUpdate";
            this.cashPurchaseGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.cashPurchaseGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.cashPurchaseGrid1_DrawGroupPanelEvent);
            // 
            // FormCashPurchaseFind
            // 
            this.AcceptButton = this.simpleButtonSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.Name = "FormCashPurchaseFind";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormCPList_Closing);
            this.Load += new System.EventHandler(this.FormCPList_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormCashPurchaseFind_KeyUp);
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
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
