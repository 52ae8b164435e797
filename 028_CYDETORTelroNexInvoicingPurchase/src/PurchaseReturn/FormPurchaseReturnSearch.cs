/*
 * Implements a purchase return search dialog. The user types one keyword and ticks the fields it
 * should match; BasicSearch copies that keyword into a criteria object, and the command object
 * fills one shared DataTable that is bound to the grid. An advanced path fills the same table
 * through a separate criteria dialog. Both paths make sure a boolean "ToBeUpdate" tick column
 * exists, derive month/year data from DocDate, and then pass the form and table to the script
 * method "OnFormLoadData". On OK, the DocKeys of the ticked rows are stored for callers, and the
 * checkbox states are written to and read back from "PurchaseReturnList.setting".
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.FormUtils;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormPurchaseReturnSearch : XtraForm
    {
        /// <summary>
        /// Static, so it is shared by every instance of this form. It holds the column list from
        /// the most recent basic search of any instance and is read through ColumnName.
        /// </summary>
        public static string myColumnName;
        private CheckEdit checkEdit_BatchNo;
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
        private IContainer components;
        private DBSetting myDBSetting;
        /// <summary>
        /// Created once in the constructor and bound to the grid; every search refills this same
        /// instance rather than replacing it, so the grid binding and callers holding
        /// MasterDataTable stay valid.
        /// </summary>
        private DataTable myDataTable;
        private DataTable myDtCancelInstance;
        private DataTable myDtCmd;
        private DataTable myDtDeleteInstance;
        private DataTable myDtEditViewInstance;
        private DataTable myDtPrintInstance;
        /// <summary>
        /// Re-entrancy flag: BasicSearch does nothing while it is true. The advanced search sets it
        /// for its duration but does not check it.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Becomes true the first time the grid raises ReloadAllColumnsEvent and is never reset
        /// here. After that, the Search button also asks the grid for all columns.
        /// </summary>
        private bool myLoadAllColumns;
        /// <summary>
        /// Created lazily on the first advanced search and then reused, so later advanced searches
        /// start from the previous criteria values.
        /// </summary>
        private PurchaseReturnAdvanceCriteria myCriteria;
        private PurchaseReturnCommand myLogic;
        private ScriptObject myScriptObject;
        /// <summary>
        /// Filled only by a successful OK click; it stays null if OK was never accepted.
        /// </summary>
        private long[] mySelectedDocKeylist;
        private GroupControl groupBox1;
        private Label labelKeyWord;
        private PanelControl panel1;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private SimpleButton simpleButtonAdvanceSearch;
        private SimpleButton simpleButtonCancel;
        private SimpleButton simpleButtonClear;
        private SimpleButton simpleButtonOK;
        private SimpleButton simpleButtonSearch;
        private TextEdit textEditKeyWord;
        private UCSearchResult ucSearchResult1;
        private PurchaseReturnGrid purchaseReturnGrid1;

        /// <summary>
        /// Order matters here: the controls must exist before the grid, the search result control
        /// and the settings load touch them, and the script object must be created before
        /// FormInitialize runs the "OnFormInitialize" hook last, when the form is fully built. The
        /// search result control is given the same "ToBeUpdate" tick column name that the searches
        /// use.
        /// </summary>
        public FormPurchaseReturnSearch(DBSetting dbSetting, PurchaseReturnCommand cmd)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            base.Icon = CYDETOR.TelroNex.Application.Icon;
            this.purchaseReturnGrid1.Initialize(dbSetting);
            this.myDataTable = new DataTable();
            this.myDBSetting = dbSetting;
            this.myLogic = cmd;
            this.myScriptObject = ScriptManager.CreateObject(this.myDBSetting, "PurchaseReturnSearch");
            this.ucSearchResult1.Initialize(this.purchaseReturnGrid1.GridView, "ToBeUpdate");
            this.purchaseReturnGrid1.DataSource = this.myDataTable;
            this.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_Records);
            FormSettings.Load("PurchaseReturnList.setting", this, false);
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            this.FormInitialize();
        }

        /// <summary>
        /// Adds the nullable boolean tick column with default false. Callers first check IndexOf,
        /// because adding a second column with the same name to a DataColumnCollection throws.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn column = new DataColumn();
            column.DataType = typeof(bool);
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            this.myDataTable.Columns.Add(column);
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            this.BasicSearch(this.myLoadAllColumns);
        }

        /// <summary>
        /// Each ticked checkbox copies the same keyword into its criteria field or fields: Address
        /// fills all four InvAddr fields, Phone/Fax fills Fax1 and Phone1, and Remark fills
        /// Remark1–4. Unticked fields stay unset. For example, keyword "X" with only DocNo and
        /// Remark ticked sets DocNo and Remark1–4 to "X". isSearchAll decides whether the grid
        /// builds a full column list.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (!this.myInSearch)
            {
                this.myInSearch = true;
                this.purchaseReturnGrid1.EndEdit();
                try
                {
                    PurchaseReturnCriteria criteria = new PurchaseReturnCriteria();
                    // Commits any pending edit in the focused grid row before the table is
                    // refilled.
                    this.purchaseReturnGrid1.GridControl.MainView.UpdateCurrentRow();
                    criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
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
                    if (this.checkEdit_BatchNo.Checked)
                    {
                        criteria.BatchNo = this.textEditKeyWord.Text;
                    }
                    if (this.checkEditUDF.Checked)
                    {
                        criteria.UDF = this.textEditKeyWord.Text;
                    }
                    if (this.checkEditDetailUDF.Checked)
                    {
                        criteria.DetailUDF = this.textEditKeyWord.Text;
                    }
                    // The column list is kept in the static field so ColumnName can return it
                    // after the search.
                    myColumnName = this.purchaseReturnGrid1.BuildSQLColumnList(isSearchAll);
                    this.myLogic.BasicSearch(criteria, myColumnName, this.myDataTable, "ToBeUpdate");
                    // The tick column is added only when the fill did not already create it.
                    if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        this.AddNewColumn();
                    }
                    CommonFunction.GenerateMonthYear(this.myDataTable, "DocDate");
                    FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, this.myDataTable);
                    // The script hook runs only after a fill that did not throw, and it receives
                    // the live table bound to the grid.
                    this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
                }
                catch (CYDETOR.Application.AppException exception)
                {
                    AppMessage.ShowErrorMessage(exception.Message);
                }
                finally
                {
                    this.myInSearch = false;
                }
            }
        }

        /// <summary>
        /// Marks rows of another table as cancelled by setting "Cancelled" to "T" for each key in
        /// docKeyList. DocKey is made the primary key so Rows.Find can look keys up, and that key
        /// stays set on the passed table. Keys with no row are skipped: for keys {5, 9} with only
        /// DocKey 5 present, only that row changes. A null or empty table is left alone, and any
        /// exception is swallowed.
        /// </summary>
        public void CancelOtherTableRow(DataTable dataTable, long[] docKeyList)
        {
            if (dataTable != null)
            {
                try
                {
                    if (dataTable.Rows.Count > 0)
                    {
                        dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
                        foreach (long num in docKeyList)
                        {
                            DataRow row = dataTable.Rows.Find(num);
                            if (row != null)
                            {
                                row.BeginEdit();
                                row["Cancelled"] = "T";
                                row.EndEdit();
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs the script's "OnFormInitialize" method with args that expose the form's panels and
        /// grid.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Builds a comma-separated list of quoted DocNo values from the ticked rows. For example,
        /// ticked DocNos A1 and A2 give "'A1', 'A2'". With no ticked rows it shows a message, sets
        /// the form's DialogResult to None and returns null. It is reached through the
        /// SelectedDocNosInString getter.
        /// </summary>
        private string GenerateItemCodesToString()
        {
            this.purchaseReturnGrid1.EndEdit();
            DataRow[] rowArray = this.myDataTable.Select("ToBeUpdate = True");
            if (rowArray.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(PurchaseReturnStringId.ErrorMessage_PurchaseReturnDoesNotSelected));
                base.DialogResult = DialogResult.None;
                return null;
            }
            string str = "";
            int index = 0;
            long[] numArray = new long[rowArray.Length];
            foreach (DataRow row in rowArray)
            {
                numArray[index++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (str.Length != 0)
                {
                    str = str + ", ";
                }
                str = str + "'" + row["DocNo"].ToString() + "'";
            }
            return str;
        }

        /// <summary>
        /// Removes rows whose DocKey is in docKeyList, using DocKey as the primary key for lookup.
        /// AcceptChanges runs after each key, so deleted rows are dropped from the table instead of
        /// staying in the Deleted state. A null or empty table is ignored, and exceptions are
        /// swallowed.
        /// </summary>
        public void DeleteOtherTableRow(DataTable dataTable, long[] docKeyList)
        {
            if (dataTable != null)
            {
                try
                {
                    if (dataTable.Rows.Count > 0)
                    {
                        dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
                        foreach (long num in docKeyList)
                        {
                            DataRow row = dataTable.Rows.Find(num);
                            if (row != null)
                            {
                                row.BeginEdit();
                                row.Delete();
                                row.EndEdit();
                            }
                            dataTable.AcceptChanges();
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Saves the checkbox states on closing; Dispose saves them again.
        /// </summary>
        private void FormPRList_Closing(object sender, CancelEventArgs e)
        {
            this.SaveCriteria();
        }

        private void FormPRList_Load(object sender, EventArgs e)
        {
            this.textEditKeyWord.Focus();
        }

        private void purchaseReturnGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, false, this.myDBSetting);
        }

        /// <summary>
        /// Handler for the grid's ReloadAllColumnsEvent. It sets myLoadAllColumns so that later
        /// Search clicks keep loading all columns, then reruns the basic search with the full
        /// column list.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            this.myLoadAllColumns = true;
            this.BasicSearch(true);
        }

        /// <summary>
        /// Writes the Checked state of thirteen checkboxes to the same settings file that the
        /// constructor and Clear load from.
        /// </summary>
        private void SaveCriteria()
        {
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
            settings.Save("PurchaseReturnList.setting");
        }

        /// <summary>
        /// KeepSearchResult is copied from the search result control into the criteria before the
        /// dialog opens and back afterwards, so the setting carries over between both places.
        /// Unlike BasicSearch, this path adds the tick column before the fill and always requests
        /// the reduced column list, whatever myLoadAllColumns holds. The previous cursor is
        /// restored in finally, even when the search throws.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (this.myCriteria == null)
            {
                this.myCriteria = new PurchaseReturnAdvanceCriteria(this.myDBSetting);
            }
            this.myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch search = new FormAdvancedSearch(this.myCriteria, this.myDBSetting))
            {
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        this.AddNewColumn();
                    }
                    this.ucSearchResult1.KeepSearchResult = this.myCriteria.KeepSearchResult;
                    Cursor current = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    this.myInSearch = true;
                    try
                    {
                        string SQLColumn = this.purchaseReturnGrid1.BuildSQLColumnList(false);
                        this.myLogic.AdvSearch2(this.myCriteria, SQLColumn, this.myDataTable, "ToBeUpdate");
                        CommonFunction.GenerateMonthYear(this.myDataTable, "DocDate");
                        FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, this.myDataTable);
                        this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
                    }
                    catch (CYDETOR.Application.AppException exception)
                    {
                        AppMessage.ShowErrorMessage(exception.Message);
                    }
                    finally
                    {
                        this.myInSearch = false;
                        Cursor.Current = current;
                    }
                }
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Empties the keyword and reloads the last saved checkbox states, discarding changes to
        /// the checkboxes made since the last save.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            this.textEditKeyWord.Text = string.Empty;
            FormSettings.Load("PurchaseReturnList.setting", this, false);
        }

        /// <summary>
        /// The OK button carries DialogResult.OK, so the form closes unless this handler sets
        /// DialogResult to None. Acceptance needs a focused data row (handle &gt;= 0) and at least
        /// one ticked row. Each ticked row's CreditorCode is compared with the first; on the first
        /// mismatch the user is asked once. Yes continues; no keeps the dialog open. For example,
        /// codes C1, C1, C2 prompt at the third row.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            this.purchaseReturnGrid1.EndEdit();
            if (this.purchaseReturnGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow[] rowArray = this.myDataTable.Select("ToBeUpdate = True");
                if (rowArray.Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(PurchaseReturnStringId.ErrorMessage_PurchaseReturnDoesNotSelected));
                    base.DialogResult = DialogResult.None;
                }
                else
                {
                    string objB = rowArray[0]["CreditorCode"].ToString();
                    for (int i = 1; i < rowArray.Length; i++)
                    {
                        if (!rowArray[i]["CreditorCode"].ToString().Equals(objB))
                        {
                            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseCommonStringId.ConfirmMessage_CopyFromDifferentCreditorCode)))
                            {
                                break;
                            }
                            base.DialogResult = DialogResult.None;
                            return;
                        }
                    }
                    // Reads the DocKeys of ticked rows from the shared table; callers get them
                    // through SelectedDocKeys.
                    this.mySelectedDocKeylist = CommonFunction.GetDocKeyList("ToBeUpdate", this.myDataTable);
                }
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(PurchaseReturnStringId.ErrorMessage_PurchaseReturnDoesNotSelected));
                base.DialogResult = DialogResult.None;
                this.textEditKeyWord.Focus();
            }
        }

        /// <summary>
        /// Enter in the keyword box focuses the Search button and then clicks it, so Enter runs the
        /// same path as a click.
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
        /// Saves the checkbox states before components are released, whether disposing is true or
        /// false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.SaveCriteria();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies captions and layout from resources, and wires every event
        /// handler used above. The grid's TickColumnFieldName "ToBeUpdate" must match the column
        /// name used by the searches and the OK handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPurchaseReturnSearch));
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
            this.labelKeyWord = new Label();
            this.textEditKeyWord = new TextEdit();
            this.simpleButtonSearch = new SimpleButton();
            this.simpleButtonClear = new SimpleButton();
            this.checkEditCreditorName = new CheckEdit();
            this.ucSearchResult1 = new UCSearchResult();
            this.panel1 = new PanelControl();
            this.simpleButtonAdvanceSearch = new SimpleButton();
            this.groupBox1 = new GroupControl();
            this.checkEdit_BatchNo = new CheckEdit();
            this.checkEditNote = new CheckEdit();
            this.checkEditUDF = new CheckEdit();
            this.checkEditDetailUDF = new CheckEdit();
            this.panelControl1 = new PanelControl();
            this.panelControl2 = new PanelControl();
            this.purchaseReturnGrid1 = new PurchaseReturnGrid();
            ((ISupportInitialize)this.checkEditDocNo.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditPhone_Fax.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditRemark.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditAgent.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditAddress.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditDescription.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditAttention.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditCreditorCode.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditDocDate.Properties).BeginInit();
            ((ISupportInitialize)this.textEditKeyWord.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditCreditorName.Properties).BeginInit();
            ((ISupportInitialize)this.panel1).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.groupBox1).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.checkEdit_BatchNo.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditNote.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditUDF.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditDetailUDF.Properties).BeginInit();
            ((ISupportInitialize)this.panelControl1).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)this.panelControl2).BeginInit();
            this.panelControl2.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.DialogResult = DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new EventHandler(this.simpleButtonCancel_Click);
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.DialogResult = DialogResult.OK;
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Click += new EventHandler(this.simpleButtonOK_Click);
            resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
            this.checkEditDocNo.Name = "checkEditDocNo";
            this.checkEditDocNo.Properties.AccessibleDescription = resources.GetString("checkEditDocNo.Properties.AccessibleDescription");
            this.checkEditDocNo.Properties.AccessibleName = resources.GetString("checkEditDocNo.Properties.AccessibleName");
            this.checkEditDocNo.Properties.AutoHeight = (bool)resources.GetObject("checkEditDocNo.Properties.AutoHeight");
            this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
            this.checkEditDocNo.Properties.DisplayValueChecked = resources.GetString("checkEditDocNo.Properties.DisplayValueChecked");
            this.checkEditDocNo.Properties.DisplayValueGrayed = resources.GetString("checkEditDocNo.Properties.DisplayValueGrayed");
            this.checkEditDocNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocNo.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.checkEditPhone_Fax, "checkEditPhone_Fax");
            this.checkEditPhone_Fax.Name = "checkEditPhone_Fax";
            this.checkEditPhone_Fax.Properties.AccessibleDescription = resources.GetString("checkEditPhone_Fax.Properties.AccessibleDescription");
            this.checkEditPhone_Fax.Properties.AccessibleName = resources.GetString("checkEditPhone_Fax.Properties.AccessibleName");
            this.checkEditPhone_Fax.Properties.AutoHeight = (bool)resources.GetObject("checkEditPhone_Fax.Properties.AutoHeight");
            this.checkEditPhone_Fax.Properties.Caption = resources.GetString("checkEditPhone_Fax.Properties.Caption");
            this.checkEditPhone_Fax.Properties.DisplayValueChecked = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueChecked");
            this.checkEditPhone_Fax.Properties.DisplayValueGrayed = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueGrayed");
            this.checkEditPhone_Fax.Properties.DisplayValueUnchecked = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.checkEditRemark, "checkEditRemark");
            this.checkEditRemark.Name = "checkEditRemark";
            this.checkEditRemark.Properties.AccessibleDescription = resources.GetString("checkEditRemark.Properties.AccessibleDescription");
            this.checkEditRemark.Properties.AccessibleName = resources.GetString("checkEditRemark.Properties.AccessibleName");
            this.checkEditRemark.Properties.AutoHeight = (bool)resources.GetObject("checkEditRemark.Properties.AutoHeight");
            this.checkEditRemark.Properties.Caption = resources.GetString("checkEditRemark.Properties.Caption");
            this.checkEditRemark.Properties.DisplayValueChecked = resources.GetString("checkEditRemark.Properties.DisplayValueChecked");
            this.checkEditRemark.Properties.DisplayValueGrayed = resources.GetString("checkEditRemark.Properties.DisplayValueGrayed");
            this.checkEditRemark.Properties.DisplayValueUnchecked = resources.GetString("checkEditRemark.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.checkEditAgent, "checkEditAgent");
            this.checkEditAgent.Name = "checkEditAgent";
            this.checkEditAgent.Properties.AccessibleDescription = resources.GetString("checkEditAgent.Properties.AccessibleDescription");
            this.checkEditAgent.Properties.AccessibleName = resources.GetString("checkEditAgent.Properties.AccessibleName");
            this.checkEditAgent.Properties.AutoHeight = (bool)resources.GetObject("checkEditAgent.Properties.AutoHeight");
            this.checkEditAgent.Properties.Caption = resources.GetString("checkEditAgent.Properties.Caption");
            this.checkEditAgent.Properties.DisplayValueChecked = resources.GetString("checkEditAgent.Properties.DisplayValueChecked");
            this.checkEditAgent.Properties.DisplayValueGrayed = resources.GetString("checkEditAgent.Properties.DisplayValueGrayed");
            this.checkEditAgent.Properties.DisplayValueUnchecked = resources.GetString("checkEditAgent.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.checkEditAddress, "checkEditAddress");
            this.checkEditAddress.Name = "checkEditAddress";
            this.checkEditAddress.Properties.AccessibleDescription = resources.GetString("checkEditAddress.Properties.AccessibleDescription");
            this.checkEditAddress.Properties.AccessibleName = resources.GetString("checkEditAddress.Properties.AccessibleName");
            this.checkEditAddress.Properties.AutoHeight = (bool)resources.GetObject("checkEditAddress.Properties.AutoHeight");
            this.checkEditAddress.Properties.Caption = resources.GetString("checkEditAddress.Properties.Caption");
            this.checkEditAddress.Properties.DisplayValueChecked = resources.GetString("checkEditAddress.Properties.DisplayValueChecked");
            this.checkEditAddress.Properties.DisplayValueGrayed = resources.GetString("checkEditAddress.Properties.DisplayValueGrayed");
            this.checkEditAddress.Properties.DisplayValueUnchecked = resources.GetString("checkEditAddress.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.AccessibleDescription = resources.GetString("checkEditDescription.Properties.AccessibleDescription");
            this.checkEditDescription.Properties.AccessibleName = resources.GetString("checkEditDescription.Properties.AccessibleName");
            this.checkEditDescription.Properties.AutoHeight = (bool)resources.GetObject("checkEditDescription.Properties.AutoHeight");
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString("checkEditDescription.Properties.DisplayValueChecked");
            this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString("checkEditDescription.Properties.DisplayValueGrayed");
            this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.checkEditAttention, "checkEditAttention");
            this.checkEditAttention.Name = "checkEditAttention";
            this.checkEditAttention.Properties.AccessibleDescription = resources.GetString("checkEditAttention.Properties.AccessibleDescription");
            this.checkEditAttention.Properties.AccessibleName = resources.GetString("checkEditAttention.Properties.AccessibleName");
            this.checkEditAttention.Properties.AutoHeight = (bool)resources.GetObject("checkEditAttention.Properties.AutoHeight");
            this.checkEditAttention.Properties.Caption = resources.GetString("checkEditAttention.Properties.Caption");
            this.checkEditAttention.Properties.DisplayValueChecked = resources.GetString("checkEditAttention.Properties.DisplayValueChecked");
            this.checkEditAttention.Properties.DisplayValueGrayed = resources.GetString("checkEditAttention.Properties.DisplayValueGrayed");
            this.checkEditAttention.Properties.DisplayValueUnchecked = resources.GetString("checkEditAttention.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.checkEditCreditorCode, "checkEditCreditorCode");
            this.checkEditCreditorCode.Name = "checkEditCreditorCode";
            this.checkEditCreditorCode.Properties.AccessibleDescription = resources.GetString("checkEditCreditorCode.Properties.AccessibleDescription");
            this.checkEditCreditorCode.Properties.AccessibleName = resources.GetString("checkEditCreditorCode.Properties.AccessibleName");
            this.checkEditCreditorCode.Properties.AutoHeight = (bool)resources.GetObject("checkEditCreditorCode.Properties.AutoHeight");
            this.checkEditCreditorCode.Properties.Caption = resources.GetString("checkEditCreditorCode.Properties.Caption");
            this.checkEditCreditorCode.Properties.DisplayValueChecked = resources.GetString("checkEditCreditorCode.Properties.DisplayValueChecked");
            this.checkEditCreditorCode.Properties.DisplayValueGrayed = resources.GetString("checkEditCreditorCode.Properties.DisplayValueGrayed");
            this.checkEditCreditorCode.Properties.DisplayValueUnchecked = resources.GetString("checkEditCreditorCode.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.AccessibleDescription = resources.GetString("checkEditDocDate.Properties.AccessibleDescription");
            this.checkEditDocDate.Properties.AccessibleName = resources.GetString("checkEditDocDate.Properties.AccessibleName");
            this.checkEditDocDate.Properties.AutoHeight = (bool)resources.GetObject("checkEditDocDate.Properties.AutoHeight");
            this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
            this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString("checkEditDocDate.Properties.DisplayValueChecked");
            this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
            this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.BackColor = Color.Transparent;
            this.labelKeyWord.Name = "labelKeyWord";
            resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
            this.textEditKeyWord.Name = "textEditKeyWord";
            this.textEditKeyWord.Properties.AccessibleDescription = resources.GetString("textEditKeyWord.Properties.AccessibleDescription");
            this.textEditKeyWord.Properties.AccessibleName = resources.GetString("textEditKeyWord.Properties.AccessibleName");
            this.textEditKeyWord.Properties.AutoHeight = (bool)resources.GetObject("textEditKeyWord.Properties.AutoHeight");
            this.textEditKeyWord.Properties.Mask.AutoComplete = (AutoCompleteType)resources.GetObject("textEditKeyWord.Properties.Mask.AutoComplete");
            this.textEditKeyWord.Properties.Mask.BeepOnError = (bool)resources.GetObject("textEditKeyWord.Properties.Mask.BeepOnError");
            this.textEditKeyWord.Properties.Mask.EditMask = resources.GetString("textEditKeyWord.Properties.Mask.EditMask");
            this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("textEditKeyWord.Properties.Mask.IgnoreMaskBlank");
            this.textEditKeyWord.Properties.Mask.MaskType = (MaskType)resources.GetObject("textEditKeyWord.Properties.Mask.MaskType");
            this.textEditKeyWord.Properties.Mask.PlaceHolder = (char)resources.GetObject("textEditKeyWord.Properties.Mask.PlaceHolder");
            this.textEditKeyWord.Properties.Mask.SaveLiteral = (bool)resources.GetObject("textEditKeyWord.Properties.Mask.SaveLiteral");
            this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("textEditKeyWord.Properties.Mask.ShowPlaceHolders");
            this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat");
            this.textEditKeyWord.Properties.NullValuePrompt = resources.GetString("textEditKeyWord.Properties.NullValuePrompt");
            this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("textEditKeyWord.Properties.NullValuePromptShowForEmptyValue");
            this.textEditKeyWord.KeyDown += new KeyEventHandler(this.textEditKeyWord_KeyDown);
            resources.ApplyResources(this.simpleButtonSearch, "simpleButtonSearch");
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Click += new EventHandler(this.simpleButtonSearch_Click);
            resources.ApplyResources(this.simpleButtonClear, "simpleButtonClear");
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Click += new EventHandler(this.simpleButtonClear_Click);
            resources.ApplyResources(this.checkEditCreditorName, "checkEditCreditorName");
            this.checkEditCreditorName.Name = "checkEditCreditorName";
            this.checkEditCreditorName.Properties.AccessibleDescription = resources.GetString("checkEditCreditorName.Properties.AccessibleDescription");
            this.checkEditCreditorName.Properties.AccessibleName = resources.GetString("checkEditCreditorName.Properties.AccessibleName");
            this.checkEditCreditorName.Properties.AutoHeight = (bool)resources.GetObject("checkEditCreditorName.Properties.AutoHeight");
            this.checkEditCreditorName.Properties.Caption = resources.GetString("checkEditCreditorName.Properties.Caption");
            this.checkEditCreditorName.Properties.DisplayValueChecked = resources.GetString("checkEditCreditorName.Properties.DisplayValueChecked");
            this.checkEditCreditorName.Properties.DisplayValueGrayed = resources.GetString("checkEditCreditorName.Properties.DisplayValueGrayed");
            this.checkEditCreditorName.Properties.DisplayValueUnchecked = resources.GetString("checkEditCreditorName.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = (Color)resources.GetObject("ucSearchResult1.Appearance.BackColor");
            this.ucSearchResult1.Appearance.BackColor2 = (Color)resources.GetObject("ucSearchResult1.Appearance.BackColor2");
            this.ucSearchResult1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("ucSearchResult1.Appearance.GradientMode");
            this.ucSearchResult1.Appearance.Image = (Image)resources.GetObject("ucSearchResult1.Appearance.Image");
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.simpleButtonAdvanceSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.simpleButtonSearch);
            this.panel1.Controls.Add(this.simpleButtonClear);
            this.panel1.Controls.Add(this.labelKeyWord);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Name = "panel1";
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new EventHandler(this.simpleButtonAdvanceSearch_Click);
            resources.ApplyResources(this.groupBox1, "groupBox1");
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
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Name = "groupBox1";
            resources.ApplyResources(this.checkEdit_BatchNo, "checkEdit_BatchNo");
            this.checkEdit_BatchNo.Name = "checkEdit_BatchNo";
            this.checkEdit_BatchNo.Properties.AccessibleDescription = resources.GetString("checkEdit_BatchNo.Properties.AccessibleDescription");
            this.checkEdit_BatchNo.Properties.AccessibleName = resources.GetString("checkEdit_BatchNo.Properties.AccessibleName");
            this.checkEdit_BatchNo.Properties.AutoHeight = (bool)resources.GetObject("checkEdit_BatchNo.Properties.AutoHeight");
            this.checkEdit_BatchNo.Properties.Caption = resources.GetString("checkEdit_BatchNo.Properties.Caption");
            this.checkEdit_BatchNo.Properties.DisplayValueChecked = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueChecked");
            this.checkEdit_BatchNo.Properties.DisplayValueGrayed = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueGrayed");
            this.checkEdit_BatchNo.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.checkEditNote, "checkEditNote");
            this.checkEditNote.Name = "checkEditNote";
            this.checkEditNote.Properties.AccessibleDescription = resources.GetString("checkEditNote.Properties.AccessibleDescription");
            this.checkEditNote.Properties.AccessibleName = resources.GetString("checkEditNote.Properties.AccessibleName");
            this.checkEditNote.Properties.AutoHeight = (bool)resources.GetObject("checkEditNote.Properties.AutoHeight");
            this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
            this.checkEditNote.Properties.DisplayValueChecked = resources.GetString("checkEditNote.Properties.DisplayValueChecked");
            this.checkEditNote.Properties.DisplayValueGrayed = resources.GetString("checkEditNote.Properties.DisplayValueGrayed");
            this.checkEditNote.Properties.DisplayValueUnchecked = resources.GetString("checkEditNote.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.AccessibleDescription = resources.GetString("checkEditUDF.Properties.AccessibleDescription");
            this.checkEditUDF.Properties.AccessibleName = resources.GetString("checkEditUDF.Properties.AccessibleName");
            this.checkEditUDF.Properties.AutoHeight = (bool)resources.GetObject("checkEditUDF.Properties.AutoHeight");
            this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
            this.checkEditUDF.Properties.DisplayValueChecked = resources.GetString("checkEditUDF.Properties.DisplayValueChecked");
            this.checkEditUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditUDF.Properties.DisplayValueGrayed");
            this.checkEditUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditUDF.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.checkEditDetailUDF, "checkEditDetailUDF");
            this.checkEditDetailUDF.Name = "checkEditDetailUDF";
            this.checkEditDetailUDF.Properties.AccessibleDescription = resources.GetString("checkEditDetailUDF.Properties.AccessibleDescription");
            this.checkEditDetailUDF.Properties.AccessibleName = resources.GetString("checkEditDetailUDF.Properties.AccessibleName");
            this.checkEditDetailUDF.Properties.AutoHeight = (bool)resources.GetObject("checkEditDetailUDF.Properties.AutoHeight");
            this.checkEditDetailUDF.Properties.Caption = resources.GetString("checkEditDetailUDF.Properties.Caption");
            this.checkEditDetailUDF.Properties.DisplayValueChecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueChecked");
            this.checkEditDetailUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditDetailUDF.Properties.DisplayValueGrayed");
            this.checkEditDetailUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueUnchecked");
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.simpleButtonOK);
            this.panelControl1.Controls.Add(this.simpleButtonCancel);
            this.panelControl1.Name = "panelControl1";
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.purchaseReturnGrid1);
            this.panelControl2.Controls.Add(this.ucSearchResult1);
            this.panelControl2.Name = "panelControl2";
            resources.ApplyResources(this.purchaseReturnGrid1, "purchaseReturnGrid1");
            this.purchaseReturnGrid1.Name = "purchaseReturnGrid1";
            this.purchaseReturnGrid1.ShowTickColumn = true;
            this.purchaseReturnGrid1.TickColumnFieldName = "ToBeUpdate";
            this.purchaseReturnGrid1.ReloadAllColumnsEvent += new EventHandler(this.ReloadAllColumns);
            this.purchaseReturnGrid1.DrawGroupPanelEvent += new CustomDrawEventHandler(this.purchaseReturnGrid1_DrawGroupPanelEvent);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.CancelButton = this.simpleButtonCancel;
            base.Controls.Add(this.panelControl2);
            base.Controls.Add(this.panelControl1);
            base.Controls.Add(this.panel1);
            base.Name = "FormPurchaseReturnSearch";
            base.ShowInTaskbar = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            this.Closing += new CancelEventHandler(this.FormPRList_Closing);
            this.Load += new EventHandler(this.FormPRList_Load);
            ((ISupportInitialize)this.checkEditDocNo.Properties).EndInit();
            ((ISupportInitialize)this.checkEditPhone_Fax.Properties).EndInit();
            ((ISupportInitialize)this.checkEditRemark.Properties).EndInit();
            ((ISupportInitialize)this.checkEditAgent.Properties).EndInit();
            ((ISupportInitialize)this.checkEditAddress.Properties).EndInit();
            ((ISupportInitialize)this.checkEditDescription.Properties).EndInit();
            ((ISupportInitialize)this.checkEditAttention.Properties).EndInit();
            ((ISupportInitialize)this.checkEditCreditorCode.Properties).EndInit();
            ((ISupportInitialize)this.checkEditDocDate.Properties).EndInit();
            ((ISupportInitialize)this.textEditKeyWord.Properties).EndInit();
            ((ISupportInitialize)this.checkEditCreditorName.Properties).EndInit();
            ((ISupportInitialize)this.panel1).EndInit();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.groupBox1).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)this.checkEdit_BatchNo.Properties).EndInit();
            ((ISupportInitialize)this.checkEditNote.Properties).EndInit();
            ((ISupportInitialize)this.checkEditUDF.Properties).EndInit();
            ((ISupportInitialize)this.checkEditDetailUDF.Properties).EndInit();
            ((ISupportInitialize)this.panelControl1).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)this.panelControl2).EndInit();
            this.panelControl2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public DataTable DataTableInCancel
        {
            set
            {
                this.myDtCancelInstance = value;
            }
        }

        public DataTable DataTableInCmd
        {
            set
            {
                this.myDtCmd = value;
            }
        }

        public DataTable DataTableInDelete
        {
            set
            {
                this.myDtDeleteInstance = value;
            }
        }

        public DataTable DataTableInEditView
        {
            set
            {
                this.myDtEditViewInstance = value;
            }
        }

        public DataTable DataTableInPrint
        {
            set
            {
                this.myDtPrintInstance = value;
            }
        }

        /// <summary>
        /// Returns the static column list from the latest basic search of any instance; advanced
        /// searches do not update it.
        /// </summary>
        public string ColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public DataTable MasterDataTable
        {
            get
            {
                return this.myDataTable;
            }
        }

        /// <summary>
        /// Computed on each read, so reading it can show a message box and reset DialogResult when
        /// no row is ticked, in which case it returns null.
        /// </summary>
        public string SelectedDocNosInString
        {
            get
            {
                return this.GenerateItemCodesToString();
            }
        }

        /// <summary>
        /// Null until an OK click has been accepted.
        /// </summary>
        public long[] SelectedDocKeys
        {
            get
            {
                return this.mySelectedDocKeylist;
            }
        }

        /// <summary>
        /// Argument base class passed to the script hooks. It holds a reference to the live form
        /// and exposes its filter, grid and button panels, the grid control and the DBSetting, so
        /// changes a script makes through it act on the open form.
        /// </summary>
        public class FormEventArgs
        {
            private FormPurchaseReturnSearch myForm;

            public FormEventArgs(FormPurchaseReturnSearch form)
            {
                this.myForm = form;
            }

            public PanelControl PanelFilter
            {
                get
                {
                    return this.myForm.panel1;
                }
            }

            public PanelControl PanelGrid
            {
                get
                {
                    return this.myForm.panelControl2;
                }
            }

            public PanelControl PanelButton
            {
                get
                {
                    return this.myForm.panelControl1;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return this.myForm.purchaseReturnGrid1.GridControl;
                }
            }

            public FormPurchaseReturnSearch Form
            {
                get
                {
                    return this.myForm;
                }
            }

            public DBSetting DBSetting
            {
                get
                {
                    return this.myForm.myDBSetting;
                }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormPurchaseReturnSearch form) : base(form)
            {
            }
        }

        /// <summary>
        /// Adds the grid's table to the script arguments; the constructor stores the reference it
        /// receives, and the searches pass in the table bound to the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormPurchaseReturnSearch form, DataTable gridDataTable) : base(form)
            {
                this.myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get
                {
                    return this.myGridDataTable;
                }
            }
        }
    }
}
