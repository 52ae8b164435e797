/*
 * Provides the texts for checking and fixing stock balance quantities: a refusal for non-admin
 * users, a confirmation whose four counts fill {0} to {3} in the order ItemUOM, ItemBatch,
 * ItemBalQty, ItemBatchBalQty, and the outcome messages.
 */
using System.Xml.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    [LocalizableString]
    public enum FixInconsistentBalQtyStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,
        /// <summary>
        /// {0}, {1}, {2}, {3} count records
        /// </summary>
        [DefaultString("We have found the following inconsistency balance quantity. {0} records in ItemUOM table, {1} records in ItemBatch table, {2} records in ItemBalQty table, and {3} records in ItemBatchBalQty table.\n\nDo you want to fix the problem?")]
        ConfirmMessage_FixInconsistencyBalQty,
        /// <summary>
        /// Fixed and not-found are two alternative outcome texts, and neither takes a value.
        /// </summary>
        [DefaultString("All Inconsistent Stock Balance Quantity are fixed.")]
        ShowMessage_InconsistentBalQtyFixed,
        [DefaultString("No Inconsistent Stock Balance Quantity are found.")]
        ShowMessage_InconsistentBalQtyNoFound,
        [DefaultString("Consignment Balance Quantity Table is successfully rebuilt.")]
        ShowMessage_RebuiltConsigmentBalQty
    }
}
