namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    partial class FormSetPassword
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetPassword));
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.txtOldPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtNewPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtConfirmPasswd = new DevExpress.XtraEditors.TextEdit();
            this.lblOldPasswd = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblUserID = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblPasswordStrength = new System.Windows.Forms.Label();
            this.lblErrPasswd = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPasswd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtOldPassword
            // 
            resources.ApplyResources(this.txtOldPassword, "txtOldPassword");
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.Properties.AccessibleDescription = resources.GetString("txtOldPassword.Properties.AccessibleDescription");
            this.txtOldPassword.Properties.AccessibleName = resources.GetString("txtOldPassword.Properties.AccessibleName");
            this.txtOldPassword.Properties.AutoHeight = ((bool)(resources.GetObject("txtOldPassword.Properties.AutoHeight")));
            this.txtOldPassword.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtOldPassword.Properties.Mask.AutoComplete")));
            this.txtOldPassword.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtOldPassword.Properties.Mask.BeepOnError")));
            this.txtOldPassword.Properties.Mask.EditMask = resources.GetString("txtOldPassword.Properties.Mask.EditMask");
            this.txtOldPassword.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtOldPassword.Properties.Mask.IgnoreMaskBlank")));
            this.txtOldPassword.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtOldPassword.Properties.Mask.MaskType")));
            this.txtOldPassword.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtOldPassword.Properties.Mask.PlaceHolder")));
            this.txtOldPassword.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtOldPassword.Properties.Mask.SaveLiteral")));
            this.txtOldPassword.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtOldPassword.Properties.Mask.ShowPlaceHolders")));
            this.txtOldPassword.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtOldPassword.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtOldPassword.Properties.MaxLength = 50;
            this.txtOldPassword.Properties.NullValuePrompt = resources.GetString("txtOldPassword.Properties.NullValuePrompt");
            this.txtOldPassword.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtOldPassword.Properties.NullValuePromptShowForEmptyValue")));
            this.txtOldPassword.Properties.PasswordChar = '*';
            // 
            // txtNewPassword
            // 
            resources.ApplyResources(this.txtNewPassword, "txtNewPassword");
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Properties.AccessibleDescription = resources.GetString("txtNewPassword.Properties.AccessibleDescription");
            this.txtNewPassword.Properties.AccessibleName = resources.GetString("txtNewPassword.Properties.AccessibleName");
            this.txtNewPassword.Properties.AutoHeight = ((bool)(resources.GetObject("txtNewPassword.Properties.AutoHeight")));
            this.txtNewPassword.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtNewPassword.Properties.Mask.AutoComplete")));
            this.txtNewPassword.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtNewPassword.Properties.Mask.BeepOnError")));
            this.txtNewPassword.Properties.Mask.EditMask = resources.GetString("txtNewPassword.Properties.Mask.EditMask");
            this.txtNewPassword.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtNewPassword.Properties.Mask.IgnoreMaskBlank")));
            this.txtNewPassword.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtNewPassword.Properties.Mask.MaskType")));
            this.txtNewPassword.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtNewPassword.Properties.Mask.PlaceHolder")));
            this.txtNewPassword.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtNewPassword.Properties.Mask.SaveLiteral")));
            this.txtNewPassword.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtNewPassword.Properties.Mask.ShowPlaceHolders")));
            this.txtNewPassword.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtNewPassword.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtNewPassword.Properties.MaxLength = 50;
            this.txtNewPassword.Properties.NullValuePrompt = resources.GetString("txtNewPassword.Properties.NullValuePrompt");
            this.txtNewPassword.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtNewPassword.Properties.NullValuePromptShowForEmptyValue")));
            this.txtNewPassword.Properties.PasswordChar = '*';
            this.txtNewPassword.EditValueChanged += new System.EventHandler(this.txtNewPassword_EditValueChanged);
            // 
            // txtConfirmPasswd
            // 
            resources.ApplyResources(this.txtConfirmPasswd, "txtConfirmPasswd");
            this.txtConfirmPasswd.Name = "txtConfirmPasswd";
            this.txtConfirmPasswd.Properties.AccessibleDescription = resources.GetString("txtConfirmPasswd.Properties.AccessibleDescription");
            this.txtConfirmPasswd.Properties.AccessibleName = resources.GetString("txtConfirmPasswd.Properties.AccessibleName");
            this.txtConfirmPasswd.Properties.AutoHeight = ((bool)(resources.GetObject("txtConfirmPasswd.Properties.AutoHeight")));
            this.txtConfirmPasswd.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtConfirmPasswd.Properties.Mask.AutoComplete")));
            this.txtConfirmPasswd.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtConfirmPasswd.Properties.Mask.BeepOnError")));
            this.txtConfirmPasswd.Properties.Mask.EditMask = resources.GetString("txtConfirmPasswd.Properties.Mask.EditMask");
            this.txtConfirmPasswd.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtConfirmPasswd.Properties.Mask.IgnoreMaskBlank")));
            this.txtConfirmPasswd.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtConfirmPasswd.Properties.Mask.MaskType")));
            this.txtConfirmPasswd.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtConfirmPasswd.Properties.Mask.PlaceHolder")));
            this.txtConfirmPasswd.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtConfirmPasswd.Properties.Mask.SaveLiteral")));
            this.txtConfirmPasswd.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtConfirmPasswd.Properties.Mask.ShowPlaceHolders")));
            this.txtConfirmPasswd.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtConfirmPasswd.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtConfirmPasswd.Properties.MaxLength = 50;
            this.txtConfirmPasswd.Properties.NullValuePrompt = resources.GetString("txtConfirmPasswd.Properties.NullValuePrompt");
            this.txtConfirmPasswd.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtConfirmPasswd.Properties.NullValuePromptShowForEmptyValue")));
            this.txtConfirmPasswd.Properties.PasswordChar = '*';
            this.txtConfirmPasswd.EditValueChanged += new System.EventHandler(this.txtConfirmPasswd_EditValueChanged);
            // 
            // lblOldPasswd
            // 
            resources.ApplyResources(this.lblOldPasswd, "lblOldPasswd");
            this.lblOldPasswd.Name = "lblOldPasswd";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblUserID
            // 
            resources.ApplyResources(this.lblUserID, "lblUserID");
            this.lblUserID.Name = "lblUserID";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblPasswordStrength);
            this.panelControl1.Controls.Add(this.lblErrPasswd);
            this.panelControl1.Controls.Add(this.lblUserID);
            this.panelControl1.Controls.Add(this.lblOldPasswd);
            this.panelControl1.Controls.Add(this.txtOldPassword);
            this.panelControl1.Controls.Add(this.txtNewPassword);
            this.panelControl1.Controls.Add(this.txtConfirmPasswd);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.btnSave);
            this.panelControl1.Name = "panelControl1";
            // 
            // lblPasswordStrength
            // 
            resources.ApplyResources(this.lblPasswordStrength, "lblPasswordStrength");
            this.lblPasswordStrength.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblPasswordStrength.Name = "lblPasswordStrength";
            // 
            // lblErrPasswd
            // 
            resources.ApplyResources(this.lblErrPasswd, "lblErrPasswd");
            this.lblErrPasswd.ForeColor = System.Drawing.Color.Red;
            this.lblErrPasswd.Name = "lblErrPasswd";
            // 
            // FormSetPassword
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetPassword";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormSetPassword_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtOldPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPasswd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.TextEdit txtConfirmPasswd;
        private DevExpress.XtraEditors.TextEdit txtNewPassword;
        private DevExpress.XtraEditors.TextEdit txtOldPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblErrPasswd;
        private System.Windows.Forms.Label lblOldPasswd;
        private System.Windows.Forms.Label lblPasswordStrength;
        private System.Windows.Forms.Label lblUserID;
    }
}
