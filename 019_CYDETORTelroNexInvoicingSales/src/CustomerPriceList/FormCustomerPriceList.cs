/*
 * Shows a customer price list in two grids and hands the same data to the report tool. The
 * constructor makes one CustomerPriceListFormHelper that every later step shares. An inquiry
 * refills the helper and rebinds both grids to its two tables. Preview reuses the helper's data,
 * criteria and report option. Closing the window writes the helper's setting and report option
 * back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList
{
    /// <summary>
    /// Customer Price List: runs CustomerPriceListFormHelper's inquiry over its saved criteria,
    /// shows the price list by debtor and by price category, and previews or designs the
    /// "Customer Price List" report. The criteria and report option are saved when the window closes.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormCustomerPriceList : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private CustomerPriceListFormHelper myHelper;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridDebtor;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDebtor;
        private DevExpress.XtraGrid.GridControl gridCategory;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCategory;

        public FormCustomerPriceList(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myHelper = CustomerPriceListFormHelper.Create(dbSetting);
            InitializeComponent();
        }

        /// <summary>
        /// Escape reaches the Close button through CancelButton, and KeyPreview lets the form's
        /// KeyDown see F5 before the focused grid does. The grids are added before the Top panel
        /// because controls added later dock first. So the panel takes the top 40 pixels, the
        /// Bottom grid takes 200 pixels at the foot, and the Fill grid takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnDesign = NewButton("&Design", 8 + 176, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 264, new EventHandler(sbtnClose_Click));
            gridDebtor = new DevExpress.XtraGrid.GridControl();
            gridViewDebtor = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridCategory = new DevExpress.XtraGrid.GridControl();
            gridViewCategory = new DevExpress.XtraGrid.Views.Grid.GridView();

            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose });
            gridViewDebtor.GridControl = gridDebtor;
            gridDebtor.MainView = gridViewDebtor;
            gridDebtor.Dock = DockStyle.Fill;
            gridViewCategory.GridControl = gridCategory;
            gridCategory.MainView = gridViewCategory;
            gridCategory.Dock = DockStyle.Bottom;
            gridCategory.Height = 200;

            Controls.Add(gridDebtor);
            Controls.Add(gridCategory);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormCustomerPriceList";
            Text = "Customer Price List";
            ClientSize = new System.Drawing.Size(760, 520);
            KeyDown += new KeyEventHandler(FormCustomerPriceList_KeyDown);
            FormClosed += new FormClosedEventHandler(FormCustomerPriceList_FormClosed);
        }

        /// <summary>
        /// Makes an 80 by 24 button at y 8. Callers step left by 88, so the four buttons sit at 8,
        /// 96, 184 and 272, with 8-pixel gaps between them.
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
        /// Returns false only when the helper throws an AppException, after showing its message;
        /// other exceptions pass up. The finally restores the cursor on either path.
        /// </summary>
        private bool Inquire()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myHelper.Inquire();
                gridDebtor.DataSource = myHelper.dtblPriceListByDebtor;
                gridCategory.DataSource = myHelper.dtblPriceListByCategory;
                return true;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Inquire();
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            // A null dsCustomerPriceList is treated as no inquiry yet, so one is run here first.
            // If that inquiry fails, no preview opens.
            if (myHelper.dsCustomerPriceList == null && !Inquire())
                return;
            ReportInfo info = new ReportInfo(Text, "INV_SALES_REPORT_PRICELIST_PRINT", "INV_SALES_REPORT_PRICELIST_EXPORT", myHelper.Criteria.ReadableText);
            ReportTool.PreviewReport(CustomerPriceListFormHelper.ReportType, myHelper.GetReportDesignerDataSource(), myDBSetting, true, false, myHelper.ReportOption, info);
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            myHelper.DesignReport();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormCustomerPriceList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, Escape included, so the criteria and report option are kept
            // however the window is left.
            myHelper.SaveSetting();
            myHelper.SaveReportOption();
        }

        private void FormCustomerPriceList_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling listing windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    }
}
