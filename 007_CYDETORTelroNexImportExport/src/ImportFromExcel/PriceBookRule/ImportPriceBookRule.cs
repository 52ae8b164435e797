/*
 * Turns tab-delimited text pasted from a spreadsheet into rows of an in-memory price book rule
 * import table, checks each row and marks it New, Update or Error, and leaves saving to an
 * overridable step. Create builds the ImportPriceBookRuleSQL subclass for MSSQL and sets its
 * DBSetting. ImportFromTabDelimitedText then reads the header row into TextCols, fills the table,
 * calls the LoadPriceBookRuleTable and LoadFKTable hooks, and runs UpdateDataSet on every row. The
 * header array, the column index fields and the loaded data sets are shared state that validation
 * reads. SaveDataSet calls the PriceBookRule hook and, if it succeeds, drops the rows flagged
 * IsImported.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.PriceBookRule
{
    public class ImportPriceBookRule
    {
        /// <summary>
        /// Names of the tables read from the two data sets: PriceBookRule from the existing-rules
        /// set, and Debtor and Item from the foreign-key set.
        /// </summary>
        protected const string PRICEBOOKRULETABLENAME = "PriceBookRule";
        protected const string DEBTORTABLENAME = "Debtor";
        protected const string ITEMTABLENAME = "Item";

        /// <summary>
        /// Assigned by Create after construction, so the constructor cannot use it. UpdateDataSet
        /// uses it for a schema query and for the project number size on every row it checks.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Built by CreatePriceBookRuleTable in the constructor. Every other method expects its
        /// column names, such as RowNo, Status, StatusDesc and IsImported.
        /// </summary>
        private DataTable myImportPriceBookRuleTable;
        /// <summary>
        /// Existing rules, read through PriceBookRuleTable when new rows are matched and when
        /// RuleNo values are checked. Apart from the DBIphistDataSet setter, nothing in this class
        /// assigns it.
        /// </summary>
        protected DataSet myDBPriceBookRuleDataSet;
        /// <summary>
        /// Holds the Debtor and Item tables used to check that codes exist. In this class only
        /// LoadFKTable, which does nothing here, could fill it, so DebtorTable and ItemTable need
        /// an override that sets it.
        /// </summary>
        protected DataSet myFKDataSet;
        /// <summary>
        /// Decides what happens to a row whose pasted RuleNo is not among the existing rules. When
        /// true the row becomes a new rule and gets a note; when false the row is an error.
        /// </summary>
        private bool useProvidedRuleNo;
        //This will be use to store Text Col(Col Header)
        private string[] myTextCols;

        /// <summary>
        /// Compared against the exact text "Update". Any other value, null included, turns on the
        /// check for duplicate rows inside the pasted data.
        /// </summary>
        private string duplicateAction;
        
        //Column number
        private int colFromDateIndex ;
        /// <summary>
        /// Each index field holds the position of a header in myTextCols, or -1 when that header is
        /// absent, as set by TextColumnIndex. Until TextColumnIndex first runs they hold 0.
        /// </summary>
        private int colToDateIndex ;

        private int colFromItemTypeIndex;
        private int colToItemTypeIndex ;

        private int colFromItemGroupIndex;
        private int colToItemGroupIndex ;

        private int colFromItemCodeIndex;
        private int colToItemCodeIndex ;

        private int colUOMIndex ;

        private int colFromLocationIndex;
        private int colToLocationIndex ;

        private int colFromProjNoIndex;
        private int colToProjNoIndex ;

        private int colFromDeptNoIndex;
        private int colToDeptNoIndex ;

        private int colFromSalesAgentIndex;
        private int colToSalesAgentIndex ;

        private int colFromPriceCategoryIndex;
        private int colToPriceCategoryIndex;

        private int colFromDebtorTypeIndex;
        private int colToDebtorTypeIndex;

        private int colFromAreaCodeIndex ;
        private int colToAreaCodeIndex;

        private int colFromDebtorCodeIndex;
        private int colToDebtorCodeIndex;

        private int colCurrencyCodeIndex ;

        private int colDisplayTermIndex;

        private int colGEQtyIndex;

        private int colUnitPriceIndex;

        private int colDiscountIndex;

        private int colIsActiveIndex;

        /// <summary>
        /// Built fresh by each ImportFromTabDelimitedText call, one message per line. It reports
        /// only header names that match no column of the import table, and these messages do not
        /// stop the import.
        /// </summary>
        private string myError;

        /// <summary>
        /// Cast to Misc.DateTimeUtils.DateFormat before every date cell is parsed, so it must hold
        /// a value of that enumeration before the import runs.
        /// </summary>
        public int DateTimeOption;

        /// <summary>
        /// These read-only index properties are meaningful only after an import has run
        /// TextColumnIndex. A value of -1 means the header was not pasted.
        /// </summary>
        public int ColFromDateIndex
        {
            get { return colFromDateIndex; }
        }

        public int ColToDateIndex
        {
            get { return colToDateIndex; }
        }

        public int ColFromItemTypeIndex
        {
            get { return colFromItemTypeIndex; }
        }

        public int ColToItemTypeIndex
        {
            get { return colToItemTypeIndex; }
        }

        public int ColFromItemGroupIndex
        {
            get { return colFromItemGroupIndex; }
        }

        public int ColToItemGroupIndex
        {
            get { return colToItemGroupIndex; }
        }

        public int ColFromItemCodeIndex
        {
            get { return colFromItemCodeIndex; }
        }

        public int ColToItemCodeIndex
        {
            get { return colToItemCodeIndex; }
        }

        public int ColUOMIndex
        {
            get { return colUOMIndex; }
        }

        public int ColFromLocationIndex
        {
            get { return colFromLocationIndex; }
        }

        public int ColToLocationIndex
        {
            get { return colToLocationIndex; }
        }

        public int ColFromProjNoIndex
        {
            get { return colFromProjNoIndex; }
        }

        public int ColToProjNoIndex
        {
            get { return colToProjNoIndex; }
        }

        public int ColFromDeptNoIndex
        {
            get { return colFromDeptNoIndex; }
        }

        public int ColToDeptNoIndex
        {
            get { return colToDeptNoIndex; }
        }

        public int ColFromSalesAgentIndex
        {
            get { return colFromSalesAgentIndex; }
        }

        public int ColToSalesAgentIndex
        {
            get { return colToSalesAgentIndex; }
        }

        public int ColFromPriceCategoryIndex
        {
            get { return colFromPriceCategoryIndex; }
        }

        public int ColToPriceCategoryIndex
        {
            get { return colToPriceCategoryIndex; }
        }

        public int ColFromDebtorTypeIndex
        {
            get { return colFromDebtorTypeIndex; }
        }

        public int ColToDebtorTypeIndex
        {
            get { return colToDebtorTypeIndex; }
        }

        public int ColFromAreaCodeIndex
        {
            get { return colFromAreaCodeIndex; }
        }

        public int ColToAreaCodeIndex
        {
            get { return colToAreaCodeIndex; }
        }

        public int ColFromDebtorCodeIndex
        {
            get { return colFromDebtorCodeIndex; }
        }

        public int ColToDebtorCodeIndex
        {
            get { return colToDebtorCodeIndex; }
        }

        public int ColCurrencyCodeIndex
        {
            get { return colCurrencyCodeIndex; }
        }

        public int ColDisplayTermIIndex
        {
            get { return colDisplayTermIndex; }
        }

        public int ColGEQtyIndex
        {
            get { return colGEQtyIndex; }
        }

        public int ColUnitPriceIndex
        {
            get { return colUnitPriceIndex; }
        }

        public int ColDiscountIndex
        {
            get { return colDiscountIndex; }
        }

        public int ColIsActiveIndex
        {
            get { return colIsActiveIndex; }
        }

        /// <summary>
        /// Replacing the table is safe only if the new one has the columns built by
        /// CreatePriceBookRuleTable, because validation and the status counts read those columns by
        /// name.
        /// </summary>
        public DataTable ImportPriceBookRuleTable
        {
            get{ return myImportPriceBookRuleTable; }
            set{myImportPriceBookRuleTable = value;}
        }

        /// <summary>
        /// when true, will use the rule number provided 
        /// </summary>
        public bool UseProvidedRuleNoToSetRuleNo
        {
            get { return useProvidedRuleNo; }
            set { useProvidedRuleNo = value; }
        }

        /// <summary>
        /// Throws if the existing-rules data set has not been assigned. UpdateDataSet reads this
        /// table for every row.
        /// </summary>
        public DataTable PriceBookRuleTable
        {
            get
            {
                return myDBPriceBookRuleDataSet.Tables[PRICEBOOKRULETABLENAME];
            }
        }

        /// <summary>
        /// IsContainInTable looks up the columns FromDebtorCode and ToDebtorCode in this table, so
        /// the loaded Debtor table must have columns with those names.
        /// </summary>
        public DataTable DebtorTable
        {
            get
            {
                return myFKDataSet.Tables[DEBTORTABLENAME];
            }
        }

        /// <summary>
        /// Looked up by the columns FromItemCode and ToItemCode, so the loaded Item table must have
        /// both.
        /// </summary>
        public DataTable ItemTable
        {
            get
            {
                return myFKDataSet.Tables[ITEMTABLENAME];
            }
        }

        /// <summary>
        /// Gets or replaces the same data set that PriceBookRuleTable reads.
        /// </summary>
        public DataSet DBIphistDataSet
        {
            get { return myDBPriceBookRuleDataSet; }
            set { myDBPriceBookRuleDataSet = value; }
        }

        /// <summary>
        /// Store all the Header Column
        /// In this function still cant check if the column is in the right place or not..
        /// </summary>
        public string[] TextCols
        {
            // Each entry is a pasted header, upper-cased with its spaces removed, so " From Item
            // Code " becomes "FROMITEMCODE". The index fields are positions in this array, so
            // replacing it after an import makes them point at other headers.
            set { myTextCols = value; }
            get { return myTextCols; }
        }

        /// <summary>
        /// Get the DB Setting 
        /// All the action after this should have DB setting..
        /// </summary> 
        public DBSetting DBSetting
        {
            // Must be set before validation runs, because UpdateDataSet queries the database
            // schema through it.
            set { myDBSetting = value; }
            get { return myDBSetting; }
        }

        /// <summary>
        /// Public function Get error Message
        /// </summary>
        public string Error
        {
            // Cleared at the start of each import, so it holds only the header problems from the
            // latest paste.
            get { return myError; }
            set { myError = value; }
        }

        /// <summary>
        /// Only the exact text "Update" skips the duplicate check; null and every other value run
        /// it.
        /// </summary>
        public string DuplicateAction
        {
            get { return duplicateAction; }
            set { duplicateAction = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal ImportPriceBookRule()
        {
            // Only the table is built here; Create assigns the DBSetting afterwards.
            CreatePriceBookRuleTable();
        }

        /// <summary>
        /// Factory function to create the import object for the server type
        /// </summary>
        /// <returns></returns>
        public static ImportPriceBookRule Create(DBSetting dbSetting)
        {
            ImportPriceBookRule iphistImport = null;

            // MSSQL is the only server type for which an import object is created; any other type
            // goes to ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.MSSQL)
            {
                iphistImport = new ImportPriceBookRuleSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // Set after construction because the constructor takes no arguments.
            iphistImport.myDBSetting = dbSetting;

            return iphistImport;
        }

        /// <summary>
        /// Store the data of the tab delimited text into the import table,
        /// then load the existing rules and validate every row.
        /// </summary>
        /// <param name="tabText"></param>
        /// <returns></returns>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            // Reset first so that header errors from an earlier paste do not carry over.
            myError = "";
            DataTable dt = CYDETOR.Misc.StringHelper.TabDelimittedTextToDataTable(tabText);
            // With no rows at all, even the header row is missing. The method returns false and
            // leaves the import table and the header array as they were.
            if (dt.Rows.Count == 0) return false;

            // Row 0 of the parsed text is taken as the header row. The normalized names are used
            // later to match table columns and to find the index fields.
            myTextCols = new string[dt.Columns.Count];
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                myTextCols[i] = dt.Rows[0][i].ToString().ToUpperInvariant().Trim().Replace(" ", "");
            }

            // Earlier pasted rows are dropped here, whether or not they were saved.
            myImportPriceBookRuleTable.Clear();

            // An unknown header is only reported; its cells are skipped in the loop below unless
            // it is one of the special names.
            foreach (string value in myTextCols)
            {
                if (!myImportPriceBookRuleTable.Columns.Contains(value))
                {
                    myError += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, value) + Environment.NewLine;
                }
            }

            // Starts at 1 to skip the header. rowIndex becomes RowNo, so the first data row is 1.
            for (int rowIndex = 1; rowIndex < dt.Rows.Count; rowIndex++)
            {
                DataRow rData = dt.Rows[rowIndex];
                DataRow row_itpr = myImportPriceBookRuleTable.NewRow();

                row_itpr.BeginEdit();
                for (int textColIndex = 0; textColIndex < myTextCols.Length; textColIndex++)
                {
                    string colName = myTextCols[textColIndex];
                    // Upper-case headers such as FROMITEMCODE match columns such as FromItemCode
                    // because the column collection ignores case when it looks up names. -1 means
                    // the header matches no column.
                    int destTextColIndex = myImportPriceBookRuleTable.Columns.IndexOf(colName);
                    try
                    {
                        // Any header containing "DATE" is parsed with the chosen date format. The
                        // else-if chain below is then skipped for that header.
                        if (colName.Contains("DATE"))
                        {
                            // A cell that cannot be parsed throws to the outer catch. There it is
                            // noted only if the header names a real column, so an unknown header
                            // such as UPDATEDATE is silently ignored.
                            Misc.DateTimeUtils.DateFormat dateTimeOption = (Misc.DateTimeUtils.DateFormat)this.DateTimeOption;
                            row_itpr[colName] = Misc.DateTimeUtils.ParseDate(rData[textColIndex].ToString(), dateTimeOption);
                            this.DateTimeOption = (int)dateTimeOption;
                        }

                        //A single column fills both the From and To field..
                        else if (colName == "ITEMTYPE")
                        {
                            row_itpr["FromItemType"] = rData[textColIndex].ToString();
                            row_itpr["ToItemType"] = rData[textColIndex].ToString();
                        }
                        else if (colName == "ITEMGROUP")
                        {
                            row_itpr["FromItemGroup"] = rData[textColIndex].ToString();
                            row_itpr["ToItemGroup"] = rData[textColIndex].ToString();
                        }
                        else if (colName == "ITEMCODE")
                        {
                            row_itpr["FromItemCode"] = rData[textColIndex].ToString();
                            row_itpr["ToItemCode"] = rData[textColIndex].ToString();
                        }
                        else if (colName == "LOCATION")
                        {
                            row_itpr["FromLocation"] = rData[textColIndex].ToString();
                            row_itpr["ToLocation"] = rData[textColIndex].ToString();
                        }
                        else if (colName == "PROJNO")
                        {
                            row_itpr["FromProjNo"] = rData[textColIndex].ToString();
                            row_itpr["ToProjNo"] = rData[textColIndex].ToString();
                        }
                        else if (colName == "DEPTNO")
                        {
                            row_itpr["FromDeptNo"] = rData[textColIndex].ToString();
                            row_itpr["ToDeptNo"] = rData[textColIndex].ToString();
                        }
                        else if (colName == "SALESAGENT")
                        {
                            row_itpr["FromSalesAgent"] = rData[textColIndex].ToString();
                            row_itpr["ToSalesAgent"] = rData[textColIndex].ToString();
                        }
                        else if (colName == "PRICECATEGORY")
                        {
                            row_itpr["FromPriceCategory"] = rData[textColIndex].ToString();
                            row_itpr["ToPriceCategory"] = rData[textColIndex].ToString();
                        }
                        else if (colName == "DEBTORTYPE")
                        {
                            row_itpr["FromDebtorType"] = rData[textColIndex].ToString();
                            row_itpr["ToDebtorType"] = rData[textColIndex].ToString();
                        }
                        else if (colName == "AREACODE")
                        {
                            row_itpr["FromAreaCode"] = rData[textColIndex].ToString();
                            row_itpr["ToAreaCode"] = rData[textColIndex].ToString();
                        }
                        else if (colName == "DEBTORCODE")
                        {
                            row_itpr["FromDebtorCode"] = rData[textColIndex].ToString();
                            row_itpr["ToDebtorCode"] = rData[textColIndex].ToString();
                        }
                        else if (colName == "FIXEDPRICE")
                        {
                            // FIXEDPRICE has no column of its own; its value is stored as
                            // UnitPrice.
                            try
                            {
                                row_itpr["UnitPrice"] = CYDETOR.Data.Convert.ToDecimal(rData[textColIndex]);
                            }
                            catch (Exception ex)
                            {
                                NoteCellError(row_itpr, colName, rData[textColIndex], ex);
                            }
                        }
                        else if (destTextColIndex >= 0)
                        {
                            try
                            {
                                // Assigning text converts it to the column type, so "abc" under
                                // PRIORITY throws and is noted. A blank cell also fails conversion
                                // into GEQty, but it is not noted, so GEQty keeps its default of
                                // 1.
                                row_itpr[destTextColIndex] = rData[textColIndex].ToString().TrimEnd();
                            }
                            catch (Exception ex)
                            {
                                NoteCellError(row_itpr, colName, rData[textColIndex], ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures from the date and single-column branches. An unknown
                        // header is not reported.
                        if (destTextColIndex >= 0)
                            NoteCellError(row_itpr, colName, rData[textColIndex], ex);
                    }
                }
              
                // Rows are told apart by RowNo so that the duplicate check can leave out the row
                // being checked.
                row_itpr["RowNo"] = rowIndex;
                //If only the "From" field is filled in and the "To" field is left blank,
                //copy the "From" value into the "To" field.
                foreach (DataColumn colName in row_itpr.Table.Columns)
                {
                    string name = colName.ColumnName;
                    if (name == "FromItemType" && row_itpr[name].Equals("") == false && row_itpr["ToItemType"].Equals(""))
                    {
                        row_itpr["ToItemType"] =  row_itpr["FromItemType"].ToString();
                    }

                    else if (name == "FromItemGroup" && row_itpr[name].Equals("") == false && row_itpr["ToItemGroup"].Equals(""))
                    {
                        row_itpr["ToItemGroup"] =  row_itpr["FromItemGroup"].ToString();
                    }

                    else if (name == "FromItemCode" && row_itpr[name].Equals("") == false && row_itpr["ToItemCode"].Equals(""))
                    {
                        row_itpr["ToItemCode"] =  row_itpr["FromItemCode"].ToString();
                    }

                    else if (name == "FromLocation" && row_itpr[name].Equals("") == false && row_itpr["ToLocation"].Equals(""))
                    {
                        row_itpr["ToLocation"] =  row_itpr["FromLocation"].ToString();
                    }

                    else if (name == "FromProjNo" && row_itpr[name].Equals("") == false && row_itpr["ToProjNo"].Equals(""))
                    {
                        row_itpr["ToProjNo"] =  row_itpr["FromProjNo"].ToString();
                    }

                    else if (name == "FromDeptNo" && row_itpr[name].Equals("") == false && row_itpr["ToDeptNo"].Equals(""))
                    {
                        row_itpr["ToDeptNo"] =  row_itpr["FromDeptNo"].ToString();
                    }

                    else if (name == "FromSalesAgent" && row_itpr[name].Equals("") == false && row_itpr["ToSalesAgent"].Equals(""))
                    {
                        row_itpr["ToSalesAgent"] =  row_itpr["FromSalesAgent"].ToString();
                    }

                    else if (name == "FromPriceCategory" && row_itpr[name].Equals("") == false && row_itpr["ToPriceCategory"].Equals(""))
                    {
                        row_itpr["ToPriceCategory"] =  row_itpr["FromPriceCategory"].ToString();
                    }

                    else if (name == "FromDebtorType" && row_itpr[name].Equals("") == false && row_itpr["ToDebtorType"].Equals(""))
                    {
                        row_itpr["ToDebtorType"] =  row_itpr["FromDebtorType"].ToString();
                    }

                    else if (name == "FromAreaCode" && row_itpr[name].Equals("") == false && row_itpr["ToAreaCode"].Equals(""))
                    {
                        row_itpr["ToAreaCode"] =  row_itpr["FromAreaCode"].ToString();
                    }

                    else if (name == "FromDebtorCode" && row_itpr[name].Equals("") == false && row_itpr["ToDebtorCode"].Equals(""))
                    {
                        row_itpr["ToDebtorCode"] =  row_itpr["FromDebtorCode"].ToString();
                    }
                }
                row_itpr.EndEdit();
                myImportPriceBookRuleTable.Rows.Add(row_itpr);
                }

            // Both loads must come before InsertIntoDataSet, because UpdateDataSet reads the
            // existing rules and the Debtor and Item tables. The value returned by
            // LoadPriceBookRuleTable is not used.
            LoadPriceBookRuleTable();

            LoadFKTable();
            InsertIntoDataSet();
            
            // Sets every row to Unchanged, including the status values just written, so later
            // edits are tracked from this point.
            myImportPriceBookRuleTable.AcceptChanges();

            // True means at least one data row was read, whatever the validation found.
            if (myImportPriceBookRuleTable.Rows.Count > 0)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Find the column indexes and validate every row of the import table.
        /// </summary>
        private void InsertIntoDataSet()
        {
            // Must run before the rows are checked, because CheckStringLength uses the index
            // fields it sets.
            TextColumnIndex();
            for (int i = 0; i < myImportPriceBookRuleTable.Rows.Count; i++)
            {
                DataRow rCurrent = myImportPriceBookRuleTable.Rows[i];
                // isFirstRun true lets a row find its existing rule through the debtor and item
                // code range.
                UpdateDataSet(rCurrent, true);
            }
        }

        public bool SaveDataSet()
        {
            // In this class PriceBookRule returns false, so SaveDataSet returns false unless a
            // subclass overrides it.
            if (this.PriceBookRule())
            {
                // Only rows whose IsImported is true are removed; this class never sets that flag
                // itself.
                ClearRowThatImported();
                return true;
            }
            return false;
      
        }

        /// <summary>
        /// To Check the Object if in the table..
        /// </summary>
        /// <param name="checkingTable"></param>
        /// <param name="colName"></param>
        /// <param name="objToCheck"></param>
        /// <returns></returns>
        public bool IsContainInTable(DataTable checkingTable, string colName, object objToCheck)
        {
            // Scans the rows in order and stops at the first match. Object equality is used, so
            // the value type must match and strings are compared case-sensitively without
            // trimming. An empty table gives false, and a colName missing from the table throws.
            Boolean blnResult = false;
            foreach (DataRow rCheck in checkingTable.Rows)
            {
                if (rCheck[colName].Equals(objToCheck))
                {
                    blnResult = true;
                    break;
                }
            }
            return blnResult;
        }

        /// <summary>
        /// Clear the Row that have been imported...
        /// Here why must remove the row because, if on second run 
        /// user just import the data but does not clear
        /// The duplicate line..
        /// </summary>
        private void ClearRowThatImported()
        {
            // Select returns a separate array, so rows can be removed from the table while that
            // array is walked.
            DataRow[] dataRowArray =
                    myImportPriceBookRuleTable.Select("IsImported = True");

            foreach (DataRow rMyRow in dataRowArray)
            {
                myImportPriceBookRuleTable.Rows.Remove(rMyRow);
            }
        }

        /// <summary>
        /// Checks one import row and sets its Successed, Status and StatusDesc, appending every
        /// problem found rather than stopping at the first. isFirstRun true also matches the row to
        /// an existing rule by debtor and item code range; false decides New or Update only by
        /// whether RuleNo is filled. Needs the index fields, the loaded tables and DBSetting.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, bool isFirstRun)
        {
            bool bResult = true;
            bool isNewRecord = false;
            
            // Old messages are cleared so that a repeated check starts from nothing. The later +=
            // steps work on DBNull because it converts to an empty string.
            if (rCurrent["StatusDesc"] != DBNull.Value &&
                rCurrent["StatusDesc"].ToString().Length != 0)
            {
                rCurrent["StatusDesc"] = DBNull.Value;
            }

            if (isFirstRun)
            {
                //look up an existing rule by the debtor and item code range
                if (rCurrent["FromDebtorCode"].ToString().Trim().Length != 0 && rCurrent["ToDebtorCode"].ToString().Trim().Length != 0 && rCurrent["FromItemCode"].ToString().Trim().Length != 0 && rCurrent["ToItemCode"].ToString().Trim().Length != 0)
                {
                    DataRow[] rowPriceBookRule = PriceBookRuleTable.Select("FromDebtorCode ='" + rCurrent["FromDebtorCode"].ToString().Trim().Replace("'", "''") + "' AND ToDebtorCode ='" + rCurrent["ToDebtorCode"].ToString().Trim().Replace("'", "''") + "' AND FromItemCode ='" + rCurrent["FromItemCode"].ToString().Trim().Replace("'", "''") + "' AND ToItemCode ='" + rCurrent["ToItemCode"].ToString().Trim().Replace("'", "''") + "'");
                    if (rowPriceBookRule.Length == 0)
                    {
                        isNewRecord = true;
                    }
                    else
                    {
                        rCurrent["RuleNo"] = rowPriceBookRule[0]["RuleNo"];
                    }
                }
                else if (rCurrent["RuleNo"].ToString().Length > 0)
                {
                    isNewRecord = false;
                }
                else
                {
                    isNewRecord = true;
                }
            }
            else
            {
                // The check without the range lookup: a filled RuleNo means update, an empty one
                // means new.
                if (rCurrent["RuleNo"].ToString().Length > 0)
                {
                    isNewRecord = false;
                }
                else
                {
                    isNewRecord = true;
                }
            }

            // A RuleNo that is not among the existing rules: for example, a pasted 500 with no
            // rule 500 becomes New with a note when useProvidedRuleNo is true, and Error
            // otherwise. A RuleNo found by the range lookup always passes.
            if (rCurrent["RuleNo"].ToString().Trim().Length != 0 && PriceBookRuleTable.Select("RuleNo = '" + rCurrent["RuleNo"].ToString().Trim() + "'").Length == 0)
            {
                if (useProvidedRuleNo)
                {
                    isNewRecord = true;

                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = Localizer.GetString(ImportExportStringId.ShowMessage_UseRuleNoProvidedToCreateNewRule,
                        rCurrent["RuleNo"].ToString().Trim()) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    bResult = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RuleNoProvidedCantBeFound,
                        rCurrent["RuleNo"].ToString().Trim()) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            // Cells that could not be converted while reading the paste are reported here.
            if (rCurrent.HasErrors)
            {
                bResult = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += rCurrent.RowError;
                rCurrent.EndEdit();
                rCurrent.ClearErrors();
            }

            // A filled code must exist in the loaded Debtor or Item table. The value is compared
            // untrimmed and with case.
            if (rCurrent["FromDebtorCode"].ToString().Trim().Length != 0 && IsContainInTable(DebtorTable, "FromDebtorCode", rCurrent["FromDebtorCode"]) == false)
            {
                bResult = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_FromDebtorCodeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["ToDebtorCode"].ToString().Trim().Length != 0 && IsContainInTable(DebtorTable, "ToDebtorCode", rCurrent["ToDebtorCode"]) == false)
            {
                bResult = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToDebtorCodeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["FromItemCode"].ToString().Trim().Length != 0 && IsContainInTable(ItemTable, "FromItemCode", rCurrent["FromItemCode"]) == false)
            {
                bResult = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_FromItemCodeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["ToItemCode"].ToString().Trim().Length != 0 && IsContainInTable(ItemTable, "ToItemCode", rCurrent["ToItemCode"]) == false)
            {
                bResult = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToItemCodeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Priority must lie between 0 and 32767, the largest value a 16-bit signed integer can
            // hold.
            if (CYDETOR.Data.Convert.ToInt32(rCurrent["Priority"]) < 0 || CYDETOR.Data.Convert.ToInt32(rCurrent["Priority"]) > 32767)
            {
                bResult = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_IncorrectPriorityRange) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // *** Check the Length ***

            DataTable schema = myDBSetting.GetSchema("SELECT FromAreaCode, ToAreaCode FROM PriceBookRule");

            // The area code limits come from the database schema rather than fixed numbers; the
            // query runs for every row checked.
            int aCFromAreaCodeLen = schema.Columns["FromAreaCode"].MaxLength;
            int aCToAreaCodeLen = schema.Columns["ToAreaCode"].MaxLength;

            // A limit is checked only if its From or To header was pasted. Values filled from
            // single headers such as ITEMCODE, or from FIXEDPRICE, have no index here. Decimals
            // are measured by their text: 12345.678 has 9 characters and passes a limit of 9,
            // while 123456.789 fails.
            CheckStringLength(colFromItemTypeIndex, rCurrent, 12, ref bResult);
            CheckStringLength(colToItemTypeIndex, rCurrent, 12, ref bResult);
            CheckStringLength(colFromItemGroupIndex, rCurrent, 8, ref bResult);
            CheckStringLength(colToItemGroupIndex, rCurrent, 8, ref bResult);
            CheckStringLength(colFromItemCodeIndex, rCurrent, 30, ref bResult);
            CheckStringLength(colToItemCodeIndex, rCurrent, 30, ref bResult);
            CheckStringLength(ColUOMIndex, rCurrent, 8, ref bResult);
            CheckStringLength(colFromLocationIndex, rCurrent, 8, ref bResult);
            CheckStringLength(colToLocationIndex, rCurrent, 10, ref bResult);
            CheckStringLength(colFromProjNoIndex, rCurrent, CodeSize.GetProjNoSize(myDBSetting), ref bResult);
            CheckStringLength(colToProjNoIndex, rCurrent, CodeSize.GetProjNoSize(myDBSetting), ref bResult);
            CheckStringLength(colFromDeptNoIndex, rCurrent, 10, ref bResult);
            CheckStringLength(colToDeptNoIndex, rCurrent, 10, ref bResult);
            CheckStringLength(colFromSalesAgentIndex, rCurrent, 12, ref bResult);
            CheckStringLength(colToSalesAgentIndex, rCurrent, 12, ref bResult);
            CheckStringLength(colFromPriceCategoryIndex, rCurrent, 12, ref bResult);
            CheckStringLength(colToPriceCategoryIndex, rCurrent, 12, ref bResult);
            CheckStringLength(colFromDebtorTypeIndex, rCurrent, 20, ref bResult);
            CheckStringLength(colToDebtorTypeIndex, rCurrent, 20, ref bResult);
            CheckStringLength(ColFromAreaCodeIndex, rCurrent, aCFromAreaCodeLen, ref bResult);
            CheckStringLength(ColToAreaCodeIndex, rCurrent, aCToAreaCodeLen, ref bResult);
            CheckStringLength(colFromDebtorCodeIndex, rCurrent, 12, ref bResult);
            CheckStringLength(colToDebtorCodeIndex, rCurrent, 12, ref bResult);
            CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref bResult);
            CheckStringLength(colDisplayTermIndex, rCurrent, 30, ref bResult);
            CheckStringLength(colGEQtyIndex, rCurrent, 9, ref bResult);
            CheckStringLength(colUnitPriceIndex, rCurrent, 9, ref bResult);
            CheckStringLength(colDiscountIndex, rCurrent, 20, ref bResult);

            // Looks for another pasted row that is identical in every rule column. DBNull cells
            // must match as null and quotes are doubled for the filter syntax.
            if (duplicateAction != "Update")
            {
                string filterStr = " 1 = 1 ";
                if (rCurrent["FromDate"] == DBNull.Value)
                    filterStr += " AND FromDate is null ";
                else
                    filterStr += " AND FromDate = '" + rCurrent["FromDate"].ToString() + "' ";

                if (rCurrent["ToDate"] == DBNull.Value)
                    filterStr += " AND ToDate is null ";
                else
                    filterStr += " AND ToDate = '" + rCurrent["ToDate"].ToString() + "' ";

                if (rCurrent["FromItemType"] == DBNull.Value)
                    filterStr += " AND FromItemType is null ";
                else
                    filterStr += " AND FromItemType = '" + rCurrent["FromItemType"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["ToItemType"] == DBNull.Value)
                    filterStr += " AND ToItemType is null ";
                else
                    filterStr += " AND ToItemType = '" + rCurrent["ToItemType"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["FromItemGroup"] == DBNull.Value)
                    filterStr += " AND FromItemGroup is null ";
                else
                    filterStr += " AND FromItemGroup = '" + rCurrent["FromItemGroup"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["ToItemGroup"] == DBNull.Value)
                    filterStr += " AND ToItemGroup is null ";
                else
                    filterStr += " AND ToItemGroup = '" + rCurrent["ToItemGroup"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["FromItemCode"] == DBNull.Value)
                    filterStr += " AND FromItemCode is null ";
                else
                    filterStr += " AND FromItemCode = '" + rCurrent["FromItemCode"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["ToItemCode"] == DBNull.Value)
                    filterStr += " AND ToItemCode is null ";
                else
                    filterStr += " AND ToItemCode = '" + rCurrent["ToItemCode"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["UOM"] == DBNull.Value)
                    filterStr += " AND UOM is null ";
                else
                    filterStr += " AND UOM = '" + rCurrent["UOM"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["FromLocation"] == DBNull.Value)
                    filterStr += " AND FromLocation is null ";
                else
                    filterStr += " AND FromLocation = '" + rCurrent["FromLocation"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["ToLocation"] == DBNull.Value)
                    filterStr += " AND ToLocation is null ";
                else
                    filterStr += " AND ToLocation = '" + rCurrent["ToLocation"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["FromProjNo"] == DBNull.Value)
                    filterStr += " AND FromProjNo is null ";
                else
                    filterStr += " AND FromProjNo = '" + rCurrent["FromProjNo"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["ToProjNo"] == DBNull.Value)
                    filterStr += " AND ToProjNo is null ";
                else
                    filterStr += " AND ToProjNo = '" + rCurrent["ToProjNo"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["FromDeptNo"] == DBNull.Value)
                    filterStr += " AND FromDeptNo is null ";
                else
                    filterStr += " AND FromDeptNo = '" + rCurrent["FromDeptNo"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["ToDeptNo"] == DBNull.Value)
                    filterStr += " AND ToDeptNo is null ";
                else
                    filterStr += " AND ToDeptNo = '" + rCurrent["ToDeptNo"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["FromSalesAgent"] == DBNull.Value)
                    filterStr += " AND FromSalesAgent is null ";
                else
                    filterStr += " AND FromSalesAgent = '" + rCurrent["FromSalesAgent"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["ToSalesAgent"] == DBNull.Value)
                    filterStr += " AND ToSalesAgent is null ";
                else
                    filterStr += " AND ToSalesAgent = '" + rCurrent["ToSalesAgent"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["FromPriceCategory"] == DBNull.Value)
                    filterStr += " AND FromPriceCategory is null ";
                else
                    filterStr += " AND FromPriceCategory = '" + rCurrent["FromPriceCategory"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["ToPriceCategory"] == DBNull.Value)
                    filterStr += " AND ToPriceCategory is null ";
                else
                    filterStr += " AND ToPriceCategory = '" + rCurrent["ToPriceCategory"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["FromDebtorType"] == DBNull.Value)
                    filterStr += " AND FromDebtorType is null ";
                else
                    filterStr += " AND FromDebtorType = '" + rCurrent["FromDebtorType"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["ToDebtorType"] == DBNull.Value)
                    filterStr += " AND ToDebtorType is null ";
                else
                    filterStr += " AND ToDebtorType = '" + rCurrent["ToDebtorType"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["FromAreaCode"] == DBNull.Value)
                    filterStr += " AND FromAreaCode is null ";
                else
                    filterStr += " AND FromAreaCode = '" + rCurrent["FromAreaCode"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["ToAreaCode"] == DBNull.Value)
                    filterStr += " AND ToAreaCode is null ";
                else
                    filterStr += " AND ToAreaCode = '" + rCurrent["ToAreaCode"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["FromDebtorCode"] == DBNull.Value)
                    filterStr += " AND FromDebtorCode is null ";
                else
                    filterStr += " AND FromDebtorCode = '" + rCurrent["FromDebtorCode"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["ToDebtorCode"] == DBNull.Value)
                    filterStr += " AND ToDebtorCode is null ";
                else
                    filterStr += " AND ToDebtorCode = '" + rCurrent["ToDebtorCode"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["CurrencyCode"] == DBNull.Value)
                    filterStr += " AND CurrencyCode is null ";
                else
                    filterStr += " AND CurrencyCode = '" + rCurrent["CurrencyCode"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["DisplayTerm"] == DBNull.Value)
                    filterStr += " AND DisplayTerm is null ";
                else
                    filterStr += " AND DisplayTerm = '" + rCurrent["DisplayTerm"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["GEQty"] == DBNull.Value)
                    filterStr += " AND GEQty is null ";
                else
                    filterStr += " AND GEQty = '" + rCurrent["GEQty"].ToString() + "' ";

                if (rCurrent["UnitPrice"] == DBNull.Value)
                    filterStr += " AND UnitPrice is null ";
                else
                    filterStr += " AND UnitPrice = '" + rCurrent["UnitPrice"].ToString() + "' ";

                if (rCurrent["Discount"] == DBNull.Value)
                    filterStr += " AND Discount is null ";
                else
                    filterStr += " AND Discount = '" + rCurrent["Discount"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["IsActive"] == DBNull.Value)
                    filterStr += " AND IsActive is null ";
                else
                    filterStr += " AND IsActive = '" + rCurrent["IsActive"].ToString().Replace("'", "''") + "' ";

                if (rCurrent["Priority"] == DBNull.Value)
                    filterStr += " AND Priority is null ";
                else
                    filterStr += " AND Priority = '" + rCurrent["Priority"].ToString() + "' ";

                // Only other rows whose Status text is New or Update count. Rows are checked in
                // order, so if rows 1 and 2 are identical, row 1 sees row 2 with no status yet and
                // stays New, while row 2 finds row 1 and becomes Error.
                filterStr += " AND (Status = 'New' OR Status = 'Update') AND RowNo <> '" + rCurrent["RowNo"].ToString() + "'";
                DataRow[] rDuplicateRecord = myImportPriceBookRuleTable.Select(filterStr);


                rCurrent.BeginEdit();
                if (rDuplicateRecord.Length != 0)
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    bResult = false;
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateRecord) + Environment.NewLine;
                }
                else
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                }
                rCurrent.EndEdit();
            }
            
            // The final status overwrites the one set by the duplicate check: a valid row is New
            // or Update according to isNewRecord, and any failed check makes it Error.
            if (bResult)
            {
                if (isNewRecord)
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Update);
                    rCurrent.EndEdit();
                }                
            }
            else
            {
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);  
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// These counts match the localized New, Update and Error status codes.
        /// </summary>
        public int CalculateNewStatus()
        {
            // Quotes in the localized text are doubled so that the filter expression stays valid.
            int newRec = myImportPriceBookRuleTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'").Length;
            return newRec;
        }

        public int CalculateUpdateStatus()
        {
            int updRec = myImportPriceBookRuleTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'").Length;
            return updRec;
        }

        public int CalculateErrorStatus()
        {
            int errRec = myImportPriceBookRuleTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'").Length;
            return errRec;
        }

        private void CheckStringLength(
          int textColIndex,
          DataRow rCurrent,
          int length,
          ref bool canUpdate)
        {
            // -1 means the header was not pasted, so there is nothing to check.
            if (textColIndex == -1)
                return;

            // The cell is read through the header name, which resolves to the matching column.
            // DBNull has a length of 0 and always passes.
            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 &&
                rCurrent[myTextCols[textColIndex]].ToString().Length > length)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2,
                    myTextCols[textColIndex]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Records a cell that could not be stored. Blank cells keep their default as before.
        /// </summary>
        private static void NoteCellError(DataRow row, string colName, object cellValue, Exception ex)
        {
            // Errors build up in RowError as lines such as "PRIORITY: message", and UpdateDataSet
            // later moves them into StatusDesc.
            if (cellValue.ToString().Trim().Length != 0)
                row.RowError += colName + ": " + ex.Message + Environment.NewLine;
        }

        /// <summary>
        /// Adds an error to StatusDesc when the named column exists but its value is empty text,
        /// DBNull included, and sets canUpdate to false. A column missing from the table is not
        /// checked.
        /// </summary>
        private void CheckRequiredColumn(
            string columnName,
            DataRow rCurrent,
            ref bool canUpdate)
        {
            if (!rCurrent.Table.Columns.Contains(columnName))
                return;

            if (rCurrent[columnName].ToString().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty,
                    columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Each index is the first position of that header in myTextCols. For headers
        /// [FROMITEMCODE, UOM], colFromItemCodeIndex is 0, colUOMIndex is 1 and every other index
        /// is -1. Single headers such as ITEMCODE get no index.
        /// </summary>
        private void TextColumnIndex()
        {
            colFromDateIndex = Array.IndexOf(myTextCols, "FROMDATE");
            colToDateIndex = Array.IndexOf(myTextCols, "TODATE");
            colFromItemTypeIndex = Array.IndexOf(myTextCols, "FROMITEMTYPE");
            colToItemTypeIndex = Array.IndexOf(myTextCols, "TOITEMTYPE");
            colFromItemGroupIndex = Array.IndexOf(myTextCols, "FROMITEMGROUP");
            colToItemGroupIndex = Array.IndexOf(myTextCols, "TOITEMGROUP");
            colFromItemCodeIndex = Array.IndexOf(myTextCols, "FROMITEMCODE");
            colToItemCodeIndex = Array.IndexOf(myTextCols, "TOITEMCODE");
            colUOMIndex = Array.IndexOf(myTextCols, "UOM");
            colToLocationIndex = Array.IndexOf(myTextCols, "TOLOCATION");
            colFromLocationIndex = Array.IndexOf(myTextCols, "FROMLOCATION");
            colFromProjNoIndex = Array.IndexOf(myTextCols, "FROMPROJNO");
            colToProjNoIndex = Array.IndexOf(myTextCols, "TOPROJNO");
            colFromDeptNoIndex = Array.IndexOf(myTextCols, "FROMDEPTNO");
            colToDeptNoIndex = Array.IndexOf(myTextCols, "TODEPTNO");
            colFromSalesAgentIndex = Array.IndexOf(myTextCols, "FROMSALESAGENT");
            colToSalesAgentIndex = Array.IndexOf(myTextCols, "TOSALESAGENT");
            colFromPriceCategoryIndex = Array.IndexOf(myTextCols, "FROMPRICECATEGORY");
            colToPriceCategoryIndex = Array.IndexOf(myTextCols, "TOPRICECATEGORY");
            colFromDebtorTypeIndex = Array.IndexOf(myTextCols, "FROMDEBTORTYPE");
            colToDebtorTypeIndex = Array.IndexOf(myTextCols, "TODEBTORTYPE");
            colFromAreaCodeIndex = Array.IndexOf(myTextCols, "FROMAREACODE");
            colToAreaCodeIndex = Array.IndexOf(myTextCols, "TOAREACODE");
            colFromDebtorCodeIndex = Array.IndexOf(myTextCols, "FROMDEBTORCODE");
            colToDebtorCodeIndex = Array.IndexOf(myTextCols, "TODEBTORCODE");
            colCurrencyCodeIndex = Array.IndexOf(myTextCols, "CURRENCYCODE");
            colDisplayTermIndex = Array.IndexOf(myTextCols, "DISPLAYTERM");
            colGEQtyIndex = Array.IndexOf(myTextCols, "GEQTY");
            colUnitPriceIndex = Array.IndexOf(myTextCols, "UNITPRICE");
            colDiscountIndex = Array.IndexOf(myTextCols, "DISCOUNT");
            colIsActiveIndex = Array.IndexOf(myTextCols, "ISACTIVE");
        }

        /// <summary>
        /// Every column allows DBNull. GEQty defaults to 1 and IsActive to 'T'. RowNo, Successed,
        /// Status, StatusDesc and IsImported hold the import's own state and are not normally
        /// filled from the paste.
        /// </summary>
        private void CreatePriceBookRuleTable()
        {
            myImportPriceBookRuleTable = new DataTable();
            myImportPriceBookRuleTable.Columns.AddRange
            (
              new DataColumn[]
              {
                AddColumn("FromDate",          typeof(DateTime), true),
                AddColumn("ToDate",            typeof(DateTime), true),
                AddColumn("FromItemType",      typeof(string), true),
                AddColumn("ToItemType",        typeof(string), true),
                AddColumn("FromItemGroup",     typeof(string), true),
                AddColumn("ToItemGroup",       typeof(string), true),
                AddColumn("FromItemCode",      typeof(string), true),
                AddColumn("ToItemCode",        typeof(string), true),
                AddColumn("UOM",               typeof(string), true),
                AddColumn("FromLocation",      typeof(string), true),
                AddColumn("ToLocation",        typeof(string), true),
                AddColumn("FromProjNo",        typeof(string), true),
                AddColumn("ToProjNo",          typeof(string), true),
                AddColumn("FromDeptNo",        typeof(string), true),
                AddColumn("ToDeptNo",          typeof(string), true),
                AddColumn("FromSalesAgent",    typeof(string), true),
                AddColumn("ToSalesAgent",      typeof(string), true),
                AddColumn("FromPriceCategory", typeof(string), true),
                AddColumn("ToPriceCategory",   typeof(string), true),
                AddColumn("FromDebtorType",    typeof(string), true),
                AddColumn("ToDebtorType",      typeof(string), true),
                AddColumn("FromAreaCode",      typeof(string), true),
                AddColumn("ToAreaCode",        typeof(string), true),
                AddColumn("FromDebtorCode",    typeof(string), true),
                AddColumn("ToDebtorCode",      typeof(string), true),
                AddColumn("CurrencyCode",      typeof(string), true),
                AddColumn("DisplayTerm",       typeof(string), true),
                AddColumn("GEQty",             typeof(decimal), true, 1),
                AddColumn("UnitPrice",         typeof(decimal), true),
                AddColumn("Discount",          typeof(string), true),
                AddColumn("IsActive",          typeof(string), true, 'T'),
                AddColumn("RuleNo",            typeof(long), true),
                AddColumn("Priority",          typeof(int), true),
                AddColumn("RowNo",             typeof(int), true),
                AddColumn("Successed",         typeof(bool), true),
                AddColumn("Status",            typeof(string), true),  
                AddColumn("StatusDesc",        typeof(string), true),
                AddColumn("IsImported",        typeof(bool), true)
              }
            );
        }

        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
        {
            // A null default means no default is set, so new rows start with DBNull in that
            // column.
            return AddColumn(columnName, columnType, allowDBNull, null);
        }

        /// <summary>
        /// Create a column of the import table with an optional default value.
        /// </summary>
        private DataColumn AddColumn(
          string columnName, Type columnType, bool allowDBNull, object defaultValue)
        {
            // The caption is the column name, so any grid bound to the table shows the internal
            // names.
            DataColumn column = new DataColumn();
            column.DataType = columnType;
            column.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                column.DefaultValue = defaultValue;
            column.Caption = columnName;
            column.ColumnName = columnName;
            return column;
        }

        /// <summary>
        /// Load the existing price book rules from the database.
        /// </summary>
        /// <returns></returns>
        protected virtual int LoadPriceBookRuleTable()
        {
            // Hook for loading the existing rules; this class returns -1 and loads nothing.
            return -1;
        }

        /// <summary>
        /// Hook for loading the Debtor and Item tables; this class does nothing here.
        /// </summary>
        protected virtual void LoadFKTable()
        {
        }

        /// <summary>
        /// Save hook; returning false here makes SaveDataSet keep every row.
        /// </summary>
        protected virtual bool PriceBookRule()
        {
            return false;
        }
    }
}
