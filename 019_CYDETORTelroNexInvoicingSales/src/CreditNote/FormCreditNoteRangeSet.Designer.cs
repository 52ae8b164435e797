using System;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Settings;
namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
	public partial class FormCreditNoteRangeSet : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreditNoteRangeSet));
			this.chkEdtLocation = new DevExpress.XtraEditors.CheckEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.chkEdtProjNo = new DevExpress.XtraEditors.CheckEdit();
			this.chkEdtDeptNo = new DevExpress.XtraEditors.CheckEdit();
			this.chkEdtQty = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_UnitPrice = new DevExpress.XtraEditors.CheckEdit();
			this.luLocation = new DevExpress.XtraEditors.LookUpEdit();
			this.luProjNo = new DevExpress.XtraEditors.LookUpEdit();
			this.luDeptNo = new DevExpress.XtraEditors.LookUpEdit();
			this.edtQty = new DevExpress.XtraEditors.TextEdit();
			this.edtUnitPrice = new DevExpress.XtraEditors.TextEdit();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.chkEdtItemCode = new DevExpress.XtraEditors.CheckEdit();
			this.luItemCode = new DevExpress.XtraEditors.LookUpEdit();
			this.chkEdtDescription = new DevExpress.XtraEditors.CheckEdit();
			this.edtDescription = new DevExpress.XtraEditors.TextEdit();
			this.lblAffectedRows = new System.Windows.Forms.Label();
			this.checkEdit_UOM = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_FOCQty = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_TaxType = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_Discount = new DevExpress.XtraEditors.CheckEdit();
			this.textEdit_Discount = new DevExpress.XtraEditors.TextEdit();
			this.textEdit_FOCQty = new DevExpress.XtraEditors.TextEdit();
			this.lookUpEdit_TaxType = new DevExpress.XtraEditors.LookUpEdit();
			this.lookUpEdit_UOM = new DevExpress.XtraEditors.LookUpEdit();
			this.chkEditUsePriceBook = new DevExpress.XtraEditors.CheckEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.luAccNo = new DevExpress.XtraEditors.LookUpEdit();
			this.checkEditAccNo = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_UnitPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtUnitPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_UOM.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_FOCQty.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_TaxType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_Discount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_Discount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_FOCQty.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.luAccNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// chkEdtLocation
			// 
			resources.ApplyResources(this.chkEdtLocation, "chkEdtLocation");
			this.chkEdtLocation.Name = "chkEdtLocation";
			this.chkEdtLocation.Properties.AccessibleDescription = resources.GetString("chkEdtLocation.Properties.AccessibleDescription");
			this.chkEdtLocation.Properties.AccessibleName = resources.GetString("chkEdtLocation.Properties.AccessibleName");
			this.chkEdtLocation.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtLocation.Properties.AutoHeight")));
			this.chkEdtLocation.Properties.Caption = resources.GetString("chkEdtLocation.Properties.Caption");
			this.chkEdtLocation.Properties.DisplayValueChecked = resources.GetString("chkEdtLocation.Properties.DisplayValueChecked");
			this.chkEdtLocation.Properties.DisplayValueGrayed = resources.GetString("chkEdtLocation.Properties.DisplayValueGrayed");
			this.chkEdtLocation.Properties.DisplayValueUnchecked = resources.GetString("chkEdtLocation.Properties.DisplayValueUnchecked");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// chkEdtProjNo
			// 
			resources.ApplyResources(this.chkEdtProjNo, "chkEdtProjNo");
			this.chkEdtProjNo.Name = "chkEdtProjNo";
			this.chkEdtProjNo.Properties.AccessibleDescription = resources.GetString("chkEdtProjNo.Properties.AccessibleDescription");
			this.chkEdtProjNo.Properties.AccessibleName = resources.GetString("chkEdtProjNo.Properties.AccessibleName");
			this.chkEdtProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtProjNo.Properties.AutoHeight")));
			this.chkEdtProjNo.Properties.Caption = resources.GetString("chkEdtProjNo.Properties.Caption");
			this.chkEdtProjNo.Properties.DisplayValueChecked = resources.GetString("chkEdtProjNo.Properties.DisplayValueChecked");
			this.chkEdtProjNo.Properties.DisplayValueGrayed = resources.GetString("chkEdtProjNo.Properties.DisplayValueGrayed");
			this.chkEdtProjNo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtProjNo.Properties.DisplayValueUnchecked");
			// 
			// chkEdtDeptNo
			// 
			resources.ApplyResources(this.chkEdtDeptNo, "chkEdtDeptNo");
			this.chkEdtDeptNo.Name = "chkEdtDeptNo";
			this.chkEdtDeptNo.Properties.AccessibleDescription = resources.GetString("chkEdtDeptNo.Properties.AccessibleDescription");
			this.chkEdtDeptNo.Properties.AccessibleName = resources.GetString("chkEdtDeptNo.Properties.AccessibleName");
			this.chkEdtDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDeptNo.Properties.AutoHeight")));
			this.chkEdtDeptNo.Properties.Caption = resources.GetString("chkEdtDeptNo.Properties.Caption");
			this.chkEdtDeptNo.Properties.DisplayValueChecked = resources.GetString("chkEdtDeptNo.Properties.DisplayValueChecked");
			this.chkEdtDeptNo.Properties.DisplayValueGrayed = resources.GetString("chkEdtDeptNo.Properties.DisplayValueGrayed");
			this.chkEdtDeptNo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDeptNo.Properties.DisplayValueUnchecked");
			// 
			// chkEdtQty
			// 
			resources.ApplyResources(this.chkEdtQty, "chkEdtQty");
			this.chkEdtQty.Name = "chkEdtQty";
			this.chkEdtQty.Properties.AccessibleDescription = resources.GetString("chkEdtQty.Properties.AccessibleDescription");
			this.chkEdtQty.Properties.AccessibleName = resources.GetString("chkEdtQty.Properties.AccessibleName");
			this.chkEdtQty.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtQty.Properties.AutoHeight")));
			this.chkEdtQty.Properties.Caption = resources.GetString("chkEdtQty.Properties.Caption");
			this.chkEdtQty.Properties.DisplayValueChecked = resources.GetString("chkEdtQty.Properties.DisplayValueChecked");
			this.chkEdtQty.Properties.DisplayValueGrayed = resources.GetString("chkEdtQty.Properties.DisplayValueGrayed");
			this.chkEdtQty.Properties.DisplayValueUnchecked = resources.GetString("chkEdtQty.Properties.DisplayValueUnchecked");
			// 
			// checkEdit_UnitPrice
			// 
			resources.ApplyResources(this.checkEdit_UnitPrice, "checkEdit_UnitPrice");
			this.checkEdit_UnitPrice.Name = "checkEdit_UnitPrice";
			this.checkEdit_UnitPrice.Properties.AccessibleDescription = resources.GetString("checkEdit_UnitPrice.Properties.AccessibleDescription");
			this.checkEdit_UnitPrice.Properties.AccessibleName = resources.GetString("checkEdit_UnitPrice.Properties.AccessibleName");
			this.checkEdit_UnitPrice.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_UnitPrice.Properties.AutoHeight")));
			this.checkEdit_UnitPrice.Properties.Caption = resources.GetString("checkEdit_UnitPrice.Properties.Caption");
			this.checkEdit_UnitPrice.Properties.DisplayValueChecked = resources.GetString("checkEdit_UnitPrice.Properties.DisplayValueChecked");
			this.checkEdit_UnitPrice.Properties.DisplayValueGrayed = resources.GetString("checkEdit_UnitPrice.Properties.DisplayValueGrayed");
			this.checkEdit_UnitPrice.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_UnitPrice.Properties.DisplayValueUnchecked");
			// 
			// luLocation
			// 
			resources.ApplyResources(this.luLocation, "luLocation");
			this.luLocation.Name = "luLocation";
			this.luLocation.Properties.AccessibleDescription = resources.GetString("luLocation.Properties.AccessibleDescription");
			this.luLocation.Properties.AccessibleName = resources.GetString("luLocation.Properties.AccessibleName");
			this.luLocation.Properties.AutoHeight = ((bool)(resources.GetObject("luLocation.Properties.AutoHeight")));
			this.luLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luLocation.Properties.Buttons"))))});
			this.luLocation.Properties.NullValuePrompt = resources.GetString("luLocation.Properties.NullValuePrompt");
			this.luLocation.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luLocation.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// luProjNo
			// 
			resources.ApplyResources(this.luProjNo, "luProjNo");
			this.luProjNo.Name = "luProjNo";
			this.luProjNo.Properties.AccessibleDescription = resources.GetString("luProjNo.Properties.AccessibleDescription");
			this.luProjNo.Properties.AccessibleName = resources.GetString("luProjNo.Properties.AccessibleName");
			this.luProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("luProjNo.Properties.AutoHeight")));
			this.luProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luProjNo.Properties.Buttons"))))});
			this.luProjNo.Properties.NullValuePrompt = resources.GetString("luProjNo.Properties.NullValuePrompt");
			this.luProjNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luProjNo.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// luDeptNo
			// 
			resources.ApplyResources(this.luDeptNo, "luDeptNo");
			this.luDeptNo.Name = "luDeptNo";
			this.luDeptNo.Properties.AccessibleDescription = resources.GetString("luDeptNo.Properties.AccessibleDescription");
			this.luDeptNo.Properties.AccessibleName = resources.GetString("luDeptNo.Properties.AccessibleName");
			this.luDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("luDeptNo.Properties.AutoHeight")));
			this.luDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luDeptNo.Properties.Buttons"))))});
			this.luDeptNo.Properties.NullValuePrompt = resources.GetString("luDeptNo.Properties.NullValuePrompt");
			this.luDeptNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luDeptNo.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// edtQty
			// 
			resources.ApplyResources(this.edtQty, "edtQty");
			this.edtQty.Name = "edtQty";
			this.edtQty.Properties.AccessibleDescription = resources.GetString("edtQty.Properties.AccessibleDescription");
			this.edtQty.Properties.AccessibleName = resources.GetString("edtQty.Properties.AccessibleName");
			this.edtQty.Properties.AutoHeight = ((bool)(resources.GetObject("edtQty.Properties.AutoHeight")));
			this.edtQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtQty.Properties.Mask.AutoComplete")));
			this.edtQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtQty.Properties.Mask.BeepOnError")));
			this.edtQty.Properties.Mask.EditMask = resources.GetString("edtQty.Properties.Mask.EditMask");
			this.edtQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtQty.Properties.Mask.IgnoreMaskBlank")));
			this.edtQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtQty.Properties.Mask.MaskType")));
			this.edtQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtQty.Properties.Mask.PlaceHolder")));
			this.edtQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtQty.Properties.Mask.SaveLiteral")));
			this.edtQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtQty.Properties.Mask.ShowPlaceHolders")));
			this.edtQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtQty.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtQty.Properties.NullValuePrompt = resources.GetString("edtQty.Properties.NullValuePrompt");
			this.edtQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtQty.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// edtUnitPrice
			// 
			resources.ApplyResources(this.edtUnitPrice, "edtUnitPrice");
			this.edtUnitPrice.Name = "edtUnitPrice";
			this.edtUnitPrice.Properties.AccessibleDescription = resources.GetString("edtUnitPrice.Properties.AccessibleDescription");
			this.edtUnitPrice.Properties.AccessibleName = resources.GetString("edtUnitPrice.Properties.AccessibleName");
			this.edtUnitPrice.Properties.AutoHeight = ((bool)(resources.GetObject("edtUnitPrice.Properties.AutoHeight")));
			this.edtUnitPrice.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtUnitPrice.Properties.Mask.AutoComplete")));
			this.edtUnitPrice.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.BeepOnError")));
			this.edtUnitPrice.Properties.Mask.EditMask = resources.GetString("edtUnitPrice.Properties.Mask.EditMask");
			this.edtUnitPrice.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.IgnoreMaskBlank")));
			this.edtUnitPrice.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtUnitPrice.Properties.Mask.MaskType")));
			this.edtUnitPrice.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtUnitPrice.Properties.Mask.PlaceHolder")));
			this.edtUnitPrice.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.SaveLiteral")));
			this.edtUnitPrice.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.ShowPlaceHolders")));
			this.edtUnitPrice.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.UseMaskAsDisplayFormat")));
			this.edtUnitPrice.Properties.NullValuePrompt = resources.GetString("edtUnitPrice.Properties.NullValuePrompt");
			this.edtUnitPrice.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtUnitPrice.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// sbtnOK
			// 
			resources.ApplyResources(this.sbtnOK, "sbtnOK");
			this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnOK.Name = "sbtnOK";
			this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
			// 
			// sbtnCancel
			// 
			resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
			this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnCancel.Name = "sbtnCancel";
			// 
			// chkEdtItemCode
			// 
			resources.ApplyResources(this.chkEdtItemCode, "chkEdtItemCode");
			this.chkEdtItemCode.Name = "chkEdtItemCode";
			this.chkEdtItemCode.Properties.AccessibleDescription = resources.GetString("chkEdtItemCode.Properties.AccessibleDescription");
			this.chkEdtItemCode.Properties.AccessibleName = resources.GetString("chkEdtItemCode.Properties.AccessibleName");
			this.chkEdtItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtItemCode.Properties.AutoHeight")));
			this.chkEdtItemCode.Properties.Caption = resources.GetString("chkEdtItemCode.Properties.Caption");
			this.chkEdtItemCode.Properties.DisplayValueChecked = resources.GetString("chkEdtItemCode.Properties.DisplayValueChecked");
			this.chkEdtItemCode.Properties.DisplayValueGrayed = resources.GetString("chkEdtItemCode.Properties.DisplayValueGrayed");
			this.chkEdtItemCode.Properties.DisplayValueUnchecked = resources.GetString("chkEdtItemCode.Properties.DisplayValueUnchecked");
			// 
			// luItemCode
			// 
			resources.ApplyResources(this.luItemCode, "luItemCode");
			this.luItemCode.Name = "luItemCode";
			this.luItemCode.Properties.AccessibleDescription = resources.GetString("luItemCode.Properties.AccessibleDescription");
			this.luItemCode.Properties.AccessibleName = resources.GetString("luItemCode.Properties.AccessibleName");
			this.luItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("luItemCode.Properties.AutoHeight")));
			this.luItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luItemCode.Properties.Buttons"))))});
			this.luItemCode.Properties.NullValuePrompt = resources.GetString("luItemCode.Properties.NullValuePrompt");
			this.luItemCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luItemCode.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// chkEdtDescription
			// 
			resources.ApplyResources(this.chkEdtDescription, "chkEdtDescription");
			this.chkEdtDescription.Name = "chkEdtDescription";
			this.chkEdtDescription.Properties.AccessibleDescription = resources.GetString("chkEdtDescription.Properties.AccessibleDescription");
			this.chkEdtDescription.Properties.AccessibleName = resources.GetString("chkEdtDescription.Properties.AccessibleName");
			this.chkEdtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDescription.Properties.AutoHeight")));
			this.chkEdtDescription.Properties.Caption = resources.GetString("chkEdtDescription.Properties.Caption");
			this.chkEdtDescription.Properties.DisplayValueChecked = resources.GetString("chkEdtDescription.Properties.DisplayValueChecked");
			this.chkEdtDescription.Properties.DisplayValueGrayed = resources.GetString("chkEdtDescription.Properties.DisplayValueGrayed");
			this.chkEdtDescription.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDescription.Properties.DisplayValueUnchecked");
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
			this.edtDescription.Properties.NullValuePrompt = resources.GetString("edtDescription.Properties.NullValuePrompt");
			this.edtDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDescription.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// lblAffectedRows
			// 
			resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
			this.lblAffectedRows.BackColor = System.Drawing.Color.Transparent;
			this.lblAffectedRows.Name = "lblAffectedRows";
			// 
			// checkEdit_UOM
			// 
			resources.ApplyResources(this.checkEdit_UOM, "checkEdit_UOM");
			this.checkEdit_UOM.Name = "checkEdit_UOM";
			this.checkEdit_UOM.Properties.AccessibleDescription = resources.GetString("checkEdit_UOM.Properties.AccessibleDescription");
			this.checkEdit_UOM.Properties.AccessibleName = resources.GetString("checkEdit_UOM.Properties.AccessibleName");
			this.checkEdit_UOM.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_UOM.Properties.AutoHeight")));
			this.checkEdit_UOM.Properties.Caption = resources.GetString("checkEdit_UOM.Properties.Caption");
			this.checkEdit_UOM.Properties.DisplayValueChecked = resources.GetString("checkEdit_UOM.Properties.DisplayValueChecked");
			this.checkEdit_UOM.Properties.DisplayValueGrayed = resources.GetString("checkEdit_UOM.Properties.DisplayValueGrayed");
			this.checkEdit_UOM.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_UOM.Properties.DisplayValueUnchecked");
			// 
			// checkEdit_FOCQty
			// 
			resources.ApplyResources(this.checkEdit_FOCQty, "checkEdit_FOCQty");
			this.checkEdit_FOCQty.Name = "checkEdit_FOCQty";
			this.checkEdit_FOCQty.Properties.AccessibleDescription = resources.GetString("checkEdit_FOCQty.Properties.AccessibleDescription");
			this.checkEdit_FOCQty.Properties.AccessibleName = resources.GetString("checkEdit_FOCQty.Properties.AccessibleName");
			this.checkEdit_FOCQty.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_FOCQty.Properties.AutoHeight")));
			this.checkEdit_FOCQty.Properties.Caption = resources.GetString("checkEdit_FOCQty.Properties.Caption");
			this.checkEdit_FOCQty.Properties.DisplayValueChecked = resources.GetString("checkEdit_FOCQty.Properties.DisplayValueChecked");
			this.checkEdit_FOCQty.Properties.DisplayValueGrayed = resources.GetString("checkEdit_FOCQty.Properties.DisplayValueGrayed");
			this.checkEdit_FOCQty.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_FOCQty.Properties.DisplayValueUnchecked");
			// 
			// checkEdit_TaxType
			// 
			resources.ApplyResources(this.checkEdit_TaxType, "checkEdit_TaxType");
			this.checkEdit_TaxType.Name = "checkEdit_TaxType";
			this.checkEdit_TaxType.Properties.AccessibleDescription = resources.GetString("checkEdit_TaxType.Properties.AccessibleDescription");
			this.checkEdit_TaxType.Properties.AccessibleName = resources.GetString("checkEdit_TaxType.Properties.AccessibleName");
			this.checkEdit_TaxType.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_TaxType.Properties.AutoHeight")));
			this.checkEdit_TaxType.Properties.Caption = resources.GetString("checkEdit_TaxType.Properties.Caption");
			this.checkEdit_TaxType.Properties.DisplayValueChecked = resources.GetString("checkEdit_TaxType.Properties.DisplayValueChecked");
			this.checkEdit_TaxType.Properties.DisplayValueGrayed = resources.GetString("checkEdit_TaxType.Properties.DisplayValueGrayed");
			this.checkEdit_TaxType.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_TaxType.Properties.DisplayValueUnchecked");
			// 
			// checkEdit_Discount
			// 
			resources.ApplyResources(this.checkEdit_Discount, "checkEdit_Discount");
			this.checkEdit_Discount.Name = "checkEdit_Discount";
			this.checkEdit_Discount.Properties.AccessibleDescription = resources.GetString("checkEdit_Discount.Properties.AccessibleDescription");
			this.checkEdit_Discount.Properties.AccessibleName = resources.GetString("checkEdit_Discount.Properties.AccessibleName");
			this.checkEdit_Discount.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_Discount.Properties.AutoHeight")));
			this.checkEdit_Discount.Properties.Caption = resources.GetString("checkEdit_Discount.Properties.Caption");
			this.checkEdit_Discount.Properties.DisplayValueChecked = resources.GetString("checkEdit_Discount.Properties.DisplayValueChecked");
			this.checkEdit_Discount.Properties.DisplayValueGrayed = resources.GetString("checkEdit_Discount.Properties.DisplayValueGrayed");
			this.checkEdit_Discount.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_Discount.Properties.DisplayValueUnchecked");
			// 
			// textEdit_Discount
			// 
			resources.ApplyResources(this.textEdit_Discount, "textEdit_Discount");
			this.textEdit_Discount.Name = "textEdit_Discount";
			this.textEdit_Discount.Properties.AccessibleDescription = resources.GetString("textEdit_Discount.Properties.AccessibleDescription");
			this.textEdit_Discount.Properties.AccessibleName = resources.GetString("textEdit_Discount.Properties.AccessibleName");
			this.textEdit_Discount.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_Discount.Properties.AutoHeight")));
			this.textEdit_Discount.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_Discount.Properties.Mask.AutoComplete")));
			this.textEdit_Discount.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.BeepOnError")));
			this.textEdit_Discount.Properties.Mask.EditMask = resources.GetString("textEdit_Discount.Properties.Mask.EditMask");
			this.textEdit_Discount.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.IgnoreMaskBlank")));
			this.textEdit_Discount.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_Discount.Properties.Mask.MaskType")));
			this.textEdit_Discount.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_Discount.Properties.Mask.PlaceHolder")));
			this.textEdit_Discount.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.SaveLiteral")));
			this.textEdit_Discount.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.ShowPlaceHolders")));
			this.textEdit_Discount.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.UseMaskAsDisplayFormat")));
			this.textEdit_Discount.Properties.NullValuePrompt = resources.GetString("textEdit_Discount.Properties.NullValuePrompt");
			this.textEdit_Discount.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_Discount.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// textEdit_FOCQty
			// 
			resources.ApplyResources(this.textEdit_FOCQty, "textEdit_FOCQty");
			this.textEdit_FOCQty.Name = "textEdit_FOCQty";
			this.textEdit_FOCQty.Properties.AccessibleDescription = resources.GetString("textEdit_FOCQty.Properties.AccessibleDescription");
			this.textEdit_FOCQty.Properties.AccessibleName = resources.GetString("textEdit_FOCQty.Properties.AccessibleName");
			this.textEdit_FOCQty.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.AutoHeight")));
			this.textEdit_FOCQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_FOCQty.Properties.Mask.AutoComplete")));
			this.textEdit_FOCQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.BeepOnError")));
			this.textEdit_FOCQty.Properties.Mask.EditMask = resources.GetString("textEdit_FOCQty.Properties.Mask.EditMask");
			this.textEdit_FOCQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.IgnoreMaskBlank")));
			this.textEdit_FOCQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_FOCQty.Properties.Mask.MaskType")));
			this.textEdit_FOCQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_FOCQty.Properties.Mask.PlaceHolder")));
			this.textEdit_FOCQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.SaveLiteral")));
			this.textEdit_FOCQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.ShowPlaceHolders")));
			this.textEdit_FOCQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.UseMaskAsDisplayFormat")));
			this.textEdit_FOCQty.Properties.NullValuePrompt = resources.GetString("textEdit_FOCQty.Properties.NullValuePrompt");
			this.textEdit_FOCQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// lookUpEdit_TaxType
			// 
			resources.ApplyResources(this.lookUpEdit_TaxType, "lookUpEdit_TaxType");
			this.lookUpEdit_TaxType.Name = "lookUpEdit_TaxType";
			this.lookUpEdit_TaxType.Properties.AccessibleDescription = resources.GetString("lookUpEdit_TaxType.Properties.AccessibleDescription");
			this.lookUpEdit_TaxType.Properties.AccessibleName = resources.GetString("lookUpEdit_TaxType.Properties.AccessibleName");
			this.lookUpEdit_TaxType.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_TaxType.Properties.AutoHeight")));
			this.lookUpEdit_TaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxType.Properties.Buttons"))))});
			this.lookUpEdit_TaxType.Properties.NullValuePrompt = resources.GetString("lookUpEdit_TaxType.Properties.NullValuePrompt");
			this.lookUpEdit_TaxType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_TaxType.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// lookUpEdit_UOM
			// 
			resources.ApplyResources(this.lookUpEdit_UOM, "lookUpEdit_UOM");
			this.lookUpEdit_UOM.Name = "lookUpEdit_UOM";
			this.lookUpEdit_UOM.Properties.AccessibleDescription = resources.GetString("lookUpEdit_UOM.Properties.AccessibleDescription");
			this.lookUpEdit_UOM.Properties.AccessibleName = resources.GetString("lookUpEdit_UOM.Properties.AccessibleName");
			this.lookUpEdit_UOM.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_UOM.Properties.AutoHeight")));
			this.lookUpEdit_UOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_UOM.Properties.Buttons"))))});
			this.lookUpEdit_UOM.Properties.NullValuePrompt = resources.GetString("lookUpEdit_UOM.Properties.NullValuePrompt");
			this.lookUpEdit_UOM.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_UOM.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// chkEditUsePriceBook
			// 
			resources.ApplyResources(this.chkEditUsePriceBook, "chkEditUsePriceBook");
			this.chkEditUsePriceBook.Name = "chkEditUsePriceBook";
			this.chkEditUsePriceBook.Properties.AccessibleDescription = resources.GetString("chkEditUsePriceBook.Properties.AccessibleDescription");
			this.chkEditUsePriceBook.Properties.AccessibleName = resources.GetString("chkEditUsePriceBook.Properties.AccessibleName");
			this.chkEditUsePriceBook.Properties.AutoHeight = ((bool)(resources.GetObject("chkEditUsePriceBook.Properties.AutoHeight")));
			this.chkEditUsePriceBook.Properties.Caption = resources.GetString("chkEditUsePriceBook.Properties.Caption");
			this.chkEditUsePriceBook.Properties.DisplayValueChecked = resources.GetString("chkEditUsePriceBook.Properties.DisplayValueChecked");
			this.chkEditUsePriceBook.Properties.DisplayValueGrayed = resources.GetString("chkEditUsePriceBook.Properties.DisplayValueGrayed");
			this.chkEditUsePriceBook.Properties.DisplayValueUnchecked = resources.GetString("chkEditUsePriceBook.Properties.DisplayValueUnchecked");
			this.chkEditUsePriceBook.CheckedChanged += new System.EventHandler(this.chkEditUsePriceBook_CheckedChanged);
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.checkEdit_TaxType);
			this.panelControl1.Controls.Add(this.checkEdit_Discount);
			this.panelControl1.Controls.Add(this.chkEdtLocation);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.chkEdtProjNo);
			this.panelControl1.Controls.Add(this.chkEdtDeptNo);
			this.panelControl1.Controls.Add(this.chkEdtQty);
			this.panelControl1.Controls.Add(this.checkEdit_UnitPrice);
			this.panelControl1.Controls.Add(this.luLocation);
			this.panelControl1.Controls.Add(this.luProjNo);
			this.panelControl1.Controls.Add(this.luDeptNo);
			this.panelControl1.Controls.Add(this.edtQty);
			this.panelControl1.Controls.Add(this.edtUnitPrice);
			this.panelControl1.Controls.Add(this.sbtnOK);
			this.panelControl1.Controls.Add(this.sbtnCancel);
			this.panelControl1.Controls.Add(this.chkEdtItemCode);
			this.panelControl1.Controls.Add(this.luItemCode);
			this.panelControl1.Controls.Add(this.chkEdtDescription);
			this.panelControl1.Controls.Add(this.edtDescription);
			this.panelControl1.Controls.Add(this.lblAffectedRows);
			this.panelControl1.Controls.Add(this.checkEdit_UOM);
			this.panelControl1.Controls.Add(this.checkEdit_FOCQty);
			this.panelControl1.Controls.Add(this.textEdit_FOCQty);
			this.panelControl1.Controls.Add(this.lookUpEdit_TaxType);
			this.panelControl1.Controls.Add(this.lookUpEdit_UOM);
			this.panelControl1.Controls.Add(this.textEdit_Discount);
			this.panelControl1.Controls.Add(this.chkEditUsePriceBook);
			this.panelControl1.Controls.Add(this.luAccNo);
			this.panelControl1.Controls.Add(this.checkEditAccNo);
			this.panelControl1.Name = "panelControl1";
			// 
			// luAccNo
			// 
			resources.ApplyResources(this.luAccNo, "luAccNo");
			this.luAccNo.Name = "luAccNo";
			this.luAccNo.Properties.AccessibleDescription = resources.GetString("luAccNo.Properties.AccessibleDescription");
			this.luAccNo.Properties.AccessibleName = resources.GetString("luAccNo.Properties.AccessibleName");
			this.luAccNo.Properties.AutoHeight = ((bool)(resources.GetObject("luAccNo.Properties.AutoHeight")));
			this.luAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luAccNo.Properties.Buttons"))))});
			this.luAccNo.Properties.NullValuePrompt = resources.GetString("luAccNo.Properties.NullValuePrompt");
			this.luAccNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luAccNo.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// checkEditAccNo
			// 
			resources.ApplyResources(this.checkEditAccNo, "checkEditAccNo");
			this.checkEditAccNo.Name = "checkEditAccNo";
			this.checkEditAccNo.Properties.AccessibleDescription = resources.GetString("checkEditAccNo.Properties.AccessibleDescription");
			this.checkEditAccNo.Properties.AccessibleName = resources.GetString("checkEditAccNo.Properties.AccessibleName");
			this.checkEditAccNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAccNo.Properties.AutoHeight")));
			this.checkEditAccNo.Properties.Caption = resources.GetString("checkEditAccNo.Properties.Caption");
			this.checkEditAccNo.Properties.DisplayValueChecked = resources.GetString("checkEditAccNo.Properties.DisplayValueChecked");
			this.checkEditAccNo.Properties.DisplayValueGrayed = resources.GetString("checkEditAccNo.Properties.DisplayValueGrayed");
			this.checkEditAccNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditAccNo.Properties.DisplayValueUnchecked");
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormCreditNoteRangeSet";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.FormStockDocumentBulkSet_Load);
			((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_UnitPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtUnitPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_UOM.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_FOCQty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_TaxType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_Discount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_Discount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_FOCQty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.luAccNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

        private DevExpress.XtraEditors.CheckEdit chkEdtLocation;
        private DevExpress.XtraEditors.CheckEdit chkEdtProjNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtDeptNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtQty;
        private DevExpress.XtraEditors.CheckEdit checkEdit_UnitPrice;
        private DevExpress.XtraEditors.LookUpEdit luLocation;
        private DevExpress.XtraEditors.LookUpEdit luProjNo;
        private DevExpress.XtraEditors.LookUpEdit luDeptNo;
        private DevExpress.XtraEditors.TextEdit edtQty;
        private DevExpress.XtraEditors.TextEdit edtUnitPrice;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.CheckEdit chkEdtItemCode;
        private DevExpress.XtraEditors.LookUpEdit luItemCode;
        private DevExpress.XtraEditors.CheckEdit chkEdtDescription;
        private DevExpress.XtraEditors.TextEdit edtDescription;
        private DevExpress.XtraEditors.CheckEdit checkEdit_UOM;
        private DevExpress.XtraEditors.CheckEdit checkEdit_FOCQty;
        private DevExpress.XtraEditors.CheckEdit checkEdit_TaxType;
        private DevExpress.XtraEditors.CheckEdit checkEdit_Discount;
        private DevExpress.XtraEditors.TextEdit textEdit_Discount;
        private DevExpress.XtraEditors.TextEdit textEdit_FOCQty;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_UOM;
        private DevExpress.XtraEditors.CheckEdit chkEditUsePriceBook;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LookUpEdit luAccNo;
        private DevExpress.XtraEditors.CheckEdit checkEditAccNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAffectedRows;
    }
}
