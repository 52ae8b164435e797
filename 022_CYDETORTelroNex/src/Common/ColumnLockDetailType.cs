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
        FullTransferType1 = FullTransferByOneDocument, FullTransferType2 = FullTransferByMultipleDocument, FullTransferType3 = FullTransferByDetail
    }
}
