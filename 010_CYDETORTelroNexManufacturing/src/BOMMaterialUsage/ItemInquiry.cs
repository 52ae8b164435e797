/*
 * Looks up one item and the ItemBOM lines whose SubItemCode is that item, filling the SubItem and
 * BOMItem tables of a DataSet that the object keeps for its whole lifetime. Create returns the SQL
 * Server subclass and attaches the DBSetting that the queries need. Each QueryItem call reloads
 * both tables and returns the same DataSet that ResultDataSet exposes.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.BOMMaterialUsage {
	public class ItemInquiry {

		protected DBSetting myDBSetting;		
		protected DataSet myResultDataSet;

		public DataSet ResultDataSet {
			get { return myResultDataSet; }
		}
		
		protected ItemInquiry() {
       		myResultDataSet = new DataSet();
		}

		public static ItemInquiry Create(DBSetting dbSetting) {
			ItemInquiry entity = null;
			if (dbSetting.ServerType == DBServerType.SQL) {
				entity = new ItemInquirySql();
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			entity.myDBSetting = dbSetting;
			return entity;
		}

		public virtual DataSet QueryItem(string itemCode) { return null; }
	}
	
	class ItemInquirySql : ItemInquiry {
		public override DataSet QueryItem(string itemCode) {
			string sqlSubItem = "";
			string sqlBOMItem = "";
			// An empty code means no item was chosen. Both queries then use the first SubItemCode
			// the server returns from ItemBOM, with no ordering, in place of a parameter.
			if (itemCode == "") {
				sqlSubItem = "SELECT ItemCode, Description, Desc2, ItemGroup, ItemType FROM Item WHERE ItemCode = (SELECT top 1 SubItemCode FROM ItemBOM)";
				sqlBOMItem = "SELECT s.ItemCode, s.Qty, i.Description As ItemDesc, i.Desc2 As ItemDesc2, i.ItemGroup AS ItemGroup, i.ItemType AS ItemType FROM ItemBOM s INNER JOIN Item i ON i.ItemCode = s.ItemCode WHERE s.SubItemCode = (SELECT top 1 SubItemCode FROM ItemBOM)";
			} else {
				sqlSubItem = "SELECT ItemCode, Description, Desc2, ItemGroup, ItemType FROM Item WHERE ItemCode = @ItemCode";
				sqlBOMItem = "SELECT s.ItemCode, s.Qty, i.Description As ItemDesc, i.Desc2 As ItemDesc2, i.ItemGroup AS ItemGroup, i.ItemType AS ItemType FROM ItemBOM s INNER JOIN Item i ON i.ItemCode = s.ItemCode WHERE s.SubItemCode = @ItemCode";
            }
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);            
			// The tables are cleared rather than removed, so they keep their columns and Fill does
			// not append to the rows from the last call.
			if (myResultDataSet.Tables.Contains("SubItem")) myResultDataSet.Tables["SubItem"].Clear();
			if (myResultDataSet.Tables.Contains("BOMItem")) myResultDataSet.Tables["BOMItem"].Clear();
			try {
				conn.Open();
				SqlCommand cmd = new SqlCommand(sqlSubItem, conn);
				cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				if (itemCode != "") {
					adapter.SelectCommand.Parameters.Add("@ItemCode", SqlDbType.NVarChar, 30).Value = itemCode;
				}
				adapter.Fill(myResultDataSet, "SubItem");

				// The same command object is reused, so the @ItemCode parameter added above also
				// serves the BOM query.
				cmd.CommandText = sqlBOMItem;
				SqlDataAdapter bomItemAdapter = new SqlDataAdapter(cmd);
				bomItemAdapter.Fill(myResultDataSet, "BOMItem");
			}
			catch (SqlException ex) {
				// A SQL error is passed to DataError and not rethrown here, so the caller can
				// still get the DataSet back, possibly with cleared tables.
				DataError.HandleSqlException(ex);
			}
			finally {
				conn.Close();
				conn.Dispose();
			}
			return this.myResultDataSet;
		}
	}
}
