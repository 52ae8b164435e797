namespace CYDETOR.TelroNex.GSTProcessor
{
    partial class FormGST03Info
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGST03Info));
            this.chkAmendment = new DevExpress.XtraEditors.CheckEdit();
            this.chkCarryForwardRefundGST = new DevExpress.XtraEditors.CheckEdit();
            this.txtAuthorizerName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.txtNewICNo = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPassportNo = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtOldICNo = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNationality = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.dateEditDeclarationDate = new DevExpress.XtraEditors.DateEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkAmendment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCarryForwardRefundGST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthorizerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewICNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassportNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldICNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNationality.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDeclarationDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDeclarationDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkAmendment
            // 
            resources.ApplyResources(this.chkAmendment, "chkAmendment");
            this.chkAmendment.Name = "chkAmendment";
            this.chkAmendment.Properties.Caption = resources.GetString("chkAmendment.Properties.Caption");
            this.chkAmendment.TabStop = false;
            // 
            // chkCarryForwardRefundGST
            // 
            resources.ApplyResources(this.chkCarryForwardRefundGST, "chkCarryForwardRefundGST");
            this.chkCarryForwardRefundGST.Name = "chkCarryForwardRefundGST";
            this.chkCarryForwardRefundGST.Properties.Caption = resources.GetString("chkCarryForwardRefundGST.Properties.Caption");
            this.chkCarryForwardRefundGST.TabStop = false;
            // 
            // txtAuthorizerName
            // 
            resources.ApplyResources(this.txtAuthorizerName, "txtAuthorizerName");
            this.txtAuthorizerName.Name = "txtAuthorizerName";
            this.txtAuthorizerName.Properties.MaxLength = 50;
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
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // txtNewICNo
            // 
            resources.ApplyResources(this.txtNewICNo, "txtNewICNo");
            this.txtNewICNo.Name = "txtNewICNo";
            this.txtNewICNo.Properties.MaxLength = 20;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtPassportNo
            // 
            resources.ApplyResources(this.txtPassportNo, "txtPassportNo");
            this.txtPassportNo.Name = "txtPassportNo";
            this.txtPassportNo.Properties.MaxLength = 20;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtOldICNo
            // 
            resources.ApplyResources(this.txtOldICNo, "txtOldICNo");
            this.txtOldICNo.Name = "txtOldICNo";
            this.txtOldICNo.Properties.MaxLength = 20;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtNationality
            // 
            resources.ApplyResources(this.txtNationality, "txtNationality");
            this.txtNationality.Name = "txtNationality";
            this.txtNationality.Properties.MaxLength = 20;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // dateEditDeclarationDate
            // 
            resources.ApplyResources(this.dateEditDeclarationDate, "dateEditDeclarationDate");
            this.dateEditDeclarationDate.Name = "dateEditDeclarationDate";
            this.dateEditDeclarationDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditDeclarationDate.Properties.Buttons"))))});
            this.dateEditDeclarationDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditDeclarationDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.sbtnClose);
            this.Controls.Add(this.dateEditDeclarationDate);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtNationality);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtPassportNo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOldICNo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtNewICNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAuthorizerName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.chkAmendment);
            this.Controls.Add(this.chkCarryForwardRefundGST);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGST03Info";
            ((System.ComponentModel.ISupportInitialize)(this.chkAmendment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCarryForwardRefundGST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthorizerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewICNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassportNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldICNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNationality.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDeclarationDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDeclarationDate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.CheckEdit chkAmendment;
        private DevExpress.XtraEditors.CheckEdit chkCarryForwardRefundGST;
        private DevExpress.XtraEditors.TextEdit txtAuthorizerName;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.TextEdit txtNewICNo;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit txtPassportNo;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.TextEdit txtOldICNo;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit txtNationality;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.DateEdit dateEditDeclarationDate;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
    }
}
