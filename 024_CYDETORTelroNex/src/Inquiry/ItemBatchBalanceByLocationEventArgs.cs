/*
 * Passes the filled by-location batch table and the database settings to the script's OnLoadData
 * method. It holds the same table instance, so script changes reach ItemBatchBalanceTable.
 */
using System;

namespace CYDETOR.TelroNex.Inquiry {
  [Serializable]
  public class ItemBatchBalanceByLocationEventArgs {
    private System.Data.DataTable myDataTable;
    private CYDETOR.Data.DBSetting myDBSetting;

    internal ItemBatchBalanceByLocationEventArgs(System.Data.DataTable dataTable, CYDETOR.Data.DBSetting dbSetting) {
      myDataTable = dataTable;
      myDBSetting = dbSetting;
    }

    public CYDETOR.Data.DBSetting DBSetting {
      get { return myDBSetting; }
    }

    public System.Data.DataTable DataTable {
      get { return myDataTable; }
    }

  }

}
