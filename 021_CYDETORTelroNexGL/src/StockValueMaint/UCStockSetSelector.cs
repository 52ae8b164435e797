using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>
    /// The stock value maintenance's stock set filter over the stock set lookup (see
    /// UCLookupSelector). Written from FormStockValueMaintenance's calls.
    /// </summary>
    public class UCStockSetSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).StockSetLookupEditBuilder;
        }
    }
}
