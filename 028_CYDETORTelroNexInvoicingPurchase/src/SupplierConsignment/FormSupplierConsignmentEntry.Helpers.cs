// A handler the entry form's code hooks up but whose body is not part of the project, written
// from its caller (SetConsignment/UnlinkConsignmentEvents in FormSupplierConsignmentEntry.cs) and
// modelled on 019's FormConsignmentEntry, the sales twin.
namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    public partial class FormSupplierConsignmentEntry
    {
        /// <summary>
        /// The document asks before a line's item code changes: the same check as a change of
        /// UOM or location (a line with serial numbers keeps them only if the user declines).
        /// </summary>
        private bool ItemCodeChanged(long dtlKey, string itemCode)
        {
            return ValuePositionChanged(dtlKey, itemCode);
        }
    }
}
