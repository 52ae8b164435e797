using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.Controls
{
    /// <summary>
    /// Dialog that shows one editor filling its client area (e.g. a rich text note of a grid cell)
    /// with the caption as title. OK closes with DialogResult.OK and the caller reads the value
    /// from the editor; Cancel leaves it unused. When not editable the editor is read-only (a
    /// BaseCustomEdit is locked, other controls are disabled) and only a Close button (Cancel) is
    /// shown.
    /// </summary>
    public class InputDialog : XtraForm
    {
        private readonly Control myEditor;
        private readonly bool myEditable;
        private Panel myButtonPanel;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;

        public InputDialog(string caption, bool editable, Control editor)
        {
            if (editor == null)
                throw new ArgumentNullException("editor");
            myEditor = editor;
            myEditable = editable;
            InitializeComponent();
            Text = caption ?? "";

            if (!editable)
            {
                if (editor is BaseCustomEdit)
                    ((BaseCustomEdit)editor).ReadOnly = true;
                else
                    editor.Enabled = false;
            }
        }

        /// <summary>The editor the dialog shows.</summary>
        public Control Editor
        {
            get { return myEditor; }
        }

        /// <summary>False when the dialog only shows the value.</summary>
        public bool Editable
        {
            get { return myEditable; }
        }

        private void InitializeComponent()
        {
            myButtonPanel = new Panel();
            sbtnOK = new SimpleButton();
            sbtnCancel = new SimpleButton();
            SuspendLayout();

            myEditor.Dock = DockStyle.Fill;

            sbtnOK.Name = "sbtnOK";
            sbtnOK.Text = "OK";
            sbtnOK.DialogResult = DialogResult.OK;
            sbtnOK.Size = new Size(75, 23);
            sbtnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            sbtnOK.Visible = myEditable;

            sbtnCancel.Name = "sbtnCancel";
            sbtnCancel.Text = myEditable ? "Cancel" : "Close";
            sbtnCancel.DialogResult = DialogResult.Cancel;
            sbtnCancel.Size = new Size(75, 23);
            sbtnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            myButtonPanel.Dock = DockStyle.Bottom;
            myButtonPanel.Height = 35;
            myButtonPanel.Controls.Add(sbtnOK);
            myButtonPanel.Controls.Add(sbtnCancel);

            ClientSize = new Size(480, 320);
            sbtnCancel.Location = new Point(ClientSize.Width - 83, 6);
            sbtnOK.Location = new Point(ClientSize.Width - 164, 6);

            Controls.Add(myEditor);
            Controls.Add(myButtonPanel);
            // The memo editor takes Enter as a new line, so OK is not the accept button.
            CancelButton = sbtnCancel;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "InputDialog";
            ResumeLayout(false);
        }
    }
}
