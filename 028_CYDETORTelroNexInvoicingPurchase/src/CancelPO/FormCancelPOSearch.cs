/*
 * Lets the user find purchase orders to cancel and pick one or several of them, handing their
 * DocKeys back to the caller after OK. A keyword search copies the keyword into a CancelPOCriteria
 * field for each ticked check box, and CancelPOCommand.BasicSearch then fills myDataTable with the
 * grid's column list. The advanced search fills that same table through AdvSearch2. myDataTable is
 * bound to the grid once, so every search refills it in place, and its boolean "ToBeUpdate" column
 * holds the ticks that OK and SelectedDocNosInString read in multi-select mode. A script object
 * gets OnFormInitialize at construction and OnFormLoadData after each successful search. The check
 * box states are saved to "CancelPurchaseOrderList.setting" and loaded again at construction and
 * on Clear.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.SearchFilter;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    public partial class FormCancelPOSearch : DevExpress.XtraEditors.XtraForm
    {
        #region Public Events
        /// <summary>
        /// Base argument for script hooks: each property reads the live form field, so a script can
        /// move or change the filter, grid and button panels or the grid control directly.
        /// </summary>
        public class FormEventArgs
        {
            FormCancelPOSearch myForm;

            public FormEventArgs(FormCancelPOSearch form)
            {
                myForm = form;
            }
            public DevExpress.XtraEditors.PanelControl PanelFilter { get { return myForm.panel1; } }
            public DevExpress.XtraEditors.PanelControl PanelGrid { get { return myForm.panelControl2; } }
            public DevExpress.XtraEditors.PanelControl PanelButton { get { return myForm.panelControl1; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.cancelPOGrid1.GridControl; } }

            public FormCancelPOSearch Form
            {
                get
                {
                    return myForm;
                }
            }
            public CYDETOR.Data.DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }
        /// <summary>
        /// Passed to OnFormInitialize from FormInitialize, the last step of the constructor, so
        /// controls, grid binding and saved settings are already in place.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormCancelPOSearch form) : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormLoadData after a search; GridDataTable is the same myDataTable the grid
        /// shows, so edits made by a script appear in the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            System.Data.DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormCancelPOSearch form, System.Data.DataTable gridDataTable) : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public System.Data.DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }
        #endregion

        #region Public Variables
        /// <summary>
        /// Static, so one value is shared by every instance; ColumnName only reads it.
        /// </summary>
        public static string myColumnName;
        #endregion
        #region Private Variables
        CYDETOR.Data.DBSetting myDBSetting = null;
        /// <summary>
        /// Created once in the constructor and bound to the grid; searches refill this table and
        /// never replace it, which keeps that binding valid.
        /// </summary>
        System.Data.DataTable myDataTable = null;
        System.Data.DataTable myDtCmd = null;
        System.Data.DataTable myDtPrintInstance = null;
        System.Data.DataTable myDtCancelInstance = null;
        System.Data.DataTable myDtDeleteInstance = null;
        System.Data.DataTable myDtEditViewInstance = null;
        CancelPOCommand myLogic = null;
        /// <summary>
        /// Advanced-search criteria, created on the first advanced search and kept, so the dialog
        /// reopens with the previous choices.
        /// </summary>
        CancelPOAdvanceCriteria myCriteria = null;
        /// <summary>
        /// Set while a search fills the table; BasicSearch returns at once while it is true, which
        /// stops a second search from starting during a fill.
        /// </summary>
        bool myInSearch = false;
        bool myMultiSelect = false;
        /// <summary>
        /// Null until OK succeeds; in single-select mode it holds exactly one key.
        /// </summary>
        long[] mySelectedDocKeylist = null;
        /// <summary>
        /// Becomes true the first time the grid raises ReloadAllColumnsEvent and is never reset, so
        /// later Search clicks also ask for all columns.
        /// </summary>
        bool myLoadAllColumns = false;
        CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        #endregion

        #region Public Get Methods

        public DataTable MasterDataTable
        {
            get
            {
                return myDataTable;
            }
        }
        public System.Data.DataTable DataTableInCmd
        {
            set
            {
                myDtCmd = value;
            }
        }
        public System.Data.DataTable DataTableInPrint
        {
            set
            {
                myDtPrintInstance = value;
            }
        }
        public System.Data.DataTable DataTableInCancel
        {
            set
            {
                myDtCancelInstance = value;
            }
        }
        public System.Data.DataTable DataTableInDelete
        {
            set
            {
                myDtDeleteInstance = value;
            }
        }
        public System.Data.DataTable DataTableInEditView
        {
            set
            {
                myDtEditViewInstance = value;
            }
        }
        public long[] SelectedDocKeys
        {
            get
            {
                return mySelectedDocKeylist;
            }
        }

        /// <summary>
        /// Built fresh on each read from the ticked rows; when none are ticked it shows a message,
        /// sets DialogResult to None and returns null.
        /// </summary>
        public string SelectedDocNosInString
        {
            get
            {
                return GenerateItemCodesToString();
            }
        }
        public string ColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        #endregion
        #region Constructors
        /// <summary>
        /// Order matters: the grid is initialized before it gets its DataSource, the saved settings
        /// load after the controls exist so they override designer defaults, and the script hook
        /// runs last.
        /// </summary>
        public FormCancelPOSearch(CYDETOR.Data.DBSetting dbSetting, CancelPOCommand cmd, bool isMultiSelect, string caption)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            cancelPOGrid1.Initialize(dbSetting);
            myDataTable = new DataTable();
            myDBSetting = dbSetting;
            myLogic = cmd;
            myMultiSelect = isMultiSelect;

            this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(this.myDBSetting, "CancelPOSearch");
            ucSearchResult1.Initialize(cancelPOGrid1.GridView, "ToBeUpdate");
            cancelPOGrid1.DataSource = myDataTable;
            // In single-select mode the tick column and the result panel buttons are hidden and OK
            // uses the focused row instead.
            ucSearchResult1.ShowButtons = myMultiSelect;
            cancelPOGrid1.ShowTickColumn = myMultiSelect;

            this.Text = caption;
            // Same file that SaveCriteria writes, so the check boxes come back as the user last
            // left them.
            FormSettings.Load("CancelPurchaseOrderList.setting", this, false);
            this.Tag = EnterKeyMessageFilter.NoFilter;
            FormInitialize();
        }
        #endregion
        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            // The parameter type array lets the script manager find the script method by
            // signature.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        #region Common Logic

        private void FormPRList_Load(object sender, EventArgs e)
        {
            textEditKeyWord.Focus();
        }

        /// <summary>
        /// Runs from the Closing handler and again from Dispose, so a normal close writes the file
        /// twice; only the Checked state of the thirteen check boxes is stored, never the keyword.
        /// </summary>
        private void SaveCriteria()
        {
            //remember to add your variable inside this function for saving
            FormSettings s = new FormSettings(this);
            s.Add(checkEditAddress, "Checked");
            s.Add(checkEditAgent, "Checked");
            s.Add(checkEditAttention, "Checked");
            s.Add(checkEditCreditorCode, "Checked");
            s.Add(checkEditCreditorName, "Checked");
            s.Add(checkEditDescription, "Checked");
            s.Add(checkEditDocDate, "Checked");
            s.Add(checkEditDocNo, "Checked");
            s.Add(checkEditNote, "Checked");
            s.Add(checkEditPhone_Fax, "Checked");
            s.Add(checkEditRemark, "Checked");
            s.Add(checkEditUDF, "Checked");
            s.Add(checkEditDetailUDF, "Checked");
            s.Save("CancelPurchaseOrderList.setting");
        }

        /// <summary>
        /// DefaultValue false makes new rows start unticked; the column name must stay "ToBeUpdate"
        /// because the grid, the result panel, the Select filters and the command all use that
        /// name.
        /// </summary>
        void AddNewColumn()
        {
            System.Data.DataColumn newColumn = new System.Data.DataColumn();
            newColumn.DataType = typeof(bool);
            newColumn.AllowDBNull = true;
            newColumn.Caption = "Check";
            newColumn.ColumnName = "ToBeUpdate";
            newColumn.DefaultValue = false;
            myDataTable.Columns.Add(newColumn);
        }

        #endregion

        #region Event Handlers

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            // Passes the sticky all-columns flag, so once all columns were requested every later
            // search keeps them.
            BasicSearch(myLoadAllColumns);
        }

        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch == true) return;

            myInSearch = true;
            // Commits pending grid edits first so that the ticks in myDataTable are current when
            // the command looks at KeepSearchResult.
            cancelPOGrid1.EndEdit();
            try
            {
                // This local CancelPOCriteria hides the field of the same name, so basic search
                // never touches the advanced criteria.
                CancelPOCriteria myCriteria = new CancelPOCriteria();
                cancelPOGrid1.GridControl.MainView.UpdateCurrentRow();
                myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
                #region Check Text Kind
                // Each ticked box copies the same keyword into its field or fields, and unticked
                // fields stay unset; for example, with Address and Remark ticked and keyword
                // "ABC", InvAddr1-4 and Remark1-4 all become "ABC".
                if (checkEditAgent.Checked == true)
                    myCriteria.Agent = textEditKeyWord.Text; ;
                if (checkEditAttention.Checked == true)
                    myCriteria.Attention = textEditKeyWord.Text;
                if (checkEditCreditorCode.Checked == true)
                    myCriteria.CreditorCode = textEditKeyWord.Text;
                if (checkEditCreditorName.Checked == true)
                    myCriteria.CreditorName = textEditKeyWord.Text;
                if (checkEditAddress.Checked == true)
                {
                    myCriteria.InvAddr1 = textEditKeyWord.Text;
                    myCriteria.InvAddr2 = textEditKeyWord.Text;
                    myCriteria.InvAddr3 = textEditKeyWord.Text;
                    myCriteria.InvAddr4 = textEditKeyWord.Text;
                }
                if (checkEditPhone_Fax.Checked == true)
                {
                    myCriteria.Fax1 = textEditKeyWord.Text;
                    myCriteria.Phone1 = textEditKeyWord.Text;
                }
                if (checkEditDescription.Checked == true)
                    myCriteria.Description = textEditKeyWord.Text;
                // The date is passed as raw text; nothing here parses or checks it.
                if (checkEditDocDate.Checked == true)
                    myCriteria.DocDate = textEditKeyWord.Text;
                if (checkEditDocNo.Checked == true)
                    myCriteria.DocNo = textEditKeyWord.Text;
                if (checkEditNote.Checked == true)
                    myCriteria.Note = textEditKeyWord.Text;
                if (checkEditRemark.Checked == true)
                {
                    myCriteria.Remark1 = textEditKeyWord.Text;
                    myCriteria.Remark2 = textEditKeyWord.Text;
                    myCriteria.Remark3 = textEditKeyWord.Text;
                    myCriteria.Remark4 = textEditKeyWord.Text;
                }
                if (checkEditUDF.Checked == true)
                    myCriteria.UDF = textEditKeyWord.Text;
                if (checkEditDetailUDF.Checked == true)
                    myCriteria.DetailUDF = textEditKeyWord.Text;
                #endregion

                // With isSearchAll false the list comes from the grid's current columns, with true
                // it asks for all columns.
                string mySQLColumnList = cancelPOGrid1.BuildSQLColumnList(isSearchAll);
                myLogic.BasicSearch(myCriteria, mySQLColumnList, myDataTable, "ToBeUpdate");

                // The tick column is added only when the fill did not bring it, since a second
                // column with the same name would make Columns.Add throw.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();
                // Runs after every fill, basic or advanced, over the DocDate column of the
                // refreshed table.
                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");

                var ex = new FormLoadDataEventArgs(this, myDataTable);
                // Reached only when the search succeeded; an AppException skips the script hook.
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { ex.GetType() }, new object[] { ex });
            }
            catch (AppException appEx)
            {
                // Only AppException is caught here; any other exception goes up to the caller, but
                // the finally block still clears myInSearch so later searches are not blocked.
                AppMessage.ShowErrorMessage(appEx.Message);
            }
            finally
            {
                myInSearch = false;
            }
        }

        /// <summary>
        /// Removes rows whose DocKey is in the list from another table; setting PrimaryKey on
        /// DocKey enables Rows.Find and stays set on the caller's table. A null table returns at
        /// once; every exception, for example a missing DocKey column or duplicate keys, is
        /// swallowed.
        /// </summary>
        public void DeleteOtherTableRow(System.Data.DataTable dataTable, long[] docKeyList)
        {
            if (dataTable == null)
                return;

            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    dataTable.PrimaryKey = new System.Data.DataColumn[] { dataTable.Columns["DocKey"] };
                    foreach (long docKey in docKeyList)
                    {
                        System.Data.DataRow foundRow = dataTable.Rows.Find(docKey);
                        if (foundRow != null)
                        {
                            foundRow.BeginEdit();
                            foundRow.Delete();
                            foundRow.EndEdit();
                        }
                        // AcceptChanges after each key makes the deletions final, so the rows
                        // leave the table instead of staying marked Deleted.
                        dataTable.AcceptChanges();
                    }
                }
            }
            catch { }
            finally { }
        }

        /// <summary>
        /// Same lookup as DeleteOtherTableRow, but each matching row gets Cancelled = "T"; with no
        /// AcceptChanges, changed rows stay in the Modified state.
        /// </summary>
        public void CancelOtherTableRow(System.Data.DataTable dataTable, long[] docKeyList)
        {
            if (dataTable == null)
                return;

            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    dataTable.PrimaryKey = new System.Data.DataColumn[] { dataTable.Columns["DocKey"] };
                    foreach (long docKey in docKeyList)
                    {
                        System.Data.DataRow foundRow = dataTable.Rows.Find(docKey);
                        if (foundRow != null)
                        {
                            foundRow.BeginEdit();
                            foundRow["Cancelled"] = "T";
                            foundRow.EndEdit();
                        }
                    }
                }
            }
            catch { }
            finally { }
        }
        /// <summary>
        /// Joins the DocNo of each ticked row, each in single quotes; two ticked rows A1 and A2
        /// give "'A1', 'A2'".
        /// </summary>
        private string GenerateItemCodesToString()
        {
            cancelPOGrid1.EndEdit();
            DataRow[] selectedRow = myDataTable.Select("ToBeUpdate = True");
            if (selectedRow.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(CancelPOStringId.ErrorMessage_CancelPODoesNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }

            string itemCodeList = "";
            int i = 0;
            long[] docKeyList = new long[selectedRow.Length];
            foreach (System.Data.DataRow dr in selectedRow)
            {
                docKeyList[i++] = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                if (itemCodeList.Length != 0)
                    itemCodeList += ", ";
                itemCodeList += "'" + dr["DocNo"].ToString() + "'";
            }
            return itemCodeList;
        }

        /// <summary>
        /// The button's DialogResult is OK, so setting DialogResult to None on a failed check keeps
        /// the form open for another try.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            cancelPOGrid1.EndEdit();
            if (myMultiSelect == false)
            {
                // A negative handle means no data row has focus, for example after a search that
                // returned no rows.
                if (cancelPOGrid1.GridView.FocusedRowHandle >= 0)
                {
                    System.Data.DataRow dr = cancelPOGrid1.GetFocusedDataRow();
                    mySelectedDocKeylist = new long[1];
                    mySelectedDocKeylist[0] = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                }
                else
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(CancelPOStringId.ErrorMessage_CancelPODoesNotSelected));
                    this.DialogResult = DialogResult.None;
                    textEditKeyWord.Focus();
                }
            }
            else
            {
                // An empty grid gets the same message before the ticks are checked, so
                // multi-select needs both a focused row and at least one ticked row.
                if (cancelPOGrid1.GridView.FocusedRowHandle >= 0)
                {
                    DataRow[] selectedRow = myDataTable.Select("ToBeUpdate = True");
                    if (selectedRow.Length == 0)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(CancelPOStringId.ErrorMessage_CancelPODoesNotSelected));
                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    // Reads the keys from the "ToBeUpdate" column of myDataTable, the same column
                    // the Select above checked.
                    mySelectedDocKeylist = CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable);
                }
                else
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(CancelPOStringId.ErrorMessage_CancelPODoesNotSelected));
                    this.DialogResult = DialogResult.None;
                    textEditKeyWord.Focus();
                }
            }
        }

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
                myCriteria = new CancelPOAdvanceCriteria(myDBSetting);

            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch frm = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                // Searches only when the dialog is confirmed; on Cancel the table and the result
                // panel's KeepSearchResult stay as they were.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Here the tick column is added before the fill, unlike BasicSearch, which
                    // adds it after.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate")<0)
                        AddNewColumn();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    System.Windows.Forms.Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // This method does not check myInSearch itself; setting it only makes
                    // BasicSearch calls during the fill return at once.
                    myInSearch = true;
                    try
                    {
                        // The column list comes from the grid view with DocKey included and the
                        // tick, Month and Year columns left out; a leading comma is stripped when
                        // present.
                        string mySQLColumnList = CYDETOR.TelroNex.Common.CommonFunction.BuildSQLFromGridView("DocKey", false, cancelPOGrid1.GridView.Columns.View, new string[] { "ToBeUpdate", "Tick", "Month", "Year" });
                        if (mySQLColumnList.StartsWith(","))
                            mySQLColumnList = mySQLColumnList.Remove(0, 1);

                        myLogic.AdvSearch2(myCriteria, mySQLColumnList, myDataTable, "ToBeUpdate");

                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");

                        var ex = new FormLoadDataEventArgs(this, myDataTable);
                        myScriptObject.RunMethod("OnFormLoadData", new Type[] { ex.GetType() }, new object[] { ex });
                    }
                    catch (AppException ex) { AppMessage.ShowErrorMessage(ex.Message); }
                    finally
                    {
                        myInSearch = false;
                        // Restored in finally so the wait cursor goes away even when the search
                        // throws.
                        Cursor.Current = oldCursor;
                    }
                }
            }
        }

        private void FormPRList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Raised by the grid; it turns on all-columns mode for good and reruns the keyword search
        /// with the current criteria.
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
        /// Empties the keyword and reloads the saved settings, so check box changes made since the
        /// last save are undone; the grid rows stay as they are.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            textEditKeyWord.Text = string.Empty;
            FormSettings.Load("CancelPurchaseOrderList.setting", this, false);
        }

        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same Search click handler, with the button focused first; the form's
            // AcceptButton is also the Search button.
            if (e.KeyCode == Keys.Return)
            {
                simpleButtonSearch.Focus();
                simpleButtonSearch.PerformClick();
            }
        }
        #endregion

        private void cancelPOGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // Text drawing for the grid's group panel is handed to GridViewHelper, which also gets
            // the form's DBSetting.
            GridViewHelper.DrawGroupPanelString(sender, e, false, myDBSetting);
        }

    }
}
