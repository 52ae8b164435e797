using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// The plain Find window the sales documents' command windows open (by the document's own
    /// FormXxxFind name) where the document's own search window is not part of the project: the
    /// user types a document number and the document opens, read-only, through the command's
    /// View (editing stays with the command window's Edit and its access-right checks).
    /// </summary>
    public class FormSalesDocumentFind : Form
    {
        private readonly Func<string, bool> myOpen;
        private readonly TextBox myTextDocNo = new TextBox();

        /// <param name="open">Opens the document of the number given; false when there is none.</param>
        public FormSalesDocumentFind(string caption, Func<string, bool> open)
        {
            myOpen = open;
            Text = caption;
            Size = new Size(420, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            Label label = new Label();
            label.Text = "Document No.";
            label.Location = new Point(12, 18);
            label.AutoSize = true;
            myTextDocNo.Location = new Point(110, 14);
            myTextDocNo.Width = 280;

            Button btnFind = new Button();
            btnFind.Text = "Find";
            btnFind.Location = new Point(234, 56);
            btnFind.Click += delegate { Find(); };
            Button btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.Location = new Point(315, 56);
            btnClose.Click += delegate { Close(); };
            AcceptButton = btnFind;
            CancelButton = btnClose;

            Controls.AddRange(new Control[] { label, myTextDocNo, btnFind, btnClose });
        }

        /// <summary>The document number typed.</summary>
        public string DocNo
        {
            get { return myTextDocNo.Text.Trim(); }
            set { myTextDocNo.Text = value; }
        }

        /// <summary>Opens the typed document; says so when there is no such document.</summary>
        public bool Find()
        {
            if (DocNo.Length == 0)
                return false;
            bool found;
            try
            {
                found = myOpen(DocNo);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            if (!found)
                AppMessage.ShowErrorMessage(this, string.Format("Document {0} is not found.", DocNo));
            return found;
        }
    }
}
