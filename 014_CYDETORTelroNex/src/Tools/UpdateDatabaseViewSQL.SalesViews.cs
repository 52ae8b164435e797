/*
 * Rebuilds the database views that the sales documents are read through: quotations, sales orders,
 * delivery orders and invoices, each with a header view, a detail view and a sub-detail view. Each
 * Update method first asks whether any table the view depends on is affected and returns early if
 * not. Otherwise it drops the old view, asks GetUDFSQLColumns for the extra user-defined columns
 * of the base table, and assembles and runs a CREATE VIEW statement. Header views add debtor,
 * agent, currency and branch data and derived totals. Detail and sub-detail views split one detail
 * table into top-level lines and child lines.
 */
namespace CYDETOR.TelroNex.Tools {
  public partial class UpdateDatabaseViewSQL : UpdateDatabaseView {

    /// <summary>
    /// Calls every per-document rebuild in a fixed order: header, then detail, then sub-detail for
    /// each document type. Each callee checks its own condition, so one run may rebuild only some
    /// of these views. Consignment and bonus point redemption have only header and detail steps
    /// here. The views built in this file select from base tables and other v-prefixed views, never
    /// from one another.
    /// </summary>
    private void UpdateSalesDocumentViews() {
      UpdateQuotationView();
      UpdateQuotationDetailView();
      UpdateQuotationSubDetailView();

      UpdateSalesOrderView();
      UpdateSalesOrderDetailView();
      UpdateSalesOrderSubDetailView();

      UpdateDeliveryOrderView();
      UpdateDeliveryOrderDetailView();
      UpdateDeliveryOrderSubDetailView();

      UpdateInvoiceView();
      UpdateInvoiceDetailView();
      UpdateInvoiceSubDetailView();

      UpdateCashSaleView();
      UpdateCashSaleDetailView();
      UpdateCashSaleSubDetailView();

      UpdateDebitNoteView();
      UpdateDebitNoteDetailView();
      UpdateDebitNoteSubDetailView();

      UpdateCreditNoteView();
      UpdateCreditNoteDetailView();
      UpdateCreditNoteSubDetailView();

      UpdateCancelSOView();
      UpdateCancelSODetailView();
      UpdateCancelSOSubDetailView();

      UpdateDeliveryReturnView();
      UpdateDeliveryReturnDetailView();
      UpdateDeliveryReturnSubDetailView();

      UpdateConsignmentView();
      UpdateConsignmentDetailView();

      UpdateBonusPointRedemptionView();
      UpdateBonusPointRedemptionDetailView();
    }

    /// <summary>
    /// Header views join vDebtor and vSalesAgent, so a change to the Debtor or SalesAgent tables
    /// also counts as affecting the document's header view. For example, a change that touches only
    /// Debtor makes this true for "QT", "SO", "DO" and "IV" alike.
    /// </summary>
    private bool IsSalesDocumentTableAffected(string tableName) {
      return IsTableAffected(new string[] { tableName, "Debtor", "SalesAgent" });
    }

