namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument
{
	partial class FormAdvOptions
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
      this.panelBottom = new DevExpress.XtraEditors.PanelControl();
      this.groupBoxDocumentOptions = new DevExpress.XtraEditors.GroupControl();
      this.chkedtIncludeOS = new DevExpress.XtraEditors.CheckEdit();
      this.chkIncludeCN = new DevExpress.XtraEditors.CheckEdit();
      this.chkIncludeIV = new DevExpress.XtraEditors.CheckEdit();
      this.chkIncludeDN = new DevExpress.XtraEditors.CheckEdit();
      this.chkIncludeCS = new DevExpress.XtraEditors.CheckEdit();
      this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
      this.ckEdtCalculateBalanceBFForThisFiscalYearOnly = new DevExpress.XtraEditors.CheckEdit();
      this.panCurrency = new DevExpress.XtraEditors.PanelControl();
      this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
      this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
      this.ucLocationSelector2 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
      this.lblSalesLocation = new System.Windows.Forms.Label();
      this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
      this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
      this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.panStock = new DevExpress.XtraEditors.PanelControl();
      this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
      this.label4 = new System.Windows.Forms.Label();
      this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
      this.label5 = new System.Windows.Forms.Label();
      this.panLocation = new DevExpress.XtraEditors.PanelControl();
      this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
      this.lblLocation = new System.Windows.Forms.Label();
      this.panCurrencyCode = new DevExpress.XtraEditors.PanelControl();
      this.lblCurrency = new System.Windows.Forms.Label();
      this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
      this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
      this.panelBottom.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupBoxDocumentOptions)).BeginInit();
      this.groupBoxDocumentOptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeOS.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeCN.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeIV.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeDN.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeCS.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
      this.groupBoxOtherOptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateBalanceBFForThisFiscalYearOnly.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).BeginInit();
      this.panCurrency.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
      this.groupBoxFilterOptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panStock)).BeginInit();
      this.panStock.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panLocation)).BeginInit();
      this.panLocation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).BeginInit();
      this.panCurrencyCode.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelBottom
      // 
      this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelBottom.Controls.Add(this.groupBoxDocumentOptions);
      this.panelBottom.Controls.Add(this.groupBoxOtherOptions);
      this.panelBottom.Controls.Add(this.groupBoxFilterOptions);
      this.panelBottom.Controls.Add(this.panelControl1);
      resources.ApplyResources(this.panelBottom, "panelBottom");
      this.panelBottom.Name = "panelBottom";
      // 
      // groupBoxDocumentOptions
      // 
      this.groupBoxDocumentOptions.Controls.Add(this.chkedtIncludeOS);
      this.groupBoxDocumentOptions.Controls.Add(this.chkIncludeCN);
      this.groupBoxDocumentOptions.Controls.Add(this.chkIncludeIV);
      this.groupBoxDocumentOptions.Controls.Add(this.chkIncludeDN);
      this.groupBoxDocumentOptions.Controls.Add(this.chkIncludeCS);
      resources.ApplyResources(this.groupBoxDocumentOptions, "groupBoxDocumentOptions");
      this.groupBoxDocumentOptions.Name = "groupBoxDocumentOptions";
      // 
      // chkedtIncludeOS
      // 
      resources.ApplyResources(this.chkedtIncludeOS, "chkedtIncludeOS");
      this.chkedtIncludeOS.Name = "chkedtIncludeOS";
      this.chkedtIncludeOS.Properties.Caption = resources.GetString("chkedtIncludeOS.Properties.Caption");
      // 
      // chkIncludeCN
      // 
      resources.ApplyResources(this.chkIncludeCN, "chkIncludeCN");
      this.chkIncludeCN.Name = "chkIncludeCN";
      this.chkIncludeCN.Properties.Caption = resources.GetString("chkIncludeCN.Properties.Caption");
      // 
      // chkIncludeIV
      // 
      resources.ApplyResources(this.chkIncludeIV, "chkIncludeIV");
      this.chkIncludeIV.Name = "chkIncludeIV";
      this.chkIncludeIV.Properties.Caption = resources.GetString("chkIncludeIV.Properties.Caption");
      // 
      // chkIncludeDN
      // 
      resources.ApplyResources(this.chkIncludeDN, "chkIncludeDN");
      this.chkIncludeDN.Name = "chkIncludeDN";
      this.chkIncludeDN.Properties.Caption = resources.GetString("chkIncludeDN.Properties.Caption");
      // 
      // chkIncludeCS
      // 
      resources.ApplyResources(this.chkIncludeCS, "chkIncludeCS");
      this.chkIncludeCS.Name = "chkIncludeCS";
      this.chkIncludeCS.Properties.Caption = resources.GetString("chkIncludeCS.Properties.Caption");
      // 
      // groupBoxOtherOptions
      // 
      this.groupBoxOtherOptions.Controls.Add(this.ckEdtCalculateBalanceBFForThisFiscalYearOnly);
      this.groupBoxOtherOptions.Controls.Add(this.panCurrency);
      resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
      this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
      // 
      // ckEdtCalculateBalanceBFForThisFiscalYearOnly
      // 
      resources.ApplyResources(this.ckEdtCalculateBalanceBFForThisFiscalYearOnly, "ckEdtCalculateBalanceBFForThisFiscalYearOnly");
      this.ckEdtCalculateBalanceBFForThisFiscalYearOnly.Name = "ckEdtCalculateBalanceBFForThisFiscalYearOnly";
      this.ckEdtCalculateBalanceBFForThisFiscalYearOnly.Properties.Caption = resources.GetString("ckEdtCalculateBalanceBFForThisFiscalYearOnly.Properties.Caption");
      // 
      // panCurrency
      // 
      this.panCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panCurrency.Controls.Add(this.chkedtShowLocalCurrency);
      resources.ApplyResources(this.panCurrency, "panCurrency");
      this.panCurrency.Name = "panCurrency";
      // 
      // chkedtShowLocalCurrency
      // 
      resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
      this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
      this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
      // 
      // groupBoxFilterOptions
      // 
      this.groupBoxFilterOptions.Controls.Add(this.ucLocationSelector2);
      this.groupBoxFilterOptions.Controls.Add(this.lblSalesLocation);
      this.groupBoxFilterOptions.Controls.Add(this.ucDebtorTypeSelector1);
      this.groupBoxFilterOptions.Controls.Add(this.ucAreaSelector1);
      this.groupBoxFilterOptions.Controls.Add(this.ucSalesAgentSelector1);
      this.groupBoxFilterOptions.Controls.Add(this.label1);
      this.groupBoxFilterOptions.Controls.Add(this.label2);
      this.groupBoxFilterOptions.Controls.Add(this.label3);
      this.groupBoxFilterOptions.Controls.Add(this.panStock);
      this.groupBoxFilterOptions.Controls.Add(this.panCurrencyCode);
      resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
      this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
      // 
      // ucLocationSelector2
      // 
      resources.ApplyResources(this.ucLocationSelector2, "ucLocationSelector2");
      this.ucLocationSelector2.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.ItemLocation;
      this.ucLocationSelector2.Name = "ucLocationSelector2";
      // 
      // lblSalesLocation
      // 
      resources.ApplyResources(this.lblSalesLocation, "lblSalesLocation");
      this.lblSalesLocation.Name = "lblSalesLocation";
      // 
      // ucDebtorTypeSelector1
      // 
      resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
      this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
      // 
      // ucAreaSelector1
      // 
      resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
      this.ucAreaSelector1.Name = "ucAreaSelector1";
      // 
      // ucSalesAgentSelector1
      // 
      resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
      this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // panStock
      // 
      this.panStock.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panStock.Controls.Add(this.ucItemGroupSelector1);
      this.panStock.Controls.Add(this.label4);
      this.panStock.Controls.Add(this.ucItemTypeSelector1);
      this.panStock.Controls.Add(this.label5);
      this.panStock.Controls.Add(this.panLocation);
      resources.ApplyResources(this.panStock, "panStock");
      this.panStock.Name = "panStock";
      // 
      // ucItemGroupSelector1
      // 
      resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
      this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // ucItemTypeSelector1
      // 
      resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
      this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // panLocation
      // 
      this.panLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panLocation.Controls.Add(this.ucLocationSelector1);
      this.panLocation.Controls.Add(this.lblLocation);
      resources.ApplyResources(this.panLocation, "panLocation");
      this.panLocation.Name = "panLocation";
      // 
      // ucLocationSelector1
      // 
      resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
      this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.ItemLocation;
      this.ucLocationSelector1.Name = "ucLocationSelector1";
      // 
      // lblLocation
      // 
      resources.ApplyResources(this.lblLocation, "lblLocation");
      this.lblLocation.Name = "lblLocation";
      // 
      // panCurrencyCode
      // 
      this.panCurrencyCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panCurrencyCode.Controls.Add(this.lblCurrency);
      this.panCurrencyCode.Controls.Add(this.ucCurrencySelector1);
      resources.ApplyResources(this.panCurrencyCode, "panCurrencyCode");
      this.panCurrencyCode.Name = "panCurrencyCode";
      // 
      // lblCurrency
      // 
      resources.ApplyResources(this.lblCurrency, "lblCurrency");
      this.lblCurrency.Name = "lblCurrency";
      // 
      // ucCurrencySelector1
      // 
      resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
      this.ucCurrencySelector1.Name = "ucCurrencySelector1";
      // 
      // panelControl1
      // 
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.sbtnClose);
      this.panelControl1.Controls.Add(this.sbtnOK);
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.Name = "panelControl1";
      // 
      // sbtnClose
      // 
      this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.sbtnClose, "sbtnClose");
      this.sbtnClose.Name = "sbtnClose";
      // 
      // sbtnOK
      // 
      this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.sbtnOK, "sbtnOK");
      this.sbtnOK.Name = "sbtnOK";
      // 
      // FormAdvOptions
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.sbtnClose;
      this.Controls.Add(this.panelBottom);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.Name = "FormAdvOptions";
      this.Load += new System.EventHandler(this.FormAdvOptions_Load);
      ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
      this.panelBottom.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.groupBoxDocumentOptions)).EndInit();
      this.groupBoxDocumentOptions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeOS.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeCN.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeIV.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeDN.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeCS.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
      this.groupBoxOtherOptions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateBalanceBFForThisFiscalYearOnly.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).EndInit();
      this.panCurrency.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
      this.groupBoxFilterOptions.ResumeLayout(false);
      this.groupBoxFilterOptions.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panStock)).EndInit();
      this.panStock.ResumeLayout(false);
      this.panStock.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panLocation)).EndInit();
      this.panLocation.ResumeLayout(false);
      this.panLocation.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).EndInit();
      this.panCurrencyCode.ResumeLayout(false);
      this.panCurrencyCode.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
    private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
    private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
    private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
    private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
    private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
    private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector2;
    private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
    private DevExpress.XtraEditors.CheckEdit chkedtIncludeOS;
    private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
    private DevExpress.XtraEditors.CheckEdit chkIncludeCN;
    private DevExpress.XtraEditors.CheckEdit chkIncludeCS;
    private DevExpress.XtraEditors.CheckEdit chkIncludeDN;
    private DevExpress.XtraEditors.CheckEdit chkIncludeIV;
    private DevExpress.XtraEditors.CheckEdit ckEdtCalculateBalanceBFForThisFiscalYearOnly;
    private DevExpress.XtraEditors.GroupControl groupBoxDocumentOptions;
    private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
    private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
    private DevExpress.XtraEditors.PanelControl panCurrency;
    private DevExpress.XtraEditors.PanelControl panCurrencyCode;
    private DevExpress.XtraEditors.PanelControl panelBottom;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.PanelControl panLocation;
    private DevExpress.XtraEditors.PanelControl panStock;
    private DevExpress.XtraEditors.SimpleButton sbtnClose;
    private DevExpress.XtraEditors.SimpleButton sbtnOK;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label lblCurrency;
    private System.Windows.Forms.Label lblLocation;
    private System.Windows.Forms.Label lblSalesLocation;
	}
}
