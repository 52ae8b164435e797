namespace CYDETOR.TelroNex.Option {
    partial class FormOptionLandedCost {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionLandedCost));
            this.radioGroupLandedCostMethod = new DevExpress.XtraEditors.RadioGroup();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.pnlLandedCost = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLandedCostMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLandedCost)).BeginInit();
            this.pnlLandedCost.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioGroupLandedCostMethod
            // 
            resources.ApplyResources(this.radioGroupLandedCostMethod, "radioGroupLandedCostMethod");
            this.radioGroupLandedCostMethod.Name = "radioGroupLandedCostMethod";
            this.radioGroupLandedCostMethod.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupLandedCostMethod.Properties.Items"), resources.GetString("radioGroupLandedCostMethod.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupLandedCostMethod.Properties.Items2"), resources.GetString("radioGroupLandedCostMethod.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupLandedCostMethod.Properties.Items4"), resources.GetString("radioGroupLandedCostMethod.Properties.Items5"))});
            this.radioGroupLandedCostMethod.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.radioGroupLandedCostMethod);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Name = "groupBox2";
            // 
            // pnlLandedCost
            // 
            resources.ApplyResources(this.pnlLandedCost, "pnlLandedCost");
            this.pnlLandedCost.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlLandedCost.Controls.Add(this.groupBox2);
            this.pnlLandedCost.Name = "pnlLandedCost";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FormOptionLandedCost
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlLandedCost);
            this.Name = "FormOptionLandedCost";
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLandedCostMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlLandedCost)).EndInit();
            this.pnlLandedCost.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.PanelControl pnlLandedCost;
        private DevExpress.XtraEditors.RadioGroup radioGroupLandedCostMethod;
        private System.Windows.Forms.Label label2;


    }
}
