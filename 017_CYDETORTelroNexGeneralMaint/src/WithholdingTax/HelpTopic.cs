namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Help topics named by constant rather than by a literal page name; the page names follow the
    /// help file's pattern (the screen's title joined by underscores, ".htm").
    /// </summary>
    public static class HelpTopic
    {
        public const string WithholdingTaxMaintenance = "Withholding_Tax_Maintenance.htm";
    }
}
