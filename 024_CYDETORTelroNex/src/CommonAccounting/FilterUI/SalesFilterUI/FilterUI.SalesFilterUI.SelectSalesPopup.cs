/*
 * Declares the texts of the bonus point adjustment multi-select: a "{0} selected" count caption
 * and an error shown for an empty selection.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.CommonAccounting.FilterUI.SalesFilterUI
{
    #region MultiSelectBonusPointAdjustmentStringId
    [LocalizableString]
    public enum MultiSelectBonusPointAdjustmentStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion

}
