/*
 * Checks source purchasing documents and loads their rows before their lines or headers are
 * carried into another document. It can be called in one of two ways. The static methods open
 * their own SQL Server connection and return a single valid detail row, a checked set of header
 * rows, or a mapping between type codes. Each one closes the connection in a finally block.
 * Instances come from Create, which stores the database setting and the source kind.
 * GetFullTransferDetailTable and the overridable GetWantToTransferMasterDataTable then read that
 * stored state.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.Data;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class TransferHelper
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Built empty in the constructor. Shown code never fills it.
        /// </summary>
        protected System.Data.DataTable myDetailDataTable;
        /// <summary>
        /// A single table kept for the life of the helper. The SQL subclass clears and refills it
        /// each time a master is loaded, so a returned reference sees the next load.
        /// </summary>
        protected System.Data.DataTable myMasterDataTable;
        /// <summary>
        /// Set only by Create. It picks which source tables the instance methods query.
        /// </summary>
        protected CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom myTransferFrom;

        internal TransferHelper()
        {
            this.myMasterDataTable = new System.Data.DataTable();
            this.myDetailDataTable = new System.Data.DataTable();
        }

        /// <summary>
        /// Returns the assembly order detail row for the given DtlKey, or null if no row has Qty
        /// above zero. The row carries the header's Cancelled and DocNo and the item group's
        /// purchase codes. A missing item or group leaves those codes DBNull, because of the outer
        /// joins. The caller has to check Cancelled.
        /// </summary>
        public static System.Data.DataRow CheckAndGetValidAOTransferItem(long fromAODtlKey, CYDETOR.Data.DBSetting dbSetting)
        {
            // The UOM subquery picks the item's unit with the lowest Rate, so the returned row
            // always states the smallest unit, whatever unit the line uses.
            string selectCommandText = " SELECT A.*, B.Cancelled, B.DocNo, D.PurchaseCode, D.PurchaseReturnCode,  (SELECT TOP 1 UOM FROM ITEMUOM WHERE ITEMCODE = A.ITEMCODE ORDER BY RATE ASC) AS UOM  FROM AsmOrderDTL A INNER JOIN  AsmOrder B ON A.DocKey = B.DocKey Left Outer Join  Item C ON A.ItemCode = C.ItemCode Left Outer Join  ItemGroup D ON C.ItemGroup = D.ItemGroup  WHERE (A.Qty > 0) AND A.DtlKey = @DtlKey ";
            SqlConnection selectConnection = new SqlConnection(dbSetting.ConnectionString);
            try
            {
                selectConnection.Open();
                SqlCommand selectCommand = new SqlCommand(selectCommandText, selectConnection);
                selectCommand.Parameters.AddWithValue("@DtlKey", fromAODtlKey);
                System.Data.DataTable table = new System.Data.DataTable();
                new SqlDataAdapter(selectCommand).Fill(table);
                if (table.Rows.Count > 0)
                {
                    return table.Rows[0];
                }
                return null;
            }
            catch (SqlException exception)
            {
                // The error is handed to the shared handler first. If that handler returns, throw
                // passes the original exception up.
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                selectConnection.Close();
                selectConnection.Dispose();
            }
        }

        public static System.Data.DataRow CheckAndGetValidPartialTransferItem(string fromDocType, long fromDocDtlKey, CYDETOR.Data.DBSetting dbSetting)
        {
            // {0} is the detail table and {1} the header table. Each branch below fills both and
            // then adds its own quantity test.
            string selectCommandText = " SELECT A.*, B.Cancelled, B.DocNo, B.DocDate, D.PurchaseCode, D.PurchaseReturnCode  FROM {0} A INNER JOIN  {1} B ON A.DocKey = B.DocKey Left Outer Join  Item C ON A.ItemCode = C.ItemCode Left Outer Join  ItemGroup D ON C.ItemGroup = D.ItemGroup  WHERE (A.Transferable = 'T') AND (B.Transferable= 'T') AND  (B.ToDocType IS NULL) AND A.DtlKey = @DtlKey ";
            SqlConnection selectConnection = new SqlConnection(dbSetting.ConnectionString);
            try
            {
                selectConnection.Open();
                if (fromDocType == "RQ")
                {
                    // For example, "RQ" gives FROM RQDTL A INNER JOIN RQ B. A line passes if it
                    // still has Qty or SubQty.
                    selectCommandText = string.Format(selectCommandText, "RQDTL", "RQ");
                    selectCommandText = selectCommandText + " AND (A.Qty > 0 OR A.SubQty > 0) ";
                }
                else if (fromDocType == "PO")
                {
                    selectCommandText = string.Format(selectCommandText, "PODTL", "PO");
                    // PO and GR lines also count free-of-charge quantity. A line whose only
                    // remaining amount is FocQty is still valid here, which is not true for RQ or
                    // PI.
                    selectCommandText = selectCommandText + " AND (A.Qty > 0 OR A.FocQty > 0 OR A.SubQty > 0) ";
                }
                else if (fromDocType == "GR")
                {
                    selectCommandText = string.Format(selectCommandText, "GRDTL", "GR");
                    selectCommandText = selectCommandText + " AND (A.Qty > 0 OR A.FocQty > 0 OR A.SubQty > 0) ";
                }
                else
                {
                    if (fromDocType != "PI")
                    {
                        // The connection is already open, but the finally block still closes it on
                        // this early return.
                        return null;
                    }
                    selectCommandText = string.Format(selectCommandText, "PIDTL", "PI");
                    selectCommandText = selectCommandText + " AND (A.Qty > 0 OR A.SubQty > 0) ";
                }
                SqlCommand selectCommand = new SqlCommand(selectCommandText, selectConnection);
                selectCommand.Parameters.AddWithValue("@DtlKey", fromDocDtlKey);
                System.Data.DataTable table = new System.Data.DataTable();
                new SqlDataAdapter(selectCommand).Fill(table);
                if (table.Rows.Count > 0)
                {
                    return table.Rows[0];
                }
                return null;
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                selectConnection.Close();
                selectConnection.Dispose();
            }
        }

        public static System.Data.DataRow CheckAndGetValidSOTransferItem(long fromSODocDtlKey, CYDETOR.Data.DBSetting dbSetting)
        {
            string selectCommandText = " SELECT A.*, B.Cancelled, B.DocNo, D.PurchaseCode, D.PurchaseReturnCode  FROM SODTL A INNER JOIN  SO B ON A.DocKey = B.DocKey Left Outer Join  Item C ON A.ItemCode = C.ItemCode Left Outer Join  ItemGroup D ON C.ItemGroup = D.ItemGroup  WHERE (A.Transferable = 'T') AND (B.Transferable= 'T') AND  (A.Qty > 0) AND  A.DtlKey = @DtlKey ";
            SqlConnection selectConnection = new SqlConnection(dbSetting.ConnectionString);
            try
            {
                selectConnection.Open();
                SqlCommand selectCommand = new SqlCommand(selectCommandText, selectConnection);
                selectCommand.Parameters.AddWithValue("@DtlKey", fromSODocDtlKey);
                System.Data.DataTable table = new System.Data.DataTable();
                new SqlDataAdapter(selectCommand).Fill(table);
                if (table.Rows.Count > 0)
                {
                    return table.Rows[0];
                }
                return null;
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                selectConnection.Close();
                selectConnection.Dispose();
            }
        }

        /// <summary>
        /// The only way to get an instance. Only the SQL server type is supported, and any other
        /// type throws before a helper exists. Both fields are set after construction, so the
        /// instance methods depend on them being set here.
        /// </summary>
        public static TransferHelper Create(CYDETOR.Data.DBSetting dbSetting, CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom transferFrom)
        {
            TransferHelper helper;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                helper = new TransferHelperSQL();
            }
            else
            {
                throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
            }
            helper.myDBSetting = dbSetting;
            helper.myTransferFrom = transferFrom;
            return helper;
        }

        public static System.Data.DataTable LoadWantToFullTransferData(string[] fromdocNoList, string creditorCode, CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom transferFrom, CYDETOR.Data.DBSetting dbSetting)
        {
            string docNoParameters = "";
            int index = 0;
            // Builds one placeholder per entry. For three numbers the text is "@DocNo0, @DocNo1,
            // @DocNo2", and the loop at 187 binds values to the same names.
            foreach (string docNo in fromdocNoList)
            {
                if (docNoParameters.Length != 0)
                {
                    docNoParameters = docNoParameters + ", ";
                }
                docNoParameters = docNoParameters + "@DocNo" + index;
                index++;
            }
            string commandText = "";
            if (transferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.RequestForQuotation)
            {
                commandText = " SELECT  * FROM  RQ WHERE DocNo IN ( " + docNoParameters + " ) ORDER BY DocNo";
            }
            else if (transferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.PurchaseOrder)
            {
                commandText = " SELECT * FROM  PO WHERE DocNo IN ( " + docNoParameters + " ) ORDER BY DocNo";
            }
            else if (transferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.GoodsReceiveNote)
            {
                commandText = " SELECT * FROM  GR WHERE DocNo IN ( " + docNoParameters + " ) ORDER BY DocNo";
            }
            else if (transferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.PurchaseInvoice)
            {
                commandText = " SELECT * FROM  PI Where DocNo IN ( " + docNoParameters + " ) ORDER BY DocNo";
            }
            SqlConnection selectConnection = new SqlConnection(dbSetting.ConnectionString);
            try
            {
                System.Data.DataTable table = new System.Data.DataTable();
                selectConnection.Open();
                SqlCommand selectCommand = new SqlCommand(commandText, selectConnection);
                selectCommand.Parameters.AddWithValue("@CreditorCode", creditorCode);
                for (int i = 0; i < fromdocNoList.Length; i++)
                {
                    // A null entry is bound as DBNull, so the IN list can never match it.
                    selectCommand.Parameters.AddWithValue("@DocNo" + i, (object) fromdocNoList[i] ?? DBNull.Value);
                }
                new SqlDataAdapter(selectCommand).Fill(table);
                // Counting first skips the per-number search when every number matched. If the
                // list has duplicates, the counts differ but every number is found, so nothing is
                // thrown.
                if (fromdocNoList.Length != table.Rows.Count)
                {
                    foreach (string docNo in fromdocNoList)
                    {
                        // Single quotes are doubled so the number can sit inside the DataTable
                        // filter literal. A null number is searched as an empty string.
                        if (table.Select("DocNo = '" + (docNo ?? "").Replace("'", "''") + "'", "", DataViewRowState.CurrentRows).Length == 0)
                        {
                            throw new DocumentNotFoundWhileFullTransfer(docNo);
                        }
                    }
                }
                foreach (DataRow row in table.Rows)
                {
                    if (!CYDETOR.Data.Convert.TextToBoolean(row["Transferable"]))
                    {
                        throw new TransferableIsFalseWhenFullTransferException(row["DocNo"].ToString());
                    }
                    if (row["CreditorCode"].ToString() != creditorCode)
                    {
                        throw new AccCodeNoMatchWhenFullTransferException(row["DocNo"].ToString(), false);
                    }
                    if (CYDETOR.Data.Convert.TextToBoolean(row["Cancelled"]))
                    {
                        throw new DocumentIsCancelledWhenFullTransferException(row["DocNo"].ToString());
                    }
                    if (row["ToDocType"] != DBNull.Value)
                    {
                        throw new DocumentBeenFullTransferedWhenFullTransferException(row["DocNo"].ToString());
                    }
                    string docKey = row["DocKey"].ToString();
                    string countSql = "";
                    if (transferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.RequestForQuotation)
                    {
                        countSql = "Select Count(*) From RQDTL Where DocKey = @DocKey And TransferedQty > 0";
                    }
                    else if (transferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.PurchaseOrder)
                    {
                        countSql = "Select Count(*) From PODTL Where DocKey = @DocKey And TransferedQty > 0";
                    }
                    else if (transferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.GoodsReceiveNote)
                    {
                        countSql = "Select Count(*) From GRDTL Where DocKey = @DocKey And TransferedQty > 0";
                    }
                    else
                    {
                        if (transferFrom != CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.PurchaseInvoice)
                        {
                            // For a source kind not listed here, the line-count check is skipped
                            // and the header is accepted on the earlier checks alone.
                            continue;
                        }
                        countSql = "Select Count(*) From PIDTL Where DocKey = @DocKey And TransferedQty > 0";
                    }
                    int transferedLineCount = 0;
                    SqlCommand countCommand = new SqlCommand(countSql, selectConnection);
                    countCommand.Parameters.AddWithValue("@DocKey", docKey);
                    // Runs on the same open connection, once per header. Any partly transferred
                    // line rejects the whole document.
                    object count = countCommand.ExecuteScalar();
                    if (count != null)
                    {
                        transferedLineCount = (int) count;
                    }
                    if (transferedLineCount > 0)
                    {
                        throw new DocumentBeenPartialTransferWhenFullTransferException(row["DocNo"].ToString());
                    }
                }
                return table;
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                selectConnection.Close();
                selectConnection.Dispose();
            }
        }

        /// <summary>
        /// Returns the top-level lines of one document in Seq order, each with its header's DocNo,
        /// DocDate and DocKey. Lines with a ParentDtlKey are left out. The docKey is passed as the
        /// only argument for the single ? placeholder.
        /// </summary>
        public DataTable GetFullTransferDetailTable(long docKey)
        {
            string selectCommandText;
            if (this.myTransferFrom != CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.PurchaseInvoice)
            {
                string str = TransferFromToDocumentType(this.myTransferFrom);
                // The table name comes from the type code, so a SalesOrder helper reads SODTL
                // joined to SO. Rows carry the item group's PurchaseCode.
                selectCommandText = string.Format("Select B.DocNo, B.DocDate, B.DocKey, A.*, D.PurchaseCode From {0}DTL A Left Outer Join Item C On (A.ItemCode = C.ItemCode) Left Outer Join ItemGroup D ON (C.ItemGroup=D.ItemGroup), {0} B Where A.DocKey = B.DocKey AND B.DocKey = ? AND A.ParentDtlKey IS NULL ORDER BY A.Seq", str);
            }
            else
            {
                // A purchase invoice source takes PurchaseReturnCode instead of PurchaseCode, so
                // callers must read a different column for this kind.
                selectCommandText = "Select B.DocNo, B.DocDate, B.DocKey, A.*, D.PurchaseReturnCode From PIDTL A Left Outer Join Item C On (A.ItemCode = C.ItemCode) Left Outer Join ItemGroup D ON (C.ItemGroup=D.ItemGroup), PI B Where A.DocKey = B.DocKey AND B.DocKey = ? AND A.ParentDtlKey IS NULL ORDER BY A.Seq";
            }
            return this.myDBSetting.GetDataTable(selectCommandText, false, new object[] { docKey });
        }

        /// <summary>
        /// The base version returns null. The SQL helper returned by Create overrides it.
        /// </summary>
        public virtual DataTable GetWantToTransferMasterDataTable(object docNo)
        {
            return null;
        }

        /// <summary>
        /// Gives the table prefix used in the SQL above. Any value not tested, PurchaseInvoice
        /// included, falls through to "PI".
        /// </summary>
        public static string TransferFromToDocumentType(CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom transferFrom)
        {
            if (transferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.RequestForQuotation)
            {
                return "RQ";
            }
            if (transferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.PurchaseOrder)
            {
                return "PO";
            }
            if (transferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.GoodsReceiveNote)
            {
                return "GR";
            }
            if (transferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.SalesOrder)
            {
                return "SO";
            }
            return "PI";
        }

        /// <summary>
        /// Accepts only "RQ", "PO", "GR" and "PI" and throws for any other code. That includes
        /// "SO", even though the method above maps SalesOrder to "SO".
        /// </summary>
        public static CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom DocumentTypeToTransferFrom(string docType)
        {
            if (docType == "RQ")
            {
                return CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.RequestForQuotation;
            }
            if (docType == "PO")
            {
                return CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.PurchaseOrder;
            }
            if (docType == "GR")
            {
                return CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.GoodsReceiveNote;
            }
            if (docType != "PI")
            {
                throw new ArgumentException("DocType must be either RQ, PO, GR, PI.");
            }
            return CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.PurchaseInvoice;
        }

        protected const string LoadGRMasterSQL = "Select * From GR where DocNo = @DocNo";
        protected const string LoadPTelmeMexSQL = "Select * From PI where DocNo = @DocNo";
        protected const string LoadPOMasterSQL = "Select * From PO where DocNo = @DocNo";
        protected const string LoadRQMasterSQL = "Select * From RQ where DocNo = @DocNo";
    }
}
