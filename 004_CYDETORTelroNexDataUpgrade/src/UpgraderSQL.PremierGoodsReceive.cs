/*
 * Copies goods received notes from the old GREC3 and GRECDTL3 tables into new GoodsReceivedNote
 * documents, one note per header row, in DocDate then DocNo order. For each header it skips any
 * DocNo already in GR, loads that note's detail rows and fills the header. Each detail row then
 * becomes a subtotal, a discount, partial transfer lines against an RQ or PO source, or ordinary
 * lines per unit of measure. Net total calculation is switched off while lines are added and
 * switched back on in a finally block; small tax differences are then taken from the old data and
 * the note is saved. A failure on one document is logged, and the run stops only when
 * StopWhenDocumentError is set.
 */
#region Using

using System;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Globalization;
using CYDETOR.TelroNex.Invoicing;
using System.Text;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.UDF;
using Convert = CYDETOR.Data.Convert;

#endregion Using

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// Runs the whole goods received upgrade in one pass. Progress goes through
        /// SetProgressionAction and ShowUpgradeProgress, and each per-document error goes to
        /// WriteErrorLog instead of ending the loop, unless the options say otherwise.
        /// </summary>
        private void UpgradePremierGoodsReceive()
        {
            // The display name is read once and reused as the prefix of every progress, log and
            // error message below.
            string UpgradeGoodsReceiveName = Upgrader.UpgradeGoodsReceiveName;
            // Ordering by DocDate then DocNo creates the new notes in date order, with DocNo
            // breaking ties within a day.
            DataTable grTable = GetParadoxDocumentTable("SELECT * FROM GREC3 ORDER BY DocDate, DocNo");

            // One ODBC command is reused for every header. Its single positional "?" parameter is
            // cleared and added again for each document before the adapter fills dataTableGrDtl.
            OdbcCommand grDtlCommand = new OdbcCommand("SELECT * FROM GRECDTL3 WHERE DocKey=?", myParadoxConn);
            DataTable dataTableGrDtl = new DataTable();
            OdbcDataAdapter adapterGrDtl = new OdbcDataAdapter(grDtlCommand);

            // This set is loaded once before the loop, so it holds only the DocNo values already
            // in GR when the upgrade started. Making DocNo the primary key lets Rows.Find do a
            // keyed lookup for each header.
            SqlCommand grCheckCommand = new SqlCommand("SELECT DocNo FROM GR", myConn);
            DataTable grIDExistTable = new DataTable();
            SqlDataAdapter adapterGrCheck = new SqlDataAdapter(grCheckCommand);
            adapterGrCheck.Fill(grIDExistTable);
            grIDExistTable.PrimaryKey = new DataColumn[] { grIDExistTable.Columns["DocNo"] };


            // The user defined field lists for the header and detail tables are read once here and
            // reused for every document and every detail row.
            UDFColumn[] gr_UDFList = myUDFUtil.GetUDF("GR");
            UDFColumn[] grdtl_UDFList = myUDFUtil.GetUDF("GRDTL");

            // A single command object creates every note through AddNew, and it is refreshed in
            // the finally block after each note is filled.
            GoodsReceivedNoteCommand command = GoodsReceivedNoteCommand.Create(myDBSetting);

            int nRow = 1;
            int totalRow = grTable.Rows.Count;
            SetProgressionAction(UpgradeGoodsReceiveName, ActionUpgrading);
            foreach (DataRow grRow in grTable.Rows)
            {
                string docID = grRow["DocNo"].ToString();
                // nRow starts at 1 and is post-incremented, so the first header shows as 1 of
                // totalRow.
                ShowUpgradeProgress(totalRow, nRow++, UpgradeGoodsReceiveName + ":" + docID);

                // The number is written before any work is done, so if the run dies, the last
                // number in the log names the document being processed.
                if (myOption.LogDocumentNo) WriteErrorLog(UpgradeGoodsReceiveName + ":" + docID + "\n");

                try
                {
                    // Skipping numbers that already exist in GR means a second run does not
                    // duplicate notes loaded by an earlier run.
                    if (grIDExistTable.Rows.Find(docID) != null) continue;

                    try
                    {
                        //get Item Detail
                        grDtlCommand.Parameters.Clear();
                        // The detail table is cleared before each fill; otherwise rows from the
                        // previous note would stay and be added to this one.
                        grDtlCommand.Parameters.AddWithValue("DocKey", Convert.ToInt32(grRow["DocKey"]));
                        dataTableGrDtl.Clear();
                        adapterGrDtl.Fill(dataTableGrDtl);
                    }
                    catch
                    { // To support .mdb file
                        // Any failure of the ODBC read falls back to an OleDb connection on
                        // myOleDbConnString. This connection is opened for each document, and the
                        // finally block closes and disposes it even when the fill throws.
                        OleDbConnection myOleDbConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            myOleDbConn.Open();
                            // OleDb here uses a named @DocKey parameter instead of the positional
                            // "?", and it fills the same dataTableGrDtl, so the code below does
                            // not care which path loaded the rows.
                            OleDbCommand myGRDtlCommand = new OleDbCommand("SELECT * FROM GRECDTL3 WHERE DocKey=@DocKey", myOleDbConn);
                            myGRDtlCommand.Parameters.AddWithValue("@DocKey", Convert.ToInt32(grRow["DocKey"]));
                            OleDbDataAdapter adapterGrDtl2 = new OleDbDataAdapter(myGRDtlCommand);
                            dataTableGrDtl.Clear();
                            adapterGrDtl2.Fill(dataTableGrDtl);
                        }
                        finally
                        {
                            myOleDbConn.Close();
                            myOleDbConn.Dispose();
                        }
                    }

                    // The raw agent and term text are passed on before the note is created; the
                    // same columns are assigned to the note further down.
                    AddToPurchaseAgent(grRow[UpgradeAgentName].ToString());
                    AddToTerms(grRow["DisplayTerm"].ToString());

                    GoodsReceivedNote gr = command.AddNew();

                    // Both the credit limit and the overdue limit events go to
                    // NoPurchaseCreditControl, and they are wired before any field is set, so the
                    // handler is in place for every change made while filling.
                    gr.IsAllowSuspendedAcc = true;
                    gr.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoPurchaseCreditControl);
                    gr.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoPurchaseCreditControl);

                    // grData is the note's master row. PrintCount and Cancelled are written
                    // straight into it instead of through properties.
                    DataRow grData = gr.DataTableMaster.Rows[0];
                    // Net total calculation stays off while the header and lines are set, and is
                    // turned back on in the finally block. The GST and net total checks further
                    // down rely on that having happened.
                    gr.DisableCalcNetTotal();

                    // The converted user ID is used only at Save, where it records the old
                    // document's user as the creator.
                    string createdUserID = ConvertUserID(grRow["CreatedUserID"].ToString());

                    // This try has only a finally. Any exception still reaches the outer catch,
                    // but Refresh and EnableCalcNetTotal run first.
                    try
                    {
                    gr.DocNo = grRow["DocNo"].ToDBString();
                    // ConvertToValidDBDateTime receives the document label and the field caption
                    // as well as the date, so it can name the document if the date needs handling.
                    gr.DocDate = ConvertToValidDBDateTime(UpgradeGoodsReceiveName + ":" + docID,
                        Localizer.GetString(UpgraderString.DocumentDate), grRow["DocDate"].ToDBDateTime());
                    gr.CreditorCode = grRow["CreditorCode"].ToDBString();
                    gr.CreditorName = grRow["CreditorName"].ToDBString();

                    gr.Phone1 = grRow["Phone1"].ToDBString();
                    gr.Fax1 = grRow["Fax1"].ToDBString();
                    gr.Attention = grRow["Attention"].ToDBString();
                    gr.Ref = grRow["Ref"].ToDBString();
                    gr.Description = grRow["Description"].ToDBString();
                    gr.DisplayTerm = ConvertToDisplayTerm(grRow["DisplayTerm"]);
                    // An empty agent leaves Agent as AddNew set it, instead of assigning an empty
                    // value.
                    if (grRow[UpgradeAgentName].ToString().Length > 0)
                        gr.Agent = grRow[UpgradeAgentName].ToDBString();
                    // The branch is resolved from the creditor code together with the old branch
                    // name, not copied directly.
                    gr.BranchCode = ConvertToBranchCode(grRow["CreditorCode"].ToString(), grRow["BranchName"].ToString());

                    gr.InvAddr1 = grRow["InvAddr1"].ToDBString();
                    gr.InvAddr2 = grRow["InvAddr2"].ToDBString();
                    gr.InvAddr3 = grRow["InvAddr3"].ToDBString();
                    gr.InvAddr4 = grRow["InvAddr4"].ToDBString();
                    // A note in the old local currency moves to the new local currency code with
                    // rate 1. Any other currency keeps its own code and its old rate, rounded to
                    // currency rate precision.
                    if (grRow["CurrencyCode"].ToString() == OldLocalCurrency)
                    {
                        gr.CurrencyCode = myLocalCurrencyCode;
                        gr.CurrencyRate = 1;
                    }
                    else
                    {
                        gr.CurrencyCode = grRow["CurrencyCode"].ToDBString();
                        gr.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(grRow["CurrencyRate"]);
                    }
                    gr.Note = grRow["Note"].ToDBString();
                    gr.Remark1 = grRow["Remark1"].ToDBString();
                    gr.Remark2 = grRow["Remark2"].ToDBString();
                    gr.Remark3 = grRow["Remark3"].ToDBString();
                    gr.Remark4 = grRow["Remark4"].ToDBString();

                    // PrintCount is stored as Int16 and Cancelled through ToBooleanText. The same
                    // Cancelled column, read as a boolean, also sets HasUpdatedPurchasseQty below.
                    grData["PrintCount"] = Convert.ToInt16(grRow["PrintCount"]);
                    grData["Cancelled"] = Convert.ToBooleanText(grRow["Cancelled"]);
                    // Every upgraded note is marked transferable, whatever the old data holds.
                    gr.Transferable = true;

                    gr.ExternalLinkText = grRow["ExternalLink"].ToDBString();
                    gr.RefDocNo = grRow["RefDocNo"].ToDBString();
                    gr.CanSync = Convert.ToBoolean(grRow["CanSync"]);

                    gr.SupplierDONo = Convert.ToDBString(grRow["DONo"]);
                    // Foreign and local charges are both rounded to currency precision.
                    gr.ForeignCharges = myDecimalSetting.RoundToCurrencyDBDecimal(grRow["ForeignCharges"]);
                    gr.LocalCharges = myDecimalSetting.RoundToCurrencyDBDecimal(grRow["LocalCharges"]);

                    // Header UDF values are copied into the master row after all the fixed fields
                    // are set.
                    CopyUDFFromDataRow(gr_UDFList, grRow, gr.DataTableMaster.Rows[0]);

                    // Despite its name, this flag comes from the Cancelled column. When it is
                    // true, the transfer loops below leave the source row's open quantity
                    // unchanged instead of subtracting what this note received.
                    bool HasUpdatedPurchasseQty = Convert.TextToBoolean(grRow["Cancelled"]);

                    // Each detail row takes one of three shapes: a subtotal row, a discount row,
                    // or an item that becomes partial transfer lines or ordinary lines.
                    foreach (DataRow grDtlRow in dataTableGrDtl.Rows)
                    {
                        // The percent is rounded with RoundPercent before the tests below, so the
                        // comparisons see the rounded value.
                        decimal calcByPercent = myDecimalSetting.RoundPercent(grDtlRow["CalcByPercent"]);
                        bool addToSubTotal = Convert.ToBoolean(grDtlRow["AddToSubTotal"]);
                        string fromDocType = grDtlRow["FromDocType"].ToString();
                        int fromDocDtlKey = Convert.ToInt32(grDtlRow["FromDocDtlKey"]);

                        // This text names the note and the item and is passed to the shared field
                        // setters for each line built from this row.
                        string docAtItemCode = Localizer.GetString(UpgraderString.DocAtItemCode, UpgradeGoodsReceiveName,
                            grRow["DocNo"].ToString(), grDtlRow["ItemCode"].ToString());

                        // A 100 percent row that is not added to the subtotal is treated as a
                        // subtotal marker and becomes a subtotal detail with argument 9999.
                        if (calcByPercent == 100 && !addToSubTotal)
                        {
                            gr.AddSubTotalDetail(9999);
                        }
                        else if (calcByPercent < 0 && addToSubTotal)
                        {
                            // A negative percent that is added to the subtotal becomes a discount
                            // detail with the sign flipped, so -10 in the old row gives a discount
                            // of 10.
                            gr.AddDiscountDetail(grDtlRow["Description"].ToString(), -calcByPercent, "", -1);
                        }
                        else
                        {
                            // HasTransferItem stays false unless at least one partial transfer
                            // line is created. If it is still false after the try, the row is
                            // added as ordinary lines instead.
                            bool HasTransferItem = false;
                            try
                            {
                                // Only FromDocType U (table RQ) and P (table PO) can become
                                // partial transfers; any other type goes straight to ordinary
                                // lines.
                                if (fromDocType == "U" || fromDocType == "P")
                                {
                                    string fromDocTable = fromDocType == "U" ? "RQ" : "PO";

                                    // GetPartialRows returns the rows tied to the source detail
                                    // key; when there are none, no transfer is attempted.
                                    DataRow[] rows = GetPartialRows(fromDocTable, fromDocDtlKey);
                                    if (rows.Length > 0)
                                    {
                                        bool isUsePartialTransfer = true;
                                        for (int n = 0; n < rows.Length; n++)
                                        {
                                            // Each partial row's NewDtlKey is looked up in RQDTL
                                            // or PODTL. A null result counts as a match.
                                            object oresult = myDBSetting.ExecuteScalar(string.Format("SELECT ItemCode FROM {0}DTL WHERE DtlKey=?", fromDocTable),
                                                Convert.ToInt64(rows[n]["NewDtlKey"]));
                                            // Item codes are compared case-insensitively with the
                                            // invariant culture, so "abc" and "ABC" count as the
                                            // same item. A real mismatch logs a warning and the
                                            // row falls back to ordinary lines.
                                            if (oresult != null && string.Compare(oresult.ToString(), grDtlRow["ItemCode"].ToString(), true, CultureInfo.InvariantCulture) != 0)
                                            {
                                                string docName = (fromDocTable == "RQ") ? Localizer.GetString(UpgraderString.RequestQuotation) :
                                                    Localizer.GetString(UpgraderString.PurchaseOrder);

                                                WriteWarning(Localizer.GetString(UpgraderString.ItemTransferredFrom_ChangeToNormalItem,
                                                    UpgradeGoodsReceiveName, grRow["DocNo"].ToString(), grDtlRow["ItemCode"].ToString(),
                                                    oresult.ToString(), docName));
                                                isUsePartialTransfer = false;
                                                // One mismatched partial row is enough to drop
                                                // partial transfer for the whole detail row.
                                                break;
                                            }
                                        }

                                        if (isUsePartialTransfer)
                                        {
                                            // The old row holds three quantities: qty in the base
                                            // unit, qty1 with rate1, and qty2 with rate2. Each
                                            // positive one is transferred in its own pass: qty2
                                            // first, then qty1, then qty.
                                            decimal qty = myDecimalSetting.RoundQuantity(grDtlRow["Qty"]);
                                            decimal qty1 = myDecimalSetting.RoundQuantity(grDtlRow["Qty1"]);
                                            decimal qty2 = myDecimalSetting.RoundQuantity(grDtlRow["Qty2"]);
                                            decimal rate1 = Convert.ToDecimal(grDtlRow["Rate1"]);
                                            decimal rate2 = Convert.ToDecimal(grDtlRow["Rate2"]);

                                            // Both the quantity and its rate must be positive;
                                            // with rate2 at zero, this pass is skipped even when
                                            // qty2 is set.
                                            if (qty2 > 0 && rate2 > 0)
                                            {
                                                // The quantity is converted to base units for the
                                                // source row; for example, qty2 of 2 at rate2 12
                                                // gives 24.
                                                decimal qty2_SmallestQty = myDecimalSetting.RoundQuantity(qty2 * rate2);

                                                // The rows are fetched again before the pass instead
                                                // of reusing the array from the item code check.
                                                rows = GetPartialRows(fromDocTable, fromDocDtlKey);
                                                // Because qty2_SmallestQty is set to zero inside the
                                                // body, the loop runs at most once, so the whole
                                                // quantity goes against the first partial row.
                                                for (int n = 0; n < rows.Length && qty2_SmallestQty > 0; n++)
                                                {
                                                    DataRow partialDataRow = rows[n];

                                                    // tranQty is the quantity still open on the source
                                                    // row, rounded to quantity precision.
                                                    decimal tranQty = myDecimalSetting.RoundQuantity(partialDataRow["Qty"]);
                                                    decimal qty2_TransferQty;

                                                    qty2_TransferQty = qty2;
                                                    // The open quantity drops by the base units
                                                    // received; for example, 30 minus 24 leaves 6. On
                                                    // cancelled notes it stays as it was.
                                                    if (!HasUpdatedPurchasseQty) tranQty -= qty2_SmallestQty;

                                                    qty2_SmallestQty = 0;

                                                    // A transfer line is added against the source table
                                                    // and that row's NewDtlKey, then given the fields it
                                                    // shares with ordinary lines before its UOM,
                                                    // quantity and price are set below.
                                                    GoodsReceivedNotePartialTransferDetail trDtlRow = gr.AddPartialTransferDetail(fromDocTable,
                                                        Convert.ToInt64(partialDataRow["NewDtlKey"]), false);

                                                    SetCommonPremierGoodsReceivedNoteTransferDetailFields(trDtlRow, grDtlRow, grRow, grdtl_UDFList, docAtItemCode);

                                                    if (trDtlRow.ItemCode != DBNull.Value)
                                                    {
                                                        // The item's second unit is used, falling back to
                                                        // unit 0 when the item has none. This happens only
                                                        // when the shared setter left an item code on the
                                                        // line.
                                                        DBString uom_2 = GetUOM(grDtlRow["ItemCode"].ToString(), 2);
                                                        if (!uom_2.HasValue) uom_2 = GetUOM(grDtlRow["ItemCode"].ToString(), 0);
                                                        trDtlRow.UOM = uom_2;
                                                    }

                                                    // The line records the quantity in the second unit
                                                    // (2 in the example), not in base units.
                                                    trDtlRow.QtyWantToTransfer = qty2_TransferQty;
                                                    // A stored UnitPrice2 above zero is used as it is.
                                                    // Otherwise the base price is scaled by rate2, so
                                                    // 1.50 at rate 12 gives 18.00 before rounding to
                                                    // purchase price precision.
                                                    if (Convert.ToDecimal(grDtlRow["UnitPrice2"]) > 0)
                                                        trDtlRow.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(grDtlRow["UnitPrice2"]);
                                                    else
                                                    {
                                                        decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(grDtlRow["UnitPrice"]) * rate2);
                                                        trDtlRow.UnitPrice = unitPrice;
                                                    }
                                                    // The old Extension replaces the computed subtotal
                                                    // when AlwaysUseOldSubTotal is set, or when the two
                                                    // differ by more than 0 and less than 0.06. For
                                                    // example, 99.97 against 100.00 takes 100.00, while
                                                    // 99.90 keeps its own value.
                                                    decimal subTotalDiff = (decimal)trDtlRow.SubTotal - myDecimalSetting.RoundCurrency(grDtlRow["Extension"]);
                                                    subTotalDiff = Math.Abs(subTotalDiff);
                                                    if ((Option.AlwaysUseOldSubTotal) || (subTotalDiff > 0 && subTotalDiff < 0.06M))
                                                    {
                                                        trDtlRow.SubTotal = myDecimalSetting.RoundCurrency(grDtlRow["Extension"]);
                                                    }

                                                    // Tax is copied from ItemTax only when the line has
                                                    // a tax type.
                                                    if (trDtlRow.TaxType.HasValue == true)
                                                        trDtlRow.Tax = Convert.ToDecimal(grDtlRow["ItemTax"]);

                                                    // The old detail key is mapped to the new line's key
                                                    // with the quantity in base units, 24 in the
                                                    // example.
                                                    AddToPartialMapTable("GR", Convert.ToInt32(grDtlRow["DtlKey"]), trDtlRow.DtlKey,
                                                        myDecimalSetting.RoundQuantity(qty2_TransferQty * rate2));

                                                    // The reduced open quantity is written back to the
                                                    // source partial row, and the row's edit is ended.
                                                    partialDataRow["Qty"] = tranQty;
                                                    partialDataRow.EndEdit();
                                                    HasTransferItem = true;
                                                }
                                            }

                                            // This pass repeats the qty2 pass using rate1,
                                            // UnitPrice1 and unit 1; for example, qty1 of 3 at
                                            // rate1 6 gives 18 base units.
                                            if (qty1 > 0 && rate1 > 0)
                                            {
                                                decimal qty1_OtherQty = myDecimalSetting.RoundQuantity(qty1 * rate1);

                                                rows = GetPartialRows(fromDocTable, fromDocDtlKey);
                                                for (int n = 0; n < rows.Length && qty1_OtherQty > 0; n++)
                                                {
                                                    DataRow partialDataRow = rows[n];

                                                    decimal tranQty = myDecimalSetting.RoundQuantity(partialDataRow["Qty"]);
                                                    decimal qty1_TransferQty;

                                                    qty1_TransferQty = qty1;
                                                    if (!HasUpdatedPurchasseQty) tranQty -= qty1_OtherQty;

                                                    qty1_OtherQty = 0;
                                                    GoodsReceivedNotePartialTransferDetail trDtlRow = gr.AddPartialTransferDetail(fromDocTable,
                                                        Convert.ToInt64(partialDataRow["NewDtlKey"]), false);
                                                    SetCommonPremierGoodsReceivedNoteTransferDetailFields(trDtlRow, grDtlRow, grRow, grdtl_UDFList, docAtItemCode);

                                                    if (trDtlRow.ItemCode != DBNull.Value)
                                                    {
                                                        DBString uom_1 = GetUOM(grDtlRow["ItemCode"].ToString(), 1);
                                                        if (!uom_1.HasValue) uom_1 = GetUOM(grDtlRow["ItemCode"].ToString(), 0);
                                                        trDtlRow.UOM = uom_1;
                                                    }

                                                    // The line records qty1 in its own unit, while the
                                                    // map below gets qty1 times rate1.
                                                    trDtlRow.QtyWantToTransfer = qty1_TransferQty;
                                                    if (Convert.ToDecimal(grDtlRow["UnitPrice1"]) > 0)
                                                        trDtlRow.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(grDtlRow["UnitPrice1"]);
                                                    else
                                                    {
                                                        decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(grDtlRow["UnitPrice"]) * rate1);
                                                        trDtlRow.UnitPrice = unitPrice;
                                                    }

                                                    decimal subTotalDiff = (decimal)trDtlRow.SubTotal - myDecimalSetting.RoundCurrency(grDtlRow["Extension"]);
                                                    subTotalDiff = Math.Abs(subTotalDiff);
                                                    if ((Option.AlwaysUseOldSubTotal) || (subTotalDiff > 0 && subTotalDiff < 0.06M))
                                                    {
                                                        trDtlRow.SubTotal = myDecimalSetting.RoundCurrency(grDtlRow["Extension"]);
                                                    }

                                                    if (trDtlRow.TaxType.HasValue == true)
                                                        trDtlRow.Tax = Convert.ToDecimal(grDtlRow["ItemTax"]);

                                                    AddToPartialMapTable("GR", Convert.ToInt32(grDtlRow["DtlKey"]), trDtlRow.DtlKey,
                                                        myDecimalSetting.RoundQuantity(qty1_TransferQty * rate1));

                                                    partialDataRow["Qty"] = tranQty;
                                                    partialDataRow.EndEdit();

                                                    HasTransferItem = true;
                                                }
                                            }

                                            // The base unit pass has no rate, so qty itself is
                                            // subtracted from the open quantity; for example, 10
                                            // open and qty 4 leaves 6, unless the note is
                                            // cancelled.
                                            if (qty > 0)
                                            {
                                                decimal qtyTransfered = qty;

                                                rows = GetPartialRows(fromDocTable, fromDocDtlKey);
                                                for (int n = 0; n < rows.Length && qtyTransfered > 0; n++)
                                                {
                                                    DataRow partialDataRow = rows[n];

                                                    decimal tranQty = myDecimalSetting.RoundQuantity(partialDataRow["Qty"]);
                                                    decimal qtyTransferQty;

                                                    qtyTransferQty = qty;
                                                    if (!HasUpdatedPurchasseQty) tranQty -= qtyTransfered;

                                                    qtyTransfered = 0;

                                                    GoodsReceivedNotePartialTransferDetail trDtlRow = gr.AddPartialTransferDetail(fromDocTable,
                                                        Convert.ToInt64(partialDataRow["NewDtlKey"]), false);

                                                    SetCommonPremierGoodsReceivedNoteTransferDetailFields(trDtlRow, grDtlRow, grRow, grdtl_UDFList, docAtItemCode);

                                                    if (trDtlRow.ItemCode != DBNull.Value)
                                                    {
                                                        // The base unit comes from myItemUOMTable, looked up
                                                        // by item code. If the item is not found, UOM is
                                                        // left as the shared setter set it.
                                                        DataRowCollection UOMRows = myItemUOMTable.Rows;
                                                        DataRow foundRow = UOMRows.Find(trDtlRow.ItemCode.ToString());
                                                        if (foundRow != null) trDtlRow.UOM = Convert.ToDBString(foundRow["UOM"]);
                                                    }

                                                    trDtlRow.QtyWantToTransfer = qtyTransferQty;
                                                    // The unit price is the stored UnitPrice rounded,
                                                    // with no rate scaling.
                                                    trDtlRow.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(grDtlRow["UnitPrice"]);

                                                    decimal subTotalDiff = (decimal)trDtlRow.SubTotal - myDecimalSetting.RoundCurrency(grDtlRow["Extension"]);
                                                    subTotalDiff = Math.Abs(subTotalDiff);
                                                    if ((Option.AlwaysUseOldSubTotal) || (subTotalDiff > 0 && subTotalDiff < 0.06M))
                                                    {
                                                        trDtlRow.SubTotal = myDecimalSetting.RoundCurrency(grDtlRow["Extension"]);
                                                    }

                                                    if (trDtlRow.TaxType.HasValue == true)
                                                        trDtlRow.Tax = Convert.ToDecimal(grDtlRow["ItemTax"]);

                                                    // The mapped quantity is qty as it is, with no rate
                                                    // applied.
                                                    AddToPartialMapTable("GR", Convert.ToInt32(grDtlRow["DtlKey"]), trDtlRow.DtlKey, qtyTransferQty);

                                                    partialDataRow["Qty"] = tranQty;
                                                    partialDataRow.EndEdit();

                                                    HasTransferItem = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception in the transfer attempt is logged with its
                                // message, and the row falls back to ordinary lines. Lines added
                                // before the failure are not removed here.
                                WriteErrorLog(Localizer.GetString(UpgraderString.ItemPartialTransferFails_ErrMsg_ChangeToStandItem,
                                    UpgradeGoodsReceiveName, grRow["DocNo"].ToString(), grDtlRow["ItemCode"].ToString(),
                                    ex.Message));
                                HasTransferItem = false;
                            }

                            if (!HasTransferItem)
                            {
                                // subTotal and discAmt are the old row's totals for all units
                                // together, with the sign of ItemDiscount flipped. They are shared
                                // out across up to three lines, and tempSubTotal and tempDiscAmt
                                // track how much has been given out so far.
                                decimal subTotal = myDecimalSetting.RoundCurrency(grDtlRow["Extension"]);
                                decimal tempSubTotal = 0;
                                decimal discAmt = -myDecimalSetting.RoundCurrency(grDtlRow["ItemDiscount"]);
                                decimal tempDiscAmt = 0;
                                decimal qty = myDecimalSetting.RoundQuantity(grDtlRow["Qty"]);
                                decimal qty1 = myDecimalSetting.RoundQuantity(grDtlRow["Qty1"]);
                                decimal qty2 = myDecimalSetting.RoundQuantity(grDtlRow["Qty2"]);
                                decimal rate1 = Convert.ToDecimal(grDtlRow["Rate1"]);
                                // When all three quantities are zero, the row still gets a base
                                // line, so rows with no quantity are kept.
                                bool isByZeroQty = qty == 0 && qty1 == 0 && qty2 == 0;

                                decimal smallestQty;
                                // The ValnoLix source has no SmallestQty column, so it is worked
                                // out as qty plus qty1 times rate1.
                                if (myIsUpgradeValnoLix)
                                    smallestQty = qty + myDecimalSetting.RoundQuantity(qty1 * rate1);
                                else
                                    smallestQty = myDecimalSetting.RoundQuantity(grDtlRow["SmallestQty"]);

                                if (qty > 0 || isByZeroQty)
                                {
                                    GoodsReceivedNoteDetail grDtl = gr.AddDetail();
                                    SetCommonPremierGRDetailFields(grDtl, grDtlRow, grRow, grdtl_UDFList, docAtItemCode);
                                    if (grDtl.ItemCode != DBNull.Value)
                                    {
                                        DataRowCollection UOMRows = myItemUOMTable.Rows;
                                        DataRow foundRow = UOMRows.Find(grDtl.ItemCode.ToString());
                                        // If the item code is missing from myItemUOMTable, it is
                                        // cleared and the old UOM text is kept as UserUOM, so the
                                        // line survives without an item code.
                                        if (foundRow != null)
                                            grDtl.UOM = Convert.ToDBString(foundRow["UOM"]);
                                        else
                                            grDtl.ItemCode = DBNull.Value;
                                    }
                                    if (grDtl.ItemCode == DBNull.Value) grDtl.UserUOM = Convert.ToDBString(grDtlRow["UOM"]);
                                    grDtl.Qty = qty;
                                    grDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(grDtlRow["UnitPrice"]);
                                    // The base line gets its share only when item tax is not added
                                    // to the subtotal: qty over smallestQty of the total. For
                                    // example, Extension 100, qty 2 and smallestQty 5 give a
                                    // SubTotal of 40. With smallestQty at zero, the line takes the
                                    // whole amount.
                                    if (!myAddItemTaxToSubTotal)
                                    {
                                        if (smallestQty > 0)
                                        {
                                            grDtl.SubTotal = qty / smallestQty * subTotal;
                                            grDtl.DiscountAmt = qty / smallestQty * discAmt;
                                        }
                                        else
                                        {
                                            grDtl.SubTotal = subTotal;
                                            grDtl.DiscountAmt = discAmt;
                                        }
                                    }

                                    // With AlwaysUseOldSubTotal set and only the base unit used,
                                    // the old Extension is taken as it is.
                                    if (Option.AlwaysUseOldSubTotal && qty2 == 0 && qty1 == 0)
                                        grDtl.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(grDtlRow["Extension"]);

                                    tempSubTotal += (decimal)grDtl.SubTotal;
                                    tempDiscAmt += (decimal)grDtl.DiscountAmt;

                                    // The mapped quantity is SmallestQty when the line has a rate,
                                    // and Qty otherwise.
                                    decimal dtlSmallestQty = (grDtl.Rate.HasValue) ? (decimal)grDtl.SmallestQty : (decimal)grDtl.Qty;
                                    AddToPartialMapTable("GR", Convert.ToInt32(grDtlRow["DtlKey"]), grDtl.DtlKey, dtlSmallestQty);
                                }

                                if (qty1 > 0)
                                {
                                    DBString grDtlUOM;
                                    // A rate of 1 or 0 means the first unit is the base unit, so
                                    // unit 0 is used. Otherwise GetUOM is asked for unit 1,
                                    // matched against the old UOM1 text.
                                    if (rate1 == 1 || rate1 == 0)
                                        grDtlUOM = GetUOM(grDtlRow["ItemCode"].ToString(), 0);
                                    else
                                        grDtlUOM = GetUOM(grDtlRow["ItemCode"].ToString(), 1, grDtlRow["UOM1"].ToString());

                                    // When no matching unit is found, no qty1 line is added and an
                                    // error is logged instead.
                                    if (grDtlUOM.HasValue)
                                    {
                                        GoodsReceivedNoteDetail grDtl = gr.AddDetail();
                                        SetCommonPremierGRDetailFields(grDtl, grDtlRow, grRow, grdtl_UDFList, docAtItemCode);
                                        if (grDtl.ItemCode != DBNull.Value)
                                            grDtl.UOM = grDtlUOM;
                                        else
                                            grDtl.UserUOM = Convert.ToDBString(grDtlRow["UOM1"]);
                                        grDtl.Qty = qty1;
                                        if (Convert.ToDecimal(grDtlRow["UnitPrice1"]) > 0)
                                            grDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(grDtlRow["UnitPrice1"]);
                                        else if (grDtlRow["UnitPrice"] != DBNull.Value)
                                        {
                                            decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(grDtlRow["UnitPrice"]) * rate1);
                                            grDtl.UnitPrice = unitPrice;
                                        }

                                        // When qty1 is the last unit (ValnoLix, or no qty2), the
                                        // line takes what is left: continuing the example, 100
                                        // minus 40 gives 60. Otherwise it takes qty1 times rate1
                                        // over smallestQty, so 1 times 3 over 5 of 100 is also 60,
                                        // and the rest goes to qty2.
                                        if (myIsUpgradeValnoLix || qty2 == 0)
                                        {
                                            grDtl.SubTotal = subTotal - tempSubTotal;
                                            tempSubTotal += (decimal)grDtl.SubTotal;
                                            grDtl.DiscountAmt = discAmt - tempDiscAmt;
                                            tempDiscAmt += (decimal)grDtl.DiscountAmt;
                                        }
                                        else if (smallestQty > 0)
                                        {
                                            grDtl.SubTotal = qty1 * rate1 / smallestQty * subTotal;
                                            tempSubTotal += (decimal)grDtl.SubTotal;
                                            grDtl.DiscountAmt = qty1 * rate1 / smallestQty * discAmt;
                                            tempDiscAmt += (decimal)grDtl.DiscountAmt;
                                        }
                                        decimal dtlSmallestQty = (grDtl.Rate.HasValue) ? (decimal)grDtl.SmallestQty : (decimal)grDtl.Qty;
                                        AddToPartialMapTable("GR", Convert.ToInt32(grDtlRow["DtlKey"]), grDtl.DtlKey, dtlSmallestQty);
                                    }
                                    else
                                        WriteErrorLog(Localizer.GetString(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch,
                                            UpgradeGoodsReceiveName, grRow["DocNo"].ToString(), grDtlRow["ItemCode"].ToString()));
                                }

                                // ValnoLix data has no second unit, so qty2 is ignored for it.
                                if (qty2 > 0 && !myIsUpgradeValnoLix)
                                {
                                    DBString grDtlUOM;
                                    decimal rate2 = Convert.ToDecimal(grDtlRow["Rate2"]);
                                    // A rate of 1 or 0 means unit 0; otherwise GetUOM looks for
                                    // unit 2, matched against the old UOM2 text.
                                    if (rate2 == 1 || rate2 == 0)
                                        grDtlUOM = GetUOM(grDtlRow["ItemCode"].ToString(), 0);
                                    else
                                        grDtlUOM = GetUOM(grDtlRow["ItemCode"].ToString(), 2, grDtlRow["UOM2"].ToString());
                                    if (grDtlUOM.HasValue)
                                    {
                                        GoodsReceivedNoteDetail grDtl = gr.AddDetail();
                                        SetCommonPremierGRDetailFields(grDtl, grDtlRow, grRow, grdtl_UDFList, docAtItemCode);
                                        if (grDtl.ItemCode != DBNull.Value)
                                            grDtl.UOM = grDtlUOM;
                                        else
                                            grDtl.UserUOM = Convert.ToDBString(grDtlRow["UOM2"]);
                                        grDtl.Qty = qty2;
                                        if (Convert.ToDecimal(grDtlRow["UnitPrice2"]) > 0)
                                            grDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(grDtlRow["UnitPrice2"]);
                                        else if (grDtlRow["UnitPrice"] != DBNull.Value)
                                        {
                                            decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(grDtlRow["UnitPrice"]) * rate2);
                                            grDtl.UnitPrice = unitPrice;
                                        }

                                        // The qty2 line always takes the remainder, so rounding in
                                        // the earlier shares lands here and the subtotals of the
                                        // lines added sum to subTotal.
                                        grDtl.SubTotal = subTotal - tempSubTotal;
                                        grDtl.DiscountAmt = discAmt - tempDiscAmt;

                                        decimal dtlSmallestQty = (grDtl.Rate.HasValue) ? (decimal)grDtl.SmallestQty : (decimal)grDtl.Qty;
                                        AddToPartialMapTable("GR", Convert.ToInt32(grDtlRow["DtlKey"]), grDtl.DtlKey, dtlSmallestQty);
                                    }
                                    else
                                        WriteErrorLog(Localizer.GetString(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch,
                                            UpgradeGoodsReceiveName, grRow["DocNo"].ToString(), grDtlRow["ItemCode"].ToString()));
                                }
                            }
                        }
                    }

                    // Footer values are copied only when ImportPurchaseFooter is on. Each one is
                    // set only when its old column is not null, so a null keeps what AddNew set.
                    // Discount maps to Footer1, purchase tax to Footer2, and misc charge to
                    // Footer3.
                    if (myOption.ImportPurchaseFooter)
                    {
                        if (grRow["DiscountPercent"] != DBNull.Value)
                        {
                            gr.Footer1Param = myDecimalSetting.RoundToPurchaseFooter1ParamDBDecimal(grRow["DiscountPercent"]);
                        }
                        if (grRow["DiscountAmt"] != DBNull.Value)
                        {
                            gr.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(grRow["DiscountAmt"]);
                        }
                        if (grRow["PurchaseTaxPercent"] != DBNull.Value)
                        {
                            gr.Footer2Param = myDecimalSetting.RoundToPurchaseFooter2ParamDBDecimal(grRow["PurchaseTaxPercent"]);
                        }
                        if (grRow["PurchaseTaxAmt"] != DBNull.Value)
                        {
                            gr.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(grRow["PurchaseTaxAmt"]);
                        }
                        if (grRow["MiscChargePercent"] != DBNull.Value)
                        {
                            gr.Footer3Param = myDecimalSetting.RoundToPurchaseFooter3ParamDBDecimal(grRow["MiscChargePercent"]);
                        }
                        if (grRow["MiscChargeAmt"] != DBNull.Value)
                        {
                            gr.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(grRow["MiscChargeAmt"]);
                        }
                    }
                    }
                    finally
                    {
                        // This runs even when filling fails, so the command is refreshed and net
                        // total calculation is on again before the exception reaches the outer
                        // catch.
                        command.Refresh();
                        gr.EnableCalcNetTotal();
                    }

                    // By this point calculation is back on, so gr.Tax holds the recalculated tax.
                    // A difference above 0 and up to 0.06 is replaced with the old GST: 5.98
                    // against 6.00 becomes 6.00, while a 0.10 difference is left.
                    if (myHasGST)
                    {
                        decimal diff = Convert.ToDecimal(grRow["GST"]) - (decimal)gr.Tax;
                        if (diff != 0 && Math.Abs(diff) <= 0.06M)
                        {
                            gr.Tax = Convert.ToDecimal(grRow["GST"]);
                        }
                    }

                    // A net total mismatch is only logged; the note is still saved with its new
                    // total.
                    decimal uktxNetTotal = myDecimalSetting.RoundCurrency(grRow["NetTotal"]);
                    if ((decimal)gr.NetTotal != uktxNetTotal)
                    {
                        string msg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal,
                            UpgradeGoodsReceiveName, grRow["DocNo"].ToString(), gr.NetTotal.ToString(),
                            uktxNetTotal.ToString());
                        WriteErrorLog(msg);
                    }

                    // Saving is the last step, so a note that failed anywhere above is never
                    // saved.
                    gr.Save(createdUserID);
                }
                catch (Exception ex)
                {
                    // The stack trace is added only when ShowStackTrace is set. With
                    // StopWhenDocumentError, the exception is rethrown after logging and ends the
                    // run; otherwise the loop moves on to the next header.
                    string stackTrace = (myOption.ShowStackTrace) ? ex.StackTrace + "\n" : "";
                    string errMsg =
                        Localizer.GetString(UpgraderString.ErrorMessage, UpgradeGoodsReceiveName,
                        docID, ex.Message, stackTrace);
                    WriteErrorLog(errMsg);
                    if (myOption.StopWhenDocumentError) throw;
                }
            }

            // The step is marked completed only when the loop finishes; a rethrown error skips
            // this.
            SetProgressionAction(UpgradeGoodsReceiveName, ActionCompleted);
        }
    }
}
