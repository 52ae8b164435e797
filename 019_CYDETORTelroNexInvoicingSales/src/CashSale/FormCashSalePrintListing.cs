/*
 * Shows Cash Sale documents in a grid and previews a listing report over the documents the user
 * picks. Inquiry runs the command's document search into a Master table the window owns and binds
 * the grid to it. Preview builds the report data from the DocKey values of the ticked rows, or of
 * every row, together with the criteria and a new advance criteria. It then passes that data to
 * ReportTool with the command's basic report option and a ReportInfo. Design opens the designer
 * for the same report type with no data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// Cash Sale Listing: lists the documents the criteria select (CashSaleListingReport's
    /// DocumentListingBasicSearch over a CashSaleReportingCriteria, as the credit note's listing window does) and
    /// previews or designs the "Cash Sale Listing" report over the ticked documents (all listed ones
    /// when none is ticked).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormCashSalePrintListing : DevExpress.XtraEditors.XtraForm
    {
        // The check column the search keeps ticked across searches.
        private const string CheckColumn = "ToBeUpdate";
        // The grid's columns, as the command's column mapping names them.
        private const string Columns = "DocNo, DocDate, DebtorCode, DebtorName, Description, SalesAgent, CurrencyCode, NetTotal, Cancelled";

        private DBSetting myDBSetting;
        private CashSaleListingReport myCommand;
        /// <summary>
        /// Nothing in this window changes the criteria after construction, so every search and
        /// preview uses the values it was created with.
        /// </summary>
        private CashSaleReportingCriteria myCriteria;
        /// <summary>
        /// Starts with only the check column; each search is handed this same table.
        /// </summary>
        private DataTable myDataTable;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormCashSalePrintListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCommand = CashSaleListingReport.Create(dbSetting);
            myCriteria = new CashSaleReportingCriteria();
            myDataTable = new DataTable("Master");
            // A row added without a value for the check column starts unticked.
            myDataTable.Columns.Add(CheckColumn, typeof(bool)).DefaultValue = false;
            InitializeComponent();
        }

        /// <summary>
        /// Buttons sit at lefts 8, 96, 184 and 272, each 80 wide with 8-pixel gaps. The Fill grid
        /// is added before the Top panel so the panel takes the top strip and the grid fills what
        /// remains.
        /// </summary>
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
            Name = "FormCashSalePrintListing";
            Text = "Cash Sale Listing";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormCashSalePrintListing_KeyDown);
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
                // Only AppException is caught and shown; other exceptions leave the handler after
                // finally restores the cursor, and a failed search leaves the grid's earlier
                // binding in place.
                myCommand.DocumentListingBasicSearch(myCriteria, Columns, myDataTable, CheckColumn);
                gridControl1.DataSource = myDataTable;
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

        /// <summary>The DocKeys of the ticked documents, or of every listed one when none is ticked.</summary>
        private long[] GetDocKeys()
        {
            // With DocKeys 5, 9 and 14 listed and only 9 ticked, the result is [9]; with none
            // ticked it is [5, 9, 14]; an empty table gives an empty array.
            DataRow[] rows = myDataTable.Select(CheckColumn + " = true");
            if (rows.Length == 0)
                rows = myDataTable.Select();
            List<long> keys = new List<long>();
            foreach (DataRow row in rows)
                keys.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            return keys.ToArray();
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            // An empty table runs one inquiry through the button first, so a fresh window can
            // preview in one step.
            if (myDataTable.Rows.Count == 0)
                sbtnInquiry.PerformClick();
            // Still empty after that inquiry, whether nothing matched or the search failed, the
            // handler returns without a message.
            if (myDataTable.Rows.Count == 0)
                return;
            // A new CashSaleAdvanceCriteria is built from the database setting on every preview
            // rather than kept on the form.
            object dataSource = myCommand.GetDocumentListingReportDataSource(GetDocKeys(), myCriteria, new CashSaleAdvanceCriteria(myDBSetting));
            // The window caption, the two names and the criteria's ReadableText are packed into
            // the ReportInfo that PreviewReport receives.
            ReportInfo info = new ReportInfo(Text, "INV_SALES_CS_LISTING_REPORT_PRINT", "INV_SALES_CS_LISTING_REPORT_EXPORT", myCriteria.ReadableText);
            ReportTool.PreviewReport(CashSaleListingReport.ListingStyleReportType, dataSource, myDBSetting, true, false, myCommand.GetBasicReportOption(), info);
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // Unlike the detail listing, the designer gets only the report type and database
            // setting: no sample data source and no options.
            ReportTool.DesignReport(CashSaleListingReport.ListingStyleReportType, myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormCashSalePrintListing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    }
}
