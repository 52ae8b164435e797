/*
 * Supplies the English default text for messages shown while creating, attaching, deleting,
 * detaching and synchronizing account books, one enum member per message. Each member carries its
 * text in a DefaultString attribute, and the LocalizableString attribute on the enum marks it for
 * the CYDETOR.Localization layer. Members are grouped by prefix: ErrorMessage, ConfirmMessage,
 * ShowMessage, WarningMessage and Code. Braced numbers in the text are positional format slots
 * that the caller fills by index.
 */
namespace CYDETOR.TelroNex.ManageAccountBook
{
    using CYDETOR.Localization;

    /// <summary>
    /// No member sets an explicit value, so members are numbered from zero in declaration order.
    /// Inserting one in the middle renumbers every member after it, which matters to anything that
    /// keeps the number rather than the name.
    /// </summary>
    [LocalizableString]
    public enum ManageAccountBookStringId
    {
        /// <summary>
        /// {0} is the thing that needs SQL Server 2005 and {1} is the version found, so arguments
        /// must be passed in that order.
        /// </summary>
        [DefaultString("{0} needs SQL Server 2005 and above, but your version is {1}.")]
        ErrorMessage_InvalidSQLServerVersion,
        [DefaultString("Invalid Sample Chart of Accounts Template File {0}.")]
        ErrorMessage_InvalidSampleChart,
        [DefaultString("Error while synchronize with database server {0}, however, you still can continue your work.")]
        ErrorMessage_ErrorSynchronizeWithDatabaseServer,
        /// <summary>
        /// ErrMsg_ServerNameNotFill at the end of the enum is set equal to this member, so both
        /// names share one number and reach the same entry. When that value is turned back into a
        /// name, .NET does not guarantee which of the two names it gives.
        /// </summary>
        [DefaultString("Please provide a Server Name.")]
        ErrorMessage_ProvideServerName,
        [DefaultString("Please provide a Database Name.")]
        ErrorMessage_ProvideDatabaseName,
        [DefaultString("The database is not a {0} Database.")]
        ErrorMessage_IncorrectDatabase,
        [DefaultString("Please specify a SQL 2000 Data file name.")]
        ErrorMessage_SpecifySQL2000DataFileName,
        [DefaultString("The database name is already exists, please use other.")]
        ErrorMessage_DatabaseNameExist,
        [DefaultString("Please specify a Company Name.")]
        ErrorMessage_SpecifyCompanyName,
        [DefaultString("Please specify a Database Name.")]
        ErrorMessage_SpecifyDatabaseName,
        [DefaultString("Please specify a Database Folder.")]
        ErrorMessage_SpecifyDatabaseFolder,
        [DefaultString("Test connection failed.")]
        ErrorMessage_TestConnectionFailed,
        /// <summary>
        /// Unlike ErrorMessage_DatabaseNameExist, this text names the clashing database through
        /// {0}, so it needs one argument.
        /// </summary>
        [DefaultString("Database Name {0} already exists, please use other database name.")]
        ErrorMessage_DatabaseNameExist_Parameter,
        /// <summary>
        /// Together with the next three members, these texts describe the date range. Both start
        /// dates fall on day 1 of a month, and the actual data start lies from the fiscal start up
        /// to, but not including, one year after it. For example, a fiscal start on the 1st of
        /// month M allows actual starts on the 1st of months M through M+11.
        /// </summary>
        [DefaultString("Fiscal Year Start Date must start from day 1 of the month.")]
        ErrorMessage_FiscalStartDateMustStartFromDay1,
        [DefaultString("Actual Data Start Date cannot earlier than Fiscal Year Start Date.")]
        ErrorMessage_ActualStartDateCannotEarlierThanFiscalStartDate,
        [DefaultString("Actual Data Start Date must start from day 1 of the month.")]
        ErrorMessage_ActualStartDateMustStartFromDay1,
        [DefaultString("Actual Data Start Date cannot equal or greater than 1 year from Fiscal Year Start Date.")]
        ErrorMessage_ActualStartDateCannotMoreThan1yearFromFiscalStartDate,
        [DefaultString("You must choose a System Currency.")]
        ErrorMessage_ChooseSystemCurrency,
        [DefaultString("Tax Code name cannot empty.")]
        ErrorMessage_NotAllowEmptyTaxType,
        [DefaultString("You must choose at least one Main Package.")]
        ErrorMessage_ChooseMainPackage,
        [DefaultString("Invalid characters found in Account Code Format.")]
        ErrorMessage_InvalidCharacters,
        [DefaultString("You must choose an account book to copy from.")]
        ErrorMessage_ChooseAccountBookToCopy,
        /// <summary>
        /// The ADMIN-only and current-book texts come in matching delete and detach pairs. The
        /// non-deletable message points the user to detaching as the alternative.
        /// </summary>
        [DefaultString("Only ADMIN is allowed to delete account book.")]
        ErrorMessage_OnlyADMINCanDeleteAccountBook,
        [DefaultString("You cannot delete current working account book.")]
        ErrorMessage_CannotDeleteCurrentWorkingAccountBook,
        [DefaultString("This account book was marked as Non-Deletable. You can use Detach Account Book to remove from your list.")]
        ErrorMessage_AccountBookMarkAsNonDeletable,
        [DefaultString("Only ADMIN is allowed to detach account book.")]
        ErrorMessage_OnlyADMINCanDetachAccountBook,
        [DefaultString("You cannot detach current working account book.")]
        ErrorMessage_CannotDetachCurrentWorkingAccountBook,
        [DefaultString("Only ADMIN is allow to perform this function.")]
        ErrorMessage_OnlyADMINCanPerform,
        [DefaultString("{0} cannot upgrade this account book because it has found some Bonus Point Transactions were created.")]
        ErrorMessage_CannotUpgradeBecauseOfBonusPointTransactions,
        [DefaultString("No record in Company Profile.")]
        ErrorMessage_NoCompanyProfile,
        /// <summary>
        /// \n is a newline escape, so the note appears on its own line.
        /// </summary>
        [DefaultString("Do you want to create your account book using the following special code size?\n(Note: If you choose No, the system will create using standard code size.)")]
        ConfirmMessage_CreateAccountBookCodeSize,
        [DefaultString("There is no password specify, do you still want to continue?")]
        ConfirmMessage_NoPasswordSpecify,
        [DefaultString("Do you want to cancel Create Account Book?")]
        ConfirmMessage_CancelCreateAccountBook,
        [DefaultString("Do you really want to delete this account book {0}?")]
        ConfirmMessage_DeleteAccountBook,
        /// <summary>
        /// A stronger form of ConfirmMessage_DeleteAccountBook that also takes the book name in
        /// {0}.
        /// </summary>
        [DefaultString("Are you sure really want to delete this account book {0}?\n(Note: Once deleted, you can't get back the data, unless you have backup copy)")]
        ConfirmMessage_DeleteAccountBook_Note,
        [DefaultString("Do you really want to detach this account book {0}?")]
        ConfirmMessage_DetachAccountBook,
        [DefaultString("Do you want to synchronize with the Main Database Server?")]
        ConfirmMessage_SynchronizeMainDatabaseServer,
        [DefaultString("To use Tax Reporting Currency Code from your System Currency, you need to purchase Advanced Multi-Currency module, do you still want to continue?")]
        ConfirmMessage_TaxReportingCurrencyCodeDifferent,
        [DefaultString("Invalid Reset Password Key!")]
        ErrorMessage_InvalidResetPasswordKey,
        /// <summary>
        /// Each code-size text fills only the current size into {0}. The standard figure after it
        /// (10, 10, 8, 8, 12, 30, 8, 12, 12 across these nine members) is literal text and changes
        /// only by editing the string.
        /// </summary>
        [DefaultString("Project Code Size is {0}, standard is 10.")]
        ShowMessage_ProjectCodeSize,
        [DefaultString("Department Code Size is {0}, standard is 10.")]
        ShowMessage_DepartmentCodeSize,
        [DefaultString("Location Code Size is {0}, standard is 8.")]
        ShowMessage_LocationCodeSize,
        [DefaultString("Item Group Code Size is {0}, standard is 8.")]
        ShowMessage_ItemGroupCodeSize,
        [DefaultString("Item Type Code Size is {0}, standard is 12.")]
        ShowMessage_ItemTypeCodeSize,
        [DefaultString("Item Code Size is {0}, standard is 30.")]
        ShowMessage_ItemCodeSize,
        [DefaultString("Item UOM Code Size is {0}, standard is 8.")]
        ShowMessage_ItemUOMCodeSize,
        [DefaultString("Account No. Code Size is {0}, standard is 12.")]
        ShowMessage_AccNoCodeSize,
        [DefaultString("Area Code Size is {0}, standard is 12.")]
        ShowMessage_AreaCodeSize,
        [DefaultString("Please fill in the following information in order to attach {0} Account Book.")]
        ShowMessage_FillInfoToAttachAccountBook,
        [DefaultString("Database is successfully attached.")]
        ShowMessage_DatabaseAttachedSuccessfully,
        [DefaultString("(Note: Choose this option if you have installed the SQL Express in this PC using the {0} Setup program.)")]
        ShowMessage_StandaloneNote,
        [DefaultString("Please choose at least one of the option from Copy Chart of Accounts, Copy Stock Items, or Copy Reports & Grid Layout.")]
        ShowMessage_ChooseFrom3Options,
        [DefaultString("Test connection success.")]
        ShowMessage_TestConnectionSuccess,
        [DefaultString("The account book is created successfully.")]
        ShowMessage_AccountBookCreatedSuccessfully,
        [DefaultString("The account book was successfully deleted.")]
        ShowMessage_AccountBookDeletedSuccessfully,
        [DefaultString("The account book was successfully detached.")]
        ShowMessage_AccountBookDetachedSuccessfully,
        [DefaultString("Current Account Book Control File Path: {0}")]
        ShowMessage_CurrentAccountBookControlFilePath,
        [DefaultString("ADMIN password required")]
        ShowMessage_ADMINPasswordRequired,
        [DefaultString("Please enter the ADMIN password in order to perform this operation.")]
        ShowMessage_EnterADMINPassword,
        /// <summary>
        /// The reset value is written into the text, so the string must be edited if the reset
        /// password is different.
        /// </summary>
        [DefaultString("The user ADMIN's password is successfully reset to 'ADMIN'.")]
        ShowMessage_SuccessfullyResetADMINPassword,
        [DefaultString("Your windows system security does not allow you to modify to Account Book Management File, so most of the functions in this window will be disabled.")]
        WarningMessage_NotAllowModify,
        /// <summary>
        /// Code members hold short labels rather than full messages.
        /// </summary>
        [DefaultString("Finish")]
        Code_Finish,
        [DefaultString("Next")]
        Code_Next,
        [DefaultString("(not set)")]
        Code_NotSet,
        /// <summary>
        /// {0} takes the database server name.
        /// </summary>
        [DefaultString("Synchronize All Account Books with Database Server {0}")]
        Code_SynchronizeAll,
        // 016's consolidation profile entry: no server name given.
        ErrMsg_ServerNameNotFill = ErrorMessage_ProvideServerName
    }
}
