/*
 * Declares the cancel P/O multi-select texts: a "{0} selected" count caption at value 0 and a
 * "Nothing was selected." error at value 1.
 */
using CYDETOR.Localization;
using System.Windows.Forms;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectCancelPOStringId
    [LocalizableString]
    public enum MultiSelectCancelPOStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion
}
