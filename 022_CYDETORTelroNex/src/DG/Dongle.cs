using System;

namespace CYDETOR.TelroNex.DG
{
    /// <summary>
    /// Finds the USB licence key (dongle), on this computer or through the dongle server named in
    /// the account book (RegistryID.Misc.DongleServerName/DongleServerPort). The key's driver is
    /// a Windows device library that is not part of this project, so this stand-in finds no key:
    /// every search answers "not found" and no serial number is read. The dongle server is reached
    /// the same way as DGChecker reaches it (remoting, tcp://server:port/dongle.rem); with no key
    /// behind it, it finds none either.
    /// </summary>
    public static class Dongle
    {
        public static bool FindLocalDongle()
        {
            return new LocalDongle().GetSN() != null;
        }

        /// <summary>
        /// A server that cannot be reached counts as no key found.
        /// </summary>
        public static bool FindServerDongle(string server, int port)
        {
            return GetServerDongleSerialNumber(server, port) != null;
        }

        /// <summary>
        /// The 3-byte serial of the local key, or null when there is none.
        /// </summary>
        public static byte[] GetLocalDongleSerialNumber()
        {
            return new LocalDongle().GetSN();
        }

        public static byte[] GetServerDongleSerialNumber(string server, int port)
        {
            if (string.IsNullOrEmpty(server))
                return null;
            try
            {
                IDongle remote = (IDongle)Activator.GetObject(typeof(IDongle), "tcp://" + server + ":" + port + "/dongle.rem");
                return remote.GetSN();
            }
            catch
            {
                return null;
            }
        }
    }

    /// <summary>
    /// The key plugged into this computer. With no key driver on this machine it answers as an
    /// empty USB port does: nothing to read (null) and every write fails (-1).
    /// </summary>
    internal sealed class LocalDongle : IDongle
    {
        public byte[] ReadAll()
        {
            return null;
        }

        public int WriteAll(byte[] buffer)
        {
            return -1;
        }

        public int Read(byte address)
        {
            return -1;
        }

        public int Write(byte address, byte val)
        {
            return -1;
        }

        public byte[] Encrypt(byte seed, byte[] buffer)
        {
            return null;
        }

        public byte[] Decrypt(byte seed, byte[] buffer)
        {
            return null;
        }

        public byte[] GetSN()
        {
            return null;
        }
    }

    /// <summary>
    /// Counters and integrity checks shared by every DGChecker. ReadLCPModule counts decryptions
    /// in c1 and failures in c2 (bad data) and c3 (exceptions); DetectDG2 reports InvalidDLL once
    /// either failure counter is non-zero. CheckImport and CheckFile verify the key's driver
    /// library; with no driver on this machine both fail.
    /// </summary>
    internal static class DongleShared
    {
        internal static int c1;
        internal static int c2;
        internal static int c3;

        internal static bool CheckImport()
        {
            return false;
        }

        internal static bool CheckFile()
        {
            return false;
        }
    }
}
