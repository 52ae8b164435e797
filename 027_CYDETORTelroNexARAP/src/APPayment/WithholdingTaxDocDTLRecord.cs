/*
 * Gives nullable-typed access to one withholding tax detail row. The DecimalSetting is fetched
 * once in the constructor and used to round the amount and the tax, while the other columns are
 * written through ToDBObject.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Common;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	public class WithholdingTaxDocDTLRecord : BaseRecord
	{
		private DecimalSetting myDecimalSetting;

		internal WithholdingTaxDocDTLRecord(DBSetting dbSetting, DataRow row)
			: base(row)
		{
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
		}
		
		public DBDecimal PaymentAmt { get { return Convert.ToDBDecimal(this.myRow["PaymentAmt"]); }
			set { this.myRow["PaymentAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
		}

		public DBString WithholdingTaxCode { get { return Convert.ToDBString(this.myRow["WithholdingTaxCode"]); }
			set { this.myRow["WithholdingTaxCode"] = value.ToDBObject(); }
		}

		public DBDecimal WithholdingTaxRate { get { return Convert.ToDBDecimal(this.myRow["WithholdingTaxRate"]); }
			// The rate is written through Convert.ToDBObject with no rounding, in the same way as
			// the entity class stores its rate.
			set { this.myRow["WithholdingTaxRate"] = Convert.ToDBObject(value); }
		}

		public DBDecimal WithholdingTax { get { return Convert.ToDBDecimal(this.myRow["WithholdingTax"]); }
			set { this.myRow["WithholdingTax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
		}
	}
}
