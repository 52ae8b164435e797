/*
 * Declares three BaseRegistryID subclasses whose Init assigns the consecutive IDs 0x8B1, 0x8B2 and
 * 0x8B3, each with the same default of false.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.DocumentTransferControl
{
    public class UseTransferedDocumentDate : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x8B1;
            myDefaultValue = false;
        }
    }

    public class UseTransferedDODate : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x8B2;
            myDefaultValue = false;
        }
    }

    public class TransferDONoToInvoiceNo : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x8B3;
            myDefaultValue = false;
        }
    }
}
