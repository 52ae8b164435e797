/*
 * Builds a list of bar-code labels and passes it to the label report. Import Items runs an item
 * query with the shared criteria object, and AppendRows adds the result to the master table,
 * giving each new row the next RowNo. The detail table holds serial-number ranges keyed by that
 * RowNo. Preview, Print and Design each build a new PrintBarCodeFormHelper over the same two
 * tables and the DB setting, so the report always covers what the grid lists at that moment. Clear
 * empties both tables together, so no range is left pointing at a removed row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.PrintBarCode
{
    /// <summary>
    /// Print Bar Code (main window, Tools): Import Items loads the items the item filter selects
    /// (ImportFrom.QueryItem, one row per item, UOM and batch, Qty 1); the Qty column says how many
    /// labels each row prints. Preview, Print and Design go through PrintBarCodeFormHelper's
    /// "Print Bar Code" report over the listed rows (serial-number ranges, when any, in the detail
    /// table keyed by the row's RowNo).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormPrintBarCode : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database setting used by the import query, the preview access check and every report
        /// helper this form creates.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Item filter that every Import Items query reads. Criteria returns this same instance, so
        /// anything set on it applies to the next import.
        /// </summary>
        private ImportFromFormCriteria myCriteria;
        /// <summary>
        /// Label rows bound to the grid. The table starts with no columns; AppendRows copies them
        /// from the first import.
        /// </summary>
        private DataTable myMasterTable;
        /// <summary>
        /// Serial-number ranges for the label rows, using the schema from NewSerialNoTable. It is
        /// cleared together with the master table.
        /// </summary>
        private DataTable myDetailTable;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton sbtnImportItems;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraEditors.SimpleButton sbtnDesign;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormPrintBarCode(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCriteria = new ImportFromFormCriteria();
            myMasterTable = new DataTable("Master");
            myDetailTable = NewSerialNoTable();
            InitializeComponent();
        }

        public ImportFromFormCriteria Criteria
        {
            get { return myCriteria; }
        }

        /// <summary>The serial-number ranges table the helper reads: DtlKey (the master's RowNo), FromSerialNo, Count.</summary>
        public static DataTable NewSerialNoTable()
        {
            DataTable table = new DataTable("Detail");
            // DtlKey is a long because it holds the label row's RowNo, which AppendRows also
            // stores as a long.
            table.Columns.Add("DtlKey", typeof(long));
            table.Columns.Add("FromSerialNo", typeof(string));
            table.Columns.Add("Count", typeof(int));
            return table;
        }

        /// <summary>
        /// Appends imported rows to the label list, numbering each appended row with the next RowNo
        /// (the key serial-number ranges refer to).
        /// </summary>
        public static void AppendRows(DataTable labelTable, DataTable imported)
        {
            if (imported == null)
                return;
            // On the first import the label table takes the imported column names and types. Later
            // imports fill only columns that already exist, so a column that first appears in a
            // later result is dropped.
            if (labelTable.Columns.Count == 0)
            {
                foreach (DataColumn column in imported.Columns)
                    labelTable.Columns.Add(column.ColumnName, column.DataType);
            }
            // RowNo is appended after the copied columns, whether or not the import carried its
            // own RowNo.
            if (!labelTable.Columns.Contains("RowNo"))
                labelTable.Columns.Add("RowNo", typeof(long));
            // Numbering continues after the highest RowNo among live rows. Deleted rows are
            // skipped because their values cannot be read. Example: rows numbered 1, 2 and 5 make
            // the next import start at 6, and an empty table starts at 1.
            long rowNo = 0;
            foreach (DataRow row in labelTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && !row.IsNull("RowNo"))
                    rowNo = Math.Max(rowNo, System.Convert.ToInt64(row["RowNo"]));
            }
            foreach (DataRow source in imported.Rows)
            {
                DataRow row = labelTable.NewRow();
                foreach (DataColumn column in imported.Columns)
                {
                    // An imported RowNo is never copied. Every number comes from this table's own
                    // counter, so keys stay unique within the label list.
                    if (labelTable.Columns.Contains(column.ColumnName) && column.ColumnName != "RowNo")
                        row[column.ColumnName] = source[column];
                }
                row["RowNo"] = ++rowNo;
                labelTable.Rows.Add(row);
            }
        }

        private void InitializeComponent()
        {
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            sbtnImportItems = NewButton("Import &Items", 8, new EventHandler(sbtnImportItems_Click));
            sbtnClear = NewButton("C&lear", 8 + 88, new EventHandler(sbtnClear_Click));
            sbtnPreview = NewButton("Pre&view", 8 + 176, new EventHandler(sbtnPreview_Click));
            sbtnPrint = NewButton("&Print", 8 + 264, new EventHandler(sbtnPrint_Click));
            sbtnDesign = NewButton("&Design", 8 + 352, new EventHandler(sbtnDesign_Click));
            sbtnClose = NewButton("&Close", 8 + 440, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { sbtnImportItems, sbtnClear, sbtnPreview, sbtnPrint, sbtnDesign, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.DataSource = myMasterTable;

            Controls.Add(gridControl1);
            Controls.Add(panelButtons);
            CancelButton = sbtnClose;
            Name = "FormPrintBarCode";
            Text = "Print Bar Code";
            ClientSize = new System.Drawing.Size(760, 480);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        private void sbtnImportItems_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ImportFrom import = ImportFrom.Create(myDBSetting);
                import.QueryItem(myCriteria);
                // The grid is unbound while columns and rows are added, then bound again to the
                // same table, so it reads the table as it stands after the import.
                gridControl1.DataSource = null;
                AppendRows(myMasterTable, import.ImportFromTable);
                gridControl1.DataSource = myMasterTable;
            }
            catch (AppException ex)
            {
                // Only AppException is shown as a message; any other exception propagates. The
                // wait cursor is reset on every path.
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void sbtnClear_Click(object sender, EventArgs e)
        {
            // Clear removes the rows but keeps the columns. With no rows left, the next import
            // numbers from 1 again.
            myMasterTable.Clear();
            myDetailTable.Clear();
        }

        private PrintBarCodeFormHelper NewHelper()
        {
            return new PrintBarCodeFormHelper(myMasterTable, myDetailTable, myDBSetting);
        }

        private ReportInfo NewReportInfo()
        {
            // Report title, plus the access-right IDs passed for printing and for exporting this
            // report.
            return new ReportInfo("Print Bar Code", "TOOLS_PRINT_BARCODE_PRINT", "TOOLS_PRINT_BARCODE_EXPORT");
        }

        private void sbtnPreview_Click(object sender, EventArgs e)
        {
            // Returns without previewing when the user lacks TOOLS_PRINT_BARCODE_PREVIEW or the
            // list has no rows.
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("TOOLS_PRINT_BARCODE_PREVIEW", this) || myMasterTable.Rows.Count == 0)
                return;
            PrintBarCodeFormHelper helper = NewHelper();
            ReportTool.PreviewReport(PrintBarCodeFormHelper.ReportType, helper.GetReportDataSource(), myDBSetting, true, false, helper.ReportOption, NewReportInfo());
            // The helper's report options are saved after the preview call returns.
            helper.SaveReportOption();
        }

        private void sbtnPrint_Click(object sender, EventArgs e)
        {
            if (myMasterTable.Rows.Count == 0)
                return;
            PrintBarCodeFormHelper helper = NewHelper();
            ReportTool.PrintReport(PrintBarCodeFormHelper.ReportType, helper.GetReportDataSource(), myDBSetting, true, helper.ReportOption, NewReportInfo());
        }

        private void sbtnDesign_Click(object sender, EventArgs e)
        {
            // Design opens through a helper built over the current tables, even when the list is
            // empty.
            NewHelper().DesignReport();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
