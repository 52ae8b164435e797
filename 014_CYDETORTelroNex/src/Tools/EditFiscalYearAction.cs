/*
 * Fiscal-year edit modes; the members take the implicit values 0, 1 and 2 in declaration order.
 */
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Tools
{
    public enum EditFiscalYearAction
    {
        NewPreviousFiscalYear,
        NewNextFiscalYear,
        EditFiscalYear
    }
}
