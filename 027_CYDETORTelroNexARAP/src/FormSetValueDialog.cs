using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// The plainest one-value dialog of the AR/AP document windows (their designer halves are not
    /// part of the project): a caption, one editor, OK and Cancel. The set-local-amount and
    /// set-aging-date dialogs derive from it.
    /// </summary>
    public class FormSetValueDialog : XtraForm
    {
        protected SimpleButton okButton;
        protected SimpleButton cancelButton;

        protected FormSetValueDialog(string caption, string label, Control editor)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            LabelControl labelControl = new LabelControl();
            labelControl.Text = label;
            labelControl.Left = 12;
            labelControl.Top = 15;
            labelControl.Width = 110;
            editor.Left = 130;
            editor.Top = 12;
            editor.Width = 160;
            okButton = new SimpleButton();
            okButton.Text = "OK";
            okButton.Left = 134;
            okButton.Top = 48;
            okButton.DialogResult = DialogResult.OK;
            cancelButton = new SimpleButton();
            cancelButton.Text = "Cancel";
            cancelButton.Left = 216;
            cancelButton.Top = 48;
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(labelControl);
            Controls.Add(editor);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(304, 84);
        }
    }
}
