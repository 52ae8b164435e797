namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    partial class FormSalesAgentEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesAgentEdit));
            this.txtedtAgent = new DevExpress.XtraEditors.TextEdit();
            this.lblAgent = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtedtDesc = new DevExpress.XtraEditors.TextEdit();
            this.chkEdtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.txtedtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.label7 = new System.Windows.Forms.Label();
            this.pictSignature = new DevExpress.XtraEditors.PictureEdit();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoad = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSignature.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtedtAgent
            // 
            resources.ApplyResources(this.txtedtAgent, "txtedtAgent");
            this.txtedtAgent.Name = "txtedtAgent";
            this.txtedtAgent.Properties.AccessibleDescription = resources.GetString("txtedtAgent.Properties.AccessibleDescription");
            this.txtedtAgent.Properties.AccessibleName = resources.GetString("txtedtAgent.Properties.AccessibleName");
            this.txtedtAgent.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtAgent.Properties.AutoHeight")));
            this.txtedtAgent.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtAgent.Properties.Mask.AutoComplete")));
            this.txtedtAgent.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtAgent.Properties.Mask.BeepOnError")));
            this.txtedtAgent.Properties.Mask.EditMask = resources.GetString("txtedtAgent.Properties.Mask.EditMask");
            this.txtedtAgent.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtAgent.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtAgent.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtAgent.Properties.Mask.MaskType")));
            this.txtedtAgent.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtAgent.Properties.Mask.PlaceHolder")));
            this.txtedtAgent.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtAgent.Properties.Mask.SaveLiteral")));
            this.txtedtAgent.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtAgent.Properties.Mask.ShowPlaceHolders")));
            this.txtedtAgent.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtAgent.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtAgent.Properties.MaxLength = 12;
            this.txtedtAgent.Properties.NullValuePrompt = resources.GetString("txtedtAgent.Properties.NullValuePrompt");
            this.txtedtAgent.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtAgent.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblAgent
            // 
            resources.ApplyResources(this.lblAgent, "lblAgent");
            this.lblAgent.Name = "lblAgent";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.Name = "lblDesc";
            // 
            // txtedtDesc
            // 
            resources.ApplyResources(this.txtedtDesc, "txtedtDesc");
            this.txtedtDesc.Name = "txtedtDesc";
            this.txtedtDesc.Properties.AccessibleDescription = resources.GetString("txtedtDesc.Properties.AccessibleDescription");
            this.txtedtDesc.Properties.AccessibleName = resources.GetString("txtedtDesc.Properties.AccessibleName");
            this.txtedtDesc.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDesc.Properties.AutoHeight")));
            this.txtedtDesc.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDesc.Properties.Mask.AutoComplete")));
            this.txtedtDesc.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.BeepOnError")));
            this.txtedtDesc.Properties.Mask.EditMask = resources.GetString("txtedtDesc.Properties.Mask.EditMask");
            this.txtedtDesc.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDesc.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDesc.Properties.Mask.MaskType")));
            this.txtedtDesc.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDesc.Properties.Mask.PlaceHolder")));
            this.txtedtDesc.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.SaveLiteral")));
            this.txtedtDesc.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDesc.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDesc.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDesc.Properties.MaxLength = 40;
            this.txtedtDesc.Properties.NullValuePrompt = resources.GetString("txtedtDesc.Properties.NullValuePrompt");
            this.txtedtDesc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDesc.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtIsActive
            // 
            resources.ApplyResources(this.chkEdtIsActive, "chkEdtIsActive");
            this.chkEdtIsActive.Name = "chkEdtIsActive";
            this.chkEdtIsActive.Properties.AccessibleDescription = resources.GetString("chkEdtIsActive.Properties.AccessibleDescription");
            this.chkEdtIsActive.Properties.AccessibleName = resources.GetString("chkEdtIsActive.Properties.AccessibleName");
            this.chkEdtIsActive.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtIsActive.Properties.AutoHeight")));
            this.chkEdtIsActive.Properties.Caption = resources.GetString("chkEdtIsActive.Properties.Caption");
            this.chkEdtIsActive.Properties.DisplayValueChecked = resources.GetString("chkEdtIsActive.Properties.DisplayValueChecked");
            this.chkEdtIsActive.Properties.DisplayValueGrayed = resources.GetString("chkEdtIsActive.Properties.DisplayValueGrayed");
            this.chkEdtIsActive.Properties.DisplayValueUnchecked = resources.GetString("chkEdtIsActive.Properties.DisplayValueUnchecked");
            this.chkEdtIsActive.Properties.ValueChecked = "T";
            this.chkEdtIsActive.Properties.ValueUnchecked = "F";
            // 
            // txtedtDesc2
            // 
            resources.ApplyResources(this.txtedtDesc2, "txtedtDesc2");
            this.txtedtDesc2.Name = "txtedtDesc2";
            this.txtedtDesc2.Properties.AccessibleDescription = resources.GetString("txtedtDesc2.Properties.AccessibleDescription");
            this.txtedtDesc2.Properties.AccessibleName = resources.GetString("txtedtDesc2.Properties.AccessibleName");
            this.txtedtDesc2.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDesc2.Properties.AutoHeight")));
            this.txtedtDesc2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDesc2.Properties.Mask.AutoComplete")));
            this.txtedtDesc2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.BeepOnError")));
            this.txtedtDesc2.Properties.Mask.EditMask = resources.GetString("txtedtDesc2.Properties.Mask.EditMask");
            this.txtedtDesc2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtDesc2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDesc2.Properties.Mask.MaskType")));
            this.txtedtDesc2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDesc2.Properties.Mask.PlaceHolder")));
            this.txtedtDesc2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.SaveLiteral")));
            this.txtedtDesc2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.ShowPlaceHolders")));
            this.txtedtDesc2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDesc2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtDesc2.Properties.MaxLength = 40;
            this.txtedtDesc2.Properties.NullValuePrompt = resources.GetString("txtedtDesc2.Properties.NullValuePrompt");
            this.txtedtDesc2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDesc2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.myCancelButton);
            this.panel1.Controls.Add(this.myOKButton);
            this.panel1.Name = "panel1";
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.btnOk_Click_1);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // pictSignature
            // 
            resources.ApplyResources(this.pictSignature, "pictSignature");
            this.pictSignature.Name = "pictSignature";
            this.pictSignature.Properties.AccessibleDescription = resources.GetString("pictSignature.Properties.AccessibleDescription");
            this.pictSignature.Properties.AccessibleName = resources.GetString("pictSignature.Properties.AccessibleName");
            this.pictSignature.Properties.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.ByteArray;
            this.pictSignature.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnLoad
            // 
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.chkEdtIsActive);
            this.panelControl1.Controls.Add(this.txtedtDesc2);
            this.panelControl1.Controls.Add(this.txtedtDesc);
            this.panelControl1.Controls.Add(this.lblAgent);
            this.panelControl1.Controls.Add(this.lblDesc);
            this.panelControl1.Controls.Add(this.txtedtAgent);
            this.panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.pictSignature);
            this.xtraTabPage1.Controls.Add(this.label7);
            this.xtraTabPage1.Controls.Add(this.btnLoad);
            this.xtraTabPage1.Controls.Add(this.btnClear);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // FormSalesAgentEdit
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSalesAgentEdit";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormSalesAgentEdit_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSalesAgentEdit_FormClosing);
            this.Load += new System.EventHandler(this.DialogSalesAgentMaintenance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictSignature.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.CheckEdit chkEdtIsActive;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PictureEdit pictSignature;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private DevExpress.XtraEditors.SimpleButton btnLoad;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit txtedtAgent;
        private DevExpress.XtraEditors.TextEdit txtedtDesc;
        private DevExpress.XtraEditors.TextEdit txtedtDesc2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label lblDesc;
    }
}
