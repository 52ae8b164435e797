/*
 * Declares one setting, ID 135169 (0x21001), with a boolean default of false.
 */
namespace CYDETOR.TelroNex.RegistryID.Performance
{
    public class CalculateAgingInInvoicingReport : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 135169;
            myDefaultValue = false;
        }
    }
}
