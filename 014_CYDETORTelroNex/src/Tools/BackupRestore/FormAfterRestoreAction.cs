/*
 * Asks the user, after a restore, which follow-up action to take and whether to set a remark;
 * callers read SetRemark and RestoreAction once the OK button closes the dialog with
 * DialogResult.OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.Tools.BackupRestore
{
    public partial class FormAfterRestoreAction : DevExpress.XtraEditors.XtraForm
    {
        public bool SetRemark
        {
            get
            {
                return chkedtSetRemark.Checked;
            }
        }

        public RestoreAction RestoreAction
        {
            get
            {
                // Maps by position, so this order must match the items added in the constructor;
                // any index other than 0 or 1, including -1 when nothing is selected, gives Close.
                if (radiogrpAction.SelectedIndex == 0)
                    return RestoreAction.ExitAndLogin;
                else
                    if (radiogrpAction.SelectedIndex == 1)
                        return RestoreAction.Login;
                    else
                        return RestoreAction.Close;
            }
        }

        public FormAfterRestoreAction()
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            base.Icon = CYDETOR.TelroNex.Application.Icon;
            
            // Clearing first drops the items that InitializeComponent loaded from resources,
            // leaving only these three localized ones.
            radiogrpAction.Properties.Items.Clear();
            radiogrpAction.Properties.Items.AddRange(new RadioGroupItem[]{ 
                new RadioGroupItem(RestoreAction.ExitAndLogin, Localizer.GetString(RestoreAction.ExitAndLogin)),
                new RadioGroupItem(RestoreAction.Login, Localizer.GetString(RestoreAction.Login)),
                new RadioGroupItem(RestoreAction.Close, Localizer.GetString(RestoreAction.Close))});
            radiogrpAction.SelectedIndex = 0;
        }
    }
}
