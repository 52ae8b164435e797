// Stand-in for WindowsInstaller MsiOpenPackageFlags: the options of MsiOpenPackageEx that the
// callers pass (Windows Installer's MSIOPENPACKAGEFLAGS values).
namespace WindowsInstaller
{
    public enum MsiOpenPackageFlags
    {
        None = 0,
        IgnoreMachineState = 1,
    }
}
