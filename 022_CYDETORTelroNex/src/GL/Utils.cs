/*
 * Represents a selection over one dimension, chosen by its constructor: every value (All), a
 * From/To range (ByRange), or a list of individual values (ByIndividual); IsSame compares two
 * selections. AccountBalanceHelper looks up a payment method, takes today's up-to-date balance of
 * its bank account, and returns it as a localized message, adding the local-currency figure when
 * the two amounts differ.
 */
using System.Collections;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using System;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL
{
	// Dimension object
	public class Dimension
	{
		/// <summary>
		/// Holds values only for ByIndividual selections; Reset empties it.
		/// </summary>
		private ArrayList myList;
		private DimensionType myType;
		private object myFrom;
		private object myTo;
		public DimensionType Type
		{
			set { myType = value; }
			get { return myType; }
		}
		public object From
		{
			set 
			{
				// A database null is stored as null, so IsSame treats it the same as an unset
				// bound.
				if (value == System.DBNull.Value)
				{
					myFrom = null;
					return;
				}
				else
				{	myFrom = value; }
			}
			get{return myFrom;}
		}
		public object To
		{
			set	
			{
				if (value == System.DBNull.Value)
				{
					myTo = null;
					return;
				}
				else
				{	myTo = value; }
			}
			get{return myTo;}
		}

		public void AddRange(object[] items)
		{
			myList.AddRange(items);
		}
		public void Add(object item)
		{
			myList.Add(item);
		}

		public object this[int index]
		{
			get	{ return myList[index]; }
		}

		public void Clear()
		{
			myList.Clear();
		}

		public int Count
		{
			get{return myList.Count;}
		}

		public Dimension()
		{
			// create an dimension object and pass all
			// for retrieving all balance
			Initialize();
		}
		public Dimension(object from, object to)
		{
			// Initialize must come first: it creates myList, which Add and AddRange need, and its
			// Reset sets Type to All, which the next line overrides.
			Initialize();
			Type = DimensionType.ByRange;
			From = from;
			To = to;
		}
		public Dimension(object[] items)
		{
			Initialize();
			Type = DimensionType.ByIndividual;
			AddRange(items);
		}
		public Dimension(object item)
		{
			Initialize();
			Type = DimensionType.ByIndividual;
			Add(item);
		}

		private void Initialize()
		{
			myList = new ArrayList();
			Reset();
		}

		public void Reset()
		{
			Type = DimensionType.All;
			From = null;
			To = null;
			myList.Clear();
		}

		// check if 2 dimension range the same (used in combined ledger/statement)
		public bool IsSame(Dimension dim)
		{
			// Selections of different types are never the same, whatever their values.
			if (dim.myType != myType) return false;

			if (myType == DimensionType.All)
				return true;
			else if (myType == DimensionType.ByRange)
			{
				// Matching is only true when all four bounds are null; any other null mix is
				// false, so (1, null) against (1, null) returns false.
				if (dim.From == null && From == null && dim.To == null && To == null)
					return true;
				else if (dim.From == null || From == null || dim.To == null || To == null)
					return false;
				else
					return dim.myFrom.Equals(From) && dim.myTo.Equals(To);
			}
			else
			{

				if (dim.Count != Count)
					return false;

				// Comparison is by position, so [A, B] and [B, A] are not the same.
				for(int index=0; index<Count; index++)
				{
					if (dim[index] != null)
					{
						if (!dim[index].Equals(this[index]))
							return false;
					}
					else
					{
						if (this[index] != null)
							return false;
					}
				}

				return true;
			}
		}
	}

	/// <summary>
	/// This class provide a way to get the statement ending balance of a payment method used in payment input etc.
	/// </summary>
	public class AccountBalanceHelper
	{
		public static string GetCurrentBankAccountBalance(DBSetting dbSetting, string paymentMethod)
		{
			PaymentMethodEntity payMethod = GLHelper.Create(dbSetting).GetPaymentMethodEntity(paymentMethod);
			// An unknown payment method gives null instead of a message.
			if (payMethod == null)
				return null;

			DateTime balanceDate = DateTime.Today;
			Money balanceValue = AccountBalance.Create(dbSetting).GetUpToDateBalance(payMethod.BankAccount.ToString(), balanceDate);
			
			string currencyCode = Currency.Create(dbSetting).GetCurrencySymbolOfAccount(payMethod.BankAccount.ToString());

			GeneralSetting generalSetting = GeneralSetting.GetOrCreate(dbSetting);
			DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(dbSetting);

			// Equal values get the shorter message; otherwise the local amount with the local
			// currency symbol is appended.
			if (balanceValue.Value == balanceValue.LocalValue)
			{
				return Localizer.GetString(
					AccountBalanceHelperStringId.BankAccountBalance,
					paymentMethod,
					generalSetting.FormatDate(balanceDate),
					currencyCode,
					decimalSetting.FormatCurrency(balanceValue.Value)
				);
			}
			else
			{
				return Localizer.GetString(
					AccountBalanceHelperStringId.LocalBankAccountBalance,
					paymentMethod,
					generalSetting.FormatDate(balanceDate),
					currencyCode,
					decimalSetting.FormatCurrency(balanceValue.Value),
					generalSetting.LocalCurrencySymbol,
					decimalSetting.FormatCurrency(balanceValue.LocalValue)
				);
			}
		}
	}

}
