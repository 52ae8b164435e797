/*
 * Shows and prints the purchase request processing listing over a PrintPRProcessing command
 * created for the given database setting. The constructor loads the command's saved criteria and
 * report options. The one criterion shown, the unfinished-only check box, is copied into
 * PrintCriteria before each inquiry and again on close, when criteria and options are saved back.
 * Inquiry fills the grid from the command's result table. Preview, print and design all go through
 * EnsureResult, so a report started with an empty grid runs the inquiry first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    /// <summary>
    /// Purchase Request Processing Listing (FormPRProcessingCmd's "Print" link): inquires through
    /// PrintPRProcessing over its saved PRProcessingPrintCriteria and prints, previews or designs
    /// the "PRProcessing Listing" report over the result.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormPrintPRProcessing : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private PrintPRProcessing myPrint;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.CheckEdit chkShowUnfinish;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormPrintPRProcessing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myPrint = PrintPRProcessing.Create(dbSetting);
            myPrint.LoadSetting();
            myPrint.LoadReportOption();
            InitializeComponent();
            // The check box exists only once InitializeComponent has run, so the value LoadSetting
            // restored is copied to it afterwards.
            chkShowUnfinish.Checked = myPrint.PrintCriteria.ShowUnfinishProcessing;
        }

        public PrintPRProcessing PrintCommand
        {
            get { return myPrint; }
        }

        /// <summary>
        /// Buttons sit 88 pixels apart (80 wide plus an 8 gap), so Close spans 360 to 440 and the
        /// check box starts at 448. The grid is added before the panel so the Top panel is docked
        /// first and the Fill grid takes the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            chkShowUnfinish = new DevExpress.XtraEditors.CheckEdit();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnPrint = NewButton("&Print", 8 + 176, new EventHandler(sbtnPrint_Click));
            sbtnDesign = NewButton("&Design", 8 + 264, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 352, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            chkShowUnfinish.Text = "Show unfinished processing only";
            chkShowUnfinish.SetBounds(448, 10, 240, 20);
            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { sbtnInquiry, sbtnPreview, sbtnPrint, sbtnDesign, sbtnClose, chkShowUnfinish });
            gridView1.GridControl = gridControl1;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormPrintPRProcessing";
            Text = Localizer.GetString(BusinessFlowStringId.PRProcessingReportTitle);
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormPrintPRProcessing_KeyDown);
            FormClosed += new FormClosedEventHandler(FormPrintPRProcessing_FormClosed);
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
                // The tick is copied at inquiry time, so changing it afterwards does not alter the
                // rows already shown until Inquiry runs again.
                myPrint.PrintCriteria.ShowUnfinishProcessing = chkShowUnfinish.Checked;
                myPrint.InquireBasic(false);
                gridControl1.DataSource = myPrint.ResultDataSet.Tables[PrintPRProcessing.ReportTableName];
            }
            catch (AppException ex)
            {
                // Only AppException is turned into a message, and on it the grid keeps its
                // previous data source.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The report is built from the last inquiry; with none yet, the inquiry runs first.
        /// </summary>
        private bool EnsureResult()
        {
            if (gridControl1.DataSource == null)
                sbtnInquiry.PerformClick();
            // Any pending grid edit is closed before the report reads the data.
            gridView1.CloseEditor();
            // If the inquiry failed, DataSource is still null and the report call is skipped.
            return gridControl1.DataSource != null;
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            if (EnsureResult())
                myPrint.PreviewReport(false);
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            if (EnsureResult())
                myPrint.PrintReport(false);
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            if (EnsureResult())
                myPrint.DesignReport();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormPrintPRProcessing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the other listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormPrintPRProcessing_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Criteria and report options are saved on close; a failure never blocks closing.
            try
            {
                // The current tick is saved even if no inquiry used it.
                myPrint.PrintCriteria.ShowUnfinishProcessing = chkShowUnfinish.Checked;
                myPrint.SaveSetting();
                myPrint.SaveReportOption();
            }
            catch
            {
            }
        }
    }
}
