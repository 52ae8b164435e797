/*
 * Sets up the Tools, Tax, Window and Help menus from the form's resources and wires each item to
 * its click handler. It then docks the bar controls and main panel, starts both timers, and hooks
 * the form's lifecycle and key events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Application;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Widget;

using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Ends the bar manager's initialization and resumes layout, so it must run after every
        /// item used here has been created. Both timers start enabled, so their tick handlers fire
        /// every 5 and 1 seconds, even before the form is shown.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            resources.ApplyResources(this.barBtnUDLMaintenance, "barBtnUDLMaintenance");
            this.barBtnUDLMaintenance.Id = 285;
            this.barBtnUDLMaintenance.Name = "barBtnUDLMaintenance";
            this.barBtnUDLMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barBtnUDLMaintenance_ItemClick);
            resources.ApplyResources(this.barBtnWithholdingTaxMaintenance, "barBtnWithholdingTaxMaintenance");
            this.barBtnWithholdingTaxMaintenance.Id = 348;
            this.barBtnWithholdingTaxMaintenance.Name = "barBtnWithholdingTaxMaintenance";
            this.barBtnWithholdingTaxMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barBtnWithholdingTaxMaintenance_ItemClick);
            resources.ApplyResources(this.barMenuTools, "barMenuTools");
            this.barMenuTools.Id = 94;
            this.barMenuTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnBackup),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnRestore, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAuditTrail, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportDesignCenter, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuChangeCode, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuPocketTelroNex),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnRecalculateStockCosting, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnClearNoTrxSerialNo, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnGlobalPriceChange),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPrintBarCode),     
	        new DevExpress.XtraBars.LinkPersistInfo(this.barBtnActivityStream, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnManageNotificationMessages),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNotificationInbox),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None,  this.barBtnOpenKIVFolder, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnPlugInsManager, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnNetworkUsersMonitor, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuProgramControl, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnClearCacheAndCriteria, "", true, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCurrentUserSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCustomizeMainMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.barBtnManageFiscalYear, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSystemOptionPolicy)});
            this.barMenuTools.Name = "barMenuTools";
            // 
            // barBtnBackup
            // 
            resources.ApplyResources(this.barBtnBackup, "barBtnBackup");
            this.barBtnBackup.Id = 115;
            this.barBtnBackup.Name = "barBtnBackup";
            this.barBtnBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnBackup_ItemClick);
            // 
            // barBtnRestore
            // 
            resources.ApplyResources(this.barBtnRestore, "barBtnRestore");
            this.barBtnRestore.Id = 144;
            this.barBtnRestore.Name = "barBtnRestore";
            this.barBtnRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRestore_ItemClick);
            // 
            // barBtnAuditTrail
            // 
            resources.ApplyResources(this.barBtnAuditTrail, "barBtnAuditTrail");
            this.barBtnAuditTrail.Id = 205;
            this.barBtnAuditTrail.Name = "barBtnAuditTrail";
            this.barBtnAuditTrail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAuditTrail_ItemClick);
            // 
            // barBtnReportDesignCenter
            // 
            resources.ApplyResources(this.barBtnReportDesignCenter, "barBtnReportDesignCenter");
            this.barBtnReportDesignCenter.Id = 95;
            this.barBtnReportDesignCenter.Name = "barBtnReportDesignCenter";
            this.barBtnReportDesignCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonReportDesigner_ItemClick);
            // 
            // barMenuChangeCode
            // 
            resources.ApplyResources(this.barMenuChangeCode, "barMenuChangeCode");
            this.barMenuChangeCode.Id = 155;
            this.barMenuChangeCode.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeAccNo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeBranch),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeCurrencyCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeDeptNo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeItemBatch),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeItemCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeItemUOM),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeItemUOMRate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeLocation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangePaymentMethod),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeProjNo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangePurchaseAgent),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeSalesAgent),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeTaxType),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeUserID),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeSerialNumber),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeMemberNo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeWithholdingTaxCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnChangeTariffCode)});
            this.barMenuChangeCode.Name = "barMenuChangeCode";
            // 
            // barBtnChangeAccNo
            // 
            resources.ApplyResources(this.barBtnChangeAccNo, "barBtnChangeAccNo");
            this.barBtnChangeAccNo.Id = 156;
            this.barBtnChangeAccNo.Name = "barBtnChangeAccNo";
            this.barBtnChangeAccNo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeAccNo_ItemClick);
            // 
            // barBtnChangeBranch
            // 
            resources.ApplyResources(this.barBtnChangeBranch, "barBtnChangeBranch");
            this.barBtnChangeBranch.Id = 157;
            this.barBtnChangeBranch.Name = "barBtnChangeBranch";
            this.barBtnChangeBranch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick_1);
            // 
            // barBtnChangeCurrencyCode
            // 
            resources.ApplyResources(this.barBtnChangeCurrencyCode, "barBtnChangeCurrencyCode");
            this.barBtnChangeCurrencyCode.Id = 161;
            this.barBtnChangeCurrencyCode.Name = "barBtnChangeCurrencyCode";
            this.barBtnChangeCurrencyCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeCurrencyCode_ItemClick);
            // 
            // barBtnChangeDeptNo
            // 
            resources.ApplyResources(this.barBtnChangeDeptNo, "barBtnChangeDeptNo");
            this.barBtnChangeDeptNo.Id = 207;
            this.barBtnChangeDeptNo.Name = "barBtnChangeDeptNo";
            this.barBtnChangeDeptNo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeDeptNo_ItemClick);
            // 
            // barBtnChangeItemBatch
            // 
            resources.ApplyResources(this.barBtnChangeItemBatch, "barBtnChangeItemBatch");
            this.barBtnChangeItemBatch.Id = 231;
            this.barBtnChangeItemBatch.Name = "barBtnChangeItemBatch";
            this.barBtnChangeItemBatch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeItemBatch_ItemClick);
            // 
            // barBtnChangeItemCode
            // 
            resources.ApplyResources(this.barBtnChangeItemCode, "barBtnChangeItemCode");
            this.barBtnChangeItemCode.Id = 158;
            this.barBtnChangeItemCode.Name = "barBtnChangeItemCode";
            this.barBtnChangeItemCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeItemCode_ItemClick);
            // 
            // barBtnChangeItemUOM
            // 
            resources.ApplyResources(this.barBtnChangeItemUOM, "barBtnChangeItemUOM");
            this.barBtnChangeItemUOM.Id = 159;
            this.barBtnChangeItemUOM.Name = "barBtnChangeItemUOM";
            this.barBtnChangeItemUOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeItemUOM_ItemClick);
            // 
            // barBtnChangeItemUOMRate
            // 
            resources.ApplyResources(this.barBtnChangeItemUOMRate, "barBtnChangeItemUOMRate");
            this.barBtnChangeItemUOMRate.Id = 299;
            this.barBtnChangeItemUOMRate.Name = "barBtnChangeItemUOMRate";
            this.barBtnChangeItemUOMRate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeItemUOMRate_ItemClick);
            // 
            // barBtnChangeLocation
            // 
            resources.ApplyResources(this.barBtnChangeLocation, "barBtnChangeLocation");
            this.barBtnChangeLocation.Id = 216;
            this.barBtnChangeLocation.Name = "barBtnChangeLocation";
            this.barBtnChangeLocation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeLocation_ItemClick);
            // 
            // barBtnChangePaymentMethod
            // 
            resources.ApplyResources(this.barBtnChangePaymentMethod, "barBtnChangePaymentMethod");
            this.barBtnChangePaymentMethod.Id = 309;
            this.barBtnChangePaymentMethod.Name = "barBtnChangePaymentMethod";
            this.barBtnChangePaymentMethod.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangePaymentMethod_ItemClick);
            // 
            // barBtnChangeProjNo
            // 
            resources.ApplyResources(this.barBtnChangeProjNo, "barBtnChangeProjNo");
            this.barBtnChangeProjNo.Id = 206;
            this.barBtnChangeProjNo.Name = "barBtnChangeProjNo";
            this.barBtnChangeProjNo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeProjNo_ItemClick);
            // 
            // barBtnChangePurchaseAgent
            // 
            resources.ApplyResources(this.barBtnChangePurchaseAgent, "barBtnChangePurchaseAgent");
            this.barBtnChangePurchaseAgent.Id = 235;
            this.barBtnChangePurchaseAgent.Name = "barBtnChangePurchaseAgent";
            this.barBtnChangePurchaseAgent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangePurchaseAgent_ItemClick);
            // 
            // barBtnChangeSalesAgent
            // 
            resources.ApplyResources(this.barBtnChangeSalesAgent, "barBtnChangeSalesAgent");
            this.barBtnChangeSalesAgent.Id = 234;
            this.barBtnChangeSalesAgent.Name = "barBtnChangeSalesAgent";
            this.barBtnChangeSalesAgent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeSalesAgent_ItemClick);
            // 
            // barBtnChangeTaxType
            // 
            resources.ApplyResources(this.barBtnChangeTaxType, "barBtnChangeTaxType");
            this.barBtnChangeTaxType.Id = 160;
            this.barBtnChangeTaxType.Name = "barBtnChangeTaxType";
            this.barBtnChangeTaxType.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeTaxType_ItemClick);
            // 
            // barBtnChangeUserID
            // 
            resources.ApplyResources(this.barBtnChangeUserID, "barBtnChangeUserID");
            this.barBtnChangeUserID.Id = 162;
            this.barBtnChangeUserID.Name = "barBtnChangeUserID";
            this.barBtnChangeUserID.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeUserID_ItemClick);
            // 
            // barBtnChangeSerialNumber
            // 
            resources.ApplyResources(this.barBtnChangeSerialNumber, "barBtnChangeSerialNumber");
            this.barBtnChangeSerialNumber.Id = 295;
            this.barBtnChangeSerialNumber.Name = "barBtnChangeSerialNumber";
            this.barBtnChangeSerialNumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeSerialNumber_ItemClick);
            // 
            // barBtnChangeMemberNo
            // 
            resources.ApplyResources(this.barBtnChangeMemberNo, "barBtnChangeMemberNo");
            this.barBtnChangeMemberNo.Id = 336;
            this.barBtnChangeMemberNo.Name = "barBtnChangeMemberNo";
            this.barBtnChangeMemberNo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeMemberNo_ItemClick);
            // 
            // barBtnChangeWithholdingTaxCode
            // 
            resources.ApplyResources(this.barBtnChangeWithholdingTaxCode, "barBtnChangeWithholdingTaxCode");
            this.barBtnChangeWithholdingTaxCode.Id = 349;
            this.barBtnChangeWithholdingTaxCode.Name = "barBtnChangeWithholdingTaxCode";
            this.barBtnChangeWithholdingTaxCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeWithholdingTaxCode_ItemClick);
            // 
            // barBtnChangeTariffCode
            // 
            resources.ApplyResources(this.barBtnChangeTariffCode, "barBtnChangeTariffCode");
            this.barBtnChangeTariffCode.Id = 356;
            this.barBtnChangeTariffCode.Name = "barBtnChangeTariffCode";
            this.barBtnChangeTariffCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnChangeTariffCode_ItemClick);
            // 
            // barMenuPocketTelroNex
            // 
            resources.ApplyResources(this.barMenuPocketTelroNex, "barMenuPocketTelroNex");
            this.barMenuPocketTelroNex.Id = 253;
            this.barMenuPocketTelroNex.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPASync),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPAProfileMaintenance)});
            this.barMenuPocketTelroNex.Name = "barMenuPocketTelroNex";
            // 
            // barBtnPASync
            // 
            resources.ApplyResources(this.barBtnPASync, "barBtnPASync");
            this.barBtnPASync.Id = 251;
            this.barBtnPASync.Name = "barBtnPASync";
            this.barBtnPASync.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPASync_ItemClick);
            // 
            // barBtnPAProfileMaintenance
            // 
            resources.ApplyResources(this.barBtnPAProfileMaintenance, "barBtnPAProfileMaintenance");
            this.barBtnPAProfileMaintenance.Id = 252;
            this.barBtnPAProfileMaintenance.Name = "barBtnPAProfileMaintenance";
            this.barBtnPAProfileMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPAProfileMaintenance_ItemClick);
            // 
            // barBtnRecalculateStockCosting
            // 
            resources.ApplyResources(this.barBtnRecalculateStockCosting, "barBtnRecalculateStockCosting");
            this.barBtnRecalculateStockCosting.Id = 104;
            this.barBtnRecalculateStockCosting.Name = "barBtnRecalculateStockCosting";
            this.barBtnRecalculateStockCosting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barRecalculateStockCosting_ItemClick);
            // 
            // barBtnClearNoTrxSerialNo
            // 
            resources.ApplyResources(this.barBtnClearNoTrxSerialNo, "barBtnClearNoTrxSerialNo");
            this.barBtnClearNoTrxSerialNo.Id = 289;
            this.barBtnClearNoTrxSerialNo.Name = "barBtnClearNoTrxSerialNo";
            this.barBtnClearNoTrxSerialNo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnClearNoTrxSerialNo_ItemClick);
            // 
            // barBtnGlobalPriceChange
            // 
            resources.ApplyResources(this.barBtnGlobalPriceChange, "barBtnGlobalPriceChange");
            this.barBtnGlobalPriceChange.Id = 249;
            this.barBtnGlobalPriceChange.Name = "barBtnGlobalPriceChange";
            this.barBtnGlobalPriceChange.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnGlobalPriceChange_ItemClick);
            // 
            // barBtnPrintBarCode
            // 
            resources.ApplyResources(this.barBtnPrintBarCode, "barBtnPrintBarCode");
            this.barBtnPrintBarCode.Id = 248;
            this.barBtnPrintBarCode.Name = "barBtnPrintBarCode";
            this.barBtnPrintBarCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPrintBarCode_ItemClick);
            // 
            // barBtnActivityStream
            // 
            resources.ApplyResources(this.barBtnActivityStream, "barBtnActivityStream");
            this.barBtnActivityStream.Id = 290;
            this.barBtnActivityStream.Name = "barBtnActivityStream";
            this.barBtnActivityStream.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnActivityStream_ItemClick);
            // 
            // barBtnManageNotificationMessages
            // 
            resources.ApplyResources(this.barBtnManageNotificationMessages, "barBtnManageNotificationMessages");
            this.barBtnManageNotificationMessages.Id = 246;
            this.barBtnManageNotificationMessages.Name = "barBtnManageNotificationMessages";
            this.barBtnManageNotificationMessages.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnManageNotificationMessages_ItemClick);
            // 
            // barBtnNotificationInbox
            // 
            resources.ApplyResources(this.barBtnNotificationInbox, "barBtnNotificationInbox");
            this.barBtnNotificationInbox.Id = 245;
            this.barBtnNotificationInbox.Name = "barBtnNotificationInbox";
            this.barBtnNotificationInbox.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnNotification_ItemClick);
            // 
            // barBtnOpenKIVFolder
            // 
            resources.ApplyResources(this.barBtnOpenKIVFolder, "barBtnOpenKIVFolder");
            this.barBtnOpenKIVFolder.Id = 185;
            this.barBtnOpenKIVFolder.Name = "barBtnOpenKIVFolder";
            this.barBtnOpenKIVFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnOpenKIVFolder_ItemClick);
            // 
            // barBtnPlugInsManager
            // 
            resources.ApplyResources(this.barBtnPlugInsManager, "barBtnPlugInsManager");
            this.barBtnPlugInsManager.Id = 225;
            this.barBtnPlugInsManager.Name = "barBtnPlugInsManager";
            this.barBtnPlugInsManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPlugInsManager_ItemClick);
            // 
            // barBtnNetworkUsersMonitor
            // 
            resources.ApplyResources(this.barBtnNetworkUsersMonitor, "barBtnNetworkUsersMonitor");
            this.barBtnNetworkUsersMonitor.Id = 254;
            this.barBtnNetworkUsersMonitor.Name = "barBtnNetworkUsersMonitor";
            this.barBtnNetworkUsersMonitor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnNetworkUsersMonitor_ItemClick);
            // 
            // barMenuProgramControl
            // 
            resources.ApplyResources(this.barMenuProgramControl, "barMenuProgramControl");
            this.barMenuProgramControl.Id = 270;
            this.barMenuProgramControl.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnProductEdition),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnModuleSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnLicenseControl)});
            this.barMenuProgramControl.Name = "barMenuProgramControl";
            // 
            // barBtnProductEdition
            // 
            resources.ApplyResources(this.barBtnProductEdition, "barBtnProductEdition");
            this.barBtnProductEdition.Id = 264;
            this.barBtnProductEdition.Name = "barBtnProductEdition";
            this.barBtnProductEdition.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnProductEdition_ItemClick);
            // 
            // barBtnModuleSetting
            // 
            resources.ApplyResources(this.barBtnModuleSetting, "barBtnModuleSetting");
            this.barBtnModuleSetting.Id = 44;
            this.barBtnModuleSetting.Name = "barBtnModuleSetting";
            this.barBtnModuleSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem35_ItemClick);
            // 
            // barBtnLicenseControl
            // 
            resources.ApplyResources(this.barBtnLicenseControl, "barBtnLicenseControl");
            this.barBtnLicenseControl.Id = 193;
            this.barBtnLicenseControl.Name = "barBtnLicenseControl";
            this.barBtnLicenseControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnLicenseCode_ItemClick);
            // 
            // barBtnClearCacheAndCriteria
            // 
            resources.ApplyResources(this.barBtnClearCacheAndCriteria, "barBtnClearCacheAndCriteria");
            this.barBtnClearCacheAndCriteria.Id = 180;
            this.barBtnClearCacheAndCriteria.Name = "barBtnClearCacheAndCriteria";
            this.barBtnClearCacheAndCriteria.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnClearCacheAndCriteria_ItemClick);
            // 
            // barBtnCurrentUserSettings
            // 
            resources.ApplyResources(this.barBtnCurrentUserSettings, "barBtnCurrentUserSettings");
            this.barBtnCurrentUserSettings.Id = 186;
            this.barBtnCurrentUserSettings.Name = "barBtnCurrentUserSettings";
            this.barBtnCurrentUserSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCurrentUserSettings_ItemClick);
            // 
            // barBtnCustomizeMainMenu
            // 
            resources.ApplyResources(this.barBtnCustomizeMainMenu, "barBtnCustomizeMainMenu");
            this.barBtnCustomizeMainMenu.Id = 338;
            this.barBtnCustomizeMainMenu.Name = "barBtnCustomizeMainMenu";
            this.barBtnCustomizeMainMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCustomizeMainMenu_ItemClick);
            // 
            // barBtnManageFiscalYear
            // 
            resources.ApplyResources(this.barBtnManageFiscalYear, "barBtnManageFiscalYear");
            this.barBtnManageFiscalYear.Id = 258;
            this.barBtnManageFiscalYear.Name = "barBtnManageFiscalYear";
            this.barBtnManageFiscalYear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnManageFiscalYear_ItemClick);
            // 
            // barBtnOptions
            // 
            resources.ApplyResources(this.barBtnOptions, "barBtnOptions");
            this.barBtnOptions.Id = 84;
            this.barBtnOptions.Name = "barBtnOptions";
            this.barBtnOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem75_ItemClick);
            // 
            // barBtnSystemOptionPolicy
            // 
            resources.ApplyResources(this.barBtnSystemOptionPolicy, "barBtnSystemOptionPolicy");
            this.barBtnSystemOptionPolicy.Id = 286;
            this.barBtnSystemOptionPolicy.Name = "barBtnSystemOptionPolicy";
            this.barBtnSystemOptionPolicy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSystemOptionPolicy_ItemClick);
            // 
            // barMenuTax
            // 
            resources.ApplyResources(this.barMenuTax, "barMenuTax");
            this.barMenuTax.CategoryGuid = new System.Guid("1e287183-54de-4ce7-bac2-be409eea481b");
            this.barMenuTax.Id = 331;
            this.barMenuTax.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTaxCodeMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTariffMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTaxDocumentNoMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTaxTransactionListing, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTaxTransactionAuditTrail),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTaxTransactionChangedTracking),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnMonthlyTaxableAmountAnalysis),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuIRAS, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuGST),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuSST)});
            this.barMenuTax.Name = "barMenuTax";
            this.barMenuTax.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barBtnTaxCodeMaintenance
            // 
            resources.ApplyResources(this.barBtnTaxCodeMaintenance, "barBtnTaxCodeMaintenance");
            this.barBtnTaxCodeMaintenance.Id = 30;
            this.barBtnTaxCodeMaintenance.Name = "barBtnTaxCodeMaintenance";
            this.barBtnTaxCodeMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem20_ItemClick);
            // 
            // barBtnTariffMaintenance
            // 
            resources.ApplyResources(this.barBtnTariffMaintenance, "barBtnTariffMaintenance");
            this.barBtnTariffMaintenance.Id = 355;
            this.barBtnTariffMaintenance.Name = "barBtnTariffMaintenance";
            this.barBtnTariffMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTariffMaintenance_ItemClick);
            // 
            // barBtnTaxDocumentNoMaintenance
            // 
            resources.ApplyResources(this.barBtnTaxDocumentNoMaintenance, "barBtnTaxDocumentNoMaintenance");
            this.barBtnTaxDocumentNoMaintenance.Id = 327;
            this.barBtnTaxDocumentNoMaintenance.Name = "barBtnTaxDocumentNoMaintenance";
            this.barBtnTaxDocumentNoMaintenance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTaxDocNo_ItemClick);
            // 
            // barBtnTaxTransactionListing
            // 
            resources.ApplyResources(this.barBtnTaxTransactionListing, "barBtnTaxTransactionListing");
            this.barBtnTaxTransactionListing.Id = 179;
            this.barBtnTaxTransactionListing.Name = "barBtnTaxTransactionListing";
            this.barBtnTaxTransactionListing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTaxTransactionListing_ItemClick);
            // 
            // barBtnTaxTransactionAuditTrail
            // 
            resources.ApplyResources(this.barBtnTaxTransactionAuditTrail, "barBtnTaxTransactionAuditTrail");
            this.barBtnTaxTransactionAuditTrail.Id = 340;
            this.barBtnTaxTransactionAuditTrail.Name = "barBtnTaxTransactionAuditTrail";
            this.barBtnTaxTransactionAuditTrail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTaxTransactionAuditTrail_ItemClick);
            // 
            // barBtnTaxTransactionChangedTracking
            // 
            resources.ApplyResources(this.barBtnTaxTransactionChangedTracking, "barBtnTaxTransactionChangedTracking");
            this.barBtnTaxTransactionChangedTracking.Id = 341;
            this.barBtnTaxTransactionChangedTracking.Name = "barBtnTaxTransactionChangedTracking";
            this.barBtnTaxTransactionChangedTracking.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTaxTransactionChangedTracking_ItemClick);
            // 
            // barBtnMonthlyTaxableAmountAnalysis
            // 
            resources.ApplyResources(this.barBtnMonthlyTaxableAmountAnalysis, "barBtnMonthlyTaxableAmountAnalysis");
            this.barBtnMonthlyTaxableAmountAnalysis.Id = 344;
            this.barBtnMonthlyTaxableAmountAnalysis.Name = "barBtnMonthlyTaxableAmountAnalysis";
            this.barBtnMonthlyTaxableAmountAnalysis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMonthlyTaxableAmountAnalysis_ItemClick);
            // 
            // barMenuIRAS
            // 
            resources.ApplyResources(this.barMenuIRAS, "barMenuIRAS");
            this.barMenuIRAS.Id = 352;
            this.barMenuIRAS.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnGenerateIAF)});
            this.barMenuIRAS.Name = "barMenuIRAS";
            // 
            // barBtnGenerateIAF
            // 
            resources.ApplyResources(this.barBtnGenerateIAF, "barBtnGenerateIAF");
            this.barBtnGenerateIAF.Id = 287;
            this.barBtnGenerateIAF.Name = "barBtnGenerateIAF";
            this.barBtnGenerateIAF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnGenerateIAF_ItemClick);
            // 
            // barMenuGST
            // 
            resources.ApplyResources(this.barMenuGST, "barMenuGST");
            this.barMenuGST.Id = 350;
            this.barMenuGST.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnManageARBadDebt),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnManageAPBadDebt),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnGiftRule),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnGSTPartialExemptionMaint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnGSTCapitalGoodsMaint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnGSTCapitalGoodsAdjSchedule),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnGSTProcessor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnGSTInstantInfo)});
            this.barMenuGST.Name = "barMenuGST";
            // 
            // barBtnManageARBadDebt
            // 
            resources.ApplyResources(this.barBtnManageARBadDebt, "barBtnManageARBadDebt");
            this.barBtnManageARBadDebt.CategoryGuid = new System.Guid("1e287183-54de-4ce7-bac2-be409eea481b");
            this.barBtnManageARBadDebt.Id = 328;
            this.barBtnManageARBadDebt.Name = "barBtnManageARBadDebt";
            this.barBtnManageARBadDebt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnManageARBadDebt_ItemClick);
            // 
            // barBtnManageAPBadDebt
            // 
            resources.ApplyResources(this.barBtnManageAPBadDebt, "barBtnManageAPBadDebt");
            this.barBtnManageAPBadDebt.CategoryGuid = new System.Guid("1e287183-54de-4ce7-bac2-be409eea481b");
            this.barBtnManageAPBadDebt.Id = 330;
            this.barBtnManageAPBadDebt.Name = "barBtnManageAPBadDebt";
            this.barBtnManageAPBadDebt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnManageAPBadDebt_ItemClick);
            // 
            // barBtnGiftRule
            // 
            resources.ApplyResources(this.barBtnGiftRule, "barBtnGiftRule");
            this.barBtnGiftRule.Id = 337;
            this.barBtnGiftRule.Name = "barBtnGiftRule";
            this.barBtnGiftRule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnGift_ItemClick);
            // 
            // barBtnGSTPartialExemptionMaint
            // 
            resources.ApplyResources(this.barBtnGSTPartialExemptionMaint, "barBtnGSTPartialExemptionMaint");
            this.barBtnGSTPartialExemptionMaint.Id = 343;
            this.barBtnGSTPartialExemptionMaint.Name = "barBtnGSTPartialExemptionMaint";
            this.barBtnGSTPartialExemptionMaint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnGSTPartialExemptionMaint_ItemClick);
            // 
            // barBtnGSTCapitalGoodsMaint
            // 
            resources.ApplyResources(this.barBtnGSTCapitalGoodsMaint, "barBtnGSTCapitalGoodsMaint");
            this.barBtnGSTCapitalGoodsMaint.Id = 346;
            this.barBtnGSTCapitalGoodsMaint.Name = "barBtnGSTCapitalGoodsMaint";
            this.barBtnGSTCapitalGoodsMaint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnGSTCapitalGoodsMaint_ItemClick);
            // 
            // barBtnGSTCapitalGoodsAdjSchedule
            // 
            resources.ApplyResources(this.barBtnGSTCapitalGoodsAdjSchedule, "barBtnGSTCapitalGoodsAdjSchedule");
            this.barBtnGSTCapitalGoodsAdjSchedule.Id = 347;
            this.barBtnGSTCapitalGoodsAdjSchedule.Name = "barBtnGSTCapitalGoodsAdjSchedule";
            this.barBtnGSTCapitalGoodsAdjSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnGSTCapitalGoodsAdjSchedule_ItemClick);
            // 
            // barBtnGSTProcessor
            // 
            resources.ApplyResources(this.barBtnGSTProcessor, "barBtnGSTProcessor");
            this.barBtnGSTProcessor.CategoryGuid = new System.Guid("1e287183-54de-4ce7-bac2-be409eea481b");
            this.barBtnGSTProcessor.Id = 329;
            this.barBtnGSTProcessor.Name = "barBtnGSTProcessor";
            this.barBtnGSTProcessor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnGSTProcessor_ItemClick);
            // 
            // barBtnGSTInstantInfo
            // 
            resources.ApplyResources(this.barBtnGSTInstantInfo, "barBtnGSTInstantInfo");
            this.barBtnGSTInstantInfo.Id = 339;
            this.barBtnGSTInstantInfo.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt))));
            this.barBtnGSTInstantInfo.Name = "barBtnGSTInstantInfo";
            this.barBtnGSTInstantInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnGSTInstantInfo_ItemClick);
            // 
            // barMenuSST
            // 
            resources.ApplyResources(this.barMenuSST, "barMenuSST");
            this.barMenuSST.Id = 351;
            this.barMenuSST.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTaxPaymentCollection),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnOutstandingServiceTaxListing),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSSTProcessor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSSTInstantInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSST02AGenerator)});
            this.barMenuSST.Name = "barMenuSST";
            // 
            // barBtnTaxPaymentCollection
            // 
            resources.ApplyResources(this.barBtnTaxPaymentCollection, "barBtnTaxPaymentCollection");
            this.barBtnTaxPaymentCollection.Id = 357;
            this.barBtnTaxPaymentCollection.Name = "barBtnTaxPaymentCollection";
            this.barBtnTaxPaymentCollection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTaxPaymentCollection_ItemClick);
            // 
            // barBtnSSTProcessor
            // 
            resources.ApplyResources(this.barBtnSSTProcessor, "barBtnSSTProcessor");
            this.barBtnSSTProcessor.Id = 353;
            this.barBtnSSTProcessor.Name = "barBtnSSTProcessor";
            this.barBtnSSTProcessor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSSTProcessor_ItemClick);
            // 
            // barBtnSSTInstantInfo
            // 
            resources.ApplyResources(this.barBtnSSTInstantInfo, "barBtnSSTInstantInfo");
            this.barBtnSSTInstantInfo.Id = 354;
            this.barBtnSSTInstantInfo.Name = "barBtnSSTInstantInfo";
            this.barBtnSSTInstantInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSSTInstantInfo_ItemClick);
            // 
            // barBtnSST02AGenerator
            // 
            resources.ApplyResources(this.barBtnSST02AGenerator, "barBtnSST02AGenerator");
            this.barBtnSST02AGenerator.Id = 358;
            this.barBtnSST02AGenerator.Name = "barBtnSST02AGenerator";
            this.barBtnSST02AGenerator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSST02AGenerator_ItemClick);
            // 
            // barMenuWindow
            // 
            resources.ApplyResources(this.barMenuWindow, "barMenuWindow");
            this.barMenuWindow.Id = 86;
            this.barMenuWindow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSendToBack),
            new DevExpress.XtraBars.LinkPersistInfo(this.barListItemWindowList, true)});
            this.barMenuWindow.Name = "barMenuWindow";
            // 
            // barBtnSendToBack
            // 
            resources.ApplyResources(this.barBtnSendToBack, "barBtnSendToBack");
            this.barBtnSendToBack.Id = 88;
            this.barBtnSendToBack.Name = "barBtnSendToBack";
            this.barBtnSendToBack.Tag = "AlwaysOn";
            this.barBtnSendToBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSendToBack_ItemClick);
            // 
            // barListItemWindowList
            // 
            resources.ApplyResources(this.barListItemWindowList, "barListItemWindowList");
            this.barListItemWindowList.Id = 89;
            this.barListItemWindowList.Name = "barListItemWindowList";
            this.barListItemWindowList.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.barListItemWindowList_ListItemClick);
            this.barListItemWindowList.GetItemData += new System.EventHandler(this.barListItemWindowList_GetItemData);
            // 
            // barMenuHelp
            // 
            resources.ApplyResources(this.barMenuHelp, "barMenuHelp");
            this.barMenuHelp.Id = 282;
            this.barMenuHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnHelpSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnContents),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnIndex),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTelroNexForum, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnLearningTelroNexAccountingOnYouTube),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnAbout, true)});
            this.barMenuHelp.Name = "barMenuHelp";
            // 
            // barBtnHelpSearch
            // 
            resources.ApplyResources(this.barBtnHelpSearch, "barBtnHelpSearch");
            this.barBtnHelpSearch.Id = 294;
            this.barBtnHelpSearch.Name = "barBtnHelpSearch";
            this.barBtnHelpSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnHelpSearch_ItemClick);
            // 
            // barBtnContents
            // 
            resources.ApplyResources(this.barBtnContents, "barBtnContents");
            this.barBtnContents.Id = 292;
            this.barBtnContents.Name = "barBtnContents";
            this.barBtnContents.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnContents_ItemClick);
            // 
            // barBtnIndex
            // 
            resources.ApplyResources(this.barBtnIndex, "barBtnIndex");
            this.barBtnIndex.Id = 293;
            this.barBtnIndex.Name = "barBtnIndex";
            this.barBtnIndex.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnIndex_ItemClick);
            // 
            // barBtnTelroNexForum
            // 
            resources.ApplyResources(this.barBtnTelroNexForum, "barBtnTelroNexForum");
            this.barBtnTelroNexForum.Id = 283;
            this.barBtnTelroNexForum.Name = "barBtnTelroNexForum";
            this.barBtnTelroNexForum.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTelroNexForum_ItemClick);
            // 
            // barBtnLearningTelroNexAccountingOnYouTube
            // 
            resources.ApplyResources(this.barBtnLearningTelroNexAccountingOnYouTube, "barBtnLearningTelroNexAccountingOnYouTube");
            this.barBtnLearningTelroNexAccountingOnYouTube.Id = 291;
            this.barBtnLearningTelroNexAccountingOnYouTube.Name = "barBtnLearningTelroNexAccountingOnYouTube";
            this.barBtnLearningTelroNexAccountingOnYouTube.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnLearningTelroNexAccountingOnYouTube_ItemClick);
            // 
            // barBtnAbout
            // 
            resources.ApplyResources(this.barBtnAbout, "barBtnAbout");
            this.barBtnAbout.Id = 284;
            this.barBtnAbout.Name = "barBtnAbout";
            this.barBtnAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAbout_ItemClick);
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
            // barBtnCopyGSTFromOtherAccountBook
            // 
            resources.ApplyResources(this.barBtnCopyGSTFromOtherAccountBook, "barBtnCopyGSTFromOtherAccountBook");
            this.barBtnCopyGSTFromOtherAccountBook.Id = 335;
            this.barBtnCopyGSTFromOtherAccountBook.Name = "barBtnCopyGSTFromOtherAccountBook";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // notifyIcon1
            // 
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // barBtnOutstandingServiceTaxListing
            // 
            resources.ApplyResources(this.barBtnOutstandingServiceTaxListing, "barBtnOutstandingServiceTaxListing");
            this.barBtnOutstandingServiceTaxListing.Id = 359;
            this.barBtnOutstandingServiceTaxListing.Name = "barBtnOutstandingServiceTaxListing";
            this.barBtnOutstandingServiceTaxListing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnOutstandingServiceTaxListing_ItemClick);
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.FormMain_Closed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.myBarManager)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
