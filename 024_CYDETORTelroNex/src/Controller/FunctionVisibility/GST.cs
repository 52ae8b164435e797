/*
 * Decides whether tax functions are visible by combining registry settings, the tax base currency,
 * module flags, access rights and the inherited account network user-type check. Each method other
 * than the four menu aggregates opens a DBRegistry for myDBSetting and reads one or two values
 * inside a try whose catch discards any exception. That leaves defaults of useTax = true and an
 * empty currency code, and an empty code falls back to myGeneralSetting.LocalCurrencyCode. GST and
 * SST checks compare the result with "MYR", while the IRAS audit file compares it with "SGD".
 * Nothing is cached, so every call repeats its registry reads.
 */
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class GST : BaseFunctionVisibility
    {
        public GST(DBSetting dbSetting)
            : base(dbSetting)
        {

        }

        /// <summary>
        /// Evaluated left to right with short-circuiting, so the first visible entry ends the chain
        /// and skips the later registry reads. The order affects only how many lookups run, not the
        /// result.
        /// </summary>
        public bool IsTaxMenuVisible()
        {
            return IsTaxTypeVisible()
                || IsTariffVisible()
                || IsTaxDocumentNumberVisible()
                || IsTaxTransactionListingVisible()
                || IsTaxTransactionChangedVisible()
                || IsTaxTransactionAuditVisible()
                || IsMonthlyTaxableAmountAnalysisVisible()
                || IsIRASMenuVisible()
                || IsGSTMenuVisible()
                || IsSSTMenuVisible();
        }

        /// <summary>
        /// The IRAS submenu has a single member, so its visibility equals
        /// IsGenerateIRASAuditFileVisible.
        /// </summary>
        public bool IsIRASMenuVisible()
        {
            return IsGenerateIRASAuditFileVisible();
        }

        /// <summary>
        /// None of the eight members can pass unless the tax base currency resolves to exactly
        /// "MYR", so with "SGD" this always returns false.
        /// </summary>
        public bool IsGSTMenuVisible()
        {
            return IsARBadDebtVisible()
                || IsAPBadDebtVisible()
                || IsGSTProcessorVisible()
                || IsGSTInstantInfoVisible()
                || IsGiftRuleVisible()
                || IsGSTPartialExemptionVisible()
                || IsGSTCapitalGoodsVisible()
                || IsGSTCapitalGoodsAdjustmentScheduleVisible();
        }

        /// <summary>
        /// All four members also require "MYR". IsSST02AGeneratorVisible and IsSSTSettingsVisible
        /// are not part of this aggregate, and IsGSTSettingsVisible is not part of
        /// IsGSTMenuVisible.
        /// </summary>
        public bool IsSSTMenuVisible()
        {
            return IsTaxPaymentCollectionVisible()
                    || IsOutstandingServiceTaxListingVisible()
                    || IsSSTProcessorVisible()
                    || IsSSTInstantInfoVisible();
        }

        public bool IsTaxTypeVisible()
        {
            // Defaults to true, so a failing registry read leaves the result to the access right
            // alone.
            bool useTax = true;
            try
            {
                // Any exception from DBRegistry.Create or GetBoolean is swallowed by the empty
                // catch below, leaving useTax at its default.
                useTax = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            }
            catch
            {
            }

            // No network user-type check applies here, unlike the tax listing and audit reports.
            return CanShow("GM_TAXTYPE_SHOW") && useTax;
        }

        /// <summary>
        /// Uses the same registry flag and fallback as IsTaxTypeVisible; only the access-right id
        /// differs.
        /// </summary>
        public bool IsTariffVisible()
        {
            bool useTax = true;
            try
            {
                useTax = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            }
            catch
            {
            }

            return CanShow(AccessRightStringId.GM_TARIFF_SHOW.ToString()) && useTax;
        }

        public bool IsTaxDocumentNumberVisible()
        {
            bool useTaxDocument = true;
            try
            {
                // Reads a separate flag and not UseTaxType, so tax document numbering can be
                // visible even when UseTaxType is false.
                useTaxDocument = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement());
            }
            catch
            {
            }

            return CanShow("GM_TAXDOCUMENT_SHOW") && useTaxDocument;
        }

        public bool IsARBadDebtVisible()
        {
            bool useTax = true;
            // Starts empty, so a failed or skipped GetString leads to the local-currency fallback
            // below.
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                // If GetBoolean throws, GetString is never reached. useTax then stays true and the
                // code stays empty, so the method acts as if tax is on and the base currency is
                // the local one.
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            // An empty or unread registry code is replaced by the local currency. For example, an
            // empty registry value with LocalCurrencyCode "MYR" makes the test below pass, while
            // "SGD" makes it fail.
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            // The == comparison is ordinal and case-sensitive, so only exactly "MYR" passes. AR or
            // POSAccount enabled satisfies the module clause. Because of && short-circuiting,
            // CanShow and the network user-type check run only after the tax and currency tests
            // succeed.
            return useTax && taxBaseCurrencyCode == "MYR" && ((myModuleController.AR.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.AR_BAD_DEBT_SHOW.ToString()) &&
                IsAccountNetworkUserType());
        }

        /// <summary>
        /// Mirrors IsARBadDebtVisible, with AP in place of AR and its own access-right id.
        /// </summary>
        public bool IsAPBadDebtVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return useTax && taxBaseCurrencyCode == "MYR" && ((myModuleController.AP.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.AP_BAD_DEBT_SHOW.ToString()) &&
                IsAccountNetworkUserType());
        }

        public bool IsGSTProcessorVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            // Requires GL or POSAccount to be enabled. The GST instant info, gift rule, settings,
            // partial exemption and capital goods checks use this same shape with different
            // access-right ids. So do the SST processor, instant info, SST-02A and settings
            // checks.
            return useTax && taxBaseCurrencyCode == "MYR" && 
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.GL_GST_Processor_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsGSTInstantInfoVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return useTax && taxBaseCurrencyCode == "MYR" && 
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.GL_GST_Instant_Info_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsGiftRuleVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return useTax && taxBaseCurrencyCode == "MYR" && 
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.GL_GST_GiftRule_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsGenerateIRASAuditFileVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            // Same shape, but it requires "SGD" instead of "MYR". For one registry and
            // local-currency state, this check and the MYR-gated GST and SST checks therefore
            // cannot both pass.
            return useTax && taxBaseCurrencyCode == "SGD" && 
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) &&
                CanShow("GL_IAF_SHOW") && IsAccountNetworkUserType();
        }

        public bool IsTaxTransactionListingVisible()
        {
            bool useTax = true;

            try
            {
                useTax = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            }
            catch
            {
            }

            // No currency test: the listing depends only on the access right, UseTaxType and the
            // network user type, whatever the base currency.
            return CanShow("GL_REPORT_TAXLISTING_SHOW") && useTax && IsAccountNetworkUserType();
        }

        public bool IsTaxTransactionAuditVisible()
        {
            bool useTax = true;

            try
            {
                useTax = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            }
            catch
            {
            }

            // Gated the same way as IsTaxTransactionListingVisible apart from the access-right id,
            // so the audit report also shows for any base currency.
            return CanShow(AccessRightStringId.GL_REPORT_TAXAUDIT_SHOW.ToString()) && useTax && IsAccountNetworkUserType();
        }

        public bool IsTaxTransactionChangedVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            // Requires "MYR" but, unlike the processor checks, no GL or POSAccount module. The
            // same holds for the monthly taxable amount analysis, tax payment collection and
            // outstanding service tax checks, which also evaluate CanShow first.
            return CanShow(AccessRightStringId.GL_REPORT_TAXCHANGED_SHOW.ToString()) && useTax && taxBaseCurrencyCode == "MYR" && IsAccountNetworkUserType();
        }

        public bool IsMonthlyTaxableAmountAnalysisVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return CanShow(AccessRightStringId.GL_REPORT_TAXANALYSIS_SHOW.ToString()) && useTax && taxBaseCurrencyCode == "MYR" && IsAccountNetworkUserType();
        }

        /// <summary>
        /// If the registry read fails, useTax stays true and the local currency is used. With a
        /// local currency of "MYR", the entry can then still appear through the module,
        /// access-right and user-type checks alone.
        /// </summary>
        public bool IsGSTSettingsVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return useTax && taxBaseCurrencyCode == "MYR" && 
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.GL_GST_Settings_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsGSTPartialExemptionVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return useTax && taxBaseCurrencyCode == "MYR" && 
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.GL_GST_PartialExemption_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsGSTCapitalGoodsVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return useTax && taxBaseCurrencyCode == "MYR" && 
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.GL_GST_CapitalGoods_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        /// <summary>
        /// Matches IsGSTCapitalGoodsVisible exactly except for the access-right id, so the two
        /// results can differ only through granted rights.
        /// </summary>
        public bool IsGSTCapitalGoodsAdjustmentScheduleVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return useTax && taxBaseCurrencyCode == "MYR" && 
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.GL_GST_CapitalGoodsAdjustmentSchedule_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsTaxPaymentCollectionVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            // CanShow is evaluated before the registry-derived tests, so the access-right check
            // runs even when tax is off or the currency is not "MYR".
            return CanShow(AccessRightStringId.GL_SST_TAX_PAYMENT_COLLECTION_SHOW.ToString()) && useTax && taxBaseCurrencyCode == "MYR" && IsAccountNetworkUserType();
        }

        public bool IsOutstandingServiceTaxListingVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return CanShow(AccessRightStringId.GL_SST_OUTSTANDING_SERVICE_TAX_LISTING_SHOW.ToString()) && useTax && taxBaseCurrencyCode == "MYR" && IsAccountNetworkUserType();
        }

        /// <summary>
        /// Same as the GST processor check but with the SST processor access right; it is one of
        /// the four checks IsSSTMenuVisible ORs.
        /// </summary>
        public bool IsSSTProcessorVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return useTax && taxBaseCurrencyCode == "MYR" && 
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.GL_SST_Processor_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsSSTInstantInfoVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return useTax && taxBaseCurrencyCode == "MYR" && 
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.GL_SST_Instant_Info_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        /// <summary>
        /// Gated exactly like IsSSTProcessorVisible apart from its access-right id, and not
        /// included in IsSSTMenuVisible.
        /// </summary>
        public bool IsSST02AGeneratorVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return useTax && taxBaseCurrencyCode == "MYR" &&
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) && 
                CanShow(AccessRightStringId.GL_SST02A_GENERATOR_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsSSTSettingsVisible()
        {
            bool useTax = true;
            string taxBaseCurrencyCode = "";

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            // Shares the "MYR" gate with IsGSTSettingsVisible, so the same company state can
            // expose both settings entries; only the access rights tell them apart.
            return useTax && taxBaseCurrencyCode == "MYR" && 
                (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) &&
                CanShow(AccessRightStringId.GL_SST_Settings_SHOW.ToString()) && IsAccountNetworkUserType();
        }
    }
}
