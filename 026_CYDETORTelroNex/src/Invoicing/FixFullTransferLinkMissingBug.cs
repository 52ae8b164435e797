/*
 * Restores missing forward links from source documents to the documents fully transferred from
 * them. For each source-to-target pair, InnerFix finds target detail rows with full transfer
 * option 1 whose source header, matched by document number, has no target type or key. It then
 * writes the target type and document key onto that header. StartFix runs 24 such pairs inside one
 * transaction, reports a step before each, and commits only after the last.
 */
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    public class FixFullTransferLinkMissingBug
    {
        /// <summary>
        /// 25 covers the start report at 0, the 24 pair steps at 1 to 24, and the final report.
        /// </summary>
        public const int TotalDocCount = 25;
        /// <summary>
        /// {0} is the target detail table, {1} is the source header table joined on FromDocNo =
        /// DocNo, and {2} is the source type; DISTINCT yields one row per source number and target
        /// document key.
        /// </summary>
        public const string  myGetErrorSQL = " SELECT DISTINCT A.FromDocNo, A.DocKey FROM {0} A  INNER JOIN {1} B ON A.FromDocNo = B.DocNo WHERE A.FullTransferOption = 1  AND B.ToDocType is null AND B.ToDockey is null AND A.FromDocType = '{2}' ";

        public const string Get_From_Sql = "Select * from {0} WHERE DocNo = @DocNo";
        public const string SaveSQL = "SELECT * FROM {0}";
        public FixFullTransferLinkMissingBug()
        {
        }

        private UpdateProgressEventHandler myUpdateProgressEvent;

        public UpdateProgressEventHandler UpdateProgressEvent {
            get { return myUpdateProgressEvent; }
            set { myUpdateProgressEvent = value; }
        }

        private void UpdateProgress(int val, string msg) {
            if (myUpdateProgressEvent != null) {
                myUpdateProgressEvent(val, TotalDocCount, msg);
            }
        }

        public void StartFix(DBSetting dbSetting)
        {
            // An exception in any pair leaves Commit uncalled, so none of the pairs' changes are
            // committed.
            using (DBSetting setting = dbSetting.StartTransaction())
            {
                int charIndex = 0;

                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.StartFix));

                //QT -> SO, QT -> DO, SO -> DO
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "SO", "QT"));
                // The source table name and the source type are the same code in every call, for
                // example "QT" for quotations.
                this.InnerFix("SODTL", "QT", "SO", "QT", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "DO", "QT"));
                this.InnerFix("DODTL", "QT", "DO", "QT", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "DO", "SO"));
                this.InnerFix("DODTL", "SO", "DO", "SO", setting);

                //QT, SO, DO -> IV, QT, SO, DO -> CS
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "IV", "QT"));
                this.InnerFix("IVDTL", "QT", "IV", "QT", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "IV", "SO"));
                this.InnerFix("IVDTL", "SO", "IV", "SO", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "IV", "DO"));
                this.InnerFix("IVDTL", "DO", "IV", "DO", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "CS", "QT"));
                this.InnerFix("CSDTL", "QT", "CS", "QT", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "CS", "SO"));
                this.InnerFix("CSDTL", "SO", "CS", "SO", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "CS", "DO"));
                this.InnerFix("CSDTL", "DO", "CS", "DO", setting);

                //IV -> CN, DO -> DR, SO -> XS
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "CN", "IV"));
                this.InnerFix("CNDTL", "IV", "CN", "IV", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "DR", "DO"));
                this.InnerFix("DRDTL", "DO", "DR", "DO", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "XS", "SO"));
                this.InnerFix("XSDTL", "SO", "XS", "SO", setting);
                //RQ -> PO
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "PO", "RQ"));
                this.InnerFix("PODTL", "RQ", "PO", "RQ", setting);
                //RQ -> GR, PO -> GR
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "GR", "RQ"));
                this.InnerFix("GRDTL", "RQ", "GR", "RQ", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "GR", "PO"));
                this.InnerFix("GRDTL", "PO", "GR", "PO", setting);
                //RQ -> PI, PO -> PI, GR -> PI
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "PI", "RQ"));
                this.InnerFix("PIDTL", "RQ", "PI", "RQ", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "PI", "PO"));
                this.InnerFix("PIDTL", "PO", "PI", "PO", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "PI", "GR"));
                this.InnerFix("PIDTL", "GR", "PI", "GR", setting);
                //RQ -> CP, PO -> CP, GR -> CP
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "CP", "RQ"));
                this.InnerFix("CPDTL", "RQ", "CP", "RQ", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "CP", "PO"));
                this.InnerFix("CPDTL", "PO", "CP", "PO", setting);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "CP", "GR"));
                this.InnerFix("CPDTL", "GR", "CP", "GR", setting);
                //PI -> PR
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "PR", "PI"));
                this.InnerFix("PRDTL", "PI", "PR", "PI", setting);
                //GR -> GT
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "GT", "GR"));
                this.InnerFix("GTDTL", "GR", "GT", "GR", setting);
                //PO -> XP
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.FixingFrom, "XP", "PO"));
                this.InnerFix("XPDTL", "PO", "XP", "PO", setting);
                
                this.UpdateProgress(TotalDocCount, Localizer.GetString(FixesStringId.Done));
                setting.Commit();
            }
        }

        /// <summary>
        /// Public, so a caller may run a single pair with its own setting; the method itself does
        /// not commit.
        /// </summary>
        public void InnerFix(string detailTableName, string fromTablename, string toDocType, string fromDocType, DBSetting dbSetting)
        {
            string sql = string.Format(myGetErrorSQL, detailTableName, fromTablename, fromDocType);
            // No matching rows means nothing to repair for this pair, and the method returns
            // before building any source queries.
            DataTable errorTable = dbSetting.GetDataTable(sql, false);
            if (errorTable == null || errorTable.Rows.Count == 0)
            {
                return;
            }
            DataTable fromTable = null;
            string saveSQL = string.Format(SaveSQL, fromTablename);
            string get_from_Sql = string.Format(Get_From_Sql, fromTablename);

            // One parameter object is reused, with a new value for each error row.
            SqlParameter parm = new SqlParameter();
            parm.ParameterName = "@DocNo";

            foreach (DataRow row in errorTable.Rows)
            {
                // FromDocNo comes from the target detail row and identifies the source header to
                // update.
                parm.Value = row["FromDocNo"].ToString();
                fromTable = dbSetting.GetDataTable(get_from_Sql, false, parm);
                if (errorTable == null || errorTable.Rows.Count == 0)
                {
                    continue;
                }
                // Only the first loaded row is changed. If several target documents came from the
                // same source number, each is written in turn and the last one processed remains.
                // ToDtlKey is not set.
                fromTable.Rows[0]["ToDocType"] = toDocType;
                // The detail row's DocKey is written as the target document key.
                fromTable.Rows[0]["ToDocKey"] = row["Dockey"];
                // Saved once per error row, so later rows see earlier writes within the same
                // transaction.
                dbSetting.SimpleSaveDataTable(fromTable, saveSQL);
            }
        }
    }
}
