using System;
using System.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.WithholdingTax
{
	/// <exclude/>
	public partial class WithholdingTax
	{
		protected CYDETOR.Data.DBSetting myDBSetting;
		protected DataTable myWithholdingTaxTable;

		internal WithholdingTax ()
		{
			myWithholdingTaxTable = new DataTable();
		}

		/// <summary>
		/// Only SQL servers are supported. The table is loaded before the instance is returned, so
		/// lookups work as soon as Create returns.
		/// </summary>
		public static WithholdingTax Create (CYDETOR.Data.DBSetting dbSetting)
		{
			if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
			{
				WithholdingTaxSQL result = new WithholdingTaxSQL ();
				result.myDBSetting = dbSetting;
				result.Load();
				return result;
			}
			throw new ArgumentException ("Server type: " + dbSetting.ServerType + " not supported.");
		}
		
		protected virtual void Load ()
		{
		}

		/// <summary>
		/// The base returns an empty string. The SQL subclass queries the code flagged as default.
		/// </summary>
		public virtual string GetDefaultWithholdingTaxCode (WithholdingTaxReceiptPayment taxRP)
		{
			return "";
		}

		/// <summary>
		/// Refresh the withholding tax table.
		/// </summary>
		public void Refresh ()
		{
			// Re-runs Load, which clears and refills the table. Call this after codes, rates or
			// accounts change.
			this.Load();
		}

		/// <summary>
		/// Get the withholding tax rate of withholding tax code.
		/// </summary>
		/// <param name="withholdingTaxCode"></param>
		/// <exception cref="WithholdingTaxCodeNotFoundException">Cannot find the withholding tax of the withholding tax code.</exception>
		public decimal GetWithholdingTaxRate (string withholdingTaxCode)
		{
			// Rows.Find relies on the primary key that Load sets on WithholdingTaxCode. An unknown
			// code throws instead of returning zero.
			DataRow row = myWithholdingTaxTable.Rows.Find(withholdingTaxCode);
			if (row != null)
			{
				return GetWithholdingTaxRate(row);
			}
			throw new WithholdingTaxCodeNotFoundException(withholdingTaxCode);
		}

		public decimal GetWithholdingTaxRate (DataRow row)
		{
			return CYDETOR.Data.Convert.ToDecimal (row["WithholdingTaxRate"]);
		}

		/// <summary>
		/// Get the withholding tax account of withholding tax code.
		/// </summary>
		/// <param name="withholdingTaxCode"></param>
		/// <exception cref="WithholdingTaxCodeNotFoundException">Cannot find the withholding tax of the withholding tax code.</exception>
		public string GetWithholdingTaxAccount (string withholdingTaxCode)
		{
			DataRow row = myWithholdingTaxTable.Rows.Find(withholdingTaxCode);
			if (row != null)
			{
				return row["WithholdingTaxAccNo"].ToString();
			}
			throw new WithholdingTaxCodeNotFoundException(withholdingTaxCode);
		}

		/// <summary>
		/// Get the withholding tax account currency code of withholding tax code.
		/// </summary>
		/// <param name="withholdingTaxCode"></param>
		/// <exception cref="WithholdingTaxCodeNotFoundException">Cannot find the withholding tax of the withholding tax code.</exception>
		public string GetWithholdingTaxAccountCurrencyCode (string withholdingTaxCode)
		{
			DataRow row = myWithholdingTaxTable.Rows.Find(withholdingTaxCode);
			if (row != null)
			{
				return row["WithholdingTaxAccCurrencyCode"].ToString();
			}
			throw new WithholdingTaxCodeNotFoundException(withholdingTaxCode);
		}

		/// <summary>
		/// Calculate the withholding tax, and return the calculation result.
		/// </summary>
		/// <param name="withholdingTaxRate"></param>
		/// <param name="amount"></param>
		public WithholdingTaxRecord CalcWithholdingTaxAmount (
			decimal withholdingTaxRate,
			decimal amount
			)
		{
			// The rate is a percentage: an amount of 1000 at rate 6 gives 1000 * 6 / 100 = 60. The
			// result is passed on unrounded.
			decimal calAmount = amount * withholdingTaxRate / 100;
			return new WithholdingTaxRecord(myDBSetting, amount, calAmount, withholdingTaxRate);
		}
	}
}
