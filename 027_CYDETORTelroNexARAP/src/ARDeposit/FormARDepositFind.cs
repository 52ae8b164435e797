/*
 * Lets the user find AR deposit documents by keyword or by advanced criteria, tick rows in a grid,
 * and open, edit or delete them through the supplied ARDepositCommand. Both search paths end in
 * SearchMaster, which has the command refill the shared mySearchDataTable with the columns that
 * BuildSQLColumns lists, then adds a boolean Tick column if the table lacks one. The View, Edit
 * and Delete buttons check access rights and then call CheckSelection, which turns the ticked rows
 * into mySelectedDocKeys and mySelectedDocNos; every later step and the public properties read
 * those two fields. The three keyword checkbox choices are loaded from a per-user setting file in
 * the constructor and written back in Dispose.
 */
namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.CommonAccounting;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.XtraUtils;
    using DevExpress.Data;
    using DevExpress.LookAndFeel;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

    /// <summary>
    /// Search dialog for AR deposits; it keeps one DataTable for its whole life and rebinds the
    /// grid to it after each search.
    /// </summary>
    public class FormARDepositFind : XtraForm
    {
        /// <summary>
        /// Supplies the database setting, access rights, decimal formats and the search, view, edit
        /// and delete operations.
        /// </summary>
        private ARDepositCommand myARDepositCmd;
        private UCSearchResult ucSearchResult1;
        private CheckEdit checkEditDescription;
        private CheckEdit checkEditDocDate;
        private CheckEdit checkEditDocNo;
        private GroupControl groupBox1;
        private IContainer components;
        private PanelControl panel1;
        private PanelControl panel3;
        private RepositoryItemCheckEdit repositoryItemCheckEditDelete;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private SimpleButton btnAdvSearch;
        private SimpleButton sbtnClear;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnSearch;
        private SimpleButton sbtnView;
        private TextEdit textEditKeyWord;
        private GridColumn colAttention;
        private GridColumn colCancelled;
        private GridColumn colCreatedTimeStamp;
        private GridColumn colCreatedUserID;
        private GridColumn colCurrencyCode;
        private GridColumn colDebtorCode;
        private GridColumn colDebtorName;
        private GridColumn colDepositPaymentMethod;
        private GridColumn colDeptNo;
        private GridColumn colDescription;
        private GridColumn colDocDate;
        private GridColumn colDocNo;
        private GridColumn colFax1;
        private GridColumn colForfeitedAccNo;
        private GridColumn colForfeitedAmt;
        private GridColumn colForfeitedDate;
        private GridColumn colInvAddr1;
        private GridColumn colInvAddr2;
        private GridColumn colInvAddr3;
        private GridColumn colInvAddr4;
        private GridColumn colLastModified;
        private GridColumn colLastModifiedUserID;
        private GridColumn colOutstanding;
        private GridColumn colPaymentAmt;
        private GridColumn colPhone1;
        private GridColumn colProjNo;
        private GridColumn colRefundAmt;
        private GridColumn colRefundDate;
        private GridColumn colRefundDocNo;
        private GridColumn colRefundName;
        private GridColumn colTick;
        private GridColumn colToDepositRate;
        private GridColumn colToHomeRate;
        private GridColumn colTransferedAmt;
        private GridControl gridControlMain;
        private GridView gridViewMain;
        private Label labelKeyWord;
        /// <summary>
        /// Created on the first advanced search and then reused, so the advanced dialog reopens
        /// with the criteria last entered.
        /// </summary>
        private AdvancedARDepositCriteria myCriteria;
        private DBSetting myDBSetting;
        private GridColumn colIsSecurityDeposit;
        /// <summary>
        /// Re-entrancy guard: true while SearchMaster is running, so a second search request during
        /// a search is ignored.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Grid data source, filled in place by the command; it gains a boolean Tick column that
        /// marks the rows chosen for an action.
        /// </summary>
        private DataTable mySearchDataTable;
        /// <summary>
        /// Null until CheckSelection first succeeds; afterwards it holds the DocKey of each ticked
        /// row, in table order.
        /// </summary>
        private long[] mySelectedDocKeys;
        /// <summary>
        /// Quoted, comma-separated DocNo list for confirmation messages, built alongside
        /// mySelectedDocKeys.
        /// </summary>
        private string mySelectedDocNos;

        public FormARDepositFind(ARDepositCommand ARDepositCmd)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            base.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myInSearch = false;
            this.mySearchDataTable = new DataTable();
            this.myARDepositCmd = ARDepositCmd;
            this.myDBSetting = this.myARDepositCmd.DBSetting;
            // Restores the checkbox choices from the last session; when no setting is stored, or
            // it is not an ARDepositFindCriteria, the designer defaults stay.
            ARDepositFindCriteria objectForSave = PersistenceUtil.LoadUserSetting("ARDepositFind.setting") as ARDepositFindCriteria;
            if (objectForSave != null)
            {
                this.checkEditDescription.Checked = objectForSave.Description;
                this.checkEditDocNo.Checked = objectForSave.DocNo;
                this.checkEditDocDate.Checked = objectForSave.DocDate;
            }
            base.Tag = EnterKeyMessageFilter.NoFilter;
            // Hands the grid and its Tick field to the search result control, which works on the
            // ticked rows.
            this.ucSearchResult1.Initialize(this.gridViewMain, "Tick");
            // The grid is bound to the still-empty table here; SearchMaster later fills that same
            // instance.
            this.gridControlMain.DataSource = this.mySearchDataTable;
            this.ucSearchResult1.ShowButtons = true;
            this.InitFormControls();
            // The layout customizer gets ReloadAllColumns as its callback, so a layout change
            // re-runs the keyword search with every column the user could show.
            new CustomizeGridLayout(this.myDBSetting, base.Name, this.gridViewMain, new EventHandler(this.ReloadAllColumns));
        }

        protected override void Dispose(bool disposing)
        {
            // Runs on every Dispose call, whatever the value of disposing, and saves under the
            // same file name that the constructor reads.
            ARDepositFindCriteria objectForSave = new ARDepositFindCriteria();
            objectForSave.Description = this.checkEditDescription.Checked;
            objectForSave.DocNo = this.checkEditDocNo.Checked;
            objectForSave.DocDate = this.checkEditDocDate.Checked;
            PersistenceUtil.SaveUserSetting(objectForSave, "ARDepositFind.setting");
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Collects the ticked rows into the selection fields. It returns false and sets
        /// DialogResult to None when nothing is ticked, so a button that carries a DialogResult
        /// does not close the form.
        /// </summary>
        private bool CheckSelection()
        {
            // Pushes a pending cell edit into the table first; without it a tick just clicked
            // would not yet be seen by Select.
            GridViewUtils.UpdateData(this.gridViewMain);
            // The filter matches only rows whose Tick is true; rows with a null Tick are left out.
            DataRow[] rowArray = this.mySearchDataTable.Select("Tick = True");
            if (rowArray.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_ARDepositNotSelected));
                base.DialogResult = DialogResult.None;
                return false;
            }
            int index = 0;
            this.mySelectedDocKeys = new long[rowArray.Length];
            // Example: ticked rows with DocNo DP-001 and DP-002 give 'DP-001', 'DP-002'.
            this.mySelectedDocNos = "";
            foreach (DataRow row in rowArray)
            {
                this.mySelectedDocKeys[index++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                if (this.mySelectedDocNos.Length != 0)
                {
                    this.mySelectedDocNos = this.mySelectedDocNos + ", ";
                }
                this.mySelectedDocNos = this.mySelectedDocNos + "'" + row["DocNo"].ToString() + "'";
            }
            return true;
        }

        /// <summary>
        /// Opens the advanced search dialog with the shared criteria and searches only when the
        /// dialog returns OK, using the currently visible columns.
        /// </summary>
        private void btnAdvSearch_Click(object sender, EventArgs e)
        {
            if (this.myCriteria == null)
            {
                this.myCriteria = new AdvancedARDepositCriteria(this.myDBSetting);
            }
            // The keep-result flag is copied both ways so the dialog and the result control stay
            // in step.
            this.myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch search = new FormAdvancedSearch(this.myCriteria, this.myDBSetting))
            {
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    this.ucSearchResult1.KeepSearchResult = this.myCriteria.KeepSearchResult;
                    this.SearchMaster(this.myCriteria, this.BuildSQLColumns(false));
                }
            }
        }

        /// <summary>
        /// Builds the select list for the search, always starting with A.DocKey, which
        /// CheckSelection and Delete need even when no DocKey column is shown. Example: visible
        /// Tick, DocNo and DebtorName give "A.DocKey, A.DocNo, A.DebtorName", because Tick is not a
        /// database column.
        /// </summary>
        private string BuildSQLColumns(bool allColumns)
        {
            string str = "A.DocKey";
            foreach (GridColumn column in this.gridViewMain.Columns.View.Columns)
            {
                // A column is included when it is visible, or, when allColumns is true, when it is
                // hidden but offered in the customization form, so that showing it later needs no
                // new query.
                if ((column.VisibleIndex > -1) || (allColumns && column.OptionsColumn.ShowInCustomizationForm))
                {
                    string fieldName = column.FieldName;
                    if ((((fieldName != null) && (fieldName.Length != 0)) && !(fieldName == "Tick")) && (column.FieldName != ""))
                    {
                        str = str + ", A." + column.FieldName;
                    }
                }
            }
            return str.Trim();
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            this.Search(true);
        }

        /// <summary>
        /// Deletes each key through the command and removes its row from the table. It returns true
        /// only when the whole loop finishes; after an exception, keys before the failing one have
        /// already been passed to the command's Delete.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool flag = false;
            try
            {
                foreach (long num in docKeyList)
                {
                    this.myARDepositCmd.Delete(num);
                    // Find looks the row up by the table's primary key; a key with no matching row
                    // is skipped.
                    DataRow row = this.mySearchDataTable.Rows.Find(num);
                    if (row != null)
                    {
                        // Marks the row as deleted, so the grid stops showing it.
                        row.Delete();
                    }
                }
                flag = true;
                // The success message reports the number of keys requested.
                object[] objArray1 = new object[] { docKeyList.Length.ToString() };
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TotalRecordSuccessfullyDeleted, objArray1));
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_OperationAbortedCauseRecordDeleted));
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
            return flag;
        }

        /// <summary>
        /// Opens an entry form for each key in turn. A missing record only shows a message and
        /// leaves the result true; any AppException makes the result false, while the remaining
        /// keys are still tried.
        /// </summary>
        private bool Edit(long[] docKeyList)
        {
            bool flag = true;
            foreach (long num in docKeyList)
            {
                try
                {
                    ARDeposit entity = this.myARDepositCmd.Edit(num);
                    if (entity == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                    }
                    else
                    {
                        FormARDepositCmd.StartEntryForm(entity, this.myDBSetting);
                    }
                }
                catch (AppException exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Keyboard shortcuts; they reach this handler before the focused control because the
        /// designer sets KeyPreview. F2 edits, F12 views, Delete deletes and F3 jumps to the
        /// keyword box.
        /// </summary>
        private void FormARDepositFind_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                // A disabled button is not clicked, but the key is still marked handled.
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
            else
            {
                if (e.KeyCode == Keys.Delete)
                {
                    // Walks up the parent chain from the focused control. If the keyword box is
                    // found, Delete is left to the text box to erase text instead of deleting
                    // documents.
                    Control activeControl = base.ActiveControl;
                    while ((activeControl != null) && (activeControl != this.textEditKeyWord))
                    {
                        activeControl = activeControl.Parent;
                    }
                    if (activeControl == null)
                    {
                        if (this.sbtnDelete.Enabled)
                        {
                            this.sbtnDelete.PerformClick();
                        }
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.F3)
                {
                    this.textEditKeyWord.SelectAll();
                    this.textEditKeyWord.Focus();
                    e.Handled = true;
                }
            }
        }

        private void FormARDepositSearch_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With more than one row selected, every selected row is ticked. Ticks are never cleared
        /// here, and a single-row selection changes nothing.
        /// </summary>
        private void gridViewARDeposit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GridView view = (GridView)sender;
            int[] selectedRows = view.GetSelectedRows();
            if ((selectedRows != null) && (selectedRows.Length > 1))
            {
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    DataRow dataRow = view.GetDataRow(selectedRows[i]);
                    if (dataRow != null)
                        dataRow["Tick"] = true;
                }
            }
        }

        private void gridViewMain_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting);
        }

        /// <summary>
        /// Registers display formats for the date, rate and currency columns, then adds group
        /// summaries: a count of DocNo and sums of the five amount columns, formatted with the
        /// command's currency format.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(this.myDBSetting);
            util.AddField("DocDate", "Date");
            util.AddField("ForfeitedDate", "Date");
            util.AddField("RefundDate", "Date");
            util.AddField("ToDepositRate", "CurrencyRate");
            util.AddField("ToHomeRate", "CurrencyRate");
            util.AddField("PaymentAmt", "Currency");
            util.AddField("TransferedAmt", "Currency");
            util.AddField("ForfeitedAmt", "Currency");
            util.AddField("RefundAmt", "Currency");
            util.AddField("Outstanding", "Currency");
            util.AddField("LastModified", "Date");
            util.AddField("CreatedTimeStamp", "Date");
            util.InitControls(this);
            this.gridViewMain.GroupSummary.Add(SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.Count, new object[] { "{0}" }));
            this.gridViewMain.GroupSummary.Add(SummaryItemType.Sum, "PaymentAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.PaymentAmt, new object[] { this.myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0) }));
            this.gridViewMain.GroupSummary.Add(SummaryItemType.Sum, "TransferedAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.TransferedAmt, new object[] { this.myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0) }));
            this.gridViewMain.GroupSummary.Add(SummaryItemType.Sum, "ForfeitedAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.ForfeitedAmt, new object[] { this.myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0) }));
            this.gridViewMain.GroupSummary.Add(SummaryItemType.Sum, "RefundAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.RefundAmt, new object[] { this.myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0) }));
            this.gridViewMain.GroupSummary.Add(SummaryItemType.Sum, "Outstanding", null, Localizer.GetString(GridGroupSummaryItemStringId.Outstanding, new object[] { this.myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0) }));
        }

        /// <summary>
        /// Designer layout. Search is the form's AcceptButton and Close is its CancelButton, and
        /// KeyPreview is set so the form's KeyUp handler receives keys first.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormARDepositFind));
            this.panel1 = new PanelControl();
            this.groupBox1 = new GroupControl();
            this.checkEditDocNo = new CheckEdit();
            this.checkEditDescription = new CheckEdit();
            this.checkEditDocDate = new CheckEdit();
            this.btnAdvSearch = new SimpleButton();
            this.sbtnClear = new SimpleButton();
            this.sbtnSearch = new SimpleButton();
            this.textEditKeyWord = new TextEdit();
            this.labelKeyWord = new Label();
            this.panel3 = new PanelControl();
            this.sbtnView = new SimpleButton();
            this.sbtnEdit = new SimpleButton();
            this.sbtnClose = new SimpleButton();
            this.sbtnDelete = new SimpleButton();
            this.ucSearchResult1 = new UCSearchResult();
            this.gridControlMain = new GridControl();
            this.gridViewMain = new GridView();
            this.colTick = new GridColumn();
            this.colDocNo = new GridColumn();
            this.colDebtorCode = new GridColumn();
            this.colDebtorName = new GridColumn();
            this.colInvAddr1 = new GridColumn();
            this.colInvAddr2 = new GridColumn();
            this.colInvAddr3 = new GridColumn();
            this.colInvAddr4 = new GridColumn();
            this.colPhone1 = new GridColumn();
            this.colFax1 = new GridColumn();
            this.colAttention = new GridColumn();
            this.colDocDate = new GridColumn();
            this.colDescription = new GridColumn();
            this.colProjNo = new GridColumn();
            this.colDeptNo = new GridColumn();
            this.colDepositPaymentMethod = new GridColumn();
            this.colCurrencyCode = new GridColumn();
            this.colToDepositRate = new GridColumn();
            this.colToHomeRate = new GridColumn();
            this.colPaymentAmt = new GridColumn();
            this.colTransferedAmt = new GridColumn();
            this.colForfeitedDate = new GridColumn();
            this.colForfeitedAmt = new GridColumn();
            this.colForfeitedAccNo = new GridColumn();
            this.colRefundDate = new GridColumn();
            this.colRefundDocNo = new GridColumn();
            this.colRefundName = new GridColumn();
            this.colRefundAmt = new GridColumn();
            this.colCancelled = new GridColumn();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.colOutstanding = new GridColumn();
            this.colLastModified = new GridColumn();
            this.colLastModifiedUserID = new GridColumn();
            this.colCreatedTimeStamp = new GridColumn();
            this.colCreatedUserID = new GridColumn();
            this.colIsSecurityDeposit = new GridColumn();
            this.repositoryItemCheckEditDelete = new RepositoryItemCheckEdit();
            this.panel1.BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.BeginInit();
            this.groupBox1.SuspendLayout();
            this.checkEditDocNo.Properties.BeginInit();
            this.checkEditDescription.Properties.BeginInit();
            this.checkEditDocDate.Properties.BeginInit();
            this.textEditKeyWord.Properties.BeginInit();
            this.panel3.BeginInit();
            this.panel3.SuspendLayout();
            this.gridControlMain.BeginInit();
            this.gridViewMain.BeginInit();
            this.repositoryItemTextEdit1.BeginInit();
            this.repositoryItemCheckEditDelete.BeginInit();
            base.SuspendLayout();
            this.panel1.BorderStyle = BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btnAdvSearch);
            this.panel1.Controls.Add(this.sbtnClear);
            this.panel1.Controls.Add(this.sbtnSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.labelKeyWord);
            manager.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.groupBox1.Controls.Add(this.checkEditDocNo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            manager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            manager.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
            this.checkEditDocNo.Name = "checkEditDocNo";
            this.checkEditDocNo.Properties.Caption = manager.GetString("checkEditDocNo.Properties.Caption");
            manager.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.Caption = manager.GetString("checkEditDescription.Properties.Caption");
            manager.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.Caption = manager.GetString("checkEditDocDate.Properties.Caption");
            manager.ApplyResources(this.btnAdvSearch, "btnAdvSearch");
            this.btnAdvSearch.Name = "btnAdvSearch";
            this.btnAdvSearch.Click += new EventHandler(this.btnAdvSearch_Click);
            manager.ApplyResources(this.sbtnClear, "sbtnClear");
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new EventHandler(this.sbtnClear_Click);
            manager.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new EventHandler(this.sbtnSearch_Click);
            manager.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
            this.textEditKeyWord.Name = "textEditKeyWord";
            manager.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.Name = "labelKeyWord";
            this.panel3.BorderStyle = BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.sbtnView);
            this.panel3.Controls.Add(this.sbtnEdit);
            this.panel3.Controls.Add(this.sbtnClose);
            this.panel3.Controls.Add(this.sbtnDelete);
            manager.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            manager.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new EventHandler(this.sbtnView_Click);
            manager.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new EventHandler(this.sbtnEdit_Click);
            manager.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new EventHandler(this.sbtnClose_Click);
            manager.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = (Color)manager.GetObject("sbtnDelete.Appearance.ForeColor");
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new EventHandler(this.sbtnDelete_Click);
            this.ucSearchResult1.Appearance.BackColor = (Color)manager.GetObject("ucSearchResult1.Appearance.BackColor");
            this.ucSearchResult1.Appearance.BackColor2 = (Color)manager.GetObject("ucSearchResult1.Appearance.BackColor2");
            this.ucSearchResult1.Appearance.GradientMode = (LinearGradientMode)manager.GetObject("ucSearchResult1.Appearance.GradientMode");
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            manager.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            manager.ApplyResources(this.gridControlMain, "gridControlMain");
            this.gridControlMain.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControlMain.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlMain.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlMain.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlMain.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControlMain.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlMain.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControlMain.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlMain.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControlMain.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlMain.MainView = this.gridViewMain;
            this.gridControlMain.Name = "gridControlMain";
            this.gridControlMain.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemCheckEditDelete, this.repositoryItemTextEdit1 });
            this.gridControlMain.UseEmbeddedNavigator = true;
            this.gridControlMain.ViewCollection.AddRange(new BaseView[] { this.gridViewMain });
            this.gridViewMain.Columns.AddRange(new GridColumn[] { 
                this.colTick, this.colDocNo, this.colDebtorCode, this.colDebtorName, this.colInvAddr1, this.colInvAddr2, this.colInvAddr3, this.colInvAddr4, this.colPhone1, this.colFax1, 
                this.colAttention, this.colDocDate, this.colDescription, this.colProjNo, this.colDeptNo, this.colDepositPaymentMethod, this.colCurrencyCode, this.colToDepositRate, this.colToHomeRate, this.colPaymentAmt, 
                this.colTransferedAmt, this.colForfeitedDate, this.colForfeitedAmt, this.colForfeitedAccNo, this.colRefundDate, this.colRefundDocNo, this.colRefundName, this.colRefundAmt, this.colCancelled, this.colOutstanding, 
                this.colLastModified, this.colLastModifiedUserID, this.colCreatedTimeStamp, this.colCreatedUserID, this.colIsSecurityDeposit
             });
            this.gridViewMain.GridControl = this.gridControlMain;
            manager.ApplyResources(this.gridViewMain, "gridViewMain");
            this.gridViewMain.Name = "gridViewMain";
            this.gridViewMain.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewMain.OptionsSelection.InvertSelection = true;
            this.gridViewMain.OptionsView.ShowFooter = true;
            this.gridViewMain.CustomDrawGroupPanel += new CustomDrawEventHandler(this.gridViewMain_CustomDrawGroupPanel);
            this.gridViewMain.SelectionChanged += new SelectionChangedEventHandler(this.gridViewARDeposit_SelectionChanged);
            manager.ApplyResources(this.colTick, "colTick");
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            manager.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            this.colDebtorName.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colInvAddr1, "colInvAddr1");
            this.colInvAddr1.FieldName = "InvAddr1";
            this.colInvAddr1.Name = "colInvAddr1";
            this.colInvAddr1.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colInvAddr2, "colInvAddr2");
            this.colInvAddr2.FieldName = "InvAddr2";
            this.colInvAddr2.Name = "colInvAddr2";
            this.colInvAddr2.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colInvAddr3, "colInvAddr3");
            this.colInvAddr3.FieldName = "InvAddr3";
            this.colInvAddr3.Name = "colInvAddr3";
            this.colInvAddr3.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colInvAddr4, "colInvAddr4");
            this.colInvAddr4.FieldName = "InvAddr4";
            this.colInvAddr4.Name = "colInvAddr4";
            this.colInvAddr4.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            this.colPhone1.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            this.colFax1.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            this.colAttention.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colDepositPaymentMethod, "colDepositPaymentMethod");
            this.colDepositPaymentMethod.FieldName = "DepositPaymentMethod";
            this.colDepositPaymentMethod.Name = "colDepositPaymentMethod";
            this.colDepositPaymentMethod.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colToDepositRate, "colToDepositRate");
            this.colToDepositRate.FieldName = "ToDepositRate";
            this.colToDepositRate.Name = "colToDepositRate";
            this.colToDepositRate.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colToHomeRate, "colToHomeRate");
            this.colToHomeRate.FieldName = "ToHomeRate";
            this.colToHomeRate.Name = "colToHomeRate";
            this.colToHomeRate.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            this.colPaymentAmt.OptionsColumn.AllowEdit = false;
            this.colPaymentAmt.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem((SummaryItemType)manager.GetObject("colPaymentAmt.Summary")) });
            manager.ApplyResources(this.colTransferedAmt, "colTransferedAmt");
            this.colTransferedAmt.FieldName = "TransferedAmt";
            this.colTransferedAmt.Name = "colTransferedAmt";
            this.colTransferedAmt.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colForfeitedDate, "colForfeitedDate");
            this.colForfeitedDate.FieldName = "ForfeitedDate";
            this.colForfeitedDate.Name = "colForfeitedDate";
            this.colForfeitedDate.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colForfeitedAmt, "colForfeitedAmt");
            this.colForfeitedAmt.FieldName = "ForfeitedAmt";
            this.colForfeitedAmt.Name = "colForfeitedAmt";
            this.colForfeitedAmt.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colForfeitedAccNo, "colForfeitedAccNo");
            this.colForfeitedAccNo.FieldName = "ForfeitedAccNo";
            this.colForfeitedAccNo.Name = "colForfeitedAccNo";
            this.colForfeitedAccNo.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colRefundDate, "colRefundDate");
            this.colRefundDate.FieldName = "RefundDate";
            this.colRefundDate.Name = "colRefundDate";
            this.colRefundDate.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colRefundDocNo, "colRefundDocNo");
            this.colRefundDocNo.FieldName = "RefundDocNo";
            this.colRefundDocNo.Name = "colRefundDocNo";
            this.colRefundDocNo.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colRefundName, "colRefundName");
            this.colRefundName.FieldName = "RefundName";
            this.colRefundName.Name = "colRefundName";
            this.colRefundName.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colRefundAmt, "colRefundAmt");
            this.colRefundAmt.FieldName = "RefundAmt";
            this.colRefundAmt.Name = "colRefundAmt";
            this.colRefundAmt.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit1;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            manager.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            this.colOutstanding.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem((SummaryItemType)manager.GetObject("colOutstanding.Summary")) });
            manager.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            manager.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            manager.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            manager.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            manager.ApplyResources(this.colIsSecurityDeposit, "colIsSecurityDeposit");
            this.colIsSecurityDeposit.FieldName = "IsSecurityDeposit";
            this.colIsSecurityDeposit.Name = "colIsSecurityDeposit";
            this.colIsSecurityDeposit.OptionsColumn.AllowEdit = false;
            manager.ApplyResources(this.repositoryItemCheckEditDelete, "repositoryItemCheckEditDelete");
            this.repositoryItemCheckEditDelete.Name = "repositoryItemCheckEditDelete";
            base.AcceptButton = this.sbtnSearch;
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.CancelButton = this.sbtnClose;
            base.Controls.Add(this.gridControlMain);
            base.Controls.Add(this.ucSearchResult1);
            base.Controls.Add(this.panel3);
            base.Controls.Add(this.panel1);
            base.KeyPreview = true;
            base.Name = "FormARDepositFind";
            base.ShowInTaskbar = false;
            this.Activated += new EventHandler(this.FormARDepositSearch_Activated);
            this.KeyUp += new KeyEventHandler(this.FormARDepositFind_KeyUp);
            this.panel1.EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.checkEditDocNo.Properties.EndInit();
            this.checkEditDescription.Properties.EndInit();
            this.checkEditDocDate.Properties.EndInit();
            this.textEditKeyWord.Properties.EndInit();
            this.panel3.EndInit();
            this.panel3.ResumeLayout(false);
            this.gridControlMain.EndInit();
            this.gridViewMain.EndInit();
            this.repositoryItemTextEdit1.EndInit();
            this.repositoryItemCheckEditDelete.EndInit();
            base.ResumeLayout(false);
        }

        private void repositoryItemTextEdit1_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value != null)
            {
                if (e.Value.ToString() == "T")
                {
                    e.Value = "Cancelled";
                }
                else
                {
                    e.Value = "";
                }
            }
        }

        /// <summary>
        /// Resets the keyword and restores the default choice: Description and DocNo checked,
        /// DocDate unchecked.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs e)
        {
            this.textEditKeyWord.Text = string.Empty;
            this.checkEditDescription.Checked = true;
            this.checkEditDocNo.Checked = true;
            this.checkEditDocDate.Checked = false;
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Delete needs the AR_DP_DELETE right, a ticked selection and a confirmation; the form
        /// closes only when every selected deposit was deleted.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_DELETE", this))
            {
                if (this.CheckSelection())
                {
                    // When access control for printed documents is on, each selected document is
                    // checked for a print count. The first printed one for which
                    // AR_DP_PRINTED_DELETE is refused stops the whole action before anything is
                    // deleted.
                    if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    {
                        foreach (long num in this.mySelectedDocKeys)
                        {
                            if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ARDeposit", num) > 0) && !this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.AccessRight_PrintOriginalNotAccessibleMsg3)))
                            {
                                return;
                            }
                        }
                    }
                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteFollowingARDeposit, new object[] { this.mySelectedDocNos })) && this.Delete(this.mySelectedDocKeys))
                    {
                        base.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Same gates as delete, using the edit rights. A confirmation is asked only when more than
        /// one document is selected.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_EDIT", this))
            {
                if (this.CheckSelection())
                {
                    if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    {
                        foreach (long num in this.mySelectedDocKeys)
                        {
                            if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ARDeposit", num) > 0) && !this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.AccessRight_PrintOriginalNotAccessibleMsg2)))
                            {
                                return;
                            }
                        }
                    }
                    if ((this.mySelectedDocKeys.Length <= 1) || AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_EditFollowingARDeposit, new object[] { this.mySelectedDocNos })))
                    {
                        // The form closes only when Edit returns true, that is, when no
                        // AppException was raised.
                        if (this.Edit(this.mySelectedDocKeys))
                        {
                            base.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches with the visible columns only, then moves focus to the grid so the results can
        /// be worked with from the keyboard.
        /// </summary>
        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            this.Search(false);
            this.gridControlMain.Focus();
        }

        /// <summary>
        /// View needs AR_DP_VIEW and a ticked selection, and asks for confirmation only for more
        /// than one document. It has no printed-document check.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_VIEW", this) && (this.CheckSelection() && ((this.mySelectedDocKeys.Length <= 1) || AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ViewFollowingARDeposit, new object[] { this.mySelectedDocNos })))))
            {
                if (this.View(this.mySelectedDocKeys))
                {
                    base.Close();
                }
            }
        }

        /// <summary>
        /// Builds simple criteria from the keyword box. MatchAll is false, and the same text goes
        /// into each checked field. Example: keyword DP-001 with Description and DocNo checked sets
        /// both fields to DP-001 and leaves DocDate unset.
        /// </summary>
        private void Search(bool allColumns)
        {
            if (!this.myInSearch)
            {
                ARDepositCriteria criteria = new ARDepositCriteria();
                criteria.MatchAll = false;
                criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                if (this.checkEditDescription.Checked)
                {
                    criteria.Description = this.textEditKeyWord.Text;
                }
                if (this.checkEditDocNo.Checked)
                {
                    criteria.DocNo = this.textEditKeyWord.Text;
                }
                if (this.checkEditDocDate.Checked)
                {
                    criteria.DocDate = this.textEditKeyWord.Text;
                }
                this.SearchMaster(criteria, this.BuildSQLColumns(allColumns));
            }
        }

        /// <summary>
        /// Runs the query and prepares the result. The grid is unbound while the command fills the
        /// table, and the finally block always rebinds it, restores the cursor and clears
        /// myInSearch, also when an AppException returns early.
        /// </summary>
        private void SearchMaster(SearchCriteria criteria, string columnSQL)
        {
            if (!this.myInSearch)
            {
                this.myInSearch = true;
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // Commits any pending grid edit before the grid is unbound.
                    GridViewUtils.UpdateData(this.gridViewMain);
                    this.gridControlMain.DataSource = null;
                    this.myARDepositCmd.SearchMaster(criteria, columnSQL, this.mySearchDataTable, "Tick");
                }
                catch (AppException exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                    return;
                }
                finally
                {
                    this.gridControlMain.DataSource = this.mySearchDataTable;
                    Cursor.Current = current;
                    this.myInSearch = false;
                }
                // The Tick column is added only when the refilled table lacks it, so one added
                // earlier is kept.
                if (this.mySearchDataTable.Columns.IndexOf("Tick") < 0)
                {
                    DataColumn column = new DataColumn();
                    column.DataType = typeof(bool);
                    column.DefaultValue = false;
                    column.AllowDBNull = true;
                    column.Caption = "Tick";
                    column.ColumnName = "Tick";
                    this.mySearchDataTable.Columns.Add(column);
                    // Every existing row is set to false and AcceptChanges is called, so the new
                    // column does not leave every row marked as modified.
                    this.mySearchDataTable.BeginLoadData();
                    try
                    {
                        foreach (DataRow row in this.mySearchDataTable.Rows)
                        {
                            row["Tick"] = false;
                        }
                        this.mySearchDataTable.AcceptChanges();
                    }
                    finally
                    {
                        this.mySearchDataTable.EndLoadData();
                    }
                }
                // Edit, View and Delete are enabled only once a search has completed; an
                // AppException returns before this point.
                this.sbtnEdit.Enabled = true;
                this.sbtnView.Enabled = true;
                this.sbtnDelete.Enabled = true;
            }
        }

        /// <summary>
        /// Mirrors Edit, but opens each document through the command's View.
        /// </summary>
        private bool View(long[] docKeyList)
        {
            bool flag = true;
            foreach (long num in docKeyList)
            {
                try
                {
                    ARDeposit entity = this.myARDepositCmd.View(num);
                    if (entity == null)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                    }
                    else
                    {
                        FormARDepositCmd.StartEntryForm(entity, this.myDBSetting);
                    }
                }
                catch (AppException exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// The live search table, not a copy.
        /// </summary>
        public DataTable SearchDataTable
        {
            get
            {
                return this.mySearchDataTable;
            }
        }

        /// <summary>
        /// Keys from the last successful CheckSelection; null if none has succeeded yet.
        /// </summary>
        public long[] SelectedDocKeys
        {
            get
            {
                return this.mySelectedDocKeys;
            }
        }

        /// <summary>
        /// Quoted, comma-separated document numbers matching SelectedDocKeys; null until
        /// CheckSelection first succeeds.
        /// </summary>
        public string SelectedDocNos
        {
            get
            {
                return this.mySelectedDocNos;
            }
        }
    }
}
