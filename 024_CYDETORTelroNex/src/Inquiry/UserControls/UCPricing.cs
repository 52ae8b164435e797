/*
 * Shows the standard prices and up to four quantity price tiers for one item, UOM and account
 * combination. Initialize sets up the pricing lookup and decimal settings, then calls Reload.
 * Reload skips the lookup when the control is not yet initialized or when the three keys match the
 * last request. On a data error it shows the message and clears the keys so the same request is
 * retried. SetLabel then formats each value using the configured decimal places.
 */
using System.Windows.Forms;
using CYDETOR.Data;


namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    public class UCPricing : DevExpress.XtraEditors.XtraUserControl
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// These three fields record the last item code, UOM and account requested. Reload compares
        /// new values against them to skip repeated lookups.
        /// </summary>
        private string myItemCode;
        private string myUOM;
        private string myAccNo;
        private Pricing p1;
        TelroNex.Settings.DecimalSetting myDecimalSetting;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.LabelControl lblDiscount1;
        private DevExpress.XtraEditors.LabelControl lblDiscount2;
        private DevExpress.XtraEditors.LabelControl lblDiscount3;
        private DevExpress.XtraEditors.LabelControl lblDiscount4;
        private System.Windows.Forms.Label lblStandardPrice2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.LabelControl lblPrice1;
        private DevExpress.XtraEditors.LabelControl lblPrice2;
        private DevExpress.XtraEditors.LabelControl lblPrice3;
        private DevExpress.XtraEditors.LabelControl lblPrice4;
        private DevExpress.XtraEditors.LabelControl lblQty1;
        private DevExpress.XtraEditors.LabelControl lblQty2;
        private DevExpress.XtraEditors.LabelControl lblQty3;
        private DevExpress.XtraEditors.LabelControl lblQty4;
        private System.Windows.Forms.Label lblStandardPrice;

        public UCPricing()
        {
            InitializeComponent();
            // Starting with empty keys means a Reload with all three values empty counts as
            // already loaded, so it fetches nothing.
            myItemCode = string.Empty;
            myUOM = string.Empty;
            myAccNo = string.Empty;
        }

        public void Initialize(DBSetting dbSetting, string itemCode, string UOM, string accNo)
        {
            myDBSetting = dbSetting;
            p1 = Pricing.Create(myDBSetting);
            // The decimal setting is read once here and supplies the price and quantity decimal
            // places used in SetLabel.
            myDecimalSetting = TelroNex.Settings.DecimalSetting.
                GetOrCreate(myDBSetting);

            this.Reload(itemCode, UOM, accNo);
        }

        public bool IsInitialize
        {
            // Stays false until Initialize has run, so Reload does nothing before then.
            get { return p1 != null; }
        }

        /// <summary>
        /// Clears the remembered keys, so the next Reload with the previous values fetches again
        /// instead of being skipped.
        /// </summary>
        public void SetFilterToBlank()
        {
            myItemCode = string.Empty;
            myUOM = string.Empty;
            myAccNo = string.Empty;
        }

        public void Reload(string itemCode, string UOM, string accNo)
        {
            // Returning here leaves the keys unchanged, so the same values still load once
            // Initialize is called.
            if (!this.IsInitialize)
                return;

            // The string equality check is ordinal, so null and empty count as different values
            // and trigger a new lookup.
            if (itemCode == myItemCode 
                && UOM == myUOM 
                && accNo == myAccNo)
                return;

            // The keys are stored before the fetch because the lookup reads them from these
            // fields.
            myItemCode = itemCode;
            myUOM = UOM;
            myAccNo = accNo;

            try
            {
                p1.GetPricing(myItemCode, myUOM, myAccNo);
            }
            catch (DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                {
                    // Clearing the keys lets a repeat of the failed request reach the database
                    // again. The labels keep showing the previous result.
                    myAccNo = string.Empty;
                    myItemCode = string.Empty;
                    myUOM = string.Empty;
                }
                return;
            }

            // Labels are refreshed only after a successful lookup.
            this.SetLabel();
        }

        private void SetLabel()
        {
            // The format is built from decimal places: for example, a SalesPriceDecimal of 2 gives
            // "n2", so 1234.5 is shown as 1,234.50 with culture grouping.
            string salesPriceFormat = "n" + myDecimalSetting.SalesPriceDecimal;
            string qtyFormat = "n" + myDecimalSetting.QuantityDecimal;

            lblStandardPrice.Text = p1.StandardPrice.ToString(salesPriceFormat);
            lblStandardPrice2.Text = p1.StandardPrice2.ToString(salesPriceFormat);

            // A tier with zero quantity has its price, quantity and discount all blanked rather
            // than shown as zeros. The same rule applies to the other three tiers.
            if (p1.Qty1 != 0)
            {
                lblPrice1.Text = p1.Price1.ToString(salesPriceFormat);
                lblQty1.Text = p1.Qty1.ToString(qtyFormat);
                lblDiscount1.Text = p1.Discount1;
            }
            else
            {
                lblPrice1.Text = "";
                lblQty1.Text = "";
                lblDiscount1.Text = "";
            }

            if (p1.Qty2 != 0)
            {
                lblPrice2.Text = p1.Price2.ToString(salesPriceFormat);
                lblQty2.Text = p1.Qty2.ToString(qtyFormat);
                lblDiscount2.Text = p1.Discount2;
            }
            else
            {
                lblPrice2.Text = "";
                lblQty2.Text = "";
                lblDiscount2.Text = "";
            }

            if (p1.Qty3 != 0)
            {
                lblPrice3.Text = p1.Price3.ToString(salesPriceFormat);
                lblQty3.Text = p1.Qty3.ToString(qtyFormat);
                lblDiscount3.Text = p1.Discount3;
            }
            else
            {
                lblPrice3.Text = "";
                lblQty3.Text = "";
                lblDiscount3.Text = "";
            }

            if (p1.Qty4 != 0)
            {
                lblPrice4.Text = p1.Price4.ToString(salesPriceFormat);
                lblQty4.Text = p1.Qty4.ToString(qtyFormat);
                lblDiscount4.Text = p1.Discount4;
            }
            else
            {
                lblPrice4.Text = "";
                lblQty4.Text = "";
                lblDiscount4.Text = "";
            }

        }

        /// <summary>
        /// Disposing only releases designer components; nothing is saved here.
        /// </summary>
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
        /// Layout, text and most colours come from resources, while the header labels are given a
        /// white-on-goldenrod style.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPricing));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblStandardPrice2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblDiscount4 = new DevExpress.XtraEditors.LabelControl();
            this.lblDiscount3 = new DevExpress.XtraEditors.LabelControl();
            this.lblDiscount2 = new DevExpress.XtraEditors.LabelControl();
            this.lblDiscount1 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new System.Windows.Forms.Label();
            this.lblStandardPrice = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblPrice4 = new DevExpress.XtraEditors.LabelControl();
            this.lblQty4 = new DevExpress.XtraEditors.LabelControl();
            this.lblPrice3 = new DevExpress.XtraEditors.LabelControl();
            this.lblQty3 = new DevExpress.XtraEditors.LabelControl();
            this.lblPrice2 = new DevExpress.XtraEditors.LabelControl();
            this.lblQty2 = new DevExpress.XtraEditors.LabelControl();
            this.lblPrice1 = new DevExpress.XtraEditors.LabelControl();
            this.lblQty1 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblStandardPrice2);
            this.panelControl1.Controls.Add(this.label9);
            this.panelControl1.Controls.Add(this.lblDiscount4);
            this.panelControl1.Controls.Add(this.lblDiscount3);
            this.panelControl1.Controls.Add(this.lblDiscount2);
            this.panelControl1.Controls.Add(this.lblDiscount1);
            this.panelControl1.Controls.Add(this.label8);
            this.panelControl1.Controls.Add(this.lblStandardPrice);
            this.panelControl1.Controls.Add(this.label16);
            this.panelControl1.Controls.Add(this.lblPrice4);
            this.panelControl1.Controls.Add(this.lblQty4);
            this.panelControl1.Controls.Add(this.lblPrice3);
            this.panelControl1.Controls.Add(this.lblQty3);
            this.panelControl1.Controls.Add(this.lblPrice2);
            this.panelControl1.Controls.Add(this.lblQty2);
            this.panelControl1.Controls.Add(this.lblPrice1);
            this.panelControl1.Controls.Add(this.lblQty1);
            this.panelControl1.Controls.Add(this.label7);
            this.panelControl1.Controls.Add(this.label6);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // lblStandardPrice2
            // 
            resources.ApplyResources(this.lblStandardPrice2, "lblStandardPrice2");
            this.lblStandardPrice2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStandardPrice2.Name = "lblStandardPrice2";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lblDiscount4
            // 
            this.lblDiscount4.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblDiscount4.Appearance.ForeColor")));
            resources.ApplyResources(this.lblDiscount4, "lblDiscount4");
            this.lblDiscount4.Name = "lblDiscount4";
            // 
            // lblDiscount3
            // 
            this.lblDiscount3.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblDiscount3.Appearance.ForeColor")));
            resources.ApplyResources(this.lblDiscount3, "lblDiscount3");
            this.lblDiscount3.Name = "lblDiscount3";
            // 
            // lblDiscount2
            // 
            this.lblDiscount2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblDiscount2.Appearance.ForeColor")));
            resources.ApplyResources(this.lblDiscount2, "lblDiscount2");
            this.lblDiscount2.Name = "lblDiscount2";
            // 
            // lblDiscount1
            // 
            this.lblDiscount1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblDiscount1.Appearance.ForeColor")));
            resources.ApplyResources(this.lblDiscount1, "lblDiscount1");
            this.lblDiscount1.Name = "lblDiscount1";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Name = "label8";
            // 
            // lblStandardPrice
            // 
            resources.ApplyResources(this.lblStandardPrice, "lblStandardPrice");
            this.lblStandardPrice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStandardPrice.Name = "lblStandardPrice";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // lblPrice4
            // 
            this.lblPrice4.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblPrice4.Appearance.ForeColor")));
            this.lblPrice4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblPrice4, "lblPrice4");
            this.lblPrice4.Name = "lblPrice4";
            // 
            // lblQty4
            // 
            this.lblQty4.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblQty4.Appearance.ForeColor")));
            this.lblQty4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblQty4, "lblQty4");
            this.lblQty4.Name = "lblQty4";
            // 
            // lblPrice3
            // 
            this.lblPrice3.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblPrice3.Appearance.ForeColor")));
            this.lblPrice3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblPrice3, "lblPrice3");
            this.lblPrice3.Name = "lblPrice3";
            // 
            // lblQty3
            // 
            this.lblQty3.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblQty3.Appearance.ForeColor")));
            this.lblQty3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblQty3, "lblQty3");
            this.lblQty3.Name = "lblQty3";
            // 
            // lblPrice2
            // 
            this.lblPrice2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblPrice2.Appearance.ForeColor")));
            this.lblPrice2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblPrice2, "lblPrice2");
            this.lblPrice2.Name = "lblPrice2";
            // 
            // lblQty2
            // 
            this.lblQty2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblQty2.Appearance.ForeColor")));
            this.lblQty2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblQty2, "lblQty2");
            this.lblQty2.Name = "lblQty2";
            // 
            // lblPrice1
            // 
            this.lblPrice1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblPrice1.Appearance.ForeColor")));
            this.lblPrice1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblPrice1, "lblPrice1");
            this.lblPrice1.Name = "lblPrice1";
            // 
            // lblQty1
            // 
            this.lblQty1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblQty1.Appearance.ForeColor")));
            this.lblQty1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblQty1, "lblQty1");
            this.lblQty1.Name = "lblQty1";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Name = "label7";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Name = "label6";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Name = "label5";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // UCPricing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Name = "UCPricing";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
