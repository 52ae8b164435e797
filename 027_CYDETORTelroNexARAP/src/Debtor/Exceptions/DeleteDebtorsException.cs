/*
 * Collects exceptions keyed by account number into one exception whose message lists each entry,
 * numbered, after a localized heading.
 */
using System;
using System.Collections;
using System.Text;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Debtor.Exceptions
{
    public class DeleteDebtorsException : ApplicationException
    {
        Hashtable err = new Hashtable();
        public Hashtable Error { get { return err; } }
        /// <summary>
        /// Setting the same account number again replaces its earlier exception, so each account
        /// appears only once in the message.
        /// </summary>
        public void SetError(string accNo, Exception ex)
        {
            if (err.ContainsKey(accNo))
                err[accNo] = ex;
            else
                err.Add(accNo, ex);
        }
        public override string Message
        {
            get
            {
                StringBuilder s = new StringBuilder();
                s.Append(Localizer.GetString(DebtorString.TheFollowingErrorAreFound));
                int i = 0;
                foreach (string key in err.Keys)
                {
                    Exception ex = (Exception)err[key];
                    // Entries follow the Hashtable's key enumeration order, not insertion order;
                    // numbering starts at 1 because i is pre-incremented.
                    s.Append(++i + ". " + key + " - " + ex.Message + "\n");
                }
                return s.ToString();
            }
        }
    }
}
