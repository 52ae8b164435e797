// Stand-in for DevExpress DefaultBoolean: a three-state switch (true, false, or the owner's default).
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }
}
