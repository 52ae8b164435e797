using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>Filter control over the government (IRAS) tax codes (the monthly GST taxable amount's tax code filter).</summary>
    public class UCIRASTaxCodeSelector : UCLookupFilterSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new IRASTaxCodeLookupEditBuilder();
        }
    }
}
