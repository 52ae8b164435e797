/*
 * Declares four callback signatures, for reporting progress and for handing computed totals to
 * document lines, and one localizable enum whose members carry the default English text for a
 * stock-costing recalculation tool. The texts cover log and error messages, confirmations, button
 * captions, option labels and summary lines. Nothing here runs: callers supply the delegate
 * targets and fill each text's numbered placeholders in the order the numbers show.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.StockTransfer;

namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// Parameters arrive as total, item code, then position, but Code_CurrentItem wants position
    /// first. A handler that uses that text must reorder them, so maxItem 50, itemCode A1 and
    /// currentItem 3 become "Current Item: 3/50 (ItemCode: A1)".
    /// </summary>
    public delegate void ItemProgressDelegate(int maxItem, string itemCode, int currentItem);
    /// <summary>
    /// Uses the same total-then-position order as ItemProgressDelegate, but without an item code.
    /// </summary>
    public delegate void TransactionProgressDelegate(int maxItem, int currentItem);
    /// <summary>
    /// Identifies the target line by document type and detail key alone. The decimal total keeps
    /// base-10 amounts exact, which double would not.
    /// </summary>
    public delegate void UpdateDocumentCostDelegate(string docType, long dtlKey, decimal totalCost);
    /// <summary>
    /// Adds a document key ahead of the detail key, so the argument order is docType, docKey,
    /// dtlKey, totalCost; swapping the two long keys would still compile.
    /// </summary>
    public delegate void UpdateStockDocumentCostDelegate(string docType, long docKey, long dtlKey, decimal totalCost);

    /// <summary>
    /// Each member's DefaultString attribute holds its default English text; code refers to the
    /// member name, while the quoted text is what is shown.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum RecalculateStockCostingStringId
    {
        /// <summary>
        /// Takes three arguments: document type, detail key, then the error text. The embedded \n
        /// splits the message across two lines.
        /// </summary>
        [CYDETOR.Localization.DefaultString("DocType : {0} with dtlKey : {1} have error when try to update the local total cost. \n The error is : {2}")]
        ErrorMessage_LogMessage,
        /// <summary>
        /// Takes document type and document number, unlike ErrorMessage_LogMessage above, which
        /// takes a detail key.
        /// </summary>
        [CYDETOR.Localization.DefaultString("DocType : {0} With DocNo : {1} need to re - transfer the document.")]
        ErrorMessage_LogMessage2,
        /// <summary>
        /// The text ends in .log, so the formatted result reads as a log file name built from its
        /// two arguments.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Recalculate Stock Costing Error for {0} at {1}.log")]
        ErrorMessage_RecalculateStockCostingError,
        /// <summary>
        /// Through ErrorMessage_UnableGetStockAssemblyKeyCauseUnknownError, the messages come in
        /// blocks of five for each of Stock Issue, Stock Adjustment, Stock Transfer and Stock
        /// Assembly. Each block has update and edit messages, each once for a locked transaction
        /// date and once for an unknown error, then a failed key lookup. Date variants take the
        /// document then the date; the others take the document or key, then the error text.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Unable to update Stock Issue {0} because the transaction date {1} is locked.")]
        ErrorMessage_UnableUpdateStockIssueCauseTransactionDate,
        [CYDETOR.Localization.DefaultString("Unable to update Stock Issue {0} because of unknown error {1}.")]
        ErrorMessage_UnableUpdateStockIssueCauseUnknownError,
        [CYDETOR.Localization.DefaultString("Unable to edit Stock Issue {0} because the transaction date {1} is locked.")]
        ErrorMessage_UnableEditStockIssueCauseTransactionDate,
        [CYDETOR.Localization.DefaultString("Unable to edit Stock Issue {0} because of unknown error {1}.")]
        ErrorMessage_UnableEditStockIssueCauseUnknownError,
        [CYDETOR.Localization.DefaultString("Unable to get Stock Issue Key = {0} because of unknown error {1}.")]
        ErrorMessage_UnableGetStockIssueKeyCauseUnknownError,
        [CYDETOR.Localization.DefaultString("Unable to update Stock Adjustment {0} because the transaction date {1} is locked.")]
        ErrorMessage_UnableUpdateStockAdjustmentCauseTransactionDate,
        [CYDETOR.Localization.DefaultString("Unable to update Stock Adjustment {0} because of unknown error {1}.")]
        ErrorMessage_UnableUpdateStockAdjustmentCauseUnknownError,
        [CYDETOR.Localization.DefaultString("Unable to edit Stock Adjustment {0} because the transaction date {1} is locked.")]
        ErrorMessage_UnableEditStockAdjustmentCauseTransactionDate,
        [CYDETOR.Localization.DefaultString("Unable to edit Stock Adjustment {0} because of unknown error {1}.")]
        ErrorMessage_UnableEditStockAdjustmentCauseUnknownError,
        [CYDETOR.Localization.DefaultString("Unable to get Stock Adjustment Key = {0} because of unknown error {1}.")]
        ErrorMessage_UnableGetStockAdjustmentKeyCauseUnknownError,
        [CYDETOR.Localization.DefaultString("Unable to update Stock Transfer {0} because the transaction date {1} is locked.")]
        ErrorMessage_UnableUpdateStockTransferCauseTransactionDate,
        [CYDETOR.Localization.DefaultString("Unable to update Stock Transfer {0} because of unknown error {1}.")]
        ErrorMessage_UnableUpdateStockTransferCauseUnknownError,
        [CYDETOR.Localization.DefaultString("Unable to edit Stock Transfer {0} because the transaction date {1} is locked.")]
        ErrorMessage_UnableEditStockTransferCauseTransactionDate,
        [CYDETOR.Localization.DefaultString("Unable to edit Stock Transfer {0} because of unknown error {1}.")]
        ErrorMessage_UnableEditStockTransferCauseUnknownError,
        [CYDETOR.Localization.DefaultString("Unable to get Stock Transfer Key = {0} because of unknown error {1}.")]
        ErrorMessage_UnableGetStockTransferKeyCauseUnknownError,
        [CYDETOR.Localization.DefaultString("Unable to update Stock Assembly {0} because the transaction date {1} is locked.")]
        ErrorMessage_UnableUpdateStockAssemblyCauseTransactionDate,
        [CYDETOR.Localization.DefaultString("Unable to update Stock Assembly {0} because of unknown error {1}.")]
        ErrorMessage_UnableUpdateStockAssemblyCauseUnknownError,
        [CYDETOR.Localization.DefaultString("Unable to edit Stock Assembly {0} because the transaction date {1} is locked.")]
        ErrorMessage_UnableEditStockAssemblyCauseTransactionDate,
        [CYDETOR.Localization.DefaultString("Unable to edit Stock Assembly {0} because of unknown error {1}.")]
        ErrorMessage_UnableEditStockAssemblyCauseUnknownError,
        [CYDETOR.Localization.DefaultString("Unable to get Stock Assembly Key = {0} because of unknown error {1}.")]
        ErrorMessage_UnableGetStockAssemblyKeyCauseUnknownError,
        /// <summary>
        /// Follows the same .log pattern as ErrorMessage_RecalculateStockCostingError, this time
        /// for the document-cost update.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Update Stock Document Cost Error for {0} at {1}.log")]
        ErrorMessage_UpdateStockDocumentCostError,
        [CYDETOR.Localization.DefaultString("You have chosen to change the selected Stock Items to new costing method, do you really want to continue?")]
        ConfirmMessage_ChangeSelectedStockItems,
        [CYDETOR.Localization.DefaultString("Do you really want to cancel Recalculate Stock Costing now?")]
        ConfirmMessage_CancelRecalculateStockCosting,
        [CYDETOR.Localization.DefaultString("There are some errors after recalculated the stock costing, press OK to view the log file.")]
        ShowMessage_RecalculatedError,
        [CYDETOR.Localization.DefaultString("There are some errors during Update Stock Document Cost, press OK to view the log file.")]
        ShowMessage_UpdateStockDocumentCostError,
        [CYDETOR.Localization.DefaultString("Current Item: {0}/{1} (ItemCode: {2})")]
        Code_CurrentItem,
        /// <summary>
        /// In Windows Forms text the ampersand is not shown; it marks the next letter as the access
        /// key, so this reads Calculate with the a underlined. Code_Cancel works the same way.
        /// </summary>
        [CYDETOR.Localization.DefaultString("C&alculate")]
        Code_Calculate,
        [CYDETOR.Localization.DefaultString("C&ancel")]
        Code_Cancel,
        [CYDETOR.Localization.DefaultString("Recalculate Stock Costing was cancelled by user.")]
        Code_RecalculateWasCancelled,
        [CYDETOR.Localization.DefaultString("Recalculate Stock Costing")]
        Code_RecalculateStockCosting,
        /// <summary>
        /// Takes hours, minutes, seconds and milliseconds. An elapsed 3,723,456 ms splits into 1
        /// hour (3,600,000), 2 minutes (120,000), 3 seconds (3,000) and 456 milliseconds.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Recalculate Stock Costing completed in {0} hour(s) {1} minute(s) {2} seconds {3} milliseconds.")]
        Code_RecalculateCompleted,

        [CYDETOR.Localization.DefaultString("{0} running on Recalculate Stock Costing.")]
        RunningRecalculateStockCosting,
        [CYDETOR.Localization.DefaultString("Item Code")]
        ItemCode,
        [CYDETOR.Localization.DefaultString("Item Group")]
        ItemGroup,
        [CYDETOR.Localization.DefaultString("Item Type")]
        ItemType,
        [CYDETOR.Localization.DefaultString("Recalculate Stock Costing")]
        RecalculateStockCosting,
        [CYDETOR.Localization.DefaultString("Filter Options: ")]
        FilterOptions,
        [CYDETOR.Localization.DefaultString("Change to New Costing Method: ")]
        ChangeToNewCostingMethod,
        [CYDETOR.Localization.DefaultString("Update Document Cost Options: ")]
        UpdateDocumentCostOptions,
        [CYDETOR.Localization.DefaultString("Recalculate Options: ")]
        RecalculateOptions,
        [CYDETOR.Localization.DefaultString("Costing Method: ")]
        CostingMethod,
        [CYDETOR.Localization.DefaultString("Fixed Cost")]
        FixedCost,
        [CYDETOR.Localization.DefaultString("Weighted Average")]
        WeightedAverage,
        [CYDETOR.Localization.DefaultString("FIFO")]
        FIFO,
        [CYDETOR.Localization.DefaultString("LIFO")]
        LIFO,
        [CYDETOR.Localization.DefaultString("Most Recently")]
        MostRecently,
        [CYDETOR.Localization.DefaultString("Update Document Cost")]
        UpdateDocumentCost,
        [CYDETOR.Localization.DefaultString("Update Stock Document Cost")]
        UpdateStockDocumentCost,
        [CYDETOR.Localization.DefaultString("Automatic Reorder Transaction Sequence")]
        AutomaticReorderTransactionSequence,

        /// <summary>
        /// The last three texts each take one argument for a summary: an end date, a success count
        /// and a failure count.
        /// </summary>
        [CYDETOR.Localization.DefaultString("End Date: {0}")]
        EndDate,
        [CYDETOR.Localization.DefaultString("Success Item(s): {0}")]
        SuccessItems,
        [CYDETOR.Localization.DefaultString("Fail Item(s): {0}")]
        FailItems
    }

}
