using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// The list window of an item price table (price book, currency prices): every price row,
    /// F5/Refresh reloads, Edit (or a double-click) opens the entry for the focused row's item and
    /// UOM, and the list reloads whenever a save reaches its document's CmdDataSetUpdate. Written
    /// from the main window's menus and the data-access classes that notify it.
    /// </summary>
    public abstract class FormPriceCmd : DevExpress.XtraEditors.XtraForm
    {
        protected readonly DBSetting myDBSetting;
        private readonly AsyncDataSetUpdate myCmdDataSetUpdate;
        private AsyncDataSetUpdateDelegate myUpdateDelegate;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        protected DevExpress.XtraGrid.GridControl gridControl1;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        protected FormPriceCmd(DBSetting dbSetting, AsyncDataSetUpdate cmdDataSetUpdate)
        {
            myDBSetting = dbSetting;
            myCmdDataSetUpdate = cmdDataSetUpdate;
        }

        /// <summary>Builds the window and loads the list; each price window calls it last in its constructor.</summary>
        protected void InitializeCmd(string caption)
        {
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            sbtnEdit = NewButton("&Edit", 8, new EventHandler(sbtnEdit_Click));
            sbtnRefresh = NewButton("&Refresh", 96, new EventHandler(sbtnRefresh_Click));
            sbtnClose = NewButton("&Close", 184, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { sbtnEdit, sbtnRefresh, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.DoubleClick += new EventHandler(gridView1_DoubleClick);
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            Controls.Add(gridControl1);
            Controls.Add(panelButtons);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = GetType().Name;
            Text = caption;
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormPriceCmd_KeyDown);
            RefreshList();
            // Removed again on close, so a closed window no longer receives saves.
            myCmdDataSetUpdate.Add(myDBSetting, myUpdateDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            FormClosed += delegate { myCmdDataSetUpdate.Remove(myDBSetting, myUpdateDelegate); };
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        /// <summary>The rows of the list (the data access's Cmd data set table), or null.</summary>
        protected abstract DataTable LoadList();

        /// <summary>Opens the entry of an item and UOM; true when it saved.</summary>
        protected abstract bool Edit(string itemCode, string uom);

        public void RefreshList()
        {
            gridControl1.DataSource = LoadList();
        }

        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            RefreshList();
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            string itemCode = row == null ? "" : row["ItemCode"].ToString();
            string uom = row == null || !row.Table.Columns.Contains("UOM") ? "" : row["UOM"].ToString();
            try
            {
                if (Edit(itemCode, uom))
                    RefreshList();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
                sbtnEdit.PerformClick();
        }

        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormPriceCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
                RefreshList();
        }
    }
}
