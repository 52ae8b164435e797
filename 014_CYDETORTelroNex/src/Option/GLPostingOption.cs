using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// Chooses which description is written to ledger postings. PostDoubleEntryAccountDescription
    /// is value 0 and so is the default; reordering changes the meaning of any stored setting.
    /// </summary>
    [LocalizableString]
    public enum GLPostingOption
    {
        /// <summary>
        /// Post Double Entry Account Description
        /// </summary>
        [DefaultString("Post Double Entry Account Description")]
        PostDoubleEntryAccountDescription,

        /// <summary>
        /// Post Detail Description
        /// </summary>
        [DefaultString("Post Detail Description")]
        PostDetailDescription,

        /// <summary>
        /// Post Document Description
        /// </summary>
        [DefaultString("Post Document Description")]
        PostDocumentDescription,
    }


}
