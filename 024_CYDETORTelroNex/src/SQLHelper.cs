/*
 * Builds SQL fragments used when querying lists: a column list taken from a grid view, and row
 * filters by login user, location or account number. The filters read the login user's row in
 * Users to decide whether to filter at all. User and location values go in as quoted literals with
 * single quotes doubled. The account filters pass their list as the @FilterAccNoList parameter
 * instead, and add it to the caller's command when one is supplied. An empty string always means
 * "no filter". Callers can then append results without checking.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Misc;
using System.Data;

namespace CYDETOR.TelroNex
{
    public class SQLHelper
    {
        /// <summary>
        /// Returns mustIncludeColumns first, in their given order, then the field name of each
        /// visible column. When includeAllColumns is true it also takes hidden columns that are
        /// offered in the customization form. Empty names, names already listed and excluded names
        /// are skipped. For example, with must-include ["DocKey"], exclude ["Note"] and visible
        /// columns DocNo, Note and DocKey, the result is ["DocKey","DocNo"].
        /// </summary>
        public static string[] BuildArrayFromGridView(DevExpress.XtraGrid.Views.Base.ColumnView colView, bool includeAllColumns, string[] mustIncludeColumns, string[] mustExcludeColumns)
        {
            List<string> list = new List<string>();
            // Must-include names are added as given and are not checked against the exclude list.
            list.AddRange(mustIncludeColumns);

            List<string> excludeList = new List<string>();
            excludeList.AddRange(mustExcludeColumns);
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in colView.Columns)
            {
                // A VisibleIndex of -1 marks a column hidden from the grid.
                if (column.VisibleIndex > -1 || (includeAllColumns && column.OptionsColumn.ShowInCustomizationForm == true))
                {
                    if (column.FieldName != null && column.FieldName.Length > 0 && list.Contains(column.FieldName) == false && excludeList.Contains(column.FieldName) == false)
                    {
                        list.Add(column.FieldName);
                    }
                }
            }
            return list.ToArray();
        }


        /// <summary>
        /// Joins the column names into one comma-separated string for a SELECT list.
        /// </summary>
        public static string ToSQL(string[] list)
        {
            return StringHelper.IListToCommaString(list);
        }

        /// <summary>
        /// Builds the created-by / modified-by filter for the login user and prefixes it with
        /// sqlCommandOperation, such as AND or WHERE. With prefix "A", both flags on, user U1 and
        /// operation AND, the result is " AND( A.CreatedUserID ='U1'  OR A.LastModifiedUserID ='U1'
        /// )". No flags set returns "".
        /// </summary>
        public static string BuildFilteredByUserSQL(DBSetting dbSetting, string columnPrefix, string sqlCommandOperation)
        {
            Authentication.UserAuthentication ua = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            DataRow dr = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID From Users Where UserID=?", ua.LoginUserID);
            if (dr == null)
            {
                // A login user with no Users row gets no filter.
                return "";
            }
            StringBuilder sb = new StringBuilder();
            bool filteredByCreatedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByCreatedUserID"]);
            bool filteredByLastModifiedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByLastModifiedUserID"]);
            // Doubling single quotes keeps the user ID inside its quoted literal. A null ID
            // becomes an empty literal.
            string loginUserID = ua.LoginUserID == null ? "" : ua.LoginUserID.Replace("'", "''");

            if (filteredByCreatedUserID)
            {
                sb.Append(" " + columnPrefix + ".CreatedUserID ='" + loginUserID + "' ");
            }

            if (filteredByLastModifiedUserID)
            {
                // OR is used only when the created-user condition came first.
                if (sb.Length == 0)
                {
                    sb.Append(" " + columnPrefix + ".LastModifiedUserID ='" + loginUserID + "' ");
                }
                else
                {
                    sb.Append(" OR " + columnPrefix + ".LastModifiedUserID ='" + loginUserID + "' ");
                }
            }

            string result = sb.ToString();

            if (result.Length > 0)
            {
                // Parentheses wrap the OR pair so it does not mix with the caller's surrounding
                // AND conditions. A single condition needs none.
                if (filteredByCreatedUserID && filteredByLastModifiedUserID)
                {
                    result = " " + sqlCommandOperation + "(" + result + ")";
                }
                else
                {
                    result = " " + sqlCommandOperation + result;
                }
            }

            return result;
        }

        /// <summary>
        /// The sales documents' location filter, with no leading operator (the caller adds WHERE
        /// or AND): the column must equal the login user's location when the user has the
        /// filter-by-location right and the system option is on (as the stock level inquiry
        /// filters); otherwise empty. The caller has no command to take parameters, so the
        /// location goes in as a quoted literal like the user filter above.
        /// </summary>
        public static string BuildFilteredByLocationSQL(DBSetting dbSetting, string column)
        {
            Authentication.UserAuthentication ua = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            // Both the user's access right and the system option must be on. If either is off, no
            // filter is applied.
            if (!ua.AccessRight.IsAccessible("SYS_BHV_FILTER_BY_LOCATION")
                || !DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.SystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight()))
                return "";
            object location = dbSetting.ExecuteScalar("SELECT Location FROM Users WHERE UserID = ?", ua.LoginUserID);
            // A user with no row or a NULL location is not filtered.
            if (location == null || location == DBNull.Value)
                return "";
            return " " + column + " = '" + location.ToString().Replace("'", "''") + "' ";
        }

        /// <summary>
        /// Builds the same conditions as the overload above but with no leading operator, so the
        /// caller supplies WHERE or AND. Only the two-condition case is parenthesised, for example
        /// " ( A.CreatedUserID ='U1'  OR A.LastModifiedUserID ='U1' )".
        /// </summary>
        public static string BuildFilteredByUserSQL(DBSetting dbSetting, string columnPrefix)
        {
            Authentication.UserAuthentication ua = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            DataRow dr = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID From Users Where UserID=?", ua.LoginUserID);
            if (dr == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            bool filteredByCreatedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByCreatedUserID"]);
            bool filteredByLastModifiedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByLastModifiedUserID"]);
            string loginUserID = ua.LoginUserID == null ? "" : ua.LoginUserID.Replace("'", "''");

            if (filteredByCreatedUserID)
            {
                sb.Append(" " + columnPrefix + ".CreatedUserID ='" + loginUserID + "' ");
            }

            if (filteredByLastModifiedUserID)
            {
                if (sb.Length == 0)
                {
                    sb.Append(" " + columnPrefix + ".LastModifiedUserID ='" + loginUserID + "' ");
                }
                else
                {
                    sb.Append(" OR " + columnPrefix + ".LastModifiedUserID ='" + loginUserID + "' ");
                }
            }

            string result = sb.ToString();

            if (result.Length > 0)
            {
                if (filteredByCreatedUserID && filteredByLastModifiedUserID)
                {
                    result = " (" + result + ")";
                }
            }

            return result;
        }
        
        /// <summary>
        /// Builds the account filter with no leading operator.
        /// </summary>
        public static string BuildFilterByAccNoSQL(System.Data.IDbCommand cmd, DBSetting dbSetting, string columnPrefix, bool filterDEAccNo)
        {
            return BuildFilterByAccNoSQL(cmd, dbSetting, columnPrefix, filterDEAccNo, string.Empty);

        }

        /// <summary>
        /// Discards the account list string, so the caller relies on cmd to receive the parameter.
        /// </summary>
        public static string BuildFilterByAccNoSQL(System.Data.IDbCommand cmd, DBSetting dbSetting, string columnPrefix, bool filterDEAccNo, string sqlCommandOperation)
        {
            string filterByAccNoValue = string.Empty;
            return BuildFilterByAccNoSQL(cmd, dbSetting, columnPrefix, filterDEAccNo, sqlCommandOperation, out filterByAccNoValue);
        }

        public static string BuildFilterByAccNoSQL(System.Data.IDbCommand cmd, DBSetting dbSetting, string columnPrefix, bool filterDEAccNo, string sqlCommandOperation, out string filterByAccNoValue)
        {
            Controller.ModuleController mc = LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController;                                                                
            GL.GL gl = GL.GL.Create(dbSetting);
            Authentication.UserAuthentication ua = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            DataRow drUser = dbSetting.GetFirstDataRow("Select FilterByAccNo From Users Where UserID=?", ua.LoginUserID);
            string paraName = "@FilterAccNoList";
            filterByAccNoValue = string.Empty;

            // When the account-filter module is off or the user has no row, the result is "" and
            // filterByAccNoValue stays empty.
            if (mc.FilterByAccount.Enable == false || drUser == null)
            {
                return "";
            }
            
            StringBuilder sb = new StringBuilder();
            if (CYDETOR.Data.Convert.TextToBoolean(drUser["FilterByAccNo"]))
            {
                DataTable dt = dbSetting.GetDataTable("Select AccNo From UsersAccNo Where UserID=?", false, ua.LoginUserID);
                ArrayList accNoArr = new ArrayList();
                foreach (DataRow dr in dt.Rows)
                {
                    string accNo = dr["AccNo"].ToString();
                    // The filter uses the expanded sub-account list, not only the accounts stored
                    // for the user.
                    ArrayList subAccs = gl.GetAllSubAccounts(accNo);
                    for (int i = 0; i < subAccs.Count; i++)
                    {
                        // ArrayList.Contains keeps each account once even when assigned accounts
                        // overlap in their sub-accounts.
                        if (!accNoArr.Contains(subAccs[i].ToString()))
                        {
                            accNoArr.Add(subAccs[i].ToString());
                        }
                    }
                }

                filterByAccNoValue = StringHelper.ArrayListToCommaString(accNoArr);
                // A user who has the filter flag but no accounts gets no condition and no
                // parameter.
                if (filterByAccNoValue.Length > 0)
                {
                    // The dot is added only for a non-empty prefix, so an empty prefix yields bare
                    // column names.
                    if (columnPrefix.Length > 0)
                    {
                        columnPrefix = columnPrefix + ".";
                    }

                    if (filterDEAccNo)
                    {
                        // With filterDEAccNo, a row is kept only when neither AccNo nor DEAccNo is
                        // in the list. The pair is parenthesised as one condition.
                        sb.Append(" (" + columnPrefix + "AccNo NOT IN (SELECT * FROM List(" + paraName + ")) AND " + columnPrefix + "DEAccNo NOT IN (SELECT * FROM List(" + paraName + "))) ");
                    }
                    else
                    {
                        sb.Append(" " + columnPrefix + "AccNo NOT IN (SELECT * FROM List(" + paraName + ")) ");
                    }

                    if (cmd != null)
                    {
                        System.Data.IDbDataParameter pFilterAccNo = cmd.CreateParameter();
                        pFilterAccNo.Value = filterByAccNoValue;
                        pFilterAccNo.ParameterName = paraName;
                        cmd.Parameters.Add(pFilterAccNo);
                    }
                }
            }

            string result = sb.ToString();
            // The operator is added only when both the condition and the operation are non-empty,
            // and no extra parentheses are added.
            if (result.Length > 0 && sqlCommandOperation.Length > 0)
            {
                result = " " + sqlCommandOperation + result;
            }

            return result;
        }

        /// <summary>
        /// Filters on detail lines only, with no payment table and no leading operator.
        /// </summary>
        public static string BuildDocumentFilterByAccNoDetailSQL(System.Data.IDbCommand cmd, DBSetting dbSetting, string columnPrefix, string detailTableName)
        {            
            return BuildDocumentFilterByAccNoDetailSQL(cmd, dbSetting, columnPrefix, detailTableName, string.Empty, string.Empty);
        }

        public static string BuildDocumentFilterByAccNoDetailSQL(System.Data.IDbCommand cmd, DBSetting dbSetting, string columnPrefix, string detailTableName, string paymentDetailTableName)
        {
            return BuildDocumentFilterByAccNoDetailSQL(cmd, dbSetting, columnPrefix, detailTableName, paymentDetailTableName, string.Empty);
        }

        /// <summary>
        /// Discards the account list string, so binding relies on cmd.
        /// </summary>
        public static string BuildDocumentFilterByAccNoDetailSQL(System.Data.IDbCommand cmd, DBSetting dbSetting, string columnPrefix, string detailTableName, string paymentDetailTableName, string sqlCommandOperation)
        {
            string filterByAccNoValue = string.Empty;
            return BuildDocumentFilterByAccNoDetailSQL(cmd, dbSetting, columnPrefix, detailTableName, paymentDetailTableName, sqlCommandOperation, out filterByAccNoValue);
        }

        /// <summary>
        /// Works like BuildFilterByAccNoSQL but at document level. It excludes a document when any
        /// detail line's AccNo is in the user's expanded account list. When a payment detail table
        /// is given, it also excludes documents with a payment line whose payment method's bank
        /// account is in that list.
        /// </summary>
        public static string BuildDocumentFilterByAccNoDetailSQL(System.Data.IDbCommand cmd, DBSetting dbSetting, string columnPrefix, string detailTableName, string paymentDetailTableName, string sqlCommandOperation, out string filterByAccNoValue)
        {
            Controller.ModuleController mc = LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController;                                                                                            
            GL.GL gl = GL.GL.Create(dbSetting);
            Authentication.UserAuthentication ua = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            DataRow drUser = dbSetting.GetFirstDataRow("Select FilterByAccNo From Users Where UserID=?", ua.LoginUserID);
            string paraName = "@FilterAccNoList";
            filterByAccNoValue = string.Empty;

            if (mc.FilterByAccount.Enable == false || drUser == null)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder();
            if (CYDETOR.Data.Convert.TextToBoolean(drUser["FilterByAccNo"]))
            {
                DataTable dt = dbSetting.GetDataTable("Select AccNo From UsersAccNo Where UserID=?", false, ua.LoginUserID);
                ArrayList accNoArr = new ArrayList();
                foreach (DataRow dr in dt.Rows)
                {
                    string accNo = dr["AccNo"].ToString();
                    ArrayList subAccs = gl.GetAllSubAccounts(accNo);
                    for (int i = 0; i < subAccs.Count; i++)
                    {
                        if (!accNoArr.Contains(subAccs[i].ToString()))
                        {
                            accNoArr.Add(subAccs[i].ToString());
                        }
                    }
                }

                filterByAccNoValue = StringHelper.ArrayListToCommaString(accNoArr);
                if (filterByAccNoValue.Length > 0)
                {
                    if (columnPrefix.Length > 0)
                    {
                        columnPrefix = columnPrefix + ".";
                    }

                    if (paymentDetailTableName.Length > 0)
                    {
                        // Table names are concatenated as given, so they must be plain table names
                        // usable in both FROM and column qualifiers. Both NOT IN tests share the
                        // one @FilterAccNoList parameter.
                        sb.Append(" " + columnPrefix + "DocKey NOT IN (Select DocKey From " + detailTableName + " Where " + detailTableName + ".AccNo IN (SELECT * FROM List(" + paraName + "))) AND " +
                                  columnPrefix + "DocKey NOT IN (Select DocKey From " + paymentDetailTableName + " Inner Join PaymentMethod p ON " + paymentDetailTableName + ".PaymentMethod = p.PaymentMethod Where p.BankAccount IN (SELECT * FROM List(" + paraName + ")))");
                    }
                    else
                    {
                        sb.Append(" " + columnPrefix + "DocKey NOT IN (Select DocKey From " + detailTableName + " Where " + detailTableName + ".AccNo IN (SELECT * FROM List(" + paraName + "))) ");
                    }

                    // One parameter is added however many times the name appears in the text.
                    if (cmd != null)
                    {
                        System.Data.IDbDataParameter pFilterAccNo = cmd.CreateParameter();
                        pFilterAccNo.Value = filterByAccNoValue;
                        pFilterAccNo.ParameterName = paraName;
                        cmd.Parameters.Add(pFilterAccNo);
                    }
                }
            }

            string result = sb.ToString();
            if (result.Length > 0 && sqlCommandOperation.Length > 0)
            {
                result = " " + sqlCommandOperation + result;
            }

            return result;
        }
    }
}
