/*
 * Holds two not-found errors, one for a document and one for a record. The second has the same
 * text as ShowMessage_RecordDoesNotExist in the capital goods strings.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GiftRule {
    [LocalizableString]
    public enum FormGiftCmdStringId {
        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_UnableToFindDocument,

        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist
    }
}
