using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
    /// <summary>
    /// Creditor Type listing: searches the CreditorType records through CreditorTypeReportCommand's basic search, lists them in a
    /// grid, and previews, prints or designs the "Creditor Type Listing" report over the listed records.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormCreditorTypePrintSearch : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private CreditorTypeReportCommand myCommand;
        private CreditorTypeReportingCriteria myCriteria;
        private DataTable myResultTable;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormCreditorTypePrintSearch(DBSetting dbSetting)
        {
            // The fields are set before InitializeComponent, because it binds myResultTable as the
            // grid's DataSource. In the other order the grid would be bound to null.
            myDBSetting = dbSetting;
            myCommand = CreditorTypeReportCommand.Create(dbSetting);
            myCriteria = new CreditorTypeReportingCriteria();
            myResultTable = new DataTable();
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 96, new EventHandler(sbtnPreview_Click));
            sbtnPrint = NewButton("&Print", 184, new EventHandler(sbtnPrint_Click));
            sbtnDesign = NewButton("&Design", 272, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 360, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { sbtnInquiry, sbtnPreview, sbtnPrint, sbtnDesign, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.DataSource = myResultTable;

            Controls.Add(gridControl1);
            Controls.Add(panelButtons);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormCreditorTypePrintSearch";
            Text = "Creditor Type Listing";
            ClientSize = new System.Drawing.Size(640, 420);
            FormClosed += new FormClosedEventHandler(FormCreditorTypePrintSearch_FormClosed);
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
                // The search fills myResultTable in place. The grid is then refreshed so that it
                // shows the new rows.
                myCommand.DocumentListingBasicSearch(myCriteria, "CreditorType, Description", myResultTable);
                gridControl1.DataSource = myResultTable;
                gridControl1.RefreshDataSource();
            }
            finally
            {
                // The cursor is restored even when the search throws.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The listed CreditorType codes as the quoted, comma separated IN list the command's listing
        /// query takes; empty when nothing is listed.
        /// </summary>
        private string ListedCodes()
        {
            StringBuilder sb = new StringBuilder();
            // Codes come from the table's DefaultView. Each code is quoted with its single quotes
            // doubled, so rows X and A'B give 'X', 'A''B'.
            foreach (DataRowView row in myResultTable.DefaultView)
            {
                if (sb.Length > 0)
                    sb.Append(", ");
                sb.Append("'").Append(row["CreditorType"].ToString().Replace("'", "''")).Append("'");
            }
            return sb.ToString();
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            string codes = ListedCodes();
            // With nothing listed, no report is built.
            if (codes.Length == 0) return;
            ReportTool.PreviewReport(CreditorTypeReportCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(codes, myCriteria),
                myDBSetting, true, false, myCommand.ReportOption, new ReportInfo("Creditor Type Listing", "GM_CREDITORTYPE_REPORT_PRINT", "GM_CREDITORTYPE_REPORT_EXPORT"));
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            string codes = ListedCodes();
            if (codes.Length == 0) return;
            ReportTool.PrintReport(CreditorTypeReportCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(codes, myCriteria),
                myDBSetting, true, myCommand.ReportOption, new ReportInfo("Creditor Type Listing", "GM_CREDITORTYPE_REPORT_PRINT", "GM_CREDITORTYPE_REPORT_EXPORT"));
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // Design does not depend on the listed rows or the criteria.
            myCommand.DesignReport();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormCreditorTypePrintSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The report options are saved on close; a failure to save never blocks closing.
            try
            {
                myCommand.SaveReportOption();
            }
            catch
            {
            }
        }
    }
}
