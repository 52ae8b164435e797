/*
 * Gathers the exception for each failed document during a credit note delete and shows them all as
 * one localized message. Callers record each failure with SetError, keyed by document key, and
 * Message then lists the stored entries in the hashtable's own order, which need not be insertion
 * order.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARCN.Exceptions {
    public class DeleteARCNException : ApplicationException {
        public override String Message {
            get 
            {
                StringBuilder strBuild = new StringBuilder();

                strBuild.Append(Localizer.GetString(ARCNString.TheFollowingErrorAreFound));

                int item= 0;

                // With no recorded errors, the message is only the header text.
                foreach (long docKey in this.err.Keys) {
                    Exception ex = (Exception)this.err[docKey];
                    
                    // Entries are numbered from 1; two stored keys give entries 1 and 2.
                    strBuild.Append(Localizer.GetString(ARCNString.DocKeyException,(item = item +1),docKey,ex.Message));
                    
                }
                
                return strBuild.ToString();
            }
        }

        private Hashtable err = new Hashtable();
        public System.Collections.Hashtable Error {
            get { return this.err; }
        }

        /// <summary>
        /// A repeated docKey replaces the earlier exception, so each document is listed once.
        /// </summary>
        public void SetError(long docKey, Exception ex) {

            if (this.err.ContainsKey(docKey))
                this.err[docKey] = ex;
            else
                this.err.Add(docKey, ex);
        }
    }
}
