/*
 * Lists the grouping choices for a detail listing, from no grouping through date periods to item,
 * location, project and department fields; each member's DefaultString gives its display text.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Option for Listing Group By, e.g Department, Project
    /// </summary>
    [LocalizableString]   
    public enum DetailListingGroupByOption
    {
        /// <summary>
        /// None is 0, so it is the value a default-initialized field of this enum holds.
        /// </summary>
        [DefaultString("None")]        
        None = 0,
        [DefaultString("Date")]        
        Date = 1,
        [DefaultString("Month")]        
        Month = 2,
        [DefaultString("Year")]        
        Year = 3,
        [DefaultString("Item Code")]
        ItemCode = 4,
        [DefaultString("Item Group")]
        ItemGroup = 5,
        [DefaultString("Item Type")]
        ItemType = 6,
        [DefaultString("Location")]
        Location = 7,
        [DefaultString("Project No")]
        ProjectNo = 8,
        [DefaultString("Department No")]
        DepartmentNo = 9    
    }
}
