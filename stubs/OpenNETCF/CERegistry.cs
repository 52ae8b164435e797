// Stand-in for OpenNETCF's CERegistry, the registry of the connected Pocket PC: with no device
// (see RAPI.cs) opening a key throws RAPIException.
using System;

namespace OpenNETCF.Desktop.Communication
{
    public static class CERegistry
    {
        public static readonly CERegistryKey LocalMachine = new CERegistryKey();
    }

    public class CERegistryKey : IDisposable
    {
        public CERegistryKey OpenSubKey(string name)
        {
            throw new RAPIException("Not connected to a device.");
        }

        public object GetValue(string name)
        {
            throw new RAPIException("Not connected to a device.");
        }

        public void Dispose()
        {
        }
    }
}
