namespace CYDETOR.TelroNex.FilterUI
{
    partial class UCPriceCategorySelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPriceCategorySelector));
            panel1 = new System.Windows.Forms.Panel();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lookUpEditFrom = new DevExpress.XtraEditors.LookUpEdit();
            lookUpEditTo = new DevExpress.XtraEditors.LookUpEdit();
            comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            lblMultiSelect = new System.Windows.Forms.LinkLabel();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEditOption.Properties)).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(lookUpEditFrom);
            panel1.Controls.Add(lookUpEditTo);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lookUpEditFrom
            // 
            resources.ApplyResources(lookUpEditFrom, "lookUpEditFrom");
            lookUpEditFrom.Name = "lookUpEditFrom";
            lookUpEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpEditFrom.Properties.Buttons"))) });
            lookUpEditFrom.Validated += new System.EventHandler(lookUpEditFrom_Validated);
            // 
            // lookUpEditTo
            // 
            resources.ApplyResources(lookUpEditTo, "lookUpEditTo");
            lookUpEditTo.Name = "lookUpEditTo";
            lookUpEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpEditTo.Properties.Buttons"))) });
            lookUpEditTo.Validated += new System.EventHandler(lookUpEditTo_Validated);
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(comboBoxEditOption, "comboBoxEditOption");
            comboBoxEditOption.Name = "comboBoxEditOption";
            comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEditOption.Properties.Buttons"))) });
            comboBoxEditOption.Properties.Items.AddRange(new object[] { resources.GetString("comboBoxEditOption.Properties.Items"), resources.GetString("comboBoxEditOption.Properties.Items1"), resources.GetString("comboBoxEditOption.Properties.Items2") });
            comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEditOption.EditValueChanged += new System.EventHandler(comboBoxEditOption_EditValueChanged);
            // 
            // lblMultiSelect
            // 
            resources.ApplyResources(lblMultiSelect, "lblMultiSelect");
            lblMultiSelect.Name = "lblMultiSelect";
            lblMultiSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lblMultiSelect_LinkClicked);
            // 
            // UCPriceCategorySelector
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(comboBoxEditOption);
            Controls.Add(panel1);
            Controls.Add(lblMultiSelect);
            Name = "UCPriceCategorySelector";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEditOption.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFrom;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lblMultiSelect;
        private System.Windows.Forms.Panel panel1;
    }
}
