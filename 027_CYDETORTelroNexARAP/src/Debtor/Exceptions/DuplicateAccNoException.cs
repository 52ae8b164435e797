/*
 * Defines a serializable exception for a duplicate account number. Localizer builds its message
 * from the DebtorString.DuplicateAccNo key and the number, and AccNo returns that number to
 * handlers.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Debtor.Exceptions
{
    [Serializable]
    public class DuplicateAccNoException : StandardApplicationException
    {
        private string myAccNo;

        public string AccNo
        {
            get { return myAccNo; }
        }

        public DuplicateAccNoException(string accNo) : base(Localizer.GetString(DebtorString.DuplicateAccNo, accNo))
        {
            // Only this constructor sets the field, and AccNo reads it.
            myAccNo = accNo;
        }

        protected DuplicateAccNoException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }
}