    /// <summary>
    /// Builds vQuotation, the quotation header view. Of the four header views in this file, it is
    /// the only one that resolves ApprovalUserID to a user name, and it carries Validity,
    /// DeliveryTerm and PaymentTerm.
    /// </summary>
    private void UpdateQuotationView() {
      // Returning here leaves the existing view untouched, so its definition stays as it was.
      if (!IsSalesDocumentTableAffected("QT")) return;

      // CREATE VIEW fails if a view with the same name already exists, so the old definition must
      // be dropped before the new statement runs.
      DropView("vQuotation");
      // The "A" alias matches the alias given to QT in the FROM clause. The returned text is
      // placed between the last fixed column and FROM, and that column has no trailing comma. So
      // the text must be empty or begin with its own separator for the statement to parse.
      string udfColumns = GetUDFSQLColumns("A", "QT");
      // COALESCE makes a missing amount count as zero, so TotalExTax 100 with a null Tax gives
      // TotalWithTax 100. TaxCurrencyExTax coalesces only ExTax: ExTax 50 at ToTaxCurrencyRate 4
      // gives 200, while a null rate gives null. All joins are LEFT OUTER, so a quotation with no
      // matching debtor, agent, currency or branch still appears, with nulls in those columns.
      // Column names from the star-expanded views and the fixed list must not repeat, because a
      // view cannot hold two columns with the same name. The branch join needs both DebtorCode and
      // BranchCode to match.
      string ddl = "CREATE VIEW vQuotation AS\n" +
                    "SELECT\tA.DocKey, A.DocNo, A.DocDate, A.Ref, A.Description, A.ToDocKey, A.ToDocType, \n" +
                    "\tA.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,\n" +
                    "\t   A.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,\n" +
                    "\t   A.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact, A.SalesExemptionNo,\n" +
                    "\t\tA.SalesExemptionExpiryDate, A.Validity, A.DeliveryTerm, A.PaymentTerm, A.YourRef, A.CC,\n" +
                    "\t\tA.Total, A.TotalExTax, A.ShipVia, A.ShipInfo, A.SalesLocation,\n" +
                    "\t\tA.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax, \n" +
                    "      A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,\n" +
                    "\t\tA.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax, \n" +
                    "      COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,\n" +
                    "\t\tG.*, A.IsRoundAdj, A.RoundAdj, A.FinalTotal, A.ToTaxCurrencyRate, \n" +
                    "      COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,\n" +
                    "\t\tA.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax,\n" +
                    "      A.Transferable, A.Note, A.Remark1,\n" +
                    "\t\tA.Remark2, A.Remark3, A.Remark4, A.Cancelled, \n" +
                    "      A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName, \n" +
                    "      A.CreatedTimeStamp,\n" +
                    "\t\tA.CreatedUserID, C.UserName AS CreatedUserName,\n" +
                    "\t\tA.ApprovalUserID, D.UserName AS ApprovalUserName, \n" +
                    "      A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount,\n" +
                    "\t\tA.DebtorName, A.InclusiveTax, E.*, F.*, H.*\n" +
              udfColumns +
              "FROM QT A \n" +
              "LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) \n" +
              "LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID) \n" +
              "LEFT OUTER JOIN Users D ON (A.ApprovalUserID=D.UserID) \n" +
              "LEFT OUTER JOIN vDebtor E ON (A.DebtorCode=E.DebtorCode) \n" +
              "LEFT OUTER JOIN vSalesAgent F ON (A.SalesAgent=F.SalesAgent) \n" +
              "LEFT OUTER JOIN vCurrency G ON (A.CurrencyCode=G.CurrencyCode) \n" +
              "LEFT OUTER JOIN vBranch H ON (A.DebtorCode=H.BranchAccNo AND A.BranchCode=H.BranchCode)\n";
      // Runs the assembled statement. The old view was already dropped, so if this statement
      // fails, no vQuotation remains.
      ExecuteDDL(ddl);
    }

    /// <summary>
    /// Builds vQuotationDetail from the top-level rows of QTDTL, those whose ParentDtlKey is null.
    /// It adds item, location, project, department, UOM, stock balance and tax type data.
    /// </summary>
    private void UpdateQuotationDetailView() {
      // The same condition guards the sub-detail view, so both views over QTDTL are rebuilt
      // together or not at all.
      if (!IsStockDetailTableAffected("QTDTL")) return;

      DropView("vQuotationDetail");
      string udfColumns = GetUDFSQLColumns("A", "QTDTL");
      // UnitPriceAfterDiscount divides SubTotal by Qty, so SubTotal 90 with Qty 3 gives 30. A zero
      // quantity would divide by zero, so that case returns SubTotal unchanged. The tax type's own
      // rate comes through H.*, so the line's stored TaxRate is renamed DocTaxRate to keep the two
      // apart. The ItemBalQty join matches item, UOM and location, so a line with no balance row
      // for that combination shows null balances.
      string ddl = "CREATE VIEW vQuotationDetail AS\n" +
                    "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, \n" +
                    "      A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.SmallestUnitPrice, \n" +
                    "      CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, \n" +
                    "      H.*, A.TaxRate AS DocTaxRate, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.LocalSubTotalExTax, A.Transferable, A.CalcByPercent, A.AddToSubTotal, \n" +
                    "      A.Indent, A.DtlType, A.Rate, A.DeliveryDate, A.EstimatedDeliveryDate, A.PackageDocKey, A.FontStyle,\n" +
                    "      COALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, \n" +
                    "      B.*, \n" +
                    "      C.*, \n" +
                    "      D.*, \n" +
                    "      E.*, \n" +
                    "      F.*, \n" +
                    "      G.BalQty AS LocationBalQty, G.BalQty AS BatchBalQty\n" +
                    udfColumns +
            "FROM QTDTL A \n" +
            "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) \n" +
            "LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) \n" +
            "LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) \n" +
            "LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) \n" +
            "LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)\n" +
            "LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) \n" +
            "LEFT OUTER JOIN vTaxType H ON (A.TaxType=H.TaxType)\n" +
            "WHERE A.ParentDtlKey IS NULL";
      ExecuteDDL(ddl);
    }

