using System.Windows.Forms;
using System;
using CYDETOR.Application;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using System.Collections.Generic;
using System.Text;

namespace CYDETOR.TelroNex.Option
{
    partial class FormOptionGeneral
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormOptionGeneral));
            this.pnlGeneral = new DevExpress.XtraEditors.PanelControl();
            this.cbDataInputEncodingOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.ckEdtShowAccountDesc2InLookupEdit = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.spEdtSearchCommandTimeout = new DevExpress.XtraEditors.SpinEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.ckEdtUseNewFRSFormat = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtEnableActivityStream = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPromptBackup = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.edtSetupFilePath = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.lblOpeningBalanceInYTD = new System.Windows.Forms.Label();
            this.ckEdtOpeningBalanceInYTD = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUseLiveStockBalance = new DevExpress.XtraEditors.CheckEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.ckEdtEmptyDateInGRPNewDocument = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cbEdtDateFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ckEdtApplyFilterAgentInLookupEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtAlwaysSearchDescription = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAlwaysSearchAccountNo = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.ckEdtSmartSearch = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGeneral)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataInputEncodingOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowAccountDesc2InLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtSearchCommandTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseNewFRSFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableActivityStream.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPromptBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSetupFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtOpeningBalanceInYTD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseLiveStockBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEmptyDateInGRPNewDocument.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtDateFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtApplyFilterAgentInLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysSearchDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysSearchAccountNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSmartSearch.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlGeneral.Controls.Add(this.cbDataInputEncodingOption);
            this.pnlGeneral.Controls.Add(this.label11);
            this.pnlGeneral.Controls.Add(this.ckEdtShowAccountDesc2InLookupEdit);
            this.pnlGeneral.Controls.Add(this.label5);
            this.pnlGeneral.Controls.Add(this.spEdtSearchCommandTimeout);
            this.pnlGeneral.Controls.Add(this.label6);
            this.pnlGeneral.Controls.Add(this.ckEdtUseNewFRSFormat);
            this.pnlGeneral.Controls.Add(this.ckEdtEnableActivityStream);
            this.pnlGeneral.Controls.Add(this.ckEdtPromptBackup);
            this.pnlGeneral.Controls.Add(this.sbtnBrowse);
            this.pnlGeneral.Controls.Add(this.edtSetupFilePath);
            this.pnlGeneral.Controls.Add(this.label4);
            this.pnlGeneral.Controls.Add(this.lblOpeningBalanceInYTD);
            this.pnlGeneral.Controls.Add(this.ckEdtOpeningBalanceInYTD);
            this.pnlGeneral.Controls.Add(this.ckEdtUseLiveStockBalance);
            this.pnlGeneral.Controls.Add(this.label3);
            this.pnlGeneral.Controls.Add(this.ckEdtEmptyDateInGRPNewDocument);
            this.pnlGeneral.Controls.Add(this.label2);
            this.pnlGeneral.Controls.Add(this.cbEdtDateFormat);
            this.pnlGeneral.Controls.Add(this.ckEdtApplyFilterAgentInLookupEdit);
            this.pnlGeneral.Controls.Add(this.groupControl1);
            resources.ApplyResources(this.pnlGeneral, "pnlGeneral");
            this.pnlGeneral.Name = "pnlGeneral";
            // 
            // cbDataInputEncodingOption
            // 
            resources.ApplyResources(this.cbDataInputEncodingOption, "cbDataInputEncodingOption");
            this.cbDataInputEncodingOption.Name = "cbDataInputEncodingOption";
            this.cbDataInputEncodingOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDataInputEncodingOption.Properties.Buttons"))))});
            this.cbDataInputEncodingOption.Properties.Items.AddRange(new object[] {
            resources.GetString("cbDataInputEncodingOption.Properties.Items"),
            resources.GetString("cbDataInputEncodingOption.Properties.Items1")});
            this.cbDataInputEncodingOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDataInputEncodingOption.EditValueChanged += new System.EventHandler(this.cbDataInputEncodingOption_EditValueChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // ckEdtShowAccountDesc2InLookupEdit
            // 
            resources.ApplyResources(this.ckEdtShowAccountDesc2InLookupEdit, "ckEdtShowAccountDesc2InLookupEdit");
            this.ckEdtShowAccountDesc2InLookupEdit.Name = "ckEdtShowAccountDesc2InLookupEdit";
            this.ckEdtShowAccountDesc2InLookupEdit.Properties.Caption = resources.GetString("ckEdtShowAccountDesc2InLookupEdit.Properties.Caption");
            this.ckEdtShowAccountDesc2InLookupEdit.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // spEdtSearchCommandTimeout
            // 
            resources.ApplyResources(this.spEdtSearchCommandTimeout, "spEdtSearchCommandTimeout");
            this.spEdtSearchCommandTimeout.Name = "spEdtSearchCommandTimeout";
            this.spEdtSearchCommandTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtSearchCommandTimeout.Properties.Increment = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.spEdtSearchCommandTimeout.Properties.IsFloatValue = false;
            this.spEdtSearchCommandTimeout.Properties.Mask.EditMask = resources.GetString("spEdtSearchCommandTimeout.Properties.Mask.EditMask");
            this.spEdtSearchCommandTimeout.Properties.MaxValue = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.spEdtSearchCommandTimeout.Properties.MinValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.spEdtSearchCommandTimeout.Modified += new System.EventHandler(this.Modified);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ckEdtUseNewFRSFormat
            // 
            resources.ApplyResources(this.ckEdtUseNewFRSFormat, "ckEdtUseNewFRSFormat");
            this.ckEdtUseNewFRSFormat.Name = "ckEdtUseNewFRSFormat";
            this.ckEdtUseNewFRSFormat.Properties.Caption = resources.GetString("ckEdtUseNewFRSFormat.Properties.Caption");
            this.ckEdtUseNewFRSFormat.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtEnableActivityStream
            // 
            resources.ApplyResources(this.ckEdtEnableActivityStream, "ckEdtEnableActivityStream");
            this.ckEdtEnableActivityStream.Name = "ckEdtEnableActivityStream";
            this.ckEdtEnableActivityStream.Properties.Caption = resources.GetString("ckEdtEnableActivityStream.Properties.Caption");
            this.ckEdtEnableActivityStream.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPromptBackup
            // 
            resources.ApplyResources(this.ckEdtPromptBackup, "ckEdtPromptBackup");
            this.ckEdtPromptBackup.Name = "ckEdtPromptBackup";
            this.ckEdtPromptBackup.Properties.Caption = resources.GetString("ckEdtPromptBackup.Properties.Caption");
            this.ckEdtPromptBackup.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // sbtnBrowse
            // 
            resources.ApplyResources(this.sbtnBrowse, "sbtnBrowse");
            this.sbtnBrowse.Name = "sbtnBrowse";
            this.sbtnBrowse.Click += new System.EventHandler(this.sbtnBrowse_Click);
            // 
            // edtSetupFilePath
            // 
            resources.ApplyResources(this.edtSetupFilePath, "edtSetupFilePath");
            this.edtSetupFilePath.Name = "edtSetupFilePath";
            this.edtSetupFilePath.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblOpeningBalanceInYTD
            // 
            resources.ApplyResources(this.lblOpeningBalanceInYTD, "lblOpeningBalanceInYTD");
            this.lblOpeningBalanceInYTD.ForeColor = System.Drawing.Color.Blue;
            this.lblOpeningBalanceInYTD.Name = "lblOpeningBalanceInYTD";
            // 
            // ckEdtOpeningBalanceInYTD
            // 
            resources.ApplyResources(this.ckEdtOpeningBalanceInYTD, "ckEdtOpeningBalanceInYTD");
            this.ckEdtOpeningBalanceInYTD.Name = "ckEdtOpeningBalanceInYTD";
            this.ckEdtOpeningBalanceInYTD.Properties.Caption = resources.GetString("ckEdtOpeningBalanceInYTD.Properties.Caption");
            this.ckEdtOpeningBalanceInYTD.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtUseLiveStockBalance
            // 
            resources.ApplyResources(this.ckEdtUseLiveStockBalance, "ckEdtUseLiveStockBalance");
            this.ckEdtUseLiveStockBalance.Name = "ckEdtUseLiveStockBalance";
            this.ckEdtUseLiveStockBalance.Properties.Caption = resources.GetString("ckEdtUseLiveStockBalance.Properties.Caption");
            this.ckEdtUseLiveStockBalance.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Name = "label3";
            // 
            // ckEdtEmptyDateInGRPNewDocument
            // 
            resources.ApplyResources(this.ckEdtEmptyDateInGRPNewDocument, "ckEdtEmptyDateInGRPNewDocument");
            this.ckEdtEmptyDateInGRPNewDocument.Name = "ckEdtEmptyDateInGRPNewDocument";
            this.ckEdtEmptyDateInGRPNewDocument.Properties.Caption = resources.GetString("ckEdtEmptyDateInGRPNewDocument.Properties.Caption");
            this.ckEdtEmptyDateInGRPNewDocument.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbEdtDateFormat
            // 
            resources.ApplyResources(this.cbEdtDateFormat, "cbEdtDateFormat");
            this.cbEdtDateFormat.Name = "cbEdtDateFormat";
            this.cbEdtDateFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtDateFormat.Properties.Buttons"))))});
            this.cbEdtDateFormat.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtDateFormat.Properties.Items"),
            resources.GetString("cbEdtDateFormat.Properties.Items1"),
            resources.GetString("cbEdtDateFormat.Properties.Items2"),
            resources.GetString("cbEdtDateFormat.Properties.Items3"),
            resources.GetString("cbEdtDateFormat.Properties.Items4"),
            resources.GetString("cbEdtDateFormat.Properties.Items5")});
            this.cbEdtDateFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEdtDateFormat.SelectedIndexChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtApplyFilterAgentInLookupEdit
            // 
            resources.ApplyResources(this.ckEdtApplyFilterAgentInLookupEdit, "ckEdtApplyFilterAgentInLookupEdit");
            this.ckEdtApplyFilterAgentInLookupEdit.Name = "ckEdtApplyFilterAgentInLookupEdit";
            this.ckEdtApplyFilterAgentInLookupEdit.Properties.Caption = resources.GetString("ckEdtApplyFilterAgentInLookupEdit.Properties.Caption");
            this.ckEdtApplyFilterAgentInLookupEdit.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.ckEdtAlwaysSearchDescription);
            this.groupControl1.Controls.Add(this.ckEdtAlwaysSearchAccountNo);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.ckEdtSmartSearch);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // ckEdtAlwaysSearchDescription
            // 
            resources.ApplyResources(this.ckEdtAlwaysSearchDescription, "ckEdtAlwaysSearchDescription");
            this.ckEdtAlwaysSearchDescription.Name = "ckEdtAlwaysSearchDescription";
            this.ckEdtAlwaysSearchDescription.Properties.Caption = resources.GetString("ckEdtAlwaysSearchDescription.Properties.Caption");
            this.ckEdtAlwaysSearchDescription.Properties.RadioGroupIndex = 0;
            this.ckEdtAlwaysSearchDescription.TabStop = false;
            this.ckEdtAlwaysSearchDescription.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtAlwaysSearchAccountNo
            // 
            resources.ApplyResources(this.ckEdtAlwaysSearchAccountNo, "ckEdtAlwaysSearchAccountNo");
            this.ckEdtAlwaysSearchAccountNo.Name = "ckEdtAlwaysSearchAccountNo";
            this.ckEdtAlwaysSearchAccountNo.Properties.Caption = resources.GetString("ckEdtAlwaysSearchAccountNo.Properties.Caption");
            this.ckEdtAlwaysSearchAccountNo.Properties.RadioGroupIndex = 0;
            this.ckEdtAlwaysSearchAccountNo.TabStop = false;
            this.ckEdtAlwaysSearchAccountNo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            // 
            // ckEdtSmartSearch
            // 
            resources.ApplyResources(this.ckEdtSmartSearch, "ckEdtSmartSearch");
            this.ckEdtSmartSearch.Name = "ckEdtSmartSearch";
            this.ckEdtSmartSearch.Properties.Caption = resources.GetString("ckEdtSmartSearch.Properties.Caption");
            this.ckEdtSmartSearch.Properties.RadioGroupIndex = 0;
            this.ckEdtSmartSearch.TabStop = false;
            this.ckEdtSmartSearch.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // FormOptionGeneral
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlGeneral);
            this.Name = "FormOptionGeneral";
            ((System.ComponentModel.ISupportInitialize)(this.pnlGeneral)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataInputEncodingOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowAccountDesc2InLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtSearchCommandTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseNewFRSFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableActivityStream.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPromptBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSetupFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtOpeningBalanceInYTD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseLiveStockBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEmptyDateInGRPNewDocument.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtDateFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtApplyFilterAgentInLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysSearchDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysSearchAccountNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSmartSearch.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit ckEdtAlwaysSearchAccountNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtAlwaysSearchDescription;
        private DevExpress.XtraEditors.CheckEdit ckEdtApplyFilterAgentInLookupEdit;
        private DevExpress.XtraEditors.CheckEdit ckEdtEmptyDateInGRPNewDocument;
        private DevExpress.XtraEditors.CheckEdit ckEdtEnableActivityStream;
        private DevExpress.XtraEditors.CheckEdit ckEdtOpeningBalanceInYTD;
        private DevExpress.XtraEditors.CheckEdit ckEdtPromptBackup;
        private DevExpress.XtraEditors.CheckEdit ckEdtSmartSearch;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseLiveStockBalance;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseNewFRSFormat;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtDateFormat;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.PanelControl pnlGeneral;
        private DevExpress.XtraEditors.SimpleButton sbtnBrowse;
        private DevExpress.XtraEditors.TextEdit edtSetupFilePath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblOpeningBalanceInYTD;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SpinEdit spEdtSearchCommandTimeout;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowAccountDesc2InLookupEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbDataInputEncodingOption;
        private System.Windows.Forms.Label label11;

    }
}
