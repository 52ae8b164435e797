/*
 * Registers document handlers in shared registries so that other code can open, edit or create
 * documents without referencing each form directly. One method passes the static ViewDocument,
 * EditDocument and NewDocument methods of the form command classes to
 * AccountingDocumentDispatcher. Another keys EditTempDocument methods by a short document code in
 * FormTempDocument. Two more subscribe to events: saving a user-defined-field table triggers a
 * database view update for that table, and a sales order command starting its business flow loads
 * order-processing data and opens a FormSOProcessing window. All members are private static parts
 * of the partial Startup class and keep no fields of their own.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.APDeposit;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.APRefund;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.ARDeposit;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.ARAP.ARRefund;
using CYDETOR.TelroNex.ARAP.Contra;
using CYDETOR.TelroNex.BusinessFlow.SOProcessing;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GiftRule;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase.CancelPO;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption;
using CYDETOR.TelroNex.Invoicing.Sales.CancelSO;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.Stock.StockUOMConversion;
using CYDETOR.TelroNex.Stock.StockUpdateCost;
using CYDETOR.TelroNex.Stock.StockWriteOff;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Text;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.MainEntry {
	public partial class Startup {
		/// <summary>
		/// Gives AccountingDocumentDispatcher one handler per document kind, grouped as ledger
		/// entries, receivables, payables, stock, sales, purchases and gift rules. Every kind gets
		/// a view handler. Only the payment, refund and deposit kinds, on both the receivable and
		/// payable side, also get edit and new handlers, so this method registers nothing for
		/// editing or creating any other kind.
		/// </summary>
		private static void RegisterDocumentDispatcher() {
			// The cash book gets a single view handler here, although two temp-document codes in
			// RegisterEditTempDocument route to the same command class.
			AccountingDocumentDispatcher.RegisterViewCashBookEntry(new ViewDocumentDelegate(FormCashBookCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewJournalEntry(new ViewDocumentDelegate(FormJournalEntryCmd.ViewDocument));
			// The revaluation and unrealized gain/loss commands are named through a namespace path
			// relative to CYDETOR.TelroNex, because no using directive above imports them. The
			// Manufacturing types further down are referenced the same way.
			AccountingDocumentDispatcher.RegisterViewForeignCurrencyRevaluation(new ViewDocumentDelegate(ForeignCurrencyRevaluation.FormForeignCurrencyRevaluationCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewUnrealizedGainLoss(new ViewDocumentDelegate(UnrealizedGainLoss.FormUnrealizedGainLossCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewARInvoice(new ViewDocumentDelegate(FormARInvoiceCmd.ViewDocument));

			AccountingDocumentDispatcher.RegisterViewARPayment(new ViewDocumentDelegate(FormARPaymentCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewARCN(new ViewDocumentDelegate(FormARCNCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewARDN(new ViewDocumentDelegate(FormARDNCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewARRefund(new ViewDocumentDelegate(FormARRefundCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewARAPContra(new ViewDocumentDelegate(FormContraCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewARDeposit(new ViewDocumentDelegate(FormARDepositCmd.ViewDocument));

			AccountingDocumentDispatcher.RegisterViewAPInvoice(new ViewDocumentDelegate(FormAPInvoiceCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewAPPayment(new ViewDocumentDelegate(FormAPPaymentCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewAPCN(new ViewDocumentDelegate(FormAPCNCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewAPDN(new ViewDocumentDelegate(FormAPDNCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewAPRefund(new ViewDocumentDelegate(FormAPRefundCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewAPDeposit(new ViewDocumentDelegate(FormAPDepositCmd.ViewDocument));

			// Edit handlers are wrapped in the same ViewDocumentDelegate type as view handlers, so
			// each EditDocument must have the same signature as ViewDocument. If either signature
			// changes, the delegate construction stops compiling.
			AccountingDocumentDispatcher.RegisterEditARPayment(new ViewDocumentDelegate(FormARPaymentCmd.EditDocument));
			AccountingDocumentDispatcher.RegisterEditARRefund(new ViewDocumentDelegate(FormARRefundCmd.EditDocument));
			AccountingDocumentDispatcher.RegisterEditARDeposit(new ViewDocumentDelegate(FormARDepositCmd.EditDocument));

			AccountingDocumentDispatcher.RegisterEditAPPayment(new ViewDocumentDelegate(FormAPPaymentCmd.EditDocument));  
			AccountingDocumentDispatcher.RegisterEditAPRefund(new ViewDocumentDelegate(FormAPRefundCmd.EditDocument));
			AccountingDocumentDispatcher.RegisterEditAPDeposit(new ViewDocumentDelegate(FormAPDepositCmd.EditDocument));

			// New handlers are wrapped in NewDocumentDelegate, a separate delegate type, so
			// NewDocument signatures are checked against it rather than against
			// ViewDocumentDelegate.
			AccountingDocumentDispatcher.RegisterNewARPayment(new NewDocumentDelegate(FormARPaymentCmd.NewDocument));
			AccountingDocumentDispatcher.RegisterNewARRefund(new NewDocumentDelegate(FormARRefundCmd.NewDocument));
			AccountingDocumentDispatcher.RegisterNewARDeposit(new NewDocumentDelegate(FormARDepositCmd.NewDocument));

			AccountingDocumentDispatcher.RegisterNewAPPayment(new NewDocumentDelegate(FormAPPaymentCmd.NewDocument));
			AccountingDocumentDispatcher.RegisterNewAPRefund(new NewDocumentDelegate(FormAPRefundCmd.NewDocument));
			AccountingDocumentDispatcher.RegisterNewAPDeposit(new NewDocumentDelegate(FormAPDepositCmd.NewDocument));

			// There are nine stock view handlers, counting the two Manufacturing assembly
			// commands. Each of the nine also has a temp-document code near the end of
			// RegisterEditTempDocument.
			AccountingDocumentDispatcher.RegisterViewStockAdjustment(new ViewDocumentDelegate(FormStockAdjustmentCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewStockAssembly(new ViewDocumentDelegate(Manufacturing.StockAssembly.FormStockAssemblyCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewStockAssemblyOrder(new ViewDocumentDelegate(Manufacturing.StockAssemblyOrder.FormStockAssemblyOrderCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewStockIssue(new ViewDocumentDelegate(FormStockIssueCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewStockReceive(new ViewDocumentDelegate(FormStockReceiveCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewStockTransfer(new ViewDocumentDelegate(FormStockTransferCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewStockUOMConversion(new ViewDocumentDelegate(FormStockUOMConversionCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewStockUpdateCost(new ViewDocumentDelegate(FormStockUpdateCostCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewStockWriteOff(new ViewDocumentDelegate(FormStockWriteOffCmd.ViewDocument));

			// Sales documents, from quotation through consignment, plus the two bonus point
			// documents, get view handlers only.
			AccountingDocumentDispatcher.RegisterViewQuotation(new ViewDocumentDelegate(FormQuotationCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewSalesOrder(new ViewDocumentDelegate(FormSalesOrderCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewDeliveryOrder(new ViewDocumentDelegate(FormDeliveryOrderCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewInvoice(new ViewDocumentDelegate(FormInvoiceCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewCashSale(new ViewDocumentDelegate(FormCashSaleCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewCreditNote(new ViewDocumentDelegate(FormCreditNoteCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewDebitNote(new ViewDocumentDelegate(FormDebitNoteCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewCancelSO(new ViewDocumentDelegate(FormCancelSOCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewDeliveryReturn(new ViewDocumentDelegate(FormDeliveryReturnCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewConsignment(new ViewDocumentDelegate(FormConsignmentCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewBonusPointAdjustment(new ViewDocumentDelegate(FormBonusPointAdjustmentCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewBonusPointRedemption(new ViewDocumentDelegate(FormBonusPointRedemptionCmd.ViewDocument));

			// Purchase documents likewise get view handlers only. Each of the nine also appears in
			// the temp-document table under its own code.
			AccountingDocumentDispatcher.RegisterViewRequestQuotation(new ViewDocumentDelegate(FormRequestQuotationCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewPurchaseOrder(new ViewDocumentDelegate(FormPurchaseOrderCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewGoodsReceived(new ViewDocumentDelegate(FormGoodsReceivedNoteCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewPurchaseInvoice(new ViewDocumentDelegate(FormPurchaseInvoiceCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewCashPurchase(new ViewDocumentDelegate(FormCashPurchaseCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewPurchaseReturn(new ViewDocumentDelegate(FormPurchaseReturnCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewCancelPO(new ViewDocumentDelegate(FormCancelPOCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewGoodsReturn(new ViewDocumentDelegate(FormGoodsReturnCmd.ViewDocument));
			AccountingDocumentDispatcher.RegisterViewSupplierConsignment(new ViewDocumentDelegate(FormSupplierConsignmentCmd.ViewDocument));

			// Gift rules get a view handler but, unlike most kinds, have no code in
			// RegisterEditTempDocument.
			AccountingDocumentDispatcher.RegisterViewGiftRule(new ViewDocumentDelegate(FormGiftRuleCmd.ViewDocument));
		}
		
		/// <summary>
		/// Maps each two-letter document code to the EditTempDocument method of one form command.
		/// FormTempDocument then picks the editor for a stored temporary document by that code. The
		/// codes are passed exactly as written, so how letter case or an unregistered code is
		/// handled depends on FormTempDocument's lookup. A new document type that should be
		/// editable as a temporary document needs an entry here as well as in
		/// RegisterDocumentDispatcher.
		/// </summary>
		private static void RegisterEditTempDocument() {
			FormTempDocument.RegisterEditTempDocumentDelegate("RI", new EditTempDocumentDelegate(FormARInvoiceCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("RP", new EditTempDocumentDelegate(FormARPaymentCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("RC", new EditTempDocumentDelegate(FormARCNCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("RD", new EditTempDocumentDelegate(FormARDNCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("RF", new EditTempDocumentDelegate(FormARRefundCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("CT", new EditTempDocumentDelegate(FormContraCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("RS", new EditTempDocumentDelegate(FormARDepositCmd.EditTempDocument));

			FormTempDocument.RegisterEditTempDocumentDelegate("PB", new EditTempDocumentDelegate(FormAPInvoiceCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("PP", new EditTempDocumentDelegate(FormAPPaymentCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("PC", new EditTempDocumentDelegate(FormAPCNCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("PD", new EditTempDocumentDelegate(FormAPDNCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("PF", new EditTempDocumentDelegate(FormAPRefundCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("PS", new EditTempDocumentDelegate(FormAPDepositCmd.EditTempDocument));

			// OR and PV both map to FormCashBookCmd.EditTempDocument, so temporary documents under
			// either code open in the same cash book editor.
			FormTempDocument.RegisterEditTempDocumentDelegate("OR", new EditTempDocumentDelegate(FormCashBookCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("PV", new EditTempDocumentDelegate(FormCashBookCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("JE", new EditTempDocumentDelegate(FormJournalEntryCmd.EditTempDocument));

			FormTempDocument.RegisterEditTempDocumentDelegate("QT", new EditTempDocumentDelegate(FormQuotationCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("SO", new EditTempDocumentDelegate(FormSalesOrderCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("DO", new EditTempDocumentDelegate(FormDeliveryOrderCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("IV", new EditTempDocumentDelegate(FormInvoiceCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("CS", new EditTempDocumentDelegate(FormCashSaleCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("CN", new EditTempDocumentDelegate(FormCreditNoteCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("DN", new EditTempDocumentDelegate(FormDebitNoteCmd.EditTempDocument));
			// XS goes to the cancel sales order command; its purchase counterpart XP appears in
			// the next group.
			FormTempDocument.RegisterEditTempDocumentDelegate("XS", new EditTempDocumentDelegate(FormCancelSOCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("DR", new EditTempDocumentDelegate(FormDeliveryReturnCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("CG", new EditTempDocumentDelegate(FormConsignmentCmd.EditTempDocument));

			FormTempDocument.RegisterEditTempDocumentDelegate("RQ", new EditTempDocumentDelegate(FormRequestQuotationCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("PO", new EditTempDocumentDelegate(FormPurchaseOrderCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("GR", new EditTempDocumentDelegate(FormGoodsReceivedNoteCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("PI", new EditTempDocumentDelegate(FormPurchaseInvoiceCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("CP", new EditTempDocumentDelegate(FormCashPurchaseCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("PR", new EditTempDocumentDelegate(FormPurchaseReturnCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("XP", new EditTempDocumentDelegate(FormCancelPOCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("GT", new EditTempDocumentDelegate(FormGoodsReturnCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("SG", new EditTempDocumentDelegate(FormSupplierConsignmentCmd.EditTempDocument));

			// The bonus point documents are registered under BR for redemption and PA for
			// adjustment.
			FormTempDocument.RegisterEditTempDocumentDelegate("BR", new EditTempDocumentDelegate(FormBonusPointRedemptionCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("PA", new EditTempDocumentDelegate(FormBonusPointAdjustmentCmd.EditTempDocument));

			// Stock codes end the table, including AS and AO, which route to the two Manufacturing
			// commands.
			FormTempDocument.RegisterEditTempDocumentDelegate("SA", new EditTempDocumentDelegate(FormStockAdjustmentCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("SI", new EditTempDocumentDelegate(FormStockIssueCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("AS", new EditTempDocumentDelegate(Manufacturing.StockAssembly.FormStockAssemblyCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("AO", new EditTempDocumentDelegate(Manufacturing.StockAssemblyOrder.FormStockAssemblyOrderCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("SR", new EditTempDocumentDelegate(FormStockReceiveCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("ST", new EditTempDocumentDelegate(FormStockTransferCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("UC", new EditTempDocumentDelegate(FormStockUOMConversionCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("UT", new EditTempDocumentDelegate(FormStockUpdateCostCmd.EditTempDocument));
			FormTempDocument.RegisterEditTempDocumentDelegate("WO", new EditTempDocumentDelegate(FormStockWriteOffCmd.EditTempDocument));
		}

		/// <summary>
		/// Subscribes with +=, so each call adds another handler. Running this twice would update
		/// the views twice after every save.
		/// </summary>
		private static void RegisterAfterSaveUDF() {
			UDFTable.AfterSaveUDF += new AfterSaveUDFEventHandler(UDFTable_AfterSaveUDF);
		}

		/// <summary>
		/// Handler for UDFTable.AfterSaveUDF. It receives the database settings and the name of the
		/// table whose user-defined fields were just saved.
		/// </summary>
		private static void UDFTable_AfterSaveUDF(DBSetting dbSetting, string tableName) {
			// Builds a view updater for the same database and wraps the table name in a
			// one-element array, so the update request names just that one table. For example,
			// saving fields on table X calls Update with { "X" }.
			UpdateDatabaseView.Create(dbSetting).Update(new string[] { tableName });
		}
		
		/// <summary>
		/// Connects two command events to their handlers. As with RegisterAfterSaveUDF, a repeated
		/// call subscribes again, so the handler would then run more than once per event.
		/// </summary>
		private static void RegisterBusinessFlow() {
			// The event on SalesOrderCommand is spelled StartBussinessFlowEvent. Its handler must
			// match StartBusinessFlowEventHandler, which StartBusinessFlow does by taking a
			// DBSetting and a long document key.
			Invoicing.Sales.SalesOrder.SalesOrderCommand.StartBussinessFlowEvent += new StartBusinessFlowEventHandler(StartBusinessFlow);
			// The assembly order command uses its own Manufacturing.StartBusinessFlowDelegate type
			// and a separate handler, StartAssemblyOrderProcessing.
			Manufacturing.StockAssemblyOrder.StockAssemblyOrderCommand.StartBusinessFlow += new Manufacturing.StartBusinessFlowDelegate(StartAssemblyOrderProcessing);
		}

		/// <summary>
		/// Opens the order-processing window for the sales order identified by docKey. A missing
		/// record and an AppException both end in an error message and no window, rather than an
		/// exception. Exceptions of other types are not caught here and propagate to whoever raised
		/// the event.
		/// </summary>
		private static void StartBusinessFlow(DBSetting dbSetting, long docKey) {
			SOProcessingDataAccess dataAccess = SOProcessingDataAccess.Create(dbSetting);
			// Starts as null so that the check after the try block also covers a load that threw
			// before the assignment.
			SOProcessingEntities entities = null;
			try {
				entities = dataAccess.LoadOrderProcessing(docKey);
				// A null result means no processing data was found for docKey. The message is
				// shown, entities stays null, and the window below is skipped.
				if (entities == null)
					AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_CannotFindRecord));
			}
			catch (AppException e) {
				// Only the exception's message reaches the user. Entities is still null here
				// because the assignment never completed.
				AppMessage.ShowErrorMessage(e.Message);
			}

			// Both the success path and the two failure paths reach this check; only a successful
			// load passes it.
			if (entities != null) {
				// The form is identified by its assembly-qualified type name instead of being
				// instantiated here. ThreadForm receives the loaded entities and dbSetting as an
				// object array, in that order.
				ThreadForm form = new ThreadForm(typeof(FormSOProcessing).AssemblyQualifiedName, new object[] { entities, dbSetting });
				form.Show();
			}
		}
	}
}
