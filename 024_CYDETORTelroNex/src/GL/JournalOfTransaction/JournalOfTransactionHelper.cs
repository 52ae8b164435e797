/*
 * Helps reports that read GL detail lines. It builds their SQL and tidies the debit and credit
 * columns of the tables they fill. The constructor loads the account master and the set of
 * accounts that count as control accounts. ChangeToControlAccount uses both, through
 * FindControlAccount, to fold sub-ledger account rows into their control account. The static
 * methods need no instance: NormalizeRow and NormalizeDRCR net the debit and credit pairs, and the
 * GetDetailSQL overloads and GetSummarySQL return query text for callers to run.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.JournalOfTransaction
{
	/// <summary>
	/// GLDTL
	/// </summary>
	public class JournalOfTransactionHelper
	{
		private DataTable myGLMastTable;
		/// <summary>
		/// Holds only SDC or SCC accounts that are neither debtor nor creditor accounts.
		/// FindControlAccount stops its climb only at these. Rows.Find there needs both tables to
		/// have a primary key.
		/// </summary>
		private DataTable myCreDebtorControlTable;

		public JournalOfTransactionHelper(DBSetting dbSetting)
		{
			myGLMastTable = dbSetting.GetDataTable("SELECT AccNo, ParentAccNo, Description, SpecialAccType FROM GLMAST", true);
			myCreDebtorControlTable = dbSetting.GetDataTable("SELECT AccNo FROM GLMAST WHERE SpecialAccType IN ('SDC', 'SCC') AND AccNo NOT IN (SELECT AccNo FROM DEBTOR) AND AccNo NOT IN (SELECT AccNo FROM CREDITOR)", true);
		}

		public static void NormalizeRow(DataRow r, string drName, string crName)
		{
			// Nets the pair so that at most one side holds a value. For example, DR 100 and CR 30
			// become DR 70 and CR null. Equal sides leave both null.
			decimal m = Convert.ToDecimal(r[drName]) - Convert.ToDecimal(r[crName]);
			if (m > 0)
			{
				r[drName] = m;
				r[crName] = DBNull.Value;
			}
			else if (m < 0)
			{
				r[drName] = DBNull.Value;
				r[crName] = -m;
			}
			else
			{
				r[drName] = DBNull.Value;
				r[crName] = DBNull.Value;
			}
		}

		public static void NormalizeDRCR(DataTable table)
		{
			for (int i = 0; i < table.Rows.Count; i++)
			{
				DataRow r = table.Rows[i];
				NormalizeRow(r, "OrgDR", "OrgCR");
				NormalizeRow(r, "DR", "CR");
				NormalizeRow(r, "HomeDR", "HomeCR");
			}
			// Commits the rewritten values so the table no longer reports these rows as modified.
			table.AcceptChanges();
		}

		public void ChangeToControlAccount(DataTable table)
		{
			DataTable newTable = table.Clone();
			newTable.PrimaryKey = new DataColumn[] { newTable.Columns["AccNo"] };
			// Runs backwards because r.Delete can remove a newly added row from the collection,
			// which would shift later indexes in a forward loop.
			for (int i = table.Rows.Count - 1; i >= 0; i--)
			{
				DataRow r = table.Rows[i];
				string accNo = r["AccNo"].ToString();
				DataRow 控制科目 = FindControlAccount(accNo);
				if (控制科目 != null)
				{
					// newTable is keyed on AccNo, so rows for sub-accounts that share a control
					// account add into one row. Only AccNo, Description, HomeDR and HomeCR are
					// filled.
					DataRow 控制科目2 = newTable.Rows.Find(控制科目["AccNo"].ToString());
					if (控制科目2 == null)
					{
						控制科目2 = newTable.NewRow();
						控制科目2["AccNo"] = 控制科目["AccNo"];
						控制科目2["Description"] = 控制科目["Description"];
						newTable.Rows.Add(控制科目2);
					}
					decimal mBalance = Convert.ToDecimal(控制科目2["HomeDR"]) - Convert.ToDecimal(控制科目2["HomeCR"]);
					mBalance += Convert.ToDecimal(r["HomeDR"]) - Convert.ToDecimal(r["HomeCR"]);
					// A zero net is stored as HomeDR 0, unlike NormalizeRow, which leaves both
					// sides null. Example: HomeDR 500 and HomeCR 200 under one control give HomeDR
					// 300.
					if (mBalance >= 0)
					{
						控制科目2["HomeDR"] = mBalance;
						控制科目2["HomeCR"] = DBNull.Value;
					}
					else
					{
						控制科目2["HomeDR"] = DBNull.Value;
						控制科目2["HomeCR"] = -mBalance;
					}
					控制科目2.EndEdit();
					r.Delete();
				}
			}
			foreach (DataRow r in newTable.Rows)
			{
				table.ImportRow(r);
			}
			// Commits the deletions and the imported control rows together.
			table.AcceptChanges();
		}

		private DataRow FindControlAccount(string accNo)
		{
			// Climbs the ParentAccNo chain. SDR and SCR always move up. SDC and SCC return as soon
			// as the account is in myCreDebtorControlTable, and move up otherwise. Any other type,
			// or an account not in GLMAST, yields null.
			while (true)
			{
				DataRow r = myGLMastTable.Rows.Find(accNo);
				if (r == null)
					return null;
				switch (r["SpecialAccType"].ToString())
				{
					case "SDC":
					case "SCC":
						{
							if (myCreDebtorControlTable.Rows.Find(accNo) != null)
								return r;
							accNo = r["ParentAccNo"].ToString();
							break;
						}
					case "SDR":
					case "SCR":
						{
							accNo = r["ParentAccNo"].ToString();
							break;
						}
					default:
						{
							return null;
						}
				}
			}
		}

		public static string GetDetailSQL(bool showTransactionDescription, bool showProject, bool showDepartment, string sourceType, string sourceKey)
		{
			// The same query as the six-argument overload, without RefNo1 and RefNo2.
			return GetDetailSQL(showTransactionDescription, showProject, showDepartment, sourceType, sourceKey, false);
		}

		public static string GetDetailSQL(bool showTransactionDescription, bool showProject, bool showDepartment, string sourceType, string sourceKey, bool showRefNo)
		{
			string r = "SELECT A.AccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, Sum(A.HomeDR) AS HomeDR, Sum(A.HomeCR) AS HomeCR, A.TransDate, A.SourceType, A.SourceKey, A.TaxType, ABS(SUM(A.HomeDR-A.HomeCR)) AS HomeAmount";
			// Each optional column is added here and again in GROUP BY below, because every
			// non-aggregated column must be grouped. The two lists must change together.
			if (showTransactionDescription)
				r += ", A.Description";
			if (showRefNo)
				r += ", A.RefNo1, A.RefNo2";
			if (showProject)
				r += ", A.ProjNo";
			if (showDepartment)
				r += ", A.DeptNo";
			r += " FROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo)";
			// Both arguments must be non-null. sourceType filters only when sourceKey is also
			// given; with an empty sourceKey there is no WHERE at all.
			if ((sourceType.Length > 0) && (sourceKey.Length > 0))
			{
				sourceKey = sourceKey.ToUpper();
				// After uppercasing, a key containing "SELECT " is inserted as a subquery. Any
				// other key is quoted, with single quotes doubled, and passed to LIST.
				if (sourceKey.IndexOf("SELECT ") >= 0)                    
					r += " WHERE A.SourceType='" + sourceType.Replace("'", "''") + "' AND A.SourceKey IN (" + sourceKey + ")";
				else
					r += " WHERE A.SourceType='" + sourceType.Replace("'", "''") + "' AND A.SourceKey IN (SELECT * FROM LIST('" + sourceKey.Replace("'", "''") + "'))";
			}
			else if (sourceKey.Length > 0)
			{
				sourceKey = sourceKey.ToUpper();
				if (sourceKey.IndexOf("SELECT ") >= 0)
					r += " WHERE A.SourceKey IN (" + sourceKey + ")";
				else
					r += " WHERE A.SourceKey IN (SELECT * FROM LIST('" + sourceKey.Replace("'", "''") + "'))";
			}
			r += " GROUP BY A.AccNo, B.Description, B.Desc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, A.SourceType, A.SourceKey, A.TaxType";
			if (showTransactionDescription)
				r += ", A.Description";
			if (showRefNo)
				r += ", A.RefNo1, A.RefNo2";
			if (showProject)
				r += ", A.ProjNo";
			if (showDepartment)
				r += ", A.DeptNo";
			r += " ORDER BY A.SourceType, A.SourceKey";
			return r;
		}

		public static string GetDetailSQL(bool showTransactionDescription, bool showProject, bool showDepartment, string journalType, DateTime fromDate, DateTime toDate)
		{
			string r = "SELECT A.AccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, Sum(A.HomeDR) AS HomeDR, Sum(A.HomeCR) AS HomeCR, A.TransDate, A.SourceType, A.SourceKey, ABS(SUM(A.HomeDR-A.HomeCR)) AS HomeAmount, A.RefNo1, A.RefNo2";
			if (showTransactionDescription)
				r += ", A.Description";
			if (showProject)
				r += ", A.ProjNo";
			if (showDepartment)
				r += ", A.DeptNo";
			r += " FROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo)";
			// The caller must supply @JournalType, @FromDate and @ToDate. Both dates are
			// inclusive.
			r += " WHERE A.JournalType=@JournalType AND A.TransDate>=@FromDate AND A.TransDate<=@ToDate";
			r += " GROUP BY A.AccNo, B.Description, B.Desc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, A.SourceType, A.SourceKey, A.RefNo1, A.RefNo2";
			if (showTransactionDescription)
				r += ", A.Description";
			if (showProject)
				r += ", A.ProjNo";
			if (showDepartment)
				r += ", A.DeptNo";
			// Ordering by MAX of DEKey and GLDTLKey keeps groups in the order their entries were
			// stored, not by account.
			r += " ORDER BY MAX(A.DEKey), MAX(A.GLDTLKey)";
			return r;
		}

		public static string GetSummarySQL(string sourceType, string sourceKey)
		{
			// Each account's net lands on one side only: HomeDR 800 and HomeCR 500 give HomeDR 300
			// and HomeCR null, and a zero net gives null on both sides.
			string r = "SELECT A.AccNo, B.Description, CASE WHEN SUM(A.HomeDR)-SUM(A.HomeCR)>0 THEN SUM(A.HomeDR)-SUM(A.HomeCR) ELSE NULL END As HomeDR, CASE WHEN SUM(A.HomeCR)-SUM(A.HomeDR)>0 THEN SUM(A.HomeCR)-SUM(A.HomeDR) ELSE NULL END As HomeCR FROM GLDTL A, GLMAST B WHERE A.AccNo=B.AccNo";
			if ((sourceType.Length > 0) && (sourceKey.Length > 0))
			{
				sourceKey = sourceKey.ToUpper();
				if (sourceKey.IndexOf("SELECT ") >= 0)
					r += " AND A.SourceType='" + sourceType.Replace("'", "''") + "' AND A.SourceKey IN (" + sourceKey + ")";
				else
					r += " AND A.SourceType='" + sourceType.Replace("'", "''") + "' AND A.SourceKey IN (SELECT * FROM LIST('" + sourceKey.Replace("'", "''") + "'))";
			}
			else if (sourceKey.Length > 0)
			{
				sourceKey = sourceKey.ToUpper();
				if (sourceKey.IndexOf("SELECT ") >= 0)
					r += " AND A.SourceKey IN (" + sourceKey + ")";
				else if ((sourceKey.Length > 0) && (sourceKey[0] == '@'))
					r += " AND A.SourceKey IN (SELECT * FROM LIST(" + sourceKey + "))";
				else
					r += " AND A.SourceKey IN (SELECT * FROM LIST('" + sourceKey.Replace("'", "''") + "'))";
			}
			r += " GROUP BY A.AccNo, B.Description";
			return r;
		}
	}
}
