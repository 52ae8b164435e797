/*
 * SQL implementation of the command that reads and writes only the GlobalPriceChange table,
 * filling the ? placeholders from the trailing arguments. It saves just the first table of the
 * data set, so the side tables reach the database only through the serialized Data column.
 */
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    public class GlobalPriceChangSQL : GlobalPriceChangCommand
    {
        public override DataTable LoadBrowseTable()
        {
            return myDBSetting.GetDataTable("SELECT * FROM GlobalPriceChange", true);
        }

        protected override DataSet LoadData(long docKey)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(myDBSetting.GetDataTable("SELECT * FROM GlobalPriceChange WHERE DocKey=? ", true, docKey));

            return ds;
        }

        protected override void SaveData(DataSet ds)
        {
            myDBSetting.SimpleSaveDataTable(ds.Tables[0], "SELECT * FROM GlobalPriceChange");
        }

        public override void  SetUpdated(long docKey)
        {
 	         myDBSetting.ExecuteNonQuery("UPDATE GlobalPriceChange SET Updated='T' WHERE DocKey=?", docKey);
        }
    }
}
