/*
 * Runs a stock report window that lists item batches with their balance quantity and their
 * manufactured, expiry and last sale dates, filtered by a date range, items, item groups and item
 * types. The constructor fills the option combo boxes from localized enum strings, so each index
 * matches an enum value. It restores saved criteria from ExpiredItemBatchFormHelper and fits the
 * layout to whether the multi-UOM and multi-location stock modules are on, and it repeats that
 * fitting whenever the module controller reports a change. On inquiry, control values go into the
 * helper's Criteria, the helper fills MasterDataTable, a script hook sees the table, and then the
 * grid is bound and sorted. Preview, print and report design reuse the same helper and criteria,
 * and closing the form saves the helper's settings.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;

using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Help;
#endregion

namespace CYDETOR.TelroNex.Stock.ExpiredItemBatch
{
    /// <summary>
    /// The form holds one helper, one script object and one authentication object for its lifetime.
    /// Every report action reads from and writes to the helper's shared Criteria, so the combo
    /// boxes and check boxes are copied into it before each action that produces output.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormExpiredItemBatch : XtraForm 
    {
        #region FormEventArgs

        /// <summary>
        /// Base argument type handed to script methods. It holds no data of its own and reads each
        /// property live from the form, so a script sees the form's current helper, panels and grid
        /// rather than a snapshot.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// The form whose private members the properties below read; it is set once in the
            /// constructor.
            /// </summary>
            FormExpiredItemBatch myForm;

            public FormEventArgs(FormExpiredItemBatch form)
            {
                this.myForm = form;
            }

            /// <summary>
            /// Reads the form's private myDBSetting field, which is not otherwise exposed, so
            /// scripts can reach the database connection settings.
            /// </summary>
            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }

            /// <summary>
            /// Returns the form's helper field as it is at the time of the call. It becomes null
            /// once FormClosed has run, so a script must not keep it past the form's lifetime.
            /// </summary>
            public ExpiredItemBatchFormHelper FormHelper
            {
                get { return this.myForm.myFormHelper; }
            }

            public UserAuthentication UserAuthentication
            {
                get { return this.myForm.myUserAuthentication; }
            }

            /// <summary>
            /// The criteria panel is the one whose visibility sbtnToggleOptions flips and whose
            /// size SetModuleFeature recomputes.
            /// </summary>
            public PanelControl PanelCriteria
            {
                get { return this.myForm.panelCriteria; }
            }

            public PanelControl PanelButtons
            {
                get { return this.myForm.panelBottom; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return this.myForm.xtraTabControl1; }
            }

            /// <summary>
            /// The report grid whose DataSource is set to the helper's MasterDataTable only after
            /// the OnFormInquiry script has run.
            /// </summary>
            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return this.myForm.gctrReport; }
            }

            public DevExpress.XtraGrid.Views.Grid.GridView GridView
            {
                get { return this.myForm.gridView1; }
            }
        }

        #endregion
        
        #region FormInitializeEventArgs
        /// <summary>
        /// Passed to the script's OnFormInitialize method from the Load handler; it adds nothing to
        /// the base arguments.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormExpiredItemBatch form) : base(form)
            {
            }
        }
        #endregion

        #region FormInquireEventArgs
        /// <summary>
        /// Passed to the script's OnFormInquiry method. It carries the helper's MasterDataTable
        /// after Inquire has filled it and before the grid is bound, so a script can change rows or
        /// columns that the grid will then show.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            /// <summary>
            /// The same DataTable instance that the grid is later bound to, so changes a script
            /// makes appear in the grid.
            /// </summary>
            DataTable myResultDataTable;

            public FormInquiryEventArgs(FormExpiredItemBatch form, DataTable resultDataTable)
                : base(form)
            {
                this.myResultDataTable = resultDataTable;
            }

            public DataTable ResultDataTable
            {
                get { return this.myResultDataTable; }
            }

        }
        #endregion

        /// <summary>
        /// Connection settings passed to every helper, selector, button, module and access lookup
        /// this form makes.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Owns the report criteria, the result table and the report options. Every report action
        /// reads it, and FormClosed saves its settings and then sets it to null.
        /// </summary>
        ExpiredItemBatchFormHelper myFormHelper;
        public ExpiredItemBatchFormHelper FormHelper
        {
            get { return this.myFormHelper; }
        }

        /// <summary>
        /// Script object created for the "ExpiredItemBatch" name. The form calls its
        /// OnFormInitialize and OnFormInquiry methods with the nested argument classes.
        /// </summary>
        ScriptObject myScriptObject;
        /// <summary>
        /// Source of the login user ID for activity logs and of the access rights that gate
        /// preview, print and the design-report menu item.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        public UserAuthentication UserAuthentication
        {
            get { return this.myUserAuthentication; }
        }

        public PanelControl PanelCriteria
        {
            get { return this.panelCriteria; }
        }

        public PanelControl PanelButtons
        {
            get { return this.panelBottom; }
        }

        public DevExpress.XtraTab.XtraTabControl TabControl
        {
            get { return this.xtraTabControl1; }
        }

        #region Designer Fields
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocation;
        private DevExpress.XtraEditors.ComboBoxEdit cbUOMOption;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.ComboBoxEdit cbExpiryItemBy;
        /// <summary>
        /// Aliases for dateEditFrom and dateEditTo, assigned in InitializeUserControls. The
        /// inquiry's date validation reads and resets the dates through these fields, while the
        /// criteria are copied from the dateEdit fields themselves.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit myFromDate;
        private DevExpress.XtraEditors.DateEdit myToDate;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colBalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colManufacturedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colLastSaleDate;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private System.Windows.Forms.Label lblUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        #endregion

        /// <summary>
        /// The order of steps matters here. The combo boxes get their items and index 0 before
        /// anything reads SelectedIndex, and the helper is created before InitializeUserControls
        /// and InitializeSettings read its Criteria. The design-report item stays disabled until
        /// the first successful inquiry enables it.
        /// </summary>
        public FormExpiredItemBatch(DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Each option combo box is cleared and refilled from its enum's localized strings.
            // Because of this, SelectedIndex can be cast straight back to ExpiryItemBy,
            // ShowUOMOption, BatchGroupOption or BatchSortOption elsewhere in the form.
            cbExpiryItemBy.Properties.Items.Clear();
            cbExpiryItemBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ExpiryItemBy)));

            cbUOMOption.Properties.Items.Clear();
            cbUOMOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ShowUOMOption)));

            cbGroupBy.Properties.Items.Clear();
            cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(BatchGroupOption)));

            cbSortBy.Properties.Items.Clear();
            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(BatchSortOption)));

            // Setting index 0 raises the SelectedIndexChanged handlers for cbGroupBy and cbSortBy.
            // With group index 0, the Show Location guard does nothing, and SortByOption only sets
            // column sort orders on the still-unbound grid.
            cbExpiryItemBy.SelectedIndex = 0;
            cbUOMOption.SelectedIndex = 0;
            cbGroupBy.SelectedIndex = 0;
            cbSortBy.SelectedIndex = 0;

            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myFormHelper = ExpiredItemBatchFormHelper.Create(this.myDBSetting);
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "ExpiredItemBatch");

            this.previewButton1.ReportType = "Expired Item Batch";
            this.previewButton1.SetDBSetting(this.myDBSetting);

            this.printButton1.ReportType = "Expired Item Batch";
            this.printButton1.SetDBSetting(this.myDBSetting);

            // The default range is from the first of the current month to today. For example, on
            // the 17th of a month, From becomes the 1st and To becomes the 17th; on the 1st, both
            // dates are the same day.
            DateTime now = DateTime.Today;

            DateTime firstDayMonth = new DateTime(now.Year, now.Month, 1);
            this.dateEditFrom.DateTime = firstDayMonth;
            this.dateEditTo.DateTime = now;
            this.barBtnDesignReport.Enabled = false;

            // InitializeSettings reads dateEditFrom and dateEditTo, so the default dates above
            // must already be set when it runs.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();

            // Grid layout customization is keyed by the form's Name, so layouts saved under that
            // name are applied to gridView1.
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.gridView1);
            GridViewUtils.SetEvenOddRowAppearance(this.gridView1);

            RefreshDesignReport();
            // Registers RefreshDesignReport as a listener for access-right changes, so the Design
            // Report item's visibility follows later changes to the user's rights as well as this
            // first check.
            this.myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Item_Batch_No.htm");

            Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ExpiredItemBatchStringId.OpenedExpiredItemBatchWindow, this.myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Copies saved criteria into the controls and binds the three filter selectors to the
        /// criteria's filter objects. ShowLocation is set before GroupBy because of the cbGroupBy
        /// guard. If GroupBy is Location (index 2) and the box were still unchecked, the guard
        /// would show a message and reset the grouping to 0.
        /// </summary>
        private void InitializeUserControls()
        {
            this.myFromDate = this.dateEditFrom;
            this.myToDate = this.dateEditTo;

            this.chkedtShowLocation.Checked = myFormHelper.Criteria.ShowLocation;
            this.cbSortBy.SelectedIndex = (int)this.myFormHelper.Criteria.SortBy;
            this.cbGroupBy.SelectedIndex = (int)this.myFormHelper.Criteria.GroupBy;
            this.chkedtShowCriteria.Checked = this.myFormHelper.Criteria.ShowCriteria;
            this.ucItemSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemFilter);
            this.ucItemGroupSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemGroupFilter);
            this.ucItemTypeSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemTypeFilter);
            // Without the multi-UOM module, any saved UOM option is ignored and the first option
            // is shown instead.
            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiUOM.Enable)
            {
                this.cbUOMOption.SelectedIndex = (int)this.myFormHelper.Criteria.UOMOption;
            }
            else
            {
                this.cbUOMOption.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Pushes the default dates into the Criteria and restores the same options as
        /// InitializeUserControls. cbExpiryItemBy is not restored from the criteria here, so it
        /// still holds the index 0 set in the constructor, and that value is written into
        /// Criteria.ExpiryItemBy.
        /// </summary>
        private void InitializeSettings()
        {
            myFormHelper.Criteria.FromDate = this.dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime.Date;
            this.chkedtShowLocation.Checked = this.myFormHelper.Criteria.ShowLocation;
            this.cbSortBy.SelectedIndex = (int)this.myFormHelper.Criteria.SortBy;
            this.cbGroupBy.SelectedIndex = (int)this.myFormHelper.Criteria.GroupBy;
            this.chkedtShowCriteria.Checked = this.myFormHelper.Criteria.ShowCriteria;
            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiUOM.Enable)
            {
                this.cbUOMOption.SelectedIndex = (int)this.myFormHelper.Criteria.UOMOption;
            }
            else
            {
                this.cbUOMOption.SelectedIndex = 0;
            }
            this.myFormHelper.Criteria.ExpiryItemBy = (ExpiryItemBy)cbExpiryItemBy.SelectedIndex;
        }

        /// <summary>
        /// Tells FormControlUtil which grid fields hold dates and which hold a quantity, then
        /// applies that to the form's controls through InitControls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtilForItem = new FormControlUtil(this.myDBSetting, false);
            formControlUtilForItem.AddField("ManufacturedDate", "Date");
            formControlUtilForItem.AddField("ExpiryDate", "Date");
            formControlUtilForItem.AddField("LastSaleDate", "Date");
            formControlUtilForItem.AddField("BalQty", "Quantity");
            formControlUtilForItem.InitControls(this);
        }

        /// <summary>
        /// SetModuleFeature runs once here for the current module state, and the listener reruns it
        /// on later changes. The script's OnFormInitialize runs last, so it sees the adjusted
        /// layout.
        /// </summary>
        private void FormExpiredItemBatch_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeature), this);
            FormInitialize();
        }

        /// <summary>
        /// Calls the script method with an explicit signature of (object, FormInitializeEventArgs),
        /// passing the form as sender.
        /// </summary>
        void FormInitialize()
        {
            FormInitializeEventArgs initializeArgs = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), initializeArgs.GetType() }, new object[] { this, initializeArgs });
        }

        /// <summary>
        /// Validates the date range, copies every option control into the criteria, runs the
        /// helper's inquiry, lets the script adjust the result, then binds and sorts the grid. Each
        /// early return leaves the previous grid contents and button states unchanged, and the
        /// finally block restores the cursor on every exit, including when an exception is thrown.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The From date may not be earlier than the fiscal year's actual data start date.
                // If the start is the 1st of a month and From is the last day of the month before,
                // the error is shown and From is moved forward to the start date. The user then
                // has to press Inquiry again.
                DateTime beginTransactionDate = FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartDate;
                if (this.myFromDate.DateTime < beginTransactionDate)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ExpiredItemBatchStringId.ErrorMessage_FromDateEqualOrLarger, beginTransactionDate.ToLongDateString()));
                    this.myFromDate.DateTime = beginTransactionDate;
                    this.myFromDate.Focus();
                    return;
                }

                // This comparison uses full DateTime values, while the criteria below store only
                // the .Date part of each editor value.
                if (this.myFromDate.DateTime > this.myToDate.DateTime)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ExpiredItemBatchStringId.ErrorMessage_FromDateLargerThanToDate));
                    this.myFromDate.Focus();
                    return;
                }

                this.myFormHelper.Criteria.FromDate = this.dateEditFrom.DateTime.Date;
                this.myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime.Date;
                this.myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
                this.myFormHelper.Criteria.ShowLocation = this.chkedtShowLocation.Checked;
                this.myFormHelper.Criteria.GroupBy = (BatchGroupOption)this.cbGroupBy.SelectedIndex;
                this.myFormHelper.Criteria.SortBy = (BatchSortOption)this.cbSortBy.SelectedIndex;
                this.myFormHelper.Criteria.ExpiryItemBy = (ExpiryItemBy)this.cbExpiryItemBy.SelectedIndex;
                this.myFormHelper.Criteria.UOMOption = (ShowUOMOption)this.cbUOMOption.SelectedIndex;
                // ReportOptions is called on the helper after all criteria are set and before
                // Inquire, which takes the raw editor dates as its range arguments.
                this.myFormHelper.ReportOptions();
                this.myFormHelper.Inquire(this.dateEditFrom.DateTime, this.dateEditTo.DateTime);

                // The script runs before the table is bound, so any rows or columns it adds or
                // removes are what the grid initializes with.
                FormInquiryEventArgs args = new FormInquiryEventArgs(this, this.myFormHelper.MasterDataTable);
                this.myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });

                this.gctrReport.DataSource = this.myFormHelper.MasterDataTable;
                // ForceInitialize builds the grid view for the new data source, and SortByOption
                // then applies the chosen sort to the bound columns.
                this.gctrReport.ForceInitialize();
                SortByOption();

                // Preview, print, design report and toggle options are enabled only after a
                // successful inquiry. The F6 to F8 shortcuts check these Enabled flags.
                this.printButton1.Enabled = true;
                this.barBtnDesignReport.Enabled = true;
                this.previewButton1.Enabled = true;
                this.sbtnToggleOptions.Enabled = true;
                // The criteria tab shows the helper's readable criteria lines, the same text that
                // is logged as activity details and passed to the report header.
                this.memoEditCriteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;
                VisibleColumn();

                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ExpiredItemBatchStringId.InquiredExpiredItemBatch, this.myUserAuthentication.LoginUserID), this.myFormHelper.Criteria.ReadableText);
            }
            finally
            {
                Cursor.Current = previousCursor;
            }
        }

        /// <summary>
        /// If the grid was never bound, an inquiry is run first through a simulated click. The date
        /// and report-option criteria are then copied again, so a preview reflects the controls'
        /// current values even after they changed since the last inquiry. Location, UOM and expiry
        /// options are not copied here and keep their values from the last inquiry.
        /// </summary>
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
            }

            myFormHelper.Criteria.FromDate = this.dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime.Date;
            myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            myFormHelper.Criteria.GroupBy = (BatchGroupOption)this.cbGroupBy.SelectedIndex;
            myFormHelper.Criteria.SortBy = (BatchSortOption)this.cbSortBy.SelectedIndex;

            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The access check sits inside the try, so a refused preview still restores the
                // cursor. The ReportInfo carries the print and export right codes, which are
                // separate from this preview right.
                if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_EXPIREDBATCH_PREVIEW", this))
                    return;

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ExpiredItemBatchStringId.ExpiredItemBatchReport), "STK_REPORT_EXPIREDBATCH_PRINT", "STK_REPORT_EXPIREDBATCH_EXPORT", myFormHelper.Criteria.ReadableText);
                ReportTool.PreviewReport("Expired Item Batch", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, e.DefaultReport, false, this.myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = previousCursor;
            }
        }

        /// <summary>
        /// Follows the same steps as preview: run an inquiry if the grid is unbound, copy the date
        /// and report-option criteria, check the print right, and print with the helper's designer
        /// data source and report option.
        /// </summary>
        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
            }
            myFormHelper.Criteria.FromDate = this.dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime.Date;
            myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            myFormHelper.Criteria.GroupBy = (BatchGroupOption)this.cbGroupBy.SelectedIndex;
            myFormHelper.Criteria.SortBy = (BatchSortOption)this.cbSortBy.SelectedIndex;

            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_EXPIREDBATCH_PRINT", this))
                    return;

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ExpiredItemBatchStringId.ExpiredItemBatchReport), "STK_REPORT_EXPIREDBATCH_PRINT", "STK_REPORT_EXPIREDBATCH_EXPORT", myFormHelper.Criteria.ReadableText);
                ReportTool.PrintReport("Expired Item Batch", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, e.DefaultReport, this.myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = previousCursor;
            }
        }

        /// <summary>
        /// Flips the criteria panel's visibility and sets the button text to the action the next
        /// click will take, hiding the panel while it is shown and showing it while it is hidden.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            this.panelCriteria.Visible = !this.panelCriteria.Visible;

            if (this.panelCriteria.Visible)
                this.sbtnToggleOptions.Text = Localizer.GetString(ExpiredItemBatchStringId.Code_HideOptions);
            else
                this.sbtnToggleOptions.Text = Localizer.GetString(ExpiredItemBatchStringId.Code_ShowOptions);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Applies one of four layouts, one for each on/off combination of the multi-UOM and
        /// multi-location stock modules; exactly one if block matches. Each block sets the
        /// visibility of the UOM and location controls and grid columns, adds or removes the
        /// Location grouping choice, and positions the group boxes. Grid columns are hidden with
        /// VisibleIndex -1 and also kept out of the customization form, so users cannot bring them
        /// back.
        /// </summary>
        private void SetModuleFeature()
        {
            gbOther.Visible = true;
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            int width = 0;
            int height = 0;
            int x = 0;
            int y = 0;
            int newWidth = 0;
            int newHeight = 0;
            int newUOMX = 0;
            int newUOMY = 0;
            int newShowLocationX = 0;
            int newShowLocationY = 0;

            // With neither module on, the whole "other" group box is hidden, the report options
            // box moves up to y 10, and the criteria panel shrinks to height 184.
            if (!moduleController.MultiUOM.Enable && !moduleController.MultiLocationStock.Enable)
            {
                this.cbUOMOption.Visible = false;
                lblUOM.Visible = false;
                this.colUOM.VisibleIndex = -1;
                this.colUOM.OptionsColumn.ShowInCustomizationForm = false;
                this.chkedtShowLocation.Visible = false;
                this.colLocation.VisibleIndex = -1;
                this.colLocation.OptionsColumn.ShowInCustomizationForm = false;

                // The Location choice is found by its localized text, so the check and the removal
                // depend on Localizer returning the same string each time.
                if (this.cbGroupBy.Properties.Items.Contains(Localizer.GetString(BatchGroupOption.Location)))
                {
                    this.cbGroupBy.Properties.Items.BeginUpdate();
                    this.cbGroupBy.Properties.Items.Remove(Localizer.GetString(BatchGroupOption.Location));
                    this.cbGroupBy.Properties.Items.EndUpdate();
                }

                this.gbOther.Visible = false;
                // Design-time pixel values are scaled by AutoScaleDimensions divided by 96. For
                // example, if AutoScaleDimensions.Width is 144, the factor is 1.5 and x =
                // round(1.5 × 482) = 723; at 96, the value stays 482.
                x = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)482));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)10));
                this.gbReportOption.Location = new System.Drawing.Point(x, y);
                width = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)720));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)184));
                this.panelCriteria.Size = new System.Drawing.Size(width, height);
            }

            // With both modules on, the "other" box holds the Show Location check box at y 30 and
            // the UOM label and combo box at about y 53 to 56. It is 82 high, and the report
            // options box moves to y 100 and the panel grows to 210 to fit both rows.
            if (moduleController.MultiUOM.Enable && moduleController.MultiLocationStock.Enable)
            {
                this.cbUOMOption.Visible = true;
                lblUOM.Visible = true;
                this.colUOM.VisibleIndex = 6;
                this.colUOM.OptionsColumn.ShowInCustomizationForm = true;
                this.chkedtShowLocation.Visible = true;
                this.colLocation.VisibleIndex = 5;
                this.colLocation.OptionsColumn.ShowInCustomizationForm = true;

                // Location is put back at index 2, the index that the Show Location guards in
                // chkedtShowLocation_CheckedChanged and cbGroupBy_SelectedIndexChanged test for.
                if (!this.cbGroupBy.Properties.Items.Contains(Localizer.GetString(BatchGroupOption.Location)))
                {
                    this.cbGroupBy.Properties.Items.BeginUpdate();
                    this.cbGroupBy.Properties.Items.Insert(2, Localizer.GetString(BatchGroupOption.Location));
                    this.cbGroupBy.Properties.Items.EndUpdate();
                }

                this.gbOther.Visible = true;

                width = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)248));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)82));
                this.gbOther.Size = new System.Drawing.Size(width, height);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)482));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)100));
                this.gbReportOption.Location = new System.Drawing.Point(x, y);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)720));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)210));

                this.panelCriteria.Size = new System.Drawing.Size(width, height);

                newUOMX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)10));
                newUOMY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)56));
                this.lblUOM.Location = new System.Drawing.Point(newUOMX, newUOMY);

                newWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)96));
                newHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)53));
                this.cbUOMOption.Location = new System.Drawing.Point(newWidth, newHeight);

                newShowLocationX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)10));
                newShowLocationY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)30));
                this.chkedtShowLocation.Location = new System.Drawing.Point(newShowLocationX, newShowLocationY);
            }

            // Multi-UOM only: the UOM row moves up to y 30 where Show Location would sit, the box
            // shrinks to height 60, and the report options box sits at y 74.
            if (moduleController.MultiUOM.Enable && !moduleController.MultiLocationStock.Enable)
            {
                this.cbUOMOption.Visible = true;
                lblUOM.Visible = true;
                this.colUOM.VisibleIndex = 6;
                this.colUOM.OptionsColumn.ShowInCustomizationForm = true;
                this.chkedtShowLocation.Visible = false;
                this.colLocation.VisibleIndex = -1;
                this.colLocation.OptionsColumn.ShowInCustomizationForm = false;

                if (this.cbGroupBy.Properties.Items.Contains(Localizer.GetString(BatchGroupOption.Location)))
                {
                    this.cbGroupBy.Properties.Items.BeginUpdate();
                    this.cbGroupBy.Properties.Items.Remove(Localizer.GetString(BatchGroupOption.Location));
                    this.cbGroupBy.Properties.Items.EndUpdate();
                }

                this.gbOther.Visible = true;

                newUOMX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)10));
                newUOMY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)30));
                this.lblUOM.Location = new System.Drawing.Point(newUOMX, newUOMY);

                newWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)96));
                newHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)30));
                this.cbUOMOption.Location = new System.Drawing.Point(newWidth, newHeight);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)248));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)60));
                this.gbOther.Size = new System.Drawing.Size(width, height);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)482));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)74));
                this.gbReportOption.Location = new System.Drawing.Point(x, y);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)720));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)184));
                this.panelCriteria.Size = new System.Drawing.Size(width, height);
            }

            // Multi-location only: Show Location takes the single row at y 30, the Location
            // grouping choice is restored at index 2, and the sizes match the multi-UOM-only
            // layout.
            if (!moduleController.MultiUOM.Enable && moduleController.MultiLocationStock.Enable)
            {
                this.cbUOMOption.Visible = false;
                lblUOM.Visible = false;
                this.colUOM.VisibleIndex = -1;
                this.colUOM.OptionsColumn.ShowInCustomizationForm = false;
                this.chkedtShowLocation.Visible = true;
                this.colLocation.VisibleIndex = 5;
                this.colLocation.OptionsColumn.ShowInCustomizationForm = true;

                if (!this.cbGroupBy.Properties.Items.Contains(Localizer.GetString(BatchGroupOption.Location)))
                {
                    this.cbGroupBy.Properties.Items.BeginUpdate();
                    this.cbGroupBy.Properties.Items.Insert(2, Localizer.GetString(BatchGroupOption.Location));
                    this.cbGroupBy.Properties.Items.EndUpdate();
                }

                this.gbOther.Visible = true;

                newShowLocationX = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)10));
                newShowLocationY = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)30));
                this.chkedtShowLocation.Location = new System.Drawing.Point(newShowLocationX, newShowLocationY);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)248));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)60));
                this.gbOther.Size = new System.Drawing.Size(width, height);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)482));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)74));
                this.gbReportOption.Location = new System.Drawing.Point(x, y);

                width = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * (float)720));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * (float)184));
                this.panelCriteria.Size = new System.Drawing.Size(width, height);
            }
        }

        /// <summary>
        /// Module-controller listener. It queues SetModuleFeature onto the form's UI thread with
        /// BeginInvoke, so the layout change runs after the notification returns and on the thread
        /// that owns the controls.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature), new object[] { });
        }


        /// <summary>
        /// Called after each inquiry. It shows the Location column at position 5 when Show Location
        /// is checked and hides it otherwise, which overrides the position SetModuleFeature gave
        /// it.
        /// </summary>
        private void VisibleColumn()
        {
            if (this.chkedtShowLocation.Checked == false)
            {
                this.colLocation.VisibleIndex = -1;
            }
            else
            {
                this.colLocation.VisibleIndex = 5;
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control: F9 runs an
        /// inquiry, F8 previews, F7 prints and F6 toggles the options panel. Each key acts only
        /// when its button is enabled, so F8, F7 and F6 do nothing until the first inquiry.
        /// </summary>
        private void FormExpiredItemBatch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                {
                    this.sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton1.Enabled)
                {
                    this.previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton1.Enabled)
                {
                    this.printButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                {
                    this.sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Copies the grouping, sorting, criteria display and date range into the criteria before
        /// opening the designer. This menu item is enabled only after an inquiry.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myFormHelper.Criteria.GroupBy = (BatchGroupOption)this.cbGroupBy.SelectedIndex;
            myFormHelper.Criteria.SortBy = (BatchSortOption)this.cbSortBy.SelectedIndex;
            myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            myFormHelper.Criteria.FromDate = this.dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime.Date;
            this.myFormHelper.DesignReport();
        }

        /// <summary>
        /// The dialog edits the helper's ReportOption object, which is then saved straight away.
        /// Later previews and prints pass the same object.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Grouping by Location (index 2) needs the Location column, so unchecking Show Location
        /// while that grouping is selected shows a message and resets the grouping to index 0.
        /// Setting the index raises cbGroupBy_SelectedIndexChanged again, but with index 0 its
        /// guard does nothing.
        /// </summary>
        private void chkedtShowLocation_CheckedChanged(object sender, EventArgs e)
        {
            if (cbGroupBy.SelectedIndex == 2 && chkedtShowLocation.Checked == false)
            {
                CYDETOR.Application.AppMessage.ShowMessage(Localizer.GetString(ExpiredItemBatchStringId.ErrorMessage_SelectShowLocation));
                this.cbGroupBy.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same guard from the other side: picking the Location grouping (index 2) while Show
        /// Location is unchecked is refused and the grouping returns to index 0.
        /// </summary>
        private void cbGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbGroupBy.SelectedIndex == 2 && chkedtShowLocation.Checked == false)
            {
                CYDETOR.Application.AppMessage.ShowMessage(Localizer.GetString(ExpiredItemBatchStringId.ErrorMessage_SelectShowLocation));
                this.cbGroupBy.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The three filter selectors rebuild their lookup lists each time the form is activated,
        /// so items, groups and types added in other windows appear here.
        /// </summary>
        private void FormExpiredItemBatch_Activated(object sender, EventArgs e)
        {
            ucItemSelector1.RefreshLookupEditBuilder();
            ucItemGroupSelector1.RefreshLookupEditBuilder();
            ucItemTypeSelector1.RefreshLookupEditBuilder();
        }

        /// <summary>
        /// Sorting is applied to the grid as soon as the choice changes, without a new inquiry.
        /// </summary>
        private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortByOption();
        }

        /// <summary>
        /// The Design Report item is visible only when the user holds the TOOLS_RPT_SHOW right. Its
        /// Enabled state is handled separately by the constructor and the inquiry.
        /// </summary>
        void RefreshDesignReport()
        {
            bool accessible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");

            this.barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(accessible);
        }

        /// <summary>
        /// The array order must match BatchSortOption values: the column at the option's index is
        /// sorted ascending, and every other listed column's sort is cleared. For example, option
        /// value 3 sorts by ExpiryDate, and value 0 sorts by BatchNo.
        /// </summary>
        void SortByOption()
        {
            string[] nameDataList = { "BatchNo", "BalQty", "ManufacturedDate", "ExpiryDate", "LastSaleDate" };
            BatchSortOption option = (BatchSortOption)this.cbSortBy.SelectedIndex;

            for (int i = 0; i < nameDataList.Length; i++)
            {
                string name = nameDataList[i];
                this.gridView1.Columns[name].SortOrder = i == (int)option ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Saves the helper's settings on close and ignores any exception from saving, so a failed
        /// save never blocks closing. Setting the field to null makes a repeated FormClosed call
        /// skip the save.
        /// </summary>
        private void FormExpiredItemBatch_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch { }
                myFormHelper = null;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which owns barManager1, and then lets the
        /// base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code
        /// <summary>
        /// Builds the controls, the grid columns bound by FieldName, and the menu bar, and wires
        /// the event handlers. Texts, sizes and positions come from the form's resources through
        /// ApplyResources. KeyPreview is turned on for the function-key shortcuts, and
        /// AutoScaleMode is set to Dpi.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExpiredItemBatch));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.cbUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtShowLocation = new DevExpress.XtraEditors.CheckEdit();
            this.lblUOM = new System.Windows.Forms.Label();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbExpiryItemBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManufacturedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastSaleDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpiryItemBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReportOption);
            this.panelCriteria.Controls.Add(this.gbOther);
            this.panelCriteria.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReportOption
            // 
            this.gbReportOption.Controls.Add(this.cbSortBy);
            this.gbReportOption.Controls.Add(this.cbGroupBy);
            this.gbReportOption.Controls.Add(this.label9);
            this.gbReportOption.Controls.Add(this.label8);
            this.gbReportOption.Controls.Add(this.chkedtShowCriteria);
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Name = "gbReportOption";
            // 
            // cbSortBy
            // 
            resources.ApplyResources(this.cbSortBy, "cbSortBy");
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons"))))});
            this.cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortBy.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
            // 
            // cbGroupBy
            // 
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbGroupBy_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.cbUOMOption);
            this.gbOther.Controls.Add(this.chkedtShowLocation);
            this.gbOther.Controls.Add(this.lblUOM);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // cbUOMOption
            // 
            resources.ApplyResources(this.cbUOMOption, "cbUOMOption");
            this.cbUOMOption.Name = "cbUOMOption";
            this.cbUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbUOMOption.Properties.Buttons"))))});
            this.cbUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // chkedtShowLocation
            // 
            resources.ApplyResources(this.chkedtShowLocation, "chkedtShowLocation");
            this.chkedtShowLocation.Name = "chkedtShowLocation";
            this.chkedtShowLocation.Properties.Caption = resources.GetString("chkedtShowLocation.Properties.Caption");
            this.chkedtShowLocation.CheckedChanged += new System.EventHandler(this.chkedtShowLocation_CheckedChanged);
            // 
            // lblUOM
            // 
            resources.ApplyResources(this.lblUOM, "lblUOM");
            this.lblUOM.Name = "lblUOM";
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucItemSelector1);
            this.gbFilter.Controls.Add(this.ucItemTypeSelector1);
            this.gbFilter.Controls.Add(this.ucItemGroupSelector1);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.label6);
            this.gbFilter.Controls.Add(this.cbExpiryItemBy);
            this.gbFilter.Controls.Add(this.label5);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cbExpiryItemBy
            // 
            resources.ApplyResources(this.cbExpiryItemBy, "cbExpiryItemBy");
            this.cbExpiryItemBy.Name = "cbExpiryItemBy";
            this.cbExpiryItemBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbExpiryItemBy.Properties.Buttons"))))});
            this.cbExpiryItemBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.MainView = this.gridView1;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colDescription,
            this.colBatchNo,
            this.colBatchDescription,
            this.colItemGroup,
            this.colItemType,
            this.colLocation,
            this.colUOM,
            this.colBalQty,
            this.colManufacturedDate,
            this.colExpiryDate,
            this.colLastSaleDate});
            this.gridView1.GridControl = this.gctrReport;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "ItemDescription";
            this.colDescription.Name = "colDescription";
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            // 
            // colBatchDescription
            // 
            resources.ApplyResources(this.colBatchDescription, "colBatchDescription");
            this.colBatchDescription.FieldName = "BatchDescription";
            this.colBatchDescription.Name = "colBatchDescription";
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colBalQty
            // 
            resources.ApplyResources(this.colBalQty, "colBalQty");
            this.colBalQty.FieldName = "BalQty";
            this.colBalQty.Name = "colBalQty";
            // 
            // colManufacturedDate
            // 
            resources.ApplyResources(this.colManufacturedDate, "colManufacturedDate");
            this.colManufacturedDate.FieldName = "ManufacturedDate";
            this.colManufacturedDate.Name = "colManufacturedDate";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colLastSaleDate
            // 
            resources.ApplyResources(this.colLastSaleDate, "colLastSaleDate");
            this.colLastSaleDate.FieldName = "LastSaleDate";
            this.colLastSaleDate.Name = "colLastSaleDate";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.sbtnClose);
            this.panelBottom.Controls.Add(this.sbtnToggleOptions);
            this.panelBottom.Controls.Add(this.printButton1);
            this.panelBottom.Controls.Add(this.previewButton1);
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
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
            this.barReportOptions});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 2;
            this.barReportOptions.Name = "barReportOptions";
            this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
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
            this.panelHeader1.HelpTopicId = "Item_Batch_No.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormExpiredItemBatch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormExpiredItemBatch";
            this.Activated += new System.EventHandler(this.FormExpiredItemBatch_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormExpiredItemBatch_FormClosed);
            this.Load += new System.EventHandler(this.FormExpiredItemBatch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormExpiredItemBatch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpiryItemBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
