namespace CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis
{
    /// <summary>
    /// The query shape MonthlyPurchaseAnalysisFormHelper.GetSQLType picks: creditor groupings only,
    /// item groupings only, or both. With no second level, the criteria's GroupType (1 when the
    /// creditor side is chosen) decides between the first two.
    /// </summary>
    public enum MonthlyPurchaseAnalysisType
    {
        GroupByCreditor = 1,
        GroupByItem = 2,
        GroupByAll = 3
    }

    /// <summary>
    /// The creditor-side entries of the grouping lists, by index: the first five (0 to 4), which
    /// GetSQLType counts as creditor groupings (a first level above 4 is an item grouping).
    /// </summary>
    public enum MonthlyPurchaseAnalysisCreditorGroup
    {
        CreditorCode = 0,
        PurchAgent = 1,
        Area = 2,
        CreditorType = 3,
        PurchaseLocation = 4
    }

    /// <summary>
    /// The item-side entries of the grouping lists, by index, following the creditor ones (5 to 8).
    /// </summary>
    public enum MonthlyPurchaseAnalysisItemGroup
    {
        ItemGroup = 5,
        ItemCode = 6,
        ItemType = 7,
        ItemLocation = 8
    }
}
