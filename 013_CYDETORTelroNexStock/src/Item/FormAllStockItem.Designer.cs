namespace CYDETOR.TelroNex.Stock.Item
{
    partial class FormAllStockItem : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAllStockItem));
            this.groupBox3.Name = "groupBox3";
            resources.ApplyResources(this.txtStandardSellingPrice2, "txtStandardSellingPrice2");
            this.txtStandardSellingPrice2.Name = "txtStandardSellingPrice2";
            this.txtStandardSellingPrice2.Properties.AccessibleDescription = resources.GetString("txtStandardSellingPrice2.Properties.AccessibleDescription");
            this.txtStandardSellingPrice2.Properties.AccessibleName = resources.GetString("txtStandardSellingPrice2.Properties.AccessibleName");
            this.txtStandardSellingPrice2.Properties.AutoHeight = ((bool)(resources.GetObject("txtStandardSellingPrice2.Properties.AutoHeight")));
            this.txtStandardSellingPrice2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtStandardSellingPrice2.Properties.Mask.AutoComplete")));
            this.txtStandardSellingPrice2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtStandardSellingPrice2.Properties.Mask.BeepOnError")));
            this.txtStandardSellingPrice2.Properties.Mask.EditMask = resources.GetString("txtStandardSellingPrice2.Properties.Mask.EditMask");
            this.txtStandardSellingPrice2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtStandardSellingPrice2.Properties.Mask.IgnoreMaskBlank")));
            this.txtStandardSellingPrice2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtStandardSellingPrice2.Properties.Mask.MaskType")));
            this.txtStandardSellingPrice2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtStandardSellingPrice2.Properties.Mask.PlaceHolder")));
            this.txtStandardSellingPrice2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtStandardSellingPrice2.Properties.Mask.SaveLiteral")));
            this.txtStandardSellingPrice2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtStandardSellingPrice2.Properties.Mask.ShowPlaceHolders")));
            this.txtStandardSellingPrice2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtStandardSellingPrice2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtStandardSellingPrice2.Properties.NullValuePrompt = resources.GetString("txtStandardSellingPrice2.Properties.NullValuePrompt");
            this.txtStandardSellingPrice2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtStandardSellingPrice2.Properties.NullValuePromptShowForEmptyValue")));
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.txtMinSalePrice, "txtMinSalePrice");
            this.txtMinSalePrice.Name = "txtMinSalePrice";
            this.txtMinSalePrice.Properties.AccessibleDescription = resources.GetString("txtMinSalePrice.Properties.AccessibleDescription");
            this.txtMinSalePrice.Properties.AccessibleName = resources.GetString("txtMinSalePrice.Properties.AccessibleName");
            this.txtMinSalePrice.Properties.AutoHeight = ((bool)(resources.GetObject("txtMinSalePrice.Properties.AutoHeight")));
            this.txtMinSalePrice.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtMinSalePrice.Properties.Mask.AutoComplete")));
            this.txtMinSalePrice.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtMinSalePrice.Properties.Mask.BeepOnError")));
            this.txtMinSalePrice.Properties.Mask.EditMask = resources.GetString("txtMinSalePrice.Properties.Mask.EditMask");
            this.txtMinSalePrice.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtMinSalePrice.Properties.Mask.IgnoreMaskBlank")));
            this.txtMinSalePrice.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtMinSalePrice.Properties.Mask.MaskType")));
            this.txtMinSalePrice.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtMinSalePrice.Properties.Mask.PlaceHolder")));
            this.txtMinSalePrice.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtMinSalePrice.Properties.Mask.SaveLiteral")));
            this.txtMinSalePrice.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtMinSalePrice.Properties.Mask.ShowPlaceHolders")));
            this.txtMinSalePrice.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtMinSalePrice.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtMinSalePrice.Properties.NullValuePrompt = resources.GetString("txtMinSalePrice.Properties.NullValuePrompt");
            this.txtMinSalePrice.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtMinSalePrice.Properties.NullValuePromptShowForEmptyValue")));
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            resources.ApplyResources(this.lblMaxPurchasePrice, "lblMaxPurchasePrice");
            this.lblMaxPurchasePrice.Name = "lblMaxPurchasePrice";
            resources.ApplyResources(this.lblMinPurchasePrice, "lblMinPurchasePrice");
            this.lblMinPurchasePrice.Name = "lblMinPurchasePrice";
            resources.ApplyResources(this.txtMaxPurchasePrice, "txtMaxPurchasePrice");
            this.txtMaxPurchasePrice.Name = "txtMaxPurchasePrice";
            this.txtMaxPurchasePrice.Properties.AccessibleDescription = resources.GetString("txtMaxPurchasePrice.Properties.AccessibleDescription");
            this.txtMaxPurchasePrice.Properties.AccessibleName = resources.GetString("txtMaxPurchasePrice.Properties.AccessibleName");
            this.txtMaxPurchasePrice.Properties.AutoHeight = ((bool)(resources.GetObject("txtMaxPurchasePrice.Properties.AutoHeight")));
            this.txtMaxPurchasePrice.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtMaxPurchasePrice.Properties.Mask.AutoComplete")));
            this.txtMaxPurchasePrice.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtMaxPurchasePrice.Properties.Mask.BeepOnError")));
            this.txtMaxPurchasePrice.Properties.Mask.EditMask = resources.GetString("txtMaxPurchasePrice.Properties.Mask.EditMask");
            this.txtMaxPurchasePrice.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtMaxPurchasePrice.Properties.Mask.IgnoreMaskBlank")));
            this.txtMaxPurchasePrice.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtMaxPurchasePrice.Properties.Mask.MaskType")));
            this.txtMaxPurchasePrice.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtMaxPurchasePrice.Properties.Mask.PlaceHolder")));
            this.txtMaxPurchasePrice.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtMaxPurchasePrice.Properties.Mask.SaveLiteral")));
            this.txtMaxPurchasePrice.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtMaxPurchasePrice.Properties.Mask.ShowPlaceHolders")));
            this.txtMaxPurchasePrice.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtMaxPurchasePrice.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtMaxPurchasePrice.Properties.NullValuePrompt = resources.GetString("txtMaxPurchasePrice.Properties.NullValuePrompt");
            this.txtMaxPurchasePrice.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtMaxPurchasePrice.Properties.NullValuePromptShowForEmptyValue")));
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            resources.ApplyResources(this.txtMinPurchasePrice, "txtMinPurchasePrice");
            this.txtMinPurchasePrice.Name = "txtMinPurchasePrice";
            this.txtMinPurchasePrice.Properties.AccessibleDescription = resources.GetString("txtMinPurchasePrice.Properties.AccessibleDescription");
            this.txtMinPurchasePrice.Properties.AccessibleName = resources.GetString("txtMinPurchasePrice.Properties.AccessibleName");
            this.txtMinPurchasePrice.Properties.AutoHeight = ((bool)(resources.GetObject("txtMinPurchasePrice.Properties.AutoHeight")));
            this.txtMinPurchasePrice.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtMinPurchasePrice.Properties.Mask.AutoComplete")));
            this.txtMinPurchasePrice.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtMinPurchasePrice.Properties.Mask.BeepOnError")));
            this.txtMinPurchasePrice.Properties.Mask.EditMask = resources.GetString("txtMinPurchasePrice.Properties.Mask.EditMask");
            this.txtMinPurchasePrice.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtMinPurchasePrice.Properties.Mask.IgnoreMaskBlank")));
            this.txtMinPurchasePrice.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtMinPurchasePrice.Properties.Mask.MaskType")));
            this.txtMinPurchasePrice.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtMinPurchasePrice.Properties.Mask.PlaceHolder")));
            this.txtMinPurchasePrice.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtMinPurchasePrice.Properties.Mask.SaveLiteral")));
            this.txtMinPurchasePrice.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtMinPurchasePrice.Properties.Mask.ShowPlaceHolders")));
            this.txtMinPurchasePrice.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtMinPurchasePrice.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtMinPurchasePrice.Properties.NullValuePrompt = resources.GetString("txtMinPurchasePrice.Properties.NullValuePrompt");
            this.txtMinPurchasePrice.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtMinPurchasePrice.Properties.NullValuePromptShowForEmptyValue")));
            resources.ApplyResources(this.txtStandardSellingPrice, "txtStandardSellingPrice");
            this.txtStandardSellingPrice.Name = "txtStandardSellingPrice";
            this.txtStandardSellingPrice.Properties.AccessibleDescription = resources.GetString("txtStandardSellingPrice.Properties.AccessibleDescription");
            this.txtStandardSellingPrice.Properties.AccessibleName = resources.GetString("txtStandardSellingPrice.Properties.AccessibleName");
            this.txtStandardSellingPrice.Properties.AutoHeight = ((bool)(resources.GetObject("txtStandardSellingPrice.Properties.AutoHeight")));
            this.txtStandardSellingPrice.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtStandardSellingPrice.Properties.Mask.AutoComplete")));
            this.txtStandardSellingPrice.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtStandardSellingPrice.Properties.Mask.BeepOnError")));
            this.txtStandardSellingPrice.Properties.Mask.EditMask = resources.GetString("txtStandardSellingPrice.Properties.Mask.EditMask");
            this.txtStandardSellingPrice.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtStandardSellingPrice.Properties.Mask.IgnoreMaskBlank")));
            this.txtStandardSellingPrice.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtStandardSellingPrice.Properties.Mask.MaskType")));
            this.txtStandardSellingPrice.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtStandardSellingPrice.Properties.Mask.PlaceHolder")));
            this.txtStandardSellingPrice.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtStandardSellingPrice.Properties.Mask.SaveLiteral")));
            this.txtStandardSellingPrice.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtStandardSellingPrice.Properties.Mask.ShowPlaceHolders")));
            this.txtStandardSellingPrice.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtStandardSellingPrice.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtStandardSellingPrice.Properties.NullValuePrompt = resources.GetString("txtStandardSellingPrice.Properties.NullValuePrompt");
            this.txtStandardSellingPrice.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtStandardSellingPrice.Properties.NullValuePromptShowForEmptyValue")));
            resources.ApplyResources(this.txtMaxSalePrice, "txtMaxSalePrice");
            this.txtMaxSalePrice.Name = "txtMaxSalePrice";
            this.txtMaxSalePrice.Properties.AccessibleDescription = resources.GetString("txtMaxSalePrice.Properties.AccessibleDescription");
            this.txtMaxSalePrice.Properties.AccessibleName = resources.GetString("txtMaxSalePrice.Properties.AccessibleName");
            this.txtMaxSalePrice.Properties.AutoHeight = ((bool)(resources.GetObject("txtMaxSalePrice.Properties.AutoHeight")));
            this.txtMaxSalePrice.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtMaxSalePrice.Properties.Mask.AutoComplete")));
            this.txtMaxSalePrice.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtMaxSalePrice.Properties.Mask.BeepOnError")));
            this.txtMaxSalePrice.Properties.Mask.EditMask = resources.GetString("txtMaxSalePrice.Properties.Mask.EditMask");
            this.txtMaxSalePrice.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtMaxSalePrice.Properties.Mask.IgnoreMaskBlank")));
            this.txtMaxSalePrice.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtMaxSalePrice.Properties.Mask.MaskType")));
            this.txtMaxSalePrice.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtMaxSalePrice.Properties.Mask.PlaceHolder")));
            this.txtMaxSalePrice.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtMaxSalePrice.Properties.Mask.SaveLiteral")));
            this.txtMaxSalePrice.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtMaxSalePrice.Properties.Mask.ShowPlaceHolders")));
            this.txtMaxSalePrice.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtMaxSalePrice.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtMaxSalePrice.Properties.NullValuePrompt = resources.GetString("txtMaxSalePrice.Properties.NullValuePrompt");
            this.txtMaxSalePrice.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtMaxSalePrice.Properties.NullValuePromptShowForEmptyValue")));
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            resources.ApplyResources(this.tabOthers, "tabOthers");
            this.tabOthers.Controls.Add(this.panelControl1);
            this.tabOthers.Name = "tabOthers";
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pnUomOthers);
            this.panelControl1.Controls.Add(this.pnUOMBonusPoint);
            this.panelControl1.Controls.Add(this.pnUOMFOC);
            this.panelControl1.Controls.Add(this.gbMeasurement);
            this.panelControl1.Name = "panelControl1";
            // 
            // pnUomOthers
            // 
            resources.ApplyResources(this.pnUomOthers, "pnUomOthers");
            this.pnUomOthers.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUomOthers.Controls.Add(this.label7);
            this.pnUomOthers.Controls.Add(this.txtBarCode);
            this.pnUomOthers.Controls.Add(this.lblShelf);
            this.pnUomOthers.Controls.Add(this.label25);
            this.pnUomOthers.Controls.Add(this.txtShelf);
            this.pnUomOthers.Controls.Add(this.txtUomRedeemBonusPoint);
            this.pnUomOthers.Name = "pnUomOthers";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtBarCode
            // 
            resources.ApplyResources(this.txtBarCode, "txtBarCode");
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Properties.AccessibleDescription = resources.GetString("txtBarCode.Properties.AccessibleDescription");
            this.txtBarCode.Properties.AccessibleName = resources.GetString("txtBarCode.Properties.AccessibleName");
            this.txtBarCode.Properties.AutoHeight = ((bool)(resources.GetObject("txtBarCode.Properties.AutoHeight")));
            this.txtBarCode.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtBarCode.Properties.Mask.AutoComplete")));
            this.txtBarCode.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtBarCode.Properties.Mask.BeepOnError")));
            this.txtBarCode.Properties.Mask.EditMask = resources.GetString("txtBarCode.Properties.Mask.EditMask");
            this.txtBarCode.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtBarCode.Properties.Mask.IgnoreMaskBlank")));
            this.txtBarCode.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtBarCode.Properties.Mask.MaskType")));
            this.txtBarCode.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtBarCode.Properties.Mask.PlaceHolder")));
            this.txtBarCode.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtBarCode.Properties.Mask.SaveLiteral")));
            this.txtBarCode.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtBarCode.Properties.Mask.ShowPlaceHolders")));
            this.txtBarCode.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtBarCode.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtBarCode.Properties.NullValuePrompt = resources.GetString("txtBarCode.Properties.NullValuePrompt");
            this.txtBarCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtBarCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblShelf
            // 
            resources.ApplyResources(this.lblShelf, "lblShelf");
            this.lblShelf.Name = "lblShelf";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // txtShelf
            // 
            resources.ApplyResources(this.txtShelf, "txtShelf");
            this.txtShelf.Name = "txtShelf";
            this.txtShelf.Properties.AccessibleDescription = resources.GetString("txtShelf.Properties.AccessibleDescription");
            this.txtShelf.Properties.AccessibleName = resources.GetString("txtShelf.Properties.AccessibleName");
            this.txtShelf.Properties.AutoHeight = ((bool)(resources.GetObject("txtShelf.Properties.AutoHeight")));
            this.txtShelf.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtShelf.Properties.Mask.AutoComplete")));
            this.txtShelf.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtShelf.Properties.Mask.BeepOnError")));
            this.txtShelf.Properties.Mask.EditMask = resources.GetString("txtShelf.Properties.Mask.EditMask");
            this.txtShelf.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtShelf.Properties.Mask.IgnoreMaskBlank")));
            this.txtShelf.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtShelf.Properties.Mask.MaskType")));
            this.txtShelf.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtShelf.Properties.Mask.PlaceHolder")));
            this.txtShelf.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtShelf.Properties.Mask.SaveLiteral")));
            this.txtShelf.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtShelf.Properties.Mask.ShowPlaceHolders")));
            this.txtShelf.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtShelf.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtShelf.Properties.NullValuePrompt = resources.GetString("txtShelf.Properties.NullValuePrompt");
            this.txtShelf.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtShelf.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtUomRedeemBonusPoint
            // 
            resources.ApplyResources(this.txtUomRedeemBonusPoint, "txtUomRedeemBonusPoint");
            this.txtUomRedeemBonusPoint.Name = "txtUomRedeemBonusPoint";
            this.txtUomRedeemBonusPoint.Properties.AccessibleDescription = resources.GetString("txtUomRedeemBonusPoint.Properties.AccessibleDescription");
            this.txtUomRedeemBonusPoint.Properties.AccessibleName = resources.GetString("txtUomRedeemBonusPoint.Properties.AccessibleName");
            this.txtUomRedeemBonusPoint.Properties.AutoHeight = ((bool)(resources.GetObject("txtUomRedeemBonusPoint.Properties.AutoHeight")));
            this.txtUomRedeemBonusPoint.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtUomRedeemBonusPoint.Properties.Mask.AutoComplete")));
            this.txtUomRedeemBonusPoint.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtUomRedeemBonusPoint.Properties.Mask.BeepOnError")));
            this.txtUomRedeemBonusPoint.Properties.Mask.EditMask = resources.GetString("txtUomRedeemBonusPoint.Properties.Mask.EditMask");
            this.txtUomRedeemBonusPoint.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtUomRedeemBonusPoint.Properties.Mask.IgnoreMaskBlank")));
            this.txtUomRedeemBonusPoint.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtUomRedeemBonusPoint.Properties.Mask.MaskType")));
            this.txtUomRedeemBonusPoint.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtUomRedeemBonusPoint.Properties.Mask.PlaceHolder")));
            this.txtUomRedeemBonusPoint.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtUomRedeemBonusPoint.Properties.Mask.SaveLiteral")));
            this.txtUomRedeemBonusPoint.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtUomRedeemBonusPoint.Properties.Mask.ShowPlaceHolders")));
            this.txtUomRedeemBonusPoint.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtUomRedeemBonusPoint.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtUomRedeemBonusPoint.Properties.NullValuePrompt = resources.GetString("txtUomRedeemBonusPoint.Properties.NullValuePrompt");
            this.txtUomRedeemBonusPoint.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtUomRedeemBonusPoint.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // pnUOMBonusPoint
            // 
            resources.ApplyResources(this.pnUOMBonusPoint, "pnUOMBonusPoint");
            this.pnUOMBonusPoint.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnUOMBonusPoint.Appearance.BackColor")));
            this.pnUOMBonusPoint.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pnUOMBonusPoint.Appearance.GradientMode")));
            this.pnUOMBonusPoint.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("pnUOMBonusPoint.Appearance.Image")));
            this.pnUOMBonusPoint.Appearance.Options.UseBackColor = true;
            this.pnUOMBonusPoint.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUOMBonusPoint.Controls.Add(this.label36);
            this.pnUOMBonusPoint.Controls.Add(this.label37);
            this.pnUOMBonusPoint.Controls.Add(this.txtUomBonusPoint);
            this.pnUOMBonusPoint.Controls.Add(this.txtUomBonusPointQty);
            this.pnUOMBonusPoint.Controls.Add(this.label40);
            this.pnUOMBonusPoint.Name = "pnUOMBonusPoint";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // txtUomBonusPoint
            // 
            resources.ApplyResources(this.txtUomBonusPoint, "txtUomBonusPoint");
            this.txtUomBonusPoint.Name = "txtUomBonusPoint";
            this.txtUomBonusPoint.Properties.AccessibleDescription = resources.GetString("txtUomBonusPoint.Properties.AccessibleDescription");
            this.txtUomBonusPoint.Properties.AccessibleName = resources.GetString("txtUomBonusPoint.Properties.AccessibleName");
            this.txtUomBonusPoint.Properties.AutoHeight = ((bool)(resources.GetObject("txtUomBonusPoint.Properties.AutoHeight")));
            this.txtUomBonusPoint.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtUomBonusPoint.Properties.Mask.AutoComplete")));
            this.txtUomBonusPoint.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtUomBonusPoint.Properties.Mask.BeepOnError")));
            this.txtUomBonusPoint.Properties.Mask.EditMask = resources.GetString("txtUomBonusPoint.Properties.Mask.EditMask");
            this.txtUomBonusPoint.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtUomBonusPoint.Properties.Mask.IgnoreMaskBlank")));
            this.txtUomBonusPoint.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtUomBonusPoint.Properties.Mask.MaskType")));
            this.txtUomBonusPoint.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtUomBonusPoint.Properties.Mask.PlaceHolder")));
            this.txtUomBonusPoint.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtUomBonusPoint.Properties.Mask.SaveLiteral")));
            this.txtUomBonusPoint.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtUomBonusPoint.Properties.Mask.ShowPlaceHolders")));
            this.txtUomBonusPoint.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtUomBonusPoint.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtUomBonusPoint.Properties.NullValuePrompt = resources.GetString("txtUomBonusPoint.Properties.NullValuePrompt");
            this.txtUomBonusPoint.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtUomBonusPoint.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtUomBonusPointQty
            // 
            resources.ApplyResources(this.txtUomBonusPointQty, "txtUomBonusPointQty");
            this.txtUomBonusPointQty.Name = "txtUomBonusPointQty";
            this.txtUomBonusPointQty.Properties.AccessibleDescription = resources.GetString("txtUomBonusPointQty.Properties.AccessibleDescription");
            this.txtUomBonusPointQty.Properties.AccessibleName = resources.GetString("txtUomBonusPointQty.Properties.AccessibleName");
            this.txtUomBonusPointQty.Properties.AutoHeight = ((bool)(resources.GetObject("txtUomBonusPointQty.Properties.AutoHeight")));
            this.txtUomBonusPointQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtUomBonusPointQty.Properties.Mask.AutoComplete")));
            this.txtUomBonusPointQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtUomBonusPointQty.Properties.Mask.BeepOnError")));
            this.txtUomBonusPointQty.Properties.Mask.EditMask = resources.GetString("txtUomBonusPointQty.Properties.Mask.EditMask");
            this.txtUomBonusPointQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtUomBonusPointQty.Properties.Mask.IgnoreMaskBlank")));
            this.txtUomBonusPointQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtUomBonusPointQty.Properties.Mask.MaskType")));
            this.txtUomBonusPointQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtUomBonusPointQty.Properties.Mask.PlaceHolder")));
            this.txtUomBonusPointQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtUomBonusPointQty.Properties.Mask.SaveLiteral")));
            this.txtUomBonusPointQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtUomBonusPointQty.Properties.Mask.ShowPlaceHolders")));
            this.txtUomBonusPointQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtUomBonusPointQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtUomBonusPointQty.Properties.NullValuePrompt = resources.GetString("txtUomBonusPointQty.Properties.NullValuePrompt");
            this.txtUomBonusPointQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtUomBonusPointQty.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // pnUOMFOC
            // 
            resources.ApplyResources(this.pnUOMFOC, "pnUOMFOC");
            this.pnUOMFOC.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnUOMFOC.Appearance.BackColor")));
            this.pnUOMFOC.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pnUOMFOC.Appearance.GradientMode")));
            this.pnUOMFOC.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("pnUOMFOC.Appearance.Image")));
            this.pnUOMFOC.Appearance.Options.UseBackColor = true;
            this.pnUOMFOC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUOMFOC.Controls.Add(this.label41);
            this.pnUOMFOC.Controls.Add(this.txtUomFOCLevel);
            this.pnUOMFOC.Controls.Add(this.label38);
            this.pnUOMFOC.Controls.Add(this.label39);
            this.pnUOMFOC.Controls.Add(this.txtUomFOCQty);
            this.pnUOMFOC.Name = "pnUOMFOC";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // txtUomFOCLevel
            // 
            resources.ApplyResources(this.txtUomFOCLevel, "txtUomFOCLevel");
            this.txtUomFOCLevel.Name = "txtUomFOCLevel";
            this.txtUomFOCLevel.Properties.AccessibleDescription = resources.GetString("txtUomFOCLevel.Properties.AccessibleDescription");
            this.txtUomFOCLevel.Properties.AccessibleName = resources.GetString("txtUomFOCLevel.Properties.AccessibleName");
            this.txtUomFOCLevel.Properties.AutoHeight = ((bool)(resources.GetObject("txtUomFOCLevel.Properties.AutoHeight")));
            this.txtUomFOCLevel.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtUomFOCLevel.Properties.Mask.AutoComplete")));
            this.txtUomFOCLevel.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtUomFOCLevel.Properties.Mask.BeepOnError")));
            this.txtUomFOCLevel.Properties.Mask.EditMask = resources.GetString("txtUomFOCLevel.Properties.Mask.EditMask");
            this.txtUomFOCLevel.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtUomFOCLevel.Properties.Mask.IgnoreMaskBlank")));
            this.txtUomFOCLevel.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtUomFOCLevel.Properties.Mask.MaskType")));
            this.txtUomFOCLevel.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtUomFOCLevel.Properties.Mask.PlaceHolder")));
            this.txtUomFOCLevel.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtUomFOCLevel.Properties.Mask.SaveLiteral")));
            this.txtUomFOCLevel.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtUomFOCLevel.Properties.Mask.ShowPlaceHolders")));
            this.txtUomFOCLevel.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtUomFOCLevel.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtUomFOCLevel.Properties.NullValuePrompt = resources.GetString("txtUomFOCLevel.Properties.NullValuePrompt");
            this.txtUomFOCLevel.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtUomFOCLevel.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // txtUomFOCQty
            // 
            resources.ApplyResources(this.txtUomFOCQty, "txtUomFOCQty");
            this.txtUomFOCQty.Name = "txtUomFOCQty";
            this.txtUomFOCQty.Properties.AccessibleDescription = resources.GetString("txtUomFOCQty.Properties.AccessibleDescription");
            this.txtUomFOCQty.Properties.AccessibleName = resources.GetString("txtUomFOCQty.Properties.AccessibleName");
            this.txtUomFOCQty.Properties.AutoHeight = ((bool)(resources.GetObject("txtUomFOCQty.Properties.AutoHeight")));
            this.txtUomFOCQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtUomFOCQty.Properties.Mask.AutoComplete")));
            this.txtUomFOCQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtUomFOCQty.Properties.Mask.BeepOnError")));
            this.txtUomFOCQty.Properties.Mask.EditMask = resources.GetString("txtUomFOCQty.Properties.Mask.EditMask");
            this.txtUomFOCQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtUomFOCQty.Properties.Mask.IgnoreMaskBlank")));
            this.txtUomFOCQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtUomFOCQty.Properties.Mask.MaskType")));
            this.txtUomFOCQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtUomFOCQty.Properties.Mask.PlaceHolder")));
            this.txtUomFOCQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtUomFOCQty.Properties.Mask.SaveLiteral")));
            this.txtUomFOCQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtUomFOCQty.Properties.Mask.ShowPlaceHolders")));
            this.txtUomFOCQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtUomFOCQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtUomFOCQty.Properties.NullValuePrompt = resources.GetString("txtUomFOCQty.Properties.NullValuePrompt");
            this.txtUomFOCQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtUomFOCQty.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // gbMeasurement
            // 
            resources.ApplyResources(this.gbMeasurement, "gbMeasurement");
            this.gbMeasurement.Controls.Add(this.txtVolumeUOM);
            this.gbMeasurement.Controls.Add(this.txtWeightUOM);
            this.gbMeasurement.Controls.Add(this.txtWeight);
            this.gbMeasurement.Controls.Add(this.txtVolume);
            this.gbMeasurement.Controls.Add(this.lblWeight);
            this.gbMeasurement.Controls.Add(this.lblVolume);
            this.gbMeasurement.Controls.Add(this.lblWeightUOM);
            this.gbMeasurement.Controls.Add(this.lblVolumnUOM);
            this.gbMeasurement.Name = "gbMeasurement";
            // 
            // txtVolumeUOM
            // 
            resources.ApplyResources(this.txtVolumeUOM, "txtVolumeUOM");
            this.txtVolumeUOM.Name = "txtVolumeUOM";
            this.txtVolumeUOM.Properties.AccessibleDescription = resources.GetString("txtVolumeUOM.Properties.AccessibleDescription");
            this.txtVolumeUOM.Properties.AccessibleName = resources.GetString("txtVolumeUOM.Properties.AccessibleName");
            this.txtVolumeUOM.Properties.AutoHeight = ((bool)(resources.GetObject("txtVolumeUOM.Properties.AutoHeight")));
            this.txtVolumeUOM.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtVolumeUOM.Properties.Mask.AutoComplete")));
            this.txtVolumeUOM.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtVolumeUOM.Properties.Mask.BeepOnError")));
            this.txtVolumeUOM.Properties.Mask.EditMask = resources.GetString("txtVolumeUOM.Properties.Mask.EditMask");
            this.txtVolumeUOM.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtVolumeUOM.Properties.Mask.IgnoreMaskBlank")));
            this.txtVolumeUOM.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtVolumeUOM.Properties.Mask.MaskType")));
            this.txtVolumeUOM.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtVolumeUOM.Properties.Mask.PlaceHolder")));
            this.txtVolumeUOM.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtVolumeUOM.Properties.Mask.SaveLiteral")));
            this.txtVolumeUOM.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtVolumeUOM.Properties.Mask.ShowPlaceHolders")));
            this.txtVolumeUOM.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtVolumeUOM.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtVolumeUOM.Properties.NullValuePrompt = resources.GetString("txtVolumeUOM.Properties.NullValuePrompt");
            this.txtVolumeUOM.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtVolumeUOM.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtWeightUOM
            // 
            resources.ApplyResources(this.txtWeightUOM, "txtWeightUOM");
            this.txtWeightUOM.Name = "txtWeightUOM";
            this.txtWeightUOM.Properties.AccessibleDescription = resources.GetString("txtWeightUOM.Properties.AccessibleDescription");
            this.txtWeightUOM.Properties.AccessibleName = resources.GetString("txtWeightUOM.Properties.AccessibleName");
            this.txtWeightUOM.Properties.AutoHeight = ((bool)(resources.GetObject("txtWeightUOM.Properties.AutoHeight")));
            this.txtWeightUOM.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtWeightUOM.Properties.Mask.AutoComplete")));
            this.txtWeightUOM.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtWeightUOM.Properties.Mask.BeepOnError")));
            this.txtWeightUOM.Properties.Mask.EditMask = resources.GetString("txtWeightUOM.Properties.Mask.EditMask");
            this.txtWeightUOM.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtWeightUOM.Properties.Mask.IgnoreMaskBlank")));
            this.txtWeightUOM.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtWeightUOM.Properties.Mask.MaskType")));
            this.txtWeightUOM.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtWeightUOM.Properties.Mask.PlaceHolder")));
            this.txtWeightUOM.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtWeightUOM.Properties.Mask.SaveLiteral")));
            this.txtWeightUOM.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtWeightUOM.Properties.Mask.ShowPlaceHolders")));
            this.txtWeightUOM.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtWeightUOM.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtWeightUOM.Properties.NullValuePrompt = resources.GetString("txtWeightUOM.Properties.NullValuePrompt");
            this.txtWeightUOM.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtWeightUOM.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtWeight
            // 
            resources.ApplyResources(this.txtWeight, "txtWeight");
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Properties.AccessibleDescription = resources.GetString("txtWeight.Properties.AccessibleDescription");
            this.txtWeight.Properties.AccessibleName = resources.GetString("txtWeight.Properties.AccessibleName");
            this.txtWeight.Properties.AutoHeight = ((bool)(resources.GetObject("txtWeight.Properties.AutoHeight")));
            this.txtWeight.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtWeight.Properties.Mask.AutoComplete")));
            this.txtWeight.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtWeight.Properties.Mask.BeepOnError")));
            this.txtWeight.Properties.Mask.EditMask = resources.GetString("txtWeight.Properties.Mask.EditMask");
            this.txtWeight.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtWeight.Properties.Mask.IgnoreMaskBlank")));
            this.txtWeight.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtWeight.Properties.Mask.MaskType")));
            this.txtWeight.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtWeight.Properties.Mask.PlaceHolder")));
            this.txtWeight.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtWeight.Properties.Mask.SaveLiteral")));
            this.txtWeight.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtWeight.Properties.Mask.ShowPlaceHolders")));
            this.txtWeight.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtWeight.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtWeight.Properties.NullValuePrompt = resources.GetString("txtWeight.Properties.NullValuePrompt");
            this.txtWeight.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtWeight.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtVolume
            // 
            resources.ApplyResources(this.txtVolume, "txtVolume");
            this.txtVolume.Name = "txtVolume";
            this.txtVolume.Properties.AccessibleDescription = resources.GetString("txtVolume.Properties.AccessibleDescription");
            this.txtVolume.Properties.AccessibleName = resources.GetString("txtVolume.Properties.AccessibleName");
            this.txtVolume.Properties.AutoHeight = ((bool)(resources.GetObject("txtVolume.Properties.AutoHeight")));
            this.txtVolume.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtVolume.Properties.Mask.AutoComplete")));
            this.txtVolume.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtVolume.Properties.Mask.BeepOnError")));
            this.txtVolume.Properties.Mask.EditMask = resources.GetString("txtVolume.Properties.Mask.EditMask");
            this.txtVolume.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtVolume.Properties.Mask.IgnoreMaskBlank")));
            this.txtVolume.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtVolume.Properties.Mask.MaskType")));
            this.txtVolume.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtVolume.Properties.Mask.PlaceHolder")));
            this.txtVolume.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtVolume.Properties.Mask.SaveLiteral")));
            this.txtVolume.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtVolume.Properties.Mask.ShowPlaceHolders")));
            this.txtVolume.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtVolume.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtVolume.Properties.NullValuePrompt = resources.GetString("txtVolume.Properties.NullValuePrompt");
            this.txtVolume.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtVolume.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblWeight
            // 
            resources.ApplyResources(this.lblWeight, "lblWeight");
            this.lblWeight.Name = "lblWeight";
            // 
            // lblVolume
            // 
            resources.ApplyResources(this.lblVolume, "lblVolume");
            this.lblVolume.Name = "lblVolume";
            // 
            // lblWeightUOM
            // 
            resources.ApplyResources(this.lblWeightUOM, "lblWeightUOM");
            this.lblWeightUOM.Name = "lblWeightUOM";
            // 
            // lblVolumnUOM
            // 
            resources.ApplyResources(this.lblVolumnUOM, "lblVolumnUOM");
            this.lblVolumnUOM.Name = "lblVolumnUOM";
            // 
            // pnlblUOMStatus
            // 
            resources.ApplyResources(this.pnlblUOMStatus, "pnlblUOMStatus");
            this.pnlblUOMStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlblUOMStatus.Controls.Add(this.luedtBaseUom);
            this.pnlblUOMStatus.Controls.Add(this.label1);
            this.pnlblUOMStatus.Controls.Add(this.luedtReportUom);
            this.pnlblUOMStatus.Controls.Add(this.lblReportUOM);
            this.pnlblUOMStatus.Controls.Add(this.luedtPurchaseUom);
            this.pnlblUOMStatus.Controls.Add(this.lblPurchaseUOM);
            this.pnlblUOMStatus.Controls.Add(this.luedtSalesUom);
            this.pnlblUOMStatus.Controls.Add(this.lblSalesUOM);
            this.pnlblUOMStatus.Name = "pnlblUOMStatus";
            // 
            // luedtBaseUom
            // 
            resources.ApplyResources(this.luedtBaseUom, "luedtBaseUom");
            this.luedtBaseUom.Name = "luedtBaseUom";
            this.luedtBaseUom.Properties.AccessibleDescription = resources.GetString("luedtBaseUom.Properties.AccessibleDescription");
            this.luedtBaseUom.Properties.AccessibleName = resources.GetString("luedtBaseUom.Properties.AccessibleName");
            this.luedtBaseUom.Properties.AutoHeight = ((bool)(resources.GetObject("luedtBaseUom.Properties.AutoHeight")));
            this.luedtBaseUom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtBaseUom.Properties.Buttons"))))});
            this.luedtBaseUom.Properties.NullValuePrompt = resources.GetString("luedtBaseUom.Properties.NullValuePrompt");
            this.luedtBaseUom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtBaseUom.Properties.NullValuePromptShowForEmptyValue")));
            this.luedtBaseUom.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.luedtBaseUom_InvalidValue);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // luedtReportUom
            // 
            resources.ApplyResources(this.luedtReportUom, "luedtReportUom");
            this.luedtReportUom.Name = "luedtReportUom";
            this.luedtReportUom.Properties.AccessibleDescription = resources.GetString("luedtReportUom.Properties.AccessibleDescription");
            this.luedtReportUom.Properties.AccessibleName = resources.GetString("luedtReportUom.Properties.AccessibleName");
            this.luedtReportUom.Properties.AutoHeight = ((bool)(resources.GetObject("luedtReportUom.Properties.AutoHeight")));
            this.luedtReportUom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtReportUom.Properties.Buttons"))))});
            this.luedtReportUom.Properties.NullValuePrompt = resources.GetString("luedtReportUom.Properties.NullValuePrompt");
            this.luedtReportUom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtReportUom.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblReportUOM
            // 
            resources.ApplyResources(this.lblReportUOM, "lblReportUOM");
            this.lblReportUOM.Name = "lblReportUOM";
            // 
            // luedtPurchaseUom
            // 
            resources.ApplyResources(this.luedtPurchaseUom, "luedtPurchaseUom");
            this.luedtPurchaseUom.Name = "luedtPurchaseUom";
            this.luedtPurchaseUom.Properties.AccessibleDescription = resources.GetString("luedtPurchaseUom.Properties.AccessibleDescription");
            this.luedtPurchaseUom.Properties.AccessibleName = resources.GetString("luedtPurchaseUom.Properties.AccessibleName");
            this.luedtPurchaseUom.Properties.AutoHeight = ((bool)(resources.GetObject("luedtPurchaseUom.Properties.AutoHeight")));
            this.luedtPurchaseUom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseUom.Properties.Buttons"))))});
            this.luedtPurchaseUom.Properties.NullValuePrompt = resources.GetString("luedtPurchaseUom.Properties.NullValuePrompt");
            this.luedtPurchaseUom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtPurchaseUom.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblPurchaseUOM
            // 
            resources.ApplyResources(this.lblPurchaseUOM, "lblPurchaseUOM");
            this.lblPurchaseUOM.Name = "lblPurchaseUOM";
            // 
            // luedtSalesUom
            // 
            resources.ApplyResources(this.luedtSalesUom, "luedtSalesUom");
            this.luedtSalesUom.Name = "luedtSalesUom";
            this.luedtSalesUom.Properties.AccessibleDescription = resources.GetString("luedtSalesUom.Properties.AccessibleDescription");
            this.luedtSalesUom.Properties.AccessibleName = resources.GetString("luedtSalesUom.Properties.AccessibleName");
            this.luedtSalesUom.Properties.AutoHeight = ((bool)(resources.GetObject("luedtSalesUom.Properties.AutoHeight")));
            this.luedtSalesUom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSalesUom.Properties.Buttons"))))});
            this.luedtSalesUom.Properties.NullValuePrompt = resources.GetString("luedtSalesUom.Properties.NullValuePrompt");
            this.luedtSalesUom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtSalesUom.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblSalesUOM
            // 
            resources.ApplyResources(this.lblSalesUOM, "lblSalesUOM");
            this.lblSalesUOM.Name = "lblSalesUOM";
            // 
            // pnUOM
            // 
            resources.ApplyResources(this.pnUOM, "pnUOM");
            this.pnUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUOM.Controls.Add(this.txtRate);
            this.pnUOM.Controls.Add(this.lblRate);
            this.pnUOM.Controls.Add(this.pnHeader);
            this.pnUOM.Controls.Add(this.txtBarCode2);
            this.pnUOM.Controls.Add(this.lblBarCode2);
            this.pnUOM.Controls.Add(this.txtUOM);
            this.pnUOM.Controls.Add(this.label27);
            this.pnUOM.Name = "pnUOM";
            // 
            // txtRate
            // 
            resources.ApplyResources(this.txtRate, "txtRate");
            this.txtRate.Name = "txtRate";
            this.txtRate.Properties.AccessibleDescription = resources.GetString("txtRate.Properties.AccessibleDescription");
            this.txtRate.Properties.AccessibleName = resources.GetString("txtRate.Properties.AccessibleName");
            this.txtRate.Properties.AutoHeight = ((bool)(resources.GetObject("txtRate.Properties.AutoHeight")));
            this.txtRate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtRate.Properties.Mask.AutoComplete")));
            this.txtRate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtRate.Properties.Mask.BeepOnError")));
            this.txtRate.Properties.Mask.EditMask = resources.GetString("txtRate.Properties.Mask.EditMask");
            this.txtRate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtRate.Properties.Mask.IgnoreMaskBlank")));
            this.txtRate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtRate.Properties.Mask.MaskType")));
            this.txtRate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtRate.Properties.Mask.PlaceHolder")));
            this.txtRate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtRate.Properties.Mask.SaveLiteral")));
            this.txtRate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtRate.Properties.Mask.ShowPlaceHolders")));
            this.txtRate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtRate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtRate.Properties.NullValuePrompt = resources.GetString("txtRate.Properties.NullValuePrompt");
            this.txtRate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtRate.Properties.NullValuePromptShowForEmptyValue")));
            this.txtRate.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtRate_InvalidValue);
            // 
            // lblRate
            // 
            resources.ApplyResources(this.lblRate, "lblRate");
            this.lblRate.BackColor = System.Drawing.Color.Transparent;
            this.lblRate.Name = "lblRate";
            // 
            // pnHeader
            // 
            resources.ApplyResources(this.pnHeader, "pnHeader");
            this.pnHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnHeader.Controls.Add(this.txtItemCode);
            this.pnHeader.Controls.Add(this.luedtPurchaseTaxType);
            this.pnHeader.Controls.Add(this.lblPurchaseTaxType);
            this.pnHeader.Controls.Add(this.chkedtBackOrderControl);
            this.pnHeader.Controls.Add(this.chkedtDiscontinued);
            this.pnHeader.Controls.Add(this.chkedtAutoUOMConversion);
            this.pnHeader.Controls.Add(this.chkedtHasPromoter);
            this.pnHeader.Controls.Add(this.txtTotalBalQty);
            this.pnHeader.Controls.Add(this.label5);
            this.pnHeader.Controls.Add(this.luedtItemType);
            this.pnHeader.Controls.Add(this.label45);
            this.pnHeader.Controls.Add(this.groupBox1);
            this.pnHeader.Controls.Add(this.lblDutyPercentage);
            this.pnHeader.Controls.Add(this.txtDutyRate);
            this.pnHeader.Controls.Add(this.lblDutyRate);
            this.pnHeader.Controls.Add(this.txtLeadTime);
            this.pnHeader.Controls.Add(this.txtDescription);
            this.pnHeader.Controls.Add(this.txtDesc2);
            this.pnHeader.Controls.Add(this.lblItemCode);
            this.pnHeader.Controls.Add(this.chkedtIsActive);
            this.pnHeader.Controls.Add(this.luedtItemGroup);
            this.pnHeader.Controls.Add(this.luedtTaxType);
            this.pnHeader.Controls.Add(this.lblDesc);
            this.pnHeader.Controls.Add(this.lblGrp);
            this.pnHeader.Controls.Add(this.lblLeadTime);
            this.pnHeader.Controls.Add(this.lblTaxType);
            this.pnHeader.Name = "pnHeader";
            // 
            // txtItemCode
            // 
            resources.ApplyResources(this.txtItemCode, "txtItemCode");
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.AccessibleDescription = resources.GetString("txtItemCode.Properties.AccessibleDescription");
            this.txtItemCode.Properties.AccessibleName = resources.GetString("txtItemCode.Properties.AccessibleName");
            this.txtItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("txtItemCode.Properties.AutoHeight")));
        }
    }
}
