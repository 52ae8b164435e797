/*
 * Base type for loading and saving per-location item prices. Create returns the SQL Server
 * subclass ItemLocationPriceSQL with the DBSetting attached, and the virtual members here are
 * defaults that subclass overrides. The two protected strings carry the location list from
 * GetLocationTable in the subclass to ItemLocationPriceEntity, which reads it back through
 * ArrayLocation, so ArrayLocation holds nothing useful until a load has run.
 */
namespace CYDETOR.TelroNex.Stock.ItemLocationPrice {
    using System;

public class ItemLocationPriceCommand {
      #region Constant

      protected CYDETOR.Data.DBSetting myDBSetting;
      public const String ITEMLOCATIONPRICETABLENAME = "ItemLocationPrice";
      public const String LOCATIONTABLENAME = "Location";
      public const String ITEMLOCATIONPRICEDISPLAYTABLENAME = "ItemLocationPriceDisplay";

      #endregion

      #region Construtor

      internal ItemLocationPriceCommand() {
      }

      /// <summary>
      /// Any server type other than DBServerType.SQL is passed to
      /// ThrowServerTypeNotSupportedException.
      /// </summary>
      public static ItemLocationPriceCommand Create(CYDETOR.Data.DBSetting dbSetting) {
         ItemLocationPriceCommand itemLocationPriceCmd = null;
         if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL) {
            itemLocationPriceCmd = new ItemLocationPriceSQL();
         }         
         else
            dbSetting.ThrowServerTypeNotSupportedException();

         itemLocationPriceCmd.myDBSetting = dbSetting;

         return itemLocationPriceCmd;
      }

      #endregion

      #region Properties

      public CYDETOR.Data.DBSetting dbSetting { get { return myDBSetting; } }

      /// <summary>
      /// Column expressions for the current locations, such as ", 0.00 AS 'HQ', 0.00 AS 'BR1'",
      /// rebuilt by each GetLocationTable call.
      /// </summary>
      protected string myLocationStr = "";
      /// <summary>
      /// Comma-separated location names from the same call, for example "HQ,BR1".
      /// </summary>
      protected string myLocationName = "";

      /// <summary>
      /// Splits myLocationName, so "HQ,BR1" gives {"HQ", "BR1"}, and an empty list gives a single
      /// empty string.
      /// </summary>
      public String[] ArrayLocation { get { return myLocationName.Split(','); } }

      #endregion

      #region EntityExchange

      public virtual System.Data.DataTable LoadBrowseTable() {
         return null;
      }
      public virtual ItemLocationPriceEntity LoadAllData(FilterCriteria aCriteria) {
         return null;
      }

      public virtual void SaveData(ItemLocationPriceEntity entity) {

      }
      public virtual int DeleteData(Object ItemCode, Object UOM) {
         return 0;
      }
      #endregion

      #region "Utils"

      /// <summary>
      /// ColumnType must be a type name that Type.GetType can resolve, such as "System.Decimal".
      /// </summary>
      public void CreateNewColumn(System.Data.DataTable aTable, string ColumnName,
         string ColumnCaption, string ColumnType) {
         System.Data.DataColumn lType = new System.Data.DataColumn();
         lType.DataType = System.Type.GetType(ColumnType);
         lType.ColumnName = ColumnName;
         lType.Caption = ColumnCaption;
         aTable.Columns.Add(lType);
      }

      #endregion
   }
}
