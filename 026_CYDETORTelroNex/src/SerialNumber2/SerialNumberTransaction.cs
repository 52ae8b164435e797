/*
 * Finds the transaction lines that cover a given serial number of an item, across many document
 * types, and marks each row as outgoing or not. Callers obtain an instance from Create, which
 * supports only SQL Server and fills in the database setting and fiscal-year start date the
 * queries need. The public methods call the protected per-type query once for each document type,
 * in a fixed order, and all the results are added to one shared DataTable.
 * SerialNumberTransactionSQL runs the query for each type and then sets the isOutQty column of
 * that type's rows. The two fields are set only in Create.
 */
#region Using

using System;
using System.Text;
using System.Data;

using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Misc;

#endregion

namespace CYDETOR.TelroNex.SerialNumber2 {
    public class SerialNumberTransaction {
        /// <summary>
        /// Only DBServerType.MSSQL produces an instance. For any other server type,
        /// ThrowServerTypeNotSupportedException is called before the fields are assigned.
        /// </summary>
        public static SerialNumberTransaction Create(CYDETOR.Data.DBSetting dbSetting) {
            SerialNumberTransaction generator = null;
            if (dbSetting.ServerType == DBServerType.MSSQL) {
                generator = new SerialNumberTransaction.SerialNumberTransactionSQL();
            } else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // These assignments give the SQL queries their connection and their @StartDate value.
            // The fiscal-year start bounds every document type's query except OB.
            generator.myDBSetting = dbSetting;
            generator.myFiscalYearStartDate = FiscalYear.GetOrCreate(dbSetting).FiscalYearStartDate;
            return generator;
        }
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected DateTime myFiscalYearStartDate;
        /// <summary>
        /// The base version adds nothing to dt; only SerialNumberTransactionSQL fills it. Overrides
        /// add rows for one document type to the shared dt and must leave existing rows in place,
        /// because callers collect several types into the same table.
        /// </summary>
        protected virtual void GetDetailTransactionList(string itemCode, string SN, string docType, DataTable dt, Int64 dtlKey, bool ignoreTransfer) { }

        /// <summary>
        /// Collects rows for every listed document type into one table, in the order shown, so rows
        /// come grouped by type. OS is queried only when POSHelper reports the POS tables installed
        /// and enabled, because its query joins POS, POSDtl and POSTerminal.
        /// </summary>
        private DataTable GetDetailTransactionList(string itemCode, string SN, Int64 dtlkey, bool ignoreTransfer) {
            DataTable dt = new DataTable();
            this.GetDetailTransactionList(itemCode, SN, "DO", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "IV", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "CS", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "CN", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "DN", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "DR", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "CG", dt, dtlkey, ignoreTransfer);
            if (POSHelper.IsPOSTableInstalledAndEnable(this.myDBSetting)) {
                this.GetDetailTransactionList(itemCode, SN, "OS", dt, dtlkey, ignoreTransfer);    
            }
            this.GetDetailTransactionList(itemCode, SN, "GR", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "PI", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "CP", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "PR", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "GT", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "SG", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "SR", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "WO", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "AS", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "SA", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "SI", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "ST", dt, dtlkey, ignoreTransfer);
            this.GetDetailTransactionList(itemCode, SN, "OB", dt, dtlkey, ignoreTransfer);
            return dt;
        }


        /// <summary>
        /// Passes -1 as the detail key, so the query's DtlKey exclusion drops only rows whose
        /// DtlKey is -1. All other matching lines are returned.
        /// </summary>
        public DataTable GetDetailTransactionList(string itemCode, string SN, bool ignoreTransfer) {
            return this.GetDetailTransactionList(itemCode,SN,-1,ignoreTransfer);
        }

