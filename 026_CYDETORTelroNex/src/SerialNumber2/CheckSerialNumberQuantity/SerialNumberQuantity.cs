/*
 * Finds serial-numbered item lines whose recorded serial count differs from their quantity, across
 * sales, purchase, stock and opening-balance documents. Create chooses the instance for the server
 * type. Inquire builds one SELECT per selected document type, joins them with UNION ALL, and wraps
 * them in an outer query that keeps only mismatched rows and adds the caller's WHERE fragment. It
 * then passes the text to GetInquiry and places the SerialNoQty table into a fresh DataSet. Every
 * branch yields the same seven columns, DocType, DocKey, DocNo, DocDate, ItemCode, Qty and
 * SerialNoQty, so the union lines up.
 */
namespace CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using CYDETOR.TelroNex;
    using CYDETOR.Data;

    public class SerialNumberQuantity
    {
        /// <summary>
        /// SerialNumberQtyFormHelper looks up the result table by this name after the inquiry.
        /// </summary>
        public const string SERIALNOQTYTABLE = "SerialNoQty";
        protected DBSetting myDBSetting;
        protected DataSet mySerialNoQtyDataSet;
        protected string myWhereSQL;
        /// <summary>
        /// Each Inquire resets this to empty and grows it by one SELECT per matched code; its
        /// length decides whether a UNION ALL is needed before the next one.
        /// </summary>
        protected string myDocTypeSQL;
        protected SqlCommand myCmd;
        protected DataTable mySerialNoQtyDataTable;
        /// <summary>
        /// Set from each Inquire call; when true, the outer SELECT takes only the first 30 rows.
        /// </summary>
        private bool IsReportBuilder;

        /// <summary>
        /// The constructor is protected, so instances come only from Create, which also sets
        /// myDBSetting.
        /// </summary>
        protected SerialNumberQuantity()
        {
        }

        /// <summary>
        /// The trailing space keeps the text valid between SELECT and *, giving "SELECT TOP 30 *".
        /// </summary>
        protected string ReportBuilderNumber()
        {
            if (this.IsReportBuilder)
            {
                return "TOP 30 ";
            }
            return "";
        }

        /// <summary>
        /// Only the SQL2000 server type gets an instance, a SerialNumberQuantitySql. Any other type
        /// is passed to ThrowServerTypeNotSupportedException.
        /// </summary>
        public static SerialNumberQuantity Create(DBSetting dbSetting)
        {
            SerialNumberQuantity quantity = null;
            if ((dbSetting.ServerType == DBServerType.SQL2000))
            {
                quantity = new SerialNumberQuantitySql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            quantity.myDBSetting = dbSetting;
            return quantity;
        }

        /// <summary>
        /// Each call rebuilds the DataSet, the table and the SQL text, so earlier results are not
        /// kept. The four lists hold codes whose ToString is compared with fixed codes.
        /// </summary>
        public void Inquire(SqlCommand cmd, string WhereSQL, ArrayList selectedSalesDocType, ArrayList selectedPurchaseDocType, ArrayList selectedStockDocType, ArrayList selectedOpeningBalanceDocType, bool IsReportBuilder)
        {
            this.IsReportBuilder = IsReportBuilder;
            this.mySerialNoQtyDataSet = new DataSet();
            this.myCmd = cmd;
            this.myWhereSQL = WhereSQL;
            this.myDocTypeSQL = "";
            this.mySerialNoQtyDataTable = new DataTable();
            this.mySerialNoQtyDataTable.TableName = SERIALNOQTYTABLE;
            string NoOfRecord = "";
            string selectSQL = "";
            // Sales, purchase, stock and opening-balance selections are appended in that order.
            foreach (object salesDocType in selectedSalesDocType)
            {
                // The joiner goes in only when text already exists, so the first SELECT has none.
                // With DO then IV selected, the text becomes "DO select UNION ALL IV select".
                if ((this.myDocTypeSQL.Length != 0))
                {
                    this.myDocTypeSQL = this.myDocTypeSQL + " UNION ALL ";
                }
                string salesDocTypeCode = salesDocType.ToString();
                if (salesDocTypeCode != null)
                {
                    if ((salesDocTypeCode == "DO"))
                    {
                        // Each detail line forms one group, because DtlKey is in GROUP BY, and
                        // serial numbers are joined on both DocKey and DtlKey. The LEFT OUTER JOIN
                        // plus COALESCE gives 0 for a line with no serial numbers, so that line
                        // still appears and is compared. Rows are limited to HasSerialNo items,
                        // documents dated from @StartDate, posted to stock and not cancelled.
                        // SmallestQty is the quantity compared. The continue skips the remaining
                        // code tests once one matched.
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'DO' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM DODTL A INNER JOIN DO B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.PostToStock='T' AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        continue;
                    }
                    if ((salesDocTypeCode == "IV"))
                    {
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'IV' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM IVDTL A INNER JOIN IV B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.PostToStock='T' AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        continue;
                    }
                    if ((salesDocTypeCode == "CS"))
                    {
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'CS' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM CSDTL A INNER JOIN CS B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.PostToStock='T' AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        continue;
                    }
                    if ((salesDocTypeCode == "CN"))
                    {
                        // This branch adds the condition that the line's GoodsReturn is 'T', on
                        // top of being posted to stock.
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'CN' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM CNDTL A INNER JOIN CN B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND (B.PostToStock='T' AND A.GoodsReturn='T') AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        continue;
                    }
                    if ((salesDocTypeCode == "DN"))
                    {
                        // This branch has no PostToStock condition; only date, Cancelled and
                        // HasSerialNo filter it.
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'DN' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM DNDTL A INNER JOIN DN B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        continue;
                    }
                    if ((salesDocTypeCode == "DR"))
                    {
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'DR' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM DRDTL A INNER JOIN DR B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.PostToStock='T' AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        continue;
                    }
                    if ((salesDocTypeCode == "CG"))
                    {
                        // Here Qty is multiplied by the ItemUOM rate of the line's UOM: 2 units of
                        // a UOM with rate 12 give 24, which must equal a serial count of 24. A.Qty
                        // and E.Rate are in GROUP BY because they feed the selected expression.
                        // There is no PostToStock condition.
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'CG' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, (A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM CSGNDTL A INNER JOIN CSGN B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        continue;
                    }
                    if ((salesDocTypeCode == "OS"))
                    {
                        // This branch uses CreatedTime in place of DocDate, both for the
                        // @StartDate filter and as the DocDate column. It is the last test in the
                        // loop, so no continue follows.
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'OS' AS DocType, A.DocKey, B.DocNo, B.CreatedTime AS DocDate, A.ItemCode, (A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM POSDTL A INNER JOIN POS B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM WHERE D.HasSerialNo = 'T' AND B.CreatedTime>=@StartDate AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.CreatedTime, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                    }
                }
            }
            foreach (object purchaseDocType in selectedPurchaseDocType)
            {
                if ((this.myDocTypeSQL.Length != 0))
                {
                    this.myDocTypeSQL = this.myDocTypeSQL + " UNION ALL ";
                }
                string purchaseDocTypeCode = purchaseDocType.ToString();
                if (purchaseDocTypeCode != null)
                {
                    if ((purchaseDocTypeCode == "GR"))
                    {
                        // Follows the same per-line pattern as the DO branch, with PostToStock,
                        // Cancelled, date and HasSerialNo conditions.
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'GR' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM GRDTL A INNER JOIN GR B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.PostToStock='T' AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        continue;
                    }
                    if ((purchaseDocTypeCode == "PI"))
                    {
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'PI' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM PIDTL A INNER JOIN PI B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.PostToStock='T' AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        continue;
                    }
                    if ((purchaseDocTypeCode == "CP"))
                    {
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'CP' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM CPDTL A INNER JOIN CP B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.PostToStock='T' AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        continue;
                    }
                    if ((purchaseDocTypeCode == "PR"))
                    {
                        // As in the CN branch, lines count only when GoodsReturn is 'T' on a
                        // document posted to stock.
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'PR' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM PRDTL A INNER JOIN PR B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND (B.PostToStock='T' AND A.GoodsReturn='T') AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        continue;
                    }
                    if ((purchaseDocTypeCode == "GT"))
                    {
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'GT' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, A.SmallestQty AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM GTDTL A INNER JOIN GT B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.PostToStock='T' AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.SmallestQty";
                        continue;
                    }
                    if ((purchaseDocTypeCode == "SG"))
                    {
                        // Converts Qty with the ItemUOM rate like the CG branch, and has no
                        // PostToStock condition.
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'SG' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, (A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM SupplierCSGNDTL A INNER JOIN SupplierCSGN B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                    }
                }
            }
            foreach (object stockDocType in selectedStockDocType)
            {
                if ((this.myDocTypeSQL.Length != 0))
                {
                    this.myDocTypeSQL = this.myDocTypeSQL + " UNION ALL ";
                }
                string stockDocTypeCode = stockDocType.ToString();
                if (stockDocTypeCode != null)
                {
                    // Both halves of this branch carry DocType 'AS', so one document can show as
                    // several rows under the same DocNo.
                    if ((stockDocTypeCode == "AS"))
                    {
                        // The header holds the finished item and its quantity, whose serial
                        // numbers are kept with a null DtlKey. The header is checked on its own row,
                        // and each detail line on its own row against its DtlKey.
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'AS' AS DocType, A.DocKey, A.DocNo, A.DocDate, A.ItemCode, A.Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM ASM A LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND C.DtlKey IS NULL INNER JOIN Item D ON A.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND A.DocDate>=@StartDate AND A.Cancelled = 'F' GROUP BY A.DocKey, A.DocNo, A.DocDate, A.ItemCode, A.Qty UNION ALL SELECT 'AS' AS DocType, A.DocKey, A.DocNo, A.DocDate, B.ItemCode, B.Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM ASM A INNER JOIN ASMDTL B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND B.DtlKey = C.DtlKey INNER JOIN Item D ON B.ItemCode = D.ItemCode WHERE D.HasSerialNo = 'T' AND A.DocDate>=@StartDate AND A.Cancelled = 'F' GROUP BY A.DocKey, A.DocNo, A.DocDate, B.DtlKey, B.ItemCode, B.Qty";
                        continue;
                    }
                    if ((stockDocTypeCode == "SI"))
                    {
                        // Each stock branch except AS converts Qty with the ItemUOM rate and
                        // filters only on date, Cancelled and HasSerialNo, not on PostToStock.
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'SI' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, (A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM ISSDTL A INNER JOIN ISS B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        continue;
                    }
                    if ((stockDocTypeCode == "SR"))
                    {
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'SR' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, (A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM RCVDTL A INNER JOIN RCV B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        continue;
                    }
                    if ((stockDocTypeCode == "WO"))
                    {
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'WO' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, (A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM WOFFDTL A INNER JOIN WOFF B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        continue;
                    }
                    if ((stockDocTypeCode == "SA"))
                    {
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'SA' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, (A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM ADJDTL A INNER JOIN ADJ B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                        continue;
                    }
                    if ((stockDocTypeCode == "ST"))
                    {
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'ST' AS DocType, A.DocKey, B.DocNo, B.DocDate, A.ItemCode, (A.Qty * E.Rate) AS Qty, COALESCE(SUM(C.Count), 0) AS SerialNoQty FROM XFERDTL A INNER JOIN XFER B ON A.DocKey = B.DocKey LEFT OUTER JOIN SerialNoTrans C ON A.DocKey = C.DocKey AND A.DtlKey = C.DtlKey INNER JOIN Item D ON A.ItemCode = D.ItemCode INNER JOIN ItemUOM E ON A.ItemCode = E.ItemCode AND A.UOM = E.UOM WHERE D.HasSerialNo = 'T' AND B.DocDate>=@StartDate AND B.Cancelled = 'F' GROUP BY A.DocKey, B.DocNo, B.DocDate, A.DtlKey, A.ItemCode, A.Qty, E.Rate";
                    }
                }
            }
            foreach (object openingBalanceDocType in selectedOpeningBalanceDocType)
            {
                if ((this.myDocTypeSQL.Length != 0))
                {
                    this.myDocTypeSQL = this.myDocTypeSQL + " UNION ALL ";
                }
                string openingBalanceDocTypeCode = openingBalanceDocType.ToString();
                if (openingBalanceDocTypeCode != null)
                {
                    if ((openingBalanceDocTypeCode == "OB"))
                    {
                        // Opening entries have no document header. ItemOpeningKey serves as DocKey
                        // and DocNo is empty, and serial numbers are matched on DtlKey alone. With
                        // no date or Cancelled condition, every opening entry of a serial-numbered
                        // item is checked.
                        this.myDocTypeSQL = this.myDocTypeSQL + "SELECT 'OB' AS DocType, A.ItemOpeningKey AS DocKey, '' AS DocNo, A.DocDate, A.ItemCode, (A.Qty * D.Rate) AS Qty, COALESCE(SUM(B.Count), 0) AS SerialNoQty FROM ItemOpening A LEFT OUTER JOIN SerialNoTrans B ON A.ItemOpeningKey = B.DtlKey INNER JOIN Item C ON A.ItemCode = C.ItemCode INNER JOIN ItemUOM D ON A.ItemCode = D.ItemCode AND A.UOM = D.UOM WHERE C.HasSerialNo = 'T' GROUP BY A.ItemOpeningKey, A.DocDate, A.ItemCode, A.Qty, D.Rate";
                    }
                }
            }
            // NoOfRecord stays empty outside report-builder mode, leaving a plain "SELECT *".
            if (this.IsReportBuilder)
            {
                NoOfRecord = this.ReportBuilderNumber();
            }
            // The union is wrapped as derived table A, so the mismatch test and the caller's
            // fragment apply to the combined columns. ABS compares by size: a line with Qty -3 and
            // 3 serial numbers is dropped, while one with Qty 5 and 3 serial numbers is kept. The
            // fragment starts with AND, so it extends this WHERE.
            selectSQL = "SELECT " + NoOfRecord + "* FROM (" + this.myDocTypeSQL + ") A WHERE A.SerialNoQty <> ABS(A.Qty)" + this.myWhereSQL;
            // The base GetInquiry does nothing, so whether mySerialNoQtyDataTable gets rows
            // depends on the instance Create returned. The table is added to the DataSet only
            // after this call, under the name SerialNoQty.
            this.GetInquiry(selectSQL);
            this.mySerialNoQtyDataSet.Tables.Add(this.mySerialNoQtyDataTable);
        }

        /// <summary>
        /// Receives the complete SQL text built by Inquire; the body here is empty.
        /// </summary>
        public virtual void GetInquiry(string sql)
        {
        }

        /// <summary>
        /// Null until the first Inquire. After an Inquire returns, it holds the SerialNoQty table.
        /// </summary>
        public DataSet SerialNumberQuantityDataSet
        {
            get
            {
                return this.mySerialNoQtyDataSet;
            }
        }
    }
}
