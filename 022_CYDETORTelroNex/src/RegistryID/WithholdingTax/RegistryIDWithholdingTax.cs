/*
 * Declares five BaseRegistryID subclasses with consecutive IDs 0x900 to 0x904. Two percentage
 * settings default to the integer 0, two account settings default to the empty string, and one
 * flag defaults to false. Receipt and payment each get their own percentage ID and account ID.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.WithholdingTax
{
    public class WithholdingTaxPercentageForReceipt : BaseRegistryID
    {
        protected override void Init()
        {
            // 0x900 is 2304, just above the 0x800 block used by the decimal settings.
            myID = 0x900;
            myDefaultValue = 0;
        }
    }

    public class WithholdingTaxPercentageForPayment : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x901;
            myDefaultValue = 0;
        }
    }

    public class WithholdingTaxAccountForReceipt : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x902;
            myDefaultValue = "";
        }
    }

    public class WithholdingTaxAccountForPayment : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x903;
            myDefaultValue = "";
        }
    }

    public class EnableWithholdingTax : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x904;
            myDefaultValue = false;
        }
    }
}
