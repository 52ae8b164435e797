
namespace CYDETOR.TelroNex.GL.GSTSetting
{
    /// <summary>
    /// GST設定名稱列舉
    /// </summary>
    public enum GSTSettingName
    {
        /// <summary>
        /// Names of the GST settings. The AccNo members hold account numbers and the DocNoFormat
        /// members hold document number formats.
        /// </summary>
        ARBadDebtAccNo,
        ARBadDebtReliefAccNo,
        ARBadDebtRecoveryAccNo,
        ARBadDebtRecoverySalesAccNo,
        APBadDebtAccNo,
        APBadDebtReliefAccNo,
        APBadDebtReliefSalesAccNo,
        APBadDebtRecoveryAccNo,
        GSTControlAccNo,
        /// <summary>
        /// Unlike its neighbours this is a flag, not an account number.
        /// </summary>
        UseSummarySubmittedJE,
        CustomDutyAccNo,
        CustomDutyTaxType,
        GiftRuleGSTAccNo,
        GiftRuleGSTSalesAccNo,
        GSTDOAccNo,
        GSTPaymentAccNo,
        GSTPaymentSalesAccNo,
        GSTRealizedGainLossAccNo,
        ImportedServiceSalesAccNo,
        ATMSSalesAccNo,
        DeferredInputTaxAccNo,
        DeferredOutputTaxAccNo,
        PartialExemptionGSTExpensesAccNo,
        PartialExemptionAnnualAdjAccNo,
        PartialExemptionGSTExpenses2AccNo,
        PartialExemptionAnnualAdj2AccNo,
        PartialExemptionSalesAccNo,
        CapitalGoodsAdjGSTExpensesAccNo,
        CapitalGoodsAdjGSTIncomeAccNo,
        CapitalGoodsAdjSalesAccNo,
        /// <summary>
        /// Bank interface settings are kept here alongside the GST settings.
        /// </summary>
        CIMBCorporateID,
        CIMBSystemID,
        CIMBAuthorizationKey,
        CIMBBankAccNo,
        CIMBPaymentMethod,
        ARBadDebtDocNoFormat,
        ARBadDebtReliefDocNoFormat,
        ARBadDebtRecoveryDocNoFormat,
        APBadDebtDocNoFormat,
        APBadDebtReliefDocNoFormat,
        APBadDebtRecoveryDocNoFormat,
        GSTDODocNoFormat,
        ReverseGSTDODocNoFormat,
        GSTPaymentDocNoFormat,
        ReverseGSTPaymentDocNoFormat,
        GSTRealizedGainLossDocNoFormat,
        GSTControlDocNoFormat,
        GSTGiftRuleDocNoFormat,
        PartialExemptionTaxablePeriodDocNoFormat,
        PartialExemptionTaxablePeriodAdjDocNoFormat,
        PartialExemptionAnnualAdjDocNoFormat,
        CapitalGoodsAnnualAdjDocNoFormat,
        /// <summary>
        /// Flags and other non-account settings are grouped at the end of the list.
        /// </summary>
        UseCancelledDocForBadDebt,
        DoNotShowBankReconRemindMessage,
        ProcessPartialExemptionPeriodAdjDoc,
        ATSSPLNo,
        /// <summary>
        /// The purchase account and tax code the cash book's imported-goods search last confirmed
        /// (stored by name, like the others).
        /// </summary>
        CashBookEntry_ImportedGoods_PurchaseAccNo,
        CashBookEntry_ImportedGoods_PurchaseTaxType,
        /// <summary>
        /// The sales and service tax settings the start-up's data upgrade moves out of the
        /// registry, and the data-protection flag it keeps (stored by name, like the others).
        /// </summary>
        ServiceTax,
        SalesTax,
        NonGST,
        AddGstTaxRgstrNo,
        AddGstTaxRgstrNoLabel,
        TaxRegistrationNo_File_CP19,
        ReverseChargeSalesTaxServicedFromAbroadAccNo,
        ReverseChargeSalesTaxImportedSuppliesAccNo,
        ReverseChargeServiceTaxServicedFromAbroadAccNo,
        ReverseChargeServiceTaxImportedSuppliesAccNo,
        ServiceTaxNotClaimableAccNO,
        SalesTaxNotClaimableAccNO,
        HaveDataProtect,
        ReverseChargeServiceTaxGSTAdjPosNonClaimableAccNo,
        ReverseChargeSalesTaxGSTAdjPosNonClaimableAccNo,
        /// <summary>
        /// The settings the sales documents (019) read before accepting a tax date that differs
        /// from the document date (cash sale, credit note, debit note, invoice): each is stored
        /// under its own name, empty until set, so such a tax date is refused until it is.
        /// </summary>
        GSTPoint,
        IndicatorA,
        DocDateAndTaxDateDifferentRefDocList,
        Def_Account_GST,
        /// <summary>
        /// The settings the purchase documents (028) read before accepting a tax date that differs
        /// from the document date (invoice, cash purchase, purchase return): each is stored under
        /// its own name, empty until set, so such a tax date is refused until it is.
        /// </summary>
        TaxDateToGSTRegistry,
        TaxDate,
        CustomFormulaSST,
        /// <summary>
        /// The document number formats the GST processor wizard (006) refreshes for the period end
        /// before posting, and the CIMB e-payment merchant codes its command sends (stored by name,
        /// like the others, empty until set).
        /// </summary>
        RealizedGainJEDocNoFormat,
        JEBadDebtDocNoFormat,
        CNBadDebtDocNoFormat,
        JEBadDebtReliefDocNoFormat,
        DOSR021DocNoFormat,
        InvoiceDSR021DocNoFormat,
        TransferNoteDSR021DocNoFormat,
        CNDSR81DocNoFormat,
        JESR81DocNoFormat,
        InvoiceAdvancedPaymentSR81DocNoFormat,
        InvoiceNonAdvancedPaymentSR81DocNoFormat,
        CNSR81DocNoFormat,
        JEBalanceSR81DocNoFormat,
        ReverseGSTDORMDocNoFormat,
        GSTPaymentDNDocNoFormat,
        CIMB_MerchantID,
        CIMB_BeMerchantCode,
        CIMB_BeCode
    }
}
