/*
 * Rebuilds SQL views over the goods return, cancel-PO, supplier consignment and accounts
 * receivable tables. Each view builder runs one of the Is...Affected checks and returns early when
 * it is false. Otherwise it calls DropView, splices the table's user-defined columns from
 * GetUDFSQLColumns into a CREATE VIEW text, and passes that text to ExecuteDDL. Header views join
 * user names, creditor or debtor, currency and similar lookups. Detail views join item, location,
 * project, department, UOM, balance, batch and tax-type views, and split top-level lines from
 * sub-lines by ParentDtlKey. UpdateARViews and UpdateAPViews run the per-document builders in
 * header-then-detail pairs, and no method returns data.
 */
namespace CYDETOR.TelroNex.Tools
{
    public partial class UpdateDatabaseViewSQL : UpdateDatabaseView
    {
        /// <summary>
        /// Builds vCancelPODetail over the top-level rows of XPDTL only. Rows with a ParentDtlKey
        /// go to vCancelPOSubDetail instead, so the two views together cover each XPDTL row exactly
        /// once.
        /// </summary>
        private void UpdateCancelPODetailView()
        {
            // When the check is false nothing is dropped or created, so an existing view stays as
            // it was.
            if (!IsStockDetailTableAffected("XPDTL"))
                return;
            
            // DropView runs before ExecuteDDL and gets the same name as the CREATE VIEW text.
            // CREATE VIEW fails on SQL Server while a view of that name still exists, so this
            // order is needed.
            DropView("vCancelPODetail");

            // The returned text is spliced right after LocationBalQty with nothing in between, so
            // it must be empty or start with a comma. Its columns are built with prefix A, so the
            // FROM clause must keep aliasing XPDTL as A.
            string udfCols = GetUDFSQLColumns("A", "XPDTL");
            // UnitPriceAfterDiscount divides SubTotal by Qty: SubTotal 90 with Qty 3 gives 30. Qty
            // 0 returns SubTotal itself instead of dividing by zero, and a NULL Qty falls to the
            // ELSE branch and yields NULL. SubTotalWithTax counts a NULL Tax or SubTotalExTax as
            // 0, so Tax NULL with SubTotalExTax 100 gives 100. The star selections pull every
            // column of the joined views. SQL Server rejects a view with two columns of the same
            // name, so a new column in one of those views can make this CREATE fail.
            string sqlCreateView = @"CREATE VIEW vCancelPODetail AS
SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,
	A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,
	A.UserUOM, A.PrintOut, A.FullTransferOption,   CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,
	J.*, A.TaxRate AS DocTaxRate, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.SubTotalExTax, A.LocalSubTotalExTax, A.SubTotal, A.LocalSubTotal, A.CalcByPercent, A.AddToSubTotal,
	A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty,
	A.FromDocType, A.FromDocNo, A.FromDocDtlKey,
	A.Indent, A.DtlType, A.Rate, A.FontStyle, A.PackageDocKey,
	COALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,
	B.*, C.*, D.*, E.*, F.*,
	G.BalQty AS LocationBalQty" + udfCols + @"
FROM XPDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vLocation C ON (A.Location=C.Location)
LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)
LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)
LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)
LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)
LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)
WHERE A.ParentDtlKey IS NULL";

            // Every join in the text is LEFT OUTER, so a top-level XPDTL row still appears when
            // its item, location, tax type or balance row is missing. LocationBalQty is then NULL
            // rather than 0.
            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Sub-line counterpart of vCancelPODetail: only XPDTL rows that have a ParentDtlKey, with
        /// a short column list and only the tax-type join.
        /// </summary>
        private void UpdateCancelPOSubDetailView()
        {
			if (!IsStockDetailTableAffected("XPDTL"))
                return;
            
            DropView("vCancelPOSubDetail");

            string udfCols = GetUDFSQLColumns("A", "XPDTL");
            string sqlCreateView = @"CREATE VIEW vCancelPOSubDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, 
      A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, 
      A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.ParentDtlKey, 
      A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, B.*" + udfCols + @"
FROM XPDTL A
LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)
WHERE A.ParentDtlKey IS NOT NULL";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Header view over GT with modifier and creator names from two separate Users joins, plus
        /// creditor, purchase agent, currency and branch. The branch join needs both the creditor
        /// code, matched as BranchAccNo, and the branch code to match.
        /// </summary>
        private void UpdateGoodsReturnView()
        {
			// Header views in this file are guarded by IsPurchaseDocumentTableAffected and detail
			// views by IsStockDetailTableAffected, so a header view and its detail view can be
			// rebuilt independently of each other.
			if (!IsPurchaseDocumentTableAffected("GT"))
                return;
            
            DropView("vGoodsReturn");

            string udfCols = GetUDFSQLColumns("A", "GT");
            // TotalWithTax adds TotalExTax and Tax with NULL counted as 0, so 200 and NULL give
            // 200. TaxCurrencyExTax multiplies ExTax by ToTaxCurrencyRate: ExTax 10 at rate 4.5
            // gives 45, and a NULL ExTax gives 0. A NULL rate still gives NULL, because only ExTax
            // is wrapped in COALESCE.
            string sqlCreateView = @"CREATE VIEW vGoodsReturn AS
SELECT	A.DocKey, A.DocNo, A.DocDate, A.Ref, A.Description,
	A.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,
	A.Fax1, A.Attention, A.Total, A.TotalExTax,
	A.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax, 
	A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax, 
	A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax, 
	A.PostToStock, 
	COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,
	F.*, A.ToTaxCurrencyRate, 
	COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,
	A.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Note, A.Remark1,
	A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,
	B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,
	A.CreatedUserID, C.UserName AS CreatedUserName,
	A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.PurchaseLocation,
	A.CreditorName, A.InclusiveTax, D.*, E.*, I.*" + udfCols + @"
FROM GT A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vCreditor D ON (A.CreditorCode=D.CreditorCode)
LEFT OUTER JOIN vPurchaseAgent E ON (A.PurchaseAgent=E.PurchaseAgent)
LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)
LEFT OUTER JOIN vBranch I ON (A.CreditorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)
";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Same shape as vCancelPODetail but over GTDTL, adding SerialNoList and two batch-level
        /// joins.
        /// </summary>
        private void UpdateGoodsReturnDetailView()
        {
			if (!IsStockDetailTableAffected("GTDTL"))
                return;
            
            DropView("vGoodsReturnDetail");

            string udfCols = GetUDFSQLColumns("A", "GTDTL");
            // BatchBalQty comes from ItemBatchBalQty matched on item, UOM, location and batch. A
            // line with a NULL BatchNo never matches, since NULL never equals NULL in a join, and
            // gets a NULL BatchBalQty. vItemBatch is matched on item and batch only and supplies
            // the batch columns through I.*.
            string sqlCreateView = @"CREATE VIEW vGoodsReturnDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,
	A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,
	A.UserUOM, A.PrintOut, A.FullTransferOption,   CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,
	J.*, A.TaxRate AS DocTaxRate, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.SubTotalExTax, A.LocalSubTotalExTax, A.SubTotal, A.LocalSubTotal, A.CalcByPercent, A.AddToSubTotal,
	A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty,
	A.FromDocType, A.FromDocNo, A.FromDocDtlKey,
	A.Indent, A.DtlType, A.Rate, A.FontStyle, A.PackageDocKey,
	COALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax,
	A.SerialNoList, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,
	B.*, C.*, D.*, E.*, F.*,
	G.BalQty AS LocationBalQty,
	H.BalQty AS BatchBalQty,
	I.*" + udfCols + @"
FROM GTDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vLocation C ON (A.Location=C.Location)
LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)
LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)
LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)
LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)
LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)
LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)
LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)
WHERE A.ParentDtlKey IS NULL";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Child lines of GTDTL. Unlike vCancelPOSubDetail, this view also carries BatchNo and
        /// SerialNoList.
        /// </summary>
        private void UpdateGoodsReturnSubDetailView()
        {
			if (!IsStockDetailTableAffected("GTDTL"))
                return;
            
            DropView("vGoodsReturnSubDetail");

            string udfCols = GetUDFSQLColumns("A", "GTDTL");
            string sqlCreateView = @"CREATE VIEW vGoodsReturnSubDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, 
      A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, 
      A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.BatchNo, A.SerialNoList,
      A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, B.*" + udfCols + @"
FROM GTDTL A
LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)
WHERE A.ParentDtlKey IS NOT NULL";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Header view over SupplierCSGN. Unlike vGoodsReturn, it joins no currency view and
        /// derives no tax totals; only NetTotal is passed through.
        /// </summary>
        private void UpdateSupplierConsignmentView()
        {
			if (!IsPurchaseDocumentTableAffected("SupplierCSGN"))
                return;
            
            DropView("vSupplierConsignment");

            string udfCols = GetUDFSQLColumns("A", "SupplierCSGN");
            string sqlCreateView = @"CREATE VIEW vSupplierConsignment AS
SELECT	A.DocKey, A.DocNo, A.DocDate, A.SupplierDONo, A.Ref, A.Description, A.ShipVia, A.ShipInfo,
	A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,
	A.Fax1, A.Attention, A.Note, A.Remark1, A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,
	B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,
	A.CreatedUserID, C.UserName AS CreatedUserName,
	A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.PurchaseLocation,
	A.CreditorName, A.NetTotal, D.*, E.*, I.*" + udfCols + @"
FROM SupplierCSGN A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vCreditor D ON (A.CreditorCode=D.CreditorCode)
LEFT OUTER JOIN vPurchaseAgent E ON (A.PurchaseAgent=E.PurchaseAgent)
LEFT OUTER JOIN vBranch I ON (A.CreditorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)
";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Detail view over SupplierCSGNDTL joining item, project, department, UOM, batch and
        /// location views, with no tax-type or balance tables.
        /// </summary>
        private void UpdateSupplierConsignmentDetailView()
        {
			if (!IsStockDetailTableAffected("SupplierCSGNDTL"))
                return;
            
            DropView("vSupplierConsignmentDetail");

            string udfCols = GetUDFSQLColumns("A", "SupplierCSGNDTL");
            // One signed Qty column is split into two columns by sign, as in vConsignmentDetail.
            // Positive quantities (goods received on consignment) become ConsignQty. Negative
            // quantities become a positive ReturnQty, so -5 gives ReturnQty 5 and ConsignQty NULL.
            // A Qty of 0 or NULL leaves both columns NULL. This view
            // has no ParentDtlKey filter, so every row of SupplierCSGNDTL appears.
            string sqlCreateView = @"CREATE VIEW vSupplierConsignmentDetail AS
SELECT	A.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, A.Remark, A.Qty, A.UnitPrice, A.Discount, A.DiscountAmt, A.SubTotal, A.SerialNoList, 
   CASE
      WHEN A.Qty > 0 THEN A.Qty
      ELSE NULL
    END AS ConsignQty,
   CASE
      WHEN A.Qty < 0 THEN -A.Qty
      ELSE NULL
    END AS ReturnQty,
	B.*, C.*, D.*, E.*, F.*, G.*" + udfCols + @"
FROM SupplierCSGNDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vProject C ON (A.ProjNo=C.ProjNo)
LEFT OUTER JOIN vDept D ON (A.DeptNo=D.DeptNo)
LEFT OUTER JOIN vItemUOM E ON (A.ItemCode=E.UOMItemCode AND A.UOM=E.UOM)
LEFT OUTER JOIN vItemBatch F ON (A.ItemCode=F.BatchItemCode AND A.BatchNo=F.BatchNo)
LEFT OUTER JOIN vLocation G ON (A.Location=G.Location)";

            ExecuteDDL(sqlCreateView);
        }

        #region AR
        /// <summary>
        /// Runs each AR view builder in header-then-detail pairs, with the contra view between
        /// payments and deposits. None of these views selects from another of them, so the order
        /// creates no dependency between them. Each builder decides for itself whether to do
        /// anything.
        /// </summary>
        private void UpdateARViews()
        {
            UpdateARInvoiceView();
            UpdateARInvoiceDetailView();
            UpdateARDebitNoteView();
            UpdateARDebitNoteDetailView();
            UpdateARCreditNoteView();
            UpdateARCreditNoteDetailView();
            UpdateARRefundView();
            UpdateARRefundDetailView();
            UpdateARPaymentView();
            UpdateARPaymentDetailView();
            UpdateARAPContraView();
            UpdateARDepositView();
            UpdateARDepositDetailView();
        }

		/// <summary>
		/// AR header builders pass their table with "Debtor" as the second argument, and each of
		/// those header views joins vDebtor. The AR detail builders join nothing and call
		/// IsTableAffected with the table name alone.
		/// </summary>
		private bool IsARDocumentTableAffected(string tableName)
		{
            return IsTableAffected(tableName, "Debtor");
        }

        /// <summary>
        /// Header view over ARInvoice with modifier and creator names, debtor and currency. The
        /// joined objects in the AR views are named with the dbo schema.
        /// </summary>
        private void UpdateARInvoiceView()
        {
            if (!IsARDocumentTableAffected("ARInvoice"))
                return;
            
            DropView("vARInvoice");

            string udfCols = GetUDFSQLColumns("A", "ARInvoice");
            string sqlCreateView = @"CREATE VIEW vARInvoice AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.Description, A.RefNo2, A.DisplayTerm, A.DueDate, A.Total, A.LocalTotal, A.PaymentAmt, A.LocalPaymentAmt, A.Outstanding,       A.CurrencyRate, A.ToTaxCurrencyRate, A.TaxDocNo, A.NetTotal, A.LocalNetTotal, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Total2, A.LocalTotal2, A.Note, A.Cancelled, A.LastModified, A.LastModifiedUserID,       B.UserName AS LastModifiedUserName, A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.SourceType,       A.SourceKey, A.InclusiveTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, D.*, E.*" + udfCols + @"
FROM ARInvoice A
LEFT OUTER JOIN dbo.Users B ON (A.LastModifiedUserID = B.UserID)
LEFT OUTER JOIN dbo.Users C ON (A.CreatedUserID = C.UserID)
LEFT OUTER JOIN dbo.vDebtor D ON (A.DebtorCode = D.DebtorCode)
LEFT OUTER JOIN dbo.vCurrency E ON (A.CurrencyCode = E.CurrencyCode)";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// AR detail views select bare column names with no joins. That works because the DTL table
        /// is the only one in FROM. The alias A is kept so that the user-defined columns, built
        /// with prefix A, still resolve.
        /// </summary>
        private void UpdateARInvoiceDetailView()
        {
            if (!IsTableAffected("ARInvoiceDTL"))
                return;
            
            DropView("vARInvoiceDetail");

            string udfCols = GetUDFSQLColumns("A", "ARInvoiceDTL");
            string sqlCreateView = @"CREATE VIEW vARInvoiceDetail AS
SELECT DocKey, Seq, AccNo, ToAccountRate, Description, ProjNo, DeptNo, TaxType, TaxPermitNo, Tax, LocalTax, TaxCurrencyTax, TaxAdjustment, LocalTaxAdjustment,       SubTotal, LocalSubTotal, Amount, NetAmount, LocalNetAmount, KnockOffAmount, TaxableAmt, LocalTaxableAmt, TaxCurrencyTaxableAmt, TaxRate AS DocTaxRate" + udfCols + @"
FROM ARInvoiceDTL A";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Debit note header: the same lookups as vARInvoice plus vDNType matched on DNType. Here
        /// E.* is the note type and F.* the currency.
        /// </summary>
        private void UpdateARDebitNoteView()
        {
            if (!IsARDocumentTableAffected("ARDN"))
                return;
            
            DropView("vARDebitNote");

            string udfCols = GetUDFSQLColumns("A", "ARDN");
            string sqlCreateView = @"CREATE VIEW vARDebitNote AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.DueDate, A.Ref, A.DisplayTerm, A.Description, A.RefNo2, A.Total, A.LocalTotal, A.PaymentAmt, A.LocalPaymentAmt, A.Outstanding,       A.CurrencyRate, A.ToTaxCurrencyRate, A.TaxDocNo, A.NetTotal, A.LocalNetTotal, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Note, A.Cancelled, A.LastModified, A.LastModifiedUserID,       B.UserName AS LastModifiedUserName, A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.SourceType,       A.SourceKey, A.OurInvoiceNo, A.Reason, A.InclusiveTax, A.Total2, A.LocalTotal2, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, D.*, E.*, F.*" + udfCols + @"
FROM ARDN A
LEFT OUTER JOIN dbo.Users B ON (A.LastModifiedUserID = B.UserID)
LEFT OUTER JOIN dbo.Users C ON A.CreatedUserID = C.UserID
LEFT OUTER JOIN dbo.vDebtor D ON A.DebtorCode = D.DebtorCode
LEFT OUTER JOIN dbo.vDNType E ON A.DNType = E.DNType
LEFT OUTER JOIN dbo.vCurrency F ON A.CurrencyCode = F.CurrencyCode";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Same column list as vARInvoiceDetail plus SupplyPurchase.
        /// </summary>
        private void UpdateARDebitNoteDetailView()
        {
            if (!IsTableAffected("ARDNDTL"))
                return;
            
            DropView("vARDebitNoteDetail");

            string udfCols = GetUDFSQLColumns("A", "ARDNDTL");
            string sqlCreateView = @"CREATE VIEW vARDebitNoteDetail AS
SELECT DocKey, Seq, AccNo, ToAccountRate, Description, ProjNo, DeptNo, TaxType, SupplyPurchase, TaxPermitNo, Tax, LocalTax, TaxCurrencyTax, TaxAdjustment, LocalTaxAdjustment,       SubTotal, LocalSubTotal, Amount, NetAmount, LocalNetAmount, KnockOffAmount, TaxableAmt, LocalTaxableAmt, TaxCurrencyTaxableAmt, TaxRate AS DocTaxRate" + udfCols + @"
FROM ARDNDTL A";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Credit note header carries RefundAmt and KnockOffAmt in place of PaymentAmt and
        /// Outstanding, and joins vCNType on CNType.
        /// </summary>
        private void UpdateARCreditNoteView()
        {
            if (!IsARDocumentTableAffected("ARCN"))
                return;
            
            DropView("vARCreditNote");

            string udfCols = GetUDFSQLColumns("A", "ARCN");
            string sqlCreateView = @"CREATE VIEW vARCreditNote AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.Ref, A.Description, A.RefNo2, A.Total, A.LocalTotal, A.NetTotal, A.LocalNetTotal, A.RefundAmt, A.KnockOffAmt,       A.CurrencyRate, A.ToTaxCurrencyRate, A.TaxDocNo, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Total2, A.LocalTotal2, A.Note, A.Cancelled, A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,       A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.SourceType, A.SourceKey, A.OurInvoiceNo, A.Reason, A.InclusiveTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, D.*, E.*, F.*" + udfCols + @"
FROM ARCN A
LEFT OUTER JOIN dbo.Users B ON A.LastModifiedUserID = B.UserID
LEFT OUTER JOIN dbo.Users C ON A.CreatedUserID = C.UserID
LEFT OUTER JOIN dbo.vDebtor D ON A.DebtorCode = D.DebtorCode
LEFT OUTER JOIN dbo.vCurrency E ON A.CurrencyCode = E.CurrencyCode
LEFT OUTER JOIN dbo.vCNType F ON (A.CNType=F.CNType)
";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Debit-note detail shape plus DtlKey and the unapplied amount columns.
        /// </summary>
        private void UpdateARCreditNoteDetailView()
        {
            if (!IsTableAffected("ARCNDTL"))
                return;
            
            DropView("vARCreditNoteDetail");

            string udfCols = GetUDFSQLColumns("A", "ARCNDTL");
            string sqlCreateView = @"CREATE VIEW vARCreditNoteDetail AS
SELECT DtlKey, DocKey, Seq, AccNo, ToAccountRate, Description, ProjNo, DeptNo, TaxType, SupplyPurchase, TaxPermitNo, Tax, LocalTax, TaxCurrencyTax, TaxAdjustment, LocalTaxAdjustment, SubTotal, LocalSubTotal, Amount, NetAmount, LocalNetAmount,       UnappliedAmount, LocalUnappliedAmount, KnockOffAmount, TaxableAmt, LocalTaxableAmt, TaxCurrencyTaxableAmt, TaxRate AS DocTaxRate" + udfCols + @"
FROM ARCNDTL A
";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Refund header joins currency, project and department as well as debtor. The text is
        /// split in two and rejoined with +, which changes nothing in the resulting SQL.
        /// </summary>
        private void UpdateARRefundView()
        {
            if (!IsARDocumentTableAffected("ARRefund"))
                return;
            
            DropView("vARRefund");

            string udfCols = GetUDFSQLColumns("A", "ARRefund");
            string sqlCreateView = @"CREATE VIEW vARRefund AS
SELECT A.DocKey, A.DocNo, A.DocNo2, A.DocDate, A.Description, A.ToDebtorRate, A.ToHomeRate, A.PaymentAmt, A.LocalPaymentAmt,       A.KnockOffAmt, E.*, F.*, G.* , A.Note, A.Cancelled, A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,       A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.SourceType, A.SourceKey, D.*" + udfCols + @"
FROM ARRefund A
LEFT OUTER JOIN dbo.Users B ON A.LastModifiedUserID = B.UserID
LEFT OUTER JOIN dbo.Users C ON A.CreatedUserID = C.UserID
" + @"LEFT OUTER JOIN dbo.vDebtor D ON A.DebtorCode = D.DebtorCode
LEFT OUTER JOIN dbo.vCurrency E ON A.CurrencyCode = E.CurrencyCode
LEFT OUTER JOIN dbo.vProject F ON (A.ProjNo=F.ProjNo)
LEFT OUTER JOIN dbo.vDept G ON (A.DeptNo=G.DeptNo)";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// One row per refund line, with payment method, cheque, bank charge and bank-charge tax
        /// columns taken straight from ARRefundDTL.
        /// </summary>
        private void UpdateARRefundDetailView()
        {
            if (!IsTableAffected("ARRefundDTL"))
                return;
            
            DropView("vARRefundDetail");

            string udfCols = GetUDFSQLColumns("A", "ARRefundDTL");
            string sqlCreateView = @"CREATE VIEW dbo.vARRefundDetail AS
SELECT DocKey, DtlKey, Seq, PaymentMethod, PaymentBy, ChequeNo, FloatDay, BankCharge, PaymentAmt, LocalPaymentAmt, DebtorPaymentAmt, IsRCHQ, RCHQDate, BankChargeProjNo, BankChargeDeptNo, BankChargeTaxType, BankChargeTaxRate, BankChargeTax, BankChargeTaxRefNo" + udfCols + @"
FROM ARRefundDTL A
";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Payment header is the refund header shape plus LocalUnappliedAmount and RefundAmt.
        /// </summary>
        private void UpdateARPaymentView()
        {
            if (!IsARDocumentTableAffected("ARPayment"))
                return;
            
            DropView("vARPayment");

            string udfCols = GetUDFSQLColumns("A", "ARPayment");
            string sqlCreateView = @"CREATE VIEW dbo.vARPayment AS
SELECT A.DocKey, A.DocNo, A.DocNo2, A.DocDate, A.Description, A.ToDebtorRate, A.ToHomeRate, A.PaymentAmt, A.LocalPaymentAmt,       A.KnockOffAmt, E.*, F.*, G.*, A.Note, A.Cancelled, A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,       A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.SourceType, A.SourceKey, D.*, A.LocalUnappliedAmount, A.RefundAmt" + udfCols + @"
FROM ARPayment A
LEFT OUTER JOIN dbo.Users B ON A.LastModifiedUserID = B.UserID
LEFT OUTER JOIN dbo.Users C ON A.CreatedUserID = C.UserID
LEFT OUTER JOIN dbo.vDebtor D ON A.DebtorCode = D.DebtorCode
LEFT OUTER JOIN dbo.vCurrency E ON A.CurrencyCode = E.CurrencyCode
LEFT OUTER JOIN dbo.vProject F ON (A.ProjNo=F.ProjNo)
LEFT OUTER JOIN dbo.vDept G ON (A.DeptNo=G.DeptNo)";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Same columns as vARRefundDetail plus DepositDocKey.
        /// </summary>
        private void UpdateARPaymentDetailView()
        {
            if (!IsTableAffected("ARPaymentDTL"))
                return;
            
            DropView("vARPaymentDetail");

            string udfCols = GetUDFSQLColumns("A", "ARPaymentDTL");
            string sqlCreateView = @"CREATE VIEW dbo.vARPaymentDetail AS
SELECT DocKey, DtlKey, Seq, PaymentMethod, PaymentBy, ChequeNo, FloatDay, BankCharge, PaymentAmt, LocalPaymentAmt, DebtorPaymentAmt, IsRCHQ, RCHQDate, DepositDocKey, BankChargeProjNo, BankChargeDeptNo, BankChargeTaxType, BankChargeTaxRate, BankChargeTax, BankChargeTaxRefNo" + udfCols + @"
FROM ARPaymentDTL A";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// The contra document holds both a DebtorCode and a CreditorCode. The check therefore
        /// passes both "Debtor" and "Creditor", and the view joins both vDebtor and vCreditor along
        /// with currency, project and department.
        /// </summary>
        private void UpdateARAPContraView()
        {
            if (!IsTableAffected("ARAPContra", "Debtor", "Creditor"))
                return;
            
            DropView("vARAPContra");

            string udfCols = GetUDFSQLColumns("A", "ARAPContra");
            string sqlCreateView = @"CREATE VIEW vARAPContra AS
SELECT     A.DocKey, A.DocNo, A.DocDate, A.Ref, A.TempAccNo, A.JournalType, A.Description, A.ARLocalNetTotal, A.APLocalNetTotal, A.NetTotal, A.ARKnockOffAmt,            A.APKnockOffAmt, A.CurrencyRate, A.JEKey, A.Note, A.Cancelled, A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,            A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.SourceType, A.SourceKey,
			D.*, E.*, F.*, G.*, H.*" + udfCols + @"
FROM       dbo.ARAPContra A LEFT OUTER JOIN
               dbo.Users B ON A.LastModifiedUserID = B.UserID LEFT OUTER JOIN
               dbo.Users C ON A.CreatedUserID = C.UserID LEFT OUTER JOIN
               dbo.vDebtor D ON A.DebtorCode = D.DebtorCode LEFT OUTER JOIN
               dbo.vCreditor E ON A.CreditorCode = E.CreditorCode LEFT OUTER JOIN
               dbo.vCurrency F ON A.CurrencyCode = F.CurrencyCode
LEFT OUTER JOIN dbo.vProject G ON (A.ProjNo=G.ProjNo)
LEFT OUTER JOIN dbo.vDept H ON (A.DeptNo=H.DeptNo)";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// Deposit header keeps the debtor name and address columns of ARDeposit itself and also
        /// joins vDebtor and vCurrency.
        /// </summary>
        private void UpdateARDepositView()
        {
            if (!IsARDocumentTableAffected("ARDeposit"))
                return;
            
            DropView("vARDeposit");

            string udfCols = GetUDFSQLColumns("A", "ARDeposit");
            // LocalPaymentAmt is computed here instead of read from the table: PaymentAmt 100 at
            // ToHomeRate 4.2 gives 420. Neither factor is wrapped in COALESCE, so a NULL in either
            // gives NULL.
            string sqlCreateView = @"CREATE VIEW vARDeposit AS
SELECT A.DocKey, A.DocNo, A.DebtorName, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1, A.Fax1, A.Attention,       A.DocDate, A.Description, A.ProjNo, A.DeptNo, D.*, E.*, A.ToHomeRate, A.PaymentAmt, A.PaymentAmt*A.ToHomeRate AS LocalPaymentAmt, A.ToDepositRate,        A.DepositPaymentMethod, A.TransferedAmt, A.HasRefund, A.RefundDate, A.RefundDocNo, A.RefundName, A.RefundAmt, A.HasForfeit, A.ForfeitedDate, A.ForfeitedAccNo, A.ForfeitedAmt, A.Outstanding, A.PrintCount,        A.Cancelled, A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName, A.CreatedTimeStamp,       A.CreatedUserID, C.UserName AS CreatedUserName, A.ExternalLink, A.Note" + udfCols + @"
FROM   ARDeposit A
LEFT OUTER JOIN Users B ON A.LastModifiedUserID = B.UserID
LEFT OUTER JOIN Users C ON A.CreatedUserID = C.UserID
LEFT OUTER JOIN vCurrency D ON A.CurrencyCode = D.CurrencyCode
LEFT OUTER JOIN vDebtor E ON A.DebtorCode = E.DebtorCode";

            ExecuteDDL(sqlCreateView);
        }

        /// <summary>
        /// The column list mixes A-qualified and bare names; both resolve to ARDepositDTL because
        /// it is the only table in FROM.
        /// </summary>
        private void UpdateARDepositDetailView()
        {
            if (!IsTableAffected("ARDepositDTL"))
                return;
            
            DropView("vARDepositDetail");

            string udfCols = GetUDFSQLColumns("A", "ARDepositDTL");
            string sqlCreateView = @"CREATE VIEW dbo.vARDepositDetail AS
SELECT A.DocKey, A.Seq, A.PaymentBy, A.ChequeNo, A.FloatDay, A.BankCharge, A.PaymentAmt, A.IsRCHQ, A.RCHQDate, BankChargeProjNo, BankChargeDeptNo, BankChargeTaxType, BankChargeTaxRate, BankChargeTax, BankChargeTaxRefNo" + udfCols + @"
FROM   ARDepositDTL A";

            ExecuteDDL(sqlCreateView);
        }
        #endregion

        #region AP
        /// <summary>
        /// Runs the AP builders in header-then-detail pairs. Unlike UpdateARViews, this list has no
        /// contra step, because vARAPContra is built in the AR list.
        /// </summary>
        private void UpdateAPViews()
        {
            UpdateAPInvoiceView();
            UpdateAPInvoiceDetailView();
            UpdateAPDebitNoteView();
            UpdateAPDebitNoteDetailView();
            UpdateAPCreditNoteView();
            UpdateAPCreditNoteDetailView();
            UpdateAPRefundView();
            UpdateAPRefundDetailView();
            UpdateAPPaymentView();
            UpdateAPPaymentDetailView();
            UpdateAPDepositView();
            UpdateAPDepositDetailView();
        }

		/// <summary>
		/// AP counterpart of IsARDocumentTableAffected, passing "Creditor" as the second argument
		/// to IsTableAffected.
		/// </summary>
		private bool IsAPDocumentTableAffected(string tableName)
		{
            return IsTableAffected(tableName, "Creditor");
        }
        #endregion
    }
}
