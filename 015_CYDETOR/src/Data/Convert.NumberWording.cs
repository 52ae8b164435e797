using System;
using System.Globalization;
using System.Text;

namespace CYDETOR.Data
{
	/// <summary>
	/// Amounts in words, as printed on cheques and vouchers. The amount is rounded to 2 decimal
	/// places (halves away from zero); the whole part and the cents are written separately. A
	/// negative amount is written as its absolute value after a minus word. No currency word is
	/// added except where a parameter takes one; Currency puts it in front.
	/// </summary>
	public static partial class Convert
	{
		#region Number wording helpers

		/// <summary>
		/// Splits an amount into its whole part and its cents (0 to 99) after rounding to 2 places.
		/// </summary>
		static void SplitAmount(decimal amount, out bool negative, out decimal whole, out int cents)
		{
			amount = Math.Round(amount, 2, MidpointRounding.AwayFromZero);
			negative = amount < 0;
			if (negative)
				amount = -amount;
			whole = decimal.Truncate(amount);
			cents = (int)((amount - whole) * 100m);
		}

		static string JoinWords(params string[] parts)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string part in parts)
			{
				if (part == null || part.Length == 0)
					continue;
				if (sb.Length > 0)
					sb.Append(' ');
				sb.Append(part);
			}
			return sb.ToString();
		}

		#endregion Number wording helpers

		#region English

		static readonly string[] EnglishOnes = { "", "ONE", "TWO", "THREE", "FOUR", "FIVE", "SIX", "SEVEN", "EIGHT", "NINE",
			"TEN", "ELEVEN", "TWELVE", "THIRTEEN", "FOURTEEN", "FIFTEEN", "SIXTEEN", "SEVENTEEN", "EIGHTEEN", "NINETEEN" };
		static readonly string[] EnglishTens = { "", "", "TWENTY", "THIRTY", "FORTY", "FIFTY", "SIXTY", "SEVENTY", "EIGHTY", "NINETY" };
		static readonly string[] EnglishScales = { "", "THOUSAND", "MILLION", "BILLION", "TRILLION", "QUADRILLION", "QUINTILLION",
			"SEXTILLION", "SEPTILLION", "OCTILLION" };

		/// <summary>
		/// 1 to 999 in English words, for example "ONE HUNDRED TWENTY THREE".
		/// </summary>
		static string EnglishBelowThousand(int n)
		{
			string hundreds = n >= 100 ? EnglishOnes[n / 100] + " HUNDRED" : "";
			n %= 100;
			string rest = n < 20 ? EnglishOnes[n] : JoinWords(EnglishTens[n / 10], EnglishOnes[n % 10]);
			return JoinWords(hundreds, rest);
		}

		static string EnglishWhole(decimal n)
		{
			if (n == 0)
				return "ZERO";
			string result = "";
			for (int scale = 0; n > 0; scale++)
			{
				int group = (int)(n % 1000m);
				n = decimal.Truncate(n / 1000m);
				if (group > 0)
					result = JoinWords(EnglishBelowThousand(group), EnglishScales[scale], result);
			}
			return result;
		}

		/// <summary>
		/// The amount in English words in capitals, ending in "ONLY". For example, 1234.56 gives
		/// "ONE THOUSAND TWO HUNDRED THIRTY FOUR AND CENTS FIFTY SIX ONLY", 100 gives "ONE HUNDRED
		/// ONLY" and 0.5 gives "ZERO AND CENTS FIFTY ONLY".
		/// </summary>
		public static string ToEnglish(decimal amount)
		{
			bool negative;
			decimal whole;
			int cents;
			SplitAmount(amount, out negative, out whole, out cents);
			return JoinWords(negative ? "MINUS" : "", EnglishWhole(whole),
				cents > 0 ? "AND CENTS " + EnglishBelowThousand(cents) : "", "ONLY");
		}

		#endregion English

		#region Malay (Bahasa Malaysia) and Indonesian

		static readonly string[] MalayOnes = { "", "SATU", "DUA", "TIGA", "EMPAT", "LIMA", "ENAM", "TUJUH", "LAPAN", "SEMBILAN" };
		static readonly string[] IndonesianOnes = { "", "SATU", "DUA", "TIGA", "EMPAT", "LIMA", "ENAM", "TUJUH", "DELAPAN", "SEMBILAN" };
		static readonly string[] MalayScales = { "", "RIBU", "JUTA", "BILION", "TRILION", "KUADRILION", "KUINTILION",
			"SEKSTILION", "SEPTILION", "OKTILION" };
		static readonly string[] IndonesianScales = { "", "RIBU", "JUTA", "MILIAR", "TRILIUN", "KUADRILIUN", "KUINTILIUN",
			"SEKSTILIUN", "SEPTILIUN", "OKTILIUN" };

		/// <summary>
		/// 1 to 999 in Malay or Indonesian: one hundred is "SERATUS", ten "SEPULUH", eleven
		/// "SEBELAS", 12 to 19 "... BELAS", tens "... PULUH".
		/// </summary>
		static string MalayBelowThousand(int n, string[] ones)
		{
			string hundreds = n >= 200 ? ones[n / 100] + " RATUS" : (n >= 100 ? "SERATUS" : "");
			n %= 100;
			string rest;
			if (n == 10)
				rest = "SEPULUH";
			else if (n == 11)
				rest = "SEBELAS";
			else if (n > 11 && n < 20)
				rest = ones[n % 10] + " BELAS";
			else if (n >= 20)
				rest = JoinWords(ones[n / 10] + " PULUH", ones[n % 10]);
			else
				rest = ones[n];
			return JoinWords(hundreds, rest);
		}

		/// <summary>
		/// A whole number in Malay or Indonesian; one thousand alone is "SERIBU".
		/// </summary>
		static string MalayWhole(decimal n, string[] ones, string[] scales, string zero)
		{
			if (n == 0)
				return zero;
			string result = "";
			for (int scale = 0; n > 0; scale++)
			{
				int group = (int)(n % 1000m);
				n = decimal.Truncate(n / 1000m);
				if (group == 0)
					continue;
				string words = scale == 1 && group == 1 ? "SERIBU" : JoinWords(MalayBelowThousand(group, ones), scales[scale]);
				result = JoinWords(words, result);
			}
			return result;
		}

		/// <summary>
		/// The amount in Malay words in capitals, ending in "SAHAJA" (only). For example, 1234.56
		/// gives "SERIBU DUA RATUS TIGA PULUH EMPAT DAN SEN LIMA PULUH ENAM SAHAJA".
		/// </summary>
		public static string ToBahasa(decimal amount)
		{
			bool negative;
			decimal whole;
			int cents;
			SplitAmount(amount, out negative, out whole, out cents);
			return JoinWords(negative ? "NEGATIF" : "", MalayWhole(whole, MalayOnes, MalayScales, "KOSONG"),
				cents > 0 ? "DAN SEN " + MalayBelowThousand(cents, MalayOnes) : "", "SAHAJA");
		}

		/// <summary>
		/// The amount in Indonesian words in capitals, with currencyWord after the whole part, as
		/// Indonesian puts it, and the cents after that in "SEN". For example, 1234.56 with
		/// "RUPIAH" gives "SERIBU DUA RATUS TIGA PULUH EMPAT RUPIAH LIMA PULUH ENAM SEN". An empty
		/// currencyWord is left out.
		/// </summary>
		public static string ToIndonesian(decimal amount, string currencyWord)
		{
			bool negative;
			decimal whole;
			int cents;
			SplitAmount(amount, out negative, out whole, out cents);
			return JoinWords(negative ? "MINUS" : "", MalayWhole(whole, IndonesianOnes, IndonesianScales, "NOL"),
				currencyWord == null ? "" : currencyWord.Trim(),
				cents > 0 ? MalayBelowThousand(cents, IndonesianOnes) + " SEN" : "");
		}

		/// <summary>
		/// The amount in Indonesian words with no currency word.
		/// </summary>
		public static string ToIndonesian(decimal amount)
		{
			return ToIndonesian(amount, "");
		}

		#endregion Malay (Bahasa Malaysia) and Indonesian

		#region Chinese

		static readonly string[] ChineseSimplifiedDigits = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
		static readonly string[] ChineseTraditionalDigits = { "零", "壹", "貳", "參", "肆", "伍", "陸", "柒", "捌", "玖" };
		static readonly string[] ChineseSmallUnits = { "", "拾", "佰", "仟" };
		static readonly string[] ChineseSimplifiedGroups = { "", "万", "亿", "万亿" };
		static readonly string[] ChineseTraditionalGroups = { "", "萬", "億", "萬億" };

		/// <summary>
		/// The amount in the capital numerals used on Chinese financial documents, with 元 for the
		/// whole part, 角 and 分 for the cents, and 整 when there are no cents. For example,
		/// 1005.3 gives 壹仟零伍元叁角 and 100 gives 壹佰元整 (simplified); 0 gives 零元整. A
		/// negative amount starts with 负 (負).
		/// </summary>
		/// <param name="amount">Amount</param>
		/// <param name="isSimplifiedChinese">true for simplified characters, false for traditional</param>
		public static string ToChinese(decimal amount, bool isSimplifiedChinese)
		{
			string[] digits = isSimplifiedChinese ? ChineseSimplifiedDigits : ChineseTraditionalDigits;
			string[] groups = isSimplifiedChinese ? ChineseSimplifiedGroups : ChineseTraditionalGroups;
			bool negative;
			decimal whole;
			int cents;
			SplitAmount(amount, out negative, out whole, out cents);

			StringBuilder sb = new StringBuilder();
			if (negative)
				sb.Append(isSimplifiedChinese ? "负" : "負");

			if (whole == 0)
				sb.Append(digits[0]);
			else
			{
				// Digits are read in groups of four (units, 万, 亿, 万亿). A run of zeros inside
				// the number is read as one 零; zeros at the end of the number are not read.
				string text = whole.ToString(CultureInfo.InvariantCulture);
				int length = text.Length;
				bool pendingZero = false;
				for (int i = 0; i < length; i++)
				{
					int digit = text[i] - '0';
					int position = length - 1 - i;
					int unit = position % 4;
					int group = position / 4;
					if (digit == 0)
						pendingZero = true;
					else
					{
						if (pendingZero)
							sb.Append(digits[0]);
						pendingZero = false;
						sb.Append(digits[digit]).Append(ChineseSmallUnits[unit]);
					}
					// The group word follows the last digit of a group that has any non-zero digit.
					if (unit == 0 && group > 0)
					{
						int groupStart = Math.Max(0, i - 3);
						if (text.Substring(groupStart, i - groupStart + 1).Trim('0').Length > 0)
							sb.Append(groups[Math.Min(group, groups.Length - 1)]);
					}
				}
			}
			sb.Append("元");

			int jiao = cents / 10;
			int fen = cents % 10;
			if (cents == 0)
				sb.Append("整");
			else
			{
				if (jiao > 0)
					sb.Append(digits[jiao]).Append("角");
				else if (whole > 0)
					sb.Append(digits[0]);
				if (fen > 0)
					sb.Append(digits[fen]).Append("分");
			}
			return sb.ToString();
		}

		#endregion Chinese

		#region Vietnamese

		static readonly string[] VietnameseOnes = { "không", "một", "hai", "ba", "bốn", "năm", "sáu", "bảy", "tám", "chín" };
		static readonly string[] VietnameseScales = { "", "nghìn", "triệu", "tỷ", "nghìn tỷ", "triệu tỷ", "tỷ tỷ",
			"nghìn tỷ tỷ", "triệu tỷ tỷ", "tỷ tỷ tỷ" };

		/// <summary>
		/// 0 to 999 in Vietnamese. full is true for a group that follows a higher group, which
		/// reads its hundreds even when zero ("không trăm") and "lẻ" before a single unit.
		/// </summary>
		static string VietnameseBelowThousand(int n, bool full)
		{
			int hundreds = n / 100;
			int tens = n / 10 % 10;
			int ones = n % 10;
			string result = "";
			if (hundreds > 0 || full)
				result = VietnameseOnes[hundreds] + " trăm";
			if (tens == 0)
			{
				if (ones > 0)
					result = JoinWords(result, result.Length > 0 ? "lẻ" : "", VietnameseOnes[ones]);
			}
			else
			{
				result = JoinWords(result, tens == 1 ? "mười" : VietnameseOnes[tens] + " mươi");
				if (ones == 1)
					result = JoinWords(result, tens == 1 ? "một" : "mốt");
				else if (ones == 5)
					result = JoinWords(result, "lăm");
				else if (ones > 0)
					result = JoinWords(result, VietnameseOnes[ones]);
			}
			return result;
		}

		static string VietnameseWhole(decimal n)
		{
			if (n == 0)
				return VietnameseOnes[0];
			string result = "";
			for (int scale = 0; n > 0; scale++)
			{
				int group = (int)(n % 1000m);
				n = decimal.Truncate(n / 1000m);
				if (group > 0)
					result = JoinWords(VietnameseBelowThousand(group, n > 0), VietnameseScales[scale], result);
			}
			return result;
		}

		/// <summary>
		/// The amount in Vietnamese words, starting with a capital and ending in "chẵn" (even) when
		/// there are no cents. For example, 1005 gives "Một nghìn không trăm lẻ năm chẵn" and 21.5
		/// gives "Hai mươi mốt phẩy năm mươi".
		/// </summary>
		public static string ToVietnamese(decimal amount)
		{
			bool negative;
			decimal whole;
			int cents;
			SplitAmount(amount, out negative, out whole, out cents);
			string s = JoinWords(negative ? "âm" : "", VietnameseWhole(whole),
				cents > 0 ? "phẩy " + VietnameseBelowThousand(cents, false) : "chẵn");
			return char.ToUpperInvariant(s[0]) + s.Substring(1);
		}

		#endregion Vietnamese

		#region Burmese

		static readonly string[] BurmeseOnes = { "", "တစ်", "နှစ်", "သုံး", "လေး", "ငါး", "ခြောက်", "ခုနစ်", "ရှစ်", "ကိုး" };

		/// <summary>
		/// Place words from ones to ten millions (ကုဋေ); a place word followed by more digits takes
		/// its creaky form, given in the second array.
		/// </summary>
		static readonly string[] BurmesePlaces = { "", "ဆယ်", "ရာ", "ထောင်", "သောင်း", "သိန်း", "သန်း" };
		static readonly string[] BurmeseCreakyPlaces = { "", "ဆယ့်", "ရာ့", "ထောင့်", "သောင်း", "သိန်း", "သန်း" };
		const string BurmeseCrore = "ကုဋေ";

		/// <summary>
		/// 1 to 9,999,999 in Burmese, digit by digit with its place word.
		/// </summary>
		static string BurmeseBelowCrore(long n)
		{
			string text = n.ToString(CultureInfo.InvariantCulture);
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				int digit = text[i] - '0';
				if (digit == 0)
					continue;
				int place = text.Length - 1 - i;
				bool more = text.Substring(i + 1).Trim('0').Length > 0;
				if (sb.Length > 0)
					sb.Append(' ');
				sb.Append(BurmeseOnes[digit]).Append(more ? BurmeseCreakyPlaces[place] : BurmesePlaces[place]);
			}
			return sb.ToString();
		}

		static string BurmeseWhole(decimal n)
		{
			if (n == 0)
				return "သုည";
			decimal crores = decimal.Truncate(n / 10000000m);
			long rest = (long)(n % 10000000m);
			string high = crores > 0 ? BurmeseWhole(crores) + BurmeseCrore : "";
			return JoinWords(high, rest > 0 ? BurmeseBelowCrore(rest) : "");
		}

		/// <summary>
		/// The amount in Burmese words, with the cents in ပြား (pya). For example, 1250 gives
		/// "တစ်ထောင့် နှစ်ရာ့ ငါးဆယ်".
		/// </summary>
		public static string ToBurmese(decimal amount)
		{
			bool negative;
			decimal whole;
			int cents;
			SplitAmount(amount, out negative, out whole, out cents);
			return JoinWords(negative ? "အနှုတ်" : "", BurmeseWhole(whole),
				cents > 0 ? BurmeseBelowCrore(cents) + " ပြား" : "");
		}

		#endregion Burmese

		/// <summary>
		/// The amount in the words of culture's language, without a currency word: traditional
		/// Chinese for zh-Hant, zh-CHT and zh-TW, simplified Chinese for other zh cultures, then
		/// Indonesian (id), Malay (ms), Vietnamese (vi), Burmese (my), and English for any other.
		/// </summary>
		public static string ToCultureInfoNumberWording(decimal amount, CultureInfo culture)
		{
			if (culture == null)
				culture = CultureInfo.CurrentUICulture;
			string name = culture.Name;
			string language = culture.TwoLetterISOLanguageName;
			if (name == "zh-Hant" || name == "zh-CHT" || name == "zh-TW")
				return ToChinese(amount, false);
			if (language == "zh")
				return ToChinese(amount, true);
			if (language == "id")
				return ToIndonesian(amount, "");
			if (language == "ms")
				return ToBahasa(amount);
			if (language == "vi")
				return ToVietnamese(amount);
			if (language == "my")
				return ToBurmese(amount);
			return ToEnglish(amount);
		}
	}
}
