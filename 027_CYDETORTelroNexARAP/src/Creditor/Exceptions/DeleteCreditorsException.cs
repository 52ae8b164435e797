/*
 * Gathers one exception per creditor account number into a single exception, and its Message lists
 * them as a localized header followed by one numbered line per account.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.Creditor.Exceptions {
    public class DeleteCreditorsException : System.ApplicationException {

        #region Private Members
        private System.Collections.Hashtable err = new Hashtable();
        #endregion

        #region Constructors
        public DeleteCreditorsException() : base() {}
        #endregion

        #region Public Function
        public Hashtable Error { get { return err; } }
        /// <summary>
        /// A repeated account number overwrites the earlier exception, so each account is listed
        /// only once.
        /// </summary>
        public void SetError(string accNo, Exception ex) {
            if (err.ContainsKey(accNo))
                err[accNo] = ex;
            else
                err.Add(accNo, ex);
        }
        #endregion

        #region Public Overriden Functions
        public override string Message {
            get {
                StringBuilder m = new StringBuilder();
                m.Append(Localizer.GetString(CreditorString.TheFollowingErrorAreFound));
                int i = 0;
                // Hashtable enumeration order is unspecified, so lines need not follow the order
                // in which errors were set.
                foreach (string accNo in err.Keys) {
                    Exception ex = (Exception)err[accNo];
                    // The pre-increment numbers lines from 1, e.g. "1. A100 - message".
                    m.Append(++i + ". " + accNo + " - " + ex.Message + "\n");
                }
                return m.ToString();
            }
        }
        #endregion

    }
}
