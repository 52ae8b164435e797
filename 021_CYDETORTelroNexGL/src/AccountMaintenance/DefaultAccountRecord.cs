/*
 * Plain pair of an integer ID and a name, with public fields and no checks.
 */
using System;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    public class DefaultAccountRecord
    {
        public Int32 ID;
        public String Name;
    }
}
