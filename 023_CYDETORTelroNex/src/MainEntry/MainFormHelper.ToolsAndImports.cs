/*
 * Menu entry points for the main form. Each public method checks an access-right ID through
 * CanAccess and usually one of two user-type flags, myIsAccountNetworkUserType or
 * myIsStockNetworkUserType. If a check fails, the method returns without opening anything.
 * Otherwise it opens one screen in one of four ways: LaunchAppForm with the form's
 * assembly-qualified name, LaunchAppFormWithBarManager for the Excel import screens, a ThreadForm
 * built directly when constructor arguments must be passed, or a dialog created with using, shown
 * modally and disposed here. Every method that makes both checks tests the access right before the
 * user-type flag. myDBSetting is the shared state passed to each dialog and helper built here, and
 * myMainForm is used only to marshal the pocket sync dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class MainFormHelper : ISimpleThreadFormLauncher
    {
        #region Opening Balance

        /// <summary>
        /// Chooses between two opening balance screens based on the general ledger's department and
        /// project data, after the access-right and account-user checks pass.
        /// </summary>
        public void OpeningBalanceMaintenance()
        {
            // The access right is tested first, so a user without it never reaches the user-type
            // test or the ledger queries below.
            if (!CanAccess("GL_OPENING_BALANCE_OPEN"))
                return;
            if (!myIsAccountNetworkUserType) return;
            // A fresh GL object is created on each call from the current myDBSetting and is used
            // only for the two emptiness queries that choose the screen.
            GL.GL gl = GL.GL.Create(this.myDBSetting);

            // The edit screen is chosen only when IsEmptyDept and IsEmptyProject both return true.
            // For example, if IsEmptyDept is true but IsEmptyProject is false, the else branch
            // opens FormOpeningBalance instead.
            if (gl.IsEmptyDept() && gl.IsEmptyProject())
            {
                // The lock flag is read from the database registry only on this branch. When it is
                // true, the edit screen is refused.
                if (DBRegistry.Create(this.myDBSetting).GetBoolean(new RegistryID.Misc.LockOpeningBalanceID()) == true)
                {
                    // The error text comes from the localized string table, and the return stops
                    // before the edit form is launched.
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_OpeningBalanceLocked));
                    return;
                }

                this.LaunchAppForm(typeof(GL.OpeningBalance.FormOpeningBalanceEdit).AssemblyQualifiedName);
            }
            else
            {
                // This branch does not consult the lock flag and opens the non-edit opening
                // balance form.
                this.LaunchAppForm(typeof(GL.OpeningBalance.FormOpeningBalance).AssemblyQualifiedName);
            }
        }

        #endregion

        #region Tools

        /// <summary>
        /// Shows one of two module setting dialogs, depending on the running edition and the
        /// registered edition.
        /// </summary>
        public void ModuleSetting()
        {
            if (!CanAccess("TOOLS_MODULESETTING_OPEN"))
                return;
            // isExpressEdition reflects the edition currently running, independent of
            // registration.
            bool isExpressEdition = TelroNex.Controller.CurrentApplicationEdition.Edition == Controller.ApplicationEdition.Express;
            // Both flags are computed before the if, so GetOrCreate always runs here.
            // RegisteredEdition is read only when IsRegistered is true, because of the &&
            // short-circuit.
            bool isRegisteredExpressEdition = (TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.IsRegistered)
                && (TelroNex.Controller.CurrentApplicationEdition.RegisteredEdition == Controller.ApplicationEdition.Express);
            // Either flag selects the Express dialog. For example, a non-Express running edition
            // that is registered with RegisteredEdition Express gives isExpressEdition false and
            // isRegisteredExpressEdition true, so FormExpressModuleSetting opens. Only when both
            // flags are false does FormModuleSetting open.
            if (isExpressEdition || isRegisteredExpressEdition)
            {
                // ShowDialog blocks until the dialog closes. A form shown modally is not disposed
                // on close in WinForms, so the using block disposes it afterwards.
                using (TelroNex.LicenseControl.FormExpressModuleSetting frm = new TelroNex.LicenseControl.FormExpressModuleSetting(this.myDBSetting))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                using (TelroNex.LicenseControl.FormModuleSetting frm = new TelroNex.LicenseControl.FormModuleSetting(this.myDBSetting))
                {
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Only the access right gates the report design center; neither user-type flag is read.
        /// </summary>
        public void ReportDesignCenter()
        {
            if (!CanAccess("TOOLS_RPT_OPEN"))
                return;
            this.LaunchAppForm(typeof(FormReportDesignCenter).AssemblyQualifiedName);
        }

        #endregion

        #region Outstanding Consignment

        /// <summary>
        /// Both consignment balance screens, the sales one here and the purchase one below, need
        /// their own access right plus the stock-user flag.
        /// </summary>
        public void OutstandingConsignment()
        {
            if (!CanAccess("INV_SALES_REPORT_OUTCSGN_OPEN"))
                return;
            if (!myIsStockNetworkUserType) return;
            this.LaunchAppForm(typeof(Invoicing.Sales.OutstandingConsignment.FormConsignmentBalance).AssemblyQualifiedName);
        }

        public void OutstandingSupplierConsignment()
        {
            if (!CanAccess("INV_PURCHASE_REPORT_OUTCSGN_OPEN"))
                return;
            if (!myIsStockNetworkUserType) return;
            this.LaunchAppForm(typeof(Invoicing.Purchase.OutstandingSupplierConsignment.FormSupplierConsignment).AssemblyQualifiedName);
        }
        #endregion

        #region RecalculateStockCosting

        /// <summary>
        /// Opens the stock costing recalculation dialog modally. This method calls neither
        /// CanAccess nor a user-type flag before showing it.
        /// </summary>
        public void RecalculateStockCosting()
        {
            using (Tools.FormRecalculateStockCosting frm = new Tools.FormRecalculateStockCosting(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }

        #endregion

        #region Clear No Transaction Serial Numbers

        /// <summary>
        /// Gated by the access right and then the stock-user flag. The serial number dialog is
        /// modal and is disposed when the using block ends.
        /// </summary>
        public void ClearNoTransactionSerialNumbers()
        {
            if (!CanAccess("TOOLS_CLEAR_NO_TRX_SN_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            using (Tools.FormClearNoTransactionSerialNumber frm = new Tools.FormClearNoTransactionSerialNumber(this.myDBSetting))
            {
                frm.ShowDialog();
            }

        }
        #endregion

        #region General Maintenance

        /// <summary>
        /// The price category and shipping method screens share one pattern: their own access
        /// right, then the stock-user flag, then LaunchAppForm.
        /// </summary>
        public void PriceCategoryMaintenance()
        {
            if (!CanAccess("GM_PRICECATEGORY_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(GeneralMaint.PriceCategory.FormPriceCategoryMaint).AssemblyQualifiedName);
        }

        public void ShippingMethodMaintenance()
        {
            if (!CanAccess("GM_SHIPPINGMETHOD_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(GeneralMaint.ShippingMethod.FormShippingMethodMaint).AssemblyQualifiedName);
        }

        #endregion
        #region Financial Report

        /// <summary>
        /// The cash flow forecast needs its access right and the account-user flag.
        /// </summary>
        public void CashFlowForecast()
        {
            if (!CanAccess("GL_REPORT_CF_FORECAST_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppForm(typeof(GL.CashFlowForecast.FormCashFlowForecast).AssemblyQualifiedName);
        }
        #endregion

        #region Clear Cache And Criteria

        /// <summary>
        /// Shows the cache and criteria dialog modally with the current database setting, with no
        /// access or user-type check in this method.
        /// </summary>
        public void ClearCacheAndCriteria()
        {
            using (Tools.FormClearCacheAndCriteria frm = new Tools.FormClearCacheAndCriteria(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }

        #endregion

        #region Open KIV Folder

        /// <summary>
        /// FormTempDocument is shown modally without any access or user-type check in this method.
        /// </summary>
        public void OpenKIVFolder()
        {
            using (Tools.FormTempDocument frm = new Tools.FormTempDocument(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }

        #endregion

        #region Current User Setting

        /// <summary>
        /// Shows the current user setting dialog modally, and the using block disposes it on
        /// return.
        /// </summary>
        public void CurrentUserSetting()
        {
            using (Tools.FormCurrentUserSetting frm = new Tools.FormCurrentUserSetting(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }

        #endregion

        #region Licensing

        /// <summary>
        /// callFromAccounting is passed unchanged to the license form constructor. The only gate is
        /// the access right, and no user-type flag is read.
        /// </summary>
        public void LicenseControl(bool callFromAccounting)
        {
            if (!CanAccess("TOOLS_REGISTRATION_OPEN"))
                return;
            using (TelroNex.LicenseControl.FormLicenseControl frm = new TelroNex.LicenseControl.FormLicenseControl(this.myDBSetting, callFromAccounting))
            {
                frm.ShowDialog();
            }
        }

        #endregion
        /// <summary>
        /// The item package maintenance and inquiry screens each require their own access right
        /// followed by the stock-user flag.
        /// </summary>
        public void ItemPackageMaintenance()
        {
            if (!CanAccess("STK_ITEMPKG_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(Stock.ItemPackage.FormItemPackageMaintainanceCmd).AssemblyQualifiedName);

        }
        public void ItemPackageTransactionInquiry()
        {
            if (!CanAccess("INQ_ITEM_PKG_TRANS_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(Stock.ItemPackage.FormItemPackageInquiry).AssemblyQualifiedName);
        }
        #region Bonus Point Transaction Listing

        /// <summary>
        /// The bonus point listing and the price book rule screen below both use the stock-user
        /// flag after their access rights.
        /// </summary>
        public void BonusPointTransactionListing()
        {
            if (!CanAccess("INV_BP_TRANS_LISTING_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.BonusPointTransListing.FormBonusPointTransactionListing).AssemblyQualifiedName);
        }
        #endregion

        #region Multi-Dimensional Price Book

        public void MultiDimensionalPriceBook()
        {
            if (!CanAccess("INV_SALES_MDPB_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook.FormPriceBookRule).AssemblyQualifiedName);
        }

        #endregion

        #region Audit Trail

        /// <summary>
        /// The audit trail needs only its access right; neither user-type flag is tested.
        /// </summary>
        public void AuditTrail()
        {
            if (!CanAccess("TOOLS_AUDITTRAIL_OPEN"))
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.AuditTrailInquiry.FormAuditTrail).AssemblyQualifiedName);
        }


        #endregion

        #region Account Report

        /// <summary>
        /// The returned cheque listing is an account screen: access right first, then the
        /// account-user flag.
        /// </summary>
        public void ReturnedChequeListing()
        {
            if (!CanAccess("GL_REPORT_RCHQ_OPEN"))
                return;
            if (!myIsAccountNetworkUserType) return;
            this.LaunchAppForm(typeof(GL.ReturnedChequeListing.FormReturnedChequeListing).AssemblyQualifiedName);
        }

        #endregion

        #region Bonus Point Redemption

        /// <summary>
        /// Bonus point redemption and BOM optional below follow the same stock-side gate before
        /// LaunchAppForm.
        /// </summary>
        public void BonusPointRedemption()
        {
            if (!CanAccess("INV_BP_RD_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption.FormBonusPointRedemptionCmd).AssemblyQualifiedName);
        }
        #endregion

        #region BOM Optional

        public void BOMOptional()
        {
            if (!CanAccess("MF_BOPT_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.Manufacturing.BOMOptional.FormBOMOptionalCmd).AssemblyQualifiedName);
        }

        #endregion

        #region AR CN Analysis

        /// <summary>
        /// The four credit and debit note analysis screens (AR CN, AR DN, AP CN, AP DN) each check
        /// their own access right and then the account-user flag.
        /// </summary>
        public void ARCNAnalysis()
        {
            if (!CanAccess("AR_REPORT_CN_ANALYSIS_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARCNAnalysis.FormARCNAnalysis).AssemblyQualifiedName);
        }
        #endregion

        #region AR DN Analysis

        public void ARDNAnalysis()
        {
            if (!CanAccess("AR_REPORT_DN_ANALYSIS_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARDNAnalysis.FormARDNAnalysis).AssemblyQualifiedName);
        }
        #endregion

        #region AP CN Analysis

        public void APCNAnalysis()
        {
            if (!CanAccess("AP_REPORT_CN_ANALYSIS_OPEN"))
                return;
            if (!myIsAccountNetworkUserType) return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APCNAnalysis.FormAPCNAnalysis).AssemblyQualifiedName);
        }
        #endregion

        #region AP DN Analysis

        public void APDNAnalysis()
        {
            if (!CanAccess("AP_REPORT_DN_ANALYSIS_OPEN"))
                return;
            if (!myIsAccountNetworkUserType) return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APDNAnalysis.FormAPDNAnalysis).AssemblyQualifiedName);
        }
        #endregion

        #region Sales Order Processing
        /// <summary>
        /// Opens the sales order find screen through a ThreadForm built here rather than through
        /// LaunchAppForm, so that a command object and a boolean can be supplied as constructor
        /// arguments.
        /// </summary>
        public void SalesOrderProcessing()
        {
            if (!CanAccess("BFLOW_SOP_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;

            // The command is created from the current database setting before the form exists and
            // is handed to the form as its first argument.
            CYDETOR.TelroNex.Invoicing.Sales.SalesOrder.SalesOrderCommand salesOrderCommand =
                 CYDETOR.TelroNex.Invoicing.Sales.SalesOrder.SalesOrderCommand.Create(this.myDBSetting);

            // The Type array and the object array are paired by position: index 0 pairs the
            // command's runtime type with the command, and index 1 pairs typeof(bool) with true.
            // GetType gives the object's actual class even if Create returns a subclass. Both
            // arrays must change together if an argument is added or reordered. InitForm is passed
            // as the form's initialization callback.
            ThreadForm frm =
                new ThreadForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.SalesOrder.FormSalesOrderFind).AssemblyQualifiedName,
                    new Type[] { salesOrderCommand.GetType(), typeof(bool) },
                    new object[] { salesOrderCommand, true },
                    new ThreadForm.InitForm(this.InitForm));
            // The ThreadForm is constructed first and only displayed here with Show.
            frm.Show();
        }
        #endregion

        #region Purchase Request Processing
        /// <summary>
        /// The purchase, delivery, assembly order request, assembly order and assembly processing
        /// screens all use the same gate: a BFLOW access right, then the stock-user flag, then
        /// LaunchAppForm.
        /// </summary>
        public void PurchaseRequestProcessing()
        {
            if (!CanAccess("BFLOW_PRP_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.BusinessFlow.PRProcessing.FormPRProcessingCmd).AssemblyQualifiedName);
        }
        #endregion
        #region Delivery Request Processing

        public void DeliveryRequestProcessing()
        {
            if (!CanAccess("BFLOW_DRP_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.BusinessFlow.DRProcessing.FormDRProcessingCmd).AssemblyQualifiedName);
        }
        #endregion
        #region Assembly Order Request Processing

        public void AssemblyOrderRequestProcessing()
        {
            if (!CanAccess("BFLOW_AORP_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.BusinessFlow.AORProcessing.FormAORProcessingCmd).AssemblyQualifiedName);

        }
        #endregion
        #region Assembly Order Processing
        /// <summary>
        /// Unlike its neighbours, this entry launches a find form (FormStockAssemblyFind) rather
        /// than a command form.
        /// </summary>
        public void AssemblyOrderProcessing()
        {
            if (!CanAccess("BFLOW_AOP_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.BusinessFlow.AOProcessing.FormStockAssemblyFind).AssemblyQualifiedName);
        }
        #endregion
        #region Assembly Processing
        public void AssemblyProcessing()
        {
            if (!CanAccess("BFLOW_ARP_OPEN"))
                return;
            if (!myIsStockNetworkUserType) return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.BusinessFlow.ARProcessing.FormARProcessingCmd).AssemblyQualifiedName);
        }
        #endregion

        #region GL Report

        /// <summary>
        /// The transactional profit and loss report and the sales agent expenses report below are
        /// both gated by their access right and the account-user flag.
        /// </summary>
        public void TransactionalProfitAndLoss()
        {
            if (!CanAccess("GL_REPORT_TRX_PL_OPEN"))
                return;
            if (!myIsAccountNetworkUserType) return;
            this.LaunchAppForm(typeof(GL.TransactionalProfitLoss.FormTransactionalProfitAndLoss).AssemblyQualifiedName);
        }

        public void SalesAgentExpenses()
        {
            if (!CanAccess("GL_REPORT_AGENTEXP_OPEN"))
                return;
            if (!myIsAccountNetworkUserType) return;
            this.LaunchAppForm(typeof(GL.SalesAgentExpenses.FormSalesAgentExpenses).AssemblyQualifiedName);
        }

        #endregion

        #region Inquiry

        /// <summary>
        /// The batch number transaction inquiry requires the stock-user flag after its access
        /// right.
        /// </summary>
        public void BatchNoTransactionInquiry()
        {
            if (!CanAccess("INQ_BATCHNO_TRANS_OPEN"))
                return;
            if (!myIsStockNetworkUserType) return;
            this.LaunchAppForm(typeof(TelroNex.Invoicing.FormBatchNoTransactionInquiry).AssemblyQualifiedName);
        }

        #endregion



        #region Stock Report

        /// <summary>
        /// The expired batch and document item listing stock reports both check their access right
        /// and then the stock-user flag.
        /// </summary>
        public void ExpiredItemBatch()
        {
            if (!CanAccess("STK_REPORT_EXPIREDBATCH_OPEN"))
                return;
            if (!myIsStockNetworkUserType) return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ExpiredItemBatch.FormExpiredItemBatch).AssemblyQualifiedName);
        }

        public void DocumentItemTransactionListing()
        {
            if (!CanAccess("STK_REPORT_DOCITEMLISTING_OPEN"))
                return;
            if (!myIsStockNetworkUserType) return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.DocumentItemTransaction.FormDocumentItemTransactionListing).AssemblyQualifiedName);
        }

        #endregion

        #region General Maintenance

        /// <summary>
        /// Posting account group maintenance is gated on the account side: access right, then the
        /// account-user flag.
        /// </summary>
        public void PostingAccountGroupMaintenance()
        {
            if (!CanAccess("GM_ACCGROUP_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup.FormPostingAccountGroup).AssemblyQualifiedName);
        }
        #endregion

        #region Last Year Balance
        /// <summary>
        /// The last year balance screen requires the account-user flag after its access right.
        /// </summary>
        public void LastYearBalanceMaintenance()
        {
            if (!CanAccess("GL_LYB_OPEN"))
                return;
            if (!myIsAccountNetworkUserType) return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.GL.LastYearBalance.FormLastYearBalance).AssemblyQualifiedName);
        }
        #endregion

        #region UDL Maintenance

        /// <summary>
        /// UDL maintenance opens FormUDFListCmd with only the access right checked and no user-type
        /// flag.
        /// </summary>
        public void UDLMaintenance()
        {
            if (!CanAccess("GM_UDL_OPEN"))
                return;
            this.LaunchAppForm(typeof(TelroNex.UDF.UI.FormUDFListCmd).AssemblyQualifiedName);
        }
        #endregion

        #region Project Profit Margin Report

        /// <summary>
        /// The project profit margin report is opened for account users holding the matching access
        /// right.
        /// </summary>
        public void ProjectProfitMargin()
        {
            if (!CanAccess("GL_REPORT_PROJECT_PROFIT_MARGIN_OPEN"))
                return;
            if (!myIsAccountNetworkUserType) return;
            this.LaunchAppForm(typeof(TelroNex.GL.ProfitMargin.FormProjectDeptProfitMarginReport).AssemblyQualifiedName);

        }

        #endregion

        #region Import From Excel
        #region Mutli-Dimensional Pricebook Rule
        /// <summary>
        /// Every Excel import entry below opens its screen through LaunchAppFormWithBarManager
        /// instead of LaunchAppForm. Each uses its own I_XL_IMPORT access right.
        /// </summary>
        public void ImportMultiDimensionalPriceBookRule()
        {
            if (!CanAccess("I_XL_IMPORT_MDPBR_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PriceBookRule.FormPriceBookRule).AssemblyQualifiedName);
        }
        #endregion

        #region Stock Item

        /// <summary>
        /// The stock item and price book imports need the stock-user flag after their access
        /// rights.
        /// </summary>
        public void ImportStockItem()
        {

            if (!CanAccess("I_XL_IMPORT_ITEM_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.Item.FormImportStock).AssemblyQualifiedName);
        }

        #endregion

        #region Stock Price Book
        public void ImportStockItemPriceBook()
        {

            if (!CanAccess("I_XL_IMPORT_PRICEBOOK_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.PriceBook.FormImportPriceBook).AssemblyQualifiedName);
        }
        #endregion

        #region GL Cash Book

        /// <summary>
        /// The GL, AR and AP document imports (cash book, journal entry, invoices, debit notes,
        /// credit notes, payments) each require the account-user flag after their access right.
        /// </summary>
        public void ImportGLCashBook()
        {
            if (!CanAccess("I_XL_IMPORT_GLCASHBOOK_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.CashBook.FormImportCashBook).AssemblyQualifiedName);
        }

        #endregion

        #region GL Journal Entry

        public void ImportGLJournalEntry()
        {
            if (!CanAccess("I_XL_IMPORT_GLJOURNALENTRY_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.JournalEntry.FormImportJournalEntry).AssemblyQualifiedName);
        }

        #endregion

        #region AR Invoice

        public void ImportARInvoice()
        {
            if (!CanAccess("I_XL_IMPORT_ARINVOICE_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.ARInvoice.FormImportARInvoice).AssemblyQualifiedName);
        }

        #endregion

        #region AR DN

        public void ImportARDN()
        {

            if (!CanAccess("I_XL_IMPORT_ARDN_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.ARDN.FormImportARDN).AssemblyQualifiedName);

        }

        #endregion

        #region AR CN

        public void ImportARCN()
        {
            if (!CanAccess("I_XL_IMPORT_ARCN_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.ARCN.FormImportARCN).AssemblyQualifiedName);
        }

        #endregion

        #region AR Payment

        public void ImportARPayment()
        {
            if (!CanAccess("I_XL_IMPORT_ARPAYMENT_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.ARPayment.FormImportARPayment).AssemblyQualifiedName);
        }

        #endregion

        #region Debtor

        /// <summary>
        /// Only the access right gates the debtor import. No user-type flag is read, so it opens
        /// whatever values the two flags hold.
        /// </summary>
        public void ImportDebtor()
        {
            if (!CanAccess("I_XL_IMPORT_DEBTOR_OPEN"))
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.Debtor.FormImportDebtor).AssemblyQualifiedName);
        }

        #endregion

        #region Creditor

        /// <summary>
        /// The creditor import, like the debtor import, depends only on its access right.
        /// </summary>
        public void ImportCreditor()
        {
            if (!CanAccess("I_XL_IMPORT_CREDITOR_OPEN"))
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.Creditor.FormImportCreditor).AssemblyQualifiedName);
        }
        #endregion

        #region Member

        /// <summary>
        /// The member import checks the stock-user flag after its access right.
        /// </summary>
        public void ImportMember()
        {

            if (!CanAccess("I_XL_IMPORT_MEMBER_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.Member.FormImportMember).AssemblyQualifiedName);
        }

        #endregion

        #region AP Invoice
        public void ImportAPInvoice()
        {
            if (!CanAccess("I_XL_IMPORT_APINVOICE_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.APInvoice.FormImportAPInvoice).AssemblyQualifiedName);
        }

        #endregion

        #region AP DN

        public void ImportAPDN()
        {

            if (!CanAccess("I_XL_IMPORT_APDN_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.APDN.FormImportAPDN).AssemblyQualifiedName);

        }

        #endregion

        #region AP CN

        public void ImportAPCN()
        {
            if (!CanAccess("I_XL_IMPORT_APCN_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.APCN.FormImportAPCN).AssemblyQualifiedName);
        }

        #endregion

        #region AP Payment

        public void ImportAPPayment()
        {
            if (!CanAccess("I_XL_IMPORT_APPAYMENT_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppFormWithBarManager(typeof(ImportExport.ImportFromExcel2.APPayment.FormImportAPPayment).AssemblyQualifiedName);
        }
        #endregion

        #endregion

        #region Import/Export Data

        /// <summary>
        /// Opens XtraFormImport through LaunchAppForm with no extra constructor arguments. The
        /// third-party variant below opens the same form class with arguments.
        /// </summary>
        public void ImportAll()
        {
            if (!CanAccess("IE_IMPORT_ALL_OPEN"))
                return;
            this.LaunchAppForm(typeof(ImportExport.ImportData.XtraFormImport).AssemblyQualifiedName);
        }

        /// <summary>
        /// Reuses XtraFormImport but builds the ThreadForm here so that the third-party XML source
        /// can be passed in. The only gate is the access right.
        /// </summary>
        public void ImportThirdPartyXml()
        {
            if (!CanAccess("IE_IMPORT_3PARTY_OPEN"))
                return;
            // The two arrays pair by index: the database setting's runtime type with myDBSetting,
            // and typeof(XmlCreator) with XmlCreator.ThirdPartySoftware. Keep them aligned if
            // either changes.
            ThreadForm trForm =
                       new ThreadForm(typeof(ImportExport.ImportData.XtraFormImport).AssemblyQualifiedName,
                               new Type[] { this.myDBSetting.GetType(), typeof(ImportExport.Xml.XmlCreator) },
                               new object[] { this.myDBSetting, ImportExport.Xml.XmlCreator.ThirdPartySoftware }, new ThreadForm.InitForm(this.InitForm));
            // Show displays the ThreadForm without waiting for it to close, unlike the
            // using/ShowDialog dialogs in this file.
            trForm.Show();


        }

        /// <summary>
        /// Opens the export dialog modally with only the database setting. The XML variant below
        /// adds the third-party creator value.
        /// </summary>
        public void ExportAll()
        {
            if (!CanAccess("IE_EXPORT_ALL_OPEN"))
                return;
            using (ImportExport.SSP.XtraFormExportData frm = new ImportExport.SSP.XtraFormExportData(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// Uses the same export dialog class as ExportAll, constructed with
        /// XmlCreator.ThirdPartySoftware as a second argument.
        /// </summary>
        public void ExportAsXmlFormat()
        {
            // The right ID is the enum member's name, produced by ToString, rather than a string
            // literal as elsewhere in this file.
            if (!CanAccess(AccessRightStringId.TOOLS_EXPORT_XML_3RD_PARTY_OPEN.ToString()))
                return;
            using (ImportExport.SSP.XtraFormExportData frm = new ImportExport.SSP.XtraFormExportData(this.myDBSetting, ImportExport.Xml.XmlCreator.ThirdPartySoftware))
            {
                frm.ShowDialog();
            }


        }

        #endregion

        #region Export Consolidated Financial Report

        /// <summary>
        /// This method checks the same IE_EXPORT_ALL_OPEN right as ExportAll, so a user who holds
        /// that right can open either export. It then shows the consolidated data export dialog
        /// modally.
        /// </summary>
        public void ExportDataForConsolidatedFinancialReport()
        {
            if (!CanAccess("IE_EXPORT_ALL_OPEN"))
                return;
            using (ImportExport.ExportConsolidateData.XtraFormExportConsolidateData frm = new ImportExport.ExportConsolidateData.XtraFormExportConsolidateData(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }


        #endregion

        #region Journal Summary
        /// <summary>
        /// The journal summary needs its access right and the account-user flag.
        /// </summary>
        public void JournalSummary()
        {
            if (!CanAccess("GL_TRX_SUMMARY_OPEN"))
                return;
            if (!myIsAccountNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.GL.JournalSummary.FormJournalSummary).AssemblyQualifiedName);
        }
        #endregion

        #region Item Location Price
        /// <summary>
        /// The item price by location and item price by currency screens both check the stock-user
        /// flag after their access right.
        /// </summary>
        public void ItemPriceByLocation()
        {
            if (!CanAccess("STK_ITEM_LOCATION_PRICE_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemLocationPrice.FormItemLocationPrice).AssemblyQualifiedName);
        }
        #endregion

        #region Item Currency Price
        public void ItemPriceByCurrency()
        {
            if (!CanAccess("STK_ITEM_CURRENCY_PRICE_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemCurrencyPrice.FormCurrencyPriceCmd).AssemblyQualifiedName);
        }
        #endregion

        #region Item Opening Balance

        /// <summary>
        /// Item opening balance, price book and BOM maintenance each follow the stock-side gate and
        /// open through LaunchAppForm.
        /// </summary>
        public void ItemOpeningBalance()
        {
            if (!CanAccess("STK_ITEM_OB_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Item.FormItemOpening).AssemblyQualifiedName);
        }

        #endregion

        #region Item PriceBook

        public void PriceBookMaintenance()
        {
            if (!CanAccess("STK_ITEM_PRICEBOOK_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Item.FormPriceBookCmd).AssemblyQualifiedName);
        }

        #endregion

        #region Item BOM
        public void ItemBOMMaintenance()
        {
            if (!CanAccess("STK_ITEM_BOM_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Item.FormItemBom).AssemblyQualifiedName);
        }
        #endregion

        #region Activity Stream
        /// <summary>
        /// The activity stream inquiry is gated only by its access right.
        /// </summary>
        public void ActivityStream()
        {
            if (!CanAccess("TOOLS_ACTSTREAM_OPEN"))
                return;
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.ActivityStream.FormActivityStreamInquiry).AssemblyQualifiedName);
        }
        #endregion

        #region Notification

        /// <summary>
        /// After the access check, the inbox is shown through the static FormInbox.ShowInbox with
        /// the database setting, not through LaunchAppForm.
        /// </summary>
        public void ShowNotificationInbox()
        {
            if (!CanAccess("NOTIF_INBOX_OPEN"))
                return;
            Notification.FormInbox.ShowInbox(this.myDBSetting);
        }

        /// <summary>
        /// Notification message management opens its command form once its access right is granted;
        /// no user-type flag applies.
        /// </summary>
        public void ManageNotificationMessages()
        {
            if (!CanAccess("NOTIF_MANAGE_OPEN"))
                return;
            this.LaunchAppForm(typeof(Notification.FormNotifCmd).AssemblyQualifiedName);
        }

        #endregion
        #region Print Bar Code

        /// <summary>
        /// Print bar code, global price change and the FOC quantity analysis below each require
        /// their access right and then the stock-user flag.
        /// </summary>
        public void PrintBarCode()
        {
            if (!CanAccess("TOOLS_PRINT_BARCODE_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(Stock.PrintBarCode.FormPrintBarCode).AssemblyQualifiedName);
        }
        #endregion
        #region Global Price Change
        public void GlobalPriceChange()
        {
            if (!CanAccess("TOOLS_GPC_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(Stock.GlobalPriceChange.FormGlobalPriceChangeMaint).AssemblyQualifiedName);
        }

        #endregion
        #region FOC-Quantity Analysis By Document
        public void FOCQuantityAnalysisByDocument()
        {
            if (!CanAccess("INV_SALES_REPORT_FOC_QTY_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(TelroNex.Invoicing.Sales.FocQuantityAnalysisByDocument.FormFocQuantityAnalysisByDocument).AssemblyQualifiedName);
        }
        #endregion

        #region PA Sync
        /// <summary>
        /// The access check runs on the calling thread. The dialog itself is then shown on
        /// myMainForm's thread through Invoke.
        /// </summary>
        public void PASync()
        {
            if (!CanAccess("TOOLS_PA_SYNC_OPEN"))
                return;
            // Control.Invoke runs the delegate on the main form's UI thread and blocks the caller
            // until the delegate returns. Because the delegate includes the modal dialog, PASync
            // returns only after the sync dialog is closed.
            myMainForm.Invoke((MethodInvoker)(() =>
            {
                // The main form is activated before the dialog is created, so the modal dialog
                // appears over an active main window.
                myMainForm.Activate();
                // The sync dialog is created, shown and disposed entirely inside the invoked
                // delegate, on the UI thread.
                using (TelroNex.PASync.FormPocketSync frm = new TelroNex.PASync.FormPocketSync(this.myDBSetting))
                {
                    frm.ShowDialog();
                }
            }));
        }
        #endregion

        #region PA Profile Maintenance
        /// <summary>
        /// Pocket sync profile maintenance opens its command form after the access right and the
        /// stock-user flag.
        /// </summary>
        public void PAProfileMaintenance()
        {
            if (!CanAccess("TOOLS_PA_PROFILE_OPEN"))
                return;
            if (!myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(TelroNex.PASync.FormPocketSyncCmd).AssemblyQualifiedName);
        }
        #endregion

        #region Network Users Monitor
        /// <summary>
        /// The network monitor depends on the static DefaultNetworkController being set.
        /// </summary>
        public void NetworkUsersMonitor()
        {
            // This null test comes before the access check. When no controller exists, the method
            // returns without calling CanAccess.
            if (TelroNex.LicenseControl.NetworkController.DefaultNetworkController == null)
                return;
            if (!CanAccess("TOOLS_NET_MONITOR_OPEN"))
                return;
            // The same static controller is read again and passed to the form alongside the
            // database setting.
            using (TelroNex.LicenseControl.FormNetworkUsersController frm = new TelroNex.LicenseControl.FormNetworkUsersController(this.myDBSetting, TelroNex.LicenseControl.NetworkController.DefaultNetworkController))
            {
                frm.ShowDialog();
            }
        }
        #endregion

        #region Financial Report

        /// <summary>
        /// The cheque listing report checks its access right and then the account-user flag.
        /// </summary>
        public void ChequeListing()
        {
            if (!CanAccess("GL_REPORT_CHQ_LISTING_OPEN"))
                return;
            if (!myIsAccountNetworkUserType) return;
            this.LaunchAppForm(typeof(GL.ChequeListing.FormChequeListing).AssemblyQualifiedName);
        }


        #endregion

        #region Financial Year

        /// <summary>
        /// Shows the fiscal year dialog modally after the access right check only.
        /// </summary>
        public void ManageFiscalYear()
        {
            if (!CanAccess("TOOLS_MANAGE_FY_OPEN"))
                return;
            using (Tools.FormFiscalYear frm = new Tools.FormFiscalYear(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }

        #endregion
        #region Manage Account Book

        /// <summary>
        /// Only the access right gates account book management.
        /// </summary>
        public void ManageAccountBook()
        {
            if (!CanAccess("SYS_MANAGEACCBOOK_OPEN"))
                return;
            // The form is constructed with null as its first argument and the current database
            // setting as its second.
            using (TelroNex.ManageAccountBook.FormManageAccountBook frm = new TelroNex.ManageAccountBook.FormManageAccountBook(null, this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }
        #endregion

        #region Change Code
        /// <summary>
        /// The change-code dialogs from here to the end share one shape: a TOOLS_CC access right,
        /// then a modal dialog built from myDBSetting and disposed by the using block. None of them
        /// reads a user-type flag.
        /// </summary>
        public void ChangeSerialNumber()
        {
            if (!CanAccess("TOOLS_CC_SERIAL_NUMBER"))
                return;

            using (Tools.ChangeCode.FormChangeSerialNumber frm = new Tools.ChangeCode.FormChangeSerialNumber(this.myDBSetting))
            {
                frm.ShowDialog();
            }

        }

        /// <summary>
        /// Item code changes are gated by TOOLS_CC_ITEM_CODE and run in a modal dialog.
        /// </summary>
        public void ChangeItemCode()
        {
            if (!CanAccess("TOOLS_CC_ITEM_CODE"))
                return;
            using (Tools.ChangeCode.FormChangeItemCode frm = new Tools.ChangeCode.FormChangeItemCode(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }
        
        /// <summary>
        /// The UOM change dialog opens only after TOOLS_CC_ITEM_UOM is granted.
        /// </summary>
        public void ChangeItemUOM()
        {
            if (!CanAccess("TOOLS_CC_ITEM_UOM"))
                return;
            using (Tools.ChangeCode.FormChangeItemUom frm = new Tools.ChangeCode.FormChangeItemUom(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// The UOM rate entry opens FormSwapUOMRate, gated by its own access right,
        /// TOOLS_CC_ITEM_UOM_RATE.
        /// </summary>
        public void ChangeItemUOMRate()
        {
            if (!CanAccess("TOOLS_CC_ITEM_UOM_RATE"))
                return;
            using (Tools.ChangeCode.FormSwapUOMRate frm = new Tools.ChangeCode.FormSwapUOMRate(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Item batch changes require TOOLS_CC_ITEM_BATCH before the modal dialog opens.
        /// </summary>
        public void ChangeItemBatch()
        {

            if (!CanAccess("TOOLS_CC_ITEM_BATCH"))
                return;
            using (Tools.ChangeCode.FormChangeItemBatch frm = new Tools.ChangeCode.FormChangeItemBatch(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Location changes are gated by TOOLS_CC_LOCATION and handled in FormChangeLocationID,
        /// which is disposed once it closes.
        /// </summary>
        public void ChangeLocation()
        {
            if (!CanAccess("TOOLS_CC_LOCATION"))
                return;
            using (Tools.ChangeCode.FormChangeLocationID frm = new Tools.ChangeCode.FormChangeLocationID(this.myDBSetting))
            {
                frm.ShowDialog();
            }
        }

        #endregion
    }
}
