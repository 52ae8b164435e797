namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// The outstanding listing's sort choice (StockAssemblyOrderOutstandingFormCriteria.SortBy,
    /// an int): 0 sorts by document number and any other value by date, as the criteria's
    /// readable text says; NoSort is a value the criteria never takes. Written from
    /// StockAssemblyOrderOutstandingSQL, which compares SortBy with these values.
    /// </summary>
    public enum ReportSortBy
    {
        NoSort = -1,
        ByNumber = 0,
        ByDate = 1
    }

    /// <summary>
    /// The outstanding listing's group choice (StockAssemblyOrderOutstandingFormCriteria.GroupBy,
    /// an int), in the order the criteria's readable text names them: 0 none, 1 item code, 2 item
    /// group, 3 item type, 4 location, 5 project, 6 department, 7 date, 8 month, 9 year.
    /// </summary>
    public enum ReportGroupBy
    {
        NoGroup,
        ByItem,
        ByItemGroup,
        ByItemType,
        ByLocation,
        ByProject,
        ByDepartment,
        ByDay,
        ByMonth,
        ByYear
    }
}
