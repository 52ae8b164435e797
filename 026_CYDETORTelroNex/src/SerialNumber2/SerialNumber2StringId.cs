/*
 * Holds localizable texts for serial number handling: cost recalculation progress, errors,
 * confirmations, warnings, status lines, short labels and inquiry log lines. Most members carry a
 * name prefix (ErrorMessage_, ConfirmMessage_, WarningMessage_, ShowMessage_, Status_ or Code_).
 * Templates carry numbered slots {0}, {1} and so on, which are filled by position. Values are
 * implicit by position, so adding members at the end keeps every existing value unchanged.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.SerialNumber2
{
    [LocalizableString()]
    public enum SerialNumber2StringId
    {
        /// <summary>
        /// The three cost texts each take the item code as {0} and the serial number as {1}.
        /// </summary>
        [DefaultString("Calculate cost of Item Code:{0}, Serial Number:{1}")]
        CalcItemCost,

        [DefaultString("Update cost of Item Code:{0}, Serial Number:{1}")]
        UpdateItemCost,

        [DefaultString("Reset cost of Item Code:{0}, Serial Number:{1}")]
        ResetItemCost,

        [DefaultString("Note")]
        Note,

        /// <summary>
        /// {0} follows the "Error(s):" label directly, with no space in between.
        /// </summary>
        [DefaultString("Error(s):{0}")]
        Errors,

        [DefaultString("Stock Item")]
        StockItem,

        [DefaultString("Recalculate serial number cost has been completed.")]
        ShowMessage_RecalculateSNCost,

        [DefaultString("Data Loading...")]
        DataLoading,

        /// <summary>
        /// The error texts begin here. A _Param variant adds the serial number as {0}, while its
        /// plain twin, such as ErrorMessage_SerialNumberExist, has no slot.
        /// </summary>
        [DefaultString("There are no record in SerialNoTrans Table.")]
        ErrorMessage_NoRecordInSerialNoTrans,

        [DefaultString("Unable to process doctype {0}.")]
        ErrorMessage_UnableProcessDocType,

        [DefaultString("Fail to find the Stock Transfer Document, DocKey={0}")]
        ErrorMessage_FailFindStockTransferDocument,

        [DefaultString("This SN range is transfered to another doc, delete is not allow.")]
        ErrorMessage_SNRangeHasTransfered_CannotDelete,

        /// <summary>
        /// Here {0} takes the maximum length, not the serial number.
        /// </summary>
        [DefaultString("Serial number exceeds maximum length of {0}.")]
        ErrorMessage_SerialNumberExceedMaxLength,

        [DefaultString("Serial Number '{0}' is already transfered to another document.")]
        ErrorMessage_SerialNumberHasTransfered,

        [DefaultString("The Serial Number already exist.")]
        ErrorMessage_SerialNumberExist,

        [DefaultString("Serial Number '{0}' is already exist.")]
        ErrorMessage_SerialNumberExist_Param,

        [DefaultString("Serial Number not exist.")]
        ErrorMessage_SerialNumberNotExist,

        [DefaultString("Serial Number '{0}' does not exist.")]
        ErrorMessage_SerialNumberNotExist_Param,

        [DefaultString("Serial Number '{0}' is already in use.")]
        ErrorMessage_SerialNumberUsed_Param,

        /// <summary>
        /// This text has no slots, so it cannot name which serial number failed.
        /// </summary>
        [DefaultString("Invalid batch or location value, batch and location must be match to from document.")]
        ErrorMessage_InvalidBatchOrLocation,

        [DefaultString("Serial Number '{0}' is already transfered to another document. Item code is not allowed to change.")]
        ErrorMessage_SerialNumberHasTransfered_CannotChange,

        /// <summary>
        /// {0} and {1} are the start and end serial numbers of a range. The size error below uses
        /// the same order.
        /// </summary>
        [DefaultString("The prefix/postfix of Start Serial Number '{0}' is not same with the prefix/postfix of End Serial Number '{1}'.")]
        ErrorMessage_PrefixNotSameofSerialNumber,

        [DefaultString("Start Serial Number is larger than End Serial Number.")]
        ErrorMessage_StartSNLargerThanEndSN,

        [DefaultString("Quantity must be larger than 0. Save aborted.")]
        ErrorMessage_QtyMustLargerThanZero,

        [DefaultString("Fatal error: Missing Serial Number Transaction.")]
        ErrorMessage_MissingSerialNumberTransaction,

        [DefaultString("The size of Start Serial Number '{0}' is not same with the size of End Serial Number '{1}'.")]
        ErrorMessage_SizeNotSameofSerialNumber,

        /// <summary>
        /// {2} is the location. The next member puts the batch number in that same third slot.
        /// </summary>
        [DefaultString("Serial Number '{0}' of Item Code '{1}' is already associated with Location '{2}'.")]
        ErrorMessage_SNOfItemCodeAssociatedWithLocation,

        [DefaultString("Serial Number '{0}' of Item Code '{1}' is already associated with Batch No. '{2}'.")]
        ErrorMessage_SNOfItemCodeAssociatedWithBatchNo,

        [DefaultString("Invalid Qty for Serial Number '{0}' of Item Code '{1}'.")]
        ErrorMessage_InvalidQtyForSNOfItemCode,

        /// <summary>
        /// The single-number and range forms mirror each other: {0} alone here, and {0} to {1} as
        /// range ends in the next member.
        /// </summary>
        [DefaultString("Serial Number '{0}' does not exist, negative balance quantity is not allowed. Save Aborted.")]
        ErrorMessage_InvalidQtyForSNNotExistSaveAborted,

        [DefaultString("Some of the serial numbers between '{0}' and '{1}' do not exist, negative balance quantity is not allowed. Save Aborted.")]
        ErrorMessage_InvalidQtyForSNsNotExistSaveAborted,

        /// <summary>
        /// {0} is the serial number and {1} the item code, the same order used by most two-argument
        /// texts here.
        /// </summary>
        [DefaultString("The action will cause the Serial Number '{0}' of Item Code '{1}' has a negative balance quantity, it is not allowed.")]
        ErrorMessage_InvalidQtyForSNOfItemCodeNotExist,

        [DefaultString("Serial Number '{0}' of Item Code '{1}' does not exist, you do not have the rights to issue the item.")]
        ErrorMessage_InvalidNoRightToIssueUnexistSN,

        /// <summary>
        /// Four slots in order: serial number, item code, location, batch number. The consignment
        /// variant below uses the same order.
        /// </summary>
        [DefaultString("Serial Number '{0}' of Item Code '{1}' with Location '{2}' and Batch Number '{3}' is already exist in the transaction.")]
        ErrorMessage_SNOfItemCodeWithLocationAndBatchNoExist,

        [DefaultString("Invalid Consignment Quantity for Serial Number '{0}' of Item Code '{1}'.")]
        ErrorMessage_InvalidConsignmentQty,

        [DefaultString("Serial Number '{0}' of Item Code '{1}' with Location '{2}' and Batch Number '{3}' has a invalid consignment quantity.")]
        ErrorMessage_InvalidConsignmentQtyOfItemCodeWithLocationAndBatchNo,

        [DefaultString("Serial Number '{0}' does not exist. Save aborted.")]
        ErrorMessage_SerialNumberNotExist_SaveAborted,

        [DefaultString("Serial Number '{0}' had been posted to Consignment. Save aborted.")]
        ErrorMessage_SerialNumberPosted_SaveAborted,

        [DefaultString("ItemCode '{0}' must have the same quantity of serial number with the quantity in the document. Save aborted.")]
        ErrorMessage_QtyOfSNMustSameWithQtyOfDoc_SaveAborted,

        /// <summary>
        /// {0} names the kind of value checked and {1} is the serial number. {2} and {3} are the
        /// ends of the valid range. The \n escape puts the note on a second line.
        /// </summary>
        [DefaultString("Invalid {0} for Serial Number '{1}'.\n(Note: Valid date range is from {2} to {3}.)")]
        ErrorMessage_InvalidForSerialNumber,

        [DefaultString("Item Code '{0}' is not a goods return, so you should not enter serial number.")]
        ErrorMessage_InvalidNonGoodsReturnSN,

        [DefaultString("Invalid DocType")]
        ErrorMessage_InvalidDocType,

        /// <summary>
        /// The ConfirmMessage_ texts end in a question and read as yes or no prompts. The
        /// WarningMessage_ texts cover the same not-exist cases as plain statements.
        /// </summary>
        [DefaultString("The Serial Number Quantity does not equal to the Required Quantity, do you still want to save?")]
        ConfirmMessage_SerialNumberQtyNotEqualRequiredQty,

        [DefaultString("Do you want to update the quantity in the document?")]
        ConfirmMessage_UpdateQty,

        [DefaultString("The Serial Number : {0} is not exist, do you still want to save it?")]
        ConfirmMessage_SerialNumberNotExist,

        /// <summary>
        /// {0} and {1} are the ends of a serial number range.
        /// WarningMessage_SomeSerialNumberNotExist uses the same pair.
        /// </summary>
        [DefaultString("There are some Serial Number in {0} - {1} is not exist, do you still want to save it?")]
        ConfirmMessage_SomeSerialNumberNotExist,

        [DefaultString("Serial Number {0} is not in the Available Serial Number list, do you still want to add?")]
        ConfirmMessage_SerialNumberNotAvailable,

        [DefaultString("The Serial Number : {0} is not exist.")]
        WarningMessage_SerialNumberNotExist,

        [DefaultString("There are some Serial Number in {0} - {1} is not exist.")]
        WarningMessage_SomeSerialNumberNotExist,

        [DefaultString("Please create 'ItemSerialNoDtl' Table in order to continue the process.")]
        ShowMessage_CreateItemSerialNoDtlTable,

        [DefaultString("Rebuild New Serial Number Tables is completed.")]
        ShowMessage_RebuildSerialNumber,

        /// <summary>
        /// {0} takes the duplicated serial numbers after the colon.
        /// </summary>
        [DefaultString("There are some Serial Number is duplicated. Serial number: {0}")]
        ShowMessage_SerialNumberDuplicated,

        [DefaultString("Serial Number {0} is already added.")]
        ShowMessage_SerialNumberAdded,

        [DefaultString("Please Select 1 of the Serial Number.")]
        ShowMessage_SelectSerialNumber,

        /// <summary>
        /// {0} takes the error count.
        /// </summary>
        [DefaultString("There are {0} error(s), do you want to view the detail of error?")]
        ShowMessage_ShowErrorDetail,


        /// <summary>
        /// The Status_ texts are progress lines. RebuildData and ReallocateDocDate take the item
        /// code as {0} and the serial number as {1}.
        /// </summary>
        [DefaultString("Rebuild data Item Code:{0}, SerialNo:{1}")]
        Status_RebuildData,

        [DefaultString("Save Item Serial Number Table.")]
        Status_SaveItemSerialNoTable,

        [DefaultString("Update Item Serial Number Table.It may be will take long time to save.")]
        Status_UpdateItemSerialNo,

        /// <summary>
        /// {0} is printed inside square brackets.
        /// </summary>
        [DefaultString("Delete Serial Number Transaction record:[{0}].")]
        Status_RemoveSNTransRecord,

        [DefaultString("Delete Item Serial Number Table")]
        Status_DeleteItemSN,

        [DefaultString("Delete Item Serial Number Detail Table")]
        Status_DeleteItemSNDtl,

        [DefaultString("Reallocate document date of Item Code:{0}, SerialNo:{1}")]
        Status_ReallocateDocDate,


        /// <summary>
        /// The Code_ members are short labels without slots.
        /// </summary>
        [DefaultString("Consign In")]
        Code_ConsignIn,

        [DefaultString("Consign Out")]
        Code_ConsignOut,

        [DefaultString("Save abort.")]
        Code_SaveAbort,

        [DefaultString("Manufactured Date")]
        Code_ManufacturedDate,

        [DefaultString("Expiry Date")]
        Code_ExpiryDate,

        [DefaultString("Last Sales Date")]
        Code_LastSalesDate,

        /// <summary>
        /// In the two inquiry texts {0} comes first, before the action described.
        /// </summary>
        [DefaultString("{0} opened Serial No. Transaction Inquiry window.")]
        OpenedSerialNoTransactionInquiryWindow,

        [DefaultString("{0} inquired on Serial No. Transaction.")]
        InquiredSerialNoTransaction,

        /// <summary>
        /// The figure 100000 is literal text rather than a {0} slot, so changing it means editing
        /// this string. The \n escape starts the second sentence on a new line, with a leading
        /// space.
        /// </summary>
        [DefaultString("The item code with serial number have more and over than 100000 records.\n Do you still want continue to load it? This may take a few seconds to load the records.")]
        OverSerialNumberRecords,
    }
}
