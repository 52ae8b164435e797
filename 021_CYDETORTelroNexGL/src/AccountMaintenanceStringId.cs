/*
 * Declares the localizable option lists for printing the chart of accounts: the account scope, the
 * sort column and which account-type descriptions to show.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum AccountMaintenanceChartAcc
    {
        [DefaultString("General Ledger Accounts")]
        GeneralLedgerAccounts,
        [DefaultString("Debtor Accounts")]
        DebtorAccounts,
        [DefaultString("Creditor Accounts")]
        CreditorAccounts,
        /// <summary>
        /// PrintChartAccount.Inquire has no case for AllAbove, so no WHERE filter is added.
        /// </summary>
        [DefaultString("All Above")]
        AllAbove
    }

    [LocalizableString]
    public enum AccountMaintenanceSort
    {
        /// <summary>
        /// Each sort value picks both the SortID column and the ORDER BY used within a parent.
        /// </summary>
        [DefaultString("AccNo")]
        AccNo,
        [DefaultString("Description")]
        Description,
        [DefaultString("Description2")]
        Description2
    }

    [LocalizableString]
    public enum AccountMaintenanceAccType
    {
        [DefaultString("1st Description Only")]
        firstDescriptionOnly,
        [DefaultString("2nd Description Only")]
        secondDescriptionOnly,
        [DefaultString("1st & 2nd Description")]
        firstsecondDescription
    }
}
