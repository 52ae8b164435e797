/*
 * Defines the exceptions raised by payables invoice code. Most carry a single message and add the
 * serialization constructor their base type uses. DeleteAPInvoiceException instead gathers one
 * exception per document key and builds its Message from all of them.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using System.Collections;

using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.APInvoice.Exceptions
{
    #region  APInvoiceRecordNotFoundException
    [Serializable]
    public class APInvoiceRecordNotFoundException : StandardApplicationException
    {
        /// <summary>
        /// Takes the message as given, unlike the classes below, which fetch theirs from the
        /// localizer.
        /// </summary>
        public APInvoiceRecordNotFoundException(string errmsg)
            : base(errmsg)
        {
        }

        /// <summary>
        /// Restores the exception when it is deserialized; the other serializable classes here have
        /// the same constructor.
        /// </summary>
        protected APInvoiceRecordNotFoundException(
          SerializationInfo info, StreamingContext ctxt)
          : base(info, ctxt)
        { }
    }
    #endregion

    #region DeleteAPInvoiceException
    /// <summary>
    /// Collects failures from deleting several invoices, keyed by DocKey, so one exception can
    /// report all of them.
    /// </summary>
    public class DeleteAPInvoiceException : ApplicationException
    {
        Hashtable err = new Hashtable();

        public DeleteAPInvoiceException()
        {
            ;
        }

        public Hashtable Error
        {
            get { return err; }
        }

        /// <summary>
        /// A second error for the same docKey replaces the first, so each key reports only its
        /// latest exception.
        /// </summary>
        public void SetError(long docKey, Exception ex)
        {
            if (err.ContainsKey(docKey))
                err[docKey] = ex;
            else
                err.Add(docKey, ex);
        }

        /// <summary>
        /// Starts with a localized header and appends one localized entry per key, giving a running
        /// number from 1, the key and that exception's message. Hashtable key order is not defined,
        /// so entries need not follow insertion order. With no errors, only the header is returned.
        /// </summary>
        public override string Message
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(Localizer.GetString(APInvoiceString.TheFollowingErrorAreFound));
                int count = 0;
                foreach (long key in err.Keys)
                {
                    Exception ex = (Exception)err[key];
                    sb.Append(Localizer.GetString(APInvoiceString.DocKeyException, ++count, key, ex.Message));
                }

                return sb.ToString();
            }
        }
    }
    #endregion

  
    #region APInvoiceKnockOffOverFlowException
    [Serializable]
    public class APInvoiceKnockOffOverFlowException : StandardApplicationException
    {
        /// <summary>
        /// The message is looked up through the localizer when the exception is created, not when
        /// it is read.
        /// </summary>
        public APInvoiceKnockOffOverFlowException()
            : base(Localizer.GetString(APInvoiceString.KnockOffAmtLargerThanNetAmtDetail))
        {
        }
        protected APInvoiceKnockOffOverFlowException(
          SerializationInfo info, StreamingContext ctxt)
          : base(info, ctxt)
        { }
    }
    #endregion

    #region UnableToUpdateTaxTransException
    [Serializable]
    public class UnableToUpdateTaxTransException : AppException
    {
        public UnableToUpdateTaxTransException()
            : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans))
        {
        }
        protected UnableToUpdateTaxTransException(
          SerializationInfo info, StreamingContext ctxt)
          : base(info, ctxt)
        { }
    } 
    #endregion

    #region ImportedGoodsNotAllowToCancelException
    [Serializable]
    public class ImportedGoodsNotAllowToCancelException : AppException
    {
        public ImportedGoodsNotAllowToCancelException()
            : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableCancelCauseImportedGoods))
        {
        }
        protected ImportedGoodsNotAllowToCancelException(
          SerializationInfo info, StreamingContext ctxt)
          : base(info, ctxt)
        { }
    }
    #endregion

    #region ImportedGoodsNotAllowToDeleteException
    [Serializable]
    public class ImportedGoodsNotAllowToDeleteException : AppException
    {
        public ImportedGoodsNotAllowToDeleteException()
            : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableDeleteCauseImportedGoods))
        {
        }
        protected ImportedGoodsNotAllowToDeleteException(
          SerializationInfo info, StreamingContext ctxt)
          : base(info, ctxt)
        { }
    }
    #endregion
}
