// Written for round 14: Management Studio's "Fix Bank Transactions" window (FormStudio's
// barBtnFixBankTransactions), which is not part of the project. Its texts
// (FixBankTransFormStringId) name its two jobs:
// - Fix Bank Transactions: the documents that move money through a bank (A/R and A/P payments,
//   refunds and deposits, and the cash transactions: cash sales and cash purchases, whose payments
//   go to the bank) dated in the range are loaded and saved again through their own command or
//   data access, as FormRebuildGLTrans and FormRepostSalesPurchaseStockTrans save them, so their
//   bank postings are rebuilt.
// - Fix Bank Charges: the A/R and A/P payments and refunds in the range that pay through a payment
//   method with a bank charge percentage get each such detail's bank charge worked out again by
//   the document's own rule (its detail handler sets BankCharge from the payment method when the
//   paid amount is set), then are saved again.

using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Fixes
{
    public class FormFixBankTrans : FormFixProgress
    {
        /// <summary>The payment methods that carry a bank charge percentage.</summary>
        internal const string ChargedPaymentMethodSQL = "SELECT PaymentMethod FROM PaymentMethod WHERE BankChargePercent<>0";

        private DevExpress.XtraEditors.CheckEdit chkedtAllowByPassTaxTransSeverity;
        private HashSet<string> myChargedPaymentMethods;

        public FormFixBankTrans(DBSetting dbSetting) : base(dbSetting)
        {
            this.Text = "Fix Bank Transactions";
            AddDateRange();
            chkedtAllowByPassTaxTransSeverity = AddOption("chkedtAllowByPassTaxTransSeverity", "Allow bypass tax transaction severity", false);
            chkedtAllowByPassTaxTransSeverity.Visible = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.UseTaxType());
            AddButton("sbtnFixBankTrans", "Fix Bank Transactions", sbtnFixBankTrans_Click);
            AddButton("sbtnFixBankCharges", "Fix Bank Charges", sbtnFixBankCharges_Click);
            AddProgressRows();
        }

        private void sbtnFixBankTrans_Click(object sender, EventArgs e)
        {
            if (!CheckAdmin(FixBankTransFormStringId.ErrorMessage_AdminCanPerformThisFunc))
                return;
            RunFix(FixBankTransFormStringId.ShowMessage_SuccessFixBankTrans, RepostBankTransactions);
        }

        private void sbtnFixBankCharges_Click(object sender, EventArgs e)
        {
            if (!CheckAdmin(FixBankTransFormStringId.ErrorMessage_AdminCanPerformThisFunc))
                return;
            RunFix(FixBankTransFormStringId.ShowMessage_SuccessFixBankCharges, FixBankCharges);
        }

        private bool NoSalesCreditControl(Invoicing.Sales.CreditControl creditControl, Invoicing.InvoicingDocument doc)
        {
            return true;
        }

        private bool NoPurchaseCreditControl(Invoicing.Purchase.CreditControl creditControl, Invoicing.InvoicingDocument doc)
        {
            return true;
        }

        private void RepostBankTransactions()
        {
            bool byPass = chkedtAllowByPassTaxTransSeverity.Checked;

            ARAP.ARPayment.ARPaymentDataAccess arPayment = ARAP.ARPayment.ARPaymentDataAccess.Create(myDBSetting);
            arPayment.AllowByPassTaxTransSeverity = byPass;
            ForEachDocumentInRange("ARPayment", FixBankTransFormStringId.RepostARPayment, docKey =>
            {
                ARAP.ARPayment.ARPaymentEntity doc = arPayment.GetARPayment(docKey);
                arPayment.SaveARPayment(doc, doc.LastModifiedUserID);
            });

            ARAP.ARRefund.ARRefundDataAccess arRefund = ARAP.ARRefund.ARRefundDataAccess.Create(myDBSetting);
            arRefund.AllowByPassTaxTransSeverity = byPass;
            ForEachDocumentInRange("ARRefund", FixBankTransFormStringId.RepostARRefund, docKey =>
            {
                ARAP.ARRefund.ARRefundEntity doc = arRefund.GetARRefund(docKey);
                arRefund.SaveARRefund(doc, doc.LastModifiedUserID);
            });

            ARAP.ARDeposit.ARDepositCommand arDeposit = ARAP.ARDeposit.ARDepositCommand.Create(myDBSetting);
            arDeposit.AllowByPassTaxTransSeverity = byPass;
            ForEachDocumentInRange("ARDeposit", FixBankTransFormStringId.RepostARDeposit, docKey =>
            {
                ARAP.ARDeposit.ARDeposit doc = arDeposit.Edit(docKey);
                doc.Description = doc.Description;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            });

            ARAP.APPayment.APPaymentDataAccess apPayment = ARAP.APPayment.APPaymentDataAccess.Create(myDBSetting);
            apPayment.AllowByPassTaxTransSeverity = byPass;
            ForEachDocumentInRange("APPayment", FixBankTransFormStringId.RepostAPPayment, docKey =>
            {
                ARAP.APPayment.APPaymentEntity doc = apPayment.GetAPPayment(docKey);
                apPayment.SaveAPPayment(doc, doc.LastModifiedUserID);
            });

            ARAP.APRefund.APRefundDataAccess apRefund = ARAP.APRefund.APRefundDataAccess.Create(myDBSetting);
            apRefund.AllowByPassTaxTransSeverity = byPass;
            ForEachDocumentInRange("APRefund", FixBankTransFormStringId.RepostAPRefund, docKey =>
            {
                ARAP.APRefund.APRefundEntity doc = apRefund.GetAPRefund(docKey);
                apRefund.SaveAPRefund(doc, doc.LastModifiedUserID);
            });

            ARAP.APDeposit.APDepositCommand apDeposit = ARAP.APDeposit.APDepositCommand.Create(myDBSetting);
            apDeposit.AllowByPassTaxTransSeverity = byPass;
            ForEachDocumentInRange("APDeposit", FixBankTransFormStringId.RepostAPDeposit, docKey =>
            {
                ARAP.APDeposit.APDeposit doc = apDeposit.Edit(docKey);
                doc.Description = doc.Description;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            });

            // Cash sales and cash purchases are saved as FormRepostSalesPurchaseStockTrans saves
            // them, with credit control and suspended accounts allowed.
            Invoicing.Sales.CashSale.CashSaleCommand cashSale = Invoicing.Sales.CashSale.CashSaleCommand.Create(myDBSetting);
            cashSale.AllowByPassTaxTransSeverity = byPass;
            ForEachDocumentInRange("CS", FixBankTransFormStringId.RepostCashTransaction, docKey =>
            {
                Invoicing.Sales.CashSale.CashSale doc = cashSale.Edit(docKey);
                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoSalesCreditControl;
                doc.ViolateOverdueLimitEvent += NoSalesCreditControl;
                doc.Description = doc.Description;
                doc.RecalculateMemberPoint = false;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            });

            Invoicing.Purchase.CashPurchase.CashPurchaseCommand cashPurchase = Invoicing.Purchase.CashPurchase.CashPurchaseCommand.Create(myDBSetting);
            cashPurchase.AllowByPassTaxTransSeverity = byPass;
            ForEachDocumentInRange("CP", FixBankTransFormStringId.RepostCashTransaction, docKey =>
            {
                Invoicing.Purchase.CashPurchase.CashPurchase doc = cashPurchase.Edit(docKey);
                doc.IsAllowSuspendedAcc = true;
                doc.ViolateCreditLimitEvent += NoPurchaseCreditControl;
                doc.ViolateOverdueLimitEvent += NoPurchaseCreditControl;
                doc.Description = doc.Description;
                doc.KeepLastModifiedInfo = true;
                doc.Save();
            });
        }

        /// <summary>
        /// The documents of a payment table in the range with a detail paid through a method that
        /// has a bank charge percentage.
        /// </summary>
        internal static string ChargedDocumentSQL(string table)
        {
            return "SELECT DocKey, DocNo FROM " + table + " WHERE DocDate>=@FromDate AND DocDate<=@ToDate AND DocKey IN (SELECT DocKey FROM " + table +
                "DTL WHERE PaymentMethod IN (" + ChargedPaymentMethodSQL + ")) ORDER BY DocDate, DocNo";
        }

        /// <summary>
        /// Sets each detail's paid amount to itself where its payment method has a bank charge
        /// percentage: the document's detail handler then works the bank charge out again from
        /// the payment method.
        /// </summary>
        internal static int RecalculateBankCharges(DataTable detail, ICollection<string> chargedPaymentMethods)
        {
            int count = 0;
            foreach (DataRow row in detail.Rows)
            {
                if (row.RowState == DataRowState.Deleted || !chargedPaymentMethods.Contains(row["PaymentMethod"].ToString()))
                    continue;
                row["PaymentAmt"] = row["PaymentAmt"];
                count++;
            }
            return count;
        }

        private void FixBankCharges()
        {
            myChargedPaymentMethods = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in myDBSetting.GetDataTable(ChargedPaymentMethodSQL, false).Rows)
                myChargedPaymentMethods.Add(row["PaymentMethod"].ToString());
            bool byPass = chkedtAllowByPassTaxTransSeverity.Checked;

            ARAP.ARPayment.ARPaymentDataAccess arPayment = ARAP.ARPayment.ARPaymentDataAccess.Create(myDBSetting);
            arPayment.AllowByPassTaxTransSeverity = byPass;
            ForEachDocument(ChargedDocumentSQL("ARPayment"), FixBankTransFormStringId.RepostARPayment, docKey =>
            {
                ARAP.ARPayment.ARPaymentEntity doc = arPayment.GetARPayment(docKey);
                RecalculateBankCharges(doc.ARPaymentDTLTable, myChargedPaymentMethods);
                arPayment.SaveARPayment(doc, doc.LastModifiedUserID);
            }, DateParameters());

            ARAP.ARRefund.ARRefundDataAccess arRefund = ARAP.ARRefund.ARRefundDataAccess.Create(myDBSetting);
            arRefund.AllowByPassTaxTransSeverity = byPass;
            ForEachDocument(ChargedDocumentSQL("ARRefund"), FixBankTransFormStringId.RepostARRefund, docKey =>
            {
                ARAP.ARRefund.ARRefundEntity doc = arRefund.GetARRefund(docKey);
                RecalculateBankCharges(doc.ARRefundDTLTable, myChargedPaymentMethods);
                arRefund.SaveARRefund(doc, doc.LastModifiedUserID);
            }, DateParameters());

            ARAP.APPayment.APPaymentDataAccess apPayment = ARAP.APPayment.APPaymentDataAccess.Create(myDBSetting);
            apPayment.AllowByPassTaxTransSeverity = byPass;
            ForEachDocument(ChargedDocumentSQL("APPayment"), FixBankTransFormStringId.RepostAPPayment, docKey =>
            {
                ARAP.APPayment.APPaymentEntity doc = apPayment.GetAPPayment(docKey);
                RecalculateBankCharges(doc.APPaymentDTLTable, myChargedPaymentMethods);
                apPayment.SaveAPPayment(doc, doc.LastModifiedUserID);
            }, DateParameters());

            ARAP.APRefund.APRefundDataAccess apRefund = ARAP.APRefund.APRefundDataAccess.Create(myDBSetting);
            apRefund.AllowByPassTaxTransSeverity = byPass;
            ForEachDocument(ChargedDocumentSQL("APRefund"), FixBankTransFormStringId.RepostAPRefund, docKey =>
            {
                ARAP.APRefund.APRefundEntity doc = apRefund.GetAPRefund(docKey);
                RecalculateBankCharges(doc.APRefundDTLTable, myChargedPaymentMethods);
                apRefund.SaveAPRefund(doc, doc.LastModifiedUserID);
            }, DateParameters());
        }
    }
}
