/*
 * Builds a physical-count worksheet query from the caller's SQL fragments and the report criteria,
 * keeping the results in a DataSet. Create returns the SQL Server subclass,
 * InventoryPhysicalWorksheetSql, and asks DBSetting to throw for any other server type. Inquire
 * stores every fragment, the command and the criteria flags in protected fields. It then composes
 * the final SELECT over #TempInventory and calls GetItemQty last, so an override can read all of
 * that state. The base GetItemQty does nothing.
 */
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheet
{
	public class InventoryPhysicalWorksheet
	{
		protected DBSetting myDBSetting;
		/// <summary>
		/// Set again by each Inquire call and read by ReportBuilderString, so it reflects the most
		/// recent call only.
		/// </summary>
		private bool IsReportBuilder = false;
		protected DataSet myInventoryPhysicalWorksheetDataSet;
		protected string myWhereSQL;
		protected string mySelectedColSQL;
		protected string mySelectedColSQL1;
		protected string myGroupBySQL;
		protected string myJoinKeySQL;
		protected string myJoinSQL;
		protected string myBalQtySQL;
		protected string myFinalizeSQL;
		protected string myFinalSelectCol;
		protected SqlCommand myCmd;
		protected ShowUOMOption myUOMOption;
		protected bool myIncludeZeroBalance;
		protected bool myIncludeNonTransactionItem;
		protected bool myByLocation;
		public const string INVENTORYITEMQTY = "InventoryItemQty";
		public DataSet InventoryPhysicalWorksheetDataSet
		{
			get
			{
				return this.myInventoryPhysicalWorksheetDataSet;
			}
		}
		protected InventoryPhysicalWorksheet(DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
		}
		/// <summary>
		/// Only DBServerType.SQL yields an instance; for other server types the result depends on
		/// ThrowServerTypeNotSupportedException, and the local stays null if that call returns.
		/// </summary>
		public static InventoryPhysicalWorksheet Create(DBSetting dbSetting)
		{
			InventoryPhysicalWorksheet inventoryPhysicalWorksheet = null;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				inventoryPhysicalWorksheet = new InventoryPhysicalWorksheetSql(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			return inventoryPhysicalWorksheet;
		}
		/// <summary>
		/// Gives the row-limit prefix for a SELECT list: "TOP 30 " in report-builder mode,
		/// otherwise an empty string that leaves the query unlimited.
		/// </summary>
		protected string ReportBuilderString()
		{
			string result;
			if (this.IsReportBuilder)
			{
				result = "TOP 30 ";
			}
			else
			{
				result = "";
			}
			return result;
		}
		public void Inquire(SqlCommand cmd1, string SelectedColSQL, string SelectedColSQL1, string JoinSQL, string whereSQL, string GroupBySQL, string JoinKeySQL, InventoryPhysicalWorksheetCriteria criteria, bool IsReportBuilder)
		{
			this.IsReportBuilder = IsReportBuilder;
			// A fresh DataSet per call, so tables from an earlier inquiry are not carried over.
			this.myInventoryPhysicalWorksheetDataSet = new DataSet();
			this.myWhereSQL = whereSQL;
			this.mySelectedColSQL = SelectedColSQL;
			this.mySelectedColSQL1 = SelectedColSQL1;
			this.myJoinSQL = JoinSQL;
			this.myGroupBySQL = GroupBySQL;
			this.myCmd = cmd1;
			this.myUOMOption = criteria.UOMOption;
			this.myJoinKeySQL = JoinKeySQL;
			this.myIncludeZeroBalance = criteria.IncludeZeroBalance;
			this.myIncludeNonTransactionItem = criteria.IncludeNonTransactionItem;
			this.myByLocation = criteria.ByLocation;
			// Builds the row filter for the final query. Excluding both non-transaction items and
			// zero balances gives " WHERE t.AvailableQty IS NOT NULL AND t.AvailableQty<>0".
			// Excluding only zero balances gives " WHERE t.AvailableQty<>0". Including both leaves
			// it empty, so every row is returned.
			string str = "";
			if (!this.myIncludeNonTransactionItem)
			{
				str = " WHERE t.AvailableQty IS NOT NULL";
			}
			if (!this.myIncludeZeroBalance)
			{
				if (str.Length == 0)
				{
					str = " WHERE t.AvailableQty<>0";
				}
				else
				{
					str += " AND t.AvailableQty<>0";
				}
			}
			// By-location output adds b.Location to the final columns and joins vLocation on
			// t.Location. The flat layout omits both.
			if (this.myByLocation)
			{
				this.myFinalSelectCol = "b.ItemCode, b.UOM, b.ItemDesc, b.ItemDesc2, b.ItemGroup, b.ItemGroupDesc, b.ItemType, b.ItemTypeDesc, b.GroupID, b.GroupIDName, b.GroupIDDescription, b.SortID, b.Location";
				if (criteria.BatchVisible)
				{
					this.myFinalSelectCol += ", b.BatchNo";
				}
				// BalQtyAfterConsign is AvailableQty minus ConsignQty, and SQL yields NULL if
				// either is NULL. #TempInventory must already exist on the command's connection
				// when this statement runs.
				this.myFinalizeSQL = "SELECT t.*, (t.AvailableQty - t.ConsignQty) AS BalQtyAfterConsign, l.*, i.FurtherDescription AS ItemFurtherDesc FROM #TempInventory t LEFT OUTER JOIN vLocation l ON l.Location = t.Location LEFT OUTER JOIN item i ON i.ItemCode = t.ItemCode" + str;
			}
			else
			{
				this.myFinalSelectCol = "b.ItemCode, b.UOM, b.ItemDesc, b.ItemDesc2, b.ItemGroup, b.ItemGroupDesc, b.ItemType, b.ItemTypeDesc, b.GroupID, b.GroupIDName, b.GroupIDDescription, b.SortID";
				if (criteria.BatchVisible)
				{
					this.myFinalSelectCol += ", b.BatchNo";
				}
				this.myFinalizeSQL = "SELECT t.*, (t.AvailableQty - t.ConsignQty) AS BalQtyAfterConsign, i.FurtherDescription AS ItemFurtherDesc FROM #TempInventory t LEFT OUTER JOIN item i ON i.ItemCode = t.ItemCode" + str;
			}
			// Must stay the last step, because an override relies on every field assigned above.
			this.GetItemQty();
		}
		public virtual void GetItemQty()
		{
		}
	}
}
