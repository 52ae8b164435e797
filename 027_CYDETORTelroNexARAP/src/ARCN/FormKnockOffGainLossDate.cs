using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// The dialog a knock-off document's data access raises while saving when a knock-off makes a
    /// currency gain or loss (or the option always asks): one row a knocked-off document (type,
    /// number, knock-off date, original, outstanding and paid amounts, the gain or loss) with the
    /// project and department the gain/loss is posted to. Only ProjNo, DeptNo and UseProjDept can be
    /// changed (the data access writes those back to the knock-off rows that changed); choosing a
    /// project or department marks the row to use them. Cancel cancels the save. The designer halves
    /// of the A/R and A/P gain/loss date windows are not part of the project: this is the plainest
    /// layout, shared by them.
    /// </summary>
    public class FormKnockOffGainLossDate : XtraForm
    {
        private static readonly string[] EditableColumns = { "ProjNo", "DeptNo", "UseProjDept" };

        private readonly DataTable myTable;
        private readonly DBSetting myDBSetting;
        private readonly DataGridView myGrid;

        public FormKnockOffGainLossDate(DataTable gainLossData, DBSetting dbSetting)
        {
            if (gainLossData == null)
                throw new ArgumentNullException("gainLossData");
            myTable = gainLossData;
            myDBSetting = dbSetting;

            Text = "Gain / Loss of Knock-Off";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(720, 300);

            myGrid = new DataGridView();
            myGrid.Dock = DockStyle.Fill;
            myGrid.AllowUserToAddRows = false;
            myGrid.AllowUserToDeleteRows = false;
            myGrid.AutoGenerateColumns = true;
            myGrid.DataSource = myTable;
            myGrid.DataBindingComplete += delegate { SetReadOnlyColumns(); };

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            SimpleButton okButton = new SimpleButton();
            okButton.Text = "OK";
            okButton.SetBounds(548, 6, 75, 23);
            okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            SimpleButton cancelButton = new SimpleButton();
            cancelButton.Text = "Cancel";
            cancelButton.SetBounds(632, 6, 75, 23);
            cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);
            Controls.Add(myGrid);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            myTable.ColumnChanged += new DataColumnChangeEventHandler(GainLossData_ColumnChanged);
            FormClosing += delegate
            {
                if (DialogResult == DialogResult.OK)
                    myGrid.EndEdit();
                myTable.ColumnChanged -= new DataColumnChangeEventHandler(GainLossData_ColumnChanged);
            };
        }

        /// <summary>The gain/loss rows the dialog edits (the data access's own table).</summary>
        public DataTable GainLossData { get { return myTable; } }

        public DBSetting DBSetting { get { return myDBSetting; } }

        /// <summary>
        /// A project or department chosen for a row means the gain/loss of that row is posted with
        /// them.
        /// </summary>
        private void GainLossData_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            string name = e.Column.ColumnName;
            if ((name == "ProjNo" || name == "DeptNo") && myTable.Columns.Contains("UseProjDept")
                && e.Row["UseProjDept"].ToString() != "T")
                e.Row["UseProjDept"] = "T";
        }

        private void SetReadOnlyColumns()
        {
            foreach (DataGridViewColumn column in myGrid.Columns)
                column.ReadOnly = Array.IndexOf(EditableColumns, column.DataPropertyName) < 0;
            if (myGrid.Columns.Contains("DocKey"))
                myGrid.Columns["DocKey"].Visible = false;
        }
    }
}
