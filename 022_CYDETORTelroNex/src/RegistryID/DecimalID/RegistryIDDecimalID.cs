/*
 * Declares BaseRegistryID subclasses whose Init sets an ID in the 0x800 block and a small integer
 * default between 0 and 6. The IDs run from 0x800 to 0x80B, but the declaration order does not
 * follow the ID order, and no class here sets 0x804.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.DecimalID
{
    public class QuantityDecimal : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x800; //2048,
            myDefaultValue = 0;
        }
    }

    public class CostDecimal : BaseRegistryID
    {
        protected override void Init()
        {
            // 0x809 (2057) is out of sequence with the IDs of its neighbours. The order in which
            // the classes are declared has no bearing on the IDs they set.
            myID = 0x809; //2057,
            myDefaultValue = 4;
        }
    }

    public class PriceDecimal : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x802; //2050,
            myDefaultValue = 2;
        }
    }

    public class PurchasePriceDecimal : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x805; //2053,
            myDefaultValue = 2;
        }
    }

    public class PercentDecimal : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x801; //2049,
            myDefaultValue = 2;
        }
    }

    public class CurrencyDecimal : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x803; //2051,
            myDefaultValue = 2;
        }
    }

    public class CurrencyRateDecimal : BaseRegistryID
    {
        protected override void Init()
        {
            // This is the largest default in the file: 6, compared with 2 for CurrencyDecimal and
            // 4 for CostDecimal.
            myID = 0x806; //2054,
            myDefaultValue = 6;
        }
    }

    public class WeightDecimal : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x807; //2055,
            myDefaultValue = 2;
        }
    }

    public class VolumeDecimal : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x808; //2056,
            myDefaultValue = 2;
        }
    }

    public class CurrencyNegativePattern : BaseRegistryID
    {
        protected override void Init()
        {
            // This class continues the block at 0x80A, after CostDecimal's 0x809.
            // MemberPointDecimal then takes the last value, 0x80B = 2059.
            myID = 0x80A; // 2058
            myDefaultValue = 1;
        }
    }

    public class MemberPointDecimal : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x80B; // 2059
            myDefaultValue = 0;
        }
    }

}
