/*
 * Holds the general-purpose settings, each a BaseRegistryID subclass whose Init override assigns
 * only the inherited myID and myDefaultValue fields. IDs are consecutive within blocks: 81920 to
 * 81974, 81984 to 81988, 82176 to 82182, 82192 to 82201, 82432 to 82443 and 82448 to 82456, with
 * gaps between the blocks. Defaults are bools, strings or integers depending on the setting, and
 * in this file the default is the only sign of what kind of value a setting holds. Three classes
 * carry the Obsolete attribute, which is why System is imported, and each message names the class
 * to use instead.
 */
using System;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.Misc
{
    # region RCHQDescriptionID Class
    public class RCHQDescriptionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81920;
            // String default rather than a flag; the same RCHQ prefix appears in ShowRCHQCols
            // further down.
            myDefaultValue = "RETURNED CHEQUE";
        }
    }
    #endregion

    # region AccessRightCmdFileVersionID Class
    public class AccessRightCmdFileVersionID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81921;
            myDefaultValue = "";
        }
    }
    #endregion

    # region ModuleID Class
    public class ModuleID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81922;
            myDefaultValue = 0;
        }
    }
    #endregion

    # region ChartOfAccountOrderID Class
    public class ChartOfAccountOrderID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81923;
            // The default is one comma-separated string of 16 two-letter codes, not a list type,
            // so the individual codes can only be obtained by splitting it on commas.
            myDefaultValue = "CP,RE,FA,OA,CA,CL,LL,OL,SL,SA,CO,OI,EI,EP,TX,AP";
        }
    }
    #endregion

    # region AllowUpgradeFromOldTelroNexID Class
    public class AllowUpgradeFromOldTelroNexID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81924;
            myDefaultValue = true;
        }
    }
    #endregion

    # region RemoteCreditControlPoolingIntervalID Class
    public class RemoteCreditControlPoolingIntervalID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81925;
            // Integer default 10; the unit of the interval is not stated here.
            myDefaultValue = 10;
        }
    }
    #endregion

    # region SeparateDiscountAccNoPostingID Class
    public class SeparateDiscountAccNoPostingID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81926;
            myDefaultValue = false;
        }
    }
    #endregion

    # region LockOpeningBalanceID Class
    /// <summary>
    /// Two opening-balance settings sit on 81927 and 81928, both false; OpeningBalanceInYTD at
    /// 82434 is a separate setting that defaults to true.
    /// </summary>
    public class LockOpeningBalanceID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81927;
            myDefaultValue = false;
        }
    }
    #endregion

    # region CanDirectEditARAPOpeningBalanceID Class
    public class CanDirectEditARAPOpeningBalanceID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81928;
            myDefaultValue = false;
        }
    }
    #endregion

    # region RemindInvalidStockLevelWhenSaveStockItem Class
    public class RemindInvalidStockLevelWhenSaveStockItem : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81929;
            myDefaultValue = true;
        }
    }
    #endregion

    # region AllowOverTransferOfQtyFromSO Class
    /// <summary>
    /// First of five AllowOverTransferOfQtyFrom settings, for SO, QT, RQ, PO and AO, on consecutive
    /// IDs 81930 to 81934. All five default to false and are independent settings, one per source
    /// code.
    /// </summary>
    public class AllowOverTransferOfQtyFromSO : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81930;
            myDefaultValue = false;
        }
    }
    #endregion

    # region AllowOverTransferOfQtyFromQT Class
    public class AllowOverTransferOfQtyFromQT : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81931;
            myDefaultValue = false;
        }
    }
    #endregion

    # region AllowOverTransferOfQtyFromRQ Class
    public class AllowOverTransferOfQtyFromRQ : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81932;
            myDefaultValue = false;
        }
    }
    #endregion

    # region AllowOverTransferOfQtyFromPO Class
    public class AllowOverTransferOfQtyFromPO : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81933;
            myDefaultValue = false;
        }
    }
    #endregion

    # region AllowOverTransferOfQtyFromAO Class
    public class AllowOverTransferOfQtyFromAO : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81934;
            myDefaultValue = false;
        }
    }
    #endregion

    # region AllowEditAndDeleteARAPDocumentsFromOtherSource Class
    public class AllowEditAndDeleteARAPDocumentsFromOtherSource : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81935;
            myDefaultValue = false;
        }
    }
    #endregion

    # region AutoUpdateBOMCost Class
    public class AutoUpdateBOMCost : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81936;
            // Integer default 1 rather than a bool, so the value should be read as a number.
            myDefaultValue = 1;
        }
    }
    #endregion

    # region DefaultSalesItemQty Class
    public class DefaultSalesItemQty : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81937;
            // The default is the string "1", not the integer 1, so it has to be parsed to get a
            // number.
            myDefaultValue = "1";
        }
    }
    #endregion

    # region ShowReportMarginWarning Class
    public class ShowReportMarginWarning : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81938;
            myDefaultValue = true;
        }
    }
    #endregion

    # region InvoiceORNoFollowIVNo Class
    /// <summary>
    /// InvoiceORNoFollowIVNo and CashSaleORNoFollowCSNo form a pair on IDs 81939 and 81940, both
    /// defaulting to true; PurhcaseInvoicePVNoFollowPINo and CashPurchasePVNoFollowCPNo further
    /// down follow the same pattern.
    /// </summary>
    public class InvoiceORNoFollowIVNo : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81939;
            myDefaultValue = true;
        }
    }
    #endregion

    # region CashSaleORNoFollowCSNo Class
    public class CashSaleORNoFollowCSNo : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81940;
            myDefaultValue = true;
        }
    }
    #endregion

    # region CopyDebtorNoteToDocumentNote Registry

    /// <summary>
    /// CopyDebtorNoteToDocumentNote and CopyCreditorNoteToDocumentNote sit on consecutive IDs 81941
    /// and 81942, and both default to false.
    /// </summary>
    public class CopyDebtorNoteToDocumentNote : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81941;
            myDefaultValue = false;
        }
    }
    #endregion

    # region CopyCreditorNoteToDocumentNote Registry

    public class CopyCreditorNoteToDocumentNote : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81942;
            myDefaultValue = false;
        }
    }
    #endregion

    #region PostDetailDescriptionInCashBookEntry Registry

    /// <summary>
    /// The cash book and journal entry posting flags sit on IDs 81943 and 81944, both true; the MRU
    /// settings EnableCashBookEntryGridDescriptionMRU and EnableJournalEntryGridDescriptionMRU are
    /// separate settings with their own IDs in another namespace.
    /// </summary>
    public class PostDetailDescriptionInCashBookEntry : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81943;
            myDefaultValue = true;
        }
    }
    #endregion

    #region PostDetailDescriptionInJournalEntry Registry

    public class PostDetailDescriptionInJournalEntry : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81944;
            myDefaultValue = true;
        }
    }
    #endregion

    #region ShowRCHQCols Registry

    public class ShowRCHQCols : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81945;
            myDefaultValue = true;
        }
    }
    #endregion

    #region AutoConvertDiscountToPercentage Registry

    public class AutoConvertDiscountToPercentage : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81946;
            myDefaultValue = false;
        }
    }
    #endregion

    #region ContactInfoFormat Registry

    public class ContactInfoFormat : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81947;
            myDefaultValue = "";
        }
    }
    #endregion

    #region CommissionAccountList Registry
    public class CommissionAccountList : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81948;
            myDefaultValue = "";
        }
    }
    #endregion

    #region ReallocatePurchaseByProject Registry
    public class ReallocatePurchaseByProject : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81949;
            myDefaultValue = false;
        }
    }
    #endregion

    #region StockCostEncodeString Registry
    public class StockCostEncodeString : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81950;
            // The default is a single 12-character string: the ten digits in ascending order,
            // followed by a comma and a period.
            myDefaultValue = "0123456789,.";
        }
    }
    #endregion

    /// <summary>
    /// Purchase-side pair with CashPurchasePVNoFollowCPNo below, on IDs 81951 and 81952, mirroring
    /// the sales-side InvoiceORNoFollowIVNo and CashSaleORNoFollowCSNo; all four default to true.
    /// </summary>
    public class PurhcaseInvoicePVNoFollowPINo : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81951;
            myDefaultValue = true;
        }
    }

    public class CashPurchasePVNoFollowCPNo : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81952;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// Marked Obsolete with a message naming CheckMinimumSalePriceOption, so code that uses this
    /// class gets a warning. The class still assigns ID 81953 and a false default, while its named
    /// replacement uses an integer default instead of a bool.
    /// </summary>
    [Obsolete("Use CheckMinimumSalePriceOption instead.")]
    public class UseRealCostForMinimumSalePrice : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81953;
            myDefaultValue = false;
        }
    }

    public class UpdateCostFromPurchaseDocument : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81954;
            // Integer default 0; UpdateCostFromGoodsReceivedNote at ID 81974 takes the same
            // integer form.
            myDefaultValue = 0;
        }
    }

    public class NotifySalesOrderOption : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81955;
            // Integer default 0 rather than a bool, like CheckMinimumSalePriceOption.
            myDefaultValue = 0;
        }
    }

    public class AutoShowTotalCostDialog : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81956;
            myDefaultValue = true;
        }
    }

    public class ApplyFilterByAgentInLookupEdit : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81957;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// The consignment settings come in sales and purchase pairs: two document number format names
    /// with string defaults on 81958 and 81959, then two flags defaulting to false on 81960 and
    /// 81961.
    /// </summary>
    public class SalesPostToConsignmentDocNoFormatName : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81958;
            myDefaultValue = "";
        }
    }

    public class PurchasePostToConsignmentDocNoFormatName : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81959;
            myDefaultValue = "";
        }
    }

    public class UseSalesDocumentNoPostToConsignment : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81960;
            myDefaultValue = false;
        }
    }

    public class UsePurchaseDocumentNoPostToConsignment : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81961;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// ARDiscountCNFollowORNo and APDiscountCNFollowPVNo form an AR and AP pair on 81962 and 81963,
    /// both false by default.
    /// </summary>
    public class ARDiscountCNFollowORNo : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81962;
            myDefaultValue = false;
        }
    }

    public class APDiscountCNFollowPVNo : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81963;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// Receipt and payment voucher pair on 81964 and 81965, both defaulting to true.
    /// </summary>
    public class ReceiptVoucherNoFollowFirstPaymentMethod : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81964;
            myDefaultValue = true;
        }
    }

    public class PaymentVoucherNoFollowFirstPaymentMethod : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81965;
            myDefaultValue = true;
        }
    }

    public class AutoUpdateCostInGR : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81966;
            myDefaultValue = true;
        }
    }

    public class CheckMinimumSalePriceOption : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81967;
            // Integer default 0; this is the replacement named by the Obsolete message on
            // UseRealCostForMinimumSalePrice.
            myDefaultValue = 0;
        }
    }

    public class UseFontStyleInInvoicing : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81968;
            myDefaultValue = true;
        }
    }

    public class AllowToSaveEmptyBatchNo : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81969;
            myDefaultValue = true;
        }
    }

    public class WarnZeroNetTotal : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81970;
            myDefaultValue = true;
        }
    }

    public class ShowPaymentBy : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81971;
            myDefaultValue = true;
        }
    }

    public class ShowFloatDay : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81972;
            myDefaultValue = false;
        }
    }

    public class ShowZeroBalanceQtyBatchNo : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81973;
            myDefaultValue = true;
        }
    }

    public class UpdateCostFromGoodsReceivedNote : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81974;
            // Integer default 0, the same form as UpdateCostFromPurchaseDocument; after this ID
            // the sequence jumps from 81974 to 81984 for the next class.
            myDefaultValue = 0;
        }
    }

    public class ShowItemDescription2InLookupEdit : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81984;
            // Starts the 81984 to 81988 block, whose five settings all take bool defaults.
            myDefaultValue = false;
        }
    }

    public class SilentPerformUOMConversion : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81985;
            myDefaultValue = false;
        }
    }

    public class ShowQuantityInItemLookupEdit : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81986;
            myDefaultValue = true;
        }
    }

    public class ShowAccountDescription2InLookupEdit : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81987;
            myDefaultValue = false;
        }
    }

    public class ApplyPackageTaxCode : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 81988;
            myDefaultValue = false;
        }
    }

    public class UseTaxType : BaseRegistryID
    {
        protected override void Init()
        {
            // UseTaxType starts a new block at 82176. The seven IDs 82176 to 82182 cover this
            // flag, TaxTypeDisplayName and the five CalculateTaxIn settings that follow it.
            myID = 82176;
            myDefaultValue = false;
        }
    }

    public class TaxTypeDisplayName : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82177;
            // String default "GST"; UseTaxType above is the bool flag, and this class holds only
            // text.
            myDefaultValue = "GST";
        }
    }

    public class CalculateTaxInQuotation : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82178;
            myDefaultValue = true;
        }
    }

    public class CalculateTaxInSalesOrder : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82179;
            myDefaultValue = true;
        }
    }

    public class CalculateTaxInDeliveryOrder : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82180;
            myDefaultValue = true;
        }
    }

    public class CalculateTaxInDeliveryReturn : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82181;
            myDefaultValue = true;
        }
    }

    public class CalculateTaxInCancelSO : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82182;
            myDefaultValue = true;
        }
    }

    public class CalculateTaxInRequestQuotation : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82192;
            // The five CalculateTaxIn settings from here to CalculateTaxInCancelPO restart at
            // 82192, leaving 82183 to 82191 unassigned in this file. Every CalculateTaxIn setting,
            // in both groups, defaults to true.
            myDefaultValue = true;
        }
    }

    public class CalculateTaxInPurchaseOrder : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82193;
            myDefaultValue = true;
        }
    }

    public class CalculateTaxInGoodsReceive : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82194;
            myDefaultValue = true;
        }
    }

    public class CalculateTaxInGoodsReturn : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82195;
            myDefaultValue = true;
        }
    }

    public class CalculateTaxInCancelPO : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82196;
            myDefaultValue = true;
        }
    }

    public class ShowNews : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82197;
            myDefaultValue = true;
        }
    }

    public class UseLiveStockBalance : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82198;
            myDefaultValue = false;
        }
    }

    public class EnforceItemCostPriceConstraint : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82199;
            // Defaults to true, while its neighbours UseLiveStockBalance and MustSpecifyTaxType
            // default to false.
            myDefaultValue = true;
        }
    }

    public class MustSpecifyTaxType : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82200;
            myDefaultValue = false;
        }
    }

    public class TaxBaseCurrencyCode : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82201;
            // Last of the 82192 to 82201 block; the next ID jumps to 82432.
            myDefaultValue = "";
        }
    }

    public class InstalledPlugIns : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82432;
            // InstalledPlugIns starts the 82432 block, which runs through 82443.
            myDefaultValue = "";
        }
    }

    public class DongleServerPort : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82433;
            // Integer default 9560; DongleServerName, at ID 82443, is the other setting whose name
            // begins with Dongle and holds the string default "(local)".
            myDefaultValue = 9560;
        }
    }

    public class OpeningBalanceInYTD : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82434;
            myDefaultValue = true;
        }
    }

    public class AllowDuplicateSupplierDocumentNumber : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82435;
            // Defaults to true, unlike AllowDuplicateBarCode among the bar-code settings, which
            // defaults to false.
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// Obsolete, with PostingOptionInARDocuments named as the replacement; that class's default is
    /// the integer 2, while this one keeps a bool true. PostDetailDescriptionInAPDocuments below
    /// follows the same pattern with PostingOptionInAPDocuments.
    /// </summary>
    [Obsolete("Use PostingOptionInARDocuments.")]
    public class PostDetailDescriptionInARDocuments : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82436;
            myDefaultValue = true;
        }
    }

    [Obsolete("Use PostingOptionInAPDocuments.")]
    public class PostDetailDescriptionInAPDocuments : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82437;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// Document-description posting pair for AR and AP payment accounts on 82438 and 82439; both
    /// default to false.
    /// </summary>
    public class PostDocumentDescriptionToARPaymentAccounts : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82438;
            myDefaultValue = false;
        }
    }

    public class PostDocumentDescriptionToAPPaymentAccounts : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82439;
            myDefaultValue = false;
        }
    }

    public class PostingOptionInARDocuments : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82440;
            // Integer default 2, the same as PostingOptionInAPDocuments; no meaning for each
            // number is defined in these files.
            myDefaultValue = 2;
        }
    }

    public class PostingOptionInAPDocuments : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82441;
            myDefaultValue = 2;
        }
    }

    public class UseSerialNumberCostForStockOut : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82442;
            myDefaultValue = false;
        }
    }

    public class DongleServerName : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82443;
            myDefaultValue = "(local)";
        }
    }

    public class PostToGL : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82448;
            // The final block, 82448 to 82456, starts here after a gap from 82443; PostToGL and
            // PostToStock both default to true.
            myDefaultValue = true;
        }
    }

    public class PostToStock : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82449;
            myDefaultValue = true;
        }
    }

    public class CanEditUnitPrice : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82450;
            myDefaultValue = true;
        }
    }

    public class CanEditTransferredDocuments : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82451;
            // One of only two settings in the final block that default to false; the other is
            // PromptIfBelowReorderLevel.
            myDefaultValue = false;
        }
    }

    public class ShowInstantInfo : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82452;
            myDefaultValue = true;
        }
    }

    public class ShowSummaryFooter : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82453;
            myDefaultValue = true;
        }
    }

    public class PromptIfBelowReorderLevel : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82454;
            myDefaultValue = false;
        }
    }

    public class SetupFilePath : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82455;
            myDefaultValue = "";
        }
    }

    public class PromptBackupBeforeExit : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 82456;
            // Highest ID in this file, 82456.
            myDefaultValue = true;
        }
    }
}
