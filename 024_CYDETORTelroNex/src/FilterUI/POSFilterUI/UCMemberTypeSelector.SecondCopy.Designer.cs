namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    partial class UCMemberTypeSelector
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMemberTypeSelector));
            this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.lookUpEditFrom = new DevExpress.XtraEditors.LookUpEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lookUpEditTo = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.lblMultiSelect = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.AccessibleDescription = resources.GetString("comboBoxEditOption.Properties.AccessibleDescription");
            this.comboBoxEditOption.Properties.AccessibleName = resources.GetString("comboBoxEditOption.Properties.AccessibleName");
            this.comboBoxEditOption.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEditOption.Properties.AutoHeight")));
            this.comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditOption.Properties.Items"),
            resources.GetString("comboBoxEditOption.Properties.Items1"),
            resources.GetString("comboBoxEditOption.Properties.Items2")});
            this.comboBoxEditOption.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("comboBoxEditOption.Properties.Mask.AutoComplete")));
            this.comboBoxEditOption.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.BeepOnError")));
            this.comboBoxEditOption.Properties.Mask.EditMask = resources.GetString("comboBoxEditOption.Properties.Mask.EditMask");
            this.comboBoxEditOption.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.IgnoreMaskBlank")));
            this.comboBoxEditOption.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("comboBoxEditOption.Properties.Mask.MaskType")));
            this.comboBoxEditOption.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("comboBoxEditOption.Properties.Mask.PlaceHolder")));
            this.comboBoxEditOption.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.SaveLiteral")));
            this.comboBoxEditOption.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.ShowPlaceHolders")));
            this.comboBoxEditOption.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.UseMaskAsDisplayFormat")));
            this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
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
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditFrom.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lookUpEditFrom.Properties.Mask.AutoComplete")));
            this.lookUpEditFrom.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.BeepOnError")));
            this.lookUpEditFrom.Properties.Mask.EditMask = resources.GetString("lookUpEditFrom.Properties.Mask.EditMask");
            this.lookUpEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.IgnoreMaskBlank")));
            this.lookUpEditFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lookUpEditFrom.Properties.Mask.MaskType")));
            this.lookUpEditFrom.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lookUpEditFrom.Properties.Mask.PlaceHolder")));
            this.lookUpEditFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.SaveLiteral")));
            this.lookUpEditFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.ShowPlaceHolders")));
            this.lookUpEditFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lookUpEditFrom.Validated += new System.EventHandler(this.lookUpEditFrom_Validated);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.lookUpEditTo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lookUpEditFrom);
            this.panel1.Name = "panel1";
            // 
            // lookUpEditTo
            // 
            resources.ApplyResources(this.lookUpEditTo, "lookUpEditTo");
            this.lookUpEditTo.Name = "lookUpEditTo";
            this.lookUpEditTo.Properties.AccessibleDescription = resources.GetString("lookUpEditTo.Properties.AccessibleDescription");
            this.lookUpEditTo.Properties.AccessibleName = resources.GetString("lookUpEditTo.Properties.AccessibleName");
            this.lookUpEditTo.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditTo.Properties.AutoHeight")));
            this.lookUpEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditTo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lookUpEditTo.Properties.Mask.AutoComplete")));
            this.lookUpEditTo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.BeepOnError")));
            this.lookUpEditTo.Properties.Mask.EditMask = resources.GetString("lookUpEditTo.Properties.Mask.EditMask");
            this.lookUpEditTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.IgnoreMaskBlank")));
            this.lookUpEditTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lookUpEditTo.Properties.Mask.MaskType")));
            this.lookUpEditTo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lookUpEditTo.Properties.Mask.PlaceHolder")));
            this.lookUpEditTo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.SaveLiteral")));
            this.lookUpEditTo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.ShowPlaceHolders")));
            this.lookUpEditTo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lookUpEditTo.Validated += new System.EventHandler(this.lookUpEditTo_Validated);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblMultiSelect
            // 
            resources.ApplyResources(this.lblMultiSelect, "lblMultiSelect");
            this.lblMultiSelect.Name = "lblMultiSelect";
            this.lblMultiSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
            // 
            // UCMemberTypeSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCMemberTypeSelector";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            this.ResumeLayout(false);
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
