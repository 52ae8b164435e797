using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// GST Capital Goods Listing: lists the GST capital goods (GSTCapitalGoodsCommand.LoadGSTCapitalGoodsListing over a
    /// GSTCapitalGoodsListingCriteria) and previews or designs the "GST Capital Goods Listing" report
    /// over the listed goods.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormGSTCapitalGoodsPrintListing : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private GSTCapitalGoodsCommand myCommand;
        private GSTCapitalGoodsListingCriteria myCriteria;
        /// <summary>
        /// Used only by the preview; it is loaded once when the form opens.
        /// </summary>
        private CYDETOR.TelroNex.BasicReportOption myReportOption;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormGSTCapitalGoodsPrintListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCommand = GSTCapitalGoodsCommand.Create(dbSetting);
            // The form has no criteria controls, so every inquiry, preview and design runs with
            // the criteria exactly as constructed here.
            myCriteria = new GSTCapitalGoodsListingCriteria();
            // The same report option file the capital goods command keeps.
            myReportOption = CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("GSTCapitalGoods.setting") as CYDETOR.TelroNex.BasicReportOption;
            // If the file is missing or holds some other type, the "as" cast yields null and
            // defaults are used instead.
            if (myReportOption == null)
                myReportOption = new CYDETOR.TelroNex.BasicReportOption();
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
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormGSTCapitalGoodsPrintListing";
            Text = "GST Capital Goods Listing";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormGSTCapitalGoodsPrintListing_KeyDown);
            FormClosed += new FormClosedEventHandler(FormGSTCapitalGoodsPrintListing_FormClosed);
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
                // If this throws AppException, the grid keeps showing the earlier result.
                gridControl1.DataSource = myCommand.LoadGSTCapitalGoodsListing(myCriteria);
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
            // The report is built from the last inquiry's result.
            if (gridControl1.DataSource == null)
                sbtnInquiry.PerformClick();
            if (gridControl1.DataSource == null)
                return;
            // Assumes the listing is a DataTable; any other type throws InvalidCastException here.
            DataTable listing = (DataTable)gridControl1.DataSource;
            DataSet ds = new DataSet();
            // A DataTable can belong to only one DataSet, so a copy is added. This also keeps the
            // report from touching the rows bound to the grid.
            ds.Tables.Add(listing.Copy());
            ReportTool.PreviewReport(GSTCapitalGoodsCommand.ListingStyleReportType, myCommand.GetReportDataSource(ds, myCriteria), myDBSetting, true, false,
                myReportOption, new ReportInfo("GST Capital Goods Listing", "GST_CAPITALGOODS_OPEN", "GST_CAPITALGOODS_OPEN"));
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // Needs no inquiry first; the designer gets its data source from the criteria alone.
            ReportTool.DesignReport(GSTCapitalGoodsCommand.ListingStyleReportType, myCommand.GetListingReportDesignerDataSource(myCriteria), myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormGSTCapitalGoodsPrintListing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormGSTCapitalGoodsPrintListing_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Criteria and report options are saved on close; a failure never blocks closing.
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
