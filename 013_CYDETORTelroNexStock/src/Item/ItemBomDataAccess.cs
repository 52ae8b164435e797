using System.Data;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Loads, saves and deletes bills of materials (the ItemBOM rows of a finished good) for the
    /// item BOM command and entry forms; ItemBomDataAccessSql does it on SQL Server.
    /// </summary>
    public abstract class ItemBomDataAccess
    {
        protected DBSetting myDBSetting;

        /// <summary>
        /// Only SQL Server is supported. Any other server type throws, so null is never returned.
        /// </summary>
        public static ItemBomDataAccess Create(DBSetting dbSetting)
        {
            ItemBomDataAccess result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new ItemBomDataAccessSql();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            result.myDBSetting = dbSetting;
            return result;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>The finished goods (table 0) and their components (table 1) of the command form.</summary>
        public abstract DataSet LoadCmdData();

        /// <summary>The BOM of one finished good, or a new empty one.</summary>
        public abstract ItemBomEntity LoadData(string itemCode, ItemBomEntryAction itemBomEntryAction);

        public abstract void SaveData(ItemBomEntity itemBomEntity);

        public abstract void Delete(string itemCode);

        /// <summary>The base UOM cost of each component of the list.</summary>
        public abstract DataTable QuerySubItemCodeCost(string itemCodeList, DataTable subItemBomTable);

        /// <summary>The ItemBOM rows of a finished good with each component's description.</summary>
        public abstract DataTable GetItemBom(string itemCode);
    }
}
