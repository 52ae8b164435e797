/*
 * Declares a parameterless delegate type that returns a bool.
 */
namespace CYDETOR.TelroNex.MainPageOrganizer
{
    public delegate bool DelegateFunctionVisible();
}
