/*
 * Wraps one row of the ItemCurrencyPriceTable table so its columns can be read and written as
 * typed properties. Each setter writes straight into the DataRow, so changes show up in the row's
 * state and in the DataSet that owns it.
 */
namespace CYDETOR.TelroNex.Stock.ItemCurrencyPrice {
  using System;
  using System.Data;
  using System.Data.SqlClient;

  using CYDETOR.Data;

  public class CurrencyPriceEntity {

    #region Constants

    public const string ItemCurrencyPriceTableName = "ItemCurrencyPriceTable";

    #endregion

    DataSet myDataSet;
    DBSetting myDBSetting;
    DataRow myRow;
    DataTable myItemCurrencyPriceTable;

    #region Properties

    public string ItemCode {
      get {
        // ToString turns a DBNull value into an empty string instead of throwing.
        return myRow["ItemCode"].ToString();
      }
      set {
        myRow["ItemCode"] = value;
      }
    }

    public string UOM {
      get {
        return myRow["UOM"].ToString();
      }
      set {
        myRow["UOM"] = value;
      }
    }

    public string CurrencyCode {
      get {
        return myRow["CurrencyCode"].ToString();
      }
      set {
        myRow["CurrencyCode"] = value;
      }
    }

    /// <summary>
    /// Price and LastUpdate are read through CYDETOR.Data.Convert rather than a plain cast of the
    /// column value.
    /// </summary>
    public decimal Price {
      get {
        return CYDETOR.Data.Convert.ToDecimal(myRow["Price"]);
      }
      set {
        myRow["Price"] = value;
      }
    }

    /// <summary>
    /// CurrencyPriceDataAccessSql.SaveItemCurrencyPrice adds one to this column for each modified
    /// row it saves.
    /// </summary>
    public int LastUpdate {
      get {
        return CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate"]);
      }
      set {
        myRow["LastUpdate"] = value;
      }
    }

    #endregion

    /// <summary>
    /// The table is looked up in dataSet by ItemCurrencyPriceTableName; row is expected to belong
    /// to that DataSet.
    /// </summary>
    public CurrencyPriceEntity(DataRow row, DataSet dataSet, DBSetting dbSetting) {
      myDataSet = dataSet;
      myRow = row;
      myDBSetting = dbSetting;

      myItemCurrencyPriceTable = myDataSet.Tables[ItemCurrencyPriceTableName];
    }
  }
}
