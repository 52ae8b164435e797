using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Option for Listing Sort By
    /// </summary>
    [LocalizableString]   
    public enum ListingSortByOption
    {
        /// <summary>
        /// Document No is zero and so the default sort.
        /// </summary>
        [DefaultString("Document No")]        
        DocumentNo = 0,
        [DefaultString("Date")]        
        Date = 1
    }
}
