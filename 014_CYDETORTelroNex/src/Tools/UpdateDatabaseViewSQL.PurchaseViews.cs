namespace CYDETOR.TelroNex.Tools
{
    public partial class UpdateDatabaseViewSQL : UpdateDatabaseView
    {
        private void UpdateGoodsReceivedNoteDetailView()
        {
            if (!IsStockDetailTableAffected("GRDTL"))
                return;

            DropView("vGoodsReceivedNoteDetail");
            string sqlColumns = GetUDFSQLColumns("A", "GRDTL");
            string sqlCommand = "CREATE VIEW vGoodsReceivedNoteDetail AS\n" +
                 "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,\tA.Qty, A.SmallestQty, A.TransferedQty" +
                 ", A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,\tA.UserUOM, A.PrintOut, A.FullTransferOption, " +
                 "  CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,\tJ.*, A.TaxRate AS DocTaxRate" +
                 ", A.Tax, A.LocalTax, A.TaxCurrencyTax" +
                 ", A.SubTotalExTax, A.LocalSubTotalExTax, A.SubTotal, A.LocalSubTotal, A.Transferable, A.CalcByPercent, A.AddToSubTotal,\tA.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty, A.OurPONo, A.OurPODate,\tA.FromDocType, A.FromDocNo, A.FromDocDtlKey" +
                 ", A.Duty" +
                 ", A.LocalCharges, A.ForeignCharges" +
                 ",\tA.Indent, A.DtlType, A.Rate, A.FontStyle, A.PackageDocKey,\tCOALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax,\tA.SerialNoList, A.CNAmt, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt,\tB.*, C.*, D.*, E.*, F.*,\tG.BalQty AS LocationBalQty,\tH.BalQty AS BatchBalQty,\tI.*\n" + sqlColumns + "FROM GRDTL A\n" +
                 "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)\nLEFT OUTER JOIN vLocation C ON (A.Location=C.Location)\nLEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)\nLEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)\nLEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)\nLEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)\nLEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)\nLEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)\n" +
                 "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)\nWHERE A.ParentDtlKey IS NULL";

            this.ExecuteDDL(sqlCommand);
        }

        private void UpdateGoodsReceivedNoteSubDetailView()
        {
            if (!IsStockDetailTableAffected("GRDTL"))
                return;

            DropView("vGoodsReceivedNoteSubDetail");
            string sqlColumns = GetUDFSQLColumns("A", "GRDTL");
            string sqlCommand = "CREATE VIEW vGoodsReceivedNoteSubDetail AS\n" +
                "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription,       A.SubQty" +
                ", A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal" +
                ", A.PrintOut, A.Rate, A.ItemCode, A.UOM,       A.BatchNo, A.SerialNoList, A.Duty" +
                ", A.LocalCharges, A.ForeignCharges" +
                ", A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt" +
                ", A.Tax, A.LocalTax, A.TaxCurrencyTax" +
                ", B.*\n" + sqlColumns + "FROM GRDTL A\nLEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)\nWHERE A.ParentDtlKey IS NOT NULL";

            this.ExecuteDDL(sqlCommand);
        }

        private void UpdatePurchaseInvoiceView()
        {
            if (!IsPurchaseDocumentTableAffected("PI"))
                return;

            DropView("vPurchaseInvoice");
            string sqlColumns = GetUDFSQLColumns("A", "PI");
            string sqlCommand = "CREATE VIEW vPurchaseInvoice AS\n" +
                    "SELECT\tA.DocKey, A.DocNo, A.DocDate, A.DocDate2, A.TaxDate, A.Ref, A.Description,\tA.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,\tA.Fax1, A.Attention, A.Total, A.TotalExTax, A.ShipVia, A.ShipInfo, A.SelfBilledApprovalNo,\tA.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax" +
                    ",   A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax" +
                    ",   A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax" +
                    ",   A.PostToGL, A.PostToStock" +
                    ",   COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax" +
                    ",\tF.*, A.IsRoundAdj, A.RoundAdj, A.FinalTotal, A.ToTaxCurrencyRate, A.TaxDocNo, " +
                    "  COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,\tA.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt" +
                    ", A.Tax, A.LocalTax, A.TaxCurrencyTax" +
                    ", A.ExTax, A.LocalExTax" +
                    ", A.Transferable, A.Note, A.Remark1,\tA.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,\tB.UserName AS LastModifiedUserName, A.CreatedTimeStamp,\tA.CreatedUserID, C.UserName AS CreatedUserName, A.PurchaseLocation,\tA.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.LocalCharges, A.ForeignCharges,\tA.SupplierDONo, A.SupplierInvoiceNo,\tA.CreditorName, A.InclusiveTax, D.*, E.*, I.*, J.Outstanding AS NetOutstanding\n" + sqlColumns +
                    "FROM [PI] A\n" +
                    "LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)\nLEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)\n" +
                    "LEFT OUTER JOIN vCreditor D ON (A.CreditorCode=D.CreditorCode)\nLEFT OUTER JOIN vPurchaseAgent E ON (A.PurchaseAgent=E.PurchaseAgent)\n" +
                    "LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)\nLEFT OUTER JOIN vBranch I ON (A.CreditorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)\nLEFT OUTER JOIN APInvoice J ON (A.ReferDocKey=J.DocKey)";

            this.ExecuteDDL(sqlCommand);
        }

        private void UpdatePurchaseInvoiceDetailView()
        {
            if (!IsStockDetailTableAffected("PIDTL"))
                return;

            DropView("vPurchaseInvoiceDetail");
            string sqlColumns = GetUDFSQLColumns("A", "PIDTL");
            string sqlCommand = "CREATE VIEW vPurchaseInvoiceDetail AS\n" +
                "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,\tA.Qty, A.SmallestQty, A.TransferedQty" +
                ", A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,\tA.UserUOM, A.PrintOut, A.FullTransferOption, " +
                "  CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,\tJ.*, A.TaxRate AS DocTaxRate" +
                ", A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment" +
                ", A.SubTotalExTax, A.LocalSubTotalExTax, A.SubTotal, A.LocalSubTotal, A.Transferable, A.CalcByPercent, A.AddToSubTotal,\tA.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty, A.OurPONo, A.OurPODate,\tA.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.AccNo" +
                ", A.Duty" +
                ", A.LocalCharges, A.ForeignCharges" +
                ",\tA.Indent, A.DtlType, A.ForConsignment, A.Rate, A.FontStyle, A.PackageDocKey,\tCOALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax,\tA.SerialNoList, A.CNAmt,\tB.*, C.*, D.*, E.*, F.*,\tG.BalQty AS LocationBalQty,\tH.BalQty AS BatchBalQty,\tI.*\n" + sqlColumns + "FROM PIDTL A\n" +
                "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)\nLEFT OUTER JOIN vLocation C ON (A.Location=C.Location)\nLEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)\nLEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)\nLEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)\nLEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)\nLEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)\nLEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)\nLEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)\n" +
                "WHERE A.ParentDtlKey IS NULL";

            this.ExecuteDDL(sqlCommand);
        }

        private void UpdatePurchaseInvoiceSubDetailView()
        {
            if (!IsStockDetailTableAffected("PIDTL"))
                return;

            DropView("vPurchaseInvoiceSubDetail");
            string sqlColumns = GetUDFSQLColumns("A", "PIDTL");
            string sqlCommand = "CREATE VIEW vPurchaseInvoiceSubDetail AS\n" +
                "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription,       A.SubQty" +
                ", A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal" +
                ", A.PrintOut, A.Rate, A.ItemCode, A.UOM,       A.BatchNo, A.SerialNoList, A.Duty" +
                ", A.LocalCharges, A.ForeignCharges" +
                ", A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt" +
                ", A.Tax, A.LocalTax, A.TaxCurrencyTax" +
                ", B.*\n" + sqlColumns + "FROM PIDTL A\nLEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)\nWHERE A.ParentDtlKey IS NOT NULL";

            this.ExecuteDDL(sqlCommand);
        }

        private void UpdateCashPurchaseView()
        {
            if (!IsPurchaseDocumentTableAffected("CP"))
                return;

            DropView("vCashPurchase");
            string sqlColumns = GetUDFSQLColumns("A", "CP");
            string sqlCommand = "CREATE VIEW vCashPurchase AS\n" +
                    "SELECT\tA.DocKey, A.DocNo, A.DocDate, A.DocDate2, A.TaxDate, A.Ref, A.Description,\tA.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,\tA.Fax1, A.Attention, A.Total, A.TotalExTax, A.ShipVia, A.ShipInfo, A.SelfBilledApprovalNo,\tA.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax" +
                    ",   A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax" +
                    ",   A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax" +
                    ",   A.PostToGL, A.PostToStock" +
                    ",   COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax" +
                    ",\tF.*, A.IsRoundAdj, A.RoundAdj, A.FinalTotal, A.ToTaxCurrencyRate, A.TaxDocNo, " +
                    "  COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,\tA.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt" +
                    ", A.Tax, A.LocalTax, A.TaxCurrencyTax" +
                    ", A.ExTax, A.LocalExTax" +
                    ", A.Transferable, A.Note, A.Remark1,\tA.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,\tB.UserName AS LastModifiedUserName, A.CreatedTimeStamp,\tA.CreatedUserID, C.UserName AS CreatedUserName, A.PurchaseLocation,\tA.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.LocalCharges, A.ForeignCharges,\tA.SupplierDONo, A.SupplierInvoiceNo,\tA.CreditorName, A.InclusiveTax, D.*, E.*, I.*, J.Outstanding AS NetOutstanding\n" + sqlColumns +
                    "FROM CP A\n" +
                    "LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)\nLEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)\n" +
                    "LEFT OUTER JOIN vCreditor D ON (A.CreditorCode=D.CreditorCode)\nLEFT OUTER JOIN vPurchaseAgent E ON (A.PurchaseAgent=E.PurchaseAgent)\n" +
                    "LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)\nLEFT OUTER JOIN vBranch I ON (A.CreditorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)\nLEFT OUTER JOIN APInvoice J ON (A.ReferDocKey=J.DocKey)";

            this.ExecuteDDL(sqlCommand);
        }

        private void UpdateCashPurchaseDetailView()
        {
            if (!IsStockDetailTableAffected("CPDTL"))
                return;

            DropView("vCashPurchaseDetail");
            string sqlColumns = GetUDFSQLColumns("A", "CPDTL");
            string sqlCommand = "CREATE VIEW vCashPurchaseDetail AS\n" +
                "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,\tA.Qty, A.SmallestQty, A.TransferedQty" +
                ", A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,\tA.UserUOM, A.PrintOut, A.FullTransferOption, " +
                "  CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,\tJ.*, A.TaxRate AS DocTaxRate" +
                ", A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment" +
                ", A.SubTotalExTax, A.LocalSubTotalExTax, A.SubTotal, A.LocalSubTotal, A.Transferable, A.CalcByPercent, A.AddToSubTotal,\tA.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty" +
                ", A.Duty, A.LocalCharges, A.ForeignCharges" +
                ",\tA.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.AccNo, A.OurPONo, A.OurPODate,\tA.Indent, A.DtlType, A.ForConsignment, A.Rate" +
                ", A.FontStyle, A.PackageDocKey" +
                ",\tCOALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax,\tA.SerialNoList, A.CNAmt" +
                ",\tB.*, C.*, D.*, E.*, F.*,\tG.BalQty AS LocationBalQty,\tH.BalQty AS BatchBalQty,\tI.*\n" + sqlColumns + "FROM CPDTL A\n" +
                "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)\nLEFT OUTER JOIN vLocation C ON (A.Location=C.Location)\nLEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)\nLEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)\nLEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)\nLEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)\nLEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)\nLEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)\nLEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)\nWHERE A.ParentDtlKey IS NULL";

            this.ExecuteDDL(sqlCommand);
        }

        private void UpdateCashPurchaseSubDetailView()
        {
            if (!IsStockDetailTableAffected("CPDTL"))
                return;

            DropView("vCashPurchaseSubDetail");
            string sqlColumns = GetUDFSQLColumns("A", "CPDTL");
            string sqlCommand = "CREATE VIEW vCashPurchaseSubDetail AS\n" +
                "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription,       A.SubQty" +
                ", A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal" +
                ", A.PrintOut, A.Rate, A.ItemCode, A.UOM,       A.BatchNo, A.SerialNoList, A.Duty" +
                ", A.LocalCharges, A.ForeignCharges" +
                ", A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt" +
                ", A.Tax, A.LocalTax, A.TaxCurrencyTax" +
                ", B.*\n" + sqlColumns + "FROM CPDTL A\nLEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)\nWHERE A.ParentDtlKey IS NOT NULL";

            this.ExecuteDDL(sqlCommand);
        }

        private void UpdatePurchaseReturnView()
        {
            if (!IsPurchaseDocumentTableAffected("PR"))
                return;

            DropView("vPurchaseReturn");
            string sqlColumns = GetUDFSQLColumns("A", "PR");
            string sqlCommand = "CREATE VIEW vPurchaseReturn AS\n" +
                    "SELECT\tA.DocKey, A.DocNo, A.DocDate, A.DocDate2, A.TaxDate, A.Ref, A.Description,\tA.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,\tA.Fax1, A.Attention, A.Total, A.TotalExTax" +
                    ",\tA.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax" +
                    ",   A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax" +
                    ",   A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax" +
                    ",   A.PostToGL, A.PostToStock" +
                    ",   COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax" +
                    ",\tF.*, A.IsRoundAdj, A.RoundAdj, A.FinalTotal, A.ToTaxCurrencyRate, A.TaxDocNo, " +
                    "  COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,\tA.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt" +
                    ", A.Tax, A.LocalTax, A.TaxCurrencyTax" +
                    ", A.ExTax, A.LocalExTax" +
                    ", A.Note, A.Remark1,\tA.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,\tB.UserName AS LastModifiedUserName, A.CreatedTimeStamp,\tA.CreatedUserID, C.UserName AS CreatedUserName, A.PurchaseLocation,\tA.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.SupplierCNNo,\tA.CreditorName, A.SupplierInvoiceNo, A.Reason, A.InclusiveTax, D.*, E.*, I.*\n" + sqlColumns +
                    "FROM PR A\n" +
                    "LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)\nLEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)\n" +
                    "LEFT OUTER JOIN vCreditor D ON (A.CreditorCode=D.CreditorCode)\nLEFT OUTER JOIN vPurchaseAgent E ON (A.PurchaseAgent=E.PurchaseAgent)\n" +
                    "LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)\nLEFT OUTER JOIN vBranch I ON (A.CreditorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)\n";

            this.ExecuteDDL(sqlCommand);
        }

        private void UpdatePurchaseReturnDetailView()
        {
            if (!IsStockDetailTableAffected("PRDTL"))
                return;

            DropView("vPurchaseReturnDetail");
            string sqlColumns = GetUDFSQLColumns("A", "PRDTL");
            string sqlCommand = "CREATE VIEW vPurchaseReturnDetail AS\n" +
                    "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription,\tA.Qty, A.SmallestQty" +
                    ", A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt,\tA.UserUOM, A.PrintOut, A.FullTransferOption, " +
                    "  CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount,\tJ.*, A.TaxRate AS DocTaxRate" +
                    ", A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxCurrencyTax, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment" +
                    ", A.SubTotalExTax, A.LocalSubTotalExTax, A.SubTotal, A.LocalSubTotal, A.CalcByPercent, A.AddToSubTotal" +
                    ", A.FOCQty,\tA.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.AccNo, A.YourDONo, A.YourDODate, A.OurPONo, A.OurPODate,\tA.Indent, A.DtlType, A.Rate"+
                    ", A.FontStyle, A.PackageDocKey" +
                    ",\tCOALESCE(A.Tax,0)+COALESCE(A.SubTotalExTax,0) AS SubTotalWithTax,\tA.SerialNoList" +
                    ",\tB.*, C.*, D.*, E.*, F.*,\tG.BalQty AS LocationBalQty,\tH.BalQty AS BatchBalQty,\tI.*\n" + sqlColumns + "FROM PRDTL A\n" +
                    "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)\nLEFT OUTER JOIN vLocation C ON (A.Location=C.Location)\nLEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)\nLEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)\nLEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)\nLEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)\nLEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo)\nLEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo)\n" +
                    "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)\n" +
                    "WHERE A.ParentDtlKey IS NULL";

            this.ExecuteDDL(sqlCommand);
        }

        private void UpdatePurchaseReturnSubDetailView()
        {
            if (!IsStockDetailTableAffected("PRDTL"))
                return;

            DropView("vPurchaseReturnSubDetail");
            string sqlColumns = GetUDFSQLColumns("A", "PRDTL");
            string sqlCommand = "CREATE VIEW vPurchaseReturnSubDetail AS\n" +
                    "SELECT\tA.DtlKey, A.DocKey, A.Seq, A.Description, A.FurtherDescription,       A.SubQty" +
                    ", A.Qty, A.UnitPrice, A.SubTotal, A.LocalSubTotal" +
                    ", A.PrintOut, A.Rate, A.ItemCode, A.UOM, A.BatchNo, A.SerialNoList" +
                    ", A.ParentDtlKey, A.TaxRate AS DocTaxRate, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt" +
                    ", A.Tax, A.LocalTax, A.TaxCurrencyTax" +
                    ", B.*\n" + sqlColumns + "FROM PRDTL A\nLEFT OUTER JOIN vTaxType B ON (A.TaxType=B.TaxType)\n" +
                    "WHERE A.ParentDtlKey IS NOT NULL";

            this.ExecuteDDL(sqlCommand);
        }

        private void UpdateCancelPOView()
        {
            if (!IsPurchaseDocumentTableAffected("XP"))
                return;

            DropView("vCancelPO");
            string sqlColumns = GetUDFSQLColumns("A", "XP");
            string sqlCommand = "CREATE VIEW vCancelPO AS\n" +
                    "SELECT\tA.DocKey, A.DocNo, A.DocDate, A.Ref, A.Description,\tA.DisplayTerm, A.InvAddr1, A.InvAddr2, A.InvAddr3, A.InvAddr4, A.Phone1,\tA.Fax1, A.Attention, A.Total, A.TotalExTax" +
                    ",\tA.Footer1Param, A.Footer1Amt, A.Footer1LocalAmt, A.Footer1TaxType, A.Footer1TaxRate, A.Footer1Tax, A.Footer1LocalTax" +
                    ",   A.Footer2Param, A.Footer2Amt, A.Footer2LocalAmt, A.Footer2TaxType, A.Footer2TaxRate, A.Footer2Tax, A.Footer2LocalTax" +
                    ",   A.Footer3Param, A.Footer3Amt, A.Footer3LocalAmt, A.Footer3TaxType, A.Footer3TaxRate, A.Footer3Tax, A.Footer3LocalTax" +
                    ",   COALESCE(A.TotalExTax,0)+COALESCE(A.Tax,0) AS TotalWithTax" +
                    ",\tF.*, A.ToTaxCurrencyRate, " +
                    "  COALESCE(A.ExTax,0)*A.ToTaxCurrencyRate AS TaxCurrencyExTax,\tA.CurrencyRate, A.NetTotal, A.LocalNetTotal, A.TaxableAmt, A.LocalTaxableAmt, A.TaxCurrencyTaxableAmt" +
                    ", A.Tax, A.LocalTax, A.TaxCurrencyTax" +
                    ", A.ExTax, A.LocalExTax" +
                    ", A.Note, A.Remark1,\tA.Remark2, A.Remark3, A.Remark4, A.Cancelled, A.LastModified, A.LastModifiedUserID,\tB.UserName AS LastModifiedUserName, A.CreatedTimeStamp,\tA.CreatedUserID, C.UserName AS CreatedUserName,\tA.ExternalLink, A.RefDocNo, A.CanSync, A.PrintCount, A.PurchaseLocation,\tA.CreditorName, A.InclusiveTax, D.*, E.*, I.*\n" + sqlColumns +
                    "FROM XP A\n" +
                    "LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID)\nLEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)\n" +
                    "LEFT OUTER JOIN vCreditor D ON (A.CreditorCode=D.CreditorCode)\nLEFT OUTER JOIN vPurchaseAgent E ON (A.PurchaseAgent=E.PurchaseAgent)\n" +
                    "LEFT OUTER JOIN vCurrency F ON (A.CurrencyCode=F.CurrencyCode)\nLEFT OUTER JOIN vBranch I ON (A.CreditorCode=I.BranchAccNo AND A.BranchCode=I.BranchCode)\n";

            this.ExecuteDDL(sqlCommand);
        }

    }
}
