/*
 * Holds the menu commands of the main form helper. Each command checks an access-right key and, in
 * most cases, a stock or account network user-type flag, then opens one screen. Screens open in
 * one of three ways. Some are built directly, shown modally and disposed. Some are handed to
 * LaunchAppForm or LaunchAppFormWithBarManager by assembly-qualified type name. A few are wrapped
 * in a ThreadForm with explicit constructor types, arguments and the InitForm callback. All
 * commands share the same myDBSetting, the two user-type flags and myMainForm. The access check
 * always runs before the user-type check.
 */
#region Imports

using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.TelroNex.LicenseControl;

#endregion

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class MainFormHelper : ISimpleThreadFormLauncher
    {
        #region Tools

        /// <summary>
        /// Needs both the serial-number access right and a stock network user type. If either check
        /// fails, the method returns silently and shows the user nothing.
        /// </summary>
        public void ClearNoTransactionSerialNumbers()
        {
            if (!CanAccess("TOOLS_CLEAR_NO_TRX_SN_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            // ShowDialog blocks until the user closes the form. The using block then disposes it,
            // so every call builds a new instance on the current database setting.
            using (var form = new CYDETOR.TelroNex.Tools.FormClearNoTransactionSerialNumber(myDBSetting)) form.ShowDialog();
        }

        /// <summary>
        /// This is the most common command shape here: access right, then stock user type, then
        /// launch by type name. The form type is only named here and never constructed in this
        /// method.
        /// </summary>
        public void PriceCategoryMaintenance()
        {
            if (!CanAccess("GM_PRICECATEGORY_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            // Only the assembly-qualified name string is passed, so the form class is referenced
            // at compile time but its construction is left to LaunchAppForm.
            LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.PriceCategory.FormPriceCategoryMaint).AssemblyQualifiedName);
        }

        public void ShippingMethodMaintenance()
        {
            if (!CanAccess("GM_SHIPPINGMETHOD_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.ShippingMethod.FormShippingMethodMaint).AssemblyQualifiedName);
        }

        /// <summary>
        /// Report commands under the GL_ and AR_/AP_ access keys test myIsAccountNetworkUserType
        /// instead of the stock flag. A user with only a stock user type is turned away here even
        /// with the access right.
        /// </summary>
        public void CashFlowForecast()
        {
            if (!CanAccess("GL_REPORT_CF_FORECAST_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.CashFlowForecast.FormCashFlowForecast).AssemblyQualifiedName);
        }

        /// <summary>
        /// This method has no CanAccess call and no user-type check, so any signed-in user who
        /// reaches it gets the dialog.
        /// </summary>
        public void ClearCacheAndCriteria()
        {
            using (var form = new CYDETOR.TelroNex.Tools.FormClearCacheAndCriteria(myDBSetting)) form.ShowDialog();
        }

        /// <summary>
        /// This opens FormTempDocument, not a form whose name matches the method. Like the two
        /// commands around it, it has no access or user-type gate.
        /// </summary>
        public void OpenKIVFolder()
        {
            using (var form = new CYDETOR.TelroNex.Tools.FormTempDocument(myDBSetting)) form.ShowDialog();
        }

        /// <summary>
        /// This has no gate either; it shows the current-user settings dialog modally on the shared
        /// database setting.
        /// </summary>
        public void CurrentUserSetting()
        {
            using (var form = new CYDETOR.TelroNex.Tools.FormCurrentUserSetting(myDBSetting)) form.ShowDialog();
        }

        /// <summary>
        /// callFromAccounting is forwarded unchanged to the license form's constructor. Only the
        /// registration access right is checked; there is no user-type condition.
        /// </summary>
        public void LicenseControl(bool callFromAccounting)
        {
            if (!CanAccess("TOOLS_REGISTRATION_OPEN")) return;

            using (var form = new CYDETOR.TelroNex.LicenseControl.FormLicenseControl(myDBSetting, callFromAccounting)) form.ShowDialog();
        }

        public void ItemPackageMaintenance()
        {
            if (!CanAccess("STK_ITEMPKG_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            // The type launched here is a command form for item packages, named with its spelling
            // as it stands.
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageMaintainanceCmd).AssemblyQualifiedName);
        }

        public void ItemPackageTransactionInquiry()
        {
            if (!CanAccess("INQ_ITEM_PKG_TRANS_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageInquiry).AssemblyQualifiedName);
        }

        public void BonusPointTransactionListing()
        {
            if (!CanAccess("INV_BP_TRANS_LISTING_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.BonusPointTransListing.FormBonusPointTransactionListing).AssemblyQualifiedName);
        }

        public void MultiDimensionalPriceBook()
        {
            if (!CanAccess("INV_SALES_MDPB_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook.FormPriceBookRule).AssemblyQualifiedName);
        }

        /// <summary>
        /// The audit trail is gated only by its access right, so both stock and account user types
        /// can open it.
        /// </summary>
        public void AuditTrail()
        {
            if (!CanAccess("TOOLS_AUDITTRAIL_OPEN")) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.AuditTrailInquiry.FormAuditTrail).AssemblyQualifiedName);
        }

        public void ReturnedChequeListing()
        {
            if (!CanAccess("GL_REPORT_RCHQ_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.ReturnedChequeListing.FormReturnedChequeListing).AssemblyQualifiedName);
        }

        public void BonusPointRedemption()
        {
            if (!CanAccess("INV_BP_RD_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption.FormBonusPointRedemptionCmd).AssemblyQualifiedName);
        }

        public void BOMOptional()
        {
            if (!CanAccess("MF_BOPT_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Manufacturing.BOMOptional.FormBOMOptionalCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// The four CN/DN analysis commands below share one shape. Each takes an AR_ or AP_ REPORT
        /// access key, requires the account user type and launches its own analysis form.
        /// </summary>
        public void ARCNAnalysis()
        {
            if (!CanAccess("AR_REPORT_CN_ANALYSIS_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARCNAnalysis.FormARCNAnalysis).AssemblyQualifiedName);
        }

        public void ARDNAnalysis()
        {
            if (!CanAccess("AR_REPORT_DN_ANALYSIS_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARDNAnalysis.FormARDNAnalysis).AssemblyQualifiedName);
        }

        public void APCNAnalysis()
        {
            if (!CanAccess("AP_REPORT_CN_ANALYSIS_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APCNAnalysis.FormAPCNAnalysis).AssemblyQualifiedName);
        }

        public void APDNAnalysis()
        {
            if (!CanAccess("AP_REPORT_DN_ANALYSIS_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APDNAnalysis.FormAPDNAnalysis).AssemblyQualifiedName);
        }

        /// <summary>
        /// This is the only business-flow command that does not use LaunchAppForm. It builds a
        /// sales order command object first and passes it into the find form.
        /// </summary>
        public void SalesOrderProcessing()
        {
            if (!CanAccess("BFLOW_SOP_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            // The command is created from myDBSetting before the form exists, so any failure
            // inside Create surfaces here, before a window is shown.
            var command = CYDETOR.TelroNex.Invoicing.Sales.SalesOrder.SalesOrderCommand.Create(myDBSetting);
            // The Type array and the object array match position by position: command.GetType()
            // describes command, and typeof(bool) describes true. Adding an argument means adding
            // an entry to both arrays at the same index.
            new ThreadForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.SalesOrder.FormSalesOrderFind).AssemblyQualifiedName,
                new Type[] { command.GetType(), typeof(bool) },
                new object[] { command, true },
                InitForm).Show();
        }

        public void PurchaseRequestProcessing()
        {
            if (!CanAccess("BFLOW_PRP_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.BusinessFlow.PRProcessing.FormPRProcessingCmd).AssemblyQualifiedName);
        }

        public void DeliveryRequestProcessing()
        {
            if (!CanAccess("BFLOW_DRP_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.BusinessFlow.DRProcessing.FormDRProcessingCmd).AssemblyQualifiedName);
        }

        public void AssemblyOrderRequestProcessing()
        {
            if (!CanAccess("BFLOW_AORP_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.BusinessFlow.AORProcessing.FormAORProcessingCmd).AssemblyQualifiedName);
        }

        public void AssemblyOrderProcessing()
        {
            if (!CanAccess("BFLOW_AOP_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            // Assembly order processing opens a find screen for stock assembly rather than a
            // command form, unlike its neighbours under BFLOW_ keys.
            LaunchAppForm(typeof(CYDETOR.TelroNex.BusinessFlow.AOProcessing.FormStockAssemblyFind).AssemblyQualifiedName);
        }

        public void AssemblyProcessing()
        {
            if (!CanAccess("BFLOW_ARP_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.BusinessFlow.ARProcessing.FormARProcessingCmd).AssemblyQualifiedName);
        }

        public void TransactionalProfitAndLoss()
        {
            if (!CanAccess("GL_REPORT_TRX_PL_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.TransactionalProfitLoss.FormTransactionalProfitAndLoss).AssemblyQualifiedName);
        }

        public void SalesAgentExpenses()
        {
            if (!CanAccess("GL_REPORT_AGENTEXP_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.SalesAgentExpenses.FormSalesAgentExpenses).AssemblyQualifiedName);
        }

        public void BatchNoTransactionInquiry()
        {
            if (!CanAccess("INQ_BATCHNO_TRANS_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.FormBatchNoTransactionInquiry).AssemblyQualifiedName);
        }

        public void ExpiredItemBatch()
        {
            if (!CanAccess("STK_REPORT_EXPIREDBATCH_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ExpiredItemBatch.FormExpiredItemBatch).AssemblyQualifiedName);
        }

        public void DocumentItemTransactionListing()
        {
            if (!CanAccess("STK_REPORT_DOCITEMLISTING_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.DocumentItemTransaction.FormDocumentItemTransactionListing).AssemblyQualifiedName);
        }

        public void PostingAccountGroupMaintenance()
        {
            if (!CanAccess("GM_ACCGROUP_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup.FormPostingAccountGroup).AssemblyQualifiedName);
        }

        public void LastYearBalanceMaintenance()
        {
            if (!CanAccess("GL_LYB_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.LastYearBalance.FormLastYearBalance).AssemblyQualifiedName);
        }

        /// <summary>
        /// The GM_UDL_OPEN right launches the UDF list command form. No user-type check is made.
        /// </summary>
        public void UDLMaintenance()
        {
            if (!CanAccess("GM_UDL_OPEN")) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.UDF.UI.FormUDFListCmd).AssemblyQualifiedName);
        }

        public void ProjectProfitMargin()
        {
            if (!CanAccess("GL_REPORT_PROJECT_PROFIT_MARGIN_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            // The project profit margin report requires the account user type. The form it opens
            // is a project and department report.
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.ProfitMargin.FormProjectDeptProfitMarginReport).AssemblyQualifiedName);
        }
        #endregion

        #region Importing

        /// <summary>
        /// Every Excel import command in this region uses LaunchAppFormWithBarManager instead of
        /// LaunchAppForm, while keeping the same access-then-user-type order.
        /// </summary>
        public void ImportMultiDimensionalPriceBookRule()
        {
            if (!CanAccess("I_XL_IMPORT_MDPBR_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            // This is the Excel import form for price book rules, a different class from the
            // FormPriceBookRule opened by MultiDimensionalPriceBook.
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PriceBookRule.FormPriceBookRule).AssemblyQualifiedName);
        }

        public void ImportStockItem()
        {
            if (!CanAccess("I_XL_IMPORT_ITEM_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Item.FormImportStock).AssemblyQualifiedName);
        }

        public void ImportStockItemPriceBook()
        {
            if (!CanAccess("I_XL_IMPORT_PRICEBOOK_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PriceBook.FormImportPriceBook).AssemblyQualifiedName);
        }

        public void ImportGLCashBook()
        {
            if (!CanAccess("I_XL_IMPORT_GLCASHBOOK_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            // The cash book and journal entry imports are GL data, so they require the account
            // user type.
            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.CashBook.FormImportCashBook).AssemblyQualifiedName);
        }

        public void ImportGLJournalEntry()
        {
            if (!CanAccess("I_XL_IMPORT_GLJOURNALENTRY_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.JournalEntry.FormImportJournalEntry).AssemblyQualifiedName);
        }

        public void ImportARInvoice()
        {
            if (!CanAccess("I_XL_IMPORT_ARINVOICE_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARInvoice.FormImportARInvoice).AssemblyQualifiedName);
        }

        public void ImportARDN()
        {
            if (!CanAccess("I_XL_IMPORT_ARDN_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARDN.FormImportARDN).AssemblyQualifiedName);
        }

        public void ImportARCN()
        {
            if (!CanAccess("I_XL_IMPORT_ARCN_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARCN.FormImportARCN).AssemblyQualifiedName);
        }

        public void ImportARPayment()
        {
            if (!CanAccess("I_XL_IMPORT_ARPAYMENT_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARPayment.FormImportARPayment).AssemblyQualifiedName);
        }

        /// <summary>
        /// The debtor import is gated only by its access right. Unlike the AR invoice, DN, CN and
        /// payment imports above, it has no account user-type check.
        /// </summary>
        public void ImportDebtor()
        {
            if (!CanAccess("I_XL_IMPORT_DEBTOR_OPEN")) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Debtor.FormImportDebtor).AssemblyQualifiedName);
        }

        /// <summary>
        /// The creditor import likewise skips the user-type check that the AP imports below
        /// perform.
        /// </summary>
        public void ImportCreditor()
        {
            if (!CanAccess("I_XL_IMPORT_CREDITOR_OPEN")) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Creditor.FormImportCreditor).AssemblyQualifiedName);
        }

        /// <summary>
        /// The member import is the only Excel import besides the stock item ones that needs the
        /// stock user type.
        /// </summary>
        public void ImportMember()
        {
            if (!CanAccess("I_XL_IMPORT_MEMBER_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Member.FormImportMember).AssemblyQualifiedName);
        }

        public void ImportAPInvoice()
        {
            if (!CanAccess("I_XL_IMPORT_APINVOICE_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APInvoice.FormImportAPInvoice).AssemblyQualifiedName);
        }

        public void ImportAPDN()
        {
            if (!CanAccess("I_XL_IMPORT_APDN_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APDN.FormImportAPDN).AssemblyQualifiedName);
        }

        public void ImportAPCN()
        {
            if (!CanAccess("I_XL_IMPORT_APCN_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APCN.FormImportAPCN).AssemblyQualifiedName);
        }

        public void ImportAPPayment()
        {
            if (!CanAccess("I_XL_IMPORT_APPAYMENT_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APPayment.FormImportAPPayment).AssemblyQualifiedName);
        }

        /// <summary>
        /// This launches the import form by type name only. The third-party variant below opens the
        /// same XtraFormImport class with extra constructor arguments.
        /// </summary>
        public void ImportAll()
        {
            if (!CanAccess("IE_IMPORT_ALL_OPEN")) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportData.XtraFormImport).AssemblyQualifiedName);
        }

        /// <summary>
        /// This shares XtraFormImport with ImportAll but goes through ThreadForm, so the form can
        /// be given the XmlCreator.ThirdParty value.
        /// </summary>
        public void ImportThirdPartyXml()
        {
            if (!CanAccess("IE_IMPORT_3PARTY_OPEN")) return;

            // The parameter types are read from the runtime type of myDBSetting and from the
            // XmlCreator type. They sit at the same positions as the two values passed in the
            // object array.
            new ThreadForm(typeof(CYDETOR.TelroNex.ImportExport.ImportData.XtraFormImport).AssemblyQualifiedName,
                new Type[] { myDBSetting.GetType(), typeof(CYDETOR.TelroNex.ImportExport.Xml.XmlCreator) },
                new object[] { myDBSetting, CYDETOR.TelroNex.ImportExport.Xml.XmlCreator.ThirdParty },
                InitForm).Show();
        }

        #endregion

        #region Exporting

        /// <summary>
        /// The export dialog is built directly and shown modally with only the database setting,
        /// which is the plain export-all mode.
        /// </summary>
        public void ExportAll()
        {
            if (!CanAccess("IE_EXPORT_ALL_OPEN")) return;

            using (var form = new CYDETOR.TelroNex.ImportExport.SSP.XtraFormExportData(myDBSetting)) form.ShowDialog();
        }

        /// <summary>
        /// The access key comes from an enum member's name through ToString rather than a string
        /// literal. Renaming that enum member changes the key checked.
        /// </summary>
        public void ExportAsXmlFormat()
        {
            if (!CanAccess(AccessRightStringId.IEExportIntoXmlFormat.ToString())) return;

            // This is the same export form as ExportAll, with the ThirdParty XmlCreator value as a
            // second constructor argument.
            using (var form = new CYDETOR.TelroNex.ImportExport.SSP.XtraFormExportData(myDBSetting, CYDETOR.TelroNex.ImportExport.Xml.XmlCreator.ThirdParty)) form.ShowDialog();
        }

        /// <summary>
        /// This reuses the IE_EXPORT_ALL_OPEN right, so any user allowed to export all can also
        /// open the consolidated-data export.
        /// </summary>
        public void ExportDataForConsolidatedFinancialReport()
        {
            if (!CanAccess("IE_EXPORT_ALL_OPEN")) return;

            using (var form = new CYDETOR.TelroNex.ImportExport.ExportConsolidateData.XtraFormExportConsolidateData(myDBSetting)) form.ShowDialog();
        }
        #endregion

        #region Inquiry
        /// <summary>
        /// Journal summary is placed under Inquiry but follows the GL pattern: journal access key
        /// first, then the account user type.
        /// </summary>
        public void JournalSummary()
        {
            if (!CanAccess("GL_TRX_SUMMARY_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.JournalSummary.FormJournalSummary).AssemblyQualifiedName);
        }

        public void ItemPriceByLocation()
        {
            if (!CanAccess("STK_ITEM_LOCATION_PRICE_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemLocationPrice.FormItemLocationPrice).AssemblyQualifiedName);
        }

        public void ItemPriceByCurrency()
        {
            if (!CanAccess("STK_ITEM_CURRENCY_PRICE_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemCurrencyPrice.FormCurrencyPriceCmd).AssemblyQualifiedName);
        }

        public void ItemOpeningBalance()
        {
            if (!CanAccess("STK_ITEM_OB_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Item.FormItemOpening).AssemblyQualifiedName);
        }

        /// <summary>
        /// Price book maintenance opens a command form in the Stock.Item namespace. It is a
        /// separate screen from the Excel price book import above.
        /// </summary>
        public void PriceBookMaintenance()
        {
            if (!CanAccess("STK_ITEM_PRICEBOOK_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Item.FormPriceBookCmd).AssemblyQualifiedName);
        }

        public void ItemBOMMaintenance()
        {
            if (!CanAccess("STK_ITEM_BOM_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Item.FormItemBom).AssemblyQualifiedName);
        }

        /// <summary>
        /// The activity stream inquiry is gated by access right alone, with no user type required.
        /// </summary>
        public void ActivityStream()
        {
            if (!CanAccess("TOOLS_ACTSTREAM_OPEN")) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.ActivityStream.FormActivityStreamInquiry).AssemblyQualifiedName);
        }

        public void ShowNotificationInbox()
        {
            if (!CanAccess("NOTIF_INBOX_OPEN")) return;

            // This part of code controlled by Notification assembly by calling ShowInbox method
            CYDETOR.TelroNex.Notification.FormInbox.ShowInbox(myDBSetting);
        }

        /// <summary>
        /// Managing notification messages launches the notification command form by type name. The
        /// inbox above is opened through a static call instead.
        /// </summary>
        public void ManageNotificationMessages()
        {
            if (!CanAccess("NOTIF_MANAGE_OPEN")) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Notification.FormNotifCmd).AssemblyQualifiedName);
        }

        public void PrintBarCode()
        {
            if (!CanAccess("TOOLS_PRINT_BARCODE_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            // Barcode printing requires the stock user type, matching the other item-related
            // tools.
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.PrintBarCode.FormPrintBarCode).AssemblyQualifiedName);
        }

        public void GlobalPriceChange()
        {
            if (!CanAccess("TOOLS_GPC_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.GlobalPriceChange.FormGlobalPriceChangeMaint).AssemblyQualifiedName);
        }

        public void FOCQuantityAnalysisByDocument()
        {
            if (!CanAccess("INV_SALES_REPORT_FOC_QTY_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.FocQuantityAnalysisByDocument.FormFocQuantityAnalysisByDocument).AssemblyQualifiedName);
        }

        /// <summary>
        /// The access check runs on the calling thread. The dialog itself is then marshalled onto
        /// the main form's thread.
        /// </summary>
        public void PASync()
        {
            if (!CanAccess("TOOLS_PA_SYNC_OPEN")) return;

            // Control.Invoke runs the delegate synchronously on the thread that owns myMainForm's
            // handle. The caller therefore waits until the sync dialog is closed, and the dialog
            // is created on that UI thread.
            myMainForm.Invoke((MethodInvoker)(() =>
            {
                // Activating the main form first brings the application to the front before the
                // modal sync dialog appears over it.
                myMainForm.Activate();
                using (var form = new CYDETOR.TelroNex.PASync.FormPocketSync(myDBSetting)) form.ShowDialog();
            }));
        }

        public void PAProfileMaintenance()
        {
            if (!CanAccess("TOOLS_PA_PROFILE_OPEN")) return;

            if (!myIsStockNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.PASync.FormPocketSyncCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// Unlike the other commands, this one checks a precondition before the access right.
        /// </summary>
        public void NetworkUsersMonitor()
        {
            // If no default network controller exists, the method returns before any access check,
            // so no access-right lookup happens in that case.
            if (NetworkController.DefaultNetworkController == null) return;

            if (!CanAccess("TOOLS_NET_MONITOR_OPEN")) return;

            // The same static controller instance that was just tested for null is handed to the
            // monitor form with the database setting.
            using (var form = new CYDETOR.TelroNex.LicenseControl.FormNetworkUsersController(
                myDBSetting, NetworkController.DefaultNetworkController))
                form.ShowDialog();
        }
        #endregion

        #region Tools

        /// <summary>
        /// Cheque listing sits in this second Tools region but is a GL report, so it needs the
        /// account user type.
        /// </summary>
        public void ChequeListing()
        {
            if (!CanAccess("GL_REPORT_CHQ_LISTING_OPEN")) return;

            if (!myIsAccountNetworkUserType) return;

            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.ChequeListing.FormChequeListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// The fiscal year manager is gated only by its access right and opens modally, with no
        /// user-type condition.
        /// </summary>
        public void ManageFiscalYear()
        {
            if (!CanAccess("TOOLS_MANAGE_FY_OPEN")) return;

            using (var form = new CYDETOR.TelroNex.Tools.FormFiscalYear(myDBSetting)) form.ShowDialog();
        }

        public void ManageAccountBook()
        {
            if (!CanAccess("SYS_MANAGEACCBOOK_OPEN")) return;

            // The account book manager's first constructor argument is passed as null, and the
            // database setting is passed second.
            using (var form = new CYDETOR.TelroNex.ManageAccountBook.FormManageAccountBook(null, myDBSetting)) form.ShowDialog();
        }
        #endregion

        #region Changing Codes
        /// <summary>
        /// Every change-code command from here on has the same shape. It checks only its TOOLS_CC_
        /// access right, has no user-type check, and shows its form modally before disposing it.
        /// </summary>
        public void ChangeSerialNumber()
        {
            if (!CanAccess("TOOLS_CC_SERIAL_NUMBER")) return;

            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeSerialNumber(myDBSetting)) form.ShowDialog();
        }

        public void ChangeItemCode()
        {
            if (!CanAccess("TOOLS_CC_ITEM_CODE")) return;

            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeItemCode(myDBSetting)) form.ShowDialog();
        }

        public void ChangeItemUOM()
        {
            if (!CanAccess("TOOLS_CC_ITEM_UOM")) return;

            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeItemUom(myDBSetting)) form.ShowDialog();
        }

        public void ChangeItemUOMRate()
        {
            if (!CanAccess("TOOLS_CC_ITEM_UOM_RATE")) return;

            // Despite the method name, this opens FormSwapUOMRate.
            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormSwapUOMRate(myDBSetting)) form.ShowDialog();
        }

        public void ChangeItemBatch()
        {
            if (!CanAccess("TOOLS_CC_ITEM_BATCH")) return;

            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeItemBatch(myDBSetting)) form.ShowDialog();
        }

        public void ChangeLocation()
        {
            if (!CanAccess("TOOLS_CC_LOCATION")) return;

            // The location change form used here is FormChangeLocationID.
            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeLocationID(myDBSetting)) form.ShowDialog();
        }

        public void ChangeTaxType()
        {
            if (!CanAccess("TOOLS_CC_TAXTYPE")) return;

            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeTaxType(myDBSetting)) form.ShowDialog();
        }

        /// <summary>
        /// This is the only change-code command whose access key comes from an AccessRightStringId
        /// member name instead of a literal string.
        /// </summary>
        public void ChangeWithholdingTaxCode()
        {
            if (!CanAccess(AccessRightStringId.ToolsCCWTaxCodeOpen.ToString())) return;

            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeWithholdingTaxCode(myDBSetting)) form.ShowDialog();
        }

        public void ChangeCurrencyCode()
        {
            if (!CanAccess("TOOLS_CC_CURRENCY_CODE")) return;

            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeCurrency(myDBSetting)) form.ShowDialog();
        }

        public void ChangeUserID()
        {
            if (!CanAccess("TOOLS_CC_USER_ID")) return;

            // Changing user IDs uses the same modal pattern as the data codes, gated by
            // TOOLS_CC_USER_ID alone.
            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeUserID(myDBSetting)) form.ShowDialog();
        }

        public void ChangeBranchCode()
        {
            if (!CanAccess("TOOLS_CC_BRANCH_CODE")) return;

            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeBranch(myDBSetting)) form.ShowDialog();
        }

        public void ChangeAccountCode()
        {
            if (!CanAccess("TOOLS_CC_ACCNO")) return;

            // The account code change form is FormChangeAccNo, under the TOOLS_CC_ACCNO right.
            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeAccNo(myDBSetting)) form.ShowDialog();
        }

        public void ChangeProjectCode()
        {
            if (!CanAccess("TOOLS_CC_PROJNO")) return;

            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeProjNo(myDBSetting)) form.ShowDialog();
        }

        public void ChangeDeptCode()
        {
            if (!CanAccess("TOOLS_CC_DEPTNO")) return;

            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeDeptNo(myDBSetting)) form.ShowDialog();
        }

        public void ChangeMemberNo()
        {
            if (!CanAccess("TOOLS_CC_MEMBERNO")) return;

            // The member number change opens FormChangeMemberNo with the shared database setting,
            // gated only by TOOLS_CC_MEMBERNO.
            using (var form = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeMemberNo(myDBSetting)) form.ShowDialog();
        }
        #endregion
    }
}
