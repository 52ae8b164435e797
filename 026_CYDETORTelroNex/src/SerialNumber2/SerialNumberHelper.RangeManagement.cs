/*
 * Keeps serial-number stock per item in two tables: master rows keyed by item and serial, and
 * detail rows keyed by item, serial and location that carry Qty, CSGNQty and Cost. ManageSNRange
 * posts one unit in or out for a single serial or an inclusive range, and can add a SerialNoTrans
 * row for it. UpdateSNRange, ChangeSerialNoLocation and UpdateSNTransfered handle later edits:
 * they reverse the previous serials and post the current ones, and they refuse edits that touch
 * serials already transferred. Quantities are held to the -1..1 window, and batch or consignment
 * conflicts raise exceptions. All database work goes through the shared myDBSetting.
 */
namespace CYDETOR.TelroNex.SerialNumber2
{
    using CYDETOR.Data;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Convert = CYDETOR.Data.Convert;

    public partial class SerialNumberHelper
    {
        /// <summary>
        /// Reports whether serial sn of itemCode has left location on a stock transfer ('ST') line
        /// dated on or after a reference date. The reference date comes from the document: OB
        /// documents use the day before the fiscal year start, and the other types look up DocDate
        /// for docKey in the table mapped from docType.
        /// </summary>
        private bool IsSNTransfered(string docType, long docKey, string itemCode, string sn, string location)
        {
            DateTime dateTime;
            if (docType == "OB")
            {
                dateTime = this.myOneDayBeforeFiscalYearStartDate;
            }
            else
            {
                string tableName;
                // Known document types map to their table names, and any other docType is used as
                // the table name unchanged.
                if (docType == "AS")
                {
                    tableName = "ASM";
                }
                else if (docType == "SI")
                {
                    tableName = "ISS";
                }
                else if (docType == "SR")
                {
                    tableName = "RCV";
                }
                else if (docType == "WO")
                {
                    tableName = "WOFF";
                }
                else if (docType == "SA")
                {
                    tableName = "ADJ";
                }
                else if (docType == "ST")
                {
                    tableName = "XFER";
                }
                else
                {
                    tableName = docType;
                }
                // The table name goes inside square brackets with any ']' doubled, so it is read
                // as one quoted identifier.
                string cmdText = string.Format("SELECT DocDate FROM [{0}] WHERE DocKey = @DocKey", tableName.Replace("]", "]]"));
                object docDate = this.myDBSetting.ExecuteScalar(cmdText, new object[] { new SqlParameter("@DocKey", docKey) });
                // A docKey with no row in that table gives no date to compare against, so the
                // serial is reported as not transferred.
                if (docDate == null)
                {
                    return false;
                }
                dateTime = Convert.ToDateTime(docDate);
            }
            // A line matches when sn lies between its From and To serials or equals FromSerialNo.
            // The len() test limits this string comparison to serials of the same length; without
            // it '15' would fall inside '100'..'200' lexically. Only uncancelled lines that
            // transfer out of location count.
            var sql = "Select XFER.FromLocation, XFER.ToLocation from SerialNoTrans A  Left Outer Join XFER ON A.DocKey = XFER.DocKey  LEFT OUTER JOIN XFERDTL ON XFER.DocKey = XFERDTL.DocKey AND A.DtlKey = XFERDTL.DtlKey  WHERE A.ItemCode = @ItemCode AND ((A.FromSerialNo <= @SN and A.ToSerialNo >= @SN) OR A.FromSerialNo = @SN )  AND A.Cancelled = 'F' AND len(@SN) = len(A.FromSerialNo) AND A.DocType = 'ST'  AND XFER.FromLocation = @Location AND XFER.DocDate >= @DocDate ";
            DataTable table = this.myDBSetting.GetDataTable(sql, false, new object[] { new SqlParameter("@ItemCode", itemCode), new SqlParameter("@SN", sn), new SqlParameter("@Location", location), new SqlParameter("@DocDate", dateTime) });
            return (table.Rows.Count > 0);
        }

        /// <summary>
        /// Posts one serial or an inclusive range: isAddSN true adds one unit per serial and false
        /// removes one. When postToTransaction is set it then records a SerialNoTrans row covering
        /// the serials.
        /// </summary>
        public void ManageSNRange(string startSN, string endSN, SerialNumberInfo snInfo, bool isAddSN, bool isCancelled, bool postToConsignment, bool postToTransaction, bool postToSerialNoQty)
        {
            // An end serial made only of whitespace counts as absent, so the call takes the
            // single-serial path.
            if ((endSN != null) && (endSN.Trim().Length == 0))
            {
                endSN = null;
            }
            if (endSN == null)
            {
                this.ManageSingleSN(startSN, snInfo, isAddSN, isCancelled, postToConsignment, postToSerialNoQty);
                if (postToTransaction)
                {
                    // A single serial is recorded with a null end and a count of 1.
                    this.AddSNTransaction(snInfo, startSN, null, 1L, isCancelled);
                }
            }
            else
            {
                CheckValidDate(myDBSetting, snInfo.ManufacturedDate, snInfo.ExpiryDate, snInfo.LastSalesDate, startSN, endSN);
                // GetCount with true gives the inclusive number of serials from startSN to endSN,
                // and the private overload loops exactly that many times. A negative result means
                // the start sorts after the end, so it is rejected before anything is written.
                long count = GetCount(startSN, endSN, true);
                if (count < 0L)
                {
                    throw new SNStartLargeThanEndException();
                }
                string prefix = "";
                string postfix = "";
                long number = 0L;
                // The prefix, numeric part and postfix of startSN let the later serials of the
                // range be built by adding an offset to number.
                GetPrefixNumberPostfix(startSN, out prefix, out postfix, out number);
                this.ManageSNRange(startSN, endSN, prefix, postfix, number, count, snInfo, isAddSN, isCancelled, postToConsignment, postToSerialNoQty);
                if (postToTransaction)
                {
                    this.AddSNTransaction(snInfo, startSN, endSN, count, isCancelled);
                }
            }
        }

