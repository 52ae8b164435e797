/*
 * Holds localizable error texts shown while choosing a sync profile before a change code runs.
 */
#region Using Clause

using CYDETOR.Localization;

#endregion Using Clause

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    [LocalizableString]
    public enum SyncProfileSelectionStringId
    {
        [DefaultString("Please select a Sync Profile.")]
        ErrorMessage_SelectSyncProfile,

        /// <summary>
        /// The limit in this text is five days since the last sync.
        /// </summary>
        [DefaultString("Last all outlet successed sync is more than five days. All outlet must successed sync before can continue Change Code.")]
        ErrorMessage_LastSuccessedSync,
    }
}
