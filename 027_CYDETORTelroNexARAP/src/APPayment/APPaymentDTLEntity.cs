/*
 * Wraps one row of the payment detail table and exposes its columns as typed properties. Reads
 * convert the stored value. Writes round amounts and rates through the DecimalSetting for the
 * row's DBSetting, turn null into DBNull.Value, and store booleans as text. The Seq setter keeps
 * line numbers contiguous by renumbering every current row of the same table, so setting it can
 * change other rows too.
 */
using System;
using System.Data;
using System.Linq;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	public class APPaymentDTLEntity : BaseRecord
	{
		private DBSetting myDBSetting;
		private DecimalSetting myDecimalSetting;
		
		public DataTable APPaymentDTLTable { get { return myRow.Table; } }
		
		internal APPaymentDTLEntity(DBSetting dbSetting, DataRow row)
			: base(row)
		{
      myRow = row;
			myDBSetting = dbSetting;
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
		}
		
    /// <summary>
    /// Maps null to DBNull.Value so the column is stored as empty; any other value passes through
    /// unchanged.
    /// </summary>
    private object DBValue(object o)
    {
      if (o != null) return o;
      return DBNull.Value;
    }
    
    public long DtlKey { get { return Convert.ToInt64(myRow["DtlKey"]); } }
    
    public int Seq { get { return Convert.ToInt32(myRow["Seq"]); }
    	set { 
    		DataView v = new DataView(myRow.Table);
    		// Valid positions are 1 to the number of rows not deleted, so a line can only move
    		// within the current set of lines.
    		if ((value < 1) || (value > v.Count)) throw new ArgumentOutOfRangeException("Seq");
    		
    		v.Sort="Seq";
    		
    		// Collects the other lines in Seq order, then places this row at the requested index.
    		// Example: lines A, B and C have Seq 1, 2 and 3, and C is set to 1. The list is [A,
    		// B], then [C, A, B], which is written back as 1, 2 and 3.
    		System.Collections.ArrayList rows = new System.Collections.ArrayList();
    		
    		foreach (DataRowView row in v){
    			if (row.Row != myRow) 
  				  rows.Add(row.Row);
  			}

  			rows.Insert(value - 1, myRow);
  			
  			for(int i = 0; i < rows.Count; i++){
  				DataRow row = (DataRow)rows[i];
      		// Only rows whose number actually changes are written; rows already at their position
      		// are left untouched.
      		if (Convert.ToInt32(row["Seq"]) != (i+1)) 
      			row["Seq"] = (i+1);
      	}
     	}
    }

		public String PaymentMethod { get { return myRow["PaymentMethod"].ToString(); }
			set {
				// Null or empty text is rejected with ArgumentException, unlike the other text
				// setters here, which store null as DBNull.
				if ((value == null) || (value.Length == 0)) throw new ArgumentException("PaymentMethod is empty.");
				myRow["PaymentMethod"] = value;
			}
		}

		public String PaymentBy { get { return myRow["PaymentBy"].ToString(); }
			set { myRow["PaymentBy"] = DBValue(value); }
		}

		public Decimal ToBankRate { get { return Convert.ToDecimal(myRow["ToBankRate"]); }
			set { myRow["ToBankRate"] = myDecimalSetting.RoundCurrencyRate(value); }
		}

		public String ChequeNo { get { return myRow["ChequeNo"].ToString(); }
			set { myRow["ChequeNo"] = DBValue(value); }
		}

		public Int32 FloatDay { get { return Convert.ToInt32(myRow["FloatDay"]); }
			set { myRow["FloatDay"] = value; }
		}

		public Decimal BankCharge { get { return Convert.ToDecimal(myRow["BankCharge"]); }
			set { myRow["BankCharge"] = myDecimalSetting.RoundCurrency(value); }
		}

		public Decimal PaymentAmt { get { return Convert.ToDecimal(myRow["PaymentAmt"]); }
			set { myRow["PaymentAmt"] = myDecimalSetting.RoundCurrency(value); }
		}

		/// <summary>
		/// WithholdingTax, CreditorPaymentAmt and LocalPaymentAmt have no setter here; they can
		/// only be read through this class.
		/// </summary>
		public Decimal WithholdingTax { get { return Convert.ToDecimal(myRow["WithholdingTax"]); }
		}

		public Decimal CreditorPaymentAmt { get { return Convert.ToDecimal(myRow["CreditorPaymentAmt"]); }
		}

		public Decimal LocalPaymentAmt { get { return Convert.ToDecimal(myRow["LocalPaymentAmt"]); }
		}

		/// <summary>
		/// The flag is kept as text via Convert.BooleanToText and read back with TextToBoolean.
		/// </summary>
		public Boolean IsRCHQ { get { return Convert.TextToBoolean(myRow["IsRCHQ"]); }
			set { myRow["IsRCHQ"] = Convert.BooleanToText(value); }
		}

		public object RCHQDate { get { return myRow["RCHQDate"]; }
			// A DateTime is cut to its date part before storing, so any time of day is dropped.
			// Null becomes DBNull, and other types are stored as given.
			set {
				object dt = DBValue(value);
				if (dt is DateTime) dt = ((DateTime)dt).Date;
				myRow["RCHQDate"] = dt;
			}
		}

		public object DepositDocKey { get { return myRow["DepositDocKey"]; }
			set { myRow["DepositDocKey"] = DBValue(value); }
		}

		public object BankChargeProjNo { get { return myRow["BankChargeProjNo"]; }
			set { myRow["BankChargeProjNo"] = DBValue(value); }
		}

		public object BankChargeDeptNo { get { return myRow["BankChargeDeptNo"]; }
			set { myRow["BankChargeDeptNo"] = DBValue(value); }
		}

		public object BankChargeTaxType { get { return myRow["BankChargeTaxType"]; }
			set { myRow["BankChargeTaxType"] = DBValue(value); }
		}

		public Decimal BankChargeTaxRate { get { return Convert.ToDecimal(myRow["BankChargeTaxRate"]); }
			set { myRow["BankChargeTaxRate"] = myDecimalSetting.RoundCurrency(value); }
		}

		public Decimal BankChargeTax { get { return Convert.ToDecimal(myRow["BankChargeTax"]); }
			set { myRow["BankChargeTax"] = myDecimalSetting.RoundCurrency(value); }
		}

		public object BankChargeTaxRefNo { get { return myRow["BankChargeTaxRefNo"]; }
			set { myRow["BankChargeTaxRefNo"] = DBValue(value); }
		}
	}
}
