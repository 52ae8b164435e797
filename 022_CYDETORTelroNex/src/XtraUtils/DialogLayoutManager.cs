/*
 * Builds a fixed-size dialog in code. Its left list shows the view's saved layouts, with a
 * trailing star on the default, and its right grid pairs each user with a layout picked from a
 * combo column. LoadLists fills both from LayoutMaintenance, and it runs again after each default
 * or remove action so the list and the combo choices stay in step. The list box and the
 * myTitleChoices table share one order, offset by the empty first choice, and SelectedTitle
 * depends on that offset.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.XtraUtils
{
    /// <summary>
    /// Manages the layouts saved for one view (form name and component name): marks one as the
    /// default, removes one, and assigns layouts to users. A user's assigned layout wins over the
    /// default when the view opens (LayoutMaintenance.LoadDefaulLayout). Assignments are written
    /// when the dialog closes with OK; a default or a removal takes effect at once.
    /// </summary>
    public class DialogLayoutManager : Form
    {
        /// <summary>
        /// Supplies the layout and user lists and carries out the default, remove and save calls;
        /// the caller passes it in.
        /// </summary>
        private LayoutMaintenance myLayoutMaint;
        private string myFormName;
        private string myComponentName;
        private ListBox myListTitle;
        private DataGridView myGridUsers;
        /// <summary>
        /// Choices for the Layout combo column: an empty row first, then every title in list-box
        /// order; each LoadLists call rebuilds it.
        /// </summary>
        private DataTable myTitleChoices;

        public DialogLayoutManager(LayoutMaintenance layoutMaint, string formName, string componentName)
        {
            myLayoutMaint = layoutMaint;
            myFormName = formName;
            myComponentName = componentName;

            Label labelLayouts = new Label();
            labelLayouts.Text = "Layouts:";
            labelLayouts.AutoSize = true;
            labelLayouts.Location = new Point(12, 9);

            myListTitle = new ListBox();
            myListTitle.SetBounds(12, 27, 200, 250);

            SimpleButton btnDefault = new SimpleButton();
            btnDefault.Text = "Set as &Default";
            btnDefault.SetBounds(12, 283, 97, 23);
            btnDefault.Click += new EventHandler(btnDefault_Click);

            SimpleButton btnRemove = new SimpleButton();
            btnRemove.Text = "&Remove";
            btnRemove.SetBounds(115, 283, 97, 23);
            btnRemove.Click += new EventHandler(btnRemove_Click);

            Label labelUsers = new Label();
            labelUsers.Text = "Layout of each user:";
            labelUsers.AutoSize = true;
            labelUsers.Location = new Point(224, 9);

            myGridUsers = new DataGridView();
            myGridUsers.SetBounds(224, 27, 400, 279);
            myGridUsers.AllowUserToAddRows = false;
            myGridUsers.AllowUserToDeleteRows = false;
            myGridUsers.AutoGenerateColumns = false;
            myGridUsers.RowHeadersVisible = false;
            // Swallows grid data errors, so a user row whose Title value is not among the combo
            // choices is shown without throwing.
            myGridUsers.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };

            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(468, 318, 75, 23);

            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(549, 318, 75, 23);

            Controls.Add(labelLayouts);
            Controls.Add(myListTitle);
            Controls.Add(btnDefault);
            Controls.Add(btnRemove);
            Controls.Add(labelUsers);
            Controls.Add(myGridUsers);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;

            Text = "Layout Manager";
            ClientSize = new Size(636, 353);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            // The lists are loaded only after the controls exist, because LoadLists fills
            // myListTitle and myGridUsers.
            LoadLists();
        }

        private void LoadLists()
        {
            DataTable layouts = myLayoutMaint.LoadLayoutList(myFormName, myComponentName);
            myListTitle.Items.Clear();
            // A new choices table is built on each load, so titles removed since the last load
            // drop out of the combo.
            myTitleChoices = new DataTable();
            myTitleChoices.Columns.Add("Title", typeof(string));
            // The empty choice clears a user's assignment.
            myTitleChoices.Rows.Add(DBNull.Value);
            if (layouts != null)
            {
                foreach (DataRow row in layouts.Rows)
                {
                    string title = row["Title"].ToString();
                    bool isDefault = CYDETOR.Data.Convert.TextToBoolean(row["IsDefault"]);
                    // The star is for display only; the plain title goes to myTitleChoices, which
                    // is where SelectedTitle reads it. For example, a default layout Wide shows as
                    // "Wide *" but yields "Wide".
                    myListTitle.Items.Add(isDefault ? title + " *" : title);
                    myTitleChoices.Rows.Add(title);
                }
            }

            DataTable users = myLayoutMaint.LoadUserList(myFormName, myComponentName);
            // Columns are rebuilt on each load because the combo column must point at the new
            // choices table.
            myGridUsers.Columns.Clear();
            AddTextColumn("UserID", "User ID", 70);
            AddTextColumn("UserName", "User Name", 120);
            AddTextColumn("Department", "Department", 80);
            // This is the only editable column: the text columns are read-only, and
            // AutoGenerateColumns is off, so no other fields of the user table appear.
            DataGridViewComboBoxColumn colTitle = new DataGridViewComboBoxColumn();
            colTitle.DataPropertyName = "Title";
            colTitle.HeaderText = "Layout";
            colTitle.Width = 120;
            colTitle.DataSource = myTitleChoices;
            colTitle.ValueMember = "Title";
            colTitle.DisplayMember = "Title";
            myGridUsers.Columns.Add(colTitle);
            myGridUsers.DataSource = users;
        }

        private void AddTextColumn(string field, string caption, int width)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = field;
            col.HeaderText = caption;
            col.Width = width;
            col.ReadOnly = true;
            myGridUsers.Columns.Add(col);
        }

        private string SelectedTitle
        {
            get
            {
                int index = myListTitle.SelectedIndex;
                // Adding 1 to the index skips the empty first choice, so list index 0 maps to
                // choices row 1. It returns null when nothing is selected, and both button
                // handlers then do nothing.
                return index < 0 ? null : myTitleChoices.Rows[index + 1]["Title"].ToString();
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            string title = SelectedTitle;
            if (title == null)
                return;
            // The default is written at once, and LoadLists then moves the star to the new title.
            myLayoutMaint.SetAsDefaultLayout(myFormName, myComponentName, title);
            LoadLists();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            string title = SelectedTitle;
            if (title == null)
                return;
            // Removal needs confirmation; if the user declines, nothing changes.
            if (!AppMessage.ShowConfirmMessage(string.Format("Remove layout {0}?", title)))
                return;
            myLayoutMaint.RemoveLayout(title);
            LoadLists();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancel skips saving the assignments, but defaults set and layouts removed during the
            // session stay.
            if (DialogResult == DialogResult.OK)
            {
                // Commits a combo cell still in edit, so the last change reaches the bound table
                // before IsUserListModified is checked. Without this, a change made just before
                // pressing OK could be lost.
                myGridUsers.EndEdit();
                if (myLayoutMaint.IsUserListModified)
                    myLayoutMaint.SaveUserList();
            }
            base.OnFormClosing(e);
        }
    }
}
