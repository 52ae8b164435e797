/*
 * Triggers StaticInitialize once, via the runtime's static constructor, before this partial class
 * is first used.
 */
namespace CYDETOR.TelroNex.Authentication
{
    public partial class DefaultAccessRightMap : AccessRightMap
    {
        private static bool myInitializeDefaultAccessRightMap = false;

        static DefaultAccessRightMap()
        {
            StaticInitialize();
        }
    }
}
