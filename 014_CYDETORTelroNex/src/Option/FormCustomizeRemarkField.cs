using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// The remark captions window the Customize Invoicing option page opens (it exists nowhere in
    /// the tree; plain layout): each document type's four remark captions as RemarkName gives
    /// them. RemarkName keeps no stored captions (no table for them is in the tree), so the list
    /// shows the captions in force and saves nothing.
    /// </summary>
    public class FormCustomizeRemarkField : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>The document type codes whose entry forms label remarks through RemarkName.</summary>
        public static readonly string[] DocumentTypes = new string[]
        {
            "QT", "SO", "DO", "IV", "CS", "CN", "DN", "DR", "PO", "GR", "PI", "CP", "PR", "GT", "RQ"
        };

        private readonly DataGridView myGrid = new DataGridView();

        public FormCustomizeRemarkField(DBSetting dbSetting)
        {
            Text = "Customize Remark Field";
            Icon = TelroNex.Application.Icon;
            StartPosition = FormStartPosition.CenterParent;
            Width = 640;
            Height = 420;
            myGrid.Dock = DockStyle.Fill;
            myGrid.ReadOnly = true;
            myGrid.AllowUserToAddRows = false;
            myGrid.DataSource = BuildTable(dbSetting);

            Button close = new Button();
            close.Text = "Close";
            close.Dock = DockStyle.Bottom;
            close.DialogResult = DialogResult.Cancel;
            CancelButton = close;
            Controls.Add(myGrid);
            Controls.Add(close);
        }

        /// <summary>One row a document type: DocType, Remark1..Remark4 captions.</summary>
        public static DataTable BuildTable(DBSetting dbSetting)
        {
            DataTable table = new DataTable("RemarkName");
            table.Columns.Add("DocType", typeof(string));
            for (int i = 1; i <= 4; i++)
                table.Columns.Add("Remark" + i, typeof(string));
            RemarkName remarkName = RemarkName.Create(dbSetting);
            foreach (string docType in DocumentTypes)
            {
                RemarkNameEntity entity = remarkName.GetRemarkName(docType);
                DataRow row = table.NewRow();
                row["DocType"] = docType;
                for (int i = 1; i <= 4; i++)
                    row["Remark" + i] = entity.GetRemarkName(i);
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
