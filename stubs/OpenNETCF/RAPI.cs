// Stand-in for OpenNETCF's RAPI, the desktop's link to a Pocket PC: no device is ever present, so
// it never connects, and every device call throws RAPIException as an unconnected link does.
using System;

namespace OpenNETCF.Desktop.Communication
{
    public class RAPI : IDisposable
    {
        public enum RAPIFileAttributes
        {
            Normal = 0x80,
            Directory = 0x10
        }

        public bool DevicePresent
        {
            get { return false; }
        }

        public bool Connected
        {
            get { return false; }
        }

        /// <summary>
        /// Only a present device can be connected; there is none.
        /// </summary>
        public void Connect(bool sync)
        {
        }

        public void Disconnect()
        {
        }

        public bool DeviceFileExists(string remoteFileName)
        {
            throw NotConnected();
        }

        public RAPIFileAttributes GetDeviceFileAttributes(string remoteFileName)
        {
            throw NotConnected();
        }

        public void CreateDeviceDirectory(string path)
        {
            throw NotConnected();
        }

        public void CopyFileToDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            throw NotConnected();
        }

        public void CopyFileFromDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            throw NotConnected();
        }

        public void Invoke(string dllPath, string functionName, byte[] input, out byte[] output)
        {
            throw NotConnected();
        }

        public void Dispose()
        {
        }

        private static RAPIException NotConnected()
        {
            return new RAPIException("Not connected to a device.");
        }
    }

    public class RAPIException : Exception
    {
        public RAPIException(string message) : base(message)
        {
        }
    }
}
