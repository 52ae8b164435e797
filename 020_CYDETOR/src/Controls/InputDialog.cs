using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.Controls
{
    /// <summary>
    /// Dialog that shows one editor (for example a MemoEdit for a rich text cell) under a caption.
    /// When editable, OK and Cancel close it; when not, the editor is locked and only Close is
    /// offered, so the dialog never returns OK and the caller writes nothing back.
    /// </summary>
    public class InputDialog : XtraForm
    {
        private Control myEditor;
        private SimpleButton myBtnOK;
        private SimpleButton myBtnCancel;

        public InputDialog(string caption, bool editable, Control editor)
        {
            myEditor = editor;
            Text = caption ?? "";

            Panel buttonPanel = new Panel();
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 36;

            myBtnCancel = new SimpleButton();
            myBtnCancel.Text = editable ? "&Cancel" : "&Close";
            myBtnCancel.DialogResult = DialogResult.Cancel;
            myBtnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonPanel.Controls.Add(myBtnCancel);

            if (editable)
            {
                myBtnOK = new SimpleButton();
                myBtnOK.Text = "&OK";
                myBtnOK.DialogResult = DialogResult.OK;
                myBtnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                buttonPanel.Controls.Add(myBtnOK);
                AcceptButton = myBtnOK;
            }
            CancelButton = myBtnCancel;

            if (myEditor is BaseCustomEdit)
                ((BaseCustomEdit)myEditor).ReadOnly = !editable;
            else if (myEditor is BaseEdit)
                ((BaseEdit)myEditor).Properties.ReadOnly = !editable;
            else if (myEditor is TextBoxBase)
                ((TextBoxBase)myEditor).ReadOnly = !editable;

            ClientSize = new Size(500, 340);
            if (myEditor != null)
            {
                myEditor.Dock = DockStyle.Fill;
                Controls.Add(myEditor);
            }
            Controls.Add(buttonPanel);
            buttonPanel.Resize += delegate { LayoutButtons(buttonPanel); };
            LayoutButtons(buttonPanel);

            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The editor shown in the dialog.</summary>
        public Control Editor
        {
            get { return myEditor; }
        }

        private void LayoutButtons(Panel panel)
        {
            int x = panel.ClientSize.Width - 8 - 75;
            myBtnCancel.SetBounds(x, 6, 75, 23);
            if (myBtnOK != null)
                myBtnOK.SetBounds(x - 6 - 75, 6, 75, 23);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (myEditor != null)
                myEditor.Focus();
        }
    }
}
