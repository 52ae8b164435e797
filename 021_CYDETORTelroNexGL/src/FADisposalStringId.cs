/*
 * Holds the validation errors, the delete confirmation and the opened, created, updated and
 * deleted messages for fixed asset disposal, each with default English text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum FADisposalStringId
    {
        [DefaultString("Empty Fixed Asset Account No. is not allowed.")]
        ErrorMessage_FixedAssetCannotEmpty,
        [DefaultString("Invalid Transaction Date.")]
        ErrorMessage_InvalidTransactionDate,
        [DefaultString("The Currency Rate is not allowed less than 0.")]
        ErrorMessage_CurrencyRateCannotLessThan0,
        [DefaultString("Do you want to delete Fixed Asset Account No. {0} ?")]
        ConfirmMessage_DeleteFixedAsset,
        [DefaultString("{0} opened Fixed Asset Disposal window.")]
        OpenedFixedAssetDisposalWindow,
        /// <summary>
        /// {0} fills the sentence subject and {1} names the disposal. The created, updated and
        /// deleted messages each need both arguments.
        /// </summary>
        [DefaultString("{0} created new Fixed Asset Disposal {1}.")]
        CreatedFixedAssetDisposal,
        [DefaultString("{0} updated Fixed Asset Disposal {1}.")]
        UpdatedFixedAssetDisposal,
        [DefaultString("{0} deleted Fixed Asset Disposal {1}.")]
        DeletedFixedAssetDisposal
    }
}
