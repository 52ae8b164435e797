/*
 * Runs an outstanding-consignment inquiry through one helper created per window, binds one table
 * of the helper's resulting DataSet to the grid, and previews or designs the report from that same
 * DataSet. The helper holds the criteria, the last inquiry's result and the report options.
 * Preview runs an inquiry first when there is no result, and Design falls back to the helper's own
 * sample inquiry. Criteria and report options are saved when the form closes. Esc (through
 * CancelButton) and F5 (through KeyPreview) are wired in InitializeComponent.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.OutstandingSupplierConsignment
{
    /// <summary>
    /// Outstanding Supplier Consignment: the goods still held on consignment from each supplier
    /// the saved SupplierConsignmentFormCriteria select, over SupplierConsignmentFormHelper.Inquire
    /// (creditors and their outstanding consignment lines, related), shown in a grid, and the
    /// "Outstanding Supplier Consignment" report previewed or designed through the helper.
    /// "Show all" keeps the suppliers that have nothing outstanding.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormSupplierConsignment : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private SupplierConsignmentFormHelper myHelper;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.CheckEdit chkShowAll;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormSupplierConsignment(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // Every handler works through this one helper, so the last inquiry's DataSet stays
            // available to Preview and Design until the window closes.
            myHelper = SupplierConsignmentFormHelper.Create(dbSetting);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            chkShowAll = new DevExpress.XtraEditors.CheckEdit();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnDesign = NewButton("&Design", 8 + 176, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 264, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            chkShowAll.Text = "Show all suppliers";
            chkShowAll.SetBounds(360, 10, 160, 20);
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose, chkShowAll });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelButtons);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormSupplierConsignment";
            Text = "Outstanding Supplier Consignment";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormSupplierConsignment_KeyDown);
            FormClosed += new FormClosedEventHandler(FormSupplierConsignment_FormClosed);
        }

        /// <summary>
        /// Buttons are 80 wide on an 88-pixel pitch, so the offsets 8, 96, 184 and 272 leave 8
        /// pixels between buttons, and the last one ends at 352, just left of the check box at 360.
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
            // The finally block restores the cursor even when an exception other than AppException
            // passes through uncaught.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myHelper.Inquire(chkShowAll.Checked);
                DataSet ds = myHelper.dsConsignment;
                // A null DataSet clears the grid rather than failing on the Tables lookup.
                gridControl1.DataSource = ds == null ? null : ds.Tables[SupplierConsignment.CONSIGNMENTTABLENAME];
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
            if (myHelper.dsConsignment == null)
                sbtnInquiry.PerformClick();
            // This second check stops here when the inquiry just run failed and showed its error,
            // so no report is previewed without data.
            if (myHelper.dsConsignment == null)
                return;
            try
            {
                myHelper.PreviewReport(true);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // The designer's sample data is the inquiry's result; without one, the helper's own
            // sample inquiry (every creditor) fills it.
            if (myHelper.dsConsignment == null)
                myHelper.InquireReportBuilder();
            // Here the designer opens on either the real inquiry result or the sample result.
            myHelper.DesignReport();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormSupplierConsignment_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling report windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormSupplierConsignment_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Criteria and report options are saved on close; a failure never blocks closing.
            try
            {
                // The two saves run in order, so if SaveSetting throws, SaveReportOption is
                // skipped and the window still closes.
                myHelper.SaveSetting();
                myHelper.SaveReportOption();
            }
            catch
            {
            }
        }
    }
}