        /// <summary>
        /// Applies qtyChange (+1 to add, -1 to remove) to each serial of the range in memory and
        /// checks the quantity and consignment rules per serial. It then saves the detail rows,
        /// reads back summed totals and saves the master rows carrying those totals.
        /// </summary>
        private void ManageSNRange(string startSN, string endSN, string prefix, string postfix, long number, long snCount, SerialNumberInfo snInfo, bool isAddQty, bool isCancelled, bool postToConsignment, bool postToSerialNoQty)
        {
            int qtyChange = 1;
            if (!isAddQty)
            {
                qtyChange = -1;
            }
            DataTable itemSerialNoTable = GetItemSerialNoTable(startSN, endSN, snInfo.ItemCode);
            DataTable itemSerialNoDtlTable = GetItemSerialNoDtlTable(startSN, endSN, snInfo.ItemCode, snInfo.Location);
            
            // Both tables are loaded once for the whole range. Keying them on SerialNumber lets
            // Rows.Find locate each serial inside the loop with no further queries.
            itemSerialNoTable.PrimaryKey = new DataColumn[] { itemSerialNoTable.Columns["SerialNumber"] };
            itemSerialNoDtlTable.PrimaryKey = new DataColumn[] { itemSerialNoDtlTable.Columns["SerialNumber"] };
            for (int i = 0; i < snCount; i++)
            {
                string sNNumberInString;
                // The first serial uses startSN exactly as given. The rest are rebuilt at
                // startSN's width from prefix, postfix and number + i, so a count of 3 covers
                // number, number + 1 and number + 2.
                if (i == 0)
                {
                    sNNumberInString = startSN;
                }
                else
                {
                    sNNumberInString = GetSNNumberInString(startSN.Length, prefix, postfix, number + i);
                }
                if (sNNumberInString == null)
                {
                    throw new ArgumentNullException("serialNo");
                }
                DataRow snRow = itemSerialNoTable.Rows.Find(sNNumberInString);
                if (snRow != null)
                {
                    // An existing serial under a different batch (compared case-insensitively) is
                    // rejected only when it is also used on a document detail other than
                    // snInfo.DtlKey. POS-synced postings skip this check.
                    if (!snInfo.IsPOSSync && string.Compare(snRow["BatchNo"].ToString(), snInfo.BatchNo, true) != 0 && IsSNInOtherDetails(sNNumberInString, snInfo.ItemCode, snInfo.DtlKey))
                    {
                        throw new SNAldExistInAnotherBatchException(sNNumberInString, snInfo.ItemCode, snRow["BatchNo"].ToString());
                    }
                    DataRow snDtlRow = itemSerialNoDtlTable.Rows.Find(sNNumberInString);
                    if (snDtlRow != null)
                    {
                        // When only normal quantity is posted, the location's Qty after the change
                        // must stay within -1..1. A serial at Qty 1 cannot be added again (1 + 1 =
                        // 2), and one at -1 cannot be removed again (-1 - 1 = -2).
                        if (!postToConsignment & postToSerialNoQty)
                        {
                            if (Convert.ToInt32(snDtlRow["Qty"]) + qtyChange > 1)
                            {
                                throw new InvalidSerialNumberQtyException(sNNumberInString, snInfo.ItemCode, snInfo.BatchNo, snInfo.Location);
                            }
                            if (Convert.ToInt32(snDtlRow["Qty"]) + qtyChange < -1)
                            {
                                throw new InvalidSerialNumberQtyException(sNNumberInString, snInfo.ItemCode);
                            }
                        }
                        // Outside consignment posting, a serial that still holds consignment
                        // quantity in the same direction is refused. Adding is blocked when Qty
                        // would become positive while CsgnQty is above zero, and removing is
                        // blocked when Qty would turn negative while CsgnQty is below zero.
                        if (!postToConsignment)
                        {
                            if ((isAddQty && (Convert.ToInt32(snDtlRow["Qty"]) + qtyChange > 0)) && (Convert.ToInt32(snDtlRow["CsgnQty"]) > 0))
                            {
                                throw new SNAldPostToConsignmentException(sNNumberInString);
                            }
                            if ((!isAddQty && ((Convert.ToInt32(snDtlRow["Qty"]) + qtyChange) < 0)) && (Convert.ToInt32(snDtlRow["CsgnQty"]) < 0))
                            {
                                throw new SNAldPostToConsignmentException(sNNumberInString);
                            }
                        }
                        else if ((Convert.ToInt32(snDtlRow["CsgnQty"]) + qtyChange > 1) || ((Convert.ToInt32(snDtlRow["CsgnQty"]) + qtyChange) < -1))
                        {
                            // When posting to consignment, CsgnQty after the change must likewise
                            // stay within -1..1.
                            throw new InvalidSerialNoConsignmentQtyException(sNNumberInString, snInfo.ItemCode, snInfo.BatchNo, snInfo.Location);
                        }
                        // Unless snInfo marks consignment posting as in use, Qty and CsgnQty plus
                        // the change are validated as one total. For example, Qty 0, CsgnQty 1 and
                        // an add give 2.
                        if ((snInfo.IsUsingPostToCsgn == null) || !Convert.ToBoolean(snInfo.IsUsingPostToCsgn))
                        {
                            int nQty = (Convert.ToInt32(snDtlRow["Qty"]) + Convert.ToInt32(snDtlRow["CsgnQty"])) + qtyChange;
                            this.ValidateTotalQtySN(nQty, sNNumberInString, snInfo.ItemCode);
                        }
                    }
                    else
                    {
                        // A serial known to the item but never held at this location starts from
                        // zero, so only the change itself is validated. An empty detail row with
                        // zero Qty, CsgnQty and Cost is then added.
                        if ((snInfo.IsUsingPostToCsgn == null) || !Convert.ToBoolean(snInfo.IsUsingPostToCsgn))
                        {
                            this.ValidateTotalQtySN(qtyChange, sNNumberInString, snInfo.ItemCode);
                        }
                        snDtlRow = AddNewSNDtl(itemSerialNoDtlTable, sNNumberInString, snInfo.ItemCode, snInfo.Location, 0, 0, new DBDecimal(0));
                    }
                    // Qty and CSGNQty move independently, so one call can change one, both or
                    // neither, depending on the two post flags.
                    if (postToSerialNoQty)
                    {
                        snDtlRow["Qty"] = Convert.ToDecimal(snDtlRow["Qty"]) + qtyChange;
                    }
                    if (postToConsignment)
                    {
                        snDtlRow["CSGNQty"] = Convert.ToDecimal(snDtlRow["CSGNQty"]) + qtyChange;
                    }
                    // Cost is overwritten only when validateCost accepts the supplied value for
                    // this serial and location.
                    if (this.validateCost(snInfo.Cost, snInfo.ItemCode, sNNumberInString, snInfo.Location))
                    {
                        snDtlRow["Cost"] = System.Convert.ToDecimal((decimal)snInfo.Cost);
                    }
                    // The master row is refreshed from snInfo here; its quantities are replaced
                    // after the loop from the summed totals.
                    UpdateSN(snRow, snInfo);
                }
                else
                {
                    // A serial with no master row is created in both tables. Each quantity starts
                    // at qtyChange when its post flag is set and at 0 otherwise.
                    AddNewSN(itemSerialNoTable, itemSerialNoDtlTable, sNNumberInString, snInfo, postToSerialNoQty ? qtyChange : 0, postToConsignment ? qtyChange : 0, snInfo.Cost);
                }
            }
            // Details are saved before GetSumQty is called. The master Qty and CSGNQty are then
            // copied from those sums rather than adjusted in memory.
            this.myDBSetting.SimpleSaveDataTable(itemSerialNoDtlTable, Save_ItemSerialNoDtl_SQL);
            DataTable sumQty = GetSumQty(snInfo.ItemCode, startSN, endSN);
            // The sums are keyed by item and serial, so each master row can find its own total.
            sumQty.PrimaryKey = new DataColumn[] { sumQty.Columns["ItemCode"], sumQty.Columns["SerialNumber"] };
            foreach (DataRow row in itemSerialNoTable.Rows)
            {
                object[] keys = new object[] { row["ItemCode"], row["SerialNumber"] };
                DataRow sumRow = sumQty.Rows.Find(keys);
                if (sumRow != null)
                {
                    // The summed totals get the same -1..1 bounds. The upper Qty bound applies
                    // only when normal quantity was posted in this call, while the lower Qty bound
                    // and both CSGNQty bounds always apply.
                    if ((postToSerialNoQty && (Convert.ToInt32(sumRow["Qty"]) > 1)) || (Convert.ToInt32(sumRow["Qty"]) < -1))
                    {
                        throw new InvalidSerialNumberQtyException(row["SerialNumber"].ToString(), row["itemCode"].ToString());
                    }
                    if ((Convert.ToInt32(sumRow["CSGNQty"]) > 1) || (Convert.ToInt32(sumRow["CSGNQty"]) < -1))
                    {
                        throw new InvalidSerialNoConsignmentQtyException(row["SerialNumber"].ToString(), row["itemCode"].ToString());
                    }
                    // Master rows with no matching sum keep their current quantities.
                    row["Qty"] = sumRow["Qty"];
                    row["CSGNQty"] = sumRow["CSGNQty"];
                }
            }
            this.myDBSetting.SimpleSaveDataTable(itemSerialNoTable, SerialNumberHelper.Save_ItemSerialNo_SQL);
        }

