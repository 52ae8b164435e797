/*
 * Builds a table of currencies other than the local one, together with their bank buy or sell
 * rate. Create returns the SQL subclass, which supplies the two query methods. These return null
 * in the base class. GetCurrencyRate queries the currencies, overlays rates from the database,
 * then overlays rates supplied by the caller, and finally removes the local currency row.
 */
using System.Data;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL
{
	/// <summary>
	/// Provide methods for getting LocalCurrency, CurrencyRate of current year
	/// </summary>
	public class LocalCurrency
	{
		protected DBSetting myDBSetting;
		protected LocalCurrency()
		{
		}
		
		/// <summary>
		/// Creates an instance of LocalCurrency
		/// </summary>
		public static LocalCurrency Create(DBSetting dbSetting)
		{
			LocalCurrency lc = null;
			
			// Only SQL servers get an instance. For any other server type the dbSetting helper for
			// unsupported types is called instead.
			if (dbSetting.ServerType == DBServerType.SQL)
				lc = new LocalCurrencySQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();
			
			lc.myDBSetting = dbSetting;
			return lc;
		}

		#region Utilities

		/// <summary>
		/// Gives the same shape of table that GetCurrencyRate returns. For example, true yields
		/// CurrencyCode, CurrencySymbol and BankBuyRate. CurrencyCode is the key, so Find works and
		/// duplicate codes are rejected.
		/// </summary>
		public static DataTable GetEmptyLocalCurrencyTable(bool isBankBuyRate)
		{
			DataTable dtbl = new DataTable();
			dtbl.Columns.Add("CurrencyCode", typeof(string));
			dtbl.Columns.Add("CurrencySymbol", typeof(string));
			dtbl.Columns.Add(isBankBuyRate ? "BankBuyRate" : "BankSellRate", typeof(decimal));
			dtbl.PrimaryKey = new DataColumn[1] { dtbl.Columns["CurrencyCode"] };

			return dtbl;
		}

		/// <summary>
		/// Get local currency code with currency rate
		/// </summary>
		public DataTable GetCurrencyRate(bool IsBankBuyRate, DataTable userDtblCurrency)
		{
			DataTable dtblCurrency = QueryCurrency(IsBankBuyRate);
			CurrencyRate(IsBankBuyRate, dtblCurrency);
			// User rates are applied after database rates, so they win. If the database has USD at
			// 4.20 and the user table has 4.25, the result is 4.25.
			UserCurrencyRate(IsBankBuyRate, dtblCurrency, userDtblCurrency);


			DataRow dr = dtblCurrency.Rows.Find(TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode);
			if (dr != null) dr.Delete();
			// AcceptChanges commits the deletion, so the local row leaves Rows instead of
			// lingering as Deleted.
			dtblCurrency.AcceptChanges();

			return dtblCurrency;
		}

		/// <summary>
		/// Update currency rate to dtblCurrency
		/// </summary>
		private void CurrencyRate(bool IsBankBuyRate, DataTable dtblCurrency)
		{
			string col = IsBankBuyRate ? "BankBuyRate" : "BankSellRate";
			DataTable dtblRate = QueryCurrencyRate(IsBankBuyRate);
            // The key is set here so Rows.Find works on the queried table. Rate rows whose code is
            // not in the currency table are ignored.
            dtblCurrency.PrimaryKey = new DataColumn[] { dtblCurrency.Columns["CurrencyCode"] };
			foreach (DataRow dr in dtblRate.Rows)
			{
				DataRow dr2 = dtblCurrency.Rows.Find(dr["CurrencyCode"]);

				if (dr2 != null)
					dr2[col] = dr[col];
			}
		}

		/// <summary>
		/// Update currency rate to dtblCurrency using userDtblCurrency
		/// </summary>
		private void UserCurrencyRate(bool IsBankBuyRate, DataTable dtblCurrency, DataTable userDtblCurrency)
		{
            // A null user table means only database rates are used.
            if (userDtblCurrency == null)
                return;

			string col = IsBankBuyRate ? "BankBuyRate" : "BankSellRate";
            dtblCurrency.PrimaryKey = new DataColumn[] { dtblCurrency.Columns["CurrencyCode"] };
			foreach (DataRow dr in userDtblCurrency.Rows)
			{
				DataRow dr2 = dtblCurrency.Rows.Find(dr["CurrencyCode"]);

				if (dr2 != null)
					dr2[col] = dr[col];
			}
		}

		// =======================================================================
		// Overriden protected function
		// =======================================================================
		// Provide data for CurrencyCode and CurrencySymbol
		protected virtual DataTable QueryCurrency(bool IsBankBuyRate) { return null; }

		// Provide data for CurrencyCode, BankBuyRate, BankSellRate
		protected virtual DataTable QueryCurrencyRate(bool IsBankBuyRate) { return null; }
		#endregion
	}
}
