/*
 * Exception whose message is the localized "supplier invoice number does not exist" text, with the
 * missing number included.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.Application;
using System.Runtime.Serialization;

namespace CYDETOR.TelroNex.ARAP.APCN.Exceptions
{
    [Serializable]
    public class SupplierInvoiceNoDoesNotExistException : AppException
    {
        /// <summary>
        /// The invoice number goes to the localizer as a format argument, so the final message text
        /// is fixed when the exception is constructed.
        /// </summary>
        public SupplierInvoiceNoDoesNotExistException(string supplierInvoiceNo)
            : base(Localizer.GetString(ARAPStringId.ErrorMessage_SupplierIVNoDoesNotExist, supplierInvoiceNo))
        {
        }

        protected SupplierInvoiceNoDoesNotExistException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
