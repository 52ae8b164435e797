/*
 * Wraps single DataRow objects of a refund's payment line table and of a withholding tax detail
 * table as typed properties, and bundles a creditor's name, currency and document table. Each
 * entity reads and writes its row directly, so every change goes straight into the shared
 * DataTable that sibling rows and views also see. Money setters round through the DecimalSetting
 * looked up once per entity from the DBSetting, and nullable reference values pass through DBValue
 * so that null becomes DBNull.Value. The Seq setter is the one member that reaches beyond its own
 * row: it renumbers the whole table to move this row.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ARAP;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
	/// <summary>
	/// Typed view over one payment line row; myRow is assigned again here after the base
	/// constructor has received the same row.
	/// </summary>
	public class APRefundDTLEntity : BaseRecord
	{
		DBSetting myDBSetting;
		/// <summary>
		/// Looked up once in the constructor and reused by every rounding setter of this entity.
		/// </summary>
		DecimalSetting myDecimalSetting;
	
	    /// <summary>
	    /// The table that owns this row, which gives callers access to the sibling payment lines.
	    /// </summary>
	    public DataTable APRefundDTLTable
	    {
		    get { return myRow.Table; }
	    }
	    
	    
	    internal APRefundDTLEntity(DBSetting dbSetting, DataRow row)
	       : base (row)
	    {
		    myRow = row;
		    myDBSetting = dbSetting;
		    myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
	    }
	    
	    /// <summary>
	    /// Maps a null reference to DBNull.Value, the marker a DataRow uses for an empty column;
	    /// any other value, including an empty string, is passed through unchanged.
	    /// </summary>
	    object DBValue(object o)
	    {
		    if (o != null)
		    {
			    return o;
		    }
		    else
		    {
			    return DBNull.Value;
		    }
	    }
	    
	    public long DtlKey
	    {
	    	get { return Convert.ToInt64(myRow["DtlKey"]); }
	    }
	    
    	public int Seq
	    {
	    	get { return Convert.ToInt32(myRow["Seq"]); }
		    // Moves this row to the given 1-based position and renumbers every current row to 1..n
		    // in order. For example, with rows A, B, C, D at Seq 1 to 4 and D set to 2, the list
		    // without D is A, B, C; D is inserted at index 1, giving A, D, B, C; D, B and C are
		    // then rewritten to 2, 3 and 4 while A keeps 1.
		    set
		    {
			    DataView view = new DataView(myRow.Table);
			    // Seq is 1-based and at most the row count. Rows that were deleted but are still
			    // in the table do not count toward that limit.
			    if (value < 1 || value > view.Count)
			    {
				    throw new ArgumentOutOfRangeException("Seq");
			    }
    			
			    view.Sort = "Seq";

			    // The rows are copied into a list before any Seq is written, because the view is
			    // sorted by Seq and would reorder itself if it were enumerated while those values
			    // change.
			    System.Collections.ArrayList rowList = new System.Collections.ArrayList();
			    foreach (DataRowView rowView in view)
			    {
				    if (rowView.Row != myRow)
				    {
					    rowList.Add(rowView.Row);
				    }
			    }
			    
			    rowList.Insert(value - 1, myRow);
			    
			    for (int i = 0; i < rowList.Count; i++)
			    {
				    DataRow row = (DataRow)rowList[i];
				    
				    // Only rows whose number actually changes are assigned, so rows already in
				    // place are left untouched and raise no column-change events.
				    if (Convert.ToInt32(row["Seq"]) != i + 1)
				    {
					    row["Seq"] = i + 1;
				    }
			    }
		    }
	    }
	    
	    public string PaymentMethod
	    {
		    get { return myRow["PaymentMethod"].ToString(); }
		    set 
		    {
			    // Null and the empty string are both rejected with ArgumentException before the
			    // row is touched.
			    if (value == null || value.Length == 0)
			    {
				    throw new ArgumentException("PaymentMethod is empty.");
			    }
			    myRow["PaymentMethod"] = value; 
		    }
	    }
	    
	    public string PaymentBy
	    {
		    get { return myRow["PaymentBy"].ToString(); }
		    set { myRow["PaymentBy"] = DBValue(value); }
	    }
	    
	    public decimal ToBankRate
	    {
		    get { return Convert.ToDecimal(myRow["ToBankRate"]); }
		    // Exchange rates are rounded to currency-rate precision, while the amounts below use
		    // currency precision.
		    set { myRow["ToBankRate"] = myDecimalSetting.RoundCurrencyRate(value); }
	    }
	    
	    public string ChequeNo
	    {
		    get { return myRow["ChequeNo"].ToString(); }
		    set { myRow["ChequeNo"] = DBValue(value); }
	    }
	    
	    public int FloatDay
	    {
		    get { return Convert.ToInt32(myRow["FloatDay"]); }
		    set { myRow["FloatDay"] = value; }
	    }
	    
	    public decimal BankCharge
	    {
		    get { return Convert.ToDecimal(myRow["BankCharge"]); }
		    set { myRow["BankCharge"] = myDecimalSetting.RoundCurrency(value); }
	    }
	    
	    public decimal PaymentAmt
	    {
		    get { return Convert.ToDecimal(myRow["PaymentAmt"]); }
		    set { myRow["PaymentAmt"] = myDecimalSetting.RoundCurrency(value); }
	    }
	    
	    /// <summary>
	    /// WithholdingTax, CreditorPaymentAmt and LocalPaymentAmt have no setter in this class, so
	    /// they can only be changed through the row itself.
	    /// </summary>
	    public decimal WithholdingTax
	    {
		    get { return Convert.ToDecimal(myRow["WithholdingTax"]); }
	    }
	    
	    public decimal CreditorPaymentAmt
	    {
		    get { return Convert.ToDecimal(myRow["CreditorPaymentAmt"]); }
	    }
	    
	    public decimal LocalPaymentAmt
	    {
		    get { return Convert.ToDecimal(myRow["LocalPaymentAmt"]); }
	    }
	    
	    /// <summary>
	    /// The flag is written with BooleanToText and read back with TextToBoolean, so the column
	    /// holds a text form rather than a bool.
	    /// </summary>
	    public bool IsRCHQ
	    {
		    get { return Convert.TextToBoolean(myRow["IsRCHQ"]); }
		    set { myRow["IsRCHQ"] = Convert.BooleanToText(value); }
	    }
	    
	    public object RCHQDate {
		    get { return myRow["RCHQDate"]; }
		    // Null becomes DBNull.Value; a DateTime loses its time of day, so 15:30 on a given day
		    // is stored as midnight of that day; any other object is written as is.
		    set {
		    	object o = DBValue(value);
		    	if (o is DateTime)
		    		o = ((DateTime)o).Date;
		    	myRow["RCHQDate"] = o;
		    }
	    }
	    
	    public object BankChargeProjNo
	    {
		    get { return myRow["BankChargeProjNo"]; }
		    set { myRow["BankChargeProjNo"] = DBValue(value); }
	    }
	    
	    public object BankChargeDeptNo
	    {
		    get { return myRow["BankChargeDeptNo"]; }
		    set { myRow["BankChargeDeptNo"] = DBValue(value); }
	    }
	    
	    public object BankChargeTaxType
	    {
		    get { return myRow["BankChargeTaxType"]; }
		    set { myRow["BankChargeTaxType"] = DBValue(value); }
	    }
	    
	    public decimal BankChargeTaxRate
	    {
		    get { return Convert.ToDecimal(myRow["BankChargeTaxRate"]); }
		    set { myRow["BankChargeTaxRate"] = myDecimalSetting.RoundCurrency(value); }
	    }
	    
	    public decimal BankChargeTax
	    {
		    get { return Convert.ToDecimal(myRow["BankChargeTax"]); }
		    set { myRow["BankChargeTax"] = myDecimalSetting.RoundCurrency(value); }
	    }
	    
	    public object BankChargeTaxRefNo
	    {
		    get { return myRow["BankChargeTaxRefNo"]; }
		    set { myRow["BankChargeTaxRefNo"] = DBValue(value); }
	    }

    }
    
    /// <summary>
    /// Typed view over one withholding tax detail row, built the same way as the payment line
    /// entity above.
    /// </summary>
    public class WithholdingTaxDocDTLEntity : BaseRecord
	{
		DBSetting myDBSetting;
		DecimalSetting myDecimalSetting;
	
	    public DataTable WithholdingTaxDocDTLTable
	    {
		    get { return myRow.Table; }
	    }
	    
	    
	    internal WithholdingTaxDocDTLEntity(DBSetting dbSetting, DataRow row)
	       : base (row)
	    {
		    myRow = row;
		    myDBSetting = dbSetting;
		    myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
	    }
	    
	    object DBValue(object o)
	    {
		    if (o != null)
		    {
			    return o;
		    }
		    else
		    {
			    return DBNull.Value;
		    }
	    }
	    
	    public long TaxDocDtlKey
	    {
	    	get { return Convert.ToInt64(myRow["TaxDocDtlKey"]); }
	    }

	    public decimal PaymentAmt
	    {
		    get { return Convert.ToDecimal(myRow["PaymentAmt"]); }
		    set { myRow["PaymentAmt"] = myDecimalSetting.RoundCurrency(value); }
	    }
	    
	    public object WithholdingTaxCode
	    {
		    get { return myRow["WithholdingTaxCode"]; }
		    set { myRow["WithholdingTaxCode"] = DBValue(value); }
	    }
	    
	    public decimal WithholdingTaxRate
	    {
		    get { return Convert.ToDecimal(myRow["WithholdingTaxRate"]); }
		    // Unlike the amount setters, the rate is written without rounding.
		    set { myRow["WithholdingTaxRate"] = value; }
	    }
	    
	    public decimal WithholdingTax
	    {
		    get { return Convert.ToDecimal(myRow["WithholdingTax"]); }
		    set { myRow["WithholdingTax"] = myDecimalSetting.RoundCurrency(value); }
	    }

    }
    
    /// <summary>
    /// Holds the creditor values given to the constructor; Documents is the same DataTable instance
    /// that was passed in, so changes to it are seen by every holder.
    /// </summary>
    public class APRefundCreditorData
	{
		string myCompanyName;
		string myCurrencyCode;
		DataTable myDocuments;

		public string CompanyName { get { return myCompanyName; } }
		public string CurrencyCode { get { return myCurrencyCode; } }
		public DataTable Documents { get { return myDocuments; } }

		public APRefundCreditorData(string companyName, string currencyCode, DataTable documents)
		{
			myCompanyName = companyName;
			myCurrencyCode = currencyCode;
			myDocuments = documents;
		}
	}
}
