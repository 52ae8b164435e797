/*
 * Rebuilds SQL Server views over delivery return, consignment, bonus point redemption and purchase
 * documents. Each view joins a document header or line to its users, debtor or creditor, agent,
 * currency, branch, item, tax type and stock balance rows. Every Update...View method follows one
 * pattern: check whether its source tables are affected and return if not, drop the old view,
 * fetch the UDF column SQL for the table aliased A, splice it into the select list just before
 * FROM, and run the CREATE VIEW through ExecuteDDL. Most detail tables feed two views, split on
 * ParentDtlKey. UpdatePurchaseDocumentViews runs the purchase group in a fixed order.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;

namespace CYDETOR.TelroNex.Tools {
    public partial class UpdateDatabaseViewSQL : UpdateDatabaseView {
        /// <summary>
        /// Rebuilds vDeliveryReturn over DR headers. When IsSalesDocumentTableAffected("DR") is
        /// false, the early return leaves the existing view exactly as it is.
        /// </summary>
        private void UpdateDeliveryReturnView() {
            if (!IsSalesDocumentTableAffected("DR")) {
                return;
            }

            // The drop comes first because SQL Server's CREATE VIEW fails when a view with that
            // name already exists.
            DropView("vDeliveryReturn");
            // The alias "A" must match the alias given to DR in the FROM clause below, so that the
            // spliced columns resolve against the document row and not against a joined table.
            string udfColumns = GetUDFSQLColumns("A", "DR");

            // TotalWithTax reads a NULL TotalExTax or Tax as 0. For example, TotalExTax 100 with
            // Tax NULL gives 100 rather than NULL. TaxCurrencyExTax multiplies ExTax (NULL read as
            // 0) by ToTaxCurrencyRate, so 200 × 0.5 gives 100, but a NULL rate still yields NULL.
            // Every join is LEFT OUTER, so a header with no matching user, debtor, agent, currency
            // or branch still appears, with NULLs in those columns.
            string sql = @"CREATE VIEW vDeliveryReturn AS
SELECT	A.DocKey, A.DocNo, A.DocDate, A.Ref, A.Description,	A.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,	A.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,	A.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact, A.SalesExemptionNo,	A.SalesExemptionExpiryDate, A.Total, A.TotalExTax, A.SalesLocation,	A.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax,   A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,   A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax,   A.PostToStock,   COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,	F.*, A.ToTaxCurrencyRate,   COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,	A.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Note, A.Remark1,	A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,	B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,	A.CreatedUserID, C.UserName AS CreatedUserName,	A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount,	A.DebtorName, A.InclusiveTax, D.*, E.*, I.*
" + udfColumns +
@"FROM DR A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vDebtor D ON (A.DebtorCode=D.DebtorCode)
LEFT OUTER JOIN vSalesAgent E ON (A.SalesAgent=E.SalesAgent)
LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)
LEFT OUTER JOIN vBranch I ON (A.DebtorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)
";

            // The statement is sent only after the UDF columns have been concatenated in, so the
            // view's column list is fixed at this point.
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Exposes only top-level DRDTL lines (ParentDtlKey NULL). Child lines of the same table go
        /// to vDeliveryReturnSubDetail, so each DRDTL row appears in exactly one of the two views.
        /// </summary>
        private void UpdateDeliveryReturnDetailView() {
            if (!IsStockDetailTableAffected("DRDTL")) {
                return;
            }

            DropView("vDeliveryReturnDetail");
            string udfColumns = GetUDFSQLColumns("A", "DRDTL");

            // UnitPriceAfterDiscount divides SubTotal by Qty; for example, SubTotal 90 with Qty 3
            // gives 30. When Qty is 0, the CASE returns SubTotal itself instead of dividing by
            // zero. LocationBalQty comes from ItemBalQty matched on item, UOM and location.
            // BatchBalQty also matches BatchNo, so a line with a NULL BatchNo gets a NULL
            // BatchBalQty, because NULL = NULL is not true in a join.
            string sql = @"CREATE VIEW vDeliveryReturnDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,	A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,	A.UserUOM, A.PrintOut, A.FullTransferOption,   CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,	J.*, A.TaxRate AS DocTaxRate, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.LocalSubTotalExTax, A.CalcByPercent, A.AddToSubTotal,	A.YourPONo, A.YourPODate, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty,	A.FromDocType, A.FromDocNo, A.FromDocDtlKey,	A.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle,	COALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax,	A.SerialNoList, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,	B.*, C.*, D.*, E.*, F.*,	G.BalQty AS LocationBalQty,	H.BalQty AS BatchBalQty,	I.*
" + udfColumns +
@"FROM DRDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vLocation C ON (A.Location=C.Location)
LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)
LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)
LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)
LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)
LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)
LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)
LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)" +
"WHERE A.ParentDtlKey IS NULL";

            // The view is created only when the DRDTL check passed, with the same UDF columns the
            // sub-detail view receives.
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Uses the same DRDTL check as the detail view, so both halves of the ParentDtlKey split
        /// are rebuilt together.
        /// </summary>
        private void UpdateDeliveryReturnSubDetailView() {
            if (!IsStockDetailTableAffected("DRDTL")) {
                return;
            }

            DropView("vDeliveryReturnSubDetail");
            string udfColumns = GetUDFSQLColumns("A", "DRDTL");

            // Only vTaxType is joined here. ItemCode, UOM and BatchNo stay as raw codes, and
            // ParentDtlKey points to the DtlKey of the owning row in vDeliveryReturnDetail.
            string sql = @"CREATE VIEW vDeliveryReturnSubDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, A.SerialNoList,       A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.BatchNo, A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, B.*
" + udfColumns +
@"FROM DRDTL A
LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)
WHERE A.ParentDtlKey IS NOT NULL";

            ExecuteDDL(sql);
        }

        /// <summary>
        /// Rebuilds vConsignment over CSGN headers. Unlike the DR header, it has no vCurrency join
        /// and no tax or footer totals.
        /// </summary>
        private void UpdateConsignmentView() {
            if (!IsSalesDocumentTableAffected("CSGN")) {
                return;
            }

            DropView("vConsignment");
            string udfColumns = GetUDFSQLColumns("A", "CSGN");

            // D.*, E.* and I.* expand when the view is created. Columns later added to vDebtor,
            // vSalesAgent or vBranch appear here only after this view is rebuilt.
            string sql = @"CREATE VIEW vConsignment AS
SELECT	A.DocKey, A.DocNo, A.DocDate, A.Ref, A.Description, A.ShipVia, A.ShipInfo,	A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,	A.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,	A.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact, 	A.Note, A.Remark1, A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,	B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,	A.CreatedUserID, C.UserName AS CreatedUserName,	A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.SalesLocation,	A.DebtorName, A.NetTotal, D.*, E.*, I.*
" + udfColumns +
@"FROM CSGN A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vDebtor D ON (A.DebtorCode=D.DebtorCode)
LEFT OUTER JOIN vSalesAgent E ON (A.SalesAgent=E.SalesAgent)
LEFT OUTER JOIN vBranch I ON (A.DebtorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)
";

            ExecuteDDL(sql);
        }

        /// <summary>
        /// Covers every CSGNDTL row, because no ParentDtlKey filter is applied. No consignment
        /// sub-detail view is built in this file.
        /// </summary>
        private void UpdateConsignmentDetailView() {
            if (!IsStockDetailTableAffected("CSGNDTL")) {
                return;
            }

            DropView("vConsignmentDetail");
            string udfColumns = GetUDFSQLColumns("A", "CSGNDTL");

            // The sign of Qty decides which column a line fills. Qty 5 gives ConsignQty 5 and
            // ReturnQty NULL. Qty -3 gives ConsignQty NULL and ReturnQty 3. Qty 0 leaves both
            // NULL.
            string sql = @"CREATE VIEW vConsignmentDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, A.Remark, A.Qty, A.UnitPrice, A.Discount, A.DiscountAmt, A.SubTotal, A.Lost, A.SerialNoList,    CASE
      WHEN A.Qty > 0 THEN A.Qty
      ELSE NULL
    END AS ConsignQty,    CASE
      WHEN A.Qty < 0 THEN -A.Qty
      ELSE NULL
    END AS ReturnQty,	B.*, C.*, D.*, E.*, F.*, G.*
" + udfColumns +
@"FROM CSGNDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vProject C ON (A.ProjNo=C.ProjNo)
LEFT OUTER JOIN vDept D ON (A.DeptNo=D.DeptNo)
LEFT OUTER JOIN vItemUOM E ON (A.ItemCode=E.UOMItemCode AND A.UOM=E.UOM)
LEFT OUTER JOIN vItemBatch F ON (A.ItemCode=F.BatchItemCode AND A.BatchNo=F.BatchNo)
LEFT OUTER JOIN vLocation G ON (A.Location=G.Location)";

            // The statement has no WHERE clause, so the view's row count equals CSGNDTL's row
            // count, unless the joined views hold several rows per key.
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Passes its three tables to IsTableAffected directly instead of going through one of the
        /// document helpers, because the header also depends on Debtor and BonusPointAccount.
        /// </summary>
        private void UpdateBonusPointRedemptionView() {
            if (!IsTableAffected(new string[] { "BonusPointRedemption", "Debtor", "BonusPointAccount" })) {
                return;
            }

            DropView("vBonusPointRedemption");
            string udfColumns = GetUDFSQLColumns("A", "BonusPointRedemption");

            // Both vDebtor (by DebtorCode) and vMember (by MemberNo) are LEFT OUTER joins, so a
            // redemption with no member still appears, with NULL member columns.
            string sql = @"CREATE VIEW vBonusPointRedemption AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.Cancelled, A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,       A.CreatedUserID, C.UserName AS CreatedUserName, A.CanSync, A.PrintCount, A.TotalPointRedeem, A.Description, A.Note, D.*, E.*
" + udfColumns +
@"FROM BonusPointRedemption A
LEFT OUTER JOIN Users B ON A.LastModifiedUserID = B.UserID
LEFT OUTER JOIN Users C ON A.CreatedUserID = C.UserID
LEFT OUTER JOIN vDebtor D ON A.DebtorCode = D.DebtorCode
LEFT OUTER JOIN vMember E ON A.MemberNo = E.MemberNo";

            ExecuteDDL(sql);
        }

        /// <summary>
        /// Uses the stock-detail check, and, like the consignment detail view, it has no
        /// ParentDtlKey split, so every line is included.
        /// </summary>
        private void UpdateBonusPointRedemptionDetailView() {
            if (!IsStockDetailTableAffected("BonusPointRedemptionDtl")) {
                return;
            }

            DropView("vBonusPointRedemptionDetail");
            string udfColumns = GetUDFSQLColumns("A", "BonusPointRedemptionDtl");

            // UnitPoint and SubTotal carry point values instead of prices. The two balance joins
            // work as in vDeliveryReturnDetail: LocationBalQty is matched by item, UOM and
            // location, and BatchBalQty additionally by BatchNo.
            string sql = @"CREATE VIEW vBonusPointRedemptionDetail AS
SELECT A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.PrintOut,       A.UnitPoint, A.SubTotal, A.Rate,	    B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.*
" + udfColumns +
@"FROM BonusPointRedemptionDtl A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vLocation C ON (A.Location=C.Location)
LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)
LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)
LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)
LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)
LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)
LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)
";

            ExecuteDDL(sql);
        }

        /// <summary>
        /// Each call makes its own affected check, so a skipped header does not skip its detail
        /// views. Within each document, the header is rebuilt first, then the detail view, then the
        /// sub-detail view; supplier consignment has no sub-detail call.
        /// </summary>
        private void UpdatePurchaseDocumentViews() {
            UpdateRequestForQuotationView();
            UpdateRequestForQuotationDetailView();
            UpdateRequestForQuotationSubDetailView();

            UpdatePurchaseOrderView();
            UpdatePurchaseOrderDetailView();
            UpdatePurchaseOrderSubDetailView();

            UpdateGoodsReceivedNoteView();
            UpdateGoodsReceivedNoteDetailView();
            UpdateGoodsReceivedNoteSubDetailView();

            UpdatePurchaseInvoiceView();
            UpdatePurchaseInvoiceDetailView();
            UpdatePurchaseInvoiceSubDetailView();

            UpdateCashPurchaseView();
            UpdateCashPurchaseDetailView();
            UpdateCashPurchaseSubDetailView();

            UpdatePurchaseReturnView();
            UpdatePurchaseReturnDetailView();
            UpdatePurchaseReturnSubDetailView();

            UpdateCancelPOView();
            UpdateCancelPODetailView();
            UpdateCancelPOSubDetailView();

            UpdateGoodsReturnView();
            UpdateGoodsReturnDetailView();
            UpdateGoodsReturnSubDetailView();

            UpdateSupplierConsignmentView();
            UpdateSupplierConsignmentDetailView();
        }

        /// <summary>
        /// Combines the document table with Creditor and PurchaseAgent in a single IsTableAffected
        /// call. The purchase header views join vCreditor and vPurchaseAgent.
        /// </summary>
        private bool IsPurchaseDocumentTableAffected(string tableName) {
            return IsTableAffected(new string[] { tableName, "Creditor", "PurchaseAgent" });
        }

        /// <summary>
        /// Rebuilds vRequestForQuotation over RQ headers. A false result from
        /// IsPurchaseDocumentTableAffected leaves the old view in place.
        /// </summary>
        private void UpdateRequestForQuotationView() {
            if (!IsPurchaseDocumentTableAffected("RQ")) {
                return;
            }

            DropView("vRequestForQuotation");
            string udfColumns = GetUDFSQLColumns("A", "RQ");

            // TotalWithTax and TaxCurrencyExTax use the same NULL handling as vDeliveryReturn.
            // Creditor, purchase agent and branch replace the debtor-side joins. The branch is
            // keyed by CreditorCode plus BranchCode, so a branch code matches only within its own
            // creditor.
            string sql = @"CREATE VIEW vRequestForQuotation AS
SELECT	A.DocKey, A.DocNo, A.DocDate, A.Ref, A.Description, A.ToDocKey, A.ToDocType,	A.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,	A.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,	A.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact,	A.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax,   A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,   A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax,   A.Total, A.TotalExTax, COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,	F.*, A.ToTaxCurrencyRate,   COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,	A.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Transferable, A.Note, A.Remark1,	A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,	B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,	A.CreatedUserID, C.UserName AS CreatedUserName,	A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.PurchaseLocation,	A.CreditorName, A.InclusiveTax, D.*, E.*, I.*
" + udfColumns +
@"FROM RQ A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vCreditor D ON (A.CreditorCode=D.CreditorCode)
LEFT OUTER JOIN vPurchaseAgent E ON (A.PurchaseAgent=E.PurchaseAgent)
LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)
LEFT OUTER JOIN vBranch I ON (A.CreditorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)
";

            ExecuteDDL(sql);
        }

        /// <summary>
        /// Top-level RQDTL lines only; child lines are in vRequestForQuotationSubDetail.
        /// </summary>
        private void UpdateRequestForQuotationDetailView() {
            if (!IsStockDetailTableAffected("RQDTL")) {
                return;
            }

            DropView("vRequestForQuotationDetail");
            string udfColumns = GetUDFSQLColumns("A", "RQDTL");

            // Has no batch joins, so the select list draws both LocationBalQty and BatchBalQty
            // from ItemBalQty G. UnitPriceAfterDiscount uses the same zero-Qty guard as the
            // delivery return detail view.
            string sql = @"CREATE VIEW vRequestForQuotationDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,	A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.Discount, A.DiscountAmt,	A.UserUOM, A.SmallestUnitPrice, A.PrintOut,   CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,	J.*, A.TaxRate AS DocTaxRate, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.SubTotalExTax, A.LocalSubTotalExTax, A.SubTotal, A.LocalSubTotal, A.Transferable, A.CalcByPercent, A.AddToSubTotal, A.DeliveryDate, A.EstimatedDeliveryDate, 	A.Indent, A.DtlType, A.Rate, A.FontStyle, A.PackageDocKey,	COALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,	B.*, C.*, D.*, E.*, F.*,	G.BalQty AS LocationBalQty, G.BalQty AS BatchBalQty
" + udfColumns +
@"FROM RQDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vLocation C ON (A.Location=C.Location)
LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)
LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)
LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)
LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)
LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)
WHERE A.ParentDtlKey IS NULL";

            ExecuteDDL(sql);
        }

        /// <summary>
        /// The child half of the RQDTL split. It is rebuilt under the same check as the detail
        /// view, so both stay consistent with RQDTL's columns.
        /// </summary>
        private void UpdateRequestForQuotationSubDetailView() {
            if (!IsStockDetailTableAffected("RQDTL")) {
                return;
            }

            DropView("vRequestForQuotationSubDetail");
            string udfColumns = GetUDFSQLColumns("A", "RQDTL");

            // ItemCode and UOM are exposed as raw codes; this view has no BatchNo column.
            string sql = @"CREATE VIEW vRequestForQuotationSubDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription,       A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, B.*
" + udfColumns +
@"FROM RQDTL A
LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)
WHERE A.ParentDtlKey IS NOT NULL";

            ExecuteDDL(sql);
        }

        /// <summary>
        /// Rebuilds vPurchaseOrder over PO headers under the purchase-document check.
        /// </summary>
        private void UpdatePurchaseOrderView() {
            if (!IsPurchaseDocumentTableAffected("PO")) {
                return;
            }

            DropView("vPurchaseOrder");
            string udfColumns = GetUDFSQLColumns("A", "PO");

            // Compared with the RQ header, it adds ShipVia and ShipInfo, plus the rounding columns
            // IsRoundAdj, RoundAdj and FinalTotal. TotalWithTax is still built from TotalExTax and
            // Tax only, not from FinalTotal.
            string sql = @"CREATE VIEW vPurchaseOrder AS
SELECT	A.DocKey, A.DocNo, A.DocDate, A.Ref, A.Description, A.ToDocKey, A.ToDocType,	A.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,	A.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,	A.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact,	A.ShipVia, A.ShipInfo,	A.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax,   A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,   A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax,   A.Total, A.TotalExTax, COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,	F.*, A.IsRoundAdj, A.RoundAdj, A.FinalTotal, A.ToTaxCurrencyRate,   COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,	A.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Transferable, A.Note, A.Remark1,	A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,	B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,	A.CreatedUserID, C.UserName AS CreatedUserName,	A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.PurchaseLocation,	A.CreditorName, A.InclusiveTax, D.*, E.*, I.*
" + udfColumns +
@"FROM PO A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vCreditor D ON (A.CreditorCode=D.CreditorCode)
LEFT OUTER JOIN vPurchaseAgent E ON (A.PurchaseAgent=E.PurchaseAgent)
LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)
LEFT OUTER JOIN vBranch I ON (A.CreditorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)
";

            ExecuteDDL(sql);
        }

        /// <summary>
        /// Top-level PODTL lines only; child lines are in vPurchaseOrderSubDetail.
        /// </summary>
        private void UpdatePurchaseOrderDetailView() {
            if (!IsStockDetailTableAffected("PODTL")) {
                return;
            }

            DropView("vPurchaseOrderDetail");
            string udfColumns = GetUDFSQLColumns("A", "PODTL");

            // The From... columns (FromDocType, FromDocNo, FromDocDtlKey, FromSODtlKey,
            // FromAODtlKey and FromSODocList) pass the source-document links through unchanged.
            // FOCQty and FOCTransferedQty sit beside Qty and TransferedQty. The balance columns
            // follow the same pattern as in the RQ detail view.
            string sql = @"CREATE VIEW vPurchaseOrderDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,	A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,	A.UserUOM, A.PrintOut, A.FullTransferOption,   CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,	J.*, A.TaxRate AS DocTaxRate, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.SubTotalExTax, A.LocalSubTotalExTax, A.SubTotal, A.LocalSubTotal, A.Transferable, A.CalcByPercent, A.AddToSubTotal,	A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty,	A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.FromSODtlKey, A.FromAODtlKey, A.FromSODocList,	A.Indent, A.DtlType, A.Rate, A.FontStyle, A.PackageDocKey,	COALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,	B.*, C.*, D.*, E.*, F.*,	G.BalQty AS LocationBalQty, G.BalQty AS BatchBalQty
" + udfColumns +
@"FROM PODTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vLocation C ON (A.Location=C.Location)
LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)
LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)
LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)
LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)
LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)
WHERE A.ParentDtlKey IS NULL";

            ExecuteDDL(sql);
        }

        /// <summary>
        /// The child half of the PODTL split, which only joins vTaxType.
        /// </summary>
        private void UpdatePurchaseOrderSubDetailView() {
            if (!IsStockDetailTableAffected("PODTL")) {
                return;
            }

            DropView("vPurchaseOrderSubDetail");
            string udfColumns = GetUDFSQLColumns("A", "PODTL");

            string sql = @"CREATE VIEW vPurchaseOrderSubDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription,       A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, B.*
" + udfColumns +
@"FROM PODTL A
LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)
WHERE A.ParentDtlKey IS NOT NULL";

            ExecuteDDL(sql);
        }

        /// <summary>
        /// Rebuilds vGoodsReceivedNote over GR headers under the purchase-document check.
        /// </summary>
        private void UpdateGoodsReceivedNoteView() {
            if (!IsPurchaseDocumentTableAffected("GR")) {
                return;
            }

            DropView("vGoodsReceivedNote");
            string udfColumns = GetUDFSQLColumns("A", "GR");

            // It has no delivery address columns but adds SupplierDONo, PostToStock, LocalCharges
            // and ForeignCharges. The total formulas and the LEFT OUTER joins match the RQ and PO
            // headers.
            string sql = @"CREATE VIEW vGoodsReceivedNote AS
SELECT	A.DocKey, A.DocNo, A.DocDate, A.Ref, A.Description, A.ToDocKey, A.ToDocType,	A.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,	A.Fax1, A.Attention, A.Total, A.TotalExTax, A.SupplierDONo, A.ShipVia, A.ShipInfo,	A.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax,   A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,   A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax,   A.PostToStock,   COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,	F.*, A.ToTaxCurrencyRate,   COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,	A.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Transferable, A.Note, A.Remark1,	A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,	B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,	A.CreatedUserID, C.UserName AS CreatedUserName, A.PurchaseLocation,	A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.LocalCharges, A.ForeignCharges,	A.CreditorName, A.InclusiveTax, D.*, E.*, I.*
" + udfColumns +
@"FROM GR A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vCreditor D ON (A.CreditorCode=D.CreditorCode)
LEFT OUTER JOIN vPurchaseAgent E ON (A.PurchaseAgent=E.PurchaseAgent)
LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)
LEFT OUTER JOIN vBranch I ON (A.CreditorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)
";

            // Runs last in this file. Because CREATE VIEW must reference objects that already
            // exist, vCreditor, vPurchaseAgent, vCurrency and vBranch have to be in place before
            // this point.
            ExecuteDDL(sql);
        }
    }
}
