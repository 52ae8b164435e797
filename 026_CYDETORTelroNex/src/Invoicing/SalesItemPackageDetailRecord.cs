/*
 * Detail record for sales package lines; its UnitPrice override repeats the base behavior and
 * rounds with the general price rule, so it acts the same as its base class.
 */
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using System;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    public class SalesItemPackageDetailRecord : InvoicingPackageDetailRecord
    {
        public SalesItemPackageDetailRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public override DBDecimal UnitPrice
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["UnitPrice"]); }
            set { myRow["UnitPrice"] = myDecimalSetting.RoundToPriceDBObject(value); }
        }
    }
}
