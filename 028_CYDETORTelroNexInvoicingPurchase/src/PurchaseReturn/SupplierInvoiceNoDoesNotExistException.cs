/*
 * Raised when a supplier invoice number cannot be found; the message is a localized string with
 * the number filled in.
 */
using System;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    [Serializable]
    public class SupplierInvoiceNoDoesNotExistException : AppException
    {
        public SupplierInvoiceNoDoesNotExistException(string supplierInvoiceNo)
            : base(Localizer.GetString(CommonStringId.SupplierInvoiceNoDoesNotExist, supplierInvoiceNo))
        {
        }

        /// <summary>
        /// Used during deserialization; it passes the stored state to AppException.
        /// </summary>
        protected SupplierInvoiceNoDoesNotExistException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
