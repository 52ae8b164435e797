/*
 * Rebuilds the database views for cash sales, debit notes, credit notes and cancelled sales
 * orders, with a header view, a top-level detail view and a sub-detail view for each. Every method
 * follows the same sequence: it returns early unless a base class check reports its source table
 * as affected, drops the existing view, fetches extra column text for that table from
 * GetUDFSQLColumns, splices that text into a fixed CREATE VIEW statement just before FROM, and
 * runs the result through ExecuteDDL. Header views join the document table to lookup views and add
 * computed totals. Detail views split the rows of one detail table by whether ParentDtlKey is set.
 * The methods share no fields, but each CREATE VIEW needs the views it joins, such as vDebtor or
 * vItem, to exist when it runs.
 */
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Tools {
    public partial class UpdateDatabaseViewSQL : UpdateDatabaseView {
        /// <summary>
        /// Builds vCashSale, one row per CS document. Besides the header columns it carries derived
        /// totals, the change given and outstanding amounts, plus every column of the joined lookup
        /// views, which arrive unrenamed through the alias stars.
        /// </summary>
        private void UpdateCashSaleView() {
            // When the check reports CS as unaffected, nothing is dropped and the current view
            // stays in place.
            if (!IsSalesDocumentTableAffected("CS"))
                return;

            // The old view is dropped first because CREATE VIEW is rejected while the name is
            // still in use.
            DropView("vCashSale");

            // The alias "A" passed here is the alias the statement below gives to CS.
            string ddl = GetUDFSQLColumns("A", "CS");

            // The right-hand side still reads the old value of ddl, so the fetched column text
            // lands verbatim between the last selected column and FROM; the statement only parses
            // if that text is empty or continues the column list. TotalWithTax and Change count
            // missing values as 0: a payment of 100 against a FinalTotal of 87.5 gives a Change of
            // 12.5, and a null CashPayment gives -87.5. Outstanding subtracts the linked ARPayment
            // amount from NetTotal, so 200 with no linked payment stays 200.
            ddl = @"CREATE VIEW vCashSale AS
SELECT	A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.Ref, A.Description,
       A.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,
       A.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,
       A.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact, A.SalesExemptionNo,
       A.SalesExemptionExpiryDate, A.Total, A.TotalExTax, A.ShipVia, A.ShipInfo, A.SalesLocation,
	    A.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax,
       A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,
       A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax,
       A.PostToGL, A.PostToStock, A.ReallocatePurchaseByProject,
       COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,
       F.*, A.IsRoundAdj, A.RoundAdj, A.FinalTotal, A.ToTaxCurrencyRate, A.TaxDocNo,
       COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,
       A.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Transferable, A.Note, A.Remark1,
       A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,
       B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,
       A.CreatedUserID, C.UserName AS CreatedUserName,
       A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.TotalBonusPoint, A.ReferPaymentDocKey,
       A.DebtorName, A.RefNo2, A.PaymentMode, A.CashPayment, COALESCE(A.CashPayment,0)-COALESCE(A.FinalTotal,0) AS Change, A.CCApprovalCode, A.InclusiveTax, D.*, E.*, G.*, H.*,
       I.PaymentAmt, A.NetTotal - COALESCE(I.PaymentAmt, 0) AS Outstanding, J.Outstanding AS NetOutstanding
" + ddl + @"FROM CS A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vDebtor D ON (A.DebtorCode=D.DebtorCode)
LEFT OUTER JOIN vSalesAgent E ON (A.SalesAgent=E.SalesAgent)
LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)
LEFT OUTER JOIN vBranch G ON (A.DebtorCode=G.BranchAccNo AND A.BranchCode=G.BranchCode)
LEFT OUTER JOIN vMember H ON (A.MemberNo=H.MemberNo)
LEFT OUTER JOIN ARPayment I ON (A.ReferPaymentDocKey=I.DocKey)
LEFT OUTER JOIN ARInvoice J ON (A.ReferDocKey=J.DocKey)";

            // By now ddl holds the whole CREATE VIEW statement; the fetched column text is never
            // executed on its own.
            ExecuteDDL(ddl);
        }

        /// <summary>
        /// Builds vCashSaleDetail from the CSDTL lines whose ParentDtlKey is null. The other lines
        /// go to vCashSaleSubDetail, so each CSDTL row appears in exactly one of the two views.
        /// </summary>
        private void UpdateCashSaleDetailView() {
            // The detail and sub-detail methods test the same table name, so a change to CSDTL
            // lets both rebuild when both are called.
            if (!IsStockDetailTableAffected("CSDTL"))
                return;

            DropView("vCashSaleDetail");

            // The column text is fetched for CSDTL, the same table the FROM clause reads as A.
            string ddl = GetUDFSQLColumns("A", "CSDTL");

            // UnitPriceAfterDiscount divides SubTotal by Qty and falls back to SubTotal when Qty
            // is 0, which avoids a division by zero: a SubTotal of 90 over a Qty of 3 gives 30,
            // while a zero-quantity line shows its SubTotal unchanged. ItemBalQty and
            // ItemBatchBalQty both expose BalQty, so the two are renamed LocationBalQty and
            // BatchBalQty. The first is matched on item, UOM and location, the second on the batch
            // as well. SubTotalWithTax adds Tax and SubTotalExTax, counting nulls as 0.
            ddl = @"CREATE VIEW vCashSaleDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,
		A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,
		A.UserUOM, A.PrintOut, A.OurDONo, A.OurDODate, A.FullTransferOption,
   CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,
		J.*, A.TaxRate AS DocTaxRate, A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.LocalSubTotalExTax, A.Transferable, A.CalcByPercent, A.AddToSubTotal,
		A.YourPONo, A.YourPODate, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty,
		A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.BonusPoint, A.AccNo,
		A.Indent, A.DtlType, A.ForConsignment, A.Rate, A.PackageDocKey, A.FontStyle,
		COALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax,
		A.SerialNoList,
		B.*, C.*, D.*, E.*, F.*,
		G.BalQty AS LocationBalQty,
		H.BalQty AS BatchBalQty,
		I.*
" + ddl + @"FROM CSDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vLocation C ON (A.Location=C.Location)
LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)
LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)
LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)
LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)
LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)
LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)
LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)WHERE A.ParentDtlKey IS NULL";

            ExecuteDDL(ddl);
        }

        /// <summary>
        /// Builds vCashSaleSubDetail from the CSDTL child lines that have a ParentDtlKey. It uses a
        /// narrower column list and joins only the tax type lookup. ParentDtlKey is selected so
        /// each row can be tied back to its parent line in vCashSaleDetail.
        /// </summary>
        private void UpdateCashSaleSubDetailView() {
            if (!IsStockDetailTableAffected("CSDTL"))
                return;

            // Only the sub-detail view is dropped here; vCashSaleDetail is handled by its own
            // method.
            DropView("vCashSaleSubDetail");

            string ddl = GetUDFSQLColumns("A", "CSDTL");

            // vTaxType is aliased B here rather than J as in the detail view, so its columns
            // arrive through B.*. A line with no matching tax type still appears, with those
            // columns null.
            ddl = @"CREATE VIEW vCashSaleSubDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, A.SerialNoList,
      A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.BatchNo, A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, B.*
" + ddl + @"FROM CSDTL A
LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)
WHERE A.ParentDtlKey IS NOT NULL";

            ExecuteDDL(ddl);
        }

        /// <summary>
        /// Builds vDebitNote over DN. It joins vDNType for the debit note type and ARDN through
        /// ReferDocKey, and exposes that record's Outstanding as NetOutstanding. Unlike the cash
        /// sale header, it has no payment, change or rounding columns.
        /// </summary>
        private void UpdateDebitNoteView() {
            if (!IsSalesDocumentTableAffected("DN"))
                return;

            DropView("vDebitNote");

            // The column text is fetched for DN and uses the alias "A", the same alias the header
            // statement gives that table.
            string ddl = GetUDFSQLColumns("A", "DN");

            // Users is joined twice, as B for the last modifier and C for the creator, so both
            // names come from one table. vBranch matches on DebtorCode and BranchCode together, so
            // a branch code only finds a row under the document's own debtor. TaxCurrencyExTax
            // multiplies ExTax, with null read as 0, by ToTaxCurrencyRate: an ExTax of 100 at a
            // rate of 4.2 gives 420, and a null rate makes the result null.
            ddl = @"CREATE VIEW vDebitNote AS
SELECT	A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.Ref, A.Description,
	A.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,
	A.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,
	A.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact, A.SalesExemptionNo,
	A.SalesExemptionExpiryDate, A.Total, A.TotalExTax, A.SalesLocation,
	A.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax,   A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,   A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax,   A.PostToGL, A.PostToStock, A.ReallocatePurchaseByProject,   COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,
	G.*, A.ToTaxCurrencyRate, A.TaxDocNo,   COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,
	A.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Note, A.Remark1,
	A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,
	B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,
	A.CreatedUserID, C.UserName AS CreatedUserName,
   A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.TotalBonusPoint,A.OurInvoiceNo,
	 A.DebtorName, A.Reason, A.InclusiveTax, D.*, E.*, F.*, H.*, I.*, J.Outstanding AS NetOutstanding
" + ddl + @"FROM DN A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vDebtor D ON (A.DebtorCode=D.DebtorCode)
LEFT OUTER JOIN vSalesAgent E ON (A.SalesAgent=E.SalesAgent)
LEFT OUTER JOIN vDNType F ON (A.DNType = F.DNType)
LEFT OUTER JOIN vCurrency G ON (A.CurrencyCode=G.CurrencyCode)
LEFT OUTER JOIN vMember H ON (A.MemberNo=H.MemberNo)
LEFT OUTER JOIN vBranch I ON (A.DebtorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)
LEFT OUTER JOIN ARDN J ON (A.ReferDocKey=J.DocKey)";

            ExecuteDDL(ddl);
        }

        /// <summary>
        /// Builds vDebitNoteDetail from the top-level DNDTL lines. It has the same lookup and
        /// balance joins as the cash sale detail view, but no transfer columns such as
        /// TransferedQty, FullTransferOption or the FromDoc fields.
        /// </summary>
        private void UpdateDebitNoteDetailView() {
            if (!IsStockDetailTableAffected("DNDTL"))
                return;

            DropView("vDebitNoteDetail");

            string ddl = GetUDFSQLColumns("A", "DNDTL");

            // Every join is LEFT OUTER, so a line whose item, location, project, department, UOM,
            // balance or batch has no match is kept, with nulls in the columns from that source.
            ddl = @"CREATE VIEW vDebitNoteDetail AS
SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,
	A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,
	A.UserUOM, A.PrintOut,
   CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,
	J.*, A.TaxRate AS DocTaxRate, A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.LocalSubTotalExTax, A.CalcByPercent, A.AddToSubTotal,
	A.YourPONo, A.YourPODate, A.FOCQty, A.BonusPoint, A.AccNo,
	A.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle,
	COALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax,
	A.SerialNoList,
	B.*, C.*, D.*, E.*, F.*,
	G.BalQty AS LocationBalQty,
	H.BalQty AS BatchBalQty,
	I.*
" + ddl + @"FROM DNDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vLocation C ON (A.Location=C.Location)
LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)
LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)
LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)
LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)
LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)
LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)
LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)WHERE A.ParentDtlKey IS NULL";

            ExecuteDDL(ddl);
        }

        /// <summary>
        /// Builds vDebitNoteSubDetail from the DNDTL rows that have a ParentDtlKey, with the same
        /// column list as vCashSaleSubDetail.
        /// </summary>
        private void UpdateDebitNoteSubDetailView() {
            if (!IsStockDetailTableAffected("DNDTL"))
                return;

            DropView("vDebitNoteSubDetail");

            // This fetches column text for DNDTL, the same table the detail method uses, since
            // both views read that one table.
            string ddl = GetUDFSQLColumns("A", "DNDTL");

            ddl = @"CREATE VIEW vDebitNoteSubDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, A.SerialNoList,
      A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.BatchNo, A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, B.*
" + ddl + @"FROM DNDTL A
LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)
WHERE A.ParentDtlKey IS NOT NULL";

            ExecuteDDL(ddl);
        }        

        /// <summary>
        /// Builds vCreditNote over CN, using vCNType for the credit note type. It carries the
        /// rounding columns IsRoundAdj, RoundAdj and FinalTotal, but joins no receivable record, so
        /// it has no NetOutstanding column.
        /// </summary>
        private void UpdateCreditNoteView() {
            if (!IsSalesDocumentTableAffected("CN"))
                return;

            DropView("vCreditNote");

            string ddl = GetUDFSQLColumns("A", "CN");

            // The statement has no WHERE clause, so every CN row appears. Cancelled documents are
            // included and can be told apart only by the Cancelled column that is passed through.
            ddl = @"CREATE VIEW vCreditNote AS
SELECT	A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.Ref, A.Description,
	A.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,
	A.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,
	A.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact, A.SalesExemptionNo,
	A.SalesExemptionExpiryDate, A.Total, A.TotalExTax, A.SalesLocation,
	A.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax,   A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,   A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax,   A.PostToGL, A.PostToStock,   COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,
	F.*, A.IsRoundAdj, A.RoundAdj, A.FinalTotal, A.ToTaxCurrencyRate, A.TaxDocNo,   COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,
	A.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Note, A.Remark1,
	A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,
	B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,
	A.CreatedUserID, C.UserName AS CreatedUserName,
   A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.TotalBonusPoint, A.OurInvoiceNo,
	 A.DebtorName, A.Reason, A.InclusiveTax, D.*, E.*, G.*, H.*, I.*
" + ddl + @"FROM CN A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vDebtor D ON (A.DebtorCode=D.DebtorCode)
LEFT OUTER JOIN vSalesAgent E ON (A.SalesAgent=E.SalesAgent)
LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)
LEFT OUTER JOIN vMember G ON (A.MemberNo=G.MemberNo)
LEFT OUTER JOIN vCNType H ON (A.CNType=H.CNType)
LEFT OUTER JOIN vBranch I ON (A.DebtorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)
";

            ExecuteDDL(ddl);
        }

        /// <summary>
        /// Builds vCreditNoteDetail from the top-level CNDTL lines. It keeps FullTransferOption and
        /// the FromDoc fields, but has no TransferedQty or delivery date columns.
        /// </summary>
        private void UpdateCreditNoteDetailView() {
            if (!IsStockDetailTableAffected("CNDTL"))
                return;

            DropView("vCreditNoteDetail");

            string ddl = GetUDFSQLColumns("A", "CNDTL");

            // UnitPriceAfterDiscount uses the same zero-quantity guard as the other detail views.
            // Renaming BalQty from the two balance tables keeps the view's column names distinct.
            ddl = @"CREATE VIEW vCreditNoteDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,
	A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,
	A.UserUOM, A.PrintOut, A.FullTransferOption,   CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,
	J.*, A.TaxRate AS DocTaxRate, A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.LocalSubTotalExTax, A.CalcByPercent, A.AddToSubTotal, A.FOCQty,
	A.YourPONo, A.YourPODate, A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.BonusPoint, A.AccNo,
	A.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle,
	COALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax,
	A.SerialNoList,
	B.*, C.*, D.*, E.*, F.*,
	G.BalQty AS LocationBalQty,
	H.BalQty AS BatchBalQty,
	I.*
" + ddl + @"FROM CNDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vLocation C ON (A.Location=C.Location)
LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)
LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)
LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)
LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)
LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)
LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)
LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)WHERE A.ParentDtlKey IS NULL";

            ExecuteDDL(ddl);
        }

        /// <summary>
        /// Builds vCreditNoteSubDetail from the CNDTL child lines, with the same columns as the
        /// other sub-detail views.
        /// </summary>
        private void UpdateCreditNoteSubDetailView() {
            if (!IsStockDetailTableAffected("CNDTL"))
                return;

            DropView("vCreditNoteSubDetail");

            string ddl = GetUDFSQLColumns("A", "CNDTL");

            ddl = @"CREATE VIEW vCreditNoteSubDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, A.SerialNoList,
      A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.BatchNo, A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, B.*
" + ddl + @"FROM CNDTL A
LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)
WHERE A.ParentDtlKey IS NOT NULL";

            ExecuteDDL(ddl);
        }        

        /// <summary>
        /// Builds vCancelSO over XS. It has no TaxDate, PostToGL, PostToStock, TaxDocNo or bonus
        /// point columns, and it joins only users, debtor, sales agent, currency and branch, with
        /// no member or receivable lookup.
        /// </summary>
        private void UpdateCancelSOView() {
            if (!IsSalesDocumentTableAffected("XS"))
                return;

            DropView("vCancelSO");

            string ddl = GetUDFSQLColumns("A", "XS");

            ddl = @"CREATE VIEW vCancelSO AS
SELECT	A.DocKey, A.DocNo, A.DocDate, A.Ref, A.Description,
	A.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,
	A.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,
	A.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact, A.SalesExemptionNo,
	A.SalesExemptionExpiryDate, A.Total, A.TotalExTax, A.SalesLocation,
	A.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax,   A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,   A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax,   COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,
	F.*, A.ToTaxCurrencyRate,   COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,
	A.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Note, A.Remark1,
	A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,
	B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,
	A.CreatedUserID, C.UserName AS CreatedUserName,
     A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount,
     A.DebtorName, A.InclusiveTax, D.*, E.*, I.*
" + ddl + @"FROM XS A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vDebtor D ON (A.DebtorCode=D.DebtorCode)
LEFT OUTER JOIN vSalesAgent E ON (A.SalesAgent=E.SalesAgent)
LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)
LEFT OUTER JOIN vBranch I ON (A.DebtorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)
";

            ExecuteDDL(ddl);
        }

        /// <summary>
        /// Builds vCancelSODetail from the top-level XSDTL lines. It has no batch joins, so only
        /// LocationBalQty is available, and there is no BatchBalQty, serial number list, tax permit
        /// number or tax adjustment.
        /// </summary>
        private void UpdateCancelSODetailView() {
            if (!IsStockDetailTableAffected("XSDTL"))
                return;

            DropView("vCancelSODetail");

            string ddl = GetUDFSQLColumns("A", "XSDTL");

            // Without the batch join, LocationBalQty reflects item, UOM and location only. A line
            // with no ItemBalQty row for that combination gets null rather than 0.
            ddl = @"CREATE VIEW vCancelSODetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,
	A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,
	A.UserUOM, A.PrintOut, A.FullTransferOption,   CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,
	J.*, A.TaxRate AS DocTaxRate, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.LocalSubTotalExTax, A.CalcByPercent, A.AddToSubTotal, A.FOCQty,
	A.YourPONo, A.YourPODate, A.FromDocType, A.FromDocNo, A.FromDocDtlKey,
	A.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle,
	COALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,
	B.*, C.*, D.*, E.*, F.*,
	G.BalQty AS LocationBalQty
" + ddl + @"FROM XSDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vLocation C ON (A.Location=C.Location)
LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)
LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)
LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)
LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)
LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)WHERE A.ParentDtlKey IS NULL";

            ExecuteDDL(ddl);
        }

        /// <summary>
        /// Builds vCancelSOSubDetail from the XSDTL child lines. Unlike the other sub-detail views,
        /// it selects neither SerialNoList nor BatchNo.
        /// </summary>
        private void UpdateCancelSOSubDetailView() {
            if (!IsStockDetailTableAffected("XSDTL"))
                return;

            DropView("vCancelSOSubDetail");

            string ddl = GetUDFSQLColumns("A", "XSDTL");

            // The WHERE clause is the complement of the one in vCancelSODetail, so the two views
            // together cover every XSDTL row.
            ddl = @"CREATE VIEW vCancelSOSubDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription,
      A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, B.*
" + ddl + @"FROM XSDTL A
LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)
WHERE A.ParentDtlKey IS NOT NULL";

            ExecuteDDL(ddl);
        }        
    }
}
