/*
 * Supplies the SQL Server query behind the item list that the base helper's inquiries consume.
 * GetItemCode selects item codes from the Item table, and GetWhereSQL adds a WHERE clause from the
 * item, group and type filters. Those filters bind their parameters to the same command that runs
 * the query.
 */
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
namespace CYDETOR.TelroNex.Stock.ItemProfitMargin
{
    public class ItemProfitMarginFormHelperSQL : ItemProfitMarginFormHelper
    {

        #region Custom Method
        internal ItemProfitMarginFormHelperSQL(DBSetting dbSetting)
            : base(dbSetting)
        {
        }
        /// <summary>
        /// Returns either an empty string or a full "WHERE ..." clause. When no item filter is set,
        /// it returns "" even if a sales-agent restriction exists.
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd)
        {
            SearchCriteria sc = new SearchCriteria();

            UserAuthentication authenticate = UserAuthentication.GetOrCreate(myDBSetting);
            
            sc.AddFilter(myCriteria.ItemFilter);
            sc.AddFilter(myCriteria.ItemGroupFilter);
            sc.AddFilter(myCriteria.ItemTypeFilter);
            
            string sql = sc.BuildSQL(cmd);

            // Built against the same command, so any parameters it adds share that command with
            // the filter SQL.
            string salesAgentSales = authenticate.FilterAgent.BuildSalesAgentSQL(cmd);
            if (sql.Length > 0)
            {
                if (!myCriteria.ShowLocation)
                    return "WHERE " + sql;
                else
                {
                    // The sales-agent condition is appended only when both ShowLocation and
                    // BatchNo are on. In every other case only the item filter SQL is used.
                    if (!myCriteria.BatchNo) 
                        return "WHERE " + sql;
                    
                    if (salesAgentSales.Length > 0) sql = sql + " AND " + salesAgentSales;
                    
                    return "WHERE " + sql;
                }
            }
            else
                return "";
        }


        /// <summary>
        /// Opens its own connection for the one query and closes and disposes it afterwards.
        /// </summary>
        public override DataTable GetItemCode(bool IsGetAll)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string SQL = "SELECT ItemCode FROM Item ";

            // With IsGetAll true, every item code is returned with no filtering.
            // InquireReportBuilder uses this path.
            if (!IsGetAll)
                SQL = SQL + GetWhereSQL(cmd);
                
            cmd.CommandText = SQL;
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);

            DataTable dtbl = new DataTable();
            conn.Open();
            try
            {
                adapter.Fill(dtbl);
            }
            catch (SqlException ex)
            {
                // SQL errors are passed to DataError.HandleSqlException rather than rethrown here,
                // and the finally block still closes the connection.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            return dtbl;
        }
        
        #endregion
    }
}
