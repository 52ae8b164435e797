/*
 * Imports a spreadsheet of budget figures into the database as one new named budget. Each sheet
 * row holds an account, project and department, plus one amount column per period. Rows are staged
 * in an import table, then copied into a master table shaped like the stored budget keys.
 * ProcessTable then builds one Budget row under a fresh registry key and one BudgetPBalance row
 * for each non-zero period amount. Save writes both tables in a single transaction, reloads, and
 * clears rows that were imported. VerifyBudgetNameUsable has to run before processing, because it
 * supplies the name the Budget row takes.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Collections.Generic;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Budget
{
    public class ImportBudget : ImportMaster
    {
        #region Const Variable
        /// <summary>
        /// Name under which the master-table schema (AccNo, ProjNo, DeptNo) is loaded into
        /// myDBDataSet; AssignIntoTable clones it.
        /// </summary>
        protected const string DEFAULTBUDGETTABLENAME = "DefaultBudget";
        protected const string BUDGETTABLENAME = "Budget";
        protected const string BUDGETPBALANCETABLENAME = "BudgetPBalance";
        #endregion

        #region Member Variable
        /// <summary>
        /// Holds the DefaultBudget schema plus the Budget, BudgetPBalance and account tables;
        /// LoadBudgetDataSet refills it.
        /// </summary>
        protected DataSet myDBDataSet;   // for database
        /// <summary>
        /// Built fresh in each Save call to carry the two staged tables into SaveBudgetDataSet.
        /// </summary>
        protected DataSet myImportDataSet;   // for database
        /// <summary>
        /// Private clones of the Budget and BudgetPBalance schemas, filled by ProcessTable for the
        /// current import only.
        /// </summary>
        private DataTable myBudgetTable;
        private DataTable myBudgetPBalanceTable;
        /// <summary>
        /// Key drawn from the registry in ProcessTable and shared by the Budget row and all its
        /// balance rows.
        /// </summary>
        private object myBudgetKey;
        /// <summary>
        /// Set only by VerifyBudgetNameUsable after it finds the name unused; ProcessTable writes
        /// it into the Budget row.
        /// </summary>
        private string myBudgetName;
        #endregion

        #region Property
        public DataTable ImportBudgetTable
        {
            get
            {
                return myMasterTable;
            }
        }

        public DataTable DefaultBudgetTable
        {
            get
            {
                return (myDBDataSet.Tables[DEFAULTBUDGETTABLENAME]);
            }
        }

        public DataTable BudgetTable
        {
            get
            {
                return (myDBDataSet.Tables[BUDGETTABLENAME]);
            }
        }

        public DataTable BudgetPBalanceTable
        {
            get
            {
                return (myDBDataSet.Tables[BUDGETPBALANCETABLENAME]);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only the SQL server type yields an instance; any other type goes to the setting's
        /// not-supported exception. The steps after construction are ordered: the DB setting must
        /// be assigned before CreateInternalTable, because that loads the schema through it.
        /// </summary>
        public static ImportBudget Create(DBSetting dbSetting)
        {
            ImportBudget result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new ImportBudgetSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            // ACCNO is the one column an import sheet must supply.
            result.myFieldMustHave = new string[] { "ACCNO" };
            result.myDBSetting = dbSetting;
            result.CreateInternalTable();

            //load from database
            result.LoadFKDataSet();
            result.myIsBudget = true;

            return result;
        }

        internal ImportBudget()
        {
            // The four fixed columns a budget sheet may carry; the period amount columns are
            // handled through myBudgetFields when rows reach the master table.
            ColumnField[] CustomFields = new ColumnField[] 
			{new StringField("AccNo", true, null, ""),
            new StringField("ProjNo", true, null, ""),
            new StringField("DeptNo", true, null, ""),
            new Int32Field("RowNo", true, null, "")};
            myFields.AddRange(CustomFields);
        }
        #endregion

        #region private Function
        /// <summary>
        /// Builds the staging table from myFields. String columns take their maximum length from
        /// the loaded schema, so over-long values can be caught later.
        /// </summary>
        private void CreateInternalTable()
        {
            DataSet schema = LoadTableScheme(); // load schema bof field length

            myImportTable = new DataTable();
            foreach (ColumnField cur in myFields)
            {
                myImportTable.Columns.Add(AddColumn(cur.Name, cur.Type, cur.AllowNull, cur.DefaultValue));
                if (cur.Type == typeof(string))
                    SetFieldsLength(schema, cur);
            }
        }
        #endregion

        #region Override Function
        /// <summary>
        /// Reloads the stored data, fills the master table, then converts it into budget tables.
        /// Returns false when no rows reached the master table, in which case nothing should be
        /// saved.
        /// </summary>
        protected override bool Process()
        {
            LoadBudgetDataSet();
            InsertIntoDataSet();
            this.ProcessTable(this.myMasterTable);
            if (this.myMasterTable.Rows.Count > 0) return true;

            return false;
        }
        #endregion

        protected override void AssignIntoTable()
        {
            // Clone copies only the AccNo/ProjNo/DeptNo schema, not the stored rows.
            this.myMasterTable = DefaultBudgetTable.Clone();

            SetColumnAllowNull(this.myMasterTable);

            AddInfoColumnToMasterTable();

            //Insert the data .
            foreach (DataRow drCurrent in myImportTable.Rows)
                this.InsertIntoTable(drCurrent);
        }

        /// <summary>
        /// Copies one staged row into the master table through the four fixed fields plus every
        /// budget field. A budget column is added to the master table the first time it is missing,
        /// so repeated calls for later rows add no duplicates.
        /// </summary>
        private void InsertIntoTable(DataRow rCurrent)
        {
            DataRow row = myMasterTable.NewRow();

            List<string> fieldsName = new List<string>();
            fieldsName.Add("AccNo");
            fieldsName.Add("ProjNo");
            fieldsName.Add("DeptNo");
            fieldsName.Add("RowNo");
            foreach (ColumnField field in myBudgetFields)
            {
                if (!myMasterTable.Columns.Contains(field.Name))
                    myMasterTable.Columns.Add(field.Name, field.Type);
                fieldsName.Add(field.Name);
            }

            AssignCorrectDataTypeAndColumnLength(rCurrent, row, myMasterTable, fieldsName.ToArray());
            myMasterTable.Rows.Add(row);

        }

        /// <summary>
        /// Re-validates one master row: old status text is cleared first so only this run's
        /// problems show, then column checks and length checks each can clear bOKToUpdate before
        /// the status is set.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent)
        {
            bool bOKToUpdate = true;

            if (rCurrent["StatusDesc"] != System.DBNull.Value &&
                rCurrent["StatusDesc"].ToString().Length > 0)
            {
                rCurrent["StatusDesc"] = System.DBNull.Value;
            }

            string[] arrColumnName = new string[] { "BudgetAccoNo", "ProjNo", "DeptNo" };
            CheckMasterColumns(arrColumnName, rCurrent, ref bOKToUpdate);

            // Upper-case names here are the field names used for the length check, separate from
            // the column names checked just above.
            string[] arrFieldName = new string[] { "ACCNO", "PROJNO", "DEPTNO"};
            CheckMasterStringLength(arrFieldName, rCurrent, ref bOKToUpdate);

            UpdateStatus(rCurrent, bOKToUpdate, true);
        }

        #region Public Function

        /// <summary>
        /// Starts a new budget: one Budget row under a freshly incremented global key, then the
        /// balance rows. myBudgetName must already be set through VerifyBudgetNameUsable.
        /// </summary>
        public void ProcessTable(DataTable importTable)
        {
            this.myBudgetTable = this.BudgetTable.Clone();
            this.myBudgetPBalanceTable = this.BudgetPBalanceTable.Clone();

            DBRegistry registry = DBRegistry.Create(this.myDBSetting);
            this.myBudgetKey = registry.IncOne(new GlobalUniqueKey());
            long budgetKey = System.Convert.ToInt64(this.myBudgetKey);

            DataRow budgetRow = this.myBudgetTable.NewRow();
            budgetRow["BudgetKey"] = budgetKey;
            budgetRow["BudgetName"] = this.myBudgetName;
            this.myBudgetTable.Rows.Add(budgetRow);
            ConvertImportTableToBudgetPBalanceTable(importTable, budgetKey);
        }

        /// <summary>
        /// Unpivots each master row: every period column holding a non-zero amount becomes its own
        /// balance row carrying the row's AccNo, ProjNo and DeptNo. Rows whose Status is not "New"
        /// contribute nothing, and neither does a row with all amounts zero.
        /// </summary>
        private void ConvertImportTableToBudgetPBalanceTable(DataTable importTable, long budgetKey)
        {
            foreach (DataRow row in importTable.Rows)
            {
                //extend colume
                List<DataRow> rows = new List<DataRow>();

                DataRow newRow = this.myBudgetPBalanceTable.NewRow();
                newRow["BudgetKey"] = budgetKey;
                string perodNo;
                foreach (DataColumn column in row.Table.Columns)
                {
                    if (column.ColumnName.Equals("AccNo"))
                        newRow["AccNo"] = row["AccNo"];

                    if (column.ColumnName.Equals("ProjNo"))
                        newRow["ProjNo"] = row["ProjNo"];

                    if (column.ColumnName.Equals("DeptNo"))
                        newRow["DeptNo"] = row["DeptNo"];

                    // Skips the key and status columns, so only period columns remain; a zero
                    // amount makes no row.
                    if (!column.ColumnName.Equals("AccNo") &&
                        !column.ColumnName.Equals("ProjNo") &&
                        !column.ColumnName.Equals("DeptNo") &&
                        !column.ColumnName.Equals("RowNo") &&
                        !column.ColumnName.Equals("Successed") &&
                        !column.ColumnName.Equals("Status") &&
                        !column.ColumnName.Equals("StatusDesc") &&
                        !column.ColumnName.Equals("IsImported") &&
                        CYDETOR.Data.Convert.ToDecimal(row[column]) != 0m &&
                        row["Status"].Equals("New"))
                    {
                        perodNo = ConvertStringToPeriod(column.ColumnName);
                        if (perodNo.Length > 0)
                        {
                            // newRow is used for the first period while its PeriodNo still equals
                            // the empty string; each later period gets a separate row with the
                            // keys copied in directly.
                            if (newRow["PeriodNo"].Equals(""))
                            {
                                newRow["PeriodNo"] = perodNo;
                                newRow["Amount"] = CYDETOR.Data.Convert.ToDecimal(row[column]);
                                rows.Add(newRow);
                            }
                            else
                            {
                                DataRow tempNewRow = this.myBudgetPBalanceTable.NewRow();
                                tempNewRow["BudgetKey"] = budgetKey;
                                tempNewRow["PeriodNo"] = perodNo;
                                tempNewRow["AccNo"] = row["AccNo"];
                                tempNewRow["ProjNo"] = row["ProjNo"];
                                tempNewRow["DeptNo"] = row["DeptNo"];
                                tempNewRow["Amount"] = CYDETOR.Data.Convert.ToDecimal(row[column]);
                                rows.Add(tempNewRow);
                            }
                        }
                    }
                }
                foreach (DataRow drt in rows)
                {
                    this.myBudgetPBalanceTable.Rows.Add(drt);
                }
            }
        }

        /// <summary>
        /// Turns a column name of form "MM-YYYY" or "YYYY-MM" into a single period number, year *
        /// 12 + month. For example "03-0010" gives 10 * 12 + 3 = 123, and "0010-03" gives the same.
        /// A name matching neither shape leaves both parts 0 and returns "", which the caller
        /// skips.
        /// </summary>
        private string ConvertStringToPeriod(string input)
        {
            string result = "";
            int month = 0;
            int year = 0;
            int period = 0;
            string[] arrStrings = input.Split('-');
            if (arrStrings[0].Length == 2 && arrStrings[1].Length == 4)
            {
                month = CYDETOR.Data.Convert.ToInt32(arrStrings[0]);
                year = CYDETOR.Data.Convert.ToInt32(arrStrings[1]);
            }
            if (arrStrings[0].Length == 4 && arrStrings[1].Length == 2)
            {
                month = CYDETOR.Data.Convert.ToInt32(arrStrings[1]);
                year = CYDETOR.Data.Convert.ToInt32(arrStrings[0]);
            }
            period = year * 12 + month;
            if (period != 0)
                result = period.ToString();
            return result;
        }

        public bool SaveIntoDatabase()
        {
            return Save();
        }

        #endregion


        #region protected Function

        /// <summary>
        /// Returns false without writing when either staged table is empty. On success it reloads
        /// the stored data and removes imported rows from the master table.
        /// </summary>
        protected override bool Save()
        {
            // A DataTable can belong to only one DataSet, so the previous set's tables are
            // released before the same tables are added to a new set.
            if (myImportDataSet != null)
                myImportDataSet.Tables.Clear();
            myImportDataSet = new DataSet();

            if (this.myBudgetTable.Rows.Count == 0)
                return false;

            if (this.myBudgetPBalanceTable.Rows.Count == 0)
                return false;

            myImportDataSet.Tables.Add(this.myBudgetTable);
            myImportDataSet.Tables.Add(this.myBudgetPBalanceTable);
            // Marks the staged rows unchanged; SaveBudgetDataSet reads the rows directly and does
            // not depend on their row state.
            myImportDataSet.AcceptChanges();

            //Save and Clear
            if (!this.SaveBudgetDataSet()) return false;
            LoadBudgetDataSet(); // refresh after insert
            CleanSuccessedRow(this.ImportBudgetTable);

            return true;
        }

        /// <summary>
        /// Reloads the stored budgets and checks the name against them; single quotes are doubled
        /// so the name stays one literal in the filter expression. A null name is matched as the
        /// empty string but stored as null.
        /// </summary>
        public bool VerifyBudgetNameUsable(string budgetName)
        {
            LoadBudgetDataSet();
            if (BudgetTable.Select("BudgetName ='" + (budgetName ?? "").Replace("'", "''") + "'").Length > 0)
                return false;

            this.myBudgetName = budgetName;
            return true;
        }

        #endregion

        #region virtual Function

        /// <summary>
        /// Defaults for the database-specific hooks; the SQL subclass overrides each one.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        protected virtual void LoadBudgetDataSet()
        {
        }

        protected virtual bool SaveBudgetDataSet()
        {
            return false;
        }

        #endregion

    }

    class ImportBudgetSQL : ImportBudget
    {
        #region Const Variable
        /// <summary>
        /// Selects only the key columns of BudgetPBalance; it is used for schema alone, to shape
        /// the master table and give field lengths.
        /// </summary>
        private const string LoadDefaultBudgeTable = "SELECT AccNo, ProjNo, DeptNo " +
                                                    "FROM BudgetPBalance";

        private const string LoadBudgetTable = "SELECT * " +
                                               "FROM Budget";

        private const string LoadBudgetPBalanceTable = "SELECT * " +
                                                       "FROM BudgetPBalance";

        /// <summary>
        /// Only accounts whose type is not a balance-sheet type ('F') are loaded. Accounts whose
        /// number appears as some account's parent are left out.
        /// </summary>
        private const string LoadAccount_Table = 
                                    "SELECT * " +
                                    "FROM GLMast " +
                                    "WHERE AccType IN (SELECT AccType " +
                                                      "FROM AccType " +
                                                      "WHERE IsBSType='F') " +
                                               "AND AccNo NOT IN (SELECT DISTINCT ParentAccNo " +
                                                                   "FROM GLMast " +
                                                                   "WHERE ParentAccNo IS NOT NULL)";
        #endregion

        #region Override Function
        /// <summary>
        /// Loads the schema under the Budget name; CreateInternalTable uses it only to read string
        /// column lengths.
        /// </summary>
        protected override DataSet LoadTableScheme()
        {
            DataSet schema = new DataSet();
            this.myDBSetting.LoadSchema(schema, BUDGETTABLENAME, LoadDefaultBudgeTable);
            return schema;
        }



        protected override void LoadBudgetDataSet()
        {
            if (this.myDBDataSet == null)
                this.myDBDataSet = new DataSet();

            // Clear removes rows but keeps the tables, so each reload replaces the previous data
            // rather than adding to it.
            this.myDBDataSet.Clear();

            this.myDBSetting.LoadSchema(this.myDBDataSet, DEFAULTBUDGETTABLENAME, LoadDefaultBudgeTable);
            this.myDBSetting.LoadDataSet(this.myDBDataSet, BUDGETTABLENAME, LoadBudgetTable, true);
            this.myDBSetting.LoadDataSet(this.myDBDataSet, BUDGETPBALANCETABLENAME, LoadBudgetPBalanceTable, true);
            this.myDBSetting.LoadDataSet(this.myDBDataSet, ACCOUNTTABLENAME, LoadAccount_Table, true);
        }

        /// <summary>
        /// Inserts the Budget row, then every balance row, through one transaction; Commit runs
        /// only after all inserts succeed. A SqlException is passed to the shared handler and
        /// reported as false, and EndTransaction runs on every path.
        /// </summary>
        protected override bool SaveBudgetDataSet()
        {
            //start transaction
            DBSetting myDBTrans = this.myDBSetting.StartTransaction();
            try
            {
                if (myImportDataSet == null) return false;

                #region 
                string InsertBudget =
                    "INSERT Budget (" +
                          "BudgetKey ," +
                          "BudgetName" +
                          ") " +
                          "VALUES (" +
                          "@BudgetKey ," +
                          "@BudgetName" +
                          ")";

                string InsertBudgetPBalance =
                    "INSERT BudgetPBalance (" +
                          "BudgetKey ," +
                          "PeriodNo ," +
                          "AccNo ," +
                          "ProjNo ," +
                          "DeptNo ," +
                          "Amount" +
                          ") " +
                          "VALUES (" +
                          "@BudgetKey ," +
                          "@PeriodNo ," +
                          "@AccNo ," +
                          "@ProjNo ," +
                          "@DeptNo ," +
                          "@Amount" +
                          ")";
                #endregion

                foreach (System.Data.DataRow dr in myImportDataSet.Tables[BUDGETTABLENAME].Rows)
                {
                    SqlCommand cmd = myDBTrans.CreateCommand();
                    cmd.CommandText = InsertBudget;

                    cmd.Parameters.AddWithValue("@BudgetKey", CYDETOR.Data.Convert.ToInt64(dr["BudgetKey"]));
                    cmd.Parameters.AddWithValue("@BudgetName", dr["BudgetName"]);

                    cmd.ExecuteNonQuery();
                }


                foreach (System.Data.DataRow dr in myImportDataSet.Tables[BUDGETPBALANCETABLENAME].Rows)
                {
                    SqlCommand cmd = myDBTrans.CreateCommand();
                    cmd.CommandText = InsertBudgetPBalance;

                    cmd.Parameters.AddWithValue("@BudgetKey", CYDETOR.Data.Convert.ToInt64(dr["BudgetKey"]));
                    // PeriodNo is held as text in the staged row and converted to a 64-bit number
                    // here.
                    cmd.Parameters.AddWithValue("@PeriodNo", CYDETOR.Data.Convert.ToInt64(dr["PeriodNo"]));
                    cmd.Parameters.AddWithValue("@AccNo", dr["AccNo"].ToString());
                    // An empty project or department number is stored as database null rather than
                    // an empty string.
                    if (dr["ProjNo"].Equals(""))
                        dr["ProjNo"] = System.DBNull.Value;
                    cmd.Parameters.AddWithValue("@ProjNo", dr["ProjNo"]);
                    if (dr["DeptNo"].Equals(""))
                        dr["DeptNo"] = System.DBNull.Value;
                    cmd.Parameters.AddWithValue("@DeptNo", dr["DeptNo"]);
                    cmd.Parameters.AddWithValue("@Amount", dr["Amount"]);

                    cmd.ExecuteNonQuery();
                }

                myDBTrans.Commit();
                return true;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                return false;
            }
            finally
            {
                myDBTrans.EndTransaction();
            }
        }

        #endregion
    }
}
