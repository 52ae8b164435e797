/*
 * Holds a loaded item-location price DataSet in two shapes: the raw ItemLocationPrice rows, one
 * per item, UOM and location, and a display table with one row per item and UOM and one price
 * column per location. Edits happen on the display table, and UpdateItemLocationPriceTable folds
 * them back into the raw table just before ItemLocationPriceSQL.SaveData writes it.
 */
namespace CYDETOR.TelroNex.Stock.ItemLocationPrice {
  using System;
  using System.Data;
  using CYDETOR.TelroNex;

  public class ItemLocationPriceEntity {
    ItemLocationPriceCommand myItemLocationPriceCmd;
    internal DataSet myDs;
    DataTable myDisplayTable;
    DataTable myItemLocationPriceTable;

    public ItemLocationPriceEntity(ItemLocationPriceCommand aItemLocationPriceCmd, DataSet aDs) {
      myItemLocationPriceCmd = aItemLocationPriceCmd;
      myDs = aDs;

      myItemLocationPriceTable = myDs.Tables[ItemLocationPriceCommand.ITEMLOCATIONPRICETABLENAME];
      myDisplayTable = myDs.Tables[ItemLocationPriceCommand.ITEMLOCATIONPRICEDISPLAYTABLENAME];
      // Subscribed once in the constructor, so every edit of a display column passes through the
      // handler below.
      myDisplayTable.ColumnChanged += new DataColumnChangeEventHandler(myDisplayTable_ColumnChanged);
    }

    /// <summary>
    /// Editing any other column clears the delete mark. A row shown as "T", an item UOM with no
    /// prices yet, becomes "F" once a price is typed and is then saved as new rows.
    /// </summary>
    private void myDisplayTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
      if (e.Column.ColumnName != "DeleteValue")
        e.Row["DeleteValue"] = "F";
    }

    public DataSet DsItemLocationPrice { get { return myDs; } }

    public ItemLocationPriceCommand ItemLocationPriceCmd { get { return myItemLocationPriceCmd; } }

    public DataTable ItemLocationPriceDisplayTable { get { return myDisplayTable; } }
    public DataTable ItemLocationPriceTable { get { return myItemLocationPriceTable; } }

    /// <summary>
    /// Loading ends with AcceptChanges, so this is true only after a display row has been edited.
    /// </summary>
    public bool HasChanged { get { return myDisplayTable.GetChanges() != null; } }

    #region UpdateData
    /// <summary>
    /// Only display rows changed since the last AcceptChanges are folded back into the raw table.
    /// </summary>
    public void UpdateItemLocationPriceTable() {
      DataTable changeTable = myDisplayTable.GetChanges();

      if (changeTable != null) {
        foreach (DataRow changedRow in changeTable.Rows) {
          ModifyDetailData(changedRow);
        }
      }
    }
    #endregion

    #region ModifyDetailData - presave_data_manipulation

    /// <summary>
    /// Each location in ArrayLocation names both a display column and part of a raw row key.
    /// Example: display row X/PCS with HQ = 5.00 and an existing HQ row priced 4.00 with LastUpdate
    /// 2 sets that row to 5.00 and LastUpdate 3. With no HQ row, a new one is added with LastUpdate
    /// 0, and with DeleteValue true the existing row is deleted.
    /// </summary>
    private void ModifyDetailData(DataRow rw) {
      DataRow newRow;

      // Rows.Find below needs this three-column key.
      myItemLocationPriceTable.PrimaryKey = new DataColumn[] {
                               myItemLocationPriceTable.Columns["ItemCode"],
                               myItemLocationPriceTable.Columns["UOM"],
                               myItemLocationPriceTable.Columns["Location"]};

      Object[] o = new Object[3];

      foreach (String lStr in myItemLocationPriceCmd.ArrayLocation) {
        o[0] = rw["ItemCode"];
        o[1] = rw["UOM"];
        o[2] = lStr;

        newRow = myItemLocationPriceTable.Rows.Find(o);
        if (!CYDETOR.Data.Convert.TextToBoolean(rw["DeleteValue"])) {
          if (newRow != null) {
            // Equal prices are skipped, so unchanged locations keep their LastUpdate.
            if (CYDETOR.Data.Convert.ToDecimal(newRow["Price"]) != CYDETOR.Data.Convert.ToDecimal(rw[lStr])) {
              newRow["Price"] = rw[lStr];
              newRow["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(newRow["LastUpdate"]) + 1;
            }
          }
          else {
            newRow = myItemLocationPriceTable.NewRow();
            newRow["ItemCode"] = rw["ItemCode"];
            newRow["UOM"] = rw["UOM"];
            newRow["Location"] = lStr;
            newRow["Price"] = rw[lStr];
            newRow["LastUpdate"] = 0;

            myItemLocationPriceTable.Rows.Add(newRow);
          }
        }
        else {
          if (newRow != null) {
            newRow.Delete();
          }
        }
      }
    }

    /// <summary>
    /// Clears and disposes both tables and the DataSet; the entity must not be used afterwards.
    /// </summary>
    public void PrepareForDispose() {

      myDisplayTable.Clear();
      myItemLocationPriceTable.Clear();
      myDs.Clear();

      myDisplayTable.Dispose();
      myItemLocationPriceTable.Dispose();
      myDs.Dispose();
    }

    #endregion
  }
}
