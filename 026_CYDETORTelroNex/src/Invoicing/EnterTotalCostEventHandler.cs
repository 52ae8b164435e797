/*
 * Void callback handed one DataRow, which handlers can read or modify directly.
 */
using System.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    public delegate void EnterTotalCostEventHandler(DataRow row);
}
