namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution {
    partial class FormDialogCommissions {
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDialogCommissions));
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            panelControl2 = new DevExpress.XtraEditors.PanelControl();
            lookUpEditAccNo = new DevExpress.XtraEditors.LookUpEdit();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpEditAccNo.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(sbtnCancel);
            panelControl1.Controls.Add(sbtnOK);
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.Name = "panelControl1";
            // 
            // sbtnCancel
            // 
            sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(sbtnCancel, "sbtnCancel");
            sbtnCancel.Name = "sbtnCancel";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(sbtnOK, "sbtnOK");
            sbtnOK.Name = "sbtnOK";
            sbtnOK.Click += sbtnOK_Click;
            // 
            // panelControl2
            // 
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(lookUpEditAccNo);
            panelControl2.Controls.Add(label1);
            resources.ApplyResources(panelControl2, "panelControl2");
            panelControl2.Name = "panelControl2";
            // 
            // lookUpEditAccNo
            // 
            resources.ApplyResources(lookUpEditAccNo, "lookUpEditAccNo");
            lookUpEditAccNo.Name = "lookUpEditAccNo";
            lookUpEditAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpEditAccNo.Properties.Buttons")))});
            lookUpEditAccNo.Properties.NullText = resources.GetString("lookUpEditAccNo.Properties.NullText");
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // FormDialogCommissions
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(panelControl2);
            Controls.Add(panelControl1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormDialogCommissions";
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpEditAccNo.Properties).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit lookUpEditAccNo;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.Label label1;


    }
}
