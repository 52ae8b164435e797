using System;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    #region AdvancedSearchStringId
    /// <summary>
    /// Enum Ids for the Search(Window)
    /// </summary>
    [LocalizableString]
    internal enum AdvancedSearchStringId
    {
        /// <summary>
        /// IncorrectSettingFile
        /// </summary>
        [DefaultString("Incorrect Advanced Search Setting File")]
        ShowMessage_IncorrectSettingFile,

        /// <summary>
        /// Invalid Setting File
        /// </summary>
        [DefaultString("Invalid Advanced Search Setting File")]
        ShowMessage_InvalidSettingFile
    }
    #endregion

    #region MatchingMethod Enum
    /// <summary>
    /// The text for each member names its logic, OR or AND, so users can see how several criteria
    /// are combined.
    /// </summary>
    [LocalizableString]
    internal enum MatchingMethod
    {
        /// <summary>
        /// OR
        /// </summary>
        [DefaultString("Match either one of the above criteria (OR)")]
        ShowMessage_MatchEitherOneCriteria,

        /// <summary>
        /// AND
        /// </summary>
        [DefaultString("Match all of the above criteria (AND)")]
        ShowMessage_MatchAllCriteria,
    }
    #endregion
}
