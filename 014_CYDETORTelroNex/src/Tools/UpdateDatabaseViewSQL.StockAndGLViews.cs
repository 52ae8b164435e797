/*
 * Rebuilds SQL Server views that flatten stock documents (goods receive, write-off, assembly,
 * assembly order, transfer, UOM conversion, cost update) and ledger documents (journal entry, cash
 * book, withholding tax, general-ledger details) into single rows with their lookup data. Every
 * method except UpdateGLViews follows the same order. It returns early unless the change check
 * reports its base table or a table behind a joined view as affected. It then drops the old view,
 * builds the CREATE VIEW text and runs it through ExecuteDDL. Lookups are left outer joins, so a
 * missing code yields null columns rather than a lost row.
 */
namespace CYDETOR.TelroNex.Tools
{
    public partial class UpdateDatabaseViewSQL : UpdateDatabaseView
    {
        #region UpdateStockReceiveDetailView
        /// <summary>
        /// Flattens each goods-receive detail line with its item, batch, location, project,
        /// department and UOM data, plus the on-hand balance for its location and for its batch.
        /// </summary>
        private void UpdateStockReceiveDetailView()
        {
            // Returns before touching the database when the check reports RCVDTL as unaffected, so
            // the existing view is left as it is.
            if (!IsStockDetailTableAffected("RCVDTL")) return;

            // CREATE VIEW fails while a view of that name exists, so the old definition is dropped
            // first. Between the drop and the create the view does not exist, and if the create
            // fails it stays absent until a later run succeeds.
            DropView("vStockReceiveDetail");

            // The returned text is spliced between the last selected column and FROM, so it must
            // be either empty or a list that starts with a comma and ends in whitespace; A is the
            // alias the SQL gives the base table.
            string udfSQL = GetUDFSQLColumns("A", "RCVDTL");

            // Each starred view adds all its columns, and a view's column names must be unique.
            // That is why batch and UOM rows are matched on BatchItemCode and UOMItemCode rather
            // than a second ItemCode. SQL Server expands * when the view is created, so columns
            // later added to vItem and the others appear only after a rebuild. When no balance row
            // exists, LocationBalQty or BatchBalQty is null.
            string sql = @"CREATE VIEW dbo.vStockReceiveDetail AS
SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering,
       B.*,
       C.*,
       D.*,
       A.Description, A.FurtherDescription,
       E.*,
       F.*,
       G.*,
       A.Qty, A.UnitCost, A.SubTotal, A.PrintOut, A.SerialNoList,
       H.BalQty AS LocationBalQty, I.BalQty AS BatchBalQty
" + udfSQL + @"FROM RCVDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vItemBatch C ON (A.ItemCode=C.BatchItemCode AND A.BatchNo=C.BatchNo)
LEFT OUTER JOIN vLocation D ON (A.Location=D.Location)
LEFT OUTER JOIN vProject E ON (A.ProjNo=E.ProjNo)
LEFT OUTER JOIN vDept F ON (A.DeptNo=F.DeptNo)
LEFT OUTER JOIN vItemUOM G ON (A.ItemCode=G.UOMItemCode AND A.UOM=G.UOM)
LEFT OUTER JOIN ItemBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location)
LEFT OUTER JOIN ItemBatchBalQty I ON (A.ItemCode=I.ItemCode AND A.UOM=I.UOM AND A.Location=I.Location AND A.BatchNo=I.BatchNo)";