        /// <summary>
        /// Queries a narrower set of types than the full list: CG, OS, SG, ST and OB are left out.
        /// ignoreTransfer is set per type: CN, DR, PR and GT keep rows that carry a FromDocDtlKey,
        /// and all other types drop them. The line identified by dtlkey is excluded by the query's
        /// DtlKey filter.
        /// </summary>
        public DataTable GetDetailTransactionListForInvalidQty(string itemCode, string SN, Int64 dtlkey) {
            DataTable dt = new DataTable();
            this.GetDetailTransactionList(itemCode, SN, "DO", dt, dtlkey, true);
            this.GetDetailTransactionList(itemCode, SN, "IV", dt, dtlkey, true);
            this.GetDetailTransactionList(itemCode, SN, "CS", dt, dtlkey, true);
            this.GetDetailTransactionList(itemCode, SN, "CN", dt, dtlkey, false);
            this.GetDetailTransactionList(itemCode, SN, "DN", dt, dtlkey, true);
            this.GetDetailTransactionList(itemCode, SN, "DR", dt, dtlkey, false);
            this.GetDetailTransactionList(itemCode, SN, "GR", dt, dtlkey, true);
            this.GetDetailTransactionList(itemCode, SN, "PI", dt, dtlkey, true);
            this.GetDetailTransactionList(itemCode, SN, "CP", dt, dtlkey, true);
            this.GetDetailTransactionList(itemCode, SN, "PR", dt, dtlkey, false);
            this.GetDetailTransactionList(itemCode, SN, "GT", dt, dtlkey, false);
            this.GetDetailTransactionList(itemCode, SN, "SR", dt, dtlkey, true);
            this.GetDetailTransactionList(itemCode, SN, "WO", dt, dtlkey, true);
            this.GetDetailTransactionList(itemCode, SN, "AS", dt, dtlkey, true);
            this.GetDetailTransactionList(itemCode, SN, "SA", dt, dtlkey, true);
            this.GetDetailTransactionList(itemCode, SN, "SI", dt, dtlkey, true);
            return dt;
        }

