/*
 * Holds the bonus point rules read from the registry store of one database: how much spend earns
 * how many points, plus the calculation and rounding modes. GetOrCreate keeps one instance per
 * connection string, loading the values when it first builds that instance; Load can be called
 * again to refresh them.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.BonusPoint;

namespace CYDETOR.TelroNex.Settings
{
    public class BonusPointSetting
    {
        internal BonusPointSetting(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Load();
        }

        #region "Get Instance"
        private static System.Collections.Hashtable myHashTable = new System.Collections.Hashtable();

        /// <summary>
        /// The lock makes the check and insert one step, so concurrent callers with the same
        /// connection string share a single instance and Load runs once for it.
        /// </summary>
        public static BonusPointSetting GetOrCreate(DBSetting dbSetting)
        {
            lock (myHashTable.SyncRoot)
            {
                if (myHashTable.ContainsKey(dbSetting.ConnectionString))
                    return (BonusPointSetting)myHashTable[dbSetting.ConnectionString];

                BonusPointSetting bonus = new BonusPointSetting(dbSetting);
                myHashTable.Add(dbSetting.ConnectionString, bonus);
                return bonus;
            }
        }
        #endregion

        private DBSetting myDBSetting;

        public void Load()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            myEntitledDollars = registry.GetDecimal(new BonusPointEntitledValueID());
            myEntitledBonusPoint = registry.GetDecimal(new BonusPointID());

            int calcMethod = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.BonusPoint.BonusPointCalculationMethod());
            // Only stored values 0 to 3 are accepted; anything else, such as 7 or -1, falls back
            // to 0 before the cast.
            if (calcMethod < 0 || calcMethod > 3)
                calcMethod = 0;
            myCalculationMethod = (BonusPointCalculationMethod)calcMethod;

            int roundingMethod = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.BonusPoint.BonusPointRoundingMethod());
            if (roundingMethod < 0 || roundingMethod > 3)
                roundingMethod = 0;
            myRoundingMethod = (BonusPointRoundingMethod)roundingMethod;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Starts at 1 until Load overwrites it with the registry value, and Load runs in the
        /// constructor.
        /// </summary>
        private decimal myEntitledDollars = 1;
        public decimal EntitledDollars
        {
            get { return myEntitledDollars; }
        }

        private decimal myEntitledBonusPoint = 1;
        public decimal EntitledBonusPoint
        {
            get { return myEntitledBonusPoint; }
        }

        private BonusPointCalculationMethod myCalculationMethod;
        public BonusPointCalculationMethod CalculationMethod
        {
            get { return myCalculationMethod; }
        }

        private BonusPointRoundingMethod myRoundingMethod;
        public BonusPointRoundingMethod RoundingMethod
        {
            get { return myRoundingMethod; }
        }
    }
}
