namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    partial class FormPOSCashSaleEntry
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPOSCashSaleEntry));
            this.bbiPasteItemDetailOnly.Id = 22;
            this.bbiPasteItemDetailOnly.Name = "bbiPasteItemDetailOnly";
            this.bbiPasteItemDetailOnly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteItemDetailOnly_ItemClick);
            // 
            // bbiUndoMaster
            // 
            resources.ApplyResources(this.bbiUndoMaster, "bbiUndoMaster");
            this.bbiUndoMaster.Id = 25;
            this.bbiUndoMaster.Name = "bbiUndoMaster";
            this.bbiUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
            // 
            // bbiApplyAddress
            // 
            resources.ApplyResources(this.bbiApplyAddress, "bbiApplyAddress");
            this.bbiApplyAddress.Id = 35;
            this.bbiApplyAddress.Name = "bbiApplyAddress";
            this.bbiApplyAddress.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItem_ApplyAddress_ItemClick);
            // 
            // barSubItem6
            // 
            resources.ApplyResources(this.barSubItem6, "barSubItem6");
            this.barSubItem6.Id = 27;
            this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem13),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem14)});
            this.barSubItem6.Name = "barSubItem6";
            // 
            // barButtonItem7
            // 
            resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
            this.barButtonItem7.Id = 28;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // barButtonItem10
            // 
            resources.ApplyResources(this.barButtonItem10, "barButtonItem10");
            this.barButtonItem10.Id = 29;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
            // 
            // barButtonItem11
            // 
            resources.ApplyResources(this.barButtonItem11, "barButtonItem11");
            this.barButtonItem11.Id = 31;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem11_ItemClick);
            // 
            // barButtonItem12
            // 
            resources.ApplyResources(this.barButtonItem12, "barButtonItem12");
            this.barButtonItem12.Id = 32;
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
            // 
            // barButtonItem13
            // 
            resources.ApplyResources(this.barButtonItem13, "barButtonItem13");
            this.barButtonItem13.Id = 33;
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem13_ItemClick);
            // 
            // barButtonItem14
            // 
            resources.ApplyResources(this.barButtonItem14, "barButtonItem14");
            this.barButtonItem14.Id = 34;
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem14_ItemClick);
            // 
            // iSetTaxDate
            // 
            resources.ApplyResources(this.iSetTaxDate, "iSetTaxDate");
            this.iSetTaxDate.Id = 56;
            this.iSetTaxDate.Name = "iSetTaxDate";
            this.iSetTaxDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSetTaxDate_ItemClick);
            // 
            // barSubItemRoundingMethod
            // 
            resources.ApplyResources(this.barSubItemRoundingMethod, "barSubItemRoundingMethod");
            this.barSubItemRoundingMethod.Id = 57;
            this.barSubItemRoundingMethod.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmLineByLine_Ver1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmLineByLine_Ver2)});
            this.barSubItemRoundingMethod.Name = "barSubItemRoundingMethod";
            this.barSubItemRoundingMethod.Popup += new System.EventHandler(this.barSubItemRoundingMethod_Popup);
            // 
            // barChkItmWholeDocument_Ver1
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver1, "barChkItmWholeDocument_Ver1");
            this.barChkItmWholeDocument_Ver1.Id = 58;
            this.barChkItmWholeDocument_Ver1.Name = "barChkItmWholeDocument_Ver1";
            this.barChkItmWholeDocument_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmWholeDocument_Ver2
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver2, "barChkItmWholeDocument_Ver2");
            this.barChkItmWholeDocument_Ver2.Id = 59;
            this.barChkItmWholeDocument_Ver2.Name = "barChkItmWholeDocument_Ver2";
            this.barChkItmWholeDocument_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmWholeDocument_Ver3
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver3, "barChkItmWholeDocument_Ver3");
            this.barChkItmWholeDocument_Ver3.Id = 61;
            this.barChkItmWholeDocument_Ver3.Name = "barChkItmWholeDocument_Ver3";
            this.barChkItmWholeDocument_Ver3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmLineByLine_Ver1
            // 
            resources.ApplyResources(this.barChkItmLineByLine_Ver1, "barChkItmLineByLine_Ver1");
            this.barChkItmLineByLine_Ver1.Id = 60;
            this.barChkItmLineByLine_Ver1.Name = "barChkItmLineByLine_Ver1";
            this.barChkItmLineByLine_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmLineByLine_Ver2
            // 
            resources.ApplyResources(this.barChkItmLineByLine_Ver2, "barChkItmLineByLine_Ver2");
            this.barChkItmLineByLine_Ver2.Id = 62;
            this.barChkItmLineByLine_Ver2.Name = "barChkItmLineByLine_Ver2";
            this.barChkItmLineByLine_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // bChkItmPostToGL
            // 
            resources.ApplyResources(this.bChkItmPostToGL, "bChkItmPostToGL");
            this.bChkItmPostToGL.CloseSubMenuOnClick = false;
            this.bChkItmPostToGL.Id = 36;
            this.bChkItmPostToGL.Name = "bChkItmPostToGL";
            this.bChkItmPostToGL.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bChkItmPostToGL_CheckedChanged);
            // 
            // bChkItmPostToStock
            // 
            resources.ApplyResources(this.bChkItmPostToStock, "bChkItmPostToStock");
            this.bChkItmPostToStock.CloseSubMenuOnClick = false;
            this.bChkItmPostToStock.Id = 37;
            this.bChkItmPostToStock.Name = "bChkItmPostToStock";
            this.bChkItmPostToStock.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bChkItmPostToStock_CheckedChanged);
            // 
            // bchkReallocateByProject
            // 
            resources.ApplyResources(this.bchkReallocateByProject, "bchkReallocateByProject");
            this.bchkReallocateByProject.Id = 45;
            this.bchkReallocateByProject.Name = "bchkReallocateByProject";
            this.bchkReallocateByProject.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bchkReallocateByProject_CheckedChanged);
            // 
            // bChkItmCalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.bChkItmCalcDiscountOnUnitPrice, "bChkItmCalcDiscountOnUnitPrice");
            this.bChkItmCalcDiscountOnUnitPrice.Id = 54;
            this.bChkItmCalcDiscountOnUnitPrice.Name = "bChkItmCalcDiscountOnUnitPrice";
            this.bChkItmCalcDiscountOnUnitPrice.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bChkItmCalcDiscountOnUnitPrice_CheckedChanged);
            // 
            // barBtnSaveInKIV
            // 
            resources.ApplyResources(this.barBtnSaveInKIV, "barBtnSaveInKIV");
            this.barBtnSaveInKIV.Id = 44;
            this.barBtnSaveInKIV.Name = "barBtnSaveInKIV";
            this.barBtnSaveInKIV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSaveInKIV_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 6;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyFromOtherCashSale),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyToNewCashSale)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // bbiCopyFromOtherCashSale
            // 
            resources.ApplyResources(this.bbiCopyFromOtherCashSale, "bbiCopyFromOtherCashSale");
            this.bbiCopyFromOtherCashSale.Id = 7;
            this.bbiCopyFromOtherCashSale.Name = "bbiCopyFromOtherCashSale";
            this.bbiCopyFromOtherCashSale.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFromOtherCashSale_ItemClick);
            // 
            // bbiCopyToNewCashSale
            // 
            resources.ApplyResources(this.bbiCopyToNewCashSale, "bbiCopyToNewCashSale");
            this.bbiCopyToNewCashSale.Id = 8;
            this.bbiCopyToNewCashSale.Name = "bbiCopyToNewCashSale";
            this.bbiCopyToNewCashSale.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopyToNewCashSale_ItemClick);
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 9;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiTransferFromQuotation),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiTransferFromSalesOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiTransferFromDeliveryOrder)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // bbiTransferFromQuotation
            // 
            resources.ApplyResources(this.bbiTransferFromQuotation, "bbiTransferFromQuotation");
            this.bbiTransferFromQuotation.Id = 13;
            this.bbiTransferFromQuotation.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt));
            this.bbiTransferFromQuotation.Name = "bbiTransferFromQuotation";
            this.bbiTransferFromQuotation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTransferFromQuotation_ItemClick);
            // 
            // bbiTransferFromSalesOrder
            // 
            resources.ApplyResources(this.bbiTransferFromSalesOrder, "bbiTransferFromSalesOrder");
            this.bbiTransferFromSalesOrder.Id = 23;
            this.bbiTransferFromSalesOrder.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt));
            this.bbiTransferFromSalesOrder.Name = "bbiTransferFromSalesOrder";
            this.bbiTransferFromSalesOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTransferFromSalesOrder_ItemClick);
            // 
            // bbiTransferFromDeliveryOrder
            // 
            resources.ApplyResources(this.bbiTransferFromDeliveryOrder, "bbiTransferFromDeliveryOrder");
            this.bbiTransferFromDeliveryOrder.Id = 24;
            this.bbiTransferFromDeliveryOrder.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt));
            this.bbiTransferFromDeliveryOrder.Name = "bbiTransferFromDeliveryOrder";
            this.bbiTransferFromDeliveryOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTransferFromDeliveryOrder_ItemClick);
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 41;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPastEntry),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiProfitCalculator),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRefreshAccNo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiChangeUnitPrice),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiShowPriceBookRules),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOpenDrawer, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCashSaleOption),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ShowTaxSummary)});
            this.barSubItem4.Name = "barSubItem4";
            this.barSubItem4.Popup += new System.EventHandler(this.barSubItem4_Popup);
            // 
            // bbiPastEntry
            // 
            resources.ApplyResources(this.bbiPastEntry, "bbiPastEntry");
            this.bbiPastEntry.Id = 52;
            this.bbiPastEntry.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control));
            this.bbiPastEntry.Name = "bbiPastEntry";
            this.bbiPastEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPastEntry_ItemClick);
            // 
            // bbiProfitCalculator
            // 
            resources.ApplyResources(this.bbiProfitCalculator, "bbiProfitCalculator");
            this.bbiProfitCalculator.Id = 43;
            this.bbiProfitCalculator.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt));
            this.bbiProfitCalculator.Name = "bbiProfitCalculator";
            this.bbiProfitCalculator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiProfitCalculator_ItemClick);
            // 
            // bbiRefreshAccNo
            // 
            resources.ApplyResources(this.bbiRefreshAccNo, "bbiRefreshAccNo");
            this.bbiRefreshAccNo.Id = 42;
            this.bbiRefreshAccNo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt));
            this.bbiRefreshAccNo.Name = "bbiRefreshAccNo";
            this.bbiRefreshAccNo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRefreshAccNo_ItemClick);
            // 
            // bbiChangeUnitPrice
            // 
            resources.ApplyResources(this.bbiChangeUnitPrice, "bbiChangeUnitPrice");
            this.bbiChangeUnitPrice.Id = 51;
            this.bbiChangeUnitPrice.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control));
            this.bbiChangeUnitPrice.Name = "bbiChangeUnitPrice";
            this.bbiChangeUnitPrice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiChangeUnitPrice_ItemClick);
            // 
            // bbiShowPriceBookRules
            // 
            resources.ApplyResources(this.bbiShowPriceBookRules, "bbiShowPriceBookRules");
            this.bbiShowPriceBookRules.Id = 46;
            this.bbiShowPriceBookRules.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt));
            this.bbiShowPriceBookRules.Name = "bbiShowPriceBookRules";
            this.bbiShowPriceBookRules.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiShowSelectedPriceBookRule_ItemClick);
            // 
            // bbiOpenDrawer
            // 
            resources.ApplyResources(this.bbiOpenDrawer, "bbiOpenDrawer");
            this.bbiOpenDrawer.Id = 49;
            this.bbiOpenDrawer.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F2));
            this.bbiOpenDrawer.Name = "bbiOpenDrawer";
            this.bbiOpenDrawer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOpenDrawer_ItemClick);
            // 
            // bbiCashSaleOption
            // 
            resources.ApplyResources(this.bbiCashSaleOption, "bbiCashSaleOption");
            this.bbiCashSaleOption.Id = 50;
            this.bbiCashSaleOption.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt));
            this.bbiCashSaleOption.Name = "bbiCashSaleOption";
            this.bbiCashSaleOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOption_ItemClick);
            // 
            // barButtonItem_ShowTaxSummary
            // 
            resources.ApplyResources(this.barButtonItem_ShowTaxSummary, "barButtonItem_ShowTaxSummary");
            this.barButtonItem_ShowTaxSummary.Id = 55;
            this.barButtonItem_ShowTaxSummary.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control));
            this.barButtonItem_ShowTaxSummary.Name = "barButtonItem_ShowTaxSummary";
            this.barButtonItem_ShowTaxSummary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ShowTaxSummary_ItemClick);
            //
            // barDockControlTop
            //
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            //
            // barDockControlBottom
            //
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            //
            // barDockControlLeft
            //
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            //
            // barDockControlRight
            //
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 4;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 5;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 12;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
            this.barButtonItem5.Id = 15;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barButtonItem8
            // 
            resources.ApplyResources(this.barButtonItem8, "barButtonItem8");
            this.barButtonItem8.Id = 19;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // barButtonItem9
            // 
            resources.ApplyResources(this.barButtonItem9, "barButtonItem9");
            this.barButtonItem9.Id = 20;
            this.barButtonItem9.Name = "barButtonItem9";
            // 
            // barCheckItem1
            // 
            resources.ApplyResources(this.barCheckItem1, "barCheckItem1");
            this.barCheckItem1.Id = 30;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 300000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // repItemLkEdt_TariffCode
            // 
            resources.ApplyResources(this.repItemLkEdt_TariffCode, "repItemLkEdt_TariffCode");
            this.repItemLkEdt_TariffCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_TariffCode.Buttons"))))});
            this.repItemLkEdt_TariffCode.Name = "repItemLkEdt_TariffCode";
            // 
            // FormPOSCashSaleEntry
            //
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormPOSCashSaleEntry";
            this.Activated += new System.EventHandler(this.FormCashSale_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormCashSale_Closing);
            this.Deactivate += new System.EventHandler(this.FormPOSCashSaleEntry_Deactivate);
            this.Load += new System.EventHandler(this.FormCashSale_Load);
            this.VisibleChanged += new System.EventHandler(this.FormCashSale_VisibleChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormCashSale_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.FormCashSale_DragOver);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCashSale_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemBtnEdt_FurtherDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_UOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_TaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_BatchNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemCkEdt_General)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_AccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_DeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_Location)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDebtorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Parent)).EndInit();
            this.panelFooter_Parent.ResumeLayout(false);
            this.panelFooter_Parent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToTaxCurrencyRate)).EndInit();
            this.panelToTaxCurrencyRate.ResumeLayout(false);
            this.panelToTaxCurrencyRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditToTaxCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOutstanding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Right)).EndInit();
            this.panelFooter_Right.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTotal)).EndInit();
            this.panelTotal.ResumeLayout(false);
            this.panelTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_TotalBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIsRoundAdj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter1)).EndInit();
            this.panelFooter1.ResumeLayout(false);
            this.panelFooter1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter1TaxRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter1Param.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter1Amt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter2)).EndInit();
            this.panelFooter2.ResumeLayout(false);
            this.panelFooter2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter2TaxRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter2Param.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter2Amt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter3)).EndInit();
            this.panelFooter3.ResumeLayout(false);
            this.panelFooter3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter3TaxRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter3Param.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter3Amt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter4_Tax)).EndInit();
            this.panelFooter4_Tax.ResumeLayout(false);
            this.panelFooter4_Tax.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTaxableAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelNetTotal)).EndInit();
            this.panelNetTotal.ResumeLayout(false);
            this.panelNetTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditNetTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocalNetTotal)).EndInit();
            this.panelLocalNetTotal.ResumeLayout(false);
            this.panelLocalNetTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditLocalNetTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFinalTotal)).EndInit();
            this.panelFinalTotal.ResumeLayout(false);
            this.panelFinalTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditRoundAdj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFinalTotal.Properties)).EndInit();
            this.tabPageMoreHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCusInfo)).EndInit();
            this.groupBoxCusInfo.ResumeLayout(false);
            this.groupBoxCusInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxSalesTaxExemp)).EndInit();
            this.groupBoxSalesTaxExemp.ResumeLayout(false);
            this.groupBoxSalesTaxExemp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSalesExemptionNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSalesExemptionExpiryDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSalesExemptionExpiryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverFax1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverPhone1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverAddr1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDeliverContact.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDocInfo)).EndInit();
            this.groupBoxDocInfo.ResumeLayout(false);
            this.groupBoxDocInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Ref.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRefDocNo.Properties)).EndInit();
            this.tabPageMoreHeader2.ResumeLayout(false);
            this.tabPageMoreHeader2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_SalesLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtShipInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpEdtShipVia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Branch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpEdtBonusPointAccNo.Properties)).EndInit();
            this.tabPageExtLink.ResumeLayout(false);
            this.tabPageNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTaxDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlUnitPrice)).EndInit();
            this.groupControlUnitPrice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlItemDescription)).EndInit();
            this.groupControlItemDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtItemDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlNetTotal)).EndInit();
            this.groupControlNetTotal.ResumeLayout(false);
            this.groupControlNetTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditChanges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFinalTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSaveNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_TariffCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
