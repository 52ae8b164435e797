/*
 * Recomputes the TotalRevalueGainLoss column on eight AR and AP document tables from the GainLoss
 * rows recorded in FCRevalueDocument. The button handler lets only the ADMIN login run it. It
 * turns fiscal-year transaction date checking off for the duration, restores it in a finally
 * block, then shows a success message. SetRecordCount and UpdateProgress drive the progress bar
 * and labels and pump the message loop so the form repaints.
 */
using System;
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
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Fixes
{
    /// <summary>
    /// Summary description for FormFixFCRevalue.
    /// </summary>
    public class FormFixFCRevalue : XtraForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixFCRevalue));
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
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblAction);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.lblRecordCount);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.progressBarControl1);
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
            this.progressBarControl1.Properties.AccessibleDescription = resources.GetString("progressBarControl1.Properties.AccessibleDescription");
            this.progressBarControl1.Properties.AccessibleName = resources.GetString("progressBarControl1.Properties.AccessibleName");
            this.progressBarControl1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.Appearance.GradientMode")));
            this.progressBarControl1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.Appearance.Image")));
            this.progressBarControl1.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.GradientMode")));
            this.progressBarControl1.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.Image")));
            this.progressBarControl1.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceFocused.GradientMode")));
            this.progressBarControl1.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceFocused.Image")));
            this.progressBarControl1.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.GradientMode")));
            this.progressBarControl1.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.Image")));
            this.progressBarControl1.Properties.AutoHeight = ((bool)(resources.GetObject("progressBarControl1.Properties.AutoHeight")));
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormFixFCRevalue
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFixFCRevalue";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Looked up per database setting; supplies the LoginUserID checked by the button.
        /// </summary>
        protected Authentication.UserAuthentication myUserAuthentication;

        public FormFixFCRevalue(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent( this);

            this.myDBSetting = dbSetting;
            this.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            this.Icon = TelroNex.Application.Icon;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Case-insensitive, so any spelling of ADMIN passes; other logins see the error and
            // nothing is updated.
            if (string.Compare(this.myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FixFCRevalueFormStringId.ErrorMessage_AdminCanPerformThisFunc));
                return;
            }

            FiscalYear fiscalYear = FiscalYear.GetOrCreate(this.myDBSetting);
            // Checking is restored even if an UPDATE fails; the exception still escapes and the
            // success message is not shown.
            fiscalYear.DisableTransactionDateChecking();
            try
            {
                this.FixTotalRevalueGainLoss();
            }
            finally
            {
                fiscalYear.EnableTransactionDateChecking();
            }

            AppMessage.ShowMessage(Localizer.GetString(FixFCRevalueFormStringId.ShowMessage_SuccessFixForeignCurrency));
        }

        /// <summary>
        /// Sets the bar's range to count and rewinds it to 0; DoEvents lets the labels repaint
        /// while work runs on the UI thread.
        /// </summary>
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

        /// <summary>
        /// Each statement updates every row of its table with a correlated subquery. The subquery
        /// sums GainLoss over the FCRevalueDocument rows that have that table's doc type code and
        /// the same DocKey. For example, an ARInvoice with revalue rows of 12.50 and -2.50 gets
        /// 10.00. A document with no matching rows gets NULL, since SUM over no rows is NULL, not
        /// 0.
        /// </summary>
        private void FixTotalRevalueGainLoss()
        {
            // The doc type codes match those FormFixBrokenGLLink uses for the same tables: RI, RD,
            // RC, RP for AR and PB, PD, PC, PP for AP.
            myDBSetting.ExecuteNonQuery("UPDATE ARInvoice          SET TotalRevalueGainLoss=(SELECT SUM(B.GainLoss) FROM FCRevalueDocument B WHERE B.DocType='RI' AND B.DocKey=ARInvoice.DocKey)");
            myDBSetting.ExecuteNonQuery("UPDATE ARDN               SET ARDN.TotalRevalueGainLoss=(SELECT SUM(B.GainLoss) FROM FCRevalueDocument B WHERE B.DocType='RD' AND B.DocKey=ARDN.DocKey)");
            myDBSetting.ExecuteNonQuery("UPDATE ARCN               SET TotalRevalueGainLoss=(SELECT SUM(B.GainLoss) FROM FCRevalueDocument B WHERE B.DocType='RC' AND B.DocKey=ARCN.DocKey)");
            myDBSetting.ExecuteNonQuery("UPDATE ARPayment          SET TotalRevalueGainLoss=(SELECT SUM(B.GainLoss) FROM FCRevalueDocument B WHERE B.DocType='RP' AND B.DocKey=ARPayment.DocKey)");
            myDBSetting.ExecuteNonQuery("UPDATE APInvoice          SET TotalRevalueGainLoss=(SELECT SUM(B.GainLoss) FROM FCRevalueDocument B WHERE B.DocType='PB' AND B.DocKey=APInvoice.DocKey)");
            myDBSetting.ExecuteNonQuery("UPDATE APDN               SET TotalRevalueGainLoss=(SELECT SUM(B.GainLoss) FROM FCRevalueDocument B WHERE B.DocType='PD' AND B.DocKey=APDN.DocKey)");
            myDBSetting.ExecuteNonQuery("UPDATE APCN               SET TotalRevalueGainLoss=(SELECT SUM(B.GainLoss) FROM FCRevalueDocument B WHERE B.DocType='PC' AND B.DocKey=APCN.DocKey)");
            myDBSetting.ExecuteNonQuery("UPDATE APPayment          SET TotalRevalueGainLoss=(SELECT SUM(B.GainLoss) FROM FCRevalueDocument B WHERE B.DocType='PP' AND B.DocKey=APPayment.DocKey)");
        }

    }
}
