/*
 * Names the messages of an item opening balance screen and pairs each with its English default
 * text. They guard the filter step that must come before copying, generating or editing records,
 * check the required item, UOM and location, and cover serial number and sequence order problems.
 * The remaining texts are delete and bulk-generate confirmations.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum ItemOpeningStringId
    {
        /// <summary>
        /// Points the user to Auto Generate Opening Balance when a filter returns no record to
        /// copy.
        /// </summary>
        [DefaultString("Please select a record to copy. If don't have record after filter, please use Auto Generate Opening Balance.")]
        ErrorMessage_SelectRecordToCopy,
        /// <summary>
        /// Auto Generate depends on the current filter, so a changed filter requires filtering
        /// again before generating.
        /// </summary>
        [DefaultString("Filter criteria already change. Please click Filter button again before you can Auto Generate Item Opening Balance.")]
        ErrorMessage_FilterCriteriaChange,
        [DefaultString("Please do a Filter first.")]
        ErrorMessage_SelectFilter,
        [DefaultString("Please select a record first.")]
        ErrorMessage_SelectRecord,
        [DefaultString("Please select an ItemCode first.")]
        ErrorMessage_SelectItemCode,
        [DefaultString("Please filter a criteria first.")]
        ErrorMessage_FilterCriteria,
        [DefaultString("Serial No error.")]
        ErrorMessage_SerialNoError,
        [DefaultString("Sorry, unable to move since both records Sequence are same.")]
        ErrorMessage_UnableMove,
        [DefaultString("This item is don't have Serial No enable. Please enable it at Item Maintenance.")]
        ErrorMessage_SerialNoUnable,
        /// <summary>
        /// Unlike the "reopen this window" texts of other screens, this one says the grid refreshes
        /// itself.
        /// </summary>
        [DefaultString("Record(s) have been modified, and it is not possible to continue save the record successfully. The grid will now refresh.")]
        ErrorMessage_RecordModified,
        [DefaultString("Please fill in an Item Code")]
        ErrorMessage_FillItemCode,
        [DefaultString("Please fill in an UOM.")]
        ErrorMessage_FillUOM,
        [DefaultString("Please fill in Location.")]
        ErrorMessage_FillLocation,
        [DefaultString("Invalid ItemCode DocKey.")]
        ErrorMessage_InvalidDocKey,
        [DefaultString("Invalid Item Opening Key")]
        ErrorMessage_InvalidOpeningKey,
        [DefaultString("Filter Item code is not found.")]
        ErrorMessage_FilterItemCodeNotFound,
        /// <summary>
        /// Four arguments in order: {0} item code, {1} UOM, {2} location and {3} batch number.
        /// </summary>
        [DefaultString("Sequence for Item '{0}', UOM '{1}', Location '{2}', Batch No '{3}' is not correct.")]
        ErrorMessage_SequenceItemNotCorrect,
        [DefaultString("Item Code is not in Filter range.")]
        ErrorMessage_ItemCodeNotInFilterRange,
        [DefaultString("Location is not in Filter range.")]
        ErrorMessage_LocationNotInFilterRange,
        /// <summary>
        /// {0} is the count of records to be generated.
        /// </summary>
        [DefaultString("Total have {0} will be generate. This may take a few minutes. Are you sure want to continue?")]
        ConfirmMessage_TotalGenerate,
        [DefaultString("Are you sure you want to delete this Item Opening?")]
        ConfirmMessage_DeleteItemOpening,
        [DefaultString("Without select any filter may take several minutes to load the data. Are you sure you want to continue?")]
        ConfirmMessage_WithoutSelectFilter,
        /// <summary>
        /// Same four arguments as the sequence error above. This version asks whether the system
        /// should correct the sequence itself.
        /// </summary>
        [DefaultString("Sequence of Item '{0}', UOM '{1}', Location '{2}', Batch No '{3}' is not correct. Do you want system auto correct for you?")]
        ConfirmMessage_AutoCorrect,
        [DefaultString("Are you sure you want to delete all Item Openings in this grid?")]
        ConfirmMessage_DeleteAllItemOpenings
    }
}
