/*
 * Base class and factory for the per-batch stock balance query of one item. Create picks the SQL
 * Server subclass and gives it the database settings and a script object named ItemBatchBalance.
 * The subclass then fills ItemBatchBalanceTable when QueryItemBatchBalance is called.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Inquiry {
  public class ItemBatchBalance {
    protected DBSetting myDBSetting;
    protected DataTable myItemBatchTable;
    protected ScriptObject myScriptObject;

    /// <summary>
    /// Protected, so instances come only from Create; the table is made once here and reused by
    /// every query.
    /// </summary>
    protected ItemBatchBalance() {
      myItemBatchTable = new DataTable("ItemBatchTable");
    }

    public DataTable ItemBatchBalanceTable {
      get { return myItemBatchTable; }
    }

    public static ItemBatchBalance Create(DBSetting aDBSetting) {
      ItemBatchBalance result = null;
      if (aDBSetting.ServerType == DBServerType.SQL) {
        result = new ItemBatchBalanceSql();
      } else {
        aDBSetting.ThrowServerTypeNotSupportedException();
      }
      result.myDBSetting = aDBSetting;
      result.myScriptObject = ScriptManager.CreateObject(aDBSetting, "ItemBatchBalance");
      return result;
    }

    /// <summary>
    /// Does nothing here; rows appear only through the subclass override.
    /// </summary>
    public virtual void QueryItemBatchBalance(String itemcode, bool includeExpiredBatch, bool showMultiUOM) { }

  }
}
