/*
 * Handles serial numbers made of a text prefix, a numeric part and a text postfix, so ranges can
 * be counted, extended and expanded one serial at a time. The static helpers split, compare, count
 * and rebuild serials, and everything else uses them: building range rows from a typed list,
 * checking serials against a comma-separated transferred list, and copying SerialNoTrans rows from
 * one document detail to another. The remaining methods query ItemSerialNo, ItemSerialNoDtl and
 * SerialNoTrans through the DBSetting given to the constructor. New transaction rows are only
 * added to the caller's DataTable; none of these methods writes to the database.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Const;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.SerialNumber2
{
    public partial class SerialNumberHelper
    {
        /// <summary>
        /// Every instance query and scalar in this class runs through this connection setting.
        /// </summary>
        private DBSetting myDBSetting;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        private DBRegistry myReg;
        /// <summary>
        /// Set to false in the constructor and never changed in this class.
        /// </summary>
        private bool myIsPOSAllowNegative;
        /// <summary>
        /// Holds the day before the fiscal year start date, read once at construction.
        /// </summary>
        private DateTime myOneDayBeforeFiscalYearStartDate;
        private string myDocType = "";

        /// <summary>
        /// Chains to the full constructor with an empty document type.
        /// </summary>
        public SerialNumberHelper(DBSetting dbSetting):this(dbSetting, "") {}

        /// <summary>
        /// Looks up the decimal, authentication, registry and fiscal-year objects for the same
        /// DBSetting, so the helper is bound to one database.
        /// </summary>
        public SerialNumberHelper(DBSetting dbSetting, string docType) {
            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myDocType = docType;

            myReg = DBRegistry.Create(myDBSetting);
            myIsPOSAllowNegative = false;
            myOneDayBeforeFiscalYearStartDate = FiscalYear.GetOrCreate(dbSetting).FiscalYearStartDate.AddDays(-1);
        }

        /// <summary>
        /// Splits SN around its last run of digits. For "AB123X", the first loop stops at '3',
        /// giving numIndexEnd 5. The second loop records the last non-digit before that point,
        /// giving numIndexStart 1. The result is prefix "AB", number 123 and postfix "X". For
        /// "00123" the prefix is empty and number is 123. For "123ABC" the postfix is "ABC". An
        /// empty SN returns empty parts and 0.
        /// </summary>
        public static void GetPrefixNumberPostfix(string SN, out string prefix, out string postfix, out long number) {
            prefix = "";
            number = 0;
            postfix = "";
            if (SN.Length == 0) return;
            int numIndexEnd = SN.Length;
            int numIndexStart;
            for (int i = SN.Length - 1; i >= 0; i--) {
                if (Char.IsNumber(SN[i]))
                    break;
                numIndexEnd = i;
            }

            // No digit was found from the end, so the whole string is scanned for a prefix. An
            // all-letter SN ends in the branch below.
            if (numIndexEnd == 0)
                numIndexEnd = SN.Length;

            numIndexStart = -1;
            for (int i = 0; i < numIndexEnd; i++) {
                if (!Char.IsNumber(SN[i]))
                    numIndexStart = i;
            }

            // Reached when the last character before numIndexEnd is not a digit, which means SN
            // has no digits at all. For example "ABC" returns the whole string as prefix and -1 as
            // number.
            if (numIndexStart == SN.Length - 1) {//Full Prefix, no number or postfix
                prefix = SN;
                postfix = "";
                number = -1;
                return;
            }

            int length = SN.Length - numIndexStart - 1;
            if (numIndexEnd < SN.Length)
                length = length - (SN.Length - numIndexEnd);

            // A long holds at most 18 full decimal digits, so extra leading digits move into the
            // prefix. With 20 digits, numIndexStart moves from -1 to 1: the first two digits
            // become the prefix and the last 18 become the number.
            if (length > 18) {
                numIndexStart = numIndexStart + (length - 18);
                length = 18;
            }

            prefix = SN.Substring(0, numIndexStart + 1);
            if (numIndexEnd < SN.Length)
                postfix = SN.Substring(numIndexEnd, SN.Length - numIndexEnd);
            number = CYDETOR.Data.Convert.ToInt64(SN.Substring(numIndexStart + 1, length));
        }

        /// <summary>
        /// Returns the signed distance between the numeric parts of two serials of the same form.
        /// "SN001" to "SN005" gives 4, or 5 when inclusive. Reversed, it gives -4, or -5 when
        /// inclusive. Serials whose trimmed lengths differ, or whose prefix or postfix differ
        /// ignoring case, throw instead.
        /// </summary>
        public static long GetCount(string num1, string num2, bool isInclusive) {
            if (!CheckSameLength(num1, num2))
                throw new SNStartAndEndLengthNoSameException(num1, num2);

            if (!CheckSamePrefixPostfix(num1, num2))
                throw new SNNoSamePrefixException(num1, num2);

            string prefix1 = "", prefix2 = "";
            string postfix1 = "", postfix2 = "";
            long number1, number2;

            GetPrefixNumberPostfix(num1, out prefix1, out postfix1, out number1);
            GetPrefixNumberPostfix(num2, out prefix2, out postfix2, out number2);

            long count = number2 - number1;
            if (isInclusive) {
                if (count >= 0)
                    return count + 1;
                else
                    return count - 1;
            }

            return count; 
        }

        public static long GetCount(string num1, string num2) {
            return GetCount(num1, num2, false);
        }

        public static bool CheckSameLength(string num1, string num2) {
            return (num1.Trim().Length == num2.Trim().Length);
        }

        /// <summary>
        /// The numeric parts are not compared, and case is ignored, so "sn001" and "SN999" pass.
        /// </summary>
        public static bool CheckSamePrefixPostfix(string num1, string num2) {
            string prefix1, prefix2;
            string postfix1, postfix2;
            long number1, number2;

            GetPrefixNumberPostfix(num1, out prefix1, out postfix1, out number1);
            GetPrefixNumberPostfix(num2, out prefix2, out postfix2, out number2);
            
            if (string.Compare(prefix1, prefix2, true) != 0)
                return false;

            if (string.Compare(postfix1, postfix2, true) != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Steps count serials forward from FromSN. With isInclusive, FromSN counts as the first of
        /// them. For GetLastNumber("SN001", 5, true), count becomes 4 and the result is "SN005". A
        /// count that reaches 0 returns FromSN unchanged, keeping its original digits.
        /// </summary>
        public static string GetLastNumber(string FromSN, long count, bool isInclusive) {
            string prefix, postfix;
            long number;
            GetPrefixNumberPostfix(FromSN, out prefix, out postfix, out number);
            if(isInclusive)
                count--;
            
            if (count == 0)
                return FromSN;

            long lastNumber = number + count;
            return GetSNNumberInString(FromSN.Length, prefix, postfix, lastNumber);
        }

        /// <summary>
        /// Zero-pads the number so the result reaches length characters. For length 5, prefix "SN"
        /// and number 5, prependCount is 2 and the result is "SN005". A number with too many digits
        /// is not truncated, so the result is then longer than length.
        /// </summary>
        public static string GetSNNumberInString(int length, string prefix, string postfix, long number) {
            string currentSN = number.ToString().Trim();
            int prependCount = length - prefix.Length - currentSN.Length - postfix.Length;
            string prepend;
            
            if (prependCount > 0)
                prepend = new string('0', prependCount);
            else
                prepend = "";

            return prefix + prepend + currentSN + postfix;
        }

        /// <summary>
        /// Builds a display text for one detail's serial rows, sorted by FromSerialNo. A negative
        /// dtlKey selects the rows with a null DTLKey. Ranges appear as "From STRING_SEPARATOR To"
        /// and single serials as "From", joined by ", ". For example, SN001..SN005 plus SN009 gives
        /// "SN001 &lt;separator&gt; SN005, SN009". A null or empty table returns null; no matching
        /// rows returns an empty string.
        /// </summary>
        public static string GenerateSNMemoString(DataTable dtSN, long dtlKey) {
            if (dtSN == null) return null;
            if (dtSN.Rows.Count == 0) return null;

            string rtn = "";
            DataRow[] rs = null;

            if (dtlKey < 0) {
                rs = dtSN.Select("DTLKey is null", "FromSerialNo");
            } else {
                rs = dtSN.Select("DTLKey = " + dtlKey, "FromSerialNo");
            }
            foreach (DataRow r in rs) {
                if (r.RowState != DataRowState.Deleted) {
                    if (r["ToSerialNo"] != System.DBNull.Value && r["ToSerialNo"] != null && r["ToSerialNo"].ToString().Trim().Length > 0) {
                        rtn += r["FromSerialNo"].ToString() + " " + STRING_SEPARATOR + " " + r["ToSerialNo"].ToString() + ", ";
                    } else {
                        rtn += r["FromSerialNo"].ToString() + ", ";
                    }
                }
            }

            // Drops the ", " left after the last entry.
            if (rtn.EndsWith(", "))
                rtn = rtn.Remove(rtn.Length - 2, 2);

            return rtn;
        }

        /// <summary>
        /// Check if the req qty for this doctype should consider csgn qty
        /// </summary>
        public bool IsConsiderCsgnQty(string docType, long reqQty) {
            // Compares against docType, which is case-sensitive, rather than the document type
            // stored in myDocType. "CG" counts only for a non-negative required quantity.
            if (docType == "IV" ||
                docType == "DO" ||
                docType == "CS" ||
                docType == "DN" ||
                docType == "ST") {

                return true;

            } else if (docType == "CG" &&
                       reqQty >= 0) {
                
                return true;

            } else if (docType == "SG") {

                return true;
            
            }
            return false;
        }

        /// <summary>
        /// Copies every SerialNoTrans row of the source detail into dtSN, reassigned to docKey,
        /// currentDtlKey and docType. Each copy gets a fresh TransKey, and a new Guid when that
        /// column exists. FromDocDtlkey points back at the source detail. The rows are only added
        /// to dtSN, so the caller must save them. dtSN must contain every column written below
        /// except Guid, or the row indexer throws.
        /// </summary>
        public void TransferSN(long docKey, long currentDtlKey, string docType, long transferFromDocDtlKey, DataTable dtSN) {
            if (dtSN == null) throw new ArgumentNullException("Dtsn");

            DataTable dtFromSN = GetSerialNoTransTableByDtlKey(transferFromDocDtlKey);
            if (dtFromSN.Rows.Count == 0)
                return;

            // Filters the fetched table again by the same key; no source rows means nothing is
            // added.
            DataRow [] dtFromRows = dtFromSN.Select("dtlKey = " + transferFromDocDtlKey.ToString());
            if (dtFromRows == null || dtFromRows.Length == 0)
                return;
                      
            foreach (DataRow dtFromRow in dtFromRows) {
                DataRow newRow = dtSN.NewRow();
                if (dtSN.Columns.Contains("Guid"))
                    newRow["Guid"] = Guid.NewGuid();
                newRow["TransKey"] = GetNextDocKey();
                newRow["DocKey"] = docKey;
                newRow["DtlKey"] = currentDtlKey;
                newRow["DocType"] = docType;
                newRow["FromSerialNo"] = dtFromRow["FromSerialNo"];
                newRow["ToSerialNo"] = dtFromRow["ToSerialNo"];
                newRow["Count"] = dtFromRow["Count"];
                newRow["ManufacturedDate"] = dtFromRow["ManufacturedDate"];
                newRow["ExpiryDate"] = dtFromRow["ExpiryDate"];
                newRow["LastSalesDate"] = dtFromRow["LastSalesDate"];
                newRow["Remarks"] = dtFromRow["Remarks"];
                newRow["FromDocDtlkey"] = transferFromDocDtlKey;

                dtSN.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Takes up to transferQty serials from the source detail's rows whose TransferedSN is
        /// null, in TransKey order, and returns how many were taken. That can be fewer than
        /// requested when the rows run out. For example, with rows SN001..SN005 (Count 5) and
        /// SN010..SN012 (Count 3), a transferQty of 6 copies the first row whole and only SN010
        /// from the second row, then returns 6.
        /// </summary>
        public long PartialTransferSN(long docKey, long currentDtlKey, string docType, DataTable dtSN, long transferFromDocDtlKey, long transferQty) {
            if (dtSN == null) throw new ArgumentNullException("dtSN");

            DataTable dtFromSN = GetUntransferedSerialNoTransTableByDtlKey(transferFromDocDtlKey);
            if (dtFromSN.Rows.Count == 0) return 0;
            long transferedQty = 0;

            foreach (DataRow dtFromRow in dtFromSN.Rows) {
                if (transferQty == 0) break;

                long remainingQtyInRow = 0;
                // remainingQtyInRow is the part of this row being taken: the smaller of what is
                // still requested and the row's Count.
                if (transferQty <= CYDETOR.Data.Convert.ToInt64(dtFromRow["Count"])) {
                    remainingQtyInRow = transferQty;
                } else {
                    remainingQtyInRow = CYDETOR.Data.Convert.ToInt64(dtFromRow["Count"]);
                }

                transferQty -= remainingQtyInRow;
                transferedQty += remainingQtyInRow;

                DataRow newRow = dtSN.NewRow();

                if (dtSN.Columns.Contains("Guid"))
                    newRow["Guid"] = Guid.NewGuid();

                newRow["TransKey"] = GetNextDocKey();
                newRow["DocKey"] = docKey;
                newRow["DtlKey"] = currentDtlKey;
                newRow["DocType"] = docType;
                newRow["FromSerialNo"] = dtFromRow["FromSerialNo"];
                newRow["Count"] = remainingQtyInRow;

                // A single serial gets no ToSerialNo. A whole row keeps its original end serial. A
                // partial row computes its end from the start: taking 3 from SN001 gives "SN003".
                if (remainingQtyInRow > 1) {
                    if (remainingQtyInRow == CYDETOR.Data.Convert.ToInt64(dtFromRow["Count"])) {
                        newRow["ToSerialNo"] = dtFromRow["ToSerialNo"];
                    } else {
                        newRow["ToSerialNo"] = GetLastNumber(dtFromRow["FromSerialNo"].ToString(), remainingQtyInRow, true);
                    }
                } 
                newRow["ManufacturedDate"] = dtFromRow["ManufacturedDate"];
                newRow["ExpiryDate"] = dtFromRow["ExpiryDate"];
                newRow["LastSalesDate"] = dtFromRow["LastSalesDate"];
                newRow["Remarks"] = dtFromRow["Remarks"];
                newRow["FromDocDtlkey"] = transferFromDocDtlKey;

                dtSN.Rows.Add(newRow);
            }

            return transferedQty;

        }

        /// <summary>
        /// Turns a typed list of serials and ranges into range rows in a copy of dtSn's schema.
        /// Entries are split on commas and carriage returns, trimmed, sorted, and merged while they
        /// run on without gaps or overlap. For example, "SN003, SN001, SN002, SN007" gives
        /// SN001..SN003 (Count 3) and SN007 (Count 1). Only FromSerialNo, ToSerialNo, Count and
        /// Guid are filled in.
        /// </summary>
        public DataTable GenerateSerialNoListFromString(string list, DataTable dtSn) {
            if (list == null) throw new ArgumentNullException("list");
            if (dtSn == null) throw new ArgumentNullException("dtSN");
            
            DataTable rtn = dtSn.Clone();
            // Constraints are cleared and transKey may be null, so rows can be added without keys
            // or uniqueness checks.
            rtn.Constraints.Clear();
            rtn.Columns["transKey"].AllowDBNull = true;
            
            // Splitting on '\r' leaves a '\n' at the start of the next line, which TrimArray then
            // removes.
            string[] result = list.Split(new char[]{',', '\r'});
            if (result.Length == 0) return null;

            result = TrimArray(result);
            // Sorting puts neighbouring serials next to each other so one pass can merge them.
            // Empty entries sort first and are skipped below.
            Array.Sort(result);
            string currentStart = "";
            string currentEnd = "";
            DataRow sn = null;
            
            string[] rs = null;

            // -------- Initial presetting
            if (result[0].IndexOf(STRING_SEPARATOR) >= 0) {
                // The presence of the separator was just checked, so SplitString yields at least
                // two parts here.
                rs = SplitString(result[0], STRING_SEPARATOR);
                rs = TrimArray(rs);
                currentStart = rs[0];
                currentEnd = rs[1];
            } else {
                currentStart = result[0];
                currentEnd = result[0];
            }

            string sn2 = "";  

            foreach (string sn1 in result) {
                // Skips blank entries and repeats of the current run's start, including the first
                // entry, which was already loaded above.
                if (sn1.Length == 0 || sn1 == currentStart) continue;     

                sn2 = sn1.Trim();

                if (sn2.IndexOf(STRING_SEPARATOR) >= 0) {
                    rs = SplitString(sn2, STRING_SEPARATOR);
                    rs = TrimArray(rs);
                
                    // A range entry in the same form as the current run's end. c1 is the size of
                    // the current run. c2 and c3 are the positions of the new range's start and
                    // end, counted from currentStart. If c2 <= c1 <= c3, the new range overlaps or
                    // touches the run and extends it. For example, with run SN001..SN005 (c1 5)
                    // and new range SN003..SN008 (c2 3, c3 8), the run ends at SN008.
                    if (CheckSameLength(currentEnd, rs[1]) &&
                        CheckSamePrefixPostfix(currentEnd, rs[1])) {
                        long c1 = GetCount(currentStart, currentEnd, true);
                        long c2 = GetCount(currentStart, rs[0], true);
                        long c3 = GetCount(currentStart, rs[1], true);
                        
                        if (c1 >= c2 && c1 <= c3) {
                            currentEnd = rs[1];
                        } else if (GetCount(currentEnd, rs[0], true) == 2) {//Total count = 2, eg. SN1 SN2
                            currentEnd = rs[1];
                        } else {
                            // The new range is apart from the run: the run is written out and the
                            // new range becomes the run. ToSerialNo is written here even when the
                            // run holds one serial.
                            sn = rtn.NewRow();
                            sn["FromSerialNo"] = currentStart;
                            sn["ToSerialNo"] = currentEnd;
                            sn["Count"] = GetCount(currentStart, currentEnd, true);
                            sn["Guid"] = Guid.NewGuid();
                            rtn.Rows.Add(sn);
                            currentStart = rs[0];
                            currentEnd = rs[1];
                        }
                    } else {
                        // currentStart is empty only when the sorted list began with blank
                        // entries, so there is no run to write yet.
                        if (currentStart.Length != 0) {
                            sn = rtn.NewRow();
                            sn["FromSerialNo"] = currentStart;
                            sn["ToSerialNo"] = currentEnd;
                            sn["Count"] = GetCount(currentStart, currentEnd, true);
                            sn["Guid"] = Guid.NewGuid();
                            rtn.Rows.Add(sn);
                        }

                        currentStart = rs[0].Trim();
                        currentEnd = rs[1].Trim();
                    }
                    
                } else {
                    // Same length is tested first because GetCount throws on mismatched forms, and
                    // && stops before it is called. The serial joins the run if it comes right
                    // after currentEnd (inclusive count 2), or if it already lies within the run.
                    if (CheckSameLength(currentStart, sn2) &&
                        CheckSamePrefixPostfix(currentStart, sn2) &&
                        (GetCount(currentEnd, sn2, true) == 2 || GetCount(currentStart, currentEnd, true) >= GetCount(currentStart, sn2, true)))
                    {
                        // A serial strictly inside the run changes nothing. One equal to
                        // currentEnd falls through and leaves the end as it was.
                        if (GetCount(currentStart, currentEnd, true) > GetCount(currentStart, sn2, true))
                            continue;

                        currentEnd = sn2;   
                    } else {
                        if (currentStart.Length != 0) {
                            sn = rtn.NewRow();
                            sn["FromSerialNo"] = currentStart;
                            // A single-serial run keeps Count 1 and no ToSerialNo.
                            sn["Count"] = 1;
                            
                            if (currentStart != currentEnd) {
                                sn["ToSerialNo"] = currentEnd;
                                sn["Count"] = GetCount(currentStart, currentEnd, true);
                            }

                            sn["Guid"] = Guid.NewGuid();
                            rtn.Rows.Add(sn);
                        }

                        currentStart = sn2;
                        currentEnd = sn2;
                    }
                }

            }

            // The last pending run is only written out after the loop, so it is appended here
            // unconditionally.
            sn = rtn.NewRow();
            sn["FromSerialNo"] = currentStart;
            sn["Count"] = 1;

            if (currentStart != currentEnd) {
                sn["ToSerialNo"] = currentEnd;
                sn["Count"] = GetCount(currentStart, currentEnd, true);
            }

            sn["Guid"] = Guid.NewGuid();
            rtn.Rows.Add(sn);
            return rtn;
        }

        /// <summary>
        /// Trims in place and returns the same array instance, so the caller's array changes.
        /// </summary>
        private string[] TrimArray(string[] list) {
            for (int i = 0; i < list.Length; i++) {
                list[i] = list[i].Trim();
            }
            return list;
        }

        /// <summary>
        /// Splits on each occurrence of the whole separator string, not on single characters.
        /// "X&lt;sep&gt;Y&lt;sep&gt;Z" yields three parts, and a blank input yields an empty array.
        /// </summary>
        private string[] SplitString(string list, string separator) {
            if (list.Trim().Length == 0)
                return new string[] { };

            int index = list.IndexOf(separator);
            ArrayList result = new ArrayList();
            string sn = "";
            
            while (index >= 0) {
                sn = list.Substring(0, index);
                result.Add(sn);
                list = list.Remove(0, index + separator.Length);
                index = list.IndexOf(separator);
            }

            result.Add(list);

            if (result.Count == 0)
                return null;

            string[] rtn = new string[result.Count];
            for (int i = 0; i < result.Count; i++) {
                rtn[i] = result[i].ToString();
            }
            return rtn;
        }

        /// <summary>
        /// Checks the dates in order: manufactured, expiry, then last sales. The first one earlier
        /// than AppConst.MinSqlDateTime throws an InvalidDateException naming that field. Null
        /// dates, or dates without a value, pass.
        /// </summary>
        private static void CheckValidDate(DBSetting dbSetting, DBDateTime manufacturedDate, DBDateTime expiryDate, DBDateTime lastSalesDate, string startSN, string endSN) {
            if (manufacturedDate != null && manufacturedDate.HasValue && (DateTime)manufacturedDate < AppConst.MinSqlDateTime)
                throw new InvalidDateException(dbSetting, startSN, endSN, Localizer.GetString(SerialNumber2StringId.Code_ManufacturedDate));

            if (expiryDate != null && expiryDate.HasValue && (DateTime)expiryDate < AppConst.MinSqlDateTime)
                throw new InvalidDateException(dbSetting, startSN, endSN, Localizer.GetString(SerialNumber2StringId.Code_ExpiryDate));

            if (lastSalesDate != null && lastSalesDate.HasValue && (DateTime)lastSalesDate < AppConst.MinSqlDateTime)
                throw new InvalidDateException(dbSetting, startSN, endSN, Localizer.GetString(SerialNumber2StringId.Code_LastSalesDate));
        }

        /// <summary>
        /// Expands each of the detail's SerialNoTrans rows into the serials not yet transferred. It
        /// joins them into one comma list and returns the ItemSerialNo rows of itemCode found in
        /// that list.
        /// </summary>
        public DataTable GetSerialNumberNotTransfered(string itemCode, long dtlKey) {
            DataTable dt = GetSerialNoTransTableByDtlKey(dtlKey);

            StringBuilder sb = new StringBuilder(dt.Rows.Count * 50);
            foreach (DataRow dr in dt.Rows) {
                if (sb.Length > 0) sb.Append(',');
                sb.Append(GetSerialNumberNotTransfered(dr));
            }

            return GetItemSerialNoTableBySerialNoList(sb.ToString(), itemCode);
        }

        /// <summary>
        /// Return the available serial number that not yet transfered b dtlKey. DataRow 
        /// </summary>
        private string GetSerialNumberNotTransfered(DataRow row) {
            if (row == null)
                return null;

            ArrayList allSN = new ArrayList();
            // Count is compared as text, so only a stored value that reads exactly "1" takes this
            // single-serial path.
            if (row["Count"].ToString() == "1") {
                allSN.Add(row["FromSerialNo"].ToString());
            } else {
                string prefix, postfix;
                long number;
                string fromSN = row["FromSerialNo"].ToString();

                GetPrefixNumberPostfix(fromSN, out prefix, out postfix, out number);
                int count = CYDETOR.Data.Convert.ToInt32(row["Count"]);
                // Expands the range from its start. FromSerialNo "SN008" with Count 3 gives SN008,
                // SN009, SN010. The first entry reuses fromSN as written so that its own padding
                // is kept.
                for (int i = 0; i < count; i++) {
                    string sn;

                    if (i == 0) {
                        sn = fromSN;
                    } else {
                        sn = GetSNNumberInString(fromSN.Length, prefix, postfix, number + i);
                    }
                    allSN.Add(sn);
                }
            }

            // Removes every serial listed in TransferedSN. For the example above, "SN009" leaves
            // "SN008,SN010". Matching is exact and case-sensitive, and entries are not trimmed.
            string transferedSN = row["TransferedSN"].ToString().Trim();
            if (transferedSN.Length > 0) {
                string[] sns = transferedSN.Split(',');
                foreach (string sn in sns) {
                    if (allSN.Contains(sn))
                        allSN.Remove(sn);
                }
            }

            return StringHelper.IListToDelimiterString(allSN, ",");
        }

        public bool CheckSNExist(string SN, string itemCode, string location) {
            // The scalar is cast straight to int, so this relies on COUNT(*) returning an int.
            string sql = "Select Count(*) from ItemSerialNo where SerialNumber = ? and ItemCode = ? and Location = ?";
            return ((int)myDBSetting.ExecuteScalar(sql, SN, itemCode, location) > 0);
        }

        /// <summary>
        /// Matches SN against each comma-separated entry, ignoring case. Entries are not trimmed,
        /// so " SN002" does not match "SN002". Null or blank lists always return false.
        /// </summary>
        public bool IsSNTransfered(string SN, string transferedSn) { 
            if (transferedSn == null || transferedSn.Trim().Length == 0) return false;

            string[] transferedSNs = transferedSn.Split(',');

            if (transferedSNs.Length == 0)
                return false;

            foreach (string sn in transferedSNs) {
                if (String.Compare(sn, SN, true) == 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Walks every serial from startSN to endSN and reports whether any appears in
        /// transferredSN. The first one found is placed in errorSN; otherwise errorSN stays
        /// startSN. Endpoint matches are skipped when includeStart or includeEnd is false. A blank
        /// endSN, or one equal to startSN ignoring case, checks startSN alone.
        /// </summary>
        public bool IsSNTransferedInRange(string startSN, string endSN, string transferedSN, out string errorSN, bool includeStart, bool includeEnd) {
            errorSN = startSN;

            if (endSN == null || endSN.Trim().Length == 0 || String.Compare(startSN, endSN, true) == 0) {
                // only one SN
                return this.IsSNTransfered(startSN, transferedSN);
            } else {
                // GetCount throws when the two ends differ in form. If endSN is below startSN, the
                // count is negative, the loop never runs, and the method returns false.
                long count = GetCount(startSN, endSN, true);

                string prefix, postfix;
                long number;

                GetPrefixNumberPostfix(startSN, out prefix, out postfix, out number);

                for (int i = 0; i < count; i++) {
                    string newSn;

                    if (i == 0) {
                        newSn = startSN;
                    } else {
                        newSn = GetSNNumberInString(startSN.Length, prefix, postfix, number + i);
                    }

                    if (this.IsSNTransfered(newSn, transferedSN)) {
                        if (includeStart == false && newSn == startSN) continue;
                        if (includeEnd == false && newSn == endSN) continue;

                        errorSN = newSn;
                        return true;
                    }
                }
            
            }
            return false;
        }

        /// <summary>
        /// check serial no range by qty, return bool (true|false)
        /// </summary>
        public bool IsSNTransferedInRange(string startSerialNo, long qty, string transferedSN, out string errorSN) {
            // Checks qty serials counted from startSerialNo: upward when qty is positive, downward
            // when it is negative. For example, SN010 with qty -3 checks SN010, SN009 and SN008. A
            // qty of 0 checks nothing and returns false. errorSN gets the first transferred serial
            // found.
            errorSN = startSerialNo;

            if (Math.Abs(qty) == 1) {
                // only one SN                
                return this.IsSNTransfered(startSerialNo, transferedSN);
            } else {
                long count = qty;

                string prefix, postfix;
                long number;

                GetPrefixNumberPostfix(startSerialNo, out prefix, out postfix, out number);

                if (qty > 0) {
                    for (int i = 0; i < count; i++) {
                        string newSn;

                        if (i == 0) {
                            newSn = startSerialNo;
                        } else {
                            newSn = GetSNNumberInString(startSerialNo.Length, prefix, postfix, number + i);
                        }
                        if (this.IsSNTransfered(newSn, transferedSN)) {
                            errorSN = newSn;
                            return true;
                        }
                    }
                } else if (qty < 0) {
                    for (int i = 0; i > count; i--) {
                        string newSn;

                        if (i == 0) {
                            newSn = startSerialNo;
                        } else {
                            newSn = GetSNNumberInString(startSerialNo.Length, prefix, postfix, number + i);
                        }
                        if (this.IsSNTransfered(newSn, transferedSN)) {
                            errorSN = newSn;
                            return true;
                        }
                    }
                
                }
            }
            return false;
        }

        /// <summary>
        /// Counts non-cancelled SerialNoTrans rows of the item whose range contains sn or begins at
        /// sn, excluding rows of dtlKey. Rows with no detail are included. A dtlKey of -1 instead
        /// counts every row that has a detail. The range test compares strings in SQL, which
        /// matches numeric order only for serials of the same length and prefix.
        /// </summary>
        private bool IsSNInOtherDetails(string sn, string itemCode, long dtlKey) {
            string sql = "Select Count(transKey) FROM SerialNoTrans WHERE ItemCode = @ItemCode AND ((FromSerialNo <= @SN AND ToSerialNo >= @SN) OR FromSerialNo = @SN) AND (DtlKey <> @DtlKey or dtlkey is null) AND Cancelled = 'F'";
            int count = 0;
            if (dtlKey == -1) {
                sql = "Select Count(transKey) FROM SerialNoTrans WHERE ItemCode = @ItemCode AND ((FromSerialNo <= @SN AND ToSerialNo >= @SN) OR FromSerialNo = @SN) AND (dtlkey is not null) AND Cancelled = 'F'";
                count = (int)myDBSetting.ExecuteScalar(sql, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@SN", sn));
            } else {
                count = (int)myDBSetting.ExecuteScalar(sql, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@SN", sn), new SqlParameter("@DtlKey", dtlKey));
            }
            return count > 0;
        }

        /// <summary>
        /// Uses the same match as IsSNInOtherDetails, but only for rows belonging to dtlKey, or to
        /// no detail when dtlKey is -1.
        /// </summary>
        private bool IsSNInDetails(string sn, string itemCode, long dtlKey) {
            string sql = "Select Count(transKey) FROM SerialNoTrans WHERE ItemCode = @ItemCode AND ((FromSerialNo <= @SN AND ToSerialNo >= @SN) OR FromSerialNo = @SN) AND DtlKey = @DtlKey AND Cancelled = 'F'";
            int count = 0;
            if (dtlKey == -1) {
                sql = "Select Count(transKey) FROM SerialNoTrans WHERE ItemCode = @ItemCode AND ((FromSerialNo <= @SN AND ToSerialNo >= @SN) OR FromSerialNo = @SN) AND DtlKey IS NULL AND Cancelled = 'F'";
                count = (int)myDBSetting.ExecuteScalar(sql, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@SN", sn));
            } else {
                count = (int)myDBSetting.ExecuteScalar(sql, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@SN", sn), new SqlParameter("@DtlKey", dtlKey));
            }

            return count > 0;
        }

        public DataTable GetAllAvailableSN(string itemCode) {
            // Qty <> 0 keeps negative balances as well as positive ones.
            string sql = "Select * from ItemSerialNo where ItemCode = ? AND Qty <> 0";
            return myDBSetting.GetDataTable(sql, false, itemCode);
        }

        /// <summary>
        /// Returns per-location detail rows with the serial's master fields joined on. The filters
        /// are checked in order. showNegative wins and keeps any non-zero Qty. Otherwise,
        /// isConsiderCsgnQty keeps positive Qty or any non-zero CSGNQty. Without either flag, only
        /// positive Qty is kept.
        /// </summary>
        public DataTable GetAllAvailableSN(string itemCode, bool showNegative, bool isConsiderCsgnQty) {
            string sql = "SELECT d.*, m.BatchNo, m.ManufacturedDate, m.ExpiryDate, m.LastSalesDate, m.Remarks, m.Note FROM ItemSerialNoDtl d INNER JOIN ItemSerialNo m ON m.SerialNumber = d.SerialNumber AND m.ItemCode = d.ItemCode WHERE d.ItemCode=?";
            if (showNegative) {
                sql += " AND d.Qty <> 0";
            } else if (isConsiderCsgnQty) {
                sql += " AND (d.Qty > 0 OR d.CSGNQty!=0)";
            } else {
                sql += " AND d.Qty > 0";
            }

            return myDBSetting.GetDataTable(sql, false, itemCode);
        }

        /// <summary>
        /// The ? placeholders are bound by position, so the argument order itemCode, location,
        /// batchNo must follow the clause order. A blank batchNo matches serials whose BatchNo is
        /// NULL, not an empty string, and a null batchNo throws on Trim. Without isSortByDocDate,
        /// no ORDER BY is added.
        /// </summary>
        public DataTable GetAvailableSN(string itemCode, string location, string batchNo, bool isConsiderCsgnQty, bool isSortByDocDate) {
            DataTable dt = new DataTable();
            string sql = "SELECT d.*, m.BatchNo, m.ManufacturedDate, m.ExpiryDate, m.LastSalesDate, m.Remarks, m.Note, m.DocDate FROM ItemSerialNoDtl d INNER JOIN ItemSerialNo m ON m.SerialNumber = d.SerialNumber AND m.ItemCode = d.ItemCode WHERE d.ItemCode=? AND d.Location=?";
            if (isConsiderCsgnQty) {
                sql += " AND (d.Qty > 0 OR d.CSGNQty!=0)";
            } else {
                sql += " AND d.Qty > 0";
            }

            if (batchNo.Trim().Length == 0) {
                sql += " AND m.BatchNo IS NULL";

                if (isSortByDocDate) {
                    sql += " ORDER BY DocDate, m.SerialNumber";
                } 

                dt = myDBSetting.GetDataTable(sql, false, itemCode, location);
            } else {
                sql += " AND m.BatchNo=?";

                if (isSortByDocDate) {
                    sql += " ORDER BY DocDate, m.SerialNumber";
                } 

                dt = myDBSetting.GetDataTable(sql, false, itemCode, location, batchNo);
            }

            return dt;
        }

        /// <summary>
        /// isOnlyPositiveCsgnQty narrows the filter only when consignment quantity is considered.
        /// It then accepts rows with positive Qty and non-negative CSGNQty, or rows with positive
        /// CSGNQty.
        /// </summary>
        public DataRow GetAvailableSNRow(string itemCode, string serialNumber, string location, string batchNo, bool isConsiderCsgnQty, bool isOnlyPositiveCsgnQty) {
            string sql = "SELECT d.*, m.BatchNo, m.ManufacturedDate, m.ExpiryDate, m.LastSalesDate, m.Remarks, m.Note, m.DocDate FROM ItemSerialNoDtl d INNER JOIN ItemSerialNo m ON m.SerialNumber = d.SerialNumber AND m.ItemCode = d.ItemCode WHERE d.ItemCode=? AND d.Location=? AND d.SerialNumber=?";
            if (isConsiderCsgnQty) {
                if (isOnlyPositiveCsgnQty) {
                    sql += " AND ((d.Qty > 0 AND d.CSGNQty>=0) OR d.CSGNQty>0)";
                } else {
                    sql += " AND (d.Qty > 0 OR d.CSGNQty!=0)";
                }

            } else {
                sql += " AND d.Qty > 0";
            }

            if (batchNo.Trim().Length == 0) {
                sql += " AND m.BatchNo IS NULL";
                return myDBSetting.GetFirstDataRow(sql, itemCode, location, serialNumber);
            }
            
            sql += " AND m.BatchNo=?";
            return myDBSetting.GetFirstDataRow(sql, itemCode, location, serialNumber, batchNo);
        }

        public DataTable GetAllAvailableSN() {
            string sql = "Select * from ItemSerialNo where Qty <> 0";
            return myDBSetting.GetDataTable(sql, false);
        }

        /// <summary>
        /// Filters on itemCode and/or a substring of serialNo. When both are empty and item is not,
        /// item is placed verbatim inside the IN clause, so it must already be a comma-separated
        /// list of quoted codes. With all of them empty, every serial is returned.
        /// </summary>
        public DataTable GetSNList(string itemCode, string serialNo, string item) {
            string sql = "Select A.SerialNumber, A.ItemCode, A.Qty, B.Description, B.Desc2 FROM ItemSerialNo A LEFT OUTER JOIN Item B ON A.ItemCode = B.ItemCode ";
            List<SqlParameter> parameters = new List<SqlParameter>();
            if (itemCode != "" && serialNo == "") {
                sql += "WHERE A.ItemCode = @ItemCode";
                parameters.Add(new SqlParameter("@ItemCode", itemCode));
            } else if (itemCode != "" && serialNo != "") {
                sql += "WHERE A.ItemCode = @ItemCode AND A.SerialNumber LIKE '%' + @SerialNo + '%'";
                parameters.Add(new SqlParameter("@ItemCode", itemCode));
                parameters.Add(new SqlParameter("@SerialNo", serialNo));
            } else if (itemCode == "" && serialNo != "") {
                sql += "WHERE A.SerialNumber LIKE '%' + @SerialNo + '%'";
                parameters.Add(new SqlParameter("@SerialNo", serialNo));
            } else if (item.Length > 0) {
                sql += string.Format("WHERE A.ItemCode IN ({0})", item);
            }                          

            return myDBSetting.GetDataTable(sql, false, parameters.ToArray());
        }

        public DataTable GetTransactionList(string itemCode, string SN) {
            // Includes cancelled rows, unlike IsSNInDetails and IsSNInOtherDetails.
            string sql = "Select * from SerialNoTrans where ((FromSerialNo <= @SN and ToSerialNo >= @SN) OR FromSerialNo = @SN ) AND ItemCode = @ItemCode";
            return myDBSetting.GetDataTable(sql, false, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@SN", SN));
        }

        private DataTable GetSerialNoTransTableByDtlKey(long dtlKey) {
            string sql = "Select * from SerialNoTrans where DtlKey = ? Order by TransKey";
            return myDBSetting.GetDataTable(sql, false, dtlKey);
        }

        private DataTable GetUntransferedSerialNoTransTableByDtlKey(long dtlKey) {
            // Only a NULL TransferedSN counts as untransferred; an empty string does not.
            string sql = "Select * from SerialNoTrans where DtlKey = ? AND TransferedSN IS NULL Order by TransKey";
            return myDBSetting.GetDataTable(sql, false, dtlKey);
        }

        public DataTable GetItemSerialNoTable(string SerialNo, string itemCode) {
            string sql = "Select * from ItemSerialNo where ItemCode = ? and SerialNumber = ?";
            return myDBSetting.GetDataTable(sql, false, itemCode, SerialNo);
        }

        public DataTable GetItemSerialNoTable(string startSN, string endSN, string itemCode) {
            // The range bounds are compared as strings in SQL.
            string sql = "Select * from ItemSerialNo where ItemCode=? and SerialNumber>=? AND SerialNumber<=?";
            return myDBSetting.GetDataTable(sql, false, itemCode, startSN, endSN);
        }

        public DataTable GetItemSerialNoDtlTable(string SerialNo, string itemCode, string location) {
            string sql = "SELECT * FROM ItemSerialNoDtl WHERE ItemCode=? AND SerialNumber=? AND Location=?";
            return myDBSetting.GetDataTable(sql, false, itemCode, SerialNo, location);
        }

        public DataTable GetItemSerialNoDtlTable(string startSN, string endSN, string itemCode, string location) {
            string sql = "SELECT * FROM ItemSerialNoDtl WHERE ItemCode=? AND SerialNumber>=? AND SerialNumber<=? AND Location=?";
            return myDBSetting.GetDataTable(sql, false, itemCode, startSN, endSN, location);
        }

        public DataTable GetItemSerialNoTableBySerialNoList(string SN, string itemCode) {
            // The whole comma-separated list is passed as a single parameter to LIST. A null list
            // becomes an empty string.
            string sql = "Select * from ItemSerialNo where ItemCode = ? and SerialNumber IN (SELECT * FROM LIST(?))";
            return myDBSetting.GetDataTable(sql, false, itemCode, SN == null ? "" : SN);
        }

        public DataTable GetSerialNoTransTable(long transKey) {
            string sql = "Select * from SerialNoTrans where transKey = ?";
            return myDBSetting.GetDataTable(sql, false, transKey);
        }

        /// <summary>
        /// Joins the keys into an IN list: {5, 7} gives "5,7". An empty array skips the query and
        /// returns the table schema from GetSNTransTableSchema with no rows. In both cases the
        /// table is named SerialNoTrans.
        /// </summary>
        public DataTable GetSNTransByDocKey(long[] docKey) {
            DataTable dt = null;
            string docKeyList = "";
            foreach (long key in docKey) {
                docKeyList += key + ",";
            }

            if (docKeyList.Length == 0) {
                dt = GetSNTransTableSchema();
            } else {
                // Removes the trailing comma left by the loop.
                docKeyList = docKeyList.Remove(docKeyList.Length-1, 1);
                string sql = " Select * from SerialNoTrans where docKey IN ({0})";
                sql = string.Format(sql, docKeyList);
                dt = myDBSetting.GetDataTable(sql, false);
            }

            dt.TableName = "SerialNoTrans";
            return dt;
        }

        /// <summary>
        /// Fetches the rows for a single document and names the table SerialNoTrans.
        /// </summary>
        public static DataTable GetSNTransByDocKey(DBSetting dbSetting, long docKey) {
            string sql = " Select * from SerialNoTrans where docKey = ?";
            DataTable dt = dbSetting.GetDataTable(sql, false, docKey);
            dt.TableName = "SerialNoTrans";
            return dt;
        }
            
    }
}
