/*
 * Checks five stored key counters against the highest key values already in the database and
 * raises any counter that lags behind. Create picks a database-specific subclass and sets its
 * DBSetting; the caller then assigns UpdateProgressEvent and calls CheckAndRebuild.
 * CheckAndRebuild opens a transaction and, for each counter, asks a virtual method for the current
 * maximum and compares it with the value read through DBRegistry. It writes the maximum back when
 * the stored value is lower. The virtual lookups here return 0 or false, and a subclass supplies
 * the real queries.
 */
using System;
using CYDETOR.Localization;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;

namespace CYDETOR.TelroNex.Tools.FixInternalKey
{
    public class FixInternalKey
    {
        /// <summary>
        /// Receives each progress text. Every text after the first starts with \r\n, so appending
        /// them in order puts each step on its own line, with "..Done!" following the step it ends.
        /// </summary>
        public delegate void UpdateProgressDelegate(String message);


        protected UpdateProgressDelegate myUpdateProgress;

        protected DBSetting myDBSetting;

        /// <summary>
        /// This is a plain delegate property, not an event, so += through it reads the field,
        /// combines the delegates and writes the result back. It must be assigned before
        /// CheckAndRebuild, which invokes it without a null check.
        /// </summary>
        public UpdateProgressDelegate UpdateProgressEvent
        {
            set { myUpdateProgress = value; }
            get { return myUpdateProgress; }
        }

        public DBSetting DBSetting
        {
            set { myDBSetting = value; }
            get { return myDBSetting; }
        }

        /// <summary>
        /// Internal, so code outside this assembly cannot construct the class directly; Create is
        /// the path that also fills in DBSetting.
        /// </summary>
        internal FixInternalKey()
        {

        }

        /// <summary>
        /// Only DBServerType.SQL produces an instance, a FixInternalKeySQL; any other server type
        /// is handed to ThrowServerTypeNotSupportedException instead.
        /// </summary>
        public static FixInternalKey Create(DBSetting dbSetting)
        {
            FixInternalKey aPatchCode = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                aPatchCode = new FixInternalKeySQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            aPatchCode.DBSetting = dbSetting;
            return aPatchCode;
        }

        public void CheckAndRebuild()
        {
            // Every lookup and registry write below goes through aDBSetting, the setting returned
            // by StartTransaction with the general search command timeout, so all five checks
            // share the setting that Commit finishes at the end.
            using (DBSetting aDBSetting = myDBSetting.StartTransaction(CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout))
            {
                DBRegistry aDBReg = DBRegistry.Create(aDBSetting);

                myUpdateProgress("Checking the Global Unique Keys");
                long aLatestGlobalUniqueKeyValue = GetLatestGlobalUniqueKeyValue(aDBSetting);
                BaseRegistryID regID;
                // A counter is only raised, never lowered. A stored 1000 against a table maximum
                // of 1050 becomes 1050, while a stored 1200 is left unchanged. The new value
                // equals the maximum found, not one more.
                if (aDBReg.GetInt64(new GlobalUniqueKey()) < aLatestGlobalUniqueKeyValue)
                {
                    myUpdateProgress("\r\nFound issue in Global Unique Key. Fixing it.");
                    regID = new GlobalUniqueKey();
                    regID.NewValue = aLatestGlobalUniqueKeyValue;
                    aDBReg.SetValue(regID);
                    myUpdateProgress("..Done!");
                }
                else
                {
                    myUpdateProgress("\r\nNo issue found in the Global Unique Keys");
                }

                // The remaining four checks repeat the same pattern, each with its own registry ID
                // class and its own lookup method.
                myUpdateProgress("\r\nChecking the Double Entry Keys");
                long aLatestDoubleEntryKeyValue = GetLatestDoubleEntryKeyValue(aDBSetting);
                if (aDBReg.GetInt64(new DoubleEntryKey()) < aLatestDoubleEntryKeyValue)
                {
                    myUpdateProgress("\r\nFound issue in Double Entry Key. Fixing it.");
                    regID = new DoubleEntryKey();
                    regID.NewValue = aLatestDoubleEntryKeyValue;
                    aDBReg.SetValue(regID);
                    myUpdateProgress("..Done!");
                }
                else
                {
                    myUpdateProgress("\r\nNo issue found in the Double Entry Keys");
                }

                myUpdateProgress("\r\nChecking the GL Transaction ID Keys");
                long aLatestGLTrxIDKeyValue = GetLatestGLTrxIDKeyValue(aDBSetting);
                if (aDBReg.GetInt64(new GLTrxID()) < aLatestGLTrxIDKeyValue)
                {
                    myUpdateProgress("\r\nFound issue in GL Transaction ID Key. Fixing it.");
                    regID = new GLTrxID();
                    regID.NewValue = aLatestGLTrxIDKeyValue;
                    aDBReg.SetValue(regID);
                    myUpdateProgress("..Done!");
                }
                else
                {
                    myUpdateProgress("\r\nNo issue found in the GL Transaction ID Keys");
                }

                myUpdateProgress("\r\nChecking the UTD Stock Cost Keys");
                long aLatestUTDStockCostKeyValue = GetLatestUTDStockCostKeyValue(aDBSetting);
                if (aDBReg.GetInt64(new UTDStockCostKey()) < aLatestUTDStockCostKeyValue)
                {
                    myUpdateProgress("\r\nFound issue in UTD Stock Cost Key. Fixing it.");
                    regID = new UTDStockCostKey();
                    regID.NewValue = aLatestUTDStockCostKeyValue;
                    aDBReg.SetValue(regID);
                    myUpdateProgress("..Done!");
                }
                else
                {
                    myUpdateProgress("\r\nNo issue found in the UTD Stock Cost Keys");
                }

                myUpdateProgress("\r\nChecking the Stock Detail Keys");
                long aLatestStockDtlKeyValue = GetLatestStockDtlKeyValue(aDBSetting);
                if (aDBReg.GetInt64(new StockDTLKey()) < aLatestStockDtlKeyValue)
                {
                    myUpdateProgress("\r\nFound issue in Stock Detail Key. Fixing it.");
                    regID = new StockDTLKey();
                    regID.NewValue = aLatestStockDtlKeyValue;
                    aDBReg.SetValue(regID);
                    myUpdateProgress("..Done!");
                }
                else
                {
                    myUpdateProgress("\r\nNo issue found in the Stock Detail Keys");
                }

                // Commit is the last step, so an exception in any of the five checks leaves the
                // using block without reaching Commit.
                aDBSetting.Commit();
            }
        }

        /// <summary>
        /// Only subclass code here calls this; the base answer is always false.
        /// </summary>
        protected virtual bool TableExist(DBSetting dbSetting, String tableName)
        {
            return false;
        }

        /// <summary>
        /// With the base value of 0, the test "stored &lt; 0" fails for any non-negative stored
        /// counter, so without an override CheckAndRebuild changes nothing. The same holds for the
        /// three lookups below.
        /// </summary>
        protected virtual long GetLatestGlobalUniqueKeyValue(DBSetting dbSetting)
        {
            return 0;
        }

        protected virtual long GetLatestDoubleEntryKeyValue(DBSetting dbSetting)
        {
            return 0;
        }

        protected virtual long GetLatestGLTrxIDKeyValue(DBSetting dbSetting)
        {
            return 0;
        }

        protected virtual long GetLatestUTDStockCostKeyValue(DBSetting dbSetting)
        {
            return 0;
        }

        protected virtual long GetLatestStockDtlKeyValue(DBSetting dbSetting)
        {
            return 0;
        }
    }
}
