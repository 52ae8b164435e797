/*
 * Lists cash purchase documents and prints them. The constructor creates the Master table with
 * only the tick column and binds it to the grid, and Inquiry fills it through the report command.
 * Preview turns the rows into DocKeys and gets the report data for them with the criteria and a
 * new advance criteria. It then previews that data with the print and export access right names,
 * while Design opens the designer with data built from the criteria.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    /// <summary>
    /// Cash Purchase Listing: lists the documents over CashPurchaseListingReport's DocumentListingBasicSearch
    /// (one row a document, keyed by DocKey) and previews or designs its "ListingStyleReportType"
    /// report over the ticked documents, or over all listed documents when none is ticked.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormCashPurchasePrintListing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>The columns the inquiry asks for; the search drops any it does not know.</summary>
        public const string ListingColumns = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, CurrencyCode, Description, NetTotal, Cancelled";
        /// <summary>
        /// This column is added before the search so the grid has a bool column to tick, and its
        /// name is passed to the search.
        /// </summary>
        private const string TickColumn = "ToBeUpdate";

        private DBSetting myDBSetting;
        private CashPurchaseListingReport myReportCommand;
        private CashPurchaseReportingCriteria myCriteria;
        private DataTable myDataTable;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormCashPurchasePrintListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myReportCommand = CashPurchaseListingReport.Create(dbSetting);
            myCriteria = new CashPurchaseReportingCriteria();
            myDataTable = new DataTable("Master");
            myDataTable.Columns.Add(TickColumn, typeof(bool));
            InitializeComponent();
            gridControl1.DataSource = myDataTable;
        }

        /// <summary>
        /// The DocKeys of the ticked documents, or of every listed document when none is ticked.
        /// </summary>
        public static long[] GetDocKeys(DataTable listing)
        {
            List<long> all = new List<long>();
            List<long> ticked = new List<long>();
            foreach (DataRow row in listing.Rows)
            {
                // Deleted rows and rows without a DocKey are skipped, and a DBNull tick counts as
                // unticked. For example, DocKeys 10, 11 and 12 with 12 ticked give [12], and with
                // none ticked give [10, 11, 12].
                if (row.RowState == DataRowState.Deleted || row["DocKey"] == DBNull.Value)
                    continue;
                long key = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                all.Add(key);
                if (row[TickColumn] != DBNull.Value && (bool)row[TickColumn])
                    ticked.Add(key);
            }
            // An empty table, or one without keys, gives an empty array.
            return (ticked.Count > 0 ? ticked : all).ToArray();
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
            Name = "FormCashPurchasePrintListing";
            Text = "Cash Purchase Listing";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormCashPurchasePrintListing_KeyDown);
        }

        /// <summary>
        /// The buttons are 80 by 24, and the callers space them 88 apart.
        /// </summary>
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
            // The cursor comes back in finally, even on an error.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myReportCommand.DocumentListingBasicSearch(myCriteria, ListingColumns, myDataTable, TickColumn);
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
            long[] docKeys = GetDocKeys(myDataTable);
            // With nothing to report, it returns without a message.
            if (docKeys.Length == 0)
                return;
            try
            {
                // The report data is built from the chosen keys, and the criteria's readable text
                // goes into the report info along with the access right names for printing and
                // exporting.
                object dataSource = myReportCommand.GetDocumentListingReportDataSource(docKeys, myCriteria, new CashPurchaseAdvanceCriteria(myDBSetting));
                ReportTool.PreviewReport(CashPurchaseListingReport.ListingStyleReportType, dataSource, myDBSetting, true, false, myReportCommand.GetBasicReportOption(),
                    new ReportInfo(Text, "INV_PURCHASE_CP_LISTING_REPORT_PRINT", "INV_PURCHASE_CP_LISTING_REPORT_EXPORT", myCriteria.ReadableText));
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // The designer's data comes from the criteria alone, not from the listed rows.
            ReportTool.DesignReport(CashPurchaseListingReport.ListingStyleReportType, myReportCommand.GetDocumentListingReportDesignerDataSource(myCriteria), myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormCashPurchasePrintListing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    }
}
