/*
 * Declares one BaseRegistryID subclass per form, each overriding Init to set myID to a hexadecimal
 * identifier and myDefaultValue to true. The IDs are grouped in blocks: 0x1200x for debtor,
 * creditor and item forms, 0x1201x for the document area, 0x1202x for purchase, 0x1203x for stock,
 * 0x1204x and 0x1205x for the receivable and payable forms, and 0x1208x for the cash book. Init
 * does nothing beyond these two assignments, so each class differs from its siblings only by the
 * ID it sets. Every ID is unique except one: the obsolete supplier consignment class repeats the
 * ID of its replacement.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
namespace CYDETOR.TelroNex.RegistryID.CommandFormStartupID
{
    #region Debtor/Creditor

    /// <summary>
    /// myID and myDefaultValue are not declared here, so they come from the base type. Init only
    /// assigns them, which means a new form class takes this same shape with the next free ID in
    /// its block.
    /// </summary>
    public class DebtorCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            // 0x12000 is 73728 in decimal and is the first ID of the block. The creditor class
            // takes the next value, 0x12001 (73729).
            myID = 0x12000; //73728,
            myDefaultValue = true;
        }
    }

    public class CreditorCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12001; //73729,
            myDefaultValue = true;
        }
    }

    #endregion

    #region ItemPackage

    /// <summary>
    /// The item forms continue the low block after debtor and creditor, taking 0x12002 and 0x12003.
    /// No class here sets 0x12004 through 0x1200F.
    /// </summary>
    public class ItemCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12002; //73730,
            myDefaultValue = true;
        }
    }

    public class ItemPackageCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12003; //73731,
            myDefaultValue = true;
        }
    }

    #endregion

    #region DocumentArea

    /// <summary>
    /// The document area starts a new block at 0x12010 (73744), so its IDs differ from the item
    /// block in the second-lowest hex digit.
    /// </summary>
    public class QuotationCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12010; //73744,
            myDefaultValue = true;
        }
    }

    public class SalesOrderCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12011; //73745,
            myDefaultValue = true;
        }
    }

    public class DeliveryOrderCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12012; //73746,
            myDefaultValue = true;
        }
    }

    public class InvoiceCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12013; //73747,
            myDefaultValue = true;
        }
    }

    public class CashSaleCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12014; //73748,
            myDefaultValue = true;
        }
    }

    public class CreditNoteCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12015; //73749,
            myDefaultValue = true;
        }
    }

    public class DebitNoteCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12016; //73750,
            myDefaultValue = true;
        }
    }

    public class CancelSOCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12017; //73751,
            myDefaultValue = true;
        }
    }

    public class DeliveryReturnCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12018; //73752,
            myDefaultValue = true;
        }
    }

    public class ConsignmentCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12019; //73753,
            myDefaultValue = true;
        }
    }

    public class BonusPointRedemptionCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            // Hex A follows 9 here: 0x1201A is 0x12010 + 10 = 73754, one above
            // ConsignmentCommandFormStartupID's 0x12019 (73753).
            myID = 0x1201A; //73754,
            myDefaultValue = true;
        }
    }

    public class ConsignmentReturnCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x1201B; //73755,
            myDefaultValue = true;
        }
    }

    public class BlanketOrderCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x1201C; //73756,
            myDefaultValue = true;
        }
    }

    public class BonusPointAdjustmentCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x1201D; //73757,
            myDefaultValue = true;
        }
    }

    #endregion

    #region Purchase

    /// <summary>
    /// The purchase forms count upward from 0x12020, and RequestForQuotation takes the block's
    /// first value, 0x12020 = 73760.
    /// </summary>
    public class RequestForQuotationCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12020; //73760,
            myDefaultValue = true;
        }
    }

    public class PurchaseOrderCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12021; //73761,
            myDefaultValue = true;
        }
    }

    public class GoodsReceiveCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12022; //73762,
            myDefaultValue = true;
        }
    }

    public class PurchaseInvoiceCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12023; //73763,
            myDefaultValue = true;
        }
    }

    public class CashPurchaseCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12024; //73764,
            myDefaultValue = true;
        }
    }

    public class PurchaseReturnCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12025; //73765,
            myDefaultValue = true;
        }
    }

    public class CancelPOCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12026; //73766,
            myDefaultValue = true;
        }
    }

    public class GoodsReturnCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12027; //73767,
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// Although it is marked obsolete, this class still sets 0x12028, the same ID and default as
    /// PurchaseConsignmentCommandFormStartupID. Both classes therefore yield identical values, and
    /// callers can move to the replacement without changing the ID in use.
    /// </summary>
    [Obsolete("Use PurchaseConsignmentCommandFormStartupID.")]
    public class SupplierConsignmentCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12028; //73768,
            myDefaultValue = true;
        }
    }

    public class PurchaseConsignmentCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            // This ID is kept equal to the one set by the obsolete
            // SupplierConsignmentCommandFormStartupID. Changing only one of them would give the
            // two classes different IDs.
            myID = 0x12028; //73768,
            myDefaultValue = true;
        }
    }

    public class PurchaseConsignmentReturnCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            // The return form follows at 0x12029 and PurchaseRequest at 0x1202A, so the duplicate
            // at 0x12028 does not shift any later ID.
            myID = 0x12029; //73769,
            myDefaultValue = true;
        }
    }

    public class PurchaseRequestCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x1202A; //73770,
            myDefaultValue = true;
        }
    }

    #endregion

    #region Stock

    /// <summary>
    /// The stock forms take 0x12030 through 0x1203B: twelve IDs, assigned in the order the classes
    /// are declared.
    /// </summary>
    public class StockAdjustmentCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12030; //73776,
            myDefaultValue = true;
        }
    }

    public class StockIssueCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12031; //73777,
            myDefaultValue = true;
        }
    }

    public class StockReceiveCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12032; //73778,
            myDefaultValue = true;
        }
    }

    public class StockWriteOffCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12033; //73779,
            myDefaultValue = true;
        }
    }

    public class StockUOMConversionCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12034; //73780,
            myDefaultValue = true;
        }
    }

    public class StockUpdateCostCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12035; //73781,
            myDefaultValue = true;
        }
    }

    public class StockTransferCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12036; //73782,
            myDefaultValue = true;
        }
    }

    public class StockAssemblyCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12037; //73783,
            myDefaultValue = true;
        }
    }
    public class StockAssemblyOrderCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12038; //73784,
            myDefaultValue = true;
        }
    }
    public class StockDisassemblyCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12039; //73785,
            myDefaultValue = true;
        }
    }
    public class StockTakeCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            // 0x1203A is 73786. StockTransit follows at 0x1203B = 73787, the last ID in the stock
            // block.
            myID = 0x1203A; //73786,
            myDefaultValue = true;
        }
    }
    public class StockTransitCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x1203B; //73787,
            myDefaultValue = true;
        }
    }
    #endregion

    #region Accountant

    /// <summary>
    /// The receivable forms take 0x12040 through 0x12046, and the payable forms restart at 0x12050.
    /// No class here sets 0x12047 through 0x1204F.
    /// </summary>
    public class ARInvoiceCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12040; //73792,
            myDefaultValue = true;
        }
    }

    public class ARPaymentCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12041; //73793,
            myDefaultValue = true;
        }
    }

    public class ARDNCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12042; //73794,
            myDefaultValue = true;
        }
    }

    public class ARCNCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12043; //73795,
            myDefaultValue = true;
        }
    }

    public class ARDepositCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12044; //73796,
            myDefaultValue = true;
        }
    }

    public class ARRefundCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12045; //73797,
            myDefaultValue = true;
        }
    }
    /// <summary>
    /// ARAPContra sits in the receivable run at 0x12046. No class in the 0x1205x payable run sets a
    /// matching contra ID.
    /// </summary>
    public class ARAPContraCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12046; //73798,
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// 0x12050 is 73808, sixteen above ARInvoice's 0x12040 (73792), because the payable block
    /// starts at the next multiple of 0x10.
    /// </summary>
    public class APInvoiceCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12050; //73808,
            myDefaultValue = true;
        }
    }

    public class APPaymentCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12051; //73809,
            myDefaultValue = true;
        }
    }

    public class APDNCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12052; //73810,
            myDefaultValue = true;
        }
    }

    public class APCNCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12053; //73811,
            myDefaultValue = true;
        }
    }

    public class APDepositCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12054; //73812,
            myDefaultValue = true;
        }
    }

    public class APRefundCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12055; //73813,
            myDefaultValue = true;
        }
    }

    #endregion

    #region CashBook

    /// <summary>
    /// The cash book forms jump to 0x12080, skipping 0x12060 through 0x1207F. CashBook takes
    /// 0x12080 = 73856 and JournalEntry takes 0x12081 = 73857.
    /// </summary>
    public class CashBookCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12080; //73856,
            myDefaultValue = true;
        }
    }

    public class JournalEntryCommandFormStartupID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x12081; //73857,
            // Every class in this file sets true here, so none of these forms has a different
            // default.
            myDefaultValue = true;
        }
    }

    #endregion
}
