/*
 * Runs the multi-dimensional purchase analysis window. The two picked dates go into the analysis
 * object's criteria, Inquire runs over them, and its ResultTable is bound to a read-only grid. The
 * analysis object is created once from the database setting, and it supplies the starting dates
 * and keeps the criteria between inquiries until they are saved on closing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MultiDimensionalPurchaseAnalysis
{
    /// <summary>
    /// Multi-Dimensional Purchase Analysis: the purchase lines of a date range that the saved
    /// MultiDimensionalPurchaseAnalysisCriteria select (creditors, items, locations, documents
    /// included, amounts shown), from MultiDimensionalPurchaseAnalysis.Inquire, listed for
    /// analysis in a grid, as the ledger's multi-dimensional analysis window.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormMultiDimensionalPurchaseAnalysis : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private MultiDimensionalPurchaseAnalysis myAnalysis;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormMultiDimensionalPurchaseAnalysis(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myAnalysis = MultiDimensionalPurchaseAnalysis.Create(dbSetting);
            InitializeComponent();
            // A criteria date of DateTime.MinValue means none is stored, and today is used for
            // either end; unlike the monthly window, the range is not widened to months.
            dateEditFrom.DateTime = myAnalysis.Criteria.FromDate == DateTime.MinValue ? DateTime.Today : myAnalysis.Criteria.FromDate;
            dateEditTo.DateTime = myAnalysis.Criteria.ToDate == DateTime.MinValue ? DateTime.Today : myAnalysis.Criteria.ToDate;
        }

        private void InitializeComponent()
        {
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            dateEditTo = new DevExpress.XtraEditors.DateEdit();
            sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            dateEditFrom.SetBounds(8, 10, 112, 20);
            dateEditTo.SetBounds(128, 10, 112, 20);
            sbtnInquiry.Text = "&Inquiry";
            sbtnInquiry.SetBounds(256, 8, 80, 24);
            sbtnInquiry.Click += new EventHandler(sbtnInquiry_Click);
            sbtnClose.Text = "&Close";
            sbtnClose.SetBounds(344, 8, 80, 24);
            sbtnClose.Click += new EventHandler(sbtnClose_Click);
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { dateEditFrom, dateEditTo, sbtnInquiry, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelButtons);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormMultiDimensionalPurchaseAnalysis";
            Text = "Multi-Dimensional Purchase Analysis";
            ClientSize = new System.Drawing.Size(560, 420);
            KeyDown += new KeyEventHandler(FormMultiDimensionalPurchaseAnalysis_KeyDown);
            FormClosed += new FormClosedEventHandler(FormMultiDimensionalPurchaseAnalysis_FormClosed);
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Date drops any time of day, so the criteria hold whole days; nothing swaps the
                // ends here, so a To date before the From date reaches Inquire as picked.
                myAnalysis.Criteria.FromDate = dateEditFrom.DateTime.Date;
                myAnalysis.Criteria.ToDate = dateEditTo.DateTime.Date;
                myAnalysis.Inquire();
                // The grid is rebound after each inquiry; only an AppException becomes a message,
                // and the wait cursor is restored in either case.
                gridControl1.DataSource = myAnalysis.ResultTable;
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

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormMultiDimensionalPurchaseAnalysis_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 reaches the form first because KeyPreview is set, and it runs the same inquiry as
            // the button.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    
        private void FormMultiDimensionalPurchaseAnalysis_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // The criteria are kept for the next opening; a failure never blocks closing.
            try
            {
                myAnalysis.SaveSetting();
            }
            catch
            {
            }
        }
    }
}
