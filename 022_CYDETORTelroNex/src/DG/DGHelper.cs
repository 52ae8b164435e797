namespace CYDETOR.TelroNex.DG
{
    /// <summary>
    /// Stand-in for the USB licence key's licence store: the registration code and LCP version the
    /// key holds, read at start-up and written when a licence is upgraded, on this computer or
    /// through the dongle server. The key's driver and the layout of the licence on the key are
    /// not part of this project (see Dongle), so this stand-in reads and writes nothing: with no
    /// key found it answers as DGChecker does for a missing key (3), and with a key it could not
    /// read it answers a read error (5); every write fails.
    /// </summary>
    public class DGHelper
    {
        private readonly string myServer;
        private readonly int myPort;

        public DGHelper(string server, int port)
        {
            myServer = server;
            myPort = port;
        }

        /// <summary>
        /// 0 with the key's registration code and LCP version when read; an error code otherwise,
        /// with an empty code and version 0.
        /// </summary>
        public int ReadLCPModule(out string regCode, out int lcpVersion)
        {
            regCode = "";
            lcpVersion = 0;
            bool found = string.IsNullOrEmpty(myServer) ? Dongle.FindLocalDongle() : Dongle.FindServerDongle(myServer, myPort);
            return found ? 5 : 3;
        }

        /// <summary>
        /// Writes the licence code for the product ID to the key; false when it was not written.
        /// </summary>
        public bool WriteAllToUSBKey(string licenseCode, string productId)
        {
            return false;
        }
    }
}
