/*
 * Dialog that runs the item document key fix from a button, shows its progress and blocks the form
 * from closing while the fix runs. The click handler asks for confirmation only when IsFixNeeded
 * finds no duplicate keys. It then subscribes UpdateProgress and runs Fix synchronously on the UI
 * thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GST;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Controls;
using DevExpress.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Tools.FixItemDocKey {
	public partial class FormFixItemDocKey : DevExpress.XtraEditors.XtraForm {
        private DBSetting myDBSetting;

        /// <summary>
        /// True while Fix is running; the Closing handler reads it to refuse closing.
        /// </summary>
        private bool myIsFixing = false;


		public FormFixItemDocKey(DBSetting dbSetting) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;

            myDBSetting = dbSetting;
        }

        private void sbtnFix_Click(object sender, EventArgs e) {
            sbtnFix.Enabled = false;
            myIsFixing = true;
            try {
                FixItemDocKey fix = FixItemDocKey.Create(myDBSetting);
                // When duplicates exist the fix runs without asking. Otherwise the user must
                // confirm, and declining returns with the button re-enabled by the finally block.
                if (!fix.IsFixNeeded() &&
                    !AppMessage.ShowConfirmMessage(Localizer.GetString(FixItemDocKeyFormStringId.ConfirmMessage_WantToRunTheFix))) {
                    return;
                }
                // The += goes through the property getter and setter, combining UpdateProgress
                // with any delegate already set.
                fix.UpdateProgressEvent += new FixItemDocKey.UpdateProgressDelegate(UpdateProgress);
                fix.Fix();
                AppMessage.ShowInformationMessage(this, Localizer.GetString(FixItemDocKeyFormStringId.InfoMessage_SuccessFixInternalItemKey));
            }
            catch (AppException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally {
                myIsFixing = false;
                sbtnFix.Enabled = true;
            }
        }

        private void UpdateProgress(int totalCount, int currentCount) {
            progressBarControl1.Properties.Maximum = totalCount;
            progressBarControl1.Position = currentCount;
            lblRecordCount.Text = totalCount.ToString();
            // DoEvents repaints the bar during the long synchronous fix. It also lets input
            // through, so the button stays disabled and closing is cancelled meanwhile.
            System.Windows.Forms.Application.DoEvents();

        }

        private void FormFixItemDocKey_Closing(object sender, CancelEventArgs e) {
            e.Cancel = myIsFixing;
        }

    }
}
