/*
 * Offers two home-page search choices with DefaultString texts, Account at 0 and Item at 1, so
 * default(HomePageDefaultSearchType) is Account.
 */
namespace CYDETOR.TelroNex
{
    using System.Runtime.CompilerServices;

    [CYDETOR.Localization.LocalizableString]
    public enum HomePageDefaultSearchType
    {
        [CYDETOR.Localization.DefaultString("Account")]
        Account,
        [CYDETOR.Localization.DefaultString("Item")]
        Item
    }
}
