/*
 * Finds document lines of serial-tracked items whose recorded serial-number count differs from
 * their quantity. Inquire turns the selected sales, purchase, stock and opening-balance codes into
 * one UNION ALL query. It wraps that query in an outer SELECT that keeps only mismatched rows and
 * hands the SQL text to the virtual GetInquiry. Outside subclasses, instances come from Create,
 * which picks the subclass for the server type and stores the DBSetting. Inquire must run before
 * SerialNumberQuantityDataSet is read, since each call replaces the data set and result table and
 * resets the built SQL. GetInquiry receives only the SQL string, so the command, filter and result
 * table are left in the protected fields first.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity
{
    /// <summary>
    /// Builds one query over all selected document types to find document lines of serial-tracked
    /// items whose serial-number count differs from their quantity. Every branch must return
    /// DocType, DocKey, DocNo, DocDate, ItemCode, Qty and SerialNoQty in this order, as UNION ALL
    /// requires.
    /// </summary>
    public class SerialNumberQuantity
    {
        /// <summary>
        /// Name given to the result table inside the data set, so callers can find the table by
        /// this constant rather than by position.
        /// </summary>
        public const string SERIALNOQTYTABLE = "SerialNoQty";

        /// <summary>
        /// Stored by Create after construction; it is protected, so subclass code can reach it.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Replaced with a new instance on every Inquire call, so a reference taken from an earlier
        /// call keeps the earlier results and never sees later ones.
        /// </summary>
        protected System.Data.DataSet mySerialNoQtyDataSet;

        /// <summary>
        /// Appended as-is after the mismatch condition, so it must be empty, null or begin with AND
        /// for the final statement to read; null concatenates as nothing in C#.
        /// </summary>
        protected string myWhereSQL;
        /// <summary>
        /// Accumulates the branch SELECTs joined by UNION ALL; their order follows the order of the
        /// lists and of the codes within each list.
        /// </summary>
        protected string myDocTypeSQL;

        protected System.Data.SqlClient.SqlCommand myCmd;

        /// <summary>
        /// A fresh table on each Inquire, attached to the data set only after GetInquiry has
        /// returned.
        /// </summary>
        protected System.Data.DataTable mySerialNoQtyDataTable;

        /// <summary>
        /// Overwritten from the Inquire argument on every call and read by ReportBuilderNumber; it
        /// is false until the first Inquire.
        /// </summary>
        private bool IsReportBuilder = false;

        /// <summary>
        /// Null until the first Inquire call, because the field is only assigned there.
        /// </summary>
        public System.Data.DataSet SerialNumberQuantityDataSet
        {
            get
            {
                return mySerialNoQtyDataSet;
            }
        }

        /// <summary>
        /// Protected, so outside code cannot call new directly and must go through Create.
        /// </summary>
        protected SerialNumberQuantity()
        { }

        /// <summary>
        /// Report builder mode caps the result at 30 rows to keep the designer preview small. The
        /// trailing space keeps TOP 30 apart from the following *.
        /// </summary>
        protected string ReportBuilderNumber()
        {
            // Before the first Inquire the flag is still false, so this yields an empty string and
            // no row cap.
            if (IsReportBuilder)
                return "TOP 30 ";
            else
                return "";
        }

        /// <summary>
        /// Only MSSQL is handled; every other server type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static SerialNumberQuantity Create(DBSetting dbSetting)
        {
            // Stays null unless a known server type below assigns it.
            SerialNumberQuantity aging = null;

            if (dbSetting.ServerType == DBServerType.MSSQL)
            {
                // The returned object has this runtime type, so the virtual GetInquiry call in
                // Inquire goes to its version if it overrides one.
                aging = new SerialNumberQuantitySql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // Assigned after construction because the protected constructor takes no arguments.
            aging.myDBSetting = dbSetting;

            return aging;
        }

        /// <summary>
        /// Each ArrayList holds document-type codes whose ToString() is matched against the cases
        /// below. A list must not be null, since foreach over it would throw, while an empty list
        /// adds no branch. The sales list is read first, then purchase, stock and opening balance,
        /// which fixes the order of branches in the union.
        /// </summary>
        public void Inquire(System.Data.SqlClient.SqlCommand cmd,
            string WhereSQL,
            System.Collections.ArrayList selectedSalesDocType,
            System.Collections.ArrayList selectedPurchaseDocType,
            System.Collections.ArrayList selectedStockDocType,
            System.Collections.ArrayList selectedOpeningBalanceDocType,
            bool IsReportBuilder)
        {
            // Stored before any SQL is built so ReportBuilderNumber sees this call's value and not
            // one left over from a previous call.
            this.IsReportBuilder = IsReportBuilder;
            // A new data set per call means results from separate inquiries never mix in one set.
            mySerialNoQtyDataSet = new System.Data.DataSet();

            // Kept in fields rather than passed on, because GetInquiry receives only the SQL text
            // and must reach the command through myCmd.
            myCmd = cmd;
            myWhereSQL = WhereSQL;
            // Reset so a second call does not append to the previous union.
            myDocTypeSQL = "";

            // Created before GetInquiry runs, so an override can fill this table through the field
            // before it is attached below.
            mySerialNoQtyDataTable = new System.Data.DataTable();
            mySerialNoQtyDataTable.TableName = SERIALNOQTYTABLE;


            // sSql0 holds the optional TOP clause and sSql1 the final statement; both start empty
            // so an ordinary inquiry gets no row cap.
            string sSql0, sSql1;
            // Example: with report builder mode on and only DO selected, the final text reads
            // SELECT TOP 30 * FROM (SELECT 'DO' AS DocType, ...) A WHERE A.SerialNoQty <>
            // ABS(A.Qty), followed by whatever myWhereSQL holds.
            sSql0 = sSql1 = string.Empty;

            //Sales
            foreach (object documentType in selectedSalesDocType)
            {
                // The separator goes only between branches, never before the first one.
                if (myDocTypeSQL.Length != 0)
                    myDocTypeSQL += " UNION ALL ";

                // Codes are compared as exact, case-sensitive strings. A code listed twice adds
                // its branch twice, and because UNION ALL keeps duplicates its rows appear twice
                // in the result.
                switch (documentType.ToString())
                {
                    case "DO":
                        // The outer join keeps lines that have no serial-number record, and
                        // COALESCE turns their missing sum into 0. Grouping by DtlKey gives one
                        // row per document line. For example, a line of 3 with serial records
                        // counting 1 and 1 yields SerialNoQty 2 and is reported. Only documents
                        // dated on or after @StartDate that are posted to stock and not cancelled
                        // are read.
                        myDocTypeSQL += "SELECT 'DO' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM DODTL A INNER JOIN DO B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.PostToStock='T' " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        break;
                    // IV repeats the DO shape over its own header and detail tables: SmallestQty
                    // as Qty, posted to stock and not cancelled.
                    case "IV":
                        myDocTypeSQL += "SELECT 'IV' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM IVDTL A INNER JOIN IV B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.PostToStock='T' " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        break;
                    // CS also uses SmallestQty and the same posting, date and cancellation tests
                    // as DO and IV.
                    case "CS":
                        myDocTypeSQL += "SELECT 'CS' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM CSDTL A INNER JOIN CS B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.PostToStock='T' " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        break;
                    case "CN":
                        // Only goods-return lines move stock back, hence the line-level
                        // GoodsReturn test alongside PostToStock.
                        myDocTypeSQL += "SELECT 'CN' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM CNDTL A INNER JOIN CN B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND (B.PostToStock='T' AND A.GoodsReturn='T') " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        break;
                    case "DN":
                        // Unlike DO, IV, CS and DR, no PostToStock condition applies here.
                        myDocTypeSQL += "SELECT 'DN' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM DNDTL A INNER JOIN DN B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        break;
                    // DR keeps the DO conditions, PostToStock included, over its own tables.
                    case "DR":
                        myDocTypeSQL += "SELECT 'DR' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM DRDTL A INNER JOIN DR B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.PostToStock='T' " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        break;
                    case "CG":
                        // This table gives no SmallestQty, so the line quantity is converted with
                        // the UOM rate: 2 units of a UOM with Rate 12 give Qty 24. The inner join
                        // drops lines whose UOM has no ItemUOM row.
                        myDocTypeSQL += "SELECT 'CG' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "(A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM CSGNDTL A INNER JOIN CSGN B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        break;
                    case "OS":
                        // CreatedTime is returned as DocDate and is also the column tested against
                        // @StartDate.
                        myDocTypeSQL += "SELECT 'OS' AS DocType, A.DocKey, B.DocNo, B.CreatedTime AS DocDate, A.ItemCode, " +
                            "(A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM POSDTL A INNER JOIN POS B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.CreatedTime>=@StartDate " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.CreatedTime, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        break;
                }
            }

            //Purchase
            foreach (object documentType in selectedPurchaseDocType)
            {
                // The separator check spans all four lists, so the first purchase branch gets a
                // UNION ALL in front of it only when a sales branch was already written.
                if (myDocTypeSQL.Length != 0)
                    myDocTypeSQL += " UNION ALL ";

                switch (documentType.ToString())
                {
                    // GR, PI, CP and GT follow the DO pattern: SmallestQty as Qty, header posted
                    // to stock and not cancelled, dated on or after @StartDate.
                    case "GR":
                        myDocTypeSQL += "SELECT 'GR' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM GRDTL A INNER JOIN GR B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.PostToStock='T' " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        break;
                    case "PI":
                        myDocTypeSQL += "SELECT 'PI' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM PIDTL A INNER JOIN PI B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.PostToStock='T' " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        break;
                    case "CP":
                        myDocTypeSQL += "SELECT 'CP' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM CPDTL A INNER JOIN CP B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.PostToStock='T' " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        break;
                    case "PR":
                        // As with CN, only goods-return lines of posted documents are read.
                        myDocTypeSQL += "SELECT 'PR' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM PRDTL A INNER JOIN PR B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND (B.PostToStock='T' AND A.GoodsReturn='T') " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        break;
                    case "GT":
                        myDocTypeSQL += "SELECT 'GT' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM GTDTL A INNER JOIN GT B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.PostToStock='T' " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        break;
                    // SG converts the line quantity with the ItemUOM rate as CG does and has no
                    // PostToStock test; the inner join on ItemUOM leaves out any line whose UOM
                    // has no matching row.
                    case "SG":
                        myDocTypeSQL += "SELECT 'SG' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "(A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM SupplierCSGNDTL A INNER JOIN SupplierCSGN B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        break;
                }
            }

            //Stock
            foreach (object documentType in selectedStockDocType)
            {
                // Same separator rule, now also counting any sales or purchase branches already
                // written.
                if (myDocTypeSQL.Length != 0)
                    myDocTypeSQL += " UNION ALL ";

                switch (documentType.ToString())
                {
                    // One AS code writes two SELECTs joined by their own UNION ALL, so it
                    // contributes two branches that share DocKey and DocNo. The header row takes
                    // A.Qty as stored, with no UOM conversion, while the detail rows take B.Qty.
                    case "AS":
                        // The assembly header holds the finished item and its quantity, whose
                        // serial numbers are kept with a null DtlKey. The header is checked on its
                        // own row, and each detail line on its own row against its DtlKey.
                        myDocTypeSQL += "SELECT 'AS' AS DocType, A.DocKey, A.DocNo, A.DocDate, A.ItemCode, " +
                            "A.Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM ASM A " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND C.DtlKey IS NULL " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND A.DocDate>=@StartDate " +
                            "AND A.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, A.DocNo, A.DocDate, A.ItemCode, A.Qty " +
                            "UNION ALL " +
                            "SELECT 'AS' AS DocType, A.DocKey, A.DocNo, A.DocDate, B.ItemCode, " +
                            "B.Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM ASM A INNER JOIN ASMDTL B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND B.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON B.ItemCode = D.ItemCode " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND A.DocDate>=@StartDate " +
                            "AND A.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, A.DocNo, A.DocDate, B.DtlKey, B.ItemCode, B.Qty";
                        break;
                    // SI, SR, WO, SA and ST all multiply Qty by the ItemUOM rate and test only
                    // DocDate and Cancelled; none of these stock branches has a PostToStock
                    // condition. For example, 3 units of a UOM with Rate 10 give Qty 30, compared
                    // with the summed serial count.
                    case "SI":
                        myDocTypeSQL += "SELECT 'SI' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "(A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM ISSDTL A INNER JOIN ISS B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        break;
                    case "SR":
                        myDocTypeSQL += "SELECT 'SR' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "(A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM RCVDTL A INNER JOIN RCV B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        break;
                    case "WO":
                        myDocTypeSQL += "SELECT 'WO' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "(A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM WOFFDTL A INNER JOIN WOFF B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        break;
                    case "SA":
                        myDocTypeSQL += "SELECT 'SA' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "(A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM ADJDTL A INNER JOIN ADJ B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        break;
                    case "ST":
                        myDocTypeSQL += "SELECT 'ST' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, " +
                            "(A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty " +
                            "FROM XFERDTL A INNER JOIN XFER B ON A.DocKey = B.DocKey " +
                            "LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey " +
                            "INNER JOIN Item D ON A.ItemCode = D.ItemCode " +
                            "INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM " +
                            "WHERE D.HasSerialNo = 'T' " +
                            "AND B.DocDate>=@StartDate " +
                            "AND B.Cancelled = 'F' " +
                            "GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        break;
                }
            }

            //Opening Balance
            foreach (object documentType in selectedOpeningBalanceDocType)
            {
                // Same separator rule, so OB joins whatever branches the earlier lists produced.
                if (myDocTypeSQL.Length != 0)
                    myDocTypeSQL += " UNION ALL ";

                // The OB branch uses different aliases from the others: B is SerialNoTrans, C is
                // Item and D is ItemUOM, so a condition copied from another branch needs its
                // letters changed.
                switch (documentType.ToString())
                {
                    case "OB":
                        // No start-date filter here, so every opening entry of a serial-tracked
                        // item is checked. ItemOpeningKey is returned as DocKey and is matched
                        // against SerialNoTrans.DtlKey alone. DocNo is always empty.
                        myDocTypeSQL += "SELECT 'OB' AS DocType, A.ItemOpeningKey AS DocKey, '' AS DocNo, A.DocDate, A.ItemCode, " +
                            "(A.Qty * D.Rate) AS Qty, COALESCE(SUM(B.Count), 0) AS SerialNoQty " +
                            "FROM ItemOpening A LEFT OUTER JOIN SerialNoTrans B ON A.ItemOpeningKey = B.DtlKey " +
                            "INNER JOIN Item C ON A.ItemCode = C.ItemCode " +
                            "INNER JOIN ItemUOM D ON A.ItemCode = D.ItemCode AND A.UOM = D.UOM " +
                            "WHERE C.HasSerialNo = 'T' " +
                            "GROUP BY A.ItemOpeningKey, A.DocDate, A.ItemCode, A.Qty, D.Rate";
                        break;
                }
            }

            //Produce the report
            
            if (IsReportBuilder)
                sSql0 = ReportBuilderNumber();

            // ABS lets a negative line quantity match a positive serial count: Qty -3 with 3
            // serial numbers is hidden, while Qty 5 with 4 is listed. The item filter in
            // myWhereSQL starts with AND and applies to the columns of the union.
            sSql1 = "SELECT "+sSql0+"* FROM (" + myDocTypeSQL + ") A WHERE A.SerialNoQty <> ABS(A.Qty)" + myWhereSQL;

            // Runs while the result table is still detached from the data set; any filling of it
            // is left to GetInquiry, which works from the SQL text and the fields set above.
            GetInquiry(sSql1);

            // Added after the query, so the data set always holds a SerialNoQty table, which is
            // empty when nothing mismatches.
            mySerialNoQtyDataSet.Tables.Add(mySerialNoQtyDataTable);
        }

         /// <summary>
         /// Does nothing in this class, so the table stays empty unless the object returned by
         /// Create overrides this method.
         /// </summary>
         public virtual void GetInquiry(string sql)
         {
           }
    }
}
