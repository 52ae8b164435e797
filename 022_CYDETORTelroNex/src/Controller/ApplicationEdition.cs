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
        Enterprise
    }
}
