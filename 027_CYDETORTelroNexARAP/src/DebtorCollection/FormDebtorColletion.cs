/*
 * Collects a date range, copies it into the helper's criteria and runs the helper's inquiry,
 * binding the resulting table to a read-only grid. A flag records that an inquiry has succeeded,
 * and preview, print and design go through EnsureInquired, so they inquire first only when none
 * has succeeded yet. Preview and print check the print access right before anything else. Closing
 * the form saves the helper's settings and report options.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.ARAP.DebtorCollection
{
    /// <summary>
    /// The Debtor Collection report window the main menu opens (LaunchAppForm, DBSetting only):
    /// a date range, Inquire (DebtorCollectionHelper.Inquire, debtors shown in the grid), and
    /// Preview/Print/Design of the "Debtor Collection" report. The other criteria keep the
    /// values saved with the helper's criteria. Preview and print run an inquiry first when
    /// none was run. Written from its callers (023 MainFormHelper), DebtorCollectionHelper and
    /// the access rights AR_REPORT_COLLECTION_*.
    /// </summary>
    public class FormDebtorColletion : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly DebtorCollectionHelper myHelper;
        private readonly UserAuthentication myUserAuthentication;
        private readonly DateTimePicker dateFrom = new DateTimePicker();
        private readonly DateTimePicker dateTo = new DateTimePicker();
        private readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// Set only after a successful inquiry and never cleared, so changing the dates later does
        /// not by itself rerun the inquiry before a report.
        /// </summary>
        private bool myInquired;

        public FormDebtorColletion(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myHelper = DebtorCollectionHelper.Create(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            Text = "Debtor Collection Report";
            ClientSize = new System.Drawing.Size(720, 460);
            Label lblFrom = new Label { Text = "From" };
            Label lblTo = new Label { Text = "To" };
            lblFrom.SetBounds(12, 14, 40, 20);
            dateFrom.SetBounds(56, 12, 120, 20);
            lblTo.SetBounds(188, 14, 30, 20);
            dateTo.SetBounds(222, 12, 120, 20);
            dateFrom.Format = dateTo.Format = DateTimePickerFormat.Short;
            // Defaults to this month so far.
            dateTo.Value = DateTime.Today;
            // From is the first of the current month, so on the 15th the range runs from the 1st
            // to the 15th.
            dateFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            Button btnInquire = new Button { Text = "Inquire" };
            PreviewButton btnPreview = new PreviewButton { Text = "Preview" };
            PrintButton btnPrint = new PrintButton { Text = "Print" };
            Button btnDesign = new Button { Text = "Design" };
            btnInquire.SetBounds(354, 10, 75, 24);
            btnPreview.SetBounds(435, 10, 75, 24);
            btnPrint.SetBounds(516, 10, 75, 24);
            btnDesign.SetBounds(597, 10, 75, 24);
            // Both buttons pick their report from the helper's report type and the database
            // setting.
            btnPreview.ReportType = btnPrint.ReportType = DebtorCollectionHelper.ReportType;
            btnPreview.SetDBSetting(dbSetting);
            btnPrint.SetDBSetting(dbSetting);
            grid.SetBounds(12, 44, 696, 404);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            btnInquire.Click += delegate { Inquire(); };
            btnPreview.Preview += delegate (object sender, PrintEventArgs e)
            {
                // The right is checked first, and on denial the || stops there, so no inquiry
                // runs; a failed inquiry also returns without previewing.
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_COLLECTION_PRINT", this) || !EnsureInquired()) return;
                myHelper.PreviewReport(e);
            };
            btnPrint.Print += delegate (object sender, PrintEventArgs e)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_COLLECTION_PRINT", this) || !EnsureInquired()) return;
                myHelper.PrintReport(e);
            };
            // Design opens only when result data exists or an inquiry now succeeds.
            btnDesign.Click += delegate { if (EnsureInquired()) myHelper.DesignReport(); };
            Controls.AddRange(new Control[] { lblFrom, dateFrom, lblTo, dateTo, btnInquire, btnPreview, btnPrint, btnDesign, grid });
            // Runs on every close, so the dates that Inquire last wrote into the criteria are
            // saved.
            FormClosed += delegate { myHelper.SaveSetting(); myHelper.SaveReportOption(); };
        }

        private bool Inquire()
        {
            // Only the date parts are compared, so a one-day range with equal dates passes.
            if (dateFrom.Value.Date > dateTo.Value.Date)
            {
                AppMessage.ShowErrorMessage(this, "The From date is after the To date.");
                return false;
            }
            // The previous cursor is restored in finally, including when the inquiry throws.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Writing the range into the criteria keeps it for the saved settings and the
                // report, not only for this inquiry.
                myHelper.Criteria.FromDate = dateFrom.Value.Date;
                myHelper.Criteria.ToDate = dateTo.Value.Date;
                myHelper.Inquire(dateFrom.Value.Date, dateTo.Value.Date);
                grid.DataSource = myHelper.ResultDataTable;
                // Reached only on success; an exception leaves both the flag and the grid as they
                // were.
                myInquired = true;
                return true;
            }
            catch (Exception ex)
            {
                // Shows the error and returns false so that a waiting preview, print or design
                // stops.
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private bool EnsureInquired()
        {
            // Short-circuits: once myInquired is true, no new inquiry runs.
            return myInquired || Inquire();
        }
    }
}
