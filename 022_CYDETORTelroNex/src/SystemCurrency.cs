/*
 * Holds fixed currency reference data that the static constructor builds once. It has an array
 * that maps a CountryOption value to a currency code, and two DataTables of code, name and symbol.
 * GetCountryCurrencyCode and GetCountryOptionIndex convert between array positions and codes, and
 * the two properties hand out copies of the tables. The full table is keyed on all three columns,
 * so one code can appear under several names. The unique table is keyed on the code alone, giving
 * one row per code, and it includes the INT entry that the full table lacks.
 */
using System.Data;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Provide management for system default currency
    /// </summary>
    public class SystemCurrency
    {
        /// <summary>
        /// Position matters here: GetCountryCurrencyCode indexes this array with the integer value
        /// of a CountryOption. Index 0 is MYR, 1 is INT, 2 is SGD, and so on up to 48, which is
        /// OMR. Inserting, removing or reordering an entry shifts every later mapping.
        /// </summary>
        private static string[] myCountryCurrencyCode;

        /// <summary>
        /// The full list of currency rows, where one code may have more than one name, as MYR and
        /// USD do.
        /// </summary>
        private static DataTable mySystemCurrencyTable;
        /// <summary>
        /// One row per code, with the code as primary key; its 49 codes match the array in content
        /// and order.
        /// </summary>
        private static DataTable myUniqueSystemCurrencyTable;

        /// <summary>
        /// The runtime calls this once, before the first use of any static member, so the array and
        /// both tables are always filled when a method or property reads them.
        /// </summary>
        static SystemCurrency()
        {
            myCountryCurrencyCode = new string[]{ "MYR", "INT", "SGD" , "BND", "IDR", "THB", "PHP", "VND", "MMK", "KHR",
                                   "LAK", "CNY", "HKD", "MOP", "TWD", "ZAR", "USD", "GBP", "EUR", "AUD", "NZD",
                                   "JPY", "KRW", "RUB", "BRL", "INR", "IRR", "CHF", "SEK", "XAF", "AED", "PGK",
                                   "QAR", "TZS", "GHS", "PLN", "ETB", "KES", "UGX", "SDG", "ZMW", "NGN", "XOF",
                                   "SAR", "CAD", "NPR", "MAD", "KWD", "OMR"  };
            // The columns are code, word and symbol, in the same order as the values in each
            // Rows.Add call below.
            mySystemCurrencyTable = new DataTable();
            mySystemCurrencyTable.Columns.Add("CurrencyCode", typeof(string));
            mySystemCurrencyTable.Columns.Add("CurrencyWord", typeof(string));
            mySystemCurrencyTable.Columns.Add("CurrencySymbol", typeof(string));
            // The key spans code, word and symbol, so two rows may share a code as long as the
            // whole triple differs. Adding an exact duplicate triple throws a ConstraintException.
            mySystemCurrencyTable.PrimaryKey = new DataColumn[] { mySystemCurrencyTable.Columns["CurrencyCode"], mySystemCurrencyTable.Columns["CurrencyWord"], mySystemCurrencyTable.Columns["CurrencySymbol"] };
            // The full table ends up with 50 rows: MYR and USD each appear twice under different
            // names, and there is no INT row.
            mySystemCurrencyTable.Rows.Add(new object[] { "MYR", "RINGGIT MALAYSIA", "RM" });
            mySystemCurrencyTable.Rows.Add(new object[] { "MYR", "MALAYSIAN RINGGIT", "RM" });
            mySystemCurrencyTable.Rows.Add(new object[] { "SGD", "SINGAPORE DOLLAR", "S$" });
            mySystemCurrencyTable.Rows.Add(new object[] { "BND", "BRUNEI DOLLAR", "B$" });
            mySystemCurrencyTable.Rows.Add(new object[] { "IDR", "INDONESIAN RUPIAH", "Rp" });
            mySystemCurrencyTable.Rows.Add(new object[] { "THB", "THAI BAHT", "฿" });
            mySystemCurrencyTable.Rows.Add(new object[] { "PHP", "PHILIPPINE PESO", "₱" });
            mySystemCurrencyTable.Rows.Add(new object[] { "VND", "VIETNAMESE DONG", "₫" });
            mySystemCurrencyTable.Rows.Add(new object[] { "MMK", "MYANMAR KYAT", "K" });
            mySystemCurrencyTable.Rows.Add(new object[] { "KHR", "CAMBODIAN RIEL", "៛" });
            mySystemCurrencyTable.Rows.Add(new object[] { "LAK", "LAO KIP", "KN" });
            mySystemCurrencyTable.Rows.Add(new object[] { "CNY", "CHINESE RENMINBI", "¥" });
            mySystemCurrencyTable.Rows.Add(new object[] { "HKD", "HONG KONG DOLLAR", "HKD" });
            mySystemCurrencyTable.Rows.Add(new object[] { "MOP", "MACANESE PATACA", "P" });
            mySystemCurrencyTable.Rows.Add(new object[] { "TWD", "NEW TAIWAN DOLLAR", "NT$" });
            mySystemCurrencyTable.Rows.Add(new object[] { "ZAR", "SOUTH AFRICA RAND", "R" });
            mySystemCurrencyTable.Rows.Add(new object[] { "USD", "UNITED STATES DOLLAR", "US$" });
            mySystemCurrencyTable.Rows.Add(new object[] { "USD", "US DOLLAR", "US$" });
            mySystemCurrencyTable.Rows.Add(new object[] { "GBP", "BRITISH POUND", "£" });
            mySystemCurrencyTable.Rows.Add(new object[] { "EUR", "EUROPEAN EURO", "€" });
            mySystemCurrencyTable.Rows.Add(new object[] { "AUD", "AUSTRALIAN DOLLAR", "AUD" });
            mySystemCurrencyTable.Rows.Add(new object[] { "NZD", "NEW ZEALAND DOLLAR", "NZD" });
            mySystemCurrencyTable.Rows.Add(new object[] { "JPY", "JAPANESE YEN", "¥" });
            mySystemCurrencyTable.Rows.Add(new object[] { "KRW", "SOUTH KOREAN WON", "W" });
            mySystemCurrencyTable.Rows.Add(new object[] { "RUB", "RUSSIAN RUBLE", "R" });
            mySystemCurrencyTable.Rows.Add(new object[] { "BRL", "BRAZILIAN REAL", "R$" });
            mySystemCurrencyTable.Rows.Add(new object[] { "INR", "INDIAN RUPEE", "Rs" });
            mySystemCurrencyTable.Rows.Add(new object[] { "IRR", "IRANIAN RIAL", "" });
            mySystemCurrencyTable.Rows.Add(new object[] { "CHF", "SWISS FRANC", "Fr." });
            mySystemCurrencyTable.Rows.Add(new object[] { "SEK", "SWIDISH KRONA", "kr" });
            mySystemCurrencyTable.Rows.Add(new object[] { "XAF", "CFA FRANC BEAC", "FCFA" });
            mySystemCurrencyTable.Rows.Add(new object[] { "AED", "United Arab Emirates Dirham", "د.إ" });
            mySystemCurrencyTable.Rows.Add(new object[] { "PGK", "PAPUA NEW GUINEA KINA", "K" });
            mySystemCurrencyTable.Rows.Add(new object[] { "QAR", "QATARI RIYAL", "﷼" });
            mySystemCurrencyTable.Rows.Add(new object[] { "TZS", "TANZANIAN SHILLING", "TZS" });
            mySystemCurrencyTable.Rows.Add(new object[] { "GHS", "GHANA CEDI", "GH¢" });
            mySystemCurrencyTable.Rows.Add(new object[] { "PLN", "POLISH ZLOTY", "zł" });
            mySystemCurrencyTable.Rows.Add(new object[] { "ETB", "ETHIOPIAN BIRR", "Br" });
            mySystemCurrencyTable.Rows.Add(new object[] { "KES", "KENYAN SHILLING", "KSh" });
            mySystemCurrencyTable.Rows.Add(new object[] { "UGX", "UGANDAN SHILLING", "USh" });
            mySystemCurrencyTable.Rows.Add(new object[] { "SDG", "SUDANESE POUND", "ج.س." + (char)0x200f });
            mySystemCurrencyTable.Rows.Add(new object[] { "ZMW", "ZAMBIAN KWACHA", "ZK" });
            mySystemCurrencyTable.Rows.Add(new object[] { "NGN", "NIGERIAN NAIRA", "₦" });
            mySystemCurrencyTable.Rows.Add(new object[] { "XOF", "WEST AFRICAN CFA FRANC", "CFA" });
            mySystemCurrencyTable.Rows.Add(new object[] { "SAR", "SAUDI ARABIAN RIYAL", "﷼" });
            mySystemCurrencyTable.Rows.Add(new object[] { "CAD", "CANADIAN DOLLAR", "C$" });
            mySystemCurrencyTable.Rows.Add(new object[] { "NPR", "NEPALESE RUPEE", "Rs" });
            mySystemCurrencyTable.Rows.Add(new object[] { "MAD", "MOROCCAN DIRHAM", "DH" });
            mySystemCurrencyTable.Rows.Add(new object[] { "KWD", "KUWAITI DINAR", "KD" });
            mySystemCurrencyTable.Rows.Add(new object[] { "OMR", "OMANI RIAL", "﷼" });
            // AcceptChanges marks every added row as unchanged, so the copies handed out by the
            // property start with no pending changes.
            mySystemCurrencyTable.AcceptChanges();

            // This table is built with the same three column names as the full table, so code that
            // reads one table can read the other the same way.
            myUniqueSystemCurrencyTable = new DataTable();
            myUniqueSystemCurrencyTable.Columns.Add("CurrencyCode", typeof(string));
            myUniqueSystemCurrencyTable.Columns.Add("CurrencyWord", typeof(string));
            myUniqueSystemCurrencyTable.Columns.Add("CurrencySymbol", typeof(string));
            // With the key on the code alone, adding a second row with an existing code throws a
            // ConstraintException, which keeps exactly one row per code.
            myUniqueSystemCurrencyTable.PrimaryKey = new DataColumn[] { myUniqueSystemCurrencyTable.Columns["CurrencyCode"] };
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "MYR", "RINGGIT MALAYSIA", "RM" });
            // INT appears only in this table and in the array, not in the full table.
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "INT", "INTERNATIONAL", "" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "SGD", "SINGAPORE DOLLAR", "S$" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "BND", "BRUNEI DOLLAR", "B$" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "IDR", "INDONESIAN RUPIAH", "Rp" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "THB", "THAI BAHT", "฿" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "PHP", "PHILIPPINE PESO", "₱" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "VND", "VIETNAMESE DONG", "₫" });
            // The name for MMK differs from the full table, so a search by name gives different
            // results in the two tables.
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "MMK", "BURMESE KYAT", "K" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "KHR", "CAMBODIAN RIEL", "៛" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "LAK", "LAO KIP", "KN" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "CNY", "CHINESE RENMINBI", "¥" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "HKD", "HONG KONG DOLLAR", "HKD" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "MOP", "MACANESE PATACA", "P" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "TWD", "NEW TAIWAN DOLLAR", "NT$" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "ZAR", "SOUTH AFRICA RAND", "R" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "USD", "UNITED STATES DOLLAR", "US$" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "GBP", "BRITISH POUND", "£" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "EUR", "EUROPEAN EURO", "€" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "AUD", "AUSTRALIAN DOLLAR", "AUD" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "NZD", "NEW ZEALAND DOLLAR", "NZD" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "JPY", "JAPANESE YEN", "¥" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "KRW", "SOUTH KOREAN WON", "W" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "RUB", "RUSSIAN RUBLE", "R" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "BRL", "BRAZILIAN REAL", "R$" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "INR", "INDIAN RUPEE", "Rs" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "IRR", "IRANIAN RIAL", "" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "CHF", "SWISS FRANC", "Fr." });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "SEK", "SWIDISH KRONA", "kr" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "XAF", "CFA FRANC BEAC", "FCFA" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "AED", "United Arab Emirates Dirham", "د.إ" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "PGK", "PAPUA NEW GUINEA KINA", "K" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "QAR", "QATARI RIYAL", "﷼" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "TZS", "TANZANIAN SHILLING", "TZS" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "GHS", "GHANA CEDI", "GH¢" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "PLN", "POLISH ZLOTY", "zł" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "ETB", "ETHIOPIAN BIRR", "Br" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "KES", "KENYAN SHILLING", "KSh" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "UGX", "UGANDAN SHILLING", "USh" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "SDG", "SUDANESE POUND", "ج.س." + (char)0x200f });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "ZMW", "ZAMBIAN KWACHA", "ZK" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "NGN", "NIGERIAN NAIRA", "₦" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "XOF", "WEST AFRICAN CFA FRANC", "CFA" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "SAR", "SAUDI ARABIAN RIYAL", "﷼" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "CAD", "CANADIAN DOLLAR", "C$" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "NPR", "NEPALESE RUPEE", "Rs" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "MAD", "MOROCCAN DIRHAM", "DH" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "KWD", "KUWAITI DINAR", "KD" });
            myUniqueSystemCurrencyTable.Rows.Add(new object[] { "OMR", "OMANI RIAL", "﷼" });
            // As with the full table, the rows are accepted so that copies start unchanged.
            myUniqueSystemCurrencyTable.AcceptChanges();
        }

        /// <summary>
        /// Returns the code at the array position given by the enum's integer value. For example, a
        /// value of 2 returns SGD, and any value outside 0 to 48 throws IndexOutOfRangeException.
        /// </summary>
        public static string GetCountryCurrencyCode(CountryOption country)
        {
            int c = (int)country;
            return myCountryCurrencyCode[c];
        }

        /// <summary>
        /// The inverse of GetCountryCurrencyCode: a linear scan that returns the first position
        /// whose code equals the argument, or -1 when none does.
        /// </summary>
        public static int GetCountryOptionIndex(string currencyCode)
        {
            for (int c = 0; c < myCountryCurrencyCode.Length; c++)
            {
                // String equality here is ordinal and case-sensitive, so "SGD" returns 2 while
                // "sgd" or null returns -1.
                if (myCountryCurrencyCode[c] == currencyCode)
                    return c;
            }
            return -1;
        }

        /// <summary>
        /// Each read builds a fresh copy with the schema, key and rows, so callers can edit it
        /// without touching the shared table. Repeated reads allocate a new table each time.
        /// </summary>
        public static DataTable SystemCurrencyTable
        {
            get { return mySystemCurrencyTable.Copy(); }
        }

        /// <summary>
        /// The same copy rule as SystemCurrencyTable, applied to the one-row-per-code table.
        /// </summary>
        public static DataTable UniqueSystemCurrencyTable
        {
            get { return myUniqueSystemCurrencyTable.Copy(); }
        }
    }
}
