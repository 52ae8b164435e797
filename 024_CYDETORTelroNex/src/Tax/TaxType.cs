using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Tax
{
	/// <summary>
	/// Tax calculation by tax rate. The rate is a percentage: 1000 at rate 6 gives tax 60
	/// (exclusive), while 1060 inclusive of tax at rate 6 splits into taxable 1000 and tax 60.
	/// </summary>
	public class TaxType
	{
		protected DBSetting myDBSetting;

		internal TaxType()
		{
		}

		/// <summary>
		/// Only SQL servers are supported, as for WithholdingTax.
		/// </summary>
		public static TaxType Create(DBSetting dbSetting)
		{
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				TaxType result = new TaxType();
				result.myDBSetting = dbSetting;
				return result;
			}
			throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
		}

		/// <summary>
		/// Calculate the tax of an amount, and return the unrounded result. With inclusiveTax the
		/// amount already holds the tax and is split into taxable amount and tax.
		/// </summary>
		public TaxRecord CalcTaxAmount(decimal taxRate, decimal amount, bool inclusiveTax)
		{
			decimal taxableAmount;
			decimal taxAmount;
			if (inclusiveTax)
			{
				taxableAmount = amount * 100 / (100 + taxRate);
				taxAmount = amount - taxableAmount;
			}
			else
			{
				taxableAmount = amount;
				taxAmount = amount * taxRate / 100;
			}
			return new TaxRecord(taxableAmount, taxAmount, myDBSetting);
		}

		private DataTable myTaxTypeTable;

		/// <summary>
		/// The book's tax types, read once and kept until Refresh; keyed by tax type code.
		/// </summary>
		protected DataTable TaxTypeTable
		{
			get
			{
				if (myTaxTypeTable == null)
					Refresh();
				return myTaxTypeTable;
			}
		}

		/// <summary>
		/// Reads the tax types again (after they are maintained, or when a document refreshes).
		/// </summary>
		public void Refresh()
		{
			DataTable table = myDBSetting.GetDataTable("SELECT * FROM TaxType", true);
			table.PrimaryKey = new DataColumn[] { table.Columns["TaxType"] };
			myTaxTypeTable = table;
		}

		private DataRow GetTaxTypeRow(string taxType)
		{
			DataRow row = TaxTypeTable.Rows.Find(taxType);
			if (row == null)
				throw new TaxTypeNotFoundException(taxType);
			return row;
		}

		/// <summary>
		/// The tax rate (a percentage) of a tax type; TaxTypeNotFoundException when there is none.
		/// </summary>
		public decimal GetTaxTypeRate(string taxType)
		{
			return CYDETOR.Data.Convert.ToDecimal(GetTaxTypeRow(taxType)["TaxRate"]);
		}

		/// <summary>
		/// The accounting basis (column AccountingBasis: 0 accrual, 1 payment) of a tax type.
		/// </summary>
		public AccountingBasis GetAccountingBasis(string taxType)
		{
			return (AccountingBasis)CYDETOR.Data.Convert.ToInt32(GetTaxTypeRow(taxType)["AccountingBasis"]);
		}

		/// <summary>
		/// The active tax type marked default for supplies ('S') or purchases ('P'); empty when
		/// none is.
		/// </summary>
		public string GetDefaultTaxType(TaxSupplyPurchase supplyPurchase)
		{
			string kind = supplyPurchase == TaxSupplyPurchase.Supply ? "S" : "P";
			DataRow[] rows = TaxTypeTable.Select(string.Format("IsDefault = 'T' AND IsActive = 'T' AND SupplyPurchase = '{0}'", kind), "TaxType");
			return rows.Length > 0 ? rows[0]["TaxType"].ToString() : string.Empty;
		}

		/// <summary>
		/// The G/L account (column TaxAccNo) the tax of a tax type posts to; empty when it has
		/// none. An unknown tax type throws TaxTypeNotFoundException, so callers use it to check
		/// a tax type before posting.
		/// </summary>
		public string GetTaxAccount(string taxType)
		{
			return GetTaxTypeRow(taxType)["TaxAccNo"].ToString().Trim();
		}

		/// <summary>
		/// Whether the tax of a tax type posts to the transaction's own account (the bank or
		/// payment account) instead of its tax account (column UseTrxTaxAccNo, 'T').
		/// </summary>
		public bool GetUseTransactionTaxAccount(string taxType)
		{
			DataRow row = GetTaxTypeRow(taxType);
			return row.Table.Columns.Contains("UseTrxTaxAccNo") && string.Compare(row["UseTrxTaxAccNo"].ToString().Trim(), "T", true) == 0;
		}

		/// <summary>
		/// The currency of the tax type's tax account; empty when the account has none or the
		/// tax type has no account.
		/// </summary>
		public string GetTaxAccountCurrencyCode(string taxType)
		{
			string accNo = GetTaxAccount(taxType);
			if (accNo.Length == 0)
				return string.Empty;
			object currencyCode = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM GLMast WHERE AccNo=?", accNo);
			return currencyCode == null || currencyCode == DBNull.Value ? string.Empty : currencyCode.ToString().Trim();
		}
	}
}
