/*
 * Registers callbacks from each document form's command class with shared dispatchers and events,
 * so other parts of the program can open, edit or continue documents without referring to those
 * form classes directly. RegisterDocumentDispatcher passes static ViewDocument, EditDocument and
 * NewDocument method groups to AccountingDocumentDispatcher, one Register method per document
 * kind. RegisterEditTempDocument links two-letter document codes to EditTempDocument handlers on
 * FormTempDocument. RegisterAfterSaveUDF and RegisterBusinessFlow subscribe static handlers to
 * events: a saved UDF table triggers a database view refresh, and a sales order business flow
 * request loads its processing data and opens FormSOProcessing. No form is opened by the
 * registration itself; the handlers only run when the dispatcher, FormTempDocument or the event
 * source calls them.
 */
using System.Text;

using CYDETOR.TelroNex.Menu;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.Application;
using CYDETOR.TelroNex.BusinessFlow.SOProcessing;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder;
using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.TelroNex.Installation;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Language;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.APDeposit;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.ARDeposit;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.ARRefund;
using CYDETOR.TelroNex.ARAP.Contra;
using CYDETOR.TelroNex.Inquiry.TransactionStatus;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.ForeignCurrencyRevaluation;
using CYDETOR.TelroNex.Invoicing.Purchase.CancelPO;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption;
using CYDETOR.TelroNex.Invoicing.Sales.CancelSO;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation;
using CYDETOR.TelroNex.SmartDevice;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.Stock.StockUOMConversion;
using CYDETOR.TelroNex.Stock.StockUpdateCost;
using CYDETOR.TelroNex.Stock.StockWriteOff;
using CYDETOR.TelroNex.UnrealizedGainLoss;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Sys.MachineSetting;
using CYDETOR.TelroNex.ReportLayout;
using CYDETOR.TelroNex.SmartDevice.SmartDevice;
using CYDETOR.TelroNex.DataAutomation;
using CYDETOR.TelroNex.DataAutomation.ARInvoice;
using CYDETOR.TelroNex.DataAutomation.APInvoice;

