/*
 * Puts UCReorderAdvice in a window with a button bar. The buttons forward either to the control or
 * to its form helper. The inquiry fills the helper's dsReorderAdvice. Preview, Print and Design
 * read that result, run the inquiry first when there is none yet, and skip the report when it is
 * still empty. On close, the helper's criteria and report options are saved, and any failure there
 * is ignored, so closing is never interrupted.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.ReorderAdvice
{
    /// <summary>
    /// Reorder Advice (main window, Stock Reports): hosts UCReorderAdvice, which holds the criteria
    /// and the result grid; Inquiry (F5) runs its inquiry, Preview and Print report the inquired
    /// items through the helper's "Reorder Advice" report, Design opens its designer. Criteria and
    /// report options are saved on close.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormReorderAdvice : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private UCReorderAdvice ucReorderAdvice;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;

        public FormReorderAdvice(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            InitializeComponent();
            // ucReorderAdvice exists only after InitializeComponent, so Initialize must come
            // second. FormHelper is read from the control from then on.
            ucReorderAdvice.Initialize(dbSetting);
        }

        /// <summary>
        /// Every report path and the close handler read the helper through this property, so they
        /// all share the control's own helper and its last inquiry.
        /// </summary>
        public ReorderAdviceFormHelper FormHelper
        {
            get { return ucReorderAdvice.FormHelper; }
        }

        /// <summary>
        /// Builds the layout in code: the button panel docks at the top and the inquiry control
        /// fills the rest. KeyPreview lets the form see F5 before the focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            ucReorderAdvice = new UCReorderAdvice();
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnPrint = NewButton("&Print", 8 + 176, new EventHandler(sbtnPrint_Click));
            sbtnDesign = NewButton("&Design", 8 + 264, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 352, new EventHandler(sbtnClose_Click));

            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { sbtnInquiry, sbtnPreview, sbtnPrint, sbtnDesign, sbtnClose });
            ucReorderAdvice.Dock = DockStyle.Fill;

            Controls.Add(ucReorderAdvice);
            Controls.Add(panelButtons);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormReorderAdvice";
            Text = "Reorder Advice";
            ClientSize = new System.Drawing.Size(800, 560);
            KeyDown += new KeyEventHandler(FormReorderAdvice_KeyDown);
            FormClosed += new FormClosedEventHandler(FormReorderAdvice_FormClosed);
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
                // An AppException from the inquiry is shown as a message, and the wait cursor is
                // reset on every path.
                ucReorderAdvice.Inquiry();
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

        /// <summary>The report's data source from the last inquiry; the inquiry runs first when there is none.</summary>
        private object ReportDataSource()
        {
            // PerformClick runs the Inquiry handler, including its error message. If the inquiry
            // fails or yields nothing, the second check stops the report from running on no data.
            if (FormHelper.dsReorderAdvice == null)
                sbtnInquiry.PerformClick();
            if (FormHelper.dsReorderAdvice == null)
                return null;
            return FormHelper.GetReportDesignerDataSource();
        }

        private ReportInfo NewReportInfo()
        {
            return new ReportInfo("Reorder Advice", "", "");
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            object dataSource = ReportDataSource();
            if (dataSource != null)
                ReportTool.PreviewReport(ReorderAdviceFormHelper.ReportType, dataSource, myDBSetting, true, false, FormHelper.ReportOption, NewReportInfo());
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            object dataSource = ReportDataSource();
            if (dataSource != null)
                ReportTool.PrintReport(ReorderAdviceFormHelper.ReportType, dataSource, myDBSetting, true, FormHelper.ReportOption, NewReportInfo());
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // Design also needs inquiry data. The returned data source only decides whether to go
            // on, and DesignReport takes no argument.
            if (ReportDataSource() != null)
                FormHelper.DesignReport();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormReorderAdvice_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 acts only while the Inquiry button is enabled.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormReorderAdvice_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Errors while saving settings are swallowed, so they never stop the window from
            // closing.
            try
            {
                FormHelper.SaveSetting();
                FormHelper.SaveReportOption();
            }
            catch
            {
            }
        }
    }
}
