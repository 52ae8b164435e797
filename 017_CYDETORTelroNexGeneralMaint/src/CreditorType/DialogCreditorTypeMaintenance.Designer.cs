namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
    partial class DialogCreditorTypeMaintenance
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit chkEdtIsActive;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit txtedtCreditorType;
        private DevExpress.XtraEditors.TextEdit txtedtDesc;
        private DevExpress.XtraEditors.TextEdit txtedtDesc2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private System.Windows.Forms.Label lblCreditorType;
        private System.Windows.Forms.Label lblDesc;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogCreditorTypeMaintenance));
            this.txtedtCreditorType = new DevExpress.XtraEditors.TextEdit();
            this.lblCreditorType = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtedtDesc = new DevExpress.XtraEditors.TextEdit();
            this.chkEdtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.txtedtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCreditorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtedtCreditorType
            // 
            resources.ApplyResources(this.txtedtCreditorType, "txtedtCreditorType");
            this.txtedtCreditorType.Name = "txtedtCreditorType";
            this.txtedtCreditorType.Properties.AccessibleDescription = resources.GetString("txtedtCreditorType.Properties.AccessibleDescription");
            this.txtedtCreditorType.Properties.AccessibleName = resources.GetString("txtedtCreditorType.Properties.AccessibleName");
            this.txtedtCreditorType.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtCreditorType.Properties.AutoHeight")));
            this.txtedtCreditorType.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtCreditorType.Properties.Mask.AutoComplete")));
            this.txtedtCreditorType.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtCreditorType.Properties.Mask.BeepOnError")));
            this.txtedtCreditorType.Properties.Mask.EditMask = resources.GetString("txtedtCreditorType.Properties.Mask.EditMask");
            this.txtedtCreditorType.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtCreditorType.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtCreditorType.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtCreditorType.Properties.Mask.MaskType")));
            this.txtedtCreditorType.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtCreditorType.Properties.Mask.PlaceHolder")));
            this.txtedtCreditorType.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtCreditorType.Properties.Mask.SaveLiteral")));
            this.txtedtCreditorType.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtCreditorType.Properties.Mask.ShowPlaceHolders")));
            this.txtedtCreditorType.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtCreditorType.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtCreditorType.Properties.MaxLength = 20;
            this.txtedtCreditorType.Properties.NullValuePrompt = resources.GetString("txtedtCreditorType.Properties.NullValuePrompt");
            this.txtedtCreditorType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtCreditorType.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblCreditorType
            // 
            resources.ApplyResources(this.lblCreditorType, "lblCreditorType");
            this.lblCreditorType.Name = "lblCreditorType";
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
            this.chkEdtIsActive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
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
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.btnOk_Click_1);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.txtedtDesc2);
            this.panelControl1.Controls.Add(this.txtedtCreditorType);
            this.panelControl1.Controls.Add(this.lblCreditorType);
            this.panelControl1.Controls.Add(this.lblDesc);
            this.panelControl1.Controls.Add(this.txtedtDesc);
            this.panelControl1.Controls.Add(this.chkEdtIsActive);
            this.panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // DialogCreditorTypeMaintenance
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
            this.Name = "DialogCreditorTypeMaintenance";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCreditorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
