/*
 * Cleans the bonus point transaction table in one transaction. Rows tagged as invoices whose
 * source key is a cash sale are first relabelled as cash sales. Then, for each source type, rows
 * whose source document no longer exists in its table are deleted. Progress values 0 to 6 are
 * reported around the calls, and the total of 6 is reported once the work is committed.
 */
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// 刪除Cash Sales時，沒有把相對應的BonusPointTrans歸零的Bug。
    /// </summary>
    public class FixBonusPointTransBug : BaseFix
    {
        public FixBonusPointTransBug(DBSetting dbSetting)
            : base(dbSetting, 6) {
        }
        
        /// <summary>
        /// Commit is called only after all six statements succeed; an exception skips it, and the
        /// finally block just ends the transaction.
        /// </summary>
        public override void StartFix() {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try {
                // The counter increases after each report, so the seven reports carry 0 through 6.
                int myUpdateProgressInt = 0;

                UpdateProgress(myUpdateProgressInt++, Localizer.GetString(FixesStringId.StartFix));
                UpdateProgress(myUpdateProgressInt++, Localizer.GetString(FixesStringId.CheckingDocType));
                // Must precede DeleteTransIV: a row with SourceType 'IV' whose key exists only in
                // CS would otherwise fail the IV check and be deleted.
                SetIVToCS(dbSetting); //Fix：把已經是Cash Sales的Document，SourceType錯誤地kee成IV 
                UpdateProgress(myUpdateProgressInt++, Localizer.GetString(FixesStringId.Done, "IV"));
                DeleteTransIV(dbSetting);   //Fix：註留BonusPointTrans內被刪除的IV
                UpdateProgress(myUpdateProgressInt++, Localizer.GetString(FixesStringId.Done, "CS"));
                DeleteTransCS(dbSetting);   //Fix：註留BonusPointTrans內被刪除的CS
                UpdateProgress(myUpdateProgressInt++, Localizer.GetString(FixesStringId.Done, "CN"));
                DeleteTransCN(dbSetting);   //Fix：註留BonusPointTrans內被刪除的CN
                UpdateProgress(myUpdateProgressInt++, Localizer.GetString(FixesStringId.Done, "DN"));
                DeleteTransDN(dbSetting);   //Fix：註留BonusPointTrans內被刪除的DN
                UpdateProgress(myUpdateProgressInt++, Localizer.GetString(FixesStringId.Done, "BR"));
                DeleteTransBR(dbSetting);   //Fix：註留BonusPointTrans內被刪除的BR

                // finalize
                dbSetting.Commit();
                UpdateProgress(TotalDocCount, Localizer.GetString(FixesStringId.Done));
                            
            } finally {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Fix：把已經是Cash Sales的Document，SourceType錯誤地kee成IV 
        /// </summary>
        /// <param name="dbSetting"></param>
        private void SetIVToCS(DBSetting dbSetting) {
            // Example: a row with SourceType 'IV' and SourceKey 42, where CS has DocKey 42,
            // becomes 'CS'; rows whose key is not in CS keep 'IV'.
            string sql = "update BonusPointTrans Set SourceType = 'CS' " +
                " where BonusPointTransKey in( " +
                " select BonusPointTransKey" +
                " From BonusPointTrans " +
                " Where SourceType = 'IV' " +
                " and SourceKey in (select DocKey From CS) )";

            dbSetting.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Fix：註留BonusPointTrans內被刪除的IV
        /// </summary>
        /// <param name="dbSetting"></param>
        private void DeleteTransIV(DBSetting dbSetting) {
            // Only rows of this source type are checked, and only against the IV table, so rows of
            // other types are untouched.
            string sql = "DELETE FROM BonusPointTrans " +
                " WHERE SourceType = 'IV' and SourceKey not in (select DocKey From IV)";

            dbSetting.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Fix：註留BonusPointTrans內被刪除的CS
        /// </summary>
        /// <param name="dbSetting"></param>
        private void DeleteTransCS(DBSetting dbSetting) {
            string sql = "DELETE FROM BonusPointTrans " +
                " WHERE SourceType = 'CS' and SourceKey not in (select DocKey From CS)";

            dbSetting.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Fix：註留BonusPointTrans內被刪除的CN
        /// </summary>
        /// <param name="dbSetting"></param>
        private void DeleteTransCN(DBSetting dbSetting) {
            string sql = "DELETE FROM BonusPointTrans " +
                " WHERE SourceType = 'CN' and SourceKey not in (select DocKey From CN)";

            dbSetting.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Fix：註留BonusPointTrans內被刪除的DN
        /// </summary>
        /// <param name="dbSetting"></param>
        private void DeleteTransDN(DBSetting dbSetting) {
            string sql = "DELETE FROM BonusPointTrans " +
                " WHERE SourceType = 'DN' and SourceKey not in (select DocKey From DN)";

            dbSetting.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Fix：註留BonusPointTrans內被刪除的BR
        /// </summary>
        /// <param name="dbSetting"></param>
        private void DeleteTransBR(DBSetting dbSetting) {
            // Redemption rows use the code 'BR' but are checked against the BonusPointRedemption
            // table rather than a table named BR.
            string sql = "DELETE FROM BonusPointTrans " +
                " WHERE SourceType = 'BR' and SourceKey not in (select DocKey From BonusPointRedemption)";

            dbSetting.ExecuteNonQuery(sql);
        }
    }
}