        /// <summary>
        /// The SQL Server implementation, and the only subclass the factory creates.
        /// </summary>
        public class SerialNumberTransactionSQL : SerialNumberTransaction {
            protected override void GetDetailTransactionList(string itemCode, string SN, string docType, DataTable dt, Int64 dtlKey, bool ignoreTransfer) {
                string joinstr = "";
                string typestr = "";
                // Default extra columns with empty account fields. AS, SI, SR, WO, SA and OB keep
                // these because their cases never reassign labelstr.
                string labelstr = ",'' AS AccNo, '' As AccDescription ";
                // Limits lines to the current fiscal year by document date. Only the OB case
                // clears this filter.
                string fiscalYear = "AND A.DocDate>=@StartDate ";
                switch (docType) {
                    case "DO":
                        joinstr = "Left Outer Join DO ON A.DocKey = DO.DocKey Left Outer Join DODTL ON A.DtlKey = DODTL.DtlKey ";
                        typestr = " AND A.DocType = 'DO'";
                        labelstr = ",DO.DebtorCode AS AccNo, DO.DebtorName As AccDescription ";
                        break;
                    case "IV":
                        joinstr = "Left Outer Join IV ON A.DocKey = IV.DocKey Left Outer Join IVDTL ON A.DtlKey = IVDTL.DtlKey ";
                        typestr = " AND A.DocType = 'IV'";
                        labelstr = ",IV.DebtorCode AS AccNo, IV.DebtorName As AccDescription ";
                        break;
                    case "CS":
                        joinstr = "Left Outer Join CS ON A.DocKey = CS.DocKey Left Outer Join CSDTL ON A.DtlKey = CSDTL.DtlKey ";
                        typestr = " AND A.DocType = 'CS'";
                        labelstr = ",CS.DebtorCode AS AccNo, CS.DebtorName As AccDescription ";
                        break;
                    case "CN":
                        joinstr = "Left Outer Join CN ON A.DocKey = CN.DocKey Left Outer Join CNDTL ON A.DtlKey = CNDTL.DtlKey ";
                        typestr = " AND A.DocType = 'CN'";
                        labelstr = ",CN.DebtorCode AS AccNo, CN.DebtorName As AccDescription ";
                        break;
                    case "DN":
                        joinstr = "Left Outer Join DN ON A.DocKey = DN.DocKey Left Outer Join DNDTL ON A.DtlKey = DNDTL.DtlKey ";
                        typestr = " AND A.DocType = 'DN'";
                        labelstr = ",DN.DebtorCode AS AccNo, DN.DebtorName As AccDescription ";
                        break;
                    case "DR":
                        joinstr = "Left Outer Join DR ON A.DocKey = DR.DocKey Left Outer Join DRDTL ON A.DtlKey = DRDTL.DtlKey ";
                        typestr = " AND A.DocType = 'DR'";
                        labelstr = ",DR.DebtorCode AS AccNo, DR.DebtorName As AccDescription ";
                        break;
                    case "CG":
                        joinstr = "Left Outer Join CSGN ON A.DocKey = CSGN.DocKey Left Outer Join CSGNDTL ON A.DtlKey = CSGNDTL.DtlKey ";
                        typestr = " AND A.DocType = 'CG'";
                        labelstr = ", CSGN.DebtorCode AS AccNo, CSGN.DebtorName As AccDescription ";
                        break;
                    case "OS":
                        joinstr = "LEFT OUTER JOIN POS ON A.DocKey=POS.Dockey LEFT OUTER JOIN POSDtl ON A.DtlKey=POSDtl.DtlKey LEFT OUTER JOIN Debtor d ON d.AccNo=POS.DebtorCode LEFT OUTER JOIN POSTerminal t ON t.TerminalID=POS.TerminalID ";
                        typestr = " AND A.DocType='OS'";
                        // For OS, the POS created time and the terminal's outlet are selected as
                        // DocDate and Location, and the account description comes from the Debtor
                        // table's CompanyName.
                        labelstr = ", POS.CreatedTime AS DocDate, t.Outlet AS Location, POS.DebtorCode AS AccNo, d.CompanyName AS AccDescription ";
                        break;
                    case "GR":
                        joinstr = "Left Outer Join GR ON A.DocKey = GR.DocKey Left Outer Join GRDTL ON A.DtlKey = GRDTL.DtlKey ";
                        typestr = " AND A.DocType = 'GR'";
                        labelstr = ",GR.CreditorCode AS AccNo, GR.CreditorName As AccDescription ";
                        break;
                    case "PI":
                        joinstr = "Left Outer Join PI ON A.DocKey = PI.DocKey Left Outer Join PIDTL ON A.DtlKey = PIDTL.DtlKey ";
                        typestr = " AND A.DocType = 'PI'";
                        labelstr = ",PI.CreditorCode AS AccNo, PI.CreditorName As AccDescription ";
                        break;
                    case "CP":
                        joinstr = "Left Outer Join CP ON A.DocKey = CP.DocKey Left Outer Join CPDTL ON A.DtlKey = CPDTL.DtlKey ";
                        typestr = " AND A.DocType = 'CP'";
                        labelstr = ",CP.CreditorCode AS AccNo, CP.CreditorName As AccDescription ";
                        break;
                    case "PR":
                        joinstr = "Left Outer Join PR ON A.DocKey = PR.DocKey Left Outer Join PRDTL ON A.DtlKey = PRDTL.DtlKey ";
                        typestr = " AND A.DocType = 'PR'";
                        labelstr = ",PR.CreditorCode AS AccNo, PR.CreditorName As AccDescription ";
                        break;
                    case "GT":
                        joinstr = "Left Outer Join GT ON A.DocKey = GT.DocKey Left Outer Join GTDTL ON A.DtlKey = GTDTL.DtlKey ";
                        typestr = " AND A.DocType = 'GT'";
                        labelstr = ",GT.CreditorCode AS AccNo, GT.CreditorName As AccDescription ";
                        break;
                    case "SG":
                        joinstr = "Left Outer Join SupplierCSGN C ON A.DocKey = C.DocKey Left Outer Join SupplierCSGNDTL D ON A.DtlKey = D.DtlKey ";
                        typestr = " AND A.DocType = 'SG'";
                        labelstr = ", C.CreditorCode AS AccNo, C.CreditorName As AccDescription ";
                        break;
                    case "AS":
                        joinstr = "Left Outer Join ASM ON A.DocKey = ASM.DocKey LEFT OUTER JOIN ASMDTL ON ASM.DocKey = ASMDTL.DocKey AND A.DtlKey = ASMDTL.DtlKey ";
                        typestr = " AND A.DocType = 'AS'";
                        break;
                    case "SI":
                        joinstr = "Left Outer Join ISS ON A.DocKey = ISS.DocKey LEFT OUTER JOIN ISSDTL ON ISS.DocKey = ISSDTL.DocKey AND A.DtlKey = ISSDTL.DtlKey ";
                        typestr = " AND A.DocType = 'SI'";
                        break;
                    case "SR":
                        joinstr = "Left Outer Join RCV ON A.DocKey = RCV.DocKey LEFT OUTER JOIN RCVDTL ON RCV.DocKey = RCVDTL.DocKey AND A.DtlKey = RCVDTL.DtlKey ";
                        typestr = " AND A.DocType = 'SR'";
                        break;
                    case "WO":
                        joinstr = "Left Outer Join WOFF ON A.DocKey = WOFF.DocKey LEFT OUTER JOIN WOFFDTL ON WOFF.DocKey = WOFFDTL.DocKey AND A.DtlKey = WOFFDTL.DtlKey ";
                        typestr = " AND A.DocType = 'WO'";
                        break;
                    case "SA":
                        joinstr = "Left Outer Join ADJ ON A.DocKey = ADJ.DocKey LEFT OUTER JOIN ADJDTL ON ADJ.DocKey = ADJDTL.DocKey AND A.DtlKey = ADJDTL.DtlKey ";
                        typestr = " AND A.DocType = 'SA'";
                        break;
                    case "ST":
                        joinstr = "Left Outer Join XFER ON A.DocKey = XFER.DocKey LEFT OUTER JOIN XFERDTL ON XFER.DocKey = XFERDTL.DocKey AND A.DtlKey = XFERDTL.DtlKey ";
                        typestr = " AND A.DocType = 'ST'";
                        // Stock transfers report the destination location as Location, with empty
                        // account fields.
                        labelstr = ", XFER.ToLocation AS Location, '' AS AccNo, '' As AccDescription ";
                        break;
                    case "OB":
                        joinstr = "Left Outer Join ItemOpening C ON A.DtlKey = C.ItemOpeningKey ";
                        typestr = " AND A.DocType = 'OB'";
                        fiscalYear = "";
                        break;
                    default:
                        // Any document type not handled above raises ArgumentException with a
                        // localized message before any query runs.
                        throw new ArgumentException(CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidDocType));
                }
                string str;
                // The placeholders are filled as: {0} extra columns, {1} joins, {2} fiscal-year
                // filter, {3} type filter. The excluded detail line is skipped, but rows with a
                // null DtlKey are kept. A row matches when SN lies in its From..To range or equals
                // FromSerialNo. The length test keeps the string comparison sound: "A5" lies
                // between "A10" and "A99" as text but is rejected because its length differs.
                // isOutQty starts as 'T' and is overwritten below.
                str = "Select *, 'T' AS isOutQty {0} from SerialNoTrans A {1} where (A.DtlKey <> @DtlKey or a.dtlkey is null) AND A.ItemCode = @ItemCode and ((A.FromSerialNo <= @SN and A.ToSerialNo >= @SN) OR A.FromSerialNo = @SN ) AND A.Cancelled = 'F' {2}and len(@SN) = len(A.FromSerialNo) {3}";
                str = String.Format(str,labelstr, joinstr, fiscalYear, typestr);
                
