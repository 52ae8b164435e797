/*
 * Declares creditor default settings, one BaseRegistryID subclass per field, with decimal IDs
 * 98336 to 98344 (0x18020 to 0x18028) in declaration order. Most default to strings: four empty,
 * two single letters and a credit term text. The two limits default to ints. AreaCode here shares
 * its class name with DebtorDefault.AreaCode but has a different ID, so references to it need the
 * namespace.
 */
namespace CYDETOR.TelroNex.RegistryID.CreditorDefault
{
    public class AreaCode : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98336;
            myDefaultValue = "";
        }
    }

    public class Agent : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98337;
            myDefaultValue = "";
        }
    }

    public class CreditorType : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98338;
            myDefaultValue = "";
        }
    }

    public class CurrencyCode : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98339;
            myDefaultValue = "";
        }
    }

    public class StatementType : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98340;
            myDefaultValue = "O";
        }
    }

    public class AgingOn : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98341;
            myDefaultValue = "I";
        }
    }

    public class CreditTerm : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98342;
            myDefaultValue = "C.O.D.";
        }
    }

    /// <summary>
    /// An int, not a decimal, with default 30000; OverdueLimit below defaults to 0.
    /// </summary>
    public class CreditLimit : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98343;
            myDefaultValue = (int) 30000;
        }
    }

    public class OverdueLimit : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98344;
            myDefaultValue = (int) 0;
        }
    }
}
