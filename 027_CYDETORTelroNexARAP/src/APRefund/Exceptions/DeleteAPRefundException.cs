using System;
using System.Collections;
using System.Text;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APRefund.Exceptions {
    /// <summary>
    /// Exception class for deleting AP Refund
    /// </summary>
    public class DeleteAPRefundException : ApplicationException {
        /// <summary>
        /// Keys are boxed long values, so lookups must use long rather than int.
        /// </summary>
        private Hashtable err = new Hashtable();

        /// <summary>
        /// Exception error hashtable. Key = DocKey, Value = Exception
        /// </summary>
        public Hashtable Error {
            get {
                return err;
            }
        }

        /// <summary>
        /// Set exception error
        /// </summary>
        /// <param name="docKey">DocKey</param>
        /// <param name="ex">Exception</param>
        public void SetError(long docKey, Exception ex) {
            // A repeated DocKey replaces the earlier exception, so each document appears once with
            // its latest error.
            if (err.ContainsKey(docKey))
                err[docKey] = ex;
            else
                err.Add(docKey, ex);
        }

        /// <summary>
        /// Delete AP Refund error message
        /// </summary>
        public override string Message {
            get {
                System.Text.StringBuilder sb = new StringBuilder();

                sb.Append(Localizer.GetString(APRefundString.TheFollowingErrorAreFound));

                int idx = 0;

                // Hashtable order is not insertion order, so documents may be listed in any order;
                // with no errors only the heading is returned.
                foreach (long DocKey in err.Keys) {
                    Exception ex = ((Exception)err[DocKey]);

                    // The running number starts at 1 for the first listed document.
                    sb.Append(Localizer.GetString(APRefundString.DocKeyException, ++idx, DocKey, ex.Message));
                }

                return sb.ToString();
            }
        }
    }
}
