namespace CYDETOR.TelroNex.Stock.OldItem {
    partial class FormItemMaintenance {

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart5() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemMaintenance));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();

            this.pnTop.Controls.Add(this.txtDutyRate);
            this.pnTop.Controls.Add(this.label42);
            this.pnTop.Controls.Add(this.txtLeadTime);
            this.pnTop.Controls.Add(this.txtDesc1);
            this.pnTop.Controls.Add(this.txtDesc2);
            this.pnTop.Controls.Add(this.lblItemCode);
            this.pnTop.Controls.Add(this.chkEdtActive);
            this.pnTop.Controls.Add(this.lUEdtGrp);
            this.pnTop.Controls.Add(this.lUEdtTaxType);
            this.pnTop.Controls.Add(this.lblDesc);
            this.pnTop.Controls.Add(this.lblGrp);
            this.pnTop.Controls.Add(this.lblLeadTime);
            this.pnTop.Controls.Add(this.lblTaxType);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // lUEdtPurchaseTaxType
            // 
            resources.ApplyResources(this.lUEdtPurchaseTaxType, "lUEdtPurchaseTaxType");
            this.lUEdtPurchaseTaxType.Name = "lUEdtPurchaseTaxType";
            this.lUEdtPurchaseTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lUEdtPurchaseTaxType.Properties.Buttons"))))});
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
            this.chkedtBackOrderControl.Properties.Caption = resources.GetString("chkedtBackOrderControl.Properties.Caption");
            this.chkedtBackOrderControl.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtBackOrderControl.Properties.ValueChecked = "T";
            this.chkedtBackOrderControl.Properties.ValueUnchecked = "F";
            // 
            // chkedtDiscontinued
            // 
            resources.ApplyResources(this.chkedtDiscontinued, "chkedtDiscontinued");
            this.chkedtDiscontinued.Name = "chkedtDiscontinued";
            this.chkedtDiscontinued.Properties.Caption = resources.GetString("chkedtDiscontinued.Properties.Caption");
            this.chkedtDiscontinued.Properties.ValueChecked = "T";
            this.chkedtDiscontinued.Properties.ValueUnchecked = "F";
            // 
            // chkedtAutoUOMConversion
            // 
            resources.ApplyResources(this.chkedtAutoUOMConversion, "chkedtAutoUOMConversion");
            this.chkedtAutoUOMConversion.Name = "chkedtAutoUOMConversion";
            this.chkedtAutoUOMConversion.Properties.Caption = resources.GetString("chkedtAutoUOMConversion.Properties.Caption");
            this.chkedtAutoUOMConversion.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtAutoUOMConversion.Properties.ValueChecked = "T";
            this.chkedtAutoUOMConversion.Properties.ValueUnchecked = "F";
            // 
            // chkedtHasPromoter
            // 
            resources.ApplyResources(this.chkedtHasPromoter, "chkedtHasPromoter");
            this.chkedtHasPromoter.Name = "chkedtHasPromoter";
            this.chkedtHasPromoter.Properties.Appearance.Options.UseFont = true;
            this.chkedtHasPromoter.Properties.Caption = resources.GetString("chkedtHasPromoter.Properties.Caption");
            this.chkedtHasPromoter.Properties.ValueChecked = "T";
            this.chkedtHasPromoter.Properties.ValueUnchecked = "F";
            // 
            // txtTotalBalQty
            // 
            resources.ApplyResources(this.txtTotalBalQty, "txtTotalBalQty");
            this.txtTotalBalQty.Name = "txtTotalBalQty";
            this.txtTotalBalQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtTotalBalQty.Properties.Appearance.BackColor")));
            this.txtTotalBalQty.Properties.Appearance.Options.UseBackColor = true;
            this.txtTotalBalQty.Properties.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtItemCode
            // 
            resources.ApplyResources(this.txtItemCode, "txtItemCode");
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("txtItemCode.Properties.Buttons"))), resources.GetString("txtItemCode.Properties.Buttons1"), ((int)(resources.GetObject("txtItemCode.Properties.Buttons2"))), ((bool)(resources.GetObject("txtItemCode.Properties.Buttons3"))), ((bool)(resources.GetObject("txtItemCode.Properties.Buttons4"))), ((bool)(resources.GetObject("txtItemCode.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("txtItemCode.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("txtItemCode.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, resources.GetString("txtItemCode.Properties.Buttons8"), resources.GetObject("txtItemCode.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("txtItemCode.Properties.Buttons10"))), ((bool)(resources.GetObject("txtItemCode.Properties.Buttons11")))),
            });
            this.txtItemCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtItemCode_ButtonClick);
            this.txtItemCode.Validated += new System.EventHandler(this.txtItemCode_Validated);
            // 
            // lUEdtItemType
            // 
            resources.ApplyResources(this.lUEdtItemType, "lUEdtItemType");
            this.lUEdtItemType.Name = "lUEdtItemType";
            this.lUEdtItemType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lUEdtItemType.Properties.Appearance.Options.UseFont = true;
            this.lUEdtItemType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lUEdtItemType.Properties.Buttons"))))});
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkedtIsCalcBonusPoint);
            this.groupBox1.Controls.Add(this.chkEdtStkCtl);
            this.groupBox1.Controls.Add(this.cbEditCostingMethod);
            this.groupBox1.Controls.Add(this.chkedtHasSerialNo);
            this.groupBox1.Controls.Add(this.chkedtHasBatchNo);
            this.groupBox1.Controls.Add(this.label44);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";

            // 
            // chkedtIsCalcBonusPoint
            // 
            resources.ApplyResources(this.chkedtIsCalcBonusPoint, "chkedtIsCalcBonusPoint");
            this.chkedtIsCalcBonusPoint.Name = "chkedtIsCalcBonusPoint";
            this.chkedtIsCalcBonusPoint.Properties.Appearance.Options.UseFont = true;
            this.chkedtIsCalcBonusPoint.Properties.Caption = resources.GetString("chkedtIsCalcBonusPoint.Properties.Caption");
            this.chkedtIsCalcBonusPoint.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtIsCalcBonusPoint.Properties.ValueChecked = "T";
            this.chkedtIsCalcBonusPoint.Properties.ValueUnchecked = "F";
            // 
            // cbEditCostingMethod
            // 
            resources.ApplyResources(this.cbEditCostingMethod, "cbEditCostingMethod");
            this.cbEditCostingMethod.Name = "cbEditCostingMethod";
            this.cbEditCostingMethod.Properties.Appearance.Options.UseFont = true;
            this.cbEditCostingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditCostingMethod.Properties.Buttons"))))});
            this.cbEditCostingMethod.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEditCostingMethod.Properties.Items"),
            resources.GetString("cbEditCostingMethod.Properties.Items1"),
            resources.GetString("cbEditCostingMethod.Properties.Items2"),
            resources.GetString("cbEditCostingMethod.Properties.Items3"),
            resources.GetString("cbEditCostingMethod.Properties.Items4")});
            // 
            // chkedtHasBatchNo
            // 
            resources.ApplyResources(this.chkedtHasBatchNo, "chkedtHasBatchNo");
            this.chkedtHasBatchNo.Name = "chkedtHasBatchNo";
            this.chkedtHasBatchNo.Properties.Appearance.Options.UseFont = true;
            this.chkedtHasBatchNo.Properties.Caption = resources.GetString("chkedtHasBatchNo.Properties.Caption");
            this.chkedtHasBatchNo.Properties.ValueChecked = "T";
            this.chkedtHasBatchNo.Properties.ValueUnchecked = "F";
            this.chkedtHasBatchNo.CheckedChanged += new System.EventHandler(this.chkedtHasBatchNo_CheckedChanged);
            this.chkedtHasBatchNo.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkedtHasBatchNo_EditValueChanging);
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // txtDutyRate
            // 
            resources.ApplyResources(this.txtDutyRate, "txtDutyRate");
            this.txtDutyRate.Name = "txtDutyRate";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // pnCenter
            // 
            this.pnCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCenter.Controls.Add(this.tabCtrDtlItem);
            resources.ApplyResources(this.pnCenter, "pnCenter");
            this.pnCenter.Name = "pnCenter";
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.navigator1);
            this.pnBottom.Controls.Add(this.chkedtSaveNew);
            this.pnBottom.Controls.Add(this.pnEdt);
            this.pnBottom.Controls.Add(this.pnOK);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // navigator1
            // 
            resources.ApplyResources(this.navigator1, "navigator1");
            this.navigator1.Name = "navigator1";
            this.navigator1.TabStop = false;
            this.navigator1.ButtonClick += new CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator1_ButtonClick);
            // 
            // chkedtSaveNew
            // 
            resources.ApplyResources(this.chkedtSaveNew, "chkedtSaveNew");
            this.chkedtSaveNew.Name = "chkedtSaveNew";
            this.chkedtSaveNew.Properties.Caption = resources.GetString("chkedtSaveNew.Properties.Caption");
            this.chkedtSaveNew.CheckedChanged += new System.EventHandler(this.chkedtSaveNew_CheckedChanged);
            // 
            // pnEdt
            // 
            this.pnEdt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnEdt.Controls.Add(this.sbtInactive);
            this.pnEdt.Controls.Add(this.sbtnDel);
            this.pnEdt.Controls.Add(this.sbtnEdt);
            resources.ApplyResources(this.pnEdt, "pnEdt");
            this.pnEdt.Name = "pnEdt";
            // 
            // sbtInactive
            // 
            resources.ApplyResources(this.sbtInactive, "sbtInactive");
            this.sbtInactive.Name = "sbtInactive";
            this.sbtInactive.Click += new System.EventHandler(this.sbtInactive_Click);
            // 
            // sbtnDel
            // 
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Name = "sbtnDel";
            this.sbtnDel.Click += new System.EventHandler(this.sbtnDel_Click);
            // 
            // sbtnEdt
            // 
            resources.ApplyResources(this.sbtnEdt, "sbtnEdt");
            this.sbtnEdt.Name = "sbtnEdt";
            this.sbtnEdt.Click += new System.EventHandler(this.sbtnEdt_Click);
            // 
            // pnOK
            // 
            this.pnOK.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOK.Controls.Add(this.sbtnOK);
            this.pnOK.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.pnOK, "pnOK");
            this.pnOK.Name = "pnOK";
            // 
            // pnDetailDetailMiddle
            // 
            this.pnDetailDetailMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.pnDetailDetailMiddle, "pnDetailDetailMiddle");
            this.pnDetailDetailMiddle.Name = "pnDetailDetailMiddle";
            // 
            // pnDetailDetailTop
            // 
            this.pnDetailDetailTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.pnDetailDetailTop, "pnDetailDetailTop");
            this.pnDetailDetailTop.Name = "pnDetailDetailTop";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barbtnItem,
            this.barbtnItemUOM,
            this.barbtnOpeningBalance,
            this.barbtnPriceBook,
            this.barbtnCustomer,
            this.barbtnSupplier,
            this.barbtnItemReplacement,
            this.barbtnItemBatch,
            this.barbtnItemBOM,
            this.barSubItem2,
            this.barbtnCopyFromOtherItem,
            this.barbtnCopytoNewItem,
            this.barbtnCopyFromOtherUOM,
            this.barbtnItemSubCode});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 16;
            // 
            // bar1
            // 
            this.bar1.BarAppearance.Normal.Options.UseFont = true;
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnItemReplacement),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnItemSubCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnItemBatch),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnItemBOM),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnOpeningBalance, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnPriceBook),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnCustomer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnSupplier)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barbtnItem
            // 
            resources.ApplyResources(this.barbtnItem, "barbtnItem");
            this.barbtnItem.Id = 1;
            this.barbtnItem.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnItem.Name = "barbtnItem";
            this.barbtnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnItem_ItemClick);
            // 
            // barbtnItemReplacement
            // 
            resources.ApplyResources(this.barbtnItemReplacement, "barbtnItemReplacement");
            this.barbtnItemReplacement.Id = 7;
            this.barbtnItemReplacement.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnItemReplacement.Name = "barbtnItemReplacement";
            this.barbtnItemReplacement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnItemReplacement_ItemClick);
            // 
            // barbtnItemSubCode
            // 
            resources.ApplyResources(this.barbtnItemSubCode, "barbtnItemSubCode");
            this.barbtnItemSubCode.Id = 15;
            this.barbtnItemSubCode.Name = "barbtnItemSubCode";
            this.barbtnItemSubCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnItemSubCode_ItemClick);
            // 
            // barbtnItemBatch
            // 
            resources.ApplyResources(this.barbtnItemBatch, "barbtnItemBatch");
            this.barbtnItemBatch.Id = 8;
            this.barbtnItemBatch.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnItemBatch.Name = "barbtnItemBatch";
            this.barbtnItemBatch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnItemBatch_ItemClick);
            // 
            // barbtnItemBOM
            // 
            resources.ApplyResources(this.barbtnItemBOM, "barbtnItemBOM");
            this.barbtnItemBOM.Id = 9;
            this.barbtnItemBOM.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnItemBOM.Name = "barbtnItemBOM";
            this.barbtnItemBOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnItemBOM_ItemClick);
            // 
            // barbtnOpeningBalance
            // 
            resources.ApplyResources(this.barbtnOpeningBalance, "barbtnOpeningBalance");
            this.barbtnOpeningBalance.Id = 3;
            this.barbtnOpeningBalance.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnOpeningBalance.Name = "barbtnOpeningBalance";
            this.barbtnOpeningBalance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnOpeningBalance_ItemClick);
            // 
            // barbtnPriceBook
            // 
            resources.ApplyResources(this.barbtnPriceBook, "barbtnPriceBook");
            this.barbtnPriceBook.Id = 4;
            this.barbtnPriceBook.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnPriceBook.Name = "barbtnPriceBook";
            this.barbtnPriceBook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnPriceBook_ItemClick);
            // 
            // barbtnCustomer
            // 
            resources.ApplyResources(this.barbtnCustomer, "barbtnCustomer");
            this.barbtnCustomer.Id = 5;
            this.barbtnCustomer.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnCustomer.Name = "barbtnCustomer";
            this.barbtnCustomer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnCustomer_ItemClick);
            // 
            // barbtnSupplier
            // 
            resources.ApplyResources(this.barbtnSupplier, "barbtnSupplier");
            this.barbtnSupplier.Id = 6;
            this.barbtnSupplier.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnSupplier.Name = "barbtnSupplier";
            this.barbtnSupplier.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnSupplier_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 11;
            this.barSubItem2.ItemAppearance.Normal.Options.UseFont = true;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnCopyFromOtherItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnCopytoNewItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnCopyFromOtherUOM)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barbtnCopyFromOtherItem
            // 
            resources.ApplyResources(this.barbtnCopyFromOtherItem, "barbtnCopyFromOtherItem");
            this.barbtnCopyFromOtherItem.Id = 12;
            this.barbtnCopyFromOtherItem.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnCopyFromOtherItem.Name = "barbtnCopyFromOtherItem";
            this.barbtnCopyFromOtherItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnCopyFromOtherItem_ItemClick);
            // 
            // barbtnCopytoNewItem
            // 
            resources.ApplyResources(this.barbtnCopytoNewItem, "barbtnCopytoNewItem");
            this.barbtnCopytoNewItem.Id = 13;
            this.barbtnCopytoNewItem.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnCopytoNewItem.Name = "barbtnCopytoNewItem";
            this.barbtnCopytoNewItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnCopytoNewItem_ItemClick);
            // 
            // barbtnCopyFromOtherUOM
            // 
            resources.ApplyResources(this.barbtnCopyFromOtherUOM, "barbtnCopyFromOtherUOM");
            this.barbtnCopyFromOtherUOM.Id = 14;
            this.barbtnCopyFromOtherUOM.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnCopyFromOtherUOM.Name = "barbtnCopyFromOtherUOM";
            this.barbtnCopyFromOtherUOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnCopyFromOtherUOM_ItemClick);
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
            // barbtnItemUOM
            // 
            this.barbtnItemUOM.Id = 10;
            this.barbtnItemUOM.ItemAppearance.Normal.Options.UseFont = true;
            this.barbtnItemUOM.Name = "barbtnItemUOM";
            // 
            // FormItemMaintenance
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.pnCenter);
            this.Controls.Add(this.pnTop);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormItemMaintenance";
            this.Activated += new System.EventHandler(this.FormItemMaintenance_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormItemMaintenance_Closing);
            this.Load += new System.EventHandler(this.FormItemMaintenance_Load);
            this.VisibleChanged += new System.EventHandler(this.FormItemMaintenance_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemMaintenance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtLeadTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrDtlItem)).EndInit();
            this.tabCtrDtlItem.ResumeLayout(false);
            this.tabUOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnTab2)).EndInit();
            this.pnTab2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrDtlUOM)).EndInit();
            this.tabCtrDtlUOM.ResumeLayout(false);
            this.tabCostAndPrice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcUpToDateCost)).EndInit();
            this.gcUpToDateCost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcUomCost)).EndInit();
            this.gcUomCost.ResumeLayout(false);
            this.gcUomCost.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRealCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardSellingPrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUOMPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxSalePrice.Properties)).EndInit();
            this.tabStockLevel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxStockLevel)).EndInit();
            this.groupBoxStockLevel.ResumeLayout(false);
            this.groupBoxStockLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBalQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReOLvl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNormLvl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxQty.Properties)).EndInit();
            this.tabPriceBook.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnGrdCtrPriceBook)).EndInit();
            this.pnGrdCtrPriceBook.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrPriceBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPriceCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnPriceBookUp)).EndInit();
            this.pnPriceBookUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnPriceBookAdd)).EndInit();
            this.pnPriceBookAdd.ResumeLayout(false);
            this.pnPriceBookAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFOC)).EndInit();
            this.pnFOC.ResumeLayout(false);
            this.pnFOC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFOCLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFixedDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFixedPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBonusPoint)).EndInit();
            this.pnBonusPoint.ResumeLayout(false);
            this.pnBonusPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBonusPointQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseFixedPrice.Properties)).EndInit();
            this.tabCustomer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnGtrCtrCust)).EndInit();
            this.pnGtrCtrCust.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrCust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtorCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCustomerUp)).EndInit();
            this.pnCustomerUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnCustAdd)).EndInit();
            this.pnCustAdd.ResumeLayout(false);
            this.pnCustAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnCustBonusPoint)).EndInit();
            this.pnCustBonusPoint.ResumeLayout(false);
            this.pnCustBonusPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustBonusPointQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCustFOC)).EndInit();
            this.pnCustFOC.ResumeLayout(false);
            this.pnCustFOC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustFOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustFOCLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustFixedDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustFixedPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustDiscount4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustDiscount3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustDiscount2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustDiscount1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCustAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustQty2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustRef.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustPrice4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustQty4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustPrice3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustQty3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustPrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustPrice1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustQty1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCustUseFixedPrice.Properties)).EndInit();
            this.tabSupplier.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnGtrCtrSupp)).EndInit();
            this.pnGtrCtrSupp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrSupplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSupplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditorCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSupplierUp)).EndInit();
            this.pnSupplierUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnSuppAdd)).EndInit();
            this.pnSuppAdd.ResumeLayout(false);
            this.pnSuppAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnSuppBonusPoint)).EndInit();
            this.pnSuppBonusPoint.ResumeLayout(false);
            this.pnSuppBonusPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppBonusPointQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSuppFOC)).EndInit();
            this.pnSuppFOC.ResumeLayout(false);
            this.pnSuppFOC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppFOCLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppFOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppFixedDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSuppUseFixedPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppFixedPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppDiscount4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppDiscount3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppDiscount2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppDiscount1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSuppAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppRef.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppPrice4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppQty4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppPrice3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppQty3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppPrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppQty2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppPrice1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppQty1.Properties)).EndInit();
            this.tabOthers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUOMRedeemBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnUOMBonusPoint)).EndInit();
            this.pnUOMBonusPoint.ResumeLayout(false);
            this.pnUOMBonusPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUOMBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUOMBonusPointQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnUOMFOC)).EndInit();
            this.pnUOMFOC.ResumeLayout(false);
            this.pnUOMFOC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUOMFOCLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUOMFOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBoxMeas)).EndInit();
            this.grpBoxMeas.ResumeLayout(false);
            this.grpBoxMeas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolumeUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeightUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShelf.Properties)).EndInit();
            this.tabOpenBal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnGtrCtrOBal)).EndInit();
            this.pnGtrCtrOBal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrOBal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOBal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditDocDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditDocDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rluedLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rluedItemBatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rluedItemProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rluedItemDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOBalAdd)).EndInit();
            this.pnOBalAdd.ResumeLayout(false);
            this.tabPOSPricePlan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlblUOMStatus)).EndInit();
            this.pnlblUOMStatus.ResumeLayout(false);
            this.pnlblUOMStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtBaseUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtReportUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtPurchaseUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSalesUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMultiUOM)).EndInit();
            this.pnMultiUOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnGrdCtrMultiUOM)).EndInit();
            this.pnGrdCtrMultiUOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrItemUOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemUOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMultiUOMAdd)).EndInit();
            this.pnMultiUOMAdd.ResumeLayout(false);
            this.pnMultiUOMAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnUOM)).EndInit();
            this.pnUOM.ResumeLayout(false);
            this.pnUOM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUOM.Properties)).EndInit();
            this.tabItemBatch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnItemBatchMiddle)).EndInit();
            this.pnItemBatchMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdctrItemBatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemBatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditManufacturedDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditManufacturedDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditExpiryDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditExpiryDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditLastSaleDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditLastSaleDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnItemBatchUp)).EndInit();
            this.pnItemBatchUp.ResumeLayout(false);
            this.tabReplacementItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnReplacementMiddle)).EndInit();
            this.pnReplacementMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdctrReplacementItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReplacement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditReplacementItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorybtnNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnReplamentUp)).EndInit();
            this.pnReplamentUp.ResumeLayout(false);
            this.tabSubCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrSubCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemSubCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.tabBOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnSNFormatBack)).EndInit();
            this.pnSNFormatBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBomSNFormatFront)).EndInit();
            this.pnBomSNFormatFront.ResumeLayout(false);
            this.pnBomSNFormatFront.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSNFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpctrManuallyUpdateBOM)).EndInit();
            this.grpctrManuallyUpdateBOM.ResumeLayout(false);
            this.grpctrManuallyUpdateBOM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox6)).EndInit();
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxBOMCost)).EndInit();
            this.groupBoxBOMCost.ResumeLayout(false);
            this.groupBoxBOMCost.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssemblyCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBOMCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBOMLeft)).EndInit();
            this.pnBOMLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdctrItemBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryluedtBOMItemCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorycalcedtQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBomTop)).EndInit();
            this.pnBomTop.ResumeLayout(false);
            this.pnBomTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoUpdateBOM.Properties)).EndInit();
            this.tabImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnImg)).EndInit();
            this.pnImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picedtImg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnImgOption)).EndInit();
            this.pnImgOption.ResumeLayout(false);
            this.pnImgOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAlignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSizeMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnImgDir)).EndInit();
            this.pnImgDir.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtImgFileName.Properties)).EndInit();
            this.tabFurtDesc.ResumeLayout(false);
            this.tabExternalLink.ResumeLayout(false);
            this.tabNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasSerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtStkCtl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lUEdtGrp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lUEdtTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lUEdtPurchaseTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBackOrderControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscontinued.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoUOMConversion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasPromoter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBalQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lUEdtItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsCalcBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditCostingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDutyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCenter)).EndInit();
            this.pnCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSaveNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnEdt)).EndInit();
            this.pnEdt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnOK)).EndInit();
            this.pnOK.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnDetailDetailMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnDetailDetailTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
