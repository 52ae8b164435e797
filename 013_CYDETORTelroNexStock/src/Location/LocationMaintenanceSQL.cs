/*
 * Supplies the SQL Server statements behind LocationMaintenance. They load the browse list or one
 * location, save the location table, and delete a location together with its zero-quantity balance
 * rows. Database exceptions are turned into application exceptions with localized messages that
 * name the location.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using DataConvert = CYDETOR.Data.Convert;

using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Application;
using CYDETOR.TelroNex.Data;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Stock.Location
{
    public class LocationMaintenanceSQL : LocationMaintenance
    {
        public override DataTable LoadBrowseTable()
        {
            return myDBSetting.GetDataTable("SELECT * FROM Location ORDER BY Location", true);
        }

        public override DataSet LoadData(string location)
        {
            DataSet result = new DataSet();

            // An empty code loads only the schema, which gives the empty table NewLocation adds
            // its row to; otherwise the code is passed as a query parameter.
            if (location.Length == 0)
                myDBSetting.LoadSchema(result, "Location", "SELECT * FROM Location");
            else
                myDBSetting.LoadDataSet(result, "Location", "SELECT * FROM Location" + " WHERE Location=?",
                    true, location);

            return result;
        }

        protected override void SaveData(DataSet ds)
        {
            DataTable table = ds.Tables["Location"];

            try
            {
                myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM Location");
            }
            catch (PrimaryKeyException ex)
            {
                // Rows[0] is the entity's location row, so its code names the duplicate in the
                // message.
                string detail = table.Rows[0]["Location"].ToString();
                throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, detail),
                        "", ex);
            }
            catch (DBConcurrencyException ex)
            {
                // Reported to the user as a row that was updated or deleted after it was loaded.
                throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
            }

        }

        protected override void DeleteData(string location)
        {
            try
            {
                SqlParameter locationParameter = 
                        new SqlParameter("@Location", location);

                // Balance and cost rows for the location are removed first, but only where the
                // quantity is zero, and then the location itself; rows with a nonzero quantity
                // stay. The same parameter object is passed to each statement.
                myDBSetting.ExecuteNonQuery("DELETE FROM ItemBatchBalQty WHERE Location=@Location AND BalQty=0", locationParameter);
                myDBSetting.ExecuteNonQuery("DELETE FROM ItemBalQty WHERE Location=@Location AND BalQty=0", locationParameter);
                myDBSetting.ExecuteNonQuery("DELETE FROM CSGNItemBalQty WHERE Location=@Location AND BalQty=0", locationParameter);
                myDBSetting.ExecuteNonQuery("DELETE FROM UTDStockCost WHERE Location=@Location AND UTDQty=0", locationParameter);
                myDBSetting.ExecuteNonQuery("DELETE FROM Location WHERE Location=@Location", locationParameter);
            }
            catch (DBConcurrencyException ex)
            {
                throw new DataAccessException(Localizer.GetString(BaseStringId.SystemErrorMsg_RecordNotFound), ex);
            }
            catch (MissingMasterDataException ex)
            {
                throw new StandardApplicationException(
                            Localizer.GetString(BaseStringId.ErrorMissingMasterData,
                                myDisplayName, location, DataHelper.GetDisplayName(ex.DepentByTableName)));
            }
        }

    }
}
