/*
 * Loads and saves item prices per currency and unit of measure through ADO.NET adapters. Create
 * picks the SQL Server implementation from the DBSetting and stores that setting, and the load and
 * save calls each open their own transaction from it with StartTransaction and close it with
 * EndTransaction in a finally block. LoadItemCurrencyPrice fills a DataSet and an item description
 * table and wraps them in CurrencyPriceEntities, which the caller edits and hands back to
 * SaveItemCurrencyPrice. SQL errors go to DataError.HandleSqlException, after which both load
 * methods return null, while any other exception is rethrown.
 */
namespace CYDETOR.TelroNex.Stock.ItemCurrencyPrice {
  using System;
  using System.Data;
  using System.Data.SqlClient;

  using CYDETOR.Data;

  public class CurrencyPriceDataAccess {
    /// <summary>
    /// Set by Create after construction; each data call starts a transaction from it rather than
    /// running on it directly.
    /// </summary>
    protected DBSetting myDBSetting;

    /// <summary>
    /// Not public, so outside code gets instances through Create.
    /// </summary>
    internal protected CurrencyPriceDataAccess() {
    }
    
    /// <summary>
    /// Only DBServerType.SQL yields an instance (CurrencyPriceDataAccessSql); any other server type
    /// is passed to ThrowServerTypeNotSupportedException.
    /// </summary>
    public static CurrencyPriceDataAccess Create(DBSetting dbSetting) {
      CurrencyPriceDataAccess dataObject = null;
      if (dbSetting.ServerType == DBServerType.SQL) {
        dataObject = new CurrencyPriceDataAccessSql();
      }      
      else {
        dbSetting.ThrowServerTypeNotSupportedException();
      }
      dataObject.myDBSetting = dbSetting;
      return dataObject;
    }

    /// <summary>
    /// The base versions return null or do nothing; CurrencyPriceDataAccessSql overrides each of
    /// them.
    /// </summary>
    public virtual CurrencyPriceEntities LoadItemCurrencyPrice( string itemCode, string uom, string currencyCode, bool isFilterItem, bool isFilterCurrencyCode) {
      return null;
    }

    public virtual DataSet LoadCmdItemCurrencyPrice()
    {
        return null;
    }

    public virtual void SaveItemCurrencyPrice( CurrencyPriceEntities itemCurrencyPriceEntities) {
    }

    public virtual DataTable GetAllItemUOM() {
      return null;
    }
  }

  internal class CurrencyPriceDataAccessSql : CurrencyPriceDataAccess {
    /// <summary>
    /// Item is inner-joined, so price rows whose item code has no Item row are not loaded, while
    /// Currency is left-joined, so an unknown currency keeps its row with null CurrencyWord and
    /// CurrencySymbol. The trailing space lets a WHERE clause be appended directly.
    /// </summary>
    private const string LoadItemCurrencyPriceSql = "SELECT A.*, B.CurrencyWord, B.CurrencySymbol, Item.ItemGroup, Item.ItemType, Item.Description AS ItemDescription FROM ItemCurrencyPrice A " +
                                                    "INNER JOIN Item ON A.ItemCode = Item.ItemCode LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode ";

    /// <summary>
    /// Selects every column so SqlCommandBuilder can derive INSERT, UPDATE and DELETE commands from
    /// the ItemCurrencyPrice schema.
    /// </summary>
    private const string SaveItemCurrencyPriceSql = "SELECT * FROM ItemCurrencyPrice ";

    #region CmdLoadItemCurrencyPrice

    /// <summary>
    /// Loads every price row with no filter; AddWithKey brings in the primary key so rows can later
    /// be found and updated by key.
    /// </summary>
    public override DataSet LoadCmdItemCurrencyPrice()
    {
        DBSetting dbSetting = null;
        DataSet retValue = new DataSet();
        try
        {
            dbSetting = myDBSetting.StartTransaction();
            SqlDataAdapter adapterItemCurrencyPrice =
                new SqlDataAdapter(dbSetting.CreateCommand(LoadItemCurrencyPriceSql));

            adapterItemCurrencyPrice.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            adapterItemCurrencyPrice.Fill(retValue, "ItemCurrencyPriceTable");

            dbSetting.Commit();
        }
        catch (Exception ex)
        {
            if (dbSetting != null)
            {
                dbSetting.Rollback();
            }

            if (ex is SqlException)
            {
                CYDETOR.Data.DataError.HandleSqlException((SqlException)ex);

                // A handled SqlException yields null, so callers must check the result.
                return null;
            }
            else
            {
                throw;
            }
        }
        finally
        {
            if (dbSetting != null)
            {
                dbSetting.EndTransaction();
            }
        }

        return retValue;
    }

