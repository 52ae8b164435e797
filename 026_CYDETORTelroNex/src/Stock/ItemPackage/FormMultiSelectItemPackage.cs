using CYDETOR.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    /// <summary>
    /// The item package selector's multi-select dialog, over the package look-up (see
    /// FormMultiSelectLookup).
    /// </summary>
    public class FormMultiSelectItemPackage : FormMultiSelectLookup
    {
        public FormMultiSelectItemPackage(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new ItemPackageLookupEditBuilder())
        {
        }
    }
}
