/*
 * Defines the localizable group-by and sort-by choices for the Stock Transfer listing and detail
 * listing, each with its English default text. All four enums give explicit numbers counting up
 * from 0 without gaps. The same label can carry a different number in each enum, so a value must
 * be read back through its own enum type.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum StockTransferDetailListingGroupByOption
    {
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

        [DefaultString("From Location")]
        FromLocation = 7,

        [DefaultString("To Location")]
        ToLocation = 8,

        [DefaultString("Project No")]
        ProjectNo = 9,

        [DefaultString("Department No")]
        DepartmentNo = 10
    }

    [LocalizableString]
    public enum StockTransferDetailListingSortByOption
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

        [DefaultString("From Location")]
        FromLocation = 5,

        [DefaultString("To Location")]
        ToLocation = 6,

        [DefaultString("Project No")]
        ProjectNo = 7,

        [DefaultString("Department No")]
        DepartmentNo = 8
    }

    [LocalizableString]
    public enum StockTransferListingGroupByOption
    {
        [DefaultString("None")]
        None = 0,

        [DefaultString("Date")]
        Date = 1,

        [DefaultString("Month")]
        Month = 2,

        [DefaultString("Year")]
        Year = 3,

        [DefaultString("From Location")]
        FromLocation = 4,

        [DefaultString("To Location")]
        ToLocation = 5
    }

    [LocalizableString]
    public enum StockTransferListingSortByOption
    {
        [DefaultString("Document No")]
        DocumentNo = 0,

        [DefaultString("Date")]
        Date = 1,

        [DefaultString("From Location")]
        FromLocation = 2,

        [DefaultString("To Location")]
        ToLocation = 3
    }
}
