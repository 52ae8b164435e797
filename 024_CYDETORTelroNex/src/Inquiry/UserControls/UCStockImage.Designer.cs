namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    partial class UCStockImage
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStockImage));
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.lblImageMsg = new System.Windows.Forms.Label();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.grpctrLastPrice = new DevExpress.XtraEditors.GroupControl();
            this.lblCurrencySymbol = new System.Windows.Forms.Label();
            this.chkEditShowInLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.pnPurchase = new DevExpress.XtraEditors.PanelControl();
            this.txtLastPOPrice = new DevExpress.XtraEditors.TextEdit();
            this.txtLastPurchasePrice = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pnSales = new DevExpress.XtraEditors.PanelControl();
            this.txtLastSaleOrderPrice = new DevExpress.XtraEditors.TextEdit();
            this.txtLastQuotationPrice = new DevExpress.XtraEditors.TextEdit();
            this.txtLastSalePrice = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnItemInfo = new DevExpress.XtraEditors.PanelControl();
            this.txtDesc = new DevExpress.XtraEditors.TextEdit();
            this.txtItemCode = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnImageOption = new DevExpress.XtraEditors.PanelControl();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.cbAlignment = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbSizeMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pnLeft = new DevExpress.XtraEditors.PanelControl();
            this.picedtImage = new DevExpress.XtraEditors.PictureEdit();
            this.txtTariffCode = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpctrLastPrice)).BeginInit();
            this.grpctrLastPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowInLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnPurchase)).BeginInit();
            this.pnPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastPOPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSales)).BeginInit();
            this.pnSales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastSaleOrderPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastQuotationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnItemInfo)).BeginInit();
            this.pnItemInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnImageOption)).BeginInit();
            this.pnImageOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAlignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSizeMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnLeft)).BeginInit();
            this.pnLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picedtImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTariffCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.lblImageMsg);
            this.pnMiddle.Controls.Add(this.pnTop);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // lblImageMsg
            // 
            resources.ApplyResources(this.lblImageMsg, "lblImageMsg");
            this.lblImageMsg.Name = "lblImageMsg";
            // 
            // pnTop
            // 
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.panelControl2);
            this.pnTop.Controls.Add(this.pnImageOption);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panelControl3);
            this.panelControl2.Controls.Add(this.pnItemInfo);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.grpctrLastPrice);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // grpctrLastPrice
            // 
            this.grpctrLastPrice.Controls.Add(this.lblCurrencySymbol);
            this.grpctrLastPrice.Controls.Add(this.chkEditShowInLocalCurrency);
            this.grpctrLastPrice.Controls.Add(this.pnPurchase);
            this.grpctrLastPrice.Controls.Add(this.pnSales);
            resources.ApplyResources(this.grpctrLastPrice, "grpctrLastPrice");
            this.grpctrLastPrice.Name = "grpctrLastPrice";
            // 
            // lblCurrencySymbol
            // 
            this.lblCurrencySymbol.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCurrencySymbol, "lblCurrencySymbol");
            this.lblCurrencySymbol.Name = "lblCurrencySymbol";
            // 
            // chkEditShowInLocalCurrency
            // 
            resources.ApplyResources(this.chkEditShowInLocalCurrency, "chkEditShowInLocalCurrency");
            this.chkEditShowInLocalCurrency.Name = "chkEditShowInLocalCurrency";
            this.chkEditShowInLocalCurrency.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEditShowInLocalCurrency.Properties.Appearance.BackColor")));
            this.chkEditShowInLocalCurrency.Properties.Appearance.Options.UseBackColor = true;
            this.chkEditShowInLocalCurrency.Properties.Caption = resources.GetString("chkEditShowInLocalCurrency.Properties.Caption");
            this.chkEditShowInLocalCurrency.CheckedChanged += new System.EventHandler(this.chkEditShowInLocalCurrency_CheckedChanged);
            // 
            // pnPurchase
            // 
            this.pnPurchase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnPurchase.Controls.Add(this.txtLastPOPrice);
            this.pnPurchase.Controls.Add(this.txtLastPurchasePrice);
            this.pnPurchase.Controls.Add(this.label7);
            this.pnPurchase.Controls.Add(this.label8);
            resources.ApplyResources(this.pnPurchase, "pnPurchase");
            this.pnPurchase.Name = "pnPurchase";
            // 
            // txtLastPOPrice
            // 
            resources.ApplyResources(this.txtLastPOPrice, "txtLastPOPrice");
            this.txtLastPOPrice.Name = "txtLastPOPrice";
            this.txtLastPOPrice.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtLastPOPrice.Properties.ReadOnly = true;
            // 
            // txtLastPurchasePrice
            // 
            resources.ApplyResources(this.txtLastPurchasePrice, "txtLastPurchasePrice");
            this.txtLastPurchasePrice.Name = "txtLastPurchasePrice";
            this.txtLastPurchasePrice.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtLastPurchasePrice.Properties.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // pnSales
            // 
            this.pnSales.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnSales.Controls.Add(this.txtLastSaleOrderPrice);
            this.pnSales.Controls.Add(this.txtLastQuotationPrice);
            this.pnSales.Controls.Add(this.txtLastSalePrice);
            this.pnSales.Controls.Add(this.label5);
            this.pnSales.Controls.Add(this.label4);
            this.pnSales.Controls.Add(this.label3);
            resources.ApplyResources(this.pnSales, "pnSales");
            this.pnSales.Name = "pnSales";
            // 
            // txtLastSaleOrderPrice
            // 
            resources.ApplyResources(this.txtLastSaleOrderPrice, "txtLastSaleOrderPrice");
            this.txtLastSaleOrderPrice.Name = "txtLastSaleOrderPrice";
            this.txtLastSaleOrderPrice.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtLastSaleOrderPrice.Properties.ReadOnly = true;
            // 
            // txtLastQuotationPrice
            // 
            resources.ApplyResources(this.txtLastQuotationPrice, "txtLastQuotationPrice");
            this.txtLastQuotationPrice.Name = "txtLastQuotationPrice";
            this.txtLastQuotationPrice.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtLastQuotationPrice.Properties.ReadOnly = true;
            // 
            // txtLastSalePrice
            // 
            resources.ApplyResources(this.txtLastSalePrice, "txtLastSalePrice");
            this.txtLastSalePrice.Name = "txtLastSalePrice";
            this.txtLastSalePrice.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtLastSalePrice.Properties.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // pnItemInfo
            // 
            this.pnItemInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnItemInfo.Controls.Add(this.txtTariffCode);
            this.pnItemInfo.Controls.Add(this.label6);
            this.pnItemInfo.Controls.Add(this.txtDesc);
            this.pnItemInfo.Controls.Add(this.txtItemCode);
            this.pnItemInfo.Controls.Add(this.label2);
            this.pnItemInfo.Controls.Add(this.label1);
            resources.ApplyResources(this.pnItemInfo, "pnItemInfo");
            this.pnItemInfo.Name = "pnItemInfo";
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtDesc.Properties.ReadOnly = true;
            // 
            // txtItemCode
            // 
            resources.ApplyResources(this.txtItemCode, "txtItemCode");
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtItemCode.Properties.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // pnImageOption
            // 
            this.pnImageOption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnImageOption.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.pnImageOption, "pnImageOption");
            this.pnImageOption.Name = "pnImageOption";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbAlignment);
            this.groupBox1.Controls.Add(this.cbSizeMode);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // cbAlignment
            // 
            resources.ApplyResources(this.cbAlignment, "cbAlignment");
            this.cbAlignment.Name = "cbAlignment";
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
            this.cbAlignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbAlignment.SelectedIndexChanged += new System.EventHandler(this.cbAlignment_SelectedIndexChanged);
            // 
            // cbSizeMode
            // 
            resources.ApplyResources(this.cbSizeMode, "cbSizeMode");
            this.cbSizeMode.Name = "cbSizeMode";
            this.cbSizeMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSizeMode.Properties.Buttons"))))});
            this.cbSizeMode.Properties.Items.AddRange(new object[] {
            resources.GetString("cbSizeMode.Properties.Items"),
            resources.GetString("cbSizeMode.Properties.Items1"),
            resources.GetString("cbSizeMode.Properties.Items2"),
            resources.GetString("cbSizeMode.Properties.Items3"),
            resources.GetString("cbSizeMode.Properties.Items4"),
            resources.GetString("cbSizeMode.Properties.Items5")});
            this.cbSizeMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSizeMode.SelectedIndexChanged += new System.EventHandler(this.cbSizeMode_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // pnLeft
            // 
            this.pnLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnLeft.Controls.Add(this.picedtImage);
            resources.ApplyResources(this.pnLeft, "pnLeft");
            this.pnLeft.Name = "pnLeft";
            // 
            // picedtImage
            // 
            resources.ApplyResources(this.picedtImage, "picedtImage");
            this.picedtImage.Name = "picedtImage";
            this.picedtImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picedtImage.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.picedtImage.Properties.ReadOnly = true;
            this.picedtImage.DoubleClick += new System.EventHandler(this.picedtImage_DoubleClick);
            // 
            // txtTariffCode
            // 
            resources.ApplyResources(this.txtTariffCode, "txtTariffCode");
            this.txtTariffCode.Name = "txtTariffCode";
            this.txtTariffCode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtTariffCode.Properties.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // UCStockImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnMiddle);
            this.Controls.Add(this.pnLeft);
            this.Name = "UCStockImage";
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpctrLastPrice)).EndInit();
            this.grpctrLastPrice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowInLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnPurchase)).EndInit();
            this.pnPurchase.ResumeLayout(false);
            this.pnPurchase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastPOPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSales)).EndInit();
            this.pnSales.ResumeLayout(false);
            this.pnSales.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastSaleOrderPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastQuotationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnItemInfo)).EndInit();
            this.pnItemInfo.ResumeLayout(false);
            this.pnItemInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnImageOption)).EndInit();
            this.pnImageOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAlignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSizeMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnLeft)).EndInit();
            this.pnLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picedtImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTariffCode.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkEditShowInLocalCurrency;
        private DevExpress.XtraEditors.ComboBoxEdit cbAlignment;
        private DevExpress.XtraEditors.ComboBoxEdit cbSizeMode;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.GroupControl grpctrLastPrice;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl pnImageOption;
        private DevExpress.XtraEditors.PanelControl pnItemInfo;
        private DevExpress.XtraEditors.PanelControl pnLeft;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.PanelControl pnPurchase;
        private DevExpress.XtraEditors.PanelControl pnSales;
        private DevExpress.XtraEditors.PanelControl pnTop;
        private DevExpress.XtraEditors.PictureEdit picedtImage;
        private DevExpress.XtraEditors.TextEdit txtDesc;
        private DevExpress.XtraEditors.TextEdit txtItemCode;
        private DevExpress.XtraEditors.TextEdit txtLastPOPrice;
        private DevExpress.XtraEditors.TextEdit txtLastPurchasePrice;
        private DevExpress.XtraEditors.TextEdit txtLastQuotationPrice;
        private DevExpress.XtraEditors.TextEdit txtLastSaleOrderPrice;
        private DevExpress.XtraEditors.TextEdit txtLastSalePrice;
        private System.Windows.Forms.Label lblCurrencySymbol;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblImageMsg;
        private DevExpress.XtraEditors.TextEdit txtTariffCode;
        private System.Windows.Forms.Label label6;
    }
}
