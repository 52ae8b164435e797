namespace CYDETOR.TelroNex.FilterUI {
    partial class UCNumberSearchEditor {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCNumberSearchEditor));
            this.panel1 = new System.Windows.Forms.Panel();
            this.calcEditTo = new DevExpress.XtraEditors.CalcEdit();
            this.calcEditFrom = new DevExpress.XtraEditors.CalcEdit();
            this.lblAnd = new System.Windows.Forms.Label();
            this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.calcEditTo);
            this.panel1.Controls.Add(this.calcEditFrom);
            this.panel1.Controls.Add(this.lblAnd);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // calcEditTo
            // 
            resources.ApplyResources(this.calcEditTo, "calcEditTo");
            this.calcEditTo.Name = "calcEditTo";
            this.calcEditTo.Properties.Appearance.Options.UseTextOptions = true;
            this.calcEditTo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.calcEditTo.EditValueChanged += new System.EventHandler(this.calcEditTo_EditValueChanged);
            // 
            // calcEditFrom
            // 
            resources.ApplyResources(this.calcEditFrom, "calcEditFrom");
            this.calcEditFrom.Name = "calcEditFrom";
            this.calcEditFrom.Properties.Appearance.Options.UseTextOptions = true;
            this.calcEditFrom.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.calcEditFrom.EditValueChanged += new System.EventHandler(this.calcEditFrom_EditValueChanged);
            // 
            // lblAnd
            // 
            resources.ApplyResources(this.lblAnd, "lblAnd");
            this.lblAnd.Name = "lblAnd";
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditOption.Properties.Buttons"))))});
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditOption.Properties.Items"),
            resources.GetString("comboBoxEditOption.Properties.Items1"),
            resources.GetString("comboBoxEditOption.Properties.Items2"),
            resources.GetString("comboBoxEditOption.Properties.Items3"),
            resources.GetString("comboBoxEditOption.Properties.Items4")});
            this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
            // 
            // UCNumberSearchEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Name = "UCNumberSearchEditor";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CalcEdit calcEditFrom;
        private DevExpress.XtraEditors.CalcEdit calcEditTo;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
        private System.Windows.Forms.Label lblAnd;
        private System.Windows.Forms.Panel panel1;
    }
}
