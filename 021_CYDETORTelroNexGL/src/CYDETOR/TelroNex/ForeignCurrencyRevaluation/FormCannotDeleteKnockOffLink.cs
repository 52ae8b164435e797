/*
 * Shows a table the caller supplies in a read-only grid under a fixed message. A single Close
 * button is both AcceptButton and CancelButton and returns DialogResult.OK, so Enter, Esc and a
 * click all end the dialog the same way.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation
{
    /// <summary>
    /// Lists the knock-offs that stop a revaluation from being deleted (the rows of
    /// ForeignCurrencyRevaluationCommand.GetCannotDeleteKnockOffLinkTable: DocType, DocNo, DocDate,
    /// Amount, DocType2, DocNo2, DocDate2). It only shows them; nothing is deleted.
    /// </summary>
    public class FormCannotDeleteKnockOffLink : XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly DataTable myTable;
        private Label lblMessage;
        private GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton sbtnClose;

        public FormCannotDeleteKnockOffLink(DBSetting dbSetting, DataTable table)
        {
            myDBSetting = dbSetting;
            myTable = table;
            InitializeComponent();
            // The grid is bound to the very DataTable instance the caller passed, which is also
            // the one Table returns.
            gridControl1.DataSource = myTable;
        }

        public DataTable Table
        {
            get { return myTable; }
        }

        /// <summary>
        /// The controls are added as grid, label, button. Docking runs from the last added control,
        /// so the button takes the bottom, the label the top, and the grid fills the middle.
        /// </summary>
        private void InitializeComponent()
        {
            lblMessage = new Label();
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            sbtnClose = new SimpleButton();

            lblMessage.Dock = DockStyle.Top;
            lblMessage.Height = 36;
            lblMessage.Text = "These knock-offs were made after the revaluation on revalued documents; " +
                "undo them before deleting this Foreign Currency Revaluation.";

            gridControl1.Dock = DockStyle.Fill;
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;

            sbtnClose.Text = "Close";
            sbtnClose.Dock = DockStyle.Bottom;
            sbtnClose.DialogResult = DialogResult.OK;

            Controls.Add(gridControl1);
            Controls.Add(lblMessage);
            Controls.Add(sbtnClose);
            AcceptButton = sbtnClose;
            CancelButton = sbtnClose;
            ClientSize = new System.Drawing.Size(640, 360);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Knock-off Links";
        }
    }
}
