namespace CYDETOR.TelroNex.LicenseControl
{
    partial class FormModuleSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormModuleSetting));
            this.ckProject = new DevExpress.XtraEditors.CheckEdit();
            this.ckDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.ckMultiCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.ckMultiLocationStock = new DevExpress.XtraEditors.CheckEdit();
            this.ckAdvancedMultiUOM = new DevExpress.XtraEditors.CheckEdit();
            this.ckBatchNo = new DevExpress.XtraEditors.CheckEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.ckGL = new DevExpress.XtraEditors.CheckEdit();
            this.ckAR = new DevExpress.XtraEditors.CheckEdit();
            this.ckAP = new DevExpress.XtraEditors.CheckEdit();
            this.ckBonusPoint = new DevExpress.XtraEditors.CheckEdit();
            this.ckFOC = new DevExpress.XtraEditors.CheckEdit();
            this.ckConsignment = new DevExpress.XtraEditors.CheckEdit();
            this.ckSales = new DevExpress.XtraEditors.CheckEdit();
            this.ckPurchase = new DevExpress.XtraEditors.CheckEdit();
            this.ckStock = new DevExpress.XtraEditors.CheckEdit();
            this.ckAdvancedFinancialReport = new DevExpress.XtraEditors.CheckEdit();
            this.ckFilterByAgent = new DevExpress.XtraEditors.CheckEdit();
            this.ckBOM = new DevExpress.XtraEditors.CheckEdit();
            this.ckRemoteCreditControl = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.lblNetUsersForStock = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblNetUsersForAccount = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.gcPOSModules = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtPOSStock = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPOSAccount = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPOS = new DevExpress.XtraEditors.CheckEdit();
            this.lblNetUsers = new System.Windows.Forms.Label();
            this.lblInternetUsers = new System.Windows.Forms.Label();
            this.gCtlAdditionModules = new DevExpress.XtraEditors.GroupControl();
            this.gCtlEditionModule = new DevExpress.XtraEditors.GroupControl();
            this.ckGSTPartialExemption = new DevExpress.XtraEditors.CheckEdit();
            this.ckFilterByAccount = new DevExpress.XtraEditors.CheckEdit();
            this.ckActivityStream = new DevExpress.XtraEditors.CheckEdit();
            this.ckAssemblyOrderProcessing = new DevExpress.XtraEditors.CheckEdit();
            this.ckSalesOrderProcessing = new DevExpress.XtraEditors.CheckEdit();
            this.ckUnrealizedGainLoss = new DevExpress.XtraEditors.CheckEdit();
            this.ckImportThirdPartyXml = new DevExpress.XtraEditors.CheckEdit();
            this.ckMultiLevelAssembly = new DevExpress.XtraEditors.CheckEdit();
            this.ckLandingCost = new DevExpress.XtraEditors.CheckEdit();
            this.ckMultiDimensionalAnalysis = new DevExpress.XtraEditors.CheckEdit();
            this.ckSerialNo = new DevExpress.XtraEditors.CheckEdit();
            this.ckExportStock = new DevExpress.XtraEditors.CheckEdit();
            this.ckItemPackage = new DevExpress.XtraEditors.CheckEdit();
            this.ckMultiDimensionalPriceBook = new DevExpress.XtraEditors.CheckEdit();
            this.ckExportAccount = new DevExpress.XtraEditors.CheckEdit();
            this.ckAdvancedCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.ckBasicMultiUOM = new DevExpress.XtraEditors.CheckEdit();
            this.ckBudget = new DevExpress.XtraEditors.CheckEdit();
            this.lblRegisteredStatus = new DevExpress.XtraEditors.LabelControl();
            this.panelHeader = new CYDETOR.TelroNex.LicenseControl.ModuleSettingHeaderControl();
            this.ckGSTCapitalGoodsAdjustment = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ckProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckMultiCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckMultiLocationStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAdvancedMultiUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckGL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckFOC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckConsignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckSales.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckPurchase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAdvancedFinancialReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckFilterByAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckBOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckRemoteCreditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPOSModules)).BeginInit();
            this.gcPOSModules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPOSStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPOSAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPOS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAdditionModules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlEditionModule)).BeginInit();
            this.gCtlEditionModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckGSTPartialExemption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckFilterByAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckActivityStream.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAssemblyOrderProcessing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckSalesOrderProcessing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckUnrealizedGainLoss.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckImportThirdPartyXml.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckMultiLevelAssembly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckLandingCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckMultiDimensionalAnalysis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckSerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckExportStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckItemPackage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckMultiDimensionalPriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckExportAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAdvancedCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckBasicMultiUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckBudget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckGSTCapitalGoodsAdjustment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ckProject
            // 
            resources.ApplyResources(this.ckProject, "ckProject");
            this.ckProject.Name = "ckProject";
            this.ckProject.Properties.Caption = resources.GetString("ckProject.Properties.Caption");
            // 
            // ckDepartment
            // 
            resources.ApplyResources(this.ckDepartment, "ckDepartment");
            this.ckDepartment.Name = "ckDepartment";
            this.ckDepartment.Properties.Caption = resources.GetString("ckDepartment.Properties.Caption");
            // 
            // ckMultiCurrency
            // 
            resources.ApplyResources(this.ckMultiCurrency, "ckMultiCurrency");
            this.ckMultiCurrency.Name = "ckMultiCurrency";
            this.ckMultiCurrency.Properties.Caption = resources.GetString("ckMultiCurrency.Properties.Caption");
            // 
            // ckMultiLocationStock
            // 
            resources.ApplyResources(this.ckMultiLocationStock, "ckMultiLocationStock");
            this.ckMultiLocationStock.Name = "ckMultiLocationStock";
            this.ckMultiLocationStock.Properties.Caption = resources.GetString("ckMultiLocationStock.Properties.Caption");
            // 
            // ckAdvancedMultiUOM
            // 
            resources.ApplyResources(this.ckAdvancedMultiUOM, "ckAdvancedMultiUOM");
            this.ckAdvancedMultiUOM.Name = "ckAdvancedMultiUOM";
            this.ckAdvancedMultiUOM.Properties.Caption = resources.GetString("ckAdvancedMultiUOM.Properties.Caption");
            // 
            // ckBatchNo
            // 
            resources.ApplyResources(this.ckBatchNo, "ckBatchNo");
            this.ckBatchNo.Name = "ckBatchNo";
            this.ckBatchNo.Properties.Caption = resources.GetString("ckBatchNo.Properties.Caption");
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // ckGL
            // 
            resources.ApplyResources(this.ckGL, "ckGL");
            this.ckGL.Name = "ckGL";
            this.ckGL.Properties.Caption = resources.GetString("ckGL.Properties.Caption");
            // 
            // ckAR
            // 
            resources.ApplyResources(this.ckAR, "ckAR");
            this.ckAR.Name = "ckAR";
            this.ckAR.Properties.Caption = resources.GetString("ckAR.Properties.Caption");
            // 
            // ckAP
            // 
            resources.ApplyResources(this.ckAP, "ckAP");
            this.ckAP.Name = "ckAP";
            this.ckAP.Properties.Caption = resources.GetString("ckAP.Properties.Caption");
            // 
            // ckBonusPoint
            // 
            resources.ApplyResources(this.ckBonusPoint, "ckBonusPoint");
            this.ckBonusPoint.Name = "ckBonusPoint";
            this.ckBonusPoint.Properties.Caption = resources.GetString("ckBonusPoint.Properties.Caption");
            // 
            // ckFOC
            // 
            resources.ApplyResources(this.ckFOC, "ckFOC");
            this.ckFOC.Name = "ckFOC";
            this.ckFOC.Properties.Caption = resources.GetString("ckFOC.Properties.Caption");
            // 
            // ckConsignment
            // 
            resources.ApplyResources(this.ckConsignment, "ckConsignment");
            this.ckConsignment.Name = "ckConsignment";
            this.ckConsignment.Properties.Caption = resources.GetString("ckConsignment.Properties.Caption");
            // 
            // ckSales
            // 
            resources.ApplyResources(this.ckSales, "ckSales");
            this.ckSales.Name = "ckSales";
            this.ckSales.Properties.Caption = resources.GetString("ckSales.Properties.Caption");
            // 
            // ckPurchase
            // 
            resources.ApplyResources(this.ckPurchase, "ckPurchase");
            this.ckPurchase.Name = "ckPurchase";
            this.ckPurchase.Properties.Caption = resources.GetString("ckPurchase.Properties.Caption");
            // 
            // ckStock
            // 
            resources.ApplyResources(this.ckStock, "ckStock");
            this.ckStock.Name = "ckStock";
            this.ckStock.Properties.Caption = resources.GetString("ckStock.Properties.Caption");
            // 
            // ckAdvancedFinancialReport
            // 
            resources.ApplyResources(this.ckAdvancedFinancialReport, "ckAdvancedFinancialReport");
            this.ckAdvancedFinancialReport.Name = "ckAdvancedFinancialReport";
            this.ckAdvancedFinancialReport.Properties.Caption = resources.GetString("ckAdvancedFinancialReport.Properties.Caption");
            // 
            // ckFilterByAgent
            // 
            resources.ApplyResources(this.ckFilterByAgent, "ckFilterByAgent");
            this.ckFilterByAgent.Name = "ckFilterByAgent";
            this.ckFilterByAgent.Properties.Caption = resources.GetString("ckFilterByAgent.Properties.Caption");
            // 
            // ckBOM
            // 
            resources.ApplyResources(this.ckBOM, "ckBOM");
            this.ckBOM.Name = "ckBOM";
            this.ckBOM.Properties.Caption = resources.GetString("ckBOM.Properties.Caption");
            // 
            // ckRemoteCreditControl
            // 
            resources.ApplyResources(this.ckRemoteCreditControl, "ckRemoteCreditControl");
            this.ckRemoteCreditControl.Name = "ckRemoteCreditControl";
            this.ckRemoteCreditControl.Properties.Caption = resources.GetString("ckRemoteCreditControl.Properties.Caption");
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.panelHeader);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.panelControl3);
            this.panelControl2.Controls.Add(this.gCtlAdditionModules);
            this.panelControl2.Controls.Add(this.gCtlEditionModule);
            this.panelControl2.Controls.Add(this.lblRegisteredStatus);
            this.panelControl2.Controls.Add(this.btnCancel);
            this.panelControl2.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.label3);
            this.panelControl3.Controls.Add(this.lblNetUsersForStock);
            this.panelControl3.Controls.Add(this.label1);
            this.panelControl3.Controls.Add(this.lblNetUsersForAccount);
            this.panelControl3.Controls.Add(this.label17);
            this.panelControl3.Controls.Add(this.label16);
            this.panelControl3.Controls.Add(this.gcPOSModules);
            this.panelControl3.Controls.Add(this.lblNetUsers);
            this.panelControl3.Controls.Add(this.lblInternetUsers);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblNetUsersForStock
            // 
            resources.ApplyResources(this.lblNetUsersForStock, "lblNetUsersForStock");
            this.lblNetUsersForStock.ForeColor = System.Drawing.Color.Blue;
            this.lblNetUsersForStock.Name = "lblNetUsersForStock";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblNetUsersForAccount
            // 
            resources.ApplyResources(this.lblNetUsersForAccount, "lblNetUsersForAccount");
            this.lblNetUsersForAccount.ForeColor = System.Drawing.Color.Blue;
            this.lblNetUsersForAccount.Name = "lblNetUsersForAccount";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // gcPOSModules
            // 
            this.gcPOSModules.Controls.Add(this.ckEdtPOSStock);
            this.gcPOSModules.Controls.Add(this.ckEdtPOSAccount);
            this.gcPOSModules.Controls.Add(this.ckEdtPOS);
            resources.ApplyResources(this.gcPOSModules, "gcPOSModules");
            this.gcPOSModules.Name = "gcPOSModules";
            // 
            // ckEdtPOSStock
            // 
            resources.ApplyResources(this.ckEdtPOSStock, "ckEdtPOSStock");
            this.ckEdtPOSStock.Name = "ckEdtPOSStock";
            this.ckEdtPOSStock.Properties.Caption = resources.GetString("ckEdtPOSStock.Properties.Caption");
            // 
            // ckEdtPOSAccount
            // 
            resources.ApplyResources(this.ckEdtPOSAccount, "ckEdtPOSAccount");
            this.ckEdtPOSAccount.Name = "ckEdtPOSAccount";
            this.ckEdtPOSAccount.Properties.Caption = resources.GetString("ckEdtPOSAccount.Properties.Caption");
            // 
            // ckEdtPOS
            // 
            resources.ApplyResources(this.ckEdtPOS, "ckEdtPOS");
            this.ckEdtPOS.Name = "ckEdtPOS";
            this.ckEdtPOS.Properties.Caption = resources.GetString("ckEdtPOS.Properties.Caption");
            // 
            // lblNetUsers
            // 
            resources.ApplyResources(this.lblNetUsers, "lblNetUsers");
            this.lblNetUsers.ForeColor = System.Drawing.Color.Blue;
            this.lblNetUsers.Name = "lblNetUsers";
            // 
            // lblInternetUsers
            // 
            resources.ApplyResources(this.lblInternetUsers, "lblInternetUsers");
            this.lblInternetUsers.ForeColor = System.Drawing.Color.Blue;
            this.lblInternetUsers.Name = "lblInternetUsers";
            // 
            // gCtlAdditionModules
            // 
            resources.ApplyResources(this.gCtlAdditionModules, "gCtlAdditionModules");
            this.gCtlAdditionModules.Name = "gCtlAdditionModules";
            // 
            // gCtlEditionModule
            // 
            this.gCtlEditionModule.Controls.Add(this.ckGSTCapitalGoodsAdjustment);
            this.gCtlEditionModule.Controls.Add(this.ckGSTPartialExemption);
            this.gCtlEditionModule.Controls.Add(this.ckFilterByAccount);
            this.gCtlEditionModule.Controls.Add(this.ckActivityStream);
            this.gCtlEditionModule.Controls.Add(this.ckAssemblyOrderProcessing);
            this.gCtlEditionModule.Controls.Add(this.ckSalesOrderProcessing);
            this.gCtlEditionModule.Controls.Add(this.ckUnrealizedGainLoss);
            this.gCtlEditionModule.Controls.Add(this.ckImportThirdPartyXml);
            this.gCtlEditionModule.Controls.Add(this.ckMultiLevelAssembly);
            this.gCtlEditionModule.Controls.Add(this.ckGL);
            this.gCtlEditionModule.Controls.Add(this.ckLandingCost);
            this.gCtlEditionModule.Controls.Add(this.ckSales);
            this.gCtlEditionModule.Controls.Add(this.ckMultiDimensionalAnalysis);
            this.gCtlEditionModule.Controls.Add(this.ckPurchase);
            this.gCtlEditionModule.Controls.Add(this.ckStock);
            this.gCtlEditionModule.Controls.Add(this.ckSerialNo);
            this.gCtlEditionModule.Controls.Add(this.ckExportStock);
            this.gCtlEditionModule.Controls.Add(this.ckAdvancedFinancialReport);
            this.gCtlEditionModule.Controls.Add(this.ckItemPackage);
            this.gCtlEditionModule.Controls.Add(this.ckFilterByAgent);
            this.gCtlEditionModule.Controls.Add(this.ckMultiDimensionalPriceBook);
            this.gCtlEditionModule.Controls.Add(this.ckExportAccount);
            this.gCtlEditionModule.Controls.Add(this.ckBOM);
            this.gCtlEditionModule.Controls.Add(this.ckRemoteCreditControl);
            this.gCtlEditionModule.Controls.Add(this.ckAdvancedCurrency);
            this.gCtlEditionModule.Controls.Add(this.ckProject);
            this.gCtlEditionModule.Controls.Add(this.ckConsignment);
            this.gCtlEditionModule.Controls.Add(this.ckDepartment);
            this.gCtlEditionModule.Controls.Add(this.ckMultiCurrency);
            this.gCtlEditionModule.Controls.Add(this.ckFOC);
            this.gCtlEditionModule.Controls.Add(this.ckMultiLocationStock);
            this.gCtlEditionModule.Controls.Add(this.ckAdvancedMultiUOM);
            this.gCtlEditionModule.Controls.Add(this.ckBonusPoint);
            this.gCtlEditionModule.Controls.Add(this.ckBatchNo);
            this.gCtlEditionModule.Controls.Add(this.ckBasicMultiUOM);
            this.gCtlEditionModule.Controls.Add(this.ckBudget);
            this.gCtlEditionModule.Controls.Add(this.ckAP);
            this.gCtlEditionModule.Controls.Add(this.ckAR);
            resources.ApplyResources(this.gCtlEditionModule, "gCtlEditionModule");
            this.gCtlEditionModule.Name = "gCtlEditionModule";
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
            // ckActivityStream
            // 
            resources.ApplyResources(this.ckActivityStream, "ckActivityStream");
            this.ckActivityStream.Name = "ckActivityStream";
            this.ckActivityStream.Properties.Caption = resources.GetString("ckActivityStream.Properties.Caption");
            // 
            // ckAssemblyOrderProcessing
            // 
            resources.ApplyResources(this.ckAssemblyOrderProcessing, "ckAssemblyOrderProcessing");
            this.ckAssemblyOrderProcessing.Name = "ckAssemblyOrderProcessing";
            this.ckAssemblyOrderProcessing.Properties.Caption = resources.GetString("ckAssemblyOrderProcessing.Properties.Caption");
            // 
            // ckSalesOrderProcessing
            // 
            resources.ApplyResources(this.ckSalesOrderProcessing, "ckSalesOrderProcessing");
            this.ckSalesOrderProcessing.Name = "ckSalesOrderProcessing";
            this.ckSalesOrderProcessing.Properties.Caption = resources.GetString("ckSalesOrderProcessing.Properties.Caption");
            // 
            // ckUnrealizedGainLoss
            // 
            resources.ApplyResources(this.ckUnrealizedGainLoss, "ckUnrealizedGainLoss");
            this.ckUnrealizedGainLoss.Name = "ckUnrealizedGainLoss";
            this.ckUnrealizedGainLoss.Properties.Caption = resources.GetString("ckUnrealizedGainLoss.Properties.Caption");
            // 
            // ckImportThirdPartyXml
            // 
            resources.ApplyResources(this.ckImportThirdPartyXml, "ckImportThirdPartyXml");
            this.ckImportThirdPartyXml.Name = "ckImportThirdPartyXml";
            this.ckImportThirdPartyXml.Properties.Caption = resources.GetString("ckImportThirdPartyXml.Properties.Caption");
            // 
            // ckMultiLevelAssembly
            // 
            resources.ApplyResources(this.ckMultiLevelAssembly, "ckMultiLevelAssembly");
            this.ckMultiLevelAssembly.Name = "ckMultiLevelAssembly";
            this.ckMultiLevelAssembly.Properties.Caption = resources.GetString("ckMultiLevelAssembly.Properties.Caption");
            // 
            // ckLandingCost
            // 
            resources.ApplyResources(this.ckLandingCost, "ckLandingCost");
            this.ckLandingCost.Name = "ckLandingCost";
            this.ckLandingCost.Properties.Caption = resources.GetString("ckLandingCost.Properties.Caption");
            // 
            // ckMultiDimensionalAnalysis
            // 
            resources.ApplyResources(this.ckMultiDimensionalAnalysis, "ckMultiDimensionalAnalysis");
            this.ckMultiDimensionalAnalysis.Name = "ckMultiDimensionalAnalysis";
            this.ckMultiDimensionalAnalysis.Properties.Caption = resources.GetString("ckMultiDimensionalAnalysis.Properties.Caption");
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
            // ckItemPackage
            // 
            resources.ApplyResources(this.ckItemPackage, "ckItemPackage");
            this.ckItemPackage.Name = "ckItemPackage";
            this.ckItemPackage.Properties.Caption = resources.GetString("ckItemPackage.Properties.Caption");
            // 
            // ckMultiDimensionalPriceBook
            // 
            resources.ApplyResources(this.ckMultiDimensionalPriceBook, "ckMultiDimensionalPriceBook");
            this.ckMultiDimensionalPriceBook.Name = "ckMultiDimensionalPriceBook";
            this.ckMultiDimensionalPriceBook.Properties.Caption = resources.GetString("ckMultiDimensionalPriceBook.Properties.Caption");
            // 
            // ckExportAccount
            // 
            resources.ApplyResources(this.ckExportAccount, "ckExportAccount");
            this.ckExportAccount.Name = "ckExportAccount";
            this.ckExportAccount.Properties.Caption = resources.GetString("ckExportAccount.Properties.Caption");
            // 
            // ckAdvancedCurrency
            // 
            resources.ApplyResources(this.ckAdvancedCurrency, "ckAdvancedCurrency");
            this.ckAdvancedCurrency.Name = "ckAdvancedCurrency";
            this.ckAdvancedCurrency.Properties.Caption = resources.GetString("ckAdvancedCurrency.Properties.Caption");
            // 
            // ckBasicMultiUOM
            // 
            resources.ApplyResources(this.ckBasicMultiUOM, "ckBasicMultiUOM");
            this.ckBasicMultiUOM.Name = "ckBasicMultiUOM";
            this.ckBasicMultiUOM.Properties.Caption = resources.GetString("ckBasicMultiUOM.Properties.Caption");
            // 
            // ckBudget
            // 
            resources.ApplyResources(this.ckBudget, "ckBudget");
            this.ckBudget.Name = "ckBudget";
            this.ckBudget.Properties.Caption = resources.GetString("ckBudget.Properties.Caption");
            // 
            // lblRegisteredStatus
            // 
            this.lblRegisteredStatus.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblRegisteredStatus.Appearance.Font")));
            this.lblRegisteredStatus.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblRegisteredStatus.Appearance.ForeColor")));
            resources.ApplyResources(this.lblRegisteredStatus, "lblRegisteredStatus");
            this.lblRegisteredStatus.Name = "lblRegisteredStatus";
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // ckGSTCapitalGoodsAdjustment
            // 
            resources.ApplyResources(this.ckGSTCapitalGoodsAdjustment, "ckGSTCapitalGoodsAdjustment");
            this.ckGSTCapitalGoodsAdjustment.Name = "ckGSTCapitalGoodsAdjustment";
            this.ckGSTCapitalGoodsAdjustment.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            // 
            // FormModuleSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelControl1);
            this.Name = "FormModuleSetting";
            this.Load += new System.EventHandler(this.FormModuleSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ckProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckMultiCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckMultiLocationStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAdvancedMultiUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckGL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckFOC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckConsignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckSales.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckPurchase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAdvancedFinancialReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckFilterByAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckBOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckRemoteCreditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPOSModules)).EndInit();
            this.gcPOSModules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPOSStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPOSAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPOS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAdditionModules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlEditionModule)).EndInit();
            this.gCtlEditionModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckGSTPartialExemption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckFilterByAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckActivityStream.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAssemblyOrderProcessing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckSalesOrderProcessing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckUnrealizedGainLoss.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckImportThirdPartyXml.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckMultiLevelAssembly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckLandingCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckMultiDimensionalAnalysis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckSerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckExportStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckItemPackage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckMultiDimensionalPriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckExportAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAdvancedCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckBasicMultiUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckBudget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckGSTCapitalGoodsAdjustment.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.CheckEdit ckActivityStream;
        private DevExpress.XtraEditors.CheckEdit ckAdvancedCurrency;
        private DevExpress.XtraEditors.CheckEdit ckAdvancedFinancialReport;
        private DevExpress.XtraEditors.CheckEdit ckAdvancedMultiUOM;
        private DevExpress.XtraEditors.CheckEdit ckAP;
        private DevExpress.XtraEditors.CheckEdit ckAR;
        private DevExpress.XtraEditors.CheckEdit ckAssemblyOrderProcessing;
        private DevExpress.XtraEditors.CheckEdit ckBasicMultiUOM;
        private DevExpress.XtraEditors.CheckEdit ckBatchNo;
        private DevExpress.XtraEditors.CheckEdit ckBOM;
        private DevExpress.XtraEditors.CheckEdit ckBonusPoint;
        private DevExpress.XtraEditors.CheckEdit ckBudget;
        private DevExpress.XtraEditors.CheckEdit ckConsignment;
        private DevExpress.XtraEditors.CheckEdit ckDepartment;
        private DevExpress.XtraEditors.CheckEdit ckExportAccount;
        private DevExpress.XtraEditors.CheckEdit ckExportStock;
        private DevExpress.XtraEditors.CheckEdit ckFilterByAgent;
        private DevExpress.XtraEditors.CheckEdit ckFOC;
        private DevExpress.XtraEditors.CheckEdit ckGL;
        private DevExpress.XtraEditors.CheckEdit ckImportThirdPartyXml;
        private DevExpress.XtraEditors.CheckEdit ckItemPackage;
        private DevExpress.XtraEditors.CheckEdit ckLandingCost;
        private DevExpress.XtraEditors.CheckEdit ckMultiCurrency;
        private DevExpress.XtraEditors.CheckEdit ckMultiDimensionalAnalysis;
        private DevExpress.XtraEditors.CheckEdit ckMultiDimensionalPriceBook;
        private DevExpress.XtraEditors.CheckEdit ckMultiLevelAssembly;
        private DevExpress.XtraEditors.CheckEdit ckMultiLocationStock;
        private DevExpress.XtraEditors.CheckEdit ckProject;
        private DevExpress.XtraEditors.CheckEdit ckPurchase;
        private DevExpress.XtraEditors.CheckEdit ckRemoteCreditControl;
        private DevExpress.XtraEditors.CheckEdit ckSales;
        private DevExpress.XtraEditors.CheckEdit ckSalesOrderProcessing;
        private DevExpress.XtraEditors.CheckEdit ckSerialNo;
        private DevExpress.XtraEditors.CheckEdit ckStock;
        private DevExpress.XtraEditors.CheckEdit ckUnrealizedGainLoss;
        private DevExpress.XtraEditors.GroupControl gcPOSModules;
        private DevExpress.XtraEditors.GroupControl gCtlAdditionModules;
        private DevExpress.XtraEditors.GroupControl gCtlEditionModule;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private ModuleSettingHeaderControl panelHeader;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblInternetUsers;
        private System.Windows.Forms.Label lblNetUsers;
        private DevExpress.XtraEditors.LabelControl lblRegisteredStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblNetUsersForStock;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblNetUsersForAccount;
        private DevExpress.XtraEditors.CheckEdit ckEdtPOSAccount;
        private DevExpress.XtraEditors.CheckEdit ckEdtPOS;
        private DevExpress.XtraEditors.CheckEdit ckEdtPOSStock;
        private DevExpress.XtraEditors.CheckEdit ckFilterByAccount;
        private DevExpress.XtraEditors.CheckEdit ckGSTPartialExemption;
        private DevExpress.XtraEditors.CheckEdit ckGSTCapitalGoodsAdjustment;
    }
}
