namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Full is 0, so an unassigned value means a full user, not a restricted one.
    /// </summary>
    public enum NetworkUserType
    {
        Full = 0,
        AccountOnly = 1,
        StockOnly = 2,

        /// <summary>
        /// The names the main program reads: the login's seat types, the main window's account and
        /// stock groups, and the home page's panels (NotApplicable sees both groups, Standard the
        /// accounting panels, GL the stock panel).
        /// </summary>
        FullUser = Full, AccountOnlyUser = AccountOnly, StockOnlyUser = StockOnly,
        Both = Full, Account = AccountOnly, Stock = StockOnly,
        NotApplicable = Full, Standard = AccountOnly, GL = StockOnly
    }
}
