/*
 * Declares the localizable texts of four multi-select popups: POS debit cards, auto-prompts,
 * vouchers and the fast selection menu. Each enum has the same two members, a count caption and an
 * empty-selection error.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.CommonAccounting.FilterUI.POSFilterUI
{
    #region MultiSelectPosDebitCardStringId
    [LocalizableString]
    public enum MultiSelectPosDebitCardStringId
    {
        /// <summary>
        /// With 3 substituted for the composite-format placeholder {0}, this reads "3 selected".
        /// </summary>
        [DefaultString("{0} selected")]
        Selected,
        /// <summary>
        /// As the second member it has the implicit value 1, after Selected at 0; inserting a
        /// member above it would shift that number.
        /// </summary>
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion

    #region MultiSelectPosAutoPromptStringId
    [LocalizableString]
    public enum MultiSelectPosAutoPromptStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion

    #region MultiSelectPosVoucherStringId
    [LocalizableString]
    public enum MultiSelectPosVoucherStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion

    #region MultiSelectFastSelectionMenuStringId
    [LocalizableString]
    public enum MultiSelectFastSelectionMenuStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion
}
