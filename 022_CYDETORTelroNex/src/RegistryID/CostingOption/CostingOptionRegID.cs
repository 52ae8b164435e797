/*
 * Declares four costing settings, each a BaseRegistryID subclass whose Init assigns myID (86048 to
 * 86051) and myDefaultValue; three take bool defaults and one takes a string.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.CostingOption
{
    # region CostingParameter Class
    public class UseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting : BaseRegistryID
    {
        protected override void Init()
        {
            // Defaults to true, the only one of the three costing flags that starts enabled.
            myID = 86048;
            myDefaultValue = true;
        }
    }

    public class IgnoreLocationInCostingCalculation : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86049;
            myDefaultValue = false;
        }
    }

    public class IgnoreBatchNumberInCostingCalculation : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86050;
            myDefaultValue = false;
        }
    }

    public class DefaultLocationInCostingCalculation : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86051;
            myDefaultValue = "HQ";
        }
    }
    #endregion
}
