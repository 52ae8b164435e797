/*
 * Bundles what is needed to find an item's up-to-date cost: item code, UOM, location, an optional
 * batch number and a cutoff date, together with a StockHelper and the item's costing method.
 * Instances come from the static Create, which picks a server-specific subclass by
 * DBSetting.ServerType and then fills the protected fields. Only DBServerType.SQL is handled; any
 * other type raises ArgumentException. The base GetMostRecentlyCost overloads return a default
 * value, so real lookups come from the subclass overrides, which use the two SQL constants defined
 * here.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock
{
	/// <summary>
	/// General setting parameter for calculating UTD cost.
	/// </summary>
	public class UTDCostHelper
	{
		protected DBSetting myDBSetting;

		protected string myLocation;
		protected string myItemCode;
		protected string myUOM;
		protected Object myBatchNo;
		protected DateTime myDate;

		protected CostingMethod myCostingMethod;
		protected StockHelper myHelper;

		#region SQL Statement
		protected const string LoadStockDTLMostRecentlyCostSQL = @"SELECT InputCost FROM StockDTL WHERE ItemCode=@ItemCode AND UOM=@UOM AND Location=@Location AND BatchNo IS NULL AND DocDate<=@DocDate AND Qty>0 AND DocType<>'CN' AND DocType<>'DR'";
		protected const string LoadStockDTLMostRecentlyCostWithBatchNoSQL = @"SELECT InputCost FROM StockDTL WHERE ItemCode=@ItemCode AND UOM=@UOM AND Location=@Location AND BatchNo=@BatchNo AND DocDate<=@DocDate AND Qty>0 AND DocType<>'CN' AND DocType<>'DR'";
		#endregion

		#region Create UTD Cost Helper
		public static UTDCostHelper Create(DBSetting dbSetting, string itemCode, string UOM, string location, object batchNo, DateTime date, StockHelper helper, CostingMethod costingMethod)
		{
			UTDCostHelper setting;
			switch (dbSetting.ServerType)
			{
				case DBServerType.SQL:
					setting = new UTDCostHelperSQL();
					break;
				default:
					throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
			}
			
			setting.myDBSetting = dbSetting;
			setting.myLocation = location;
			setting.myItemCode = itemCode;
			setting.myUOM = UOM;
			setting.myBatchNo = batchNo;
			setting.myDate = date;
			setting.myHelper = helper;
			setting.myCostingMethod = setting.myHelper.GetCostingMethod(itemCode);
			return setting;
		}
		
		public static UTDCostHelper Create(DBSetting dbSetting, string itemCode, string UOM, string location, object batchNo, DateTime date)
		{
			StockHelper helper = StockHelper.Create(dbSetting);
			return Create(dbSetting, itemCode, UOM, location, batchNo, date, helper, helper.GetCostingMethod(itemCode));
		}
		#endregion
		
		#region public property
		public string Location
		{
			get { return myLocation; }
		}
		
		public string ItemCode
		{
			get { return myItemCode; }
		}
		
		public string UOM
		{
			get { return myUOM; }
		}
		
		public object BatchNo
		{
			get { return myBatchNo; }
		}

		public DateTime Date
		{
			get { return myDate; }
		}

		public CostingMethod CostingMethod
		{
			get { return myCostingMethod; }
		}
		#endregion

		public virtual MostRecentlyCost GetMostRecentlyCost()
		{
			return default(MostRecentlyCost);
		}

		public virtual MostRecentlyCost GetMostRecentlyCost(long dtlKey)
		{
			return default(MostRecentlyCost);
		}
	}
}
