/*
 * Builds and runs a price history query over IPHist, filtered by item, account, unit, branch,
 * package, document types, agent rights and dates, and stores the result in a DataSet. Create
 * picks the SQL Server subclass and attaches the DBSetting, a PriceHistory script object and the
 * user's authentication, all of which must be set before Inquire runs. Inquire lets
 * BuildPriceHistorySQL write the SQL text and add every parameter to the same command, then fills
 * the PriceHistory table. It may also load a PackageDetail table linked to it by a relation, and
 * finally calls the script's OnLoadData hook. The user's access rights decide which account table
 * is joined and whether any row is returned at all.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using System.Collections.Generic;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    public class PriceHistoryInquiry
    {
        #region Public Members
        /// <summary>
        /// Set by Create; used for the connection string, the GL lookup, the POS check and loading
        /// package details.
        /// </summary>
        public DBSetting myDBSetting;
        #endregion

        #region Private Members
        /// <summary>
        /// Set through IsItemInquiry; when true, the join, the company name column and whether rows
        /// are returned depend on the customer and supplier price history access rights.
        /// </summary>
        private bool myIsItemInquiry;
        #endregion

        #region Protected Members
        /// <summary>
        /// Reused across calls: Inquire clears it and then refills the PriceHistory and
        /// PackageDetail tables.
        /// </summary>
        protected DataSet myPriceHistoryDataSet;
        protected ScriptObject myScriptObject;
        protected UserAuthentication myUserAuthentication; 
        #endregion

        #region Public Properties
        public bool IsItemInquiry
        {
            set
            {
                myIsItemInquiry = value;
            }
        }        

        public DataSet PriceHistoryDataSet
        {
            get
            {
                return myPriceHistoryDataSet;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Internal, so outside the assembly instances come only from Create, which fills the
        /// fields this class needs.
        /// </summary>
        internal PriceHistoryInquiry()
        {
            myPriceHistoryDataSet = new DataSet();
        } 
        #endregion

        #region Public Methods
        /// <summary>
        /// Server types other than SQL go to ThrowServerTypeNotSupportedException. The script
        /// object and user authentication are set here because BuildPriceHistorySQL reads the
        /// access rights and agent filters, and Inquire runs the OnLoadData script.
        /// </summary>
        public static PriceHistoryInquiry Create(DBSetting dbSetting)
        {
            PriceHistoryInquiry retVal = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                retVal = new PriceHistoryInquirySQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            retVal.myDBSetting = dbSetting;
            retVal.myScriptObject = ScriptManager.CreateObject(dbSetting, "PriceHistory");
            retVal.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return retVal;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns the SELECT text and, as a side effect, adds each needed parameter to cmd, so the
        /// returned SQL must run on that same command. Conditions are gathered in strAndWhere, each
        /// starting with AND, and are appended after WHERE 1=1.
        /// </summary>
        protected string BuildPriceHistorySQL(string itemCode, string accNo, string branchCode, string uom, bool showAllBranches, string[] salesDocType, string[] purchaseDocType, string columns, IDbCommand cmd, CYDETOR.TelroNex.SearchFilter.Filter myDateFilter, object fromDate, object toDate, FilterType filterType, string filterString, object packageDocKey)
        {
            bool IsSaleBillToCustomer = myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_CUSTOMER_PRICEHISTORY");
            bool IsSaleBillToSupplier = myUserAuthentication.AccessRight.IsAccessible("INQ_ITEM_SHOW_SUPPLIER_PRICEHISTORY");

            // A non-empty column list gets the fixed IPHist columns and a company name appended,
            // including local-currency values computed as price or subtotal times CurrencyRate; an
            // empty list selects all columns instead.
            if (columns.Length > 0)
            {
                columns += ", IPHist.AccNo, IPHist.BranchCode, IPHist.DocType, IPHist.DocKey, IPHist.Description, IPHist.ItemCode, IPHist.UOM, IPHist.UnitPrice, IPHist.SubTotal, IPHist.Agent, IPHist.CurrencyRate, (IPHist.UnitPrice * IPHist.CurrencyRate) AS LocalUnitPrice, (IPHist.SubTotal * IPHist.CurrencyRate) AS LocalSubTotal, IPHist.DtlKey, IPHist.ParentDtlKey, IPHist.MemberNo ";

                if (myIsItemInquiry == false)
                {                    
                    columns += ", B.Description AS CompanyName, B.CurrencyCode ";
                }
                else if (IsSaleBillToCustomer && !IsSaleBillToSupplier || !IsSaleBillToCustomer && IsSaleBillToSupplier)
                {
                    columns += ", B.CompanyName, B.CurrencyCode ";
                }
                else
                {
                    columns += ", B.Description AS CompanyName, B.CurrencyCode ";
                }
            }
            else
            {
                columns = "*";
            }                        

            string sql = "SELECT " + columns + " FROM IPHist ";
            if (myIsItemInquiry == false)
            {                
                sql += "LEFT OUTER JOIN GLMast B ON IPHist.AccNo = B.AccNo ";
            }
            else if (IsSaleBillToCustomer && !IsSaleBillToSupplier)
            {                
                // Inner joins drop rows whose account is not in the joined table; for example, a
                // user with only the customer right sees only rows whose AccNo is in Debtor.
                sql += "INNER JOIN Debtor B ON IPHist.AccNo = B.AccNo ";
            }
            else if (IsSaleBillToSupplier && !IsSaleBillToCustomer)
            {                
                sql += "INNER JOIN Creditor B ON IPHist.AccNo = B.AccNo ";
            }
            else
            {                
                sql += "LEFT OUTER JOIN GLMast B ON IPHist.AccNo = B.AccNo ";
            }

            string strAndWhere = string.Empty;
            if (itemCode.Length > 0)
            {
                strAndWhere += "AND IPHist.ItemCode = @ItemCode ";

                IDbDataParameter paramItemCode = cmd.CreateParameter();
                paramItemCode.ParameterName = "@ItemCode";
                paramItemCode.Value = itemCode;
                cmd.Parameters.Add(paramItemCode);
            }

            if (accNo.Length > 0)
            {
                strAndWhere += "AND IPHist.AccNo = @AccNo ";

                IDbDataParameter paramAccNo = cmd.CreateParameter();
                paramAccNo.ParameterName = "@AccNo";
                paramAccNo.Value = accNo;
                cmd.Parameters.Add(paramAccNo); 
            }

            if (uom.Length > 0)
            {
                strAndWhere += "AND IPHist.UOM = @UOM ";

                IDbDataParameter paramUom = cmd.CreateParameter();
                paramUom.ParameterName = "@UOM";
                paramUom.Value = uom;
                cmd.Parameters.Add(paramUom);
            }

            // The branch filter applies whenever showAllBranches is false and a branch is given.
            if (!showAllBranches && branchCode.Length > 0)
            {
                strAndWhere += "AND IPHist.BranchCode = @BranchCode ";

                IDbDataParameter paramBranch = cmd.CreateParameter();
                paramBranch.ParameterName = "@BranchCode";
                paramBranch.Value = branchCode;
                cmd.Parameters.Add(paramBranch);
            }

            if (packageDocKey != DBNull.Value && packageDocKey != null)
            {
                strAndWhere += "AND IPHist.PackageDocKey = @PackageDocKey ";

                IDbDataParameter paramPacakgeDocKey = cmd.CreateParameter();
                paramPacakgeDocKey.ParameterName = "@PackageDocKey";
                paramPacakgeDocKey.Value = packageDocKey;
                cmd.Parameters.Add(paramPacakgeDocKey);
            }
           
            // With no item, no filter text and a non-null account, child rows (those with a
            // ParentDtlKey) are left out of the main table; Inquire may load such rows into
            // PackageDetail instead.
            if (itemCode == "" && accNo != null && filterString == "")
            {
                strAndWhere += "AND IPHist.ParentDtlKey IS NULL ";
            }

            CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
            string agent;
            // In an item inquiry or when no account is given, each agent restriction is paired
            // with its own document types and the two pairs are joined by OR, for example
            // (salesAgentSQL AND DocType IN ('X')) OR (purchaseAgentSQL AND DocType IN ('Y')). For
            // a single account, GL decides whether the sales or the purchase agent filter applies.
            if (myIsItemInquiry || accNo.TrimEnd().Length == 0)
            {
                string sqlSalesAgent = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "IPHist.Agent");
                string sqlPurchaseAgent = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "IPHist.Agent");

                string subSqlSalesAgent = SubBuildAgentAndDocType(sqlSalesAgent, salesDocType);
                string subSqlPurchaseAgent = SubBuildAgentAndDocType(sqlPurchaseAgent, purchaseDocType);

                if (subSqlSalesAgent.Length != 0 && subSqlPurchaseAgent.Length != 0)
                {
                    agent = "(" + subSqlSalesAgent + " OR " + subSqlPurchaseAgent + ")";
                }
                else if (subSqlSalesAgent.Length != 0 || subSqlPurchaseAgent.Length != 0)
                {
                    // If one side has no doc types, SubBuildAgentAndDocType returns empty for it
                    // and only the other side is used; with neither, no agent condition is added.
                    agent = (subSqlSalesAgent.Length > 0) ? subSqlSalesAgent : subSqlPurchaseAgent;
                }
                else
                {
                    agent = "";
                }
            }
            else if (gl.IsDebtorAccNo(accNo))
            {
                agent = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "IPHist.Agent");
            }
            else
            {
                agent = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "IPHist.Agent");
            }

            if (agent.Length > 0)
            {
                strAndWhere += ("AND " + agent + " ");
            }

            // Sales and purchase doc types are merged into one parameterized IN list, separate
            // from the agent pairing above.
            List<string> list = new List<string>();
            list.AddRange(salesDocType);
            list.AddRange(purchaseDocType);
            strAndWhere += SubBuildDocType(list.ToArray(), cmd);

            SearchCriteria filter = new SearchCriteria();
            filter.AddFilter(myDateFilter);

            // The date filter object is used first. The explicit fromDate and toDate bounds apply
            // only when it produces no SQL and both are non-null, and each must be a boxed
            // DateTime or the cast throws.
            string filterDateSQL = filter.BuildSQL(cmd);
            if (filterDateSQL.Length > 0)
            {
                strAndWhere += ("AND " + filterDateSQL);
            }
            else if (fromDate != null && toDate != null)
            {
                strAndWhere += "AND IPHist.DocDate >= @FromDate AND IPHist.DocDate <= @ToDate ";

                IDbDataParameter paramFromDate = cmd.CreateParameter();
                paramFromDate.ParameterName = "@FromDate";
                paramFromDate.Value = (DateTime)fromDate;
                cmd.Parameters.Add(paramFromDate);

                IDbDataParameter paramToDate = cmd.CreateParameter();
                paramToDate.ParameterName = "@ToDate";
                paramToDate.Value = (DateTime)toDate;
                cmd.Parameters.Add(paramToDate);
            }

            // The filter text uses its own parameter names, so it can be combined with the
            // account or item argument above without repeating a parameter name.
            if (filterType == FilterType.AccNo && filterString.Length > 0)
            {
                strAndWhere += "AND IPHist.AccNo = @FilterAccNo ";

                IDbDataParameter paramAccNo = cmd.CreateParameter();
                paramAccNo.ParameterName = "@FilterAccNo";
                paramAccNo.Value = filterString;
                cmd.Parameters.Add(paramAccNo);
            }
            else if (filterType == FilterType.Item && filterString.Length > 0)
            {
                strAndWhere += "AND IPHist.ItemCode = @FilterItemCode ";

                IDbDataParameter paramItemCode = cmd.CreateParameter();
                paramItemCode.ParameterName = "@FilterItemCode";
                paramItemCode.Value = filterString;
                cmd.Parameters.Add(paramItemCode);
            }

            // Returns no rows, through WHERE 1=0, when no condition was built or when an item
            // inquiry runs for a user with neither price history right.
            if (strAndWhere.Length > 0 && !(myIsItemInquiry && !IsSaleBillToCustomer && !IsSaleBillToSupplier))
            {
                sql += ("WHERE 1=1 " + strAndWhere);
            }
            else
            {
                sql += "WHERE 1=0 ";
            }

            return sql;
        }

        /// <summary>
        /// Builds a condition with each doc type written as a quoted literal rather than a
        /// parameter, with single quotes doubled and a null entry written as an empty literal; the
        /// trailing comma and space are then removed. For example, agent text A and types X, Y give
        /// (A AND DocType IN ('X', 'Y')). An empty type array returns an empty string even when an
        /// agent condition exists.
        /// </summary>
        private string SubBuildAgentAndDocType(string sqlAgent, string[] docTypeArray)
        {
            if (docTypeArray.Length == 0)
            {
                return "";
            }

            string inList = "";
            foreach (string o in docTypeArray)
            {
                inList += "'" + (o == null ? o : o.Replace("'", "''")) + "', ";
            }

            if (sqlAgent == "")
            {
                return string.Format("DocType IN ({0})", inList.Remove(inList.Length - 2));
            }
            else
            {
                return string.Format("({0} AND DocType IN ({1}))", sqlAgent, inList.Remove(inList.Length - 2));
            }
        }

        private string SubBuildDocType(string[] docType, IDbCommand cmd)
        {
            if (docType.Length == 0)
            {
                return "AND 1=0";
            }

            if (!POSHelper.IsPOSTableInstalledAndEnable(myDBSetting))
            {
                if (docType.Length == 17)
                {
                    return "";
                }
            }
            else if (docType.Length == 18)
            {
                return "";
            }

            string strRetVal = "AND IPHist.DocType IN (";
            for (int i = 0; i < docType.Length; i++)
            {
                IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = "@DocType" + i;
                param.Value = docType[i];
                cmd.Parameters.Add(param);

                if (i == docType.Length - 1)
                {
                    strRetVal += " @DocType" + i + " )";
                }
                else
                {
                    strRetVal += " @DocType" + i + ",";
                }
            }

            return strRetVal;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Does nothing in the base class; PriceHistoryInquirySQL supplies the query.
        /// </summary>
        public virtual void Inquire(string itemCode, string accNo, string branchCode, string uom, bool showAllBranches, string[] salesDocType, string[] purchaseDocType, CYDETOR.TelroNex.SearchFilter.Filter myDateFilter, object fromDate, object toDate, string columns, FilterType filterType, string filterString, object packageDocKey)
        {

        }

        /// <summary>
        /// Passes no explicit date bounds, no filter text and * as the column list, which
        /// BuildPriceHistorySQL extends with its fixed columns, so only myDateFilter limits dates.
        /// </summary>
        public void Inquire(string itemCode, string accNo, string branchCode, string uom, bool showAllBranches, string[] salesDocType, string[] purchaseDocType, CYDETOR.TelroNex.SearchFilter.Filter myDateFilter, object packageDocKey)
        {
            Inquire(itemCode, accNo, branchCode, uom, showAllBranches, salesDocType, purchaseDocType, myDateFilter, null, null, "*", FilterType.None, string.Empty, packageDocKey);
        }
        #endregion
    }

    public class PriceHistoryInquirySQL : PriceHistoryInquiry
    {
        #region Public Methods
        public override void Inquire(string itemCode, string accNo, string branchCode, string uom, bool showAllBranches, string[] salesDocType, string[] purchaseDocType, CYDETOR.TelroNex.SearchFilter.Filter myDateFilter, object fromDate, object toDate, string columns, FilterType filterType, string filterString, object packageDocKey)
        {
            // Clears rows left from the previous call before the main and package tables are
            // refilled.
            myPriceHistoryDataSet.Clear();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = BuildPriceHistorySQL(itemCode, accNo, branchCode, uom, showAllBranches, salesDocType, purchaseDocType, columns, cmd, myDateFilter, fromDate, toDate, filterType, filterString, packageDocKey);
            SqlDataAdapter da = new SqlDataAdapter(cmd);

            try
            {
                Boolean havePackage = false;
                conn.Open();
                da.Fill(myPriceHistoryDataSet, "PriceHistory");

                // PackageDetail is loaded in one of three cases: child rows of the given package,
                // child rows of the account within the date range when no filter text is set, or
                // all child rows of the account when no dates and no item are given.
                if (packageDocKey != null && packageDocKey != DBNull.Value)
                {
                    myDBSetting.LoadDataSet(myPriceHistoryDataSet, "PackageDetail", "SELECT * FROM IPHIST WHERE ParentDtlKey IN (SELECT DtlKey FROM IPHIST WHERE PackageDocKey = ?)", false, new object[] { packageDocKey });
                    havePackage = true;
                }
                else if (fromDate != null && toDate != null && filterString == "" && accNo != "")
                {
                    myDBSetting.LoadDataSet(myPriceHistoryDataSet, "PackageDetail", "SELECT * FROM IPHIST WHERE ParentDtlKey IS NOT NULL AND AccNo=? AND IPHist.DocDate >=? AND IPHist.DocDate <=? ", false, new object[] { accNo, fromDate, toDate });
                    havePackage = true;
                }
                else if (fromDate == null && toDate == null && itemCode == "" && accNo != "")
                {
                    myDBSetting.LoadDataSet(myPriceHistoryDataSet, "PackageDetail", "SELECT * FROM IPHIST WHERE ParentDtlKey IS NOT NULL AND AccNo=? ", false, new object[] { accNo });
                    havePackage = true;
                }

                // Any relation from an earlier call is removed first so Add does not fail on a
                // duplicate name. The new relation links PriceHistory.DtlKey to
                // PackageDetail.ParentDtlKey without creating constraints.
                if (myPriceHistoryDataSet.Relations.Contains("PackageRelation"))
                {
                    myPriceHistoryDataSet.Relations.Remove("PackageRelation");
                }

                if (havePackage)
                {
                    DataRelation dr = new DataRelation("PackageRelation", myPriceHistoryDataSet.Tables["PriceHistory"].Columns["DtlKey"]
                                                                      , myPriceHistoryDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

                    myPriceHistoryDataSet.Relations.Add(dr);
                }

                PriceHistoryEventArgs scriptEventArgs = new PriceHistoryEventArgs(myPriceHistoryDataSet, myDBSetting);
                // Scripts receive the filled DataSet and the DBSetting through OnLoadData after
                // all tables and the relation are in place.
                myScriptObject.RunMethod("OnLoadData", new Type[] { scriptEventArgs.GetType() }, new Object[] { scriptEventArgs });
            }
            catch (SqlException ex)
            {
                // Unlike LastThreePurchase.Load, the SqlException is not rethrown after DataError
                // handles it, so callers see whatever the DataSet holds at that point.
                DataError.HandleSqlException(ex);
            }            
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion
    }
}
