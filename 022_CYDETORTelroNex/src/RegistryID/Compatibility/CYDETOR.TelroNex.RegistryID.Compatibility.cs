/*
 * Declares one setting, ID 131072 (0x20000), whose default is false.
 */
namespace CYDETOR.TelroNex.RegistryID.Compatibility
{
    public class UseNewItemMaintenance : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 131072;
            myDefaultValue = false;
        }
    }
}
