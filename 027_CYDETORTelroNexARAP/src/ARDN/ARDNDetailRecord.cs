using System;
using System.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	  /// <summary>
    /// Data Access Class for ARDNDetail
    /// </summary>
    public class ARDNDetailRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        /// <summary>
        /// Detail record handed out by the header and by the event arguments; its changes are
        /// written into the shared detail row.
        /// </summary>
        private DecimalSetting myDecimalSetting;

  	    /// <summary>
  	    /// Internal method for create a ARDNDetailRecord object that maintain the data for Table ARDNDTL
  	    /// Any insert/update/delete the record column will reflect to the data row.
  	    /// </summary>
        internal ARDNDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

      	#region Properties

      	/// <summary>
        /// Column Seq (Int32)
        /// </summary>
        public int Seq
        {
            // Read-only here; the order of lines is changed through ARDNDTLEntity.Seq.
            get { return Convert.ToInt32(myRow["Seq"]); }
        }
        
        /// <summary>
        /// Column AccNo (VARCHAR(20))
        /// </summary>
        public DBString AccNo
        {
            get { return Convert.ToDBString(myRow["AccNo"]); }
            set { myRow["AccNo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column ToAccountRate (Numeric)
        /// </summary>
        public DBDecimal ToAccountRate
        {
            get { return Convert.ToDBDecimal(myRow["ToAccountRate"]); }
            // Rounded to the currency-rate precision, while an empty value is stored as a database
            // null.
            set { myRow["ToAccountRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value); }
        }

        /// <summary>
        /// Column Description (VARCHAR(100))
        /// </summary>
        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column ProjNo (VARCHAR(20))
        /// </summary>
        public DBString ProjNo
        {
            get { return Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column DeptNo (VARCHAR(20))
        /// </summary>
        public DBString DeptNo
        {
            get { return Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = Convert.ToDBObject(value); }
        }

      
        /// <summary>
        /// Column TaxType (VARCHAR(60))
        /// </summary>
        public DBString TaxType
        {
            get { return Convert.ToDBString(myRow["TaxType"]); }
            set { myRow["TaxType"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Column SupplyPurchase (CHAR(1))
        /// </summary>
        public TaxSupplyPurchase SupplyPurchase
        {
            get
            {
                // Any value other than "S", including DBNull, reads as Purchase.
                if (myRow["SupplyPurchase"].ToString() == "S")
                    return TaxSupplyPurchase.Supply;
                else
                    return TaxSupplyPurchase.Purchase;
            }
            set
            {
                if (value == TaxSupplyPurchase.Supply)
                    myRow["SupplyPurchase"] = "S";
                else
                    myRow["SupplyPurchase"] = "P";
            }
        }
      
        /// <summary>
        /// Column TaxRate (Numeric)
        /// </summary>
        public DBDecimal TaxRate
        {
            get { return Convert.ToDBDecimal(myRow["TaxRate"]); }
            set { myRow["TaxRate"] = myDecimalSetting.RoundToPercentDBObject(value); }
        }

        /// <summary>
        /// Column Tax (Numeric)
        /// </summary>
        public DBDecimal Tax
        {
            get { return Convert.ToDBDecimal(myRow["Tax"]); }
            // Unlike ARDNDTLEntity.Tax, this writes the Tax column directly instead of storing the
            // difference in TaxAdjustment.
            set { myRow["Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        /// <summary>
        /// Column LocalTax (Numeric)
        /// </summary>
        public DBDecimal LocalTax
        {
            get { return Convert.ToDBDecimal(myRow["LocalTax"]); }
        }

        /// <summary>
        /// Column TaxCurrencyTax (Numeric)
        /// </summary>
        public DBDecimal TaxCurrencyTax
        {
            get { return Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); }
        }

        /// <summary>
        /// Column Amount (Numeric)
        /// </summary>
        public DBDecimal Amount
        {
            get { return Convert.ToDBDecimal(myRow["Amount"]); }
            set { myRow["Amount"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        /// <summary>
        /// Column SubTotal (Numeric)
        /// </summary>
        public DBDecimal SubTotal
        {
            get { return Convert.ToDBDecimal(myRow["SubTotal"]); }
        }

        /// <summary>
        /// Column LocalSubTotal (Numeric)
        /// </summary>
        public DBDecimal LocalSubTotal
        {
            get { return Convert.ToDBDecimal(myRow["LocalSubTotal"]); }
        }

        /// <summary>
        /// Column TaxableAmt (Numeric)
        /// </summary>
        public DBDecimal TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["TaxableAmt"]); }
            set { myRow["TaxableAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        
        /// <summary>
        /// Column NetAmount (Numeric)
        /// </summary>
        public DBDecimal NetAmount
        {
            get { return Convert.ToDBDecimal(myRow["NetAmount"]); }
        }

        /// <summary>
        /// Column LocalNetAmount (Numeric)
        /// </summary>
        public DBDecimal LocalNetAmount
        {
            get { return Convert.ToDBDecimal(myRow["LocalNetAmount"]); }
        }

        /// <summary>
        /// Column KnockOffAmount (Numeric)
        /// </summary>
        public DBDecimal KnockOffAmount
        {
            get { return Convert.ToDBDecimal(myRow["KnockOffAmount"]); }
        }


		#endregion Properties
	}
}
