/*
 * Uses the same button strip and grid layout as the adjustment listing window but drives
 * BonusPointRedemptionDetailListingReport. Inquiry hands the whole DataSet to
 * DetailListingBasicSearch, which fills, keys by DtlKey and sorts the Master table, and then binds
 * that table to the grid. Preview collects the DtlKeys of the ticked lines, or of every listed
 * line, and passes them with the criteria to GetDetailListingReportDataSource. Design ignores both
 * the grid and the criteria and uses fixed sample data. Create throws on non-SQL servers, so
 * construction stops there before any control is built.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionDetailListing
{
    /// <summary>
    /// Bonus Point Redemption Detail Listing: lists the document lines the criteria select (BonusPointRedemptionDetailListingReport's DetailListingBasicSearch over
    /// a BonusPointRedemptionDetailReportingCriteria) and previews or designs the "Bonus Point Redemption Detail Listing" report over the ticked lines (all listed lines
    /// when none is ticked).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormBonusPointRedemptionPrintDetailListing : DevExpress.XtraEditors.XtraForm
    {
        // The check column the search keeps ticked across searches.
        private const string CheckColumn = "ToBeUpdate";
        // The grid's columns, as the command's search names them.
        private const string Columns = "DocNo, DocDate, MemberNo, Name, ItemCode, Description, Qty, UnitPoint, SubTotal";

        private DBSetting myDBSetting;
        private BonusPointRedemptionDetailListingReport myCommand;
        /// <summary>
        /// One criteria object is used for every search and preview; its SortBy also chooses the
        /// grid view's sort.
        /// </summary>
        private BonusPointRedemptionDetailReportingCriteria myCriteria;
        private DataSet myDataSet;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormBonusPointRedemptionPrintDetailListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCommand = BonusPointRedemptionDetailListingReport.Create(dbSetting);
            myCriteria = new BonusPointRedemptionDetailReportingCriteria();
            myDataSet = new DataSet();
            // The tick column exists before the first search because the search reads and writes
            // it by name, and its false default means filled rows start unticked.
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
            Name = "FormBonusPointRedemptionPrintDetailListing";
            Text = "Bonus Point Redemption Detail Listing";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormBonusPointRedemptionPrintDetailListing_KeyDown);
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
                // Columns must include DocNo and DocDate because the search sorts the view on one
                // of them. DtlKey and DocKey need not be listed, since BuildColumnSQL always
                // selects them.
                myCommand.DetailListingBasicSearch(myCriteria, Columns, myDataSet, CheckColumn);
                // A DataTable binds through its DefaultView, so the grid shows the sort the search
                // set.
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
            // Example: with DtlKeys 7, 8 and 9 listed and 7 and 9 ticked, the result is "7,9";
            // with none ticked it is "7,8,9".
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
            // An empty list runs an inquiry first. The second check stops the preview if nothing
            // was found or the inquiry failed and showed its own message.
            if (master.Rows.Count == 0)
                sbtnInquiry.PerformClick();
            if (master.Rows.Count == 0)
                return;
            try
            {
                // Keys are DtlKeys rather than DocKeys, because the report query selects single
                // lines with B.DtlKey IN the list.
                object dataSource = myCommand.GetDetailListingReportDataSource(GetKeys("DtlKey"), myCriteria);
                ReportInfo info = new ReportInfo(Text, "INV_BP_RD_DTLLIST_REPORT_PRINT", "INV_BP_RD_DTLLIST_REPORT_EXPORT", myCriteria.ReadableText);
                ReportTool.PreviewReport("Bonus Point Redemption Detail Listing", dataSource, myDBSetting, true, false, myCommand.ReportOption, info);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // The designer data never depends on the grid or the criteria, and there is no
            // try/catch, so errors leave the handler.
            ReportTool.DesignReport("Bonus Point Redemption Detail Listing", myCommand.GetDetailListingReportDesignerDataSource(), myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormBonusPointRedemptionPrintDetailListing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    }
}
