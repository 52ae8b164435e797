/*
 * Builds a fixed button strip and grid when constructed, then drives the bonus point adjustment
 * command. Inquiry fills the Master table through the command's search and binds it to the grid.
 * Preview turns the DocKeys of the ticked rows, or of every listed row, into a comma-joined list
 * for the command's report data source. Design opens the report designer over the command's
 * designer data. The Master table gets its boolean tick column before any search runs, and the
 * Detail table is created empty and is not read here.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    /// <summary>
    /// Bonus Point Adjustment Listing: lists the documents the criteria select (BonusPointAdjustmentCommand's DocumentListingBasicSearch over a
    /// BonusPointAdjustmentReportingCriteria) and previews or designs the "Bonus Point Adjustment Listing" report over the ticked documents (all listed
    /// ones when none is ticked).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormBonusPointAdjustmentPrintListing : DevExpress.XtraEditors.XtraForm
    {
        // The check column the search keeps ticked across searches.
        private const string CheckColumn = "ToBeUpdate";
        // The grid's columns, as the command's search names them.
        private const string Columns = "DocKey, DocNo, DocDate, Description, Cancelled";

        private DBSetting myDBSetting;
        private BonusPointAdjustmentCommand myCommand;
        /// <summary>
        /// One criteria object lasts as long as the form and is passed to every search, preview and
        /// design call, so all three work from the same selection.
        /// </summary>
        private BonusPointAdjustmentReportingCriteria myCriteria;
        /// <summary>
        /// Each inquiry reuses the same Master table object, and GetKeys reads it, so the grid and
        /// the key list both see the latest search result.
        /// </summary>
        private DataSet myDataSet;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormBonusPointAdjustmentPrintListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCommand = BonusPointAdjustmentCommand.Create(dbSetting);
            myCriteria = new BonusPointAdjustmentReportingCriteria();
            myDataSet = new DataSet();
            // The tick column is added with a false default before any fill, so rows the search
            // adds start unticked and GetKeys' "= true" filter reads a real value.
            myDataSet.Tables.Add("Master").Columns.Add(CheckColumn, typeof(bool)).DefaultValue = false;
            myDataSet.Tables.Add("Detail");
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnDesign = NewButton("&Design", 8 + 176, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 264, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormBonusPointAdjustmentPrintListing";
            Text = "Bonus Point Adjustment Listing";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormBonusPointAdjustmentPrintListing_KeyDown);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            // Each button sits 8 pixels down and is 24 high, so it leaves 8 pixels below it in the
            // 40-pixel panel.
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Only AppException is caught and shown; any other exception leaves the handler, and
            // the finally block still restores the cursor.
            try
            {
                myCommand.DocumentListingBasicSearch(myCriteria, Columns, myDataSet.Tables["Master"], CheckColumn);
                gridControl1.DataSource = myDataSet.Tables["Master"];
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

        /// <summary>The given column of the ticked rows (all listed rows when none is ticked), joined by commas.</summary>
        private string GetKeys(string column)
        {
            DataTable master = myDataSet.Tables["Master"];
            // Example: with listed keys 11, 12 and 13 and only 12 ticked, the result is "12"; with
            // none ticked it is "11,12,13". An empty table gives an empty string.
            DataRow[] rows = master.Select(CheckColumn + " = true");
            if (rows.Length == 0)
                rows = master.Select();
            StringBuilder keys = new StringBuilder();
            foreach (DataRow row in rows)
            {
                if (keys.Length > 0)
                    keys.Append(",");
                keys.Append(row[column].ToString());
            }
            return keys.ToString();
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            DataTable master = myDataSet.Tables["Master"];
            // An empty list runs an inquiry first. The second count check stops the preview when
            // that inquiry found nothing or failed, because a failed inquiry has already shown its
            // own message.
            if (master.Rows.Count == 0)
                sbtnInquiry.PerformClick();
            if (master.Rows.Count == 0)
                return;
            try
            {
                // DocKeys of the chosen rows go with the same criteria the inquiry used, so the
                // report covers the rows the user sees.
                object dataSource = myCommand.GetDocumentListingReportDataSource(GetKeys("DocKey"), myCriteria);
                ReportInfo info = new ReportInfo(Text, "INV_BP_ADJ_LISTING_REPORT_PRINT", "INV_BP_ADJ_LISTING_REPORT_EXPORT", myCriteria.ReadableText);
                ReportTool.PreviewReport(BonusPointAdjustmentCommand.ListingStyleReportType, dataSource, myDBSetting, true, false, myCommand.ReportOption, info);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // Design does not read the grid; it uses the designer data source built from the
            // criteria alone. There is no try/catch here, so errors leave the handler.
            ReportTool.DesignReport(BonusPointAdjustmentCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDesignerDataSource(myCriteria), myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// KeyPreview, set in InitializeComponent, lets the form see F5 before the focused control
        /// does.
        /// </summary>
        private void FormBonusPointAdjustmentPrintListing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    }
}
