/*
 * Credit term kinds: cash, COD, due in days, due next month.
 */
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Document
{
    public enum CreditTermType
    {
        Cash,
        COD,
        DueInNumberOfDays,
        DueOnNextMonth
    }

}
