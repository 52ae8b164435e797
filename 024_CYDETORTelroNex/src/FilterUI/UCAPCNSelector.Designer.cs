namespace CYDETOR.TelroNex.FilterUI {
    partial class UCAPCNSelector {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAPCNSelector));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lookUpEditFrom = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditTo = new DevExpress.XtraEditors.LookUpEdit();
            this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMultiSelect = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lookUpEditFrom);
            this.panel1.Controls.Add(this.lookUpEditTo);
            this.panel1.Name = "panel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lookUpEditFrom
            // 
            resources.ApplyResources(this.lookUpEditFrom, "lookUpEditFrom");
            this.lookUpEditFrom.Name = "lookUpEditFrom";
            this.lookUpEditFrom.Properties.AccessibleDescription = resources.GetString("lookUpEditFrom.Properties.AccessibleDescription");
            this.lookUpEditFrom.Properties.AccessibleName = resources.GetString("lookUpEditFrom.Properties.AccessibleName");
            this.lookUpEditFrom.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditFrom.Properties.AutoHeight")));
            this.lookUpEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditFrom.Properties.Buttons"))))});
            this.lookUpEditFrom.Properties.NullValuePrompt = resources.GetString("lookUpEditFrom.Properties.NullValuePrompt");
            this.lookUpEditFrom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEditFrom.Properties.NullValuePromptShowForEmptyValue")));
            this.lookUpEditFrom.Validated += new System.EventHandler(this.lookUpEditFrom_Validated);
            // 
            // lookUpEditTo
            // 
            resources.ApplyResources(this.lookUpEditTo, "lookUpEditTo");
            this.lookUpEditTo.Name = "lookUpEditTo";
            this.lookUpEditTo.Properties.AccessibleDescription = resources.GetString("lookUpEditTo.Properties.AccessibleDescription");
            this.lookUpEditTo.Properties.AccessibleName = resources.GetString("lookUpEditTo.Properties.AccessibleName");
            this.lookUpEditTo.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditTo.Properties.AutoHeight")));
            this.lookUpEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTo.Properties.Buttons"))))});
            this.lookUpEditTo.Properties.NullValuePrompt = resources.GetString("lookUpEditTo.Properties.NullValuePrompt");
            this.lookUpEditTo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEditTo.Properties.NullValuePromptShowForEmptyValue")));
            this.lookUpEditTo.Validated += new System.EventHandler(this.lookUpEditTo_Validated);
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.AccessibleDescription = resources.GetString("comboBoxEditOption.Properties.AccessibleDescription");
            this.comboBoxEditOption.Properties.AccessibleName = resources.GetString("comboBoxEditOption.Properties.AccessibleName");
            this.comboBoxEditOption.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEditOption.Properties.AutoHeight")));
            this.comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditOption.Properties.Buttons"))))});
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditOption.Properties.Items"),
            resources.GetString("comboBoxEditOption.Properties.Items1"),
            resources.GetString("comboBoxEditOption.Properties.Items2")});
            this.comboBoxEditOption.Properties.NullValuePrompt = resources.GetString("comboBoxEditOption.Properties.NullValuePrompt");
            this.comboBoxEditOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("comboBoxEditOption.Properties.NullValuePromptShowForEmptyValue")));
            this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
            // 
            // lblMultiSelect
            // 
            resources.ApplyResources(this.lblMultiSelect, "lblMultiSelect");
            this.lblMultiSelect.Name = "lblMultiSelect";
            this.lblMultiSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
            // 
            // UCAPCNSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCAPCNSelector";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFrom;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lblMultiSelect;
        private System.Windows.Forms.Panel panel1;
    }
}
