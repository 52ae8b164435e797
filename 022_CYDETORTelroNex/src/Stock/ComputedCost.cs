/*
 * Holds the result of a cost computation: a cost type, an adjusted cost, a total cost and an
 * optional table of FIFO cost layers. FIFOTable stays null until AddFIFOCost first runs. That call
 * creates the table through CreateFIFOTable, and each call appends one row in Qty, Cost, CostType
 * order.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Stock
{
	public class ComputedCost
	{
		private CostType myCostType;
		private decimal myAdjustedCost;
		private decimal myTotalCost;
		
		private DataTable myFIFOTable;

		#region public property
		public CostType CostType
		{
			get { return myCostType; }
			set { myCostType = value; }
		}
		
		public decimal AdjustedCost
		{
			get { return myAdjustedCost; }
			set { myAdjustedCost = value; }
		}
		
		public decimal TotalCost
		{
			get { return myTotalCost; }
			set { myTotalCost = value; }
		}
		
		public DataTable FIFOTable
		{
			get { return myFIFOTable; }
		}
		#endregion
		
		public void AddFIFOCost(decimal qty, decimal cost, string costType)
		{
			if (myFIFOTable == null)
				myFIFOTable = CreateFIFOTable();
			myFIFOTable.Rows.Add(new object[] {qty, cost, costType});
		}
		
		/// <summary>
		/// Public and static so callers can build an empty table with the same three-column schema
		/// without a ComputedCost instance.
		/// </summary>
		public static DataTable CreateFIFOTable()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Qty", Type.GetType("System.Decimal"));
			table.Columns.Add("Cost", Type.GetType("System.Decimal"));
			table.Columns.Add("CostType", typeof(string));
			return table;
		}
	}
}
