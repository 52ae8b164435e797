/*
 * Localizable messages for rearranging general-ledger detail rows: row counts, per-line progress
 * and a completion time in three wordings.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    #region RearrangeGLDTLFormStringId

    [LocalizableString]
    public enum RearrangeGLDTLFormStringId
    {
        /// <summary>
        /// {2:n2} formats the third argument as a number with two decimals, so 12.5 shows as "12.50
        /// %".
        /// </summary>
        [DefaultString("Total number of rows deleted in GLDTL = {0} over {1} ({2:n2} %)")]
        TtlDeletedInGLDTL,
        [DefaultString("Total number of rows were updated Description = {0}")]
        TtlUpdatedDescription,
        [DefaultString("Rearrange General Ledger Transactions completed in {0} hours, {1} minutes, {2} seconds.")]
        InfoMessage_RearrangeGLTransInHours,
        [DefaultString("Rearrange General Ledger Transactions completed in {0} minutes, {1} seconds.")]
        InfoMessage_RearrangeGLTransInMinutes,
        [DefaultString("Rearrange General Ledger Transactions completed in {0} seconds.")]
        InfoMessage_RearrangeGLTransInSeconds,
        [DefaultString("Number of zero amount rows deleted = {0}")]
        NumOfZeroAmountRowsDeleted,
        /// <summary>
        /// The line number is argument {2} even though it prints first; source type and source key
        /// are {0} and {1}.
        /// </summary>
        [DefaultString("Process Line {2}: Source Type = {0}, Source Key = {1}")]
        ProcessLine,
    }

    #endregion // RearrangeGLDTLFormStringId
}
