using System;
using System.Data;
using System.Text;
using System.Windows.Forms;


using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    partial class FormViolateCreditLimit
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
            if (myTimer != null)
            {
                myTimer.Dispose();
            }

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormViolateCreditLimit));
            this.label1 = new System.Windows.Forms.Label();
            this.lCreditorCode = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lCreditorName = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lOutstandingAmt1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lCreditLimit = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lExceededCredit = new System.Windows.Forms.Label();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.label10 = new System.Windows.Forms.Label();
            this.lOutstandingAmt2 = new System.Windows.Forms.Label();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.lSOOutstanding = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lDOOutstanding = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lAROutstanding = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lPDCheque = new System.Windows.Forms.Label();
            this.progressBarWaiting = new System.Windows.Forms.ProgressBar();
            this.labelWaiting = new System.Windows.Forms.Label();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textEditUserName = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtKeepActionToSub = new System.Windows.Forms.CheckBox();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lCreditorCode
            // 
            resources.ApplyResources(this.lCreditorCode, "lCreditorCode");
            this.lCreditorCode.ForeColor = System.Drawing.Color.Blue;
            this.lCreditorCode.Name = "lCreditorCode";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lCreditorName
            // 
            resources.ApplyResources(this.lCreditorName, "lCreditorName");
            this.lCreditorName.ForeColor = System.Drawing.Color.Blue;
            this.lCreditorName.Name = "lCreditorName";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lOutstandingAmt1
            // 
            resources.ApplyResources(this.lOutstandingAmt1, "lOutstandingAmt1");
            this.lOutstandingAmt1.ForeColor = System.Drawing.Color.Blue;
            this.lOutstandingAmt1.Name = "lOutstandingAmt1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lCreditLimit
            // 
            resources.ApplyResources(this.lCreditLimit, "lCreditLimit");
            this.lCreditLimit.ForeColor = System.Drawing.Color.Blue;
            this.lCreditLimit.Name = "lCreditLimit";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lExceededCredit
            // 
            resources.ApplyResources(this.lExceededCredit, "lExceededCredit");
            this.lExceededCredit.ForeColor = System.Drawing.Color.Red;
            this.lExceededCredit.Name = "lExceededCredit";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.lOutstandingAmt2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.lSOOutstanding);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.lDOOutstanding);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.lAROutstanding);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lPDCheque);
            this.groupBox1.Name = "groupBox1";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // lOutstandingAmt2
            // 
            resources.ApplyResources(this.lOutstandingAmt2, "lOutstandingAmt2");
            this.lOutstandingAmt2.ForeColor = System.Drawing.Color.Blue;
            this.lOutstandingAmt2.Name = "lOutstandingAmt2";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Appearance.BackColor = System.Drawing.Color.Black;
            this.panel1.Appearance.Options.UseBackColor = true;
            this.panel1.Name = "panel1";
            // 
            // lSOOutstanding
            // 
            resources.ApplyResources(this.lSOOutstanding, "lSOOutstanding");
            this.lSOOutstanding.ForeColor = System.Drawing.Color.Blue;
            this.lSOOutstanding.Name = "lSOOutstanding";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // lDOOutstanding
            // 
            resources.ApplyResources(this.lDOOutstanding, "lDOOutstanding");
            this.lDOOutstanding.ForeColor = System.Drawing.Color.Blue;
            this.lDOOutstanding.Name = "lDOOutstanding";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // lAROutstanding
            // 
            resources.ApplyResources(this.lAROutstanding, "lAROutstanding");
            this.lAROutstanding.ForeColor = System.Drawing.Color.Blue;
            this.lAROutstanding.Name = "lAROutstanding";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lPDCheque
            // 
            resources.ApplyResources(this.lPDCheque, "lPDCheque");
            this.lPDCheque.ForeColor = System.Drawing.Color.Blue;
            this.lPDCheque.Name = "lPDCheque";
            // 
            // progressBarWaiting
            // 
            resources.ApplyResources(this.progressBarWaiting, "progressBarWaiting");
            this.progressBarWaiting.Name = "progressBarWaiting";
            // 
            // labelWaiting
            // 
            resources.ApplyResources(this.labelWaiting, "labelWaiting");
            this.labelWaiting.Name = "labelWaiting";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textEditUserName
            // 
            resources.ApplyResources(this.textEditUserName, "textEditUserName");
            this.textEditUserName.Name = "textEditUserName";
            this.textEditUserName.Properties.AccessibleDescription = resources.GetString("textEditUserName.Properties.AccessibleDescription");
            this.textEditUserName.Properties.AccessibleName = resources.GetString("textEditUserName.Properties.AccessibleName");
            this.textEditUserName.Properties.AutoHeight = ((bool)(resources.GetObject("textEditUserName.Properties.AutoHeight")));
            this.textEditUserName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditUserName.Properties.Mask.AutoComplete")));
            this.textEditUserName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditUserName.Properties.Mask.BeepOnError")));
            this.textEditUserName.Properties.Mask.EditMask = resources.GetString("textEditUserName.Properties.Mask.EditMask");
            this.textEditUserName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditUserName.Properties.Mask.IgnoreMaskBlank")));
            this.textEditUserName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditUserName.Properties.Mask.MaskType")));
            this.textEditUserName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditUserName.Properties.Mask.PlaceHolder")));
            this.textEditUserName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditUserName.Properties.Mask.SaveLiteral")));
            this.textEditUserName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditUserName.Properties.Mask.ShowPlaceHolders")));
            this.textEditUserName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditUserName.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkedtKeepActionToSub);
            this.panelControl1.Controls.Add(this.lCreditorCode);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.lCreditorName);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.lOutstandingAmt1);
            this.panelControl1.Controls.Add(this.label7);
            this.panelControl1.Controls.Add(this.lCreditLimit);
            this.panelControl1.Controls.Add(this.label9);
            this.panelControl1.Controls.Add(this.lExceededCredit);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.progressBarWaiting);
            this.panelControl1.Controls.Add(this.labelWaiting);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.textEditUserName);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.textEditPassword);
            this.panelControl1.Controls.Add(this.label8);
            this.panelControl1.Name = "panelControl1";

            // 
            // chkedtKeepActionToSub
            // 
            resources.ApplyResources(this.chkedtKeepActionToSub, "chkedtKeepActionToSub");
            this.chkedtKeepActionToSub.Name = "chkedtKeepActionToSub";
            this.chkedtKeepActionToSub.UseVisualStyleBackColor = true;



            // 
            // textEditPassword
            // 
            resources.ApplyResources(this.textEditPassword, "textEditPassword");
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.AccessibleDescription = resources.GetString("textEditPassword.Properties.AccessibleDescription");
            this.textEditPassword.Properties.AccessibleName = resources.GetString("textEditPassword.Properties.AccessibleName");
            this.textEditPassword.Properties.AutoHeight = ((bool)(resources.GetObject("textEditPassword.Properties.AutoHeight")));
            this.textEditPassword.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditPassword.Properties.Mask.AutoComplete")));
            this.textEditPassword.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.BeepOnError")));
            this.textEditPassword.Properties.Mask.EditMask = resources.GetString("textEditPassword.Properties.Mask.EditMask");
            this.textEditPassword.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.IgnoreMaskBlank")));
            this.textEditPassword.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditPassword.Properties.Mask.MaskType")));
            this.textEditPassword.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditPassword.Properties.Mask.PlaceHolder")));
            this.textEditPassword.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.SaveLiteral")));
            this.textEditPassword.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.ShowPlaceHolders")));
            this.textEditPassword.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditPassword.Properties.PasswordChar = '*';
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormViolateCreditLimit";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormViolateCreditLimit_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lCreditorCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lCreditorName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lOutstandingAmt1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lCreditLimit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lExceededCredit;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private System.Windows.Forms.Label lOutstandingAmt2;
        private DevExpress.XtraEditors.PanelControl panel1;
        private System.Windows.Forms.Label lSOOutstanding;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lDOOutstanding;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lAROutstanding;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lPDCheque;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ProgressBar progressBarWaiting;
        private System.Windows.Forms.Label labelWaiting;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit textEditUserName;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Timers.Timer myTimer;
        private CheckBox chkedtKeepActionToSub;
    }
}
