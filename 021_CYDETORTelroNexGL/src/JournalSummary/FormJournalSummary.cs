/*
 * Shows a read-only grid under an Inquiry and a Close button and fills it with the table
 * JournalSummary.Inquire returns, on Inquiry or on F5. One JournalSummary, made in the
 * constructor, serves every inquiry, and each result replaces the grid's whole data source.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.JournalSummary
{
    /// <summary>
    /// Journal Summary: the home-currency debit and credit totals of every journal type for each
    /// month (JournalSummary.Inquire), one row a journal type and month.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormJournalSummary : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private JournalSummary myJournalSummary;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormJournalSummary(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myJournalSummary = JournalSummary.Create(dbSetting);
            InitializeComponent();
        }

        /// <summary>
        /// The button panel is added after the Fill-docked grid so WinForms docks it first; the
        /// grid then fills only the space below the panel instead of running under it.
        /// </summary>
        private void InitializeComponent()
        {
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            sbtnInquiry.Text = "&Inquiry";
            sbtnInquiry.SetBounds(8, 8, 80, 24);
            sbtnInquiry.Click += new EventHandler(sbtnInquiry_Click);
            sbtnClose.Text = "&Close";
            sbtnClose.SetBounds(96, 8, 80, 24);
            sbtnClose.Click += new EventHandler(sbtnClose_Click);
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { sbtnInquiry, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelButtons);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormJournalSummary";
            Text = "Journal Summary";
            ClientSize = new System.Drawing.Size(560, 420);
            KeyDown += new KeyEventHandler(FormJournalSummary_KeyDown);
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // If Inquire throws an AppException the assignment never happens, so the grid
                // keeps the previous result.
                gridControl1.DataSource = myJournalSummary.Inquire();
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

        private void FormJournalSummary_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview, set in InitializeComponent, lets the form see F5 whichever control has
            // focus.
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    }
}
