using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI
{
    // Filter selectors over the tax types (see UCLookupSelector), as the global price change form
    // filters items by their sales and purchase tax types.
    public class UCSalesTaxTypeSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).TaxTypeSupplyLookupEditBuilder;
        }
    }

    public class UCPurchaseTaxTypeSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).TaxTypePurchaseLookupEditBuilder;
        }
    }

    // Filter selector over the distinct batch numbers of all items (see UCLookupSelector), as the
    // inventory physical worksheet filters by batch.
    public class UCDistinctItemBatchSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).DistinctItemBatchLookupEditBuilder;
        }
    }
}
