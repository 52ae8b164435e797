using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Notification
{
    /// <summary>
    /// The notification maintenance window the main menu opens (LaunchAppForm, DBSetting only):
    /// the view of NotifMainPresenter, which lists the notifications and does New, Edit, Delete
    /// and Refresh (with their NOTIF_MANAGE_* rights). Rows shown here keep the list's order, so
    /// a grid row index is a row of the presenter's table. Written from its callers (023
    /// MainFormHelper), INotifMainView and NotifMainPresenter.
    /// </summary>
    public class FormNotifCmd : DevExpress.XtraEditors.XtraForm, INotifMainView
    {
        private readonly NotifMainPresenter myPresenter;
        private readonly DataGridView grid = new DataGridView();

        public FormNotifCmd(DBSetting dbSetting)
        {
            Text = "Notifications";
            ClientSize = new System.Drawing.Size(640, 400);
            grid.SetBounds(12, 42, 616, 346);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            // Sorting would make grid rows differ from the presenter's table rows.
            grid.DataBindingComplete += delegate { foreach (DataGridViewColumn c in grid.Columns) c.SortMode = DataGridViewColumnSortMode.NotSortable; };
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Button btnNew = new Button { Text = "New" };
            Button btnEdit = new Button { Text = "Edit" };
            Button btnDelete = new Button { Text = "Delete" };
            Button btnRefresh = new Button { Text = "Refresh" };
            btnNew.SetBounds(12, 10, 75, 24);
            btnEdit.SetBounds(93, 10, 75, 24);
            btnDelete.SetBounds(174, 10, 75, 24);
            btnRefresh.SetBounds(255, 10, 75, 24);
            myPresenter = new NotifMainPresenter(dbSetting, this);
            btnNew.Click += delegate { myPresenter.New(); };
            btnEdit.Click += delegate { myPresenter.Edit(); };
            grid.CellDoubleClick += delegate (object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) myPresenter.Edit(); };
            btnDelete.Click += delegate { myPresenter.Delete(); };
            btnRefresh.Click += delegate { myPresenter.Refresh(); };
            Controls.AddRange(new Control[] { btnNew, btnEdit, btnDelete, btnRefresh, grid });
            Load += delegate { myPresenter.Initialize(); };
        }

        public void SetList(DataTable table)
        {
            grid.DataSource = table;
            if (grid.Columns.Contains("NotificationKey")) grid.Columns["NotificationKey"].Visible = false;
        }

        public int GetSelectedRow()
        {
            return grid.CurrentRow == null ? -1 : grid.CurrentRow.Index;
        }

        public int[] GetSelectedRows()
        {
            List<int> rows = new List<int>();
            foreach (DataGridViewRow row in grid.SelectedRows)
                rows.Add(row.Index);
            if (rows.Count == 0 && grid.CurrentRow != null)
                rows.Add(grid.CurrentRow.Index);
            rows.Sort();
            return rows.ToArray();
        }
    }
}
