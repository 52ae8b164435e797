/*
 * Holds one prompt asking the user to select a record, with a slot for what the selection is for.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GiftRule {
    [LocalizableString]
    public enum FormDialogGiftRuleStringId {
        [DefaultString("Please select one of the record for {0}.")]
        SelectRecord
    }
}
