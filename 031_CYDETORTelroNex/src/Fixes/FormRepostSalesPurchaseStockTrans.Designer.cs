namespace CYDETOR.TelroNex.Fixes
{
    partial class FormRepostSalesPurchaseStockTrans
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRepostSalesPurchaseStockTrans));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtRecalculateSubTotal = new DevExpress.XtraEditors.CheckEdit();
            this.grpStock = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtSR = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtSI = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtST = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtSA = new DevExpress.XtraEditors.CheckEdit();
            this.grpPurchase = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtXP = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtGT = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPR = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCP = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPO = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtRQ = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtGR = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPI = new DevExpress.XtraEditors.CheckEdit();
            this.grpSales = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtXS = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDN = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDR = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtQT = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtSO = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDO = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtIV = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCS = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCN = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtRecalculate = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtReupdateAccNo = new DevExpress.XtraEditors.CheckEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.edtToDate = new DevExpress.XtraEditors.DateEdit();
            this.edtFromDate = new DevExpress.XtraEditors.DateEdit();
            this.lblAction = new System.Windows.Forms.Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.chkedtAllowByPassTaxTransSeverity = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRecalculateSubTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStock)).BeginInit();
            this.grpStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPurchase)).BeginInit();
            this.grpPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtXP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtGT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRQ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtGR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSales)).BeginInit();
            this.grpSales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtXS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtQT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRecalculate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtReupdateAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtToDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFromDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFromDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkedtAllowByPassTaxTransSeverity);
            this.panelControl1.Controls.Add(this.ckEdtRecalculateSubTotal);
            this.panelControl1.Controls.Add(this.grpStock);
            this.panelControl1.Controls.Add(this.grpPurchase);
            this.panelControl1.Controls.Add(this.grpSales);
            this.panelControl1.Controls.Add(this.ckEdtRecalculate);
            this.panelControl1.Controls.Add(this.ckEdtReupdateAccNo);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.edtToDate);
            this.panelControl1.Controls.Add(this.edtFromDate);
            this.panelControl1.Controls.Add(this.lblAction);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.lblRecordCount);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.progressBarControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // ckEdtRecalculateSubTotal
            // 
            resources.ApplyResources(this.ckEdtRecalculateSubTotal, "ckEdtRecalculateSubTotal");
            this.ckEdtRecalculateSubTotal.Name = "ckEdtRecalculateSubTotal";
            this.ckEdtRecalculateSubTotal.Properties.Caption = resources.GetString("ckEdtRecalculateSubTotal.Properties.Caption");
            // 
            // grpStock
            // 
            this.grpStock.Controls.Add(this.ckEdtSR);
            this.grpStock.Controls.Add(this.ckEdtSI);
            this.grpStock.Controls.Add(this.ckEdtST);
            this.grpStock.Controls.Add(this.ckEdtSA);
            resources.ApplyResources(this.grpStock, "grpStock");
            this.grpStock.Name = "grpStock";
            // 
            // ckEdtSR
            // 
            resources.ApplyResources(this.ckEdtSR, "ckEdtSR");
            this.ckEdtSR.Name = "ckEdtSR";
            this.ckEdtSR.Properties.Caption = resources.GetString("ckEdtSR.Properties.Caption");
            // 
            // ckEdtSI
            // 
            resources.ApplyResources(this.ckEdtSI, "ckEdtSI");
            this.ckEdtSI.Name = "ckEdtSI";
            this.ckEdtSI.Properties.Caption = resources.GetString("ckEdtSI.Properties.Caption");
            // 
            // ckEdtST
            // 
            resources.ApplyResources(this.ckEdtST, "ckEdtST");
            this.ckEdtST.Name = "ckEdtST";
            this.ckEdtST.Properties.Caption = resources.GetString("ckEdtST.Properties.Caption");
            // 
            // ckEdtSA
            // 
            resources.ApplyResources(this.ckEdtSA, "ckEdtSA");
            this.ckEdtSA.Name = "ckEdtSA";
            this.ckEdtSA.Properties.Caption = resources.GetString("ckEdtSA.Properties.Caption");
            // 
            // grpPurchase
            // 
            this.grpPurchase.Controls.Add(this.ckEdtXP);
            this.grpPurchase.Controls.Add(this.ckEdtGT);
            this.grpPurchase.Controls.Add(this.ckEdtPR);
            this.grpPurchase.Controls.Add(this.ckEdtCP);
            this.grpPurchase.Controls.Add(this.ckEdtPO);
            this.grpPurchase.Controls.Add(this.ckEdtRQ);
            this.grpPurchase.Controls.Add(this.ckEdtGR);
            this.grpPurchase.Controls.Add(this.ckEdtPI);
            resources.ApplyResources(this.grpPurchase, "grpPurchase");
            this.grpPurchase.Name = "grpPurchase";
            // 
            // ckEdtXP
            // 
            resources.ApplyResources(this.ckEdtXP, "ckEdtXP");
            this.ckEdtXP.Name = "ckEdtXP";
            this.ckEdtXP.Properties.Caption = resources.GetString("ckEdtXP.Properties.Caption");
            // 
            // ckEdtGT
            // 
            resources.ApplyResources(this.ckEdtGT, "ckEdtGT");
            this.ckEdtGT.Name = "ckEdtGT";
            this.ckEdtGT.Properties.Caption = resources.GetString("ckEdtGT.Properties.Caption");
            // 
            // ckEdtPR
            // 
            resources.ApplyResources(this.ckEdtPR, "ckEdtPR");
            this.ckEdtPR.Name = "ckEdtPR";
            this.ckEdtPR.Properties.Caption = resources.GetString("ckEdtPR.Properties.Caption");
            // 
            // ckEdtCP
            // 
            resources.ApplyResources(this.ckEdtCP, "ckEdtCP");
            this.ckEdtCP.Name = "ckEdtCP";
            this.ckEdtCP.Properties.Caption = resources.GetString("ckEdtCP.Properties.Caption");
            // 
            // ckEdtPO
            // 
            resources.ApplyResources(this.ckEdtPO, "ckEdtPO");
            this.ckEdtPO.Name = "ckEdtPO";
            this.ckEdtPO.Properties.Caption = resources.GetString("ckEdtPO.Properties.Caption");
            // 
            // ckEdtRQ
            // 
            resources.ApplyResources(this.ckEdtRQ, "ckEdtRQ");
            this.ckEdtRQ.Name = "ckEdtRQ";
            this.ckEdtRQ.Properties.Caption = resources.GetString("ckEdtRQ.Properties.Caption");
            // 
            // ckEdtGR
            // 
            resources.ApplyResources(this.ckEdtGR, "ckEdtGR");
            this.ckEdtGR.Name = "ckEdtGR";
            this.ckEdtGR.Properties.Caption = resources.GetString("ckEdtGR.Properties.Caption");
            // 
            // ckEdtPI
            // 
            resources.ApplyResources(this.ckEdtPI, "ckEdtPI");
            this.ckEdtPI.Name = "ckEdtPI";
            this.ckEdtPI.Properties.Caption = resources.GetString("ckEdtPI.Properties.Caption");
            // 
            // grpSales
            // 
            this.grpSales.Controls.Add(this.ckEdtXS);
            this.grpSales.Controls.Add(this.ckEdtDN);
            this.grpSales.Controls.Add(this.ckEdtDR);
            this.grpSales.Controls.Add(this.ckEdtQT);
            this.grpSales.Controls.Add(this.ckEdtSO);
            this.grpSales.Controls.Add(this.ckEdtDO);
            this.grpSales.Controls.Add(this.ckEdtIV);
            this.grpSales.Controls.Add(this.ckEdtCS);
            this.grpSales.Controls.Add(this.ckEdtCN);
            resources.ApplyResources(this.grpSales, "grpSales");
            this.grpSales.Name = "grpSales";
            // 
            // ckEdtXS
            // 
            resources.ApplyResources(this.ckEdtXS, "ckEdtXS");
            this.ckEdtXS.Name = "ckEdtXS";
            this.ckEdtXS.Properties.Caption = resources.GetString("ckEdtXS.Properties.Caption");
            // 
            // ckEdtDN
            // 
            resources.ApplyResources(this.ckEdtDN, "ckEdtDN");
            this.ckEdtDN.Name = "ckEdtDN";
            this.ckEdtDN.Properties.Caption = resources.GetString("ckEdtDN.Properties.Caption");
            // 
            // ckEdtDR
            // 
            resources.ApplyResources(this.ckEdtDR, "ckEdtDR");
            this.ckEdtDR.Name = "ckEdtDR";
            this.ckEdtDR.Properties.Caption = resources.GetString("ckEdtDR.Properties.Caption");
            // 
            // ckEdtQT
            // 
            resources.ApplyResources(this.ckEdtQT, "ckEdtQT");
            this.ckEdtQT.Name = "ckEdtQT";
            this.ckEdtQT.Properties.Caption = resources.GetString("ckEdtQT.Properties.Caption");
            // 
            // ckEdtSO
            // 
            resources.ApplyResources(this.ckEdtSO, "ckEdtSO");
            this.ckEdtSO.Name = "ckEdtSO";
            this.ckEdtSO.Properties.Caption = resources.GetString("ckEdtSO.Properties.Caption");
            // 
            // ckEdtDO
            // 
            resources.ApplyResources(this.ckEdtDO, "ckEdtDO");
            this.ckEdtDO.Name = "ckEdtDO";
            this.ckEdtDO.Properties.Caption = resources.GetString("ckEdtDO.Properties.Caption");
            // 
            // ckEdtIV
            // 
            resources.ApplyResources(this.ckEdtIV, "ckEdtIV");
            this.ckEdtIV.Name = "ckEdtIV";
            this.ckEdtIV.Properties.Caption = resources.GetString("ckEdtIV.Properties.Caption");
            // 
            // ckEdtCS
            // 
            resources.ApplyResources(this.ckEdtCS, "ckEdtCS");
            this.ckEdtCS.Name = "ckEdtCS";
            this.ckEdtCS.Properties.Caption = resources.GetString("ckEdtCS.Properties.Caption");
            // 
            // ckEdtCN
            // 
            resources.ApplyResources(this.ckEdtCN, "ckEdtCN");
            this.ckEdtCN.Name = "ckEdtCN";
            this.ckEdtCN.Properties.Caption = resources.GetString("ckEdtCN.Properties.Caption");
            // 
            // ckEdtRecalculate
            // 
            resources.ApplyResources(this.ckEdtRecalculate, "ckEdtRecalculate");
            this.ckEdtRecalculate.Name = "ckEdtRecalculate";
            this.ckEdtRecalculate.Properties.Caption = resources.GetString("ckEdtRecalculate.Properties.Caption");
            // 
            // ckEdtReupdateAccNo
            // 
            resources.ApplyResources(this.ckEdtReupdateAccNo, "ckEdtReupdateAccNo");
            this.ckEdtReupdateAccNo.Name = "ckEdtReupdateAccNo";
            this.ckEdtReupdateAccNo.Properties.Caption = resources.GetString("ckEdtReupdateAccNo.Properties.Caption");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // edtToDate
            // 
            resources.ApplyResources(this.edtToDate, "edtToDate");
            this.edtToDate.Name = "edtToDate";
            this.edtToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtToDate.Properties.Buttons"))))});
            this.edtToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtToDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // edtFromDate
            // 
            resources.ApplyResources(this.edtFromDate, "edtFromDate");
            this.edtFromDate.Name = "edtFromDate";
            this.edtFromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtFromDate.Properties.Buttons"))))});
            this.edtFromDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtFromDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // lblAction
            // 
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
            this.lblRecordCount.Name = "lblRecordCount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // chkedtAllowByPassTaxTransSeverity
            // 
            resources.ApplyResources(this.chkedtAllowByPassTaxTransSeverity, "chkedtAllowByPassTaxTransSeverity");
            this.chkedtAllowByPassTaxTransSeverity.Name = "chkedtAllowByPassTaxTransSeverity";
            this.chkedtAllowByPassTaxTransSeverity.Properties.Caption = resources.GetString("chkedtAllowByPassTaxTransSeverity.Properties.Caption");
            // 
            // FormRepostSalesPurchaseStockTrans
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRepostSalesPurchaseStockTrans";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormRepostSalesPurchaseStockTrans_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRecalculateSubTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStock)).EndInit();
            this.grpStock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPurchase)).EndInit();
            this.grpPurchase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtXP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtGT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRQ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtGR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSales)).EndInit();
            this.grpSales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtXS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtQT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRecalculate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtReupdateAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtToDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFromDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFromDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.CheckEdit ckEdtSI;
        private DevExpress.XtraEditors.CheckEdit ckEdtSR;
        private DevExpress.XtraEditors.CheckEdit ckEdtST;
        private DevExpress.XtraEditors.CheckEdit ckEdtCN;
        private DevExpress.XtraEditors.CheckEdit ckEdtCP;
        private DevExpress.XtraEditors.CheckEdit ckEdtCS;
        private DevExpress.XtraEditors.CheckEdit ckEdtDN;
        private DevExpress.XtraEditors.CheckEdit ckEdtDO;
        private DevExpress.XtraEditors.CheckEdit ckEdtGR;
        private DevExpress.XtraEditors.CheckEdit ckEdtIV;
        private DevExpress.XtraEditors.CheckEdit ckEdtPI;
        private DevExpress.XtraEditors.CheckEdit ckEdtPO;
        private DevExpress.XtraEditors.CheckEdit ckEdtPR;
        private DevExpress.XtraEditors.CheckEdit ckEdtQT;
        private DevExpress.XtraEditors.CheckEdit ckEdtRecalculate;
        private DevExpress.XtraEditors.CheckEdit ckEdtRecalculateSubTotal;
        private DevExpress.XtraEditors.CheckEdit ckEdtReupdateAccNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtRQ;
        private DevExpress.XtraEditors.CheckEdit ckEdtSA;
        private DevExpress.XtraEditors.CheckEdit ckEdtSO;
        private DevExpress.XtraEditors.DateEdit edtFromDate;
        private DevExpress.XtraEditors.DateEdit edtToDate;
        private DevExpress.XtraEditors.GroupControl grpPurchase;
        private DevExpress.XtraEditors.GroupControl grpSales;
        private DevExpress.XtraEditors.GroupControl grpStock;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.Label lblRecordCount;
        private DevExpress.XtraEditors.CheckEdit ckEdtXP;
        private DevExpress.XtraEditors.CheckEdit ckEdtGT;
        private DevExpress.XtraEditors.CheckEdit ckEdtXS;
        private DevExpress.XtraEditors.CheckEdit ckEdtDR;
        private DevExpress.XtraEditors.CheckEdit chkedtAllowByPassTaxTransSeverity;
    }
}
