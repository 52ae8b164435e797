/*
 * Callback signature for the uninstall menu, handed the PlugInInfo it concerns.
 */
namespace CYDETOR.TelroNex.PlugIn
{
    public delegate void UninstallMenuEventHandler(PlugInInfo info);
}
