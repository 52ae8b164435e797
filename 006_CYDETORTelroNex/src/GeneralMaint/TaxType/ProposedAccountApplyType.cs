/*
 * Lists the kinds of GST account a proposed account can be applied to. Unlike the enums around it,
 * it carries no localization attributes, so no display text is attached. Its seventeen members run
 * from InputTax at 0 to CapitalGoodsAdj at 16 in declaration order.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType {
    public enum ProposedAccountApplyType {
        InputTax,
        InputTaxNotClaim,
        ResidualInputTax,
        OutputTax,
        GSTControl,
        GiftRuleGSTAccNo,
        GSTDO,
        GSTPayment,
        GSTRealizedGainLoss,
        ARBadDebtReliefRecovery,
        ARBadDebt,
        APBadDebtReliefRecovery,
        APBadDebt,
        DeferredInputTaxAccNo,
        DeferredOutputTaxAccNo,
        PartialExemption,
        CapitalGoodsAdj
    }
}
