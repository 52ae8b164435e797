/*
 * Holds the sales and purchase agent lists the user may see and turns them into membership checks
 * and SQL WHERE fragments. Create sets the settings and user, then calls LoadData, which fills the
 * flags and arrays. When a filter is off, every agent is valid and each builder returns an empty
 * string; when it is on with no agents, the builders return " 1=0 " so nothing matches. Fragments
 * come in three forms: a SqlParameter list, parameters added to an IDbCommand, or one LIST2
 * parameter holding the whole list.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Misc;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Common
{
	public class FilterByAgent
	{
		protected DBSetting		myDBSetting;
		protected string		myUserID;
		protected bool			myEnableSalesFilter;
		protected bool			myEnablePurchaseFilter;
        /// <summary>
        /// Read only when the matching flag is on, so they must be non-null whenever that filter is
        /// enabled.
        /// </summary>
        protected string[]      myArrSalesAgent;
        protected string[]      myArrPurchaseAgent;

		internal	FilterByAgent()
		{
		}

		/// <summary>
		/// Only the SQL server type is accepted; any other throws ArgumentException before anything
		/// is loaded.
		/// </summary>
		public static FilterByAgent	Create(DBSetting	dbSetting, string userID)
		{
			FilterByAgent		filterByAgent;

			if (dbSetting.ServerType == DBServerType.SQL)
				filterByAgent = new FilterByAgentSQL();
			else
				throw new System.ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");

			filterByAgent.myDBSetting = dbSetting;
			filterByAgent.myUserID = userID;
			filterByAgent.LoadData();
			
			return filterByAgent;
		}

		/// <summary>
		/// The base does nothing here, so a base instance keeps both filters off and every agent
		/// passes.
		/// </summary>
		protected virtual void LoadData()
		{
		}

		public bool EnableSalesFilter { get { return myEnableSalesFilter; } }
		public bool EnablePurchaseFilter { get { return myEnablePurchaseFilter; } }

		/// <summary>
		/// Compares ignoring case, so "ab" matches "AB"; with the filter off every code passes.
		/// </summary>
		public bool	IsValidSalesAgent(string agentCode)
		{
			if (!myEnableSalesFilter)
				return true;

			foreach (string validAgentCode in myArrSalesAgent)
			{
				if (string.Compare(agentCode, validAgentCode, true) == 0)
					return true;
			}
			
			return false;
		}

		public bool	IsValidPurchaseAgent(string agentCode)
		{
			if (!myEnablePurchaseFilter)
				return true;
			
			foreach (string validAgentCode in myArrPurchaseAgent)
			{
				if (string.Compare(agentCode, validAgentCode, true) == 0)
					return true;
			}
			
			return false;
		}

		/// <summary>
		/// The base version returns false for every code.
		/// </summary>
		public virtual bool	IsValidDebtorCode(string debtorCode)
		{
			return false;
		}
		
		public virtual bool	IsValidCreditorCode(string creditorCode)
		{
			return false;
		}

		public string BuildSalesAgentSQL(string salesAgentColumnName, List<SqlParameter> sqlParams)
		{                
			StringBuilder sb = new StringBuilder(256);

			if (! myEnableSalesFilter)
				return sb.ToString();
			
			if (myArrSalesAgent.Length == 0)
				sb.Append(" 1=0 ");
			else
			{
				sb.AppendFormat(" {0} IN (", salesAgentColumnName);

				int paramID = 0;
				foreach (string agent in myArrSalesAgent)
				{
					if (paramID > 0)
						sb.Append(",");

					string paramName = "@sagent" + paramID.ToString();
					paramID++;

					sb.Append(paramName);

					SqlParameter sqlParam = new SqlParameter(paramName, agent);
					sqlParams.Add(sqlParam);
				}

				sb.Append(")");
			}

			return sb.ToString();
		}

        /// <summary>
        /// Uses the default column name "SalesAgent".
        /// </summary>
        public string BuildSalesAgentSQL(IDbCommand cmd)
        {
            return this.BuildSalesAgentSQL(cmd, "SalesAgent");
        }

        /// <summary>
        /// Same text as the list-based overload, but each parameter is created through the command
        /// so it suits any IDbCommand provider.
        /// </summary>
        public string BuildSalesAgentSQL(IDbCommand cmd, string salesAgentColumnName)
        {                
            string sql = "";

            if (!myEnableSalesFilter)
                return sql;

            if (myArrSalesAgent.Length == 0)
                sql = " 1=0 ";
            else
            {
                sql = string.Format(" {0} IN (", salesAgentColumnName);

                int paramID = 0;
                foreach (string agent in myArrSalesAgent)
                {
                    if (paramID > 0)
                        sql += ",";

                    string paramName = "@sagent" + paramID.ToString();
                    paramID++;

                    sql += paramName;

                    IDbDataParameter param = cmd.CreateParameter();
                    param.Value = agent;
                    param.ParameterName = paramName;
                    cmd.Parameters.Add(param);
                }

                sql += ")";
            }

            return sql;
        }
        public string BuildSalesAgentSQLWithList2(string salesAgentColumnName, string list2paramName, out string list2String)
        {
            if (list2paramName == null)
                throw new System.ArgumentNullException("list2paramName");

            if (list2paramName.Length == 0)
                throw new System.ArgumentException("list2paramName is empty", list2paramName);

            string sql = "";
            list2String = "";
            
            if (!myEnableSalesFilter)
                return sql;

            if (myArrSalesAgent.Length == 0)
                sql = " 1=0 ";
            else
            {
                if (list2paramName[0] != '@' && list2paramName != "?")
                    list2paramName = "@" + list2paramName;

                sql = string.Format("{0} IN (SELECT * FROM LIST2({1}))", salesAgentColumnName, list2paramName);

                list2String = StringHelper.ToList2String(this.myArrSalesAgent);
            }

            return sql;
        }

		public string BuildPurchaseAgentSQL(string purchaseAgentColumnName, List<SqlParameter> sqlParams)
		{
			StringBuilder sb = new StringBuilder(256);

			if (! myEnablePurchaseFilter)
				return sb.ToString();
			
			if (myArrPurchaseAgent.Length == 0)
				sb.Append(" 1=0 ");
			else
			{
				sb.AppendFormat(" {0} IN (", purchaseAgentColumnName);

				int paramID = 0;
				foreach (string agent in myArrPurchaseAgent)
				{
					if (paramID > 0)
						sb.Append(",");

					string paramName = "@pagent" + paramID.ToString();
					paramID++;

					sb.Append(paramName);

					SqlParameter sqlParam = new SqlParameter(paramName, agent);
					sqlParams.Add(sqlParam);
				}

				sb.Append(")");
			}

			return sb.ToString();
		}

        /// <summary>
        /// Uses the default column name "PurchaseAgent".
        /// </summary>
        public string BuildPurchaseAgentSQL(IDbCommand cmd)
        {
            return this.BuildPurchaseAgentSQL(cmd, "PurchaseAgent");
        }

        public string BuildPurchaseAgentSQL(IDbCommand cmd, string purchaseAgentColumnName)
        {
            string sql = "";

            if (!myEnablePurchaseFilter)
                return sql;

            if (myArrPurchaseAgent.Length == 0)
                sql = " 1=0 ";
            else
            {
                sql = string.Format(" {0} IN (", purchaseAgentColumnName);

                int paramID = 0;
                foreach (string agent in myArrPurchaseAgent)
                {
                    if (paramID > 0)
                        sql += ",";

                    string paramName = "@pagent" + paramID.ToString();
                    paramID++;

                    sql += paramName;

                    IDbDataParameter param = cmd.CreateParameter();
                    param.Value = agent;
                    param.ParameterName = paramName;
                    cmd.Parameters.Add(param);
                }

                sql += ")";
            }

            return sql;
        }

        /// <summary>
        /// Purchase counterpart of BuildSalesAgentSQLWithList2, with the same name checks and '@'
        /// prefixing.
        /// </summary>
        public string BuildPurchaseAgentSQLWithList2(string purchaseAgentColumnName, string list2paramName, out string list2String)
        {
            if (list2paramName == null)
                throw new System.ArgumentNullException("list2paramName");

            if (list2paramName.Length == 0)
                throw new System.ArgumentException("list2paramName is empty", list2paramName);

            string sql = "";
            list2String = "";

            if (!myEnablePurchaseFilter)
                return sql;

            if (myArrPurchaseAgent.Length == 0)
                sql = " 1=0 ";
            else
            {
                if (list2paramName[0] != '@' && list2paramName != "?")
                    list2paramName = "@" + list2paramName;

                sql = string.Format("{0} IN (SELECT * FROM LIST2({1}))", purchaseAgentColumnName, list2paramName);

                list2String = StringHelper.ToList2String(this.myArrPurchaseAgent);
            }

            return sql;
        }
	}
}