namespace CYDETOR.TelroNex.MainEntry {
	public partial class Startup {
        /// <summary>
        /// Every document kind here gets a View handler. Edit and New handlers are registered only
        /// for payment, refund and deposit, on both the AR and AP side, which is six of each. Names
        /// such as ARAP.ARPayment, ARAP.ARCN, ARAP.APPayment, ARAP.APRefund,
        /// Invoicing.Sales.DeliveryOrder, Invoicing.Sales.Invoice and GiftRule have no matching
        /// using directive. They resolve only because the enclosing namespace is CYDETOR.TelroNex,
        /// so a newly added kind in such a namespace needs the same partial qualification.
        /// </summary>
        private static void RegisterDocumentDispatcher() {
            // Cash book and journal entry resolve unqualified through the GL.CashBook and
            // GL.JournalEntry using directives. The two revaluation kinds that follow are
            // qualified with their namespace name.
            AccountingDocumentDispatcher.RegisterViewCashBookEntry(FormCashBookCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewJournalEntry(FormJournalEntryCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewForeignCurrencyRevaluation(ForeignCurrencyRevaluation.FormForeignCurrencyRevaluationCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewUnrealizedGainLoss(UnrealizedGainLoss.FormUnrealizedGainLossCmd.ViewDocument);
            // The AR and AP View registrations use the form command class of the matching ARAP
            // sub-namespace, one class per document kind.
            AccountingDocumentDispatcher.RegisterViewARInvoice(ARAP.ARInvoice.FormARInvoiceCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewARPayment(ARAP.ARPayment.FormARPaymentCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewARCN(ARAP.ARCN.FormARCNCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewARDN(ARAP.ARDN.FormARDNCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewARRefund(ARAP.ARRefund.FormARRefundCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewARAPContra(ARAP.Contra.FormContraCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewARDeposit(ARAP.ARDeposit.FormARDepositCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewAPInvoice(ARAP.APInvoice.FormAPInvoiceCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewAPPayment(ARAP.APPayment.FormAPPaymentCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewAPCN(ARAP.APCN.FormAPCNCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewAPDN(ARAP.APDN.FormAPDNCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewAPRefund(ARAP.APRefund.FormAPRefundCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewAPDeposit(ARAP.APDeposit.FormAPDepositCmd.ViewDocument);
            // Edit handlers reuse the same six command classes whose View handlers were registered
            // above, so each pair of View and Edit callbacks comes from one class.
            AccountingDocumentDispatcher.RegisterEditARPayment(ARAP.ARPayment.FormARPaymentCmd.EditDocument);
            AccountingDocumentDispatcher.RegisterEditARRefund(ARAP.ARRefund.FormARRefundCmd.EditDocument);
            AccountingDocumentDispatcher.RegisterEditARDeposit(ARAP.ARDeposit.FormARDepositCmd.EditDocument);
            AccountingDocumentDispatcher.RegisterEditAPPayment(ARAP.APPayment.FormAPPaymentCmd.EditDocument);
            AccountingDocumentDispatcher.RegisterEditAPRefund(ARAP.APRefund.FormAPRefundCmd.EditDocument);
            AccountingDocumentDispatcher.RegisterEditAPDeposit(ARAP.APDeposit.FormAPDepositCmd.EditDocument);
            // New handlers are limited to the same six payment, refund and deposit kinds that have
            // Edit handlers.
            AccountingDocumentDispatcher.RegisterNewARPayment(ARAP.ARPayment.FormARPaymentCmd.NewDocument);
            AccountingDocumentDispatcher.RegisterNewARRefund(ARAP.ARRefund.FormARRefundCmd.NewDocument);
            AccountingDocumentDispatcher.RegisterNewARDeposit(ARAP.ARDeposit.FormARDepositCmd.NewDocument);
            AccountingDocumentDispatcher.RegisterNewAPPayment(ARAP.APPayment.FormAPPaymentCmd.NewDocument);
            AccountingDocumentDispatcher.RegisterNewAPRefund(ARAP.APRefund.FormAPRefundCmd.NewDocument);
            AccountingDocumentDispatcher.RegisterNewAPDeposit(ARAP.APDeposit.FormAPDepositCmd.NewDocument);
            // Stock and assembly documents register a View handler only. Their command classes
            // resolve through the Stock and Manufacturing using directives.
            AccountingDocumentDispatcher.RegisterViewStockAdjustment(FormStockAdjustmentCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewStockAssembly(FormStockAssemblyCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewStockAssemblyOrder(FormStockAssemblyOrderCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewStockIssue(FormStockIssueCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewStockReceive(FormStockReceiveCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewStockTransfer(FormStockTransferCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewStockUOMConversion(FormStockUOMConversionCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewStockUpdateCost(FormStockUpdateCostCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewStockWriteOff(FormStockWriteOffCmd.ViewDocument);
            // Sales documents start here. Some are written fully qualified even where a using
            // directive would already resolve the name, and both forms bind to the same class.
            AccountingDocumentDispatcher.RegisterViewQuotation(FormQuotationCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewSalesOrder(FormSalesOrderCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewDeliveryOrder(Invoicing.Sales.DeliveryOrder.FormDeliveryOrderCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewInvoice(Invoicing.Sales.Invoice.FormInvoiceCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewCashSale(Invoicing.Sales.CashSale.FormCashSaleCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewCreditNote(Invoicing.Sales.CreditNote.FormCreditNoteCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewDebitNote(Invoicing.Sales.DebitNote.FormDebitNoteCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewCancelSO(FormCancelSOCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewDeliveryReturn(Invoicing.Sales.DeliveryReturn.FormDeliveryReturnCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewConsignment(FormConsignmentCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewBonusPointAdjustment(Invoicing.Sales.BonusPointAdjustment.FormBonusPointAdjustmentCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewBonusPointRedemption(Invoicing.Sales.BonusPointRedemption.FormBonusPointRedemptionCmd.ViewDocument);
            // Purchase documents register View only, each qualified under Invoicing.Purchase.
            AccountingDocumentDispatcher.RegisterViewRequestQuotation(Invoicing.Purchase.RequestQuotation.FormRequestQuotationCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewPurchaseOrder(Invoicing.Purchase.PurchaseOrder.FormPurchaseOrderCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewGoodsReceived(Invoicing.Purchase.GoodsReceivedNote.FormGoodsReceivedNoteCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewPurchaseInvoice(Invoicing.Purchase.PurchaseInvoice.FormPurchaseInvoiceCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewCashPurchase(Invoicing.Purchase.CashPurchase.FormCashPurchaseCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewPurchaseReturn(Invoicing.Purchase.PurchaseReturn.FormPurchaseReturnCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewCancelPO(Invoicing.Purchase.CancelPO.FormCancelPOCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewGoodsReturn(Invoicing.Purchase.GoodsReturn.FormGoodsReturnCmd.ViewDocument);
            AccountingDocumentDispatcher.RegisterViewSupplierConsignment(Invoicing.Purchase.SupplierConsignment.FormSupplierConsignmentCmd.ViewDocument);
            // GiftRule has no using directive, so it resolves as CYDETOR.TelroNex.GiftRule through
            // the enclosing namespace. It gets no temporary-document code in
            // RegisterEditTempDocument.
            AccountingDocumentDispatcher.RegisterViewGiftRule(GiftRule.FormGiftRuleCmd.ViewDocument);
        }

        /// <summary>
        /// Each call pairs one two-letter code with one EditTempDocument handler. All codes in this
        /// list are distinct, so no code is registered twice by this method. The trailing comments
        /// name the document kind behind each code. Foreign currency revaluation, unrealized
        /// gain/loss and gift rule appear in the dispatcher but get no code here. Any new
        /// temporary-document kind needs both a new code and its handler added to this list.
        /// </summary>
        private static void RegisterEditTempDocument() {
            // AR codes begin with R and AP codes with P, with Contra (CT) covering both sides.
            // This keeps, for example, AR credit note RC apart from sales credit note CN.
            FormTempDocument.RegisterEditTempDocumentDelegate("RI", ARAP.ARInvoice.FormARInvoiceCmd.EditTempDocument);  //AR Invoice
            FormTempDocument.RegisterEditTempDocumentDelegate("RP", ARAP.ARPayment.FormARPaymentCmd.EditTempDocument);  //AR Payment
            FormTempDocument.RegisterEditTempDocumentDelegate("RC", ARAP.ARCN.FormARCNCmd.EditTempDocument);  //AR CN
            FormTempDocument.RegisterEditTempDocumentDelegate("RD", ARAP.ARDN.FormARDNCmd.EditTempDocument);  //AR DN
            FormTempDocument.RegisterEditTempDocumentDelegate("RF", ARAP.ARRefund.FormARRefundCmd.EditTempDocument);  //AR Refund
            FormTempDocument.RegisterEditTempDocumentDelegate("CT", ARAP.Contra.FormContraCmd.EditTempDocument);  //AR/AP Contra
            FormTempDocument.RegisterEditTempDocumentDelegate("RS", ARAP.ARDeposit.FormARDepositCmd.EditTempDocument);  //AR Deposit
            FormTempDocument.RegisterEditTempDocumentDelegate("PB", ARAP.APInvoice.FormAPInvoiceCmd.EditTempDocument);  //AP Invoice
            FormTempDocument.RegisterEditTempDocumentDelegate("PP", ARAP.APPayment.FormAPPaymentCmd.EditTempDocument);  //AP Payment
            FormTempDocument.RegisterEditTempDocumentDelegate("PC", ARAP.APCN.FormAPCNCmd.EditTempDocument);  //AP CN
            FormTempDocument.RegisterEditTempDocumentDelegate("PD", ARAP.APDN.FormAPDNCmd.EditTempDocument);  //AP DN
            FormTempDocument.RegisterEditTempDocumentDelegate("PF", ARAP.APRefund.FormAPRefundCmd.EditTempDocument);  //AP Refund
            FormTempDocument.RegisterEditTempDocumentDelegate("PS", ARAP.APDeposit.FormAPDepositCmd.EditTempDocument);  //AP Deposit
            // OR and PV are both bound to the same FormCashBookCmd.EditTempDocument, so cash
            // receipts and cash payments share one editor entry point.
            FormTempDocument.RegisterEditTempDocumentDelegate("OR", GL.CashBook.FormCashBookCmd.EditTempDocument);  //Cash Receipt
            FormTempDocument.RegisterEditTempDocumentDelegate("PV", GL.CashBook.FormCashBookCmd.EditTempDocument);  //Cash Payment
            FormTempDocument.RegisterEditTempDocumentDelegate("JE", GL.JournalEntry.FormJournalEntryCmd.EditTempDocument);  //Journal Entry
            // Sales, purchase and stock codes follow. Sales order, purchase order, goods received
            // and the cancel forms use unqualified names resolved through their using directives.
            FormTempDocument.RegisterEditTempDocumentDelegate("QT", Invoicing.Sales.Quotation.FormQuotationCmd.EditTempDocument);  //Quotation
            FormTempDocument.RegisterEditTempDocumentDelegate("SO", FormSalesOrderCmd.EditTempDocument);  //Sales Order
            FormTempDocument.RegisterEditTempDocumentDelegate("DO", Invoicing.Sales.DeliveryOrder.FormDeliveryOrderCmd.EditTempDocument);  //Delivery Order
            FormTempDocument.RegisterEditTempDocumentDelegate("IV", Invoicing.Sales.Invoice.FormInvoiceCmd.EditTempDocument);  //Sales Invoice
            FormTempDocument.RegisterEditTempDocumentDelegate("CS", Invoicing.Sales.CashSale.FormCashSaleCmd.EditTempDocument);  //Cash Sale
            FormTempDocument.RegisterEditTempDocumentDelegate("CN", Invoicing.Sales.CreditNote.FormCreditNoteCmd.EditTempDocument);  //Sales Credit Note
            FormTempDocument.RegisterEditTempDocumentDelegate("DN", Invoicing.Sales.DebitNote.FormDebitNoteCmd.EditTempDocument);  //Sales Debit Note
            FormTempDocument.RegisterEditTempDocumentDelegate("XS", FormCancelSOCmd.EditTempDocument);  //Cancel SO
            FormTempDocument.RegisterEditTempDocumentDelegate("DR", Invoicing.Sales.DeliveryReturn.FormDeliveryReturnCmd.EditTempDocument);  //Delivery Return
            FormTempDocument.RegisterEditTempDocumentDelegate("CG", FormConsignmentCmd.EditTempDocument);  //Consignment
            FormTempDocument.RegisterEditTempDocumentDelegate("RQ", Invoicing.Purchase.RequestQuotation.FormRequestQuotationCmd.EditTempDocument);  //Request Quotation
            FormTempDocument.RegisterEditTempDocumentDelegate("PO", FormPurchaseOrderCmd.EditTempDocument);  //Purchase Order
            FormTempDocument.RegisterEditTempDocumentDelegate("GR", FormGoodsReceivedNoteCmd.EditTempDocument);  //Goods Received
            FormTempDocument.RegisterEditTempDocumentDelegate("PI", FormPurchaseInvoiceCmd.EditTempDocument);  //Purchase Invoice
            FormTempDocument.RegisterEditTempDocumentDelegate("CP", FormCashPurchaseCmd.EditTempDocument);  //Cash Purchase
            FormTempDocument.RegisterEditTempDocumentDelegate("PR", Invoicing.Purchase.PurchaseReturn.FormPurchaseReturnCmd.EditTempDocument);  //Purchase Return
            FormTempDocument.RegisterEditTempDocumentDelegate("XP", FormCancelPOCmd.EditTempDocument);  //Cancel PO
            FormTempDocument.RegisterEditTempDocumentDelegate("GT", FormGoodsReturnCmd.EditTempDocument);   //Goods Return
            FormTempDocument.RegisterEditTempDocumentDelegate("SG", Invoicing.Purchase.SupplierConsignment.FormSupplierConsignmentCmd.EditTempDocument);  //Supplier Consigment
            FormTempDocument.RegisterEditTempDocumentDelegate("BR", Invoicing.Sales.BonusPointRedemption.FormBonusPointRedemptionCmd.EditTempDocument);  //Bonus Point Redemption
            FormTempDocument.RegisterEditTempDocumentDelegate("PA", Invoicing.Sales.BonusPointAdjustment.FormBonusPointAdjustmentCmd.EditTempDocument);  //Bonus Point Adjustment
            // The stock and assembly codes map to the same command classes that received View
            // handlers in RegisterDocumentDispatcher.
            FormTempDocument.RegisterEditTempDocumentDelegate("SA", FormStockAdjustmentCmd.EditTempDocument);  //Stock Adjustment Memo
            FormTempDocument.RegisterEditTempDocumentDelegate("SI", FormStockIssueCmd.EditTempDocument);  //Stock Issue Memo
            FormTempDocument.RegisterEditTempDocumentDelegate("AS", FormStockAssemblyCmd.EditTempDocument);  //Stock Assembly
            FormTempDocument.RegisterEditTempDocumentDelegate("AO", FormStockAssemblyOrderCmd.EditTempDocument);  //Stock Assembly Order
            FormTempDocument.RegisterEditTempDocumentDelegate("SR", FormStockReceiveCmd.EditTempDocument);  //Stock Receive Memo
            FormTempDocument.RegisterEditTempDocumentDelegate("ST", FormStockTransferCmd.EditTempDocument);  //Stock Transfer Memo
            FormTempDocument.RegisterEditTempDocumentDelegate("UC", FormStockUOMConversionCmd.EditTempDocument);  //Stock UOM Conversion Memo
            FormTempDocument.RegisterEditTempDocumentDelegate("UT", FormStockUpdateCostCmd.EditTempDocument);  //Update Stock Cost Memo
            FormTempDocument.RegisterEditTempDocumentDelegate("WO", FormStockWriteOffCmd.EditTempDocument);  //Stock Write-off Memo
        }

        /// <summary>
        /// The handler is attached with +=, so calling this method twice would attach it twice.
        /// Each UDF save would then refresh the view twice.
        /// </summary>
        private static void RegisterAfterSaveUDF() {
            UDF.UDFTable.AfterSaveUDF += new UDF.AfterSaveUDFEventHandler(UDFTable_AfterSaveUDF);
        }

        /// <summary>
        /// The handler uses the same DBSetting the save was raised with and passes a one-element
        /// array holding only the saved table's name. Only that table's view is requested, not
        /// every view. Nothing is caught here, so an exception from Update propagates back to the
        /// code that raised AfterSaveUDF.
        /// </summary>
        private static void UDFTable_AfterSaveUDF(DBSetting dbSetting, string tableName) {
            (UpdateDatabaseView.Create(dbSetting)).Update(new string[] { tableName });
        }

        /// <summary>
        /// The two subscriptions use different delegate types from the Invoicing and Manufacturing
        /// namespaces. Both are attached with +=, so calling this method twice runs each handler
        /// twice per event.
        /// </summary>
        private static void RegisterBusinessFlow() {
            SalesOrderCommand.StartBussinessFlowEvent += new CYDETOR.TelroNex.Invoicing.StartBusinessFlowEventHandler(StartBusinessFlow);
            StockAssemblyOrderCommand.StartBusinessFlow += new Manufacturing.StartBusinessFlowDelegate(StartAssemblyOrderProcessing);
        }

        /// <summary>
        /// Receives the database setting and document key from the sales order event, loads the
        /// order-processing entities for that key and opens FormSOProcessing with them. A missing
        /// record and an AppException both end with an error message and no form. Any other
        /// exception type is not caught and propagates to the event raiser.
        /// </summary>
        private static void StartBusinessFlow(DBSetting dbSetting, long docKey) {
            SOProcessingDataAccess cmd = SOProcessingDataAccess.Create(dbSetting);
            // The variable starts as null because it is read after the try block. If
            // LoadOrderProcessing throws, the assignment never completes and the value stays null,
            // which the check below relies on.
            SOProcessingEntities entities = null;
            try {
                entities = cmd.LoadOrderProcessing(docKey);
                // A null result means no processing record exists for docKey. The user sees the
                // localized cannot-find-record message, and the form step below is skipped.
                if (entities == null) {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_CannotFindRecord));
                }
            } catch (AppException ex) {
                // Only AppException is turned into a message; its text is shown as is.
                AppMessage.ShowErrorMessage(ex.Message);
            }

            // This single null check covers three outcomes: a successful load opens the form,
            // while a null result or a caught AppException leaves entities null and nothing opens.
            if (entities != null) {
                // The form type is passed by its assembly-qualified name as a string, together
                // with the loaded entities and the same DBSetting. Renaming or moving
                // FormSOProcessing changes that string automatically because it comes from typeof.
                ThreadForm form = new ThreadForm(typeof(FormSOProcessing).AssemblyQualifiedName, entities, dbSetting);
                form.Show();
            }
        }
	}
}