    #endregion

    #region LoadItemCurrencyPrice
    /// <summary>
    /// Runs three queries in one transaction: the filtered price rows, the symbol of currencyCode,
    /// and ItemCode with Description for one item or for all items. None of the string arguments
    /// may be null, because each has its Length read.
    /// </summary>
    public override CurrencyPriceEntities LoadItemCurrencyPrice( string itemCode, string uom, string currencyCode, bool isFilterItem, bool isFilterCurrencyCode) {
      DBSetting dbSetting = null;
      string whereClause = "";
      string sql = LoadItemCurrencyPriceSql;
      string currencySymbol = "";
      DataSet dataSet = new DataSet();
      DataTable descriptionTable = new DataTable();

      // Example: itemCode "A1", uom "PCS", isFilterCurrencyCode true and currencyCode "USD" give
      // "WHERE A.ItemCode = @ItemCode AND A.UOM = @UOM AND A.CurrencyCode = @CurrencyCode ". The
      // UOM test is reached only when an item code is given, and isFilterItem does not shape the
      // query; it is only passed on to CurrencyPriceEntities.
      if (itemCode.Length != 0) {
        whereClause += "A.ItemCode = @ItemCode ";

        if (uom.Length != 0)
          whereClause += "AND A.UOM = @UOM ";
      }

      if (isFilterCurrencyCode) {
        if (currencyCode.Length != 0) {
          if (whereClause.Length == 0) {
            whereClause += "A.CurrencyCode = @CurrencyCode ";
          }
          else {
            whereClause += "AND A.CurrencyCode = @CurrencyCode ";
          }
        }
      }

      // With no filters the query loads every price row.
      if (whereClause.Length != 0)
        sql += "WHERE " + whereClause;

      dbSetting = myDBSetting.StartTransaction();

      try {
        SqlCommand cmd = dbSetting.CreateCommand();
        cmd.CommandText = sql;

        if (itemCode.Length != 0)
          cmd.Parameters.AddWithValue("@ItemCode", itemCode);

        if (uom.Length != 0)
          cmd.Parameters.AddWithValue("@UOM", uom);

        if (currencyCode.Length != 0)
          cmd.Parameters.AddWithValue("@CurrencyCode", currencyCode);

        SqlDataAdapter adapterItemCurrencyPrice = new SqlDataAdapter(cmd);
        adapterItemCurrencyPrice.MissingSchemaAction = MissingSchemaAction.AddWithKey;

        adapterItemCurrencyPrice.Fill(dataSet, "ItemCurrencyPriceTable");

        SqlCommand cmdCurrencySymbol = dbSetting.CreateCommand();
        cmdCurrencySymbol.CommandText = "SELECT CurrencySymbol FROM Currency WHERE CurrencyCode = @CurrencyCode";
        cmdCurrencySymbol.Parameters.AddWithValue("@CurrencyCode", currencyCode);
        // ExecuteScalar gives null when no Currency row matches, and that case becomes an empty
        // symbol.
        object currencySymbolTemp = cmdCurrencySymbol.ExecuteScalar();

        currencySymbol = (currencySymbolTemp == null) ? "" : currencySymbolTemp.ToString();

        SqlCommand cmdItem = dbSetting.CreateCommand();

        if (itemCode.Length == 0) {
          cmdItem.CommandText = "SELECT ItemCode, Description FROM Item ";
        }
        else {
          cmdItem.CommandText = "SELECT ItemCode, Description FROM Item WHERE ItemCode = @ItemCode ";
          cmdItem.Parameters.AddWithValue("@ItemCode", itemCode);
        }

        SqlDataAdapter ItemAdapter = new SqlDataAdapter(cmdItem);

        ItemAdapter.Fill(descriptionTable);


        dbSetting.Commit();
      }
      catch (Exception ex) {
        // StartTransaction ran before the try, so dbSetting is already set here.
        dbSetting.Rollback();

        if (ex is SqlException) {
          CYDETOR.Data.DataError.HandleSqlException((SqlException)ex);

          return null;
        }
        else {
          throw;
        }
      }
      finally {
        if (dbSetting != null) {
          dbSetting.EndTransaction();
        }
      }

      // The Delete flag exists only in memory and is added after filling; it defaults to false and
      // rejects null, so every loaded row starts unmarked.
      DataColumn c = new DataColumn("Delete", typeof(bool));
      c.DefaultValue = false;
      c.AllowDBNull = false;
      dataSet.Tables["ItemCurrencyPriceTable"].Columns.Add(c);

      // Keying on ItemCode lets the description table be searched with Rows.Find.
      descriptionTable.PrimaryKey = new DataColumn[] { descriptionTable.Columns["ItemCode"] };

      return new CurrencyPriceEntities(dataSet, myDBSetting, itemCode, uom, currencyCode, descriptionTable, currencySymbol, isFilterItem, isFilterCurrencyCode);
    }
    #endregion

