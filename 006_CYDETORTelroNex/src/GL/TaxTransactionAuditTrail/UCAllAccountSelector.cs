using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>Filter control over every GL account (the tax transaction audit trail's account filter).</summary>
    public class UCAllAccountSelector : UCLookupFilterSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).AllAccountLookupEditBuilder;
        }
    }
}
