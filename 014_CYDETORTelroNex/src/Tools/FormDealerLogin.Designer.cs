#pragma warning disable 1591

namespace CYDETOR.TelroNex.Tools
{
    partial class FormDealerLogin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDealerLogin));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtedtUserID = new DevExpress.XtraEditors.TextEdit();
            this.txtedtPassword = new DevExpress.XtraEditors.TextEdit();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.label12 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUserID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // txtedtUserID
            // 
            resources.ApplyResources(this.txtedtUserID, "txtedtUserID");
            this.txtedtUserID.Name = "txtedtUserID";
            // 
            // txtedtPassword
            // 
            resources.ApplyResources(this.txtedtPassword, "txtedtPassword");
            this.txtedtPassword.Name = "txtedtPassword";
            this.txtedtPassword.Properties.PasswordChar = '*';
            // 
            // sBtnOK
            // 
            this.sBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // label12
            // 
            this.label12.ForeColor = System.Drawing.Color.DodgerBlue;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // FormDealerLogin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label12);
            this.Controls.Add(this.sBtnOK);
            this.Controls.Add(this.txtedtPassword);
            this.Controls.Add(this.txtedtUserID);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDealerLogin";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.XtraFormDealerLogin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUserID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtedtUserID;
        private DevExpress.XtraEditors.TextEdit txtedtPassword;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private System.Windows.Forms.Label label12;

    }
}
#pragma warning restore 1591
