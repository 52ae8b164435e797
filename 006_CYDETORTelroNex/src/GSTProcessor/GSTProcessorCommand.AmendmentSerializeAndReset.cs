/*
 * Builds the journal entry for an amended GST processor run, deletes a run while undoing the
 * postings it made, and turns tax data report DataSets into stored bytes and back.
 * GenerateAmendmentJE accepts an amendment only when every lower-Seq amendment of the same parent
 * already has a journal entry. It then posts, per tax account, the difference between the current
 * TaxSummary and the previous record's TaxSummary, and journalEntry_AfterSave writes the saved
 * entry's DocKey back through the GSTKey carried in UserData. DeleteGSTProcessor disables post tax
 * trans audit checking, performs every undo step on one transaction-scoped DBSetting, and
 * re-enables checking in its finally block. Reports are stored either as BinaryFormatter bytes or
 * as zipped XML, and the row's Compressed flag picks which deserializer reads them back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.GL;
using System.Linq;
using CYDETOR.Application;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{   
    public partial class GSTProcessorCommand
    {
        #region GenerateAmendmentJE
        /// <summary>
        /// Returns an unsaved journal entry; saving it fires journalEntry_AfterSave. Each tax
        /// account gets the current amount minus the amount already reported by the previous
        /// record, and one control line balances them. For example, if the previous record netted
        /// 100 on account A and the current sale rows on A total 150, A gets a 50 debit and the
        /// control account a 50 credit.
        /// </summary>
        public JournalEntry GenerateAmendmentJE(GSTProcessorEntity entity)
        {            
            // The outer join leaves b.DocKey null for any earlier amendment of this parent whose
            // JEDocKey does not match an existing JE row. A count above zero means an earlier
            // amendment still lacks its entry, so amendment entries must be generated in Seq
            // order.
            if (((int)myDBSetting.ExecuteScalar("Select Count(*) From GSTProcessor a Left Outer Join JE b ON a.JEDocKey=b.DocKey Where a.ParentGSTKey = ? AND a.Seq < ? AND b.DocKey Is Null",
                entity.ParentGSTKey, entity.Seq)) > 0)
            {
                throw new AppException(Localizer.GetString(GSTProcessorString.UnableGenerateJournalEntry));
            }
            
            // Re-reads the settings so that the control line below uses the current
            // TaxControlAccNo.
            ReloadGSTSetting();

            // Tri-state flag taken from the parent run. It stays null when the parent report has
            // no GSTPartialExemptionDeminimis table. Otherwise it becomes false, and then takes
            // the IsDeminimis value of the last row whose Status is Used.
            bool? isDeMinimis = null;
            DataTable tblGSTProcessor = LoadGSTProcessorData(entity.ParentGSTKey);
            if (tblGSTProcessor.Rows.Count > 0)
            {
                GSTProcessorEntity processorEntity = new GSTProcessorEntity(this, tblGSTProcessor, TelroNex.Invoicing.Action.EDIT);
                DataSet tempTaxDateReport = processorEntity.TaxDataReportDataSet;
                if (tempTaxDateReport.Tables.Contains("GSTPartialExemptionDeminimis"))
                {
                    isDeMinimis = false;
                    foreach (System.Data.DataRow row in tempTaxDateReport.Tables["GSTPartialExemptionDeminimis"].Rows)
                    {
                        if (row["Status"].ToString() == PartialExemptionStatus.Used.ToString())
                        {
                            isDeMinimis = Convert.TextToBoolean(row["IsDeminimis"]);
                        }
                    }
                }
            }
            
            // When this key loads no rows, aHashtable stays empty and the whole current tax of
            // each account is posted, with nothing subtracted.
            long prevGSTKey = LoadPrevGSTProcessorKey(entity.ParentGSTKey, entity.Seq);
            DataTable tblPrevGSTProcessor = LoadGSTProcessorData(prevGSTKey);
            // Maps each TaxAccNo string to the signed net tax of the previous record: rows with
            // SupplyPurchase "S" add their LocalTotalTax and all other rows subtract it.
            Hashtable aHashtable = new Hashtable();
            if (tblPrevGSTProcessor.Rows.Count > 0)
            {
                decimal localTotalTax = 0;
                GSTProcessorEntity prevGSTProcessorEntity = new GSTProcessorEntity(this, tblPrevGSTProcessor, TelroNex.Invoicing.Action.EDIT);
                DataSet tempPreDataReport = prevGSTProcessorEntity.TaxDataReportDataSet;

                DataTable perTaxSummaryTable = tempPreDataReport.Tables["TaxSummary"];
                // Default tax-code set. It is replaced below only when partial exemption
                // information exists, either from the previous report's own period table or from
                // the parent's de minimis flag.
                String StrTaxSummaryFilter = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'TX-RE', 'IM', 'IM-CG', 'AJP')";

                // The previous report's GSTPartialExemptionPeriod table decides first, and
                // isDeMinimis is used only when that table is absent. A true result swaps 'TX-RE'
                // for 'TX-ES' in the filter, and a false result drops both codes.
                if (tempPreDataReport.Tables.Contains("GSTPartialExemptionPeriod") || isDeMinimis != null)
                {
                    bool tempIsDeMinimis = false;

                    if (tempPreDataReport.Tables.Contains("GSTPartialExemptionPeriod"))
                    {
                        foreach (System.Data.DataRow row in tempPreDataReport.Tables["GSTPartialExemptionPeriod"].Rows)
                        {
                            if (row["Status"].ToString() == PartialExemptionStatus.Used.ToString())
                            {
                                tempIsDeMinimis = Convert.TextToBoolean(row["IsDeminimis"]);
                            }
                        }
                    }
                    else
                    {
                        tempIsDeMinimis = isDeMinimis.Value;
                    }

                    if (tempIsDeMinimis)
                    {
                        StrTaxSummaryFilter = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'TX-ES', 'IM', 'IM-CG', 'AJP')";
                    }
                    else
                    {
                        StrTaxSummaryFilter = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'IM', 'IM-CG', 'AJP')";
                    }
                }

                DataRow[] selectedPreTaxSummaryRows = perTaxSummaryTable.Select(StrTaxSummaryFilter);

                // Select above does not need TaxAccNo, but the accumulation loop keys on it, so a
                // report without that column is rejected before any totals are built.
                if (!perTaxSummaryTable.Columns.Contains("TaxAccNo"))
                {
                    throw new AppException(Localizer.GetString(GSTProcessorString.PreviousTaxSummaryTableDoesNotContainsTaxAccNo));
                }

                
                // Rows with a null TaxAccNo or a zero LocalTotalTax are skipped. For example, on
                // account X a sale row of 30 and a purchase row of 10 leave aHashtable["X"] = 20.
                foreach (DataRow dr in selectedPreTaxSummaryRows)
                {
                    if (dr["TaxAccNo"] != DBNull.Value)
                    {
                        if (Convert.ToDecimal(dr["LocalTotalTax"]) != 0)
                        {
                            if (aHashtable.ContainsKey(dr["TaxAccNo"].ToString()))
                            {
                                localTotalTax = Convert.ToDecimal(aHashtable[dr["TaxAccNo"].ToString()]);
                            }
                            else
                            {
                                localTotalTax = 0;
                            }

                            if (dr["SupplyPurchase"].ToString() == "S")
                            {
                                localTotalTax += Convert.ToDecimal(dr["LocalTotalTax"]);
                            }
                            else
                            {
                                localTotalTax += -Convert.ToDecimal(dr["LocalTotalTax"]);
                            }

                            if (aHashtable.ContainsKey(dr["TaxAccNo"].ToString()))
                            {
                                aHashtable[dr["TaxAccNo"].ToString()] = localTotalTax;
                            }
                            else
                            {
                                aHashtable.Add(dr["TaxAccNo"].ToString(), localTotalTax);
                            }
                        }
                    }
                }
            }

            // Header fields come from the entity. UserData carries GSTKey so that the AfterSave
            // handler can find the processor row once the entry has a DocKey.
            JournalEntryCommand jeCmd = JournalEntryCommand.Create(myDBSetting);
            JournalEntry je = jeCmd.AddNew();
            je.DocNo = entity.JEDocNo;
            je.DocNoFormatName = entity.JEDocNoFormat;
            je.DocDate = entity.JEDocDate;
            je.Description = Localizer.GetString(GSTProcessorString.GSTControlDesc, entity.ToDate.ToShortDateString());
            je.CurrencyCode = myTaxBaseCurrencyCode;
            je.UserData = entity.GSTKey;
            je.AfterSave += new AfterSaveEventHandler(journalEntry_AfterSave);
            JournalEntryDetail detail;

            // totalTax is reset for each account. amTotalTax changes by exactly the opposite of
            // every totalTax change, so at the end it is minus the sum of the account amounts,
            // which is what makes the control line balance them.
            decimal amTotalTax = 0, totalTax = 0;

            DataSet taxDataReport = entity.TaxDataReportDataSet;
            DataTable perTaxSummaryTable2 = taxDataReport.Tables["TaxSummary"];
            string StrTaxSummaryFilter2 = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'TX-RE', 'IM', 'IM-CG', 'AJP')";

            // Same filter choice as for the previous report, now applied to this entity's own
            // report, again falling back to the parent's flag.
            if (taxDataReport.Tables.Contains("GSTPartialExemptionPeriod") || isDeMinimis != null)
            {
                bool tempIsDeMinimis = false;
                if (taxDataReport.Tables.Contains("GSTPartialExemptionPeriod"))
                {
                    foreach (System.Data.DataRow row in taxDataReport.Tables["GSTPartialExemptionPeriod"].Rows)
                    {
                        if (row["Status"].ToString() == PartialExemptionStatus.Used.ToString())
                        {
                            tempIsDeMinimis = Convert.TextToBoolean(row["IsDeminimis"]);
                        }
                    }
                }
                else
                {
                    tempIsDeMinimis = isDeMinimis.Value;
                }

                if (tempIsDeMinimis)
                {
                    StrTaxSummaryFilter2 = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'TX-ES', 'IM', 'IM-CG', 'AJP')";
                }
                else
                {
                    StrTaxSummaryFilter2 = "IRASTaxCode IN ('SR', 'SR-MS', 'DS', 'AJS', 'TX', 'TX-CG', 'TX-FRS', 'TX-IES', 'IM', 'IM-CG', 'AJP')";
                }
            }

            DataRow[] selectedTaxSummaryRows = perTaxSummaryTable2.Select(StrTaxSummaryFilter2);

            // Grouping is on the raw column value, so all rows with DBNull TaxAccNo form one
            // group, which the check below skips.
            var rowGroups = from s in selectedTaxSummaryRows
                            group s by s["TaxAccNo"];

            foreach (IEnumerable<System.Data.DataRow> rowGroup in rowGroups)
            {
                // Every group has at least one row, so the first row's TaxAccNo is the group key.
                if (rowGroup.ElementAt(0)["TaxAccNo"] != DBNull.Value)
                {
                    totalTax = 0;
                    foreach (System.Data.DataRow row in rowGroup)
                    {
                        if (row["SupplyPurchase"].ToString() == "S")
                        {
                            totalTax += Convert.ToDecimal(row["LocalTotalTax"]);
                            amTotalTax -= Convert.ToDecimal(row["LocalTotalTax"]);
                        }
                        else
                        {
                            totalTax -= Convert.ToDecimal(row["LocalTotalTax"]);
                            amTotalTax += Convert.ToDecimal(row["LocalTotalTax"]);
                        }
                    }
                    
                    // Removes what the previous record already posted to this account. Continuing
                    // the example, 150 - 100 leaves totalTax at 50, and amTotalTax moves from -150
                    // to -50.
                    if (aHashtable.ContainsKey(rowGroup.ElementAt(0)["TaxAccNo"].ToString()))
                    {
                        totalTax = totalTax - Convert.ToDecimal(aHashtable[rowGroup.ElementAt(0)["TaxAccNo"].ToString()]);
                        amTotalTax += Convert.ToDecimal(aHashtable[rowGroup.ElementAt(0)["TaxAccNo"].ToString()]);
                    }
                    
                    // Accounts whose net difference is zero produce no detail line.
                    if (totalTax != 0)
                    {
                        detail = je.AddDetail();
                        detail.AccNo = rowGroup.ElementAt(0)["TaxAccNo"].ToString();
                        detail.Description = Localizer.GetString(GSTProcessorString.GSTControlDesc, entity.ToDate.ToShortDateString());
                        // A positive net becomes a debit and a negative net becomes a credit of
                        // its absolute value, for example -40 becomes CR 40.
                        if (totalTax >= 0)
                        {
                            detail.DR = totalTax;
                        }
                        else
                        {
                            detail.CR = -totalTax;
                        }
                        detail.TaxType = DBNull.Value;
                    }
                }
            }
            
            // Single balancing line on the control account. In the example, amTotalTax is -50, so
            // the line is CR 50. No line is written when all account differences cancel out.
            if (amTotalTax != 0)
            {
                detail = je.AddDetail();
                detail.AccNo = TaxControlAccNo;
                detail.Description = Localizer.GetString(GSTProcessorString.GSTControlDesc, entity.ToDate.ToShortDateString());
                if (amTotalTax >= 0)
                {
                    detail.DR = amTotalTax;
                }
                else
                {
                    detail.CR = -amTotalTax;
                }
                detail.TaxType = DBNull.Value;
            }

            return je;
        }
        #endregion

        /// <summary>
        /// Runs after the entry is saved and links it to the processor row whose GSTKey was stored
        /// in UserData. A key of zero or less leaves every row untouched.
        /// </summary>
        void journalEntry_AfterSave(JournalEntryEventArgs e)
        {
            long gstKey = Convert.ToInt64(e.MasterRecord.UserData);
            if (gstKey > 0)
            {
                e.DBSetting.ExecuteNonQuery("Update GSTProcessor Set JEDocKey = ? Where GSTKey = ?", e.MasterRecord.DocKey, gstKey);
            }
        }

        #region ReloadGSTSetting
        /// <summary>
        /// Refreshes the two cached settings from GSTSetting; GenerateAmendmentJE calls it before
        /// it reads TaxControlAccNo.
        /// </summary>
        public void ReloadGSTSetting()
        {
            GSTSettingCommand cmd = GSTSettingCommand.Create(myDBSetting);
            myTaxControlAccNo = cmd.GetGSTSettingInString(GSTSettingName.GSTControlAccNo);
            myUseSummarySubmittedJE = cmd.GetGSTSettingInBoolean(GSTSettingName.UseSummarySubmittedJE);
        }
        #endregion
                
        #region DeleteGSTProcessor
        /// <summary>
        /// Deletes one processor record and reverses what it posted. A Submitted record is refused,
        /// and an amendment can only be deleted while it is the latest of its parent. Only
        /// non-amendments also undo DO, payment, gain/loss and bad-debt postings.
        /// </summary>
        public void DeleteGSTProcessor(long gstKey)
        {
            DataTable tblGSTProcessor = LoadGSTProcessorData(gstKey);
            if (tblGSTProcessor.Rows.Count > 0)
            {
                // Submitted records are refused before any transaction starts.
                if (Convert.TextToBoolean(tblGSTProcessor.Rows[0]["Submitted"]))
                {
                    throw new AppException(Localizer.GetString(GSTProcessorString.UnableDeleteGSTProcessorHaveBeenCommitted));
                }
            }
            // Audit checking is disabled before the transaction opens, and the finally block turns
            // it back on whether the delete succeeds or throws.
            PostTaxTransAudit(false);
            // Every command below is created on cmd, so their writes belong to this transaction
            // and are kept only when Commit is reached.
            DBSetting cmd = myDBSetting.StartTransaction();
            try
            {
                DataSet taxDataReport = new DataSet();
                DateTime fromDate = Convert.ToDateTime(tblGSTProcessor.Rows[0]["FromDate"]);
                DateTime toDate = Convert.ToDateTime(tblGSTProcessor.Rows[0]["ToDate"]);
                int seq = Convert.ToInt32(tblGSTProcessor.Rows[0]["Seq"]);
                bool hasGSTPartialExemption = Convert.TextToBoolean(tblGSTProcessor.Rows[0]["IsPartialExemption"]);
                bool isCapitalGoodsAdj = Convert.TextToBoolean(tblGSTProcessor.Rows[0]["IsCapitalGoodsAdj"]);

                // Invariant dd/MM/yyyy formatting keeps the audit and activity messages the same
                // under any UI culture.
                string dateRange = string.Format("{0} - {1}", fromDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), toDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                // A record counts as an amendment exactly when ParentGSTKey is set.
                bool isAmendment = tblGSTProcessor.Rows[0]["ParentGSTKey"] != DBNull.Value;

                #region Check GST Processor Amendment
                if (isAmendment)
                {
                    // A later amendment under the same parent blocks the delete, so amendments can
                    // only be removed newest first.
                    if (IsNextGSTProcessorAmendmentExist(Convert.ToInt64(tblGSTProcessor.Rows[0]["ParentGSTKey"]), 
                        Convert.ToInt32(tblGSTProcessor.Rows[0]["Seq"])))
                    {
                        throw new AppException(Localizer.GetString(GSTProcessorString.UnableDeleteGSTProcessorAmendmentnotLatest));
                    }

                    // The amendment's journal entry is cancelled, not deleted. A
                    // DBConcurrencyException from the cancel is caught and the delete goes on.
                    if (tblGSTProcessor.Rows[0]["JEDocKey"] != DBNull.Value)
                    {
                        CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(cmd);
                        try
                        {
                            jeCmd.CancelDocument(Convert.ToInt64(tblGSTProcessor.Rows[0]["JEDocKey"]), CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(cmd).LoginUserID);
                        }
                        catch (System.Data.DBConcurrencyException ex)
                        {

                        }
                    }
                }
                #endregion

                // The Compressed flag chooses the reader that matches how the report was written:
                // zipped XML or BinaryFormatter bytes.
                if (Convert.TextToBoolean(tblGSTProcessor.Rows[0]["Compressed"]))
                {
                    taxDataReport = DeserializeTaxDataReportViaTempFile((byte[])tblGSTProcessor.Rows[0]["TaxDataReport"]);
                }
                else
                {
                    taxDataReport = DeserializeTaxDataReport((byte[])tblGSTProcessor.Rows[0]["TaxDataReport"]);
                }
                // When the report has a GSTPartialExemptionDeminimis table, -2 is passed in place
                // of the record's Seq. That changed seq also reaches DeleteGSTCapitalGoodsSchedule
                // below.
                if (hasGSTPartialExemption || taxDataReport.Tables.Contains("GSTPartialExemptionDeminimis"))
                {
                    if (taxDataReport.Tables.Contains("GSTPartialExemptionDeminimis"))
                    {
                        seq = -2;
                    }

                    DeleteGSTPartialExemption(cmd, fromDate, toDate, seq, false);
                }

                if (isCapitalGoodsAdj)
                {
                    DeleteGSTCapitalGoodsSchedule(cmd, fromDate, toDate, seq, false);
                }
                
                // Each undo call runs only when the report carries its table. The applied-payment
                // reversal needs both its master and its detail table.
                if (!isAmendment) //Only delete for non amendment GST Processor
                {
                    #region Handle DO/Payment/SDN/SCN Realized Gain/Loss 
                    GSTDOCommand doCmd = GSTDOCommand.Create(cmd);
                    if (taxDataReport.Tables.Contains("GSTDOMaster"))
                    {
                        doCmd.UndoJEForOutstandingDO(taxDataReport.Tables["GSTDOMaster"]);
                    }

                    if (taxDataReport.Tables.Contains("ReverseGSTDOMaster"))
                    {
                        doCmd.UndoReverseJEForTransferedDO(taxDataReport.Tables["ReverseGSTDOMaster"]);
                    }

                    GSTPaymentCommand paymentCmd = GSTPaymentCommand.Create(cmd);
                    if (taxDataReport.Tables.Contains("GSTPayment"))
                    {
                        paymentCmd.UndoJEForUnappliedPayment(taxDataReport.Tables["GSTPayment"]);
                    }

                    if (taxDataReport.Tables.Contains("ReverseGSTPaymentMaster") && taxDataReport.Tables.Contains("ReverseGSTPaymentDetail"))
                    {
                        paymentCmd.UndoReverseJEForAppliedPayment(taxDataReport.Tables["ReverseGSTPaymentMaster"], taxDataReport.Tables["ReverseGSTPaymentDetail"]);
                    }
                    // The gain/loss entry to undo is identified by the record's JEGainLossDocKey.
                    GSTRealizedGainLossCommand.Create(cmd)
                        .UndoJEForGSTRealizedGainLoss(Convert.ToInt64(tblGSTProcessor.Rows[0]["JEGainLossDocKey"]));
                    #endregion
                }
                
                // The processor's own data is removed before the bad-debt undo, inside the same
                // transaction.
                DeleteGSTProcessorData(gstKey, cmd);//Delete GSTProcessor Data Only
                
                #region Undo Bad Debt
                if (!isAmendment) //Only delete for non amendment GST Processor
                {
                    CYDETOR.TelroNex.ARAP.ARBadDebt.ARBadDebtCommand arbadDebtCmd = TelroNex.ARAP.ARBadDebt.ARBadDebtCommand.Create(cmd);
                    CYDETOR.TelroNex.ARAP.APBadDebt.APBadDebtCommand apbadDebtCmd = TelroNex.ARAP.APBadDebt.APBadDebtCommand.Create(cmd);
                    DataTable tblARbadDebt = new DataTable();
                    DataTable tblAPbadDebt = new DataTable();
                    // Recovery entries in the period are removed first, one call per recovery row,
                    // each keyed by document and payment identifiers.
                    tblARbadDebt = arbadDebtCmd.LoadARBadDebtRecoveryData(fromDate, toDate);
                    foreach (DataRow dr in tblARbadDebt.Rows)
                    {
                        arbadDebtCmd.RemoveJEWithARBadDebtRecovery(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString(), Convert.ToInt64(dr["PaymentDocKey"]), dr["PaymentDocType"].ToString());
                    }
                    tblAPbadDebt = apbadDebtCmd.LoadAPBadDebtRecoveryData(fromDate, toDate);
                    foreach (DataRow dr in tblAPbadDebt.Rows)
                    {
                        apbadDebtCmd.RemoveJEWithAPBadDebtRecovery(Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString(), Convert.ToInt64(dr["PaymentDocKey"]), dr["PaymentDocType"].ToString());
                    }

                    
                    // Each bad-debt record is undone only for dates inside fromDate..toDate, both
                    // ends included. For BD, the relief is undone only when the bad debt is undone
                    // and JEDocDate is also in range. A DocKey is collected only when a relief
                    // undo happened.
                    DataTable tblarbadDebtData = arbadDebtCmd.LoadARBadDebtData();
                    ArrayList alrbdKey = new ArrayList();
                    string Arbderrormessage = string.Empty;
                    foreach (DataRow row in tblarbadDebtData.Rows)
                    {
                        try
                        {
                            TelroNex.ARAP.ARBadDebt.ARBadDebtEntity entity = arbadDebtCmd.LoadARBadDebt(Convert.ToInt64(row["DocKey"]), row["DocType"].ToString());
                            if ((TelroNex.ARAP.ARBadDebt.ARBadDebtType)row["BadDebtType"] == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BD)
                            {
                                if (Convert.ToDateTime(row["BDCNDocDate"]) >= fromDate && Convert.ToDateTime(row["BDCNDocDate"]) <= toDate)
                                {
                                    entity.UndoBadDebt();
                                    if (Convert.ToDateTime(row["JEDocDate"]) >= fromDate && Convert.ToDateTime(row["JEDocDate"]) <= toDate)
                                    {
                                        entity.UndoBadDebtRelief();
                                        alrbdKey.Add(Convert.ToInt64(row["DocKey"]));
                                    }
                                }
                            }
                            else if ((TelroNex.ARAP.ARBadDebt.ARBadDebtType)row["BadDebtType"] == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BDR)
                            {
                                if (Convert.ToDateTime(row["JEDocDate"]) >= fromDate && Convert.ToDateTime(row["JEDocDate"]) <= toDate)
                                {
                                    entity.UndoBadDebtRelief();
                                    alrbdKey.Add(Convert.ToInt64(row["DocKey"]));
                                }
                            }
                            else if ((TelroNex.ARAP.ARBadDebt.ARBadDebtType)row["BadDebtType"] == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BDWithBDR)
                            {
                                if (Convert.ToDateTime(row["BDWithBDRCNDocDate"]) >= fromDate && Convert.ToDateTime(row["BDWithBDRCNDocDate"]) <= toDate)
                                {
                                    entity.UndoBadDebtWithBadDebtRelief();
                                    alrbdKey.Add(Convert.ToInt64(row["DocKey"]));
                                }
                            }
                        }
                        catch (TelroNex.ARAP.ARBadDebt.UnableToUndoARBDRContainsBDRRException ex)
                        {
                            Arbderrormessage += ex.Message + "\r\n";
                        }
                    }

                    DataTable tblapbadDebtData = apbadDebtCmd.LoadAPBadDebtData();
                                                   
                    ArrayList alpbdKey = new ArrayList();
                    foreach (DataRow row in tblapbadDebtData.Rows)
                    {
                        try
                        {
                            TelroNex.ARAP.APBadDebt.APBadDebtEntity entity = apbadDebtCmd.LoadAPBadDebt(Convert.ToInt64(row["DocKey"]), row["DocType"].ToString());

                            if ((TelroNex.ARAP.APBadDebt.APBadDebtType)row["BadDebtType"] == TelroNex.ARAP.APBadDebt.APBadDebtType.BadDebt)
                            {
                                if (Convert.ToDateTime(row["BDCNDocDate"]) >= fromDate && Convert.ToDateTime(row["BDCNDocDate"]) <= toDate)
                                {
                                    entity.UndoBadDebt();
                                    if (Convert.ToDateTime(row["JEDocDate"]) >= fromDate && Convert.ToDateTime(row["JEDocDate"]) <= toDate)
                                    {
                                        entity.UndoBadDebtRelief();
                                        alpbdKey.Add(Convert.ToInt64(row["DocKey"]));
                                    }
                                }
                            }
                            else if ((TelroNex.ARAP.APBadDebt.APBadDebtType)row["BadDebtType"] == TelroNex.ARAP.APBadDebt.APBadDebtType.BadDebtRelief)
                            {
                                if (Convert.ToDateTime(row["JEDocDate"]) >= fromDate && Convert.ToDateTime(row["JEDocDate"]) <= toDate)
                                {
                                    entity.UndoBadDebtRelief();
                                    alpbdKey.Add(Convert.ToInt64(row["DocKey"]));
                                }
                            }
                            else if ((TelroNex.ARAP.APBadDebt.APBadDebtType)row["BadDebtType"] == TelroNex.ARAP.APBadDebt.APBadDebtType.BDWithBDR)
                            {
                                if (Convert.ToDateTime(row["BDWithBDRCNDocDate"]) >= fromDate && Convert.ToDateTime(row["BDWithBDRCNDocDate"]) <= toDate)
                                {
                                    entity.UndoBadDebtWithBadDebtRelief();
                                    alpbdKey.Add(Convert.ToInt64(row["DocKey"]));
                                }
                            }
                        }
                        catch (TelroNex.ARAP.APBadDebt.UnableToUndoAPBDRContainsBDRRException ex)
                        {
                            // AP errors go into the same message as AR errors, so one exception
                            // reports both sides.
                            Arbderrormessage += ex.Message + "\r\n";
                        }
                    }
                    // Raised after both loops but before the ARAPBadDebt updates and before
                    // Commit.
                    if (Arbderrormessage.Length > 0)
                    {
                        throw new AppException(Arbderrormessage);
                    }
                    
                    // The collected keys are passed as one string into LIST(?). BadDebtType is set
                    // to None for DocType RI rows from the AR list and PB rows from the AP list.
                    string arbadDebtKeyList = TelroNex.Invoicing.Utils.ArrayToString(alrbdKey);
                    string apbadDebtKeyList = TelroNex.Invoicing.Utils.ArrayToString(alpbdKey);
                    cmd.ExecuteNonQuery(string.Format("Update ARAPBadDebt Set BadDebtType = {0} Where DocType='{1}' AND DocKey IN (SELECT * FROM LIST(?))",
                                    (int)CYDETOR.TelroNex.ARAP.ARBadDebt.ARBadDebtType.None, "RI"), arbadDebtKeyList);
                    cmd.ExecuteNonQuery(string.Format("Update ARAPBadDebt Set BadDebtType = {0} Where DocType='{1}' AND DocKey IN (SELECT * FROM LIST(?))",
                        (int)CYDETOR.TelroNex.ARAP.ARBadDebt.ARBadDebtType.None, "PB"), apbadDebtKeyList);
                    
                }
                #endregion

                // The audit and activity entries are written through cmd and include the invariant
                // date range built above.
                CYDETOR.TelroNex.Common.AuditTrail.Log(cmd, "",0 , CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete, Localizer.GetString(GSTProcessorString.DeleteGSTProcessor, dateRange), GenerateAuditTrailEventMessage(tblGSTProcessor.Rows[0]));
                CYDETOR.TelroNex.ActivityStream.Activity.Log(cmd, "",0, 0, Localizer.GetString(GSTProcessorString.DeletedGSTProcessor, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(cmd).LoginUserID, dateRange), "");


                // The loaded processor table is handed to DataSetUpdate with the DELETE action.
                DataSet ds = new DataSet();
                DataTable myGSTProcessorTable = tblGSTProcessor;
                ds.Tables.Add(myGSTProcessorTable);
                DataSetUpdate.Update(myDBSetting, ds, CYDETOR.Application.AsyncDataSetUpdateAction.DELETE);

                cmd.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // SqlExceptions go to the shared handler. An AppException is rethrown as a new
                // AppException that carries only its message.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            catch (AppException ex)
            {
                throw new AppException(ex.Message);
            }
            finally
            {
                // Closes the transaction first, then re-enables audit checking, on both the
                // success and the failure path.
                cmd.EndTransaction();
                PostTaxTransAudit(true);
            }
        }
        #endregion

        #region PostTaxTransAudit
        /// <summary>
        /// true enables and false disables post tax trans audit checking. DeleteGSTProcessor calls
        /// it with false before its transaction and with true afterwards.
        /// </summary>
        public void PostTaxTransAudit(bool isPost)
        {
            CYDETOR.TelroNex.Tax.TaxTransCommand cmd = CYDETOR.TelroNex.Tax.TaxTransCommand.Create(myDBSetting);
            if (isPost)
            {
                cmd.EnablePostTaxTransAuditChecking();
            }
            else
            {
                cmd.DisablePostTaxTransAuditChecking();
            }
        }
        #endregion
        
        #region FindParentAccNoMSICCode
        /// <summary>
        /// Walks up the account's parent chain until it finds a non-empty MSICCode. If account A
        /// has no code but has parent B, the result is B's code, or B's parent's, and so on. When a
        /// row is missing or has no parent, the empty string is returned.
        /// </summary>
        protected string FindParentAccNoMSICCode(string accNo)
        {
            DataRow row = LoadParentAccNoMSICCode(accNo);
            string msicCode = string.Empty;
            string parentAccNo = string.Empty;
            if (row != null)
            {
                msicCode = row["MSICCode"].ToString();
                parentAccNo = row["ParentAccNo"].ToString();
            }

            if (msicCode == "" && parentAccNo != "")
            {
                return FindParentAccNoMSICCode(parentAccNo);
            }
            else
            {
                return msicCode; //Note: Recursive will stop when row not found or no parent acc no
            }
        }
        #endregion

        #region Serialize & Deserialize
        /// <summary>
        /// Binary counterpart of DeserializeTaxDataReport; used for records whose Compressed flag
        /// is false.
        /// </summary>
        public byte[] SerializeTaxDataReport(System.Data.DataSet ds)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            bf.Serialize(ms, ds);
            return ms.GetBuffer();
        }

        /// <summary>
        /// Writes the DataSet as XML with schema to a temp file, then copies the file into a single
        /// zip entry named "data" held in memory. DeserializeTaxDataReportViaTempFile reads exactly
        /// that first entry back.
        /// </summary>
        public byte[] SerializeTaxDataReportViaTempFile(System.Data.DataSet ds)
        {
            int BUFFER_SIZE = 10240;

            //serialize dataset into a temporary file

            string tempFile = System.IO.Path.GetTempFileName();

            System.IO.MemoryStream memStream = new System.IO.MemoryStream();

            using (System.IO.FileStream fileStream = new System.IO.FileStream(tempFile,
                System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
            {
                ds.WriteXml(fileStream, XmlWriteMode.WriteSchema);
                fileStream.Close();
            }

            using (System.IO.FileStream fileStream = new System.IO.FileStream(tempFile,
                System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {

                using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream pkgStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(memStream))
                {
                    ICSharpCode.SharpZipLib.Zip.ZipEntry matchStatEntry = new ICSharpCode.SharpZipLib.Zip.ZipEntry("data");
                    // The entry size is set from the finished XML file before the entry is opened.
                    matchStatEntry.Size = fileStream.Length;
                    pkgStream.PutNextEntry(matchStatEntry);


                    byte[] bytes = new byte[BUFFER_SIZE];
                    // The first read happens before the loop and the loop runs until the byte
                    // count reaches the file length. A 25,000-byte file is copied as 10240, 10240
                    // and 4520 bytes.
                    int readCount = fileStream.Read(bytes, 0, bytes.Length);
                    pkgStream.Write(bytes, 0, readCount);
                    long totalReadCount = readCount;
                    while (totalReadCount < fileStream.Length)
                    {

                        readCount = fileStream.Read(bytes, 0, bytes.Length);
                        pkgStream.Write(bytes, 0, readCount);

                        totalReadCount += readCount;
                    }

                    // Closing the zip stream finishes the archive before its bytes are taken from
                    // memStream.
                    pkgStream.Close();
                }

                fileStream.Close();
            }
            // The temp file is deleted only after both file streams are closed.
            System.IO.File.Delete(tempFile);
            return memStream.GetBuffer();
        }

        /// <summary>
        /// An empty byte array returns a new empty DataSet without deserializing anything.
        /// </summary>
        public DataSet DeserializeTaxDataReport(byte[] data)
        {
            DataSet ds = new DataSet();
            byte[] binaryData = data;
            if (binaryData.Length > 0)
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream(binaryData);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                ds = (DataSet)bf.Deserialize(ms);
            }
            return ds;
        }

        /// <summary>
        /// Inflates the first zip entry into a temp file and loads it with ReadXml, which reads
        /// back the schema written by SerializeTaxDataReportViaTempFile. An empty array returns an
        /// empty DataSet.
        /// </summary>
        public DataSet DeserializeTaxDataReportViaTempFile(byte[] data)
        {
            DataSet ds = new DataSet();
            byte[] binaryData = data;
            if (binaryData.Length > 0)
            {

                System.IO.MemoryStream msData = new System.IO.MemoryStream(binaryData);

                int BUFFER_SIZE = 10240;

                string tempFile = System.IO.Path.GetTempFileName();

                using (ICSharpCode.SharpZipLib.Zip.ZipInputStream pkgStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(msData))
                {
                    // Only the first entry is positioned, which matches the single "data" entry
                    // the serializer writes.
                    pkgStream.GetNextEntry();

                    using (System.IO.FileStream fileStream = new System.IO.FileStream(tempFile,
                        System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
                    {

                        byte[] bytes = new byte[BUFFER_SIZE];
                        // BUFFER_SIZE is reused to hold each read count. The array stays 10240
                        // bytes long, so only the number of bytes written to the file changes.
                        while ((BUFFER_SIZE = pkgStream.Read(bytes, 0, bytes.Length)) > 0)
                        {

                            fileStream.Write(bytes, 0, BUFFER_SIZE);
                        }
                        fileStream.Close();
                    }

                    using (System.IO.FileStream fileStream = new System.IO.FileStream(tempFile,
                            System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        ds.ReadXml(fileStream);
                        fileStream.Close();
                    }

                    pkgStream.Close();
                }
                // Deleted after the zip stream and both file streams are closed.
                System.IO.File.Delete(tempFile);
            }
            return ds;
        }
        #endregion

        #region ResetLatestGSTProcessor
        /// <summary>
        /// Resets only the newest processor record. With no record at all, it returns true and
        /// resets nothing.
        /// </summary>
        public bool ResetLatestGSTProcessor(bool isDeleteGSTDocument)
        {
            DataRow dr = LoadLatestGSTProcessorData();
            if (dr == null)
            {
                return true;
            }
            return ResetGSTProcessor(Convert.ToInt64(dr["GSTKey"]), isDeleteGSTDocument);
        }

        /// <summary>
        /// Passes -1 as the key to ResetGSTProcessor in place of a real GSTKey.
        /// </summary>
        public bool ResetAllGSTProcessor(bool isDeleteGSTDocument)
        {
            return ResetGSTProcessor(-1, isDeleteGSTDocument);
        }
        #endregion
    }
}
