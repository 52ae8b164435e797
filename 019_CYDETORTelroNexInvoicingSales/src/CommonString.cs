/*
 * Collects shared label and message texts for the sales reports and forms as DefaultString entries
 * on one enum. Entries holding {0} are composite format strings with one slot for a value, such as
 * a date or a name. The rest are fixed captions or whole messages. Members take implicit values in
 * declaration order, so inserting one in the middle renumbers every member after it.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    [LocalizableString]
    public enum CommonString
    {
        /// <summary>
        /// FromDate and ToDate each take one argument in their {0} slot, so the text reads From
        /// Date: or To Date: followed by the supplied value.
        /// </summary>
        [DefaultString("From Date: {0}")]
        FromDate,

        [DefaultString("To Date: {0}")]
        ToDate,

        [DefaultString("Show in Local Currency")]
        ShowLocalCurrency,

        [DefaultString("Print: {0}")]
        Print,

        [DefaultString("Acc No")]
        AccNo,

        [DefaultString("Sales Agent")]
        SalesAgent,
        [DefaultString("Area Code")]
        AreaCode,
        [DefaultString("Currency Code")]
        CurrencyCode,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Project No.")]
        ProjectNo,
        [DefaultString("Department No.")]
        DepartmentNo,
        [DefaultString("Sales Location")]
        SalesLocation,
        [DefaultString("Stock Item")]
        StockItem,    
        [DefaultString("Stock Group")]
        StockGroup,
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Price Category")]
        PriceCategory,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Name")]
        DebtorName,
        [DefaultString("Area")]
        Area,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Item Location")]
        ItemLocation,
        [DefaultString("Stock Location")]
        StockLocation,
        [DefaultString("Debtor")]
        Debtor,
        [DefaultString("Stock Item Type")]
        StockItemType,
        [DefaultString("Location")]
        Location,
        /// <summary>
        /// Like FromDate, ReportDate takes one value in its {0} slot, and Print above does the
        /// same.
        /// </summary>
        [DefaultString("Report Date: {0}")]
        ReportDate,
        [DefaultString("Doc Date")]
        DocDate,
        [DefaultString("Doc No.")]
        DocNo,
        [DefaultString("Bonus Point Acc No.")]
        BonusPointAccNo,
        [DefaultString("Delivery Date")]
        DeliveryDate,
        [DefaultString("Date")]
        Date,
        [DefaultString("Department")]
        Department,
        [DefaultString("Group By")]
        GroupBy,
        /// <summary>
        /// None, Month and Year here repeat labels also declared on the group-by enums, but they
        /// are separate members of this enum with their own values.
        /// </summary>
        [DefaultString("None")]
        None,
        [DefaultString("Agent")]
        Agent,
        [DefaultString("Currency")]
        Currency,
        [DefaultString("Month")]
        Month,
        [DefaultString("Year")]
        Year,
        /// <summary>
        /// RecordDoesNotSelected and PostToGLConfirmation are whole messages rather than captions;
        /// the confirmation text warns that saving also posts to the G/L.
        /// </summary>
        [DefaultString("No record was selected.")]
        RecordDoesNotSelected,        
        [DefaultString("Do you really want to save the changes? Once save, it will also post to G/L.")]
        PostToGLConfirmation,
        [DefaultString("Include Item Package Detail")]
        ItemPackageDetailEnable,
        [DefaultString("Exclude Item Package Master Document")]
        ExcItemPackageMaster,
        /// <summary>
        /// The trailing comma after MemberNo is legal in C# and adds no member.
        /// </summary>
        [DefaultString("Member No.")]
        MemberNo,
    }
}
