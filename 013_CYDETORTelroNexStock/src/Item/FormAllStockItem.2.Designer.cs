namespace CYDETOR.TelroNex.Stock.Item {
	public partial class FormAllStockItem : DevExpress.XtraEditors.XtraForm {
		private void InitializeComponentPart3() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.Stock.Item.FormAllStockItem));
			this.txtItemCode.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtItemCode.Properties.Mask.AutoComplete")));
			this.txtItemCode.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtItemCode.Properties.Mask.BeepOnError")));
			this.txtItemCode.Properties.Mask.EditMask = resources.GetString("txtItemCode.Properties.Mask.EditMask");
			this.txtItemCode.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtItemCode.Properties.Mask.IgnoreMaskBlank")));
			this.txtItemCode.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtItemCode.Properties.Mask.MaskType")));
			this.txtItemCode.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtItemCode.Properties.Mask.PlaceHolder")));
			this.txtItemCode.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtItemCode.Properties.Mask.SaveLiteral")));
			this.txtItemCode.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtItemCode.Properties.Mask.ShowPlaceHolders")));
			this.txtItemCode.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtItemCode.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtItemCode.Properties.NullValuePrompt = resources.GetString("txtItemCode.Properties.NullValuePrompt");
			this.txtItemCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtItemCode.Properties.NullValuePromptShowForEmptyValue")));
			this.txtItemCode.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtItemCode_InvalidValue);
			// 
			// luedtPurchaseTaxType
			// 
			resources.ApplyResources(this.luedtPurchaseTaxType, "luedtPurchaseTaxType");
			this.luedtPurchaseTaxType.Name = "luedtPurchaseTaxType";
			this.luedtPurchaseTaxType.Properties.AccessibleDescription = resources.GetString("luedtPurchaseTaxType.Properties.AccessibleDescription");
			this.luedtPurchaseTaxType.Properties.AccessibleName = resources.GetString("luedtPurchaseTaxType.Properties.AccessibleName");
			this.luedtPurchaseTaxType.Properties.AutoHeight = ((bool)(resources.GetObject("luedtPurchaseTaxType.Properties.AutoHeight")));
			this.luedtPurchaseTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseTaxType.Properties.Buttons"))))});
			this.luedtPurchaseTaxType.Properties.NullValuePrompt = resources.GetString("luedtPurchaseTaxType.Properties.NullValuePrompt");
			this.luedtPurchaseTaxType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtPurchaseTaxType.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// lblPurchaseTaxType
			// 
			resources.ApplyResources(this.lblPurchaseTaxType, "lblPurchaseTaxType");
			this.lblPurchaseTaxType.Name = "lblPurchaseTaxType";
			// 
			// chkedtBackOrderControl
			// 
			resources.ApplyResources(this.chkedtBackOrderControl, "chkedtBackOrderControl");
			this.chkedtBackOrderControl.Name = "chkedtBackOrderControl";
			this.chkedtBackOrderControl.Properties.AccessibleDescription = resources.GetString("chkedtBackOrderControl.Properties.AccessibleDescription");
			this.chkedtBackOrderControl.Properties.AccessibleName = resources.GetString("chkedtBackOrderControl.Properties.AccessibleName");
			this.chkedtBackOrderControl.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtBackOrderControl.Properties.AutoHeight")));
			this.chkedtBackOrderControl.Properties.Caption = resources.GetString("chkedtBackOrderControl.Properties.Caption");
			this.chkedtBackOrderControl.Properties.DisplayValueChecked = resources.GetString("chkedtBackOrderControl.Properties.DisplayValueChecked");
			this.chkedtBackOrderControl.Properties.DisplayValueGrayed = resources.GetString("chkedtBackOrderControl.Properties.DisplayValueGrayed");
			this.chkedtBackOrderControl.Properties.DisplayValueUnchecked = resources.GetString("chkedtBackOrderControl.Properties.DisplayValueUnchecked");
			this.chkedtBackOrderControl.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.chkedtBackOrderControl.Properties.ValueChecked = "T";
			this.chkedtBackOrderControl.Properties.ValueUnchecked = "F";
			// 
			// chkedtDiscontinued
			// 
			resources.ApplyResources(this.chkedtDiscontinued, "chkedtDiscontinued");
			this.chkedtDiscontinued.Name = "chkedtDiscontinued";
			this.chkedtDiscontinued.Properties.AccessibleDescription = resources.GetString("chkedtDiscontinued.Properties.AccessibleDescription");
			this.chkedtDiscontinued.Properties.AccessibleName = resources.GetString("chkedtDiscontinued.Properties.AccessibleName");
			this.chkedtDiscontinued.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDiscontinued.Properties.AutoHeight")));
			this.chkedtDiscontinued.Properties.Caption = resources.GetString("chkedtDiscontinued.Properties.Caption");
			this.chkedtDiscontinued.Properties.DisplayValueChecked = resources.GetString("chkedtDiscontinued.Properties.DisplayValueChecked");
			this.chkedtDiscontinued.Properties.DisplayValueGrayed = resources.GetString("chkedtDiscontinued.Properties.DisplayValueGrayed");
			this.chkedtDiscontinued.Properties.DisplayValueUnchecked = resources.GetString("chkedtDiscontinued.Properties.DisplayValueUnchecked");
			this.chkedtDiscontinued.Properties.ValueChecked = "T";
			this.chkedtDiscontinued.Properties.ValueUnchecked = "F";
			// 
			// chkedtAutoUOMConversion
			// 
			resources.ApplyResources(this.chkedtAutoUOMConversion, "chkedtAutoUOMConversion");
			this.chkedtAutoUOMConversion.Name = "chkedtAutoUOMConversion";
			this.chkedtAutoUOMConversion.Properties.AccessibleDescription = resources.GetString("chkedtAutoUOMConversion.Properties.AccessibleDescription");
			this.chkedtAutoUOMConversion.Properties.AccessibleName = resources.GetString("chkedtAutoUOMConversion.Properties.AccessibleName");
			this.chkedtAutoUOMConversion.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtAutoUOMConversion.Properties.AutoHeight")));
			this.chkedtAutoUOMConversion.Properties.Caption = resources.GetString("chkedtAutoUOMConversion.Properties.Caption");
			this.chkedtAutoUOMConversion.Properties.DisplayValueChecked = resources.GetString("chkedtAutoUOMConversion.Properties.DisplayValueChecked");
			this.chkedtAutoUOMConversion.Properties.DisplayValueGrayed = resources.GetString("chkedtAutoUOMConversion.Properties.DisplayValueGrayed");
			this.chkedtAutoUOMConversion.Properties.DisplayValueUnchecked = resources.GetString("chkedtAutoUOMConversion.Properties.DisplayValueUnchecked");
			this.chkedtAutoUOMConversion.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.chkedtAutoUOMConversion.Properties.ValueChecked = "T";
			this.chkedtAutoUOMConversion.Properties.ValueUnchecked = "F";
			// 
			// chkedtHasPromoter
			// 
			resources.ApplyResources(this.chkedtHasPromoter, "chkedtHasPromoter");
			this.chkedtHasPromoter.Name = "chkedtHasPromoter";
			this.chkedtHasPromoter.Properties.AccessibleDescription = resources.GetString("chkedtHasPromoter.Properties.AccessibleDescription");
			this.chkedtHasPromoter.Properties.AccessibleName = resources.GetString("chkedtHasPromoter.Properties.AccessibleName");
			this.chkedtHasPromoter.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtHasPromoter.Properties.AutoHeight")));
			this.chkedtHasPromoter.Properties.Caption = resources.GetString("chkedtHasPromoter.Properties.Caption");
			this.chkedtHasPromoter.Properties.DisplayValueChecked = resources.GetString("chkedtHasPromoter.Properties.DisplayValueChecked");
			this.chkedtHasPromoter.Properties.DisplayValueGrayed = resources.GetString("chkedtHasPromoter.Properties.DisplayValueGrayed");
			this.chkedtHasPromoter.Properties.DisplayValueUnchecked = resources.GetString("chkedtHasPromoter.Properties.DisplayValueUnchecked");
			this.chkedtHasPromoter.Properties.ValueChecked = "T";
			this.chkedtHasPromoter.Properties.ValueUnchecked = "F";
			// 
			// txtTotalBalQty
			// 
			resources.ApplyResources(this.txtTotalBalQty, "txtTotalBalQty");
			this.txtTotalBalQty.Name = "txtTotalBalQty";
			this.txtTotalBalQty.Properties.AccessibleDescription = resources.GetString("txtTotalBalQty.Properties.AccessibleDescription");
			this.txtTotalBalQty.Properties.AccessibleName = resources.GetString("txtTotalBalQty.Properties.AccessibleName");
			this.txtTotalBalQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtTotalBalQty.Properties.Appearance.BackColor")));
			this.txtTotalBalQty.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtTotalBalQty.Properties.Appearance.GradientMode")));
			this.txtTotalBalQty.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtTotalBalQty.Properties.Appearance.Image")));
			this.txtTotalBalQty.Properties.Appearance.Options.UseBackColor = true;
			this.txtTotalBalQty.Properties.AutoHeight = ((bool)(resources.GetObject("txtTotalBalQty.Properties.AutoHeight")));
			this.txtTotalBalQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtTotalBalQty.Properties.Mask.AutoComplete")));
			this.txtTotalBalQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtTotalBalQty.Properties.Mask.BeepOnError")));
			this.txtTotalBalQty.Properties.Mask.EditMask = resources.GetString("txtTotalBalQty.Properties.Mask.EditMask");
			this.txtTotalBalQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtTotalBalQty.Properties.Mask.IgnoreMaskBlank")));
			this.txtTotalBalQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtTotalBalQty.Properties.Mask.MaskType")));
			this.txtTotalBalQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtTotalBalQty.Properties.Mask.PlaceHolder")));
			this.txtTotalBalQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtTotalBalQty.Properties.Mask.SaveLiteral")));
			this.txtTotalBalQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtTotalBalQty.Properties.Mask.ShowPlaceHolders")));
			this.txtTotalBalQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtTotalBalQty.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtTotalBalQty.Properties.NullValuePrompt = resources.GetString("txtTotalBalQty.Properties.NullValuePrompt");
			this.txtTotalBalQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtTotalBalQty.Properties.NullValuePromptShowForEmptyValue")));
			this.txtTotalBalQty.Properties.ReadOnly = true;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// luedtItemType
			// 
			resources.ApplyResources(this.luedtItemType, "luedtItemType");
			this.luedtItemType.Name = "luedtItemType";
			this.luedtItemType.Properties.AccessibleDescription = resources.GetString("luedtItemType.Properties.AccessibleDescription");
			this.luedtItemType.Properties.AccessibleName = resources.GetString("luedtItemType.Properties.AccessibleName");
			this.luedtItemType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.luedtItemType.Properties.AutoHeight = ((bool)(resources.GetObject("luedtItemType.Properties.AutoHeight")));
			this.luedtItemType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtItemType.Properties.Buttons"))))});
			this.luedtItemType.Properties.NullValuePrompt = resources.GetString("luedtItemType.Properties.NullValuePrompt");
			this.luedtItemType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtItemType.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// label45
			// 
			resources.ApplyResources(this.label45, "label45");
			this.label45.Name = "label45";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.pnStockControlBonusPoint);
			this.groupBox1.Controls.Add(this.pnStockControlSerialNo);
			this.groupBox1.Controls.Add(this.pnStockControlBatchNo);
			this.groupBox1.Controls.Add(this.pnStockControlMain);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.ShowCaption = false;
			// 
			// pnStockControlBonusPoint
			// 
			resources.ApplyResources(this.pnStockControlBonusPoint, "pnStockControlBonusPoint");
			this.pnStockControlBonusPoint.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnStockControlBonusPoint.Controls.Add(this.chkedtIsCalcBonusPoint);
			this.pnStockControlBonusPoint.Name = "pnStockControlBonusPoint";
			// 
			// chkedtIsCalcBonusPoint
			// 
			resources.ApplyResources(this.chkedtIsCalcBonusPoint, "chkedtIsCalcBonusPoint");
			this.chkedtIsCalcBonusPoint.Name = "chkedtIsCalcBonusPoint";
			this.chkedtIsCalcBonusPoint.Properties.AccessibleDescription = resources.GetString("chkedtIsCalcBonusPoint.Properties.AccessibleDescription");
			this.chkedtIsCalcBonusPoint.Properties.AccessibleName = resources.GetString("chkedtIsCalcBonusPoint.Properties.AccessibleName");
			this.chkedtIsCalcBonusPoint.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIsCalcBonusPoint.Properties.AutoHeight")));
			this.chkedtIsCalcBonusPoint.Properties.Caption = resources.GetString("chkedtIsCalcBonusPoint.Properties.Caption");
			this.chkedtIsCalcBonusPoint.Properties.DisplayValueChecked = resources.GetString("chkedtIsCalcBonusPoint.Properties.DisplayValueChecked");
			this.chkedtIsCalcBonusPoint.Properties.DisplayValueGrayed = resources.GetString("chkedtIsCalcBonusPoint.Properties.DisplayValueGrayed");
			this.chkedtIsCalcBonusPoint.Properties.DisplayValueUnchecked = resources.GetString("chkedtIsCalcBonusPoint.Properties.DisplayValueUnchecked");
			this.chkedtIsCalcBonusPoint.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.chkedtIsCalcBonusPoint.Properties.ValueChecked = "T";
			this.chkedtIsCalcBonusPoint.Properties.ValueUnchecked = "F";
			// 
			// pnStockControlSerialNo
			// 
			resources.ApplyResources(this.pnStockControlSerialNo, "pnStockControlSerialNo");
			this.pnStockControlSerialNo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnStockControlSerialNo.Controls.Add(this.chkedtHasSerialNo);
			this.pnStockControlSerialNo.Name = "pnStockControlSerialNo";
			// 
			// chkedtHasSerialNo
			// 
			resources.ApplyResources(this.chkedtHasSerialNo, "chkedtHasSerialNo");
			this.chkedtHasSerialNo.Name = "chkedtHasSerialNo";
			this.chkedtHasSerialNo.Properties.AccessibleDescription = resources.GetString("chkedtHasSerialNo.Properties.AccessibleDescription");
			this.chkedtHasSerialNo.Properties.AccessibleName = resources.GetString("chkedtHasSerialNo.Properties.AccessibleName");
			this.chkedtHasSerialNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtHasSerialNo.Properties.AutoHeight")));
			this.chkedtHasSerialNo.Properties.Caption = resources.GetString("chkedtHasSerialNo.Properties.Caption");
			this.chkedtHasSerialNo.Properties.DisplayValueChecked = resources.GetString("chkedtHasSerialNo.Properties.DisplayValueChecked");
			this.chkedtHasSerialNo.Properties.DisplayValueGrayed = resources.GetString("chkedtHasSerialNo.Properties.DisplayValueGrayed");
			this.chkedtHasSerialNo.Properties.DisplayValueUnchecked = resources.GetString("chkedtHasSerialNo.Properties.DisplayValueUnchecked");
			this.chkedtHasSerialNo.Properties.ValueChecked = "T";
			this.chkedtHasSerialNo.Properties.ValueUnchecked = "F";
			// 
			// pnStockControlBatchNo
			// 
			resources.ApplyResources(this.pnStockControlBatchNo, "pnStockControlBatchNo");
			this.pnStockControlBatchNo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnStockControlBatchNo.Controls.Add(this.chkedtHasBatchNo);
			this.pnStockControlBatchNo.Name = "pnStockControlBatchNo";
			// 
			// chkedtHasBatchNo
			// 
			resources.ApplyResources(this.chkedtHasBatchNo, "chkedtHasBatchNo");
			this.chkedtHasBatchNo.Name = "chkedtHasBatchNo";
			this.chkedtHasBatchNo.Properties.AccessibleDescription = resources.GetString("chkedtHasBatchNo.Properties.AccessibleDescription");
			this.chkedtHasBatchNo.Properties.AccessibleName = resources.GetString("chkedtHasBatchNo.Properties.AccessibleName");
			this.chkedtHasBatchNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtHasBatchNo.Properties.AutoHeight")));
			this.chkedtHasBatchNo.Properties.Caption = resources.GetString("chkedtHasBatchNo.Properties.Caption");
			this.chkedtHasBatchNo.Properties.DisplayValueChecked = resources.GetString("chkedtHasBatchNo.Properties.DisplayValueChecked");
			this.chkedtHasBatchNo.Properties.DisplayValueGrayed = resources.GetString("chkedtHasBatchNo.Properties.DisplayValueGrayed");
			this.chkedtHasBatchNo.Properties.DisplayValueUnchecked = resources.GetString("chkedtHasBatchNo.Properties.DisplayValueUnchecked");
			this.chkedtHasBatchNo.Properties.ValueChecked = "T";
			this.chkedtHasBatchNo.Properties.ValueUnchecked = "F";
			this.chkedtHasBatchNo.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.chkedtHasBatchNo_InvalidValue);
			// 
			// pnStockControlMain
			// 
			resources.ApplyResources(this.pnStockControlMain, "pnStockControlMain");
			this.pnStockControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnStockControlMain.Controls.Add(this.cbedtCostingMethod);
			this.pnStockControlMain.Controls.Add(this.chkedtStockCtrl);
			this.pnStockControlMain.Controls.Add(this.lblCostingMethod);
			this.pnStockControlMain.Name = "pnStockControlMain";
			// 
			// cbedtCostingMethod
			// 
			resources.ApplyResources(this.cbedtCostingMethod, "cbedtCostingMethod");
			this.cbedtCostingMethod.Name = "cbedtCostingMethod";
			this.cbedtCostingMethod.Properties.AccessibleDescription = resources.GetString("cbedtCostingMethod.Properties.AccessibleDescription");
			this.cbedtCostingMethod.Properties.AccessibleName = resources.GetString("cbedtCostingMethod.Properties.AccessibleName");
			this.cbedtCostingMethod.Properties.AutoHeight = ((bool)(resources.GetObject("cbedtCostingMethod.Properties.AutoHeight")));
			this.cbedtCostingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtCostingMethod.Properties.Buttons"))))});
			this.cbedtCostingMethod.Properties.Items.AddRange(new object[] {
            resources.GetString("cbedtCostingMethod.Properties.Items"),
            resources.GetString("cbedtCostingMethod.Properties.Items1"),
            resources.GetString("cbedtCostingMethod.Properties.Items2"),
            resources.GetString("cbedtCostingMethod.Properties.Items3"),
            resources.GetString("cbedtCostingMethod.Properties.Items4")});
			this.cbedtCostingMethod.Properties.NullValuePrompt = resources.GetString("cbedtCostingMethod.Properties.NullValuePrompt");
			this.cbedtCostingMethod.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbedtCostingMethod.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// chkedtStockCtrl
			// 
			resources.ApplyResources(this.chkedtStockCtrl, "chkedtStockCtrl");
			this.chkedtStockCtrl.Name = "chkedtStockCtrl";
			this.chkedtStockCtrl.Properties.AccessibleDescription = resources.GetString("chkedtStockCtrl.Properties.AccessibleDescription");
			this.chkedtStockCtrl.Properties.AccessibleName = resources.GetString("chkedtStockCtrl.Properties.AccessibleName");
			this.chkedtStockCtrl.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtStockCtrl.Properties.Appearance.BackColor")));
			this.chkedtStockCtrl.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkedtStockCtrl.Properties.Appearance.GradientMode")));
			this.chkedtStockCtrl.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkedtStockCtrl.Properties.Appearance.Image")));
			this.chkedtStockCtrl.Properties.Appearance.Options.UseBackColor = true;
			this.chkedtStockCtrl.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtStockCtrl.Properties.AutoHeight")));
			this.chkedtStockCtrl.Properties.Caption = resources.GetString("chkedtStockCtrl.Properties.Caption");
			this.chkedtStockCtrl.Properties.DisplayValueChecked = resources.GetString("chkedtStockCtrl.Properties.DisplayValueChecked");
			this.chkedtStockCtrl.Properties.DisplayValueGrayed = resources.GetString("chkedtStockCtrl.Properties.DisplayValueGrayed");
			this.chkedtStockCtrl.Properties.DisplayValueUnchecked = resources.GetString("chkedtStockCtrl.Properties.DisplayValueUnchecked");
			this.chkedtStockCtrl.Properties.ValueChecked = "T";
			this.chkedtStockCtrl.Properties.ValueUnchecked = "F";
			this.chkedtStockCtrl.CheckedChanged += new System.EventHandler(this.chkedtStockCtrl_CheckedChanged);
			// 
			// lblCostingMethod
			// 
			resources.ApplyResources(this.lblCostingMethod, "lblCostingMethod");
			this.lblCostingMethod.Name = "lblCostingMethod";
			// 
			// lblDutyPercentage
			// 
			resources.ApplyResources(this.lblDutyPercentage, "lblDutyPercentage");
			this.lblDutyPercentage.Name = "lblDutyPercentage";
			// 
			// txtDutyRate
			// 
			resources.ApplyResources(this.txtDutyRate, "txtDutyRate");
			this.txtDutyRate.Name = "txtDutyRate";
			this.txtDutyRate.Properties.AccessibleDescription = resources.GetString("txtDutyRate.Properties.AccessibleDescription");
			this.txtDutyRate.Properties.AccessibleName = resources.GetString("txtDutyRate.Properties.AccessibleName");
			this.txtDutyRate.Properties.AutoHeight = ((bool)(resources.GetObject("txtDutyRate.Properties.AutoHeight")));
			this.txtDutyRate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDutyRate.Properties.Mask.AutoComplete")));
			this.txtDutyRate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtDutyRate.Properties.Mask.BeepOnError")));
			this.txtDutyRate.Properties.Mask.EditMask = resources.GetString("txtDutyRate.Properties.Mask.EditMask");
			this.txtDutyRate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDutyRate.Properties.Mask.IgnoreMaskBlank")));
			this.txtDutyRate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDutyRate.Properties.Mask.MaskType")));
			this.txtDutyRate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtDutyRate.Properties.Mask.PlaceHolder")));
			this.txtDutyRate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDutyRate.Properties.Mask.SaveLiteral")));
			this.txtDutyRate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDutyRate.Properties.Mask.ShowPlaceHolders")));
			this.txtDutyRate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDutyRate.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtDutyRate.Properties.NullValuePrompt = resources.GetString("txtDutyRate.Properties.NullValuePrompt");
			this.txtDutyRate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtDutyRate.Properties.NullValuePromptShowForEmptyValue")));
			this.txtDutyRate.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtDutyRate_InvalidValue);
			// 
			// lblDutyRate
			// 
			resources.ApplyResources(this.lblDutyRate, "lblDutyRate");
			this.lblDutyRate.Name = "lblDutyRate";
			// 
			// txtLeadTime
			// 
			resources.ApplyResources(this.txtLeadTime, "txtLeadTime");
			this.txtLeadTime.Name = "txtLeadTime";
			this.txtLeadTime.Properties.AccessibleDescription = resources.GetString("txtLeadTime.Properties.AccessibleDescription");
			this.txtLeadTime.Properties.AccessibleName = resources.GetString("txtLeadTime.Properties.AccessibleName");
			this.txtLeadTime.Properties.AutoHeight = ((bool)(resources.GetObject("txtLeadTime.Properties.AutoHeight")));
			this.txtLeadTime.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtLeadTime.Properties.Mask.AutoComplete")));
			this.txtLeadTime.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtLeadTime.Properties.Mask.BeepOnError")));
			this.txtLeadTime.Properties.Mask.EditMask = resources.GetString("txtLeadTime.Properties.Mask.EditMask");
			this.txtLeadTime.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtLeadTime.Properties.Mask.IgnoreMaskBlank")));
			this.txtLeadTime.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtLeadTime.Properties.Mask.MaskType")));
			this.txtLeadTime.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtLeadTime.Properties.Mask.PlaceHolder")));
			this.txtLeadTime.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtLeadTime.Properties.Mask.SaveLiteral")));
			this.txtLeadTime.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtLeadTime.Properties.Mask.ShowPlaceHolders")));
			this.txtLeadTime.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtLeadTime.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtLeadTime.Properties.NullValuePrompt = resources.GetString("txtLeadTime.Properties.NullValuePrompt");
			this.txtLeadTime.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtLeadTime.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// txtDescription
			// 
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Properties.AccessibleDescription = resources.GetString("txtDescription.Properties.AccessibleDescription");
			this.txtDescription.Properties.AccessibleName = resources.GetString("txtDescription.Properties.AccessibleName");
			this.txtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("txtDescription.Properties.AutoHeight")));
			this.txtDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDescription.Properties.Mask.AutoComplete")));
			this.txtDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtDescription.Properties.Mask.BeepOnError")));
			this.txtDescription.Properties.Mask.EditMask = resources.GetString("txtDescription.Properties.Mask.EditMask");
			this.txtDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDescription.Properties.Mask.IgnoreMaskBlank")));
			this.txtDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDescription.Properties.Mask.MaskType")));
			this.txtDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtDescription.Properties.Mask.PlaceHolder")));
			this.txtDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDescription.Properties.Mask.SaveLiteral")));
			this.txtDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDescription.Properties.Mask.ShowPlaceHolders")));
			this.txtDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDescription.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtDescription.Properties.NullValuePrompt = resources.GetString("txtDescription.Properties.NullValuePrompt");
			this.txtDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtDescription.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// txtDesc2
			// 
			resources.ApplyResources(this.txtDesc2, "txtDesc2");
			this.txtDesc2.Name = "txtDesc2";
			this.txtDesc2.Properties.AccessibleDescription = resources.GetString("txtDesc2.Properties.AccessibleDescription");
			this.txtDesc2.Properties.AccessibleName = resources.GetString("txtDesc2.Properties.AccessibleName");
			this.txtDesc2.Properties.AutoHeight = ((bool)(resources.GetObject("txtDesc2.Properties.AutoHeight")));
			this.txtDesc2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDesc2.Properties.Mask.AutoComplete")));
			this.txtDesc2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtDesc2.Properties.Mask.BeepOnError")));
			this.txtDesc2.Properties.Mask.EditMask = resources.GetString("txtDesc2.Properties.Mask.EditMask");
			this.txtDesc2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDesc2.Properties.Mask.IgnoreMaskBlank")));
			this.txtDesc2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDesc2.Properties.Mask.MaskType")));
			this.txtDesc2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtDesc2.Properties.Mask.PlaceHolder")));
			this.txtDesc2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDesc2.Properties.Mask.SaveLiteral")));
			this.txtDesc2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDesc2.Properties.Mask.ShowPlaceHolders")));
			this.txtDesc2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDesc2.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtDesc2.Properties.NullValuePrompt = resources.GetString("txtDesc2.Properties.NullValuePrompt");
			this.txtDesc2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtDesc2.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// lblItemCode
			// 
			resources.ApplyResources(this.lblItemCode, "lblItemCode");
			this.lblItemCode.Name = "lblItemCode";
			// 
			// chkedtIsActive
			// 
			resources.ApplyResources(this.chkedtIsActive, "chkedtIsActive");
			this.chkedtIsActive.Name = "chkedtIsActive";
			this.chkedtIsActive.Properties.AccessibleDescription = resources.GetString("chkedtIsActive.Properties.AccessibleDescription");
			this.chkedtIsActive.Properties.AccessibleName = resources.GetString("chkedtIsActive.Properties.AccessibleName");
			this.chkedtIsActive.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIsActive.Properties.AutoHeight")));
			this.chkedtIsActive.Properties.Caption = resources.GetString("chkedtIsActive.Properties.Caption");
			this.chkedtIsActive.Properties.DisplayValueChecked = resources.GetString("chkedtIsActive.Properties.DisplayValueChecked");
			this.chkedtIsActive.Properties.DisplayValueGrayed = resources.GetString("chkedtIsActive.Properties.DisplayValueGrayed");
			this.chkedtIsActive.Properties.DisplayValueUnchecked = resources.GetString("chkedtIsActive.Properties.DisplayValueUnchecked");
			this.chkedtIsActive.Properties.ValueChecked = "T";
			this.chkedtIsActive.Properties.ValueUnchecked = "F";
			// 
			// luedtItemGroup
			// 
			resources.ApplyResources(this.luedtItemGroup, "luedtItemGroup");
			this.luedtItemGroup.Name = "luedtItemGroup";
			this.luedtItemGroup.Properties.AccessibleDescription = resources.GetString("luedtItemGroup.Properties.AccessibleDescription");
			this.luedtItemGroup.Properties.AccessibleName = resources.GetString("luedtItemGroup.Properties.AccessibleName");
			this.luedtItemGroup.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.luedtItemGroup.Properties.AutoHeight = ((bool)(resources.GetObject("luedtItemGroup.Properties.AutoHeight")));
			this.luedtItemGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtItemGroup.Properties.Buttons"))))});
			this.luedtItemGroup.Properties.NullValuePrompt = resources.GetString("luedtItemGroup.Properties.NullValuePrompt");
			this.luedtItemGroup.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtItemGroup.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// luedtTaxType
			// 
			resources.ApplyResources(this.luedtTaxType, "luedtTaxType");
			this.luedtTaxType.Name = "luedtTaxType";
			this.luedtTaxType.Properties.AccessibleDescription = resources.GetString("luedtTaxType.Properties.AccessibleDescription");
			this.luedtTaxType.Properties.AccessibleName = resources.GetString("luedtTaxType.Properties.AccessibleName");
			this.luedtTaxType.Properties.AutoHeight = ((bool)(resources.GetObject("luedtTaxType.Properties.AutoHeight")));
			this.luedtTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtTaxType.Properties.Buttons"))))});
			this.luedtTaxType.Properties.NullValuePrompt = resources.GetString("luedtTaxType.Properties.NullValuePrompt");
			this.luedtTaxType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtTaxType.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// lblDesc
			// 
			resources.ApplyResources(this.lblDesc, "lblDesc");
			this.lblDesc.Name = "lblDesc";
			// 
			// lblGrp
			// 
			resources.ApplyResources(this.lblGrp, "lblGrp");
			this.lblGrp.Name = "lblGrp";
			// 
			// lblLeadTime
			// 
			resources.ApplyResources(this.lblLeadTime, "lblLeadTime");
			this.lblLeadTime.Name = "lblLeadTime";
			// 
			// lblTaxType
			// 
			resources.ApplyResources(this.lblTaxType, "lblTaxType");
			this.lblTaxType.Name = "lblTaxType";
			// 
			// txtBarCode2
			// 
			resources.ApplyResources(this.txtBarCode2, "txtBarCode2");
			this.txtBarCode2.Name = "txtBarCode2";
			this.txtBarCode2.Properties.AccessibleDescription = resources.GetString("txtBarCode2.Properties.AccessibleDescription");
			this.txtBarCode2.Properties.AccessibleName = resources.GetString("txtBarCode2.Properties.AccessibleName");
			this.txtBarCode2.Properties.AutoHeight = ((bool)(resources.GetObject("txtBarCode2.Properties.AutoHeight")));
			this.txtBarCode2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtBarCode2.Properties.Mask.AutoComplete")));
			this.txtBarCode2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtBarCode2.Properties.Mask.BeepOnError")));
			this.txtBarCode2.Properties.Mask.EditMask = resources.GetString("txtBarCode2.Properties.Mask.EditMask");
			this.txtBarCode2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtBarCode2.Properties.Mask.IgnoreMaskBlank")));
			this.txtBarCode2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtBarCode2.Properties.Mask.MaskType")));
			this.txtBarCode2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtBarCode2.Properties.Mask.PlaceHolder")));
			this.txtBarCode2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtBarCode2.Properties.Mask.SaveLiteral")));
			this.txtBarCode2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtBarCode2.Properties.Mask.ShowPlaceHolders")));
			this.txtBarCode2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtBarCode2.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtBarCode2.Properties.NullValuePrompt = resources.GetString("txtBarCode2.Properties.NullValuePrompt");
			this.txtBarCode2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtBarCode2.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// lblBarCode2
			// 
			resources.ApplyResources(this.lblBarCode2, "lblBarCode2");
			this.lblBarCode2.Name = "lblBarCode2";
			// 
			// txtUOM
			// 
			resources.ApplyResources(this.txtUOM, "txtUOM");
			this.txtUOM.Name = "txtUOM";
			this.txtUOM.Properties.AccessibleDescription = resources.GetString("txtUOM.Properties.AccessibleDescription");
			this.txtUOM.Properties.AccessibleName = resources.GetString("txtUOM.Properties.AccessibleName");
			this.txtUOM.Properties.AutoHeight = ((bool)(resources.GetObject("txtUOM.Properties.AutoHeight")));
			this.txtUOM.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtUOM.Properties.Mask.AutoComplete")));
			this.txtUOM.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtUOM.Properties.Mask.BeepOnError")));
			this.txtUOM.Properties.Mask.EditMask = resources.GetString("txtUOM.Properties.Mask.EditMask");
			this.txtUOM.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtUOM.Properties.Mask.IgnoreMaskBlank")));
			this.txtUOM.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtUOM.Properties.Mask.MaskType")));
			this.txtUOM.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtUOM.Properties.Mask.PlaceHolder")));
			this.txtUOM.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtUOM.Properties.Mask.SaveLiteral")));
			this.txtUOM.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtUOM.Properties.Mask.ShowPlaceHolders")));
			this.txtUOM.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtUOM.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtUOM.Properties.NullValuePrompt = resources.GetString("txtUOM.Properties.NullValuePrompt");
			this.txtUOM.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtUOM.Properties.NullValuePromptShowForEmptyValue")));
			this.txtUOM.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtUOM_InvalidValue);
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.BackColor = System.Drawing.Color.Transparent;
			this.label27.Name = "label27";
			// 
			// tabImg
			// 
			resources.ApplyResources(this.tabImg, "tabImg");
			this.tabImg.Controls.Add(this.pnImg);
			this.tabImg.Controls.Add(this.pnImgDir);
			this.tabImg.Name = "tabImg";
			// 
			// pnImg
			// 
			resources.ApplyResources(this.pnImg, "pnImg");
			this.pnImg.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnImg.Controls.Add(this.picedtImg);
			this.pnImg.Controls.Add(this.pnImgOption);
			this.pnImg.Name = "pnImg";
			// 
			// picedtImg
			// 
			resources.ApplyResources(this.picedtImg, "picedtImg");
			this.picedtImg.Name = "picedtImg";
			this.picedtImg.Properties.AccessibleDescription = resources.GetString("picedtImg.Properties.AccessibleDescription");
			this.picedtImg.Properties.AccessibleName = resources.GetString("picedtImg.Properties.AccessibleName");
			this.picedtImg.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.picedtImg.Properties.ShowMenu = false;
			this.picedtImg.DoubleClick += new System.EventHandler(this.picedtImg_DoubleClick);
			// 
			// pnImgOption
			// 
			resources.ApplyResources(this.pnImgOption, "pnImgOption");
			this.pnImgOption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnImgOption.Controls.Add(this.cbAlignment);
			this.pnImgOption.Controls.Add(this.labelControl2);
			this.pnImgOption.Controls.Add(this.cbSizeMode);
			this.pnImgOption.Controls.Add(this.labelControl1);
			this.pnImgOption.Name = "pnImgOption";
			// 
			// cbAlignment
			// 
			resources.ApplyResources(this.cbAlignment, "cbAlignment");
			this.cbAlignment.Name = "cbAlignment";
			this.cbAlignment.Properties.AccessibleDescription = resources.GetString("cbAlignment.Properties.AccessibleDescription");
			this.cbAlignment.Properties.AccessibleName = resources.GetString("cbAlignment.Properties.AccessibleName");
			this.cbAlignment.Properties.AutoHeight = ((bool)(resources.GetObject("cbAlignment.Properties.AutoHeight")));
			this.cbAlignment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbAlignment.Properties.Buttons"))))});
			this.cbAlignment.Properties.DropDownRows = 10;
			this.cbAlignment.Properties.Items.AddRange(new object[] {
            resources.GetString("cbAlignment.Properties.Items"),
            resources.GetString("cbAlignment.Properties.Items1"),
            resources.GetString("cbAlignment.Properties.Items2"),
            resources.GetString("cbAlignment.Properties.Items3"),
            resources.GetString("cbAlignment.Properties.Items4"),
            resources.GetString("cbAlignment.Properties.Items5"),
            resources.GetString("cbAlignment.Properties.Items6"),
            resources.GetString("cbAlignment.Properties.Items7"),
            resources.GetString("cbAlignment.Properties.Items8")});
			this.cbAlignment.Properties.NullValuePrompt = resources.GetString("cbAlignment.Properties.NullValuePrompt");
			this.cbAlignment.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbAlignment.Properties.NullValuePromptShowForEmptyValue")));
			this.cbAlignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbAlignment.SelectedIndexChanged += new System.EventHandler(this.cbAlignment_SelectedIndexChanged);
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Name = "labelControl2";
			// 
			// cbSizeMode
			// 
			resources.ApplyResources(this.cbSizeMode, "cbSizeMode");
			this.cbSizeMode.Name = "cbSizeMode";
			this.cbSizeMode.Properties.AccessibleDescription = resources.GetString("cbSizeMode.Properties.AccessibleDescription");
			this.cbSizeMode.Properties.AccessibleName = resources.GetString("cbSizeMode.Properties.AccessibleName");
			this.cbSizeMode.Properties.AutoHeight = ((bool)(resources.GetObject("cbSizeMode.Properties.AutoHeight")));
			this.cbSizeMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSizeMode.Properties.Buttons"))))});
			this.cbSizeMode.Properties.Items.AddRange(new object[] {
            resources.GetString("cbSizeMode.Properties.Items"),
            resources.GetString("cbSizeMode.Properties.Items1"),
            resources.GetString("cbSizeMode.Properties.Items2"),
            resources.GetString("cbSizeMode.Properties.Items3"),
            resources.GetString("cbSizeMode.Properties.Items4"),
            resources.GetString("cbSizeMode.Properties.Items5")});
			this.cbSizeMode.Properties.NullValuePrompt = resources.GetString("cbSizeMode.Properties.NullValuePrompt");
			this.cbSizeMode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbSizeMode.Properties.NullValuePromptShowForEmptyValue")));
			this.cbSizeMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbSizeMode.SelectedIndexChanged += new System.EventHandler(this.cbSizeMode_SelectedIndexChanged);
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// pnImgDir
			// 
			resources.ApplyResources(this.pnImgDir, "pnImgDir");
			this.pnImgDir.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnImgDir.Controls.Add(this.sbtnImage);
			this.pnImgDir.Controls.Add(this.txtImageFileName);
			this.pnImgDir.Name = "pnImgDir";
			// 
			// sbtnImage
			// 
			resources.ApplyResources(this.sbtnImage, "sbtnImage");
			this.sbtnImage.Name = "sbtnImage";
			this.sbtnImage.Click += new System.EventHandler(this.sbtnImage_Click);
			// 
			// txtImageFileName
			// 
			resources.ApplyResources(this.txtImageFileName, "txtImageFileName");
			this.txtImageFileName.Name = "txtImageFileName";
			this.txtImageFileName.Properties.AccessibleDescription = resources.GetString("txtImageFileName.Properties.AccessibleDescription");
			this.txtImageFileName.Properties.AccessibleName = resources.GetString("txtImageFileName.Properties.AccessibleName");
			this.txtImageFileName.Properties.AutoHeight = ((bool)(resources.GetObject("txtImageFileName.Properties.AutoHeight")));
			this.txtImageFileName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtImageFileName.Properties.Mask.AutoComplete")));
			this.txtImageFileName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtImageFileName.Properties.Mask.BeepOnError")));
			this.txtImageFileName.Properties.Mask.EditMask = resources.GetString("txtImageFileName.Properties.Mask.EditMask");
			this.txtImageFileName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtImageFileName.Properties.Mask.IgnoreMaskBlank")));
			this.txtImageFileName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtImageFileName.Properties.Mask.MaskType")));
			this.txtImageFileName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtImageFileName.Properties.Mask.PlaceHolder")));
			this.txtImageFileName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtImageFileName.Properties.Mask.SaveLiteral")));
			this.txtImageFileName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtImageFileName.Properties.Mask.ShowPlaceHolders")));
			this.txtImageFileName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtImageFileName.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtImageFileName.Properties.MaxLength = 120;
			this.txtImageFileName.Properties.NullValuePrompt = resources.GetString("txtImageFileName.Properties.NullValuePrompt");
			this.txtImageFileName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtImageFileName.Properties.NullValuePromptShowForEmptyValue")));
			this.txtImageFileName.EditValueChanged += new System.EventHandler(this.txtImageFileName_EditValueChanged);
			this.txtImageFileName.Validated += new System.EventHandler(this.txtImageFileName_Validated);
			// 
			// tabFurtDesc
			// 
			resources.ApplyResources(this.tabFurtDesc, "tabFurtDesc");
			this.tabFurtDesc.Controls.Add(this.memoedtFurtDesc);
			this.tabFurtDesc.Name = "tabFurtDesc";
			// 
			// memoedtFurtDesc
			// 
			resources.ApplyResources(this.memoedtFurtDesc, "memoedtFurtDesc");
			this.memoedtFurtDesc.Controls.Add(this.popupControlContainer1);
			this.memoedtFurtDesc.Name = "memoedtFurtDesc";
			// 
			// popupControlContainer1
			// 
			resources.ApplyResources(this.popupControlContainer1, "popupControlContainer1");
			this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.popupControlContainer1.Name = "popupControlContainer1";
			// 
			// tabExternalLink
			// 
			resources.ApplyResources(this.tabExternalLink, "tabExternalLink");
			this.tabExternalLink.Controls.Add(this.externalLinkBox1);
			this.tabExternalLink.Name = "tabExternalLink";
			// 
			// externalLinkBox1
			// 
			resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
			this.externalLinkBox1.Name = "externalLinkBox1";
			// 
			// tabNote
			// 
			resources.ApplyResources(this.tabNote, "tabNote");
			this.tabNote.Controls.Add(this.memoedtNote);
			this.tabNote.Name = "tabNote";
			// 
			// memoedtNote
			// 
			resources.ApplyResources(this.memoedtNote, "memoedtNote");
			this.memoedtNote.Controls.Add(this.popupControlContainer2);
			this.memoedtNote.Name = "memoedtNote";
			// 
			// object_2e8eef46_1f92_4c82_af66_11469e32381b
			// 
			resources.ApplyResources(this.popupControlContainer2, "object_2e8eef46_1f92_4c82_af66_11469e32381b");
			this.popupControlContainer2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.popupControlContainer2.Name = "object_2e8eef46_1f92_4c82_af66_11469e32381b";
			// 
			// panelGrid
			// 
			resources.ApplyResources(this.panelGrid, "panelGrid");
			this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelGrid.Controls.Add(this.gridControl1);
			this.panelGrid.Name = "panelGrid";
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleDescription");
			this.gridControl1.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleName");
			this.gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.gridControl1.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl1.EmbeddedNavigator.Anchor")));
			this.gridControl1.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImage")));
			this.gridControl1.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout")));
			this.gridControl1.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridControl1.EmbeddedNavigator.Buttons.Append.Hint");
			this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Hint");
			this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridControl1.EmbeddedNavigator.Buttons.Edit.Hint");
			this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridControl1.EmbeddedNavigator.Buttons.EndEdit.Hint");
			this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridControl1.EmbeddedNavigator.Buttons.Remove.Hint");
			this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControl1.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl1.EmbeddedNavigator.ImeMode")));
			this.gridControl1.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl1.EmbeddedNavigator.MaximumSize")));
			this.gridControl1.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl1.EmbeddedNavigator.TextLocation")));
			this.gridControl1.EmbeddedNavigator.ToolTip = resources.GetString("gridControl1.EmbeddedNavigator.ToolTip");
			this.gridControl1.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType")));
			this.gridControl1.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl1.EmbeddedNavigator.ToolTipTitle");
			this.gridControl1.MainView = this.gvStockItem;
			this.gridControl1.Name = "gridControl1";
		}
	}
}
