using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
    // The BOM optional filter selector the export data form shows (see UCLookupSelector and
    // ExportDataSelectors.cs): its lookups list the BOM optional codes.
    public class UCBOMOptionalSelector : CYDETOR.TelroNex.FilterUI.UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new BOMOptionalLookupEditBuilder();
        }
    }
}
