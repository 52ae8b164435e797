using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// The plainest edit window of a debtor's or creditor's branch, contact or credit control
    /// fields (their designer halves are not part of the project): one caption and editor per named
    /// property of the entity, a check box for the yes/no ones. OK writes the editors back into the entity's row;
    /// a refused value (an empty branch code or contact name) keeps the window open. Read-only
    /// when opened to view.
    /// </summary>
    public class FormRecordFieldsEdit : XtraForm
    {
        private readonly object myEntity;
        private readonly string[] myProperties;
        private readonly Control[] myEditors;
        private readonly bool myReadOnly;
        protected SimpleButton okButton;
        protected SimpleButton cancelButton;

        protected FormRecordFieldsEdit(string caption, object entity, bool readOnly, params string[] properties)
        {
            myEntity = entity;
            myProperties = properties;
            myReadOnly = readOnly;
            myEditors = new Control[properties.Length];
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            int top = 12;
            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo prop = entity.GetType().GetProperty(properties[i]);
                LabelControl label = new LabelControl();
                label.Text = properties[i];
                label.Left = 12;
                label.Top = top + 3;
                label.Width = 110;
                Controls.Add(label);
                Control editor;
                if (prop.PropertyType == typeof(bool))
                {
                    CheckEdit check = new CheckEdit();
                    check.Checked = (bool)prop.GetValue(entity, null);
                    check.Enabled = !readOnly;
                    editor = check;
                }
                else
                {
                    TextEdit text = new TextEdit();
                    text.Text = Convert.ToString(prop.GetValue(entity, null));
                    text.Properties.ReadOnly = readOnly;
                    editor = text;
                }
                editor.Name = "edit" + properties[i];
                editor.Left = 130;
                editor.Top = top;
                editor.Width = 240;
                Controls.Add(editor);
                myEditors[i] = editor;
                top += 26;
            }
            okButton = new SimpleButton();
            okButton.Text = "OK";
            okButton.Left = 214;
            okButton.Top = top + 8;
            okButton.Visible = !readOnly;
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton = new SimpleButton();
            cancelButton.Text = readOnly ? "Close" : "Cancel";
            cancelButton.Left = 296;
            cancelButton.Top = top + 8;
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(384, top + 44);
        }

        /// <summary>
        /// Writes every editor back into its property; true when all were taken.
        /// </summary>
        public bool SaveFields()
        {
            if (myReadOnly)
                return false;
            for (int i = 0; i < myProperties.Length; i++)
            {
                PropertyInfo prop = myEntity.GetType().GetProperty(myProperties[i]);
                object value = myEditors[i] is CheckEdit ? (object)((CheckEdit)myEditors[i]).Checked : ((TextEdit)myEditors[i]).Text;
                try
                {
                    // Numbers (a credit limit, a block status) are read from their text.
                    prop.SetValue(myEntity, System.Convert.ChangeType(value, prop.PropertyType), null);
                }
                catch (FormatException ex)
                {
                    myEditors[i].Focus();
                    AppMessage.ShowErrorMessage(this, myProperties[i] + ": " + ex.Message);
                    return false;
                }
                catch (TargetInvocationException ex)
                {
                    myEditors[i].Focus();
                    AppMessage.ShowErrorMessage(this, ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                    return false;
                }
            }
            return true;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (SaveFields())
                DialogResult = DialogResult.OK;
        }
    }
}
