namespace CYDETOR.TelroNex.Option {
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Windows.Forms;
    using System.Data;
    using DevExpress.Utils.Menu;

    using CYDETOR.Data;
    using CYDETOR.TelroNex.XtraUtils;
    using DevExpress.XtraEditors;
    
    partial class FormOptionCashSale {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

	    /// <summary>
	    /// Required method for Designer support - do not modify
	    /// the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionCashSale));
            this.pnlMisc = new System.Windows.Forms.Panel();
            this.ckEdtUseStandardSellingPrice2 = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCheckCreditControlInCashSale = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAllowCreditSales = new DevExpress.XtraEditors.CheckEdit();
            this.luDefaultDebtorCode = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ckEdtShowBigNetTotal = new DevExpress.XtraEditors.CheckEdit();
            this.pnlMisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseStandardSellingPrice2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCheckCreditControlInCashSale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowCreditSales.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDefaultDebtorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowBigNetTotal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMisc
            // 
            this.pnlMisc.Controls.Add(this.ckEdtUseStandardSellingPrice2);
            this.pnlMisc.Controls.Add(this.ckEdtCheckCreditControlInCashSale);
            this.pnlMisc.Controls.Add(this.ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow);
            this.pnlMisc.Controls.Add(this.ckEdtAllowCreditSales);
            this.pnlMisc.Controls.Add(this.luDefaultDebtorCode);
            this.pnlMisc.Controls.Add(this.labelControl1);
            this.pnlMisc.Controls.Add(this.ckEdtShowBigNetTotal);
            resources.ApplyResources(this.pnlMisc, "pnlMisc");
            this.pnlMisc.Name = "pnlMisc";
            // 
            // ckEdtUseStandardSellingPrice2
            // 
            resources.ApplyResources(this.ckEdtUseStandardSellingPrice2, "ckEdtUseStandardSellingPrice2");
            this.ckEdtUseStandardSellingPrice2.Name = "ckEdtUseStandardSellingPrice2";
            this.ckEdtUseStandardSellingPrice2.Properties.Caption = resources.GetString("ckEdtUseStandardSellingPrice2.Properties.Caption");
            this.ckEdtUseStandardSellingPrice2.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCheckCreditControlInCashSale
            // 
            resources.ApplyResources(this.ckEdtCheckCreditControlInCashSale, "ckEdtCheckCreditControlInCashSale");
            this.ckEdtCheckCreditControlInCashSale.Name = "ckEdtCheckCreditControlInCashSale";
            this.ckEdtCheckCreditControlInCashSale.Properties.Caption = resources.GetString("ckEdtCheckCreditControlInCashSale.Properties.Caption");
            this.ckEdtCheckCreditControlInCashSale.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow
            // 
            resources.ApplyResources(this.ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow, "ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow");
            this.ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow.Name = "ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow";
            this.ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow.Properties.Caption = resources.GetString("ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow.Properties.Caption");
            this.ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtAllowCreditSales
            // 
            resources.ApplyResources(this.ckEdtAllowCreditSales, "ckEdtAllowCreditSales");
            this.ckEdtAllowCreditSales.Name = "ckEdtAllowCreditSales";
            this.ckEdtAllowCreditSales.Properties.Caption = resources.GetString("ckEdtAllowCreditSales.Properties.Caption");
            this.ckEdtAllowCreditSales.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // luDefaultDebtorCode
            // 
            resources.ApplyResources(this.luDefaultDebtorCode, "luDefaultDebtorCode");
            this.luDefaultDebtorCode.Name = "luDefaultDebtorCode";
            this.luDefaultDebtorCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luDefaultDebtorCode.Properties.Buttons"))))});
            this.luDefaultDebtorCode.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // ckEdtShowBigNetTotal
            // 
            resources.ApplyResources(this.ckEdtShowBigNetTotal, "ckEdtShowBigNetTotal");
            this.ckEdtShowBigNetTotal.Name = "ckEdtShowBigNetTotal";
            this.ckEdtShowBigNetTotal.Properties.Caption = resources.GetString("ckEdtShowBigNetTotal.Properties.Caption");
            this.ckEdtShowBigNetTotal.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // FormOptionCashSale
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMisc);
            this.Name = "FormOptionCashSale";
            this.pnlMisc.ResumeLayout(false);
            this.pnlMisc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseStandardSellingPrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCheckCreditControlInCashSale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowCreditSales.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDefaultDebtorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowBigNetTotal.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.CheckEdit ckEdtAllowCreditSales;
        private DevExpress.XtraEditors.CheckEdit ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow;
        private DevExpress.XtraEditors.CheckEdit ckEdtCheckCreditControlInCashSale;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowBigNetTotal;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseStandardSellingPrice2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit luDefaultDebtorCode;
        private System.Windows.Forms.Panel pnlMisc;
    }
}
