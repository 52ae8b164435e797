/*
 * Looks up bank buy and sell rates, currency symbols and currency words from the database, and
 * turns amounts into number wording in several languages. Create picks the SQL subclass, which
 * supplies the row-fetching hooks; the base class's public methods read columns from those rows
 * and fall back to 1, 0 or an empty string when no row comes back. Cross rates divide one
 * currency's rate by another's and round the result through the shared decimal setting. The
 * plural-dollar flag is read from the registry on first use and cached per instance.
 * AddColumnsToFillNumberWording adds sixteen string columns to a table and fills them for each
 * non-deleted row.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Common
{
	/// <summary>
	/// The base hooks all return null, so a plain Currency would take every fallback branch;
	/// CurrencySQL overrides them with real queries.
	/// </summary>
	public class Currency
	{
		protected DBSetting	myDBSetting;
        /// <summary>
        /// Null means the registry has not been read yet; after the first read it holds the cached
        /// answer.
        /// </summary>
        private bool? myUsePluralForDollar;
        /// <summary>
        /// Obtained once in the constructor and used only to round the cross rates.
        /// </summary>
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		
		internal Currency(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
		}

		/// <summary>
		/// Only the SQL server type is accepted; any other type throws ArgumentException, so
		/// callers never get a bare base instance from here.
		/// </summary>
		public static Currency	Create(DBSetting	dbSetting)
		{
			Currency	currency;

			if (dbSetting.ServerType == DBServerType.SQL)
				currency = new CurrencySQL(dbSetting);
			else
				throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            
            return currency;
		}

        /// <summary>
        /// getDefaultValue asks the override to fall back to the currency's own stored rates when
        /// no dated rate covers transDate.
        /// </summary>
        protected virtual DataRow GetCurrencyRateDataRow(string currencyCode, DateTime transDate, bool getDefaultValue)
        {
            return null;
        }

        protected virtual DataRow GetCurrencyDataRow(string currencyCode)
        {
            return null;
        }

        protected virtual DataRow GetCurrencyDataRowOfAccount(string accNo)
        {
            return null;
        }

        protected virtual DataRow GetCurrencyDataRowOfPaymentMethod(string paymentMethod)
        {
            return null;
        }

        /// <summary>
        /// Uses the default fallback; when even that finds nothing the rate is 1, so an unknown
        /// currency is treated as if it had no conversion.
        /// </summary>
        public virtual decimal  GetBankBuyRate(string currencyCode, DateTime transDate)
        {
            DataRow row = GetCurrencyRateDataRow(currencyCode, transDate, true);
            if (row == null)
                return decimal.One;

            return Convert.ToDecimal(row["BankBuyRate"]);
        }

        public virtual decimal  GetBankSellRate(string currencyCode, DateTime transDate)
        {
            DataRow row = GetCurrencyRateDataRow(currencyCode, transDate, true);
            if (row == null)
                return decimal.One;

            return Convert.ToDecimal(row["BankSellRate"]);
        }

        /// <summary>
        /// Unlike GetBankBuyRate there is no fallback to the currency's stored rate, and a missing
        /// rate comes back as 0 instead of 1; the specific-date cross-rate methods test for that 0.
        /// </summary>
        public virtual decimal  GetBankBuyRateOnSpecificDate(string currencyCode, DateTime transDate)
        {
            DataRow row = GetCurrencyRateDataRow(currencyCode, transDate, false);
            if (row == null)
                return decimal.Zero;

            return Convert.ToDecimal(row["BankBuyRate"]);
        }

        public virtual decimal GetBankSellRateOnSpecificDate(string currencyCode, DateTime transDate)
        {
            DataRow row = GetCurrencyRateDataRow(currencyCode, transDate, false);
            if (row == null)
                return decimal.Zero;

            return Convert.ToDecimal(row["BankSellRate"]);
        }

        /// <summary>
        /// Cross rate is rate1 / rate2, rounded. Example: buy rates 2.0 and 4.0 give 0.5 before
        /// rounding. Equal codes return 1 at once without querying; the comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        public decimal  GetBankBuyCurrencyToCurrency(string currencyCode1, string currencyCode2, DateTime transDate)
        {
            if (currencyCode1 == currencyCode2)
                return decimal.One;

            decimal rate1 = GetBankBuyRate(currencyCode1, transDate);
            decimal rate2 = GetBankBuyRate(currencyCode2, transDate);

            return myDecimalSetting.RoundCurrencyRate(rate1 / rate2);
        }


        public decimal  GetBankBuyCurrencyToCurrencyOnSpecificDate(string currencyCode1, string currencyCode2, DateTime transDate)
        {
            if (currencyCode1 == currencyCode2)
                return decimal.One;

            decimal rate1 = GetBankBuyRateOnSpecificDate(currencyCode1, transDate);
            decimal rate2 = GetBankBuyRateOnSpecificDate(currencyCode2, transDate);

            // A zero from either side means that currency has no rate on that date; returning 0
            // passes that on instead of dividing by zero.
            if (rate1 == decimal.Zero || rate2 == decimal.Zero)
                return decimal.Zero;

            return myDecimalSetting.RoundCurrencyRate(rate1 / rate2);
        }

        /// <summary>
        /// Same as the buy cross rate but built from the sell-rate columns, with the same fallback
        /// to 1 for missing rates.
        /// </summary>
        public decimal  GetBankSellCurrencyToCurrency(string currencyCode1, string currencyCode2, DateTime transDate)
        {
            if (currencyCode1 == currencyCode2)
                return decimal.One;

            decimal rate1 = GetBankSellRate(currencyCode1, transDate);
            decimal rate2 = GetBankSellRate(currencyCode2, transDate);

            return myDecimalSetting.RoundCurrencyRate(rate1 / rate2);
        }
        
        public decimal GetBankSellCurrencyToCurrencyOnSpecificDate(string currencyCode1, string currencyCode2, DateTime transDate)
        {
            if (currencyCode1 == currencyCode2)
                return decimal.One;

            decimal rate1 = GetBankSellRateOnSpecificDate(currencyCode1, transDate);
            decimal rate2 = GetBankSellRateOnSpecificDate(currencyCode2, transDate);

            if (rate1 == decimal.Zero || rate2 == decimal.Zero)
                return decimal.Zero;

            return myDecimalSetting.RoundCurrencyRate(rate1 / rate2);
        }

        /// <summary>
        /// An empty string, not null, is returned when the currency has no row.
        /// </summary>
        public string GetCurrencySymbol(string currencyCode)
        {
            DataRow row = GetCurrencyDataRow(currencyCode);
            if (row != null)
                return row["CurrencySymbol"].ToString();

            return "";
        }

        /// <summary>
        /// Looks the currency up through the account that owns it, so the symbol follows the
        /// account's currency.
        /// </summary>
        public string GetCurrencySymbolOfAccount(string accNo)
        {
            DataRow row = GetCurrencyDataRowOfAccount(accNo);
            if (row != null)
                return row["CurrencySymbol"].ToString();

            return "";
        }

        public string GetCurrencySymbolOfPaymentMethod(string paymentMethod)
        {
            DataRow row = GetCurrencyDataRowOfPaymentMethod(paymentMethod);
            if (row != null)
                return row["CurrencySymbol"].ToString();

            return "";
        }

        /// <summary>
        /// Read from the registry only once per instance; later changes to the setting are not seen
        /// by this object.
        /// </summary>
        private bool UsePluralForDollar
        {
            get
            {
                if (!myUsePluralForDollar.HasValue)
                {
                    var registry = DBRegistry.Create(myDBSetting);
                    myUsePluralForDollar = registry.GetBoolean(new UsePluralForDollar());
                }

                return myUsePluralForDollar.Value;
            }
        }

        /// <summary>
        /// Traditional Chinese is tested first by full culture name because it shares the
        /// two-letter code "zh" with Simplified. Example: "zh-TW" gives traditional wording,
        /// "zh-CN" gives simplified, "ms" goes to ToBahasa, and any unlisted language such as "fr"
        /// falls through to English.
        /// </summary>
        public string ToCurrentCultureInfoNumberWording(string currencyCode, decimal amount)
        {
            string lowerTwoChars = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            string lowerChars = System.Globalization.CultureInfo.CurrentUICulture.Name;

            if (lowerChars == "zh-Hant" || lowerChars == "zh-CHT" || lowerChars == "zh-TW")
                return ToChinese(currencyCode, amount, false);
            else if (lowerTwoChars == "zh")
                return ToChinese(currencyCode, amount, true);
            else if (lowerTwoChars == "id")
                return ToIndonesian(currencyCode, amount);
            else if (lowerTwoChars == "ms")
                return ToBahasa(currencyCode, amount);
            else if (lowerTwoChars == "vi")
                return ToVietnamese(currencyCode, amount);
            else if (lowerTwoChars == "my")
                return ToBurmese(currencyCode, amount);
            else
                return ToEnglish(currencyCode, amount);
        }
	
		/// <summary>
		/// Prefixes the currency word to the English wording of the amount. With the plural flag
		/// on, each space-separated token exactly equal to "DOLLAR" becomes "DOLLARS", e.g. "US
		/// DOLLAR" turns into "US DOLLARS"; the match is case-sensitive, so "Dollar" stays as it
		/// is. Without a currency row only the bare wording is returned.
		/// </summary>
		public string ToEnglish(string currencyCode, decimal amount)
		{
			string s = Convert.ToEnglish(amount);
			DataRow	row = GetCurrencyDataRow(currencyCode);
			
			if (row != null)
			{
                string currencyWord = row["CurrencyWord"].ToString();

                if (this.UsePluralForDollar)
                {
                    string[] words = currencyWord.Split(' ');
                    StringBuilder sb = new StringBuilder();

                    for (int i = 0; i < words.Length; i++)
                    {
                        if (i > 0)
                            sb.Append(' ');

                        if (words[i] == "DOLLAR")
                            sb.Append("DOLLARS");
                        else
                            sb.Append(words[i]);
                    }

                    currencyWord = sb.ToString();
                }
                
                s = currencyWord + " " + s;
			}

			return s;
		}

		/// <summary>
		/// Puts the currency word in front of the wording with one space; a missing row leaves the
		/// wording alone.
		/// </summary>
		public string ToBahasa(string currencyCode, decimal amount)
		{
			string	s = Convert.ToBahasa(amount);
			DataRow	row = GetCurrencyDataRow(currencyCode);
			
			if (row != null)
				s = row["CurrencyWord"].ToString() + " " + s;

			return s;
		}

        public string ToVietnamese(string currencyCode, decimal amount)
        {
            string s = Convert.ToVietnamese(amount);
            DataRow row = GetCurrencyDataRow(currencyCode);

            if (row != null)
                s = row["CurrencyWord"].ToString() + " " + s;

            return s;
        }

        public string ToBurmese(string currencyCode, decimal number)
        {
            string s = Convert.ToBurmese(number);
            DataRow row = GetCurrencyDataRow(currencyCode);

            if (row != null)
                s = row["CurrencyWord"].ToString() + " " + s;

            return s;
        }

		/// <summary>
		/// The currency word is handed to Convert.ToIndonesian instead of being prefixed here. It
		/// is taken from CurrencyWord2, then "RUPIAH" when the code is "IDR", then CurrencyWord;
		/// when no row is found an empty word is passed.
		/// </summary>
		public string ToIndonesian(string currencyCode, decimal amount)
		{
			string	currencyWord = "";			
			DataRow	row = GetCurrencyDataRow(currencyCode);
			
			if (row != null)
			{
				currencyWord = row["CurrencyWord2"].ToString();
				if (currencyWord.Length == 0)
				{
					if (currencyCode == "IDR")
						currencyWord = "RUPIAH";
					else
						currencyWord = row["CurrencyWord"].ToString();
				}
			}

			return Convert.ToIndonesian(amount, currencyWord);			
		}
		
		/// <summary>
		/// Uses CurrencyWord2 and joins it with no space.
		/// </summary>
		public string ToChinese(string currencyCode, decimal amount, bool isSimplifiedChinese)
		{
			string	s = Convert.ToChinese(amount, isSimplifiedChinese);
			DataRow	row = GetCurrencyDataRow(currencyCode);
			
			if (row != null)
				s = row["CurrencyWord2"].ToString() + s;

			return s;
		}

		/// <summary>
		/// Adding a column whose name already exists throws, so this can run only once per amount
		/// column on a table. The table must hold a "CurrencyCode" column and the named amount
		/// column. Each row is edited between BeginEdit and EndEdit so the sixteen values go in as
		/// one edit.
		/// </summary>
		public void	AddColumnsToFillNumberWording(DataTable table, string amountColumnName)
		{
			table.Columns.Add(amountColumnName + "InCurrentCultureInfo", typeof(string));
			table.Columns.Add(amountColumnName + "InEnglish", typeof(string));
			table.Columns.Add(amountColumnName + "InBahasa", typeof(string));
			table.Columns.Add(amountColumnName + "InIndonesian", typeof(string));
			table.Columns.Add(amountColumnName + "InChineseSim", typeof(string));
			table.Columns.Add(amountColumnName + "InChineseTra", typeof(string));
            table.Columns.Add(amountColumnName + "InVietnamese", typeof(string));
            table.Columns.Add(amountColumnName + "InBurmese", typeof(string));

            table.Columns.Add(amountColumnName + "InCurrentCultureInfoNoCurrencyWord", typeof(string));
			table.Columns.Add(amountColumnName + "InEnglishNoCurrencyWord", typeof(string));
			table.Columns.Add(amountColumnName + "InBahasaNoCurrencyWord", typeof(string));
			table.Columns.Add(amountColumnName + "InIndonesianNoCurrencyWord", typeof(string));
			table.Columns.Add(amountColumnName + "InChineseSimNoCurrencyWord", typeof(string));
			table.Columns.Add(amountColumnName + "InChineseTraNoCurrencyWord", typeof(string));
            table.Columns.Add(amountColumnName + "InVietnameseNoCurrencyWord", typeof(string));
            table.Columns.Add(amountColumnName + "InBurmeseNoCurrencyWord", typeof(string));

			foreach (DataRow row in table.Rows)
			{
                // Deleted rows are skipped because reading their current values would throw.
                if (row.RowState != DataRowState.Deleted)
                {
                    row.BeginEdit();
                    row[amountColumnName + "InCurrentCultureInfo"] = ToCurrentCultureInfoNumberWording(row["CurrencyCode"].ToString(), Convert.ToDecimal(row[amountColumnName]));
                    row[amountColumnName + "InEnglish"] = ToEnglish(row["CurrencyCode"].ToString(), Convert.ToDecimal(row[amountColumnName]));
                    row[amountColumnName + "InBahasa"] = ToBahasa(row["CurrencyCode"].ToString(), Convert.ToDecimal(row[amountColumnName]));
                    row[amountColumnName + "InIndonesian"] = ToIndonesian(row["CurrencyCode"].ToString(), Convert.ToDecimal(row[amountColumnName]));
                    row[amountColumnName + "InChineseSim"] = ToChinese(row["CurrencyCode"].ToString(), Convert.ToDecimal(row[amountColumnName]), true);
                    row[amountColumnName + "InChineseTra"] = ToChinese(row["CurrencyCode"].ToString(), Convert.ToDecimal(row[amountColumnName]), false);
                    row[amountColumnName + "InVietnamese"] = ToVietnamese(row["CurrencyCode"].ToString(), Convert.ToDecimal(row[amountColumnName]));
                    row[amountColumnName + "InBurmese"] = ToBurmese(row["CurrencyCode"].ToString(), Convert.ToDecimal(row[amountColumnName]));

                    // The NoCurrencyWord variants call the converters directly and skip the
                    // currency lookup; Indonesian gets an empty currency word.
                    row[amountColumnName + "InCurrentCultureInfoNoCurrencyWord"] = Convert.ToCultureInfoNumberWording(Convert.ToDecimal(row[amountColumnName]), System.Globalization.CultureInfo.CurrentUICulture);
                    row[amountColumnName + "InEnglishNoCurrencyWord"] = Convert.ToEnglish(Convert.ToDecimal(row[amountColumnName]));
                    row[amountColumnName + "InBahasaNoCurrencyWord" ] = Convert.ToBahasa(Convert.ToDecimal(row[amountColumnName]));
                    row[amountColumnName + "InIndonesianNoCurrencyWord" ] = Convert.ToIndonesian(Convert.ToDecimal(row[amountColumnName]), "");
                    row[amountColumnName + "InChineseSimNoCurrencyWord" ] = Convert.ToChinese(Convert.ToDecimal(row[amountColumnName]), true);
                    row[amountColumnName + "InChineseTraNoCurrencyWord" ] = Convert.ToChinese(Convert.ToDecimal(row[amountColumnName]), false);
                    row[amountColumnName + "InVietnameseNoCurrencyWord"] = Convert.ToVietnamese(Convert.ToDecimal(row[amountColumnName]));
                    row[amountColumnName + "InBurmeseNoCurrencyWord"] = Convert.ToBurmese(Convert.ToDecimal(row[amountColumnName]));
                    row.EndEdit();
                }
			}
		}

		/// <summary>
		/// Returns a fixed simplified Chinese name for a few codes, with aliases sharing one name
		/// (for example "RM" and "MYR"); the match is case-sensitive and any other code gives an
		/// empty string.
		/// </summary>
		public static string	CurrencyCodeToPredefinedSimplifiedChinese(string currencyCode)
		{
			if (String.Compare(currencyCode, "RMB") == 0)
				return "人民币";
			else if (String.Compare(currencyCode, "RM") == 0 || String.Compare(currencyCode, "MYR") == 0)
				return "马币";
			else if (String.Compare(currencyCode, "USD") == 0 || String.Compare(currencyCode, "US") == 0)
				return "美元";
			else if (String.Compare(currencyCode, "SGD") == 0 || String.Compare(currencyCode, "SG") == 0)
				return "新币";
			else if (String.Compare(currencyCode, "AUD") == 0 || String.Compare(currencyCode, "AU") == 0)
				return "澳币";
			else if (String.Compare(currencyCode, "NTD") == 0 || String.Compare(currencyCode, "NT") == 0)
				return "新台币";
			else if (String.Compare(currencyCode, "EURO") == 0 || String.Compare(currencyCode, "EUR") == 0)
				return "欧元";
			else if (String.Compare(currencyCode, "YEN") == 0)
				return "日圆";
			
			return "";
		}
	}

	/// <summary>
	/// Supplies the SQL queries behind the base class's row hooks.
	/// </summary>
	public class CurrencySQL : Currency
	{
		internal CurrencySQL(DBSetting	dbSetting) : base(dbSetting)
		{
		}

        /// <summary>
        /// First looks for a dated rate whose FromDate to ToDate range includes transDate, both
        /// ends inclusive; if ranges overlap, the first row returned is used.
        /// </summary>
        protected override DataRow GetCurrencyRateDataRow(string currencyCode, DateTime transDate, bool getDefaultValue)
        {
            DataRow row = myDBSetting.GetFirstDataRow("SELECT A.BankBuyRate, A.BankSellRate FROM CurrRate A WHERE A.CurrencyCode=? AND A.FromDate<=@transDate AND A.ToDate>=@transDate"
                                                                        , currencyCode, new System.Data.SqlClient.SqlParameter("@transDate", transDate));

            if (row != null)
                return row;

            if (getDefaultValue)
            {
                // Fallback to the rates stored on the currency itself, reached only when
                // getDefaultValue is true.
                return myDBSetting.GetFirstDataRow("SELECT A.BankBuyRate, A.BankSellRate FROM Currency A WHERE A.CurrencyCode=?"
                                                                        , currencyCode);
            }

            return null;
        }

        protected override DataRow GetCurrencyDataRow(string currencyCode)
        {
            return myDBSetting.GetFirstDataRow("SELECT * FROM Currency WHERE CurrencyCode=?"
                                                                    , currencyCode);
        }

        protected override DataRow GetCurrencyDataRowOfAccount(string accNo)
        {
            // Joins the general-ledger account to its currency row.
            return myDBSetting.GetFirstDataRow("SELECT A.* FROM Currency A, GLMast B WHERE B.CurrencyCode=A.CurrencyCode AND B.AccNo=?", accNo);
        }

        protected override DataRow GetCurrencyDataRowOfPaymentMethod(string paymentMethod)
        {
            // Follows payment method to its bank account, then that account's currency.
            return myDBSetting.GetFirstDataRow("SELECT A.* FROM Currency A, GLMast B, PaymentMethod C WHERE B.CurrencyCode=A.CurrencyCode AND B.AccNo=C.BankAccount AND C.PaymentMethod=?",
                paymentMethod);
        }
	}
}
