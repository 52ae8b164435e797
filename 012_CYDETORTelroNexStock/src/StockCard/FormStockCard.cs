/*
 * Lets the user pick a date range, run an inquiry through one StockCardFormHelper and show its
 * ResultTable in a read-only grid, then preview, print or design a report from that result. The
 * helper is the state every handler shares: the constructor reads its saved Criteria dates,
 * Inquiry writes the dates back before inquiring, the Advanced dialog is given the same helper,
 * and closing saves its settings. The report buttons run an inquiry first when none has succeeded
 * yet.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockCard
{
    /// <summary>
    /// Stock Card (main window, Stock Reports): a date range and the saved stock card criteria
    /// (location, item, group, type filters and options, set in the Advanced Options dialog);
    /// Inquiry (F5) runs StockCardFormHelper.Inquire and lists the items, Preview, Print and Design
    /// go through the helper's "Stock Card" report. Criteria and report options are saved on close.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockCard : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private StockCardFormHelper myFormHelper;
        /// <summary>
        /// True only after the latest Inquiry finished without an exception; EnsureInquired reads
        /// it to gate Preview, Print and Design.
        /// </summary>
        private bool myInquired;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnAdvOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormStockCard(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // The helper is created before InitializeComponent, but its Criteria dates can only be
            // copied once the date editors exist.
            myFormHelper = new StockCardFormHelper(dbSetting);
            InitializeComponent();
            // The saved criteria's dates come back; a new criteria starts at the first of this month to today.
            dateEditFrom.DateTime = myFormHelper.Criteria.FromDate is DateTime ? (DateTime)myFormHelper.Criteria.FromDate : new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dateEditTo.DateTime = myFormHelper.Criteria.ToDate is DateTime ? (DateTime)myFormHelper.Criteria.ToDate : DateTime.Today;
        }

        public StockCardFormHelper FormHelper
        {
            get { return myFormHelper; }
        }

        private void InitializeComponent()
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            dateEditTo = new DevExpress.XtraEditors.DateEdit();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnPrint = NewButton("&Print", 8 + 176, new EventHandler(sbtnPrint_Click));
            sbtnDesign = NewButton("&Design", 8 + 264, new EventHandler(sbtnDesign_Click));
            sbtnAdvOptions = NewButton("&Advanced", 8 + 352, new EventHandler(sbtnAdvOptions_Click));
            sbtnClose = NewButton("&Close", 8 + 440, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            dateEditFrom.SetBounds(8, 8, 120, 24);
            dateEditTo.SetBounds(136, 8, 120, 24);
            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 72;
            panelCriteria.Controls.AddRange(new Control[] { dateEditFrom, dateEditTo, sbtnInquiry, sbtnPreview, sbtnPrint, sbtnDesign, sbtnAdvOptions, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormStockCard";
            Text = "Stock Card";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormStockCard_KeyDown);
            FormClosed += new FormClosedEventHandler(FormStockCard_FormClosed);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 40, 80, 24);
            button.Click += click;
            return button;
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The dates go into Criteria before Inquire, so the setting saved on close holds
                // them even if the inquiry fails.
                myFormHelper.Criteria.FromDate = dateEditFrom.DateTime;
                myFormHelper.Criteria.ToDate = dateEditTo.DateTime;
                // The grid and the flag are cleared first, so a failed inquiry leaves no stale
                // rows, and the next report button runs the inquiry again.
                gridControl1.DataSource = null;
                myInquired = false;
                myFormHelper.Inquire(dateEditFrom, dateEditTo);
                gridControl1.DataSource = myFormHelper.ResultTable;
                // Reached only when Inquire returns. An AppException skips it and shows its
                // message, other exceptions are not caught here, and finally restores the cursor
                // either way.
                myInquired = true;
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

        private bool EnsureInquired()
        {
            // The report is built from the last inquiry's result; with none yet, the inquiry runs first.
            if (!myInquired)
                sbtnInquiry.PerformClick();
            // The flag is read again after the click, so an inquiry that failed, with its error
            // already shown, stops the report action.
            return myInquired;
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            if (EnsureInquired())
                myFormHelper.PreviewReport(new CYDETOR.TelroNex.Controls.PrintEventArgs(true));
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            if (EnsureInquired())
                myFormHelper.PrintReport();
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            if (EnsureInquired())
                myFormHelper.DesignReport();
        }

        private void sbtnAdvOptions_Click(object sender, EventArgs e)
        {
            // The dialog is given the same helper, so options set there feed the next Inquire and
            // the settings saved on close.
            using (FormAdvOptions form = new FormAdvOptions(myDBSetting, myFormHelper))
                form.ShowDialog(this);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormStockCard_KeyDown(object sender, KeyEventArgs e)
        {
            // The Enabled check keeps F5 from running an inquiry while the button is disabled.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormStockCard_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Criteria and report options are saved on close; a failure never blocks closing.
            try
            {
                // Both saves share one try, so if SaveSetting throws, SaveReportOption is skipped
                // as well.
                myFormHelper.SaveSetting();
                myFormHelper.SaveReportOption();
            }
            catch
            {
            }
        }
    }
}
