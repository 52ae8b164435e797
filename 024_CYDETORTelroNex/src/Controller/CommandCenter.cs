/*
 * Routes user commands to handlers supplied elsewhere by keeping one private static delegate per
 * command and invoking it on request. A host wires each handler in with the matching Register
 * method, which simply stores it; the matching execute method later reads that slot and calls it
 * only when it is not null. Registration must therefore happen before the command is used,
 * otherwise void commands silently do nothing and the New methods return an empty string. All
 * state lives in these static fields, shared by every caller in the application domain, and each
 * Register call replaces whatever handler was there before.
 */
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Controller
{
    /// <summary>
    /// Every member is static, so callers reach it through the type name and no instance carries
    /// state; a handler, once registered, stays in its slot until another Register call for the
    /// same command overwrites it.
    /// </summary>
    public class CommandCenter
    {
        /// <summary>
        /// Each slot starts as null, the default for a static reference field, and execute methods
        /// read null as "no handler". This one backs ExitApplication, so until a host registers a
        /// handler, asking this class to exit has no effect at all.
        /// </summary>
        static private ExecuteCommandDelegate myExitApplication;
        /// <summary>
        /// The maintenance slots from here down to myRaceMaintenance all use
        /// ExecuteCommandDelegate, which the execute methods call with no arguments as a plain
        /// statement; any result is not passed on to the caller.
        /// </summary>
        static private ExecuteCommandDelegate myLocationMaintenance;
        static private ExecuteCommandDelegate mySalesAgentMaintenance;
        static private ExecuteCommandDelegate myPurchaseAgentMaintenance;
        static private ExecuteCommandDelegate myAreaMaintenance;
        /// <summary>
        /// Address and currency maintenance each get their own slot; one handler may be registered
        /// into several slots, and the class neither detects nor prevents that.
        /// </summary>
        static private ExecuteCommandDelegate myAddressMaintenance;
        static private ExecuteCommandDelegate myCurrencyMaintenance;
        static private ExecuteCommandDelegate myTermsMaintenance;
        static private ExecuteCommandDelegate myTaxTypeMaintenance;
        static private ExecuteCommandDelegate myWithholdingTaxMaintenance;
        static private ExecuteCommandDelegate myJournalTypeMaintenance;
        static private ExecuteCommandDelegate myProjectMaintenance;
        static private ExecuteCommandDelegate myDepartmentMaintenance;
        /// <summary>
        /// Distinct from myNewItem below: this slot runs a command with no result, while the
        /// add-code slots return a string to the caller.
        /// </summary>
        static private ExecuteCommandDelegate myItemMaintenance;
        static private ExecuteCommandDelegate myItemGroupMaintenance;
        static private ExecuteCommandDelegate myItemTypeMaintenance;
        static private ExecuteCommandDelegate myDebtorMaintenance;
        static private ExecuteCommandDelegate myCreditorMaintenance;
        static private ExecuteCommandDelegate myDebtorTypeMaintenance;
        static private ExecuteCommandDelegate myCreditorTypeMaintenance;
        /// <summary>
        /// Declared among the maintenance slots, while its Register and execute methods sit after
        /// the creditor-type ones; declaration order has no bearing on behavior because each slot
        /// is touched only by its own pair of methods.
        /// </summary>
        static private ExecuteCommandDelegate myCNTypeMaintenance;
        static private ExecuteCommandDelegate myDNTypeMaintenance;
        static private ExecuteCommandDelegate myPaymentMethodMaintenance;
        static private ExecuteCommandDelegate myUsersMaintenance;
        static private ExecuteCommandDelegate myMemberTypeMaintenance;
        static private ExecuteCommandDelegate myMemberMaintenance;
        static private ExecuteCommandDelegate myRaceMaintenance;
        /// <summary>
        /// Backs Options(), which runs with no starting position; it is independent of
        /// myInitializeOptions, so registering one leaves the other null.
        /// </summary>
        static private ExecuteCommandDelegate myOptions;
        /// <summary>
        /// Uses a delegate type taking a ParentNodesId and a ChildNodesId, letting
        /// InitializeOptions hand a starting node pair to the handler.
        /// </summary>
        static private ExecuteOptionsNodeCommandDelegate myInitializeOptions;
        /// <summary>
        /// Backs the no-argument NewItem overload, whose string result is returned to the caller as
        /// is.
        /// </summary>
        static private ExecuteAddCodeDelegate myNewItem;
        /// <summary>
        /// Backs NewItem(string); its delegate type takes the caller's item code, so the handler
        /// receives a starting value rather than a blank request.
        /// </summary>
        static private ExecuteAddCodeWithInitialValueDelegate myNewItemWithInitialValue;
        /// <summary>
        /// myNewDebtor and myNewCreditor share ExecuteAddCodeDelegate with myNewItem, so the
        /// compiler accepts the same handler in any of the three; only the Register method called
        /// decides which command it answers.
        /// </summary>
        static private ExecuteAddCodeDelegate myNewDebtor;
        static private ExecuteAddCodeDelegate myNewCreditor;
        /// <summary>
        /// Print slots from here on are all ExecuteCommandDelegate with no parameters, so whatever
        /// a report needs beyond being started has to come from the handler itself; the execute
        /// methods pass nothing along.
        /// </summary>
        static private ExecuteCommandDelegate myPrintItem;
        static private ExecuteCommandDelegate myPrintItemGroup;
        static private ExecuteCommandDelegate myPrintItemType;
        static private ExecuteCommandDelegate myPrintLocation;
        static private ExecuteCommandDelegate myPrintSalesAgent;
        static private ExecuteCommandDelegate myPrintPurchaseAgent;
        static private ExecuteCommandDelegate myPrintArea;
        static private ExecuteCommandDelegate myPrintDebtorType;
        static private ExecuteCommandDelegate myPrintCreditorType;
        static private ExecuteCommandDelegate myPrintMember;
        /// <summary>
        /// Cash transaction and journal voucher listings each have a single slot, with no detail
        /// variant.
        /// </summary>
        static private ExecuteCommandDelegate myPrintCashTransactionListing;
        static private ExecuteCommandDelegate myPrintJournalVoucherListing;
        /// <summary>
        /// Debtor-side listing slots (debtor, then the AR documents) are independent fields; a host
        /// that registers only some of them leaves the rest inert without any error.
        /// </summary>
        static private ExecuteCommandDelegate myPrintDebtorListing;
        static private ExecuteCommandDelegate myPrintARInvoiceListing;
        static private ExecuteCommandDelegate myPrintARCNListing;
        static private ExecuteCommandDelegate myPrintARDNListing;
        static private ExecuteCommandDelegate myPrintARPaymentListing;
        static private ExecuteCommandDelegate myPrintARRefundListing;
        static private ExecuteCommandDelegate myPrintARAPContraListing;
        static private ExecuteCommandDelegate myPrintARDepositListing;
        /// <summary>
        /// Creditor-side slots mirror the debtor-side set except that there is no counterpart to
        /// myPrintARAPContraListing here; that contra listing has a single slot of its own above.
        /// </summary>
        static private ExecuteCommandDelegate myPrintCreditorListing;
        static private ExecuteCommandDelegate myPrintAPInvoiceListing;
        static private ExecuteCommandDelegate myPrintAPCNListing;
        static private ExecuteCommandDelegate myPrintAPDNListing;
        static private ExecuteCommandDelegate myPrintAPPaymentListing;
        static private ExecuteCommandDelegate myPrintAPRefundListing;
        static private ExecuteCommandDelegate myPrintAPDepositListing;
        /// <summary>
        /// From QT through DO each document kind has four slots: outstanding, outstanding detail,
        /// listing and detail listing. They are separate fields, so registering the listing of one
        /// kind does not make its detail listing work.
        /// </summary>
        static private ExecuteCommandDelegate myPrintOutstandingQT;
        static private ExecuteCommandDelegate myPrintOutstandingQTDetail;
        static private ExecuteCommandDelegate myPrintQTListing;
        static private ExecuteCommandDelegate myPrintQTDetailListing;
        static private ExecuteCommandDelegate myPrintOutstandingSO;
        static private ExecuteCommandDelegate myPrintOutstandingSODetail;
        static private ExecuteCommandDelegate myPrintSOListing;
        static private ExecuteCommandDelegate myPrintSODetailListing;
        static private ExecuteCommandDelegate myPrintOutstandingDO;
        static private ExecuteCommandDelegate myPrintOutstandingDODetail;
        static private ExecuteCommandDelegate myPrintDOListing;
        static private ExecuteCommandDelegate myPrintDODetailListing;
        /// <summary>
        /// From IV through XS, and for consignment, each kind has only a listing and a
        /// detail-listing slot, with no outstanding variants.
        /// </summary>
        static private ExecuteCommandDelegate myPrintIVListing;
        static private ExecuteCommandDelegate myPrintIVDetailListing;
        static private ExecuteCommandDelegate myPrintCSListing;
        static private ExecuteCommandDelegate myPrintCSDetailListing;
        static private ExecuteCommandDelegate myPrintCNListing;
        static private ExecuteCommandDelegate myPrintCNDetailListing;
        static private ExecuteCommandDelegate myPrintDNListing;
        static private ExecuteCommandDelegate myPrintDNDetailListing;
        static private ExecuteCommandDelegate myPrintDRListing;
        static private ExecuteCommandDelegate myPrintDRDetailListing;
        static private ExecuteCommandDelegate myPrintXSListing;
        static private ExecuteCommandDelegate myPrintXSDetailListing;
        static private ExecuteCommandDelegate myPrintConsignmentListing;
        static private ExecuteCommandDelegate myPrintConsignmentDetailListing;
        /// <summary>
        /// Bonus point redemption and adjustment follow the same listing plus detail-listing
        /// pairing.
        /// </summary>
        static private ExecuteCommandDelegate myPrintBonusPointRedemptionListing;
        static private ExecuteCommandDelegate myPrintBonusPointRedemptionDetailListing;
        static private ExecuteCommandDelegate myPrintBonusPointAdjustmentListing;
        static private ExecuteCommandDelegate myPrintBonusPointAdjustmentDetailListing;
        /// <summary>
        /// Stock document slots come in listing and detail-listing pairs, assembly orders included.
        /// </summary>
        static private ExecuteCommandDelegate myPrintStockAdjustmentListing;
        static private ExecuteCommandDelegate myPrintStockAdjustmentDetailListing;
        static private ExecuteCommandDelegate myPrintStockIssueListing;
        static private ExecuteCommandDelegate myPrintStockIssueDetailListing;
        static private ExecuteCommandDelegate myPrintStockReceiveListing;
        static private ExecuteCommandDelegate myPrintStockReceiveDetailListing;
        static private ExecuteCommandDelegate myPrintStockTransferListing;
        static private ExecuteCommandDelegate myPrintStockTransferDetailListing;
        static private ExecuteCommandDelegate myPrintStockAssemblyOrderListing;
        static private ExecuteCommandDelegate myPrintStockAssemblyOrderDetailListing;
        /// <summary>
        /// Outstanding stock assembly orders have a single slot with no detail counterpart, unlike
        /// the outstanding QT, SO, DO, RQ, PO and GR sets.
        /// </summary>
        static private ExecuteCommandDelegate myPrintOutstandingStockAssemblyOrderListing;
        static private ExecuteCommandDelegate myPrintStockAssemblyListing;
        static private ExecuteCommandDelegate myPrintStockAssemblyDetailListing;
        static private ExecuteCommandDelegate myPrintStockWriteOffListing;
        static private ExecuteCommandDelegate myPrintStockWriteOffDetailListing;
        static private ExecuteCommandDelegate myPrintStockUOMConversionListing;
        static private ExecuteCommandDelegate myPrintStockUOMConversionDetailListing;
        static private ExecuteCommandDelegate myPrintStockUpdateCostListing;
        static private ExecuteCommandDelegate myPrintStockUpdateCostDetailListing;
        /// <summary>
        /// RQ, PO and GR repeat the four-slot outstanding and listing pattern used on the sales
        /// side.
        /// </summary>
        static private ExecuteCommandDelegate myPrintOutstandingRQ;
        static private ExecuteCommandDelegate myPrintOutstandingRQDetail;
        static private ExecuteCommandDelegate myPrintRQListing;
        static private ExecuteCommandDelegate myPrintRQDetailListing;
        static private ExecuteCommandDelegate myPrintOutstandingPO;
        static private ExecuteCommandDelegate myPrintOutstandingPODetail;
        static private ExecuteCommandDelegate myPrintPOListing;
        static private ExecuteCommandDelegate myPrintPODetailListing;
        static private ExecuteCommandDelegate myPrintOutstandingGR;
        static private ExecuteCommandDelegate myPrintOutstandingGRDetail;
        static private ExecuteCommandDelegate myPrintGRListing;
        static private ExecuteCommandDelegate myPrintGRDetailListing;
        /// <summary>
        /// PI through XP, and supplier consignment, have listing and detail-listing slots only.
        /// </summary>
        static private ExecuteCommandDelegate myPrintPIListing;
        static private ExecuteCommandDelegate myPrintPIDetailListing;
        static private ExecuteCommandDelegate myPrintCPListing;
        static private ExecuteCommandDelegate myPrintCPDetailListing;
        static private ExecuteCommandDelegate myPrintPRListing;
        static private ExecuteCommandDelegate myPrintPRDetailListing;
        static private ExecuteCommandDelegate myPrintGTListing;
        static private ExecuteCommandDelegate myPrintGTDetailListing;
        static private ExecuteCommandDelegate myPrintXPListing;
        static private ExecuteCommandDelegate myPrintXPDetailListing;
        static private ExecuteCommandDelegate myPrintSupplierConsignmentListing;
        static private ExecuteCommandDelegate myPrintSupplierConsignmentDetailListing;
        /// <summary>
        /// Inquiry slots take one string, which InquireStockItem and InquireAccount pass straight
        /// through; an empty or null code reaches the handler unchanged.
        /// </summary>
        static private ExecuteInquiryDelegate myInquireStockItem;
        static private ExecuteInquiryDelegate myInquireAccount;
        /// <summary>
        /// Item package and GST capital goods listings are single parameterless slots, declared
        /// after the inquiry slots but invoked the same way as the other print commands.
        /// </summary>
        static private ExecuteCommandDelegate myPrintItemPackageListing;
        static private ExecuteCommandDelegate myPrintGSTCapitalGoodsListing;
        /// <summary>
        /// Backs LaunchAppForm; its delegate receives a class name string, so any lookup from that
        /// name is carried out by the handler.
        /// </summary>
        static private LaunchAppFormDelegate myLaunchAppForm;
        
        #region Register Command Center delegates
        /// <summary>
        /// Register methods overwrite their slot by plain assignment: the latest call wins and the
        /// earlier handler is dropped. Passing null clears the slot and turns the matching execute
        /// method back into a no-op. A combined multicast delegate may be passed, and then every
        /// target in its invocation list runs each time the command is executed.
        /// </summary>
        static public void RegisterExitApplicationDelegate(ExecuteCommandDelegate aDelegate)
        {
            // Because the field is static, this write is seen by every later caller in the
            // application domain, not only by the code that registered it.
            myExitApplication = aDelegate;
        }

        /// <summary>
        /// Location, sales agent, purchase agent and area registrations each fill only their own
        /// slot; calling them in a different order changes nothing.
        /// </summary>
        static public void RegisterLocationMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myLocationMaintenance = aDelegate;
        }

        static public void RegisterSalesAgentMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            mySalesAgentMaintenance = aDelegate;
        }
        static public void RegisterPurchaseAgentMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPurchaseAgentMaintenance = aDelegate;
        }
        static public void RegisterAreaMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myAreaMaintenance = aDelegate;
        }

        /// <summary>
        /// Nothing checks aDelegate here, so a host can register, replace or clear the address
        /// handler at any time, including after the command has already been used.
        /// </summary>
        static public void RegisterAddressMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myAddressMaintenance = aDelegate;
        }

        static public void RegisterCurrencyMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myCurrencyMaintenance = aDelegate;
        }

        static public void RegisterTermsMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myTermsMaintenance = aDelegate;
        }

        /// <summary>
        /// Tax type and withholding tax are separate commands with separate slots; registering one
        /// does not enable the other.
        /// </summary>
        static public void RegisterTaxTypeMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myTaxTypeMaintenance = aDelegate;
        }
        static public void RegisterWithholdingTaxMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myWithholdingTaxMaintenance = aDelegate;
        }

        static public void RegisterJournalTypeMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myJournalTypeMaintenance = aDelegate;
        }

        static public void RegisterProjectMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myProjectMaintenance = aDelegate;
        }

        static public void RegisterDepartmentMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myDepartmentMaintenance = aDelegate;
        }

        /// <summary>
        /// Fills only the maintenance slot; the add-code slot for items is set through
        /// RegisterNewItemDelegate and the initial-value variant through its own method.
        /// </summary>
        static public void RegisterItemMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myItemMaintenance = aDelegate;
        }

        /// <summary>
        /// Fills only the slot behind NewItem(); NewItem(string) keeps returning an empty string
        /// until RegisterNewItemWithInitialValueDelegate is also called.
        /// </summary>
        static public void RegisterNewItemDelegate(ExecuteAddCodeDelegate aDelegate)
        {
            myNewItem = aDelegate;
        }

        /// <summary>
        /// The handler stored here receives the item code given to NewItem(string), and its return
        /// value becomes that method's result.
        /// </summary>
        static public void RegisterNewItemWithInitialValueDelegate(ExecuteAddCodeWithInitialValueDelegate aDelegate)
        {
            myNewItemWithInitialValue = aDelegate;
        }

        /// <summary>
        /// After this runs, NewDebtor() returns the handler's string instead of the empty-string
        /// fallback.
        /// </summary>
        static public void RegisterNewDebtorDelegate(ExecuteAddCodeDelegate aDelegate)
        {
            myNewDebtor = aDelegate;
        }

        /// <summary>
        /// Same for NewCreditor(): once set, its result is the handler's return value; cleared with
        /// null, it falls back to an empty string.
        /// </summary>
        static public void RegisterNewCreditorDelegate(ExecuteAddCodeDelegate aDelegate)
        {
            myNewCreditor = aDelegate;
        }

        static public void RegisterItemGroupMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myItemGroupMaintenance = aDelegate;
        }

        static public void RegisterItemTypeMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myItemTypeMaintenance = aDelegate;
        }

        static public void RegisterDebtorMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myDebtorMaintenance = aDelegate;
        }

        static public void RegisterCreditorMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myCreditorMaintenance = aDelegate;
        }

        static public void RegisterDebtorTypeMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myDebtorTypeMaintenance = aDelegate;
        }

        static public void RegisterCreditorTypeMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myCreditorTypeMaintenance = aDelegate;
        }
        /// <summary>
        /// Payment method and users maintenance slots are filled independently of the debtor and
        /// creditor ones above.
        /// </summary>
        static public void RegisterPaymentMethodMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPaymentMethodMaintenance = aDelegate;
        }
        static public void RegisterUsersMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myUsersMaintenance = aDelegate;
        }
        static public void RegisterMemberTypeMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myMemberTypeMaintenance = aDelegate;
        }
        static public void RegisterMemberMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myMemberMaintenance = aDelegate;
        }
        static public void RegisterRaceMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myRaceMaintenance = aDelegate;
        }
        /// <summary>
        /// Registers the plain options command; InitializeOptions does not fall back to this
        /// handler when its own slot is empty.
        /// </summary>
        static public void RegisterOptionsDelegate(ExecuteCommandDelegate aDelegate)
        {
            myOptions = aDelegate;
        }
        /// <summary>
        /// Registers the options handler that receives a starting node pair; it does not affect
        /// Options().
        /// </summary>
        static public void RegisterInitializeOptionsDelegate(ExecuteOptionsNodeCommandDelegate aDelegate)
        {
            myInitializeOptions = aDelegate;
        }
        /// <summary>
        /// Declared after the options methods, though the order in which different commands are
        /// registered never matters since each method writes one field.
        /// </summary>
        static public void RegisterCNTypeMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myCNTypeMaintenance = aDelegate;
        }
        static public void RegisterDNTypeMaintenanceDelegate(ExecuteCommandDelegate aDelegate)
        {
            myDNTypeMaintenance = aDelegate;
        }

        /// <summary>
        /// Print registrations follow the same replace-on-assign rule as the maintenance ones; each
        /// report slot is set or cleared on its own.
        /// </summary>
        static public void RegisterPrintItemDelegate (ExecuteCommandDelegate aDelegate)
        {
            myPrintItem = aDelegate;
        }
        static public void RegisterPrintItemGroupDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintItemGroup = aDelegate;
        }
        static public void RegisterPrintItemTypeDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintItemType = aDelegate;
        }
        static public void RegisterPrintLocationDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintLocation = aDelegate;
        }
        static public void RegisterPrintSalesAgentDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintSalesAgent = aDelegate;
        }
        static public void RegisterPrintPurchaseAgentDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintPurchaseAgent = aDelegate;
        }
        static public void RegisterPrintAreaDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintArea = aDelegate;
        }
        static public void RegisterPrintDebtorTypeDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintDebtorType = aDelegate;
        }
        static public void RegisterPrintCreditorTypeDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintCreditorType = aDelegate;
        }
        static public void RegisterPrintMemberDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintMember = aDelegate;
        }
        /// <summary>
        /// Cash transaction and journal voucher listings have single registrations with no detail
        /// variant.
        /// </summary>
        static public void RegisterPrintCashTransactionListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintCashTransactionListing = aDelegate;
        }
        static public void RegisterPrintJournalVoucherListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintJournalVoucherListing = aDelegate;
        }
        static public void RegisterPrintDebtorListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintDebtorListing = aDelegate;
        }
        /// <summary>
        /// AR document listings are wired one per method; a partial set is allowed, and any missing
        /// one simply does nothing when invoked.
        /// </summary>
        static public void RegisterPrintARInvoiceListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintARInvoiceListing = aDelegate;
        }
        static public void RegisterPrintARCNListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintARCNListing = aDelegate;
        }
        static public void RegisterPrintARDNListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintARDNListing = aDelegate;
        }
        static public void RegisterPrintARPaymentListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintARPaymentListing = aDelegate;
        }
        static public void RegisterPrintARRefundListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintARRefundListing = aDelegate;
        }
        static public void RegisterPrintARAPContraListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintARAPContraListing = aDelegate;
        }
        static public void RegisterPrintARDepositListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintARDepositListing = aDelegate;
        }
        static public void RegisterPrintCreditorListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintCreditorListing = aDelegate;
        }
        /// <summary>
        /// AP document listings mirror the AR set, each with its own registration.
        /// </summary>
        static public void RegisterPrintAPInvoiceListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintAPInvoiceListing = aDelegate;
        }
        static public void RegisterPrintAPCNListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintAPCNListing = aDelegate;
        }
        static public void RegisterPrintAPDNListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintAPDNListing = aDelegate;
        }
        static public void RegisterPrintAPPaymentListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintAPPaymentListing = aDelegate;
        }
        static public void RegisterPrintAPRefundListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintAPRefundListing = aDelegate;
        }
        static public void RegisterPrintAPDepositListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintAPDepositListing = aDelegate;
        }
        /// <summary>
        /// For each of QT, SO and DO the host registers up to four handlers (outstanding,
        /// outstanding detail, listing, detail listing); any of them may be left unregistered.
        /// </summary>
        static public void RegisterPrintOutstandingQTDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingQT = aDelegate;
        }
        static public void RegisterPrintOutstandingQTDetailDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingQTDetail = aDelegate;
        }
        static public void RegisterPrintQTListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintQTListing = aDelegate;
        }
        static public void RegisterPrintQTDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintQTDetailListing = aDelegate;
        }
        static public void RegisterPrintOutstandingSODelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingSO = aDelegate;
        }
        static public void RegisterPrintOutstandingSODetailDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingSODetail = aDelegate;
        }
        static public void RegisterPrintSOListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintSOListing = aDelegate;
        }
        static public void RegisterPrintSODetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintSODetailListing = aDelegate;
        }
        static public void RegisterPrintOutstandingDODelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingDO = aDelegate;
        }
        static public void RegisterPrintOutstandingDODetailDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingDODetail = aDelegate;
        }
        static public void RegisterPrintDOListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintDOListing = aDelegate;
        }
        static public void RegisterPrintDODetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintDODetailListing = aDelegate;
        }
        /// <summary>
        /// IV, CS, CN, DN, DR, XS and consignment listings are registered in listing and
        /// detail-listing pairs, but each half stands alone.
        /// </summary>
        static public void RegisterPrintIVListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintIVListing = aDelegate;
        }
        static public void RegisterPrintIVDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintIVDetailListing = aDelegate;
        }
        static public void RegisterPrintCSListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintCSListing = aDelegate;
        }
        static public void RegisterPrintCSDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintCSDetailListing = aDelegate;
        }
        static public void RegisterPrintCNListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintCNListing = aDelegate;
        }
        static public void RegisterPrintCNDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintCNDetailListing = aDelegate;
        }
        static public void RegisterPrintDNListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintDNListing = aDelegate;
        }
        static public void RegisterPrintDNDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintDNDetailListing = aDelegate;
        }
        static public void RegisterPrintDRListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintDRListing = aDelegate;
        }
        static public void RegisterPrintDRDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintDRDetailListing = aDelegate;
        }
        static public void RegisterPrintXSListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintXSListing = aDelegate;
        }
        static public void RegisterPrintXSDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintXSDetailListing = aDelegate;
        }
        static public void RegisterPrintConsignmentListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintConsignmentListing = aDelegate;
        }
        static public void RegisterPrintConsignmentDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintConsignmentDetailListing = aDelegate;
        }
        /// <summary>
        /// Bonus point redemption and adjustment registrations, also in listing and detail-listing
        /// pairs.
        /// </summary>
        static public void RegisterPrintBonusPointRedemptionListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintBonusPointRedemptionListing = aDelegate;
        }
        static public void RegisterPrintBonusPointRedemptionDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintBonusPointRedemptionDetailListing = aDelegate;
        }
        static public void RegisterPrintBonusPointAdjustmentListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintBonusPointAdjustmentListing = aDelegate;
        }
        static public void RegisterPrintBonusPointAdjustmentDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintBonusPointAdjustmentDetailListing = aDelegate;
        }
        /// <summary>
        /// Stock listing registrations; the order used here does not have to match the order of the
        /// execute methods or fields.
        /// </summary>
        static public void RegisterPrintStockAdjustmentListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockAdjustmentListing = aDelegate;
        }
        static public void RegisterPrintStockAdjustmentDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockAdjustmentDetailListing = aDelegate;
        }
        static public void RegisterPrintStockIssueListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockIssueListing = aDelegate;
        }
        static public void RegisterPrintStockIssueDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockIssueDetailListing = aDelegate;
        }
        static public void RegisterPrintStockReceiveListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockReceiveListing = aDelegate;
        }
        static public void RegisterPrintStockReceiveDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockReceiveDetailListing = aDelegate;
        }
        static public void RegisterPrintStockTransferListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockTransferListing = aDelegate;
        }
        static public void RegisterPrintStockTransferDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockTransferDetailListing = aDelegate;
        }
        static public void RegisterPrintStockAssemblyOrderListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockAssemblyOrderListing = aDelegate;
        }
        static public void RegisterPrintStockAssemblyOrderDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockAssemblyOrderDetailListing = aDelegate;
        }
        /// <summary>
        /// The only outstanding stock assembly order registration; there is no detail counterpart
        /// to register.
        /// </summary>
        static public void RegisterPrintOutstandingStockAssemblyOrderListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingStockAssemblyOrderListing = aDelegate;
        }
        static public void RegisterPrintStockAssemblyListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockAssemblyListing = aDelegate;
        }
        static public void RegisterPrintStockAssemblyDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockAssemblyDetailListing = aDelegate;
        }
        static public void RegisterPrintStockWriteOffListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockWriteOffListing = aDelegate;
        }
        static public void RegisterPrintStockWriteOffDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockWriteOffDetailListing = aDelegate;
        }
        static public void RegisterPrintStockUOMConversionListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockUOMConversionListing = aDelegate;
        }
        static public void RegisterPrintStockUOMConversionDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockUOMConversionDetailListing = aDelegate;
        }
        static public void RegisterPrintStockUpdateCostListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockUpdateCostListing = aDelegate;
        }
        static public void RegisterPrintStockUpdateCostDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintStockUpdateCostDetailListing = aDelegate;
        }
        /// <summary>
        /// Purchase-side registrations start here, repeating the four-handler pattern for RQ, PO
        /// and GR.
        /// </summary>
        static public void RegisterPrintOutstandingRQDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingRQ = aDelegate;
        }
        static public void RegisterPrintOutstandingRQDetailDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingRQDetail = aDelegate;
        }
        static public void RegisterPrintRQListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintRQListing = aDelegate;
        }
        static public void RegisterPrintRQDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintRQDetailListing = aDelegate;
        }
        static public void RegisterPrintOutstandingPODelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingPO = aDelegate;
        }
        static public void RegisterPrintOutstandingPODetailDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingPODetail = aDelegate;
        }
        static public void RegisterPrintPOListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintPOListing = aDelegate;
        }
        static public void RegisterPrintPODetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintPODetailListing = aDelegate;
        }
        static public void RegisterPrintOutstandingGRDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingGR = aDelegate;
        }
        static public void RegisterPrintOutstandingGRDetailDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintOutstandingGRDetail = aDelegate;
        }
        static public void RegisterPrintGRListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintGRListing = aDelegate;
        }
        static public void RegisterPrintGRDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintGRDetailListing = aDelegate;
        }
        /// <summary>
        /// PI, CP, PR, GT, XP and supplier consignment have listing and detail-listing
        /// registrations only.
        /// </summary>
        static public void RegisterPrintPIListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintPIListing = aDelegate;
        }
        static public void RegisterPrintPIDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintPIDetailListing = aDelegate;
        }
        static public void RegisterPrintCPListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintCPListing = aDelegate;
        }
        static public void RegisterPrintCPDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintCPDetailListing = aDelegate;
        }
        static public void RegisterPrintPRListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintPRListing = aDelegate;
        }
        static public void RegisterPrintPRDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintPRDetailListing = aDelegate;
        }
        static public void RegisterPrintGTListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintGTListing = aDelegate;
        }
        static public void RegisterPrintGTDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintGTDetailListing = aDelegate;
        }
        static public void RegisterPrintXPListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintXPListing = aDelegate;
        }
        static public void RegisterPrintXPDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintXPDetailListing = aDelegate;
        }
        static public void RegisterPrintSupplierConsignmentListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintSupplierConsignmentListing = aDelegate;
        }
        static public void RegisterPrintSupplierConsignmentDetailListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintSupplierConsignmentDetailListing = aDelegate;
        }
        /// <summary>
        /// Stores the handler that receives a stock item code from InquireStockItem.
        /// </summary>
        static public void RegisterInquireStockItemDelegate(ExecuteInquiryDelegate aDelegate)
        {
            myInquireStockItem = aDelegate;
        }

        /// <summary>
        /// Stores the handler that receives an account number from InquireAccount; it is unrelated
        /// to the stock inquiry slot despite sharing the same delegate type.
        /// </summary>
        static public void RegisterInquireAccountDelegate(ExecuteInquiryDelegate aDelegate)
        {
            myInquireAccount = aDelegate;
        }

        /// <summary>
        /// Item package listing registration, placed after the inquiry methods; it fills a
        /// parameterless print slot like the others.
        /// </summary>
        static public void RegisterPrintItemPackageListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintItemPackageListing = aDelegate;
        }

        static public void RegisterPrintGSTCapitalGoodsListingDelegate(ExecuteCommandDelegate aDelegate)
        {
            myPrintGSTCapitalGoodsListing = aDelegate;
        }

        /// <summary>
        /// Stores the handler used by LaunchAppForm, the only command whose execute method sits
        /// outside the execute region.
        /// </summary>
        static public void RegisterLaunchAppFormDelegate(LaunchAppFormDelegate aDelegate)
        {
            myLaunchAppForm = aDelegate;
        }

        #endregion

        #region Execute Command Delagetes

        /// <summary>
        /// Calls the exit handler if one is registered. With none, it returns normally and the
        /// caller carries on, so code after a call to ExitApplication can still run. An exception
        /// thrown by the handler propagates to the caller, since no method in this class catches.
        /// </summary>
        static public void ExitApplication()
        {
            // The same null test guards every execute method: an empty slot is skipped without any
            // message or exception.
            if (myExitApplication != null)
            {
                myExitApplication();
            }
        }

        /// <summary>
        /// Maintenance commands share this shape: test the slot, then invoke it with no arguments,
        /// so the handler alone decides what the command does.
        /// </summary>
        static public void LocationMaintenance()
        {
            if (myLocationMaintenance != null)
            {
                myLocationMaintenance();
            }
        }

        /// <summary>
        /// Like every void execute method, this returns nothing that tells the caller whether a
        /// handler ran.
        /// </summary>
        static public void SalesAgentMaintenance()
        {
            if (mySalesAgentMaintenance != null)
            {
                mySalesAgentMaintenance();
            }
        }
        static public void PurchaseAgentMaintenance()
        {
            if (myPurchaseAgentMaintenance != null)
            {
                myPurchaseAgentMaintenance();
            }
        }
        static public void AreaMaintenance()
        {
            if (myAreaMaintenance != null)
            {
                myAreaMaintenance();
            }
        }

        static public void AddressMaintenance()
        {
            if (myAddressMaintenance != null)
            {
                myAddressMaintenance();
            }
        }

        static public void CurrencyMaintenance()
        {
            if (myCurrencyMaintenance != null)
            {
                myCurrencyMaintenance();
            }
        }

        static public void TermsMaintenance()
        {
            if (myTermsMaintenance != null)
            {
                myTermsMaintenance();
            }
        }

        static public void TaxTypeMaintenance()
        {
            if (myTaxTypeMaintenance != null)
            {
                myTaxTypeMaintenance();
            }
        }
        static public void WithholdingTaxMaintenance()
        {
            if (myWithholdingTaxMaintenance != null)
            {
                myWithholdingTaxMaintenance();
            }
        }

        static public void JournalTypeMaintenance()
        {
            if (myJournalTypeMaintenance != null)
            {
                myJournalTypeMaintenance();
            }
        }

        static public void ProjectMaintenance()
        {
            if (myProjectMaintenance != null)
            {
                myProjectMaintenance();
            }
        }

        static public void DepartmentMaintenance()
        {
            if (myDepartmentMaintenance != null)
            {
                myDepartmentMaintenance();
            }
        }

        /// <summary>
        /// Runs the item maintenance handler only; creating an item goes through NewItem instead,
        /// which returns a result.
        /// </summary>
        static public void ItemMaintenance()
        {
            if (myItemMaintenance != null)
            {
                myItemMaintenance();
            }
        }

        /// <summary>
        /// Returns the handler's string, or an empty string when no handler is registered. A caller
        /// cannot tell "not registered" from a handler that itself returned an empty string; both
        /// yield "". If the registered delegate is multicast, all targets run but only the last
        /// one's return value comes back.
        /// </summary>
        static public string NewItem()
        {
            // Braceless if/else: the else binds to this if, so the empty-string return happens
            // only when the slot is null.
            if (myNewItem != null)
                return myNewItem();
            else
                return "";
        }

        /// <summary>
        /// Overload that forwards itemCode to the separate initial-value slot. Example: with only
        /// RegisterNewItemDelegate called, NewItem() reaches the handler, but NewItem("A1") returns
        /// "" because myNewItemWithInitialValue is still null.
        /// </summary>
        static public string NewItem(string itemCode)
        {
            // itemCode is passed through as given, null or empty included; no check is made here.
            if (myNewItemWithInitialValue != null)
                return myNewItemWithInitialValue(itemCode);
            else
                return "";
        }

        /// <summary>
        /// Same contract as NewItem(): the handler's string, or "" when the debtor slot is empty.
        /// </summary>
        static public string NewDebtor()
        {
            if (myNewDebtor != null)
                return myNewDebtor();
            else
                return "";
        }

        /// <summary>
        /// Same contract for creditors; the empty-string fallback is the only result a caller gets
        /// before registration.
        /// </summary>
        static public string NewCreditor()
        {
            if (myNewCreditor != null)
                return myNewCreditor();
            else
                return "";
        }


        /// <summary>
        /// Item group and item type maintenance are separate slots from item maintenance, each
        /// invoked on its own.
        /// </summary>
        static public void ItemGroupMaintenance()
        {
            if (myItemGroupMaintenance != null)
            {
                myItemGroupMaintenance();
            }
        }

        static public void ItemTypeMaintenance()
        {
            if (myItemTypeMaintenance != null)
            {
                myItemTypeMaintenance();
            }
        }

        /// <summary>
        /// Debtor and creditor maintenance run their handlers with nothing passed in and nothing
        /// returned, unlike NewDebtor and NewCreditor, which return a string.
        /// </summary>
        static public void DebtorMaintenance()
        {
            if (myDebtorMaintenance != null)
            {
                myDebtorMaintenance();
            }
        }

        static public void CreditorMaintenance()
        {
            if (myCreditorMaintenance != null)
            {
                myCreditorMaintenance();
            }
        }

        static public void DebtorTypeMaintenance()
        {
            if (myDebtorTypeMaintenance != null)
            {
                myDebtorTypeMaintenance();
            }
        }

        static public void CreditorTypeMaintenance()
        {
            if (myCreditorTypeMaintenance != null)
            {
                myCreditorTypeMaintenance();
            }
        }
        /// <summary>
        /// CN type and DN type maintenance follow the same null-checked call as the commands above.
        /// </summary>
        static public void CNTypeMaintenance()
        {
            if (myCNTypeMaintenance != null)
            {
                myCNTypeMaintenance();
            }
        }
        static public void DNTypeMaintenance()
        {
            if (myDNTypeMaintenance != null)
            {
                myDNTypeMaintenance();
            }
        }
        static public void PaymentMethodMaintenance()
        {
            if (myPaymentMethodMaintenance != null)
            {
                myPaymentMethodMaintenance();
            }
        }

        /// <summary>
        /// Users, member type, member and race maintenance follow the same null-checked,
        /// argument-free call.
        /// </summary>
        static public void UsersMaintenance()
        {
            if (myUsersMaintenance != null)
            {
                myUsersMaintenance();
            }
        }
        static public void MemberTypeMaintenance()
        {
            if (myMemberTypeMaintenance != null)
            {
                myMemberTypeMaintenance();
            }
        }
        static public void MemberMaintenance()
        {
            if (myMemberMaintenance != null)
            {
                myMemberMaintenance();
            }
        }
        static public void RaceMaintenance()
        {
            if (myRaceMaintenance != null)
            {
                myRaceMaintenance();
            }
        }
        /// <summary>
        /// Runs the plain options handler; calling it never triggers the InitializeOptions handler,
        /// and the two may be different delegates.
        /// </summary>
        static public void Options()
        {
            if (myOptions != null)
            {
                myOptions();
            }
        }
        /// <summary>
        /// Forwards both node ids unchanged, parent first then child, as the delegate's parameters
        /// expect. No default node is applied and nothing is validated, so any ParentNodesId and
        /// ChildNodesId pairing reaches the handler as given.
        /// </summary>
        static public void InitializeOptions(ParentNodesId initParentNode, ChildNodesId initChildNode)
        {
            if (myInitializeOptions != null)
            {
                myInitializeOptions(initParentNode, initChildNode);
            }
        }

        /// <summary>
        /// Print commands from here down take no arguments and return nothing; with an empty slot
        /// the request is dropped silently.
        /// </summary>
        static public void PrintItem()
        {
            if (myPrintItem != null)
            {
                myPrintItem();
            }
        }

        static public void PrintItemGroup()
        {
            if (myPrintItemGroup != null)
            {
                myPrintItemGroup();
            }
        }
        static public void PrintItemType()
        {
            if (myPrintItemType != null)
            {
                myPrintItemType();
            }
        }
        static public void PrintLocation()
        {
            if (myPrintLocation != null)
            {
                myPrintLocation();
            }
        }
        static public void PrintSalesAgent()
        {
            if (myPrintSalesAgent != null)
            {
                myPrintSalesAgent();
            }
        }
        static public void PrintPurchaseAgent()
        {
            if (myPrintPurchaseAgent != null)
            {
                myPrintPurchaseAgent();
            }
        }
        static public void PrintArea()
        {
            if (myPrintArea != null)
            {
                myPrintArea();
            }
        }
        static public void PrintDebtorType()
        {
            if (myPrintDebtorType != null)
            {
                myPrintDebtorType();
            }
        }
        static public void PrintCreditorType()
        {
            if (myPrintCreditorType != null)
            {
                myPrintCreditorType();
            }
        }
        static public void PrintMember()
        {
            if (myPrintMember != null)
            {
                myPrintMember();
            }
        }
        /// <summary>
        /// Cash transaction listing, one of the single-slot print commands.
        /// </summary>
        static public void PrintCashTransactionListing()
        {
            if (myPrintCashTransactionListing != null)
            {
                myPrintCashTransactionListing();
            }
        }
        static public void PrintJournalVoucherListing()
        {
            if (myPrintJournalVoucherListing != null)
            {
                myPrintJournalVoucherListing();
            }
        }
        static public void PrintDebtorListing()
        {
            if (myPrintDebtorListing != null)
            {
                myPrintDebtorListing();
            }
        }
        /// <summary>
        /// AR document listings run one handler each; a missing registration affects only its own
        /// command.
        /// </summary>
        static public void PrintARInvoiceListing()
        {
            if (myPrintARInvoiceListing != null)
            {
                myPrintARInvoiceListing();
            }
        }
        static public void PrintARCNListing()
        {
            if (myPrintARCNListing != null)
            {
                myPrintARCNListing();
            }
        }
        static public void PrintARDNListing()
        {
            if (myPrintARDNListing != null)
            {
                myPrintARDNListing();
            }
        }
        static public void PrintARPaymentListing()
        {
            if (myPrintARPaymentListing != null)
            {
                myPrintARPaymentListing();
            }
        }
        static public void PrintARRefundListing()
        {
            if (myPrintARRefundListing != null)
            {
                myPrintARRefundListing();
            }
        }
        /// <summary>
        /// The contra listing has one slot, shared by no other print command.
        /// </summary>
        static public void PrintARAPContraListing()
        {
            if (myPrintARAPContraListing != null)
            {
                myPrintARAPContraListing();
            }
        }
        static public void PrintARDepositListing()
        {
            if (myPrintARDepositListing != null)
            {
                myPrintARDepositListing();
            }
        }
        static public void PrintCreditorListing()
        {
            if (myPrintCreditorListing != null)
            {
                myPrintCreditorListing();
            }
        }
        /// <summary>
        /// AP document listings, invoked exactly like their AR counterparts.
        /// </summary>
        static public void PrintAPInvoiceListing()
        {
            if (myPrintAPInvoiceListing != null)
            {
                myPrintAPInvoiceListing();
            }
        }
        static public void PrintAPCNListing()
        {
            if (myPrintAPCNListing != null)
            {
                myPrintAPCNListing();
            }
        }
        static public void PrintAPDNListing()
        {
            if (myPrintAPDNListing != null)
            {
                myPrintAPDNListing();
            }
        }
        static public void PrintAPPaymentListing()
        {
            if (myPrintAPPaymentListing != null)
            {
                myPrintAPPaymentListing();
            }
        }
        static public void PrintAPRefundListing()
        {
            if (myPrintAPRefundListing != null)
            {
                myPrintAPRefundListing();
            }
        }
        static public void PrintAPDepositListing()
        {
            if (myPrintAPDepositListing != null)
            {
                myPrintAPDepositListing();
            }
        }
        /// <summary>
        /// Four print commands per document kind start here for QT, SO and DO; each reads only its
        /// own slot.
        /// </summary>
        static public void PrintOutstandingQT()
        {
            if (myPrintOutstandingQT != null)
            {
                myPrintOutstandingQT();
            }
        }
        static public void PrintOutstandingQTDetail()
        {
            if (myPrintOutstandingQTDetail != null)
            {
                myPrintOutstandingQTDetail();
            }
        }
        static public void PrintQTListing()
        {
            if (myPrintQTListing != null)
            {
                myPrintQTListing();
            }
        }
        static public void PrintQTDetailListing()
        {
            if (myPrintQTDetailListing != null)
            {
                myPrintQTDetailListing();
            }
        }
        static public void PrintOutstandingSO()
        {
            if (myPrintOutstandingSO != null)
            {
                myPrintOutstandingSO();
            }
        }
        static public void PrintOutstandingSODetail()
        {
            if (myPrintOutstandingSODetail != null)
            {
                myPrintOutstandingSODetail();
            }
        }
        static public void PrintSOListing()
        {
            if (myPrintSOListing != null)
            {
                myPrintSOListing();
            }
        }
        static public void PrintSODetailListing()
        {
            if (myPrintSODetailListing != null)
            {
                myPrintSODetailListing();
            }
        }
        static public void PrintOutstandingDO()
        {
            if (myPrintOutstandingDO != null)
            {
                myPrintOutstandingDO();
            }
        }
        static public void PrintOutstandingDODetail()
        {
            if (myPrintOutstandingDODetail != null)
            {
                myPrintOutstandingDODetail();
            }
        }
        static public void PrintDOListing()
        {
            if (myPrintDOListing != null)
            {
                myPrintDOListing();
            }
        }
        static public void PrintDODetailListing()
        {
            if (myPrintDODetailListing != null)
            {
                myPrintDODetailListing();
            }
        }
        /// <summary>
        /// From IV onward, the sales-side kinds expose only listing and detail-listing commands.
        /// </summary>
        static public void PrintIVListing()
        {
            if (myPrintIVListing != null)
            {
                myPrintIVListing();
            }
        }
        static public void PrintIVDetailListing()
        {
            if (myPrintIVDetailListing != null)
            {
                myPrintIVDetailListing();
            }
        }
        static public void PrintCSListing()
        {
            if (myPrintCSListing != null)
            {
                myPrintCSListing();
            }
        }
        static public void PrintCSDetailListing()
        {
            if (myPrintCSDetailListing != null)
            {
                myPrintCSDetailListing();
            }
        }
        static public void PrintCNListing()
        {
            if (myPrintCNListing != null)
            {
                myPrintCNListing();
            }
        }
        static public void PrintCNDetailListing()
        {
            if (myPrintCNDetailListing != null)
            {
                myPrintCNDetailListing();
            }
        }
        static public void PrintDNListing()
        {
            if (myPrintDNListing != null)
            {
                myPrintDNListing();
            }
        }
        static public void PrintDNDetailListing()
        {
            if (myPrintDNDetailListing != null)
            {
                myPrintDNDetailListing();
            }
        }
        static public void PrintDRListing()
        {
            if (myPrintDRListing != null)
            {
                myPrintDRListing();
            }
        }
        static public void PrintDRDetailListing()
        {
            if (myPrintDRDetailListing != null)
            {
                myPrintDRDetailListing();
            }
        }
        static public void PrintXSListing()
        {
            if (myPrintXSListing != null)
            {
                myPrintXSListing();
            }
        }
        static public void PrintXSDetailListing()
        {
            if (myPrintXSDetailListing != null)
            {
                myPrintXSDetailListing();
            }
        }
        static public void PrintConsignmentListing()
        {
            if (myPrintConsignmentListing != null)
            {
                myPrintConsignmentListing();
            }
        }
        static public void PrintConsignmentDetailListing()
        {
            if (myPrintConsignmentDetailListing != null)
            {
                myPrintConsignmentDetailListing();
            }
        }
        /// <summary>
        /// Bonus point listings follow the listing and detail-listing pair.
        /// </summary>
        static public void PrintBonusPointRedemptionListing()
        {
            if (myPrintBonusPointRedemptionListing != null)
            {
                myPrintBonusPointRedemptionListing();
            }
        }
        static public void PrintBonusPointRedemptionDetailListing()
        {
            if (myPrintBonusPointRedemptionDetailListing != null)
            {
                myPrintBonusPointRedemptionDetailListing();
            }
        }
        static public void PrintBonusPointAdjustmentListing()
        {
            if (myPrintBonusPointAdjustmentListing != null)
            {
                myPrintBonusPointAdjustmentListing();
            }
        }
        static public void PrintBonusPointAdjustmentDetailListing()
        {
            if (myPrintBonusPointAdjustmentDetailListing != null)
            {
                myPrintBonusPointAdjustmentDetailListing();
            }
        }
        /// <summary>
        /// Stock listings start here; each call reads only its own field, whatever the declaration
        /// order.
        /// </summary>
        static public void PrintStockAdjustmentListing()
        {
            if (myPrintStockAdjustmentListing != null)
            {
                myPrintStockAdjustmentListing();
            }
        }
        static public void PrintStockAdjustmentDetailListing()
        {
            if (myPrintStockAdjustmentDetailListing != null)
            {
                myPrintStockAdjustmentDetailListing();
            }
        }
        static public void PrintStockIssueListing()
        {
            if (myPrintStockIssueListing != null)
            {
                myPrintStockIssueListing();
            }
        }
        static public void PrintStockIssueDetailListing()
        {
            if (myPrintStockIssueDetailListing != null)
            {
                myPrintStockIssueDetailListing();
            }
        }
        static public void PrintStockReceiveListing()
        {
            if (myPrintStockReceiveListing != null)
            {
                myPrintStockReceiveListing();
            }
        }
        static public void PrintStockReceiveDetailListing()
        {
            if (myPrintStockReceiveDetailListing != null)
            {
                myPrintStockReceiveDetailListing();
            }
        }
        static public void PrintStockTransferListing()
        {
            if (myPrintStockTransferListing != null)
            {
                myPrintStockTransferListing();
            }
        }
        static public void PrintStockTransferDetailListing()
        {
            if (myPrintStockTransferDetailListing != null)
            {
                myPrintStockTransferDetailListing();
            }
        }
        /// <summary>
        /// Stock assembly listings appear here before the assembly order ones, the reverse of the
        /// field order; this has no effect on which handler runs.
        /// </summary>
        static public void PrintStockAssemblyListing()
        {
            if (myPrintStockAssemblyListing != null)
            {
                myPrintStockAssemblyListing();
            }
        }
        static public void PrintStockAssemblyDetailListing()
        {
            if (myPrintStockAssemblyDetailListing != null)
            {
                myPrintStockAssemblyDetailListing();
            }
        }
        static public void PrintStockAssemblyOrderListing()
        {
            if (myPrintStockAssemblyOrderListing != null)
            {
                myPrintStockAssemblyOrderListing();
            }
        }
        static public void PrintStockAssemblyOrderDetailListing()
        {
            if (myPrintStockAssemblyOrderDetailListing != null)
            {
                myPrintStockAssemblyOrderDetailListing();
            }
        }
        /// <summary>
        /// Outstanding stock assembly orders have this single print command with no detail variant.
        /// </summary>
        static public void PrintOutstandingStockAssemblyOrderListing()
        {
            if (myPrintOutstandingStockAssemblyOrderListing != null)
            {
                myPrintOutstandingStockAssemblyOrderListing();
            }
        }
        static public void PrintStockWriteOffListing()
        {
            if (myPrintStockWriteOffListing != null)
            {
                myPrintStockWriteOffListing();
            }
        }
        static public void PrintStockWriteOffDetailListing()
        {
            if (myPrintStockWriteOffDetailListing != null)
            {
                myPrintStockWriteOffDetailListing();
            }
        }
        static public void PrintStockUOMConversionListing()
        {
            if (myPrintStockUOMConversionListing != null)
            {
                myPrintStockUOMConversionListing();
            }
        }
        static public void PrintStockUOMConversionDetailListing()
        {
            if (myPrintStockUOMConversionDetailListing != null)
            {
                myPrintStockUOMConversionDetailListing();
            }
        }
        static public void PrintStockUpdateCostListing()
        {
            if (myPrintStockUpdateCostListing != null)
            {
                myPrintStockUpdateCostListing();
            }
        }
        static public void PrintStockUpdateCostDetailListing()
        {
            if (myPrintStockUpdateCostDetailListing != null)
            {
                myPrintStockUpdateCostDetailListing();
            }
        }
        /// <summary>
        /// Purchase-side print commands start here, with the four-command pattern for RQ, PO and
        /// GR.
        /// </summary>
        static public void PrintOutstandingRQ()
        {
            if (myPrintOutstandingRQ != null)
            {
                myPrintOutstandingRQ();
            }
        }
        static public void PrintOutstandingRQDetail()
        {
            if (myPrintOutstandingRQDetail != null)
            {
                myPrintOutstandingRQDetail();
            }
        }
        static public void PrintRQListing()
        {
            if (myPrintRQListing != null)
            {
                myPrintRQListing();
            }
        }
        static public void PrintRQDetailListing()
        {
            if (myPrintRQDetailListing != null)
            {
                myPrintRQDetailListing();
            }
        }
        static public void PrintOutstandingPO()
        {
            if (myPrintOutstandingPO != null)
            {
                myPrintOutstandingPO();
            }
        }
        static public void PrintOutstandingPODetail()
        {
            if (myPrintOutstandingPODetail != null)
            {
                myPrintOutstandingPODetail();
            }
        }
        static public void PrintPOListing()
        {
            if (myPrintPOListing != null)
            {
                myPrintPOListing();
            }
        }
        static public void PrintPODetailListing()
        {
            if (myPrintPODetailListing != null)
            {
                myPrintPODetailListing();
            }
        }
        static public void PrintOutstandingGR()
        {
            if (myPrintOutstandingGR != null)
            {
                myPrintOutstandingGR();
            }
        }
        static public void PrintOutstandingGRDetail()
        {
            if (myPrintOutstandingGRDetail != null)
            {
                myPrintOutstandingGRDetail();
            }
        }
        static public void PrintGRListing()
        {
            if (myPrintGRListing != null)
            {
                myPrintGRListing();
            }
        }
        static public void PrintGRDetailListing()
        {
            if (myPrintGRDetailListing != null)
            {
                myPrintGRDetailListing();
            }
        }
        /// <summary>
        /// PI through XP and supplier consignment expose listing and detail-listing commands only.
        /// </summary>
        static public void PrintPIListing()
        {
            if (myPrintPIListing != null)
            {
                myPrintPIListing();
            }
        }
        static public void PrintPIDetailListing()
        {
            if (myPrintPIDetailListing != null)
            {
                myPrintPIDetailListing();
            }
        }
        static public void PrintCPListing()
        {
            if (myPrintCPListing != null)
            {
                myPrintCPListing();
            }
        }
        static public void PrintCPDetailListing()
        {
            if (myPrintCPDetailListing != null)
            {
                myPrintCPDetailListing();
            }
        }
        static public void PrintPRListing()
        {
            if (myPrintPRListing != null)
            {
                myPrintPRListing();
            }
        }
        static public void PrintPRDetailListing()
        {
            if (myPrintPRDetailListing != null)
            {
                myPrintPRDetailListing();
            }
        }
        static public void PrintGTListing()
        {
            if (myPrintGTListing != null)
            {
                myPrintGTListing();
            }
        }
        static public void PrintGTDetailListing()
        {
            if (myPrintGTDetailListing != null)
            {
                myPrintGTDetailListing();
            }
        }
        static public void PrintXPListing()
        {
            if (myPrintXPListing != null)
            {
                myPrintXPListing();
            }
        }
        static public void PrintXPDetailListing()
        {
            if (myPrintXPDetailListing != null)
            {
                myPrintXPDetailListing();
            }
        }
        static public void PrintSupplierConsignmentListing()
        {
            if (myPrintSupplierConsignmentListing != null)
            {
                myPrintSupplierConsignmentListing();
            }
        }
        static public void PrintSupplierConsignmentDetailListing()
        {
            if (myPrintSupplierConsignmentDetailListing != null)
            {
                myPrintSupplierConsignmentDetailListing();
            }
        }
        /// <summary>
        /// Hands itemCode unchanged to the stock inquiry handler; nothing is returned, so any
        /// result is presented by the handler itself.
        /// </summary>
        static public void InquireStockItem(string itemCode)
        {
            if (myInquireStockItem != null)
            {
                myInquireStockItem(itemCode);
            }
        }

        /// <summary>
        /// Hands accNo unchanged to the account inquiry handler; an empty or null accNo is not
        /// filtered here.
        /// </summary>
        static public void InquireAccount(string accNo)
        {
            if (myInquireAccount != null)
            {
                myInquireAccount(accNo);
            }
        }

        /// <summary>
        /// Item package listing, a parameterless print command like the rest.
        /// </summary>
        static public void PrintItemPackageListing()
        {
            if (myPrintItemPackageListing != null)
            {
                myPrintItemPackageListing();
            }
        }
        /// <summary>
        /// Last print command; runs only if its slot was registered.
        /// </summary>
        static public void PrintGSTCapitalGoodsListing()
        {
            if (myPrintGSTCapitalGoodsListing != null)
            {
                myPrintGSTCapitalGoodsListing();
            }
        }

        #endregion
        /// <summary>
        /// Sits after the execute region but follows the same pattern: forwards className unchanged
        /// to the launch handler if one is registered, and otherwise does nothing, so an unknown or
        /// empty name is never rejected by this class.
        /// </summary>
        static public void LaunchAppForm(string className)
        {
            if (myLaunchAppForm != null)
            {
                myLaunchAppForm(className);
            }
        }
    }
}
