/*
 * Provides a search dialog over AR deposit documents that returns the keys of one or more chosen
 * deposits. A keyword search or an advanced criteria form builds a criteria object, and
 * BuildSQLColumns turns the grid's columns into a column list. SearchMaster passes both to the
 * deposit command, which fills one DataTable that stays bound to the grid. In multi-select mode a
 * boolean Delete column marks the chosen rows, and btnOK_Click collects their keys and numbers.
 * The three keyword check boxes are loaded from a user setting at construction and saved back in
 * Dispose.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.CommonAccounting;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
	public class FormARDepositSearch : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Runs the actual master search and supplies the decimal settings used for the group
        /// summary formats.
        /// </summary>
        private ARDepositCommand myARDepositCmd;
        /// <summary>
        /// Created once in the constructor and refilled in place by each search, so the grid
        /// binding and the Delete column survive between searches.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Stays null until OK succeeds. It then holds one key in single-select mode, or one key
        /// per ticked row in multi-select mode.
        /// </summary>
        private long[] mySelectedDocKeys;
        private string mySelectedDocNos;
        /// <summary>
        /// Re-entrancy guard shared by Search and SearchMaster, so that a second trigger during a
        /// running search is ignored.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Created on the first advanced search and reused afterwards, so advanced conditions carry
        /// over between openings of the advanced form.
        /// </summary>
        private AdvancedARDepositCriteria myCriteria;
        private bool myMultiSelect;

        public DataTable SearchDataTable
        {
            get { return mySearchDataTable; }
        }

        private CYDETOR.Data.DBSetting myDBSetting = null;

        public FormARDepositSearch(ARDepositCommand arDepositCmd, CYDETOR.Data.DBSetting dbSetting, string caption, bool multiSelect)
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = TelroNex.Application.Icon;
            myInSearch = false;
            mySearchDataTable = new DataTable();
            myARDepositCmd = arDepositCmd;
            myDBSetting = dbSetting;
            myMultiSelect = multiSelect;
            // Restores which fields the keyword applies to. When no saved setting exists, the
            // check boxes keep their designer defaults.
            ARDepositUICriteria setting = (ARDepositUICriteria)PersistenceUtil.LoadUserSetting("ARDepositCmd.setting");
            if (setting != null)
            {
                checkEditDescription.Checked = setting.Description;
                checkEditSINo.Checked = setting.DocNo;
                checkEditDocDate.Checked = setting.DocDate;
            }

            this.Tag = EnterKeyMessageFilter.NoFilter; //limit or prevent wrong use of Application.EnterKeyMessageFilter in this screen

            // Tells the search-result control that Delete is the column holding the row selection.
            ucSearchResult1.Initialize(this.gridViewARDeposit, "Delete");
            myARDepositGridControl.DataSource = mySearchDataTable;
            ucSearchResult1.ShowButtons = myMultiSelect;
            // A VisibleIndex of -1 hides the tick column in single-select mode. The next line also
            // keeps users from re-adding it through the customization form.
            gridViewARDeposit.Columns.ColumnByName("colDelete").VisibleIndex = myMultiSelect ? 0 : -1;
            if (!myMultiSelect)
                gridViewARDeposit.Columns.ColumnByName("colDelete").OptionsColumn.ShowInCustomizationForm = false;

            this.Text = caption;

            InitFormControls();

            // When the user changes the grid layout, ReloadAllColumns is called so the newly shown
            // columns are fetched from the database.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gridViewARDeposit, new EventHandler(ReloadAllColumns));
		}

        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }

        public string SelectedDocNos
        {
            get { return mySelectedDocNos; }
        }

        /// <summary>
        /// Registers the display format of each date, rate and amount field, then adds group-row
        /// summaries: a document count plus sums of the five amount columns, all formatted with the
        /// command's currency format.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("ForfeitedDate", "Date");
            formControlUtil.AddField("RefundDate", "Date");

            formControlUtil.AddField("ToDepositRate", "CurrencyRate");
            formControlUtil.AddField("ToHomeRate", "CurrencyRate");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("TransferedAmt", "Currency");
            formControlUtil.AddField("ForfeitedAmt", "Currency");
            formControlUtil.AddField("RefundAmt", "Currency");
            formControlUtil.AddField("Outstanding", "Currency");

            formControlUtil.AddField("LastModified", "Date");
            formControlUtil.AddField("CreatedTimeStamp", "Date");
            formControlUtil.InitControls(this);

            gridViewARDeposit.GroupSummary.Add(SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));
            gridViewARDeposit.GroupSummary.Add(SummaryItemType.Sum, "PaymentAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.Total, myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0)));
            gridViewARDeposit.GroupSummary.Add(SummaryItemType.Sum, "TransferedAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.TransferedAmt, myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0)));
            gridViewARDeposit.GroupSummary.Add(SummaryItemType.Sum, "ForfeitedAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.ForfeitedAmt, myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0)));
            gridViewARDeposit.GroupSummary.Add(SummaryItemType.Sum, "RefundAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.RefundAmt, myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0)));
            gridViewARDeposit.GroupSummary.Add(SummaryItemType.Sum, "Outstanding", null, Localizer.GetString(GridGroupSummaryItemStringId.Outstanding, myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0)));
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // In single-select mode the focused row is the selection. A handle below zero means no
            // data row is focused, for example an empty grid or a group row.
            if (!myMultiSelect)
            {
                if (this.gridViewARDeposit.FocusedRowHandle >= 0)
                {
                    DataRow row = gridViewARDeposit.GetDataRow(gridViewARDeposit.FocusedRowHandle);
                    mySelectedDocKeys = new long[1];
                    mySelectedDocKeys[0] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                }
                else
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_ARDepositNotSelected));
                    // Setting None cancels the OK result that the button would otherwise close the
                    // form with, so the dialog stays open.
                    this.DialogResult = DialogResult.None;
                    textEditKeyWord.Focus();
                }
                // Only SelectedDocKeys is filled in this branch.
                return;
            }

            // Commits a pending check-box edit into the table, so the Select below sees the latest
            // tick.
            GridViewUtils.UpdateData(gridViewARDeposit);
            // Relies on the Delete column that SearchMaster adds in multi-select mode.
            DataRow[] rows = mySearchDataTable.Select("Delete = True");
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_ARDepositNotSelected));
                this.DialogResult = DialogResult.None;
                return;
            }
            
            // Builds a quoted, comma-separated list. Rows with DocNo D1 and D2 give keys [k1, k2]
            // and the text 'D1', 'D2'.
            int i = 0;
            mySelectedDocKeys = new long[rows.Length];
            mySelectedDocNos = "";
            foreach (DataRow row in rows)
            {
                mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (mySelectedDocNos.Length != 0)
                    mySelectedDocNos += ", ";
                mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
            }
        }

        /// <summary>
        /// Removes the given keys from the current result table. Rows.Find looks up by the table's
        /// primary key, and keys that are not found are skipped.
        /// </summary>
        public void DeleteDocKeys(long[] docKeys)
        {
            foreach (long docKey in docKeys)
            {
                DataRow row = mySearchDataTable.Rows.Find(docKey);
                if (row != null)
                    row.Delete();
            }
        }
 
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills mySearchDataTable through the command. The grid is detached during the fill and
        /// reattached in finally, even when the fetch fails.
        /// </summary>
        private void SearchMaster(SearchCriteria criteria, string columnSQL)
        {
            if (myInSearch)
                return;

            myInSearch = true;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                GridViewUtils.UpdateData(gridViewARDeposit);
                myARDepositGridControl.DataSource = null;
                myARDepositCmd.SearchMaster(criteria, columnSQL, mySearchDataTable, "Delete");
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            finally
            {
                myARDepositGridControl.DataSource = mySearchDataTable;
                Cursor.Current = oldCursor;
                myInSearch = false;
            }
 
            // Adds the tick column only once and only for multi-select. Its default of false means
            // fetched rows start unticked, so OK's Select finds only rows the user ticked.
            if (myMultiSelect && mySearchDataTable.Columns.IndexOf("Delete") < 0)
            {
                DataColumn dataColumn = new DataColumn();
                dataColumn.DataType = typeof(bool);
                dataColumn.AllowDBNull = true;
                dataColumn.Caption = "Delete";
                dataColumn.ColumnName = "Delete";
                dataColumn.DefaultValue = false;
                mySearchDataTable.Columns.Add(dataColumn);
            }
        }

		/// <summary>
		/// Builds a simple criteria object from the keyword box. The same keyword is applied to
		/// each checked field, and because MatchAll is false a row may match any one of them.
		/// </summary>
		private void Search(bool allColumns)
		{
			if (myInSearch)
				return;

			ARDepositCriteria criteria = new ARDepositCriteria();
            criteria.MatchAll = false;
            // Passes the search-result control's keep-result choice on to the command.
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			if (checkEditDescription.Checked) 
				criteria.Description = textEditKeyWord.Text;
			if (checkEditSINo.Checked)
				criteria.DocNo = textEditKeyWord.Text;
            if (checkEditDocDate.Checked)
                criteria.DocDate = textEditKeyWord.Text;
            SearchMaster(criteria, BuildSQLColumns(allColumns));
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
            Search(false);
		}

		/// <summary>
		/// The advanced form edits myCriteria directly. KeepSearchResult is copied into it before
		/// the form opens and copied back only when the user confirms with OK.
		/// </summary>
		private void btnAdvSearch_Click(object sender, System.EventArgs e)
		{
            if (myCriteria == null)
                myCriteria = new AdvancedARDepositCriteria(myDBSetting);
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

			using (FormAdvancedSearch form = new FormAdvancedSearch(myCriteria, myDBSetting))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;                    
                    // Advanced searches fetch only the visible columns.
                    SearchMaster(myCriteria, BuildSQLColumns(false));
				}
			}
		}

		/// <summary>
		/// Resets the keyword and re-enables all three fields. No search is run.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
            textEditKeyWord.Text = string.Empty;
            checkEditDescription.Checked = true;
            checkEditSINo.Checked = true;
            checkEditDocDate.Checked = true;
		}

        /// <summary>
        /// A double-click acts like OK, including the single-select focus check and the
        /// multi-select tick check.
        /// </summary>
        private void gridViewARDeposit_DoubleClick(object sender, EventArgs e)
        {
            btnOK.PerformClick();
        }

        /// <summary>
        /// Always starts with A.DocKey, which OK reads from each row. It then appends every visible
        /// column, and when allColumns is true also every hidden column offered in the
        /// customization form. With visible DocNo and DebtorCode the result is "A.DocKey, A.DocNo,
        /// A.DebtorCode".
        /// </summary>
        private string BuildSQLColumns(bool allColumns)
        {
            string result = "A.DocKey";
            foreach (GridColumn column in this.gridViewARDeposit.Columns.View.Columns)
            {
                if (column.VisibleIndex > -1 || (allColumns && column.OptionsColumn.ShowInCustomizationForm))
                {
                    // Delete is skipped because it is a local column added by SearchMaster, not a
                    // field fetched by the query.
                    if (column.FieldName != null && column.FieldName.Length > 0 && column.FieldName != "Delete")
                        result += ", A." + column.FieldName;
                }
            }
            result = result.Trim();
            return result;
        }

        /// <summary>
        /// Layout callback: repeats the keyword search with all customizable columns, so columns
        /// the user adds are filled.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            Search(true);
        }

        /// <summary>
        /// An empty BeginUpdate/EndUpdate pair makes the grid refresh its display each time the
        /// form is activated.
        /// </summary>
        private void FormARDepositSearch_Activated(object sender, EventArgs e)
        {
            this.myARDepositGridControl.BeginUpdate();
            this.myARDepositGridControl.EndUpdate();
        }

        /// <summary>
        /// Display-only formatting for the Cancelled column: a stored "T" shows as Cancelled, and
        /// every other non-null value shows as blank. Null values are left unchanged.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
            {
                e.Value = "Cancelled";
            }
            else 
            {
                e.Value = "";
            }
        }

        private void gridViewARDeposit_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting);
        }

        /// <summary>
        /// Saves the three check states under the same key the constructor reads, so the next
        /// search form opens with the same fields selected.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ARDepositUICriteria setting = new ARDepositUICriteria();
            setting.Description = checkEditDescription.Checked;
            setting.DocNo = checkEditSINo.Checked;
            setting.DocDate = checkEditDocDate.Checked;
            PersistenceUtil.SaveUserSetting(setting, "ARDepositCmd.setting");

            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Designer-managed component container, released in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARDepositSearch));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkEditSINo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.myARDepositGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewARDeposit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepositPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDepositRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToHomeRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForfeitedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForfeitedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForfeitedAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsSecurityDeposit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditDelete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSINo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myARDepositGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewARDeposit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnAdvSearch);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.sbtnClear);
            this.panel1.Controls.Add(this.sbtnSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.labelKeyWord);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnAdvSearch
            // 
            resources.ApplyResources(this.btnAdvSearch, "btnAdvSearch");
            this.btnAdvSearch.Name = "btnAdvSearch";
            this.btnAdvSearch.Click += new System.EventHandler(this.btnAdvSearch_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkEditSINo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkEditSINo
            // 
            resources.ApplyResources(this.checkEditSINo, "checkEditSINo");
            this.checkEditSINo.Name = "checkEditSINo";
            this.checkEditSINo.Properties.Caption = resources.GetString("checkEditSINo.Properties.Caption");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            // 
            // checkEditDocDate
            // 
            resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
            // 
            // sbtnClear
            // 
            resources.ApplyResources(this.sbtnClear, "sbtnClear");
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // sbtnSearch
            // 
            resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // textEditKeyWord
            // 
            resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
            this.textEditKeyWord.Name = "textEditKeyWord";
            // 
            // labelKeyWord
            // 
            resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.Name = "labelKeyWord";
            // 
            // myARDepositGridControl
            // 
            resources.ApplyResources(this.myARDepositGridControl, "myARDepositGridControl");
            this.myARDepositGridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.myARDepositGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myARDepositGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.myARDepositGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myARDepositGridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.myARDepositGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myARDepositGridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.myARDepositGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myARDepositGridControl.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.myARDepositGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myARDepositGridControl.MainView = this.gridViewARDeposit;
            this.myARDepositGridControl.Name = "myARDepositGridControl";
            this.myARDepositGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditDelete,
            this.repositoryItemTextEdit1});
            this.myARDepositGridControl.UseEmbeddedNavigator = true;
            this.myARDepositGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewARDeposit});
            // 
            // gridViewARDeposit
            // 
            this.gridViewARDeposit.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDelete,
            this.colDocNo,
            this.colDebtorCode,
            this.colDebtorName,
            this.colInvAddr1,
            this.colInvAddr2,
            this.colInvAddr3,
            this.colInvAddr4,
            this.colPhone1,
            this.colFax1,
            this.colAttention,
            this.colDocDate,
            this.colDescription,
            this.colProjNo,
            this.colDeptNo,
            this.colDepositPaymentMethod,
            this.colCurrencyCode,
            this.colToDepositRate,
            this.colToHomeRate,
            this.colPaymentAmt,
            this.colTransferedAmt,
            this.colForfeitedDate,
            this.colForfeitedAmt,
            this.colForfeitedAccNo,
            this.colRefundDate,
            this.colRefundDocNo,
            this.colRefundName,
            this.colRefundAmt,
            this.colCancelled,
            this.colOutstanding,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colIsSecurityDeposit});
            this.gridViewARDeposit.GridControl = this.myARDepositGridControl;
            resources.ApplyResources(this.gridViewARDeposit, "gridViewARDeposit");
            this.gridViewARDeposit.Name = "gridViewARDeposit";
            this.gridViewARDeposit.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewARDeposit.OptionsView.ShowFooter = true;
            this.gridViewARDeposit.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewARDeposit_CustomDrawGroupPanel);
            this.gridViewARDeposit.DoubleClick += new System.EventHandler(this.gridViewARDeposit_DoubleClick);
            // 
            // colDelete
            // 
            this.colDelete.FieldName = "Delete";
            this.colDelete.Name = "colDelete";
            resources.ApplyResources(this.colDelete, "colDelete");
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorName
            // 
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            this.colDebtorName.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr1
            // 
            resources.ApplyResources(this.colInvAddr1, "colInvAddr1");
            this.colInvAddr1.FieldName = "InvAddr1";
            this.colInvAddr1.Name = "colInvAddr1";
            this.colInvAddr1.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr2
            // 
            resources.ApplyResources(this.colInvAddr2, "colInvAddr2");
            this.colInvAddr2.FieldName = "InvAddr2";
            this.colInvAddr2.Name = "colInvAddr2";
            this.colInvAddr2.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr3
            // 
            resources.ApplyResources(this.colInvAddr3, "colInvAddr3");
            this.colInvAddr3.FieldName = "InvAddr3";
            this.colInvAddr3.Name = "colInvAddr3";
            this.colInvAddr3.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr4
            // 
            resources.ApplyResources(this.colInvAddr4, "colInvAddr4");
            this.colInvAddr4.FieldName = "InvAddr4";
            this.colInvAddr4.Name = "colInvAddr4";
            this.colInvAddr4.OptionsColumn.AllowEdit = false;
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            this.colPhone1.OptionsColumn.AllowEdit = false;
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            this.colFax1.OptionsColumn.AllowEdit = false;
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            this.colAttention.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colDepositPaymentMethod
            // 
            resources.ApplyResources(this.colDepositPaymentMethod, "colDepositPaymentMethod");
            this.colDepositPaymentMethod.FieldName = "DepositPaymentMethod";
            this.colDepositPaymentMethod.Name = "colDepositPaymentMethod";
            this.colDepositPaymentMethod.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colToDepositRate
            // 
            resources.ApplyResources(this.colToDepositRate, "colToDepositRate");
            this.colToDepositRate.FieldName = "ToDepositRate";
            this.colToDepositRate.Name = "colToDepositRate";
            this.colToDepositRate.OptionsColumn.AllowEdit = false;
            // 
            // colToHomeRate
            // 
            resources.ApplyResources(this.colToHomeRate, "colToHomeRate");
            this.colToHomeRate.FieldName = "ToHomeRate";
            this.colToHomeRate.Name = "colToHomeRate";
            this.colToHomeRate.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            this.colPaymentAmt.OptionsColumn.AllowEdit = false;
            this.colPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPaymentAmt.Summary"))))});
            // 
            // colTransferedAmt
            // 
            resources.ApplyResources(this.colTransferedAmt, "colTransferedAmt");
            this.colTransferedAmt.FieldName = "TransferedAmt";
            this.colTransferedAmt.Name = "colTransferedAmt";
            this.colTransferedAmt.OptionsColumn.AllowEdit = false;
            // 
            // colForfeitedDate
            // 
            resources.ApplyResources(this.colForfeitedDate, "colForfeitedDate");
            this.colForfeitedDate.FieldName = "ForfeitedDate";
            this.colForfeitedDate.Name = "colForfeitedDate";
            this.colForfeitedDate.OptionsColumn.AllowEdit = false;
            // 
            // colForfeitedAmt
            // 
            resources.ApplyResources(this.colForfeitedAmt, "colForfeitedAmt");
            this.colForfeitedAmt.FieldName = "ForfeitedAmt";
            this.colForfeitedAmt.Name = "colForfeitedAmt";
            this.colForfeitedAmt.OptionsColumn.AllowEdit = false;
            // 
            // colForfeitedAccNo
            // 
            resources.ApplyResources(this.colForfeitedAccNo, "colForfeitedAccNo");
            this.colForfeitedAccNo.FieldName = "ForfeitedAccNo";
            this.colForfeitedAccNo.Name = "colForfeitedAccNo";
            this.colForfeitedAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colRefundDate
            // 
            resources.ApplyResources(this.colRefundDate, "colRefundDate");
            this.colRefundDate.FieldName = "RefundDate";
            this.colRefundDate.Name = "colRefundDate";
            this.colRefundDate.OptionsColumn.AllowEdit = false;
            // 
            // colRefundDocNo
            // 
            resources.ApplyResources(this.colRefundDocNo, "colRefundDocNo");
            this.colRefundDocNo.FieldName = "RefundDocNo";
            this.colRefundDocNo.Name = "colRefundDocNo";
            this.colRefundDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colRefundName
            // 
            resources.ApplyResources(this.colRefundName, "colRefundName");
            this.colRefundName.FieldName = "RefundName";
            this.colRefundName.Name = "colRefundName";
            this.colRefundName.OptionsColumn.AllowEdit = false;
            // 
            // colRefundAmt
            // 
            resources.ApplyResources(this.colRefundAmt, "colRefundAmt");
            this.colRefundAmt.FieldName = "RefundAmt";
            this.colRefundAmt.Name = "colRefundAmt";
            this.colRefundAmt.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit1;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_FormatEditValue);
            // 
            // colOutstanding
            // 
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            this.colOutstanding.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOutstanding.Summary"))))});
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            // 
            // colIsSecurityDeposit
            // 
            resources.ApplyResources(this.colIsSecurityDeposit, "colIsSecurityDeposit");
            this.colIsSecurityDeposit.FieldName = "IsSecurityDeposit";
            this.colIsSecurityDeposit.Name = "colIsSecurityDeposit";
            this.colIsSecurityDeposit.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEditDelete
            // 
            resources.ApplyResources(this.repositoryItemCheckEditDelete, "repositoryItemCheckEditDelete");
            this.repositoryItemCheckEditDelete.Name = "repositoryItemCheckEditDelete";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            // FormARDepositSearch
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.myARDepositGridControl);
            this.Controls.Add(this.ucSearchResult1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "FormARDepositSearch";
            this.Activated += new System.EventHandler(this.FormARDepositSearch_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSINo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myARDepositGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewARDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion



        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        /// <summary>
        /// Its field is the local Delete flag, and it is hidden in single-select mode.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colDelete;
        private DevExpress.XtraGrid.Columns.GridColumn colDepositPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colForfeitedAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colForfeitedAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colForfeitedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundName;
        private DevExpress.XtraGrid.Columns.GridColumn colToDepositRate;
        private DevExpress.XtraGrid.Columns.GridColumn colToHomeRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferedAmt;
        /// <summary>
        /// Bound to mySearchDataTable, except while SearchMaster is filling it.
        /// </summary>
        private DevExpress.XtraGrid.GridControl myARDepositGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewARDeposit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDelete;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Controls whether the keyword is applied to DocNo.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditSINo;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        /// <summary>
        /// Keyword text shared by the Description, DocNo and DocDate criteria. The form's accept
        /// button is Search, so pressing Enter here runs a search.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private System.Windows.Forms.Label labelKeyWord;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// Its designer DialogResult is OK. btnOK_Click resets it to None whenever there is no
        /// valid selection.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSecurityDeposit;
        /// <summary>
        /// Supplies the keep-result flag for both search paths, and shows its buttons only in
        /// multi-select mode.
        /// </summary>
        private FilterUI.UCSearchResult ucSearchResult1;
	}
}
