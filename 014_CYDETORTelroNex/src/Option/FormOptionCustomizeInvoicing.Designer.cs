namespace CYDETOR.TelroNex.Option
{
    partial class FormOptionCustomizeInvoicing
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionCustomizeInvoicing));
            this.pnlCustomizeInvoicing = new System.Windows.Forms.Panel();
            this.ckEdtCalculateAgingInInvoicing = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUseFontStyleInInvoicing = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAutoShowTotalCostDialog = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAutoConvertDiscount = new DevExpress.XtraEditors.CheckEdit();
            this.edtDefaultSalesItemQty = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.gcColorIndication = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtShowAboveMaximumPurchasePriceColorIndication = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowBelowMinimumPurchasePriceColorIndication = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowAboveMaximumSalePriceColorIndication = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowBelowMinimumSalePriceColorIndication = new DevExpress.XtraEditors.CheckEdit();
            this.gcOverTransfer = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtAllowOverTransferOfPOQty = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAllowOverTransferOfRQQty = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAllowOverTransferOfSOQty = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAllowOverTransferOfQTQty = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtSeparateDiscountPosting = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnCustomizeRemark = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEditColumnLock = new DevExpress.XtraEditors.SimpleButton();
            this.ckEdtCheckMinimumSalePriceBasedOnInclusivePrice = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice = new DevExpress.XtraEditors.CheckEdit();
            this.pnlCustomizeInvoicing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateAgingInInvoicing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseFontStyleInInvoicing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAutoShowTotalCostDialog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAutoConvertDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDefaultSalesItemQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcColorIndication)).BeginInit();
            this.gcColorIndication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowAboveMaximumPurchasePriceColorIndication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowBelowMinimumPurchasePriceColorIndication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowAboveMaximumSalePriceColorIndication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowBelowMinimumSalePriceColorIndication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOverTransfer)).BeginInit();
            this.gcOverTransfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowOverTransferOfPOQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowOverTransferOfRQQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowOverTransferOfSOQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowOverTransferOfQTQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSeparateDiscountPosting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCheckMinimumSalePriceBasedOnInclusivePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCustomizeInvoicing
            // 
            this.pnlCustomizeInvoicing.Controls.Add(this.ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice);
            this.pnlCustomizeInvoicing.Controls.Add(this.ckEdtCheckMinimumSalePriceBasedOnInclusivePrice);
            this.pnlCustomizeInvoicing.Controls.Add(this.ckEdtCalculateAgingInInvoicing);
            this.pnlCustomizeInvoicing.Controls.Add(this.ckEdtUseFontStyleInInvoicing);
            this.pnlCustomizeInvoicing.Controls.Add(this.ckEdtAutoShowTotalCostDialog);
            this.pnlCustomizeInvoicing.Controls.Add(this.ckEdtAutoConvertDiscount);
            this.pnlCustomizeInvoicing.Controls.Add(this.edtDefaultSalesItemQty);
            this.pnlCustomizeInvoicing.Controls.Add(this.label1);
            this.pnlCustomizeInvoicing.Controls.Add(this.gcColorIndication);
            this.pnlCustomizeInvoicing.Controls.Add(this.gcOverTransfer);
            this.pnlCustomizeInvoicing.Controls.Add(this.ckEdtSeparateDiscountPosting);
            this.pnlCustomizeInvoicing.Controls.Add(this.sbtnCustomizeRemark);
            this.pnlCustomizeInvoicing.Controls.Add(this.sbtnEditColumnLock);
            resources.ApplyResources(this.pnlCustomizeInvoicing, "pnlCustomizeInvoicing");
            this.pnlCustomizeInvoicing.Name = "pnlCustomizeInvoicing";
            // 
            // ckEdtCalculateAgingInInvoicing
            // 
            resources.ApplyResources(this.ckEdtCalculateAgingInInvoicing, "ckEdtCalculateAgingInInvoicing");
            this.ckEdtCalculateAgingInInvoicing.Name = "ckEdtCalculateAgingInInvoicing";
            this.ckEdtCalculateAgingInInvoicing.Properties.Caption = resources.GetString("ckEdtCalculateAgingInInvoicing.Properties.Caption");
            this.ckEdtCalculateAgingInInvoicing.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtUseFontStyleInInvoicing
            // 
            resources.ApplyResources(this.ckEdtUseFontStyleInInvoicing, "ckEdtUseFontStyleInInvoicing");
            this.ckEdtUseFontStyleInInvoicing.Name = "ckEdtUseFontStyleInInvoicing";
            this.ckEdtUseFontStyleInInvoicing.Properties.Caption = resources.GetString("ckEdtUseFontStyleInInvoicing.Properties.Caption");
            this.ckEdtUseFontStyleInInvoicing.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtAutoShowTotalCostDialog
            // 
            resources.ApplyResources(this.ckEdtAutoShowTotalCostDialog, "ckEdtAutoShowTotalCostDialog");
            this.ckEdtAutoShowTotalCostDialog.Name = "ckEdtAutoShowTotalCostDialog";
            this.ckEdtAutoShowTotalCostDialog.Properties.Caption = resources.GetString("ckEdtAutoShowTotalCostDialog.Properties.Caption");
            this.ckEdtAutoShowTotalCostDialog.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtAutoConvertDiscount
            // 
            resources.ApplyResources(this.ckEdtAutoConvertDiscount, "ckEdtAutoConvertDiscount");
            this.ckEdtAutoConvertDiscount.Name = "ckEdtAutoConvertDiscount";
            this.ckEdtAutoConvertDiscount.Properties.Caption = resources.GetString("ckEdtAutoConvertDiscount.Properties.Caption");
            this.ckEdtAutoConvertDiscount.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // edtDefaultSalesItemQty
            // 
            resources.ApplyResources(this.edtDefaultSalesItemQty, "edtDefaultSalesItemQty");
            this.edtDefaultSalesItemQty.Name = "edtDefaultSalesItemQty";
            this.edtDefaultSalesItemQty.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gcColorIndication
            // 
            this.gcColorIndication.Controls.Add(this.ckEdtShowAboveMaximumPurchasePriceColorIndication);
            this.gcColorIndication.Controls.Add(this.ckEdtShowBelowMinimumPurchasePriceColorIndication);
            this.gcColorIndication.Controls.Add(this.ckEdtShowAboveMaximumSalePriceColorIndication);
            this.gcColorIndication.Controls.Add(this.ckEdtShowBelowMinimumSalePriceColorIndication);
            resources.ApplyResources(this.gcColorIndication, "gcColorIndication");
            this.gcColorIndication.Name = "gcColorIndication";
            // 
            // ckEdtShowAboveMaximumPurchasePriceColorIndication
            // 
            resources.ApplyResources(this.ckEdtShowAboveMaximumPurchasePriceColorIndication, "ckEdtShowAboveMaximumPurchasePriceColorIndication");
            this.ckEdtShowAboveMaximumPurchasePriceColorIndication.Name = "ckEdtShowAboveMaximumPurchasePriceColorIndication";
            this.ckEdtShowAboveMaximumPurchasePriceColorIndication.Properties.Caption = resources.GetString("ckEdtShowAboveMaximumPurchasePriceColorIndication.Properties.Caption");
            this.ckEdtShowAboveMaximumPurchasePriceColorIndication.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtShowBelowMinimumPurchasePriceColorIndication
            // 
            resources.ApplyResources(this.ckEdtShowBelowMinimumPurchasePriceColorIndication, "ckEdtShowBelowMinimumPurchasePriceColorIndication");
            this.ckEdtShowBelowMinimumPurchasePriceColorIndication.Name = "ckEdtShowBelowMinimumPurchasePriceColorIndication";
            this.ckEdtShowBelowMinimumPurchasePriceColorIndication.Properties.Caption = resources.GetString("ckEdtShowBelowMinimumPurchasePriceColorIndication.Properties.Caption");
            this.ckEdtShowBelowMinimumPurchasePriceColorIndication.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtShowAboveMaximumSalePriceColorIndication
            // 
            resources.ApplyResources(this.ckEdtShowAboveMaximumSalePriceColorIndication, "ckEdtShowAboveMaximumSalePriceColorIndication");
            this.ckEdtShowAboveMaximumSalePriceColorIndication.Name = "ckEdtShowAboveMaximumSalePriceColorIndication";
            this.ckEdtShowAboveMaximumSalePriceColorIndication.Properties.Caption = resources.GetString("ckEdtShowAboveMaximumSalePriceColorIndication.Properties.Caption");
            this.ckEdtShowAboveMaximumSalePriceColorIndication.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtShowBelowMinimumSalePriceColorIndication
            // 
            resources.ApplyResources(this.ckEdtShowBelowMinimumSalePriceColorIndication, "ckEdtShowBelowMinimumSalePriceColorIndication");
            this.ckEdtShowBelowMinimumSalePriceColorIndication.Name = "ckEdtShowBelowMinimumSalePriceColorIndication";
            this.ckEdtShowBelowMinimumSalePriceColorIndication.Properties.Caption = resources.GetString("ckEdtShowBelowMinimumSalePriceColorIndication.Properties.Caption");
            this.ckEdtShowBelowMinimumSalePriceColorIndication.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // gcOverTransfer
            // 
            this.gcOverTransfer.Controls.Add(this.ckEdtAllowOverTransferOfPOQty);
            this.gcOverTransfer.Controls.Add(this.ckEdtAllowOverTransferOfRQQty);
            this.gcOverTransfer.Controls.Add(this.ckEdtAllowOverTransferOfSOQty);
            this.gcOverTransfer.Controls.Add(this.ckEdtAllowOverTransferOfQTQty);
            resources.ApplyResources(this.gcOverTransfer, "gcOverTransfer");
            this.gcOverTransfer.Name = "gcOverTransfer";
            // 
            // ckEdtAllowOverTransferOfPOQty
            // 
            resources.ApplyResources(this.ckEdtAllowOverTransferOfPOQty, "ckEdtAllowOverTransferOfPOQty");
            this.ckEdtAllowOverTransferOfPOQty.Name = "ckEdtAllowOverTransferOfPOQty";
            this.ckEdtAllowOverTransferOfPOQty.Properties.Caption = resources.GetString("ckEdtAllowOverTransferOfPOQty.Properties.Caption");
            this.ckEdtAllowOverTransferOfPOQty.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtAllowOverTransferOfRQQty
            // 
            resources.ApplyResources(this.ckEdtAllowOverTransferOfRQQty, "ckEdtAllowOverTransferOfRQQty");
            this.ckEdtAllowOverTransferOfRQQty.Name = "ckEdtAllowOverTransferOfRQQty";
            this.ckEdtAllowOverTransferOfRQQty.Properties.Caption = resources.GetString("ckEdtAllowOverTransferOfRQQty.Properties.Caption");
            this.ckEdtAllowOverTransferOfRQQty.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtAllowOverTransferOfSOQty
            // 
            resources.ApplyResources(this.ckEdtAllowOverTransferOfSOQty, "ckEdtAllowOverTransferOfSOQty");
            this.ckEdtAllowOverTransferOfSOQty.Name = "ckEdtAllowOverTransferOfSOQty";
            this.ckEdtAllowOverTransferOfSOQty.Properties.Caption = resources.GetString("ckEdtAllowOverTransferOfSOQty.Properties.Caption");
            this.ckEdtAllowOverTransferOfSOQty.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtAllowOverTransferOfQTQty
            // 
            resources.ApplyResources(this.ckEdtAllowOverTransferOfQTQty, "ckEdtAllowOverTransferOfQTQty");
            this.ckEdtAllowOverTransferOfQTQty.Name = "ckEdtAllowOverTransferOfQTQty";
            this.ckEdtAllowOverTransferOfQTQty.Properties.Caption = resources.GetString("ckEdtAllowOverTransferOfQTQty.Properties.Caption");
            this.ckEdtAllowOverTransferOfQTQty.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtSeparateDiscountPosting
            // 
            resources.ApplyResources(this.ckEdtSeparateDiscountPosting, "ckEdtSeparateDiscountPosting");
            this.ckEdtSeparateDiscountPosting.Name = "ckEdtSeparateDiscountPosting";
            this.ckEdtSeparateDiscountPosting.Properties.Caption = resources.GetString("ckEdtSeparateDiscountPosting.Properties.Caption");
            this.ckEdtSeparateDiscountPosting.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // sbtnCustomizeRemark
            // 
            resources.ApplyResources(this.sbtnCustomizeRemark, "sbtnCustomizeRemark");
            this.sbtnCustomizeRemark.Name = "sbtnCustomizeRemark";
            this.sbtnCustomizeRemark.Click += new System.EventHandler(this.sbtnCustomizeRemark_Click);
            // 
            // sbtnEditColumnLock
            // 
            resources.ApplyResources(this.sbtnEditColumnLock, "sbtnEditColumnLock");
            this.sbtnEditColumnLock.Name = "sbtnEditColumnLock";
            this.sbtnEditColumnLock.Click += new System.EventHandler(this.sbtnEditColumnLock_Click);
            // 
            // ckEdtCheckMinimumSalePriceBasedOnInclusivePrice
            // 
            resources.ApplyResources(this.ckEdtCheckMinimumSalePriceBasedOnInclusivePrice, "ckEdtCheckMinimumSalePriceBasedOnInclusivePrice");
            this.ckEdtCheckMinimumSalePriceBasedOnInclusivePrice.Name = "ckEdtCheckMinimumSalePriceBasedOnInclusivePrice";
            this.ckEdtCheckMinimumSalePriceBasedOnInclusivePrice.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            this.ckEdtCheckMinimumSalePriceBasedOnInclusivePrice.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice
            // 
            resources.ApplyResources(this.ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice, "ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice");
            this.ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice.Name = "ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice";
            this.ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice.Properties.Caption = resources.GetString("checkEdit2.Properties.Caption");
            this.ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // FormOptionCustomizeInvoicing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlCustomizeInvoicing);
            this.Name = "FormOptionCustomizeInvoicing";
            this.pnlCustomizeInvoicing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateAgingInInvoicing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseFontStyleInInvoicing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAutoShowTotalCostDialog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAutoConvertDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDefaultSalesItemQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcColorIndication)).EndInit();
            this.gcColorIndication.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowAboveMaximumPurchasePriceColorIndication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowBelowMinimumPurchasePriceColorIndication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowAboveMaximumSalePriceColorIndication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowBelowMinimumSalePriceColorIndication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOverTransfer)).EndInit();
            this.gcOverTransfer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowOverTransferOfPOQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowOverTransferOfRQQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowOverTransferOfSOQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowOverTransferOfQTQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSeparateDiscountPosting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCheckMinimumSalePriceBasedOnInclusivePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.CheckEdit ckEdtAllowOverTransferOfPOQty;
        private DevExpress.XtraEditors.CheckEdit ckEdtAllowOverTransferOfQTQty;
        private DevExpress.XtraEditors.CheckEdit ckEdtAllowOverTransferOfRQQty;
        private DevExpress.XtraEditors.CheckEdit ckEdtAllowOverTransferOfSOQty;
        private DevExpress.XtraEditors.CheckEdit ckEdtAutoConvertDiscount;
        private DevExpress.XtraEditors.CheckEdit ckEdtAutoShowTotalCostDialog;
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateAgingInInvoicing;
        private DevExpress.XtraEditors.CheckEdit ckEdtSeparateDiscountPosting;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowAboveMaximumPurchasePriceColorIndication;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowAboveMaximumSalePriceColorIndication;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowBelowMinimumPurchasePriceColorIndication;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowBelowMinimumSalePriceColorIndication;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseFontStyleInInvoicing;
        private DevExpress.XtraEditors.GroupControl gcColorIndication;
        private DevExpress.XtraEditors.GroupControl gcOverTransfer;
        private DevExpress.XtraEditors.SimpleButton sbtnCustomizeRemark;
        private DevExpress.XtraEditors.SimpleButton sbtnEditColumnLock;
        private DevExpress.XtraEditors.TextEdit edtDefaultSalesItemQty;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlCustomizeInvoicing;
        private DevExpress.XtraEditors.CheckEdit ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice;
        private DevExpress.XtraEditors.CheckEdit ckEdtCheckMinimumSalePriceBasedOnInclusivePrice;
    }
}
