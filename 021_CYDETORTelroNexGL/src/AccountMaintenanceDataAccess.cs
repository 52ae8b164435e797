/*
 * Declares the localizable texts for account maintenance. These are error, confirmation and
 * informational messages, caption and label strings, activity-log lines and report titles, plus a
 * small enum of the two account field choices. Each enum member pairs a code identifier with its
 * default wording through DefaultString, and both enums are marked LocalizableString for the
 * CYDETOR.Localization library. Member names are prefixed by category, such as ErrorMessage_,
 * ConfirmMessage_, ShowMessage_ and Code_. The numbered placeholders in each text fix how many
 * arguments a caller must pass, and in what order.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    /// <summary>
    /// Members declare no explicit values, so each one's number is its zero-based position in the
    /// declaration. Inserting or reordering members renumbers every later one, which matters
    /// anywhere these values are stored or compared as integers.
    /// </summary>
    [LocalizableString]
    public enum AccountMaintenanceStringId
    {
        /// <summary>
        /// Placeholders follow .NET composite formatting. Here {0} receives the account number, so
        /// a caller passes exactly one argument.
        /// </summary>
        [DefaultString("Unable to delete Account no. {0} because it does not exist.")]
        ErrorMessage_UnableDeleteAccNo,
        /// <summary>
        /// {0} appears twice and is filled from a single argument, while {1} names where the
        /// account is used. For example, the arguments "4000" and "Sales" yield "...the account no.
        /// 4000 has been used in Sales."
        /// </summary>
        [DefaultString("Unable to delete account no. {0}. The reason is the account no. {0} has been used in {1}.")]
        ErrorMessage_UnableDeleteAccNoCauseHasBeenUsed,
        [DefaultString("Unable to delete account no. {0}. The reason is the linked payment method has been used in {1}.")]
        ErrorMessage_UnableDeleteAccNoCauseLinkedPaymentHasBeenUsed,
        /// <summary>
        /// From here through the default-account message, each text takes the account number as {0}
        /// and a second identifying value in parentheses as {1}. For example, "1000" and "Cash"
        /// give "Unable to delete account 1000 (Cash) because ...".
        /// </summary>
        [DefaultString("Unable to delete account {0} ({1}) because it contains one of more sub-accounts.")]
        ErrorMessage_UnableDeleteAccNoCauseSubAcc,
        [DefaultString("Unable to delete account {0} ({1}) because it contains transactions.")]
        ErrorMessage_UnableDeleteAccNoCauseTransactions,
        [DefaultString("Unable to delete account {0} ({1}) because it contains past A/R or past A/P transactions.")]
        ErrorMessage_UnableDeleteAccNoCauseARAPTransactions,
        [DefaultString("Unable to delete account {0} ({1}) because it has amount in Opening Balance.")]
        ErrorMessage_UnableDeleteAccNoCauseOpeningBalance,
        [DefaultString("Unable to delete account {0} ({1}) because it has amount in Year-To-Date Balance.")]
        ErrorMessage_UnableDeleteAccNoCauseYearToDateBalance,
        /// <summary>
        /// Takes three arguments. {2} names which kind of default account blocks the deletion, and
        /// the text points the user to the Options setting that must change first.
        /// </summary>
        [DefaultString("Unable to delete account {0} ({1}) because it is a Default {2} Account. In order to delete it, you have to change the setting of Default Accounts in Options.")]
        ErrorMessage_UnableDeleteAccNoCauseDefaultAcc,

        /// <summary>
        /// The move messages share the {0} ({1}) pair for the account being moved. The variants
        /// below add the target as {2}, and for an account target also as {3}.
        /// </summary>
        [DefaultString("Unable to move account {0} ({1}) to group under any special account.")]
        ErrorMessage_UnableMoveUnderAnySpecialAcc,
        [DefaultString("Unable to move account {0} ({1}) to group under Account Type {2}.")]
        ErrorMessage_UnableMoveUnderAccountType,
        /// <summary>
        /// {2} appears twice, so the target's first value is passed once and shown in both places.
        /// All four indexes still need arguments, because composite formatting throws a
        /// FormatException when an index has no matching argument.
        /// </summary>
        [DefaultString("Unable to move account {0} ({1}) to group under account {2} ({3}), because {2} already has transactions.")]
        ErrorMessage_UnableMoveUnderAccCauseTransactions,
        [DefaultString("Unable to move account {0} ({1}) to group under account {2} ({3}), because {2} already has past A/R and A/P transactions.")]
        ErrorMessage_UnableMoveUnderAccCauseARAPTransactions,
        [DefaultString("Unable to move account {0} ({1}) to group under account {2} ({3}), because {2} already has opening balance.")]
        ErrorMessage_UnableMoveUnderAccCauseOpeningBalance,
        [DefaultString("Unable to move account {0} ({1}) to group under account {2} ({3}), because {2} already has Year-To-Date balance.")]
        ErrorMessage_UnableMoveUnderAccCauseYearToDateBalance,
        /// <summary>
        /// The embedded \n characters split the text into lines, and the trailing \n ends it with a
        /// line break. {0} ({1}) and {2} ({3}) identify the two accounts being grouped, and the
        /// cash flow message below uses the same layout.
        /// </summary>
        [DefaultString("Grouping of different currency is not allowed.\nCurrency Code of {0} ({1}) and  {2} ({3}) are not same.\n")]
        ErrorMessage_NotAllowGroupingDiffCurrency,
        [DefaultString("Grouping of different Cash Flow Category is not allowed.\nCash Flow Category of {0} ({1})  and  {2} ({3}) are not same.\n")]
        ErrorMessage_NotAllowGroupingDiffCashFlow,

        /// <summary>
        /// Messages from here to the stock-link entry need no arguments unless their text shows a
        /// {0}.
        /// </summary>
        [DefaultString("Invalid Input, please check your entry.")]
        ErrorMessage_InvalidInput,
        [DefaultString("Error Saving Data, please check the server connection.")]
        ErrorMessage_ErrorSavingData,
        [DefaultString("Empty Payment Method")]
        ErrorMessage_EmptyPaymentMethod,
        [DefaultString("Empty Journal Type")]
        ErrorMessage_EmptyJournalType,
        [DefaultString("Duplicate Payment Method")]
        ErrorMessage_DuplicatePaymentMethod,
        [DefaultString("Empty Account No.")]
        ErrorMessage_EmptyAccountNo,
        [DefaultString("Incompleted Account No.")]
        ErrorMessage_IncompletedAccountNo,
        /// <summary>
        /// {0} receives the account number that is already taken. The fixed asset, accumulated
        /// depreciation and stock variants below follow the same one-argument form.
        /// </summary>
        [DefaultString("Account No. {0} already exists in the system.")]
        ErrorMessage_AccountNoExist,
        [DefaultString("Cannot save because Asset Account No. is empty.")]
        ErrorMessage_CannotSaveCauseAssetAccEmpty,
        [DefaultString("Cannot save because Accumulated Depreciation Account No. is empty.")]
        ErrorMessage_CannotSaveCauseAccumulatedAccEmpty,
        [DefaultString("Empty Account No., please provide Fixed Asset account no.")]
        ErrorMessage_EmptyAccountNo_ProvideFixedAssetAcc,
        [DefaultString("Incomplete Account No in Fixed Asset Account.")]
        ErrorMessage_IncompleteAccountNoInFixedAssetAcc,
        [DefaultString("Fixed Asset Account No. {0} already exists in the system.")]
        ErrorMessage_FixedAssetAccountExist,
        [DefaultString("Empty Account No., please provide Accumulated Depreciation account no.")]
        ErrorMessage_EmptyAccountNo_ProvideAccumulatedAcc,
        [DefaultString("Incomplete Account No in Accumulated Depreciation Account.")]
        ErrorMessage_IncompleteAccountNoInAccumulatedAcc,
        [DefaultString("Accumulated Depreciation Account No. {0} already exists in the system.")]
        ErrorMessage_AccumulatedAccountExist,
        [DefaultString("Empty Cash Flow Category, please provide cash flow category.")]
        ErrorMessage_EmptyCashFlowCategory,
        [DefaultString("Empty Account No., please provide account no. for each account.")]
        ErrorMessage_EmptyAccountNo_ProvideAcc,
        [DefaultString("Both Account No. must not be same.")]
        ErrorMessage_BothAccountNoMustSame,
        [DefaultString("Account {0} not found, cannot edit.")]
        ErrorMessage_AccountNotExist,
        /// <summary>
        /// The parent-account messages take one argument, the candidate parent's account number in
        /// {0}. They cover the same four blocking conditions as the move messages above.
        /// </summary>
        [DefaultString("The parent account {0} has some transactions, it is not allow to set as new parent account.")]
        ErrorMessage_ParentAccountHasTransactions,
        [DefaultString("The parent account {0} has some opening balance, it is not allow to set as new parent account.")]
        ErrorMessage_ParentAccountHasOpeningBalance,
        [DefaultString("The parent account {0} has some Year-To-Date balance, it is not allow to set as new parent account.")]
        ErrorMessage_ParentAccountHasYearToDateBalance,
        [DefaultString("The parent account {0} has some past A/R and A/P transactions, it is not allow to set as new parent account.")]
        ErrorMessage_ParentAccountHasARAPTransactions,
        [DefaultString("Cannot save because Open Stock Account No. is empty.")]
        ErrorMessage_CannotSaveCauseOpenStockAccEmpty,
        [DefaultString("Cannot save because Close Stock Account No. is empty.")]
        ErrorMessage_CannotSaveCauseCloseStockAccEmpty,
        [DefaultString("Cannot save because Balance Stock Account No. is empty.")]
        ErrorMessage_CannotSaveCauseBalanceStockAccEmpty,
        [DefaultString("Empty Account No., please provide Open Stock account no.")]
        ErrorMessage_EmptyAccountNo_ProvideOpenStockAcc,
        [DefaultString("Incomplete Account No in Open Stock Account.")]
        ErrorMessage_IncompleteAccountNoInOpenStockAcc,
        [DefaultString("Open Stock Account No. {0} already exists in the system.")]
        ErrorMessage_OpenStockAccountExist,
        [DefaultString("Empty Account No., please provide Close Stock account no.")]
        ErrorMessage_EmptyAccountNo_ProvideCloseStockAcc,
        [DefaultString("Incomplete Account No in Close Stock Account.")]
        ErrorMessage_IncompleteAccountNoInCloseStockAcc,
        [DefaultString("Close Stock Account No. {0} already exists in the system.")]
        ErrorMessage_CloseStockAccountExist,
        [DefaultString("Empty Account No., please provide Balance Stock account no.")]
        ErrorMessage_EmptyAccountNo_ProvideBalanceStockAcc,
        [DefaultString("Incomplete Account No in Balance Stock Account.")]
        ErrorMessage_IncompleteAccountNoInBalanceStockAcc,
        [DefaultString("Balance Stock Account No. {0} already exists in the system.")]
        ErrorMessage_BalanceStockAccountExist,
        /// <summary>
        /// Takes three arguments in order: the open, close and balance stock values, as labelled in
        /// the text.
        /// </summary>
        [DefaultString("The Stock Link combination of Open Stock: {0}, Close Stock: {1} and Balance Stock: {2} is already present. Please create another combination.")]
        ErrorMessage_DuplicateStockLinkPresent,
        /// <summary>
        /// The confirmation texts from here through the generic delete confirmation take the same
        /// {0} ({1}) account pair. Each special-account kind has its own entry naming the link or
        /// function the deletion may affect.
        /// </summary>
        [DefaultString("Account {0} ({1}) is a fixed asset special account, if you delete it, the fixed asset link will be broken. Do you still want to delete?")]
        ConfirmMessage_FixedAssetSpecialAccConfirmation,
        [DefaultString("Account {0} ({1}) is a fixed asset accumulated depreciation special account, if you delete it, the fixed asset link will be broken. Do you still want to delete?")]
        ConfirmMessage_FixedAssetAccumulatedSpecialAccConfirmation,
        [DefaultString("Account {0} ({1}) is an open stock special account, if you delete it, the stock value link will be broken. Do you still want to delete?")]
        ConfirmMessage_OpenStockSpecialAccConfirmation,
        [DefaultString("Account {0} ({1}) is a close stock special account, if you delete it, the stock value link will be broken. Do you still want to delete?")]
        ConfirmMessage_CloseStockSpecialAccConfirmation,
        [DefaultString("Account {0} ({1}) is a balance stock special account, if you delete it, the stock value link will be broken. Do you still want to delete?")]
        ConfirmMessage_BalanceStockSpecialAccConfirmation,
        [DefaultString("Account {0} ({1}) is a debtor control special account, if you delete it, you might not be able to create new debtor. Do you still want to delete?")]
        ConfirmMessage_DebtorControlSpecialAccConfirmation,
        [DefaultString("Account {0} ({1}) is a creditor control special account, if you delete it, you might not be able to create new creditor. Do you still want to delete?")]
        ConfirmMessage_CreditorControlSpecialAccConfirmation,
        [DefaultString("Account {0} ({1}) is a retained earning special account, if you delete it, you might not be able to do year end closing in future. Do you still want to delete?")]
        ConfirmMessage_RetainedEarningSpecialAccConfirmation,
        [DefaultString("Do you really want to delete {0} ({1})?")]
        ConfirmMessage_DeleteConfirmation,
        /// <summary>
        /// The \n breaks fall mid-sentence, so the text spans three lines. It takes no arguments.
        /// </summary>
        [DefaultString("Are you sure to reset?\nNote: Once has been reset, \norder of account type will be save to default order automatically.")]
        ConfirmMessage_ResetConfirmation,
        [DefaultString("Do you really want to move account {0} ({1}) to group under account type {2}?")]
        ConfirmMessage_MoveUnderAccountTypeConfirmation,
        /// <summary>
        /// Takes four arguments: the moved account pair in {0} ({1}) and the target account pair in
        /// {2} ({3}). The account-type variant above takes only three, with the type in {2}.
        /// </summary>
        [DefaultString("Do you really want to move account {0} ({1}) to group under {2} ({3}) account?")]
        ConfirmMessage_MoveUnderAccountConfirmation,
        [DefaultString("Do you want to find from top?")]
        ConfirmMessage_FindTopConfirmation,
        /// <summary>
        /// Most informational messages take no arguments. The exceptions are the stock transaction
        /// texts, which take an account number, and the find message, which takes the search text.
        /// </summary>
        [DefaultString("It is prohibited to delete a debtor account in Account Maintenance.")]
        ShowMessage_ProhibitedDeleteDebtorAcc,
        [DefaultString("It is prohibited to delete a creditor account in Account Maintenance.")]
        ShowMessage_ProhibitedDeleteCreditorAcc,
        [DefaultString("Payment Method's Special Account Type must be either Bank, Cash, or Deposit.")]
        ShowMessage_SpecialAccountType,
        [DefaultString("Open Stock Account {0} has transactions.")]
        ShowMessage_OpenStockAccountTransactions,
        [DefaultString("Close Stock Account {0} has transactions.")]
        ShowMessage_CloseStockAccountTransactions,
        [DefaultString("Balance Stock Account {0} has transactions.")]
        ShowMessage_BalanceStockAccountTransactions,
        [DefaultString("Use Ctrl-F to enter new Find Text. Use F3 to Find Next.")]
        ShowMessage_FindText,
        [DefaultString("There's already a Retained Earning Account.")]
        ShowMessage_RetainedEarningAccountExist,
        [DefaultString("You may create more than one account.")]
        ShowMessage_CreateMoreThan1Acc,
        [DefaultString("Only Local Currency is allowed in Profit && Lost A/C")]
        ShowMessage_LocalCurrencyAllow,
        /// <summary>
        /// {0} is wrapped in single quotes, so "abc" produces "Cannot find 'abc'.".
        /// </summary>
        [DefaultString("Cannot find '{0}'.")]
        ShowMessage_CannotFindText,

        /// <summary>
        /// The Code_ entries hold caption and title texts, and none of them has a placeholder.
        /// </summary>
        [DefaultString("Account Maintenance Tree List")]
        Code_AccountMaintenanceTreeList,
        [DefaultString("Confirm Reset")]
        Code_ConfirmReset,    

        [DefaultString("Bank and Cash")]
        Code_BankAndCash,    
        [DefaultString("Edit Debtor Control Account")]
        Code_EditDebtorControl,    
        [DefaultString("Edit Creditor Control Account")]
        Code_EditCreditorControl,    
        [DefaultString("Edit Retained Earning Account")]
        Code_EditRetainedEarning,    
        [DefaultString("Edit Balance Stock Account")]
        Code_EditBalanceStock,
        [DefaultString("Edit Close Stock Account")]
        Code_EditCloseStock,    
        [DefaultString("Edit Open Stock Account")]
        Code_EditOpenStock,    
        [DefaultString("Edit Fixed Asset Account")]
        Code_EditFixedAsset,    
        [DefaultString("Edit Accumulated Depreciation Account")]
        Code_EditAccumulatedDepreciation,    
        [DefaultString("Create New Cash or Bank or Deposit Account")]
        Code_CreateNewCash_Bank_DepositAccount,
        [DefaultString("Create New Cash or Bank Account")]
        Code_CreateNewCash_BankAccount,    

        [DefaultString("Description")]
        Description,
        [DefaultString("Acc. No.")]
        AccNo,
        [DefaultString("Curr. Code")]
        CurrCode,
        [DefaultString("Cash Flow Category")]
        CashFlowCategory,
        [DefaultString("Currency")]
        Currency,
        [DefaultString("Edit Bank Account")]
        EditBankAccount,
        [DefaultString("Edit Cash Account")]
        EditCashAccount,
        [DefaultString("Edit Deposit Account")]
        EditDepositAccount,
        [DefaultString("Edit Other Payments Account")]
        EditOtherPaymentsAccount,
        [DefaultString("CHEQUE")]
        CHEQUE,
        [DefaultString("CASH")]
        CASH,
        [DefaultString("OTHERS")]
        OTHERS,      

        /// <summary>
        /// In the activity-log texts, {0} is the actor at the start of the sentence.
        /// CreatedBankCashDepositAccount also adds the account as {1}, while the other
        /// created-account texts take only {0}.
        /// </summary>
        [DefaultString("{0} opened Account Maintenance window.")]
        OpenedAccountMaintenanceWindow,
        [DefaultString("{0} created new Bank, Cash or Deposit Account {1}.")]
        CreatedBankCashDepositAccount,
        [DefaultString("{0} created new Fixed Asset Account.")]
        CreatedFixedAssetAccount,
        [DefaultString("{0} created new Normal Account.")]
        CreatedNormalAccount,
        [DefaultString("{0} created new Debtor Control Account.")]
        CreatedDebtorControlAccount,
        [DefaultString("{0} created new Creditor Control Account.")]
        CreatedCreditorControlAccount,
        [DefaultString("{0} created new Retailed Earning Account.")]
        CreatedRetailedEarningAccount,
        [DefaultString("{0} created new Stock Account.")]
        CreatedStockAccount,

        /// <summary>
        /// The Print Chart Of Account log texts use the same actor-first {0} form, and the report
        /// title needs no argument.
        /// </summary>
        [DefaultString("{0} opened Print Chart Of Account window.")]
        OpenedPrintChartOfAccountWindow,
        [DefaultString("{0} inquired on Print Chart Of Account.")]
        InquiredPrintChartOfAccount,
        [DefaultString("Print Chart Of Account Report")]
        PrintChartOfAccountReport,
        
        /// <summary>
        /// {0} has no format specifier, so a DateTime argument is rendered in the current culture's
        /// default date and time format. To control the layout, pass a preformatted string instead.
        /// </summary>
        [DefaultString("Up-To-Date cannot be earlier than Actual Data Start Date {0}.")]
        UpToDateCannotEarlierThanActualDataStartDate,

        /// <summary>
        /// Builds a label by placing one value after the fixed upper-case prefix. For example,
        /// "Office Equipment" gives "ACCUM. DEPRN. Office Equipment".
        /// </summary>
        [DefaultString("ACCUM. DEPRN. {0}")]
        AccumulatedDepreciation
    }

    /// <summary>
    /// A separate two-member enum, also localizable, whose default texts label the two account
    /// fields. By declaration order, AccountNo is 0 and AccountDescription is 1.
    /// </summary>
    [LocalizableString]
    public enum AccountOptions
    {
        [DefaultString("Account No.")]
        AccountNo,
        [DefaultString("Account Description")]
        AccountDescription
    }
}