    /// <summary>
    /// Builds vQuotationSubDetail from the child rows of QTDTL, those whose ParentDtlKey is not
    /// null. ParentDtlKey is exposed so each row can be linked back to its parent line in
    /// vQuotationDetail.
    /// </summary>
    private void UpdateQuotationSubDetailView() {
      if (!IsStockDetailTableAffected("QTDTL")) return;

      DropView("vQuotationSubDetail");
      string udfColumns = GetUDFSQLColumns("A", "QTDTL");
      // Only the tax type is joined here; item, location and balance data are not attached to
      // child rows. The WHERE clause is the exact complement of the detail view's filter, so the
      // two views together cover each QTDTL row exactly once.
      string ddl = "CREATE VIEW vQuotationSubDetail AS\n" +
                    "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, \n" +
                    "      A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax,\n" +
                    "      B.*\n" +
                    udfColumns +
            "FROM QTDTL A \n" +
            "LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)\n" +
            "WHERE A.ParentDtlKey IS NOT NULL";
      ExecuteDDL(ddl);
    }

    /// <summary>
    /// Builds vSalesOrder over the SO table. It follows the quotation header layout but has no
    /// approval user and no validity or terms columns. Aliases differ from vQuotation: currency is
    /// F, debtor D, agent E and branch G.
    /// </summary>
    private void UpdateSalesOrderView() {
      if (!IsSalesDocumentTableAffected("SO")) return;

      DropView("vSalesOrder");
      string udfColumns = GetUDFSQLColumns("A", "SO");
      // Totals are derived as in the quotation header. For example, TotalExTax 200 with Tax 12
      // gives TotalWithTax 212, and a null ToTaxCurrencyRate makes TaxCurrencyExTax null. The
      // udfColumns text must follow the last fixed column, G.*, without an added comma.
      string ddl = "CREATE VIEW vSalesOrder AS\n" +
                    "SELECT\tA.DocKey, A.DocNo, A.DocDate, A.Ref, A.Description, A.ToDocKey, A.ToDocType,\n" +
                    "\tA.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,\n" +
                    "\tA.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,\n" +
                    "\tA.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact, A.SalesExemptionNo,\n" +
                    "\tA.SalesExemptionExpiryDate, A.Total, A.TotalExTax, A.ShipVia, A.ShipInfo, A.SalesLocation,\n" +
                    "\tA.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax,  \n" +
                    "  A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,\n" +
                    "\tA.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax,\n" +
                    "\tCOALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,\n" +
                    "\tF.*, A.IsRoundAdj, A.RoundAdj, A.FinalTotal, A.ToTaxCurrencyRate,  \n" +
                    "  COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,\n" +
                    "\tA.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,\n" +
                    "  A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Transferable, A.Note, A.Remark1,\n" +
                    "\tA.Remark2, A.Remark3, A.Remark4, A.Cancelled,  \n" +
                    "  A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,  \n" +
                    "  A.CreatedTimeStamp,\n" +
                    "\tA.CreatedUserID, C.UserName AS CreatedUserName,  \n" +
                    "  A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount,\n" +
                    "\tA.DebtorName, A.InclusiveTax, D.*, E.*, G.*\n" +
              udfColumns +
              "FROM SO A \n" +
              "LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) \n" +
              "LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID) \n" +
              "LEFT OUTER JOIN vDebtor D ON (A.DebtorCode=D.DebtorCode) \n" +
              "LEFT OUTER JOIN vSalesAgent E ON (A.SalesAgent=E.SalesAgent) \n" +
              "LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)\n" +
              "LEFT OUTER JOIN vBranch G ON (A.DebtorCode=G.BranchAccNo AND A.BranchCode=G.BranchCode)\n";
      ExecuteDDL(ddl);
    }

