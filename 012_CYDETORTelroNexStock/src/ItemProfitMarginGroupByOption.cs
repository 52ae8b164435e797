using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Option for ItemProfitMargin Group By enum
    /// </summary>
    [LocalizableString]   
    public enum ItemProfitMarginGroupByOption
    {
        /// <summary>
        /// Same members and numbers as BatchGroupOption, yet a separate type, so one can change
        /// without the other.
        /// </summary>
        [DefaultString("Item Group")]
        ItemGroup = 0,
        [DefaultString("Item Type")]
        ItemType = 1,
        [DefaultString("Location")]
        Location = 2
    }

}
