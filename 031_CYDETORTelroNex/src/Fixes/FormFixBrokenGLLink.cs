/*
 * Finds general-ledger detail rows in gldtl whose source document no longer exists in the table
 * for its source type, and removes each such source through GLTransCommand.Remove. The button
 * handler lets only the ADMIN login run the fix. It turns fiscal-year transaction date checking
 * off around the work, restores it in a finally block, then reports how many sources were found.
 * SetRecordCount and UpdateProgress size and advance the progress bar and pump the message loop,
 * so the form repaints while the loop runs on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.Fixes
{
    /// <summary>
    /// Summary description for FormFixBrokenGLLink.
    /// </summary>
    public class FormFixBrokenGLLink : XtraForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent here never assigns components, so it stays null and only the
            // base disposal runs.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.Label lblRecordCount;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixBrokenGLLink));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblAction = new System.Windows.Forms.Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblAction);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.lblRecordCount);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.progressBarControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // lblAction
            // 
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
            this.lblRecordCount.Name = "lblRecordCount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormFixBrokenGLLink
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFixBrokenGLLink";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion



        private CYDETOR.Data.DBSetting myDBSetting;
        protected Authentication.UserAuthentication myUserAuthentication;

        public FormFixBrokenGLLink(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent( this);

            this.myDBSetting = dbSetting;
            // Looked up per database setting; its LoginUserID is what the button checks.
            this.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            this.Icon = TelroNex.Application.Icon;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The comparison ignores case, so "admin" passes too; any other login gets the error
            // and no data is touched.
            if (string.Compare(this.myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FixBrokenGLLinkFormStringId.ErrorMessage_AdminCanPerformThisFunc));
                return;
            }

            int deletedRowCount;

            FiscalYear fiscalYear = FiscalYear.GetOrCreate(this.myDBSetting);
            // The finally block turns checking back on even if FixBrokenGLDTL throws; the
            // exception still propagates and the success message is skipped.
            fiscalYear.DisableTransactionDateChecking();
            try
            {
                deletedRowCount = FixBrokenGLDTL();
            }
            finally
            {
                fiscalYear.EnableTransactionDateChecking();
            }

            // The figure is the number of distinct source type and key pairs found, not the number
            // of gldtl rows removed.
            AppMessage.ShowMessage(Localizer.GetString(FixBrokenGLLinkFormStringId.ShowMessage_SuccessFixBrokenGLDetails, deletedRowCount.ToString()));
        }

        private void SetRecordCount(int count)
        {
            this.progressBarControl1.Properties.Maximum = count;
            this.progressBarControl1.Position = 0;
            this.lblRecordCount.Text = count.ToString();
            System.Windows.Forms.Application.DoEvents();
        }

        private void UpdateProgress(string action, int pos)
        {
            this.lblAction.Text = action;
            this.progressBarControl1.Position = pos;
            System.Windows.Forms.Application.DoEvents();
        }

        private int FixBrokenGLDTL()
        {
            // Each OR clause pairs source type codes with their document table and keeps rows
            // whose sourcekey is not a dockey there. OR and PV both look in CB, and RS/RT/RU and
            // PS/PT/PU share the AR and AP deposit tables. Types not named are never selected.
            // DISTINCT collapses the many detail lines of one document into one pair, so each
            // document is removed once.
            string sql =
@"select distinct sourcetype, sourcekey from gldtl
where (sourcetype = 'CT' and sourcekey not in (select dockey from arapcontra)) OR 
      (sourcetype = 'JE' and sourcekey not in (select dockey from JE)) OR 
      (sourcetype IN ('OR', 'PV') and sourcekey not in (select dockey from CB)) OR 
      (sourcetype = 'RI' and sourcekey not in (select dockey from ARInvoice)) OR 
      (sourcetype = 'RD' and sourcekey not in (select dockey from ARDN)) OR 
      (sourcetype = 'RC' and sourcekey not in (select dockey from ARCN)) OR 
      (sourcetype = 'RF' and sourcekey not in (select dockey from ARRefund)) OR 
      (sourcetype = 'RP' and sourcekey not in (select dockey from ARPayment)) OR 
      (sourcetype = 'PB' and sourcekey not in (select dockey from APInvoice)) OR 
      (sourcetype = 'PD' and sourcekey not in (select dockey from APDN)) OR 
      (sourcetype = 'PC' and sourcekey not in (select dockey from APCN)) OR 
      (sourcetype = 'PF' and sourcekey not in (select dockey from APRefund)) OR 
      (sourcetype = 'PP' and sourcekey not in (select dockey from APPayment)) OR 
      (sourcetype IN ('RS', 'RT', 'RU') and sourcekey not in (select dockey from ARDeposit)) OR 
      (sourcetype IN ('PS', 'PT', 'PU') and sourcekey not in (select dockey from APDeposit)) 
order by sourcetype, sourcekey
";

            DataTable dt = this.myDBSetting.GetDataTable(sql, false);
            // With no orphans, no command is created and the progress bar is left as it was; 0 is
            // returned.
            if (dt.Rows.Count > 0)
            {
                CYDETOR.TelroNex.GL.GLTransCommand command = TelroNex.GL.GLTransCommand.Create(this.myDBSetting);

                this.SetRecordCount(dt.Rows.Count);

                // Counting from 1 makes the bar reach Maximum on the last row: for 3 pairs the
                // positions are 1, 2, 3 against a Maximum of 3.
                int i = 1;
                foreach (DataRow row in dt.Rows)
                {
                    // The query returns lowercase column names; DataTable name lookup falls back
                    // to a case-insensitive match, so these indexers still resolve.
                    string sourceType = row["SourceType"].ToString();
                    long sourceKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);

                    // The label is set before Remove runs, so if Remove throws it still shows the
                    // pair being processed.
                    this.UpdateProgress(Localizer.GetString(FixBrokenGLLinkFormStringId.DeleteBrokenGLDetails, TelroNex.Document.DocumentType.DocTypeToString(sourceType), sourceKey), i++);
                    command.Remove(sourceType, sourceKey);
                }
            }

            return dt.Rows.Count;
        }

    }
}
