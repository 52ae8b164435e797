/*
 * A window that works out an SST summary for a date range without saving anything. It shows one
 * grid line per tax code, with totals in a bottom label. Inquiry fills myResult, Preview prints it
 * and runs Inquiry first when it is empty, and Design opens the report designer. F5 repeats
 * Inquiry.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.SSTProcessor
{
    /// <summary>
    /// SST Instant Info (main window, SST menu): works out the SST summary of a period on the fly
    /// (SSTProcessorCommand.ViewSSTInstantInfo, nothing is saved) and shows it a tax code a line,
    /// with the sales tax, service tax and payable totals; the preview prints the SST Summary
    /// report of that result. Modelled on the GST processor's FormGSTInstantInfo.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormSSTInstantInfo : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private SSTProcessorCommand myCommand;
        private DataSet myResult;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.LabelControl lblTotals;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormSSTInstantInfo(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCommand = SSTProcessorCommand.Create(dbSetting);
            InitializeComponent();
        }

        /// <summary>
        /// KeyPreview is set so the form's KeyDown handler sees F5 before the focused editor does.
        /// </summary>
        private void InitializeComponent()
        {
            DateTime from, to;
            SSTFormLayout.LastMonth(DateTime.Today, out from, out to);
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            dateEditFrom = SSTFormLayout.NewDateEdit(8, from);
            dateEditTo = SSTFormLayout.NewDateEdit(128, to);
            sbtnInquiry = SSTFormLayout.NewButton("&Inquiry", 256, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = SSTFormLayout.NewButton("Pre&view", 256 + 88, new EventHandler(sbtnPreview_Click));
            sbtnDesign = SSTFormLayout.NewButton("&Design", 256 + 176, new EventHandler(sbtnDesign_Click));
            sbtnClose = SSTFormLayout.NewButton("&Close", 256 + 264, new EventHandler(sbtnClose_Click));
            lblTotals = new DevExpress.XtraEditors.LabelControl();
            lblTotals.Dock = DockStyle.Bottom;
            gridView1 = SSTFormLayout.NewGrid(out gridControl1);

            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { dateEditFrom, dateEditTo, sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose });

            Controls.Add(gridControl1);
            Controls.Add(lblTotals);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormSSTInstantInfo";
            Text = "SST Instant Info";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormSSTInstantInfo_KeyDown);
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // TaxPayable is SalesTax plus ServiceTax; for example, 100 sales tax and 60
                // service tax give 160, while exempted and purchase codes add nothing to it. The
                // single master row always exists, so Rows[0] is safe.
                myResult = myCommand.ViewSSTInstantInfo(dateEditFrom.DateTime.Date, dateEditTo.DateTime.Date);
                gridControl1.DataSource = myResult.Tables[SSTProcessorCommand.DetailTableName];
                DataRow m = myResult.Tables[SSTProcessorCommand.MasterTableName].Rows[0];
                lblTotals.Text = string.Format("Sales tax: {0:N2}   Service tax: {1:N2}   Tax payable: {2:N2}", m["SalesTax"], m["ServiceTax"], m["TaxPayable"]);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                // The cursor is restored in finally, so an error message does not leave the wait
                // cursor showing.
                Cursor.Current = Cursors.Default;
            }
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            // If the automatic Inquiry fails, myResult stays null and preview is skipped.
            if (myResult == null)
                sbtnInquiry.PerformClick();
            if (myResult == null)
                return;
            SSTProcessorReport.PreviewReport(myResult, myDBSetting, "SST Instant Info", "SST_INSTANTINFO_OPEN");
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // The designer does not depend on myResult, so it can be opened before any inquiry.
            SSTProcessorReport.DesignReport(myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormSSTInstantInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs Inquiry only while its button is enabled, so the key never triggers more
            // than the button could.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    }
}
