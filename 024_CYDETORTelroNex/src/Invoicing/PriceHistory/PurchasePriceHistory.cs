using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    /// <summary>
    /// Purchase Price History Inquiry
    /// </summary>
    public class PurchasePriceHistoryInquiry
    {
        //Public Members	
        public DBSetting	myDBSetting;	
        //Protected Members	
        protected DataSet	myPurchasePriceHistoryDataSet;		
        protected Scripting.ScriptObject myScriptObject;
        protected Authentication.UserAuthentication myUserAuthentication;
        public DataSet PurchasePriceHistoryDataSet
        {
            get { return myPurchasePriceHistoryDataSet; }
        }
        /// <summary>
        /// The constructor is internal, so instances are obtained through Create, which sets the
        /// DBSetting, script object and authentication.
        /// </summary>
        internal PurchasePriceHistoryInquiry()
        {
            myPurchasePriceHistoryDataSet = new DataSet();
        }

        #region New
        /// <summary>
        /// Create a Purchase Price history instance
        /// </summary>
        /// <param name="dbSetting">The database setting which will be used by the Purchase Price history Object.</param>                
        /// <returns>PriceHistory Instance</returns>
        public static PurchasePriceHistoryInquiry Create(DBSetting dbSetting)
        {
            PurchasePriceHistoryInquiry result = null;

            // Only SQL Server is supported. For any other server type the call is expected to
            // throw, so result is not dereferenced while still null.
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new PurchasePriceHistoryInquirySQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            result.myDBSetting = dbSetting;
            
            // The script object and user authentication are tied to the same DBSetting that the
            // queries run against.
            result.myScriptObject = Scripting.ScriptManager.CreateObject(dbSetting,"PurchasePriceHistory");
            result.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);

            return result;
        }
        #endregion		

        #region BuildDocType
        
        /// <summary>    
        /// Build a SQL statement of docTypes for where clause.
        ///</summary>
        private string SubBuildDocType(string[] docType, IDbCommand cmd)
        {
            string sql;
            // An empty doc type list must match no rows, so the clause "AND 1=0" is returned
            // instead of the invalid "IN ()".
            if (docType.Length == 0)
                return "AND 1=0";
            
            sql = "AND IPHist.DocType IN (";

            IDbDataParameter param;
            for ( int i = 0; i < docType.Length; i++)
            {                
                param = cmd.CreateParameter();
                // Each type gets an indexed parameter name, so three types give @DocType0,
                // @DocType1 and @DocType2 and the clause "IN ( @DocType0, @DocType1, @DocType2 )".
                param.ParameterName = "@DocType"+i;
                param.Value = docType[i];
                cmd.Parameters.Add(param);

                if (i == docType.Length - 1)// Last element                
                    sql += " @DocType" +i + " )";
                else
                    sql += " @DocType" + i + ",";                                
            }
            return sql;

        }

        #endregion
        #region Inquire

        /// <summary>    
        ///Inquire the Purchase Price History
        ///<param name="itemCode">Filter condition - 'ItemCode', empty string to disable filter.</param>
        ///<param name="branchCode">Filter condition - 'BranchCode', empty string to disable filter.</param>
        ///<param name="uom">Filter condition - 'UOM', empty string to disable filter.</param>
        ///<param name="showAllBranches">Filter condition - 'ShowAllBranches', true to disable the branch filter.</param>
        ///<param name="purchaseDocType">Purchase Document Type. Can be [ CN.DocType, DN.DocType, PI.DocType, PR.DocType, PO.DocType ]</param>
        ///<param name="myDateFilter">Date Filter.</param>
        ///<param name="fromDate">null for all date, not null specifier DocDate >= fromdate</param>
        ///<param name="toDate">null for all date, not null specifier DocDate <= todate</param>
        ///<param name="columns">Columns to be retrieve, use "*" to retrieve all column</param>
        ///<param name="packageDocKey">package dockey for filter</param>
        ///</summary>
        public virtual void Inquire(string itemCode, string branchCode, string uom, bool showAllBranches, string[] purchaseDocType, Filter myDateFilter, object fromDate, object toDate, string columns, object packageDocKey)
        {
        }
        /// <summary>    
        ///Inquire the Purchase Price History
        ///<param name="itemCode">Filter condition - 'ItemCode', empty string to disable filter.</param>
        ///<param name="branchCode">Filter condition - 'BranchCode', empty string to disable filter.</param>
        ///<param name="uom">Filter condition - 'UOM', empty string to disable filter.</param>
        ///<param name="showAllBranches">Filter condition - 'ShowAllBranches', true to disable the branch filter.</param>
        ///<param name="purchaseDocType">Purchase Document Type. Can be [ CN.DocType, DN.DocType, PI.DocType, PR.DocType, PO.DocType ]</param>
        ///<param name="myDateFilter">Date Filter.</param>
        ///<param name="packageDocKey">package dockey for filter</param>
        ///</summary>
        public void Inquire(string itemCode, string branchCode, string uom, bool showAllBranches, string[] purchaseDocType, Filter myDateFilter, object packageDocKey)
        {
            // Passing null for both dates disables the explicit date range, and "*" selects all
            // columns in addition to the fixed list.
            Inquire(itemCode, branchCode, uom, showAllBranches, purchaseDocType, myDateFilter, null, null, "*", packageDocKey);
        }
       
        #endregion

        #region SQL Build

        /// <summary>
        /// Build the price history query SQL
        /// </summary>
        /// <param name="itemCode">Filter condition - filter by item code</param>
        /// <param name="branchCode">Filter condition - filter by branch</param>
        /// <param name="uom">Filter condition - filter by uom</param>
        /// <param name="showAllBranches">Filter condition - showing all branches</param>
        /// <param name="purchaseDocType">Purchase document type.  Can be [ CN.DocType, DN.DocType, PI.DocType, PR.DocType, PO.DocType ] </param>
        /// <param name="columns">Column to be retrieve, use "*" to retrieve all columns</param>
        /// <param name="cmd">Command object to be used</param>
        /// <param name="myDateFilter">date filter.</param>
        /// <param name="packageDocKey">package dockey for filter</param>
        protected string BuildPriceHistorySQL(string itemCode, string branchCode, string uom, bool showAllBranches, string[] purchaseDocType, string columns, IDbCommand cmd, Filter myDateFilter, object fromDate, object toDate, object packageDocKey)
        {
            
            //SQL Statement to return Price History
            if (columns.Length > 0)
            {                
                // The fixed column list is appended after the caller's columns, so the caller's
                // list must not end with a comma. DtlKey and ParentDtlKey have to be in the result
                // because Inquire relates PackageDetail to PriceHistory through them.
                columns += ", IPHist.AccNo, IPHist.BranchCode, IPHist.DocType, IPHist.DocKey, IPHist.Description, IPHist.ItemCode, IPHist.UOM, "+
                    "IPHist.UnitPrice, IPHist.SubTotal, IPHist.Agent, IPHist.CurrencyRate, (IPHist.UnitPrice * IPHist.CurrencyRate) AS LocalUnitPrice, (IPHist.SubTotal * IPHist.CurrencyRate) AS LocalSubTotal, "+
                    "IPHist.DtlKey, IPHist.ParentDtlKey, IPHist.MemberNo, B.CompanyName, B.CurrencyCode ";
            }
            else
            {
                // An empty column list falls back to every column of IPHist and Creditor, and no
                // computed local price columns are added.
                columns = "*";
            }

            string sql = "SELECT " + columns + " FROM IPHist "+
                "LEFT OUTER JOIN Creditor B ON IPHist.AccNo = B.AccNo ";

            string where = string.Empty;
            if (itemCode.Length > 0)
            {
                where += "AND IPHist.ItemCode = @ItemCode ";                            

                IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = "@ItemCode";
                param.Value = itemCode;
                cmd.Parameters.Add(param);

            }

            if (uom.Length > 0)
            {
                where += "AND IPHist.UOM = @UOM ";
                IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = "@UOM";
                param.Value = uom;
                cmd.Parameters.Add(param);
            }

            // The branch filter is applied whenever showAllBranches is false and a branch is given.
            if (showAllBranches == false && branchCode.Length > 0)
            {
                where += "AND IPHist.BranchCode = @BranchCode ";
                IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = "@BranchCode";
                param.Value = branchCode;
                cmd.Parameters.Add(param);
            }

            // Both null and DBNull.Value count as "no package filter", so callers passing either
            // get every package.
            if (packageDocKey != DBNull.Value && packageDocKey != null)
            {
                where += "AND IPHist.PackageDocKey = @PackageDocKey ";
                
                IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = "@PackageDocKey";
                param.Value = packageDocKey;
                cmd.Parameters.Add(param);
            }

            // With no item code only top-level lines are listed, so package detail rows do not
            // show up as separate results; once an item is named, detail lines for that item are
            // kept.
            if (itemCode == "")
            {
                where += "AND IPHist.ParentDtlKey IS NULL ";
            }

            //Build Agent part
            string agentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "IPHist.Agent");
            // An empty agent clause means the user is not restricted by purchase agent.
            if (agentSQL.Length > 0)
                where = where + "AND "+agentSQL+" ";

            // The doc types are copied into a new array before use. A null purchaseDocType throws
            // here.
            List<string> docTypes = new List<string>();
            docTypes.AddRange(purchaseDocType);
            where += SubBuildDocType(docTypes.ToArray(),cmd);            

            //Build Filter From
            //Search Criteria to handle search filter.
            SearchFilter.SearchCriteria scDateFilter = new SearchFilter.SearchCriteria();
            scDateFilter.AddFilter(myDateFilter);

            string dateFilterSQL = scDateFilter.BuildSQL(cmd);
            // A date filter that yields SQL takes precedence, and fromDate and toDate are then
            // ignored. Both bounds must be non-null for the explicit range to apply, and both
            // bounds are inclusive.
            if (dateFilterSQL.Length > 0)
            {
                where = where + "AND " + dateFilterSQL;
            }
            else if (fromDate != null && toDate != null)
            {
                where += "AND IPHist.DocDate >= @FromDate AND IPHist.DocDate <= @ToDate ";

                IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = "@FromDate";
                // The cast throws InvalidCastException if the bound is not a boxed DateTime.
                param.Value = (DateTime)fromDate;
                cmd.Parameters.Add(param);

                param = cmd.CreateParameter();
                param.ParameterName = "@ToDate";
                param.Value = (DateTime)toDate;
                cmd.Parameters.Add(param);
            }

            

            // Only an empty where string leads to "WHERE 1=0". In practice the doc type clause is
            // always appended, so this branch is not reached through the shown paths.
            if (where.Length > 0)
            {
                sql = sql +  "WHERE 1=1 " + where;
            }
            else
            {
                sql = sql + "WHERE 1=0 ";
            }

            return sql;
        }


        #endregion
    }

    /// <summary>    
    /// SQL Server implementation for PriceHistory.
    ///</summary>
    public class PurchasePriceHistoryInquirySQL : PurchasePriceHistoryInquiry
    {

        #region Inquire

        /// <summary>    
        ///Inquire the Purchase PriceHistory
        ///<param name="itemCode">Filter condition - 'ItemCode', empty string to disable filter.</param>
        ///<param name="branchCode">Filter condition - 'BranchCode', empty string to disable filter.</param>
        ///<param name="uom">Filter condition - 'UOM', empty string to disable filter.</param>
        ///<param name="showAllBranches">Filter condition - 'ShowAllBranches', true to disable the branch filter.</param>
        ///<param name="purchaseDocType">Purchase Document Type. Can be [ CN.DocType, DN.DocType, PI.DocType, PR.DocType, PO.DocType ]</param>
        ///<param name="myDateFilter">Date Filter.</param>
        ///<param name="fromDate">null for all date, not null specifier DocDate >= fromdate</param>
        ///<param name="toDate">null for all date, not null specifier DocDate <= todate</param>
        ///<param name="columns">Columns to be retrieve, use "*" to retrieve all column</param>
        ///<param name="packageDocKey">package dockey for filter</param>
        ///</summary>        
        public override void Inquire(string itemCode, string branchCode, string uom, bool showAllBranches, string[] purchaseDocType, Filter myDateFilter, object fromDate, object toDate, string columns, object packageDocKey)
        {
            // Clear removes rows from every table but keeps the tables and relations, so the
            // PackageRelation handling below has to cope with a relation left over from an earlier
            // call.
            myPurchasePriceHistoryDataSet.Clear();

            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = con;
            cmd.CommandText = this.BuildPriceHistorySQL(itemCode, branchCode, uom, showAllBranches, purchaseDocType, columns, cmd, myDateFilter, fromDate, toDate, packageDocKey);            
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            
            try
            {
                bool needPackage = false;
                con.Open();
                da.Fill(myPurchasePriceHistoryDataSet, "PriceHistory");

                //Check Package DocKey
                if (packageDocKey != DBNull.Value && packageDocKey != null)
                {
                    // Detail lines are loaded for every parent in the package, and the
                    // PackageDetail table is filled through the positional "?" parameters of
                    // LoadDataSet.
                    myDBSetting.LoadDataSet(myPurchasePriceHistoryDataSet, "PackageDetail", "SELECT * FROM IPHIST WHERE ParentDtlKey IN (SELECT DtlKey FROM IPHIST WHERE PackageDocKey = ?)", false, packageDocKey);
                    needPackage = true;
                }
                else if (fromDate != null && toDate != null)
                {
                    // This range is applied to the detail lines' own DocDate, and it does not take
                    // myDateFilter into account.
                    myDBSetting.LoadDataSet(myPurchasePriceHistoryDataSet, "PackageDetail", "SELECT * FROM IPHIST WHERE ParentDtlKey IS NOT NULL AND IPHist.DocDate >=? AND IPHist.DocDate <=? ", false, fromDate, toDate);
                    needPackage = true;

                }
                else if (fromDate == null && toDate == null && itemCode == "")
                {
                    myDBSetting.LoadDataSet(myPurchasePriceHistoryDataSet, "PackageDetail", "SELECT * FROM IPHIST WHERE ParentDtlKey IS NOT NULL ", false);
                    needPackage = true;

                }
                
                // The relation from an earlier call is removed before adding a new one, because
                // adding a relation with the same name would throw.
                if (myPurchasePriceHistoryDataSet.Relations.Contains("PackageRelation"))
                {
                    myPurchasePriceHistoryDataSet.Relations.Remove("PackageRelation");
                }

                // When no detail table is loaded, no relation is created, and any PackageDetail
                // table from an earlier call is left without a relation to PriceHistory.
                if (needPackage)
                {
                    // createConstraints is false, so a detail row whose parent is missing from
                    // PriceHistory does not cause a failure.
                    DataRelation relation = new DataRelation("PackageRelation", myPurchasePriceHistoryDataSet.Tables["PriceHistory"].Columns["DtlKey"], myPurchasePriceHistoryDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
                    myPurchasePriceHistoryDataSet.Relations.Add(relation);
                }


                PurchasePriceHistoryEventArgs e = new PurchasePriceHistoryEventArgs(myPurchasePriceHistoryDataSet,myDBSetting);
                // The script hook runs after the relation is set up, so scripts see the final
                // DataSet including PackageDetail.
                myScriptObject.RunMethod("OnLoadData", new Type[] { e.GetType() }, new object[] { e });

            }
            catch (SqlException ex)
            {
                // Only SqlException is routed to the handler; other exceptions, including those
                // thrown by the script hook, propagate to the caller.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // The connection is closed and disposed in every case, including when the script
                // hook throws.
                con.Close();
                con.Dispose();
                
            }
        }

        #endregion
    }

    #region Event Argument
    /// <summary>
    /// PriceHistory event arguments
    /// </summary>
    [Serializable]
    public class PriceHistoryEventArgs
    {

        DataSet myDataSet;
        DBSetting myDBSetting;

        internal PriceHistoryEventArgs(DataSet dataSet,DBSetting dbSetting)
        {
            myDataSet = dataSet;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Database Setting
        /// </summary>
        public DBSetting DBSetting { get { return this.myDBSetting; } }


        /// <summary>
        /// Result DataSet
        /// </summary>
        public DataSet DataSet { get { return this.myDataSet; } }
    }

    /// <summary>
    /// Purchase PriceHistory
    /// </summary>
    [Serializable]
    public class PurchasePriceHistoryEventArgs
    {
        DataSet myDataSet;
        DBSetting myDBSetting;

        internal PurchasePriceHistoryEventArgs(DataSet dataSet,DBSetting dbSetting)
        {
            myDataSet = dataSet;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Database Setting
        /// </summary>
        public DBSetting DBSetting { get { return this.myDBSetting; } }


        /// <summary>
        /// Result DataSet
        /// </summary>
        public DataSet DataSet { get { return this.myDataSet; } }
    }
    #endregion
}
