#pragma warning disable 1591

namespace CYDETOR.TelroNex.GL.TaxTransactionAuditTrail
{
    partial class FormTaxTransactionAuditTrail
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTaxTransactionAuditTrail));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtEmptyTaxCode = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.taxDateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.taxDateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.cbCancelledStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.ucAllAccountSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllAccountSelector();
            this.ckEdtAPCN = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAPDN = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAPInvoice = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtARCN = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtARDN = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtARInvoice = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtJournalEntry = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCashReceipt = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCashPayment = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPurchaseTax = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtSupplyTax = new DevExpress.XtraEditors.CheckEdit();
            this.ucTaxTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCTaxTypeSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvTaxTransactionAudit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDealWith = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGLTrxID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInputTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutputTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIRASTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplyPurchase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBRNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxExportCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.colTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEmptyTaxCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxDateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxDateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxDateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxDateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAPCN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAPDN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAPInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtARCN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtARDN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtARInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtJournalEntry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCashReceipt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCashPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPurchaseTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSupplyTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxTransactionAudit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReport
            // 
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Name = "gbReport";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ckEdtEmptyTaxCode);
            this.gbFilter.Controls.Add(this.ckEdtDocDate);
            this.gbFilter.Controls.Add(this.taxDateEditTo);
            this.gbFilter.Controls.Add(this.label5);
            this.gbFilter.Controls.Add(this.taxDateEditFrom);
            this.gbFilter.Controls.Add(this.label6);
            this.gbFilter.Controls.Add(this.lblCancelled);
            this.gbFilter.Controls.Add(this.cbCancelledStatus);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucAllAccountSelector1);
            this.gbFilter.Controls.Add(this.ckEdtAPCN);
            this.gbFilter.Controls.Add(this.ckEdtAPDN);
            this.gbFilter.Controls.Add(this.ckEdtAPInvoice);
            this.gbFilter.Controls.Add(this.ckEdtARCN);
            this.gbFilter.Controls.Add(this.ckEdtARDN);
            this.gbFilter.Controls.Add(this.ckEdtARInvoice);
            this.gbFilter.Controls.Add(this.ckEdtJournalEntry);
            this.gbFilter.Controls.Add(this.ckEdtCashReceipt);
            this.gbFilter.Controls.Add(this.ckEdtCashPayment);
            this.gbFilter.Controls.Add(this.ckEdtPurchaseTax);
            this.gbFilter.Controls.Add(this.ckEdtSupplyTax);
            this.gbFilter.Controls.Add(this.ucTaxTypeSelector1);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ckEdtEmptyTaxCode
            // 
            resources.ApplyResources(this.ckEdtEmptyTaxCode, "ckEdtEmptyTaxCode");
            this.ckEdtEmptyTaxCode.Name = "ckEdtEmptyTaxCode";
            this.ckEdtEmptyTaxCode.Properties.Caption = resources.GetString("ckEdtEmptyTaxCode.Properties.Caption");
            // 
            // ckEdtDocDate
            // 
            resources.ApplyResources(this.ckEdtDocDate, "ckEdtDocDate");
            this.ckEdtDocDate.Name = "ckEdtDocDate";
            this.ckEdtDocDate.Properties.Caption = resources.GetString("ckEdtDocDate.Properties.Caption");
            // 
            // taxDateEditTo
            // 
            resources.ApplyResources(this.taxDateEditTo, "taxDateEditTo");
            this.taxDateEditTo.Name = "taxDateEditTo";
            this.taxDateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("taxDateEditTo.Properties.Buttons"))))});
            this.taxDateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("taxDateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // taxDateEditFrom
            // 
            resources.ApplyResources(this.taxDateEditFrom, "taxDateEditFrom");
            this.taxDateEditFrom.Name = "taxDateEditFrom";
            this.taxDateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("taxDateEditFrom.Properties.Buttons"))))});
            this.taxDateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("taxDateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.BackColor = System.Drawing.Color.Transparent;
            this.lblCancelled.Name = "lblCancelled";
            // 
            // cbCancelledStatus
            // 
            resources.ApplyResources(this.cbCancelledStatus, "cbCancelledStatus");
            this.cbCancelledStatus.Name = "cbCancelledStatus";
            this.cbCancelledStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledStatus.Properties.Buttons"))))});
            this.cbCancelledStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // ucAllAccountSelector1
            // 
            resources.ApplyResources(this.ucAllAccountSelector1, "ucAllAccountSelector1");
            this.ucAllAccountSelector1.Name = "ucAllAccountSelector1";
            // 
            // ckEdtAPCN
            // 
            resources.ApplyResources(this.ckEdtAPCN, "ckEdtAPCN");
            this.ckEdtAPCN.Name = "ckEdtAPCN";
            this.ckEdtAPCN.Properties.Caption = resources.GetString("ckEdtAPCN.Properties.Caption");
            // 
            // ckEdtAPDN
            // 
            resources.ApplyResources(this.ckEdtAPDN, "ckEdtAPDN");
            this.ckEdtAPDN.Name = "ckEdtAPDN";
            this.ckEdtAPDN.Properties.Caption = resources.GetString("ckEdtAPDN.Properties.Caption");
            // 
            // ckEdtAPInvoice
            // 
            resources.ApplyResources(this.ckEdtAPInvoice, "ckEdtAPInvoice");
            this.ckEdtAPInvoice.Name = "ckEdtAPInvoice";
            this.ckEdtAPInvoice.Properties.Caption = resources.GetString("ckEdtAPInvoice.Properties.Caption");
            // 
            // ckEdtARCN
            // 
            resources.ApplyResources(this.ckEdtARCN, "ckEdtARCN");
            this.ckEdtARCN.Name = "ckEdtARCN";
            this.ckEdtARCN.Properties.Caption = resources.GetString("ckEdtARCN.Properties.Caption");
            // 
            // ckEdtARDN
            // 
            resources.ApplyResources(this.ckEdtARDN, "ckEdtARDN");
            this.ckEdtARDN.Name = "ckEdtARDN";
            this.ckEdtARDN.Properties.Caption = resources.GetString("ckEdtARDN.Properties.Caption");
            // 
            // ckEdtARInvoice
            // 
            resources.ApplyResources(this.ckEdtARInvoice, "ckEdtARInvoice");
            this.ckEdtARInvoice.Name = "ckEdtARInvoice";
            this.ckEdtARInvoice.Properties.Caption = resources.GetString("ckEdtARInvoice.Properties.Caption");
            // 
            // ckEdtJournalEntry
            // 
            resources.ApplyResources(this.ckEdtJournalEntry, "ckEdtJournalEntry");
            this.ckEdtJournalEntry.Name = "ckEdtJournalEntry";
            this.ckEdtJournalEntry.Properties.Caption = resources.GetString("ckEdtJournalEntry.Properties.Caption");
            // 
            // ckEdtCashReceipt
            // 
            resources.ApplyResources(this.ckEdtCashReceipt, "ckEdtCashReceipt");
            this.ckEdtCashReceipt.Name = "ckEdtCashReceipt";
            this.ckEdtCashReceipt.Properties.Caption = resources.GetString("ckEdtCashReceipt.Properties.Caption");
            // 
            // ckEdtCashPayment
            // 
            resources.ApplyResources(this.ckEdtCashPayment, "ckEdtCashPayment");
            this.ckEdtCashPayment.Name = "ckEdtCashPayment";
            this.ckEdtCashPayment.Properties.Caption = resources.GetString("ckEdtCashPayment.Properties.Caption");
            // 
            // ckEdtPurchaseTax
            // 
            resources.ApplyResources(this.ckEdtPurchaseTax, "ckEdtPurchaseTax");
            this.ckEdtPurchaseTax.Name = "ckEdtPurchaseTax";
            this.ckEdtPurchaseTax.Properties.Caption = resources.GetString("ckEdtPurchaseTax.Properties.Caption");
            // 
            // ckEdtSupplyTax
            // 
            resources.ApplyResources(this.ckEdtSupplyTax, "ckEdtSupplyTax");
            this.ckEdtSupplyTax.Name = "ckEdtSupplyTax";
            this.ckEdtSupplyTax.Properties.Caption = resources.GetString("ckEdtSupplyTax.Properties.Caption");
            // 
            // ucTaxTypeSelector1
            // 
            resources.ApplyResources(this.ucTaxTypeSelector1, "ucTaxTypeSelector1");
            this.ucTaxTypeSelector1.Name = "ucTaxTypeSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.printButton);
            this.panelBottom.Controls.Add(this.previewButton);
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            this.panelBottom.Controls.Add(this.sbtnToggleOptions);
            this.panelBottom.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.MainView = this.gvTaxTransactionAudit;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTaxTransactionAudit});
            // 
            // gvTaxTransactionAudit
            // 
            this.gvTaxTransactionAudit.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType,
            this.colDocNo,
            this.colDealWith,
            this.colDocDate,
            this.colTaxDate,
            this.colGLTrxID,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colAccNo,
            this.colAccDescription,
            this.colInputTaxType,
            this.colOutputTaxType,
            this.colDescription,
            this.colAmount,
            this.colProjNo,
            this.colDeptNo,
            this.colIRASTaxCode,
            this.colTaxType,
            this.colTaxTypeDescription,
            this.colTaxRate,
            this.colSupplyPurchase,
            this.colInclusiveTax,
            this.colTaxableAmt,
            this.colLocalTaxableAmt,
            this.colTax,
            this.colLocalTax,
            this.colTaxAdjustment,
            this.colLocalTaxAdjustment,
            this.colLocalTotal,
            this.colTaxBName,
            this.colTaxBRNo,
            this.colTaxRegisterNo,
            this.colTaxPermitNo,
            this.colTaxExportCountry,
            this.colTaxRefNo});
            this.gvTaxTransactionAudit.GridControl = this.gctrReport;
            this.gvTaxTransactionAudit.Name = "gvTaxTransactionAudit";
            this.gvTaxTransactionAudit.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvTaxTransactionAudit.OptionsBehavior.Editable = false;
            this.gvTaxTransactionAudit.OptionsDetail.AllowZoomDetail = false;
            this.gvTaxTransactionAudit.OptionsPrint.ExpandAllDetails = true;
            this.gvTaxTransactionAudit.OptionsPrint.PrintDetails = true;
            this.gvTaxTransactionAudit.OptionsView.ShowFooter = true;
            this.gvTaxTransactionAudit.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colIRASTaxCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvTaxTransactionAudit.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gvTaxTransactionListing_CustomSummaryCalculate);
            this.gvTaxTransactionAudit.DoubleClick += new System.EventHandler(this.gvTaxTransactionAudit_DoubleClick);
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDealWith
            // 
            resources.ApplyResources(this.colDealWith, "colDealWith");
            this.colDealWith.FieldName = "DealWith";
            this.colDealWith.Name = "colDealWith";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colTaxDate
            // 
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            // 
            // colGLTrxID
            // 
            resources.ApplyResources(this.colGLTrxID, "colGLTrxID");
            this.colGLTrxID.FieldName = "GLTrxID";
            this.colGLTrxID.Name = "colGLTrxID";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "ToTaxCurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            // 
            // colAccNo
            // 
            this.colAccNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colAccNo.AppearanceCell.BackColor")));
            this.colAccNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colAccDescription
            // 
            this.colAccDescription.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colAccDescription.AppearanceCell.BackColor")));
            this.colAccDescription.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colAccDescription, "colAccDescription");
            this.colAccDescription.FieldName = "AccDescription";
            this.colAccDescription.Name = "colAccDescription";
            // 
            // colInputTaxType
            // 
            this.colInputTaxType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colInputTaxType.AppearanceCell.BackColor")));
            this.colInputTaxType.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colInputTaxType, "colInputTaxType");
            this.colInputTaxType.FieldName = "InputTaxType";
            this.colInputTaxType.Name = "colInputTaxType";
            // 
            // colOutputTaxType
            // 
            this.colOutputTaxType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colOutputTaxType.AppearanceCell.BackColor")));
            this.colOutputTaxType.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colOutputTaxType, "colOutputTaxType");
            this.colOutputTaxType.FieldName = "OutputTaxType";
            this.colOutputTaxType.Name = "colOutputTaxType";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colAmount
            // 
            resources.ApplyResources(this.colAmount, "colAmount");
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // colIRASTaxCode
            // 
            this.colIRASTaxCode.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIRASTaxCode.AppearanceCell.BackColor")));
            this.colIRASTaxCode.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIRASTaxCode, "colIRASTaxCode");
            this.colIRASTaxCode.FieldName = "IRASTaxCode";
            this.colIRASTaxCode.Name = "colIRASTaxCode";
            // 
            // colTaxType
            // 
            this.colTaxType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxType.AppearanceCell.BackColor")));
            this.colTaxType.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // colTaxTypeDescription
            // 
            this.colTaxTypeDescription.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxTypeDescription.AppearanceCell.BackColor")));
            this.colTaxTypeDescription.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxTypeDescription, "colTaxTypeDescription");
            this.colTaxTypeDescription.FieldName = "TaxTypeDescription";
            this.colTaxTypeDescription.Name = "colTaxTypeDescription";
            // 
            // colTaxRate
            // 
            this.colTaxRate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxRate.AppearanceCell.BackColor")));
            this.colTaxRate.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxRate, "colTaxRate");
            this.colTaxRate.FieldName = "TaxRate";
            this.colTaxRate.Name = "colTaxRate";
            // 
            // colSupplyPurchase
            // 
            this.colSupplyPurchase.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colSupplyPurchase.AppearanceCell.BackColor")));
            this.colSupplyPurchase.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colSupplyPurchase, "colSupplyPurchase");
            this.colSupplyPurchase.FieldName = "SupplyPurchase";
            this.colSupplyPurchase.Name = "colSupplyPurchase";
            // 
            // colInclusiveTax
            // 
            this.colInclusiveTax.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colInclusiveTax.AppearanceCell.BackColor")));
            this.colInclusiveTax.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colInclusiveTax, "colInclusiveTax");
            this.colInclusiveTax.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colInclusiveTax.FieldName = "InclusiveTax";
            this.colInclusiveTax.Name = "colInclusiveTax";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colTaxableAmt
            // 
            this.colTaxableAmt.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxableAmt.AppearanceCell.BackColor")));
            this.colTaxableAmt.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxableAmt, "colTaxableAmt");
            this.colTaxableAmt.FieldName = "TaxableAmt";
            this.colTaxableAmt.Name = "colTaxableAmt";
            // 
            // colLocalTaxableAmt
            // 
            this.colLocalTaxableAmt.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colLocalTaxableAmt.AppearanceCell.BackColor")));
            this.colLocalTaxableAmt.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colLocalTaxableAmt, "colLocalTaxableAmt");
            this.colLocalTaxableAmt.FieldName = "LocalTaxableAmt";
            this.colLocalTaxableAmt.Name = "colLocalTaxableAmt";
            this.colLocalTaxableAmt.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colTax
            // 
            this.colTax.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTax.AppearanceCell.BackColor")));
            this.colTax.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            // 
            // colLocalTax
            // 
            this.colLocalTax.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colLocalTax.AppearanceCell.BackColor")));
            this.colLocalTax.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            // 
            // colTaxAdjustment
            // 
            this.colTaxAdjustment.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxAdjustment.AppearanceCell.BackColor")));
            this.colTaxAdjustment.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxAdjustment, "colTaxAdjustment");
            this.colTaxAdjustment.FieldName = "TaxAdjustment";
            this.colTaxAdjustment.Name = "colTaxAdjustment";
            // 
            // colLocalTaxAdjustment
            // 
            this.colLocalTaxAdjustment.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colLocalTaxAdjustment.AppearanceCell.BackColor")));
            this.colLocalTaxAdjustment.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colLocalTaxAdjustment, "colLocalTaxAdjustment");
            this.colLocalTaxAdjustment.FieldName = "LocalTaxAdjustment";
            this.colLocalTaxAdjustment.Name = "colLocalTaxAdjustment";
            // 
            // colLocalTotal
            // 
            this.colLocalTotal.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colLocalTotal.AppearanceCell.BackColor")));
            this.colLocalTotal.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colLocalTotal, "colLocalTotal");
            this.colLocalTotal.FieldName = "LocalTotal";
            this.colLocalTotal.Name = "colLocalTotal";
            this.colLocalTotal.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colTaxBName
            // 
            this.colTaxBName.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxBName.AppearanceCell.BackColor")));
            this.colTaxBName.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxBName, "colTaxBName");
            this.colTaxBName.FieldName = "TaxBName";
            this.colTaxBName.Name = "colTaxBName";
            // 
            // colTaxBRNo
            // 
            this.colTaxBRNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxBRNo.AppearanceCell.BackColor")));
            this.colTaxBRNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxBRNo, "colTaxBRNo");
            this.colTaxBRNo.FieldName = "TaxBRNo";
            this.colTaxBRNo.Name = "colTaxBRNo";
            // 
            // colTaxPermitNo
            // 
            this.colTaxPermitNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxPermitNo.AppearanceCell.BackColor")));
            this.colTaxPermitNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
            this.colTaxPermitNo.FieldName = "TaxPermitNo";
            this.colTaxPermitNo.Name = "colTaxPermitNo";
            this.colTaxPermitNo.OptionsColumn.AllowEdit = false;
            // 
            // colTaxExportCountry
            // 
            this.colTaxExportCountry.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxExportCountry.AppearanceCell.BackColor")));
            this.colTaxExportCountry.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxExportCountry, "colTaxExportCountry");
            this.colTaxExportCountry.FieldName = "TaxExportCountry";
            this.colTaxExportCountry.Name = "colTaxExportCountry";
            // 
            // colTaxRefNo
            // 
            this.colTaxRefNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxRefNo.AppearanceCell.BackColor")));
            this.colTaxRefNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxRefNo, "colTaxRefNo");
            this.colTaxRefNo.FieldName = "TaxRefNo";
            this.colTaxRefNo.Name = "colTaxRefNo";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barReportOptions});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 2;
            this.barReportOptions.Name = "barReportOptions";
            this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "How_does_gst_work.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // colTaxRegisterNo
            // 
            this.colTaxRegisterNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumn1.AppearanceCell.BackColor")));
            this.colTaxRegisterNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxRegisterNo, "colTaxRegisterNo");
            this.colTaxRegisterNo.FieldName = "TaxRegisterNo";
            this.colTaxRegisterNo.Name = "colTaxRegisterNo";
            // 
            // FormTaxTransactionAuditTrail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormTaxTransactionAuditTrail";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormTaxTransactionListing_FormClosed);
            this.Load += new System.EventHandler(this.FormTaxTransactionAuditTrail_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTaxTransactionListing_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEmptyTaxCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxDateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxDateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxDateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taxDateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAPCN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAPDN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAPInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtARCN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtARDN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtARInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtJournalEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCashReceipt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCashPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPurchaseTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSupplyTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxTransactionAudit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.FilterUI.UCTaxTypeSelector ucTaxTypeSelector1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;        
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplyPurchase;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colIRASTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxTypeDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTaxTransactionAudit;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colInputTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colOutputTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBRNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBName;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxExportCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRefNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtAPCN;
        private DevExpress.XtraEditors.CheckEdit ckEdtAPDN;
        private DevExpress.XtraEditors.CheckEdit ckEdtAPInvoice;
        private DevExpress.XtraEditors.CheckEdit ckEdtARCN;
        private DevExpress.XtraEditors.CheckEdit ckEdtARDN;
        private DevExpress.XtraEditors.CheckEdit ckEdtARInvoice;
        private DevExpress.XtraEditors.CheckEdit ckEdtJournalEntry;
        private DevExpress.XtraEditors.CheckEdit ckEdtCashReceipt;
        private DevExpress.XtraEditors.CheckEdit ckEdtCashPayment;
        private DevExpress.XtraEditors.CheckEdit ckEdtPurchaseTax;
        private DevExpress.XtraEditors.CheckEdit ckEdtSupplyTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
        private System.Windows.Forms.Label label4;
        private CYDETOR.TelroNex.FilterUI.UCAllAccountSelector ucAllAccountSelector1;
        private DevExpress.XtraGrid.Columns.GridColumn colGLTrxID;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.Label lblCancelled;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledStatus;
        private DevExpress.XtraEditors.CheckEdit ckEdtDocDate;
        private DevExpress.XtraEditors.DateEdit taxDateEditTo;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.DateEdit taxDateEditFrom;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraGrid.Columns.GridColumn colDealWith;
        private DevExpress.XtraEditors.CheckEdit ckEdtEmptyTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRegisterNo;
    }
}

#pragma warning restore 1591
