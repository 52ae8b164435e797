namespace CYDETOR.TelroNex.RegistryID.Misc {
    /// <summary>
    /// Enable Activity Stream
    /// </summary>
    public class EnableActivityStream : CYDETOR.Data.BaseRegistryID {
        /// <summary>
        /// Overrides the base Init to set this setting's key and its default value. Every class in
        /// these namespaces follows the same two-assignment pattern.
        /// </summary>
        protected override void Init() {
            // Keys in this namespace run without gaps from 82457 to 82538, one per class,
            // including the obsolete one at 82493.
            this.myID = 82457;
            // Casting a bool literal to bool changes nothing at runtime. It only spells out the
            // type the default takes.
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Primary Help Source
    /// </summary>
    public class PrimaryHelpSource : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82458;
            // The cast makes the default an int. Writing 0L or 0.0 instead would give a long or
            // double default.
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Allow Transfer Out With Negative Serial Number Balance Qty
    /// </summary>
    public class AllowNegativeSerialNumberBalanceQty : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82459;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Use New FRS Format
    /// </summary>
    public class UseNewFRSFormat : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82460;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Post Document Description to AR Payment Bank Accounts
    /// </summary>
    public class PostDocumentDescriptionToARPaymentBankAccounts : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82461;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Post Document Description to AP Payment Bank Accounts
    /// </summary>
    public class PostDocumentDescriptionToAPPaymentBankAccounts : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82462;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Post Document Description to Contra
    /// </summary>
    public class PostDocumentDescriptionToContra : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82463;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Posting Option in AR Documents Detail
    /// </summary>
    public class PostingOptionInARDocumentsDetail : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82464;
            // The AR and AP posting options both default to 1 under separate keys (82464, 82465),
            // so either can change alone.
            this.myDefaultValue = (int) (1);
        }
    }
    /// <summary>
    /// Posting Option in AP Documents Detail
    /// </summary>
    public class PostingOptionInAPDocumentsDetail : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82465;
            this.myDefaultValue = (int) (1);
        }
    }
    /// <summary>
    /// Enable Round To 5 cents In Invoice
    /// </summary>
    public class EnableRoundTo5CentsInInvoice : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            // These on/off flags for invoice and cash sale (82466, 82467) are stored apart from
            // the per-document rounding options further down. Those options are ints keyed
            // 82497–82509.
            this.myID = 82466;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Enable Round To 5 Cents In Cash Sale
    /// </summary>
    public class EnableRoundTo5CentsInCashSale : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82467;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Module Last Update
    /// </summary>
    public class ModuleLastUpdate : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82468;
            // The default is the int 0, not a DateTime. The same holds for AccessRightLastUpdate
            // below.
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Access right LastUpdate
    /// </summary>
    public class AccessRightLastUpdate : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82469;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// CanEditPostToGL
    /// </summary>
    public class CanEditPostToGL : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82470;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// CanEditPostToStock
    /// </summary>
    public class CanEditPostToStock : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82471;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Use Lookup Edit To Input Item Code
    /// </summary>
    public class UseLookupEditToInputItemCode : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82472;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Use Price 2 in CashSale
    /// </summary>
    public class UsePrice2InCashSale : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82473;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Allow Duplicate Your PO No
    /// </summary>
    public class AllowDuplicateYourPONo : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82474;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Do Not Tab Into Grid Header
    /// </summary>
    public class DoNotTabIntoMoreHeader : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82475;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Use Plural Word For Amount In Words Language Pack
    /// </summary>
    public class UsePluralForDollar : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82476;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Enable Multi Level Stock Assemblye
    /// </summary>
    public class EnableMultiLevelStockAssembly : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82477;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Include Tax Document Number Management
    /// </summary>
    public class EnableTaxDocumentNumberManagement : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82478;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Use First Detail Project&Department For Footer Posting
    /// </summary>
    public class UseFirstDetailProjectDepartmentForFooterPosting : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82479;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Use Today Date As The Default Knock Off Date
    /// </summary>
    public class UseTodayDateForDefaultKnockOffDate : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82480;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Knock Off Date Must Greater Than And Equal To Document Date
    /// </summary>
    public class KnockOffDateMustGreaterThanOrEqualToDocumentDate : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82481;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// GST Start Date
    /// </summary>
    public class GSTStartDate : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82482;
            // The default is a string, not a DateTime, so this date is held as text.
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// GST Taxable Period
    /// </summary>
    public class GSTTaxablePeriod : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82483;
            this.myDefaultValue = (int) (3);
        }
    }
    /// <summary>
    /// Allow Different GST Currency Rate
    /// </summary>
    public class AllowDifferentGSTCurrencyRate : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82484;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// GST Rate
    /// </summary>
    public class GSTRate : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82485;
            // The cast makes the default a double (6.0), not an int. The value is 6 as written,
            // not the fraction 0.06.
            this.myDefaultValue = (double) (6);
        }
    }
    /// <summary>
    /// Inclusive
    /// </summary>
    public class InclusiveSalesGST : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82486;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Backup Server Listening Port
    /// </summary>
    public class BackupServerPort : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82487;
            // A TCP port must lie in 0–65535. The default 19500 does, and any replacement value
            // has to stay in that range to be usable as a port.
            this.myDefaultValue = (int) (19500);
        }
    }
    /// <summary>
    /// Live Run
    /// </summary>
    public class LiveRunGST : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82488;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Allow Accountant Login
    /// </summary>
    public class AllowAccountantLogin : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82489;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Must Process AR Bad Debt Relief After Six Month
    /// </summary>
    public class MustProcessARBadDebtReliefAfterSixMonth : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82490;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Must Process Outstanding Delivery Order Over 21 Days
    /// </summary>
    public class MustProcessOutstandingDOOver21Days : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82491;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Must Allocate Unused Advanced Payment After 30 Days
    /// </summary>
    public class MustProcessAdvancedPayment : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82492;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// The obsolete attribute only gives a compile-time warning, and this class still supplies key
    /// 82493. The suggested replacement uses key 82513 and defaults to false, while this one
    /// defaults to true, so a value stored here is not read through the replacement.
    /// </summary>
    [System.Obsolete("Use AllowChangeDocumentRoundingMethod.")]
    public class AllowSwichRoundingMethodInARAP : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82493;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// GST Payable Description
    /// </summary>
    public class GSTPayableDescription : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82494;
            // This is composite format text with two placeholders. Formatted with 6 and "X", it
            // gives "GST payable @ 6% on X". A literal brace added to this text must be doubled,
            // or String.Format throws FormatException.
            this.myDefaultValue = "GST payable @ {0}% on {1}";
        }
    }
    /// <summary>
    /// Apply Malaysia GST Logic Option
    /// </summary>
    public class ApplyMalaysiaGSTLogicOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82495;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Enforce Returned Item Sales Location Match In Serial Number
    /// </summary>
    public class EnforceReturnedItemSalesLocationMatchInSerialNumber : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82496;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Quotation 5 Cents Rounding Option
    /// </summary>
    public class Quotation5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82497;
            // Each document type has its own rounding option key, from 82497 to 82509, all
            // defaulting to 0. Changing one type's option leaves the others at their own values.
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Sales Order 5 Cents Rounding Option
    /// </summary>
    public class SalesOrder5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82498;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Delivery Order 5 Cents Rounding Option
    /// </summary>
    public class DeliveryOrder5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82499;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Invoice 5 Cents Rounding Option
    /// </summary>
    public class Invoice5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82500;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Cash Sale 5 Cents Rounding Option
    /// </summary>
    public class CashSale5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82501;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Credit Note 5 Cents Rounding Option
    /// </summary>
    public class CreditNote5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82502;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Debit Note 5 Cents Rounding Option
    /// </summary>
    public class DebitNote5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82503;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Request Quotation 5 Cents Rounding Option
    /// </summary>
    public class RequestQuotation5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82504;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Purchase Order 5 Cents Rounding Option
    /// </summary>
    public class PurchaseOrder5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82505;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Goods Receive Note 5 Cents Rounding Option
    /// </summary>
    public class GoodsReceiveNote5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82506;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Purchase Invoice 5 Cents Rounding Option
    /// </summary>
    public class PurchaseInvoice5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82507;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Cash Purchase 5 Cents Rounding Option
    /// </summary>
    public class CashPurchase5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82508;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Purchase Return 5 Cents Rounding Option
    /// </summary>
    public class PurchaseReturn5CentsRoundingOption : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82509;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// Use Default Tax Code in ARAP
    /// </summary>
    public class UseDefaultTaxCodeInARAP : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82510;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Calculate Unit Price From Sub-Total
    /// </summary>
    public class CalculateUnitPriceFromSubTotal : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82511;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Default Rounding Method
    /// </summary>
    public class DefaultDocumentRoundingMethod : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82512;
            this.myDefaultValue = (int) (2);
        }
    }
    /// <summary>
    /// Allow Change Document Rounding Method
    /// </summary>
    public class AllowChangeDocumentRoundingMethod : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82513;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Enable 30 Days Advanced Payment Warning
    /// </summary>
    public class Enable30DaysAdvancedPaymentWarning : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82514;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Must Process AP Bad Debt Relief After Six Month
    /// </summary>
    public class MustProcessAPBadDebtReliefAfterSixMonth : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82515;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Check Debtor Tax Register Setting On Startup
    /// </summary>
    public class CheckDebtorTaxRegisterAtStartup : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82516;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Check Selling Price Based On Inclusive Unit Price
    /// </summary>
    public class CheckMinimumSalePriceBasedOnInclusivePrice : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82517;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Check Purchase Price Based On Inclusive Unit Price
    /// </summary>
    public class CheckMinimumPurchasePriceBasedOnInclusivePrice : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82518;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// GST Registration Date
    /// </summary>
    public class GSTRegistrationDate : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82519;
            // Like GSTStartDate, this date default is a string, not a DateTime.
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Show as Inventory System
    /// </summary>
    public class ShowAsInventorySystem : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82520;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Check Back Order Using Quantity As At Document Date
    /// </summary>
    public class CheckBackOrderUsingQuantityAsAtDocumentDate : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82521;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Check Back Order Quantity In Item Package
    /// </summary>
    public class CheckBackOrderInItemPackage : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82522;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Always Ask for project/Dept when knock off
    /// </summary>
    public class AlwaysAskForProjectDeptWhenKnockOff : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82523;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Default SR-0 Tax Code
    /// </summary>
    public class DefaultSR0TaxCode : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82524;
            this.myDefaultValue = "SR-0";
        }
    }
    /// <summary>
    /// Default TX-0 Tax Code
    /// </summary>
    public class DefaultTX0TaxCode : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82525;
            this.myDefaultValue = "ZP";
        }
    }
    /// <summary>
    /// Automatic Convert ZRL to SR-0
    /// </summary>
    public class AutomaticConvertZRLtoSR0 : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82526;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// June1 Update HasPaid
    /// </summary>
    public class June1UpdateHasPaid : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82527;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// Has Updated SR0
    /// </summary>
    public class HasUpdatedSR0 : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82528;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// June1 Update License key
    /// </summary>
    public class June1UpdateLicenseKey : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82529;
            this.myDefaultValue = "";
        }
    }

    /// <summary>
    /// Automatic Refresh the Knock Off List
    /// </summary>
    public class AutomaticRefreshKnockOffList : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82530;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// GST Payable Description For Zero Percentage Only
    /// </summary>
    public class GSTPayableDescriptionForZeroPercentageOnly : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82531;
            // The default text is the same as GSTPayableDescription, but it sits under its own key
            // 82531, so the two can be set independently.
            this.myDefaultValue = "GST payable @ {0}% on {1}";
        }
    }

    /// <summary>
    /// This setting is keyed 82532, and its default text has no placeholders. If passed to
    /// String.Format, any arguments are ignored and "Sales &amp; Services Tax" comes out unchanged.
    /// </summary>
    public class GSTPayableDescriptionForNonGST : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82532;
            this.myDefaultValue = "Sales & Services Tax";
        }
    }

    /// <summary>
    /// Copy Account from Delivery Order When Transfer to Cash Sale
    /// </summary>
    public class CopyAccountFromDeliveryOrderWhenTransferToCashSale : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82533;
            this.myDefaultValue = (bool) (false);
        }
    }

    /// <summary>
    /// Perform UOM Conversion logic at Sales Order.
    /// </summary>
	public class PerformUOMConversionAtSalesOrder : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82534;
            this.myDefaultValue = (bool) (true);
        }
    }

    /// <summary>
    /// Smart use minimum price by unit price on minimum price comparison logic.
    /// </summary>
    public class SmartUseUnitPriceForMinimumPriceComparison : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82535;
            this.myDefaultValue = (bool) (false);
        }
    }

    /// <summary>
    /// Like GSTPayableDescriptionForNonGST, this default has no placeholders, so formatting leaves
    /// it as "Sales Tax" whatever arguments are supplied.
    /// </summary>
    public class GSTPayableDescriptionForSalesTax : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82536;
            this.myDefaultValue = "Sales Tax";
        }
    }

    /// <summary>
    /// This default has no placeholders either, so formatting leaves "Services Tax" as it is.
    /// </summary>
    public class GSTPayableDescriptionForServiceTax : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82537;
            this.myDefaultValue = "Services Tax";
        }
    }

    /// <summary>
    /// Use first detail's tariff code for footer posting
    /// </summary>
    public class UseFirstDetailTariffCodeForFooterPosting : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 82538;
            this.myDefaultValue = (bool) (false);
        }
    }
}
namespace CYDETOR.TelroNex.RegistryID.DefaultJournalType {
    /// <summary>
    /// Invoice Journal Type ID
    /// </summary>
    public class InvoiceJournalTypeID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            // Journal type keys in this namespace are 400, 402–405 and 408–410. Each comes from
            // its own literal, and the numbers between them are not used here.
            this.myID = 400;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Cash Sale Journal Type ID
    /// </summary>
    public class CashSaleJournalTypeID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 402;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// CN Journal Type ID
    /// </summary>
    public class CNJournalTypeID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 403;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// DN Journal Type ID
    /// </summary>
    public class DNJournalTypeID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 404;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// AP Invoice TypeID
    /// </summary>
    public class APInvoiceJournalTypeID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 405;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// AP CN Journal Type ID
    /// </summary>
    public class APCNJournalTypeID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 408;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// AP DN Journal Type ID
    /// </summary>
    public class APDNJournalTypeID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 409;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Journal Entry Journal Type ID
    /// </summary>
    public class JournalEntryJournalTypeID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 410;
            this.myDefaultValue = "";
        }
    }
}
namespace CYDETOR.TelroNex.RegistryID.DefaultAccount {
    /// <summary>
    /// Sale Account No
    /// </summary>
    public class SaleAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            // Account keys here are not in class order (264, 265, 304, 296, ...). Each literal
            // stands alone, so reordering or adding classes changes no key.
            this.myID = 264;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Cash Sale Account No
    /// </summary>
    public class CashSaleAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 265;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Sales Return Account No
    /// </summary>
    public class SalesReturnAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 304;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Discount Account ID
    /// </summary>
    public class DiscountAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 296;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Purchase Account ID
    /// </summary>
    public class PurchaseAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 268;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Purchase Return Account ID
    /// </summary>
    public class PurchaseReturnAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 305;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Purchase Discount Account ID
    /// </summary>
    public class PurchaseDiscountAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 301;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// A/R Forfeited Account ID
    /// </summary>
    public class ARForfeitedAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 369;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Contra Temp-Account
    /// </summary>
    public class ContraTempAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 370;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// A/P Forfeited Account ID
    /// </summary>
    public class APForfeitedAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 371;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Debtor Control Account ID
    /// </summary>
    public class DebtorControlAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 372;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Creditor Control Account ID
    /// </summary>
    public class CreditorControlAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 373;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Balance Stock Account ID
    /// </summary>
    public class BalanceStockAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 266;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// Rounding Adjustment Account ID
    /// </summary>
    public class RoundingAdjustmentAccountID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 267;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// AR Bad Debt Account No
    /// </summary>
    public class ARBadDebtAccNo : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 272;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// AR Bad Debt Relief Account No
    /// </summary>
    public class ARBadDebtReliefAccNo : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 273;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// AR Bad Debt Recovery Account No
    /// </summary>
    public class ARBadDebtRecoveryAccNo : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 274;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// AP Bad Debt Account No
    /// </summary>
    public class APBadDebtAccNo : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 275;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// AP Bad Debt Relief Account No
    /// </summary>
    public class APBadDebtReliefAccNo : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 276;
            this.myDefaultValue = "";
        }
    }
    /// <summary>
    /// AP Bad Debt Recovery Account No
    /// </summary>
    public class APBadDebtRecoveryAccNo : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 277;
            this.myDefaultValue = "";
        }
    }
}
namespace CYDETOR.TelroNex.RegistryID.BonusPoint {
    /// <summary>
    /// IsBonusPointCalculatedByValue
    /// </summary>
    [System.Obsolete("Use BonusPointMethod.")]
    public class IsBonusPointCalculatedByValueID : CYDETOR.Data.BaseRegistryID {
        /// <summary>
        /// The obsolete attribute warns callers at compile time, but this class still supplies key
        /// 78080 and its bool default of true.
        /// </summary>
        protected override void Init() {
            this.myID = 78080;
            this.myDefaultValue = (bool) (true);
        }
    }
    /// <summary>
    /// Bonus Point Entitled Value
    /// </summary>
    public class BonusPointEntitledValueID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 78081;
            this.myDefaultValue = (int) (1);
        }
    }
    /// <summary>
    /// Bonus Point
    /// </summary>
    public class BonusPointID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 78082;
            this.myDefaultValue = (int) (1);
        }
    }
    /// <summary>
    /// IsBonusPointValueRoundUp
    /// </summary>
    [System.Obsolete("Use BonusPointRoundingMethod.")]
    public class IsBonusPointValueRoundUpID : CYDETOR.Data.BaseRegistryID {
        /// <summary>
        /// BonusPointRoundingMethod, named in the attribute, uses key 78085 with an int default of
        /// 0 instead of this bool. Neither class converts a bool stored under 78083.
        /// </summary>
        protected override void Init() {
            this.myID = 78083;
            this.myDefaultValue = (bool) (false);
        }
    }
    /// <summary>
    /// BonusPointCalculationMethod
    /// </summary>
    public class BonusPointCalculationMethod : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 78084;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// BonusPointRoundingMethod
    /// </summary>
    public class BonusPointRoundingMethod : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 78085;
            this.myDefaultValue = (int) (0);
        }
    }
    /// <summary>
    /// NextMemberNo
    /// </summary>
    public class NextMemberNo : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 78086;
            // This counter defaults to 1. As an int, it cannot go past 2,147,483,647.
            this.myDefaultValue = (int) (1);
        }
    }
    /// <summary>
    /// MemberNoFormat
    /// </summary>
    public class MemberNoFormat : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 78087;
            this.myDefaultValue = "M-<0000>";
        }
    }
}
namespace CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID {
    /// <summary>
    /// Quotation
    /// </summary>
    public class QuotationDescriptionID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 77904;
            // The default is built each time Init runs, from the localized text upper-cased with
            // String.ToUpper(). That call follows the current culture, so under another UI
            // language or culture the same key can get a different default.
            this.myDefaultValue = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_Quotation).ToUpper();
        }
    }
    /// <summary>
    /// Sales Order
    /// </summary>
    public class SalesOrderDescriptionID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 77905;
            this.myDefaultValue = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_SalesOrder).ToUpper();
        }
    }
    /// <summary>
    /// Delivery Order
    /// </summary>
    public class DeliveryOrderDescriptionID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 77906;
            this.myDefaultValue = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_DeliveryOrder).ToUpper();
        }
    }
    /// <summary>
    /// Invoice
    /// </summary>
    public class InvoiceDescriptionID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 77907;
            this.myDefaultValue = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_Invoice).ToUpper();
        }
    }
    /// <summary>
    /// CashSale
    /// </summary>
    public class CashSaleDescriptionID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 77908;
            this.myDefaultValue = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_CashSale).ToUpper();
        }
    }
    /// <summary>
    /// Credit Note
    /// </summary>
    public class CreditNoteDescriptionID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 77909;
            this.myDefaultValue = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_CreditNote).ToUpper();
        }
    }
    /// <summary>
    /// Debit Note
    /// </summary>
    public class DebitNoteDescriptionID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 77910;
            this.myDefaultValue = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_DebitNote).ToUpper();
        }
    }
    /// <summary>
    /// Cancel SO
    /// </summary>
    public class CancelSODescriptionID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 77911;
            this.myDefaultValue = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_CancelSO).ToUpper();
        }
    }
    /// <summary>
    /// Delivery Return
    /// </summary>
    public class DeliveryReturnDescriptionID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 77912;
            this.myDefaultValue = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_DeliveryReturn).ToUpper();
        }
    }
    /// <summary>
    /// Blanket Order
    /// </summary>
    public class BlanketOrderDescriptionID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            this.myID = 77913;
            this.myDefaultValue = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_BlanketOrder).ToUpper();
        }
    }
    /// <summary>
    /// Request For Quotation
    /// </summary>
    public class RequestForQuotationDescriptionID : CYDETOR.Data.BaseRegistryID {
        protected override void Init() {
            // This key is 77920, not 77914. Keys in this namespace come from their own literals,
            // not from class order.
            this.myID = 77920;
            this.myDefaultValue = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_RequestQuotation).ToUpper();
        }
    }
}
