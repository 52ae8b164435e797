/*
 * Declares the ARAP contra multi-select texts as an internal enum, so only this assembly sees
 * them: a "{0} selected" caption and an empty-selection error.
 */
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectARAPContraStringId
    [LocalizableString]
    internal enum MultiSelectARAPContraStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion
}