        /// <summary>
        /// Single-serial version of the range overload. It makes the same checks against the one
        /// master row and the location's one detail row, but writes each change through the SaveNew
        /// and SaveUpdate helpers instead of one batch save.
        /// </summary>
        private void ManageSingleSN(string serialNo, SerialNumberInfo snInfo, bool isAddQty, bool isCancelled, bool postToConsignment, bool postToSerialNoQty)
        {
            if (serialNo == null)
            {
                throw new ArgumentNullException("startSN");
            }
            // The end serial is passed as null, so the date check covers this serial alone.
            CheckValidDate(myDBSetting, snInfo.ManufacturedDate, snInfo.ExpiryDate, snInfo.LastSalesDate, serialNo, null);
            int qtyChange = 1;
            if (!isAddQty)
            {
                qtyChange = -1;
            }
            DataTable itemSerialNoTable = this.GetItemSerialNoTable(serialNo, snInfo.ItemCode);
            DataTable itemSerialNoDtlTable = this.GetItemSerialNoDtlTable(serialNo, snInfo.ItemCode, snInfo.Location);
            if (itemSerialNoTable.Rows.Count > 0)
            {
                // Same batch rule as in the range loop: a different batch is an error only when
                // the serial is also on another document detail and this is not a POS sync.
                if ((!snInfo.IsPOSSync && (string.Compare(itemSerialNoTable.Rows[0]["BatchNo"].ToString(), snInfo.BatchNo, true) != 0)) && IsSNInOtherDetails(serialNo, snInfo.ItemCode, snInfo.DtlKey))
                {
                    throw new SNAldExistInAnotherBatchException(serialNo, snInfo.ItemCode, itemSerialNoTable.Rows[0]["BatchNo"].ToString());
                }
                if (itemSerialNoDtlTable.Rows.Count > 0)
                {
                    // Qty after the change must stay within -1..1 when only normal quantity is
                    // posted. For example, Qty 1 plus an add gives 2 and is refused.
                    if (!postToConsignment & postToSerialNoQty)
                    {
                        if (Convert.ToInt32(itemSerialNoDtlTable.Rows[0]["Qty"]) + qtyChange > 1)
                        {
                            throw new InvalidSerialNumberQtyException(serialNo, snInfo.ItemCode, snInfo.BatchNo, snInfo.Location);
                        }
                        if (Convert.ToInt32(itemSerialNoDtlTable.Rows[0]["Qty"]) + qtyChange < -1)
                        {
                            throw new InvalidSerialNumberQtyException(serialNo, snInfo.ItemCode);
                        }
                    }
                    // Consignment conflicts are checked as in the range overload. When posting to
                    // consignment, CsgnQty after the change is bounded to -1..1 instead.
                    if (!postToConsignment)
                    {
                        if ((isAddQty && (Convert.ToInt32(itemSerialNoDtlTable.Rows[0]["Qty"]) + qtyChange > 0)) && (Convert.ToInt32(itemSerialNoDtlTable.Rows[0]["CsgnQty"]) > 0))
                        {
                            throw new SNAldPostToConsignmentException(serialNo);
                        }
                        if ((!isAddQty && ((Convert.ToInt32(itemSerialNoDtlTable.Rows[0]["Qty"]) + qtyChange) < 0)) && (Convert.ToInt32(itemSerialNoDtlTable.Rows[0]["CsgnQty"]) < 0))
                        {
                            throw new SNAldPostToConsignmentException(serialNo);
                        }
                    }
                    else if ((Convert.ToInt32(itemSerialNoDtlTable.Rows[0]["CsgnQty"]) + qtyChange > 1) || ((Convert.ToInt32(itemSerialNoDtlTable.Rows[0]["CsgnQty"]) + qtyChange) < -1))
                    {
                        throw new InvalidSerialNoConsignmentQtyException(serialNo, snInfo.ItemCode, snInfo.BatchNo, snInfo.Location);
                    }
                    if ((snInfo.IsUsingPostToCsgn == null) || !Convert.ToBoolean(snInfo.IsUsingPostToCsgn))
                    {
                        int nQty = (Convert.ToInt32(itemSerialNoDtlTable.Rows[0]["Qty"]) + Convert.ToInt32(itemSerialNoDtlTable.Rows[0]["CsgnQty"])) + qtyChange;
                        this.ValidateTotalQtySN(nQty, serialNo, snInfo.ItemCode);
                    }
                }
                else
                {
                    if ((snInfo.IsUsingPostToCsgn == null) || !Convert.ToBoolean(snInfo.IsUsingPostToCsgn))
                    {
                        this.ValidateTotalQtySN(qtyChange, serialNo, snInfo.ItemCode);
                    }
                    // A missing detail row is saved at once with zero quantities and cost, then
                    // copied into the local table, so the cost and quantity updates below have a
                    // row at index 0 to work on.
                    DataRow row = this.SaveNewSNDtl(serialNo, snInfo.ItemCode, snInfo.Location, 0, 0, new DBDecimal(0M));
                    if (row != null)
                    {
                        itemSerialNoDtlTable.ImportRow(row);
                    }
                }
              
                // The cost is placed on the local detail row before the quantity helpers receive
                // the table.
                if (this.validateCost(snInfo.Cost, snInfo.ItemCode, serialNo, snInfo.Location))
                {
                    itemSerialNoDtlTable.Rows[0]["Cost"] = System.Convert.ToDecimal((decimal)snInfo.Cost);

                }
                if (postToSerialNoQty)
                {
                    this.SaveUpdateSNDtlQty(itemSerialNoDtlTable, qtyChange, snInfo.Cost);
                }
                if (postToConsignment)
                {
                    this.SaveUpdateSNDtlCsgnQty(itemSerialNoDtlTable, qtyChange);
                }
                this.SaveUpdateSNRow(itemSerialNoTable, snInfo, true);
            }
            else
            {
                // A serial with no master row is created with qtyChange for each posted quantity
                // and 0 for the other.
                this.SaveNewSN(serialNo, snInfo, postToSerialNoQty ? qtyChange : 0, postToConsignment ? qtyChange : 0, snInfo.Cost);
            }
        }

