/*
 * Inquires the free-of-charge quantities of sales documents over a date range and previews or
 * designs the matching report. A helper object holds the criteria, the result and the report
 * options. The form passes it the two date editors, binds its master table to a read-only grid and
 * asks it for the report data source. Preview runs an inquiry first when no result exists yet.
 * Closing the form saves the helper's criteria and report options.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing.Sales.FocQuantityAnalysisByDocument
{
    /// <summary>
    /// FOC Quantity Analysis by Document: inquires the free-of-charge quantities of the sales
    /// documents between two dates (FocQuantityAnalysisByDocumentFormHelper.Inquire over its saved
    /// criteria) and previews or designs the "Foc Quantity Analysis By Document" report.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormFocQuantityAnalysisByDocument : XtraForm
    {
        private DBSetting myDBSetting;
        private FocQuantityAnalysisByDocumentFormHelper myHelper;

        private PanelControl panelCriteria;
        private DateEdit dateEditFrom;
        private DateEdit dateEditTo;
        private SimpleButton sbtnInquiry;
        private SimpleButton sbtnPreview;
        private SimpleButton sbtnDesign;
        private SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormFocQuantityAnalysisByDocument(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myHelper = FocQuantityAnalysisByDocumentFormHelper.Create(dbSetting);
            // This must run before the dates below are set, because the date editors are created
            // in it.
            InitializeComponent();
            // The dates last inquired, as the saved criteria keep them; today when never set.
            dateEditFrom.DateTime = myHelper.Criteria.FromDate == DateTime.MinValue ? DateTime.Today : myHelper.Criteria.FromDate;
            dateEditTo.DateTime = myHelper.Criteria.ToDate == DateTime.MinValue ? DateTime.Today : myHelper.Criteria.ToDate;
        }

        /// <summary>
        /// The date editors sit to the right of the buttons. Close spans 272 to 352, the from-date
        /// 360 to 470 and the to-date 480 to 590, all inside the 760-wide client area.
        /// </summary>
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
            Name = "FormFocQuantityAnalysisByDocument";
            Text = "FOC Quantity Analysis by Document";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormFocQuantityAnalysisByDocument_KeyDown);
            FormClosed += new FormClosedEventHandler(FormFocQuantityAnalysisByDocument_FormClosed);
        }

        private SimpleButton NewButton(string text, int left, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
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
                // The editors themselves are passed, so the helper reads the dates from them. The
                // master table it fills then becomes the grid's data source.
                myHelper.Inquire(dateEditFrom, dateEditTo);
                gridControl1.DataSource = myHelper.MasterDataTable;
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
            if (myHelper.dsFocQuantityAnalysisByDocument == null)
                sbtnInquiry.PerformClick();
            // A result that is still null means the inquiry failed, and its error has already been
            // shown, so no report opens.
            if (myHelper.dsFocQuantityAnalysisByDocument == null)
                return;
            // The two empty strings leave ReportInfo's second and third values blank. Only the
            // caption and the criteria's readable text are filled.
            ReportTool.PreviewReport(FocQuantityAnalysisByDocumentFormHelper.ReportType, myHelper.GetReportDesignerDataSource(), myDBSetting, true, false,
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

        private void FormFocQuantityAnalysisByDocument_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling analysis windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormFocQuantityAnalysisByDocument_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Criteria and report options are saved on close; a failure never blocks closing.
            try
            {
                // Settings are saved before report options, so an exception in the first call
                // skips the second.
                myHelper.SaveSetting();
                myHelper.SaveReportOption();
            }
            catch
            {
            }
        }
    }
}
