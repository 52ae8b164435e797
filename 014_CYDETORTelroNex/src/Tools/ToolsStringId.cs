#pragma warning disable 1591

namespace CYDETOR.TelroNex.Tools
{
    using CYDETOR.Localization;
    
    
    /// <summary>
    /// String resource ID for CYDETOR.TelroNex.Tools
    /// </summary>
    [LocalizableString()]
    public enum ToolsStringId
    {
        /// <summary>
        /// Checking Non-Leaf Account
        /// </summary>
        [DefaultStringAttribute("Checking Non-Leaf Account")]
        Action_CheckNonLeafAccount,
        /// <summary>
        /// Checking Non-Leaf Project
        /// </summary>
        [DefaultStringAttribute("Checking Non-Leaf Project")]
        Action_CheckNonLeafProject,
        /// <summary>
        /// Checking Non-Leaf Department
        /// </summary>
        [DefaultStringAttribute("Checking Non-Leaf Department")]
        Action_CheckNonLeafDepartment,
        /// <summary>
        /// Checking Opening Balance
        /// </summary>
        [DefaultStringAttribute("Checking Opening Balance")]
        Action_CheckOpeningBalance,
        /// <summary>
        /// Checking Account Balance
        /// </summary>
        [DefaultStringAttribute("Checking Account Balance")]
        Action_CheckAccountBalance,
        /// <summary>
        /// Checking Retained Earning Account
        /// </summary>
        [DefaultStringAttribute("Checking Retained Earning Account")]
        Action_CheckRetainedEarningAccount,
        /// <summary>
        /// Checking Unapplied A/R and A/P Documents
        /// </summary>
        [DefaultStringAttribute("Checking Unapplied A/R and A/P Documents")]
        Action_CheckUnappliedARAPDocuments,
        /// <summary>
        /// Checking Empty Transaction in Last Month
        /// </summary>
        [DefaultStringAttribute("Checking Empty Transaction in Last Month")]
        Action_CheckEmptyTransactionInLastMonth,
        /// <summary>
        /// Checking Zero Stock Value in Last Month
        /// </summary>
        [DefaultStringAttribute("Checking Zero Stock Value in Last Month")]
        Action_CheckZeroStockValueInLastMonth,
        /// <summary>
        /// Checking Negative Balance Quantity Stock Item
        /// </summary>
        [DefaultStringAttribute("Checking Negative Balance Quantity Stock Item")]
        Action_CheckNegativeBalanceQuantityStock,
        /// <summary>
        /// Checking Foreign Currency Revaluation
        /// </summary>
        [DefaultStringAttribute("Checking Foreign Currency Revaluation")]
        Action_CheckForeignCurrencyRevaluation,
        /// <summary>
        /// Checking Negative Quantity of Serial Number.
        /// </summary>
        [DefaultStringAttribute("Checking Negative Quantity of Serial Number.")]
        Action_CheckNegativeQtySN,
        /// <summary>
        /// Checking Consistency of Serial Number Qty and Document Qty.
        /// </summary>
        [DefaultStringAttribute("Checking Consistency of Serial Number Qty and Document Qty.")]
        Action_CheckQtyConsistency,
        /// <summary>
        /// Checking Business Flow
        /// </summary>
        [DefaultStringAttribute("Checking Business Flow")]
        Action_CheckBusinessFlow,
        /// <summary>
        /// Checking Serial Number
        /// </summary>
        [DefaultStringAttribute("Checking Serial Number")]
        Action_CheckSerialNumber,
        [DefaultStringAttribute("Checking Consignment")]
        Action_CheckConsignment,
        /// <summary>
        /// The Action_ titles switch here from "Checking ..." wording to imperative wording such as
        /// Close, Reset and Calculate; the shared prefix groups the members by name only. Values
        /// keep counting up by one, so this member is 16 and the next is 17.
        /// </summary>
        [DefaultStringAttribute("Close Account Balance")]
        Action_CloseAccountBalance,
        [DefaultStringAttribute("Reset Asset Disposal")]
        Action_ResetAssetDisposal,
        /// <summary>
        /// The member name and its text are written in different forms. Code refers to the name and
        /// users see the text, so renaming the member breaks every reference to it, while editing
        /// the text changes only what is displayed.
        /// </summary>
        [DefaultStringAttribute("Reset G/L Detail")]
        Action_ResetGLDTL,
        /// <summary>
        /// The slashes in "A/R" and "A/P" are ordinary characters inside a C# string and need no
        /// escaping. Slashes in the member name are not allowed, which is why the name writes the
        /// pair as ARAP.
        /// </summary>
        [DefaultStringAttribute("Reset A/R and A/P Documents")]
        Action_ResetARAPDocuments,
        [DefaultStringAttribute("Reset Cash Book Entry")]
        Action_ResetCashBookEntry,
        [DefaultStringAttribute("Reset A/R Deposit")]
        Action_ResetARDeposit,
        [DefaultStringAttribute("Reset A/P Deposit")]
        Action_ResetAPDeposit,
        [DefaultStringAttribute("Reset Journal Entry")]
        Action_ResetJournalEntry,
        [DefaultStringAttribute("Reset Tax Transaction")]
        Action_ResetTaxTrans,
        [DefaultStringAttribute("Reset Bank Transaction")]
        Action_ResetBankTrans,
        /// <summary>
        /// The stock, sales and purchase reset titles here have finer-grained partners among the
        /// SubAction_ members near the end of the enum, such as SubAction_ResetStockIssue and
        /// SubAction_ResetInvoice. The two groups are linked by wording only; nothing in the enum
        /// ties a SubAction_ member to its Action_ member.
        /// </summary>
        [DefaultStringAttribute("Reset Stock Documents")]
        Action_ResetStockDocuments,
        [DefaultStringAttribute("Reset Consignment Documents")]
        Action_ResetConsignmentDocuments,
        [DefaultStringAttribute("Reset Supplier Consignment Documents")]
        Action_ResetSupplierConsignmentDocuments,
        /// <summary>
        /// The "Calculate" titles for consignment follow the "Reset" titles in declaration order,
        /// so they get higher values: Action_ResetConsignmentDocuments is 27 and
        /// Action_CalConsignmentDocuments is 30. Any code that sorts or compares these members by
        /// value sees that order.
        /// </summary>
        [DefaultStringAttribute("Calculate Supplier Consignment Documents")]
        Action_CalSupplierConsignmentDocuments,
        [DefaultStringAttribute("Calculate Consignment Documents")]
        Action_CalConsignmentDocuments,
        [DefaultStringAttribute("Reset Sales Documents")]
        Action_ResetSalesDocuments,
        [DefaultStringAttribute("Reset Purchase Documents")]
        Action_ResetPurchaseDocuments,
        [DefaultStringAttribute("Reset GST Links")]
        Action_ResetGSTLinks,
        [DefaultStringAttribute("Reset Fiscal Year")]
        Action_ResetFiscalYear,
        /// <summary>
        /// "Next Year" in this title and in Action_CalcMemberOpeningPoints describes where the
        /// calculated openings land. It is wording only; the enum holds no date or fiscal-year
        /// value.
        /// </summary>
        [DefaultStringAttribute("Calculate Next Year Item Opening")]
        Action_CalcItemOpening,
        [DefaultStringAttribute("Update Stock Item Balance Quantity")]
        Action_UpdateBalanceQuantity,
        [DefaultStringAttribute("Calculate Next Year Member Opening Points")]
        Action_CalcMemberOpeningPoints,
        /// <summary>
        /// ErrorMessage_ members begin here at value 38, right after the last Action_ member at 37.
        /// The prefixes group members by name, but the values are only positions, so a check such
        /// as "value between 38 and N means error" would have to be kept in step with this order by
        /// hand.
        /// </summary>
        [DefaultStringAttribute("Fatal Error! No selected database info found.")]
        ErrorMessage_NoDatabaseSelected,
        /// <summary>
        /// The text directs the user to the Options screen to set the archiver path. It has no
        /// placeholder, so the path that failed is not part of this message.
        /// </summary>
        [DefaultStringAttribute("WinRAR is not exist. Please specify correct path at Options.")]
        ErrorMessage_WinRARNotExist,
        /// <summary>
        /// Starts with a newline and has no subject of its own, so it reads as a second line under
        /// another message. Shown alone, it opens with an empty line.
        /// </summary>
        [DefaultStringAttribute("\nMost probably is not enought disk space.")]
        ErrorMessage_NotEnoughSpace,
        /// <summary>
        /// The \n sequences split this into a leading empty line, a header line, two numbered
        /// suggestions and a closing line of four dots. The \' sequences are plain apostrophes;
        /// that escape is valid but not required inside a C# double-quoted string.
        /// </summary>
        [DefaultStringAttribute("\nYou may do 1 of the following suggestion to solve the problem:\n1)If you get device error or device offline, you may didn\'t specified the Server Database info correctly. Please enter it again.\n2)If you get timeout error, you may try set the Time Out value larger in the Options.\n....")]
        ErrorMessage_SuggestionSolution,
        /// <summary>
        /// Ends with a period and a space, so detail text can be appended straight after it:
        /// appending "Access denied" gives "Error when creating manifest file. Access denied". The
        /// same trailing-space form appears in several other ErrorMessage_ texts below.
        /// </summary>
        [DefaultStringAttribute("Error when creating manifest file. ")]
        ErrorMessage_CreatingError,
        /// <summary>
        /// The 2GB limit and the instruction to pick the archiver are wording only. Nothing in this
        /// enum enforces the limit, so changing the number here changes only what the user reads.
        /// </summary>
        [DefaultStringAttribute("The database file is larger than 2GB. You only can use WinRAR as compression method. Please specify it at Options.")]
        ErrorMessage_DatabaseFileLargerThan2GB,
        [DefaultStringAttribute("Unable to create temporary path for backup.")]
        ErrorMessage_UnableCreateTemporaryPath,
        /// <summary>
        /// This text and ErrorMessage_UnableCreateTemporaryPath just above are separate members
        /// that describe related temporary-location failures. Only this one ends with a trailing
        /// space, which suits it to having detail appended.
        /// </summary>
        [DefaultStringAttribute("Unable to create temporary backup directory. ")]
        ErrorMessage_UnableCreateTemporaryBackupDirectory,
        [DefaultStringAttribute("Cannot recommend a database name. ")]
        ErrorMessage_CannotRecommendDatabaseName,
        /// <summary>
        /// Has no placeholder, so the file list entry that caused the failure cannot be named
        /// inside this text. It has to be shown next to it if needed.
        /// </summary>
        [DefaultStringAttribute("Error occur when processing Database File List.")]
        ErrorMessage_ProcessingError,
        /// <summary>
        /// Another member, ConfirmMessage_DestinationFileExist, covers the same situation as a
        /// yes/no question. This member states the backup as already failed.
        /// </summary>
        [DefaultStringAttribute("Backup Failed. Destination file already exist.")]
        ErrorMessage_DestinationFileExist,
        [DefaultStringAttribute("Unknown exception when delete file/directory. ")]
        ErrorMessage_UnknownException,
        /// <summary>
        /// This text, ErrorMessage_UnrarError_PathOrFileExceedMaxLength and
        /// ErrorMessage_ZipError_PathOrFileExceedMaxLength share the same second half and differ
        /// only in the operation they name first. They are separate members, so a wording change
        /// has to be made in each one.
        /// </summary>
        [DefaultStringAttribute("Error occur when checking file type. The specified path, file name, or both exceed the system-defined maximum length. Please enter your path/filename again.")]
        ErrorMessage_PathOrFileExceedMaxLength,
        /// <summary>
        /// Blames the file-not-found case on the server database settings, as do
        /// ErrorMessage_UnrarError_FileNotFound, ErrorMessage_ZipError_FileNotFound and
        /// ErrorMessage_FileNotFound_ServerDatabaseInfoIncorrect. Only those three end with a
        /// newline; this one does not.
        /// </summary>
        [DefaultStringAttribute("Error occur when checking file type. File is not found. Most probably is you didn\'t specify the Server Database info correctly.")]
        ErrorMessage_ServerDatabaseInfoIncorrect,
        /// <summary>
        /// The closing \n means any text appended after this message starts on a new line instead
        /// of running on after "access right."
        /// </summary>
        [DefaultStringAttribute("You have no permission to access this file/folder. Please contact your system administrator to give you an access right.\n")]
        ErrorMessage_NoPermission,
        /// <summary>
        /// Padded with a space on both sides, so it can be placed between two other pieces of text
        /// without adding spaces; shown alone, it has visible leading and trailing blanks.
        /// </summary>
        [DefaultStringAttribute(" I/O error occur. ")]
        ErrorMessage_IOErrorOccur,
        [DefaultStringAttribute("WinRAR program terminal abnormally. Please try again.")]
        ErrorMessage_WinRARProgramAbnormally,
        /// <summary>
        /// The archive-creation failures from here through ErrorMessage_ErrorCreatingRARFile each
        /// describe one kind of failure: fatal, locked archive, write, open, memory, create and
        /// user break. The enum carries no link from a failure code to a member beyond the member
        /// names, so that choice is made wherever the text is requested.
        /// </summary>
        [DefaultStringAttribute("A fatal error occurred when creating RAR file.")]
        ErrorMessage_CreateRARFileError,
        [DefaultStringAttribute("Attempt to modify a locked archive when creating RAR file. Please clean up your temporary folder.")]
        ErrorMessage_LockedArchiveWhenCreateRARFile,
        [DefaultStringAttribute("Write error when creating RAR file. Most probably is not enought disk space.")]
        ErrorMessage_WriteErrorWhenCreateRARFile,
        [DefaultStringAttribute("File open error when creating RAR file")]
        ErrorMessage_FileOpenErrorWhenCreateRARFile,
        [DefaultStringAttribute("Not enough memory to create RAR file.")]
        ErrorMessage_NotEnoughMemoryWhenCreateRARFile,
        /// <summary>
        /// The advice to remove non-ASCII characters from the file name is part of the message. It
        /// is not a rule the enum checks.
        /// </summary>
        [DefaultStringAttribute("File create error when creating RAR file. If Backup filename contain unicode or chinese character, please remove them and try again.")]
        ErrorMessage_FileCreateErrorWhenCreateRARFile,
        [DefaultStringAttribute("User break the RAR application.")]
        ErrorMessage_UserBreakRARApplication,
        [DefaultStringAttribute("Error when creating RAR file. ")]
        ErrorMessage_ErrorCreatingRARFile,
        /// <summary>
        /// Despite sitting among the archive-creation texts, this one speaks of unpacking. Its
        /// trailing space lets detail follow it directly.
        /// </summary>
        [DefaultStringAttribute("CRC error occurred when unpacking. ")]
        ErrorMessage_CRCError,
        [DefaultStringAttribute("Wrong command line option.")]
        ErrorMessage_WrongCommand,
        [DefaultStringAttribute("Error in validation after created RAR file.")]
        ErrorMessage_ErrorValidation,
        /// <summary>
        /// Starts with ". " and has no subject, so on its own it shows a stray period. It reads
        /// correctly only after another message, for example "Cannot start archiver" followed by
        /// this gives "Cannot start archiver. Check the WinRAR path."
        /// </summary>
        [DefaultStringAttribute(". Check the WinRAR path.")]
        ErrorMessage_CheckWinRARPath,
        /// <summary>
        /// Same continuation form as ErrorMessage_CheckWinRARPath: a leading period and space,
        /// meant to follow a preceding error text.
        /// </summary>
        [DefaultStringAttribute(". You do not have permission to access WinRAR.")]
        ErrorMessage_DoNotHavePermission,
        [DefaultStringAttribute("Error occur when unrar files. The specified path, file name, or both exceed the system-defined maximum length. Please enter your path/filename again.")]
        ErrorMessage_UnrarError_PathOrFileExceedMaxLength,
        /// <summary>
        /// Ends with a newline, unlike the matching max-length text just above, so appended detail
        /// starts on its own line.
        /// </summary>
        [DefaultStringAttribute("Error occur when unrar files. File is not found. Most probably is you didn\'t specify the Server Database info correctly.\n")]
        ErrorMessage_UnrarError_FileNotFound,
        /// <summary>
        /// A continuation fragment with a leading ". ", like ErrorMessage_CheckWinRARPath but
        /// naming a general path.
        /// </summary>
        [DefaultStringAttribute(". Check the path.")]
        ErrorMessage_CheckPath,
        /// <summary>
        /// Another leading ". " fragment. The same sentence shape appears in
        /// ErrorMessage_DoNotHavePermission for the archiver, so the two are separate members with
        /// separate translations.
        /// </summary>
        [DefaultStringAttribute(". You do not have permission to access this file.")]
        ErrorMessage_DoNotHavePermissionAccessFile,
        [DefaultStringAttribute("File is not found. Most probably is you didn\'t specify the Server Database info correctly.\n")]
        ErrorMessage_FileNotFound_ServerDatabaseInfoIncorrect,
        /// <summary>
        /// Worded as a request rather than an error, although it carries the ErrorMessage_ prefix.
        /// How it is displayed is not decided by the prefix.
        /// </summary>
        [DefaultStringAttribute("Please enter your password in order to restore this backup file.")]
        ErrorMessage_EnterPassword,
        /// <summary>
        /// Continuation fragment with a leading ". ". It joins two possible causes, wrong password
        /// or corrupted file, into one sentence, because a single failure can come from either.
        /// </summary>
        [DefaultStringAttribute(". It is either you enter wrong password or backup file corrupted.")]
        ErrorMessage_WrongPasswordOrFileCorrupted,
        /// <summary>
        /// Continuation fragment with a leading ". ", to be appended after a message that names the
        /// file being created.
        /// </summary>
        [DefaultStringAttribute(". An I/O error occurred while creating the file.")]
        ErrorMessage_IOErrorWhenCreateFile,
        /// <summary>
        /// Zip counterpart of the path-length and file-not-found texts. The member names keep the
        /// same suffixes as the unrar pair, so the three families line up by suffix.
        /// </summary>
        [DefaultStringAttribute("Error occur when ziping files. The specified path, file name, or both exceed the system-defined maximum length. Please enter your path/filename again.")]
        ErrorMessage_ZipError_PathOrFileExceedMaxLength,
        [DefaultStringAttribute("Error occur when ziping files. File is not found. Most probably is you didn\'t specify the Server Database info correctly.\n")]
        ErrorMessage_ZipError_FileNotFound,
        /// <summary>
        /// Points the user at the buffer size in Options. No buffer value appears in the text, so
        /// it stays valid whatever size is configured.
        /// </summary>
        [DefaultStringAttribute("Memory is not enough. Try to reduce buffer size in Options.")]
        ErrorMessage_MemoryNotEnough,
        /// <summary>
        /// The \n puts the re-download advice on its own line, and the trailing space after the
        /// final period is part of the stored text.
        /// </summary>
        [DefaultStringAttribute("This TelroNex Backup file have been corrupted. It is not possible to restore using this backup file.\nTry re-download if you get this file from Internet. ")]
        ErrorMessage_TelroNexBackupFileCorrupted,
        /// <summary>
        /// A second password-failure text exists as ErrorMessage_InvalidPassword2 with shorter
        /// wording. Member names must be unique within an enum, so the variant needs the "2"
        /// suffix.
        /// </summary>
        [DefaultStringAttribute("Password is not correct. Please enter again.")]
        ErrorMessage_InvalidPassword,
        [DefaultStringAttribute("Cannot decrypt password.")]
        ErrorMessage_CannotDecryptPassword,
        /// <summary>
        /// The 16-character limit appears here and again in Status_PasswordMustLessOrEqual16Char.
        /// Neither text reads a shared value, so both must be edited together if the limit changes.
        /// The \n moves "Please enter again." to a second line.
        /// </summary>
        [DefaultStringAttribute("Password character must less or equal to 16 charactes only.\nPlease enter again.")]
        ErrorMessage_PasswordMustLessOrEqual16Char,
        /// <summary>
        /// The capitalised words are literal text and are shown exactly as written. Translations of
        /// this member decide their own emphasis.
        /// </summary>
        [DefaultStringAttribute("Password not match. Password is CASE SENSITIVE. Please enter again.")]
        ErrorMessage_PasswordNotMatch,
        /// <summary>
        /// The path-check texts from here on pair with ShowMessage_ texts that report the same
        /// check as correct, for example ErrorMessage_InvalidServerBackupDirectory with
        /// ShowMessage_ServerBackupDirectoryCorrect. The pairs are matched by name only.
        /// </summary>
        [DefaultStringAttribute("Please enter backup to folder.")]
        ErrorMessage_EnterBackupToFolder,
        [DefaultStringAttribute("The Server Backup Directory you specify is wrong. Please enter again.")]
        ErrorMessage_InvalidServerBackupDirectory,
        /// <summary>
        /// Two causes are named, wrong path or missing access right, because one failed access
        /// check cannot tell them apart. The \n places the second sentence on a new line.
        /// </summary>
        [DefaultStringAttribute("The client path you specify is wrong or you don\'t have the access right.\nPlease contact your system administrator or enter again.")]
        ErrorMessage_InvalidClientPathOrNoPermission,
        [DefaultStringAttribute("The WinRAR Directory you specify is wrong. Please enter again.")]
        ErrorMessage_InvalidWinRARDirectory,
        [DefaultStringAttribute("Please select a path to update.")]
        ErrorMessage_SelectPathToUpdate,
        [DefaultStringAttribute("Please select a path to delete.")]
        ErrorMessage_SelectPathToDelete,
        [DefaultStringAttribute("The New Directory you specified is wrong. Please enter again.")]
        ErrorMessage_InvalidNewDirectory,
        /// <summary>
        /// Takes two arguments: {0} is placed at the start and {1} after "your version is".
        /// Formatting with "App" and "v1" gives a sentence that begins "App needs ..." and ends
        /// "... your version is v1."
        /// </summary>
        [DefaultStringAttribute("{0} needs SQL Server 2000 with Service Pack 3 and above, but your version is {1}.")]
        ErrorMessage_SQLVersion,
        [DefaultStringAttribute("Please check your SA Password.")]
        ErrorMessage_CheckSAPassword,
        /// <summary>
        /// The plain "Please specify ..." texts here have Status_ counterparts that begin with
        /// "Error! ", for example Status_SpecifyServerName. The status form suits a running log and
        /// this form suits a message box, and each must be edited on its own.
        /// </summary>
        [DefaultStringAttribute("Please specify Server Name.")]
        ErrorMessage_SpecifyServerName,
        [DefaultStringAttribute("Please specify Backup And Restore Service Port.")]
        ErrorMessage_SpecifyBackupAndRestoreServicePort,
        /// <summary>
        /// Names two possible causes, service info or port number.
        /// ErrorMessage_FailToConnectBackupService below covers a similar failure with longer
        /// advice.
        /// </summary>
        [DefaultStringAttribute("Fail to connect Backup And Restore Service. Please check service info or invalid port number.")]
        ErrorMessage_FailToConnectBackupAndRestoreService,
        /// <summary>
        /// Opens with \r\n, so it starts on a new line when appended to earlier text. It uses \r\n
        /// line breaks where most other texts use \n.
        /// </summary>
        [DefaultStringAttribute("\r\nError! Fail to connect Backup Service.\r\nMost Probably you didn\'t install backup service properly, or set invalid port number or firewall didn\'t open.")]
        ErrorMessage_FailToConnectBackupService,
        [DefaultStringAttribute("Please specify Server Backup Directory.")]
        ErrorMessage_SpecifyServerBackupDirectory,
        [DefaultStringAttribute("Please specify Server sharing folder Network Path access by Client.")]
        ErrorMessage_SpecifyServerSharingFolder,
        [DefaultStringAttribute("Test connection failed. Please check your Database Server Information. ")]
        ErrorMessage_TestConnectionFailed,
        [DefaultStringAttribute("Please specify restore from filename.")]
        ErrorMessage_SpecifyRestoreFilename,
        /// <summary>
        /// The single placeholder fills the start of the sentence. Formatting with "App" gives "App
        /// backup file does not exist or incorrect file name. Please enter again."
        /// </summary>
        [DefaultStringAttribute("{0} backup file does not exist or incorrect file name. Please enter again.")]
        ErrorMessage_BackupFileNotExistOrInvalid,
        [DefaultStringAttribute("Please specify a database name.")]
        ErrorMessage_SpecifyDatabaseName,
        /// <summary>
        /// This text asks the user not to use the quoted prefix as the database name, while the
        /// next member asks that every name begin with it. Each has a Status_ counterpart with
        /// "Error! " in front, and the \' escapes are plain apostrophes around the prefix.
        /// </summary>
        [DefaultStringAttribute("Please don\'t use \'AED_\' as your database name.")]
        ErrorMessage_CannotUseAEDAsDatabaseName,
        [DefaultStringAttribute("All database name should start with \'AED_\'. Please enter again.")]
        ErrorMessage_DatabaseNameStartWithAED,
        [DefaultStringAttribute("Please specify a Database Folder.")]
        ErrorMessage_SpecifyDatabaseFolder,
        [DefaultStringAttribute("The Server sharing folder Network Path access by Client you specified is wrong. Please enter again.")]
        ErrorMessage_InvalidServerSharingFolder,
        /// <summary>
        /// Like ErrorMessage_InvalidDatabaseFolder and ErrorMessage_InvalidServerBackupFolder
        /// below, it names both a wrong entry and wrong server information as possible causes,
        /// since one failed lookup cannot separate them.
        /// </summary>
        [DefaultStringAttribute("Server Backup Directory not exist. You may specified wrong Database Server information. Please enter again.")]
        ErrorMessage_ServerBackupDirectoryNotExist,
        [DefaultStringAttribute("The Database Folder you specified is wrong or you provided wrong Database Server information. Please enter again.")]
        ErrorMessage_InvalidDatabaseFolder,
        [DefaultStringAttribute("The Server Backup Folder you specified is wrong or you provided wrong Server Backup Server information. Please enter again.")]
        ErrorMessage_InvalidServerBackupFolder,
        /// <summary>
        /// One placeholder, placed before "Backup file". Formatting with "App" gives "... is not a
        /// valid App Backup file."
        /// </summary>
        [DefaultStringAttribute("The file is either corrupted or is not a valid {0} Backup file.")]
        ErrorMessage_FileCorruptedOrInvalid,
        /// <summary>
        /// Two version-mismatch texts sit together here. This one advises restoring to the same or
        /// a newer server, the next gives a fixed minimum, and their Status_ counterparts are
        /// Status_RestoreSameOrNewVersion and Status_RestoreSQL2000SP4.
        /// </summary>
        [DefaultStringAttribute("The Backup Database file is not compatible with current Sql Server version. Please restore it to same version or upgrade Sql Server to new version.")]
        ErrorMessage_BackupDatabaseFileNotCompatibleWithSQLVersion,
        [DefaultStringAttribute("The Backup Database file is not compatible with current Sql Server version. Please restore it to at least Sql Server 2000 SP4.")]
        ErrorMessage_RestoreSQL2000SP4,
        [DefaultStringAttribute("Error when processing manifest file. ")]
        ErrorMessage_ErrorProcessManifestFile,
        /// <summary>
        /// Starts with \n so it prints as a second line under a preceding error, for example after
        /// ErrorMessage_ErrorProcessManifestFile, whose trailing space is unused once a newline
        /// follows.
        /// </summary>
        [DefaultStringAttribute("\nMost probability is you didn\'t specified the Database Server info correctly.")]
        ErrorMessage_InvalidDatabaseServerInfo,
        [DefaultStringAttribute("Invalid password.")]
        ErrorMessage_InvalidPassword2,
        /// <summary>
        /// These "Failed to change below ..." texts end with a colon, so each reads as the heading
        /// of a list of failed codes placed after it. The list itself is not part of the text.
        /// </summary>
        [DefaultStringAttribute("Failed to change below Account Number(s) to new Account Number(s):")]
        ErrorMessage_FailedToChangeAccNo,
        [DefaultStringAttribute("Failed to change below Branch Code(s) to new Branch Code(s):")]
        ErrorMessage_FailedToChangeBranchCode,
        [DefaultStringAttribute("Failed to change below Currency Code(s) to new Currency Code(s):")]
        ErrorMessage_FailedToChangeCurrencyCode,
        /// <summary>
        /// Some headings in this group end in a plural "(s)" and some in a singular, for example
        /// "to new Department No.:". That is the stored wording and is shown as written.
        /// </summary>
        [DefaultStringAttribute("Failed to change below Department No.(s) to new Department No.:")]
        ErrorMessage_FailedToChangeDepartmentNo,
        [DefaultStringAttribute("Failed to change below Item Batch(es) to new Item Batch:")]
        ErrorMessage_FailedToChangeItemBatch,
        [DefaultStringAttribute("Failed to change below Item Code(s) to new Item Code:")]
        ErrorMessage_FailedToChangeItemCode,
        [DefaultStringAttribute("Failed to change below Item UOM(s) to new Item UOM:")]
        ErrorMessage_FailedToChangeItemUOM,
        [DefaultStringAttribute("Failed to change below Member No(s) to new Member No:")]
        ErrorMessage_FailedToChangeMemberNo,
        [DefaultStringAttribute("Failed to change below Location Code(s) to new Location Code(s):")]
        ErrorMessage_FailedToChangeLocationCode,
        [DefaultStringAttribute("Failed to change below Project No.(s) to new Project No.:")]
        ErrorMessage_FailedToChangeProjectNo,
        [DefaultStringAttribute("Failed to change below Payment Method(s) to new Payment Method:")]
        ErrorMessage_FailedToChangePaymentMethod,
        [DefaultStringAttribute("Failed to change below Purchase Agent(s) to new Purchase Agent(s):")]
        ErrorMessage_FailedToChangePurchaseAgent,
        [DefaultStringAttribute("Failed to change below Sales Agent(s) to new Sales Agent(s):")]
        ErrorMessage_FailedToChangeSalesAgent,
        /// <summary>
        /// The member name says TaxType while the text says Tax Code. Every tax-code member in this
        /// file follows that split, so search by name for TaxType and by displayed text for Tax
        /// Code.
        /// </summary>
        [DefaultStringAttribute("Failed to change below Tax Code(s) to new Tax Code:")]
        ErrorMessage_FailedToChangeTaxType,
        [DefaultStringAttribute("Failed to change below Withholding Tax Code(s) to new Withholding Tax Code:")]
        ErrorMessage_FailedToChangeWithholdingTaxCode,
        [DefaultStringAttribute("Failed to change below UserID(s) to new UserID:")]
        ErrorMessage_FailedToChangeUserID,
        /// <summary>
        /// The "in the grid" texts summarise a failure and refer the user to the status log for
        /// details. They pair with the Status_FailedToChange... lines, which carry the individual
        /// old and new values.
        /// </summary>
        [DefaultStringAttribute("Failed to change Account Number(s) in the grid to new Account Number. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeAccNoInGridToNewAccNo,
        [DefaultStringAttribute("Failed to change Branch Code(s) in the grid to new Branch Code. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeBranchCodeInGridToNewBranchCode,
        [DefaultStringAttribute("Failed to change Currency Code(s) in the grid to new Currency Code. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeCurrencyCodeInGridToNewCurrencyCode,
        [DefaultStringAttribute("Failed to change Department No.(s) in the grid to new Department No. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeDepartmentNoInGridToNewDepartmentNo,
        /// <summary>
        /// Speaks of a size change instead of a code change. The matching
        /// Status_FailedToChangeDepartmentSize and Status_UnableShrinkDepartmentSize carry the
        /// actual sizes.
        /// </summary>
        [DefaultStringAttribute("Failed to change Department No. Size. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeDepartmentNoSize,
        [DefaultStringAttribute("Failed to change Item Batch(es) in the grid to new Item Batch. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeItemBatchInGridToNewItemBatch,
        [DefaultStringAttribute("Failed to change Item Code(s) in the grid to new Item Code. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeItemCodeInGridToNewItemCode,
        [DefaultStringAttribute("Failed to change Item UOM(s) in the grid to new Item UOM. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeItemUOMInGridToNewItemUOM,
        [DefaultStringAttribute("Failed to change Member No(s) in the grid to new Member No. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeMemberNoInGridToNewMemberNo,
        [DefaultStringAttribute("Failed to change Location Code(s) in the grid to new Location Code(s). Please see status log for detail info.")]
        ErrorMessage_FailedToChangeLocationCodeInGridToNewLocationCode,
        [DefaultStringAttribute("Failed to change Project No.(s) in the grid to new Project No. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeProjectNoInGridToNewProjectNo,
        [DefaultStringAttribute("Failed to change Payment Method(s) in the grid to new Payment Method. Please see status log for detail info.")]
        ErrorMessage_FailedToChangePaymentMethodInGridToNewPaymentMethod,
        [DefaultStringAttribute("Failed to change Purchase Agent(s) in the grid to new Purchase Agent(s). Please see status log for detail info.")]
        ErrorMessage_FailedToChangePurchaseAgentInGridToNewPurchaseAgent,
        [DefaultStringAttribute("Failed to change Sales Agent(s) in the grid to new Sales Agent(s). Please see status log for detail info.")]
        ErrorMessage_FailedToChangeSalesAgentInGridToNewSalesAgent,
        [DefaultStringAttribute("Failed to change Tax Code(s) in the grid to new Tax Code. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeTaxTypeInGridToNewTaxType,
        [DefaultStringAttribute("Failed to change Withholding Tax Code(s) in the grid to new Withholding Tax Code. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeWithholdingTaxCodeInGridToNewWithholdingTaxCode,
        [DefaultStringAttribute("Failed to change UserID(s) in the grid to new UserID. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeUserIDInGridToNewUserID,
        /// <summary>
        /// One placeholder inside the parentheses for the user-defined data type name. Formatting
        /// with "T" gives "Failed to change User-Defined Data Type (T) Size. Please see status log
        /// for detail info."
        /// </summary>
        [DefaultStringAttribute("Failed to change User-Defined Data Type ({0}) Size. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeUDDTSize,
        /// <summary>
        /// These "Please enter at least one ..." texts cover the empty case: a change screen with
        /// no rows to apply. ErrorMessage_MustHaveRecord further down states the same rule without
        /// naming the kind of code.
        /// </summary>
        [DefaultStringAttribute("Please enter at least one Account Number to change.")]
        ErrorMessage_EnterAccNoToChange,
        [DefaultStringAttribute("Please enter at least one Branch Code to change.")]
        ErrorMessage_EnterBranchCodeToChange,
        [DefaultStringAttribute("Please enter at least one Currency Code to change.")]
        ErrorMessage_EnterCurrencyCodeToChange,
        [DefaultStringAttribute("Please enter at least one Department No. to change.")]
        ErrorMessage_EnterDepartmentNoToChange,
        [DefaultStringAttribute("Please enter at least one Item Batch to change.")]
        ErrorMessage_EnterItemBatchToChange,
        [DefaultStringAttribute("Please enter at least one Item Code to change.")]
        ErrorMessage_EnterItemCodeToChange,
        [DefaultStringAttribute("Please enter at least one Item UOM to change.")]
        ErrorMessage_EnterItemUOMToChange,
        [DefaultStringAttribute("Please enter at least one Member No to change.")]
        ErrorMessage_EnterMemberNoToChange,
        [DefaultStringAttribute("Please enter at least one Location Code to change.")]
        ErrorMessage_EnterLocationCodeToChange,
        [DefaultStringAttribute("Please enter at least one Project No. to change.")]
        ErrorMessage_EnterProjectNoToChange,
        [DefaultStringAttribute("Please enter at least one Payment Method to change.")]
        ErrorMessage_EnterPaymentMethodToChange,
        [DefaultStringAttribute("Please enter at least one Purchase Agent to change.")]
        ErrorMessage_EnterPurchaseAgentToChange,
        [DefaultStringAttribute("Please enter at least one Sales Agent to change.")]
        ErrorMessage_EnterSalesAgentToChange,
        [DefaultStringAttribute("Please enter at least one Tax Code to change.")]
        ErrorMessage_EnterTaxTypeToChange,
        [DefaultStringAttribute("Please enter at least one Withholding Tax Code to change.")]
        ErrorMessage_EnterWithholdingTaxCodeToChange,
        [DefaultStringAttribute("Please enter at least one User ID to change.")]
        ErrorMessage_EnterUserIDToChange,
        /// <summary>
        /// Only ten code kinds have a "select an existing" text: account, branch, currency, item
        /// code, item batch, member, location, purchase agent, sales agent and user ID. Department
        /// No., Item UOM, Project No., Payment Method, Tax Code and Withholding Tax Code have none
        /// in this group, so their screens must use another member.
        /// </summary>
        [DefaultStringAttribute("Please select an existing Account Number.")]
        ErrorMessage_SelectExistingAccNo,
        [DefaultStringAttribute("Please select an existing Branch Code.")]
        ErrorMessage_SelectExistingBranchCode,
        [DefaultStringAttribute("Please select an existing Currency Code.")]
        ErrorMessage_SelectExistingCurrencyCode,
        [DefaultStringAttribute("Please select an existing Item Code.")]
        ErrorMessage_SelectExistingItemCode,
        [DefaultStringAttribute("Please select an existing Item Batch.")]
        ErrorMessage_SelectExistingItemBatch,
        [DefaultStringAttribute("Please select an existing Member No.")]
        ErrorMessage_SelectExistingMemberNo,
        [DefaultStringAttribute("Please select an existing Location Code.")]
        ErrorMessage_SelectExistingLocationCode,
        [DefaultStringAttribute("Please select an existing Purchase Agent.")]
        ErrorMessage_SelectExistingPurchaseAgent,
        [DefaultStringAttribute("Please select an existing Sales Agent.")]
        ErrorMessage_SelectExistingSalesAgent,
        [DefaultStringAttribute("Please select an existing User ID.")]
        ErrorMessage_SelectExistingUserID,
        /// <summary>
        /// In the "Please enter a new ..." group, some texts end with a period and some do not, for
        /// example this one and ErrorMessage_EnterNewItemBatch. Each member's text is stored and
        /// shown exactly as written.
        /// </summary>
        [DefaultStringAttribute("Please enter a new Account Number.")]
        ErrorMessage_EnterNewAccNo,
        [DefaultStringAttribute("Please enter a new Branch Code.")]
        ErrorMessage_EnterNewBranchCode,
        [DefaultStringAttribute("Please enter a new Currency Code.")]
        ErrorMessage_EnterNewCurrencyCode,
        [DefaultStringAttribute("Please enter a new Department No.")]
        ErrorMessage_EnterNewDepartmentNo,
        [DefaultStringAttribute("Please enter a new Item Batch")]
        ErrorMessage_EnterNewItemBatch,
        [DefaultStringAttribute("Please enter a new Item Code")]
        ErrorMessage_EnterNewItemCode,
        [DefaultStringAttribute("Please enter a new Item UOM")]
        ErrorMessage_EnterNewItemUOM,
        [DefaultStringAttribute("Please enter a new Member No")]
        ErrorMessage_EnterNewMemberNo,
        [DefaultStringAttribute("Please enter a new Location Code")]
        ErrorMessage_EnterNewLocationCode,
        [DefaultStringAttribute("Please enter a new Project No")]
        ErrorMessage_EnterNewProjectNo,
        [DefaultStringAttribute("Please enter a new Payment Method.")]
        ErrorMessage_EnterNewPaymentMethod,
        [DefaultStringAttribute("Please enter a new Purchase Agent")]
        ErrorMessage_EnterNewPurchaseAgent,
        [DefaultStringAttribute("Please enter a new Sales Agent")]
        ErrorMessage_EnterNewSalesAgent,
        [DefaultStringAttribute("Please enter a new Tax Code")]
        ErrorMessage_EnterNewTaxType,
        [DefaultStringAttribute("Please enter a new Withholding Tax Code")]
        ErrorMessage_EnterNewWithholdingTaxCode,
        [DefaultStringAttribute("Please enter a new User ID")]
        ErrorMessage_EnterNewUserID,
        /// <summary>
        /// The "Please fill in ..." texts exist only for department, item code, project, payment
        /// method, tax code and withholding tax code, plus the tariff code member near the end. The
        /// other code kinds use the "select an existing" texts instead.
        /// </summary>
        [DefaultStringAttribute("Please fill in a Department No.")]
        ErrorMessage_FillDepartmentNo,
        [DefaultStringAttribute("Please fill in an ItemCode.")]
        ErrorMessage_FillItemCode,
        [DefaultStringAttribute("Please fill in a Project No.")]
        ErrorMessage_FillProjectNo,
        [DefaultStringAttribute("Please fill in a Payment Method.")]
        ErrorMessage_FillPaymentMethod,
        [DefaultStringAttribute("Please fill in a Tax Code.")]
        ErrorMessage_FillTaxType,
        [DefaultStringAttribute("Please fill in a Withholding Tax Code.")]
        ErrorMessage_FillWithholdingTaxCode,
        /// <summary>
        /// Blocks changing a tax code that has a Govt. Tax Code value. There is no confirmation
        /// variant of this text, so it reads as a hard refusal.
        /// </summary>
        [DefaultStringAttribute("It does not allow to change this tax code because it has Govt. Tax Code value.")]
        ErrorMessage_DoesNotAllowChangeGovtTaxType,
        /// <summary>
        /// The "Please do not enter new ... same with current ..." texts cover a row whose new
        /// value equals its old value. Account, branch, currency and the other kinds in the
        /// ErrorMessage_NewAccNoMustDiffWithOldAccNo group express the same rule in different
        /// wording.
        /// </summary>
        [DefaultStringAttribute("Please do not enter new Department No. same with current Department No.")]
        ErrorMessage_DontEnterSameDepartmentNo,
        [DefaultStringAttribute("Please do not enter new UOM same with current UOM.")]
        ErrorMessage_DontEnterSameUOM,
        [DefaultStringAttribute("Please do not enter new Project No. same with current Project No.")]
        ErrorMessage_DontEnterSameProjectNo,
        [DefaultStringAttribute("Please do not enter new Payment Method same with current Payment Method.")]
        ErrorMessage_DontEnterSamePaymentMethod,
        [DefaultStringAttribute("Please do not enter new Tax Code same with current Tax Code.")]
        ErrorMessage_DontEnterSameTaxType,
        [DefaultStringAttribute("Please do not enter new Withholding Tax Code same with current Withholding Tax Code.")]
        ErrorMessage_DontEnterSameWithholdingTaxCode,
        /// <summary>
        /// Refers to an Account Number pattern without saying what the pattern is. Rules for the
        /// pattern live wherever the check runs, not in this text.
        /// </summary>
        [DefaultStringAttribute("Please enter a correct Account Number pattern.")]
        ErrorMessage_EnterCorrectAccNoPattern,
        /// <summary>
        /// These ten "must be different" texts mirror the "select an existing" kinds and state the
        /// same-value rule for them: a row whose new code equals its old code is rejected.
        /// </summary>
        [DefaultStringAttribute("New Account Number must be different from Old Account Number.")]
        ErrorMessage_NewAccNoMustDiffWithOldAccNo,
        [DefaultStringAttribute("New Branch Code must be different from Old Branch Code.")]
        ErrorMessage_NewBranchCodeMustDiffWithOldBranchCode,
        [DefaultStringAttribute("New Currency Code must be different from Old Currency Code.")]
        ErrorMessage_NewCurrencyCodeMustDiffWithOldCurrencyCode,
        [DefaultStringAttribute("New Item Batch must be different from Old Item Batch.")]
        ErrorMessage_NewItemBatchMustDiffWithOldItemBatch,
        [DefaultStringAttribute("New Item Code must be different from Old Item Code.")]
        ErrorMessage_NewItemCodeMustDiffWithOldItemCode,
        [DefaultStringAttribute("New Member No must be different from Old Member No.")]
        ErrorMessage_NewMemberNoMustDiffWithOldMemberNo,
        [DefaultStringAttribute("New Location Code must be different from Old Location Code.")]
        ErrorMessage_NewLocationCodeMustDiffWithOldLocationCode,
        [DefaultStringAttribute("New Purchase Agent must be different from Old Purchase Agent.")]
        ErrorMessage_NewPurchaseAgentMustDiffWithOldPurchaseAgent,
        [DefaultStringAttribute("New Sales Agent must be different from Old Sales Agent.")]
        ErrorMessage_NewSalesAgentMustDiffWithOldSalesAgent,
        [DefaultStringAttribute("New User ID must be different from Old User ID.")]
        ErrorMessage_NewUserIDMustDiffWithOldUserID,
        /// <summary>
        /// Merge texts require the new code to already exist, while the matching change texts below
        /// require it not to exist: merge folds an old code into an existing one and change renames
        /// a code to a free one. Each pair differs in its name only by "Not", for example
        /// ErrorMessage_AccNoMustExist and ErrorMessage_AccNoMustNotExist.
        /// </summary>
        [DefaultStringAttribute("To perform merge operation, the new Account Number must be exist in the system.")]
        ErrorMessage_AccNoMustExist,
        /// <summary>
        /// An extra merge rule for accounts only: the account may not be a parent account. No other
        /// code kind has a parent-based merge text here.
        /// </summary>
        [DefaultStringAttribute("To perform merge operation, the Account Number must not a Parent Account Number.")]
        ErrorMessage_ParentAccNoExist,
        [DefaultStringAttribute("To perform merge operation, the new Branch Code must be exist in the system.")]
        ErrorMessage_BranchCodeMustExist,
        [DefaultStringAttribute("To perform merge operation, the new Currency Code must be exist in the system.")]
        ErrorMessage_CurrencyCodeMustExist,
        [DefaultStringAttribute("To perform merge operation, the new Item Batch must be exist in the system.")]
        ErrorMessage_ItemBatchMustExist,
        [DefaultStringAttribute("To perform merge operation, the new Item Code must be exist in the system.")]
        ErrorMessage_ItemCodeMustExist,
        [DefaultStringAttribute("To perform merge operation, the new Member No must be exist in the system.")]
        ErrorMessage_MemberNoMustExist,
        [DefaultStringAttribute("To perform merge operation, the new Location Code must be exist in the system.")]
        ErrorMessage_LocationCodeMustExist,
        [DefaultStringAttribute("To perform merge operation, the new Purchase Agent must be exist in the system.")]
        ErrorMessage_PurchaseAgentMustExist,
        [DefaultStringAttribute("To perform merge operation, the new Sales Agent must be exist in the system.")]
        ErrorMessage_SalesAgentMustExist,
        /// <summary>
        /// Change-operation counterpart of the merge texts above. "must be NOT exist" is the stored
        /// wording, with the capitals shown as written.
        /// </summary>
        [DefaultStringAttribute("To perform change operation, the new Account Number must be NOT exist in the system.")]
        ErrorMessage_AccNoMustNotExist,
        [DefaultStringAttribute("To perform change operation, the new Branch Code must be NOT exist in the system.")]
        ErrorMessage_BranchCodeMustNotExist,
        [DefaultStringAttribute("To perform change operation, the new Currency Code must be NOT exist in the system.")]
        ErrorMessage_CurrencyCodeMustNotExist,
        [DefaultStringAttribute("To perform change operation, the new Item Batch must be NOT exist in the system.")]
        ErrorMessage_ItemBatchMustNotExist,
        [DefaultStringAttribute("To perform change operation, the new Item Code must be NOT exist in the system.")]
        ErrorMessage_ItemCodeMustNotExist,
        [DefaultStringAttribute("To perform change operation, the new Member No must be NOT exist in the system.")]
        ErrorMessage_MemberNoMustNotExist,
        [DefaultStringAttribute("To perform change operation, the new Location Code must be NOT exist in the system.")]
        ErrorMessage_LocationCodeMustNotExist,
        [DefaultStringAttribute("To perform change operation, the new Purchase Agent must be NOT exist in the system.")]
        ErrorMessage_PurchaseAgentMustNotExist,
        [DefaultStringAttribute("To perform change operation, the new Sales Agent must be NOT exist in the system.")]
        ErrorMessage_SalesAgentMustNotExist,
        /// <summary>
        /// Merging accounts needs three matches between old and new: account type, special account
        /// type and currency code. The text lists all three, so a new condition added to the check
        /// has to be added to this sentence too.
        /// </summary>
        [DefaultStringAttribute("To perform merge operation, the new Account Number and old Account Number must be same Account Type and same Special Account Type and same Currency Code.")]
        ErrorMessage_NewAccNoMustSameTypeWithOldAccNo,
        /// <summary>
        /// The UOM merge rule: every UOM of the old item must exist on the new item with the same
        /// rate. For example, old UOMs PCS at 1 and BOX at 12 merge only if the new item has PCS at
        /// 1 and BOX at 12.
        /// </summary>
        [DefaultStringAttribute("To perform merge operation, all of the old new Item UOM must be exist in the new Item UOM and the UOM Rate must be same.")]
        ErrorMessage_OldItemUOMMustExist,
        /// <summary>
        /// Two placeholders name the two rows that repeat the same existing code. Formatting with 2
        /// and 5 gives "... exists at record 2  and record 5." The double space before "and" is
        /// part of the stored text in this group.
        /// </summary>
        [DefaultStringAttribute("You have specified more than 1 same existing Account Number to change. The same existing Account Number exists at record {0}  and record {1}.")]
        ErrorMessage_SpecifyExistingAccNo,
        [DefaultStringAttribute("You have specified more than 1 same existing Branch Code to change. The same existing Branch Code exists at record {0}  and record {1}.")]
        ErrorMessage_SpecifyExistingBranchCode,
        [DefaultStringAttribute("You have specified more than 1 same existing Currency Code to change. The same existing Currency Code exists at record {0}  and record {1}.")]
        ErrorMessage_SpecifyExistingCurrencyCode,
        [DefaultStringAttribute("You have specified more than 1 same existing Item Batch to change. The same existing Item Batch exists at record {0}  and record {1}.")]
        ErrorMessage_SpecifyExistingItemBatch,
        [DefaultStringAttribute("You have specified more than 1 same existing Item Code to change. The same existing Item Code exists at record {0}  and record {1}.")]
        ErrorMessage_SpecifyExistingItemCode,
        [DefaultStringAttribute("You have specified more than 1 same existing Member No to change. The same existing Member No exists at record {0}  and record {1}.")]
        ErrorMessage_SpecifyExistingMemberNo,
        [DefaultStringAttribute("You have specified more than 1 same existing Location Code to change. The same existing Location Code exists at record {0}  and record {1}.")]
        ErrorMessage_SpecifyExistingLocationCode,
        [DefaultStringAttribute("You have specified more than 1 same existing Purchase Agent to change. The same existing Purchase Agent exists at record {0}  and record {1}.")]
        ErrorMessage_SpecifyExistingPurchaseAgent,
        [DefaultStringAttribute("You have specified more than 1 same existing Sales Agent to change. The same existing Sales Agent exists at record {0}  and record {1}.")]
        ErrorMessage_SpecifyExistingSalesAgent,
        /// <summary>
        /// Same two-row form as the group above, but for a repeated new code. Formatting with 3 and
        /// 7 gives "... exists at record 3 and record 7.", with a single space here.
        /// </summary>
        [DefaultStringAttribute("You have specified more than 1 same new Account Number to change. The same new Account Number exists at record {0} and record {1}.")]
        ErrorMessage_SpecifySameNewAccNo,
        [DefaultStringAttribute("You have specified more than 1 same new Branch Code to change. The same new Branch Code exists at record {0} and record {1}.")]
        ErrorMessage_SpecifySameNewBranchCode,
        [DefaultStringAttribute("You have specified more than 1 same new Currency Code to change. The same new Currency Code exists at record {0} and record {1}.")]
        ErrorMessage_SpecifySameNewCurrencyCode,
        [DefaultStringAttribute("You have specified more than 1 same new Item Batch to change. The same new Item Batch exists at record {0} and record {1}.")]
        ErrorMessage_SpecifySameNewItemBatch,
        [DefaultStringAttribute("You have specified more than 1 same new Item Code to change. The same new Item Code exists at record {0} and record {1}.")]
        ErrorMessage_SpecifySameNewItemCode,
        [DefaultStringAttribute("You have specified more than 1 same new Member No to change. The same new Member No exists at record {0} and record {1}.")]
        ErrorMessage_SpecifySameNewMemberNo,
        [DefaultStringAttribute("You have specified more than 1 same new Location Code to change. The same new Location Code exists at record {0} and record {1}.")]
        ErrorMessage_SpecifySameNewLocationCode,
        [DefaultStringAttribute("You have specified more than 1 same new Purchase Agent to change. The same new Purchase Agent exists at record {0} and record {1}.")]
        ErrorMessage_SpecifySameNewPurchaseAgent,
        [DefaultStringAttribute("You have specified more than 1 same new Sales Agent to change. The same new Sales Agent exists at record {0} and record {1}.")]
        ErrorMessage_SpecifySameNewSalesAgent,
        /// <summary>
        /// A general empty-input text that names no code kind. It covers a grid with zero rows, as
        /// the "Please enter at least one ..." texts do per kind.
        /// </summary>
        [DefaultStringAttribute("Must have at least one record.")]
        ErrorMessage_MustHaveRecord,
        /// <summary>
        /// The Duplicate... texts report the same old value on two rows. For items the duplicate
        /// key is the item code together with its UOM, so the same item code with two different
        /// UOMs is not a duplicate under this wording.
        /// </summary>
        [DefaultStringAttribute("Duplicate Department No. for change exist. The Department No. exists in record {0} and record {1}.")]
        ErrorMessage_DuplicateDepartmentNo,
        [DefaultStringAttribute("Duplicate ItemCode and UOM for change exist. The ItemCode and UOM exist in record {0} and record {1}.")]
        ErrorMessage_DuplicateItemCode,
        [DefaultStringAttribute("Duplicate Project No. for change exist. The Project No. exists in record {0} and record {1}.")]
        ErrorMessage_DuplicateProjectNo,
        [DefaultStringAttribute("Duplicate Payment Method for change exist. The Payment Method exists in record {0} and record {1}.")]
        ErrorMessage_DuplicatePaymentMethod,
        [DefaultStringAttribute("Duplicate Tax Code for change exist. The Tax Code exist in record {0} and record {1}.")]
        ErrorMessage_DuplicateTaxType,
        [DefaultStringAttribute("Duplicate Withholding Tax Code for change exist. The Withholding Tax Code exist in record {0} and record {1}.")]
        ErrorMessage_DuplicateWithholdingTaxCode,
        [DefaultStringAttribute("Duplicate UserID for change exist. The UserID exist in record {0} and record {1}.")]
        ErrorMessage_DuplicateUserID,
        /// <summary>
        /// The CannotEnterSame... texts report the same new value on two rows, whereas the
        /// Duplicate... texts above report a repeated old value. Both take the two row numbers as
        /// {0} and {1}.
        /// </summary>
        [DefaultStringAttribute("Please do not enter same new Department No. The same new Department No. exists in record {0} and record {1}.")]
        ErrorMessage_CannotEnterSameDepartmentNo,
        [DefaultStringAttribute("Please do not enter same new UOM for ItemCode and UOM. The same new UOM exist in record {0} and record {1}.")]
        ErrorMessage_CannotEnterSameUOM,
        [DefaultStringAttribute("Please do not enter same new Project No. The same new Project No. exists in record {0} and record {1}.")]
        ErrorMessage_CannotEnterSameProjectNo,
        [DefaultStringAttribute("Please do not enter same new Payment Method. The same new Payment Method exists in record {0} and record {1}.")]
        ErrorMessage_CannotEnterSamePaymentMethod,
        [DefaultStringAttribute("Please do not enter same new Tax Code. The same new Tax Code exist in record {0} and record {1}.")]
        ErrorMessage_CannotEnterSameTaxType,
        [DefaultStringAttribute("Please do not enter same new Withholding Tax Code. The same new Withholding Tax Code exist in record {0} and record {1}.")]
        ErrorMessage_CannotEnterSameWithholdingTaxCode,
        [DefaultStringAttribute("Please do not enter same new UserID. The same new UserID exist in record {0} and record {1}.")]
        ErrorMessage_CannotEnterSameUserID,
        /// <summary>
        /// Two separate refusals for user IDs: one for the ADMIN account and one for the user
        /// currently signed in. Neither takes a placeholder, so the refused ID is not shown.
        /// </summary>
        [DefaultStringAttribute("ADMIN user is not allowed to change.")]
        ErrorMessage_ADMINNotAllowToChange,
        [DefaultStringAttribute("Current user is not allowed to change.")]
        ErrorMessage_CurrentUserNotAllowToChange,
        /// <summary>
        /// The fiscal-year rules that follow read together: start before end, start on day 1 and
        /// end on the last day of a month. For example, 1 January to 31 December passes all three,
        /// while a start on the 15th fails the day-1 rule.
        /// </summary>
        [DefaultStringAttribute("Please provide a Fiscal Year Name.")]
        ErrorMessage_ProvideFiscalYearName,
        [DefaultStringAttribute("Start Date must be earlier than End Date.")]
        ErrorMessage_StartDateEarlierThanEndDate,
        [DefaultStringAttribute("Start Date must be on day 1.")]
        ErrorMessage_StartDateMustOnDay1,
        [DefaultStringAttribute("End Date must be the last day of the month.")]
        ErrorMessage_EndDateMustLastDayOfMonth,
        /// <summary>
        /// Actual Data Start Date has two rules: it must fall on day 1 and it must lie within the
        /// active fiscal year. A date meeting one rule can still fail the other, which is why they
        /// are separate texts.
        /// </summary>
        [DefaultStringAttribute("Actual Data Start Date must be on day 1")]
        ErrorMessage_ActualStartDateMustOnDay1,
        [DefaultStringAttribute("Actual Data Start Date must be within the Active Fiscal Year (Current Fiscal Year)")]
        ErrorMessage_ActualStartDateMustWithinActiveFiscalYear,
        /// <summary>
        /// Two placeholders mark the start and end of a date range. Formatting with "A" and "B"
        /// gives "There are some YTD A/R or YTD A/P transactions in between A and B, cannot change
        /// Actual Data Start Date."
        /// </summary>
        [DefaultStringAttribute("There are some YTD A/R or YTD A/P transactions in between {0} and {1}, cannot change Actual Data Start Date.")]
        ErrorMessage_YTD_ARAPTransactions,
        /// <summary>
        /// Ends with a question, although it carries the ErrorMessage_ prefix. It offers a choice
        /// with a stated cost, the loss of the YTD Balance, while the texts on either side of it
        /// refuse the change outright.
        /// </summary>
        [DefaultStringAttribute("There are some YTD Balance in between {0} and {1}, if you change Actual Data Start Date, the YTD Balance will be deleted, do you still want to change Actual Data Start Date?")]
        ErrorMessage_YTDBalance,
        [DefaultStringAttribute("There are some G/L transactions in between {0} and {1}, cannot change Actual Data Start Date.")]
        ErrorMessage_GLTransactions,
        /// <summary>
        /// One placeholder for the server name, placed before "in DBSetting". An empty argument
        /// leaves two spaces between "name" and "in".
        /// </summary>
        [DefaultStringAttribute("Invalid server name {0} in DBSetting.")]
        ErrorMessage_InvalidServerName,
        /// <summary>
        /// The year end closing preconditions start here: a single user in the system, an end date
        /// on the last day of a month, inside a valid fiscal year, not before the actual data start
        /// date, and no closing already started by another user.
        /// </summary>
        [DefaultStringAttribute("Unable to start Year End Closing because there are more than 1 user using the system.")]
        ErrorMessage_MoreThan1UserMsg,
        [DefaultStringAttribute("Year End Closing Date must be the last day of a month.")]
        ErrorMessage_YearEndDateIsNotLastDay,
        [DefaultStringAttribute("Year End Closing Date does not fall into valid fiscal year.")]
        ErrorMessage_YearEndDateNotInFiscalYearRange,
        [DefaultStringAttribute("Year End Closing Date is before Actual Data Start Date.")]
        ErrorMessage_YearEndDateIsBeforeActualDataStartDate,
        [DefaultStringAttribute("Year End Closing is already started by other users.")]
        ErrorMessage_YearEndClosingStartedByOtherUsers,
        [DefaultStringAttribute("Cancelled by user.")]
        ErrorMessage_CancelledByUser,
        /// <summary>
        /// The balance failures here and at ErrorMessage_AccountNotBalance carry no amounts. Any
        /// figures the user needs have to be shown alongside them.
        /// </summary>
        [DefaultStringAttribute("Opening Balance not balance.")]
        ErrorMessage_OpeningBalanceNotBalance,
        [DefaultStringAttribute("Year To Date Balance not balance.")]
        ErrorMessage_YearToDateBalanceNotBalance,
        /// <summary>
        /// This long text pairs with ErrorMessage_StockOpeningBalanceNotSameWindowCaption below as
        /// the body and title of one window. The pairing is by name only, the same pattern the
        /// NonLeaf... and Unapplied... members use further down.
        /// </summary>
        [DefaultStringAttribute("The following table shows the opening balance of Balance Stock Account not same between Opening Balance Maintenance and Stock Value Maintenance. You should rectify all problems before continuing with Year End Closing.")]
        ErrorMessage_StockOpeningBalanceNotSame,
        [DefaultStringAttribute("Stock Opening Balance Not Same Error")]
        ErrorMessage_StockOpeningBalanceNotSameWindowCaption,
        [DefaultStringAttribute("Account not balance.")]
        ErrorMessage_AccountNotBalance,
        /// <summary>
        /// Read together with the next member, these express that exactly one retained earning
        /// account is needed: zero accounts gives this text and two or more give
        /// ErrorMessage_MoreThanOneRetainedEarningAccount.
        /// </summary>
        [DefaultStringAttribute("No Retained Earning Account.")]
        ErrorMessage_NoRetainedEarningAccount,
        [DefaultStringAttribute("More than 1 Retained Earning Account.")]
        ErrorMessage_MoreThanOneRetainedEarningAccount,
        [DefaultStringAttribute("Your windows system security does not allow you to modify to Account Book Management File, so you are not allow to run this function.")]
        ErrorMessage_SysSecurityDoesNotAllowModify,
        /// <summary>
        /// Takes five arguments: hours, minutes, seconds, milliseconds and then the error message.
        /// Formatting with 1, 2, 3, 4 and "X" gives "Error in Year End Closing after running 1
        /// hour(s) 2 minute(s) 3 second(s) 4 millisecond(s)." then a new line with "The following
        /// is the error message: X."
        /// </summary>
        [DefaultStringAttribute("Error in Year End Closing after running {0} hour(s) {1} minute(s) {2} second(s) {3} millisecond(s).\nThe following is the error message: {4}.")]
        ErrorMessage_ErrorOccurredInYearEndClosing,
        /// <summary>
        /// ConfirmMessage_ members begin here, at value 297. Most are yes/no questions, and the
        /// wording decides which answer means go ahead.
        /// </summary>
        [DefaultStringAttribute("Are you sure you don\'t want to add this account book {0} in Scheduled Backup?")]
        ConfirmMessage_DoNotAddAccountBookIncheduledBackup,
        [DefaultStringAttribute("Are you sure you don\'t want to remove this account book {0} from Scheduled Backup?")]
        ConfirmMessage_DoNotRemoveAccountBookFromScheduledBackup,
        /// <summary>
        /// This text and ConfirmMessage_BlankPassword below both cover an empty password in
        /// different words. Status_BlankPassword is the log form.
        /// </summary>
        [DefaultStringAttribute("There is no password specified, do you still want to continue?")]
        ConfirmMessage_NoPasswordSpecified,
        /// <summary>
        /// The placeholder sits inside parentheses after "already exist", and \n moves the question
        /// to a second line. Formatting with "b.zip" gives "The Backup Filename already exist
        /// (b.zip)." followed by the question on the next line.
        /// </summary>
        [DefaultStringAttribute("The Backup Filename already exist ({0}).\nAre you sure you want to replace it?")]
        ConfirmMessage_BackupFilenameExist,
        [DefaultStringAttribute("You have enter a BLANK password. Do you still want to continue?")]
        ConfirmMessage_BlankPassword,
        /// <summary>
        /// Asks whether to go on without database server info, so answering yes continues with that
        /// info unset. The setting it names is in Options.
        /// </summary>
        [DefaultStringAttribute("The Sql Server may located at another PC but you haven\'t set your Database Server Info in the Options yet. Are you sure you want continue without Database Server Info?")]
        ConfirmMessage_SqlServerLocatedAtOtherPC,
        [DefaultStringAttribute("Database Server Backup Directory does not exist in the Database server. Do you still want to continue?")]
        ConfirmMessage_DatabaseServerBackupDirectoryNotExist,
        [DefaultStringAttribute("Client Backup Network Path does not exist. Do you still want to continue?")]
        ConfirmMessage_ClientBackupNetworkPathNotExist,
        /// <summary>
        /// The folder path fills {0}, and the \n puts the offer to create the folder on its own
        /// line. Status_BackupFolderNotExist is the log line for the same state.
        /// </summary>
        [DefaultStringAttribute("The Backup To ({0}) folder does not exist. The backup process cannot continue if the folder does not exist.\nDo you want the system to create the folder for you?")]
        ConfirmMessage_BackupFolderNotExist,
        /// <summary>
        /// Here a "yes" answer means choosing a new directory rather than proceeding, the reverse
        /// of most ConfirmMessage_ texts. ConfirmMessage_NotEnoughSpaceAvailable just below is a
        /// plain statement with no question, despite its prefix.
        /// </summary>
        [DefaultStringAttribute("Not enough free space for Backup To directory. Do you want to enter a new Backup To directory?")]
        ConfirmMessage_NotEnoughSpaceForBackupToDirectory,
        [DefaultStringAttribute("Not enough free space for temporary directory. Do you want to enter a new temporary directory?")]
        ConfirmMessage_NotEnoughSpaceForTemporaryDirectory,
        [DefaultStringAttribute("Not enough free space available.")]
        ConfirmMessage_NotEnoughSpaceAvailable,
        [DefaultStringAttribute("Destination file already exists. Do you want to overwrite?")]
        ConfirmMessage_DestinationFileExist,
        [DefaultStringAttribute("Are you sure you want to delete?")]
        ConfirmMessage_Delete,
        [DefaultStringAttribute("Server sharing folder Network Path is not correct. Do you still want to continue.")]
        ConfirmMessage_InvalidServerSharingFolder,
        /// <summary>
        /// Warns about restoring a newer-format backup onto an older server and asks whether to
        /// continue. Status_RestoreToSQL2005 is the refusal form of the same case.
        /// </summary>
        [DefaultStringAttribute("This database backup file should be for SQL Server 2005 but the SQL Server you are going to restore is SQL Server 2000. Do you still want to continue?")]
        ConfirmMessage_SQL2005,
        [DefaultStringAttribute("The Database Folder may not exist in Database Server.\nDo you want the system to create the folder for you?")]
        ConfirmMessage_DatabaseFolderNotExist,
        /// <summary>
        /// The \' escapes put plain apostrophes around the words "old version" when displayed.
        /// </summary>
        [DefaultStringAttribute("Would you like to mark current database as \'old version\'?")]
        ConfirmMessage_MarkCurrentAsOldVersion,
        /// <summary>
        /// Warns that a merge cannot be undone, so this is the last prompt before an irreversible
        /// change of codes.
        /// </summary>
        [DefaultStringAttribute("Once merge operation is done, you cannot split back the code, do you really want to continue?")]
        ConfirmMessage_CannotSplitBackAfterMerge,
        [DefaultStringAttribute("Delete this record?")]
        ConfirmMessage_DeleteRecord,
        /// <summary>
        /// The "already exists, do you still want to change" texts cover department, UOM, project,
        /// payment method, tax code, withholding tax code and user ID. These kinds allow changing
        /// into an existing value after confirmation, unlike the kinds covered by the MustNotExist
        /// texts.
        /// </summary>
        [DefaultStringAttribute("This Department No. already exists. Do you still want to change to this department no.?")]
        ConfirmMessage_DepartmentNoExist,
        /// <summary>
        /// A blank UOM is allowed only after confirmation, and the text asks the user to make sure
        /// the blank UOM exists. The \n puts the question on a new line.
        /// </summary>
        [DefaultStringAttribute("You have enter a blank UOM. Please confirm this UOM is in the system.\nDo you still want to continue?")]
        ConfirmMessage_BlankUOM,
        [DefaultStringAttribute("This UOM already exists. Do you still want to change to this UOM?")]
        ConfirmMessage_UOMExist,
        [DefaultStringAttribute("This Project No. already exists. Do you still want to change to this project no.?")]
        ConfirmMessage_ProjectNoExist,
        [DefaultStringAttribute("This Payment Method already exists. Do you still want to change to this payment method?")]
        ConfirmMessage_PaymentMethodExist,
        [DefaultStringAttribute("This Tax Code already exists. Do you still want to change to this tax type?")]
        ConfirmMessage_TaxTypeExist,
        [DefaultStringAttribute("This Withholding Tax Code already exists. Do you still want to change to this withholding tax code?")]
        ConfirmMessage_WithholdingTaxCodeExist,
        [DefaultStringAttribute("This User ID already exists. Do you still want to change to this user ID?")]
        ConfirmMessage_UserIDExist,
        /// <summary>
        /// Takes a date range as {0} and {1} and warns that continuing may also change the A/R and
        /// A/P opening balance. The note is placed in parentheses on a second line.
        /// </summary>
        [DefaultStringAttribute("There are some A/R and A/P transactions in between {0} and {1}, do you still want to change?\n(Note: If you proceed with changes, your A/R and A/P Opening Balance may also change.)")]
        ConfirmMessage_ARAPTransactions,
        /// <summary>
        /// The fiscal year name fills {0} inside angle brackets. Formatting with "FY-A" gives "Do
        /// you really want to delete this fiscal year &lt;FY-A&gt;?".
        /// </summary>
        [DefaultStringAttribute("Do you really want to delete this fiscal year <{0}>?")]
        ConfirmMessage_DeleteFiscalYear,
        /// <summary>
        /// This and the next member form two steps of one reset: a short question, then a longer
        /// confirmation that names the button which brings the balances back from past
        /// transactions.
        /// </summary>
        [DefaultStringAttribute("Do you really want to reset Debtor/Creditor opening balance to zero?")]
        ConfirmMessage_ResetDebtorOrCreditor,
        [DefaultStringAttribute("Are you sure you really want to reset Debtor/Creditor opening balance to zero?\n(Note: Once reset, if you want to bring it back from past A/R and A/P transactions, then you can click \'Update Debtor/Creditor Opening Balance from Past A/R and A/P Transactions\' button)")]
        ConfirmMessage_ResetDebtorOrCreditor_Description,
        [DefaultStringAttribute("Do you really want to update Debtor/Creditor opening balance from past A/R and A/P transactions?")]
        ConfirmMessage_UpdateDebtorOrCreditor,
        [DefaultStringAttribute("Do you really want to update Last Month Year-To-Date Balance from A/R and A/P transactions?")]
        ConfirmMessage_UpdateLastMonthYTDBalance,
        /// <summary>
        /// Each cache-clearing confirmation states what the user loses: slower first entry for
        /// cache files, reset report criteria for criteria files.
        /// ShowMessage_DeleteTempCacheFilesSuccessfully and
        /// ShowMessage_DeleteCriteriaFilesSuccessfully report the results.
        /// </summary>
        [DefaultStringAttribute("Do you really want to delete temporary cache files?\n(Note: By deleting temporary cache files, when you start entry function first time, you may feel a bit slow.)")]
        ConfirmMessage_DeleteTempCacheFiles,
        [DefaultStringAttribute("Do you really want to delete temporary criteria files?\n(Note: By deleting temporary criteria files, your default report criteria will be reset.)")]
        ConfirmMessage_DeleteTempCriteriaFiles,
        [DefaultStringAttribute("Do you really want to clear Form Cache?")]
        ConfirmMessage_ClearFormCache,
        [DefaultStringAttribute("It looks like you have not checked the Registration Info 2, do you want to go to Registration Info 2 now?")]
        ConfirmMessage_RegistrationInfo2,
        /// <summary>
        /// This and ConfirmMessage_DeleteKIVDoc take the document as {0}.
        /// ConfirmMessage_OpenKIVFolder takes no argument and covers all K.I.V. documents at once.
        /// </summary>
        [DefaultStringAttribute("Do you really want to open K.I.V. document {0}?")]
        ConfirmMessage_OpenKIVDoc,
        [DefaultStringAttribute("Do you really want to delete K.I.V. document {0}?")]
        ConfirmMessage_DeleteKIVDoc,
        [DefaultStringAttribute("There are some K.I.V. documents, do you want to open the K.I.V. folder?")]
        ConfirmMessage_OpenKIVFolder,
        /// <summary>
        /// The note in parentheses tells the user that changes made during the closing are rolled
        /// back on cancel. The \n\n places a blank line between the question and the note.
        /// </summary>
        [DefaultStringAttribute("Do you really want to cancel Year End Closing?\n\n(It is safe to cancel Year End Closing as all the modification during Year End Closing will be rollback to its original state.)")]
        ConfirmMessage_CancelYearEndClosing,
        [DefaultStringAttribute("The total time needs by this Year End Closing depends on how big is your transactions, it may vary from few minutes to several hours. Do you want to start Year End Closing now?")]
        ConfirmMessage_StartYearEndClosing,
        /// <summary>
        /// The note requires GST processors to be committed before the closing runs. The question
        /// itself is the prompt to go ahead.
        /// </summary>
        [DefaultStringAttribute("Do you really want to run Year End Closing?\n\n(Before year end closing, you must committed your gst processor(s).)")]
        ConfirmMessage_RunYearEndClosingWithoutProcessGSTProcessor,
        /// <summary>
        /// The note sets out the trade-off of recalculating: next year item opening cost reflects
        /// actual transactions, but the next year stock balance report may differ from one already
        /// printed.
        /// </summary>
        [DefaultStringAttribute("Do you want to run Recalculate Stock Costing?\n\n(Note: By running Recalculate Stock Costing, your next year Item Opening Cost will reflect your actual transactions, but it may make your next year Stock Balance report different from what you have printed out.)")]
        ConfirmMessage_RunRecalculateStockCosting,
        [DefaultStringAttribute("Do you want to backup?\n\n(Note: We strongly suggest you to backup your current account book before running Year End Closing.)")]
        ConfirmMessage_Backup,
        [DefaultStringAttribute("Do you want to use default settings?")]
        ConfirmMessage_UseDefaultSettings,
        /// <summary>
        /// ShowMessage_ members begin here, at value 344. They report results and hints and ask
        /// nothing. The vertical bar in "Invoicing | Document Control 2" is a literal character
        /// naming a page path.
        /// </summary>
        [DefaultStringAttribute("New options are in Invoicing | Document Control 2 page.")]
        ShowMessage_OptionsDialogHint,
        [DefaultStringAttribute("Please don\'t use same backup to directory with temporary folder on options.")]
        ShowMessage_DontUseSameBackupDirectory,
        [DefaultStringAttribute("The Server Backup Directory you specify is correct.")]
        ShowMessage_ServerBackupDirectoryCorrect,
        [DefaultStringAttribute("The client path you input is correct.")]
        ShowMessage_ClientPathCorrect,
        [DefaultStringAttribute("The WinRAR Directory you specify is correct.")]
        ShowMessage_WinRARDirectoryCorrect,
        [DefaultStringAttribute("The New Directory you input is correct.")]
        ShowMessage_NewDirectoryCorrect,
        /// <summary>
        /// Worded more cautiously than its siblings, "should be correct". It reports a passed check
        /// without certainty, unlike ShowMessage_ServerBackupDirectoryCorrect.
        /// </summary>
        [DefaultStringAttribute("The Server sharing folder Network Path access by Client you input should be correct.")]
        ShowMessage_ServerSharingFolderCorrect,
        [DefaultStringAttribute("The Database Folder you specified is correct.")]
        ShowMessage_DatabaseFolderCorrect,
        [DefaultStringAttribute("The Server Backup Folder you specified is correct.")]
        ShowMessage_ServerBackupFolderCorrect,
        [DefaultStringAttribute("Test connection success.")]
        ShowMessage_TestConnectionSuccess,
        /// <summary>
        /// The database name fills {0}. Status_DatabaseNameExist is the log form without a
        /// placeholder.
        /// </summary>
        [DefaultStringAttribute("Database Name {0} already exists, please use other database name.")]
        ShowMessage_DatabaseNameExist,
        /// <summary>
        /// Tells the user that a code change at an outlet finishes on the next synchronize. It
        /// matches the Message_...MergeSwap... texts near the end, which ask not to merge or swap
        /// the same code again until every outlet has synced.
        /// </summary>
        [DefaultStringAttribute("Code change at this outlet will complete on next synchronize. It may take several minutes to complete. Please be patient.")]
        ShowMessage_WaitSyncToCompleteAllChangeCode,
        /// <summary>
        /// The "completed successfully" texts are one per code kind and take no arguments. The
        /// per-row Status_Change...Successfully lines carry the old and new values.
        /// </summary>
        [DefaultStringAttribute("Change Account Number completed successfully.")]
        ShowMessage_ChangeAccNoCompleted,
        [DefaultStringAttribute("Change Branch Code completed successfully.")]
        ShowMessage_ChangeBranchCodeCompleted,
        [DefaultStringAttribute("Change Currency Code completed successfully.")]
        ShowMessage_ChangeCurrencyCodeCompleted,
        [DefaultStringAttribute("Change Department No. completed successfully.")]
        ShowMessage_ChangeDepartmentNoCompleted,
        [DefaultStringAttribute("Change Department Size completed successfully.")]
        ShowMessage_ChangeDepartmentSizeCompleted,
        [DefaultStringAttribute("Change Item Batch completed successfully.")]
        ShowMessage_ChangeItemBatchCompleted,
        [DefaultStringAttribute("Change Item Code completed successfully.")]
        ShowMessage_ChangeItemCodeCompleted,
        [DefaultStringAttribute("Change Item UOM completed successfully.")]
        ShowMessage_ChangeItemUOMCompleted,
        [DefaultStringAttribute("Change Member No completed successfully.")]
        ShowMessage_ChangeMemberNoCompleted,
        [DefaultStringAttribute("Change Location Code completed successfully.")]
        ShowMessage_ChangeLocationCodeCompleted,
        [DefaultStringAttribute("Change Project No. completed successfully.")]
        ShowMessage_ChangeProjectNoCompleted,
        [DefaultStringAttribute("Change Payment Method completed successfully.")]
        ShowMessage_ChangePaymentMethodCompleted,
        [DefaultStringAttribute("Change Purchase Agent completed successfully.")]
        ShowMessage_ChangePurchaseAgentCompleted,
        [DefaultStringAttribute("Change Sales Agent completed successfully.")]
        ShowMessage_ChangeSalesAgentCompleted,
        [DefaultStringAttribute("Change Tax Code completed successfully.")]
        ShowMessage_ChangeTaxTypeCompleted,
        [DefaultStringAttribute("Change Withholding Tax Code completed successfully.")]
        ShowMessage_ChangeWithholdingTaxCodeCompleted,
        [DefaultStringAttribute("Change UserID completed successfully.")]
        ShowMessage_ChangeUserIDCompleted,
        /// <summary>
        /// The data type name fills {0} inside parentheses, matching
        /// ErrorMessage_FailedToChangeUDDTSize for the failure case.
        /// </summary>
        [DefaultStringAttribute("Change User-Defined Data Type ({0}) Size completed successfully.")]
        ShowMessage_ChangeUDDTSizeCompleted,
        [DefaultStringAttribute("Actual Data Start Date is changed successfully.")]
        ShowMessage_ActualStartDateChangedSuccessfully,
        [DefaultStringAttribute("Temporary cache files were successfully deleted.")]
        ShowMessage_DeleteTempCacheFilesSuccessfully,
        [DefaultStringAttribute("Temporary criteria files were successfully deleted.")]
        ShowMessage_DeleteCriteriaFilesSuccessfully,
        [DefaultStringAttribute("Form Cache is successfully cleared.")]
        ShowMessage_ClearFormCacheSuccessfully,
        [DefaultStringAttribute("Please select a fiscal year to do Year End Closing.")]
        ShowMessage_SelectFiscalYear,
        /// <summary>
        /// Takes five arguments: days, hours, minutes, seconds and milliseconds. Formatting with 0,
        /// 1, 2, 3 and 4 gives "... in 0 day(s) 1 hour(s) 2 minute(s) 3 seconds 4 milliseconds."
        /// Then \n\n opens a blank line before the note listing areas to check.
        /// </summary>
        [DefaultStringAttribute("Year End Closing is completed successfully in {0} day(s) {1} hour(s) {2} minute(s) {3} seconds {4} milliseconds.\n\n(Note: You should check the following area: Opening Balance, Debtor Aging, Creditor Aging, Stock Balance, Outstanding S/O Listing, Outstanding P/O Listing to make sure all are correct.)\nIf you have Bonus Point module, please check Opening Points as well.")]
        ShowMessage_YearEndClosingSuccessful,
        /// <summary>
        /// Begins with a space and is wrapped in parentheses, so it is appended after other text.
        /// Formatting with 12 gives " (Current Record: 12)".
        /// </summary>
        [DefaultStringAttribute(" (Current Record: {0})")]
        ShowMessage_CurrentRecord,
        /// <summary>
        /// The setup program name fills {0} in the middle of the note.
        /// </summary>
        [DefaultStringAttribute("(Note: Choose this option if you have installed the SQL Express in this PC using the {0} Setup program.)")]
        ShowMessage_SQLExpress,
        [DefaultStringAttribute("Copy successful.")]
        ShowMessage_CopySuccessful,
        /// <summary>
        /// A caption and a prompt for the same ADMIN password request: this short form suits a
        /// window title, and ShowMessage_EnterADMINPassword below is the body.
        /// </summary>
        [DefaultStringAttribute("ADMIN password required")]
        ShowMessage_ADMINPasswordRequired,
        [DefaultStringAttribute("Please enter the ADMIN password in order to perform this operation.")]
        ShowMessage_EnterADMINPassword,
        /// <summary>
        /// Code_ members begin here, at value 385. They are short labels such as Finish, Next,
        /// Cancel and Close, and several end with a space or "!".
        /// </summary>
        [DefaultStringAttribute("Warning !")]
        Code_Warning,
        [DefaultStringAttribute("File already exist !")]
        Code_FileExist,
        [DefaultStringAttribute("New temporary directory.")]
        Code_NewTemporaryDirectory,
        [DefaultStringAttribute("Finish")]
        Code_Finish,
        [DefaultStringAttribute("Next")]
        Code_Next,
        [DefaultStringAttribute("Cancel")]
        Code_Cancel,
        [DefaultStringAttribute("Close")]
        Code_Close,
        /// <summary>
        /// Padded with a space on both sides so it can sit between two values, for example "A" + "
        /// to " + "B" gives "A to B".
        /// </summary>
        [DefaultStringAttribute(" to ")]
        Code_To,
        [DefaultStringAttribute("Create New Previous Fiscal Year")]
        Code_CreateNewPreviousFiscalYear,
        [DefaultStringAttribute("Create New Next Fiscal Year")]
        Code_CreateNewNextFiscalYear,
        /// <summary>
        /// The fiscal year name fills {0} in angle brackets, the same form as
        /// ConfirmMessage_DeleteFiscalYear.
        /// </summary>
        [DefaultStringAttribute("Edit Fiscal Year <{0}>")]
        Code_EditFiscalYear,
        [DefaultStringAttribute("Preview Report")]
        Code_PreviewReport,
        [DefaultStringAttribute("Save to file")]
        Code_SaveToFile,
        [DefaultStringAttribute("Cancel Year End Closing")]
        Code_CancelYearEndClosing,
        /// <summary>
        /// The only Header_ member. The period fills {0}, for example "P1" gives "Manage Exceptions
        /// for period P1".
        /// </summary>
        [DefaultStringAttribute("Manage Exceptions for period {0}")]
        Header_ManageExceptions,
        /// <summary>
        /// Status_ members begin here, at value 400. They read as running progress and result
        /// lines: progress steps end with dots and failures start with "Error! ".
        /// </summary>
        [DefaultStringAttribute("Start.....")]
        Status_Start,
        [DefaultStringAttribute("Check and verify Database Server location.....")]
        Status_CheckDatabaseServerLocation,
        /// <summary>
        /// The location fills {0} after "at". Formatting with "C:\B" gives "Error! Backup Filename
        /// at C:\B already exist. Please use other name."
        /// </summary>
        [DefaultStringAttribute("Error! Backup Filename at {0} already exist. Please use other name.")]
        Status_BackupFilenameExist,
        [DefaultStringAttribute("Error. You haven\'t set Database Server Info.")]
        Status_NotYetSetDatabaseServerInfo,
        [DefaultStringAttribute("Error! Database Server Backup Directory is not exist in the Database Server. Please check Database Server Info.")]
        Status_DatabaseServerBackupDirectoryNotExist,
        [DefaultStringAttribute("Error! Client Backup Network Path is not exist. Please check Database Server Info in Options.")]
        Status_ClientBackupNetworkPathNotExist,
        [DefaultStringAttribute("Error! Backup To folder is not exist.")]
        Status_BackupFolderNotExist,
        /// <summary>
        /// The backup progress lines run in this order: back up, copy from server, create manifest,
        /// compress, encrypt, move to the backup folder, complete and delete temporary file. Each
        /// step has an "Error! " partner in the same area, though the order of use is set wherever
        /// they are written.
        /// </summary>
        [DefaultStringAttribute("Backup database in progress......")]
        Status_BackupDatabaseInProgress,
        [DefaultStringAttribute("Error! Backup proccess didn\'t complete.")]
        Status_BackupProcessNotComplete,
        [DefaultStringAttribute("Copying file from Database Server......")]
        Status_CopyingFileFromServer,
        [DefaultStringAttribute("Error! Can\'t copy the database file from Database Server to current location.")]
        Status_CannotCopyFileFromServer,
        [DefaultStringAttribute("Error! Can\'t create manifest file.")]
        Status_CannotCreate,
        [DefaultStringAttribute("Compress database file in progress......")]
        Status_CompressInProgress,
        [DefaultStringAttribute("Error! Encounter error when compress file.")]
        Status_CompressError,
        /// <summary>
        /// The log form of the size-limit advice in ErrorMessage_DatabaseFileLargerThan2GB, without
        /// the stated limit.
        /// </summary>
        [DefaultStringAttribute("Error! Please use WinRAR as compression method.")]
        Status_UseWinRARAsCompressionMethod,
        [DefaultStringAttribute("Encrypting database file......")]
        Status_EncryptingDatabaseFile,
        [DefaultStringAttribute("Error! Encounter error when encrypting database file.")]
        Status_EncryptingError,
        [DefaultStringAttribute("Moving file to Backup To folder....")]
        Status_MovingFile,
        /// <summary>
        /// The destination fills {0}. This and Status_CannotCopyBackupFile differ only in move
        /// versus copy, so each must be edited separately.
        /// </summary>
        [DefaultStringAttribute("Error! Can\'t move the backup file to {0}.")]
        Status_CannotMoveBackupFile,
        [DefaultStringAttribute("Error! Can\'t copy the backup file to {0}.")]
        Status_CannotCopyBackupFile,
        [DefaultStringAttribute("Backup completed successfully!")]
        Status_BackupCompleted,
        [DefaultStringAttribute("Deleting temporary file......")]
        Status_DeleteTemporaryFile,
        /// <summary>
        /// Repeats the 16-character limit from ErrorMessage_PasswordMustLessOrEqual16Char in log
        /// form. Both texts need the same number.
        /// </summary>
        [DefaultStringAttribute("Error! Password must less or equal to 16 charactes only.")]
        Status_PasswordMustLessOrEqual16Char,
        [DefaultStringAttribute("Error! Password not match.")]
        Status_PasswordNotMatch,
        [DefaultStringAttribute("Error! You enter a BLANK password.")]
        Status_BlankPassword,
        [DefaultStringAttribute("Please wait! Validating your database information.")]
        Status_ValidatingDatabaseInfo,
        [DefaultStringAttribute("Error! Please specify Server Name.")]
        Status_SpecifyServerName,
        [DefaultStringAttribute("Error! Please specify Backup And Restore Service Port.")]
        Status_SpecifyBackupAndRestoreServicePort,
        [DefaultStringAttribute("Error! Fail to connect Backup And Restore Service.")]
        Status_FailToConnectBackupAndRestoreService,
        [DefaultStringAttribute("Error! Please specify Server Backup Directory.")]
        Status_SpecifyServerBackupDirectory,
        [DefaultStringAttribute("Error! Please specify Server sharing folder Network Path access by Client:")]
        Status_SpecifyServerSharingFolder,
        [DefaultStringAttribute("Error! Please specify SA Password.")]
        Status_SpecifySAPassword,
        [DefaultStringAttribute("Test connection failed. ")]
        Status_TestConnectionFailed,
        [DefaultStringAttribute("Error! Server sharing folder Network Path is not correct.")]
        Status_InvalidServerSharingFolder,
        /// <summary>
        /// The backup kind fills {0} after "an", so the article fits only names that start with a
        /// vowel sound. Status_SpecifyBackupFileToRestore uses "a {0}" instead.
        /// </summary>
        [DefaultStringAttribute("Error! Please specify an {0} backup file.")]
        Status_SpecifyBackupFile,
        [DefaultStringAttribute("Error! Please specify a correct {0} backup file to restore.")]
        Status_SpecifyBackupFileToRestore,
        [DefaultStringAttribute("Error! Please restore this database backup file to SQL Server 2005.")]
        Status_RestoreToSQL2005,
        [DefaultStringAttribute("Error! Please specify a database name.")]
        Status_SpecifyDatabaseName,
        /// <summary>
        /// Log forms of the two prefix rules in ErrorMessage_CannotUseAEDAsDatabaseName and
        /// ErrorMessage_DatabaseNameStartWithAED, each with "Error! " in front and the same \'
        /// escapes.
        /// </summary>
        [DefaultStringAttribute("Error! Please don\'t use \'AED_\' as your database name.")]
        Status_CannotUseAEDAsDatabaseName,
        [DefaultStringAttribute("Error! All database name should start with \'AED_\'.")]
        Status_StartWithAED,
        [DefaultStringAttribute("Error! Please specify a Database Folder.")]
        Status_SpecifyDatabaseFolder,
        /// <summary>
        /// "Error! " with a trailing space, meant as a prefix: appending "disk full" gives "Error!
        /// disk full".
        /// </summary>
        [DefaultStringAttribute("Error! ")]
        Status_Error,
        [DefaultStringAttribute("Error! Database name already exists, please use other name.")]
        Status_DatabaseNameExist,
        /// <summary>
        /// The restore progress lines cover unpacking (unrar or unzip), decrypting, copying to the
        /// server, restoring and success, each with an error partner nearby.
        /// </summary>
        [DefaultStringAttribute("UnRar file in progress......")]
        Status_UnRarFileInProgress,
        [DefaultStringAttribute("Decrypt file......")]
        Status_DecryptFile,
        [DefaultStringAttribute("Error while decrypting file!")]
        Status_ErrorDecryptFile,
        [DefaultStringAttribute("UnZip file in progress......")]
        Status_UnZipFileInProgress,
        [DefaultStringAttribute("Error while uncompress backup file.")]
        Status_ErrorUncompressBackupFile,
        [DefaultStringAttribute("Copying file to Database Server......")]
        Status_CopyingFileToServer,
        [DefaultStringAttribute("Error while copying file to Database Server.")]
        Status_ErrorCopyFileToServer,
        [DefaultStringAttribute("Error! Please restore it to same version or upgrade Sql Server to new version.")]
        Status_RestoreSameOrNewVersion,
        [DefaultStringAttribute("Error! Please restore it to at least Sql Server 2000 SP4.")]
        Status_RestoreSQL2000SP4,
        [DefaultStringAttribute("Error! Failed process manifest file.")]
        Status_FailedProcessManifestFile,
        [DefaultStringAttribute("Start restore database......")]
        Status_StartRestoreDatabase,
        [DefaultStringAttribute("Error to restore database at server. Please make sure all the info you enter is correct.")]
        Status_ErrorRestoreDatabase,
        [DefaultStringAttribute("Restore successed!")]
        Status_RestoreSuccessed,
        [DefaultStringAttribute("Transfer Restore File......")]
        Status_TransferRestoreFile,
        [DefaultStringAttribute("Restore database in progress......")]
        Status_RestoreDatabaseInProgress,
        [DefaultStringAttribute("User input validation correct.")]
        Status_InputCorrect,
        /// <summary>
        /// The "already used by other" lines take the rejected code as {0}. Formatting with "X1"
        /// gives "Account Number X1 already used by other, please use another name."
        /// </summary>
        [DefaultStringAttribute("Account Number {0} already used by other, please use another name.")]
        Status_AccNoAlreayUsedByOthers,
        [DefaultStringAttribute("Branch Code {0} already used by other, please use another name.")]
        Status_BranchCodeAlreayUsedByOthers,
        [DefaultStringAttribute("Currency Code {0} already used by other, please use another name.")]
        Status_CurrencyCodeAlreayUsedByOthers,
        [DefaultStringAttribute("Department No. {0} already used by other, please use another name.")]
        Status_DepartmentNoAlreayUsedByOthers,
        [DefaultStringAttribute("Item Batch {0} already used by other, please use another name.")]
        Status_ItemBatchAlreayUsedByOthers,
        [DefaultStringAttribute("Item Code {0} already used by other, please use another name.")]
        Status_ItemCodeAlreayUsedByOthers,
        /// <summary>
        /// Member No and Location Code end with "please use another Member No." and "another
        /// Location Code." where the rest of this group ends "another name.".
        /// </summary>
        [DefaultStringAttribute("Member No {0} already used by other, please use another Member No.")]
        Status_MemberNoAlreayUsedByOthers,
        [DefaultStringAttribute("Location Code {0} already used by other, please use another Location Code.")]
        Status_LocationCodeAlreayUsedByOthers,
        [DefaultStringAttribute("UOM {0} already used by other, please use another name.")]
        Status_UOMAlreayUsedByOthers,
        [DefaultStringAttribute("Project No. {0} already used by other, please use another name.")]
        Status_ProjectNoAlreayUsedByOthers,
        [DefaultStringAttribute("Payment Method {0} already used by other, please use another name.")]
        Status_PaymentMethodAlreayUsedByOthers,
        [DefaultStringAttribute("Purchase Agent {0} already used by other, please use another name.")]
        Status_PurchaseAgentAlreayUsedByOthers,
        [DefaultStringAttribute("Sales Agent {0} already used by other, please use another name.")]
        Status_SalesAgentAlreayUsedByOthers,
        [DefaultStringAttribute("Tax Code {0} already used by other, please use another name.")]
        Status_TaxTypeAlreayUsedByOthers,
        [DefaultStringAttribute("Withholding Tax Code {0} already used by other, please use another name.")]
        Status_WithholdingTaxCodeAlreayUsedByOthers,
        [DefaultStringAttribute("UserID {0} already used by other, please use another name.")]
        Status_UserIDAlreayUsedByOthers,
        /// <summary>
        /// The change-success lines take the old code as {0} and the new code as {1}. Formatting
        /// with "A" and "B" gives "Change Account Number from A to B successfully."
        /// </summary>
        [DefaultStringAttribute("Change Account Number from {0} to {1} successfully.")]
        Status_ChangeAccNoSuccessfully,
        /// <summary>
        /// Takes three arguments: the account number, then the old and new branch codes. Formatting
        /// with "AC", "B1" and "B2" gives "Change Account Number AC from Branch Code B1 to B2
        /// successfully."
        /// </summary>
        [DefaultStringAttribute("Change Account Number {0} from Branch Code {1} to {2} successfully.")]
        Status_ChangeAccNoFromBranchCodeSuccessfully,
        [DefaultStringAttribute("Change Currency Code from {0} to {1} successfully.")]
        Status_ChangeCurrencyCodeSuccessfully,
        [DefaultStringAttribute("Change Department No. from {0} to {1} successfully.")]
        Status_ChangeDepartmentNoSuccessfully,
        [DefaultStringAttribute("Change Department No. from {0} to {1} successfully.")]
        Status_ChangeDepartmentSizeSuccessfully,
        /// <summary>
        /// Two item-code success texts exist. This one takes the item code plus old and new batch,
        /// and Status_ChangeItemCodeSuccessfully2 takes only the old and new item code, so the "2"
        /// suffix keeps the names unique.
        /// </summary>
        [DefaultStringAttribute("Change Item Code {0} from Item Batch {1} to {2} successfully.")]
        Status_ChangeItemCodeSuccessfully,
        [DefaultStringAttribute("Change Item Code from {0} to {1} successfully.")]
        Status_ChangeItemCodeSuccessfully2,
        [DefaultStringAttribute("Change Item Code {0} from UOM {1} to {2} successfully.")]
        Status_ChangeItemCodeFromUOMSuccessfully,
        [DefaultStringAttribute("Change Member No from {0} to {1} successfully.")]
        Status_ChangeMemberNoSuccessfully2,
        [DefaultStringAttribute("Change Location Code from {0} to {1} successfully.")]
        Status_ChangeLocationCodeSuccessfully,
        [DefaultStringAttribute("Change Project No. from {0} to {1} successfully.")]
        Status_ChangeProjectNoSuccessfully,
        [DefaultStringAttribute("Change Payment Method from {0} to {1} successfully.")]
        Status_ChangePaymentMethodSuccessfully,
        [DefaultStringAttribute("Change Purchase Agent from {0} to {1} successfully.")]
        Status_ChangePurchaseAgentSuccessfully,
        [DefaultStringAttribute("Change Sales Agent from {0} to {1} successfully.")]
        Status_ChangeSalesAgentSuccessfully,
        [DefaultStringAttribute("Change Tax Code from {0} to {1} successfully.")]
        Status_ChangeTaxTypeSuccessfully,
        [DefaultStringAttribute("Change Withholding Tax Code from {0} to {1} successfully.")]
        Status_ChangeWithholdingTaxCodeSuccessfully,
        [DefaultStringAttribute("Change UserID from {0} to {1} successfully.")]
        Status_ChangeUserIDSuccessfully,
        /// <summary>
        /// Three arguments: data type name, old size and new size. Formatting with "T", 10 and 20
        /// gives "Change User-Defined Data Type (T) Size from 10 to 20 successfully."
        /// </summary>
        [DefaultStringAttribute("Change User-Defined Data Type ({0}) Size from {1} to {2} successfully.")]
        Status_ChangeUDDTSizeSuccessfully,
        /// <summary>
        /// The failure lines mirror the success lines argument for argument, so a failure text and
        /// its success text can be formatted with the same values.
        /// </summary>
        [DefaultStringAttribute("Failed to change Account Number from {0} to {1}.")]
        Status_FailedToChangeAccNo,
        [DefaultStringAttribute("Failed to change Account Number {0}  from Branch Code {1} to {2}.")]
        Status_FailedToChangeAccNoFromBranchCode,
        [DefaultStringAttribute("Failed to change Currency Code from {0} to {1}.")]
        Status_FailedToChangeCurrencyCode,
        [DefaultStringAttribute("Failed to change Department No. from {0} to {1}.")]
        Status_FailedToChangeDepartmentNo,
        /// <summary>
        /// A third placeholder after \r\n\r\n holds the failure detail on its own paragraph.
        /// Formatting with 4, 6 and "reason" gives the sentence, a blank line, then "reason".
        /// </summary>
        [DefaultStringAttribute("Failed to change Department Size from {0} to {1}.\r\n\r\n{2}")]
        Status_FailedToChangeDepartmentSize,
        /// <summary>
        /// The requested size fills {0}. It covers shrinking a size below the length of existing
        /// data, which is refused rather than truncated.
        /// </summary>
        [DefaultStringAttribute("Unable to shrink the size of department to {0} because your data have longer than this size.")]
        Status_UnableShrinkDepartmentSize,
        [DefaultStringAttribute("Failed to change Item Code {0} from Item Batch {1} to {2}.")]
        Status_FailedToChangeItemCode,
        [DefaultStringAttribute("Failed to change Item Code from {0} to {1}.")]
        Status_FailedToChangeItemCode2,
        [DefaultStringAttribute("Failed to change ItemCode {0}  from UOM {1} to {2}.")]
        Status_FailedToChangeItemCodeFromUOM,
        [DefaultStringAttribute("Failed to change Member No from {0} to {1}.")]
        Status_FailedToChangeMemberNo2,
        [DefaultStringAttribute("Failed to change Location Code from {0} to {1}.")]
        Status_FailedToChangeLocationCode,
        [DefaultStringAttribute("Failed to change Project No. from {0} to {1}.")]
        Status_FailedToChangeProjectNo,
        [DefaultStringAttribute("Failed to change Payment Method from {0} to {1}.")]
        Status_FailedToChangePaymentMethod,
        [DefaultStringAttribute("Failed to change Purchase Agent from {0} to {1}.")]
        Status_FailedToChangePurchaseAgent,
        [DefaultStringAttribute("Failed to change Sales Agent from {0} to {1}.")]
        Status_FailedToChangeSalesAgent,
        [DefaultStringAttribute("Failed to change Tax Code from {0} to {1}.")]
        Status_FailedToChangeTaxType,
        [DefaultStringAttribute("Failed to change Withholding Tax Code from {0} to {1}.")]
        Status_FailedToChangeWithholdingTaxCode,
        [DefaultStringAttribute("Failed to change UserID from {0} to {1}.")]
        Status_FailedToChangeUserID,
        /// <summary>
        /// Four arguments: data type name, old size, new size, and after a blank line the failure
        /// detail.
        /// </summary>
        [DefaultStringAttribute("Failed to change User-Defined Data Type ({0}) Size from {1} to {2}.\r\n\r\n{3}")]
        Status_FailedToChangeUDDTSize,
        /// <summary>
        /// Data type name as {0} and the requested size as {1}. It is the shrink refusal for
        /// user-defined types, matching Status_UnableShrinkDepartmentSize for departments.
        /// </summary>
        [DefaultStringAttribute("Unable to shrink the size of User-Defined Data Type ({0}) to {1} because your data have longer than this size.")]
        Status_UnableShrinkUDDTSize,
        [DefaultStringAttribute("Cancelling in progress...")]
        Status_CancellingInProgress,
        /// <summary>
        /// The item code being recalculated fills {0}. Formatting with "I1" gives "Recalculate Item
        /// Code: I1".
        /// </summary>
        [DefaultStringAttribute("Recalculate Item Code: {0}")]
        Status_RecalculateItemCode,
        /// <summary>
        /// The NonLeaf... members have no prefix. Each long text says the listed postings or
        /// opening balances must be fixed before year end closing, and the ...WindowCaption members
        /// give the window titles.
        /// </summary>
        [DefaultStringAttribute("The following table shows the documents with posting to non-leaf account. You should rectify all problems before continue with Year End Closing.")]
        NonLeafAccounts,
        [DefaultStringAttribute("Non-Leaf Accounts Error")]
        NonLeafAccountsWindowCaption,
        /// <summary>
        /// The opening-balance variant of the non-leaf check for accounts;
        /// NonLeafProjectsInOpeningBalance and NonLeafDepartmentsInOpeningBalance cover the other
        /// two dimensions.
        /// </summary>
        [DefaultStringAttribute("The following table shows there are opening balance in non-leaf account. You should rectify all problems before continue with Year End Closing.")]
        NonLeafAccountsInOpeningBalance,
        [DefaultStringAttribute("The following table shows the documents with posting to non-leaf project. You should rectify all problems before continue with Year End Closing.")]
        NonLeafProjects,
        [DefaultStringAttribute("Non-Leaf Projects Error")]
        NonLeafProjectsWindowCaption,
        [DefaultStringAttribute("The following table shows the documents with posting to non-leaf department. You should rectify all problems before continue with Year End Closing.")]
        NonLeafDepartments,
        [DefaultStringAttribute("The following table shows there are opening balance in non-leaf project. You should rectify all problems before continue with Year End Closing.")]
        NonLeafProjectsInOpeningBalance,
        [DefaultStringAttribute("The following table shows there are opening balance in non-leaf department. You should rectify all problems before continue with Year End Closing.")]
        NonLeafDepartmentsInOpeningBalance,
        /// <summary>
        /// SubAction_ members are per-document steps under a wider Action_ step. The stock resets
        /// here sit under the stock-documents step by wording, and the enum itself does not link
        /// them.
        /// </summary>
        [DefaultStringAttribute("Reset Stock Adjustment")]
        SubAction_ResetStockAdjustment,
        [DefaultStringAttribute("Reset Stock Issue")]
        SubAction_ResetStockIssue,
        [DefaultStringAttribute("Reset Stock Receive")]
        SubAction_ResetStockReceive,
        [DefaultStringAttribute("Reset Stock Write Off")]
        SubAction_ResetStockWriteOff,
        [DefaultStringAttribute("Reset Stock Transfer")]
        SubAction_ResetStockTransfer,
        [DefaultStringAttribute("Reset Stock UOM Conversion")]
        SubAction_ResetStockUOMConversion,
        [DefaultStringAttribute("Reset Stock Update Cost")]
        SubAction_ResetStockUpdateCost,
        [DefaultStringAttribute("Reset Stock Assembly")]
        SubAction_ResetStockAssembly,
        /// <summary>
        /// The consignment sub-steps come in delete-past-year and create-brought-forward pairs, for
        /// customer and supplier consignment, followed by the member opening points sub-step.
        /// </summary>
        [DefaultStringAttribute("Delete Past Year Consignment")]
        SubAction_DeleteConsignment,
        [DefaultStringAttribute("Create B/F Consignment")]
        SubAction_CreateBFConsignment,
        [DefaultStringAttribute("Delete Past Year Supplier Consignment")]
        SubAction_DeleteSupplierConsignment,
        [DefaultStringAttribute("Create B/F SupplierConsignment")]
        SubAction_CreateBFSupplierConsignment,
        [DefaultStringAttribute("Create B/F Member Opening Points")]
        SubAction_CreateBFMemberOpeningPoints,
        /// <summary>
        /// Short labels for brought-forward consignment entries, without a prefix. They share
        /// wording with the SubAction_CreateBF... titles but are separate members.
        /// </summary>
        [DefaultStringAttribute("B/F Consignment")]
        BFConsignment,
        [DefaultStringAttribute("B/F Supplier Consignment")]
        BFSupplierConsignment,
        /// <summary>
        /// The sales document resets come first, then the purchase resets from
        /// SubAction_ResetRequestQuotation on. Each line resets one document type.
        /// </summary>
        [DefaultStringAttribute("Reset Quotation")]
        SubAction_ResetQuotation,
        [DefaultStringAttribute("Reset Sales Order")]
        SubAction_ResetSalesOrder,
        [DefaultStringAttribute("Reset Delivery Order")]
        SubAction_ResetDeliveryOrder,
        [DefaultStringAttribute("Reset Invoice")]
        SubAction_ResetInvoice,
        [DefaultStringAttribute("Reset Credit Note")]
        SubAction_ResetCreditNote,
        [DefaultStringAttribute("Reset Debit Note")]
        SubAction_ResetDebitNote,
        [DefaultStringAttribute("Reset Cash Sale")]
        SubAction_ResetCashSale,
        [DefaultStringAttribute("Reset Cancel S/O")]
        SubAction_ResetCancelSO,
        [DefaultStringAttribute("Reset Delivery Return")]
        SubAction_ResetDeliveryReturn,
        [DefaultStringAttribute("Reset Request Quotation")]
        SubAction_ResetRequestQuotation,
        [DefaultStringAttribute("Reset Purchase Order")]
        SubAction_ResetPurchaseOrder,
        [DefaultStringAttribute("Reset Goods Received Note")]
        SubAction_ResetGoodsReceivedNote,
        [DefaultStringAttribute("Reset Purchase Invoice")]
        SubAction_ResetPurchaseInvoice,
        [DefaultStringAttribute("Reset Purchase Return")]
        SubAction_ResetPurchaseReturn,
        [DefaultStringAttribute("Reset Cash Purchase")]
        SubAction_ResetCashPurchase,
        [DefaultStringAttribute("Reset Cancel P/O")]
        SubAction_ResetCancelPO,
        [DefaultStringAttribute("Reset Goods Return")]
        SubAction_ResetGoodsReturn,
        /// <summary>
        /// A yes/no question with no prefix, asked when the last month before the year end date has
        /// no transactions. Action_CheckEmptyTransactionInLastMonth is the step title for this
        /// check.
        /// </summary>
        [DefaultStringAttribute("No transaction found in the month of Year End Date. Do you still want to continue?")]
        NoTransactionInLastMonth,
        /// <summary>
        /// Three placeholders, one for each stock value named: open stock, close stock and balance
        /// stock. Formatting with 0, 0 and 0 shows all three figures in the sentence.
        /// </summary>
        [DefaultStringAttribute("The closing stock value in the month of Year End Date is zero for Open Stock {0}, Close Stock {1}, and Balance Stock {2}. Do you still want to continue?")]
        NoStockValueInLastMonth,
        /// <summary>
        /// The year end date fills {0}. The rows themselves are shown in a table window titled by
        /// NegativeItemQuantityWindowCaption.
        /// </summary>
        [DefaultStringAttribute("The following table shows the stock items with negative quantity as at Year End Date {0}. Do you still want to continue?")]
        NegativeItemQuantity,
        /// <summary>
        /// These three texts refuse year end closing for account books with foreign currency
        /// revaluation, business flow data or serial number transaction data. None of them asks a
        /// question, so there is no choice to continue.
        /// </summary>
        [DefaultStringAttribute("Currently Year End Closing does not support on Account Book that has Foreign Currency Revaluation.")]
        CannotYearEndOnForeignCurrencyRevaluationAccountBook,
        [DefaultStringAttribute("Currently Year End Closing does not support on Account Book that has Business Flow Data.")]
        CannotYearEndOnBusinessFlowAccountBook,
        [DefaultStringAttribute("Currently Year End Closing does not support on Account Book that has Serial Number Transaction Data.")]
        CannotYearEndOnSerialNumberAccountBook,
        /// <summary>
        /// A yes/no question that states consignment data is kept. Action_CheckConsignment is the
        /// matching step title.
        /// </summary>
        [DefaultStringAttribute("Currently Year End Closing will not purge any Consignment data, this will not create any problem in Consignment. Do you still want to continue?")]
        ConfirmOnConsignment,
        /// <summary>
        /// Window caption for the non-leaf department table, placed away from the other NonLeaf...
        /// captions. Lookup by name is unaffected, but its value is far from theirs.
        /// </summary>
        [DefaultStringAttribute("Non-Leaf Departments Error")]
        NonLeafDepartmentsWindowCaption,
        /// <summary>
        /// Offers two paths: adjust serial number quantities by hand, or continue and have an
        /// adjustment row created in item opening. The closing question decides between them.
        /// </summary>
        [DefaultStringAttribute("The following table shows negative quantity serial number. You are adviced to adjust the serial number quantity manually, otherwise system will adjust it and create new row in item opening. Are you sure to continue without adjust it manually.")]
        NegativeQtySN,
        /// <summary>
        /// Unlike the negative-quantity text, this one asks no question. Document quantity and
        /// serial number quantity must match before closing can go on.
        /// </summary>
        [DefaultStringAttribute("The following table shows records of inconsistent Qty and Serial Number Qty. You should make sure document qty is same with Serial Number Qty in order to continue the Year End Closing Process.")]
        InconsistentSNQty,
        /// <summary>
        /// Six text and caption pairs follow, for A/R and A/P payments, credit notes and refunds.
        /// Each text is a warning that ends with a question, so closing may continue with items
        /// still unapplied.
        /// </summary>
        [DefaultStringAttribute("The following table shows there are some unapplied A/R Payments. You should knock-off all or as many as possible A/R Payments before continue with Year End Closing. Do you still want to continue?")]
        UnappliedARPayment,
        [DefaultStringAttribute("Unapplied A/R Payments Warning")]
        UnappliedARPaymentWindowCaption,
        [DefaultStringAttribute("The following table shows there are some unapplied A/R Credit Notes. You should knock-off all or as many as possible A/R Credit Notes before continue with Year End Closing. Do you still want to continue?")]
        UnappliedARCN,
        [DefaultStringAttribute("Unapplied A/R Credit Notes Warning")]
        UnappliedARCNWindowCaption,
        [DefaultStringAttribute("The following table shows there are some unapplied A/R Refunds. You should knock-off all or as many as possible A/R Refunds before continue with Year End Closing. Do you still want to continue?")]
        UnappliedARRefund,
        [DefaultStringAttribute("Unapplied A/R Refunds Warning")]
        UnappliedARRefundWindowCaption,
        [DefaultStringAttribute("The following table shows there are some unapplied A/P Payments. You should knock-off all or as many as possible A/P Payments before continue with Year End Closing. Do you still want to continue?")]
        UnappliedAPPayment,
        [DefaultStringAttribute("Unapplied A/P Payments Warning")]
        UnappliedAPPaymentWindowCaption,
        [DefaultStringAttribute("The following table shows there are some unapplied A/P Credit Notes. You should knock-off all or as many as possible A/P Credit Notes before continue with Year End Closing. Do you still want to continue?")]
        UnappliedAPCN,
        [DefaultStringAttribute("Unapplied A/P Credit Notes Warning")]
        UnappliedAPCNWindowCaption,
        [DefaultStringAttribute("The following table shows there are some unapplied A/P Refunds. You should knock-off all or as many as possible A/P Refunds before continue with Year End Closing. Do you still want to continue?")]
        UnappliedAPRefund,
        [DefaultStringAttribute("Unapplied A/P Refunds Warning")]
        UnappliedAPRefundWindowCaption,
        /// <summary>
        /// The three captions here title the tables for negative item quantity, negative serial
        /// number quantity and inconsistent serial number quantity.
        /// </summary>
        [DefaultStringAttribute("Negative Item Quantity Error")]
        NegativeItemQuantityWindowCaption,
        [DefaultStringAttribute("Negative Quantity of Serial Number Error")]
        NegativeQtySNWindowCaption,
        [DefaultStringAttribute("Inconsistent Quantity of Serial Number Error")]
        InconsistentQtySNWindowCaption,
        /// <summary>
        /// The name fills {0}. Formatting with "A" gives "Fiscal Year A".
        /// </summary>
        [DefaultStringAttribute("Fiscal Year {0}")]
        FiscalYearName,
        [DefaultStringAttribute("Calculate Account Balance")]
        CalculateAccountBalance,
        [DefaultStringAttribute("Recalculate Stock Costing")]
        RecalculateStockCosting,
        /// <summary>
        /// A longer title for the same recalculation as RecalculateStockCosting, naming the point
        /// in the closing at which it runs.
        /// </summary>
        [DefaultStringAttribute("Running Recalculate Stock Costing Before Completed")]
        RecalculateStockCostingBeforeCompleted,
        /// <summary>
        /// Stated after a failed closing. ConfirmMessage_ResetYearEndClosing and
        /// ShowMessage_AbleLoginAccounting cover resetting the in-progress flag so the account book
        /// can be opened again.
        /// </summary>
        [DefaultStringAttribute("Since there are errors occurred during Year End Closing, this account book cannot be used.")]
        AccountBookDamaged,
        /// <summary>
        /// The activity-log texts from here on take the acting subject as {0} at the start of the
        /// sentence. Formatting with "U1" gives "U1 opened Change Account Number window."
        /// </summary>
        [DefaultStringAttribute("{0} opened Change Account Number window.")]
        OpenedChangeAccountNumberWindow,
        [DefaultStringAttribute("{0} changed Account Number.")]
        ChangedAccountNumber,
        [DefaultStringAttribute("{0} opened Change Branch Code window.")]
        OpenedChangeBranchCodeWindow,
        [DefaultStringAttribute("{0} changed Branch Code.")]
        ChangedBranchCode,
        [DefaultStringAttribute("{0} opened Change Currency Code window.")]
        OpenedChangeCurrencyCodeWindow,
        [DefaultStringAttribute("{0} changed Currency Code.")]
        ChangedCurrencyCode,
        [DefaultStringAttribute("{0} opened Change Department No. window.")]
        OpenedChangeDepartmentNoWindow,
        [DefaultStringAttribute("{0} changed Department No.")]
        ChangedDepartmentNo,
        [DefaultStringAttribute("{0} changed Department Size")]
        ChangedDepartmentSize,
        [DefaultStringAttribute("{0} opened Change Item Batch window.")]
        OpenedChangeItemBatchWindow,
        [DefaultStringAttribute("{0} changed Item Batch.")]
        ChangedItemBatch,
        [DefaultStringAttribute("{0} opened Change Item Code window.")]
        OpenedChangeItemCodeWindow,
        [DefaultStringAttribute("{0} changed Item Code.")]
        ChangedItemCode,
        [DefaultStringAttribute("{0} opened Change Item UOM window.")]
        OpenedChangeItemUOMWindow,
        [DefaultStringAttribute("{0} changed Item UOM.")]
        ChangedItemUOM,
        [DefaultStringAttribute("{0} opened Change Member No window.")]
        OpenedChangeMemberNoWindow,
        [DefaultStringAttribute("{0} changed Member No.")]
        ChangedMemberNo,
        [DefaultStringAttribute("{0} opened Change Location window.")]
        OpenedChangeLocationWindow,
        [DefaultStringAttribute("{0} changed Location.")]
        ChangedLocation,
        [DefaultStringAttribute("{0} opened Change Project No. window.")]
        OpenedChangeProjectNoWindow,
        [DefaultStringAttribute("{0} changed Project No.")]
        ChangedProjectNo,
        [DefaultStringAttribute("{0} opened Change Payment Method window.")]
        OpenedChangePaymentMethodWindow,
        /// <summary>
        /// Ends without a period, like ChangedDepartmentSize, while most "changed" lines end with
        /// one. Each text is shown exactly as stored.
        /// </summary>
        [DefaultStringAttribute("{0} changed Payment Method")]
        ChangedPaymentMethod,
        [DefaultStringAttribute("{0} opened Change Purchase Agent window.")]
        OpenedChangePurchaseAgentWindow,
        [DefaultStringAttribute("{0} changed Purchase Agent.")]
        ChangedPurchaseAgent,
        [DefaultStringAttribute("{0} opened Change Sales Agent window.")]
        OpenedChangeSalesAgentWindow,
        [DefaultStringAttribute("{0} changed Sales Agent.")]
        ChangedSalesAgent,
        /// <summary>
        /// For tax codes, both "opened" lines come before both "changed" lines, where other kinds
        /// alternate opened and changed. Lookup by name is unaffected; only the values follow this
        /// order.
        /// </summary>
        [DefaultStringAttribute("{0} opened Change Tax Code window.")]
        OpenedChangeTaxTypeWindow,
        [DefaultStringAttribute("{0} opened Change Withholding Tax Code window.")]
        OpenedChangeWithholdingTaxCodeWindow,
        [DefaultStringAttribute("{0} changed Tax Code.")]
        ChangedTaxType,
        [DefaultStringAttribute("{0} changed Withholding Tax Code.")]
        ChangedWithholdingTaxCode,
        [DefaultStringAttribute("{0} opened Change User ID window.")]
        OpenedChangeUserIDWindow,
        [DefaultStringAttribute("{0} changed User ID.")]
        ChangedUserID,
        /// <summary>
        /// Takes two arguments: the subject as {0} and the data type name as {1} inside
        /// parentheses. Formatting with "U1" and "T" gives "U1 changed User-Defined Data Type (T)
        /// Size".
        /// </summary>
        [DefaultStringAttribute("{0} changed User-Defined Data Type ({1}) Size")]
        ChangedUDDTSize,
        [DefaultStringAttribute("{0} opened Change User-Defined Data Type Size window.")]
        OpenedChangeUDDTSizeWindow,
        /// <summary>
        /// The "running on" lines log which repair routine the subject started, with {0} as the
        /// subject. Each routine has its own member, so a new routine needs a new text.
        /// </summary>
        [DefaultStringAttribute("{0} running on Clear No Transaction Serial Number.")]
        RunningClearNoTransactionSerialNumber,
        [DefaultStringAttribute("{0} running on Fix Analysis Net Total.")]
        RunningFixAnalysisNetTotal,
        [DefaultStringAttribute("{0} running on Fix ARAP.")]
        RunningFixARAP,
        [DefaultStringAttribute("{0} running on Fix ARAP Currency Rate Problem.")]
        RunningFixARAPCurrencyRateProblem,
        [DefaultStringAttribute("{0} running on Fix Duplicate GUID Problem.")]
        RunningFixDuplicateGUIDProblem,
        [DefaultStringAttribute("{0} running on Fix Stock Input Cost Problem.")]
        RunningFixStockInputCostProblem,
        /// <summary>
        /// The opened-window lines for fiscal year, year end closing, registration and option
        /// policy windows, each with the subject as {0}.
        /// </summary>
        [DefaultStringAttribute("{0} opened Manage Fiscal Year window.")]
        OpenedManageFiscalYearWindow,
        [DefaultStringAttribute("{0} opened Year End Closing window.")]
        OpenedYearEndClosingWindow,
        [DefaultStringAttribute("{0} opened Account Book Registration window.")]
        OpenedAccountBookRegistrationWindow,
        [DefaultStringAttribute("{0} opened System Option Policy window.")]
        OpenedSystemOptionPolicyWindow,
        /// <summary>
        /// States the backup as failed because of a database error. It has no placeholder, so the
        /// error detail is not part of the text.
        /// </summary>
        [DefaultStringAttribute("Backup Failed. Database Error found.")]
        ErrorMessage_DBCCError,
        /// <summary>
        /// The three reset confirmations say they are for one situation only: a failed closing that
        /// blocks login, or GST processor testing. The GST texts list the document types that will
        /// be cancelled.
        /// </summary>
        [DefaultStringAttribute("This function is used only when Year End Closing has failed and you are unable to login to the account book. Do you want to reset?")]
        ConfirmMessage_ResetYearEndClosing,
        [DefaultStringAttribute("This function is used only when testing GST Processor and you are unable to delete committed GST Processor. Do you want to reset?\n(Note: It will clear all GST Processor\'s data, and ARAP Bad Debt, GST On DO, GST On Payment and GST On Realized Gain Loss document will be cancel.)")]
        ConfirmMessage_ResetGSTProcessor,
        /// <summary>
        /// The latest period fills {0}. The note differs from ConfirmMessage_ResetGSTProcessor only
        /// in clearing a specific processor's data instead of all of it.
        /// </summary>
        [DefaultStringAttribute("This function is used only when testing GST Processor and you are unable to delete committed GST Processor. Do you want to reset latest period ({0})?\n(Note: It will clear specific GST Processor\'s data, and ARAP Bad Debt, GST On DO, GST On Payment and GST On Realized Gain Loss document will be cancel.)")]
        ConfirmMessage_ResetLatestGSTProcessor,
        [DefaultStringAttribute("This function is used only when copy GST Data (GST report, account, tax code and item) from other account book. Do you want to copy?")]
        ConfirmMessage_CopyGSTData,
        /// <summary>
        /// Message_ members carry results for the GST reset functions.
        /// Message_ResetLatestGSTProcessorSuccessful takes the reset period as {0}.
        /// </summary>
        [DefaultStringAttribute("This account book does not has any latest GST Processor to reset.")]
        Message_DoesNotHasLatestResetGSTProcessor,
        [DefaultStringAttribute("You have successful reset GST Processor.")]
        Message_ResetGSTProcessorSuccessful,
        [DefaultStringAttribute("You have successful reset latest GST Processor ({0}).")]
        Message_ResetLatestGSTProcessorSuccessful,
        /// <summary>
        /// The {0} placeholder sits in the middle: formatting with "App" gives "... You should be
        /// able to login to App and run Year End Closing again."
        /// </summary>
        [DefaultStringAttribute("Year End Closing in Progress flag is successfully reset. You should be able to login to {0} and run Year End Closing again.")]
        ShowMessage_AbleLoginAccounting,
        /// <summary>
        /// The cache form count fills {0}. Formatting with 3 gives "3 cache form(s)".
        /// </summary>
        [DefaultStringAttribute("{0} cache form(s)")]
        NoOfCacheForms,
        /// <summary>
        /// The ...MergeSwapNote texts begin with a space and " Note:", so they follow other text on
        /// the same line. The ...MergeSwapWarning texts have no leading space and stand alone.
        /// </summary>
        [DefaultStringAttribute(" Note: Please do not merge and swap same code multiple times before all outlet succcessed sync.")]
        Message_ItemCodeMergeSwapNote,
        [DefaultStringAttribute("Please remember do not merge or swap same Item Code multiple times before all outlet succcessed sync.")]
        Message_ItemCodeMergeSwapWarning,
        [DefaultStringAttribute(" Note: Please do not merge or swap same code multiple times before all outlet succcessed sync.")]
        Message_ItemBatchMergeSwapNote,
        [DefaultStringAttribute("Please remember do not merge or swap same Item Batch multiple times before all outlet succcessed sync.")]
        Message_ItemBatchMergeSwapWarning,
        [DefaultStringAttribute(" Note: Please do not merge or swap same UOM multiple times before all outlet succcessed sync.")]
        Message_ItemUomMergeSwapNote,
        /// <summary>
        /// Speaks of swapping only, with no merge. Message_MemberNoMergeSwapNote carries the same
        /// default text, but as separate members their translations can differ.
        /// </summary>
        [DefaultStringAttribute(" Note: Please do not swap same code multiple times before all outlet succcessed sync.")]
        Message_SerialNumberMergeSwapNote,
        [DefaultStringAttribute("Please remember do not merge or swap same Account Number multiple times before all outlet succcessed sync.")]
        Message_AccNoMergeSwapWarning,
        [DefaultStringAttribute("Please remember do not merge or swap same Branch Code multiple times before all outlet succcessed sync.")]
        Message_BranchCodeMergeSwapWarning,
        [DefaultStringAttribute("Please remember do not merge or swap same Currency Code multiple times before all outlet succcessed sync.")]
        Message_CurrencyCodeMergeSwapWarning,
        [DefaultStringAttribute(" Note: Please do not swap same code multiple times before all outlet succcessed sync.")]
        Message_MemberNoMergeSwapNote,
        [DefaultStringAttribute("Please remember do not merge or swap same Member No multiple times before all outlet succcessed sync.")]
        Message_MemberNoMergeSwapWarning,
        [DefaultStringAttribute("Please remember do not merge or swap same Purchase Agent multiple times before all outlet succcessed sync.")]
        Message_PurchaseAgentMergeSwapWarning,
        [DefaultStringAttribute("Please remember do not merge or swap same Sales Agent multiple times before all outlet succcessed sync.")]
        Message_SalesAgentMergeSwapWarning,
        /// <summary>
        /// Last member before the tariff block, at value 653. Members added after it take 654 and
        /// up, so earlier values do not move.
        /// </summary>
        [DefaultStringAttribute("Please remember do not merge or swap same Location Code multiple times before all outlet succcessed sync.")]
        Message_LocationCodeMergeSwapWarning,
        // The Change Tariff Code window's texts, worded as its withholding tax code sibling's.
        [DefaultStringAttribute("{0} opened Change Tariff Code window.")]
        OpenedChangeTariffCodeWindow,
        /// <summary>
        /// The tariff members follow the withholding tax code pattern: activity log, empty input,
        /// fill-in, new value, same-as-current, duplicate rows, list headers, confirmation,
        /// completion and status lines. Placed at the end, they take values above every earlier
        /// member.
        /// </summary>
        [DefaultStringAttribute("{0} changed Tariff Code.")]
        ChangedTariffCode,
        /// <summary>
        /// Tariff counterpart of ErrorMessage_EnterWithholdingTaxCodeToChange, for a change screen
        /// with no rows.
        /// </summary>
        [DefaultStringAttribute("Please enter at least one Tariff Code to change.")]
        ErrorMessage_EnterTariffCodeToChange,
        [DefaultStringAttribute("Please fill in a Tariff Code.")]
        ErrorMessage_FillTariffCode,
        [DefaultStringAttribute("Please enter a new Tariff Code")]
        ErrorMessage_EnterNewTariffCode,
        [DefaultStringAttribute("Please do not enter new Tariff Code same with current Tariff Code.")]
        ErrorMessage_DontEnterSameTariffCode,
        /// <summary>
        /// The two row numbers fill {0} and {1}. Formatting with 2 and 4 gives "Duplicate Tariff
        /// Code for change exist. The Tariff Code exist in record 2 and record 4."
        /// </summary>
        [DefaultStringAttribute("Duplicate Tariff Code for change exist. The Tariff Code exist in record {0} and record {1}.")]
        ErrorMessage_DuplicateTariffCode,
        [DefaultStringAttribute("Please do not enter same new Tariff Code. The same new Tariff Code exist in record {0} and record {1}.")]
        ErrorMessage_CannotEnterSameTariffCode,
        /// <summary>
        /// Ends with a colon like the other "Failed to change below ..." headings, so the failed
        /// tariff codes are listed after it.
        /// </summary>
        [DefaultStringAttribute("Failed to change below Tariff Code(s) to new Tariff Code:")]
        ErrorMessage_FailedToChangeTariffCode,
        [DefaultStringAttribute("Failed to change Tariff Code(s) in the grid to new Tariff Code. Please see status log for detail info.")]
        ErrorMessage_FailedToChangeTariffCodeInGridToNewTariffCode,
        /// <summary>
        /// Allows changing to an existing tariff code after confirmation, as the withholding tax
        /// code text does. There is no tariff counterpart among the MustNotExist texts.
        /// </summary>
        [DefaultStringAttribute("This Tariff Code already exists. Do you still want to change to this tariff code?")]
        ConfirmMessage_TariffCodeExist,
        [DefaultStringAttribute("Change Tariff Code completed successfully.")]
        ShowMessage_ChangeTariffCodeCompleted,
        /// <summary>
        /// The rejected code fills {0}, as in the other "already used by other" lines.
        /// </summary>
        [DefaultStringAttribute("Tariff Code {0} already used by other, please use another name.")]
        Status_TariffCodeAlreadyUsedByOthers,
        /// <summary>
        /// Old tariff code as {0} and new as {1}. Formatting with "T1" and "T2" gives "Change
        /// Tariff Code from T1 to T2 successfully."
        /// </summary>
        [DefaultStringAttribute("Change Tariff Code from {0} to {1} successfully.")]
        Status_ChangeTariffCodeSuccessfully,
        [DefaultStringAttribute("Failed to change Tariff Code from {0} to {1}.")]
        Status_FailedToChangeTariffCode,
        /// <summary>
        /// Three Code_ labels for the tariff screen: the window title, the current code column and
        /// the new code column. They sit apart from the other Code_ members, so their values follow
        /// the tariff block.
        /// </summary>
        [DefaultStringAttribute("Change Tariff Code")]
        Code_ChangeTariffCode,
        [DefaultStringAttribute("Tariff Code")]
        Code_TariffCode,
        /// <summary>
        /// Code_NewTariffCode takes value 671, and the costing method error after it is 672, the
        /// last value in the enum.
        /// </summary>
        [DefaultStringAttribute("New Tariff Code")]
        Code_NewTariffCode,
        // The Recalculate Stock Costing window's check before a run.
        [DefaultStringAttribute("Please choose at least one costing method to recalculate.")]
        ErrorMessage_ChooseCostingMethod,
    }
}
