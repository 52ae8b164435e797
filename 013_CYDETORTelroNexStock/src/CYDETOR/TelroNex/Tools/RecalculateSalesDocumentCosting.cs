/*
 * Recomputes the stored cost figures of IV, CS, DR, CN, DN, DO and OS documents in three phases
 * that share two in-memory queue tables. CalculateDetailLocalTotalCost is called once per changed
 * detail key: it splits the new cost between normal and FOC quantity, may replace it with a
 * serial-number cost, skips unchanged lines when SmartUpdate is on, and queues both the detail
 * cost and its owning document. For DO and IV lines it also gives a proportional share of the cost
 * to the documents the line was transferred to. UpdateDetailLocalTotalCost then writes the queued
 * detail costs in one transaction. UpdateMasterLocalTotalCost rereads each queued document from
 * the database and rebuilds its header total, so it should run after the detail costs are written;
 * errors go to one log file per instance, which ShowError opens.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Invoicing.Sales;
using Convert = CYDETOR.Data.Convert;
using SqlClient = System.Data.SqlClient;
using DataError = CYDETOR.Data.DataError;


namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// Holds the queued work between calls, so one instance is meant to collect many
    /// CalculateDetailLocalTotalCost calls before the two update methods run over the collected
    /// rows.
    /// </summary>
    public class RecalculateSalesDocumentCosting
    {
        /// <summary>
        /// Connection settings used for reads outside the update transactions and for starting
        /// those transactions.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// When true, a line whose newly computed cost equals its stored rounded cost is dropped
        /// early; it is neither queued nor propagated to transfer targets.
        /// </summary>
        protected bool mySmartUpdate = true;

        /// <summary>
        /// Queue of documents whose header total must be rebuilt; IsAssigned turns true once a
        /// document has been recomputed, so the outer loop and the recursive source lookups do not
        /// process it twice.
        /// </summary>
        protected DataTable myMasterTable;
        /// <summary>
        /// Queue of detail cost writes; for CN rows the two cost columns carry unit cost and FOC
        /// unit cost, not totals, and UpdateDetailLocalTotalCost maps them onto the CN columns.
        /// </summary>
        protected DataTable myDetailTable;

        /// <summary>
        /// Supplies RoundCost and RoundQuantity, used on both sides of every comparison so stored
        /// and computed values match at the same precision.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        /// <summary>
        /// Counts logged errors; ShowError only reports when this is above zero.
        /// </summary>
        private int myErrorCount = 0;
        /// <summary>
        /// Stays empty until the first error is logged; WriteLog then fixes the name for the rest
        /// of this instance's life.
        /// </summary>
        private string myErrorLogFilename = "";

        /// <summary>
        /// Reads the decimal setting for this database once and builds the empty queue tables
        /// before any calculation can be queued.
        /// </summary>
        public RecalculateSalesDocumentCosting(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
            Init();
        }

        /// <summary>
        /// Can be switched off to force every line to be rewritten even when its cost has not
        /// changed.
        /// </summary>
        public bool SmartUpdate
        {
            get
            {
                return mySmartUpdate;
            }
            set
            {
                mySmartUpdate = value;
            }
        }

        /// <summary>
        /// Only defines column schemas; rows are added later by CalculateDetailLocalTotalCost, and
        /// the tables are not cleared by the update methods.
        /// </summary>
        private void Init()
        {
            myMasterTable = new DataTable();
            myMasterTable.Columns.Add("DocType", typeof(String));
            myMasterTable.Columns.Add("DocKey", typeof(Int64));
            myMasterTable.Columns.Add("IsAssigned", typeof(Boolean));

            myDetailTable = new DataTable();
            myDetailTable.Columns.Add("DocType", typeof(String));
            myDetailTable.Columns.Add("DtlKey", typeof(Int64));
            // Columns left unset on a queued row stay DBNull, for example LocalFOCTotalCost on
            // lines without an FOC column.
            myDetailTable.Columns.Add("LocalTotalCost", typeof(Decimal));
            myDetailTable.Columns.Add("LocalFOCTotalCost", typeof(Decimal));            
        }

        //Recursively updates Master and Detail local total cost for partial transfer
        public void CalculateDetailLocalTotalCost(string docType, Int64 dtlKey, decimal localtotalCost)
        {
            // Any exception in this method is logged with the document type and key and counted,
            // so one bad line does not stop the caller from queuing the rest.
            try
            {
                bool isFOCDtlKey = false;

                // Looks the key up as either the line's own DtlKey or its FOCDtlKey; the flag
                // tells which of the two matched.
                DataRow aDetailRow = GetDocumentDetailRow(docType, dtlKey, ref isFOCDtlKey);
                var registry = DBRegistry.Create(myDBSetting);

                // Created before the null check, so it exists even when the method returns without
                // using it.
                TelroNex.SerialNumber2.SerialNumberHelper serialNumberHelper = new TelroNex.SerialNumber2.SerialNumberHelper(myDBSetting, docType);

                // A key that matches no line is silently ignored; nothing is queued or logged.
                if (aDetailRow == null)
                {
                    return;
                }

                // When the caller passed an FOC detail key, this swaps it for the real line key so
                // the serial query, transfer lookups and error message use the line the cost
                // belongs to.
                dtlKey = Convert.ToInt64(aDetailRow["DtlKey"]);

                // Rounds the incoming cost before it is split or compared, so the equality tests
                // below work at cost precision.
                localtotalCost = myDecimalSetting.RoundCost(localtotalCost);
                
                //Update Detail Local Total Cost.
                if (docType != "CN")
                {
                    // DO, IV, CS, DN and DR rows carry FOCQty; OS rows do not and fall to the else
                    // branch. Column name lookup on a DataRow ignores case when no exact match
                    // exists, so "FocQty" below reads this same column.
                    if (aDetailRow.Table.Columns.IndexOf("FOCQty") >= 0)    //It has FOC Qty.
                    {
                        decimal focQty = Convert.ToDecimal(aDetailRow["FocQty"]);
                        decimal qty = Convert.ToDecimal(aDetailRow["SmallestQty"]);

                        decimal foctotalCost = 0;
                        decimal totalCost = localtotalCost;

                        // The cost belongs to the whole line, so it is shared between paid and
                        // free quantity in proportion to each.
                        if (!isFOCDtlKey)
                        {
                            //It is not called by CalculateFOCTotalCost
                            decimal focConvertedQty = qty + focQty;
                            if (focConvertedQty != decimal.Zero)
                            {
                                // Example: cost 100, SmallestQty 8, FocQty 2 gives a total of 10,
                                // an FOC share of 100 × 2 / 10 = 20 and a normal share of 80; with
                                // both quantities zero the whole 100 stays as normal cost and the
                                // FOC share is 0.
                                foctotalCost = localtotalCost * focQty / focConvertedQty;
                                totalCost = localtotalCost - foctotalCost;
                            }
                            //Apr 29, 2020: call sn cost if enabled
                            if (docType == "DO" || docType == "IV" || docType == "CS" || docType == "DN" || docType == "OS")
                            {
                                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.SerialNo.Enable && registry.GetBoolean(new UseSerialNumberCostForStockOut()) && CYDETOR.TelroNex.Invoicing.InvoicingHelper.HasSerialNo(myDBSetting, aDetailRow["ItemCode"].ToString()))
                                {
                                    // Serial rows are matched by document type and the line key
                                    // restored above.
                                    DataTable sn = myDBSetting.GetDataTable("Select * from SerialNoTrans where DocType = ? AND DtlKey = ?", false,
                                    new object[] { docType, dtlKey });

                                    if (sn.Rows.Count != 0)
                                    {
                                        // totalCost is passed by ref so the helper can overwrite
                                        // it; the FOC share computed above is left as it was.
                                        serialNumberHelper.GetTotalCostBySN(sn, aDetailRow["ItemCode"].ToString(), aDetailRow["Location"].ToString(), Convert.ToDecimal(aDetailRow["SmallestQty"]), ref totalCost);
                                    }
                                }
                            }
                            
                            // Skips the line when both rounded shares already equal what is
                            // stored; DO lines are excluded from this skip and are queued every
                            // time.
                            if (mySmartUpdate
                                && (
                                    totalCost == myDecimalSetting.RoundCost(aDetailRow["LocalTotalCost"])
                                    && foctotalCost == myDecimalSetting.RoundCost(aDetailRow["LocalFOCTotalCost"])
                                )
                                && (docType != "DO") /*temp solution for issue for DO*/)
                            {
                                return;
                            }

                            // Writing the new values into the loaded row matters:
                            // CalculatePartialTransferedTotalCost reads LocalTotalCost and
                            // LocalFOCTotalCost from this row when sharing cost with transfer
                            // targets.
                            aDetailRow["LocalTotalCost"] = totalCost;
                            aDetailRow["LocalFOCTotalCost"] = foctotalCost;
                        }
                        else
                        {
                            // Called with an FOC detail key, the whole incoming cost is the line's
                            // FOC cost and the normal cost is left untouched.
                            if (mySmartUpdate 
                                && (
                                    localtotalCost == myDecimalSetting.RoundCost(aDetailRow["LocalFOCTotalCost"])
                                )
                                && (docType != "DO") /*temp solution for issue for DO*/)
                            {
                                return;
                            }

                            aDetailRow["LocalFOCTotalCost"] = localtotalCost;
                        }

                        // Queued rows for the FOC-key path carry only LocalFOCTotalCost;
                        // LocalTotalCost stays DBNull in the queue.
                        DataRow detailRow = myDetailTable.NewRow();
                        detailRow["DocType"] = aDetailRow["DocType"];
                        detailRow["DtlKey"] = aDetailRow["DtlKey"];
                        if (!isFOCDtlKey)
                        {
                            detailRow["LocalTotalCost"] = totalCost;
                            detailRow["LocalFOCTotalCost"] = foctotalCost;
                        }
                        else
                        {
                            detailRow["LocalFOCTotalCost"] = localtotalCost;
                        }

                        myDetailTable.Rows.Add(detailRow);
                    }
                    else
                    {
                        //Apr 29, 2020: call sn cost if enabled
                        if (docType == "DO" || docType == "IV" || docType == "CS" || docType == "DN" || docType == "OS")
                        {
                            // Same serial-number override as above, but here it replaces the whole
                            // line cost because there is no FOC split on these rows.
                            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.SerialNo.Enable && registry.GetBoolean(new UseSerialNumberCostForStockOut()) && CYDETOR.TelroNex.Invoicing.InvoicingHelper.HasSerialNo(myDBSetting, aDetailRow["ItemCode"].ToString()))
                            {
                                DataTable sn = myDBSetting.GetDataTable("Select * from SerialNoTrans where DocType = ? AND DtlKey = ?", false,
                                new object[] { docType, dtlKey });

                                if (sn.Rows.Count != 0)
                                {
                                    serialNumberHelper.GetTotalCostBySN(sn, aDetailRow["ItemCode"].ToString(), aDetailRow["Location"].ToString(), Convert.ToDecimal(aDetailRow["SmallestQty"]), ref localtotalCost);
                                }
                            }
                        }

                        // Lines without an FOC column have no DO exclusion in this check; an
                        // unchanged cost returns before any queuing.
                        if (mySmartUpdate 
                            && localtotalCost == myDecimalSetting.RoundCost(aDetailRow["LocalTotalCost"]))
                        {
                            return;
                        }

                        DataRow detailRow = myDetailTable.NewRow();
                        detailRow["DocType"] = aDetailRow["DocType"];
                        detailRow["DtlKey"] = aDetailRow["DtlKey"];
                        detailRow["LocalTotalCost"] = localtotalCost;

                        myDetailTable.Rows.Add(detailRow);
                    }
                }
                else //Special case for Credit Note Unit Cost
                {
                    // CN lines store a unit cost in document currency instead of a local total, so
                    // the total cost is turned into a per-unit figure here.
                    decimal currencyRate = Convert.ToDecimal(aDetailRow["CurrencyRate"]);
                    decimal qty = Convert.ToDecimal(aDetailRow["Qty"]);
                    decimal focQty = Convert.ToDecimal(aDetailRow["FOCQty"]);
                    
                    //A cndtl line with no Quantity or FOC Quantity makes no difference to unit cost. This case is for Input Credit Note which has only 1 unit cost detail line.
                    if (!isFOCDtlKey && qty != decimal.Zero
                        || isFOCDtlKey && focQty != decimal.Zero)
                    {
                        // A zero currency rate would make the division fail, so such lines are not
                        // queued, although the document is still queued below.
                        if (currencyRate != 0)
                        {
                            //Feb 13, 2014: Added recompute credit note cost from sn if enabled
                            if (docType == "CN" && ModuleControl.GetOrCreate(myDBSetting).ModuleController.SerialNo.Enable && registry.GetBoolean(new UseSerialNumberCostForStockOut()) && CYDETOR.TelroNex.Invoicing.InvoicingHelper.HasSerialNo(myDBSetting, aDetailRow["ItemCode"].ToString()))
                            {
                                // CN uses the same serial override, limited by the same module,
                                // registry and item checks.
                                DataTable sn = myDBSetting.GetDataTable("Select * from SerialNoTrans where DocType = ? AND DtlKey = ?", false,
                                new object[] { docType, dtlKey });

                                if (sn.Rows.Count != 0)
                                {
                                    serialNumberHelper.GetTotalCostBySN(sn, aDetailRow["ItemCode"].ToString(), aDetailRow["Location"].ToString(), Convert.ToDecimal(aDetailRow["SmallestQty"]), ref localtotalCost);
                                }
                            }

                            // The comparison is made on the derived unit cost, since that is the
                            // value CNDTL keeps.
                            if (mySmartUpdate)
                            {
                                // Example: incoming cost -50, Qty 5, CurrencyRate 2 gives (50) / 5
                                // / 2 = 5; if UnitCost already holds 5 the line is skipped.
                                if (!isFOCDtlKey && myDecimalSetting.RoundCost((-localtotalCost) / qty / currencyRate) == Convert.ToDecimal(aDetailRow["UnitCost"]))
                                {
                                    return;
                                }

                                if (isFOCDtlKey && myDecimalSetting.RoundCost((-localtotalCost) / focQty / currencyRate) == Convert.ToDecimal(aDetailRow["FOCUnitCost"]))
                                {
                                    return;
                                }
                            }

                            // The unit cost goes into the queue's LocalTotalCost column and the
                            // FOC unit cost into LocalFOCTotalCost; UpdateDetailLocalTotalCost
                            // writes them to UnitCost and FOCUnitCost.
                            DataRow detailRow = myDetailTable.NewRow();
                            detailRow["DocType"] = aDetailRow["DocType"];
                            detailRow["DtlKey"] = aDetailRow["DtlKey"];
                            if (!isFOCDtlKey)
                            {
                                // The sign of the incoming cost is flipped before dividing, so a
                                // negative cost becomes a positive unit cost.
                                detailRow["LocalTotalCost"] = myDecimalSetting.RoundCost((-localtotalCost) / qty / currencyRate);
                            }
                            else
                            {
                                detailRow["LocalFOCTotalCost"] = myDecimalSetting.RoundCost((-localtotalCost) / focQty / currencyRate);
                            }

                            myDetailTable.Rows.Add(detailRow);
                        }
                    }
                }

                //Prepare to Update Master Local Total Cost.
                string filterExpr = String.Format("DocType='{0}' AND DocKey = {1}", aDetailRow["DocType"].ToString(), aDetailRow["DocKey"].ToString());

                // Each document is queued once per type and key, even when many of its lines are
                // recalculated.
                if (myMasterTable.Select(filterExpr).Length == 0)
                {
                    DataRow masterRow = myMasterTable.NewRow();
                    masterRow["DocKey"] = aDetailRow["DocKey"];
                    masterRow["DocType"] = aDetailRow["DocType"];
                    masterRow["IsAssigned"] = false;

                    myMasterTable.Rows.Add(masterRow);
                }

                //Recursively updates Master and Detail local total cost for partial transfer
                Int64 docKey = Convert.ToInt64(aDetailRow["DocKey"]);
                // Only DO and IV lines are followed into the documents they were copied to; other
                // types end here.
                if (docType == "DO" || docType == "IV")
                {
                    // Transfer status is read for the owning document; the detail key narrows it
                    // to this line below.
                    SalesTransferToStatus transferStatus = new SalesTransferToStatusSQL(docType, docKey, myDBSetting);

                    // Each returned row is a target line that received part of this line's
                    // quantity.
                    DataTable partialTransferRows = transferStatus.GetPartialTransferStatus(dtlKey);
                    if (partialTransferRows != null
                        && partialTransferRows.Rows.Count > 0)
                    {
                        foreach (DataRow dr in partialTransferRows.Rows)
                        {
                            // CN targets are skipped here; their cost comes from
                            // UpdateMasterLocalTotalCost through the full-transfer path.
                            if (dr["DocType"].ToString() != "CN")
                            {
                                // Sets the target row's cost in place as its quantity share of
                                // this line's cost, then copies it into the queue.
                                CalculatePartialTransferedTotalCost(aDetailRow, dr);

                                DataRow detailRow = myDetailTable.NewRow();
                                detailRow["DocType"] = dr["DocType"];
                                detailRow["DtlKey"] = dr["DtlKey"];
                                detailRow["LocalTotalCost"] = dr["LocalTotalCost"];
                                if (dr.Table.Columns.IndexOf("FOCQty") >= 0)
                                {
                                    detailRow["LocalFOCTotalCost"] = dr["LocalFOCTotalCost"];
                                }

                                myDetailTable.Rows.Add(detailRow);

                                // This duplicate check matches on DocKey alone, unlike the type
                                // and key filter used for the line's own document.
                                if (myMasterTable.Select("DocKey = " + dr["DocKey"].ToString(), "DocKey", DataViewRowState.CurrentRows).Length == 0)
                                {
                                    DataRow masterRow = myMasterTable.NewRow();
                                    masterRow["DocKey"] = dr["DocKey"];
                                    masterRow["DocType"] = dr["DocType"];
                                    masterRow["IsAssigned"] = false;

                                    myMasterTable.Rows.Add(masterRow);
                                }
                            }
                        }
                    }

                    // Full transfers are handled separately from partial ones: only target rows
                    // with FullTransferOption 1 that come from this line are considered.
                    DataTable fullTransferRow = transferStatus.GetFullTransferStatusWithDetailRecords();
                    if (fullTransferRow != null
                        && fullTransferRow.Rows.Count > 0)
                    {
                        // Sorted by Seq, and only the first match receives a proportional cost
                        // below.
                        DataRow[] transferToRows = fullTransferRow.Select("FullTransferOption = 1 AND FromDocDtlKey = " + dtlKey.ToString(), "Seq", DataViewRowState.CurrentRows);

                        if (transferToRows.Length != 0)
                        {
                            // CN targets again get no detail cost here.
                            if (transferToRows[0]["DocType"].ToString() != "CN")
                            {
                                CalculatePartialTransferedTotalCost(aDetailRow, transferToRows[0]);

                                DataRow detailRow = myDetailTable.NewRow();
                                detailRow["DocType"] = transferToRows[0]["DocType"];
                                detailRow["DtlKey"] = transferToRows[0]["DtlKey"];
                                detailRow["LocalTotalCost"] = transferToRows[0]["LocalTotalCost"];
                                if (fullTransferRow.Columns.IndexOf("FOCQty") >= 0)
                                {
                                    detailRow["LocalFOCTotalCost"] = transferToRows[0]["LocalFOCTotalCost"];
                                }

                                myDetailTable.Rows.Add(detailRow);
                            }
                        }

                        // For a DO whose first full-transfer row points to a CN header, that CN is
                        // queued so its unit costs are rebuilt from the DO in
                        // UpdateMasterLocalTotalCost.
                        if (docType == "DO" && fullTransferRow.Columns.Contains("ToDocKey") && fullTransferRow.Rows[0]["ToDocKey"] != DBNull.Value && fullTransferRow.Rows[0]["ToDocType"].ToString() == "CN"
                            && myMasterTable.Select("DocKey = " + fullTransferRow.Rows[0]["ToDocKey"].ToString(), "DocKey", DataViewRowState.CurrentRows).Length == 0)
                        {
                            DataRow masterRow = myMasterTable.NewRow();
                            masterRow["DocKey"] = fullTransferRow.Rows[0]["ToDocKey"];
                            masterRow["DocType"] = fullTransferRow.Rows[0]["ToDocType"];
                            masterRow["IsAssigned"] = false;

                            myMasterTable.Rows.Add(masterRow);
                        }

                        // Queues the document named in the first full-transfer row, taken from
                        // Rows[0] of the whole result, not from the filtered match.
                        if (myMasterTable.Select("DocKey = " + fullTransferRow.Rows[0]["DocKey"].ToString(), "DocKey", DataViewRowState.CurrentRows).Length == 0)
                        {
                            DataRow masterRow = myMasterTable.NewRow();
                            masterRow["DocKey"] = fullTransferRow.Rows[0]["DocKey"];
                            masterRow["DocType"] = fullTransferRow.Rows[0]["DocType"];
                            masterRow["IsAssigned"] = false;

                            myMasterTable.Rows.Add(masterRow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message uses the restored line key when the lookup succeeded, otherwise the
                // key as passed in.
                string error = Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_LogMessage, docType, dtlKey.ToString(), ex.Message);

                myErrorCount++;
                WriteLog(myDBSetting, error);
            }
        }

        //Update Detail local total cost
        public void UpdateDetailLocalTotalCost()
        {
            string sql = "";
            // All queued writes share one transaction; Commit runs only after every row has
            // executed.
            DBSetting newDBSetting = myDBSetting.StartTransaction();

            try
            {
                var sqlCommand = newDBSetting.CreateCommand();

                // Rows are written in queue order; a line queued more than once is written each
                // time, so the last queued value is the one that stays.
                foreach (DataRow aRow in myDetailTable.Rows)
                {
                    string docType = aRow["DocType"].ToString();
                    Int64 dtlKey = Convert.ToInt64(aRow["DtlKey"]);
                    decimal detailLocalTotalCost = myDecimalSetting.RoundCost(aRow["LocalTotalCost"]);
                    decimal detailLocalFOCTotalCost = myDecimalSetting.RoundCost(aRow["LocalFOCTotalCost"]);

                    // Picks the detail table from the queued document type; the parameter names
                    // are the same for every table.
                    if (docType == "IV")
                    {
                        sql = @" Update IVDTL SET LocalTotalCost = @LocalTotalCost, LocalFOCTotalCost = @LocalFOCTotalCost 
                                    Where DtlKey = @DtlKey ";
                    }
                    else if (docType == "CS")
                    {
                        sql = @" Update CSDTL SET LocalTotalCost = @LocalTotalCost, LocalFOCTotalCost = @LocalFOCTotalCost 
                                    Where DtlKey = @DtlKey ";
                    }
                    else if (docType == "DR")
                    {
                        sql = @" Update DRDTL SET LocalTotalCost = @LocalTotalCost, LocalFOCTotalCost = @LocalFOCTotalCost 
                                    Where DtlKey = @DtlKey ";
                    }
                    else if (docType == "CN")
                    {
                        // CN rows hold unit costs, so the two queued values land in UnitCost and
                        // FOCUnitCost.
                        sql = @" Update CNDTL SET UnitCost = @LocalTotalCost, FOCUnitCost = @LocalFOCTotalCost 
                                    Where DtlKey = @DtlKey ";
                    }
                    else if (docType == "DN")
                    {
                        sql = @" Update DNDTL SET LocalTotalCost = @LocalTotalCost, LocalFOCTotalCost = @LocalFOCTotalCost 
                                    Where DtlKey = @DtlKey ";
                    }
                    else if (docType == "DO")
                    {
                        sql = @" Update DODTL SET LocalTotalCost = @LocalTotalCost, LocalFOCTotalCost = @LocalFOCTotalCost 
                                    Where DtlKey = @DtlKey ";
                    }
                    else if (docType == "OS")
                    {
                        // POSDTL has no FOC cost column, so only one cost parameter is bound for
                        // OS.
                        sql = @" Update POSDTL SET LocalTotalCost = @LocalTotalCost 
                                    Where DtlKey = @DtlKey ";
                    }
                    else
                    {
                        // Unrecognised types are skipped without a write or a log entry.
                        continue;
                    }

                    sqlCommand.CommandText = sql;
                    // The same command object is reused, so parameters from the previous row must
                    // be removed first.
                    sqlCommand.Parameters.Clear();
                    sqlCommand.Parameters.AddWithValue("@LocalTotalCost", detailLocalTotalCost);
                    if (docType != "OS")
                    {
                        sqlCommand.Parameters.AddWithValue("@LocalFOCTotalCost", detailLocalFOCTotalCost);
                    }
                    sqlCommand.Parameters.AddWithValue("@DtlKey", dtlKey);
                    sqlCommand.ExecuteNonQuery();

                }

                // Reached only when every update ran without an exception.
                newDBSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // SqlException goes to the shared handler without reaching Commit; other exception
                // types are not caught here.
                DataError.HandleSqlException(e);
            }
            finally
            {
                // Ends the transaction whether or not Commit was reached.
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Rebuilds the header LocalTotalCost of every queued, not yet assigned document from its
        /// detail lines, first filling lines that were fully transferred in from a DO or IV.
        /// </summary>
        public void UpdateMasterLocalTotalCost()
        {
            // Nothing queued means no transaction is opened.
            if (myMasterTable.Rows.Count == 0)
            {
                return;
            }

            Int64 docKey = 0;
            string docType = "";

            // Reads, recursive source updates and saves all go through this transaction's
            // DBSetting, so source documents updated earlier in the loop are seen by later ones.
            DBSetting newDBSetting = myDBSetting.StartTransaction();

            try
            {
                foreach (DataRow aMasterRow in myMasterTable.Rows)
                {
                    // Documents already done by ExternallyUpdateMasterLocalTotalCost earlier in
                    // this loop are skipped.
                    if (!Convert.ToBoolean(aMasterRow["IsAssigned"]))
                    {
                        docType = aMasterRow["DocType"].ToString();
                        docKey = Convert.ToInt64(aMasterRow["DocKey"]);

                        string sql_master = "";
                        string sql_detail = "";
                        string mUpdateSqlMaster = "";
                        string mUpdateSqlDetail = "";

                        // Each type needs a filtered query to load one document and an unfiltered
                        // one from which the command builder derives the update statement.
                        if (docType == "IV")
                        {
                            sql_master = "Select * From IV Where DocKey = @DocKey";
                            sql_detail = "Select * From IVDTL Where DocKey = @DocKey ORDER BY Seq";

                            mUpdateSqlMaster = "Select * From IV";
                            mUpdateSqlDetail = "Select * From IVDTL";
                        }
                        else if (docType == "CS")
                        {
                            sql_master = "Select * From CS Where DocKey = @DocKey";
                            sql_detail = "Select * From CSDTL Where DocKey = @DocKey ORDER BY Seq";

                            mUpdateSqlMaster = "Select * From CS";
                            mUpdateSqlDetail = "Select * From CSDTL";
                        }
                        else if (docType == "DR")
                        {
                            sql_master = "Select * From DR Where DocKey = @DocKey";
                            sql_detail = "Select * From DRDTL Where DocKey = @DocKey ORDER BY Seq";

                            mUpdateSqlMaster = "Select * From DR";
                            mUpdateSqlDetail = "Select * From DRDTL";
                        }
                        else if (docType == "CN")
                        {
                            sql_master = "Select * From CN Where DocKey = @DocKey";
                            sql_detail = "Select * From CNDTL Where DocKey = @DocKey ORDER BY Seq";

                            mUpdateSqlMaster = "Select * From CN";
                            mUpdateSqlDetail = "Select * From CNDTL";
                        }
                        else if (docType == "DO")
                        {
                            sql_master = "Select * From DO Where DocKey = @DocKey";
                            sql_detail = "Select * From DODTL Where DocKey = @DocKey ORDER BY Seq";

                            mUpdateSqlMaster = "Select * From DO";
                            mUpdateSqlDetail = "Select * From DODTL";
                        }
                        else if (docType == "DN")
                        {
                            sql_master = "Select * From DN Where DocKey = @DocKey";
                            sql_detail = "Select * From DNDTL Where DocKey = @DocKey ORDER BY Seq";

                            mUpdateSqlMaster = "Select * From DN";
                            mUpdateSqlDetail = "Select * From DNDTL";
                        }
                        else if (docType == "OS")
                        {
                            // POS totals are summed directly in SQL from POSDTL; none of the
                            // transfer or package handling below applies.
                            newDBSetting.ExecuteNonQuery("UPDATE POS SET LocalTotalCost = (SELECT SUM(LocalTotalCost) FROM POSDTL WHERE DocKey=POS.DocKey) WHERE DocKey = ?", docKey);
                            continue;
                        }
                        else
                        {
                            // Unknown types are left as they are.
                            continue;
                        }

                        // Both queries take the document key as a SQL parameter inside the open
                        // transaction.
                        DataTable masterTable = newDBSetting.GetDataTable(sql_master, false, new SqlClient.SqlParameter("@DocKey", docKey));
                        DataTable detailTable = newDBSetting.GetDataTable(sql_detail, false, new SqlClient.SqlParameter("@DocKey", docKey));

                        bool flagRowNotFound = false;
                        // Assumes the queued document exists; an empty result makes Rows[0] throw.
                        string aDocNo = masterTable.Rows[0]["DocNo"].ToString();

                        decimal docTotalCost = 0;
                        decimal docFOCTotalCost = 0;

                        // Used by CN lines to convert between local totals and document-currency
                        // unit costs.
                        decimal currencyRate = Convert.ToDecimal(masterTable.Rows[0]["CurrencyRate"]);

                        // Lines that belong to a package have their cost cleared, and the second
                        // pass skips them, so they add nothing to the document total.
                        foreach (DataRow aDetailRow in detailTable.Rows)
                        {
                            if (aDetailRow["PackageDocKey"] != DBNull.Value)
                            {
                                if (docType == "CN")
                                {
                                    aDetailRow["UnitCost"] = 0;
                                    aDetailRow["FOCUnitCost"] = 0;
                                }
                                else
                                {
                                    aDetailRow["LocalTotalCost"] = 0;
                                    aDetailRow["LocalFOCTotalCost"] = 0;
                                }
                            }
                        }

                        // Lines with no package key are the only ones summed into the document
                        // total.
                        foreach (DataRow aDetailRow in detailTable.Rows)
                        {
                            if (aDetailRow["PackageDocKey"] == DBNull.Value)
                            {
                                // DO and DN lines keep their stored cost; no source document is
                                // looked up.
                                if (docType == "DO" || docType == "DN") //DO has no partial transer row. Cost is always calculated by docDetail.
                                {
                                    //pass
                                }
                                else
                                {
                                    // Options 2 and 3 mark a line whose cost is the whole cost of
                                    // one or more source documents.
                                    if (aDetailRow["FullTransferOption"].ToString() == "2" || aDetailRow["FullTransferOption"].ToString() == "3")
                                    {
                                        // Each entry is a two-character document type followed by
                                        // the document key.
                                        string[] fullFromDocLinkList = aDetailRow["FullTransferFromDocList"].ToString().Split(',');    // "," used as delimiter character
                                        if (docType != "CN")
                                        {
                                            if (fullFromDocLinkList.Length != 0)
                                            {
                                                decimal totalCost = 0;
                                                foreach (string aLinkKey in fullFromDocLinkList)
                                                {
                                                    if (aLinkKey.Length != 0)
                                                    {
                                                        // Example: entry "DO12" gives type "DO" and key
                                                        // "12".
                                                        string masterTableName = aLinkKey.Substring(0, 2);

                                                        // Quotation and sales order sources add no cost.
                                                        if (masterTableName == "QT" || masterTableName == "SO")
                                                        {
                                                            continue;
                                                        }

                                                        string documentKey = aLinkKey.Substring(2);
                                                        // LoadMaster only knows DO and IV; other source
                                                        // types come back empty and add nothing.
                                                        DataTable fromDocMasterTable = LoadMaster(masterTableName, documentKey, newDBSetting);

                                                        if (fromDocMasterTable != null
                                                            && fromDocMasterTable.Rows.Count > 0)
                                                        {
                                                            // A source still waiting in the queue is recomputed
                                                            // first so its fresh total is used; otherwise its
                                                            // stored header total is taken.
                                                            if (myMasterTable.Select("IsAssigned = False and DocKey = " + fromDocMasterTable.Rows[0]["DocKey"].ToString(), "", DataViewRowState.CurrentRows).Length != 0)
                                                            {
                                                                totalCost += ExternallyUpdateMasterLocalTotalCost(Convert.ToInt64(fromDocMasterTable.Rows[0]["DocKey"]), newDBSetting);
                                                            }
                                                            else
                                                            {
                                                                totalCost += Convert.ToDecimal(fromDocMasterTable.Rows[0]["LocalTotalCost"]);
                                                            }
                                                        }
                                                    }
                                                }

                                                // Example: sources totalling 30 and 45 give a line
                                                // cost of 75; any FOC cost on the line is cleared.
                                                aDetailRow["LocalTotalCost"] = myDecimalSetting.RoundCost(totalCost);
                                                aDetailRow["LocalFOCTotalCost"] = 0;
                                            }
                                        }
                                        else
                                        {
                                            // CN lines with full transfers get the same source
                                            // sum, but expressed as a unit cost.
                                            if (fullFromDocLinkList.Length != 0)
                                            {
                                                decimal sumTotalCost = 0;

                                                foreach (string aLinkKey in fullFromDocLinkList)
                                                {
                                                    if (aLinkKey.Length != 0)
                                                    {
                                                        string masterTableName = aLinkKey.Substring(0, 2);

                                                        if (masterTableName == "QT" || masterTableName == "SO")
                                                        {
                                                            continue;
                                                        }

                                                        string documentKey = aLinkKey.Substring(2);
                                                        DataTable fromDocMasterTable = LoadMaster(masterTableName, documentKey, newDBSetting);

                                                        if (fromDocMasterTable != null
                                                            && fromDocMasterTable.Rows.Count > 0)
                                                        {
                                                            if (myMasterTable.Select("IsAssigned = False and DocKey = " + fromDocMasterTable.Rows[0]["DocKey"].ToString(), "", DataViewRowState.CurrentRows).Length != 0)
                                                            {
                                                                sumTotalCost += ExternallyUpdateMasterLocalTotalCost(Convert.ToInt64(fromDocMasterTable.Rows[0]["DocKey"]), newDBSetting);
                                                            }
                                                            else
                                                            {
                                                                sumTotalCost += Convert.ToDecimal(fromDocMasterTable.Rows[0]["LocalTotalCost"]);
                                                            }
                                                        }
                                                    }
                                                }

                                                // For CN the summed local cost becomes a unit cost
                                                // in document currency, divided by quantity × currency
                                                // rate, so the line's cost is the whole source total.
                                                decimal cnQty = Convert.ToDecimal(aDetailRow["Qty"]);
                                                if (cnQty != decimal.Zero)
                                                {
                                                    // Example: source total 120, Qty 4, CurrencyRate 1.5
                                                    // gives 120 / 6 = 20; with Qty zero UnitCost is left
                                                    // as it was, while FOCUnitCost is still cleared.
                                                    aDetailRow["UnitCost"] = myDecimalSetting.RoundCost(sumTotalCost / (cnQty * currencyRate));
                                                }
                                                aDetailRow["FOCUnitCost"] = 0;
                                            }
                                        }

                                    }
                                    else if (aDetailRow["FullTransferOption"].ToString() == "1" && aDetailRow["ItemCode"] == DBNull.Value) //fromDtlLink has no ItemCode and LocalTotalCost => Freight/Charges
                                    {
                                        // A charge line with no source link is flagged for the log
                                        // and skipped, so its cost is neither summed nor passed to
                                        // a parent line.
                                        if (aDetailRow["FullTransferFromDocList"] == DBNull.Value)
                                        {
                                            // One flag covers the document; the log entry is
                                            // written once after all lines are processed.
                                            flagRowNotFound = true;
                                            continue;
                                        }

                                        // For option 1 the list holds a single source document,
                                        // not a comma list.
                                        string aLinkKey = aDetailRow["FullTransferFromDocList"].ToString(); //containing docType + docKey

                                        string masterTableName = aLinkKey.Substring(0, 2);
                                        if (masterTableName == "QT" || masterTableName == "SO")
                                        {
                                            continue;
                                        }

                                        string documentKey = aLinkKey.Substring(2);
                                        // The source document is recomputed first when it is still
                                        // queued, so the detail row read below holds its new cost.
                                        if (myMasterTable.Select("IsAssigned = False and DocKey = " + documentKey).Length != 0)
                                        {
                                            //update from-doc records
                                            ExternallyUpdateMasterLocalTotalCost(Convert.ToInt64(documentKey), newDBSetting);
                                        }

                                        // The source line key comes from the line itself, not from
                                        // the link string.
                                        Int64 fromDocDtlKey = Convert.ToInt64(aDetailRow["FromDocDtlKey"]);

                                        // LoadDetail throws ArgumentException for a source type
                                        // other than DO, IV, CS, DN, CN or DR; only SqlException
                                        // is caught here, so that exception leaves this method.
                                        DataTable table_externalDoc_detailRecord = LoadDetail(masterTableName, fromDocDtlKey, newDBSetting);

                                        if (table_externalDoc_detailRecord != null
                                            && table_externalDoc_detailRecord.Rows.Count > 0)
                                        {
                                            decimal ext_localTotalCost = Convert.ToDecimal(table_externalDoc_detailRecord.Rows[0]["LocalTotalCost"]);
                                            decimal ext_qty = Convert.ToDecimal(table_externalDoc_detailRecord.Rows[0]["Qty"]);
                                            decimal ext_localFOCTotalotalCost = Convert.ToDecimal(table_externalDoc_detailRecord.Rows[0]["LocalFOCTotalCost"]);
                                            decimal ext_focQty = Convert.ToDecimal(table_externalDoc_detailRecord.Rows[0]["FOCQty"]);

                                            if (docType != "CN")
                                            {
                                                // Non-CN lines copy the source line's costs
                                                // unchanged.
                                                aDetailRow["LocalTotalCost"] = table_externalDoc_detailRecord.Rows[0]["LocalTotalCost"];
                                                aDetailRow["LocalFOCTotalCost"] = table_externalDoc_detailRecord.Rows[0]["LocalFOCTotalCost"];
                                            }
                                            else
                                            {
                                                // CN lines turn each source total into a unit cost
                                                // by dividing by source quantity × this CN's rate; a
                                                // zero source quantity leaves that unit cost
                                                // unchanged.
                                                if (ext_qty != decimal.Zero)
                                                {
                                                    aDetailRow["UnitCost"] = ((myDecimalSetting.RoundCost(ext_localTotalCost / (ext_qty * currencyRate))));
                                                }

                                                if (ext_focQty != decimal.Zero)
                                                {
                                                    aDetailRow["FOCUnitCost"] = ((myDecimalSetting.RoundCost(ext_localFOCTotalotalCost / (ext_focQty * currencyRate))));
                                                }
                                            }
                                        }
                                    }
                                }

                                // Works out this line's local cost contribution after any source
                                // lookup above.
                                decimal localTotalCost = 0;
                                decimal localFOCTotalCost = 0;
                                if (docType != "CN")    //Local fig. For Credit Note, there is UnitCost instead
                                {
                                    localTotalCost = Convert.ToDecimal(aDetailRow["LocalTotalCost"]);
                                    localFOCTotalCost = Convert.ToDecimal(aDetailRow["LocalFOCTotalCost"]);
                                }
                                else
                                {
                                    string dtlType = aDetailRow["DtlType"].ToString();
                                    // Only line types N and P contribute on a CN; other types add
                                    // zero to the total and to any parent.
                                    if (dtlType == "N" || dtlType == "P") //only available for normal item u'r partial transfer
                                    {
                                        // Example: UnitCost 20, Qty 4, CurrencyRate 1.5 gives a
                                        // local cost of 120.
                                        localTotalCost += myDecimalSetting.RoundCost(Convert.ToDecimal(aDetailRow["UnitCost"]) * Convert.ToDecimal(aDetailRow["Qty"]) * currencyRate);
                                        localFOCTotalCost += myDecimalSetting.RoundCost(Convert.ToDecimal(aDetailRow["FOCUnitCost"]) * Convert.ToDecimal(aDetailRow["FOCQty"]) * currencyRate);
                                    }
                                }

                                // Normal and FOC costs are kept apart until the header total is
                                // set.
                                docTotalCost += localTotalCost;
                                docFOCTotalCost += localFOCTotalCost;

                                // A child line also adds its cost to the parent line found by
                                // ParentDtlKey; a parent outside this document's detail rows is
                                // ignored.
                                if (aDetailRow["ParentDtlKey"] != DBNull.Value)
                                {
                                    DataRow[] parentRow = detailTable.Select("DtlKey = " + Convert.ToInt64(aDetailRow["ParentDtlKey"]));
                                    if (parentRow.Length != 0)
                                    {
                                        DataRow aParentRow = parentRow[0];
                                        if (docType == "CN")
                                        {
                                            var aQty = Convert.ToDecimal(aParentRow["Qty"]);
                                            if (aQty != decimal.Zero)
                                            {
                                                // For CN the child's local cost is spread over the
                                                // parent's quantity and converted back to document
                                                // currency, added to the parent's existing unit
                                                // cost.
                                                aParentRow["UnitCost"] = Convert.ToDecimal(aParentRow["UnitCost"]) + (localTotalCost / aQty / currencyRate);
                                            }

                                            var aFOCQty = Convert.ToDecimal(aParentRow["FOCQty"]);
                                            if (aFOCQty != decimal.Zero)
                                            {
                                                aParentRow["FOCUnitCost"] = Convert.ToDecimal(aParentRow["FOCUnitCost"]) + (localFOCTotalCost / aFOCQty / currencyRate);
                                            }

                                        }
                                        else
                                        {
                                            // For other types the child's cost is added to
                                            // whatever the parent row holds at this point.
                                            aParentRow["LocalTotalCost"] = Convert.ToDecimal(aParentRow["LocalTotalCost"]) + localTotalCost;
                                            aParentRow["LocalFOCTotalCost"] = Convert.ToDecimal(aParentRow["LocalFOCTotalCost"]) + localFOCTotalCost;
                                        }
                                    }
                                }
                            }
                        }

                        //finishing part
                        if (flagRowNotFound)
                        {
                            // Logs the document number once for all lines that had no source link.
                            string error = Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_LogMessage2, docType, aDocNo);

                            myErrorCount++;
                            WriteLog(newDBSetting, error);
                        }

                        // The header total is normal plus FOC cost and is not rounded again here.
                        masterTable.Rows[0]["LocalTotalCost"] = docTotalCost + docFOCTotalCost;

                        // Creating the SqlCommandBuilder gives the adapter its update command;
                        // Update writes back only the rows changed above.
                        SqlClient.SqlDataAdapter dataAdapterMaster = new SqlClient.SqlDataAdapter(newDBSetting.CreateCommand(mUpdateSqlMaster));
                        SqlClient.SqlCommandBuilder commandBuilderMaster = new SqlClient.SqlCommandBuilder(dataAdapterMaster);
                        dataAdapterMaster.Update(masterTable);

                        SqlClient.SqlDataAdapter dataAdapterDetail = new SqlClient.SqlDataAdapter(newDBSetting.CreateCommand(mUpdateSqlDetail));
                        SqlClient.SqlCommandBuilder commandBuilderDetail = new SqlClient.SqlCommandBuilder(dataAdapterDetail);

                        // Detail rows are saved after the header, in the same transaction.
                        dataAdapterDetail.Update(detailTable);

                        // Marking the document assigned keeps later recursive lookups from
                        // recomputing it.
                        aMasterRow["IsAssigned"] = true;
                    }
                }

                // Commits all documents together, including the sources recomputed recursively.
                newDBSetting.Commit();

            }
            catch (SqlClient.SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Meant to be called after the update methods; it does nothing unless an error was logged
        /// and a log file was named.
        /// </summary>
        public void ShowError()
        {
            if (myErrorCount > 0 && myErrorLogFilename.Length > 0)
            {
                AppMessage.ShowMessage(Localizer.GetString(RecalculateStockCostingStringId.ShowMessage_RecalculatedError));
                // Opens the log file in Notepad after the message is dismissed.
                System.Diagnostics.Process.Start("Notepad.exe", myErrorLogFilename);
            }
        }

        //Update Local Total Cost for Master table and Detail table.
        private decimal ExternallyUpdateMasterLocalTotalCost(Int64 docKey, DBSetting newDBSetting)
        {
            // Recomputes one queued source document, saves it and returns its rounded header total
            // for the caller to add to its own line. The document type is taken from the first
            // queue row with this key.
            DataRow[] aMasterRows = myMasterTable.Select("DocKey = " + docKey.ToString());
            string docType = aMasterRows[0]["DocType"].ToString();

            string sql_master = "";
            string sql_detail = "";

            string mUpdateSqlMaster = "";
            string mUpdateSqlDetail = "";

            // Only IV and DO sources can be recomputed; any other type returns 0 and stays
            // unassigned.
            if (docType == "IV")
            {
                sql_master = "Select * From IV Where DocKey = @DocKey";
                sql_detail = "Select * From IVDTL Where DocKey = @DocKey ORDER BY Seq";

                mUpdateSqlMaster = "Select * From IV";
                mUpdateSqlDetail = "Select * From IVDTL";
            }
            else if (docType == "DO")
            {
                sql_master = "Select * From DO Where DocKey = @DocKey";
                sql_detail = "Select * From DODTL Where DocKey = @DocKey ORDER BY Seq";

                mUpdateSqlMaster = "Select * From DO";
                mUpdateSqlDetail = "Select * From DODTL";
            }
            else
            {
                return 0;
            }

            // Loads header and detail into a DataSet with tables named Master and Detail.
            DataSet dataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, sql_master, sql_detail);
            DataTable masterTable = dataSet.Tables["Master"];
            DataTable detailTable = dataSet.Tables["Detail"];

            decimal currencyRate = Convert.ToDecimal(masterTable.Rows[0]["CurrencyRate"]);
            decimal docTotalCost = 0;
            decimal docFOCTotalCost = 0;

            foreach (DataRow aDetailRow in detailTable.Rows)
            {
                // Only IV lines resolve their own full-transfer sources; DO lines keep their
                // stored cost.
                if (docType != "DO") //DO has no partial transer row. Cost is always calculated by docDetail.
                {
                    // Same source summing as in UpdateMasterLocalTotalCost, recursing again for
                    // sources still queued; package, charge and parent handling are not applied
                    // here.
                    if (aDetailRow["FullTransferOption"].ToString() == "2" || aDetailRow["FullTransferOption"].ToString() == "3")
                    {
                        string[] fullFromDocLinkList = aDetailRow["FullTransferFromDocList"].ToString().Split(',');    // "," used as delimiter character

                        if (fullFromDocLinkList.Length != 0)
                        {
                            decimal totalCost = 0;
                            foreach (string aLinkKey in fullFromDocLinkList)
                            {
                                if (aLinkKey.Length != 0)
                                {
                                    string masterTableName = aLinkKey.Substring(0, 2);

                                    if (masterTableName == "QT" || masterTableName == "SO")
                                    {
                                        continue;
                                    }

                                    string documentKey = aLinkKey.Substring(2);
                                    DataTable fromDocMasterTable = LoadMaster(masterTableName, documentKey, newDBSetting);

                                    if (fromDocMasterTable != null
                                        && fromDocMasterTable.Rows.Count > 0)
                                    {
                                        if (myMasterTable.Select("IsAssigned = False and DocKey = " + fromDocMasterTable.Rows[0]["DocKey"].ToString(), "", DataViewRowState.CurrentRows).Length != 0)
                                        {
                                            totalCost += ExternallyUpdateMasterLocalTotalCost(Convert.ToInt64(fromDocMasterTable.Rows[0]["DocKey"]), newDBSetting);
                                        }
                                        else
                                        {
                                            totalCost += Convert.ToDecimal(fromDocMasterTable.Rows[0]["LocalTotalCost"]);
                                        }
                                    }
                                }
                            }

                            // The summed source cost replaces the line cost and FOC cost is
                            // cleared.
                            aDetailRow["LocalTotalCost"] = myDecimalSetting.RoundCost(totalCost);
                            aDetailRow["LocalFOCTotalCost"] = 0;
                        }
                    }
                }

                // Every line is summed here, including package lines, since none are filtered out.
                docTotalCost += Convert.ToDecimal(aDetailRow["LocalTotalCost"]);
                docFOCTotalCost += Convert.ToDecimal(aDetailRow["LocalFOCTotalCost"]);
            }

            // Unlike the main loop, the total here is rounded before saving.
            masterTable.Rows[0]["LocalTotalCost"] = myDecimalSetting.RoundCost(docTotalCost + docFOCTotalCost);

            // Saved through the caller's transaction so the caller's later reads see these values.
            newDBSetting.SimpleSaveDataTable(masterTable, mUpdateSqlMaster);
            newDBSetting.SimpleSaveDataTable(detailTable, mUpdateSqlDetail);

            // Marked assigned so UpdateMasterLocalTotalCost's outer loop skips this document.
            aMasterRows[0]["IsAssigned"] = true;

            return Convert.ToDecimal(masterTable.Rows[0]["LocalTotalCost"]);
        }

        /// <summary>
        /// Gives a transfer target line its quantity share of the source line's cost, editing the
        /// target row in place; CN targets are left as they are.
        /// </summary>
        private void CalculatePartialTransferedTotalCost(DataRow detailRow, DataRow transferredToRow)
        {
            if (transferredToRow["DocType"].ToString() != "CN")
            {
                // Both costs and quantities are rounded first so the ratio matches stored
                // precision.
                decimal localTotalCost = myDecimalSetting.RoundCost(detailRow["LocalTotalCost"]);
                decimal qty = myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]);
                decimal transferredToQty = myDecimalSetting.RoundQuantity(transferredToRow["SmallestQty"]);

                if (qty != 0)
                {
                    // Example: source cost 80 for SmallestQty 10, target SmallestQty 4 gives 4 /
                    // 10 × 80 = 32; a source quantity of zero gives the target a cost of 0.
                    transferredToRow["LocalTotalCost"] = myDecimalSetting.RoundCost(transferredToQty / qty * localTotalCost);
                }
                else
                {
                    transferredToRow["LocalTotalCost"] = 0;
                }

                //Update LocalFOCTotalCost...
                if (transferredToRow.Table.Columns.IndexOf("FOCQty") >= 0
                    && transferredToRow["FOCQty"] != DBNull.Value)
                {
                    // FOC cost is shared the same way by FOC quantity, only when the target has an
                    // FOCQty value.
                    decimal localFOCTotalCost = myDecimalSetting.RoundCost(detailRow["LocalFOCTotalCost"]);

                    decimal focQty = myDecimalSetting.RoundQuantity(detailRow["FOCQty"]);
                    decimal transferredToFOCQty = myDecimalSetting.RoundQuantity(transferredToRow["FOCQty"]);

                    if (focQty != 0)
                    {
                        transferredToRow["LocalFOCTotalCost"] = myDecimalSetting.RoundCost((transferredToFOCQty / focQty) * localFOCTotalCost);
                    }
                    else
                    {
                        transferredToRow["LocalFOCTotalCost"] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the header cost and key of a DO or IV; any other type returns an empty table,
        /// which callers treat as contributing no cost.
        /// </summary>
        private DataTable LoadMaster(string docType, string docKey, DBSetting newDBSetting)
        {
            string sql = "";

            if (docType == "DO")
            {
                sql = "Select LocalTotalCost, DocKey From DO Where DocKey = @DocKey";
            }
            else if (docType == "IV")
            {
                sql = "Select LocalTotalCost, DocKey From IV Where DocKey = @DocKey";
            }
            else
            {
                return new DataTable();
            }

            return newDBSetting.GetDataTable(sql, false, new SqlClient.SqlParameter("@DocKey", docKey));
        }

        //isFOCDtlKey is set to true if dtlKey is the FOCDtlKey of the returned row
        private DataRow GetDocumentDetailRow(string docType, Int64 dtlKey, ref bool isFOCDtlKey)
        {
            // Reads one detail line by its own key or by its FOC key and reports which one
            // matched; each type's query returns the columns CalculateDetailLocalTotalCost reads
            // for that type.
            string sql = "";

            if (docType == "DO")
            {
                sql = "Select DocKey, DtlKey, LocalTotalCost, LocalFOCTotalCost, FOCQty, SmallestQty, 'DO' As DocType, ItemCode, Location From DODTL Where DtlKey = @DtlKey OR FOCDtlKey = @DtlKey";
            }
            else if (docType == "IV")
            {
                sql = "Select DocKey, DtlKey, LocalTotalCost, LocalFOCTotalCost, FOCQty, SmallestQty, 'IV' As DocType, ItemCode, Location From IVDTL Where DtlKey = @DtlKey OR FOCDtlKey = @DtlKey";
            }
            else if (docType == "CS")
            {
                sql = "Select DocKey, DtlKey, LocalTotalCost, LocalFOCTotalCost, FOCQty, SmallestQty, 'CS' As DocType, ItemCode, Location From CSDTL Where DtlKey = @DtlKey OR FOCDtlKey = @DtlKey";
            }
            else if (docType == "DN")
            {
                sql = "Select DocKey, DtlKey, LocalTotalCost, LocalFOCTotalCost, FOCQty, SmallestQty, 'DN' As DocType, ItemCode, Location From DNDTL Where DtlKey = @DtlKey OR FOCDtlKey = @DtlKey";
            }
            else if (docType == "CN")
            {
                // CN lines get CurrencyRate from the header and return unit costs instead of local
                // totals.
                sql = "Select A.CurrencyRate, 'CN' As DocType, B.DocKey, B.DtlKey, B.Qty, B.FOCQty, B.UnitCost, B.FOCUnitCost, B.SmallestQty, B.ItemCode, B.Location From CNDTL B Inner Join CN A On A.DocKey = B.DocKey Where B.DtlKey = @DtlKey OR B.FOCDtlKey = @DtlKey";
            }
            else if (docType == "DR")
            {
                sql = "Select DocKey, DtlKey, LocalTotalCost, LocalFOCTotalCost, FOCQty, SmallestQty, 'DR' As DocType From DRDTL Where DtlKey = @DtlKey OR FOCDtlKey = @DtlKey";
            }
            else if (docType == "OS")
            {
                // POS lines have no SmallestQty column, so it is built as Qty × the UOM rate, with
                // missing values taken as 0 and 1; the location is the terminal's outlet. Only
                // DtlKey is matched, so the FOC flag stays false.
                sql = "Select B.DocKey, B.DtlKey, B.LocalTotalCost, 'OS' As DocType, (COALESCE(B.Qty, 0) * COALESCE(U.Rate, 1)) As SmallestQty, B.ItemCode, T.Outlet As Location "
                    + "From POSDTL B Inner Join POS A On A.DocKey = B.DocKey Left Outer Join PosTerminal T On A.TerminalID=T.TerminalID Left Outer Join ItemUOM U On B.ItemCode=U.ItemCode AND B.UOM=U.UOM "
                    + "Where B.DtlKey = @DtlKey";

            }
            else
            {
                // Thrown inside CalculateDetailLocalTotalCost's try block, so an unknown type ends
                // up in the error log.
                throw new ArgumentException("Incorrect Document Type.", "docType");
            }

            // Returns null when no line matches; if both the own-key and FOC-key conditions match
            // rows, the first row returned is used.
            DataRow row = myDBSetting.GetFirstDataRow(sql, new SqlClient.SqlParameter("@DtlKey", dtlKey));
            if (row != null)
            {
                // Column lookup ignores case here, so "dtlKey" reads the DtlKey column; a
                // different key means the argument was an FOC key.
                isFOCDtlKey = Convert.ToInt64(row["dtlKey"]) != dtlKey;
            }

            return row;
        }

        /// <summary>
        /// Loads a whole detail row for the charge-line path in UpdateMasterLocalTotalCost; the key
        /// is an Int64, so only digits go into the SQL text.
        /// </summary>
        private DataTable LoadDetail(string docType, Int64 dtlKey, DBSetting newDBSetting)
        {
            string sql = "";

            if (docType == "DO")
            {
                sql = "Select *, 'DO' As DocType From DODTL Where DtlKey = " + dtlKey.ToString();
            }
            else if (docType == "IV")
            {
                sql = "Select *, 'IV' As DocType From IVDTL Where DtlKey = " + dtlKey.ToString();
            }
            else if (docType == "CS")
            {
                sql = "Select *, 'CS' As DocType From CSDTL Where DtlKey = " + dtlKey.ToString();
            }
            else if (docType == "DN")
            {
                sql = "Select *, 'DN' As DocType From DNDTL Where DtlKey = " + dtlKey.ToString();
            }
            else if (docType == "CN")
            {
                // CN detail rows are joined to the header for CurrencyRate, as in
                // GetDocumentDetailRow.
                sql = "Select A.CurrencyRate, 'CN' As DocType, B.* From CNDTL B Inner Join CN A On A.DocKey = B.DocKey Where B.DtlKey = " + dtlKey.ToString();
            }
            else if (docType == "DR")
            {
                sql = "Select *, 'DR' As DocType From DRDTL Where DtlKey = " + dtlKey.ToString();
            }
            else
            {
                // OS is not accepted here, unlike in GetDocumentDetailRow.
                throw new ArgumentException("Incorrect Document Type.", "docType");
            }

            return newDBSetting.GetDataTable(sql, false);
        }

        /// <summary>
        /// Builds a log path in the application folder from a localized name pattern filled with a
        /// filename made from company name and remark plus the current time.
        /// </summary>
        private static string GetErrorLogFilename(DBSetting dbSetting)
        {
            string compName = (string)GeneralSetting.GetOrCreate(dbSetting).CompanyProfile.CompanyName;
            string remark = (string)GeneralSetting.GetOrCreate(dbSetting).CompanyProfile.Remark;
            string filename = CYDETOR.Misc.Utils.ConvertCompanyNameRemarkToFilename(compName, remark);

            // The timestamp uses hyphens instead of colons in the time part.
            return System.IO.Path.Combine(Application.MyTelroNexFolder, Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_RecalculateStockCostingError, filename, DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss")) );
        }

        /// <summary>
        /// Appends a message to this instance's log file, creating the name on first use so every
        /// error from one run lands in the same file.
        /// </summary>
        private void WriteLog(DBSetting dbSetting, string message)
        {
            if (myErrorLogFilename.Length == 0)
            {
                myErrorLogFilename = GetErrorLogFilename(dbSetting);
            }

            // AppendText creates the file if it does not exist.
            System.IO.StreamWriter f = System.IO.File.AppendText(myErrorLogFilename);
            // The message is split into separate lines before writing, so multi-line errors keep
            // their layout.
            foreach (string s in StringHelper.ToMultiLineString(message))
            {
                f.WriteLine(s);
            }
            f.Flush();
            f.Close();
        }
    }
}
