using System;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ConsolidateFR
{
	/// <summary>
	/// Data helper for report generation.
	/// </summary>
	public abstract class DataHelper 
	{
		#region GetProjects
		/// <summary>
		/// Gets projects.
		/// </summary>
		/// <returns>DataTable object</returns>
		public abstract DataTable GetProjects();
		#endregion
		
		#region GetDepartments
		/// <summary>
		/// Gets departments.
		/// </summary>
		/// <returns>DataTable object</returns>
		public abstract DataTable GetDepartments();
		#endregion
		
		#region GetBSAccGroup
		/// <summary>
		/// Gets Balance sheet account group.
		/// </summary>
		/// <returns>DataTable object</returns>
		public abstract DataTable GetBSAccGroup();
		#endregion
		
		#region GetPLAccGroup
		/// <summary>
		/// Gets profit and loss account group.
		/// </summary>
		/// <returns>DataTable object</returns>
		public abstract DataTable GetPLAccGroup();
		#endregion
		
		#region GetBudgetNames
		/// <summary>
		/// Get all available budget names.
		/// </summary>
		/// <returns>String array</returns>
		public abstract string[] GetBudgetNames();
		#endregion

		#region Create
		/// <summary>
		/// Create a DataHelper.
		/// </summary>
		/// <param name="dbSetting">DBSetting object</param>
		/// <param name="dbSetting2">Database setting</param>
		/// <returns>DataHelper object</returns>
		public static DataHelper Create(DBSetting dbSetting, DBSetting dbSetting2)
		{
			if (dbSetting == null)
			{
				// The parameter name in the exception differs from the argument name.
				throw new ArgumentNullException("setting");
			}

			if (dbSetting2 == null)
			{
				throw new ArgumentNullException("setting2");
			}

			// Only SQL Server is handled; any other server type throws here.
			switch (dbSetting.ServerType)
			{
				case DBServerType.SQL:
					return new SqlDataHelper(dbSetting, dbSetting2);
				default:
					throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
			}
		}
		#endregion
	}
}
