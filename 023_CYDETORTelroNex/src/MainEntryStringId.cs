/*
 * Declares the keys for the main program's user-facing texts: permission failures,
 * consistency-check and repair notices, confirmation questions, login titles, menu captions,
 * schema-upgrade errors and report titles. Each key carries its English default wording in a
 * DefaultString attribute, and the enum as a whole is marked LocalizableString. Members take
 * implicit values from 0 in declaration order, so adding or removing a member mid-list shifts the
 * numeric value of every member after it. Many texts contain composite format items such as {0}
 * and {1} that the caller must fill. Some reuse {0} more than once, which still needs only one
 * argument.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// The wording exists only in the DefaultString arguments, so changing a message means editing
    /// the attribute text while callers keep referring to the same member.
    /// </summary>
    [LocalizableString]
    public enum MainEntryStringId
    {
        /// <summary>
        /// The first three texts report that Windows refused to let the program write or create a
        /// file. Only the modify case lets the user carry on by logging in with administrative
        /// rights; the two create cases say the program will close.
        /// </summary>
        [DefaultString("Your windows system security does not allow you to modify to Database Management File, please login with Administrative right in order to start creating account book or attaching account book.")]
        ModifyDeniedToDMF,
        [DefaultString("Your windows system security does not allow you to create Database Management File, so the program will close gracefully. (Note: Please login to Windows as Administrator in order to use this program.)")]
        CreateDeniedToDMF,
        [DefaultString("Your windows system security does not allow you to create Edition File, so the program will close gracefully. (Note: Please login to Windows as Administrator in order to use this program.)")]
        CreateDeniedToEdition,

        /// <summary>
        /// Takes one argument, the count: with 3 the user sees 'There are 3 warning(s) found during
        /// checking...'. Both this warning text and the error text below send the user to a log
        /// opened in Notepad. Only the error text also asks for the log to be sent to the
        /// developer.
        /// </summary>
        [DefaultString("There are {0} warning(s) found during checking on A/R an A/P Internal Consistency. Press OK to view the error log in Notepad and check the knock-off link of the listed documents.")]
        CheckARAPInternalConsistencyWarning,
        [DefaultString("There are {0} error(s) found during checking on A/R an A/P Internal Consistency. Press OK to view the error log in Notepad, and please email the log file to Software Developer at support@vendor.example.")]
        CheckARAPInternalConsistencyError,

        /// <summary>
        /// The \n escapes split this into three lines: the statement, the yes/no question, and the
        /// {0} argument in parentheses on its own line after the question about opening the error
        /// log file.
        /// </summary>
        [DefaultString("There are some inconsistency reference member which does not exist in member table.\nDo you wish to open the error log file now?\n({0})")]
        CheckInconsistencyReferenceMemberError,
        
        /// <summary>
        /// This text and the two install texts below end by saying the next message carries the
        /// actual error. They are therefore shown ahead of a second message with the underlying
        /// error text. None of them takes a format argument.
        /// </summary>
        [DefaultString("Error while update database view. Some reports might not function properly. To solve this problem, please contact the Software Developer at support@vendor.example. (Note: The next message is the actual error message, please provide the actual error message to Software Developer.)")]
        UpdateDatabaseViewError,

        [DefaultString("Error while installing SQL Functions and Stored Procedures. Some reports and Change Code might not work properly. To solve this problem, please contact Software Developer at support@vendor.example. (Note: The next message is the actual error message, please provide the actual error message to Software Developer.)")]
        InstallBSPError,
        [DefaultString("Error while installing SQL User-Defined Data Types. Some reports and Change Code might not work properly. To solve this problem, please contact Software Developer at support@vendor.example. (Note: The next message is the actual error message, please provide the actual error message to Software Developer.)")]
        InstallUDTError,

        /// <summary>
        /// A yes/no question with no format items; the double \n leaves a blank line before the
        /// parenthesised note.
        /// </summary>
        [DefaultString("Do you want to migrate the Configuration File and Database Managerment File from TelroNex 2006?\n\n(Note: Choose Yes to see all your previous account book in TelroNex 2006.)")]
        PromptMigrateFromTelroNex2006,

        /// <summary>
        /// Takes two arguments: {0} before 'Internet Access Demo Server' and {1} after 'at'. The
        /// text ends with a colon and two \n escapes, so any error text appended after it starts
        /// after a blank line.
        /// </summary>
        [DefaultString("Cannot connect to {0} Internet Access Demo Server at {1}. The following are the error message:\n\n")]
        ConnectInternalAccessDemoServerError,

        /// <summary>
        /// Uses a single argument, placed before 'can run'; the required server version is fixed in
        /// the wording, not passed in.
        /// </summary>
        [DefaultString("This version of {0} can run on Microsoft SQL Server 2005 and above.")]
        RequiredSQL2005AndAbove,

        [DefaultString("Since currently there is only 1 account book in your system, and it is NOT accessible now, do you wish to create a new account book?")]
        UnableToAccessToOnlyOneAccountBook,

        /// <summary>
        /// {0} names what must be started first to create an account book; the text has no other
        /// argument.
        /// </summary>
        [DefaultString("There is no account book inside. You should start {0} main program first to create a new account book.")]
        NoAccountBook,

        /// <summary>
        /// Each ConfirmMsg_ text is phrased as a question with no format items, so it needs no
        /// arguments and reads as a yes/no prompt.
        /// </summary>
        [DefaultString("Do you really want to exit?")]
        ConfirmMsg_Exit,
        [DefaultString("Are you sure you want to exit the application?")]
        ConfirmMsg_ExitApplication,
        [DefaultString("Do you want to exit from current Account Book?")]
        ConfirmMsg_ExitCurrentAccountBook,
        [DefaultString("Do you want to sign out from accountant license?")]
        ConfirmMsg_SignOutAccountantLicense,
        [DefaultString("Do you confirm to organize icons by default?")]
        ConfirmMsg_OrganizeIconsByDefault,

        /// <summary>
        /// The three ShowMsg_AccountBook texts take no arguments, and each one ends by directing
        /// the user to a reseller or vendor.
        /// </summary>
        [DefaultString("This account book not paid license key, please contact your reseller or software vendor to solve the issue.")]
        ShowMsg_AccountBookNotPaidLicenseKey,
        [DefaultString("This account book has been found pirated, please contact your reseller or software vendor to solve the issue.")]
        ShowMsg_AccountBookPirated,
        [DefaultString("This account book is not longer use in accounting version 1.8 after product ID has been trade in, please contact your reseller or software vendor to solve the issue.")]
        ShowMsg_AccountBookTradeInUpgradeV2,

        /// <summary>
        /// {0} appears in parentheses after 'Account Book Control file': an argument of 'Books.ctl'
        /// gives '...Control file (Books.ctl), please choose an option...'.
        /// </summary>
        [DefaultString("There is no account book in this Account Book Control file ({0}), please choose an option to proceed.")]
        ShowMsg_NoAccountBookInAccountBookControlFile,
        [DefaultString("Please wait while {0} check Full Transfer Consistency...")]
        ShowMsg_CheckFullTransferConsistency,
        /// <summary>
        /// {0} is inserted before the word 'Edition', so the argument should be the edition name
        /// alone: passing 'Standard' yields 'registered as Standard Edition'.
        /// </summary>
        [DefaultString("You are currently login to an account book which was registered as {0} Edition, however, the system will open it as Express Edition.")]
        ShowMsg_OpenAsExpressEdition,
        /// <summary>
        /// Needs two arguments in this order: {0} the current version, then {1} the highest
        /// version. With '1.2' and '1.5' it reads 'version 1.2 is lower than the highest
        /// application version 1.5'. Swapping them reverses the meaning.
        /// </summary>
        [DefaultString("Your current application version {0} is lower than the highest application version {1} of the user login on the network, you may consider to upgrade your application to that version.\n\n(Note: You can use Network Users Monitor to find out who is using that application version.)")]
        ShowMsg_AppVersionLowerThanNetworkHighestAppVersion,
        /// <summary>
        /// Takes only the current version as {0}; unlike the previous text, it names no other
        /// version.
        /// </summary>
        [DefaultString("There are some user logon with application version lower than your current application version {0}, you may consider to upgrade other user application to this version.\n\n(Note: You can use Network Users Monitor to find out who is using that lower application version.)")]
        ShowMsg_FoundOtherLowerAppVersion,
        /// <summary>
        /// One \n breaks the line after 'running number set,'; there are no format items.
        /// </summary>
        [DefaultString("This is the first time the system has automatically upgraded your Document Numbering Format to support multiple years running number set,\nclick OK to open up the Document Numbering Format Maintenance and check whether the Next number of each month is correct or not.")]
        ShowMsg_AutomaticallyUpgradedDocumentNumberingFormat,
        [DefaultString("This function is not yet implemented.")]
        ShowMsg_FunctionNotYetImplemented,
        
        /// <summary>
        /// {0} appears twice, and composite formatting fills every occurrence from the same
        /// argument, so one value covers both places.
        /// </summary>
        [DefaultString("Firstly, thank you for choosing {0},  this is your first time running {0} on this machine, please choose one of the following options to proceed.")]
        ShowMsg_FirstTimeRunning,
        /// <summary>
        /// This option text and the networking option below also repeat {0}, and each still needs
        /// only one argument.
        /// </summary>
        [DefaultString("Choose this option if you are very likely to run {0} as standalone user. This is the option which was configured in previous version of {0}.")]
        ShowMsg_RunAsStandaloneUser,
        [DefaultString("Choose this option if you are very likely to run {0} in a networking environment. Under this option, account books added or deleted by other users will be available to this machine immediately.")]
        ShowMsg_RunAsNetworkingEnvironment,
        /// <summary>
        /// Starts in lower case with 'is a file', so it reads correctly only after a file name or
        /// label placed in front of it; {0} follows 'accessed by'.
        /// </summary>
        [DefaultString("is a file to keep track of all the account books accessed by {0}.")]
        ShowMsg_KeepTrackAllAccountBooks,
        [DefaultString("Account not found.")]
        ShowMsg_AccountNotFound,
        [DefaultString("Item not found.")]
        ShowMsg_ItemNotFound,

        [DefaultString("Your password is expired, press OK to set new password.")]
        ShowMsg_PasswordExpired,
        /// <summary>
        /// Unlike its neighbours, this needs two arguments: {0} at the start and {1} in the log-off
        /// note. The Rebuild and Perform texts that follow reuse {0} in both places and need only
        /// one.
        /// </summary>
        [DefaultString("{0} will perform a Fix on Analysis NetTotal in Sales and Purchase documents, this may take few seconds to few minutes to complete.\n\n(Note: Please make sure ALL network users are Log Off from {1}, before you perform this function.)")]
        ShowMsg_PerformFixAnalysisNetTotal,
        [DefaultString("{0} will rebuild New Serial Number Tables, this may take few seconds to few minutes to complete.\n\n(Note: Please make sure ALL network users are Log Off from {0}, before you perform this function.)")]
        ShowMsg_RebuildNewSerialNumberTables,
        [DefaultString("{0} will fix duplicated Guid problem.")]
        ShowMsg_FixDuplicatedGuid,
        /// <summary>
        /// Ends with a space after the closing parenthesis. Like the A/R and A/P text below, it
        /// warns the run may take more than 10 minutes, where the other texts say seconds to
        /// minutes.
        /// </summary>
        [DefaultString("{0} will perform a Full Transfer Consistency checking, this may take few seconds to more than 10 minutes to complete.\n\n(Note: Please make sure ALL network users are Log Off from {0}, before you perform this function.) ")]
        ShowMsg_PerformFullTransferConsistency,         
        [DefaultString("{0} will perform an A/R and A/P Internal Consistency checking, this may take few seconds to more than 10 minutes to complete.\n\n(Note: Please make sure ALL network users are Log Off from {0}, before you perform this function.)")]
        ShowMsg_PerformARAPInternalConsistency,
        [DefaultString("{0} will perform a Stock Input Cost Internal Consistency checking, this may take few seconds to few minutes to complete.\n\n(Note: Please make sure ALL network users are Log Off from {0}, before you perform this function.)")]
        ShowMsg_PerformStockInputCostInternalConsistency,
        [DefaultString("{0} will perform a fix for Item Package Detail SubTotalExTax, this may take few seconds to complete.")]
        ShowMsg_PerformItemPackageDetailSubTotalExTaxFix,
        [DefaultString("{0} will perform a Fix on Inconsistency of Currency Rate between A/R and A/P documents and Sales and Purchase documents, this may take few seconds to few minutes to complete.\n\n(Note: Please make sure ALL network users are Log Off from {0}, before you perform this function.)")]
        ShowMsg_PerformFixOnInconsistencyOfCurrencyRate,
        [DefaultString("{0} has found that the System Option Policy has not been configured, click OK to configure it.")]
        ShowMsg_SystemOptionPolicyNotYetSet,
        /// <summary>
        /// {0} follows 'When you exit'; this is the only ExitPrompt_ text and it takes one
        /// argument.
        /// </summary>
        [DefaultString("When you exit {0}, it is a good idea to back up the current account book you've been working.")]
        ExitPrompt_Message1,
        [DefaultString("Active Database Info is not set.")]
        ActiveDatabaseInfoIsNotSet,
        /// <summary>
        /// {0} is the currency code the text calls unknown to the system.
        /// </summary>
        [DefaultString("Your current currency code {0} is unknown to the system.")]
        ChooseSystemCurrency_CurrentSetting,
        [DefaultString("No System Currency is selected.")]
        ChooseSystemCurrency_NoSystemCurrencySelected,
        /// <summary>
        /// {1} sits in parentheses after {0}, so 'ABC' and 'Name' give 'choose ABC (Name) as your
        /// System Currency'. Under .NET composite formatting, a call with fewer than two arguments
        /// throws FormatException.
        /// </summary>
        [DefaultString("Are you sure you want to choose {0} ({1}) as your System Currency? Once selected, it is not allowed to change.")]
        ChooseSystemCurrency_ConfirmChooseSystemCurrency,
        /// <summary>
        /// {0} is already wrapped in single quotes by the text, so the argument should not carry
        /// its own quotes.
        /// </summary>
        [DefaultString("Your software license cannot work on this System Currency '{0}', please obtain a new license code from software vendor.")]
        InvalidLicenseOnSystemCurrency,
        
        /// <summary>
        /// The Code_ captions have no format items, except Code_UserID, which puts its single
        /// argument after 'User ID: '.
        /// </summary>
        [DefaultString("First Time Start")]
        Code_FirstTimeStart,
        [DefaultString("User ID: {0}")]
        Code_UserID,
        [DefaultString("Home")]
        Code_Home,
        /// <summary>
        /// A single &amp; before a letter is the Windows control-text mnemonic marker, so 'H' and
        /// 'S' become the access keys of the hide and show captions.
        /// </summary>
        [DefaultString("&Hide News/Tips")]
        Code_HideNewsTips,
        [DefaultString("&Show News/Tips")]
        Code_ShowNewsTips,
        [DefaultString("Customer")]
        Code_Customer,
        [DefaultString("Supplier")]
        Code_Supplier,
        [DefaultString("Stock")]
        Code_Stock,
        /// <summary>
        /// The doubled &amp;&amp; shows one literal ampersand, giving 'Banking &amp; G/L', because
        /// a single &amp; would be taken as a mnemonic marker.
        /// </summary>
        [DefaultString("Banking && G/L")]
        Code_BankingGL,
        [DefaultString("My Favorite")]
        Code_MyFavorite,

        /// <summary>
        /// The three login titles differ only in what surrounds {0}. CustomStartupLogin needs a
        /// second argument: 'App' and 'Main' give 'App Login - Main'.
        /// </summary>
        [DefaultString("{0} Login")]
        MainLogin,
        [DefaultString("{0} Management Studio Login")]
        ManagementStudioLogin,
        [DefaultString("{0} Login - {1}")]
        CustomStartupLogin,

        /// <summary>
        /// The '|' characters spell out a menu path as plain text, not as format items; the string
        /// takes no arguments.
        /// </summary>
        [DefaultString("Opening Balance is locked, you cannot edit it. (Hint: You can go to Tools | Options | Manage Fiscal Year to unlock it.)")]
        ErrorMsg_OpeningBalanceLocked,
        [DefaultString("No valid constructor found.")]
        ErrorMsg_InvalidConstructorFound,
        /// <summary>
        /// The argument sits between 'Server type:' and 'not supported', so 'X' gives 'Server type:
        /// X not supported.'
        /// </summary>
        [DefaultString("Server type: {0} not supported.")]
        ErrorMsg_InvalidServerType,
        /// <summary>
        /// Each upgrade error from here to ErrorMsg_ErrorUpdatingARPaymentReferCNDocNo names one
        /// schema or data change and takes no argument, so the underlying error is not part of the
        /// text.
        /// </summary>
        [DefaultString("Error while adding ReferCNDocNo column to ARPayment table.")]
        ErrorMsg_ErrorAddingReferCNDocNoColumn,
        [DefaultString("Error while adding SalesAgent and PurchaseAgent column to Branch table.")]
        ErrorMsg_ErrorAddingSalesAgentAndPurchaseAgentColumn,
        [DefaultString("Error while adding tables to support unrealized Gain/Loss.")]
        ErrorMsg_ErrorAddingTablesToSupportUnrealizedGainLoss,
        [DefaultString("Error while adding tables to support Export and Import of Sales, Purchase, and Stock.")]
        ErrorMsg_ErrorAddingTablesToSupportExportAndImport,
        [DefaultString("Error while adding ChangeCount trigger to Package table.")]
        ErrorMsg_ErrorAddingChangeCountTrigger,
        [DefaultString("Error while adding AutoUOMConversion column to Item table.")]
        ErrorMsg_ErrorAddingAutoUOMConversionColumn,
        [DefaultString("Error while adding PurchasedQty column to Package table.")]
        ErrorMsg_ErrorAddingPurchasedQtyColumn,
        [DefaultString("Error while upgrade Consignment table to support unit price and discount.")]
        ErrorMsg_ErrorUpgradeConsignmentToSupportUnitPriceAndDiscount,
        [DefaultString("Error while adding Purchase Analysis NetTotal Columns.")]
        ErrorMsg_ErrorAddingPurchasedAnalysisNetTotalColumn,
        [DefaultString("Error while adding Bank Slip Columns.")]
        ErrorMsg_ErrorAddingBankSlipColumn,
        [DefaultString("Error while updating Outstanding Consignment Status.")]
        ErrorMsg_ErrorUpdatingOutstandingConsignmentStatus,
        [DefaultString("Error while updating ARPayment ReferCNDocNo.")]
        ErrorMsg_ErrorUpdatingARPaymentReferCNDocNo,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMsg_CannotFindRecord,
        /// <summary>
        /// Puts its argument after the word, so 'Invoice' gives 'New Invoice'.
        /// </summary>
        [DefaultString("New {0}")]
        New,
        /// <summary>
        /// 'Multi-Dimens.' is an abbreviation in the displayed text itself; renaming the member
        /// would not change it.
        /// </summary>
        [DefaultString("Multi-Dimens. Sales Analysis")]
        MultiDimensSalesAnalysis,
        [DefaultString("Multi-Dimens. Purchase Analysis")]
        MultiDimensPurchaseAnalysis,
        [DefaultString("Stock Assembly Order")]
        StockAssemblyOrder,
        [DefaultString("Cash Transaction")]
        CashTransaction,
        
        /// <summary>
        /// The titles from here on carry no format items. Customer-side documents come first, each
        /// as a summary and a detail listing, with Outstanding variants for quotations, sales
        /// orders and delivery orders.
        /// </summary>
        [DefaultString("Top Bottom Sales Ranking")]
        TopBottomSalesRanking,
        [DefaultString("Sales Agent Contribution Report")]
        SalesAgentContributionReport,
        [DefaultString("Quotation Listing Report")]
        QuotationListingReport,
        [DefaultString("Quotation Detail Listing Report")]
        QuotationDetailListingReport,
        [DefaultString("Outstanding Quotation Listing Report")]
        OutstandingQuotationListingReport,
        [DefaultString("Outstanding Quotation Detail Listing Report")]
        OutstandingQuotationDetailListingReport,
        [DefaultString("Sales Order Listing Report")]
        SalesOrderListingReport,
        [DefaultString("Sales Order Detail Listing Report")]
        SalesOrderDetailListingReport,
        [DefaultString("Outstanding Sales Order Listing Report")]
        OutstandingSalesOrderListingReport,
        [DefaultString("Outstanding Sales Order Detail Listing Report")]
        OutstandingSalesOrderDetailListingReport,
        [DefaultString("Delivery Order Listing Report")]
        DeliveryOrderListingReport,
        [DefaultString("Delivery Order Detail Listing Report")]
        DeliveryOrderDetailListingReport,
        [DefaultString("Outstanding Delivery Order Listing Report")]
        OutstandingDeliveryOrderListingReport,
        [DefaultString("Outstanding Delivery Order Detail Listing Report")]
        OutstandingDeliveryOrderDetailListingReport,
        [DefaultString("Invoice Listing Report")]
        InvoiceListingReport,
        [DefaultString("Invoice Detail Listing Report")]
        InvoiceDetailListingReport,
        [DefaultString("Cash Sale Listing Report")]
        CashSaleListingReport,
        [DefaultString("Cash Sale Detail Listing Report")]
        CashSaleDetailListingReport,
        [DefaultString("Credit Note Listing Report")]
        CreditNoteListingReport,
        [DefaultString("Credit Note Detail Listing Report")]
        CreditNoteDetailListingReport,
        [DefaultString("Debit Note Listing Report")]
        DebitNoteListingReport,
        [DefaultString("Debit Note Detail Listing Report")]
        DebitNoteDetailListingReport,
        [DefaultString("Cancel S/O Listing Report")]
        CancelSOListingReport,
        [DefaultString("Cancel S/O Detail Listing Report")]
        CancelSODetailListingReport,
        [DefaultString("Delivery Return Listing Report")]
        DeliveryReturnListingReport,
        [DefaultString("Delivery Return Detail Listing Report")]
        DeliveryReturnDetailListingReport,
        [DefaultString("Consignment Listing Report")]
        ConsignmentListingReport,
        [DefaultString("Consignment Detail Listing Report")]
        ConsignmentDetailListingReport,
        
        /// <summary>
        /// Supplier-side titles mirror the customer block above in summary and detail pairs, with
        /// Outstanding variants for request quotations, purchase orders and goods received notes.
        /// </summary>
        [DefaultString("Request Quotation Listing Report")]
        RequestQuotationListingReport,
        [DefaultString("Request Quotation Detail Listing Report")]
        RequestQuotationDetailListingReport,
        [DefaultString("Outstanding Request Quotation Listing Report")]
        OutstandingRequestQuotationListingReport,
        [DefaultString("Outstanding Request Quotation Detail Listing Report")]
        OutstandingRequestQuotationDetailListingReport,
        [DefaultString("Purchase Order Listing Report")]
        PurchaseOrderListingReport,
        [DefaultString("Purchase Order Detail Listing Report")]
        PurchaseOrderDetailListingReport,
        [DefaultString("Outstanding Purchase Order Listing Report")]
        OutstandingPurchaseOrderListingReport,
        [DefaultString("Outstanding Purchase Order Detail Listing Report")]
        OutstandingPurchaseOrderDetailListingReport,
        [DefaultString("Goods Received Note Listing Report")]
        GoodsReceivedNoteListingReport,
        [DefaultString("Goods Received Note Detail Listing Report")]
        GoodsReceivedNoteDetailListingReport,
        [DefaultString("Outstanding Goods Received Note Listing Report")]
        OutstandingGoodsReceivedNoteListingReport,
        [DefaultString("Outstanding Goods Received Note Detail Listing Report")]
        OutstandingGoodsReceivedNoteDetailListingReport,
        [DefaultString("Purchase Invoice Listing Report")]
        PurchaseInvoiceListingReport,
        [DefaultString("Purchase Invoice Detail Listing Report")]
        PurchaseInvoiceDetailListingReport,
        [DefaultString("Cash Purchase Listing Report")]
        CashPurchaseListingReport,
        [DefaultString("Cash Purchase Detail Listing Report")]
        CashPurchaseDetailListingReport,
        [DefaultString("Purchase Return Listing Report")]
        PurchaseReturnListingReport,
        [DefaultString("Purchase Return Detail Listing Report")]
        PurchaseReturnDetailListingReport,
        [DefaultString("Cancel P/O Listing Report")]
        CancelPOListingReport,
        [DefaultString("Cancel P/O Detail Listing Report")]
        CancelPODetailListingReport,
        [DefaultString("Goods Return Listing Report")]
        GoodsReturnListingReport,
        [DefaultString("Goods Return Detail Listing Report")]
        GoodsReturnDetailListingReport,
        [DefaultString("Supplier Consignment Listing Report")]
        SupplierConsignmentListingReport,
        [DefaultString("Supplier Consignment Detail Listing Report")]
        SupplierConsignmentDetailListingReport,

        /// <summary>
        /// {0} is the file that was not found; the text says a default is used instead, so it
        /// reports a fallback rather than a stop.
        /// </summary>
        [DefaultString("Unable to find DMF file {0}. Default DMF will be used.")]
        ErrorMsg_CannotFindDMFFile,
        /// <summary>
        /// {0} sits inside the parentheses: 'X' gives '(For X use only.)'.
        /// </summary>
        [DefaultString("(For {0} use only.)")]
        ForCountryUseOnly,
        [DefaultString("Version {0}")]
        Version,
        [DefaultString("Server: Microsoft SQL Server {0}")]
        SQLServerVersion,
        [DefaultString("Top Bottom Purchase Ranking")]
        TopBottomPurchaseRanking,
        /// <summary>
        /// {0} is placed before '-bits', so 64 gives '(Running as 64-bits application)'.
        /// </summary>
        [DefaultString("(Running as {0}-bits application)")]
        AppMode,
        /// <summary>
        /// Unlike the sales and purchase titles, the stock listing titles leave out the word
        /// 'Report', even though their member names end in ListingReport.
        /// </summary>
        [DefaultString("Stock Adjustment Listing")]
        StockAdjustmentListingReport,
        [DefaultString("Stock Adjustment Detail Listing")]
        StockAdjustmentDetailListingReport,
        [DefaultString("Stock Issue Listing")]
        StockIssueListingReport,
        [DefaultString("Stock Issue Detail Listing")]
        StockIssueDetailListingReport,
        [DefaultString("Stock Receive Listing")]
        StockReceiveListingReport,
        [DefaultString("Stock Receive Detail Listing")]
        StockReceiveDetailListingReport,
        [DefaultString("Stock Write Off Listing")]
        StockWriteOffListingReport,
        [DefaultString("Stock Write Off Detail Listing")]
        StockWriteOffDetailListingReport,
        [DefaultString("Stock Transfer Listing")]
        StockTransferListingReport,
        [DefaultString("Stock Transfer Detail Listing")]
        StockTransferDetailListingReport,
        [DefaultString("Stock UOM Conversion Listing")]
        StockUOMConversionListingReport,
        [DefaultString("Stock UOM Conversion Detail Listing")]
        StockUOMConversionDetailListingReport,
        [DefaultString("Stock Update Cost Listing")]
        StockUpdateCostListingReport,
        [DefaultString("Stock Update Cost Detail Listing")]
        StockUpdateCostDetailListingReport,
        [DefaultString("Year End Closing")]
        YearEndClosing,
        [DefaultString("POS Front End")]
        POS,

        /// <summary>
        /// {0} is put inside single quotes, and the text starts with 'Warning:'.
        /// </summary>
        [DefaultString("Warning: Database '{0}' does not exist in Scheduled Backup.")]
        DatabaseNotExistInScheduledBackup,
        /// <summary>
        /// The exception message goes in {0} after a line break and a blank line, so a multi-line
        /// exception stays apart from the heading.
        /// </summary>
        [DefaultString("Fail to check database exist in Scheduled Backup.\nThe below is the exception message:\n\n{0}")]
        FailToCheckDatabaseInScheduledBackup,
        /// <summary>
        /// {0} is the count, placed before 'unknown tax registered's debtor(s)'.
        /// </summary>
        [DefaultString("Found {0} unknown tax registered's debtor(s). Please maintain in debtor maintenance before run GST Processor.")]
        FoundUnknownTaxRegisteredDebtor,        
        /// <summary>
        /// The three Switch texts name the login 'ADMIN' literally and take no arguments. They
        /// differ only in the user type, which each names twice.
        /// </summary>
        [DefaultString("The network user type of login user 'ADMIN' is Full System, but there is no user license associates with Full System, so we will change the network user type of 'ADMIN' to other.")]
        SwitchADMINFullUserType,
        [DefaultString("The network user type of login user 'ADMIN' is Account Only, but there is no user license associates with Account Only, so we will change the network user type of 'ADMIN' to other.")]
        SwitchADMINAccountOnlyUserType,
        [DefaultString("The network user type of login user 'ADMIN' is Stock Only, but there is no user license associates with Stock Only, so we will change the network user type of 'ADMIN' to other.")]
        SwitchADMINStockOnlyUserType,
    }    
}
