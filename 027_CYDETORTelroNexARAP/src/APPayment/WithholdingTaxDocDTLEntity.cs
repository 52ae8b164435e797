/*
 * Wraps one row of the withholding tax detail table with plain typed properties. Amount setters
 * round through the DecimalSetting for the given DBSetting, the tax code maps null to
 * DBNull.Value, and the key is read-only.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	public class WithholdingTaxDocDTLEntity : BaseRecord
	{
		private DBSetting myDBSetting;
		private DecimalSetting myDecimalSetting;
		
		public DataTable WithholdingTaxDocDTLTable { get { return myRow.Table; } }
		
		internal WithholdingTaxDocDTLEntity(DBSetting dbSetting, DataRow row)
			: base(row)
		{
      myRow = row;
			myDBSetting = dbSetting;
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
		}
		
    /// <summary>
    /// Turns null into DBNull.Value so the tax code column is left empty instead of holding null.
    /// </summary>
    private object DBValue(object o)
    {
      if (o != null) return o;
      return DBNull.Value;
    }
    
    public long TaxDocDtlKey { get { return Convert.ToInt64(myRow["TaxDocDtlKey"]); } }

		public Decimal PaymentAmt { get { return Convert.ToDecimal(myRow["PaymentAmt"]); }
			// PaymentAmt and WithholdingTax use the same currency rounding; the stored tax is not
			// recomputed from the amount and the rate here.
			set { myRow["PaymentAmt"] = myDecimalSetting.RoundCurrency(value); }
		}

		public object WithholdingTaxCode { get { return myRow["WithholdingTaxCode"]; }
			set { myRow["WithholdingTaxCode"] = DBValue(value); }
		}

		/// <summary>
		/// The rate is not an amount, so it is stored as given, without currency rounding.
		/// </summary>
		public Decimal WithholdingTaxRate { get { return Convert.ToDecimal(myRow["WithholdingTaxRate"]); }
			set { myRow["WithholdingTaxRate"] = value; }
		}

		public Decimal WithholdingTax { get { return Convert.ToDecimal(myRow["WithholdingTax"]); }
			set { myRow["WithholdingTax"] = myDecimalSetting.RoundCurrency(value); }
		}
	}
}
