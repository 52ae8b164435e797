/*
 * Decides whether stock-item, export, import and exit functions should be shown. Each check
 * combines an access-right id passed to the inherited CanShow, module flags read from
 * myModuleController, and the inherited network user-type checks. The class declares no fields of
 * its own, so every call works its conditions out again from current state.
 * IsImportFromExcelVisible and ShowStockItemWithPOS are built from the smaller checks, so changing
 * one importer's rule also changes whether the parent entry shows.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class File : BaseFunctionVisibility
    {
        public File(DBSetting dbSetting)
            : base(dbSetting)
        {

        }

        public bool ShowStockItem()
        {
            // True when any of Stock, Sales or Purchase is enabled and the user passes the stock
            // network user-type check. POS alone is not enough here.
            return (myModuleController.Stock.Enable || myModuleController.Sales.Enable || myModuleController.Purchase.Enable) && IsStockNetworkUserType();
        }

        public bool ShowStockItemWithPOS()
        {
            // Widens ShowStockItem so that POS alone qualifies. With Stock, Sales and Purchase all
            // disabled but POS enabled, ShowStockItem is false, yet this returns true for a user
            // who passes IsStockNetworkUserType.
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
            return CanShow(AccessRightStringId.IE_EXPORT_XMLFORMAT_SHOW.ToString());
        }

        public bool IsExportDataForConsolidatedFinancialReports()
        {
            // Hidden in the express edition. When the POS module is present, Sales or Purchase
            // must also be enabled; without POS, the module clause always passes and only the
            // access right decides.
            return CanShow("IE_EXPORT_CONSOLIDATE_DATA_SHOW") && (!myModuleController.ExpressEdition.Has) && (!myModuleController.POS.Has || myModuleController.Sales.Enable || myModuleController.Purchase.Enable);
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
            // ORs sixteen importer checks with short-circuit evaluation, stopping at the first
            // true one. Every one of them requires ExpressEdition.Has to be false, so in the
            // express edition this method always returns false.
            return IsImportStockItemVisible() || IsImportStockItemPriceBook() || IsImportMultiDimensionalPriceBookRule() || 
                IsImportGLCashBookVisible() || IsImportGLJournalEntryVisible() || IsImportARInvoiceVisible() || 
                IsImportARDNVisible() || IsImportARCNVisible() || IsImportARPaymentVisible() || IsImportAPInvoiceVisible() ||
                IsImportAPDNVisible() || IsImportAPCNVisible() || IsImportAPPaymentVisible() ||
                IsImportDebtorVisible() || IsImportCreditorVisible() || IsImportMemberVisible();
        }

        public bool IsImportStockItemVisible()
        {
            // Unlike ShowStockItem, POS counts as a qualifying module here, alongside Sales,
            // Purchase and Stock.
            return CanShow("I_XL_IMPORT_ITEM_SHOW") && (!myModuleController.ExpressEdition.Has) && 
                (myModuleController.POS.Enable || myModuleController.Sales.Enable || myModuleController.Purchase.Enable || myModuleController.Stock.Enable) && IsStockNetworkUserType();
        }

        public bool IsImportStockItemPriceBook()
        {
            return CanShow("I_XL_IMPORT_PRICEBOOK_SHOW") && 
                (!myModuleController.ExpressEdition.Has) &&
                ShowStockItem() && IsStockNetworkUserType();
        }

        public bool IsImportMultiDimensionalPriceBookRule()
        {
            return CanShow("I_XL_IMPORT_MDPBR_SHOW") &&
                (!myModuleController.ExpressEdition.Has) &&
                myModuleController.MultiDimensionalPriceBook.Enable && IsStockNetworkUserType();
        }

        public bool IsImportGLCashBookVisible()
         {
             // The POSAccount clause works like this: without POSAccount present, the module flag
             // is not consulted; with it, GL must be enabled. The AR and AP importers below follow
             // the same shape, using AR.Enable and AP.Enable.
             return CanShow("I_XL_IMPORT_GLCASHBOOK_SHOW") &&
                (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSAccount.Has || myModuleController.GL.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportGLJournalEntryVisible()
        {
            return CanShow("I_XL_IMPORT_GLJOURNALENTRY_SHOW") &&
                (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSAccount.Has || myModuleController.GL.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportARInvoiceVisible()
        {
            return CanShow("I_XL_IMPORT_ARINVOICE_SHOW") &&
                (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSAccount.Has || myModuleController.AR.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportARDNVisible()
        {
            return CanShow("I_XL_IMPORT_ARDN_SHOW") &&
                (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSAccount.Has || myModuleController.AR.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportARCNVisible()
        {
            return CanShow("I_XL_IMPORT_ARCN_SHOW") &&
                (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSAccount.Has || myModuleController.AR.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportARPaymentVisible()
        {
            return CanShow("I_XL_IMPORT_ARPAYMENT_SHOW") &&
                (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSAccount.Has || myModuleController.AR.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportAPInvoiceVisible()
        {
            return CanShow("I_XL_IMPORT_APINVOICE_SHOW") &&
                (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSAccount.Has || myModuleController.AP.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportAPDNVisible()
        {
            return CanShow("I_XL_IMPORT_APDN_SHOW") &&
                (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSAccount.Has || myModuleController.AP.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportAPCNVisible()
        {
            return CanShow("I_XL_IMPORT_APCN_SHOW") &&
                (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSAccount.Has || myModuleController.AP.Enable) && IsAccountNetworkUserType();
        }

        public bool IsImportAPPaymentVisible()
        {
            return CanShow("I_XL_IMPORT_APPAYMENT_SHOW") &&
                (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSAccount.Has || myModuleController.AP.Enable) && IsAccountNetworkUserType();
        }

        public bool IsExitMenuVisible()
        {
            // Inverted: the exit entry shows only when CanShow for SYS_SEC_ALWAYS_LOGOUT returns
            // false.
            return CanShow("SYS_SEC_ALWAYS_LOGOUT") == false;
        }

        public bool IsImportDebtorVisible()
        {
            // The debtor, creditor and member imports skip the network user-type check that the
            // GL, AR and AP importers apply.
            return CanShow("I_XL_IMPORT_DEBTOR_SHOW") && (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSAccount.Has || myModuleController.AR.Enable || myModuleController.Sales.Enable);
        }

        public bool IsImportCreditorVisible()
        {
            // Gated on POSStock.Enable rather than on POSAccount.Has as for debtors. With POSStock
            // disabled, the module clause passes; otherwise AP or Purchase must be enabled.
            return CanShow("I_XL_IMPORT_CREDITOR_SHOW") && (!myModuleController.ExpressEdition.Has) &&
                (!myModuleController.POSStock.Enable || myModuleController.AP.Enable || myModuleController.Purchase.Enable);
        }

        public bool IsImportMemberVisible()
        {
            // Requires POS or BonusPoint to be enabled; no other module qualifies.
            return CanShow("I_XL_IMPORT_MEMBER_SHOW") && (!myModuleController.ExpressEdition.Has) &&
                (myModuleController.POS.Enable || myModuleController.BonusPoint.Enable);
        }
    }
}