            // Runs the assembled statement, so the view now reflects the current columns of RCVDTL
            // and of every joined view.
            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockWriteOffView
        /// <summary>
        /// Rebuilds the write-off header view with the names of the users who created and last
        /// changed each document.
        /// </summary>
        private void UpdateStockWriteOffView()
        {
            // Only WOFF is checked here; the Users joins supply just the two explicitly named
            // UserName columns.
            if (!IsTableAffected("WOFF")) return;

            DropView("vStockWriteOff");

            string udfSQL = GetUDFSQLColumns("A", "WOFF");

            // Users is joined twice under separate aliases, so the last editor's name and the
            // creator's name come out as two distinct columns. A missing user row leaves only that
            // name null.
            string sql = @"CREATE VIEW vStockWriteOff AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.Description, A.Total, A.Note, 
       A.Remark1, A.Remark2, A.Remark3, A.Remark4, A.PrintCount, A.Cancelled,
       A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,
       A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName,
       A.ExternalLink, A.RefDocNo, A.CanSync
" + udfSQL + @"FROM WOFF A 
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) 
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockWriteOffDetailView
        /// <summary>
        /// Same shape as the receive detail view, built over write-off lines instead.
        /// </summary>
        private void UpdateStockWriteOffDetailView()
        {
            if (!IsStockDetailTableAffected("WOFFDTL")) return;

            DropView("vStockWriteOffDetail");

            string udfSQL = GetUDFSQLColumns("A", "WOFFDTL");

            string sql = @"CREATE VIEW dbo.vStockWriteOffDetail AS
SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering,
       B.*,
       C.*,
       D.*,
       A.Description, A.FurtherDescription,
       E.*,
       F.*,
       G.*,
       A.Qty, A.UnitCost, A.SubTotal, A.PrintOut, A.SerialNoList,
       H.BalQty AS LocationBalQty, I.BalQty AS BatchBalQty
" + udfSQL + @"FROM WOFFDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vItemBatch C ON (A.ItemCode=C.BatchItemCode AND A.BatchNo=C.BatchNo)
LEFT OUTER JOIN vLocation D ON (A.Location=D.Location)
LEFT OUTER JOIN vProject E ON (A.ProjNo=E.ProjNo)
LEFT OUTER JOIN vDept F ON (A.DeptNo=F.DeptNo)
LEFT OUTER JOIN vItemUOM G ON (A.ItemCode=G.UOMItemCode AND A.UOM=G.UOM)
LEFT OUTER JOIN ItemBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location)
LEFT OUTER JOIN ItemBatchBalQty I ON (A.ItemCode=I.ItemCode AND A.UOM=I.UOM AND A.Location=I.Location AND A.BatchNo=I.BatchNo)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockAssemblyView
        /// <summary>
        /// Rebuilds the assembly header view with the finished item's details appended.
        /// </summary>
        private void UpdateStockAssemblyView()
        {
            // Item is checked alongside ASM because the finished item's columns come from vItem
            // through D.*.
            if (!IsTableAffected("ASM", "Item")) return;

            DropView("vStockAssembly");

            string udfSQL = GetUDFSQLColumns("A", "ASM");

            // D.* appends every vItem column after the header fields, keyed on the assembled
            // item's code. None of those columns may repeat a name already selected from A or
            // supplied by the user-defined columns.
            string sql = @"CREATE VIEW vStockAssembly AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.Description, A.Note, 
       A.Location, A.BatchNo, A.ProjNo, A.DeptNo, A.Qty, A.Total, A.AssemblyCost, A.NetTotal,
       A.Remark1, A.Remark2, A.Remark3, A.Remark4, A.PrintCount, A.Cancelled,
       A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,
       A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName,
       A.ExternalLink, A.RefDocNo, A.CanSync, A.IsMultiLevel, D.*
" + udfSQL + @"FROM ASM A 
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) 
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vItem D ON (A.ItemCode=D.ItemCode) 
";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockAssemblyDetailView
        private void UpdateStockAssemblyDetailView()
        {
            if (!IsStockDetailTableAffected("ASMDTL")) return;

            DropView("vStockAssemblyDetail");

            string udfSQL = GetUDFSQLColumns("A", "ASMDTL");

            string sql = @"CREATE VIEW dbo.vStockAssemblyDetail AS
SELECT A.DtlKey, A.ParentDtlKey, A.DocKey, A.Seq, A.Numbering, A.IsBOMItem,
       B.*,
       C.*,
       D.*,
       A.Description, A.FurtherDescription,
       E.*,
       F.*,
       G.*,
       A.Rate, A.Qty, A.ItemCost, A.OverheadCost, A.SubTotalCost, A.PrintOut, A.Remark, A.SerialNoList,
       H.BalQty AS LocationBalQty, I.BalQty AS BatchBalQty
" + udfSQL + @"FROM ASMDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vItemBatch C ON (A.ItemCode=C.BatchItemCode AND A.BatchNo=C.BatchNo)
LEFT OUTER JOIN vLocation D ON (A.Location=D.Location)
LEFT OUTER JOIN vProject E ON (A.ProjNo=E.ProjNo)
LEFT OUTER JOIN vDept F ON (A.DeptNo=F.DeptNo)
LEFT OUTER JOIN vItemUOM G ON (A.ItemCode=G.UOMItemCode AND G.UOMRate=1)
LEFT OUTER JOIN ItemBalQty H ON (A.ItemCode=H.ItemCode AND G.UOM=H.UOM AND A.Location=H.Location)
LEFT OUTER JOIN ItemBatchBalQty I ON (A.ItemCode=I.ItemCode AND G.UOM=I.UOM AND A.Location=I.Location AND A.BatchNo=I.BatchNo)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockAssemblyOrderView
        /// <summary>
        /// Rebuilds the assembly order header view with its outstanding quantity and its item,
        /// location, project, department and batch data.
        /// </summary>
        private void UpdateStockAssemblyOrderView()
        {
            // The check lists the base tables behind the starred views D through H, because their
            // columns become part of this view.
            if (!IsTableAffected("ASMOrder", "Item", "Location", "Project", "Dept", "ItemBatch")) return;

            DropView("vStockAssemblyOrder");

            string udfSQL = GetUDFSQLColumns("A", "ASMOrder");

            // OutstandingQty treats a null quantity as zero. For example, Qty 10 with
            // TransferedQty null gives 10 - 0 = 10, and Qty 10 with 4 transferred gives 6.
            string sql = @"CREATE VIEW vStockAssemblyOrder AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.Description, A.Note, 
       A.Qty, A.TransferedQty, ISNULL(A.Qty,0) - ISNULL(A.TransferedQty,0) AS OutstandingQty, A.Total, A.AssemblyCost, A.NetTotal,
       A.Remark1, A.Remark2, A.Remark3, A.Remark4, A.PrintCount, A.Cancelled,
       A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,
       A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName,
       A.ExternalLink, A.RefDocNo, A.CanSync, A.ExpectedCompletedDate, A.IsMultiLevel, D.*, E.*, F.*, G.*, H.*
" + udfSQL + @"FROM ASMOrder A 
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID) LEFT OUTER JOIN vItem D ON (A.ItemCode=D.ItemCode) LEFT OUTER JOIN vLocation E ON (A.Location = E.Location) LEFT OUTER JOIN vProject F ON (A.ProjNo = F.ProjNo) LEFT OUTER JOIN vDept G ON (A.DeptNo = G.DeptNo) LEFT OUTER JOIN vItemBatch H ON (A.ItemCode=H.BatchItemCode AND A.BatchNo=H.BatchNo) ";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockAssemblyOrderDetailView
        private void UpdateStockAssemblyOrderDetailView()
        {
            if (!IsStockDetailTableAffected("ASMOrderDTL")) return;

            DropView("vStockAssemblyOrderDetail");

            string udfSQL = GetUDFSQLColumns("A", "ASMOrderDTL");

            // Combines the assembly detail layout, where balances use the rate-1 unit, with the
            // same null-as-zero OutstandingQty rule as the order header.
            string sql = @"CREATE VIEW dbo.vStockAssemblyOrderDetail AS
SELECT A.DtlKey, A.ParentDtlKey, A.DocKey, A.Seq, A.Numbering, A.IsBOMItem,
       B.*,
       C.*,
       D.*,
       A.Description, A.FurtherDescription,
       E.*,
       F.*,
       G.*,
       A.Rate, A.Qty, A.TransferedQty,  ISNULL(A.Qty,0) - ISNULL(A.TransferedQty,0) AS OutstandingQty, A.ItemCost, A.OverheadCost, A.SubTotalCost, A.PrintOut, A.Remark,
       H.BalQty AS LocationBalQty, I.BalQty AS BatchBalQty
" + udfSQL + @"FROM ASMOrderDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vItemBatch C ON (A.ItemCode=C.BatchItemCode AND A.BatchNo=C.BatchNo)
LEFT OUTER JOIN vLocation D ON (A.Location=D.Location)
LEFT OUTER JOIN vProject E ON (A.ProjNo=E.ProjNo)
LEFT OUTER JOIN vDept F ON (A.DeptNo=F.DeptNo)
LEFT OUTER JOIN vItemUOM G ON (A.ItemCode=G.UOMItemCode AND G.UOMRate=1)
LEFT OUTER JOIN ItemBalQty H ON (A.ItemCode=H.ItemCode AND G.UOM=H.UOM AND A.Location=H.Location)
LEFT OUTER JOIN ItemBatchBalQty I ON (A.ItemCode=I.ItemCode AND G.UOM=I.UOM AND A.Location=I.Location AND A.BatchNo=I.BatchNo)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockTransferView
        /// <summary>
        /// Rebuilds the transfer header view with full details of both the source and the
        /// destination location.
        /// </summary>
        private void UpdateStockTransferView()
        {
            // Location is checked because the from and to descriptions, addresses and contacts are
            // read straight from that table.
            if (!IsTableAffected("XFER", "Location")) return;

            DropView("vStockTransfer");

            string udfSQL = GetUDFSQLColumns("A", "XFER");

            // Location is joined twice, D for the source and E for the destination. Every column
            // is aliased with a FromLocation or ToLocation prefix, so the two copies do not
            // collide. A code with no Location row leaves its side's fields null.
            string sql = @"CREATE VIEW vStockTransfer AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.Description, A.Total, 
      A.Reason, A.AuthorisedBy, A.Ref,
      A.Note, A.Remark1, A.Remark2, A.Remark3, A.Remark4, A.PrintCount, A.Cancelled,
      A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,
      A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName,
      A.ExternalLink, A.RefDocNo, A.CanSync,
      A.FromLocation, D.Description AS FromLocationDescription, D.Desc2 AS FromLocationDesc2, 
      D.Address1 AS FromLocationAddr1, D.Address2 AS FromLocationAddr2, D.Address3 AS FromLocationAddr3, 
      D.Address4 AS FromLocationAddr4, D.PostCode AS FromLocationPostCode, 
      D.Phone1 AS FromLocationPhone1, D.Phone2 AS FromLocationPhone2, D.Fax1 AS FromLocationFax1,  
      D.Fax2 AS FromLocationFax2, D.Contact AS FromLocationContact, D.Note AS FromLocationNote,
      A.ToLocation, E.Description AS ToLocationDescription, E.Desc2 AS ToLocationDesc2, 
      E.Address1 AS ToLocationAddr1, E.Address2 AS ToLocationAddr2, E.Address3 AS ToLocationAddr3, 
      E.Address4 AS ToLocationAddr4, E.PostCode AS ToLocationPostCode, 
      E.Phone1 AS ToLocationPhone1, E.Phone2 AS ToLocationPhone2, E.Fax1 AS ToLocationFax1,  
      E.Fax2 AS ToLocationFax2, E.Contact AS ToLocationContact, E.Note AS ToLocationNote
" + udfSQL + @"FROM XFER A 
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) 
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN Location D ON (A.FromLocation=D.Location) 
LEFT OUTER JOIN Location E ON (A.ToLocation=E.Location)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockTransferDetailView
        private void UpdateStockTransferDetailView()
        {
            // This detail table goes through IsTableAffected with an explicit list rather than
            // IsStockDetailTableAffected; the list names the tables behind B, C, E, F and G.
            if (!IsTableAffected("XFERDTL", "Item", "ItemBatch", "Project", "Dept", "ItemUOM")) return;

            DropView("vStockTransferDetail");

            string udfSQL = GetUDFSQLColumns("A", "XFERDTL");

            // Unlike the other stock detail views, no location view or balance columns are joined
            // here. The UOM row is matched on the line's own UOM.
            string sql = @"CREATE VIEW dbo.vStockTransferDetail AS
SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering,
      B.*, 
      C.*, 
      A.Description, A.FurtherDescription,
      E.*,
      F.*,
      G.*,
      A.Qty, A.UnitCost, A.SubTotal, A.PrintOut, A.SerialNoList
" + udfSQL+ @"FROM XFERDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vItemBatch C ON (A.ItemCode=C.BatchItemCode AND A.BatchNo=C.BatchNo)
LEFT OUTER JOIN vProject E ON (A.ProjNo=E.ProjNo)
LEFT OUTER JOIN vDept F ON (A.DeptNo=F.DeptNo)
LEFT OUTER JOIN vItemUOM G ON (A.ItemCode=G.UOMItemCode AND A.UOM=G.UOM)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockUOMConversionView
        /// <summary>
        /// Rebuilds the UOM conversion header view, including the type and number of the document
        /// it came from.
        /// </summary>
        private void UpdateStockUOMConversionView()
        {
            if (!IsTableAffected("UOMConv")) return;

            DropView("vStockUOMConversion");

            string udfSQL = GetUDFSQLColumns("A", "UOMConv");

            string sql = @"CREATE VIEW vStockUOMConversion AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.Description, A.Note, A.PrintCount, A.Cancelled,
      A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,
      A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName,
      A.FromDocType, A.FromDocNo, A.CanSync
" + udfSQL + @"FROM UOMConv A 
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) 
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockUOMConversionDetailView
        private void UpdateStockUOMConversionDetailView()
        {
            // ItemUOM is not listed because FromUOM and ToUOM are selected as plain codes rather
            // than joined to a UOM view.
            if (!IsTableAffected("UOMConvDTL", "Item", "ItemBatch", "Location", "Project", "Dept")) return;

            DropView("vStockUOMConversionDetail");

            string udfSQL = GetUDFSQLColumns("A", "UOMConvDTL");

            // Each line carries its item, batch, location, project and department data, followed
            // by the quantity and unit on both sides of the conversion.
            string sql = @"CREATE VIEW dbo.vStockUOMConversionDetail AS
SELECT A.DtlKey, A.DocKey, A.Seq,
      B.*, 
      C.*, 
      D.*,
      E.*,
      F.*,
      A.FromQty, A.FromUOM, A.ToQty, A.ToUOM
" + udfSQL + @"FROM UOMConvDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vItemBatch C ON (A.ItemCode=C.BatchItemCode AND A.BatchNo=C.BatchNo)
LEFT OUTER JOIN vLocation D ON (A.Location=D.Location)
LEFT OUTER JOIN vProject E ON (A.ProjNo=E.ProjNo)
LEFT OUTER JOIN vDept F ON (A.DeptNo=F.DeptNo)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockUpdateCostView
        /// <summary>
        /// Rebuilds the cost update header view, including its UpdateToRealCost flag.
        /// </summary>
        private void UpdateStockUpdateCostView()
        {
            if (!IsTableAffected("UpdateCost")) return;

            DropView("vStockUpdateCost");

            string udfSQL = GetUDFSQLColumns("A", "UpdateCost");

            string sql = @"CREATE VIEW vStockUpdateCost AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.Description, A.Note, A.UpdateToRealCost,
      A.PrintCount, A.Cancelled,
      A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,
      A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName
" + udfSQL + @"FROM UpdateCost A 
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) 
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateStockUpdateCostDetailView
        private void UpdateStockUpdateCostDetailView()
        {
            // ItemUOM is listed because G.* is the UOM view row that matches the line's UOM.
            if (!IsTableAffected("UpdateCostDTL", "Item", "ItemUOM")) return;

            DropView("vStockUpdateCostDetail");

            string udfSQL = GetUDFSQLColumns("A", "UpdateCostDTL");

            // Each line shows its item data, its UOM row and the old and new cost side by side.
            string sql = @"CREATE VIEW dbo.vStockUpdateCostDetail AS
SELECT A.DtlKey, A.DocKey, A.Seq,
      B.*, 
      A.Description, 
      G.*,
      A.OldCost, A.NewCost
" + udfSQL + @"FROM UpdateCostDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vItemUOM G ON (A.ItemCode=G.UOMItemCode AND A.UOM=G.UOM)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateGLViews
        /// <summary>
        /// Rebuilds the ledger views in a fixed order. Each call applies its own change check, so
        /// any of them may return without doing anything.
        /// </summary>
        private void UpdateGLViews()
        {
            UpdateJournalEntryView();
            UpdateJournalEntryDetailView();
            UpdateCashBookView();
            UpdateCashBookDetailView();
            UpdateCashBookImportedGoodsDetailView();
            UpdateCashBookPaymentDetailView();
            UpdateJournalOfTransactionView();
            UpdateWithholdingTaxDocumentDetailView();
        }

        #region UpdateJournalEntryView
        /// <summary>
        /// Rebuilds the journal entry header view, with debit and credit totals in document, local
        /// and tax currency.
        /// </summary>
        private void UpdateJournalEntryView()
        {
            if (!IsTableAffected("JE")) return;

            DropView("vJournalEntry");

            string udfSQL = GetUDFSQLColumns("A", "JE");

            // NetTotalDR is selected twice, once renamed NetTotal and once under its own name. D.*
            // adds the currency view's columns for the document's CurrencyCode.
            string sql = @"CREATE VIEW vJournalEntry AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.Description, A.JournalType, A.PostDetailDesc, A.DocNo2,
       D.*, A.CurrencyRate, A.ToTaxCurrencyRate, 
       A.NetTotalDR AS NetTotal, A.Note, A.PrintCount, A.Cancelled,
       A.TotalDR, A.TotalCR, A.TaxableDR, A.TaxableCR, A.TaxDR, A.TaxCR, A.ExTaxDR, A.ExTaxCR, A.NetTotalDR, A.NetTotalCR,
       A.LocalTotalDR, A.LocalTotalCR, A.LocalTaxableDR, A.LocalTaxableCR, A.LocalTaxDR, A.LocalTaxCR, A.LocalExTaxDR, A.LocalExTaxCR, A.LocalNetTotalDR, A.LocalNetTotalCR,
       A.TaxCurrencyTaxableDR, A.TaxCurrencyTaxableCR, A.TaxCurrencyTaxDR, A.TaxCurrencyTaxCR,
       A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,
       A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName,
       A.ExternalLink, A.SourceType, A.SourceKey, A.InclusiveTax, A.TotalDRExTax, A.TotalCRExTax, A.LocalTotalDRExTax, A.LocalTotalCRExTax
" + udfSQL + @"FROM JE A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) 
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vCurrency D ON (A.CurrencyCode=D.CurrencyCode)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateJournalEntryDetailView
        /// <summary>
        /// Rebuilds the journal entry line view with account, project, department, tax type and
        /// sales agent data.
        /// </summary>
        private void UpdateJournalEntryDetailView()
        {
            if (!IsTableAffected("JEDTL", "Project", "Dept", "TaxType", "SalesAgent")) return;

            DropView("vJournalEntryDetail");

            string udfSQL = GetUDFSQLColumns("A", "JEDTL");

            // HomeDR and HomeCR convert line amounts with ToAccountRate, falling back to 1 when it
            // is null. For example, DR 100 at rate 4.2 gives HomeDR 420, DR 100 at a null rate
            // gives 100, and a null DR still gives null. The line's TaxRate is exposed as
            // DocTaxRate.
            string sql = @"CREATE VIEW vJournalEntryDetail AS
SELECT A.DocKey, A.Seq,
       A.ToAccountRate, A.Description, A.FurtherDescription, A.RefNo2,
       A.DR, A.CR, (ISNULL(A.ToAccountRate, 1) * A.DR)AS HomeDR, (ISNULL(A.ToAccountRate, 1) * A.CR)AS HomeCR, A.TaxPermitNo, A.TaxAdjustment, A.LocalTaxAdjustment, A.TaxableDR, A.TaxableCR, A.LocalTaxableDR, A.LocalTaxableCR, A.TaxCurrencyTaxableDR, A.TaxCurrencyTaxableCR, A.TaxDR, A.TaxCR, A.LocalTaxDR, A.LocalTaxCR, A.TaxCurrencyTaxDR, A.TaxCurrencyTaxCR, A.TotalDR, A.TotalCR, A.SupplyPurchase, A.TaxRefNo, A.TaxBRNo, A.TaxRegisterNo, A.TaxBillDate, A.TaxBName, A.TaxRate AS DocTaxRate, A.InclusiveTax,
       B.*, C.*, D.*, E.*, F.*
" + udfSQL + @"FROM JEDTL A
LEFT OUTER JOIN vAccNo B ON (A.AccNo=B.AccNo)
LEFT OUTER JOIN vProject C ON (A.ProjNo=C.ProjNo)
LEFT OUTER JOIN vDept D ON (A.DeptNo=D.DeptNo)
LEFT OUTER JOIN vTaxType E ON (A.TaxType=E.TaxType)LEFT OUTER JOIN vSalesAgent F ON (A.SalesAgent=F.SalesAgent)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateCashBookView
        /// <summary>
        /// Rebuilds the cash book header view with amounts in document, local and tax currency and
        /// the currency view's columns.
        /// </summary>
        private void UpdateCashBookView()
        {
            if (!IsTableAffected("CB")) return;

            DropView("vCashBook");

            string udfSQL = GetUDFSQLColumns("A", "CB");

            string sql = @"CREATE VIEW vCashBook AS
SELECT A.DocKey, A.DocNo, A.DocDate, A.TaxDate, A.DocType, A.DealWith, A.Description, A.PostDetailDesc, A.DocNo2,
       A.CurrencyRate, A.ToTaxCurrencyRate, A.TotalPayment, A.Total, A.LocalTotal, A.ExTax, A.LocalExTax, A.Tax, A.LocalTax, A.TaxCurrencyTax,
       A.NetTotal, A.Cancelled, A.Note, A.SourceType, A.SourceKey, A.InclusiveTax, A.TotalExTax, A.LocalTotalExTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,
       A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,
       A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName,
       D.*
" + udfSQL + @"FROM CB A
LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)
LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)
LEFT OUTER JOIN vCurrency D ON (A.CurrencyCode=D.CurrencyCode)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateCashBookDetailView
        /// <summary>
        /// Rebuilds the cash book line view; note the view is named vCashBookDTL, not
        /// vCashBookDetail.
        /// </summary>
        private void UpdateCashBookDetailView()
        {
            if (!IsTableAffected("CBDTL", "Project", "Dept", "TaxType", "SalesAgent")) return;

            DropView("vCashBookDTL");

            string udfSQL = GetUDFSQLColumns("A", "CBDTL");

            // HasValueTaxableAmt zeroes the taxable amount on untaxed lines. Tax 0 gives 0, and
            // Tax 6 with TaxableAmt 100 gives 100. A null Tax matches no WHEN branch and falls
            // through to TaxableAmt.
            string sql = @"CREATE VIEW vCashBookDTL AS
SELECT A.DocKey, A.ToAccountRate, A.DtlKey, A.Seq,
       A.Description, A.FurtherDescription, A.Amount, A.LocalAmount, A.RCHQAmount, A.TaxPermitNo, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.TaxAdjustment, A.LocalTaxAdjustment, CASE A.Tax WHEN 0 THEN 0 ELSE A.TaxableAmt END AS HasValueTaxableAmt, A.TaxRefNo, A.TaxBRNo, A.TaxRegisterNo, A.TaxBillDate, A.TaxBName, A.TaxRate AS DocTaxRate, A.InclusiveTax,
       A.AmountExTax, A.LocalAmountExTax, A.AmountWithTax, A.LocalAmountWithTax, B.*, C.*, D.*, E.*, F.*
" + udfSQL + @"FROM CBDTL A
LEFT OUTER JOIN vProject B ON (A.ProjNo=B.ProjNo)
LEFT OUTER JOIN vDept C ON (A.DeptNo=C.DeptNo)
LEFT OUTER JOIN vTaxType D ON (A.TaxType=D.TaxType)
LEFT OUTER JOIN vAccNo E ON (A.AccNo = E.AccNo)LEFT OUTER JOIN vSalesAgent F ON (A.SalesAgent = F.SalesAgent)";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateCashBookImportedGoodsDetailView
        /// <summary>
        /// Links each imported-goods tax line of a cash book back to the purchase invoice line and
        /// creditor it came from.
        /// </summary>
        private void UpdateCashBookImportedGoodsDetailView()
        {
            // This view and the two after it take no user-defined columns, so their SQL runs
            // straight from the select list into FROM.
            if (!IsTableAffected("CBIGDTL", "TaxType")) return;

            DropView("vCashBookImportedGoodsDTL");

            // B is found one of two ways. For source type PB the row points at the invoice line's
            // own DtlKey. For CP and PI it matches the invoice line's SourceDtlKey and
            // SourceDtlType, with ISNULL turning two null types into equal empty strings. Any
            // other source type keeps the row but leaves B, C and E null. The WHERE clause drops
            // rows lacking a cash book line key or a source line key.
            string sql = @"CREATE VIEW vCashBookImportedGoodsDTL AS
SELECT A.DtlKey, A.DocKey, A.CBDtlKey AS ParentDtlKey, A.SourceType, A.SourceDtlKey, A.SourceDtlType, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.CurrencyRate, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.TaxAdjustment, A.LocalTaxAdjustment,
A.TaxPermitNo, A.TaxRate AS DocTaxRate, A.Seq, C.DocNo AS APIVDocNo, C.SupplierInvoiceNo AS APIVSupplierDocNo, E.CreditorCompanyName AS APIVCompanyName, C.DocDate AS APIVDocDate, C.CurrencyCode AS APIVCurrencyCode, C.CurrencyRate AS APIVCurrencyRate,
B.AccNo AS APIVDtlAccNo, B.Description AS APIVDtlDescription, B.SubTotal AS APIVDtlSubTotal, B.LocalSubTotal AS APIVDtlLocalSubTotal, 
D.*
FROM CBIGDTL A
LEFT OUTER JOIN APINVOICEDTL B ON ((A.SourceType = 'PB' AND A.SourceDtlKey=B.DtlKey) OR (A.SourceType IN ('CP', 'PI') AND A.SourceDtlKey=B.SourceDtlKey AND ISNULL(A.SourceDtlType, '')=ISNULL(B.SourceDtlType, '')))
LEFT OUTER JOIN APINVOICE C ON (B.DocKey=C.DocKey)
LEFT OUTER JOIN vTaxType D ON (A.TaxType=D.TaxType)
LEFT OUTER JOIN vCreditor E ON (C.CreditorCode=E.CreditorCode)
WHERE A.CBDtlKey is not null AND A.SourceDtlKey is not null";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateCashBookPaymentDetailView
        /// <summary>
        /// Rebuilds the cash book payment line view with payment method data and a local-currency
        /// amount.
        /// </summary>
        private void UpdateCashBookPaymentDetailView()
        {
            if (!IsTableAffected("CBPaymentDTL", "PaymentMethod")) return;

            DropView("vCashBookPaymentDTL");

            // The comma join to CB with the WHERE condition acts as an inner join, so payment
            // lines whose DocKey has no cash book header are left out. LocalPaymentAmt multiplies
            // by the header's rate, so 50 at rate 3 gives 150.
            string sql = @"CREATE VIEW vCashBookPaymentDTL AS
SELECT A.PaymentBy, A.DocKey, A.DtlKey, A.Seq, A.ToBankRate, A.ChequeNo,
       A.FloatDay, A.BankCharge, A.BankChargeTaxType, A.BankChargeTaxRate, A.BankChargeTax, A.BankChargeTaxRefNo, A.PaymentAmt, A.IsRCHQ, A.RCHQDate, A.PaymentAmt*C.CurrencyRate AS LocalPaymentAmt,
       B.*
FROM CBPaymentDTL A
LEFT OUTER JOIN vPaymentMethod B On (A.PaymentMethod = B.PaymentMethod), CB C
WHERE A.DocKey=C.DocKey
";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateWithholdingTaxDocumentDetailView
        /// <summary>
        /// Rebuilds the withholding tax line view from the line amounts and the withholding tax
        /// code's data.
        /// </summary>
        private void UpdateWithholdingTaxDocumentDetailView()
        {
            // IsTableAffected is given a one-element array here, so only WithholdingTaxDocDTL
            // triggers this rebuild.
            if (!IsTableAffected(new string[] { "WithholdingTaxDocDTL" })) return;

            DropView("vWithholdingTaxDocDTL");

            // The line's own rate is renamed DocWithholdingTaxRate and placed after B.*.
            string sql = @"CREATE VIEW vWithholdingTaxDocDTL AS
SELECT A.DocType, A.DocKey, A.DtlKey, A.PaymentAmt,
       B.*, A.WithholdingTaxRate AS DocWithholdingTaxRate, A.WithholdingTax
FROM WithholdingTaxDocDTL A
LEFT OUTER JOIN vWithholdingTax B ON (A.WithholdingTaxCode=B.WithholdingTaxCode)
";

            ExecuteDDL(sql);
        }
        #endregion

        #region UpdateJournalOfTransactionView
        /// <summary>
        /// Rebuilds a summarised ledger view that totals general-ledger detail rows and labels both
        /// accounts involved.
        /// </summary>
        private void UpdateJournalOfTransactionView()
        {
            // The rebuild proceeds if either GLDTL or GLMAST is reported as affected, and stops
            // only when neither is.
            if (!IsTableAffected("GLDTL") && !IsTableAffected("GLMAST")) return;

            DropView("vJournalOfTransaction");

            // GLMast is joined twice, B for the posting account and C for the DEAccNo account, to
            // supply both descriptions. Grouping by every non-summed column merges rows that agree
            // on all of them. For example, two rows for the same account, date, references and
            // source with DR 100 and DR 50 become one row with DR 150.
            string sql = @"CREATE VIEW vJournalOfTransaction AS
SELECT A.AccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, A.DEAccNo, C.Description AS DEAccDescription, C.Desc2 AS DEAccDesc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate,
      Sum(A.OrgDR) AS OrgDR, Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, Sum(A.HomeDR) AS HomeDR, Sum(A.HomeCR) AS HomeCR,
      A.TransDate, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey
FROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo) LEFT OUTER JOIN GLMast C ON (A.DEAccNo=C.AccNo)
GROUP BY A.AccNo, B.Description, B.Desc2, A.DEAccNo, C.Description, C.Desc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, A.RefNo1, A.RefNo2, A.UserID, A.SourceType, A.SourceKey";

            ExecuteDDL(sql);
        }
        #endregion
        #endregion
    }
}
