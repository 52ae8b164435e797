namespace CYDETOR.TelroNex.Controller
{
    /// <summary>
    /// Original and Enterprise have no matching Edition flag in ModuleOptions; the others do.
    /// </summary>
    public enum ApplicationEdition
    {
        Original,
        Express,
        Account,
        Accountant,
        Basic,
        Pro,
        Premium,
        Ultimate,
        Enterprise,

        /// <summary>
        /// The names the login and the main window read: the standard edition is the original one
        /// (it shows no edition badge).
        /// </summary>
        StandardAccounting = Original, StandardEdition = Original, ExpressEdition = Express,
        AccountantEdition = Accountant
    }
}
