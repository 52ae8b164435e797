/*
 * Recomputes FinishGoodCost in bulk for every BOM matched by a criteria object and saves each
 * master row. UpdateBOMCost loads the data, stores the method and runs the standard or up-to-date
 * pass. Each pass runs in a transaction, saves a row, then hands its ItemCode through
 * myMultiLevelItemCode to CalculateMultiLevelItem, which loads a further BOM set for that item and
 * runs the same pass on it. After each master row, progress goes out through UpdateProgressEvent;
 * it is called without a null check, so it must be set first.
 */
using System;
using System.Data;
using CYDETOR ;
using CYDETOR.TelroNex.Stock ;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data ;
using CYDETOR.TelroNex.Controls ;
using System.Windows.Forms ;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.Item
{
	public class UpdateItemBOMCost
	{
		public const string SubItemBomTableName = "SubItemBomTable";
		public const string ItemBomTableName = "ItemBomTable";
		public const string RelationName="ItemBomRelation";

		private UpdateItemBOMCostcsDataAccess myUpdateItemBOMCostcsDataAccess;
		private DBSetting myDBSetting;
		private StockHelper myStockHelper ;

		private DataSet myDataSet;
		private DataSet myMultiLevelDataSet;
		
		/// <summary>
		/// Set only by UpdateBOMCost and read by CalculateMultiLevelItem, so calling a Calculate
		/// method directly before UpdateBOMCost leaves nested passes on this field's default value.
		/// </summary>
		private UpdateItemBOMCostMethod myUpdateItemBOMCostMethod;
		
		public delegate void UpdateProgressDelegate(int totalCount, int currentCount);

		protected UpdateProgressDelegate myUpdateProgress;
		public UpdateProgressDelegate UpdateProgressEvent
		{
			get{return myUpdateProgress;}
			set{myUpdateProgress = value;}
		}

		public DataSet dsItemBOM
		{
			get {return myDataSet;}
			set {myDataSet=value;}
		}

		/// <summary>
		/// Holds the item code of the master row saved most recently. It is set just before each
		/// save so CalculateMultiLevelItem reads the right code, and nested passes overwrite it.
		/// </summary>
		private string myMultiLevelItemCode= "";

		public UpdateItemBOMCost(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myUpdateItemBOMCostcsDataAccess=UpdateItemBOMCostcsDataAccess.Create(myDBSetting);
			myStockHelper = CYDETOR.TelroNex.Stock.StockHelper.Create(myDBSetting);
		}

		public void UpdateBOMCost(UpdateItemBOMCostMethod method,UpdateItemBOMCostCriteria criteria)
		{
			myDataSet=myUpdateItemBOMCostcsDataAccess.LoadData(criteria);
			myUpdateItemBOMCostMethod = method;
			if (method == UpdateItemBOMCostMethod.StandardCost)
			{
				CalculateStandardCost(myDataSet);
			}
			else if (method == UpdateItemBOMCostMethod.UpToDateCost)
			{
				CalculateUpToDateCost(myDataSet);
			}
		}
	
		/// <summary>
		/// For each master row, the cost is AssemblyCost plus, for each of its detail rows with a
		/// SubItemCode, up-to-date unit cost times Qty plus OverheadCost. Returns the cost of the
		/// last master row processed, or 0 when there are none.
		/// </summary>
		public decimal CalculateUpToDateCost(DataSet dsItemBOM)
		{
			decimal cost=0.0m;
			int currentCount = 0;
			DataTable masterDataTable = dsItemBOM.Tables[ItemBomTableName] ;
			//First Begin Transaction Here
			DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {

                foreach (DataRow masterRow in masterDataTable.Rows)
                {
                    cost = Convert.ToDecimal(masterRow["AssemblyCost"]);
                    foreach (DataRow detailRow in dsItemBOM.Tables[SubItemBomTableName].Select("ItemCode = '" + StringHelper.ToSingleQuoteString(masterRow["ItemCode"].ToString()) + "'"))
                    {
                        if (detailRow["SubItemCode"].ToString().Length != 0)
                        {
                            cost += myStockHelper.GetUpToDateUnitCost(detailRow["SubItemCode"].ToString(), Convert.ToDecimal(detailRow["Qty"]), DateTime.Today) * Convert.ToDecimal(detailRow["Qty"]);
                            cost += Convert.ToDecimal(detailRow["OverheadCost"]);
                        }
                    }

                    masterRow.BeginEdit();
                    myMultiLevelItemCode = masterRow["ItemCode"].ToString();
                    masterRow["FinishGoodCost"] = cost;
                    masterRow.EndEdit();
                    myUpdateItemBOMCostcsDataAccess.SaveData(masterRow);
                    CalculateMultiLevelItem(myUpdateItemBOMCostMethod) ;
                    // Reports the total number of master rows and how many are done, e.g. (5, 1)
                    // after the first of five.
                    myUpdateProgress(masterDataTable.Rows.Count, ++currentCount);
                }
                dbSetting.Commit();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
			//End Transaction Here
			return cost;
		}

		public decimal CalculateStandardCost(DataSet dsItemBOM)
		{
			string subItemCodeParam="";
			decimal cost=0.0m;
			int currentCount = 0;
			DataTable masterDataTable = dsItemBOM.Tables[ItemBomTableName] ;
			DataTable subDataTable = dsItemBOM.Tables[SubItemBomTableName];

			//First Begin Transaction Here
			DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {

                foreach (DataRow masterRow in masterDataTable.Rows)
                {

                    DataRow[] subItemBomDataRows = subDataTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(masterRow["ItemCode"].ToString()) + "'");
                    for (int i = 0; i < subItemBomDataRows.Length; i++)
                    {
                        if (subItemBomDataRows[i].RowState != DataRowState.Deleted)
                        {
                            if (subItemBomDataRows[i]["SubItemCode"].ToString().Length != 0)
                            {
                                if (subItemCodeParam.Length == 0)
                                {
                                    subItemCodeParam = "@SubItemCode" + i;
                                }
                                else
                                {
                                    subItemCodeParam = subItemCodeParam + ", " + "@SubItemCode" + i;
                                }
                            }
                        }
                    }

                    cost = Convert.ToDecimal(masterRow["AssemblyCost"]);
                    if (subItemCodeParam != "")
                    {
                        DataTable subDataTableTemp = subDataTable.Clone();
                        foreach (DataRow dr in subItemBomDataRows)
                        {
                            subDataTableTemp.ImportRow(dr);
                        }
                        DataTable result = myUpdateItemBOMCostcsDataAccess.QuerySubItemCodeCost(subItemCodeParam, subDataTableTemp);
                        foreach (DataRow subItemBOMRow in subItemBomDataRows)
                        {
                            if (subItemBOMRow["SubItemCode"].ToString().Length != 0)
                            {
                                DataRow[] itemRow = result.Select("ItemCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(subItemBOMRow["SubItemCode"].ToString()) + "'");

                                if (itemRow.Length > 0)
                                {
                                    decimal standardCost;
                                    if (itemRow[0]["Cost"] is System.DBNull)
                                    {
                                        standardCost = 0.0m;
                                    }
                                    else
                                    {
                                        standardCost = Convert.ToDecimal(itemRow[0]["Cost"]);
                                    }
                                    // A component missing from the result adds nothing, and one
                                    // with a DBNull Cost adds only its overhead.
                                    cost += standardCost * Convert.ToDecimal(subItemBOMRow["Qty"]) + Convert.ToDecimal(subItemBOMRow["OverHeadCost"]);

                                }
                            }
                        }
                    }
                    masterRow.BeginEdit();
                    myMultiLevelItemCode = masterRow["ItemCode"].ToString();
                    masterRow["FinishGoodCost"] = cost;
                    masterRow.EndEdit();
                    // Cleared here so the next master row starts a fresh parameter list.
                    subItemCodeParam = "";
                    myUpdateItemBOMCostcsDataAccess.SaveData(masterRow);
                    CalculateMultiLevelItem(myUpdateItemBOMCostMethod);
                    myUpdateProgress(masterDataTable.Rows.Count, ++currentCount);
                }
                dbSetting.Commit();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
			//End Transaction Here
			return cost;
		}

		/// <summary>
		/// The method parameter is not read; the stored myUpdateItemBOMCostMethod picks the pass.
		/// Each nested pass opens its own transaction and can reach this method again for the items
		/// it saves.
		/// </summary>
		public void CalculateMultiLevelItem(UpdateItemBOMCostMethod method) 
		{				
			myMultiLevelDataSet = myUpdateItemBOMCostcsDataAccess.MultiLevelItemDataSet(myMultiLevelItemCode);
			if (myUpdateItemBOMCostMethod == UpdateItemBOMCostMethod.StandardCost)
			{
				CalculateStandardCost(myMultiLevelDataSet);
			}
			else if (myUpdateItemBOMCostMethod == UpdateItemBOMCostMethod.UpToDateCost)
			{
				CalculateUpToDateCost(myMultiLevelDataSet);
			}
		}
	}
}
