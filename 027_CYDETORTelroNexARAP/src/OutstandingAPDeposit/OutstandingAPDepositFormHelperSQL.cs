/*
 * Builds the creditor-code list for the outstanding AP deposit form, filtered by the same filters
 * the form's criteria hold. GetCreditorCode opens its own connection and, unless every creditor is
 * requested, asks GetWhereSQL for a WHERE clause. GetWhereSQL writes its filter parameters onto
 * the command it is given, so the clause and its parameter values reach the adapter together.
 */
using System.Data;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPDeposit
{
    public class OutstandingAPDepositFormHelperSQL : OutstandingAPDepositFormHelper
    {
        #region Constructor
        internal OutstandingAPDepositFormHelperSQL(CYDETOR.Data.DBSetting dbSetting)
            : base(dbSetting)
        {

        }
        #endregion

        #region Private Method
        /// <summary>
        /// Returns either an empty string or "WHERE " followed by the combined filters. The user's
        /// purchase-agent restriction is joined with AND only when at least one filter produced SQL
        /// and ShowInLocalCurrency is true; in every other case it is left out of the result.
        /// </summary>
        private string GetWhereSQL(System.Data.SqlClient.SqlCommand cmd)
        {
            CYDETOR.TelroNex.SearchFilter.SearchCriteria fs = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            fs.AddFilter(this.myCriteria.CreditorFilter);
            fs.AddFilter(this.myCriteria.AreaFilter);
            fs.AddFilter(this.myCriteria.CurrencyFilter);
            fs.AddFilter(this.myCriteria.CreditorTypeFilter);
            fs.AddFilter(this.myCriteria.PurchaseAgentFilter);

            // BuildSQL receives cmd so that the filter parameter values land on the command that
            // later runs the query.
            string strSql = fs.BuildSQL(cmd);

            string agentSQL = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd);

            if (strSql.Length > 0)
            {
                if (myCriteria.ShowInLocalCurrency == true)
                {
                    if (agentSQL.Length > 0)
                    {
                        strSql = strSql + " AND " + agentSQL;
                    }

                    return "WHERE " + strSql;
                }
                return "WHERE " + strSql;
            }
            return "";
        }
        #endregion
        #region Public Method
      
        public override DataTable GetCreditorCode(bool IsGetAll)
        {
            System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = cn;

            string strSql = "SELECT AccNo FROM Creditor ";
            // With IsGetAll true the query returns every AccNo. With false and no active filter,
            // GetWhereSQL adds nothing, so the result is the same.
            if (IsGetAll == false)
            {
                strSql = strSql + this.GetWhereSQL(cmd);
            }

            cmd.CommandText = strSql;

            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
            System.Data.DataTable dt = new System.Data.DataTable();
            cn.Open();
            try
            {
                da.Fill(dt);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }

            return dt;

        }
        #endregion
    }
}
