/*
 * Chooses whether an item price update asks the user first. UpdateWithConfirmationMsg is zero, so
 * an unset value means asking.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [LocalizableString()]
    public enum UpdateItemPriceConfirmationOption
    {
        [DefaultString("Ask user to confirm the update.")]
        UpdateWithConfirmationMsg,

        [DefaultString("Just update the item price without user confirmation.")]
        UpdateWithoutConfirmationMsg,
    }
}
