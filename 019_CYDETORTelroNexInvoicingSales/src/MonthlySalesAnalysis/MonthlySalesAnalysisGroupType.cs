namespace CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis
{
    /// <summary>
    /// Which side a single-level monthly sales analysis groups on; MonthlySalesAnalysisCriteria
    /// keeps it as an int (GroupType, 1 when new) and the form helper reads 1 as debtor and any
    /// other value as item.
    /// </summary>
    public enum MonthlySalesAnalysisGroupType
    {
        Debtor = 1,
        Item = 2
    }
}
