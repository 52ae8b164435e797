/*
 * Runs the monthly sales inquiry for a date range and shows or reports its result. The helper
 * holds the criteria, the inquiry result and the report options; the window writes the chosen
 * dates into those criteria before each inquiry and saves criteria and options when it closes. The
 * grid shows the helper's dtblStock table, while preview checks dsMonthlySalesAnalysis to tell
 * whether an inquiry has filled the helper. GetMonthLabels gives the inquiry one label per
 * calendar month the range touches.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis
{
    /// <summary>
    /// Monthly Sales Analysis: inquires the sales of each month between two dates, grouped as the
    /// saved criteria say (MonthlySalesAnalysisFormHelper.Inquire), and previews or designs the
    /// "Monthly Sales Analysis" report.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormMonthlySalesAnalysis : XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Shared by every handler here: it owns the criteria, both result sets and the report
        /// options.
        /// </summary>
        private MonthlySalesAnalysisFormHelper myHelper;

        private PanelControl panelCriteria;
        private DateEdit dateEditFrom;
        private DateEdit dateEditTo;
        private SimpleButton sbtnInquiry;
        private SimpleButton sbtnPreview;
        private SimpleButton sbtnDesign;
        private SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormMonthlySalesAnalysis(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myHelper = MonthlySalesAnalysisFormHelper.Create(dbSetting);
            InitializeComponent();
            // The months last inquired, as the saved criteria keep them; this year when never set.
            dateEditFrom.DateTime = myHelper.Criteria.FromDate == DateTime.MinValue ? new DateTime(DateTime.Today.Year, 1, 1) : myHelper.Criteria.FromDate;
            // The end date falls back to today on its own, whether or not the start date was
            // saved.
            dateEditTo.DateTime = myHelper.Criteria.ToDate == DateTime.MinValue ? DateTime.Today : myHelper.Criteria.ToDate;
        }

        private void InitializeComponent()
        {
            panelCriteria = new PanelControl();
            dateEditFrom = new DateEdit();
            dateEditTo = new DateEdit();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnDesign = NewButton("&Design", 8 + 176, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 264, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            dateEditFrom.SetBounds(360, 10, 110, 20);
            dateEditTo.SetBounds(480, 10, 110, 20);
            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose, dateEditFrom, dateEditTo });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormMonthlySalesAnalysis";
            Text = "Monthly Sales Analysis";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormMonthlySalesAnalysis_KeyDown);
            FormClosed += new FormClosedEventHandler(FormMonthlySalesAnalysis_FormClosed);
        }

        private SimpleButton NewButton(string text, int left, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// One "MMM yyyy" label a month from the month of fromDate to that of toDate, the labels the
        /// report's month columns carry (as the helper's designer sample builds them).
        /// </summary>
        public static ArrayList GetMonthLabels(DateTime fromDate, DateTime toDate)
        {
            ArrayList labels = new ArrayList();
            // The loop starts on the first of the start month and runs while that first is on or
            // before toDate, so 15 March to 2 May gives three labels, for March, April and May.
            for (DateTime month = new DateTime(fromDate.Year, fromDate.Month, 1); month <= toDate; month = month.AddMonths(1))
                labels.Add(month.ToString("MMM yyyy"));
            return labels;
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            // Time of day is dropped so the comparison and the saved criteria hold dates only.
            DateTime fromDate = dateEditFrom.DateTime.Date;
            DateTime toDate = dateEditTo.DateTime.Date;
            // Equal dates pass, giving a single-day range and one month label.
            if (toDate < fromDate)
            {
                AppMessage.ShowErrorMessage("The date to must not be before the date from.");
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Written before inquiring, so the dates saved on close are the last ones tried
                // even if the inquiry throws.
                myHelper.Criteria.FromDate = fromDate;
                myHelper.Criteria.ToDate = toDate;
                myHelper.Inquire(fromDate, toDate, GetMonthLabels(fromDate, toDate));
                // Only the helper's dtblStock is shown; the full data set stays in the helper for
                // preview.
                gridControl1.DataSource = myHelper.dtblStock;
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
            if (myHelper.dsMonthlySalesAnalysis == null)
                sbtnInquiry.PerformClick();
            // Still null means the inquiry failed or returned nothing to report, so no preview
            // opens.
            if (myHelper.dsMonthlySalesAnalysis == null)
                return;
            // The report's data comes from the helper, built from the last inquiry, with the
            // helper's saved report options and empty print and export strings.
            ReportTool.PreviewReport(MonthlySalesAnalysisFormHelper.ReportType, myHelper.GetReportDesignerDataSource(), myDBSetting, true, false,
                myHelper.ReportOption, new ReportInfo(Text, "", "", myHelper.Criteria.ReadableText));
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // The designer's sample is twelve months from the actual data start date.
            myHelper.InquireReportBuilder();
            myHelper.DesignReport();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormMonthlySalesAnalysis_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling analysis windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormMonthlySalesAnalysis_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Criteria and report options are saved on close; a failure never blocks closing.
            try
            {
                // Settings are saved before report options; an exception in the first also skips
                // the second.
                myHelper.SaveSetting();
                myHelper.SaveReportOption();
            }
            catch
            {
            }
        }
    }
}
