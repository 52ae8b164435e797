/*
 * Shows a dialog that runs FixRevalue.FixData on a separate thread so the form stays responsive
 * while the fix runs. Clicking the button disables it, shows the label and sets the wait cursor.
 * The worker thread runs the fix and keeps any exception. It then restores the controls on the UI
 * thread and reports either the exception's message or a completion message.
 */
using System;

using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using System.Threading;

namespace CYDETOR.TelroNex.Fixes
{
    public class FormFixRevalue : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.Label label1;

        public FormFixRevalue(DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            simpleButton1.Enabled = false;
            label1.Visible = true;
            this.Cursor = Cursors.WaitCursor;

            // The thread is started and not waited on; the disabled button keeps a second run from
            // starting until the worker re-enables it.
            Thread workerThread = new Thread(StartFix);
            workerThread.Start();
        }

        private void StartFix()
        {
            // Any exception is held here instead of being rethrown, so the controls are restored
            // before a message is shown.
            Exception fixError = null;
            try
            {
                FixRevalue myFix = new FixRevalue();
                myFix.FixData(myDBSetting);
            }
            catch (Exception ex)
            {
                fixError = ex;
            }

            // This method runs on the worker thread, and the controls belong to the UI thread, so
            // they are reset through Invoke. A form closed meanwhile has nothing left to reset, so
            // the errors from its gone handle are ignored.
            try
            {
                if (!this.IsDisposed)
                {
                    this.Invoke(new MethodInvoker(
                        delegate
                        {
                            this.Cursor = Cursors.Default;
                            simpleButton1.Enabled = true;
                            label1.Visible = false;
                        }
                    ));
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            // The message is chosen after the controls are reset: the stored exception's text if
            // the fix failed, otherwise the localized finish message.
            if (fixError != null)
                AppMessage.ShowMessage(fixError.Message);
            else
                AppMessage.ShowMessage(Localizer.GetString(FixRevalueFormStringId.ShowMessage_FinishFix));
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixRevalue));
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();

            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton1.Appearance.Font")));
            this.simpleButton1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("simpleButton1.Appearance.GradientMode")));
            this.simpleButton1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Appearance.Image")));
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFixRevalue";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
