namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Full is 0, so an unassigned value means a full user, not a restricted one.
    /// </summary>
    public enum NetworkUserType
    {
        Full = 0,
        AccountOnly = 1,
        StockOnly = 2
    }
}
