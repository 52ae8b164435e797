/*
 * Loads and saves how account types are ordered and grouped for the financial report, for either
 * balance-sheet or non-balance-sheet types. Create picks the subclass for the database type and
 * gives it the connection setting. Load then builds an editable table, and Save writes that
 * table's edits back after the caller has changed it. Only the SQL server type has an
 * implementation; the base Load returns null and the base Save does nothing.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
	/// <summary>
	/// Summary description for SetAccountGroup.
	/// </summary>
	public class SetAccountGroup
	{
		protected CYDETOR.Data.DBSetting myDBSetting;

		public static SetAccountGroup Create(CYDETOR.Data.DBSetting dbSetting)
		{
			SetAccountGroup ag;
			// Any server type other than SQL is rejected here, so Create only ever returns the SQL
			// subclass.
			if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
				ag = new SetAccountGroup.SetAccountGroupSQL();
			else
				throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
			ag.myDBSetting = dbSetting;
			return ag;
		}

		public virtual DataTable Load(SetAccountGroupType ty)
		{
			return null;
		}

		public virtual void Save(DataTable table)
		{
		}

		public class SetAccountGroupSQL : SetAccountGroup
		{
			public override DataTable Load(SetAccountGroupType ty)
			{
				string isBSType;
				// AccType.IsBSType is stored as 'T' or 'F'; the BS choice selects 'T'.
				if (ty == SetAccountGroupType.BS)
					isBSType = "T";
				else
					isBSType = "F";

				string sql = "SELECT A.*, B.Description FROM AccGroup A, AccType B WHERE A.AccType=B.AccType AND B.IsBSType='" + isBSType + "' ORDER BY A.Seq";
				DataTable accGroupTable = myDBSetting.GetDataTable(sql, false);
				int c = 1;
				// The renumbering makes the sequence run from 1 with no gaps: stored Seq values 2,
				// 5, 9 become 1, 2, 3.
				foreach (DataRow row in accGroupTable.Rows) // update all the seq No. (in case sequence is missing)
				{
					if (CYDETOR.Data.Convert.ToInt32(row["Seq"]) != c)
						row["Seq"] = c;
					c++;
				}

				// Account types of the same kind that have no AccGroup row yet are appended after
				// the existing rows, and the count continues. With three groups and two such
				// types, the new rows get Seq 4 and 5.
				sql = string.Format("SELECT AccType, Description FROM AccType WHERE IsBSType='{0}' AND AccType NOT IN (SELECT AccType FROM AccGroup)", isBSType);
				DataTable tempTable = myDBSetting.GetDataTable(sql, false);
				foreach (DataRow row in tempTable.Rows)
				{
					DataRow newRow = accGroupTable.NewRow();
					newRow["Seq"] = c;
					newRow["AccType"] = row["AccType"];
					newRow["Description"] = row["Description"];
					// New rows get defaults: a credit normal balance, level 1, and group AS for
					// balance-sheet types or NP otherwise.
					newRow["NormalBalance"] = "C";
					newRow["Level"] = 1;
					if (ty == SetAccountGroupType.BS)
						newRow["Group"] = "AS";
					else
						newRow["Group"] = "NP";
					accGroupTable.Rows.Add(newRow);
					c++;
				}

				return accGroupTable;
			}

			public override void Save(DataTable table)
			{
				using (CYDETOR.Data.DBSetting dbSetting = myDBSetting.StartTransaction())
				{
					// Only modified and added rows are written, all in one transaction that is
					// committed after both passes.
					DataTable modifiedTable = table.GetChanges(DataRowState.Modified);
					if (modifiedTable != null && modifiedTable.Rows.Count > 0)
					{
						foreach (DataRow row in modifiedTable.Rows)
						{
							// The row is found by its original AccType, while the other columns
							// take their current values.
							string sql = "UPDATE AccGroup SET Seq=?, NormalBalance=?, [Group]=?, Level=? WHERE AccType=?";
							dbSetting.ExecuteNonQuery(sql, CYDETOR.Data.Convert.ToInt32(row["Seq", DataRowVersion.Current]),
															row["NormalBalance", DataRowVersion.Current].ToString(),
															row["Group", DataRowVersion.Current].ToString(),
															row["Level"],
															row["AccType", DataRowVersion.Original].ToString());
						}
					}
					modifiedTable = table.GetChanges(DataRowState.Added);
					if (modifiedTable != null && modifiedTable.Rows.Count > 0)
					{
						foreach (DataRow row in modifiedTable.Rows)
						{
							string sql = "INSERT INTO AccGroup (Seq, AccType, NormalBalance, [Group], Level) VALUES (?, ?, ?, ?, ?)";
							dbSetting.ExecuteNonQuery(sql, CYDETOR.Data.Convert.ToInt32(row["Seq"]), row["AccType"].ToString(),
															row["NormalBalance"].ToString(),
															row["Group"].ToString(),
															row["Level"]);
						}
					}
					dbSetting.Commit();
				}
			}
		}
	}
}
