/*
 * Builds a lookup of exchange-rate rows from CurrRate for one currency, newest FromDate first,
 * where picking a row yields its BankSellRate. FilterCurrency switches the currency and reloads
 * the table, and Refresh reloads it only when NeedUpdate reports a change. FillDataTable passes
 * the parameter "INTL" whenever the requested currency equals the local currency from
 * GeneralSetting.
 */
using System;
using System.Text;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using DevExpress.Utils;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Data;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
	public class PurchaseCurrencyLookupEditBuilder : LookupEditBuilderEx
	{
		/// <summary>
		/// Currency whose rates are loaded; set by the constructor and by FilterCurrency.
		/// </summary>
		private string myCurrCode;

		public PurchaseCurrencyLookupEditBuilder(string currCode)
		{
			myCmdString = "SELECT * FROM CurrRate WHERE CurrencyCode=@CurrencyCode ORDER BY FromDate Desc";
			myCurrCode = currCode;
		}

		protected override void FillDataTable(string SQLSelect)
		{
			lock (this)
			{
				// When the same DataTable object is reused, its rows are cleared and reloaded in
				// place, so the object stays the same; otherwise myDataTable is replaced by a new
				// table.
				if (myUseSameDataTableObject)
				{
					// BeginLoadData suspends notifications and constraints during the reload, and
					// the finally block ends it even if the query throws.
					myDataTable.BeginLoadData();
					try
					{

						myDataTable.Rows.Clear();
						// For example, with local currency "USD" and myCurrCode "USD", the query
						// runs with "INTL"; any other code is passed unchanged.
						if (myCurrCode != GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
						{
							myDBSetting.LoadDataTable(myDataTable, SQLSelect, false, new SqlParameter("@CurrencyCode", myCurrCode));
						}
						else
						{
							myDBSetting.LoadDataTable(myDataTable, SQLSelect, false, new SqlParameter("@CurrencyCode", "INTL"));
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
						myDataTable = myDBSetting.GetDataTable(SQLSelect, false, new SqlParameter("@CurrencyCode", "INTL"));
					}
				}
			}
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
			GeneralSetting sysOption = GeneralSetting.GetOrCreate(myDBSetting);

			base.SetupLookupEdit(lookupEdit);

			// Hides the text box, so a rate can only be chosen from the popup.
			lookupEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

			lookupEdit.DisplayMember = "BankSellRate";
			lookupEdit.ValueMember = "BankSellRate";

			lookupEdit.Columns.Clear();
			lookupEdit.Columns.Add(new LookUpColumnInfo("FromDate", Localizer.GetString(GridColumnStringId.FromDate), 80, DevExpress.Utils.FormatType.DateTime, sysOption.ShortDateFormat, true, HorzAlignment.Default));
			lookupEdit.Columns.Add(new LookUpColumnInfo("ToDate", Localizer.GetString(GridColumnStringId.ToDate), 80, DevExpress.Utils.FormatType.DateTime, sysOption.ShortDateFormat, true, HorzAlignment.Default));
			lookupEdit.Columns.Add(new LookUpColumnInfo("BankSellRate", Localizer.GetString(GridColumnStringId.BankSellRate), 100, FormatType.Numeric, "n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyRateDecimal.ToString(), true, HorzAlignment.Far));
			lookupEdit.PopupWidth = 260;
		}

		protected override int GetChangeCount()
		{ 
			return myChangeCount.GetChangeCount("CurrRate");
		}

		/// <summary>
		/// Reloads with the current currency only when NeedUpdate is true, and passes alwaysFill so
		/// FilterCurrency's same-currency check does not skip the fill.
		/// </summary>
		protected override void Refresh()
		{
			if (NeedUpdate())
			{
				FilterCurrency(myCurrCode, true);
			}
		}


		public void FilterCurrency(string currCode)
		{
			FilterCurrency(currCode, false);
		}
		/// <summary>
		/// Returns without loading until myDBSetting is assigned. With alwaysFill false, asking for
		/// the current currency again reloads only when NeedUpdate is true.
		/// </summary>
		public void FilterCurrency(string currCode, bool alwaysFill)
		{
			if (myDBSetting == null)
			{
				return; // Nothing is assigned.
			}
			if (!alwaysFill && currCode == myCurrCode && !NeedUpdate())
			{
				return;
			}
			myCurrCode = currCode;
			// FillDataTable takes the same lock again; Monitor locks are re-entrant, so the same
			// thread does not block itself.
			lock (this)
			{
				FillDataTable(myCmdString);
			}

		}
	}
}
