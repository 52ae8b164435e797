/*
 * Declares the cancel S/O multi-select texts: a "{0} selected" count caption at value 0 and a
 * "Nothing was selected." error at value 1.
 */
using CYDETOR.Localization;
using System.Windows.Forms;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectCancelSOStringId
    [LocalizableString]
    public enum MultiSelectCancelSOStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion
}
