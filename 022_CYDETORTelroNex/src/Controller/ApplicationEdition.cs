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
        // Editions a setup fixes in the Product Edition File: the home page keeps their own badge
        // (CYDETOR whatever the licence; SmartPOS while the licence grants no edition).
        CYDETOR,
        SmartPOS,
        // The licence windows' layouts (014 FormLicenseInfo, FormModuleSetting): the stock-only
        // layout and the free customised module selection. Neither grants a module: what a book
        // may use is what its licence holds (ModuleController.GetEditionModules).
        Stock,
        FreeCustomizedModuleEdition
    }
}