                // When ignoreTransfer is set, rows that carry a FromDocDtlKey are left out.
                if (ignoreTransfer)
                    str += " AND A.FromDocDtlKey is null ";
                
                // The row count taken before loading shows whether this call added rows to the
                // shared table. The type's rows are marked only when it did.
                int rowsBefore = dt.Rows.Count;
                this.myDBSetting.LoadDataTable(dt, str, false,
                    new SqlParameter("@DtlKey", dtlKey),
                    new SqlParameter("@ItemCode", itemCode),
                    new SqlParameter("@SN", SN),
                    new SqlParameter("@StartDate", this.myFiscalYearStartDate));
                if (dt.Rows.Count > rowsBefore) {
                    // Selects every row of this document type in dt, not only the new ones. Both
                    // lists query each type once, so these are the rows just loaded. The type
                    // string goes through StringHelper.ToSingleQuoteString before entering the
                    // filter expression.
                    foreach (DataRow dr in dt.Select("DocType='" + StringHelper.ToSingleQuoteString(docType) + "'")) {
                        // The flag depends on the document type and the sign of Qty. Each row
                        // starts as invalid and becomes valid when Qty converts to a negative
                        // number.
                        bool isInvalid = true;
                        if (CYDETOR.Data.Convert.ToInt32(dr["Qty"]) < 0)
                            isInvalid = false;
                        // For these types the result is inverted, so a positive quantity counts as
                        // outgoing. For example, DO with Qty 3 gives isInvalid true, flipped to
                        // false, so isOutQty is true. GR with Qty 3 stays invalid, so isOutQty is
                        // false, while GR with Qty -3 gives true.
                        switch (docType) {
                            case "CS":   
                            case "AS":
                            case "WO":
                            case "OS":
                            case "SG":
                            case "CG":   
                            case "GT":
                            case "SI":
                            case "DO":
                            case "DN":
                            case "IV":
                            case "PR": isInvalid = !isInvalid; break;
                        }
                        // An AS row with no DtlKey is always marked not outgoing, whatever its
                        // quantity.
                        if (docType == "AS" && dr["DtlKey"] == DBNull.Value)
                            isInvalid = true;
                        // Writes the negation of isInvalid through BooleanToText, replacing the
                        // 'T' placeholder from the query.
                        dr["isOutQty"] = CYDETOR.Data.Convert.BooleanToText(!isInvalid);
                    }
                }
            }
        }
    }
}
