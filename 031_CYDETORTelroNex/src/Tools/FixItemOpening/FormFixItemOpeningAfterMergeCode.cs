/*
 * Dialog that runs FixItemOpeningAfterMergeCode.Fix with the state of the Recalculate check box
 * and reports the count it returns. Progress is shown through UpdateProgress, which repaints
 * between items. The form refuses to close while the fix runs, and the button is disabled until
 * the handler finishes.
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

namespace CYDETOR.TelroNex.Tools.FixItemOpening {
	public partial class FormFixItemOpeningAfterMergeCode : DevExpress.XtraEditors.XtraForm {
        private DBSetting myDBSetting;

        /// <summary>
        /// Set for the whole click handler so the Closing handler cancels any close attempted
        /// mid-run.
        /// </summary>
        private bool myIsFixing = false;


		public FormFixItemOpeningAfterMergeCode(DBSetting dbSetting) {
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
                FixItemOpeningAfterMergeCode fix = FixItemOpeningAfterMergeCode.Create(myDBSetting);
                fix.UpdateProgressEvent += new FixItemOpeningAfterMergeCode.UpdateProgressDelegate(UpdateProgress);

                // Fix runs synchronously on the UI thread, and its return value picks the message.
                // For example, 5 shows the success text with 5, while 0 or less shows the
                // no-problem text.
                int count = fix.Fix(chkedtRecalculate.Checked);
                if (count > 0) {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(FixItemOpeningAfterMergeCodeFormStringId.InfoMessage_SuccessFixItemOpening, count));
                }
                else {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(FixItemOpeningAfterMergeCodeFormStringId.InfoMessage_NoProblemFound));
                    
                }
            }
            catch (AppException ex) {
                // Only AppException is caught and shown here; other exceptions propagate after
                // finally restores the flag and the button.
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
            // DoEvents lets the bar and label repaint between items while the handler still holds
            // the UI thread.
            System.Windows.Forms.Application.DoEvents();

        }

        private void FormFixItemOpeningAfterMergeCode_Closing(object sender, CancelEventArgs e) {
            e.Cancel = myIsFixing;
        }

	}
}
