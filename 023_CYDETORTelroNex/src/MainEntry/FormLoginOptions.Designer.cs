namespace CYDETOR.TelroNex.MainEntry
{
    partial class FormLoginOptions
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoginOptions));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cbEdtUILanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.lblForgetADMINPassword = new DevExpress.XtraEditors.HyperLinkEdit();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ckEdtGroupByServerName = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtUILanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblForgetADMINPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtGroupByServerName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cbEdtUILanguage);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.lblForgetADMINPassword);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.comboBoxEdit1);
            this.panelControl1.Controls.Add(this.ckEdtGroupByServerName);
            this.panelControl1.Name = "panelControl1";
            // 
            // cbEdtUILanguage
            // 
            resources.ApplyResources(this.cbEdtUILanguage, "cbEdtUILanguage");
            this.cbEdtUILanguage.Name = "cbEdtUILanguage";
            this.cbEdtUILanguage.Properties.AccessibleDescription = resources.GetString("cbEdtUILanguage.Properties.AccessibleDescription");
            this.cbEdtUILanguage.Properties.AccessibleName = resources.GetString("cbEdtUILanguage.Properties.AccessibleName");
            this.cbEdtUILanguage.Properties.AutoHeight = ((bool)(resources.GetObject("cbEdtUILanguage.Properties.AutoHeight")));
            this.cbEdtUILanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtUILanguage.Properties.Buttons"))))});
            this.cbEdtUILanguage.Properties.NullValuePrompt = resources.GetString("cbEdtUILanguage.Properties.NullValuePrompt");
            this.cbEdtUILanguage.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEdtUILanguage.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEdtUILanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lblForgetADMINPassword
            // 
            resources.ApplyResources(this.lblForgetADMINPassword, "lblForgetADMINPassword");
            this.lblForgetADMINPassword.Name = "lblForgetADMINPassword";
            this.lblForgetADMINPassword.Properties.AccessibleDescription = resources.GetString("lblForgetADMINPassword.Properties.AccessibleDescription");
            this.lblForgetADMINPassword.Properties.AccessibleName = resources.GetString("lblForgetADMINPassword.Properties.AccessibleName");
            this.lblForgetADMINPassword.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblForgetADMINPassword.Properties.Appearance.BackColor")));
            this.lblForgetADMINPassword.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblForgetADMINPassword.Properties.Appearance.GradientMode")));
            this.lblForgetADMINPassword.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblForgetADMINPassword.Properties.Appearance.Image")));
            this.lblForgetADMINPassword.Properties.Appearance.Options.UseBackColor = true;
            this.lblForgetADMINPassword.Properties.AutoHeight = ((bool)(resources.GetObject("lblForgetADMINPassword.Properties.AutoHeight")));
            this.lblForgetADMINPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblForgetADMINPassword.Properties.Caption = resources.GetString("lblForgetADMINPassword.Properties.Caption");
            this.lblForgetADMINPassword.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            this.lblForgetADMINPassword.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblForgetADMINPassword.Properties.Mask.AutoComplete")));
            this.lblForgetADMINPassword.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblForgetADMINPassword.Properties.Mask.BeepOnError")));
            this.lblForgetADMINPassword.Properties.Mask.EditMask = resources.GetString("lblForgetADMINPassword.Properties.Mask.EditMask");
            this.lblForgetADMINPassword.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblForgetADMINPassword.Properties.Mask.IgnoreMaskBlank")));
            this.lblForgetADMINPassword.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblForgetADMINPassword.Properties.Mask.MaskType")));
            this.lblForgetADMINPassword.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblForgetADMINPassword.Properties.Mask.PlaceHolder")));
            this.lblForgetADMINPassword.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblForgetADMINPassword.Properties.Mask.SaveLiteral")));
            this.lblForgetADMINPassword.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblForgetADMINPassword.Properties.Mask.ShowPlaceHolders")));
            this.lblForgetADMINPassword.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblForgetADMINPassword.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblForgetADMINPassword.Properties.NullValuePrompt = resources.GetString("lblForgetADMINPassword.Properties.NullValuePrompt");
            this.lblForgetADMINPassword.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblForgetADMINPassword.Properties.NullValuePromptShowForEmptyValue")));
            this.lblForgetADMINPassword.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblForgetADMINPassword_OpenLink);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // comboBoxEdit1
            // 
            resources.ApplyResources(this.comboBoxEdit1, "comboBoxEdit1");
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.AccessibleDescription = resources.GetString("comboBoxEdit1.Properties.AccessibleDescription");
            this.comboBoxEdit1.Properties.AccessibleName = resources.GetString("comboBoxEdit1.Properties.AccessibleName");
            this.comboBoxEdit1.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit1.Properties.AutoHeight")));
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
            this.comboBoxEdit1.Properties.DropDownRows = 8;
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEdit1.Properties.Items"),
            resources.GetString("comboBoxEdit1.Properties.Items1"),
            resources.GetString("comboBoxEdit1.Properties.Items2"),
            resources.GetString("comboBoxEdit1.Properties.Items3"),
            resources.GetString("comboBoxEdit1.Properties.Items4"),
            resources.GetString("comboBoxEdit1.Properties.Items5"),
            resources.GetString("comboBoxEdit1.Properties.Items6"),
            resources.GetString("comboBoxEdit1.Properties.Items7")});
            this.comboBoxEdit1.Properties.NullValuePrompt = resources.GetString("comboBoxEdit1.Properties.NullValuePrompt");
            this.comboBoxEdit1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("comboBoxEdit1.Properties.NullValuePromptShowForEmptyValue")));
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ckEdtGroupByServerName
            // 
            resources.ApplyResources(this.ckEdtGroupByServerName, "ckEdtGroupByServerName");
            this.ckEdtGroupByServerName.Name = "ckEdtGroupByServerName";
            this.ckEdtGroupByServerName.Properties.AccessibleDescription = resources.GetString("ckEdtGroupByServerName.Properties.AccessibleDescription");
            this.ckEdtGroupByServerName.Properties.AccessibleName = resources.GetString("ckEdtGroupByServerName.Properties.AccessibleName");
            this.ckEdtGroupByServerName.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtGroupByServerName.Properties.AutoHeight")));
            this.ckEdtGroupByServerName.Properties.Caption = resources.GetString("ckEdtGroupByServerName.Properties.Caption");
            this.ckEdtGroupByServerName.Properties.DisplayValueChecked = resources.GetString("ckEdtGroupByServerName.Properties.DisplayValueChecked");
            this.ckEdtGroupByServerName.Properties.DisplayValueGrayed = resources.GetString("ckEdtGroupByServerName.Properties.DisplayValueGrayed");
            this.ckEdtGroupByServerName.Properties.DisplayValueUnchecked = resources.GetString("ckEdtGroupByServerName.Properties.DisplayValueUnchecked");
            // 
            // FormLoginOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLoginOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormLoginOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtUILanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblForgetADMINPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtGroupByServerName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

		private DevExpress.XtraEditors.CheckEdit ckEdtGroupByServerName;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtUILanguage;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.HyperLinkEdit lblForgetADMINPassword;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
    }
}
