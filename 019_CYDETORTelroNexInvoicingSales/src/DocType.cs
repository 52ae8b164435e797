using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// The short codes of the sales documents a partial transfer reads and writes (PartialTransfer's
    /// FromDocType and current document type): the same codes as Document.DocumentType's.
    /// </summary>
    public static class DocType
    {
        public const string QT = DocumentType.Quotation;
        public const string SO = DocumentType.SalesOrder;
        public const string DO = DocumentType.DeliveryOrder;
        public const string IV = DocumentType.Invoice;
        public const string CS = DocumentType.CashSale;
        public const string CN = DocumentType.CreditNote;
        public const string DN = DocumentType.DebitNote;
        public const string DR = DocumentType.DeliveryReturn;
        public const string XS = DocumentType.CancelSO;
    }
}
