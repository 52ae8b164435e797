/*
 * Collects one exception per document key during a delete over several documents. Its Message
 * turns them into a single localized report, starting with a header and then one numbered line per
 * failed key.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;

namespace CYDETOR.TelroNex.ARAP.APCN.Exceptions
{
    public class DeleteAPCNException : ApplicationException
    {
        private Hashtable err = new Hashtable();
        public Hashtable Error { get { return err; } }

        /// <summary>
        /// A repeated key overwrites the earlier exception, so each key reports only its last
        /// failure.
        /// </summary>
        public void SetError(long docKey, Exception ex)
        {
            if (err.ContainsKey(docKey))
                err[docKey] = ex;
            else
                err.Add(docKey, ex);
        }

        public override string Message
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(CYDETOR.Localization.Localizer.GetString(APCNString.TheFollowingErrorAreFound));
                // Entries are numbered from 1 via ++count; with two failed keys the header is
                // followed by entries 1 and 2. Hashtable order is not guaranteed to match the
                // order in which keys were added. With no errors, only the header is returned.
                int count = 0;
                foreach (long docKey in err.Keys)
                {
                    Exception ex = (Exception)err[docKey];
                    sb.Append(CYDETOR.Localization.Localizer.GetString(APCNString.DocKeyException, ++count, docKey, ex.Message));
                }
                return sb.ToString();
            }
        }
    }
}
