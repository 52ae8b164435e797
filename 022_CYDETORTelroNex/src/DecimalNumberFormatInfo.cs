using System;
using System.Globalization;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Format provider that the decimal settings hand to editors, labels and string.Format: it
    /// shows a number with the configured decimal count (plus ExtraDecimal), fixed or optional
    /// digits and negative pattern, the same pattern BaseDecimalSetting.BuildNumericFormatString
    /// gives, and rounds a typed value to the decimals shown. Parsing (decimal.TryParse with this
    /// provider) uses the current culture's separators.
    /// </summary>
    public class DecimalNumberFormatInfo : IFormatProvider, ICustomFormatter
    {
        private readonly int myDecimal;
        private readonly NegativePattern myNegativePattern;
        private readonly bool myDisplayFixedSizeDecimal;
        private int myExtraDecimal;

        /// <summary>
        /// Integers: fixed-size digits and a minus sign, as GetIntegerFormatString.
        /// </summary>
        public DecimalNumberFormatInfo(int noOfDecimal) : this(noOfDecimal, (int)NegativePattern.Minus, true)
        {
        }

        public DecimalNumberFormatInfo(int noOfDecimal, bool displayFixedSizeDecimal) : this(noOfDecimal, (int)NegativePattern.Minus, displayFixedSizeDecimal)
        {
        }

        /// <summary>
        /// negativePattern is the integer value of NegativePattern (0 is brackets).
        /// </summary>
        public DecimalNumberFormatInfo(int noOfDecimal, int negativePattern, bool displayFixedSizeDecimal)
        {
            myDecimal = noOfDecimal;
            myNegativePattern = (NegativePattern)negativePattern;
            myDisplayFixedSizeDecimal = displayFixedSizeDecimal;
        }

        /// <summary>
        /// Decimals shown beyond the configured count (stock screens show quantities more finely).
        /// Changing it changes every editor that shares this object.
        /// </summary>
        public int ExtraDecimal
        {
            get { return myExtraDecimal; }
            set { myExtraDecimal = value; }
        }

        private int Decimals
        {
            get { return Math.Max(0, Math.Min(28, myDecimal + myExtraDecimal)); }
        }

        /// <summary>
        /// Rounds to the decimals shown; away from zero, as the displayed text rounds, so the
        /// stored value is what the user sees.
        /// </summary>
        public decimal Round(decimal value)
        {
            return decimal.Round(value, Decimals, MidpointRounding.AwayFromZero);
        }

        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
                return this;
            if (formatType == typeof(NumberFormatInfo))
                return NumberFormatInfo.CurrentInfo;
            return null;
        }

        /// <summary>
        /// Numbers, and text that reads as a number, are written with this object's pattern; the
        /// format argument is not used for them. Anything else is written as it is.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null || arg is DBNull)
                return string.Empty;
            decimal value;
            if (arg is string)
            {
                if (!decimal.TryParse((string)arg, NumberStyles.Number | NumberStyles.AllowParentheses | NumberStyles.AllowTrailingSign, NumberFormatInfo.CurrentInfo, out value))
                    return (string)arg;
            }
            else if (arg is decimal || arg is double || arg is float || arg is int || arg is long || arg is short
                || arg is byte || arg is uint || arg is ulong || arg is ushort || arg is sbyte)
            {
                try
                {
                    value = System.Convert.ToDecimal(arg, CultureInfo.InvariantCulture);
                }
                catch (OverflowException)
                {
                    return ((IFormattable)arg).ToString(format, CultureInfo.CurrentCulture);
                }
            }
            else if (arg is IFormattable)
            {
                return ((IFormattable)arg).ToString(format, CultureInfo.CurrentCulture);
            }
            else
            {
                return arg.ToString();
            }
            string pattern = BaseDecimalSetting.BuildNumericFormatString(Decimals, myNegativePattern, -1, ZeroFormat.Standard, myDisplayFixedSizeDecimal);
            return value.ToString(pattern, CultureInfo.CurrentCulture);
        }
    }
}
