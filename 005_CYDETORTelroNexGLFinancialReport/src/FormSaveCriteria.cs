/*
 * Fills the list on Load with the names already saved for this type and copies a picked name into
 * the text box. Save writes the option given at construction under the trimmed name. The dialog
 * closes with OK only after that write returns; an empty name or a failed write keeps it open.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
    /// <summary>
    /// Saves the report window's current option as named criteria of its type (FRDBUtil's
    /// Criteria table; a name already saved is replaced). The saved names are listed so one can be
    /// picked to overwrite. Written from the report windows' calls; FormLoadCriteria reads them
    /// back.
    /// </summary>
    public class FormSaveCriteria : XtraForm
    {
        /// <summary>
        /// Serves as both the filter for the listed names and the type the option is saved under,
        /// so the list shows exactly the names a save could overwrite.
        /// </summary>
        private readonly string myType;
        /// <summary>
        /// Held from the constructor and written unchanged by Save; nothing in this dialog edits
        /// it.
        /// </summary>
        private readonly BaseReportOption myOption;
        private readonly DBSetting myDBSetting;
        private TextEdit textEditName;
        private ListBoxControl listBoxControl1;

        public FormSaveCriteria(string type, BaseReportOption option, DBSetting dbSetting)
        {
            myType = type;
            myOption = option;
            myDBSetting = dbSetting;
            InitializeComponent();
            Load += new EventHandler(FormSaveCriteria_Load);
        }

        /// <summary>The name typed or picked.</summary>
        public string CriteriaName
        {
            // Trimmed on every read, so "  Q1 " saves as "Q1" and a name of only spaces reads as
            // empty and is refused by Save.
            get { return textEditName.Text.Trim(); }
            set { textEditName.Text = value; }
        }

        private void FormSaveCriteria_Load(object sender, EventArgs e)
        {
            try
            {
                // A failed read leaves an empty list but the dialog open, so a name can still be
                // typed and saved.
                listBoxControl1.DataSource = FRDBUtil.Create(myDBSetting).GetCriteriaList(myType);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void listBoxControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = listBoxControl1.SelectedValue as string;
            // A null SelectedValue, such as when nothing is selected, leaves whatever name was
            // typed.
            if (name != null)
                textEditName.Text = name;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (CriteriaName.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_EnterName));
                // Resetting to None keeps the modal dialog open after the click, so the name can
                // be entered.
                DialogResult = DialogResult.None;
                return;
            }
            try
            {
                FRDBUtil.Create(myDBSetting).SaveCriteria(CriteriaName, myType, myOption);
                DialogResult = DialogResult.OK;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                // None keeps the dialog and the typed name after a failed write, so the save can
                // be retried.
                DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            textEditName = new TextEdit();
            textEditName.Dock = DockStyle.Top;
            listBoxControl1 = new ListBoxControl();
            listBoxControl1.Dock = DockStyle.Fill;
            listBoxControl1.SelectedIndexChanged += new EventHandler(listBoxControl1_SelectedIndexChanged);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 32;
            SimpleButton save = new SimpleButton();
            save.Text = "Save";
            save.Click += new EventHandler(saveButton_Click);
            SimpleButton cancel = new SimpleButton();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(save);
            buttons.Controls.Add(cancel);

            Controls.Add(listBoxControl1);
            Controls.Add(textEditName);
            Controls.Add(buttons);
            AcceptButton = save;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 320);
            Text = "Save Criteria";
        }
    }
}
