/*
 * Lists the sort keys for a detail listing, each with DefaultString display text. There is no None
 * member, so DocumentNo, at 0, is the enum's default value.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Option for Detail Listing Sort By
    /// </summary>
    [LocalizableString]   
    public enum DetailListingSortByOption
    {
        [DefaultString("Document No")]        
        DocumentNo = 0,
        [DefaultString("Date")]        
        Date = 1,
        [DefaultString("Item Code")]
        ItemCode = 2,
        [DefaultString("Item Group")]
        ItemGroup = 3,
        [DefaultString("Item Type")]
        ItemType = 4,
        [DefaultString("Location")]
        Location = 5,
        [DefaultString("Project No")]
        ProjectNo = 6,
        [DefaultString("Department No")]
        DepartmentNo = 7  
    }
}
