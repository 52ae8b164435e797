/*
 * Declares two enumerations, MainEntryStringId and REPORTLINKALLStringId, whose members act as
 * keys for text shown to users. Each enum is marked LocalizableString, and every member except one
 * alias carries a DefaultString attribute holding its default wording. Nothing here reads those
 * attributes, so turning a key into displayed text is left to the imported localization namespace.
 * Members are numbered implicitly in declaration order. The last entry of the first enum is an
 * alias that reuses an earlier value.
 */
using System;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Only the final alias has an explicit value, so the compiler numbers the others from 0 in
    /// written order: ModifyDeniedToDMF is 0, CreateDeniedToDMF is 1, Code_UserID is 51, Code_Home
    /// is 52 and CreateDeniedToEdition is 166, giving 167 attributed members. Inserting a member in
    /// the middle shifts every later value by one. That matters wherever a value rather than a name
    /// is stored, compared or cast from an integer.
    /// </summary>
    [LocalizableString]
    public enum MainEntryStringId
    {
        /// <summary>
        /// This entry and the next are verbatim strings, so any backslash would stay literal; they
        /// contain none and read the same as regular literals. Entries further down that need line
        /// breaks use regular literals, where \n becomes a newline; rewriting one of those in
        /// verbatim form would show the two characters instead. The {0} slot here and in the next
        /// entry takes a folder.
        /// </summary>
        [DefaultString(@"Your windows system security does not allow you to modify to Database Management File in folder {0}, please login with Administrative right in order to start creating account book or attaching account book.")]
        ModifyDeniedToDMF,
        [DefaultString(@"Your windows system security does not allow you to create Database Management File in folder {0}. (Note: Please login to Windows with Administrative right.)")]
        CreateDeniedToDMF,
        /// <summary>
        /// The {0} here and in the next entry is a count, and the wording "warning(s)" or
        /// "error(s)" lets one text serve both a single finding and many. Braces follow .NET
        /// composite format syntax, so a literal brace added to any of these texts would have to be
        /// doubled if the text goes through String.Format.
        /// </summary>
        [DefaultString("There are {0} warning(s) found during checking on A/R an A/P Internal Consistency. Press OK to view the error log in Notepad and check the knock-off link of the listed documents.")]
        CheckARAPInternalConsistencyWarning,
        [DefaultString("There are {0} error(s) found during checking on A/R an A/P Internal Consistency. Press OK to view the error log in Notepad, and please email the log file to Software Developer at support@software-vendor.example.")]
        CheckARAPInternalConsistencyError,
        /// <summary>
        /// The two \n escapes split this text into three lines, with the {0} argument alone on the
        /// last one inside parentheses.
        /// </summary>
        [DefaultString("There are some inconsistency reference member which does not exist in member table.\nDo you wish to open the error log file now?\n({0})")]
        CheckInconsistencyReferenceMemberError,
        [DefaultString("Error while update database view. Some reports might not function properly. To solve this problem, please contact the Software Developer at support@software-vendor.example. (Note: The next message is the actual error message, please provide the actual error message to Software Developer.)")]
        UpdateDatabaseViewError,
        [DefaultString("Error while installing SQL Functions and Stored Procedures. Some reports and Change Code might not work properly. To solve this problem, please contact Software Developer at support@software-vendor.example. (Note: The next message is the actual error message, please provide the actual error message to Software Developer.)")]
        InstallBSPError,
        [DefaultString("Error while installing SQL User-Defined Data Types. Some reports and Change Code might not work properly. To solve this problem, please contact Software Developer at support@software-vendor.example. (Note: The next message is the actual error message, please provide the actual error message to Software Developer.)")]
        InstallUDTError,
        /// <summary>
        /// The \n\n pair leaves a blank line between the question and the note. The text has no
        /// format slot, so it can be shown without formatting.
        /// </summary>
        [DefaultString("Do you want to migrate the Configuration File and Database Managerment File from TelroNex 2006?\n\n(Note: Choose Yes to see all your previous account book in TelroNex 2006.)")]
        PromptMigrateFromTelroNex2006,
        /// <summary>
        /// Takes two arguments in order, {0} then {1}. The text ends with a colon and two newlines,
        /// so anything joined onto it after formatting begins after a blank line.
        /// </summary>
        [DefaultString("Cannot connect to {0} Internet Access Demo Server at {1}. The following are the error message:\n\n")]
        ConnectInternalAccessDemoServerError,
        [DefaultString("This version of {0} can run on Microsoft SQL Server 2005 and above.")]
        RequiredSQL2005AndAbove,
        [DefaultString("Since currently there is only 1 account book in your system, and it is NOT accessible now, do you wish to create a new account book?")]
        UnableToAccessToOnlyOneAccountBook,
        [DefaultString("There is no account book inside. You should start {0} main program first to create a new account book.")]
        NoAccountBook,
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
        [DefaultString("This account book not paid license key, please contact your reseller or software vendor to solve the issue.")]
        ShowMsg_AccountBookNotPaidLicenseKey,
        [DefaultString("This account book has been found pirated, please contact your reseller or software vendor to solve the issue.")]
        ShowMsg_AccountBookPirated,
        [DefaultString("This account book is not longer use in accounting version 1.8 after product ID has been trade in, please contact your reseller or software vendor to solve the issue.")]
        ShowMsg_AccountBookTradeInUpgradeV2,
        [DefaultString("There is no account book in this Account Book Control file ({0}), please choose an option to proceed.")]
        ShowMsg_NoAccountBookInAccountBookControlFile,
        [DefaultString("Please wait while {0} check Full Transfer Consistency...")]
        ShowMsg_CheckFullTransferConsistency,
        [DefaultString("You are currently login to an account book which was registered as {0} Edition, however, the system will open it as Express Edition.")]
        ShowMsg_OpenAsExpressEdition,
        /// <summary>
        /// Argument order carries the meaning: {0} must be the current version and {1} the highest
        /// one seen, and swapping them would tell the user the opposite. The next entry takes only
        /// the current version and mirrors this case from the other side.
        /// </summary>
        [DefaultString("Your current application version {0} is lower than the highest application version {1} of the user login on the network, you may consider to upgrade your application to that version.\n\n(Note: You can use Network Users Monitor to find out who is using that application version.)")]
        ShowMsg_AppVersionLowerThanNetworkHighestAppVersion,
        [DefaultString("There are some user logon with application version lower than your current application version {0}, you may consider to upgrade other user application to this version.\n\n(Note: You can use Network Users Monitor to find out who is using that lower application version.)")]
        ShowMsg_FoundOtherLowerAppVersion,
        [DefaultString("This is the first time the system has automatically upgraded your Document Numbering Format to support multiple years running number set,\nclick OK to open up the Document Numbering Format Maintenance and check whether the Next number of each month is correct or not.")]
        ShowMsg_AutomaticallyUpgradedDocumentNumberingFormat,
        [DefaultString("This function is not yet implemented.")]
        ShowMsg_FunctionNotYetImplemented,
        /// <summary>
        /// {0} appears twice, and a single argument fills both places; no second argument is
        /// needed.
        /// </summary>
        [DefaultString("Firstly, thank you for choosing {0},  this is your first time running {0} on this machine, please choose one of the following options to proceed.")]
        ShowMsg_FirstTimeRunning,
        [DefaultString("Choose this option if you are very likely to run {0} as standalone user. This is the option which was configured in previous version of {0}.")]
        ShowMsg_RunAsStandaloneUser,
        [DefaultString("Choose this option if you are very likely to run {0} in a networking environment. Under this option, account books added or deleted by other users will be available to this machine immediately.")]
        ShowMsg_RunAsNetworkingEnvironment,
        /// <summary>
        /// Starts mid-sentence with a lowercase "is", so it only reads correctly after some other
        /// text that names the file it describes.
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
        /// Unlike the sibling entries below, which repeat {0}, this one uses both {0} and {1}, so
        /// callers must supply two arguments. If it is formatted with String.Format and only one
        /// argument, the {1} slot raises a FormatException.
        /// </summary>
        [DefaultString("{0} will perform a Fix on Analysis NetTotal in Sales and Purchase documents, this may take few seconds to few minutes to complete.\n\n(Note: Please make sure ALL network users are Log Off from {1}, before you perform this function.)")]
        ShowMsg_PerformFixAnalysisNetTotal,
        /// <summary>
        /// Here and in the next several Perform entries, {0} is used twice and one argument fills
        /// both occurrences. ShowMsg_FixDuplicatedGuid uses it once.
        /// </summary>
        [DefaultString("{0} will rebuild New Serial Number Tables, this may take few seconds to few minutes to complete.\n\n(Note: Please make sure ALL network users are Log Off from {0}, before you perform this function.)")]
        ShowMsg_RebuildNewSerialNumberTables,
        [DefaultString("{0} will fix duplicated Guid problem.")]
        ShowMsg_FixDuplicatedGuid,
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
        [DefaultString("When you exit {0}, it is a good idea to back up the current account book you've been working.")]
        ExitPrompt_Message1,
        /// <summary>
        /// From here through the currency entries, only ChooseSystemCurrency_CurrentSetting,
        /// ChooseSystemCurrency_ConfirmChooseSystemCurrency and InvalidLicenseOnSystemCurrency take
        /// arguments. The confirm entry needs two, the second shown in parentheses after the first.
        /// </summary>
        [DefaultString("Active Database Info is not set.")]
        ActiveDatabaseInfoIsNotSet,
        [DefaultString("Your current currency code {0} is unknown to the system.")]
        ChooseSystemCurrency_CurrentSetting,
        [DefaultString("No System Currency is selected.")]
        ChooseSystemCurrency_NoSystemCurrencySelected,
        [DefaultString("Are you sure you want to choose {0} ({1}) as your System Currency? Once selected, it is not allowed to change.")]
        ChooseSystemCurrency_ConfirmChooseSystemCurrency,
        [DefaultString("Your software license cannot work on this System Currency '{0}', please obtain a new license code from software vendor.")]
        InvalidLicenseOnSystemCurrency,
        [DefaultString("First Time Start")]
        Code_FirstTimeStart,
        [DefaultString("User ID: {0}")]
        Code_UserID,
        [DefaultString("Home")]
        Code_Home,
        /// <summary>
        /// The single &amp; in this entry and the next follows the access-key convention, where it
        /// marks the following letter as a keyboard shortcut and is not drawn itself.
        /// </summary>
        [DefaultString("&Hide News/Tips")]
        Code_HideNewsTips,
        [DefaultString("&Show News/Tips")]
        Code_ShowNewsTips,
        [DefaultString("SHOW MORE >>")]
        Code_ShowMore,
        [DefaultString("Refresh")]
        Code_Refresh,
        [DefaultString("Customer")]
        Code_Customer,
        [DefaultString("Supplier")]
        Code_Supplier,
        [DefaultString("Stock")]
        Code_Stock,
        /// <summary>
        /// The doubled ampersand is the escape for one visible &amp; under that same access-key
        /// convention. Reduced to a single &amp;, it would be taken as a shortcut marker before the
        /// space, and the ampersand would disappear from the caption.
        /// </summary>
        [DefaultString("Banking && G/L")]
        Code_BankingGL,
        [DefaultString("My Favorite")]
        Code_MyFavorite,
        /// <summary>
        /// These three login titles differ in slot count: MainLogin and ManagementStudioLogin take
        /// one argument, while CustomStartupLogin takes two, placed either side of the dash.
        /// </summary>
        [DefaultString("{0} Login")]
        MainLogin,
        [DefaultString("{0} Management Studio Login")]
        ManagementStudioLogin,
        [DefaultString("{0} Login - {1}")]
        CustomStartupLogin,
        [DefaultString("Opening Balance is locked, you cannot edit it. (Hint: You can go to Tools | Options | Manage Fiscal Year to unlock it.)")]
        ErrorMsg_OpeningBalanceLocked,
        [DefaultString("No valid constructor found.")]
        ErrorMsg_InvalidConstructorFound,
        [DefaultString("Server type: {0} not supported.")]
        ErrorMsg_InvalidServerType,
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
        /// A one-slot caption. For example, an argument of "Invoice" gives "New Invoice".
        /// </summary>
        [DefaultString("New {0}")]
        New,
        [DefaultString("Multi-Dimens. Sales Analysis")]
        MultiDimensSalesAnalysis,
        [DefaultString("Multi-Dimens. Purchase Analysis")]
        MultiDimensPurchaseAnalysis,
        [DefaultString("Stock Assembly Order")]
        StockAssemblyOrder,
        [DefaultString("Cash Transaction")]
        CashTransaction,
        [DefaultString("Top Bottom Sales Ranking")]
        TopBottomSalesRanking,
        [DefaultString("Sales Agent Contribution Report")]
        SalesAgentContributionReport,
        /// <summary>
        /// From here to the supplier consignment entries, each document type comes as a listing and
        /// detail listing pair, with an outstanding pair after some of them. None of these texts
        /// has a format slot, so each is shown exactly as written.
        /// </summary>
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
        /// {0} takes the file that could not be found. The text also says a default one will be
        /// used, so this entry describes a fallback rather than a stop.
        /// </summary>
        [DefaultString("Unable to find DMF file {0}. Default DMF will be used.")]
        ErrorMsg_CannotFindDMFFile,
        [DefaultString("(For {0} use only.)")]
        ForCountryUseOnly,
        [DefaultString("Version {0}")]
        Version,
        [DefaultString("Server: Microsoft SQL Server {0}")]
        SQLServerVersion,
        [DefaultString("Top Bottom Purchase Ranking")]
        TopBottomPurchaseRanking,
        /// <summary>
        /// {0} takes the bitness number. For example, 64 produces "(Running as 64-bits
        /// application)".
        /// </summary>
        [DefaultString("(Running as {0}-bits application)")]
        AppMode,
        /// <summary>
        /// From here the stock entries keep "Report" in their member names but leave it out of
        /// their text. The name alone therefore does not show the displayed wording.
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
        /// {0} takes a database name. The next entry places its {0} after a \n line break and a
        /// \n\n blank line, so the inserted exception text stands in its own paragraph.
        /// </summary>
        [DefaultString("Warning: Database '{0}' does not exist in Scheduled Backup.")]
        DatabaseNotExistInScheduledBackup,
        [DefaultString("Fail to check database exist in Scheduled Backup.\nThe below is the exception message:\n\n{0}")]
        FailToCheckDatabaseInScheduledBackup,
        /// <summary>
        /// {0} takes a count; the "(s)" wording fits both one and many.
        /// </summary>
        [DefaultString("Found {0} unknown tax registered's debtor(s). Please maintain in debtor maintenance before run GST Processor.")]
        FoundUnknownTaxRegisteredDebtor,
        /// <summary>
        /// This entry and the next two differ only in the user type they name. The quoted 'ADMIN'
        /// is plain text with no format slot, so none of the three needs arguments.
        /// </summary>
        [DefaultString("The network user type of login user 'ADMIN' is Full System, but there is no user license associates with Full System, so we will change the network user type of 'ADMIN' to other.")]
        SwitchADMINFullUserType,
        [DefaultString("The network user type of login user 'ADMIN' is Account Only, but there is no user license associates with Account Only, so we will change the network user type of 'ADMIN' to other.")]
        SwitchADMINAccountOnlyUserType,
        [DefaultString("The network user type of login user 'ADMIN' is Stock Only, but there is no user license associates with Stock Only, so we will change the network user type of 'ADMIN' to other.")]
        SwitchADMINStockOnlyUserType,
        /// <summary>
        /// This is the last member with its own value, 166. The alias that follows sets LoginUser
        /// to Code_UserID's value, 51, rather than continuing at 167, so both names share one
        /// value. Enum.ToString or Enum.GetName on 51 may return either name, and the alias has no
        /// DefaultString of its own. A member added after the alias without an explicit value would
        /// get 52, the value of Code_Home, so new members belong before this entry or need explicit
        /// values.
        /// </summary>
        [DefaultString("Your windows system security does not allow you to create Edition File, so the program will close gracefully. (Note: Please login to Windows as Administrator in order to use this program.)")]
        CreateDeniedToEdition,
        // 016's main menu: the login user line.
        LoginUser = Code_UserID,
    }

    /// <summary>
    /// Numbered implicitly from MonthlySalesAnalysis at 0 to AccountDetails at 35, giving 36
    /// members. These values overlap those of MainEntryStringId: 0 means ModifyDeniedToDMF there
    /// and MonthlySalesAnalysis here. An integer cast from one enum to the other therefore picks
    /// unrelated text.
    /// </summary>
    [LocalizableString]
    public enum REPORTLINKALLStringId
    {
        [DefaultString("Monthly Sales Analysis")]
        MonthlySalesAnalysis,
        [DefaultString("Sales Analysis by Document")]
        SalesAnalysisbyDocument,
        /// <summary>
        /// Unlike the Banking &amp;&amp; G/L caption in the other enum, the ampersands here and in
        /// two later report names are single. Under the access-key convention a single &amp; is
        /// consumed and underlines the next character, so whether it shows depends on where the
        /// text is displayed.
        /// </summary>
        [DefaultString("Profit & Loss of Document")]
        ProfitLossofDocument,
        [DefaultString("Price History")]
        PriceHistory,
        [DefaultString("Debtor Aging")]
        DebtorAging,
        [DefaultString("Debtor Balance")]
        DebtorBalance,
        [DefaultString("Debtor Statement")]
        DebtorStatement,
        [DefaultString("Debtor Collection")]
        DebtorCollection,
        [DefaultString("Outstanding A/R Invoice")]
        OutstandingARInvoice,
        [DefaultString("A/R Monthly Sales & Collection Analysis")]
        ARMonthlySalesCollectionAnalysis,
        [DefaultString("A/R Analysis By Document")]
        ARAnalysisByDocument,
        [DefaultString("Overdue Letter")]
        OverdueLetter,
        [DefaultString("Monthly Purchase Analysis")]
        MonthlyPurchaseAnalysis,
        [DefaultString("Purchase Analysis by Document")]
        PurchaseAnalysisbyDocument,
        [DefaultString("Creditor Aging")]
        CreditorAging,
        [DefaultString("Creditor Balance")]
        CreditorBalance,
        [DefaultString("Creditor Statement")]
        CreditorStatement,
        [DefaultString("Outstanding A/P Invoice")]
        OutstandingAPInvoice,
        [DefaultString("Monthly Purchase & Payment Analysis")]
        MonthlyPurchasePaymentAnalysis,
        [DefaultString("A/P Analysis By Document")]
        APAnalysisByDocument,
        [DefaultString("Stock Card")]
        StockCard,
        [DefaultString("Stock Balance")]
        StockBalance,
        [DefaultString("Stock Movement")]
        StockMovement,
        [DefaultString("Stock Item Profit Margin")]
        StockItemProfitMargin,
        [DefaultString("Stock Status")]
        StockStatus,
        [DefaultString("Reorder Advice")]
        ReorderAdvice,
        [DefaultString("Inventory Physical Worksheet")]
        InventoryPhysicalWorksheet,
        [DefaultString("Stock Aging")]
        StockAging,
        [DefaultString("BOM Listing")]
        BOMListing,
        [DefaultString("Ledger")]
        Ledger,
        [DefaultString("Journal of Transaction")]
        JournalofTransaction,
        [DefaultString("Audit Trail Listing")]
        AuditTrailListing,
        [DefaultString("Trial Balance")]
        TrialBalance,
        [DefaultString("Profit and Loss Statement")]
        ProfitandLossStatement,
        [DefaultString("Balance Sheet Statement")]
        BalanceSheetStatement,
        /// <summary>
        /// The last member has no trailing comma. A member appended after it must add one and would
        /// receive the value 36.
        /// </summary>
        [DefaultString("Account Details")]
        AccountDetails
    }
}
