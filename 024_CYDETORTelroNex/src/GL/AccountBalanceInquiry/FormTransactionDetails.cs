/*
 * Shows general ledger transaction lines in a grouped details grid, with a second grid that nets
 * them per account, and previews or prints both through the report tool. Each constructor picks
 * one data source: a GLTrans object, a journal type for one calendar month, a caller-supplied
 * inquiry delegate, or a source type and key. The refresh handler tests them in that order and
 * runs the first one that is set. Loading the form applies grid formats, restores the saved panel
 * height, window state and report options, then clicks refresh, so the grids are filled before the
 * user acts. Every refresh rebuilds the master and summary tables that the report handlers later
 * read, and disposing the form writes the layout settings back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL.JournalOfTransaction;


namespace CYDETOR.TelroNex.GL.AccountBalanceInquiry
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormTransactionDetails : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Report type key passed to preview, print and design, and to the report data set, so all
        /// of them resolve the same report layout.
        /// </summary>
        public const string ReportType = "Journal Transaction Summary";

        /// <summary>
        /// Source type and key are read only by the last refresh branch, when none of the GLTrans,
        /// journal type or delegate fields is set.
        /// </summary>
        string mySourceType = "";
        /// <summary>
        /// Last summary and detail tables built by a refresh; the report handlers read them and
        /// Dispose releases them. Both are null before the first refresh and while a refresh is
        /// running.
        /// </summary>
        DataTable mySummaryTable = null;
        DataTable myMasterTable = null;
        /// <summary>
        /// Report options loaded in LoadSetting (or created new there), edited through the report
        /// option dialog and saved straight after that dialog closes.
        /// </summary>
        BasicReportOption myReportOption = null;
        /// <summary>
        /// Visible position of the description column, captured at load so a later refresh can put
        /// the column back after hiding it with -1.
        /// </summary>
        int myOldDescriptionVisibleIndex = 0;

        DBSetting myDBSetting;
        GLTrans myGLTrans;
        long mySourceKey;
        string myJournalType = null;
        int myYear = 0;
        int myMonth = 0;
        /// <summary>
        /// Set only by the delegate constructor; the refresh handler calls it with the three
        /// show-option flags and binds whatever table it returns.
        /// </summary>
        InquireGLTransDelegate myInquireGLTransEvent;
        /// <summary>
        /// Set only by the journal type and delegate constructors; the double-click handler does
        /// nothing while it is false.
        /// </summary>
        bool myEnableDrillDown = false;
        CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper = null;
        UserAuthentication myUserAuthentication;
        DecimalSetting myDecimalSetting;

        /// <summary>
        /// Source document mode: stores the source type and key for the fallback refresh branch and
        /// leaves drill-down off. Initialize must follow InitializeComponent and the assignment of
        /// myDBSetting, because it touches gridView1 and reads module settings through the database
        /// setting.
        /// </summary>
        public FormTransactionDetails(DBSetting dbSetting, string document, string sourceType, long sourceKey)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
            Initialize();
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);

            lblDocument.Text = document;
            mySourceType = sourceType;
            mySourceKey = sourceKey;
        }

        /// <summary>
        /// GLTrans mode: the refresh handler asks this object for its detail table; drill-down
        /// stays off.
        /// </summary>
        public FormTransactionDetails(DBSetting dbSetting, string document, GLTrans gltrans)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
            Initialize();
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);

            lblDocument.Text = document;
            myGLTrans = gltrans;
        }

        /// <summary>
        /// Monthly journal mode: the caption switches to the batch text, and the refresh handler
        /// queries from the first to the last day of the given year and month. Drill-down is
        /// enabled.
        /// </summary>
        public FormTransactionDetails(DBSetting dbSetting, string journalType, int year, int month)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
            Initialize();
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);

            label1.Text = Localizer.GetString(GLStringId.Batch);
            lblDocument.Text = Localizer.GetString(GLStringId.ShowMessage_JournalType, journalType, year.ToString(), month.ToString());
            myJournalType = journalType;
            myYear = year;
            myMonth = month;
            myEnableDrillDown = true;
        }

        /// <summary>
        /// Delegate mode: the caller supplies the title, the description and the function that
        /// produces the detail table. Drill-down is enabled.
        /// </summary>
        public FormTransactionDetails(DBSetting dbSetting, string title, string description, InquireGLTransDelegate inquireGLTransEvent)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
            Initialize();
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            
            // When the title equals the localized advanced search text, the description label is
            // moved to a fixed point; any other title keeps the designer position.
            if (title == Localizer.GetString(GLStringId.AdvancedSearch))
            {
                lblDocument.Location = new System.Drawing.Point(98, 12);
            }
            
            label1.Text = title;
            lblDocument.Text = description;
            myInquireGLTransEvent = inquireGLTransEvent;
            myEnableDrillDown = true;
        }

        /// <summary>
        /// Sets up right-click row selection and left-button tracking for the details view, then
        /// shows the department and project options and the original-currency columns only when the
        /// matching modules are enabled.
        /// </summary>
        private void Initialize()
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(gridView1);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gridView1);

            LicenseControl.ModuleControl mc = LicenseControl.ModuleControl.GetOrCreate(myDBSetting);
            this.ckEdtShowDepartment.Visible = mc.ModuleController.Department.Enable;
            this.ckEdtShowProject.Visible = mc.ModuleController.Project.Enable;

            colOrgCR.Visible = mc.ModuleController.MultiCurrency.Enable;
            colOrgDR.Visible = mc.ModuleController.MultiCurrency.Enable;
        }

        /// <summary>
        /// Restores the summary panel height and maximised state when a saved setting exists. It
        /// always leaves myReportOption non-null, which the preview, print and option handlers rely
        /// on.
        /// </summary>
        private void LoadSetting()
        {
            FormTransactionDetailsSetting setting = (FormTransactionDetailsSetting)PersistenceUtil.LoadUserSetting("FormTransactionDetails.setting");
            if (setting != null)
            {
                this.pcSummary.Height = setting.PanelControlSummaryHeight;

                if (setting.Maximize)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }

            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(
                  "TransactionDetailsReportOption.setting");
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }

        }

        /// <summary>
        /// Saves only the summary panel height and whether the window is maximised; any other
        /// window state is stored as not maximised.
        /// </summary>
        private void SaveSetting()
        {
            FormTransactionDetailsSetting setting = new FormTransactionDetailsSetting();
            setting.PanelControlSummaryHeight = this.pcSummary.Height;
            setting.Maximize = this.WindowState == FormWindowState.Maximized;
            PersistenceUtil.SaveUserSetting(setting, "FormTransactionDetails.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "TransactionDetailsReportOption.setting");
        }

        /// <summary>
        /// The order here matters. The description index is captured before the first refresh,
        /// because that refresh can set it to -1. Settings are loaded before the refresh so the
        /// report options exist. PerformClick then runs the same inquiry as the refresh button.
        /// </summary>
        private void FormJournalOfTransaction_Load(object sender, EventArgs e)
        {
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
            InitFormControls();
            myOldDescriptionVisibleIndex = colDescription.VisibleIndex;
            LoadSetting();
            RefreshDesignReport();
            sbtnRefresh.PerformClick();

            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GLStringId.OpenedJournalTransactionDetailsWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these shortcuts reach the form even while a grid
        /// has focus. Each key clicks its button only when that button is enabled, so F6 does
        /// nothing until a refresh has bound data.
        /// </summary>
        private void FormJournalOfTransaction_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnRefresh.Enabled)
                    sbtnRefresh.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton.Enabled)
                    previewButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton.Enabled)
                    printButton.PerformClick();
            }
        }

        /// <summary>
        /// Registers the currency, rate and date columns for format setup, then adds group footers
        /// that sum HomeDR and HomeCR for each group. The details view is grouped on its first
        /// sorted column, the journal type.
        /// </summary>
        private void InitFormControls()
        {
            XtraUtils.FormControlUtil formControl = new TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            formControl.AddField("OrgDR", "Currency");
            formControl.AddField("OrgCR", "Currency");
            formControl.AddField("DR", "Currency");
            formControl.AddField("CR", "Currency");
            formControl.AddField("HomeDR", "Currency");
            formControl.AddField("HomeCR", "Currency");
            formControl.AddField("CurrencyRate", "CurrencyRate");
            formControl.AddField("ToHomeRate", "CurrencyRate");
            formControl.AddField("TransDate", "Date");
            formControl.InitControls(this);

            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeDR", null,
                CYDETOR.Localization.Localizer.GetString(
                CYDETOR.TelroNex.GridGroupSummaryItemStringId.HomeDR, 
                myDecimalSetting.GetCurrencyFormatString(0)));
            this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeCR", null,
                CYDETOR.Localization.Localizer.GetString(
                CYDETOR.TelroNex.GridGroupSummaryItemStringId.HomeCR,
                 myDecimalSetting.GetCurrencyFormatString(0)));
        }

        /// <summary>
        /// Clears both grids and both cached tables first, so a failed query leaves nothing stale
        /// for the report handlers. Only AppException is caught and shown; any other exception
        /// propagates after the finally block restores the cursor.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            this.gcDetails.DataSource = null;
            this.gcSummary.DataSource = null;
            mySummaryTable = null;
            myMasterTable = null;
            if (this.myGLTrans != null)
            {
                Cursor c = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    DataTable dt = myGLTrans.GetDetailTable(
                                     myDBSetting, 
                                     this.ckEdtShowTransactionDescription.Checked, 
                                     this.ckEdtShowProject.Checked, 
                                     this.ckEdtShowDepartment.Checked);

                    this.gcDetails.DataSource = dt;
                    this.gcSummary.DataSource = this.CreateSummary(dt);
                    this.myMasterTable = dt;
                    this.mySummaryTable = this.CreateSummary(dt);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                }
                finally
                {
                    Cursor.Current = c;
                }
            }

            else if (this.myJournalType != null)
            {
                // Covers the whole month: adding one month to day 1 and stepping back one day
                // gives the last day. For month 2 of a leap year this gives day 1 to day 29.
                DateTime fromDate = new DateTime(myYear, myMonth, 1);
                DateTime toDate = fromDate.AddMonths(1).AddDays(-1);

                string sql = JournalOfTransactionHelper.GetDetailSQL(
                    ckEdtShowTransactionDescription.Checked,
                    ckEdtShowProject.Checked,
                    ckEdtShowDepartment.Checked,
                    myJournalType, fromDate, toDate);

                Cursor c = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // The journal type and both dates go in as SqlParameters, matching the names
                    // the helper's SQL is expected to use.
                    DataTable dt = myDBSetting.GetDataTable(sql, false,
                         new SqlParameter("@JournalType", myJournalType),
                         new SqlParameter("@FromDate", fromDate),
                         new SqlParameter("@ToDate", toDate)
                         );

                    this.gcDetails.DataSource = dt;
                    this.gcSummary.DataSource = this.CreateSummary(dt);
                    this.myMasterTable = dt;
                    this.mySummaryTable = this.CreateSummary(dt);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                }
                finally
                {
                    Cursor.Current = c;
                }
            }
            else if (this.myInquireGLTransEvent != null)
            {
                Cursor c = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // The delegate decides how the table is produced; any exception it throws
                    // other than AppException is not handled here.
                    DataTable dt = myInquireGLTransEvent(
                         ckEdtShowTransactionDescription.Checked,
                         ckEdtShowProject.Checked,
                         ckEdtShowDepartment.Checked);
                    this.gcDetails.DataSource = dt;
                    this.gcSummary.DataSource = this.CreateSummary(dt);
                    this.myMasterTable = dt;
                    this.mySummaryTable = this.CreateSummary(dt);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                }
                finally
                {
                    Cursor.Current = c;
                }
            }
            else
            {
                // The source type and key are passed to the helper as strings, and the resulting
                // SQL is run without parameters.
                string sql = JournalOfTransactionHelper.GetDetailSQL(
                    ckEdtShowTransactionDescription.Checked,
                    ckEdtShowProject.Checked,
                    ckEdtShowDepartment.Checked,
                    mySourceType, mySourceKey.ToString(), true);

                Cursor c = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    DataTable dt = myDBSetting.GetDataTable(sql, false);
                    this.gcDetails.DataSource = dt;
                    this.gcSummary.DataSource = this.CreateSummary(dt);
                    this.myMasterTable = dt;
                    this.mySummaryTable = this.CreateSummary(dt);
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                }
                finally
                {
                    Cursor.Current = c;
                }
            }

            // The description column follows the checkbox on every refresh, restoring the index
            // captured at load when it is shown.
            if (ckEdtShowTransactionDescription.Checked)
            {
                this.colDescription.VisibleIndex = myOldDescriptionVisibleIndex;
            }
            else
            {
                //no visibleindex param, -1 is no visible
                this.colDescription.VisibleIndex = -1;
            }

            // The options toggle stays disabled after a refresh that bound no table, for example
            // after a caught AppException.
            sbtnToggleOptions.Enabled = this.gcDetails.DataSource != null;

            if (this.gcDetails.DataSource != null)
            {
                this.gridView1.ExpandAllGroups();
            }

            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GLStringId.InquiredJournalTransactionDetails, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Changes take effect on the grid at once; the query only picks up the project flag on the
        /// next refresh. Hiding the column also removes it from the column chooser, so the user
        /// cannot bring it back from there.
        /// </summary>
        private void checkEditShowProject_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckEdtShowProject.Checked)
            {
                this.colProjNo.VisibleIndex = 3;
            }
            else
            {
                this.colProjNo.VisibleIndex = -1;
                this.colProjNo.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Department goes at index 4 when the project column is visible, otherwise at index 3, so
        /// the two never claim the same position.
        /// </summary>
        private void checkEditShowDepartment_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckEdtShowDepartment.Checked)
            {
                if (this.colProjNo.VisibleIndex >= 0)
                    this.colDeptNo.VisibleIndex = 4;
                else
                    this.colDeptNo.VisibleIndex = 3;
            }
            else
            {
                this.colDeptNo.VisibleIndex = -1;
                this.colDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible)
                sbtnToggleOptions.Text = Localizer.GetString(GLStringId.Code_HideOptions);
            else
                sbtnToggleOptions.Text = Localizer.GetString(GLStringId.Code_ShowOptions);
        }

        /// <summary>
        /// Nets each account's home-currency debits and credits into one row and keeps only the
        /// positive side. For example, if an account already holds DR 100, CR 0 and the next row
        /// has DR 0, CR 150, the sum is 100 - 0 + 0 - 150 = -50, so the row becomes DR 0, CR 50. A
        /// net of exactly zero is stored as DR 0, CR 0.
        /// </summary>
        private DataTable CreateSummary(DataTable table)
        {
            DataTable newTable = CreateSummaryTable();
            foreach (DataRow row in table.Rows)
            {
                string accNo = row["AccNo"].ToString();
                // Find works only because CreateSummaryTable makes AccNo the primary key; repeated
                // account numbers merge into the row found here.
                DataRow newRow = newTable.Rows.Find(accNo);
                if (newRow == null)
                {
                    newRow = newTable.NewRow();
                    newRow["AccNo"] = accNo;
                    newTable.Rows.Add(newRow);
                }
                Decimal summary = CYDETOR.Data.Convert.ToDecimal(newRow["HomeDR"]) - CYDETOR.Data.Convert.ToDecimal(newRow["HomeCR"])
                    + CYDETOR.Data.Convert.ToDecimal(row["HomeDR"]) - CYDETOR.Data.Convert.ToDecimal(row["HomeCR"]);
                if (summary >= 0)
                {
                    newRow["HomeDR"] = summary;
                    newRow["HomeCR"] = 0;
                }
                else
                {
                    newRow["HomeDR"] = 0;
                    newRow["HomeCR"] = -summary;
                }
                newRow.EndEdit();
            }

            //Show Control Account Setting
            if (this.ckEditShowControlAccount.Checked)
            {
                JournalOfTransactionHelper transHelper = new JournalOfTransactionHelper(myDBSetting);
                transHelper.ChangeToControlAccount(newTable);
            }

            GL gl = GL.Create(myDBSetting);
            gl.FillAccountDescription(newTable, "AccNo", "Description", "");
            // Called last, so every row handed to the grid and the report is in the Unchanged
            // state.
            newTable.AcceptChanges();

            return newTable;
        }

        /// <summary>
        /// Builds the empty summary schema. AccNo is the primary key, so adding the same account
        /// twice throws; CreateSummary avoids this by looking rows up first.
        /// </summary>
        private DataTable CreateSummaryTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("AccNo", typeof(string));
            table.Columns.Add("Description", typeof(string));
            table.Columns.Add("HomeDR", typeof(decimal));
            table.Columns.Add("HomeCR", typeof(decimal));

            table.PrimaryKey = new DataColumn[] { table.Columns["AccNo"] };
            return table;
        }

        /// <summary>
        /// Drill-down needs all of the following: drill-down enabled by the constructor, a
        /// left-button press, a hit inside a data row, and the drill-down access right. Failing any
        /// one of them makes the double-click do nothing.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (myEnableDrillDown == false)
                return;
            if (this.myMouseDownHelper.IsLeftMouseDown == false)
                return;
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    GoToDocument();
                }
            }
        }

        /// <summary>
        /// Opens the document behind the focused row, using that row's SourceType and SourceKey
        /// columns, so any table bound in a drill-down mode must carry both. Group rows return no
        /// data row and are skipped.
        /// </summary>
        private void GoToDocument()
        {
            DataRow dr = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (dr != null)
            {
                string sourceType = dr["SourceType"].ToString();
                long sourceKey = CYDETOR.Data.Convert.ToInt64(dr["SourceKey"]);

                Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);                 
            }
        }

        /// <summary>
        /// Shows the design report menu item only to users who have the report tools right.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool accessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(accessible);
        }


        /// <summary>
        /// Both the preview and print handlers check their own right before doing anything. They
        /// build the report from the tables cached by the last refresh, which are null if no
        /// refresh has bound data.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("GL_TRX_SUMMARY_REPORT_PREVIEW", this) == false)
                return;

            ReportInfo info = new ReportInfo(Localizer.GetString(GLStringId.JournalTransactionDetails),
                "GL_TRX_SUMMARY_REPORT_PRINT", "GL_TRX_SUMMARY_REPORT_EXPORT", "");

            Report.ReportTool.PreviewReport(ReportType, GetReportDataSource(mySummaryTable, myMasterTable), myDBSetting,
                true, false, myReportOption, info);
        }

        private void printButton_Print(object sender, PrintEventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("GL_TRX_SUMMARY_REPORT_PRINT", this) == false)
                return;

            ReportInfo info = new ReportInfo(Localizer.GetString(GLStringId.JournalTransactionDetails),
                "GL_TRX_SUMMARY_REPORT_PRINT", "GL_TRX_SUMMARY_REPORT_EXPORT", "");

            Report.ReportTool.PrintReport(ReportType, GetReportDataSource(mySummaryTable, myMasterTable), myDBSetting, true, myReportOption, info);
        }

        private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike preview and print, the design handler checks no access right; it relies on
            // RefreshDesignReport having hidden the menu item.
            Report.ReportTool.DesignReport(ReportType, GetReportDataSource(mySummaryTable, myMasterTable), myDBSetting);
        }

        /// <summary>
        /// The options are saved as soon as the dialog closes, so they persist even if the form is
        /// never closed normally.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CommonForms.FormBasicReportOption.ShowReportOption(myReportOption);
            SaveReportOption();
        }

        /// <summary>
        /// The report receives copies, so its work cannot alter the tables bound to the grids.
        /// Details become the Master table and the summary becomes the Summary table;
        /// AddDefaultTables then runs on the set.
        /// </summary>
        public object GetReportDataSource(DataTable summary, DataTable details)
        {
            Report.DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");

            if (details != null)
            {
                ds.Tables.Add(details.Copy());
                ds.Tables[0].TableName = "Master";
            }
            if (summary != null)
            {
                ds.Tables.Add(summary.Copy());
                ds.Tables[1].TableName = "Summary";
            }

            ds.AddDefaultTables();
            return ds;
        }

        /// <summary>
        /// Saves the layout before components are disposed, while pcSummary and the window state
        /// can still be read. Any failure during the save is swallowed so that disposal continues.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    SaveSetting();
                }
                catch
                {

                }
                if (components != null)
                    components.Dispose();

                if (myMasterTable != null)
                {
                    myMasterTable.Dispose();
                    myMasterTable = null;
                }

                if (mySummaryTable != null)
                {
                    mySummaryTable.Dispose();
                    mySummaryTable = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTransactionDetails));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.lblDocument = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grpBxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.ckEditShowControlAccount = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowTransactionDescription = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowProject = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new TelroNex.Controls.PrintButton();
            this.previewButton = new TelroNex.Controls.PreviewButton();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonSwitch = new DevExpress.XtraBars.BarButtonItem();
            this.gcDetails = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSummary = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColHomeDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColHomeCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.pcSummary = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.pcDetails = new DevExpress.XtraEditors.PanelControl();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).BeginInit();
            this.grpBxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEditShowControlAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowTransactionDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcSummary)).BeginInit();
            this.pcSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcDetails)).BeginInit();
            this.pcDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.lblDocument);
            this.panelCriteria.Controls.Add(this.label1);
            this.panelCriteria.Controls.Add(this.grpBxFilterOptions);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // lblDocument
            // 
            resources.ApplyResources(this.lblDocument, "lblDocument");
            this.lblDocument.BackColor = System.Drawing.Color.Transparent;
            this.lblDocument.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblDocument.Name = "lblDocument";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // grpBxFilterOptions
            // 
            this.grpBxFilterOptions.Controls.Add(this.ckEditShowControlAccount);
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowTransactionDescription);
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowDepartment);
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowProject);
            resources.ApplyResources(this.grpBxFilterOptions, "grpBxFilterOptions");
            this.grpBxFilterOptions.Name = "grpBxFilterOptions";
            // 
            // ckEditShowControlAccount
            // 
            resources.ApplyResources(this.ckEditShowControlAccount, "ckEditShowControlAccount");
            this.ckEditShowControlAccount.Name = "ckEditShowControlAccount";
            this.ckEditShowControlAccount.Properties.Caption = resources.GetString("ckEditShowControlAccount.Properties.Caption");
            // 
            // ckEdtShowTransactionDescription
            // 
            resources.ApplyResources(this.ckEdtShowTransactionDescription, "ckEdtShowTransactionDescription");
            this.ckEdtShowTransactionDescription.Name = "ckEdtShowTransactionDescription";
            this.ckEdtShowTransactionDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowTransactionDescription.Properties.Appearance.BackColor")));
            this.ckEdtShowTransactionDescription.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowTransactionDescription.Properties.Caption = resources.GetString("ckEdtShowTransactionDescription.Properties.Caption");
            // 
            // ckEdtShowDepartment
            // 
            resources.ApplyResources(this.ckEdtShowDepartment, "ckEdtShowDepartment");
            this.ckEdtShowDepartment.Name = "ckEdtShowDepartment";
            this.ckEdtShowDepartment.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowDepartment.Properties.Appearance.BackColor")));
            this.ckEdtShowDepartment.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowDepartment.Properties.Caption = resources.GetString("ckEdtShowDepartment.Properties.Caption");
            this.ckEdtShowDepartment.CheckedChanged += new System.EventHandler(this.checkEditShowDepartment_CheckedChanged);
            // 
            // ckEdtShowProject
            // 
            resources.ApplyResources(this.ckEdtShowProject, "ckEdtShowProject");
            this.ckEdtShowProject.Name = "ckEdtShowProject";
            this.ckEdtShowProject.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowProject.Properties.Appearance.BackColor")));
            this.ckEdtShowProject.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowProject.Properties.Caption = resources.GetString("ckEdtShowProject.Properties.Caption");
            this.ckEdtShowProject.CheckedChanged += new System.EventHandler(this.checkEditShowProject_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.printButton);
            this.panel1.Controls.Add(this.previewButton);
            this.panel1.Controls.Add(this.sbtnRefresh);
            this.panel1.Controls.Add(this.sbtnClose);
            this.panel1.Controls.Add(this.sbtnToggleOptions);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barBtnReportOption,
            this.barButtonSwitch});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 6;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 2;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 3;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReport_ItemClick);
            // 
            // barBtnReportOption
            // 
            resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
            this.barBtnReportOption.Id = 4;
            this.barBtnReportOption.Name = "barBtnReportOption";
            this.barBtnReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOption_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barButtonSwitch
            // 
            resources.ApplyResources(this.barButtonSwitch, "barButtonSwitch");
            this.barButtonSwitch.Id = 5;
            this.barButtonSwitch.Name = "barButtonSwitch";
            // 
            // gcDetails
            // 
            resources.ApplyResources(this.gcDetails, "gcDetails");
            this.gcDetails.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcDetails.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcDetails.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcDetails.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcDetails.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcDetails.MainView = this.gridView1;
            this.gcDetails.Name = "gcDetails";
            this.gcDetails.UseEmbeddedNavigator = true;
            this.gcDetails.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colJournalType,
            this.colTransDate,
            this.colAccNo,
            this.colAccDesc,
            this.colAccDesc2,
            this.colRefNo1,
            this.colRefNo2,
            this.colDescription,
            this.colHomeDR,
            this.colHomeCR,
            this.colOrgDR,
            this.colOrgCR,
            this.colDR,
            this.colCR,
            this.colHomeAmount,
            this.colProjNo,
            this.colDeptNo,
            this.colCurrencyCode});
            this.gridView1.GridControl = this.gcDetails;
            this.gridView1.GroupCount = 1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colJournalType, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colJournalType
            // 
            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
            // 
            // colTransDate
            // 
            resources.ApplyResources(this.colTransDate, "colTransDate");
            this.colTransDate.FieldName = "TransDate";
            this.colTransDate.Name = "colTransDate";
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colAccDesc
            // 
            resources.ApplyResources(this.colAccDesc, "colAccDesc");
            this.colAccDesc.FieldName = "AccDescription";
            this.colAccDesc.Name = "colAccDesc";
            // 
            // colAccDesc2
            // 
            resources.ApplyResources(this.colAccDesc2, "colAccDesc2");
            this.colAccDesc2.FieldName = "AccDesc2";
            this.colAccDesc2.Name = "colAccDesc2";
            // 
            // colRefNo1
            // 
            resources.ApplyResources(this.colRefNo1, "colRefNo1");
            this.colRefNo1.FieldName = "RefNo1";
            this.colRefNo1.Name = "colRefNo1";
            // 
            // colRefNo2
            // 
            resources.ApplyResources(this.colRefNo2, "colRefNo2");
            this.colRefNo2.FieldName = "RefNo2";
            this.colRefNo2.Name = "colRefNo2";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colHomeDR
            // 
            resources.ApplyResources(this.colHomeDR, "colHomeDR");
            this.colHomeDR.FieldName = "HomeDR";
            this.colHomeDR.Name = "colHomeDR";
            this.colHomeDR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeDR.Summary"))))});
            // 
            // colHomeCR
            // 
            resources.ApplyResources(this.colHomeCR, "colHomeCR");
            this.colHomeCR.FieldName = "HomeCR";
            this.colHomeCR.Name = "colHomeCR";
            this.colHomeCR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeCR.Summary"))))});
            // 
            // colOrgDR
            // 
            resources.ApplyResources(this.colOrgDR, "colOrgDR");
            this.colOrgDR.FieldName = "OrgDR";
            this.colOrgDR.Name = "colOrgDR";
            // 
            // colOrgCR
            // 
            resources.ApplyResources(this.colOrgCR, "colOrgCR");
            this.colOrgCR.FieldName = "OrgCR";
            this.colOrgCR.Name = "colOrgCR";
            // 
            // colDR
            // 
            resources.ApplyResources(this.colDR, "colDR");
            this.colDR.FieldName = "DR";
            this.colDR.Name = "colDR";
            // 
            // colCR
            // 
            resources.ApplyResources(this.colCR, "colCR");
            this.colCR.FieldName = "CR";
            this.colCR.Name = "colCR";
            // 
            // colHomeAmount
            // 
            resources.ApplyResources(this.colHomeAmount, "colHomeAmount");
            this.colHomeAmount.FieldName = "HomeAmount";
            this.colHomeAmount.Name = "colHomeAmount";
            this.colHomeAmount.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // gcSummary
            // 
            resources.ApplyResources(this.gcSummary, "gcSummary");
            this.gcSummary.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcSummary.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcSummary.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcSummary.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcSummary.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcSummary.MainView = this.gridView2;
            this.gcSummary.Name = "gcSummary";
            this.gcSummary.UseEmbeddedNavigator = true;
            this.gcSummary.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColAccNo,
            this.gridColDescription,
            this.gridColHomeDR,
            this.gridColHomeCR});
            this.gridView2.GridControl = this.gcSummary;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ShowFooter = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // gridColAccNo
            // 
            resources.ApplyResources(this.gridColAccNo, "gridColAccNo");
            this.gridColAccNo.FieldName = "AccNo";
            this.gridColAccNo.Name = "gridColAccNo";
            // 
            // gridColDescription
            // 
            resources.ApplyResources(this.gridColDescription, "gridColDescription");
            this.gridColDescription.FieldName = "Description";
            this.gridColDescription.Name = "gridColDescription";
            // 
            // gridColHomeDR
            // 
            resources.ApplyResources(this.gridColHomeDR, "gridColHomeDR");
            this.gridColHomeDR.FieldName = "HomeDR";
            this.gridColHomeDR.Name = "gridColHomeDR";
            this.gridColHomeDR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColHomeDR.Summary"))))});
            // 
            // gridColHomeCR
            // 
            resources.ApplyResources(this.gridColHomeCR, "gridColHomeCR");
            this.gridColHomeCR.FieldName = "HomeCR";
            this.gridColHomeCR.Name = "gridColHomeCR";
            this.gridColHomeCR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColHomeCR.Summary"))))});
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // pcSummary
            // 
            this.pcSummary.Controls.Add(this.label2);
            this.pcSummary.Controls.Add(this.gcSummary);
            resources.ApplyResources(this.pcSummary, "pcSummary");
            this.pcSummary.Name = "pcSummary";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pcDetails
            // 
            this.pcDetails.Controls.Add(this.label3);
            this.pcDetails.Controls.Add(this.gcDetails);
            resources.ApplyResources(this.pcDetails, "pcDetails");
            this.pcDetails.Name = "pcDetails";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // FormTransactionDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pcDetails);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.pcSummary);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormTransactionDetails";
            this.Load += new System.EventHandler(this.FormJournalOfTransaction_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormJournalOfTransaction_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            this.panelCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).EndInit();
            this.grpBxFilterOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEditShowControlAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowTransactionDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcSummary)).EndInit();
            this.pcSummary.ResumeLayout(false);
            this.pcSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcDetails)).EndInit();
            this.pcDetails.ResumeLayout(false);
            this.pcDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer container released in Dispose before the cached tables are disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colTransDate;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeDR;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeCR;
        private DevExpress.XtraGrid.Columns.GridColumn colDR;
        private DevExpress.XtraGrid.Columns.GridColumn colCR;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeAmount;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private DevExpress.XtraBars.BarButtonItem barButtonSwitch;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.GridControl gcDetails;
        private DevExpress.XtraGrid.GridControl gcSummary;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColHomeDR;
        private DevExpress.XtraGrid.Columns.GridColumn gridColHomeCR;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.CheckEdit ckEditShowControlAccount;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowDepartment;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowProject;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowTransactionDescription;
        private DevExpress.XtraEditors.GroupControl grpBxFilterOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.PanelControl pcSummary;
        private DevExpress.XtraEditors.PanelControl pcDetails;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDesc2;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgDR;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgCR;
        /// <summary>
        /// Raises the Print event handled by printButton_Print; F7 clicks it when it is enabled.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDocument;
    }
}
