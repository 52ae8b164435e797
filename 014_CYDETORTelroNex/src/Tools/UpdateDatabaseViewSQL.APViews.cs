/*
 * Rebuilds the SQL Server views over the accounts payable tables. Each method first checks whether
 * its base table is affected and returns early if not, leaving the existing view as it is.
 * Otherwise it drops the view, gets the extra UDF column SQL for alias "A" from GetUDFSQLColumns,
 * and issues CREATE VIEW through ExecuteDDL. Header views (invoice, debit note, credit note,
 * refund, payment, deposit) are gated by IsAPDocumentTableAffected and join users, creditor,
 * currency and type or project views. Detail views are gated by IsTableAffected and read their DTL
 * table alone. The drop has to come before the create, because CREATE VIEW fails when the name
 * already exists.
 */
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Tools {
    public partial class UpdateDatabaseViewSQL : UpdateDatabaseView {
        /// <summary>
        ///  AP
        /// </summary>     
        #region UpdateAPInvoiceView
        private void UpdateAPInvoiceView() {
            // Header tables go through IsAPDocumentTableAffected, while the matching detail view
            // below uses IsTableAffected on the DTL table, so the two views of a document are
            // rebuilt independently.
            if (!IsAPDocumentTableAffected("APInvoice"))
                return;

            //Drop View
            DropView("vAPInvoice");

            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APInvoice");

            // udfSQL is spliced between the fixed column list and FROM, so it is either empty or
            // begins with its own comma and ends with whitespace before FROM. Users is joined
            // twice, as B and C, to resolve two different user IDs into names. LEFT OUTER JOIN
            // keeps invoices whose user, creditor or currency row is missing, with NULLs in those
            // columns. The names in the A columns, D.*, E.* and the UDF columns must all differ,
            // because SQL Server rejects a view with duplicate column names.
            string sql = "CREATE VIEW vAPInvoice AS\n" +
                "SELECT A.DocKey, A.DocNo, A.SupplierInvoiceNo, A.DocDate, A.DocDate2, A.TaxDate, A.Description, A.RefNo2, A.DisplayTerm, A.DueDate, A.Total, A.LocalTotal, A.PaymentAmt, A.LocalPaymentAmt, A.Outstanding," +
                "       A.CurrencyRate, A.ToTaxCurrencyRate, A.TaxDocNo, A.NetTotal, A.LocalNetTotal, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Total2, A.LocalTotal2, A.Note, A.Cancelled, A.LastModified, A.LastModifiedUserID," +
                "       B.UserName AS LastModifiedUserName, A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.SourceType," +
                "       A.SourceKey, A.InclusiveTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, D.*, E.*\n" + udfSQL + 
                "FROM APInvoice A\n" +
                "LEFT OUTER JOIN dbo.Users B ON (A.LastModifiedUserID = B.UserID)\n" +
                "LEFT OUTER JOIN dbo.Users C ON (A.CreatedUserID = C.UserID)\n" +
                "LEFT OUTER JOIN dbo.vCreditor D ON (A.CreditorCode = D.CreditorCode)\n" +
                "LEFT OUTER JOIN dbo.vCurrency E ON (A.CurrencyCode = E.CurrencyCode)";
            // Runs after the drop, so vAPInvoice does not exist until this statement succeeds.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateAPInvoiceDetailView
        /// <summary>
        /// Rebuilds vAPInvoiceDetail from APInvoiceDTL without any joins.
        /// </summary>
        private void UpdateAPInvoiceDetailView() {
            // The detail view's base table name is passed straight to IsTableAffected, not to the
            // AP document check.
            if (!IsTableAffected("APInvoiceDTL"))
                return;

            //Drop View
            DropView("vAPInvoiceDetail");

            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APInvoiceDTL");

            // Columns are unqualified here, which works because APInvoiceDTL is the only source.
            // The UDF columns still use the "A" alias given to GetUDFSQLColumns, and that alias
            // matches "FROM APInvoiceDTL A". TaxRate is exposed as DocTaxRate.
            string sql = "CREATE VIEW vAPInvoiceDetail AS\n" +
                "SELECT DocKey, DtlKey, SourceDtlKey, Seq, AccNo, ToAccountRate, Description, ProjNo, DeptNo, TaxType, TaxPermitNo, Tax, LocalTax, TaxAdjustment, LocalTaxAdjustment," +
                "       SubTotal, LocalSubTotal, Amount, NetAmount, LocalNetAmount, KnockOffAmount, TaxableAmt, LocalTaxableAmt, TaxCurrencyTaxableAmt, TaxRate AS DocTaxRate" + 
                "\n" + udfSQL + "FROM APInvoiceDTL A";
            // Executes the CREATE VIEW; as with every method here, the earlier DropView must have
            // removed any view of the same name.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateAPDebitNoteView
        /// <summary>
        /// Rebuilds vAPDebitNote from APDN with creditor, debit note type and currency lookups.
        /// </summary>
        private void UpdateAPDebitNoteView() {
            // APDN is the debit note header table checked for changes.
            if (!IsAPDocumentTableAffected("APDN"))
                return;

            //Drop View
            DropView("vAPDebitNote");

            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APDN");

            // Compared with the invoice view, this adds vDNType under alias E, so currency moves
            // to F. D.*, E.* and F.* bring every column of those views, so a column added to any
            // of them that clashes with another name here will break the CREATE VIEW.
            string sql = "CREATE VIEW vAPDebitNote AS\n" +
                "SELECT A.DocKey, A.DocNo, A.SupplierDNNo, A.DocDate, A.DocDate2, A.TaxDate, A.DueDate, A.Ref, A.DisplayTerm, A.Description, A.RefNo2, A.Total, A.LocalTotal, A.PaymentAmt, A.LocalPaymentAmt, A.Outstanding," +
                "       A.CurrencyRate, A.ToTaxCurrencyRate, A.TaxDocNo, A.NetTotal, A.LocalNetTotal, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Note, A.Cancelled, A.LastModified, A.LastModifiedUserID," +
                "       B.UserName AS LastModifiedUserName, A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.SourceType," +
                "       A.SourceKey, A.SupplierInvoiceNo, A.Reason, A.InclusiveTax, A.Total2, A.LocalTotal2, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, D.*, E.*, F.*\n" + udfSQL +
                "FROM APDN A\n" +
                "LEFT OUTER JOIN dbo.Users B ON (A.LastModifiedUserID = B.UserID)\n" +
                "LEFT OUTER JOIN dbo.Users C ON A.CreatedUserID = C.UserID\n" +
                "LEFT OUTER JOIN dbo.vCreditor D ON A.CreditorCode = D.CreditorCode\n" +
                "LEFT OUTER JOIN dbo.vDNType E ON A.DNType = E.DNType\n" + 
                "LEFT OUTER JOIN dbo.vCurrency F ON A.CurrencyCode = F.CurrencyCode";
            // Creates the debit note view once the old one has been dropped.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateAPDebitNoteDetailView
        /// <summary>
        /// Rebuilds vAPDebitNoteDetail from APDNDTL alone.
        /// </summary>
        private void UpdateAPDebitNoteDetailView() {
            // Skips the rebuild when APDNDTL is not affected.
            if (!IsTableAffected("APDNDTL"))
                return;

            //Drop View
            DropView("vAPDebitNoteDetail");

            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APDNDTL");

            // Unlike the invoice detail view, this one also selects SupplyPurchase and
            // TaxCurrencyTax. The list ends with a newline, so udfSQL starts on its own line.
            string sql = "CREATE VIEW vAPDebitNoteDetail AS\n" +
                "SELECT DocKey, Seq, AccNo, ToAccountRate, Description, ProjNo, DeptNo, TaxType, SupplyPurchase, TaxPermitNo, Tax, LocalTax, TaxCurrencyTax, " +
                "TaxAdjustment, LocalTaxAdjustment," +
                "       SubTotal, LocalSubTotal, Amount, NetAmount, LocalNetAmount, KnockOffAmount, TaxableAmt, LocalTaxableAmt, TaxCurrencyTaxableAmt, TaxRate AS DocTaxRate\n" + udfSQL + 
                "FROM APDNDTL A";
            // Creates the debit note detail view.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateAPCreditNoteView
        /// <summary>
        /// Rebuilds vAPCreditNote from APCN with creditor, currency and credit note type lookups.
        /// </summary>
        private void UpdateAPCreditNoteView() {
            // APCN is the credit note header table checked for changes.
            if (!IsAPDocumentTableAffected("APCN"))
                return;

            //Drop View
            DropView("vAPCreditNote");

            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APCN");

            // Credit notes expose RefundAmt and KnockOffAmt, not the payment and outstanding
            // columns of invoices and debit notes. Currency is E and vCNType is F here, the
            // reverse of the debit note order, so the view's column order differs between the two.
            string sql = "CREATE VIEW vAPCreditNote AS\n" +
                "SELECT A.DocKey, A.DocNo, A.SupplierCNNo, A.DocDate, A.DocDate2, A.TaxDate, A.Ref, A.Description, A.RefNo2, A.Total, A.LocalTotal, A.NetTotal, A.LocalNetTotal, A.RefundAmt, A.KnockOffAmt," +
                "       A.CurrencyRate, A.ToTaxCurrencyRate, A.TaxDocNo, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Total2, A.LocalTotal2, A.Note, " +
                "A.Cancelled, A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName, A.CreatedTimeStamp," +
                "       A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.SourceType, A.SourceKey, A.SupplierInvoiceNo, A.Reason, A.InclusiveTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, D.*, E.*, F.*\n" + udfSQL +
                "FROM APCN A\n" +
                "LEFT OUTER JOIN dbo.Users B ON A.LastModifiedUserID = B.UserID\n" +
                "LEFT OUTER JOIN dbo.Users C ON A.CreatedUserID = C.UserID\n" +
                "LEFT OUTER JOIN dbo.vCreditor D ON A.CreditorCode = D.CreditorCode\n" +
                "LEFT OUTER JOIN dbo.vCurrency E ON A.CurrencyCode = E.CurrencyCode\n" +
                "LEFT OUTER JOIN dbo.vCNType F ON (A.CNType=F.CNType)\n";
            // Creates the credit note view; the trailing newline in the SQL has no effect.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateAPCreditNoteDetailView
        /// <summary>
        /// Rebuilds vAPCreditNoteDetail from APCNDTL alone.
        /// </summary>
        private void UpdateAPCreditNoteDetailView() {
            // Skips the rebuild when APCNDTL is not affected.
            if (!IsTableAffected("APCNDTL"))
                return;

            //Drop View
            DropView("vAPCreditNoteDetail");

            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APCNDTL");

            // Adds UnappliedAmount and LocalUnappliedAmount to the tax and amount columns shared
            // with the other detail views.
            string sql = "CREATE VIEW vAPCreditNoteDetail AS\n" +
                "SELECT DtlKey, DocKey, Seq, AccNo, ToAccountRate, Description, ProjNo, DeptNo, TaxType, SupplyPurchase, TaxPermitNo, Tax, LocalTax, TaxCurrencyTax, TaxAdjustment, LocalTaxAdjustment, " +
                "SubTotal, LocalSubTotal, Amount, NetAmount, LocalNetAmount," +
                "       UnappliedAmount, LocalUnappliedAmount, KnockOffAmount, TaxableAmt, LocalTaxableAmt, TaxCurrencyTaxableAmt, TaxRate AS DocTaxRate\n" + udfSQL + 
                "FROM APCNDTL A\n";
            // Creates the credit note detail view.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateAPRefundView
        /// <summary>
        /// Rebuilds vAPRefund from APRefund with user, creditor, currency, project and department
        /// lookups.
        /// </summary>
        private void UpdateAPRefundView() {
            // APRefund is the refund header table checked for changes.
            if (!IsAPDocumentTableAffected("APRefund"))
                return;

            //Drop View
            DropView("vAPRefund");

            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APRefund");

            // The joined view columns E.*, F.* and G.* come in the middle of the A columns, so the
            // view's column order follows this SELECT order, not the join order. From the Users C
            // join on, each segment ends with a space instead of a newline, and that space is what
            // keeps the JOIN clauses apart.
            string sql = "CREATE VIEW vAPRefund AS\n" +
                "SELECT A.DocKey, A.DocNo, A.DocNo2, A.DocDate, A.Description, A.ToCreditorRate, A.ToHomeRate, A.PaymentAmt, A.LocalPaymentAmt," +
                "       A.KnockOffAmt, E.*, F.*, G.*, A.Note, A.Cancelled, A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName, A.CreatedTimeStamp," +
                "       A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.SourceType, A.SourceKey, D.*\n" + udfSQL + 
                "FROM APRefund A\n" +
                "LEFT OUTER JOIN dbo.Users B ON A.LastModifiedUserID = B.UserID\n" +
                "LEFT OUTER JOIN dbo.Users C ON A.CreatedUserID = C.UserID " + 
                "LEFT OUTER JOIN dbo.vCreditor D ON A.CreditorCode = D.CreditorCode " + 
                "LEFT OUTER JOIN dbo.vCurrency E ON A.CurrencyCode = E.CurrencyCode "+
                "LEFT OUTER JOIN dbo.vProject F ON (A.ProjNo=F.ProjNo) "+
                "LEFT OUTER JOIN dbo.vDept G ON (A.DeptNo=G.DeptNo)";
            // Creates the refund view.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateAPRefundDetailView
        /// <summary>
        /// Rebuilds vAPRefundDetail, holding the payment method rows of a refund.
        /// </summary>
        private void UpdateAPRefundDetailView() {
            // Skips the rebuild when APRefundDTL is not affected.
            if (!IsTableAffected("APRefundDTL"))
                return;

            //Drop View
            DropView("vAPRefundDetail");

            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APRefundDTL");

            // The view is created with an explicit dbo schema, while DropView is given the bare
            // name.
            string sql = "CREATE VIEW dbo.vAPRefundDetail AS\n" +
                "SELECT DocKey, DtlKey, Seq, PaymentMethod, PaymentBy, ChequeNo, FloatDay, BankCharge, PaymentAmt, LocalPaymentAmt, CreditorPaymentAmt, IsRCHQ, RCHQDate, BankChargeProjNo, BankChargeDeptNo, BankChargeTaxType, BankChargeTaxRate, BankChargeTax, BankChargeTaxRefNo\n" + udfSQL + 
                "FROM APRefundDTL A\n";
            // Creates the refund detail view.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateAPPaymentView
        /// <summary>
        /// Rebuilds vAPPayment from APPayment with the same lookups as the refund view.
        /// </summary>
        private void UpdateAPPaymentView() {
            // APPayment is the payment header table checked for changes.
            if (!IsAPDocumentTableAffected("APPayment"))
                return;

            //Drop View
            DropView("vAPPayment");

            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APPayment");

            // Same shape as vAPRefund, plus LocalUnappliedAmount and RefundAmt after the creditor
            // columns.
            string sql = "CREATE VIEW dbo.vAPPayment AS\n" +
                "SELECT A.DocKey, A.DocNo, A.DocNo2, A.DocDate, A.Description, A.ToCreditorRate, A.ToHomeRate, A.PaymentAmt, A.LocalPaymentAmt," +
                "       A.KnockOffAmt, E.*, F.*, G.*, A.Note, A.Cancelled, A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName, A.CreatedTimeStamp," +
                "       A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.SourceType, A.SourceKey, D.*, A.LocalUnappliedAmount, A.RefundAmt\n" + udfSQL + 
                "FROM APPayment A\n" +
                "LEFT OUTER JOIN dbo.Users B ON A.LastModifiedUserID = B.UserID "+
                "LEFT OUTER JOIN dbo.Users C ON A.CreatedUserID = C.UserID "+
                "LEFT OUTER JOIN dbo.vCreditor D ON A.CreditorCode = D.CreditorCode "+
                "LEFT OUTER JOIN dbo.vCurrency E ON A.CurrencyCode = E.CurrencyCode " +
                "LEFT OUTER JOIN dbo.vProject F ON (A.ProjNo=F.ProjNo) "+
                "LEFT OUTER JOIN dbo.vDept G ON (A.DeptNo=G.DeptNo)";
            // Creates the payment view.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateAPPaymentDetailView
        /// <summary>
        /// Rebuilds vAPPaymentDetail, holding the payment method rows of a payment.
        /// </summary>
        private void UpdateAPPaymentDetailView() {
            // Skips the rebuild when APPaymentDTL is not affected.
            if (!IsTableAffected("APPaymentDTL"))
                return;

            //Drop View
            DropView("vAPPaymentDetail");

            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APPaymentDTL");

            // Matches the refund detail columns plus DepositDocKey, placed after RCHQDate.
            string sql = "CREATE VIEW dbo.vAPPaymentDetail AS\n" +
                "SELECT DocKey, DtlKey, Seq, PaymentMethod, PaymentBy, ChequeNo, FloatDay, BankCharge, PaymentAmt, LocalPaymentAmt, CreditorPaymentAmt, IsRCHQ, RCHQDate, DepositDocKey, BankChargeProjNo, BankChargeDeptNo, BankChargeTaxType, BankChargeTaxRate, BankChargeTax, BankChargeTaxRefNo\n" + udfSQL + 
                "FROM APPaymentDTL A";
            // Creates the payment detail view.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateAPDepositView
        /// <summary>
        /// Rebuilds vAPDeposit from APDeposit with user, currency and creditor lookups.
        /// </summary>
        private void UpdateAPDepositView() {
            // APDeposit is the deposit header table checked for changes.
            if (!IsAPDocumentTableAffected("APDeposit"))
                return;

            //Drop View
            DropView("vAPDeposit");

            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APDeposit");

            // LocalPaymentAmt is computed here from PaymentAmt and ToHomeRate rather than read
            // from a column; for example, 100 × 4.2 gives 420. Currency is D and creditor is E,
            // the reverse of the invoice view. The join targets lack the dbo prefix, so they
            // resolve through the connection's default schema.
            string sql = "CREATE VIEW vAPDeposit AS\n" +
                "SELECT A.DocKey, A.DocNo, A.CreditorName, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1, A.Fax1, A.Attention," +
                "       A.DocDate, A.Description, A.ProjNo, A.DeptNo, D.*, E.*, A.ToHomeRate, A.PaymentAmt,  A.PaymentAmt*A.ToHomeRate AS LocalPaymentAmt, A.ToDepositRate," +
                "       A.DepositPaymentMethod, A.TransferedAmt, A.HasRefund, A.RefundDate, A.RefundDocNo, A.RefundName, A.RefundAmt, A.HasForfeit, A.ForfeitedDate, A.ForfeitedAccNo, A.ForfeitedAmt, A.Outstanding, A.PrintCount," +
                "        A.Cancelled, A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName, A.CreatedTimeStamp," +
                "        A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.Note\n" + udfSQL +
                "FROM   APDeposit A\n" +
                "LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) "+
                "LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID) "+
                "LEFT OUTER JOIN vCurrency D ON (A.CurrencyCode=D.CurrencyCode) "+
                "LEFT OUTER JOIN vCreditor E ON A.CreditorCode = E.CreditorCode";
            // Creates the deposit view.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateAPDepositDetailView
        /// <summary>
        /// Rebuilds vAPDepositDetail, holding the payment rows of a deposit.
        /// </summary>
        private void UpdateAPDepositDetailView() {
            // Skips the rebuild when APDepositDTL is not affected.
            if (!IsTableAffected("APDepositDTL"))
                return;

            //Drop View
            DropView("vAPDepositDetail");
            //
            // Get UDF SQL
            //
            string udfSQL = GetUDFSQLColumns("A", "APDepositDTL");

            // Some columns carry the A prefix and the bank charge columns do not; both forms
            // resolve to APDepositDTL, the only table in the FROM clause.
            string sql = "CREATE VIEW dbo.vAPDepositDetail AS\n" +
                "SELECT A.DocKey, A.Seq, A.PaymentBy, A.ChequeNo, A.FloatDay, A.BankCharge, A.PaymentAmt, A.IsRCHQ, A.RCHQDate, BankChargeProjNo, BankChargeDeptNo, BankChargeTaxType, BankChargeTaxRate, BankChargeTax, BankChargeTaxRefNo\n" + udfSQL +
                "FROM   APDepositDTL A";
            // Creates the deposit detail view, the last view built in this part of the class.
            ExecuteDDL(sql);
        }
        #endregion

    }
}
