/*
 * Copies stock adjustment, issue, receive and write-off documents from the Paradox tables ADJ3,
 * ISS3 and RCV3 and their detail tables into the SQL database, using the stock document command
 * objects. Each method reads the source headers ordered by date and number. It loads the target's
 * existing DocNo values once so that documents already imported are skipped. For each header it
 * reads the detail rows by DocKey over the shared ODBC connection, and if that read throws it
 * opens a fresh OleDb connection instead. Header fields and the lines with a non-zero quantity are
 * mapped onto a new document, which is saved under the converted creator ID only if it got at
 * least one line. ADJ3 rows are split between adjustments and write-offs by their WrittenOff flag,
 * unless ImportWriteOffAsStockAdjustment sends them all to adjustments.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Text;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    using StockAdjustment = CYDETOR.TelroNex.Stock.StockAdjustment;
    using StockIssue = CYDETOR.TelroNex.Stock.StockIssue;
    using StockReceive = CYDETOR.TelroNex.Stock.StockReceive;
    using StockWriteOff = CYDETOR.TelroNex.Stock.StockWriteOff;
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// Imports ADJ3 headers as stock adjustments. When ImportWriteOffAsStockAdjustment is set,
        /// written-off rows are included here and UpgradeStockWriteOff returns without importing
        /// anything. When it is clear, this method takes the WrittenOff=False rows and the
        /// write-off method takes the True ones.
        /// </summary>
        private void UpgradeStockAdjustment()
        {
            string itmActionName = UpgradeStockAdjustmentName;

            DataTable dtbPDX = null;
            // The option only chooses the header query. Everything after this point is the same
            // for both cases.
            if (myOption.ImportWriteOffAsStockAdjustment)
                dtbPDX = this.GetParadoxDocumentTable("SELECT * FROM ADJ3 ORDER BY DocDate, DocNo");
            else
                dtbPDX = this.GetParadoxDocumentTable("SELECT * FROM ADJ3 WHERE WrittenOff=False ORDER BY DocDate, DocNo");
            // The detail command is created once and reused for every header. Its positional ?
            // placeholder is bound again for each document below.
            OdbcCommand cmdADJDTL_PDX = new OdbcCommand("SELECT * FROM ADJDTL3 WHERE DocKey=?", this.myParadoxConn);
            DataTable dtbADJDTL_PDX = new DataTable();
            OdbcDataAdapter daAdjDtl = new OdbcDataAdapter(cmdADJDTL_PDX);
            // Only DocNo is loaded from the target ADJ table. Making it the primary key turns
            // Rows.Find into a keyed lookup, so headers already in the target are skipped and a
            // repeated run carries on past them.
            SqlCommand cmdDOC = new SqlCommand("SELECT DocNo FROM ADJ", this.myConn);
            DataTable dtbDOC = new DataTable();
            SqlDataAdapter daDOC = new SqlDataAdapter(cmdDOC);
            daDOC.Fill(dtbDOC);
            dtbDOC.PrimaryKey = new DataColumn[] { dtbDOC.Columns["DocNo"] };
            // One command object serves every header. AddNew is called on it to start each new
            // adjustment.
            StockAdjustment.StockAdjustmentCommand cmdAdj = StockAdjustment.StockAdjustmentCommand.Create(myDBSetting);

            // x is the 1-based position given to the progress display and y is the total header
            // count, including skipped headers. For example, the third of 50 headers reports 3 of
            // 50.
            int x = 1;
            int y = dtbPDX.Rows.Count;
            this.SetProgressionAction(itmActionName, ActionUpgrading);
            foreach (DataRow rowDOC_PDX in dtbPDX.Rows)
            {
                string docNo = rowDOC_PDX["DocNo"].ToString();
                this.ShowUpgradeProgress(y, x++, itmActionName + ":" + docNo);

                // The document number is logged before any work on it, so if a document stops the
                // run, the last number logged names it.
                if (myOption.LogDocumentNo)
                    WriteErrorLog(itmActionName + ":" + docNo + "\n");

                // All work for one header runs inside this try, including the existence check. The
                // continue in that check only moves on to the next header.
                try //per document
                {
                    //check whether exists
                    if (dtbDOC.Rows.Find(docNo) != null)
                        continue;

                    //Detail
                    try
                    {
                        // The command is reused across documents, so old parameters are removed
                        // first. Otherwise a new DocKey parameter would be added on top of the
                        // earlier ones each time.
                        cmdADJDTL_PDX.Parameters.Clear();
                        cmdADJDTL_PDX.Parameters.AddWithValue("DocKey", Convert.ToInt32(rowDOC_PDX["DocKey"]));
                        // DataAdapter.Fill appends rows to an existing table. Without this Clear,
                        // the lines of the previous document would be imported again under this
                        // one.
                        dtbADJDTL_PDX.Clear();
                        daAdjDtl.Fill(dtbADJDTL_PDX);
                    }
                    catch
                    {
                        // Any exception from the ODBC read leads here. The same rows are then read
                        // through OleDb on a connection opened just for this document. If this
                        // read also throws, the exception reaches the per-document catch.
                        OleDbConnection oleConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            oleConn.Open();
                            // This fallback query orders lines by Seq. The ODBC query has no ORDER
                            // BY, so it leaves the row order to the driver.
                            OleDbCommand cmdOle = new OleDbCommand("SELECT * FROM ADJDTL3 WHERE DocKey=@DocKey ORDER BY Seq", oleConn);
                            cmdOle.Parameters.AddWithValue("@DocKey", Convert.ToInt32(rowDOC_PDX["DocKey"]));
                            OleDbDataAdapter daOle = new OleDbDataAdapter(cmdOle);

                            dtbADJDTL_PDX.Clear();
                            daOle.Fill(dtbADJDTL_PDX);
                        }
                        finally
                        {
                            // The connection is closed and disposed in finally, so it is released
                            // even when Open or Fill throws.
                            oleConn.Close();
                            oleConn.Dispose();
                        }
                    }

                    //Master
                    StockAdjustment.StockAdjustment adj = cmdAdj.AddNew();
                    // The new document's master table holds its single header row. PrintCount and
                    // Cancelled are written straight into that row rather than through document
                    // properties.
                    DataRow rowMaster = adj.DataTableMaster.Rows[0];

                    adj.DocNo = Convert.ToDBString(rowDOC_PDX["DocNo"]);
                    // The raw value goes through Convert.ToDBDateTime first.
                    // ConvertToValidDBDateTime also receives this document's action:docNo label
                    // and the localized name of the date field.
                    adj.DocDate = ConvertToValidDBDateTime(
                        itmActionName + ":" + docNo,
                        Localizer.GetString(UpgraderString.DocumentDate),
                        Convert.ToDBDateTime(rowDOC_PDX["DocDate"]));
                    adj.Description = Convert.ToDBString(rowDOC_PDX["Description"]);
                    adj.Note = Convert.ToDBString(rowDOC_PDX["Note"]);
                    adj.Remark1 = Convert.ToDBString(rowDOC_PDX["Remark1"]);
                    adj.Remark2 = Convert.ToDBString(rowDOC_PDX["Remark2"]);
                    adj.Remark3 = Convert.ToDBString(rowDOC_PDX["Remark3"]);
                    adj.Remark4 = Convert.ToDBString(rowDOC_PDX["Remark4"]);
                    // PrintCount is narrowed to Int16 before it is stored.
                    rowMaster["PrintCount"] = Convert.ToInt16(rowDOC_PDX["PrintCount"]);
                    // Cancelled is stored through ToBooleanText, as a text form of the flag rather
                    // than a bool.
                    rowMaster["Cancelled"] = Convert.ToBooleanText(rowDOC_PDX["Cancelled"]);
                    // The mapped creator ID is kept in a local variable and used only at Save,
                    // which stores the document under that user.
                    string userID = ConvertUserID(rowDOC_PDX["CreatedUserID"].ToString());
                    adj.ExternalLinkText = Convert.ToDBString(rowDOC_PDX["ExternalLink"]);
                    adj.RefDocNo = Convert.ToDBString(rowDOC_PDX["RefDocNo"]);
                    adj.CanSync = Convert.ToBoolean(rowDOC_PDX["CanSync"]);

                    //Detail
                    foreach (DataRow rowDTL_PDX in dtbADJDTL_PDX.Rows)
                    {
                        // A line with zero quantity is dropped before any detail is created, so it
                        // never counts toward DetailCount.
                        if (Convert.ToDecimal(rowDTL_PDX["Qty"]) == 0)
                            continue;

                        StockAdjustment.StockAdjustmentDetail adjDTL = adj.AddDetail();

                        adjDTL.Numbering = Convert.ToDBString(rowDTL_PDX["Numbering"]);
                        adjDTL.ItemCode = Convert.ToDBString(rowDTL_PDX["ItemCode"]);
                        adjDTL.Location = ConvertToLocation(rowDTL_PDX["Location"]);
                        adjDTL.Description = Convert.ToDBString(rowDTL_PDX["Description"]);
                        adjDTL.FurtherDescription = Convert.ToDBString(rowDTL_PDX["LongDescription"]);
                        // ConvertToProject receives the line's ProjNo and Job first, then the
                        // header's ProjNo and Job.
                        adjDTL.ProjNo = ConvertToProject(rowDTL_PDX["ProjNo"], rowDTL_PDX["Job"], rowDOC_PDX["ProjNo"], rowDOC_PDX["Job"]);

                        // Only a non-null item code is looked up. myItemUOMTable is searched by
                        // its primary key, using the code as a string.
                        if (adjDTL.ItemCode != DBNull.Value)
                        {
                            //Find item by itemcode
                            DataRow rowItem = myItemUOMTable.Rows.Find(adjDTL.ItemCode.ToString());
                            // An unknown code is cleared to DBNull, so the line is still imported
                            // with no item and no UOM. A known code takes its UOM from the
                            // matching table row.
                            if (rowItem == null) //Error, non-existing item
                                adjDTL.ItemCode = DBNull.Value;
                            else
                                adjDTL.UOM = Convert.ToDBString(rowItem["UOM"]);
                        }

                        // Each amount is rounded to the precision set for its kind: quantity, cost
                        // or currency. SubTotal comes from the source Extension column and is
                        // rounded on its own, not recomputed from Qty times UnitCost.
                        adjDTL.Qty = myDecimalSetting.RoundToQuantityDBDecimal(rowDTL_PDX["Qty"]);
                        adjDTL.UnitCost = myDecimalSetting.RoundToCostDBDecimal(rowDTL_PDX["UnitCost"]);
                        adjDTL.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(rowDTL_PDX["Extension"]);
                        adjDTL.PrintOut = Convert.ToBoolean(rowDTL_PDX["PrintOut"]);
                    } //end foreach detail

                    // A header with no lines, or with only zero-quantity lines, is not saved. It
                    // leaves no log entry apart from the optional document number.
                    if (adj.DetailCount > 0)
                        adj.Save(userID);
                }
                catch (Exception e) //per document
                {
                    // The stack trace is added to the message only when ShowStackTrace is set.
                    string stackTrace = myOption.ShowStackTrace ? e.StackTrace + "\n" : "";
                    string error = Localizer.GetString(UpgraderString.ErrorMessage, itmActionName, docNo, e.Message, stackTrace);

                    WriteErrorLog(error);

                    // throw; rethrows the original exception, which ends the loop and skips the
                    // ActionCompleted call. Without StopWhenDocumentError the error is only logged
                    // and the next header is processed.
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }
            // This is reached only when no document error was rethrown.
            this.SetProgressionAction(itmActionName, ActionCompleted);
        }

        /// <summary>
        /// Imports every ISS3 header as a stock issue, with the same steps as
        /// UpgradeStockAdjustment but with no WrittenOff filter on the header query.
        /// </summary>
        private void UpgradeStockIssue()
        {
            string itmActionName = UpgradeStockIssueName;

            // Headers are read in date order, then by number, so documents are saved in that
            // order.
            DataTable dtbPDX = this.GetParadoxDocumentTable("SELECT * FROM ISS3 ORDER BY DocDate, DocNo");
            OdbcCommand cmdISSDTL_PDX = new OdbcCommand("SELECT * FROM ISSDTL3 WHERE DocKey=?", this.myParadoxConn);
            DataTable dtbISSDTL_PDX = new DataTable();
            OdbcDataAdapter daIssDtl = new OdbcDataAdapter(cmdISSDTL_PDX);
            // Existing issue numbers come from the target ISS table. Headers whose DocNo is
            // already there are skipped.
            SqlCommand cmdDOC = new SqlCommand("SELECT DocNo FROM ISS", this.myConn);
            DataTable dtbDOC = new DataTable();
            SqlDataAdapter daDOC = new SqlDataAdapter(cmdDOC);
            daDOC.Fill(dtbDOC);
            dtbDOC.PrimaryKey = new DataColumn[] { dtbDOC.Columns["DocNo"] };
            StockIssue.StockIssueCommand cmdIss = StockIssue.StockIssueCommand.Create(myDBSetting);

            int x = 1;
            int y = dtbPDX.Rows.Count;
            this.SetProgressionAction(itmActionName, ActionUpgrading);
            foreach (DataRow rowDOC_PDX in dtbPDX.Rows)
            {
                string docNo = rowDOC_PDX["DocNo"].ToString();
                this.ShowUpgradeProgress(y, x++, itmActionName + ":" + docNo);

                if (myOption.LogDocumentNo)
                    WriteErrorLog(itmActionName + ":" + docNo + "\n");

                try //per document
                {
                    //check whether exists
                    if (dtbDOC.Rows.Find(docNo) != null)
                        continue;

                    //Detail
                    try
                    {
                        // Clearing the parameters keeps a single DocKey bound on the reused
                        // ISSDTL3 command.
                        cmdISSDTL_PDX.Parameters.Clear();
                        cmdISSDTL_PDX.Parameters.AddWithValue("DocKey", Convert.ToInt32(rowDOC_PDX["DocKey"]));
                        // The detail table is cleared so that only this header's lines are present
                        // after Fill.
                        dtbISSDTL_PDX.Clear();
                        daIssDtl.Fill(dtbISSDTL_PDX);
                    }
                    catch
                    {
                        // This is the OleDb fallback for ISSDTL3, with a connection opened per
                        // document and released in the finally block.
                        OleDbConnection oleConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            oleConn.Open();
                            OleDbCommand cmdOle = new OleDbCommand("SELECT * FROM ISSDTL3 WHERE DocKey=@DocKey ORDER BY Seq", oleConn);
                            cmdOle.Parameters.AddWithValue("@DocKey", Convert.ToInt32(rowDOC_PDX["DocKey"]));
                            OleDbDataAdapter daOle = new OleDbDataAdapter(cmdOle);

                            dtbISSDTL_PDX.Clear();
                            daOle.Fill(dtbISSDTL_PDX);
                        }
                        finally
                        {
                            oleConn.Close();
                            oleConn.Dispose();
                        }
                    }

                    //Master
                    StockIssue.StockIssue iss = cmdIss.AddNew();
                    // PrintCount and Cancelled are written into this master row directly, as in
                    // the other methods.
                    DataRow rowMaster = iss.DataTableMaster.Rows[0];

                    iss.DocNo = Convert.ToDBString(rowDOC_PDX["DocNo"]);
                    // This date goes through ConvertToValidDBDateTime, as the other document types
                    // do.
                    iss.DocDate = ConvertToValidDBDateTime(
                        itmActionName + ":" + docNo,
                        Localizer.GetString(UpgraderString.DocumentDate),
                        Convert.ToDBDateTime(rowDOC_PDX["DocDate"]));
                    iss.Description = Convert.ToDBString(rowDOC_PDX["Description"]);
                    iss.Note = Convert.ToDBString(rowDOC_PDX["Note"]);
                    iss.Remark1 = Convert.ToDBString(rowDOC_PDX["Remark1"]);
                    iss.Remark2 = Convert.ToDBString(rowDOC_PDX["Remark2"]);
                    iss.Remark3 = Convert.ToDBString(rowDOC_PDX["Remark3"]);
                    iss.Remark4 = Convert.ToDBString(rowDOC_PDX["Remark4"]);
                    rowMaster["PrintCount"] = Convert.ToInt16(rowDOC_PDX["PrintCount"]);
                    rowMaster["Cancelled"] = Convert.ToBooleanText(rowDOC_PDX["Cancelled"]);
                    string userID = ConvertUserID(rowDOC_PDX["CreatedUserID"].ToString());
                    iss.ExternalLinkText = Convert.ToDBString(rowDOC_PDX["ExternalLink"]);
                    iss.RefDocNo = Convert.ToDBString(rowDOC_PDX["RefDocNo"]);
                    // CanSync here goes through ToDBBoolean, while the other three methods use
                    // ToBoolean.
                    iss.CanSync = Convert.ToDBBoolean(rowDOC_PDX["CanSync"]);

                    //Detail
                    foreach (DataRow rowDTL_PDX in dtbISSDTL_PDX.Rows)
                    {
                        if (Convert.ToDecimal(rowDTL_PDX["Qty"]) == 0)
                            continue;

                        StockIssue.StockIssueDetail issDTL = iss.AddDetail();

                        // Numbering is taken with ToString here rather than ToDBString, so a null
                        // source value becomes the empty string that DBNull.ToString returns.
                        issDTL.Numbering = rowDTL_PDX["Numbering"].ToString();
                        issDTL.ItemCode = Convert.ToDBString(rowDTL_PDX["ItemCode"]);
                        issDTL.Location = ConvertToLocation(rowDTL_PDX["Location"]);
                        issDTL.Description = Convert.ToDBString(rowDTL_PDX["Description"]);
                        issDTL.FurtherDescription = Convert.ToDBString(rowDTL_PDX["LongDescription"]);
                        issDTL.ProjNo = ConvertToProject(rowDTL_PDX["ProjNo"], rowDTL_PDX["Job"], rowDOC_PDX["ProjNo"], rowDOC_PDX["Job"]);

                        // A non-null item code is checked against myItemUOMTable. An unknown code
                        // is cleared to DBNull and a known one supplies the UOM.
                        if (issDTL.ItemCode != DBNull.Value)
                        {
                            //Find item by itemcode
                            DataRow rowItem = myItemUOMTable.Rows.Find(issDTL.ItemCode.ToString());
                            if (rowItem == null) //Error, non-existing item
                                issDTL.ItemCode = DBNull.Value;
                            else
                                issDTL.UOM = Convert.ToDBString(rowItem["UOM"]);
                        }

                        // Issue quantities are stored with their source sign. Only the write-off
                        // method negates them.
                        issDTL.Qty = myDecimalSetting.RoundToQuantityDBDecimal(rowDTL_PDX["Qty"]);
                        issDTL.UnitCost = myDecimalSetting.RoundToCostDBDecimal(rowDTL_PDX["UnitCost"]);
                        issDTL.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(rowDTL_PDX["Extension"]);
                        issDTL.PrintOut = Convert.ToBoolean(rowDTL_PDX["PrintOut"]);
                    } //end foreach detail

                    // An issue with no remaining lines is not saved.
                    if (iss.DetailCount > 0)
                        iss.Save(userID);
                }
                catch (Exception e) //per document
                {
                    string stackTrace = myOption.ShowStackTrace ? e.StackTrace + "\n" : "";
                    string error = Localizer.GetString(UpgraderString.ErrorMessage, itmActionName, docNo, e.Message, stackTrace);

                    WriteErrorLog(error);

                    // When StopWhenDocumentError is set, the first failing issue ends the whole
                    // import of issues.
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }
            this.SetProgressionAction(itmActionName, ActionCompleted);
        }

        /// <summary>
        /// Imports every RCV3 header as a stock receive, with the same structure as the adjustment
        /// and issue imports.
        /// </summary>
        private void UpgradeStockReceive()
        {
            string itmActionName = UpgradeStockReceiveName;

            DataTable dtbPDX = this.GetParadoxDocumentTable("SELECT * FROM RCV3 ORDER BY DocDate, DocNo");
            OdbcCommand cmdRCVDTL_PDX = new OdbcCommand("SELECT * FROM RCVDTL3 WHERE DocKey=?", this.myParadoxConn);
            DataTable dtbRCVDTL_PDX = new DataTable();
            OdbcDataAdapter daRcvDtl = new OdbcDataAdapter(cmdRCVDTL_PDX);
            // The DocNo values already in the target RCV table are loaded and keyed, so those
            // receives are skipped.
            SqlCommand cmdDOC = new SqlCommand("SELECT DocNo FROM RCV", this.myConn);
            DataTable dtbDOC = new DataTable();
            SqlDataAdapter daDOC = new SqlDataAdapter(cmdDOC);
            daDOC.Fill(dtbDOC);
            dtbDOC.PrimaryKey = new DataColumn[] { dtbDOC.Columns["DocNo"] };
            StockReceive.StockReceiveCommand cmdRcv = StockReceive.StockReceiveCommand.Create(myDBSetting);

            int x = 1;
            int y = dtbPDX.Rows.Count;
            this.SetProgressionAction(itmActionName, ActionUpgrading);
            foreach (DataRow rowDOC_PDX in dtbPDX.Rows)
            {
                string docNo = rowDOC_PDX["DocNo"].ToString();
                this.ShowUpgradeProgress(y, x++, itmActionName + ":" + docNo);

                if (myOption.LogDocumentNo)
                    WriteErrorLog(itmActionName + ":" + docNo + "\n");

                try //per document
                {
                    //check whether exists
                    if (dtbDOC.Rows.Find(docNo) != null)
                        continue;

                    //Detail
                    try
                    {
                        // The reused RCVDTL3 command is rebound to this header's DocKey.
                        cmdRCVDTL_PDX.Parameters.Clear();
                        cmdRCVDTL_PDX.Parameters.AddWithValue("DocKey", Convert.ToInt32(rowDOC_PDX["DocKey"]));
                        // Clearing the table stops lines of the previous receive from being
                        // carried into this one.
                        dtbRCVDTL_PDX.Clear();
                        daRcvDtl.Fill(dtbRCVDTL_PDX);
                    }
                    catch
                    {
                        // If the ODBC read fails, RCVDTL3 is read through OleDb on a short-lived
                        // connection.
                        OleDbConnection oleConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            oleConn.Open();
                            OleDbCommand cmdOle = new OleDbCommand("SELECT * FROM RCVDTL3 WHERE DocKey=@DocKey ORDER BY Seq", oleConn);
                            cmdOle.Parameters.AddWithValue("@DocKey", Convert.ToInt32(rowDOC_PDX["DocKey"]));
                            OleDbDataAdapter daOle = new OleDbDataAdapter(cmdOle);

                            dtbRCVDTL_PDX.Clear();
                            daOle.Fill(dtbRCVDTL_PDX);
                        }
                        finally
                        {
                            oleConn.Close();
                            oleConn.Dispose();
                        }
                    }

                    //Master
                    StockReceive.StockReceive rcv = cmdRcv.AddNew();
                    // The master row is the first and only row of the new receive's master table.
                    DataRow rowMaster = rcv.DataTableMaster.Rows[0];

                    rcv.DocNo = Convert.ToDBString(rowDOC_PDX["DocNo"]);
                    // The document date goes through the same validation call as in the other
                    // three methods.
                    rcv.DocDate = ConvertToValidDBDateTime(
                        itmActionName + ":" + docNo,
                        Localizer.GetString(UpgraderString.DocumentDate),
                        Convert.ToDBDateTime(rowDOC_PDX["DocDate"]));
                    rcv.Description = Convert.ToDBString(rowDOC_PDX["Description"]);
                    rcv.Note = Convert.ToDBString(rowDOC_PDX["Note"]);
                    rcv.Remark1 = Convert.ToDBString(rowDOC_PDX["Remark1"]);
                    rcv.Remark2 = Convert.ToDBString(rowDOC_PDX["Remark2"]);
                    rcv.Remark3 = Convert.ToDBString(rowDOC_PDX["Remark3"]);
                    rcv.Remark4 = Convert.ToDBString(rowDOC_PDX["Remark4"]);
                    rowMaster["PrintCount"] = Convert.ToInt16(rowDOC_PDX["PrintCount"]);
                    rowMaster["Cancelled"] = Convert.ToBooleanText(rowDOC_PDX["Cancelled"]);
                    string userID = ConvertUserID(rowDOC_PDX["CreatedUserID"].ToString());
                    rcv.ExternalLinkText = Convert.ToDBString(rowDOC_PDX["ExternalLink"]);
                    rcv.RefDocNo = Convert.ToDBString(rowDOC_PDX["RefDocNo"]);
                    rcv.CanSync = Convert.ToBoolean(rowDOC_PDX["CanSync"]);

                    //Detail
                    foreach (DataRow rowDTL_PDX in dtbRCVDTL_PDX.Rows)
                    {
                        // Zero-quantity receive lines are skipped.
                        if (Convert.ToDecimal(rowDTL_PDX["Qty"]) == 0)
                            continue;

                        StockReceive.StockReceiveDetail rcvDTL = rcv.AddDetail();

                        rcvDTL.Numbering = Convert.ToDBString(rowDTL_PDX["Numbering"]);
                        rcvDTL.ItemCode = Convert.ToDBString(rowDTL_PDX["ItemCode"]);
                        rcvDTL.Location = ConvertToLocation(rowDTL_PDX["Location"]);
                        rcvDTL.Description = Convert.ToDBString(rowDTL_PDX["Description"]);
                        rcvDTL.FurtherDescription = Convert.ToDBString(rowDTL_PDX["LongDescription"]);
                        rcvDTL.ProjNo = ConvertToProject(rowDTL_PDX["ProjNo"], rowDTL_PDX["Job"], rowDOC_PDX["ProjNo"], rowDOC_PDX["Job"]);

                        // Unknown item codes are blanked and known ones supply the UOM from
                        // myItemUOMTable.
                        if (rcvDTL.ItemCode != DBNull.Value)
                        {
                            //Find item by itemcode
                            DataRow rowItem = myItemUOMTable.Rows.Find(rcvDTL.ItemCode.ToString());
                            if (rowItem == null) //Error, non-existing item
                                rcvDTL.ItemCode = DBNull.Value;
                            else
                                rcvDTL.UOM = Convert.ToDBString(rowItem["UOM"]);
                        }

                        // Quantity, cost and extension are each rounded with their own precision,
                        // and the quantity keeps its source sign.
                        rcvDTL.Qty = myDecimalSetting.RoundToQuantityDBDecimal(rowDTL_PDX["Qty"]);
                        rcvDTL.UnitCost = myDecimalSetting.RoundToCostDBDecimal(rowDTL_PDX["UnitCost"]);
                        rcvDTL.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(rowDTL_PDX["Extension"]);
                        rcvDTL.PrintOut = Convert.ToBoolean(rowDTL_PDX["PrintOut"]);
                    } //end foreach detail

                    // The receive is saved under the mapped creator ID only if at least one line
                    // was added.
                    if (rcv.DetailCount > 0)
                        rcv.Save(userID);
                }
                catch (Exception e) //per document
                {
                    string stackTrace = myOption.ShowStackTrace ? e.StackTrace + "\n" : "";
                    string error = Localizer.GetString(UpgraderString.ErrorMessage, itmActionName, docNo, e.Message, stackTrace);

                    WriteErrorLog(error);

                    // Without StopWhenDocumentError the failure is only logged and the loop moves
                    // on to the next receive.
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }
            this.SetProgressionAction(itmActionName, ActionCompleted);
        }

        /// <summary>
        /// Imports the written-off ADJ3 headers as stock write-offs, reading the same ADJDTL3
        /// detail table as the adjustment import.
        /// </summary>
        private void UpgradeStockWriteOff()
        {
            // When written-off rows are imported as adjustments, this returns before any table is
            // read and before any progress action is set.
            if (myOption.ImportWriteOffAsStockAdjustment)
                return;
            string itmActionName = UpgradeStockWriteOffName;

            // Only WrittenOff=True rows are read, which are exactly the rows that the adjustment
            // import leaves out when the option is clear.
            DataTable dtbPDX = this.GetParadoxDocumentTable("SELECT * FROM ADJ3 WHERE WrittenOff=True ORDER BY DocDate, DocNo");
            OdbcCommand cmdADJDTL_PDX = new OdbcCommand("SELECT * FROM ADJDTL3 WHERE DocKey=?", this.myParadoxConn);
            DataTable dtbADJDTL_PDX = new DataTable();
            OdbcDataAdapter daAdjDtl = new OdbcDataAdapter(cmdADJDTL_PDX);
            // Existing numbers are checked against the target WOFF table, not ADJ, so a number
            // already used by an adjustment does not cause a skip here.
            SqlCommand cmdDOC = new SqlCommand("SELECT DocNo FROM WOFF", this.myConn);
            DataTable dtbDOC = new DataTable();
            SqlDataAdapter daDOC = new SqlDataAdapter(cmdDOC);
            daDOC.Fill(dtbDOC);
            dtbDOC.PrimaryKey = new DataColumn[] { dtbDOC.Columns["DocNo"] };
            StockWriteOff.StockWriteOffCommand cmdWOff = StockWriteOff.StockWriteOffCommand.Create(myDBSetting);

            int x = 1;
            int y = dtbPDX.Rows.Count;
            this.SetProgressionAction(itmActionName, ActionUpgrading);
            foreach (DataRow rowDOC_PDX in dtbPDX.Rows)
            {
                string docNo = rowDOC_PDX["DocNo"].ToString();
                this.ShowUpgradeProgress(y, x++, itmActionName + ":" + docNo);

                if (myOption.LogDocumentNo)
                    WriteErrorLog(itmActionName + ":" + docNo + "\n");

                try //per document
                {
                    //check whether exists
                    if (dtbDOC.Rows.Find(docNo) != null)
                        continue;

                    //Detail
                    try
                    {
                        // The shared ADJDTL3 command is rebound to this write-off's DocKey.
                        cmdADJDTL_PDX.Parameters.Clear();
                        cmdADJDTL_PDX.Parameters.AddWithValue("DocKey", Convert.ToInt32(rowDOC_PDX["DocKey"]));
                        // The table is cleared so that only this header's lines are present.
                        dtbADJDTL_PDX.Clear();
                        daAdjDtl.Fill(dtbADJDTL_PDX);
                    }
                    catch
                    {
                        // If the ODBC read fails, ADJDTL3 is read through OleDb on a per-document
                        // connection.
                        OleDbConnection oleConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            oleConn.Open();
                            OleDbCommand cmdOle = new OleDbCommand("SELECT * FROM ADJDTL3 WHERE DocKey=@DocKey ORDER BY Seq", oleConn);
                            cmdOle.Parameters.AddWithValue("@DocKey", Convert.ToInt32(rowDOC_PDX["DocKey"]));
                            OleDbDataAdapter daOle = new OleDbDataAdapter(cmdOle);

                            dtbADJDTL_PDX.Clear();
                            daOle.Fill(dtbADJDTL_PDX);
                        }
                        finally
                        {
                            oleConn.Close();
                            oleConn.Dispose();
                        }
                    }

                    //Master
                    StockWriteOff.StockWriteOff wOff = cmdWOff.AddNew();
                    // PrintCount and Cancelled are written into this row directly.
                    DataRow rowMaster = wOff.DataTableMaster.Rows[0];

                    wOff.DocNo = Convert.ToDBString(rowDOC_PDX["DocNo"]);
                    wOff.DocDate = ConvertToValidDBDateTime(
                        itmActionName + ":" + docNo,
                        Localizer.GetString(UpgraderString.DocumentDate),
                        Convert.ToDBDateTime(rowDOC_PDX["DocDate"]));
                    wOff.Description = Convert.ToDBString(rowDOC_PDX["Description"]);
                    wOff.Note = Convert.ToDBString(rowDOC_PDX["Note"]);
                    wOff.Remark1 = Convert.ToDBString(rowDOC_PDX["Remark1"]);
                    wOff.Remark2 = Convert.ToDBString(rowDOC_PDX["Remark2"]);
                    wOff.Remark3 = Convert.ToDBString(rowDOC_PDX["Remark3"]);
                    wOff.Remark4 = Convert.ToDBString(rowDOC_PDX["Remark4"]);
                    rowMaster["PrintCount"] = Convert.ToInt16(rowDOC_PDX["PrintCount"]);
                    rowMaster["Cancelled"] = Convert.ToBooleanText(rowDOC_PDX["Cancelled"]);
                    string userID = ConvertUserID(rowDOC_PDX["CreatedUserID"].ToString());
                    wOff.ExternalLinkText = Convert.ToDBString(rowDOC_PDX["ExternalLink"]);
                    wOff.RefDocNo = Convert.ToDBString(rowDOC_PDX["RefDocNo"]);
                    // CanSync is converted with ToBoolean here, as in the adjustment and receive
                    // imports.
                    wOff.CanSync = Convert.ToBoolean(rowDOC_PDX["CanSync"]);

                    //Detail
                    foreach (DataRow rowDTL_PDX in dtbADJDTL_PDX.Rows)
                    {
                        // The zero check uses the source quantity before negation, so a line with
                        // zero quantity is skipped whatever its sign would be.
                        if (Convert.ToDecimal(rowDTL_PDX["Qty"]) == 0)
                            continue;

                        StockWriteOff.StockWriteOffDetail wOffDTL = wOff.AddDetail();

                        wOffDTL.Numbering = Convert.ToDBString(rowDTL_PDX["Numbering"]);
                        wOffDTL.ItemCode = Convert.ToDBString(rowDTL_PDX["ItemCode"]);
                        wOffDTL.Location = ConvertToLocation(rowDTL_PDX["Location"]);
                        wOffDTL.Description = Convert.ToDBString(rowDTL_PDX["Description"]);
                        wOffDTL.FurtherDescription = Convert.ToDBString(rowDTL_PDX["LongDescription"]);
                        wOffDTL.ProjNo = ConvertToProject(rowDTL_PDX["ProjNo"], rowDTL_PDX["Job"], rowDOC_PDX["ProjNo"], rowDOC_PDX["Job"]);

                        if (wOffDTL.ItemCode != DBNull.Value)
                        {
                            //Find item by itemcode
                            DataRow rowItem = myItemUOMTable.Rows.Find(wOffDTL.ItemCode.ToString());
                            if (rowItem == null) //Error, non-existing item
                                wOffDTL.ItemCode = DBNull.Value;
                            else
                                wOffDTL.UOM = Convert.ToDBString(rowItem["UOM"]);
                        }

                        // Only the quantity is negated after rounding. For example, a source Qty
                        // of 5 is stored as -5. UnitCost and SubTotal keep their source sign.
                        wOffDTL.Qty = -myDecimalSetting.RoundToQuantityDBDecimal(rowDTL_PDX["Qty"]);
                        wOffDTL.UnitCost = myDecimalSetting.RoundToCostDBDecimal(rowDTL_PDX["UnitCost"]);
                        wOffDTL.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(rowDTL_PDX["Extension"]);
                        wOffDTL.PrintOut = Convert.ToBoolean(rowDTL_PDX["PrintOut"]);
                    } //end foreach detail

                    // A write-off with no remaining lines is not saved.
                    if (wOff.DetailCount > 0)
                        wOff.Save(userID);
                }
                catch (Exception e) //per document
                {
                    string stackTrace = myOption.ShowStackTrace ? e.StackTrace + "\n" : "";
                    string error = Localizer.GetString(UpgraderString.ErrorMessage, itmActionName, docNo, e.Message, stackTrace);

                    WriteErrorLog(error);

                    // A rethrow here also skips the ActionCompleted call below.
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }
            // This marks the write-off step as completed. It is reached only when no error was
            // rethrown.
            this.SetProgressionAction(itmActionName, ActionCompleted);
        }
    }
}
