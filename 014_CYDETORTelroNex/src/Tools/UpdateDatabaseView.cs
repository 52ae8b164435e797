/*
 * Keeps a process-wide list of update-view listeners and builds a server-specific view updater
 * from a database setting. Create picks the updater type and stores the setting, and
 * IsTableAffected checks given table names against the stored affected-table list, treating a
 * missing or empty list as affecting every table.
 */
using System;
using System.Collections;

using CYDETOR.Data;


namespace CYDETOR.TelroNex.Tools
{
	public class UpdateDatabaseView
	{
		/// <summary>
		/// Shared by all instances and created on the first AddListener call; a listener already in
		/// the list is not added again.
		/// </summary>
		internal static ArrayList myListenerList;

		protected DBSetting myDBSetting;
    protected DBSetting newDBSetting;
		protected string[] myAffectedTables;
		
		public static void AddListener(UpdateDatabaseViewDelegate listener)
		{
			if (myListenerList == null)
			{
				myListenerList = new ArrayList();
			}
			if (myListenerList.IndexOf(listener) < 0)
			{
				myListenerList.Add(listener);
			}
		}

		public static void RemoveListener(UpdateDatabaseViewDelegate listener)
		{
			if (myListenerList == null)
			{
				return;
			}
			myListenerList.Remove(listener);
		}

		public static UpdateDatabaseView Create(DBSetting dbSetting)
		{
			UpdateDatabaseView updateDatabaseView = null;
			// Only SQL Server settings produce an updater; any other server type goes to the
			// setting's exception helper.
			if (dbSetting.ServerType == DBServerType.SQLServer)
			{
        updateDatabaseView = new UpdateDatabaseViewSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			updateDatabaseView.myDBSetting = dbSetting;
			return updateDatabaseView;
		}

		public bool IsTableAffected(params string[] tableNames)
		{
			// Null or empty means every table counts as affected.
			if (this.myAffectedTables == null || this.myAffectedTables.Length == 0)
			{
				return true;
			}
			foreach (string affectedTable in this.myAffectedTables)
			{
				foreach (string givenTableName in tableNames)
				{
					// The comparison ignores case, so "Orders" matches "ORDERS".
					if (string.Compare(affectedTable, givenTableName, true) == 0)
					{
						return true;
					}
				}
			}
			return false;
		}

		public bool IsTableAffected(string tableName)
		{
			return this.IsTableAffected(new string[]
			{
				tableName
			});
		}

		public virtual void ExecuteDDL(string sql)
		{
		}

		public virtual void DropView(string viewName)
		{
		}

    protected string GetUDFSQLColumns(string prefix, string tableName)
    {
      return new CYDETOR.TelroNex.UDF.UDFUtil(this.newDBSetting).GetUDFSQLColumns(prefix, tableName);
    }

    public virtual void Update(string[] affectedTables)
    {
    }

	}
}
