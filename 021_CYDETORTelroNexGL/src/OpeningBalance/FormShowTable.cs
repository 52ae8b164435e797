using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.CommonForms
{
    /// <summary>
    /// Shows the rows of a table under a message and asks what to do with them: Yes or No (the
    /// opening balance check offers to delete the rows listed), or only OK when okOnly is true.
    /// The caller sets the caption and may format the grid's columns (FormControlUtil) before
    /// showing it.
    /// </summary>
    public class FormShowTable : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton sbtnYes;
        private DevExpress.XtraEditors.SimpleButton sbtnNo;
        private Panel panelButtons;

        public FormShowTable(DataTable table, string message, bool okOnly)
        {
            InitializeComponent();
            lblMessage.Text = message;
            gridControl1.DataSource = table;
            if (okOnly)
            {
                sbtnYes.Text = "OK";
                sbtnYes.DialogResult = DialogResult.OK;
                sbtnNo.Visible = false;
                CancelButton = sbtnYes;
            }
        }

        /// <summary>The table shown.</summary>
        public DataTable Table { get { return gridControl1.DataSource as DataTable; } }

        private void InitializeComponent()
        {
            lblMessage = new DevExpress.XtraEditors.LabelControl();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            sbtnYes = new DevExpress.XtraEditors.SimpleButton();
            sbtnNo = new DevExpress.XtraEditors.SimpleButton();
            panelButtons = new Panel();

            lblMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblMessage.Dock = DockStyle.Top;
            lblMessage.Padding = new Padding(8);

            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            sbtnYes.Text = "&Yes";
            sbtnYes.DialogResult = DialogResult.Yes;
            sbtnYes.SetBounds(8, 8, 80, 24);
            sbtnNo.Text = "&No";
            sbtnNo.DialogResult = DialogResult.No;
            sbtnNo.SetBounds(96, 8, 80, 24);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { sbtnYes, sbtnNo });

            Controls.Add(gridControl1);
            Controls.Add(lblMessage);
            Controls.Add(panelButtons);
            AcceptButton = sbtnNo;
            CancelButton = sbtnNo;
            Name = "FormShowTable";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(600, 360);
        }
    }
}