        /// <summary>
        /// Re-posts a saved transaction line after its serial range, item, location or details were
        /// edited, then rewrites its SerialNoTrans row. Each change reverses the previous serials
        /// under originalSNInfo and posts the current ones under snInfo. With isAddStock the old
        /// serials are removed and the new ones added; otherwise it is the other way round, so
        /// stock-out lines are undone in the opposite direction.
        /// </summary>
        public void UpdateSNRange(long transKey, string previousStart, string currentStart, string previousEnd, string currentEnd, bool isCancelled, bool postToConsignment, bool postToSerialNoQty, bool isAddStock, SerialNumberInfo snInfo, SerialNumberInfo originalSNInfo)
        {
            // Blank end serials become null, so each side is classed as either a single serial or
            // a range.
            if ((previousEnd != null) && (previousEnd.Trim().Length == 0))
            {
                previousEnd = null;
            }
            if ((currentEnd != null) && (currentEnd.Trim().Length == 0))
            {
                currentEnd = null;
            }
            CheckValidDate(myDBSetting, snInfo.ManufacturedDate, snInfo.ExpiryDate, snInfo.LastSalesDate, currentStart, currentEnd);
            DataTable serialNoTransTable = this.GetSerialNoTransTable(transKey);
            if ((serialNoTransTable == null) || (serialNoTransTable.Rows.Count == 0))
            {
                throw new MissingSNTransactionException();
            }
            // The stored TransferedSN tells IsSNTransferedInRange which serials of this line have
            // already been transferred.
            string transferedSN = serialNoTransTable.Rows[0]["TransferedSN"].ToString();
            string msg = "";
            // When the item code changes, every previous serial is reversed and every current
            // serial posted. The edit is refused first if any previous serial was already
            // transferred; a single previous serial counts as 1.
            if (serialNoTransTable.Rows[0]["ItemCode"].ToString() != snInfo.ItemCode)
            {
                long count = 1L;
                if (previousEnd != null)
                {
                    count = GetCount(previousStart, previousEnd, true);
                }
                if (this.IsSNTransferedInRange(previousStart, count, transferedSN, out msg))
                {
                    throw new ChangeItemCodeWhenSNAldTransferedException(msg);
                }
                if (isAddStock)
                {
                    // postToTransaction is false in all these calls because the existing
                    // transaction row is rewritten once at the end instead of new rows being
                    // added.
                    this.ManageSNRange(previousStart, previousEnd, originalSNInfo, false, isCancelled, postToConsignment, false, postToSerialNoQty);
                    this.ManageSNRange(currentStart, currentEnd, snInfo, true, isCancelled, postToConsignment, false, postToSerialNoQty);
                }
                else
                {
                    this.ManageSNRange(previousStart, previousEnd, originalSNInfo, true, isCancelled, postToConsignment, false, postToSerialNoQty);
                    this.ManageSNRange(currentStart, currentEnd, snInfo, false, isCancelled, postToConsignment, false, postToSerialNoQty);
                }
            }
            else if ((previousEnd == null) && (currentEnd == null))
            {
                // Single to single: a different serial, or a location that differs ignoring case,
                // is reversed and reposted. Otherwise only the serial's info is refreshed.
                if ((previousStart != currentStart) || (string.Compare(originalSNInfo.Location, snInfo.Location, true) != 0))
                {
                    if (isAddStock)
                    {
                        this.ManageSingleSN(previousStart, originalSNInfo, false, isCancelled, postToConsignment, postToSerialNoQty);
                        this.ManageSingleSN(currentStart, snInfo, true, isCancelled, postToConsignment, postToSerialNoQty);
                    }
                    else
                    {
                        this.ManageSingleSN(previousStart, originalSNInfo, true, isCancelled, postToConsignment, postToSerialNoQty);
                        this.ManageSingleSN(currentStart, snInfo, false, isCancelled, postToConsignment, postToSerialNoQty);
                    }
                }
                else
                {
                    this.UpdateSNInfo(currentStart, snInfo);
                }
            }
            else if ((previousEnd == null) && (currentEnd != null))
            {
                // Single to range: the old serial is reversed and the whole new range posted.
                if (isAddStock)
                {
                    this.ManageSingleSN(previousStart, originalSNInfo, false, isCancelled, postToConsignment, postToSerialNoQty);
                    this.ManageSNRange(currentStart, currentEnd, snInfo, true, isCancelled, postToConsignment, false, postToSerialNoQty);
                }
                else
                {
                    this.ManageSingleSN(previousStart, originalSNInfo, true, isCancelled, postToConsignment, postToSerialNoQty);
                    this.ManageSNRange(currentStart, currentEnd, snInfo, false, isCancelled, postToConsignment, false, postToSerialNoQty);
                }
            }
            else if ((previousEnd != null) && (currentEnd == null))
            {
                // Range to single: the edit is refused if any serial of the previous range was
                // transferred. Otherwise the range is reversed and the single serial posted.
                long nRow = GetCount(previousStart, previousEnd, true);
                if (this.IsSNTransferedInRange(previousStart, nRow, transferedSN, out msg))
                {
                    throw new SNAldTransferedException(msg);
                }
                if (isAddStock)
                {
                    this.ManageSNRange(previousStart, previousEnd, originalSNInfo, false, isCancelled, postToConsignment, false, postToSerialNoQty);
                    this.ManageSingleSN(currentStart, snInfo, true, isCancelled, postToConsignment, postToSerialNoQty);
                }
                else
                {
                    this.ManageSNRange(previousStart, previousEnd, originalSNInfo, true, isCancelled, postToConsignment, false, postToSerialNoQty);
                    this.ManageSingleSN(currentStart, snInfo, false, isCancelled, postToConsignment, postToSerialNoQty);
                }
            }
            else
            {
                // Range to range: the changed counts record how many serials at the start and end
                // of the current range the adjustments below already reposted, so the final
                // refresh loop can leave them out.
                long startChangedCount = 0L;
                long endChangedCount = 0L;
                long startDiff = 0L;
                long endDiff = 0L;
                bool isLocationChanged = string.Compare(originalSNInfo.Location, snInfo.Location, true) != 0;
                // A location change moves the whole range, so every previous serial is checked for
                // transfers, reversed and reposted. The counts and diffs stay 0, which also keeps
                // the refresh loop below from running.
                if (isLocationChanged)
                {
                    long previousCount = GetCount(previousStart, previousEnd, true);
                    if (this.IsSNTransferedInRange(previousStart, previousCount, transferedSN, out msg))
                    {
                        throw new SNAldTransferedException(msg);
                    }
                    if (isAddStock)
                    {

                        this.ManageSNRange(previousStart, previousEnd, originalSNInfo, false, isCancelled, postToConsignment, false, postToSerialNoQty);
                        this.ManageSNRange(currentStart, currentEnd, snInfo, true, isCancelled, postToConsignment, false, postToSerialNoQty);
                    }
                    else
                    {

                        this.ManageSNRange(previousStart, previousEnd, originalSNInfo, true, isCancelled, postToConsignment, false, postToSerialNoQty);
                        this.ManageSNRange(currentStart, currentEnd, snInfo, false, isCancelled, postToConsignment, false, postToSerialNoQty);
                    }
                }
                else
                {
                    // startDiff < 0 means the range now starts earlier. For example, previous
                    // 0005..0010 to current 0003..0010: 0005 is reversed alone and 0003..0005
                    // posted, so 0005 is reposted under snInfo and startChangedCount is 3.
                    startDiff = GetCount(previousStart, currentStart);
                    if (startDiff < 0L)
                    {
                        if (isAddStock)
                        {
                            this.ManageSingleSN(previousStart, originalSNInfo, false, isCancelled, postToConsignment, postToSerialNoQty);
                            this.ManageSNRange(currentStart, previousStart, snInfo, true, isCancelled, postToConsignment, false, postToSerialNoQty);
                        }
                        else
                        {
                            this.ManageSingleSN(previousStart, originalSNInfo, true, isCancelled, postToConsignment, postToSerialNoQty);
                            this.ManageSNRange(currentStart, previousStart, snInfo, false, isCancelled, postToConsignment, false, postToSerialNoQty);
                        }
                        startChangedCount = GetCount(currentStart, previousStart, true);
                    }
                    else if (startDiff > 0L)
                    {
                        // startDiff > 0 means the range now starts later. The startDiff serials
                        // from previousStart are checked for transfers, then
                        // previousStart..currentStart is reversed and currentStart alone is posted
                        // again.
                        if (this.IsSNTransferedInRange(previousStart, startDiff, transferedSN, out msg))
                        {
                            throw new SNAldTransferedException(msg);
                        }
                        if (isAddStock)
                        {
                            this.ManageSNRange(previousStart, currentStart, originalSNInfo, false, isCancelled, postToConsignment, false, postToSerialNoQty);
                            this.ManageSingleSN(currentStart, snInfo, true, isCancelled, postToConsignment, postToSerialNoQty);
                        }
                        else
                        {
                            this.ManageSNRange(previousStart, currentStart, originalSNInfo, true, isCancelled, postToConsignment, false, postToSerialNoQty);
                            this.ManageSingleSN(currentStart, snInfo, false, isCancelled, postToConsignment, postToSerialNoQty);
                        }
                        // Of the current range, only currentStart was posted again.
                        startChangedCount = 1L;
                    }
                    // endDiff > 0 means the range now ends later: previousEnd is reversed alone
                    // and previousEnd..currentEnd posted, so previousEnd is reposted too. For
                    // example, previous 0003..0008 to current 0003..0010 gives endChangedCount 3.
                    endDiff = GetCount(previousEnd, currentEnd);
                    if (endDiff > 0L)
                    {
                        if (isAddStock)
                        {
                            this.ManageSingleSN(previousEnd, originalSNInfo, false, isCancelled, postToConsignment, postToSerialNoQty);
                            this.ManageSNRange(previousEnd, currentEnd, snInfo, true, isCancelled, postToConsignment, false, postToSerialNoQty);
                        }
                        else
                        {
                            this.ManageSingleSN(previousEnd, originalSNInfo, true, isCancelled, postToConsignment, postToSerialNoQty);
                            this.ManageSNRange(previousEnd, currentEnd, snInfo, false, isCancelled, postToConsignment, false, postToSerialNoQty);

                        }
                        endChangedCount = GetCount(previousEnd, currentEnd, true);
                    }
                    else if (endDiff < 0L)
                    {
                        // endDiff < 0 means the range now ends earlier: after the transfer check,
                        // currentEnd..previousEnd is reversed and currentEnd alone is posted
                        // again.
                        if (this.IsSNTransferedInRange(previousEnd, endDiff, transferedSN, out msg))
                        {
                            throw new SNAldTransferedException(msg);
                        }
                        if (isAddStock)
                        {
                            this.ManageSNRange(currentEnd, previousEnd, originalSNInfo, false, isCancelled, postToConsignment, false, postToSerialNoQty);
                            this.ManageSingleSN(currentEnd, snInfo, true, isCancelled, postToConsignment, postToSerialNoQty);
                        }
                        else
                        {
                            this.ManageSNRange(currentEnd, previousEnd, originalSNInfo, true, isCancelled, postToConsignment, false, postToSerialNoQty);
                            this.ManageSingleSN(currentEnd, snInfo, false, isCancelled, postToConsignment, postToSerialNoQty);
                        }
                        endChangedCount = GetCount(currentEnd, previousEnd, true);
                    }
                }
                // The current range must not run backwards, whichever branch above ran.
                long currentCount = GetCount(currentStart, currentEnd, true);
                if (currentCount < 0L)
                {
                    throw new SNStartLargeThanEndException();
                }
                string prefix = "";
                string postfix = "";
                long number = 0L;
                GetPrefixNumberPostfix(currentStart, out prefix, out postfix, out number);
                // The first startChangedCount serials of the current range were already posted
                // under the new info by the start adjustment above, so the update loop skips them.
                // For example, previous 0003..0010 and current 0005..0010 give startChangedCount 1,
                // so 0006..0010 are refreshed.
                int index = 0;
                if ((currentCount > startChangedCount) && (startChangedCount != 0L))
                {
                    index = (int)startChangedCount;
                }
                else if ((currentCount > endChangedCount) && (endChangedCount != 0L))
                {
                    // When only the end moved, the loop stops early instead. With current
                    // 0003..0010 (8 serials) and endChangedCount 3, currentCount becomes 8 - 3 + 1
                    // = 6, which refreshes 0003..0008. When both ends moved, only the start skip
                    // above applies.
                    currentCount = (currentCount - endChangedCount) + 1L;
                }
                // The refresh runs when neither bound nor the location changed, or when a changed
                // count is smaller than currentCount as adjusted above.
                if ((((startDiff == 0L) && (endDiff == 0L)) && !isLocationChanged) || ((currentCount > startChangedCount) && (startChangedCount != 0L)) || ((currentCount > endChangedCount) && (endChangedCount != 0L)))
                {
                    while (index < currentCount)
                    {
                        string serialNo;
                        if (index == 0)
                        {
                            serialNo = currentStart;
                        }
                        else
                        {
                            // Serials after the first are rebuilt from currentStart's prefix,
                            // number and postfix at its width, as in the range posting.
                            serialNo = GetSNNumberInString(currentStart.Length, prefix, postfix, number + index);
                        }
                        this.UpdateSNInfo(serialNo, snInfo);
                        index++;
                    }
                }
            }
            // Every branch that does not throw ends here, storing the current start, end and info
            // on the transaction row.
            this.UpdateSNTrans(transKey, currentStart, currentEnd, snInfo, true);
        }

