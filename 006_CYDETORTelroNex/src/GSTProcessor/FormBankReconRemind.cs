/*
 * Shows a reminder about bank reconciliation up to the GST processor end date and stores the
 * user's "do not show" choice as a GST setting. The constructor reads the current setting into the
 * checkbox and fills in the message. Both button handlers write the checkbox back, so the stored
 * value changes only when a button's click runs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Globalization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class FormBankReconRemind : DevExpress.XtraEditors.XtraForm
    {
        DBSetting myDBSetting;
        GSTSettingCommand myCommand;
        DateTime myGSTProcessorEndDate;

        public FormBankReconRemind(DBSetting dbSetting, DateTime gstProcessorEndDate)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myDBSetting = dbSetting;
            myGSTProcessorEndDate = gstProcessorEndDate;
            myCommand = GSTSettingCommand.Create(myDBSetting);

            // The end date is shown as two-digit day, two-digit month and four-digit year with
            // slashes, whatever the user's culture.
            lblBankReconRemindMessage.Text = Localizer.GetString(FormBankReconRemindStringId.BankReconRemindMessage, myGSTProcessorEndDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
            chkDoNotShowBankReconRemindMessage.Checked = myCommand.GetGSTSettingInBoolean(GSTSettingName.DoNotShowBankReconRemindMessage);
        }

        /// <summary>
        /// OK and Cancel save in the same way. As the form's Accept and Cancel buttons, they also
        /// run on Enter and Esc. The bool is stored as its text.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            bool isSelected = chkDoNotShowBankReconRemindMessage.Checked;
            myCommand.SetGSTSetting(GSTSettingName.DoNotShowBankReconRemindMessage, isSelected.ToString());
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            bool isSelected = chkDoNotShowBankReconRemindMessage.Checked;
            myCommand.SetGSTSetting(GSTSettingName.DoNotShowBankReconRemindMessage, isSelected.ToString());
        }
    }
}
