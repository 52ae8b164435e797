using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Lists the detail lines of a cash document whose account number is not valid, so the user
    /// can correct them before saving. Shows the lines' own columns (Seq, ItemCode, Description,
    /// AccNo where the detail table has them). Plain layout: the designer half exists nowhere.
    /// </summary>
    public class FormShowInvalidAccNo : Form
    {
        private static readonly string[] ShownColumns = { "Seq", "ItemCode", "Description", "AccNo" };
        private readonly DataTable myTable;
        private readonly CurrentDocType myDocType;

        public FormShowInvalidAccNo(DataTable detailTable, DataRow[] invalidRows, CurrentDocType docType)
        {
            myDocType = docType;
            myTable = new DataTable("InvalidAccNo");
            foreach (string name in ShownColumns)
                if (detailTable != null && detailTable.Columns.Contains(name))
                    myTable.Columns.Add(name, detailTable.Columns[name].DataType);
            if (invalidRows != null)
            {
                foreach (DataRow row in invalidRows)
                {
                    DataRow newRow = myTable.NewRow();
                    foreach (DataColumn col in myTable.Columns)
                        newRow[col.ColumnName] = row[col.ColumnName];
                    myTable.Rows.Add(newRow);
                }
            }

            Text = "Invalid Account No.";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(480, 260);
            DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, DataSource = myTable
            };
            Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(grid);
            Controls.Add(btnClose);
            CancelButton = btnClose;
        }

        /// <summary>The lines shown.</summary>
        public DataTable InvalidRows
        {
            get { return myTable; }
        }

        public CurrentDocType DocType
        {
            get { return myDocType; }
        }
    }
}
