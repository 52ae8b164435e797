using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Common
{
	/// <summary>
	/// Agent filters of a user as Users Maintenance keeps them: the FilterBySalesAgent and
	/// FilterByPurchaseAgent flags of Users, and the allowed agents in UsersSalesAgent and
	/// UsersPurchaseAgent. A debtor (creditor) is valid when its sales (purchase) agent is allowed.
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
			DataRow row = myDBSetting.GetFirstDataRow("SELECT FilterBySalesAgent, FilterByPurchaseAgent FROM Users WHERE UserID=?", myUserID);
			if (row != null)
			{
				myEnableSalesFilter = CYDETOR.Data.Convert.TextToBoolean(row["FilterBySalesAgent"]);
				myEnablePurchaseFilter = CYDETOR.Data.Convert.TextToBoolean(row["FilterByPurchaseAgent"]);
			}
			myArrSalesAgent = LoadAgents("SELECT SalesAgent FROM UsersSalesAgent WHERE UserID=?");
			myArrPurchaseAgent = LoadAgents("SELECT PurchaseAgent FROM UsersPurchaseAgent WHERE UserID=?");
		}

		private string[] LoadAgents(string sql)
		{
			List<string> agents = new List<string>();
			foreach (DataRow row in myDBSetting.GetDataTable(sql, false, myUserID).Rows)
				agents.Add(row[0].ToString());
			return agents.ToArray();
		}

		public override bool IsValidDebtorCode(string debtorCode)
		{
			if (!myEnableSalesFilter)
				return true;
			object agent = myDBSetting.ExecuteScalar("SELECT SalesAgent FROM Debtor WHERE AccNo=?", debtorCode);
			return agent != null && IsValidSalesAgent(agent.ToString());
		}

		public override bool IsValidCreditorCode(string creditorCode)
		{
			if (!myEnablePurchaseFilter)
				return true;
			object agent = myDBSetting.ExecuteScalar("SELECT PurchaseAgent FROM Creditor WHERE AccNo=?", creditorCode);
			return agent != null && IsValidPurchaseAgent(agent.ToString());
		}
	}
}
