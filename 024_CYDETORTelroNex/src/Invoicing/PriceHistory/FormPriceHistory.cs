/*
 * The dates shown are copied into the helper's criteria only by Inquire. The myInquired flag
 * records whether the grid still matches those dates. Changing either date clears the flag, and
 * Preview, Print and Design go through EnsureInquired, which reruns the inquiry first when needed.
 * A report is produced only if that inquiry succeeds. The helper's setting and report option are
 * saved when the form closes.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    /// <summary>
    /// The Price History report window the main menu opens (LaunchAppForm, DBSetting only): a
    /// date range, Inquire (PriceHistoryFormHelper.Inquire, the price history shown in the grid),
    /// and Preview/Print/Design of the "Price History" report. The document types, debtor,
    /// creditor and item filters keep the values saved with the helper's criteria, which are
    /// saved again on closing. The tree names no print right for this report (only
    /// INV_REPORT_PRICEHIST_OPEN/SHOW), so printing checks none beyond opening. Written from
    /// its callers (023 MainFormHelper.PriceHistory) and PriceHistoryFormHelper (026).
    /// </summary>
    public class FormPriceHistory : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Kept so the preview and print handlers can pass the same setting to ReportTool.
        /// </summary>
        private readonly DBSetting myDBSetting;
        private readonly PriceHistoryFormHelper myHelper;
        private readonly DateTimePicker dateFrom = new DateTimePicker();
        private readonly DateTimePicker dateTo = new DateTimePicker();
        private readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// True only after a successful Inquire with the current dates. It goes back to false as
        /// soon as either picker's value changes.
        /// </summary>
        private bool myInquired;

        public FormPriceHistory(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myHelper = new PriceHistoryFormHelper(dbSetting);
            Text = "Price History";
            ClientSize = new System.Drawing.Size(720, 460);
            Label lblFrom = new Label { Text = "From" };
            Label lblTo = new Label { Text = "To" };
            lblFrom.SetBounds(12, 14, 40, 20);
            dateFrom.SetBounds(56, 12, 120, 20);
            lblTo.SetBounds(188, 14, 30, 20);
            dateTo.SetBounds(222, 12, 120, 20);
            dateFrom.Format = dateTo.Format = DateTimePickerFormat.Short;
            // The saved dates come back; a criteria never saved has none, so this month is used.
            if (myHelper.Criteria.FromDate > DateTimePicker.MinimumDateTime && myHelper.Criteria.ToDate >= myHelper.Criteria.FromDate)
            {
                dateFrom.Value = myHelper.Criteria.FromDate;
                dateTo.Value = myHelper.Criteria.ToDate;
            }
            else
            {
                dateTo.Value = DateTime.Today;
                dateFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            }
            Button btnInquire = new Button { Text = "Inquire" };
            PreviewButton btnPreview = new PreviewButton { Text = "Preview" };
            PrintButton btnPrint = new PrintButton { Text = "Print" };
            Button btnDesign = new Button { Text = "Design" };
            btnInquire.SetBounds(354, 10, 75, 24);
            btnPreview.SetBounds(435, 10, 75, 24);
            btnPrint.SetBounds(516, 10, 75, 24);
            btnDesign.SetBounds(597, 10, 75, 24);
            // Both buttons get the same report type, so preview and print use one report.
            btnPreview.ReportType = btnPrint.ReportType = PriceHistoryFormHelper.ReportType;
            btnPreview.SetDBSetting(dbSetting);
            btnPrint.SetDBSetting(dbSetting);
            grid.SetBounds(12, 44, 696, 404);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            btnInquire.Click += delegate { Inquire(); };
            // A successful inquiry precedes the preview, so the designer data source reflects the
            // dates now shown.
            btnPreview.Preview += delegate (object sender, PrintEventArgs e)
            {
                if (!EnsureInquired()) return;
                ReportTool.PreviewReport(PriceHistoryFormHelper.ReportType, myHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myHelper.ReportOption, NewReportInfo());
            };
            btnPrint.Print += delegate (object sender, PrintEventArgs e)
            {
                if (!EnsureInquired()) return;
                ReportTool.PrintReport(PriceHistoryFormHelper.ReportType, myHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myHelper.ReportOption, NewReportInfo());
            };
            btnDesign.Click += delegate { if (EnsureInquired()) myHelper.DesignReport(); };
            // Editing a date makes the grid stale. The next report action will then inquire again
            // instead of reusing old data.
            dateFrom.ValueChanged += delegate { myInquired = false; };
            dateTo.ValueChanged += delegate { myInquired = false; };
            Controls.AddRange(new Control[] { lblFrom, dateFrom, lblTo, dateTo, btnInquire, btnPreview, btnPrint, btnDesign, grid });
            // The saved criteria hold the dates of the last Inquire. A date changed without
            // inquiring again is not stored.
            FormClosed += delegate { myHelper.SaveSetting(); myHelper.SaveReportOption(); };
        }

        private ReportInfo NewReportInfo()
        {
            return new ReportInfo(PriceHistoryFormHelper.ReportType, "", "");
        }

        private bool Inquire()
        {
            // Only the day parts are compared. For example, From 5 March 10:00 and To 5 March
            // 09:00 passes the check.
            if (dateFrom.Value.Date > dateTo.Value.Date)
            {
                AppMessage.ShowErrorMessage(this, "The From date is after the To date.");
                return false;
            }
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The full picker values, time of day included, go into the criteria before the
                // helper runs its inquiry.
                myHelper.Criteria.FromDate = dateFrom.Value;
                myHelper.Criteria.ToDate = dateTo.Value;
                myHelper.Inquire();
                // The grid is bound to the helper's table only after Inquire returns without
                // throwing.
                grid.DataSource = myHelper.dtblPriceHistory;
                myInquired = true;
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and reported as false. myInquired then keeps
                // its earlier value, which is false whenever a date changed since the last
                // success.
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            finally
            {
                // Runs on every path, error paths included, so the wait cursor never outlasts the
                // inquiry.
                Cursor.Current = oldCursor;
            }
        }

        private bool EnsureInquired()
        {
            // The short circuit runs Inquire only when the grid is stale. A false result, from
            // reversed dates or an error, makes the caller skip its report.
            return myInquired || Inquire();
        }
    }
}