    /// <summary>
    /// Builds vSalesOrderDetail from the top-level SODTL rows. Compared with the quotation detail,
    /// it adds customer PO, free-of-charge quantities, full transfer option and the source document
    /// reference (FromDocType, FromDocNo, FromDocDtlKey).
    /// </summary>
    private void UpdateSalesOrderDetailView() {
      if (!IsStockDetailTableAffected("SODTL")) return;

      DropView("vSalesOrderDetail");
      string udfColumns = GetUDFSQLColumns("A", "SODTL");
      // UnitPriceAfterDiscount uses the same zero-quantity guard: Qty 0 with SubTotal 15 returns
      // 15 instead of failing on division. FOCQty and FOCTransferedQty appear beside Qty and
      // TransferedQty, so a consumer can compare the ordered and transferred amounts for both.
      string ddl = "CREATE VIEW vSalesOrderDetail AS\n" +
                    "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,\n" +
                    "\tA.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,\n" +
                    "\tA.UserUOM, A.PrintOut, A.FullTransferOption,  \n" +
                    "  CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,\n" +  
                    "\tH.*, A.TaxRate AS DocTaxRate, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.LocalSubTotalExTax, A.Transferable, A.CalcByPercent, A.AddToSubTotal,\n" +
                    "\tA.YourPONo, A.YourPODate, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty,\n" +
                    "\tA.FromDocType, A.FromDocNo, A.FromDocDtlKey,\n" +
                    "\tA.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle,\n" +
                    "\tCOALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,\n" +
                    "\tB.*,\n" +
                    "\tC.*,\n" +
                    "\tD.*,\n" +
                    "\tE.*,\n" +
                    "\tF.*,\n" +
                    "\tG.BalQty AS LocationBalQty, G.BalQty AS BatchBalQty\n" +
                    udfColumns +
            "FROM SODTL A \n" +
            "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) \n" +
            "LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) \n" +
            "LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) \n" +
            "LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) \n" +
            "LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)\n" +
            "LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) \n" +
            "LEFT OUTER JOIN vTaxType H ON (A.TaxType=H.TaxType)\n" +
            "WHERE A.ParentDtlKey IS NULL";
      ExecuteDDL(ddl);
    }

    /// <summary>
    /// Builds vSalesOrderSubDetail from the SODTL rows that have a parent line, joined only to
    /// vTaxType. Its filter complements the one in vSalesOrderDetail.
    /// </summary>
    private void UpdateSalesOrderSubDetailView() {
      if (!IsStockDetailTableAffected("SODTL")) return;

      DropView("vSalesOrderSubDetail");
      string udfColumns = GetUDFSQLColumns("A", "SODTL");
      string ddl = "CREATE VIEW vSalesOrderSubDetail AS\n" +
                    "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, \n" +
                    "      A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax,\n" +
                    "      B.*\n" +
                    udfColumns +
            "FROM SODTL A \n" +
            "LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)\n" +
            "WHERE A.ParentDtlKey IS NOT NULL";
      ExecuteDDL(ddl);
    }

