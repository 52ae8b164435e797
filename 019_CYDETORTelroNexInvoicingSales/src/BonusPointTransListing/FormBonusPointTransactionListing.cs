/*
 * Lists members' bonus point transactions between two dates and reports on them, with nearly all
 * state kept in one helper made from the database setting. Inquiry copies the picked dates,
 * without time of day, into the helper's criteria and has the helper inquire. It then binds the
 * read-only grid to the master table of the helper's result data set. Preview inquires first when
 * no result exists, then builds the report from the helper's data source and report option. Design
 * has the helper run its own builder inquiry and open the designer, and on close the helper saves
 * the criteria the constructor seeds the date pickers from.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointTransListing
{
    /// <summary>
    /// Member Point Transaction Listing: inquires the members' point transactions between two
    /// dates (BonusPointTransactionListingFormHelper.Inquire over its saved criteria) and previews
    /// or designs the "Bonus Point Transaction Listing" report over the result.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormBonusPointTransactionListing : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Owns the criteria, the result data set and the report option; the form keeps no copy of
        /// any of them.
        /// </summary>
        private BonusPointTransactionListingFormHelper myHelper;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormBonusPointTransactionListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myHelper = BonusPointTransactionListingFormHelper.Create(dbSetting);
            InitializeComponent();
            // The dates last inquired, as the saved criteria keep them; today when never set.
            dtpFrom.Value = myHelper.Criteria.FromDate == DateTime.MinValue ? DateTime.Today : myHelper.Criteria.FromDate;
            dtpTo.Value = myHelper.Criteria.ToDate == DateTime.MinValue ? DateTime.Today : myHelper.Criteria.ToDate;
        }

        /// <summary>
        /// The date pickers sit right of the button row, which ends at 352, at 360 and 480; the
        /// grid is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            dtpFrom = new DateTimePicker();
            dtpTo = new DateTimePicker();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnDesign = NewButton("&Design", 8 + 176, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 264, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            dtpFrom.Format = DateTimePickerFormat.Short;
            dtpFrom.SetBounds(360, 10, 110, 20);
            dtpTo.Format = DateTimePickerFormat.Short;
            dtpTo.SetBounds(480, 10, 110, 20);
            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose, dtpFrom, dtpTo });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormBonusPointTransactionListing";
            Text = "Member Point Transaction Listing";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormBonusPointTransactionListing_KeyDown);
            FormClosed += new FormClosedEventHandler(FormBonusPointTransactionListing_FormClosed);
        }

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
                // .Date drops any time of day. The criteria are set before the inquiry, so they
                // are stored even when the inquiry throws, and nothing here checks that From is
                // before To.
                myHelper.Criteria.FromDate = dtpFrom.Value.Date;
                myHelper.Criteria.ToDate = dtpTo.Value.Date;
                myHelper.Inquire(dtpFrom.Value.Date, dtpTo.Value.Date);
                // The grid reads the result's master table by the name the listing class defines,
                // and is rebound after each inquiry.
                gridControl1.DataSource = myHelper.dsBonusPointTransactionListing.Tables[BonusPointTransactionListing.MASTERTABLENAME];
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
            if (myHelper.dsBonusPointTransactionListing == null)
                sbtnInquiry.PerformClick();
            // Stops when the inquiry just run still left no result, as when it failed with an
            // AppException already shown.
            if (myHelper.dsBonusPointTransactionListing == null)
                return;
            // No AppException handler wraps the preview, so its errors are not shown as messages
            // here.
            ReportTool.PreviewReport(BonusPointTransactionListingFormHelper.ReportType, myHelper.GetReportDesignerDataSource(), myDBSetting, true, false,
                myHelper.ReportOption, new ReportInfo(Text, "", "", myHelper.Criteria.ReadableText));
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // The designer's sample is an inquiry from the start of this year to today.
            myHelper.InquireReportBuilder();
            myHelper.DesignReport();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormBonusPointTransactionListing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormBonusPointTransactionListing_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Criteria and report options are saved on close; a failure never blocks closing.
            try
            {
                // Both saves share one try, so if SaveSetting throws, SaveReportOption is skipped
                // as well.
                myHelper.SaveSetting();
                myHelper.SaveReportOption();
            }
            catch
            {
            }
        }
    }
}
