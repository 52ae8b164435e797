/*
 * Base class and factory for the batch balance query split by location. Create returns the SQL
 * Server subclass with the database settings and a script object named ItemBatchBalanceByLocation,
 * and later queries fill ItemBatchBalanceTable.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Inquiry {
  public class ItemBatchBalanceByLocation {
    protected DBSetting myDBSetting;
    protected DataTable myItemBatchTable;
    protected ScriptObject myScriptObject;

    /// <summary>
    /// The table is created once and kept for the life of the object; each query clears and refills
    /// this same instance.
    /// </summary>
    protected ItemBatchBalanceByLocation() {
      myItemBatchTable = new DataTable("ItemBatchTable");
    }

    public DataTable ItemBatchBalanceTable {
      get { return myItemBatchTable; }
    }

    public static ItemBatchBalanceByLocation Create(DBSetting aDBSetting) {
      ItemBatchBalanceByLocation result = null;
      if (aDBSetting.ServerType == DBServerType.SQL) {
        result = new ItemBatchBalanceByLocationSql();
      } else {
        aDBSetting.ThrowServerTypeNotSupportedException();
      }
      result.myDBSetting = aDBSetting;
      result.myScriptObject = ScriptManager.CreateObject(aDBSetting, "ItemBatchBalanceByLocation");
      return result;
    }

    public virtual void QueryItemBatchBalance(String itemcode, bool includeExpiredBatch, bool showMultiUOM) { }

  }

}