    /// <summary>
    /// Builds vDeliveryOrder over the DO table. Unlike the quotation and sales order headers, it
    /// includes PostToStock and leaves out the rounding adjustment columns (IsRoundAdj, RoundAdj,
    /// FinalTotal).
    /// </summary>
    private void UpdateDeliveryOrderView() {
      if (!IsSalesDocumentTableAffected("DO")) return;

      DropView("vDeliveryOrder");
      string udfColumns = GetUDFSQLColumns("A", "DO");
      // SQL needs no whitespace between a closing parenthesis and the next keyword, so the
      // currency and branch join strings still parse as separate clauses. The output columns and
      // the derived totals follow the same rules as in the other header views.
      string ddl = "CREATE VIEW vDeliveryOrder AS\n" +
                    "SELECT\tA.DocKey, A.DocNo, A.DocDate, A.Ref, A.Description, A.ToDocKey, A.ToDocType,\n" +
                    "\tA.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,\n" +
                    "\tA.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,\n" +
                    "\tA.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact, A.SalesExemptionNo,\n" +
                    "\tA.SalesExemptionExpiryDate, A.Total, A.TotalExTax, A.ShipVia, A.ShipInfo, A.SalesLocation,\n" +
                    "\tA.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax,  \n" +
                    "  A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,  \n" +
                    "  A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax,  \n" +
                    "  A.PostToStock,\n" +
                    "\tCOALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax,\n" +
                    "\tF.*, A.ToTaxCurrencyRate,  \n" +
                    "  COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,\n" +
                    "\tA.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,\n" +
            "A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Transferable, A.Note, A.Remark1,\n" +
                    "\tA.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,\n" +
                    "\tB.UserName AS LastModifiedUserName, A.CreatedTimeStamp,\n" +
                    "\tA.CreatedUserID, C.UserName AS CreatedUserName,\n" +
                    "\tA.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount,\n" +
                    "\tA.DebtorName, A.InclusiveTax, D.*, E.*, G.*\n" +
              udfColumns +
              "FROM DO A \n" +
              "LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) \n" +
              "LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID) \n" +
              "LEFT OUTER JOIN vDebtor D ON (A.DebtorCode=D.DebtorCode) \n" +
              "LEFT OUTER JOIN vSalesAgent E ON (A.SalesAgent=E.SalesAgent) \n" +
              "LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)" +
              "LEFT OUTER JOIN vBranch G ON (A.DebtorCode=G.BranchAccNo AND A.BranchCode=G.BranchCode)\n";
      ExecuteDDL(ddl);
    }

    /// <summary>
    /// Builds vDeliveryOrderDetail from the top-level DODTL rows. Besides the usual item, location,
    /// project, department and UOM joins, it joins batch-level stock and batch master data, and it
    /// exposes AccNo and SerialNoList.
    /// </summary>
    private void UpdateDeliveryOrderDetailView() {
      if (!IsStockDetailTableAffected("DODTL")) return;

      DropView("vDeliveryOrderDetail");
      string udfColumns = GetUDFSQLColumns("A", "DODTL");
      // LocationBalQty comes from ItemBalQty, matched on item, UOM and location. BatchBalQty comes
      // from ItemBatchBalQty, which must also match BatchNo, so a line with no batch gets a null
      // BatchBalQty. vItemBatch is matched through BatchItemCode and BatchNo. The tax type is
      // aliased J here, so J.* carries its columns.
      string ddl = "CREATE VIEW vDeliveryOrderDetail AS\n" +
                    "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.AccNo,\n" +
                    "\tA.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,\n" +
                    "\tA.UserUOM, A.PrintOut, A.FullTransferOption,  \n" +
                    "  CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,\n" +
                    "\tJ.*, A.TaxRate AS DocTaxRate, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.LocalSubTotalExTax, A.Transferable, A.CalcByPercent, A.AddToSubTotal,\n" +
                    "\tA.YourPONo, A.YourPODate, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty,\n" +
               "A.FromDocType, A.FromDocNo, A.FromDocDtlKey,\n" +
                    "\tA.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle,\n" +
                    "\tCOALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax,\n" +
                    "\tA.SerialNoList, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,\n" +
                    "\tB.*,\n" +
                    "\tC.*,\n" +
                    "\tD.*,\n" +
                    "\tE.*,\n" +
                    "\tF.*,\n" +
                    "\tG.BalQty AS LocationBalQty,\n" +
                    "\tH.BalQty AS BatchBalQty,\n" +
                    "\tI.*\n" +
                    udfColumns +
            "FROM DODTL A \n" +
            "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) \n" +
            "LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) \n" +
            "LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) \n" +
            "LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) \n" +
            "LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)\n" +
            "LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) \n" +
            "LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)\n" +
            "LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)\n" +
            "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)" +
            "WHERE A.ParentDtlKey IS NULL";
      ExecuteDDL(ddl);
    }

