/*
 * Defines localizable enums for consignment detail columns and for the options of the consignment
 * printing windows: grouping for the detail listing, grouping for the listing, and the listing's
 * report type. Each member's DefaultString gives its displayed text, and members count from 0 in
 * declaration order.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    [LocalizableString]
    public enum ConsignmentDetailColumnStringId
    {
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("UOM")]
        UOM,
        [DefaultString("Description")]
        Description,
        [DefaultString("Remark")]
        Remark,
        [DefaultString("Location")]
        Location,
        [DefaultString("Batch No.")]
        BatchNo,
        [DefaultString("Project No.")]
        ProjectNo,
        [DefaultString("Department No.")]
        DepartmentNo,
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Serial No List")]
        SerialNoList,
    };

    /// <summary>
    /// The detail listing can group by item code, item group, item type, location, project and
    /// department, which the header listing cannot; only the header listing offers Sales Location.
    /// </summary>
    [LocalizableString]
    public enum ConsignmentDetailListingGroupByOption
    {
        [DefaultString("None")]
        None,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Agent")]
        Agent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Date")]
        Date,
        [DefaultString("Month")]
        Month,
        [DefaultString("Year")]
        Year,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Location")]
        Location,
        [DefaultString("Project No")]
        ProjectNo,
        [DefaultString("Department No")]
        DepartmentNo
    }

    /// <summary>
    /// Nil is an alias of None, and both are 0. Enum.GetNames lists both names, but ToString on 0
    /// is not guaranteed to return either one, and Nil has no DefaultString of its own.
    /// </summary>
    [LocalizableString]
    public enum ConsignmentListingGroupByOption
    {
        [DefaultString("None")]
        None,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Agent")]
        Agent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Sales Location")]
        SalesLocation,
        [DefaultString("Date")]
        Date,
        [DefaultString("Month")]
        Month,
        [DefaultString("Year")]
        Year,
        // The consignment listing's name for no grouping.
        Nil = None
    }

    /// <summary>
    /// BatchPrintConsignment is 0 and PrintConsignmentListing is 1.
    /// </summary>
    [LocalizableString]
    public enum ConsignmentListingReportTypeOption
    {
        [DefaultString("Batch Print Consignment")]
        BatchPrintConsignment,
        [DefaultString("Print Consignment Listing")]
        PrintConsignmentListing
    }
}
