/*
 * Runs the audit trail queries against SQL Server's EventLog table and fills tables held by the
 * AuditTrail base class. BasicSearch puts together filter fragments from the user filter, the date
 * range and the criteria's own SQL builders. It adds each fragment's parameters to one shared
 * SqlCommand, then fills myAuditTrailTable. QuerySameDocumentAuditTrail fetches the events for one
 * document key into mySameDocumentAuditTrailTable.
 */
using System;
using System.Text;
using System.Xml.Serialization;

using System.Data.SqlClient;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.AuditTrailInquiry
{
    public class AuditTrailSQL : AuditTrail
    {
        #region Constructors
        internal AuditTrailSQL()
            : base()
        {
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Joins the user filter and the date range with AND and returns the result without a
        /// leading AND. It returns an empty string when neither applies. Parameters are added to
        /// cmd as a side effect, so the same command must run the final SQL.
        /// </summary>
        protected string GetWhereSQL(AuditTrailFormCriteria reportingCriteria, SqlCommand cmd)
        {
            string result = "";
            SearchCriteria myUserSearchCriteria = new SearchCriteria();
            myUserSearchCriteria.AddFilter(reportingCriteria.UserFilter);
            // BuildSQL adds its parameters to cmd while it returns the filter text.
            string lUserFilter = myUserSearchCriteria.BuildSQL(cmd);

            if (lUserFilter.Length > 0)
                result = lUserFilter;

            string lDateCriteria = GetDate(cmd);
            if (lDateCriteria.Length > 0)
            {
                if (result.Length > 0)
                    result = result + " AND " + lDateCriteria;
                else
                    result = lDateCriteria;
            }

            return result;
        }

        /// <summary>
        /// Reads the dates from myCriteria rather than from a parameter, so myCriteria must be set
        /// before this runs. BasicSearch does that first.
        /// </summary>
        private string GetDate(SqlCommand cmd)
        {
            string result = string.Empty;

            // DateTime.MinValue means no lower bound; the clause and its parameter are left out.
            if (myCriteria.FromDate != DateTime.MinValue)
            {
                result += "EventDateTime >= @FromDate";
                cmd.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
            }
            if (myCriteria.ToDate != DateTime.MinValue)
            {
                if (result.Length > 0)
                    result += " AND ";
                result += "EventDateTime <= @ToDate ";
                // The bound is ToDate plus one day. A ToDate at midnight becomes midnight of the
                // following day, so events during the ToDate day still pass the filter.
                cmd.Parameters.AddWithValue("@ToDate", myCriteria.ToDate.AddDays(1));
            }
            return result;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Each filter source adds a fragment that starts with " AND ". The first five characters
        /// are then removed, and the rest becomes the WHERE clause of the EventLog query.
        /// </summary>
        public override void BasicSearch(AuditTrailFormCriteria criteria)
        {
            #region Filter
            // Must come before GetWhereSQL, because GetDate reads myCriteria.
            myCriteria = criteria;
            myAuditTrailTable = new DataTable("Master");

            SqlConnection myConnection = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = myConnection;
            System.Text.StringBuilder lFilterCriteria = new StringBuilder();

            string lWhereSQL = this.GetWhereSQL(criteria, cmd);

            if (lWhereSQL.Length > 0)
                lFilterCriteria.Append(" AND " + lWhereSQL);

            lWhereSQL = criteria.BuildSQL(cmd);

            if (lWhereSQL.Length > 0)
            {
                lFilterCriteria.Append(" AND " + lWhereSQL);
            }
            lWhereSQL = criteria.GetEventTypeSQL();
            if (lWhereSQL.Length > 0)
            {
                lFilterCriteria.Append(" AND " + lWhereSQL);
            }

            lWhereSQL = criteria.GetDocumentTypeSQL();
            if (lWhereSQL.Length > 0)
            {
                lFilterCriteria.Append(" AND " + lWhereSQL);
            }
            #endregion

            #region Query
            // " AND " is five characters. For example, " AND A AND B" becomes "A AND B". With no
            // fragments, no WHERE clause is written.
            if (lFilterCriteria.Length > 5)
                lWhereSQL = lFilterCriteria.ToString(5, lFilterCriteria.Length - 5);
            else
                lWhereSQL = "";

            // The CASE turns the numeric event type into text for codes 0 to 10.
            string lSQL = " SELECT EventKey, EventDateTime, UserID, ComputerName, DocType, DocKey, " +
                "Case when(EventType = 0) then 'New' when (EventType = 1) then 'Edit' when (EventType = 2) then 'Delete'" +
                " when (EventType = 3) then 'Cancel' when (EventType = 4) then 'Uncancel' when (EventType = 5) then 'Approve'" +
                " when (EventType = 6) then 'Print' when (EventType = 7) then 'Login' when (EventType = 8) then 'ExecuteSQL'" +
                " when (EventType = 9) then 'Others' when (EventType = 10) then 'ChangeCode' end as EventType, Description, EventMessage" +
                " from EventLog ";

            // The ORDER BY is added only together with a WHERE clause, so an unfiltered query
            // returns rows in no set order.
            if (lWhereSQL.Length > 0)
                lSQL += "WHERE " + lWhereSQL + " Order By EventDateTime Desc";

            try
            {
                myConnection.Open();
                cmd.CommandText = lSQL;
                cmd.Connection = myConnection;
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);                

                myDataAdapter.Fill(myAuditTrailTable);
            }
            catch (SqlException sqlex)
            {
                DataError.HandleSqlException(sqlex);
                // After DataError handles the exception, it is thrown again to the caller.
                throw;
            }
            finally
            {

                // Runs on success and on failure, so the connection is always released.
                myConnection.Close();
                myConnection.Dispose();

            }

            #endregion

        }

        /// <summary>
        /// Loads every event logged for one document, found by its type and key.
        /// </summary>
        public override void QuerySameDocumentAuditTrail(string docType, long docKey)
        {
            mySameDocumentAuditTrailTable = new DataTable("SameDocumentAuditTrail");

            SqlConnection myConnection = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();            

            #region Query
            // This CASE maps only codes 0 to 8. Any other code has no match and, with no ELSE,
            // comes back as NULL.
            string lSQL = "SELECT EventKey, EventDateTime, UserID, ComputerName, DocType, DocKey, " +
                "Case when(EventType = 0) then 'New' when (EventType = 1) then 'Edit' when (EventType = 2) then 'Delete'" +
                " when (EventType = 3) then 'Cancel' when (EventType = 4) then 'Uncancel' when (EventType = 5) then 'Approve'" +
                " when (EventType = 6) then 'Print' when (EventType = 7) then 'Login' when (EventType = 8) then 'ExecuteSQL' end as EventType, Description, EventMessage" +
                " from EventLog WHERE DocType = @DocType AND DocKey = @DocKey";
            // A null docType is sent as an empty string.
            cmd.Parameters.AddWithValue("@DocType", docType ?? string.Empty);
            cmd.Parameters.AddWithValue("@DocKey", docKey);


            try
            {
                myConnection.Open();
                cmd.CommandText = lSQL;
                cmd.Connection = myConnection;
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);

                myDataAdapter.Fill(mySameDocumentAuditTrailTable);
            }
            catch (SqlException sqlex)
            {
                // Unlike BasicSearch, the exception is not thrown again after handling. The caller
                // gets whatever the table holds at that point.
                DataError.HandleSqlException(sqlex);                
            }
            finally
            {

                myConnection.Close();
                myConnection.Dispose();

            }

            #endregion

        }
        #endregion
    }
}
