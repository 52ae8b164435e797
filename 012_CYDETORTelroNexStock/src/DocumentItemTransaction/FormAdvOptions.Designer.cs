namespace CYDETOR.TelroNex.Stock.DocumentItemTransaction
{
    partial class FormAdvOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.panelLocation1 = new DevExpress.XtraEditors.PanelControl();
            this.label14 = new System.Windows.Forms.Label();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.label9 = new System.Windows.Forms.Label();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.label13 = new System.Windows.Forms.Label();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.label12 = new System.Windows.Forms.Label();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.ucDeliveryReturnSelector1 = new CYDETOR.TelroNex.FilterUI.UCDeliveryReturnSelector();
            this.chkDR = new DevExpress.XtraEditors.CheckEdit();
            this.ucCashSaleSelector1 = new CYDETOR.TelroNex.FilterUI.UCCashSaleSelector();
            this.ucDebitNoteSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebitNoteSelector();
            this.ucCreditNoteSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditNoteSelector();
            this.ucDeliveryOrderSelector1 = new CYDETOR.TelroNex.FilterUI.UCDeliveryOrderSelector();
            this.ucInvoiceSelector1 = new CYDETOR.TelroNex.FilterUI.UCInvoiceSelector();
            this.chkDN = new DevExpress.XtraEditors.CheckEdit();
            this.chkCN = new DevExpress.XtraEditors.CheckEdit();
            this.chkCS = new DevExpress.XtraEditors.CheckEdit();
            this.chkIV = new DevExpress.XtraEditors.CheckEdit();
            this.chkDO = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.ucGoodsReturnSelector1 = new CYDETOR.TelroNex.FilterUI.UCGoodsReturnSelector();
            this.chkGT = new DevExpress.XtraEditors.CheckEdit();
            this.ucPurchaseReturnSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseReturnSelector();
            this.ucGoodsReceiveSelector1 = new CYDETOR.TelroNex.FilterUI.UCGoodsReceiveSelector();
            this.ucCashPurchaseSelector1 = new CYDETOR.TelroNex.FilterUI.UCCashPurchaseSelector();
            this.ucPurchaseInvoiceSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseInvoiceSelector();
            this.chkPR = new DevExpress.XtraEditors.CheckEdit();
            this.chkGR = new DevExpress.XtraEditors.CheckEdit();
            this.chkPI = new DevExpress.XtraEditors.CheckEdit();
            this.chkCP = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.ucStockWriteOffSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockWriteOffSelector();
            this.ucStockUOMConversionSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockUOMConversionSelector();
            this.ucStockTransferSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockTransferSelector();
            this.ucStockReceiveSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockReceiveSelector();
            this.ucStockIssueSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockIssueSelector();
            this.ucStockAdjustmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockAdjustmentSelector();
            this.chkWriteOff = new DevExpress.XtraEditors.CheckEdit();
            this.chkAdjustment = new DevExpress.XtraEditors.CheckEdit();
            this.chkUOMConversion = new DevExpress.XtraEditors.CheckEdit();
            this.chkIssue = new DevExpress.XtraEditors.CheckEdit();
            this.chkTransfer = new DevExpress.XtraEditors.CheckEdit();
            this.chkReceive = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocation1)).BeginInit();
            this.panelLocation1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDO.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkGT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCP.Properties)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkWriteOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdjustment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUOMConversion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIssue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTransfer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReceive.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.xtraTabControl1);
            this.groupBox1.Name = "groupBox1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.cbCancelledOption);
            this.xtraTabPage1.Controls.Add(this.lblCancelled);
            this.xtraTabPage1.Controls.Add(this.panelLocation1);
            this.xtraTabPage1.Controls.Add(this.label9);
            this.xtraTabPage1.Controls.Add(this.ucItemSelector1);
            this.xtraTabPage1.Controls.Add(this.label13);
            this.xtraTabPage1.Controls.Add(this.ucItemGroupSelector1);
            this.xtraTabPage1.Controls.Add(this.ucItemTypeSelector1);
            this.xtraTabPage1.Controls.Add(this.label12);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // cbCancelledOption
            // 
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.AccessibleDescription = resources.GetString("cbCancelledOption.Properties.AccessibleDescription");
            this.cbCancelledOption.Properties.AccessibleName = resources.GetString("cbCancelledOption.Properties.AccessibleName");
            this.cbCancelledOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledOption.Properties.AutoHeight")));
            this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
            this.cbCancelledOption.Properties.NullValuePrompt = resources.GetString("cbCancelledOption.Properties.NullValuePrompt");
            this.cbCancelledOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbCancelledOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.Name = "lblCancelled";
            // 
            // panelLocation1
            // 
            resources.ApplyResources(this.panelLocation1, "panelLocation1");
            this.panelLocation1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelLocation1.Appearance.BackColor")));
            this.panelLocation1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelLocation1.Appearance.GradientMode")));
            this.panelLocation1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelLocation1.Appearance.Image")));
            this.panelLocation1.Appearance.Options.UseBackColor = true;
            this.panelLocation1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLocation1.Controls.Add(this.label14);
            this.panelLocation1.Controls.Add(this.ucLocationSelector1);
            this.panelLocation1.Name = "panelLocation1";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
            this.ucLocationSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucLocationSelector1.Appearance.GradientMode")));
            this.ucLocationSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucLocationSelector1.Appearance.Image")));
            this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.ItemLocation;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1.Appearance.BackColor")));
            this.ucItemSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemSelector1.Appearance.GradientMode")));
            this.ucItemSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemSelector1.Appearance.Image")));
            this.ucItemSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemGroupSelector1.Appearance.GradientMode")));
            this.ucItemGroupSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemGroupSelector1.Appearance.Image")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemTypeSelector1.Appearance.GradientMode")));
            this.ucItemTypeSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemTypeSelector1.Appearance.Image")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.ucDeliveryReturnSelector1);
            this.xtraTabPage2.Controls.Add(this.chkDR);
            this.xtraTabPage2.Controls.Add(this.ucCashSaleSelector1);
            this.xtraTabPage2.Controls.Add(this.ucDebitNoteSelector1);
            this.xtraTabPage2.Controls.Add(this.ucCreditNoteSelector1);
            this.xtraTabPage2.Controls.Add(this.ucDeliveryOrderSelector1);
            this.xtraTabPage2.Controls.Add(this.ucInvoiceSelector1);
            this.xtraTabPage2.Controls.Add(this.chkDN);
            this.xtraTabPage2.Controls.Add(this.chkCN);
            this.xtraTabPage2.Controls.Add(this.chkCS);
            this.xtraTabPage2.Controls.Add(this.chkIV);
            this.xtraTabPage2.Controls.Add(this.chkDO);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // ucDeliveryReturnSelector1
            // 
            resources.ApplyResources(this.ucDeliveryReturnSelector1, "ucDeliveryReturnSelector1");
            this.ucDeliveryReturnSelector1.Name = "ucDeliveryReturnSelector1";
            // 
            // chkDR
            // 
            resources.ApplyResources(this.chkDR, "chkDR");
            this.chkDR.Name = "chkDR";
            this.chkDR.Properties.AccessibleDescription = resources.GetString("chkDR.Properties.AccessibleDescription");
            this.chkDR.Properties.AccessibleName = resources.GetString("chkDR.Properties.AccessibleName");
            this.chkDR.Properties.AutoHeight = ((bool)(resources.GetObject("chkDR.Properties.AutoHeight")));
            this.chkDR.Properties.Caption = resources.GetString("chkDR.Properties.Caption");
            this.chkDR.Properties.DisplayValueChecked = resources.GetString("chkDR.Properties.DisplayValueChecked");
            this.chkDR.Properties.DisplayValueGrayed = resources.GetString("chkDR.Properties.DisplayValueGrayed");
            this.chkDR.Properties.DisplayValueUnchecked = resources.GetString("chkDR.Properties.DisplayValueUnchecked");
            this.chkDR.CheckedChanged += new System.EventHandler(this.chkDR_CheckedChanged);
            // 
            // ucCashSaleSelector1
            // 
            resources.ApplyResources(this.ucCashSaleSelector1, "ucCashSaleSelector1");
            this.ucCashSaleSelector1.Name = "ucCashSaleSelector1";
            // 
            // ucDebitNoteSelector1
            // 
            resources.ApplyResources(this.ucDebitNoteSelector1, "ucDebitNoteSelector1");
            this.ucDebitNoteSelector1.Name = "ucDebitNoteSelector1";
            // 
            // ucCreditNoteSelector1
            // 
            resources.ApplyResources(this.ucCreditNoteSelector1, "ucCreditNoteSelector1");
            this.ucCreditNoteSelector1.Name = "ucCreditNoteSelector1";
            // 
            // ucDeliveryOrderSelector1
            // 
            resources.ApplyResources(this.ucDeliveryOrderSelector1, "ucDeliveryOrderSelector1");
            this.ucDeliveryOrderSelector1.Name = "ucDeliveryOrderSelector1";
            // 
            // ucInvoiceSelector1
            // 
            resources.ApplyResources(this.ucInvoiceSelector1, "ucInvoiceSelector1");
            this.ucInvoiceSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucInvoiceSelector1.Appearance.BackColor")));
            this.ucInvoiceSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucInvoiceSelector1.Appearance.GradientMode")));
            this.ucInvoiceSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucInvoiceSelector1.Appearance.Image")));
            this.ucInvoiceSelector1.Appearance.Options.UseBackColor = true;
            this.ucInvoiceSelector1.Name = "ucInvoiceSelector1";
            // 
            // chkDN
            // 
            resources.ApplyResources(this.chkDN, "chkDN");
            this.chkDN.Name = "chkDN";
            this.chkDN.Properties.AccessibleDescription = resources.GetString("chkDN.Properties.AccessibleDescription");
            this.chkDN.Properties.AccessibleName = resources.GetString("chkDN.Properties.AccessibleName");
            this.chkDN.Properties.AutoHeight = ((bool)(resources.GetObject("chkDN.Properties.AutoHeight")));
            this.chkDN.Properties.Caption = resources.GetString("chkDN.Properties.Caption");
            this.chkDN.Properties.DisplayValueChecked = resources.GetString("chkDN.Properties.DisplayValueChecked");
            this.chkDN.Properties.DisplayValueGrayed = resources.GetString("chkDN.Properties.DisplayValueGrayed");
            this.chkDN.Properties.DisplayValueUnchecked = resources.GetString("chkDN.Properties.DisplayValueUnchecked");
            this.chkDN.CheckedChanged += new System.EventHandler(this.chkDN_CheckedChanged);
            // 
            // chkCN
            // 
            resources.ApplyResources(this.chkCN, "chkCN");
            this.chkCN.Name = "chkCN";
            this.chkCN.Properties.AccessibleDescription = resources.GetString("chkCN.Properties.AccessibleDescription");
            this.chkCN.Properties.AccessibleName = resources.GetString("chkCN.Properties.AccessibleName");
            this.chkCN.Properties.AutoHeight = ((bool)(resources.GetObject("chkCN.Properties.AutoHeight")));
            this.chkCN.Properties.Caption = resources.GetString("chkCN.Properties.Caption");
            this.chkCN.Properties.DisplayValueChecked = resources.GetString("chkCN.Properties.DisplayValueChecked");
            this.chkCN.Properties.DisplayValueGrayed = resources.GetString("chkCN.Properties.DisplayValueGrayed");
            this.chkCN.Properties.DisplayValueUnchecked = resources.GetString("chkCN.Properties.DisplayValueUnchecked");
            this.chkCN.CheckedChanged += new System.EventHandler(this.chkCN_CheckedChanged);
            // 
            // chkCS
            // 
            resources.ApplyResources(this.chkCS, "chkCS");
            this.chkCS.Name = "chkCS";
            this.chkCS.Properties.AccessibleDescription = resources.GetString("chkCS.Properties.AccessibleDescription");
            this.chkCS.Properties.AccessibleName = resources.GetString("chkCS.Properties.AccessibleName");
            this.chkCS.Properties.AutoHeight = ((bool)(resources.GetObject("chkCS.Properties.AutoHeight")));
            this.chkCS.Properties.Caption = resources.GetString("chkCS.Properties.Caption");
            this.chkCS.Properties.DisplayValueChecked = resources.GetString("chkCS.Properties.DisplayValueChecked");
            this.chkCS.Properties.DisplayValueGrayed = resources.GetString("chkCS.Properties.DisplayValueGrayed");
            this.chkCS.Properties.DisplayValueUnchecked = resources.GetString("chkCS.Properties.DisplayValueUnchecked");
            this.chkCS.CheckedChanged += new System.EventHandler(this.chkCS_CheckedChanged);
            // 
            // chkIV
            // 
            resources.ApplyResources(this.chkIV, "chkIV");
            this.chkIV.Name = "chkIV";
            this.chkIV.Properties.AccessibleDescription = resources.GetString("chkIV.Properties.AccessibleDescription");
            this.chkIV.Properties.AccessibleName = resources.GetString("chkIV.Properties.AccessibleName");
            this.chkIV.Properties.AutoHeight = ((bool)(resources.GetObject("chkIV.Properties.AutoHeight")));
            this.chkIV.Properties.Caption = resources.GetString("chkIV.Properties.Caption");
            this.chkIV.Properties.DisplayValueChecked = resources.GetString("chkIV.Properties.DisplayValueChecked");
            this.chkIV.Properties.DisplayValueGrayed = resources.GetString("chkIV.Properties.DisplayValueGrayed");
            this.chkIV.Properties.DisplayValueUnchecked = resources.GetString("chkIV.Properties.DisplayValueUnchecked");
            this.chkIV.CheckedChanged += new System.EventHandler(this.chkIV_CheckedChanged);
            // 
            // chkDO
            // 
            resources.ApplyResources(this.chkDO, "chkDO");
            this.chkDO.Name = "chkDO";
            this.chkDO.Properties.AccessibleDescription = resources.GetString("chkDO.Properties.AccessibleDescription");
            this.chkDO.Properties.AccessibleName = resources.GetString("chkDO.Properties.AccessibleName");
            this.chkDO.Properties.AutoHeight = ((bool)(resources.GetObject("chkDO.Properties.AutoHeight")));
            this.chkDO.Properties.Caption = resources.GetString("chkDO.Properties.Caption");
            this.chkDO.Properties.DisplayValueChecked = resources.GetString("chkDO.Properties.DisplayValueChecked");
            this.chkDO.Properties.DisplayValueGrayed = resources.GetString("chkDO.Properties.DisplayValueGrayed");
            this.chkDO.Properties.DisplayValueUnchecked = resources.GetString("chkDO.Properties.DisplayValueUnchecked");
            this.chkDO.CheckedChanged += new System.EventHandler(this.chkDO_CheckedChanged);
            // 
            // xtraTabPage3
            // 
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            this.xtraTabPage3.Controls.Add(this.ucGoodsReturnSelector1);
            this.xtraTabPage3.Controls.Add(this.chkGT);
            this.xtraTabPage3.Controls.Add(this.ucPurchaseReturnSelector1);
            this.xtraTabPage3.Controls.Add(this.ucGoodsReceiveSelector1);
            this.xtraTabPage3.Controls.Add(this.ucCashPurchaseSelector1);
            this.xtraTabPage3.Controls.Add(this.ucPurchaseInvoiceSelector1);
            this.xtraTabPage3.Controls.Add(this.chkPR);
            this.xtraTabPage3.Controls.Add(this.chkGR);
            this.xtraTabPage3.Controls.Add(this.chkPI);
            this.xtraTabPage3.Controls.Add(this.chkCP);
            this.xtraTabPage3.Name = "xtraTabPage3";
            // 
            // ucGoodsReturnSelector1
            // 
            resources.ApplyResources(this.ucGoodsReturnSelector1, "ucGoodsReturnSelector1");
            this.ucGoodsReturnSelector1.Name = "ucGoodsReturnSelector1";
            // 
            // chkGT
            // 
            resources.ApplyResources(this.chkGT, "chkGT");
            this.chkGT.Name = "chkGT";
            this.chkGT.Properties.AccessibleDescription = resources.GetString("chkGT.Properties.AccessibleDescription");
            this.chkGT.Properties.AccessibleName = resources.GetString("chkGT.Properties.AccessibleName");
            this.chkGT.Properties.AutoHeight = ((bool)(resources.GetObject("chkGT.Properties.AutoHeight")));
            this.chkGT.Properties.Caption = resources.GetString("chkGT.Properties.Caption");
            this.chkGT.Properties.DisplayValueChecked = resources.GetString("chkGT.Properties.DisplayValueChecked");
            this.chkGT.Properties.DisplayValueGrayed = resources.GetString("chkGT.Properties.DisplayValueGrayed");
            this.chkGT.Properties.DisplayValueUnchecked = resources.GetString("chkGT.Properties.DisplayValueUnchecked");
            this.chkGT.CheckedChanged += new System.EventHandler(this.chkGT_CheckedChanged);
            // 
            // ucPurchaseReturnSelector1
            // 
            resources.ApplyResources(this.ucPurchaseReturnSelector1, "ucPurchaseReturnSelector1");
            this.ucPurchaseReturnSelector1.Name = "ucPurchaseReturnSelector1";
            // 
            // ucGoodsReceiveSelector1
            // 
            resources.ApplyResources(this.ucGoodsReceiveSelector1, "ucGoodsReceiveSelector1");
            this.ucGoodsReceiveSelector1.Name = "ucGoodsReceiveSelector1";
            // 
            // ucCashPurchaseSelector1
            // 
            resources.ApplyResources(this.ucCashPurchaseSelector1, "ucCashPurchaseSelector1");
            this.ucCashPurchaseSelector1.Name = "ucCashPurchaseSelector1";
            // 
            // ucPurchaseInvoiceSelector1
            // 
            resources.ApplyResources(this.ucPurchaseInvoiceSelector1, "ucPurchaseInvoiceSelector1");
            this.ucPurchaseInvoiceSelector1.Name = "ucPurchaseInvoiceSelector1";
            // 
            // chkPR
            // 
            resources.ApplyResources(this.chkPR, "chkPR");
            this.chkPR.Name = "chkPR";
            this.chkPR.Properties.AccessibleDescription = resources.GetString("chkPR.Properties.AccessibleDescription");
            this.chkPR.Properties.AccessibleName = resources.GetString("chkPR.Properties.AccessibleName");
            this.chkPR.Properties.AutoHeight = ((bool)(resources.GetObject("chkPR.Properties.AutoHeight")));
            this.chkPR.Properties.Caption = resources.GetString("chkPR.Properties.Caption");
            this.chkPR.Properties.DisplayValueChecked = resources.GetString("chkPR.Properties.DisplayValueChecked");
            this.chkPR.Properties.DisplayValueGrayed = resources.GetString("chkPR.Properties.DisplayValueGrayed");
            this.chkPR.Properties.DisplayValueUnchecked = resources.GetString("chkPR.Properties.DisplayValueUnchecked");
            this.chkPR.CheckedChanged += new System.EventHandler(this.chkPR_CheckedChanged);
            // 
            // chkGR
            // 
            resources.ApplyResources(this.chkGR, "chkGR");
            this.chkGR.Name = "chkGR";
            this.chkGR.Properties.AccessibleDescription = resources.GetString("chkGR.Properties.AccessibleDescription");
            this.chkGR.Properties.AccessibleName = resources.GetString("chkGR.Properties.AccessibleName");
            this.chkGR.Properties.AutoHeight = ((bool)(resources.GetObject("chkGR.Properties.AutoHeight")));
            this.chkGR.Properties.Caption = resources.GetString("chkGR.Properties.Caption");
            this.chkGR.Properties.DisplayValueChecked = resources.GetString("chkGR.Properties.DisplayValueChecked");
            this.chkGR.Properties.DisplayValueGrayed = resources.GetString("chkGR.Properties.DisplayValueGrayed");
            this.chkGR.Properties.DisplayValueUnchecked = resources.GetString("chkGR.Properties.DisplayValueUnchecked");
            this.chkGR.CheckedChanged += new System.EventHandler(this.chkGR_CheckedChanged);
            // 
            // chkPI
            // 
            resources.ApplyResources(this.chkPI, "chkPI");
            this.chkPI.Name = "chkPI";
            this.chkPI.Properties.AccessibleDescription = resources.GetString("chkPI.Properties.AccessibleDescription");
            this.chkPI.Properties.AccessibleName = resources.GetString("chkPI.Properties.AccessibleName");
            this.chkPI.Properties.AutoHeight = ((bool)(resources.GetObject("chkPI.Properties.AutoHeight")));
            this.chkPI.Properties.Caption = resources.GetString("chkPI.Properties.Caption");
            this.chkPI.Properties.DisplayValueChecked = resources.GetString("chkPI.Properties.DisplayValueChecked");
            this.chkPI.Properties.DisplayValueGrayed = resources.GetString("chkPI.Properties.DisplayValueGrayed");
            this.chkPI.Properties.DisplayValueUnchecked = resources.GetString("chkPI.Properties.DisplayValueUnchecked");
            this.chkPI.CheckedChanged += new System.EventHandler(this.chkPI_CheckedChanged);
            // 
            // chkCP
            // 
            resources.ApplyResources(this.chkCP, "chkCP");
            this.chkCP.Name = "chkCP";
            this.chkCP.Properties.AccessibleDescription = resources.GetString("chkCP.Properties.AccessibleDescription");
            this.chkCP.Properties.AccessibleName = resources.GetString("chkCP.Properties.AccessibleName");
            this.chkCP.Properties.AutoHeight = ((bool)(resources.GetObject("chkCP.Properties.AutoHeight")));
            this.chkCP.Properties.Caption = resources.GetString("chkCP.Properties.Caption");
            this.chkCP.Properties.DisplayValueChecked = resources.GetString("chkCP.Properties.DisplayValueChecked");
            this.chkCP.Properties.DisplayValueGrayed = resources.GetString("chkCP.Properties.DisplayValueGrayed");
            this.chkCP.Properties.DisplayValueUnchecked = resources.GetString("chkCP.Properties.DisplayValueUnchecked");
            this.chkCP.CheckedChanged += new System.EventHandler(this.chkCP_CheckedChanged);
            // 
            // xtraTabPage4
            // 
            resources.ApplyResources(this.xtraTabPage4, "xtraTabPage4");
            this.xtraTabPage4.Controls.Add(this.ucStockWriteOffSelector1);
            this.xtraTabPage4.Controls.Add(this.ucStockUOMConversionSelector1);
            this.xtraTabPage4.Controls.Add(this.ucStockTransferSelector1);
            this.xtraTabPage4.Controls.Add(this.ucStockReceiveSelector1);
            this.xtraTabPage4.Controls.Add(this.ucStockIssueSelector1);
            this.xtraTabPage4.Controls.Add(this.ucStockAdjustmentSelector1);
            this.xtraTabPage4.Controls.Add(this.chkWriteOff);
            this.xtraTabPage4.Controls.Add(this.chkAdjustment);
            this.xtraTabPage4.Controls.Add(this.chkUOMConversion);
            this.xtraTabPage4.Controls.Add(this.chkIssue);
            this.xtraTabPage4.Controls.Add(this.chkTransfer);
            this.xtraTabPage4.Controls.Add(this.chkReceive);
            this.xtraTabPage4.Name = "xtraTabPage4";
            // 
            // ucStockWriteOffSelector1
            // 
            resources.ApplyResources(this.ucStockWriteOffSelector1, "ucStockWriteOffSelector1");
            this.ucStockWriteOffSelector1.Name = "ucStockWriteOffSelector1";
            // 
            // ucStockUOMConversionSelector1
            // 
            resources.ApplyResources(this.ucStockUOMConversionSelector1, "ucStockUOMConversionSelector1");
            this.ucStockUOMConversionSelector1.Name = "ucStockUOMConversionSelector1";
            // 
            // ucStockTransferSelector1
            // 
            resources.ApplyResources(this.ucStockTransferSelector1, "ucStockTransferSelector1");
            this.ucStockTransferSelector1.Name = "ucStockTransferSelector1";
            // 
            // ucStockReceiveSelector1
            // 
            resources.ApplyResources(this.ucStockReceiveSelector1, "ucStockReceiveSelector1");
            this.ucStockReceiveSelector1.Name = "ucStockReceiveSelector1";
            // 
            // ucStockIssueSelector1
            // 
            resources.ApplyResources(this.ucStockIssueSelector1, "ucStockIssueSelector1");
            this.ucStockIssueSelector1.Name = "ucStockIssueSelector1";
            // 
            // ucStockAdjustmentSelector1
            // 
            resources.ApplyResources(this.ucStockAdjustmentSelector1, "ucStockAdjustmentSelector1");
            this.ucStockAdjustmentSelector1.Name = "ucStockAdjustmentSelector1";
            // 
            // chkWriteOff
            // 
            resources.ApplyResources(this.chkWriteOff, "chkWriteOff");
            this.chkWriteOff.Name = "chkWriteOff";
            this.chkWriteOff.Properties.AccessibleDescription = resources.GetString("chkWriteOff.Properties.AccessibleDescription");
            this.chkWriteOff.Properties.AccessibleName = resources.GetString("chkWriteOff.Properties.AccessibleName");
            this.chkWriteOff.Properties.AutoHeight = ((bool)(resources.GetObject("chkWriteOff.Properties.AutoHeight")));
            this.chkWriteOff.Properties.Caption = resources.GetString("chkWriteOff.Properties.Caption");
            this.chkWriteOff.Properties.DisplayValueChecked = resources.GetString("chkWriteOff.Properties.DisplayValueChecked");
            this.chkWriteOff.Properties.DisplayValueGrayed = resources.GetString("chkWriteOff.Properties.DisplayValueGrayed");
            this.chkWriteOff.Properties.DisplayValueUnchecked = resources.GetString("chkWriteOff.Properties.DisplayValueUnchecked");
            this.chkWriteOff.CheckedChanged += new System.EventHandler(this.chkWriteOff_CheckedChanged);
            // 
            // chkAdjustment
            // 
            resources.ApplyResources(this.chkAdjustment, "chkAdjustment");
            this.chkAdjustment.Name = "chkAdjustment";
            this.chkAdjustment.Properties.AccessibleDescription = resources.GetString("chkAdjustment.Properties.AccessibleDescription");
            this.chkAdjustment.Properties.AccessibleName = resources.GetString("chkAdjustment.Properties.AccessibleName");
            this.chkAdjustment.Properties.AutoHeight = ((bool)(resources.GetObject("chkAdjustment.Properties.AutoHeight")));
            this.chkAdjustment.Properties.Caption = resources.GetString("chkAdjustment.Properties.Caption");
            this.chkAdjustment.Properties.DisplayValueChecked = resources.GetString("chkAdjustment.Properties.DisplayValueChecked");
            this.chkAdjustment.Properties.DisplayValueGrayed = resources.GetString("chkAdjustment.Properties.DisplayValueGrayed");
            this.chkAdjustment.Properties.DisplayValueUnchecked = resources.GetString("chkAdjustment.Properties.DisplayValueUnchecked");
            this.chkAdjustment.CheckedChanged += new System.EventHandler(this.chkAdjustment_CheckedChanged);
            // 
            // chkUOMConversion
            // 
            resources.ApplyResources(this.chkUOMConversion, "chkUOMConversion");
            this.chkUOMConversion.Name = "chkUOMConversion";
            this.chkUOMConversion.Properties.AccessibleDescription = resources.GetString("chkUOMConversion.Properties.AccessibleDescription");
            this.chkUOMConversion.Properties.AccessibleName = resources.GetString("chkUOMConversion.Properties.AccessibleName");
            this.chkUOMConversion.Properties.AutoHeight = ((bool)(resources.GetObject("chkUOMConversion.Properties.AutoHeight")));
            this.chkUOMConversion.Properties.Caption = resources.GetString("chkUOMConversion.Properties.Caption");
            this.chkUOMConversion.Properties.DisplayValueChecked = resources.GetString("chkUOMConversion.Properties.DisplayValueChecked");
            this.chkUOMConversion.Properties.DisplayValueGrayed = resources.GetString("chkUOMConversion.Properties.DisplayValueGrayed");
            this.chkUOMConversion.Properties.DisplayValueUnchecked = resources.GetString("chkUOMConversion.Properties.DisplayValueUnchecked");
            this.chkUOMConversion.CheckedChanged += new System.EventHandler(this.chkUOMConversion_CheckedChanged);
            // 
            // chkIssue
            // 
            resources.ApplyResources(this.chkIssue, "chkIssue");
            this.chkIssue.Name = "chkIssue";
            this.chkIssue.Properties.AccessibleDescription = resources.GetString("chkIssue.Properties.AccessibleDescription");
            this.chkIssue.Properties.AccessibleName = resources.GetString("chkIssue.Properties.AccessibleName");
            this.chkIssue.Properties.AutoHeight = ((bool)(resources.GetObject("chkIssue.Properties.AutoHeight")));
            this.chkIssue.Properties.Caption = resources.GetString("chkIssue.Properties.Caption");
            this.chkIssue.Properties.DisplayValueChecked = resources.GetString("chkIssue.Properties.DisplayValueChecked");
            this.chkIssue.Properties.DisplayValueGrayed = resources.GetString("chkIssue.Properties.DisplayValueGrayed");
            this.chkIssue.Properties.DisplayValueUnchecked = resources.GetString("chkIssue.Properties.DisplayValueUnchecked");
            this.chkIssue.CheckedChanged += new System.EventHandler(this.chkIssue_CheckedChanged);
            // 
            // chkTransfer
            // 
            resources.ApplyResources(this.chkTransfer, "chkTransfer");
            this.chkTransfer.Name = "chkTransfer";
            this.chkTransfer.Properties.AccessibleDescription = resources.GetString("chkTransfer.Properties.AccessibleDescription");
            this.chkTransfer.Properties.AccessibleName = resources.GetString("chkTransfer.Properties.AccessibleName");
            this.chkTransfer.Properties.AutoHeight = ((bool)(resources.GetObject("chkTransfer.Properties.AutoHeight")));
            this.chkTransfer.Properties.Caption = resources.GetString("chkTransfer.Properties.Caption");
            this.chkTransfer.Properties.DisplayValueChecked = resources.GetString("chkTransfer.Properties.DisplayValueChecked");
            this.chkTransfer.Properties.DisplayValueGrayed = resources.GetString("chkTransfer.Properties.DisplayValueGrayed");
            this.chkTransfer.Properties.DisplayValueUnchecked = resources.GetString("chkTransfer.Properties.DisplayValueUnchecked");
            this.chkTransfer.CheckedChanged += new System.EventHandler(this.chkTransfer_CheckedChanged);
            // 
            // chkReceive
            // 
            resources.ApplyResources(this.chkReceive, "chkReceive");
            this.chkReceive.Name = "chkReceive";
            this.chkReceive.Properties.AccessibleDescription = resources.GetString("chkReceive.Properties.AccessibleDescription");
            this.chkReceive.Properties.AccessibleName = resources.GetString("chkReceive.Properties.AccessibleName");
            this.chkReceive.Properties.AutoHeight = ((bool)(resources.GetObject("chkReceive.Properties.AutoHeight")));
            this.chkReceive.Properties.Caption = resources.GetString("chkReceive.Properties.Caption");
            this.chkReceive.Properties.DisplayValueChecked = resources.GetString("chkReceive.Properties.DisplayValueChecked");
            this.chkReceive.Properties.DisplayValueGrayed = resources.GetString("chkReceive.Properties.DisplayValueGrayed");
            this.chkReceive.Properties.DisplayValueUnchecked = resources.GetString("chkReceive.Properties.DisplayValueUnchecked");
            this.chkReceive.CheckedChanged += new System.EventHandler(this.chkReceive_CheckedChanged);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // FormAdvOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.sbtnClose);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormAdvOptions";
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocation1)).EndInit();
            this.panelLocation1.ResumeLayout(false);
            this.panelLocation1.PerformLayout();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDO.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkGT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCP.Properties)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkWriteOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdjustment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUOMConversion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIssue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTransfer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReceive.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private System.Windows.Forms.Label label9;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private System.Windows.Forms.Label label13;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private CYDETOR.TelroNex.FilterUI.UCCashSaleSelector ucCashSaleSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebitNoteSelector ucDebitNoteSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditNoteSelector ucCreditNoteSelector1;
        private CYDETOR.TelroNex.FilterUI.UCDeliveryOrderSelector ucDeliveryOrderSelector1;
        private CYDETOR.TelroNex.FilterUI.UCInvoiceSelector ucInvoiceSelector1;
        private DevExpress.XtraEditors.CheckEdit chkDN;
        private DevExpress.XtraEditors.CheckEdit chkCN;
        private DevExpress.XtraEditors.CheckEdit chkCS;
        private DevExpress.XtraEditors.CheckEdit chkIV;
        private DevExpress.XtraEditors.CheckEdit chkDO;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseReturnSelector ucPurchaseReturnSelector1;
        private CYDETOR.TelroNex.FilterUI.UCGoodsReceiveSelector ucGoodsReceiveSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCashPurchaseSelector ucCashPurchaseSelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseInvoiceSelector ucPurchaseInvoiceSelector1;
        private DevExpress.XtraEditors.CheckEdit chkPR;
        private DevExpress.XtraEditors.CheckEdit chkGR;
        private DevExpress.XtraEditors.CheckEdit chkPI;
        private DevExpress.XtraEditors.CheckEdit chkCP;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private CYDETOR.TelroNex.FilterUI.UCStockWriteOffSelector ucStockWriteOffSelector1;
        private CYDETOR.TelroNex.FilterUI.UCStockUOMConversionSelector ucStockUOMConversionSelector1;
        private CYDETOR.TelroNex.FilterUI.UCStockTransferSelector ucStockTransferSelector1;
        private CYDETOR.TelroNex.FilterUI.UCStockReceiveSelector ucStockReceiveSelector1;
        private CYDETOR.TelroNex.FilterUI.UCStockIssueSelector ucStockIssueSelector1;
        private CYDETOR.TelroNex.FilterUI.UCStockAdjustmentSelector ucStockAdjustmentSelector1;
        private DevExpress.XtraEditors.CheckEdit chkWriteOff;
        private DevExpress.XtraEditors.CheckEdit chkAdjustment;
        private DevExpress.XtraEditors.CheckEdit chkUOMConversion;
        private DevExpress.XtraEditors.CheckEdit chkIssue;
        private DevExpress.XtraEditors.CheckEdit chkTransfer;
        private DevExpress.XtraEditors.CheckEdit chkReceive;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.PanelControl panelLocation1;
        private DevExpress.XtraEditors.CheckEdit chkDR;
        private CYDETOR.TelroNex.FilterUI.UCDeliveryReturnSelector ucDeliveryReturnSelector1;
        private DevExpress.XtraEditors.CheckEdit chkGT;
        private CYDETOR.TelroNex.FilterUI.UCGoodsReturnSelector ucGoodsReturnSelector1;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        private System.Windows.Forms.Label lblCancelled;
    }
}
