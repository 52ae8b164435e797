/*
 * Edits the custom captions of one statement in a grid. Load builds a row for each caption id of
 * the statement's code, with its localized default and current custom texts, and AcceptChanges
 * marks those rows unchanged. On OK, only rows the user modified are written back through
 * FRCustomText, and an empty text is stored as null. The static helpers that build the table can
 * be used without the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
    /// <summary>
    /// Custom captions of one statement (code "BS", "PL", "CF", "TB": the FinancialReportStringId
    /// texts named CODE_...): each row shows the default text, the custom text and the custom
    /// second-description text (FRCustomText's Text1 and Text2, keyed by the member's name). An
    /// empty custom text falls back to the default. Written from the report windows' calls.
    /// </summary>
    public class FormCustomText : XtraForm
    {
        /// <summary>
        /// The statement code, used as the prefix for selecting caption ids.
        /// </summary>
        private readonly string myCode;
        private readonly DBSetting myDBSetting;
        /// <summary>
        /// Stays null until Load runs, so TextTable returns null before then.
        /// </summary>
        private DataTable myTable;
        private GridControl gridControl1;
        private GridView gridView1;

        public FormCustomText(string code, DBSetting dbSetting)
        {
            myCode = code;
            myDBSetting = dbSetting;
            InitializeComponent();
            // Load is hooked after InitializeComponent, so the grid exists when the table is
            // bound.
            Load += new EventHandler(FormCustomText_Load);
        }

        public DataTable TextTable
        {
            get { return myTable; }
        }

        /// <summary>The caption ids of a statement: the FinancialReportStringId names starting with code + "_".</summary>
        public static string[] GetTextIds(string code)
        {
            System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
            // Names are matched by ordinal prefix including the underscore, so "BS" picks "BS_..."
            // names in the order Enum.GetNames returns them.
            foreach (string name in Enum.GetNames(typeof(FinancialReportStringId)))
                if (name.StartsWith(code + "_", StringComparison.Ordinal))
                    ids.Add(name);
            return ids.ToArray();
        }

        /// <summary>
        /// ID, Default, Text1, Text2 of each caption; Text1/Text2 hold the custom texts (empty
        /// where the default is used).
        /// </summary>
        public static DataTable BuildTextTable(string code, FRCustomText customText)
        {
            DataTable table = new DataTable("FRCustomText");
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("Default", typeof(string));
            table.Columns.Add("Text1", typeof(string));
            table.Columns.Add("Text2", typeof(string));
            foreach (string id in GetTextIds(code))
            {
                // The id is parsed back to its enum value to fetch the localized default caption.
                string defaultText = Localizer.GetString((FinancialReportStringId)Enum.Parse(typeof(FinancialReportStringId), id));
                // Without a FRCustomText, or with no stored text, the custom columns start as
                // empty strings.
                string text1 = customText == null ? "" : customText.GetText1(id, "");
                string text2 = customText == null ? "" : customText.GetText2(id, "");
                table.Rows.Add(id, defaultText, text1, text2);
            }
            // Marking every row unchanged makes RowState on OK reflect only the user's edits.
            table.AcceptChanges();
            return table;
        }

        private void FormCustomText_Load(object sender, EventArgs e)
        {
            try
            {
                // A data error while reading the custom texts shows the message and closes the
                // form.
                myTable = BuildTextTable(myCode, new FRCustomText(myDBSetting));
                gridControl1.DataSource = myTable;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                Close();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing the active editor commits the cell being typed into, so its row shows as
                // Modified before the loop checks it.
                gridView1.CloseEditor();
                FRCustomText customText = new FRCustomText(myDBSetting);
                foreach (DataRow row in myTable.Rows)
                {
                    if (row.RowState != DataRowState.Modified)
                        continue;
                    string text1 = row["Text1"].ToString(), text2 = row["Text2"].ToString();
                    // Both texts of a modified row are written, even if only one changed, and an
                    // emptied text is passed as null.
                    customText.SetText1(row["ID"].ToString(), text1.Length == 0 ? null : text1);
                    customText.SetText2(row["ID"].ToString(), text2.Length == 0 ? null : text2);
                }
                // The saved rows are marked unchanged again, so they are not sent a second time.
                myTable.AcceptChanges();
                DialogResult = DialogResult.OK;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridControl1.Dock = DockStyle.Fill;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 32;
            SimpleButton ok = new SimpleButton();
            ok.Text = "OK";
            ok.Click += new EventHandler(okButton_Click);
            SimpleButton cancel = new SimpleButton();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);

            Controls.Add(gridControl1);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(640, 320);
            Text = "Custom Text";
        }
    }
}
