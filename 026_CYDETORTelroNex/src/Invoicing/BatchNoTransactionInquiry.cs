/*
 * Collects every document header whose lines carry a given item code and batch number, and merges
 * them into one DataTable tagged with a DocType code. For assembly documents, a header that
 * carries the item and batch itself also counts. GetBatchNoTransactionInquiryList opens one
 * connection and runs twenty parameterised queries in a fixed order against sales, purchase and
 * stock document tables. Each SqlDataAdapter appends to the same table, which is also kept in the
 * instance field behind BatchNoTransactionInquiryTable. A static helper separately lists batches
 * whose number contains a search string, joined to their item descriptions. The instance holds
 * only the connection settings and the last result table, so successive calls on one instance
 * replace each other's result.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    public class BatchNoTransactionInquiry
    {
        /// <summary>
        /// Connection settings passed in by the constructor, used for the connection string and for
        /// looking up the search command timeout. Nothing checks them for null, so a null setting
        /// fails only when GetBatchNoTransactionInquiryList builds its connection.
        /// </summary>
        CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Result of the last GetBatchNoTransactionInquiryList call. Every call replaces it with a
        /// new DataTable at its start, so a table obtained earlier through the property is not
        /// altered by later calls.
        /// </summary>
        protected DataTable myBatchNoTransactionInquiryTable;


        /// <summary>
        /// Exposes the same table instance the inquiry fills; a table assigned here is replaced by
        /// the next inquiry call.
        /// </summary>
        public DataTable BatchNoTransactionInquiryTable
        {
            get { return this.myBatchNoTransactionInquiryTable; }
            set { this.myBatchNoTransactionInquiryTable = value; }
        }

        /// <summary>
        /// Stores the settings only; no connection is opened until an inquiry runs.
        /// </summary>
        public BatchNoTransactionInquiry(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        public DataTable GetBatchNoTransactionInquiryList(string itemCode, string batchNo)
        {
            // One connection serves all twenty queries. It is opened once before the first Fill
            // and closed in the finally block, so each adapter finds it already open and leaves it
            // open for the next fill.
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmdIV = new SqlCommand();
            SqlCommand cmdDR = new SqlCommand();
            SqlCommand cmdDO = new SqlCommand();
            SqlCommand cmdDN = new SqlCommand();
            SqlCommand cmdCN = new SqlCommand();
            SqlCommand cmdCS = new SqlCommand();
            SqlCommand cmdCSGN = new SqlCommand();
            SqlCommand cmdPR = new SqlCommand();
            SqlCommand cmdPI = new SqlCommand();
            SqlCommand cmdGT = new SqlCommand();
            SqlCommand cmdGR = new SqlCommand();
            SqlCommand cmdCP = new SqlCommand();
            SqlCommand cmdSupplierCSGN = new SqlCommand();
            SqlCommand cmdASM = new SqlCommand();
            SqlCommand cmdAO = new SqlCommand();
            SqlCommand cmdADJ = new SqlCommand();
            SqlCommand cmdISS = new SqlCommand();
            SqlCommand cmdSR = new SqlCommand();
            SqlCommand cmdUC = new SqlCommand();
            SqlCommand cmdWO = new SqlCommand();

            // Customer-side documents alias DebtorCode/DebtorName as AccNo/AccName, so their rows
            // share one pair of account columns with the supplier-side rows below. The subquery
            // selects headers that have at least one detail line for the item and batch. Because
            // of DISTINCT plus IN, a header with several matching lines still appears once.
            String sqlIV = "SELECT *, DebtorCode AS AccNo, DebtorName AS AccName, 'IV' AS DocType FROM IV WHERE DocKey IN (SELECT DISTINCT DocKey FROM IVDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlDR = "SELECT *, DebtorCode AS AccNo, DebtorName AS AccName, 'DR' AS DocType FROM DR WHERE DocKey IN (SELECT DISTINCT DocKey FROM DRDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlDO = "SELECT *, DebtorCode AS AccNo, DebtorName AS AccName, 'DO' AS DocType FROM DO WHERE DocKey IN (SELECT DISTINCT DocKey FROM DODTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlDN = "SELECT *, DebtorCode AS AccNo, DebtorName AS AccName, 'DN' AS DocType FROM DN WHERE DocKey IN (SELECT DISTINCT DocKey FROM DNDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlCN = "SELECT *, DebtorCode AS AccNo, DebtorName AS AccName, 'CN' AS DocType FROM CN WHERE DocKey IN (SELECT DISTINCT DocKey FROM CNDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlCS = "SELECT *, DebtorCode AS AccNo, DebtorName AS AccName, 'CS' AS DocType FROM CS WHERE DocKey IN (SELECT DISTINCT DocKey FROM CSDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlCSGN = "SELECT *, DebtorCode AS AccNo, DebtorName AS AccName, 'CSGN' AS DocType FROM CSGN WHERE DocKey IN (SELECT DISTINCT DocKey FROM CSGNDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            // Supplier-side documents map CreditorCode/CreditorName onto the same AccNo/AccName
            // aliases used by the debtor queries.
            String sqlPR = "SELECT *, CreditorCode AS AccNo, CreditorName AS AccName, 'PR' AS DocType FROM PR WHERE DocKey IN (SELECT DISTINCT DocKey FROM PRDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlPI = "SELECT *, CreditorCode AS AccNo, CreditorName AS AccName, 'PI' AS DocType FROM PI WHERE DocKey IN (SELECT DISTINCT DocKey FROM PIDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlGT = "SELECT *, CreditorCode AS AccNo, CreditorName AS AccName, 'GT' AS DocType FROM GT WHERE DocKey IN (SELECT DISTINCT DocKey FROM GTDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlGR = "SELECT *, CreditorCode AS AccNo, CreditorName AS AccName, 'GR' AS DocType FROM GR WHERE DocKey IN (SELECT DISTINCT DocKey FROM GRDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlCP = "SELECT *, CreditorCode AS AccNo, CreditorName AS AccName, 'CP' AS DocType FROM CP WHERE DocKey IN (SELECT DISTINCT DocKey FROM CPDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlSupplierCSGN = "SELECT *, CreditorCode AS AccNo, CreditorName AS AccName, 'SupplierCSGN' AS DocType FROM SupplierCSGN WHERE DocKey IN (SELECT DISTINCT DocKey FROM SupplierCSGNDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            // Assembly documents are matched twice: through their detail lines and through the
            // ItemCode/BatchNo on the header itself. UNION ALL keeps both results, so a header
            // that matches through both branches yields two rows with the same DocKey.
            String sqlASM = "SELECT *, 'AS' AS DocType FROM ASM WHERE DocKey IN (SELECT DISTINCT DocKey FROM ASMDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo) UNION ALL SELECT *, 'AS' AS DocType FROM ASM WHERE ItemCode=@ItemCode AND BatchNo=@BatchNo";
            String sqlAO = "SELECT *, 'AO' AS DocType FROM ASMORDER WHERE DocKey IN (SELECT DISTINCT DocKey FROM ASMORDERDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo) UNION ALL SELECT *, 'AO' AS DocType FROM ASMORDER WHERE ItemCode=@ItemCode AND BatchNo=@BatchNo";
            // The stock documents from here on carry no AccNo/AccName alias. Their rows get DBNull
            // in those columns, which already exist because the IV fill added them first. The
            // DocType values callers see for these rows are 'SA', 'SI', 'SR', 'UC' and 'WO', with
            // 'AS' and 'AO' for the assembly queries above, not the table names.
            String sqlADJ = "SELECT *, 'SA' AS DocType FROM ADJ WHERE DocKey IN (SELECT DISTINCT DocKey FROM ADJDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlISS = "SELECT *, 'SI' AS DocType FROM ISS WHERE DocKey IN (SELECT DISTINCT DocKey FROM ISSDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlRCV = "SELECT *, 'SR' AS DocType FROM RCV WHERE DocKey IN (SELECT DISTINCT DocKey FROM RCVDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlUCONV = "SELECT *, 'UC' AS DocType FROM UOMCONV WHERE DocKey IN (SELECT DISTINCT DocKey FROM UOMCONVDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            String sqlWO = "SELECT *, 'WO' AS DocType FROM WOFF WHERE DocKey IN (SELECT DISTINCT DocKey FROM WOFFDTL WHERE BatchNo IS NOT NULL AND ItemCode = @Itemcode AND BatchNo = @BatchNo)";
            
            try
            {
                // Created before the connection opens. If a query then throws a SqlException, the
                // field keeps whatever rows were filled up to that point, while the method itself
                // returns null.
                myBatchNoTransactionInquiryTable = new DataTable();

                cn.Open();

                cmdIV.CommandText = sqlIV;
                cmdIV.Connection = cn;
                // The timeout is read through GeneralSetting.GetOrCreate before each command, so
                // every query uses the SearchCommandTimeout value returned at that moment.
                cmdIV.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout ;
                cmdIV.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdIV.Parameters.AddWithValue("@BatchNo", batchNo);
                
                SqlDataAdapter adcmdIV = new SqlDataAdapter(cmdIV);
                // The first Fill defines the table's columns from the IV header. Each later Fill
                // appends its rows and, under the adapter's default missing-schema handling, adds
                // any columns the table lacks. The result therefore ends up with the union of all
                // header columns, and a column missing from a document's table is DBNull in that
                // document's rows.
                adcmdIV.Fill(myBatchNoTransactionInquiryTable);

                cmdDR.CommandText = sqlDR;
                cmdDR.Connection = cn;
                cmdDR.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdDR.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdDR.Parameters.AddWithValue("@BatchNo", batchNo);
                
                SqlDataAdapter adcmdDR = new SqlDataAdapter(cmdDR);
                adcmdDR.Fill(myBatchNoTransactionInquiryTable);

                cmdDO.CommandText = sqlDO;
                cmdDO.Connection = cn;
                cmdDO.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdDO.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdDO.Parameters.AddWithValue("@BatchNo", batchNo);
                
                SqlDataAdapter adcmdDO = new SqlDataAdapter(cmdDO);
                adcmdDO.Fill(myBatchNoTransactionInquiryTable);

                cmdDN.CommandText = sqlDN;
                cmdDN.Connection = cn;
                cmdDN.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdDN.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdDN.Parameters.AddWithValue("@BatchNo", batchNo);
                
                SqlDataAdapter adcmdDN = new SqlDataAdapter(cmdDN);
                adcmdDN.Fill(myBatchNoTransactionInquiryTable);

                cmdCN.CommandText = sqlCN;
                cmdCN.Connection = cn;
                cmdCN.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdCN.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdCN.Parameters.AddWithValue("@BatchNo", batchNo);
                
                SqlDataAdapter adcmdCN = new SqlDataAdapter(cmdCN);
                adcmdCN.Fill(myBatchNoTransactionInquiryTable);

                cmdCS.CommandText = sqlCS;
                cmdCS.Connection = cn;
                cmdCS.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdCS.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdCS.Parameters.AddWithValue("@BatchNo", batchNo);
                
                SqlDataAdapter adcmdCS = new SqlDataAdapter(cmdCS);
                adcmdCS.Fill(myBatchNoTransactionInquiryTable);

                cmdCSGN.CommandText = sqlCSGN;
                cmdCSGN.Connection = cn;
                cmdCSGN.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdCSGN.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdCSGN.Parameters.AddWithValue("@BatchNo", batchNo);
                
                SqlDataAdapter adcmdCSGN = new SqlDataAdapter(cmdCSGN);
                adcmdCSGN.Fill(myBatchNoTransactionInquiryTable);

                cmdPR.CommandText = sqlPR;
                cmdPR.Connection = cn;
                cmdPR.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdPR.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdPR.Parameters.AddWithValue("@BatchNo", batchNo);
                
                SqlDataAdapter adcmdPR = new SqlDataAdapter(cmdPR);
                adcmdPR.Fill(myBatchNoTransactionInquiryTable);

                cmdPI.CommandText = sqlPI;
                cmdPI.Connection = cn;
                cmdPI.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdPI.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdPI.Parameters.AddWithValue("@BatchNo", batchNo);

                SqlDataAdapter adcmdPI = new SqlDataAdapter(cmdPI);
                adcmdPI.Fill(myBatchNoTransactionInquiryTable);

                cmdGT.CommandText = sqlGT;
                cmdGT.Connection = cn;
                cmdGT.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdGT.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdGT.Parameters.AddWithValue("@BatchNo", batchNo);
                
                SqlDataAdapter adcmdGT = new SqlDataAdapter(cmdGT);
                adcmdGT.Fill(myBatchNoTransactionInquiryTable);

                cmdGR.CommandText = sqlGR;
                cmdGR.Connection = cn;
                cmdGR.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdGR.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdGR.Parameters.AddWithValue("@BatchNo", batchNo);
                
                SqlDataAdapter adcmdGR = new SqlDataAdapter(cmdGR);
                adcmdGR.Fill(myBatchNoTransactionInquiryTable);

                cmdCP.CommandText = sqlCP;
                cmdCP.Connection = cn;
                cmdCP.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdCP.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdCP.Parameters.AddWithValue("@BatchNo", batchNo);
                
                SqlDataAdapter adcmdCP = new SqlDataAdapter(cmdCP);
                adcmdCP.Fill(myBatchNoTransactionInquiryTable);

                // Supplier consignment rows are tagged with the literal 'SupplierCSGN' rather than
                // a short code like the other document types.
                cmdSupplierCSGN.CommandText = sqlSupplierCSGN;
                cmdSupplierCSGN.Connection = cn;
                cmdSupplierCSGN.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdSupplierCSGN.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdSupplierCSGN.Parameters.AddWithValue("@BatchNo", batchNo);

                SqlDataAdapter adcmdSupplierCSGN = new SqlDataAdapter(cmdSupplierCSGN);
                adcmdSupplierCSGN.Fill(myBatchNoTransactionInquiryTable);

                cmdASM.CommandText = sqlASM;
                cmdASM.Connection = cn;
                cmdASM.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdASM.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdASM.Parameters.AddWithValue("@BatchNo", batchNo);

                SqlDataAdapter adcmdASM = new SqlDataAdapter(cmdASM);
                // Because of the UNION ALL in sqlASM, this fill and the AO fill after it can add
                // the same DocKey twice even within a single document type.
                adcmdASM.Fill(myBatchNoTransactionInquiryTable);

                cmdAO.CommandText = sqlAO;
                cmdAO.Connection = cn;
                cmdAO.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdAO.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdAO.Parameters.AddWithValue("@BatchNo", batchNo);

                SqlDataAdapter adcmdAO = new SqlDataAdapter(cmdAO);
                adcmdAO.Fill(myBatchNoTransactionInquiryTable);

                cmdADJ.CommandText = sqlADJ;
                cmdADJ.Connection = cn;
                cmdADJ.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdADJ.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdADJ.Parameters.AddWithValue("@BatchNo", batchNo);

                SqlDataAdapter adcmdADJ = new SqlDataAdapter(cmdADJ);
                adcmdADJ.Fill(myBatchNoTransactionInquiryTable);

                cmdISS.CommandText = sqlISS;
                cmdISS.Connection = cn;
                cmdISS.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdISS.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdISS.Parameters.AddWithValue("@BatchNo", batchNo);

                SqlDataAdapter adcmdISS = new SqlDataAdapter(cmdISS);
                adcmdISS.Fill(myBatchNoTransactionInquiryTable);

                // The command named cmdSR runs the RCV query, whose rows are tagged 'SR'.
                cmdSR.CommandText = sqlRCV;
                cmdSR.Connection = cn;
                cmdSR.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdSR.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdSR.Parameters.AddWithValue("@BatchNo", batchNo);

                SqlDataAdapter adcmdSR = new SqlDataAdapter(cmdSR);
                adcmdSR.Fill(myBatchNoTransactionInquiryTable);

                cmdUC.CommandText = sqlUCONV;
                cmdUC.Connection = cn;
                cmdUC.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdUC.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdUC.Parameters.AddWithValue("@BatchNo", batchNo);

                SqlDataAdapter adcmdUC = new SqlDataAdapter(cmdUC);
                adcmdUC.Fill(myBatchNoTransactionInquiryTable);

                cmdWO.CommandText = sqlWO;
                cmdWO.Connection = cn;
                cmdWO.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdWO.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdWO.Parameters.AddWithValue("@BatchNo", batchNo);

                SqlDataAdapter adcmdWO = new SqlDataAdapter(cmdWO);
                // This WOFF fill is the last one. No ORDER BY or sort is applied afterwards, so
                // the returned rows stay grouped by document type in fill order, from IV first to
                // WOFF last.
                adcmdWO.Fill(myBatchNoTransactionInquiryTable);

                // Setting DocKey as the primary key requires every DocKey in the combined table to
                // be unique and non-null. Rows from different document tables share one key
                // column, so when two documents collide the table is returned without a primary
                // key.
                try
                {
                    myBatchNoTransactionInquiryTable.PrimaryKey = new DataColumn[] { myBatchNoTransactionInquiryTable.Columns["DocKey"] };
                }
                catch (ArgumentException)
                {
                }
                // Returns the same instance stored in the field, so later changes made through
                // either reference are visible through both.
                return myBatchNoTransactionInquiryTable;
            }
            catch (SqlException e)
            {
                // Only SqlException is handled here. Any other exception type propagates to the
                // caller after the finally block has run.
                CYDETOR.Data.DataError.HandleSqlException(e);
                return null;
            }
            finally
            {
                // Runs on success, on a handled SqlException and on any other exception, so in
                // each case the connection is closed and released before the method returns.
                cn.Close();
                cn.Dispose();
            }
        }


        /// <summary>
        /// Static and independent of any instance state: it takes its own settings and returns a
        /// fresh table on each call.
        /// </summary>
        public static DataTable GetBatchNoListByBatchNoCriteria(CYDETOR.Data.DBSetting dbSetting,string batchNo)
        {
            // The search is a substring match, with the pattern built on the server from '%' +
            // @BatchNo + '%'. For example, batchNo "A1" matches batch numbers "A1", "XA1" and
            // "A12". Any '%' or '_' in the input acts as a LIKE wildcard rather than a literal
            // character. The inner join drops batches whose ItemCode has no row in Item.
            String sql =  "SELECT ItemBatch.BatchNo, Item.ItemCode, Item.Description " +
                          "FROM  ItemBatch INNER JOIN Item ON ItemBatch.ItemCode = Item.ItemCode " +
                          "WHERE ItemBatch.BatchNo like '%' + @BatchNo + '%' ";

            // The connection is never opened explicitly. Fill opens it, reads, and closes it again
            // because it found it closed, and the using blocks dispose the command and connection
            // even when an exception escapes.
            using (SqlConnection cn = new SqlConnection(dbSetting.ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                // A null search becomes an empty string, giving the pattern '%%', which matches
                // every batch with a non-null BatchNo.
                cmd.Parameters.AddWithValue("@BatchNo", batchNo == null ? string.Empty : batchNo);
                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // Nothing here catches exceptions, so unlike the inquiry method, SQL errors reach
                // the caller directly instead of being turned into a null result.
                adapter.Fill(table);
                return table;
            }
        }
   
    }
}
