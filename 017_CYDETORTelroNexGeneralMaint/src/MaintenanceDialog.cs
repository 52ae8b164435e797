using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GeneralMaint
{
    /// <summary>
    /// Shared frame of the one-record maintenance dialogs whose designer files are not part of the
    /// project (area, address, journal type, price category, withholding tax, member): one row of
    /// label and editor per column, each bound to the entity's header table, then the table's
    /// user-defined field tabs, then OK and Cancel. OK commits the edit, checks the entry and saves;
    /// closing with unsaved changes asks whether to save them, as DialogShippingMethodMaintenance
    /// does.
    /// </summary>
    public class MaintenanceDialog : XtraForm
    {
        private const int LabelLeft = 12, EditorLeft = 150, EditorWidth = 280, RowHeight = 26;

        protected DBSetting myDBSetting;
        protected DataTable myHeaderTable;
        private PanelControl myFieldPanel;
        private DevExpress.XtraTab.XtraTabControl myTabControl;
        private SimpleButton myOKButton;
        private SimpleButton myCancelButton;
        private int myNextTop = 12;
        private Control myFirstEditor;

        protected MaintenanceDialog()
        {
            myFieldPanel = new PanelControl();
            myFieldPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            myFieldPanel.Dock = DockStyle.Fill;
            myTabControl = new DevExpress.XtraTab.XtraTabControl();
            myOKButton = new SimpleButton();
            myOKButton.Text = "OK";
            myOKButton.DialogResult = DialogResult.OK;
            myOKButton.Click += new EventHandler(btnOK_Click);
            myCancelButton = new SimpleButton();
            myCancelButton.Text = "Cancel";
            myCancelButton.DialogResult = DialogResult.Cancel;
            Panel buttonPanel = new Panel();
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 40;
            myOKButton.SetBounds(EditorLeft + EditorWidth - 170, 8, 80, 24);
            myCancelButton.SetBounds(EditorLeft + EditorWidth - 80, 8, 80, 24);
            buttonPanel.Controls.Add(myOKButton);
            buttonPanel.Controls.Add(myCancelButton);
            Controls.Add(myFieldPanel);
            Controls.Add(buttonPanel);
            AcceptButton = myOKButton;
            CancelButton = myCancelButton;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Activated += delegate { if (myFirstEditor != null) myFirstEditor.Focus(); };
            FormClosing += new FormClosingEventHandler(MaintenanceDialog_FormClosing);
        }

        /// <summary>Names the record being edited; call before adding the editors.</summary>
        protected void Initialize(DBSetting dbSetting, DataTable headerTable, string caption)
        {
            myDBSetting = dbSetting;
            myHeaderTable = headerTable;
            Text = caption;
            Icon = CYDETOR.TelroNex.Application.Icon;
        }

        /// <summary>Adds the user-defined field tabs of a table and sizes the dialog; call after the editors.</summary>
        protected void FinishLayout(string udfTableName)
        {
            new UDFUtil(myDBSetting).SetupTabControl(myTabControl, udfTableName, myHeaderTable);
            if (myTabControl.TabPages.Count > 0)
            {
                myTabControl.SetBounds(LabelLeft, myNextTop, EditorLeft + EditorWidth - LabelLeft, 160);
                myFieldPanel.Controls.Add(myTabControl);
                myNextTop += 166;
            }
            ClientSize = new Size(EditorLeft + EditorWidth + 12, myNextTop + 52);
            new FormControlUtil(myDBSetting).InitControls(this);
        }

        private T AddEditor<T>(T editor, string caption, string columnName, int height) where T : BaseEdit
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = false;
            label.SetBounds(LabelLeft, myNextTop + 3, EditorLeft - LabelLeft - 4, 18);
            editor.Name = "edt" + columnName;
            editor.SetBounds(EditorLeft, myNextTop, EditorWidth, height);
            if (myHeaderTable.Columns.Contains(columnName))
                editor.DataBindings.Add("EditValue", myHeaderTable, columnName);
            myFieldPanel.Controls.Add(label);
            myFieldPanel.Controls.Add(editor);
            myNextTop += Math.Max(RowHeight, height + 4);
            if (myFirstEditor == null) myFirstEditor = editor;
            return editor;
        }

        protected TextEdit AddTextEdit(string caption, string columnName)
        {
            return AddEditor(new TextEdit(), caption, columnName, 20);
        }

        protected MemoEdit AddMemoEdit(string caption, string columnName)
        {
            return AddEditor(new MemoEdit(), caption, columnName, 60);
        }

        /// <summary>A check box storing "T" or "F", showing a null value as unchecked.</summary>
        protected CheckEdit AddCheckEdit(string caption, string columnName)
        {
            CheckEdit edit = new CheckEdit();
            edit.Properties.ValueChecked = "T";
            edit.Properties.ValueUnchecked = "F";
            edit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            return AddEditor(edit, caption, columnName, 20);
        }

        protected DateEdit AddDateEdit(string caption, string columnName)
        {
            return AddEditor(new DateEdit(), caption, columnName, 20);
        }

        protected LookUpEdit AddLookUpEdit(string caption, string columnName)
        {
            return AddEditor(new LookUpEdit(), caption, columnName, 20);
        }

        /// <summary>Commits what is typed in the focused editor to the header table.</summary>
        protected void EndCurrentEdit()
        {
            if (myHeaderTable != null) BindingContext[myHeaderTable].EndCurrentEdit();
        }

        /// <summary>True while the record has changes not saved yet.</summary>
        protected virtual bool IsModified { get { return false; } }

        /// <summary>Returns the message of a missing entry (and the editor to focus), or null when the record may be saved.</summary>
        protected virtual string CheckEntry(out Control focus)
        {
            focus = null;
            return null;
        }

        protected virtual void SaveEntity()
        {
        }

        /// <summary>Saves; an AppException (a rule of the command, a script veto or a data error) is shown and leaves the dialog open.</summary>
        protected bool Save()
        {
            try
            {
                SaveEntity();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            EndCurrentEdit();
            Control focus;
            string message = CheckEntry(out focus);
            if (message != null)
            {
                AppMessage.ShowMessage(this, message);
                DialogResult = DialogResult.None;
                if (focus != null) focus.Focus();
            }
            else if (!Save())
            {
                DialogResult = DialogResult.None;
            }
        }

        private void MaintenanceDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK) return;
            EndCurrentEdit();
            if (!IsModified) return;
            DialogResult answer = AppMessage.ShowConfirmSaveChangesMessage();
            if (answer == DialogResult.Cancel) e.Cancel = true;
            else if (answer == DialogResult.Yes && !Save()) e.Cancel = true;
        }
    }
}
