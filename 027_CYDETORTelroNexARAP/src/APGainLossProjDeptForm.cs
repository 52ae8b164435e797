// APGainLossProjDeptForm: the dialog the A/P documents' data access raises (GetGainLossDate event)
// before posting a knock-off's exchange gain/loss. The product's FormAPCNGainLossDate,
// FormAPPaymentGainLossDate and FormAPRefundGainLossDate exist nowhere in the tree; they are
// written here (plain layout) from their callers and the table the data access builds: one row
// per knocked-off document (Type, DocNo, DocDate, amounts, GainLossAmt) whose ProjNo, DeptNo and
// UseProjDept ("T"/"F") the user may change; the data access copies back the modified rows.
// OK keeps the edits; Cancel (DialogResult.Cancel) cancels the save.
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP
{
    public class APGainLossProjDeptForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly DataTable myGainLossTable;
        private readonly DBSetting myDBSetting;
        private readonly DataGridView myGrid;

        public APGainLossProjDeptForm(DataTable gainLossTable, DBSetting dbSetting)
        {
            if (gainLossTable == null)
                throw new ArgumentNullException("gainLossTable");
            myGainLossTable = gainLossTable;
            myDBSetting = dbSetting;
            Text = "Exchange Gain/Loss Project and Department";
            Icon = CYDETOR.TelroNex.Application.Icon;
            Width = 720;
            Height = 360;
            StartPosition = FormStartPosition.CenterParent;

            myGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, DataSource = myGainLossTable };
            myGrid.DataBindingComplete += delegate
            {
                foreach (DataGridViewColumn column in myGrid.Columns)
                    column.ReadOnly = !IsEditableColumn(column.DataPropertyName);
            };

            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button ok = new Button { Text = "OK", Left = 536, Top = 6, Width = 80, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", Left = 624, Top = 6, Width = 80, DialogResult = DialogResult.Cancel };
            ok.Click += delegate { myGrid.EndEdit(); NormalizeUseProjDept(myGainLossTable); };
            bottom.Controls.Add(ok);
            bottom.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(myGrid);
            Controls.Add(bottom);
        }

        public DataTable GainLossTable
        {
            get { return myGainLossTable; }
        }

        /// <summary>Only the project, department and "use project/department" columns are the user's to change.</summary>
        public static bool IsEditableColumn(string columnName)
        {
            return columnName == "ProjNo" || columnName == "DeptNo" || columnName == "UseProjDept";
        }

        /// <summary>
        /// A row with a project or department given uses them ("T"); a row with neither does not
        /// ("F"), so the posting never asks for a project/department it has no value for.
        /// Unchanged rows stay unchanged.
        /// </summary>
        public static void NormalizeUseProjDept(DataTable table)
        {
            if (!table.Columns.Contains("UseProjDept"))
                return;
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Modified)
                    continue;
                bool hasProjDept = (table.Columns.Contains("ProjNo") && row["ProjNo"].ToString().Length > 0)
                    || (table.Columns.Contains("DeptNo") && row["DeptNo"].ToString().Length > 0);
                string use = hasProjDept ? "T" : "F";
                if (row["UseProjDept"].ToString() != use)
                    row["UseProjDept"] = use;
            }
        }
    }
}
