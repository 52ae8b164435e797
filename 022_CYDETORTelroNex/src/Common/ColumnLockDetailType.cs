namespace CYDETOR.TelroNex.Common
{
    /// <summary>
    /// Decides which detail columns stay editable. The three FullTransfer values lock the same
    /// columns but name different transfer sources.
    /// </summary>
    public enum ColumnLockDetailType
    {
        /// <summary>
        /// Default: allow edit all columns (Quantity, UnitPrice, Amount)
        /// </summary>
        NormalItem,

        /// <summary>
        /// Lock Column: Amount
        /// </summary>
        PartialTransferItem,

        /// <summary>
        /// Lock Column: Item, Quantity, UOM, Foreign/Local Unit Price,Discount, Foreign/Local Amount
        /// </summary>
        FullTransferByDetail,

        /// <summary>
        /// Lock Column: Item, Quantity, UOM, Foreign/Local Unit Price,Discount, Foreign/Local Amount
        /// </summary>
        FullTransferByOneDocument,

        /// <summary>
        /// Lock Column: Item, Quantity, UOM, Foreign/Local Unit Price,Discount, Foreign/Local Amount
        /// </summary>
        FullTransferByMultipleDocument,

        /// <summary>
        /// Lock Column: Quantity, UnitPrice, Discount,Amount
        /// </summary>
        ValueTransfer,

        /// <summary>
        /// The names the invoicing grid reads. FullTransferType1/2/3 follow FullTransferOption 1 (one
        /// document to one item), 2 (many documents to one item) and the rest (full details); a
        /// package line transferred from a quotation is a partial transfer.
        /// </summary>
        Normal = NormalItem, PackageTransfer = PartialTransferItem,
        FullTransferType1 = FullTransferByOneDocument, FullTransferType2 = FullTransferByMultipleDocument, FullTransferType3 = FullTransferByDetail,

        /// <summary>
        /// The names 019's (sales) range-set windows read. Plain lines (entered directly, the
        /// header, add-on and non-package lines) are normal items; a package line or a line
        /// partially transferred without a full-transfer option is a partial transfer; the
        /// full-transfer options 1/2/3 (SO: PartialTransSO/Quo/DN by its switch; cash sale: full,
        /// unit and individual match) follow FullTransferType1/2/3; the locks named by the source
        /// document (credit note, invoice, cash sale) are full transfers by detail.
        /// </summary>
        None = NormalItem, NORMAL = NormalItem, Header = NormalItem, AllItem = NormalItem, DetailNoPackageItem = NormalItem, AddOn = NormalItem,
        Package = PartialTransferItem, PO = PartialTransferItem,
        FullTransferOption1 = FullTransferByOneDocument, FullTransferOption2 = FullTransferByMultipleDocument, FullTransferOption3 = FullTransferByDetail,
        PartialTransSO = FullTransferByOneDocument, PartialTransQuo = FullTransferByMultipleDocument, PartialTransDN = FullTransferByDetail,
        FromInvoiceFullMatch = FullTransferByOneDocument, FromInvoiceUnitMatch = FullTransferByMultipleDocument, FromInvoiceIndividualMatch = FullTransferByDetail,
        FromCashSale = FullTransferByDetail, CN_FULL_TRANSFER_DO_DELIVERY_ORDER = FullTransferByDetail, CN_FULL_TRANSFER_INVOICE = FullTransferByDetail,
        CN_FULL_TRANSFER_CASH_SALE = FullTransferByDetail, CN_FULL_TRANSFER_RETURN_RECEIPT = FullTransferByDetail,
        DetailFullTransferFromCanvas = FullTransferByDetail, DetailFullTransferFromDO = FullTransferByDetail, DetailFullTransferFromCS = FullTransferByDetail
    }
}
