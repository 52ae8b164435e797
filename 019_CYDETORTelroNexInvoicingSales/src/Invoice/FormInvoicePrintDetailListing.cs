/*
 * Lists invoice lines for the Invoice Detail Listing and passes the chosen lines' keys to the
 * report command. The search fills the Master table of a data set built here, and the grid is
 * bound to that table only after a search succeeds. ApplyOptions copies the two package checkboxes
 * into the criteria and the static fields before each search, preview and design, so a tick change
 * counts without a fresh inquiry. Preview runs the inquiry itself when nothing is listed yet, then
 * sends the ticked lines' keys, or every listed line's, as one comma-separated string.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    /// <summary>
    /// Invoice Detail Listing: lists the document lines the criteria select (InvoiceDetailListingReport's
    /// DetailListingBasicSearch over a InvoiceDetailReportingCriteria), and previews or designs the
    /// "Invoice Detail Listing" report over the ticked lines (all listed lines when none is ticked).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormInvoicePrintDetailListing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The item package options last used here; the command's designer sample follows them.
        /// </summary>
        public static bool incItemPackageDetail;
        /// <summary>
        /// Set together with incItemPackageDetail by ApplyOptions; being static, both keep the last
        /// choice made in any instance after the window closes.
        /// </summary>
        public static bool excItemPackageMaster;

        // The check column the search keeps ticked across searches.
        private const string CheckColumn = "ToBeUpdate";
        // The grid's columns, as the command's column mapping names them.
        private const string Columns = "DocNo, DocDate, DebtorCode, DebtorName, ItemCode, DtlDescription, Location, UOM, Qty, UnitPrice, Discount, SubTotal";

        private DBSetting myDBSetting;
        /// <summary>
        /// Runs the line search, the preview and the designer's data source; one per window, made
        /// from the same DBSetting.
        /// </summary>
        private InvoiceDetailListingReport myCommand;
        private InvoiceDetailReportingCriteria myCriteria;
        /// <summary>
        /// Kept for the window's life so the check column added here stays on the Master table
        /// across searches.
        /// </summary>
        private DataSet myDataSet;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.CheckEdit chkIncludePackageDetail;
        private DevExpress.XtraEditors.CheckEdit chkExcludePackageMaster;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormInvoicePrintDetailListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCommand = InvoiceDetailListingReport.Create(dbSetting);
            myCriteria = new InvoiceDetailReportingCriteria();
            myDataSet = NewListingDataSet();
            InitializeComponent();
            // The checkboxes start from a fresh criteria object's defaults, not from the static
            // fields.
            chkIncludePackageDetail.Checked = myCriteria.IncludeItemPackageDetail;
            chkExcludePackageMaster.Checked = myCriteria.ExcludeItemPackageMaster;
        }

        /// <summary>The search fills "Master" with one row a line; "Detail" stays for the relation.</summary>
        private static DataSet NewListingDataSet()
        {
            DataSet ds = new DataSet();
            DataTable master = ds.Tables.Add("Master");
            // Rows the search adds start unticked rather than null, so the "= true" filter in
            // GetDtlKeys treats them as unticked.
            master.Columns.Add(CheckColumn, typeof(bool)).DefaultValue = false;
            ds.Tables.Add("Detail");
            return ds;
        }

        private void InitializeComponent()
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            chkIncludePackageDetail = new DevExpress.XtraEditors.CheckEdit();
            chkExcludePackageMaster = new DevExpress.XtraEditors.CheckEdit();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnDesign = NewButton("&Design", 8 + 176, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 264, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            chkIncludePackageDetail.Text = "Include item package detail";
            chkIncludePackageDetail.SetBounds(360, 10, 180, 20);
            chkExcludePackageMaster.Text = "Exclude item package master";
            chkExcludePackageMaster.SetBounds(548, 10, 190, 20);
            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose, chkIncludePackageDetail, chkExcludePackageMaster });
            gridView1.GridControl = gridControl1;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormInvoicePrintDetailListing";
            Text = "Invoice Detail Listing";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormInvoicePrintDetailListing_KeyDown);
        }

        /// <summary>
        /// Every button is 80 wide and 24 high at top 8; callers step the left edge by 88, leaving
        /// an 8-pixel gap between buttons.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Checkbox values go into the criteria first, then the criteria into the static fields, so
        /// the two agree after each search, preview or design.
        /// </summary>
        private void ApplyOptions()
        {
            myCriteria.IncludeItemPackageDetail = chkIncludePackageDetail.Checked;
            myCriteria.ExcludeItemPackageMaster = chkExcludePackageMaster.Checked;
            incItemPackageDetail = myCriteria.IncludeItemPackageDetail;
            excItemPackageMaster = myCriteria.ExcludeItemPackageMaster;
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            ApplyOptions();
            // Set before the try so the finally resets it even when the search throws; only
            // AppException is shown as a message.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myCommand.DetailListingBasicSearch(myCriteria, Columns, myDataSet, CheckColumn);
                // Bound after the search, so a failed search leaves the grid on its earlier data
                // source.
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

        /// <summary>The DtlKeys of the ticked lines, or of every listed line when none is ticked.</summary>
        private string GetDtlKeys()
        {
            DataTable master = myDataSet.Tables["Master"];
            // With lines of DtlKey 5, 9 and 12 listed and only 9 ticked the result is "9"; with
            // none ticked it is "5,9,12"; an empty table gives "".
            DataRow[] rows = master.Select(CheckColumn + " = true");
            if (rows.Length == 0)
                rows = master.Select();
            StringBuilder keys = new StringBuilder();
            foreach (DataRow row in rows)
            {
                if (keys.Length > 0)
                    keys.Append(",");
                keys.Append(row["DtlKey"].ToString());
            }
            return keys.ToString();
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            // An empty list first triggers the inquiry; if it still lists nothing, because the
            // search failed or found no lines, no report opens.
            if (myDataSet.Tables["Master"].Rows.Count == 0)
                sbtnInquiry.PerformClick();
            if (myDataSet.Tables["Master"].Rows.Count == 0)
                return;
            // Applied again so tick changes made after the last inquiry reach the report's
            // criteria.
            ApplyOptions();
            myCommand.PreviewDetailListingReport(GetDtlKeys(), myCriteria, true);
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // Design needs no listed lines: the designer takes its sample from the command, with
            // the current options applied first.
            ApplyOptions();
            ReportTool.DesignReport(InvoiceDetailListingReport.DetailListingReportStyle, myCommand.GetDetailListingReportDesignerDataSource(), myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormInvoicePrintDetailListing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    }
}
