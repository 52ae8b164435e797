/*
 * Declares five SST settings as BaseRegistryID subclasses with consecutive IDs 86064 to 86068,
 * each Init assigning only myID and myDefaultValue. The defaults mix types: two strings, one
 * integer and two bools.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.SST
{
    # region SSTStartDate Class
    public class SSTStartDate : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86064;
            // Although the name refers to a date, the default is a string and not a DateTime.
            myDefaultValue = "";
        }
    }
    #endregion

    # region SSTTaxablePeriod Class
    public class SSTTaxablePeriod : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86065;
            // Integer default 2; no unit or meaning for the number is given here.
            myDefaultValue = 2;
        }
    }
    #endregion

    # region DefaultSSTTaxCode Class
    public class DefaultSSTTaxCode : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86066;
            myDefaultValue = "";
        }
    }
    #endregion

    # region UseDefaultSSTTaxCode Class
    public class UseDefaultSSTTaxCode : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86067;
            myDefaultValue = true;
        }
    }
    #endregion

    # region MustProcessSSTAdvancedPayment Class
    public class MustProcessSSTAdvancedPayment : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86068;
            myDefaultValue = false;
        }
    }
    #endregion
}
