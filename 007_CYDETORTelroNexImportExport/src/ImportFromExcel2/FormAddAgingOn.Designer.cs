namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    partial class FormAddAgingOn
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddAgingOn));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lookUpEditAgingOn = new DevExpress.XtraEditors.LookUpEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtAlways = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgingOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).BeginInit();
            this.SuspendLayout();
            // panelControl1
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lookUpEditAgingOn);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.chkedtAlways);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.lblMessage);
            this.panelControl1.Name = "panelControl1";
            // lookUpEditAgingOn
            resources.ApplyResources(this.lookUpEditAgingOn, "lookUpEditAgingOn");
            this.lookUpEditAgingOn.Name = "lookUpEditAgingOn";
            this.lookUpEditAgingOn.Properties.AccessibleDescription = resources.GetString("lookUpEditAgingOn.Properties.AccessibleDescription");
            this.lookUpEditAgingOn.Properties.AccessibleName = resources.GetString("lookUpEditAgingOn.Properties.AccessibleName");
            this.lookUpEditAgingOn.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditAgingOn.Properties.AutoHeight")));
            this.lookUpEditAgingOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditAgingOn.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lookUpEditAgingOn.Properties.Mask.AutoComplete")));
            this.lookUpEditAgingOn.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lookUpEditAgingOn.Properties.Mask.BeepOnError")));
            this.lookUpEditAgingOn.Properties.Mask.EditMask = resources.GetString("lookUpEditAgingOn.Properties.Mask.EditMask");
            this.lookUpEditAgingOn.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lookUpEditAgingOn.Properties.Mask.IgnoreMaskBlank")));
            this.lookUpEditAgingOn.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lookUpEditAgingOn.Properties.Mask.MaskType")));
            this.lookUpEditAgingOn.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lookUpEditAgingOn.Properties.Mask.PlaceHolder")));
            this.lookUpEditAgingOn.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lookUpEditAgingOn.Properties.Mask.SaveLiteral")));
            this.lookUpEditAgingOn.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lookUpEditAgingOn.Properties.Mask.ShowPlaceHolders")));
            this.lookUpEditAgingOn.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lookUpEditAgingOn.Properties.Mask.UseMaskAsDisplayFormat")));
            // sbtnOK
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            // chkedtAlways
            resources.ApplyResources(this.chkedtAlways, "chkedtAlways");
            this.chkedtAlways.Name = "chkedtAlways";
            this.chkedtAlways.Properties.AccessibleDescription = resources.GetString("chkedtAlways.Properties.AccessibleDescription");
            this.chkedtAlways.Properties.AccessibleName = resources.GetString("chkedtAlways.Properties.AccessibleName");
            this.chkedtAlways.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtAlways.Properties.AutoHeight")));
            this.chkedtAlways.Properties.Caption = resources.GetString("chkedtAlways.Properties.Caption");
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // lblMessage
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // FormAddAgingOn
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddAgingOn";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormAddAgingOn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgingOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkedtAlways;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAgingOn;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblMessage;
    }
}
