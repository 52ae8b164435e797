/*
 * Abstract base for importing spreadsheet data pasted as tab-delimited text into a typed
 * DataTable, then checking and saving it through the subclass steps Process and Save.
 * ImportFromTabDelimitedText parses the text and matches the header row against the columns of
 * myImportTable. It converts each data cell according to its ColumnField in myFields, writes the
 * rows, and then calls Process; SaveDataSet later calls Save if any rows were loaded. The
 * protected checks share one pattern: each failure clears a caller-held canUpdate flag and appends
 * a localized line to the row's StatusDesc, and UpdateStatus then turns that flag into Successed
 * and Status. myImportTable, myFields and myDBSetting need to be set up before a load, because the
 * loading code uses them without creating them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.Controls;
using CYDETOR.TelroNex.UDF;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    public abstract class Import
    {
        /// <summary>
        /// Describes every column the import can fill. Lookups in this class compare the trimmed,
        /// upper-cased Name with an upper-case header or field name, so the match ignores case. The
        /// import loop switches Visible on for each field that receives a cell, and the length
        /// checks skip fields that stay invisible.
        /// </summary>
        protected List<ColumnField> myFields = new List<ColumnField>();
        /// <summary>
        /// Holds only the period columns created at run time for a budget import, in header order;
        /// each of these is also added to myFields.
        /// </summary>
        protected List<ColumnField> myBudgetFields = new List<ColumnField>();
        /// <summary>
        /// Header problems found while loading, one message per line. Messages are only appended
        /// and the class never resets the text, so one instance also reports errors from its
        /// earlier loads.
        /// </summary>
        private string myError = "";
        /// <summary>
        /// Font name used, together with RichTextSize as the point size, whenever plain text is
        /// turned into rich text, both in the import loop and in SetUDFField.
        /// </summary>
        private string myRichTextFont = "";
        /// <summary>
        /// Only stored and exposed through DuplicateAction; nothing in this class reads it.
        /// </summary>
        private string myDuplicateAction = "";
        public string Error { get { return myError; } }
        public string RichTextFont { get { return myRichTextFont; } set { myRichTextFont = value; } }
        
        /// <summary>
        /// Cast to DateTimeUtils.DateFormat when parsing dates; -1 makes every date cell fail. The
        /// field starts at 0, so an option that was never set still parses with format value 0.
        /// </summary>
        private int myDateTimeOption;
        private int myRichTextSize;
        private bool myAllowByPassTaxTransSeverity;
        /// <summary>
        /// This flag and the next three are only ever set to true by the header scan. They stay
        /// true for later loads on the same instance unless a caller resets them through the
        /// properties.
        /// </summary>
        private bool myIsUOMPresent;
        private bool myIsCostPresent;
        private bool myIsTaxableDRExist;
        private bool myIsTaxableCRExist;
        /// <summary>
        /// Table names for lookup data. GetDisplayTermStringInTable also uses the DisplayTerm
        /// constant as a column name.
        /// </summary>
        protected const string CREDITORTABLENAME = "Creditor";
        protected const string DEBTORTABLENAME = "Debtor";
        protected const string ACCOUNTTABLENAME = "Account";
        protected const string PROJECTTABLENAME = "Project";
        protected const string DEPARTMENTTABLENAME = "Department";
        protected const string DISPLAYTERMTABLENAME = "DisplayTerm";
        protected const string JOURNALTYPETABLENAME = "JournalType";
        protected const string CNTYPETABLENAME = "CNType";
        protected const string DNTYPETABLENAME = "DNType";
        protected const string TAXTYPETABLENAME = "TaxType";
        protected const string PAYMENTMETHODTABLENAME = "PaymentMethod";
        protected const string PURCHASEAGENTTABLENAME = "PurchaseAgent";
        protected const string SALESAGENTTABLENAME = "SalesAgent";
        protected const string AREATABLENAME = "Area";
        protected const string CREDITORTYPETABLENAME = "CreditorType";
        protected const string DEBTORTYPETABLENAME = "DebtorType";
        protected const string PRICECATEGORYTABLENAME = "PriceCategory";
        protected const string GLMASTTABLENAME = "GLMast";
        protected const string CURRENCYTABLENAME = "Currency";
    
        /// <summary>
        /// SQL that loads the key columns of each lookup table. The creditor and debtor queries
        /// rename AccNo to CreditorCode or DebtorCode, and the department query reads the Dept
        /// table.
        /// </summary>
        protected const string LoadCreditorTable = "SELECT AccNo As CreditorCode, DisplayTerm, PurchaseAgent, CurrencyCode FROM Creditor";
        protected const string LoadDebtorTable = "SELECT AccNo As DebtorCode, DisplayTerm, SalesAgent, CurrencyCode FROM Debtor";
        protected const string LoadAccountNoTable = "SELECT AccNo FROM GLMast";
        protected const string LoadProjectTable = "SELECT ProjNo FROM Project";
        protected const string LoadDepartmentTable = "SELECT DeptNo FROM Dept";
        protected const string LoadDisplayTermTable = "SELECT DisplayTerm FROM Terms";
        protected const string LoadJournalTypeTable = "SELECT JournalType FROM Journal";
        protected const string LoadCNTypeTable = "SELECT CNType FROM CNType";
        protected const string LoadDNTypeTable = "SELECT DNType FROM DNType";
        protected const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";
        protected const string LoadPaymentMethodTable = "SELECT PaymentMethod FROM PaymentMethod";
        protected const string LoadPurchaseAgentTable = "SELECT PurchaseAgent FROM PurchaseAgent";
        protected const string LoadSalesAgentTable = "SELECT SalesAgent FROM SalesAgent";
        protected const string LoadAreaTable = "SELECT AreaCode FROM Area";
        protected const string LoadCreditorTypeTable = "SELECT CreditorType FROM CreditorType";
        protected const string LoadDebtorTypeTable = "SELECT DebtorType FROM DebtorType";
        protected const string LoadPriceCategoryTable = "SELECT PriceCategory FROM PriceCategory";
        protected const string LoadGLMastTable = "SELECT AccNo FROM GLMast";

        /// <summary>
        /// Upper-case header names, at least one of which must appear in the header row for a load
        /// to go ahead. Null accepts any header row, and empty entries are ignored.
        /// </summary>
        protected string[] myFieldMustHave;
        protected DataSet myFKDataSet;
        /// <summary>
        /// Target table for parsed rows. It must already exist with its columns, including RowNo,
        /// because ImportDataIntoTable clears and fills it without creating it.
        /// </summary>
        protected DataTable myImportTable;
        /// <summary>
        /// Connection settings, used for the fiscal year lookup, the memo control and the UDF
        /// query.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Filled only by GetActualDataStartDate.
        /// </summary>
        protected DateTime myActualDataStartDate;
        /// <summary>
        /// When true, unknown headers shaped like periods become decimal columns instead of errors,
        /// and CleanSuccessedRow drops rows by Successed rather than by IsImported.
        /// </summary>
        protected bool myIsBudget = false;

        /// <summary>
        /// Called right after a successful load; its result becomes the result of
        /// ImportFromTabDelimitedText.
        /// </summary>
        protected abstract bool Process();
        /// <summary>
        /// Called by SaveDataSet only when the import table has rows.
        /// </summary>
        protected abstract bool Save();
        public int DateTimeOption
        {
            set { myDateTimeOption = value; }
        }
        public int RichTextSize 
        { 
            get { return myRichTextSize; } 
            set { myRichTextSize = value; } 
        }

        public string DuplicateAction
        {
            get { return myDuplicateAction; }
            set { myDuplicateAction = value; }
        }

        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public bool AllowByPassTaxTransSeverity
        {
            get { return myAllowByPassTaxTransSeverity; }
            set { myAllowByPassTaxTransSeverity = value; }
        }
        
        public bool IsUOMPresent
        {
            get { return myIsUOMPresent; }
            set { myIsUOMPresent = value; }
        }

        public bool IsCostPresent
        {
            get { return myIsCostPresent; }
            set { myIsCostPresent = value; }
        }

        public bool IsTaxableDRExist
        {
            get { return myIsTaxableDRExist; }
            set { myIsTaxableDRExist = value; }
        }

        public bool IsTaxableCRExist
        {
            get { return myIsTaxableCRExist; }
            set { myIsTaxableCRExist = value; }
        }

        /// <summary>
        /// Loads the text and then runs Process. False means there were no data rows, no required
        /// header was found, or Process failed. Column-name errors alone do not stop the load; they
        /// only go into Error.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            if (!ImportDataIntoTable(tabText)) return false;
            if (!Process()) return false;
            return true;
        }

        /// <summary>
        /// Treats the first parsed row as the header and every later row as data. Header cells are
        /// trimmed and upper-cased, and each data cell is converted according to the matching
        /// ColumnField and written into a new row of myImportTable. The exception from a failed
        /// conversion is swallowed per cell, so the cell keeps its column default and the row is
        /// still added.
        /// </summary>
        private bool ImportDataIntoTable(string tabText)
        {
            // One memo control is reused for every rich-text cell in this call.
            MemoEdit myMemo = new MemoEdit();
            DataTable dt;

            dt = Misc.StringHelper.TabDelimittedTextToDataTable(tabText);
            // Returning here, before Clear, leaves the rows of an earlier load in place.
            if (dt.Rows.Count == 0) return false;
            // Clear removes rows only, so columns added by an earlier budget load remain and are
            // not added a second time.
            myImportTable.Clear();

            
            string[] textCols = new string[dt.Columns.Count];
            // Header text is normalised once here. The same array is used later both to find the
            // destination column and to find the ColumnField.
            for (int i = 0; i < dt.Columns.Count; i++) textCols[i] = dt.Rows[0][i].ToString().Trim().ToUpper();
            bool isColumnNameMatched = false;
            // isColumnNameMatched becomes true when any header equals any non-empty required name,
            // so one match is enough. Required names must be upper case, because the headers have
            // been upper-cased.
            foreach (string s in textCols)
            {
                if (myFieldMustHave != null) 
                {
                    for (int i = 0; i < myFieldMustHave.Length; i++)
                    {
                        if (myFieldMustHave[i] != "")
                        {
                            if (s == myFieldMustHave[i]) isColumnNameMatched = true; 
                        }
                    }
                }
                else isColumnNameMatched = true;
                // These flags record optional headers whether or not the header also matches a
                // column.
                if (s == "UOM") myIsUOMPresent = true;
                if (s == "COST") myIsCostPresent = true;
                if (s == "TAXABLECR") myIsTaxableCRExist = true;
                if (s == "TAXABLEDR") myIsTaxableDRExist = true;
                // A header with no matching column is either a new budget period column or an
                // error. In both cases the scan goes on with the next header.
                if (!myImportTable.Columns.Contains(s))
                {
                    if (myIsBudget)
                    {
                        // Example: with a fiscal year starting in 2024, header 03-2024 becomes a
                        // nullable decimal column. 13-2024 and 03-2023 are both reported with the
                        // period error.
                        if (CheckStringForConvertToPeriod(s))
                        {
                            // The header text becomes the column name and the name of the
                            // registered field in both lists.
                            myImportTable.Columns.Add(AddColumn(s, typeof(decimal), true, null));
                            this.myFields.Add(new DecimalField(s, true, null, ""));
                            this.myBudgetFields.Add(new DecimalField(s, true, null, ""));
                        }
                        else
                        {
                            myError += Localizer.GetString(ImportExportStringId.ErrorMessage_PeriodColumnNameError, s) + Environment.NewLine;
                        }
                    }
                    else
                    {
                        myError += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, s) + Environment.NewLine;
                    }
                }
            }
            // Tested only after the whole header row, so every header error is still collected.
            if (!isColumnNameMatched) return false;
            // Starts at 1 to skip the header. A row shorter than the header fills only the cells
            // it has.
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                DataRow rowSource = dt.Rows[i];
                DataRow row = myImportTable.NewRow();
                row.BeginEdit();
                for (int j = 0; j < textCols.Length && j < rowSource.Table.Columns.Count; j++)
                {
                    // Headers without a destination column are skipped here without a message;
                    // their error was recorded during the header scan.
                    int destIndex = myImportTable.Columns.IndexOf(textCols[j]);
                    if (destIndex >= 0)
                    {
                        try
                        {
                            // A table column that has no ColumnField gets no value from the file.
                            int k = myFields.FindIndex(delegate(ColumnField s)
                            {
                                return s.Name.Trim().ToUpper() == textCols[j];
                            });
                            if (k >= 0)
                            {
                                ColumnField cf = myFields[k];
                                // Marks the field as present in the file; the length checks and
                                // CheckFieldVisible rely on this flag.
                                cf.Visible = true;
                                // The header is matched ignoring case. Cell text is also compared
                                // ignoring case, and any other value, including an empty cell, is
                                // stored as WeightedAverage. For example, fifo gives FIFO and
                                // Average gives WeightedAverage.
                                if (string.Compare(textCols[j], "CostingMethod", true) == 0)
                                {
                                    if (string.Compare("Fixed Cost", rowSource[j].ToString().Trim(), true) == 0)
                                    {
                                        row[destIndex] = CostingMethod.FixedCost;
                                    }
                                    else if (string.Compare("FIFO", rowSource[j].ToString().Trim(), true) == 0)
                                    {
                                        row[destIndex] = CostingMethod.FIFO;
                                    }
                                    else if (string.Compare("LIFO", rowSource[j].ToString().Trim(), true) == 0)
                                    {
                                        row[destIndex] = CostingMethod.LIFO;
                                    }
                                    else if (string.Compare("Most Recently", rowSource[j].ToString().Trim(), true) == 0)
                                    {
                                        row[destIndex] = CostingMethod.MostRecently;
                                    }
                                    else
                                    {
                                        row[destIndex] = CostingMethod.WeightedAverage;
                                    }
                                }
                                else
                                {
                                    // The five type tests come before the memo test. Only fields
                                    // whose Type is none of these types reach the rich-text branch
                                    // or the raw copy.
                                    if (cf.Type == typeof(bool))
                                    {
                                        row[destIndex] = BoolValidate(rowSource[j].ToString());
                                    }
                                    else if (cf.Type == typeof(Int32))
                                    {
                                        row[destIndex] = Int32Validate(rowSource[j].ToString());
                                    }
                                    else if (cf.Type == typeof(Int64))
                                    {
                                        row[destIndex] = Int64Validate(rowSource[j].ToString());
                                    }
                                    else if (cf.Type == typeof(decimal))
                                    {
                                        row[destIndex] = DecimalValidate(rowSource[j].ToString());
                                    }
                                    else if (cf.Type == typeof(DateTime))
                                    {
                                        row[destIndex] = DateTimeValidate(rowSource[j].ToString());
                                    }
                                    else if (cf.UDFType == UDFType.Memo.ToString() || string.Compare(textCols[j], "Note", true) == 0 || string.Compare(textCols[j], "FurtherDescription", true) == 0)
                                    {
                                        //not predefined column and UDF's memo type
                                        myMemo.EditValue = null;
                                        // Because EditValue was just cleared, the inserted
                                        // selection is the whole content. Rtf therefore holds only
                                        // this cell's text, with trailing spaces removed, in the
                                        // configured font and size.
                                        myMemo.SetDBSetting(myDBSetting);
                                        myMemo.SelectionFont = new System.Drawing.Font(RichTextFont, RichTextSize);
                                        myMemo.SelectedText = rowSource[j].ToString().TrimEnd();
                                        row[destIndex] = myMemo.Rtf.ToString();
                                    }
                                    else
                                    {
                                        // Raw copy; the DataRow assignment converts to the column
                                        // type, and if that fails the catch below leaves the cell
                                        // at its default.
                                        row[destIndex] = rowSource[j];
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // RowNo is the index in the parsed data, so 1 is the first row under the header.
                row["RowNo"] = i;
                row.EndEdit();
                myImportTable.Rows.Add(row);
            }
            return true;
        }

        /// <summary>
        /// Accepts budget period headers shaped like MM-YYYY or YYYY-MM. The name must be 1 to 7
        /// characters long, hold exactly one dash, and have only digits otherwise. For the two full
        /// shapes, the month must be 01 to 12 and the year no earlier than the fiscal start year.
        /// Other digit-and-dash shapes, such as 1-12, match neither shape test and return true.
        /// </summary>
        private bool CheckStringForConvertToPeriod(string colName)
        {
            System.Text.RegularExpressions.Regex cCheckMonth = new System.Text.RegularExpressions.Regex(@"^((0[1-9])|(1[0-2]))");
            if (colName.Length == 0 || colName.Length > 7) return false;
            if (!colName.Contains("-")) return false;

            int dashCount = 0;
            foreach (char c in colName)
            {
                // 45 is the dash; 48 to 57 are the digits 0 to 9.
                if (c != 45)
                {
                    if (c < 48 || c > 57) return false;
                }
                if (c == 45) dashCount++;
                if (dashCount > 1) return false;
            }
            string[] rename;
            int fiscalStartYear;
            rename = colName.Split('-');
            // Read only after the character test, so a malformed name never reaches the fiscal
            // year lookup.
            fiscalStartYear = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate.Year;
            // Example: with a fiscal start of 2024, 12-2023 fails on the year and 2024-12 passes.
            // On a two-character part the regex admits only 01 to 12.
            if (rename[0].Length == 2 && rename[1].Length == 4) //(mm-yyyy)
            {
                if (!cCheckMonth.IsMatch(rename[0])) return false;
                if (CYDETOR.Data.Convert.ToInt32(rename[1]) < fiscalStartYear) return false;
            }
            if (rename[0].Length == 4 && rename[1].Length == 2) //(yyyy-mm)
            {
                if (!cCheckMonth.IsMatch(rename[1])) return false;
                if (CYDETOR.Data.Convert.ToInt32(rename[0]) < fiscalStartYear) return false;
            }
            return true;
        }
       
        /// <summary>
        /// Reads and writes under the UDF_ prefix.
        /// </summary>
        protected void SetUDFField(UDFTable udfTable, DataRow rCurrent, DataRow rowSplit)
        {
            SetUDFField(udfTable, rCurrent, rowSplit, "UDF_", false);
        }

        protected void SetUDFField(UDFTable udfTable, DataRow rCurrent, DataRow rowSplit, string udfPrefix)
        {
            SetUDFField(udfTable, rCurrent, rowSplit, udfPrefix, false);
        }

        /// <summary>
        /// Copies each UDF value from rCurrent, whose columns are named udfPrefix plus the UDF
        /// name, into rowSplit under UDF_ or, when isUOM is set, UDF_UOM_. A null source value
        /// leaves the target cell untouched. Example: udfPrefix UDF_UOM_ with isUOM copies
        /// UDF_UOM_Size to UDF_UOM_Size, while the two-argument overload copies UDF_Size to
        /// UDF_Size.
        /// </summary>
        protected void SetUDFField(UDFTable udfTable, DataRow rCurrent, DataRow rowSplit, string udfPrefix, bool isUOM)
        {
            string udfHeader = "UDF_";
            if (isUOM) udfHeader = "UDF_UOM_";
            for (int i = 0; i < udfTable.Count; i++)
            {
                Field udf = udfTable[i];
                if (rCurrent[udfPrefix + udf.Name] != DBNull.Value)
                {
                    // Booleans are normalised and written as text. Memo text is trimmed at the end
                    // and rendered as rich text with the class font settings.
                    if (udf.Type == UDFType.Boolean)
                    {
                        rowSplit[udfHeader + udf.Name] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent[udfPrefix + udf.Name]));
                    }
                    else if (udf.Type == UDFType.Memo)
                    {
                        rowSplit[udfHeader + udf.Name] = Rtf.ToRichText(RichTextFont, RichTextSize, rCurrent[udfPrefix + udf.Name].ToString().TrimEnd());
                    }
                    else
                    {
                        rowSplit[udfHeader + udf.Name] = rCurrent[udfPrefix + udf.Name];
                    }
                }
            }
        }

        /// <summary>
        /// Copies the named columns from rCurrent to rowSplit, shaping values for the destination
        /// described by table. Each name must exist in rCurrent's table and in rowSplit's table,
        /// and string columns must also exist in table, because the indexers are used without
        /// checks and a missing name throws.
        /// </summary>
        protected void AssignCorrectDataTypeAndColumnLength(DataRow rCurrent, DataRow rowSplit, DataTable table, string[] columnNames)
        {
            DataTable newTable = rCurrent.Table;
            foreach (string s in columnNames)
            {
                if (newTable.Columns[s].DataType == typeof(string) && table.Columns[s].DataType == typeof(string))
                {
                    // The length test and the cut both use the untrimmed value, and an unlimited
                    // column is not cut. For MaxLength 5, "abcdefg" becomes "abcde".
                    if (table.Columns[s].MaxLength >= 0 && rCurrent[s].ToString().Length > table.Columns[s].MaxLength)
                    {
                        rowSplit[s] = rCurrent[s].ToString().Substring(0, table.Columns[s].MaxLength);
                    }
                    else
                    {
                        rowSplit[s] = rCurrent[s];
                    }
                }
                else if (newTable.Columns[s].DataType == typeof(bool))
                {
                    // Only the source column type is tested here; the value is written as the text
                    // form of the boolean.
                    rowSplit[s] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent[s]));
                }
                else
                {
                    rowSplit[s] = rCurrent[s];
                }
            }
        }

        /// <summary>
        /// canUpdate is only ever set to false, so the caller starts it at true and can run any
        /// number of checks in a row. Each failure adds one localized line to StatusDesc.
        /// </summary>
        protected void CheckRequiredColumn(string[] requiredColumnName, DataRow rCurrent, ref bool canUpdate)
        {
            foreach (string s in requiredColumnName)
            {
                CheckRequiredColumn(s, rCurrent, ref canUpdate);
            }
        }
        private void CheckRequiredColumn(string columnName, DataRow rCurrent, ref bool canUpdate)
        {
            // A column the table lacks is not checked at all.
            if (!rCurrent.Table.Columns.Contains(columnName)) return;
            // Null, empty and blank text all count as missing, since DBNull converts to an empty
            // string.
            if (rCurrent[columnName].ToString().Trim().Length == 0)
            {
                canUpdate = false;

                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Same test on a detail row, but the message goes to the master row rCurrent, so all
        /// problems of one document appear on that row.
        /// </summary>
        protected void CheckRequiredDetailColumn(string[] requiredDetailColumnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
        {
            foreach (string s in requiredDetailColumnName)
            {
                CheckRequiredDetailColumn(s, rCurrent, rDetail, ref canUpdate);
            }
        }
        private void CheckRequiredDetailColumn(string columnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
        {
            if (!rDetail.Table.Columns.Contains(columnName)) return;
            if (rDetail[columnName].ToString().Trim().Length == 0)
            {
                canUpdate = false;

                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }
       

        protected void CheckMasterStringLength(string[] checkMasterLengthColumnName, DataRow rCurrent, ref bool canUpdate)
        {
            foreach (string s in checkMasterLengthColumnName)
            {
                CheckMasterStringLength(s, rCurrent, ref canUpdate);
            }
        }

        /// <summary>
        /// fieldName must be upper case to match myFields. Fields that are not in the list, were
        /// not present in the file, or have Length 0 are skipped, so Length 0 means no limit.
        /// Example: with Length 10, a 12-character value clears canUpdate and the message states
        /// the limit 10.
        /// </summary>
        private void CheckMasterStringLength(string fieldName, DataRow rCurrent, ref bool canUpdate)
        {
            int index = myFields.FindIndex(delegate(ColumnField s)
            {
                return s.Name.Trim().ToUpper() == fieldName;
            });
            if (index == -1 || myFields[index].Visible == false || myFields[index].Length == 0) return;
            if (rCurrent[fieldName].ToString().Length > myFields[index].Length)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, fieldName, myFields[index].Length.ToString()) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }
        protected void CheckDetailStringLength(string[] checkDetailLengthColumnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
        {
            foreach (string s in checkDetailLengthColumnName)
            {
                CheckDetailStringLength(s, rCurrent, rDetail, ref canUpdate);
            }
        }

        /// <summary>
        /// Same test on the detail row, reported on the master row with the ExceededLengthLimit2
        /// message, which receives the field name but not the limit.
        /// </summary>
        private void CheckDetailStringLength(string fieldName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
        {
            int index = myFields.FindIndex(delegate(ColumnField s)
            {
                return s.Name.Trim().ToUpper() == fieldName;
            });
            if (index == -1 || myFields[index].Visible == false || myFields[index].Length == 0) return;
            if (rDetail[fieldName].ToString().Length > myFields[index].Length)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2, fieldName + Environment.NewLine);
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Returns the length message instead of flagging the row. It returns an empty string when
        /// the field is unknown, absent from the file, unlimited, within its limit, or not a column
        /// of row.
        /// </summary>
        protected string CheckStringLength(string fieldName, DataRow row)
        {
            int index = myFields.FindIndex(delegate(ColumnField s)
            {
                return s.Name.Trim().ToUpper() == fieldName;
            });
            if (index == -1 || myFields[index].Visible == false || myFields[index].Length == 0) return "";
            if (row.Table.Columns.Contains(fieldName) && row[fieldName].ToString().Length > myFields[index].Length)
            {
                return Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, fieldName, myFields[index].Length.ToString()) + Environment.NewLine;
            }
            return "";
        }

        /// <summary>
        /// Returns 0 both for an unknown field and for a field without a limit.
        /// </summary>
        protected int GetColumnLength(string fieldName)
        {
            int index = myFields.FindIndex(delegate(ColumnField s)
            {
                return s.Name.Trim().ToUpper() == fieldName;
            });
            if (index == -1) return 0;
            return myFields[index].Length;
        }
        /// <summary>
        /// Lets callers ask whether a field was present in the imported file; fieldName must be
        /// upper case.
        /// </summary>
        public bool CheckFieldVisible(string fieldName)
        {
            int index = myFields.FindIndex(delegate(ColumnField s)
            {
                return s.Name.Trim().ToUpper() == fieldName;
            });
            if (index == -1 || myFields[index].Visible == false) return false;           
            return true;
        }

        protected void CheckUDFRequiredField(UDFTable udfTable, DataRow rCurrent, ref bool canUpdate)
        {
            CheckUDFRequiredField(udfTable, "UDF_", rCurrent, ref canUpdate);
        }
        /// <summary>
        /// For text UDFs the size test comes first, so a value that is too long reports only the
        /// length error. A null value has length 0 and falls through to the required test. Other
        /// UDF types get only the required test.
        /// </summary>
        protected void CheckUDFRequiredField(UDFTable udfTable, string udfPrefix, DataRow rCurrent, ref bool canUpdate)
        {
            for (int i = 0; i < udfTable.Count; i++)
            {
                Field udf = udfTable[i];
                if (udf.Type == UDFType.Text)
                {
                    if (rCurrent[udfPrefix + udf.Name].ToString().Length > udf.TextProperties.Size)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, udf.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else if (udf.Properties.Required && rCurrent[udfPrefix + udf.Name] == DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udf.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    if (udf.Properties.Required && rCurrent[udfPrefix + udf.Name] == DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udf.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Detail version with a fixed UDF_ prefix. A null detail row checks nothing, and messages
        /// go to the master row.
        /// </summary>
        protected void CheckUDFDetailRequiredField(UDFTable udfTable, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
        {
            if (rDetail != null)
            {
                for (int i = 0; i < udfTable.Count; i++)
                {
                    Field udf = udfTable[i];
                    if (udf.Type == UDFType.Text)
                    {
                        if (rDetail["UDF_" + udf.Name].ToString().Length > udf.TextProperties.Size)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDF_DETAIL_ExceedLengthLimit, udf.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                        else if (udf.Properties.Required && rDetail["UDF_" + udf.Name] == DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, udf.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        if (udf.Properties.Required && rDetail["UDF_" + udf.Name] == DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, udf.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the spelling stored in dt for a term that matches tmp after trimming, ignoring
        /// case. For example, net 30 maps to a stored NET 30. With no match or no table, tmp is
        /// returned unchanged.
        /// </summary>
        protected string GetDisplayTermStringInTable(DataTable dt, string tmp)
        {
            if (dt == null) return tmp;
            foreach (DataRow row in dt.Rows)
            {
                if (string.Compare(row[DISPLAYTERMTABLENAME].ToString().ToUpperInvariant().Trim(), tmp.ToUpperInvariant().Trim(), true) == 0) return row[DISPLAYTERMTABLENAME].ToString();
            }
            return tmp;
        }

        /// <summary>
        /// Changes the table in place and returns the same instance; null gives null.
        /// </summary>
        protected DataTable RemoveDBNullConstrains(DataTable inputTable)
        {
            if (inputTable == null) return null;
            foreach (DataColumn col in inputTable.Columns) col.AllowDBNull = true;
            return inputTable;
        }

        /// <summary>
        /// Requires Successed and Status columns. A false canUpdate wins over isNew, and the status
        /// text is localized, so its wording follows the current language.
        /// </summary>
        protected void UpdateStatus(DataRow rCurrent, bool canUpdate, bool isNew)
        {
            if (canUpdate)
            {
                if (isNew)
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
        /// With no rows, Save is not called and the result is false.
        /// </summary>
        public bool SaveDataSet()
        {
            if (myImportTable.Rows.Count == 0) return false;
            if (Save()) return true;
            return false;
        }

        /// <summary>
        /// Removes every master row flagged IsImported, together with the detail rows that share
        /// its DocKey. Select returns arrays, so removing rows inside the loops does not disturb
        /// the iteration. AcceptChanges then also commits every other pending change in both
        /// tables.
        /// </summary>
        protected void ClearRowThatImported(DataTable masterTable, DataTable detailTable)
        {
            foreach (DataRow dr in masterTable.Select("IsImported = True"))
            {
                foreach (DataRow detailDr in detailTable.Select("DocKey = '" + dr["DocKey"].ToString() + "'"))
                {
                    detailTable.Rows.Remove(detailDr);
                }
                masterTable.Rows.Remove(dr);
            }
            masterTable.AcceptChanges();
            detailTable.AcceptChanges();
        }

        /// <summary>
        /// Drops the rows that need no further work: by Successed for budget imports and by
        /// IsImported otherwise. It then commits all pending changes of the table.
        /// </summary>
        protected void CleanSuccessedRow(DataTable masterTable)
        {
            DataRow[] drs = null;

            if (myIsBudget)
            {
                drs = masterTable.Select("Successed = true");
            }
            else
            {
                drs = masterTable.Select("IsImported = true");
            }
            foreach (DataRow dr in drs)
            {
                masterTable.Rows.Remove(dr);
            }
            masterTable.AcceptChanges();
        }

        /// <summary>
        /// Caches the start date from the fiscal year settings. Call it before reading
        /// myActualDataStartDate, which otherwise holds the default DateTime.
        /// </summary>
        protected void GetActualDataStartDate()
        {
            myActualDataStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
        }

        /// <summary>
        /// Caption and ColumnName both take the given name. A bool default passes through
        /// BoolValidate, so Y becomes true and an unknown word throws AppException to the caller; a
        /// null default sets no default.
        /// </summary>
        protected DataColumn AddColumn(string name, Type type, bool allowNull, object defaultValue)
        {
            DataColumn column = new DataColumn();
            column.DataType = type;
            column.AllowDBNull = allowNull;
            if (defaultValue != null)
            {
                if (type == typeof(bool)) column.DefaultValue = BoolValidate(defaultValue.ToString());
                else column.DefaultValue = defaultValue;
            }
            column.Caption = name;
            column.ColumnName = name;
            return column;
        }
        /// <summary>
        /// Copies MaxLength from the first table in ds that has a column of this name, then stops.
        /// If no table has it, Length stays as it was. MaxLength is -1 for columns without a limit.
        /// </summary>
        protected void SetFieldsLength(DataSet ds, ColumnField columnField)
        {
            foreach (DataTable dt in ds.Tables)
            {
                string dftFieldName = columnField.Name;

                if (dt.Columns.Contains(dftFieldName))
                {
                    columnField.Length = dt.Columns[dftFieldName].MaxLength;
                    return;
                }
            }
        }
        /// <summary>
        /// Registers one ColumnField per UDF, named udfPrefix plus the UDF name. Boolean, Decimal
        /// and Integer UDFs get their own field classes. Date, Time, Memo and every other type
        /// become string fields tagged with their type name, and the Memo tag is what the import
        /// loop compares to send a cell to the rich-text branch.
        /// </summary>
        protected void AddUDFFields(UDFTable udfTable, string udfPrefix)
        {
            for (int i = 0; i < udfTable.Count; i++)
            {
                if (udfTable[i].Type == UDFType.Boolean)
                {
                    myFields.Add(new BoolField(udfPrefix + udfTable[i].Name, true, udfTable[i].Properties.DefaultValue, UDFType.Boolean.ToString()));
                }
                else if (udfTable[i].Type == UDFType.Decimal)
                {
                    myFields.Add(new DecimalField(udfPrefix + udfTable[i].Name, true, udfTable[i].Properties.DefaultValue, UDFType.Decimal.ToString()));
                }

                else if (udfTable[i].Type == UDFType.Integer)
                {
                    myFields.Add(new Int32Field(udfPrefix + udfTable[i].Name, true, udfTable[i].Properties.DefaultValue, UDFType.Integer.ToString()));
                }
                else if (udfTable[i].Type == UDFType.Date)
                {
                    myFields.Add(new StringField(udfPrefix + udfTable[i].Name, true, udfTable[i].Properties.DefaultValue, UDFType.Date.ToString()));
                }
                else if (udfTable[i].Type == UDFType.Time)
                {
                    myFields.Add(new StringField(udfPrefix + udfTable[i].Name, true, udfTable[i].Properties.DefaultValue, UDFType.Time.ToString()));
                }
                else if (udfTable[i].Type == UDFType.Memo)
                {
                    myFields.Add(new StringField(udfPrefix + udfTable[i].Name, true, udfTable[i].Properties.DefaultValue, UDFType.Memo.ToString()));
                }
                else
                {
                    myFields.Add(new StringField(udfPrefix + udfTable[i].Name, true, udfTable[i].Properties.DefaultValue, UDFType.Text.ToString()));
                }
                   
            }
        }

      

        /// <summary>
        /// Trims the value and compares it ignoring case. T, True, Y, Yes, On, 1 and Checked give
        /// true; F, False, N, No, Off, 0 and Unchecked give false. Anything else, including an
        /// empty cell, throws AppException with a localized message naming the value.
        /// </summary>
        private bool BoolValidate(string value)
        {
            if (string.Compare(value.ToString().Trim(), "T", true) == 0 ||
                string.Compare(value.ToString().Trim(), "True", true) == 0 ||
                string.Compare(value.ToString().Trim(), "Y", true) == 0 ||
                string.Compare(value.ToString().Trim(), "Yes", true) == 0 ||
                string.Compare(value.ToString().Trim(), "On", true) == 0 ||
                string.Compare(value.ToString().Trim(), "1", true) == 0 ||
                string.Compare(value.ToString().Trim(), "Checked", true) == 0)
            {
                return true;
            }
            else if (
                string.Compare(value.ToString().Trim(), "F", true) == 0 ||
                string.Compare(value.ToString().Trim(), "False", true) == 0 ||
                string.Compare(value.ToString().Trim(), "N", true) == 0 ||
                string.Compare(value.ToString().Trim(), "No", true) == 0 ||
                string.Compare(value.ToString().Trim(), "Off", true) == 0 ||
                string.Compare(value.ToString().Trim(), "0", true) == 0 ||
                string.Compare(value.ToString().Trim(), "Unchecked", true) == 0)
            {
                return false;
            }
            else
            {
                throw new AppException(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidBooleanValue, value));
            }
        }

        /// <summary>
        /// Parsing uses the current culture. A failure throws a plain Exception, which the import
        /// loop catches, leaving the cell at its column default; for example, 12.5 fails here.
        /// </summary>
        private int Int32Validate(string value)
        {
            int i;
            if (int.TryParse(value, out i))
            {
                return i;
            }
            throw new Exception();
        }
        private long Int64Validate(string value)
        {
            long i;
            if (long.TryParse(value, out i))
            {
                return i;
            }
            throw new Exception();
        }
        private decimal DecimalValidate(string value)
        {
            decimal i;
            if (decimal.TryParse(value, out i))
            {
                return i;
            }
            throw new Exception();
        }

        /// <summary>
        /// An empty value, or an option of -1, throws, so such cells keep their default. Otherwise
        /// the stored option is cast to DateTimeUtils.DateFormat and passed with the text to
        /// DateTimeUtils.ParseDate.
        /// </summary>
        private DateTime DateTimeValidate(string value)
        {
            if (value == "") throw new Exception();
            if (myDateTimeOption != -1)
            {
                DateTimeUtils.DateFormat format = (DateTimeUtils.DateFormat)myDateTimeOption;
                return DateTimeUtils.ParseDate(value.ToString(), format);
            }
            throw new Exception();
        }

        protected string GetUDFColumn(string tableName)
        {
            return GetUDFColumn(tableName, "UDF_");
        }

        /// <summary>
        /// Builds part of a SELECT column list from the UDF definitions of tableName, fetched with
        /// a parameterised query. With the default prefix, UDFs Color and Size give "UDF_Color,
        /// UDF_Size, "; with UDF_UOM_ they give "UDF_Color AS UDF_UOM_Color,UDF_Size AS
        /// UDF_UOM_Size,". Every entry ends with a separator and no UDFs give an empty string, so
        /// the caller places the fragment before further columns.
        /// </summary>
        protected string GetUDFColumn(string tableName, string prefix)
        {
            string columns = "";           
         
            foreach (DataRow objectNameRow in myDBSetting.GetDataTable("SELECT FieldName FROM UDF WHERE TableName=?", false, tableName).Rows)
            {
                if (prefix == "UDF_UOM_")
                {
                    columns += "UDF_" + objectNameRow["FieldName"].ToString() + " AS " + prefix + objectNameRow["FieldName"].ToString() + ",";
                }
                else
                {
                    columns += prefix + objectNameRow["FieldName"].ToString() + ", ";
                }
            }
            return columns;
        }

        /// <summary>
        /// Unlike RemoveDBNullConstrains, this also calls AcceptChanges, which commits every
        /// pending row change and resets row states to Unchanged.
        /// </summary>
        protected void SetColumnAllowNull(DataTable table)
        {
            foreach (DataColumn dc in table.Columns)
            {
                if (!dc.AllowDBNull) dc.AllowDBNull = true;
            }
            table.AcceptChanges();
        }

        /// <summary>
        /// Sets up a lookup editor offering Invoice Date (I) and Due Date (D). The editor shows the
        /// Display column under the caption Aging On, stores ValueMember, and shows an empty value
        /// as blank.
        /// </summary>
        public static void AgingOnLookupEditBuilder(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit agingOn)
        {
            agingOn.DisplayMember = "Display";
            agingOn.ValueMember = "ValueMember";
            agingOn.NullText = "";
            DevExpress.XtraEditors.Controls.LookUpColumnInfo col = new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Aging On", 100);
            agingOn.Columns.Add(col);
            
            DataTable dt = new DataTable();
            dt.Columns.Add("Display");
            dt.Columns.Add("ValueMember");
            DataRow dr = dt.NewRow();
            dr["Display"] = "Invoice Date";
            dr["ValueMember"] = "I";
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["Display"] = "Due Date";
            dr["ValueMember"] = "D";
            dt.Rows.Add(dr);

            agingOn.DataSource = dt;
        }

        /// <summary>
        /// Same pattern with three choices: Open Item (O), Balance Forward (B) and No Statement
        /// (N), shown under the caption Statement Type.
        /// </summary>
        public static void StatementTypeLookupEditBuilder(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit statementType)
        {
            statementType.DisplayMember = "Display";
            statementType.ValueMember = "ValueMember";
            statementType.NullText = "";
            DevExpress.XtraEditors.Controls.LookUpColumnInfo col = new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Statement Type", 100);
            statementType.Columns.Add(col);
            
            DataTable dt = new DataTable();
            dt.Columns.Add("Display");
            dt.Columns.Add("ValueMember");
            DataRow dr = dt.NewRow();
            dr["Display"] = "Open Item";
            dr["ValueMember"] = "O";
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["Display"] = "Balance Forward";
            dr["ValueMember"] = "B";
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["Display"] = "No Statement";
            dr["ValueMember"] = "N";
            dt.Rows.Add(dr);

            statementType.DataSource = dt;
        }

    }
}
