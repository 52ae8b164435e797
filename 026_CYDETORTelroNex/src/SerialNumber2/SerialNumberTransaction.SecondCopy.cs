/*
 * Collects the transaction history of one serial number of one item across many document types
 * into a single DataTable, and marks each row as stock going in or out. Create picks the SQL
 * Server implementation by server type. It stores the database setting and the fiscal-year start
 * date, and later queries use that date as their lower date limit. The list methods call a virtual
 * per-type loader once for each document code, in a fixed order, always passing the same table.
 * The override builds a query on SerialNoTrans joined to that type's header and detail tables,
 * loads it, and then rewrites the isOutQty flag on the rows of that type.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.SQLBuilder;
using CYDETOR.SQLBuilder.OutputClause;
using CYDETOR.SQLBuilder.FunctionCall;
using CYDETOR.SQLBuilder.Aggregation;
using System.Data.SqlClient;
using CYDETOR.SQLBuilder.SpecialValues;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.SerialNumber2
{
    /// <summary>
    /// Instances are obtained through Create, which returns the nested SerialNumberTransactionSQL.
    /// </summary>
    public class SerialNumberTransaction
    {
        /// <summary>
        /// Assigned by Create. The SQL subclass uses it to run queries, and the list method uses it
        /// to check whether POS is available.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Lower bound on DocDate in every per-type query except opening balances, which clear the
        /// date filter.
        /// </summary>
        protected DateTime myFiscalYearStartDate;

        /// <summary>
        /// Only DBServerType.SQL2000 is matched, and any other type is handed to
        /// dbSetting.ThrowServerTypeNotSupportedException. The fiscal-year start is read once here,
        /// so an instance keeps the value it had when it was created.
        /// </summary>
        public static SerialNumberTransaction Create(DBSetting dbSetting)
        {
            SerialNumberTransactionSQL myClass = null;
            if (dbSetting.ServerType == DBServerType.SQL2000)
            {
                myClass = new SerialNumberTransactionSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            
            myClass.myDBSetting = dbSetting;

            myClass.myFiscalYearStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting).FiscalYearStartDate;
            return myClass;
        }

        /// <summary>
        /// Empty here, so the base class adds nothing. SerialNumberTransactionSQL overrides it to
        /// query one document type into dt.
        /// </summary>
        protected virtual void GetDetailTransactionList(string itemCode, string SN, string docType, DataTable dt, long dtlKey, bool ignoreTransfer)
        {
        }

        /// <summary>
        /// Passes the same table to each per-type call, so the returned table holds whatever those
        /// calls leave in it, in this order. dtlkey is the detail row to leave out.
        /// </summary>
        private DataTable GetDetailTransactionList(string itemCode, string SN, long dtlkey, bool ignoreTransfer)
        {
            DataTable dt = new DataTable();
            GetDetailTransactionList(itemCode, SN, "DO", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "IV", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "CS", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "CN", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "DN", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "DR", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "CG", dt, dtlkey, ignoreTransfer);
            // The POS query joins POS, POSDtl and POSTerminal, so it runs only when POSHelper
            // reports those tables installed and enabled.
            if (POSHelper.IsPOSTableInstalledAndEnable(myDBSetting))
            {
                GetDetailTransactionList(itemCode, SN, "OS", dt, dtlkey, ignoreTransfer);
            }
            GetDetailTransactionList(itemCode, SN, "GR", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "PI", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "CP", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "PR", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "GT", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "SG", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "SR", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "WO", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "AS", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "SA", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "SI", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "ST", dt, dtlkey, ignoreTransfer);
            GetDetailTransactionList(itemCode, SN, "OB", dt, dtlkey, ignoreTransfer);
            
            return dt;
        }

        /// <summary>
        /// Passes -1 as the detail key to exclude, so rows are filtered only by item, serial,
        /// fiscal date, cancellation and the transfer flag.
        /// </summary>
        public DataTable GetDetailTransactionList(string itemCode, string SN, bool ignoreTransfer)
        {
            return GetDetailTransactionList(itemCode, SN, -1, ignoreTransfer);
        }

        /// <summary>
        /// Queries a subset of types: CG, OS, SG, ST and OB are not included here. The transfer
        /// flag is fixed per type: CN, DR, PR and GT keep rows that have a FromDocDtlKey, and every
        /// other type here drops them.
        /// </summary>
        public DataTable GetDetailTransactionListForInvalidQty(string itemCode, string SN, long dtlkey)
        {
            DataTable dt = new DataTable();
            GetDetailTransactionList(itemCode, SN, "DO", dt, dtlkey, true);
            GetDetailTransactionList(itemCode, SN, "IV", dt, dtlkey, true);
            GetDetailTransactionList(itemCode, SN, "CS", dt, dtlkey, true);
            GetDetailTransactionList(itemCode, SN, "CN", dt, dtlkey, false);
            GetDetailTransactionList(itemCode, SN, "DN", dt, dtlkey, true);
            GetDetailTransactionList(itemCode, SN, "DR", dt, dtlkey, false);
            GetDetailTransactionList(itemCode, SN, "GR", dt, dtlkey, true);
            GetDetailTransactionList(itemCode, SN, "PI", dt, dtlkey, true);
            GetDetailTransactionList(itemCode, SN, "CP", dt, dtlkey, true);
            GetDetailTransactionList(itemCode, SN, "PR", dt, dtlkey, false);
            GetDetailTransactionList(itemCode, SN, "GT", dt, dtlkey, false);
            GetDetailTransactionList(itemCode, SN, "SR", dt, dtlkey, true);
            GetDetailTransactionList(itemCode, SN, "WO", dt, dtlkey, true);
            GetDetailTransactionList(itemCode, SN, "AS", dt, dtlkey, true);
            GetDetailTransactionList(itemCode, SN, "SA", dt, dtlkey, true);
            GetDetailTransactionList(itemCode, SN, "SI", dt, dtlkey, true);
            return dt;
        }

        /// <summary>
        /// Nested SQL Server implementation. It reads the outer class's protected fields through
        /// inheritance.
        /// </summary>
        public class SerialNumberTransactionSQL : SerialNumberTransaction
        {
            protected override void GetDetailTransactionList(string itemCode, string SN, string docType, DataTable dt, long dtlKey, bool ignoreTransfer)
            {
                // The switch fills four fragments of the query template for each type: the extra
                // columns, the joins, the date filter and the DocType condition.
                string joinTable = "";
                string whereClause = "";
                // The default extra columns are empty account fields. AS, SI, SR, WO, SA and OB
                // keep this default because they set no account.
                string moreQry = ",'' AS AccNo, '' As AccDescription ";
                // Limits rows to documents dated on or after the fiscal-year start. Only OB clears
                // this filter.
                string dateFilter = "AND A.DocDate>=@StartDate ";
                switch (docType)
                {
                    case "DO":
                        joinTable = "Left Outer Join DO ON A.DocKey = DO.DocKey Left Outer Join DODTL ON A.DtlKey = DODTL.DtlKey ";
                        whereClause = " AND A.DocType = 'DO'";
                        moreQry = ",DO.DebtorCode AS AccNo, DO.DebtorName As AccDescription ";
                        break;
                    case "IV":
                        joinTable = "Left Outer Join IV ON A.DocKey = IV.DocKey Left Outer Join IVDTL ON A.DtlKey = IVDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'IV'";
                        moreQry = ",IV.DebtorCode AS AccNo, IV.DebtorName As AccDescription ";
                        break;
                    case "CS":
                        joinTable = "Left Outer Join CS ON A.DocKey = CS.DocKey Left Outer Join CSDTL ON A.DtlKey = CSDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'CS'";
                        moreQry = ",CS.DebtorCode AS AccNo, CS.DebtorName As AccDescription ";
                        break;
                    case "CN":
                        joinTable = "Left Outer Join CN ON A.DocKey = CN.DocKey Left Outer Join CNDTL ON A.DtlKey = CNDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'CN'";
                        moreQry = ",CN.DebtorCode AS AccNo, CN.DebtorName As AccDescription ";
                        break;
                    case "DN":
                        joinTable = "Left Outer Join DN ON A.DocKey = DN.DocKey Left Outer Join DNDTL ON A.DtlKey = DNDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'DN'";
                        moreQry = ",DN.DebtorCode AS AccNo, DN.DebtorName As AccDescription ";
                        break;
                    case "DR":
                        joinTable = "Left Outer Join DR ON A.DocKey = DR.DocKey Left Outer Join DRDTL ON A.DtlKey = DRDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'DR'";
                        moreQry = ",DR.DebtorCode AS AccNo, DR.DebtorName As AccDescription ";
                        break;
                    case "CG":
                        joinTable = "Left Outer Join CSGN ON A.DocKey = CSGN.DocKey Left Outer Join CSGNDTL ON A.DtlKey = CSGNDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'CG'";
                        moreQry = ", CSGN.DebtorCode AS AccNo, CSGN.DebtorName As AccDescription ";
                        break;
                    case "OS":
                        // For POS, DocDate comes from CreatedTime, Location from the terminal's
                        // Outlet, and the account name from the Debtor table rather than from the
                        // document.
                        joinTable = "LEFT OUTER JOIN POS ON A.DocKey=POS.Dockey LEFT OUTER JOIN POSDtl ON A.DtlKey=POSDtl.DtlKey " + 
                                    "LEFT OUTER JOIN Debtor d ON d.AccNo=POS.DebtorCode LEFT OUTER JOIN POSTerminal t ON t.TerminalID=POS.TerminalID ";
                        whereClause = " AND A.DocType='OS'";  
                        moreQry = ", POS.CreatedTime AS DocDate, t.Outlet AS Location, POS.DebtorCode AS AccNo, d.CompanyName AS AccDescription ";
                        break;
                    case "GR":
                        joinTable = "Left Outer Join GR ON A.DocKey = GR.DocKey Left Outer Join GRDTL ON A.DtlKey = GRDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'GR'";
                        moreQry = ",GR.CreditorCode AS AccNo, GR.CreditorName As AccDescription ";
                        break;
                    case "PI":
                        joinTable = "Left Outer Join PI ON A.DocKey = PI.DocKey Left Outer Join PIDTL ON A.DtlKey = PIDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'PI'";
                        moreQry = ",PI.CreditorCode AS AccNo, PI.CreditorName As AccDescription ";
                        break;
                    case "CP":
                        joinTable = "Left Outer Join CP ON A.DocKey = CP.DocKey Left Outer Join CPDTL ON A.DtlKey = CPDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'CP'";
                        moreQry = ",CP.CreditorCode AS AccNo, CP.CreditorName As AccDescription ";
                        break;
                    case "PR":
                        joinTable = "Left Outer Join PR ON A.DocKey = PR.DocKey Left Outer Join PRDTL ON A.DtlKey = PRDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'PR'";
                        moreQry = ",PR.CreditorCode AS AccNo, PR.CreditorName As AccDescription ";
                        break;
                    case "GT":
                        joinTable = "Left Outer Join GT ON A.DocKey = GT.DocKey Left Outer Join GTDTL ON A.DtlKey = GTDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'GT'";
                        moreQry = ",GT.CreditorCode AS AccNo, GT.CreditorName As AccDescription ";
                        break;
                    case "SG":
                        joinTable = "Left Outer Join SupplierCSGN C ON A.DocKey = C.DocKey Left Outer Join SupplierCSGNDTL D ON A.DtlKey = D.DtlKey ";
                        whereClause = " AND A.DocType = 'SG'";
                        moreQry = ", C.CreditorCode AS AccNo, C.CreditorName As AccDescription ";
                        break;
                    case "AS":
                        // For AS, SI, SR, WO and SA, the detail table is joined on both the
                        // header's DocKey and the transaction's DtlKey.
                        joinTable = "Left Outer Join ASM ON A.DocKey = ASM.DocKey LEFT OUTER JOIN ASMDTL ON ASM.DocKey = ASMDTL.DocKey AND A.DtlKey = ASMDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'AS'";
                        break;
                    case "SI":
                        joinTable = "Left Outer Join ISS ON A.DocKey = ISS.DocKey LEFT OUTER JOIN ISSDTL ON ISS.DocKey = ISSDTL.DocKey AND A.DtlKey = ISSDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'SI'";
                        break;
                    case "SR":
                        joinTable = "Left Outer Join RCV ON A.DocKey = RCV.DocKey LEFT OUTER JOIN RCVDTL ON RCV.DocKey = RCVDTL.DocKey AND A.DtlKey = RCVDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'SR'";
                        break;
                    case "WO":
                        joinTable = "Left Outer Join WOFF ON A.DocKey = WOFF.DocKey LEFT OUTER JOIN WOFFDTL ON WOFF.DocKey = WOFFDTL.DocKey AND A.DtlKey = WOFFDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'WO'";
                        break;
                    case "SA":
                        joinTable = "Left Outer Join ADJ ON A.DocKey = ADJ.DocKey LEFT OUTER JOIN ADJDTL ON ADJ.DocKey = ADJDTL.DocKey AND A.DtlKey = ADJDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'SA'";
                        break;
                    case "ST":
                        joinTable = "Left Outer Join XFER ON A.DocKey = XFER.DocKey LEFT OUTER JOIN XFERDTL ON XFER.DocKey = XFERDTL.DocKey AND A.DtlKey = XFERDTL.DtlKey ";
                        whereClause = " AND A.DocType = 'ST'";
                        // Stock transfers report XFER.ToLocation as Location and leave the account
                        // columns blank.
                        moreQry = ", XFER.ToLocation AS Location, '' AS AccNo, '' As AccDescription ";
                        break;
                    case "OB":
                        // Opening-balance rows link to ItemOpening by ItemOpeningKey alone. With
                        // the date filter cleared, they are returned whatever their date.
                        joinTable = "Left Outer Join ItemOpening C ON A.DtlKey = C.ItemOpeningKey ";
                        whereClause = " AND A.DocType = 'OB'";
                        dateFilter = "";
                        break;
                    default:
                        // Any code not listed above raises ArgumentException. Both list methods
                        // pass only codes that are listed.
                        throw new ArgumentException(Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidDocType));
                }

                // A row matches when its FromSerialNo equals @SN, or when @SN lies between
                // FromSerialNo and ToSerialNo as text. The len(@SN)=len(A.FromSerialNo) test keeps
                // these text comparisons to serials of the same width: a shorter value such as
                // "A001" could compare between "A0001" and "A0010", and this test rejects it.
                // "A.DtlKey <> @DtlKey or a.dtlkey is null" drops only the given detail row and
                // keeps rows with no detail key, because <> against NULL is not true in SQL.
                string strSql =
                               @"Select *, 'T' AS isOutQty {0} from SerialNoTrans A {1} where (A.DtlKey <> @DtlKey or a.dtlkey is null) AND A.ItemCode = @ItemCode and ((A.FromSerialNo <= @SN and A.ToSerialNo >= @SN) OR A.FromSerialNo = @SN ) AND A.Cancelled = 'F' {2}and len(@SN) = len(A.FromSerialNo) {3}";
                // Slots are filled in this order: {0} extra columns, {1} joins, {2} date filter,
                // {3} DocType condition. Every row starts with isOutQty 'T', which is overwritten
                // below.
                strSql = string.Format(strSql, moreQry, joinTable, dateFilter, whereClause);
                // With ignoreTransfer set, rows that carry a FromDocDtlKey are left out.
                if (ignoreTransfer)
                {
                    strSql += " AND A.FromDocDtlKey is null ";
                }
                // Values are bound as parameters, with @StartDate taken from the fiscal-year
                // start. The flag rewrite runs only when LoadDataTable returns a count above zero.
                if (myDBSetting.LoadDataTable(dt, strSql, false, 
                                                                new SqlParameter("@DtlKey", dtlKey), new SqlParameter("@ItemCode", itemCode),
                                                                new SqlParameter("@SN", SN), new SqlParameter("@StartDate", myFiscalYearStartDate))>0)
                {
                    // dt is shared across document types, so selecting by DocType limits the
                    // rewrite to rows of the current type. docType goes through
                    // ToSingleQuoteString before it is placed in the filter expression.
                    foreach (DataRow dr in dt.Select("DocType='" + docType.ToSingleQuoteString() + "'"))
                    {
                        // A row counts as inward unless its Qty converts to a negative number. A
                        // Qty of 0 counts as inward.
                        bool isInQty = true;
                        if (CYDETOR.Data.Convert.ToInt32(dr["Qty"]) < 0)
                        {
                            isInQty = false;
                        }
                        // For these types the sign is read the other way round. For example, a DO
                        // row with Qty 3 starts inward, is flipped to outward, and gets isOutQty
                        // BooleanToText(true). A GR row with Qty 3 stays inward.
                        switch (docType)
                        {
                            case "DO":
                            case "IV":
                            case "CS":
                            case "DN":
                            case "PR":
                            case "GT":
                            case "SI":
                            case "WO":
                            case "AS":
                            case "OS":
                            case "SG":
                            case "CG":
                                isInQty = !isInQty;
                                break;
                             default:
                                break;   
                        }
                        // An AS row with no DtlKey is always treated as inward, whatever the flip
                        // above decided.
                        if (docType=="AS" && dr["DtlKey"] == DBNull.Value)
                        {
                            isInQty = true;
                        }
                        
                        // Replaces the initial 'T' with the text form of the outward flag.
                        dr["isOutQty"] = CYDETOR.Data.Convert.BooleanToText(!isInQty);
                        
                    }
                }
            }
        }
        
    }
}
