/*
 * Declares four bool settings as BaseRegistryID subclasses with consecutive IDs 98305 to 98308,
 * covering below-minimum and above-maximum cases for sale and for purchase prices. Every one
 * defaults to false, and each Init sets nothing beyond myID and myDefaultValue.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.ColorIndication
{
    # region ShowBelowMinimumSalePriceColorIndication Class
    public class ShowBelowMinimumSalePriceColorIndication : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98305;
            myDefaultValue = false;
        }
    }
    #endregion

    # region ShowAboveMaximumSalePriceColorIndication Class
    public class ShowAboveMaximumSalePriceColorIndication : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98306;
            myDefaultValue = false;
        }
    }
    #endregion

    # region ShowBelowMinimumPurchasePriceColorIndication Class
    /// <summary>
    /// Purchase-side counterpart of the two sale-price settings above, continuing the same ID
    /// sequence.
    /// </summary>
    public class ShowBelowMinimumPurchasePriceColorIndication : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98307;
            myDefaultValue = false;
        }
    }
    #endregion

    # region ShowAboveMaximumPurchasePriceColorIndication Class
    public class ShowAboveMaximumPurchasePriceColorIndication : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98308;
            myDefaultValue = false;
        }
    }
    #endregion
}
