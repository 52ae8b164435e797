using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Item Group Option for Listing Group Type with Batch Balance
    /// </summary>
    [LocalizableString]   
    public enum BatchGroupOption
    {
        /// <summary>
        /// Values are explicit because a saved option may hold the number, not the name.
        /// </summary>
        [DefaultString("Item Group")]
        ItemGroup = 0,
        [DefaultString("Item Type")]
        ItemType = 1,
        [DefaultString("Location")]
        Location = 2
    }

}
