/*
 * Lists the open purchase orders and previews or designs the detail outstanding report over the
 * documents the user picks. Two commands are created per form. The outstanding report command
 * fills the listing. The outstanding detail command does the preview and supplies the designer
 * data. Preview reduces the grid's ticks to a comma-joined DocKey list with GetKeys and passes it,
 * with the same criteria object the search used, to the detail command.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    /// <summary>
    /// Outstanding Purchase Order Detail Listing: lists the documents still open over
    /// PurchaseOrderOutstandingReportCommand's OutStandingBasicSearch and previews or designs the
    /// "Detail Outstanding Purchase Order" report (PurchaseOrderOutstandingDetailReportCommand: one row a line, with its open
    /// quantity) over the ticked documents, or over all listed documents when none is ticked.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormPurchaseOrderPrintOutstandingDetailListing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>The columns the inquiry asks for; the search drops any it does not know.</summary>
        public const string ListingColumns = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, CurrencyCode, Description, NetTotal";
        private const string TickColumn = "ToBeUpdate";
        private const string ListingReportType = PurchaseOrderOutstandingReportCommand.OutStandingListingStyleReportType;

        private DBSetting myDBSetting;
        private PurchaseOrderOutstandingDetailReportCommand myDetailCommand;
        private PurchaseOrderOutstandingReportCommand myReportCommand;
        private PurchaseOrderOutStandingReportingCriteria myCriteria;
        private DataSet myDataSet;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormPurchaseOrderPrintOutstandingDetailListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myReportCommand = PurchaseOrderOutstandingReportCommand.Create(dbSetting);
            myDetailCommand = PurchaseOrderOutstandingDetailReportCommand.Create(dbSetting);
            myCriteria = new PurchaseOrderOutStandingReportingCriteria();
            myDataSet = new DataSet();
            // The tick column is added before the search so GetKeys can read it. "Detail" starts
            // with no columns, so no line keys come out until a search adds a DtlKey column.
            myDataSet.Tables.Add("Master").Columns.Add(TickColumn, typeof(bool));
            myDataSet.Tables.Add("Detail");
            InitializeComponent();
            gridControl1.DataSource = myDataSet.Tables["Master"];
        }

        /// <summary>
        /// The keys of the ticked documents (or of every listed one when none is ticked) and of
        /// their lines, each joined by commas as the report's data load takes them.
        /// </summary>
        public static void GetKeys(DataSet listing, out string docKeys, out string dtlKeys)
        {
            StringBuilder all = new StringBuilder();
            StringBuilder ticked = new StringBuilder();
            foreach (DataRow row in listing.Tables["Master"].Rows)
            {
                // RowState is tested before any value is read, because a deleted row's current
                // values cannot be read. Rows with a null DocKey are skipped.
                if (row.RowState == DataRowState.Deleted || row["DocKey"] == DBNull.Value)
                    continue;
                string key = CYDETOR.Data.Convert.ToInt64(row["DocKey"]).ToString();
                all.Append(all.Length > 0 ? "," : "").Append(key);
                if (row[TickColumn] != DBNull.Value && (bool)row[TickColumn])
                    ticked.Append(ticked.Length > 0 ? "," : "").Append(key);
            }
            // With nothing ticked, every listed document is used. For DocKeys 5 (ticked) and 9 the
            // result is "5"; with no ticks it would be "5,9".
            docKeys = ticked.Length > 0 ? ticked.ToString() : all.ToString();
            StringBuilder lines = new StringBuilder();
            DataTable detail = listing.Tables["Detail"];
            if (detail.Columns.Contains("DtlKey"))
            {
                // Padding with commas before splitting gives exact matches. For "5,9" the array is
                // "", "5", "9", "", so DocKey 59 does not match.
                string[] chosen = ("," + docKeys + ",").Split(',');
                foreach (DataRow row in detail.Rows)
                {
                    if (row.RowState == DataRowState.Deleted || row["DtlKey"] == DBNull.Value)
                        continue;
                    // A line is kept when the detail table has no DocKey column or its DocKey is
                    // null. It is also kept when its DocKey is among the chosen documents.
                    if (detail.Columns.Contains("DocKey") && row["DocKey"] != DBNull.Value
                        && Array.IndexOf(chosen, CYDETOR.Data.Convert.ToInt64(row["DocKey"]).ToString()) < 0)
                        continue;
                    lines.Append(lines.Length > 0 ? "," : "").Append(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]));
                }
            }
            // This is empty when the detail table has no DtlKey column or no line survives the
            // filter.
            dtlKeys = lines.ToString();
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
            Name = "FormPurchaseOrderPrintOutstandingDetailListing";
            Text = "Outstanding Purchase Order Detail Listing";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormPurchaseOrderPrintOutstandingDetailListing_KeyDown);
        }

        /// <summary>
        /// An 80-wide button at the given left edge, 8 down. The four calls above space them 88
        /// apart.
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
            // The finally block resets the cursor whatever happens. Only an AppException is shown;
            // any other exception propagates.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myReportCommand.OutStandingBasicSearch(myCriteria, ListingColumns, myDataSet, TickColumn);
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
            string docKeys, dtlKeys;
            GetKeys(myDataSet, out docKeys, out dtlKeys);
            // No listed document means no preview and no message.
            if (docKeys.Length == 0)
                return;
            try
            {
                myDetailCommand.PreviewOutstandingListing(docKeys, myCriteria, true);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // The designer gets the detail command's data source for the current criteria, not the
            // rows in the grid.
            ReportTool.DesignReport(PurchaseOrderOutstandingDetailReportCommand.OutStandingReportStyle, myDetailCommand.GetOutStandingDocumentListingReportDesignerDataSource(myCriteria), myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormPurchaseOrderPrintOutstandingDetailListing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    }
}
