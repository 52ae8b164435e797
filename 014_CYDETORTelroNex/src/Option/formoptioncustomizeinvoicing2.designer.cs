namespace CYDETOR.TelroNex.Option
{
    public partial class FormOptionCustomizeInvoicing2 : DevExpress.XtraEditors.XtraForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionCustomizeInvoicing2));
            this.pnlMisc = new System.Windows.Forms.Panel();
            this.lblGSTDesc = new DevExpress.XtraEditors.LabelControl();
            this.txtGSTPayableDesc = new DevExpress.XtraEditors.TextEdit();
            this.lblGSTDescription = new System.Windows.Forms.Label();
            this.ckEdtAllowDuplicateSupplierDocumentNo = new DevExpress.XtraEditors.CheckEdit();
            this.grpCtlPurchaseCreditControl = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtIncludeAPPDCheque = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtIncludeOutstandingGR = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtIncludeOutstandingPO = new DevExpress.XtraEditors.CheckEdit();
            this.grpCtlSalesCreditControl = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtIncludeARPDCheque = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtIncludeOutstandingDO = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtIncludeOutstandingSO = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtWarnOnZeroNetTotal = new DevExpress.XtraEditors.CheckEdit();
            this.grpCtlNotifyOnProductReceived = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtNotifySO3 = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtNotifySO2 = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtNotifySO1 = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtReallocatePurchaseByProject = new DevExpress.XtraEditors.CheckEdit();
            this.pnlMisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGSTPayableDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowDuplicateSupplierDocumentNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCtlPurchaseCreditControl)).BeginInit();
            this.grpCtlPurchaseCreditControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeAPPDCheque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeOutstandingGR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeOutstandingPO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCtlSalesCreditControl)).BeginInit();
            this.grpCtlSalesCreditControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeARPDCheque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeOutstandingDO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeOutstandingSO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtWarnOnZeroNetTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCtlNotifyOnProductReceived)).BeginInit();
            this.grpCtlNotifyOnProductReceived.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtNotifySO3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtNotifySO2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtNotifySO1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtReallocatePurchaseByProject.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMisc
            // 
            this.pnlMisc.Controls.Add(this.lblGSTDesc);
            this.pnlMisc.Controls.Add(this.txtGSTPayableDesc);
            this.pnlMisc.Controls.Add(this.lblGSTDescription);
            this.pnlMisc.Controls.Add(this.ckEdtAllowDuplicateSupplierDocumentNo);
            this.pnlMisc.Controls.Add(this.grpCtlPurchaseCreditControl);
            this.pnlMisc.Controls.Add(this.grpCtlSalesCreditControl);
            this.pnlMisc.Controls.Add(this.ckEdtWarnOnZeroNetTotal);
            this.pnlMisc.Controls.Add(this.grpCtlNotifyOnProductReceived);
            this.pnlMisc.Controls.Add(this.ckEdtReallocatePurchaseByProject);
            resources.ApplyResources(this.pnlMisc, "pnlMisc");
            this.pnlMisc.Name = "pnlMisc";
            // 
            // lblGSTDesc
            // 
            this.lblGSTDesc.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblGSTDesc.Appearance.ForeColor")));
            resources.ApplyResources(this.lblGSTDesc, "lblGSTDesc");
            this.lblGSTDesc.Name = "lblGSTDesc";
            // 
            // txtGSTPayableDesc
            // 
            resources.ApplyResources(this.txtGSTPayableDesc, "txtGSTPayableDesc");
            this.txtGSTPayableDesc.Name = "txtGSTPayableDesc";
            this.txtGSTPayableDesc.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lblGSTDescription
            // 
            resources.ApplyResources(this.lblGSTDescription, "lblGSTDescription");
            this.lblGSTDescription.Name = "lblGSTDescription";
            // 
            // ckEdtAllowDuplicateSupplierDocumentNo
            // 
            resources.ApplyResources(this.ckEdtAllowDuplicateSupplierDocumentNo, "ckEdtAllowDuplicateSupplierDocumentNo");
            this.ckEdtAllowDuplicateSupplierDocumentNo.Name = "ckEdtAllowDuplicateSupplierDocumentNo";
            this.ckEdtAllowDuplicateSupplierDocumentNo.Properties.Caption = resources.GetString("ckEdtAllowDuplicateSupplierDocumentNo.Properties.Caption");
            this.ckEdtAllowDuplicateSupplierDocumentNo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // grpCtlPurchaseCreditControl
            // 
            this.grpCtlPurchaseCreditControl.Controls.Add(this.ckEdtIncludeAPPDCheque);
            this.grpCtlPurchaseCreditControl.Controls.Add(this.ckEdtIncludeOutstandingGR);
            this.grpCtlPurchaseCreditControl.Controls.Add(this.ckEdtIncludeOutstandingPO);
            resources.ApplyResources(this.grpCtlPurchaseCreditControl, "grpCtlPurchaseCreditControl");
            this.grpCtlPurchaseCreditControl.Name = "grpCtlPurchaseCreditControl";
            // 
            // ckEdtIncludeAPPDCheque
            // 
            resources.ApplyResources(this.ckEdtIncludeAPPDCheque, "ckEdtIncludeAPPDCheque");
            this.ckEdtIncludeAPPDCheque.Name = "ckEdtIncludeAPPDCheque";
            this.ckEdtIncludeAPPDCheque.Properties.Caption = resources.GetString("ckEdtIncludeAPPDCheque.Properties.Caption");
            this.ckEdtIncludeAPPDCheque.TabStop = false;
            this.ckEdtIncludeAPPDCheque.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtIncludeOutstandingGR
            // 
            resources.ApplyResources(this.ckEdtIncludeOutstandingGR, "ckEdtIncludeOutstandingGR");
            this.ckEdtIncludeOutstandingGR.Name = "ckEdtIncludeOutstandingGR";
            this.ckEdtIncludeOutstandingGR.Properties.Caption = resources.GetString("ckEdtIncludeOutstandingGR.Properties.Caption");
            this.ckEdtIncludeOutstandingGR.TabStop = false;
            this.ckEdtIncludeOutstandingGR.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtIncludeOutstandingPO
            // 
            resources.ApplyResources(this.ckEdtIncludeOutstandingPO, "ckEdtIncludeOutstandingPO");
            this.ckEdtIncludeOutstandingPO.Name = "ckEdtIncludeOutstandingPO";
            this.ckEdtIncludeOutstandingPO.Properties.Caption = resources.GetString("ckEdtIncludeOutstandingPO.Properties.Caption");
            this.ckEdtIncludeOutstandingPO.TabStop = false;
            this.ckEdtIncludeOutstandingPO.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // grpCtlSalesCreditControl
            // 
            this.grpCtlSalesCreditControl.Controls.Add(this.ckEdtIncludeARPDCheque);
            this.grpCtlSalesCreditControl.Controls.Add(this.ckEdtIncludeOutstandingDO);
            this.grpCtlSalesCreditControl.Controls.Add(this.ckEdtIncludeOutstandingSO);
            resources.ApplyResources(this.grpCtlSalesCreditControl, "grpCtlSalesCreditControl");
            this.grpCtlSalesCreditControl.Name = "grpCtlSalesCreditControl";
            // 
            // ckEdtIncludeARPDCheque
            // 
            resources.ApplyResources(this.ckEdtIncludeARPDCheque, "ckEdtIncludeARPDCheque");
            this.ckEdtIncludeARPDCheque.Name = "ckEdtIncludeARPDCheque";
            this.ckEdtIncludeARPDCheque.Properties.Caption = resources.GetString("ckEdtIncludeARPDCheque.Properties.Caption");
            this.ckEdtIncludeARPDCheque.TabStop = false;
            this.ckEdtIncludeARPDCheque.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtIncludeOutstandingDO
            // 
            resources.ApplyResources(this.ckEdtIncludeOutstandingDO, "ckEdtIncludeOutstandingDO");
            this.ckEdtIncludeOutstandingDO.Name = "ckEdtIncludeOutstandingDO";
            this.ckEdtIncludeOutstandingDO.Properties.Caption = resources.GetString("ckEdtIncludeOutstandingDO.Properties.Caption");
            this.ckEdtIncludeOutstandingDO.TabStop = false;
            this.ckEdtIncludeOutstandingDO.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtIncludeOutstandingSO
            // 
            resources.ApplyResources(this.ckEdtIncludeOutstandingSO, "ckEdtIncludeOutstandingSO");
            this.ckEdtIncludeOutstandingSO.Name = "ckEdtIncludeOutstandingSO";
            this.ckEdtIncludeOutstandingSO.Properties.Caption = resources.GetString("ckEdtIncludeOutstandingSO.Properties.Caption");
            this.ckEdtIncludeOutstandingSO.TabStop = false;
            this.ckEdtIncludeOutstandingSO.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtWarnOnZeroNetTotal
            // 
            resources.ApplyResources(this.ckEdtWarnOnZeroNetTotal, "ckEdtWarnOnZeroNetTotal");
            this.ckEdtWarnOnZeroNetTotal.Name = "ckEdtWarnOnZeroNetTotal";
            this.ckEdtWarnOnZeroNetTotal.Properties.Caption = resources.GetString("ckEdtWarnOnZeroNetTotal.Properties.Caption");
            this.ckEdtWarnOnZeroNetTotal.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // grpCtlNotifyOnProductReceived
            // 
            this.grpCtlNotifyOnProductReceived.Controls.Add(this.ckEdtNotifySO3);
            this.grpCtlNotifyOnProductReceived.Controls.Add(this.ckEdtNotifySO2);
            this.grpCtlNotifyOnProductReceived.Controls.Add(this.ckEdtNotifySO1);
            resources.ApplyResources(this.grpCtlNotifyOnProductReceived, "grpCtlNotifyOnProductReceived");
            this.grpCtlNotifyOnProductReceived.Name = "grpCtlNotifyOnProductReceived";
            // 
            // ckEdtNotifySO3
            // 
            resources.ApplyResources(this.ckEdtNotifySO3, "ckEdtNotifySO3");
            this.ckEdtNotifySO3.Name = "ckEdtNotifySO3";
            this.ckEdtNotifySO3.Properties.Caption = resources.GetString("ckEdtNotifySO3.Properties.Caption");
            this.ckEdtNotifySO3.Properties.RadioGroupIndex = 0;
            this.ckEdtNotifySO3.TabStop = false;
            this.ckEdtNotifySO3.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtNotifySO2
            // 
            resources.ApplyResources(this.ckEdtNotifySO2, "ckEdtNotifySO2");
            this.ckEdtNotifySO2.Name = "ckEdtNotifySO2";
            this.ckEdtNotifySO2.Properties.Caption = resources.GetString("ckEdtNotifySO2.Properties.Caption");
            this.ckEdtNotifySO2.Properties.RadioGroupIndex = 0;
            this.ckEdtNotifySO2.TabStop = false;
            this.ckEdtNotifySO2.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtNotifySO1
            // 
            resources.ApplyResources(this.ckEdtNotifySO1, "ckEdtNotifySO1");
            this.ckEdtNotifySO1.Name = "ckEdtNotifySO1";
            this.ckEdtNotifySO1.Properties.Caption = resources.GetString("ckEdtNotifySO1.Properties.Caption");
            this.ckEdtNotifySO1.Properties.RadioGroupIndex = 0;
            this.ckEdtNotifySO1.TabStop = false;
            this.ckEdtNotifySO1.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtReallocatePurchaseByProject
            // 
            resources.ApplyResources(this.ckEdtReallocatePurchaseByProject, "ckEdtReallocatePurchaseByProject");
            this.ckEdtReallocatePurchaseByProject.Name = "ckEdtReallocatePurchaseByProject";
            this.ckEdtReallocatePurchaseByProject.Properties.Caption = resources.GetString("ckEdtReallocatePurchaseByProject.Properties.Caption");
            this.ckEdtReallocatePurchaseByProject.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // FormOptionCustomizeInvoicing2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMisc);
            this.Name = "FormOptionCustomizeInvoicing2";
            this.pnlMisc.ResumeLayout(false);
            this.pnlMisc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtGSTPayableDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowDuplicateSupplierDocumentNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCtlPurchaseCreditControl)).EndInit();
            this.grpCtlPurchaseCreditControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeAPPDCheque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeOutstandingGR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeOutstandingPO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCtlSalesCreditControl)).EndInit();
            this.grpCtlSalesCreditControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeARPDCheque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeOutstandingDO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludeOutstandingSO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtWarnOnZeroNetTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCtlNotifyOnProductReceived)).EndInit();
            this.grpCtlNotifyOnProductReceived.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtNotifySO3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtNotifySO2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtNotifySO1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtReallocatePurchaseByProject.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #region UI Components
        private DevExpress.XtraEditors.CheckEdit ckEdtAllowDuplicateSupplierDocumentNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtIncludeAPPDCheque;
        private DevExpress.XtraEditors.CheckEdit ckEdtIncludeARPDCheque;
        private DevExpress.XtraEditors.CheckEdit ckEdtIncludeOutstandingDO;
        private DevExpress.XtraEditors.CheckEdit ckEdtIncludeOutstandingGR;
        private DevExpress.XtraEditors.CheckEdit ckEdtIncludeOutstandingPO;
        private DevExpress.XtraEditors.CheckEdit ckEdtIncludeOutstandingSO;
        private DevExpress.XtraEditors.CheckEdit ckEdtNotifySO1;
        private DevExpress.XtraEditors.CheckEdit ckEdtNotifySO2;
        private DevExpress.XtraEditors.CheckEdit ckEdtNotifySO3;
        private DevExpress.XtraEditors.CheckEdit ckEdtReallocatePurchaseByProject;
        private DevExpress.XtraEditors.CheckEdit ckEdtWarnOnZeroNetTotal;
        private DevExpress.XtraEditors.GroupControl grpCtlNotifyOnProductReceived;
        private DevExpress.XtraEditors.GroupControl grpCtlPurchaseCreditControl;
        private DevExpress.XtraEditors.GroupControl grpCtlSalesCreditControl;
        private System.Windows.Forms.Panel pnlMisc;
        private DevExpress.XtraEditors.TextEdit txtGSTPayableDesc;
        private System.Windows.Forms.Label lblGSTDescription;
        private DevExpress.XtraEditors.LabelControl lblGSTDesc; 
        #endregion

    }
}
