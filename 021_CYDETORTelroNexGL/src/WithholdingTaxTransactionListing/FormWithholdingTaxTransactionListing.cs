/*
 * Lists withholding tax transactions for a date range in a read-only grid and previews or designs
 * their report. The criteria panel's two date editors go to the helper's Inquire, and the grid is
 * bound to the table the helper fills. Preview runs an inquiry first when the grid has no data
 * yet, while Design asks the helper for its report data when none exists. On close, the helper
 * saves the criteria and report options.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.WithholdingTaxTransactionListing
{
    /// <summary>
    /// Withholding Tax Transaction Listing: lists the withholding tax transactions of a date range through
    /// WithholdingTaxTransactionListingFormHelper, and previews or designs its report over the result.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormWithholdingTaxTransactionListing : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private WithholdingTaxTransactionListingFormHelper myHelper;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormWithholdingTaxTransactionListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myHelper = WithholdingTaxTransactionListingFormHelper.Create(dbSetting);
            InitializeComponent();
        }

        /// <summary>
        /// The grid is added before the panel, so the top-docked panel is laid out first and the
        /// grid fills the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            dateEditFrom = NewDateEdit(8);
            dateEditTo = NewDateEdit(128);
            sbtnInquiry = NewButton("&Inquiry", 256, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 256 + 88, new EventHandler(sbtnPreview_Click));
            sbtnDesign = NewButton("&Design", 256 + 176, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 256 + 264, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { dateEditFrom, dateEditTo, sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormWithholdingTaxTransactionListing";
            Text = "Withholding Tax Transaction Listing";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormWithholdingTaxTransactionListing_KeyDown);
            FormClosed += new FormClosedEventHandler(FormWithholdingTaxTransactionListing_FormClosed);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            // Buttons are 80 wide and placed 88 apart, leaving an 8-pixel gap between them (256,
            // 344, 432, 520).
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        private DevExpress.XtraEditors.DateEdit NewDateEdit(int left)
        {
            DevExpress.XtraEditors.DateEdit edit = new DevExpress.XtraEditors.DateEdit();
            edit.SetBounds(left, 10, 112, 20);
            // Both dates start at today, so an inquiry with no edits covers just today's
            // transactions.
            edit.DateTime = DateTime.Today;
            return edit;
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myHelper.Inquire(dateEditFrom, dateEditTo);
                // The grid is rebound only after Inquire returns; if it throws, the grid keeps its
                // previous source.
                gridControl1.DataSource = myHelper.dtblWithholdingTaxTransListing;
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
            if (gridControl1.DataSource == null)
                sbtnInquiry.PerformClick();
            // The inquiry run above may have failed and shown an error, which leaves the source
            // null, so Preview stops here.
            if (gridControl1.DataSource == null)
                return;
            // The report is fed by the helper's designer data source, not by the grid's bound
            // table.
            ReportTool.PreviewReport(WithholdingTaxTransactionListingFormHelper.ReportType, myHelper.GetReportDesignerDataSource(), myDBSetting, true, false, myHelper.ReportOption,
                new ReportInfo("Withholding Tax Transaction Listing", "GL_REPORT_WITHHOLDING_TAXLISTING_PRINT", "GL_REPORT_WITHHOLDING_TAXLISTING_EXPORT"));
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // Design can run before any inquiry; the helper builds its report dataset first when
            // it has none.
            if (myHelper.dsWithholdingTaxTransListing == null)
                myHelper.InquireReportBuilder();
            myHelper.DesignReport();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormWithholdingTaxTransactionListing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormWithholdingTaxTransactionListing_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Criteria and report options are saved on close; a failure never blocks closing.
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
