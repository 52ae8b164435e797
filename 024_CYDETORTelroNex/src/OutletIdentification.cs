/*
 * Outlet roles with fixed values: None 0, HQ 1, Outlet 2, HQAndOutlet 3.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    public enum OutletIdentification
    {
        None = 0,
        HQ = 1,
        Outlet = 2,
        HQAndOutlet = 3
    }
}
