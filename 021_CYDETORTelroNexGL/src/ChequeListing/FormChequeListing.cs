/*
 * Runs a cheque listing inquiry. The user sets a date range, cheque, cancelled-document and sort
 * options; the form copies them into the criteria of a ChequeListingFormHelper, asks the helper to
 * inquire, and binds its dtblChequeListing table to the grid. Preview and print use the same
 * helper and criteria, and run an inquiry first if the grid has never been bound. A row can be
 * opened as its source document by double-click or the context menu, subject to the drill-down
 * access right. A script object receives OnFormInitialize on load and OnFormInquiry after each
 * inquiry. The currency columns follow the multi-currency module setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.XtraUtils;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.ChequeListing
{
    [SingleInstanceThreadForm]
    public partial class FormChequeListing : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members...

        /// <summary>
        /// Connection setting passed to every helper, report, access-right, module and activity
        /// call on this form.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds the criteria and the result table shared by inquiry, preview, print and report
        /// design. It is set to null once settings are saved on close.
        /// </summary>
        private ChequeListingFormHelper myFormHelper;
        /// <summary>
        /// Records which mouse button went down on gridView1, so the double-click handler can
        /// ignore anything but a left click.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;

        /// <summary>
        /// Kept so Dispose can remove the same delegate instance that Load registered with the
        /// module controller.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;

        /// <summary>
        /// Aliases of dateEditFrom and dateEditTo, assigned in InitializeUserControls. The
        /// inquiry's validation reads these, while the criteria are filled from the designer fields
        /// directly.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit myFromDateEdit;
        private DevExpress.XtraEditors.DateEdit myToDateEdit;

        /// <summary>
        /// Script object for "ChequeListingReport". Its OnFormInitialize and OnFormInquiry methods
        /// are called with the event-argument classes below.
        /// </summary>
        private ScriptObject myScriptObject;
        #endregion

        protected Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Wraps the form so script handlers can reach its helper, criteria panel, button panel,
        /// tab control, grid and connection setting without touching private fields.
        /// </summary>
        public class FormEventArgs
        {
            private FormChequeListing myForm;

            public FormEventArgs(FormChequeListing form)
            {
                myForm = form;
            }

            /// <summary>
            /// Reads the helper at the time of the call, so after the form has closed this returns
            /// null.
            /// </summary>
            public ChequeListingFormHelper Command { get { return myForm.myFormHelper; } }
            public DevExpress.XtraEditors.PanelControl PanelCriteria { get { return myForm.panelCriteria; } }
            public DevExpress.XtraEditors.PanelControl PanelButtons { get { return myForm.panelBottom; } }
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myForm.xtraTabControl1; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.gctrReport; } }
            public FormChequeListing Form { get { return myForm; } } 
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        /// <summary>
        /// Passed to OnFormInitialize during Load, after the currency columns have been arranged.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormChequeListing form) : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormInquiry with the same DataTable instance that was just bound to the
        /// grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private System.Data.DataTable myResultTable;

            public FormInquiryEventArgs(FormChequeListing form, System.Data.DataTable resultTable) : base(form)
            {
                myResultTable = resultTable;
            }

            public System.Data.DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }

        #region Constructor, Destructor, Dispose...
        /// <summary>
        /// Order matters here. The combo boxes are filled before InitializeSettings assigns their
        /// SelectedIndex, and the helper is created before its Criteria are read. Each combo's
        /// items come from Localizer.GetEnumStrings on an enum, and the code casts between item
        /// index and enum value, so item order must match the enum's underlying values.
        /// </summary>
        public FormChequeListing(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myScriptObject = ScriptManager.CreateObject(dbSetting, "ChequeListingReport");

            cbCancelledOption.Properties.Items.Clear();
            cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));

            cbSortBy.Properties.Items.Clear();
            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SortByOption)));

            cbChequeOptions.Properties.Items.Clear();
            cbChequeOptions.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ChequeOptions)));

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFormHelper = ChequeListingFormHelper.Create(myDBSetting);

            previewButton1.ReportType = "Cheque Listing";
            previewButton1.SetDBSetting(myDBSetting);

            printButton1.ReportType = "Cheque Listing";
            printButton1.SetDBSetting(myDBSetting);

            // Both ends default to today, so the first inquiry covers a single day unless the user
            // changes them. InitializeSettings then copies these dates into the criteria,
            // overwriting any dates the criteria already held.
            DateTime dateTo = DateTime.Today;
            DateTime dateFrom = DateTime.Today;
            dateEditFrom.DateTime = dateFrom;
            dateEditTo.DateTime = dateTo;

            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();

            // Design Report stays disabled until an inquiry has produced data. RefreshDesignReport
            // separately decides whether the item is visible at all.
            barBtnDesignReport.Enabled = false;
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
            XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gridView1);

            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            this.myMouseDownHelper.Init(gridView1);

            // Right-clicking selects the row under the pointer, so View Source Document, which
            // reads the focused row in GoToDocument, acts on the row that was clicked.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gridView1);

            RefreshDesignReport();
            // Registered as a listener so Design Report visibility is recomputed if access rights
            // change while the form is open.
            myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Cheque_Listing_Report.htm");
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ChequeListingStringId.OpenedChequeListingWindow, myUserAuthentication.LoginUserID), "");
        }
        #endregion

        #region InitializeComponent...
        private void InitializeUserControls()
        {
            myFromDateEdit = dateEditFrom;
            myToDateEdit = dateEditTo;
        }
        /// <summary>
        /// Setting cbSortBy.SelectedIndex here can raise cbSortBy_SelectedIndexChanged, which sets
        /// the grid's sort columns before any data is bound.
        /// </summary>
        private void InitializeSettings()
        {
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;

            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkedtShowCashAccount.Checked = myFormHelper.Criteria.ShowCashAccount;
            cbCancelledOption.SelectedIndex = (int)myFormHelper.Criteria.IsPrintCancelled;
            cbSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
            cbChequeOptions.SelectedIndex = (int)myFormHelper.Criteria.ChequeOption;
        }

        /// <summary>
        /// Registers display formats by field name: Date for DocDate, Currency for the amount and
        /// bank charge, CurrencyRate for both rate fields. It then applies them to this form's
        /// controls.
        /// </summary>
        private void InitializeFormControl()
        {
            XtraUtils.FormControlUtil formUtil = new FormControlUtil(myDBSetting, false);
            formUtil.AddField("DocDate", "Date");
            formUtil.AddField("PaymentAmt", "Currency");
            formUtil.AddField("BankCharge", "Currency");
            formUtil.AddField("ToBankRate", "CurrencyRate");
            formUtil.AddField("CurrencyRate", "CurrencyRate");

            formUtil.InitControls(this);
        }
        #endregion

        /// <summary>
        /// Validation runs before the criteria are touched, so a rejected date range leaves the
        /// previous criteria and grid contents as they were.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor originalCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // make sure date must within bounery.
            DateTime startDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;

            // A From date earlier than the fiscal year's actual data start is reset to that start
            // date. Nothing is fetched on this click, and the user must run the inquiry again.
            if (myFromDateEdit.DateTime < startDate)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ChequeListingStringId.ErrorMessage_DataRangeIncorrect_MustEqualOrLarger, startDate.ToLongDateString()));
                myFromDateEdit.DateTime = startDate;
                myFromDateEdit.Focus();
                return;
            }

            // Compares full DateTime values, including any time part, whereas the criteria below
            // keep only the .Date part.
            if(myFromDateEdit.DateTime > myToDateEdit.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ChequeListingStringId.ErrorMessage_DataRangeIncorrect_MustLarger));
                myFromDateEdit.Focus();
                return;
            }

            // update criteria
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            // Combo indexes are cast straight to enums; for example, index 1 of cbSortBy becomes
            // (SortByOption)1.
            myFormHelper.Criteria.SortBy = (SortByOption)cbSortBy.SelectedIndex;
            myFormHelper.Criteria.ChequeOption = (ChequeOptions)cbChequeOptions.SelectedIndex;
            myFormHelper.Criteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;
            myFormHelper.Criteria.ShowCashAccount = chkedtShowCashAccount.Checked;

            // update report option
            myFormHelper.ReportOptions();

            // inquiry
            myFormHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime);

            // Rebinding to the helper's table replaces the previous result. ForceInitialize
            // initializes the view against the new source before the sort orders below are set.
            gctrReport.DataSource = myFormHelper.dtblChequeListing;
            gctrReport.ForceInitialize();
            sbtnToggleOptions.Enabled = true;
            barBtnDesignReport.Enabled = true;

            // Re-applies the sort chosen in cbSortBy: index 0 sorts by DocNo, index 1 by DocDate,
            // and any other index leaves both orders unchanged. The ascending PaymentMethod sort
            // set in InitializeComponent is not touched.
            if (cbSortBy.SelectedIndex == 0)
            {
                gridView1.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
                gridView1.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
            }
            else if (cbSortBy.SelectedIndex == 1)
            {
                gridView1.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
                gridView1.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
            }

            // Fills the Criteria tab with the helper's readable criteria lines, one per memo line.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ChequeListingStringId.InquiredChequeListing, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);

            // The cursor is restored before the script hook runs, so time spent in OnFormInquiry
            // is not shown as a wait cursor.
            System.Windows.Forms.Cursor.Current = originalCursor;

            FormInquiryEventArgs e1 = new FormInquiryEventArgs(this, myFormHelper.dtblChequeListing);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { e1.GetType() }, new object[] { e1 });
        }

        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // If nothing has been inquired yet, a full inquiry runs through the button, date
            // validation included, before the preview continues.
            if (gctrReport.DataSource == null)
                sbtnInquiry.PerformClick();

            // Preview requires GL_REPORT_CHQ_LISTING_PREVIEW. The print and export right names are
            // passed on to the report through ReportInfo below.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_CHQ_LISTING_PREVIEW", this))
                return;

            // Sort and show-criteria are re-read because the user can change them after the last
            // inquiry. All other criteria keep the values from that inquiry.
            myFormHelper.Criteria.SortBy = (SortByOption)cbSortBy.SelectedIndex;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;

            System.Windows.Forms.Cursor originalCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                // ReportInfo carries the localized title, the access-right names used for printing
                // and exporting from the preview, and the readable criteria text.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ChequeListingString.ChequeListingReport), 
                                                        "GL_REPORT_CHQ_LISTING_PRINT", 
                                                        "GL_REPORT_CHQ_LISTING_EXPORT", 
                                                        myFormHelper.Criteria.ReadableText);

                // Any exception from report generation still passes through the finally block,
                // which restores the cursor.
                CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Cheque Listing", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = originalCursor;
            }

        }

        /// <summary>
        /// Follows the same flow as previewButton1_Preview, but checks the print right and prints
        /// directly instead of previewing.
        /// </summary>
        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
                sbtnInquiry.PerformClick();

            if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_CHQ_LISTING_PRINT", this)) return;

            myFormHelper.Criteria.SortBy = (SortByOption)cbSortBy.SelectedIndex;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;

            System.Windows.Forms.Cursor originalCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ChequeListingString.ChequeListingReport),
                                                        "GL_REPORT_CHQ_LISTING_PRINT",
                                                        "GL_REPORT_CHQ_LISTING_EXPORT",
                                                        myFormHelper.Criteria.ReadableText);

                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Cheque Listing", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = originalCursor;
            }
        }

        /// <summary>
        /// The caption names the next action, so it reads as hide options while the criteria panel
        /// is visible and show options while it is hidden.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;

            if (panelCriteria.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString(ChequeListingStringId.Code_HideOptions);
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString(ChequeListingStringId.Code_ShowOptions);
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so these keys work whichever control has focus. F9 runs the inquiry,
        /// F8 previews, F7 prints and F6 toggles options, each only while its button is enabled.
        /// </summary>
        private void FormReceivedIssuedChequeListing_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                {
                    sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled)
                {
                    previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled)
                {
                    printButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                {
                    sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// Module features are applied and the listener registered before the script's
        /// OnFormInitialize runs, so the script sees the columns already arranged.
        /// </summary>
        private void FormReceivedIssuedChequeListing_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            FormInitializeEventArgs e1 = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e1.GetType() }, new object[] { e1 });
        }

        /// <summary>
        /// Lets the user re-sort the current results without a new inquiry, using the same
        /// index-to-column mapping as sbtnInquiry_Click.
        /// </summary>
        private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSortBy.SelectedIndex == 0)
            {
                gridView1.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
                gridView1.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
            }
            else if (cbSortBy.SelectedIndex == 1)
            {
                gridView1.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
                gridView1.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Only the dates are refreshed from the controls before DesignReport is called. The other
        /// criteria keep the values from the last inquiry.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// The dialog edits myFormHelper.ReportOption, which is saved as soon as the dialog
        /// returns.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);

            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Handles only popupMenuReport. The menu is cancelled for users without SYS_BHV_DRILLDOWN
        /// or when no hit information is found.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenuReport)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            // GetGridHitInfo takes this view by ref. The comparison with gridView1 below relies on
            // it being replaced by the view under the pointer.
            DevExpress.XtraGrid.Views.Grid.GridView contextView = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(this.gctrReport, ref contextView);

            if (hitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            // There are three outcomes. On a gridView1 data row the item is shown; elsewhere
            // outside the column header and group panel the menu opens with the item hidden; over
            // those two panels the menu is cancelled.
            if (hitInfo.InRow && (contextView == gridView1))
            {
                barbtnViewSourceDocument.Visibility = BarItemVisibility.Always;
            }
            else if (!hitInfo.InColumnPanel && !hitInfo.InGroupPanel)
            {
                barbtnViewSourceDocument.Visibility = BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
                return;
            }
        }

        private void barbtnViewSourceDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            GoToDocument();
        }

        /// <summary>
        /// Opens the source document only when the left button was pressed, the pointer is on a row
        /// and the user has SYS_BHV_DRILLDOWN. Otherwise the double-click does nothing.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            if (!this.myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            bool isOnRow = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridView).InRow;
            if (isOnRow && this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Enables View Source Document whenever the view has any rows, even if the focused row is
        /// a group row. GoToDocument then finds no DataRow and does nothing.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            bool inRow = gridView.RowCount > 0;

            if (barbtnViewSourceDocument != null)
                barbtnViewSourceDocument.Enabled = inRow;
        }

        #region Check Module Control...

        /// <summary>
        /// With multi-currency enabled, the currency code and rate columns are placed at visible
        /// positions 3 and 4. Otherwise VisibleIndex -1 hides them and they are removed from the
        /// customization form, so users cannot add them back.
        /// </summary>
        private void SetModuleFeature()
        {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                colCurrencyCode.VisibleIndex = 3;
                colCurrencyRate.VisibleIndex = 4;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                colCurrencyCode.VisibleIndex = -1;
                colCurrencyRate.VisibleIndex = -1;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// BeginInvoke queues SetModuleFeature on the thread that owns the form and returns at
        /// once. The grid columns are therefore changed only on that thread, whichever thread
        /// raised the notification.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        #endregion

        #region GoTo source document...

        /// <summary>
        /// Uses the focused view's focused row. The bound table must contain DocType and DocKey,
        /// although the grid has no column for either. A null DataRow, such as from a group row,
        /// opens nothing.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)gctrReport.FocusedView;
            System.Data.DataRow currentRow = gridView.GetDataRow(gridView.FocusedRowHandle);

            if (currentRow != null)
            {
                string docType = currentRow["DocType"].ToString();
                long docKey = CYDETOR.Data.Convert.ToInt64(currentRow["DocKey"]);

                DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Visibility follows TOOLS_RPT_SHOW. This is independent of the Enabled flag, which the
        /// inquiry sets.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool access = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = access ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
        #endregion

        #region User Options
        /// <summary>
        /// Settings are saved when the form closes. A failed SaveSetting is ignored so it cannot
        /// stop the close, and clearing the helper makes a repeated close event do nothing.
        /// </summary>
        private void FormChequeListing_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch
                {
                }
                myFormHelper = null;
            }
        }
        #endregion

        /// <summary>
        /// The module listener registered on Load is removed before the components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController != null)
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
