/*
 * Lists item packages and feeds the "Item Package Listing" report. Inquiry loads the listing for
 * myCriteria into the grid. Preview and Print build the report source from the command's
 * dsItemPackage, and they run Inquiry first when nothing is loaded yet. Design uses the command's
 * own designer data source and needs no inquiry. No control on the form edits the criteria, so
 * every inquiry and report uses the one object exposed through Criteria. F5 repeats the inquiry,
 * and closing the form saves the command's report options.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    /// <summary>
    /// Item Package Listing: lists the item packages (ItemPackageMaintainanceCommand.LoadItemPackageListing
    /// over an ItemPackageListingCriteria) and previews, prints or designs the "Item Package Listing"
    /// report over the listed packages and their details.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormItemPackagePrintListing : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private ItemPackageMaintainanceCommand myCommand;
        private ItemPackageListingCriteria myCriteria;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormItemPackagePrintListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // The command holds the loaded dataset, dsItemPackage, which ListingDataSource reads
            // back after an inquiry.
            myCommand = ItemPackageMaintainanceCommand.Create(dbSetting);
            myCriteria = new ItemPackageListingCriteria();
            InitializeComponent();
        }

        public ItemPackageListingCriteria Criteria
        {
            get { return myCriteria; }
        }

        private void InitializeComponent()
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnPrint = NewButton("&Print", 8 + 176, new EventHandler(sbtnPrint_Click));
            sbtnDesign = NewButton("&Design", 8 + 264, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 352, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { sbtnInquiry, sbtnPreview, sbtnPrint, sbtnDesign, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormItemPackagePrintListing";
            Text = "Item Package Listing";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormItemPackagePrintListing_KeyDown);
            FormClosed += new FormClosedEventHandler(FormItemPackagePrintListing_FormClosed);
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
                // If an AppException is thrown, the grid keeps whatever source it had before.
                gridControl1.DataSource = myCommand.LoadItemPackageListing(myCriteria);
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

        /// <summary>
        /// The listing report's data source from the last inquiry (packages and their details, as the
        /// command loaded them); the inquiry runs first when nothing is listed yet. Null when nothing loads.
        /// </summary>
        private object ListingDataSource()
        {
            // PerformClick runs the inquiry at once on this thread. If it fails, the check below
            // finds no data and the report is skipped.
            if (gridControl1.DataSource == null || myCommand.dsItemPackage == null)
                sbtnInquiry.PerformClick();
            DataSet ds = myCommand.dsItemPackage;
            // Table 0 holds the packages and table 1 their details; fewer than two tables means
            // there is nothing to report.
            if (gridControl1.DataSource == null || ds == null || ds.Tables.Count < 2)
                return null;
            // The tables are copied because a DataTable belongs to only one DataSet, so adding the
            // command's own tables to this new one would throw. The copies also keep the report
            // work away from the command's loaded data.
            DataSet copy = new DataSet();
            copy.Tables.Add(ds.Tables[0].Copy());
            copy.Tables.Add(ds.Tables[1].Copy());
            return myCommand.GetReportDataSource(copy, myCriteria);
        }

        private ReportInfo NewReportInfo()
        {
            return new ReportInfo("Item Package Listing", "", "");
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            object dataSource = ListingDataSource();
            if (dataSource != null)
                ReportTool.PreviewReport(ItemPackageMaintainanceCommand.ListingStyleReportType, dataSource, myDBSetting, true, false,
                    myCommand.ReportOption, NewReportInfo());
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            object dataSource = ListingDataSource();
            if (dataSource != null)
                ReportTool.PrintReport(ItemPackageMaintainanceCommand.ListingStyleReportType, dataSource, myDBSetting, true,
                    myCommand.ReportOption, NewReportInfo());
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // The designer gets its own source from the criteria, so designing works before any
            // inquiry.
            ReportTool.DesignReport(ItemPackageMaintainanceCommand.ListingStyleReportType, myCommand.GetListingReportDesignerDataSource(myCriteria), myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormItemPackagePrintListing_KeyDown(object sender, KeyEventArgs e)
        {
            // The Enabled check keeps F5 from running the inquiry whenever the button is disabled.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormItemPackagePrintListing_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Report options are saved on close; a failure never blocks closing.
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
