namespace CYDETOR.TelroNex.GeneralMaint.Footer
{
    partial class UCDiscountFooter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDiscountFooter));
            this.label3 = new System.Windows.Forms.Label();
            this.luedtAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.luedtTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.chkedtParamFromPercent = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtParamFromPercent.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // luedtAcc
            // 
            resources.ApplyResources(this.luedtAcc, "luedtAcc");
            this.luedtAcc.Name = "luedtAcc";
            this.luedtAcc.Properties.AccessibleDescription = resources.GetString("luedtAcc.Properties.AccessibleDescription");
            this.luedtAcc.Properties.AccessibleName = resources.GetString("luedtAcc.Properties.AccessibleName");
            this.luedtAcc.Properties.AutoHeight = ((bool)(resources.GetObject("luedtAcc.Properties.AutoHeight")));
            this.luedtAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtAcc.Properties.Buttons"))))});
            this.luedtAcc.Properties.NullValuePrompt = resources.GetString("luedtAcc.Properties.NullValuePrompt");
            this.luedtAcc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtAcc.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // luedtTaxType
            // 
            resources.ApplyResources(this.luedtTaxType, "luedtTaxType");
            this.luedtTaxType.Name = "luedtTaxType";
            this.luedtTaxType.Properties.AccessibleDescription = resources.GetString("luedtTaxType.Properties.AccessibleDescription");
            this.luedtTaxType.Properties.AccessibleName = resources.GetString("luedtTaxType.Properties.AccessibleName");
            this.luedtTaxType.Properties.AutoHeight = ((bool)(resources.GetObject("luedtTaxType.Properties.AutoHeight")));
            this.luedtTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtTaxType.Properties.Buttons"))))});
            this.luedtTaxType.Properties.NullValuePrompt = resources.GetString("luedtTaxType.Properties.NullValuePrompt");
            this.luedtTaxType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtTaxType.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkedtParamFromPercent
            // 
            resources.ApplyResources(this.chkedtParamFromPercent, "chkedtParamFromPercent");
            this.chkedtParamFromPercent.Name = "chkedtParamFromPercent";
            this.chkedtParamFromPercent.Properties.AccessibleDescription = resources.GetString("chkedtParamFromPercent.Properties.AccessibleDescription");
            this.chkedtParamFromPercent.Properties.AccessibleName = resources.GetString("chkedtParamFromPercent.Properties.AccessibleName");
            this.chkedtParamFromPercent.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtParamFromPercent.Properties.AutoHeight")));
            this.chkedtParamFromPercent.Properties.Caption = resources.GetString("chkedtParamFromPercent.Properties.Caption");
            this.chkedtParamFromPercent.Properties.DisplayValueChecked = resources.GetString("chkedtParamFromPercent.Properties.DisplayValueChecked");
            this.chkedtParamFromPercent.Properties.DisplayValueGrayed = resources.GetString("chkedtParamFromPercent.Properties.DisplayValueGrayed");
            this.chkedtParamFromPercent.Properties.DisplayValueUnchecked = resources.GetString("chkedtParamFromPercent.Properties.DisplayValueUnchecked");
            // 
            // UCDiscountFooter
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chkedtParamFromPercent);
            this.Controls.Add(this.luedtTaxType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.luedtAcc);
            this.Controls.Add(this.label1);
            this.Name = "UCDiscountFooter";
            ((System.ComponentModel.ISupportInitialize)(this.luedtAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtParamFromPercent.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkedtParamFromPercent;
        private DevExpress.XtraEditors.LookUpEdit luedtAcc;
        private DevExpress.XtraEditors.LookUpEdit luedtTaxType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label1;
    }
}
