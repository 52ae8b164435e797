// Written for round 14: Management Studio's "Fix Bank Transactions" window (FormStudio's
// barBtnFixBankTransactions), which is not part of the project. Its texts
// (FixBankTransFormStringId) name its two jobs:
// - Fix Bank Transactions: the documents that move money through a bank (A/R and A/P payments,
//   refunds and deposits, and the cash transactions: cash sales and cash purchases, whose payments
//   go to the bank) dated in the range are loaded and saved again through their own command or
//   data access, as FormRebuildGLTrans and FormRepostSalesPurchaseStockTrans save them, so their
//   bank postings are rebuilt (DocumentRepost).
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

        public FormFixBankTrans(DBSetting dbSetting) : base(dbSetting)
        {
            this.Text = "Fix Bank Transactions";
            AddDateRange();
            chkedtAllowByPassTaxTransSeverity = AddByPassTaxOption();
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

        private void RepostBankTransactions()
        {
            bool byPass = chkedtAllowByPassTaxTransSeverity.Checked;
            ForEachDocumentInRange("ARPayment", FixBankTransFormStringId.RepostARPayment, DocumentRepost.ARPayment(myDBSetting, byPass));
            ForEachDocumentInRange("ARRefund", FixBankTransFormStringId.RepostARRefund, DocumentRepost.ARRefund(myDBSetting, byPass));
            ForEachDocumentInRange("ARDeposit", FixBankTransFormStringId.RepostARDeposit, DocumentRepost.ARDeposit(myDBSetting, byPass));
            ForEachDocumentInRange("APPayment", FixBankTransFormStringId.RepostAPPayment, DocumentRepost.APPayment(myDBSetting, byPass));
            ForEachDocumentInRange("APRefund", FixBankTransFormStringId.RepostAPRefund, DocumentRepost.APRefund(myDBSetting, byPass));
            ForEachDocumentInRange("APDeposit", FixBankTransFormStringId.RepostAPDeposit, DocumentRepost.APDeposit(myDBSetting, byPass));
            ForEachDocumentInRange("CS", FixBankTransFormStringId.RepostCashTransaction, DocumentRepost.CashSale(myDBSetting, byPass));
            ForEachDocumentInRange("CP", FixBankTransFormStringId.RepostCashTransaction, DocumentRepost.CashPurchase(myDBSetting, byPass));
        }

        /// <summary>
        /// The condition on a payment table's documents: a detail paid through a method that has a
        /// bank charge percentage.
        /// </summary>
        private static string Charged(string table)
        {
            return "DocKey IN (SELECT DocKey FROM " + table + "DTL WHERE PaymentMethod IN (" + ChargedPaymentMethodSQL + "))";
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
            HashSet<string> charged = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in myDBSetting.GetDataTable(ChargedPaymentMethodSQL, false).Rows)
                charged.Add(row["PaymentMethod"].ToString());
            Action<DataTable> recalculate = detail => RecalculateBankCharges(detail, charged);
            bool byPass = chkedtAllowByPassTaxTransSeverity.Checked;
            ForEachDocumentInRange("ARPayment", FixBankTransFormStringId.RepostARPayment, DocumentRepost.ARPayment(myDBSetting, byPass, recalculate), Charged("ARPayment"));
            ForEachDocumentInRange("ARRefund", FixBankTransFormStringId.RepostARRefund, DocumentRepost.ARRefund(myDBSetting, byPass, recalculate), Charged("ARRefund"));
            ForEachDocumentInRange("APPayment", FixBankTransFormStringId.RepostAPPayment, DocumentRepost.APPayment(myDBSetting, byPass, recalculate), Charged("APPayment"));
            ForEachDocumentInRange("APRefund", FixBankTransFormStringId.RepostAPRefund, DocumentRepost.APRefund(myDBSetting, byPass, recalculate), Charged("APRefund"));
        }
    }
}
