/*
 * A window that manages the chain of processed SST periods. On load and after each change,
 * RefreshList reloads the periods and moves the date editors to the period after the last one.
 * Process records the chosen range, Preview prints the summary of the focused period, and Delete
 * removes the focused period. The command enforces that periods do not overlap and that only the
 * latest one can be deleted.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.SSTProcessor
{
    /// <summary>
    /// SST Processor (main window, SST menu), modelled on FormGSTProcessorCmd: lists the processed
    /// SST periods; processes the next period (it must start after the last one ends), previews
    /// the SST Summary of the focused period and deletes the latest period.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormSSTProcessorCmd : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private SSTProcessorCommand myCommand;
        private DataTable myList;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.SimpleButton sbtnProcess;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormSSTProcessorCmd(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCommand = SSTProcessorCommand.Create(dbSetting);
            InitializeComponent();
            // The list is loaded on Load, after InitializeComponent has created the grid and date
            // editors that RefreshList writes to.
            Load += new EventHandler(FormSSTProcessorCmd_Load);
        }

        private void InitializeComponent()
        {
            DateTime from, to;
            SSTFormLayout.LastMonth(DateTime.Today, out from, out to);
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            dateEditFrom = SSTFormLayout.NewDateEdit(8, from);
            dateEditTo = SSTFormLayout.NewDateEdit(128, to);
            sbtnProcess = SSTFormLayout.NewButton("&Process", 256, new EventHandler(sbtnProcess_Click));
            sbtnPreview = SSTFormLayout.NewButton("Pre&view", 256 + 88, new EventHandler(sbtnPreview_Click));
            sbtnDelete = SSTFormLayout.NewButton("&Delete", 256 + 176, new EventHandler(sbtnDelete_Click));
            sbtnClose = SSTFormLayout.NewButton("&Close", 256 + 264, new EventHandler(sbtnClose_Click));
            gridView1 = SSTFormLayout.NewGrid(out gridControl1);

            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { dateEditFrom, dateEditTo, sbtnProcess, sbtnPreview, sbtnDelete, sbtnClose });

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            Name = "FormSSTProcessorCmd";
            Text = "SST Processor";
            ClientSize = new System.Drawing.Size(760, 480);
        }

        private void FormSSTProcessorCmd_Load(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void RefreshList()
        {
            try
            {
                myList = myCommand.LoadSSTProcessorList();
                gridControl1.DataSource = myList;
                // The next period starts the day after the last processed one.
                if (myList.Rows.Count > 0)
                {
                    // The list is ordered by FromDate, so the last row is the latest period. If it
                    // ends on 31 March, the editors become 1 April to 30 April; if it ends on 15
                    // January, they become 16 January to 15 February. An empty list keeps the
                    // last-month defaults.
                    DateTime last = CYDETOR.Data.Convert.ToDateTime(myList.Rows[myList.Rows.Count - 1]["ToDate"]).Date;
                    dateEditFrom.DateTime = last.AddDays(1);
                    dateEditTo.DateTime = last.AddDays(1).AddMonths(1).AddDays(-1);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private DataRow FocusedRow
        {
            // Null when no data row is focused, for example on an empty grid; both callers return
            // in that case.
            get { return gridView1.GetDataRow(gridView1.FocusedRowHandle); }
        }

        private void sbtnProcess_Click(object sender, EventArgs e)
        {
            try
            {
                // The command rejects a start after the end, or a start on or before any processed
                // end. After a period ending 31 March, a start of 31 March fails and 1 April
                // passes. On failure the message is shown and the list is not refreshed.
                myCommand.ProcessNewPeriod(dateEditFrom.DateTime.Date, dateEditTo.DateTime.Date);
                RefreshList();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            DataRow row = FocusedRow;
            if (row == null)
                return;
            try
            {
                // The report is rebuilt from the tax transactions between the stored FromDate and
                // ToDate. An AppException is raised if the period has been deleted meanwhile.
                DataSet ds = myCommand.GetReportDataSource(CYDETOR.Data.Convert.ToInt64(row["SSTKey"]));
                SSTProcessorReport.PreviewReport(ds, myDBSetting, "SST Processor", "SST_INPUT_OUTPUT_OPEN");
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            DataRow row = FocusedRow;
            // The confirmation is asked only when a row is focused, because the null check
            // short-circuits first.
            if (row == null || !AppMessage.ShowConfirmMessage("Delete this SST processor period?"))
                return;
            try
            {
                // Deletion fails with an AppException unless this period's ToDate is the latest;
                // the refresh then moves the editors back to follow the new last period.
                myCommand.DeleteSSTProcessor(CYDETOR.Data.Convert.ToInt64(row["SSTKey"]));
                RefreshList();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
