/*
 * Two button choices, declared as int: YesNo is 0 and OK is 1.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public enum ConfirmInvalidItemQtyButtonType : int
    {
        YesNo, OK
    }
}
