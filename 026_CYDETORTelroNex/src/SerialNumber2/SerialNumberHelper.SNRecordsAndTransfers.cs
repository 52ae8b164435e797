/*
 * Keeps the serial-number tables in step with stock documents: a master row per serial and item,
 * detail rows per location holding Qty, CSGNQty and Cost, and SerialNoTrans rows that tie a serial
 * or serial range to a document line. The Save* methods write each change at once through
 * myDBSetting; the Add* methods only build rows in tables the caller supplies. After a detail row
 * is written, the master's Qty and CSGNQty are reset to the sums over its detail rows, and each
 * sum must stay between -1 and 1. The transfer methods record which serials of a source range have
 * moved on, as a comma-separated TransferedSN list on that range's SerialNoTrans row. Ranges are
 * expanded to single serials with GetCount, GetPrefixNumberPostfix and GetSNNumberInString.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Misc;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.SerialNumber2 {
     public partial class SerialNumberHelper {
          /// <summary>
          /// Finds the SerialNoTrans row whose range holds SN for this item and document line, and
          /// returns its transKey, or -1 when none matches.
          /// </summary>
          public long GetTransactionKeyBySN(string SN, string itemCode, long dtlKey) {
               // A single-serial row has a NULL ToSerialNo, so the range test is unknown in SQL
               // for it and fails; the OR on FromSerialNo is what still matches such rows.
               string strSQL = "Select transKey from SerialNoTrans where ((FromSerialNo <= @SN and ToSerialNo >= @SN) OR FromSerialNo = @SN ) AND ItemCode = @ItemCode AND DtlKey = @DtlKey";
               object result = null;
               // A dtlKey of -1 means the row has no detail line, so the second query matches a
               // NULL DtlKey and sends no @DtlKey parameter.
               if (dtlKey == -1) {
                    strSQL = "Select transKey from SerialNoTrans where ((FromSerialNo <= @SN and ToSerialNo >= @SN) OR FromSerialNo = @SN ) AND ItemCode = @ItemCode AND DtlKey IS NULL";
                    result = myDBSetting.ExecuteScalar(strSQL, new System.Data.SqlClient.SqlParameter("@SN", SN), new System.Data.SqlClient.SqlParameter("@ItemCode", itemCode));
               } else {
                    result = myDBSetting.ExecuteScalar(strSQL, new System.Data.SqlClient.SqlParameter("@SN", SN), new System.Data.SqlClient.SqlParameter("@ItemCode", itemCode), new System.Data.SqlClient.SqlParameter("@DtlKey", dtlKey));
               }
               // ExecuteScalar gives the first column of the first matching row; no row or a NULL
               // key both come back as -1, which callers pass on to GetSerialNoTransTable.
               if (result == DBNull.Value || result == null) {
                    return -1;
               } else {
                    return CYDETOR.Data.Convert.ToInt64(result);
               }
          }

          /// <summary>
          /// Each call raises the registry's global unique key by one and returns it;
          /// AddSNTransaction uses it as the new TransKey.
          /// </summary>
          public long GetNextDocKey() {
               return myReg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
          }

          /// <summary>
          /// Returns an empty table shaped by the save SQL, so new SerialNoTrans rows get the right
          /// columns and AddSNTransaction can test for an optional Guid column.
          /// </summary>
          private DataTable GetSNTransTableSchema() {
               return myDBSetting.GetSchema(Save_SerialNumberTrans_SQL);
          }

          /// <summary>
          /// Creates and saves a new master row and its detail row for one serial; the whole
          /// sequence is written straight away.
          /// </summary>
          private void SaveNewSN(string SN, SerialNumberInfo snInfo, int qty, int csgnQty, decimal cost) {
               DataTable dtSN = GetItemSerialNoTable(SN, snInfo.ItemCode);
               // An existing master row for this serial and item stops the insert; a null table is
               // refused the same way.
               if (dtSN == null || dtSN.Rows.Count > 0) {
                    throw new Exception(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberExist));
               }

               // The balance check is skipped only when IsUsingPostToCsgn is set and true. For
               // example, qty -1 and csgnQty 0 give a total of -1, which ValidateTotalQtySN may
               // reject.
               if (snInfo.IsUsingPostToCsgn == null || !CYDETOR.Data.Convert.ToBoolean(snInfo.IsUsingPostToCsgn)) {
                    int totalQty = qty + csgnQty;
                    ValidateTotalQtySN(totalQty, SN, snInfo.ItemCode);
               }

               // Text fields that are blank after trimming are stored as null; dates are written
               // only when they are not DBNull, so the column keeps its default.
               DataRow snRow = dtSN.NewRow();
               snRow["SerialNumber"] = SN.Trim();

               if (snInfo.ItemCode.Trim().Length == 0) {
                    snRow["ItemCode"] = null;
               } else {
                    snRow["ItemCode"] = snInfo.ItemCode;
               }

               if (snInfo.BatchNo.Trim().Length == 0) {
                    snRow["BatchNo"] = null;
               } else {
                    snRow["BatchNo"] = snInfo.BatchNo;
               }

               if (snInfo.ManufacturedDate != DBNull.Value) {
                    snRow["ManufacturedDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ManufacturedDate);
               }

               if (snInfo.ExpiryDate != DBNull.Value) {
                    snRow["ExpiryDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ExpiryDate);
               }

               if (snInfo.LastSalesDate != DBNull.Value) {
                    snRow["LastSalesDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.LastSalesDate);
               }

               snRow["CSGNQty"] = csgnQty;
               snRow["Qty"] = qty;

               if (snInfo.Remarks.Trim().Length == 0) {
                    snRow["Remarks"] = null;
               } else {
                    snRow["Remarks"] = snInfo.Remarks.Trim();
               }

               if (snInfo.Note.Trim().Length == 0) {
                    snRow["Note"] = null;
               } else {
                    snRow["Note"] = snInfo.Note;
               }

               if (snInfo.IsAllocateDocDateToItemSNTable) {
                    snRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.DocDate);
               }

               dtSN.Rows.Add(snRow);

               // The detail row is saved before the sums are read, so GetSumQty already counts it.
               // For example, qty 1 with no other detail rows gives a sum of 1.
               SaveNewSNDtl(SN, snInfo.ItemCode, snInfo.Location, qty, csgnQty, cost);

               // This may throw if the summed Qty or CSGNQty would fall outside -1..1.
               DataRow dr = GetSumQty(snInfo.ItemCode, SN);
               if (dr != null) {
                    snRow["Qty"] = dr["Qty"];
                    snRow["CSGNQty"] = dr["CSGNQty"];
               }

               // The master row is saved last, with the summed quantities in place of the
               // quantities passed in.
               this.myDBSetting.SimpleSaveDataTable(dtSN, Save_ItemSerialNo_SQL);
          }

          /// <summary>
          /// In-memory twin of SaveNewSN: it checks the balance and adds rows to dtblSN and
          /// dtblSNDtl but saves nothing and does not look for an existing serial, so the caller
          /// must save both tables.
          /// </summary>
          private void AddNewSN(DataTable dtblSN, DataTable dtblSNDtl, string SN, SerialNumberInfo snInfo, int qty, int csgnQty, decimal cost) {
               if (snInfo.IsUsingPostToCsgn == null || !CYDETOR.Data.Convert.ToBoolean(snInfo.IsUsingPostToCsgn)) {
                    int totalQty = qty + csgnQty;
                    ValidateTotalQtySN(totalQty, SN, snInfo.ItemCode);
               }

               DataRow snRow = dtblSN.NewRow();
               snRow["SerialNumber"] = SN.Trim();

               if (snInfo.ItemCode.Trim().Length == 0) {
                    snRow["ItemCode"] = null;
               } else {
                    snRow["ItemCode"] = snInfo.ItemCode.Trim();
               }

               if (snInfo.BatchNo.Trim().Length == 0) {
                    snRow["BatchNo"] = null;
               } else {
                    snRow["BatchNo"] = snInfo.BatchNo.Trim();
               }

               if (snInfo.ManufacturedDate != DBNull.Value) {
                    snRow["ManufacturedDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ManufacturedDate);
               }

               if (snInfo.ExpiryDate != DBNull.Value) {
                    snRow["ExpiryDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ExpiryDate);
               }

               if (snInfo.LastSalesDate != DBNull.Value) {
                    snRow["LastSalesDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.LastSalesDate);
               }

               snRow["CSGNQty"] = csgnQty;
               snRow["Qty"] = qty;

               if (snInfo.Remarks.Trim().Length == 0) {
                    snRow["Remarks"] = null;
               } else {
                    snRow["Remarks"] = snInfo.Remarks.Trim();
               }

               if (snInfo.Note.Trim().Length == 0) {
                    snRow["Note"] = null;
               } else {
                    snRow["Note"] = snInfo.Note;
               }

               if (snInfo.IsAllocateDocDateToItemSNTable) {
                    snRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.DocDate);
               }

               dtblSN.Rows.Add(snRow);

               // The new master row keeps the qty and csgnQty passed in, because no sum over
               // detail rows is taken here.
               AddNewSNDtl(dtblSNDtl, SN, snInfo.ItemCode, snInfo.Location, qty, csgnQty, cost);
          }

          /// <summary>
          /// Adds one detail row to the given table and returns it without saving; SaveNewSNDtl
          /// builds its row the same way but saves it.
          /// </summary>
          private DataRow AddNewSNDtl(DataTable dtblSNDtl, string serialNo, string itemCode, string location, int qty, int csgnQty, DBDecimal cost) {
               DataRow snDtRow = dtblSNDtl.NewRow();
               snDtRow["ItemCode"] = itemCode;
               snDtRow["SerialNumber"] = serialNo.Trim();
               // A blank location falls back to the logged-in user's main location.
               if (location.Trim().Length == 0) {
                    snDtRow["Location"] = myUserAuthentication.MainLocation;
               } else {
                    snDtRow["Location"] = location;
               }
               snDtRow["Qty"] = qty;
               snDtRow["CSGNQty"] = csgnQty;
               // Cost is set only when validateCost allows it; otherwise the column keeps its
               // default.
               if (validateCost(cost, itemCode, serialNo, location)) {
                    snDtRow["Cost"] = System.Convert.ToDecimal((decimal)cost);
               }
               dtblSNDtl.Rows.Add(snDtRow);

               return snDtRow;
          }

          /// <summary>
          /// Decides whether a detail row should take the given cost; a null or DBNull cost is
          /// never written.
          /// </summary>
          private bool validateCost(DBDecimal cost, string itemCode, string serialNumber, string location) {
               if (cost == DBNull.Value || cost == null) {
                    return false;
               }

               // For IV, DN and CS documents, cost is written only when no detail row exists yet
               // for this serial, item and location.
               if (myDocType == "IV" || myDocType == "DN" || myDocType == "CS") {
                    DataTable dtSNDtl = GetItemSerialNoDtlTable(serialNumber, itemCode, location);

                    // An existing detail row keeps its cost, and the new row gets none.
                    if (dtSNDtl.Rows.Count > 0) {
                         return false;     
                    } 

                    return true;
               }

               return true;
          }

          /// <summary>
          ///  validate if the qty for balance is negative
          /// </summary>
          private void ValidateTotalQtySN(int totalQty, string serialNo, string itemCode) {
               // When the registry forbids negative serial balances, any negative total throws.
               // When it allows them, only OS documents are still checked, and only if
               // myIsPOSAllowNegative is false.
               if (!myReg.GetBoolean(new AllowNegativeSerialNumberBalanceQty())) { // si in data setup is not allow negative
                    if (totalQty < 0) {
                        throw new InvalidSerialNumberDoesNotExistException(serialNo, itemCode);
                    }
               } else {
                    if (myDocType == "OS") {
                         if (!myIsPOSAllowNegative) {
                              if (totalQty < 0) {
                                   throw new InvalidNoRightToIssueDoesNotExistSNException(serialNo, itemCode);
                              }
                         }
                    }
               }
          }

          /// <summary>
          /// Creates and saves one detail row at once; it throws if a row for this serial, item and
          /// location already exists or the lookup returns null.
          /// </summary>
          private DataRow SaveNewSNDtl(string serialNo, string itemCode, string location, int qty, int csgnQty, DBDecimal cost) {
               DataTable dtSN = GetItemSerialNoDtlTable(serialNo, itemCode, location);
               if (dtSN == null || dtSN.Rows.Count > 0) {
                    throw new Exception(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberExist));
               }
               DataRow snDtRow = dtSN.NewRow();
               snDtRow["ItemCode"] = itemCode;
               snDtRow["SerialNumber"] = serialNo.Trim();
               if (location.Trim().Length == 0) {
                    snDtRow["Location"] = myUserAuthentication.MainLocation;
               } else {
                    snDtRow["Location"] = location;
               }
               snDtRow["Qty"] = qty;
               snDtRow["CSGNQty"] = csgnQty;
               if (validateCost(cost, itemCode, serialNo, location)) {
                    snDtRow["Cost"] = System.Convert.ToDecimal((decimal)cost);
               }
               dtSN.Rows.Add(snDtRow);
               // The detail row must be saved here, because SaveNewSN sums the detail rows
               // straight after this call.
               this.myDBSetting.SimpleSaveDataTable(dtSN, Save_ItemSerialNoDtl_SQL);
               return snDtRow;
          }

          /// <summary>
          /// Adds qty to the Qty of the first row in the given detail table and saves the table;
          /// the table must hold at least one row.
          /// </summary>
          public void SaveUpdateSNDtlQty(DataTable dtblSerialNoDtl, int qty, DBDecimal cost) {
               dtblSerialNoDtl.Rows[0]["Qty"] = CYDETOR.Data.Convert.ToDecimal(dtblSerialNoDtl.Rows[0]["Qty"]) + qty;
               myDBSetting.SimpleSaveDataTable(dtblSerialNoDtl, Save_ItemSerialNoDtl_SQL);
          }

          /// <summary>
          /// Copies the document's serial data onto an existing master row in memory; nothing is
          /// saved. Blank batch, remarks or note become DBNull, and a DBNull date leaves the stored
          /// date as it is.
          /// </summary>
          public void UpdateSN(DataRow snRow, SerialNumberInfo snInfo) {
               if (snInfo.BatchNo.Trim().Length == 0) {
                    snRow["BatchNo"] = DBNull.Value;
               } else {
                    snRow["BatchNo"] = snInfo.BatchNo.Trim();
               }

               if (snInfo.ManufacturedDate != DBNull.Value) {
                    snRow["ManufacturedDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ManufacturedDate);
               }

               if (snInfo.ExpiryDate != DBNull.Value) {
                    snRow["ExpiryDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ExpiryDate);
               }

               if (snInfo.LastSalesDate != DBNull.Value) {
                    snRow["LastSalesDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.LastSalesDate);
               }

               if (snInfo.Remarks.Trim().Length == 0) {
                    snRow["Remarks"] = DBNull.Value;
               } else {
                    snRow["Remarks"] = snInfo.Remarks.Trim();
               }

               if (snInfo.Note.Trim().Length == 0) {
                    snRow["Note"] = DBNull.Value;
               } else {
                    snRow["Note"] = snInfo.Note;
               }

               if (snInfo.IsAllocateDocDateToItemSNTable) {
                    snRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.DocDate);
               }
          }

          /// <summary>
          /// Like UpdateSN but on the first row of dtblSN, and it saves; an empty or null table
          /// throws SerialNumberNotExist.
          /// </summary>
          public void SaveUpdateSNRow(DataTable dtblSN, SerialNumberInfo snInfo, bool isUpdateQty) {
               if (dtblSN == null || dtblSN.Rows.Count == 0)
                    throw new Exception(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberNotExist));

               if (snInfo.BatchNo.Trim().Length == 0) {
                    dtblSN.Rows[0]["BatchNo"] = DBNull.Value;
               } else {
                    dtblSN.Rows[0]["BatchNo"] = snInfo.BatchNo.Trim();
               }

               if (snInfo.ManufacturedDate != DBNull.Value) {
                    dtblSN.Rows[0]["ManufacturedDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ManufacturedDate);
               }

               if (snInfo.ExpiryDate != DBNull.Value) {
                    dtblSN.Rows[0]["ExpiryDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ExpiryDate);
               }

               if (snInfo.LastSalesDate != DBNull.Value) {
                    dtblSN.Rows[0]["LastSalesDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.LastSalesDate);
               }

               if (snInfo.Remarks.Trim().Length == 0) {
                    dtblSN.Rows[0]["Remarks"] = DBNull.Value;
               } else {
                    dtblSN.Rows[0]["Remarks"] = snInfo.Remarks.Trim();
               }

               if (snInfo.Note.Trim().Length == 0) {
                    dtblSN.Rows[0]["Note"] = DBNull.Value;
               } else {
                    dtblSN.Rows[0]["Note"] = snInfo.Note;
               }

               if (snInfo.IsAllocateDocDateToItemSNTable) {
                    dtblSN.Rows[0]["DocDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.DocDate);
               }

               // When isUpdateQty is set, Qty and CSGNQty are taken from the sums over detail rows
               // rather than kept.
               if (isUpdateQty) {
                    DataRow dr = GetSumQty(snInfo.ItemCode, dtblSN.Rows[0]["SerialNumber"].ToString());
                    if (dr != null) {
                         dtblSN.Rows[0]["Qty"] = dr["Qty"];
                         dtblSN.Rows[0]["CSGNQty"] = dr["CSGNQty"];
                    }
               }

               this.myDBSetting.SimpleSaveDataTable(dtblSN, Save_ItemSerialNo_SQL);
          }

          /// <summary>
          /// Returns the summed Qty and CSGNQty over all locations for one serial, and throws if
          /// either sum is beyond 1 or below -1.
          /// </summary>
          private DataRow GetSumQty(string itemCode, string serialNo) {
               string strSQL = "SELECT SUM(Qty) AS Qty, SUM(CSGNQty) AS CSGNQty FROM ItemSerialNoDtl WHERE ItemCode=? AND SerialNumber=?";
               DataRow dr = myDBSetting.GetFirstDataRow(strSQL, itemCode, serialNo);
               if (dr != null) {
                    // For example, two detail rows of Qty 1 sum to 2 and throw
                    // InvalidSerialNumberQtyException, so one serial can be on hand at most once.
                    if (CYDETOR.Data.Convert.ToInt32(dr["Qty"]) > 1 || CYDETOR.Data.Convert.ToInt32(dr["Qty"]) < -1) {
                         throw new InvalidSerialNumberQtyException(serialNo, itemCode);
                    }
                    if (CYDETOR.Data.Convert.ToInt32(dr["CSGNQty"]) > 1 || CYDETOR.Data.Convert.ToInt32(dr["CSGNQty"]) < -1) {
                         throw new InvalidSerialNoConsignmentQtyException(serialNo, itemCode);
                    }
               }
               return dr;
          }

          /// <summary>
          /// Gives per-serial sums for every serial between startSN and endSN inclusive, grouped by
          /// item and serial; the bounds compare as database text.
          /// </summary>
          private DataTable GetSumQty(string itemCode, string startSN, string endSN) {
               string strSQL = "SELECT ItemCode, SerialNumber, SUM(Qty) AS Qty, SUM(CSGNQty) AS CSGNQty FROM ItemSerialNoDtl WHERE ItemCode=? AND SerialNumber>=? AND SerialNumber<=? GROUP BY ItemCode, SerialNumber";
               return myDBSetting.GetDataTable(strSQL, false, itemCode, startSN, endSN);
          }

          /// <summary>
          /// Updates the master and detail data of a serial that already exists; when the serial is
          /// not found, nothing happens.
          /// </summary>
          public void UpdateSNInfo(string serialNo, SerialNumberInfo snInfo) {
               DataTable dtblSN = GetItemSerialNoTable(serialNo, snInfo.ItemCode);
               if (dtblSN.Rows.Count != 0) {
                    // A batch change is refused when the serial is used on other document lines;
                    // POS sync skips this check, and batch numbers compare without case.
                    if (!snInfo.IsPOSSync && string.Compare(dtblSN.Rows[0]["BatchNo"].ToString(), snInfo.BatchNo, true) != 0) {
                         if (IsSNInOtherDetails(serialNo, snInfo.ItemCode, snInfo.DtlKey)) {
                              throw new SNAldExistInAnotherBatchException(serialNo, snInfo.ItemCode, dtblSN.Rows[0]["BatchNo"].ToString());                                   
                         }
                    }

                    // Quantities are left untouched here, so no sum check runs.
                    SaveUpdateSNRow(dtblSN, snInfo, false);

                    // A given cost is written to every detail row for this serial, item and
                    // location.
                    if(snInfo.Cost != DBNull.Value) {
                         DataTable dtblSNDtl = GetItemSerialNoDtlTable(serialNo, snInfo.ItemCode, snInfo.Location);
                         foreach (DataRow dr in dtblSNDtl.Rows) {
                              dr["Cost"] = System.Convert.ToDecimal((decimal)snInfo.Cost);
                         }
                         myDBSetting.SimpleSaveDataTable(dtblSNDtl, Save_ItemSerialNoDtl_SQL);
                    }
               }
          }
          /// <summary>
          /// Adds qty to CSGNQty of the first row of a detail table and saves it; the table must
          /// hold a row.
          /// </summary>
          public void SaveUpdateSNDtlCsgnQty(DataTable dtSN, int qty) {
               dtSN.Rows[0]["CSGNQty"] = CYDETOR.Data.Convert.ToDecimal(dtSN.Rows[0]["CSGNQty"]) + qty;
               this.myDBSetting.SimpleSaveDataTable(dtSN, Save_ItemSerialNoDtl_SQL);
          }

          #region Transfered SN Methods

          /// <summary>
          /// Checks that the source document line of a transaction row has the given batch and
          /// location, read from the detail table named by the row's DocType.
          /// </summary>
          private bool ValidateBatchLocation(DataRow dtSN, string batchNo, string location) {
               string strSQL = "SELECT BatchNo, Location FROM {0} WHERE DtlKey=?";

               // Only DO, IV, GR and PI have detail tables mapped here; a source of any other
               // type is not checked.
               switch (dtSN["DocType"].ToString()) {
                    case "DO":   
                         strSQL = string.Format(strSQL, "DODtl");
                         break;
                    case "IV":   
                         strSQL = string.Format(strSQL, "IVDtl");
                         break;
                    case "GR":    
                         strSQL = string.Format(strSQL, "GRDtl");
                         break;
                    case "PI":  
                         strSQL = string.Format(strSQL, "PIDtl");
                         break;
                    default:
                         return true;
               }

               // No detail row for the DtlKey means false, so the transfer is refused.
               DataRow drDoc = myDBSetting.GetFirstDataRow(strSQL, dtSN["DtlKey"].ToString());
               if (drDoc != null) {

                    string docType = dtSN["DocType"].ToString();

                    // For DO and IV sources, the registry setting decides whether the location
                    // must match; for GR and PI it must always match.
                    bool checkLocation = true;
                    if (docType == "DO" || docType == "IV") {
                         BaseRegistryID rid =  new EnforceReturnedItemSalesLocationMatchInSerialNumber();
                         checkLocation = myReg.GetBoolean(rid);
                    }

                    // Batch and location compare without case; the batch must always match.
                    if (string.Compare(drDoc["BatchNo"].ToString(), batchNo, true) == 0) {
                         if (string.Compare(drDoc["Location"].ToString(), location, true) == 0 || !checkLocation) {
                              return true;
                         }
                    }
                    return false;
               }

               return false;
          }

          /// <summary>
          /// Marks each serial in snList as transferred out of its source SerialNoTrans row.
          /// Consecutive serials that fall in the same range are gathered and saved in one write,
          /// and a new lookup is made only when a serial leaves the current range.
          /// </summary>
          public void AddTransferedSN(string[] snList, string itemCode, long dtlKey, string batchNo, string location) {
               DataTable dtSN = null;
               string transferedSN = "";
               ArrayList arrSNList = new ArrayList();
               string fromSN = "";
               string toSN = "";
               Hashtable hTransferedSN = new Hashtable();
               foreach (string sn in snList) {
                    // While a range is loaded, a serial inside it joins the batch; ValidateSN
                    // throws if that serial is already in the range's TransferedSN list.
                    if (fromSN.Trim().Length > 0 && ValidateSN(fromSN, toSN, hTransferedSN, sn)) {
                         arrSNList.Add(sn);
                         continue;
                    }

                    // The serial lies outside the loaded range, so the gathered serials are
                    // written to that range's row and the state is cleared before the next lookup.
                    if (dtSN != null && dtSN.Rows.Count > 0 && arrSNList.Count > 0) {
                         transferedSN = CYDETOR.Misc.StringHelper.ArrayListToCommaString(arrSNList);
                         if (transferedSN.Length > 0) {
                              SaveTransferedSN(dtSN.Rows[0]["TransferedSN"].ToString(), transferedSN, dtSN);
                         }
                         dtSN = null;
                         transferedSN = "";
                         arrSNList = new ArrayList();
                         fromSN = "";
                         toSN = "";
                         hTransferedSN = new Hashtable();
                    }

                    // A serial with no matching transaction row for this item and line gives
                    // transKey -1, which leads to SNNotExistForTransfer below.
                    long transKey = GetTransactionKeyBySN(sn, itemCode, dtlKey);
                    dtSN = GetSerialNoTransTable(transKey);
                    if (dtSN != null && dtSN.Rows.Count > 0) {
                         fromSN = dtSN.Rows[0]["FromSerialNo"].ToString();
                         // A single-serial row has no ToSerialNo, so its range is just
                         // FromSerialNo.
                         if (dtSN.Rows[0]["ToSerialNo"].ToString().Length == 0) {
                              toSN = fromSN;
                         } else {
                              toSN = dtSN.Rows[0]["ToSerialNo"].ToString();
                         }
                         // With returnNull true, an empty TransferedSN gives null, which
                         // ValidateSN treats as nothing transferred.
                         hTransferedSN = ConvertTransferedSNStringToHashTable(dtSN.Rows[0]["TransferedSN"].ToString(), true);

                         if (!ValidateBatchLocation(dtSN.Rows[0], batchNo, location)) {
                              throw new BatchAndLocationNoMatchToFromDoc();
                         }
                    } else {
                         throw new SNNotExistForTransfer(sn);
                    }

                    // The serial that started this lookup must itself lie in the range found;
                    // otherwise it is reported as not existing for transfer.
                    if (fromSN.Trim().Length > 0) {
                         if (!ValidateSN(fromSN, toSN, hTransferedSN, sn)) {
                              throw new SNNotExistForTransfer(sn);
                         }
                         arrSNList.Add(sn);
                    }
               }

               // The last batch is written after the loop, because a flush only happens when a
               // later serial leaves the range.
               if (dtSN != null && dtSN.Rows.Count > 0 && arrSNList.Count > 0) {
                    transferedSN = CYDETOR.Misc.StringHelper.ArrayListToCommaString(arrSNList);
                    if (transferedSN.Length > 0) {
                         SaveTransferedSN(dtSN.Rows[0]["TransferedSN"].ToString(), transferedSN, dtSN);
                    }
               }
          }

          /// <summary>
          /// Splits a comma-separated list into a set where each key equals its value, so
          /// duplicates collapse.
          /// </summary>
          private Hashtable ConvertTransferedSNStringToHashTable(string transferedSN, bool returnNull) {
               Hashtable hResult = new Hashtable();
               // An empty string gives null when returnNull is true and an empty set otherwise.
               if (transferedSN.Length == 0) {
                    if (returnNull) {
                         hResult = null;
                    }
               } else {
                    string[] trSNArray = transferedSN.Split(',');
                    foreach (string sn in trSNArray) {
                         if (!hResult.Contains(sn)) {
                              hResult.Add(sn, sn);
                         }
                    }
               }
               return hResult;
          }

          /// <summary>
          /// Appends SNToTransfer to the stored list and saves the row. For example, "A1,A2" and
          /// "A3,A4" give "A1,A2,A3,A4", while "A1," gives "A1,A3,A4" with no doubled comma.
          /// </summary>
          private void SaveTransferedSN(string transferedSN, string SNToTransfer, DataTable dtblSN) {
               if (transferedSN.Length == 0) {
                    transferedSN = SNToTransfer;
               } else {
                    if (transferedSN.EndsWith(",")) {
                         transferedSN = transferedSN + SNToTransfer;
                    } else {
                         transferedSN = transferedSN + "," + SNToTransfer;
                    }
               }
               dtblSN.Rows[0]["TransferedSN"] = transferedSN;
               this.myDBSetting.SimpleSaveDataTable(dtblSN, Save_SerialNumberTrans_SQL);
          }

          /// <summary>
          /// Returns false when sn is outside fromSN..toSN, and throws when sn is inside the range
          /// but already transferred.
          /// </summary>
          private bool ValidateSN(string fromSN, string toSN, Hashtable hSN, string sn) {
               // The bounds compare as text without case; for example, with a range of A001 to
               // A010, serial A005 is inside and A011 is outside.
               if (string.Compare(sn, fromSN, true) < 0 || string.Compare(sn, toSN, true) > 0) {
                    return false;
               }
               // hSN may be null when the row has no transferred serials yet.
               if (hSN != null && hSN.Contains(sn)) {
                    throw new SNAldTransferedException(sn);
               }
               return true;
          }

          /// <summary>
          /// Expands a range into single serials; the count comes from GetCount, and each later
          /// entry is built from the start's prefix, postfix and number plus its offset.
          /// </summary>
          private string[] ConvertSNRangeToList(string startSN, string endSN) {
               long count = GetCount(startSN, endSN, true);
               string prefix = "";
               string postfix = "";
               long number = 0;
               GetPrefixNumberPostfix(startSN, out prefix, out postfix, out number);
               // The array length comes from the long count, so the range size must fit an array.
               string[] result = new string[count];
               for (int i = 0; i < count; i++) {
                    string sn;
                    // The first entry is startSN itself, not a rebuilt string.
                    if (i == 0) {
                         sn = startSN;
                    } else {
                         sn = GetSNNumberInString(startSN.Length, prefix, postfix, number + i);
                    }
                    result[i] = sn;
               }
               return result;
          }

          /// <summary>
          /// Same expansion as ConvertSNRangeToList, but into a one-column table.
          /// </summary>
          private DataTable ConvertSNRangeToDataTable(string startSN, string endSN) {
               long count = GetCount(startSN, endSN, true);
               string prefix = "";
               string postfix = "";
               long number = 0;
               GetPrefixNumberPostfix(startSN, out prefix, out postfix, out number);
               DataTable result = new DataTable();
               DataColumn col = new DataColumn("SN", typeof(string));
               result.Columns.Add(col);
               // SN is the primary key, so adding the same serial twice throws a constraint
               // exception.
               result.PrimaryKey = new DataColumn[] { result.Columns["SN"] };

               for (int i = 0; i < count; i++) {
                    string sn;
                    if (i == 0) {
                         sn = startSN;
                    } else {
                         sn = GetSNNumberInString(startSN.Length, prefix, postfix, number + i);
                    }
                    DataRow dr = result.NewRow();
                    dr["SN"] = sn;
                    result.Rows.Add(dr);
               }
               return result;
          }

          /// <summary>
          /// A blank or null endSN means a single trimmed serial; otherwise the range is expanded
          /// before the transfer.
          /// </summary>
          public void AddTransferedSN(string startSN, string endSN, string itemCode, long dtlKey, string batchNo, string location) {
               string[] snArray = null;
               // endSN may be null here, since it is tested for null before it is trimmed.
               if (endSN == null || endSN.Trim().Length == 0) {
                    snArray = new string[] { startSN.Trim() };
               } else {
                    snArray = ConvertSNRangeToList(startSN, endSN);
               }
               AddTransferedSN(snArray, itemCode, dtlKey, batchNo, location);
          }

          /// <summary>
          /// Takes serials out of the TransferedSN lists of their source rows. Serials from one
          /// range are removed from an in-memory set, which is saved when a serial from another
          /// range comes up and once more at the end.
          /// </summary>
          public void RemoveSNFromTransfered(string[] snList, string itemCode, long fromDocDtlKey) {
               Hashtable newTransferedSN = new Hashtable();
               DataTable dtSN = null;
               foreach (string sn in snList) {
                    // A serial still in the loaded set belongs to the current range, so it is
                    // removed with no new lookup.
                    if (newTransferedSN.Contains(sn)) {
                         newTransferedSN.Remove(sn);
                         continue;
                    }

                    // Otherwise the previous range's set is saved before the next serial's row is
                    // loaded.
                    if (dtSN != null && dtSN.Rows.Count > 0) {
                         SaveTransferedSN(newTransferedSN, dtSN);
                         dtSN = new DataTable();
                    }

                    long transKey = GetTransactionKeyBySN(sn, itemCode, fromDocDtlKey);
                    dtSN = GetSerialNoTransTable(transKey);

                    // returnNull is false, so an empty list gives an empty set rather than null,
                    // and the Contains calls stay safe.
                    if (dtSN != null && dtSN.Rows.Count > 0) {
                         newTransferedSN = ConvertTransferedSNStringToHashTable(dtSN.Rows[0]["TransferedSN"].ToString(), false);
                    }

                    // A serial that was never transferred is simply skipped.
                    if (newTransferedSN.Contains(sn)) {
                         newTransferedSN.Remove(sn);
                    }
               }

               // The last loaded row is saved after the loop.
               if (dtSN != null && dtSN.Rows.Count > 0) {
                    SaveTransferedSN(newTransferedSN, dtSN);
               }
          }

          /// <summary>
          /// Writes the set back as a sorted comma-separated string, or DBNull when the set is
          /// empty, and saves the SerialNoTrans row.
          /// </summary>
          private void SaveTransferedSN(Hashtable hCurrentTransferedSN, DataTable dtSN) {
               string[] snArray = new string[hCurrentTransferedSN.Count];
               hCurrentTransferedSN.Values.CopyTo(snArray, 0);
               // Sorting keeps the stored list in order regardless of the order in which serials
               // were added or removed.
               Array.Sort(snArray);
               string transferedSN = CYDETOR.Misc.StringHelper.StringArrayToDelimiterString(snArray, ",");
               // A trailing comma from the join helper is removed so the list ends on a serial.
               if (transferedSN.EndsWith(",")) {
                    transferedSN = transferedSN.Substring(0, transferedSN.Length - 1);
               }
               if (transferedSN.Length == 0) {
                    dtSN.Rows[0]["TransferedSN"] = DBNull.Value;
               } else {
                    dtSN.Rows[0]["TransferedSN"] = transferedSN;
               }
               myDBSetting.SimpleSaveDataTable(dtSN, Save_SerialNumberTrans_SQL);
          }
          #endregion

          /// <summary>
          /// Expands startSN..endSN the same way as ConvertSNRangeToList, or uses startSN alone
          /// when endSN is blank, then removes those serials from the transferred lists.
          /// </summary>
          public void RemoveSNFromTransfered(string startSN, string endSN, string itemCode, long fromDocDtlKey) {
               string[] snArray = null;
               if (endSN == null || endSN.Trim().Length == 0) {
                    snArray = new string[] { startSN };
               } else {
                    long count = GetCount(startSN, endSN, true);
                    string prefix = "";
                    string postfix = "";
                    long number = 0;
                    GetPrefixNumberPostfix(startSN, out prefix, out postfix, out number);
                    snArray = new string[count];
                    for (int i = 0; i < count; i++) {
                         string sn;
                         if (i == 0) {
                              sn = startSN;
                         } else {
                              sn = GetSNNumberInString(startSN.Length, prefix, postfix, number + i);
                         }
                         snArray[i] = sn;
                    }
               }

               RemoveSNFromTransfered(snArray, itemCode, fromDocDtlKey);
          }

          /// <summary>
          /// Deletes one SerialNoTrans row by key; a key with no row deletes nothing.
          /// </summary>
          public void DeleteSNTrans(long transKey) {
               string strSQL = "Delete From SerialNoTrans WHERE TransKey = ?";
               this.myDBSetting.ExecuteNonQuery(strSQL, transKey);
          }

          /// <summary>
          /// Builds and saves a new SerialNoTrans row for a serial or range on the current document
          /// type.
          /// </summary>
          public void AddSNTransaction(SerialNumberInfo snInfo, string startSN, string endSN, long count, bool isCancelled) {
               DataTable dtSNTrans = GetSNTransTableSchema();
               DataRow row = dtSNTrans.NewRow();
               
               // The Guid column is filled only when the schema has it; an empty Guid on snInfo
               // gets a new one.
               if (dtSNTrans.Columns.Contains("Guid")) {
                    if (snInfo.Guid != Guid.Empty) {
                         row["Guid"] = snInfo.Guid;
                    } else {
                         row["Guid"] = Guid.NewGuid();
                    }
               }

               // Every transaction row takes a fresh key from the registry counter.
               row["TransKey"] = GetNextDocKey();
               // A DocKey or DtlKey of -1 means no link and is stored as DBNull, which
               // GetTransactionKeyBySN matches with its DtlKey IS NULL query.
               if (snInfo.DocKey == -1) {
                    row["DocKey"] = DBNull.Value;
               } else {
                    row["DocKey"] = snInfo.DocKey;
               }

               if (snInfo.DtlKey == -1) {
                    row["DtlKey"] = DBNull.Value;
               } else {
                    row["DtlKey"] = CYDETOR.Data.Convert.ToDBObject(CYDETOR.Data.Convert.ToDBInt64(snInfo.DtlKey));
               }

               row["FromSerialNo"] = startSN;
               // A null endSN leaves ToSerialNo as the schema default; a blank one stores DBNull
               // for a single serial.
               if (endSN != null) {
                    if (endSN.Trim().Length == 0) {
                         row["ToSerialNo"] = DBNull.Value;
                    } else {
                         row["ToSerialNo"] = endSN.Trim();
                    }
               }
               row["Count"] = count;
               row["DocType"] = myDocType;
               row["ItemCode"] = snInfo.ItemCode;
               row["FromDocDtlKey"] = CYDETOR.Data.Convert.ToDBObject(snInfo.FromDocDtlKey);
               row["ManufacturedDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ManufacturedDate);
               row["ExpiryDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ExpiryDate);
               row["LastSalesDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.LastSalesDate);
               // Cancelled is stored as text through BooleanToText rather than as a bool.
               row["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(isCancelled);
               row["Remarks"] = snInfo.Remarks;
               row["Note"] = snInfo.Note;
               row["DocDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.DocDate);
               dtSNTrans.Rows.Add(row);
               myDBSetting.SimpleSaveDataTable(dtSNTrans, Save_SerialNumberTrans_SQL);
          }

          /// <summary>
          /// Rewrites an existing transaction row; a missing row throws
          /// MissingSNTransactionException.
          /// </summary>
          public void UpdateSNTrans(long transKey, string fromSerialNo, string toSerialNo, SerialNumberInfo snInfo, bool isEditKey) {
               DataTable dtSN = GetSerialNoTransTable(transKey);
               if (dtSN.Rows.Count == 0) {
                    throw new MissingSNTransactionException();
               }

               DataRow row = dtSN.Rows[0];

               row["FromSerialNo"] = fromSerialNo;
               // A blank toSerialNo makes it a single serial with Count 1; otherwise Count is
               // recomputed from the range.
               if (toSerialNo == null || toSerialNo.Trim().Length == 0) {
                    row["ToSerialNo"] = DBNull.Value;
                    row["Count"] = 1;
               } else {
                    row["ToSerialNo"] = toSerialNo.Trim();
                    row["Count"] = GetCount(fromSerialNo, toSerialNo, true);
               }
               row["DocType"] = myDocType;

               // DocKey and DtlKey are replaced only when isEditKey is set, with -1 stored as
               // DBNull.
               if (isEditKey) {
                    if (snInfo.DocKey == -1) {
                         row["DocKey"] = DBNull.Value;
                    } else {
                         row["DocKey"] = CYDETOR.Data.Convert.ToDBObject(CYDETOR.Data.Convert.ToDBInt64((long)snInfo.DocKey));
                    }

                    if (snInfo.DtlKey == -1) {
                         row["DtlKey"] = DBNull.Value;
                    } else {
                         row["DtlKey"] = CYDETOR.Data.Convert.ToDBObject(CYDETOR.Data.Convert.ToDBInt64((long)snInfo.DtlKey));
                    }
               }
               row["ItemCode"] = snInfo.ItemCode;

               row["ManufacturedDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ManufacturedDate);
               row["ExpiryDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.ExpiryDate);
               row["LastSalesDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.LastSalesDate);
               row["Remarks"] = snInfo.Remarks;
               row["Note"] = snInfo.Note;
               row["DocDate"] = CYDETOR.Data.Convert.ToDBObject(snInfo.DocDate);

               // EndEdit commits the pending changes on the row before the table is saved.
               row.EndEdit();
               myDBSetting.SimpleSaveDataTable(dtSN, Save_SerialNumberTrans_SQL);
          }
     }
}
