using CYDETOR.Data;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    /// <summary>
    /// A Item LookupEdit Builder to get all kind of Item data, 
    /// for Item containing multiple Base-UOMs only
    /// </summary>
    public class ItemLookupEditBuilderForMultiUOM : CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemLookupEditBuilder
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ItemLookupEditBuilderForMultiUOM()
        {
            myUseCaching = true;
            myCacheFileName = "ItemUOM.Data";
            myUseSameDataTableObject = false;
            SetCmdString();
        }

        /// <summary>
        /// Assigns a DBSetting object. The DBSetting object will be used by LookupEditBuilder for database operation.
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        public override void SetDBSetting(DBSetting dbSetting)
        {
            base.SetDBSetting(dbSetting);
            // The quantity flag is read from the database setting, so the query text depends on
            // which setting was assigned.
            myShowQuantityInItemLookupEdit = base.IsShowQuantity(dbSetting);
        }

        /// <summary>
        /// rewrite for extended database query
        /// </summary>
        protected override void SetCmdString()
        {
            // Both branches filter with HAVING Count(*)>1, so items with a single unit of measure
            // never appear. The quantity branch multiplies each UOM balance by its Rate before
            // summing. For example, 2 boxes at rate 12 plus 5 units at rate 1 give a BalQty of 29.
            if (myShowQuantityInItemLookupEdit)
            {
                myCmdString = @"SELECT A.ItemCode, A.Description, A.Desc2, 
                                 SUM(B.Rate*B.BalQty) AS BalQty,
                                 SUM(ISNULL(B.Rate*B.CSGNQty,0)) AS CSGNQty,
                                 SUM(B.Rate*(B.BalQty-ISNULL(B.CSGNQty,0))) AS AfterCSGNQty
                                 FROM Item A LEFT OUTER JOIN ItemUOM B ON (A.ItemCode=B.ItemCode)
                                 WHERE A.IsActive='T' AND A.ItemCode IN (SELECT ItemCode FROM ItemUOM GROUP BY ItemCode HAVING Count(*)>1)
                                 GROUP BY A.ItemCode, A.Description, A.Desc2, A.IsActive ORDER BY A.ItemCode";
                // The change-count flag follows the query shape, so it must be updated whenever
                // the query is.
                myUseChangeCount2 = true;
            }
            else
            {
                myCmdString = @"SELECT A.ItemCode, A.Description, A.Desc2 FROM Item A 
                                 WHERE A.IsActive='T' AND A.ItemCode IN (SELECT ItemCode FROM ItemUOM GROUP BY ItemCode HAVING Count(*)>1) 
                                 ORDER BY A.ItemCode";
                myUseChangeCount2 = false;
            }
        }
    }
}
