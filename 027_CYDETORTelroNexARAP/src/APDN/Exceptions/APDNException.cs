/*
 * Defines the exceptions raised around APDN documents, most of them with messages fetched through
 * Localizer from string IDs. DeleteAPDNException gathers one exception per document key and builds
 * its Message from all of them. The others are marked serializable and keep a protected
 * serialization constructor, so they can be rebuilt from SerializationInfo.
 */
using System;
using System.Text;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APDN.Exceptions
{
    [Serializable()]
    public class APDNRecordNotFoundException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// The message is passed through unchanged, not localized here.
        /// </summary>
        public APDNRecordNotFoundException(String errmsg) : base(errmsg) { }

        protected APDNRecordNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }
    }

    public class DeleteAPDNException : System.ApplicationException
    {
        /// <summary>
        /// Keyed by document key, boxed as long, with one exception per key.
        /// </summary>
        private System.Collections.Hashtable err = new System.Collections.Hashtable();

        public System.Collections.Hashtable Error
        {
            get 
            {
                return err;
            }
        }

        /// <summary>
        /// A second error for the same key replaces the first, so each key reports only its latest
        /// exception.
        /// </summary>
        public void SetError(long docKey, Exception ex)
        {
            if (err.ContainsKey(docKey))
                err[docKey] = ex;
            else
                err.Add(docKey, ex);
        }


        /// <summary>
        /// Builds a localized header followed by one numbered entry per key, counting from 1; with
        /// no errors only the header is returned. Hashtable order is not defined, so the entries
        /// may not follow the order of the SetError calls.
        /// </summary>
        public override string Message
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append(Localizer.GetString(APDNString.TheFollowingErrorAreFound, new object[0]));
                int count = 0;
                // The foreach unboxes each key to long, so keys must go in through SetError as
                // longs.
                foreach (long docKey in err.Keys)
                {
                    Exception ex = (Exception)err[docKey];
                    sb.Append(Localizer.GetString(APDNString.DocKeyException, new object[] { ++count, docKey, ex.Message }));
                }

                return sb.ToString();
            }
        }

    }

    [System.Serializable()]
    public class APDNKnockOffOverFlowException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Uses a fixed localized message with no format arguments.
        /// </summary>
        public APDNKnockOffOverFlowException() : base(Localizer.GetString(APDNString.KOAmtLargerThanNetAmtInDtl, new object[0])) { }

        protected APDNKnockOffOverFlowException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) { }
    }

    [System.Serializable]
    public class SupplierInvoiceNoDoesNotExistException : CYDETOR.Application.AppException
    {
        /// <summary>
        /// The supplier invoice number is the only format argument of the localized message.
        /// </summary>
        public SupplierInvoiceNoDoesNotExistException(string supplierInvoiceNo)
            :
            base(Localizer.GetString(ARAPStringId.ErrorMessage_SupplierIVNoDoesNotExist, new object[] { supplierInvoiceNo }))
        { }
        protected SupplierInvoiceNoDoesNotExistException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            :
            base(info, ctxt)
        { }
    }

    [System.Serializable]
    public class SupplierInvoiceNoCannotBeEmptyException : CYDETOR.Application.AppException
    {
        public SupplierInvoiceNoCannotBeEmptyException()
            :
            base(Localizer.GetString(ARAPStringId.ErrorMessage_SupplierIVNoCannotBeEmpty, new object[0]))
        { }
        protected SupplierInvoiceNoCannotBeEmptyException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            :
            base(info, ctxt)
        { }
    }

    [System.Serializable]
    public class UnableToUpdateTaxTransException : CYDETOR.Application.AppException
    {
        public UnableToUpdateTaxTransException()
            :
            base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans, new object[0]))
        { }
        protected UnableToUpdateTaxTransException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            :
            base(info, ctxt)
        { }
    }
}
