/*
 * Localizable texts for the account maintenance screens, and two plain enumerations that classify
 * accounts by cash-flow category and by special account role.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{    
    [LocalizableString]
    public enum AccountMaintStringId
    {
        [DefaultString("Create New Creditor Control Account")]
        CreateCreditorAccount,
        [DefaultString("Create New Retained Earning Account")]
        CreateRetainedEarningAccount,
        [DefaultString("Edit Normal Account")]
        EditNormalAccount,

        [DefaultString("Sales")]
        Sales,
        [DefaultString("Cash Sale")]
        CashSale,
        [DefaultString("Sales Return")]
        SalesReturn,
        [DefaultString("Sales Discount")]
        SalesDiscount,
        [DefaultString("Purchase")]
        Purchase,
        [DefaultString("Purchase Return")]
        PurchaseReturn,
        [DefaultString("Purchase Discount")]
        PurchaseDiscount,
        [DefaultString("A/R Forfeited")]
        ARForfeited,
        [DefaultString("Contra Temporary")]
        ContraTemporary,
        [DefaultString("A/P Forfeited")]
        APForfeited
    }

    /// <summary>
    /// Unassigned is 0, which is the default of any unset CashFlowCategory field, so an account
    /// that no code has classified reads as Unassigned.
    /// </summary>
    public enum CashFlowCategory { Unassigned, OperatingActivities, InvestingActivities, FinancingActivities }

    /// <summary>
    /// Members take the implicit values 0 through 14 in declaration order, with Normal as 0 and the
    /// default, so inserting a member shifts every value after it.
    /// </summary>
    public enum SpecialAccType { Normal, Bank, Cash, Deposit, Others, FixedAsset, AccumulatedDepreciation,
        BalanceStock, OpenStock, CloseStock,
        DebtorControl, CreditorControl, RetainedEarning,
        Debtor, Creditor
    }
}
