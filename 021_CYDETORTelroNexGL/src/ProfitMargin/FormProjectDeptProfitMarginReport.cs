/*
 * Builds every control in code and drives one ProfitMarginHelper whose Criteria carry the type and
 * dates. Inquire copies the radio and picker choices into the Criteria, runs Inquiry and binds the
 * master table, and myInquired marks the grid as matching those choices until a type or date
 * change clears it. Preview, Print and Design each pass through EnsureInquired, so a missing or
 * stale result is inquired again first; closing saves the criteria and report options.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.ProfitMargin
{
    /// <summary>
    /// The Project / Department Profit Margin report window the main menu opens (LaunchAppForm,
    /// DBSetting only): project or department, a date range, Inquire (ProfitMarginHelper.Inquiry,
    /// the master table shown in the grid), and Preview/Print/Design of the "Project Profit
    /// Margin" or "Department Profit Margin" report. The project and department filters keep
    /// the values saved with the helper's criteria, which are saved again on closing. Written
    /// from its callers (023 MainFormHelper.ProjectProfitMargin), ProfitMarginHelper and the
    /// access rights GL_REPORT_PROJECT_PROFIT_MARGIN_*.
    /// </summary>
    public class FormProjectDeptProfitMarginReport : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly ProfitMarginHelper myHelper;
        private readonly UserAuthentication myUserAuthentication;
        private readonly RadioButton rbProject = new RadioButton { Text = "Project" };
        private readonly RadioButton rbDepartment = new RadioButton { Text = "Department" };
        private readonly DateTimePicker dateFrom = new DateTimePicker();
        private readonly DateTimePicker dateTo = new DateTimePicker();
        private readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// True only from a successful Inquire until the type or a date changes; it lets Preview,
        /// Print and Design reuse the grid's result.
        /// </summary>
        private bool myInquired;

        public FormProjectDeptProfitMarginReport(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myHelper = new ProfitMarginHelper(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            Text = "Project / Department Profit Margin Report";
            ClientSize = new System.Drawing.Size(760, 460);
            rbProject.SetBounds(12, 12, 70, 20);
            rbDepartment.SetBounds(86, 12, 90, 20);
            // With just these two radio buttons, Department is checked exactly when the saved type
            // is not Project; both are set before CheckedChanged is hooked, so this does not run
            // that handler.
            rbProject.Checked = myHelper.Criteria.ProfitMarginType == ProfitMargin.Type.Project;
            rbDepartment.Checked = !rbProject.Checked;
            Label lblFrom = new Label { Text = "From" };
            Label lblTo = new Label { Text = "To" };
            lblFrom.SetBounds(184, 14, 40, 20);
            dateFrom.SetBounds(226, 12, 110, 20);
            lblTo.SetBounds(342, 14, 26, 20);
            dateTo.SetBounds(370, 12, 110, 20);
            dateFrom.Format = dateTo.Format = DateTimePickerFormat.Short;
            // The saved dates come back; a criteria never saved has none, so this month is used.
            if (myHelper.Criteria.FromDate > DateTimePicker.MinimumDateTime && myHelper.Criteria.ToDate >= myHelper.Criteria.FromDate)
            {
                // The second check also turns away a saved reversed range, which Inquire would
                // refuse.
                dateFrom.Value = myHelper.Criteria.FromDate;
                dateTo.Value = myHelper.Criteria.ToDate;
            }
            else
            {
                dateTo.Value = DateTime.Today;
                // Any day of a month yields the 1st of that month through today.
                dateFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            }
            Button btnInquire = new Button { Text = "Inquire" };
            PreviewButton btnPreview = new PreviewButton { Text = "Preview" };
            PrintButton btnPrint = new PrintButton { Text = "Print" };
            Button btnDesign = new Button { Text = "Design" };
            btnInquire.SetBounds(490, 10, 64, 24);
            btnPreview.SetBounds(558, 10, 64, 24);
            btnPrint.SetBounds(626, 10, 64, 24);
            btnDesign.SetBounds(694, 10, 58, 24);
            btnPreview.SetDBSetting(dbSetting);
            btnPrint.SetDBSetting(dbSetting);
            grid.SetBounds(12, 44, 736, 404);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            btnInquire.Click += delegate { Inquire(); };
            btnPreview.Preview += delegate (object sender, PrintEventArgs e)
            {
                // The access right is checked before EnsureInquired, so a denied user triggers no
                // inquiry; a false from EnsureInquired (reversed dates or a failed inquiry, each
                // already reported) stops the preview.
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_PROJECT_PROFIT_MARGIN_PREVIEW", this) || !EnsureInquired()) return;
                // NewReportInfo is built per call so it carries the criteria text of the inquiry
                // just made.
                ReportTool.PreviewReport(ReportType, myHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myHelper.ReportOption, NewReportInfo());
            };
            btnPrint.Print += delegate (object sender, PrintEventArgs e)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_PROJECT_PROFIT_MARGIN_PRINT", this) || !EnsureInquired()) return;
                ReportTool.PrintReport(ReportType, myHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myHelper.ReportOption, NewReportInfo());
            };
            btnDesign.Click += delegate { if (EnsureInquired()) myHelper.DesignReport(); };
            // A change of type or dates needs a new inquiry before the report.
            rbProject.CheckedChanged += delegate { myInquired = false; btnPreview.ReportType = btnPrint.ReportType = ReportType; };
            dateFrom.ValueChanged += delegate { myInquired = false; };
            dateTo.ValueChanged += delegate { myInquired = false; };
            // Sets the starting report type from the saved type, since the handler above fires
            // only on later changes.
            btnPreview.ReportType = btnPrint.ReportType = ReportType;
            Controls.AddRange(new Control[] { rbProject, rbDepartment, lblFrom, dateFrom, lblTo, dateTo, btnInquire, btnPreview, btnPrint, btnDesign, grid });
            // Criteria take the picker values only inside Inquire, so dates or a type changed
            // without inquiring are not what gets saved.
            FormClosed += delegate { myHelper.SaveSetting(); myHelper.SaveReportOption(); };
        }

        private string ReportType
        {
            get { return rbProject.Checked ? ProfitMarginHelper.ProjectReportType : ProfitMarginHelper.DepartmentReportType; }
        }

        private ReportInfo NewReportInfo()
        {
            return new ReportInfo(ReportType, "GL_REPORT_PROJECT_PROFIT_MARGIN_PRINT", "GL_REPORT_PROJECT_PROFIT_MARGIN_EXPORT", myHelper.Criteria.ReadableText);
        }

        private bool Inquire()
        {
            // Dates are compared without their time; equal dates give a one-day range.
            if (dateFrom.Value.Date > dateTo.Value.Date)
            {
                AppMessage.ShowErrorMessage(this, "The From date is after the To date.");
                return false;
            }
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Criteria are written before Inquiry runs; the picker values go in with any time
                // part they hold.
                myHelper.Criteria.ProfitMarginType = rbProject.Checked ? ProfitMargin.Type.Project : ProfitMargin.Type.Department;
                myHelper.Criteria.FromDate = dateFrom.Value;
                myHelper.Criteria.ToDate = dateTo.Value;
                myHelper.Inquiry();
                grid.DataSource = myHelper.DsResult.Tables[ProfitMargin.MASTERTABLE];
                myInquired = true;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, not only AppException, is shown and yields false, so
                // EnsureInquired's callers produce no report.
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
            return myInquired || Inquire();
        }
    }
}
