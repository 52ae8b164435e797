/*
 * Defines serializable invoicing exceptions that each keep a document number, item code or flag
 * and override Message to build localized text through Localizer.GetString with a CommonStringId
 * key. The text is built each time Message is read, not stored when the exception is created. Most
 * constructors pass an empty string to StandardApplicationException because the override supplies
 * the real message. Each class also has a protected SerializationInfo constructor that only
 * forwards to the base.
 */
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using System;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Inquiry;
using System.Data;
using CYDETOR.TelroNex.GeneralMaint;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Document;



namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Keeps the source document number and a debtor-or-creditor flag, which together pick one of
    /// two localized messages.
    /// </summary>
    [Serializable]
    public class AccCodeNoMatchWhenFullTransferException : StandardApplicationException
    {
        string myDocNoFrom = "";
        bool myIsDebtor = true;

        public AccCodeNoMatchWhenFullTransferException(string docNoFrom, bool isDebtor)
            : base("")
        {
            myDocNoFrom = docNoFrom;
            myIsDebtor = isDebtor;
        }

        public override string Message
        {
            get
            {
                // A true flag selects the debtor-code text and false selects the creditor-code
                // text; both insert the document number as their only argument.
                if (myIsDebtor == true)
                    return Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableFullTransferCauseDebtorCodeNotMatch, new object[] { myDocNoFrom });
                else
                    return Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableFullTransferCauseCreditorCodeNotMatch, new object[] { myDocNoFrom });
            }
        }

        protected AccCodeNoMatchWhenFullTransferException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

  
    /// <summary>
    /// Has two modes: the two-argument constructor names the target document, while the
    /// parameterless one leaves DocNo empty so Message falls back to the generic fully-transferred
    /// text.
    /// </summary>
    [Serializable]
    public class TransferedFromDocIsTransferedToOtherDocException : StandardApplicationException
    {
        private String DocNo = "";
        private String DocName = "";

        public override string Message
        {
            get
            {
                // An empty DocNo chooses the message with no arguments. Any other value fills the
                // placeholders with the document name first and the number second.
                if (DocNo.Length > 0)
                    return Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableCancelCauseTransfered, new object[] { DocName, DocNo });
                else
                    return Localizer.GetString((Enum)CommonStringId.ErrorMessage_UnableCancelCauseFullTransfered, new object[] { });
            }
        }

        public TransferedFromDocIsTransferedToOtherDocException(String docNo, String docType)
            : base("")
        {
            DocNo = docNo;
            // The type code is turned into its display name when the exception is built, so
            // Message shows that name rather than the raw code.
            DocName = DocumentType.DocTypeToString(docType);
        }

        public TransferedFromDocIsTransferedToOtherDocException()
            : base("")
        {
            
        }
        protected TransferedFromDocIsTransferedToOtherDocException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }

    [Serializable]
    public class QtyNotSameWithSerialNoQtyException : StandardApplicationException
    {
        private string myItemCode = "";

        /// <summary>
        /// The base gets a localized entry-quantity text with no arguments, but the Message
        /// override returns a different key that includes the item code. Code that reads Message
        /// therefore sees the document-quantity text.
        /// </summary>
        public QtyNotSameWithSerialNoQtyException(string itemCode)
            : base(CYDETOR.Localization.Localizer.GetString((Enum)CommonStringId.ErrorMessage_EntryQtyNotSameWithSerialNoQty, new object[] { }))
        {
            myItemCode = itemCode;
        }

        public override string Message
        {
            get
            {
                return Localizer.GetString((Enum)CommonStringId.ErrorMessage_DocQtyNotSameWithSerialNoQty, new object[] { myItemCode });
            }
        }

        protected QtyNotSameWithSerialNoQtyException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    [Serializable]
    public class InvalidDiscountOnSaveException : StandardApplicationException
    {
        private string myItemCode = "";   

        /// <summary>
        /// Only the item code is stored; no discount value is kept for the message.
        /// </summary>
        public InvalidDiscountOnSaveException(string itemCode)
            : base("")
        {
            myItemCode = itemCode;
        }

        public override string Message
        {
            get
            {
                return Localizer.GetString((Enum)CommonStringId.ErrorMessage_InvalidDiscount, new object[] { myItemCode });
        
            }
        }

        protected InvalidDiscountOnSaveException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// This class and the three after it share one shape: a document number inserted into a
    /// localized message. They differ only in the CommonStringId key, for invoice, payment, credit
    /// note and debit note.
    /// </summary>
    [Serializable]
    public class DocNoExistInARInvoiceException : StandardApplicationException
    {
        String DocNo = "";

        public override string Message
        {
            get
            {
                return Localizer.GetString((Enum)CommonStringId.ErrorMessage_DocumentNoExistInARInvoice, new object[] { DocNo });
            }
        }

        public DocNoExistInARInvoiceException(String docNo) : base("")
        {
            DocNo = docNo;
        }


        protected DocNoExistInARInvoiceException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// Same pattern as the invoice variant, using the payment message key.
    /// </summary>
    [Serializable]
    public class DocNoExistInARPaymentException : StandardApplicationException
    {
        String DocNo = "";

        public override string Message
        {
            get
            {
                return Localizer.GetString((Enum)CommonStringId.ErrorMessage_DocumentNoExistInARPayment, new object[] { DocNo });
            }
        }

        public DocNoExistInARPaymentException(String docNo)
            : base("")
        {
            DocNo = docNo;
        }


        protected DocNoExistInARPaymentException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// Same pattern, using the credit-note message key.
    /// </summary>
    [Serializable]
    public class DocNoExistInARCNException : StandardApplicationException
    {
        String DocNo = "";

        public override string Message
        {
            get
            {
                return Localizer.GetString((Enum)CommonStringId.ErrorMessage_DocumentNoExistInARCreditNote, new object[] { DocNo });
            }
        }

        public DocNoExistInARCNException(String docNo)
            : base("")
        {
            DocNo = docNo;
        }


        protected DocNoExistInARCNException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// Same pattern, using the debit-note message key.
    /// </summary>
    [Serializable]
    public class DocNoExistInARDNException : StandardApplicationException
    {
        String DocNo = "";

        public override string Message
        {
            get
            {
                return Localizer.GetString((Enum)CommonStringId.ErrorMessage_DocumentNoExistInARDebitNote, new object[] { DocNo });
            }
        }

        public DocNoExistInARDNException(String docNo)
            : base("")
        {
            DocNo = docNo;
        }


        protected DocNoExistInARDNException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }


    /// <summary>
    /// Takes the inactive item codes as a single prepared string and inserts it into the message as
    /// it is, without splitting or joining it. The caller decides how the codes are separated.
    /// </summary>
    [Serializable]
    public class InactiveItemCodeException : StandardApplicationException
    {
        private string myItemCodeList = "";

        public InactiveItemCodeException(string itemCodeList)
            : base("")
        {
            myItemCodeList = itemCodeList;

        }

        /// <summary>
        /// Builds the text each time it is read, so it reflects the list that was passed to the
        /// constructor.
        /// </summary>
        public override string Message
        {
            get
            {
                return Localizer.GetString((Enum)CommonStringId.ErrorMessage_ItemCodeInactive, new object[] { myItemCodeList });
            }
        }

        protected InactiveItemCodeException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }
}
