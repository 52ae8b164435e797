using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Stock Expiry Item Type By
    /// </summary>    
    [LocalizableString]
    public enum ExpiryItemBy
    {
        /// <summary>
        /// Is By Expiry Date
        /// </summary>
        [DefaultString("Expiry Date")]    
        ExpiryDate = 0,
        /// <summary>
        /// Is By Last Sale Date
        /// </summary>
        [DefaultString("Last Sale Date")]   
        LastSaleDate = 1       
    }
}
