/*
 * Declares the localizable message keys for the account type maintenance screen. Each member's
 * DefaultString is its fallback text. Members containing {0} or {1} expect format arguments in
 * that order: the deletion failure takes the account type and where it is used, and the created,
 * updated and deleted entries take two values each.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum AccTypeMaintStringId
    {
        [DefaultString("Account Type cannot empty.")]
        ErrorMessage_AccountTypeCannotEmpty,

        [DefaultString("The account type you entered is already in the system, please enter other value.")]
        ErrorMessageDuplicateAccType,

        [DefaultString("Deletion fails. The reason is the Account Type {0} has been used in {1}.")]
        ErrorMessage_DeletionFails,

        /// <summary>
        /// The embedded \n puts the refresh note on a second line.
        /// </summary>
        [DefaultString("The data was either updated or deleted by other user.\n(Note: The data grid will be refreshed now.)")]
        ErrorRowUpdatedOrDeleted,

        [DefaultString("Do you really want to delete this AccType {0} ?")]
        ConfirmMessage_DeleteAccTypeConfirmation,

        /// <summary>
        /// The Code_ entries and System/UserDefined supply labels rather than messages.
        /// </summary>
        [DefaultString("System Account Type")]
        Code_SystemAccountType,

        [DefaultString("User-Defined Account Type")]
        Code_UserDefinedAccountType,

        [DefaultString("Balance Sheet Type")]
        BalanceSheetType,

        [DefaultString("Profit and Loss Type")]
        ProfitLossType,

        [DefaultString("System")]
        System,

        [DefaultString("User Defined")]
        UserDefined,

        [DefaultString("{0} opened Account Type Maintenance window.")]
        OpenedAccountTypeMaintenanceWindow,

        [DefaultString("{0} created new Account Type {1}.")]
        CreatedAccountType,

        [DefaultString("{0} updated new Account Type {1}.")]
        UpdatedAccountType,

        [DefaultString("{0} deleted new Account Type {1}.")]
        DeletedAccountType
    }
}
