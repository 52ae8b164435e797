namespace CYDETOR.TelroNex.Option
{
    partial class FormOptionDocumentTransfer
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionDocumentTransfer));
            this.pnlMisc = new System.Windows.Forms.Panel();
            this.ckEdtPurchaseInvoicePVFollowPINo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCashPurchasePVFollowCPNo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCopyCreditorNoteToDocumentNote = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCopyDebtorNoteToDocumentNote = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtInvoiceORFollowIVNo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCashSaleORFollowCSNo = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckEdtAutoUpdateCostInGR = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUseTransferDONoToInvoiceNo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUseTransferredDODate = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUseTransferredDocumentDate = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber = new DevExpress.XtraEditors.CheckEdit();
            this.pnlMisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPurchaseInvoicePVFollowPINo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCashPurchasePVFollowCPNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCopyCreditorNoteToDocumentNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCopyDebtorNoteToDocumentNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInvoiceORFollowIVNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCashSaleORFollowCSNo.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAutoUpdateCostInGR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseTransferDONoToInvoiceNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseTransferredDODate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseTransferredDocumentDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMisc
            // 
            this.pnlMisc.Controls.Add(this.ckEdtPurchaseInvoicePVFollowPINo);
            this.pnlMisc.Controls.Add(this.ckEdtCashPurchasePVFollowCPNo);
            this.pnlMisc.Controls.Add(this.ckEdtCopyCreditorNoteToDocumentNote);
            this.pnlMisc.Controls.Add(this.ckEdtCopyDebtorNoteToDocumentNote);
            this.pnlMisc.Controls.Add(this.ckEdtInvoiceORFollowIVNo);
            this.pnlMisc.Controls.Add(this.ckEdtCashSaleORFollowCSNo);
            this.pnlMisc.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.pnlMisc, "pnlMisc");
            this.pnlMisc.Name = "pnlMisc";
            // 
            // ckEdtPurchaseInvoicePVFollowPINo
            // 
            resources.ApplyResources(this.ckEdtPurchaseInvoicePVFollowPINo, "ckEdtPurchaseInvoicePVFollowPINo");
            this.ckEdtPurchaseInvoicePVFollowPINo.Name = "ckEdtPurchaseInvoicePVFollowPINo";
            this.ckEdtPurchaseInvoicePVFollowPINo.Properties.Caption = resources.GetString("ckEdtPurchaseInvoicePVFollowPINo.Properties.Caption");
            this.ckEdtPurchaseInvoicePVFollowPINo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCashPurchasePVFollowCPNo
            // 
            resources.ApplyResources(this.ckEdtCashPurchasePVFollowCPNo, "ckEdtCashPurchasePVFollowCPNo");
            this.ckEdtCashPurchasePVFollowCPNo.Name = "ckEdtCashPurchasePVFollowCPNo";
            this.ckEdtCashPurchasePVFollowCPNo.Properties.Caption = resources.GetString("ckEdtCashPurchasePVFollowCPNo.Properties.Caption");
            this.ckEdtCashPurchasePVFollowCPNo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCopyCreditorNoteToDocumentNote
            // 
            resources.ApplyResources(this.ckEdtCopyCreditorNoteToDocumentNote, "ckEdtCopyCreditorNoteToDocumentNote");
            this.ckEdtCopyCreditorNoteToDocumentNote.Name = "ckEdtCopyCreditorNoteToDocumentNote";
            this.ckEdtCopyCreditorNoteToDocumentNote.Properties.Caption = resources.GetString("ckEdtCopyCreditorNoteToDocumentNote.Properties.Caption");
            this.ckEdtCopyCreditorNoteToDocumentNote.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCopyDebtorNoteToDocumentNote
            // 
            resources.ApplyResources(this.ckEdtCopyDebtorNoteToDocumentNote, "ckEdtCopyDebtorNoteToDocumentNote");
            this.ckEdtCopyDebtorNoteToDocumentNote.Name = "ckEdtCopyDebtorNoteToDocumentNote";
            this.ckEdtCopyDebtorNoteToDocumentNote.Properties.Caption = resources.GetString("ckEdtCopyDebtorNoteToDocumentNote.Properties.Caption");
            this.ckEdtCopyDebtorNoteToDocumentNote.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtInvoiceORFollowIVNo
            // 
            resources.ApplyResources(this.ckEdtInvoiceORFollowIVNo, "ckEdtInvoiceORFollowIVNo");
            this.ckEdtInvoiceORFollowIVNo.Name = "ckEdtInvoiceORFollowIVNo";
            this.ckEdtInvoiceORFollowIVNo.Properties.Caption = resources.GetString("ckEdtInvoiceORFollowIVNo.Properties.Caption");
            this.ckEdtInvoiceORFollowIVNo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCashSaleORFollowCSNo
            // 
            resources.ApplyResources(this.ckEdtCashSaleORFollowCSNo, "ckEdtCashSaleORFollowCSNo");
            this.ckEdtCashSaleORFollowCSNo.Name = "ckEdtCashSaleORFollowCSNo";
            this.ckEdtCashSaleORFollowCSNo.Properties.Caption = resources.GetString("ckEdtCashSaleORFollowCSNo.Properties.Caption");
            this.ckEdtCashSaleORFollowCSNo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber);
            this.groupBox1.Controls.Add(this.ckEdtAutoUpdateCostInGR);
            this.groupBox1.Controls.Add(this.ckEdtUseTransferDONoToInvoiceNo);
            this.groupBox1.Controls.Add(this.ckEdtUseTransferredDODate);
            this.groupBox1.Controls.Add(this.ckEdtUseTransferredDocumentDate);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ckEdtAutoUpdateCostInGR
            // 
            resources.ApplyResources(this.ckEdtAutoUpdateCostInGR, "ckEdtAutoUpdateCostInGR");
            this.ckEdtAutoUpdateCostInGR.Name = "ckEdtAutoUpdateCostInGR";
            this.ckEdtAutoUpdateCostInGR.Properties.Caption = resources.GetString("ckEdtAutoUpdateCostInGR.Properties.Caption");
            this.ckEdtAutoUpdateCostInGR.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtUseTransferDONoToInvoiceNo
            // 
            resources.ApplyResources(this.ckEdtUseTransferDONoToInvoiceNo, "ckEdtUseTransferDONoToInvoiceNo");
            this.ckEdtUseTransferDONoToInvoiceNo.Name = "ckEdtUseTransferDONoToInvoiceNo";
            this.ckEdtUseTransferDONoToInvoiceNo.Properties.Caption = resources.GetString("ckEdtUseTransferDONoToInvoiceNo.Properties.Caption");
            this.ckEdtUseTransferDONoToInvoiceNo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtUseTransferredDODate
            // 
            resources.ApplyResources(this.ckEdtUseTransferredDODate, "ckEdtUseTransferredDODate");
            this.ckEdtUseTransferredDODate.Name = "ckEdtUseTransferredDODate";
            this.ckEdtUseTransferredDODate.Properties.Caption = resources.GetString("ckEdtUseTransferredDODate.Properties.Caption");
            this.ckEdtUseTransferredDODate.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtUseTransferredDocumentDate
            // 
            resources.ApplyResources(this.ckEdtUseTransferredDocumentDate, "ckEdtUseTransferredDocumentDate");
            this.ckEdtUseTransferredDocumentDate.Name = "ckEdtUseTransferredDocumentDate";
            this.ckEdtUseTransferredDocumentDate.Properties.Caption = resources.GetString("ckEdtUseTransferredDocumentDate.Properties.Caption");
            this.ckEdtUseTransferredDocumentDate.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber
            // 
            resources.ApplyResources(this.ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber, "ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber");
            this.ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber.Name = "ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber";
            this.ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            this.ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // FormOptionDocumentTransfer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMisc);
            this.Name = "FormOptionDocumentTransfer";
            this.pnlMisc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPurchaseInvoicePVFollowPINo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCashPurchasePVFollowCPNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCopyCreditorNoteToDocumentNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCopyDebtorNoteToDocumentNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInvoiceORFollowIVNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCashSaleORFollowCSNo.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAutoUpdateCostInGR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseTransferDONoToInvoiceNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseTransferredDODate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseTransferredDocumentDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.CheckEdit ckEdtAutoUpdateCostInGR;
        private DevExpress.XtraEditors.CheckEdit ckEdtCashPurchasePVFollowCPNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtCashSaleORFollowCSNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtCopyCreditorNoteToDocumentNote;
        private DevExpress.XtraEditors.CheckEdit ckEdtCopyDebtorNoteToDocumentNote;
        private DevExpress.XtraEditors.CheckEdit ckEdtInvoiceORFollowIVNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtPurchaseInvoicePVFollowPINo;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseTransferDONoToInvoiceNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseTransferredDocumentDate;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseTransferredDODate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlMisc;
        private DevExpress.XtraEditors.CheckEdit ckEdtEnforceReturnedItemSalesLocationMatchInSerialNumber;
    }
}
