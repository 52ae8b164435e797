/*
 * Default text for a duplicate batch number.
 */
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Common
{
    [LocalizableString]
    internal enum ItemBatchNoStringId
    {
        [DefaultString("Duplicate Batch No.")]
        DuplicateBatchNo
    }
}
