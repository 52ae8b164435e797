/*
 * Callback signature for the install menu, handed the PlugInInfo it concerns.
 */
namespace CYDETOR.TelroNex.PlugIn
{
    public delegate void InstallMenuEventHandler(PlugInInfo info);
}
