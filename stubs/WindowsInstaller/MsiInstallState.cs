// Stand-in for WindowsInstaller MsiInstallState: Windows Installer's INSTALLSTATE values that the
// callers compare with (MsiQueryProductState's answer); the same values msi.c returns.
namespace WindowsInstaller
{
    public enum MsiInstallState
    {
        Unknown = -1,
        Default = 5,
    }
}
