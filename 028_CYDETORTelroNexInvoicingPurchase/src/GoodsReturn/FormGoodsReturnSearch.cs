/*
 * Runs a keyword search over goods return documents and returns the rows the user picks. Each
 * ticked checkbox copies the one keyword into its own field of a GoodsReturnCriteria, and
 * GoodsReturnCommand fills myDataTable in place; that table stays bound to the grid for the form's
 * whole life. An advanced path fills the same table from a reusable GoodsReturnAdvanceCriteria
 * edited in FormAdvancedSearch. OK turns either the focused row or every row ticked in the
 * "ToBeUpdate" column into SelectedDocKeys. Checkbox states are saved to
 * "GoodsReturnList.setting", and the script hooks "OnFormInitialize" and "OnFormLoadData" get the
 * form's panels, grid and DBSetting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
	public class FormGoodsReturnSearch : XtraForm
    {
      /// <summary>
      /// Static, so every instance shares it. Only BasicSearch assigns it, with the SQL column list
      /// it built; the advanced search uses a local list instead, so ColumnName keeps the last
      /// basic search's value.
      /// </summary>
      public static string myColumnName;
      #region Private Members
      private DBSetting               myDBSetting;
      private DataTable               myDataTable;
      private DataTable               myDtCmd;
      private DataTable               myDtPrintInstance;
      private DataTable               myDtCancelInstance;
      private DataTable               myDtDeleteInstance;
      private DataTable               myDtEditViewInstance;
   
      private GoodsReturnCommand   myLogic;
      private GoodsReturnAdvanceCriteria  myCriteria;
      /// <summary>
      /// Re-entrancy guard that BasicSearch checks and clears in its finally block. The advanced
      /// search sets and clears it but never checks it.
      /// </summary>
      private bool                    myInSearch;
      /// <summary>
      /// Decides how OK picks documents: false takes the focused row, true takes the ticked rows.
      /// It also shows or hides the tick column and the search-result buttons.
      /// </summary>
      private bool                    myMultiSelect;
      /// <summary>
      /// Stays null until OK succeeds; in single-select mode it then holds exactly one key.
      /// </summary>
      private long []                  mySelectedDocKeylist;
      /// <summary>
      /// Set only by ReloadAllColumns and never reset in this form, so once it is true every later
      /// Search click asks the grid for all columns.
      /// </summary>
      private bool                    myLoadAllColumns = false;

      private ScriptObject            myScriptObject;
      #endregion 

      #region Public Properties

      public DataTable MasterDataTable
      {
         get { return myDataTable; }
      }

      public DataTable DataTableInCmd
      {
         set {  myDtCmd = value;}
      }

      public DataTable DataTableInPrint
      {
         set {  myDtPrintInstance = value;}
      }

      public DataTable DataTableInCancel
      {
         set {  myDtCancelInstance = value;}
      }

      public DataTable DataTableInDelete
      {
         set {  myDtDeleteInstance = value;}
      }

      public DataTable DataTableInEditView
      {
         set {  myDtEditViewInstance = value;}
      }

      public long [] SelectedDocKeys
      {
         get {  return mySelectedDocKeylist;}
      }

      /// <summary>
      /// Each read re-runs GenerateItemCodesToString, so with nothing ticked it shows a message,
      /// sets DialogResult to None and returns null.
      /// </summary>
      public string SelectedDocNosInString
      {
         get {  return GenerateItemCodesToString();}
      }
      public string ColumnName
      {
        get { return myColumnName; }
      }
      #endregion

      #region Constructor and Destructor

      /// <summary>
      /// Order matters here: controls must exist before the grid is initialised. The table is bound
      /// before any search so later in-place fills show up in the grid. Saved checkbox states are
      /// restored, and the script hook runs last so it sees a fully built form.
      /// </summary>
      public FormGoodsReturnSearch(DBSetting dbSetting, GoodsReturnCommand cmd, bool isMultiSelect, string caption)
      {
         InitializeComponent();
         System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
         goodsReturnGrid1.Initialize(dbSetting);

         myDataTable          = new DataTable();
         myDBSetting          = dbSetting;
         myLogic              = cmd;
         myMultiSelect        = isMultiSelect;
         myScriptObject = ScriptManager.CreateObject(myDBSetting, "GoodsReturnSearch");

         // Ties the search-result control to the same "ToBeUpdate" tick column that OK and
         // GenerateItemCodesToString read.
         ucSearchResult1.Initialize(this.goodsReturnGrid1.GridView, "ToBeUpdate");

         goodsReturnGrid1.DataSource = myDataTable;

         ucSearchResult1.ShowButtons      = myMultiSelect;
         goodsReturnGrid1.ShowTickColumn  = myMultiSelect;
         this.Text = caption;
         FormSettings.Load("GoodsReturnList.setting", this, false);
         this.Tag = EnterKeyMessageFilter.NoFilter;
         this.FormInitialize();
      }

      #endregion

      #region Form Event Handler
      /// <summary>
      /// Hands the script a FormInitializeEventArgs wrapping this form, passing the argument's type
      /// with it, so a script can reach the panels and grid before the form is shown.
      /// </summary>
      private void FormInitialize()
      {
          FormInitializeEventArgs e = new FormInitializeEventArgs(this);
          this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, e);
      }
      private void FormPRList_Load(object sender, System.EventArgs e)
      {
        textEditKeyWord.Focus();
      }

      #endregion

      #region Private Functions in Setting
      /// <summary>
      /// Runs from both the Closing handler and Dispose, so a normal close writes the file twice.
      /// checkEdit_BatchNo is not registered here, so its state is not persisted.
      /// </summary>
      private void SaveCriteria()
      {
         FormSettings setting = new FormSettings(this);
         setting.Add(checkEditAddress, "Checked");
         setting.Add(checkEditAgent, "Checked");
         setting.Add(checkEditAttention, "Checked");
         setting.Add(checkEditCreditorCode, "Checked");
         setting.Add(checkEditCreditorName, "Checked");
         setting.Add(checkEditDescription, "Checked");
         setting.Add(checkEditDocDate, "Checked");
         setting.Add(checkEditDocNo, "Checked");
         setting.Add(checkEditNote, "Checked");
         setting.Add(checkEditPhone_Fax, "Checked");
         setting.Add(checkEditRemark, "Checked");
         setting.Add(checkEditUDF, "Checked");
         setting.Add(checkEditDetailUDF, "Checked");
         setting.Save("GoodsReturnList.setting");
      }

      #endregion 

      #region Private Functions
      /// <summary>
      /// Adds the bool tick column the grid binds to, defaulting to false, so a row counts as
      /// selected only after the user ticks it.
      /// </summary>
      private void AddNewColumn()
      {
         DataColumn toBeUpdate = new DataColumn();
         toBeUpdate.DataType = typeof(bool);
         toBeUpdate.AllowDBNull = true;
         toBeUpdate.Caption = "Check";
         toBeUpdate.ColumnName = "ToBeUpdate";
         toBeUpdate.DefaultValue = false;
         myDataTable.Columns.Add(toBeUpdate);
      }
      #endregion
      #region Basic search

      private void simpleButtonSearch_Click(object sender, System.EventArgs e)
      {
         BasicSearch(myLoadAllColumns);
      }

      /// <summary>
      /// Unticked fields stay unset in the criteria. For example, with keyword "ABC" and Address
      /// plus DocNo ticked, InvAddr1 to InvAddr4 and DocNo all become "ABC".
      /// </summary>
      private void BasicSearch(bool isSearchAll)
      {
         if (myInSearch)
            return;

         myInSearch = true;

         // Commits any pending grid edit, such as a half-finished tick, before the table is
         // refilled.
         goodsReturnGrid1.EndEdit();

         try
         {
            GoodsReturnCriteria cri = new GoodsReturnCriteria();
            goodsReturnGrid1.GridControl.MainView.UpdateCurrentRow();
            // Copies the user's keep-result option from the search-result control into this
            // search's criteria.
            cri.KeepSearchResult = ucSearchResult1.KeepSearchResult;
	
            if (checkEditAgent.Checked)
               cri.Agent = textEditKeyWord.Text;
            if (checkEditAttention.Checked)
               cri.Attention = textEditKeyWord.Text;
            if (checkEditCreditorCode.Checked)
               cri.CreditorCode = textEditKeyWord.Text;
            if (checkEditCreditorName.Checked)
               cri.CreditorName = textEditKeyWord.Text;
            if (checkEditAddress.Checked)
            {
               cri.InvAddr1 = textEditKeyWord.Text;
               cri.InvAddr2 = textEditKeyWord.Text;
               cri.InvAddr3 = textEditKeyWord.Text;
               cri.InvAddr4 = textEditKeyWord.Text;
            }
            if (checkEditPhone_Fax.Checked)
            {
               cri.Fax1 = textEditKeyWord.Text;
               cri.Phone1 = textEditKeyWord.Text;
            }
            if (checkEditDescription.Checked)
               cri.Description = textEditKeyWord.Text;
            if (checkEditDocDate.Checked)
               cri.DocDate = textEditKeyWord.Text;
            if (checkEditDocNo.Checked)
               cri.DocNo = textEditKeyWord.Text;
            if (checkEditNote.Checked)
              cri.Note = textEditKeyWord.Text;
            if (checkEditRemark.Checked)
            {
               cri.Remark1 = textEditKeyWord.Text;
               cri.Remark2 = textEditKeyWord.Text;
               cri.Remark3 = textEditKeyWord.Text;
               cri.Remark4 = textEditKeyWord.Text;
            }
           if (checkEditUDF.Checked)
              cri.UDF = textEditKeyWord.Text;
           if (checkEditDetailUDF.Checked)
              cri.DetailUDF =textEditKeyWord.Text;
           if (checkEdit_BatchNo.Checked)
              cri.BatchNo = textEditKeyWord.Text;

            // isSearchAll is true when ReloadAllColumns triggered the call or has set
            // myLoadAllColumns earlier.
            myColumnName = goodsReturnGrid1.BuildSQLColumnList(isSearchAll);
            // Fills myDataTable in place rather than replacing it, so the grid binding set in the
            // constructor stays valid.
            myLogic.BasicSearch(cri, myColumnName, myDataTable, "ToBeUpdate");

            // The tick column is added only if the fill did not already create it; a second one
            // with the same name cannot be added.
            if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
            {
                AddNewColumn();
            }
 
            CommonFunction.GenerateMonthYear(this.myDataTable, "DocDate");

            FormLoadDataEventArgs ev = new FormLoadDataEventArgs(this, myDataTable);
            // Runs the script hook after the table is filled, with the same table the grid shows,
            // so script changes to it appear in the grid.
            this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { ev.GetType() }, ev);
         }
         catch (AppException exc)
         {
            AppMessage.ShowErrorMessage(exc.Message);
         }
         finally
         {
            myInSearch = false;
         }
      }

      #endregion

      /// <summary>
      /// Removes rows from another table whose DocKey is in docKeyList. DocKey is made the primary
      /// key so Rows.Find can look keys up. AcceptChanges after each key turns the Deleted mark
      /// into a real removal. A null or empty table returns at once, keys with no match are
      /// skipped, and every exception, such as a null list or duplicate DocKeys, is swallowed.
      /// </summary>
      public void DeleteOtherTableRow(DataTable dataTable, long[] docKeyList)
      {
         if (dataTable == null)
            return;
         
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
                  dataTable.AcceptChanges();
               }
            }
         }
         catch
         {}

      }

      /// <summary>
      /// Marks matching rows in another table with "T" in their Cancelled column, looking them up
      /// by DocKey the same way. AcceptChanges is not called, so the rows stay Modified, and
      /// exceptions are swallowed.
      /// </summary>
      public void CancelOtherTableRow(DataTable dataTable, long[] docKeyList)
      {
         if (dataTable == null)
            return;
         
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
         {}
      }
 
     /// <summary>
     /// Builds a comma-separated, single-quoted list of the ticked rows' DocNo values, doubling any
     /// embedded quote. For example, "GR-1" and "O'K" give "'GR-1', 'O''K'".
     /// </summary>
     private string GenerateItemCodesToString()
      {
         goodsReturnGrid1.EndEdit();

         string itemCodes;
         DataRow[] myDataRow;
         
         myDataRow = myDataTable.Select("ToBeUpdate = True");

         if (myDataRow.Length == 0)
         {
            AppMessage.ShowMessage(this, Localizer.GetString(GoodsReturnStringId.ErrorMessage_GoodsReturnDoesNotSelected));
            // Setting None stops the dialog from closing with the result it was about to return.
            this.DialogResult = DialogResult.None;
            return null;
         }

         itemCodes = "";

         int idx = 0;
         long[] docKeyList = new long[myDataRow.Length];

         foreach( DataRow dr in myDataRow )
         {
            docKeyList[idx++] = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
            if (itemCodes.Length != 0)
               itemCodes += ", ";

            itemCodes = itemCodes + "'" + dr["DocNo"].ToString().Replace("'", "''") + "'";
         }

         return itemCodes;
      }

      /// <summary>
      /// simpleButtonOK has DialogResult.OK, so the form closes after this handler unless a branch
      /// resets DialogResult to None.
      /// </summary>
      private void simpleButtonOK_Click(object sender, System.EventArgs e)
      {
         goodsReturnGrid1.EndEdit();

         if (myMultiSelect == false)
         {
            if (goodsReturnGrid1.GridView.FocusedRowHandle >= 0)
            {
               DataRow dr = goodsReturnGrid1.GetFocusedDataRow();
               mySelectedDocKeylist = new long[1];
               mySelectedDocKeylist[0]= CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
            }
            else
            {
               AppMessage.ShowMessage(this, Localizer.GetString(GoodsReturnStringId.ErrorMessage_GoodsReturnDoesNotSelected));
               this.DialogResult = DialogResult.None;
               textEditKeyWord.Focus();
            }

         }
         else
         {
            // In multi-select mode a focused row is still required, and at least one row must also
            // be ticked.
            if (goodsReturnGrid1.GridView.FocusedRowHandle >= 0)
            {
               if (myDataTable.Select("ToBeUpdate = True").Length == 0)
               {
                  AppMessage.ShowMessage(this, Localizer.GetString(GoodsReturnStringId.ErrorMessage_GoodsReturnDoesNotSelected));
                  this.DialogResult = DialogResult.None;
                  return;
               }

               // Collects the DocKey of every row whose "ToBeUpdate" value is ticked.
               mySelectedDocKeylist = CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable);
            }
            else
            {
               AppMessage.ShowMessage(this, Localizer.GetString(GoodsReturnStringId.ErrorMessage_GoodsReturnDoesNotSelected));
               this.DialogResult = DialogResult.None;
               textEditKeyWord.Focus();
            }
         }
      }

      private void simpleButtonAdvanceSearch_Click(object sender, System.EventArgs e)
      {
         // Created lazily and then kept, so advanced conditions entered earlier are still there
         // when the dialog is reopened.
         if (myCriteria == null)
         {
            myCriteria = new GoodsReturnAdvanceCriteria(myDBSetting);
         }

         myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;

         using (FormAdvancedSearch search = new FormAdvancedSearch(myCriteria, myDBSetting))
         {
            if (search.ShowDialog(this) == DialogResult.OK)
            {
               // Unlike BasicSearch, the tick column is ensured before the fill, and nothing
               // happens if the user cancels the dialog.
               if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
               {
                  AddNewColumn();
               }
               // Copies the keep-result option back from the dialog's criteria, so the option
               // control shows any change made there.
               this.ucSearchResult1.KeepSearchResult = this.myCriteria.KeepSearchResult;
               Cursor current = Cursor.Current;
               Cursor.Current = Cursors.WaitCursor;

               myInSearch = true;

               try
               {
                  // Always passes false, so this search ignores myLoadAllColumns.
                  string selectedFields = goodsReturnGrid1.BuildSQLColumnList(false);
                  this.myLogic.AdvSearch2(myCriteria, selectedFields, myDataTable, "ToBeUpdate");

                  CommonFunction.GenerateMonthYear(this.myDataTable, "DocDate");

                  FormLoadDataEventArgs ev = new FormLoadDataEventArgs(this, myDataTable);
                  this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { ev.GetType() }, ev);
               }
               catch (AppException exc)
               {
                  AppMessage.ShowErrorMessage(exc.Message);
               }
               finally
               {
                  myInSearch = false;
                  // Restores the cursor that was active before the wait cursor, even when the
                  // search throws.
                  Cursor.Current = current;
               }
            }
         }
      }

      private void FormPRList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
         SaveCriteria();
      }

      /// <summary>
      /// Handles the grid's ReloadAllColumnsEvent, re-running the basic search with every column
      /// and making that the default for later searches.
      /// </summary>
      private void ReloadAllColumns(object sender, EventArgs e)
      {
         myLoadAllColumns = true;
         BasicSearch(true);
      }

      private void simpleButtonCancel_Click(object sender, EventArgs e)
      {
         // Close the form.
         this.Close();
      }

      #region Utility method

      /// <summary>
      /// Reloading the settings file resets the checkboxes to their last saved states.
      /// </summary>
      private void simpleButtonClear_Click(object sender, EventArgs e)
      {
         // Clear to filter condition
			textEditKeyWord.Text = string.Empty;
         FormSettings.Load("GoodsReturnList.setting", this, false);
      }

      #endregion

      /// <summary>
      /// Enter in the keyword box focuses Search before clicking it, so focus leaves the text box
      /// before the search runs.
      /// </summary>
      private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Return)
         {
            this.simpleButtonSearch.Focus();
            this.simpleButtonSearch.PerformClick();
         }
      }

      private void goodsReturnGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
      {
         GridViewHelper.DrawGroupPanelString(sender, e, false, myDBSetting);
      }


      

      /// <summary>
      /// Saves the criteria on every Dispose call, whatever the value of disposing, so settings are
      /// written again after the Closing save.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         SaveCriteria();

         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
	/// <summary>
	/// Designer-generated layout, with sizes and captions read from resources. Search is the
	/// AcceptButton, and the OK and Cancel buttons carry their DialogResult values.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGoodsReturnSearch));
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
		this.goodsReturnGrid1 = new CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn.GoodsReturnGrid();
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
		this.panelControl1.Controls.Add(this.simpleButtonCancel);
		this.panelControl1.Controls.Add(this.simpleButtonOK);
		this.panelControl1.Name = "panelControl1";
		// 
		// panelControl2
		// 
		resources.ApplyResources(this.panelControl2, "panelControl2");
		this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.panelControl2.Controls.Add(this.goodsReturnGrid1);
		this.panelControl2.Controls.Add(this.ucSearchResult1);
		this.panelControl2.Name = "panelControl2";
		// 
		// goodsReturnGrid1
		// 
		resources.ApplyResources(this.goodsReturnGrid1, "goodsReturnGrid1");
		this.goodsReturnGrid1.Name = "goodsReturnGrid1";
		this.goodsReturnGrid1.ShowTickColumn = true;
		this.goodsReturnGrid1.TickColumnFieldName = "ToBeUpdate";
		this.goodsReturnGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
		this.goodsReturnGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.goodsReturnGrid1_DrawGroupPanelEvent);
		// 
		// FormGoodsReturnSearch
		// 
		this.AcceptButton = this.simpleButtonSearch;
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.Controls.Add(this.panelControl2);
		this.Controls.Add(this.panelControl1);
		this.Controls.Add(this.panel1);
		this.Name = "FormGoodsReturnSearch";
		this.ShowInTaskbar = false;
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPRList_Closing);
		this.Load += new System.EventHandler(this.FormPRList_Load);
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

		#region Form Event Args

		/// <summary>
		/// Nested class, so it can read the form's private panels, grid and DBSetting and hand them
		/// to script code without making them public.
		/// </summary>
		public class FormEventArgs
      {
         FormGoodsReturnSearch myForm;
         public FormEventArgs(FormGoodsReturnSearch form)
         {
            this.myForm = form;
         }

         public DevExpress.XtraEditors.PanelControl PanelFilter
         {
            get { return this.myForm.panel1; }
         }

         public DevExpress.XtraEditors.PanelControl PanelGrid
         {
            get { return this.myForm.panelControl2; }
         }

         public DevExpress.XtraEditors.PanelControl PanelButton
         {
            get { return this.myForm.panelControl1; }
         }
   
         public DevExpress.XtraGrid.GridControl GridControl
         {
            get { return this.myForm.goodsReturnGrid1.GridControl; }
         }

         public FormGoodsReturnSearch Form
         {
            get { return this.myForm; }
         }

         public DBSetting DBSetting
         {
            get { return this.myForm.myDBSetting; }
         }
      }

      public class FormInitializeEventArgs : FormEventArgs
      {
         public FormInitializeEventArgs(FormGoodsReturnSearch form)
            : base(form)
         {
         }
      }

      /// <summary>
      /// Carries the same DataTable the grid is bound to, not a copy made here.
      /// </summary>
      public class FormLoadDataEventArgs : FormEventArgs
      {
         System.Data.DataTable myGridDataTable;
         public FormLoadDataEventArgs(FormGoodsReturnSearch form, System.Data.DataTable gridDataTable)
            : base(form)
         {
            myGridDataTable = gridDataTable;
         }

         public DataTable GridDataTable
         {
            get { return this.myGridDataTable; }
         }
      }

      #endregion

      #region Private Controls
      private SimpleButton simpleButtonCancel;
		private SimpleButton simpleButtonOK;
		private PanelControl panel1;
		private FilterUI.UCSearchResult ucSearchResult1;
		private CheckEdit checkEditDocNo;
		private GroupControl groupBox1;
		private CheckEdit checkEditNote;
		private CheckEdit checkEditAgent;
		private CheckEdit checkEditAttention;
		private CheckEdit checkEditCreditorName;
		private CheckEdit checkEditCreditorCode;
		private CheckEdit checkEditPhone_Fax;
		private CheckEdit checkEditDescription;
		private CheckEdit checkEditRemark;
		private CheckEdit checkEditUDF;
		private CheckEdit checkEditDocDate;
		private CheckEdit checkEditAddress;
		private CheckEdit checkEditDetailUDF;
		private PanelControl panelControl1;
		private PanelControl panelControl2;
		private GoodsReturnGrid goodsReturnGrid1;
		private SimpleButton simpleButtonSearch;
		private SimpleButton simpleButtonClear;
		private TextEdit textEditKeyWord;
		private System.Windows.Forms.Label labelKeyWord;
		private SimpleButton simpleButtonAdvanceSearch;
		private CheckEdit checkEdit_BatchNo;

      /// <summary>
      /// Disposed in Dispose only when it is not null; the designer code shown never assigns it.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      #endregion 
	}
}
