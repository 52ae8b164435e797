/*
 * Builds a small modal picker over a list box of layout titles and exposes the chosen one through
 * SelectedTitle. OK, Enter and double-click all close the dialog with OK, but only when a title is
 * selected; otherwise OnFormClosing keeps the dialog open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.XtraUtils
{
    /// <summary>
    /// Lets the user pick one of the layouts saved for a view (the Title and IsDefault columns of
    /// LayoutMaintenance.LoadLayoutList). The default layout is preselected, else the first.
    /// </summary>
    public class DialogLoadLayout : Form
    {
        private ListBox myListTitle;

        public DialogLoadLayout(DataTable layoutList)
        {
            myListTitle = new ListBox();
            myListTitle.SetBounds(12, 12, 336, 160);
            int selected = -1;
            if (layoutList != null)
            {
                foreach (DataRow row in layoutList.Rows)
                {
                    // Deleted rows are skipped, because reading a field of a deleted DataRow
                    // throws.
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    int index = myListTitle.Items.Add(row["Title"].ToString());
                    // The IsDefault column is optional; the selected < 0 guard keeps the first
                    // default row when several are marked.
                    if (layoutList.Columns.Contains("IsDefault") && CYDETOR.Data.Convert.TextToBoolean(row["IsDefault"]) && selected < 0)
                        selected = index;
                }
            }
            // With no default, the first title is chosen; an empty list leaves the index at -1, so
            // nothing is selected.
            if (selected < 0 && myListTitle.Items.Count > 0)
                selected = 0;
            myListTitle.SelectedIndex = selected;
            myListTitle.DoubleClick += delegate
            {
                if (myListTitle.SelectedIndex >= 0)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };

            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(192, 182, 75, 23);

            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(273, 182, 75, 23);

            Controls.Add(myListTitle);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            Text = "Load Layout";
            ClientSize = new Size(360, 217);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Refuses to close with OK when nothing is selected, for example when the list is
            // empty; Cancel still closes.
            if (DialogResult == DialogResult.OK && myListTitle.SelectedIndex < 0)
                e.Cancel = true;
            base.OnFormClosing(e);
        }

        /// <summary>The chosen title, empty when none is chosen.</summary>
        public string SelectedTitle
        {
            get { return myListTitle.SelectedItem == null ? "" : myListTitle.SelectedItem.ToString(); }
        }
    }
}
