/*
 * Loads, shapes and saves monthly stock balances on SQL Server. LoadData reads the filtered stock
 * sets and GetProjectDept multiplies them out by leaf project and leaf department. LoadData then
 * adds the month columns, GetStockValue reads StockPBalance for the period range into a keyed
 * lookup table, and GenerateStockPBalanceTable copies each balance it finds into its month cell.
 * SaveData reloads that lookup table and, for each changed grid row and month, deletes, inserts or
 * updates the matching StockPBalance record inside one transaction. Null project and department
 * numbers are carried as empty strings in memory and turned back into NULL in the SQL.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;
namespace CYDETOR.TelroNex.GL.StockValueMaint
{
    public class StockValueMaintNewCommandSQL : StockValueMaint
    {
        /// <summary>
        /// Report builder mode returns only years whose IsActive is 'T'; otherwise it returns every
        /// year ordered by FromDate.
        /// </summary>
        public override DataTable GetFiscalYear(bool IsReportBuilder)
        {
            DataTable dtbl = new DataTable();
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                String strSql = "";
                if (IsReportBuilder)
                    strSql = "SELECT * FROM FiscalYear WHERE IsActive = 'T'";
                else
                    strSql = "SELECT * FROM FiscalYear ORDER BY FromDate";
                SqlDataAdapter adapter = new SqlDataAdapter(dbSetting.CreateCommand(strSql));
                adapter.Fill(dtbl);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);

            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return dtbl;
        }
        /// <summary>
        /// Builds the grid in a fixed order: base stock set rows, project and department expansion,
        /// month columns, balance lookup, then month fill. The fill needs both the month columns
        /// and the lookup table to exist first.
        /// </summary>
        public override DataTable LoadData(int NoOfMonth, Period StartPeriod, Period EndPeriod, bool IsReportBuilder)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                myDtblStockPBalance = new DataTable();
                string SQL;

                // Report builder mode puts "Top 1 " into StockSetSQL so the designer works with a
                // single sample stock set.
                if (IsReportBuilder)
                    SQL = string.Format(StockSetSQL,"Top 1 ");
                else
                    SQL = string.Format(StockSetSQL, "");

                SqlCommand cmd = dbSetting.CreateCommand();
                SearchCriteria criteria = new SearchCriteria();
                criteria.AddFilter(StockSetFilter);

                // BuildSQL returns the condition text for StockSetFilter; an empty result leaves
                // the query unfiltered.
                string where = criteria.BuildSQL(cmd);

                if (where.Length > 0)
                    SQL += " Where " + where;
                
                cmd.CommandText = SQL;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);                
                adapter.Fill(myDtblStockPBalance);

                GetProjectDept();

                #region Generate Header
                // Month1 to MonthN each hold one period, starting at StartPeriod; a NoOfMonth of 0
                // adds no columns.
                for (int i = 1; i <= NoOfMonth; i++)
                    myDtblStockPBalance.Columns.Add("Month" + i, Type.GetType("System.Decimal"));
                #endregion
                GetStockValue(StartPeriod, EndPeriod, IsReportBuilder);  
                GenerateStockPBalanceTable(StartPeriod, NoOfMonth);
                // Marks all generated rows as unchanged, so HasChanges and the GetChanges call in
                // SaveData see only edits made after loading.
                myDtblStockPBalance.AcceptChanges();

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return myDtblStockPBalance;
        }

        #region Get Project/Dept
        /// <summary>
        /// Expands each loaded stock set row. It first adds one row per leaf project, then, for
        /// each department, one copy of the base row and of every project row with that department
        /// filled in. A base row with 2 projects and 3 departments ends as 1 + 2 + 3 × 3 = 12 rows,
        /// which matches GetStockValueCount.
        /// </summary>
        private void GetProjectDept()
        {
            DataTable dtblProject = GetProject();
            DataTable dtblDept = GetDept();
            // The loops walk a copy because rows are added to myDtblStockPBalance during the
            // iteration, which the live Rows collection would not allow. Setting the copy's
            // primary key on StockAccounts requires each loaded stock set to have distinct
            // StockAccounts text.
            DataTable dtblCopyTable = myDtblStockPBalance.Copy();
            dtblCopyTable.PrimaryKey = new DataColumn[] { dtblCopyTable.Columns["StockAccounts"] };

            DataRow drNewRow = myDtblStockPBalance.NewRow();
            
            myDtblStockPBalance.Columns.Add("ProjNo", Type.GetType("System.String"));
            myDtblStockPBalance.Columns.Add("ProjDesc", Type.GetType("System.String"));
            myDtblStockPBalance.Columns.Add("DeptNo", Type.GetType("System.String"));
            myDtblStockPBalance.Columns.Add("DeptDesc", Type.GetType("System.String"));

            // The flags record whether any leaf project or department passed the filters.
            if (dtblProject.Rows.Count != 0)
                myProjColVisible = true;
            if (dtblDept.Rows.Count != 0)
                myDeptColVisible = true;

            foreach (DataRow drStockPBalance in dtblCopyTable.Rows)
            {
                if (dtblProject != null)
                {
                    foreach (DataRow drProj in dtblProject.Rows)
                    {
                        drNewRow = myDtblStockPBalance.NewRow();
                        drNewRow["StockAccounts"] = drStockPBalance["StockAccounts"];
                        drNewRow["StockSetKey"] = drStockPBalance["StockSetKey"];
                        drNewRow["OpenStock"] = drStockPBalance["OpenStock"];
                        drNewRow["CloseStock"] = drStockPBalance["CloseStock"];
                        drNewRow["BalanceStock"] = drStockPBalance["BalanceStock"];
                        drNewRow["OpenStockDesc"] = drStockPBalance["OpenStockDesc"];
                        drNewRow["CloseStockDesc"] = drStockPBalance["CloseStockDesc"];
                        drNewRow["BalanceStockDesc"] = drStockPBalance["BalanceStockDesc"];
                        drNewRow["ProjNo"] = drProj["ProjNo"];
                        drNewRow["ProjDesc"] = drProj["Description"];
                        myDtblStockPBalance.Rows.Add(drNewRow);
                    }
                }
                if (dtblDept != null)
                {
                    // This select runs after the project rows were added, so it returns the base
                    // row with an empty project plus every project row of this stock set, and each
                    // department is paired with all of them. The text goes through
                    // StringHelper.ToSingleQuoteString because it is placed inside a quoted filter
                    // expression.
                    DataRow[] drRowsSelect = myDtblStockPBalance.Select("StockAccounts='" + StringHelper.ToSingleQuoteString(drStockPBalance["StockAccounts"].ToString()) + "'");

                    foreach (DataRow drDept in dtblDept.Rows)
                    {
                        foreach (DataRow drProjRow in drRowsSelect)
                        {
                            drNewRow = myDtblStockPBalance.NewRow();
                            drNewRow["StockAccounts"] = drProjRow["StockAccounts"];
                            drNewRow["StockSetKey"] = drProjRow["StockSetKey"];
                            drNewRow["OpenStock"] = drProjRow["OpenStock"];
                            drNewRow["CloseStock"] = drProjRow["CloseStock"];
                            drNewRow["BalanceStock"] = drProjRow["BalanceStock"];
                            drNewRow["OpenStockDesc"] = drProjRow["OpenStockDesc"];
                            drNewRow["CloseStockDesc"] = drProjRow["CloseStockDesc"];
                            drNewRow["BalanceStockDesc"] = drProjRow["BalanceStockDesc"];
                            drNewRow["ProjNo"] = drProjRow["ProjNo"];
                            drNewRow["ProjDesc"] = drProjRow["ProjDesc"];
                            drNewRow["DeptNo"] = drDept["DeptNo"];
                            drNewRow["DeptDesc"] = drDept["Description"];
                            myDtblStockPBalance.Rows.Add(drNewRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads leaf projects, meaning projects that are no other project's parent, narrowed by
        /// the project filter and ordered by parent then number. ISNULL turns null parents into ''
        /// because a NULL in a NOT IN list would make the test exclude every row.
        /// </summary>
        private DataTable GetProject()
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            string strSQL = "SELECT ProjNo, Description from Project " +
                             "where ProjNo NOT IN(select distinct ISNULL(ParentProjNo,'') FROM Project){0} " +
                        "ORDER BY ParentProjNo, ProjNo";
            DataTable dtblResult = new DataTable();

            try
            {
                SqlCommand cmdTemp = dbSetting.CreateCommand();
                string whereSQL = GetWhereProjSQL(cmdTemp);

                // {0} receives the filter conditions, each starting with AND because the query
                // already has a WHERE. The parameters those conditions use were added to cmdTemp
                // by GetWhereProjSQL.
                strSQL = string.Format(strSQL, whereSQL);
                cmdTemp.CommandText = strSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmdTemp);
                adapter.Fill(dtblResult);
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return dtblResult;
        }

        private string GetWhereProjSQL(SqlCommand cmd)
        {
            #region ProjNo
            string where = "";
            Filter myiFilter = this.ProjecNoFilter;

            if (myiFilter.Type == FilterType.FromTo)
            {
                if ((myiFilter.From == null || myiFilter.From == DBNull.Value)
                  && (myiFilter.To == null || myiFilter.To == DBNull.Value))
                    where += " AND (ProjNo IS NULL)\n";
                else
                {
                    if (myiFilter.From != null && myiFilter.From != DBNull.Value)
                    {
                        where += " AND (ProjNo >= @FromProjNo)\n";
                        cmd.Parameters.AddWithValue("@FromProjNo", myiFilter.From);
                    }
                    if (myiFilter.To != null && myiFilter.To != DBNull.Value)
                    {
                        where += " AND (ProjNo <= @ToProjNo)\n";
                        cmd.Parameters.AddWithValue("@ToProjNo", myiFilter.To);
                    }
                }
            }
            else if (myiFilter.Type == FilterType.List)
            {
                StringBuilder buffer = new StringBuilder();
                bool bContainsNullValue = false;

                GL glMgr = GL.Create(myDBSetting);

                for (int i = 0; i < myiFilter.Count; i++)
                {
                    object value = myiFilter[i];
                    if (value == null || value == DBNull.Value)
                        bContainsNullValue = true;
                    else
                    {
                        System.Collections.ArrayList childCodes = glMgr.GetAllSubProjects((string)value);

                        // A "\n\r" pair follows each code; ToString(0, Length - 1) then drops only
                        // the last character.
                        for (int j = 0; j < childCodes.Count; j++)
                            buffer.Append(childCodes[j].ToString() + "\n\r");
                    }
                }

                if (buffer.Length > 0)
                {
                    if (bContainsNullValue)
                        where += " AND (ProjNo IN (SELECT * FROM List2(@AProjNoList2)) OR ProjNo IS NULL)\n";
                    else
                        where += " AND (ProjNo IN (SELECT * FROM List2(@AProjNoList2)))\n";

                    cmd.Parameters.AddWithValue("@AProjNoList2", buffer.ToString(0, buffer.Length - 1));
                }
                else if (bContainsNullValue)
                    where += " AND (ProjNo IS NULL)";
            }

            return where;
            #endregion
        }

        /// <summary>
        /// Department counterpart of GetProject: it returns leaf departments only, narrowed by
        /// GetWhereDeptSQL and ordered by parent then number.
        /// </summary>
        private DataTable GetDept()
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            string strSQL = "SELECT DeptNo, Description from Dept " + 
                            "where DeptNo NOT IN(SELECT DISTINCT ISNULL(ParentDeptNo,'') FROM Dept){0} " +
                        "ORDER BY ParentDeptNo, DeptNo";
            DataTable dtblResult = new DataTable();

            try
            {
                SqlCommand cmdTemp = dbSetting.CreateCommand();
                string whereSQL = GetWhereDeptSQL(cmdTemp);

                strSQL = string.Format(strSQL, whereSQL);
                cmdTemp.CommandText = strSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmdTemp);
                adapter.Fill(dtblResult);
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return dtblResult;
        }

        private string GetWhereDeptSQL(SqlCommand cmd)
        {            
            #region DeptNo
            string where = "";
            Filter myiFilter = this.DeptNoFilter;

            if (myiFilter.Type == FilterType.FromTo)
            {
                if ((myiFilter.From == null || myiFilter.From == DBNull.Value)
                  && (myiFilter.To == null || myiFilter.To == DBNull.Value))
                    where += " AND (DeptNo IS NULL)\n";
                else
                {
                    if (myiFilter.From != null && myiFilter.From != DBNull.Value)
                    {
                        where += " AND (DeptNo >= @FromDeptNo)\n";
                        cmd.Parameters.AddWithValue("@FromDeptNo", myiFilter.From);
                    }
                    if (myiFilter.To != null && myiFilter.To != DBNull.Value)
                    {
                        where += " AND (DeptNo <= @ToDeptNo)\n";
                        cmd.Parameters.AddWithValue("@ToDeptNo", myiFilter.To);
                    }
                }
            }
            else if (myiFilter.Type == FilterType.List)
            {
                StringBuilder buffer = new StringBuilder();
                bool bContainsNullValue = false;

                GL glMgr = GL.Create(myDBSetting);

                for (int i = 0; i < myiFilter.Count; i++)
                {
                    object value = myiFilter[i];
                    if (value == null || value == DBNull.Value)
                        bContainsNullValue = true;
                    else
                    {
                        System.Collections.ArrayList childCodes = glMgr.GetAllSubDepts((string)value);

                        for (int j = 0; j < childCodes.Count; j++)
                            buffer.Append(childCodes[j].ToString() + "\n\r");
                    }
                }

                if (buffer.Length > 0)
                {
                    if (bContainsNullValue)
                        where += " AND (DeptNo IN (SELECT * FROM List2(@ADeptNoList2)) OR DeptNo IS NULL)\n";
                    else
                        where += " AND (DeptNo IN (SELECT * FROM List2(@ADeptNoList2)))\n";

                    cmd.Parameters.AddWithValue("@ADeptNoList2", buffer.ToString(0, buffer.Length - 1));
                }
                else if (bContainsNullValue)
                    where += " AND (DeptNo IS NULL)";
            }

            return where;
            #endregion
        }
        #endregion

        #region Get Counter
        /// <summary>
        /// Uses the same StockSetFilter conditions as LoadData, so the count equals the number of
        /// base stock set rows there. COUNT(*) comes back as int, which matches the cast.
        /// </summary>
        public override int GetStockSetCount()
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            string strSQL = "SELECT Count(*) from StockSet S{0}";
            int iCount = 0;
            try
            {
                SqlCommand cmdTemp = dbSetting.CreateCommand();
                SearchCriteria criteria = new SearchCriteria();
                criteria.AddFilter(StockSetFilter);

                string where = criteria.BuildSQL(cmdTemp);
                if (where.Length > 0)
                    where = " Where " + where;
                strSQL = string.Format(strSQL, where);

                cmdTemp.CommandText = strSQL; 
                iCount = (int)cmdTemp.ExecuteScalar();

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return iCount;
        }

        /// <summary>
        /// Counts with the same leaf test and filter as GetProject, so the result equals the number
        /// of project rows each stock set gets.
        /// </summary>
        public override int GetProjectCount()
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            string strSQL = "SELECT Count(*) from Project " +
                             "where ProjNo NOT IN(select distinct ISNULL(ParentProjNo,'') FROM Project){0}";
            int iCount = 0;
            try
            {
                SqlCommand cmdTemp = dbSetting.CreateCommand();
                string whereSQL = GetWhereProjSQL(cmdTemp);
                strSQL = string.Format(strSQL, whereSQL);

                cmdTemp.CommandText = strSQL; 
                iCount = (int)cmdTemp.ExecuteScalar();

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return iCount;
        }

        /// <summary>
        /// Counts with the same leaf test and filter as GetDept, so the result equals the number of
        /// departments each stock set row is paired with.
        /// </summary>
        public override int GetDeptCount()
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            string strSQL = "SELECT Count(*) from Dept " +
                            "where DeptNo NOT IN(SELECT DISTINCT ISNULL(ParentDeptNo,'') FROM Dept){0}";
            int iCount = 0;
            try
            {
                SqlCommand cmdTemp = dbSetting.CreateCommand();
                string whereSQL = GetWhereDeptSQL(cmdTemp);
                strSQL = string.Format(strSQL, whereSQL);

                cmdTemp.CommandText = strSQL;
                iCount = (int)cmdTemp.ExecuteScalar();

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return iCount;
        }
        #endregion

        /// <summary>
        /// Fills each grid row's month cells from myDtblStockValue, so GetStockValue must run
        /// first. Cell MonthK holds the balance of period StartPeriodNo.PeriodNo + K − 1 for the
        /// row's stock set, project and department; with a start period of 13, Month3 looks up
        /// period 15. Cells with no stored balance stay DBNull.
        /// </summary>
        public void GenerateStockPBalanceTable(Period StartPeriodNo, int NoOfMonth)
        {
            DataTable dtblStockPBalanceTable = myDtblStockPBalance;
            DataTable dtblStockValueTable = myDtblStockValue;
            foreach (DataRow drStockPBalance in dtblStockPBalanceTable.Rows)
            {
                drStockPBalance.BeginEdit();

                for (int iColumnIndex = 0; iColumnIndex < NoOfMonth; iColumnIndex++)
                {
                    // The key order and values must match the primary key set in GetStockValue: a
                    // null project or department becomes '', just as ISNULL does in that query.
                    object[] oLookUpRow ={
                                          CYDETOR.Data.Convert.ToInt64(drStockPBalance["StockSetKey"]),
                                          StartPeriodNo.PeriodNo + iColumnIndex,
                                          drStockPBalance["ProjNo"] == DBNull.Value ? "" : drStockPBalance["ProjNo"],
                                          drStockPBalance["DeptNo"] == DBNull.Value ? "" : drStockPBalance["DeptNo"]
                                      };
                    DataRow drLookUp = DtblStockValue.Rows.Find(oLookUpRow);
                    if (drLookUp != null)
                        drStockPBalance["Month" + (iColumnIndex+1)] = System.Convert.ToDecimal(drLookUp["Balance"]);
                }
                drStockPBalance.EndEdit();
            }
        }

        /// <summary>
        /// Reads StockPBalance rows between the two period numbers, inclusive, and replaces
        /// myDtblStockValue with them. Report builder mode keeps only the first row. The primary
        /// key is set after the fill so that Rows.Find can look up a balance by stock set, period,
        /// project and department.
        /// </summary>
        private void GetStockValue(Period StartPeriod, Period EndPeriod, bool IsReportBuilder)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            DataTable dtbl = new DataTable();
            String strSQL = "";

            if (IsReportBuilder)
                strSQL = "SELECT TOP 1 StockSetKey, PeriodNo, ISNULL(ProjNo,'') AS ProjNo, ISNULL(DeptNo, '') AS DeptNo, Balance " +
                    "FROM StockPBalance " + 
                    "WHERE PeriodNo>=@StartPeriodNo AND PeriodNo<=@EndPeriodNo " +
                    "ORDER BY StockSetKey, ProjNo, DeptNo, PeriodNo";
            else
                strSQL = "SELECT StockSetKey, PeriodNo, ISNULL(ProjNo,'') AS ProjNo, ISNULL(DeptNo, '') AS DeptNo, Balance " +
                    "FROM StockPBalance " +
                    "WHERE PeriodNo>=@StartPeriodNo AND PeriodNo<=@EndPeriodNo " +
                    "ORDER BY StockSetKey, ProjNo, DeptNo, PeriodNo";
            try
            {
                SqlParameter startPeriodNo = new SqlParameter("@StartPeriodNo", StartPeriod.PeriodNo);
                SqlParameter endPeriodNo = new SqlParameter("@EndPeriodNo", EndPeriod.PeriodNo);
                SqlDataAdapter adapter = new SqlDataAdapter(dbSetting.CreateCommand(strSQL,startPeriodNo,endPeriodNo));
                adapter.Fill(dtbl);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            // Project and department come back as '' instead of NULL, because key columns cannot
            // hold nulls and lookups use ''.
            dtbl.PrimaryKey = new DataColumn[] { dtbl.Columns["StockSetKey"],  dtbl.Columns["PeriodNo"], dtbl.Columns["ProjNo"], dtbl.Columns["DeptNo"] };            
            myDtblStockValue = dtbl;
        }

        /// <summary>
        /// Writes edited grid rows back to StockPBalance. It returns at once when nothing changed;
        /// otherwise it reloads the stored balances for the range and handles each month cell of
        /// each changed row on its own. A zero cell deletes an existing record, a non-zero cell
        /// with no record inserts one, and a non-zero cell with a record updates it; all commands
        /// share one transaction that is committed at the end.
        /// </summary>
        public override void SaveData(int NoOfMonth, Period StartPeriod, Period EndPeriod)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            DataTable dtblStockPBalanceChanges = myDtblStockPBalance.GetChanges();
            // With no changes, the transaction opened above is still ended before returning.
            if (dtblStockPBalanceChanges == null)
            {
                dbSetting.EndTransaction();
                return;
            }

            // Reloaded without the report builder row limit so that every stored balance in the
            // range can be found.
            GetStockValue(StartPeriod, EndPeriod, false);
            DataTable dtblStockValue = myDtblStockValue;
            try
            {
                foreach (DataRow drStockPBalanceT in dtblStockPBalanceChanges.Rows)
                {
                    for (int iColumnIndex = 0; iColumnIndex < NoOfMonth; iColumnIndex++)
                    {
                        object[] oLookUpRow ={
                                          CYDETOR.Data.Convert.ToInt64(drStockPBalanceT["StockSetKey"]),
                                          StartPeriod.PeriodNo + iColumnIndex,
                                          drStockPBalanceT["ProjNo"] == DBNull.Value ? "" : drStockPBalanceT["ProjNo"],
                                          drStockPBalanceT["DeptNo"] == DBNull.Value ? "" : drStockPBalanceT["DeptNo"]
                                      };
                        DataRow drLookUp = dtblStockValue.Rows.Find(oLookUpRow);
                        // A zero balance is not stored as a record; when no record exists there is
                        // nothing to do.
                        if (CYDETOR.Data.Convert.ToDecimal(drStockPBalanceT["Month" + (iColumnIndex + 1)]) == 0.00M) 
                        {
                            if (drLookUp != null)
                            {                                
                                DeleteStockPBalance(dbSetting, drLookUp);
                            }
                        }
                        else if (drLookUp == null)
                        {
                            DataRow drNew = dtblStockValue.NewRow();
                            drNew["StockSetKey"] = drStockPBalanceT["StockSetKey"];
                            drNew["PeriodNo"] = StartPeriod.PeriodNo + iColumnIndex;
                            drNew["ProjNo"] = drStockPBalanceT["ProjNo"] == DBNull.Value ? "" : drStockPBalanceT["ProjNo"];
                            drNew["DeptNo"] = drStockPBalanceT["DeptNo"] == DBNull.Value ? "" : drStockPBalanceT["DeptNo"];
                            drNew["Balance"] = drStockPBalanceT["Month" + (iColumnIndex + 1)];

                            // Adding the new row keeps the lookup table in step with the database
                            // after the insert.
                            dtblStockValue.Rows.Add(drNew);

                            InserStockPBalance(dbSetting, drNew);
                        }
                        else
                        {
                            drLookUp.BeginEdit();
                            drLookUp["Balance"] = drStockPBalanceT["Month" + (iColumnIndex + 1)];                            
                            drLookUp.EndEdit();
                          
                            UpdateStockPBalance(dbSetting, drLookUp);
                        }
                    }
                }
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            // Marks the grid as unchanged, so HasChanges is false until the next edit.
            myDtblStockPBalance.AcceptChanges();
        }

        /// <summary>
        /// Deletes one balance record. An empty project or department becomes IS NULL because =
        /// never matches NULL in SQL, which mirrors how InserStockPBalance stores ''.
        /// </summary>
        protected int DeleteStockPBalance(DBSetting dbSetting, DataRow row)
        {

            SqlCommand cmd = dbSetting.CreateCommand();

            cmd.CommandText = "DELETE FROM StockPBalance WHERE StockSetKey=@StockSetKey AND PeriodNo=@PeriodNo";
            cmd.Parameters.AddWithValue("@PeriodNo", row["PeriodNo"]);
            cmd.Parameters.AddWithValue("@StockSetKey", row["StockSetKey"]);

            if (row["ProjNo"].ToString() == "")
                cmd.CommandText += " AND ProjNo IS NULL";
            else
            {
                cmd.CommandText += " AND ProjNo=@ProjNo";
                cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"].ToString());
            }
            if (row["DeptNo"].ToString() == "")
                cmd.CommandText += " AND DeptNo IS NULL";
            else
            {
                cmd.CommandText += " AND DeptNo=@DeptNo";
                cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"].ToString());
            }
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts one balance record. An empty project or department is stored as NULL, so
        /// GetStockValue reads it back as '' again.
        /// </summary>
        protected int InserStockPBalance(DBSetting dbSetting, DataRow row)
        {
            SqlCommand cmd = dbSetting.CreateCommand();

            cmd.CommandText = "INSERT StockPBalance (StockSetKey, PeriodNo, ProjNo, DeptNo, Balance) VALUES " +
                              "(@StockSetKey, @PeriodNo, @ProjNo, @DeptNo, @Balance)";
            cmd.Parameters.AddWithValue("@StockSetKey", CYDETOR.Data.Convert.ToInt64(row["StockSetKey"]));
            cmd.Parameters.AddWithValue("@PeriodNo", CYDETOR.Data.Convert.ToInt64(row["PeriodNo"]));
            if (row["ProjNo"].ToString() == "")
                cmd.Parameters.AddWithValue("@ProjNo", DBNull.Value);
            else
                cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"]);
            if (row["DeptNo"].ToString() == "")
                cmd.Parameters.AddWithValue("@DeptNo", DBNull.Value);
            else
                cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"]);
            cmd.Parameters.AddWithValue("@Balance", row["Balance"]);

            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets the balance of one record, matching project and department the same way as
        /// DeleteStockPBalance. CommandText is assigned only after the condition text is complete.
        /// </summary>
        protected int UpdateStockPBalance(DBSetting dbsetting, DataRow row)
        {
            SqlCommand cmd = dbsetting.CreateCommand();
            string sqlText = "UPDATE StockPBalance SET Balance = @Balance WHERE StockSetKey = @StockSetKey AND PeriodNo = @PeriodNo";
            cmd.Parameters.AddWithValue("@Balance", row["Balance"]);
            cmd.Parameters.AddWithValue("@StockSetKey", row["StockSetKey"]);
            cmd.Parameters.AddWithValue("@PeriodNo", row["PeriodNo"]);

            if (row["ProjNo"].ToString() == "")
                sqlText += " AND ProjNo IS NULL";
            else
            {
                sqlText += " AND ProjNo=@ProjNo";
                cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"]);
            }
            if (row["DeptNo"].ToString() == "")
                sqlText += " AND DeptNo IS NULL";
            else
            {
                sqlText += " AND DeptNo=@DeptNo";
                cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"]);
            }
            cmd.CommandText = sqlText;
            return cmd.ExecuteNonQuery();
        }
    }
}