    /// <summary>
    /// Builds vDeliveryOrderSubDetail from the child rows of DODTL. Unlike the quotation and sales
    /// order sub-details, it also carries AccNo, SerialNoList and BatchNo for each child row.
    /// </summary>
    private void UpdateDeliveryOrderSubDetailView() {
      if (!IsStockDetailTableAffected("DODTL")) return;

      DropView("vDeliveryOrderSubDetail");
      string udfColumns = GetUDFSQLColumns("A", "DODTL");
      // Again only vTaxType is joined, and the IS NOT NULL filter keeps these rows out of
      // vDeliveryOrderDetail.
      string ddl = "CREATE VIEW vDeliveryOrderSubDetail AS\n" +
                    "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, A.AccNo, A.SerialNoList,\n" +
                    "      A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.BatchNo, A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax,\n" +
                    "      B.*\n" +
                    udfColumns +
            "FROM DODTL A \n" +
            "LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)\n" +
            "WHERE A.ParentDtlKey IS NOT NULL";
      ExecuteDDL(ddl);
    }

    /// <summary>
    /// Builds vInvoice, the invoice header view. Beyond the common header columns, it adds tax date
    /// and tax document number, GL and stock posting flags, member data and bonus points. It also
    /// adds payment figures taken from the ARPayment and ARInvoice tables.
    /// </summary>
    private void UpdateInvoiceView() {
      if (!IsSalesDocumentTableAffected("IV")) return;

      DropView("vInvoice");
      string udfColumns = GetUDFSQLColumns("A", "IV");
      // Outstanding subtracts the referenced payment amount from NetTotal, treating a missing
      // payment as zero. For example, NetTotal 500 with PaymentAmt 200 gives 300; with no matching
      // ARPayment row it gives 500. NetOutstanding is read directly from the ARInvoice row joined
      // through ReferDocKey, and it is null when no such row exists. The member join uses
      // MemberNo, so invoices without a member keep null H columns.
      string ddl = "CREATE VIEW vInvoice AS\n" +
                    "SELECT\tA.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.Ref, A.Description, A.ToDocKey, A.ToDocType, \n" +
                    "      A.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,\n" +
                    "      A.Fax1, A.Attention, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3,\n" +
                    "      A.DeliverAddr4, A.DeliverPhone1, A.DeliverFax1, A.DeliverContact, A.SalesExemptionNo,\n" +
                    "      A.SalesExemptionExpiryDate, A.Total, A.TotalExTax, A.ShipVia, A.ShipInfo, A.SalesLocation,\n" +
                    "	   A.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax, \n" +
                    "      A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax,\n" +
                    "      A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax,\n" +
                    "      A.PostToGL, A.PostToStock, A.ReallocatePurchaseByProject, \n" +
                    "      COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax, \n" +
                    "      F.*, A.IsRoundAdj, A.RoundAdj, A.FinalTotal, A.ToTaxCurrencyRate, A.TaxDocNo, \n" +
                    "      COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax, \n" +
                    "      A.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,\n" +
                    "      A.Tax, A.LocalTax, A.TaxCurrencyTax, A.ExTax, A.LocalExTax, A.Transferable, A.Note, A.Remark1, \n" +
                    "      A.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID, \n" +
                    "      B.UserName AS LastModifiedUserName, A.CreatedTimeStamp, \n" +
                    "      A.CreatedUserID, C.UserName AS CreatedUserName, \n" +
                    "      A.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.TotalBonusPoint, A.ReferPaymentDocKey, \n" +
                    "      A.DebtorName, A.InclusiveTax, D.*, E.*, G.*, H.*,\n" +
                    "      I.PaymentAmt, A.NetTotal - COALESCE(I.PaymentAmt,0) AS Outstanding, J.Outstanding AS NetOutstanding\n" +
                    udfColumns +
              "FROM IV A \n" +
              "LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) \n" +
              "LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID) \n" +
              "LEFT OUTER JOIN vDebtor D ON (A.DebtorCode=D.DebtorCode) \n" +
              "LEFT OUTER JOIN vSalesAgent E ON (A.SalesAgent=E.SalesAgent) \n" +
              "LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode) \n" +
              "LEFT OUTER JOIN vBranch G ON (A.DebtorCode=G.BranchAccNo AND A.BranchCode=G.BranchCode) \n" +
              "LEFT OUTER JOIN vMember H ON (A.MemberNo=H.MemberNo) \n" +
              "LEFT OUTER JOIN ARPayment I ON (A.ReferPaymentDocKey=I.DocKey) \n" +
              "LEFT OUTER JOIN ARInvoice J ON (A.ReferDocKey=J.DocKey)";
      ExecuteDDL(ddl);
    }

