/*
 * Defines an application exception for a purchase-return supplier invoice number, whose message is
 * a localized string with the number passed in as its argument.
 */
using System;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.CreditNote;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls.DeliveryOrderSelect;

using CYDETOR.TelroNex.Controls;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Controls.UserFormSelect;
using CYDETOR.TelroNex.Controls.DebtorCreditorSelect;
using CYDETOR.TelroNex.Controls.LocationSelect;
using CYDETOR.TelroNex.Controls.ProjectSelect;
using CYDETOR.TelroNex.Controls.AreaSelect;
using CYDETOR.TelroNex.Controls.ItemSelect;
using CYDETOR.TelroNex.Controls.AccountSelect;
using CYDETOR.TelroNex.Controls.DepartmentSelect;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    /// <summary>
    /// Serializable, together with the protected constructor below, lets runtime serialization
    /// write this exception out and rebuild it.
    /// </summary>
    [Serializable()]
    public class SupplierInvoiceNoDoesNotExistException : CYDETOR.Application.AppException
    {
        /// <summary>
        /// The message comes from the localizer using the PleaseEnterSupplierInvoiceNo string id,
        /// with supplierInvoiceNo passed as its argument.
        /// </summary>
        public SupplierInvoiceNoDoesNotExistException(string supplierInvoiceNo)
            : base(CYDETOR.Localization.Localizer.GetString(CommonStringId.PleaseEnterSupplierInvoiceNo, supplierInvoiceNo)) { }
        /// <summary>
        /// Deserialization constructor that restores state through the base AppException
        /// constructor.
        /// </summary>
        protected SupplierInvoiceNoDoesNotExistException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) { }
    }
}
