/*
 * Shows the controller's session table in a read-only grid. It offers Refresh, which reloads the
 * table, and Remove, which deletes the focused session. Any AppException from the controller is
 * shown as an error message and the form stays open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// The network users monitor: the workstations the network controller has logged in to the
    /// account book (its session table), with Refresh to read them again and Remove to clear the
    /// session of a workstation that is no longer running.
    /// </summary>
    public class FormNetworkUsersController : DevExpress.XtraEditors.XtraForm
    {
        private readonly NetworkController myController;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormNetworkUsersController(DBSetting dbSetting, NetworkController controller)
        {
            myController = controller;
            InitializeComponent();
            Icon = Application.Icon;
            // The sessions are loaded as the form opens.
            RefreshSessions();
        }

        /// <summary>
        /// The panel is added after the grid, so it is docked first along the bottom and the grid
        /// fills the remaining space. The buttons are spaced 88 pixels apart: 80 wide with an
        /// 8-pixel gap.
        /// </summary>
        private void InitializeComponent()
        {
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            Panel panelBottom = new Panel();
            DevExpress.XtraEditors.SimpleButton sbtnRefresh = NewButton("&Refresh", 8, delegate { RefreshSessions(); });
            DevExpress.XtraEditors.SimpleButton sbtnRemove = NewButton("Re&move", 96, new EventHandler(sbtnRemove_Click));
            DevExpress.XtraEditors.SimpleButton sbtnClose = NewButton("&Close", 184, delegate { Close(); });

            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Height = 40;
            panelBottom.Controls.AddRange(new Control[] { sbtnRefresh, sbtnRemove, sbtnClose });

            Controls.Add(gridControl1);
            Controls.Add(panelBottom);
            CancelButton = sbtnClose;
            Name = "FormNetworkUsersController";
            Text = "Network Users Monitor";
            ClientSize = new System.Drawing.Size(640, 400);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// The table is reloaded and then rebound. If the load fails, the grid keeps its earlier
        /// data source.
        /// </summary>
        private void RefreshSessions()
        {
            try
            {
                myController.LoadSessionTable();
                gridControl1.DataSource = myController.SessionTable;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void sbtnRemove_Click(object sender, EventArgs e)
        {
            // There is no focused row when the grid is empty, and then Remove does nothing.
            DataRow row = gridView1.GetFocusedDataRow();
            if (row == null)
                return;
            try
            {
                // The session table must have ComputerName, PrivateKey, UserName and SessionId
                // columns; the two keys are converted to int.
                myController.SaveSessionDelete(row["ComputerName"].ToString(), System.Convert.ToInt32(row["PrivateKey"]),
                    row["UserName"].ToString(), System.Convert.ToInt32(row["SessionId"]));
                gridControl1.DataSource = myController.SessionTable;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
    }
}
