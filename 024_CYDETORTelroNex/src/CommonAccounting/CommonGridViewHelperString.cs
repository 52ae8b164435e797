/*
 * Lists localizable captions for filtering a grid, each with its default text; FilteredBy is a
 * bare prefix, while FilteredByCurrentUser is the complete phrase.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.CommonAccounting
{
    #region CommonGridViewHelperString
    [LocalizableString]
    public enum CommonGridViewHelperString
    {
        [DefaultString("Filtered by Current User")]
        FilteredByCurrentUser,
        [DefaultString("Filtered by")]
        FilteredBy,
        [DefaultString("Agent")]
        Agent,
        [DefaultString("Current User")]
        CurrentUser,
        [DefaultString("Filter by Acc No.")]
        FilterByAccNo,
        
    }
    #endregion
}
