/*
 * Implements a dialog for searching purchase invoices and picking some of them by ticking rows in
 * a grid; the keys of the ticked rows are returned when OK is pressed. A basic search copies one
 * keyword into every criterion whose checkbox is ticked. An advanced search edits a separate
 * criteria object in another dialog. Both searches refill the same myDataTable in place, which is
 * the grid's data source, add month and year columns, and then call the script hook
 * "OnFormLoadData". The checkbox states are saved to "PurchaseInvoiceList.setting" on close and on
 * dispose, and reloaded from it on construction and on Clear.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.Utils;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
	public class FormPurchaseInvoiceSearch : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Passed to script handlers so they can reach the form's panels, its grid and its
        /// DBSetting; each property reads from the live form on every get.
        /// </summary>
        public class FormEventArgs
        {
            FormPurchaseInvoiceSearch myForm;
            public FormEventArgs(FormPurchaseInvoiceSearch form)
            {
                myForm = form;
            }
            public DevExpress.XtraEditors.PanelControl PanelFilter 
            { 
                get { return myForm.panel1; } 
            }
            public DevExpress.XtraEditors.PanelControl PanelGrid 
            {
                get { return myForm.panelControl2; } 
            }
            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get { return myForm.panelControl1; } 
            }
            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.purchaseInvoiceGrid1.GridControl; } 
            }
            public FormPurchaseInvoiceSearch Form
            {
                get { return myForm; } 
            }
            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; } 
            }
        }

        /// <summary>
        /// Argument for the "OnFormInitialize" script hook; it adds nothing to the base class.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormPurchaseInvoiceSearch form) : base(form)
            {
            }
        }

        /// <summary>
        /// Argument for the "OnFormLoadData" script hook, raised after each search with the freshly
        /// filled grid table.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            DataTable myGridDataTable;
            public FormLoadDataEventArgs(FormPurchaseInvoiceSearch form, DataTable gridDataTable) : base(form)
            {
                myGridDataTable = gridDataTable;
            }
            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance of this form; only BasicSearch writes it, and
        /// the advanced search leaves it unchanged.
        /// </summary>
        public static string myColumnName;    
        private DBSetting myDBSetting;
        /// <summary>
        /// The single table bound to the grid; searches refill this same object instead of
        /// replacing it, so the grid binding stays valid.
        /// </summary>
        private DataTable myDataTable;
        private DataTable myDtCmd;
        private DataTable myDtPrintInstance;
        private DataTable myDtCancelInstance;
        private DataTable myDtDeleteInstance;
        private DataTable myDtEditViewInstance;

        private PurchaseInvoiceCommand myLogic;
        private PurchaseInvoiceAdvanceCriteria myCriteria;
        /// <summary>
        /// Re-entry guard: BasicSearch returns at once while it is true, and both search paths
        /// clear it in their finally blocks.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// Stays null until OK succeeds with at least one ticked row and a focused grid row.
        /// </summary>
        private long[] mySelectedDocKeylist;
        /// <summary>
        /// Becomes true after the grid's reload-all-columns event and is never reset, so later
        /// Search clicks also request every column.
        /// </summary>
        private bool myLoadAllColumns = false;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private PurchaseInvoiceGrid purchaseInvoiceGrid1;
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
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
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
		/// Each read runs GenerateItemCodesToString again; when nothing is ticked it shows a
		/// message, sets DialogResult to None and returns null.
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
		/// The steps run in this order: controls are built, the grid is initialized, the table and
		/// script object are created, the data source and saved settings are applied, and
		/// OnFormInitialize runs last, so the script sees a fully built form.
		/// </summary>
		public FormPurchaseInvoiceSearch(DBSetting dbSetting, PurchaseInvoiceCommand cmd)
		{
			InitializeComponent();
			this.AfterInitializeComponent();

            this.Icon = CYDETOR.TelroNex.Application.Icon;

			purchaseInvoiceGrid1.Initialize(dbSetting);

			myDataTable = new DataTable();
            myDBSetting = dbSetting;
			myLogic = cmd;
            
			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "PurchaseInvoiceSearch");
            
			// The results control works on the grid view and the tick column "ToBeUpdate", the
			// same field name that the searches and selection code use.
			ucSearchResult1.Initialize(purchaseInvoiceGrid1.GridView, "ToBeUpdate");

			// The table is still empty with no columns here; its columns arrive with the first
			// search.
			purchaseInvoiceGrid1.DataSource = myDataTable;
			this.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_Records);
            // Restores the checkbox states saved by SaveCriteria; with false as the last argument,
            // these are the same settings that Clear reloads.
            CYDETOR.TelroNex.FormUtils.FormSettings.Load("PurchaseInvoiceList.setting", this, false);
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            FormInitialize();
		}

        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            // RunMethod receives the parameter types next to the arguments so it can match the
            // script method's signature.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] {e.GetType()}, new object[] {e});      
        }

		private void FormPIList_Load(object sender, System.EventArgs e)
		{
			textEditKeyWord.Focus();
		}

        /// <summary>
        /// Persists the Checked state of thirteen search-field checkboxes; checkEdit_BatchNo is not
        /// among them, so its state is not stored.
        /// </summary>
        private void SaveCriteria()
        {
            CYDETOR.TelroNex.FormUtils.FormSettings settings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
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
            settings.Save("PurchaseInvoiceList.setting");
        }

        /// <summary>
        /// Adds the nullable Boolean tick column "ToBeUpdate" with default false, so rows added
        /// afterwards start unticked.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.Boolean");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "Check";
            myColumn.ColumnName = "ToBeUpdate";
            myColumn.DefaultValue = false;
            myDataTable.Columns.Add(myColumn);
        }

        private void simpleButtonSearch_Click(object sender, System.EventArgs e)
        {
            BasicSearch(myLoadAllColumns);
        }

        #region BasicSearch
        /// <summary>
        /// Builds a criteria object in which every ticked field gets the same keyword. For example,
        /// with keyword "ABC" and CreditorCode and Remark ticked, CreditorCode and Remark1 to
        /// Remark4 are all "ABC", and unticked fields keep their defaults. isSearchAll decides
        /// whether the grid asks for all of its columns.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch)
                return;
            myInSearch = true;
            // Pending grid edits are committed before the table is refilled, so a half-edited tick
            // or cell is not lost.
            purchaseInvoiceGrid1.EndEdit();
            try
            {
                PurchaseInvoiceCriteria purchaseInvoiceCreteria = new PurchaseInvoiceCriteria();
                purchaseInvoiceGrid1.GridControl.MainView.UpdateCurrentRow();

                // Tells the command whether existing results should be kept, as the results
                // control currently shows.
                purchaseInvoiceCreteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
                if (checkEditAgent.Checked)
                    purchaseInvoiceCreteria.Agent = textEditKeyWord.Text;
                if (checkEditAttention.Checked)
                    purchaseInvoiceCreteria.Attention = textEditKeyWord.Text;
                if (checkEditCreditorCode.Checked)
                    purchaseInvoiceCreteria.CreditorCode = textEditKeyWord.Text;
                if (checkEditCreditorName.Checked)
                    purchaseInvoiceCreteria.CreditorName = textEditKeyWord.Text;
                if (checkEditAddress.Checked)
                {
                    purchaseInvoiceCreteria.InvAddr1 = textEditKeyWord.Text;
                    purchaseInvoiceCreteria.InvAddr2 = textEditKeyWord.Text;
                    purchaseInvoiceCreteria.InvAddr3 = textEditKeyWord.Text;
                    purchaseInvoiceCreteria.InvAddr4 = textEditKeyWord.Text;
                }
                if (checkEditPhone_Fax.Checked)
                {
                    purchaseInvoiceCreteria.Fax1 = textEditKeyWord.Text;
                    purchaseInvoiceCreteria.Phone1 = textEditKeyWord.Text;
                }
                if (checkEditDescription.Checked)
                    purchaseInvoiceCreteria.Description = textEditKeyWord.Text;
                if (checkEditDocDate.Checked)
                    purchaseInvoiceCreteria.DocDate = textEditKeyWord.Text;
                if (checkEditDocNo.Checked)
                    purchaseInvoiceCreteria.DocNo = textEditKeyWord.Text;
                if (checkEditNote.Checked)
                    purchaseInvoiceCreteria.Note = textEditKeyWord.Text;
                if (checkEditRemark.Checked)
                {
                    purchaseInvoiceCreteria.Remark1 = textEditKeyWord.Text;
                    purchaseInvoiceCreteria.Remark2 = textEditKeyWord.Text;
                    purchaseInvoiceCreteria.Remark3 = textEditKeyWord.Text;
                    purchaseInvoiceCreteria.Remark4 = textEditKeyWord.Text;
                }
                if (checkEditUDF.Checked)
                    purchaseInvoiceCreteria.UDF = textEditKeyWord.Text;
                if (checkEditDetailUDF.Checked)
                    purchaseInvoiceCreteria.DetailUDF = textEditKeyWord.Text;
                if (checkEdit_BatchNo.Checked)
                    purchaseInvoiceCreteria.BatchNo = textEditKeyWord.Text;

                // The column list is stored in the static field, and ColumnName later returns it.
                myColumnName = purchaseInvoiceGrid1.BuildSQLColumnList(isSearchAll);

                // The tick field name is passed in so the command knows which column holds the row
                // selection.
                myLogic.BasicSearch(purchaseInvoiceCreteria, myColumnName, myDataTable, "ToBeUpdate");
                //add tick column in DataTable before using RowFilter, otherwise Tick option will always not found in myDataTable.Columns
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();
                //Generate Month, Quarter & Year column
                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                // The script sees the table only after the tick column and the month and year
                // columns exist.
                FormLoadDataEventArgs flde = new FormLoadDataEventArgs(this, myDataTable);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] {flde.GetType()}, new object[] {flde});      
            }
            catch (CYDETOR.Application.AppException ex)
            {
                // Only AppException is shown to the user; any other exception propagates, and the
                // finally block still clears myInSearch.
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                myInSearch = false;
            }
        }
        #endregion

        #region DeleteOtherTableRow
        /// <summary>
        /// Removes the rows whose DocKey is in docKeyList from another table. DocKey is made the
        /// primary key because Rows.Find needs one. An empty table does nothing, and any exception
        /// is swallowed, for example a duplicate DocKey that makes the primary key fail.
        /// </summary>
        public void DeleteOtherTableRow(DataTable dataTable, long[] docKeyList)
        {            
            if (dataTable == null)
                return;

            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    dataTable.PrimaryKey = new DataColumn[] {dataTable.Columns["DocKey"]};

                    foreach (long docKey in docKeyList)
                    {
                        DataRow foundRow = dataTable.Rows.Find(docKey);
                        if (foundRow != null)
                        {
                            foundRow.BeginEdit();
                            foundRow.Delete();
                            foundRow.EndEdit();
                        }
                        // AcceptChanges runs for every key, found or not; once a row is deleted it
                        // removes the row from the table instead of leaving it in the Deleted
                        // state.
                        dataTable.AcceptChanges();
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region CancelOtherTableRow
        /// <summary>
        /// Marks the rows whose DocKey is in docKeyList with Cancelled = "T" in another table; the
        /// rows stay in place. AcceptChanges is not called here, so the rows remain in the Modified
        /// state. Any exception is swallowed.
        /// </summary>
        public void CancelOtherTableRow(DataTable dataTable, long[] docKeyList)
        {
            if (dataTable == null)
                return;

            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    dataTable.PrimaryKey = new DataColumn[] {dataTable.Columns["DocKey"]};

                    foreach (long docKey in docKeyList)
                    {
                        DataRow foundRow = dataTable.Rows.Find(docKey);
                        if (foundRow != null)
                        {
                            foundRow.BeginEdit();
                            foundRow["Cancelled"] = "T";
                            foundRow.EndEdit();
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

		#region GenerateItemCodesToString
		/// <summary>
		/// Joins the DocNo of each ticked row into a quoted, comma-separated list; rows with PI-001
		/// and PI-002 give "'PI-001', 'PI-002'". If nothing is ticked it shows a message, keeps the
		/// dialog open and returns null.
		/// </summary>
		private string GenerateItemCodesToString()
		{
			purchaseInvoiceGrid1.EndEdit();
            // The filter relies on the "ToBeUpdate" column, which the searches add to the table.
            DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");
			if (selectedRows.Length == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_PurchaseInvoiceDoesNotSelected));
				this.DialogResult = DialogResult.None;
				return null;
			}
			string docNos = "";
			int count = 0;
			long[] docKeylist = new long[selectedRows.Length];
			foreach (DataRow row in selectedRows)
			{
				docKeylist[count++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				if (docNos.Length != 0)
					docNos += ", ";
				docNos += "'" + row["DocNo"].ToString() + "'";
			}
			return (docNos);
		}
		#endregion
		
		#region simpleButtonOK_Click
		/// <summary>
		/// The OK button's DialogResult is OK, so the dialog closes unless this handler sets
		/// DialogResult to None. To proceed there must be a focused row, at least one ticked row
		/// and, if the creditor codes differ, the user's confirmation.
		/// </summary>
		private void simpleButtonOK_Click(object sender, System.EventArgs e)
		{
            purchaseInvoiceGrid1.EndEdit();
            if (this.purchaseInvoiceGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");
                if (selectedRows.Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_PurchaseInvoiceDoesNotSelected));
                    this.DialogResult = DialogResult.None;
                    return;
                }

                //Check whether all the selected rows have the same creditor code
                string creditorCode = selectedRows[0]["CreditorCode"].ToString();
                // Each ticked row is compared with the first one. With codes C1, C1 and C2, the
                // mismatch is found at i = 2, the user is asked once, and the loop stops either
                // way.
                for (int i = 1; i < selectedRows.Length; i++)
                {
                    if (!selectedRows[i]["CreditorCode"].ToString().Equals(creditorCode))
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseCommonStringId.ConfirmMessage_CopyFromDifferentCreditorCode)) == false)
                        {
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                        break;
                    }
                }
				// Collects the DocKey values of the ticked rows; SelectedDocKeys returns them
				// after the dialog closes.
				mySelectedDocKeylist = CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable);
                return;
            }
            // Reached when no grid row is focused, for example when the grid is empty; the dialog
            // stays open and focus returns to the keyword box.
            AppMessage.ShowMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_PurchaseInvoiceDoesNotSelected));
            this.DialogResult = DialogResult.None;
            textEditKeyWord.Focus();		
		}
		#endregion

        #region simpleButtonAdvanceSearch_Click
        /// <summary>
        /// The advanced criteria object is created on first use and kept, so its conditions persist
        /// between openings of the advanced dialog. KeepSearchResult is copied from the results
        /// control into the criteria before the dialog opens, and copied back after OK. Unlike
        /// BasicSearch, this path ignores myLoadAllColumns and does not update the static column
        /// list.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, System.EventArgs e)
        {

            if (myCriteria == null)
                myCriteria = new PurchaseInvoiceAdvanceCriteria(myDBSetting);

            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using(CYDETOR.TelroNex.FilterUI.FormAdvancedSearch formAdvancedSearch = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (formAdvancedSearch.ShowDialog(this) == DialogResult.OK)
                {
                    // The tick column is added before the search runs on this path; BasicSearch
                    // adds it after its search.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        AddNewColumn();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    // The previous cursor is saved so the finally block can restore it whether or
                    // not the search throws.
                    Cursor currentCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    try
                    {
                        string columnName = purchaseInvoiceGrid1.BuildSQLColumnList(false);
                        myLogic.AdvSearch2(myCriteria, columnName, myDataTable, "ToBeUpdate");
                        
                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                        FormLoadDataEventArgs flde = new FormLoadDataEventArgs(this, myDataTable);                
                        myScriptObject.RunMethod("OnFormLoadData", new Type[] {flde.GetType()}, new object[] {flde});      
                    }
                    catch (CYDETOR.Application.AppException ex)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {                        
                        myInSearch = false;
                        Cursor.Current = currentCursor;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Saves the checkboxes on close; Dispose saves them again.
        /// </summary>
        private void FormPIList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Handler for the grid's reload-all-columns event: it makes all-column loading sticky and
        /// reruns the basic search with every column.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }
        
		#region simpleButtonCancel_Click
        private void simpleButtonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
		#endregion

		#region simpleButtonClear_Click
		/// <summary>
		/// Clears the keyword and reloads the last saved checkbox states, which discards any
		/// checkbox changes not yet saved; the grid contents stay as they are.
		/// </summary>
		private void simpleButtonClear_Click(object sender, System.EventArgs e)
		{
			textEditKeyWord.Text = string.Empty;
            CYDETOR.TelroNex.FormUtils.FormSettings.Load("PurchaseInvoiceList.setting", this, false);
		}
		#endregion

        /// <summary>
        /// Enter in the keyword box moves focus to the Search button and then clicks it, so the
        /// search runs through the same path as a mouse click.
        /// </summary>
        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                simpleButtonSearch.Focus();
                simpleButtonSearch.PerformClick();
            }
        }

        private void purchaseInvoiceGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
           // Drawing of the grid's group panel is handed to the shared helper, with this form's
           // DBSetting.
           GridViewHelper.DrawGroupPanelString(sender, e, false, myDBSetting);
        }

		#region Dispose
		/// <summary>
		/// The settings are saved before the base dispose runs, while the checkboxes still exist to
		/// be read.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            SaveCriteria();
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Initialize Components
		/// <summary>
		/// Builds the layout from resources and wires the events: Load, Closing, the button clicks,
		/// Enter in the keyword box, and the grid's reload and group-panel drawing events. It also
		/// sets "ToBeUpdate" as the grid's tick column field.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseInvoiceSearch));
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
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
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.purchaseInvoiceGrid1 = new CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceGrid();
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
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // checkEditDocNo
            // 
            resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
            this.checkEditDocNo.Name = "checkEditDocNo";
            this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
            // 
            // checkEditPhone_Fax
            // 
            resources.ApplyResources(this.checkEditPhone_Fax, "checkEditPhone_Fax");
            this.checkEditPhone_Fax.Name = "checkEditPhone_Fax";
            this.checkEditPhone_Fax.Properties.Caption = resources.GetString("checkEditPhone_Fax.Properties.Caption");
            // 
            // checkEditRemark
            // 
            resources.ApplyResources(this.checkEditRemark, "checkEditRemark");
            this.checkEditRemark.Name = "checkEditRemark";
            this.checkEditRemark.Properties.Caption = resources.GetString("checkEditRemark.Properties.Caption");
            // 
            // checkEditAgent
            // 
            resources.ApplyResources(this.checkEditAgent, "checkEditAgent");
            this.checkEditAgent.Name = "checkEditAgent";
            this.checkEditAgent.Properties.Caption = resources.GetString("checkEditAgent.Properties.Caption");
            // 
            // checkEditAddress
            // 
            resources.ApplyResources(this.checkEditAddress, "checkEditAddress");
            this.checkEditAddress.Name = "checkEditAddress";
            this.checkEditAddress.Properties.Caption = resources.GetString("checkEditAddress.Properties.Caption");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            // 
            // checkEditAttention
            // 
            resources.ApplyResources(this.checkEditAttention, "checkEditAttention");
            this.checkEditAttention.Name = "checkEditAttention";
            this.checkEditAttention.Properties.Caption = resources.GetString("checkEditAttention.Properties.Caption");
            // 
            // checkEditCreditorCode
            // 
            resources.ApplyResources(this.checkEditCreditorCode, "checkEditCreditorCode");
            this.checkEditCreditorCode.Name = "checkEditCreditorCode";
            this.checkEditCreditorCode.Properties.Caption = resources.GetString("checkEditCreditorCode.Properties.Caption");
            // 
            // checkEditDocDate
            // 
            resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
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
            this.checkEditCreditorName.Properties.Caption = resources.GetString("checkEditCreditorName.Properties.Caption");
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
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.simpleButtonAdvanceSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.simpleButtonSearch);
            this.panel1.Controls.Add(this.simpleButtonClear);
            this.panel1.Controls.Add(this.labelKeyWord);
            this.panel1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel1, "panel1");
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
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditDetailUDF
            // 
            resources.ApplyResources(this.checkEditDetailUDF, "checkEditDetailUDF");
            this.checkEditDetailUDF.Name = "checkEditDetailUDF";
            this.checkEditDetailUDF.Properties.Caption = resources.GetString("checkEditDetailUDF.Properties.Caption");
            // 
            // checkEdit_BatchNo
            // 
            resources.ApplyResources(this.checkEdit_BatchNo, "checkEdit_BatchNo");
            this.checkEdit_BatchNo.Name = "checkEdit_BatchNo";
            this.checkEdit_BatchNo.Properties.Caption = resources.GetString("checkEdit_BatchNo.Properties.Caption");
            // 
            // checkEditNote
            // 
            resources.ApplyResources(this.checkEditNote, "checkEditNote");
            this.checkEditNote.Name = "checkEditNote";
            this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
            // 
            // checkEditUDF
            // 
            resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.simpleButtonCancel);
            this.panelControl1.Controls.Add(this.simpleButtonOK);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.purchaseInvoiceGrid1);
            this.panelControl2.Controls.Add(this.ucSearchResult1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // purchaseInvoiceGrid1
            // 
            resources.ApplyResources(this.purchaseInvoiceGrid1, "purchaseInvoiceGrid1");
            this.purchaseInvoiceGrid1.Name = "purchaseInvoiceGrid1";
            this.purchaseInvoiceGrid1.ShowTickColumn = true;
            this.purchaseInvoiceGrid1.TickColumnFieldName = "ToBeUpdate";
            this.purchaseInvoiceGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.purchaseInvoiceGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.purchaseInvoiceGrid1_DrawGroupPanelEvent);
            // 
            // FormPurchaseInvoiceSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.Name = "FormPurchaseInvoiceSearch";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPIList_Closing);
            this.Load += new System.EventHandler(this.FormPIList_Load);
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
		#endregion
	}
}