        /// <summary>
        /// Moves a line's serials from oldLocation to snInfo.Location by removing one unit at the
        /// old location and adding one at the new, touching only normal quantity. Nothing happens
        /// when the two locations are equal ignoring case.
        /// </summary>
        public void ChangeSerialNoLocation(string startSN, string endSN, SerialNumberInfo snInfo, bool isCancelled, string oldLocation)
        {
            if (string.Compare(snInfo.Location, oldLocation, true) == 0)
            {
                return;
            }
            // The line's TransferedSN is read by DocKey and DtlKey; a missing row or a database
            // null leaves it as an empty string.
            object transferedSNValue = this.myDBSetting.ExecuteScalar("SELECT TransferedSN FROM SerialNoTrans WHERE Dockey=? AND DtlKey=?", new object[] { snInfo.DocKey, snInfo.DtlKey });
            string sTransferedSN = "";
            if ((transferedSNValue != null) && (transferedSNValue != DBNull.Value))
            {
                sTransferedSN = transferedSNValue.ToString();
            }
            long count = GetCount(startSN, endSN, true);
            string msg = "";
            // Serials already transferred from this line cannot be moved.
            if (this.IsSNTransferedInRange(startSN, count, sTransferedSN, out msg))
            {
                throw new SNAldTransferedException(msg);
            }
            // Built from snInfo's values with oldLocation in place of the location, so the removal
            // hits the old location's detail rows.
            SerialNumberInfo info = new SerialNumberInfo(snInfo.ItemCode, snInfo.BatchNo, oldLocation, snInfo.Remarks, snInfo.ManufacturedDate, snInfo.ExpiryDate, snInfo.LastSalesDate, snInfo.DocKey, snInfo.DtlKey, snInfo.FromDocDtlKey, snInfo.Guid, snInfo.Note, snInfo.Cost, snInfo.DocDate,false);

            // Removal comes first. Both calls post only to normal quantity and add no transaction
            // rows.
            ManageSNRange(startSN, endSN, info, false, isCancelled, false, false, true);
            ManageSNRange(startSN, endSN, snInfo, true, isCancelled, false, false, true);
        }

