namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    partial class FormPurchaseInvoiceFind
    {
        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private PurchaseInvoiceGrid purchaseInvoiceGrid1;
        private DevExpress.XtraEditors.CheckEdit checkEdit_BatchNo;
        private DevExpress.XtraEditors.CheckEdit checkEditAddress;
        private DevExpress.XtraEditors.CheckEdit checkEditAgent;
        private DevExpress.XtraEditors.CheckEdit checkEditAttention;
        private DevExpress.XtraEditors.CheckEdit checkEditCreditorCode;
        private DevExpress.XtraEditors.CheckEdit checkEditCreditorName;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
        private DevExpress.XtraEditors.CheckEdit checkEditNote;
        private DevExpress.XtraEditors.CheckEdit checkEditPhone_Fax;
        private DevExpress.XtraEditors.CheckEdit checkEditRemark;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnEditPurchaseInvoiceData;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private System.Windows.Forms.Label labelKeyWord;

        protected override void Dispose(bool disposing)
        {
            SaveCriteria();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseInvoiceFind));
            this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPhone_Fax = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRemark = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAgent = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAddress = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAttention = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCreditorCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditCreditorName = new DevExpress.XtraEditors.CheckEdit();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_BatchNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnEditPurchaseInvoiceData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.purchaseInvoiceGrid1 = new PurchaseInvoiceGrid();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_BatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkEditDocNo
            // 
            resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
            this.checkEditDocNo.Name = "checkEditDocNo";
            this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
            // 
            // checkEditPhone_Fax
            // 
            resources.ApplyResources(this.checkEditPhone_Fax, "checkEditPhone_Fax");
            this.checkEditPhone_Fax.Name = "checkEditPhone_Fax";
            this.checkEditPhone_Fax.Properties.Caption = resources.GetString("checkEditPhone_Fax.Properties.Caption");
            // 
            // checkEditRemark
            // 
            resources.ApplyResources(this.checkEditRemark, "checkEditRemark");
            this.checkEditRemark.Name = "checkEditRemark";
            this.checkEditRemark.Properties.Caption = resources.GetString("checkEditRemark.Properties.Caption");
            // 
            // checkEditAgent
            // 
            resources.ApplyResources(this.checkEditAgent, "checkEditAgent");
            this.checkEditAgent.Name = "checkEditAgent";
            this.checkEditAgent.Properties.Caption = resources.GetString("checkEditAgent.Properties.Caption");
            // 
            // checkEditAddress
            // 
            resources.ApplyResources(this.checkEditAddress, "checkEditAddress");
            this.checkEditAddress.Name = "checkEditAddress";
            this.checkEditAddress.Properties.Caption = resources.GetString("checkEditAddress.Properties.Caption");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            // 
            // checkEditAttention
            // 
            resources.ApplyResources(this.checkEditAttention, "checkEditAttention");
            this.checkEditAttention.Name = "checkEditAttention";
            this.checkEditAttention.Properties.Caption = resources.GetString("checkEditAttention.Properties.Caption");
            // 
            // checkEditCreditorCode
            // 
            resources.ApplyResources(this.checkEditCreditorCode, "checkEditCreditorCode");
            this.checkEditCreditorCode.Name = "checkEditCreditorCode";
            this.checkEditCreditorCode.Properties.Caption = resources.GetString("checkEditCreditorCode.Properties.Caption");
            // 
            // checkEditDocDate
            // 
            resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
            // 
            // labelKeyWord
            // 
            resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.BackColor = System.Drawing.Color.Transparent;
            this.labelKeyWord.Name = "labelKeyWord";
            // 
            // textEditKeyWord
            // 
            resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
            this.textEditKeyWord.Name = "textEditKeyWord";
            this.textEditKeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditKeyWord_KeyDown);
            // 
            // simpleButtonSearch
            // 
            resources.ApplyResources(this.simpleButtonSearch, "simpleButtonSearch");
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // simpleButtonClear
            // 
            resources.ApplyResources(this.simpleButtonClear, "simpleButtonClear");
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // checkEditCreditorName
            // 
            resources.ApplyResources(this.checkEditCreditorName, "checkEditCreditorName");
            this.checkEditCreditorName.Name = "checkEditCreditorName";
            this.checkEditCreditorName.Properties.Caption = resources.GetString("checkEditCreditorName.Properties.Caption");
            // 
            // ucSearchResult1
            // 
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.simpleButtonAdvanceSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.simpleButtonSearch);
            this.panel1.Controls.Add(this.simpleButtonClear);
            this.panel1.Controls.Add(this.labelKeyWord);
            this.panel1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Controls.Add(this.checkEdit_BatchNo);
            this.groupBox1.Controls.Add(this.checkEditNote);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditPhone_Fax);
            this.groupBox1.Controls.Add(this.checkEditRemark);
            this.groupBox1.Controls.Add(this.checkEditCreditorName);
            this.groupBox1.Controls.Add(this.checkEditAddress);
            this.groupBox1.Controls.Add(this.checkEditDocNo);
            this.groupBox1.Controls.Add(this.checkEditAttention);
            this.groupBox1.Controls.Add(this.checkEditCreditorCode);
            this.groupBox1.Controls.Add(this.checkEditAgent);
            this.groupBox1.Controls.Add(this.checkEditUDF);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditDetailUDF
            // 
            resources.ApplyResources(this.checkEditDetailUDF, "checkEditDetailUDF");
            this.checkEditDetailUDF.Name = "checkEditDetailUDF";
            this.checkEditDetailUDF.Properties.Caption = resources.GetString("checkEditDetailUDF.Properties.Caption");
            // 
            // checkEdit_BatchNo
            // 
            resources.ApplyResources(this.checkEdit_BatchNo, "checkEdit_BatchNo");
            this.checkEdit_BatchNo.Name = "checkEdit_BatchNo";
            this.checkEdit_BatchNo.Properties.Caption = resources.GetString("checkEdit_BatchNo.Properties.Caption");
            // 
            // checkEditNote
            // 
            resources.ApplyResources(this.checkEditNote, "checkEditNote");
            this.checkEditNote.Name = "checkEditNote";
            this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
            // 
            // checkEditUDF
            // 
            resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnEditPurchaseInvoiceData);
            this.panelControl1.Controls.Add(this.sbtnView);
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnEditPurchaseInvoiceData
            // 
            resources.ApplyResources(this.sbtnEditPurchaseInvoiceData, "sbtnEditPurchaseInvoiceData");
            this.sbtnEditPurchaseInvoiceData.Name = "sbtnEditPurchaseInvoiceData";
            this.sbtnEditPurchaseInvoiceData.Click += new System.EventHandler(this.sbtnEditPurchaseInvoiceData_Click);
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.purchaseInvoiceGrid1);
            this.panelControl2.Controls.Add(this.ucSearchResult1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // purchaseInvoiceGrid1
            // 
            resources.ApplyResources(this.purchaseInvoiceGrid1, "purchaseInvoiceGrid1");
            this.purchaseInvoiceGrid1.Name = "purchaseInvoiceGrid1";
            this.purchaseInvoiceGrid1.ShowTickColumn = true;
            this.purchaseInvoiceGrid1.TickColumnFieldName = "ToBeUpdate";
            this.purchaseInvoiceGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.purchaseInvoiceGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.purchaseInvoiceGrid1_DrawGroupPanelEvent);
            // 
            // FormPurchaseInvoiceFind
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.Name = "FormPurchaseInvoiceFind";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPIList_Closing);
            this.Load += new System.EventHandler(this.FormPIList_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormPurchaseInvoiceFind_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_BatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
