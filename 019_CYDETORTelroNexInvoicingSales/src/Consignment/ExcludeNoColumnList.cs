/*
 * Declares an enum with two members: Exclude3ColumnList is 0 and Exclude4ColumnList is 1.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    public enum ExcludeNoColumnList
    {
        Exclude3ColumnList,
        Exclude4ColumnList
    }
}
