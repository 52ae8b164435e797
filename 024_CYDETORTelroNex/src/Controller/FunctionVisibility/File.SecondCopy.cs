/*
 * Decides whether export, import, Excel-import, account book and exit functions are visible. Each
 * public method returns a boolean built from an access-right id passed to CanShow, module flags
 * read from myModuleController, and the stock or account network user-type checks, all inherited
 * from BaseFunctionVisibility. No method stores a result, so every call reflects the current state
 * of those inherited members. ShowStockItem feeds ShowStockItemWithPOS and the price book check.
 * IsImportFromExcelVisible is the OR of the individual Excel-import checks, so the parent entry
 * appears as soon as any one child would.
 */
namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class File : BaseFunctionVisibility
    {
        /// <summary>
        /// Passes the database setting straight to the base class; this class adds no state of its
        /// own.
        /// </summary>
        public File(CYDETOR.Data.DBSetting dbSetting)
            : base(dbSetting)
        {

        }

        public bool ShowStockItem()
        {
            // Needs at least one of the Stock, Sales or Purchase modules enabled plus the stock
            // network user type; POS alone is not enough here.
            return (myModuleController.Stock.Enable || myModuleController.Sales.Enable || myModuleController.Purchase.Enable) && IsStockNetworkUserType();
        }
         
        public bool ShowStockItemWithPOS()
        {
            // Widens ShowStockItem so an enabled POS module is sufficient: with only POS enabled
            // and the stock user type passing, this returns true while ShowStockItem returns
            // false.
            return ShowStockItem() || (myModuleController.POS.Enable && IsStockNetworkUserType());
        }

        public bool IsManageAccountBookVisible()
        {
            return CanShow("SYS_MANAGEACCBOOK_SHOW");
        }

        public bool IsExportAllVisible()
        {
            return CanShow("IE_EXPORT_ALL_SHOW");
        }

        public bool IsExportXmlFormatVisible()
        {
            return CanShow(Authentication.AccessRightStringId.IE_EXPORT_XMLFORMAT_SHOW.ToString());
        }

        public bool IsExportDataForConsolidatedFinancialReports()
        {
            // Hidden in the Express edition; otherwise, when a POS module is present, Sales or
            // Purchase must also be enabled. Example: POS present with Sales and Purchase disabled
            // gives false even when CanShow returns true.
            return CanShow("IE_EXPORT_CONSOLIDATE_DATA_SHOW") && !myModuleController.ExpressEdition.Has && ((!myModuleController.POS.Has) || myModuleController.Sales.Enable || myModuleController.Purchase.Enable);
        }

        public bool IsImportAllVisible()
        {
            return CanShow("IE_IMPORT_ALL_SHOW");
        }

        public bool IsImportThirdPartyXmlVisible()
        {
            return CanShow("IE_IMPORT_3PARTY_SHOW") && myModuleController.ImportThirdPartyXml.Enable;
        }

        public bool IsImportFromExcelVisible()
        {
            // Covers sixteen import checks and stops at the first true one; a new Excel import
            // check must be added here too, or the parent entry can stay hidden when only that
            // import is allowed.
            return IsImportStockItemVisible() || IsImportStockItemPriceBook() || IsImportMultiDimensionalPriceBookRule() || IsImportGLCashBookVisible() || IsImportGLJournalEntryVisible() ||
                IsImportARInvoiceVisible() || IsImportARDNVisible() || IsImportARCNVisible() || IsImportARPaymentVisible() ||
                IsImportAPInvoiceVisible() || IsImportAPDNVisible() || IsImportAPCNVisible() || IsImportAPPaymentVisible() ||
                IsImportDebtorVisible() || IsImportCreditorVisible() || IsImportMemberVisible();
        }

        public bool IsImportStockItemVisible()
        {
            // Accepts the same module set as ShowStockItemWithPOS, so a POS-only setup can import
            // stock items, unlike the price book import below.
            return (CanShow("I_XL_IMPORT_ITEM_SHOW") && !myModuleController.ExpressEdition.Has) && ((myModuleController.POS.Enable || myModuleController.Sales.Enable || myModuleController.Purchase.Enable || myModuleController.Stock.Enable) && IsStockNetworkUserType());
        }

        public bool IsImportStockItemPriceBook()
        {
            // Uses ShowStockItem, so at least Stock, Sales or Purchase must be enabled; POS by
            // itself does not qualify.
            return CanShow("I_XL_IMPORT_PRICEBOOK_SHOW") && !myModuleController.ExpressEdition.Has && ShowStockItem() && IsStockNetworkUserType();
        }

        public bool IsImportMultiDimensionalPriceBookRule()
        {
            return CanShow("I_XL_IMPORT_MDPBR_SHOW") && !myModuleController.ExpressEdition.Has && myModuleController.MultiDimensionalPriceBook.Enable && IsStockNetworkUserType();
        }

        public bool IsImportGLCashBookVisible()
        {
            // The POSAccount clause means the GL module only matters when POSAccount is present:
            // without it any installation passes this part, with it GL must be enabled. The AR and
            // AP imports below follow the same shape, keyed on AR.Enable or AP.Enable.
            return (CanShow("I_XL_IMPORT_GLCASHBOOK_SHOW") && !myModuleController.ExpressEdition.Has) &&
                ((!myModuleController.POSAccount.Has) || myModuleController.GL.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportGLJournalEntryVisible()
        {
            return (CanShow("I_XL_IMPORT_GLJOURNALENTRY_SHOW") && !myModuleController.ExpressEdition.Has) &&
                ((!myModuleController.POSAccount.Has) || myModuleController.GL.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportARInvoiceVisible()
        {
            return (CanShow("I_XL_IMPORT_ARINVOICE_SHOW") && !myModuleController.ExpressEdition.Has) &&
                ((!myModuleController.POSAccount.Has) || myModuleController.AR.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportARDNVisible()
        {
            return (CanShow("I_XL_IMPORT_ARDN_SHOW") && !myModuleController.ExpressEdition.Has) &&
                ((!myModuleController.POSAccount.Has) || myModuleController.AR.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportARCNVisible()
        {
            return (CanShow("I_XL_IMPORT_ARCN_SHOW") && !myModuleController.ExpressEdition.Has) &&
                ((!myModuleController.POSAccount.Has) || myModuleController.AR.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportARPaymentVisible()
        {
            return (CanShow("I_XL_IMPORT_ARPAYMENT_SHOW") && !myModuleController.ExpressEdition.Has) &&
                ((!myModuleController.POSAccount.Has) || myModuleController.AR.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportAPInvoiceVisible()
        {
            return (CanShow("I_XL_IMPORT_APINVOICE_SHOW") && !myModuleController.ExpressEdition.Has) &&
                ((!myModuleController.POSAccount.Has) || myModuleController.AP.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportAPDNVisible()
        {
            return (CanShow("I_XL_IMPORT_APDN_SHOW") && !myModuleController.ExpressEdition.Has) &&
                ((!myModuleController.POSAccount.Has) || myModuleController.AP.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportAPCNVisible()
        {
            return (CanShow("I_XL_IMPORT_APCN_SHOW") && !myModuleController.ExpressEdition.Has) &&
                ((!myModuleController.POSAccount.Has) || myModuleController.AP.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportAPPaymentVisible()
        {
            return (CanShow("I_XL_IMPORT_APPAYMENT_SHOW") && !myModuleController.ExpressEdition.Has) &&
                ((!myModuleController.POSAccount.Has) || myModuleController.AP.Enable) && IsAccountNetworkUserType();
        }

        public bool IsExitMenuVisible()
        {
            // Inverted check: the exit entry shows only when CanShow returns false for
            // SYS_SEC_ALWAYS_LOGOUT.
            return !CanShow("SYS_SEC_ALWAYS_LOGOUT");
        }

        public bool IsImportDebtorVisible()
        {
            // Unlike the AR document imports, there is no user-type check here, and with
            // POSAccount present either AR or Sales enabled is enough.
            return (CanShow("I_XL_IMPORT_DEBTOR_SHOW") && !myModuleController.ExpressEdition.Has) && ((!myModuleController.POSAccount.Has) ||
                (myModuleController.AR.Enable || myModuleController.Sales.Enable));
        }

        public bool IsImportCreditorVisible()
        {
            // Gates on POSStock.Enable rather than POSAccount.Has: when POSStock is enabled, AP or
            // Purchase must be enabled too; otherwise only the right and the edition matter.
            return (CanShow("I_XL_IMPORT_CREDITOR_SHOW") && !myModuleController.ExpressEdition.Has) &&
                ((!myModuleController.POSStock.Enable) || myModuleController.AP.Enable || myModuleController.Purchase.Enable);
        }

        public bool IsImportMemberVisible()
        {
            // Needs POS or BonusPoint enabled and carries no user-type check.
            return (CanShow("I_XL_IMPORT_MEMBER_SHOW") && !myModuleController.ExpressEdition.Has) && (myModuleController.POS.Enable || myModuleController.BonusPoint.Enable);
        }
    }
}