        /// <summary>
        /// Keeps a line's transferred-serial records in step with an edit to its serial range,
        /// using the same single/range and start/end cases as UpdateSNRange. Serials that left the
        /// range are removed from the records, and serials that joined are added with the line's
        /// batch and location.
        /// </summary>
        public void UpdateSNTransfered(string previousStartSN, string currentStartSN, string previousEndSN, string currentEndSN, string itemCode, long dtlKey, string batchNo, string location, bool bDiff)
        {
            if ((previousEndSN != null) && (previousEndSN.Trim().Length == 0))
            {
                previousEndSN = null;
            }
            if ((currentEndSN != null) && (currentEndSN.Trim().Length == 0))
            {
                currentEndSN = null;
            }
            // Single to single: a changed serial is swapped. An unchanged one is checked against
            // its source documents only when bDiff is set, and otherwise nothing happens.
            if ((previousEndSN == null) && (currentEndSN == null))
            {
                if (previousStartSN != currentStartSN)
                {
                    this.RemoveSNFromTransfered(previousStartSN, null, itemCode, dtlKey);
                    this.AddTransferedSN(currentStartSN, null, itemCode, dtlKey, batchNo, location);
                    return;
                }
                if (bDiff)
                {
                    this.CheckSerialNoBatchAndLocation(currentStartSN, null, itemCode, dtlKey, batchNo, location);
                    return;
                }
            }
            else
            {
                // Switching between a single serial and a range replaces the whole previous set
                // with the whole current one.
                if ((previousEndSN != null) && (currentEndSN == null))
                {
                    this.RemoveSNFromTransfered(previousStartSN, previousEndSN, itemCode, dtlKey);
                    this.AddTransferedSN(currentStartSN, null, itemCode, dtlKey, batchNo, location);
                    return;
                }
                if ((previousEndSN == null) && (currentEndSN != null))
                {
                    this.RemoveSNFromTransfered(previousStartSN, null, itemCode, dtlKey);
                    this.AddTransferedSN(currentStartSN, currentEndSN, itemCode, dtlKey, batchNo, location);
                    return;
                }
                // Same sign meaning as in UpdateSNRange: negative means the start moved earlier,
                // positive means later. In both cases the boundary serial is removed and added
                // again.
                long startDiff = GetCount(previousStartSN, currentStartSN);
                if (startDiff < 0L)
                {
                    this.RemoveSNFromTransfered(previousStartSN, null, itemCode, dtlKey);
                    this.AddTransferedSN(currentStartSN, previousStartSN, itemCode, dtlKey, batchNo, location);
                }
                else if (startDiff > 0L)
                {
                    this.RemoveSNFromTransfered(previousStartSN, currentStartSN, itemCode, dtlKey);
                    this.AddTransferedSN(currentStartSN, null, itemCode, dtlKey, batchNo, location);
                }
                // A positive endDiff extends the end and a negative one shortens it, again
                // re-adding the boundary serial.
                long endDiff = GetCount(previousEndSN, currentEndSN);
                if (endDiff > 0L)
                {
                    this.RemoveSNFromTransfered(previousEndSN, null, itemCode, dtlKey);
                    this.AddTransferedSN(previousEndSN, currentEndSN, itemCode, dtlKey, batchNo, location);
                }
                else if (endDiff < 0L)
                {
                    this.RemoveSNFromTransfered(currentEndSN, previousEndSN, itemCode, dtlKey);
                    this.AddTransferedSN(currentEndSN, null, itemCode, dtlKey, batchNo, location);
                }
                // With both bounds unchanged, bDiff asks for the batch and location check of the
                // whole range.
                if (((startDiff == 0L) && (endDiff == 0L)) && bDiff)
                {
                    this.CheckSerialNoBatchAndLocation(currentStartSN, currentEndSN, itemCode, dtlKey, batchNo, location);
                }
            }
        }

