/*
 * Builds an indented, hierarchical chart-of-accounts table for printing. Inquire composes a
 * GLMast/AccType query from the filter, capitalization and sort choices, runs it through the
 * overridable GetAccount into a scratch "TempAcc" table, then numbers root accounts in the
 * account-type order from DisplayAccType and numbers each child under its parent to form a dotted
 * OrderIndex. Rows are copied in OrderIndex order into the "Account" table, which is returned and
 * also kept in ChartAccountDataSet. Create returns the SQL Server subclass, which supplies the two
 * database reads.
 */
using System;
using System.Text;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Misc;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    #region PrintChartAccount
    public class PrintChartAccount
    {
        #region Const Variables
        public const string TEMPACCTABLENAME = "TempAcc";
        public const string ACCTABLENAME = "Account";
        public const string ACCTYPETABLENAME = "AccType";
        /// <summary>
        /// Fallback display order of account-type codes, used by DisplayAccType(true) in place of
        /// the registry setting; codes absent from the AccType table are skipped.
        /// </summary>
        private const string DefaultAccTypeOrder = "CP,RE,FA,OA,CA,CL,LL,OL,SL,SA,CO,OI,EI,EP,TX,AP";
        #endregion
        #region Protected Variables
        protected DBSetting myDBSetting = null;
        /// <summary>
        /// Recreated on every Inquire; holds the "TempAcc" scratch table filled by GetAccount and
        /// the final "Account" table.
        /// </summary>
        protected DataSet myChartAccountDataSet;

        /// <summary>
        /// Query text built by Inquire and read by GetAccount, so Inquire sets it before the read.
        /// </summary>
        protected string mySQL;
        #endregion
        #region Private Variables
        /// <summary>
        /// Reassigned by each DisplayAccType call from myDBSetting.
        /// </summary>
        private DBRegistry myDBReg;
        #endregion
        #region Public Read-Only propertuies
        public DataSet ChartAccountDataSet { get { return myChartAccountDataSet; } }
        public DBRegistry DBReg { get { return myDBReg; } }
        #endregion
        public PrintChartAccount()
        {
        }
        #region Factory Method
        /// <summary>
        /// Only DBServerType.SQL yields an instance; other server types go to
        /// ThrowServerTypeNotSupportedException. The DB setting is stored on the instance because
        /// the SQL overrides open their connections from it.
        /// </summary>
        public static PrintChartAccount Create(DBSetting dbSetting)
        {
            PrintChartAccount result = null;

            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    result = new PrintChartAccountSql();
                    break;
                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }

            result.myDBSetting = dbSetting;
            return result;
        }
        #endregion Factory Method
        #region Methods
        /// <summary>
        /// Capitalize wraps the selected text columns in UPPER, and the chosen sort column is also
        /// returned as SortID. AccNoSort is an unaltered copy of AccNo: later steps prefix AccNo
        /// with indentation spaces, while parent lookups keep matching on AccNoSort.
        /// </summary>
        public DataTable Inquire(AccountMaintenanceChartAcc ChartAccountType, bool Capitalize, AccountMaintenanceSort SortBy)
        {
            myChartAccountDataSet = new DataSet();
            int iTempIndex = 0;
            DataRow myParentRow;
            DataRow myChildRow;
            string sSortBy = "";
            string sSortName = "";
            if (Capitalize == true)
            {
                switch (SortBy)
                {
                    case AccountMaintenanceSort.AccNo:
                        sSortBy = "UPPER(g.AccNo) AS SortID, "; break;
                    case AccountMaintenanceSort.Description:
                        sSortBy = "UPPER(g.Description) AS SortID, "; break;
                    case AccountMaintenanceSort.Description2:
                        sSortBy = "UPPER(g.Desc2) AS SortID, "; break;
                }
                mySQL = "SELECT UPPER(g.AccNo) AS AccNo, UPPER(g.AccNo) AS AccNoSort, UPPER(g.ParentAccNo) AS ParentAccNo, UPPER(g.Description) AS Description, UPPER(g.Desc2) AS Desc2, " +  
                    sSortBy + "UPPER(g.AccType) AS AccType, UPPER(g.SpecialAccType) AS SpecialAccType, UPPER(g.CurrencyCode) AS CurrencyCode, UPPER(g.CashFlowCategory) AS CashFlowCategory, " + 
                    "UPPER(a.Description) AS AccTypeDescription, UPPER(a.Desc2) AS AccTypeDesc2 " + 
                    "FROM GLMast g INNER JOIN AccType a ON a.AccType = g.AccType";
            }
            else
            {
                switch (SortBy)
                {
                    case AccountMaintenanceSort.AccNo:
                        sSortBy = "g.AccNo AS SortID, "; break;
                    case AccountMaintenanceSort.Description:
                        sSortBy = "g.Description AS SortID, "; break;
                    case AccountMaintenanceSort.Description2:
                        sSortBy = "g.Desc2 AS SortID, "; break;
                }
                mySQL = "SELECT g.*, g.AccNo AS AccNoSort, a.Description AS AccTypeDescription, " + sSortBy + "a.Desc2 AS AccTypeDesc2 FROM GLMast g " +
                    "INNER JOIN AccType a ON a.AccType = g.AccType";
            }

            switch (ChartAccountType)
            {
                case AccountMaintenanceChartAcc.GeneralLedgerAccounts:
                    // Keeps SDC/SCC accounts only when they have no parent, drops SDR/SCR rows,
                    // and keeps accounts with any other or empty SpecialAccType; the explicit NULL
                    // test is needed because NOT IN is not true for NULL. AllAbove matches no
                    // case, so no WHERE is added.
                    mySQL = mySQL + " WHERE (g.SpecialAccType IN('SDC','SCC') AND (g.ParentAccNo IS NULL OR g.ParentAccNo='')) OR (g.SpecialAccType NOT IN('SDC','SDR','SCC','SCR') OR (g.SpecialAccType IS NULL OR g.SpecialAccType=''))"; break;
                case AccountMaintenanceChartAcc.DebtorAccounts:
                    mySQL = mySQL + " WHERE g.SpecialAccType IN('SDC','SDR')"; break;
                case AccountMaintenanceChartAcc.CreditorAccounts:
                    mySQL = mySQL + " WHERE g.SpecialAccType IN('SCC','SCR')"; break;
            }

            // Ordering by ParentAccNo first keeps siblings together; the order within a parent
            // sets the sibling numbers given in pass 2, and sSortName applies the same order to
            // root rows through DataTable.Select.
            switch (SortBy)
            {
                case AccountMaintenanceSort.AccNo:
                    sSortName = "AccNo";
                    mySQL = mySQL + " ORDER BY g.ParentAccNo, g.AccNo"; break;
                case AccountMaintenanceSort.Description:
                    sSortName = "Description";
                    mySQL = mySQL + " ORDER BY g.ParentAccNo, g.Description"; break;
                case AccountMaintenanceSort.Description2:
                    sSortName = "Desc2, AccNo";
                    mySQL = mySQL + " ORDER BY g.ParentAccNo, g.Desc2, g.AccNo"; break;
            }

            GetAccount();
            DataTable myTempAcc = myChartAccountDataSet.Tables[TEMPACCTABLENAME];
            DataTable myAccType = DisplayAccType(false);
            myAccType.TableName = ACCTYPETABLENAME;
            // OrderIndex, Seq and GroupID are added before the clone so the final table has them;
            // TempIndex, ChildNode and ChildCount are added afterwards and exist only in the
            // scratch table.
            myTempAcc.Columns.Add("OrderIndex", typeof(string));
            myTempAcc.Columns.Add("Seq", typeof(Int16));
            myTempAcc.Columns.Add("GroupID", typeof(string));
            DataTable myTblAccFinal = myTempAcc.Clone();
            myTempAcc.Columns.Add("TempIndex", typeof(string));
            myTempAcc.Columns.Add("ChildNode", typeof(string));
            myTempAcc.Columns.Add("ChildCount", typeof(Int16));
            DataColumn[] keys2 = new DataColumn[1];
            keys2[0] = myTempAcc.Columns["AccNoSort"];
            // Keying on AccNoSort lets Rows.Find locate parents by ParentAccNo even after AccNo
            // has been padded with spaces.
            myTempAcc.PrimaryKey = keys2;

            myTblAccFinal.TableName = ACCTABLENAME;
            myChartAccountDataSet.Tables.Add(myTblAccFinal);
            if (myTempAcc.Rows.Count != 0)
            {
                // Pass 1 numbers roots (null or empty ParentAccNo) in account-type order, then by
                // sSortName within a type. OrderIndex counts roots across all types, while GroupID
                // rises once per type that has at least one root; e.g. CP with two roots then RE
                // with one gives OrderIndex 0001, 0002, 0003 and GroupID 0001, 0001, 0002.
                int iGroupIndex = 0;
                foreach (DataRow myAccRow in myAccType.Rows)
                {
                    DataRow[] myParentRows = myTempAcc.Select("ISNULL(ParentAccNo,'') = '' AND AccType = '" + StringHelper.ToSingleQuoteString(myAccRow[ACCTYPETABLENAME].ToString()) + "'", sSortName);
                    if (myParentRows.Length != 0) iGroupIndex++;
                    foreach (DataRow myParentRow1 in myParentRows)
                    {
                        iTempIndex++;
                        myParentRow1.BeginEdit();
                        myParentRow1["OrderIndex"] = iTempIndex.ToString().PadLeft(4, '0');
                        myParentRow1["GroupID"] = iGroupIndex.ToString().PadLeft(4, '0');
                        myParentRow1["ChildCount"] = CYDETOR.Data.Convert.ToInt16(myParentRow1["ChildCount"]);
                        myParentRow1.EndEdit();
                    }
                }

                // Pass 2 appends each row that has a ParentAccNo to its parent's comma-led
                // ChildNode list and gives it a TempIndex equal to the parent's new ChildCount,
                // i.e. its 1-based position among siblings in query order. A ParentAccNo matching
                // no AccNoSort, such as an empty string, leaves the row untouched.
                foreach (DataRow myParentRow1 in myTempAcc.Rows)
                {
                    myParentRow1.BeginEdit();
                    if (myParentRow1["ParentAccNo"] != DBNull.Value)
                    {
                        myParentRow = myTempAcc.Rows.Find(myParentRow1["ParentAccNo"]);
                        if (myParentRow != null)
                        {
                            myParentRow.BeginEdit();
                            myParentRow["ChildNode"] = myParentRow["ChildNode"].ToString() + "," +
                                myParentRow1["AccNo"].ToString();
                            myParentRow["ChildCount"] = CYDETOR.Data.Convert.ToInt16(myParentRow["ChildCount"]) + 1;
                            myParentRow.EndEdit();
                            myParentRow1["TempIndex"] = myParentRow["ChildCount"].ToString();
                        }
                    }
                    myParentRow1.EndEdit();
                }

                // Pass 3 places every parent's children under the parent's own OrderIndex. A
                // parent that is itself a child may not be numbered yet, so GetParentOrderIndex
                // first resolves it from its ancestors.
                foreach (DataRow myNodeRow in myTempAcc.Select("ChildNode IS NOT NULL"))
                {
                    if (myNodeRow["OrderIndex"].ToString() == "")
                        GetParentOrderIndex(myTempAcc, myNodeRow);
                    // ChildNode begins with a comma (",A100,A200"), so its first character is
                    // dropped before splitting.
                    string[] ChildNodes = myNodeRow["ChildNode"].ToString().Substring(1, myNodeRow["ChildNode"].ToString().Length - 1).Split(',');
                    foreach (object sChildNode in ChildNodes)
                    {
                        myChildRow = myTempAcc.Rows.Find(sChildNode);
                        // Children already numbered, for instance by GetParentOrderIndex when they
                        // were reached as a parent, are skipped so their AccNo is not indented
                        // twice.
                        if (myChildRow["OrderIndex"].ToString() == "")
                        {
                            myChildRow.BeginEdit();
                            // Example: parent OrderIndex 0002 and child TempIndex 3 give
                            // 0002.0003; splitting on '.' yields two parts, so Space(2) puts four
                            // spaces before the child's AccNo.
                            myChildRow["OrderIndex"] = myNodeRow["OrderIndex"] +
                                "." + myChildRow["TempIndex"].ToString().PadLeft(4, '0');
                            myChildRow["GroupID"] = myNodeRow["GroupID"];
                            string[] AccNoPad = myChildRow["OrderIndex"].ToString().Split('.');
                            myChildRow["AccNo"] = Space(AccNoPad.Length) + myChildRow["AccNo"].ToString();
                            myChildRow.EndEdit();
                        }
                    }
                }

                // Padding every segment to four digits makes the string sort follow the tree: 0002
                // precedes 0002.0001, and 0002.0009 precedes 0002.0010.
                myTempAcc.DefaultView.Sort = "OrderIndex";
                for (int i = 0; i < myTempAcc.DefaultView.Count; i++)
                {
                    // Seq records the 0-based printed position before the row is copied into the
                    // final table.
                    myTempAcc.DefaultView[i].Row["Seq"] = i;
                    myTblAccFinal.ImportRow(myTempAcc.DefaultView[i].Row);
                }
            }

            return myTblAccFinal;
        }
        /// <summary>
        /// Two spaces per level, e.g. 3 gives six spaces; 0 or less gives an empty string.
        /// </summary>
        private string Space(int SpaceNo)
        {
            string sSpace = "";
            for (int i = 1; i <= SpaceNo; i++)
            {
                sSpace += "  ";
            }
            return sSpace;
        }

        /// <summary>
        /// Climbs recursively until an ancestor already has an OrderIndex, then numbers each row on
        /// the way back down by the same rule as pass 3. If the parent is not found, the row keeps
        /// no OrderIndex and no indentation.
        /// </summary>
        public void GetParentOrderIndex(DataTable dtblTempAccount, DataRow myParentRow1)
        {
            DataRow myParentRow2 = dtblTempAccount.Rows.Find(myParentRow1["ParentAccNo"]);
            if (myParentRow2 != null)
            {
                if (myParentRow2["OrderIndex"].ToString() == "")
                {
                    GetParentOrderIndex(dtblTempAccount, myParentRow2);
                }
                myParentRow1.BeginEdit();
                myParentRow1["OrderIndex"] = myParentRow2["OrderIndex"] + "."
                                                  + myParentRow1["TempIndex"].ToString().PadLeft(4, '0');
                myParentRow1["GroupID"] = myParentRow2["GroupID"];
                string[] AccNoPad = myParentRow1["OrderIndex"].ToString().Split('.');
                myParentRow1["AccNo"] = Space(AccNoPad.Length) + myParentRow1["AccNo"].ToString();
                myParentRow1.EndEdit();
            }
        }

        /// <summary>
        /// Returns AccType rows with a Seq column giving display order. Codes in the order list
        /// (the default constant when defaultOrder is true, otherwise the chart-of-account order
        /// read from the registry) are numbered first in list order, and unlisted types follow;
        /// e.g. list "CP,RE" over rows RE, XX, CP gives CP=1, RE=2, XX=3.
        /// </summary>
        public DataTable DisplayAccType(bool defaultOrder)
        {
            myDBReg = DBRegistry.Create(myDBSetting);
            string AccTypeOrder = "";
            if(defaultOrder)
            {
                AccTypeOrder = DefaultAccTypeOrder;
            }
            else
                AccTypeOrder = myDBReg.GetString(new TelroNex.RegistryID.Misc.ChartOfAccountOrderID());
            string[] myAccTypeOrder = AccTypeOrder.Split(',');
            DataTable myOldTblAcc = GetAccountType();
            myOldTblAcc.Columns.Add("Seq", typeof(Int16));
            DataTable myTblAcc = myOldTblAcc.Clone();
            DataColumn[] keys2 = new DataColumn[1];
            // The AccType column is the key so each listed code can be found with Rows.Find; the
            // clone above was taken after Seq was added, so the result keeps Seq.
            keys2[0] = myOldTblAcc.Columns[ACCTYPETABLENAME];
            myOldTblAcc.PrimaryKey = keys2;

            if (myOldTblAcc.Rows.Count != 0)
            {
                int iCount = 0;
                foreach (object myAccTypeOrder1 in myAccTypeOrder)
                {
                    // Listed codes missing from the table are skipped without using up a number.
                    DataRow myAccRow = myOldTblAcc.Rows.Find(myAccTypeOrder1);
                    if (myAccRow != null)
                        myAccRow["Seq"] = iCount = iCount + 1;
                }
                foreach (DataRow myAccRow in myOldTblAcc.Select("Seq IS NULL"))
                {
                    myAccRow["Seq"] = iCount = iCount + 1;
                }
            }

            // Rows are copied in Seq order and Seq is rewritten as 1 to n.
            myOldTblAcc.DefaultView.Sort = "Seq";
            for (int i = 0; i < myOldTblAcc.DefaultView.Count; i++)
            {
                myOldTblAcc.DefaultView[i].Row["Seq"] = i + 1;
                myTblAcc.ImportRow(myOldTblAcc.DefaultView[i].Row);
            }

            return myTblAcc;
        }

        /// <summary>
        /// The base versions run no query; PrintChartAccountSql overrides both.
        /// </summary>
        public virtual void GetAccount()
        {
        }
        public virtual DataTable GetAccountType()
        {
            return null;
        }
        #endregion
    }
    #endregion

    #region PrintChartAccountSql
    public class PrintChartAccountSql : PrintChartAccount
    {
        /// <summary>
        /// Runs the query Inquire stored in mySQL and fills "TempAcc" in myChartAccountDataSet,
        /// using the search command timeout from the general settings. SqlException goes to
        /// DataError.HandleSqlException, and the connection is closed and disposed in either case.
        /// </summary>
        public override void GetAccount()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(mySQL, conn);
            cmd.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(myChartAccountDataSet, TEMPACCTABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        /// <summary>
        /// Reads each account type code with both descriptions into a table named "Account Type";
        /// Inquire renames DisplayAccType's copy to "AccType".
        /// </summary>
        public override DataTable GetAccountType()
        {
            string sSQL = "SELECT AccType, Description, Desc2 FROM AccType";
            DataTable myDtbl = new DataTable("Account Type");
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmdMC = new SqlCommand(sSQL, conn);
            cmdMC.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmdMC);
                da.Fill(myDtbl);
            }

            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return myDtbl;
        }
    }
    #endregion
}
