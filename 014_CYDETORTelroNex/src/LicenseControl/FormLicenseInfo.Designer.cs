namespace CYDETOR.TelroNex.LicenseControl
{
	partial class FormLicenseInfo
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLicenseInfo));
			this.xtraTabCtlRegistration = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPageRegInfo = new DevExpress.XtraTab.XtraTabPage();
			this.edtProductEdition = new DevExpress.XtraEditors.TextEdit();
			this.gCtlLicense = new DevExpress.XtraEditors.GroupControl();
			this.lblCountryOption = new System.Windows.Forms.Label();
			this.lblStatus = new DevExpress.XtraEditors.LabelControl();
			this.gcPOSModule = new DevExpress.XtraEditors.GroupControl();
			this.ckEdtIncludePOS = new DevExpress.XtraEditors.CheckEdit();
			this.gcAccountingModules = new DevExpress.XtraEditors.GroupControl();
			this.ckGSTPartialExemption = new DevExpress.XtraEditors.CheckEdit();
			this.ckFilterByAccount = new DevExpress.XtraEditors.CheckEdit();
			this.ckAPI = new DevExpress.XtraEditors.CheckEdit();
			this.ckMultiCurrency = new DevExpress.XtraEditors.CheckEdit();
			this.ckAdvancedFinancialReport = new DevExpress.XtraEditors.CheckEdit();
			this.ckBudget = new DevExpress.XtraEditors.CheckEdit();
			this.ckProject = new DevExpress.XtraEditors.CheckEdit();
			this.ckStock = new DevExpress.XtraEditors.CheckEdit();
			this.ckPurchase = new DevExpress.XtraEditors.CheckEdit();
			this.ckAP = new DevExpress.XtraEditors.CheckEdit();
			this.ckAR = new DevExpress.XtraEditors.CheckEdit();
			this.ckGL = new DevExpress.XtraEditors.CheckEdit();
			this.ckConsolidatedFinancialReport = new DevExpress.XtraEditors.CheckEdit();
			this.ckMultiLevelAssembly = new DevExpress.XtraEditors.CheckEdit();
			this.ckUnrealizedGainLoss = new DevExpress.XtraEditors.CheckEdit();
			this.ckSales = new DevExpress.XtraEditors.CheckEdit();
			this.ckActivityStream = new DevExpress.XtraEditors.CheckEdit();
			this.ckUDF = new DevExpress.XtraEditors.CheckEdit();
			this.ckSalesOrderProcessing = new DevExpress.XtraEditors.CheckEdit();
			this.ckScripting = new DevExpress.XtraEditors.CheckEdit();
			this.ckImportThirdPartyXml = new DevExpress.XtraEditors.CheckEdit();
			this.ckAssemblyOrderProcessing = new DevExpress.XtraEditors.CheckEdit();
			this.ckSerialNo = new DevExpress.XtraEditors.CheckEdit();
			this.ckExportStock = new DevExpress.XtraEditors.CheckEdit();
			this.ckExportAccount = new DevExpress.XtraEditors.CheckEdit();
			this.ckMultiDimensionalPriceBook = new DevExpress.XtraEditors.CheckEdit();
			this.ckAdvancedCurrency = new DevExpress.XtraEditors.CheckEdit();
			this.ckRemoteCreditControl = new DevExpress.XtraEditors.CheckEdit();
			this.ckItemPackage = new DevExpress.XtraEditors.CheckEdit();
			this.ckBasicMultiUOM = new DevExpress.XtraEditors.CheckEdit();
			this.ckAdvancedMultiUOM = new DevExpress.XtraEditors.CheckEdit();
			this.ckMultiLocationStock = new DevExpress.XtraEditors.CheckEdit();
			this.ckBOM = new DevExpress.XtraEditors.CheckEdit();
			this.ckBonusPoint = new DevExpress.XtraEditors.CheckEdit();
			this.ckMultiDimensionalAnalysis = new DevExpress.XtraEditors.CheckEdit();
			this.ckFOC = new DevExpress.XtraEditors.CheckEdit();
			this.ckDepartment = new DevExpress.XtraEditors.CheckEdit();
			this.ckLandingCost = new DevExpress.XtraEditors.CheckEdit();
			this.ckConsignment = new DevExpress.XtraEditors.CheckEdit();
			this.ckBatchNo = new DevExpress.XtraEditors.CheckEdit();
			this.ckFilterByAgent = new DevExpress.XtraEditors.CheckEdit();
			this.gCtlInternetUserPack = new DevExpress.XtraEditors.GroupControl();
			this.labelTotalInternetUsers = new System.Windows.Forms.Label();
			this.lblTotalInternetUsers = new DevExpress.XtraEditors.LabelControl();
			this.gCtlNetworkUser = new DevExpress.XtraEditors.GroupControl();
			this.lblTotalNetworkUsersForStockOnly = new DevExpress.XtraEditors.LabelControl();
			this.lblTotalNetworkUsersForAccountOnly = new DevExpress.XtraEditors.LabelControl();
			this.label12 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblTotalNetworkUsers = new DevExpress.XtraEditors.LabelControl();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new DevExpress.XtraEditors.LabelControl();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.lblTotalAdditionalNetworkUsers = new DevExpress.XtraEditors.LabelControl();
			this.label3 = new System.Windows.Forms.Label();
			this.xtraTabPageUserInfo = new DevExpress.XtraTab.XtraTabPage();
			this.txtedtPostCode = new DevExpress.XtraEditors.TextEdit();
			this.label11 = new System.Windows.Forms.Label();
			this.lblFax = new System.Windows.Forms.Label();
			this.txtedtFax2 = new DevExpress.XtraEditors.TextEdit();
			this.txtedtFax1 = new DevExpress.XtraEditors.TextEdit();
			this.txtedtPhone2 = new DevExpress.XtraEditors.TextEdit();
			this.lblPhone = new System.Windows.Forms.Label();
			this.txtedtPhone1 = new DevExpress.XtraEditors.TextEdit();
			this.lblContactPerson = new System.Windows.Forms.Label();
			this.txtedtContactPerson = new DevExpress.XtraEditors.TextEdit();
			this.txtedtEmail = new DevExpress.XtraEditors.TextEdit();
			this.lblEmailAdd = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txtedtAddr4 = new DevExpress.XtraEditors.TextEdit();
			this.label9 = new System.Windows.Forms.Label();
			this.txtedtAddr3 = new DevExpress.XtraEditors.TextEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.txtedtAddr2 = new DevExpress.XtraEditors.TextEdit();
			this.txtedtRegNo = new DevExpress.XtraEditors.TextEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtedtCompanyName = new DevExpress.XtraEditors.TextEdit();
			this.label6 = new System.Windows.Forms.Label();
			this.txtedtAddr1 = new DevExpress.XtraEditors.TextEdit();
			this.txtedtDealerCode = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.txtedtProductID = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.btnUpgradeLicense = new DevExpress.XtraEditors.SimpleButton();
			this.lblCompanyName = new DevExpress.XtraEditors.LabelControl();
			this.panCompanyInfo = new DevExpress.XtraEditors.PanelControl();
			this.txtedtCurrencyCode = new DevExpress.XtraEditors.TextEdit();
			this.label14 = new System.Windows.Forms.Label();
			this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnRegCode = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnRegFile = new DevExpress.XtraEditors.SimpleButton();
			this.lblContact = new System.Windows.Forms.Label();
			this.ckGSTCapitalGoodsAdjustment = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlRegistration)).BeginInit();
			this.xtraTabCtlRegistration.SuspendLayout();
			this.xtraTabPageRegInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtProductEdition.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gCtlLicense)).BeginInit();
			this.gCtlLicense.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcPOSModule)).BeginInit();
			this.gcPOSModule.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludePOS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gcAccountingModules)).BeginInit();
			this.gcAccountingModules.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ckGSTPartialExemption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckFilterByAccount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAPI.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckMultiCurrency.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAdvancedFinancialReport.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckBudget.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckProject.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckStock.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckPurchase.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAP.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAR.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckGL.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckConsolidatedFinancialReport.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckMultiLevelAssembly.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckUnrealizedGainLoss.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckSales.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckActivityStream.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckUDF.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckSalesOrderProcessing.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckScripting.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckImportThirdPartyXml.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAssemblyOrderProcessing.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckSerialNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckExportStock.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckExportAccount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckMultiDimensionalPriceBook.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAdvancedCurrency.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckRemoteCreditControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckItemPackage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckBasicMultiUOM.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAdvancedMultiUOM.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckMultiLocationStock.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckBOM.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckBonusPoint.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckMultiDimensionalAnalysis.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckFOC.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckDepartment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckLandingCost.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckConsignment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckBatchNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckFilterByAgent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gCtlInternetUserPack)).BeginInit();
			this.gCtlInternetUserPack.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gCtlNetworkUser)).BeginInit();
			this.gCtlNetworkUser.SuspendLayout();
			this.xtraTabPageUserInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtedtPostCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFax2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFax1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtPhone2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtPhone1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtContactPerson.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtEmail.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtAddr4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtAddr3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtAddr2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtRegNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtCompanyName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtAddr1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtDealerCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtProductID.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panCompanyInfo)).BeginInit();
			this.panCompanyInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtedtCurrencyCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckGSTCapitalGoodsAdjustment.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// xtraTabCtlRegistration
			// 
			resources.ApplyResources(this.xtraTabCtlRegistration, "xtraTabCtlRegistration");
			this.xtraTabCtlRegistration.Name = "xtraTabCtlRegistration";
			this.xtraTabCtlRegistration.SelectedTabPage = this.xtraTabPageRegInfo;
			this.xtraTabCtlRegistration.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageRegInfo,
            this.xtraTabPageUserInfo});
			// 
			// xtraTabPageRegInfo
			// 
			this.xtraTabPageRegInfo.Controls.Add(this.edtProductEdition);
			this.xtraTabPageRegInfo.Controls.Add(this.gCtlLicense);
			this.xtraTabPageRegInfo.Controls.Add(this.gcPOSModule);
			this.xtraTabPageRegInfo.Controls.Add(this.gcAccountingModules);
			this.xtraTabPageRegInfo.Controls.Add(this.gCtlInternetUserPack);
			this.xtraTabPageRegInfo.Controls.Add(this.gCtlNetworkUser);
			this.xtraTabPageRegInfo.Controls.Add(this.label3);
			this.xtraTabPageRegInfo.Name = "xtraTabPageRegInfo";
			resources.ApplyResources(this.xtraTabPageRegInfo, "xtraTabPageRegInfo");
			// 
			// edtProductEdition
			// 
			resources.ApplyResources(this.edtProductEdition, "edtProductEdition");
			this.edtProductEdition.Name = "edtProductEdition";
			this.edtProductEdition.Properties.ReadOnly = true;
			// 
			// gCtlLicense
			// 
			this.gCtlLicense.Controls.Add(this.lblCountryOption);
			this.gCtlLicense.Controls.Add(this.lblStatus);
			resources.ApplyResources(this.gCtlLicense, "gCtlLicense");
			this.gCtlLicense.Name = "gCtlLicense";
			// 
			// lblCountryOption
			// 
			resources.ApplyResources(this.lblCountryOption, "lblCountryOption");
			this.lblCountryOption.ForeColor = System.Drawing.Color.Chocolate;
			this.lblCountryOption.Name = "lblCountryOption";
			// 
			// lblStatus
			// 
			resources.ApplyResources(this.lblStatus, "lblStatus");
			this.lblStatus.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblStatus.Appearance.ForeColor")));
			this.lblStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.lblStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lblStatus.Name = "lblStatus";
			// 
			// gcPOSModule
			// 
			this.gcPOSModule.Controls.Add(this.ckEdtIncludePOS);
			resources.ApplyResources(this.gcPOSModule, "gcPOSModule");
			this.gcPOSModule.Name = "gcPOSModule";
			// 
			// ckEdtIncludePOS
			// 
			resources.ApplyResources(this.ckEdtIncludePOS, "ckEdtIncludePOS");
			this.ckEdtIncludePOS.Name = "ckEdtIncludePOS";
			this.ckEdtIncludePOS.Properties.Caption = resources.GetString("ckEdtIncludePOS.Properties.Caption");
			// 
			// gcAccountingModules
			// 
			this.gcAccountingModules.Controls.Add(this.ckGSTCapitalGoodsAdjustment);
			this.gcAccountingModules.Controls.Add(this.ckGSTPartialExemption);
			this.gcAccountingModules.Controls.Add(this.ckFilterByAccount);
			this.gcAccountingModules.Controls.Add(this.ckAPI);
			this.gcAccountingModules.Controls.Add(this.ckMultiCurrency);
			this.gcAccountingModules.Controls.Add(this.ckAdvancedFinancialReport);
			this.gcAccountingModules.Controls.Add(this.ckBudget);
			this.gcAccountingModules.Controls.Add(this.ckProject);
			this.gcAccountingModules.Controls.Add(this.ckStock);
			this.gcAccountingModules.Controls.Add(this.ckPurchase);
			this.gcAccountingModules.Controls.Add(this.ckAP);
			this.gcAccountingModules.Controls.Add(this.ckAR);
			this.gcAccountingModules.Controls.Add(this.ckGL);
			this.gcAccountingModules.Controls.Add(this.ckConsolidatedFinancialReport);
			this.gcAccountingModules.Controls.Add(this.ckMultiLevelAssembly);
			this.gcAccountingModules.Controls.Add(this.ckUnrealizedGainLoss);
			this.gcAccountingModules.Controls.Add(this.ckSales);
			this.gcAccountingModules.Controls.Add(this.ckActivityStream);
			this.gcAccountingModules.Controls.Add(this.ckUDF);
			this.gcAccountingModules.Controls.Add(this.ckSalesOrderProcessing);
			this.gcAccountingModules.Controls.Add(this.ckScripting);
			this.gcAccountingModules.Controls.Add(this.ckImportThirdPartyXml);
			this.gcAccountingModules.Controls.Add(this.ckAssemblyOrderProcessing);
			this.gcAccountingModules.Controls.Add(this.ckSerialNo);
			this.gcAccountingModules.Controls.Add(this.ckExportStock);
			this.gcAccountingModules.Controls.Add(this.ckExportAccount);
			this.gcAccountingModules.Controls.Add(this.ckMultiDimensionalPriceBook);
			this.gcAccountingModules.Controls.Add(this.ckAdvancedCurrency);
			this.gcAccountingModules.Controls.Add(this.ckRemoteCreditControl);
			this.gcAccountingModules.Controls.Add(this.ckItemPackage);
			this.gcAccountingModules.Controls.Add(this.ckBasicMultiUOM);
			this.gcAccountingModules.Controls.Add(this.ckAdvancedMultiUOM);
			this.gcAccountingModules.Controls.Add(this.ckMultiLocationStock);
			this.gcAccountingModules.Controls.Add(this.ckBOM);
			this.gcAccountingModules.Controls.Add(this.ckBonusPoint);
			this.gcAccountingModules.Controls.Add(this.ckMultiDimensionalAnalysis);
			this.gcAccountingModules.Controls.Add(this.ckFOC);
			this.gcAccountingModules.Controls.Add(this.ckDepartment);
			this.gcAccountingModules.Controls.Add(this.ckLandingCost);
			this.gcAccountingModules.Controls.Add(this.ckConsignment);
			this.gcAccountingModules.Controls.Add(this.ckBatchNo);
			this.gcAccountingModules.Controls.Add(this.ckFilterByAgent);
			resources.ApplyResources(this.gcAccountingModules, "gcAccountingModules");
			this.gcAccountingModules.Name = "gcAccountingModules";
			// 
			// ckGSTPartialExemption
			// 
			resources.ApplyResources(this.ckGSTPartialExemption, "ckGSTPartialExemption");
			this.ckGSTPartialExemption.Name = "ckGSTPartialExemption";
			this.ckGSTPartialExemption.Properties.Caption = resources.GetString("ckGSTPartialExemption.Properties.Caption");
			// 
			// ckFilterByAccount
			// 
			resources.ApplyResources(this.ckFilterByAccount, "ckFilterByAccount");
			this.ckFilterByAccount.Name = "ckFilterByAccount";
			this.ckFilterByAccount.Properties.Caption = resources.GetString("ckFilterByAccount.Properties.Caption");
			// 
			// ckAPI
			// 
			resources.ApplyResources(this.ckAPI, "ckAPI");
			this.ckAPI.Name = "ckAPI";
			this.ckAPI.Properties.Caption = resources.GetString("ckAPI.Properties.Caption");
			// 
			// ckMultiCurrency
			// 
			resources.ApplyResources(this.ckMultiCurrency, "ckMultiCurrency");
			this.ckMultiCurrency.Name = "ckMultiCurrency";
			this.ckMultiCurrency.Properties.Caption = resources.GetString("ckMultiCurrency.Properties.Caption");
			// 
			// ckAdvancedFinancialReport
			// 
			resources.ApplyResources(this.ckAdvancedFinancialReport, "ckAdvancedFinancialReport");
			this.ckAdvancedFinancialReport.Name = "ckAdvancedFinancialReport";
			this.ckAdvancedFinancialReport.Properties.Caption = resources.GetString("ckAdvancedFinancialReport.Properties.Caption");
			// 
			// ckBudget
			// 
			resources.ApplyResources(this.ckBudget, "ckBudget");
			this.ckBudget.Name = "ckBudget";
			this.ckBudget.Properties.Caption = resources.GetString("ckBudget.Properties.Caption");
			// 
			// ckProject
			// 
			resources.ApplyResources(this.ckProject, "ckProject");
			this.ckProject.Name = "ckProject";
			this.ckProject.Properties.Caption = resources.GetString("ckProject.Properties.Caption");
			// 
			// ckStock
			// 
			resources.ApplyResources(this.ckStock, "ckStock");
			this.ckStock.Name = "ckStock";
			this.ckStock.Properties.Caption = resources.GetString("ckStock.Properties.Caption");
			// 
			// ckPurchase
			// 
			resources.ApplyResources(this.ckPurchase, "ckPurchase");
			this.ckPurchase.Name = "ckPurchase";
			this.ckPurchase.Properties.Caption = resources.GetString("ckPurchase.Properties.Caption");
			// 
			// ckAP
			// 
			resources.ApplyResources(this.ckAP, "ckAP");
			this.ckAP.Name = "ckAP";
			this.ckAP.Properties.Caption = resources.GetString("ckAP.Properties.Caption");
			// 
			// ckAR
			// 
			resources.ApplyResources(this.ckAR, "ckAR");
			this.ckAR.Name = "ckAR";
			this.ckAR.Properties.Caption = resources.GetString("ckAR.Properties.Caption");
			// 
			// ckGL
			// 
			resources.ApplyResources(this.ckGL, "ckGL");
			this.ckGL.Name = "ckGL";
			this.ckGL.Properties.Caption = resources.GetString("ckGL.Properties.Caption");
			// 
			// ckConsolidatedFinancialReport
			// 
			resources.ApplyResources(this.ckConsolidatedFinancialReport, "ckConsolidatedFinancialReport");
			this.ckConsolidatedFinancialReport.Name = "ckConsolidatedFinancialReport";
			this.ckConsolidatedFinancialReport.Properties.Caption = resources.GetString("ckConsolidatedFinancialReport.Properties.Caption");
			// 
			// ckMultiLevelAssembly
			// 
			resources.ApplyResources(this.ckMultiLevelAssembly, "ckMultiLevelAssembly");
			this.ckMultiLevelAssembly.Name = "ckMultiLevelAssembly";
			this.ckMultiLevelAssembly.Properties.Caption = resources.GetString("ckMultiLevelAssembly.Properties.Caption");
			// 
			// ckUnrealizedGainLoss
			// 
			resources.ApplyResources(this.ckUnrealizedGainLoss, "ckUnrealizedGainLoss");
			this.ckUnrealizedGainLoss.Name = "ckUnrealizedGainLoss";
			this.ckUnrealizedGainLoss.Properties.Caption = resources.GetString("ckUnrealizedGainLoss.Properties.Caption");
			// 
			// ckSales
			// 
			resources.ApplyResources(this.ckSales, "ckSales");
			this.ckSales.Name = "ckSales";
			this.ckSales.Properties.Caption = resources.GetString("ckSales.Properties.Caption");
			// 
			// ckActivityStream
			// 
			resources.ApplyResources(this.ckActivityStream, "ckActivityStream");
			this.ckActivityStream.Name = "ckActivityStream";
			this.ckActivityStream.Properties.Caption = resources.GetString("ckActivityStream.Properties.Caption");
			// 
			// ckUDF
			// 
			resources.ApplyResources(this.ckUDF, "ckUDF");
			this.ckUDF.Name = "ckUDF";
			this.ckUDF.Properties.Caption = resources.GetString("ckUDF.Properties.Caption");
			// 
			// ckSalesOrderProcessing
			// 
			resources.ApplyResources(this.ckSalesOrderProcessing, "ckSalesOrderProcessing");
			this.ckSalesOrderProcessing.Name = "ckSalesOrderProcessing";
			this.ckSalesOrderProcessing.Properties.Caption = resources.GetString("ckSalesOrderProcessing.Properties.Caption");
			// 
			// ckScripting
			// 
			resources.ApplyResources(this.ckScripting, "ckScripting");
			this.ckScripting.Name = "ckScripting";
			this.ckScripting.Properties.Caption = resources.GetString("ckScripting.Properties.Caption");
			// 
			// ckImportThirdPartyXml
			// 
			resources.ApplyResources(this.ckImportThirdPartyXml, "ckImportThirdPartyXml");
			this.ckImportThirdPartyXml.Name = "ckImportThirdPartyXml";
			this.ckImportThirdPartyXml.Properties.Caption = resources.GetString("ckImportThirdPartyXml.Properties.Caption");
			// 
			// ckAssemblyOrderProcessing
			// 
			resources.ApplyResources(this.ckAssemblyOrderProcessing, "ckAssemblyOrderProcessing");
			this.ckAssemblyOrderProcessing.Name = "ckAssemblyOrderProcessing";
			this.ckAssemblyOrderProcessing.Properties.Caption = resources.GetString("ckAssemblyOrderProcessing.Properties.Caption");
			// 
			// ckSerialNo
			// 
			resources.ApplyResources(this.ckSerialNo, "ckSerialNo");
			this.ckSerialNo.Name = "ckSerialNo";
			this.ckSerialNo.Properties.Caption = resources.GetString("ckSerialNo.Properties.Caption");
			// 
			// ckExportStock
			// 
			resources.ApplyResources(this.ckExportStock, "ckExportStock");
			this.ckExportStock.Name = "ckExportStock";
			this.ckExportStock.Properties.Caption = resources.GetString("ckExportStock.Properties.Caption");
			// 
			// ckExportAccount
			// 
			resources.ApplyResources(this.ckExportAccount, "ckExportAccount");
			this.ckExportAccount.Name = "ckExportAccount";
			this.ckExportAccount.Properties.Caption = resources.GetString("ckExportAccount.Properties.Caption");
			// 
			// ckMultiDimensionalPriceBook
			// 
			resources.ApplyResources(this.ckMultiDimensionalPriceBook, "ckMultiDimensionalPriceBook");
			this.ckMultiDimensionalPriceBook.Name = "ckMultiDimensionalPriceBook";
			this.ckMultiDimensionalPriceBook.Properties.Caption = resources.GetString("ckMultiDimensionalPriceBook.Properties.Caption");
			// 
			// ckAdvancedCurrency
			// 
			resources.ApplyResources(this.ckAdvancedCurrency, "ckAdvancedCurrency");
			this.ckAdvancedCurrency.Name = "ckAdvancedCurrency";
			this.ckAdvancedCurrency.Properties.Caption = resources.GetString("ckAdvancedCurrency.Properties.Caption");
			// 
			// ckRemoteCreditControl
			// 
			resources.ApplyResources(this.ckRemoteCreditControl, "ckRemoteCreditControl");
			this.ckRemoteCreditControl.Name = "ckRemoteCreditControl";
			this.ckRemoteCreditControl.Properties.Caption = resources.GetString("ckRemoteCreditControl.Properties.Caption");
			// 
			// ckItemPackage
			// 
			resources.ApplyResources(this.ckItemPackage, "ckItemPackage");
			this.ckItemPackage.Name = "ckItemPackage";
			this.ckItemPackage.Properties.Caption = resources.GetString("ckItemPackage.Properties.Caption");
			// 
			// ckBasicMultiUOM
			// 
			resources.ApplyResources(this.ckBasicMultiUOM, "ckBasicMultiUOM");
			this.ckBasicMultiUOM.Name = "ckBasicMultiUOM";
			this.ckBasicMultiUOM.Properties.Caption = resources.GetString("ckBasicMultiUOM.Properties.Caption");
			// 
			// ckAdvancedMultiUOM
			// 
			resources.ApplyResources(this.ckAdvancedMultiUOM, "ckAdvancedMultiUOM");
			this.ckAdvancedMultiUOM.Name = "ckAdvancedMultiUOM";
			this.ckAdvancedMultiUOM.Properties.Caption = resources.GetString("ckAdvancedMultiUOM.Properties.Caption");
			// 
			// ckMultiLocationStock
			// 
			resources.ApplyResources(this.ckMultiLocationStock, "ckMultiLocationStock");
			this.ckMultiLocationStock.Name = "ckMultiLocationStock";
			this.ckMultiLocationStock.Properties.Caption = resources.GetString("ckMultiLocationStock.Properties.Caption");
			// 
			// ckBOM
			// 
			resources.ApplyResources(this.ckBOM, "ckBOM");
			this.ckBOM.Name = "ckBOM";
			this.ckBOM.Properties.Caption = resources.GetString("ckBOM.Properties.Caption");
			// 
			// ckBonusPoint
			// 
			resources.ApplyResources(this.ckBonusPoint, "ckBonusPoint");
			this.ckBonusPoint.Name = "ckBonusPoint";
			this.ckBonusPoint.Properties.Caption = resources.GetString("ckBonusPoint.Properties.Caption");
			// 
			// ckMultiDimensionalAnalysis
			// 
			resources.ApplyResources(this.ckMultiDimensionalAnalysis, "ckMultiDimensionalAnalysis");
			this.ckMultiDimensionalAnalysis.Name = "ckMultiDimensionalAnalysis";
			this.ckMultiDimensionalAnalysis.Properties.Caption = resources.GetString("ckMultiDimensionalAnalysis.Properties.Caption");
			// 
			// ckFOC
			// 
			resources.ApplyResources(this.ckFOC, "ckFOC");
			this.ckFOC.Name = "ckFOC";
			this.ckFOC.Properties.Caption = resources.GetString("ckFOC.Properties.Caption");
			// 
			// ckDepartment
			// 
			resources.ApplyResources(this.ckDepartment, "ckDepartment");
			this.ckDepartment.Name = "ckDepartment";
			this.ckDepartment.Properties.Caption = resources.GetString("ckDepartment.Properties.Caption");
			// 
			// ckLandingCost
			// 
			resources.ApplyResources(this.ckLandingCost, "ckLandingCost");
			this.ckLandingCost.Name = "ckLandingCost";
			this.ckLandingCost.Properties.Caption = resources.GetString("ckLandingCost.Properties.Caption");
			// 
			// ckConsignment
			// 
			resources.ApplyResources(this.ckConsignment, "ckConsignment");
			this.ckConsignment.Name = "ckConsignment";
			this.ckConsignment.Properties.Caption = resources.GetString("ckConsignment.Properties.Caption");
			// 
			// ckBatchNo
			// 
			resources.ApplyResources(this.ckBatchNo, "ckBatchNo");
			this.ckBatchNo.Name = "ckBatchNo";
			this.ckBatchNo.Properties.Caption = resources.GetString("ckBatchNo.Properties.Caption");
			// 
			// ckFilterByAgent
			// 
			resources.ApplyResources(this.ckFilterByAgent, "ckFilterByAgent");
			this.ckFilterByAgent.Name = "ckFilterByAgent";
			this.ckFilterByAgent.Properties.Caption = resources.GetString("ckFilterByAgent.Properties.Caption");
			// 
			// gCtlInternetUserPack
			// 
			this.gCtlInternetUserPack.Controls.Add(this.labelTotalInternetUsers);
			this.gCtlInternetUserPack.Controls.Add(this.lblTotalInternetUsers);
			resources.ApplyResources(this.gCtlInternetUserPack, "gCtlInternetUserPack");
			this.gCtlInternetUserPack.Name = "gCtlInternetUserPack";
			// 
			// labelTotalInternetUsers
			// 
			resources.ApplyResources(this.labelTotalInternetUsers, "labelTotalInternetUsers");
			this.labelTotalInternetUsers.Name = "labelTotalInternetUsers";
			// 
			// lblTotalInternetUsers
			// 
			this.lblTotalInternetUsers.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblTotalInternetUsers.Appearance.ForeColor")));
			this.lblTotalInternetUsers.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.lblTotalInternetUsers, "lblTotalInternetUsers");
			this.lblTotalInternetUsers.Name = "lblTotalInternetUsers";
			// 
			// gCtlNetworkUser
			// 
			this.gCtlNetworkUser.Controls.Add(this.lblTotalNetworkUsersForStockOnly);
			this.gCtlNetworkUser.Controls.Add(this.lblTotalNetworkUsersForAccountOnly);
			this.gCtlNetworkUser.Controls.Add(this.label12);
			this.gCtlNetworkUser.Controls.Add(this.label4);
			this.gCtlNetworkUser.Controls.Add(this.lblTotalNetworkUsers);
			this.gCtlNetworkUser.Controls.Add(this.label19);
			this.gCtlNetworkUser.Controls.Add(this.label18);
			this.gCtlNetworkUser.Controls.Add(this.label16);
			this.gCtlNetworkUser.Controls.Add(this.label15);
			this.gCtlNetworkUser.Controls.Add(this.lblTotalAdditionalNetworkUsers);
			resources.ApplyResources(this.gCtlNetworkUser, "gCtlNetworkUser");
			this.gCtlNetworkUser.Name = "gCtlNetworkUser";
			// 
			// lblTotalNetworkUsersForStockOnly
			// 
			this.lblTotalNetworkUsersForStockOnly.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblTotalNetworkUsersForStockOnly.Appearance.ForeColor")));
			this.lblTotalNetworkUsersForStockOnly.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.lblTotalNetworkUsersForStockOnly, "lblTotalNetworkUsersForStockOnly");
			this.lblTotalNetworkUsersForStockOnly.Name = "lblTotalNetworkUsersForStockOnly";
			// 
			// lblTotalNetworkUsersForAccountOnly
			// 
			this.lblTotalNetworkUsersForAccountOnly.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblTotalNetworkUsersForAccountOnly.Appearance.ForeColor")));
			this.lblTotalNetworkUsersForAccountOnly.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.lblTotalNetworkUsersForAccountOnly, "lblTotalNetworkUsersForAccountOnly");
			this.lblTotalNetworkUsersForAccountOnly.Name = "lblTotalNetworkUsersForAccountOnly";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// lblTotalNetworkUsers
			// 
			this.lblTotalNetworkUsers.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblTotalNetworkUsers.Appearance.ForeColor")));
			this.lblTotalNetworkUsers.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.lblTotalNetworkUsers, "lblTotalNetworkUsers");
			this.lblTotalNetworkUsers.Name = "lblTotalNetworkUsers";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// label18
			// 
			this.label18.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("label18.Appearance.ForeColor")));
			this.label18.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// lblTotalAdditionalNetworkUsers
			// 
			this.lblTotalAdditionalNetworkUsers.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblTotalAdditionalNetworkUsers.Appearance.ForeColor")));
			this.lblTotalAdditionalNetworkUsers.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.lblTotalAdditionalNetworkUsers, "lblTotalAdditionalNetworkUsers");
			this.lblTotalAdditionalNetworkUsers.Name = "lblTotalAdditionalNetworkUsers";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// xtraTabPageUserInfo
			// 
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtPostCode);
			this.xtraTabPageUserInfo.Controls.Add(this.label11);
			this.xtraTabPageUserInfo.Controls.Add(this.lblFax);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtFax2);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtFax1);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtPhone2);
			this.xtraTabPageUserInfo.Controls.Add(this.lblPhone);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtPhone1);
			this.xtraTabPageUserInfo.Controls.Add(this.lblContactPerson);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtContactPerson);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtEmail);
			this.xtraTabPageUserInfo.Controls.Add(this.lblEmailAdd);
			this.xtraTabPageUserInfo.Controls.Add(this.label10);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtAddr4);
			this.xtraTabPageUserInfo.Controls.Add(this.label9);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtAddr3);
			this.xtraTabPageUserInfo.Controls.Add(this.label8);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtAddr2);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtRegNo);
			this.xtraTabPageUserInfo.Controls.Add(this.label7);
			this.xtraTabPageUserInfo.Controls.Add(this.label5);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtCompanyName);
			this.xtraTabPageUserInfo.Controls.Add(this.label6);
			this.xtraTabPageUserInfo.Controls.Add(this.txtedtAddr1);
			this.xtraTabPageUserInfo.Name = "xtraTabPageUserInfo";
			resources.ApplyResources(this.xtraTabPageUserInfo, "xtraTabPageUserInfo");
			// 
			// txtedtPostCode
			// 
			resources.ApplyResources(this.txtedtPostCode, "txtedtPostCode");
			this.txtedtPostCode.Name = "txtedtPostCode";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// lblFax
			// 
			resources.ApplyResources(this.lblFax, "lblFax");
			this.lblFax.Name = "lblFax";
			// 
			// txtedtFax2
			// 
			resources.ApplyResources(this.txtedtFax2, "txtedtFax2");
			this.txtedtFax2.Name = "txtedtFax2";
			// 
			// txtedtFax1
			// 
			resources.ApplyResources(this.txtedtFax1, "txtedtFax1");
			this.txtedtFax1.Name = "txtedtFax1";
			// 
			// txtedtPhone2
			// 
			resources.ApplyResources(this.txtedtPhone2, "txtedtPhone2");
			this.txtedtPhone2.Name = "txtedtPhone2";
			// 
			// lblPhone
			// 
			resources.ApplyResources(this.lblPhone, "lblPhone");
			this.lblPhone.Name = "lblPhone";
			// 
			// txtedtPhone1
			// 
			resources.ApplyResources(this.txtedtPhone1, "txtedtPhone1");
			this.txtedtPhone1.Name = "txtedtPhone1";
			// 
			// lblContactPerson
			// 
			resources.ApplyResources(this.lblContactPerson, "lblContactPerson");
			this.lblContactPerson.Name = "lblContactPerson";
			// 
			// txtedtContactPerson
			// 
			resources.ApplyResources(this.txtedtContactPerson, "txtedtContactPerson");
			this.txtedtContactPerson.Name = "txtedtContactPerson";
			// 
			// txtedtEmail
			// 
			resources.ApplyResources(this.txtedtEmail, "txtedtEmail");
			this.txtedtEmail.Name = "txtedtEmail";
			// 
			// lblEmailAdd
			// 
			resources.ApplyResources(this.lblEmailAdd, "lblEmailAdd");
			this.lblEmailAdd.Name = "lblEmailAdd";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// txtedtAddr4
			// 
			resources.ApplyResources(this.txtedtAddr4, "txtedtAddr4");
			this.txtedtAddr4.Name = "txtedtAddr4";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// txtedtAddr3
			// 
			resources.ApplyResources(this.txtedtAddr3, "txtedtAddr3");
			this.txtedtAddr3.Name = "txtedtAddr3";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// txtedtAddr2
			// 
			resources.ApplyResources(this.txtedtAddr2, "txtedtAddr2");
			this.txtedtAddr2.Name = "txtedtAddr2";
			// 
			// txtedtRegNo
			// 
			resources.ApplyResources(this.txtedtRegNo, "txtedtRegNo");
			this.txtedtRegNo.Name = "txtedtRegNo";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// txtedtCompanyName
			// 
			resources.ApplyResources(this.txtedtCompanyName, "txtedtCompanyName");
			this.txtedtCompanyName.Name = "txtedtCompanyName";
			this.txtedtCompanyName.Properties.ReadOnly = true;
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// txtedtAddr1
			// 
			resources.ApplyResources(this.txtedtAddr1, "txtedtAddr1");
			this.txtedtAddr1.Name = "txtedtAddr1";
			this.txtedtAddr1.Properties.ReadOnly = true;
			// 
			// txtedtDealerCode
			// 
			resources.ApplyResources(this.txtedtDealerCode, "txtedtDealerCode");
			this.txtedtDealerCode.Name = "txtedtDealerCode";
			this.txtedtDealerCode.Properties.ReadOnly = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtedtProductID
			// 
			resources.ApplyResources(this.txtedtProductID, "txtedtProductID");
			this.txtedtProductID.Name = "txtedtProductID";
			this.txtedtProductID.Properties.ReadOnly = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnUpgradeLicense
			// 
			this.btnUpgradeLicense.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnUpgradeLicense, "btnUpgradeLicense");
			this.btnUpgradeLicense.Name = "btnUpgradeLicense";
			// 
			// lblCompanyName
			// 
			this.lblCompanyName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblCompanyName.Appearance.Font")));
			this.lblCompanyName.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblCompanyName.Appearance.ForeColor")));
			resources.ApplyResources(this.lblCompanyName, "lblCompanyName");
			this.lblCompanyName.Name = "lblCompanyName";
			// 
			// panCompanyInfo
			// 
			this.panCompanyInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panCompanyInfo.Controls.Add(this.txtedtCurrencyCode);
			this.panCompanyInfo.Controls.Add(this.label14);
			this.panCompanyInfo.Controls.Add(this.lblCompanyName);
			this.panCompanyInfo.Controls.Add(this.label1);
			this.panCompanyInfo.Controls.Add(this.txtedtProductID);
			this.panCompanyInfo.Controls.Add(this.label2);
			this.panCompanyInfo.Controls.Add(this.txtedtDealerCode);
			resources.ApplyResources(this.panCompanyInfo, "panCompanyInfo");
			this.panCompanyInfo.Name = "panCompanyInfo";
			// 
			// txtedtCurrencyCode
			// 
			resources.ApplyResources(this.txtedtCurrencyCode, "txtedtCurrencyCode");
			this.txtedtCurrencyCode.Name = "txtedtCurrencyCode";
			this.txtedtCurrencyCode.Properties.ReadOnly = true;
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// sBtnClose
			// 
			this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.sBtnClose, "sBtnClose");
			this.sBtnClose.Name = "sBtnClose";
			this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
			// 
			// sbtnRegCode
			// 
			resources.ApplyResources(this.sbtnRegCode, "sbtnRegCode");
			this.sbtnRegCode.Name = "sbtnRegCode";
			this.sbtnRegCode.Click += new System.EventHandler(this.sbtnRegCode_Click);
			// 
			// sBtnRegFile
			// 
			resources.ApplyResources(this.sBtnRegFile, "sBtnRegFile");
			this.sBtnRegFile.Name = "sBtnRegFile";
			this.sBtnRegFile.Click += new System.EventHandler(this.sBtnRegFile_Click);
			// 
			// lblContact
			// 
			resources.ApplyResources(this.lblContact, "lblContact");
			this.lblContact.ForeColor = System.Drawing.Color.Chocolate;
			this.lblContact.Name = "lblContact";
			// 
			// ckGSTCapitalGoodsAdjustment
			// 
			resources.ApplyResources(this.ckGSTCapitalGoodsAdjustment, "ckGSTCapitalGoodsAdjustment");
			this.ckGSTCapitalGoodsAdjustment.Name = "ckGSTCapitalGoodsAdjustment";
			this.ckGSTCapitalGoodsAdjustment.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
			// 
			// FormLicenseInfo
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sBtnClose;
			this.Controls.Add(this.sBtnRegFile);
			this.Controls.Add(this.sbtnRegCode);
			this.Controls.Add(this.sBtnClose);
			this.Controls.Add(this.xtraTabCtlRegistration);
			this.Controls.Add(this.panCompanyInfo);
			this.Controls.Add(this.btnUpgradeLicense);
			this.Controls.Add(this.lblContact);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLicenseInfo";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.XtraFormLicenseInfo_Load);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlRegistration)).EndInit();
			this.xtraTabCtlRegistration.ResumeLayout(false);
			this.xtraTabPageRegInfo.ResumeLayout(false);
			this.xtraTabPageRegInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtProductEdition.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gCtlLicense)).EndInit();
			this.gCtlLicense.ResumeLayout(false);
			this.gCtlLicense.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcPOSModule)).EndInit();
			this.gcPOSModule.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ckEdtIncludePOS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gcAccountingModules)).EndInit();
			this.gcAccountingModules.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ckGSTPartialExemption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckFilterByAccount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAPI.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckMultiCurrency.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAdvancedFinancialReport.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckBudget.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckProject.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckStock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckPurchase.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAP.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAR.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckGL.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckConsolidatedFinancialReport.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckMultiLevelAssembly.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckUnrealizedGainLoss.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckSales.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckActivityStream.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckUDF.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckSalesOrderProcessing.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckScripting.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckImportThirdPartyXml.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAssemblyOrderProcessing.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckSerialNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckExportStock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckExportAccount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckMultiDimensionalPriceBook.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAdvancedCurrency.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckRemoteCreditControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckItemPackage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckBasicMultiUOM.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckAdvancedMultiUOM.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckMultiLocationStock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckBOM.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckBonusPoint.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckMultiDimensionalAnalysis.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckFOC.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckDepartment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckLandingCost.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckConsignment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckBatchNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckFilterByAgent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gCtlInternetUserPack)).EndInit();
			this.gCtlInternetUserPack.ResumeLayout(false);
			this.gCtlInternetUserPack.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gCtlNetworkUser)).EndInit();
			this.gCtlNetworkUser.ResumeLayout(false);
			this.gCtlNetworkUser.PerformLayout();
			this.xtraTabPageUserInfo.ResumeLayout(false);
			this.xtraTabPageUserInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtedtPostCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFax2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFax1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtPhone2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtPhone1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtContactPerson.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtEmail.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtAddr4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtAddr3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtAddr2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtRegNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtCompanyName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtAddr1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtDealerCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtProductID.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panCompanyInfo)).EndInit();
			this.panCompanyInfo.ResumeLayout(false);
			this.panCompanyInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtedtCurrencyCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckGSTCapitalGoodsAdjustment.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraTab.XtraTabControl xtraTabCtlRegistration;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageRegInfo;
		private DevExpress.XtraEditors.TextEdit txtedtDealerCode;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.TextEdit txtedtProductID;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageUserInfo;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.LabelControl lblTotalInternetUsers;
		private System.Windows.Forms.Label labelTotalInternetUsers;
		private DevExpress.XtraEditors.GroupControl gCtlNetworkUser;
		private DevExpress.XtraEditors.GroupControl gCtlInternetUserPack;
		private DevExpress.XtraEditors.GroupControl gcAccountingModules;
		private DevExpress.XtraEditors.SimpleButton btnUpgradeLicense;
		private System.Windows.Forms.Label label5;
		private DevExpress.XtraEditors.TextEdit txtedtCompanyName;
		private System.Windows.Forms.Label label6;
		private DevExpress.XtraEditors.TextEdit txtedtAddr1;
		private DevExpress.XtraEditors.LabelControl lblCompanyName;
		private DevExpress.XtraEditors.TextEdit txtedtRegNo;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private DevExpress.XtraEditors.TextEdit txtedtAddr4;
		private System.Windows.Forms.Label label9;
		private DevExpress.XtraEditors.TextEdit txtedtAddr3;
		private System.Windows.Forms.Label label8;
		private DevExpress.XtraEditors.TextEdit txtedtAddr2;
		private DevExpress.XtraEditors.TextEdit txtedtPostCode;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblFax;
		private DevExpress.XtraEditors.TextEdit txtedtFax2;
		private DevExpress.XtraEditors.TextEdit txtedtFax1;
		private DevExpress.XtraEditors.TextEdit txtedtPhone2;
		private System.Windows.Forms.Label lblPhone;
		private DevExpress.XtraEditors.TextEdit txtedtPhone1;
		private System.Windows.Forms.Label lblContactPerson;
		private DevExpress.XtraEditors.TextEdit txtedtContactPerson;
		private DevExpress.XtraEditors.TextEdit txtedtEmail;
		private System.Windows.Forms.Label lblEmailAdd;
		private DevExpress.XtraEditors.GroupControl gcPOSModule;
		private DevExpress.XtraEditors.PanelControl panCompanyInfo;
		private DevExpress.XtraEditors.GroupControl gCtlLicense;
		private DevExpress.XtraEditors.SimpleButton sBtnClose;
		private DevExpress.XtraEditors.TextEdit txtedtCurrencyCode;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label lblCountryOption;
		private DevExpress.XtraEditors.LabelControl lblStatus;
		private DevExpress.XtraEditors.LabelControl lblTotalNetworkUsers;
		private System.Windows.Forms.Label label19;
		private DevExpress.XtraEditors.LabelControl label18;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		private DevExpress.XtraEditors.LabelControl lblTotalAdditionalNetworkUsers;
		private DevExpress.XtraEditors.CheckEdit ckConsolidatedFinancialReport;
		private DevExpress.XtraEditors.CheckEdit ckMultiLevelAssembly;
		private DevExpress.XtraEditors.CheckEdit ckUnrealizedGainLoss;
		private DevExpress.XtraEditors.CheckEdit ckSales;
		private DevExpress.XtraEditors.CheckEdit ckActivityStream;
		private DevExpress.XtraEditors.CheckEdit ckUDF;
		private DevExpress.XtraEditors.CheckEdit ckSalesOrderProcessing;
		private DevExpress.XtraEditors.CheckEdit ckScripting;
		private DevExpress.XtraEditors.CheckEdit ckImportThirdPartyXml;
		private DevExpress.XtraEditors.CheckEdit ckAssemblyOrderProcessing;
		private DevExpress.XtraEditors.CheckEdit ckSerialNo;
		private DevExpress.XtraEditors.CheckEdit ckExportStock;
		private DevExpress.XtraEditors.CheckEdit ckExportAccount;
		private DevExpress.XtraEditors.CheckEdit ckMultiDimensionalPriceBook;
		private DevExpress.XtraEditors.CheckEdit ckAdvancedCurrency;
		private DevExpress.XtraEditors.CheckEdit ckRemoteCreditControl;
		private DevExpress.XtraEditors.CheckEdit ckItemPackage;
		private DevExpress.XtraEditors.CheckEdit ckBasicMultiUOM;
		private DevExpress.XtraEditors.CheckEdit ckAdvancedMultiUOM;
		private DevExpress.XtraEditors.CheckEdit ckMultiLocationStock;
		private DevExpress.XtraEditors.CheckEdit ckBOM;
		private DevExpress.XtraEditors.CheckEdit ckBonusPoint;
		private DevExpress.XtraEditors.CheckEdit ckMultiDimensionalAnalysis;
		private DevExpress.XtraEditors.CheckEdit ckFOC;
		private DevExpress.XtraEditors.CheckEdit ckDepartment;
		private DevExpress.XtraEditors.CheckEdit ckLandingCost;
		private DevExpress.XtraEditors.CheckEdit ckConsignment;
		private DevExpress.XtraEditors.CheckEdit ckBatchNo;
		private DevExpress.XtraEditors.CheckEdit ckFilterByAgent;
		private DevExpress.XtraEditors.SimpleButton sbtnRegCode;
		private DevExpress.XtraEditors.SimpleButton sBtnRegFile;
		private System.Windows.Forms.Label lblContact;
		private DevExpress.XtraEditors.CheckEdit ckAP;
		private DevExpress.XtraEditors.CheckEdit ckAR;
		private DevExpress.XtraEditors.CheckEdit ckGL;
		private DevExpress.XtraEditors.CheckEdit ckStock;
		private DevExpress.XtraEditors.CheckEdit ckPurchase;
		private DevExpress.XtraEditors.CheckEdit ckBudget;
		private DevExpress.XtraEditors.CheckEdit ckProject;
		private DevExpress.XtraEditors.CheckEdit ckAdvancedFinancialReport;
		private DevExpress.XtraEditors.CheckEdit ckMultiCurrency;
		private DevExpress.XtraEditors.CheckEdit ckAPI;
		private DevExpress.XtraEditors.LabelControl lblTotalNetworkUsersForAccountOnly;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.LabelControl lblTotalNetworkUsersForStockOnly;
		private DevExpress.XtraEditors.CheckEdit ckEdtIncludePOS;
		private DevExpress.XtraEditors.TextEdit edtProductEdition;
		private DevExpress.XtraEditors.CheckEdit ckFilterByAccount;
		private DevExpress.XtraEditors.CheckEdit ckGSTPartialExemption;
		private DevExpress.XtraEditors.CheckEdit ckGSTCapitalGoodsAdjustment;
	}
}
