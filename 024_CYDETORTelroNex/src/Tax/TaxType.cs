using System;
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
			return new TaxRecord(taxableAmount, taxAmount);
		}

		/// <summary>
		/// The rate (a percentage) of a tax code from the TaxType table. An empty or unknown code
		/// raises TaxTypeNotFoundException, which the document forms catch to leave the rate empty.
		/// </summary>
		public decimal GetTaxTypeRate(string taxType)
		{
			object rate = taxType == null || taxType.Length == 0 ? null
				: myDBSetting.ExecuteScalar("SELECT TaxRate FROM TaxType WHERE TaxType=?", taxType);
			if (rate == null || rate == DBNull.Value)
				throw new TaxTypeNotFoundException(taxType);
			return CYDETOR.Data.Convert.ToDecimal(rate);
		}
	}

	/// <summary>
	/// A tax code that the TaxType table does not hold; the message names the code.
	/// </summary>
	[Serializable]
	public class TaxTypeNotFoundException : CYDETOR.TelroNex.ContextException.StandardApplicationException
	{
		public TaxTypeNotFoundException(string taxType)
			: base(CYDETOR.Localization.Localizer.GetString(TaxTypeStringId.TaxTypeNotFound, taxType))
		{
			TaxTypeCode = taxType;
		}

		protected TaxTypeNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt) { }

		public string TaxTypeCode { get; private set; }
	}
}
