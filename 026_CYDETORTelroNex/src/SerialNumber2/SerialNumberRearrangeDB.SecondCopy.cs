/*
 * Rebuilds per-serial stock balances by replaying serial-number transaction rows, in document-date
 * order, into an in-memory table shaped like ItemSerialNoDtl. It also reports document lines whose
 * serial-number count disagrees with their quantity. ArrangeSerialNoDtl picks, per document type,
 * the direction and the counter (Qty or CsgnQty) to change. AddSerialNoDtlQty expands a
 * FromSerialNo..ToSerialNo range into single serials, reads the source line through
 * GetDocSourceInformation, and adds or updates one keyed row per serial; transfers go through
 * AdjustSerialNoDtlQtyForXFER, which debits the source location before crediting the destination.
 * AddSerialNoDtlQty writes BatchNo, AddValue and isRemove back onto the transaction row when those
 * columns exist, and BuildItemSerialNoTable reads them, so a row must be arranged before it is
 * built.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ApplicationStartUp;
using CYDETOR.TelroNex.ARAP.ARAP;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.SerialNumber2 {
    public class SerialNumberRearrangeDB{
        /// <summary>
        /// Receives one error line, already ending in CR LF, when a document type or a transfer
        /// header cannot be processed or a source-document query throws.
        /// </summary>
        public delegate void WriteErrorLogDelegate(string msg);

        /// <summary>
        /// All SQL in the class runs through this setting, and the same setting is used to fetch
        /// the cached user and fiscal-year objects in the constructors.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Null when the one-argument constructor was used; the error paths that use it check for
        /// null and fall back to AppMessage dialogs, except GetDocSourceInformation, which then
        /// only rethrows.
        /// </summary>
        private WriteErrorLogDelegate myErrorLogWriter;
        /// <summary>
        /// Target of BuildItemSerialNoTable when it is not saving to the database, looked up with
        /// Rows.Find on ItemCode, SerialNumber, BatchNo in that order. Both GetAvailable methods
        /// reset it to null, after which BuildItemSerialNoTable does nothing until DataTableItemSN
        /// is set again.
        /// </summary>
        private DataTable myDtblItemSN;
        /// <summary>
        /// Lower date bound for GetAvailableSNByDocDate: transactions dated before it count only
        /// when their DocType is OB.
        /// </summary>
        private DateTime myFiscalYearStartDate;
        /// <summary>
        /// Supplies MainLocation, the fallback location used when a source document line carries a
        /// blank location.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        #region Constructors
        /// <summary>
        /// Without an error writer, processing errors are shown as dialogs. The fiscal-year start
        /// is copied into a field here, so it stays fixed for the life of the instance.
        /// </summary>
        public SerialNumberRearrangeDB(DBSetting dbSetting){
            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myFiscalYearStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting).FiscalYearStartDate;
        }

        /// <summary>
        /// Errors are passed to errorLogWriter as text lines instead of being shown as dialogs.
        /// </summary>
        public SerialNumberRearrangeDB(DBSetting dbSetting, WriteErrorLogDelegate errorLogWriter) {
            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myFiscalYearStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting).FiscalYearStartDate;
            myErrorLogWriter = errorLogWriter;
        }
        #endregion

        /// <summary>
        /// Write-only. The table supplied here needs a primary key of ItemCode, SerialNumber,
        /// BatchNo, because BuildItemSerialNoTable calls Rows.Find with those three values in that
        /// order.
        /// </summary>
        public DataTable DataTableItemSN {
            set { myDtblItemSN = value; }
        }

        /// <summary>
        /// Applies one SerialNoTrans row to dtblSerialNoDtl. The arguments passed on are (isAddQty,
        /// depandDocQty, location, isUpdateQty, isUpdateCsgnQty, fromLocation). The groups below
        /// differ only in sign and in which counter they touch, and an empty location means the
        /// source line's own location is used.
        /// </summary>
        public void ArrangeSerialNoDtl(DataRow snTransRow, DataTable dtblSerialNoDtl) {
            switch (snTransRow["DocType"].ToString()) {
                // These types always add one to Qty per serial, whatever the sign of the document
                // quantity, because depandDocQty is false.
                case "CN":
                case "CP":
                case "GR":
                case "SR":
                case "DR":
                    this.AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, true, false, "", true, false, "");
                    break;
                // These types always subtract one from Qty per serial.
                case "DO":
                case "GT":
                case "PR":
                case "SI":
                case "WO":
                    // Example: a DO line with two serials lowers each serial's Qty by 1 at its
                    // location, and creates a row at -1 for a serial not seen before.
                    this.AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, false, false, "", true, false, "");
                    break;
                // The direction comes from the transaction's Remarks: exactly "Return" adds, and
                // any other text subtracts.
                case "OS":
                    if (snTransRow["Remarks"].ToString() == "Return") {
                        this.AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, true, false, "", true, false, "");
                    } else {
                        this.AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, false, false, "", true, false, "");
                    }
                    break;
                // A row with no DtlKey is a header-level AS transaction, which
                // GetDocSourceInformation reads from ASM by DocKey, and it adds. A row with a
                // DtlKey refers to a detail line and subtracts.
                case "AS":
                    if (snTransRow["DtlKey"] == DBNull.Value) {
                        this.AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, true, false, "", true, false, "");
                    } else {
                        this.AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, false, false, "", true, false, "");
                    }
                    break;
                // The sign follows the document quantity through the short overload. For IV, CS
                // and DN a positive quantity subtracts; for SA, PI and OB a negative quantity
                // subtracts. Example: an SA line of -2 gives -1 per serial, and an SA line of 3
                // gives +1.
                case "SA":
                case "CS":
                case "DN":
                case "IV":
                case "PI":
                case "OB":
                    this.AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl);
                    break;
                // A transfer touches two locations, so it is handled separately.
                case "ST":
                    this.AdjustSerialNoDtlQtyForXFER(snTransRow, dtblSerialNoDtl);
                    break;
                case "SG":    //Supplier Consignment Note (Purchase returen)
                    // Consignment types change CsgnQty instead of Qty. isAddQty is not consulted
                    // in that branch: a positive document quantity gives -1, and zero or negative
                    // gives +1.
                    this.AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, true, true, "", false, true, "");
                    break;
                case "CG":    //Debtor Consignment Note (Sales returen)
                    this.AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, false, true, "", false, true, "");
                    break;
                // Unknown types leave the table unchanged and only report the type code.
                default:
                    if (myErrorLogWriter != null) {
                        myErrorLogWriter((Localizer.GetString(SerialNumber2StringId.ErrorMessage_UnableProcessDocType, snTransRow["DocType"].ToString()) + "\r\n"));
                    } else {
                        AppMessage.ShowErrorMessage(Localizer.GetString(SerialNumber2StringId.ErrorMessage_UnableProcessDocType, snTransRow["DocType"].ToString()));
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns rows shaped like ItemSerialNoDtl, plus BatchNo, for serials with a nonzero Qty
        /// balance from transactions dated before docDate. Results can be limited to the given item
        /// codes and to one location; an empty itemCode array means all items, and an empty
        /// location means all locations. Returns null when no transaction qualifies.
        /// </summary>
        public DataTable GetAvailableSNByDocDate(string[] itemCode, DateTime docDate, string location) {
            DataTable dtblResult = null;
            // Clearing the item serial table makes BuildItemSerialNoTable do nothing until
            // DataTableItemSN is set again.
            myDtblItemSN = null;
            try {
                // The window is [fiscal-year start, docDate) plus every OB row dated before the
                // fiscal-year start. Rows that have a FromDocDtlKey are dropped only for IV, CS,
                // PI and CP. The order by DocDate matters, because each row's effect and the cost
                // carried into new rows are applied in sequence; {0} receives either the item
                // filter or nothing.
                string strSQL = "SELECT * FROM SerialNoTrans WHERE Cancelled='F' AND (FromDocDtlKey IS NULL OR DocType NOT IN('IV','CS','PI','CP')) AND (DocDate>=? OR (DocType='OB' AND DocDate<?)) AND DocDate<? {0}ORDER BY DocDate";
                DataTable dtblSerialNoTrans = null;
                if (itemCode.Length > 0) {
                    // The item codes are packed into one string and passed as a single parameter
                    // to the List2 function in the query.
                    string items = StringHelper.ToList2String(itemCode);
                    strSQL = String.Format(strSQL, "AND ItemCode IN (SELECT * FROM List2(?))");
                    // The parameters are positional: the fiscal start for DocDate>=?, the fiscal
                    // start again for the OB DocDate<?, then docDate, then the item list.
                    dtblSerialNoTrans = myDBSetting.GetDataTable(strSQL, false, new object[] { myFiscalYearStartDate, myFiscalYearStartDate, docDate, items });
                } else {
                    string items = StringHelper.ToList2String(itemCode);
                    strSQL = String.Format(strSQL, "");
                    dtblSerialNoTrans = myDBSetting.GetDataTable(strSQL, false, new object[] { myFiscalYearStartDate, myFiscalYearStartDate, docDate });
                }
                // TOP 0 returns no rows, only ItemSerialNoDtl's columns, and this empty table
                // becomes the accumulator.
                dtblResult = myDBSetting.GetDataTable("SELECT top 0 * FROM ItemSerialNoDtl", true);
                // Null, not an empty table, signals that no transaction qualified.
                if (dtblSerialNoTrans.Rows.Count == 0) { return null; }

                // Adding BatchNo and the four-column key makes AddSerialNoDtlQty take its BatchNo
                // Find branch, whose value order must match this key order. A missing batch is
                // stored as "" (what DBNull.ToString() gives), because primary-key columns of a
                // DataTable cannot hold null.
                dtblResult.Columns.Add(new DataColumn("BatchNo", Type.GetType("System.String")));
                #region PrimaryKey
                dtblResult.PrimaryKey = new DataColumn[] {dtblResult.Columns["SerialNumber"],
                                                          dtblResult.Columns["ItemCode"],
                                                          dtblResult.Columns["Location"],
                                                          dtblResult.Columns["BatchNo"]};
                #endregion
                // Replays the transactions in the query's date order; each one adds or subtracts
                // one per serial at its location.
                foreach (DataRow row in dtblSerialNoTrans.Rows) {
                    ArrangeSerialNoDtl(row, dtblResult);
                }

                // Select() returns a snapshot array, so deleting inside the loop does not disturb
                // enumeration. A row is kept only when Qty is nonzero and, if location is given,
                // its Location compares equal, case-sensitively. Example: a serial received by GR
                // (+1) and later sold on an IV line of quantity 1 (-1) nets to 0 and is removed.
                foreach (DataRow row in dtblResult.Select()) {
                    if (CYDETOR.Data.Convert.ToInt64(row["Qty"]) != 0) {
                        if (!(location == "")) {
                            if (string.Compare(location, (row["Location"].ToString())) != 0) {
                                row.Delete();
                            }
                        }
                    } else {
                        row.Delete();
                    }
                }
                // AcceptChanges removes the rows marked deleted, so callers see only the remaining
                // balances.
                dtblResult.AcceptChanges();
            } catch (System.Data.SqlClient.SqlException x) {
                DataError.HandleSqlException(x);
            }
            return dtblResult;
        }

        /// <summary>
        /// Same replay as GetAvailableSNByDocDate, but only over CG and SG transactions up to and
        /// including docDate, with no fiscal-year lower bound, and keeping the rows whose CsgnQty
        /// is nonzero.
        /// </summary>
        public DataTable GetAvailableCsgnSNByDocDate(string[] itemCode, DateTime docDate, string location) {
            DataTable dtblResult = null;
            myDtblItemSN = null;
            try {
                string strSQL = "SELECT * FROM SerialNoTrans WHERE Cancelled='F' AND DocType IN('CG','SG') AND DocDate<=? {0}ORDER BY DocDate";
                DataTable dtblSerialNoTrans = null;
                if (itemCode.Length > 0) {
                    string items = StringHelper.ToList2String(itemCode);
                    strSQL = String.Format(strSQL, "AND ItemCode IN (SELECT * FROM List2(?))");
                    dtblSerialNoTrans = myDBSetting.GetDataTable(strSQL, false, new object[] { docDate, items });
                } else {
                    string items = StringHelper.ToList2String(itemCode);
                    strSQL = String.Format(strSQL, "");
                    dtblSerialNoTrans = myDBSetting.GetDataTable(strSQL, false, new object[] { docDate });
                }
                dtblResult = myDBSetting.GetDataTable("SELECT top 0 * FROM ItemSerialNoDtl", true);
                // The check comes after the template query, so a period with no transactions
                // returns null rather than an empty table.
                if (dtblSerialNoTrans.Rows.Count == 0) { return null; }

                dtblResult.Columns.Add(new DataColumn("BatchNo", Type.GetType("System.String")));
                // The three extra columns widen the key to six. That switches AddSerialNoDtlQty to
                // its extended Find and lets it fill DebtorCreditorCode, BranchCode and Type ('D'
                // for CG, 'C' otherwise), so the same serial keeps a separate balance per debtor
                // or creditor and branch.
                dtblResult.Columns.Add(new DataColumn("DebtorCreditorCode", Type.GetType("System.String")));
                dtblResult.Columns.Add(new DataColumn("BranchCode", Type.GetType("System.String")));
                dtblResult.Columns.Add(new DataColumn("Type", Type.GetType("System.String")));
                dtblResult.PrimaryKey = new DataColumn[] {dtblResult.Columns["SerialNumber"],
                                                          dtblResult.Columns["ItemCode"],
                                                          dtblResult.Columns["Location"],
                                                          dtblResult.Columns["BatchNo"],
                                                          dtblResult.Columns["DebtorCreditorCode"],
                                                          dtblResult.Columns["BranchCode"]};
                // Each CG or SG row adjusts CsgnQty on the row for its party and branch.
                foreach (DataRow row in dtblSerialNoTrans.Rows) {
                    ArrangeSerialNoDtl(row, dtblResult);
                }

                // The filter is on CsgnQty, because consignment rows leave Qty at 0.
                foreach (DataRow row in dtblResult.Select()) {
                    if (CYDETOR.Data.Convert.ToInt64(row["CsgnQty"]) != 0) {
                        if (!(location == "")) {
                            if (string.Compare(location, (row["Location"].ToString())) != 0) {
                                row.Delete();
                            }
                        }
                    } else {
                        row.Delete();
                    }
                }
                dtblResult.AcceptChanges();
            } catch (System.Data.SqlClient.SqlException x) {
                DataError.HandleSqlException(x);
            }
            return dtblResult;
        }

        /// <summary>
        /// Lists document lines dated before DocDate whose serial-number count differs from the
        /// absolute line quantity, plus serial-tracked lines that have no serial transactions at
        /// all. Returns null when SerialNoTrans has no qualifying rows; in that case the
        /// unassigned-line search is not run either.
        /// </summary>
        public DataTable GetQtyNoMatchSNTrans(DateTime DocDate) {
            DataTable dtblResult = null;
            try {
                // One row per document line, or per AS header when DtlKey is null, with SUM(Count)
                // as the number of serials. DocNo and Qty are placeholders and IsMatched starts as
                // 'T'; GetDocSourceQty fills them only on a mismatch.
                string strSQL = "SELECT DocType, '' AS DocNo, DocDate, ItemCode, DocKey, DtlKey, SUM(Count) AS SerialNumberQty, 0 AS Qty, 'T' AS IsMatched " +
                        "FROM SerialNoTrans WHERE Cancelled='F' AND (FromDocDtlKey IS NULL OR DocType NOT IN('IV','CS','PI','CP')) " +
                        "AND DocDate<? GROUP BY DocType, DocDate, ItemCode, DocKey, DtlKey ORDER BY DocDate";
                dtblResult = myDBSetting.GetDataTable(strSQL, false, DocDate);
                if (dtblResult.Rows.Count == 0) { return null; }
                // Header-level rows pass -1 as dtlKey, which GetDocSourceQty treats as the AS
                // header case.
                foreach (DataRow row in dtblResult.Rows) {
                    if (row["DtlKey"] == DBNull.Value) {
                        GetDocSourceQty(row["DocType"].ToString(), -1, CYDETOR.Data.Convert.ToInt64(row["DocKey"]), row);
                    } else {
                        GetDocSourceQty(row["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["DtlKey"]), CYDETOR.Data.Convert.ToInt64(row["DocKey"]), row);
                    }
                }

                // Appended rows arrive already marked 'F' with SerialNumberQty 0, so the deletion
                // below keeps them.
                GetUnassignedSNDoc(dtblResult, DocDate);
                // Deleting the matched rows leaves only the discrepancies.
                foreach (DataRow row in dtblResult.Select("isMatched='T'")) {
                    row.Delete();
                }
                // Every remaining row was either flagged by GetDocSourceQty or appended, so its
                // DocNo and Qty are filled; the key and flag columns are no longer needed.
                dtblResult.Columns.Remove("DocKey");
                dtblResult.Columns.Remove("DtlKey");
                dtblResult.Columns.Remove("isMatched");
                dtblResult.AcceptChanges();
            } catch (System.Data.SqlClient.SqlException x) {
                DataError.HandleSqlException(x);
            }
            return dtblResult;
        }

        #region Private methods
        /// <summary>
        /// Short form for the quantity-signed types: the sign follows the document quantity, Qty is
        /// updated, and the source line's own location is used.
        /// </summary>
        private void AddSerialNoDtlQty(DataRow SerialNoTransRow, DataTable dtblSerialNoDtl){
            AddSerialNoDtlQty(SerialNoTransRow, dtblSerialNoDtl, false, true, "", true, false, "");
        }

        /// <summary>
        /// Adds addValue (+1 or -1) to Qty or CsgnQty on one row per serial in the
        /// FromSerialNo..ToSerialNo range, creating rows as needed. A non-empty location overrides
        /// the source line's location, and a non-empty fromLocation makes the cost come from the
        /// same serial's row at that location. Returns without changes when the source line is not
        /// found.
        /// </summary>
        private void AddSerialNoDtlQty(DataRow SerialNoTransRow, DataTable dtblSerialNoDtl, bool isAddQty, bool depandDocQty, string location, bool isUpdateQty, bool isUpdateCsgnQty, string fromLocation) {
            string itemCode = SerialNoTransRow["ItemCode"].ToString();

            // A single serial unless ToSerialNo is non-blank, in which case SerialNumberHelper
            // computes the size of the range.
            long SNcount = 1;
            if (SerialNoTransRow["ToSerialNo"].ToString().Trim().Length > 0) {
                SNcount = SerialNumberHelper.GetCount(SerialNoTransRow["FromSerialNo"].ToString(), SerialNoTransRow["ToSerialNo"].ToString(), true);
            }

            string sPrefix = "", sNo = "";
            long lNo = 0;
            // Splitting FromSerialNo into prefix, numeric text and numeric value lets the later
            // serials in the range be built from lNo plus the loop index.
            SerialNumberHelper.GetPrefixNumberPostfix(SerialNoTransRow["FromSerialNo"].ToString(), out sPrefix, out sNo, out lNo);

            int qty;
            string location1;
            object batchNo = DBNull.Value;
            object branchCode = DBNull.Value;
            string debtorCreditorCode;
            DBDecimal cost;
            bool hvFoundedSourceDoc;
            #region GetDocSourceInformation
            // A null DtlKey means a header-level transaction; -1 tells GetDocSourceInformation to
            // read by DocKey, as it does for AS.
            if (SerialNoTransRow["DtlKey"] == DBNull.Value) {
                GetDocSourceInformation(SerialNoTransRow["DocType"].ToString(), -1, CYDETOR.Data.Convert.ToInt64(SerialNoTransRow["DocKey"]),
                     out location1, out qty, out batchNo, out cost, out hvFoundedSourceDoc, out branchCode, out debtorCreditorCode);
            } else {
                GetDocSourceInformation(SerialNoTransRow["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(SerialNoTransRow["DtlKey"]), CYDETOR.Data.Convert.ToInt64(SerialNoTransRow["DocKey"]),
                    out location1, out qty, out batchNo, out cost, out hvFoundedSourceDoc, out branchCode, out debtorCreditorCode);
            }
            #endregion
            // When the source line is missing, the transaction is flagged isRemove 'T' if that
            // column exists, which makes BuildItemSerialNoTable skip it, and no balance changes.
            if (!hvFoundedSourceDoc) {
                if (SerialNoTransRow.Table.Columns.Contains("isRemove")) {
                    SerialNoTransRow["isRemove"] = 'T';
                }
                return;
            }

            // Copies the source line's batch onto the transaction row; BuildItemSerialNoTable
            // later reads BatchNo from there.
            if (SerialNoTransRow.Table.Columns.Contains("BatchNo")) {
                SerialNoTransRow["BatchNo"] = batchNo;
            }

            // A blank location on the source line falls back to the user's main location, and only
            // when the caller left location empty.
            if (location == "") {
                if (location1.Trim().Length == 0) {
                    location1 = myUserAuthentication.MainLocation;
                }
                location = location1;
            }

            // addValue rules. With isUpdateQty and depandDocQty, IV, CS and DN subtract when qty >
            // 0, and other types subtract when qty < 0. With isUpdateQty alone, isAddQty decides.
            // With isUpdateCsgnQty, CG and SG subtract when qty > 0. A zero qty gives +1 wherever
            // the sign depends on qty.
            int addValue = 1;
            if (isUpdateQty == true) {
                if (depandDocQty) {
                    string s = SerialNoTransRow["DocType"].ToString();
                    if (s == "IV" || s == "CS" || s == "DN") {
                        if (qty > 0) { addValue = -1; }
                    } else {
                        if (qty < 0) { addValue = -1; }
                    }
                } else {
                    if (isAddQty == false) { addValue = -1; }
                }
            } else if (isUpdateCsgnQty == true) {
                // This doc type comparison ignores case, unlike the other type checks; types other
                // than CG and SG keep +1.
                if (string.Compare("CG", SerialNoTransRow["DocType"].ToString(), true) == 0) {
                    if (qty > 0) { addValue = -1; } else { addValue = 1; }
                } else if (string.Compare("SG", SerialNoTransRow["DocType"].ToString(), true) == 0) {
                    if (qty > 0) { addValue = -1; } else { addValue = 1; }
                }
            }
            // Recorded so that BuildItemSerialNoTable can tell incoming (+1) rows, which may set
            // DocDate, from outgoing ones.
            if (SerialNoTransRow.Table.Columns.Contains("AddValue")) {
                SerialNoTransRow["AddValue"] = addValue;
            }
            // Example: a range of three serials runs indexes 0, 1 and 2. Index 0 uses FromSerialNo
            // as stored; indexes 1 and 2 are built from lNo + 1 and lNo + 2, together with the
            // prefix, the numeric text and the original string length.
            for (int SNNoIndex = 0; SNNoIndex < SNcount; SNNoIndex++) {
                string SN;
                if (SNNoIndex == 0) {
                    SN = SerialNoTransRow["FromSerialNo"].ToString();
                } else {
                    SN = SerialNumberHelper.GetSNNumberInString(SerialNoTransRow["FromSerialNo"].ToString().Length, sPrefix, sNo, lNo + SNNoIndex);
                }

                DataRow rowFound = null;
                bool hasBatchNoColumn = false;
                bool extendedTable = false;
                // The key values passed depend on the target table's columns, and their order must
                // match its primary key: SerialNumber, ItemCode, Location, then BatchNo, then
                // DebtorCreditorCode and BranchCode for the consignment table. Batch and branch
                // are converted to strings, so DBNull becomes "".
                if (dtblSerialNoDtl.Columns.Contains("BatchNo")) {
                    hasBatchNoColumn  = true;
                    if (dtblSerialNoDtl.Columns.Contains("BranchCode") && dtblSerialNoDtl.Columns.Contains("DebtorCreditorCode")) {
                        extendedTable = true;
                        rowFound = dtblSerialNoDtl.Rows.Find(new object[] { SN, itemCode, location, batchNo.ToString(), debtorCreditorCode, branchCode.ToString() });
                    } else {
                        rowFound = dtblSerialNoDtl.Rows.Find(new object[] {SN, itemCode, location, batchNo.ToString()});
                    }
                } else {
                    rowFound = dtblSerialNoDtl.Rows.Find(new object[] { SN, itemCode, location });
                }

                #region look for cost from fromLocation
                DataRow rowFound2 = null;
                // Only the transfer-in call passes fromLocation. The serial's row at the source
                // location then supplies the cost, replacing the document cost; if that row is not
                // found, the document cost stays.
                if (fromLocation != "") {
                    if (hasBatchNoColumn) {
                        rowFound2 = dtblSerialNoDtl.Rows.Find(new object[] { SN, itemCode, fromLocation, batchNo.ToString()});
                    } else {
                        rowFound2 = dtblSerialNoDtl.Rows.Find(new object[] { SN, itemCode, fromLocation });
                    }
                }
                if (rowFound2 != null) {
                    cost = CYDETOR.Data.Convert.ToDBDecimal(rowFound2["cost"]);
                }
                #endregion
                // For a new serial at this location, the counter not being updated starts at 0 and
                // the other starts at addValue, so a first outgoing transaction produces -1.
                if (rowFound == null) {
                    DataRow row;
                    row = dtblSerialNoDtl.NewRow();
                    row["ItemCode"] = itemCode;
                    row["SerialNumber"] = SN;
                    row["Location"] = location;
                    if (hasBatchNoColumn) {
                        row["BatchNo"] = batchNo.ToString();
                    }
                    if (extendedTable) {
                        row["DebtorCreditorCode"] = debtorCreditorCode.ToString();
                        row["BranchCode"] = branchCode.ToString();
                        // Type records which consignment side created the row; it is set only when
                        // the row is created.
                        if (SerialNoTransRow["DocType"].ToString() == "CG") {
                            row["Type"] = 'D';
                        } else {
                            row["Type"] = 'C';
                        }
                    }

                    if (isUpdateQty) {
                        row["Qty"] = addValue;
                        row["CsgnQty"] = 0;
                    } else if (isUpdateCsgnQty) {
                        row["Qty"] = 0;
                        row["CsgnQty"] = addValue;
                    }

                    //Down pass cost
                    if (cost != DBNull.Value && cost != null) {
                        row["Cost"] = System.Convert.ToDecimal((decimal)cost);
                    } else {
                        row["Cost"] = 0; //For transfer in
                    }

                    dtblSerialNoDtl.Rows.Add(row);
                } else {
                    // On an existing row, each later transaction that carries a cost overwrites
                    // it, except IV, DN and CS, which never replace it. The counter then moves by
                    // addValue. Example: Qty 1 plus an outgoing -1 gives 0.
                    bool hv_updateCost = true;
                    if (cost == DBNull.Value || cost == null) {
                        hv_updateCost = false;
                    }

                    if (SerialNoTransRow["DocType"].ToString() == "IV" || SerialNoTransRow["DocType"].ToString() == "DN" || SerialNoTransRow["DocType"].ToString() == "CS") {
                        hv_updateCost = false;
                    }
                    if (hv_updateCost) {
                        rowFound["Cost"] = System.Convert.ToDecimal((decimal)cost);
                    }

                    if (isUpdateQty) {
                        rowFound["Qty"] = CYDETOR.Data.Convert.ToInt32(rowFound["Qty"]) + addValue;
                    } else if (isUpdateCsgnQty) {
                        rowFound["CsgnQty"] = CYDETOR.Data.Convert.ToInt32(rowFound["CsgnQty"]) + addValue;
                    }
                }
            }
        }


        /// <summary>
        /// Makes sure ItemSerialNoDtl in the database has a row for each serial in the
        /// transaction's range at the source location, when the source line is found. Missing rows
        /// are inserted with zero Qty, CsgnQty and Cost; existing rows are left untouched, and the
        /// lookup ignores BatchNo.
        /// </summary>
        public void AddSerialNoToSNDtlTableBeforeYearEndTransaction(DataRow SerialNoTransRow) {
            string itemCode = SerialNoTransRow["ItemCode"].ToString();

            long SNcount = 1;
            if (SerialNoTransRow["ToSerialNo"].ToString().Trim().Length > 0) {
                SNcount = SerialNumberHelper.GetCount(SerialNoTransRow["FromSerialNo"].ToString(), SerialNoTransRow["ToSerialNo"].ToString(), true);
            }

            string sPrefix = "", sNo = "";
            long lNo = 0;
            SerialNumberHelper.GetPrefixNumberPostfix(SerialNoTransRow["FromSerialNo"].ToString(), out sPrefix, out sNo, out lNo);

            int qty;
            string location;
            object batchNo = DBNull.Value;
            object branchCode = DBNull.Value;
            string debtorCreditorCode;
            DBDecimal cost;
            bool hvFoundedSourceDoc;
            #region GetDocSourceInformation
            if (SerialNoTransRow["DtlKey"] == DBNull.Value) {
                GetDocSourceInformation(SerialNoTransRow["DocType"].ToString(), -1, CYDETOR.Data.Convert.ToInt64(SerialNoTransRow["DocKey"]),
                     out location, out qty, out batchNo, out cost, out hvFoundedSourceDoc, out branchCode, out debtorCreditorCode);
            } else {
                GetDocSourceInformation(SerialNoTransRow["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(SerialNoTransRow["DtlKey"]), CYDETOR.Data.Convert.ToInt64(SerialNoTransRow["DocKey"]),
                    out location, out qty, out batchNo, out cost, out hvFoundedSourceDoc, out branchCode, out debtorCreditorCode);
            }
            #endregion
            // Same isRemove marking as AddSerialNoDtlQty, so later steps skip a transaction whose
            // source line is gone.
            if (!hvFoundedSourceDoc) {
                if (SerialNoTransRow.Table.Columns.Contains("isRemove")) {
                    SerialNoTransRow["isRemove"] = 'T';
                }
                return;
            }

            if (SerialNoTransRow.Table.Columns.Contains("BatchNo")) {
                SerialNoTransRow["BatchNo"] = batchNo;
            }

            // A blank source location falls back to the user's main location, the same choice
            // AddSerialNoDtlQty makes, so both write the same Location key.
            if (location.Trim().Length == 0) {
                location = myUserAuthentication.MainLocation;
            }

            // Uses the same range expansion as AddSerialNoDtlQty, so both produce the same serial
            // strings.
            for (int SNNoIndex = 0; SNNoIndex < SNcount; SNNoIndex++) {
                string SN;
                if (SNNoIndex == 0) {
                    SN = SerialNoTransRow["FromSerialNo"].ToString();
                } else {
                    SN = SerialNumberHelper.GetSNNumberInString(SerialNoTransRow["FromSerialNo"].ToString().Length, sPrefix, sNo, lNo + SNNoIndex);
                }

                // Runs one query per serial, with positional parameters in SerialNumber, ItemCode,
                // Location order.
                if (myDBSetting.GetFirstDataRow("SELECT * FROM ItemSerialNoDtl WHERE SerialNumber=? AND ItemCode=? AND Location=?", new object[] { SN, itemCode, location }) == null) {
                    myDBSetting.ExecuteNonQuery("INSERT INTO ItemSerialNoDtl(ItemCode, SerialNumber, Location, Qty, CsgnQty, Cost) VALUES(?,?,?,?,?,?)",
                                         new object[] { itemCode, SN, location, 0, 0, 0 });
                }
            }
        }

        /// <summary>
        /// Builds item serial master records (ItemSerialNo) from an arranged transaction row,
        /// either directly in the database or in the table set through DataTableItemSN. The row
        /// must have IsRemove, BatchNo, DocDate and the descriptive columns; AddSerialNoDtlQty
        /// fills BatchNo, and IsRemove when the source line is missing.
        /// </summary>
        public void BuildItemSerialNoTable(DataRow SerialNoTransRow, bool isSaveToDB) {
            // Nothing happens when no item table is set, even if isSaveToDB is true, or when the
            // source line was not found.
            if (myDtblItemSN == null || SerialNoTransRow["IsRemove"].ToString() == "T") { return; }

            string itemCode = SerialNoTransRow["ItemCode"].ToString();
            // A missing batch stays DBNull rather than "", because it is written to ItemSerialNo
            // as it is.
            object batchNo = SerialNoTransRow["BatchNo"];
            long SNcount = 1;
            if (SerialNoTransRow["ToSerialNo"].ToString().Trim().Length > 0) {
                SNcount = SerialNumberHelper.GetCount(SerialNoTransRow["FromSerialNo"].ToString(), SerialNoTransRow["ToSerialNo"].ToString(), true);
            }

            string sPrefix = "", sNo = "";
            long lNo = 0;
            SerialNumberHelper.GetPrefixNumberPostfix(SerialNoTransRow["FromSerialNo"].ToString(), out sPrefix, out sNo, out lNo);

            for (int SNNoIndex = 0; SNNoIndex < SNcount; SNNoIndex++) {
                string SN;
                if (SNNoIndex == 0) {
                    SN = SerialNoTransRow["FromSerialNo"].ToString();
                } else {
                    SN = SerialNumberHelper.GetSNNumberInString(SerialNoTransRow["FromSerialNo"].ToString().Length, sPrefix, sNo, lNo + SNNoIndex);
                }

                DataRow rowFound = null;
                // The SQL needs IS NULL for a missing batch, because BatchNo=? never matches NULL.
                if (isSaveToDB) {
                    if (batchNo == DBNull.Value) {
                        rowFound = myDBSetting.GetFirstDataRow("SELECT * FROM ItemSerialNo WHERE ItemCode=? AND SerialNumber=? AND BatchNo IS NULL", itemCode, SN);
                    } else {
                        rowFound = myDBSetting.GetFirstDataRow("SELECT * FROM ItemSerialNo WHERE ItemCode=? AND SerialNumber=? AND BatchNo=?", itemCode, SN, batchNo);
                    }
                } else {
                    // The Find values follow the item table's key order: ItemCode, SerialNumber,
                    // BatchNo.
                    rowFound = myDtblItemSN.Rows.Find(new object[] { itemCode, SN, batchNo });
                }
                if (rowFound != null) {
                    // For a serial that already exists, only incoming rows (AddValue > 0) touch
                    // DocDate, and only to fill it when empty or move it earlier. Example: stored
                    // day 10 and an incoming transaction on day 4 gives day 4; a later incoming
                    // transaction on day 12 leaves day 4.
                    if (SerialNoTransRow.Table.Columns.Contains("AddValue") && CYDETOR.Data.Convert.ToInt16(SerialNoTransRow["AddValue"]) > 0) {
                        if (rowFound["DocDate"] == DBNull.Value || (SerialNoTransRow["DocDate"] != DBNull.Value && DateTime.Compare(System.Convert.ToDateTime(rowFound["DocDate"]), System.Convert.ToDateTime(SerialNoTransRow["DocDate"])) > 0)) {
                            if (isSaveToDB) {
                                if (batchNo == DBNull.Value) {
                                    myDBSetting.ExecuteNonQuery("UPDATE ItemSerialNo SET DocDate=? WHERE ItemCode=? AND SerialNumber=? AND BatchNo IS NULL",
                                        SerialNoTransRow["DocDate"], itemCode, SN);
                                } else {
                                    myDBSetting.ExecuteNonQuery("UPDATE ItemSerialNo SET DocDate=? WHERE ItemCode=? AND SerialNumber=? AND BatchNo=?",
                                        SerialNoTransRow["DocDate"], itemCode, SN, batchNo);
                                }
                            } else {
                                rowFound["DocDate"] = SerialNoTransRow["DocDate"];
                            }
                        }
                    }
                } else {
                    // A new serial takes DocDate from an incoming row, or from any row when there
                    // is no AddValue column; an outgoing first sighting stores DBNull.
                    object docDate = DBNull.Value;
                    if (SerialNoTransRow.Table.Columns.Contains("AddValue")) {
                        if (CYDETOR.Data.Convert.ToInt16(SerialNoTransRow["AddValue"]) > 0) {
                            docDate = SerialNoTransRow["DocDate"];
                        }
                    } else {
                        docDate = SerialNoTransRow["DocDate"];
                    }
                    if (isSaveToDB) {
                        // The descriptive fields come from whichever transaction first creates the
                        // serial; later rows update only DocDate.
                        myDBSetting.ExecuteNonQuery("INSERT INTO ItemSerialNo(ItemCode, SerialNumber, BatchNo, ManufacturedDate, ExpiryDate, LastSalesDate, Remarks, Note, DocDate) " +
                                                    "VALUES(?,?,?,?,?,?,?,?,?)",
                                                    itemCode, SN, batchNo, SerialNoTransRow["ManufacturedDate"],
                                                    SerialNoTransRow["ExpiryDate"], SerialNoTransRow["LastSalesDate"], SerialNoTransRow["Remarks"],
                                                    SerialNoTransRow["Note"], docDate);
                    } else {
                        rowFound = myDtblItemSN.NewRow();
                        rowFound["ItemCode"] = itemCode;
                        rowFound["SerialNumber"] = SN;
                        rowFound["BatchNo"] = batchNo;
                        rowFound["ManufacturedDate"] = SerialNoTransRow["ManufacturedDate"];
                        rowFound["ExpiryDate"] = SerialNoTransRow["ExpiryDate"];
                        rowFound["LastSalesDate"] = SerialNoTransRow["LastSalesDate"];
                        rowFound["Remarks"] = SerialNoTransRow["Remarks"];
                        rowFound["Note"] = SerialNoTransRow["Note"];
                        rowFound["DocDate"] = docDate;
                        // Added to the in-memory table, so a later transaction for the same serial
                        // finds it and only adjusts DocDate.
                        myDtblItemSN.Rows.Add(rowFound);
                    }
                }
            }
        }

        /// <summary>
        /// A transfer is applied as two moves from the same transaction: -1 at FromLocation, then
        /// +1 at ToLocation with the cost taken from the serial's FromLocation row. Running the
        /// FromLocation call first means the source row exists, created if needed, before the
        /// ToLocation call looks up its cost.
        /// </summary>
        private void AdjustSerialNoDtlQtyForXFER(DataRow SerialNoTransRow, DataTable dtblSerialNoDtl) {
            // The locations come from the XFER header; the transfer detail supplies only the batch
            // and quantity.
            DataRow rowFound = myDBSetting.GetFirstDataRow("SELECT FromLocation, ToLocation FROM XFER WHERE DocKey=?", new object[]{SerialNoTransRow["DocKey"].ToString()});
            // Without the header, neither location changes.
            if (rowFound == null) {
                if (myErrorLogWriter != null) {
                    myErrorLogWriter((Localizer.GetString(SerialNumber2StringId.ErrorMessage_FailFindStockTransferDocument, SerialNoTransRow["DocKey"].ToString()) + "\r\n"));
                } else {
                    AppMessage.ShowErrorMessage(Localizer.GetString(SerialNumber2StringId.ErrorMessage_FailFindStockTransferDocument, SerialNoTransRow["DocKey"].ToString()));
                }            
                return;
            }
            // Each call reads the source line again through GetDocSourceInformation.
            AddSerialNoDtlQty(SerialNoTransRow, dtblSerialNoDtl, false, false, rowFound["FromLocation"].ToString(), true, false, "");
            AddSerialNoDtlQty(SerialNoTransRow, dtblSerialNoDtl, true, false, rowFound["ToLocation"].ToString(), true, false, rowFound["FromLocation"].ToString());
        }

        /// <summary>
        /// Reads a transaction's source document line, and its header where needed: location,
        /// quantity, batch and cost, plus debtor or creditor and branch for consignments. The
        /// outputs start at empty, zero or default values and keep them for anything not read;
        /// hvFoundedSourceDoc reports whether the line exists. A failing query is logged when a
        /// writer is set, then rethrown.
        /// </summary>
        public void GetDocSourceInformation(string doctype, long dtlKey, long docKey, out string location, out int qty, out object batchNo, out DBDecimal cost, out bool hvFoundedSourceDoc, out object branchCode, out string debtorCreditorCode) {
            location = "";
            batchNo = DBNull.Value;
            branchCode = DBNull.Value;
            debtorCreditorCode = "";
            qty = 0;
            hvFoundedSourceDoc = false;
            cost = default(DBDecimal);


            // Template: {0} takes extra columns for the cost helper, {1} the table, {2} the key
            // column and {3} the key value. The keys are long values formatted straight into the
            // SQL text, and s2, when set, reads the header row.
            string s1 = "SELECT Location, BatchNo, Qty{0} FROM {1} WHERE {2}={3}";           
            string s2 = "";
            #region switch(doctype)
            switch (doctype) {
                case "CG":
                    s1 = string.Format(s1, "", "CSGNDtl", "DtlKey", dtlKey);
                    s2 = string.Format("SELECT DebtorCode, BranchCode FROM CSGN WHERE DocKey={0}", docKey);
                    break;
                case "CN":
                    s1 = string.Format(s1, ", UnitCost, ItemCode, UOM", "CNDtl", "DtlKey", dtlKey);
                    break;
                case "CP":
                    // CP, GR and PI read charges, duty and SmallestQty for the cost helper, plus
                    // the header CurrencyRate.
                    s1 = string.Format(s1, ", SubTotalExTax, unitPrice, foreignCharges, localCharges, duty, SmallestQty", "CPDtl", "DtlKey", dtlKey);
                    s2 = string.Format("SELECT CurrencyRate FROM CP WHERE DocKey={0}", docKey);
                    break;
                case "CS":
                    s1 = string.Format(s1, ", UnitPrice, SmallestQty", "CSDtl", "DtlKey", dtlKey);
                    s2 = string.Format("SELECT CurrencyRate FROM CS WHERE DocKey={0}", docKey);
                    break;
                case "DN":
                    s1 = string.Format(s1, ", UnitPrice, SmallestQty", "DNDtl", "DtlKey", dtlKey);
                    s2 = string.Format("SELECT CurrencyRate FROM DN WHERE DocKey={0}", docKey);
                    break;
                case "DO":
                    s1 = string.Format(s1, "", "DODtl", "DtlKey", dtlKey);
                    break;
                case "DR":
                    s1 = string.Format(s1, "", "DRDtl", "DtlKey", dtlKey);
                    break;
                case "GR":
                    s1 = string.Format(s1, ", SubTotalExTax, unitPrice, foreignCharges, localCharges, duty, SmallestQty", "GRDtl", "DtlKey", dtlKey);
                    s2 = string.Format("SELECT CurrencyRate FROM GR WHERE DocKey={0}", docKey);
                    break;
                case "GT":
                    s1 = string.Format(s1, "", "GTDtl", "DtlKey", dtlKey);
                    break;
                case "IV":
                    s1 = string.Format(s1, ", UnitPrice, SmallestQty", "IVDtl", "DtlKey", dtlKey);
                    s2 = string.Format("SELECT CurrencyRate FROM IV WHERE DocKey={0}", docKey);
                    break;
                case "OB": 
                    // OB reads ItemOpening by ItemOpeningKey, which the transaction stores in
                    // DtlKey.
                    s1 = String.Format(s1, ", Cost", "ItemOpening", "ItemOpeningKey", dtlKey);
                    break;
                case "PI":
                    s1 = string.Format(s1, ", SubTotalExTax, unitPrice, foreignCharges, localCharges, duty, SmallestQty", "PIDtl", "DtlKey", dtlKey);
                    s2 = string.Format("SELECT CurrencyRate FROM PI WHERE DocKey={0}", docKey);
                    break;
                case "PR":
                    s1 = string.Format(s1, "", "PRDtl", "DtlKey", dtlKey);
                    break;
                case "SA":
                    s1 = string.Format(s1, ", UnitCost, ItemCode, UOM", "ADJDtl", "DtlKey", dtlKey);
                    break;
                case "SG":
                    s1 = string.Format(s1, "", "SupplierCSGNDtl", "DtlKey", dtlKey);
                    s2 = string.Format("SELECT CreditorCode, BranchCode FROM SupplierCSGN WHERE DocKey={0}", docKey);
                    break;
                case "SI":
                    s1 = string.Format(s1, "", "ISSDtl", "DtlKey", dtlKey);
                    break;
                case "SR":
                    s1 = string.Format(s1, ", UnitCost, ItemCode, UOM", "RCVDtl", "DtlKey", dtlKey);
                    break;
                case "WO":
                    s1 = string.Format(s1, "", "WOFFDtl", "DtlKey", dtlKey);
                    break;
                // OS reads no Location from its detail: the location is the terminal's Outlet from
                // the POS header, and only BatchNo comes from POSDtl.
                case "OS":
                    s2 = String.Format("Select t.Outlet FROM POS p LEFT OUTER JOIN POSTerminal t ON t.TerminalID=p.TerminalID WHERE p.DocKey={0}", docKey);
                    s1 = String.Format("SELECT BatchNo FROM {0} WHERE {1}={2}", "POSDtl", "DtlKey", dtlKey);
                    break;
                case "AS":
                    // dtlKey -1 is the header-level AS transaction, read from ASM by DocKey, with
                    // NetTotal for the cost.
                    if (dtlKey == -1) {
                        s1 = string.Format(s1, ", NetTotal", "ASM", "DocKey", docKey);
                    } else {
                        s1 = string.Format(s1, "", "ASMDtl", "DtlKey", dtlKey);
                    }
                    break;
                case "ST":
                    // ST reads only batch and quantity; its locations come from the XFER header in
                    // AdjustSerialNoDtlQtyForXFER.
                    s1 = String.Format("SELECT BatchNo,Qty FROM XFERDTL WHERE DtlKey={0}", dtlKey);
                    break;
            }
            #endregion
            try {
                DataRow rowFound2 = null;
                // The header query runs first, because OS takes its location from it; types
                // without a header query skip it.
                if (s2 != "") { rowFound2 = myDBSetting.GetFirstDataRow(s2); }
                // OS is always reported as found, even when neither row exists. qty stays 0, which
                // does not matter because OS takes its sign from isAddQty, not from the document
                // quantity.
                if (doctype == "OS") {
                    if (rowFound2 != null) { location = rowFound2["Outlet"].ToString(); }

                    DataRow rowFound1 = myDBSetting.GetFirstDataRow(s1);
                    if (rowFound1 != null) {
                        batchNo = rowFound1["BatchNo"];
                    }
                    hvFoundedSourceDoc = true;
                } else if (doctype == "ST") {
                    DataRow rowFound1 = myDBSetting.GetFirstDataRow(s1);
                    if (rowFound1 != null) {
                        hvFoundedSourceDoc = true;
                        batchNo = rowFound1["BatchNo"];
                        qty = CYDETOR.Data.Convert.ToInt32(rowFound1["Qty"]);
                    }

                } else {
                    // For the remaining types, whether the detail row exists decides
                    // hvFoundedSourceDoc.
                    DataRow rowFound1 = myDBSetting.GetFirstDataRow(s1);
                    if (rowFound1 != null) {
                        hvFoundedSourceDoc = true;
                        location = rowFound1["Location"].ToString();
                        qty = CYDETOR.Data.Convert.ToInt32(rowFound1["Qty"]);
                        batchNo = rowFound1["BatchNo"];

                        // For these types other than CG and SG, SerialNumberHelper computes the
                        // cost from the header and detail rows. CG and SG instead get their party
                        // code and branch from the header and keep the default cost.
                        SerialNumberHelper helper = new SerialNumberHelper(myDBSetting, doctype);
                        if (doctype != "CG" && doctype != "SG") {
                            cost = helper.GetCostValue(rowFound2, rowFound1);
                        } else {
                            if (rowFound2 != null) {
                                if (doctype == "CG") {
                                    debtorCreditorCode = rowFound2["DebtorCode"].ToString();
                                } else {
                                    debtorCreditorCode = rowFound2["CreditorCode"].ToString();
                                }
                                branchCode = rowFound2["BranchCode"];
                            }
                        }
                    } else {
                        hvFoundedSourceDoc = false;
                    }
                }
            } catch (Exception x) {
                if (myErrorLogWriter != null) {
                    myErrorLogWriter((x.Message + "\r\n"));
                }
                throw;
            }
        }

        /// <summary>
        /// Checks one grouped transaction row against its document line. When the line exists and
        /// its absolute quantity differs from SerialNumberQty, the row gets the line's Qty and
        /// DocNo and IsMatched 'F'. Example: a line Qty of -3 with 3 serials matches, while a line
        /// Qty of 5 with 3 serials is flagged; a missing line leaves the row matched, so it is
        /// dropped from the report.
        /// </summary>
        public void GetDocSourceQty(string doctype, long dtlKey, long docKey, DataRow row) {
            // Detail d is joined to master m to get DocNo; {0} takes the join, {1} the key column
            // and {2} the key value.
            string s = "SELECT d.Qty, m.DocNo FROM {0} WHERE {1}={2}";
            #region switch(doctype)
            switch (doctype) {
                case "CG":
                    s = string.Format(s, "CSGNDtl d INNER JOIN CSGN m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "CN":
                    s = string.Format(s, "CNDtl d INNER JOIN CN m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "CP":
                    s = string.Format(s, "CPDtl d INNER JOIN CP m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "CS":
                    s = string.Format(s, "CSDtl d INNER JOIN CS m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "DN":
                    s = string.Format(s, "DNDtl d INNER JOIN DN m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "DO":
                    s = string.Format(s, "DODtl d INNER JOIN DO m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "DR":
                    s = string.Format(s, "DRDtl d INNER JOIN DR m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "GR":
                    s = string.Format(s, "GRDtl d INNER JOIN GR m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "GT":
                    s = string.Format(s, "GTDtl d INNER JOIN GT m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "IV":
                    s = string.Format(s, "IVDtl d INNER JOIN IV m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "OB":
                    // ItemOpening has no master, so DocNo comes back as an empty string.
                    s = string.Format("SELECT Qty, '' AS DocNo FROM ItemOpening WHERE ItemOpeningKey={0}", dtlKey);
                    break;
                case "PI":
                    s = string.Format(s, "PIDtl d INNER JOIN PI m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "PR":
                    s = string.Format(s, "PRDtl d INNER JOIN PR m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "SA":
                    s = string.Format(s, "ADJDtl d INNER JOIN ADJ m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "SG":
                    s = string.Format(s, "SupplierCSGNDtl d INNER JOIN SupplierCSGN m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "SI":
                    s = string.Format(s, "ISSDtl d INNER JOIN ISS m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "SR":
                    s = string.Format(s, "RCVDtl d INNER JOIN RCV m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "WO":
                    s = string.Format(s, "WOFFDtl d INNER JOIN WOFF m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "OS":
                    s = string.Format(s, "POSDTL d INNER JOIN POS m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
                case "AS":
                    if (dtlKey == -1) {
                        // Header-level AS rows are compared against the ASM header's own Qty.
                        s = string.Format("SELECT Qty, DocNo FROM ASM WHERE DocKey={0}", docKey);
                    } else {
                        s = string.Format(s, "ASMDtl d INNER JOIN ASM m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    }
                    break;
                case "ST":
                    s = String.Format(s, "XFERDTL d INNER JOIN XFER m ON m.DocKey=d.DocKey", "DtlKey", dtlKey);
                    break;
            }
            #endregion
            try {
                DataRow rowFound = myDBSetting.GetFirstDataRow(s);
                if (rowFound != null &&
                    Math.Abs(CYDETOR.Data.Convert.ToDecimal(rowFound["Qty"])) != CYDETOR.Data.Convert.ToDecimal((row["SerialNumberQty"]))) {
                    row["Qty"] = rowFound["Qty"];
                    row["DocNo"] = rowFound["DocNo"];
                    row["IsMatched"] = 'F';
                }
            } catch (Exception x) {
                AppMessage.ShowMessage(x.Message);
            }
        }

        /// <summary>
        /// Appends one unmatched report row per document line. DocKey and DtlKey are not copied,
        /// because GetQtyNoMatchSNTrans removes those columns before returning.
        /// </summary>
        private void InsertUnassignedSNTrans(DataTable dtblSNTrans, DataTable dtblNewRecord, string docType) {
            foreach(DataRow row in dtblNewRecord.Rows){
                DataRow rowSnTrans = dtblSNTrans.NewRow();
                rowSnTrans["DocType"] = docType;
                rowSnTrans["DocNo"] = row["DocNo"];
                rowSnTrans["DocDate"] = row["DocDate"];
                rowSnTrans["ItemCode"] = row["ItemCode"];
                rowSnTrans["Qty"] = row["Qty"];
                // SerialNumberQty 0 records that the line has no serial transactions at all.
                rowSnTrans["SerialNumberQty"] = 0;
                rowSnTrans["IsMatched"] = 'F';
                dtblSNTrans.Rows.Add(rowSnTrans);
            }
        }

        /// <summary>
        /// For each document type, finds lines of serial-tracked items with a nonzero quantity,
        /// dated before docDate, whose DtlKey has no SerialNoTrans row of that type, and appends
        /// them to dtblSNTrans as unmatched. Each query passes docDate then docType, matching the
        /// order of the two ? placeholders, and {1} appends the per-type filter.
        /// </summary>
        private void GetUnassignedSNDoc(DataTable dtblSNTrans, DateTime docDate) {
            string strSQL = "SELECT m.DocNo, m.DocDate, d.ItemCode, m.DocKey, d.DtlKey, d.Qty FROM {0} " +
                "INNER JOIN Item i ON i.ItemCode=d.ItemCode " +
                "WHERE m.Cancelled='F' AND i.HasSerialNo='T' AND m.DocDate<? AND d.Qty<>0 AND d.DtlKey NOT IN(SELECT t.DtlKey FROM SerialNoTrans t WHERE t.DocType=? AND t.DtlKey IS NOT NULL){1}";
            
            //SQL3
            //Debtor Consignment Note (Sales returen)
            string docType = "CG";
            // CG adds no extra condition to the template.
            DataTable dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "CSGNDtl d INNER JOIN CSGN m ON m.DocKey=d.DocKey", ""), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL4
            //Purchase Invoice Cash
            docType = "CP";
            // For these types, only documents with PostToStock 'T' are listed.
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "CPDtl d INNER JOIN CP m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }


            //SQL5
            //Cash Sales
            docType = "CS";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "CSDtl d INNER JOIN CS m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL6
            //Debit Note
            docType = "DN";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "DNDtl d INNER JOIN DN m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL7
            //Delivery Order
            docType = "DO";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "DODtl d INNER JOIN DO m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL8
            //Purchase Return
            docType = "DR";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "DRDtl d INNER JOIN DR m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL9
            //Goods Receive Note
            docType = "GR";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "GRDtl d INNER JOIN GR m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL10
            //Goods Transfer Note
            docType = "GT";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "GTDtl d INNER JOIN GT m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL11
            //Invoice
            docType = "IV";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "IVDtl d INNER JOIN IV m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL12
            //Item Opening
            docType = "OB";
            // OB reads ItemOpening directly: there is no cancellation or date filter, DocNo is
            // empty, ItemOpeningKey is exposed as DtlKey, and docType is the only parameter.
            string orderBy = "SELECT '' AS DocNo, d.DocDate, d.ItemCode, m.DocKey, d.ItemOpeningKey AS DtlKey, d.Qty FROM ItemOpening d INNER JOIN Item m ON m.ItemCode = d.ItemCode WHERE m.HasSerialNo='T' AND d.Qty<>0 AND d.ItemOpeningKey NOT IN(SELECT t.DtlKey FROM SerialNoTrans t WHERE t.DocType=?)";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(orderBy, false, new object[] { docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL13
            //Purchase Invoice
            docType = "PI";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "PIDtl d INNER JOIN PI m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL14
            //Purchase Return
            docType = "PR";
            // PR also requires GoodsReturn 'T' on the line; orderBy holds that extra condition,
            // not an ordering.
            orderBy = " AND m.PostToStock='T' AND d.GoodsReturn='T'";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "PRDtl d INNER JOIN PR m ON m.DocKey=d.DocKey", orderBy), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL15
            //Stock Adjustment
            docType = "SA";
            orderBy = "";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "ADJDtl d INNER JOIN ADJ m ON m.DocKey=d.DocKey", orderBy), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL16
            //Supplier Consignment Note (Purchase returen)
            docType = "SG";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "SupplierCSGNDtl d INNER JOIN SupplierCSGN m ON m.DocKey=d.DocKey", ""), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL17
            //Stock Issue
            docType = "SI";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "ISSDtl d INNER JOIN ISS m ON m.DocKey=d.DocKey", ""), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL18
            //Stock receive
            docType = "SR";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "RCVDtl d INNER JOIN RCV m ON m.DocKey=d.DocKey", ""), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            //SQL19
            //Work Off
            docType = "WO";
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "WOFFDtl d INNER JOIN WOFF m ON m.DocKey=d.DocKey", ""), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            #region Installed POS
            // POS lines are checked only when the POS tables exist, and their CreatedTime is used
            // as DocDate both for the date filter and in the report.
            if (POSHelper.IsPOSTableInstalled(myDBSetting)) {
                //SQL19A
                //POS Sales
                 string orderBysql = "SELECT m.DocNo, m.CreatedTime AS DocDate, d.ItemCode, m.DocKey, d.DtlKey, d.Qty "+
                    "FROM POSDTL d INNER JOIN POS m ON m.DocKey=d.DocKey INNER JOIN Item i ON i.ItemCode=d.ItemCode"+
                    " WHERE m.Cancelled='F' AND i.HasSerialNo='T' AND m.CreatedTime<? AND d.Qty<>0 "+
                    "AND d.DtlKey NOT IN(SELECT t.DtlKey FROM SerialNoTrans t WHERE t.DocType=?)";
                    docType = "OS";
                dtblUnassignedSNDoc = myDBSetting.GetDataTable(orderBysql, false, new object[] { docDate, docType });
                if (dtblUnassignedSNDoc.Rows.Count > 0) {
                    InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
                }
            }
            #endregion

            //SQL22
            //Assembly Module
            docType = "AS";
            // AS is checked twice: detail lines by DtlKey here, then headers by DocKey below.
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "ASMDtl d INNER JOIN ASM m ON m.DocKey=d.DocKey", ""), false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            // Headers come from ASM itself, each reported with DtlKey -1, and a header is
            // unassigned when no AS transaction carries its DocKey.
            string orderByAs = "select m.DocNo, m.DocDate, m.ItemCode, m.DocKey, -1 AS DtlKey, m.Qty from ASM m INNER JOIN Item i ON i.ItemCode=m.ItemCode WHERE m.Cancelled='F' AND i.HasSerialNo='T' AND m.DocDate<? AND m.Qty<>0 AND m.DocKey NOT IN(SELECT t.DocKey FROM SerialNoTrans t WHERE t.DocType=?)";
            
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(orderByAs, false, new object[] { docDate, docType });
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }

            
            //SQL20
            //DI Stock Transfer
            docType = "ST";
            // ST runs last; appended rows keep this per-type order, not date order.
            dtblUnassignedSNDoc = myDBSetting.GetDataTable(String.Format(strSQL, "XFERDTL d INNER JOIN XFER m ON m.DocKey=d.DocKey", ""), false, new object[] { docDate,  docType});
            if (dtblUnassignedSNDoc.Rows.Count > 0) {
                InsertUnassignedSNTrans(dtblSNTrans, dtblUnassignedSNDoc, docType);
            }
        }
        #endregion
    }
}
