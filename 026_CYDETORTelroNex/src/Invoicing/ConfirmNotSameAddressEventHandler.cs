/*
 * Parameterless bool callback; with several handlers attached, the last one's result wins.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate bool ConfirmNotSameAddressEventHandler();
}
