using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
	public abstract class DataHelper
	{
		/// <summary>
		/// Returns DataTable containing projects.
		/// </summary>
		/// <remarks>
		/// Columns: ProjNo (String), Description (String)
		/// </remarks>
		public abstract DataTable GetProjects();

		/// <summary>
		/// Returns DataTable containing departments.
		/// </summary>
		/// <remarks>
		/// Columns: DeptNo (String), Description (String)
		/// </remarks>
		public abstract DataTable GetDepartments();

		/// <summary>
		/// Balance-sheet groups are the ones with [Group] 'AS' or 'FN'.
		/// </summary>
		public abstract DataTable GetBSAccGroup();

		/// <summary>
		/// Profit-and-loss groups are all the other groups.
		/// </summary>
		public abstract DataTable GetPLAccGroup();

		public abstract string[] GetBudgetNames();

		#region Create

		/// <summary>
		/// Returns the implementation for the configured server. Only SQL Server is supported; any
		/// other type throws ArgumentException.
		/// </summary>
		public static DataHelper Create(DBSetting dbSetting)
		{
			if (dbSetting == null)
			{
				throw new ArgumentNullException("setting");
			}

			if (dbSetting.ServerType == DBServerType.SQL)
			{
				return new SqlDataHelper(dbSetting);
			}

			throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
		}

		#endregion
	}
}
