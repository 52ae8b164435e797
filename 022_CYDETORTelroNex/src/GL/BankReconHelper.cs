using System.Data.SqlTypes;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.GL
{
    /// <summary>
    /// All applies no dimension filter; ByRange and ByIndividual select by range or by listed
    /// values.
    /// </summary>
    public enum DimensionType
    {
        All,
        ByRange,
        ByIndividual,

        /// <summary>
        /// Names other callers read for the same values (AccountBalance, the drill-down form, the
        /// financial reports' AccountInquiry: Custom and Selection are the listed values).
        /// </summary>
        NoFilter = All, Range = ByRange, List = ByIndividual, Custom = ByIndividual, Selection = ByIndividual,
        // and the GL (021) classes' names for a list of values.
        Explicit = ByIndividual, ListItems = ByIndividual, Multiple = ByIndividual, Selected = ByIndividual, Select = ByIndividual,
        // the cash flow statement's (005) name for a from-to range.
        One2One = ByRange
    }

    /// <summary>
    /// Reconciled follows Added or Modified.
    /// </summary>
    public enum BankReconStatus
    {
        Added,
        Modified,
        Reconciled
    }

}
