/*
 * Collects the withholding tax lines for one source document, identified by source type and key,
 * in an in-memory DataTable before they are saved. Add stores each line with its amounts rounded
 * by the database's decimal settings. WithholdingTaxTransCommand reads the internal SourceType,
 * SourceKey and TaxTransTable to write the rows out.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.WithholdingTax
{
	/// <exclude/>
	public class WithholdingTaxTrans
	{
		string mySourceType;
		long mySourceKey;
		DataTable myTaxTransTable;

		CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

		internal string SourceType
		{
			get { return mySourceType; }
		}

		internal long SourceKey
		{
			get { return mySourceKey; }
		}
		
		internal DataTable TaxTransTable
		{
			get { return myTaxTransTable; }
		}

		public int Count
		{
			get { return myTaxTransTable.Rows.Count; }
		}

		public WithholdingTaxTrans(CYDETOR.Data.DBSetting dbSetting, string sourceType, long sourceKey)
		{
			myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			mySourceType = sourceType;
			mySourceKey = sourceKey;

			// WithholdingTaxTransCommandSQL copies these columns by name into the database table,
			// so any rename here must match there.
			myTaxTransTable = new DataTable();
			myTaxTransTable.Columns.Add("SourceDtlKey", typeof(long));
			myTaxTransTable.Columns.Add("Seq", typeof(int));
			myTaxTransTable.Columns.Add("DocNo", typeof(string));
			myTaxTransTable.Columns.Add("DocDate", typeof(DateTime));
			myTaxTransTable.Columns.Add("TaxableAccNo", typeof(string));
			myTaxTransTable.Columns.Add("TaxableAmt", typeof(decimal));
			myTaxTransTable.Columns.Add("LocalTaxableAmt", typeof(decimal));
			myTaxTransTable.Columns.Add("Tax", typeof(decimal));
			myTaxTransTable.Columns.Add("LocalTax", typeof(decimal));
			myTaxTransTable.Columns.Add("ReceiptPayment", typeof(string));
			myTaxTransTable.Columns.Add("TaxableName", typeof(string));
			myTaxTransTable.Columns.Add("WithholdingTaxCode", typeof(string));
			myTaxTransTable.Columns.Add("WithholdingTaxRate", typeof(decimal));
			myTaxTransTable.Columns.Add("CurrencyCode", typeof(string));
			myTaxTransTable.Columns.Add("CurrencyRate", typeof(decimal));
		}
		
		public void Add(string withholdingTaxCode, WithholdingTaxReceiptPayment receiptPayment, long sourceDtlKey, 
											int seq, string docNo, DateTime docDate, string taxableAccNo, string taxableName, 
											string currencyCode, decimal currencyRate, decimal taxableAmt, decimal localTaxableAmt, 
											decimal tax, decimal localTax, decimal withholdingTaxRate)
		{
			DataRow newRow = myTaxTransTable.NewRow();
			newRow["SourceDtlKey"] = sourceDtlKey;
			newRow["Seq"] = seq;
			newRow["DocNo"] = docNo;
			// Only the date part is kept, so a timestamp of 14:30 is stored as 00:00 of the same
			// day.
			newRow["DocDate"] = docDate.Date;
			// An empty account number leaves the column DBNull; a null string throws
			// NullReferenceException here.
			if (taxableAccNo.Length > 0)
				newRow["TaxableAccNo"] = taxableAccNo;
			// Amounts, the rate percent and the exchange rate each use their own rounding rule
			// from DecimalSetting.
			newRow["TaxableAmt"] = myDecimalSetting.RoundCurrency(taxableAmt);
			newRow["LocalTaxableAmt"] = myDecimalSetting.RoundCurrency(localTaxableAmt);
			newRow["Tax"] = myDecimalSetting.RoundCurrency(tax);
			newRow["LocalTax"] = myDecimalSetting.RoundCurrency(localTax);
			// Stored as the same 'R' and 'P' codes that WithholdingTaxSQL filters on when it looks
			// up default codes.
			if (receiptPayment == WithholdingTaxReceiptPayment.Receipt)
				newRow["ReceiptPayment"] = "R";
			else
				newRow["ReceiptPayment"] = "P";
			newRow["TaxableName"] = taxableName;
			newRow["WithholdingTaxCode"] = withholdingTaxCode;
			newRow["WithholdingTaxRate"] = myDecimalSetting.RoundPercent(withholdingTaxRate);
			newRow["CurrencyCode"] = currencyCode;
			newRow["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(currencyRate);

			// There is no check for a duplicate SourceDtlKey or Seq; each call adds one row and
			// raises Count by one.
			myTaxTransTable.Rows.Add(newRow);
		}
	}
}
