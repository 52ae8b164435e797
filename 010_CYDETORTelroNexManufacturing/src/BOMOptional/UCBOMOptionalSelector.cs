using CYDETOR.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
    /// <summary>
    /// Filter selector over the BOM optional codes (see UCLookupSelector), as the export of stock
    /// data picks which packages to export.
    /// </summary>
    public class UCBOMOptionalSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new BOMOptionalLookupEditBuilder();
        }
    }
}
