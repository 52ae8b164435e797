/*
 * Explicit values fix each option's integer from zero to six, while None uses -1, outside that
 * range.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public enum TransferType
    {
        Partial = 0,
        FullTransferOption1 = 1,
        FullTransferOption2 = 2,
        FullTransferOption3 = 3,
        ValueTransfer = 4,
        TransferFromSOToPo = 5,
        TransferFromAOToPo = 6,
        None = -1
    }
}
