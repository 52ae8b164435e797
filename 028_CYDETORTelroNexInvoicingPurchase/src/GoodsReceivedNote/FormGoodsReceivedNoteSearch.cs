/*
 * Dialog that finds goods received notes by a keyword, lets the user tick rows and, on OK, exposes
 * their DocKeys through SelectedDocKeys. Search builds criteria from the keyword and the checked
 * field boxes, reruns the command's BasicSearch into one shared table and makes sure a tick column
 * exists. OK collects the ticked keys through GetTickedDocKeys and keeps the dialog open when
 * there are none. Enter runs the search, not OK, so a caller reads SelectedDocKeys only after
 * ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// Picks earlier goods received notes to copy lines from (the entry's "copy from other goods
    /// received note"): a keyword searched in the ticked fields through
    /// GoodsReceivedNoteCommand.BasicSearch, a tick column, and SelectedDocKeys after OK. Written
    /// like the cash purchase's FormCashPurchaseSearch; it exists nowhere else in the tree.
    /// </summary>
    public class FormGoodsReceivedNoteSearch : Form
    {
        private const string TickColumn = "Tick";
        private const string SearchColumns = "DocKey,DocNo,DocDate,CreditorCode,CreditorName,Description,NetTotal";
        private readonly GoodsReceivedNoteCommand myCommand;
        /// <summary>
        /// One table is refilled by each search and stays bound to the grid.
        /// </summary>
        private readonly DataTable myDataTable = new DataTable("GR");
        private readonly TextBox txtKeyWord = new TextBox();
        private readonly CheckBox chkDocNo = new CheckBox { Text = "Doc. No.", Checked = true };
        private readonly CheckBox chkCreditorCode = new CheckBox { Text = "Creditor Code", Checked = true };
        private readonly CheckBox chkCreditorName = new CheckBox { Text = "Creditor Name", Checked = true };
        private readonly CheckBox chkDescription = new CheckBox { Text = "Description" };
        private readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// Empty until OK succeeds, so callers never read null.
        /// </summary>
        private long[] mySelectedDocKeys = new long[0];

        public FormGoodsReceivedNoteSearch(DBSetting dbSetting, GoodsReceivedNoteCommand command)
        {
            if (command == null)
                throw new ArgumentNullException("command");
            myCommand = command;

            Text = "Search Goods Received Note";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(640, 400);

            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60 };
            txtKeyWord.Width = 200;
            Button btnSearch = new Button { Text = "Search" };
            btnSearch.Click += delegate { Search(); };
            top.Controls.AddRange(new Control[] { new Label { Text = "Key word", AutoSize = true }, txtKeyWord, btnSearch, chkDocNo, chkCreditorCode, chkCreditorName, chkDescription });

            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.DataSource = myDataTable;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // OK has no DialogResult of its own; the dialog closes only when btnOK_Click sets one
            // after finding ticked rows.
            Button btnOK = new Button { Text = "OK" };
            btnOK.Click += new EventHandler(btnOK_Click);
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });

            Controls.Add(grid);
            Controls.Add(top);
            Controls.Add(buttons);
            // Enter in the keyword box runs Search instead of closing the dialog.
            AcceptButton = btnSearch;
            CancelButton = btnCancel;
        }

        /// <summary>The DocKeys of the ticked notes (after OK).</summary>
        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }

        /// <summary>The criteria of the keyword in the ticked fields.</summary>
        public GoodsReceivedNoteCriteria BuildCriteria()
        {
            GoodsReceivedNoteCriteria criteria = new GoodsReceivedNoteCriteria();
            // The same keyword goes into every checked field; unchecked fields keep the criteria's
            // defaults.
            string keyWord = txtKeyWord.Text;
            if (chkDocNo.Checked) criteria.DocNo = keyWord;
            if (chkCreditorCode.Checked) criteria.CreditorCode = keyWord;
            if (chkCreditorName.Checked) criteria.CreditorName = keyWord;
            if (chkDescription.Checked) criteria.Description = keyWord;
            return criteria;
        }

        private void Search()
        {
            // The grid is detached while the table is refilled and rebound in finally, so it shows
            // the table again even when the search fails.
            grid.DataSource = null;
            try
            {
                myCommand.BasicSearch(BuildCriteria(), SearchColumns, myDataTable, TickColumn);
                // When the search did not supply the tick column, it is added here; existing rows
                // are set to false one by one because DefaultValue, set after the column is added,
                // applies only to rows added later.
                if (!myDataTable.Columns.Contains(TickColumn))
                {
                    DataColumn tick = myDataTable.Columns.Add(TickColumn, typeof(bool));
                    tick.DefaultValue = false;
                    foreach (DataRow row in myDataTable.Rows)
                        row[TickColumn] = false;
                }
            }
            catch (Exception ex)
            {
                // Every exception is shown over this dialog and the search simply ends.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                grid.DataSource = myDataTable;
            }
        }

        /// <summary>The DocKeys of the table's ticked rows.</summary>
        public static long[] GetTickedDocKeys(DataTable table)
        {
            List<long> keys = new List<long>();
            // A table without the tick column gives an empty array; deleted rows are skipped
            // because their fields cannot be read.
            if (table.Columns.Contains(TickColumn))
                foreach (DataRow row in table.Rows)
                    if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.ToBoolean(row[TickColumn]))
                        keys.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            return keys.ToArray();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a tick still being edited in the current cell so the last click counts.
            grid.EndEdit();
            mySelectedDocKeys = GetTickedDocKeys(myDataTable);
            // Nothing ticked: a message is shown and the dialog stays open for another choice.
            if (mySelectedDocKeys.Length == 0)
            {
                AppMessage.ShowMessage(this, "No goods received note is selected.");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
