using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace CYDETOR.Application
{
    partial class FormErrorReport2
    {
        private IContainer components;
        private Label labelTitle;
        private LabelControl label2;
        private Label lblErrorMessage;
        private Label labelDetailedErrorMessage;
        private Button btnSendErrorReport;
        private Button btnShowDetail;
        private Button btnClose;
        private TextBox textBoxMessage;
        private PictureBox pictureBoxError;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormErrorReport2));
            this.labelTitle = new Label();
            this.label2 = new LabelControl();
            this.lblErrorMessage = new Label();
            this.labelDetailedErrorMessage = new Label();
            this.btnSendErrorReport = new Button();
            this.btnShowDetail = new Button();
            this.btnClose = new Button();
            this.textBoxMessage = new TextBox();
            this.pictureBoxError = new PictureBox();
            ((ISupportInitialize)(this.pictureBoxError)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.AutoSizeMode = LabelAutoSizeMode.None;
            this.label2.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            this.label2.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.label2.Name = "label2";
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.ForeColor = Color.Blue;
            resources.ApplyResources(this.lblErrorMessage, "lblErrorMessage");
            this.lblErrorMessage.Name = "lblErrorMessage";
            // 
            // labelDetailedErrorMessage
            // 
            resources.ApplyResources(this.labelDetailedErrorMessage, "labelDetailedErrorMessage");
            this.labelDetailedErrorMessage.Name = "labelDetailedErrorMessage";
            // 
            // btnSendErrorReport
            // 
            resources.ApplyResources(this.btnSendErrorReport, "btnSendErrorReport");
            this.btnSendErrorReport.Name = "btnSendErrorReport";
            this.btnSendErrorReport.UseVisualStyleBackColor = true;
            this.btnSendErrorReport.Click += new EventHandler(this.btnSendErrorReport_Click);
            // 
            // btnShowDetail
            // 
            resources.ApplyResources(this.btnShowDetail, "btnShowDetail");
            this.btnShowDetail.Name = "btnShowDetail";
            this.btnShowDetail.UseVisualStyleBackColor = true;
            this.btnShowDetail.Click += new EventHandler(this.btnShowDetail_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // textBoxMessage
            // 
            resources.ApplyResources(this.textBoxMessage, "textBoxMessage");
            this.textBoxMessage.Name = "textBoxMessage";
            // 
            // pictureBoxError
            // 
            resources.ApplyResources(this.pictureBoxError, "pictureBoxError");
            this.pictureBoxError.Name = "pictureBoxError";
            this.pictureBoxError.TabStop = false;
            // 
            // FormErrorReport2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.pictureBoxError);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnShowDetail);
            this.Controls.Add(this.btnSendErrorReport);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblErrorMessage);
            this.Controls.Add(this.labelDetailedErrorMessage);
            this.Name = "FormErrorReport2";
            this.SizeGripStyle = SizeGripStyle.Hide;
            ((ISupportInitialize)(this.pictureBoxError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
