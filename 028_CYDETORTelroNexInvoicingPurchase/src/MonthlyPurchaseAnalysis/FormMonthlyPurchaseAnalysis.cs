/*
 * Runs the monthly purchase analysis window. GetMonthRange widens the two picked dates to whole
 * months, and the resulting period and month labels go to the helper's Inquire. The helper's
 * purchase table is then bound to a read-only grid. The helper is created once from the database
 * setting, and it holds the criteria, the last result and the report options that every button
 * uses. Preview and Design both read the helper's dataset, and they use myHasResult to decide
 * whether an inquiry, or a sample inquiry for Design, must run first.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis
{
    /// <summary>
    /// Monthly Purchase Analysis: the purchases of each month from the first month to the last one
    /// chosen, grouped as the saved MonthlyPurchaseAnalysisCriteria say, over
    /// MonthlyPurchaseAnalysisFormHelper.Inquire (one column a month), shown in a grid, and the
    /// "Monthly Purchase Analysis" report previewed or designed over the last inquiry.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormMonthlyPurchaseAnalysis : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private MonthlyPurchaseAnalysisFormHelper myHelper;
        /// <summary>
        /// Preview and Design skip their own inquiry while this is true; each completed inquiry
        /// sets it again from whether the helper has a dataset.
        /// </summary>
        private bool myHasResult;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormMonthlyPurchaseAnalysis(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myHelper = MonthlyPurchaseAnalysisFormHelper.Create(dbSetting);
            InitializeComponent();
            // A criteria date of DateTime.MinValue means none is stored, so the range falls back
            // to 1 January of the current year through today.
            dateEditFrom.DateTime = myHelper.Criteria.FromDate == DateTime.MinValue ? new DateTime(DateTime.Today.Year, 1, 1) : myHelper.Criteria.FromDate;
            dateEditTo.DateTime = myHelper.Criteria.ToDate == DateTime.MinValue ? DateTime.Today : myHelper.Criteria.ToDate;
        }

        /// <summary>
        /// The period the analysis reads for the months from <paramref name="fromDate"/>'s to
        /// <paramref name="toDate"/>'s: from the first day of the first month to the last day of
        /// the last month (the analysis reads both ends inclusive), and one label "MMM-yyyy" a
        /// month, in order. The dates may come in either order.
        /// </summary>
        public static ArrayList GetMonthRange(DateTime fromDate, DateTime toDate, out DateTime periodStart, out DateTime periodEnd)
        {
            // Swapping first lets the rest assume fromDate is not after toDate.
            if (toDate < fromDate)
            {
                DateTime swap = fromDate;
                fromDate = toDate;
                toDate = swap;
            }
            periodStart = new DateTime(fromDate.Year, fromDate.Month, 1);
            // Taking day 1 of the last month, moving one month on and one day back gives that
            // month's last day whatever its length. For 10 January to 15 March of one year, the
            // start is 1 January and the end is 31 March.
            periodEnd = new DateTime(toDate.Year, toDate.Month, 1).AddMonths(1).AddDays(-1);
            ArrayList labels = new ArrayList();
            // Every step lands on day 1 because periodStart does. In that example the labels are
            // Jan, Feb and Mar, and 1 April passes the end and stops the loop. InvariantCulture
            // keeps the abbreviations the same under any culture.
            for (DateTime month = periodStart; month <= periodEnd; month = month.AddMonths(1))
                labels.Add(month.ToString("MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture));
            return labels;
        }

        private void InitializeComponent()
        {
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            dateEditTo = new DevExpress.XtraEditors.DateEdit();
            sbtnInquiry = NewButton("&Inquiry", 256, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 256 + 88, new EventHandler(sbtnPreview_Click));
            sbtnDesign = NewButton("&Design", 256 + 176, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 256 + 264, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            dateEditFrom.SetBounds(8, 10, 112, 20);
            dateEditTo.SetBounds(128, 10, 112, 20);
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { dateEditFrom, dateEditTo, sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelButtons);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormMonthlyPurchaseAnalysis";
            Text = "Monthly Purchase Analysis";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormMonthlyPurchaseAnalysis_KeyDown);
            FormClosed += new FormClosedEventHandler(FormMonthlyPurchaseAnalysis_FormClosed);
        }

        /// <summary>
        /// Every button sits 8 pixels from the panel's top at 80 by 24; the callers space them 88
        /// apart from 256, right of the date pickers.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DateTime periodStart, periodEnd;
                // The widened period, not the raw picker dates, is stored in the criteria, so the
                // dates saved on closing are month-aligned.
                ArrayList months = GetMonthRange(dateEditFrom.DateTime, dateEditTo.DateTime, out periodStart, out periodEnd);
                myHelper.Criteria.FromDate = periodStart;
                myHelper.Criteria.ToDate = periodEnd;
                myHelper.Inquire(periodStart, periodEnd, months);
                gridControl1.DataSource = myHelper.dtblPurchase;
                // The grid shows dtblPurchase, while the flag follows the dataset the report
                // reads.
                myHasResult = myHelper.dsMonthlyPurchaseAnalysis != null;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            // The report is built from the last inquiry's result.
            if (!myHasResult)
                sbtnInquiry.PerformClick();
            // Checked again because the inquiry may fail with a message and leave no result, in
            // which case nothing is previewed.
            if (!myHasResult)
                return;
            ReportTool.PreviewReport(MonthlyPurchaseAnalysisFormHelper.ReportType, myHelper.GetReportDesignerDataSource(), myDBSetting, true, false,
                myHelper.ReportOption, new ReportInfo(Text, "INV_PURCHASE_REPORT_MTHANALYSIS_PRINT", "INV_PURCHASE_REPORT_MTHANALYSIS_EXPORT", myHelper.Criteria.ReadableText));
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // Without an inquiry the helper's own twelve-month sample fills the designer's data.
            if (!myHasResult)
            {
                myHelper.InquireReportBuilder();
                myHasResult = myHelper.dsMonthlyPurchaseAnalysis != null;
            }
            // If the sample also yields no dataset, the designer is not opened.
            if (myHasResult)
                ReportTool.DesignReport(MonthlyPurchaseAnalysisFormHelper.ReportType, myHelper.GetReportDesignerDataSource(), myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormMonthlyPurchaseAnalysis_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see F5 before the focused control does.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormMonthlyPurchaseAnalysis_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Criteria and report options are kept for the next opening; a failure never blocks closing.
            try
            {
                myHelper.SaveSetting();
                myHelper.SaveReportOption();
            }
            catch
            {
            }
        }
    }
}
