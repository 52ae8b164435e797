/*
 * Imports a budget from tab-delimited text, such as cells pasted from a spreadsheet, and saves it
 * as one Budget row plus BudgetPBalance rows. VerifyBudgetNameUsable loads the reference tables
 * and records the name, and it must run before ImportFromTabDelimitedText, which reads those
 * tables. ImportFromTabDelimitedText turns the text into an import table with fixed key columns
 * plus one decimal column per period header, checks each row in UpdateDataSet, then builds the
 * budget tables in ProcessTable. SaveIntoDatabase then writes those tables in one transaction and
 * clears the import state. Loading and saving are virtual, and the nested SQL subclass supplies
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Budget
{
    #region class ImportBudget
    /// <summary>
    /// Base class; instances come only from Create, since the constructor is internal and only the
    /// SQL subclass overrides the load and save hooks.
    /// </summary>
    public class ImportBudget
    {
        /// <summary>
        /// Key in myDBDataSet for the loaded Budget rows; also the table name read back from
        /// myImportDataSet when saving.
        /// </summary>
        protected const string BUDGETTABLENAME = "Budget";
        protected const string BUDGETPBALANCETABLENAME = "BudgetPBalance";


        //other ref table
        protected const string PROJECTTABLENAME = "Project";
        /// <summary>
        /// The Department key is a local table name only; the SQL subclass fills it from the Dept
        /// table.
        /// </summary>
        protected const string DEPARTMENTTABLENAME = "Department";
        /// <summary>
        /// The Account key holds GLMast rows, keyed by AccNo.
        /// </summary>
        protected const string ACCOUNTTABLENAME = "Account";

        /// <summary>
        /// Connection settings assigned by Create; used for loading, key generation, code sizes,
        /// fiscal year and currency formatting.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Rebuilt on every LoadBudgetDataSet call; every reference-table property reads through
        /// it, so it is null until a load has run.
        /// </summary>
        protected DataSet myDBDataSet;
        /// <summary>
        /// Holds only the two tables to write during a save, so the save hook reads a fixed pair.
        /// </summary>
        protected DataSet myImportDataSet;

        /// <summary>
        /// Grid of parsed rows: the seven fixed columns plus one decimal column per accepted period
        /// header.
        /// </summary>
        private DataTable myImportTable;
        /// <summary>
        /// Clone of the Budget schema made by ProcessTable; it holds the single new budget row.
        /// </summary>
        private DataTable myBudgetTable;
        /// <summary>
        /// Clone of the BudgetPBalance schema made by ProcessTable; it holds one row per account,
        /// project, department and non-zero period.
        /// </summary>
        private DataTable myBudgetPBalanceTable;
        
        /// <summary>
        /// Key taken from the registry counter in ProcessTable, so each call to ProcessTable uses a
        /// new key.
        /// </summary>
        private object myBudgetKey;
        private string myBudgetName;
        /// <summary>
        /// Trimmed header texts in source column order; entry i names the column that field i of
        /// each data row goes into.
        /// </summary>
        private string[] myTextCols;
        /// <summary>
        /// Lists each rejected header, one per line; ImportFromTabDelimitedText resets it.
        /// </summary>
        private string myError;

        public DataTable ImportTable
        {
            get { return myImportTable; }
        }

        public DataTable BudgetTable
        {
            // Reads the loaded Budget table from the database set, not the clone being built in
            // myBudgetTable.
            get { return myDBDataSet.Tables[BUDGETTABLENAME]; }
        }

        public DataTable BudgetPBalanceTable
        {
            get { return myDBDataSet.Tables[BUDGETPBALANCETABLENAME]; }
        }

        //other ref table
        public DataTable ProjectTable
        {
            get { return myDBDataSet.Tables[PROJECTTABLENAME]; }
        }
        public DataTable DepartmentTable
        {
            get { return myDBDataSet.Tables[DEPARTMENTTABLENAME]; }
        }
        public DataTable AccountTable
        {
            get { return myDBDataSet.Tables[ACCOUNTTABLENAME]; }
        }

        public string Error
        {
            get { return myError; }
            set { myError = value; }
        }

        /// <summary>
        /// The fixed columns are set up here, so period columns can be added after them on each
        /// import.
        /// </summary>
        internal ImportBudget()
        {
            SetImportTableBasicColumn();
        }

        /// <summary>
        /// Picks the implementation from the server type; only DBServerType.SQL yields an instance.
        /// </summary>
        public static ImportBudget Create(DBSetting dbSetting)
        {
            ImportBudget result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new ImportBudgetSQL();
            }
            else
            {
                // Any other server type goes to the settings object's not-supported exception.
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            result.myDBSetting = dbSetting;
            return result;
        }

        #region SaveIntoDatabase

        /// <summary>
        /// Returns false if either built table has no rows, or if the save hook fails; in both
        /// cases the import grid stays as it is.
        /// </summary>
        public bool SaveIntoDatabase()
        {
            // A DataTable can belong to only one DataSet, so the old set lets go of the same
            // tables before they are added to a fresh one; without this a second save attempt
            // would throw on Add.
            if (myImportDataSet != null)
                myImportDataSet.Tables.Clear();
            myImportDataSet = new DataSet();
            if (myBudgetTable.Rows.Count == 0)
            {
                return false;
            }
            if (myBudgetPBalanceTable.Rows.Count == 0)
            {
                return false;
            }
            myImportDataSet.Tables.Add(myBudgetTable);
            myImportDataSet.Tables.Add(myBudgetPBalanceTable);
            // Marks every row Unchanged; the save hook loops over the rows directly, so row state
            // does not affect what gets inserted.
            myImportDataSet.AcceptChanges();
            if (!SaveBudgetDataSet())
                return false;

            // Reloads after the commit, so a later name check also sees the budget just saved.
            LoadBudgetDataSet();
            ClearRowThatImported();
            myImportTable.AcceptChanges();
            return true;
        }

        /// <summary>
        /// Loads the database tables as a side effect, which the import needs first. Returns false
        /// when any stored budget has the same name. The name is quoted for the Select filter, so
        /// O'Brien becomes 'O''Brien'; a null name is matched as an empty string.
        /// </summary>
        public bool VerifyBudgetNameUsable(string budgetName)
        {
            LoadBudgetDataSet();
            if (BudgetTable.Select("BudgetName ='" + (budgetName ?? "").Replace("'", "''") + "'").Length != 0)
            {
                return false;
            }
            // Stored only when the name is free; ProcessTable writes it into the new Budget row.
            myBudgetName = budgetName;
            return true;
        }


        /// <summary>
        /// Row 0 of the text is the header row. Returns false when the text yields no rows, or when
        /// every row is removed later; an unknown header is reported through Error and does not
        /// abort the import.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            myError = "";

            DataTable table = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (table.Rows.Count == 0)
                return false;
            myTextCols = new string[table.Columns.Count];
            for (int i = 0; i < table.Columns.Count; i++)
            {
                // Header cells are trimmed, so " 01-2009 " and "01-2009" match the same column.
                myTextCols[i] = table.Rows[0][i].ToString().Trim();
            }
            // Clears rows only; period columns from an earlier import stay in the table.
            myImportTable.Clear();
            foreach (string s in myTextCols)
            {
                
                // AccNo is already a fixed column and is not in period form, so it is skipped here
                // and not reported as a bad header.
                if (s.Equals("AccNo")) continue;

                // Fixed headers such as ProjNo or DeptNo already exist and pass through this
                // check. A repeated period header adds only one column, and when the data is
                // copied the later source column overwrites the earlier one.
                if (!myImportTable.Columns.Contains(s))
                {
                    if (CheckStringForConvertToPeriod(s))
                    {
                        myImportTable.Columns.Add(AddColumn(s, typeof(decimal), true));
                    }
                    else
                    {
                        // A rejected header gets no column, so its data is dropped below because
                        // IndexOf returns -1.
                        myError += Localizer.GetString(ImportExportStringId.ErrorMessage_PeriodColumnNameError, s) + Environment.NewLine;
                    }
                }
            }

            // Starts at 1 to skip the header row; RowNo records j, so the first data line is RowNo
            // 1.
            for (int j = 1; j < table.Rows.Count; j++)
            {
                DataRow row = table.Rows[j];
                DataRow newRow = myImportTable.NewRow();
                newRow.BeginEdit();
                for (int i = 0; i < myTextCols.Length; i++)
                {
                    string colName = myTextCols[i];
                    int index = myImportTable.Columns.IndexOf(colName);
                    if (index >= 0)
                    {
                        try
                        {
                            // Period cells are converted to decimal and passed through the
                            // currency formatting of the database settings; other cells keep their
                            // text with trailing spaces removed.
                            if (myImportTable.Columns[colName].DataType == typeof(decimal))   //for convert period to colType of decimal
                            {
                                newRow[index] = DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(row[i]));
                            }
                            else
                            {
                                // The empty catch drops a cell that fails to convert or assign,
                                // leaving that field at its default, and the rest of the row still
                                // goes on.
                                newRow[index] = row[i].ToString().TrimEnd();
                            }
                        }
                        catch
                        {
                        };
                    }
                }
                newRow["RowNo"] = j;
                newRow.EndEdit();
                myImportTable.Rows.Add(newRow);
            }

            foreach (DataRow rCurrent in myImportTable.Rows)
            {
                // An empty status text means no errors are carried in, so only the account,
                // project, department and length checks decide the row's result.
                UpdateDataSet(rCurrent, "");
            }

            // Builds the budget tables from every row; ConvertImportTableToBudgetPBalanceTable
            // itself skips rows whose Status is not "New".
            ProcessTable(myImportTable);
            myImportTable.AcceptChanges();
            if (myImportTable.Rows.Count > 0) return true;
            return false;
        }

        /// <summary>
        /// Needs the reference tables loaded. A non-empty statusDesc marks the row as failed at the
        /// start, and each failed check adds one localized line to StatusDesc. Successed and Status
        /// are then set to true and New, or false and Error.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, string statusDesc)
        {
            bool canUpdate = true;
            if (statusDesc.Length > 0)
                canUpdate = false;
            rCurrent["StatusDesc"] = statusDesc;

            // A blank or whitespace account number counts as missing; the existence check below is
            // then skipped, so the row gets only one account message.
            if (rCurrent["AccNo"].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(CYDETOR.TelroNex.ImportExport.ImportExportStringId.ErrorMessage_AccountNoCannotBeEmpty) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["AccNo"].ToString().Trim().Length != 0)
            {
                // AccountTable holds only GLMast rows whose AccType has IsBSType 'F' and whose
                // AccNo is never used as a ParentAccNo, so other accounts fail this check.
                if (!AccountTable.Rows.Contains(rCurrent["AccNo"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(CYDETOR.TelroNex.ImportExport.ImportExportStringId.ErrorMessage_AccountNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            if (rCurrent["ProjNo"].ToString().Trim().Length > 0)
            {
                // Find uses the ProjNo primary key set when the tables were loaded.
                DataRow rProject = ProjectTable.Rows.Find(rCurrent["ProjNo"]);
                if (rProject == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(CYDETOR.TelroNex.ImportExport.ImportExportStringId.ErrorMessage_ProjectNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    // Copies the stored value back. DataTable lookups ignore case by default, so a
                    // typed "p01" that matches "P01" is saved as "P01".
                    rCurrent["ProjNo"] = rProject["ProjNo"];
                }
            }

            if (rCurrent["DeptNo"].ToString().Trim().Length > 0)
            {
                DataRow rDept = DepartmentTable.Rows.Find(rCurrent["DeptNo"]);
                if (rDept == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(CYDETOR.TelroNex.ImportExport.ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    // Same as for projects: the department code takes the stored form.
                    rCurrent["DeptNo"] = rDept["DeptNo"];
                }
            }

            // Runs after the lookups, so an over-long code can fail twice, once as not found and
            // once for its length. Account codes are capped at 12 characters, departments at 10,
            // and projects at the size the database settings give.
            CheckStringLength("AccNo", rCurrent, 12, ref canUpdate);
            CheckStringLength("ProjNo", rCurrent, CYDETOR.TelroNex.Common.CodeSize.GetProjNoSize(myDBSetting), ref canUpdate);
            CheckStringLength("DeptNo", rCurrent, 10, ref canUpdate);

            if (canUpdate)
            {
                rCurrent.BeginEdit();
                rCurrent["Successed"] = true;
                rCurrent["Status"] = Localizer.GetString(CYDETOR.TelroNex.ImportExport.ImportExportStringId.Code_New);
                rCurrent.EndEdit();
            }
            else
            {
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString(CYDETOR.TelroNex.ImportExport.ImportExportStringId.Code_Error);
                rCurrent.EndEdit();
            }
        }

        public void ProcessTable(DataTable importTable)
        {
            // Clone copies schema only, so each call starts with empty Budget and BudgetPBalance
            // tables.
            myBudgetTable = BudgetTable.Clone();
            myBudgetPBalanceTable = BudgetPBalanceTable.Clone();

            CYDETOR.Data.DBRegistry dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            // Takes the next value of the global unique-key counter in the registry; it is used as
            // BudgetKey in both tables.
            myBudgetKey = dbRegistry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            long budgetID = System.Convert.ToInt64(myBudgetKey);

            //Insert into BudgetTable
            DataRow rBudget = myBudgetTable.NewRow();
            rBudget["BudgetKey"] = budgetID;
            rBudget["BudgetName"] = myBudgetName;
            myBudgetTable.Rows.Add(rBudget);

            // Every BudgetPBalance row gets the same budgetID, which ties it to the single Budget
            // row added just above.
            ConvertImportTableToBudgetPBalanceTable(importTable, budgetID);
        }
        
        #region SetImportTableBasicColumn
        private void SetImportTableBasicColumn()
        {
            // AccNo is the only fixed column that refuses DBNull; RowNo through StatusDesc are
            // filled during the import itself.
            myImportTable = new DataTable();
            myImportTable.Columns.AddRange(new DataColumn[]{
                AddColumn("RowNo", typeof(int), true),
                AddColumn("Successed", typeof(bool), true),
                AddColumn("Status", typeof(string), true),
                AddColumn("StatusDesc", typeof(string), true),
                AddColumn("AccNo", typeof(string), false),
                AddColumn("ProjNo", typeof(string), true),
                AddColumn("DeptNo", typeof(string), true)});
        }
        #endregion
        #region AddColumn
        private DataColumn AddColumn(string colName, Type colType, bool allowDBNull)
        {
            return AddColumn(colName, colType, allowDBNull, null);
        }

        /// <summary>
        /// A DefaultValue is set only when one is passed; the three-argument overload passes null,
        /// so its columns keep the framework default.
        /// </summary>
        private DataColumn AddColumn(string colName, Type colType, bool allowDBNull, object defaultValue)
        {
            DataColumn col = new DataColumn();
            col.DataType = colType;
            col.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                col.DefaultValue = defaultValue;
            col.Caption = colName;
            col.ColumnName = colName;
            return col;
        }
        #endregion

        #region CheckStringLength
        /// <summary>
        /// Measures the untrimmed text, so trailing spaces count toward the limit, and a column
        /// missing from the row's table is skipped. For example, an 11-character DeptNo against a
        /// limit of 10 sets canUpdate to false and adds one message line.
        /// </summary>
        private void CheckStringLength(string colName, DataRow rCurrent, int length, ref bool canUpdate)
        {
            if (colName.Length == 0) return;
            if (rCurrent.Table.Columns.Contains(colName))
            {
                if (rCurrent[colName].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(CYDETOR.TelroNex.ImportExport.ImportExportStringId.ErrorMessage_ExceededLengthLimit, colName, length.ToString()) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }
        #endregion

        //check column name is a period (format like 01-2009)
        #region CheckStringForConvertToPeriod
        private bool CheckStringForConvertToPeriod(string colName)
        {
            // Accepts only MM-YYYY or YYYY-MM made of digits and exactly one dash, with the year
            // not before the year the fiscal year starts. For a fiscal start year of 2009,
            // "01-2009" and "2009-12" pass, "13-2009" fails on the month, "1-2009" fails on the
            // part lengths and "01-2008" fails on the year.
            System.Text.RegularExpressions.Regex REGMonth = new System.Text.RegularExpressions.Regex(@"^((0[1-9])|(1[0-2]))");    //for month from 01-12
            if (colName.Length == 0) return false;

            // Seven characters is the full length of either accepted form, so anything longer is
            // rejected before scanning.
            if (colName.Length > 7) return false;

            //have 1 dah - split; both must be number
            if (!colName.Contains(@"-")) return false;
            int iCount = 0;
            // Each char is read as its integer code: 45 is '-' and 48 to 57 are '0' to '9'.
            foreach (int i in colName)
            {
                if (!(i == 45))
                {
                    //if not dah (dash)
                    if (!(i >= 48 && i <= 57))
                    {
                        //if not number
                        return false;
                    }
                }
                if (i == 45)
                {
                    //if is dah (dash)
                    iCount++;
                }

                if (iCount > 1)
                {
                    //more than 1 dah
                    return false;
                }
            }

            //split - to get # and year; year must be >= fiscal year start year
            string[] split = colName.Split(new Char[] { '-' });
            // Read only after the shape checks pass, so the fiscal-year settings are not read for
            // headers rejected earlier.
            int iYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate.Year;  //get year from fiscal year

            //first part have only 2 char; second part have 4 char (01-2009)
            if (split[0].Length == 2 && split[1].Length == 4)
            {
                // The month pattern is anchored only at the start, but the part is exactly two
                // characters, so it admits just 01 to 12.
                if (!REGMonth.IsMatch(split[0])) return false;
                if (CYDETOR.Data.Convert.ToInt32(split[1]) < iYear) return false;
            }

            //first part have only 4 char; second part have 2 char (2009-01)
            if (split[0].Length == 4 && split[1].Length == 2)
            {
                if (!REGMonth.IsMatch(split[1])) return false;
                if (CYDETOR.Data.Convert.ToInt32(split[0]) < iYear) return false;
            }
            // Rejects shapes that passed the checks above without matching either form, such as
            // "123-4567".
            return (split[0].Length == 2 && split[1].Length == 4) || (split[0].Length == 4 && split[1].Length == 2);
        }
        #endregion


        #region ConvertStringToPeriod
        /// <summary>
        /// Turns a period header into a running month count, year times 12 plus month. Both
        /// "03-2024" and "2024-03" give 24288 + 3 = 24291. Any other shape leaves the total at 0
        /// and returns an empty string, which the caller skips.
        /// </summary>
        private string ConvertStringToPeriod(string input)
        {
            string s = "";
            int Mo = 0;
            int Yr = 0;
            int iTotalMo = 0;

            string[] words = input.Split(new Char[] { '-' });

            //first part have only 2 char; second part have 4 char (01-2009)
            if (words[0].Length == 2 && words[1].Length == 4)
            {
                Mo = CYDETOR.Data.Convert.ToInt32(words[0]);
                Yr = CYDETOR.Data.Convert.ToInt32(words[1]);
            }

            //first part have only 4 char; second part have 2 char (2009-01)
            if (words[0].Length == 4 && words[1].Length == 2)
            {
                Mo = CYDETOR.Data.Convert.ToInt32(words[1]);
                Yr = CYDETOR.Data.Convert.ToInt32(words[0]);
            }

            iTotalMo = (Yr * 12) + Mo;

            if (!iTotalMo.Equals(0))
                s = iTotalMo.ToString();


            return s;
        }
        #endregion

        #region ConvertImportTableToBudgetPBalanceTable
        /// <summary>
        /// Turns each import row into one BudgetPBalance row per non-zero period column. The first
        /// period fills the row made before the column loop, and each further period gets a new row
        /// with the same key, account, project and department.
        /// </summary>
        private void ConvertImportTableToBudgetPBalanceTable(DataTable importTable, long budgetKey)
        {
            foreach (DataRow rCurrent in importTable.Rows)
            {
                // New rows are collected and added after the column loop, so only rows that got a
                // period are added to the table.
                List<DataRow> AddDataRows = new List<DataRow>();
                DataRow rBudgetPBalance = myBudgetPBalanceTable.NewRow();
                rBudgetPBalance["BudgetKey"] = budgetKey;
                foreach (DataColumn col in rCurrent.Table.Columns)
                {
                    // Key codes go onto the first row as their columns come up; fixed columns come
                    // before period columns, so they are set before that row is first collected.
                    if (col.ColumnName.Equals("AccNo"))
                        rBudgetPBalance["AccNo"] = rCurrent["AccNo"];
                    if (col.ColumnName.Equals("ProjNo"))
                        rBudgetPBalance["ProjNo"] = rCurrent["ProjNo"];
                    if (col.ColumnName.Equals("DeptNo"))
                        rBudgetPBalance["DeptNo"] = rCurrent["DeptNo"];

                    // Only period columns with a non-zero amount on a row whose Status is the
                    // literal "New" get through; the fixed and status columns are excluded by
                    // name.
                    if (!col.ColumnName.Equals("AccNo") && !col.ColumnName.Equals("ProjNo") && !col.ColumnName.Equals("DeptNo") &&
                        !col.ColumnName.Equals("RowNo") && !col.ColumnName.Equals("Successed") && !col.ColumnName.Equals("Status") && !col.ColumnName.Equals("StatusDesc") &&
                        !col.ColumnName.Equals("IsImported") &&
                        !CYDETOR.Data.Convert.ToDecimal(rCurrent[col]).Equals(decimal.Zero)
                        && rCurrent["Status"].Equals("New"))
                    {
                        string PeriodNo = ConvertStringToPeriod(col.ColumnName);
                        if (PeriodNo.Length != 0)
                        {
                            // Tells whether the first row already has a period, by comparing its
                            // PeriodNo with an empty string; once the first period is written,
                            // every later period builds a second row.
                            if (rBudgetPBalance["PeriodNo"].Equals(""))
                            {
                                rBudgetPBalance["PeriodNo"] = PeriodNo;
                                rBudgetPBalance["Amount"] = CYDETOR.Data.Convert.ToDecimal(rCurrent[col]);
                                AddDataRows.Add(rBudgetPBalance);
                            }
                            else
                            {
                                DataRow rBudgetPBalance2 = myBudgetPBalanceTable.NewRow();
                                rBudgetPBalance2["BudgetKey"] = budgetKey;
                                rBudgetPBalance2["PeriodNo"] = PeriodNo;
                                rBudgetPBalance2["AccNo"] = rCurrent["AccNo"];
                                rBudgetPBalance2["ProjNo"] = rCurrent["ProjNo"];
                                rBudgetPBalance2["DeptNo"] = rCurrent["DeptNo"];
                                rBudgetPBalance2["Amount"] = CYDETOR.Data.Convert.ToDecimal(rCurrent[col]);
                                AddDataRows.Add(rBudgetPBalance2);
                            }
                        }
                    }
                }
                foreach (DataRow addRow in AddDataRows)
                    myBudgetPBalanceTable.Rows.Add(addRow);
            }
        }
        #endregion

        #region ClearRowThatImported

        /// <summary>
        /// Clears the import grid and the built budget tables after a save; it runs only after
        /// SaveBudgetDataSet returns true.
        /// </summary>
        private void ClearRowThatImported()
        {
            // Rows are copied to a list first, because removing rows while looping over the same
            // collection throws.
            List<DataRow> removeRows = new List<DataRow>();
            foreach (DataRow rCurrent in myImportTable.Rows)
            {
                removeRows.Add(rCurrent);
            }
            foreach (DataRow rCurrent in removeRows)
            {
                myImportTable.Rows.Remove(rCurrent);
            }

            foreach (DataRow rCurrent in myBudgetTable.Rows)
            {
                removeRows.Clear();
                removeRows.Add(rCurrent);
            }
            foreach (DataRow rCurrent in removeRows)
            {
                myBudgetTable.Rows.Remove(rCurrent);
            }

            foreach (DataRow rCurrent in myBudgetPBalanceTable.Rows)
            {
                removeRows.Clear();
                removeRows.Add(rCurrent);
            }
            foreach (DataRow rCurrent in removeRows)
            {
                myBudgetPBalanceTable.Rows.Remove(rCurrent);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Base hook does nothing; the SQL subclass fills myDBDataSet.
        /// </summary>
        protected virtual void LoadBudgetDataSet()
        {
        }

        /// <summary>
        /// Base hook reports failure, so without an override SaveIntoDatabase returns false and
        /// nothing is cleared.
        /// </summary>
        protected virtual bool SaveBudgetDataSet()
        {
            return false;
        }

        /// <summary>
        /// SQL Server version: it loads reference data with plain SELECTs and inserts the built
        /// rows with parameterized commands.
        /// </summary>
        public class ImportBudgetSQL : ImportBudget
        {
            private const string LoadBudget_Table = "SELECT * FROM Budget";
            private const string LoadBudgetPBalance_Table = "SELECT * FROM BudgetPBalance"; 
            
            private const string LoadProjectTable = @"SELECT ProjNo FROM Project";
            private const string LoadDepartmentTable = @"SELECT DeptNo FROM Dept";
            /// <summary>
            /// Accounts whose type has IsBSType 'F' and which no account names as its parent;
            /// UpdateDataSet accepts only these account numbers.
            /// </summary>
            private const string LoadAccountTable = @"SELECT * FROM GLMast WHERE AccType IN (SELECT AccType FROM AccType WHERE IsBSType='F') AND AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL)";
  
            protected override void LoadBudgetDataSet()
            {
                myDBDataSet = new DataSet();
                myDBSetting.LoadDataSet(myDBDataSet, BUDGETTABLENAME, LoadBudget_Table, false);
                // Primary keys are set by hand after each load so Rows.Find and Rows.Contains can
                // look up by code; BudgetPBalance gets none because nothing looks rows up in it.
                myDBDataSet.Tables[BUDGETTABLENAME].PrimaryKey = new DataColumn[] { myDBDataSet.Tables[BUDGETTABLENAME].Columns["BudgetKey"] };
                myDBSetting.LoadDataSet(myDBDataSet, BUDGETPBALANCETABLENAME, LoadBudgetPBalance_Table, false);
                
                myDBSetting.LoadDataSet(myDBDataSet, PROJECTTABLENAME, LoadProjectTable, false);
                myDBDataSet.Tables[PROJECTTABLENAME].PrimaryKey = new DataColumn[] { myDBDataSet.Tables[PROJECTTABLENAME].Columns["ProjNo"] };
                myDBSetting.LoadDataSet(myDBDataSet, DEPARTMENTTABLENAME, LoadDepartmentTable, false);
                myDBDataSet.Tables[DEPARTMENTTABLENAME].PrimaryKey = new DataColumn[] { myDBDataSet.Tables[DEPARTMENTTABLENAME].Columns["DeptNo"] };
                myDBSetting.LoadDataSet(myDBDataSet, ACCOUNTTABLENAME, LoadAccountTable, false);
                myDBDataSet.Tables[ACCOUNTTABLENAME].PrimaryKey = new DataColumn[] { myDBDataSet.Tables[ACCOUNTTABLENAME].Columns["AccNo"] };
            }
            
            protected override bool SaveBudgetDataSet()
            {
                // All inserts share one transaction: it commits only after every row is written,
                // and EndTransaction in finally runs on every exit path.
                DBSetting tran = myDBSetting.StartTransaction();
                try
                {
                    // Runs inside the try, so the transaction is still ended through the finally
                    // block.
                    if (myImportDataSet == null) return false;

                    string InsertBudget = "INSERT Budget (BudgetKey, BudgetName) VALUES (@BudgetKey, @BudgetName)";
                    string InsertBudgetPBalance = "INSERT BudgetPBalance (BudgetKey, PeriodNo, AccNo, ProjNo, DeptNo, Amount) " +
                                          "VALUES (@BudgetKey, @PeriodNo, @AccNo, @ProjNo, @DeptNo, @Amount)";

                    // Budget rows are inserted before their period rows.
                    foreach (DataRow row in myImportDataSet.Tables[BUDGETTABLENAME].Rows)
                    {
                        System.Data.SqlClient.SqlCommand cmd = tran.CreateCommand();
                        cmd.CommandText = InsertBudget;
                        cmd.Parameters.AddWithValue("@BudgetKey", CYDETOR.Data.Convert.ToInt64(row["BudgetKey"]));
                        cmd.Parameters.AddWithValue("@BudgetName", row["BudgetName"]);
                        cmd.ExecuteNonQuery();
                    }

                    foreach (DataRow row in myImportDataSet.Tables[BUDGETPBALANCETABLENAME].Rows)
                    {
                        System.Data.SqlClient.SqlCommand cmd2 = tran.CreateCommand();
                        cmd2.CommandText = InsertBudgetPBalance;
                        cmd2.Parameters.AddWithValue("@BudgetKey", CYDETOR.Data.Convert.ToInt64(row["BudgetKey"]));
                        // PeriodNo holds the month count as text, so it is converted back to a
                        // 64-bit integer for the insert.
                        cmd2.Parameters.AddWithValue("@PeriodNo", CYDETOR.Data.Convert.ToInt64(row["PeriodNo"]));
                        cmd2.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
                        // An empty project or department code is stored as NULL; the DataRow is
                        // also changed, so the built table shows DBNull afterwards.
                        if (row["ProjNo"].Equals(""))
                            row["ProjNo"] = DBNull.Value;
                        cmd2.Parameters.AddWithValue("@ProjNo", row["ProjNo"]);
                        if (row["DeptNo"].Equals(""))
                            row["DeptNo"] = DBNull.Value;
                        cmd2.Parameters.AddWithValue("@DeptNo", row["DeptNo"]);
                        cmd2.Parameters.AddWithValue("@Amount", row["Amount"]);
                        cmd2.ExecuteNonQuery();
                    }

                    tran.Commit();
                    return true;
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    // Only SqlException is caught and turned into false after DataError handles
                    // it; other exceptions propagate once the transaction has ended.
                    DataError.HandleSqlException(ex);
                    return false;
                }
                finally
                {
                    tran.EndTransaction();
                }
            }
        }
        
        #endregion

    }
}
