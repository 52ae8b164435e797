/*
 * Answers, for each general-maintenance screen, whether it should be shown to the current user.
 * Nearly every method ANDs a CanShow access-right string with module switches read from the base
 * class's myModuleController. Some also require an account or stock network user type, or reject
 * the express edition. Because && short-circuits, the module and user-type checks are only read
 * when CanShow returns true. Two methods differ: the user screen also opens for the ADMIN login,
 * and withholding tax reads a database registry flag through myDBSetting.
 */
namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.RegistryID.WithholdingTax;
    using CYDETOR.Data;

    public class GeneralMaintenance : BaseFunctionVisibility
    {
        /// <summary>
        /// The DBSetting goes to the base class, which also supplies the myDBSetting used for the
        /// registry read further down.
        /// </summary>
        public GeneralMaintenance(DBSetting dbSetting) : base(dbSetting)
        {
        }

        /// <summary>
        /// Company profile depends on the access right alone, with no module or user-type
        /// condition.
        /// </summary>
        public bool IsCompanyProfileVisible()
        {
            return base.CanShow("GM_COMPANYPROFILE_SHOW");
        }

        public bool IsAccountTypeVisible()
        {
            return (base.CanShow("GM_ACCTYPE_SHOW") && ((base.myModuleController.GL.Enable || base.myModuleController.POSAccount.Enable) && base.IsAccountNetworkUserType()));
        }

        public bool IsAddressVisible()
        {
            // The right string comes from the AccessRightStringId enum's name via ToString rather
            // than a literal. It is the NEW right, not a SHOW right, that gates this screen.
            return (base.CanShow(AccessRightStringId.GM_ADDRESS_NEW.ToString()) && ((base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable) && base.IsStockNetworkUserType()));
        }

        public bool IsAreaVisible()
        {
            return (base.CanShow("GM_AREA_SHOW") && (base.myModuleController.AR.Enable || base.myModuleController.AP.Enable || base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable || base.myModuleController.POSAccount.Enable || base.myModuleController.POSStock.Enable || base.myModuleController.MultiLocationStock.Enable));
        }

        public bool IsCNTypeVisible()
        {
            // Credit note types need AR or Sales, and are hidden in the express edition even when
            // those modules are on.
            return (base.CanShow("GM_CNTYPE_SHOW") && ((base.myModuleController.AR.Enable || base.myModuleController.Sales.Enable) && !base.myModuleController.ExpressEdition.Has));
        }

        public bool IsCreditorTypeVisible()
        {
            return (base.CanShow("GM_CREDITORTYPE_SHOW") && (base.myModuleController.AP.Enable || base.myModuleController.Purchase.Enable || base.myModuleController.POSStock.Enable));
        }

        public bool IsCreditTermVisible()
        {
            return (base.CanShow("GM_CREDIT_TERM_SHOW") && (base.myModuleController.AR.Enable || base.myModuleController.AP.Enable || base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable || base.myModuleController.POSStock.Enable));
        }

        public bool IsCurrencyVisible()
        {
            return (base.CanShow("GM_CURRENCY_SHOW") && (base.myModuleController.GL.Enable || base.myModuleController.AR.Enable || base.myModuleController.AP.Enable || base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable || base.myModuleController.POS.Enable));
        }

        public bool IsDebtorTypeVisible()
        {
            return (base.CanShow("GM_DEBTORTYPE_SHOW") && (base.myModuleController.AR.Enable || base.myModuleController.Sales.Enable || base.myModuleController.POSAccount.Enable));
        }

        public bool IsDepartmentVisible()
        {
            return (base.CanShow("GM_DEPT_SHOW") && base.myModuleController.Department.Enable);
        }

        public bool IsDNTypeVisible()
        {
            return (base.CanShow("GM_DNTYPE_SHOW") && ((base.myModuleController.AR.Enable || base.myModuleController.Sales.Enable) && !base.myModuleController.ExpressEdition.Has));
        }

        public bool IsDocumentNumberingFormatVisible()
        {
            // The grouping parentheses do not change the result: once the right is granted, any
            // one of GL, AR, AP, Sales, Purchase, Stock, BOM or POSStock enabled is enough.
            return (base.CanShow("GM_DOCNOFORMAT_SHOW") && (((base.myModuleController.GL.Enable || base.myModuleController.AR.Enable) || (base.myModuleController.AP.Enable || base.myModuleController.Sales.Enable)) || (base.myModuleController.Purchase.Enable || base.myModuleController.Stock.Enable || base.myModuleController.BOM.Enable) || base.myModuleController.POSStock.Enable));
        }

        public bool IsFooterVisible()
        {
            // Operator order makes this the right AND (Sales or Purchase or POSStock) AND a stock
            // network user. For example, POSStock alone, with the right and a stock user, shows
            // the footer.
            return (base.CanShow("GM_FOOTER_SHOW") && ((base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable) || base.myModuleController.POSStock.Enable) && base.IsStockNetworkUserType());
        }

        public bool IsJournalTypeVisible()
        {
            return (base.CanShow("GM_JETYPE_SHOW") && (((base.myModuleController.GL.Enable || base.myModuleController.AR.Enable) || (base.myModuleController.AP.Enable || base.myModuleController.POSAccount.Enable)) && base.IsAccountNetworkUserType()));
        }

        public bool IsPaymentMethodVisible()
        {
            return (base.CanShow("GM_PAYMENTMETHOD_SHOW") && ((base.myModuleController.GL.Enable || base.myModuleController.AR.Enable) || (base.myModuleController.AP.Enable || base.myModuleController.POSAccount.Enable)) && base.IsAccountNetworkUserType());
        }

        public bool IsPostingAccountGroupMaintenanceVisible()
        {
            return (base.CanShow("GM_ACCGROUP_SHOW") && (((base.myModuleController.AR.Enable || base.myModuleController.AP.Enable) && !base.myModuleController.ExpressEdition.Has) && base.IsAccountNetworkUserType()));
        }

        public bool IsPriceCategoryVisible()
        {
            return (base.CanShow("GM_PRICECATEGORY_SHOW") && ((base.myModuleController.AR.Enable || base.myModuleController.AP.Enable || base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable) && !base.myModuleController.ExpressEdition.Has));
        }

        public bool IsProjectVisible()
        {
            return (base.CanShow("GM_PROJECT_SHOW") && base.myModuleController.Project.Enable);
        }

        public bool IsPurchaseAgentVisible()
        {
            return (base.CanShow("GM_PURCHASE_AGENT_SHOW") && ((base.myModuleController.AP.Enable || base.myModuleController.Purchase.Enable) || base.myModuleController.POSStock.Enable));
        }

        public bool IsSalesAgentVisible()
        {
            return (base.CanShow("GM_SALES_AGENT_SHOW") && ((base.myModuleController.AR.Enable || base.myModuleController.Sales.Enable) || base.myModuleController.POSAccount.Enable));
        }

        public bool IsSetPasswordVisible()
        {
            return base.CanShow("SYS_SET_PASSWORD_SHOW");
        }

        public bool IsShippingMethodVisible()
        {
            return (base.CanShow("GM_SHIPPINGMETHOD_SHOW") && base.myModuleController.Sales.Enable && base.IsStockNetworkUserType());
        }

        public bool IsUserDefinedListMaintenanceVisible()
        {
            // UDF is tested with Has rather than Enable, and the express edition hides this list
            // regardless.
            return (base.CanShow("GM_UDL_SHOW") && (base.myModuleController.UDF.Has && !base.myModuleController.ExpressEdition.Has));
        }

        public bool IsUserVisible()
        {
            // Uses || so the right is not required for the login ADMIN. string.Compare with
            // ignoreCase true also returns 0 for "admin" or "Admin", which shows the screen.
            return (base.CanShow("GM_USER_SHOW") || (string.Compare(base.myUserAuthentication.LoginUserID, "ADMIN", true) == 0));
        }

        public bool IsWithholdingTaxVisible()
        {
            // Starts true, so if creating the registry or reading the flag throws, the empty catch
            // leaves the screen governed by the access right alone.
            bool enabled = true;
            try
            {
                enabled = CYDETOR.Data.DBRegistry.Create(base.myDBSetting).GetBoolean(new EnableWithholdingTax());
            }
            catch
            {
            }
            // The non-short-circuit & evaluates both operands. With enabled already computed, the
            // result is the right AND the registry flag.
            return (base.CanShow(AccessRightStringId.GM_WITHHOLDINGTAX_SHOW.ToString()) & enabled);
        }
    }
}
