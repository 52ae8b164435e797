/*
 * Declares two bool report settings as BaseRegistryID subclasses with IDs 90115 and 90116; the
 * audit-trail listing setting defaults to false and UseOldCalculationForBSMonth defaults to true.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.Report
{
    # region EnableAuditTrailListingReport Class
    public class EnableAuditTrailListingReport : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 90115;
            myDefaultValue = false;
        }
    }
    #endregion

    # region UseOldCalculationForBSMonth Class
    public class UseOldCalculationForBSMonth : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 90116;
            myDefaultValue = true;
        }
    }
    #endregion
}
