using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.PCFUtils
{
    /// <summary>
    /// Lists the account books of a package configuration file; the caller puts the table from
    /// PCF.Open into MainGridControl.DataSource. OK (or a double click on a row) returns with
    /// SelectedRow set to the focused row.
    /// </summary>
    public class FormSelectAccountBook : Form
    {
        private GridControl myGridControl;
        private GridView myGridView;
        private SimpleButton myBtnOK;

        public FormSelectAccountBook()
        {
            myGridView = new GridView();
            myGridView.OptionsBehavior.Editable = false;
            myGridView.OptionsView.ShowGroupPanel = false;
            myGridView.OptionsView.ColumnAutoWidth = true;
            myGridView.Columns.AddVisible("CompanyName", "Company Name");
            myGridView.Columns.AddVisible("Remark", "Remark");
            myGridView.Columns.AddVisible("DBVersion", "DB Version");
            myGridView.DoubleClick += new EventHandler(gridView_DoubleClick);

            myGridControl = new GridControl();
            myGridControl.MainView = myGridView;
            myGridControl.SetBounds(12, 12, 456, 240);
            myGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            myBtnOK = new SimpleButton();
            myBtnOK.Text = "OK";
            myBtnOK.SetBounds(312, 262, 75, 23);
            myBtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            myBtnOK.Click += new EventHandler(btnOK_Click);

            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(393, 262, 75, 23);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.Add(myGridControl);
            Controls.Add(myBtnOK);
            Controls.Add(btnCancel);
            AcceptButton = myBtnOK;
            CancelButton = btnCancel;

            Text = "Select Account Book";
            ClientSize = new Size(480, 297);
            MinimumSize = new Size(320, 200);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        public GridControl MainGridControl
        {
            get { return myGridControl; }
        }

        /// <summary>
        /// The focused account book row, or null when the list is empty.
        /// </summary>
        public DataRow SelectedRow
        {
            get { return myGridView.GetFocusedDataRow(); }
        }

        private void Accept()
        {
            // Without a row there is nothing to return, so the dialog stays open.
            if (SelectedRow == null)
                return;
            DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Accept();
        }

        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            Accept();
        }
    }
}
