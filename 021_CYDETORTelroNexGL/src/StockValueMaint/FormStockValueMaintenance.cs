/*
 * Lets the user view and edit month-by-month stock values for one fiscal year in a grid, then
 * save, revert, preview or print them. The constructor picks the active fiscal year. A fiscal-year
 * change or the Inquiry button then runs ResetFiscalYear, which derives the month count and labels
 * and rebuilds the Month1..MonthN grid columns. StockValueMaint then loads its DtblStockPBalance
 * table, and the grid binds to it. The same table reference goes to StockValueMaintFormHelper,
 * which also receives month labels, a title and footer totals before each report call. When more
 * than 10,000 stock values exist, the form works in inquiry mode and reloads only on demand, using
 * stock set, project and department filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.GL.StockValueMaint
{
    /// <summary>
    /// The form keeps the working state in its fields. selectedFiscalYearIndex points into
    /// myFiscalYearTable, and myNoOfMonth and myPrevNoOfMonth track the current and previous
    /// month-column counts. myStockValueMaint owns the editable table whose HasChanges flag drives
    /// Save, Cancel and the closing prompt.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockValueMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBReportOption;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraGrid.Columns.GridColumn colTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colProjDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptDesc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockValue;
        private DevExpress.XtraEditors.PanelControl panTop;
        private DevExpress.XtraEditors.PanelControl panMiddle;
        private DevExpress.XtraEditors.PanelControl panBottom;
        private DevExpress.XtraEditors.SimpleButton sBtnPrintReport;
        private DevExpress.XtraEditors.SimpleButton sBtnPreviewReport;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnSave;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LookUpEdit luedtFiscalYear;
        private DevExpress.XtraGrid.GridControl gridCtl;
        private DevExpress.XtraEditors.LabelControl lbl1;
        private DevExpress.XtraEditors.LabelControl lbl2;
        private DevExpress.XtraEditors.LabelControl lbl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        /// <summary>
        /// Row index into myFiscalYearTable of the chosen fiscal year. It stays -1 until a row is
        /// matched, either by the active flag in the constructor or by name when the lookup value
        /// changes.
        /// </summary>
        public int selectedFiscalYearIndex = -1;
        private CYDETOR.Data.DBSetting myDBSetting;
        private DateTime myStartingDate;
        private Period myStartPeriodNo;
        private Period myEndPeriodNo;
        /// <summary>
        /// Number of monthly columns for the current fiscal year, set by ResetFiscalYear; it stays
        /// -1 until the first reset.
        /// </summary>
        public int myNoOfMonth = -1;
        /// <summary>
        /// Month count before the latest reset, kept so AddGridColumn removes exactly the Month
        /// columns added for the previous year. On the first reset it is -1, so the removal loop
        /// runs zero times.
        /// </summary>
        public int myPrevNoOfMonth = -1;
        /// <summary>
        /// One "MMM yyyy" label per month, counted from the fiscal year's FromDate; used for column
        /// captions and handed to the form helper.
        /// </summary>
        private string[] myDateInWordArr;
        private StockValueMaintFormHelper myFormHelper;
        FiscalYearLookupEdit myFiscalYearLookupEdit = new FiscalYearLookupEdit();
        System.Data.DataTable myFiscalYearTable;
        private StockValueMaint myStockValueMaint;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panRight;
        private DevExpress.XtraEditors.PanelControl panDept;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.PanelControl panProject;
        private System.Windows.Forms.Label lblProject;
        private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
        /// <summary>
        /// Decided once in the constructor. It switches the form between reloading on every
        /// fiscal-year change and reloading only from the Inquiry button.
        /// </summary>
        private bool useInquiryFilter;
        private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
        private Label lblStockSet;
        private CYDETOR.TelroNex.FilterUI.UCStockSetSelector ucStockSetSelector1;

        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        public FormStockValueMaintenance(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = dbSetting;
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);

            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myStockValueMaint = StockValueMaint.Create(dbSetting);
            myFormHelper = new StockValueMaintFormHelper(dbSetting);

            // The comparison is strict: 10,001 records or more turn on inquiry mode, while exactly
            // 10,000 keeps the direct-reload mode.
            useInquiryFilter = (myStockValueMaint.GetStockValueCount() > 10000);

            myFiscalYearLookupEdit.BuildLookupEdit(luedtFiscalYear.Properties, myDBSetting);   // show the fiscal year list for user to select
            myFiscalYearTable = myFiscalYearLookupEdit.GetDataTable();
            // Takes the first row whose IsActive is "T" and stores its name in myStockValueMaint
            // as well. If no row is active, the lookup stays empty and selectedFiscalYearIndex
            // stays -1.
            for (int i = 0; i < myFiscalYearTable.Rows.Count; i++)
            {
                if (myFiscalYearTable.Rows[i]["IsActive"].ToString() == "T")
                {
                    selectedFiscalYearIndex = i;
                    // EditValueChanged was already wired in InitializeComponent, so this
                    // assignment can run luedtFiscalYear_EditValueChanged. In direct mode, that
                    // handler is what loads the grid.
                    this.luedtFiscalYear.EditValue = myFiscalYearTable.Rows[i]["FiscalYearName"];
                    myStockValueMaint.FiscalYearName = this.luedtFiscalYear.EditValue.ToString();
                    break;
                }
            }

            // CUstomize Grid Layout
            new CustomizeGridLayout(dbSetting, this.Name, gridViewStockValue);

            // Sets the Design Report menu visibility now. AddListener then re-runs it whenever
            // access rights change, with this form passed alongside the callback.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Stock_Value_Maintenance.htm");   // show Help DOT Topic

            // Records in the activity stream that the current login user opened the window.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "",
                0, 0,
                Localizer.GetString(StockValueMaintenanceStringId.OpenedStockValueMaintenanceWindow, myUserAuthentication.LoginUserID),
                "");
		}

        private void ResetFiscalYear()
        {
            // The FromDate and ToDate of the selected fiscal-year row give the start and end
            // periods used for both loading and saving.
            myStartingDate = CYDETOR.Data.Convert.ToDateTime(myFiscalYearTable.Rows[selectedFiscalYearIndex]["FromDate"]);      // show the filter in word
            myStartPeriodNo = new Period(myStartingDate);                         // show the Year and Period No.
            myEndPeriodNo = new Period(CYDETOR.Data.Convert.ToDateTime(myFiscalYearTable.Rows[selectedFiscalYearIndex]["ToDate"]));            // show the Year and Period No.
            // calculate the no of month
            myPrevNoOfMonth = myNoOfMonth;
            // Inclusive count: a start PeriodNo of 1 and an end PeriodNo of 12 give 12 - 1 + 1 =
            // 12 months. The result sizes the label array and the number of Month columns.
            myNoOfMonth = myEndPeriodNo.PeriodNo - myStartPeriodNo.PeriodNo + 1;
            string strFiscalYear = myFiscalYearTable.Rows[selectedFiscalYearIndex]["FiscalYearName"].ToString();
            // Produces "<name> : <first month> to <last month>", with both months in "MMM yyyy"
            // form; the helper uses it as the report title.
            strFiscalYear = strFiscalYear + " : " + myStartingDate.ToString("MMM yyyy") + " to " + myEndPeriodNo.Date.ToString("MMM yyyy");

            myDateInWordArr = new string[myNoOfMonth];
            for (int i = 0; i < myNoOfMonth; i++)
            {
                // Label i is the start date plus i months, so index 0 is the fiscal year's first
                // month and matches column Month1.
                myDateInWordArr[i] = myStartingDate.AddMonths(i).ToString("MMM yyyy");      // List the month in word by fiscal year 
            }
            myFormHelper.LabelMonth = myDateInWordArr;
            myFormHelper.FiscalYearTitle = strFiscalYear;

            // Must run after myNoOfMonth and myDateInWordArr are set, because AddGridColumn reads
            // both.
            AddGridColumn();
        }

        /// <summary>
        /// Asks whether to save the edits for the current fiscal year. On yes, it clicks Save, so
        /// the save runs with sBtnSave_Click's access check and error handling, and returns true.
        /// Otherwise it returns false without touching the data.
        /// </summary>
        private bool AskSave()
        {
            // Ask save 
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(StockValueMaintenanceStringId.Code_Save), Localizer.GetString(StockValueMaintenanceStringId.ConfirmMessage_SaveStockValue, myStockValueMaint.FiscalYearName)))
            {
                sBtnSave.PerformClick();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the monthly amount columns for myNoOfMonth months, after first removing those
        /// created for myPrevNoOfMonth.
        /// </summary>
        private void AddGridColumn()
        {
            bool useMonthColOut = false;

            // remove the monthX column first if it is binded to another fiscal year
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in gridViewStockValue.Columns)
            {
                // Detaches every column's editor from the grid's repository, including the shared
                // text editor created by the previous call for the Month columns.
                if (c.ColumnEdit != null)
                    this.gridCtl.RepositoryItems.Remove(c.ColumnEdit);

                // Month columns are named "colMonthN", so any such name shows that month columns
                // exist from an earlier call.
                if (c.Name.ToString().IndexOf("Month") != -1)
                    useMonthColOut = true;
            }
            if (useMonthColOut == true)
            {
                // Removal counts with myPrevNoOfMonth, not the new count. For example, moving from
                // a 12-month year to a 6-month year removes Month1..Month12 before six new columns
                // are added.
                for (int i = 1; i <= myPrevNoOfMonth; i++)
                {
                    DevExpress.XtraGrid.Columns.GridColumn gridCol = this.gridViewStockValue.Columns["Month" + i];
                    this.gridViewStockValue.Columns.Remove(gridCol);   // remove monthx columns
                }
            }

            // To add columns into Grid View
            DevExpress.XtraGrid.Columns.GridColumn[] gridcol = new DevExpress.XtraGrid.Columns.GridColumn[myNoOfMonth];

            // New columns are placed after the columns left after removal. With only the five
            // designer columns left, Month1 gets visible index 5.
            int gridColIndex = this.gridViewStockValue.Columns.Count;
            int totalGridCol = 0;
            string currencyFormat = myDecimalSetting.GetCurrencyFormatString(0);

            // One editor is shared by all month columns. It is registered in the repository, so
            // the next call's first loop finds it through ColumnEdit and removes it.
            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rit = new RepositoryItemTextEdit();
            this.gridViewStockValue.GridControl.RepositoryItems.Add(rit);

            FormControlUtil utiler = new FormControlUtil(myDBSetting, false);
            for (int i = 1; i <= myNoOfMonth; i++)
            {
                DevExpress.XtraGrid.Columns.GridColumn col = new DevExpress.XtraGrid.Columns.GridColumn();
                gridcol[totalGridCol++] = col;
                // The caption is built from the localized "Amt" string and that month's label.
                // FieldName "MonthN" must match the column name in DtblStockPBalance for the cell
                // to bind.
                col.Caption = Localizer.GetString(StockMaintStringId.Amt, myDateInWordArr[i - 1]);
                col.FieldName = "Month" + i;
                col.Name = "colMonth" + i;
                col.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                col.VisibleIndex = gridColIndex++;
                col.OptionsColumn.AllowEdit = true;
                col.OptionsFilter.AllowFilter = false;
                col.ColumnEdit = rit;
                // Registers each Month field as a currency field with FormControlUtil, to be
                // applied to the form by InitControls.
                utiler.AddField(col.FieldName, "Currency");
            }

            this.gridViewStockValue.Columns.AddRange(gridcol);

            // Runs after AddRange so the registered Month fields already exist in the view when
            // the settings are applied.
            utiler.InitControls(this);
        }

        /// <summary>
        /// Adjusts the top area to the mode chosen in the constructor. In inquiry mode it also sets
        /// up the filter selectors, and in every mode it refreshes the button state.
        /// </summary>
        private void FormStockValueMaint_Load(object sender, EventArgs e)
        {
            int iDifferenceSize = 0;
            int iPanelSize = 0;
            int iRemoveFilter = 0;
            if (!this.useInquiryFilter)
            {
                panRight.Visible = false;

                // Offsets scale with AutoScaleDimensions.Width / 96. At a width of 120, the
                // 80-unit shift becomes round(1.25 * 80) = 100 pixels.
                iDifferenceSize = CYDETOR.Data.Convert.ToInt32(Math.Round((double)((this.AutoScaleDimensions.Width / 96f) * 80)));
                groupControl1.Location = new System.Drawing.Point(groupControl1.Location.X, groupControl1.Location.Y - iDifferenceSize);

                iPanelSize = CYDETOR.Data.Convert.ToInt32(Math.Round((double)((this.AutoScaleDimensions.Width / 96f) * 80)));
                panTop.Size = new System.Drawing.Size(panTop.Size.Width, panTop.Size.Height - iPanelSize);
            }
            else
            {
                int iTotalRemoveFilter = 0;
                // Each disabled module hides one filter row and frees 26 scaled units. With both
                // modules disabled at a width of 96, the total is 52 pixels.
                if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.Project.Enable)
                {
                    // The department panel moves up into the project row's position before the
                    // project row is hidden, so no gap is left.
                    panDept.Location = new System.Drawing.Point(panDept.Location.X, panProject.Location.Y);
                    panProject.Visible = false;

                    iRemoveFilter = CYDETOR.Data.Convert.ToInt32(Math.Round((double)((this.AutoScaleDimensions.Width / 96f) * 26)));
                    iTotalRemoveFilter = iTotalRemoveFilter + iRemoveFilter;
                }

                if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.Department.Enable)
                {
                    panDept.Visible = false;
                    iRemoveFilter = CYDETOR.Data.Convert.ToInt32(Math.Round((double)((this.AutoScaleDimensions.Width / 96f) * 26)));
                    iTotalRemoveFilter = iTotalRemoveFilter + iRemoveFilter;
                }

                if (iTotalRemoveFilter > 0)
                {
                    // Moves the Inquiry button and the group box up and shrinks both panels by the
                    // combined freed height.
                    this.sBtnInquiry.Location = new System.Drawing.Point(this.sBtnInquiry.Location.X, this.sBtnInquiry.Location.Y - iTotalRemoveFilter);

                    this.panRight.Size = new System.Drawing.Size(panRight.Size.Width, panRight.Size.Height - iTotalRemoveFilter);
                    this.groupControl1.Location = new System.Drawing.Point(groupControl1.Location.X, groupControl1.Location.Y - iTotalRemoveFilter);
                    this.panTop.Size = new System.Drawing.Size(panTop.Size.Width, panTop.Size.Height - iTotalRemoveFilter);
                }

                // The selectors receive the filter objects held by myStockValueMaint. The project
                // and department selectors are initialised only when their module is enabled.
                ucStockSetSelector1.Initialize(myDBSetting, myStockValueMaint.StockSetFilter);

                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.Project.Enable)
                    ucProjectSelector1.Initialize(myDBSetting, myStockValueMaint.ProjecNoFilter);
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.Department.Enable)
                    ucDepartmentSelector1.Initialize(myDBSetting, myStockValueMaint.DeptNoFilter);
            }

            this.gridViewStockValue.FocusedRowHandle = 0;
            UpdateStatus();

            // Hands the helper the current table reference; in inquiry mode, no load has run yet
            // at this point.
            myFormHelper.DtblStockPBalance = myStockValueMaint.DtblStockPBalance;
        }

        /// <summary>
        /// Calls GridViewUtils.UpdateData on the view before reading HasChanges. Cancel is enabled
        /// exactly when Save is.
        /// </summary>
        private void UpdateStatus()
        {
            GridViewUtils.UpdateData(this.gridViewStockValue);

            this.sBtnSave.Enabled = myStockValueMaint.HasChanges;
            this.sBtnCancel.Enabled = this.sBtnSave.Enabled;
        }

        /// <summary>
        /// Opens the report designer only when a table is bound. GetTotalAmount runs first so the
        /// helper holds current footer totals.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.gridCtl.DataSource == null)
            {
                return;
            }
            GetTotalAmount();
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// Shows the option dialog for the helper's ReportOption object, then asks the helper to
        /// persist the options.
        /// </summary>
        private void barBReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Builds one total per month from the footer Sum of each Month column, where MonthI goes
        /// to index I-1. It relies on AddGridColumn having created a Sum column for each of
        /// myNoOfMonth months.
        /// </summary>
        private void GetTotalAmount()
        {
            decimal[] decTotalAmtArr = new decimal[myNoOfMonth];
            for (int i = 1; i <= myNoOfMonth; i++)
            {
                decTotalAmtArr[i - 1] = CYDETOR.Data.Convert.ToDecimal(gridViewStockValue.Columns["Month" + i].SummaryText);
            }
            myFormHelper.TotalAmtArr = decTotalAmtArr;

        }

        private void FormStockValueMaint_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Yes saves, then closes once nothing is left unsaved. No closes and drops the edits.
            // Any other answer keeps the form open.
            if (myStockValueMaint.HasChanges)
            {
                DialogResult ret = AppMessage.ShowConfirmSaveChangesMessage();
                if (ret == DialogResult.Yes)
                {
                    this.sBtnSave.PerformClick();
                    // If changes remain after the save attempt, because access was refused or the
                    // save raised an error, the form stays open.
                    e.Cancel = myStockValueMaint.HasChanges;
                }
                else
                {
                    e.Cancel = (ret != DialogResult.No);
                }
            }
        }

        private void gvStockValue_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            UpdateStatus();
        }

        private void sBtnSave_Click(object sender, EventArgs e)
        {
            // The access check comes first; if access is refused, the handler returns without
            // touching the data.
            if(!myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_STKVALUE_MAINT_SAVE.ToString(), this))
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Saves with the same month count and period range used for loading. UpdateStatus
                // then disables Save and Cancel once HasChanges is false. The activity entry is
                // written only when SaveData returns without an exception.
                myStockValueMaint.SaveData(myNoOfMonth, myStartPeriodNo, myEndPeriodNo);
                UpdateStatus();

                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "",
                    0, 0,
                    Localizer.GetString(StockValueMaintenanceStringId.SavedStockValue, myUserAuthentication.LoginUserID),
                    "");
            }
            catch (Exception e1)
            {
                AppMessage.ShowErrorMessage(this, e1.Message);
            }
            finally
            {
                // Restores the cursor whether the save succeeded or the error message was shown.
                Cursor.Current = oldCursor;
            }
        }
        
        private void sBtnCancel_Click(object sender, EventArgs e)
        {
            // RejectChanges reverts every row of the table to its last accepted state.
            // UpdateStatus then disables the buttons again.
            myStockValueMaint.DtblStockPBalance.RejectChanges();
            UpdateStatus();
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reloads the grid for the newly chosen fiscal year, but only in direct mode.
        /// </summary>
        private void luedtFiscalYear_EditValueChanged(object sender, EventArgs e)
        {
            // if currently using inquiry filter for project and dept, cancel reprocessing
            if (useInquiryFilter)
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // When unsaved edits exist the user is offered a save, but the reload below continues
            // whatever the answer.
            if (this.sBtnSave.Enabled == true)
                this.AskSave();

            // Finds the fiscal-year row whose name equals the lookup's value and points
            // selectedFiscalYearIndex at it.
            for (int i = 0; i < myFiscalYearTable.Rows.Count; i++)
            {
                if (myFiscalYearTable.Rows[i]["FiscalYearName"].ToString() == this.luedtFiscalYear.EditValue.ToString())
                {
                    selectedFiscalYearIndex = i;
                    myStockValueMaint.FiscalYearName = this.luedtFiscalYear.EditValue.ToString();
                    break;
                }
            }

            // The columns are rebuilt before LoadData and before binding, so the new Month fields
            // exist when the table is attached.
            ResetFiscalYear();
            try
            {
                myStockValueMaint.LoadData(myNoOfMonth, myStartPeriodNo, myEndPeriodNo, false);

                // Project and department column visibility comes from the maint object. When
                // either column shows, GroupCount 1 turns the single ascending sort on colTitle
                // into grouping by stock account.
                colProjNo.Visible = myStockValueMaint.ProjColVisible;
                colDeptNo.Visible = myStockValueMaint.DeptColVisible;
                this.gridViewStockValue.SortInfo.Clear();
                if (colProjNo.Visible || colDeptNo.Visible)
                {
                    this.gridViewStockValue.GroupCount = 1;
                    this.gridViewStockValue.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTitle, DevExpress.Data.ColumnSortOrder.Ascending),
                        });
                }
            }
            catch (Exception ex)
            {
                // On a load error, the message is shown and the method returns before binding, so
                // the grid keeps its previous data source.
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }

            gridCtl.DataSource = myStockValueMaint.DtblStockPBalance;

            // The helper must reference the same table as the grid, otherwise reports would print
            // stale rows.
            myFormHelper.DtblStockPBalance = myStockValueMaint.DtblStockPBalance;

            UpdateStatus();

            Cursor.Current = oldCursor;
        }

        private void gridViewStockValue_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            UpdateStatus();
        }

        /// <summary>
        /// Preview requires the preview right. The print and export right IDs are passed in
        /// ReportInfo with the localized title, and the report data comes from the helper after the
        /// totals are refreshed.
        /// </summary>
        private void sBtnPreviewReport_Click(object sender, EventArgs e)
        {
            if (this.gridCtl.DataSource == null)
            {
                return;
            }

            const string cAccessRightExportId = "GL_STKVALUE_REPORT_EXPORT";
            const string cAccessRightPrintId = "GL_STKVALUE_REPORT_PRINT";
            const string cAccessRightPreviewId = "GL_STKVALUE_REPORT_PREVIEW";

            if (!myUserAuthentication.AccessRight.IsAccessible(cAccessRightPreviewId, this))
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            GetTotalAmount();
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockValueMaintenanceStringId.StockValueReport), cAccessRightPrintId, cAccessRightExportId, "");
            ReportTool.PreviewReport("Stock Value Maintenance", myFormHelper.GetReportDesignerDataSource(false),
                myDBSetting, true, false, myFormHelper.ReportOption, reportInfo);

            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Printing requires the print right. The export right ID is passed along in ReportInfo, as
        /// in preview.
        /// </summary>
        private void sBtnPrintReport_Click(object sender, EventArgs e)
        {
            if (this.gridCtl.DataSource == null)
            {
                return;
            }

            const string cAccessRightExportId = "GL_STKVALUE_REPORT_EXPORT";
            const string cAccessRightPrintId = "GL_STKVALUE_REPORT_PRINT";

            if (!myUserAuthentication.AccessRight.IsAccessible(cAccessRightPrintId, this))
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            GetTotalAmount();
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockValueMaintenanceStringId.StockValueReport), cAccessRightPrintId, cAccessRightExportId, "");
            ReportTool.PrintReport("Stock Value Maintenance", myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, myFormHelper.ReportOption, reportInfo);

            Cursor.Current = oldCursor;
        }

        private void gridViewStockValue_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // GetDataRow returns null for group rows, so focusing a group row leaves the three
            // labels showing the previous data row.
            DataRow row = this.gridViewStockValue.GetDataRow(this.gridViewStockValue.FocusedRowHandle);
            if (row != null)
            {
                // Each label shows a stock account code followed by its description in
                // parentheses, for the opening, closing and balance stock of the focused row.
                lbl1.Text = row["OpenStock"].ToString() + "  (" + row["OpenStockDesc"].ToString() + ")";
                lbl2.Text = row["CloseStock"].ToString() + "  (" + row["CloseStockDesc"].ToString() + ")";
                lbl3.Text = row["BalanceStock"].ToString() + "  (" + row["BalanceStockDesc"].ToString() + ")";
            }
        }

        private void RefreshDesignReport()
        {
            // The Design Report menu item is shown only to users who hold the TOOLS_RPT_SHOW
            // right.
            bool visible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = visible.ToBarItemVisibility();
        }

        /// <summary>
        /// Reloads only in inquiry mode, re-counting the records on each click and asking for
        /// confirmation above 10,000. After that it follows the same sequence as a fiscal-year
        /// change: save prompt, row match, column rebuild, load, grouping and binding.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e)
        {
            // if currently using inquiry filter for project and dept, allow reprocessing
            if (!useInquiryFilter)
                return;

            if (myStockValueMaint.GetStockValueCount() > 10000)
            {
                if (!AppMessage.ShowConfirmMessage("The filters have more than 10,000 records, the system may take longer to process.\nDo you still want to continue?"))
                    return;
            }

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (this.sBtnSave.Enabled == true)
                this.AskSave();

            for (int i = 0; i < myFiscalYearTable.Rows.Count; i++)
            {
                if (myFiscalYearTable.Rows[i]["FiscalYearName"].ToString() == this.luedtFiscalYear.EditValue.ToString())
                {
                    selectedFiscalYearIndex = i;
                    myStockValueMaint.FiscalYearName = this.luedtFiscalYear.EditValue.ToString();
                    break;
                }
            }

            ResetFiscalYear();
            try
            {
                myStockValueMaint.LoadData(myNoOfMonth, myStartPeriodNo, myEndPeriodNo, false);

                colProjNo.Visible = myStockValueMaint.ProjColVisible;
                colDeptNo.Visible = myStockValueMaint.DeptColVisible;
                this.gridViewStockValue.SortInfo.Clear();
                if (colProjNo.Visible || colDeptNo.Visible)
                {
                    this.gridViewStockValue.GroupCount = 1;
                    this.gridViewStockValue.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTitle, DevExpress.Data.ColumnSortOrder.Ascending),
                        });
                }
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }

            gridCtl.DataSource = myStockValueMaint.DtblStockPBalance;

            myFormHelper.DtblStockPBalance = myStockValueMaint.DtblStockPBalance;

            UpdateStatus();
            Cursor.Current = oldCursor;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the base class then
            // disposes the form and its child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree, applies localized resources and wires the event handlers. The
        /// grid gets only the five fixed columns; Month columns come later from AddGridColumn.
        /// sBtnClose is set as CancelButton, so Esc closes the form through the same
        /// unsaved-changes prompt.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockValueMaintenance));
            this.panTop = new DevExpress.XtraEditors.PanelControl();
            this.panRight = new DevExpress.XtraEditors.PanelControl();
            this.ucStockSetSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockSetSelector();
            this.lblStockSet = new System.Windows.Forms.Label();
            this.panDept = new DevExpress.XtraEditors.PanelControl();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.label2 = new System.Windows.Forms.Label();
            this.panProject = new DevExpress.XtraEditors.PanelControl();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.lblProject = new System.Windows.Forms.Label();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lbl2 = new DevExpress.XtraEditors.LabelControl();
            this.lbl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lbl1 = new DevExpress.XtraEditors.LabelControl();
            this.luedtFiscalYear = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panMiddle = new DevExpress.XtraEditors.PanelControl();
            this.gridCtl = new DevExpress.XtraGrid.GridControl();
            this.gridViewStockValue = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panBottom = new DevExpress.XtraEditors.PanelControl();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPrintReport = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPreviewReport = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panRight)).BeginInit();
            this.panRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDept)).BeginInit();
            this.panDept.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panProject)).BeginInit();
            this.panProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtFiscalYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panMiddle)).BeginInit();
            this.panMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
            this.panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panTop.Controls.Add(this.panRight);
            this.panTop.Controls.Add(this.groupControl1);
            this.panTop.Controls.Add(this.luedtFiscalYear);
            this.panTop.Controls.Add(this.label1);
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            // 
            // panRight
            // 
            this.panRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panRight.Controls.Add(this.ucStockSetSelector1);
            this.panRight.Controls.Add(this.lblStockSet);
            this.panRight.Controls.Add(this.panDept);
            this.panRight.Controls.Add(this.panProject);
            this.panRight.Controls.Add(this.sBtnInquiry);
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.Name = "panRight";
            // 
            // ucStockSetSelector1
            // 
            resources.ApplyResources(this.ucStockSetSelector1, "ucStockSetSelector1");
            this.ucStockSetSelector1.Name = "ucStockSetSelector1";
            // 
            // lblStockSet
            // 
            resources.ApplyResources(this.lblStockSet, "lblStockSet");
            this.lblStockSet.Name = "lblStockSet";
            // 
            // panDept
            // 
            this.panDept.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panDept.Controls.Add(this.ucDepartmentSelector1);
            this.panDept.Controls.Add(this.label2);
            resources.ApplyResources(this.panDept, "panDept");
            this.panDept.Name = "panDept";
            // 
            // ucDepartmentSelector1
            // 
            this.ucDepartmentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDepartmentSelector1.Appearance.BackColor")));
            this.ucDepartmentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panProject
            // 
            this.panProject.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panProject.Controls.Add(this.ucProjectSelector1);
            this.panProject.Controls.Add(this.lblProject);
            resources.ApplyResources(this.panProject, "panProject");
            this.panProject.Name = "panProject";
            // 
            // ucProjectSelector1
            // 
            this.ucProjectSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucProjectSelector1.Appearance.BackColor")));
            this.ucProjectSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // lblProject
            // 
            resources.ApplyResources(this.lblProject, "lblProject");
            this.lblProject.Name = "lblProject";
            // 
            // sBtnInquiry
            // 
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.lbl2);
            this.groupControl1.Controls.Add(this.lbl3);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.lbl1);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // lbl2
            // 
            resources.ApplyResources(this.lbl2, "lbl2");
            this.lbl2.Name = "lbl2";
            // 
            // lbl3
            // 
            resources.ApplyResources(this.lbl3, "lbl3");
            this.lbl3.Name = "lbl3";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // lbl1
            // 
            resources.ApplyResources(this.lbl1, "lbl1");
            this.lbl1.Name = "lbl1";
            // 
            // luedtFiscalYear
            // 
            resources.ApplyResources(this.luedtFiscalYear, "luedtFiscalYear");
            this.luedtFiscalYear.Name = "luedtFiscalYear";
            this.luedtFiscalYear.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.luedtFiscalYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtFiscalYear.Properties.Buttons"))))});
            this.luedtFiscalYear.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.luedtFiscalYear.EditValueChanged += new System.EventHandler(this.luedtFiscalYear_EditValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panMiddle
            // 
            this.panMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panMiddle.Controls.Add(this.gridCtl);
            resources.ApplyResources(this.panMiddle, "panMiddle");
            this.panMiddle.Name = "panMiddle";
            // 
            // gridCtl
            // 
            resources.ApplyResources(this.gridCtl, "gridCtl");
            this.gridCtl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridCtl.MainView = this.gridViewStockValue;
            this.gridCtl.Name = "gridCtl";
            this.gridCtl.UseEmbeddedNavigator = true;
            this.gridCtl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStockValue});
            // 
            // gridViewStockValue
            // 
            this.gridViewStockValue.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewStockValue.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridViewStockValue.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewStockValue.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewStockValue.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.DetailTip.BackColor")));
            this.gridViewStockValue.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.DetailTip.ForeColor")));
            this.gridViewStockValue.Appearance.DetailTip.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.DetailTip.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.Empty.BackColor")));
            this.gridViewStockValue.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.Empty.ForeColor")));
            this.gridViewStockValue.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.Empty.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.EvenRow.BackColor")));
            this.gridViewStockValue.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewStockValue.Appearance.EvenRow.GradientMode")));
            this.gridViewStockValue.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FilterCloseButton.BackColor")));
            this.gridViewStockValue.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FilterCloseButton.BackColor2")));
            this.gridViewStockValue.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewStockValue.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewStockValue.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewStockValue.Appearance.FilterCloseButton.GradientMode")));
            this.gridViewStockValue.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewStockValue.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FilterPanel.BackColor")));
            this.gridViewStockValue.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FilterPanel.BackColor2")));
            this.gridViewStockValue.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FilterPanel.ForeColor")));
            this.gridViewStockValue.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FixedLine.BackColor")));
            this.gridViewStockValue.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FixedLine.ForeColor")));
            this.gridViewStockValue.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.FixedLine.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FocusedCell.BackColor")));
            this.gridViewStockValue.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FocusedCell.ForeColor")));
            this.gridViewStockValue.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FocusedRow.BackColor")));
            this.gridViewStockValue.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FocusedRow.BackColor2")));
            this.gridViewStockValue.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FocusedRow.ForeColor")));
            this.gridViewStockValue.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FooterPanel.BackColor")));
            this.gridViewStockValue.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FooterPanel.BackColor2")));
            this.gridViewStockValue.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FooterPanel.BorderColor")));
            this.gridViewStockValue.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.FooterPanel.ForeColor")));
            this.gridViewStockValue.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewStockValue.Appearance.FooterPanel.GradientMode")));
            this.gridViewStockValue.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewStockValue.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupButton.BackColor")));
            this.gridViewStockValue.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupButton.BorderColor")));
            this.gridViewStockValue.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupButton.ForeColor")));
            this.gridViewStockValue.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewStockValue.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupFooter.BackColor")));
            this.gridViewStockValue.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupFooter.BackColor2")));
            this.gridViewStockValue.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupFooter.BorderColor")));
            this.gridViewStockValue.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupFooter.ForeColor")));
            this.gridViewStockValue.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewStockValue.Appearance.GroupFooter.GradientMode")));
            this.gridViewStockValue.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewStockValue.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupPanel.BackColor")));
            this.gridViewStockValue.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupPanel.BackColor2")));
            this.gridViewStockValue.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewStockValue.Appearance.GroupPanel.Font")));
            this.gridViewStockValue.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupPanel.ForeColor")));
            this.gridViewStockValue.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewStockValue.Appearance.GroupPanel.GradientMode")));
            this.gridViewStockValue.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.GroupPanel.Options.UseFont = true;
            this.gridViewStockValue.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupRow.BackColor")));
            this.gridViewStockValue.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupRow.BackColor2")));
            this.gridViewStockValue.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.GroupRow.ForeColor")));
            this.gridViewStockValue.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.HeaderPanel.BackColor")));
            this.gridViewStockValue.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.HeaderPanel.BackColor2")));
            this.gridViewStockValue.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.HeaderPanel.BorderColor")));
            this.gridViewStockValue.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewStockValue.Appearance.HeaderPanel.Font")));
            this.gridViewStockValue.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.HeaderPanel.ForeColor")));
            this.gridViewStockValue.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewStockValue.Appearance.HeaderPanel.GradientMode")));
            this.gridViewStockValue.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewStockValue.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewStockValue.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.HideSelectionRow.BackColor")));
            this.gridViewStockValue.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewStockValue.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.HorzLine.BackColor")));
            this.gridViewStockValue.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.HorzLine.ForeColor")));
            this.gridViewStockValue.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.OddRow.BackColor")));
            this.gridViewStockValue.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.OddRow.ForeColor")));
            this.gridViewStockValue.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.OddRow.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.Preview.BackColor")));
            this.gridViewStockValue.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.Preview.BackColor2")));
            this.gridViewStockValue.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridViewStockValue.Appearance.Preview.Font")));
            this.gridViewStockValue.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.Preview.ForeColor")));
            this.gridViewStockValue.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.Preview.Options.UseFont = true;
            this.gridViewStockValue.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.Row.BackColor")));
            this.gridViewStockValue.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.Row.ForeColor")));
            this.gridViewStockValue.Appearance.Row.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.Row.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.RowSeparator.BackColor")));
            this.gridViewStockValue.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.RowSeparator.ForeColor")));
            this.gridViewStockValue.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.SelectedRow.BackColor")));
            this.gridViewStockValue.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.SelectedRow.ForeColor")));
            this.gridViewStockValue.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewStockValue.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.VertLine.BackColor")));
            this.gridViewStockValue.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStockValue.Appearance.VertLine.ForeColor")));
            this.gridViewStockValue.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewStockValue.Appearance.VertLine.Options.UseForeColor = true;
            this.gridViewStockValue.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTitle,
            this.colProjNo,
            this.colDeptNo,
            this.colProjDesc,
            this.colDeptDesc});
            this.gridViewStockValue.GridControl = this.gridCtl;
            this.gridViewStockValue.Name = "gridViewStockValue";
            this.gridViewStockValue.OptionsView.ColumnAutoWidth = false;
            this.gridViewStockValue.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewStockValue.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewStockValue.OptionsView.ShowFooter = true;
            this.gridViewStockValue.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewStockValue_FocusedRowChanged);
            this.gridViewStockValue.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewStockValue_CellValueChanged);
            // 
            // colTitle
            // 
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.FieldName = "StockAccounts";
            this.colTitle.Name = "colTitle";
            this.colTitle.OptionsColumn.AllowEdit = false;
            this.colTitle.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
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
            // colProjDesc
            // 
            resources.ApplyResources(this.colProjDesc, "colProjDesc");
            this.colProjDesc.FieldName = "ProjDesc";
            this.colProjDesc.Name = "colProjDesc";
            this.colProjDesc.OptionsColumn.AllowEdit = false;
            // 
            // colDeptDesc
            // 
            resources.ApplyResources(this.colDeptDesc, "colDeptDesc");
            this.colDeptDesc.FieldName = "DeptDesc";
            this.colDeptDesc.Name = "colDeptDesc";
            this.colDeptDesc.OptionsColumn.AllowEdit = false;
            // 
            // panBottom
            // 
            this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBottom.Controls.Add(this.sBtnClose);
            this.panBottom.Controls.Add(this.sBtnPrintReport);
            this.panBottom.Controls.Add(this.sBtnPreviewReport);
            this.panBottom.Controls.Add(this.sBtnCancel);
            this.panBottom.Controls.Add(this.sBtnSave);
            resources.ApplyResources(this.panBottom, "panBottom");
            this.panBottom.Name = "panBottom";
            // 
            // sBtnClose
            // 
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // sBtnPrintReport
            // 
            resources.ApplyResources(this.sBtnPrintReport, "sBtnPrintReport");
            this.sBtnPrintReport.Name = "sBtnPrintReport";
            this.sBtnPrintReport.Click += new System.EventHandler(this.sBtnPrintReport_Click);
            // 
            // sBtnPreviewReport
            // 
            resources.ApplyResources(this.sBtnPreviewReport, "sBtnPreviewReport");
            this.sBtnPreviewReport.Name = "sBtnPreviewReport";
            this.sBtnPreviewReport.Click += new System.EventHandler(this.sBtnPreviewReport_Click);
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // sBtnSave
            // 
            resources.ApplyResources(this.sBtnSave, "sBtnSave");
            this.sBtnSave.Name = "sBtnSave";
            this.sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barBReportOption});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBReportOption, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barBReportOption
            // 
            resources.ApplyResources(this.barBReportOption, "barBReportOption");
            this.barBReportOption.Id = 2;
            this.barBReportOption.Name = "barBReportOption";
            this.barBReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBReportOption_ItemClick);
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Stock_Value_Maintenance.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormStockValueMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panMiddle);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormStockValueMaintenance";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormStockValueMaint_Closing);
            this.Load += new System.EventHandler(this.FormStockValueMaint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panRight)).EndInit();
            this.panRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panDept)).EndInit();
            this.panDept.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panProject)).EndInit();
            this.panProject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtFiscalYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panMiddle)).EndInit();
            this.panMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
            this.panBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
