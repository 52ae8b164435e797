using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString()]
    public enum ARBadDebtType
    {
        /// <summary>
        /// None is value 0, so it is what an unset field of this type holds.
        /// </summary>
        [DefaultString("None")]
        None,
        [DefaultString("Bad Debt Relief")]
        BDR,
        [DefaultString("Bad Debt")]
        BD,
        [DefaultString("Bad Debt with Bad Debt Relief")]
        BDWithBDR,
        // The name the bad-debt entity reads when an undo puts the status back to no bad debt.
        Normal = None,
        // The A/R invoice's name for the same status (no bad debt).
        New = None,
        // The GST processor wizard's (006) names, after the documents its summary lists for each:
        // nothing done yet, a relief journal entry, a credit note with relief, a plain bad-debt
        // credit note (the A/P type's names, same values).
        Corresponding = None, BadDebtRelief = BDR, BadDebtRecovery = BDWithBDR, DirectBadDebtRelief = BD, BadDebt = BD
    }
}
