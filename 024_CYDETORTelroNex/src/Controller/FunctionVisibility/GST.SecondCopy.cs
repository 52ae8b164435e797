/*
 * Decides whether tax and GST functions are visible. Most checks create a DBRegistry from
 * myDBSetting on every call and read the UseTaxType flag, and many also read TaxBaseCurrencyCode.
 * Any exception during those reads is swallowed, so the defaults of true and an empty code remain.
 * An empty code is replaced by myGeneralSetting.LocalCurrencyCode. Most GST checks then require
 * MYR, while the audit-file check requires SGD, and each result also combines module flags, a
 * CanShow right and IsAccountNetworkUserType. IsGSTMenuVisible ORs fifteen of these checks and
 * stops at the first true one.
 */
using System.Text;

namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class GST : BaseFunctionVisibility
    {
        /// <summary>
        /// Passes the database setting to the base class; the registry reads below use the
        /// inherited myDBSetting.
        /// </summary>
        public GST(CYDETOR.Data.DBSetting dbSetting)
            : base(dbSetting)
        {

        }

        public bool IsGSTMenuVisible()
        {
            // IsTaxTransactionAuditVisible is not among the fifteen, so it alone cannot make this
            // menu appear. Each check evaluated here opens its own registry, so when no child is
            // visible every check's reads are performed.
            return IsARBadDebtVisible() || IsAPBadDebtVisible() || IsGSTProcessorVisible() ||
                IsGSTInstantInfoVisible() || IsGenerateIRASAuditFileVisible() || IsTaxTypeVisible() ||
                IsTaxDocumentNumberVisible() || IsTaxTransactionListingVisible() || IsGiftRuleVisible() ||
                IsTaxTransactionChangedVisible() || IsGSTSettingsVisible() || IsGSTPartialExemptionVisible() ||
                IsGSTCapitalGoodsVisible() || IsGSTCapitalGoodsAdjustmentScheduleVisible() || IsMonthlyTaxableAmountAnalysisVisible();
        }

        public bool IsTaxTypeVisible()
        {
            // Starts true, so if the registry read throws, visibility depends on the
            // GM_TAXTYPE_SHOW right alone.
            bool c_useTaxType = true;

            try
            {
                c_useTaxType = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            }
            catch
            {
            }

            return CanShow("GM_TAXTYPE_SHOW") && c_useTaxType;
        }

        public bool IsTaxDocumentNumberVisible()
        {
            // Same pattern as IsTaxTypeVisible, but the flag read into c_useTaxType is
            // EnableTaxDocumentNumberManagement; it stays true when the read throws.
            bool c_useTaxType = true;

            try
            {
                c_useTaxType = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement());
            }
            catch
            {
            }

            return CanShow("GM_TAXDOCUMENT_SHOW") && c_useTaxType;
        }

        public bool IsARBadDebtVisible()
        {
            // Defaults apply when a read throws: the tax flag stays true and the currency code
            // stays empty.
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                // One registry instance serves both reads; if GetBoolean throws, GetString is
                // skipped, leaving the code empty so the local currency fallback below decides the
                // currency test.
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            // Falls back to the local currency when no tax base currency is stored. Example: a
            // stored code that is empty, with local currency MYR, passes the MYR test; a stored
            // code of SGD fails it even if the local currency is MYR.
            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            // Requires the tax flag, an MYR tax base, AR or POSAccount enabled, the AR bad debt
            // right and the account network user type. Example: tax flag true, code MYR, AR
            // disabled but POSAccount enabled, CanShow true and user type passing gives true; the
            // same with code SGD gives false.
            return taxSystemEnable == true && taxBaseCurrenctCode == "MYR"
                && (myModuleController.AR.Enable || myModuleController.POSAccount.Enable)
                && CanShow(Authentication.AccessRightStringId.AR_BAD_DEBT_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsAPBadDebtVisible()
        {
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            // Mirror of the AR check, with AP.Enable in place of AR.Enable and the AP bad debt
            // right.
            return taxSystemEnable == true && taxBaseCurrenctCode == "MYR"
                && (myModuleController.AP.Enable || myModuleController.POSAccount.Enable)
                && CanShow(Authentication.AccessRightStringId.AP_BAD_DEBT_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsGSTProcessorVisible()
        {
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            // GL or POSAccount enabled is the module gate shared by the processor, instant info,
            // gift rule, settings, partial exemption and capital goods checks.
            return taxSystemEnable == true && taxBaseCurrenctCode == "MYR"
                && (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                && CanShow(Authentication.AccessRightStringId.GL_GST_Processor_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsGSTInstantInfoVisible()
        {
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            return taxSystemEnable == true && taxBaseCurrenctCode == "MYR"
                && (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                && CanShow(Authentication.AccessRightStringId.GL_GST_Instant_Info_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsGiftRuleVisible()
        {
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            return taxSystemEnable == true && taxBaseCurrenctCode == "MYR"
                && (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                && CanShow(Authentication.AccessRightStringId.GL_GST_GiftRule_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsGenerateIRASAuditFileVisible()
        {
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            // The only check here that requires SGD instead of MYR, so at any one moment it and
            // the MYR-only functions cannot be visible together.
            return taxSystemEnable == true && taxBaseCurrenctCode == "SGD"
                && (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                && CanShow("GL_IAF_SHOW") && IsAccountNetworkUserType();
        }

        public bool IsTaxTransactionListingVisible()
        {
            bool taxSystemEnable = true;

            try
            {
                // If this read throws, the tax flag stays true and the listing depends on the
                // right and the user type only.
                taxSystemEnable = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            }
            catch
            {
            }

            // Needs only the right, the tax flag and the user type; there is no currency or module
            // test, so it can show for any tax base currency.
            return CanShow("GL_REPORT_TAXLISTING_SHOW") && taxSystemEnable == true && IsAccountNetworkUserType();
        }

        public bool IsTaxTransactionAuditVisible()
        {
            bool taxSystemEnable = true;

            try
            {
                taxSystemEnable = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            }
            catch
            {
            }

            // Same gate as the listing check, with the right taken from AccessRightStringId.
            return CanShow(Authentication.AccessRightStringId.GL_REPORT_TAXAUDIT_SHOW.ToString()) && taxSystemEnable == true && IsAccountNetworkUserType();
        }

        public bool IsTaxTransactionChangedVisible()
        {
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                // If the currency read throws, the code stays empty and the local currency is used
                // below, so a failed read still shows this when the local currency is MYR.
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            // Requires MYR but, unlike the GST processor checks, has no GL or POSAccount module
            // test.
            return CanShow(Authentication.AccessRightStringId.GL_REPORT_TAXCHANGED_SHOW.ToString()) && taxSystemEnable == true && taxBaseCurrenctCode == "MYR" && IsAccountNetworkUserType();
        }

        public bool IsMonthlyTaxableAmountAnalysisVisible()
        {
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            // Same conditions as IsTaxTransactionChangedVisible, with the tax analysis right.
            return CanShow(Authentication.AccessRightStringId.GL_REPORT_TAXANALYSIS_SHOW.ToString()) && taxSystemEnable == true && taxBaseCurrenctCode == "MYR" && IsAccountNetworkUserType();
        }

        public bool IsGSTSettingsVisible()
        {
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            return taxSystemEnable == true && taxBaseCurrenctCode == "MYR"
                && (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                && CanShow(Authentication.AccessRightStringId.GL_GST_Settings_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsGSTPartialExemptionVisible()
        {
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            // Adds the GSTPartialExemption module to the GL or POSAccount gate.
            return taxSystemEnable == true && taxBaseCurrenctCode == "MYR"
                && (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                && myModuleController.GSTPartialExemption.Enable && CanShow(Authentication.AccessRightStringId.GL_GST_PartialExemption_SHOW.ToString()) && IsAccountNetworkUserType();
        }

        public bool IsGSTCapitalGoodsVisible()
        {
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            // Needs both GSTPartialExemption and GSTCapitalGoodsAdjustment enabled. Example: MYR,
            // GL enabled and GSTCapitalGoodsAdjustment enabled but GSTPartialExemption disabled
            // gives false.
            return taxSystemEnable == true && taxBaseCurrenctCode == "MYR"
                && (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                && myModuleController.GSTPartialExemption.Enable && myModuleController.GSTCapitalGoodsAdjustment.Enable
                && CanShow(Authentication.AccessRightStringId.GL_GST_CapitalGoods_SHOW.ToString()) && IsAccountNetworkUserType();

        }

        public bool IsGSTCapitalGoodsAdjustmentScheduleVisible()
        {
            bool taxSystemEnable = true;
            string taxBaseCurrenctCode = "";

            try
            {
                CYDETOR.Data.DBRegistry c_dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                taxSystemEnable = c_dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrenctCode = c_dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch
            {
            }

            if (taxBaseCurrenctCode.Length == 0)
                taxBaseCurrenctCode = myGeneralSetting.LocalCurrencyCode;

            // Same module requirements as IsGSTCapitalGoodsVisible, differing only in the access
            // right checked.
            return taxSystemEnable == true && taxBaseCurrenctCode == "MYR"
                && (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                && myModuleController.GSTPartialExemption.Enable && myModuleController.GSTCapitalGoodsAdjustment.Enable
                && CanShow(Authentication.AccessRightStringId.GL_GST_CapitalGoodsAdjustmentSchedule_SHOW.ToString()) && IsAccountNetworkUserType();
        }
    }
}
