using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Common
{
	/// <summary>
	/// FilterByAgent on SQL Server. The user's flags are the Users table's FilterBySalesAgent and
	/// FilterByPurchaseAgent (T/F text), and the agents allowed are the user's rows in
	/// UsersSalesAgent and UsersPurchaseAgent, as User Maintenance writes them. A user who is not
	/// found has both filters off.
	/// </summary>
	public class FilterByAgentSQL : FilterByAgent
	{
		internal FilterByAgentSQL()
		{
		}

		protected override void LoadData()
		{
			myEnableSalesFilter = false;
			myEnablePurchaseFilter = false;
			myArrSalesAgent = new string[0];
			myArrPurchaseAgent = new string[0];

			DataRow row = myDBSetting.GetFirstDataRow("SELECT FilterBySalesAgent, FilterByPurchaseAgent FROM Users WHERE UserID=?", myUserID);
			if (row == null)
				return;

			myEnableSalesFilter = Convert.TextToBoolean(row["FilterBySalesAgent"]);
			myEnablePurchaseFilter = Convert.TextToBoolean(row["FilterByPurchaseAgent"]);
			if (myEnableSalesFilter)
				myArrSalesAgent = LoadList("SELECT SalesAgent FROM UsersSalesAgent WHERE UserID=?");
			if (myEnablePurchaseFilter)
				myArrPurchaseAgent = LoadList("SELECT PurchaseAgent FROM UsersPurchaseAgent WHERE UserID=?");
		}

		private string[] LoadList(string sql)
		{
			DataTable table = myDBSetting.GetDataTable(sql, true, myUserID);
			string[] list = new string[table.Rows.Count];
			for (int i = 0; i < list.Length; i++)
				list[i] = table.Rows[i][0].ToString();
			return list;
		}

		/// <summary>
		/// With the sales filter on, a debtor is valid when its sales agent is one the user may see
		/// (a debtor without an agent, or not found, only when an empty agent is allowed).
		/// </summary>
		public override bool IsValidDebtorCode(string debtorCode)
		{
			if (!myEnableSalesFilter)
				return true;
			object agent = myDBSetting.ExecuteScalar("SELECT SalesAgent FROM Debtor WHERE AccNo=?", debtorCode);
			return IsValidSalesAgent(agent == null || agent == System.DBNull.Value ? "" : agent.ToString());
		}

		/// <summary>
		/// As IsValidDebtorCode, with the creditor's purchase agent and the purchase filter.
		/// </summary>
		public override bool IsValidCreditorCode(string creditorCode)
		{
			if (!myEnablePurchaseFilter)
				return true;
			object agent = myDBSetting.ExecuteScalar("SELECT PurchaseAgent FROM Creditor WHERE AccNo=?", creditorCode);
			return IsValidPurchaseAgent(agent == null || agent == System.DBNull.Value ? "" : agent.ToString());
		}
	}
}
