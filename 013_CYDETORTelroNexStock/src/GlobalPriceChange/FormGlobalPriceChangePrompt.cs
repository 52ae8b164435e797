using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    /// <summary>
    /// The prompt the main window's timer shows when scheduled global price changes are due
    /// (rows of GlobalPriceChange with Updated='F' and ChangeDateTime reached, as the timer
    /// selected them). Process opens the price change entry window over the focused change, where
    /// the user reviews and applies it (which marks it updated); Later closes the prompt, and the
    /// timer asks again.
    /// </summary>
    public class FormGlobalPriceChangePrompt : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private DataTable myTable;
        private GlobalPriceChangCommand myCmd;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton sbtnProcess;
        private DevExpress.XtraEditors.SimpleButton sbtnLater;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormGlobalPriceChangePrompt(DBSetting dbSetting, DataTable table)
        {
            myDBSetting = dbSetting;
            myTable = table;
            myCmd = GlobalPriceChangCommand.Create(dbSetting);
            InitializeComponent();
            gridControl1.DataSource = myTable;
        }

        private void InitializeComponent()
        {
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            sbtnProcess = NewButton("&Process", 8, new EventHandler(sbtnProcess_Click));
            sbtnLater = NewButton("&Later", 8 + 88, new EventHandler(sbtnLater_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { sbtnProcess, sbtnLater });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelButtons);
            CancelButton = sbtnLater;
            Name = "FormGlobalPriceChangePrompt";
            Text = "Global Price Change Due";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(560, 300);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        private void sbtnProcess_Click(object sender, EventArgs e)
        {
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row == null)
                return;
            long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
            using (FormGlobalPriceChange form = new FormGlobalPriceChange(myDBSetting, myCmd, myCmd.Edit(docKey)))
            {
                form.TopMost = TopMost;
                form.ShowDialog(this);
            }
            // A change applied in the entry window is marked updated there; it leaves the due list.
            DataRow stored = myDBSetting.GetFirstDataRow("SELECT Updated FROM GlobalPriceChange WHERE DocKey=?", docKey);
            if (stored == null || stored["Updated"].ToString() == "T")
                myTable.Rows.Remove(row);
            if (myTable.Rows.Count == 0)
                Close();
        }

        private void sbtnLater_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
