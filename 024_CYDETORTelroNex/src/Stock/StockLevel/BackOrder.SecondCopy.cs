/*
 * Builds a running stock-balance table for one item and UOM from its on-hand quantity and its
 * dated order rows. DetailStockBalance runs three steps in order: a database-specific
 * QueryBackOrder fills the item and order tables, MergeTable puts an on-hand row at the top of the
 * order table, and CalculateSOPO carries running balances down the sorted rows. Both tables are
 * created in the constructor, shared by these steps, and released by Dispose. Instances are made
 * through Create, which picks the subclass from the server type and attaches the settings, POS
 * flag and script object.
 */
namespace CYDETOR.TelroNex.Stock.StockLevel
{
  public class BackOrder : System.IDisposable
  {
    internal BackOrder()
    {
      myDtblItem = new System.Data.DataTable();
      myDtblSOPO = new System.Data.DataTable();
    }

    /// <summary>
    /// Only SQL2000 settings get a BackOrderSQL; other server types go to
    /// ThrowServerTypeNotSupportedException instead.
    /// </summary>
    public static CYDETOR.TelroNex.Stock.StockLevel.BackOrder Create(CYDETOR.Data.DBSetting dbSetting)
    {
      BackOrder backOrder = null;
      if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL2000)
        backOrder = new BackOrderSQL();
      else
        dbSetting.ThrowServerTypeNotSupportedException();
      backOrder.myDBSetting = dbSetting;
      backOrder.myIsPosTableInstalled = CYDETOR.TelroNex.POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
      // The script object made here is the one whose OnLoadData method DetailStockBalance calls at
      // the end.
      backOrder.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "BackOrder");
      return backOrder;
    }

    ~BackOrder()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    public bool IsPosTableInstalled
    {
      get { return myIsPosTableInstalled; }
    }

    public System.Data.DataTable dtblItem
    {
      get { return myDtblItem; }
    }

    public System.Data.DataTable dtblSOPO
    {
      get { return myDtblSOPO; }
    }

    /// <summary>
    /// The order of calls matters: MergeTable needs the rows QueryBackOrder loaded, and
    /// CalculateSOPO takes its starting totals from the row MergeTable inserts.
    /// </summary>
    public void DetailStockBalance(string itemCode, string UOM)
    {
      QueryBackOrder(itemCode, UOM);
      MergeTable();
      CalculateSOPO();
      // Marks the computed balances as unchanged before the table is handed to the OnLoadData
      // script handler.
      myDtblSOPO.AcceptChanges();
      BackOrderEventArgs eventArgs = new BackOrderEventArgs(myDtblSOPO, itemCode, myDBSetting);
      myScriptObject.RunMethod("OnLoadData", new System.Type[] { eventArgs.GetType() }, new object[] { eventArgs });
    }

    protected bool myIsPosTableInstalled;
    protected CYDETOR.Data.DBSetting myDBSetting;
    protected System.Data.DataTable myDtblItem;
    protected System.Data.DataTable myDtblSOPO;
    private bool myIsDisposed;
    protected CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

    /// <summary>
    /// Managed tables are released only when disposing is true; the finalizer path passes false and
    /// releases nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (myIsDisposed)
        return;
      if (disposing)
      {
        if (myDtblItem != null)
        {
          myDtblItem.Dispose();
          myDtblItem = null;
        }
        if (myDtblSOPO != null)
        {
          myDtblSOPO.Dispose();
          myDtblSOPO = null;
        }
      }
    }

    /// <summary>
    /// Seeds three running totals from Rows[0], the on-hand row, then walks the sorted view from
    /// position 1. SO and OS rows subtract their quantity, while PO and AO rows add theirs. BalQty
    /// and AfterCSGNBalQty move together, and CSGNBalQty is copied unchanged. For example, with
    /// on-hand 10/8, an SO of 3 gives 7/5 and a following PO of 4 gives 11/9.
    /// </summary>
    private void CalculateSOPO()
    {
      myDtblSOPO.DefaultView.Sort = "DocDate ASC, Type DESC, DocKey DESC";
      decimal balQty = CYDETOR.Data.Convert.ToDecimal(myDtblSOPO.Rows[0]["BalQty"]);
      decimal csgnBalQty = CYDETOR.Data.Convert.ToDecimal(myDtblSOPO.Rows[0]["CSGNBalQty"]);
      decimal afterCsgnBalQty = CYDETOR.Data.Convert.ToDecimal(myDtblSOPO.Rows[0]["AfterCSGNBalQty"]);
      System.Data.DataView view = myDtblSOPO.DefaultView;
      // Rows whose Type matches none of the four codes are left without balances, and they do not
      // change the totals.
      for (int index = 1; index < view.Count; index++)
      {
        view[index].BeginEdit();
        string type = view[index]["Type"].ToString();
        if (type == "SO")
        {
          decimal soQty = CYDETOR.Data.Convert.ToDecimal(view[index]["SOQty"]);
          balQty -= soQty;
          afterCsgnBalQty -= soQty;
          view[index]["BalQty"] = balQty;
          view[index]["CSGNBalQty"] = csgnBalQty;
          view[index]["AfterCSGNBalQty"] = afterCsgnBalQty;
        }
        else if (type == "PO")
        {
          decimal poQty = CYDETOR.Data.Convert.ToDecimal(view[index]["POQty"]);
          balQty += poQty;
          afterCsgnBalQty += poQty;
          view[index]["BalQty"] = balQty;
          view[index]["CSGNBalQty"] = csgnBalQty;
          view[index]["AfterCSGNBalQty"] = afterCsgnBalQty;
        }
        else if (type == "AO")
        {
          decimal aoQty = CYDETOR.Data.Convert.ToDecimal(view[index]["AOQty"]);
          balQty += aoQty;
          afterCsgnBalQty += aoQty;
          view[index]["BalQty"] = balQty;
          view[index]["CSGNBalQty"] = csgnBalQty;
          view[index]["AfterCSGNBalQty"] = afterCsgnBalQty;
        }
        else if (type == "OS")
        {
          decimal posQty = CYDETOR.Data.Convert.ToDecimal(view[index]["PosQty"]);
          balQty -= posQty;
          afterCsgnBalQty -= posQty;
          view[index]["BalQty"] = balQty;
          view[index]["CSGNBalQty"] = csgnBalQty;
          view[index]["AfterCSGNBalQty"] = afterCsgnBalQty;
        }
        view[index].EndEdit();
      }
    }

    private void MergeTable()
    {
      // Checking one column keeps a second call on the same table from adding the three balance
      // columns again.
      if (!myDtblSOPO.Columns.Contains("CSGNBalQty"))
      {
        AddColumn("CSGNBalQty", "System.Decimal", true, myDtblSOPO);
        AddColumn("AfterCSGNBalQty", "System.Decimal", true, myDtblSOPO);
        AddColumn("BalQty", "System.Decimal", true, myDtblSOPO);
      }
      // The label is written to CompanyName, so that column must already exist from the query.
      System.Data.DataRow row = myDtblSOPO.NewRow();
      row.BeginEdit();
      row["CompanyName"] = "ON HAND QUANTITY";
      if (myDtblItem.Rows.Count > 0)
      {
        row["BalQty"] = myDtblItem.Rows[0]["BalQty"];
        row["CSGNBalQty"] = myDtblItem.Rows[0]["CSGNBalQty"];
        row["AfterCSGNBalQty"] = myDtblItem.Rows[0]["AfterCSGNBalQty"];
      }
      else
      {
        // With no item row, CSGNBalQty is not set here, so it stays DBNull.
        row["BalQty"] = 0;
        row["AfterCSGNBalQty"] = 0;
      }
      row["Type"] = System.DBNull.Value;
      row.EndEdit();
      // Inserting at index 0 makes this row Rows[0], which CalculateSOPO reads as the start of its
      // running totals.
      myDtblSOPO.Rows.InsertAt(row, 0);
    }

    private void AddColumn(string columnName, string columnType, bool allowDBNull, System.Data.DataTable table)
    {
      AddColumn(columnName, columnType, allowDBNull, null, table);
    }

    private void AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue, System.Data.DataTable table)
    {
      System.Data.DataColumn column = new System.Data.DataColumn();
      // columnType must be a full type name such as "System.Decimal", which Type.GetType can
      // resolve.
      column.DataType = System.Type.GetType(columnType);
      column.AllowDBNull = allowDBNull;
      if (defaultValue != null)
        column.DefaultValue = defaultValue;
      column.Caption = columnName;
      column.ColumnName = columnName;
      table.Columns.Add(column);
    }

    /// <summary>
    /// Empty in this class; the subclass chosen by Create is expected to fill myDtblItem and
    /// myDtblSOPO here.
    /// </summary>
    protected virtual void QueryBackOrder(string itemCode, string uom)
    {
    }
  }
}
