/*
 * Runs the multi-dimensional sales inquiry for a date range and shows the analysis's result table
 * in a read-only grid. The dates live in the analysis object's criteria: the window starts from
 * the saved ones, writes the pickers back before each inquiry, and saves the criteria when it
 * closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalSalesAnalysis
{
    /// <summary>
    /// Multi-Dimensional Sales Analysis: inquires the sales lines between two dates, filtered as
    /// the saved criteria say (MultiDimensionalSalesAnalysis.Inquire), and shows the result table
    /// for grouping and summing in the grid.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormMultiDimensionalSalesAnalysis : XtraForm
    {
        private DBSetting myDBSetting;
        private MultiDimensionalSalesAnalysis myAnalysis;

        private PanelControl panelCriteria;
        private DateEdit dateEditFrom;
        private DateEdit dateEditTo;
        private SimpleButton sbtnInquiry;
        private SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormMultiDimensionalSalesAnalysis(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // Owns the criteria, the inquiry and its ResultTable; every handler here works through
            // it.
            myAnalysis = MultiDimensionalSalesAnalysis.Create(dbSetting);
            InitializeComponent();
            // The pickers show the saved criteria dates as they stand.
            dateEditFrom.DateTime = myAnalysis.Criteria.FromDate;
            dateEditTo.DateTime = myAnalysis.Criteria.ToDate;
        }

        private void InitializeComponent()
        {
            panelCriteria = new PanelControl();
            dateEditFrom = new DateEdit();
            dateEditTo = new DateEdit();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnClose = NewButton("&Close", 8 + 88, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            dateEditFrom.SetBounds(200, 10, 110, 20);
            dateEditTo.SetBounds(320, 10, 110, 20);
            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 40;
            panelCriteria.Controls.AddRange(new Control[] { sbtnInquiry, sbtnClose, dateEditFrom, dateEditTo });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCriteria);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormMultiDimensionalSalesAnalysis";
            Text = "Multi-Dimensional Sales Analysis";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormMultiDimensionalSalesAnalysis_KeyDown);
            FormClosed += new FormClosedEventHandler(FormMultiDimensionalSalesAnalysis_FormClosed);
        }

        /// <summary>
        /// Inquiry sits at left 8 and Close at 96, each 80 by 24, leaving an 8-pixel gap.
        /// </summary>
        private SimpleButton NewButton(string text, int left, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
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
                // Time of day is dropped before the dates enter the criteria that Inquire reads.
                myAnalysis.Criteria.FromDate = dateEditFrom.DateTime.Date;
                myAnalysis.Criteria.ToDate = dateEditTo.DateTime.Date;
                myAnalysis.Inquire();
                // Bound after Inquire returns, so a failed inquiry leaves the grid on its earlier
                // table.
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

        private void FormMultiDimensionalSalesAnalysis_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the inquiry, as on the sibling analysis windows.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void FormMultiDimensionalSalesAnalysis_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The criteria are saved on close; a failure never blocks closing.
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
