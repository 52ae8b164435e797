/*
 * Declares the creditor multi-select texts: a "{0} selected" count caption at value 0 and a
 * "Nothing was selected." error at value 1.
 */
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectCreditorStringId
    [LocalizableString]
    public enum MultiSelectCreditorStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion
}
