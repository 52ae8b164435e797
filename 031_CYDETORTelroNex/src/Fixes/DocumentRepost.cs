// Written for round 14: how FormFixBankTrans and FormRepostGLARAPTrans save a document again so its
// postings are rebuilt, one method a document type, each through the document's own command or
// data access and in the way FormRebuildGLTrans (A/R, A/P, cash book, journal) and
// FormRepostSalesPurchaseStockTrans (cash sale, cash purchase) do it. Each returns the action for
// one document key; the command or data access is made once, when the action is made.

using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Fixes
{
    /// <summary>
    /// Nothing here catches exceptions, so a failing load or save inside a returned action ends the
    /// caller's loop over keys. Documents saved before that key stay saved.
    /// </summary>
    internal static class DocumentRepost
    {
        // Saved with the stored last-modified user, so the repost is not recorded as an edit.
        internal static Action<long> ARInvoice(DBSetting dbSetting, bool byPassTax)
        {
            // The bypass flag is read once, when the factory runs. Ticking or clearing the
            // caller's checkbox later does not reach an action that already exists.
            ARAP.ARInvoice.ARInvoiceDataAccess da = ARAP.ARInvoice.ARInvoiceDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = byPassTax;
            // Nothing is changed between the load and the save of the same key.
            return docKey => { ARAP.ARInvoice.ARInvoiceEntity doc = da.GetARInvoice(docKey); da.SaveARInvoice(doc, doc.LastModifiedUserID); };
        }

        /// <summary>
        /// Same load-then-save shape as ARInvoice, for ARDN documents.
        /// </summary>
        internal static Action<long> ARDN(DBSetting dbSetting, bool byPassTax)
        {
            ARAP.ARDN.ARDNDataAccess da = ARAP.ARDN.ARDNDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = byPassTax;
            return docKey => { ARAP.ARDN.ARDNEntity doc = da.GetARDN(docKey); da.SaveARDN(doc, doc.LastModifiedUserID); };
        }

        /// <summary>
        /// Same shape as ARInvoice, for ARCN documents.
        /// </summary>
        internal static Action<long> ARCN(DBSetting dbSetting, bool byPassTax)
        {
            ARAP.ARCN.ARCNDataAccess da = ARAP.ARCN.ARCNDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = byPassTax;
            return docKey => { ARAP.ARCN.ARCNEntity doc = da.GetARCN(docKey); da.SaveARCN(doc, doc.LastModifiedUserID); };
        }

        /// <summary>beforeSave, when given, gets the payment's detail table before the save.</summary>
        internal static Action<long> ARPayment(DBSetting dbSetting, bool byPassTax, Action<DataTable> beforeSave = null)
        {
            ARAP.ARPayment.ARPaymentDataAccess da = ARAP.ARPayment.ARPaymentDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = byPassTax;
            // Any change the hook makes to detail rows is part of what SaveARPayment writes.
            // FormFixBankTrans uses this to set PaymentAmt to itself on rows paid through a
            // charged payment method. Left null, this is a plain resave like ARInvoice.
            return docKey =>
            {
                ARAP.ARPayment.ARPaymentEntity doc = da.GetARPayment(docKey);
                if (beforeSave != null) beforeSave(doc.ARPaymentDTLTable);
                da.SaveARPayment(doc, doc.LastModifiedUserID);
            };
        }

        internal static Action<long> ARRefund(DBSetting dbSetting, bool byPassTax, Action<DataTable> beforeSave = null)
        {
            // Same shape as ARPayment, but the hook gets the refund's detail table.
            ARAP.ARRefund.ARRefundDataAccess da = ARAP.ARRefund.ARRefundDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = byPassTax;
            return docKey =>
            {
                ARAP.ARRefund.ARRefundEntity doc = da.GetARRefund(docKey);
                if (beforeSave != null) beforeSave(doc.ARRefundDTLTable);
                da.SaveARRefund(doc, doc.LastModifiedUserID);
            };
        }

        /// <summary>
        /// The AP factories repeat the AR ones on the AP data access classes.
        /// </summary>
        internal static Action<long> APInvoice(DBSetting dbSetting, bool byPassTax)
        {
            ARAP.APInvoice.APInvoiceDataAccess da = ARAP.APInvoice.APInvoiceDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = byPassTax;
            return docKey => { ARAP.APInvoice.APInvoiceEntity doc = da.GetAPInvoice(docKey); da.SaveAPInvoice(doc, doc.LastModifiedUserID); };
        }

        internal static Action<long> APDN(DBSetting dbSetting, bool byPassTax)
        {
            ARAP.APDN.APDNDataAccess da = ARAP.APDN.APDNDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = byPassTax;
            return docKey => { ARAP.APDN.APDNEntity doc = da.GetAPDN(docKey); da.SaveAPDN(doc, doc.LastModifiedUserID); };
        }

        internal static Action<long> APCN(DBSetting dbSetting, bool byPassTax)
        {
            ARAP.APCN.APCNDataAccess da = ARAP.APCN.APCNDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = byPassTax;
            return docKey => { ARAP.APCN.APCNEntity doc = da.GetAPCN(docKey); da.SaveAPCN(doc, doc.LastModifiedUserID); };
        }

        internal static Action<long> APPayment(DBSetting dbSetting, bool byPassTax, Action<DataTable> beforeSave = null)
        {
            ARAP.APPayment.APPaymentDataAccess da = ARAP.APPayment.APPaymentDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = byPassTax;
            // The hook runs on APPaymentDTLTable; FormFixBankTrans passes the same recalculation
            // here as for AR payments.
            return docKey =>
            {
                ARAP.APPayment.APPaymentEntity doc = da.GetAPPayment(docKey);
                if (beforeSave != null) beforeSave(doc.APPaymentDTLTable);
                da.SaveAPPayment(doc, doc.LastModifiedUserID);
            };
        }

        internal static Action<long> APRefund(DBSetting dbSetting, bool byPassTax, Action<DataTable> beforeSave = null)
        {
            ARAP.APRefund.APRefundDataAccess da = ARAP.APRefund.APRefundDataAccess.Create(dbSetting);
            da.AllowByPassTaxTransSeverity = byPassTax;
            return docKey =>
            {
                ARAP.APRefund.APRefundEntity doc = da.GetAPRefund(docKey);
                if (beforeSave != null) beforeSave(doc.APRefundDTLTable);
                da.SaveAPRefund(doc, doc.LastModifiedUserID);
            };
        }

        /// <summary>Contra takes no tax severity bypass, as in FormRebuildGLTrans.</summary>
        internal static Action<long> Contra(DBSetting dbSetting)
        {
            // AllowByPassTaxTransSeverity is never set on this data access, so contra saves keep
            // its own default.
            ARAP.Contra.ContraDataAccess da = ARAP.Contra.ContraDataAccess.Create(dbSetting);
            return docKey => { ARAP.Contra.ContraEntity doc = da.GetContra(docKey); da.SaveContra(doc, doc.LastModifiedUserID); };
        }

        // Command documents: a field set to itself marks the document changed, so Save posts it
        // again; the last-modified information is kept.
        internal static Action<long> ARDeposit(DBSetting dbSetting, bool byPassTax)
        {
            ARAP.ARDeposit.ARDepositCommand cmd = ARAP.ARDeposit.ARDepositCommand.Create(dbSetting);
            cmd.AllowByPassTaxTransSeverity = byPassTax;
            return docKey =>
            {
                // Each key gets its own document from Edit, while the command and its bypass flag
                // are shared by all keys.
                ARAP.ARDeposit.ARDeposit doc = cmd.Edit(docKey);
                doc.Description = doc.Description;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            };
        }

        internal static Action<long> APDeposit(DBSetting dbSetting, bool byPassTax)
        {
            ARAP.APDeposit.APDepositCommand cmd = ARAP.APDeposit.APDepositCommand.Create(dbSetting);
            cmd.AllowByPassTaxTransSeverity = byPassTax;
            return docKey =>
            {
                ARAP.APDeposit.APDeposit doc = cmd.Edit(docKey);
                doc.Description = doc.Description;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            };
        }

        internal static Action<long> CashBook(DBSetting dbSetting, bool byPassTax)
        {
            GL.CashBook.CashBookCommand cmd = GL.CashBook.CashBookCommand.Create(dbSetting);
            cmd.AllowByPassTaxTransSeverity = byPassTax;
            return docKey =>
            {
                GL.CashBook.CashBook doc = cmd.Edit(docKey);
                // For cash book documents, DealWith is the field set to itself, rather than
                // Description as in the other command documents.
                doc.DealWith = doc.DealWith;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            };
        }

        /// <summary>Old entries may not balance by project or department; they are let through.</summary>
        internal static Action<long> JournalEntry(DBSetting dbSetting, bool byPassTax)
        {
            GL.JournalEntry.JournalEntryCommand cmd = GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
            // This is set on the command before any Edit, so it holds for every journal entry the
            // action reposts.
            cmd.AllowNotBalanceByProjectDepartment = true;
            cmd.AllowByPassTaxTransSeverity = byPassTax;
            return docKey =>
            {
                GL.JournalEntry.JournalEntry doc = cmd.Edit(docKey);
                doc.Description = doc.Description;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            };
        }

        /// <summary>
        /// Returns true for any input. It and the purchase version below exist because sales and
        /// purchase documents raise their limit events with different CreditControl types.
        /// </summary>
        private static bool NoSalesCreditControl(Invoicing.Sales.CreditControl creditControl, Invoicing.InvoicingDocument doc)
        {
            return true;
        }

        private static bool NoPurchaseCreditControl(Invoicing.Purchase.CreditControl creditControl, Invoicing.InvoicingDocument doc)
        {
            return true;
        }

        /// <summary>Credit and overdue limits and suspended accounts never block the repost.</summary>
        internal static Action<long> CashSale(DBSetting dbSetting, bool byPassTax)
        {
            Invoicing.Sales.CashSale.CashSaleCommand cmd = Invoicing.Sales.CashSale.CashSaleCommand.Create(dbSetting);
            cmd.AllowByPassTaxTransSeverity = byPassTax;
            return docKey =>
            {
                Invoicing.Sales.CashSale.CashSale doc = cmd.Edit(docKey);
                doc.IsAllowSuspendedAcc = true;
                // The handlers are attached to this key's document only, after Edit, so each
                // document gets its own subscriptions.
                doc.ViolateCreditLimitEvent += NoSalesCreditControl;
                doc.ViolateOverdueLimitEvent += NoSalesCreditControl;
                doc.Description = doc.Description;
                // Only the cash sale action turns member point recalculation off; the cash
                // purchase action sets no such flag.
                doc.RecalculateMemberPoint = false;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            };
        }

        internal static Action<long> CashPurchase(DBSetting dbSetting, bool byPassTax)
        {
            Invoicing.Purchase.CashPurchase.CashPurchaseCommand cmd = Invoicing.Purchase.CashPurchase.CashPurchaseCommand.Create(dbSetting);
            cmd.AllowByPassTaxTransSeverity = byPassTax;
            return docKey =>
            {
                // Same steps as CashSale, with the purchase CreditControl handler for both limit
                // events.
                Invoicing.Purchase.CashPurchase.CashPurchase doc = cmd.Edit(docKey);
                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoPurchaseCreditControl;
                doc.ViolateOverdueLimitEvent += NoPurchaseCreditControl;
                doc.Description = doc.Description;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            };
        }
    }
}
