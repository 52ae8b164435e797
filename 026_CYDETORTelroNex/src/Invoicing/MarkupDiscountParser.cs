using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace CYDETOR.Parser
{
    /// <summary>
    /// Reads a discount text and applies it to an amount (the parser that replaces
    /// Invoicing.CommonFunction.GetSubTotalFromDiscountFormula). The text is numbers, each either a
    /// percentage ("10%", taken off what is left) or an amount ("5", subtracted), applied left to
    /// right; terms are written one after another or joined by '+' or '/'. So on 200, "10%5%" and
    /// "10%+5%" give 171 and "10%+5" gives 175. Spaces are ignored; an empty text is no discount.
    /// A text that does not read so (other characters, a leading '+', '/' or '%', a trailing '+'
    /// or '/', a doubled sign) throws InvalidDiscountException, an AppException, which callers
    /// use to check a text by parsing it against 0.
    /// </summary>
    public static class MarkupDiscountParser
    {
        private struct Term
        {
            public decimal Value;
            public bool IsPercent;
        }

        public static decimal CalcDiscount(decimal amount, string discount)
        {
            foreach (Term term in Parse(discount))
            {
                if (term.IsPercent)
                    amount = amount * (100 - term.Value) / 100;
                else
                    amount -= term.Value;
            }
            return amount;
        }

        /// <summary>
        /// The amount before the discount, from the amount after it: the terms undone in reverse
        /// order. A 100% term cannot be undone (nothing is left to scale back), so it is passed over.
        /// </summary>
        public static decimal ReverseCalcDiscount(decimal amount, string discount)
        {
            List<Term> terms = Parse(discount);
            for (int i = terms.Count - 1; i >= 0; i--)
            {
                if (terms[i].IsPercent)
                {
                    if (terms[i].Value != 100)
                        amount = amount * 100 / (100 - terms[i].Value);
                }
                else
                    amount += terms[i].Value;
            }
            return amount;
        }

        private static List<Term> Parse(string discount)
        {
            List<Term> result = new List<Term>();
            string text = (discount ?? string.Empty).Replace(" ", string.Empty);
            StringBuilder number = new StringBuilder();
            char previous = '\0';
            foreach (char c in text)
            {
                if (char.IsDigit(c) || c == '.')
                {
                    number.Append(c);
                }
                else if (c == '%')
                {
                    if (number.Length == 0)
                        Invalid();
                    result.Add(new Term { Value = ToNumber(number), IsPercent = true });
                    number.Length = 0;
                }
                else if (c == '+' || c == '/')
                {
                    if (number.Length > 0)
                    {
                        result.Add(new Term { Value = ToNumber(number), IsPercent = false });
                        number.Length = 0;
                    }
                    else if (previous != '%')
                        Invalid();
                }
                else
                    Invalid();
                previous = c;
            }
            if (number.Length > 0)
                result.Add(new Term { Value = ToNumber(number), IsPercent = false });
            else if (previous == '+' || previous == '/')
                Invalid();
            return result;
        }

        private static decimal ToNumber(StringBuilder number)
        {
            decimal value;
            if (!decimal.TryParse(number.ToString(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
                Invalid();
            return value;
        }

        private static void Invalid()
        {
            throw new CYDETOR.TelroNex.ContextException.InvalidDiscountException();
        }
    }
}
