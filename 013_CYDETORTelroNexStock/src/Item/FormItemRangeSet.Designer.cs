namespace CYDETOR.TelroNex.Stock.Item
{
    partial class FormItemRangeSet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemRangeSet));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.luedtPurchaseTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEdtPurchaseTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.pnOther2 = new DevExpress.XtraEditors.PanelControl();
            this.txtShelf = new DevExpress.XtraEditors.TextEdit();
            this.txtWeight = new DevExpress.XtraEditors.TextEdit();
            this.checkEditShelf = new DevExpress.XtraEditors.CheckEdit();
            this.txtUomRedeemBonusPoint = new DevExpress.XtraEditors.TextEdit();
            this.checkEditRedeemBonusPoint = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditWeight = new DevExpress.XtraEditors.CheckEdit();
            this.pnOther = new DevExpress.XtraEditors.PanelControl();
            this.checkEditFOCLevel = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditFOCQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBonusPointQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBonusPoint = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditWeightUOM = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditVolume = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditVolumeUOM = new DevExpress.XtraEditors.CheckEdit();
            this.txtUomBonusPoint = new DevExpress.XtraEditors.TextEdit();
            this.txtUomFOCLevel = new DevExpress.XtraEditors.TextEdit();
            this.txtUomFOCQty = new DevExpress.XtraEditors.TextEdit();
            this.txtVolume = new DevExpress.XtraEditors.TextEdit();
            this.txtUomBonusPointQty = new DevExpress.XtraEditors.TextEdit();
            this.txtVolumeUOM = new DevExpress.XtraEditors.TextEdit();
            this.txtWeightUOM = new DevExpress.XtraEditors.TextEdit();
            this.cbAutoUOMConv = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbCalcBonusPoint = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbBackOrderControl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbStockControl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbSerialNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbBatchNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbPromoter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbDiscontinued = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbIsActive = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtBarCode = new DevExpress.XtraEditors.TextEdit();
            this.txtStandardCost = new DevExpress.XtraEditors.TextEdit();
            this.txtReOQty = new DevExpress.XtraEditors.TextEdit();
            this.txtReOLevel = new DevExpress.XtraEditors.TextEdit();
            this.txtMinQty = new DevExpress.XtraEditors.TextEdit();
            this.txtNormalLevel = new DevExpress.XtraEditors.TextEdit();
            this.txtMaxQty = new DevExpress.XtraEditors.TextEdit();
            this.txtStandardSellingPrice2 = new DevExpress.XtraEditors.TextEdit();
            this.txtMinSalePrice = new DevExpress.XtraEditors.TextEdit();
            this.txtMaxPurchasePrice = new DevExpress.XtraEditors.TextEdit();
            this.txtMinPurchasePrice = new DevExpress.XtraEditors.TextEdit();
            this.txtStandardSellingPrice = new DevExpress.XtraEditors.TextEdit();
            this.txtMaxSalePrice = new DevExpress.XtraEditors.TextEdit();
            this.cbedtCostingMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtDutyRate = new DevExpress.XtraEditors.TextEdit();
            this.txtLeadTime = new DevExpress.XtraEditors.TextEdit();
            this.luedtTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtItemType = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtItemGroup = new DevExpress.XtraEditors.LookUpEdit();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.txtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.lblItemUOM = new DevExpress.XtraEditors.LabelControl();
            this.lblItem = new DevExpress.XtraEditors.LabelControl();
            this.checkEditBarCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditReOQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditReOLevel = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNormalLevel = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMaxQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMinQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMaxPurchasePrice = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMinPurchasePrice = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMaxSalePrice = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMinSalePrice = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCost = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPrice2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPrice = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIsCalcBonusPoint = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditActive = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtItemType = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtDesc2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBackOrderControl = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtBatchNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPromoter = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtLeadTime = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtStockControl = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtCostingMethod = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDiscontinued = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtItemGroup = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtDutyRate = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtSerialNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAutoUOMConversion = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtDesc = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtPurchaseTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOther2)).BeginInit();
            this.pnOther2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtShelf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShelf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomRedeemBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRedeemBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOther)).BeginInit();
            this.pnOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFOCLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFOCQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBonusPointQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWeightUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditVolumeUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomFOCLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomFOCQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomBonusPointQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolumeUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeightUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoUOMConv.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCalcBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBackOrderControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStockControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPromoter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDiscontinued.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNormalLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardSellingPrice2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardSellingPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbedtCostingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDutyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeadTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReOQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReOLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNormalLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMaxQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMinQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMaxPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMinPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMaxSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMinSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrice2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsCalcBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackOrderControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPromoter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLeadTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtStockControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtCostingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDiscontinued.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDutyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtSerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoUOMConversion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDesc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.luedtPurchaseTaxType);
            this.panelControl1.Controls.Add(this.chkEdtPurchaseTaxType);
            this.panelControl1.Controls.Add(this.pnOther2);
            this.panelControl1.Controls.Add(this.pnOther);
            this.panelControl1.Controls.Add(this.cbAutoUOMConv);
            this.panelControl1.Controls.Add(this.cbCalcBonusPoint);
            this.panelControl1.Controls.Add(this.cbBackOrderControl);
            this.panelControl1.Controls.Add(this.cbStockControl);
            this.panelControl1.Controls.Add(this.cbSerialNo);
            this.panelControl1.Controls.Add(this.cbBatchNo);
            this.panelControl1.Controls.Add(this.cbPromoter);
            this.panelControl1.Controls.Add(this.cbDiscontinued);
            this.panelControl1.Controls.Add(this.cbIsActive);
            this.panelControl1.Controls.Add(this.txtBarCode);
            this.panelControl1.Controls.Add(this.txtStandardCost);
            this.panelControl1.Controls.Add(this.txtReOQty);
            this.panelControl1.Controls.Add(this.txtReOLevel);
            this.panelControl1.Controls.Add(this.txtMinQty);
            this.panelControl1.Controls.Add(this.txtNormalLevel);
            this.panelControl1.Controls.Add(this.txtMaxQty);
            this.panelControl1.Controls.Add(this.txtStandardSellingPrice2);
            this.panelControl1.Controls.Add(this.txtMinSalePrice);
            this.panelControl1.Controls.Add(this.txtMaxPurchasePrice);
            this.panelControl1.Controls.Add(this.txtMinPurchasePrice);
            this.panelControl1.Controls.Add(this.txtStandardSellingPrice);
            this.panelControl1.Controls.Add(this.txtMaxSalePrice);
            this.panelControl1.Controls.Add(this.cbedtCostingMethod);
            this.panelControl1.Controls.Add(this.txtDutyRate);
            this.panelControl1.Controls.Add(this.txtLeadTime);
            this.panelControl1.Controls.Add(this.luedtTaxType);
            this.panelControl1.Controls.Add(this.luedtItemType);
            this.panelControl1.Controls.Add(this.luedtItemGroup);
            this.panelControl1.Controls.Add(this.txtDescription);
            this.panelControl1.Controls.Add(this.txtDesc2);
            this.panelControl1.Controls.Add(this.lblItemUOM);
            this.panelControl1.Controls.Add(this.lblItem);
            this.panelControl1.Controls.Add(this.checkEditBarCode);
            this.panelControl1.Controls.Add(this.checkEditReOQty);
            this.panelControl1.Controls.Add(this.checkEditReOLevel);
            this.panelControl1.Controls.Add(this.checkEditNormalLevel);
            this.panelControl1.Controls.Add(this.checkEditMaxQty);
            this.panelControl1.Controls.Add(this.checkEditMinQty);
            this.panelControl1.Controls.Add(this.checkEditMaxPurchasePrice);
            this.panelControl1.Controls.Add(this.checkEditMinPurchasePrice);
            this.panelControl1.Controls.Add(this.checkEditMaxSalePrice);
            this.panelControl1.Controls.Add(this.checkEditMinSalePrice);
            this.panelControl1.Controls.Add(this.checkEditCost);
            this.panelControl1.Controls.Add(this.checkEditPrice2);
            this.panelControl1.Controls.Add(this.checkEditPrice);
            this.panelControl1.Controls.Add(this.checkEditIsCalcBonusPoint);
            this.panelControl1.Controls.Add(this.chkEdtTaxType);
            this.panelControl1.Controls.Add(this.checkEditActive);
            this.panelControl1.Controls.Add(this.chkEdtItemType);
            this.panelControl1.Controls.Add(this.chkEdtDesc2);
            this.panelControl1.Controls.Add(this.checkEditBackOrderControl);
            this.panelControl1.Controls.Add(this.chkEdtBatchNo);
            this.panelControl1.Controls.Add(this.checkEditPromoter);
            this.panelControl1.Controls.Add(this.chkEdtLeadTime);
            this.panelControl1.Controls.Add(this.chkEdtStockControl);
            this.panelControl1.Controls.Add(this.chkEdtCostingMethod);
            this.panelControl1.Controls.Add(this.checkEditDiscontinued);
            this.panelControl1.Controls.Add(this.chkEdtItemGroup);
            this.panelControl1.Controls.Add(this.chkEdtDutyRate);
            this.panelControl1.Controls.Add(this.chkEdtSerialNo);
            this.panelControl1.Controls.Add(this.checkEditAutoUOMConversion);
            this.panelControl1.Controls.Add(this.chkEdtDesc);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // luedtPurchaseTaxType
            // 
            resources.ApplyResources(this.luedtPurchaseTaxType, "luedtPurchaseTaxType");
            this.luedtPurchaseTaxType.Name = "luedtPurchaseTaxType";
            this.luedtPurchaseTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPurchaseTaxType.Properties.Buttons"))))});
            // 
            // chkEdtPurchaseTaxType
            // 
            resources.ApplyResources(this.chkEdtPurchaseTaxType, "chkEdtPurchaseTaxType");
            this.chkEdtPurchaseTaxType.Name = "chkEdtPurchaseTaxType";
            this.chkEdtPurchaseTaxType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtPurchaseTaxType.Properties.Appearance.BackColor")));
            this.chkEdtPurchaseTaxType.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtPurchaseTaxType.Properties.Caption = resources.GetString("chkEdtPurchaseTaxType.Properties.Caption");
            // 
            // pnOther2
            // 
            this.pnOther2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOther2.Controls.Add(this.txtShelf);
            this.pnOther2.Controls.Add(this.txtWeight);
            this.pnOther2.Controls.Add(this.checkEditShelf);
            this.pnOther2.Controls.Add(this.txtUomRedeemBonusPoint);
            this.pnOther2.Controls.Add(this.checkEditRedeemBonusPoint);
            this.pnOther2.Controls.Add(this.checkEditWeight);
            resources.ApplyResources(this.pnOther2, "pnOther2");
            this.pnOther2.Name = "pnOther2";
            // 
            // txtShelf
            // 
            resources.ApplyResources(this.txtShelf, "txtShelf");
            this.txtShelf.Name = "txtShelf";
            // 
            // txtWeight
            // 
            resources.ApplyResources(this.txtWeight, "txtWeight");
            this.txtWeight.Name = "txtWeight";
            // 
            // checkEditShelf
            // 
            resources.ApplyResources(this.checkEditShelf, "checkEditShelf");
            this.checkEditShelf.Name = "checkEditShelf";
            this.checkEditShelf.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditShelf.Properties.Appearance.BackColor")));
            this.checkEditShelf.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditShelf.Properties.Caption = resources.GetString("checkEditShelf.Properties.Caption");
            // 
            // txtUomRedeemBonusPoint
            // 
            resources.ApplyResources(this.txtUomRedeemBonusPoint, "txtUomRedeemBonusPoint");
            this.txtUomRedeemBonusPoint.Name = "txtUomRedeemBonusPoint";
            // 
            // checkEditRedeemBonusPoint
            // 
            resources.ApplyResources(this.checkEditRedeemBonusPoint, "checkEditRedeemBonusPoint");
            this.checkEditRedeemBonusPoint.Name = "checkEditRedeemBonusPoint";
            this.checkEditRedeemBonusPoint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditRedeemBonusPoint.Properties.Appearance.BackColor")));
            this.checkEditRedeemBonusPoint.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditRedeemBonusPoint.Properties.Caption = resources.GetString("checkEditRedeemBonusPoint.Properties.Caption");
            // 
            // checkEditWeight
            // 
            resources.ApplyResources(this.checkEditWeight, "checkEditWeight");
            this.checkEditWeight.Name = "checkEditWeight";
            this.checkEditWeight.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditWeight.Properties.Appearance.BackColor")));
            this.checkEditWeight.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditWeight.Properties.Caption = resources.GetString("checkEditWeight.Properties.Caption");
            // 
            // pnOther
            // 
            this.pnOther.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOther.Controls.Add(this.checkEditFOCLevel);
            this.pnOther.Controls.Add(this.checkEditFOCQty);
            this.pnOther.Controls.Add(this.checkEditBonusPointQty);
            this.pnOther.Controls.Add(this.checkEditBonusPoint);
            this.pnOther.Controls.Add(this.checkEditWeightUOM);
            this.pnOther.Controls.Add(this.checkEditVolume);
            this.pnOther.Controls.Add(this.checkEditVolumeUOM);
            this.pnOther.Controls.Add(this.txtUomBonusPoint);
            this.pnOther.Controls.Add(this.txtUomFOCLevel);
            this.pnOther.Controls.Add(this.txtUomFOCQty);
            this.pnOther.Controls.Add(this.txtVolume);
            this.pnOther.Controls.Add(this.txtUomBonusPointQty);
            this.pnOther.Controls.Add(this.txtVolumeUOM);
            this.pnOther.Controls.Add(this.txtWeightUOM);
            resources.ApplyResources(this.pnOther, "pnOther");
            this.pnOther.Name = "pnOther";
            // 
            // checkEditFOCLevel
            // 
            resources.ApplyResources(this.checkEditFOCLevel, "checkEditFOCLevel");
            this.checkEditFOCLevel.Name = "checkEditFOCLevel";
            this.checkEditFOCLevel.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditFOCLevel.Properties.Appearance.BackColor")));
            this.checkEditFOCLevel.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditFOCLevel.Properties.Caption = resources.GetString("checkEditFOCLevel.Properties.Caption");
            // 
            // checkEditFOCQty
            // 
            resources.ApplyResources(this.checkEditFOCQty, "checkEditFOCQty");
            this.checkEditFOCQty.Name = "checkEditFOCQty";
            this.checkEditFOCQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditFOCQty.Properties.Appearance.BackColor")));
            this.checkEditFOCQty.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditFOCQty.Properties.Caption = resources.GetString("checkEditFOCQty.Properties.Caption");
            // 
            // checkEditBonusPointQty
            // 
            resources.ApplyResources(this.checkEditBonusPointQty, "checkEditBonusPointQty");
            this.checkEditBonusPointQty.Name = "checkEditBonusPointQty";
            this.checkEditBonusPointQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditBonusPointQty.Properties.Appearance.BackColor")));
            this.checkEditBonusPointQty.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditBonusPointQty.Properties.Caption = resources.GetString("checkEditBonusPointQty.Properties.Caption");
            // 
            // checkEditBonusPoint
            // 
            resources.ApplyResources(this.checkEditBonusPoint, "checkEditBonusPoint");
            this.checkEditBonusPoint.Name = "checkEditBonusPoint";
            this.checkEditBonusPoint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditBonusPoint.Properties.Appearance.BackColor")));
            this.checkEditBonusPoint.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditBonusPoint.Properties.Caption = resources.GetString("checkEditBonusPoint.Properties.Caption");
            // 
            // checkEditWeightUOM
            // 
            resources.ApplyResources(this.checkEditWeightUOM, "checkEditWeightUOM");
            this.checkEditWeightUOM.Name = "checkEditWeightUOM";
            this.checkEditWeightUOM.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditWeightUOM.Properties.Appearance.BackColor")));
            this.checkEditWeightUOM.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditWeightUOM.Properties.Caption = resources.GetString("checkEditWeightUOM.Properties.Caption");
            // 
            // checkEditVolume
            // 
            resources.ApplyResources(this.checkEditVolume, "checkEditVolume");
            this.checkEditVolume.Name = "checkEditVolume";
            this.checkEditVolume.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditVolume.Properties.Appearance.BackColor")));
            this.checkEditVolume.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditVolume.Properties.Caption = resources.GetString("checkEditVolume.Properties.Caption");
            // 
            // checkEditVolumeUOM
            // 
            resources.ApplyResources(this.checkEditVolumeUOM, "checkEditVolumeUOM");
            this.checkEditVolumeUOM.Name = "checkEditVolumeUOM";
            this.checkEditVolumeUOM.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditVolumeUOM.Properties.Appearance.BackColor")));
            this.checkEditVolumeUOM.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditVolumeUOM.Properties.Caption = resources.GetString("checkEditVolumeUOM.Properties.Caption");
            // 
            // txtUomBonusPoint
            // 
            resources.ApplyResources(this.txtUomBonusPoint, "txtUomBonusPoint");
            this.txtUomBonusPoint.Name = "txtUomBonusPoint";
            // 
            // txtUomFOCLevel
            // 
            resources.ApplyResources(this.txtUomFOCLevel, "txtUomFOCLevel");
            this.txtUomFOCLevel.Name = "txtUomFOCLevel";
            // 
            // txtUomFOCQty
            // 
            resources.ApplyResources(this.txtUomFOCQty, "txtUomFOCQty");
            this.txtUomFOCQty.Name = "txtUomFOCQty";
            // 
            // txtVolume
            // 
            resources.ApplyResources(this.txtVolume, "txtVolume");
            this.txtVolume.Name = "txtVolume";
            // 
            // txtUomBonusPointQty
            // 
            resources.ApplyResources(this.txtUomBonusPointQty, "txtUomBonusPointQty");
            this.txtUomBonusPointQty.Name = "txtUomBonusPointQty";
            // 
            // txtVolumeUOM
            // 
            resources.ApplyResources(this.txtVolumeUOM, "txtVolumeUOM");
            this.txtVolumeUOM.Name = "txtVolumeUOM";
            // 
            // txtWeightUOM
            // 
            resources.ApplyResources(this.txtWeightUOM, "txtWeightUOM");
            this.txtWeightUOM.Name = "txtWeightUOM";
            // 
            // cbAutoUOMConv
            // 
            resources.ApplyResources(this.cbAutoUOMConv, "cbAutoUOMConv");
            this.cbAutoUOMConv.Name = "cbAutoUOMConv";
            this.cbAutoUOMConv.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbAutoUOMConv.Properties.Buttons"))))});
            this.cbAutoUOMConv.Properties.Items.AddRange(new object[] {
            resources.GetString("cbAutoUOMConv.Properties.Items"),
            resources.GetString("cbAutoUOMConv.Properties.Items1")});
            // 
            // cbCalcBonusPoint
            // 
            resources.ApplyResources(this.cbCalcBonusPoint, "cbCalcBonusPoint");
            this.cbCalcBonusPoint.Name = "cbCalcBonusPoint";
            this.cbCalcBonusPoint.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCalcBonusPoint.Properties.Buttons"))))});
            this.cbCalcBonusPoint.Properties.Items.AddRange(new object[] {
            resources.GetString("cbCalcBonusPoint.Properties.Items"),
            resources.GetString("cbCalcBonusPoint.Properties.Items1")});
            // 
            // cbBackOrderControl
            // 
            resources.ApplyResources(this.cbBackOrderControl, "cbBackOrderControl");
            this.cbBackOrderControl.Name = "cbBackOrderControl";
            this.cbBackOrderControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBackOrderControl.Properties.Buttons"))))});
            this.cbBackOrderControl.Properties.Items.AddRange(new object[] {
            resources.GetString("cbBackOrderControl.Properties.Items"),
            resources.GetString("cbBackOrderControl.Properties.Items1")});
            // 
            // cbStockControl
            // 
            resources.ApplyResources(this.cbStockControl, "cbStockControl");
            this.cbStockControl.Name = "cbStockControl";
            this.cbStockControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStockControl.Properties.Buttons"))))});
            this.cbStockControl.Properties.Items.AddRange(new object[] {
            resources.GetString("cbStockControl.Properties.Items"),
            resources.GetString("cbStockControl.Properties.Items1")});
            // 
            // cbSerialNo
            // 
            resources.ApplyResources(this.cbSerialNo, "cbSerialNo");
            this.cbSerialNo.Name = "cbSerialNo";
            this.cbSerialNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSerialNo.Properties.Buttons"))))});
            this.cbSerialNo.Properties.Items.AddRange(new object[] {
            resources.GetString("cbSerialNo.Properties.Items"),
            resources.GetString("cbSerialNo.Properties.Items1")});
            // 
            // cbBatchNo
            // 
            resources.ApplyResources(this.cbBatchNo, "cbBatchNo");
            this.cbBatchNo.Name = "cbBatchNo";
            this.cbBatchNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBatchNo.Properties.Buttons"))))});
            this.cbBatchNo.Properties.Items.AddRange(new object[] {
            resources.GetString("cbBatchNo.Properties.Items"),
            resources.GetString("cbBatchNo.Properties.Items1")});
            // 
            // cbPromoter
            // 
            resources.ApplyResources(this.cbPromoter, "cbPromoter");
            this.cbPromoter.Name = "cbPromoter";
            this.cbPromoter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbPromoter.Properties.Buttons"))))});
            this.cbPromoter.Properties.Items.AddRange(new object[] {
            resources.GetString("cbPromoter.Properties.Items"),
            resources.GetString("cbPromoter.Properties.Items1")});
            // 
            // cbDiscontinued
            // 
            resources.ApplyResources(this.cbDiscontinued, "cbDiscontinued");
            this.cbDiscontinued.Name = "cbDiscontinued";
            this.cbDiscontinued.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDiscontinued.Properties.Buttons"))))});
            this.cbDiscontinued.Properties.Items.AddRange(new object[] {
            resources.GetString("cbDiscontinued.Properties.Items"),
            resources.GetString("cbDiscontinued.Properties.Items1")});
            // 
            // cbIsActive
            // 
            resources.ApplyResources(this.cbIsActive, "cbIsActive");
            this.cbIsActive.Name = "cbIsActive";
            this.cbIsActive.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbIsActive.Properties.Buttons"))))});
            this.cbIsActive.Properties.Items.AddRange(new object[] {
            resources.GetString("cbIsActive.Properties.Items"),
            resources.GetString("cbIsActive.Properties.Items1")});
            // 
            // txtBarCode
            // 
            resources.ApplyResources(this.txtBarCode, "txtBarCode");
            this.txtBarCode.Name = "txtBarCode";
            // 
            // txtStandardCost
            // 
            resources.ApplyResources(this.txtStandardCost, "txtStandardCost");
            this.txtStandardCost.Name = "txtStandardCost";
            // 
            // txtReOQty
            // 
            resources.ApplyResources(this.txtReOQty, "txtReOQty");
            this.txtReOQty.Name = "txtReOQty";
            // 
            // txtReOLevel
            // 
            resources.ApplyResources(this.txtReOLevel, "txtReOLevel");
            this.txtReOLevel.Name = "txtReOLevel";
            // 
            // txtMinQty
            // 
            resources.ApplyResources(this.txtMinQty, "txtMinQty");
            this.txtMinQty.Name = "txtMinQty";
            // 
            // txtNormalLevel
            // 
            resources.ApplyResources(this.txtNormalLevel, "txtNormalLevel");
            this.txtNormalLevel.Name = "txtNormalLevel";
            // 
            // txtMaxQty
            // 
            resources.ApplyResources(this.txtMaxQty, "txtMaxQty");
            this.txtMaxQty.Name = "txtMaxQty";
            // 
            // txtStandardSellingPrice2
            // 
            resources.ApplyResources(this.txtStandardSellingPrice2, "txtStandardSellingPrice2");
            this.txtStandardSellingPrice2.Name = "txtStandardSellingPrice2";
            // 
            // txtMinSalePrice
            // 
            resources.ApplyResources(this.txtMinSalePrice, "txtMinSalePrice");
            this.txtMinSalePrice.Name = "txtMinSalePrice";
            // 
            // txtMaxPurchasePrice
            // 
            resources.ApplyResources(this.txtMaxPurchasePrice, "txtMaxPurchasePrice");
            this.txtMaxPurchasePrice.Name = "txtMaxPurchasePrice";
            // 
            // txtMinPurchasePrice
            // 
            resources.ApplyResources(this.txtMinPurchasePrice, "txtMinPurchasePrice");
            this.txtMinPurchasePrice.Name = "txtMinPurchasePrice";
            // 
            // txtStandardSellingPrice
            // 
            resources.ApplyResources(this.txtStandardSellingPrice, "txtStandardSellingPrice");
            this.txtStandardSellingPrice.Name = "txtStandardSellingPrice";
            // 
            // txtMaxSalePrice
            // 
            resources.ApplyResources(this.txtMaxSalePrice, "txtMaxSalePrice");
            this.txtMaxSalePrice.Name = "txtMaxSalePrice";
            // 
            // cbedtCostingMethod
            // 
            resources.ApplyResources(this.cbedtCostingMethod, "cbedtCostingMethod");
            this.cbedtCostingMethod.Name = "cbedtCostingMethod";
            this.cbedtCostingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtCostingMethod.Properties.Buttons"))))});
            // 
            // txtDutyRate
            // 
            resources.ApplyResources(this.txtDutyRate, "txtDutyRate");
            this.txtDutyRate.Name = "txtDutyRate";
            // 
            // txtLeadTime
            // 
            resources.ApplyResources(this.txtLeadTime, "txtLeadTime");
            this.txtLeadTime.Name = "txtLeadTime";
            // 
            // luedtTaxType
            // 
            resources.ApplyResources(this.luedtTaxType, "luedtTaxType");
            this.luedtTaxType.Name = "luedtTaxType";
            this.luedtTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtTaxType.Properties.Buttons"))))});
            // 
            // luedtItemType
            // 
            resources.ApplyResources(this.luedtItemType, "luedtItemType");
            this.luedtItemType.Name = "luedtItemType";
            this.luedtItemType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luedtItemType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtItemType.Properties.Buttons"))))});
            // 
            // luedtItemGroup
            // 
            resources.ApplyResources(this.luedtItemGroup, "luedtItemGroup");
            this.luedtItemGroup.Name = "luedtItemGroup";
            this.luedtItemGroup.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luedtItemGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtItemGroup.Properties.Buttons"))))});
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // txtDesc2
            // 
            resources.ApplyResources(this.txtDesc2, "txtDesc2");
            this.txtDesc2.Name = "txtDesc2";
            // 
            // lblItemUOM
            // 
            resources.ApplyResources(this.lblItemUOM, "lblItemUOM");
            this.lblItemUOM.Name = "lblItemUOM";
            // 
            // lblItem
            // 
            resources.ApplyResources(this.lblItem, "lblItem");
            this.lblItem.Name = "lblItem";
            // 
            // checkEditBarCode
            // 
            resources.ApplyResources(this.checkEditBarCode, "checkEditBarCode");
            this.checkEditBarCode.Name = "checkEditBarCode";
            this.checkEditBarCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditBarCode.Properties.Appearance.BackColor")));
            this.checkEditBarCode.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditBarCode.Properties.Caption = resources.GetString("checkEditBarCode.Properties.Caption");
            // 
            // checkEditReOQty
            // 
            resources.ApplyResources(this.checkEditReOQty, "checkEditReOQty");
            this.checkEditReOQty.Name = "checkEditReOQty";
            this.checkEditReOQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditReOQty.Properties.Appearance.BackColor")));
            this.checkEditReOQty.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditReOQty.Properties.Caption = resources.GetString("checkEditReOQty.Properties.Caption");
            // 
            // checkEditReOLevel
            // 
            resources.ApplyResources(this.checkEditReOLevel, "checkEditReOLevel");
            this.checkEditReOLevel.Name = "checkEditReOLevel";
            this.checkEditReOLevel.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditReOLevel.Properties.Appearance.BackColor")));
            this.checkEditReOLevel.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditReOLevel.Properties.Caption = resources.GetString("checkEditReOLevel.Properties.Caption");
            // 
            // checkEditNormalLevel
            // 
            resources.ApplyResources(this.checkEditNormalLevel, "checkEditNormalLevel");
            this.checkEditNormalLevel.Name = "checkEditNormalLevel";
            this.checkEditNormalLevel.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditNormalLevel.Properties.Appearance.BackColor")));
            this.checkEditNormalLevel.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditNormalLevel.Properties.Caption = resources.GetString("checkEditNormalLevel.Properties.Caption");
            // 
            // checkEditMaxQty
            // 
            resources.ApplyResources(this.checkEditMaxQty, "checkEditMaxQty");
            this.checkEditMaxQty.Name = "checkEditMaxQty";
            this.checkEditMaxQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditMaxQty.Properties.Appearance.BackColor")));
            this.checkEditMaxQty.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMaxQty.Properties.Caption = resources.GetString("checkEditMaxQty.Properties.Caption");
            // 
            // checkEditMinQty
            // 
            resources.ApplyResources(this.checkEditMinQty, "checkEditMinQty");
            this.checkEditMinQty.Name = "checkEditMinQty";
            this.checkEditMinQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditMinQty.Properties.Appearance.BackColor")));
            this.checkEditMinQty.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMinQty.Properties.Caption = resources.GetString("checkEditMinQty.Properties.Caption");
            // 
            // checkEditMaxPurchasePrice
            // 
            resources.ApplyResources(this.checkEditMaxPurchasePrice, "checkEditMaxPurchasePrice");
            this.checkEditMaxPurchasePrice.Name = "checkEditMaxPurchasePrice";
            this.checkEditMaxPurchasePrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditMaxPurchasePrice.Properties.Appearance.BackColor")));
            this.checkEditMaxPurchasePrice.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMaxPurchasePrice.Properties.Caption = resources.GetString("checkEditMaxPurchasePrice.Properties.Caption");
            // 
            // checkEditMinPurchasePrice
            // 
            resources.ApplyResources(this.checkEditMinPurchasePrice, "checkEditMinPurchasePrice");
            this.checkEditMinPurchasePrice.Name = "checkEditMinPurchasePrice";
            this.checkEditMinPurchasePrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditMinPurchasePrice.Properties.Appearance.BackColor")));
            this.checkEditMinPurchasePrice.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMinPurchasePrice.Properties.Caption = resources.GetString("checkEditMinPurchasePrice.Properties.Caption");
            // 
            // checkEditMaxSalePrice
            // 
            resources.ApplyResources(this.checkEditMaxSalePrice, "checkEditMaxSalePrice");
            this.checkEditMaxSalePrice.Name = "checkEditMaxSalePrice";
            this.checkEditMaxSalePrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditMaxSalePrice.Properties.Appearance.BackColor")));
            this.checkEditMaxSalePrice.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMaxSalePrice.Properties.Caption = resources.GetString("checkEditMaxSalePrice.Properties.Caption");
            // 
            // checkEditMinSalePrice
            // 
            resources.ApplyResources(this.checkEditMinSalePrice, "checkEditMinSalePrice");
            this.checkEditMinSalePrice.Name = "checkEditMinSalePrice";
            this.checkEditMinSalePrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditMinSalePrice.Properties.Appearance.BackColor")));
            this.checkEditMinSalePrice.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditMinSalePrice.Properties.Caption = resources.GetString("checkEditMinSalePrice.Properties.Caption");
            // 
            // checkEditCost
            // 
            resources.ApplyResources(this.checkEditCost, "checkEditCost");
            this.checkEditCost.Name = "checkEditCost";
            this.checkEditCost.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditCost.Properties.Appearance.BackColor")));
            this.checkEditCost.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditCost.Properties.Caption = resources.GetString("checkEditCost.Properties.Caption");
            // 
            // checkEditPrice2
            // 
            resources.ApplyResources(this.checkEditPrice2, "checkEditPrice2");
            this.checkEditPrice2.Name = "checkEditPrice2";
            this.checkEditPrice2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditPrice2.Properties.Appearance.BackColor")));
            this.checkEditPrice2.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditPrice2.Properties.Caption = resources.GetString("checkEditPrice2.Properties.Caption");
            // 
            // checkEditPrice
            // 
            resources.ApplyResources(this.checkEditPrice, "checkEditPrice");
            this.checkEditPrice.Name = "checkEditPrice";
            this.checkEditPrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditPrice.Properties.Appearance.BackColor")));
            this.checkEditPrice.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditPrice.Properties.Caption = resources.GetString("checkEditPrice.Properties.Caption");
            // 
            // checkEditIsCalcBonusPoint
            // 
            resources.ApplyResources(this.checkEditIsCalcBonusPoint, "checkEditIsCalcBonusPoint");
            this.checkEditIsCalcBonusPoint.Name = "checkEditIsCalcBonusPoint";
            this.checkEditIsCalcBonusPoint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditIsCalcBonusPoint.Properties.Appearance.BackColor")));
            this.checkEditIsCalcBonusPoint.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditIsCalcBonusPoint.Properties.Caption = resources.GetString("checkEditIsCalcBonusPoint.Properties.Caption");
            // 
            // chkEdtTaxType
            // 
            resources.ApplyResources(this.chkEdtTaxType, "chkEdtTaxType");
            this.chkEdtTaxType.Name = "chkEdtTaxType";
            this.chkEdtTaxType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtTaxType.Properties.Appearance.BackColor")));
            this.chkEdtTaxType.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtTaxType.Properties.Caption = resources.GetString("chkEdtTaxType.Properties.Caption");
            // 
            // checkEditActive
            // 
            resources.ApplyResources(this.checkEditActive, "checkEditActive");
            this.checkEditActive.Name = "checkEditActive";
            this.checkEditActive.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditActive.Properties.Appearance.BackColor")));
            this.checkEditActive.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditActive.Properties.Caption = resources.GetString("checkEditActive.Properties.Caption");
            // 
            // chkEdtItemType
            // 
            resources.ApplyResources(this.chkEdtItemType, "chkEdtItemType");
            this.chkEdtItemType.Name = "chkEdtItemType";
            this.chkEdtItemType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtItemType.Properties.Appearance.BackColor")));
            this.chkEdtItemType.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtItemType.Properties.Caption = resources.GetString("chkEdtItemType.Properties.Caption");
            // 
            // chkEdtDesc2
            // 
            resources.ApplyResources(this.chkEdtDesc2, "chkEdtDesc2");
            this.chkEdtDesc2.Name = "chkEdtDesc2";
            this.chkEdtDesc2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDesc2.Properties.Appearance.BackColor")));
            this.chkEdtDesc2.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDesc2.Properties.Caption = resources.GetString("chkEdtDesc2.Properties.Caption");
            // 
            // checkEditBackOrderControl
            // 
            resources.ApplyResources(this.checkEditBackOrderControl, "checkEditBackOrderControl");
            this.checkEditBackOrderControl.Name = "checkEditBackOrderControl";
            this.checkEditBackOrderControl.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditBackOrderControl.Properties.Appearance.BackColor")));
            this.checkEditBackOrderControl.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditBackOrderControl.Properties.Caption = resources.GetString("checkEditBackOrderControl.Properties.Caption");
            // 
            // chkEdtBatchNo
            // 
            resources.ApplyResources(this.chkEdtBatchNo, "chkEdtBatchNo");
            this.chkEdtBatchNo.Name = "chkEdtBatchNo";
            this.chkEdtBatchNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtBatchNo.Properties.Appearance.BackColor")));
            this.chkEdtBatchNo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtBatchNo.Properties.Caption = resources.GetString("chkEdtBatchNo.Properties.Caption");
            // 
            // checkEditPromoter
            // 
            resources.ApplyResources(this.checkEditPromoter, "checkEditPromoter");
            this.checkEditPromoter.Name = "checkEditPromoter";
            this.checkEditPromoter.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditPromoter.Properties.Appearance.BackColor")));
            this.checkEditPromoter.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditPromoter.Properties.Caption = resources.GetString("checkEditPromoter.Properties.Caption");
            // 
            // chkEdtLeadTime
            // 
            resources.ApplyResources(this.chkEdtLeadTime, "chkEdtLeadTime");
            this.chkEdtLeadTime.Name = "chkEdtLeadTime";
            this.chkEdtLeadTime.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtLeadTime.Properties.Appearance.BackColor")));
            this.chkEdtLeadTime.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtLeadTime.Properties.Caption = resources.GetString("chkEdtLeadTime.Properties.Caption");
            // 
            // chkEdtStockControl
            // 
            resources.ApplyResources(this.chkEdtStockControl, "chkEdtStockControl");
            this.chkEdtStockControl.Name = "chkEdtStockControl";
            this.chkEdtStockControl.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtStockControl.Properties.Appearance.BackColor")));
            this.chkEdtStockControl.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtStockControl.Properties.Caption = resources.GetString("chkEdtStockControl.Properties.Caption");
            // 
            // chkEdtCostingMethod
            // 
            resources.ApplyResources(this.chkEdtCostingMethod, "chkEdtCostingMethod");
            this.chkEdtCostingMethod.Name = "chkEdtCostingMethod";
            this.chkEdtCostingMethod.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtCostingMethod.Properties.Appearance.BackColor")));
            this.chkEdtCostingMethod.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtCostingMethod.Properties.Caption = resources.GetString("chkEdtCostingMethod.Properties.Caption");
            // 
            // checkEditDiscontinued
            // 
            resources.ApplyResources(this.checkEditDiscontinued, "checkEditDiscontinued");
            this.checkEditDiscontinued.Name = "checkEditDiscontinued";
            this.checkEditDiscontinued.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditDiscontinued.Properties.Appearance.BackColor")));
            this.checkEditDiscontinued.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditDiscontinued.Properties.Caption = resources.GetString("checkEditDiscontinued.Properties.Caption");
            // 
            // chkEdtItemGroup
            // 
            resources.ApplyResources(this.chkEdtItemGroup, "chkEdtItemGroup");
            this.chkEdtItemGroup.Name = "chkEdtItemGroup";
            this.chkEdtItemGroup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtItemGroup.Properties.Appearance.BackColor")));
            this.chkEdtItemGroup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtItemGroup.Properties.Caption = resources.GetString("chkEdtItemGroup.Properties.Caption");
            // 
            // chkEdtDutyRate
            // 
            resources.ApplyResources(this.chkEdtDutyRate, "chkEdtDutyRate");
            this.chkEdtDutyRate.Name = "chkEdtDutyRate";
            this.chkEdtDutyRate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDutyRate.Properties.Appearance.BackColor")));
            this.chkEdtDutyRate.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDutyRate.Properties.Caption = resources.GetString("chkEdtDutyRate.Properties.Caption");
            // 
            // chkEdtSerialNo
            // 
            resources.ApplyResources(this.chkEdtSerialNo, "chkEdtSerialNo");
            this.chkEdtSerialNo.Name = "chkEdtSerialNo";
            this.chkEdtSerialNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtSerialNo.Properties.Appearance.BackColor")));
            this.chkEdtSerialNo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtSerialNo.Properties.Caption = resources.GetString("chkEdtSerialNo.Properties.Caption");
            // 
            // checkEditAutoUOMConversion
            // 
            resources.ApplyResources(this.checkEditAutoUOMConversion, "checkEditAutoUOMConversion");
            this.checkEditAutoUOMConversion.Name = "checkEditAutoUOMConversion";
            this.checkEditAutoUOMConversion.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditAutoUOMConversion.Properties.Appearance.BackColor")));
            this.checkEditAutoUOMConversion.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditAutoUOMConversion.Properties.Caption = resources.GetString("checkEditAutoUOMConversion.Properties.Caption");
            // 
            // chkEdtDesc
            // 
            resources.ApplyResources(this.chkEdtDesc, "chkEdtDesc");
            this.chkEdtDesc.Name = "chkEdtDesc";
            this.chkEdtDesc.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDesc.Properties.Appearance.BackColor")));
            this.chkEdtDesc.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDesc.Properties.Caption = resources.GetString("chkEdtDesc.Properties.Caption");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // lblAffectedRows
            // 
            this.lblAffectedRows.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.Name = "lblAffectedRows";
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
            // FormItemRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.MaximizeBox = false;
            this.Name = "FormItemRangeSet";
            this.Load += new System.EventHandler(this.FormItemRangeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtPurchaseTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOther2)).EndInit();
            this.pnOther2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtShelf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShelf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomRedeemBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRedeemBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOther)).EndInit();
            this.pnOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFOCLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBonusPointQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWeightUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditVolumeUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomFOCLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomFOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUomBonusPointQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolumeUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeightUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoUOMConv.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCalcBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBackOrderControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStockControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPromoter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDiscontinued.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNormalLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardSellingPrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardSellingPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbedtCostingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDutyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeadTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReOQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReOLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNormalLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMaxQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMinQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMaxPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMinPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMaxSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMinSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsCalcBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBackOrderControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPromoter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLeadTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtStockControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtCostingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDiscontinued.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDutyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtSerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoUOMConversion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDesc.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private System.Windows.Forms.Label lblAffectedRows;
        private DevExpress.XtraEditors.PanelControl pnOther2;
        private DevExpress.XtraEditors.TextEdit txtShelf;
        private DevExpress.XtraEditors.TextEdit txtWeight;
        private DevExpress.XtraEditors.CheckEdit checkEditShelf;
        private DevExpress.XtraEditors.TextEdit txtUomRedeemBonusPoint;
        private DevExpress.XtraEditors.CheckEdit checkEditRedeemBonusPoint;
        private DevExpress.XtraEditors.CheckEdit checkEditWeight;
        private DevExpress.XtraEditors.PanelControl pnOther;
        private DevExpress.XtraEditors.CheckEdit checkEditFOCLevel;
        private DevExpress.XtraEditors.CheckEdit checkEditFOCQty;
        private DevExpress.XtraEditors.CheckEdit checkEditBonusPointQty;
        private DevExpress.XtraEditors.CheckEdit checkEditBonusPoint;
        private DevExpress.XtraEditors.CheckEdit checkEditWeightUOM;
        private DevExpress.XtraEditors.CheckEdit checkEditVolume;
        private DevExpress.XtraEditors.CheckEdit checkEditVolumeUOM;
        private DevExpress.XtraEditors.TextEdit txtUomBonusPoint;
        private DevExpress.XtraEditors.TextEdit txtUomFOCLevel;
        private DevExpress.XtraEditors.TextEdit txtUomFOCQty;
        private DevExpress.XtraEditors.TextEdit txtVolume;
        private DevExpress.XtraEditors.TextEdit txtUomBonusPointQty;
        private DevExpress.XtraEditors.TextEdit txtVolumeUOM;
        private DevExpress.XtraEditors.TextEdit txtWeightUOM;
        private DevExpress.XtraEditors.ComboBoxEdit cbAutoUOMConv;
        private DevExpress.XtraEditors.ComboBoxEdit cbCalcBonusPoint;
        private DevExpress.XtraEditors.ComboBoxEdit cbBackOrderControl;
        private DevExpress.XtraEditors.ComboBoxEdit cbStockControl;
        private DevExpress.XtraEditors.ComboBoxEdit cbSerialNo;
        private DevExpress.XtraEditors.ComboBoxEdit cbBatchNo;
        private DevExpress.XtraEditors.ComboBoxEdit cbPromoter;
        private DevExpress.XtraEditors.ComboBoxEdit cbDiscontinued;
        private DevExpress.XtraEditors.ComboBoxEdit cbIsActive;
        private DevExpress.XtraEditors.TextEdit txtBarCode;
        private DevExpress.XtraEditors.TextEdit txtStandardCost;
        private DevExpress.XtraEditors.TextEdit txtReOQty;
        private DevExpress.XtraEditors.TextEdit txtReOLevel;
        private DevExpress.XtraEditors.TextEdit txtMinQty;
        private DevExpress.XtraEditors.TextEdit txtNormalLevel;
        private DevExpress.XtraEditors.TextEdit txtMaxQty;
        private DevExpress.XtraEditors.TextEdit txtStandardSellingPrice2;
        private DevExpress.XtraEditors.TextEdit txtMinSalePrice;
        private DevExpress.XtraEditors.TextEdit txtMaxPurchasePrice;
        private DevExpress.XtraEditors.TextEdit txtMinPurchasePrice;
        private DevExpress.XtraEditors.TextEdit txtStandardSellingPrice;
        private DevExpress.XtraEditors.TextEdit txtMaxSalePrice;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtCostingMethod;
        private DevExpress.XtraEditors.TextEdit txtDutyRate;
        private DevExpress.XtraEditors.TextEdit txtLeadTime;
        private DevExpress.XtraEditors.LookUpEdit luedtTaxType;
        private DevExpress.XtraEditors.LookUpEdit luedtItemType;
        private DevExpress.XtraEditors.LookUpEdit luedtItemGroup;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraEditors.TextEdit txtDesc2;
        private DevExpress.XtraEditors.LabelControl lblItemUOM;
        private DevExpress.XtraEditors.LabelControl lblItem;
        private DevExpress.XtraEditors.CheckEdit checkEditBarCode;
        private DevExpress.XtraEditors.CheckEdit checkEditReOQty;
        private DevExpress.XtraEditors.CheckEdit checkEditReOLevel;
        private DevExpress.XtraEditors.CheckEdit checkEditNormalLevel;
        private DevExpress.XtraEditors.CheckEdit checkEditMaxQty;
        private DevExpress.XtraEditors.CheckEdit checkEditMinQty;
        private DevExpress.XtraEditors.CheckEdit checkEditMaxPurchasePrice;
        private DevExpress.XtraEditors.CheckEdit checkEditMinPurchasePrice;
        private DevExpress.XtraEditors.CheckEdit checkEditMaxSalePrice;
        private DevExpress.XtraEditors.CheckEdit checkEditMinSalePrice;
        private DevExpress.XtraEditors.CheckEdit checkEditCost;
        private DevExpress.XtraEditors.CheckEdit checkEditPrice2;
        private DevExpress.XtraEditors.CheckEdit checkEditPrice;
        private DevExpress.XtraEditors.CheckEdit checkEditIsCalcBonusPoint;
        private DevExpress.XtraEditors.CheckEdit chkEdtTaxType;
        private DevExpress.XtraEditors.CheckEdit checkEditActive;
        private DevExpress.XtraEditors.CheckEdit chkEdtItemType;
        private DevExpress.XtraEditors.CheckEdit chkEdtDesc2;
        private DevExpress.XtraEditors.CheckEdit checkEditBackOrderControl;
        private DevExpress.XtraEditors.CheckEdit chkEdtBatchNo;
        private DevExpress.XtraEditors.CheckEdit checkEditPromoter;
        private DevExpress.XtraEditors.CheckEdit chkEdtLeadTime;
        private DevExpress.XtraEditors.CheckEdit chkEdtStockControl;
        private DevExpress.XtraEditors.CheckEdit chkEdtCostingMethod;
        private DevExpress.XtraEditors.CheckEdit checkEditDiscontinued;
        private DevExpress.XtraEditors.CheckEdit chkEdtItemGroup;
        private DevExpress.XtraEditors.CheckEdit chkEdtDutyRate;
        private DevExpress.XtraEditors.CheckEdit chkEdtSerialNo;
        private DevExpress.XtraEditors.CheckEdit checkEditAutoUOMConversion;
        private DevExpress.XtraEditors.CheckEdit chkEdtDesc;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseTaxType;
        private DevExpress.XtraEditors.CheckEdit chkEdtPurchaseTaxType;
    }
}
