/*
 * Defines the exceptions raised by AR payment work. A missing record carries the caller's message.
 * Failed deletes of several payments are gathered in one exception, keyed by document key, whose
 * message lists each failure. Tax transaction update failures and GST or SST blocked deletes use
 * fixed localized messages.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;
using System.Text;
using System.Collections;
namespace CYDETOR.TelroNex.ARAP.ARPayment.Exceptions
{
    [Serializable]
    public class ARPaymentRecordNotFoundException : StandardApplicationException
    {
        public ARPaymentRecordNotFoundException(string errmsg) :
            base(errmsg)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, as required by the Serializable attribute.
        /// </summary>
        protected ARPaymentRecordNotFoundException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

    }

    /// <summary>
    /// Callers add one failure per document with SetError, then throw this once for the whole
    /// batch.
    /// </summary>
    public class DeleteARPaymentException : ApplicationException
    {
        public DeleteARPaymentException()
        {
        }

        /// <summary>
        /// Returns the live table itself, so changes made through it show up in Message.
        /// </summary>
        public Hashtable Error
        {
            get
            {
                return err;
            }
        }

        /// <summary>
        /// Keeps one entry per document key: a second failure for the same key replaces the first.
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

        /// <summary>
        /// Builds a localized header followed by one numbered line per failed document; for keys
        /// 101 and 205 the lines are numbered 1 and 2, in Hashtable order rather than insertion
        /// order. With no entries only the header is returned.
        /// </summary>
        public override string Message
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Localizer.GetString(ARPaymentString.TheFollowingErrorAreFound));
                int i = 0;

                foreach (long key in err.Keys)
                {
                    Exception ex = (Exception)(err[key]);
                    sb.Append(Localizer.GetString(ARPaymentString.DocKeyException, ++i, key, ex.Message));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Created with the object, so SetError and Message never see a null table.
        /// </summary>
        Hashtable err = new Hashtable();
    }


    [Serializable]
    public class UnableToUpdateTaxTransException : AppException
    {
        /// <summary>
        /// Takes no arguments; the message always comes from the localized string id.
        /// </summary>
        public UnableToUpdateTaxTransException()
            : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans))
        {

        }

        protected UnableToUpdateTaxTransException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }

    [Serializable]
    public class GSTOnPaymentNotAllowToDeleteException : AppException
    {
        public GSTOnPaymentNotAllowToDeleteException()
            : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableDeleteCauseGSTOnPayment))
        {

        }

        protected GSTOnPaymentNotAllowToDeleteException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }

    [Serializable]
    public class SSTOnPaymentNotAllowToDeleteException : AppException
    {
        public SSTOnPaymentNotAllowToDeleteException()
            : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableDeleteCauseSSTOnPayment))
        {

        }

        protected SSTOnPaymentNotAllowToDeleteException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }
}
