/*
 * Lists the stored global price change documents in a read-only grid built in code, loaded from
 * the command's browse table when the window opens. New, Edit and Delete each end by reloading
 * that table, so the grid follows the database after each action. Edit and Delete work on the
 * DocKey of the focused row and do nothing when no row is focused.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    /// <summary>
    /// Global Price Change (main window, Tools): browses the stored price change documents
    /// (GlobalPriceChangCommand.LoadBrowseTable); New and Edit open the price change entry window
    /// over a new or loaded document, Delete removes the focused one.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormGlobalPriceChangeMaint : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private GlobalPriceChangCommand myCmd;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton sbtnNew;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormGlobalPriceChangeMaint(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCmd = GlobalPriceChangCommand.Create(dbSetting);
            InitializeComponent();
            RefreshBrowse();
        }

        /// <summary>
        /// Buttons are laid out left to right 88 pixels apart, each 80 wide with an 8-pixel gap
        /// (New at 8, Edit at 96, Close at 360). The grid is added before the top-docked panel so
        /// the panel takes the top and the grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            sbtnNew = NewButton("&New", 8, new EventHandler(sbtnNew_Click));
            sbtnEdit = NewButton("&Edit", 8 + 88, new EventHandler(sbtnEdit_Click));
            sbtnDelete = NewButton("&Delete", 8 + 176, new EventHandler(sbtnDelete_Click));
            sbtnRefresh = NewButton("&Refresh", 8 + 264, new EventHandler(sbtnRefresh_Click));
            sbtnClose = NewButton("&Close", 8 + 352, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { sbtnNew, sbtnEdit, sbtnDelete, sbtnRefresh, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelButtons);
            CancelButton = sbtnClose;
            Name = "FormGlobalPriceChangeMaint";
            Text = "Global Price Change";
            ClientSize = new System.Drawing.Size(760, 480);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        private void RefreshBrowse()
        {
            gridControl1.DataSource = myCmd.LoadBrowseTable();
        }

        /// <summary>The focused document's key, or -1 when no document is focused.</summary>
        private long FocusedDocKey()
        {
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            return row == null ? -1 : CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
        }

        private void ShowEntry(GlobalPriceChangeEntity entity)
        {
            // ShowDialog blocks until the entry window closes. The browse is then reloaded whether
            // or not anything was saved.
            using (FormGlobalPriceChange form = new FormGlobalPriceChange(myDBSetting, myCmd, entity))
                form.ShowDialog(this);
            RefreshBrowse();
        }

        private void sbtnNew_Click(object sender, EventArgs e)
        {
            ShowEntry(myCmd.New());
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            long docKey = FocusedDocKey();
            // Only the -1 that FocusedDocKey returns for no row is skipped; a key of 0 still opens
            // the entry window.
            if (docKey >= 0)
                ShowEntry(myCmd.Edit(docKey));
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            long docKey = FocusedDocKey();
            // Returns without reloading when no row is focused or when the user declines the
            // confirmation.
            if (docKey < 0 || !AppMessage.ShowConfirmMessage("Delete this global price change?"))
                return;
            // An AppException from Delete is shown as a message and the browse still reloads.
            // Exceptions of other types are not caught here.
            try
            {
                myCmd.Delete(docKey);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            RefreshBrowse();
        }

        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            RefreshBrowse();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
