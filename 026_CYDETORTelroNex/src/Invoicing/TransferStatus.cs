namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// How far a document has been carried into later documents; None means not set.
    /// </summary>
    public enum TransferStatus
    {
        FullTransfered, PartialTransfered, NotYetTransfered, None,
        // The sales order detail listing's names for the same states.
        Completed = FullTransfered, PartialComplete = PartialTransfered, Uncompleted = NotYetTransfered
    }
}
