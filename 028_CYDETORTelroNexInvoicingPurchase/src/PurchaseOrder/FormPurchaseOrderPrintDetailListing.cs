/*
 * Lists purchase order lines and previews or designs a report over the ones the user picks. The
 * constructor builds the report command, a criteria object and a data set whose "Master" table is
 * bound to the grid. Inquiry fills that table through DetailListingBasicSearch. Preview turns its
 * ticks into a DtlKey list with GetDtlKeys and hands that list to the command. Design opens the
 * report designer on the command's designer data source. All three buttons first run ApplyOptions,
 * so the criteria and the static flags match the check boxes on screen.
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
    /// Purchase Order Detail Listing: lists the lines of the purchase orders over PurchaseOrderDetailListingReport's
    /// DetailListingBasicSearch (one row a line, keyed by DtlKey) and previews or designs its
    /// "PurchaseOrderDetailListingReport.DetailListingReportStyle" report over the ticked lines, or over all
    /// listed lines when none is ticked. The item package options are kept in the static fields
    /// the report's designer data reads.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormPurchaseOrderPrintDetailListing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>Read by the report's designer data, which has no criteria of its own.</summary>
        public static bool myIncItemPackageDetail = false;
        /// <summary>
        /// Both flags are static, so all instances share one value, overwritten by every
        /// ApplyOptions call.
        /// </summary>
        public static bool myExcItemPackageMaster = false;

        /// <summary>The columns the inquiry asks for; the search drops any it does not know.</summary>
        public const string ListingColumns = "DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, CurrencyCode, ItemCode, DtlDescription, UOM, Qty, UnitPrice, SubTotal";
        /// <summary>
        /// The same column name is passed to the search and read back by GetDtlKeys.
        /// </summary>
        private const string TickColumn = "ToBeUpdate";

        private DBSetting myDBSetting;
        private PurchaseOrderDetailListingReport myReportCommand;
        private PurchaseOrderDetailReportingCriteria myCriteria;
        private DataSet myDataSet;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.CheckEdit chkIncItemPackageDetail;
        private DevExpress.XtraEditors.CheckEdit chkExcItemPackageMaster;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormPurchaseOrderPrintDetailListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myReportCommand = PurchaseOrderDetailListingReport.Create(dbSetting);
            myCriteria = new PurchaseOrderDetailReportingCriteria();
            myDataSet = NewListingDataSet();
            // InitializeComponent must run before the Checked assignments because it creates the
            // check boxes. The boxes start from the criteria's defaults.
            InitializeComponent();
            chkIncItemPackageDetail.Checked = myCriteria.IncludeItemPackageDetail;
            chkExcItemPackageMaster.Checked = myCriteria.ExcludeItemPackageMaster;
            gridControl1.DataSource = myDataSet.Tables["Master"];
        }

        /// <summary>
        /// The search fills "Master" with one row a line; "Detail" is the table it clears beside it.
        /// The tick column marks the lines to report.
        /// </summary>
        public static DataSet NewListingDataSet()
        {
            DataSet ds = new DataSet();
            DataTable master = ds.Tables.Add("Master");
            // The tick column exists before any search, so GetDtlKeys can read it on every row.
            master.Columns.Add(TickColumn, typeof(bool));
            ds.Tables.Add("Detail");
            return ds;
        }

        /// <summary>
        /// The DtlKeys of the ticked lines, or of every line when none is ticked, joined by commas
        /// as the report's data load takes them.
        /// </summary>
        public static string GetDtlKeys(DataTable master)
        {
            StringBuilder all = new StringBuilder();
            StringBuilder ticked = new StringBuilder();
            foreach (DataRow row in master.Rows)
            {
                // RowState is tested first because a deleted row's current values cannot be read.
                // The || stops before the index is touched. Rows with a null DtlKey are left out
                // of both lists.
                if (row.RowState == DataRowState.Deleted || row["DtlKey"] == DBNull.Value)
                    continue;
                string key = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]).ToString();
                all.Append(all.Length > 0 ? "," : "").Append(key);
                // A DBNull tick counts as unticked. For DtlKeys 3 (ticked), 4 and 5 (ticked) the
                // result is "3,5"; with no ticks it would be "3,4,5".
                if (row[TickColumn] != DBNull.Value && (bool)row[TickColumn])
                    ticked.Append(ticked.Length > 0 ? "," : "").Append(key);
            }
            // An empty or all-null listing gives an empty string.
            return ticked.Length > 0 ? ticked.ToString() : all.ToString();
        }

        private void InitializeComponent()
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            chkIncItemPackageDetail = new DevExpress.XtraEditors.CheckEdit();
            chkExcItemPackageMaster = new DevExpress.XtraEditors.CheckEdit();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnDesign = NewButton("&Design", 8 + 176, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 264, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            chkIncItemPackageDetail.Text = "Include Item Package Detail";
            chkIncItemPackageDetail.SetBounds(360, 10, 180, 20);
            chkExcItemPackageMaster.Text = "Exclude Item Package Master";
            chkExcItemPackageMaster.SetBounds(548, 10, 190, 20);
            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose, chkIncItemPackageDetail, chkExcItemPackageMaster });
            gridView1.GridControl = gridControl1;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormPurchaseOrderPrintDetailListing";
            Text = "Purchase Order Detail Listing";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormPurchaseOrderPrintDetailListing_KeyDown);
        }

        /// <summary>
        /// Buttons are 80 wide with an 8 gap, so lefts of 8, 96, 184 and 272 set them side by side.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        private void ApplyOptions()
        {
            myCriteria.IncludeItemPackageDetail = chkIncItemPackageDetail.Checked;
            // Exclude is only kept when Include is also checked. With Include off and Exclude on,
            // both criteria values come out false.
            myCriteria.ExcludeItemPackageMaster = chkIncItemPackageDetail.Checked && chkExcItemPackageMaster.Checked;
            myIncItemPackageDetail = myCriteria.IncludeItemPackageDetail;
            myExcItemPackageMaster = myCriteria.ExcludeItemPackageMaster;
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            ApplyOptions();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The finally block resets the cursor on any error. Only an AppException is shown
                // to the user; any other exception propagates.
                myReportCommand.DetailListingBasicSearch(myCriteria, ListingColumns, myDataSet, TickColumn);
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
            ApplyOptions();
            string dtlKeys = GetDtlKeys(myDataSet.Tables["Master"]);
            // An empty listing ends here without a message.
            if (dtlKeys.Length == 0)
                return;
            try
            {
                myReportCommand.PreviewDetailListingReport(dtlKeys, myCriteria, true);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            ApplyOptions();
            // ApplyOptions runs first so the static flags read by the designer data match the
            // check boxes.
            ReportTool.DesignReport(PurchaseOrderDetailListingReport.DetailListingReportStyle, myReportCommand.GetDetailListingReportDesignerDataSource(), myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormPurchaseOrderPrintDetailListing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    }
}
