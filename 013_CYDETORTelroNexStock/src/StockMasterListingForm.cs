using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// The window the stock master-data listings (item group, item type, location) open in from
    /// the main window's Print menus: Inquiry (F5) lists the records the listing criteria select
    /// through the report command's DocumentListingBasicSearch, Preview and Print report every
    /// listed record through the command's listing report type, Design opens that report's
    /// designer. Each master's window names its command, criteria and report; the layout is the
    /// one of the small GST capital goods listing window.
    /// </summary>
    public abstract class StockMasterListingForm : DevExpress.XtraEditors.XtraForm
    {
        protected readonly DBSetting myDBSetting;
        protected readonly DataTable myDataTable = new DataTable();

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        protected StockMasterListingForm(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>Builds the window; each master's window calls it last in its constructor.</summary>
        protected void InitializeListing(string caption)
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
            Name = GetType().Name;
            Text = caption;
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(StockMasterListingForm_KeyDown);
            FormClosed += new FormClosedEventHandler(StockMasterListingForm_FormClosed);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        /// <summary>The code column of a listed record (ItemGroup, ItemType, Location).</summary>
        protected abstract string KeyColumnName { get; }

        /// <summary>Fills myDataTable with the records the criteria select.</summary>
        protected abstract void Search();

        protected abstract void Preview(string codes);

        protected abstract void Print(string codes);

        protected abstract void Design();

        protected abstract void SaveReportOption();

        /// <summary>The listed records' codes as the report commands' IN lists take them.</summary>
        public string ListedCodes
        {
            get { return QuotedCodeList(myDataTable, KeyColumnName); }
        }

        /// <summary>
        /// The values of a code column as a list of quoted literals ('A','B''s'), the form the
        /// master report commands put inside their IN (...); "" when nothing is listed.
        /// </summary>
        public static string QuotedCodeList(DataTable table, string keyColumnName)
        {
            StringBuilder codes = new StringBuilder();
            if (table.Columns.IndexOf(keyColumnName) < 0)
                return "";
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row.IsNull(keyColumnName))
                    continue;
                if (codes.Length > 0)
                    codes.Append(",");
                codes.Append("N'").Append(row[keyColumnName].ToString().Replace("'", "''")).Append("'");
            }
            return codes.ToString();
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                gridControl1.DataSource = null;
                Search();
                gridControl1.DataSource = myDataTable;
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

        private bool EnsureListed()
        {
            // The report covers the last inquiry's records; with none listed yet, the inquiry runs first.
            if (myDataTable.Rows.Count == 0)
                sbtnInquiry.PerformClick();
            return myDataTable.Rows.Count > 0;
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            if (EnsureListed())
                Preview(ListedCodes);
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            if (EnsureListed())
                Print(ListedCodes);
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            Design();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void StockMasterListingForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }

        private void StockMasterListingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Report options are saved on close; a failure never blocks closing.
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
