/*
 * Fills the cached GLMast, Project and Dept tables of GL from SQL Server. It also answers the
 * account questions that go straight to the database: foreign-currency accounts, debtor and
 * creditor links, and keyword search.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL
{
    using Data = CYDETOR.Data;
	public class GLSQL:GL
	{
        protected override void LoadGLMast()
        {
            // Clearing first makes a reload replace the cached rows instead of adding to them.
            myDataTableGLMast.Clear();
            myDBSetting.LoadDataTable(myDataTableGLMast, "SELECT * FROM GLMast", true);
        }

        protected override void LoadProject()
        {
            myDataTableProject.Clear();
            myDBSetting.LoadDataTable(myDataTableProject, "SELECT * FROM Project", true);
        }

        protected override void LoadDept()
		{
			myDataTableDept.Clear();
            myDBSetting.LoadDataTable(myDataTableDept, "SELECT * FROM Dept", true);
		}

        protected override bool CheckHasForeignAccount()
        {
            // True when any account's CurrencyCode differs from the local currency in
            // GeneralSetting.
            return Data.Convert.ToInt32(myDBSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM GLMast WHERE CurrencyCode<>@LocalCurrencyCode",
                new SqlParameter("@LocalCurrencyCode", GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode))) > 0;
        }

        /// <summary>
        /// True when at least one Debtor row uses this account number.
        /// </summary>
        public override bool IsDebtorAccNo(string accNo)
        {
            return Data.Convert.ToInt32(myDBSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM Debtor WHERE AccNo=@AccNo",
                new SqlParameter("@AccNo", accNo))) > 0;
        }

        public override bool IsCreditorAccNo(string accNo)
        {
            return Data.Convert.ToInt32(myDBSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM Creditor WHERE AccNo=@AccNo",
                new SqlParameter("@AccNo", accNo))) > 0;
        }

        /// <summary>
        /// The keyword is a parameter wrapped in % on the server, so an empty keyword matches every
        /// row with a non-null value in a searched column, and a % or _ inside it acts as a
        /// wildcard. With searchBranch, branches whose code or name match are joined to their
        /// GLMast rows; otherwise AccNo, Description and Desc2 are searched.
        /// </summary>
        public override DataTable SearchAccounts(string keyword, bool searchBranch)
        {
            if (searchBranch)
            {
                string sql = 
@"SELECT B.*, A.BranchCode, A.BranchName FROM Branch A, GLMast B
WHERE (A.AccNo=B.AccNo) AND ((A.BranchCode LIKE '%' + @keyword + '%') OR (A.BranchName LIKE '%' + @keyword + '%'))";

                return myDBSetting.GetDataTable(sql, false, new SqlParameter("@keyword", keyword));
            }
            else
            {
                string sql =
@"SELECT * FROM GLMAST WHERE (AccNo LIKE '%' + @keyword + '%') OR
    (Description LIKE '%' + @keyword + '%') OR (Desc2 LIKE '%' + @keyword + '%')";

                return myDBSetting.GetDataTable(sql, false, new SqlParameter("@keyword", keyword));
            }
        }

	}
}
