using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// The plainest find-and-open list of an A/R or A/P document (the documents' own list windows,
    /// opened by their command windows' Edit link and by their edit windows' Find button, are not
    /// part of the project): a keyword searched in the document number, account code, description,
    /// note and UDF fields through the document's search criteria, the document's own grid, and Edit
    /// and View buttons that open the focused document through its command window. As a find dialog
    /// (ShowFind) it returns the chosen document's key.
    /// </summary>
    public abstract class FormDocumentList : XtraForm
    {
        protected readonly DBSetting myDBSetting;
        private readonly Control myGrid;
        private TextEdit textEditKeyword;
        private SimpleButton searchButton;
        private SimpleButton editButton;
        private SimpleButton viewButton;
        private SimpleButton okButton;
        private SimpleButton closeButton;

        protected FormDocumentList(DBSetting dbSetting, string caption, Control grid)
        {
            myDBSetting = dbSetting;
            myGrid = grid;
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(720, 460);

            PanelControl top = new PanelControl();
            top.Dock = DockStyle.Top;
            top.Height = 40;
            LabelControl label = new LabelControl();
            label.Text = "Keyword";
            label.SetBounds(10, 12, 60, 20);
            textEditKeyword = new TextEdit();
            textEditKeyword.SetBounds(75, 9, 300, 20);
            searchButton = new SimpleButton();
            searchButton.Text = "Search";
            searchButton.SetBounds(385, 8, 80, 23);
            searchButton.Click += new EventHandler(searchButton_Click);
            top.Controls.AddRange(new Control[] { label, textEditKeyword, searchButton });

            PanelControl bottom = new PanelControl();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 40;
            editButton = NewButton("Edit", 10, new EventHandler(editButton_Click));
            viewButton = NewButton("View", 95, new EventHandler(viewButton_Click));
            okButton = NewButton("OK", 540, null);
            okButton.DialogResult = DialogResult.OK;
            okButton.Visible = false;
            closeButton = NewButton("Close", 625, null);
            closeButton.DialogResult = DialogResult.Cancel;
            bottom.Controls.AddRange(new Control[] { editButton, viewButton, okButton, closeButton });

            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
            Controls.Add(top);
            Controls.Add(bottom);
            AcceptButton = searchButton;
            CancelButton = closeButton;
        }

        private static SimpleButton NewButton(string text, int left, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 23);
            if (click != null)
                button.Click += click;
            return button;
        }

        /// <summary>The keyword the user typed.</summary>
        public string Keyword
        {
            get { return textEditKeyword.Text; }
            set { textEditKeyword.Text = value; }
        }

        /// <summary>
        /// Fills the grid with the documents whose number, account, description, note or UDF
        /// fields hold the keyword (all documents when it is empty).
        /// </summary>
        public abstract void Search(string keyword);

        /// <summary>The focused document's key, or -1 when none is focused.</summary>
        public abstract long SelectedDocKey { get; }

        protected abstract void EditDocument(long docKey);

        protected abstract void ViewDocument(long docKey);

        /// <summary>
        /// Shows the list as a find dialog: the key of the document chosen with OK, else -1.
        /// </summary>
        protected long ShowFind()
        {
            editButton.Visible = viewButton.Visible = false;
            okButton.Visible = true;
            closeButton.Text = "Cancel";
            if (ShowDialog() == DialogResult.OK)
                return SelectedDocKey;
            return -1;
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                Search(textEditKeyword.Text);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            long docKey = SelectedDocKey;
            if (docKey < 0)
                return;
            EditDocument(docKey);
            Close();
        }

        private void viewButton_Click(object sender, EventArgs e)
        {
            long docKey = SelectedDocKey;
            if (docKey < 0)
                return;
            ViewDocument(docKey);
            Close();
        }
    }
}
