/*
 * Declares the integer weights of the multidimensional price book, one setting per dimension.
 * There are sixteen classes with consecutive IDs from 102656 to 102671 (0x19100 to 0x1910F). Every
 * weight defaults to 1 except ItemCodeWeight and DebtorCodeWeight, which default to 3. These
 * classes fix only each weight's ID and starting value.
 */
namespace CYDETOR.TelroNex.RegistryID.MultiDimensionalPriceBook
{
    /// <summary>
    /// First ID of the block; each following class adds one in declaration order.
    /// </summary>
    public class DocDateWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102656;
            myDefaultValue = (int) 1;
        }
    }

    public class ItemTypeWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102657;
            myDefaultValue = (int) 1;
        }
    }

    public class ItemGroupWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102658;
            myDefaultValue = (int) 1;
        }
    }

    /// <summary>
    /// One of the two weights that default to 3, three times the default of the other dimensions.
    /// </summary>
    public class ItemCodeWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102659;
            myDefaultValue = (int) 3;
        }
    }

    public class UOMWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102660;
            myDefaultValue = (int) 1;
        }
    }

    public class LocationWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102661;
            myDefaultValue = (int) 1;
        }
    }

    public class ProjNoWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102662;
            myDefaultValue = (int) 1;
        }
    }

    public class DeptNoWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102663;
            myDefaultValue = (int) 1;
        }
    }

    public class SalesAgentWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102664;
            myDefaultValue = (int) 1;
        }
    }

    public class PriceCategoryWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102665;
            myDefaultValue = (int) 1;
        }
    }

    public class DebtorTypeWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102666;
            myDefaultValue = (int) 1;
        }
    }

    public class AreaCodeWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102667;
            myDefaultValue = (int) 1;
        }
    }

    /// <summary>
    /// Matches ItemCodeWeight's default of 3, so item code and debtor code start with equal weight.
    /// </summary>
    public class DebtorCodeWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102668;
            myDefaultValue = (int) 3;
        }
    }

    public class CurrencyCodeWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102669;
            myDefaultValue = (int) 1;
        }
    }

    public class DisplayTermWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102670;
            myDefaultValue = (int) 1;
        }
    }

    /// <summary>
    /// Last of the block at 102671, the sixteenth ID counted from 102656.
    /// </summary>
    public class QtyWeight : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102671;
            myDefaultValue = (int) 1;
        }
    }
}
