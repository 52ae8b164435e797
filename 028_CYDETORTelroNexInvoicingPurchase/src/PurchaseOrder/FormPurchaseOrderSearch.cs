/*
 * Implements a modal purchase order search dialog: the user either ticks fields and types one
 * keyword, or opens an advanced criteria dialog, and the matches fill a grid that has a tick
 * column named "ToBeUpdate". Both search paths refill the same DataTable through the
 * PurchaseOrderCommand, make sure the tick column exists, derive month/year data from DocDate, and
 * then run the script hook "OnFormLoadData". A script object created in the constructor gets
 * "OnFormInitialize" once the form is built. The check box states are written to
 * "PurchaseOrderList.setting" on Closing and on Dispose, and read back at construction and on
 * Clear. When OK passes validation, the DocKeys of the ticked rows are exposed through
 * SelectedDocKeys.
 */
using System;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP;
using System.Data;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    public class FormPurchaseOrderSearch : XtraForm
    {
        /// <summary>
        /// Static, so it is shared by every instance of this form and holds the column list from
        /// the most recent basic search made by any of them; ColumnName returns it.
        /// </summary>
        public static string myColumnName;
        private DBSetting myDBSetting;
        /// <summary>
        /// Created once in the constructor and bound as the grid's data source; later searches
        /// refill this same instance, and MasterDataTable returns it to callers.
        /// </summary>
        private DataTable myDataTable;
        private DataTable myDtCmd;
        private DataTable myDtPrintInstance;
        private DataTable myDtCancelInstance;
        private DataTable myDtDeleteInstance;
        private DataTable myDtEditViewInstance;
        private PurchaseOrderCommand myLogic;
        private PurchaseOrderAdvanceCriteria myCriteria;
        /// <summary>
        /// Set while BasicSearch runs, which returns at once when it is already true, so a search
        /// requested during another one is ignored; it is reset in a finally block.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// Stays null until simpleButtonOK_Click gets past its checks and collects the ticked
        /// DocKeys.
        /// </summary>
        private long[] mySelectedDocKeylist;
        /// <summary>
        /// Once ReloadAllColumns sets this, it is never cleared, so every later Search click also
        /// asks for all columns.
        /// </summary>
        private bool myLoadAllColumns;
        private ScriptObject myScriptObject;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private CheckEdit checkEditAddress;
        private CheckEdit checkEditAgent;
        private CheckEdit checkEditAttention;
        private CheckEdit checkEditCreditorCode;
        private CheckEdit checkEditCreditorName;
        private CheckEdit checkEditDescription;
        private CheckEdit checkEditDetailUDF;
        private CheckEdit checkEditDocDate;
        private CheckEdit checkEditDocNo;
        private CheckEdit checkEditNote;
        private CheckEdit checkEditPhone_Fax;
        private CheckEdit checkEditRemark;
        private CheckEdit checkEditUDF;
        private GroupControl groupBox1;
        private PanelControl panel1;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private SimpleButton simpleButtonAdvanceSearch;
        private SimpleButton simpleButtonCancel;
        private SimpleButton simpleButtonClear;
        private SimpleButton simpleButtonOK;
        private SimpleButton simpleButtonSearch;
        private TextEdit textEditKeyWord;
        private PurchaseOrderGrid purchaseOrderGrid1;
        private System.Windows.Forms.Label labelKeyWord;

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

        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeylist; }
        }

        /// <summary>
        /// Each read calls GenerateItemCodesToString. When no row is ticked, that shows a message,
        /// sets DialogResult to None and yields null.
        /// </summary>
        public string SelectedDocNosInString
        {
            get { return GenerateItemCodesToString(); }
        }

        public string ColumnName
        {
            get { return myColumnName; }
        }

        /// <summary>
        /// InitializeComponent must run first so the controls exist. The grid is initialized before
        /// its DataSource is set, the saved check box states are loaded after the controls are
        /// built, and FormInitialize runs last so the script sees the finished form.
        /// </summary>
        public FormPurchaseOrderSearch(DBSetting dbSetting, PurchaseOrderCommand cmd)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            
            purchaseOrderGrid1.Initialize(dbSetting);

            myDataTable = new DataTable();
            myDBSetting = dbSetting;
            myLogic = cmd;

            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "PurchaseOrderSearch");

            // Binds the result control to the grid view and to the tick column name used by every
            // search below.
            ucSearchResult1.Initialize(purchaseOrderGrid1.GridView, "ToBeUpdate");
            purchaseOrderGrid1.DataSource = myDataTable;
            this.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_Records);

            FormUtils.FormSettings.Load("PurchaseOrderList.setting", this, false);
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            FormInitialize();
        }

        #region Script event
        private void FormInitialize()
        {
            // The args object gives the script the filter, grid and button panels, the
            // GridControl, the form and the DBSetting. The Type array tells RunMethod which
            // signature of "OnFormInitialize" to call.
            FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }
        #endregion

        private void FormSOList_Load(object sender, EventArgs e)
        {
            this.textEditKeyWord.Focus();
        }



        /// <summary>
        /// Registers the Checked property of all 13 keyword check boxes and writes them to the same
        /// file the constructor and Clear load from. Closing and Dispose both call this, so it can
        /// run twice for one form.
        /// </summary>
        private void SaveCriteria()
        {
            FormUtils.FormSettings f = new FormUtils.FormSettings(this);
            f.Add(this.checkEditAddress, "Checked");
            f.Add(this.checkEditAgent, "Checked");
            f.Add(this.checkEditAttention, "Checked");
            f.Add(this.checkEditCreditorCode, "Checked");
            f.Add(this.checkEditCreditorName, "Checked");
            f.Add(this.checkEditDescription, "Checked");
            f.Add(this.checkEditDocDate, "Checked");
            f.Add(this.checkEditDocNo, "Checked");
            f.Add(this.checkEditNote, "Checked");
            f.Add(this.checkEditPhone_Fax, "Checked");
            f.Add(this.checkEditRemark, "Checked");
            f.Add(this.checkEditUDF, "Checked");
            f.Add(this.checkEditDetailUDF, "Checked");

            f.Save("PurchaseOrderList.setting");
        }

        /// <summary>
        /// Adds a nullable bool column "ToBeUpdate" that defaults to false, so rows added later
        /// start unticked. Callers check first that the column is missing, because
        /// DataColumnCollection.Add throws on a duplicate name.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn dc = new DataColumn();
            dc.DataType = typeof(bool);
            dc.AllowDBNull = true;
            dc.Caption = "Check";
            dc.ColumnName = "ToBeUpdate";
            dc.DefaultValue = false;
            myDataTable.Columns.Add(dc);
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            BasicSearch(myLoadAllColumns);
        }

        /// <summary>
        /// The same keyword text is copied into every criterion whose box is ticked, and unticked
        /// criteria keep their defaults. For example, ticking Address with the keyword "KL" sets
        /// all four delivery and all four invoice address lines to "KL". EndEdit and
        /// UpdateCurrentRow commit a pending tick in the grid before the search refills the table.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch) return;

            myInSearch = true;
            purchaseOrderGrid1.EndEdit();
            try
            {
                
                PurchaseOrderCriteria c = new PurchaseOrderCriteria();

               purchaseOrderGrid1.GridControl.MainView.UpdateCurrentRow();

                c.KeepSearchResult = ucSearchResult1.KeepSearchResult;

                if (checkEditAgent.Checked)
                {
                    c.Agent = textEditKeyWord.Text;
                }

                if (checkEditAttention.Checked)
                {
                    c.Attention = textEditKeyWord.Text;
                }

                if (checkEditCreditorCode.Checked)
                {
                    c.CreditorCode = textEditKeyWord.Text;
                }

                if (checkEditCreditorName.Checked)
                {
                    c.CreditorName = textEditKeyWord.Text;
                }

                if (checkEditAddress.Checked)
                {
                    c.DeliverAddr1 = textEditKeyWord.Text;
                    c.DeliverAddr2 = textEditKeyWord.Text;
                    c.DeliverAddr3 = textEditKeyWord.Text;
                    c.DeliverAddr4 = textEditKeyWord.Text;
                    c.InvAddr1 = textEditKeyWord.Text;
                    c.InvAddr2 = textEditKeyWord.Text;
                    c.InvAddr3 = textEditKeyWord.Text;
                    c.InvAddr4 = textEditKeyWord.Text;
                }

                if (checkEditPhone_Fax.Checked)
                {
                    c.Fax1 = textEditKeyWord.Text;
                    c.DeliverFax1 = textEditKeyWord.Text;
                    c.DeliverPhone1 = textEditKeyWord.Text;
                    c.Phone1 = textEditKeyWord.Text;
                    
                }

                if (checkEditDescription.Checked)
                {
                    c.Description = textEditKeyWord.Text;
                }

                if (checkEditDocDate.Checked)
                {
                    c.DocDate = textEditKeyWord.Text;
                }

                if (checkEditDocNo.Checked)
                {
                    c.DocNo  = textEditKeyWord.Text;
                }

                if (checkEditNote.Checked)
                {
                    c.Note = textEditKeyWord.Text;
                }

                if (checkEditRemark.Checked)
                {
                    c.Remark1 = textEditKeyWord.Text;
                    c.Remark2 = textEditKeyWord.Text;
                    c.Remark3 = textEditKeyWord.Text;
                    c.Remark4 = textEditKeyWord.Text;
                }

                if (checkEditUDF.Checked)
                {
                    c.UDF = textEditKeyWord.Text;
                }
               
                if (checkEditDetailUDF.Checked)
                {
                    c.DetailUDF = textEditKeyWord.Text;
                }

                // Requests every order, not only outstanding ones.
                c.ShowOnlyOutstanding = false;
                // isSearchAll is true when this was called from ReloadAllColumns or after it; the
                // list is kept in the static field for ColumnName.
                myColumnName = purchaseOrderGrid1.BuildSQLColumnList(isSearchAll);
                // Fills myDataTable in place with the chosen columns; the tick column name is
                // passed so the command knows which column holds the tick state.
                myLogic.BasicSearch(c, myColumnName, myDataTable,"ToBeUpdate");

                // To add a column if it is not exists
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0) AddNewColumn();

                // Runs after the fill and after the tick column check, so the script hook below
                // receives the final table.
                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(this, myDataTable);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            }
            catch (AppException ex)
            {
                // Only AppException is caught and shown; any other exception propagates, but the
                // finally block still clears myInSearch.
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                myInSearch = false;
            }
        }

        /// <summary>
        /// Removes the rows whose DocKey is in docKeyList from a table the caller supplies. Setting
        /// PrimaryKey to DocKey lets Rows.Find look rows up by key. AcceptChanges runs after each
        /// key, so deleted rows leave the table instead of staying in the Deleted state. A null or
        /// empty table is left untouched, and any exception, such as a missing DocKey column or
        /// duplicate DocKeys, ends the method silently.
        /// </summary>
        public void DeleteOtherTableRow(DataTable dataTable, long[] docKeyList)
        {
            if (dataTable == null)
                return;

            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    dataTable.PrimaryKey = new System.Data.DataColumn[1] { dataTable.Columns["DocKey"] };
                    foreach (long item in docKeyList)
                    {
                        DataRow dr = dataTable.Rows.Find(item);
                        if (dr != null)
                        {
                            dr.BeginEdit();
                            dr.Delete();
                            dr.EndEdit();
                        }

                        dataTable.AcceptChanges();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Like DeleteOtherTableRow, but it sets Cancelled to "T" on each matching row instead of
        /// deleting it. No AcceptChanges is called, so the edited rows stay Modified for the caller
        /// to handle.
        /// </summary>
        public void CancelOtherTableRow(DataTable dataTable, long[] docKeyList)
        {
            if (dataTable == null)
                return;

            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    dataTable.PrimaryKey = new System.Data.DataColumn[1] { dataTable.Columns["DocKey"] };
                    foreach (long item in docKeyList)
                    {
                        DataRow dr = dataTable.Rows.Find(item);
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
        /// Builds a comma-separated list of quoted DocNo values from the ticked rows; for example,
        /// ticked rows with DocNo PO-1 and PO-2 give 'PO-1', 'PO-2'. It returns null when nothing
        /// is ticked.
        /// </summary>
        private string GenerateItemCodesToString()
        {
            purchaseOrderGrid1.EndEdit();
            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
          
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_PODoesNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }

            String str = "";
            int idx = 0;
            long[] docKeyList = new long[rows.Length];
            foreach (DataRow row in rows)
            {
                docKeyList[idx++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (str.Length != 0)
                {
                    str += ", ";
                }

                str += "\'" + row["DocNo"].ToString() + "\'";
            }

            return str;
        }

        /// <summary>
        /// The OK button's DialogResult is OK, so the form closes after this handler unless a
        /// branch sets DialogResult to None. A focused data row (handle 0 or more) and at least one
        /// ticked row are both required.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            
            purchaseOrderGrid1.EndEdit();
            if (purchaseOrderGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
                if (rows.Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_PODoesNotSelected));
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // The first ticked row's CreditorCode is the reference. The first differing row
                // triggers one confirmation: declining keeps the dialog open, accepting breaks out
                // of the loop so no further prompts appear.
                string patientCode = rows[0]["CreditorCode"].ToString();
                for (int idx = 1; idx < rows.Length; idx++)
                {
                    if (!rows[idx]["CreditorCode"].ToString().Equals(patientCode))
                    {
                        if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseCommonStringId.ConfirmMessage_CopyFromDifferentCreditorCode)))
                        {
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                        break;
                    }
                }

                // Collects the DocKey of every row ticked in "ToBeUpdate" for SelectedDocKeys.
                mySelectedDocKeylist = CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable);
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_PODoesNotSelected));
                this.DialogResult = DialogResult.None;
                textEditKeyWord.Focus();
                return;
            }
        }
        
        /// <summary>
        /// The advanced criteria object is created on first use and kept for the life of the form,
        /// so earlier conditions reappear next time. KeepSearchResult is copied into the dialog and
        /// read back after OK. Unlike BasicSearch, this path does not check myInSearch, adds the
        /// tick column before the fill, and always asks for the default column list.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
            {
                myCriteria = new PurchaseOrderAdvanceCriteria(myDBSetting);
            }

            myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (FilterUI.FormAdvancedSearch f = new FilterUI.FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // To add a column if it is not exists
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0) AddNewColumn();

                    this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    // The original cursor is saved so the finally block can restore it even when
                    // the search throws.
                    Cursor oriCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    try
                    {

                        string columnName = purchaseOrderGrid1.BuildSQLColumnList(false);
                        myLogic.AdvSearch2(myCriteria, columnName, myDataTable, "ToBeUpdate");

                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                        FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(this, myDataTable);
                        myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        myInSearch = false;
                        Cursor.Current = oriCursor;
                    }
                }
            }
        }
        private void FormSOList_Closing(object sender, CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Raised by the grid's ReloadAllColumnsEvent; it sets the flag for good and reruns the
        /// basic search with every column.
        /// </summary>
        private void ReloadAllColumns(object sender, System.EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reloads the last saved settings, so the check boxes return to their last saved states,
        /// not to designer defaults.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            textEditKeyWord.Text = string.Empty;
            FormUtils.FormSettings.Load("PurchaseOrderList.setting", this, false);
        }

        /// <summary>
        /// Handles Return in the keyword box by moving focus to Search and clicking it
        /// programmatically.
        /// </summary>
        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                simpleButtonSearch.Focus();
                simpleButtonSearch.PerformClick();
            }
        }

        /// <summary>
        /// Delegates the drawing of the grid's group panel to GridViewHelper, passing the database
        /// setting.
        /// </summary>
        private void purchaseOrderGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
             GridViewHelper.DrawGroupPanelString(sender, e, false, myDBSetting);
        }

        /// <summary>
        /// SaveCriteria runs before the disposing check, so the settings are written on every
        /// Dispose call, in addition to the save on Closing.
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
        /// Designer layout. Among other things, it sets the grid's tick column to "ToBeUpdate",
        /// gives Cancel and OK their DialogResults, makes Search the AcceptButton, and wires the
        /// Load, Closing and grid events used above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseOrderSearch));
            this.simpleButtonCancel = new SimpleButton();
            this.simpleButtonOK = new SimpleButton();
            this.checkEditDocNo = new CheckEdit();
            this.checkEditPhone_Fax = new CheckEdit();
            this.checkEditRemark = new CheckEdit();
            this.checkEditAgent = new CheckEdit();
            this.checkEditAddress = new CheckEdit();
            this.checkEditDescription = new CheckEdit();
            this.checkEditAttention = new CheckEdit();
            this.checkEditCreditorCode = new CheckEdit();
            this.checkEditDocDate = new CheckEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.textEditKeyWord = new TextEdit();
            this.simpleButtonSearch = new SimpleButton();
            this.simpleButtonClear = new SimpleButton();
            this.checkEditCreditorName = new CheckEdit();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.panel1 = new PanelControl();
            this.simpleButtonAdvanceSearch = new SimpleButton();
            this.groupBox1 = new GroupControl();
            this.checkEditNote = new CheckEdit();
            this.checkEditUDF = new CheckEdit();
            this.checkEditDetailUDF = new CheckEdit();
            this.panelControl1 = new PanelControl();
            this.panelControl2 = new PanelControl();
            this.purchaseOrderGrid1 = new PurchaseOrderGrid();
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
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.DialogResult = DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.DialogResult = DialogResult.OK;
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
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
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Name = "groupBox1";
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
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.simpleButtonCancel);
            this.panelControl1.Controls.Add(this.simpleButtonOK);
            this.panelControl1.Name = "panelControl1";
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.purchaseOrderGrid1);
            this.panelControl2.Controls.Add(this.ucSearchResult1);
            this.panelControl2.Name = "panelControl2";
            // 
            // purchaseOrderGrid1
            // 
            resources.ApplyResources(this.purchaseOrderGrid1, "purchaseOrderGrid1");
            this.purchaseOrderGrid1.Name = "purchaseOrderGrid1";
            this.purchaseOrderGrid1.ShowTickColumn = true;
            this.purchaseOrderGrid1.TickColumnFieldName = "ToBeUpdate";
            this.purchaseOrderGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.purchaseOrderGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.purchaseOrderGrid1_DrawGroupPanelEvent);
            // 
            // FormPurchaseOrderSearch
            // 
            this.AcceptButton = this.simpleButtonSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.Name = "FormPurchaseOrderSearch";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSOList_Closing);
            this.Load += new System.EventHandler(this.FormSOList_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Script
        /// <summary>
        /// Gives scripts access to the form's private panels, grid control and DBSetting. Being
        /// nested, it can read those private fields directly.
        /// </summary>
        public class FormEventArgs
        {
            private FormPurchaseOrderSearch myForm;
            public FormEventArgs(FormPurchaseOrderSearch form)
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

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.purchaseOrderGrid1.GridControl; }
            }

            public FormPurchaseOrderSearch Form
            {
                get { return myForm; }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to the script's "OnFormInitialize" at the end of the constructor.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormPurchaseOrderSearch form)
                : base(form)
            { }
        }

        /// <summary>
        /// Passed to "OnFormLoadData" after each search. GridDataTable is the same table the grid
        /// displays, so script changes to it show in the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormPurchaseOrderSearch form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }
        #endregion
    }
}
