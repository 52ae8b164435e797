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
    /// Lists the saved criteria of one report type (FRDBUtil's Criteria table: "B" balance sheet,
    /// "C" cash flow, "G" group statement, "P" profit and loss, "T" trial balance) and loads or
    /// deletes one. With "load automatically" ticked (registry 252533, which the report windows
    /// read at start) the loaded criteria are also saved as the report's default ("__$BS",
    /// "__$CF", "__$GS", "__$PL", "__$TB" under "Default"). Written from the report windows'
    /// calls on the pattern of the consolidated report's (016) dialog.
    /// </summary>
    public class FormLoadCriteria : XtraForm
    {
        public const int ShowFilterWhenLoadedRegistryID = 252533;

        private readonly string myType;
        private readonly DBSetting myDBSetting;
        private BaseReportOption myOption;
        private ListBoxControl listBoxControl1;
        private CheckEdit checkEditAutoLoad;

        public FormLoadCriteria(string type, DBSetting dbSetting)
        {
            myType = type;
            myDBSetting = dbSetting;
            InitializeComponent();
            Load += new EventHandler(FormLoadCriteria_Load);
        }

        /// <summary>The criteria loaded by OK; null until then.</summary>
        public BaseReportOption Option
        {
            get { return myOption; }
        }

        /// <summary>
        /// The name the report window reads its default criteria from, for a criteria type (016's
        /// types end in "2" and their names too); null for a type without one.
        /// </summary>
        public static string GetDefaultReportName(string type)
        {
            if (string.IsNullOrEmpty(type))
                return null;
            string suffix = type.EndsWith("2") ? "2" : "";
            switch (type.Substring(0, 1))
            {
                case "B": return "__$BS" + suffix;
                case "C": return "__$CF" + suffix;
                case "G": return "__$GS" + suffix;
                case "P": return "__$PL" + suffix;
                case "T": return "__$TB" + suffix;
                default: return null;
            }
        }

        private void FormLoadCriteria_Load(object sender, EventArgs e)
        {
            try
            {
                listBoxControl1.DataSource = FRDBUtil.Create(myDBSetting).GetCriteriaList(myType);
                checkEditAutoLoad.Checked = DBRegistry.Create(myDBSetting).GetValue(ShowFilterWhenLoadedRegistryID, "False").ToString() == "True";
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                Close();
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            string name = listBoxControl1.SelectedValue as string;
            if (name == null || !AppMessage.ShowConfirmMessage(this, Localizer.GetString(FinancialReportStringId.ConfirmMsg_Delete, name)))
                return;
            try
            {
                FRDBUtil util = FRDBUtil.Create(myDBSetting);
                util.DeleteCriteria(name, myType);
                listBoxControl1.DataSource = util.GetCriteriaList(myType);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void loadButton_Click(object sender, EventArgs e)
        {
            string name = listBoxControl1.SelectedValue as string;
            if (name == null)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_SelectCriteria));
                DialogResult = DialogResult.None;
                return;
            }
            try
            {
                FRDBUtil util = FRDBUtil.Create(myDBSetting);
                myOption = util.GetCriteria(name, myType);
                if (myOption == null)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMessage_FailToLoadCriteria));
                    DialogResult = DialogResult.None;
                    return;
                }
                // A set saved without a row height loads with the usual one.
                if (myOption.RowHeight == 0)
                    myOption.RowHeight = 38;
                string reportName = GetDefaultReportName(myType);
                if (checkEditAutoLoad.Checked && reportName != null)
                    util.SaveCriteria(reportName, "Default", myOption);
                DialogResult = DialogResult.OK;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                DialogResult = DialogResult.None;
            }
        }

        private void checkEditAutoLoad_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                DBRegistry.Create(myDBSetting).SetValue(ShowFilterWhenLoadedRegistryID, checkEditAutoLoad.Checked ? "True" : "False");
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void InitializeComponent()
        {
            listBoxControl1 = new ListBoxControl();
            listBoxControl1.Dock = DockStyle.Fill;
            checkEditAutoLoad = new CheckEdit();
            checkEditAutoLoad.Text = "Load these criteria automatically next time";
            checkEditAutoLoad.Dock = DockStyle.Bottom;
            checkEditAutoLoad.CheckedChanged += new EventHandler(checkEditAutoLoad_CheckedChanged);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 32;
            SimpleButton load = new SimpleButton();
            load.Text = "Load";
            load.Click += new EventHandler(loadButton_Click);
            SimpleButton delete = new SimpleButton();
            delete.Text = "Delete";
            delete.Click += new EventHandler(deleteButton_Click);
            SimpleButton cancel = new SimpleButton();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(load);
            buttons.Controls.Add(delete);
            buttons.Controls.Add(cancel);

            Controls.Add(listBoxControl1);
            Controls.Add(checkEditAutoLoad);
            Controls.Add(buttons);
            AcceptButton = load;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 320);
            Text = "Load Criteria";
        }
    }
}
