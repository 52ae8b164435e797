using System;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectDateStringId
    /// <summary>
    /// Enum Ids for the Multi Select Date Form
    /// </summary>
    [LocalizableString]
    enum MultiSelectDateStringId
    {
        /// <summary>
        /// None was selected
        /// </summary>
        [DefaultString("None was selected")]
        ErrorMessage_NoneSelected
    }
    #endregion
}
