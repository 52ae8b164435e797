/*
 * Declares value types for desktop-to-device communication: enums of numeric codes, struct layouts
 * and parameterless event delegates, with no logic of its own.
 */
namespace OpenNETCF.Desktop.Communication
{
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Each member's value is the index to query, not a measurement, and members are listed out of
    /// numeric order.
    /// </summary>
    public enum DeviceCaps : short
    {
        BitsPerPixel = 12,
        HorizontalResolution = 8,
        HorizontalSize = 4,
        VerticalResolution = 10,
        VerticalSize = 6
    }

    public enum PlatformType
    {
        /// <summary>
        /// This is the only named platform, so any other platform id read into a PlatformType field
        /// shows up as an unnamed numeric value.
        /// </summary>
        VER_PLATFORM_WIN32_CE = 3
    }

    /// <summary>
    /// These are the predefined Win32 registry root handle values, with the high bit set.
    /// </summary>
    internal enum RootKeys : uint
    {
        ClassesRoot = 0x80000000,
        CurrentUser = 0x80000001,
        LocalMachine = 0x80000002,
        Users = 0x80000003
    }

    public enum SystemFolders
    {
        Desktop = 0x10,
        Favorites = 6,
        Fonts = 20,
        Personal = 5,
        Programs = 2,
        Recent = 8,
        StartUp = 7
    }

    public delegate void ActiveHandler();

    public delegate void AnswerHandler();

    public delegate void DisconnectHandler();

    public delegate void ErrorHandler();

    /// <summary>
    /// Only this handler carries data, an IP address packed into an int.
    /// </summary>
    public delegate void IPAddrHandler(int IP);

    public delegate void InactiveHandler();

    public delegate void ListenHandler();

    public struct OSVERSIONINFO
    {
        /// <summary>
        /// Internal, so code outside this assembly cannot set the size field.
        /// </summary>
        internal int dwOSVersionInfoSize;
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
        public OpenNETCF.Desktop.Communication.PlatformType dwPlatformId;
    }

    public delegate void RAPIConnectedHandler();

    public struct STORE_INFORMATION
    {
        public int dwStoreSize;
        public int dwFreeSize;
    }

    public delegate void TerminatedHandler();
}
