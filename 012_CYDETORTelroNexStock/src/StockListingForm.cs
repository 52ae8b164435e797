using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// The window the stock documents' listing and detail listing reports open in (the main
    /// window's Print Listing menus): a date range over the document date, Inquiry (F5) lists the
    /// documents or detail lines, Preview and Print report every listed row through the document's
    /// own report command and report type, Design opens that report type's designer. Each
    /// document's window names its command, criteria and report; the layout is the one of the
    /// small GST capital goods listing window.
    /// </summary>
    public abstract class StockListingForm : DevExpress.XtraEditors.XtraForm
    {
        protected readonly DBSetting myDBSetting;
        protected readonly DataTable myDataTable = new DataTable();

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private UCDateSelector ucDateSelector;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        protected StockListingForm(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>Builds the window; each document's window calls it last in its constructor.</summary>
        protected void InitializeListing(string caption, Filter dateFilter)
        {
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            ucDateSelector = new UCDateSelector();
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 88, new EventHandler(sbtnPreview_Click));
            sbtnPrint = NewButton("&Print", 8 + 176, new EventHandler(sbtnPrint_Click));
            sbtnDesign = NewButton("&Design", 8 + 264, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 352, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            ucDateSelector.SetBounds(8, 8, 440, 24);
            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 72;
            panelCriteria.Controls.AddRange(new Control[] { ucDateSelector, sbtnInquiry, sbtnPreview, sbtnPrint, sbtnDesign, sbtnClose });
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
            KeyDown += new KeyEventHandler(StockListingForm_KeyDown);
            ucDateSelector.Initialize(myDBSetting, dateFilter);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 40, 80, 24);
            button.Click += click;
            return button;
        }

        /// <summary>The key column of a listed row: DocKey for documents, DtlKey for detail lines.</summary>
        protected abstract string KeyColumnName { get; }

        /// <summary>Fills myDataTable with the rows the criteria select.</summary>
        protected abstract void Search();

        protected abstract void Preview(string keys);

        protected abstract void Print(string keys);

        protected abstract void Design();

        /// <summary>
        /// The keys of the listed rows, comma-joined, as the report commands take them ("" when
        /// nothing is listed).
        /// </summary>
        public string ListedKeys
        {
            get { return JoinKeys(myDataTable, KeyColumnName); }
        }

        /// <summary>The values of a key column, comma-joined in row order.</summary>
        public static string JoinKeys(DataTable table, string keyColumnName)
        {
            StringBuilder keys = new StringBuilder();
            if (table.Columns.IndexOf(keyColumnName) < 0)
                return "";
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row.IsNull(keyColumnName))
                    continue;
                if (keys.Length > 0)
                    keys.Append(",");
                keys.Append(System.Convert.ToInt64(row[keyColumnName]));
            }
            return keys.ToString();
        }

        /// <summary>
        /// The text of a detail listing's search: the detail lines (with their document's number
        /// and date) the filters select, the item's group and type joined as D, as the detail
        /// reporting criteria's filters name them; the filters' values go into the command's
        /// parameters. The cancelled option adds the master's Cancelled flag.
        /// </summary>
        public static string BuildDetailListingSQL(string masterTable, string detailTable, IDbCommand cmd, CancelledDocumentOption cancelled, params Filter[] filters)
        {
            SearchCriteria criteria = new SearchCriteria();
            foreach (Filter filter in filters)
            {
                if (filter != null)
                    criteria.AddFilter(filter);
            }
            criteria.MatchAll = true;
            string where = criteria.BuildSQL(cmd);
            if (cancelled == CancelledDocumentOption.Cancelled)
                where = (where.Length > 0 ? where + " AND " : "") + masterTable + ".Cancelled='T'";
            else if (cancelled == CancelledDocumentOption.UnCancelled)
                where = (where.Length > 0 ? where + " AND " : "") + masterTable + ".Cancelled='F'";
            string sql = string.Format("SELECT {0}.DocNo, {0}.DocDate, {1}.* FROM {1} INNER JOIN {0} ON {0}.DocKey={1}.DocKey LEFT OUTER JOIN Item D ON D.ItemCode={1}.ItemCode",
                masterTable, detailTable);
            if (where.Length > 0)
                sql += " WHERE " + where;
            return sql + string.Format(" ORDER BY {0}.DocDate, {0}.DocNo, {1}.Seq", masterTable, detailTable);
        }

        /// <summary>Runs a detail listing's search into myDataTable.</summary>
        protected void SearchDetailListing(string masterTable, string detailTable, CancelledDocumentOption cancelled, params Filter[] filters)
        {
            using (SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString))
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = connection;
                cmd.CommandText = BuildDetailListingSQL(masterTable, detailTable, cmd, cancelled, filters);
                myDataTable.Clear();
                try
                {
                    connection.Open();
                    new SqlDataAdapter(cmd).Fill(myDataTable);
                }
                catch (SqlException ex)
                {
                    CYDETOR.Data.DataError.HandleSqlException(ex);
                }
            }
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
            // The report covers the last inquiry's rows; with none listed yet, the inquiry runs first.
            if (myDataTable.Rows.Count == 0)
                sbtnInquiry.PerformClick();
            return myDataTable.Rows.Count > 0;
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            if (EnsureListed())
                Preview(ListedKeys);
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            if (EnsureListed())
                Print(ListedKeys);
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            Design();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void StockListingForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
                sbtnInquiry.PerformClick();
        }
    }
}
