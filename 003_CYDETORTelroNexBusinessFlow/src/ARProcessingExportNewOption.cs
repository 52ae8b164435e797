/*
 * Two localizable enums whose members each carry a default display string; only the grouping enum
 * has a None member.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow {
    [LocalizableString]
    public enum ARProcessingGroupByOption {
        [DefaultString("None")] None,
        [DefaultString("Item Code")] ItemCode,
        [DefaultString("Item Group")] ItemGroup,
        [DefaultString("Item Type")] ItemType,
    }

    [LocalizableString]
    public enum ARProcessingSortByOption {
        /// <summary>
        /// ItemCode is value 0 here, so an uninitialized sort option means Item Code, while an
        /// uninitialized group option means None.
        /// </summary>
        [DefaultString("Item Code")] ItemCode,
        [DefaultString("Item Group")] ItemGroup,
        [DefaultString("Item Type")] ItemType,
    }
}
