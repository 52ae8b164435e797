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
        ValueTransfer
    }
}
