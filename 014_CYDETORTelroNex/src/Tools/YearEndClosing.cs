/*
 * Declares the callback shapes and the localizable texts used by year-end closing.
 * YearEndClosingMethodInvoker hands over a YearEndClosing instance. The two event-handler
 * delegates carry either a step name or record-count progress with a message.
 * YearEndClosingStringId holds the step names (Action_ for the main steps, SubAction_ for finer
 * ones), the errors, the warnings that end in a continue question, and the window captions.
 * YearEndClosingFormStringId holds the labels for a fiscal-year list. Both enums are marked
 * LocalizableString, and each member takes its English default from DefaultString.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// Void callback whose only argument is a YearEndClosing object.
    /// </summary>
    public delegate void YearEndClosingMethodInvoker(YearEndClosing yearEnd);

    /// <summary>
    /// Reports a change of step as a single string. It carries no counts, so progress inside a step
    /// has to go through the progress handler below.
    /// </summary>
    public delegate void UpdateYearEndClosingActionEventHandler(string currentAction);

    /// <summary>
    /// Progress callback carrying a total, a position and a message. For example, totalRecords 200
    /// with currentRecord 50 marks a point a quarter of the way through. A handler that turns these
    /// into a percentage with integer division must handle totalRecords 0 separately, or the
    /// division throws.
    /// </summary>
    public delegate void UpdateYearEndClosingCurrentProgressEventHandler(int totalRecords, int currentRecord, string msg);
    
    /// <summary>
    /// Members have no explicit values, so each is numbered by its position from 0 upward.
    /// Inserting or reordering entries changes the number of every entry after that point. This
    /// matters wherever the numeric value is stored or compared.
    /// </summary>
    [LocalizableString]
    public enum YearEndClosingStringId
    {
        /// <summary>
        /// The Action_Check entries name the validation steps, and every one of their texts begins
        /// with "Checking". The Action_ entries that follow name the steps that close, reset or
        /// calculate data.
        /// </summary>
        [DefaultString("Checking Non-Leaf Account")]
        Action_CheckNonLeafAccount,
        [DefaultString("Checking Non-Leaf Project")]
        Action_CheckNonLeafProject,
        [DefaultString("Checking Non-Leaf Department")]
        Action_CheckNonLeafDepartment,
        [DefaultString("Checking Opening Balance")]
        Action_CheckOpeningBalance,
        [DefaultString("Checking Account Balance")]
        Action_CheckAccountBalance,
        [DefaultString("Checking Retained Earning Account")]
        Action_CheckRetainedEarningAccount,
        [DefaultString("Checking Unapplied A/R and A/P Documents")]
        Action_CheckUnappliedARAPDocuments,
        [DefaultString("Checking Empty Transaction in Last Month")]
        Action_CheckEmptyTransactionInLastMonth,
        [DefaultString("Checking Zero Stock Value in Last Month")]
        Action_CheckZeroStockValueInLastMonth,
        [DefaultString("Checking Negative Balance Quantity Stock Item")]
        Action_CheckNegativeBalanceQuantityStock,
        [DefaultString("Checking Foreign Currency Revaluation")]
        Action_CheckForeignCurrencyRevaluation,
        [DefaultString("Checking Business Flow")]
        Action_CheckBusinessFlow,
        [DefaultString("Checking Consignment")]
        Action_CheckConsignment,

        /// <summary>
        /// Close and reset steps. Sales, purchase, stock and consignment resets appear here as
        /// single Action_ entries, and further down SubAction_ entries name the individual document
        /// types.
        /// </summary>
        [DefaultString("Close Account Balance")]
        Action_CloseAccountBalance,
        [DefaultString("Reset Asset Disposal")]
        Action_ResetAssetDisposal,
        [DefaultString("Reset G/L Detail")]
        Action_ResetGLDTL,
        [DefaultString("Reset A/R and A/P Documents")]
        Action_ResetARAPDocuments,
        [DefaultString("Reset Cash Book Entry")]
        Action_ResetCashBookEntry,
        [DefaultString("Reset A/R Deposit")]
        Action_ResetARDeposit,
        [DefaultString("Reset A/P Deposit")]
        Action_ResetAPDeposit,
        [DefaultString("Reset Journal Entry")]
        Action_ResetJournalEntry,
        [DefaultString("Reset Tax Transaction")]
        Action_ResetTaxTrans,
        [DefaultString("Reset Bank Transaction")]
        Action_ResetBankTrans,
        [DefaultString("Reset Stock Documents")]
        Action_ResetStockDocuments,
        [DefaultString("Reset Consignment Documents")]
        Action_ResetConsignmentDocuments,
        [DefaultString("Reset Supplier Consignment Documents")]
        Action_ResetSupplierConsignmentDocuments,
        [DefaultString("Reset Sales Documents")]
        Action_ResetSalesDocuments,
        [DefaultString("Reset Purchase Documents")]
        Action_ResetPurchaseDocuments,
        [DefaultString("Reset Fiscal Year")]
        Action_ResetFiscalYear,

        /// <summary>
        /// The only Action_ entry that is not a check, close or reset step.
        /// </summary>
        [DefaultString("Calculate Next Year Item Opening")]
        Action_CalcItemOpening,

        /// <summary>
        /// SubAction_ entries share this enum and its numbering with the Action_ entries. These
        /// nine cover the stock documents, from adjustment to serial number.
        /// </summary>
        [DefaultString("Reset Stock Adjustment")]
        SubAction_ResetStockAdjustment,
        [DefaultString("Reset Stock Issue")]
        SubAction_ResetStockIssue,
        [DefaultString("Reset Stock Receive")]
        SubAction_ResetStockReceive,
        [DefaultString("Reset Stock Write Off")]
        SubAction_ResetStockWriteOff,
        [DefaultString("Reset Stock Transfer")]
        SubAction_ResetStockTransfer,
        [DefaultString("Reset Stock UOM Conversion")]
        SubAction_ResetStockUOMConversion,
        [DefaultString("Reset Stock Update Cost")]
        SubAction_ResetStockUpdateCost,
        [DefaultString("Reset Stock Assembly")]
        SubAction_ResetStockAssembly,
        [DefaultString("Reset Serial Number")]
        SubAction_ResetSerialNumber,

        /// <summary>
        /// Consignment and supplier consignment each get two entries in the same order: a delete
        /// step for past-year data, then a create B/F step.
        /// </summary>
        [DefaultString("Delete Past Year Consignment")]
        SubAction_DeleteConsignment,
        [DefaultString("Create B/F Consignment")]
        SubAction_CreateBFConsignment,

        [DefaultString("Delete Past Year Supplier Consignment")]
        SubAction_DeleteSupplierConsignment,
        [DefaultString("Create B/F SupplierConsignment")]
        SubAction_CreateBFSupplierConsignment,

        /// <summary>
        /// These two have neither an Action_ nor a SubAction_ prefix. Their texts are plain labels,
        /// not step names.
        /// </summary>
        [DefaultString("B/F Consignment")]
        BFConsignment,
        [DefaultString("B/F Supplier Consignment")]
        BFSupplierConsignment,

        /// <summary>
        /// Sales document resets: nine entries, from Quotation to Delivery Return.
        /// </summary>
        [DefaultString("Reset Quotation")]
        SubAction_ResetQuotation,
        [DefaultString("Reset Sales Order")]
        SubAction_ResetSalesOrder,
        [DefaultString("Reset Delivery Order")]
        SubAction_ResetDeliveryOrder,
        [DefaultString("Reset Invoice")]
        SubAction_ResetInvoice,
        [DefaultString("Reset Credit Note")]
        SubAction_ResetCreditNote,
        [DefaultString("Reset Debit Note")]
        SubAction_ResetDebitNote,
        [DefaultString("Reset Cash Sale")]
        SubAction_ResetCashSale,
        [DefaultString("Reset Cancel S/O")]
        SubAction_ResetCancelSO,
        [DefaultString("Reset Delivery Return")]
        SubAction_ResetDeliveryReturn,

        /// <summary>
        /// Purchase document resets: eight entries, from Request Quotation to Goods Return.
        /// </summary>
        [DefaultString("Reset Request Quotation")]
        SubAction_ResetRequestQuotation,
        [DefaultString("Reset Purchase Order")]
        SubAction_ResetPurchaseOrder,
        [DefaultString("Reset Goods Received Note")]
        SubAction_ResetGoodsReceivedNote,
        [DefaultString("Reset Purchase Invoice")]
        SubAction_ResetPurchaseInvoice,
        [DefaultString("Reset Purchase Return")]
        SubAction_ResetPurchaseReturn,
        [DefaultString("Reset Cash Purchase")]
        SubAction_ResetCashPurchase,
        [DefaultString("Reset Cancel P/O")]
        SubAction_ResetCancelPO,
        [DefaultString("Reset Goods Return")]
        SubAction_ResetGoodsReturn,

        /// <summary>
        /// Date and concurrency errors. These texts are plain statements with no placeholders and
        /// no question.
        /// </summary>
        [DefaultString("Year End Closing Date must be the last day of a month.")]
        ErrorYearEndDateIsNotLastDay,
        [DefaultString("Year End Closing Date does not fall into valid fiscal year.")]
        ErrorYearEndDateNotInFiscalYearRange,
        [DefaultString("Year End Closing Date is before Actual Data Start Date.")]
        ErrorYearEndDateIsBeforeActualDataStartDate,
        [DefaultString("Year End Closing is already started by other users.")]
        ErrorYearEndClosingStartedByOtherUsers,
        
        /// <summary>
        /// Balance errors, split into opening balance and year-to-date balance.
        /// </summary>
        [DefaultString("Opening Balance not balance.")]
        ErrorOpeningBalanceNotBalance,
        [DefaultString("Year To Date Balance not balance.")]
        ErrorYearToDateBalanceNotBalance,

        [DefaultString("Account not balance.")]
        ErrorAccountNotBalance,

        /// <summary>
        /// The two retained earning texts cover zero accounts and more than one account, which
        /// leaves exactly one account as the only case neither describes.
        /// </summary>
        [DefaultString("No Retained Earning Account.")]
        ErrorNoRetainedEarningAccount,
        [DefaultString("More than 1 Retained Earning Account.")]
        ErrorMoreThanOneRetainedEarningAccount,

        /// <summary>
        /// Each of these three ends with "Do you still want to continue?". NoStockValueInLastMonth
        /// needs three values in the order open, close and balance stock. NegativeItemQuantity
        /// needs one value, shown as the year end date.
        /// </summary>
        [DefaultString("No transaction found in the month of Year End Date. Do you still want to continue?")]
        NoTransactionInLastMonth,
        [DefaultString("The closing stock value in the month of Year End Date is zero for Open Stock {0}, Close Stock {1}, and Balance Stock {2}. Do you still want to continue?")]
        NoStockValueInLastMonth,
        [DefaultString("The following table shows the stock items with negative quantity as at Year End Date {0}. Do you still want to continue?")]
        NegativeItemQuantity,

        /// <summary>
        /// Six texts introduce a table of non-leaf postings or opening balances and tell the user
        /// to rectify them. None of them asks whether to continue.
        /// </summary>
        [DefaultString("The following table shows the documents with posting to non-leaf account. You should rectify all problems before continue with Year End Closing.")]
        NonLeafAccounts,
        [DefaultString("The following table shows the documents with posting to non-leaf project. You should rectify all problems before continue with Year End Closing.")]
        NonLeafProjects,
        [DefaultString("The following table shows the documents with posting to non-leaf department. You should rectify all problems before continue with Year End Closing.")]
        NonLeafDepartments,
        [DefaultString("The following table shows there are opening balance in non-leaf account. You should rectify all problems before continue with Year End Closing.")]
        NonLeafAccountsInOpeningBalance,
        [DefaultString("The following table shows there are opening balance in non-leaf project. You should rectify all problems before continue with Year End Closing.")]
        NonLeafProjectsInOpeningBalance,
        [DefaultString("The following table shows there are opening balance in non-leaf department. You should rectify all problems before continue with Year End Closing.")]
        NonLeafDepartmentsInOpeningBalance,

        /// <summary>
        /// The two CannotYearEnd texts state an unsupported case without asking anything.
        /// ConfirmOnConsignment ends with a continue question.
        /// </summary>
        [DefaultString("Currently Year End Closing does not support on Account Book that has Foreign Currency Revaluation.")]
        CannotYearEndOnForeignCurrencyRevaluationAccountBook,
        [DefaultString("Currently Year End Closing does not support on Account Book that has Business Flow Data.")]
        CannotYearEndOnBusinessFlowAccountBook,
        [DefaultString("Currently Year End Closing will not purge any Consignment data, this will not create any problem in Consignment. Do you still want to continue?")]
        ConfirmOnConsignment,

        /// <summary>
        /// Window captions for the three non-leaf subjects: account, project and department.
        /// </summary>
        [DefaultString("Non-Leaf Accounts Error")]
        NonLeafAccountsWindowCaption,
        [DefaultString("Non-Leaf Projects Error")]
        NonLeafProjectsWindowCaption,
        [DefaultString("Non-Leaf Departments Error")]
        NonLeafDepartmentsWindowCaption,

        /// <summary>
        /// The unapplied-document texts come in message and caption pairs, three for A/R (payment,
        /// credit note, refund) and three for A/P. Each message ends with a continue question.
        /// </summary>
        [DefaultString("The following table shows there are some unapplied A/R Payments. You should knock-off all or as many as possible A/R Payments before continue with Year End Closing. Do you still want to continue?")]
        UnappliedARPayment,
        [DefaultString("Unapplied A/R Payments Warning")]
        UnappliedARPaymentWindowCaption,

        [DefaultString("The following table shows there are some unapplied A/R Credit Notes. You should knock-off all or as many as possible A/R Credit Notes before continue with Year End Closing. Do you still want to continue?")]
        UnappliedARCN,
        [DefaultString("Unapplied A/R Credit Notes Warning")]
        UnappliedARCNWindowCaption,

        [DefaultString("The following table shows there are some unapplied A/R Refunds. You should knock-off all or as many as possible A/R Refunds before continue with Year End Closing. Do you still want to continue?")]
        UnappliedARRefund,
        [DefaultString("Unapplied A/R Refunds Warning")]
        UnappliedARRefundWindowCaption,

        [DefaultString("The following table shows there are some unapplied A/P Payments. You should knock-off all or as many as possible A/P Payments before continue with Year End Closing. Do you still want to continue?")]
        UnappliedAPPayment,
        [DefaultString("Unapplied A/P Payments Warning")]
        UnappliedAPPaymentWindowCaption,

        [DefaultString("The following table shows there are some unapplied A/P Credit Notes. You should knock-off all or as many as possible A/P Credit Notes before continue with Year End Closing. Do you still want to continue?")]
        UnappliedAPCN,
        [DefaultString("Unapplied A/P Credit Notes Warning")]
        UnappliedAPCNWindowCaption,

        [DefaultString("The following table shows there are some unapplied A/P Refunds. You should knock-off all or as many as possible A/P Refunds before continue with Year End Closing. Do you still want to continue?")]
        UnappliedAPRefund,
        [DefaultString("Unapplied A/P Refunds Warning")]
        UnappliedAPRefundWindowCaption,

        /// <summary>
        /// Caption for the window that shows the negative-quantity table.
        /// </summary>
        [DefaultString("Negative Item Quantity Error")]
        NegativeItemQuantityWindowCaption,

        /// <summary>
        /// Message and caption for a Balance Stock Account opening balance that differs between two
        /// maintenance screens. The message has no continue question.
        /// </summary>
        [DefaultString("The following table shows the opening balance of Balance Stock Account not same between Opening Balance Maintenance and Stock Value Maintenance. You should rectify all problems before continue with Year End Closing.")]
        StockOpeningBalanceNotSame,
        [DefaultString("Stock Opening Balance Not Same Error")]
        StockOpeningBalanceNotSameWindowCaption,

        /// <summary>
        /// FiscalYearName places its value after "Fiscal Year ", so an argument FY1 gives "Fiscal
        /// Year FY1".
        /// </summary>
        [DefaultString("Please select a fiscal year to do Year End Closing.")]
        SelectAFiscalYear,
        [DefaultString("Fiscal Year {0}")]
        FiscalYearName,
        /// <summary>
        /// RunRecalculateStockCosting and RunBackup are yes/no questions. The next three entries
        /// are plain labels.
        /// </summary>
        [DefaultString("Do you want to run Recalculate Stock Costing?")]
        RunRecalculateStockCosting,
        [DefaultString("Do you want to backup?")]
        RunBackup,
        [DefaultString("Calculate Account Balance")]
        CalculateAccountBalance,
        [DefaultString("Recalculate Stock Costing")]
        RecalculateStockCosting,
        [DefaultString("Running Recalculate Stock Costing Before Completed")]
        RecalculateStockCostingBeforeCompleted,
        /// <summary>
        /// {0} receives the item code being recalculated.
        /// </summary>
        [DefaultString("Recalculate Item Code: {0}")]
        RecalculateItemCode,
        [DefaultString("Year End Closing is completed successfully.")]
        YearEndClosingSuccessful,
        /// <summary>
        /// The text starts with a space, so when it is appended directly to another message the
        /// result reads, for example, "Reset Invoice (Current Record: 12)".
        /// </summary>
        [DefaultString(" (Current Record: {0})")]
        CurrentRecordMsg,
        
        /// <summary>
        /// Terminal-state texts: one for an account book left unusable after errors, one for more
        /// than one user on the system, and one for a user cancel.
        /// </summary>
        [DefaultString("Since there are errors occurred during Year End Closing, this account book cannot be used.")]
        AccountBookDamaged,
        [DefaultString("Unable to start Year End Closing because there are more than 1 user using the system.")]
        MoreThan1UserMsg,
        [DefaultString("Cancelled by user.")]
        CancelledByUser,

        /// <summary>
        /// Cancel texts: a title, a progress line ending in dots, and a confirmation question.
        /// </summary>
        [DefaultString("Cancel Year End Closing")]
        CancelYearEndClosing,
        [DefaultString("Cancelling in progress...")]
        CancellingInProgress,
        [DefaultString("Do you really want to cancel Year End Closing?")]
        ConfirmCancel,
    }

    /// <summary>
    /// Four labels for a fiscal-year list: name, start date, end date and current flag. As in the
    /// enum above, members are numbered 0 to 3 by position.
    /// </summary>
    [LocalizableString]
    public enum YearEndClosingFormStringId
    {
        [DefaultString("Fiscal Year Name")]
        FiscalYear,
        [DefaultString("Start Date")]
        StartDate,
        [DefaultString("End Date")]
        EndDate,
        /// <summary>
        /// The question mark is part of the label text.
        /// </summary>
        [DefaultString("Current?")]
        Current,
    }
}
