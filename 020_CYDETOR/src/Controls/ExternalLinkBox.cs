/*
 * Shows the links in a list box that fills the control, with a right-docked panel of Add, Delete
 * and Open buttons. Links is the single value: its getter joins the list items and its setter
 * rebuilds the list. Setting Links and the user's own edits both raise LinksChanged. Only the
 * user's edits (adding a file or deleting an entry) also push the value through WriteBindings, so
 * the bound row changes at once. UpdateButtons runs after every change to the list, the selection
 * or ReadOnly.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;

namespace CYDETOR.Controls
{
    /// <summary>
    /// List of links (files or addresses) attached to a record, with buttons to add, delete and
    /// open them. The value (Links) keeps the links joined by '\n', as the ExternalLink columns
    /// hold them.
    /// </summary>
    public class ExternalLinkBox : BaseCustomEdit
    {
        private ListBox myListBox;
        private Panel myButtonPanel;
        private SimpleButton myBtnAdd;
        private SimpleButton myBtnDelete;
        private SimpleButton myBtnOpen;

        public event EventHandler LinksChanged;

        public ExternalLinkBox()
        {
            myListBox = new ListBox();
            myListBox.Dock = DockStyle.Fill;
            myListBox.IntegralHeight = false;
            myListBox.HorizontalScrollbar = true;
            myListBox.DoubleClick += new EventHandler(listBox_DoubleClick);
            myListBox.SelectedIndexChanged += new EventHandler(listBox_SelectedIndexChanged);

            // The index places the buttons 29 pixels apart: Add at the top, Delete at 29 and Open
            // at 58, each 23 pixels high.
            myBtnAdd = CreateButton("&Add...", 0, new EventHandler(btnAdd_Click));
            myBtnDelete = CreateButton("&Delete", 1, new EventHandler(btnDelete_Click));
            myBtnOpen = CreateButton("&Open", 2, new EventHandler(btnOpen_Click));

            myButtonPanel = new Panel();
            myButtonPanel.Dock = DockStyle.Right;
            myButtonPanel.Width = 88;
            myButtonPanel.Controls.Add(myBtnAdd);
            myButtonPanel.Controls.Add(myBtnDelete);
            myButtonPanel.Controls.Add(myBtnOpen);

            Controls.Add(myListBox);
            Controls.Add(myButtonPanel);
            Size = new Size(300, 120);
            // Run once at construction so that Delete and Open start disabled while the list is
            // empty.
            UpdateButtons();
        }

        private static SimpleButton CreateButton(string text, int index, EventHandler click)
        {
            SimpleButton btn = new SimpleButton();
            btn.Text = text;
            btn.SetBounds(6, index * 29, 80, 23);
            btn.Click += click;
            return btn;
        }

        /// <summary>
        /// Binds Links to dataMember of dataSource.
        /// </summary>
        public void Bind(object dataSource, string dataMember)
        {
            Utils.Bind(this, dataSource, dataMember);
        }

        /// <summary>
        /// The links joined by '\n' with no trailing separator; "" when there are none. Setting
        /// null or "" empties the list.
        /// </summary>
        [Bindable(true)]
        public string Links
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < myListBox.Items.Count; i++)
                {
                    if (i > 0)
                        sb.Append('\n');
                    sb.Append(myListBox.Items[i].ToString());
                }
                return sb.ToString();
            }
            set
            {
                if (value == null)
                    value = "";
                // A value equal to the joined list leaves the items, the selection and
                // LinksChanged untouched.
                if (value == Links)
                    return;

                // BeginUpdate stops the list from redrawing for each item. The finally makes sure
                // drawing resumes even if adding an item throws.
                myListBox.BeginUpdate();
                try
                {
                    myListBox.Items.Clear();
                    // Without this check "" would split into one empty item. With it, "" means no
                    // links, and "a\nb" gives two items.
                    if (value.Length > 0)
                    {
                        foreach (string link in value.Split('\n'))
                            myListBox.Items.Add(link);
                    }
                }
                finally
                {
                    myListBox.EndUpdate();
                }
                // Clearing the items drops the selection, so the buttons must be refreshed.
                UpdateButtons();
                if (LinksChanged != null)
                    LinksChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnReadOnlyChanged()
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            bool hasSelection = myListBox.SelectedIndex >= 0;
            // Add and Delete change the value and are locked by ReadOnly. Open only reads a link,
            // so it needs just a selection.
            myBtnAdd.Enabled = !ReadOnly;
            myBtnDelete.Enabled = !ReadOnly && hasSelection;
            myBtnOpen.Enabled = hasSelection;
        }

        /// <summary>
        /// Called after the user added or deleted a link: tells the bindings and writes the new
        /// value to the bound row.
        /// </summary>
        private void OnUserChangedLinks()
        {
            UpdateButtons();
            if (LinksChanged != null)
                LinksChanged(this, EventArgs.Empty);
            // This is the only path that writes to the data source; the Links setter leaves the
            // bound row to the binding itself.
            WriteBindings("Links");
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
                return;

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "All files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen path is added as it is, without a check for duplicates, so the
                    // same file can appear twice.
                    myListBox.Items.Add(dialog.FileName);
                    // Selecting the new entry makes Delete and Open act on it straight away.
                    myListBox.SelectedIndex = myListBox.Items.Count - 1;
                    OnUserChangedLinks();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The index is read before the confirmation prompt, so the entry removed is the one
            // selected when Delete was clicked.
            int index = myListBox.SelectedIndex;
            if (ReadOnly || index < 0)
                return;

            if (MessageBox.Show(this, "Delete the selected link?", "Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                myListBox.Items.RemoveAt(index);
                OnUserChangedLinks();
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenSelectedLink();
        }

        private void listBox_DoubleClick(object sender, EventArgs e)
        {
            OpenSelectedLink();
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Opens the link with the program the system associates with it; a failure is shown to
        /// the user.
        /// </summary>
        private void OpenSelectedLink()
        {
            int index = myListBox.SelectedIndex;
            if (index < 0)
                return;

            try
            {
                // The link text goes to the shell as it is, so a file path and an address are both
                // opened by whatever handles them. The error shown comes from the exception, for
                // example when the file no longer exists.
                Process.Start(myListBox.Items[index].ToString());
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
    }
}
