/*
 * Gathers the exception raised for each debit note key during a delete and builds one message from
 * a localized heading plus one localized line per key, numbered from 1.
 */
using System;
using System.Collections;
using System.Text;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARDN.Exceptions
{
    /// <summary>
    /// The exception could be thrown when delete ARDN failed.
    /// </summary>
    public class DeleteARDNException : ApplicationException
    {
        private Hashtable err = new Hashtable();

        public Hashtable Error
        {
            get
            {
                return err;
            }
        }

        /// <summary>
        /// A later error for the same key replaces the earlier one, so each key is reported once.
        /// </summary>
        public void SetError(long docKey, Exception ex)
        {
            if (err.ContainsKey(docKey))
            {
                err[docKey] = ex;
            }
            else
            {
                err.Add(docKey, ex);
            }
        }

        public override string Message
        {
            get
            {
                StringBuilder ret = new StringBuilder();
                ret.Append(Localizer.GetString(ARDNString.TheFollowingErrorAreFound));
                int i = 0;
                // Lines follow Hashtable enumeration order, not the order the errors were set.
                foreach (long docKey in err.Keys)
                {
                    Exception ex = (Exception)err[docKey];
                    ret.Append(Localizer.GetString(ARDNString.DocKeyException, ++i, docKey, ex.Message));
                }
                return ret.ToString();
            }
        }
    }
}
