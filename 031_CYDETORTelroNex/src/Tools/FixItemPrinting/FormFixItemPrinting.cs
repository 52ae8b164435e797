/*
 * Dialog that runs a FixItemPrinting job against the given database, shows its progress in a bar
 * and a label, and refuses to close while the job runs. The click handler subscribes
 * UpdateProgress before calling Fix, then shows either a success message or the AppException text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using System.Data;

namespace CYDETOR.TelroNex.Tools.FixItemPrinting {
    public partial class FormFixItemPrinting : DevExpress.XtraEditors.XtraForm {
        private CYDETOR.Data.DBSetting myDBSetting;        
        private bool myIsFixing;

        public FormFixItemPrinting(CYDETOR.Data.DBSetting dbSetting) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Cancels closing while myIsFixing is true.
        /// </summary>
        private void FormFixItemPrinting_Closing(object sender, CancelEventArgs e) {
            e.Cancel = myIsFixing;
        }

        /// <summary>
        /// finally clears myIsFixing whatever the outcome, and the button stays disabled after the
        /// run ends; only AppException is shown as an error.
        /// </summary>
        private void sbtnFix_Click(object sender, EventArgs e) {
            sbtnFix.Enabled = false;            
            try {
                myIsFixing = true;                
                FixItemPrinting i = FixItemPrinting.Create(myDBSetting);
                i.UpdateProgressEvent += new FixItemPrinting.UpdateProgressDelegate(UpdateProgress);

                i.Fix();
                
                AppMessage.ShowInformationMessage(this, Localizer.GetString(FixItemPrintingFormStringId.InfoMessage_SuccessFixPrintStockItemListing));
            } catch (AppException e1) {
                AppMessage.ShowErrorMessage(this, e1.Message);
            } finally {
                myIsFixing = false;
                sbtnFix.Enabled = false;
            }
        }
        
        /// <summary>
        /// DoEvents repaints the bar and label during the synchronous Fix; the label shows the
        /// total count, not the current step.
        /// </summary>
        void UpdateProgress(int totalCount, int currentCount) {
            this.progressBarControl1.Properties.Maximum = totalCount;
            this.progressBarControl1.Position = currentCount;
            this.lblCurrent.Text = totalCount.ToString();
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
