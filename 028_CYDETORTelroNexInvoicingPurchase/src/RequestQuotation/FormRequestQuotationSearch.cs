/*
 * Runs a keyword or advanced search for request quotation documents and returns the rows the user
 * ticks. Every search refills one DataTable, created in the constructor and bound to the grid; the
 * grid shows its ToBeUpdate column as a tick column. On OK, the ticked rows become
 * SelectedDocKeys. The states of the field check boxes are saved to a settings file when the form
 * closes and when it is disposed. They are reloaded from that file on construction and on Clear. A
 * script object receives OnFormInitialize once, after construction, and OnFormLoadData after each
 * search that succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    public partial class FormRequestQuotationSearch : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Static, so every instance shares it: it holds the SQL column list built by the most
        /// recent basic search in any instance, and ColumnName returns it.
        /// </summary>
        public static string myColumnName;
        private DBSetting myDBSetting;
        /// <summary>
        /// Never replaced after construction, so the grid binding stays valid; both search paths
        /// refill this same table.
        /// </summary>
        private DataTable myDataTable = null;
        private DataTable myDtCmd;
        private DataTable myDtPrintInstance;
        private DataTable myDtCancelInstance;
        private DataTable myDtDeleteInstance;
        private DataTable myDtEditViewInstance;

        private RequestQuotationCommand myLogic;
        private RequestQuotationAdvanceCriteria myCriteria = null;
        /// <summary>
        /// Re-entry guard: BasicSearch returns at once while it is true, and the advanced search
        /// sets it as well while its query runs.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// Stays null until OK succeeds with at least one ticked row.
        /// </summary>
        private long[] mySelectedDocKeylist = null;
        /// <summary>
        /// Starts false, so searches ask only for the reduced column list; it becomes true the
        /// first time the grid raises ReloadAllColumnsEvent and never resets.
        /// </summary>
        private bool myLoadAllColumns = false;

        private ScriptObject myScriptObject;

        public DataTable MasterDataTable
        {
            get { return myDataTable; }
        }

        public DataTable DataTableInCmd
        {
            set { myDtCmd = value; }
        }

        public DataTable DataTableInPrint
        {
            set { myDtPrintInstance = value; }
        }

        public DataTable DataTableInCancel
        {
            set { myDtCancelInstance = value; }
        }

        public DataTable DataTableInDelete
        {
            set { myDtDeleteInstance = value; }
        }

        public DataTable DataTableInEditView
        {
            set { myDtEditViewInstance = value; }
        }

        /// <summary>
        /// Null if the dialog closed without a successful OK.
        /// </summary>
        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeylist; }
        }

        /// <summary>
        /// Reading this property has side effects: with no ticked rows it shows a message, sets
        /// DialogResult to None and returns null.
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
            get { return myColumnName; }
        }

        /// <summary>
        /// Order matters: controls must exist before the grid is initialized and bound to the empty
        /// table. The saved check-box states are loaded next, and the script hook runs last so it
        /// sees the finished form.
        /// </summary>
        public FormRequestQuotationSearch(DBSetting dbSetting, RequestQuotationCommand cmd)
            : base()
        {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            requestQuotationGrid1.Initialize(dbSetting);
            myDataTable = new DataTable();
            myDBSetting = dbSetting;
            myLogic = cmd;
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "RequestQuotationSearch");
            requestQuotationGrid1.DataSource = myDataTable;
            this.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_Records);

            // Uses the same file name that SaveCriteria writes, so the check boxes come back as
            // the user last left them.
            CYDETOR.TelroNex.FormUtils.FormSettings.Load("RequestQuotationList.setting", this, false);
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Saves only the Checked state of the thirteen field check boxes. It runs from both
        /// Closing and Dispose, so it can write the file twice for one form.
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
            fs.Save("RequestQuotationList.setting");
        }

        private void FormSOList_Load(object sender, EventArgs e)
        {
            textEditKeyWord.Focus();
        }

        /// <summary>
        /// Adds the tick column only when a search result lacks it; the false default makes every
        /// row start unticked.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn colCheck = new DataColumn();
            colCheck.DataType = typeof(Boolean);
            colCheck.AllowDBNull = true;
            colCheck.Caption = "Check";
            colCheck.ColumnName = "ToBeUpdate";
            colCheck.DefaultValue = false; // use this code to give the default value
            myDataTable.Columns.Add(colCheck);
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            BasicSearch(myLoadAllColumns);
        }

        /// <summary>
        /// The one keyword goes into every criteria field whose check box is ticked, and fields of
        /// unticked boxes stay unset. For example, with Address and DocNo ticked and keyword "KL",
        /// DocNo and all eight delivery and invoice address fields get "KL".
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch) return;
            myInSearch = true;
            // Commits a pending cell edit, such as a half-finished tick, before the table is
            // refilled.
            requestQuotationGrid1.EndEdit();

            try
            {
                RequestQuotationCriteria criteria = new RequestQuotationCriteria();
                requestQuotationGrid1.GridControl.MainView.UpdateCurrentRow();
                criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

                if (checkEditAgent.Checked)
                    criteria.Agent = textEditKeyWord.Text;
                if (checkEditAttention.Checked)
                    criteria.Attention = textEditKeyWord.Text;
                if (checkEditCreditorCode.Checked)
                    criteria.CreditorCode = textEditKeyWord.Text;
                if (checkEditCreditorName.Checked)
                    criteria.CreditorName = textEditKeyWord.Text;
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
                    criteria.Description = textEditKeyWord.Text;
                if (checkEditDocDate.Checked)
                    criteria.DocDate = textEditKeyWord.Text;
                if (checkEditDocNo.Checked)
                    criteria.DocNo = textEditKeyWord.Text;
                if (checkEditNote.Checked)
                    criteria.Note = textEditKeyWord.Text;
                if (checkEditRemark.Checked)
                {
                    criteria.Remark1 = textEditKeyWord.Text;
                    criteria.Remark2 = textEditKeyWord.Text;
                    criteria.Remark3 = textEditKeyWord.Text;
                    criteria.Remark4 = textEditKeyWord.Text;
                }
                if (checkEditUDF.Checked)
                    criteria.UDF = textEditKeyWord.Text;
                if (checkEditDetailUDF.Checked)
                    criteria.DetailUDF = textEditKeyWord.Text;

                // isSearchAll is true only after ReloadAllColumns, so the query then fetches every
                // grid column.
                myColumnName = requestQuotationGrid1.BuildSQLColumnList(isSearchAll);
                myLogic.BasicSearch(criteria, myColumnName, myDataTable, "ToBeUpdate");
                // Runs after the query, because the result table may come back without the tick
                // column.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();

                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");

                // Scripts run after the table is filled, so they see and may change the loaded
                // rows.
                FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myDataTable);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                myInSearch = false;
            }
        }

        /// <summary>
        /// Builds a comma-separated list of quoted DocNo values from the ticked rows and doubles
        /// any single quote inside a value. For example, ticked rows A1 and O'B give 'A1', 'O''B'.
        /// </summary>
        private string GenerateItemCodesToString()
        {
            requestQuotationGrid1.EndEdit();
            DataRow[] drs = myDataTable.Select("ToBeUpdate = True");
            if (drs.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(RequestQuotationStringId.ErrorMessage_RequestQuotationDoesNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }

            string itemCodes = "";
            int i = 0;
            long[] keyList = new long[drs.Length];
            foreach (DataRow dr in drs)
            {
                keyList[i++] = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                if (itemCodes.Length != 0)
                    itemCodes += ", ";

                itemCodes += "'" + dr["DocNo"].ToString().Replace("'", "''") + "'";
            }

            return itemCodes;
        }

        /// <summary>
        /// The OK button's DialogResult is OK, so every failed check sets DialogResult to None to
        /// keep the dialog open. A focused row handle below zero means the grid has no focused data
        /// row.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            requestQuotationGrid1.EndEdit();
            if (requestQuotationGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow[] drs = myDataTable.Select("ToBeUpdate = True");
                if (drs.Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(RequestQuotationStringId.ErrorMessage_RequestQuotationDoesNotSelected));
                    this.DialogResult = DialogResult.None;
                    return;
                }

                string creditorCode = drs[0]["CreditorCode"].ToString();
                // Compares each ticked row with the first one. The user is asked only once: after
                // a confirmation the loop stops. For example, for codes C1, C1, C2, the mismatch
                // is found at i = 2.
                for (int i = 1; i < drs.Length; i++)
                {
                    if (!drs[i]["CreditorCode"].ToString().Equals(creditorCode))
                    {
                        if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseCommonStringId.ConfirmMessage_CopyFromDifferentCreditorCode)))
                        {
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                        else
                            break;
                    }
                }

                // Reads the keys from the ToBeUpdate column of the same table the check above
                // used.
                mySelectedDocKeylist = CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable);
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(RequestQuotationStringId.ErrorMessage_RequestQuotationDoesNotSelected));
                this.DialogResult = DialogResult.None;
                textEditKeyWord.Focus();
            }
        }

        private void requestQuotationGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, false, myDBSetting);
        }

        /// <summary>
        /// Makes DocKey the primary key so Rows.Find can look up each key. Any exception, including
        /// one from a null key list or duplicate DocKey values, is caught and ignored; rows already
        /// removed stay removed.
        /// </summary>
        public void DeleteOtherTableRow(DataTable dataTable, long[] docKeyList)
        {
            if (dataTable == null) return;
            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
                    foreach (long docKey in docKeyList)
                    {
                        DataRow dr = dataTable.Rows.Find(docKey);
                        if (dr != null)
                        {
                            dr.BeginEdit();
                            dr.Delete();
                            dr.EndEdit();
                        }
                        // Commits the deletion at once, so the row leaves the table instead of
                        // remaining in the Deleted state. It runs on every pass, including passes
                        // where no row was found.
                        dataTable.AcceptChanges();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Marks matching rows as cancelled with "T" and does not call AcceptChanges, so the rows
        /// stay in the Modified state. A null table returns early, and any exception is ignored.
        /// </summary>
        public void CancelOtherTableRow(DataTable dataTable, long[] docKeyList)
        {
            if (dataTable == null) return;
            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
                    foreach (long docKey in docKeyList)
                    {
                        DataRow dr = dataTable.Rows.Find(docKey);
                        if (dr != null)
                        {
                            dr.BeginEdit();
                            dr["Cancelled"] = "T";
                            dr.EndEdit();
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The advanced criteria object is created once and reused, so the dialog reopens with the
        /// previous conditions. KeepSearchResult is copied to the criteria before the dialog and
        /// back to the result control after it.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
                myCriteria = new RequestQuotationAdvanceCriteria(myDBSetting);
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch searchDlg = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (searchDlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Unlike the basic search, the tick column is added before the query runs.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        AddNewColumn();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    myInSearch = true;
                    try
                    {
                        // Asks for all columns once ReloadAllColumns has switched basic search to
                        // all columns, and for the reduced column list before that.
                        string columnName = requestQuotationGrid1.BuildSQLColumnList(myLoadAllColumns);
                        myLogic.AdvSearch2(myCriteria, columnName, myDataTable, "ToBeUpdate");

                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");

                        FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myDataTable);
                        myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        myInSearch = false;
                        System.Windows.Forms.Cursor.Current = oldCursor;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the check-box states even when the form is closed with the title bar instead of OK
        /// or Cancel.
        /// </summary>
        private void FormSOList_Closing(object sender, CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Raised by the grid; it switches this form to all columns for good and runs the basic
        /// search again at once.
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
        /// Clears the keyword and puts the check boxes back to their last saved state, not to fixed
        /// defaults.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            textEditKeyWord.Text = string.Empty;
            CYDETOR.TelroNex.FormUtils.FormSettings.Load("RequestQuotationList.setting", this, false);
        }

        /// <summary>
        /// Given to script methods: it exposes the filter, grid and button panels, the grid
        /// control, the form and its database setting.
        /// </summary>
        public class FormEventArgs
        {
            private FormRequestQuotationSearch myForm;

            public FormEventArgs(FormRequestQuotationSearch form)
            {
                myForm = form;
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

            public GridControl GridControl
            {
                get { return myForm.requestQuotationGrid1.GridControl; }
            }

            public FormRequestQuotationSearch Form
            {
                get { return myForm; }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }//class FormEventArgs

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormRequestQuotationSearch form)
                : base(form)
            {
            }
        }//class FormInitializeEventArgs

        /// <summary>
        /// Carries the table bound to the grid, so changes a script makes to it show in the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormRequestQuotationSearch form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }//FormLoadDataEventArgs

        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the keyword box runs the same search as clicking the Search
            // button.
            if (e.KeyCode == Keys.Enter)
            {
                simpleButtonSearch.Focus();
                simpleButtonSearch.PerformClick();
            }
        }
    }
}
