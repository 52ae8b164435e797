using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Manufacturing
{
    /// <summary>
    /// What the manufacturing listing windows (stock assembly and assembly order listings, detail
    /// listings, outstanding listing) share, after 006's FormGSTCapitalGoodsPrintListing: Inquiry
    /// runs the document's listing search over its criteria into the grid, Preview and Print give
    /// the listed rows' keys to the document's listing report, Design opens that report's
    /// designer; F5 runs the inquiry and the report options are saved on close.
    /// </summary>
    public abstract class FormManufacturingPrintListing : DevExpress.XtraEditors.XtraForm
    {
        protected DBSetting myDBSetting;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        protected DevExpress.XtraGrid.GridControl gridControl1;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        protected FormManufacturingPrintListing(DBSetting dbSetting, string name, string title)
        {
            myDBSetting = dbSetting;
            InitializeComponent(name, title);
        }

        /// <summary>The listing search: one row per listed document (or line), with its key column.</summary>
        protected abstract DataTable Inquire();

        /// <summary>Previews (or prints) the listing report over the keys, comma separated.</summary>
        protected abstract void PreviewReport(string keys, bool print);

        protected abstract void DesignReport();

        /// <summary>The column whose values the report takes: DocKey, or DtlKey for a detail listing.</summary>
        protected virtual string KeyColumn { get { return "DocKey"; } }

        protected virtual void SaveReportOption() { }

        private void InitializeComponent(string name, string title)
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 96, new EventHandler(sbtnPreview_Click));
            sbtnPrint = NewButton("&Print", 184, new EventHandler(sbtnPrint_Click));
            sbtnDesign = NewButton("&Design", 272, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 360, new EventHandler(sbtnClose_Click));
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
            Name = name;
            Text = title;
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(Form_KeyDown);
            FormClosed += new FormClosedEventHandler(Form_FormClosed);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        /// <summary>The key column's values of the rows, comma separated ("" when there are none).</summary>
        public static string JoinKeys(DataTable table, string keyColumn)
        {
            StringBuilder keys = new StringBuilder();
            if (table == null || !table.Columns.Contains(keyColumn))
                return "";
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row[keyColumn] == DBNull.Value)
                    continue;
                if (keys.Length > 0)
                    keys.Append(",");
                keys.Append(CYDETOR.Data.Convert.ToInt64(row[keyColumn]));
            }
            return keys.ToString();
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                gridControl1.DataSource = Inquire();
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

        private void Report(bool print)
        {
            // The report is built from the last inquiry's result.
            if (gridControl1.DataSource == null)
                sbtnInquiry.PerformClick();
            string keys = JoinKeys(gridControl1.DataSource as DataTable, KeyColumn);
            if (keys.Length == 0)
                return;
            try
            {
                PreviewReport(keys, print);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            Report(false);
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            Report(true);
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            DesignReport();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A failure to save the options never blocks closing.
            try
            {
                SaveReportOption();
            }
            catch
            {
            }
        }
    }
}