    /// <summary>
    /// Builds vInvoiceDetail from the top-level IVDTL rows. Compared with the delivery order
    /// detail, it adds delivery order references (OurDONo, OurDODate), TaxPermitNo, tax adjustment
    /// amounts, BonusPoint and ForConsignment.
    /// </summary>
    private void UpdateInvoiceDetailView() {
      if (!IsStockDetailTableAffected("IVDTL")) return;

      DropView("vInvoiceDetail");
      string udfColumns = GetUDFSQLColumns("A", "IVDTL");
      // The join set and balance columns match vDeliveryOrderDetail: location balance from
      // ItemBalQty, batch balance from ItemBatchBalQty including BatchNo, batch data from
      // vItemBatch, and tax type as J. UnitPriceAfterDiscount keeps the zero-quantity guard, so
      // SubTotal 40 over Qty 4 gives 10, and Qty 0 yields 40.
      string ddl = "CREATE VIEW vInvoiceDetail AS\n" +
                    "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,\n" +
                    "	A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,\n" +
                    "	A.UserUOM, A.PrintOut, A.OurDONo, A.OurDODate, A.FullTransferOption,  \n" +
                    "  CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,\n" +
                    "	J.*, A.TaxRate AS DocTaxRate, A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.LocalSubTotalExTax, A.Transferable, A.CalcByPercent, A.AddToSubTotal,\n" +
                    "	A.YourPONo, A.YourPODate, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty,\n" +
                    "	A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.BonusPoint, A.AccNo,\n" +
                    "	A.Indent, A.DtlType, A.ForConsignment, A.Rate, A.PackageDocKey, A.FontStyle,\n" +
                    "	COALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax,\n" +
                    "	A.SerialNoList,\n" +
                    "	B.*, C.*, D.*, E.*, F.*,\n" +
                    "	G.BalQty AS LocationBalQty,\n" +
                    "	H.BalQty AS BatchBalQty,\n" +
                    "	I.*\n" +
                    udfColumns +
              "FROM IVDTL A \n" +
              "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) \n" +
              "LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) \n" +
              "LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) \n" +
              "LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) \n" +
              "LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)\n" +
              "LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) \n" +
              "LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)\n" +
              "LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)\n" +
              "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)" +
              "WHERE A.ParentDtlKey IS NULL";
      ExecuteDDL(ddl);
    }

    /// <summary>
    /// Builds vInvoiceSubDetail from the IVDTL rows with a parent line, including SerialNoList and
    /// BatchNo, and joined only to vTaxType.
    /// </summary>
    private void UpdateInvoiceSubDetailView() {
      if (!IsStockDetailTableAffected("IVDTL")) return;

      DropView("vInvoiceSubDetail");
      string udfColumns = GetUDFSQLColumns("A", "IVDTL");
      string ddl = "CREATE VIEW vInvoiceSubDetail AS\n" +
                    "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription, A.SerialNoList,\n" +
                    "      A.SubQty, A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal, A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.BatchNo, A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax,\n" +
                    "      B.*\n" +
                    udfColumns +
            "FROM IVDTL A \n" +
            "LEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)\n" +
            "WHERE A.ParentDtlKey IS NOT NULL";
      // Runs the last statement of the invoice group. Here too, a failure leaves vInvoiceSubDetail
      // dropped but not recreated.
      ExecuteDDL(ddl);
    }
  }
}
