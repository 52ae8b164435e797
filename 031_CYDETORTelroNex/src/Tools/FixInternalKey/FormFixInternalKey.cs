/*
 * Hosts a dialog that runs the internal key check on the UI thread and shows its progress text. A
 * click disables the button, creates a FixInternalKey for the stored DBSetting, routes its
 * progress into the memo and runs CheckAndRebuild. Closing the form is refused until the run
 * finishes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Tools.FixInternalKey
{
    public class FormFixInternalKey : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;

        /// <summary>
        /// True only while a run is in progress; the FormClosing handler copies it into e.Cancel to
        /// refuse closing.
        /// </summary>
        private Boolean myIsFixing = false;

        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.SimpleButton sbtnFix;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;

        public FormFixInternalKey(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = TelroNex.Application.Icon;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Each click builds a fresh FixInternalKey, so only this form's handler is attached. Only
        /// ApplicationException is caught and shown. Any other exception still re-enables the
        /// button through finally and then leaves the handler.
        /// </summary>
        private void sbtnFix_Click(object sender, EventArgs e)
        {
            sbtnFix.Enabled = false;
            myIsFixing = true;

            try
            {
                FixInternalKey aInternalKeyFix = FixInternalKey.Create(myDBSetting);
                aInternalKeyFix.UpdateProgressEvent += new CYDETOR.TelroNex.Tools.FixInternalKey.FixInternalKey.UpdateProgressDelegate(UpdateProgress);
                aInternalKeyFix.CheckAndRebuild();
                CYDETOR.Application.AppMessage.ShowInformationMessage(this, Localizer.GetString(FixInternalKeyFormStringId.InfoMessage_SuccessFixInternalKey));
            }
            catch (ApplicationException aAppException)
            {
                AppMessage.ShowErrorMessage(this, aAppException.Message);
            }
            finally
            {
                myIsFixing = false;
                sbtnFix.Enabled = true;
            }

            return;
        }

        /// <summary>
        /// DoEvents lets the memo repaint during the run but also processes other input, which is
        /// why the button is disabled and closing is cancelled meanwhile. The memo is never
        /// cleared, so a second run appends to the text of the first.
        /// </summary>
        void UpdateProgress(string message)
        {
            memoEdit1.Text += message;
            System.Windows.Forms.Application.DoEvents();
        }

        private void FormFixInternalKey_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = myIsFixing;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixInternalKey));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.sbtnFix = new DevExpress.XtraEditors.SimpleButton();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // sbtnFix
            // 
            resources.ApplyResources(this.sbtnFix, "sbtnFix");
            this.sbtnFix.Name = "sbtnFix";
            this.sbtnFix.Click += new System.EventHandler(this.sbtnFix_Click);
            // 
            // memoEdit1
            // 
            resources.ApplyResources(this.memoEdit1, "memoEdit1");
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.AllowFocused = false;
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.UseOptimizedRendering = true;
            // 
            // FormFixInternalKey
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.sbtnFix);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFixInternalKey";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormFixInternalKey_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
