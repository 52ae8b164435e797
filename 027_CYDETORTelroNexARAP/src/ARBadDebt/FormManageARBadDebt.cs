/*
 * Builds a window for finding outstanding AR documents and changing their bad-debt state in bulk.
 * A search copies the date and six-month criteria into the shared ARBadDebtCommand and either
 * replaces the grid's DataTable or merges fresh rows into it while keeping check marks. Each
 * create or undo action reloads the command's settings, gathers the rows whose Select column is
 * true, and loads and changes an entity for each inside one transaction, then commits. After each
 * action and after every check or focus change, the buttons that open linked JE or CN documents
 * and the past BDR buttons are shown or hidden from the loaded entities. The criteria are written
 * back and saved when the form is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt {
    /// <summary>
    /// Grid form whose rows carry an added boolean Select column; every bulk action acts only on
    /// rows where Select is true.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormManageARBadDebt : DevExpress.XtraEditors.XtraForm {
        DBSetting myDBSetting;
        /// <summary>
        /// Command built on the form's own DBSetting, used for loading and for criteria and
        /// settings; create and undo work goes through a second command built on a transaction
        /// instead.
        /// </summary>
        ARBadDebtCommand myCommand;
        /// <summary>
        /// Holds only the last entity loaded by whichever handler ran most recently; each method
        /// reloads it before reading it, so no value carries over between calls.
        /// </summary>
        ARBadDebtEntity myEntity;
        /// <summary>
        /// Set by the first Load event so later Load events only rebind the grid instead of
        /// initializing the search-result control a second time.
        /// </summary>
        bool myInitialized;
        /// <summary>
        /// Tracks which mouse button was pressed on gvMaster so a double-click only drills down
        /// when it came from the left button.
        /// </summary>
        MouseDownHelper myMouseDownHelper;
        private IContainer components;
        private PanelControl pnMiddle;
        private PanelControl pnBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private PanelControl pnBasicCriteria;
        private PanelHeader panelHeader1;
        private PanelControl panelControl2;
        private PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBDWithBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBD;
        private DevExpress.XtraEditors.SimpleButton sbtnCreateBDR;
        private GroupControl gbSearchOptions;
        private TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector;
        private Label label15;
        private DevExpress.XtraEditors.CheckEdit chkedtMoreThanSixMonths;
        private Label label16;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBDWithBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBD;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoBDR;
        private DevExpress.XtraEditors.DateEdit dateEditSearchDate;
        private DevExpress.XtraEditors.SimpleButton sbtnViewARCNSource;
        private DevExpress.XtraEditors.SimpleButton sbtnViewJESource;
        private TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraGrid.GridControl gctrMaster;
        private GridView gvMaster;
        private GridColumn gridColumnSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private GridColumn colDocNo;
        private GridColumn colDebtorCode;
        private GridColumn colCompanyName;
        private GridColumn colDocDate;
        private GridColumn colDueDate;
        private GridColumn colDescription;
        private GridColumn colSalesAgent;
        private GridColumn colCurrencyCode;
        private GridColumn colTotal;
        private GridColumn colLocalTotal;
        private GridColumn colTax;
        private GridColumn colLocalTax;
        private GridColumn colNetTotal;
        private GridColumn colLocalNetTotal;
        private GridColumn colPaymentAmt;
        private GridColumn colLocalPaymentAmt;
        private GridColumn colOutstanding;
        private GridColumn colStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private GridColumn colBadDebtRecovery;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private PanelControl panelControlButton;
        private DevExpress.XtraEditors.SimpleButton sbtnCreatePastBDR;
        private DevExpress.XtraEditors.SimpleButton sbtnUndoPastBDR;
        private GridColumn colDocType;

        /// <summary>
        /// The order matters: the controls must exist before use, and myCommand must exist before
        /// InitializeUserControls reads its Criteria.
        /// </summary>
        public FormManageARBadDebt(DBSetting dbSetting){
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myCommand = ARBadDebtCommand.Create(myDBSetting);
            new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, Name, gvMaster);
            InitializeUserControls();
            InitializeFormControl();
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvMaster);
        }

        /// <summary>
        /// Pushes the stored criteria into the search controls and builds the lookup that shows the
        /// Status column as text.
        /// </summary>
        private void InitializeUserControls(){
            ucDebtorSelector.Initialize(myDBSetting, myCommand.Criteria.DebtorFilter);
           
            dateEditSearchDate.DateTime = myCommand.Criteria.SearchARDocDate;
            chkedtMoreThanSixMonths.Checked = myCommand.Criteria.IsMoreThanSixMonth;

            // Status is stored as an integer, so the lookup pairs each integer with the localized
            // enum string at the same position; this holds only while GetEnumStrings returns the
            // strings in the order of the numeric values, starting at 0.
            DataTable dataChoice = new DataTable();
            dataChoice.Columns.Add("Status", typeof(Int32));
            dataChoice.Columns.Add("BadDebtType", typeof(String));

            Int32 i = 0;
            foreach(string enumString in Localizer.GetEnumStrings(typeof(ARBadDebtType))){                
                DataRow drNew = dataChoice.NewRow();
                drNew["Status"] = i;
                drNew["BadDebtType"] = enumString;                
                dataChoice.Rows.Add(drNew);               
                
                i = ++i;
            }
            repositoryItemLookUpEdit1.DisplayMember = "BadDebtType";
            repositoryItemLookUpEdit1.ValueMember = "Status";
            repositoryItemLookUpEdit1.DataSource = dataChoice;
        }

        /// <summary>
        /// Registers date and currency formats for the named grid fields before InitControls
        /// applies them to the form's controls.
        /// </summary>
        private void InitializeFormControl(){
            TelroNex.XtraUtils.FormControlUtil util = new TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
            util.AddField("DocDate", "Date");
            util.AddField("DueDate", "Date");
            util.AddField("Outstanding", "Currency");
            util.AddField("Total", "Currency");
            util.AddField("LocalTotal", "Currency");
            util.AddField("NetTotal", "Currency");
            util.AddField("LocalNetTotal", "Currency");
            util.AddField("Tax", "Currency");
            util.AddField("LocalTax", "Currency");
            util.AddField("PaymentAmt", "Currency");
            util.AddField("LocalPaymentAmt", "Currency");
            util.InitControls(this);
        }

        /// <summary>
        /// Replaces the grid's contents with a fresh load; on error the message is shown and the
        /// grid keeps its previous data source.
        /// </summary>
        public void FillGrid() {
            try{
                gctrMaster.DataSource = LoadData();
            }catch(Exception error){
                AppMessage.ShowErrorMessage(ParentForm, error.Message);
            }
        }

        /// <summary>
        /// Returns the "Document" table of the loaded DataSet, or null when the DataSet has no such
        /// table.
        /// </summary>
        private DataTable LoadData() {
            DataSet dataAR = myCommand.LoadOutstandingARDocumentWithTax(true);
            DataTable dataTableDependOnType = null ;

            if (dataAR.Tables.Contains("Document")) {
                dataTableDependOnType = dataAR.Tables["Document"];

                // Adds the Select column once, with false both as default and on every existing
                // row, so each row has a checkbox value and later filters on Select=true never
                // meet DBNull.
                if (dataTableDependOnType != null && dataTableDependOnType.Columns["Select"] == null){
                    DataColumn dcCheck = dataTableDependOnType.Columns.Add("Select", typeof(bool));
                    dcCheck.DefaultValue = false;
                    foreach(DataRow dr in dataTableDependOnType.Rows){
                        dr[dcCheck] = false;
                    }
                }
            }
            return dataTableDependOnType;
        }

        /// <summary>
        /// Merges a new search into the rows already shown instead of replacing them, and keeps
        /// rows the user has already checked.
        /// </summary>
        public void AppendGrid(){
            // Ends the focused row's edit so a checkbox change still being edited reaches the
            // DataTable before the checked keys are gathered.
            if (gvMaster.FocusedRowHandle != Int32.MinValue && gvMaster.RowCount > 0) {
                gvMaster.GetDataRow(gvMaster.FocusedRowHandle).EndEdit();
            }
            
            try {
                DataTable newTable = LoadData();
                
                if (newTable != null) { 
                    DataTable currentTable = (DataTable)gctrMaster.DataSource;
                    
                    // A fresh result replaces the grid outright when nothing is shown, the current
                    // table is empty, or the two tables use a different primary-key column, since
                    // the merge matches rows by that key.
                    if (currentTable == null || currentTable.Rows.Count == 0 || currentTable.PrimaryKey[0].ColumnName != newTable.PrimaryKey[0].ColumnName) {
                        gctrMaster.DataSource = newTable;
                    } else if (newTable.Rows.Count > 0) {
                        ArrayList primaryKeyListForCheckedItem = null;
                        DataColumn columnSelect = currentTable.Columns["Select"];
                        primaryKeyListForCheckedItem = new ArrayList();
                        // Remembers the key of every checked row, because merging overwrites
                        // Select on matching rows with the false value from the new table.
                        foreach (DataRow row in currentTable.Rows) {
                            if ((Boolean)row[columnSelect] == true) {
                                primaryKeyListForCheckedItem.Add(row[currentTable.PrimaryKey[0]]);
                            }
                        }
                        
                        // The current table is unbound and moved from its own DataSet into a
                        // temporary one so DataSet.Merge can update rows with the same key and add
                        // new ones. Example: current keys 1 and 2 with 2 checked, new keys 2 and
                        // 3; the result has 1, 2 and 3 with only 2 checked.
                        gctrMaster.DataSource = null;
                        DataSet dataSet = new DataSet();
                        if (currentTable.DataSet != null) currentTable.DataSet.Tables.Remove(currentTable);
                        dataSet.Tables.Add(currentTable);
                        dataSet.Merge(newTable);
                        for (int i = 0; i < primaryKeyListForCheckedItem.Count; i++) {
                            DataRow row = currentTable.Rows.Find(primaryKeyListForCheckedItem[i]);
                            row[columnSelect] = true;
                        }
                        // Accepts the merged and re-checked rows, then takes the table out of the
                        // temporary DataSet before binding it to the grid again.
                        dataSet.AcceptChanges();
                        dataSet.Tables.Remove(currentTable);
                        gctrMaster.DataSource = currentTable;                        
                    }
                }
            } catch (Exception error) {
                AppMessage.ShowErrorMessage(this.ParentForm, error.Message);
            }
        }

        /// <summary>
        /// KeepSearchResult chooses between merging into the shown rows and replacing them; focus
        /// moves to the grid only when rows came back.
        /// </summary>
        public void SearchRecord() {
            if (myCommand.Criteria.KeepSearchResult) {
                AppendGrid();
            } else {
                FillGrid();
            }
            if (gvMaster.RowCount > 0) {
                gctrMaster.Focus();
            }
        }

        /// <summary>
        /// Criteria are assigned before searching so the command uses the date and six-month flag
        /// now shown on screen.
        /// </summary>
        private void sbtnSearch_Click(object sender, EventArgs e) {
            AssignCriteria();
            myCommand.Criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            SearchRecord();
        }

        #region Assign
        private void AssignCriteria(){
            if (myCommand.Criteria != null) {                
                // Only the date part is kept, so the time of day in the editor has no effect on
                // the search.
                myCommand.Criteria.SearchARDocDate = this.dateEditSearchDate.DateTime.Date;
                myCommand.Criteria.IsMoreThanSixMonth = this.chkedtMoreThanSixMonths.Checked;
            }
        }
        #endregion

        /// <summary>
        /// Shows the JE button when the focused row's entity is BD or BDR with a JE key, and the CN
        /// button when it is BD with a BD CN key or BDWithBDR with its own CN key. Example: a
        /// BDWithBDR row without BDWithBDRCNDocKey shows neither CN nor JE. With no focused row
        /// both buttons hide.
        /// </summary>
        private void SetARBadDebtViewSource() {
            // Reads the button panel's visibility first so panelControl1 stays visible whenever
            // that panel is visible, even when neither view button applies.
            bool visible = panelControlButton.Visible;
            Boolean JESourceVisible = false;
            Boolean ARCNSourceVisible = false;
            
            DataRow row = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);

            if (row != null) {
                myEntity = myCommand.LoadARBadDebt(Convert.ToInt64(row["DocKey"]), row["DocType"].ToString());
                JESourceVisible = (myEntity.BadDebtType == ARBadDebtType.BD || myEntity.BadDebtType == ARBadDebtType.BDR) && (myEntity.JEDocKey != DBNull.Value);
                ARCNSourceVisible = (myEntity.BadDebtType == ARBadDebtType.BD && myEntity.BDCNDocKey != DBNull.Value) || (myEntity.BadDebtType == ARBadDebtType.BDWithBDR && myEntity.BDWithBDRCNDocKey != DBNull.Value);
            }

            panelControl1.Visible =  visible || JESourceVisible || ARCNSourceVisible;
            sbtnViewJESource.Visible = JESourceVisible;            
            sbtnViewARCNSource.Visible = ARCNSourceVisible;
        }
        
        /// <summary>
        /// Decides whether the past BDR buttons apply to the current set of checked rows, after
        /// first committing pending grid edits so the Select values are current.
        /// </summary>
        private void SetARBadDebtControl() {
            GridViewUtils.UpdateData(gvMaster);
            panelControl1.Visible = sbtnViewJESource.Visible || sbtnViewARCNSource.Visible;
            // The panel of create and undo buttons is hidden on every call, and both past BDR
            // buttons start hidden, so they appear only when the checks below pass.
            panelControlButton.Visible = false;
            sbtnCreatePastBDR.Visible = false;
            sbtnUndoPastBDR.Visible = false;

            ARBadDebtType badDebtType = ARBadDebtType.None;
            Boolean isPreviousYear = false;
            Boolean noJe = false;
            Boolean allSelected = false;

            DataTable dt = (DataTable)gctrMaster.DataSource;
            if (dt == null) return;
            DataColumn columnSelect = dt.Columns["Select"];
            int rowIndex = 0;
            // Loads the entity for each checked row and compares its type, whether it lacks a JE
            // key, and whether its DocDate falls before the fiscal year's ActualDataStartDate with
            // the first checked row; the first difference stops the scan and hides both buttons.
            foreach(DataRow row in dt.Rows){
                if ((bool)(row[columnSelect])) {
                    myEntity = myCommand.LoadARBadDebt(Convert.ToInt64(row["DocKey"]), row["DocType"].ToString());
                    Boolean docDateInPreviousYear = Convert.ToDateTime(row["DocDate"]).CompareTo(TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate) < 0;

                    // rowIndex counts checked rows only, so the first checked row sets the
                    // reference values even when unchecked rows come before it.
                    if (rowIndex == 0) {
                        badDebtType = myEntity.BadDebtType;
                        isPreviousYear = docDateInPreviousYear;
                        noJe = myEntity.JEDocKey == DBNull.Value;
                        allSelected = true;
                    }else if (badDebtType != myEntity.BadDebtType || noJe != (myEntity.JEDocKey == DBNull.Value) || isPreviousYear != docDateInPreviousYear) {
                        allSelected = false;
                        break;
                    }

                    rowIndex = ++rowIndex;
                }
            }

            // With no checked rows allSelected stays false and both buttons stay hidden. Example:
            // two checked rows, both None and both dated before the start date, show Create Past
            // BDR; two BDR rows with no JE show Undo Past BDR.
            if (allSelected) {
                if (badDebtType == ARBadDebtType.None) {
                    sbtnCreatePastBDR.Visible = isPreviousYear;
                } else if (badDebtType == ARBadDebtType.BDR) {
                    sbtnUndoPastBDR.Visible = noJe;
                }
            }
        }

        /// <summary>
        /// Settings are reloaded before the account check so an empty relief account set elsewhere
        /// is caught; the finally block refreshes the buttons even after that early return.
        /// </summary>
        private void sbtnCreateBDR_Click(object sender, EventArgs e) {
            try {
                myCommand.ReloadARBadDebtSettings();
                
                if (myCommand.BadDebtReliefAccNo.ToString() == string.Empty) {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));
                    return;
                }
                
                AssignCriteria();
                
                CreateBadDebt(ARBadDebtType.BDR);
            } catch (Exception error) {
                AppMessage.ShowErrorMessage(this, error.Message);
            }finally{
                SetARBadDebtViewSource();
                SetARBadDebtControl();
            }
        }

        /// <summary>
        /// BD needs both the bad-debt account and the relief account to be set before any document
        /// is touched.
        /// </summary>
        private void sbtnCreateBD_Click(object sender, EventArgs e) {
            try {
                myCommand.ReloadARBadDebtSettings();

                if (myCommand.BadDebtAccNo.ToString() == string.Empty) {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));
                    return;
                }

                if (myCommand.BadDebtReliefAccNo.ToString() == string.Empty) {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));
                    return;
                }

                AssignCriteria();

                CreateBadDebt(ARBadDebtType.BD);
            } catch (Exception error) {
                AppMessage.ShowErrorMessage(this, error.Message);
            }finally{
                SetARBadDebtViewSource();
                SetARBadDebtControl();
            }
        }

        /// <summary>
        /// BDWithBDR checks only the bad-debt account before creating.
        /// </summary>
        private void sbtnCreateBDWithBDR_Click(object sender, EventArgs e) {
            try {
                myCommand.ReloadARBadDebtSettings();

                if (myCommand.BadDebtAccNo.ToString() == string.Empty) {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));
                    return;
                }
                
                AssignCriteria();

                CreateBadDebt(ARBadDebtType.BDWithBDR);
            } catch (Exception error) {
                AppMessage.ShowErrorMessage(this, error.Message);
            } finally {
                SetARBadDebtViewSource();
                SetARBadDebtControl();
            }
        }

        /// <summary>
        /// Applies one create action to every checked row in one transaction, after the user
        /// confirms the document date and number format in a dialog.
        /// </summary>
        private void CreateBadDebt(ARBadDebtType badDebtType) {
            GridViewUtils.UpdateData(gvMaster);
            // checkSetting is fixed at true and rows are never null here, so the dialog runs
            // whenever at least one row is checked; with none checked the transaction still opens
            // and commits with nothing in it.
            Boolean checkSetting = true;
            Boolean isShowAgingMonth = false;
            
            String docNoFormat = String.Empty;
            DateTime dateBadDebt = myCommand.Criteria.BadDebtDate;
            Boolean resetExistingBadDebt = true;
            String docNo = String.Empty;
            DataRow[] rows;
            
            rows = ((DataTable)gctrMaster.DataSource).Select("Select=true");
            
            if (rows.Length != 0) {
                if (checkSetting) {
                    // BDR uses the JE number dialog with the relief number format; BD and
                    // BDWithBDR share the CN number dialog with the bad-debt format.
                    if (badDebtType == ARBadDebtType.BDR) {
                        using (FormSetJEDocNoFormat setDocNo = new FormSetJEDocNoFormat(myDBSetting, false, checkSetting, isShowAgingMonth)) {                        
                            setDocNo.JEDate = dateBadDebt;
                            setDocNo.JEDocNo = "<<New>>";
                            setDocNo.Type = ARJEBadDebtType.BDR;
                            setDocNo.DocNoFormat = myCommand.BadDebtReliefDocNoFormat;
                            setDocNo.UseCancelDoc = myCommand.UseCancelledDocForBadDebt;                    
                            // Cancelling the dialog returns before the criteria change or a
                            // transaction starts. Choosing to reuse cancelled documents turns
                            // resetExistingBadDebt off, so existing entries are not reset first.
                            if (setDocNo.ShowDialog() == DialogResult.OK) {
                                dateBadDebt = setDocNo.JEDate;
                                docNoFormat = setDocNo.DocNoFormat;
                                if (checkSetting) resetExistingBadDebt = !setDocNo.UseCancelDoc;
                            } else {
                                return;
                            }
                        }
                    } else {
                        using (FormSetCNDocNoFormat setDocNo = new FormSetCNDocNoFormat(myDBSetting, false, checkSetting, isShowAgingMonth)) {
                            setDocNo.CNDate = dateBadDebt;
                            setDocNo.CNDocNo = "<<New>>";                    
                            setDocNo.DocNoFormat = myCommand.BadDebtDocNoFormat;
                            setDocNo.UseCancelDoc = myCommand.UseCancelledDocForBadDebt;                    
                            if (setDocNo.ShowDialog() == DialogResult.OK) {
                                dateBadDebt = setDocNo.CNDate;
                                docNoFormat = setDocNo.DocNoFormat;
                                if (checkSetting) resetExistingBadDebt = !setDocNo.UseCancelDoc;
                            } else {
                                return;
                            }
                        }
                    }
                }                
            }

            // The date chosen in the dialog goes back into the criteria, so it becomes the default
            // the next time the dialog opens.
            myCommand.Criteria.BadDebtDate = dateBadDebt;
            
            DBSetting trans = myDBSetting.StartTransaction();


            try {
                // A command on the transaction is used for loading so every entity change goes
                // through the same transaction and the same Commit.
                ARBadDebtCommand command = ARBadDebtCommand.Create(trans);
                command.Criteria.BadDebtDate = myCommand.Criteria.BadDebtDate;
                
                foreach (DataRow row in rows) {
                    // docNo is set before the load, so if a row fails the error names that row.
                    docNo = row["DocNo"].ToString();                                        
                    myEntity = command.LoadARBadDebt(Convert.ToInt64(row["DocKey"]), row["DocType"].ToString());
 
                    // Only three moves are allowed: None to BDR, BDR to BD, and None to BDWithBDR.
                    // A checked row in any other state is skipped without a message.
                    if (myEntity.BadDebtType == ARBadDebtType.None && badDebtType == ARBadDebtType.BDR || myEntity.BadDebtType == ARBadDebtType.BDR && badDebtType == ARBadDebtType.BD || myEntity.BadDebtType == ARBadDebtType.None && badDebtType == ARBadDebtType.BDWithBDR) {
                        // When an entry of the target kind has not been cancelled, it is reset
                        // first unless the user chose to reuse cancelled documents.
                        if (badDebtType == ARBadDebtType.BDR && myEntity.IsUncancelBadDebtRelief()) {                            
                            if (resetExistingBadDebt == true) {
                                myEntity.ResetBadDebtRelief();
                            }
                        } else if (badDebtType == ARBadDebtType.BD && myEntity.IsUncancelBadDebt()) {
                            if (resetExistingBadDebt == true) {
                                myEntity.ResetBadDebt();
                            }
                        } else if (badDebtType == ARBadDebtType.BDWithBDR && myEntity.IsUncancelBadDebtWithBadDebtRelief()) {
                            if (resetExistingBadDebt == true) {
                                myEntity.ResetBadDebtWithBadDebtRelief();
                            }                        
                        }
                        myEntity.DocNoFormat = docNoFormat;
                        if (badDebtType == ARBadDebtType.BDR) {
                            myEntity.CreateBadDebtRelief();
                        } else if (badDebtType == ARBadDebtType.BD) {
                            myEntity.CreateBadDebt();
                        } else if (badDebtType == ARBadDebtType.BDWithBDR) {
                            myEntity.CreateBadDebtWithBadDebtRelief();
                        }
                    }
                }
                // Commit runs only if every row succeeded; EndTransaction always runs. The
                // exception is thrown again with the document number added, and the calling click
                // handler shows it.
                trans.Commit();
            } catch (Exception error) {
                if (docNo.Length > 0) {
                    throw new Exception(Localizer.GetString(ManageARBadDebtStringId.ErrorOnARIVNO, docNo, error.Message));
                } else {
                    throw new Exception(error.Message);
                }
            } finally {
                trans.EndTransaction();
            }
        }

        /// <summary>
        /// Undo handlers reload the settings but need no account check before undoing.
        /// </summary>
        private void sbtnUndoBDR_Click(object sender, EventArgs e) {
            try {
                myCommand.ReloadARBadDebtSettings();

                AssignCriteria();

                UndoBadDebt(ARBadDebtType.BDR);
            } catch (Exception error) {
                AppMessage.ShowErrorMessage(this, error.Message);
            } finally {
                SetARBadDebtViewSource();
                SetARBadDebtControl();
            }
        }

        private void sbtnUndoBD_Click(object sender, EventArgs e) {
            try {
                myCommand.ReloadARBadDebtSettings();

                AssignCriteria();

                UndoBadDebt(ARBadDebtType.BD);
            } catch (Exception error) {
                AppMessage.ShowErrorMessage(this, error.Message);
            } finally {
                SetARBadDebtViewSource();
                SetARBadDebtControl();
            }
        }

        private void sbtnUndoBDWithBDR_Click(object sender, EventArgs e) {
            try {
                myCommand.ReloadARBadDebtSettings();

                AssignCriteria();

                UndoBadDebt(ARBadDebtType.BDWithBDR);
            } catch (Exception error) {
                AppMessage.ShowErrorMessage(this, error.Message);
            } finally {
                SetARBadDebtViewSource();
                SetARBadDebtControl();
            }
        }

        /// <summary>
        /// Undoes one kind of entry on every checked row in one transaction; rows whose current
        /// type differs from the requested type are left as they are. Example: undoing BD on rows
        /// of type BD and BDR changes only the BD row.
        /// </summary>
        private void UndoBadDebt(ARBadDebtType badDebtType) {
            GridViewUtils.UpdateData(gvMaster);
            String docNo = String.Empty;
            DataRow[] rows;
            
            rows = ((DataTable)gctrMaster.DataSource).Select("Select=true");

            DBSetting trans = myDBSetting.StartTransaction();

            try {
                ARBadDebtCommand command = ARBadDebtCommand.Create(trans);
                
                foreach (DataRow row in rows) {
                    docNo = row["DocNo"].ToString();
                    myEntity = command.LoadARBadDebt(Convert.ToInt64(row["DocKey"]), row["DocType"].ToString());                    
                    if (badDebtType == ARBadDebtType.BDR) {
                        if (myEntity.BadDebtType == ARBadDebtType.BDR) {
                            myEntity.UndoBadDebtRelief();
                        }
                    } else if (badDebtType == ARBadDebtType.BD) {
                        if (myEntity.BadDebtType == ARBadDebtType.BD) {
                            myEntity.UndoBadDebt();
                        }
                    } else if (badDebtType == ARBadDebtType.BDWithBDR) {
                        if (myEntity.BadDebtType == ARBadDebtType.BDWithBDR) {
                            myEntity.UndoBadDebtWithBadDebtRelief();
                        }
                    }
                }
                trans.Commit();
            } catch (Exception error) {
                if (docNo.Length > 0) {
                    throw new Exception(Localizer.GetString(ManageARBadDebtStringId.ErrorOnARIVNO, docNo, error.Message));
                } else {
                    throw new Exception(error.Message);
                }
            } finally {
                trans.EndTransaction();
            }
        }

        /// <summary>
        /// The JE key is cast without a null check; the button is shown only when
        /// SetARBadDebtViewSource found a JE key on the focused row.
        /// </summary>
        private void sbtnViewJESource_Click(object sender, EventArgs e) {
            DataRow row = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
            if (row != null) {
                myEntity = myCommand.LoadARBadDebt(Convert.ToInt64(row["DocKey"]), row["DocType"].ToString());
                TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, "JE", (long)myEntity.JEDocKey);
            }
        }

        /// <summary>
        /// Chooses which CN key to open from the entity's type and opens it as document type "RC";
        /// any other type opens nothing.
        /// </summary>
        private void sbtnViewARCNSource_Click(object sender, EventArgs e) {
            DataRow row = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
            if (row != null) {
                myEntity = myCommand.LoadARBadDebt(Convert.ToInt64(row["DocKey"]), row["DocType"].ToString());                
                if (myEntity.BadDebtType == ARBadDebtType.BD) {
                    TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, "RC", (long)myEntity.BDCNDocKey);
                } else if (myEntity.BadDebtType == ARBadDebtType.BDWithBDR) {
                    TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, "RC", (long)myEntity.BDWithBDRCNDocKey);
                }
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even while the
        /// grid has focus.
        /// </summary>
        private void FormManageARBadDebt_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                Close();
            } else if (e.KeyCode == Keys.F3) {
                sbtnSearch.PerformClick();
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// A later Load rebinds the same table to make the grid refresh; the first Load ties the
        /// search-result control to the grid's Select column.
        /// </summary>
        private void FormManageARBadDebt_Load(object sender, EventArgs e) {
            if (myInitialized) {
                DataTable dt = (DataTable)gctrMaster.DataSource;
                gctrMaster.DataSource = null;
                gctrMaster.DataSource = dt;
            } else {
                ucSearchResult1.Initialize(gvMaster, "Select");
                myInitialized = true;
            }
        }

        #region UCSearchResult
        /// <summary>
        /// The check-all and uncheck-all actions change many Select values at once, so the past BDR
        /// buttons are checked again afterwards.
        /// </summary>
        private void ucSearchResult1_AfterCheckAllEvent(object sender, EventArgs e) {
            SetARBadDebtControl();
        }

        private void ucSearchResult1_AfterUncheckAllEvent(object sender, EventArgs e) {
            SetARBadDebtControl();
        }

        private void ucSearchResult1_AfterUncheckAllInSelectionEvent(object sender, EventArgs e) {
            SetARBadDebtControl();
        }
        #endregion

        #region gvMaster
        /// <summary>
        /// Fires as each Select checkbox is toggled; SetARBadDebtControl commits the grid edit
        /// first, so the new value is counted.
        /// </summary>
        private void repositoryItemCheckEdit2_EditValueChanged(object sender, EventArgs e) {
            SetARBadDebtControl();
        }

        private void gvMaster_DataSourceChanged(object sender, EventArgs e) {
            SetARBadDebtControl();
        }

        /// <summary>
        /// Focus changes only affect the view-source buttons, which depend on the focused row
        /// rather than the checked rows.
        /// </summary>
        private void gvMaster_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
            SetARBadDebtViewSource();
        }

        private void gvMaster_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            SetARBadDebtViewSource();
        }

        /// <summary>
        /// A drill-down needs a left-button double-click inside a data row and the
        /// SYS_BHV_DRILLDOWN access right; it opens the row's own document by DocType and DocKey.
        /// </summary>
        private void gvMaster_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown) return;
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow) {
                if (myCommand.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                    DataRow row = this.gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                    if (row != null) {
                        GoToDocument(row["DocType"].ToString(), Convert.ToInt64(row["DocKey"]));
                    }
                }
            }
        }

        private void GoToDocument(String sourceType, Int64 sourceKey) {
            TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }
        #endregion
        
        /// <summary>
        /// Creates an entry on each checked row still of type None by calling
        /// CreateBadDebtRelief(false), with no number dialog and in one transaction. Errors are
        /// shown here, with the document type and number, instead of being thrown.
        /// </summary>
        private void sbtnCreatePastBDR_Click(object sender, EventArgs e) {
            GridViewUtils.UpdateData(gvMaster);
            String docNo = String.Empty;
            String docType = String.Empty;
            DataRow[] rows;
            rows = ((DataTable)gctrMaster.DataSource).Select("Select=true");
            DBSetting trans = myDBSetting.StartTransaction();

            try {
                ARBadDebtCommand command = ARBadDebtCommand.Create(trans);
                foreach (DataRow row in rows) {
                    docNo = row["DocNo"].ToString();
                    docType = row["DocType"].ToString();
                    myEntity = command.LoadARBadDebt(Convert.ToInt64(row["DocKey"]), row["DocType"].ToString());
                    if (myEntity.BadDebtType == ARBadDebtType.None) {
                        myEntity.CreateBadDebtRelief(false);
                    }
                }
                trans.Commit();
            } catch (Exception error) {
                if (docNo.Length > 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageARBadDebtStringId.ErrorOnDocNo, docType, docNo, error.Message));
                } else {
                    AppMessage.ShowErrorMessage(this, error.Message);
                }
            } finally {
                trans.EndTransaction();
                SetARBadDebtViewSource();
                SetARBadDebtControl();
            }
        }

        /// <summary>
        /// Undoes BDR on checked rows only when they have no JE key, matching the condition that
        /// made this button visible.
        /// </summary>
        private void sbtnUndoPastBDR_Click(object sender, EventArgs e) {
            GridViewUtils.UpdateData(gvMaster);
            String docNo = String.Empty;
            String docType = String.Empty;
            DataRow[] rows;
            rows = ((DataTable)gctrMaster.DataSource).Select("Select=true");
            
            DBSetting trans = myDBSetting.StartTransaction();

            try {
                ARBadDebtCommand command = ARBadDebtCommand.Create(trans);
                foreach (DataRow row in rows) {
                    docNo = row["DocNo"].ToString();
                    docType = row["DocType"].ToString();
                    myEntity = command.LoadARBadDebt(Convert.ToInt64(row["DocKey"]), row["DocType"].ToString());
                    if (myEntity.BadDebtType == ARBadDebtType.BDR && myEntity.JEDocKey == DBNull.Value) {
                        myEntity.UndoBadDebtRelief();
                    }
                }
                trans.Commit();
            } catch (Exception error) {
                if (docNo.Length > 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageARBadDebtStringId.ErrorOnDocNo, docType, docNo, error.Message));
                } else {
                    AppMessage.ShowErrorMessage(this, error.Message);
                }
            } finally {
                trans.EndTransaction();
                SetARBadDebtViewSource();
                SetARBadDebtControl();
            }
        }
              
        /// <summary>
        /// The criteria are copied back from the controls and saved on every dispose, so the next
        /// time the form opens it starts from the last date and six-month choice.
        /// </summary>
        protected override void Dispose(bool disposing) {
            AssignCriteria();
            myCommand.SaveSetting();            
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup that creates the panels, the grid and its columns, and the buttons, and
        /// wires their events; only the Select column's editor is editable, and every data column
        /// has AllowEdit off.
        /// </summary>
        void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormManageARBadDebt));
            panelHeader1 = new PanelHeader();
            pnMiddle = new PanelControl();
            panelControl2 = new PanelControl();
            gctrMaster = new DevExpress.XtraGrid.GridControl();
            gvMaster = new GridView();
            gridColumnSelect = new GridColumn();
            repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colDocType = new GridColumn();
            colDocNo = new GridColumn();
            colDebtorCode = new GridColumn();
            colCompanyName = new GridColumn();
            colDocDate = new GridColumn();
            colDueDate = new GridColumn();
            colDescription = new GridColumn();
            colSalesAgent = new GridColumn();
            colCurrencyCode = new GridColumn();
            colTotal = new GridColumn();
            colLocalTotal = new GridColumn();
            colTax = new GridColumn();
            colLocalTax = new GridColumn();
            colNetTotal = new GridColumn();
            colLocalNetTotal = new GridColumn();
            colPaymentAmt = new GridColumn();
            colLocalPaymentAmt = new GridColumn();
            colOutstanding = new GridColumn();
            colStatus = new GridColumn();
            repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            colBadDebtRecovery = new GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ucSearchResult1 = new TelroNex.FilterUI.UCSearchResult();
            panelControl1 = new PanelControl();
            panelControlButton = new PanelControl();
            sbtnUndoBDWithBDR = new DevExpress.XtraEditors.SimpleButton();
            sbtnCreateBDR = new DevExpress.XtraEditors.SimpleButton();
            sbtnCreateBD = new DevExpress.XtraEditors.SimpleButton();
            sbtnCreateBDWithBDR = new DevExpress.XtraEditors.SimpleButton();
            sbtnUndoBD = new DevExpress.XtraEditors.SimpleButton();
            sbtnUndoBDR = new DevExpress.XtraEditors.SimpleButton();
            sbtnViewARCNSource = new DevExpress.XtraEditors.SimpleButton();
            sbtnViewJESource = new DevExpress.XtraEditors.SimpleButton();
            pnBottom = new PanelControl();
            sbtnUndoPastBDR = new DevExpress.XtraEditors.SimpleButton();
            sbtnCreatePastBDR = new DevExpress.XtraEditors.SimpleButton();
            sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            pnBasicCriteria = new PanelControl();
            gbSearchOptions = new GroupControl();
            dateEditSearchDate = new DevExpress.XtraEditors.DateEdit();
            ucDebtorSelector = new TelroNex.FilterUI.UCDebtorSelector();
            label15 = new Label();
            chkedtMoreThanSixMonths = new DevExpress.XtraEditors.CheckEdit();
            label16 = new Label();
            ((System.ComponentModel.ISupportInitialize)(pnMiddle)).BeginInit();
            pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gctrMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControlButton)).BeginInit();
            panelControlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnBottom)).BeginInit();
            pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnBasicCriteria)).BeginInit();
            pnBasicCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gbSearchOptions)).BeginInit();
            gbSearchOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dateEditSearchDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditSearchDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtMoreThanSixMonths.Properties)).BeginInit();
            SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(panelHeader1, "panelHeader1");
            panelHeader1.HelpNavigator = HelpNavigator.AssociateIndex;
            panelHeader1.Name = "panelHeader1";
            // 
            // pnMiddle
            // 
            pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnMiddle.Controls.Add(panelControl2);
            pnMiddle.Controls.Add(panelControl1);
            pnMiddle.Controls.Add(pnBottom);
            pnMiddle.Controls.Add(pnBasicCriteria);
            resources.ApplyResources(pnMiddle, "pnMiddle");
            pnMiddle.Name = "pnMiddle";
            // 
            // panelControl2
            // 
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(gctrMaster);
            panelControl2.Controls.Add(ucSearchResult1);
            resources.ApplyResources(panelControl2, "panelControl2");
            panelControl2.Name = "panelControl2";
            // 
            // gctrMaster
            // 
            resources.ApplyResources(gctrMaster, "gctrMaster");
            // 
            // gctrMaster.EmbeddedNavigator
            // 
            gctrMaster.EmbeddedNavigator.Buttons.Append.Visible = false;
            gctrMaster.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gctrMaster.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gctrMaster.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gctrMaster.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gctrMaster.MainView = gvMaster;
            gctrMaster.Name = "gctrMaster";
            gctrMaster.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemCheckEdit1,
            repositoryItemLookUpEdit1,
            repositoryItemCheckEdit2});
            gctrMaster.UseEmbeddedNavigator = true;
            gctrMaster.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gvMaster});
            // 
            // gvMaster
            // 
            gvMaster.Columns.AddRange(new GridColumn[] {
            gridColumnSelect,
            colDocType,
            colDocNo,
            colDebtorCode,
            colCompanyName,
            colDocDate,
            colDueDate,
            colDescription,
            colSalesAgent,
            colCurrencyCode,
            colTotal,
            colLocalTotal,
            colTax,
            colLocalTax,
            colNetTotal,
            colLocalNetTotal,
            colPaymentAmt,
            colLocalPaymentAmt,
            colOutstanding,
            colStatus,
            colBadDebtRecovery});
            gvMaster.GridControl = gctrMaster;
            gvMaster.Name = "gvMaster";
            gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            gvMaster.OptionsView.ShowFooter = true;
            gvMaster.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gvMaster_FocusedRowChanged);
            gvMaster.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(gvMaster_FocusedColumnChanged);
            gvMaster.DoubleClick += new EventHandler(gvMaster_DoubleClick);
            gvMaster.DataSourceChanged += new EventHandler(gvMaster_DataSourceChanged);
            // 
            // gridColumnSelect
            // 
            gridColumnSelect.ColumnEdit = repositoryItemCheckEdit2;
            gridColumnSelect.FieldName = "Select";
            gridColumnSelect.Name = "gridColumnSelect";
            gridColumnSelect.OptionsColumn.AllowGroup = DefaultBoolean.False;
            gridColumnSelect.OptionsColumn.AllowMove = false;
            gridColumnSelect.OptionsColumn.AllowSize = false;
            gridColumnSelect.OptionsColumn.FixedWidth = true;
            gridColumnSelect.OptionsColumn.ShowInCustomizationForm = false;
            gridColumnSelect.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(gridColumnSelect, "gridColumnSelect");
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            repositoryItemCheckEdit2.EditValueChanged += new EventHandler(repositoryItemCheckEdit2_EditValueChanged);
            // 
            // colDocType
            // 
            resources.ApplyResources(colDocType, "colDocType");
            colDocType.FieldName = "DocType";
            colDocType.Name = "colDocType";
            colDocType.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(colDocNo, "colDocNo");
            colDocNo.FieldName = "DocNo";
            colDocNo.Name = "colDocNo";
            colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(colDebtorCode, "colDebtorCode");
            colDebtorCode.FieldName = "DebtorCode";
            colDebtorCode.Name = "colDebtorCode";
            colDebtorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(colCompanyName, "colCompanyName");
            colCompanyName.FieldName = "CompanyName";
            colCompanyName.Name = "colCompanyName";
            colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(colDocDate, "colDocDate");
            colDocDate.FieldName = "DocDate";
            colDocDate.Name = "colDocDate";
            colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDueDate
            // 
            resources.ApplyResources(colDueDate, "colDueDate");
            colDueDate.FieldName = "DueDate";
            colDueDate.Name = "colDueDate";
            colDueDate.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(colDescription, "colDescription");
            colDescription.FieldName = "Description";
            colDescription.Name = "colDescription";
            colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colSalesAgent
            // 
            resources.ApplyResources(colSalesAgent, "colSalesAgent");
            colSalesAgent.FieldName = "SalesAgent";
            colSalesAgent.Name = "colSalesAgent";
            colSalesAgent.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(colCurrencyCode, "colCurrencyCode");
            colCurrencyCode.FieldName = "CurrencyCode";
            colCurrencyCode.Name = "colCurrencyCode";
            colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colTotal
            // 
            resources.ApplyResources(colTotal, "colTotal");
            colTotal.FieldName = "Total";
            colTotal.Name = "colTotal";
            colTotal.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal
            // 
            resources.ApplyResources(colLocalTotal, "colLocalTotal");
            colLocalTotal.FieldName = "LocalTotal";
            colLocalTotal.Name = "colLocalTotal";
            colLocalTotal.OptionsColumn.AllowEdit = false;
            // 
            // colTax
            // 
            resources.ApplyResources(colTax, "colTax");
            colTax.FieldName = "Tax";
            colTax.Name = "colTax";
            colTax.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTax
            // 
            resources.ApplyResources(colLocalTax, "colLocalTax");
            colLocalTax.FieldName = "LocalTax";
            colLocalTax.Name = "colLocalTax";
            colLocalTax.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal
            // 
            resources.ApplyResources(colNetTotal, "colNetTotal");
            colNetTotal.FieldName = "NetTotal";
            colNetTotal.Name = "colNetTotal";
            colNetTotal.OptionsColumn.AllowEdit = false;
            // 
            // colLocalNetTotal
            // 
            resources.ApplyResources(colLocalNetTotal, "colLocalNetTotal");
            colLocalNetTotal.FieldName = "LocalNetTotal";
            colLocalNetTotal.Name = "colLocalNetTotal";
            colLocalNetTotal.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(colPaymentAmt, "colPaymentAmt");
            colPaymentAmt.FieldName = "PaymentAmt";
            colPaymentAmt.Name = "colPaymentAmt";
            colPaymentAmt.OptionsColumn.AllowEdit = false;
            // 
            // colLocalPaymentAmt
            // 
            resources.ApplyResources(colLocalPaymentAmt, "colLocalPaymentAmt");
            colLocalPaymentAmt.FieldName = "LocalPaymentAmt";
            colLocalPaymentAmt.Name = "colLocalPaymentAmt";
            colLocalPaymentAmt.OptionsColumn.AllowEdit = false;
            // 
            // colOutstanding
            // 
            resources.ApplyResources(colOutstanding, "colOutstanding");
            colOutstanding.FieldName = "Outstanding";
            colOutstanding.Name = "colOutstanding";
            colOutstanding.OptionsColumn.AllowEdit = false;
            // 
            // colStatus
            // 
            resources.ApplyResources(colStatus, "colStatus");
            colStatus.ColumnEdit = repositoryItemLookUpEdit1;
            colStatus.FieldName = "Status";
            colStatus.Name = "colStatus";
            colStatus.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons")))) });
            repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // colBadDebtRecovery
            // 
            resources.ApplyResources(colBadDebtRecovery, "colBadDebtRecovery");
            colBadDebtRecovery.ColumnEdit = repositoryItemCheckEdit1;
            colBadDebtRecovery.FieldName = "BadDebtRecovery";
            colBadDebtRecovery.Name = "colBadDebtRecovery";
            colBadDebtRecovery.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.ValueChecked = "T";
            repositoryItemCheckEdit1.ValueGrayed = "F";
            repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // ucSearchResult1
            // 
            ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(ucSearchResult1, "ucSearchResult1");
            ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            ucSearchResult1.Name = "ucSearchResult1";
            ucSearchResult1.AfterCheckAllEvent += new EventHandler(ucSearchResult1_AfterCheckAllEvent);
            ucSearchResult1.AfterUncheckAllEvent += new EventHandler(ucSearchResult1_AfterUncheckAllEvent);
            ucSearchResult1.AfterUncheckAllInSelectionEvent += new EventHandler(ucSearchResult1_AfterUncheckAllInSelectionEvent);
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(panelControlButton);
            panelControl1.Controls.Add(sbtnViewARCNSource);
            panelControl1.Controls.Add(sbtnViewJESource);
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.Name = "panelControl1";
            // 
            // panelControlButton
            // 
            panelControlButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControlButton.Controls.Add(sbtnUndoBDWithBDR);
            panelControlButton.Controls.Add(sbtnCreateBDR);
            panelControlButton.Controls.Add(sbtnCreateBD);
            panelControlButton.Controls.Add(sbtnCreateBDWithBDR);
            panelControlButton.Controls.Add(sbtnUndoBD);
            panelControlButton.Controls.Add(sbtnUndoBDR);
            resources.ApplyResources(panelControlButton, "panelControlButton");
            panelControlButton.Name = "panelControlButton";
            // 
            // sbtnUndoBDWithBDR
            // 
            resources.ApplyResources(sbtnUndoBDWithBDR, "sbtnUndoBDWithBDR");
            sbtnUndoBDWithBDR.Name = "sbtnUndoBDWithBDR";
            sbtnUndoBDWithBDR.Click += new EventHandler(sbtnUndoBDWithBDR_Click);
            // 
            // sbtnCreateBDR
            // 
            resources.ApplyResources(sbtnCreateBDR, "sbtnCreateBDR");
            sbtnCreateBDR.Name = "sbtnCreateBDR";
            sbtnCreateBDR.Click += new EventHandler(sbtnCreateBDR_Click);
            // 
            // sbtnCreateBD
            // 
            resources.ApplyResources(sbtnCreateBD, "sbtnCreateBD");
            sbtnCreateBD.Name = "sbtnCreateBD";
            sbtnCreateBD.Click += new EventHandler(sbtnCreateBD_Click);
            // 
            // sbtnCreateBDWithBDR
            // 
            resources.ApplyResources(sbtnCreateBDWithBDR, "sbtnCreateBDWithBDR");
            sbtnCreateBDWithBDR.Name = "sbtnCreateBDWithBDR";
            sbtnCreateBDWithBDR.Click += new EventHandler(sbtnCreateBDWithBDR_Click);
            // 
            // sbtnUndoBD
            // 
            resources.ApplyResources(sbtnUndoBD, "sbtnUndoBD");
            sbtnUndoBD.Name = "sbtnUndoBD";
            sbtnUndoBD.Click += new EventHandler(sbtnUndoBD_Click);
            // 
            // sbtnUndoBDR
            // 
            resources.ApplyResources(sbtnUndoBDR, "sbtnUndoBDR");
            sbtnUndoBDR.Name = "sbtnUndoBDR";
            sbtnUndoBDR.Click += new EventHandler(sbtnUndoBDR_Click);
            // 
            // sbtnViewARCNSource
            // 
            resources.ApplyResources(sbtnViewARCNSource, "sbtnViewARCNSource");
            sbtnViewARCNSource.Name = "sbtnViewARCNSource";
            sbtnViewARCNSource.Click += new EventHandler(sbtnViewARCNSource_Click);
            // 
            // sbtnViewJESource
            // 
            resources.ApplyResources(sbtnViewJESource, "sbtnViewJESource");
            sbtnViewJESource.Name = "sbtnViewJESource";
            sbtnViewJESource.Click += new EventHandler(sbtnViewJESource_Click);
            // 
            // pnBottom
            // 
            pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnBottom.Controls.Add(sbtnUndoPastBDR);
            pnBottom.Controls.Add(sbtnCreatePastBDR);
            pnBottom.Controls.Add(sbtnClose);
            pnBottom.Controls.Add(sbtnSearch);
            resources.ApplyResources(pnBottom, "pnBottom");
            pnBottom.Name = "pnBottom";
            // 
            // sbtnUndoPastBDR
            // 
            resources.ApplyResources(sbtnUndoPastBDR, "sbtnUndoPastBDR");
            sbtnUndoPastBDR.Name = "sbtnUndoPastBDR";
            sbtnUndoPastBDR.Click += new EventHandler(sbtnUndoPastBDR_Click);
            // 
            // sbtnCreatePastBDR
            // 
            resources.ApplyResources(sbtnCreatePastBDR, "sbtnCreatePastBDR");
            sbtnCreatePastBDR.Name = "sbtnCreatePastBDR";
            sbtnCreatePastBDR.Click += new EventHandler(sbtnCreatePastBDR_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(sbtnClose, "sbtnClose");
            sbtnClose.Name = "sbtnClose";
            sbtnClose.Click += new EventHandler(sbtnClose_Click);
            // 
            // sbtnSearch
            // 
            resources.ApplyResources(sbtnSearch, "sbtnSearch");
            sbtnSearch.Name = "sbtnSearch";
            sbtnSearch.Click += new EventHandler(sbtnSearch_Click);
            // 
            // pnBasicCriteria
            // 
            pnBasicCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnBasicCriteria.Controls.Add(gbSearchOptions);
            resources.ApplyResources(pnBasicCriteria, "pnBasicCriteria");
            pnBasicCriteria.Name = "pnBasicCriteria";
            // 
            // gbSearchOptions
            // 
            gbSearchOptions.Controls.Add(dateEditSearchDate);
            gbSearchOptions.Controls.Add(ucDebtorSelector);
            gbSearchOptions.Controls.Add(label15);
            gbSearchOptions.Controls.Add(chkedtMoreThanSixMonths);
            gbSearchOptions.Controls.Add(label16);
            resources.ApplyResources(gbSearchOptions, "gbSearchOptions");
            gbSearchOptions.Name = "gbSearchOptions";
            // 
            // dateEditSearchDate
            // 
            resources.ApplyResources(dateEditSearchDate, "dateEditSearchDate");
            dateEditSearchDate.Name = "dateEditSearchDate";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)dateEditSearchDate.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditSearchDate.Properties.Buttons"))))});
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)dateEditSearchDate.Properties.CalendarTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditSearchDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // ucDebtorSelector
            // 
            resources.ApplyResources(ucDebtorSelector, "ucDebtorSelector");
            ucDebtorSelector.Name = "ucDebtorSelector";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // chkedtMoreThanSixMonths
            // 
            resources.ApplyResources(chkedtMoreThanSixMonths, "chkedtMoreThanSixMonths");
            chkedtMoreThanSixMonths.Name = "chkedtMoreThanSixMonths";
            chkedtMoreThanSixMonths.Properties.Caption = resources.GetString("chkedtMoreThanSixMonths.Properties.Caption");
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(pnMiddle);
            Controls.Add(panelHeader1);
            KeyPreview = true;
            Name = "FormManageARBadDebt";
            Load += new EventHandler(FormManageARBadDebt_Load);
            KeyDown += new KeyEventHandler(FormManageARBadDebt_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(pnMiddle)).EndInit();
            pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
            panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gctrMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControlButton)).EndInit();
            panelControlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnBottom)).EndInit();
            pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnBasicCriteria)).EndInit();
            pnBasicCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gbSearchOptions)).EndInit();
            gbSearchOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dateEditSearchDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditSearchDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkedtMoreThanSixMonths.Properties)).EndInit();
            ResumeLayout(false);

        }
    }
}
