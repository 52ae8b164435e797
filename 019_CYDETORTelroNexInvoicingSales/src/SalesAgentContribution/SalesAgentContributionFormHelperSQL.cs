/*
 * SQL Server form of the helper, which Create returns for SQL settings. All loading happens in the
 * base constructor. Its only addition is GetWhereSQL, which joins the saved sales agent filter
 * with the user's agent restriction into a single WHERE clause.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution
{
    public class SalesAgentContributionFormHelperSQL : SalesAgentContributionFormHelper
    {
        internal SalesAgentContributionFormHelperSQL(DBSetting dbSetting)
            :base(dbSetting)
        {

        }

        /// <summary>
        /// Both SQL builders receive the same command, so their conditions are built against it.
        /// For example, filter "A" with restriction "B" gives "WHERE A AND B", and restriction "B"
        /// alone gives "WHERE B".
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myCriteria.SalesAgentFilter);

            string whereSQL = searchCriteria.BuildSQL(cmd);
            string filterAgent = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd);

            // The user's agent restriction is combined with the search filter's condition; when
            // neither produces a condition an empty string is returned.
            if (whereSQL.Length > 0)
            {
                if (filterAgent.Length > 0)
                    whereSQL = whereSQL + " AND " + filterAgent;

                return "WHERE " + whereSQL;
            }
            else if (filterAgent.Length > 0)
                return "WHERE " + filterAgent;
            else
                return "";
        }
    }
}
