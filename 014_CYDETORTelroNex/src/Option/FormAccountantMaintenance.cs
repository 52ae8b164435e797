using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// The accountant list the Misc option page opens (its designer half exists nowhere, so the
    /// layout is plain): the Accountant rows of AccountantCommand, with New and Edit through
    /// DialogAccountantMaintenance and Delete after a confirmation.
    /// </summary>
    public class FormAccountantMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly AccountantCommand myCommand;
        private readonly DataGridView myGrid = new DataGridView();

        public FormAccountantMaintenance(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCommand = AccountantCommand.Create(dbSetting);
            Text = "Accountant Maintenance";
            Icon = TelroNex.Application.Icon;
            StartPosition = FormStartPosition.CenterParent;
            Width = 520;
            Height = 380;

            myGrid.Dock = DockStyle.Fill;
            myGrid.ReadOnly = true;
            myGrid.AllowUserToAddRows = false;
            myGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            myGrid.MultiSelect = false;
            myGrid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) EditAccountant(); };

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            buttons.Controls.Add(MakeButton("Close", (s, e) => Close()));
            buttons.Controls.Add(MakeButton("Delete", (s, e) => DeleteAccountant()));
            buttons.Controls.Add(MakeButton("Edit", (s, e) => EditAccountant()));
            buttons.Controls.Add(MakeButton("New", (s, e) => NewAccountant()));

            Controls.Add(myGrid);
            Controls.Add(buttons);
            Load += (s, e) => RefreshList();
        }

        private static Button MakeButton(string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Click += click;
            return b;
        }

        private void RefreshList()
        {
            myGrid.DataSource = myCommand.LoadDataTableAccountant();
        }

        private string FocusedAccountantID
        {
            get
            {
                DataRowView row = myGrid.CurrentRow == null ? null : myGrid.CurrentRow.DataBoundItem as DataRowView;
                return row == null ? null : row["AccountantID"].ToString();
            }
        }

        private void ShowDialogFor(AccountantEntity entity)
        {
            if (entity == null)
                return;
            using (DialogAccountantMaintenance dlg = new DialogAccountantMaintenance(entity))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    RefreshList();
            }
        }

        private void NewAccountant()
        {
            ShowDialogFor(myCommand.NewAccountant());
        }

        private void EditAccountant()
        {
            string id = FocusedAccountantID;
            if (id != null)
                ShowDialogFor(myCommand.GetAccountant(id));
        }

        private void DeleteAccountant()
        {
            string id = FocusedAccountantID;
            if (id == null)
                return;
            if (!AppMessage.ShowConfirmMessage(CYDETORStringId.ConfirmDeleteEntity.GetString("Accountant", id)))
                return;
            myCommand.DeleteAccountant(id);
            RefreshList();
        }
    }
}
