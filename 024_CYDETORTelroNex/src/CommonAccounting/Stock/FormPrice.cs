/*
 * Modal dialog that asks for a price and exposes the parsed value through Price. The OK button's
 * DialogResult.OK closes the form unless the click handler resets DialogResult to None after a
 * failed check, which keeps the dialog open for another try.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.Application;

using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.CommonAccounting.Stock {
    public class FormPrice : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// This is set on every parse that succeeds, including a negative value that is then
        /// rejected, so Price is meaningful only after the dialog closes with OK.
        /// </summary>
        decimal myPrice;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.TextBox textBox1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private IContainer components;

        public FormPrice()
        {
            InitializeComponent();
            this.AfterInitializeComponent();
        }

        public decimal Price {
            get {
                return myPrice;
            }
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // Only an empty box is caught here; text made of spaces goes on to the conversion.
            if (textBox1.Text.Length == 0)
            {
                AppMessage.ShowMessage(Localizer.GetString(POSPricePlanStringID.EnterPriceMsg));
                this.DialogResult = DialogResult.None;
                return;
            }
            try
            {
                // Only a FormatException is handled below; any other exception from the conversion
                // leaves this handler.
                myPrice = CYDETOR.Data.Convert.ToDecimal(textBox1.Text);
            }
            catch(FormatException)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(POSPricePlanStringID.EnterCorrectNumMsg));
                this.DialogResult = DialogResult.None;
                return;
            }
            // Zero passes; only values below 0 keep the dialog open.
            if (myPrice < 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(POSPricePlanStringID.NumMustLargeThanZeroMsg));
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrice));
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // FormPrice
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelControl3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrice";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
