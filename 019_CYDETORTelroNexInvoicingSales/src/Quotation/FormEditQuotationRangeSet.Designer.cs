namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation {
  partial class FormEditQuotationRangeSet {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.TextEdit edtShippingInfo;
    private DevExpress.XtraEditors.CheckEdit ckEdtShipVia;
    private DevExpress.XtraEditors.LookUpEdit lkEdtShipVia;
    private System.Windows.Forms.Label label2;
    private DevExpress.XtraEditors.CheckEdit ckEdtShippingInfo;
    private DevExpress.XtraEditors.CheckEdit ckEdtRef;
    private DevExpress.XtraEditors.TextEdit edtRef;
    private DevExpress.XtraEditors.CheckEdit ckEdtRefDocNo;
    private DevExpress.XtraEditors.TextEdit edtRefDocNo;
    private DevExpress.XtraEditors.CheckEdit ckEdtRemark1;
    private DevExpress.XtraEditors.TextEdit edtRemark1;
    private DevExpress.XtraEditors.CheckEdit ckEdtRemark2;
    private DevExpress.XtraEditors.TextEdit edtRemark2;
    private DevExpress.XtraEditors.CheckEdit ckEdtRemark3;
    private DevExpress.XtraEditors.TextEdit edtRemark3;
    private DevExpress.XtraEditors.CheckEdit ckEdtRemark4;
    private DevExpress.XtraEditors.TextEdit edtRemark4;
    private DevExpress.XtraEditors.SimpleButton sbtnOK;
    private DevExpress.XtraEditors.SimpleButton sbtnCancel;
    private System.Windows.Forms.Label lblAffectedRows;
    private DevExpress.XtraEditors.CheckEdit ckEdtCC;
    private DevExpress.XtraEditors.TextEdit edtCC;
    private DevExpress.XtraEditors.CheckEdit ckEdtYourRef;
    private DevExpress.XtraEditors.TextEdit edtYourRef;
    private DevExpress.XtraEditors.CheckEdit ckEdtDeliveryTerm;
    private DevExpress.XtraEditors.TextEdit edtDeliveryTerm;
    private DevExpress.XtraEditors.CheckEdit ckEdtPaymentTerm;
    private DevExpress.XtraEditors.TextEdit edtPaymentTerm;
    private DevExpress.XtraEditors.CheckEdit ckEdtValidity;
    private DevExpress.XtraEditors.TextEdit edtValidity;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditQuotationRangeSet));
      this.edtShippingInfo = new DevExpress.XtraEditors.TextEdit();
      this.ckEdtShipVia = new DevExpress.XtraEditors.CheckEdit();
      this.lkEdtShipVia = new DevExpress.XtraEditors.LookUpEdit();
      this.label2 = new System.Windows.Forms.Label();
      this.ckEdtShippingInfo = new DevExpress.XtraEditors.CheckEdit();
      this.ckEdtRef = new DevExpress.XtraEditors.CheckEdit();
      this.edtRef = new DevExpress.XtraEditors.TextEdit();
      this.ckEdtRefDocNo = new DevExpress.XtraEditors.CheckEdit();
      this.edtRefDocNo = new DevExpress.XtraEditors.TextEdit();
      this.ckEdtRemark1 = new DevExpress.XtraEditors.CheckEdit();
      this.edtRemark1 = new DevExpress.XtraEditors.TextEdit();
      this.ckEdtRemark2 = new DevExpress.XtraEditors.CheckEdit();
      this.edtRemark2 = new DevExpress.XtraEditors.TextEdit();
      this.ckEdtRemark3 = new DevExpress.XtraEditors.CheckEdit();
      this.edtRemark3 = new DevExpress.XtraEditors.TextEdit();
      this.ckEdtRemark4 = new DevExpress.XtraEditors.CheckEdit();
      this.edtRemark4 = new DevExpress.XtraEditors.TextEdit();
      this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
      this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.lblAffectedRows = new System.Windows.Forms.Label();
      this.ckEdtCC = new DevExpress.XtraEditors.CheckEdit();
      this.edtCC = new DevExpress.XtraEditors.TextEdit();
      this.ckEdtYourRef = new DevExpress.XtraEditors.CheckEdit();
      this.edtYourRef = new DevExpress.XtraEditors.TextEdit();
      this.ckEdtDeliveryTerm = new DevExpress.XtraEditors.CheckEdit();
      this.edtDeliveryTerm = new DevExpress.XtraEditors.TextEdit();
      this.ckEdtPaymentTerm = new DevExpress.XtraEditors.CheckEdit();
      this.edtPaymentTerm = new DevExpress.XtraEditors.TextEdit();
      this.ckEdtValidity = new DevExpress.XtraEditors.CheckEdit();
      this.edtValidity = new DevExpress.XtraEditors.TextEdit();
      ((System.ComponentModel.ISupportInitialize)(this.edtShippingInfo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtShipVia.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkEdtShipVia.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtShippingInfo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRef.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRef.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRefDocNo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRefDocNo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRemark1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRemark2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRemark3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark4.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRemark4.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtCC.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtCC.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtYourRef.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtYourRef.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtDeliveryTerm.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtDeliveryTerm.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtPaymentTerm.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtPaymentTerm.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtValidity.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtValidity.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // edtShippingInfo
      // 
      resources.ApplyResources(this.edtShippingInfo, "edtShippingInfo");
      this.edtShippingInfo.Name = "edtShippingInfo";
      this.edtShippingInfo.Properties.AccessibleDescription = resources.GetString("edtShippingInfo.Properties.AccessibleDescription");
      this.edtShippingInfo.Properties.AccessibleName = resources.GetString("edtShippingInfo.Properties.AccessibleName");
      this.edtShippingInfo.Properties.AutoHeight = ((bool)(resources.GetObject("edtShippingInfo.Properties.AutoHeight")));
      this.edtShippingInfo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtShippingInfo.Properties.Mask.AutoComplete")));
      this.edtShippingInfo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtShippingInfo.Properties.Mask.BeepOnError")));
      this.edtShippingInfo.Properties.Mask.EditMask = resources.GetString("edtShippingInfo.Properties.Mask.EditMask");
      this.edtShippingInfo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtShippingInfo.Properties.Mask.IgnoreMaskBlank")));
      this.edtShippingInfo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtShippingInfo.Properties.Mask.MaskType")));
      this.edtShippingInfo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtShippingInfo.Properties.Mask.PlaceHolder")));
      this.edtShippingInfo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtShippingInfo.Properties.Mask.SaveLiteral")));
      this.edtShippingInfo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtShippingInfo.Properties.Mask.ShowPlaceHolders")));
      this.edtShippingInfo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtShippingInfo.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtShippingInfo.Properties.NullValuePrompt = resources.GetString("edtShippingInfo.Properties.NullValuePrompt");
      this.edtShippingInfo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtShippingInfo.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // ckEdtShipVia
      // 
      resources.ApplyResources(this.ckEdtShipVia, "ckEdtShipVia");
      this.ckEdtShipVia.Name = "ckEdtShipVia";
      this.ckEdtShipVia.Properties.AccessibleDescription = resources.GetString("ckEdtShipVia.Properties.AccessibleDescription");
      this.ckEdtShipVia.Properties.AccessibleName = resources.GetString("ckEdtShipVia.Properties.AccessibleName");
      this.ckEdtShipVia.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShipVia.Properties.Appearance.BackColor")));
      this.ckEdtShipVia.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtShipVia.Properties.Appearance.GradientMode")));
      this.ckEdtShipVia.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtShipVia.Properties.Appearance.Image")));
      this.ckEdtShipVia.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtShipVia.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtShipVia.Properties.AutoHeight")));
      this.ckEdtShipVia.Properties.Caption = resources.GetString("ckEdtShipVia.Properties.Caption");
      this.ckEdtShipVia.Properties.DisplayValueChecked = resources.GetString("ckEdtShipVia.Properties.DisplayValueChecked");
      this.ckEdtShipVia.Properties.DisplayValueGrayed = resources.GetString("ckEdtShipVia.Properties.DisplayValueGrayed");
      this.ckEdtShipVia.Properties.DisplayValueUnchecked = resources.GetString("ckEdtShipVia.Properties.DisplayValueUnchecked");
      // 
      // lkEdtShipVia
      // 
      resources.ApplyResources(this.lkEdtShipVia, "lkEdtShipVia");
      this.lkEdtShipVia.Name = "lkEdtShipVia";
      this.lkEdtShipVia.Properties.AccessibleDescription = resources.GetString("lkEdtShipVia.Properties.AccessibleDescription");
      this.lkEdtShipVia.Properties.AccessibleName = resources.GetString("lkEdtShipVia.Properties.AccessibleName");
      this.lkEdtShipVia.Properties.AutoHeight = ((bool)(resources.GetObject("lkEdtShipVia.Properties.AutoHeight")));
      this.lkEdtShipVia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtShipVia.Properties.Buttons"))))});
      this.lkEdtShipVia.Properties.NullValuePrompt = resources.GetString("lkEdtShipVia.Properties.NullValuePrompt");
      this.lkEdtShipVia.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lkEdtShipVia.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // ckEdtShippingInfo
      // 
      resources.ApplyResources(this.ckEdtShippingInfo, "ckEdtShippingInfo");
      this.ckEdtShippingInfo.Name = "ckEdtShippingInfo";
      this.ckEdtShippingInfo.Properties.AccessibleDescription = resources.GetString("ckEdtShippingInfo.Properties.AccessibleDescription");
      this.ckEdtShippingInfo.Properties.AccessibleName = resources.GetString("ckEdtShippingInfo.Properties.AccessibleName");
      this.ckEdtShippingInfo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShippingInfo.Properties.Appearance.BackColor")));
      this.ckEdtShippingInfo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtShippingInfo.Properties.Appearance.GradientMode")));
      this.ckEdtShippingInfo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtShippingInfo.Properties.Appearance.Image")));
      this.ckEdtShippingInfo.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtShippingInfo.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtShippingInfo.Properties.AutoHeight")));
      this.ckEdtShippingInfo.Properties.Caption = resources.GetString("ckEdtShippingInfo.Properties.Caption");
      this.ckEdtShippingInfo.Properties.DisplayValueChecked = resources.GetString("ckEdtShippingInfo.Properties.DisplayValueChecked");
      this.ckEdtShippingInfo.Properties.DisplayValueGrayed = resources.GetString("ckEdtShippingInfo.Properties.DisplayValueGrayed");
      this.ckEdtShippingInfo.Properties.DisplayValueUnchecked = resources.GetString("ckEdtShippingInfo.Properties.DisplayValueUnchecked");
      // 
      // ckEdtRef
      // 
      resources.ApplyResources(this.ckEdtRef, "ckEdtRef");
      this.ckEdtRef.Name = "ckEdtRef";
      this.ckEdtRef.Properties.AccessibleDescription = resources.GetString("ckEdtRef.Properties.AccessibleDescription");
      this.ckEdtRef.Properties.AccessibleName = resources.GetString("ckEdtRef.Properties.AccessibleName");
      this.ckEdtRef.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRef.Properties.Appearance.BackColor")));
      this.ckEdtRef.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRef.Properties.Appearance.GradientMode")));
      this.ckEdtRef.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRef.Properties.Appearance.Image")));
      this.ckEdtRef.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtRef.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRef.Properties.AutoHeight")));
      this.ckEdtRef.Properties.Caption = resources.GetString("ckEdtRef.Properties.Caption");
      this.ckEdtRef.Properties.DisplayValueChecked = resources.GetString("ckEdtRef.Properties.DisplayValueChecked");
      this.ckEdtRef.Properties.DisplayValueGrayed = resources.GetString("ckEdtRef.Properties.DisplayValueGrayed");
      this.ckEdtRef.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRef.Properties.DisplayValueUnchecked");
      // 
      // edtRef
      // 
      resources.ApplyResources(this.edtRef, "edtRef");
      this.edtRef.Name = "edtRef";
      this.edtRef.Properties.AccessibleDescription = resources.GetString("edtRef.Properties.AccessibleDescription");
      this.edtRef.Properties.AccessibleName = resources.GetString("edtRef.Properties.AccessibleName");
      this.edtRef.Properties.AutoHeight = ((bool)(resources.GetObject("edtRef.Properties.AutoHeight")));
      this.edtRef.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRef.Properties.Mask.AutoComplete")));
      this.edtRef.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRef.Properties.Mask.BeepOnError")));
      this.edtRef.Properties.Mask.EditMask = resources.GetString("edtRef.Properties.Mask.EditMask");
      this.edtRef.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRef.Properties.Mask.IgnoreMaskBlank")));
      this.edtRef.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRef.Properties.Mask.MaskType")));
      this.edtRef.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRef.Properties.Mask.PlaceHolder")));
      this.edtRef.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRef.Properties.Mask.SaveLiteral")));
      this.edtRef.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRef.Properties.Mask.ShowPlaceHolders")));
      this.edtRef.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRef.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtRef.Properties.NullValuePrompt = resources.GetString("edtRef.Properties.NullValuePrompt");
      this.edtRef.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRef.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // ckEdtRefDocNo
      // 
      resources.ApplyResources(this.ckEdtRefDocNo, "ckEdtRefDocNo");
      this.ckEdtRefDocNo.Name = "ckEdtRefDocNo";
      this.ckEdtRefDocNo.Properties.AccessibleDescription = resources.GetString("ckEdtRefDocNo.Properties.AccessibleDescription");
      this.ckEdtRefDocNo.Properties.AccessibleName = resources.GetString("ckEdtRefDocNo.Properties.AccessibleName");
      this.ckEdtRefDocNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRefDocNo.Properties.Appearance.BackColor")));
      this.ckEdtRefDocNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRefDocNo.Properties.Appearance.GradientMode")));
      this.ckEdtRefDocNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRefDocNo.Properties.Appearance.Image")));
      this.ckEdtRefDocNo.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtRefDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRefDocNo.Properties.AutoHeight")));
      this.ckEdtRefDocNo.Properties.Caption = resources.GetString("ckEdtRefDocNo.Properties.Caption");
      this.ckEdtRefDocNo.Properties.DisplayValueChecked = resources.GetString("ckEdtRefDocNo.Properties.DisplayValueChecked");
      this.ckEdtRefDocNo.Properties.DisplayValueGrayed = resources.GetString("ckEdtRefDocNo.Properties.DisplayValueGrayed");
      this.ckEdtRefDocNo.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRefDocNo.Properties.DisplayValueUnchecked");
      // 
      // edtRefDocNo
      // 
      resources.ApplyResources(this.edtRefDocNo, "edtRefDocNo");
      this.edtRefDocNo.Name = "edtRefDocNo";
      this.edtRefDocNo.Properties.AccessibleDescription = resources.GetString("edtRefDocNo.Properties.AccessibleDescription");
      this.edtRefDocNo.Properties.AccessibleName = resources.GetString("edtRefDocNo.Properties.AccessibleName");
      this.edtRefDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("edtRefDocNo.Properties.AutoHeight")));
      this.edtRefDocNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRefDocNo.Properties.Mask.AutoComplete")));
      this.edtRefDocNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.BeepOnError")));
      this.edtRefDocNo.Properties.Mask.EditMask = resources.GetString("edtRefDocNo.Properties.Mask.EditMask");
      this.edtRefDocNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.IgnoreMaskBlank")));
      this.edtRefDocNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRefDocNo.Properties.Mask.MaskType")));
      this.edtRefDocNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRefDocNo.Properties.Mask.PlaceHolder")));
      this.edtRefDocNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.SaveLiteral")));
      this.edtRefDocNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.ShowPlaceHolders")));
      this.edtRefDocNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRefDocNo.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtRefDocNo.Properties.NullValuePrompt = resources.GetString("edtRefDocNo.Properties.NullValuePrompt");
      this.edtRefDocNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRefDocNo.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // ckEdtRemark1
      // 
      resources.ApplyResources(this.ckEdtRemark1, "ckEdtRemark1");
      this.ckEdtRemark1.Name = "ckEdtRemark1";
      this.ckEdtRemark1.Properties.AccessibleDescription = resources.GetString("ckEdtRemark1.Properties.AccessibleDescription");
      this.ckEdtRemark1.Properties.AccessibleName = resources.GetString("ckEdtRemark1.Properties.AccessibleName");
      this.ckEdtRemark1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark1.Properties.Appearance.BackColor")));
      this.ckEdtRemark1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark1.Properties.Appearance.GradientMode")));
      this.ckEdtRemark1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark1.Properties.Appearance.Image")));
      this.ckEdtRemark1.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtRemark1.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark1.Properties.AutoHeight")));
      this.ckEdtRemark1.Properties.Caption = resources.GetString("ckEdtRemark1.Properties.Caption");
      this.ckEdtRemark1.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark1.Properties.DisplayValueChecked");
      this.ckEdtRemark1.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark1.Properties.DisplayValueGrayed");
      this.ckEdtRemark1.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark1.Properties.DisplayValueUnchecked");
      // 
      // edtRemark1
      // 
      resources.ApplyResources(this.edtRemark1, "edtRemark1");
      this.edtRemark1.Name = "edtRemark1";
      this.edtRemark1.Properties.AccessibleDescription = resources.GetString("edtRemark1.Properties.AccessibleDescription");
      this.edtRemark1.Properties.AccessibleName = resources.GetString("edtRemark1.Properties.AccessibleName");
      this.edtRemark1.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark1.Properties.AutoHeight")));
      this.edtRemark1.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark1.Properties.Mask.AutoComplete")));
      this.edtRemark1.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.BeepOnError")));
      this.edtRemark1.Properties.Mask.EditMask = resources.GetString("edtRemark1.Properties.Mask.EditMask");
      this.edtRemark1.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.IgnoreMaskBlank")));
      this.edtRemark1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark1.Properties.Mask.MaskType")));
      this.edtRemark1.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark1.Properties.Mask.PlaceHolder")));
      this.edtRemark1.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.SaveLiteral")));
      this.edtRemark1.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.ShowPlaceHolders")));
      this.edtRemark1.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark1.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtRemark1.Properties.NullValuePrompt = resources.GetString("edtRemark1.Properties.NullValuePrompt");
      this.edtRemark1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark1.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // ckEdtRemark2
      // 
      resources.ApplyResources(this.ckEdtRemark2, "ckEdtRemark2");
      this.ckEdtRemark2.Name = "ckEdtRemark2";
      this.ckEdtRemark2.Properties.AccessibleDescription = resources.GetString("ckEdtRemark2.Properties.AccessibleDescription");
      this.ckEdtRemark2.Properties.AccessibleName = resources.GetString("ckEdtRemark2.Properties.AccessibleName");
      this.ckEdtRemark2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark2.Properties.Appearance.BackColor")));
      this.ckEdtRemark2.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark2.Properties.Appearance.GradientMode")));
      this.ckEdtRemark2.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark2.Properties.Appearance.Image")));
      this.ckEdtRemark2.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtRemark2.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark2.Properties.AutoHeight")));
      this.ckEdtRemark2.Properties.Caption = resources.GetString("ckEdtRemark2.Properties.Caption");
      this.ckEdtRemark2.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark2.Properties.DisplayValueChecked");
      this.ckEdtRemark2.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark2.Properties.DisplayValueGrayed");
      this.ckEdtRemark2.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark2.Properties.DisplayValueUnchecked");
      // 
      // edtRemark2
      // 
      resources.ApplyResources(this.edtRemark2, "edtRemark2");
      this.edtRemark2.Name = "edtRemark2";
      this.edtRemark2.Properties.AccessibleDescription = resources.GetString("edtRemark2.Properties.AccessibleDescription");
      this.edtRemark2.Properties.AccessibleName = resources.GetString("edtRemark2.Properties.AccessibleName");
      this.edtRemark2.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark2.Properties.AutoHeight")));
      this.edtRemark2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark2.Properties.Mask.AutoComplete")));
      this.edtRemark2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.BeepOnError")));
      this.edtRemark2.Properties.Mask.EditMask = resources.GetString("edtRemark2.Properties.Mask.EditMask");
      this.edtRemark2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.IgnoreMaskBlank")));
      this.edtRemark2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark2.Properties.Mask.MaskType")));
      this.edtRemark2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark2.Properties.Mask.PlaceHolder")));
      this.edtRemark2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.SaveLiteral")));
      this.edtRemark2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.ShowPlaceHolders")));
      this.edtRemark2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark2.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtRemark2.Properties.NullValuePrompt = resources.GetString("edtRemark2.Properties.NullValuePrompt");
      this.edtRemark2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark2.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // ckEdtRemark3
      // 
      resources.ApplyResources(this.ckEdtRemark3, "ckEdtRemark3");
      this.ckEdtRemark3.Name = "ckEdtRemark3";
      this.ckEdtRemark3.Properties.AccessibleDescription = resources.GetString("ckEdtRemark3.Properties.AccessibleDescription");
      this.ckEdtRemark3.Properties.AccessibleName = resources.GetString("ckEdtRemark3.Properties.AccessibleName");
      this.ckEdtRemark3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark3.Properties.Appearance.BackColor")));
      this.ckEdtRemark3.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark3.Properties.Appearance.GradientMode")));
      this.ckEdtRemark3.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark3.Properties.Appearance.Image")));
      this.ckEdtRemark3.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtRemark3.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark3.Properties.AutoHeight")));
      this.ckEdtRemark3.Properties.Caption = resources.GetString("ckEdtRemark3.Properties.Caption");
      this.ckEdtRemark3.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark3.Properties.DisplayValueChecked");
      this.ckEdtRemark3.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark3.Properties.DisplayValueGrayed");
      this.ckEdtRemark3.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark3.Properties.DisplayValueUnchecked");
      // 
      // edtRemark3
      // 
      resources.ApplyResources(this.edtRemark3, "edtRemark3");
      this.edtRemark3.Name = "edtRemark3";
      this.edtRemark3.Properties.AccessibleDescription = resources.GetString("edtRemark3.Properties.AccessibleDescription");
      this.edtRemark3.Properties.AccessibleName = resources.GetString("edtRemark3.Properties.AccessibleName");
      this.edtRemark3.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark3.Properties.AutoHeight")));
      this.edtRemark3.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark3.Properties.Mask.AutoComplete")));
      this.edtRemark3.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.BeepOnError")));
      this.edtRemark3.Properties.Mask.EditMask = resources.GetString("edtRemark3.Properties.Mask.EditMask");
      this.edtRemark3.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.IgnoreMaskBlank")));
      this.edtRemark3.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark3.Properties.Mask.MaskType")));
      this.edtRemark3.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark3.Properties.Mask.PlaceHolder")));
      this.edtRemark3.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.SaveLiteral")));
      this.edtRemark3.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.ShowPlaceHolders")));
      this.edtRemark3.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark3.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtRemark3.Properties.NullValuePrompt = resources.GetString("edtRemark3.Properties.NullValuePrompt");
      this.edtRemark3.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark3.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // ckEdtRemark4
      // 
      resources.ApplyResources(this.ckEdtRemark4, "ckEdtRemark4");
      this.ckEdtRemark4.Name = "ckEdtRemark4";
      this.ckEdtRemark4.Properties.AccessibleDescription = resources.GetString("ckEdtRemark4.Properties.AccessibleDescription");
      this.ckEdtRemark4.Properties.AccessibleName = resources.GetString("ckEdtRemark4.Properties.AccessibleName");
      this.ckEdtRemark4.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtRemark4.Properties.Appearance.BackColor")));
      this.ckEdtRemark4.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtRemark4.Properties.Appearance.GradientMode")));
      this.ckEdtRemark4.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtRemark4.Properties.Appearance.Image")));
      this.ckEdtRemark4.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtRemark4.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRemark4.Properties.AutoHeight")));
      this.ckEdtRemark4.Properties.Caption = resources.GetString("ckEdtRemark4.Properties.Caption");
      this.ckEdtRemark4.Properties.DisplayValueChecked = resources.GetString("ckEdtRemark4.Properties.DisplayValueChecked");
      this.ckEdtRemark4.Properties.DisplayValueGrayed = resources.GetString("ckEdtRemark4.Properties.DisplayValueGrayed");
      this.ckEdtRemark4.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRemark4.Properties.DisplayValueUnchecked");
      // 
      // edtRemark4
      // 
      resources.ApplyResources(this.edtRemark4, "edtRemark4");
      this.edtRemark4.Name = "edtRemark4";
      this.edtRemark4.Properties.AccessibleDescription = resources.GetString("edtRemark4.Properties.AccessibleDescription");
      this.edtRemark4.Properties.AccessibleName = resources.GetString("edtRemark4.Properties.AccessibleName");
      this.edtRemark4.Properties.AutoHeight = ((bool)(resources.GetObject("edtRemark4.Properties.AutoHeight")));
      this.edtRemark4.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtRemark4.Properties.Mask.AutoComplete")));
      this.edtRemark4.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.BeepOnError")));
      this.edtRemark4.Properties.Mask.EditMask = resources.GetString("edtRemark4.Properties.Mask.EditMask");
      this.edtRemark4.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.IgnoreMaskBlank")));
      this.edtRemark4.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRemark4.Properties.Mask.MaskType")));
      this.edtRemark4.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtRemark4.Properties.Mask.PlaceHolder")));
      this.edtRemark4.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.SaveLiteral")));
      this.edtRemark4.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.ShowPlaceHolders")));
      this.edtRemark4.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtRemark4.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtRemark4.Properties.NullValuePrompt = resources.GetString("edtRemark4.Properties.NullValuePrompt");
      this.edtRemark4.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtRemark4.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // sbtnOK
      // 
      resources.ApplyResources(this.sbtnOK, "sbtnOK");
      this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.sbtnOK.Name = "sbtnOK";
      // 
      // sbtnCancel
      // 
      resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
      this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.sbtnCancel.Name = "sbtnCancel";
      // 
      // lblAffectedRows
      // 
      resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
      this.lblAffectedRows.Name = "lblAffectedRows";
      // 
      // ckEdtCC
      // 
      resources.ApplyResources(this.ckEdtCC, "ckEdtCC");
      this.ckEdtCC.Name = "ckEdtCC";
      this.ckEdtCC.Properties.AccessibleDescription = resources.GetString("ckEdtCC.Properties.AccessibleDescription");
      this.ckEdtCC.Properties.AccessibleName = resources.GetString("ckEdtCC.Properties.AccessibleName");
      this.ckEdtCC.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtCC.Properties.Appearance.BackColor")));
      this.ckEdtCC.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtCC.Properties.Appearance.GradientMode")));
      this.ckEdtCC.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtCC.Properties.Appearance.Image")));
      this.ckEdtCC.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtCC.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtCC.Properties.AutoHeight")));
      this.ckEdtCC.Properties.Caption = resources.GetString("ckEdtCC.Properties.Caption");
      this.ckEdtCC.Properties.DisplayValueChecked = resources.GetString("ckEdtCC.Properties.DisplayValueChecked");
      this.ckEdtCC.Properties.DisplayValueGrayed = resources.GetString("ckEdtCC.Properties.DisplayValueGrayed");
      this.ckEdtCC.Properties.DisplayValueUnchecked = resources.GetString("ckEdtCC.Properties.DisplayValueUnchecked");
      // 
      // edtCC
      // 
      resources.ApplyResources(this.edtCC, "edtCC");
      this.edtCC.Name = "edtCC";
      this.edtCC.Properties.AccessibleDescription = resources.GetString("edtCC.Properties.AccessibleDescription");
      this.edtCC.Properties.AccessibleName = resources.GetString("edtCC.Properties.AccessibleName");
      this.edtCC.Properties.AutoHeight = ((bool)(resources.GetObject("edtCC.Properties.AutoHeight")));
      this.edtCC.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtCC.Properties.Mask.AutoComplete")));
      this.edtCC.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtCC.Properties.Mask.BeepOnError")));
      this.edtCC.Properties.Mask.EditMask = resources.GetString("edtCC.Properties.Mask.EditMask");
      this.edtCC.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtCC.Properties.Mask.IgnoreMaskBlank")));
      this.edtCC.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtCC.Properties.Mask.MaskType")));
      this.edtCC.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtCC.Properties.Mask.PlaceHolder")));
      this.edtCC.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtCC.Properties.Mask.SaveLiteral")));
      this.edtCC.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtCC.Properties.Mask.ShowPlaceHolders")));
      this.edtCC.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtCC.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtCC.Properties.NullValuePrompt = resources.GetString("edtCC.Properties.NullValuePrompt");
      this.edtCC.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtCC.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // ckEdtYourRef
      // 
      resources.ApplyResources(this.ckEdtYourRef, "ckEdtYourRef");
      this.ckEdtYourRef.Name = "ckEdtYourRef";
      this.ckEdtYourRef.Properties.AccessibleDescription = resources.GetString("ckEdtYourRef.Properties.AccessibleDescription");
      this.ckEdtYourRef.Properties.AccessibleName = resources.GetString("ckEdtYourRef.Properties.AccessibleName");
      this.ckEdtYourRef.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtYourRef.Properties.Appearance.BackColor")));
      this.ckEdtYourRef.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtYourRef.Properties.Appearance.GradientMode")));
      this.ckEdtYourRef.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtYourRef.Properties.Appearance.Image")));
      this.ckEdtYourRef.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtYourRef.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtYourRef.Properties.AutoHeight")));
      this.ckEdtYourRef.Properties.Caption = resources.GetString("ckEdtYourRef.Properties.Caption");
      this.ckEdtYourRef.Properties.DisplayValueChecked = resources.GetString("ckEdtYourRef.Properties.DisplayValueChecked");
      this.ckEdtYourRef.Properties.DisplayValueGrayed = resources.GetString("ckEdtYourRef.Properties.DisplayValueGrayed");
      this.ckEdtYourRef.Properties.DisplayValueUnchecked = resources.GetString("ckEdtYourRef.Properties.DisplayValueUnchecked");
      // 
      // edtYourRef
      // 
      resources.ApplyResources(this.edtYourRef, "edtYourRef");
      this.edtYourRef.Name = "edtYourRef";
      this.edtYourRef.Properties.AccessibleDescription = resources.GetString("edtYourRef.Properties.AccessibleDescription");
      this.edtYourRef.Properties.AccessibleName = resources.GetString("edtYourRef.Properties.AccessibleName");
      this.edtYourRef.Properties.AutoHeight = ((bool)(resources.GetObject("edtYourRef.Properties.AutoHeight")));
      this.edtYourRef.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtYourRef.Properties.Mask.AutoComplete")));
      this.edtYourRef.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtYourRef.Properties.Mask.BeepOnError")));
      this.edtYourRef.Properties.Mask.EditMask = resources.GetString("edtYourRef.Properties.Mask.EditMask");
      this.edtYourRef.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtYourRef.Properties.Mask.IgnoreMaskBlank")));
      this.edtYourRef.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtYourRef.Properties.Mask.MaskType")));
      this.edtYourRef.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtYourRef.Properties.Mask.PlaceHolder")));
      this.edtYourRef.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtYourRef.Properties.Mask.SaveLiteral")));
      this.edtYourRef.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtYourRef.Properties.Mask.ShowPlaceHolders")));
      this.edtYourRef.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtYourRef.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtYourRef.Properties.NullValuePrompt = resources.GetString("edtYourRef.Properties.NullValuePrompt");
      this.edtYourRef.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtYourRef.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // ckEdtDeliveryTerm
      // 
      resources.ApplyResources(this.ckEdtDeliveryTerm, "ckEdtDeliveryTerm");
      this.ckEdtDeliveryTerm.Name = "ckEdtDeliveryTerm";
      this.ckEdtDeliveryTerm.Properties.AccessibleDescription = resources.GetString("ckEdtDeliveryTerm.Properties.AccessibleDescription");
      this.ckEdtDeliveryTerm.Properties.AccessibleName = resources.GetString("ckEdtDeliveryTerm.Properties.AccessibleName");
      this.ckEdtDeliveryTerm.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtDeliveryTerm.Properties.Appearance.BackColor")));
      this.ckEdtDeliveryTerm.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtDeliveryTerm.Properties.Appearance.GradientMode")));
      this.ckEdtDeliveryTerm.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtDeliveryTerm.Properties.Appearance.Image")));
      this.ckEdtDeliveryTerm.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtDeliveryTerm.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtDeliveryTerm.Properties.AutoHeight")));
      this.ckEdtDeliveryTerm.Properties.Caption = resources.GetString("ckEdtDeliveryTerm.Properties.Caption");
      this.ckEdtDeliveryTerm.Properties.DisplayValueChecked = resources.GetString("ckEdtDeliveryTerm.Properties.DisplayValueChecked");
      this.ckEdtDeliveryTerm.Properties.DisplayValueGrayed = resources.GetString("ckEdtDeliveryTerm.Properties.DisplayValueGrayed");
      this.ckEdtDeliveryTerm.Properties.DisplayValueUnchecked = resources.GetString("ckEdtDeliveryTerm.Properties.DisplayValueUnchecked");
      // 
      // edtDeliveryTerm
      // 
      resources.ApplyResources(this.edtDeliveryTerm, "edtDeliveryTerm");
      this.edtDeliveryTerm.Name = "edtDeliveryTerm";
      this.edtDeliveryTerm.Properties.AccessibleDescription = resources.GetString("edtDeliveryTerm.Properties.AccessibleDescription");
      this.edtDeliveryTerm.Properties.AccessibleName = resources.GetString("edtDeliveryTerm.Properties.AccessibleName");
      this.edtDeliveryTerm.Properties.AutoHeight = ((bool)(resources.GetObject("edtDeliveryTerm.Properties.AutoHeight")));
      this.edtDeliveryTerm.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDeliveryTerm.Properties.Mask.AutoComplete")));
      this.edtDeliveryTerm.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDeliveryTerm.Properties.Mask.BeepOnError")));
      this.edtDeliveryTerm.Properties.Mask.EditMask = resources.GetString("edtDeliveryTerm.Properties.Mask.EditMask");
      this.edtDeliveryTerm.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDeliveryTerm.Properties.Mask.IgnoreMaskBlank")));
      this.edtDeliveryTerm.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDeliveryTerm.Properties.Mask.MaskType")));
      this.edtDeliveryTerm.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDeliveryTerm.Properties.Mask.PlaceHolder")));
      this.edtDeliveryTerm.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDeliveryTerm.Properties.Mask.SaveLiteral")));
      this.edtDeliveryTerm.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDeliveryTerm.Properties.Mask.ShowPlaceHolders")));
      this.edtDeliveryTerm.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDeliveryTerm.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtDeliveryTerm.Properties.NullValuePrompt = resources.GetString("edtDeliveryTerm.Properties.NullValuePrompt");
      this.edtDeliveryTerm.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDeliveryTerm.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // ckEdtPaymentTerm
      // 
      resources.ApplyResources(this.ckEdtPaymentTerm, "ckEdtPaymentTerm");
      this.ckEdtPaymentTerm.Name = "ckEdtPaymentTerm";
      this.ckEdtPaymentTerm.Properties.AccessibleDescription = resources.GetString("ckEdtPaymentTerm.Properties.AccessibleDescription");
      this.ckEdtPaymentTerm.Properties.AccessibleName = resources.GetString("ckEdtPaymentTerm.Properties.AccessibleName");
      this.ckEdtPaymentTerm.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtPaymentTerm.Properties.Appearance.BackColor")));
      this.ckEdtPaymentTerm.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtPaymentTerm.Properties.Appearance.GradientMode")));
      this.ckEdtPaymentTerm.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtPaymentTerm.Properties.Appearance.Image")));
      this.ckEdtPaymentTerm.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtPaymentTerm.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtPaymentTerm.Properties.AutoHeight")));
      this.ckEdtPaymentTerm.Properties.Caption = resources.GetString("ckEdtPaymentTerm.Properties.Caption");
      this.ckEdtPaymentTerm.Properties.DisplayValueChecked = resources.GetString("ckEdtPaymentTerm.Properties.DisplayValueChecked");
      this.ckEdtPaymentTerm.Properties.DisplayValueGrayed = resources.GetString("ckEdtPaymentTerm.Properties.DisplayValueGrayed");
      this.ckEdtPaymentTerm.Properties.DisplayValueUnchecked = resources.GetString("ckEdtPaymentTerm.Properties.DisplayValueUnchecked");
      // 
      // edtPaymentTerm
      // 
      resources.ApplyResources(this.edtPaymentTerm, "edtPaymentTerm");
      this.edtPaymentTerm.Name = "edtPaymentTerm";
      this.edtPaymentTerm.Properties.AccessibleDescription = resources.GetString("edtPaymentTerm.Properties.AccessibleDescription");
      this.edtPaymentTerm.Properties.AccessibleName = resources.GetString("edtPaymentTerm.Properties.AccessibleName");
      this.edtPaymentTerm.Properties.AutoHeight = ((bool)(resources.GetObject("edtPaymentTerm.Properties.AutoHeight")));
      this.edtPaymentTerm.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtPaymentTerm.Properties.Mask.AutoComplete")));
      this.edtPaymentTerm.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtPaymentTerm.Properties.Mask.BeepOnError")));
      this.edtPaymentTerm.Properties.Mask.EditMask = resources.GetString("edtPaymentTerm.Properties.Mask.EditMask");
      this.edtPaymentTerm.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtPaymentTerm.Properties.Mask.IgnoreMaskBlank")));
      this.edtPaymentTerm.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtPaymentTerm.Properties.Mask.MaskType")));
      this.edtPaymentTerm.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtPaymentTerm.Properties.Mask.PlaceHolder")));
      this.edtPaymentTerm.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtPaymentTerm.Properties.Mask.SaveLiteral")));
      this.edtPaymentTerm.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtPaymentTerm.Properties.Mask.ShowPlaceHolders")));
      this.edtPaymentTerm.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtPaymentTerm.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtPaymentTerm.Properties.NullValuePrompt = resources.GetString("edtPaymentTerm.Properties.NullValuePrompt");
      this.edtPaymentTerm.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtPaymentTerm.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // ckEdtValidity
      // 
      resources.ApplyResources(this.ckEdtValidity, "ckEdtValidity");
      this.ckEdtValidity.Name = "ckEdtValidity";
      this.ckEdtValidity.Properties.AccessibleDescription = resources.GetString("ckEdtValidity.Properties.AccessibleDescription");
      this.ckEdtValidity.Properties.AccessibleName = resources.GetString("ckEdtValidity.Properties.AccessibleName");
      this.ckEdtValidity.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtValidity.Properties.Appearance.BackColor")));
      this.ckEdtValidity.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ckEdtValidity.Properties.Appearance.GradientMode")));
      this.ckEdtValidity.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ckEdtValidity.Properties.Appearance.Image")));
      this.ckEdtValidity.Properties.Appearance.Options.UseBackColor = true;
      this.ckEdtValidity.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtValidity.Properties.AutoHeight")));
      this.ckEdtValidity.Properties.Caption = resources.GetString("ckEdtValidity.Properties.Caption");
      this.ckEdtValidity.Properties.DisplayValueChecked = resources.GetString("ckEdtValidity.Properties.DisplayValueChecked");
      this.ckEdtValidity.Properties.DisplayValueGrayed = resources.GetString("ckEdtValidity.Properties.DisplayValueGrayed");
      this.ckEdtValidity.Properties.DisplayValueUnchecked = resources.GetString("ckEdtValidity.Properties.DisplayValueUnchecked");
      // 
      // edtValidity
      // 
      resources.ApplyResources(this.edtValidity, "edtValidity");
      this.edtValidity.Name = "edtValidity";
      this.edtValidity.Properties.AccessibleDescription = resources.GetString("edtValidity.Properties.AccessibleDescription");
      this.edtValidity.Properties.AccessibleName = resources.GetString("edtValidity.Properties.AccessibleName");
      this.edtValidity.Properties.AutoHeight = ((bool)(resources.GetObject("edtValidity.Properties.AutoHeight")));
      this.edtValidity.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtValidity.Properties.Mask.AutoComplete")));
      this.edtValidity.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtValidity.Properties.Mask.BeepOnError")));
      this.edtValidity.Properties.Mask.EditMask = resources.GetString("edtValidity.Properties.Mask.EditMask");
      this.edtValidity.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtValidity.Properties.Mask.IgnoreMaskBlank")));
      this.edtValidity.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtValidity.Properties.Mask.MaskType")));
      this.edtValidity.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtValidity.Properties.Mask.PlaceHolder")));
      this.edtValidity.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtValidity.Properties.Mask.SaveLiteral")));
      this.edtValidity.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtValidity.Properties.Mask.ShowPlaceHolders")));
      this.edtValidity.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtValidity.Properties.Mask.UseMaskAsDisplayFormat")));
      this.edtValidity.Properties.NullValuePrompt = resources.GetString("edtValidity.Properties.NullValuePrompt");
      this.edtValidity.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtValidity.Properties.NullValuePromptShowForEmptyValue")));
      // 
      // FormEditQuotationRangeSet
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.ckEdtCC);
      this.Controls.Add(this.edtCC);
      this.Controls.Add(this.ckEdtYourRef);
      this.Controls.Add(this.edtYourRef);
      this.Controls.Add(this.ckEdtDeliveryTerm);
      this.Controls.Add(this.edtDeliveryTerm);
      this.Controls.Add(this.ckEdtPaymentTerm);
      this.Controls.Add(this.edtPaymentTerm);
      this.Controls.Add(this.ckEdtValidity);
      this.Controls.Add(this.edtValidity);
      this.Controls.Add(this.lblAffectedRows);
      this.Controls.Add(this.sbtnOK);
      this.Controls.Add(this.sbtnCancel);
      this.Controls.Add(this.ckEdtRemark4);
      this.Controls.Add(this.edtRemark4);
      this.Controls.Add(this.ckEdtRemark3);
      this.Controls.Add(this.edtRemark3);
      this.Controls.Add(this.ckEdtRemark2);
      this.Controls.Add(this.edtRemark2);
      this.Controls.Add(this.ckEdtRemark1);
      this.Controls.Add(this.edtRemark1);
      this.Controls.Add(this.ckEdtRefDocNo);
      this.Controls.Add(this.edtRefDocNo);
      this.Controls.Add(this.ckEdtRef);
      this.Controls.Add(this.edtRef);
      this.Controls.Add(this.ckEdtShippingInfo);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.edtShippingInfo);
      this.Controls.Add(this.ckEdtShipVia);
      this.Controls.Add(this.lkEdtShipVia);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormEditQuotationRangeSet";
      this.Load += new System.EventHandler(this.FormEditInvoiceRangeSet_Load);
      ((System.ComponentModel.ISupportInitialize)(this.edtShippingInfo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtShipVia.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkEdtShipVia.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtShippingInfo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRef.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRef.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRefDocNo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRefDocNo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRemark1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRemark2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark3.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRemark3.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemark4.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtRemark4.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtCC.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtCC.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtYourRef.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtYourRef.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtDeliveryTerm.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtDeliveryTerm.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtPaymentTerm.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtPaymentTerm.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtValidity.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtValidity.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
