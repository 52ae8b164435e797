/*
 * Declares the debtor area-code setting, ID 98320 (0x18010), defaulting to an empty string.
 */
namespace CYDETOR.TelroNex.RegistryID.DebtorDefault
{
    public class AreaCode : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98320;
            myDefaultValue = "";
        }
    }
}
