/*
 * Declares BaseRegistryID subclasses, one per document type, whose Init sets a decimal ID from
 * 77921 to 77955 and a string default. Purchase and stock documents default to a string from
 * Localizer.GetString passed through ToUpper, so the default is computed each time Init runs
 * rather than being a literal. Receivable, payable and consignment documents default to the empty
 * string. Two classes share ID 77950: the obsolete supplier consignment class and its replacement.
 */
using System;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID
{
    /// <summary>
    /// The IDs here are written in decimal, not hex. 77921 is 0x13061, above the 0x13000 to 0x1301A
    /// range used by the LastSavedID classes, so the two sets do not overlap.
    /// </summary>
    public class PurchaseOrderDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77921;
            // String.ToUpper with no arguments uses the current culture's casing rules, so this
            // default can vary by culture. If GetString returned null, this call would throw a
            // NullReferenceException.
            myDefaultValue = Localizer.GetString(BaseStringId.Code_PurchaseOrder).ToUpper();
        }
    }

    public class GoodsReceiveDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77922;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_GoodsReceivedNote).ToUpper();
        }
    }

    public class PurchaseInvoiceDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77923;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_PurchaseInvoice).ToUpper();
        }
    }

    public class CashPurchaseDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77924;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_CashPurchase).ToUpper();
        }
    }

    public class PurchaseReturnDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77925;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_PurchaseReturn).ToUpper();
        }
    }

    public class PurchaseRequestDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77926;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_PurchaseRequest).ToUpper();
        }
    }

    public class CancelPODescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77927;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_CancelPO).ToUpper();
        }
    }

    public class GoodsReturnDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77928;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_GoodsReturn).ToUpper();
        }
    }

    /// <summary>
    /// StockAssembly takes 77929, right after the purchase documents. The stock run continues up to
    /// StockAssemblyOrder at 77935, and the receivable classes begin at 77936.
    /// </summary>
    public class StockAssemblyDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77929;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_StockAssembly).ToUpper();
        }
    }

    public class StockAdjustmentDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77930;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_StockAdjustment).ToUpper();
        }
    }

    public class StockIssueDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77931;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_StockIssue).ToUpper();
        }
    }

    public class StockReceiveDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77932;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_StockReceive).ToUpper();
        }
    }

    public class StockTransferDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77933;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_StockTransfer).ToUpper();
        }
    }

    public class StockUpdateCostDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77934;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_StockUpdateCost).ToUpper();
        }
    }

    public class StockAssemblyOrderDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77935;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_StockAssemblyOrder).ToUpper();
        }
    }

    /// <summary>
    /// From here on, the defaults switch to the empty string, so these classes carry no localized
    /// default, unlike the purchase and stock classes above.
    /// </summary>
    public class ARInvoiceDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            // 77936 begins the receivable run (77936 to 77941). The payable run follows at 77942
            // to 77947, and the contra class takes 77948.
            myID = 77936;
            myDefaultValue = "";
        }
    }

    public class ARDebitNoteDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77937;
            myDefaultValue = "";
        }
    }

    public class ARCreditNoteDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77938;
            myDefaultValue = "";
        }
    }

    public class ARPaymentDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77939;
            myDefaultValue = "";
        }
    }

    public class ARRefundDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77940;
            myDefaultValue = "";
        }
    }

    public class ARDepositDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77941;
            myDefaultValue = "";
        }
    }

    public class APInvoiceDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77942;
            myDefaultValue = "";
        }
    }

    public class APDebitNoteDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77943;
            myDefaultValue = "";
        }
    }

    public class APCreditNoteDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77944;
            myDefaultValue = "";
        }
    }

    public class APPaymentDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77945;
            myDefaultValue = "";
        }
    }

    public class APRefundDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77946;
            myDefaultValue = "";
        }
    }

    public class APDepositDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77947;
            myDefaultValue = "";
        }
    }
    public class ARAPContraDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77948;
            myDefaultValue = "";
        }
    }

    public class ConsignmentDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77949;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// Although it is obsolete, this class still sets 77950, the same ID and empty default as
    /// PurchaseConsignmentDescriptionID, so both classes produce identical values.
    /// </summary>
    [Obsolete("Use PurchaseConsignmentDescriptionID instead.")]
    public class SupplierConsignmentDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77950;
            myDefaultValue = "";
        }
    }

    public class ConsignmentReturnDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            // ConsignmentReturn takes 77951 yet is declared between the two classes that share
            // 77950, so the ID order here does not follow the declaration order.
            myID = 77951;
            myDefaultValue = "";
        }
    }

    public class PurchaseConsignmentDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            // This repeats 77950 from the obsolete SupplierConsignmentDescriptionID. Changing one
            // without the other would give the two classes different IDs.
            myID = 77950;
            myDefaultValue = "";
        }
    }

    public class PurchaseConsignmentReturnDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            // 77952 follows ConsignmentReturn's 77951, so the duplicate 77950 leaves the later IDs
            // in sequence.
            myID = 77952;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// The localized defaults resume for the last three stock documents, 77953 to 77955. These sit
    /// after the consignment run rather than with the other stock classes at 77929 to 77935.
    /// </summary>
    public class StockDisassemblyDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77953;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_StockDisassembly).ToUpper();
        }
    }
    public class StockTakeDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77954;
            myDefaultValue = Localizer.GetString(BaseStringId.Code_StockTake).ToUpper();
        }
    }
    public class StockTransitDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 77955;
            // 77955 is the highest ID set in this file.
            myDefaultValue = Localizer.GetString(BaseStringId.Code_StockTransit).ToUpper();
        }
    }
}
