using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL
{
    /// <summary>
    /// Keeps a payment method's next cheque number. The payment windows (cash book payments, A/P
    /// payment, deposit and refund) call SaveNextChequeNo after a save with each new cheque line,
    /// so the next line of that payment method proposes the following cheque number (read back
    /// through PaymentMethodEntity.NextChequeNo).
    /// </summary>
    public class PaymentMethod
    {
        private DBSetting myDBSetting;

        protected PaymentMethod(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        public static PaymentMethod Create(DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            return new PaymentMethod(dbSetting);
        }

        /// <summary>
        /// The cheque number after chequeNo: its last run of digits plus one, keeping its width
        /// ("CHQ0099" gives "CHQ0100", "000123" gives "000124", "99" gives "100"). Empty when
        /// chequeNo is empty or has no digit (nothing to count on from).
        /// </summary>
        public static string GetNextChequeNo(string chequeNo)
        {
            if (chequeNo == null)
                return "";
            chequeNo = chequeNo.Trim();
            int end = chequeNo.Length - 1;
            while (end >= 0 && !char.IsDigit(chequeNo[end]))
                end--;
            if (end < 0)
                return "";
            int start = end;
            while (start > 0 && char.IsDigit(chequeNo[start - 1]))
                start--;

            char[] digits = chequeNo.Substring(start, end - start + 1).ToCharArray();
            int i = digits.Length - 1;
            while (i >= 0 && digits[i] == '9')
            {
                digits[i] = '0';
                i--;
            }
            if (i >= 0)
                digits[i] = (char)(digits[i] + 1);
            string number = (i >= 0 ? "" : "1") + new string(digits);
            return chequeNo.Substring(0, start) + number + chequeNo.Substring(end + 1);
        }

        /// <summary>
        /// Stores the number after chequeNo as the payment method's next cheque number. Does
        /// nothing when either is empty or chequeNo has no digit.
        /// </summary>
        public void SaveNextChequeNo(string paymentMethod, string chequeNo)
        {
            if (paymentMethod == null || paymentMethod.Length == 0)
                return;
            string next = GetNextChequeNo(chequeNo);
            if (next.Length == 0)
                return;
            myDBSetting.ExecuteNonQuery("UPDATE PaymentMethod SET NextChequeNo=? WHERE PaymentMethod=?", next, paymentMethod);
        }
    }
}
