/*
 * Lets the ADMIN user run CancelTransferDocHelper.StartFixTransferToDocCancelled against the
 * form's database and watch its progress. The click handler checks the login, switches off
 * fiscal-year transaction-date checking, and hands the helper the UpdateProgress callback. It then
 * runs the helper on the UI thread. A finally block re-enables the button and restores date
 * checking whatever the outcome. The success message appears only if the helper returns normally.
 */
using System;
using CYDETOR.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Fixes
{
    public class FormFixTransferToCancelledDocument : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private PanelHeader panelHeader1;
        private PanelControl panelControl1;
        private ProgressBarControl progressBarControl1;
        private SimpleButton simpleButton1;
        private Label label1;
        private Label lblAction;
        private Label lblRecordCount;

        /// <summary>
        /// Set in the constructor from the same DBSetting as myDBSetting; the click handler reads
        /// its LoginUserID to gate the repair.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private DBSetting myDBSetting;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixTransferToCancelledDocument));
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            lblAction = new System.Windows.Forms.Label();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            lblRecordCount = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(progressBarControl1.Properties)).BeginInit();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(lblAction);
            panelControl1.Controls.Add(simpleButton1);
            panelControl1.Controls.Add(lblRecordCount);
            panelControl1.Controls.Add(label1);
            panelControl1.Controls.Add(progressBarControl1);
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.Name = "panelControl1";
            // 
            // lblAction
            // 
            resources.ApplyResources(lblAction, "lblAction");
            lblAction.Name = "lblAction";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(simpleButton1, "simpleButton1");
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Click += new System.EventHandler(simpleButton1_Click);
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(lblRecordCount, "lblRecordCount");
            lblRecordCount.Name = "lblRecordCount";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(progressBarControl1, "progressBarControl1");
            progressBarControl1.Name = "progressBarControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(panelHeader1, "panelHeader1");
            panelHeader1.Name = "panelHeader1";
            // 
            // FormFixTransferToCancelledDocument
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(panelControl1);
            Controls.Add(panelHeader1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormFixTransferToCancelledDocument";
            ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(progressBarControl1.Properties)).EndInit();
            ResumeLayout(false);

        }

        public FormFixTransferToCancelledDocument(DBSetting dbSetting)
        {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The comparison ignores case, so "admin" or "Admin" also pass; any other user gets
            // the error and nothing is run or changed.
            if (string.Compare(myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString((FixTransToCancelledDocFormStringId.ErrorMessage_AdminCanPerformThisFunc)));
                return;
            }

            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
            // Paired with EnableTransactionDateChecking in the finally block, so checking comes
            // back on even when the helper throws.
            fiscalYear.DisableTransactionDateChecking();

            try
            {
                // The button stays disabled during the run because UpdateProgress calls DoEvents,
                // which could otherwise process a second click and start a nested run.
                simpleButton1.Enabled = false;
                CancelTransferDocHelper cancelTransferDocHelper = new CancelTransferDocHelper(myDBSetting)
                {
                    UpdateProgressEvent = new UpdateProgressEventHandler(UpdateProgress)
                };

                cancelTransferDocHelper.StartFixTransferToDocCancelled(myDBSetting);
            }
            finally
            {
                simpleButton1.Enabled = true;
                fiscalYear.EnableTransactionDateChecking();
            }

            // Reached only when the helper returns without an exception; an exception passes
            // through the finally block and skips this message.
            AppMessage.ShowMessage(Localizer.GetString((FixTransToCancelledDocFormStringId.ShowMessage_SuccessFixTransToCancelledDoc)));
        }

        /// <summary>
        /// The helper calls this with the current position, the total and a description of the
        /// step. Each call updates both labels and the bar, then pumps messages so the form
        /// repaints while the work blocks the UI thread.
        /// </summary>
        private void UpdateProgress(int pos, int total, string action)
        {
            lblAction.Text = action;
            progressBarControl1.Position = pos;
            progressBarControl1.Properties.Maximum = total;
            lblRecordCount.Text = total.ToString();

            System.Windows.Forms.Application.DoEvents();
        }

    }
}
