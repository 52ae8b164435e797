namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    partial class FormAddBoolean
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddBoolean));
            this.lblMessage = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtAlways = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtValue = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtValue.Properties)).BeginInit();
            this.SuspendLayout();
            // lblMessage
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // panelControl1
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.chkedtAlways);
            this.panelControl1.Controls.Add(this.chkedtValue);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.lblMessage);
            this.panelControl1.Name = "panelControl1";
            // sbtnOK
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            // chkedtAlways
            resources.ApplyResources(this.chkedtAlways, "chkedtAlways");
            this.chkedtAlways.Name = "chkedtAlways";
            this.chkedtAlways.Properties.AccessibleDescription = resources.GetString("chkedtAlways.Properties.AccessibleDescription");
            this.chkedtAlways.Properties.AccessibleName = resources.GetString("chkedtAlways.Properties.AccessibleName");
            this.chkedtAlways.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtAlways.Properties.AutoHeight")));
            this.chkedtAlways.Properties.Caption = resources.GetString("chkedtAlways.Properties.Caption");
            // chkedtValue
            resources.ApplyResources(this.chkedtValue, "chkedtValue");
            this.chkedtValue.Name = "chkedtValue";
            this.chkedtValue.Properties.AccessibleDescription = resources.GetString("chkedtValue.Properties.AccessibleDescription");
            this.chkedtValue.Properties.AccessibleName = resources.GetString("chkedtValue.Properties.AccessibleName");
            this.chkedtValue.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtValue.Properties.AutoHeight")));
            this.chkedtValue.Properties.Caption = resources.GetString("chkedtValue.Properties.Caption");
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // FormAddBoolean
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddBoolean";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtValue.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.CheckEdit chkedtAlways;
        private DevExpress.XtraEditors.CheckEdit chkedtValue;
        private System.Windows.Forms.Label label1;

    }
}
