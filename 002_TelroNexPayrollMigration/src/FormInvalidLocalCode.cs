// Asks the user for a payroll-service code for each local allowance or deduction code that has no
// match (FormMain.ShowInvalidLocalCodes). Written from its caller: the list is edited in place,
// NewCode being picked from the service's allowances or deductions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelroNex.Payroll.Migration.Models;

namespace TelroNex.Payroll.Migration
{
    public class FormInvalidLocalCode : Form
    {
        private readonly DataGridView myGrid = new DataGridView();

        public List<InvalidLocalCode> InvalidLocalCodes { get; set; }
        public List<AllowanceSelectionModel> AllowanceList { get; set; }
        public List<DeductionSelectionModel> DeductionList { get; set; }

        public FormInvalidLocalCode()
        {
            Text = "Invalid Local Codes";
            Width = 760;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            myGrid.Dock = DockStyle.Fill;
            myGrid.AutoGenerateColumns = false;
            myGrid.AllowUserToAddRows = false;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(myGrid);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Binds the list: type, code and description are read-only, the new code is chosen.</summary>
        public void Initialize()
        {
            myGrid.Columns.Clear();
            myGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ItemTypeDesc", HeaderText = "Type", ReadOnly = true, Width = 160 });
            myGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "CurrentCode", HeaderText = "Code", ReadOnly = true, Width = 100 });
            myGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Description", HeaderText = "Description", ReadOnly = true, Width = 250 });
            var choices = (AllowanceList ?? new List<AllowanceSelectionModel>()).Select(s => new { Id = s.AllowanceId, Text = "Allowance " + s.Code })
                .Concat((DeductionList ?? new List<DeductionSelectionModel>()).Select(s => new { Id = s.DeductionId, Text = "Deduction " + s.Code })).ToList();
            myGrid.Columns.Add(new DataGridViewComboBoxColumn { DataPropertyName = "NewCode", HeaderText = "New Code", DataSource = choices, ValueMember = "Id", DisplayMember = "Text", Width = 180 });
            myGrid.DataSource = InvalidLocalCodes;
        }
    }
}
