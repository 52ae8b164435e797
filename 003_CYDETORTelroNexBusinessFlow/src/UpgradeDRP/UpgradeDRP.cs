/*
 * Moves the per-delivery columns of each DRProcessing row into a new DRProcessingDO row, then
 * drops those columns from DRProcessing. Create picks the SQL Server subclass and hands it the
 * database setting. Upgrade loads both tables through the virtual LoadDRProcessing, copies every
 * row and marks the source row, then calls SaveDRProcessing. SaveDRProcessing writes both tables
 * and removes the migrated columns. The KIV column acts as the marker that the migration is still
 * pending.
 */
using System;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CYDETOR.TelroNex.Manufacturing;

namespace CYDETOR.TelroNex.BusinessFlow.UpgradeDRP {
    public class UpgradeDRP {
        #region Init Functions
        protected internal UpgradeDRP() {
        }

        /// <summary>
        /// Only SQL Server is supported; any other server type throws ArgumentException. The
        /// setting is assigned after construction because the constructor takes no arguments.
        /// </summary>
        public static UpgradeDRP Create(DBSetting dbSetting) {
            UpgradeDRP aUpgradeDRP;
            if (dbSetting.ServerType == DBServerType.SQLServer) {
                aUpgradeDRP = new UpgradeDRPSql();
            } else {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            aUpgradeDRP.myDBSetting = dbSetting;
            return aUpgradeDRP;
        }
        #endregion
        #region Protected Properties & Variables

        public const string DRPROCESSINGTABLE = "DRProcessing";
        public const string DRPROCESSINGDOTABLE = "DRProcessingDO";

        protected DBSetting myDBSetting;
        /// <summary>
        /// Filled by LoadDRProcessing. The base Load and Save do nothing, so Upgrade needs a
        /// subclass that overrides them.
        /// </summary>
        protected DataSet myDataSet;
        #endregion

        public void Upgrade() {
            LoadDRProcessing();
            // Once KIV is gone, for example after SaveDRProcessing has dropped it, Upgrade returns
            // early, so running it again adds no duplicate DRProcessingDO rows.
            if(!myDataSet.Tables[DRPROCESSINGTABLE].Columns.Contains("KIV")) {
                return;
            }
            foreach (DataRow aDataRow in myDataSet.Tables[DRPROCESSINGTABLE].Rows) {
                DataRow aDRPDORow = myDataSet.Tables[DRPROCESSINGDOTABLE].NewRow();
                aDRPDORow.BeginEdit();

                // A new registry object is created for each row, and each call draws the next
                // global key for the new row.
                aDRPDORow["DocKey"] = DBRegistry.Create(myDBSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                aDRPDORow["DRPKey"] = aDataRow["DocKey"];
                aDRPDORow["SODtlKey"] = aDataRow["SODtlKey"];
                aDRPDORow["SODocKey"] = aDataRow["SODocKey"];
                aDRPDORow["DODocKey"] = aDataRow["DODocKey"];
                aDRPDORow["DODocNo"] = aDataRow["DODocNo"];
                aDRPDORow["DODtlKey"] = aDataRow["DODtlKey"];
                aDRPDORow["ItemCode"] = aDataRow["ItemCode"];
                aDRPDORow["DeliveryQty"] = aDataRow["DeliveryQty"];
                aDRPDORow["DeliveryUOM"] = aDataRow["DeliveryUOM"];
                aDRPDORow["DeliveryRate"] = aDataRow["DeliveryRate"];
                aDRPDORow["KIV"] = aDataRow["KIV"];
                aDRPDORow["CreatedUserID"] = aDataRow["CreatedUserID"];
                aDRPDORow["CreatedTimeStamp"] = aDataRow["CreatedTimeStamp"];
                aDRPDORow["LastModified"] = aDataRow["LastModified"];
                aDRPDORow["LastModifiedUserID"] = aDataRow["LastModifiedUserID"];
                // Copied rows start at version 1.
                aDRPDORow["LastUpdate"] = 1;

                aDRPDORow.EndEdit();
                myDataSet.Tables[DRPROCESSINGDOTABLE].Rows.Add(aDRPDORow);

                aDataRow.BeginEdit();
                // IsAllowOPEdit becomes "T" only when DODocKey is null and KIV converts to false;
                // a linked delivery order or a set KIV gives "F".
                if (aDataRow["DODocKey"] != DBNull.Value || CYDETOR.Data.Convert.TextToBoolean(aDataRow["KIV"])) {
                    aDataRow["IsAllowOPEdit"] = "F";
                } else {
                    aDataRow["IsAllowOPEdit"] = "T";
                }
                // The source row's version goes up by one, so a LastUpdate of 3 is saved as 4.
                aDataRow["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(aDataRow["LastUpdate"]) + 1;
                aDataRow.EndEdit();
            }
            SaveDRProcessing();
        }

        protected virtual void LoadDRProcessing() { 
        }

        protected virtual void SaveDRProcessing() { 
        }
    }

    internal class UpgradeDRPSql : UpgradeDRP {
        private const string LoadDRProcessingSql = "SELECT * " +
            "FROM DRProcessing ";
        private const string LoadDRProcessingDOSql = "SELECT * " +
            "FROM DRProcessingDO ";
        /// <summary>
        /// Removes all four migrated columns in one statement.
        /// </summary>
        private const string DropColumnSql = "ALTER TABLE DRProcessing DROP COLUMN DODocKey, DODocNo, DODtlKey, KIV";
        internal UpgradeDRPSql()
            : base() {
        }

        protected override void LoadDRProcessing() {
            // Each load starts from a new DataSet, so rows from an earlier load are not carried
            // over.
            myDataSet = new DataSet();
            myDBSetting.LoadDataSet(myDataSet, DRPROCESSINGTABLE, LoadDRProcessingSql, false);
            myDBSetting.LoadDataSet(myDataSet, DRPROCESSINGDOTABLE, LoadDRProcessingDOSql, false);
        }

        protected override void SaveDRProcessing() {
            // Both tables are written before the column drop, which runs last, after the copied
            // rows and the new IsAllowOPEdit values are saved.
            myDBSetting.SimpleSaveDataTable(myDataSet.Tables[DRPROCESSINGTABLE], LoadDRProcessingSql);
            myDBSetting.SimpleSaveDataTable(myDataSet.Tables[DRPROCESSINGDOTABLE], LoadDRProcessingDOSql);
            myDBSetting.ExecuteNonQuery(DropColumnSql);
        }

    }
}
