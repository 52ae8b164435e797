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
	}
}
