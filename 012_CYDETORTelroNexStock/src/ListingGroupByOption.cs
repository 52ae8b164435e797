using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Option for Listing Group By, e.g Date, Month, Year
    /// </summary>
    [LocalizableString]   
    public enum ListingGroupByOption
    {
        /// <summary>
        /// None is zero, so an unset value means no grouping.
        /// </summary>
        [DefaultString("None")]        
        None = 0,
        [DefaultString("Date")]        
        Date = 1,
        [DefaultString("Month")]        
        Month = 2,
        [DefaultString("Year")]        
        Year = 3
    }
}
