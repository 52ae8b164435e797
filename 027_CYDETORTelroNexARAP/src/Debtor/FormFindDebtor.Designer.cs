using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    partial class FormFindDebtor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFindDebtor));
            this.textEditKeyword = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.searchButton = new DevExpress.XtraEditors.SimpleButton();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAttention = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditBusinessNature = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPhoneFax = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditEmail = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.advancedSearchButton = new DevExpress.XtraEditors.SimpleButton();
            this.debtorGrid1 = new CYDETOR.TelroNex.ARAP.Debtor.DebtorGrid();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBusinessNature.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhoneFax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textEditKeyword
            // 
            resources.ApplyResources(this.textEditKeyword, "textEditKeyword");
            this.textEditKeyword.Name = "textEditKeyword";
            this.textEditKeyword.Properties.MaxLength = 80;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Name = "searchButton";
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // clearButton
            // 
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.Name = "clearButton";
            this.clearButton.Click += new System.EventHandler(this.clearSearchButton_Click);
            // 
            // checkEditCompanyName
            // 
            resources.ApplyResources(this.checkEditCompanyName, "checkEditCompanyName");
            this.checkEditCompanyName.Name = "checkEditCompanyName";
            this.checkEditCompanyName.Properties.Caption = resources.GetString("checkEditCompanyName.Properties.Caption");
            // 
            // checkEditCode
            // 
            resources.ApplyResources(this.checkEditCode, "checkEditCode");
            this.checkEditCode.Name = "checkEditCode";
            this.checkEditCode.Properties.Caption = resources.GetString("checkEditCode.Properties.Caption");
            // 
            // checkEditAttention
            // 
            resources.ApplyResources(this.checkEditAttention, "checkEditAttention");
            this.checkEditAttention.Name = "checkEditAttention";
            this.checkEditAttention.Properties.Caption = resources.GetString("checkEditAttention.Properties.Caption");
            // 
            // checkEditBusinessNature
            // 
            resources.ApplyResources(this.checkEditBusinessNature, "checkEditBusinessNature");
            this.checkEditBusinessNature.Name = "checkEditBusinessNature";
            this.checkEditBusinessNature.Properties.Caption = resources.GetString("checkEditBusinessNature.Properties.Caption");
            // 
            // checkEditPhoneFax
            // 
            resources.ApplyResources(this.checkEditPhoneFax, "checkEditPhoneFax");
            this.checkEditPhoneFax.Name = "checkEditPhoneFax";
            this.checkEditPhoneFax.Properties.Caption = resources.GetString("checkEditPhoneFax.Properties.Caption");
            // 
            // checkEditEmail
            // 
            resources.ApplyResources(this.checkEditEmail, "checkEditEmail");
            this.checkEditEmail.Name = "checkEditEmail";
            this.checkEditEmail.Properties.Caption = resources.GetString("checkEditEmail.Properties.Caption");
            // 
            // checkEditNote
            // 
            resources.ApplyResources(this.checkEditNote, "checkEditNote");
            this.checkEditNote.Name = "checkEditNote";
            this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditCompanyName);
            this.groupBox1.Controls.Add(this.checkEditCode);
            this.groupBox1.Controls.Add(this.checkEditAttention);
            this.groupBox1.Controls.Add(this.checkEditBusinessNature);
            this.groupBox1.Controls.Add(this.checkEditPhoneFax);
            this.groupBox1.Controls.Add(this.checkEditEmail);
            this.groupBox1.Controls.Add(this.checkEditNote);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditUDF
            // 
            resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
            // 
            // advancedSearchButton
            // 
            resources.ApplyResources(this.advancedSearchButton, "advancedSearchButton");
            this.advancedSearchButton.Name = "advancedSearchButton";
            this.advancedSearchButton.Click += new System.EventHandler(this.advancedSearchButton_Click);
            // 
            // debtorGrid1
            // 
            resources.ApplyResources(this.debtorGrid1, "debtorGrid1");
            this.debtorGrid1.AutoReload = true;
            this.debtorGrid1.Criteria = null;
            this.debtorGrid1.DataSource = null;
            this.debtorGrid1.IsLoadUnknownTaxRegisteredDebtorData = false;
            this.debtorGrid1.MultiSelect = false;
            this.debtorGrid1.Name = "debtorGrid1";
            this.debtorGrid1.SearchBadDebtDate = new System.DateTime(2015, 12, 29, 0, 0, 0, 0);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.debtorGrid1);
            this.panelControl1.Controls.Add(this.advancedSearchButton);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.clearButton);
            this.panelControl1.Controls.Add(this.searchButton);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.textEditKeyword);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // FormFindDebtor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FormFindDebtor";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closed += new System.EventHandler(this.FormFindDebtor_Closed);
            this.Load += new System.EventHandler(this.FormFindDebtor_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormFindDebtor_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBusinessNature.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhoneFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion

        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DebtorGrid debtorGrid1;
        private DevExpress.XtraEditors.CheckEdit checkEditAttention;
        private DevExpress.XtraEditors.CheckEdit checkEditBusinessNature;
        private DevExpress.XtraEditors.CheckEdit checkEditCode;
        private DevExpress.XtraEditors.CheckEdit checkEditCompanyName;
        private DevExpress.XtraEditors.CheckEdit checkEditEmail;
        private DevExpress.XtraEditors.CheckEdit checkEditNote;
        private DevExpress.XtraEditors.CheckEdit checkEditPhoneFax;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton advancedSearchButton;
        private DevExpress.XtraEditors.SimpleButton clearButton;
        private DevExpress.XtraEditors.SimpleButton searchButton;
        private DevExpress.XtraEditors.TextEdit textEditKeyword;
        private Label label1;
    }
}
