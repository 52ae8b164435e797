/*
 * Declares one localizable message whose default text reports a transferred quantity going over a
 * limit.
 */
using CYDETOR.Data;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing
{
    #region StringIds
    [LocalizableString]
    public enum HelperStringId
    {
        [DefaultString("Quantity for transfered is exceed limit.")]
        ErrorMessage_QuantityTransferedExceedLimit,
    } 
    #endregion
}
