/*
 * Data-access base for the bulk BOM cost update, chosen by server type. Create returns an
 * UpdateItemBOMCostcsSql for SQL servers and otherwise calls ThrowServerTypeNotSupportedException.
 * The base members themselves return null or do nothing.
 */
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.Item
{
	public class UpdateItemBOMCostcsDataAccess
	{
		protected DBSetting myDBSetting;
		
		protected internal UpdateItemBOMCostcsDataAccess(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}

		public static UpdateItemBOMCostcsDataAccess Create(DBSetting dbSetting)
		{
			UpdateItemBOMCostcsDataAccess da = null;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				da = new UpdateItemBOMCostcsSql(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			return da;
		}

		public virtual DataSet LoadData(UpdateItemBOMCostCriteria criteria)
		{
			return null;
		}

		public virtual void SaveData(DataRow rowItemBOM)
		{
		}
		
		public virtual DataTable QuerySubItemCodeCost(string itemCodeList, DataTable subItemBomTable)
		{
			return null;
		}
		public virtual DataSet MultiLevelItemDataSet(string itemCode)
		{
			return null;
		}
	}
}
