/*
 * Lists the ways bonus points can be worked out: not at all, from item quantity, from item
 * subtotal, or from the document total. The later names are aliases with equal values, so two
 * names for one value cannot both be case labels in the same switch.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Invoicing
{
    public enum BonusPointCalculationMethod
    {
        DoNotCalculate,
        CalculateBasedOnItemQuantity,
        CalculateBasedOnItemSubTotal,
        CalculateBasedOnDocumentTotal,
        // Names SalesDocument.cs reads for the same values.
        DisableBonus = DoNotCalculate,
        BasedOnItemQty = CalculateBasedOnItemQuantity,
        BasedOnItemSubTotal = CalculateBasedOnItemSubTotal,
        BasedOnNetTotal = CalculateBasedOnDocumentTotal,
        // Names SalesDocument.SecondCopy.cs reads for the same values.
        NotApplicable = DoNotCalculate,
        EachItemQuantity = CalculateBasedOnItemQuantity,
        EachItemSubTotal = CalculateBasedOnItemSubTotal,
        NetTotalAmount = CalculateBasedOnDocumentTotal
    }
}
