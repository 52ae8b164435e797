/*
 * Rebuilds every foreign currency revaluation inside one database transaction and re-applies the
 * knock-offs that involve revalued documents around each one. FixData first snapshots all
 * FCRevalue headers and FCRevalueRate rows. It then walks the revaluations from latest DocDate to
 * earliest: before deleting each one, it captures the knock-off rows that currently match, pushes
 * them onto a stack and knocks them off with a zero amount. Next it recreates the revaluations
 * from earliest to latest from the snapshot, runs Revalue and saves each one. After each save it
 * pops one captured set and re-applies those knock-offs with their stored amounts, so the stack
 * pairs each recreated revaluation with the knock-offs captured just before its deletion.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Data;
using System.Data;

namespace CYDETOR.TelroNex.Fixes
{
    /// <summary>
    /// The state for a run is kept in fields, so each call to FixData relies on the stack being
    /// empty at the start. A successful run pops exactly as many sets as it pushed and leaves the
    /// stack empty again.
    /// </summary>
    class FixRevalue
    {
        /// <summary>
        /// Holds the transaction-scoped setting returned by StartTransaction, not the caller's
        /// setting. Every helper creates its data access and command objects from it so that all
        /// reads and writes join the same transaction. It is only meaningful while FixData is
        /// running.
        /// </summary>
        DBSetting myDBSetting = null;
        /// <summary>
        /// Snapshot of all revaluation headers, loaded before any deletion so that RestoreRecords
        /// can rebuild them afterwards. Because of the ORDER BY, row 0 is the earliest by DocDate.
        /// </summary>
        DataTable myFCRevalue = null;
        /// <summary>
        /// Snapshot of all revaluation rate rows. RestoreRecords filters it by each header's
        /// FCRevalueKey, and this still works after the database rows have been deleted.
        /// </summary>
        DataTable myFCRevalueRate = null;
        long myCurrentDocKey = 0;
        DataTable myCurrentTable = null;

        /// <summary>
        /// One captured knock-off set per revaluation. RollbackRecords pushes them latest-first, so
        /// RestoreRecords, walking earliest-first, pops the set that matches each revaluation it
        /// recreates.
        /// </summary>
        Stack<DataSet> myKnockOff = new Stack<DataSet>();

        /// <summary>
        /// Runs the three phases in a fixed order. The snapshot has to come before any deletion,
        /// and every revaluation has to be rolled back before any is recreated. Otherwise a
        /// recreated revaluation would sit among revaluations that have not been deleted yet, and
        /// the stack would not line up.
        /// </summary>
        public void FixData(DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("setting");

            // Commit is reached only if querying, rollback and restore all finish without
            // throwing. The using block disposes the transaction on both paths.
            using (myDBSetting = dbSetting.StartTransaction())
            {
                QueryRevalueRecords();
                RollbackRecords();
                RestoreRecords();
                myDBSetting.Commit();
            }
        }

        private void QueryRevalueRecords()
        {
            // The DocDate ordering decides processing order. Rollback reads this table from the
            // end, and restore reads it from the start.
            myFCRevalue = myDBSetting.GetDataTable("SELECT * FROM FCRevalue ORDER BY DocDate", false);
            myFCRevalueRate = myDBSetting.GetDataTable("SELECT * FROM FCRevalueRate", false);
        }

        private void RollbackRecords()
        {
            // A single command instance deletes every revaluation. Each delete is keyed by the
            // FCRevalueKey held in the snapshot.
            ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand command = ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand.Create(myDBSetting);
            // Runs backwards so the latest revaluation is undone first. With R1, R2 and R3 in date
            // order, the loop deletes R3, then R2, then R1 and pushes S3, S2, S1, which leaves S1
            // on top of the stack.
            for (int i = myFCRevalue.Rows.Count - 1; i >= 0; i--)
            {
                // The query does not depend on i. It returns whatever matches at this moment in
                // the transaction, so each capture already reflects the un-knock-offs and
                // deletions made by earlier iterations.
                DataSet ds = QueryKnockOffRecords();
                myKnockOff.Push(ds);

                // The knock-offs are zeroed before the revaluation is deleted. The captured set
                // keeps their original amounts for the later re-apply.
                UnKnockOff(ds);
                // An unboxing cast, so the FCRevalueKey column must hold an Int64 value. Any other
                // type throws.
                command.DeleteData((long)myFCRevalue.Rows[i]["FCRevalueKey"]);
            }
        }

        /// <summary>
        /// Loads sixteen knock-off tables named "A" to "P" into a new DataSet. UnKnockOff and
        /// KnockOff read them back by these exact names, so adding or renaming a query means
        /// changing both methods.
        /// </summary>
        private DataSet QueryKnockOffRecords()
        {
            DataSet ds = new DataSet();
            // Each query follows one pattern. Document A is joined to its knock-off rows B on
            // DocKey, and B is joined to the target document C through KnockOffDocKey for one
            // literal KnockOffDocType code. A row is kept when either document has a RevalueRate
            // and the row's Revalue flag is 'F' or NULL. Only the knock-off row's columns are
            // returned.
            string sql = "SELECT B.* FROM ARPayment A, ARPaymentKnockOff B, ARInvoice C "
                       + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='RI' AND B.KnockOffDocKey=C.DocKey "
                       + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            // Tables A and B hold AR payment knock-offs, against ARInvoice ("RI") and against ARDN
            // ("RD").
            myDBSetting.LoadDataSet(ds, "A", sql, false);

            sql = "SELECT B.* FROM ARPayment A, ARPaymentKnockOff B, ARDN C "
                + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='RD' AND B.KnockOffDocKey=C.DocKey "
                + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "B", sql, false);

            // Tables C and D are the same two cases for AR credit notes and ARCNKnockOff.
            sql = "SELECT B.* FROM ARCN A, ARCNKnockOff B, ARInvoice C "
                + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='RI' AND B.KnockOffDocKey=C.DocKey "
                + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "C", sql, false);

            sql = "SELECT B.* FROM ARCN A, ARCNKnockOff B, ARDN C "
                + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='RD' AND B.KnockOffDocKey=C.DocKey "
                + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "D", sql, false);

            // Tables E and F come from ARAPContra through ARContraKnockOff. Tables M and N below
            // use the same header table through APContraKnockOff instead.
            sql = "SELECT B.* FROM ARAPContra A, ARContraKnockOff B, ARInvoice C "
                 + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='RI' AND B.KnockOffDocKey=C.DocKey "
                 + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "E", sql, false);

            sql = "SELECT B.* FROM ARAPContra A, ARContraKnockOff B, ARDN C "
                 + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='RD' AND B.KnockOffDocKey=C.DocKey "
                 + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "F", sql, false);

            // Tables G and H hold AR refunds, knocked off against ARPayment ("RP") and ARCN ("RC")
            // rather than against invoices.
            sql = "SELECT B.* FROM ARRefund A, ARRefundKnockOff B, ARPayment C "
                + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='RP' AND B.KnockOffDocKey=C.DocKey "
                + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "G", sql, false);

            sql = "SELECT B.* FROM ARRefund A, ARRefundKnockOff B, ARCN C "
                + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='RC' AND B.KnockOffDocKey=C.DocKey "
                + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "H", sql, false);

            sql = "SELECT B.* FROM APPayment A, APPaymentKnockOff B, APInvoice C "
                + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='PB' AND B.KnockOffDocKey=C.DocKey "
                + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "I", sql, false);

            sql = "SELECT B.* FROM APPayment A, APPaymentKnockOff B, APDN C "
                + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='PD' AND B.KnockOffDocKey=C.DocKey "
                + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "J", sql, false);

            sql = "SELECT B.* FROM APCN A, APCNKnockOff B, APInvoice C "
                + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='PB' AND B.KnockOffDocKey=C.DocKey "
                + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "K", sql, false);

            sql = "SELECT B.* FROM APCN A, APCNKnockOff B, APDN C "
                + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='PD' AND B.KnockOffDocKey=C.DocKey "
                + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "L", sql, false);

            sql = "SELECT B.* FROM ARAPContra A, APContraKnockOff B, APInvoice C "
                 + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='PB' AND B.KnockOffDocKey=C.DocKey "
                 + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "M", sql, false);

            sql = "SELECT B.* FROM ARAPContra A, APContraKnockOff B, APDN C "
                 + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='PD' AND B.KnockOffDocKey=C.DocKey "
                 + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "N", sql, false);

            sql = "SELECT B.* FROM APRefund A, APRefundKnockOff B, APPayment C "
                + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='PP' AND B.KnockOffDocKey=C.DocKey "
                + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "O", sql, false);

            sql = "SELECT B.* FROM APRefund A, APRefundKnockOff B, APCN C "
                + "WHERE A.DocKey=B.DocKey AND B.KnockOffDocType='PC' AND B.KnockOffDocKey=C.DocKey "
                + "AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)";
            myDBSetting.LoadDataSet(ds, "P", sql, false);

            return ds;
        }

        /// <summary>
        /// Visits the tables in the same A-to-P order as QueryKnockOffRecords. For each captured
        /// row it loads the owning document by DocKey, knocks off the same target with an amount of
        /// 0, and saves the document. The row is not deleted.
        /// </summary>
        private void UnKnockOff(DataSet ds)
        {
            ARAP.ARPayment.ARPaymentDataAccess dacArPayment = ARAP.ARPayment.ARPaymentDataAccess.Create(myDBSetting);
            foreach (DataRow row in ds.Tables["A"].Rows)
            {
                // The document is reloaded for every row, so when several rows share a DocKey,
                // each one starts from the result of the previous save.
                ARAP.ARPayment.ARPaymentEntity ent = dacArPayment.GetARPayment((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                // The entity's existing LastModifiedUserID is passed as the saving user; no
                // separate identity is used.
                dacArPayment.SaveARPayment(ent, ent.LastModifiedUserID);
            }

            foreach (DataRow row in ds.Tables["B"].Rows)
            {
                ARAP.ARPayment.ARPaymentEntity ent = dacArPayment.GetARPayment((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacArPayment.SaveARPayment(ent, ent.LastModifiedUserID);
            }

            ARAP.ARCN.ARCNDataAccess dacArCn = ARAP.ARCN.ARCNDataAccess.Create(myDBSetting);
            foreach (DataRow row in ds.Tables["C"].Rows)
            {
                ARAP.ARCN.ARCNEntity ent = dacArCn.GetARCN((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacArCn.SaveARCN(ent, ent.LastModifiedUserID);
            }

            foreach (DataRow row in ds.Tables["D"].Rows)
            {
                ARAP.ARCN.ARCNEntity ent = dacArCn.GetARCN((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacArCn.SaveARCN(ent, ent.LastModifiedUserID);
            }

            // A/R contra rows (E, F) and A/P contra rows (M, N) both go through ContraDataAccess,
            // each with its own instance.
            ARAP.Contra.ContraDataAccess dacArContra = ARAP.Contra.ContraDataAccess.Create(myDBSetting);
            foreach (DataRow row in ds.Tables["E"].Rows)
            {
                ARAP.Contra.ContraEntity ent = dacArContra.GetContra((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacArContra.SaveContra(ent, ent.LastModifiedUserID);
            }

            foreach (DataRow row in ds.Tables["F"].Rows)
            {
                ARAP.Contra.ContraEntity ent = dacArContra.GetContra((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacArContra.SaveContra(ent, ent.LastModifiedUserID);
            }

            ARAP.ARRefund.ARRefundDataAccess dacArRefund = ARAP.ARRefund.ARRefundDataAccess.Create(myDBSetting);
            foreach (DataRow row in ds.Tables["G"].Rows)
            {
                ARAP.ARRefund.ARRefundEntity ent = dacArRefund.GetARRefund((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacArRefund.SaveARRefund(ent, ent.LastModifiedUserID);
            }

            foreach (DataRow row in ds.Tables["H"].Rows)
            {
                ARAP.ARRefund.ARRefundEntity ent = dacArRefund.GetARRefund((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacArRefund.SaveARRefund(ent, ent.LastModifiedUserID);
            }

            ARAP.APPayment.APPaymentDataAccess dacApPayment = ARAP.APPayment.APPaymentDataAccess.Create(myDBSetting);
            foreach (DataRow row in ds.Tables["I"].Rows)
            {
                ARAP.APPayment.APPaymentEntity ent = dacApPayment.GetAPPayment((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacApPayment.SaveAPPayment(ent, ent.LastModifiedUserID);
            }

            foreach (DataRow row in ds.Tables["J"].Rows)
            {
                ARAP.APPayment.APPaymentEntity ent = dacApPayment.GetAPPayment((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacApPayment.SaveAPPayment(ent, ent.LastModifiedUserID);
            }

            ARAP.APCN.APCNDataAccess dacApCN = ARAP.APCN.APCNDataAccess.Create(myDBSetting);
            foreach (DataRow row in ds.Tables["K"].Rows)
            {
                ARAP.APCN.APCNEntity ent = dacApCN.GetAPCN((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacApCN.SaveAPCN(ent, ent.LastModifiedUserID);
            }

            foreach (DataRow row in ds.Tables["L"].Rows)
            {
                ARAP.APCN.APCNEntity ent = dacApCN.GetAPCN((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacApCN.SaveAPCN(ent, ent.LastModifiedUserID);
            }

            ARAP.Contra.ContraDataAccess dacApContra = ARAP.Contra.ContraDataAccess.Create(myDBSetting);
            foreach (DataRow row in ds.Tables["M"].Rows)
            {
                ARAP.Contra.ContraEntity ent = dacApContra.GetContra((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacApContra.SaveContra(ent, ent.LastModifiedUserID);
            }

            foreach (DataRow row in ds.Tables["N"].Rows)
            {
                ARAP.Contra.ContraEntity ent = dacApContra.GetContra((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacApContra.SaveContra(ent, ent.LastModifiedUserID);
            }

            ARAP.APRefund.APRefundDataAccess dacApRefund = ARAP.APRefund.APRefundDataAccess.Create(myDBSetting);
            foreach (DataRow row in ds.Tables["O"].Rows)
            {
                ARAP.APRefund.APRefundEntity ent = dacApRefund.GetAPRefund((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacApRefund.SaveAPRefund(ent, ent.LastModifiedUserID);
            }

            foreach (DataRow row in ds.Tables["P"].Rows)
            {
                ARAP.APRefund.APRefundEntity ent = dacApRefund.GetAPRefund((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], 0);
                dacApRefund.SaveAPRefund(ent, ent.LastModifiedUserID);
            }

        }

        /// <summary>
        /// Recreates the revaluations in DocDate order from the snapshot. Each new one is saved and
        /// then immediately followed by re-applying the knock-off set popped for it.
        /// </summary>
        private void RestoreRecords()
        {
            ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand command = ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand.Create(myDBSetting);
            // Iterates forwards over the same in-memory table that RollbackRecords walked
            // backwards. Both loops see the same row count, so every Pop has a matching Push.
            foreach (DataRow row in myFCRevalue.Rows)
            {
                ForeignCurrencyRevaluation.ForeignCurrencyRevaluation ent = command.NewForeignCurrencyRevaluation();
                // Assumes a new revaluation comes with at least one header row. Only header fields
                // are copied; FCRevalueKey is not, so the recreated record gets whatever key the
                // command assigns.
                DataRow revalueRow = ent.RevalueTable.Rows[0];
                revalueRow["DocNo"] = row["DocNo"];
                revalueRow["DocDate"] = row["DocDate"];
                revalueRow["UnrealizedGainAccount"] = row["UnrealizedGainAccount"];
                revalueRow["UnrealizedLossAccount"] = row["UnrealizedLossAccount"];
                revalueRow["GainLossJournalType"] = row["GainLossJournalType"];
                revalueRow["Description"] = row["Description"];
                revalueRow["Note"] = row["Note"];

                // Filters the snapshot rates by the old key with a numeric DataTable expression.
                // For a header whose FCRevalueKey is 42, the filter is "FCRevalueKey=42".
                DataRow[] rowList = myFCRevalueRate.Select("FCRevalueKey=" + row["FCRevalueKey"]);
                for (int i = 0; i < rowList.Length; i++)
                {
                    // Single quotes in the currency code are doubled to form a valid DataTable
                    // string literal. A code A'B becomes CurrencyCode='A''B'.
                    DataRow[] rateRows = ent.CurrencyRateTable.Select("CurrencyCode='" + rowList[i]["CurrencyCode"].ToString().Replace("'", "''") + "'");
                    DataRow rvRow = rateRows.Length > 0 ? rateRows[0] : null;
                    // A saved rate whose currency has no row in the new entity's rate table is
                    // skipped. Currencies without a saved rate keep the value the new entity
                    // started with.
                    if (rvRow != null)
                        rvRow["CurrencyRate"] = rowList[i]["CurrencyRate"];
                }

                // Revalue runs after the header and rates are set, so it works from the restored
                // values before the record is saved.
                ent.Revalue();

                // The original creator is passed as the saving user. The cast throws if
                // CreatedUserID is DBNull.
                command.Save(ent, (string)row["CreatedUserID"], null);
                // The top of the stack is the set captured just before this same revaluation was
                // deleted. With R1, R2 and R3, this pops S1, S2 and S3 in turn.
                DataSet ds = myKnockOff.Pop();
                KnockOff(ds);
            }

        }

        /// <summary>
        /// Re-applies each captured knock-off in the same A-to-P order used by UnKnockOff. It
        /// passes the stored Amount and GainLossDate and, for the payment tables, also DiscountAmt,
        /// then saves each document.
        /// </summary>
        private void KnockOff(DataSet ds)
        {
            ARAP.ARPayment.ARPaymentDataAccess dacArPayment = ARAP.ARPayment.ARPaymentDataAccess.Create(myDBSetting);
            myCurrentTable = ds.Tables["A"];
            foreach (DataRow row in ds.Tables["A"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.ARPayment.ARPaymentEntity ent = dacArPayment.GetARPayment((long)row["DocKey"]);
                // A DBNull DiscountAmt becomes 0, but Amount is unboxed directly and must be
                // non-null. GainLossDate goes through CYDETOR.Data.Convert.ToDBDateTime before it
                // is passed on.
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], (row["DiscountAmt"] == DBNull.Value ? 0 : (decimal)row["DiscountAmt"]), CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacArPayment.SaveARPayment(ent, ent.LastModifiedUserID);
            }
            myCurrentTable = ds.Tables["B"];
            foreach (DataRow row in ds.Tables["B"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.ARPayment.ARPaymentEntity ent = dacArPayment.GetARPayment((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], (row["DiscountAmt"] == DBNull.Value ? 0 : (decimal)row["DiscountAmt"]), CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacArPayment.SaveARPayment(ent, ent.LastModifiedUserID);
            }

            ARAP.ARCN.ARCNDataAccess dacArCn = ARAP.ARCN.ARCNDataAccess.Create(myDBSetting);
            myCurrentTable = ds.Tables["C"];
            foreach (DataRow row in ds.Tables["C"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.ARCN.ARCNEntity ent = dacArCn.GetARCN((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacArCn.SaveARCN(ent, ent.LastModifiedUserID);
            }
            myCurrentTable = ds.Tables["D"];
            foreach (DataRow row in ds.Tables["D"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.ARCN.ARCNEntity ent = dacArCn.GetARCN((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacArCn.SaveARCN(ent, ent.LastModifiedUserID);
            }

            ARAP.Contra.ContraDataAccess dacArContra = ARAP.Contra.ContraDataAccess.Create(myDBSetting);
            myCurrentTable = ds.Tables["E"];
            foreach (DataRow row in ds.Tables["E"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.Contra.ContraEntity ent = dacArContra.GetContra((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacArContra.SaveContra(ent, ent.LastModifiedUserID);
            }
            myCurrentTable = ds.Tables["F"];
            foreach (DataRow row in ds.Tables["F"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.Contra.ContraEntity ent = dacArContra.GetContra((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacArContra.SaveContra(ent, ent.LastModifiedUserID);
            }

            ARAP.ARRefund.ARRefundDataAccess dacArRefund = ARAP.ARRefund.ARRefundDataAccess.Create(myDBSetting);
            myCurrentTable = ds.Tables["G"];
            foreach (DataRow row in ds.Tables["G"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.ARRefund.ARRefundEntity ent = dacArRefund.GetARRefund((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacArRefund.SaveARRefund(ent, ent.LastModifiedUserID);
            }
            myCurrentTable = ds.Tables["H"];
            foreach (DataRow row in ds.Tables["H"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.ARRefund.ARRefundEntity ent = dacArRefund.GetARRefund((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacArRefund.SaveARRefund(ent, ent.LastModifiedUserID);
            }

            ARAP.APPayment.APPaymentDataAccess dacApPayment = ARAP.APPayment.APPaymentDataAccess.Create(myDBSetting);
            myCurrentTable = ds.Tables["I"];
            foreach (DataRow row in ds.Tables["I"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.APPayment.APPaymentEntity ent = dacApPayment.GetAPPayment((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], (row["DiscountAmt"] == DBNull.Value ? 0 : (decimal)row["DiscountAmt"]), CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacApPayment.SaveAPPayment(ent, ent.LastModifiedUserID);
            }
            myCurrentTable = ds.Tables["J"];
            foreach (DataRow row in ds.Tables["J"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.APPayment.APPaymentEntity ent = dacApPayment.GetAPPayment((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], (row["DiscountAmt"] == DBNull.Value ? 0 : (decimal)row["DiscountAmt"]), CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacApPayment.SaveAPPayment(ent, ent.LastModifiedUserID);
            }

            ARAP.APCN.APCNDataAccess dacApCN = ARAP.APCN.APCNDataAccess.Create(myDBSetting);
            myCurrentTable = ds.Tables["K"];
            foreach (DataRow row in ds.Tables["K"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.APCN.APCNEntity ent = dacApCN.GetAPCN((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacApCN.SaveAPCN(ent, ent.LastModifiedUserID);
            }
            myCurrentTable = ds.Tables["L"];
            foreach (DataRow row in ds.Tables["L"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.APCN.APCNEntity ent = dacApCN.GetAPCN((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacApCN.SaveAPCN(ent, ent.LastModifiedUserID);
            }

            // A/P contra rows use a fresh ContraDataAccess instance, mirroring the A/R contra step
            // above.
            ARAP.Contra.ContraDataAccess dacApContra = ARAP.Contra.ContraDataAccess.Create(myDBSetting);
            myCurrentTable = ds.Tables["M"];
            foreach (DataRow row in ds.Tables["M"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.Contra.ContraEntity ent = dacApContra.GetContra((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacApContra.SaveContra(ent, ent.LastModifiedUserID);
            }
            myCurrentTable = ds.Tables["N"];
            foreach (DataRow row in ds.Tables["N"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.Contra.ContraEntity ent = dacApContra.GetContra((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacApContra.SaveContra(ent, ent.LastModifiedUserID);
            }

            // AP refunds come last, mirroring the AR refund step. Tables O and P hold knock-offs
            // against APPayment and APCN.
            ARAP.APRefund.APRefundDataAccess dacApRefund = ARAP.APRefund.APRefundDataAccess.Create(myDBSetting);
            myCurrentTable = ds.Tables["O"];
            foreach (DataRow row in ds.Tables["O"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.APRefund.APRefundEntity ent = dacApRefund.GetAPRefund((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacApRefund.SaveAPRefund(ent, ent.LastModifiedUserID);
            }
            myCurrentTable = ds.Tables["P"];
            foreach (DataRow row in ds.Tables["P"].Rows)
            {
                myCurrentDocKey = ((long)row["DocKey"]);
                ARAP.APRefund.APRefundEntity ent = dacApRefund.GetAPRefund((long)row["DocKey"]);
                ent.KnockOff((string)row["KnockOffDocType"], (long)row["KnockOffDocKey"], (decimal)row["Amount"], CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
                dacApRefund.SaveAPRefund(ent, ent.LastModifiedUserID);
            }

        }
    }
}
