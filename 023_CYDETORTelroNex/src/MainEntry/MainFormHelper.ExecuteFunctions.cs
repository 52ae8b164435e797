/*
 * Hands the menu handlers of MainFormHelper to CommandCenter by passing each one, as a delegate,
 * to its matching CommandCenter.Register...Delegate call. All the work is in
 * RegisterExecuteFunctions, which makes 129 registrations in four groups: 1 app-form launcher, 22
 * maintenance screens, 4 new-record dialogs and 102 print listings. No handler is passed to
 * CommandCenter by this code until that method has run. The class also implements
 * ISimpleThreadFormLauncher.
 */
#region Imports

using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;

#endregion

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class MainFormHelper : ISimpleThreadFormLauncher
    {
        /// <summary>
        /// Each argument is a method group that C# converts to the delegate type that its Register
        /// method declares. The compiler checks each handler's signature at its own call, so
        /// changing a handler's parameters or return type breaks the build at that line. A delegate
        /// made from an instance method keeps a reference to its target object. So if these
        /// handlers are instance members, CommandCenter holds on to this MainFormHelper for as long
        /// as it keeps the delegates. Calling this method again makes every registration again,
        /// with fresh delegates.
        /// </summary>
        public void RegisterExecuteFunctions()
        {
            #region Launch App Form

            // LaunchAppForm is the only handler in this group and is registered before any
            // maintenance, new-record or print handler.
            CommandCenter.RegisterLaunchAppFormDelegate(LaunchAppForm);
            #endregion
            #region Maintenance Functions

            // The 22 calls from here to RaceMaintenance give each master-data screen its own
            // Register method and handler. Adding a screen therefore means adding both a handler
            // and a Register...Delegate method on CommandCenter. No shared dispatch table keys
            // these entries.
            CommandCenter.RegisterLocationMaintenanceDelegate(LocationMaintenance);
            CommandCenter.RegisterSalesAgentMaintenanceDelegate(SalesAgentMaintenance);
            CommandCenter.RegisterPurchaseAgentMaintenanceDelegate(PurchaseAgentMaintenance);
            CommandCenter.RegisterAreaMaintenanceDelegate(AreaMaintenance);
            CommandCenter.RegisterAddressMaintenanceDelegate(AddressMaintenance);
            CommandCenter.RegisterCurrencyMaintenanceDelegate(CurrencyMaintenance);
            CommandCenter.RegisterTermsMaintenanceDelegate(TermsMaintenance);
            CommandCenter.RegisterTaxTypeMaintenanceDelegate(TaxTypeMaintenance);
            CommandCenter.RegisterWithholdingTaxMaintenanceDelegate(WithholdingTaxMaintenance);
            CommandCenter.RegisterJournalTypeMaintenanceDelegate(JournalTypeMaintenance);
            CommandCenter.RegisterProjectMaintenanceDelegate(ProjectMaintenance);
            CommandCenter.RegisterDepartmentMaintenanceDelegate(DepartmentMaintenance);
            // The debtor and creditor registrations pass handlers named DebtorMaint and
            // CreditorMaint, not ...Maintenance like their neighbours. Renaming or searching for
            // these handlers must follow the names used here.
            CommandCenter.RegisterDebtorMaintenanceDelegate(DebtorMaint);
            CommandCenter.RegisterCreditorMaintenanceDelegate(CreditorMaint);
            // The debtor type, creditor type, DN type and CN type screens each get a registration
            // separate from the main debtor and creditor screens above.
            CommandCenter.RegisterDebtorTypeMaintenanceDelegate(DebtorTypeMaintenance);
            CommandCenter.RegisterCreditorTypeMaintenanceDelegate(CreditorTypeMaintenance);
            CommandCenter.RegisterDNTypeMaintenanceDelegate(DNTypeMaintenance);
            CommandCenter.RegisterCNTypeMaintenanceDelegate(CNTypeMaintenance);
            // UsersMaintenance, MemberMaintenance, MemberTypeMaintenance and RaceMaintenance close
            // this group.
            CommandCenter.RegisterUsersMaintenanceDelegate(UsersMaintenance);
            CommandCenter.RegisterMemberMaintenanceDelegate(MemberMaintenance);
            CommandCenter.RegisterMemberTypeMaintenanceDelegate(MemberTypeMaintenance);
            CommandCenter.RegisterRaceMaintenanceDelegate(RaceMaintenance);

            #endregion
            #region New Form
            // Item creation has two entry points, NewItemDialog and NewItemWithInitialValueDialog,
            // each with its own Register method. Each handler must stay matched to the delegate
            // type of the Register method that receives it.
            CommandCenter.RegisterNewItemDelegate(NewItemDialog);
            CommandCenter.RegisterNewItemWithInitialValueDelegate(NewItemWithInitialValueDialog);
            // Debtors and creditors each have one new-record dialog, with no initial-value variant
            // registered here.
            CommandCenter.RegisterNewDebtorDelegate(NewDebtorDialog);
            CommandCenter.RegisterNewCreditorDelegate(NewCreditorDialog);
            #endregion
            #region Print Form

            // The 102 print registrations start here. The first nine cover master-data lists:
            // item, item group, item type, location, agents, area and the debtor and creditor
            // types.
            CommandCenter.RegisterPrintItemDelegate(PrintItem);
            CommandCenter.RegisterPrintItemGroupDelegate(PrintItemGroup);
            CommandCenter.RegisterPrintItemTypeDelegate(PrintItemType);
            CommandCenter.RegisterPrintLocationDelegate(PrintLocation);
            CommandCenter.RegisterPrintSalesAgentDelegate(PrintSalesAgent);
            CommandCenter.RegisterPrintPurchaseAgentDelegate(PrintPurchaseAgent);
            CommandCenter.RegisterPrintAreaDelegate(PrintArea);
            CommandCenter.RegisterPrintDebtorTypeDelegate(PrintDebtorType);
            CommandCenter.RegisterPrintCreditorTypeDelegate(PrintCreditorType);
            // The cash transaction, journal voucher, item package, member and GST capital goods
            // listings each have a single registration, with no detail or outstanding variant.
            CommandCenter.RegisterPrintCashTransactionListingDelegate(PrintCashTransactionListing);
            CommandCenter.RegisterPrintJournalVoucherListingDelegate(PrintJournalVoucherListing);
            CommandCenter.RegisterPrintItemPackageListingDelegate(PrintItemPackageListing);
            CommandCenter.RegisterPrintMemberDelegate(PrintMember);
            CommandCenter.RegisterPrintGSTCapitalGoodsListingDelegate(PrintGSTCapitalGoodsListing);
            // The accounts-receivable listings run from the debtor listing through invoice,
            // payment, refund, CN, DN, AR/AP contra and deposit. The contra listing is registered
            // only here, within this AR group.
            CommandCenter.RegisterPrintDebtorListingDelegate(PrintDebtorListing);
            CommandCenter.RegisterPrintARInvoiceListingDelegate(PrintARInvoiceListing);
            CommandCenter.RegisterPrintARPaymentListingDelegate(PrintARPaymentListing);
            CommandCenter.RegisterPrintARRefundListingDelegate(PrintARRefundListing);
            CommandCenter.RegisterPrintARCNListingDelegate(PrintARCNListing);
            CommandCenter.RegisterPrintARDNListingDelegate(PrintARDNListing);
            CommandCenter.RegisterPrintARAPContraListingDelegate(PrintARAPContraListing);
            CommandCenter.RegisterPrintARDepositListingDelegate(PrintARDepositListing);
            // The accounts-payable group mirrors the AR one (creditor, invoice, payment, refund,
            // CN, DN, deposit) but has no contra entry of its own.
            CommandCenter.RegisterPrintCreditorListingDelegate(PrintCreditorListing);
            CommandCenter.RegisterPrintAPInvoiceListingDelegate(PrintAPInvoiceListing);
            CommandCenter.RegisterPrintAPPaymentListingDelegate(PrintAPPaymentListing);
            CommandCenter.RegisterPrintAPRefundListingDelegate(PrintAPRefundListing);
            CommandCenter.RegisterPrintAPCNListingDelegate(PrintAPCNListing);
            CommandCenter.RegisterPrintAPDNListingDelegate(PrintAPDNListing);
            CommandCenter.RegisterPrintAPDepositListingDelegate(PrintAPDepositListing);
            // QT, SO and DO each register four reports in the same order: listing, detail listing,
            // outstanding, and outstanding detail.
            CommandCenter.RegisterPrintQTListingDelegate(PrintQTListing);
            CommandCenter.RegisterPrintQTDetailListingDelegate(PrintQTDetailListing);
            CommandCenter.RegisterPrintOutstandingQTDelegate(PrintOutstandingQT);
            CommandCenter.RegisterPrintOutstandingQTDetailDelegate(PrintOutstandingQTDetail);
            CommandCenter.RegisterPrintSOListingDelegate(PrintSOListing);
            CommandCenter.RegisterPrintSODetailListingDelegate(PrintSODetailListing);
            CommandCenter.RegisterPrintOutstandingSODelegate(PrintOutstandingSO);
            CommandCenter.RegisterPrintOutstandingSODetailDelegate(PrintOutstandingSODetail);
            CommandCenter.RegisterPrintDOListingDelegate(PrintDOListing);
            CommandCenter.RegisterPrintDODetailListingDelegate(PrintDODetailListing);
            CommandCenter.RegisterPrintOutstandingDODelegate(PrintOutstandingDO);
            CommandCenter.RegisterPrintOutstandingDODetailDelegate(PrintOutstandingDODetail);
            // From IV through bonus point adjustment, each document type registers only a listing
            // and detail-listing pair, with no outstanding reports.
            CommandCenter.RegisterPrintIVListingDelegate(PrintIVListing);
            CommandCenter.RegisterPrintIVDetailListingDelegate(PrintIVDetailListing);
            CommandCenter.RegisterPrintCSListingDelegate(PrintCSListing);
            CommandCenter.RegisterPrintCSDetailListingDelegate(PrintCSDetailListing);
            CommandCenter.RegisterPrintCNListingDelegate(PrintCNListing);
            CommandCenter.RegisterPrintCNDetailListingDelegate(PrintCNDetailListing);
            CommandCenter.RegisterPrintDNListingDelegate(PrintDNListing);
            CommandCenter.RegisterPrintDNDetailListingDelegate(PrintDNDetailListing);
            CommandCenter.RegisterPrintDRListingDelegate(PrintDRListing);
            CommandCenter.RegisterPrintDRDetailListingDelegate(PrintDRDetailListing);
            CommandCenter.RegisterPrintXSListingDelegate(PrintXSListing);
            CommandCenter.RegisterPrintXSDetailListingDelegate(PrintXSDetailListing);
            CommandCenter.RegisterPrintConsignmentListingDelegate(PrintConsignmentListing);
            CommandCenter.RegisterPrintConsignmentDetailListingDelegate(PrintConsignmentDetailListing);
            CommandCenter.RegisterPrintBonusPointRedemptionListingDelegate(PrintBonusPointRedemptionListing);
            CommandCenter.RegisterPrintBonusPointRedemptionDetailListingDelegate(PrintBonusPointRedemptionDetailListing);
            CommandCenter.RegisterPrintBonusPointAdjustmentListingDelegate(PrintBonusPointAdjustmentListing);
            CommandCenter.RegisterPrintBonusPointAdjustmentDetailListingDelegate(PrintBonusPointAdjustmentDetailListing);
            // RQ, PO and GR return to the four-report pattern of QT, SO and DO. Each adds an
            // outstanding report and an outstanding detail report after its listing pair.
            CommandCenter.RegisterPrintRQListingDelegate(PrintRQListing);
            CommandCenter.RegisterPrintRQDetailListingDelegate(PrintRQDetailListing);
            CommandCenter.RegisterPrintOutstandingRQDelegate(PrintOutstandingRQ);
            CommandCenter.RegisterPrintOutstandingRQDetailDelegate(PrintOutstandingRQDetail);
            CommandCenter.RegisterPrintPOListingDelegate(PrintPOListing);
            CommandCenter.RegisterPrintPODetailListingDelegate(PrintPODetailListing);
            CommandCenter.RegisterPrintOutstandingPODelegate(PrintOutstandingPO);
            CommandCenter.RegisterPrintOutstandingPODetailDelegate(PrintOutstandingPODetail);
            CommandCenter.RegisterPrintGRListingDelegate(PrintGRListing);
            CommandCenter.RegisterPrintGRDetailListingDelegate(PrintGRDetailListing);
            CommandCenter.RegisterPrintOutstandingGRDelegate(PrintOutstandingGR);
            CommandCenter.RegisterPrintOutstandingGRDetailDelegate(PrintOutstandingGRDetail);
            // PI, CP, PR, GT, XP and supplier consignment register only listing and detail-listing
            // pairs.
            CommandCenter.RegisterPrintPIListingDelegate(PrintPIListing);
            CommandCenter.RegisterPrintPIDetailListingDelegate(PrintPIDetailListing);
            CommandCenter.RegisterPrintCPListingDelegate(PrintCPListing);
            CommandCenter.RegisterPrintCPDetailListingDelegate(PrintCPDetailListing);
            CommandCenter.RegisterPrintPRListingDelegate(PrintPRListing);
            CommandCenter.RegisterPrintPRDetailListingDelegate(PrintPRDetailListing);
            CommandCenter.RegisterPrintGTListingDelegate(PrintGTListing);
            CommandCenter.RegisterPrintGTDetailListingDelegate(PrintGTDetailListing);
            CommandCenter.RegisterPrintXPListingDelegate(PrintXPListing);
            CommandCenter.RegisterPrintXPDetailListingDelegate(PrintXPDetailListing);
            CommandCenter.RegisterPrintSupplierConsignmentListingDelegate(PrintSupplierConsignmentListing);
            CommandCenter.RegisterPrintSupplierConsignmentDetailListingDelegate(PrintSupplierConsignmentDetailListing);
            // The stock documents register listing and detail-listing pairs, plus one more report
            // for stock assembly orders.
            CommandCenter.RegisterPrintStockAdjustmentListingDelegate(PrintStockAdjustmentListing);
            CommandCenter.RegisterPrintStockAdjustmentDetailListingDelegate(PrintStockAdjustmentDetailListing);
            CommandCenter.RegisterPrintStockAssemblyListingDelegate(PrintStockAssemblyListing);
            CommandCenter.RegisterPrintStockAssemblyDetailListingDelegate(PrintStockAssemblyDetailListing);
            CommandCenter.RegisterPrintStockAssemblyOrderListingDelegate(PrintStockAssemblyOrderListing);
            CommandCenter.RegisterPrintStockAssemblyOrderDetailListingDelegate(PrintStockAssemblyOrderDetailListing);
            // Stock assembly orders are the only stock document with an outstanding report. No
            // outstanding detail variant is registered for it.
            CommandCenter.RegisterPrintOutstandingStockAssemblyOrderListingDelegate(PrintOutstandingStockAssemblyOrderListing);
            // Stock issue, receive, transfer, write-off, update-cost and UOM conversion follow,
            // each as a listing and detail-listing pair.
            CommandCenter.RegisterPrintStockIssueListingDelegate(PrintStockIssueListing);
            CommandCenter.RegisterPrintStockIssueDetailListingDelegate(PrintStockIssueDetailListing);
            CommandCenter.RegisterPrintStockReceiveListingDelegate(PrintStockReceiveListing);
            CommandCenter.RegisterPrintStockReceiveDetailListingDelegate(PrintStockReceiveDetailListing);
            CommandCenter.RegisterPrintStockTransferListingDelegate(PrintStockTransferListing);
            CommandCenter.RegisterPrintStockTransferDetailListingDelegate(PrintStockTransferDetailListing);
            CommandCenter.RegisterPrintStockWriteOffListingDelegate(PrintStockWriteOffListing);
            CommandCenter.RegisterPrintStockWriteOffDetailListingDelegate(PrintStockWriteOffDetailListing);
            CommandCenter.RegisterPrintStockUpdateCostListingDelegate(PrintStockUpdateCostListing);
            CommandCenter.RegisterPrintStockUpdateCostDetailListingDelegate(PrintStockUpdateCostDetailListing);
            CommandCenter.RegisterPrintStockUOMConversionListingDelegate(PrintStockUOMConversionListing);
            // The stock UOM conversion detail listing is the last registration made by this
            // method.
            CommandCenter.RegisterPrintStockUOMConversionDetailListingDelegate(PrintStockUOMConversionDetailListing);
            #endregion
        }
    }
}
