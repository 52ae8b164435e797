namespace CYDETOR.TelroNex.GL.TaxPaymentCollection
{
    partial class FormTaxPaymentCollection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTaxPaymentCollection));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucDebtorSelector = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label15 = new System.Windows.Forms.Label();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.gctrTaxPaymentCollection = new DevExpress.XtraGrid.GridControl();
            this.gvTaxPaymentCollection = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPaymentDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGainLossDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplyPurchase2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIRASTaxCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAccNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxableAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTaxableAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCollectedLocalTotal2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMSICCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTariffCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrTaxPaymentCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxPaymentCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucDebtorSelector);
            this.gbFilter.Controls.Add(this.label15);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.label1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ucDebtorSelector
            // 
            resources.ApplyResources(this.ucDebtorSelector, "ucDebtorSelector");
            this.ucDebtorSelector.Name = "ucDebtorSelector";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            this.panelBottom.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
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
            this.panelGrid.Controls.Add(this.gctrTaxPaymentCollection);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // gctrTaxPaymentCollection
            // 
            resources.ApplyResources(this.gctrTaxPaymentCollection, "gctrTaxPaymentCollection");
            this.gctrTaxPaymentCollection.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrTaxPaymentCollection.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrTaxPaymentCollection.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrTaxPaymentCollection.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrTaxPaymentCollection.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrTaxPaymentCollection.MainView = this.gvTaxPaymentCollection;
            this.gctrTaxPaymentCollection.Name = "gctrTaxPaymentCollection";
            this.gctrTaxPaymentCollection.UseEmbeddedNavigator = true;
            this.gctrTaxPaymentCollection.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTaxPaymentCollection});
            // 
            // gvTaxPaymentCollection
            // 
            this.gvTaxPaymentCollection.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPaymentDocType2,
            this.colPaymentDocDate2,
            this.colPaymentDocNo2,
            this.colGainLossDate2,
            this.colKnockOffAmt,
            this.colSourceType2,
            this.colDocDate2,
            this.colTaxDate2,
            this.colDocNo2,
            this.colNetTotal,
            this.colTaxableName2,
            this.colSupplyPurchase2,
            this.colTaxType2,
            this.colIRASTaxCode2,
            this.colTaxableAccNo2,
            this.colLocalTaxableAmt2,
            this.colLocalTax2,
            this.colLocalTotal2,
            this.colCollectedLocalTaxableAmt2,
            this.colCollectedLocalTax2,
            this.colCollectedLocalTotal2,
            this.colTaxPermitNo2,
            this.colProjNo2,
            this.colDeptNo2,
            this.colCurrencyCode2,
            this.colCurrencyRate2,
            this.colMSICCode2,
            this.colTariffCode2});
            this.gvTaxPaymentCollection.GridControl = this.gctrTaxPaymentCollection;
            this.gvTaxPaymentCollection.Name = "gvTaxPaymentCollection";
            this.gvTaxPaymentCollection.OptionsBehavior.AutoExpandAllGroups = true;
            this.gvTaxPaymentCollection.OptionsBehavior.Editable = false;
            this.gvTaxPaymentCollection.OptionsView.ShowFooter = true;
            this.gvTaxPaymentCollection.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSourceType2, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocNo2, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGainLossDate2, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvTaxPaymentCollection.DoubleClick += new System.EventHandler(this.gvTaxPaymentCollection_DoubleClick);
            // 
            // colPaymentDocType2
            // 
            resources.ApplyResources(this.colPaymentDocType2, "colPaymentDocType2");
            this.colPaymentDocType2.FieldName = "PaymentDocType";
            this.colPaymentDocType2.Name = "colPaymentDocType2";
            // 
            // colPaymentDocDate2
            // 
            resources.ApplyResources(this.colPaymentDocDate2, "colPaymentDocDate2");
            this.colPaymentDocDate2.FieldName = "PaymentDocDate";
            this.colPaymentDocDate2.Name = "colPaymentDocDate2";
            // 
            // colPaymentDocNo2
            // 
            resources.ApplyResources(this.colPaymentDocNo2, "colPaymentDocNo2");
            this.colPaymentDocNo2.FieldName = "PaymentDocNo";
            this.colPaymentDocNo2.Name = "colPaymentDocNo2";
            // 
            // colGainLossDate2
            // 
            resources.ApplyResources(this.colGainLossDate2, "colGainLossDate2");
            this.colGainLossDate2.FieldName = "GainLossDate";
            this.colGainLossDate2.Name = "colGainLossDate2";
            // 
            // colKnockOffAmt
            // 
            resources.ApplyResources(this.colKnockOffAmt, "colKnockOffAmt");
            this.colKnockOffAmt.FieldName = "KnockOffAmt";
            this.colKnockOffAmt.Name = "colKnockOffAmt";
            // 
            // colSourceType2
            // 
            resources.ApplyResources(this.colSourceType2, "colSourceType2");
            this.colSourceType2.FieldName = "SourceType";
            this.colSourceType2.Name = "colSourceType2";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate";
            this.colDocDate2.Name = "colDocDate2";
            // 
            // colTaxDate2
            // 
            resources.ApplyResources(this.colTaxDate2, "colTaxDate2");
            this.colTaxDate2.FieldName = "TaxDate";
            this.colTaxDate2.Name = "colTaxDate2";
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            // 
            // colTaxableName2
            // 
            resources.ApplyResources(this.colTaxableName2, "colTaxableName2");
            this.colTaxableName2.FieldName = "TaxableName";
            this.colTaxableName2.Name = "colTaxableName2";
            // 
            // colSupplyPurchase2
            // 
            resources.ApplyResources(this.colSupplyPurchase2, "colSupplyPurchase2");
            this.colSupplyPurchase2.FieldName = "SupplyPurchase";
            this.colSupplyPurchase2.Name = "colSupplyPurchase2";
            // 
            // colTaxType2
            // 
            resources.ApplyResources(this.colTaxType2, "colTaxType2");
            this.colTaxType2.FieldName = "TaxType";
            this.colTaxType2.Name = "colTaxType2";
            // 
            // colIRASTaxCode2
            // 
            resources.ApplyResources(this.colIRASTaxCode2, "colIRASTaxCode2");
            this.colIRASTaxCode2.FieldName = "IRASTaxCode";
            this.colIRASTaxCode2.Name = "colIRASTaxCode2";
            // 
            // colTaxableAccNo2
            // 
            resources.ApplyResources(this.colTaxableAccNo2, "colTaxableAccNo2");
            this.colTaxableAccNo2.FieldName = "TaxableAccNo";
            this.colTaxableAccNo2.Name = "colTaxableAccNo2";
            // 
            // colLocalTaxableAmt2
            // 
            resources.ApplyResources(this.colLocalTaxableAmt2, "colLocalTaxableAmt2");
            this.colLocalTaxableAmt2.FieldName = "LocalTaxableAmt";
            this.colLocalTaxableAmt2.Name = "colLocalTaxableAmt2";
            // 
            // colLocalTax2
            // 
            resources.ApplyResources(this.colLocalTax2, "colLocalTax2");
            this.colLocalTax2.FieldName = "LocalTax";
            this.colLocalTax2.Name = "colLocalTax2";
            // 
            // colLocalTotal2
            // 
            resources.ApplyResources(this.colLocalTotal2, "colLocalTotal2");
            this.colLocalTotal2.FieldName = "LocalTotal";
            this.colLocalTotal2.Name = "colLocalTotal2";
            // 
            // colCollectedLocalTaxableAmt2
            // 
            resources.ApplyResources(this.colCollectedLocalTaxableAmt2, "colCollectedLocalTaxableAmt2");
            this.colCollectedLocalTaxableAmt2.FieldName = "CollectedLocalTaxableAmt";
            this.colCollectedLocalTaxableAmt2.Name = "colCollectedLocalTaxableAmt2";
            this.colCollectedLocalTaxableAmt2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTaxableAmt2.Summary"))))});
            // 
            // colCollectedLocalTax2
            // 
            resources.ApplyResources(this.colCollectedLocalTax2, "colCollectedLocalTax2");
            this.colCollectedLocalTax2.FieldName = "CollectedLocalTax";
            this.colCollectedLocalTax2.Name = "colCollectedLocalTax2";
            this.colCollectedLocalTax2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTax2.Summary"))))});
            // 
            // colCollectedLocalTotal2
            // 
            resources.ApplyResources(this.colCollectedLocalTotal2, "colCollectedLocalTotal2");
            this.colCollectedLocalTotal2.FieldName = "CollectedLocalTotal";
            this.colCollectedLocalTotal2.Name = "colCollectedLocalTotal2";
            this.colCollectedLocalTotal2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCollectedLocalTotal2.Summary"))))});
            // 
            // colTaxPermitNo2
            // 
            resources.ApplyResources(this.colTaxPermitNo2, "colTaxPermitNo2");
            this.colTaxPermitNo2.FieldName = "TaxPermitNo";
            this.colTaxPermitNo2.Name = "colTaxPermitNo2";
            // 
            // colProjNo2
            // 
            resources.ApplyResources(this.colProjNo2, "colProjNo2");
            this.colProjNo2.FieldName = "ProjNo";
            this.colProjNo2.Name = "colProjNo2";
            // 
            // colDeptNo2
            // 
            resources.ApplyResources(this.colDeptNo2, "colDeptNo2");
            this.colDeptNo2.FieldName = "DeptNo";
            this.colDeptNo2.Name = "colDeptNo2";
            // 
            // colCurrencyCode2
            // 
            resources.ApplyResources(this.colCurrencyCode2, "colCurrencyCode2");
            this.colCurrencyCode2.FieldName = "CurrencyCode";
            this.colCurrencyCode2.Name = "colCurrencyCode2";
            // 
            // colCurrencyRate2
            // 
            resources.ApplyResources(this.colCurrencyRate2, "colCurrencyRate2");
            this.colCurrencyRate2.FieldName = "CurrencyRate";
            this.colCurrencyRate2.Name = "colCurrencyRate2";
            // 
            // colMSICCode2
            // 
            resources.ApplyResources(this.colMSICCode2, "colMSICCode2");
            this.colMSICCode2.FieldName = "MSICCode";
            this.colMSICCode2.Name = "colMSICCode2";
            // 
            // colTariffCode2
            // 
            resources.ApplyResources(this.colTariffCode2, "colTariffCode2");
            this.colTariffCode2.FieldName = "TariffCode";
            this.colTariffCode2.Name = "colTariffCode2";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "How_does_gst_work.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormTaxPaymentCollection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormTaxPaymentCollection";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormTaxPaymentCollection_FormClosed);
            this.Load += new System.EventHandler(this.FormTaxPaymentCollection_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTaxPaymentCollection_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrTaxPaymentCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxPaymentCollection)).EndInit();
            this.ResumeLayout(false);
        }

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraGrid.GridControl gctrTaxPaymentCollection;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTaxPaymentCollection;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colGainLossDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceType2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableName2;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplyPurchase2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType2;
        private DevExpress.XtraGrid.Columns.GridColumn colIRASTaxCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAccNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxableAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTaxableAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTax2;
        private DevExpress.XtraGrid.Columns.GridColumn colCollectedLocalTotal2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate2;
        private DevExpress.XtraGrid.Columns.GridColumn colMSICCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colTariffCode2;
        private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector;
        private System.Windows.Forms.Label label15;
    }
}
