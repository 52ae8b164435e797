/*
 * Localizable messages for database maintenance: a validation error, a check that no other users
 * are connected, completion times for index rebuild and shrink, the resulting size, and a refusal
 * to close while work runs.
 */
using System;
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools
{
    #region SQLDatabaseMaintFormStringId

    [LocalizableString]
    public enum SQLDatabaseMaintFormStringId
    {
        [DefaultString("Please choose at least one operation from Intelligent Rebuild Index and Shrink Database to perform.")]
        ErrorMessage_ChooseOperationToPerform,
        [DefaultString("Please make sure there is no other users using {0}. Do you want to continue?")]
        ConfirmMessage_EnsureNoUsersUse,
        /// <summary>
        /// Each operation has three completion wordings: hours, minutes and seconds; minutes and
        /// seconds; or seconds only. The caller passes as many arguments as the chosen wording has.
        /// The rebuild texts end without a full stop, the shrink texts with one.
        /// </summary>
        [DefaultString("Rebuild Index completed in {0} hours, {1} minutes, {2} seconds")]
        RebuildIndexCompletedInHours,
        [DefaultString("Rebuild Index completed in {0} minutes, {1} seconds")]
        RebuildIndexCompletedInMinutes,
        [DefaultString("Rebuild Index completed in {0} seconds")]
        RebuildIndexCompletedInSeconds,
        [DefaultString("Shrink Database completed in {0} hours, {1} minutes, {2} seconds.")]
        ShrinkDatabaseCompletedInHours,
        [DefaultString("Shrink Database completed in {0} minutes, {1} seconds.")]
        ShrinkDatabaseCompletedInMinutes,
        [DefaultString("Shrink Database completed in {0} seconds.")]
        ShrinkDatabaseCompletedInSeconds,
        /// <summary>
        /// Takes two arguments: the new size in {0} and the unallocated space in {1}.
        /// </summary>
        [DefaultString("New Database Size is {0}, Unallocated Space is {1}.")]
        InfoMessage_DatabaseSizeAndUnallocatedSpace,
        [DefaultString("Unable to close current window as some operations are still running.")]
        ErrorMessage_UnableToCloseWindow,
    }

    #endregion // SQLDatabaseMaintFormStringId
}
