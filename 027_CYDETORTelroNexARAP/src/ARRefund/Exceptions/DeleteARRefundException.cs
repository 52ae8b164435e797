/*
 * Collects one exception per document key and builds a localized message that lists each error,
 * numbered from one, after a localized heading.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARRefund.Exceptions
{
    public class DeleteARRefundException : ApplicationException
    {
        private Hashtable err = new Hashtable();

        public Hashtable Error
        {
            get { return err; }
        }

        /// <summary>
        /// A second error for the same key replaces the first, so each key appears only once in the
        /// message.
        /// </summary>
        public void SetError(Int64 docKey,
                             Exception ex)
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
                StringBuilder s = new StringBuilder();

                s.Append(Localizer.GetString(ARRefundString.TheFollowingErrorAreFound));
                int i = 0;
                // Hashtable enumeration order is unspecified, so the numbering follows that order
                // rather than insertion order.
                foreach (Int64 DocKey in err.Keys)
                {
                    Exception ex = (Exception)err[DocKey];
                    s.Append(Localizer.GetString(ARRefundString.DocKeyException, ++i, DocKey, ex.Message));
                }
                return s.ToString();
            }
        }
    }
}
