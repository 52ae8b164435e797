/*
 * Checks credit card numbers with a Luhn-style checksum and guesses the issuer from leading
 * digits. Both methods first strip spaces and hyphens, accept digits only, and fail on a null
 * argument when calling Replace.
 */
using System;
using System.Text;

namespace CYDETOR.Misc
{
    /// <summary>
    /// Summary description for CreditCardHelper
    /// </summary>
    public class CreditCardHelper
    {
        #region Credit Card Type

        public enum CreditCardType
        {
            Unknown,
            AmericanExpress,
            DinersClub,
            CarteBlanche,
            Discover,
            EnRoute,
            JCB,
            MasterCard,
            Visa
        }

        #endregion // Credit Card Type

        #region Validate Credit Card Number

        /// <summary>
        /// After stripping, the number must have 13 to 16 digits.
        /// </summary>
        public static bool IsValidCreditCardNo(string cardNo)
        {
            cardNo = cardNo.Replace(" ", "").Replace("-", "");

            if (cardNo.Length < 13 || cardNo.Length > 16)
            {
                return false;
            }
            foreach (char ch in cardNo)
            {
                if (!char.IsDigit(ch))
                    return false;
            }

            StringBuilder s = new StringBuilder();
            // Digits at an even distance from the end, starting with the second-to-last, are
            // doubled and appended as text, so 7 becomes "14" and later contributes 1+4=5. For
            // 4111111111111111 the digit sum is 8+7*2+8*1=30, so it passes.
            for (int i = 0; i < cardNo.Length; i++) 
            {
                int num = int.Parse(cardNo[i].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                if (((cardNo.Length - i) % 2) == 0) 
                {
                    num *= 2;
                }
                s.Append(num);
            }

            string s1 = s.ToString();
            int sum = 0;

            for (int i = 0; i < s1.Length; i++)
            {
                sum += int.Parse(s1[i].ToString(), System.Globalization.CultureInfo.InvariantCulture);
            }

            // An all-zero number sums to 0 and is rejected even though 0 divides by 10.
            return ((sum != 0) && ((sum % 10) == 0));
        } 

        #endregion // Validate Credit Card Number

        #region Get Credit Card Type

        /// <summary>
        /// Prefixes are tried at two digits, then four, then three, then one; only numbers shorter
        /// than 13 or containing non-digits return Unknown early, with no upper length limit.
        /// Example: 6011... misses every two-digit test, matches 6011 and is Discover; 4... falls
        /// through to the first-digit test and is Visa.
        /// </summary>
        public static CreditCardType GetCreditCardType(string cardNo)
        {
            CreditCardType type = CreditCardType.Unknown;

            cardNo = cardNo.Replace(" ", "").Replace("-", "");

            if (cardNo.Length < 13)
            {
                return type;
            }
            foreach (char ch in cardNo)
            {
                if (!char.IsDigit(ch))
                    return type;
            }

            int num = int.Parse(cardNo.Substring(0, 2), System.Globalization.CultureInfo.InvariantCulture);

            if (num == 34 || num == 37)
            {
                type = CreditCardType.AmericanExpress;
            }
            else if (num == 36)
            {
                type = CreditCardType.DinersClub;
            }
            else if (num == 38)
            {
                type = CreditCardType.CarteBlanche;
            }
            else if ((num >= 51) && (num <= 55))
            {
                type = CreditCardType.MasterCard;
            }
            else
            {
                num = int.Parse(cardNo.Substring(0, 4));
                if (num == 2014 || num == 2149)
                {
                    type = CreditCardType.EnRoute;
                }
                else if (num == 2131 || num == 1800)
                {
                    type = CreditCardType.JCB;
                }
                else if (num == 6011)
                {
                    type = CreditCardType.Discover;
                }
                else
                {
                    num = int.Parse(cardNo.Substring(0, 3));
                    if ((num >= 300) && (num <= 305))
                    {
                        type = CreditCardType.DinersClub;
                    }
                    else if (cardNo[0] == '3')
                    {
                        // Any other number starting with 3 that missed every earlier prefix ends
                        // up as JCB.
                        type = CreditCardType.JCB;
                    }
                    else if (cardNo[0] == '4')
                    {
                        type = CreditCardType.Visa;
                    }
                }
            }

            return type;
        } 

        #endregion // Get Credit Card Type
    }/* CreditCardHelper */
}
