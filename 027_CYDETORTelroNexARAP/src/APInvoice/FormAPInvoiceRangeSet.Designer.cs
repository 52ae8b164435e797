namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    partial class FormAPInvoiceRangeSet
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
            if (disposing)
            {
                if (myModuleDelegate != null)
                {
                    TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }

                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPInvoiceRangeSet));
            this.label1 = new System.Windows.Forms.Label();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditAccNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditProjNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDeptNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAmount = new DevExpress.XtraEditors.CheckEdit();
            this.textEditDescription = new DevExpress.XtraEditors.TextEdit();
            this.textEditAmount = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditProjNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditDeptNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelAffectedRows = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // checkEditAccNo
            // 
            resources.ApplyResources(this.checkEditAccNo, "checkEditAccNo");
            this.checkEditAccNo.Name = "checkEditAccNo";
            this.checkEditAccNo.Properties.Caption = resources.GetString("checkEditAccNo.Properties.Caption");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            // 
            // checkEditProjNo
            // 
            resources.ApplyResources(this.checkEditProjNo, "checkEditProjNo");
            this.checkEditProjNo.Name = "checkEditProjNo";
            this.checkEditProjNo.Properties.Caption = resources.GetString("checkEditProjNo.Properties.Caption");
            // 
            // checkEditDeptNo
            // 
            resources.ApplyResources(this.checkEditDeptNo, "checkEditDeptNo");
            this.checkEditDeptNo.Name = "checkEditDeptNo";
            this.checkEditDeptNo.Properties.Caption = resources.GetString("checkEditDeptNo.Properties.Caption");
            // 
            // checkEditTaxType
            // 
            resources.ApplyResources(this.checkEditTaxType, "checkEditTaxType");
            this.checkEditTaxType.Name = "checkEditTaxType";
            this.checkEditTaxType.Properties.Caption = resources.GetString("checkEditTaxType.Properties.Caption");
            // 
            // checkEditAmount
            // 
            resources.ApplyResources(this.checkEditAmount, "checkEditAmount");
            this.checkEditAmount.Name = "checkEditAmount";
            this.checkEditAmount.Properties.Caption = resources.GetString("checkEditAmount.Properties.Caption");
            // 
            // textEditDescription
            // 
            resources.ApplyResources(this.textEditDescription, "textEditDescription");
            this.textEditDescription.Name = "textEditDescription";
            this.textEditDescription.Properties.MaxLength = 40;
            // 
            // textEditAmount
            // 
            resources.ApplyResources(this.textEditAmount, "textEditAmount");
            this.textEditAmount.Name = "textEditAmount";
            // 
            // lookUpEditAccNo
            // 
            resources.ApplyResources(this.lookUpEditAccNo, "lookUpEditAccNo");
            this.lookUpEditAccNo.Name = "lookUpEditAccNo";
            this.lookUpEditAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAccNo.Properties.Buttons"))))});
            this.lookUpEditAccNo.Properties.NullText = resources.GetString("lookUpEditAccNo.Properties.NullText");
            // 
            // lookUpEditProjNo
            // 
            resources.ApplyResources(this.lookUpEditProjNo, "lookUpEditProjNo");
            this.lookUpEditProjNo.Name = "lookUpEditProjNo";
            this.lookUpEditProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditProjNo.Properties.Buttons"))))});
            this.lookUpEditProjNo.Properties.NullText = resources.GetString("lookUpEditProjNo.Properties.NullText");
            // 
            // lookUpEditDeptNo
            // 
            resources.ApplyResources(this.lookUpEditDeptNo, "lookUpEditDeptNo");
            this.lookUpEditDeptNo.Name = "lookUpEditDeptNo";
            this.lookUpEditDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDeptNo.Properties.Buttons"))))});
            this.lookUpEditDeptNo.Properties.NullText = resources.GetString("lookUpEditDeptNo.Properties.NullText");
            // 
            // lookUpEditTaxType
            // 
            resources.ApplyResources(this.lookUpEditTaxType, "lookUpEditTaxType");
            this.lookUpEditTaxType.Name = "lookUpEditTaxType";
            this.lookUpEditTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTaxType.Properties.Buttons"))))});
            this.lookUpEditTaxType.Properties.NullText = resources.GetString("lookUpEditTaxType.Properties.NullText");
            // 
            // labelAffectedRows
            // 
            resources.ApplyResources(this.labelAffectedRows, "labelAffectedRows");
            this.labelAffectedRows.Name = "labelAffectedRows";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelAffectedRows);
            this.panelControl1.Controls.Add(this.lookUpEditTaxType);
            this.panelControl1.Controls.Add(this.lookUpEditDeptNo);
            this.panelControl1.Controls.Add(this.lookUpEditProjNo);
            this.panelControl1.Controls.Add(this.lookUpEditAccNo);
            this.panelControl1.Controls.Add(this.textEditAmount);
            this.panelControl1.Controls.Add(this.textEditDescription);
            this.panelControl1.Controls.Add(this.checkEditAmount);
            this.panelControl1.Controls.Add(this.checkEditTaxType);
            this.panelControl1.Controls.Add(this.checkEditDeptNo);
            this.panelControl1.Controls.Add(this.checkEditProjNo);
            this.panelControl1.Controls.Add(this.checkEditDescription);
            this.panelControl1.Controls.Add(this.checkEditAccNo);
            this.panelControl1.Controls.Add(this.cancelButton);
            this.panelControl1.Controls.Add(this.okButton);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // FormAPInvoiceRangeSet
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAPInvoiceRangeSet";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormAPInvoiceRangeSet_Activated);
            this.Deactivate += new System.EventHandler(this.FormAPInvoiceRangeSet_Deactivate);
            this.Load += new System.EventHandler(this.FormAPInvoiceRangeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit checkEditAccNo;
        private DevExpress.XtraEditors.CheckEdit checkEditAmount;
        private DevExpress.XtraEditors.CheckEdit checkEditDeptNo;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditProjNo;
        private DevExpress.XtraEditors.CheckEdit checkEditTaxType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAccNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDeptNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditProjNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTaxType;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.TextEdit textEditAmount;
        private DevExpress.XtraEditors.TextEdit textEditDescription;
        private DevExpress.XtraGrid.Views.Grid.GridView myGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelAffectedRows;

    }
}
