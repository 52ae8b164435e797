/*
 * Adds an empty parameterless constructor to the partial DefaultAccessRightMap.
 */
namespace CYDETOR.TelroNex.Authentication
{
    public partial class DefaultAccessRightMap : AccessRightMap
    {
        public DefaultAccessRightMap()
        {
        }
    }
}
