// Written for round 14: the texts of FormRecompressGLTransactionIDTrash, which came without any
// (the window is not part of the project). Ids follow member order, so new texts go last.

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    [LocalizableString]
    public enum RecompressGLTransactionIDTrashFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,
        [DefaultString("Recompress G/L Transaction ID Trash completed successfully.")]
        ShowMessage_SuccessRecompressGLTrxIDTrash,
        [DefaultString("Recompress G/L Transaction ID {0}")]
        RecompressGLTrxID,
        [DefaultString("{0} record(s) could not be recompressed; see the error log.")]
        ErrorMessage_RecordsNotRecompressed,
    }
}
