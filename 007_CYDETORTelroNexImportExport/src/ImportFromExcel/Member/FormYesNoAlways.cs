/*
 * A modal question box with Yes and No buttons and an "always" check box. The constructor sets the
 * window caption and the message text. OK closes the box with Yes and Cancel closes it with No.
 * IsAlways reads the check box state.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ImportExport
{
	/// <summary>
	/// Summary description for FormYesNoAlways.
	/// </summary>
    public class FormYesNoAlways : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit chkedtAlways;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.Label lblMessage;

        #region Properties
        /// <summary>
        /// Converts the check box EditValue to a boolean, so it is read after the box closes.
        /// </summary>
        public bool IsAlways
        {
            get { return CYDETOR.Data.Convert.ToBoolean(chkedtAlways.EditValue); }
        }
        #endregion

        public FormYesNoAlways(string text, string caption)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Set after InitializeComponent so that the caller's texts replace the resource texts.
            this.Text = caption;
            lblMessage.Text = text;
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormYesNoAlways));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtAlways = new DevExpress.XtraEditors.CheckEdit();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.chkedtAlways);
            this.panelControl1.Controls.Add(this.lblMessage);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            // 
            // chkedtAlways
            // 
            resources.ApplyResources(this.chkedtAlways, "chkedtAlways");
            this.chkedtAlways.Name = "chkedtAlways";
            this.chkedtAlways.Properties.Caption = resources.GetString("chkedtAlways.Properties.Caption");
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // FormYesNoAlways
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormYesNoAlways";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
