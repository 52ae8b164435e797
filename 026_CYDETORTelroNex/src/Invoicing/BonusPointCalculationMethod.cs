using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Chooses how bonus points are worked out, if they are worked out at all.
    /// </summary>
    public enum BonusPointCalculationMethod
    {
        DoNotCalculate,
        CalculateBasedOnItemQuantity,
        CalculateBasedOnItemSubTotal,
        CalculateBasedOnDocumentTotal
    }
}
