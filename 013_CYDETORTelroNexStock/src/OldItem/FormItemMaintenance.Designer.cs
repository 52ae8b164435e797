namespace CYDETOR.TelroNex.Stock.OldItem {
    using System;
    
    
    /// <summary>
    ///Represents the Maintenance Window for item.
    ///</summary>
    public partial class FormItemMaintenance {
        
        private void InitializeComponentPart2() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemMaintenance));
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSaveNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnEdt)).BeginInit();
            this.pnEdt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnOK)).BeginInit();
            this.pnOK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnDetailDetailMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnDetailDetailTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblItemCode
            // 
            resources.ApplyResources(this.lblItemCode, "lblItemCode");
            this.lblItemCode.Name = "lblItemCode";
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
            // txtLeadTime
            // 
            resources.ApplyResources(this.txtLeadTime, "txtLeadTime");
            this.txtLeadTime.Name = "txtLeadTime";
            // 
            // txtDesc1
            // 
            resources.ApplyResources(this.txtDesc1, "txtDesc1");
            this.txtDesc1.Name = "txtDesc1";
            // 
            // txtDesc2
            // 
            resources.ApplyResources(this.txtDesc2, "txtDesc2");
            this.txtDesc2.Name = "txtDesc2";
            // 
            // tabCtrDtlItem
            // 
            this.tabCtrDtlItem.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.tabCtrDtlItem, "tabCtrDtlItem");
            this.tabCtrDtlItem.Name = "tabCtrDtlItem";
            this.tabCtrDtlItem.SelectedTabPage = this.tabUOM;
            this.tabCtrDtlItem.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                        this.tabUOM,
                        this.tabItemBatch,
                        this.tabReplacementItem,
                        this.tabSubCode,
                        this.tabBOM,
                        this.tabImg,
                        this.tabFurtDesc,
                        this.tabExternalLink,
                        this.tabNote});
            // 
            // tabUOM
            // 
            this.tabUOM.Controls.Add(this.pnTab2);
            this.tabUOM.Controls.Add(this.pnMultiUOM);
            this.tabUOM.Controls.Add(this.pnUOM);
            resources.ApplyResources(this.tabUOM, "tabUOM");
            this.tabUOM.Name = "tabUOM";
            // 
            // pnTab2
            // 
            this.pnTab2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTab2.Controls.Add(this.tabCtrDtlUOM);
            this.pnTab2.Controls.Add(this.pnlblUOMStatus);
            resources.ApplyResources(this.pnTab2, "pnTab2");
            this.pnTab2.Name = "pnTab2";
            // 
            // tabCtrDtlUOM
            // 
            this.tabCtrDtlUOM.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.tabCtrDtlUOM, "tabCtrDtlUOM");
            this.tabCtrDtlUOM.Name = "tabCtrDtlUOM";
            this.tabCtrDtlUOM.SelectedTabPage = this.tabCostAndPrice;
            this.tabCtrDtlUOM.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                        this.tabCostAndPrice,
                        this.tabStockLevel,
                        this.tabPriceBook,
                        this.tabCustomer,
                        this.tabSupplier,
                        this.tabOthers,
                        this.tabOpenBal,
                        this.tabPOSPricePlan});
            // 
            // tabCostAndPrice
            // 
            this.tabCostAndPrice.Controls.Add(this.gcUpToDateCost);
            this.tabCostAndPrice.Controls.Add(this.gcUomCost);
            this.tabCostAndPrice.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tabCostAndPrice, "tabCostAndPrice");
            this.tabCostAndPrice.Name = "tabCostAndPrice";
            // 
            // gcUpToDateCost
            // 
            this.gcUpToDateCost.Controls.Add(this.ucUtdCost1);
            resources.ApplyResources(this.gcUpToDateCost, "gcUpToDateCost");
            this.gcUpToDateCost.Name = "gcUpToDateCost";
            // 
            // ucUtdCost1
            // 
            resources.ApplyResources(this.ucUtdCost1, "ucUtdCost1");
            this.ucUtdCost1.Name = "ucUtdCost1";
            // 
            // gcUomCost
            // 
            this.gcUomCost.Controls.Add(this.txtStandardCost);
            this.gcUomCost.Controls.Add(this.lblRealCost);
            this.gcUomCost.Controls.Add(this.txtRealCost);
            this.gcUomCost.Controls.Add(this.lblUOM);
            resources.ApplyResources(this.gcUomCost, "gcUomCost");
            this.gcUomCost.Name = "gcUomCost";
            // 
            // txtStandardCost
            // 
            resources.ApplyResources(this.txtStandardCost, "txtStandardCost");
            this.txtStandardCost.Name = "txtStandardCost";
            // 
            // lblRealCost
            // 
            resources.ApplyResources(this.lblRealCost, "lblRealCost");
            this.lblRealCost.Name = "lblRealCost";
            // 
            // txtRealCost
            // 
            resources.ApplyResources(this.txtRealCost, "txtRealCost");
            this.txtRealCost.Name = "txtRealCost";
            this.txtRealCost.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtRealCost.Properties.Appearance.BackColor")));
            this.txtRealCost.Properties.Appearance.Options.UseBackColor = true;
            this.txtRealCost.Properties.ReadOnly = true;
            // 
            // lblUOM
            // 
            resources.ApplyResources(this.lblUOM, "lblUOM");
            this.lblUOM.Name = "lblUOM";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtStandardSellingPrice2);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.txtMinSalePrice);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.lblMaxPurchasePrice);
            this.groupBox3.Controls.Add(this.lblMinPurchasePrice);
            this.groupBox3.Controls.Add(this.txtMaxPurchasePrice);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.txtMinPurchasePrice);
            this.groupBox3.Controls.Add(this.txtUOMPrice);
            this.groupBox3.Controls.Add(this.txtMaxSalePrice);
            this.groupBox3.Controls.Add(this.label26);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            // 
            // txtStandardSellingPrice2
            // 
            resources.ApplyResources(this.txtStandardSellingPrice2, "txtStandardSellingPrice2");
            this.txtStandardSellingPrice2.Name = "txtStandardSellingPrice2";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtMinSalePrice
            // 
            resources.ApplyResources(this.txtMinSalePrice, "txtMinSalePrice");
            this.txtMinSalePrice.Name = "txtMinSalePrice";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // lblMaxPurchasePrice
            // 
            resources.ApplyResources(this.lblMaxPurchasePrice, "lblMaxPurchasePrice");
            this.lblMaxPurchasePrice.Name = "lblMaxPurchasePrice";
            // 
            // lblMinPurchasePrice
            // 
            resources.ApplyResources(this.lblMinPurchasePrice, "lblMinPurchasePrice");
            this.lblMinPurchasePrice.Name = "lblMinPurchasePrice";
            // 
            // txtMaxPurchasePrice
            // 
            resources.ApplyResources(this.txtMaxPurchasePrice, "txtMaxPurchasePrice");
            this.txtMaxPurchasePrice.Name = "txtMaxPurchasePrice";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // txtMinPurchasePrice
            // 
            resources.ApplyResources(this.txtMinPurchasePrice, "txtMinPurchasePrice");
            this.txtMinPurchasePrice.Name = "txtMinPurchasePrice";
            // 
            // txtUOMPrice
            // 
            resources.ApplyResources(this.txtUOMPrice, "txtUOMPrice");
            this.txtUOMPrice.Name = "txtUOMPrice";
            // 
            // txtMaxSalePrice
            // 
            resources.ApplyResources(this.txtMaxSalePrice, "txtMaxSalePrice");
            this.txtMaxSalePrice.Name = "txtMaxSalePrice";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // tabStockLevel
            // 
            this.tabStockLevel.Controls.Add(this.groupBoxStockLevel);
            resources.ApplyResources(this.tabStockLevel, "tabStockLevel");
            this.tabStockLevel.Name = "tabStockLevel";
            // 
            // groupBoxStockLevel
            // 
            this.groupBoxStockLevel.Controls.Add(this.lblMinQty);
            this.groupBoxStockLevel.Controls.Add(this.txtBalQty);
            this.groupBoxStockLevel.Controls.Add(this.txtReOQty);
            this.groupBoxStockLevel.Controls.Add(this.txtReOLvl);
            this.groupBoxStockLevel.Controls.Add(this.txtMinQty);
            this.groupBoxStockLevel.Controls.Add(this.lblBalQty);
            this.groupBoxStockLevel.Controls.Add(this.lblReOQty);
            this.groupBoxStockLevel.Controls.Add(this.lblReOLvl);
            this.groupBoxStockLevel.Controls.Add(this.lblMaxQty);
            this.groupBoxStockLevel.Controls.Add(this.txtNormLvl);
            this.groupBoxStockLevel.Controls.Add(this.txtMaxQty);
            this.groupBoxStockLevel.Controls.Add(this.lblNormLvl);
            resources.ApplyResources(this.groupBoxStockLevel, "groupBoxStockLevel");
            this.groupBoxStockLevel.Name = "groupBoxStockLevel";
            // 
            // lblMinQty
            // 
            resources.ApplyResources(this.lblMinQty, "lblMinQty");
            this.lblMinQty.Name = "lblMinQty";
            // 
            // txtBalQty
            // 
            resources.ApplyResources(this.txtBalQty, "txtBalQty");
            this.txtBalQty.Name = "txtBalQty";
            this.txtBalQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtBalQty.Properties.Appearance.BackColor")));
            this.txtBalQty.Properties.Appearance.Options.UseBackColor = true;
            this.txtBalQty.Properties.ReadOnly = true;
            // 
            // txtReOQty
            // 
            resources.ApplyResources(this.txtReOQty, "txtReOQty");
            this.txtReOQty.Name = "txtReOQty";
            // 
            // txtReOLvl
            // 
            resources.ApplyResources(this.txtReOLvl, "txtReOLvl");
            this.txtReOLvl.Name = "txtReOLvl";
            // 
            // txtMinQty
            // 
            resources.ApplyResources(this.txtMinQty, "txtMinQty");
            this.txtMinQty.Name = "txtMinQty";
            // 
            // lblBalQty
            // 
            resources.ApplyResources(this.lblBalQty, "lblBalQty");
            this.lblBalQty.Name = "lblBalQty";
            // 
            // lblReOQty
            // 
            resources.ApplyResources(this.lblReOQty, "lblReOQty");
            this.lblReOQty.Name = "lblReOQty";
            // 
            // lblReOLvl
            // 
            resources.ApplyResources(this.lblReOLvl, "lblReOLvl");
            this.lblReOLvl.Name = "lblReOLvl";
            // 
            // lblMaxQty
            // 
            resources.ApplyResources(this.lblMaxQty, "lblMaxQty");
            this.lblMaxQty.Name = "lblMaxQty";
            // 
            // txtNormLvl
            // 
            resources.ApplyResources(this.txtNormLvl, "txtNormLvl");
            this.txtNormLvl.Name = "txtNormLvl";
            // 
            // txtMaxQty
            // 
            resources.ApplyResources(this.txtMaxQty, "txtMaxQty");
            this.txtMaxQty.Name = "txtMaxQty";
            // 
            // lblNormLvl
            // 
            resources.ApplyResources(this.lblNormLvl, "lblNormLvl");
            this.lblNormLvl.Name = "lblNormLvl";
            // 
            // tabPriceBook
            // 
            this.tabPriceBook.Controls.Add(this.pnGrdCtrPriceBook);
            this.tabPriceBook.Controls.Add(this.pnPriceBookAdd);
            resources.ApplyResources(this.tabPriceBook, "tabPriceBook");
            this.tabPriceBook.Name = "tabPriceBook";
            // 
            // pnGrdCtrPriceBook
            // 
            this.pnGrdCtrPriceBook.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnGrdCtrPriceBook.Controls.Add(this.gridctrPriceBook);
            this.pnGrdCtrPriceBook.Controls.Add(this.pnPriceBookUp);
            resources.ApplyResources(this.pnGrdCtrPriceBook, "pnGrdCtrPriceBook");
            this.pnGrdCtrPriceBook.Name = "pnGrdCtrPriceBook";
            // 
            // gridctrPriceBook
            // 
            resources.ApplyResources(this.gridctrPriceBook, "gridctrPriceBook");
            // 
            // gridctrPriceBook.EmbeddedNavigator
            // 
            this.gridctrPriceBook.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrPriceBook.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrPriceBook.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrPriceBook.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrPriceBook.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrPriceBook.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridctrPriceBook.EmbeddedNavigator.Margin")));
            this.gridctrPriceBook.MainView = this.gvItemPrice;
            this.gridctrPriceBook.Name = "gridctrPriceBook";
            this.gridctrPriceBook.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                        this.repositoryItemCheckEdit1,
                        this.repositoryItemLookUpEditPriceCategory});
            this.gridctrPriceBook.UseEmbeddedNavigator = true;
            this.gridctrPriceBook.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                        this.gvItemPrice});
            // 
            // gvItemPrice
            // 
            this.gvItemPrice.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                        this.colPriceCategory,
                        this.colUseFixedPrice,
                        this.colFixedPrice,
                        this.colFixedDetailDiscount,
                        this.colPrice1,
                        this.colQty1,
                        this.colDetailDiscount1,
                        this.colPrice2,
                        this.colQty2,
                        this.colDetailDiscount2,
                        this.colPrice3,
                        this.colQty3,
                        this.colDetailDiscount3,
                        this.colPrice4,
                        this.colQty4,
                        this.colDetailDiscount4,
                        this.colFOCLevel,
                        this.colFOCQty,
                        this.colBonusPointQty,
                        this.colBonusPoint});
            this.gvItemPrice.GridControl = this.gridctrPriceBook;
            this.gvItemPrice.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            this.gvItemPrice.Name = "gvItemPrice";
            this.gvItemPrice.OptionsCustomization.AllowFilter = false;
            this.gvItemPrice.OptionsCustomization.AllowGroup = false;
            this.gvItemPrice.OptionsCustomization.AllowSort = false;
            this.gvItemPrice.OptionsView.ShowGroupPanel = false;
            this.gvItemPrice.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colPriceCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvItemPrice.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvItemPrice_FocusedRowChanged);
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.ColumnEdit = this.repositoryItemLookUpEditPriceCategory;
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            this.colPriceCategory.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colPriceCategory.OptionsColumn.AllowMove = false;
            this.colPriceCategory.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemLookUpEditPriceCategory
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditPriceCategory, "repositoryItemLookUpEditPriceCategory");
            this.repositoryItemLookUpEditPriceCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditPriceCategory.Buttons"))))});
            this.repositoryItemLookUpEditPriceCategory.Name = "repositoryItemLookUpEditPriceCategory";
            this.repositoryItemLookUpEditPriceCategory.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditPriceCategory_EditValueChanged);
            // 
            // colUseFixedPrice
            // 
            resources.ApplyResources(this.colUseFixedPrice, "colUseFixedPrice");
            this.colUseFixedPrice.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colUseFixedPrice.FieldName = "UseFixedPrice";
            this.colUseFixedPrice.Name = "colUseFixedPrice";
            this.colUseFixedPrice.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colUseFixedPrice.OptionsColumn.AllowMove = false;
            this.colUseFixedPrice.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colFixedPrice
            // 
            resources.ApplyResources(this.colFixedPrice, "colFixedPrice");
            this.colFixedPrice.FieldName = "FixedPrice";
            this.colFixedPrice.Name = "colFixedPrice";
            this.colFixedPrice.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colFixedPrice.OptionsColumn.AllowMove = false;
            this.colFixedPrice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colFixedPrice.OptionsFilter.AllowFilter = false;
            // 
            // colFixedDetailDiscount
            // 
            resources.ApplyResources(this.colFixedDetailDiscount, "colFixedDetailDiscount");
            this.colFixedDetailDiscount.FieldName = "FixedDetailDiscount";
            this.colFixedDetailDiscount.Name = "colFixedDetailDiscount";
            // 
            // colPrice1
            // 
            resources.ApplyResources(this.colPrice1, "colPrice1");
            this.colPrice1.FieldName = "Price1";
            this.colPrice1.Name = "colPrice1";
            this.colPrice1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice1.OptionsColumn.AllowMove = false;
            this.colPrice1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice1.OptionsFilter.AllowFilter = false;
            // 
            // colQty1
            // 
            resources.ApplyResources(this.colQty1, "colQty1");
            this.colQty1.FieldName = "Qty1";
            this.colQty1.Name = "colQty1";
            this.colQty1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colQty1.OptionsColumn.AllowMove = false;
            this.colQty1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colQty1.OptionsFilter.AllowFilter = false;
            // 
            // colDetailDiscount1
            // 
            resources.ApplyResources(this.colDetailDiscount1, "colDetailDiscount1");
            this.colDetailDiscount1.FieldName = "DetailDiscount1";
            this.colDetailDiscount1.Name = "colDetailDiscount1";
            this.colDetailDiscount1.OptionsFilter.AllowFilter = false;
            // 
            // colPrice2
            // 
            resources.ApplyResources(this.colPrice2, "colPrice2");
            this.colPrice2.FieldName = "Price2";
            this.colPrice2.Name = "colPrice2";
            this.colPrice2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice2.OptionsColumn.AllowMove = false;
            this.colPrice2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice2.OptionsFilter.AllowFilter = false;
            // 
            // colQty2
            // 
            resources.ApplyResources(this.colQty2, "colQty2");
            this.colQty2.FieldName = "Qty2";
            this.colQty2.Name = "colQty2";
            this.colQty2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colQty2.OptionsColumn.AllowMove = false;
            this.colQty2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colQty2.OptionsFilter.AllowFilter = false;
            // 
            // colDetailDiscount2
            // 
            resources.ApplyResources(this.colDetailDiscount2, "colDetailDiscount2");
            this.colDetailDiscount2.FieldName = "DetailDiscount2";
            this.colDetailDiscount2.Name = "colDetailDiscount2";
            this.colDetailDiscount2.OptionsFilter.AllowFilter = false;
            // 
            // colPrice3
            // 
            resources.ApplyResources(this.colPrice3, "colPrice3");
            this.colPrice3.FieldName = "Price3";
            this.colPrice3.Name = "colPrice3";
            this.colPrice3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice3.OptionsColumn.AllowMove = false;
            this.colPrice3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice3.OptionsFilter.AllowFilter = false;
            // 
            // colQty3
            // 
            resources.ApplyResources(this.colQty3, "colQty3");
            this.colQty3.FieldName = "Qty3";
            this.colQty3.Name = "colQty3";
            this.colQty3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colQty3.OptionsColumn.AllowMove = false;
            this.colQty3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colQty3.OptionsFilter.AllowFilter = false;
            // 
            // colDetailDiscount3
            // 
            resources.ApplyResources(this.colDetailDiscount3, "colDetailDiscount3");
            this.colDetailDiscount3.FieldName = "DetailDiscount3";
            this.colDetailDiscount3.Name = "colDetailDiscount3";
            this.colDetailDiscount3.OptionsFilter.AllowFilter = false;
            // 
            // colPrice4
            // 
            resources.ApplyResources(this.colPrice4, "colPrice4");
            this.colPrice4.FieldName = "Price4";
            this.colPrice4.Name = "colPrice4";
            this.colPrice4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice4.OptionsColumn.AllowMove = false;
            this.colPrice4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice4.OptionsFilter.AllowFilter = false;
            // 
            // colQty4
            // 
            resources.ApplyResources(this.colQty4, "colQty4");
            this.colQty4.FieldName = "Qty4";
            this.colQty4.Name = "colQty4";
            this.colQty4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colQty4.OptionsColumn.AllowMove = false;
            this.colQty4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colQty4.OptionsFilter.AllowFilter = false;
            // 
            // colDetailDiscount4
            // 
            resources.ApplyResources(this.colDetailDiscount4, "colDetailDiscount4");
            this.colDetailDiscount4.FieldName = "DetailDiscount4";
            this.colDetailDiscount4.Name = "colDetailDiscount4";
            this.colDetailDiscount4.OptionsFilter.AllowFilter = false;
            // 
            // colFOCLevel
            // 
            resources.ApplyResources(this.colFOCLevel, "colFOCLevel");
            this.colFOCLevel.FieldName = "FOCLevel";
            this.colFOCLevel.Name = "colFOCLevel";
            this.colFOCLevel.OptionsFilter.AllowFilter = false;
            // 
            // colFOCQty
            // 
            resources.ApplyResources(this.colFOCQty, "colFOCQty");
            this.colFOCQty.FieldName = "FOCQty";
            this.colFOCQty.Name = "colFOCQty";
            this.colFOCQty.OptionsFilter.AllowFilter = false;
            // 
            // colBonusPointQty
            // 
            resources.ApplyResources(this.colBonusPointQty, "colBonusPointQty");
            this.colBonusPointQty.FieldName = "BonusPointQty";
            this.colBonusPointQty.Name = "colBonusPointQty";
            this.colBonusPointQty.OptionsFilter.AllowFilter = false;
            // 
            // colBonusPoint
            // 
            resources.ApplyResources(this.colBonusPoint, "colBonusPoint");
            this.colBonusPoint.FieldName = "BonusPoint";
            this.colBonusPoint.Name = "colBonusPoint";
            this.colBonusPoint.OptionsFilter.AllowFilter = false;
            // 
            // pnPriceBookUp
            // 
            this.pnPriceBookUp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnPriceBookUp.Controls.Add(this.sbtnPriceBookUndo);
            this.pnPriceBookUp.Controls.Add(this.sbtnPriceBookDel);
            this.pnPriceBookUp.Controls.Add(this.sbtnPriceBookAdd);
            resources.ApplyResources(this.pnPriceBookUp, "pnPriceBookUp");
            this.pnPriceBookUp.Name = "pnPriceBookUp";
            // 
            // sbtnPriceBookUndo
            // 
            this.sbtnPriceBookUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnPriceBookUndo.Image")));
            resources.ApplyResources(this.sbtnPriceBookUndo, "sbtnPriceBookUndo");
            this.sbtnPriceBookUndo.Name = "sbtnPriceBookUndo";
            this.sbtnPriceBookUndo.Click += new System.EventHandler(this.sbtnPriceBookUndo_Click);
            // 
            // sbtnPriceBookDel
            // 
            this.sbtnPriceBookDel.ImageIndex = 1;
            this.sbtnPriceBookDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnPriceBookDel, "sbtnPriceBookDel");
            this.sbtnPriceBookDel.Name = "sbtnPriceBookDel";
            this.sbtnPriceBookDel.TabStop = false;
            this.sbtnPriceBookDel.Click += new System.EventHandler(this.sbtnPriceBookDel_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // sbtnPriceBookAdd
            // 
            this.sbtnPriceBookAdd.ImageIndex = 0;
            this.sbtnPriceBookAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnPriceBookAdd, "sbtnPriceBookAdd");
            this.sbtnPriceBookAdd.Name = "sbtnPriceBookAdd";
            this.sbtnPriceBookAdd.TabStop = false;
            this.sbtnPriceBookAdd.Click += new System.EventHandler(this.sbtnPriceBookAdd_Click);
            // 
            // pnPriceBookAdd
            // 
            this.pnPriceBookAdd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnPriceBookAdd.Controls.Add(this.pnFOC);
            this.pnPriceBookAdd.Controls.Add(this.lblFixedDiscount);
            this.pnPriceBookAdd.Controls.Add(this.lblFixedPrice);
            this.pnPriceBookAdd.Controls.Add(this.txtFixedDiscount);
            this.pnPriceBookAdd.Controls.Add(this.lblPriceByQty);
            this.pnPriceBookAdd.Controls.Add(this.lblDiscount);
            this.pnPriceBookAdd.Controls.Add(this.txtDiscount4);
            this.pnPriceBookAdd.Controls.Add(this.txtDiscount3);
            this.pnPriceBookAdd.Controls.Add(this.txtDiscount2);
            this.pnPriceBookAdd.Controls.Add(this.txtDiscount1);
            this.pnPriceBookAdd.Controls.Add(this.luEdtPriceCategory);
            this.pnPriceBookAdd.Controls.Add(this.lblLarger4);
            this.pnPriceBookAdd.Controls.Add(this.lblLarger3);
            this.pnPriceBookAdd.Controls.Add(this.lblLarger2);
            this.pnPriceBookAdd.Controls.Add(this.lblQty);
            this.pnPriceBookAdd.Controls.Add(this.txtPrice4);
            this.pnPriceBookAdd.Controls.Add(this.txtQty4);
            this.pnPriceBookAdd.Controls.Add(this.txtPrice3);
            this.pnPriceBookAdd.Controls.Add(this.txtQty3);
            this.pnPriceBookAdd.Controls.Add(this.txtPrice2);
            this.pnPriceBookAdd.Controls.Add(this.txtQty2);
            this.pnPriceBookAdd.Controls.Add(this.lblLarger1);
            this.pnPriceBookAdd.Controls.Add(this.txtPrice1);
            this.pnPriceBookAdd.Controls.Add(this.txtQty1);
            this.pnPriceBookAdd.Controls.Add(this.txtFixedPrice);
            this.pnPriceBookAdd.Controls.Add(this.label1);
            this.pnPriceBookAdd.Controls.Add(this.lblPrice);
            this.pnPriceBookAdd.Controls.Add(this.pnBonusPoint);
            this.pnPriceBookAdd.Controls.Add(this.chkedtUseFixedPrice);
            resources.ApplyResources(this.pnPriceBookAdd, "pnPriceBookAdd");
            this.pnPriceBookAdd.Name = "pnPriceBookAdd";
            // 
            // pnFOC
            // 
            this.pnFOC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFOC.Controls.Add(this.label49);
            this.pnFOC.Controls.Add(this.label50);
            this.pnFOC.Controls.Add(this.txtFOCQty);
            this.pnFOC.Controls.Add(this.label52);
            this.pnFOC.Controls.Add(this.txtFOCLevel);
            resources.ApplyResources(this.pnFOC, "pnFOC");
            this.pnFOC.Name = "pnFOC";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // txtFOCQty
            // 
            resources.ApplyResources(this.txtFOCQty, "txtFOCQty");
            this.txtFOCQty.Name = "txtFOCQty";
            this.txtFOCQty.Validated += new System.EventHandler(this.txtFOCQty_Validated);
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // txtFOCLevel
            // 
            resources.ApplyResources(this.txtFOCLevel, "txtFOCLevel");
            this.txtFOCLevel.Name = "txtFOCLevel";
            this.txtFOCLevel.Validated += new System.EventHandler(this.txtFOCLevel_Validated);
            // 
            // lblFixedDiscount
            // 
            resources.ApplyResources(this.lblFixedDiscount, "lblFixedDiscount");
            this.lblFixedDiscount.Name = "lblFixedDiscount";
            // 
            // lblFixedPrice
            // 
            resources.ApplyResources(this.lblFixedPrice, "lblFixedPrice");
            this.lblFixedPrice.Name = "lblFixedPrice";
            // 
            // txtFixedDiscount
            // 
            resources.ApplyResources(this.txtFixedDiscount, "txtFixedDiscount");
            this.txtFixedDiscount.Name = "txtFixedDiscount";
            this.txtFixedDiscount.Validated += new System.EventHandler(this.txtFixedDiscount_Validated);
            // 
            // lblPriceByQty
            // 
            resources.ApplyResources(this.lblPriceByQty, "lblPriceByQty");
            this.lblPriceByQty.Name = "lblPriceByQty";
            // 
            // lblDiscount
            // 
            resources.ApplyResources(this.lblDiscount, "lblDiscount");
            this.lblDiscount.Name = "lblDiscount";
            // 
            // txtDiscount4
            // 
            resources.ApplyResources(this.txtDiscount4, "txtDiscount4");
            this.txtDiscount4.Name = "txtDiscount4";
            this.txtDiscount4.Validated += new System.EventHandler(this.txtDiscount4_Validated);
            // 
            // txtDiscount3
            // 
            resources.ApplyResources(this.txtDiscount3, "txtDiscount3");
            this.txtDiscount3.Name = "txtDiscount3";
            this.txtDiscount3.Validated += new System.EventHandler(this.txtDiscount3_Validated);
            // 
            // txtDiscount2
            // 
            resources.ApplyResources(this.txtDiscount2, "txtDiscount2");
            this.txtDiscount2.Name = "txtDiscount2";
            this.txtDiscount2.Validated += new System.EventHandler(this.txtDiscount2_Validated);
            // 
            // txtDiscount1
            // 
            resources.ApplyResources(this.txtDiscount1, "txtDiscount1");
            this.txtDiscount1.Name = "txtDiscount1";
            this.txtDiscount1.Validated += new System.EventHandler(this.txtDiscount1_Validated);
            // 
            // luEdtPriceCategory
            // 
            resources.ApplyResources(this.luEdtPriceCategory, "luEdtPriceCategory");
            this.luEdtPriceCategory.Name = "luEdtPriceCategory";
            this.luEdtPriceCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtPriceCategory.Properties.Buttons"))))});
            this.luEdtPriceCategory.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.lUEdtPriceCategory_CloseUp);
            this.luEdtPriceCategory.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.lUEdtPriceCategory_Closed);
            this.luEdtPriceCategory.Validated += new System.EventHandler(this.lUEdtPriceCategory_Validated);
            // 
            // lblLarger4
            // 
            resources.ApplyResources(this.lblLarger4, "lblLarger4");
            this.lblLarger4.Name = "lblLarger4";
            // 
            // lblLarger3
            // 
            resources.ApplyResources(this.lblLarger3, "lblLarger3");
            this.lblLarger3.Name = "lblLarger3";
            // 
            // lblLarger2
            // 
            resources.ApplyResources(this.lblLarger2, "lblLarger2");
            this.lblLarger2.Name = "lblLarger2";
            // 
            // lblQty
            // 
            resources.ApplyResources(this.lblQty, "lblQty");
            this.lblQty.Name = "lblQty";
            // 
            // txtPrice4
            // 
            resources.ApplyResources(this.txtPrice4, "txtPrice4");
            this.txtPrice4.Name = "txtPrice4";
            this.txtPrice4.Validated += new System.EventHandler(this.txtPrice4_Validated);
            // 
            // txtQty4
            // 
            resources.ApplyResources(this.txtQty4, "txtQty4");
            this.txtQty4.Name = "txtQty4";
            this.txtQty4.Validated += new System.EventHandler(this.txtQty4_Validated);
            // 
            // txtPrice3
            // 
            resources.ApplyResources(this.txtPrice3, "txtPrice3");
            this.txtPrice3.Name = "txtPrice3";
            this.txtPrice3.Validated += new System.EventHandler(this.txtPrice3_Validated);
            // 
            // txtQty3
            // 
            resources.ApplyResources(this.txtQty3, "txtQty3");
            this.txtQty3.Name = "txtQty3";
            this.txtQty3.Validated += new System.EventHandler(this.txtQty3_Validated);
            // 
            // txtPrice2
            // 
            resources.ApplyResources(this.txtPrice2, "txtPrice2");
            this.txtPrice2.Name = "txtPrice2";
            this.txtPrice2.Validated += new System.EventHandler(this.txtPrice2_Validated);
            // 
            // txtQty2
            // 
            resources.ApplyResources(this.txtQty2, "txtQty2");
            this.txtQty2.Name = "txtQty2";
            this.txtQty2.Validated += new System.EventHandler(this.txtQty2_Validated);
            // 
            // lblLarger1
            // 
            resources.ApplyResources(this.lblLarger1, "lblLarger1");
            this.lblLarger1.Name = "lblLarger1";
            // 
            // txtPrice1
            // 
            resources.ApplyResources(this.txtPrice1, "txtPrice1");
            this.txtPrice1.Name = "txtPrice1";
            this.txtPrice1.Validated += new System.EventHandler(this.txtPrice1_Validated);
            // 
            // txtQty1
            // 
            resources.ApplyResources(this.txtQty1, "txtQty1");
            this.txtQty1.Name = "txtQty1";
            this.txtQty1.Validated += new System.EventHandler(this.txtQty1_Validated);
            // 
            // txtFixedPrice
            // 
            resources.ApplyResources(this.txtFixedPrice, "txtFixedPrice");
            this.txtFixedPrice.Name = "txtFixedPrice";
            this.txtFixedPrice.Validated += new System.EventHandler(this.txtFixedPrice_Validated);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblPrice
            // 
            resources.ApplyResources(this.lblPrice, "lblPrice");
            this.lblPrice.Name = "lblPrice";
            // 
            // pnBonusPoint
            // 
            this.pnBonusPoint.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBonusPoint.Controls.Add(this.label47);
            this.pnBonusPoint.Controls.Add(this.label48);
            this.pnBonusPoint.Controls.Add(this.txtBonusPoint);
            this.pnBonusPoint.Controls.Add(this.txtBonusPointQty);
            this.pnBonusPoint.Controls.Add(this.label51);
            resources.ApplyResources(this.pnBonusPoint, "pnBonusPoint");
            this.pnBonusPoint.Name = "pnBonusPoint";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // txtBonusPoint
            // 
            resources.ApplyResources(this.txtBonusPoint, "txtBonusPoint");
            this.txtBonusPoint.Name = "txtBonusPoint";
            this.txtBonusPoint.Validated += new System.EventHandler(this.txtBonusPoint_Validated);
            // 
            // txtBonusPointQty
            // 
            resources.ApplyResources(this.txtBonusPointQty, "txtBonusPointQty");
            this.txtBonusPointQty.Name = "txtBonusPointQty";
            this.txtBonusPointQty.Validated += new System.EventHandler(this.txtBonusPointQty_Validated);
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // chkedtUseFixedPrice
            // 
            resources.ApplyResources(this.chkedtUseFixedPrice, "chkedtUseFixedPrice");
            this.chkedtUseFixedPrice.Name = "chkedtUseFixedPrice";
            this.chkedtUseFixedPrice.Properties.Caption = resources.GetString("chkedtUseFixedPrice.Properties.Caption");
            this.chkedtUseFixedPrice.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtUseFixedPrice.Properties.ValueChecked = "T";
            this.chkedtUseFixedPrice.Properties.ValueUnchecked = "F";
            this.chkedtUseFixedPrice.CheckedChanged += new System.EventHandler(this.chkedtUseFixedPrice_CheckedChanged);
            // 
            // tabCustomer
            // 
            this.tabCustomer.Controls.Add(this.pnGtrCtrCust);
            this.tabCustomer.Controls.Add(this.pnCustAdd);
            resources.ApplyResources(this.tabCustomer, "tabCustomer");
            this.tabCustomer.Name = "tabCustomer";
            // 
            // pnGtrCtrCust
            // 
            this.pnGtrCtrCust.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnGtrCtrCust.Controls.Add(this.gridctrCust);
            this.pnGtrCtrCust.Controls.Add(this.pnCustomerUp);
            resources.ApplyResources(this.pnGtrCtrCust, "pnGtrCtrCust");
            this.pnGtrCtrCust.Name = "pnGtrCtrCust";
            // 
            // gridctrCust
            // 
            resources.ApplyResources(this.gridctrCust, "gridctrCust");
            // 
            // gridctrCust.EmbeddedNavigator
            // 
            this.gridctrCust.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrCust.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrCust.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrCust.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrCust.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrCust.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridctrCust.EmbeddedNavigator.Margin")));
            this.gridctrCust.MainView = this.gvCust;
            this.gridctrCust.Name = "gridctrCust";
            this.gridctrCust.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                        this.repositoryItemCheckEdit2,
                        this.repositoryItemLookUpEditDebtorCode});
            this.gridctrCust.UseEmbeddedNavigator = true;
            this.gridctrCust.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                        this.gvCust});
            // 
            // gvCust
            // 
            this.gvCust.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                        this.colAccNoCust,
                        this.colCustCompanyName,
                        this.colCustCurrencyCode,
                        this.colSuppCustItemCode2,
                        this.colRef2,
                        this.colCustUseFixedPrice,
                        this.colCustFixedPrice,
                        this.colCustFixedDetailDiscount,
                        this.colPrice1Cust,
                        this.colQty1Cust,
                        this.colCustDetailDiscount1,
                        this.colPrice2Cust,
                        this.colQty2Cust,
                        this.colCustDetailDiscount2,
                        this.colPrice3Cust,
                        this.colQty3Cust,
                        this.colCustDetailDiscount3,
                        this.colPrice4Cust,
                        this.colQty4Cust,
                        this.colCustDetailDiscount4,
                        this.colCustFOCLevel,
                        this.colCustFOCQty,
                        this.colCustBonusPointQty,
                        this.colCustBonusPoint});
            this.gvCust.GridControl = this.gridctrCust;
            this.gvCust.Name = "gvCust";
            this.gvCust.OptionsCustomization.AllowFilter = false;
            this.gvCust.OptionsCustomization.AllowGroup = false;
            this.gvCust.OptionsCustomization.AllowSort = false;
            this.gvCust.OptionsView.ShowGroupPanel = false;
            this.gvCust.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAccNoCust, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvCust.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvCust_CustomDrawCell);
            this.gvCust.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvCust_FocusedRowChanged);
            // 
            // colAccNoCust
            // 
            resources.ApplyResources(this.colAccNoCust, "colAccNoCust");
            this.colAccNoCust.ColumnEdit = this.repositoryItemLookUpEditDebtorCode;
            this.colAccNoCust.FieldName = "AccNo";
            this.colAccNoCust.Name = "colAccNoCust";
            this.colAccNoCust.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemLookUpEditDebtorCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDebtorCode, "repositoryItemLookUpEditDebtorCode");
            this.repositoryItemLookUpEditDebtorCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDebtorCode.Buttons"))))});
            this.repositoryItemLookUpEditDebtorCode.Name = "repositoryItemLookUpEditDebtorCode";
            this.repositoryItemLookUpEditDebtorCode.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditDebtorCode_EditValueChanged);
            // 
            // colCustCompanyName
            // 
            resources.ApplyResources(this.colCustCompanyName, "colCustCompanyName");
            this.colCustCompanyName.FieldName = "CompanyName";
            this.colCustCompanyName.Name = "colCustCompanyName";
            // 
            // colCustCurrencyCode
            // 
            resources.ApplyResources(this.colCustCurrencyCode, "colCustCurrencyCode");
            this.colCustCurrencyCode.FieldName = "CurrencyCode";
            this.colCustCurrencyCode.Name = "colCustCurrencyCode";
            // 
            // colSuppCustItemCode2
            // 
            resources.ApplyResources(this.colSuppCustItemCode2, "colSuppCustItemCode2");
            this.colSuppCustItemCode2.FieldName = "SuppCustItemCode";
            this.colSuppCustItemCode2.Name = "colSuppCustItemCode2";
            this.colSuppCustItemCode2.OptionsFilter.AllowFilter = false;
            // 
            // colRef2
            // 
            resources.ApplyResources(this.colRef2, "colRef2");
            this.colRef2.FieldName = "Ref";
            this.colRef2.Name = "colRef2";
            this.colRef2.OptionsFilter.AllowFilter = false;
            // 
            // colCustUseFixedPrice
            // 
            resources.ApplyResources(this.colCustUseFixedPrice, "colCustUseFixedPrice");
            this.colCustUseFixedPrice.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colCustUseFixedPrice.FieldName = "UseFixedPrice";
            this.colCustUseFixedPrice.Name = "colCustUseFixedPrice";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // colCustFixedPrice
            // 
            resources.ApplyResources(this.colCustFixedPrice, "colCustFixedPrice");
            this.colCustFixedPrice.FieldName = "FixedPrice";
            this.colCustFixedPrice.Name = "colCustFixedPrice";
            // 
            // colCustFixedDetailDiscount
            // 
            resources.ApplyResources(this.colCustFixedDetailDiscount, "colCustFixedDetailDiscount");
            this.colCustFixedDetailDiscount.FieldName = "FixedDetailDiscount";
            this.colCustFixedDetailDiscount.Name = "colCustFixedDetailDiscount";
            // 
            // colPrice1Cust
            // 
            resources.ApplyResources(this.colPrice1Cust, "colPrice1Cust");
            this.colPrice1Cust.FieldName = "Price1";
            this.colPrice1Cust.Name = "colPrice1Cust";
            this.colPrice1Cust.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice1Cust.OptionsFilter.AllowFilter = false;
            // 
            // colQty1Cust
            // 
            resources.ApplyResources(this.colQty1Cust, "colQty1Cust");
            this.colQty1Cust.FieldName = "Qty1";
            this.colQty1Cust.Name = "colQty1Cust";
            this.colQty1Cust.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colQty1Cust.OptionsFilter.AllowFilter = false;
            // 
            // colCustDetailDiscount1
            // 
            resources.ApplyResources(this.colCustDetailDiscount1, "colCustDetailDiscount1");
            this.colCustDetailDiscount1.FieldName = "DetailDiscount1";
            this.colCustDetailDiscount1.Name = "colCustDetailDiscount1";
            // 
            // colPrice2Cust
            // 
            resources.ApplyResources(this.colPrice2Cust, "colPrice2Cust");
            this.colPrice2Cust.FieldName = "Price2";
            this.colPrice2Cust.Name = "colPrice2Cust";
            this.colPrice2Cust.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice2Cust.OptionsFilter.AllowFilter = false;
            // 
            // colQty2Cust
            // 
            resources.ApplyResources(this.colQty2Cust, "colQty2Cust");
            this.colQty2Cust.FieldName = "Qty2";
            this.colQty2Cust.Name = "colQty2Cust";
            this.colQty2Cust.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colQty2Cust.OptionsFilter.AllowFilter = false;
            // 
            // colCustDetailDiscount2
            // 
            resources.ApplyResources(this.colCustDetailDiscount2, "colCustDetailDiscount2");
            this.colCustDetailDiscount2.FieldName = "DetailDiscount2";
            this.colCustDetailDiscount2.Name = "colCustDetailDiscount2";
            // 
            // colPrice3Cust
            // 
            resources.ApplyResources(this.colPrice3Cust, "colPrice3Cust");
            this.colPrice3Cust.FieldName = "Price3";
            this.colPrice3Cust.Name = "colPrice3Cust";
            this.colPrice3Cust.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice3Cust.OptionsFilter.AllowFilter = false;
            // 
            // colQty3Cust
            // 
            resources.ApplyResources(this.colQty3Cust, "colQty3Cust");
            this.colQty3Cust.FieldName = "Qty3";
            this.colQty3Cust.Name = "colQty3Cust";
            this.colQty3Cust.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colQty3Cust.OptionsFilter.AllowFilter = false;
            // 
            // colCustDetailDiscount3
            // 
            resources.ApplyResources(this.colCustDetailDiscount3, "colCustDetailDiscount3");
            this.colCustDetailDiscount3.FieldName = "DetailDiscount3";
            this.colCustDetailDiscount3.Name = "colCustDetailDiscount3";
            // 
            // colPrice4Cust
            // 
            resources.ApplyResources(this.colPrice4Cust, "colPrice4Cust");
            this.colPrice4Cust.FieldName = "Price4";
            this.colPrice4Cust.Name = "colPrice4Cust";
            this.colPrice4Cust.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPrice4Cust.OptionsFilter.AllowFilter = false;
            // 
            // colQty4Cust
            // 
            resources.ApplyResources(this.colQty4Cust, "colQty4Cust");
            this.colQty4Cust.FieldName = "Qty4";
            this.colQty4Cust.Name = "colQty4Cust";
            this.colQty4Cust.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colQty4Cust.OptionsFilter.AllowFilter = false;
            // 
            // colCustDetailDiscount4
            // 
            resources.ApplyResources(this.colCustDetailDiscount4, "colCustDetailDiscount4");
            this.colCustDetailDiscount4.FieldName = "DetailDiscount4";
            this.colCustDetailDiscount4.Name = "colCustDetailDiscount4";
            // 
            // colCustFOCLevel
            // 
            resources.ApplyResources(this.colCustFOCLevel, "colCustFOCLevel");
            this.colCustFOCLevel.FieldName = "FOCLevel";
            this.colCustFOCLevel.Name = "colCustFOCLevel";
            // 
            // colCustFOCQty
            // 
            resources.ApplyResources(this.colCustFOCQty, "colCustFOCQty");
            this.colCustFOCQty.FieldName = "FOCQty";
            this.colCustFOCQty.Name = "colCustFOCQty";
            // 
            // colCustBonusPointQty
            // 
            resources.ApplyResources(this.colCustBonusPointQty, "colCustBonusPointQty");
            this.colCustBonusPointQty.FieldName = "BonusPointQty";
            this.colCustBonusPointQty.Name = "colCustBonusPointQty";
            // 
            // colCustBonusPoint
            // 
            resources.ApplyResources(this.colCustBonusPoint, "colCustBonusPoint");
            this.colCustBonusPoint.FieldName = "BonusPoint";
            this.colCustBonusPoint.Name = "colCustBonusPoint";
            // 
            // pnCustomerUp
            // 
            this.pnCustomerUp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCustomerUp.Controls.Add(this.sbtnCustUndo);
            this.pnCustomerUp.Controls.Add(this.sbtnCustDel);
            this.pnCustomerUp.Controls.Add(this.sbtnCustAdd);
            resources.ApplyResources(this.pnCustomerUp, "pnCustomerUp");
            this.pnCustomerUp.Name = "pnCustomerUp";
            // 
            // sbtnCustUndo
            // 
            this.sbtnCustUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnCustUndo.Image")));
            resources.ApplyResources(this.sbtnCustUndo, "sbtnCustUndo");
            this.sbtnCustUndo.Name = "sbtnCustUndo";
            this.sbtnCustUndo.Click += new System.EventHandler(this.sbtncustUndo_Click);
            // 
            // sbtnCustDel
            // 
            this.sbtnCustDel.ImageIndex = 1;
            this.sbtnCustDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnCustDel, "sbtnCustDel");
            this.sbtnCustDel.Name = "sbtnCustDel";
            this.sbtnCustDel.TabStop = false;
            this.sbtnCustDel.Click += new System.EventHandler(this.sbtnCustDel_Click);
            // 
            // sbtnCustAdd
            // 
            this.sbtnCustAdd.ImageIndex = 0;
            this.sbtnCustAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnCustAdd, "sbtnCustAdd");
            this.sbtnCustAdd.Name = "sbtnCustAdd";
            this.sbtnCustAdd.TabStop = false;
            this.sbtnCustAdd.Click += new System.EventHandler(this.sbtnCustAdd_Click);
            // 
            // pnCustAdd
            // 
            this.pnCustAdd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCustAdd.Controls.Add(this.pnCustBonusPoint);
            this.pnCustAdd.Controls.Add(this.pnCustFOC);
            this.pnCustAdd.Controls.Add(this.lblCustFixedDiscount);
            this.pnCustAdd.Controls.Add(this.lblCustFixedPrice);
            this.pnCustAdd.Controls.Add(this.txtCustFixedDiscount);
            this.pnCustAdd.Controls.Add(this.txtCustFixedPrice);
            this.pnCustAdd.Controls.Add(this.lblCustDiscount);
            this.pnCustAdd.Controls.Add(this.txtCustDiscount4);
            this.pnCustAdd.Controls.Add(this.txtCustDiscount3);
            this.pnCustAdd.Controls.Add(this.txtCustDiscount2);
            this.pnCustAdd.Controls.Add(this.txtCustDiscount1);
            this.pnCustAdd.Controls.Add(this.lblCustPriceByQty);
            this.pnCustAdd.Controls.Add(this.label29);
            this.pnCustAdd.Controls.Add(this.luedtCustAccNo);
            this.pnCustAdd.Controls.Add(this.txtCustQty2);
            this.pnCustAdd.Controls.Add(this.txtCustRef);
            this.pnCustAdd.Controls.Add(this.txtCustItemCode);
            this.pnCustAdd.Controls.Add(this.label24);
            this.pnCustAdd.Controls.Add(this.lblCustLarger4);
            this.pnCustAdd.Controls.Add(this.lblCustLarger3);
            this.pnCustAdd.Controls.Add(this.lblCustLarger2);
            this.pnCustAdd.Controls.Add(this.lblCustLarger1);
            this.pnCustAdd.Controls.Add(this.lblCustPrice);
            this.pnCustAdd.Controls.Add(this.lblCustQty);
            this.pnCustAdd.Controls.Add(this.txtCustPrice4);
            this.pnCustAdd.Controls.Add(this.txtCustQty4);
            this.pnCustAdd.Controls.Add(this.txtCustPrice3);
            this.pnCustAdd.Controls.Add(this.txtCustQty3);
            this.pnCustAdd.Controls.Add(this.txtCustPrice2);
            this.pnCustAdd.Controls.Add(this.label23);
            this.pnCustAdd.Controls.Add(this.txtCustPrice1);
            this.pnCustAdd.Controls.Add(this.txtCustQty1);
            this.pnCustAdd.Controls.Add(this.chkedtCustUseFixedPrice);
            resources.ApplyResources(this.pnCustAdd, "pnCustAdd");
            this.pnCustAdd.Name = "pnCustAdd";
            // 
            // pnCustBonusPoint
            // 
            this.pnCustBonusPoint.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCustBonusPoint.Controls.Add(this.label56);
            this.pnCustBonusPoint.Controls.Add(this.label57);
            this.pnCustBonusPoint.Controls.Add(this.txtCustBonusPoint);
            this.pnCustBonusPoint.Controls.Add(this.txtCustBonusPointQty);
            this.pnCustBonusPoint.Controls.Add(this.label60);
            resources.ApplyResources(this.pnCustBonusPoint, "pnCustBonusPoint");
            this.pnCustBonusPoint.Name = "pnCustBonusPoint";
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // txtCustBonusPoint
            // 
            resources.ApplyResources(this.txtCustBonusPoint, "txtCustBonusPoint");
            this.txtCustBonusPoint.Name = "txtCustBonusPoint";
            this.txtCustBonusPoint.Validated += new System.EventHandler(this.txtCustBonusPoint_Validated);
            // 
            // txtCustBonusPointQty
            // 
            resources.ApplyResources(this.txtCustBonusPointQty, "txtCustBonusPointQty");
            this.txtCustBonusPointQty.Name = "txtCustBonusPointQty";
            this.txtCustBonusPointQty.Validated += new System.EventHandler(this.txtCustBonusPointQty_Validated);
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // pnCustFOC
            // 
            this.pnCustFOC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCustFOC.Controls.Add(this.txtCustFOCQty);
            this.pnCustFOC.Controls.Add(this.label61);
            this.pnCustFOC.Controls.Add(this.txtCustFOCLevel);
        }
    }
}
