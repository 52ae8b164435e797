/*
 * Shows, for a chosen report date and debtor filter, a master grid of source documents with their
 * tax, collected and outstanding amounts, and a detail grid of the payment rows knocked off
 * against each one. The constructor builds the controls, loads the settings, creates the form
 * helper and sets up both grid views; Load then gives the debtor selector the helper's debtor
 * filter. Inquiry (the button or F9) checks the date, has the helper fill its table, rebinds the
 * grid and shows currency columns only when needed. Double-clicking a row opens its document, old
 * rows are highlighted, and closing saves the helper's settings and releases it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.GL.OutstandingServiceTaxListing
{
    [SingleInstanceThreadForm]
    public class FormOutstandingServiceTaxListing : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds the query criteria and the result table; it is set to null once the form closes,
        /// which stops the row highlighting in GvMaster_RowCellStyle.
        /// </summary>
        private OutstandingServiceTaxListingFormHelper myFormHelper = null;

        /// <summary>
        /// Refers to the same DateEdit as dateEditReport (assigned in InitializeUserControls), so
        /// the date check and Inquire read one control.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit myReportDate;
        /// <summary>
        /// Records which mouse button went down, so the double-click handlers can ignore
        /// double-clicks made with the right button, which these grids treat as row selection.
        /// </summary>
        private MouseDownHelper myMouseDownHelper = null;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected TelroNex.Authentication.UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.DateEdit dateEditReport;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.GridControl gctrOutstandingServiceTaxListing;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceType;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colGainLossDate;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTaxableAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTax2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstandingLocalTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstandingLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstandingLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;

        public FormOutstandingServiceTaxListing(DBSetting dbSetting)
        {
            // The controls must exist before any later step here touches the grids or the date
            // editor.
            InitializeComponent();
            this.AfterInitializeComponent();

            this.myDBSetting = dbSetting;
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            this.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            // The helper must be created here, before Load reads Criteria.DebtorFilter from it.
            this.myFormHelper = OutstandingServiceTaxListingFormHelper.Create(this.myDBSetting);
            this.myMouseDownHelper = new MouseDownHelper();
            this.myMouseDownHelper.Init(this.gvMaster);
            this.myMouseDownHelper.Init(this.gvDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvDetail);

            // Defaults the report date to today, so an inquiry works without the user picking a
            // date.
            this.dateEditReport.DateTime = DateTime.Today;

            // Sets myReportDate, which the inquiry's date check needs.
            this.InitializeUserControls();
            this.InitializeFormControl();

            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvMaster);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvDetail);

            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvMaster);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvDetail);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "How_does_gst_work.htm");

            // Records in the activity log that this user opened the window.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(OutstandingServiceTaxListingStringId.OpenedOutstandingServiceTaxListingWindow, myUserAuthentication.LoginUserID), "");

        }

        #region InitializeUserControl
        /// <summary>
        /// Points the myReportDate field at the date editor on the form.
        /// </summary>
        private void InitializeUserControls()
        {
            this.myReportDate = this.dateEditReport;
         
        }
        #endregion

        /// <summary>
        /// Registers field names with a format category (Date, Currency, CurrencyRate), then
        /// InitControls applies those formats to the matching controls on this form.
        /// </summary>
        private void InitializeFormControl()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil fcu = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);

            fcu.AddField("PaymentDocDate", "Date");
            fcu.AddField("DocDate", "Date");
            fcu.AddField("TaxDate", "Date");
            fcu.AddField("GainLossDate", "Date");
            fcu.AddField("KnockOffAmt", "Currency");
            fcu.AddField("NetTotal", "Currency");
            fcu.AddField("TaxableAmt", "Currency");
            fcu.AddField("LocalTaxableAmt", "Currency");
            fcu.AddField("OutstandingLocalTaxableAmt", "Currency");
            fcu.AddField("CollectedLocalTaxableAmt", "Currency");
            fcu.AddField("Tax", "Currency");
            fcu.AddField("LocalTax", "Currency");
            fcu.AddField("OutstandingLocalTax", "Currency");
            fcu.AddField("CollectedLocalTax", "Currency");
            fcu.AddField("Total", "Currency");
            fcu.AddField("LocalTotal", "Currency");
            fcu.AddField("OutstandingLocalTotal", "Currency");
            fcu.AddField("CollectedLocalTotal", "Currency");
            fcu.AddField("TaxRate", "Currency");
            fcu.AddField("PaymentAmt", "Currency");
            fcu.AddField("LocalPaymentAmt", "Currency");
            fcu.AddField("CurrencyRate", "CurrencyRate");
            fcu.AddField("KnockOffAmt", "Currency");

            fcu.InitControls(this);
        } 

        /// <summary>
        /// Runs the inquiry: it checks the date, fills and binds the data, sets which currency
        /// columns are visible, and logs the criteria used.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor holdCursor = System.Windows.Forms.Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Report dates earlier than the fiscal year's actual data start date are rejected.
            DateTime earliestDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (this.myReportDate.DateTime < earliestDate)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OutstandingServiceTaxListingStringId.ErrorMessage_DataRangeIncorrect_MustEqualOrLarger, earliestDate.ToLongDateString()));
                // Moves the editor to the earliest allowed date and focuses it, so the user can
                // run the inquiry again right away.
                this.myReportDate.DateTime = earliestDate;
                this.myReportDate.Focus();
                return;
            }

            this.myFormHelper.Inquire(this.dateEditReport);
            // Binding the table Inquire filled replaces whatever the grid showed before.
            this.gctrOutstandingServiceTaxListing.DataSource = myFormHelper.dtblOutstandingServiceTaxListing;
            this.gctrOutstandingServiceTaxListing.LevelTree.Nodes.Clear();
            // gvDetail becomes the template for child rows reached through a relation named
            // "MasterDetailRelation", so detail rows appear only if the bound data has a relation
            // of that name.
            this.gctrOutstandingServiceTaxListing.LevelTree.Nodes.Add("MasterDetailRelation", this.gvDetail);
            // Counts the rows whose CurrencyCode is not the local currency; for example, three
            // rows with one in a foreign currency give a count of 1, so the columns are shown,
            // while zero rows or all-local rows give 0 and hide them.
            int iNonLocalCurrencyCount = 0;
            foreach (DataRow row in myFormHelper.dtblOutstandingServiceTaxListing.Rows)
            {
                if (!row["CurrencyCode"].Equals(myGeneralSetting.LocalCurrencyCode)) iNonLocalCurrencyCount++;
            }

            if (iNonLocalCurrencyCount > 0)
            {
                // Visibility changes only when it differs from what is needed, so columns already
                // in the right state are left alone.
                if (!this.gvMaster.Columns["CurrencyCode"].Visible)
                {
                    this.gvMaster.Columns["CurrencyCode"].Visible = true;
                    this.gvMaster.Columns["CurrencyRate"].Visible = true;
                }
            }
            else
            {
                if (this.gvMaster.Columns["CurrencyCode"].Visible)
                {
                    this.gvMaster.Columns["CurrencyCode"].Visible = false;
                    this.gvMaster.Columns["CurrencyRate"].Visible = false;
                }
            }

            // Makes the grid build its views from the new data source and level tree right away.
            this.gctrOutstandingServiceTaxListing.ForceInitialize();

            // Logs the inquiry together with a readable form of the criteria the helper used.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(OutstandingServiceTaxListingStringId.InquiredOutstandingServiceTaxListing, myUserAuthentication.LoginUserID), this.myFormHelper.Criteria.ReadableText);

            Cursor.Current = holdCursor;
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Binds the debtor selector to the helper's DebtorFilter, so choices made in the selector
        /// become part of the helper's criteria.
        /// </summary>
        private void FormOutstandingServiceTaxListing_Load(object sender, EventArgs e)
        {
            this.ucDebtorSelector.Initialize(this.myDBSetting, this.myFormHelper.Criteria.DebtorFilter);
        }

        /// <summary>
        /// KeyPreview is on, so the form sees F9 before the focused control does; the key does
        /// nothing while the Inquiry button is disabled.
        /// </summary>
        private void FormOutstandingServiceTaxListing_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9 && sbtnInquiry.Enabled)
            {
                this.sbtnInquiry.PerformClick();
            }
        }

        /// <summary>
        /// Errors from SaveSetting are swallowed so closing cannot fail, and the finally block
        /// always clears the helper.
        /// </summary>
        private void FormOutstandingServiceTaxListing_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.myFormHelper != null)
            {
                try
                {
                    this.myFormHelper.SaveSetting();
                }
                catch { }

                finally { this.myFormHelper = null; }
            }
        }

        /// <summary>
        /// Opens the document only for a left-button double-click on a data row (not a header or
        /// empty space), and only if the user has the "SYS_BHV_DRILLDOWN" access right.
        /// </summary>
        private void gvMaster_DoubleClick(object sender, EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown) return;
            if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                this.GoToDocument();
            }
        }

        /// <summary>
        /// Uses the same checks as the master view and opens the payment document of the focused
        /// detail row.
        /// </summary>
        private void GvDetail_DoubleClick(object sender, EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown) return;
            if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                this.GoToDocument();
            }
        }

        /// <summary>
        /// Works from whichever view has focus: a view named "gvMaster" yields SourceType and
        /// SourceKey, and any other view yields PaymentDocType and PaymentDocKey. Nothing opens
        /// when no row is focused.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView view = ((ColumnView)this.gctrOutstandingServiceTaxListing.FocusedView);
            DataRow focusedRow = view.GetDataRow(view.FocusedRowHandle);
            if (focusedRow != null)
            {
                string docType = string.Empty;
                long docKey = -1;

                if (view.Name == "gvMaster")
                {
                    docType = focusedRow["SourceType"].ToString();
                    docKey = CYDETOR.Data.Convert.ToInt64(focusedRow["SourceKey"]);
                }
                else
                {
                    docType = focusedRow["PaymentDocType"].ToString();
                    docKey = CYDETOR.Data.Convert.ToInt64(focusedRow["PaymentDocKey"]);
                }

                DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// Selected rows are skipped so the selection colours stay visible, and nothing is drawn
        /// once the helper has been released.
        /// </summary>
        private void GvMaster_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (this.gvMaster.IsRowSelected(e.RowHandle) || this.myFormHelper == null)
                return;

            DataRow row = this.gvMaster.GetDataRow(e.RowHandle);
            if (row == null)
                return;

            DateTime TaxDate = CYDETOR.Data.Convert.ToDateTime(row["TaxDate"]);
            // A row is highlighted when its tax date plus one year is on or before the criteria's
            // report date; a tax date exactly one year before the report date compares equal (0)
            // and is highlighted, and one a day later is not.
            if (TaxDate.AddYears(1).CompareTo(this.myFormHelper.Criteria.ReportDate) <= 0)
            {
                e.Appearance.BackColor = System.Drawing.SystemColors.Info;
                e.Appearance.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Disposes the designer-created components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout: both views are read-only with footers, and the master view sorts by
        /// SourceType then DocNo. The level node links gvDetail through "MasterDetailRelation", and
        /// the summary types for the collected and outstanding columns come from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOutstandingServiceTaxListing));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPaymentDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGainLossDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTaxableAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrOutstandingServiceTaxListing = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSourceType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstandingLocalTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstandingLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstandingLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucDebtorSelector = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label15 = new System.Windows.Forms.Label();
            this.dateEditReport = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrOutstandingServiceTaxListing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReport.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPaymentDocType,
            this.colPaymentDocDate,
            this.colPaymentDocNo,
            this.colGainLossDate,
            this.colKnockOffAmt,
            this.colCollectedLocalTaxableAmt2,
            this.colCollectedLocalTax2,
            this.colCollectedLocalTotal2});
            this.gvDetail.GridControl = this.gctrOutstandingServiceTaxListing;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.AutoExpandAllGroups = true;
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsView.ShowFooter = true;
            this.gvDetail.DoubleClick += new System.EventHandler(this.GvDetail_DoubleClick);
            // 
            // colPaymentDocType
            // 
            resources.ApplyResources(this.colPaymentDocType, "colPaymentDocType");
            this.colPaymentDocType.FieldName = "PaymentDocType";
            this.colPaymentDocType.Name = "colPaymentDocType";
            // 
            // colPaymentDocDate
            // 
            resources.ApplyResources(this.colPaymentDocDate, "colPaymentDocDate");
            this.colPaymentDocDate.FieldName = "PaymentDocDate";
            this.colPaymentDocDate.Name = "colPaymentDocDate";
            // 
            // colPaymentDocNo
            // 
            resources.ApplyResources(this.colPaymentDocNo, "colPaymentDocNo");
            this.colPaymentDocNo.FieldName = "PaymentDocNo";
            this.colPaymentDocNo.Name = "colPaymentDocNo";
            // 
            // colGainLossDate
            // 
            resources.ApplyResources(this.colGainLossDate, "colGainLossDate");
            this.colGainLossDate.FieldName = "GainLossDate";
            this.colGainLossDate.Name = "colGainLossDate";
            // 
            // colKnockOffAmt
            // 
            resources.ApplyResources(this.colKnockOffAmt, "colKnockOffAmt");
            this.colKnockOffAmt.FieldName = "KnockOffAmt";
            this.colKnockOffAmt.Name = "colKnockOffAmt";
            // 
            // colCollectedLocalTaxableAmt2
            // 
            resources.ApplyResources(this.colCollectedLocalTaxableAmt2, "colCollectedLocalTaxableAmt2");
            this.colCollectedLocalTaxableAmt2.FieldName = "CollectedLocalTaxableAmt";
            this.colCollectedLocalTaxableAmt2.Name = "colCollectedLocalTaxableAmt2";
            this.colCollectedLocalTaxableAmt2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTaxableAmt2.Summary"))))});
            // 
            // colCollectedLocalTax2
            // 
            resources.ApplyResources(this.colCollectedLocalTax2, "colCollectedLocalTax2");
            this.colCollectedLocalTax2.FieldName = "CollectedLocalTax";
            this.colCollectedLocalTax2.Name = "colCollectedLocalTax2";
            this.colCollectedLocalTax2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTax2.Summary"))))});
            // 
            // colCollectedLocalTotal2
            // 
            resources.ApplyResources(this.colCollectedLocalTotal2, "colCollectedLocalTotal2");
            this.colCollectedLocalTotal2.FieldName = "CollectedLocalTotal";
            this.colCollectedLocalTotal2.Name = "colCollectedLocalTotal2";
            this.colCollectedLocalTotal2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTotal2.Summary"))))});
            // 
            // gctrOutstandingServiceTaxListing
            // 
            resources.ApplyResources(this.gctrOutstandingServiceTaxListing, "gctrOutstandingServiceTaxListing");
            this.gctrOutstandingServiceTaxListing.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrOutstandingServiceTaxListing.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrOutstandingServiceTaxListing.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrOutstandingServiceTaxListing.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrOutstandingServiceTaxListing.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "MasterDetailRelation";
            this.gctrOutstandingServiceTaxListing.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrOutstandingServiceTaxListing.MainView = this.gvMaster;
            this.gctrOutstandingServiceTaxListing.Name = "gctrOutstandingServiceTaxListing";
            this.gctrOutstandingServiceTaxListing.UseEmbeddedNavigator = true;
            this.gctrOutstandingServiceTaxListing.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvDetail});
            // 
            // gvMaster
            // 
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSourceType,
            this.colDocDate,
            this.colTaxDate,
            this.colDocNo,
            this.colDebtorCode,
            this.colDebtorName,
            this.colNetTotal,
            this.colLocalTaxableAmt,
            this.colLocalTax,
            this.colLocalTotal,
            this.colCollectedLocalTaxableAmt,
            this.colCollectedLocalTax,
            this.colCollectedLocalTotal,
            this.colOutstandingLocalTaxableAmt,
            this.colOutstandingLocalTax,
            this.colOutstandingLocalTotal,
            this.colCurrencyCode,
            this.colCurrencyRate});
            this.gvMaster.GridControl = this.gctrOutstandingServiceTaxListing;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AutoExpandAllGroups = true;
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsView.ShowFooter = true;
            this.gvMaster.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSourceType, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocNo, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvMaster.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GvMaster_RowCellStyle);
            this.gvMaster.DoubleClick += new System.EventHandler(this.gvMaster_DoubleClick);
            // 
            // colSourceType
            // 
            resources.ApplyResources(this.colSourceType, "colSourceType");
            this.colSourceType.FieldName = "SourceType";
            this.colSourceType.Name = "colSourceType";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colTaxDate
            // 
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            // 
            // colDebtorName
            // 
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            // 
            // colLocalTaxableAmt
            // 
            resources.ApplyResources(this.colLocalTaxableAmt, "colLocalTaxableAmt");
            this.colLocalTaxableAmt.FieldName = "LocalTaxableAmt";
            this.colLocalTaxableAmt.Name = "colLocalTaxableAmt";
            // 
            // colLocalTax
            // 
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            // 
            // colLocalTotal
            // 
            resources.ApplyResources(this.colLocalTotal, "colLocalTotal");
            this.colLocalTotal.FieldName = "LocalTotal";
            this.colLocalTotal.Name = "colLocalTotal";
            // 
            // colCollectedLocalTaxableAmt
            // 
            resources.ApplyResources(this.colCollectedLocalTaxableAmt, "colCollectedLocalTaxableAmt");
            this.colCollectedLocalTaxableAmt.FieldName = "CollectedLocalTaxableAmt";
            this.colCollectedLocalTaxableAmt.Name = "colCollectedLocalTaxableAmt";
            this.colCollectedLocalTaxableAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTaxableAmt.Summary"))))});
            // 
            // colCollectedLocalTax
            // 
            resources.ApplyResources(this.colCollectedLocalTax, "colCollectedLocalTax");
            this.colCollectedLocalTax.FieldName = "CollectedLocalTax";
            this.colCollectedLocalTax.Name = "colCollectedLocalTax";
            this.colCollectedLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTax.Summary"))))});
            // 
            // colCollectedLocalTotal
            // 
            resources.ApplyResources(this.colCollectedLocalTotal, "colCollectedLocalTotal");
            this.colCollectedLocalTotal.FieldName = "CollectedLocalTotal";
            this.colCollectedLocalTotal.Name = "colCollectedLocalTotal";
            this.colCollectedLocalTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTotal.Summary"))))});
            // 
            // colOutstandingLocalTaxableAmt
            // 
            resources.ApplyResources(this.colOutstandingLocalTaxableAmt, "colOutstandingLocalTaxableAmt");
            this.colOutstandingLocalTaxableAmt.FieldName = "OutstandingLocalTaxableAmt";
            this.colOutstandingLocalTaxableAmt.Name = "colOutstandingLocalTaxableAmt";
            this.colOutstandingLocalTaxableAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOutstandingLocalTaxableAmt.Summary"))))});
            // 
            // colOutstandingLocalTax
            // 
            resources.ApplyResources(this.colOutstandingLocalTax, "colOutstandingLocalTax");
            this.colOutstandingLocalTax.FieldName = "OutstandingLocalTax";
            this.colOutstandingLocalTax.Name = "colOutstandingLocalTax";
            this.colOutstandingLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOutstandingLocalTax.Summary"))))});
            // 
            // colOutstandingLocalTotal
            // 
            resources.ApplyResources(this.colOutstandingLocalTotal, "colOutstandingLocalTotal");
            this.colOutstandingLocalTotal.FieldName = "OutstandingLocalTotal";
            this.colOutstandingLocalTotal.Name = "colOutstandingLocalTotal";
            this.colOutstandingLocalTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOutstandingLocalTotal.Summary"))))});
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucDebtorSelector);
            this.gbFilter.Controls.Add(this.label15);
            this.gbFilter.Controls.Add(this.dateEditReport);
            this.gbFilter.Controls.Add(this.label1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ucDebtorSelector
            // 
            resources.ApplyResources(this.ucDebtorSelector, "ucDebtorSelector");
            this.ucDebtorSelector.Name = "ucDebtorSelector";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // dateEditReport
            // 
            resources.ApplyResources(this.dateEditReport, "dateEditReport");
            this.dateEditReport.Name = "dateEditReport";
            this.dateEditReport.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditReport.Properties.Buttons"))))});
            this.dateEditReport.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditReport.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            this.panelBottom.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.gctrOutstandingServiceTaxListing);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "How_does_gst_work.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormOutstandingServiceTaxListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormOutstandingServiceTaxListing";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormOutstandingServiceTaxListing_FormClosed);
            this.Load += new System.EventHandler(this.FormOutstandingServiceTaxListing_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOutstandingServiceTaxListing_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrOutstandingServiceTaxListing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReport.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
