/*
 * Supplies the SQL Server queries for an item-opening import. It fills two DataSets from the same
 * six SELECT statements: one holds the opening rows already stored, the other serves foreign-key
 * lookups. AutoCreate inserts a missing lookup value and then reloads the lookup DataSet.
 */
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Utils;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ItemOpening
{
	public class ImportItemOpeningSQL : ImportItemOpening
	{
		private const string LoadItemOpening_Table = "SELECT * FROM ItemOpening";

		private const string LoadItemTable = "SELECT ItemCode FROM Item";

        /// <summary>
        /// The join puts each item's BaseUOM on every one of its UOM rows, so a unit can be
        /// compared with the base unit without a second lookup.
        /// </summary>
        private const string LoadItemUOMTable = "SELECT A.ItemCode, A.UOM, A.Rate, A.Cost, B.BaseUOM FROM ItemUom A INNER JOIN Item B ON A.ItemCode=B.ItemCode";

		private const string LoadLocationTable = "SELECT Location FROM Location";

		private const string LoadItemBatchTable = "SELECT ItemCode, BatchNo FROM ItemBatch";

		private const string LoadSerialNoTable = "SELECT * FROM SerialNoTrans WHERE DocType='OB'";

		/// <summary>
		/// AutoCreate fills both {0} and {1} with the table name. For Location this inserts into
		/// Location (Location, LastUpdate, IsActive), with LastUpdate set to 1.
		/// </summary>
		private const string SaveAutoCreate = "INSERT INTO {0} ({1}, LastUpdate, IsActive) VALUES (@value, 1, @active)";

		protected override int LoadItemOpeningTable()
		{
			myDBItemOpeningDataSet = new System.Data.DataSet();
            myDBSetting.LoadDataSet(myDBItemOpeningDataSet, ITEMOPENINGTABLENAME, ImportItemOpeningSQL.LoadItemOpening_Table, true);
            myDBSetting.LoadDataSet(myDBItemOpeningDataSet, ITEMTABLENAME, ImportItemOpeningSQL.LoadItemTable, true);
            myDBSetting.LoadDataSet(myDBItemOpeningDataSet, ITEMUOMTABLENAME, ImportItemOpeningSQL.LoadItemUOMTable, true);
            myDBSetting.LoadDataSet(myDBItemOpeningDataSet, LOCATIONTABLENAME, ImportItemOpeningSQL.LoadLocationTable, true);
            myDBSetting.LoadDataSet(myDBItemOpeningDataSet, ITEMBATCHTABLENAME, ImportItemOpeningSQL.LoadItemBatchTable, true);
            myDBSetting.LoadDataSet(myDBItemOpeningDataSet, SERIALNOTRANSTABLENAME, ImportItemOpeningSQL.LoadSerialNoTable, true);
			// The default view is sorted by ItemCode so rows can be found by item code through it.
			// The return value is the number of opening rows already stored, or 0 for an empty
			// table.
			myDBItemOpeningDataSet.Tables[ITEMOPENINGTABLENAME].DefaultView.Sort = "ItemCode";
			return myDBItemOpeningDataSet.Tables[ITEMOPENINGTABLENAME].Rows.Count;
		}

		/// <summary>
		/// Each call replaces the previous lookup DataSet with freshly loaded copies of all six
		/// tables.
		/// </summary>
		protected override void LoadFKTable()
		{
			myFKDataSet = new System.Data.DataSet();
            myDBSetting.LoadDataSet(myFKDataSet, ITEMOPENINGTABLENAME, ImportItemOpeningSQL.LoadItemOpening_Table, true);
            myDBSetting.LoadDataSet(myFKDataSet, ITEMTABLENAME, ImportItemOpeningSQL.LoadItemTable, true);
            myDBSetting.LoadDataSet(myFKDataSet, ITEMUOMTABLENAME, ImportItemOpeningSQL.LoadItemUOMTable, true);
            myDBSetting.LoadDataSet(myFKDataSet, LOCATIONTABLENAME, ImportItemOpeningSQL.LoadLocationTable, true);
            myDBSetting.LoadDataSet(myFKDataSet, ITEMBATCHTABLENAME, ImportItemOpeningSQL.LoadItemBatchTable, true);
            myDBSetting.LoadDataSet(myFKDataSet, SERIALNOTRANSTABLENAME, ImportItemOpeningSQL.LoadSerialNoTable, true);
		}

		protected override void AutoCreate(string tableName, string createValue)
		{
			string sql = string.Format(SaveAutoCreate, tableName, tableName);
			SqlParameter paraValue = new SqlParameter("@value", createValue);
			SqlParameter paraActive = new SqlParameter("@active", "T");
            myDBSetting.ExecuteNonQuery(sql, paraValue, paraActive);
			// The reload makes the value just inserted visible to later lookups in myFKDataSet.
			LoadFKTable();
		}
	}
}
