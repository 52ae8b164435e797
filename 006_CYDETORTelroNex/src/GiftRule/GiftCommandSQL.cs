/*
 * Reads and writes gift rule documents through SQL against the GiftRule table, joined to JE for
 * the linked journal number. The loaders add a computed home-currency amount column and make it
 * writable. Lookup queries narrow results by Name, DocKey, CreatedTimeStamp and the fiscal year
 * that holds DocDate, to answer whether a document is the latest or the first posted and what
 * earlier documents add up to. SaveData and DeleteData do their database work inside one
 * transaction. After the transaction commits, they push the change through DataSetUpdate and write
 * audit-trail and activity entries.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GiftRule
{
    public class GiftCommandSQL : GiftRuleCommand
    {
        public override DataTable LoadGiftTable()
        {
            // The home amount is the amount times the rate, with a null amount read as 0 and a
            // null rate read as 1. Amount 100 at rate 4.2 gives 420, and amount 100 with no rate
            // gives 100. The outer join keeps gift rules that have no journal entry, with JEDocNo
            // null for them.
            DataTable table = myDBSetting.GetDataTable(@"SELECT A.*, COALESCE(A.GiftTotalAmount,0) * COALESCE(A.CurrencyRate, 1) AS GiftTotalHomeAmount, B.DocNo AS JEDocNo
FROM GiftRule A LEFT OUTER JOIN JE B ON A.JEDocKey = B.DocKey", false);
            // Keys the table on DocKey so rows can be found by that column.
            table.PrimaryKey = new DataColumn[] { table.Columns["DocKey"] };
            // The computed column is made writable so that GiftRuleEntity.GiftTotalHomeAmount can
            // set it. The Contains check skips this step if the column is absent.
            if (table.Columns.Contains("GiftTotalHomeAmount"))
                table.Columns["GiftTotalHomeAmount"].ReadOnly = false;
            return table;
        }
        public override DataTable LoadGiftTable(long docKey)
        {
            // Adds the same computed column as the full load, but for one DocKey and without the
            // JE join, so this result has no JEDocNo column and no primary key set.
            DataTable results = myDBSetting.GetDataTable("SELECT *, COALESCE(GiftTotalAmount,0) * COALESCE(CurrencyRate, 1) AS GiftTotalHomeAmount FROM GiftRule WHERE DocKey = ?", true, docKey);
            if (results.Columns.Contains("GiftTotalHomeAmount"))
                results.Columns["GiftTotalHomeAmount"].ReadOnly = false;
            return results;
        }
        public override DataTable GetExistingDistinctName(bool showDebtor, bool showCreditor)
        {
            StringBuilder OtherCondition = new StringBuilder();

            // UNION drops duplicate rows, so a party stored the same way in GiftRule and in Debtor
            // appears once. The Debtor and Creditor columns are aliased to match the GiftRule
            // column names and order.
            OtherCondition.AppendLine("SELECT DISTINCT Name, Address1, Address2, Address3, Address4, Phone, EmailAddress, ICNo FROM GiftRule");
            if (showDebtor == true)
                OtherCondition.AppendLine("UNION SELECT CompanyName AS Name, Address1, Address2, Address3, Address4, Phone1 AS Phone, EmailAddress, RegisterNo AS ICNo FROM Debtor");
            if (showCreditor == true)
                OtherCondition.AppendLine("UNION SELECT CompanyName AS Name, Address1, Address2, Address3, Address4, Phone1 AS Phone, EmailAddress, RegisterNo AS ICNo FROM Creditor");

            return myDBSetting.GetDataTable(OtherCondition.ToString(), true);
        }
        public override string GetFiscalYearName(DateTime docDate)
        {
            string result = "";
            // Returns an empty string when no fiscal year range covers docDate.
            DataRow dr = myDBSetting.GetFirstDataRow("SELECT FiscalYearName FROM FiscalYear WHERE ? BETWEEN FromDate AND ToDate", docDate);
            if (dr != null)
                result = dr["FiscalYearName"].ToString();
            return result;
        }
        public override decimal GetYearlyTotalAmountOtherDoc(GiftRuleEntity giftEntity)
        {
            // The window runs from the start of the fiscal year that holds DocDate up to DocDate
            // itself, with both ends inclusive.
            DateTime startDate = myFiscalYear.GetStartDateOfThisFiscalYear(giftEntity.DocDate);
            DateTime docDate = giftEntity.DocDate;

            // Sums the tax-currency amount of other documents with the same Name in that window
            // that were created before this one. A document created later does not count even if
            // it is dated earlier. With other documents of 300 and 200, the result is 500.
            decimal result = CYDETOR.Data.Convert.ToDecimal(
                myDBSetting.ExecuteScalar(
@"SELECT SUM(COALESCE(TaxCurrencyGiftTotalAmount,0))
FROM GiftRule 
WHERE Name = ? AND DocKey <> ? AND DocDate BETWEEN ? AND ? AND CreatedTimeStamp < ?",
giftEntity.Name, giftEntity.DocKey, startDate, docDate, giftEntity.CreatedTimeStamp));
            return result;
        }
        public override DataTable GetOtherRelatedDocumentDataTable(string name, long currentDocKey)
        {
            // Lists every other gift rule with the same Name across all dates, leaving out only
            // the current DocKey.
            return myDBSetting.GetDataTable(@"SELECT A.DocKey, A.DocNo, A.DocDate, A.Name, A.Address1, A.Address2, A.Address3, A.Address4, A.Phone, A.EmailAddress, A.GiftDescription,
A.GiftTotalAmount, A.CurrencyCode, A.TaxCurrencyGiftTotalAmount, A.JEDocKey, B.DocNo AS JEDocNo
FROM GiftRule A LEFT OUTER JOIN JE B ON A.JEDocKey = B.DocKey
WHERE A.Name = ? AND A.DocKey <> ?", true, name, currentDocKey);
        }
        public override object GetReportDataSource()
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet result = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, "Gift Rule", "Master");
            // The report source holds every gift rule, unfiltered, under the table name Gift Rule.
            DataTable giftTable = LoadGiftTable();
            giftTable.TableName = "Gift Rule";
            result.Tables.Add(giftTable);

            result.AddDefaultTables();

            return result;
        }
        
		internal override bool IsLatestDocumentByCreatedTime(GiftRuleEntity giftEntity)
        {
            // Counts same-Name documents created strictly after this one, so a document with an
            // equal timestamp does not stop this one from being the latest.
            int recordFound = CYDETOR.Data.Convert.ToInt32(
                myDBSetting.ExecuteScalar("SELECT Count(*) FROM GiftRule WHERE CreatedTimeStamp > ? AND Name = ?",
                giftEntity.CreatedTimeStamp, giftEntity.Name));

            if (recordFound > 0)
                return false;
            
            return true;
        }
        internal override bool IsLatestDocumentByDocDate(GiftRuleEntity giftEntity, ref DateTime docDate)
        {
            // Ordering by DocDate descending makes the scalar the latest of the later DocDates.
            // docDate is set only when such a date exists and is otherwise left as passed in.
            object result = myDBSetting.ExecuteScalar("SELECT DocDate FROM GiftRule WHERE DocDate > ? AND Name = ? ORDER BY DocDate DESC",
                                                            giftEntity.DocDate, giftEntity.Name);
            if (result != null && result.ToString().Length > 0)
            {
                docDate = CYDETOR.Data.Convert.ToDateTime(result);
                return false;
            }

            return true;
        }
        internal override bool IsFirstTimePost(GiftRuleEntity giftEntity)
        {
            DateTime startDate = myFiscalYear.GetStartDateOfThisFiscalYear(giftEntity.DocDate);
            DateTime endDate = giftEntity.DocDate;
            // Counts same-Name documents in the fiscal year up to DocDate that were created
            // earlier and point at a journal entry. Rows with no matching JE get a null Cancelled
            // and fail the 'F' test, so only documents linked to a non-cancelled entry count. A
            // count of zero means this is the first posting.
            object result = myDBSetting.ExecuteScalar(
@"SELECT Count(*) FROM
GiftRule A
LEFT OUTER JOIN JE
ON A.JEDocKey = JE.DocKey
                    WHERE A.DocDate BETWEEN ? AND ?
					AND A.CreatedTimeStamp < ?
                    AND A.Name = ?
                    AND A.JEDocKey IS NOT NULL AND A.JEDocKey <> 0
                    AND JE.Cancelled = 'F'", new object[] { startDate, endDate, giftEntity.CreatedTimeStamp, giftEntity.Name, giftEntity.DocKey });

            if (result != null && CYDETOR.Data.Convert.ToInt32(result) > 0)
                return false;

            return true;
        }
        protected internal override void SaveData(GiftRuleEntity giftEntity)
        {
            // The copy keeps the row versions as they are before saving, so the audit log below
            // can read the original DocNo from it.
            DataTable giftTable = giftEntity.GiftTable.Copy();
            try
            {
                // ProcessData and UpdateJournalEntry run before the table is saved and share its
                // transaction, so the journal work and the gift row are committed together.
                using (DBSetting dbSetting = myDBSetting.StartTransaction())
                {
                    ProcessData(dbSetting, giftEntity);
                    UpdateJournalEntry(dbSetting, giftEntity);
                    dbSetting.SimpleSaveDataTable(giftEntity.GiftTable, "SELECT * FROM GiftRule", true);
                    dbSetting.Commit();
                }
            }
            catch (DBConcurrencyException dbcex)
            {
                // On failure, JEDocKey on the row is cleared, so the entity is left with no
                // journal key after a save that did not complete.
                giftEntity.JEDocKey = 0;
                throw new CYDETOR.Data.DataAccessException(Localization.Localizer.GetString(BaseStringId.RecordsInTableChanged), dbcex);
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                giftEntity.JEDocKey = 0;
                CYDETOR.Data.DataError.HandleSqlException(sqlex);
            }
            catch (ApplicationException appex)
            {
                giftEntity.JEDocKey = 0;
                throw new ApplicationException(appex.Message);
            }
            catch(Exception ex)
            {
                giftEntity.JEDocKey = 0;
                throw new Exception(ex.Message);
            }

            // Reached after the transaction has committed. The saved table is passed to
            // DataSetUpdate as an update.
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(giftEntity.GiftTable);
            DataSetUpdate.Update(myDBSetting, dataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Update);

            // An edit logs the DocNo from the copy's Original version, so a renumbered document is
            // logged under its previous number. A new document logs its current DocNo.
            if (giftEntity.Action == Action.Edit)
            {
                Common.AuditTrail.Log(myDBSetting, "", 0, Common.AuditTrail.EventType.Update,
                Localization.Localizer.GetString(GiftRuleStringId.EditGiftRule, giftTable.Rows[0]["DocNo", DataRowVersion.Original].ToString()),
                GenerateAuditTrailEventMessage(myDBSetting, giftTable.Rows[0]));

                ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localization.Localizer.GetString(GiftRuleStringId.UpdatedGiftRule,
                    Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID,
                    giftTable.Rows[0]["DocNo", DataRowVersion.Original].ToString()), "");
            }
            else
            {
                Common.AuditTrail.Log(myDBSetting, "", 0, Common.AuditTrail.EventType.Insert,
                Localization.Localizer.GetString(GiftRuleStringId.NewGiftRule, giftEntity.Row["DocNo"].ToString()),
                "");

                ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localization.Localizer.GetString(GiftRuleStringId.CreatedGiftRule,
                    Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID,
                    giftEntity.Row["DocNo"].ToString()), "");
            }
        }
        protected internal override void DeleteData(GiftRuleEntity giftEntity)
        {
            DataSet dataSet = new DataSet();
            // The copy is taken before the delete so that DataSetUpdate still gets the row's data
            // after the row is removed from the database.
            dataSet.Tables.Add(giftEntity.GiftTable.Copy());

            try
            {
                using (DBSetting dbSetting = myDBSetting.StartTransaction())
                {
                    // A zero JEDocKey means there is no linked journal. Otherwise the journal's
                    // SourceType is cleared and the entry deleted in the same transaction as the
                    // gift row.
                    if (giftEntity.JEDocKey != 0)
                    {
                        dbSetting.ExecuteNonQuery("UPDATE JE SET SourceType = NULL WHERE DocKey = ?", giftEntity.JEDocKey);
                        DeleteJournalEntry(dbSetting, giftEntity.JEDocKey);
                    }
                    dbSetting.ExecuteNonQuery("DELETE FROM GiftRule WHERE DocKey = ?", giftEntity.DocKey);

                    dbSetting.Commit();
                }
            }
            catch (DBConcurrencyException)
            {
                // A concurrency failure here is reported as the record having been deleted by
                // another user.
                throw new CYDETOR.Data.DataAccessException(Localization.Localizer.GetString(BaseStringId.RecordDeletedByOtherUser));
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlex);
            }
            catch (ApplicationException appex)
            {
                throw new ApplicationException(appex.Message);
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }

            DataSetUpdate.Update(myDBSetting, dataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);

            Common.AuditTrail.Log(myDBSetting, "", 0, Common.AuditTrail.EventType.Delete,
                Localization.Localizer.GetString(GiftRuleStringId.DeleteGiftRule, giftEntity.DocNo),
                GenerateAuditTrailEventMessage(myDBSetting, giftEntity.Row));

            ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                Localization.Localizer.GetString(GiftRuleStringId.DeletedGiftRule,
                Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID,
                giftEntity.DocNo), "");
        }
    }
}