    #region SaveItemCurrencyPrice
    /// <summary>
    /// Writes a copy of the entity's data, so the adapter's AcceptChanges on written rows leaves
    /// the row states of the entity's own table alone; the second LastUpdate loop depends on those
    /// rows still being Modified. Example: a modified row with LastUpdate 3 is written as 4, and
    /// after the commit the in-memory row is set to 4 as well.
    /// </summary>
    public override void SaveItemCurrencyPrice( CurrencyPriceEntities itemCurrencyPriceEntities) {
      DataTable itemCurrencyPriceTable;

      // PreSaveToDB runs before the copy, so whatever it changes is part of what gets written.
      itemCurrencyPriceEntities.PreSaveToDB();

      DataSet dataSetChanges = itemCurrencyPriceEntities.Data.Copy();

      itemCurrencyPriceTable = dataSetChanges.Tables["ItemCurrencyPriceTable"];

      // Only Modified rows get the increment; added rows keep the LastUpdate they were given.
      foreach (DataRow row in itemCurrencyPriceTable.Rows) {
        if (row.RowState == DataRowState.Modified) {
          row.BeginEdit();
          row["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(row["LastUpdate"]) + 1;
          row.EndEdit();
        }
      }

      DBSetting dbSetting = myDBSetting.StartTransaction();
      try {
        SqlDataAdapter adapterItemCurrencyPrice =
            new SqlDataAdapter(dbSetting.CreateCommand(SaveItemCurrencyPriceSql));
        // The builder is created only for its side effect of supplying generated insert, update
        // and delete commands to the adapter.
        new SqlCommandBuilder(adapterItemCurrencyPrice);

        adapterItemCurrencyPrice.Update(itemCurrencyPriceTable);
        dbSetting.Commit();

        foreach (DataRow row in itemCurrencyPriceEntities.Data.Tables["ItemCurrencyPriceTable"].Rows) {
          if (row.RowState == DataRowState.Modified)
            row["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(row["LastUpdate"]) + 1;
        }
      }
      catch (SqlException sqlex) {
        CYDETOR.Data.DataError.HandleSqlException(sqlex);
      }
      finally {
        dbSetting.EndTransaction();
      }

      // Runs after EndTransaction with the entity's DataSet, which still carries its row states
      // until AcceptChanges below resets them.
      FormCurrencyPriceCmd.CmdDataSetUpdate.Update(myDBSetting, itemCurrencyPriceEntities.Data, CYDETOR.Application.AsyncDataSetUpdateAction.Update);

      itemCurrencyPriceEntities.Data.AcceptChanges();
    }
    #endregion

    #region GetAllItemUOM
    public override DataTable GetAllItemUOM() {
      // Returns every ItemCode and UOM pair from ItemUOM.
      return myDBSetting.GetDataTable("SELECT ItemCode, UOM FROM ItemUOM", false);
    }
    #endregion
  }
}
