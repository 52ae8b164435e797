/*
 * A window that totals imported-service tax lines for a chosen date range. It shows them in a grid
 * with a totals label. The constructor keeps the database setting and one SSTProcessorCommand that
 * every click reuses. Generate fills myResult, and Preview prints that same DataSet, generating
 * first when nothing has been generated yet.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.SSTProcessor
{
    /// <summary>
    /// SST-02A generator (main window, SST menu): the return for imported taxable services. For a
    /// period it lists the documents posted with the imported service tax codes
    /// (GSTHelper.mySSTImportedServiceTaxCodeList) and totals their value and service tax
    /// (SSTProcessorCommand.ViewSST02A); preview prints them through the SST Summary report type.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormSST02AGenerator : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private SSTProcessorCommand myCommand;
        /// <summary>
        /// Null until the first successful Generate; a failed Generate leaves the previous result
        /// in place, because the assignment only happens when ViewSST02A returns.
        /// </summary>
        private DataSet myResult;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.SimpleButton sbtnGenerate;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.LabelControl lblTotals;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormSST02AGenerator(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCommand = SSTProcessorCommand.Create(dbSetting);
            InitializeComponent();
        }

        /// <summary>
        /// The fill grid is added before the docked label and panel, so it takes only the space
        /// they leave; the date range defaults to the previous calendar month.
        /// </summary>
        private void InitializeComponent()
        {
            DateTime from, to;
            SSTFormLayout.LastMonth(DateTime.Today, out from, out to);
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            dateEditFrom = SSTFormLayout.NewDateEdit(8, from);
            dateEditTo = SSTFormLayout.NewDateEdit(128, to);
            sbtnGenerate = SSTFormLayout.NewButton("&Generate", 256, new EventHandler(sbtnGenerate_Click));
            sbtnPreview = SSTFormLayout.NewButton("Pre&view", 256 + 88, new EventHandler(sbtnPreview_Click));
            sbtnClose = SSTFormLayout.NewButton("&Close", 256 + 176, new EventHandler(sbtnClose_Click));
            lblTotals = new DevExpress.XtraEditors.LabelControl();
            lblTotals.Dock = DockStyle.Bottom;
            gridView1 = SSTFormLayout.NewGrid(out gridControl1);

            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { dateEditFrom, dateEditTo, sbtnGenerate, sbtnPreview, sbtnClose });

            Controls.Add(gridControl1);
            Controls.Add(lblTotals);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            Name = "FormSST02AGenerator";
            Text = "SST-02A Generator";
            ClientSize = new System.Drawing.Size(760, 480);
        }

        private void sbtnGenerate_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // BuildSST02A always adds exactly one master row, so Rows[0] exists even when no
                // line uses an imported service code; the totals then read 0.00.
                myResult = myCommand.ViewSST02A(dateEditFrom.DateTime.Date, dateEditTo.DateTime.Date);
                gridControl1.DataSource = myResult.Tables[SSTProcessorCommand.DetailTableName];
                DataRow m = myResult.Tables[SSTProcessorCommand.MasterTableName].Rows[0];
                lblTotals.Text = string.Format("Value of imported taxable services: {0:N2}   Service tax: {1:N2}", m["ServiceValue"], m["ServiceTax"]);
            }
            catch (AppException ex)
            {
                // Only AppException is caught and shown; other exception types leave the handler.
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            // Preview prints the last generated result; when there is none it generates first, and
            // if that fails myResult is still null and the next check stops.
            if (myResult == null)
                sbtnGenerate.PerformClick();
            if (myResult == null)
                return;
            SSTProcessorReport.PreviewReport(myResult, myDBSetting, "SST-02A", "SST_02_OPEN");
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
