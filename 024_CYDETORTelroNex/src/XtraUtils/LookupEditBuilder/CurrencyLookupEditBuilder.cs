/*
 * Builds lookup editors for currencies and for a currency's dated exchange rates.
 * CurrencyLookupEditBuilder is a cached list of currencies with numeric rate columns.
 * SalesCurrencyLookupEditBuilder is not cached. It reloads CurrRate rows for whichever currency
 * code FilterCurrency last set, and the local currency is treated specially. Refresh and
 * FilterCurrency both go through the overridden FillDataTable, and that method locks on the
 * builder while it replaces or refills myDataTable.
 */
using System;
using System.Text;

using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using CYDETOR.TelroNex.Settings;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
	public class CurrencyLookupEditBuilder : LookupEditBuilderEx
	{
		public CurrencyLookupEditBuilder()
		{
			myUseCaching = true;
			myCacheFileName = "Currency.Data";
			myCmdString = @"SELECT CurrencyCode, CurrencyWord, CurrencySymbol, BankBuyRate, BankSellRate FROM Currency ORDER BY CurrencyCode";
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "CurrencyCode";
			lookupEdit.ValueMember = "CurrencyCode";

			lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("CurrencyCode", Localizer.GetString(GridColumnStringId.CurrencyCode), 70));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CurrencySymbol", Localizer.GetString(GridColumnStringId.CurrencySymbol), 80));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CurrencyWord", Localizer.GetString(GridColumnStringId.CurrencyWord), 200));
            // The format string is "n" plus the configured rate decimals. For example, 4 decimals
            // gives "n4", which shows 1234.5 as 1,234.5000.
            lookupEdit.Columns.Add(new LookUpColumnInfo("BankBuyRate", Localizer.GetString(GridColumnStringId.BankBuyRate), 100, FormatType.Numeric, "n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyRateDecimal.ToString(), true, HorzAlignment.Far));
            lookupEdit.Columns.Add(new LookUpColumnInfo("BankSellRate", Localizer.GetString(GridColumnStringId.BankSellRate), 100, FormatType.Numeric, "n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyRateDecimal.ToString(), true, HorzAlignment.Far));
			// 550 is the sum of the five column widths: 70 + 80 + 200 + 100 + 100.
			lookupEdit.PopupWidth = 550;
		}

		protected override int GetChangeCount()
		{
			return myChangeCount.GetCurrencyChangeCount();
		}
	}

	/// <summary>
	/// Lists the dated rate rows of one currency, newest FromDate first, and stores the chosen
	/// BankBuyRate as the value.
	/// </summary>
	public class SalesCurrencyLookupEditBuilder : LookupEditBuilderEx
	{
		/// <summary>
		/// This is the currency whose rates are loaded. It is read by FillDataTable and replaced by
		/// FilterCurrency.
		/// </summary>
		string myCurrCode;

		/// <summary>
		/// The constructor does not turn caching on, so the rows come from the database each time
		/// they are filled.
		/// </summary>
		public SalesCurrencyLookupEditBuilder(string currCode)
		{
			myCmdString = "SELECT * FROM CurrRate WHERE CurrencyCode=@CurrencyCode ORDER BY FromDate Desc";
			myCurrCode = currCode;
		}

		protected override void FillDataTable(string SQLSelect)
		{
			lock (this)
			{
				// The first branch refills the existing table in place, so editors already bound
				// to it keep the same object. The else branch assigns a new table.
				if (myUseSameDataTableObject)
				{
					myDataTable.BeginLoadData();
					try
					{
						myDataTable.Rows.Clear();
						// For the local currency nothing is loaded, so the in-place table is left
						// empty after Rows.Clear.
						if (myCurrCode != GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
						{
							myDBSetting.LoadDataTable(myDataTable, SQLSelect, false, new SqlParameter("@CurrencyCode", myCurrCode));
						}
					}
					finally
					{
						myDataTable.EndLoadData();
					}
				}
				else
				{
					if (myCurrCode != GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
					{
						myDataTable = myDBSetting.GetDataTable(SQLSelect, false, new SqlParameter("@CurrencyCode", myCurrCode));
					}
					else
					{
						// Here the local currency is not skipped. It loads the rows stored under
						// the code "INTL".
						myDataTable  = myDBSetting.GetDataTable(SQLSelect, false, new SqlParameter("@CurrencyCode", "INTL"));
					}
				}
			}
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
			GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
			base.SetupLookupEdit(lookupEdit);
			// With the text editor hidden, a rate can only be picked from the popup, not typed.
			lookupEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			lookupEdit.DisplayMember = "BankBuyRate";
			// The value is the rate number itself, not a row key.
			lookupEdit.ValueMember = "BankBuyRate";

			lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("FromDate", Localizer.GetString(GridColumnStringId.FromDate), 80, FormatType.DateTime, generalSetting.ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("ToDate", Localizer.GetString(GridColumnStringId.ToDate), 80, FormatType.DateTime, generalSetting.ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("BankBuyRate", Localizer.GetString(GridColumnStringId.BankBuyRate), 100, FormatType.Numeric, "n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyRateDecimal.ToString(), true, HorzAlignment.Far));
            // 80 + 80 + 100 = 260.
            lookupEdit.PopupWidth = 260;
		}

		protected override int GetChangeCount()
		{
			return myChangeCount.GetChangeCount("CurrRate");
		}

		protected override void Refresh()
		{
			// A refresh reloads the current currency only when the base reports it is stale. It
			// passes alwaysFill so that the same-code check in FilterCurrency does not skip the
			// reload.
			if (NeedUpdate())
			{
				FilterCurrency(myCurrCode, true);
			}
		}

		/// <summary>
		/// This overload skips the reload when the code is unchanged and the data is not stale.
		/// </summary>
		public void FilterCurrency(string currCode)
		{
			FilterCurrency(currCode, false);
		}

		public void FilterCurrency(string currCode, bool alwaysFill)
		{
			// Without a database setting there is nothing to query, so the call does nothing.
			if (myDBSetting == null)
				return;
			if (!alwaysFill && currCode == myCurrCode && !NeedUpdate())
			{
				return;
			}
			// The code is stored before filling because FillDataTable reads myCurrCode rather than
			// a parameter.
			myCurrCode = currCode;
			// FillDataTable takes the same lock again. Monitor locks are re-entrant, so the nested
			// lock on the same thread does not block.
			lock (this)
			{
				FillDataTable(myCmdString);
			}
		}
	}
}