        /// <summary>
        /// Throws BatchAndLocationNoMatchToFromDoc when any serial of the range has a transaction
        /// row whose batch and location fail ValidateBatchLocation against the given values.
        /// Serials with no transaction row found are skipped.
        /// </summary>
        private void CheckSerialNoBatchAndLocation(string startSN, string endSN, string itemCode, long dtlKey, string batchNo, string location)
        {
            string[] snList = null;
            if ((endSN == null) || (endSN.Trim().Length == 0))
            {
                // A single serial is trimmed before lookup; a range is expanded into its
                // individual serials.
                snList = new string[] { startSN.Trim() };
            }
            else
            {
                snList = this.ConvertSNRangeToList(startSN, endSN);
            }
            DataTable serialNoTransTable = null;
            foreach (string serialNo in snList)
            {
                long transactionKeyBySN = this.GetTransactionKeyBySN(serialNo, itemCode, dtlKey);
                serialNoTransTable = this.GetSerialNoTransTable(transactionKeyBySN);
                if ((serialNoTransTable != null) && (serialNoTransTable.Rows.Count > 0))
                {
                    if (!this.ValidateBatchLocation(serialNoTransTable.Rows[0], batchNo, location))
                    {
                        throw new BatchAndLocationNoMatchToFromDoc();
                    }
                }
            }
        }

        /// <summary>
        /// Sets or clears the Cancelled flag on one SerialNoTrans row and saves it. This method
        /// changes no quantity table.
        /// </summary>
        public void CancelTransaction(long transKey, bool isCancelled)
        {
            DataTable serialNoTransTable = this.GetSerialNoTransTable(transKey);
            if (serialNoTransTable.Rows.Count == 0)
            {
                throw new MissingSNTransactionException();
            }
            // The flag is stored in the text form that BooleanToText gives for isCancelled.
            serialNoTransTable.Rows[0]["Cancelled"] = Convert.BooleanToText(isCancelled);
            myDBSetting.SimpleSaveDataTable(serialNoTransTable, SerialNumberHelper.Save_SerialNumberTrans_SQL);
        }
    }
}
