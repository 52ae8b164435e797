/*
 * Detail record for purchase package lines; it differs from its base only in UnitPrice, which
 * rounds with the purchase price rule instead of the general price rule.
 */
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    public class PurchaseItemPackageDetailRecord : InvoicingPackageDetailRecord
    {
        public PurchaseItemPackageDetailRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public override DBDecimal UnitPrice
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["UnitPrice"]); }
            set { myRow["UnitPrice"] = myDecimalSetting.RoundToPurchasePriceDBObject(value); }
        }
    }
}
