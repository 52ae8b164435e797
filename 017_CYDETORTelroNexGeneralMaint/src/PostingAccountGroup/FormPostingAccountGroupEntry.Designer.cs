namespace CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup
{
    partial class FormPostingAccountGroupEntry
    {
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.LookUpEdit luedtCashSalesCode;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseCode;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseDiscountCode;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseReturnCode;
        private DevExpress.XtraEditors.LookUpEdit luedtSalesCode;
        private DevExpress.XtraEditors.LookUpEdit luedtSalesDiscountCode;
        private DevExpress.XtraEditors.LookUpEdit luedtSalesReturnCode;
        private DevExpress.XtraEditors.PanelControl panButton;
        private DevExpress.XtraEditors.PanelControl panTop;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private DevExpress.XtraEditors.TextEdit edtDesc2;
        private DevExpress.XtraEditors.TextEdit edtDescription;
        private DevExpress.XtraEditors.TextEdit edtPostingAccountGroup;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCashSalesCode;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblItemGroup;
        private System.Windows.Forms.Label lblPurchaseCode;
        private System.Windows.Forms.Label lblPurchaseReturnCode;
        private System.Windows.Forms.Label lblSalesCode;
        private System.Windows.Forms.Label lblSalesDiscountCode;
        private System.Windows.Forms.Label lblSalesReturnCode;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPostingAccountGroupEntry));
            this.panTop = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.luedtPurchaseDiscountCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.luedtSalesDiscountCode = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtSalesReturnCode = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtCashSalesCode = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtSalesCode = new DevExpress.XtraEditors.LookUpEdit();
            this.edtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.edtPostingAccountGroup = new DevExpress.XtraEditors.TextEdit();
            this.lblPurchaseReturnCode = new System.Windows.Forms.Label();
            this.lblPurchaseCode = new System.Windows.Forms.Label();
            this.lblSalesDiscountCode = new System.Windows.Forms.Label();
            this.lblSalesReturnCode = new System.Windows.Forms.Label();
            this.lblCashSalesCode = new System.Windows.Forms.Label();
            this.lblSalesCode = new System.Windows.Forms.Label();
            this.luedtPurchaseCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblItemGroup = new System.Windows.Forms.Label();
            this.luedtPurchaseReturnCode = new DevExpress.XtraEditors.LookUpEdit();
            this.panButton = new DevExpress.XtraEditors.PanelControl();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseDiscountCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesDiscountCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesReturnCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCashSalesCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPostingAccountGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseReturnCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).BeginInit();
            this.panButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panTop.Appearance.BackColor")));
            this.panTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panTop.Appearance.GradientMode")));
            this.panTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panTop.Appearance.Image")));
            this.panTop.Appearance.Options.UseBackColor = true;
            this.panTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panTop.Controls.Add(this.xtraTabControl1);
            this.panTop.Controls.Add(this.luedtPurchaseDiscountCode);
            this.panTop.Controls.Add(this.label1);
            this.panTop.Controls.Add(this.luedtSalesDiscountCode);
            this.panTop.Controls.Add(this.luedtSalesReturnCode);
            this.panTop.Controls.Add(this.luedtCashSalesCode);
            this.panTop.Controls.Add(this.luedtSalesCode);
            this.panTop.Controls.Add(this.edtDesc2);
            this.panTop.Controls.Add(this.edtDescription);
            this.panTop.Controls.Add(this.edtPostingAccountGroup);
            this.panTop.Controls.Add(this.lblPurchaseReturnCode);
            this.panTop.Controls.Add(this.lblPurchaseCode);
            this.panTop.Controls.Add(this.lblSalesDiscountCode);
            this.panTop.Controls.Add(this.lblSalesReturnCode);
            this.panTop.Controls.Add(this.lblCashSalesCode);
            this.panTop.Controls.Add(this.lblSalesCode);
            this.panTop.Controls.Add(this.luedtPurchaseCode);
            this.panTop.Controls.Add(this.lblDescription);
            this.panTop.Controls.Add(this.lblItemGroup);
            this.panTop.Controls.Add(this.luedtPurchaseReturnCode);
            this.panTop.Name = "panTop";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // luedtPurchaseDiscountCode
            // 
            resources.ApplyResources(this.luedtPurchaseDiscountCode, "luedtPurchaseDiscountCode");
            this.luedtPurchaseDiscountCode.Name = "luedtPurchaseDiscountCode";
            this.luedtPurchaseDiscountCode.Properties.AccessibleDescription = resources.GetString("luedtPurchaseDiscountCode.Properties.AccessibleDescription");
            this.luedtPurchaseDiscountCode.Properties.AccessibleName = resources.GetString("luedtPurchaseDiscountCode.Properties.AccessibleName");
            this.luedtPurchaseDiscountCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtPurchaseDiscountCode.Properties.AutoHeight")));
            this.luedtPurchaseDiscountCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseDiscountCode.Properties.Buttons"))))});
            this.luedtPurchaseDiscountCode.Properties.NullValuePrompt = resources.GetString("luedtPurchaseDiscountCode.Properties.NullValuePrompt");
            this.luedtPurchaseDiscountCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtPurchaseDiscountCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // luedtSalesDiscountCode
            // 
            resources.ApplyResources(this.luedtSalesDiscountCode, "luedtSalesDiscountCode");
            this.luedtSalesDiscountCode.Name = "luedtSalesDiscountCode";
            this.luedtSalesDiscountCode.Properties.AccessibleDescription = resources.GetString("luedtSalesDiscountCode.Properties.AccessibleDescription");
            this.luedtSalesDiscountCode.Properties.AccessibleName = resources.GetString("luedtSalesDiscountCode.Properties.AccessibleName");
            this.luedtSalesDiscountCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtSalesDiscountCode.Properties.AutoHeight")));
            this.luedtSalesDiscountCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSalesDiscountCode.Properties.Buttons"))))});
            this.luedtSalesDiscountCode.Properties.NullValuePrompt = resources.GetString("luedtSalesDiscountCode.Properties.NullValuePrompt");
            this.luedtSalesDiscountCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtSalesDiscountCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luedtSalesReturnCode
            // 
            resources.ApplyResources(this.luedtSalesReturnCode, "luedtSalesReturnCode");
            this.luedtSalesReturnCode.Name = "luedtSalesReturnCode";
            this.luedtSalesReturnCode.Properties.AccessibleDescription = resources.GetString("luedtSalesReturnCode.Properties.AccessibleDescription");
            this.luedtSalesReturnCode.Properties.AccessibleName = resources.GetString("luedtSalesReturnCode.Properties.AccessibleName");
            this.luedtSalesReturnCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtSalesReturnCode.Properties.AutoHeight")));
            this.luedtSalesReturnCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSalesReturnCode.Properties.Buttons"))))});
            this.luedtSalesReturnCode.Properties.NullValuePrompt = resources.GetString("luedtSalesReturnCode.Properties.NullValuePrompt");
            this.luedtSalesReturnCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtSalesReturnCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luedtCashSalesCode
            // 
            resources.ApplyResources(this.luedtCashSalesCode, "luedtCashSalesCode");
            this.luedtCashSalesCode.Name = "luedtCashSalesCode";
            this.luedtCashSalesCode.Properties.AccessibleDescription = resources.GetString("luedtCashSalesCode.Properties.AccessibleDescription");
            this.luedtCashSalesCode.Properties.AccessibleName = resources.GetString("luedtCashSalesCode.Properties.AccessibleName");
            this.luedtCashSalesCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtCashSalesCode.Properties.AutoHeight")));
            this.luedtCashSalesCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtCashSalesCode.Properties.Buttons"))))});
            this.luedtCashSalesCode.Properties.NullValuePrompt = resources.GetString("luedtCashSalesCode.Properties.NullValuePrompt");
            this.luedtCashSalesCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtCashSalesCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luedtSalesCode
            // 
            resources.ApplyResources(this.luedtSalesCode, "luedtSalesCode");
            this.luedtSalesCode.Name = "luedtSalesCode";
            this.luedtSalesCode.Properties.AccessibleDescription = resources.GetString("luedtSalesCode.Properties.AccessibleDescription");
            this.luedtSalesCode.Properties.AccessibleName = resources.GetString("luedtSalesCode.Properties.AccessibleName");
            this.luedtSalesCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtSalesCode.Properties.AutoHeight")));
            this.luedtSalesCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSalesCode.Properties.Buttons"))))});
            this.luedtSalesCode.Properties.NullValuePrompt = resources.GetString("luedtSalesCode.Properties.NullValuePrompt");
            this.luedtSalesCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtSalesCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // edtDesc2
            // 
            resources.ApplyResources(this.edtDesc2, "edtDesc2");
            this.edtDesc2.Name = "edtDesc2";
            this.edtDesc2.Properties.AccessibleDescription = resources.GetString("edtDesc2.Properties.AccessibleDescription");
            this.edtDesc2.Properties.AccessibleName = resources.GetString("edtDesc2.Properties.AccessibleName");
            this.edtDesc2.Properties.AutoHeight = ((bool)(resources.GetObject("edtDesc2.Properties.AutoHeight")));
            this.edtDesc2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDesc2.Properties.Mask.AutoComplete")));
            this.edtDesc2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDesc2.Properties.Mask.BeepOnError")));
            this.edtDesc2.Properties.Mask.EditMask = resources.GetString("edtDesc2.Properties.Mask.EditMask");
            this.edtDesc2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDesc2.Properties.Mask.IgnoreMaskBlank")));
            this.edtDesc2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDesc2.Properties.Mask.MaskType")));
            this.edtDesc2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDesc2.Properties.Mask.PlaceHolder")));
            this.edtDesc2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDesc2.Properties.Mask.SaveLiteral")));
            this.edtDesc2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDesc2.Properties.Mask.ShowPlaceHolders")));
            this.edtDesc2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDesc2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtDesc2.Properties.MaxLength = 40;
            this.edtDesc2.Properties.NullValuePrompt = resources.GetString("edtDesc2.Properties.NullValuePrompt");
            this.edtDesc2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDesc2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // edtDescription
            // 
            resources.ApplyResources(this.edtDescription, "edtDescription");
            this.edtDescription.Name = "edtDescription";
            this.edtDescription.Properties.AccessibleDescription = resources.GetString("edtDescription.Properties.AccessibleDescription");
            this.edtDescription.Properties.AccessibleName = resources.GetString("edtDescription.Properties.AccessibleName");
            this.edtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("edtDescription.Properties.AutoHeight")));
            this.edtDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDescription.Properties.Mask.AutoComplete")));
            this.edtDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDescription.Properties.Mask.BeepOnError")));
            this.edtDescription.Properties.Mask.EditMask = resources.GetString("edtDescription.Properties.Mask.EditMask");
            this.edtDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDescription.Properties.Mask.IgnoreMaskBlank")));
            this.edtDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDescription.Properties.Mask.MaskType")));
            this.edtDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDescription.Properties.Mask.PlaceHolder")));
            this.edtDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDescription.Properties.Mask.SaveLiteral")));
            this.edtDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDescription.Properties.Mask.ShowPlaceHolders")));
            this.edtDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDescription.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtDescription.Properties.MaxLength = 40;
            this.edtDescription.Properties.NullValuePrompt = resources.GetString("edtDescription.Properties.NullValuePrompt");
            this.edtDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDescription.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // edtPostingAccountGroup
            // 
            resources.ApplyResources(this.edtPostingAccountGroup, "edtPostingAccountGroup");
            this.edtPostingAccountGroup.Name = "edtPostingAccountGroup";
            this.edtPostingAccountGroup.Properties.AccessibleDescription = resources.GetString("edtPostingAccountGroup.Properties.AccessibleDescription");
            this.edtPostingAccountGroup.Properties.AccessibleName = resources.GetString("edtPostingAccountGroup.Properties.AccessibleName");
            this.edtPostingAccountGroup.Properties.AutoHeight = ((bool)(resources.GetObject("edtPostingAccountGroup.Properties.AutoHeight")));
            this.edtPostingAccountGroup.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtPostingAccountGroup.Properties.Mask.AutoComplete")));
            this.edtPostingAccountGroup.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtPostingAccountGroup.Properties.Mask.BeepOnError")));
            this.edtPostingAccountGroup.Properties.Mask.EditMask = resources.GetString("edtPostingAccountGroup.Properties.Mask.EditMask");
            this.edtPostingAccountGroup.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtPostingAccountGroup.Properties.Mask.IgnoreMaskBlank")));
            this.edtPostingAccountGroup.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtPostingAccountGroup.Properties.Mask.MaskType")));
            this.edtPostingAccountGroup.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtPostingAccountGroup.Properties.Mask.PlaceHolder")));
            this.edtPostingAccountGroup.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtPostingAccountGroup.Properties.Mask.SaveLiteral")));
            this.edtPostingAccountGroup.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtPostingAccountGroup.Properties.Mask.ShowPlaceHolders")));
            this.edtPostingAccountGroup.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtPostingAccountGroup.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtPostingAccountGroup.Properties.MaxLength = 8;
            this.edtPostingAccountGroup.Properties.NullValuePrompt = resources.GetString("edtPostingAccountGroup.Properties.NullValuePrompt");
            this.edtPostingAccountGroup.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtPostingAccountGroup.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblPurchaseReturnCode
            // 
            resources.ApplyResources(this.lblPurchaseReturnCode, "lblPurchaseReturnCode");
            this.lblPurchaseReturnCode.Name = "lblPurchaseReturnCode";
            // 
            // lblPurchaseCode
            // 
            resources.ApplyResources(this.lblPurchaseCode, "lblPurchaseCode");
            this.lblPurchaseCode.Name = "lblPurchaseCode";
            // 
            // lblSalesDiscountCode
            // 
            resources.ApplyResources(this.lblSalesDiscountCode, "lblSalesDiscountCode");
            this.lblSalesDiscountCode.Name = "lblSalesDiscountCode";
            // 
            // lblSalesReturnCode
            // 
            resources.ApplyResources(this.lblSalesReturnCode, "lblSalesReturnCode");
            this.lblSalesReturnCode.Name = "lblSalesReturnCode";
            // 
            // lblCashSalesCode
            // 
            resources.ApplyResources(this.lblCashSalesCode, "lblCashSalesCode");
            this.lblCashSalesCode.Name = "lblCashSalesCode";
            // 
            // lblSalesCode
            // 
            resources.ApplyResources(this.lblSalesCode, "lblSalesCode");
            this.lblSalesCode.Name = "lblSalesCode";
            // 
            // luedtPurchaseCode
            // 
            resources.ApplyResources(this.luedtPurchaseCode, "luedtPurchaseCode");
            this.luedtPurchaseCode.Name = "luedtPurchaseCode";
            this.luedtPurchaseCode.Properties.AccessibleDescription = resources.GetString("luedtPurchaseCode.Properties.AccessibleDescription");
            this.luedtPurchaseCode.Properties.AccessibleName = resources.GetString("luedtPurchaseCode.Properties.AccessibleName");
            this.luedtPurchaseCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtPurchaseCode.Properties.AutoHeight")));
            this.luedtPurchaseCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseCode.Properties.Buttons"))))});
            this.luedtPurchaseCode.Properties.NullValuePrompt = resources.GetString("luedtPurchaseCode.Properties.NullValuePrompt");
            this.luedtPurchaseCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtPurchaseCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblItemGroup
            // 
            resources.ApplyResources(this.lblItemGroup, "lblItemGroup");
            this.lblItemGroup.Name = "lblItemGroup";
            // 
            // luedtPurchaseReturnCode
            // 
            resources.ApplyResources(this.luedtPurchaseReturnCode, "luedtPurchaseReturnCode");
            this.luedtPurchaseReturnCode.Name = "luedtPurchaseReturnCode";
            this.luedtPurchaseReturnCode.Properties.AccessibleDescription = resources.GetString("luedtPurchaseReturnCode.Properties.AccessibleDescription");
            this.luedtPurchaseReturnCode.Properties.AccessibleName = resources.GetString("luedtPurchaseReturnCode.Properties.AccessibleName");
            this.luedtPurchaseReturnCode.Properties.AutoHeight = ((bool)(resources.GetObject("luedtPurchaseReturnCode.Properties.AutoHeight")));
            this.luedtPurchaseReturnCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseReturnCode.Properties.Buttons"))))});
            this.luedtPurchaseReturnCode.Properties.NullValuePrompt = resources.GetString("luedtPurchaseReturnCode.Properties.NullValuePrompt");
            this.luedtPurchaseReturnCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtPurchaseReturnCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // panButton
            // 
            resources.ApplyResources(this.panButton, "panButton");
            this.panButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panButton.Controls.Add(this.sBtnCancel);
            this.panButton.Controls.Add(this.sBtnOK);
            this.panButton.Name = "panButton";
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Posting_Account_Group_Maintena.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormPostingAccountGroupEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnCancel;
            this.Controls.Add(this.panButton);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPostingAccountGroupEntry";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormBPAccEntry_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseDiscountCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesDiscountCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesReturnCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCashSalesCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSalesCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPostingAccountGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseReturnCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).EndInit();
            this.panButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
