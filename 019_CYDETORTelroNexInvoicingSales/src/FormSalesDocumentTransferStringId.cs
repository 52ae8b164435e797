using System;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Enum FormSalesDocumentTransferStringId
    /// </summary>
    [Localization.LocalizableString]
    public enum FormSalesDocumentTransferStringId
    {
        /// <summary>Transfer from Quotation</summary>
        [Localization.DefaultString("Transfer from Quotation")]
        Code_TransferFromQuotation,
        /// <summary>Transfer from Sales Order</summary>
        [Localization.DefaultString("Transfer from Sales Order")]
        Code_TransferFromSalesOrder,
        /// <summary>Transfer from Delivery Order</summary>
        [Localization.DefaultString("Transfer from Delivery Order")]
        Code_TransferFromDeliveryOrder,
        /// <summary>Transfer from Invoice</summary>
        [Localization.DefaultString("Transfer from Invoice")]
        Code_TransferFromInvoice,
        /// <summary>Cannot have Different Debtor Code!</summary>
        [Localization.DefaultString("Cannot have Different Debtor Code!")]
        ErrorMessage_DifferentDebtorCode,
        /// <summary>New quantity is more than remaining quantity in Item Code {0}</summary>
        [Localization.DefaultString("New quantity is more than remaining quantity in Item Code {0}")]
        ErrorMessage_NewQtymorethanExistQty,
        /// <summary>Cannot have Different Customer Code in Item Detail.</summary>
        [Localization.DefaultString("Cannot have Different Customer Code in Item Detail.")]
        ErrorMessage_DifferentCustomerCode,
        /// <summary>Empty UOM for Item Code {0}</summary>
        [Localization.DefaultString("Empty UOM for Item Code {0}")]
        ErrorMessage_EmptyUOM,
        /// <summary>Empty quantity for Item Code {0}</summary>
        [Localization.DefaultString("Empty quantity for Item Code {0}")]
        ErrorMessage_EmptyQuantity,
        /// <summary>Invalid quantity for Item Code {0}</summary>
        [Localization.DefaultString("Invalid quantity for Item Code {0}")]
        ErrorMessage_InvalidQuantityForItemCode,
        /// <summary>Invalid FOC quantity for Item Code {0}</summary>
        [Localization.DefaultString("Invalid FOC quantity for Item Code {0}")]
        ErrorMessage_InvalidFOCQuantity,
        /// <summary>Invalid UOM for Item Code {0}</summary>
        [Localization.DefaultString("Invalid UOM for Item Code {0}")]
        ErrorMessage_InvalidUOM,
        /// <summary>There is nothing to be transfered!</summary>
        [Localization.DefaultString("There is nothing to be transfered!")]
        InfoMessage_NothingToTransfered,
    }
}
