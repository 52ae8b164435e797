using System;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectCBESearchAccountStringId
    /// <summary>
    /// Enum Ids for the Multi Select CBE Search Account Form
    /// </summary>
    [LocalizableString]
    public enum MultiSelectCBESearchAccountStringId
    {
        /// <summary>
        /// {0} selected
        /// </summary>
        [DefaultString("{0} selected")]
        Selected,
        /// <summary>
        /// Nothing was selected.
        /// </summary>
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion
}
