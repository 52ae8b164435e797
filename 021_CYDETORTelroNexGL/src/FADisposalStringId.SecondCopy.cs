/*
 * Holds the localizable texts for the fixed asset disposal screen: validation errors, a delete
 * confirmation and activity messages.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    #region FADisposalStringId

    [LocalizableString]
    public enum FADisposalStringId
    {
        [DefaultString("Empty Fixed Asset Account No. is not allowed.")]
        ErrorMessage_FixedAssetCannotEmpty,      

        [DefaultString("Invalid Transaction Date.")]
        ErrorMessage_InvalidTransactionDate,

        /// <summary>
        /// The wording rejects only rates below 0, so a rate of exactly 0 falls outside this
        /// message.
        /// </summary>
        [DefaultString("The Currency Rate is not allowed less than 0.")]
        ErrorMessage_CurrencyRateCannotLessThan0,

        /// <summary>
        /// Takes one value, the account number, which is placed before the question mark.
        /// </summary>
        [DefaultString("Do you want to delete Fixed Asset Account No. {0} ?")]
        ConfirmMessage_DeleteFixedAsset,

        [DefaultString("{0} opened Fixed Asset Disposal window.")]
        OpenedFixedAssetDisposalWindow,

        /// <summary>
        /// The created, updated and deleted messages each take two values, filling {0} first and
        /// then {1}.
        /// </summary>
        [DefaultString("{0} created new Fixed Asset Disposal {1}.")]
        CreatedFixedAssetDisposal,

        [DefaultString("{0} updated Fixed Asset Disposal {1}.")]
        UpdatedFixedAssetDisposal,

        [DefaultString("{0} deleted Fixed Asset Disposal {1}.")]
        DeletedFixedAssetDisposal
    }

    #endregion
}
