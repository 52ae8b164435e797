/*
 * Names the three ways a fiscal year can be added or edited.
 */
namespace CYDETOR.TelroNex.Tools.ManageFiscalYear
{
    public enum EditFiscalYearAction
    {
        NewPreviousFiscalYear,
        NewNextFiscalYear,
        EditFiscalYear
    }
}
