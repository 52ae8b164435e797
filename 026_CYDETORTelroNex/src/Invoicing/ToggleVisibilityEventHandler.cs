/*
 * Callback that carries the requested visibility as a bool and returns nothing.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate void ToggleVisibilityEventHandler(bool visible);
}
